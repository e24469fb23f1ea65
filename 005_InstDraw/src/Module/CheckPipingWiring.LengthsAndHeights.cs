/*
 * Computes pipe lengths, unit heights and floor heights for the piping and wiring checks, reading
 * drawing rows from Machine.itemList and unit master tables. The length routines all use the
 * recursive depth-first walk CalcLength_Distance, which adds fValue1 lengths along connectors and
 * uses fValue2 height differences when a route crosses floors. That walk shares state through
 * Machine.bGoal and Machine.itemListWork, so each caller must reset them before a walk and read
 * them afterwards. GetLengthListSub also copies the work list into Machine.itemListArray and
 * prunes it. Judge_ConnectAllWiring and GetHeightList_Each are separate recursive walks that track
 * the items they have visited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Removes wiring from the caller's list, then recurses into every connected wiring that is
        /// still in it. The same list instance is shrunk in place at every depth, and whatever rows
        /// are left when it returns were not reached from the first wiring. Removing a row before
        /// recursing is what stops cycles from looping.
        /// </summary>
        private List<DataRow> Judge_ConnectAllWiring(DataRow wiring, List<DataRow> wiringList_Unchecked) {
            wiringList_Unchecked.Remove(wiring);

            // Every wiring has been reached, so there is nothing to search from here.
            if (wiringList_Unchecked.Count == 0)
            {
                return wiringList_Unchecked;
            }

            // この配線に接続している配線を特定
            DataRow connecting = GetItem_Connecting(wiring, target.ItemTo);
            List<DataRow> connectorList = new List<DataRow>();
            // When the item at this wiring's ItemTo end is an other-floor item, the search
            // continues through the wiring linked to it on other floors.
            if (GetKind(connecting) == enum_Draw_Kind.OtherFloor)
            {
                connectorList = GetItem_Connector_OtherFloor(wiring);
            }

            else
            {
                // Otherwise every label whose GetItem_FromLabel value (argument 60) matches that
                // of the connecting item is taken as a jump point. The wiring attached at the
                // ItemFrom side of those labels comes next.
                List<DataRow> labelList = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Label && GetItem_FromLabel(row, 60) == GetItem_FromLabel(connecting, 60)).ToList();
                connectorList = GetItem_Connector(labelList, target.ItemFrom, row => GetKind(row) == enum_Draw_Kind.Wiring);
            }
            foreach (var wiring_Next in connectorList)
            {
                // Only wiring not yet visited is followed, and each recursive result replaces the
                // list so later siblings see all removals made deeper down.
                if (wiringList_Unchecked.Exists(row => row == wiring_Next))
                {
                    wiringList_Unchecked = Judge_ConnectAllWiring(wiring_Next, wiringList_Unchecked);
                }
            }
            return wiringList_Unchecked;
        }

        /// <summary>
        /// Counts the rows of Machine.itemList for which filter returns true; an empty table gives
        /// 0.
        /// </summary>
        private int CountUnit(Func<DataRow, bool> filter)
        {
            return Machine.itemList.AsEnumerable().Where(filter).Count();
        }

        private int CountUnit(enum_Draw_Kind kind)
        {
            return CountUnit(delegate(DataRow row)
            {
                return GetKind(row) == kind;
            });
        }

        /// <summary>
        /// Two-step master lookup. First the indoor row is found by Series and INDR_Index =
        /// UnitInfo1, then its Series, Outdr_Index and CnectOrder select the ConnectRBInfo row
        /// whose RBInfo is returned. If either lookup finds nothing, indexing [0] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int GetRBInfo(DataRow item_Indoor)
        {
            DataRow item_D_Indoor = table_D_Indoor.AsEnumerable().Where(row => Convert.ToString(row["Series"]) == Convert.ToString(item_Indoor["Series"]) && Convert.ToInt32(row["INDR_Index"]) == Convert.ToInt32(item_Indoor["UnitInfo1"])).ToList()[0];
            return Convert.ToInt32(table_D_ConnectRBInfo.AsEnumerable().Where(row => Convert.ToString(row["Series"]) == Convert.ToString(item_D_Indoor["Series"]) && Convert.ToInt32(row["Outdr_Index"]) == Convert.ToInt32(item_D_Indoor["Outdr_Index"]) && Convert.ToInt32(row["CnectOrder"]) == Convert.ToInt32(item_D_Indoor["CnectOrder"])).ToList()[0]["RBInfo"]);
        }




        /// <summary>
        /// Returns one length per piping item that passes filter and has a positive fvalue1. An
        /// item that reaches another floor gets extra length for the linked piping and the height
        /// difference, so a single item can produce several entries or none.
        /// </summary>
        private List<double> GetLengthList(Func<DataRow, bool> filter)
        {
            List<double> lengthList = new List<double>();

            foreach (DataRow item_From in Machine.itemList.Rows)
            {
                // Items rejected by filter and items with zero or negative length add nothing.
                if (!filter(item_From) || Convert.ToDouble(item_From["fvalue1"]) <= 0)
                {
                    continue;
                }

                DataRow connector_Froms = GetItem_Connecting(item_From, target.ItemFrom);
                DataRow connector_Tos = GetItem_Connecting(item_From, target.ItemTo);

                // If either end is unconnected, no floor crossing can be checked, so only the
                // item's own length is recorded.
                if (connector_Froms == null || connector_Tos == null)
                {
                    lengthList.Add(Convert.ToDouble(item_From["fvalue1"]));
                    continue;
                }
                // ML(HR)の特別対応
                if (Machine.series == enm_Series.ML.ToString() && Machine.HrFlag == 0)
                {
                    // 配管先が「他階渡り配管」のとき
                    if (GetKind(connector_Tos) == enum_Draw_Kind.OtherFloor)
                    {
                        List<DataRow> pipingList_OtherFloor = GetItem_Connector_OtherFloor(item_From);
                        foreach (DataRow item in pipingList_OtherFloor)
                        {
                            // One entry per linked other-floor piping. For example, 12.34 + 5.0 +
                            // |3.0 - 0.5| gives 19.84, which the final rounding turns into 19.8.
                            lengthList.Add(Convert.ToDouble(item_From["fvalue1"]) + Convert.ToDouble(item["fvalue1"]) + CalcHeightDifference(connector_Froms, GetItem_Connecting(item, target.ItemTo)));
                        }
                    }
                    // 配管元が「他階渡り配管」のときはそのまま追加しない
                    else if (GetKind(connector_Froms) != enum_Draw_Kind.OtherFloor)
                    {
                        // An item whose origin is an other-floor item is skipped here, because its
                        // length is already added from the other side in the branch above.
                        lengthList.Add(Convert.ToDouble(item_From["fvalue1"]));
                    }
                }
                else
                {
                    // 配管先が「他階渡り配管」のとき
                    if (GetKind(connector_Tos) == enum_Draw_Kind.OtherFloor)
                    {
                        // 戻し配管の室内機への配管が『他階渡り配管』だった場合
                        if (GetItem_Connecting(GetItem_Connector_OtherFloor(item_From)).Count > 0)
                        {
                            // Only the first linked other-floor piping is used, and its own length
                            // is not added, only the height difference to its far end.
                            lengthList.Add(Convert.ToDouble(item_From["fvalue1"]) + CalcHeightDifference(connector_Froms, GetItem_Connecting(GetItem_Connector_OtherFloor(item_From)[0], target.ItemTo)));
                        }
                        else
                        {
                            lengthList.Add(Convert.ToDouble(item_From["fvalue1"]));
                        }
                    }
                    else
                    {
                        lengthList.Add(Convert.ToDouble(item_From["fvalue1"]));
                    }

                }

            }

            // Math.Round with one digit uses round-half-to-even, so 2.25 becomes 2.2, not 2.3.
            for (int i = 0; i < lengthList.Count; i++)
            {
                lengthList[i] = Math.Round(lengthList[i], 1);
            }

            return lengthList;
        }

        /// <summary>
        /// Runs a walk for every pair of a From item and a To item, so n starts and m goals give up
        /// to n × m walks. The lengths come back in pair order.
        /// </summary>
        private List<double> GetLengthList(Func<DataRow, bool> filter, Func<DataRow, bool> selector_From, Func<DataRow, bool> selector_To)
        {
            List<double> lengthList = new List<double>();
            List<double> slength = new List<double>();

            List<DataRow> itemList_From = Machine.itemList.AsEnumerable().Where(selector_From).ToList();
            List<DataRow> itemList_To = Machine.itemList.AsEnumerable().Where(selector_To).ToList();
            // Replaced with a new empty list before any walk runs.
            Machine.error_itemList = new List<DataRow>();
            
            

            foreach (DataRow item_From in itemList_From)
            {
                foreach (DataRow item_To in itemList_To)
                {
                    slength = GetLengthListSub(filter, item_From, item_To, lengthList);
                }
            }
            if (lengthList.Count > 0)
            {
                for (int i = 0; i < lengthList.Count; i++)
                {
                    lengthList[i] = Math.Round(lengthList[i], 1);
                }
            }
            return lengthList;
        }

        /// <summary>
        /// Performs one walk from item_From to item_Goal and then records and prunes the connectors
        /// of that walk. When more than one length exists, each header and RB unit keeps only its
        /// longest piping on each side.
        /// </summary>
        private List<double> GetLengthListSub(Func<DataRow, bool> filter, DataRow item_From, DataRow item_To, List<double> lengthList)
        {
            List<double> slength = new List<double>();
            // A pair made of the same row has no route, so nothing is added or stored.
            if (item_From == item_To)
            {
                return slength;
            }

            // Both values must be reset here. CalcLength_Distance stops all its loops once bGoal
            // is true and appends to itemListWork, so leftovers from the previous pair would cut
            // the walk short or mix up the paths.
            Machine.bGoal = false;
            Machine.itemListWork = new List<DataRow>();
            slength = CalcLength_Distance(item_From, item_To, filter, new List<DataRow>());
            // The lengths are added to the caller's list here and returned as well. The caller
            // does not add the returned list again, so each length appears once in its result.
            lengthList.AddRange(slength);

            if (lengthList.Count > 0)
            {
                if (Machine.itemListWork.Count > 0)
                {
                    // The slot index follows the running total, so after the 3rd length the work
                    // list goes to itemListArray[2]. When a walk yields several lengths, only the
                    // last slot is filled.
                    Machine.itemListArray[lengthList.Count - 1] = Machine.itemListWork;
                }
                // iL1 is the same object as Machine.itemListWork and as the array slot just set,
                // so the removals below also change the stored entry.
                List<DataRow> iL1 = Machine.itemListWork;
                if (lengthList.Count > 1)
                {
                    List<DataRow> itemList_From = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Piping).ToList();
                    List<DataRow> itemListOutdr_From = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Outdoor).ToList();
                    DataRow workRow1 = Utils._dt_D_DrawItem.NewRow();
                    List<DataRow> itemListHeader2P_From = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Header2P || GetKind(row) == enum_Draw_Kind.Header3P).ToList();
                    List<DataRow> itemListHeaderPipingF_From = new List<DataRow>();
                    List<DataRow> itemListHeaderPipingT_From = new List<DataRow>();
                    DataRow workRow2 = Utils._dt_D_DrawItem.NewRow();
                    DataRow workRow3 = Utils._dt_D_DrawItem.NewRow();

                    List<DataRow> itemListRBUnit_From = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.RBunit).ToList();
                    List<DataRow> itemListRBPipingF_From = new List<DataRow>();
                    List<DataRow> itemListRBPipingT_From = new List<DataRow>();
                    DataRow workRow4 = Utils._dt_D_DrawItem.NewRow();
                    DataRow workRow5 = Utils._dt_D_DrawItem.NewRow();

                    // The header and RB pruning below runs only when the drawing holds at least
                    // one outdoor unit.
                    if (itemListOutdr_From.Count > 0)
                    {
                        #region Outdr
                        foreach (DataRow itemOutdr in itemListOutdr_From)
                        {

                            foreach (DataRow dRow in itemList_From)
                            {
                                if (Convert.ToInt32(dRow["From_ItemIndex"].ToString()) == Convert.ToInt32(itemOutdr["ItemIndex"].ToString()))
                                {
                                    break;
                                }
                                else if (Convert.ToInt32(dRow["To_ItemIndex"].ToString()) == Convert.ToInt32(itemOutdr["ItemIndex"].ToString()))
                                {
                                    break;
                                }
                            }

                        }
                        #endregion


                        #region header
                        // Each piping is put in the F group if its From_ItemIndex is this header.
                        // Only otherwise is its To_ItemIndex checked for the T group, so a piping
                        // never lands in both.
                        foreach (DataRow itemH2P in itemListHeader2P_From)
                        {
                            itemListHeaderPipingF_From.Clear();
                            itemListHeaderPipingT_From.Clear();
                            foreach (DataRow dRow in itemList_From)
                            {
                                if (Convert.ToInt32(dRow["From_ItemIndex"].ToString()) == Convert.ToInt32(itemH2P["ItemIndex"].ToString()))
                                {
                                    itemListHeaderPipingF_From.Add(dRow);
                                }
                                else if (Convert.ToInt32(dRow["To_ItemIndex"].ToString()) == Convert.ToInt32(itemH2P["ItemIndex"].ToString()))
                                {
                                    itemListHeaderPipingT_From.Add(dRow);
                                }
                            }
                            if (itemListHeaderPipingF_From.Count > 1)
                            {
                                // Sorts descending by fValue1 converted to Int32, which rounds
                                // half to even, so 2.5 and 2.4 both compare as 2 and their order
                                // is not defined.
                                itemListHeaderPipingF_From.Sort(delegate(DataRow a, DataRow b) { return Convert.ToInt32(b["fValue1"]) - Convert.ToInt32(a["fValue1"]); });
                                DataRow heaParentRow = itemListHeaderPipingF_From[0];

                                for (int i = 1; i < itemListHeaderPipingF_From.Count; i++)
                                {
                                    // Index 0, the longest, stays and every other piping on this
                                    // side is removed from the work list.
                                    iL1.Remove(itemListHeaderPipingF_From[i]);
                                }
                            }
                            else if (itemListHeaderPipingF_From.Count == 1)
                            {
                                DataRow heaParentRow = itemListHeaderPipingF_From[0];
                            }
                            if (itemListHeaderPipingT_From.Count > 1)
                            {
                                itemListHeaderPipingT_From.Sort(delegate(DataRow a, DataRow b) { return Convert.ToInt32(b["fValue1"]) - Convert.ToInt32(a["fValue1"]); });
                                DataRow heaChildRow = itemListHeaderPipingT_From[0];
                                for (int i = 1; i < itemListHeaderPipingT_From.Count; i++)
                                {
                                    iL1.Remove(itemListHeaderPipingT_From[i]);
                                }
                            }
                            else if (itemListHeaderPipingT_From.Count == 1)
                            {
                                DataRow heaChildRow = itemListHeaderPipingT_From[0];
                            }
                        }
                        #endregion

                        #region RB
                        // RB units are handled exactly like headers: pipings are grouped by side,
                        // sorted longest first, and all but the longest are removed from iL1.
                        foreach (DataRow itemRB1 in itemListRBUnit_From)
                        {
                            itemListRBPipingF_From.Clear();
                            itemListRBPipingT_From.Clear();
                            foreach (DataRow dRow in itemList_From)
                            {
                                if (Convert.ToInt32(dRow["From_ItemIndex"].ToString()) == Convert.ToInt32(itemRB1["ItemIndex"].ToString()))
                                {
                                    itemListRBPipingF_From.Add(dRow);
                                }
                                else if (Convert.ToInt32(dRow["To_ItemIndex"].ToString()) == Convert.ToInt32(itemRB1["ItemIndex"].ToString()))
                                {
                                    itemListRBPipingT_From.Add(dRow);
                                }
                            }
                            if (itemListRBPipingF_From.Count > 1)
                            {
                                itemListRBPipingF_From.Sort(delegate(DataRow a, DataRow b) { return Convert.ToInt32(b["fValue1"]) - Convert.ToInt32(a["fValue1"]); });
                                DataRow RBParentRow = itemListRBPipingF_From[0];

                                for (int i = 1; i < itemListRBPipingF_From.Count; i++)
                                {
                                    iL1.Remove(itemListRBPipingF_From[i]);
                                }
                            }
                            else if (itemListRBPipingF_From.Count == 1)
                            {
                                DataRow RBParentRow = itemListRBPipingF_From[0];
                            }
                            if (itemListRBPipingT_From.Count > 1)
                            {
                                itemListRBPipingT_From.Sort(delegate(DataRow a, DataRow b) { return Convert.ToInt32(b["fValue1"]) - Convert.ToInt32(a["fValue1"]); });
                                DataRow RBChildRow = itemListRBPipingT_From[0];
                                for (int i = 1; i < itemListRBPipingT_From.Count; i++)
                                {
                                    iL1.Remove(itemListRBPipingT_From[i]);
                                }
                            }
                            else if (itemListRBPipingT_From.Count == 1)
                            {
                                DataRow RBChildRow = itemListRBPipingT_From[0];
                            }
                        }
                        #endregion
                    }
                }
            }


            return slength;
        }

        /// <summary>
        /// Walks from one fixed start item to every item chosen by selector_To, skipping the start
        /// itself.
        /// </summary>
        private List<double> GetLengthList(Func<DataRow, bool> filter, DataRow startItem, Func<DataRow, bool> selector_To)
        {
            List<double> lengthList = new List<double>();
            // Reset only once, so connectors from walks that miss their goal remain in the list
            // for the next target.
            Machine.itemListWork = new List<DataRow>();

            List<DataRow> itemList_To = Machine.itemList.AsEnumerable().Where(selector_To).ToList();

            foreach (DataRow item in itemList_To)
            {
                if (startItem == item)
                {
                    continue;
                }
                // Cleared before each target, otherwise a goal found earlier would stop every
                // later walk at once.
                Machine.bGoal = false;
                lengthList.AddRange(CalcLength_Distance(startItem, item, filter, new List<DataRow>()));
            }
            for (int i = 0; i < lengthList.Count; i++)
            {
                lengthList[i] = Math.Round(lengthList[i], 1);
            }

            return lengthList;
        }


        // SeldectorXで指定したitemと近い位置からSelectorYで指定したitemの間のすべての配管の長さを返却する
        private List<double> CalcLength_Distance(DataRow item, DataRow item_Goal, Func<DataRow, bool> filter,
            List<DataRow> connectorList_Checked, double length = 0, List<double> lengthList = null)
        {
            // Depth-first walk from item toward item_Goal that carries the summed length in length
            // and the results in lengthList through the recursion. The list that comes back is the
            // one to keep, because some branches replace it.
            if (lengthList == null)
            {
                lengthList = new List<double>();
            }

            // Reaching the goal records the total and sets bGoal, which makes every loop above
            // break. Clearing itemListWork here lets each caller re-add its connector after
            // returning, so the list ends up holding the found path, nearest the goal first.
            if (item == item_Goal)
            {
                lengthList.Add(length); // ゴールが見つかったら、そのときの累積値を結果に追加する
                Machine.bGoal = true;
                Machine.itemListWork = new List<DataRow>();
                return lengthList;
            }
            if (item == null) // 分岐先がもう無ければ帰る
            {
                return lengthList;
            }


            List<DataRow> connectorList = new List<DataRow>();

            #region ヘッダーの特別対応
            // For method 0x500 or 0x502, only connectors between item and item_Goal are gathered;
            // otherwise all connectors of item passing filter are.
            if (CheckPipingWiring.Check.method == 0x500 || CheckPipingWiring.Check.method == 0x502)
            {
                connectorList = GetItem_Connector_FromTo(item, item_Goal, filter);
            }
            #endregion
            else
            {
                connectorList = GetItem_Connector(item, null, filter);
            }
            // Connectors already used on this path are removed, so the walk cannot loop back.
            connectorList.RemoveAll(row =>
            {
                foreach (DataRow connector_Checked in connectorList_Checked)
                {
                    if (row == connector_Checked)
                    {
                        return true;
                    }
                }
                return false;
            });

            if (connectorList.Count == 0) // 分岐先がもう無ければ帰る
            {
                return lengthList;
            }

            #region ヘッダーの特別対応
            // In these modes there is no recursion. The lengths of all gathered connectors are
            // summed into a new one-entry list, so 3.0 and 4.5 give [7.5], and any earlier entries
            // and the carried length are dropped.
            if (CheckPipingWiring.Check.method == 0x500 || CheckPipingWiring.Check.method == 0x502)
            {
                lengthList = new List<double>();
                double lengthSum = 0;
                for (int i = 0; i < connectorList.Count; i++)
                {
                    DataRow connector = connectorList[i];
                    Machine.itemListWork.Add(connector);
                    lengthSum += Convert.ToDouble(connector["fValue1"].ToString());
                }
                lengthList.Add(lengthSum);
                Machine.itemListWork.Distinct();
                return lengthList;
            }
            #endregion

            #region  ヘッダーの特別対応
            if (CheckPipingWiring.Check.method == 0x501)
            {
                int i = connectorList.Count;
                for (int t = 0; t < i; t++)
                {
                    DataRow connector = connectorList[0];

                    if (!(connector["To_FloorIndex"].ToString() == item["FloorIndex"].ToString() && (connector["To_ItemIndex"].ToString() == item["ItemIndex"].ToString() || connector["From_ItemIndex"].ToString() == item["ItemIndex"].ToString()) &&
                        connector["From_FloorIndex"].ToString() == item_Goal["FloorIndex"].ToString() && (connector["From_ItemIndex"].ToString() == item_Goal["ItemIndex"].ToString() || connector["To_ItemIndex"].ToString() == item_Goal["ItemIndex"].ToString())))
                        connectorList.Remove(connector);
                }
                // If no connector linking item's floor and index to item_Goal's remains, the walk
                // ends here with the lengths gathered so far.
                if (connectorList.Count == 0)
                    return lengthList;
            }
            #endregion

            // Union builds a new list, so the visited set grows only for deeper calls. The
            // caller's list is unchanged, and the same connector can still be reached from another
            // branch higher up.
            connectorList_Checked = connectorList_Checked.Union(connectorList).ToList();

            foreach (DataRow connector in connectorList)
            {
                if (Machine.bGoal)
                {
                    break;
                }
                // A zero-length connector ends this level at once, so any later siblings in
                // connectorList are not explored.
                if (Convert.ToDouble(Convert.ToDouble(connector["fValue1"])) == 0)
                {
                    return lengthList;
                }

                // The far end of the connector is whatever it joins other than the current item.
                List<DataRow> connectedList = GetItem_Connecting(connector, row => row != item);

                if (connectedList.Count != 0)
                {
                    // At an other-floor item the walk jumps to the item at each linked piping's
                    // ItemTo end. It adds both pipings and the height change, for example 5 + 2 +
                    // |3.2 - 0.0| = 10.2. The connector is added before the call, so a goal found
                    // beyond it clears it from itemListWork.
                    if (GetKind(connectedList[0]) == enum_Draw_Kind.OtherFloor)
                    {
                        List<DataRow> pipingList_OtherFloor = GetItem_Connector_OtherFloor(connector);

                        foreach (DataRow item1 in pipingList_OtherFloor)
                        {
                            DataRow connectP_Water_2 = GetItem_Connecting(item1, target.ItemTo);

                            if (connectP_Water_2 != null)
                            {
                                Machine.itemListWork.Add(connector);
                                Machine.itemListWork.Distinct();
                                lengthList = CalcLength_Distance(connectP_Water_2, item_Goal, filter, connectorList_Checked,
                                    length + Convert.ToDouble(connector["fValue1"]) + Convert.ToDouble(item1["fValue1"]) + CalcHeightDifference(item, connectP_Water_2), lengthList);
                            }
                        }
                    }
                    else
                    {
                        // A normal step continues from the first connected item, with this
                        // connector's length added to the running total.
                        lengthList = CalcLength_Distance(connectedList[0], item_Goal, filter, connectorList_Checked,
                            length + Convert.ToDouble(connector["fValue1"]), lengthList);

                        Machine.itemListWork.Add(connector);
                    }
                }
            }

            return lengthList;
        }

        // 物品のTopの高さのリストを取得
        private List<double> GetHeightList_All(Func<DataRow, bool> filter = null)
        {
            // Collects the fValue2 height of each main unit that passes filter; a null filter
            // accepts every unit and a missing item table gives an empty list.
            List<double> heightList = new List<double>();

            if (filter == null)
            {
                filter = row => true;
            }
            if (Machine.itemList == null)
            {
                return heightList;
            }

            foreach (DataRow item in Machine.itemList.Rows)
            {
                if (IsMainUnit(item) && filter(item))
                {
                    heightList.Add(Convert.ToDouble(item["fValue2"]));
                }
            }

            return heightList;
        }

        // 物品のTopの高さのリストをFloorIndex順に取得
        private List<double> GetHeightList_All_sort(Func<DataRow, bool> filter = null)
        {
            // Reads unit-layer rows with Delete = 0 from Machine.ItemListAll rather than itemList,
            // ordered by FloorIndex. Within one floor the order is not defined.
            List<double> heightList = new List<double>();

            if (filter == null)
            {
                filter = row => true;
            }

            DataRow[] drRow = Machine.ItemListAll.Select(string.Format("Layer={0} AND Delete=0", (int)enum_Layer.Unit), "FloorIndex ASC");
            foreach (DataRow item in drRow)
            {
                if (IsMainUnit(item) && filter(item))
                {
                    heightList.Add(Convert.ToDouble(item["fValue2"]));
                }
            }

            return heightList;
        }

        // RBのチェック用
        private List<double> GetHeightList_Each(DataRow item, Func<DataRow, bool> filter_Goal, List<double> heightList, List<DataRow> checkedItemList)
        {
            // Recursive walk along piping toward ItemTo that adds the fValue2 height of every item
            // matching filter_Goal into the shared heightList. The item is marked as visited
            // before its neighbours are expanded.
            checkedItemList.Add(item);

            if (filter_Goal(item))
            {
                heightList.Add(Convert.ToDouble(item["fValue2"]));
            }


            List<DataRow> itemNextList = GetItem_Next(item, target.ItemTo, row => GetKind(row) == enum_Draw_Kind.Piping);

            // Crossing to another floor is handled by queueing every other-floor item in the
            // drawing, so the walk can continue on any floor.
            if (itemNextList.Any(row => GetKind(row) == enum_Draw_Kind.OtherFloor))
            {
                itemNextList.AddRange(Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.OtherFloor).Distinct());
            }

            // Items already visited are dropped, which stops the recursion on loops and on the
            // repeated other-floor items.
            itemNextList.RemoveAll(row => checkedItemList.Any(r => r == row));

            foreach (DataRow item_Next in itemNextList)
            {
                GetHeightList_Each(item_Next, filter_Goal, heightList, checkedItemList);
            }


            return heightList;
        }


        /// <summary>
        /// Compares fValue2 heights: 3.0 and 4.5 give 1.5 by default, or -1.5 when absolute is
        /// false.
        /// </summary>
        private double CalcHeightDifference(DataRow item1, DataRow item2, bool absolute = true)
        {
            if (absolute)
            {
                return Math.Abs(Convert.ToDouble(item1["fValue2"]) - Convert.ToDouble(item2["fValue2"]));
            }
            else
            {
                return Convert.ToDouble(item1["fValue2"]) - Convert.ToDouble(item2["fValue2"]);
            }
        }

        // 階の高さを計算する
        private double CalcHeight(int floorIndex, bool addCeilingHeight)
        {
            // Adds up Floor_Height for the floors below floorIndex and adds that floor's
            // Ceiling_Height when asked. With heights 3.0 and 3.5 below and a ceiling of 2.7,
            // floor three gives 9.2.
            double height = 0;
            List<int> floorList = new List<int>();

            foreach (DataRow item in table_D_FloorDraw.Rows)
            {
                floorList.Add(Convert.ToInt32(item["FloorIndex"]));
            }

            // Only the index list is sorted, while heights are read from the table row at the same
            // position. Rows must therefore already be stored in ascending FloorIndex order.
            floorList.Sort();

            for (int i = 0; i < floorList.Count; i++)
            {
                if (floorList[i] == floorIndex)
                {
                    if (addCeilingHeight)
                    {
                        height += Convert.ToDouble(table_D_FloorDraw.Rows[i]["Ceiling_Height"]);
                    }
                    // If floorIndex is never found, the loop sums every floor's height.
                    break;
                }
                else
                {
                    height += Convert.ToDouble(table_D_FloorDraw.Rows[i]["Floor_Height"]);
                }
            }

            return height;
        }
        /// <summary>
        /// Uses the item's own floor and adds the ceiling height only when the unit is judged to
        /// sit in the ceiling.
        /// </summary>
        private double CalcHeight(DataRow item)
        {
            return CalcHeight(Convert.ToInt32(item["FloorIndex"]), JudgeUnit_AtCeiling(item));
        }

        // 室内機か中継器が天井内に設置されているか判定
        private bool JudgeUnit_AtCeiling(DataRow item)
        {
            // Non-main units, outdoor units and ML units are never treated as in the ceiling, and
            // indoor units use the indoor master. Any other main unit is judged by
            // JudgeRelayUnit_AtCeiling.
            if (!IsMainUnit(item))
            {
                return false;
            }
            else if (GetKind(item) == enum_Draw_Kind.Outdoor || GetKind(item) == enum_Draw_Kind.ML_Unit)
            {
                return false;
            }
            else if (GetKind(item) == enum_Draw_Kind.Indoor)
            {
                return JudgeIndoor_AtCeiling(item);
            }
            else
            {
                return JudgeRelayUnit_AtCeiling(item);
            }
        }

        // 室内機が天井に設置されているかされているか判別
        private bool JudgeIndoor_AtCeiling(DataRow item)
        {
            // 室内機の情報取得
            DataRow item_D_Indoor = table_D_Indoor.AsEnumerable().Where(row => Convert.ToInt32(row["INDR_Index"]) == Convert.ToInt32(item["UnitInfo1"]) && Convert.ToString(row["Series"]) == Convert.ToString(item["Series"])).ToList()[0];

            // The indoor master row is located by UnitInfo1 and Series, and its Series and
            // INDR_Type then select the type-master row. That row is read from the V2 table or
            // from the other type table, and a missing row throws.
            Func<DataRow, bool> filter = row => Convert.ToString(row["Series"]) == Convert.ToString(item_D_Indoor["Series"]) && Convert.ToInt32(row["INDR_Type"]) == Convert.ToInt32(item_D_Indoor["INDR_Type"]);

            // 機種マスタ取得
            int type = Convert.ToInt32((Convert.ToString(item["Series"]) == enm_Series.V2.ToString() ? table_M_IndrType.AsEnumerable().Where(filter).ToList()[0] : table_M_IndrType_Mlt.AsEnumerable().Where(filter).ToList()[0])["INDR_Posion"]);

            // Only an INDR_Posion value of 1 counts as installed in the ceiling.
            return type != 1 ? false : true;
        }
    }
}
