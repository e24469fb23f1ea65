/*
 * Answers connection questions over the drawing rows in Machine.itemList, where a connector row
 * names the items at its two ends by From/To floor and item index pairs. GetItem_Connector finds
 * the connectors that touch an item, GetItem_Next turns them into neighbouring items, and
 * GetItem_NearestMatchItem walks those neighbours depth first, jumping floors through OtherFloor
 * markers. GetItem_Connector_OtherFloor and GetItem_Connector_FromTo pick connectors across floors
 * or between two given items. Label rows are resolved to the item they annotate and to their text
 * in table_D_DrawText. Apart from Judge_CountUnits, which writes error fields and
 * errorConnectList, the methods only read the shared tables.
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
        /// Returns the connector rows that touch item, matching a row when its From or To
        /// floor/item index pair equals item's FloorIndex and ItemIndex. vector picks the side:
        /// ItemFrom finds rows leaving item, ItemTo finds rows arriving at it, and null finds both.
        /// Floor and item index are both compared as ints, so an item index reused on another floor
        /// does not match.
        /// </summary>
        private List<DataRow> GetItem_Connector(DataRow item, target? vector = null, Func<DataRow, bool> filter_Additional = null)
        {
            List<DataRow> distinctItemList = new List<DataRow>();
            // A null filter becomes one that accepts every row, so the Where clauses below can
            // call it unconditionally.
            if (filter_Additional == null)
                filter_Additional = (row) => true;
            if (vector == null || vector == target.ItemFrom)
                distinctItemList.AddRange(Machine.itemList.AsEnumerable().Where((row) => filter_Additional(row) && Convert.ToInt32(row["From_FloorIndex"]) == Convert.ToInt32(item["FloorIndex"]) && Convert.ToInt32(row["From_ItemIndex"]) == Convert.ToInt32(item["ItemIndex"])));
            // With vector null, a row whose From and To both point at item is matched by both
            // queries and appears twice; this overload does not remove duplicates.
            if (vector == null || vector == target.ItemTo)
                distinctItemList.AddRange(Machine.itemList.AsEnumerable().Where((row) => filter_Additional(row) && Convert.ToInt32(row["To_FloorIndex"]) == Convert.ToInt32(item["FloorIndex"]) && Convert.ToInt32(row["To_ItemIndex"]) == Convert.ToInt32(item["ItemIndex"])));
            // The second sort, by FloorIndex, decides the final order, so the list ends grouped by
            // ascending floor.
            distinctItemList.Sort((a, b) => Convert.ToInt32(a["ItemIndex"]) - Convert.ToInt32(b["ItemIndex"]));
            distinctItemList.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
            return distinctItemList;
        }
        /// <summary>
        /// Collects the piping rows that link item and item_Goal, looking first at item's side and
        /// then at the goal's side. It returns them in floor order with repeated row references
        /// removed.
        /// </summary>
        private List<DataRow> GetItem_Connector_FromTo(DataRow item, DataRow item_Goal, Func<DataRow, bool> filter_Additional = null)
        {
            List<DataRow> distinctItemList = new List<DataRow>();
            if (filter_Additional == null)
                filter_Additional = (row) => true;
            List<DataRow> itemFrom = new List<DataRow>();
            // Item's side starts with the piping rows that leave item.
            itemFrom.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["From_FloorIndex"]) == Convert.ToInt32(item["FloorIndex"]) && Convert.ToInt32(row["From_ItemIndex"]) == Convert.ToInt32(item["ItemIndex"])));

            // Arriving rows are tried only when nothing leaves item. When several arrive, they are
            // narrowed to those whose far end also leads to item_Goal.
            if (itemFrom.Count == 0)
            {
                itemFrom.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["To_FloorIndex"]) == Convert.ToInt32(item["FloorIndex"]) && Convert.ToInt32(row["To_ItemIndex"]) == Convert.ToInt32(item["ItemIndex"])));
                if (itemFrom.Count > 1)
                {
                    int cnt = itemFrom.Count;
                    List<DataRow> listTemp = new List<DataRow>();
                    for (int i = 0; i < cnt; i++)
                    {
                        DataRow row = itemFrom[i];
                        // The candidate's own FloorIndex and its From_ItemIndex identify the item
                        // at its far end. The search then looks for piping that leaves that far
                        // item on the candidate's floor.
                        int SepFloorIndex = Convert.ToInt32(row["FloorIndex"].ToString());
                        int SepItemIndex = Convert.ToInt32(row["From_ItemIndex"].ToString());
                        List<DataRow> parentRow = new List<DataRow>();
                        // This existence test matches ItemIndex on any floor, so a far item index
                        // that is present only on another floor also passes.
                        parentRow.AddRange(Machine.itemList.AsEnumerable().Where((row2) => Convert.ToInt32(row2["ItemIndex"]) == SepItemIndex));
                        if (parentRow.Count > 0)
                        {
                            List<DataRow> parentChild = new List<DataRow>();
                            parentChild.AddRange(Machine.itemList.AsEnumerable().Where((row3) => GetKind(row3) == enum_Draw_Kind.Piping && Convert.ToInt32(row3["From_FloorIndex"]) == SepFloorIndex && Convert.ToInt32(row3["From_ItemIndex"]) == SepItemIndex));
                            if (parentChild.Count > 0)
                            {
                                for (int k = 0; k < parentChild.Count; k++)
                                {
                                    DataRow MomInfo = parentChild[k];
                                    // A candidate is kept when one of the far item's outgoing
                                    // pipes ends at item_Goal, or starts at it, which happens when
                                    // the far item is item_Goal itself. Example: a candidate runs
                                    // from item 5 to item and a pipe from 5 reaches goal 9, so the
                                    // candidate is kept. The break stops it from being added
                                    // twice.
                                    if (Convert.ToInt32(MomInfo["To_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(MomInfo["To_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"]))
                                    {
                                        listTemp.Add(row);
                                        break;
                                    }
                                    else if (Convert.ToInt32(MomInfo["From_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(MomInfo["From_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"]))
                                    {
                                        listTemp.Add(row);
                                        break;
                                    }
                                }
                            }
                        }                        
                    }
                    // If no candidate passes, itemFrom becomes empty and item's side contributes
                    // nothing.
                    itemFrom = listTemp;
                }
            }
            // The set is appended only if none of its rows shares an ItemIndex with a row already
            // collected. That comparison is made as text and ignores floor. The break leaves only
            // the inner loop, so the remaining collected rows are still scanned.
            bool CheckData = true;
            if (distinctItemList.Count > 0)
            {
                for (int i = 0; i < distinctItemList.Count; i++)
                {
                    DataRow check2 = distinctItemList[i];
                    for (int j = 0; j < itemFrom.Count; j++)
                    {
                        if (itemFrom[j]["ItemIndex"].ToString() == check2["ItemIndex"].ToString())
                        {
                            CheckData = false;
                            break;
                        }
                    }
                }
            }
            if (CheckData)
                distinctItemList.AddRange(itemFrom);


            // The goal side mirrors the item side: it takes piping that arrives at item_Goal, and
            // looks at piping that leaves it only if none arrives.
            itemFrom = new List<DataRow>();
            itemFrom.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["To_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(row["To_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"])));
            if (itemFrom.Count == 0)
            {
                itemFrom.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["From_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(row["From_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"])));
                if (itemFrom.Count > 1)
                {
                    int cnt = itemFrom.Count;
                    List<DataRow> listTemp = new List<DataRow>();
                    for (int i = 0; i < cnt; i++)
                    {
                        DataRow row = itemFrom[i];
                        int SepFloorIndex = Convert.ToInt32(row["FloorIndex"].ToString());
                        int SepItemIndex = Convert.ToInt32(row["From_ItemIndex"].ToString());
                        List<DataRow> parentRow = new List<DataRow>();
                        parentRow.AddRange(Machine.itemList.AsEnumerable().Where((row2) => Convert.ToInt32(row2["ItemIndex"]) == SepItemIndex));
                        if (parentRow.Count > 0)
                        {
                            List<DataRow> parentChild = new List<DataRow>();
                            parentChild.AddRange(Machine.itemList.AsEnumerable().Where((row3) => GetKind(row3) == enum_Draw_Kind.Piping && Convert.ToInt32(row3["From_FloorIndex"]) == SepFloorIndex && Convert.ToInt32(row3["From_ItemIndex"]) == SepItemIndex));
                            if (parentChild.Count > 0)
                            {
                                for (int k = 0; k < parentChild.Count; k++)
                                {
                                    DataRow MomInfo = parentChild[k];
                                    if (Convert.ToInt32(MomInfo["To_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(MomInfo["To_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"]))
                                    {
                                        listTemp.Add(row);
                                        break;
                                    }
                                    else if (Convert.ToInt32(MomInfo["From_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(MomInfo["From_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"]))
                                    {
                                        listTemp.Add(row);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    itemFrom = listTemp;
                }
                // After the narrowing, every piping row leaving item_Goal is appended again, so
                // the narrowed rows are followed by the full leaving set. A single match is
                // therefore listed twice until the Distinct below.
                itemFrom.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["From_FloorIndex"]) == Convert.ToInt32(item_Goal["FloorIndex"]) && Convert.ToInt32(row["From_ItemIndex"]) == Convert.ToInt32(item_Goal["ItemIndex"])));
            }
            
            // This check runs against item's side. If any goal-side row has the same ItemIndex
            // text as an item-side row, for example both sides found connector 7, the whole
            // goal-side set is skipped rather than merged.
            CheckData = true;
            if (distinctItemList.Count > 0)
            {
                for (int i = 0; i < distinctItemList.Count; i++)
                {
                    DataRow check2 = distinctItemList[i];
                    for (int j = 0; j < itemFrom.Count; j++)
                    { 
                        if (itemFrom[j]["ItemIndex"].ToString() == check2["ItemIndex"].ToString())
                        {
                            CheckData = false;
                            break;
                        }
                    }
                }
            }
            if (CheckData)
                distinctItemList.AddRange(itemFrom);


            distinctItemList.Sort((a, b) => Convert.ToInt32(a["ItemIndex"]) - Convert.ToInt32(b["ItemIndex"]));
            distinctItemList.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
            // DataRow does not override Equals, so Distinct removes only repeated references to
            // the same row object.
            return distinctItemList.Distinct().ToList();
        }
        /// <summary>
        /// Merges the connectors of each row in itemList, passing vector and filter_Additional
        /// through. It then orders the result by floor and drops repeated row references, which
        /// removes connectors shared by several items or matched twice.
        /// </summary>
        private List<DataRow> GetItem_Connector(List<DataRow> itemList, target? vector = null, Func<DataRow, bool> filter_Additional = null)
        {
            List<DataRow> distinctItemList = new List<DataRow>();
            foreach (DataRow item in itemList)
                distinctItemList.AddRange(GetItem_Connector(item, vector, filter_Additional));
            distinctItemList.Sort((a, b) => Convert.ToInt32(a["ItemIndex"]) - Convert.ToInt32(b["ItemIndex"]));
            distinctItemList.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
            return distinctItemList.Distinct().ToList();
        }
        /// <summary>
        /// For a connector that touches an OtherFloor marker, finds the connectors of the same kind
        /// at the other OtherFloor markers, so a line can be followed onto another floor. Returns
        /// an empty list when no OtherFloor row is connected.
        /// </summary>
        private List<DataRow> GetItem_Connector_OtherFloor(DataRow connector)
        {
            List<DataRow> distinctItemList = new List<DataRow>();
            List<DataRow> thisOtherFloorList = GetItem_Connecting(connector, (row) => GetKind(row) == enum_Draw_Kind.OtherFloor);
            if (thisOtherFloorList.Count == 0)
                return distinctItemList;
            DataRow thisOtherFloor = thisOtherFloorList[0];
            List<DataRow> otherFloorList = Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.OtherFloor).ToList();
            // Only the first connected OtherFloor row is used. It is removed from the candidate
            // markers by reference so that the connector does not match itself.
            otherFloorList.Remove(thisOtherFloorList[0]);
            // The ML_Unit count feeds the ObjectID check in the second branch.
            int unitCount = Machine.itemList.AsEnumerable().Count((row) => GetKind(row) == enum_Draw_Kind.ML_Unit);
            // When connector runs into a marker, its continuation leaves another marker. Rows
            // leaving the other markers are therefore gathered, limited to connector's own kind.
            if (GetKind_Connecting(connector, target.ItemTo) == enum_Draw_Kind.OtherFloor)
            {
                distinctItemList = GetItem_Connector(otherFloorList, target.ItemFrom, (row) => GetKind(row) == GetKind(connector)).ToList();

                // If connector starts at an ML_Unit, candidates whose To end is an Indoor row are
                // dropped unless that row's iValue1 equals the unit's ObjectID. Candidates that
                // end elsewhere are kept.
                if (GetKind_Connecting(connector, target.ItemFrom) == enum_Draw_Kind.ML_Unit)
                {
                    int objectId = Convert.ToInt32(GetItem_Connecting(connector, target.ItemFrom)["ObjectID"]);
                    distinctItemList.RemoveAll((row) => GetKind_Connecting(row, target.ItemTo) == enum_Draw_Kind.Indoor && Convert.ToInt32(GetItem_Connecting(row, target.ItemTo)["iValue1"]) != objectId);
                }
            }
            // When connector leaves a marker, its predecessor arrives at another marker. If both
            // ends are OtherFloor, this branch replaces the first branch's result.
            if (GetKind_Connecting(connector, target.ItemFrom) == enum_Draw_Kind.OtherFloor)
            {
                distinctItemList = GetItem_Connector(otherFloorList, target.ItemTo, (row) => GetKind(row) == GetKind(connector)).ToList();

                if (GetKind_Connecting(connector, target.ItemTo) == enum_Draw_Kind.Indoor)
                {
                    // Candidates coming from an ML_Unit are kept only when ObjectID plus the
                    // indoor's UnitInfo1 equals unitCount plus one. Example: with 3 units,
                    // UnitInfo1 1 keeps only ObjectID 3, and UnitInfo1 3 keeps only ObjectID 1.
                    int unitInfo1 = Convert.ToInt32(GetItem_Connecting(connector, target.ItemTo)["UnitInfo1"]);
                    distinctItemList.RemoveAll((row) => GetKind_Connecting(row, target.ItemFrom) == enum_Draw_Kind.ML_Unit && Convert.ToInt32(GetItem_Connecting(row, target.ItemFrom)["ObjectID"]) + unitInfo1 != unitCount + 1);
                }
            }
            return distinctItemList;
        }
        /// <summary>
        /// Steps from item to its neighbouring items through connectors accepted by
        /// filter_Connector. ItemFrom looks upstream: connectors arriving at item, then the rows at
        /// their From end. ItemTo looks downstream: connectors leaving item, then the rows at their
        /// To end. filter_Item narrows the neighbours.
        /// </summary>
        private List<DataRow> GetItem_Next(DataRow item, target? vector, Func<DataRow, bool> filter_Connector, Func<DataRow, bool> filter_Item = null)
        {
            List<DataRow> connectorList = new List<DataRow>();
            List<DataRow> itemList = new List<DataRow>();
            if (vector == null || vector == target.ItemFrom)
            {
                connectorList = GetItem_Connector(item, target.ItemTo, filter_Connector);
                itemList = GetItem_Connecting(connectorList, target.ItemFrom, filter_Item);
            }
            // With vector null both blocks run and itemList is reassigned here, so the returned
            // list is the downstream one from this block.
            if (vector == null || vector == target.ItemTo)
            {
                connectorList = GetItem_Connector(item, target.ItemFrom, filter_Connector);
                itemList = GetItem_Connecting(connectorList, target.ItemTo, filter_Item);
            }
            return itemList;
        }
        /// <summary>
        /// Finds the row a label belongs to by walking back from the label's ItemIndex on its
        /// floor, stepping over other Label and SeparationOUB rows. If the walk finds nothing, it
        /// falls back to the row whose ItemIndex equals the label's Detail. Returns null for
        /// non-label input or when neither search matches.
        /// </summary>
        private DataRow GetItem_FromLabel(DataRow label, int ItemKind = -1)
        {
            if (GetKind(label) != enum_Draw_Kind.Label)
                return null;
            int floorIndex = Convert.ToInt32(label["FloorIndex"]);
            int itemIndex = Convert.ToInt32(label["ItemIndex"]);
            bool IsLabelOfRefrigerant = IsEqualRefrigerant(label, Machine.series, Machine.outdoorIndex);
            // ItemKind 60 forces the lookup to use Machine.itemList regardless of the refrigerant
            // comparison.
            if (ItemKind == 60)
                IsLabelOfRefrigerant = true;
            // Example: a label at index 10, with a label at 9 and piping at 8, returns the piping
            // row. If no row exists at 9, the walk stops at once and the Detail fallback is tried.
            for (int i = itemIndex - 1; i >= 0; i--)
            {
                List <DataRow> retList;
                if (IsLabelOfRefrigerant)
                {
                    retList = Machine.itemList.AsEnumerable().Where((row) => Convert.ToInt32(row["FloorIndex"]) == floorIndex && Convert.ToInt32(row["ItemIndex"]) == i).ToList();
                }
                else
                {
                    // Otherwise candidates come from the whole drawing table, limited to Layer 3
                    // rows that are not marked deleted.
                    retList = Utils._dt_D_DrawItem.AsEnumerable().Where((row) => Convert.ToInt32(row["Layer"]) == 3 && Convert.ToInt32(row["Delete"]) == 0 && Convert.ToInt32(row["FloorIndex"]) == floorIndex && Convert.ToInt32(row["ItemIndex"]) == i).ToList();
                }
                if (retList.Count == 0)
                    break;
                // Only the first row found at each index is examined.
                if (GetKind(retList[0]) != enum_Draw_Kind.Label && GetKind(retList[0]) != enum_Draw_Kind.SeparationOUB)
                    return retList[0];
            }
            // The fallback builds a DataTable.Select filter string from integer values, so only
            // the label's Layer, floor and Detail decide the match.
            DataRow[] arrDR = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                Convert.ToInt32(label["Layer"]), Convert.ToInt32(label["FloorIndex"]), Convert.ToInt32(label["Detail"])));
            if (arrDR.Length != 0)
                return arrDR[0];
            return null;
        }
        /// <summary>
        /// Searches depth first along piping from item for the first row that satisfies
        /// predicate_Goal, returning it or null. checkedItemList belongs to the caller and is
        /// shared across the recursion, so every visited row is recorded and filtered out of later
        /// neighbour lists. The result is the first match in search order, not necessarily the one
        /// with the fewest steps.
        /// </summary>
        private DataRow GetItem_NearestMatchItem(DataRow item, Func<DataRow, bool> predicate_Goal, List<DataRow> checkedItemList)
        {
            checkedItemList.Add(item);
            if (predicate_Goal.Invoke(item))
                return item;
            // GetItem_Next with vector null yields the rows downstream of item.
            List<DataRow> pipingList = GetItem_Next(item, null, (row) => GetKind(row) == enum_Draw_Kind.Piping);
            pipingList.RemoveAll((row) => checkedItemList.Any((r) => r == row));

            // Reaching an OtherFloor marker adds every OtherFloor row in the drawing, which lets
            // the search continue on any floor. The Distinct below drops the marker that was
            // already present.
            if (pipingList.Any((row) => GetKind(row) == enum_Draw_Kind.OtherFloor))
                pipingList.AddRange(Machine.itemList.AsEnumerable().Where((row) => GetKind(row) == enum_Draw_Kind.OtherFloor).ToList());

            // The first branch that returns a match ends the search, and later neighbours are not
            // explored.
            foreach (DataRow itemNext in pipingList.Distinct())
            {
                DataRow ret = GetItem_NearestMatchItem(itemNext, predicate_Goal, checkedItemList);
                if (ret != null)
                    return ret;
            }
            return null;
        }
        /// <summary>
        /// Returns the Text of the first drawing-text row at the label's floor and item index.
        /// Returns null when label is not a Label or has no text row.
        /// </summary>
        private string GetLabelText(DataRow label)
        {
            if (GetKind(label) != enum_Draw_Kind.Label)
                return null;
            List<DataRow> textList = table_D_DrawText.AsEnumerable().Where((row) => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(label["FloorIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(label["ItemIndex"])).ToList();
            if (textList.Count == 0)
                return null;
            return textList[0]["Text"].ToString();
        }
        /// <summary>
        /// Validates separation-unit usage for the current series and HrFlag, marks offending rows,
        /// and returns the rows that failed. Rows added to errorConnectList also appear in the
        /// returned list, but the last rule adds Separation2P rows to the return value only.
        /// </summary>
        private List<DataRow> Judge_CountUnits()
        {
            List<DataRow> Chk_itemList = new List<DataRow>();
            // Unless the series is V2 with HrFlag 1, each Separation3P row is an error. Its
            // DrawStatus, sValue2 and sValue3 are written in place on the item table row.
            if (Machine.series != "V2" || Machine.HrFlag != 1)
            {
                Chk_itemList.AddRange(Machine.itemList.AsEnumerable().Where(r => GetKind(r) == enum_Draw_Kind.Separation3P));
                if (Chk_itemList.Count > 0)
                {
                    for (int i = 0; i < Chk_itemList.Count; i++)
                    {
                        DataRow errRow = Chk_itemList[i];
                        string err = string.Format("Error Floor:{0}  Separation3P  prohibited", errRow["FloorIndex"].ToString());
                        errRow["DrawStatus"] = 4;
                        errRow["sValue2"] = 1.ToString();
                        errRow["sValue3"] = err;
                        errorConnectList.Add(errRow);
                    }
                }
            }
            if (Machine.series == "ML" && Machine.HrFlag == 2)
            {
                if (CountUnit(enum_Draw_Kind.Separation2P) == 0)
                {
                    // NewRow gives a detached row with the drawing table's schema, and ItemArray
                    // copies the first item row's values by position. Machine.itemList must
                    // therefore hold at least one row in the same column order. This method does
                    // not add the new row to the table.
                    DataRow newErr = Utils._dt_D_DrawItem.NewRow();
                    newErr.ItemArray = Machine.itemList.Rows[0].ItemArray;
                    string err = string.Format("Error Floor:{0}  Separation2P Nothing", newErr["FloorIndex"].ToString());

                    newErr["Series"] = Machine.series;
                    newErr["Outdoor_Index"] = Machine.outdoorIndex;
                    newErr["DrawStatus"] = 4;
                    newErr["sValue2"] = 1.ToString();
                    newErr["sValue3"] = err;
                    Chk_itemList.Add(newErr);
                    errorConnectList.Add(newErr);
                }
                // With fewer than 4 Indoor rows, more than one Separation2P is reported by
                // returning all Separation2P rows. They are not marked and are not added to
                // errorConnectList.
                if (CountUnit(enum_Draw_Kind.Indoor) < 4 && CountUnit(enum_Draw_Kind.Separation2P) > 1)
                {
                    Chk_itemList.AddRange(Machine.itemList.AsEnumerable().Where(r => GetKind(r) == enum_Draw_Kind.Separation2P));
                }
            }
            return Chk_itemList;
        }
    }
}
