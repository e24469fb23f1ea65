/*
 * Checks whether each drawing item in the shared draw-item table has a valid number of piping or
 * wiring connections for its kind, given the series and HrFlag held on Machine. Judge_CountPipings
 * and Judge_CountWirings return true on a pass and otherwise put an "Error Floor" message in
 * sCheck. Some paths also stamp rows with DrawStatus 4 and an sValue2/sValue3 error code and add
 * them to errorConnectList or to the caller's list. The helpers query Utils._dt_D_DrawItem by
 * Layer, FloorIndex, Kind and item indices, skipping rows whose Delete is set, and spread HrFlag =
 * 1 over connected pipings, units and wirings. Flags are set before they are read:
 * set_PipingFutureFlag runs before checkFutureUnitConnection, and set_WiringFutureFlagWiring runs
 * before each leftover wiring's HrFlag is tested.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Returns true when the number of pipings attached to item fits the rule for its kind and,
        /// in some cases, for Machine's series and HrFlag. Otherwise it returns false with sCheck
        /// set. Only the RBunit path for V2 with HrFlag 1 adds rows to errorItem_List or calls
        /// Add_errorConnectList.
        /// </summary>
        private bool Judge_CountPipings(DataRow item, List<DataRow> errorItem_ThisRefri, out List<DataRow> errorItem_List, out string sCheck)
        {
            // The out list is the same List instance as errorItem_ThisRefri, not a copy, so a row
            // appended in the RBunit branch is seen by the caller through either reference.
            errorItem_List = errorItem_ThisRefri;
            // No target is passed here, unlike the GetItem_Next calls below, which pass ItemFrom
            // or ItemTo. Only connectors of kind Piping are counted.
            int count_Pipings = GetItem_Connector(item, (target?)null, (DataRow row) => GetKind(row) == enum_Draw_Kind.Piping).Count;
            // This default message is what sCheck gets on every path that breaks out of the switch
            // to the final return false.
            string errorText = string.Format("Error Floor:{0} {1}", item["FloorIndex"].ToString(), GetDrawItemInfo(item));
            // sCheck stays empty on every path that returns true.
            sCheck = string.Empty;
            switch (GetKind(item))
            {
                case enum_Draw_Kind.Outdoor:
                    // For ML with HrFlag 0, an outdoor unit must have no pipings. Every other
                    // series and flag needs exactly one. For example, ML with HrFlag 0 and one
                    // piping enters the first branch, fails its inner test and breaks, so it
                    // fails.
                    if (Machine.series == enm_Series.ML.ToString() && Machine.HrFlag == 0)
                    {
                        if (count_Pipings == 0)
                        {
                            return true;
                        }
                    }
                    else if (count_Pipings == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Indoor:
                    // An indoor unit passes with exactly one piping, or with any count when its
                    // own HrFlag is 1.
                    if (count_Pipings == 1)
                    {
                        return true;
                    }
                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.RBunit:
                    // The topology checks below run only for V2 with HrFlag 1. When none of them
                    // returns, control reaches the 2 to 6 piping range check at the end of this
                    // case.
                    if (Machine.series == enm_Series.V2.ToString() && Machine.HrFlag == 1)
                    {
                        // Pipings that lead from the RB unit to a Separation2P (ItemFrom
                        // direction) or to a Separation3P (ItemTo direction) count as prohibited
                        // links. The third query counts OtherFloor items reached in the ItemFrom
                        // direction.
                        List<DataRow> itemTo_Separation3P_errorItem = GetItem_Next(item, target.ItemFrom, (DataRow row) => GetKind(row) == enum_Draw_Kind.Piping, (DataRow row) => GetKind(row) == enum_Draw_Kind.Separation2P);
                        List<DataRow> itemTo_item_errorItem = GetItem_Next(item, target.ItemTo, (DataRow row) => GetKind(row) == enum_Draw_Kind.Piping, (DataRow row) => GetKind(row) == enum_Draw_Kind.Separation3P);
                        int itemTo_count_OtherFloor = GetItem_Next(item, target.ItemFrom, (DataRow row) => GetKind(row) == enum_Draw_Kind.Piping, (DataRow row) => GetKind(row) == enum_Draw_Kind.OtherFloor).Count;
                        // Any prohibited neighbour fails the item at once. Each offending row is
                        // stamped and recorded through Add_errorConnectList, and the piping count
                        // rule is never reached.
                        if (itemTo_Separation3P_errorItem.Count != 0 || itemTo_item_errorItem.Count != 0)
                        {
                            for (int i = 0; i < itemTo_Separation3P_errorItem.Count; i++)
                            {
                                Add_errorConnectList(itemTo_Separation3P_errorItem[i]);
                            }
                            for (int j = 0; j < itemTo_item_errorItem.Count; j++)
                            {
                                Add_errorConnectList(itemTo_item_errorItem[j]);
                            }
                            errorText = string.Format("Error Floor:{0} {1}", item["FloorIndex"].ToString(), GetDrawItemInfo(item));
                            sCheck = errorText;
                            return false;
                        }
                        // When the RB unit connects to an OtherFloor item, kind 85 rows on the
                        // same floor are checked first, then kind 20 rows on other floors of the
                        // layer.
                        if (itemTo_count_OtherFloor != 0)
                        {
                            DataRow[] array = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0", Convert.ToInt32(item["Layer"]), Convert.ToInt32(item["FloorIndex"]), 85));
                            DataRow[] array2;
                            if (array.Length != 0)
                            {
                                array2 = array;
                                // Only the first kind 85 row is judged. If it has no pipings, or
                                // it neither reaches a Separation3P in the ItemTo direction nor
                                // finds a kind 30 or 40 row with HrFlag 1 on this floor, the loop
                                // breaks and the other-floor search below runs.
                                foreach (DataRow row in array2)
                                {
                                    if (GetItem_Connector(row, (target?)null, (DataRow connector_row) => GetKind(connector_row) == enum_Draw_Kind.Piping).Count <= 0)
                                    {
                                        break;
                                    }
                                    if (GetItem_Next(row, target.ItemTo, (DataRow next_row) => GetKind(next_row) == enum_Draw_Kind.Piping, (DataRow next_row) => GetKind(next_row) == enum_Draw_Kind.Separation3P).Count != 0)
                                    {
                                        return true;
                                    }
                                    // Here the HrFlag 1 test looks at any kind 30 or 40 row on the
                                    // same layer and floor, not only rows connected to the kind 85
                                    // row.
                                    if (Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND HrFlag=1 AND Delete=0", Convert.ToInt32(item["Layer"]), Convert.ToInt32(item["FloorIndex"]), 40, 30)).Length == 0)
                                    {
                                        break;
                                    }
                                    return true;
                                }
                            }
                            // Then kind 20 rows on the same layer but on other floors are checked.
                            // Rows with no pipings are skipped unless they are the last one; the
                            // first row with pipings, or the last row, decides the result.
                            array = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex<>{1} AND Kind={2} AND Delete=0", Convert.ToInt32(item["Layer"]), Convert.ToInt32(item["FloorIndex"]), 20));
                            // With no kind 20 rows on other floors, control falls through to the
                            // piping range check.
                            if (array.Length != 0)
                            {
                                array2 = array;
                                foreach (DataRow otherFloorOutdoor in array2)
                                {
                                    // A row with pipings passes if it reaches a Separation3P in
                                    // the ItemTo direction, or if any other floor of the layer has
                                    // a kind 30 or 40 row with HrFlag 1. Otherwise it falls into
                                    // the error block.
                                    if (GetItem_Connector(otherFloorOutdoor, null, (DataRow connector_row) => GetKind(connector_row) == enum_Draw_Kind.Piping).Count > 0)
                                    {
                                        if (GetItem_Next(otherFloorOutdoor, target.ItemTo, (DataRow next_row) => GetKind(next_row) == enum_Draw_Kind.Piping, (DataRow next_row) => GetKind(next_row) == enum_Draw_Kind.Separation3P).Count != 0)
                                        {
                                            return true;
                                        }
                                        // The FloorIndex<> filter spans every other floor of the
                                        // layer, not just the floor of otherFloorOutdoor.
                                        if (Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex<>{1} AND (Kind={2} OR Kind={3}) AND HrFlag=1 AND Delete=0", Convert.ToInt32(item["Layer"]), Convert.ToInt32(item["FloorIndex"]), 40, 30)).Length != 0)
                                        {
                                            return true;
                                        }
                                    }
                                    else if (otherFloorOutdoor != array2[array2.Length - 1])
                                    {
                                        continue;
                                    }
                                    // The failure message names both the RB unit's floor and the
                                    // checked row's floor. The error is recorded on a copy of the
                                    // kind 20 row, not on the stored row itself.
                                    errorText = $"Error Floor:{item["FloorIndex"].ToString()} or Floor:{otherFloorOutdoor["FloorIndex"].ToString()} Separation3P Nothing";
                                    sCheck = errorText;
                                    // NewRow creates a detached row with the table's columns.
                                    // Copying ItemArray and then overriding fields leaves the
                                    // stored kind 20 row unchanged, and the copy is not added to
                                    // the table here.
                                    DataRow errorCopy = Utils._dt_D_DrawItem.NewRow();
                                    errorCopy.ItemArray = otherFloorOutdoor.ItemArray;
                                    // The copy is stamped with the current Machine series and
                                    // outdoor index, so the caller can tell which system raised
                                    // it.
                                    errorCopy["Series"] = Machine.series;
                                    errorCopy["Outdoor_Index"] = Machine.outdoorIndex;
                                    errorCopy["DrawStatus"] = 4;
                                    errorCopy["sValue2"] = 1.ToString();
                                    errorCopy["sValue3"] = errorText;
                                    // The copy is added to the list shared with
                                    // errorItem_ThisRefri, and sCheck carries the same text.
                                    errorItem_List.Add(errorCopy);
                                    return false;
                                }
                            }
                        }
                    }
                    // The range is inclusive. For example, 2 and 6 pipings pass, while 7 fails
                    // unless the RB unit's HrFlag is 1.
                    if (2 <= count_Pipings && count_Pipings <= 6)
                    {
                        return true;
                    }
                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.SeparationOUB:
                    // A SeparationOUB needs exactly three pipings.
                    if (count_Pipings == 3)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Separation2P:
                    // When HrFlag is 1, the flag is propagated before checkFutureUnitConnection
                    // queries HrFlag and DrawStatus. This order matters because
                    // set_PipingFutureFlag rewrites HrFlag on table rows.
                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                    {
                        set_PipingFutureFlag(item);
                    }
                    // A pass here skips the piping count entirely, whatever the count is.
                    if (checkFutureUnitConnection(item))
                    {
                        return true;
                    }
                    // ML with HrFlag 2 accepts 3 or 4 pipings. For every other case, exactly 3 are
                    // required, so 4 fails outside ML with HrFlag 2.
                    if (Machine.series == enm_Series.ML.ToString() && Machine.HrFlag == 2)
                    {
                        if (count_Pipings == 3 || count_Pipings == 4)
                        {
                            return true;
                        }
                    }
                    else if (count_Pipings == 3)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Separation3P:
                    // This is the same flag-then-check sequence as the Separation2P case, followed
                    // by a fixed requirement of three pipings.
                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                    {
                        set_PipingFutureFlag(item);
                    }
                    if (checkFutureUnitConnection(item))
                    {
                        return true;
                    }
                    if (count_Pipings == 3)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.DXK_Indoor:
                    // DXK items need a fixed number of pipings: 1 for DXK_Indoor, 2 for DXK_EEV
                    // and 3 for DXK_Sep.
                    if (count_Pipings == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.DXK_EEV:
                    if (count_Pipings == 2)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.DXK_Sep:
                    if (count_Pipings == 3)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.AirHandUnit:
                    // An air handling unit needs exactly one piping.
                    if (count_Pipings == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.ML_Unit:
                    // An ML_Unit with 0 or 1 pipings passes only when the number of pipings whose
                    // ItemFrom end is an ML_Unit equals the number of Indoor units, as counted by
                    // CountUnit. For example, 4 indoor units need 4 such pipings, and 3 fail.
                    if (count_Pipings == 0 || count_Pipings == 1)
                    {
                        int count_MLUnit_Pipings = CountUnit((DataRow row) => GetKind(row) == enum_Draw_Kind.Piping && GetKind_Connecting(row, target.ItemFrom) == enum_Draw_Kind.ML_Unit);
                        int count_IDUnit = CountUnit(enum_Draw_Kind.Indoor);
                        if (count_MLUnit_Pipings == count_IDUnit)
                        {
                            return true;
                        }
                    }
                    break;
                case enum_Draw_Kind.JunctionBox:
                    // A JunctionBox accepts 0 to 4 pipings inclusive, and an FM_BBox accepts 1 to
                    // 4.
                    if (0 <= count_Pipings && count_Pipings <= 4)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.FM_BBox:
                    if (1 <= count_Pipings && count_Pipings <= 4)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Header2P:
                    // Headers ignore the piping count. Header2P passes only for V2 with HrFlag 0,
                    // and Header3P only for V2 with HrFlag 1.
                    if (Machine.series == enm_Series.V2.ToString() && Machine.HrFlag == 0)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Header3P:
                    if (Machine.series == enm_Series.V2.ToString() && Machine.HrFlag == 1)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.OtherFloor:
                    // OtherFloor and Label items pass the piping check in every case.
                    return true;
                case enum_Draw_Kind.PSK:
                    if (count_Pipings == 2)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.Label:
                    return true;
                default:
                    // Any kind not listed above must have no pipings at all.
                    if (count_Pipings == 0)
                    {
                        return true;
                    }
                    break;
            }
            // Only reached through a break, so errorText still holds the default message built at
            // the top.
            sCheck = errorText;
            return false;
        }

        /// <summary>
        /// Marks the given row itself, not a copy, with DrawStatus 4, sValue2 "1" and a message
        /// naming its floor and kind as prohibited, then appends it to errorConnectList. The row is
        /// appended again each time it is passed in.
        /// </summary>
        private void Add_errorConnectList(DataRow errorItem)
        {
            errorItem["DrawStatus"] = 4;
            errorItem["sValue2"] = 1.ToString();
            string value = string.Format("Error Floor:{0} Kind:{1} prohibited", errorItem["FloorIndex"].ToString(), GetKind(errorItem));
            errorItem["sValue3"] = value;
            errorConnectList.Add(errorItem);
        }

        /// <summary>
        /// Returns true when the item's layer and floor hold a kind 30 or 40 row with HrFlag 1 and
        /// DrawStatus 1 that at most one kind 50 row references through From_ItemIndex or
        /// To_ItemIndex. For example, a flagged unit with one such row gives true, one with two
        /// makes the search move on, and no qualifying unit gives false. Beyond layer and floor,
        /// the result does not depend on item.
        /// </summary>
        private bool checkFutureUnitConnection(DataRow item)
        {
            // The composite format reuses {3} twice in the inner query, so the single ItemIndex
            // value is matched against both the From and To columns.
            DataRow[] futureUnits = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND HrFlag=1 AND DrawStatus=1 AND Delete=0", new object[4]
            {
                Convert.ToInt32(item["Layer"]),
                Convert.ToInt32(item["FloorIndex"]),
                30,
                40
            }));
            if (futureUnits.Length != 0)
            {
                foreach (DataRow futureUnit in futureUnits)
                {
                    if (Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", new object[4]
                    {
                        Convert.ToInt32(item["Layer"]),
                        Convert.ToInt32(item["FloorIndex"]),
                        50,
                        Convert.ToInt32(futureUnit["ItemIndex"])
                    })).Length <= 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Starting from the kind 50 rows with DrawStatus 1 that touch item, looks up the row at
        /// each one's From_ItemIndex and decides, pipe by pipe, whether that upstream item's kind
        /// 50 rows lead only to kind 30, 40, 72 or 73 rows with HrFlag 1. It sets HrFlag on
        /// qualifying pipes and writes 1 or 0 into the upstream item's HrFlag, except for Indoor
        /// and RBunit items.
        /// </summary>
        private void set_PipingFutureFlag(DataRow item)
        {
            DataRow[] linkedPipes = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND DrawStatus=1 AND Delete=0", new object[4]
            {
                Convert.ToInt32(item["Layer"]),
                Convert.ToInt32(item["FloorIndex"]),
                50,
                Convert.ToInt32(item["ItemIndex"])
            }));
            // No linked kind 50 rows means nothing is changed.
            if (linkedPipes.Length == 0)
            {
                return;
            }
            foreach (DataRow linkedPipe in linkedPipes)
            {
                // When item is itself the From end of linkedPipe, this lookup returns item, and
                // item's own pipes are examined.
                DataRow[] upstreamItems = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(item["Layer"]), Convert.ToInt32(item["FloorIndex"]), Convert.ToInt32(linkedPipe["From_ItemIndex"])));
                if (upstreamItems.Length == 0)
                {
                    continue;
                }
                // The list is created once per linkedPipe and shared by all its upstream items. A
                // false entry from an earlier upstream item therefore also makes allFuture false
                // for later ones.
                List<bool> list = new List<bool>();
                foreach (DataRow upstreamItem in upstreamItems)
                {
                    DataRow[] upstreamPipes = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", new object[4]
                    {
                        Convert.ToInt32(item["Layer"]),
                        Convert.ToInt32(item["FloorIndex"]),
                        50,
                        Convert.ToInt32(upstreamItem["ItemIndex"])
                    }));
                    if (upstreamPipes.Length != 0)
                    {
                        // isFuture is reset for every pipe, so only the last pipe's outcome is
                        // added to the list.
                        bool isFuture = false;
                        foreach (DataRow upstreamPipe in upstreamPipes)
                        {
                            isFuture = false;
                            // A pipe with neither end at a kind 30, 40, 72 or 73 row with HrFlag 1
                            // is skipped, leaving isFuture false.
                            if (Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3} OR Kind={4} OR Kind={5}) AND (ItemIndex={6} OR ItemIndex={7}) AND HrFlag=1 AND Delete=0", new object[8]
                            {
                                Convert.ToInt32(item["Layer"]),
                                Convert.ToInt32(item["FloorIndex"]),
                                30,
                                40,
                                72,
                                73,
                                Convert.ToInt32(upstreamPipe["From_ItemIndex"]),
                                Convert.ToInt32(upstreamPipe["To_ItemIndex"])
                            })).Length == 0)
                            {
                                continue;
                            }
                            // The pipe's From end is looked up. If it is missing, isFuture is
                            // cleared further down.
                            DataRow[] fromItems = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", new object[3]
                            {
                                Convert.ToInt32(upstreamPipe["Layer"]),
                                Convert.ToInt32(upstreamPipe["FloorIndex"]),
                                Convert.ToInt32(upstreamPipe["From_ItemIndex"])
                            }));
                            if (fromItems.Length != 0)
                            {
                                // The pipe is assumed to qualify until a check below disproves it.
                                // When the From end is of another kind, no check runs and the pipe
                                // keeps true.
                                isFuture = true;
                                DataRow fromItem = fromItems[0];
                                if (Convert.ToInt32(fromItem["Kind"]) == 72 || Convert.ToInt32(fromItem["Kind"]) == 73 || Convert.ToInt32(fromItem["Kind"]) == 40 || Convert.ToInt32(fromItem["Kind"]) == 30)
                                {
                                    DataRow[] fromItemPipes = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", new object[4]
                                    {
                                        Convert.ToInt32(fromItem["Layer"]),
                                        Convert.ToInt32(fromItem["FloorIndex"]),
                                        50,
                                        Convert.ToInt32(fromItem["ItemIndex"])
                                    }));
                                    if (fromItemPipes.Length != 0)
                                    {
                                        foreach (DataRow fromItemPipe in fromItemPipes)
                                        {
                                            DataRow[] endItems = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", new object[3]
                                            {
                                                Convert.ToInt32(fromItemPipe["Layer"]),
                                                Convert.ToInt32(fromItemPipe["FloorIndex"]),
                                                Convert.ToInt32(fromItemPipe["From_ItemIndex"])
                                            }));
                                            // For each pipe on the From end item, the pipe's own
                                            // From end breaks the chain when it is outside kinds
                                            // 30, 40, 72 and 73, or inside them with HrFlag 0.
                                            // That clears isFuture and stops the scan.
                                            if (endItems.Length != 0)
                                            {
                                                DataRow fromEnd = endItems[0];
                                                if (Convert.ToInt32(fromEnd["Kind"]) == 30 || Convert.ToInt32(fromEnd["Kind"]) == 40 || Convert.ToInt32(fromEnd["Kind"]) == 72 || Convert.ToInt32(fromEnd["Kind"]) == 73)
                                                {
                                                    if (Convert.ToInt32(fromEnd["HrFlag"]) == 0)
                                                    {
                                                        isFuture = false;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    isFuture = false;
                                                    break;
                                                }
                                            }
                                            endItems = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", new object[3]
                                            {
                                                Convert.ToInt32(fromItemPipe["Layer"]),
                                                Convert.ToInt32(fromItemPipe["FloorIndex"]),
                                                Convert.ToInt32(fromItemPipe["To_ItemIndex"])
                                            }));
                                            // The To end works the same way, except that a flagged
                                            // row of those kinds moves the scan on to the next
                                            // pipe, while any other existing row clears isFuture
                                            // and stops. A missing To end also lets the scan
                                            // continue.
                                            if (endItems.Length != 0)
                                            {
                                                DataRow toEnd = endItems[0];
                                                if (Convert.ToInt32(toEnd["Kind"]) == 30 || Convert.ToInt32(toEnd["Kind"]) == 40 || Convert.ToInt32(toEnd["Kind"]) == 72 || Convert.ToInt32(toEnd["Kind"]) == 73)
                                                {
                                                    if (Convert.ToInt32(toEnd["HrFlag"]) != 0)
                                                    {
                                                        continue;
                                                    }
                                                    isFuture = false;
                                                }
                                                else
                                                {
                                                    isFuture = false;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (isFuture)
                                {
                                    // Writes straight into the kind 50 row, so later Select calls
                                    // in this pass already see HrFlag 1 on it.
                                    upstreamPipe["HrFlag"] = 1;
                                }
                                continue;
                            }
                            isFuture = false;
                        }
                        list.Add(isFuture);
                    }
                    // allFuture starts true, so an empty list writes 1 to the upstream item.
                    bool allFuture = true;
                    if (list.Count > 0)
                    {
                        for (int j = 0; j < list.Count; j++)
                        {
                            if (!list[j])
                            {
                                allFuture = false;
                                break;
                            }
                        }
                    }
                    // Indoor and RBunit rows keep their own HrFlag. Every other upstream item is
                    // set to 1 or 0, so this step can also clear an existing flag.
                    if (GetKind(upstreamItem) != enum_Draw_Kind.Indoor && GetKind(upstreamItem) != enum_Draw_Kind.RBunit)
                    {
                        upstreamItem["HrFlag"] = (allFuture ? 1 : 0);
                    }
                }
            }
        }

        /// <summary>
        /// For each kind 10 row on item's layer and floor whose Detail equals item's ItemIndex,
        /// finds the kind 60 rows that reference it. When item's HrFlag is 1, it sets HrFlag 1 on
        /// the first of those rows only; when it is 0, nothing changes.
        /// </summary>
        private void set_WiringFutureFlag(DataRow item)
        {
            // Values go into the filter text through ToString rather than Convert.ToInt32, unlike
            // the piping helpers.
            DataRow[] ownLabels = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0", item["Layer"].ToString(), item["FloorIndex"].ToString(), 10, item["ItemIndex"].ToString()));
            if (ownLabels.Length == 0)
            {
                return;
            }
            foreach (DataRow ownLabel in ownLabels)
            {
                DataRow[] labelWirings = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", ownLabel["Layer"].ToString(), ownLabel["FloorIndex"].ToString(), 60, ownLabel["ItemIndex"].ToString()));
                if (labelWirings.Length == 0)
                {
                    continue;
                }
                foreach (DataRow labelWiring in labelWirings)
                {
                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                    {
                        labelWiring["HrFlag"] = 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds items of Kind_Separation reached from item through Piping in the ItemFrom
        /// direction. For the first one found, it sets DrawStatus 4, removes every non-deleted
        /// table row with the same layer, floor and ItemIndex, and adds a new row carrying its
        /// values. Returns true only when such an item exists.
        /// </summary>
        private bool SetSeparationError(DataRow item, enum_Draw_Kind Kind_Separation, out DataRow SeparationItemRow)
        {
            bool result = false;
            // The out row is always a fresh row from NewRow. When nothing is found it stays
            // detached and the method returns false.
            SeparationItemRow = Utils._dt_D_DrawItem.NewRow();
            List<DataRow> list = GetItem_Next(item, target.ItemFrom, (DataRow row) => GetKind(row) == enum_Draw_Kind.Piping, (DataRow row) => GetKind(row) == Kind_Separation);
            if (list.Count > 0)
            {
                foreach (DataRow item2 in list)
                {
                    item2["DrawStatus"] = 4;
                    DataRow[] storedRows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", item2["Layer"].ToString(), item2["FloorIndex"].ToString(), item2["ItemIndex"].ToString()));
                    if (storedRows.Length != 0)
                    {
                        Array.ForEach(storedRows, delegate (DataRow row)
                        {
                            Utils._dt_D_DrawItem.Rows.Remove(row);
                        });
                    }
                    // The values are copied after DrawStatus was set to 4, so the re-added row
                    // carries the error status.
                    SeparationItemRow.ItemArray = item2.ItemArray;
                    Utils._dt_D_DrawItem.Rows.Add(SeparationItemRow);
                    result = true;
                    // Only the first separation in the list is handled.
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the number of wirings fits the item's kind. Most kinds must have none.
        /// Label items are judged by the kind of the item they belong to (GetItem_FromLabel) and by
        /// the label text.
        /// </summary>
        private bool Judge_CountWirings(DataRow item, out string sCheck)
        {
            int count_Wirings = GetItem_Connector(item, (target?)null, (DataRow row) => GetKind(row) == enum_Draw_Kind.Wiring).Count;
            string errorText = string.Format("Error Floor:{0} {1}", item["FloorIndex"].ToString(), GetDrawItemInfo(item));
            sCheck = string.Empty;
            switch (GetKind(item))
            {
                case enum_Draw_Kind.Label:
                    {
                        DataRow itemRow_From_Label = GetItem_FromLabel(item);
                        string label = GetLabelText(item);
                        // A label whose refrigerant does not match Machine's series and outdoor
                        // index is not judged and passes.
                        if (!IsEqualRefrigerant(item, Machine.series, Machine.outdoorIndex))
                        {
                            return true;
                        }
                        // Labels starting with "P" always pass.
                        if (label != null && label.StartsWith("P", StringComparison.Ordinal))
                        {
                            return true;
                        }
                        switch (GetKind(itemRow_From_Label))
                        {
                            case enum_Draw_Kind.Outdoor:
                                // For ML with HrFlag 0, an outdoor label must have no wirings.
                                // Otherwise the first letter of the label decides, and an empty or
                                // null label breaks out of the switch and fails.
                                if (Machine.series == enm_Series.ML.ToString() && Machine.HrFlag == 0)
                                {
                                    if (count_Wirings == 0)
                                    {
                                        return true;
                                    }
                                }
                                else if (label != null && label != "")
                                {
                                    // Only the first character counts; for example, "T2" is judged
                                    // as "T". T passes and sets Machine.transmission when wired. Z
                                    // passes. H needs no wiring with one outdoor unit and some
                                    // wiring with several. Any other letter needs exactly one
                                    // wiring.
                                    label = label.Substring(0, 1);
                                    switch (label)
                                    {
                                        case "T":
                                            if (count_Wirings > 0)
                                            {
                                                // Machine.transmission is a side effect seen by
                                                // other code; this method only ever sets it to true.
                                                Machine.transmission = true;
                                                return true;
                                            }
                                            return true;
                                        case "Z":
                                            return true;
                                        case "H":
                                            if (Machine.count_Outdoor == 1 && count_Wirings == 0)
                                            {
                                                return true;
                                            }
                                            if (Machine.count_Outdoor != 1 && count_Wirings != 0)
                                            {
                                                return true;
                                            }
                                            break;
                                        case "P":
                                            return true;
                                        default:
                                            if (count_Wirings == 1)
                                            {
                                                return true;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case enum_Draw_Kind.Indoor:
                                // Indoor labels "T" and "T1" need at least one wiring, or HrFlag 1
                                // on the label row. Any other text passes.
                                if (GetLabelText(item) == "T" || GetLabelText(item) == "T1")
                                {
                                    if (count_Wirings > 0)
                                    {
                                        return true;
                                    }
                                    if (Convert.ToInt32(item["HrFlag"]) == 1)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                                break;
                            case enum_Draw_Kind.RBunit:
                            case enum_Draw_Kind.FM_BBox:
                                // RBunit and FM_BBox labels pass with any wiring. An unwired label
                                // passes only when it belongs to an RBunit and its own HrFlag is
                                // 1.
                                if (count_Wirings > 0)
                                {
                                    return true;
                                }
                                if (GetKind(itemRow_From_Label) == enum_Draw_Kind.RBunit && Convert.ToInt32(item["HrFlag"]) == 1)
                                {
                                    return true;
                                }
                                break;
                            case enum_Draw_Kind.JunctionBox:
                                // A null label text is treated as empty, so the "J" prefix test
                                // fails. Both the prefix and at least one wiring are needed.
                                if ((GetLabelText(item) ?? string.Empty).StartsWith("J", StringComparison.Ordinal) && count_Wirings > 0)
                                {
                                    return true;
                                }
                                break;
                            case enum_Draw_Kind.AirHandUnit:
                            case enum_Draw_Kind.DXK_Ctrl:
                                // AirHandUnit and DXK_Ctrl labels need at least one wiring.
                                if (count_Wirings >= 1)
                                {
                                    return true;
                                }
                                break;
                            case enum_Draw_Kind.NW_Convertor:
                                // NW_Convertor labels pass whether or not they read "T" or "T1".
                                if (GetLabelText(item) == "T" || GetLabelText(item) == "T1")
                                {
                                    if (count_Wirings >= 0)
                                    {
                                        return true;
                                    }
                                    break;
                                }
                                return true;
                            case enum_Draw_Kind.Controller:
                            case enum_Draw_Kind.Signal_Amplifire:
                                // Controller and Signal_Amplifire labels pass whatever their
                                // wiring count.
                                return true;
                            case enum_Draw_Kind.ML_Unit:
                                // An ML_Unit label with 0 or 1 wirings passes when the ML_Unit
                                // count is at least the Indoor count. For example, 3 ML units and
                                // 2 indoor units pass, while 2 and 3 fail.
                                if (count_Wirings == 0 || count_Wirings == 1)
                                {
                                    int count_MLUnit_Wirings = CountUnit(enum_Draw_Kind.ML_Unit);
                                    int count_IDUnit = CountUnit(enum_Draw_Kind.Indoor);
                                    if (count_MLUnit_Wirings >= count_IDUnit)
                                    {
                                        return true;
                                    }
                                }
                                break;
                            // PSK labels need at least one wiring.
                            case enum_Draw_Kind.PSK:
                                if (count_Wirings > 0)
                                {
                                    return true;
                                }
                                break;
                            default:
                                // A label on any other kind must have no wirings.
                                if (count_Wirings == 0)
                                {
                                    return true;
                                }
                                break;
                        }
                        break;
                    }
                case enum_Draw_Kind.DXK_Indoor:
                case enum_Draw_Kind.DXK_EEV:
                case enum_Draw_Kind.DXK_Sep:
                case enum_Draw_Kind.DXK_Ctrl:
                    // DXK items themselves, as opposed to labels, must have no wirings.
                    if (count_Wirings == 0)
                    {
                        return true;
                    }
                    break;
                case enum_Draw_Kind.OtherFloor:
                    // OtherFloor and ML_Unit items pass the wiring check unconditionally.
                    return true;
                case enum_Draw_Kind.ML_Unit:
                    return true;
                default:
                    // Any other unlabelled kind must have no wirings.
                    if (count_Wirings == 0)
                    {
                        return true;
                    }
                    break;
            }
            sCheck = errorText;
            return false;
        }

        /// <summary>
        /// Gathers every Wiring row in Machine.itemList, then, for each wiring attached to the
        /// start labels, passes the list through the two-argument overload and keeps what it
        /// returns. Leftover wirings get their HrFlag from set_WiringFutureFlagWiring; those still
        /// at 0 are stamped DrawStatus 4 with sValue2 "2" and returned. With no wiring on the start
        /// labels, it returns an empty list and marks nothing.
        /// </summary>
        private List<DataRow> Judge_ConnectAllWiring()
        {
            List<DataRow> list = new List<DataRow>();
            List<DataRow> list2 = (from row in Machine.itemList.AsEnumerable()
                                   where GetKind(row) == enum_Draw_Kind.Wiring
                                   select row).ToList();
            // && binds tighter than ||, so the Label kind test applies only to the Outdoor
            // alternative. Rows whose GetItem_FromLabel result is Indoor, RBunit,
            // Signal_Amplifire, Controller or ML_Unit are selected whatever their own kind.
            List<DataRow> from_item_From_Label = (from row in Machine.itemList.AsEnumerable()
                                                  where (GetKind(row) == enum_Draw_Kind.Label && GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.Outdoor) || (GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.Indoor || GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.RBunit || GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.Signal_Amplifire || GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.Controller || GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.ML_Unit)
                                                  select row).ToList();
            if (GetItem_Connector(from_item_From_Label, (target?)null, (DataRow row) => GetKind(row) == enum_Draw_Kind.Wiring).Count > 0)
            {
                // GetItem_Connector is evaluated a second time here with the same arguments; the
                // first call only tests whether any exist.
                foreach (DataRow item2 in GetItem_Connector(from_item_From_Label, (target?)null, (DataRow row) => GetKind(row) == enum_Draw_Kind.Wiring))
                {
                    // Each call receives the list returned by the previous one, so the result
                    // accumulates across all start wirings.
                    list2 = Judge_ConnectAllWiring(item2, list2);
                }
                if (list2.Count > 0)
                {
                    foreach (DataRow item3 in list2)
                    {
                        // The flag is applied before the test, so a leftover wiring on a floor
                        // that has a flagged kind 30 or 40 row is not reported.
                        set_WiringFutureFlagWiring(item3);
                        if (Convert.ToInt32(item3["HrFlag"]) == 0)
                        {
                            string value = string.Format("Error Floor:{0} {1}", item3["FloorIndex"].ToString(), GetDrawItemInfo(item3));
                            item3["DrawStatus"] = 4;
                            // sValue2 "2" marks wiring errors, while the piping helpers use "1".
                            item3["sValue2"] = 2.ToString();
                            item3["sValue3"] = value;
                            list.Add(item3);
                        }
                    }
                }
                return list;
            }
            return new List<DataRow>();
        }

        /// <summary>
        /// Sets item's HrFlag to 1 when any non-deleted kind 30 or 40 row on the same layer and
        /// floor has HrFlag 1. It only ever writes 1, so an existing flag is never cleared here.
        /// </summary>
        private void set_WiringFutureFlagWiring(DataRow item)
        {
            DataRow[] unitRows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND Delete=0", item["Layer"].ToString(), item["FloorIndex"].ToString(), 30, 40));
            if (unitRows.Length != 0)
            {
                foreach (DataRow unitRow in unitRows)
                {
                    if (Convert.ToInt32(unitRow["HrFlag"]) == 1)
                    {
                        item["HrFlag"] = 1;
                    }
                }
            }
        }
    }
}
