/*
 * Works out how signal wiring that crosses floors is counted and measured, reading draw items from
 * Utils._dt_D_DrawItem and the ordered Machine.wiringList. get_OtherFloorList turns each
 * other-floor marker into an OtherFloor record, turns the wirings touching it into
 * OtherFloor_Wiring entries tagged with an InOut side, and gathers the wirings around signal
 * amplifiers on the same floor through get_SA_wiringList. check_segmentAddWiring uses lists of
 * that shape to decide whether a wiring still has to be added to a segment. get_changeFloorLength
 * and get_heightDiff turn floor heights and neighbouring rows into lengths, and both depend on
 * Machine.OutdrPosition. set_SA_Message writes a segment-limit NG result into the check tables
 * and, when results are enabled, an error wiring row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Returns whether wiringItem should be added to the current segment. The item is matched
        /// on FloorIndex and ItemIndex against the other-floor wirings first, then the amplifier
        /// wirings can put it back in, and setWiringList can take it out again. For example, with
        /// an entry for floor 2, item 7 that has OtherFloorCount 2 and InOut 1, the first step
        /// gives false, a matching SA_WiringList entry turns it back to true, and a row for (2, 7)
        /// in setWiringList makes the final result false.
        /// </summary>
        private bool check_segmentAddWiring(DataRow wiringItem, List<DataRow> wiringList, List<OtherFloor> OtherFloorList, List<OtherFloor_Wiring> OtherFloor_WiringList, List<OtherFloor_Wiring> SA_WiringList, List<DataRow> setWiringList)
        {
            bool result = true;
            int fidx = Convert.ToInt32(wiringItem["FloorIndex"]);
            int idx = Convert.ToInt32(wiringItem["ItemIndex"]);
            double lencmp = Math.Round(Convert.ToDouble(wiringItem["fValue1"]), 1);
            for (int i = 0; i < OtherFloor_WiringList.Count; i++)
            {
                // OtherFloor_WiringList is keyed by the wiring's own item (WiringItemIndex), not
                // by the marker's ItemIndex. Only the first match is used, because every branch
                // below ends the loop.
                if (OtherFloor_WiringList[i].FloorIndex == fidx && OtherFloor_WiringList[i].WiringItemIndex == idx)
                {
                    // A marker with one wiring means the wiring ends at the marker, so it is left
                    // out of the segment.
                    if (OtherFloor_WiringList[i].OtherFloorCount == 1)
                    {
                        result = false;
                        break;
                    }
                    else if (OtherFloor_WiringList[i].OtherFloorCount >= 2)
                    {
                        // When the marker has two or more wirings, only an entry with InOut 1
                        // reaches the false result below. Any other InOut value leaves the item
                        // counted.
                        if (OtherFloor_WiringList[i].InOut != 1)
                        {
                            break;
                        }

                        if (check_Outdr_Connect(wiringItem))
                        {
                            result = false;
                        }

                        result = false;
                        break;
                    }
                    else
                    {
                        // For any other count, the item is kept only if it is the last row of
                        // Machine.wiringList. That list must not be empty here, because index
                        // Count - 1 is read directly.
                        DataRow otherFloorRow = Machine.wiringList[Machine.wiringList.Count - 1];
                        if (Convert.ToInt32(otherFloorRow["FloorIndex"]) == Convert.ToInt32(wiringItem["FloorIndex"]) && Convert.ToInt32(otherFloorRow["ItemIndex"]) == Convert.ToInt32(wiringItem["ItemIndex"]))
                        {
                            break;
                        }

                        result = false;
                        break;
                    }
                }
            }
            // Wirings that were collected around a signal amplifier on the marker's floor are
            // counted even when the other-floor rules above excluded them.
            if (!result)
            {
                for (int i = 0; i < SA_WiringList.Count; i++)
                {
                    if (SA_WiringList[i].FloorIndex == Convert.ToInt32(wiringItem["FloorIndex"]) && SA_WiringList[i].WiringItemIndex == Convert.ToInt32(wiringItem["ItemIndex"]))
                    {
                        result = true;
                        break;
                    }
                }
            }
            // An item that is already in setWiringList is never added twice. An empty
            // setWiringList leaves the result unchanged.
            if (result && setWiringList.Count > 0)
            {
                for (int i = 0; i < setWiringList.Count; i++)
                {
                    if (Convert.ToInt32(setWiringList[i]["FloorIndex"]) == fidx && Convert.ToInt32(setWiringList[i]["ItemIndex"]) == idx)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns true when the item's own row in the list from get_wiringItemList resolves,
        /// through get_ConnectItem, to an Outdoor draw item.
        /// </summary>
        private bool check_Outdr_Connect(DataRow wiringItem)
        {
            bool result = false;
            int fidx = Convert.ToInt32(wiringItem["FloorIndex"]);
            int idx = Convert.ToInt32(wiringItem["ItemIndex"]);
            List<DataRow> wiList = get_wiringItemList(wiringItem, Machine.wiringList);
            if (wiList.Count > 0)
            {
                for (int i = 0; i < wiList.Count; i++)
                {
                    // Only the row that is wiringItem itself is tested. The other rows from
                    // get_wiringItemList are ignored here, unlike in check_SA_Connect.
                    if (Convert.ToInt32(wiList[i]["FloorIndex"]) == fidx && Convert.ToInt32(wiList[i]["ItemIndex"]) == idx)
                    {
                        DataRow drWiring = wiList[i];
                        DataRow connectRow = get_ConnectItem(drWiring, enum_Draw_Kind.Outdoor);
                        if (connectRow != null && GetKind(connectRow) == enum_Draw_Kind.Outdoor)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Mirror of check_Outdr_Connect. It looks for a Signal_Amplifire connection, but only on
        /// the other rows related to the item, and skips the item's own row.
        /// </summary>
        private bool check_SA_Connect(DataRow wiringItem)
        {
            bool result = false;
            int fidx = Convert.ToInt32(wiringItem["FloorIndex"]);
            int idx = Convert.ToInt32(wiringItem["ItemIndex"]);
            List<DataRow> wiList = get_wiringItemList(wiringItem, Machine.wiringList);
            if (wiList.Count > 0)
            {
                for (int i = 0; i < wiList.Count; i++)
                {
                    // The negation skips the item's own row, so only neighbouring wirings can
                    // report an amplifier connection.
                    if (!(Convert.ToInt32(wiList[i]["FloorIndex"]) == fidx && Convert.ToInt32(wiList[i]["ItemIndex"]) == idx))
                    {
                        DataRow drWiring = wiList[i];
                        DataRow connectRow = get_ConnectItem(drWiring, enum_Draw_Kind.Signal_Amplifire);
                        if (connectRow != null && GetKind(connectRow) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Resolves what a wiring is attached to by walking the items from GetItem_Connecting and
        /// replacing each Label with the draw item that its Detail column names. It stops at the
        /// first resolved item of Check_kind. If none matches, the last visited row comes back,
        /// which is why callers test GetKind again.
        /// </summary>
        private DataRow get_ConnectItem(DataRow wiringItem, enum_Draw_Kind Check_kind)
        {
            DataRow result = null;
            List<DataRow> cList = GetItem_Connecting(wiringItem, null);
            // Fewer than two connected items is treated as having no connection, and null is
            // returned.
            if (cList.Count < 2)
            {
                return result;
            }
            for (int i = 0; i < cList.Count; i++)
            {
                result = cList[i];
                // A label points to its owner through Detail, which holds the owner's ItemIndex on
                // the same layer and floor. Deleted owners are filtered out, and then the label
                // itself stays as the candidate.
                if (GetKind(result) == enum_Draw_Kind.Label)
                {
                    DataRow[] dr = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(result["Layer"]), Convert.ToInt32(result["FloorIndex"]), Convert.ToInt32(result["Detail"])));
                    if (dr.Length > 0)
                    {
                        result = dr[0];
                        if (GetKind(result) == Check_kind)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns a cross-floor wiring length: the item's own fValue1 rounded to one decimal, plus
        /// the preceding row's length when that row is a registered other-floor wiring, plus
        /// height_diff and floor_height. The incoming length value is overwritten and not added in.
        /// </summary>
        private double get_changeFloorLength(DataRow wiringItem, List<OtherFloor> OtherFloorList, List<OtherFloor_Wiring> OtherFloor_WiringList, List<OtherFloor_Wiring> SA_wiringList, double length, List<double> heightList_Outdoor, List<double> heightList_Indoor, double floor_height, double height_diff, bool b_Total)
        {
            double result = 0;
            int fidx = Convert.ToInt32(wiringItem["FloorIndex"]);
            int idx = Convert.ToInt32(wiringItem["ItemIndex"]);
            int odrIdx = Convert.ToInt32(wiringItem["Outdoor_Index"]);
            result = Math.Round(Convert.ToDouble(wiringItem["fValue1"]), 1);
            double hOutdr = 0;
            int hOutdrFlr = -1;
            int hOutdrItm = -1;
            // Position in Machine.wiringList matters, because the row just before the item is
            // taken as the leg toward the outdoor unit.
            for (int i = 0; i < Machine.wiringList.Count; i++)
            {
                if (Convert.ToInt32(Machine.wiringList[i]["FloorIndex"]) == fidx && Convert.ToInt32(Machine.wiringList[i]["ItemIndex"]) == idx)
                {
                    // OutdrPosition 0 and 2 both take the preceding row when there is one. Otherwise,
                    // hOutdr stays 0 and only the item's own length counts.
                    if (Machine.OutdrPosition == 0 && i > 0)
                    {
                        hOutdr = Math.Round(Convert.ToDouble(Machine.wiringList[i - 1]["fValue1"]), 1);
                        hOutdrFlr = Convert.ToInt32(Machine.wiringList[i - 1]["FloorIndex"]);
                        hOutdrItm = Convert.ToInt32(Machine.wiringList[i - 1]["ItemIndex"]);
                    }
                    else if (Machine.OutdrPosition == 2 && i > 0)
                    {
                        hOutdr = Math.Round(Convert.ToDouble(Machine.wiringList[i - 1]["fValue1"]), 1);
                        hOutdrFlr = Convert.ToInt32(Machine.wiringList[i - 1]["FloorIndex"]);
                        hOutdrItm = Convert.ToInt32(Machine.wiringList[i - 1]["ItemIndex"]);
                    }
                    hOutdr = Math.Round(hOutdr, 1);
                    bool bSurfix = false;
                    // The preceding row's length is kept only when that row appears in
                    // OtherFloor_WiringList. When there is no preceding row, hOutdrFlr and
                    // hOutdrItm stay at -1, so normally nothing matches.
                    for (int j = 0; j < OtherFloor_WiringList.Count; j++)
                    {
                        if (OtherFloor_WiringList[j].FloorIndex == hOutdrFlr && OtherFloor_WiringList[j].WiringItemIndex == hOutdrItm)
                        {
                            bSurfix = true;
                            break;
                        }
                    }
                    if (bSurfix)
                    {
                        break;
                    }
                    // Otherwise the preceding length is dropped. If the item is not in
                    // Machine.wiringList at all, hOutdr is also 0.
                    hOutdr = 0;
                    break;
                }
            }
            // Example: own length 12.34 becomes 12.3, a registered preceding row adds 5.0, and
            // with height_diff 3.0 and floor_height 2.8 the result is 23.1.
            result += hOutdr;
            length = result + height_diff + floor_height;
            return length;
        }
        /// <summary>
        /// Returns the height difference between the item's floor and the floor of the first
        /// outdoor unit. It builds one height per floor from heightList_Outdoor and
        /// heightList_Indoor, and returns 0 when there is no outdoor item, no OutdoorUnit_Spec
        /// item, no indoor heights, or an OutdrPosition other than 0 or 2.
        /// </summary>
        private double get_heightDiff(DataRow wiringItem, List<int> floorlist, List<double> heightList_Outdoor, List<double> heightList_Indoor)
        {
            double result = 0;
            int fidx = Convert.ToInt32(wiringItem["FloorIndex"]);
            string Query = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enum_Designdoc.UNITINFO, (int)enum_Draw_Kind.Outdoor);
            // Sorting by FloorIndex and then Outdoor_Index makes the lowest floor that holds an
            // outdoor item the reference floor.
            DataRow[] dr_cur_outdr = Utils._dt_D_DrawItem.Select(Query, "FloorIndex, Outdoor_Index ASC");
            if (dr_cur_outdr.Length == 0)
            {
                return result;
            }
            int flr_outdr = Convert.ToInt32(dr_cur_outdr[0]["FloorIndex"]);
            Query = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enum_Designdoc.UNITINFO, (int)enum_Draw_Kind.OutdoorUnit_Spec);
            DataRow[] dr_cur_indr = Utils._dt_D_DrawItem.Select(Query, "FloorIndex ASC");
            if (dr_cur_indr.Length == 0)
            {
                return result;
            }
            if (heightList_Indoor.Count == 0)
            {
                return result;
            }
            int indrFlr = Convert.ToInt32(dr_cur_indr[0]["FloorIndex"]);
            List<int> indrCountList = new List<int>();
            // Floors are numbered from 1, so list slot i counts the OutdoorUnit_Spec items on
            // floor i + 1. Only the number of entries in floorlist is used, not their values.
            if (floorlist.Count > 0)
            {
                for (int i = 0; i < floorlist.Count; i++)
                {
                    Query = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0", (int)enum_Designdoc.UNITINFO, i + 1, (int)enum_Draw_Kind.OutdoorUnit_Spec);
                    DataRow[] dr_cur_indr2 = Utils._dt_D_DrawItem.Select(Query);
                    indrCountList.Add(dr_cur_indr2.Length);
                }
            }
            List<double> totalHeightList = new List<double>();
            if (indrCountList.Count > 0)
            {
                int cnt = 0;
                // heightList_Indoor is consumed per item, not per floor: cnt moves ahead by each
                // floor's item count, so each floor takes the height of its first item. Example:
                // counts [0, 2, 1], outdoor on floor 1, indoor heights [3.0, 3.2, 3.5] give
                // [outdoor[0], 3.0, 3.5].
                for (int i = 0; i < indrCountList.Count; i++)
                {
                    double heightValue = 0;
                    if (i + 1 == flr_outdr)
                    {
                        heightValue = heightList_Outdoor[0];
                    }
                    else if (indrCountList[i] != 0)
                    {
                        // If cnt runs past the end of the list, it is held at the last entry, so
                        // floors with more items than heights reuse the final height.
                        if (cnt >= heightList_Indoor.Count)
                        {
                            cnt = heightList_Indoor.Count - 1;
                        }
                        heightValue = heightList_Indoor[cnt];
                    }
                    totalHeightList.Add(heightValue);
                    cnt += indrCountList[i];
                }
            }
            if (totalHeightList.Count > 0)
            {
                // Both positions give the absolute difference, so the order of subtraction does
                // not matter. fidx and flr_outdr must lie within 1..floorlist.Count, because they
                // index totalHeightList directly.
                if (Machine.OutdrPosition == 0)
                {
                    if (fidx == flr_outdr)
                    {
                        result = 0;
                    }
                    else
                    {
                        int startidx = fidx;
                        int startidx2 = flr_outdr;
                        result = Math.Abs(totalHeightList[startidx - 1] - totalHeightList[startidx2 - 1]);
                    }
                }
                else if (Machine.OutdrPosition == 2)
                {
                    if (fidx == flr_outdr)
                    {
                        result = 0;
                    }
                    else
                    {
                        int startidx = fidx;
                        int startidx2 = flr_outdr;
                        result = Math.Abs(totalHeightList[startidx2 - 1] - totalHeightList[startidx - 1]);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds one OtherFloor per other-floor marker and, through the out lists, one
        /// OtherFloor_Wiring per wiring touching a marker. It also builds a merged list of
        /// amplifier-side wirings. With no markers, all three lists come back empty.
        /// </summary>
        private List<OtherFloor> get_OtherFloorList(List<SignalAmp> SA_List, out List<OtherFloor_Wiring> SA_wiringList_all, out List<OtherFloor_Wiring> OtherFloor_WiringList)
        {
            List<OtherFloor> OtherFloorList = new List<OtherFloor>();
            OtherFloor_WiringList = new List<OtherFloor_Wiring>();
            SA_wiringList_all = new List<OtherFloor_Wiring>();
            DataRow[] dr_other = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enum_Designdoc.UNITINFO, (int)enum_Draw_Kind.OtherFloor));
            if (dr_other.Length == 0)
            {
                return OtherFloorList;
            }
            for (int i = 0; i < dr_other.Length; i++)
            {
                OtherFloor itemOtherFloor = new OtherFloor();
                itemOtherFloor.FloorIndex = Convert.ToInt32(dr_other[i]["FloorIndex"]);
                itemOtherFloor.ItemIndex = Convert.ToInt32(dr_other[i]["ItemIndex"]);
                itemOtherFloor.WiringCount = 0;
                itemOtherFloor.bTarget = false;
                // A wiring belongs to a marker when either its From or its To end is the marker
                // item on the same layer and floor, and it has not been deleted.
                DataRow[] wiringListOtherOutdr = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", (int)enum_Designdoc.UNITINFO, itemOtherFloor.FloorIndex, (int)enum_Draw_Kind.Wiring, itemOtherFloor.ItemIndex));
                if (wiringListOtherOutdr.Length > 0)
                {
                    int cnt = wiringListOtherOutdr.Length;
                    // cntIdx is where this marker's entries start in the shared list, so the InOut
                    // pass below touches only those entries.
                    int cntIdx = OtherFloor_WiringList.Count > 0 ? OtherFloor_WiringList.Count : 0;
                    bool b_add = false;
                    for (int j = 0; j < wiringListOtherOutdr.Length; j++)
                    {
                        OtherFloor_Wiring wiring = new OtherFloor_Wiring();
                        wiring.FloorIndex = Convert.ToInt32(dr_other[i]["FloorIndex"]);
                        wiring.ItemIndex = Convert.ToInt32(dr_other[i]["ItemIndex"]);
                        // Every entry of one marker carries the same total, and
                        // check_segmentAddWiring branches on that total.
                        wiring.OtherFloorCount = cnt;
                        wiring.WiringItemIndex = Convert.ToInt32(wiringListOtherOutdr[j]["ItemIndex"]);
                        // ConnectKind records the kind of the far end, the end that is not an
                        // other-floor item, or 0 when get_WiringItemOtherFloor finds none.
                        DataRow r = get_WiringItemOtherFloor(wiringListOtherOutdr[j]);
                        wiring.ConnectKind = (r == null) ? 0 : Convert.ToInt32(r["Kind"]);
                        wiring.UnitInfo2 = Convert.ToInt32(wiringListOtherOutdr[j]["UnitInfo2"]);
                        wiring.length = Math.Round(Convert.ToDouble(wiringListOtherOutdr[j]["fValue1"]), 1);
                        wiring.Outdoor_Index = Convert.ToInt32(wiringListOtherOutdr[j]["Outdoor_Index"]);
                        wiring.bSet = false;
                        wiring.InOut = 0;
                        OtherFloor_WiringList.Add(wiring);

                        itemOtherFloor.WiringCount++;
                    }
                    // The out list from get_SA_wiringList depends only on the marker and SA_List.
                    // Merging keeps the first entry for each FloorIndex and ItemIndex pair, so
                    // repeated passes do not duplicate rows.
                    for (int cntIdx2 = 0; cntIdx2 < OtherFloor_WiringList.Count; cntIdx2++)
                    {
                        List<OtherFloor_Wiring> sa_wiringList = new List<OtherFloor_Wiring>();
                        get_SA_wiringList(itemOtherFloor, SA_List, out sa_wiringList);
                        if (sa_wiringList.Count > 0)
                        {
                            if (SA_wiringList_all.Count == 0)
                            {
                                for (int j = 0; j < sa_wiringList.Count; j++)
                                {
                                    SA_wiringList_all.Add(sa_wiringList[j]);
                                }
                            }
                            else
                            {
                                for (int j = 0; j < sa_wiringList.Count; j++)
                                {
                                    bool bExist = false;
                                    for (int k = 0; k < SA_wiringList_all.Count; k++)
                                    {
                                        if (sa_wiringList[j].FloorIndex == SA_wiringList_all[k].FloorIndex && sa_wiringList[j].ItemIndex == SA_wiringList_all[k].ItemIndex)
                                        {
                                            bExist = true;
                                            break;
                                        }
                                    }
                                    if (!bExist)
                                    {
                                        SA_wiringList_all.Add(sa_wiringList[j]);
                                    }
                                }
                            }
                        }
                    }
                    if (!b_add)
                    {
                        // A single wiring on a marker is always the InOut 0 side.
                        if (cnt == 1)
                        {
                            OtherFloor_WiringList[cntIdx].InOut = 0;
                        }
                        else
                        {
                            // Adjacent pairs overlap, so with three wirings the middle entry is
                            // set by pair (0,1) and can be overwritten by pair (1,2).
                            for (int j = 0; j < wiringListOtherOutdr.Length - 1; j++)
                            {
                                OtherFloor_Wiring w1 = OtherFloor_WiringList[cntIdx + j];
                                OtherFloor_Wiring w2 = OtherFloor_WiringList[cntIdx + j + 1];
                                // For the same outdoor unit, the wiring with the lower UnitInfo2
                                // becomes side 0 and the other becomes side 1. For example,
                                // UnitInfo2 5 and 3 give InOut 1 and 0.
                                if (w1.Outdoor_Index == w2.Outdoor_Index)
                                {
                                    if (w1.UnitInfo2 < w2.UnitInfo2)
                                    {
                                        w1.InOut = 0;
                                        w2.InOut = 1;
                                    }
                                    else
                                    {
                                        w1.InOut = 1;
                                        w2.InOut = 0;
                                    }
                                    OtherFloor_WiringList[cntIdx + j] = w1;
                                    OtherFloor_WiringList[cntIdx + j + 1] = w2;
                                }
                                else if (w1.ConnectKind == (int)enum_Draw_Kind.Outdoor)
                                {
                                    w1.InOut = 1;
                                    w2.InOut = 1;
                                    OtherFloor_WiringList[cntIdx + j] = w1;
                                    OtherFloor_WiringList[cntIdx + j + 1] = w2;
                                }
                            }
                        }
                    }

                }
                // Markers that have no wirings are still listed, with WiringCount 0.
                OtherFloorList.Add(itemOtherFloor);
            }
            return OtherFloorList;
        }
        /// <summary>
        /// For each amplifier on the marker's floor, it finds the Wiring_spec items that refer to
        /// it and the wirings touching those items. It adds those wirings to the out list, and adds
        /// the Machine.wiringList row that follows the first such wiring to the returned list.
        /// </summary>
        private List<OtherFloor_Wiring> get_SA_wiringList(OtherFloor item_OtherFloor, List<SignalAmp> SA_List, out List<OtherFloor_Wiring> SA_wiringList)
        {
            List<OtherFloor_Wiring> result = new List<OtherFloor_Wiring>();
            SA_wiringList = new List<OtherFloor_Wiring>();
            for (int i = 0; i < SA_List.Count; i++)
            {
                if (SA_List[i].FloorIndex == item_OtherFloor.FloorIndex)
                {
                    // A Wiring_spec item refers to its amplifier through Detail, which holds the
                    // amplifier's ItemIndex on the same floor.
                    DataRow[] sa_wiringList = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0", (int)enum_Designdoc.UNITINFO, SA_List[i].FloorIndex, (int)enum_Draw_Kind.Wiring_spec, SA_List[i].ItemIndex));
                    if (sa_wiringList.Length > 0)
                    {
                        for (int j = 0; j < sa_wiringList.Length; j++)
                        {
                            // These are wirings on the spec item's floor whose From or To end is
                            // that spec item, excluding deleted rows.
                            DataRow[] other_wiringList = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", (int)enum_Designdoc.UNITINFO, Convert.ToInt32(sa_wiringList[j]["FloorIndex"]), (int)enum_Draw_Kind.Wiring, Convert.ToInt32(sa_wiringList[j]["ItemIndex"])));
                            if (other_wiringList.Length > 0)
                            {
                                for (int k = 0; k < other_wiringList.Length; k++)
                                {
                                    OtherFloor_Wiring wiring = new OtherFloor_Wiring();
                                    wiring.FloorIndex = Convert.ToInt32(other_wiringList[k]["FloorIndex"]);
                                    wiring.ItemIndex = Convert.ToInt32(other_wiringList[k]["ItemIndex"]);
                                    wiring.WiringItemIndex = Convert.ToInt32(other_wiringList[k]["ItemIndex"]);
                                    wiring.UnitInfo2 = Convert.ToInt32(other_wiringList[k]["UnitInfo2"]);
                                    wiring.length = Math.Round(Convert.ToDouble(other_wiringList[k]["fValue1"]), 1);
                                    wiring.InOut = 0;
                                    wiring.Outdoor_Index = Convert.ToInt32(other_wiringList[k]["Outdoor_Index"]);
                                    SA_wiringList.Add(wiring);
                                }
                                int tIndex = -1;
                                // The loop does not break, so tIndex ends on the last occurrence
                                // of the first wiring in Machine.wiringList.
                                for (int k = 0; k < Machine.wiringList.Count; k++)
                                {
                                    if (Convert.ToInt32(other_wiringList[0]["FloorIndex"]) == Convert.ToInt32(Machine.wiringList[k]["FloorIndex"])
                                        && Convert.ToInt32(other_wiringList[0]["ItemIndex"]) == Convert.ToInt32(Machine.wiringList[k]["ItemIndex"]))
                                    {
                                        tIndex = k;
                                    }
                                }
                                // When that wiring is the final row, or is not in the list,
                                // nothing is added, because there is no following row.
                                if (tIndex != -1 && tIndex < Machine.wiringList.Count - 1)
                                {
                                    tIndex += 1;
                                    OtherFloor_Wiring wiring = new OtherFloor_Wiring();
                                    wiring.FloorIndex = Convert.ToInt32(Machine.wiringList[tIndex]["FloorIndex"]);
                                    wiring.ItemIndex = Convert.ToInt32(Machine.wiringList[tIndex]["ItemIndex"]);
                                    wiring.WiringItemIndex = Convert.ToInt32(Machine.wiringList[tIndex]["ItemIndex"]);
                                    wiring.UnitInfo2 = Convert.ToInt32(Machine.wiringList[tIndex]["UnitInfo2"]);
                                    wiring.length = Math.Round(Convert.ToDouble(Machine.wiringList[tIndex]["fValue1"]), 1);
                                    wiring.InOut = 0;
                                    wiring.Outdoor_Index = Convert.ToInt32(Machine.wiringList[tIndex]["Outdoor_Index"]);
                                    result.Add(wiring);
                                }
                            }
                        }
                        // result accumulates across amplifiers, so only its first two entries are
                        // ordered here. For example, UnitInfo2 4 and 2 give result[0].InOut 1 and
                        // result[1].InOut 0.
                        if (result.Count > 1)
                        {
                            if (result[0].UnitInfo2 < result[1].UnitInfo2)
                            {
                                result[0].InOut = 0;
                                result[1].InOut = 1;
                            }
                            else
                            {
                                result[0].InOut = 1;
                                result[1].InOut = 0;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the end of a wiring that is not an other-floor marker. It looks both ends up on
        /// the wiring's layer and floor and returns null when either end is missing or both ends
        /// are markers.
        /// </summary>
        private DataRow get_WiringItemOtherFloor(DataRow wiringItem)
        {
            DataRow result = null;

            DataRow[] dr_From = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["From_ItemIndex"].ToString()));
            // A deleted or absent end means there is no usable connection, so null is returned
            // before get_WiringItem is called.
            if (dr_From.Length == 0)
            {
                return result;
            }
            DataRow[] dr_To = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["To_ItemIndex"].ToString()));
            if (dr_To.Length == 0)
            {
                return result;
            }
            DataRow from_item = get_WiringItem(dr_From);
            DataRow to_item = get_WiringItem(dr_To);
            if (GetKind(from_item) != enum_Draw_Kind.OtherFloor)
            {
                result = from_item;
            }
            // This check runs second, so when neither end is a marker, the To end is returned.
            if (GetKind(to_item) != enum_Draw_Kind.OtherFloor)
            {
                result = to_item;
            }
            return result;
        }
        /// <summary>
        /// Records an NG segment-limit result for the outdoor unit that the amplifier belongs to,
        /// and builds an error copy of the wiring. errorItem is always wiringItem. wdtNewWiringRow
        /// stays an unattached blank row when both amplifier items are null or when check results
        /// are disabled.
        /// </summary>
        private void set_SA_Message(DataRow wiringItem, string remarks_segment, DataRow SA_From_Item, DataRow SA_To_Item, out DataRow errorItem, out DataRow wdtNewWiringRow)
        {
            wdtNewWiringRow = Utils._dt_D_DrawItem.NewRow();
            errorItem = wiringItem;
            DataRow checkRow = table_D_DrawCheckList.NewRow();
            DataRow newRow = table_D_DrawCheckList.NewRow();
            // When only the To amplifier is known, it stands in as the From item. When neither is
            // known, nothing is written.
            if (SA_From_Item == null)
            {
                if (SA_To_Item == null)
                {
                    return;
                }
                SA_From_Item = SA_To_Item;
            }
            DataRow[] drChecklist = table_D_DrawCheckList.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2}", Machine.VRF_Index, Utils.StringAdd(Machine.series), Convert.ToInt32(SA_From_Item["Outdoor_Index"])));
            // Existing rows for this VRF, series and outdoor unit are copied into newRow and then
            // removed, so exactly one checklist row remains for that key, with its earlier
            // Status_P and Status_WP kept.
            if (drChecklist.Length > 0)
            {
                checkRow = drChecklist[0];
                newRow.ItemArray = checkRow.ItemArray;
                Array.ForEach(drChecklist, row => table_D_DrawCheckList.Rows.Remove(row));
            }
            else
            {
                newRow["Status_P"] = 0;
                newRow["Status_WP"] = 0;
            }
            newRow["VRF_Index"] = Machine.VRF_Index;
            newRow["Series"] = Machine.series;
            newRow["Outdr_Index"] = Convert.ToInt32(SA_From_Item["Outdoor_Index"]);
            // Status_WT is set to 1 whether or not a row existed before.
            newRow["Status_WT"] = 1;
            table_D_DrawCheckList.Rows.Add(newRow);

            // Earlier segment-limit items for this VRF and series, stored with Outdr_Index 0, are
            // removed so the item added below replaces them.
            DataRow[] dr = table_D_DrawCheckItem.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index=0 AND CheckCategory={2} AND CheckKind={3} AND CheckNo={4}", Machine.VRF_Index, Utils.StringAdd(Machine.series), (int)enum_CheckCategory.WiringCheck, (int)enum_WiringCheck.PipingWiring, (int)enum_PipingWiring.CheckSegmentLimit));
            if (dr.Length > 0)
            {
                Array.ForEach(dr, row => table_D_DrawCheckItem.Rows.Remove(row));
            }
            DataRow[] drSANode = table_D_SA_Node.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2}", Machine.VRF_Index, Utils.StringAdd(Machine.series), Convert.ToInt32(SA_From_Item["Outdoor_Index"])));

            // AddRow_D_DrawCheckItem reads the shared static Check fields, so they must be set
            // before the call. The amplifier node count for this outdoor unit is passed along with
            // the NG status.
            Check.category = (int)enum_CheckCategory.WiringCheck;
            Check.kind = (int)enum_WiringCheck.PipingWiring;
            Check.no = (int)enum_PipingWiring.CheckSegmentLimit;
            Check.remarks = remarks_segment;
            AddRow_D_DrawCheckItem(drSANode.Length, status.NG, 64);

            // With results disabled, the check item is still recorded, but no error wiring row is
            // built.
            if (Common.checkResultEnable == false)
            {
                return;
            }
            wdtNewWiringRow.ItemArray = wiringItem.ItemArray;
            wdtNewWiringRow["Series"] = Machine.series_top;
            // The copy is turned so that the amplifier is its From end. For example, From (2,10)
            // and To (2,15) with the amplifier at (2,15) become From (2,15) and To (2,10). A row
            // whose From end is already the amplifier is left as it is.
            if (Convert.ToInt32(wdtNewWiringRow["To_FloorIndex"]) == Convert.ToInt32(SA_From_Item["FloorIndex"])
                     && Convert.ToInt32(wdtNewWiringRow["To_ItemIndex"]) == Convert.ToInt32(SA_From_Item["ItemIndex"]))
            {
                wdtNewWiringRow["To_FloorIndex"] = Convert.ToInt32(wdtNewWiringRow["From_FloorIndex"]);
                wdtNewWiringRow["To_ItemIndex"] = Convert.ToInt32(wdtNewWiringRow["From_ItemIndex"]);
                wdtNewWiringRow["From_FloorIndex"] = Convert.ToInt32(SA_From_Item["FloorIndex"]);
                wdtNewWiringRow["From_ItemIndex"] = Convert.ToInt32(SA_From_Item["ItemIndex"]);
            }
            // The remarks carry the amplifier's floor and the text from GetDrawItemInfo for the
            // reoriented row, and they are stored in sValue3 next to the CalcError code in
            // sValue2.
            string remarks = string.Format("Error Floor:{0} {1}", SA_From_Item["FloorIndex"].ToString(), GetDrawItemInfo(wdtNewWiringRow, enum_Draw_Kind.Signal_Amplifire.ToString(), true));
            wdtNewWiringRow["DrawStatus"] = 8;
            wdtNewWiringRow["sValue2"] = ((int)enum_sValue2.CalcError).ToString();
            wdtNewWiringRow["sValue3"] = remarks;
            set_ErrorMessage(wdtNewWiringRow, true);
        }
    }
}
