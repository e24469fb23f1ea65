/*
 * Runs the piping and wiring limit checks for one outdoor system. Each check works on the rows in
 * Machine.itemList and derives one measured value, such as a longest route, a height gap, a branch
 * spread or a DX kit length. It compares that value with Check.limit, records the outcome through
 * AddRow_D_DrawCheckItem and returns whether it passed. The length checks treat
 * Machine.itemListArray as indexed in step with the length list that GetLengthList or
 * GetLengthListSub last produced. They use it to store the offending route in Machine.itemListWork
 * and to flag rows in Machine.error_itemList and errorItemList.
 */
using ClosedXML.Excel;
using GalraTra;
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
        /// Gathers three measures and passes them to CheckPipingWork.CheckPipingCapacityMain. It
        /// does this only when the stored check item row for this series and outdoor has Status 0.
        /// Otherwise mold_check stays 0 and OK is recorded. Result 1 records WARN but still returns
        /// true; only result 2 returns false.
        /// </summary>
        private bool CheckPiping_Capacity()
        {
            int mold_check = 0;
            double mrow_length_max = 0;
            double oa_sum = 0;
            double h_diff = 0;
            // Lengths of the Piping routes from an Outdoor item to an Indoor item. The longest
            // becomes mrow_length_max.
            List<double> list_len = GetLengthList(
                row => GetKind(row) == enum_Draw_Kind.Piping,
                row => GetKind(row) == enum_Draw_Kind.Outdoor,
                row => GetKind(row) == enum_Draw_Kind.Indoor);
            // An empty list leaves the value at 0, and that 0 is what gets passed on.
            if (list_len.Count > 0)
            {
                mrow_length_max = list_len.Max();
            }
            List<double> list_oa = GetHeightList_All(row => GetKind(row) == enum_Draw_Kind.Outdoor);
            List<double> list_ia = GetHeightList_All(row => GetKind(row) == enum_Draw_Kind.Indoor || GetKind(row) == enum_Draw_Kind.AirHandUnit);
            if (list_oa.Count > 0 && list_ia.Count > 0)
            {
                // Takes the worst case over both directions. For example, outdoor heights {10, 12}
                // and indoor heights {2, 15} give max(|12-2|, |10-15|) = 10.
                h_diff = Math.Max(Math.Abs(list_oa.Max() - list_ia.Min()), Math.Abs(list_oa.Min() - list_ia.Max()));
            }
            // Route lengths from any 2P or 3P separation item to an Indoor item. oa_sum receives
            // the longest of them, not a total.
            List<double> list_ret = GetLengthList(
                row => GetKind(row) == enum_Draw_Kind.Piping,
                row => GetKind(row) == enum_Draw_Kind.Separation2P || GetKind(row) == enum_Draw_Kind.Separation3P,
                row => GetKind(row) == enum_Draw_Kind.Indoor);
            if (list_ret.Count > 0)
            {
                oa_sum = list_ret.Max();
            }
            DataView dataView = new DataView(this.table_D_DrawCheckItem);
            // Selects the check item row for this series and outdoor index with CheckCategory 1,
            // CheckKind 1 and CheckNo 1. Only the first matching row's Status is read.
            dataView.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CheckCategory={2} AND CheckKind={3} AND CheckNo=1", Utils.StringAdd(Machine.series), Machine.outdoorIndex, 1, 1);
            if (dataView.Count > 0 && Convert.ToInt32(dataView[0]["Status"]) == 0)
            {
                // The detailed check receives the outdoor and indoor views plus the series and
                // outdoor index. Its integer result drives the switch below.
                mold_check = new CheckPipingWork
                {
                    dvOutdoor = this.view_D_Outdoor,
                    dvIndoor = this.view_D_Indoor,
                    sSeries = Machine.series,
                    iOutdrIndex = Machine.outdoorIndex
                }.CheckPipingCapacityMain(Machine.itemList, mrow_length_max, h_diff, oa_sum);
            }
            // A result outside 0 to 2 adds no row and the method returns true.
            switch (mold_check)
            {
                case 0:
                    this.AddRow_D_DrawCheckItem(-1, status.OK, -1);
                    break;
                case 1:
                    this.AddRow_D_DrawCheckItem(-1, status.WARN, -1);
                    break;
                case 2:
                    this.AddRow_D_DrawCheckItem(-1, status.NG, -1);
                    break;
            }
            if (mold_check == 2)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// A general length check. method_Calc reduces the route lengths to one value, and
        /// method_Judge(limit, value) decides pass or fail. With no selectors, only the piping
        /// filter goes to GetLengthList. With selectors, routes from selector_From to selector_To
        /// are measured. With fromFilter_Nearest, the start is the selector_From item nearest to
        /// the first row matching fromFilter_Nearest.
        /// </summary>
        private bool CheckPiping_Length(Func<List<double>, double> method_Calc, Func<double, double, bool> method_Judge, Func<DataRow, bool> selector_From = null, Func<DataRow, bool> selector_To = null, Func<DataRow, bool> fromFilter_Nearest = null, Func<DataRow, bool> filter_Additional = null)
        {
            // Clears the shared route and error lists so that rows flagged by an earlier check are
            // not reported again.
            Machine.error_itemList = new List<DataRow>();
            new List<DataRow>();
            Machine.itemListWork = new List<DataRow>();
            List<double> list = new List<double>();
            // A limit of zero or below turns the check off: it returns true and records no row.
            if (Check.limit <= 0)
            {
                return true;
            }
            if (filter_Additional == null)
            {
                // With no additional filter, every Piping row counts.
                filter_Additional = ((DataRow row) => true);
            }
            double dnum;
            bool checkOk;
            if (selector_From == null && selector_To == null)
            {
                list = GetLengthList((DataRow row) => GetKind(row) == enum_Draw_Kind.Piping && filter_Additional(row));
            }
            else if (fromFilter_Nearest == null)
            {
                list = GetLengthList((DataRow row) => GetKind(row) == enum_Draw_Kind.Piping && filter_Additional(row), selector_From, selector_To);
                if (list.Count > 0)
                {
                    // Finds the first maximum, since the strict < keeps the earlier index on ties.
                    // For [5, 8, 8] the index is 1, and that route's items go into itemListWork.
                    int longestIndex = 0;
                    double longestLength = 0;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (longestLength < list[i])
                        {
                            longestLength = list[i];
                            longestIndex = i;
                        }
                    }
                    Machine.itemListWork = Machine.itemListArray[longestIndex];
                }
            }
            else
            {
                // Only the first row matching fromFilter_Nearest is used. If none match, list
                // stays empty and the check passes with -1.
                List<DataRow> list2 = Machine.itemList.AsEnumerable().Where(fromFilter_Nearest).ToList();
                if (list2.Count > 0)
                {
                    list = GetLengthList((DataRow row) => GetKind(row) == enum_Draw_Kind.Piping && filter_Additional(row), GetItem_NearestMatchItem(list2[0], selector_From, new List<DataRow>()), selector_To);
                }
            }
            // With no measurable route, -1 is recorded and the check passes.
            if (list.Count == 0)
            {
                dnum = -1.0;
                checkOk = true;
            }
            else
            {
                // Repeats the longest-route search for all three modes. The itemListArray
                // assignment is guarded by a null check because the no-selector path does not
                // index it above.
                int longestIndex = 0;
                double longestLength = 0.0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (longestLength < list[i])
                    {
                        longestLength = list[i];
                        longestIndex = i;
                    }
                }
                if (Machine.itemListArray != null)
                {
                    Machine.itemListWork = Machine.itemListArray[longestIndex];
                }
                // Rounds to one decimal before judging. For example, 49.96 becomes 50.0, and that
                // value is what method_Judge compares with the limit.
                dnum = Math.Round(method_Calc(list), 1);
                checkOk = method_Judge(Check.limit, dnum);
                if (!checkOk)
                {
                    // On failure, first looks for a single Piping row whose fValue1 exactly equals
                    // the rounded value. Only the first such row is flagged.
                    List<DataRow> list3 = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Piping).ToList();
                    if (list3.Count > 0)
                    {
                        foreach (var item in list3)
                        {
                            if (Convert.ToDouble(item["fValue1"].ToString()) == dnum)
                            {
                                Machine.error_itemList.Add(item);
                                break;
                            }
                        }
                        // If no single pipe matches, the whole longest route in itemListWork is
                        // flagged, in both errorItemList and error_itemList. This happens when
                        // some list entry rounds to dnum. For example, [12.34, 20.06] with Max
                        // gives 20.1, matchIndex becomes 1, and the route is flagged. matchIndex
                        // is only tested against the count; it does not choose the route.
                        if (Machine.error_itemList.Count == 0)
                        {
                            int matchIndex = 0;
                            for (int j = 0; j < list.Count; j++)
                            {
                                if (Math.Round(list[j], 1) == dnum)
                                {
                                    break;
                                }
                                matchIndex++;
                            }
                            if (matchIndex < list.Count && Machine.itemListWork != null)
                            {
                                this.errorItemList.AddRange(Machine.itemListWork);
                                foreach (DataRow routeItem in Machine.itemListWork)
                                {
                                    Machine.error_itemList.Add(routeItem);
                                }
                            }
                        }
                    }
                }
            }
            // If any item other than Label or OtherFloor sits on a floor whose Floor_Scale is 0,
            // the result becomes -1 and passes, whatever was judged above. Any rows already
            // flagged stay flagged. Each item's FloorIndex must exist in table_D_FloorDraw,
            // because the lookup takes element [0].
            foreach (DataRow itemRow in Machine.itemList.Rows)
            {
                if (GetKind(itemRow) != enum_Draw_Kind.Label && GetKind(itemRow) != enum_Draw_Kind.OtherFloor && Convert.ToDouble(this.table_D_FloorDraw.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(itemRow["FloorIndex"])).ToList<DataRow>()[0]["Floor_Scale"]) == 0.0)
                {
                    dnum = -1.0;
                    checkOk = true;
                    break;
                }
            }
            // Exactly one result row is recorded per call once the limit is active. A value of -1
            // means no measurement.
            this.AddRow_D_DrawCheckItem(dnum, (checkOk ? status.OK : status.NG), -1);
            return checkOk;
        }

        /// <summary>
        /// Measures how unevenly branches split: the spread is the longest minus the shortest route
        /// leaving a separation tube. At least one Outdoor item must exist because element [0] is
        /// taken. If no Separation2P is reachable from it, -1 is recorded and the check passes.
        /// </summary>
        private bool CheckPiping_Length_BranchDifference()
        {
            List<double> list = new List<double>();
            double branchDiff = -1;
            bool checkOk = true;
            if (Check.limit <= 0)
            {
                return true;
            }
            DataRow item_OutDoor = GetItem_ByKind(enum_Draw_Kind.Outdoor, null)[0];
            // The Separation2P nearest to the outdoor unit is treated as the first branch point.
            DataRow firstSeparationTube = this.GetItem_NearestMatchItem(item_OutDoor, row => GetKind(row) == enum_Draw_Kind.Separation2P, new List<DataRow>());
            if (firstSeparationTube != null)
            {
                // All other Separation2P rows, compared by reference with the first one.
                List<DataRow> otherSeparationTubes = GetItem_ByKind(enum_Draw_Kind.Separation2P, row => !(row == firstSeparationTube));
                if (otherSeparationTubes.Count == 0)
                {
                    list = GetLengthList(row => GetKind(row) == enum_Draw_Kind.Piping, firstSeparationTube, row => GetKind(row) == enum_Draw_Kind.Indoor);
                    // With a single tube, the spread runs over its routes to Indoor items, and an
                    // empty list counts as 0. For example, lengths 12, 20 and 15 give 8.
                    branchDiff = ((list.Count == 0) ? 0 : (list.Max() - list.Min()));
                }
                else
                {
                    // list_4 holds one spread per group, and branchDiff is the largest. The first
                    // two groups call Max and Min without a count check, so each needs at least
                    // one route.
                    List<double> list_4 = new List<double>();
                    //第一層機分歧
                    list = GetLengthList(
                      row => GetKind(row) == enum_Draw_Kind.Piping,
                      firstSeparationTube,
                      row => GetKind(row) == enum_Draw_Kind.Indoor);
                    list_4.Add(list.Max() - list.Min());

                    //構第二層機分歧
                    list = GetLengthList(
                       row => GetKind(row) == enum_Draw_Kind.Piping,
                       firstSeparationTube,
                       row => otherSeparationTubes.Any(r => r == row));
                    list_4.Add(list.Max() - list.Min());

                    //從第二層機出去之配管
                    foreach (DataRow otherSeparationTube in otherSeparationTubes)
                    {
                        // For each further tube, measures single pipes that start at that tube and
                        // end at an Indoor item. Tubes with no such pipe add nothing.
                        list = GetLengthList(
                            row => GetKind(row) == enum_Draw_Kind.Piping && GetItem_Connecting(row, target.ItemFrom, null) == otherSeparationTube && GetKind_Connecting(row, target.ItemTo) == enum_Draw_Kind.Indoor);
                        if (list.Count > 0)
                        {
                            list_4.Add(list.Max() - list.Min());
                        }
                    }
                    branchDiff = list_4.Max();
                }
                // Passes when the rounded spread does not exceed the limit. For example, a limit
                // of 8 with a spread of 7.96 rounds to 8.0 and passes.
                branchDiff = Math.Round(branchDiff, 1);
                checkOk = Check.limit >= branchDiff;
            }
            AddRow_D_DrawCheckItem(branchDiff, (checkOk ? status.OK : status.NG), -1);
            return checkOk;
        }

        /// <summary>
        /// DX kit length check with three methods. I105_DXK_LenAmon and I105_DXK_Len measure from
        /// selector_From rows to selector_To rows, and both selectors must be non-null for the
        /// Where calls. I105_DXK_LenFromSep measures from DXK_Sep to DXK_EEV. Only values above the
        /// limit are recorded; otherwise -1 is.
        /// </summary>
        private bool CheckPiping_Length_DX_Kit(Func<DataRow, bool> selector_From = null, Func<DataRow, bool> selector_To = null)
        {
            List<double> list = new List<double>();
            List<double> list2 = new List<double>();
            double maxLength = -1;
            bool checkOk = true;
            if (Check.limit <= 0)
            {
                return true;
            }
            int dxkIndoorCount = 0;
            if (Check.method == CheckCriteriaMethod.I105_DXK_LenAmon || Check.method == CheckCriteriaMethod.I105_DXK_Len)
            {
                List<DataRow> list3 = Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.DXK_Sep || GetKind(row) == enum_Draw_Kind.DXK_EEV || GetKind(row) == enum_Draw_Kind.DXK_Indoor).ToList();
                for (int i = 0; i < list3.Count; i++)
                {
                    // Counts the DX kit rows whose raw Kind column equals 33.
                    if (Convert.ToInt32(list3[i]["Kind"].ToString()) == 33)
                    {
                        dxkIndoorCount++;
                    }
                }
                // LenAmon proceeds only when that count is 0, and Len only when it is above 0. The
                // other combination records -1 as OK at once.
                if ((dxkIndoorCount > 0 && Check.method == CheckCriteriaMethod.I105_DXK_LenAmon) || (dxkIndoorCount == 0 && Check.method == CheckCriteriaMethod.I105_DXK_Len))
                {
                    AddRow_D_DrawCheckItem(maxLength, (checkOk ? status.OK : status.NG), -1);
                    return checkOk;
                }
                List<DataRow> list_Mod = Machine.itemList.AsEnumerable().Where(selector_From).ToList();
                List<DataRow> list_In = Machine.itemList.AsEnumerable().Where(selector_To).ToList();
                // Stays null and is passed as is to GetLengthListSub.
                Func<DataRow, bool> fromFilter_Nearest = null;
                for (int j = 0; j < list_In.Count; j++)
                {
                    DataRow IndoorDrawItem = list_In[j];
                    List<DataRow> divisors = new List<DataRow>();
                    // Pipes ending at this indoor item. The body of the inner loop depends only on
                    // the indoor, not on indrListId.
                    divisors.AddRange(Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["To_FloorIndex"]) == Convert.ToInt32(IndoorDrawItem["FloorIndex"]) && Convert.ToInt32(row["To_ItemIndex"]) == Convert.ToInt32(IndoorDrawItem["ItemIndex"])));
                    for (int indrListId = 0; indrListId < divisors.Count; indrListId++)
                    {
                        List<DataRow> mainPip = new List<DataRow>();
                        // Because && binds tighter than ||, the Piping kind test applies only to
                        // the From-side condition. The To-side condition matches rows of any kind.
                        mainPip.AddRange(Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Piping && Convert.ToInt32(row["From_FloorIndex"]) == Convert.ToInt32(IndoorDrawItem["FloorIndex"]) && Convert.ToInt32(row["From_ItemIndex"]) == Convert.ToInt32(IndoorDrawItem["ItemIndex"]) || Convert.ToInt32(row["To_FloorIndex"]) == Convert.ToInt32(IndoorDrawItem["FloorIndex"]) && Convert.ToInt32(row["To_ItemIndex"]) == Convert.ToInt32(IndoorDrawItem["ItemIndex"])));
                        if (mainPip.Count > 0)
                        {
                            int indoorPos = -1;
                            for (int l = 0; l < mainPip.Count; l++)
                            {
                                // Compares only To_ItemIndex with the indoor's ItemIndex; the
                                // floor is not checked here.
                                if (Convert.ToInt32(mainPip[l]["To_ItemIndex"]) == Convert.ToInt32(list_In[j]["ItemIndex"]))
                                {
                                    // indoorPos takes the current indoor's position j, not the pipe
                                    // index l.
                                    indoorPos = j;
                                    break;
                                }
                            }
                            if (indoorPos != -1)
                            {
                                // Each indoor owns a slice of list_Mod of size list_In.Count. For
                                // example, with 3 indoors and indoorPos = 1, indices 3 to 5 are used,
                                // capped at list_Mod.Count.
                                int sliceEnd = list_In.Count * (indoorPos + 1);
                                if (sliceEnd > list_Mod.Count)
                                {
                                    sliceEnd = list_Mod.Count;
                                }
                                for (int i = list_In.Count * indoorPos; i < sliceEnd; i++)
                                {
                                    DataRow row_Mod = list_Mod[i];
                                    DataRow indoorWork = list_In[indoorPos];
                                    // list is passed in and is the list the checks below read.
                                    // list2 keeps only the last return value.
                                    list2 = GetLengthListSub(fromFilter_Nearest, row_Mod, indoorWork, list);
                                }
                            }
                        }
                    }
                }
            }
            else if (Check.method == CheckCriteriaMethod.I105_DXK_LenFromSep)
            {
                list = GetLengthList(row => GetKind(row) == enum_Draw_Kind.Piping, row => GetKind(row) == enum_Draw_Kind.DXK_Sep, row => GetKind(row) == enum_Draw_Kind.DXK_EEV);
            }
            // Without route data, the method returns true and records no row.
            if (Machine.itemListArray == null)
            {
                return true;
            }

            if (list.Count > 0)
            {
                // Route i in itemListArray pairs with length list[i]. Null entries are skipped.
                for (int i = 0; i < list.Count; i++)
                {
                    if (Machine.itemListArray[i] != null)
                    {
                        Machine.itemListWork = Machine.itemListArray[i];
                        // LenAmon judges each route item's own fValue1 rather than the route
                        // total. Every item over the limit is flagged, and maxLength keeps the
                        // largest such value.
                        if (Check.method == CheckCriteriaMethod.I105_DXK_LenAmon)
                        {
                            if (Machine.itemListWork != null)
                            {
                                for (int j = 0; j < Machine.itemListWork.Count; j++)
                                {
                                    DataRow routeItem = Machine.itemListWork[j];
                                    double itemValue = Convert.ToDouble(routeItem["fValue1"].ToString());
                                    if (itemValue > Check.limit)
                                    {
                                        checkOk = false;
                                        if (itemValue > maxLength)
                                        {
                                            maxLength = itemValue;
                                        }
                                        Machine.error_itemList.Add(routeItem);
                                    }
                                }
                            }
                        }
                        else if (Check.method == CheckCriteriaMethod.I105_DXK_Len)
                        {
                            // Len compares whole route lengths. For example, a limit of 30 with
                            // [25, 34, 31] flags routes 1 and 2 and records 34. The break below
                            // ends the outer loop after the first non-null entry, so each route is
                            // judged once.
                            for (int i1 = 0; i1 < list.Count; i1++)
                            {
                                if (list[i1] > Check.limit)
                                {
                                    checkOk = false;
                                    if (list[i1] > maxLength)
                                    {
                                        maxLength = list[i1];
                                    }
                                    Machine.itemListWork = Machine.itemListArray[i1];
                                    if (Machine.itemListWork != null)
                                    {
                                        foreach (DataRow routeItem in Machine.itemListWork)
                                        {
                                            Machine.error_itemList.Add(routeItem);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        else if (Check.method == CheckCriteriaMethod.I105_DXK_LenFromSep)
                        {
                            // LenFromSep flags route items by their own fValue1, as LenAmon does.
                            foreach (DataRow routeItem in Machine.itemListWork)
                            {
                                if (Convert.ToDouble(routeItem["fValue1"].ToString()) > Check.limit)
                                {
                                    checkOk = false;
                                    if (Convert.ToDouble(routeItem["fValue1"].ToString()) > maxLength)
                                    {
                                        maxLength = Convert.ToDouble(routeItem["fValue1"].ToString());
                                    }
                                    Machine.error_itemList.Add(routeItem);
                                }
                            }
                        }
                    }
                }
            }
            // A passing check records -1. A failing one records the largest value that exceeded
            // the limit.
            AddRow_D_DrawCheckItem(maxLength, (checkOk ? status.OK : status.NG), -1);
            return checkOk;
        }

        /// <summary>
        /// Height difference check. By default it uses the same worst-case gap formula as the
        /// capacity check. With each=false, all From heights are compared with all To heights. With
        /// each=true, every From item's fValue2 is compared with the heights reachable from it, and
        /// the largest result is kept.
        /// </summary>
        private bool CheckPiping_Height(Func<List<double>, List<double>, double> method_Calc = null, Func<DataRow, bool> selector_From = null, Func<DataRow, bool> selector_To = null, bool each = false)
        {
            if (method_Calc == null)
            {
                method_Calc = ((List<double> list_From, List<double> list_To) => Math.Max(Math.Abs(list_From.Max() - list_To.Min()), Math.Abs(list_From.Min() - list_To.Max())));
            }
            if (Check.limit <= 0)
            {
                return true;
            }
            double h_diff;
            bool checkOk;
            if (each)
            {
                List<double> list = new List<double>();
                // selector_From must be non-null here, since it is passed straight to Where.
                using (List<DataRow>.Enumerator enumerator = Machine.itemList.AsEnumerable().Where(selector_From).ToList<DataRow>().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        DataRow item_From = enumerator.Current;
                        List<double> list_From = new List<double>
                        {
                            Convert.ToDouble(item_From["fValue2"])
                        };
                        List<double> list_To = GetHeightList_Each(item_From, selector_To, new List<double>(), new List<DataRow>());
                        // From items that reach no target are skipped. If none reach one, the
                        // result is -1.
                        if (list_To.Count != 0)
                        {
                            list.Add(method_Calc(list_From, list_To));
                        }
                    }
                }
                h_diff = ((list.Count > 0) ? list.Max() : -1);
            }
            else
            {
                List<double> list_From = GetHeightList_All(selector_From);
                List<double> list_To = GetHeightList_All(selector_To);
                // If either side has no heights, -1 is recorded, which passes because the limit is
                // positive by this point.
                if (list_From.Count == 0 || list_To.Count == 0)
                {
                    h_diff = -1;
                }
                else
                {
                    h_diff = method_Calc(list_From, list_To);
                }
            }
            // For example, with a limit of 50, a difference of 50.04 rounds to 50.0 and passes.
            h_diff = Math.Round(h_diff, 1);
            checkOk = (Check.limit >= h_diff);
            AddRow_D_DrawCheckItem(h_diff, (checkOk ? status.OK : status.NG), -1);
            return checkOk;
        }

        /// <summary>
        /// Records the fValue1 of the first draw item row with Layer 3, Kind 20 and the same series
        /// and outdoor index, or 0 if there is none. checkOk is always true, so the row is always
        /// OK and the method returns true.
        /// </summary>
        private bool CheckRefrigerant()
        {
            DataView dataView = new DataView(Utils._dt_D_DrawItem);
            dataView.RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3}", 3, 20, Utils.StringAdd(Machine.series), Machine.outdoorIndex);
            double item_Refrigerant = (dataView.Count == 0) ? 0 : Convert.ToDouble(dataView[0]["fValue1"]);
            bool checkOk = true;
            AddRow_D_DrawCheckItem(item_Refrigerant, checkOk ? status.OK : status.NG, -1);
            return checkOk;
        }

        private bool CheckWiringT_ConnectCorrectly()
        {
            // Called before any judgment in this check, with the argument 60.
            Check_setFutureFlag(60);
            List<DataRow> data_Error_OutWiringT = Judge_ConnectAllWiring();
            bool itemOk;
            string errorText = "";
            int connectErrorCount = 0;
            // Every item except Piping is judged. Wiring items go through
            // Judge_WiringToCorrectItems, and all other kinds through Judge_CountWirings.
            foreach (DataRow itemRow in Machine.itemList.Rows)
            {
                if (GetKind(itemRow) != enum_Draw_Kind.Piping)
                {
                    if (GetKind(itemRow) == enum_Draw_Kind.Wiring)
                    {
                        // A wiring row that carries a previous error text is cleared first. Its
                        // stored Layer 3 counterpart in Utils._dt_D_DrawItem, with the same floor
                        // and item and Delete=0, is then replaced by a copy of the cleared row, so
                        // the stored table no longer shows the old error.
                        if (itemRow["sValue3"].ToString() != "")
                        {
                            itemRow["sValue2"] = "";
                            itemRow["sValue3"] = "";
                            DataRow[] storedRows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 3, itemRow["FloorIndex"].ToString(), itemRow["ItemIndex"].ToString()));
                            if (storedRows.Length != 0)
                            {
                                // Select returns an array, so removing rows from the table inside
                                // this loop does not disturb the iteration.
                                Array.ForEach(storedRows, delegate (DataRow row)
                                {
                                    Utils._dt_D_DrawItem.Rows.Remove(row);
                                });
                            }
                            DataRow copyRow = Utils._dt_D_DrawItem.NewRow();
                            // Copies values by position, so itemRow's table must have the same
                            // column order as Utils._dt_D_DrawItem.
                            copyRow.ItemArray = itemRow.ItemArray;
                            Utils._dt_D_DrawItem.Rows.Add(copyRow);
                        }
                        itemOk = Judge_WiringToCorrectItems(itemRow, out errorText);
                    }
                    else
                    {
                        itemOk = Judge_CountWirings(itemRow, out errorText);
                    }
                    if (!itemOk)
                    {
                        // Marks the failed item with DrawStatus 4, an sValue2 of "2" and the error
                        // text, then queues it in errorConnectList.
                        itemRow["DrawStatus"] = 4;
                        itemRow["sValue2"] = 2.ToString();
                        itemRow["sValue3"] = errorText;
                        this.errorConnectList.Add(itemRow);
                        connectErrorCount++;
                    }
                }
            }
            // The value assigned here is replaced through the out argument on the next line.
            List<DataRow> list2 = data_Error_OutWiringT;
            // This result only adds items to errorItemList; wiringConnected is then overwritten by the
            // outdoor-connection result.
            bool wiringConnected = Judge_WiringConnection(data_Error_OutWiringT, out list2);
            if (!wiringConnected)
            {
                errorItemList.AddRange(list2);
            }
            List<DataRow> list3 = new List<DataRow>();
            // list3 is both passed in and received back through out. Any rows it returns are added
            // to errorItemList.
            wiringConnected = Judge_WiringOutdrConnection(list3, out list3);
            if (list3.Count > 0)
            {
                errorItemList.AddRange(list3);
            }
            bool rbUnitConnected = Judge_RB_Unit_Connection();
            bool indoorConnected = Judge_Indoor_Connection();
            // This call's result is not used in the outcome.
            Judge_ControllerAirHandUnit();
            // The recorded status leaves out wiringConnected, while the return value below includes it. The
            // row can therefore read OK while the method returns false.
            AddRow_D_DrawCheckItem(-1, ((data_Error_OutWiringT.Count == 0 && connectErrorCount == 0) & rbUnitConnected & indoorConnected ? status.OK : status.NG), -1);
            // Returns false when any wiring error list is non-empty, any item failed, or any of
            // the three connection judgments failed.
            if (!((data_Error_OutWiringT.Count == 0 && connectErrorCount == 0) & wiringConnected & rbUnitConnected & indoorConnected))
            {
                return false;
            }
            return true;
        }
    }
}
