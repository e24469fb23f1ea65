/*
 * Checks drawn transmission wiring against limits read from table_M_DRW_Limit: the longest single
 * wire, the total length, the length of each section between amplifiers, and the number of units
 * counted per section. Results go to table_D_DrawCheckItem as OK/NG rows, and error rows go to the
 * local and instance errorItemList. Judge_WiringSegment walks Machine.wiringList in list order,
 * paired index for index with Machine.segmentList, so its running totals depend on that order. It
 * also writes shared state such as UnitCount and Check. check_ConnectUnit counts connect units and
 * amplifiers in the drawing and returns false when certain items exist. get_wiringItemList follows
 * one wire through amplifier text frames and returns the rows it passed.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Inst_Draw.Module.Common;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// With pFunc 1 only wires longer than limit[1] are flagged, and no section or total sums
        /// are built. With pFunc 2 section totals, unit counts, the overall length and per-section
        /// result rows are produced. Branches that skip recording assign true and branches that
        /// record an overflow assign false, so the returned value is whichever assignment ran last.
        /// errorItem is set by set_SA_Message on reported overflows and by the total-length check
        /// at the end.
        /// </summary>
        private bool Judge_WiringSegment(int pFunc, out DataRow errorItem)
        {
            // Without any wiring rows nothing below changes this, so an empty or null wiringList
            // returns true and writes no result rows.
            bool returnVal = true;
            // Stays null unless an overflow path runs. A later overflow replaces an earlier one,
            // and a total-length overflow replaces any of them with the last wiring row.
            errorItem = null;

            // Each measured row is appended right after check_segmentAddWiring has judged it, so
            // that call only ever sees rows earlier in the list.
            List<DataRow> checkedList = new List<DataRow>();    //check済配管データリスト
            // Every W2item added here is also added to the instance list this.errorItemList, so
            // both hold the same rows in the same order.
            List<DataRow> errorItemList = new List<DataRow>();    //エラーアイテムリスト

            // Reset when pFunc 2 closes a section and when a single wire exceeds limit[1].
            // Compared with 64 in segment 0 and with 63 in later segments.
            int totalConnectRefrigeCount = 0;   // 区間内の接続台数
            // Holds the rows already counted, so the same indoor unit, matched by UnitInfo1, adds
            // to totalConnectRefrigeCount only once per section.
            List<DataRow> countedUnitItemList = new List<DataRow>();
            // Index 0 is the total-length limit, index 1 the single-wire limit and index 2 the
            // section limit. An entry whose row is missing stays 0, so any positive length exceeds
            // it.
            double[] limit = new double[3];
            // CheckItem texts used as Check.remarks for the result rows; an entry stays empty when
            // its limit row is missing.
            string[] str_limit = { "", "", "" };
            // Summed only in pFunc 2 and only for wires whose enableSegCount is true. Compared
            // with limit[0] at the end.
            double totalL = 0;                  // 全長(mm)
            double CurSeg_totalL = 0;           // 最大配線長(mm)
            // Running length of the current section. Closed into L_L at a segment change in pFunc
            // 2 and once more after the loop.
            double LtotalL = 0;                 // 区間合計長(mm)
            // One entry per section, in the order the sections were closed. Entry i becomes result
            // CheckNo 4 + i with the label "[segment  i]".
            List<double> L_L = new List<double>();  // 区間合計長（リストに集計）
            // Last segment number seen. Starting at 0 means rows of segment 0 close nothing.
            // Example: segmentList 0,0,1 closes the first section at the third row. If the first
            // row's segment is not 0, a zero-length section is stored first.
            int LL_count = 0;
            // Copied from segmentList for every row, including rows skipped later, and used for
            // the unit-count limit.
            int curSeg = 0;                     // 集計中のワイヤ通し番号
            string category_Name = "Total wiring length of transmission";
            // Running section length used to decide whether a repeat overflow is reported again.
            // draw_SA also overwrites it.
            double err_U = 0;
            // Only written by draw_SA in pFunc 1.
            double err_D = 0;

            // The limit table row with CheckNo 1 supplies the display name used in all messages
            // from this check. If it is missing, the English default is used.
            DataRow[] row_arr = table_M_DRW_Limit.Select("Series=" + Utils.StringAdd(CheckPipingWiring.Machine.series) +
                                                         " AND GroupNo=" + CheckPipingWiring.Machine.groupNo +
                                                         " AND CheckCategory=" + 2 + " AND CheckKind=" + 2 + " AND CheckNo=" + 1);
            if (row_arr.Length != 0)
            {
                // Used as the category name in every set_SA_Message call and as the base text of
                // the per-section remarks.
                category_Name = row_arr[0]["CheckItem"].ToString();
            }

            // Every floor's FloorIndex, sorted ascending, passed to get_heightDiff for each
            // measured wire.
            List<int> floorIndex_List = new List<int>();        //FloorIndexを集計
            foreach (DataRow r in table_D_FloorDraw.Rows)
            {
                floorIndex_List.Add(Convert.ToInt32(r["FloorIndex"]));
            }
            floorIndex_List.Sort();

            // 延長信号アンプリスト集計
            List<SignalAmp> SA_List = new List<SignalAmp>();
            // Each matching row becomes a SignalAmp that starts unconnected with zero lengths. An
            // amplifier is marked Connect once a wire is found to feed it, and after that it
            // cannot be used again.
            DataRow[] row_arrSA = Utils._dt_D_DrawItem.Select("Layer=" + 3 + " AND Kind=" + 87 + " AND Delete=" + 0);
            if (row_arrSA.Length != 0)
            {
                foreach (DataRow r in row_arrSA)
                {
                    SignalAmp refsa = new SignalAmp();
                    refsa.FloorIndex = Convert.ToInt32(r["FloorIndex"]);
                    refsa.ItemIndex = Convert.ToInt32(r["ItemIndex"]);
                    refsa.Connect = false;
                    refsa.In_Length = 0;
                    refsa.Out_Length = 0;
                    SA_List.Add(refsa);
                }
            }

            List<OtherFloor_Wiring> AllWiringItem_OtherFloorList = new List<OtherFloor_Wiring>();
            List<OtherFloor_Wiring> OtherWiring_List = new List<OtherFloor_Wiring>();
            // The other-floor list and the two wiring lists it fills are passed unchanged to
            // check_segmentAddWiring and get_changeFloorLength for every measured wire.
            List<OtherFloor> OtherFloor_List = get_OtherFloorList(SA_List, out OtherWiring_List, out AllWiringItem_OtherFloorList);
            // Stays false only when none of CheckNo 1 to 3 exists. In that case no limit check or
            // result row depends on it, but the pFunc 2 section sums are still built.
            bool enableRef = false;

            // CheckNo 1 to 3 fill limit[0] (total length), limit[1] (single wire) and limit[2]
            // (section total). If any one of them exists, enableRef is set; missing ones stay at
            // 0.
            for (var i = 0; i < 3; i++)
            {
                DataRow[] r = table_M_DRW_Limit.Select("Series=" + Utils.StringAdd(CheckPipingWiring.Machine.series) +
                                                       " AND GroupNo=" + CheckPipingWiring.Machine.groupNo +
                                                       " AND CheckCategory=" + 2 + " AND CheckKind=" + 2 + " AND CheckNo=" + (i + 1));
                if (r.Length != 0)
                {
                    limit[i] = Convert.ToDouble(r[0]["Limit"]);
                    str_limit[i] = r[0]["CheckItem"].ToString();
                    enableRef = true;
                }
            }
            // Mother-layer lines found from "Z" text items. Read only when the unit count
            // overflows with RBtn_SA_SelectedIndex 0.
            List<DataRow> sp_item_outdorList = new List<DataRow>();
            // Text items reading "Z" mark amplifier mother links. The first matching mother-layer
            // line for each one is kept.
            DataRow[] sp_item_arr = table_D_DrawItem_Text.Select("D_DrawText.Layer=" + 3 + " AND Text=" + Utils.StringAdd("Z") +
                                                                 " AND D_DrawText.Delete=" + 0);
            if (sp_item_arr.Length != 0)
            {
                foreach (DataRow r in sp_item_arr)
                {
                    // The text row carries the joined D_DrawItem FloorIndex and ItemIndex, so a
                    // line matches if either end touches the text's drawing item on the same
                    // floor.
                    DataRow[] row_arr2 = Utils._dt_D_DrawItem.Select("Layer=" + 3 +
                                                         " AND FloorIndex=" + Convert.ToInt32(r["D_DrawItem.FloorIndex"]) +
                                                         " AND Kind=" + (int)enum_Draw_Kind.SA_MotherLayer +
                                                         " AND (From_ItemIndex=" + Convert.ToInt32(r["D_DrawItem.ItemIndex"]) +
                                                         " OR To_ItemIndex=" + Convert.ToInt32(r["D_DrawItem.ItemIndex"]) +
                                                         ")" +
                                                         " AND Delete=" + 0);
                    if (row_arr2.Length != 0)
                    {
                        sp_item_outdorList.Add(row_arr2[0]);
                    }
                }
            }
            // Heights of outdoor items, passed with the indoor list to get_heightDiff and
            // get_changeFloorLength.
            List<double> heightList_All = GetHeightList_All(x => (GetKind(x) == enum_Draw_Kind.Outdoor));   // 全高集計
            // Heights of indoor and air-handling units, selected by the same GetKind test.
            List<double> heightList_All_sort = GetHeightList_All_sort(x => (GetKind(x) == enum_Draw_Kind.Indoor || GetKind(x) == enum_Draw_Kind.AirHandUnit));    //室内機高さ集計
            double maxLength_Height = 0;   //最大落差(mm)
            // UnitCount is shared state, so it is reset here before each run.
            UnitCount.Kind = enum_Draw_Kind.None;
            UnitCount.OutdoorIndex = 0;
            // Seeded below with the first wire's floor and outdoor pair, so it is never empty when
            // floor changes are tested.
            List<chageFloor> chageFloor_List = new List<chageFloor>(); //階変えリスト

            if (Machine.wiringList != null && Machine.wiringList.Count > 0)
            {
                // Floor of the current run of wires. A measured wire on another floor counts as a
                // floor change, and the value then moves to that floor.
                int curSt_FloorIndex = Convert.ToInt32(Machine.wiringList[0]["FloorIndex"]);
                chageFloor chClass = new chageFloor();
                chClass.FloorIndex = curSt_FloorIndex;
                chClass.Outdoor_Index = Convert.ToInt32(Machine.wiringList[0]["Outdoor_Index"]);
                chageFloor_List.Add(chClass);
                // Current wire length. It may grow through get_changeFloorLength and may be
                // replaced by check_SA before the limit checks read it.
                double l = 0;
                // Every measured length is appended in order.
                List<double> lList = new List<double>();

                DataView dvFloorInfo = new DataView(Utils._dt_D_FloorDraw);
                // Floor_Scale is read for the selected floor only and defaults to 1 when that
                // floor has no row.
                dvFloorInfo.RowFilter = "FloorIndex = " + Common.Floor_SelectedIndex;
                double floorScale = 1;
                if (dvFloorInfo.Count > 0) floorScale = Convert.ToDouble(dvFloorInfo[0]["Floor_Scale"]);

                // True while consecutive rows keep overflowing the section limit in pFunc 2. The
                // first row that fits clears it.
                bool geta_Flag = false;

                // segmentList is indexed with the same i, so it must be at least as long as
                // wiringList.
                for (int i = 0; i < Machine.wiringList.Count; ++i)
                {
                    bool spConnect = false;

                    DataRow row = Machine.wiringList[i];
                    curSeg = Machine.segmentList[i];
                    // A new segment number in segmentList starts a new section. Only pFunc 2
                    // closes the running section total into L_L and resets the unit count, so
                    // pFunc 1 keeps counting across segments.
                    if (LL_count != curSeg)
                    {
                        if (pFunc == 2)
                        {
                            // Rounded to one decimal before storing. Example: 1234.56 becomes
                            // 1234.6.
                            LtotalL = Math.Round(LtotalL, 1);
                            L_L.Add(LtotalL);
                            LtotalL = 0;
                            // LtotalL is already zero at this point, so err_U is cleared along
                            // with it.
                            err_U = LtotalL;
                            // The new section counts its units from zero with an empty counted
                            // list, so units seen in the previous section may be counted again.
                            totalConnectRefrigeCount = 0;
                            countedUnitItemList = new List<DataRow>();

                            // Restarting floor tracking at this row means the first wire of a
                            // section on a new floor is not treated as a floor change.
                            curSt_FloorIndex = Convert.ToInt32(row["FloorIndex"]);
                        }
                        LL_count = curSeg;
                    }
                    // The previous list row, whether or not that row was skipped or measured. Used
                    // to detect a change of outdoor unit on the same floor.
                    DataRow row_front = (i <= 0) ? null : Machine.wiringList[i - 1];
                    int indoorNo = 0;
                    // A wiring row whose UnitInfo1 is not numeric is skipped completely, so
                    // neither its length nor its units are counted.
                    try
                    {
                        indoorNo = Convert.ToInt32(row["UnitInfo1"]);
                    }
                    catch
                    {
                        continue;
                    }

                    // Only rows with UnitInfo1 equal to 1 are measured. All other rows only take
                    // part in the segment bookkeeping above.
                    if (indoorNo == 1)
                    {
                        string CurSeries = row["Series"].ToString();
                        // The placeholder rows are replaced through the out parameters. A null at
                        // either end skips the whole measurement of this wire.
                        DataRow from_item = Utils._dt_D_DrawItem.NewRow();
                        DataRow to_item = Utils._dt_D_DrawItem.NewRow();
                        get_WiringConnectItem(row, out from_item, out to_item);     //接続アイテムを探す

                        if (from_item != null && to_item != null)
                        {
                            // The outdoor unit at the very first wire is counted once as the start
                            // of the first segment.
                            if (i == 0 && GetKind(from_item) == enum_Draw_Kind.Outdoor)
                            {
                                totalConnectRefrigeCount++;
                                countedUnitItemList.Add(from_item);
                                UnitCount.OutdoorIndex = Convert.ToInt32(row["Outdoor_Index"]);
                            }
                            else if (GetKind(from_item) == enum_Draw_Kind.OtherFloor && Convert.ToInt32(from_item["Outdoor_Index"]) == 0)
                            {
                                // sValue1 is split on commas and each part is converted with
                                // Convert.ToInt32, so every entry must be an integer string.
                                string[] sVal = from_item["sValue1"].ToString().Split(',');
                                if (sVal.Length != 0)
                                {
                                    for (int unit = 0; unit < sVal.Length; unit++)
                                    {
                                        if (Convert.ToInt32(sVal[unit]) == Convert.ToInt32(row["Outdoor_Index"]))
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // Rounded to one decimal. Example: 2500.04 becomes 2500.0.
                            l = Math.Round(Convert.ToDouble(row["fValue1"]), 1);        // 長さ(mm)
                            lList.Add(l);

                            // The result decides whether this length is added to the section and
                            // total sums. A floor change or an outdoor change below can turn it
                            // back on.
                            bool enableSegCount = check_segmentAddWiring(row, Machine.wiringList, OtherFloor_List, AllWiringItem_OtherFloorList, OtherWiring_List, checkedList);    //セグメント計上対象外判断
                            checkedList.Add(row);
                            int outdoorNo = Convert.ToInt32(row["Outdoor_Index"]);
                            int floorIndex = Convert.ToInt32(row["FloorIndex"]);
                            int itemIndex = Convert.ToInt32(row["ItemIndex"]);
                            // Despite its name, unitInfo1 holds this row's Outdoor_Index, and it
                            // is the outdoor key stored in chageFloor entries.
                            int unitInfo1 = Convert.ToInt32(row["Outdoor_Index"]);
                            // A nonzero value is required before the floor-change length is added.
                            int unitInfo2 = Convert.ToInt32(row["UnitInfo2"]);
                            // When UnitInfo2 is 0 but the wire touches an RB unit, UnitInfo1 is
                            // used in its place, so the floor-change length is still added.
                            if (unitInfo2 == 0 && GetKind(get_ConnectItem(row, enum_Draw_Kind.RBunit)) == enum_Draw_Kind.RBunit)
                            {
                                unitInfo2 = Convert.ToInt32(row["UnitInfo1"]);
                            }

                            // 室内機最大落差集計
                            double curHeightDiff = get_heightDiff(row, floorIndex_List, heightList_All, heightList_All_sort);

                            // A floor change adds a new chageFloor entry whenever any listed entry
                            // differs from this floor and outdoor pair, so duplicates can build
                            // up. The second loop's result comes from the last entry checked,
                            // unless a match stops the loop early.
                            if (floorIndex != curSt_FloorIndex)
                            {
                                // Example: the list holds (floor 0, outdoor 1) and this wire is on
                                // floor 1 with outdoor 1. The first loop adds (1, 1), then the
                                // second loop stops at the first entry with floorChanged true.
                                bool floorChanged = true;
                                if (chageFloor_List.Count > 0)
                                {
                                    for (int ch = 0; ch < chageFloor_List.Count; ch++)
                                    {
                                        if (chageFloor_List[ch].FloorIndex != floorIndex || chageFloor_List[ch].Outdoor_Index != unitInfo1)
                                        {
                                            chClass = new chageFloor();
                                            chClass.FloorIndex = floorIndex;
                                            chClass.Outdoor_Index = unitInfo1;
                                            chageFloor_List.Add(chClass);
                                            break;
                                        }
                                    }

                                    for (int ch = 0; ch < chageFloor_List.Count; ch++)
                                    {
                                        if (chageFloor_List[ch].Outdoor_Index == unitInfo1 && chageFloor_List[ch].FloorIndex != floorIndex)
                                        {
                                            floorChanged = true;
                                            break;
                                        }
                                        else
                                        {
                                            floorChanged = false;
                                        }
                                    }
                                }

                                // The length is extended only when unitInfo2 is nonzero, but the
                                // wire is always forced into the section and total sums after a
                                // floor change.
                                if(floorChanged)
                                {
                                    if (unitInfo2 != 0)
                                    {
                                        l = get_changeFloorLength(row, OtherFloor_List, AllWiringItem_OtherFloorList, OtherWiring_List, l,
                                                                  heightList_All, heightList_All_sort, maxLength_Height, curHeightDiff, enableSegCount);
                                    }

                                    enableSegCount = true;
                                }

                                // The floor start is moved only after the change length has been
                                // added, so the next wire on the same floor does not count the
                                // change again.
                                curSt_FloorIndex = Convert.ToInt32(Machine.wiringList[i]["FloorIndex"]);
                            }
                            else
                            {
                                // ユニットが異なる場合
                                if (row_front != null && Convert.ToInt32(row["Outdoor_Index"]) != Convert.ToInt32(row_front["Outdoor_Index"]))
                                {
                                    l = get_changeFloorLength(row, OtherFloor_List, AllWiringItem_OtherFloorList, OtherWiring_List, l,
                                                              heightList_All, heightList_All_sort, maxLength_Height, curHeightDiff, enableSegCount);
                                    enableSegCount = true;
                                }
                            }
                            // pFunc 1 tests each wire on its own against limit[1]. Section,
                            // unit-count and total bookkeeping happens only in the else branch.
                            if (pFunc == 1)
                            {
                                // Example: with limit[1] 1000, a 1000.0 wire passes and a 1000.1
                                // wire is flagged.
                                if (enableRef && l > limit[1])
                                {
                                    DataRow UnitItem_A = Utils._dt_D_DrawItem.NewRow();
                                    DataRow UnitItem_B = null;
                                    DataRow UnitItem_C = null;
                                    // Fills three related rows. UnitItem_B and UnitItem_C are used
                                    // for the message, and the NewRow placeholder for UnitItem_A
                                    // is replaced.
                                    get_SA_Position(row, to_item, out UnitItem_B, out UnitItem_C, out UnitItem_A);

                                    DataRow W2item = Utils._dt_D_DrawItem.NewRow();
                                    // Sets the method's errorItem and the W2item that is added to
                                    // the error lists.
                                    set_SA_Message(row, category_Name, UnitItem_B, UnitItem_C, out errorItem, out W2item);
                                    // Also overwrites err_U and err_D through its out parameters.
                                    draw_SA(row, to_item, out err_U, out err_D);     // エラー四角を描画

                                    // When result recording is off, or more than one connect unit
                                    // exists, no error row is recorded, but returnVal still ends
                                    // up false just below.
                                    if (checkResultEnable == false || checkRefCount > 1)
                                    {
                                        returnVal = true;
                                    }
                                    else
                                    {
                                        // The wiring row itself is marked as an error, alongside
                                        // the W2item added to both lists.
                                        set_ErrorMessage(row, true);
                                        errorItemList.Add(W2item);
                                        this.errorItemList.Add(W2item);
                                    }
                                    returnVal = false;

                                }
                            }
                            else
                            {
                                // Kind 85 targets skip the amplifier and unit-count checks, but
                                // their length is still used for the maximum and the totals below.
                                if (Convert.ToInt32(to_item["Kind"]) != 85)
                                {
                                    // A neighbouring wiring item at To_ItemIndex minus 1 or minus
                                    // 2 must exist before amplifier lookup is tried.
                                    DataRow[] rr2 = Utils._dt_D_DrawItem.Select("Layer=" + (int)LayerNo.WiringLayer +
                                                                                " AND FloorIndex=" + row["FloorIndex"].ToString() +
                                                                                " AND (ItemIndex=" + (Convert.ToInt32(row["To_ItemIndex"]) - 1) +
                                                                                " OR ItemIndex=" + (Convert.ToInt32(row["To_ItemIndex"]) - 2) + ") AND Delete=" + 0);
                                    if (rr2.Length != 0)
                                    {
                                        // -1 means no mother amplifier was found. Both values must
                                        // be set by check_SA before the wire is taken as an
                                        // amplifier input.
                                        int MotherFl = -1;
                                        int MotherNo = -1;
                                        DataRow Ref_item = null;
                                        DataRow Ref_item2 = null;
                                        int item_Fl = Convert.ToInt32(row["From_FloorIndex"]);
                                        int item_No = Convert.ToInt32(row["From_ItemIndex"]);
                                        int item_Fl2 = Convert.ToInt32(row["To_FloorIndex"]);
                                        int item_No2 = Convert.ToInt32(row["To_ItemIndex"]);
                                        // The amplifier is looked up first at the From end and
                                        // only then at the To end. Both calls overwrite l and the
                                        // mother floor/item indices through their out parameters.
                                        bool judge = check_SA(row, SA_List, item_No, target.ItemFrom, l, out Ref_item, out l, out MotherFl, out MotherNo);
                                        if (judge == false)
                                        {
                                            judge = check_SA(row, SA_List, item_No2, target.ItemTo, l, out Ref_item2, out l, out MotherFl, out MotherNo);
                                        }

                                        // i > 0 keeps the first wire from being taken as an
                                        // amplifier input.
                                        if (judge && MotherFl != -1 && MotherNo != -1 && (i > 0))
                                        {
                                            // Set only when the matched amplifier is still free.
                                            // It later keeps this wire out of the section-overflow
                                            // branch in pFunc 2.
                                            spConnect = true;
                                            // An amplifier that is already marked Connect cannot
                                            // take a second input, so spConnect stays false for
                                            // it.
                                            for (int n = 0; n < SA_List.Count; n++)
                                            {
                                                if (SA_List[n].FloorIndex == MotherFl && SA_List[n].ItemIndex == MotherNo)
                                                {
                                                    if (SA_List[n].Connect != false)
                                                    {
                                                        spConnect = false;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (spConnect)
                                            {
                                                // The first SignalAmp matching the mother floor and
                                                // item is marked connected, with this wire's length
                                                // as its input length.
                                                for (int n = 0; n < SA_List.Count; n++)
                                                {
                                                    SignalAmp refsp = new SignalAmp();
                                                    // SignalAmp is written back into the list after the
                                                    // change, so it is assumed to be a value type;
                                                    // editing a copy would not update the list.
                                                    refsp = SA_List[n];
                                                    if (SA_List[n].FloorIndex == MotherFl && SA_List[n].ItemIndex == MotherNo)
                                                    {
                                                        refsp.Connect = true;
                                                        refsp.In_Length = l;
                                                        SA_List[n] = refsp;
                                                        break;
                                                    }
                                                }

                                                // Once an amplifier input is found, the section
                                                // total restarts at this wire's length instead of
                                                // growing from the previous value.
                                                LtotalL = l;
                                                LtotalL = Math.Round(LtotalL, 1);
                                                // The display total follows the new section start as
                                                // well.
                                                err_U = LtotalL;
                                                // An overflow here records an error row and sets
                                                // errorItem when recording is on, but no branch here
                                                // sets returnVal to false.
                                                if (LtotalL > limit[2])
                                                {
                                                    DataRow UnitItem_A = Utils._dt_D_DrawItem.NewRow();
                                                    DataRow UnitItem_B = null;
                                                    DataRow UnitItem_C = null;
                                                    get_SA_Position(row, to_item, out UnitItem_B, out UnitItem_C,out UnitItem_A);

                                                    DataRow W2item = Utils._dt_D_DrawItem.NewRow();
                                                    set_SA_Message(UnitItem_A, category_Name, UnitItem_B, UnitItem_C, out errorItem, out W2item);
                                                    if (checkResultEnable == false || checkRefCount > 1)
                                                    {
                                                        returnVal = true;
                                                    }
                                                    else
                                                    {
                                                        set_ErrorMessage(row, true);
                                                        errorItemList.Add(W2item);
                                                        this.errorItemList.Add(W2item);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Decides whether one end of this wire adds to the
                                            // unit count of the current section.
                                            bool itemConnect = true;
                                            // For series other than V2, an NW Convertor at the
                                            // From end still counts as connected.
                                            if (CurSeries != enum_Output_Series.V2.ToString() && GetKind(from_item) == enum_Draw_Kind.NW_Convertor)
                                            {
                                                //図面チェック時NW Convertorには計上されない
                                                itemConnect = true;
                                            }
                                            else
                                            {
                                                if (GetKind(from_item) == enum_Draw_Kind.Outdoor || GetKind(to_item) == enum_Draw_Kind.Outdoor)
                                                {
                                                    // UnitCount starts each run at None. The first
                                                    // outdoor wire sets Kind and OutdoorIndex, and a
                                                    // later outdoor wire with another index switches the
                                                    // tracked outdoor unit.
                                                    if (UnitCount.Kind == enum_Draw_Kind.None)
                                                    {
                                                        UnitCount.Kind = enum_Draw_Kind.Outdoor;
                                                        UnitCount.OutdoorIndex = outdoorNo;
                                                    }
                                                    else if (UnitCount.OutdoorIndex != outdoorNo)
                                                    {
                                                        UnitCount.OutdoorIndex = outdoorNo;
                                                    }
                                                }
                                                else if (GetKind(from_item) == enum_Draw_Kind.Indoor || GetKind(to_item) == enum_Draw_Kind.Indoor)
                                                {
                                                    // Indoor units are counted only when their wire row
                                                    // has UnitInfo1 1, meaning a drawn box.
                                                    if (Convert.ToInt32(row["UnitInfo1"]) != 1)
                                                    {
                                                        // 四角が描かれてない室内機は計上しない
                                                        itemConnect = false;
                                                    }
                                                }
                                                else if (GetKind(from_item) == enum_Draw_Kind.OtherFloor)
                                                {
                                                    // A wire from or to another floor is counted only
                                                    // while it belongs to the outdoor unit currently
                                                    // being tracked.
                                                    if (UnitCount.OutdoorIndex != outdoorNo)
                                                    {
                                                        itemConnect = false;
                                                    }
                                                }
                                                else if (GetKind(to_item) == enum_Draw_Kind.OtherFloor)
                                                {
                                                    if (UnitCount.OutdoorIndex != outdoorNo)
                                                    {
                                                        itemConnect = false;
                                                    }
                                                }
                                                else
                                                {
                                                    // Wires joining other kinds of item add no unit.
                                                    itemConnect = false;
                                                }
                                            }

                                            if (itemConnect)
                                            {
                                                DataRow countedItem = null;
                                                // An Outdoor or Indoor From end is preferred over
                                                // the To end, so a wire between two units counts its
                                                // From unit first.
                                                if (GetKind(from_item) == enum_Draw_Kind.Outdoor || GetKind(from_item) == enum_Draw_Kind.Indoor)
                                                {
                                                    countedItem = from_item;
                                                }
                                                else if (GetKind(to_item) == enum_Draw_Kind.Outdoor || GetKind(to_item) == enum_Draw_Kind.Indoor)
                                                {
                                                    countedItem = to_item;
                                                }
                                                if (countedItem != null)
                                                {
                                                    // This loop checks at most the two ends of a wire.
                                                    // If an Indoor end already appears in
                                                    // countedUnitItemList by UnitInfo1, the other end is
                                                    // tried. add_Flag still true after the loop means no
                                                    // new unit is counted.
                                                    int unit = 0;
                                                    bool add_Flag;
                                                    do
                                                    {
                                                        add_Flag = false;
                                                        if (GetKind(countedItem) == enum_Draw_Kind.Indoor)
                                                        {
                                                            if (countedUnitItemList.Count > 0)
                                                            {
                                                                for (int unitCheck = 0; unitCheck < countedUnitItemList.Count; unitCheck++)
                                                                {
                                                                    try
                                                                    {
                                                                        // A row whose UnitInfo1 cannot be converted is
                                                                        // skipped, not treated as a match.
                                                                        if (GetKind(countedUnitItemList[unitCheck]) == enum_Draw_Kind.Indoor &&
                                                                            Convert.ToInt32(countedUnitItemList[unitCheck]["UnitInfo1"]) == Convert.ToInt32(countedItem["UnitInfo1"]))
                                                                        {
                                                                            add_Flag = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (!add_Flag)
                                                        {
                                                            break;
                                                        }

                                                        unit++;
                                                        if (unit >= 2)
                                                        {
                                                            break;
                                                        }
                                                        // The other end is tried only while it is Indoor, so
                                                        // an Outdoor end is never used as the fallback.
                                                        countedItem = (countedItem == from_item) ? to_item : from_item;
                                                    } while (GetKind(countedItem) == enum_Draw_Kind.Indoor);

                                                    // Example: From is indoor UnitInfo1 5, already
                                                    // counted, and To is indoor UnitInfo1 6, not
                                                    // counted. The loop moves to To, finds no match, and
                                                    // adds the unit 6 item.
                                                    if (!add_Flag)
                                                    {
                                                        countedUnitItemList.Add(countedItem);
                                                        // Checked right below against the per-segment limit.
                                                        // It is not reset until the section closes or a
                                                        // single wire exceeds limit[1].
                                                        totalConnectRefrigeCount++;
                                                    }
                                                }
                                            }
                                            // Segment 0 may hold 65 or more counted units before
                                            // this fires, later segments only 64 or more; the two
                                            // limits differ by one. Example: 64 units is still
                                            // normal in segment 0 but is an error in segment 1.
                                            if (((curSeg == 0 && totalConnectRefrigeCount > 64)
                                                || (curSeg > 0 && totalConnectRefrigeCount > 63)
                                                )
                                                )
                                            {
                                                DataRow ref_from_item, ref_to_item;

                                                if (Common.RBtn_SA_SelectedIndex == 0)
                                                {
                                                    // Outdoor_Index minus 1, clamped to at least 1.
                                                    // Example: index 1 gives 1, and index 3 gives 2.
                                                    int outdoorIndex = (Convert.ToInt32(row["Outdoor_Index"]) - 1 > 0)
                                                                   ? Convert.ToInt32(row["Outdoor_Index"]) - 1 : 1;
                                                    if(sp_item_outdorList.Count>0)
                                                    {
                                                        foreach(var r in sp_item_outdorList)
                                                        {
                                                            if (Convert.ToInt32(r["Outdoor_Index"]) == outdoorIndex)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }

                                                }

                                                DataRow UnitItem_A = Utils._dt_D_DrawItem.NewRow();
                                                // Rows for the error message are placed around this
                                                // wire and its To item.
                                                get_SA_Position(row, to_item, out ref_from_item, out ref_to_item, out UnitItem_A);
                                                // When recording is off, or more than one connect
                                                // unit exists, returnVal is set to true and no error
                                                // row is added.
                                                if (checkResultEnable == false || checkRefCount > 1)
                                                {
                                                    returnVal = true;
                                                }else
                                                {
                                                    DataRow W2item = Utils._dt_D_DrawItem.NewRow();
                                                    // errorItem is set here only when the error is
                                                    // recorded.
                                                    set_SA_Message(UnitItem_A, category_Name, ref_from_item, ref_to_item, out errorItem, out W2item);
                                                    // ErrorList
                                                    set_ErrorMessage(row, true);
                                                    errorItemList.Add(W2item);
                                                    this.errorItemList.Add(W2item);
                                                }
                                            }
                                        }

                                    }
                                }
                                // CurSeg_totalL keeps the longest single wire across all rows, not
                                // a per-segment total.
                                if (l > CurSeg_totalL)
                                {
                                    CurSeg_totalL = l;
                                }

                                if (pFunc == 2)
                                {
                                    // 1台あたりのM_PLUS50/M_PLUS100をチェック
                                    if (enableRef && l > limit[1])
                                    {
                                        // A single wire longer than limit[1] replaces the section
                                        // total with its own length and restarts unit counting, so
                                        // it is treated as the start of a new section.
                                        LtotalL = l;
                                        err_U = LtotalL;
                                        totalConnectRefrigeCount = 0;
                                        countedUnitItemList = new List<DataRow>();
                                    }
                                    else if (!spConnect)
                                    {
                                        // ｾｸﾞﾒﾝﾄ合計値がM_PLUS50以下
                                        if (enableRef && LtotalL + l > limit[2])
                                        {
                                            DataRow item_M_PLUS50 = Utils._dt_D_DrawItem.NewRow();
                                            DataRow UnitItem_B = null;
                                            DataRow UnitItem_C = null;
                                            get_SA_Position(row, to_item, out UnitItem_B, out UnitItem_C, out item_M_PLUS50);
                                            // geta_Flag stays set while consecutive rows keep
                                            // overflowing. Only the first overflow in a run is
                                            // reported through this branch; later ones are
                                            // reported only when err_U plus this length passes the
                                            // limit again.
                                            if (!geta_Flag)   //表示用の累計は区間ごとに総和をリセットする。一度エラーになった区間のみ、次の区間のエラー表示に加算する。
                                            {
                                                // With recording off, the first overflow only sets
                                                // the flag, and returnVal still becomes false below.
                                                if(checkResultEnable == false)
                                                {
                                                    returnVal = true;
                                                }
                                                else
                                                {
                                                    DataRow W2item = Utils._dt_D_DrawItem.NewRow();
                                                    set_SA_Message(item_M_PLUS50, category_Name, UnitItem_B, UnitItem_C, out errorItem, out W2item);
                                                    errorItemList.Add(W2item);
                                                    this.errorItemList.Add(W2item);
                                                }

                                                geta_Flag = true;
                                            }
                                            else if (err_U + l > limit[2] && checkResultEnable)
                                            {
                                                DataRow W2item = Utils._dt_D_DrawItem.NewRow();
                                                set_SA_Message(item_M_PLUS50, category_Name, UnitItem_B, UnitItem_C, out errorItem, out W2item);
                                                errorItemList.Add(W2item);
                                                this.errorItemList.Add(W2item);
                                                // 計上してしまった分はリセットする。
                                                err_U = 0;
                                            }
                                            if (enableSegCount)
                                            {
                                                // Length is added to the section and display totals
                                                // only when check_segmentAddWiring allowed it, or a
                                                // floor or unit change forced it on.
                                                LtotalL += l;
                                                err_U += l;
                                            }
                                            // Every overflowing row makes the result false,
                                            // whether or not it was reported.
                                            returnVal = false;
                                        }
                                        else
                                        {
                                            // A fitting row ends an overflow run, so the next
                                            // overflow is reported again through the first branch.
                                            geta_Flag = false;
                                            if (enableSegCount)
                                            {
                                                LtotalL += l;
                                                // The display total is realigned with the section
                                                // total after a row that fits.
                                                err_U = LtotalL;
                                            }
                                        }
                                    }
                                    // The overall total is built only in pFunc 2 mode, so the
                                    // total-length check and error below need pFunc 2.
                                    if (enableSegCount)
                                    {
                                        // Wires excluded by enableSegCount add to neither the
                                        // overall total nor the section total.
                                        totalL += l;
                                    }
                                }


                            }
                        }
                    }
                }

                // 最大配線長
                if (enableRef && CurSeg_totalL > 0)
                {
                    // 既存のチェック結果を削除
                    DataRow[] ss = table_D_DrawCheckItem.Select("VRF_Index=" + Machine.VRF_Index +
                                                    " AND Series=" + Utils.StringAdd(CheckPipingWiring.Machine.series) +
                                                    " AND Outdr_Index=" + 0 +
                                                    " AND CheckCategory=" + 2 + " AND CheckKind=" + 2 + " AND CheckNo=" + 2);
                    if (ss.Length != 0)
                    {

                        // Old CheckNo 2 rows for this VRF and series are removed first, so each
                        // run leaves one longest-wire result.
                        Array.ForEach(ss, row => table_D_DrawCheckItem.Rows.Remove(row));
                    }

                    // Check is shared, so its category, kind, number, limit and remarks are
                    // assigned right before each AddRow_D_DrawCheckItem call.
                    Check.category = 2;
                    Check.kind = 2;
                    Check.no = 2;
                    Check.limit = limit[1];
                    Check.remarks = str_limit[1];
                    // Equal to the limit counts as OK. Example: 5000 against 5000 is OK and 5000.1
                    // is NG.
                    AddRow_D_DrawCheckItem(CurSeg_totalL, CurSeg_totalL <= limit[1] ? status.OK : status.NG);
                }

                if (enableRef)
                {
                    //区間数カウント用の最終区間を保存
                    if (LtotalL > 0 || totalConnectRefrigeCount > 0)
                    {
                        // The open section is stored only if it has length or counted units. In
                        // pFunc 1 it can hold units only from the first outdoor wire.
                        L_L.Add(LtotalL);
                    }
                }


                // Total wiring length of transmission
                if (enableRef && totalL > 0)
                {
                    DataRow[] ss = table_D_DrawCheckItem.Select("VRF_Index=" + Machine.VRF_Index +
                                                    " AND Series=" + Utils.StringAdd(CheckPipingWiring.Machine.series) +
                                                    " AND Outdr_Index=" +0 +
                                                    " AND CheckCategory=" + 2 + " AND CheckKind=" + 2 + " AND CheckNo=" + 1);
                    if (ss.Length != 0)
                    {
                        // Old CheckNo 1 rows are removed first, so only the latest total-length
                        // result remains.
                        Array.ForEach(ss, row => table_D_DrawCheckItem.Rows.Remove(row));
                    }
                    Check.category = 2;
                    Check.kind = 2;
                    Check.no = 1;
                    Check.limit = limit[0];
                    Check.remarks = str_limit[0];
                    // Written only when totalL is positive, which requires pFunc 2 and at least
                    // one summed wire.
                    AddRow_D_DrawCheckItem(totalL, totalL <= limit[0] ? status.OK : status.NG);
                }

                // 区間ごとの合計長
                if (L_L.Count > 0)
                {
                    Check.category = 2;
                    Check.kind = 2;
                    Check.limit = limit[2];
                    // Section results use CheckNo 4 upward, one per section. Example: three
                    // sections are written as CheckNo 4, 5 and 6.
                    Check.no = 4;
                    string tmp_remarks = category_Name;
                    // Each section replaces any old row with the same CheckNo before adding its
                    // own, so a run with fewer sections than before can leave older rows of higher
                    // numbers.
                    for (int i = 0; i < L_L.Count; ++i)
                    {
                        DataRow[] ss = table_D_DrawCheckItem.Select("VRF_Index=" + Machine.VRF_Index +
                                                        " AND Series=" + Utils.StringAdd(CheckPipingWiring.Machine.series) +
                                                        " AND Outdr_Index=" + 0 +
                                                        " AND CheckCategory=" + 2 + " AND CheckKind=" + 2 + " AND CheckNo=" + (Check.no));
                        if (ss.Length != 0)
                        {
                            Array.ForEach(ss, row => table_D_DrawCheckItem.Rows.Remove(row));
                        }
                        // Example: category name "Total" and section 0 give the remarks "Total
                        // [segment  0]".
                        Check.remarks = tmp_remarks + "  [segment  " + i.ToString() + "]";
                        AddRow_D_DrawCheckItem(L_L[i], L_L[i] <= limit[2] ? status.OK : status.NG);
                        Check.no++;
                    }
                    // Restores the plain category name after the per-section remarks.
                    Check.remarks = tmp_remarks;
                }
                // 全長が全長リミットをオーバーしていればエラー
                if (enableRef && totalL > limit[0])
                {
                    // A total-length overflow is reported on the last wiring row of the list.
                    DataRow badItem = Machine.wiringList[Machine.wiringList.Count - 1];
                    errorItem = badItem;
                    set_ErrorMessage(badItem, true);
                    returnVal = false;
                }
            }
            // The result reflects the last assignment to returnVal, while errorItem and the error
            // lists hold what was recorded.
            return returnVal;
        }


        // 図面からconnectUnit, SignalAmpを探す
        private bool check_ConnectUnit(out int checkRefCount, out int checkSACount)
        {
            checkRefCount       = 0;
            checkSACount        = 0;
            bool returnVal      = true;

            // Refrigerant connect unit
            string filter = "Layer=" + (int)LayerNo.WiringLayer + " AND Kind=" + (int)enum_Draw_Kind.Connect + " AND Delete=" + 0;
            string sort = "Outdoor_Index ASC";                                  // 接続ユニット
            DataRow[] dataRowArray = Utils._dt_D_DrawItem.Select(filter, sort);
            // This first count includes every connect unit. It remains the output only if an
            // HrFlag return happens before the filtered count replaces it.
            checkRefCount = dataRowArray.Length;

            // SignalAmplifire
            filter = "Layer=" + (int)LayerNo.WiringLayer + " AND Kind=" + (int)enum_Draw_Kind.Signal_Amplifire + " AND Delete=" + 0;
            DataRow[] saRowArray = Utils._dt_D_DrawItem.Select(filter);   // 信号アンプ
            // Every undeleted amplifier item on the wiring layer is counted, with no further
            // filter.
            checkSACount = saRowArray.Length;
            List<int> ref_list = new List<int>();
            for (var i = 0; i < dataRowArray.Length; i++)
            {
                DataRow row = dataRowArray[i];
                // Any flagged connect unit ends the method at once, and checkRefCount then keeps
                // the unfiltered count from above.
                if (Convert.ToInt32(row["HrFlag"]) == 1)
                {
                    return false;
                }
                int outdoorNo = Convert.ToInt32(row["Outdoor_Index"]);
                int indoorNo = Convert.ToInt32(row["UnitInfo1"]);

                // Only connect units with UnitInfo1 0 or 1 are counted toward checkRefCount.
                if (indoorNo == 0 || indoorNo == 1)
                {
                    // Each qualifying unit adds its outdoor index, so duplicates still add to the
                    // count.
                    ref_list.Add(outdoorNo);
                }
            }
            checkRefCount = ref_list.Count;

            // Off Record Switch
            filter = "Layer=" + (int)LayerNo.WiringLayer + " AND Kind=" + (int)enum_Draw_Kind.OffRecordSwitch + " AND Delete=" + 0;
            sort = "Outdoor_Index, UnitInfo1 ASC";
            dataRowArray = Utils._dt_D_DrawItem.Select(filter, sort);
            // Only the presence of such items matters; their rows and sort order are not used.
            if (dataRowArray.Length != 0)
            {
                return false;
            }
            // Remote Controller
            filter = "Layer=" + (int)LayerNo.WiringLayer + " AND Kind=" + (int)enum_Draw_Kind.Remote_Controller + " AND Delete=" + 0;
            sort = "Outdoor_Index, UnitInfo1 ASC";
            dataRowArray = Utils._dt_D_DrawItem.Select(filter, sort);
            // Same presence test for remote controllers.
            if (dataRowArray.Length != 0)
            {
                return false;
            }
            return returnVal;
        }


        /// <summary>
        /// Follows the wiring from one item toward the last unit through amplifier text frames. It
        /// stops on a dead end, non-GL drawing, zero length, an outdoor end for non-V2 series, or
        /// an item already in the list, which prevents endless loops.
        /// </summary>
        private List<DataRow> get_wiringItemList(DataRow wiringItem, List<DataRow> wiringList)
        {
            // VRFから最終ユニットまで計上配管を集計する
            List<DataRow> item_List = new List<DataRow>();
            DataRow row = Utils._dt_D_DrawItem.NewRow();
            // The NewRow placeholder is discarded at once, so the walk starts from the given row.
            row = wiringItem;
            while (true)
            {
                // The row is added before the stop tests, so the row that ends the walk is always
                // in the result.
                item_List.Add(row);
                DataRow from_Row = Utils._dt_D_DrawItem.NewRow();
                DataRow to_Row = Utils._dt_D_DrawItem.NewRow();
                // Either end can come back null, and a null end ends the walk.
                get_WiringConnectItem(row, out from_Row, out to_Row);
                // 単独のｾｸﾞﾒﾝﾄで終了
                if (from_Row == null || to_Row == null)
                {
                    return item_List;
                }
                // These stop tests read the current item.
                if (Convert.ToInt32(row["DrawStatus"]) != (int)enum_Draw_Status.GL_Circuit)
                {
                    return item_List;       //ｼﾝｸﾞﾙ作図は終了する
                }
                // Convert.ToInt32 rounds the double, so a length below 0.5 counts as zero.
                // Example: 0.4 stops the walk and 0.6 does not.
                if (Convert.ToInt32(row["fValue1"]) == 0)
                {
                    return item_List;
                }

                // The series is taken from the starting row, not from the row currently reached.
                if (wiringItem["Series"].ToString() != enm_Series.V2.ToString())
                {
                    if (GetKind(from_Row) == enum_Draw_Kind.Outdoor || GetKind(to_Row) == enum_Draw_Kind.Outdoor)
                    {
                        return item_List;       //ｴｯｼﾞが室外機に到達したら終了する
                    }
                }

                DataRow next_From_Row;
                // When From is another floor or an amplifier, the walk continues from the To end.
                // If both ends are such items, there is nowhere to go.
                if (GetKind(from_Row) == enum_Draw_Kind.OtherFloor ||
                    GetKind(from_Row) == enum_Draw_Kind.Signal_Amplifire)
                {
                    if (GetKind(to_Row) == enum_Draw_Kind.OtherFloor ||
                        GetKind(to_Row) == enum_Draw_Kind.Signal_Amplifire)
                    {
                        return item_List;
                    }
                    next_From_Row = to_Row;
                }
                else
                {
                    next_From_Row = from_Row;
                }

                // A text frame belongs to the chosen end when its Detail equals that end's
                // ItemIndex on the same floor. Only the first such frame is used.
                DataRow[] row2 = Utils._dt_D_DrawItem.Select("Layer=" + (int)LayerNo.WiringLayer + " AND FloorIndex=" + Convert.ToInt32(next_From_Row["FloorIndex"]) +
                                                             " AND Kind=" + (int)enum_Draw_Kind.SA_TextArea + " AND Detail=" + Convert.ToInt32(next_From_Row["ItemIndex"]) +
                                                             " AND Delete=" + 0);
                DataRow next_Row = null;
                if (row2.Length != 0)
                {
                    // 信号アンプ計上部(文字枠item)を探索
                    DataRow item = row2[0];
                    // Mother-layer lines touching the frame at either end are candidates for the
                    // next row.
                    DataRow[] rowSPitem2 = Utils._dt_D_DrawItem.Select("Layer=" + (int)LayerNo.WiringLayer + " AND FloorIndex=" + Convert.ToInt32(item["FloorIndex"]) +
                                                                       " AND kind=" + (int)enum_Draw_Kind.SA_MotherLayer + " AND (From_ItemIndex=" + Convert.ToInt32(item["ItemIndex"]) +
                                                                       " OR To_ItemIndex=" + Convert.ToInt32(item["ItemIndex"]) +
                                                                       ") AND Delete=" + 0);

                    if (rowSPitem2.Length != 0)
                    {
                        for (var i = 0; i < rowSPitem2.Length; i++)
                        {
                            // The next item must be on the current row's floor and must not be the
                            // current row.
                            if (Convert.ToInt32(rowSPitem2[i]["FloorIndex"]) == Convert.ToInt32(row["FloorIndex"]) &&
                                Convert.ToInt32(rowSPitem2[i]["ItemIndex"]) != Convert.ToInt32(row["ItemIndex"]))
                            {
                                bool add_Flag = false;
                                // Rows already in item_List are skipped, so a loop in the drawing
                                // cannot make the walk repeat.
                                for (var j = 0; j < item_List.Count; j++)
                                {
                                    if (Convert.ToInt32(rowSPitem2[i]["FloorIndex"]) == Convert.ToInt32(item_List[j]["FloorIndex"]) &&
                                        Convert.ToInt32(rowSPitem2[i]["ItemIndex"]) == Convert.ToInt32(item_List[j]["ItemIndex"]))
                                    {
                                        add_Flag = true;
                                        break;
                                    }
                                }
                                if (!add_Flag)
                                {
                                    next_Row = rowSPitem2[i];
                                    break;
                                }
                            }
                        }
                    }
                }
                // Without an unvisited candidate on the same floor the walk stops, and the rows
                // collected so far are returned.
                if (next_Row != null)
                {
                    row = next_Row;
                    continue;
                }
                break;
            }
            return item_List;
        }
    }

}
