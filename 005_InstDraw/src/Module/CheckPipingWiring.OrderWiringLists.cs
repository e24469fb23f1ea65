/*
 * Orders wiring rows from the drawing table Utils._dt_D_DrawItem into walk order and answers
 * related connectivity questions; every lookup is a DataTable.Select on Layer, FloorIndex and
 * ItemIndex with Delete=0. set_OrderWiringList keeps a current node, finds a wiring row touching
 * it, records that row and moves to the label at the row's far end. It detours through paired
 * amplifier terminal labels and RB unit labels, and appends any unreached rows at the end.
 * get_OrderWiringList follows a chain from a top wiring toward the side where an indoor unit sits,
 * using get_WiringConnectItem to resolve each wiring end through labels. Further helpers append
 * deduplicated rows and segment numbers to shared lists, compare two items by a reachable indoor
 * unit's UnitInfo1, and filter rows by series and outdoor index.
 */
using ClosedXML.Excel;
using Inst_Draw.Module;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        #region Wiring output
        /// <summary>
        /// Returns the rows of rows_wiring as WiringOrder entries: first those reached by walking
        /// from target_Item through connected wiring, then the rest in input order. Each entry is
        /// added with bOrder false and the Wiring segment. The walk state is tempItem (the current
        /// node), firstTarget (which end of a row must match it once the first search is over) and
        /// bReverse (the text of the outdoor start label). Machine.wiringList and
        /// Utils._dt_D_DrawItem are only read here.
        /// </summary>
        private List<WiringOrder> set_OrderWiringList(DataRow target_Item, DataRow[] rows_wiring)
        {
            List<WiringOrder> wiringOrderTable = new List<WiringOrder>();
            // tempItem is the node the next wiring row must touch; it starts at target_Item and
            // moves to labels found at the far ends of matched rows.
            DataRow tempItem = target_Item;
            // pastItem holds a wiring row that was matched while standing on the label at an RB
            // unit's ItemIndex + 1; it is used later to return to the other side of that unit,
            // then cleared.
            DataRow pastItem = null;
            // While true, a row matches when either of its ends touches tempItem; it becomes false
            // after the first new hit, or as soon as a hit turns out to be already ordered.
            bool bFirstSearch = true;
            // Holds the text of the outdoor start label; the value "Z" makes the walk jump back to
            // the label at target_Item's ItemIndex + 1 right after the first new hit.
            string bReverse = "";
            // Only read once bFirstSearch is false: ItemFrom means the next row must start
            // (From_ItemIndex) at tempItem, ItemTo means it must end (To_ItemIndex) there.
            target firstTarget = target.ItemTo;

            // With no rows there is nothing to order, so the empty list is returned before any
            // lookup.
            if (rows_wiring.Length == 0)
            {
                return wiringOrderTable;
            }

            // 室外の場合は1段目のラベルを追加し処理を行う
            if (GetKind(target_Item) == enum_Draw_Kind.Outdoor)
            {
                // The start label is expected just after the outdoor unit in ItemIndex: +1 when
                // UnitInfo1 is 0, else +2. Example: ItemIndex 40 with UnitInfo1 0 gives label 41
                // (fallback 42); with UnitInfo1 1 it gives 42 (fallback 43).
                int label_ItemIndex = (Convert.ToInt32(target_Item["UnitInfo1"]) == 0)
                    ? Convert.ToInt32(target_Item["ItemIndex"]) + 1
                    : Convert.ToInt32(target_Item["ItemIndex"]) + 2;
                string stLabelSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(target_Item["FloorIndex"]), (int)enum_Draw_Kind.Label, label_ItemIndex);
                DataRow[] dr_Label = Utils._dt_D_DrawItem.Select(stLabelSearch);
                if (dr_Label.Length != 0)
                {
                    tempItem = dr_Label[0];
                    bool bLabelIn = false;
                    // This search has no Kind condition, so any undeleted Douga row on the label's
                    // floor that names the label as an end counts as wiring at the label.
                    stLabelSearch = string.Format("Layer={0} AND FloorIndex={1} AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), Convert.ToInt32(tempItem["ItemIndex"]));
                    DataRow[] dr_Wiring = Utils._dt_D_DrawItem.Select(stLabelSearch);
                    if (dr_Wiring.Length != 0)
                    {
                        // A label touched by any row already in Machine.wiringList is treated as
                        // used (bLabelIn), so the walk starts from the next label instead.
                        if (CheckPipingWiring.Machine.wiringList.Count > 0)
                        {
                            for (int i = 0; i < CheckPipingWiring.Machine.wiringList.Count; ++i)
                            {
                                var wiring = CheckPipingWiring.Machine.wiringList[i];

                                if (Convert.ToInt32(wiring["FloorIndex"]) == Convert.ToInt32(tempItem["FloorIndex"]))
                                {
                                    if (Convert.ToInt32(wiring["From_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"]) | Convert.ToInt32(wiring["To_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"]))
                                    {
                                        bLabelIn = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // An unused label stays as the start, and its text is kept for the "Z"
                        // check below.
                        if (!bLabelIn)
                        {
                            bReverse = GetLabelText(tempItem);
                        }
                    }
                    // The fallback label one ItemIndex further is tried when the first label has
                    // no wiring at all or is already used. If the fallback is missing, tempItem
                    // stays on the first label.
                    if ((dr_Wiring.Length == 0) | (bLabelIn == true))
                    {
                        int label_ItemIndex2 = (Convert.ToInt32(target_Item["UnitInfo1"]) == 0)
                            ? Convert.ToInt32(target_Item["ItemIndex"]) + 2
                            : Convert.ToInt32(target_Item["ItemIndex"]) + 3;
                        stLabelSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(target_Item["FloorIndex"]), (int)enum_Draw_Kind.Label, label_ItemIndex2);
                        dr_Label = Utils._dt_D_DrawItem.Select(stLabelSearch);
                        if (dr_Label.Length != 0)
                        {
                            tempItem = dr_Label[0];
                            bReverse = GetLabelText(tempItem);
                        }
                    }
                }
            }

            // Each outer pass runs one scan over rows_wiring. Only the RB unit fallback near the
            // end sets bSearch again, which restarts the scan with the counters reset and tempItem
            // moved to the unit's other label.
            bool bSearch = true;
            while (bSearch)
            {
                bSearch = false;

                // iOutdrCount is the row index actually examined. iTunkiCount counts full scans
                // that found no new hit and is reset on each hit. hitNo counts the rows ordered in
                // this pass.
                int iTunkiCount = 0;
                int iOutdrCount = 0;
                int hitNo = 0;

                // The loop variable r only keeps the for condition true. It is set back to 0 after
                // each step, so exits come from the break statements; with a single row, the reset
                // and increment still end the loop after one step.
                for (int r = 0; r < rows_wiring.Length; r++)
                {
                    DataRow base_label = null;
                    // When tempItem is a label, base_label is the item it belongs to (through
                    // GetItem_FromLabel). It stays null for non-label nodes, which sends them to
                    // the plain branches below.
                    if (GetKind(tempItem) == enum_Draw_Kind.Label)
                    {
                        base_label = GetItem_FromLabel(tempItem, -1);
                    }
                    bool bHit = false;
                    // In the first search, a row touching tempItem at either end is a hit.
                    // Afterwards only the end named by firstTarget counts, which keeps the walk
                    // moving in one direction along the chain.
                    if (bFirstSearch)
                    {
                        if ((Convert.ToInt32(rows_wiring[iOutdrCount]["FloorIndex"]) == Convert.ToInt32(tempItem["FloorIndex"])) &&
                            ((Convert.ToInt32(rows_wiring[iOutdrCount]["From_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"])) ||
                             (Convert.ToInt32(rows_wiring[iOutdrCount]["To_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"]))))
                        {
                            bHit = true;
                        }
                    }
                    else
                    {
                        if (firstTarget == target.ItemFrom)
                        {
                            if ((Convert.ToInt32(rows_wiring[iOutdrCount]["FloorIndex"]) == Convert.ToInt32(tempItem["FloorIndex"])) &&
                                (Convert.ToInt32(rows_wiring[iOutdrCount]["From_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"])))
                            {
                                bHit = true;
                            }
                        }
                        else
                        {
                            if ((Convert.ToInt32(rows_wiring[iOutdrCount]["FloorIndex"]) == Convert.ToInt32(tempItem["FloorIndex"])) &&
                                (Convert.ToInt32(rows_wiring[iOutdrCount]["To_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"])))
                            {
                                bHit = true;
                            }
                        }
                    }
                    // A hit that is already in the result is not added again. It also ends
                    // first-search mode and clears bReverse, so a revisited row cannot trigger the
                    // "Z" jump.
                    bool bExist = false;
                    if (bHit && wiringOrderTable.Count > 0)
                    {
                        for (int j = 0; j < wiringOrderTable.Count; j++)
                        {
                            if ((Convert.ToInt32(wiringOrderTable[j].wiringItem["FloorIndex"]) == Convert.ToInt32(rows_wiring[iOutdrCount]["FloorIndex"])) &&
                                (Convert.ToInt32(wiringOrderTable[j].wiringItem["ItemIndex"]) == Convert.ToInt32(rows_wiring[iOutdrCount]["ItemIndex"])))
                            {
                                bFirstSearch = false;
                                bReverse = "";
                                bExist = true;
                                break; // 既出の配管リストならスルーする
                            }
                        }
                    }
                    if (bHit && !bExist)
                    {
                        WiringOrder wiringOrd = new WiringOrder();
                        wiringOrd.wiringItem = rows_wiring[iOutdrCount];
                        wiringOrd.bOrder = false;
                        wiringOrd.segment = (int)enum_SegmentPart.Wiring;
                        wiringOrderTable.Add(wiringOrd);
                        // A new hit resets the no-hit scan counter, so the two-scan end condition
                        // counts only scans made after the last hit.
                        iTunkiCount = 0;

                        // １段の室内機がPower.Conをがまたいでいる場合のチェック
                        if ((GetKind(base_label) == enum_Draw_Kind.RBunit) && (Convert.ToInt32(tempItem["ItemIndex"]) == (Convert.ToInt32(base_label["ItemIndex"]) + 1)))
                        {
                            pastItem = wiringOrd.wiringItem;
                        }
                        hitNo++;

                        // Once as many rows are ordered as were given, the scan stops because
                        // nothing is left to find.
                        if (hitNo >= rows_wiring.Length)
                        {
                            break;
                        }

                        DataRow wiring = wiringOrd.wiringItem;
                        // 配管リストに存在するが、ラベル（Zが付与されている）が記載されている場合は再使用
                        if (bReverse == "Z")
                        {
                            string stBaseItem = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(target_Item["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(target_Item["ItemIndex"]) + 1);
                            DataRow[] baseItem = Utils._dt_D_DrawItem.Select(stBaseItem);
                            if (baseItem.Length != 0)
                            {
                                tempItem = baseItem[0];
                                bFirstSearch = false;
                                bReverse = "";
                                firstTarget = (Convert.ToInt32(wiring["From_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"])) ? target.ItemTo : target.ItemFrom;
                                continue;
                            }
                        }

                        // The far end of the hit row becomes the next node. If the row starts at
                        // tempItem, its To end is next and firstTarget becomes ItemFrom, so the
                        // following row must start where this one ends. Otherwise the From end is
                        // next and the walk runs backwards with ItemTo.
                        string st = "";
                        if (Convert.ToInt32(rows_wiring[iOutdrCount]["From_ItemIndex"]) == Convert.ToInt32(tempItem["ItemIndex"]))
                        {
                            firstTarget = target.ItemFrom;
                            st = string.Format(" ItemIndex={0}", Convert.ToInt32(wiring["To_ItemIndex"]));
                        }
                        else
                        {
                            firstTarget = target.ItemTo;
                            st = string.Format(" ItemIndex={0}", Convert.ToInt32(wiring["From_ItemIndex"]));
                        }
                        // The far end is looked up by ItemIndex alone on the wiring's floor, with
                        // any Kind. When no row is found there, the break ends the scan, and the
                        // outer loop stops because bSearch is false.
                        string st2 = string.Format("Layer={0} AND FloorIndex={1} AND {2} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(wiring["FloorIndex"]), st);
                        DataRow[] dr_Base2 = Utils._dt_D_DrawItem.Select(st2);
                        if (dr_Base2.Length != 0)
                        {
                            DataRow baseItem = dr_Base2[0];
                            // Only label ends move tempItem. If the far end is some other item,
                            // tempItem stays put and the scan restarts from the same node with the
                            // new firstTarget.
                            if (GetKind(baseItem) == enum_Draw_Kind.Label)
                            {
                                // An amplifier has paired terminal labels. Arriving at "TA"
                                // continues from the label at ItemIndex + 1, and arriving at "TB"
                                // from the label at ItemIndex - 1, so the walk passes through the
                                // amplifier. Other label texts leave tempItem unchanged.
                                if (GetKind(GetItem_FromLabel(baseItem, -1)) == enum_Draw_Kind.Signal_Amplifire)
                                {
                                    if (GetLabelText(baseItem) == "TA")
                                    {
                                        st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(baseItem["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(baseItem["ItemIndex"]) + 1);
                                        DataRow[] baseItem2 = Utils._dt_D_DrawItem.Select(st2);
                                        if (baseItem2.Length != 0)
                                        {
                                            tempItem = baseItem2[0];
                                        }
                                    }
                                    else if (GetLabelText(baseItem) == "TB")
                                    {
                                        st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(baseItem["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(baseItem["ItemIndex"]) - 1);
                                        DataRow[] baseItem2 = Utils._dt_D_DrawItem.Select(st2);
                                        if (baseItem2.Length != 0)
                                        {
                                            tempItem = baseItem2[0];
                                        }
                                    }
                                }
                                else if ((base_label != null) && (GetKind(base_label) == enum_Draw_Kind.RBunit))
                                {
                                    st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(base_label["ItemIndex"]) + 1);
                                    DataRow[] dr_base3 = Utils._dt_D_DrawItem.Select(st2);
                                    if (dr_base3.Length != 0)
                                    {
                                        DataRow base3 = dr_base3[0];

                                        // pastItem equals this wiring only when it was recorded in
                                        // this same step, which requires tempItem to be the label
                                        // at base_label + 1. The ternary then picks base_label +
                                        // 2, the unit's other label, so the walk crosses the unit.
                                        if (pastItem == wiringOrd.wiringItem)
                                        {
                                            int nextItemIndex = (Convert.ToInt32(tempItem["ItemIndex"]) == (Convert.ToInt32(base_label["ItemIndex"]) + 1))
                                                ? Convert.ToInt32(base_label["ItemIndex"]) + 2
                                                : Convert.ToInt32(base_label["ItemIndex"]) + 1;
                                            st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), (int)enum_Draw_Kind.Label, nextItemIndex);
                                            DataRow[] dr_base4 = Utils._dt_D_DrawItem.Select(st2);
                                            if (dr_base4.Length != 0)
                                            {
                                                tempItem = dr_base4[0];
                                            }
                                        }
                                        else if (pastItem != null)
                                        {
                                            st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(pastItem["From_ItemIndex"]));
                                            DataRow[] dr_base4 = Utils._dt_D_DrawItem.Select(st2);
                                            if (dr_base4.Length != 0 && Convert.ToInt32(base3["ItemIndex"]) != Convert.ToInt32(dr_base4[0]["ItemIndex"]))
                                            {
                                                tempItem = dr_base4[0];
                                            }
                                            else
                                            {
                                                st2 = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(pastItem["To_ItemIndex"]));
                                                DataRow[] dr_base5 = Utils._dt_D_DrawItem.Select(st2);
                                                if (dr_base5.Length != 0 && Convert.ToInt32(base3["ItemIndex"]) != Convert.ToInt32(dr_base5[0]["ItemIndex"]))
                                                {
                                                    tempItem = dr_base5[0];
                                                }
                                            }
                                            pastItem = null;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                else if ((base_label != null) && (GetKind(base_label) == enum_Draw_Kind.Indoor))
                                {
                                    tempItem = baseItem;
                                }
                                else
                                {
                                    tempItem = baseItem;
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                        // The scan restarts from row 0 for the new node; r is reset as well, which
                        // only keeps the loop running.
                        bFirstSearch = false;
                        iOutdrCount = 0;
                        r = 0; // タンキ番は0から繰り返す。
                        continue;
                    }
                    // A miss moves on to the next row. After one full scan without a hit, the
                    // search direction is flipped; a second scan without a hit reaches the end
                    // condition.
                    iOutdrCount++;
                    if (iOutdrCount >= rows_wiring.Length)
                    {
                        iTunkiCount++;
                        // At the end condition, an RB unit label gets one more chance: the walk
                        // moves to the unit's other label and restarts the outer loop. Example:
                        // with base_label at 50, tempItem 51 moves to 52 and tempItem 52 moves to
                        // 51. Without that label, or for any other node, the walk ends.
                        if (iTunkiCount >= 2) // 全タンキ番が存在しない場合は終了
                        {
                            if (!(base_label != null && (GetKind(base_label) == enum_Draw_Kind.RBunit)))
                            {
                                break;
                            }
                            int itemIndex;
                            if (Convert.ToInt32(tempItem["ItemIndex"]) == (Convert.ToInt32(base_label["ItemIndex"]) + 1))
                            {
                                itemIndex = Convert.ToInt32(base_label["ItemIndex"]) + 2;
                            }
                            else
                            {
                                itemIndex = Convert.ToInt32(base_label["ItemIndex"]) + 1;
                            }
                            string stBaseItem = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0", (int)enum_LayerInfo.Douga, Convert.ToInt32(tempItem["FloorIndex"]), (int)enum_Draw_Kind.Label, itemIndex);
                            DataRow[] baseItem = Utils._dt_D_DrawItem.Select(stBaseItem);
                            if (baseItem.Length == 0)
                            {
                                break;
                            }
                            tempItem = baseItem[0];
                            bSearch = true;
                            break;
                        }
                        else // 終了条件に一致しない場合はタンキ違いでON/OFFを切り替えて検索
                        {
                            firstTarget = firstTarget == target.ItemFrom ? target.ItemTo : target.ItemFrom;
                        }
                        iOutdrCount = 0;
                    }
                    r = 0;
                }
            }
            // 配線設計対象外
            if (wiringOrderTable.Count < rows_wiring.Length)
            {
                // Rows of rows_wiring that the walk did not order are added, so the result length
                // matches the input length.
                for (int i = 0; i < rows_wiring.Length; i++)
                {
                    // Entries are matched by FloorIndex and ItemIndex, the same key as the
                    // duplicate check in the walk, so rows already ordered are not added twice.
                    // The remaining rows are appended in input order.
                    if (wiringOrderTable.Exists(w => Convert.ToInt32(w.wiringItem["FloorIndex"]) == Convert.ToInt32(rows_wiring[i]["FloorIndex"]) &&
                                                     Convert.ToInt32(w.wiringItem["ItemIndex"]) == Convert.ToInt32(rows_wiring[i]["ItemIndex"])))
                    {
                        continue;
                    }
                    WiringOrder wiringOrd = new WiringOrder();
                    wiringOrd.wiringItem = rows_wiring[i];
                    wiringOrd.bOrder = false;
                    wiringOrd.segment = (int)enum_SegmentPart.Wiring;
                    wiringOrderTable.Add(wiringOrd);
                }
            }
            return wiringOrderTable;
        }

        /// <summary>
        /// Builds a chain of wiring rows that starts with top_datarow and follows the side whose
        /// connected item is an indoor unit, and returns it in wiringOrderTable. Every entry gets
        /// bOrder false; segment is not set here.
        /// </summary>
        private void get_OrderWiringList(DataRow top_datarow, DataRow[] rows_wiring, out List<WiringOrder> wiringOrderTable)
        {
            wiringOrderTable = new List<WiringOrder>();

            WiringOrder wiringOrd = new WiringOrder();
            wiringOrd.wiringItem = top_datarow;
            wiringOrd.bOrder = false;
            wiringOrderTable.Add(wiringOrd);

            // These detached rows only initialise the variables; the out call below replaces From
            // and To on every pass, and pastWiring is assigned from a Select result before it is
            // read.
            DataRow pastWiring_From = Utils._dt_D_DrawItem.NewRow();
            DataRow pastWiring_To = Utils._dt_D_DrawItem.NewRow();
            DataRow pastWiring = Utils._dt_D_DrawItem.NewRow();
            DataRow wiring = top_datarow;

            // tg_Check picks the direction once. On the first pass, the From side is chosen if its
            // item is Indoor, otherwise the To side if its item is Indoor. Later passes keep that
            // side whatever its item's kind.
            target tg_Check = target.None;

            while (true)
            {
                // A new WiringOrder is made on each pass, so each entry added below gets its own
                // instance.
                wiringOrd = new WiringOrder();
                DataRow wiring_conn = null;
                get_WiringConnectItem(wiring, out pastWiring_From, out pastWiring_To);

                if (tg_Check == target.ItemFrom)
                {
                    wiring_conn = pastWiring_From;
                }
                else if (tg_Check == target.ItemTo)
                {
                    wiring_conn = pastWiring_To;
                }
                else
                {
                    if ((pastWiring_From != null) && (GetKind(pastWiring_From) == enum_Draw_Kind.Indoor))
                    {
                        tg_Check = target.ItemFrom;
                        wiring_conn = pastWiring_From;
                    }
                    else if ((pastWiring_To != null) && (tg_Check == target.None) && (GetKind(pastWiring_To) == enum_Draw_Kind.Indoor))
                    {
                        tg_Check = target.ItemTo;
                        wiring_conn = pastWiring_To;
                    }
                }
                // The chain ends here when the chosen end has no item, or when, on the first pass,
                // neither end is an indoor unit. In that second case the list holds only
                // top_datarow.
                if (wiring_conn == null)
                {
                    break;
                }

                // The item at the chosen end of the current wiring is found on wiring_conn's
                // Layer, using that end's floor and item index. Coming from the From end, the next
                // wiring must end (To) at that item; coming from the To end, it must start (From)
                // there. Example: on the To side, a current wiring with To 12 leads to item 12,
                // then to a wiring with From_ItemIndex 12.
                string stSearch2 = tg_Check == target.ItemFrom
                    ? string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(wiring_conn["Layer"]), Convert.ToInt32(wiring["From_FloorIndex"]), Convert.ToInt32(wiring["From_ItemIndex"]))
                    : string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(wiring_conn["Layer"]), Convert.ToInt32(wiring["To_FloorIndex"]), Convert.ToInt32(wiring["To_ItemIndex"]));
                DataRow[] dr_base2 = Utils._dt_D_DrawItem.Select(stSearch2);
                if (dr_base2.Length == 0)
                {
                    break;
                }
                else
                {
                    pastWiring = dr_base2[0];
                    stSearch2 = tg_Check == target.ItemTo
                        ? string.Format("Layer={0} AND Kind={1} AND From_FloorIndex={2} AND From_ItemIndex={3} AND Delete=0", Convert.ToInt32(wiring_conn["Layer"]), (int)enum_Draw_Kind.Wiring, Convert.ToInt32(pastWiring["FloorIndex"]), Convert.ToInt32(pastWiring["ItemIndex"]))
                        : string.Format("Layer={0} AND Kind={1} AND To_FloorIndex={2} AND To_ItemIndex={3} AND Delete=0", Convert.ToInt32(wiring_conn["Layer"]), (int)enum_Draw_Kind.Wiring, Convert.ToInt32(pastWiring["FloorIndex"]), Convert.ToInt32(pastWiring["ItemIndex"]));
                    // The first matching wiring becomes the current one. The loop stops only when
                    // an item or a next wiring is missing.
                    DataRow[] dr_base3 = Utils._dt_D_DrawItem.Select(stSearch2);
                    if (dr_base3.Length == 0)
                    {
                        break;
                    }
                    else
                    {
                        wiring = dr_base3[0];
                        wiringOrd.wiringItem = wiring;
                        wiringOrd.bOrder = false;
                        wiringOrderTable.Add(wiringOrd);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves what each end of a wiring is attached to, looking up both ends on the wiring's
        /// own Layer and FloorIndex. An end with no rows gives null. An end whose rows are all
        /// labels that resolve to nothing keeps the fresh row from NewRow.
        /// </summary>
        private void get_WiringConnectItem(DataRow wiringItem, out DataRow From_Item, out DataRow To_Item)
        {
            From_Item = Utils._dt_D_DrawItem.NewRow();
            To_Item = Utils._dt_D_DrawItem.NewRow();

            DataRow base_item_label = Utils._dt_D_DrawItem.NewRow();
            string stSearch = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(wiringItem["Layer"]), Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["From_ItemIndex"]));
            DataRow[] dr_base = Utils._dt_D_DrawItem.Select(stSearch);
            if (dr_base.Length != 0)
            {
                foreach (DataRow row in dr_base)
                {
                    // A label row's Detail value is used as the ItemIndex of the labelled item,
                    // and the first such item found ends the scan. Other rows are taken directly,
                    // each later one replacing the earlier.
                    if (GetKind(row) == enum_Draw_Kind.Label)
                    {
                        string st = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(row["Layer"]), Convert.ToInt32(row["FloorIndex"]), Convert.ToInt32(row["Detail"]));
                        DataRow[] dr_Item = Utils._dt_D_DrawItem.Select(st);
                        if (dr_Item.Length != 0)
                        {
                            From_Item = dr_Item[0];
                            break;
                        }
                    }
                    else
                    {
                        From_Item = row;
                    }
                }
            }
            else
            {
                From_Item = null;
            }

            stSearch = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(wiringItem["Layer"]), Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["To_ItemIndex"]));
            DataRow[] dr_i = Utils._dt_D_DrawItem.Select(stSearch);
            if (dr_i.Length != 0)
            {
                foreach (DataRow row in dr_i)
                {
                    if (GetKind(row) == enum_Draw_Kind.Label)
                    {
                        string st = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(row["Layer"]), Convert.ToInt32(row["FloorIndex"]), Convert.ToInt32(row["Detail"]));
                        DataRow[] dr_Item = Utils._dt_D_DrawItem.Select(st);
                        if (dr_Item.Length != 0)
                        {
                            To_Item = dr_Item[0];
                            break;
                        }
                    }
                    else
                    {
                        To_Item = row;
                    }
                }
            }
            else
            {
                To_Item = null;
            }
        }

        /// <summary>
        /// Appends Item to wiringTable, segment_no to Machine.segmentList, and a CheckItem holding
        /// Item's six floor and item indexes to check_wiringTable. Nothing is appended when
        /// check_wiringTable already has an entry with the same FloorIndex and ItemIndex. The
        /// returned list and ret_check_wiringTable are the instances passed in, so the caller's
        /// lists change in place, and each append here adds to all three lists together.
        /// </summary>
        private List<DataRow> add_WiringTable(List<DataRow> wiringTable, DataRow Item, int segment_no, List<CheckItem> check_wiringTable, out List<CheckItem> ret_check_wiringTable)
        {
            List<DataRow> ret_wiringTable = wiringTable;
            ret_check_wiringTable = check_wiringTable;

            CheckItem ret_check_item = new CheckItem();
            // An empty check list skips the duplicate scan; both branches append the same three
            // entries.
            if (check_wiringTable.Count > 0)
            {
                bool bhit = false;
                for (int c = 0; c < check_wiringTable.Count; c++)
                {
                    if ((Convert.ToInt32(Item["FloorIndex"]) == check_wiringTable[c].FloorIndex) && (Convert.ToInt32(Item["ItemIndex"]) == check_wiringTable[c].ItemIndex))
                    {
                        bhit = true;
                        break;
                    }
                }
                if (!bhit) // 未登録配線に追加
                {
                    ret_wiringTable.Add(Item);
                    Machine.segmentList.Add(segment_no);
                    ret_check_item.FloorIndex = Convert.ToInt32(Item["FloorIndex"]);
                    ret_check_item.ItemIndex = Convert.ToInt32(Item["ItemIndex"]);
                    ret_check_item.From_FloorIndex = Convert.ToInt32(Item["From_FloorIndex"]);
                    ret_check_item.From_ItemIndex = Convert.ToInt32(Item["From_ItemIndex"]);
                    ret_check_item.To_FloorIndex = Convert.ToInt32(Item["To_FloorIndex"]);
                    ret_check_item.To_ItemIndex = Convert.ToInt32(Item["To_ItemIndex"]);
                    ret_check_wiringTable.Add(ret_check_item);
                }
            }
            else // 配線チェックリストがない場合は登録
            {
                ret_wiringTable.Add(Item);
                Machine.segmentList.Add(segment_no);
                ret_check_item.FloorIndex = Convert.ToInt32(Item["FloorIndex"]);
                ret_check_item.ItemIndex = Convert.ToInt32(Item["ItemIndex"]);
                ret_check_item.From_FloorIndex = Convert.ToInt32(Item["From_FloorIndex"]);
                ret_check_item.From_ItemIndex = Convert.ToInt32(Item["From_ItemIndex"]);
                ret_check_item.To_FloorIndex = Convert.ToInt32(Item["To_FloorIndex"]);
                ret_check_item.To_ItemIndex = Convert.ToInt32(Item["To_ItemIndex"]);
                ret_check_wiringTable.Add(ret_check_item);
            }
            return ret_wiringTable;
        }


        /// <summary>
        /// Returns true when some wiring touching item_OtherFloor, on its layer and floor, also
        /// touches the outdoor unit's label. That label is the first undeleted Douga label with the
        /// same Series and Outdoor_Index whose Detail equals item_Outdr's ItemIndex, on any floor,
        /// and it is compared by ItemIndex only. Example: a wiring 30→44 at the other-floor item
        /// 30, with the outdoor label at 44, gives true.
        /// </summary>
        private bool Check_OutdrForeItem(DataRow item_Outdr, DataRow item_OtherFloor)
        {
            bool ret = false;
            string stSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                    Convert.ToInt32(item_OtherFloor["Layer"]), Convert.ToInt32(item_OtherFloor["FloorIndex"]), (int)enum_Draw_Kind.Wiring, Convert.ToInt32(item_OtherFloor["ItemIndex"]), "FloorIndex, ItemIndex ASC");
            DataRow[] dr_wiring = Utils._dt_D_DrawItem.Select(stSearch);
            if (dr_wiring.Length != 0)
            {
                foreach (DataRow wiring in dr_wiring)
                {
                    stSearch = string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2} AND Kind={3} AND Detail={4} AND Delete=0",
                        (int)enum_LayerInfo.Douga, Utils.StringAdd(item_Outdr["Series"].ToString()), Convert.ToInt32(item_Outdr["Outdoor_Index"]), (int)enum_Draw_Kind.Label, Convert.ToInt32(item_Outdr["ItemIndex"]), "FloorIndex, ItemIndex ASC");
                    DataRow[] dr_outdr = Utils._dt_D_DrawItem.Select(stSearch);
                    if (dr_outdr.Length != 0)
                    {
                        DataRow outdr = dr_outdr[0];
                        if (Convert.ToInt32(wiring["From_ItemIndex"]) == Convert.ToInt32(outdr["ItemIndex"]) ||
                            Convert.ToInt32(wiring["To_ItemIndex"]) == Convert.ToInt32(outdr["ItemIndex"]))
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the item whose get_WiringIndoorIndex value is smaller; ties go to
        /// item_OtherFloor1. Because -1 means no unit was found, an item without a reachable indoor
        /// unit is preferred. Examples: (3, 5) gives the first, (5, 3) the second, (-1, 2) the
        /// first and (2, -1) the second.
        /// </summary>
        private DataRow Check_OtherFloorForeItem(DataRow item_OtherFloor1, DataRow item_OtherFloor2)
        {
            DataRow maxUnit = item_OtherFloor1;
            int iResult1 = get_WiringIndoorIndex(item_OtherFloor1);
            int iResult2 = get_WiringIndoorIndex(item_OtherFloor2);
            if (iResult1 > iResult2)
            {
                maxUnit = item_OtherFloor2;
            }
            return maxUnit;
        }
        /// <summary>
        /// Walks the wiring outward from item_OtherFloor until it reaches a label whose preceding
        /// item (label ItemIndex - 1) is an Indoor unit, and returns that unit's UnitInfo1; -1
        /// means no such unit was found. iThroughIndex records each far end visited, and its last
        /// entry is the node the next wiring is read from.
        /// </summary>
        private int get_WiringIndoorIndex(DataRow item_OtherFloor)
        {
            DataRow dt_Empty = Utils._dt_D_DrawItem.NewRow();
            List<int> iThroughIndex = new List<int>();
            string stSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                    Convert.ToInt32(item_OtherFloor["Layer"]), Convert.ToInt32(item_OtherFloor["FloorIndex"]), (int)enum_Draw_Kind.Wiring, Convert.ToInt32(item_OtherFloor["ItemIndex"]), "FloorIndex, ItemIndex ASC");
            DataRow[] dr_wiring = Utils._dt_D_DrawItem.Select(stSearch);
            bool bSearch = true;
            while (bSearch)
            {
                bSearch = false;
                int throughIndex = -1;
                if (dr_wiring.Length != 0)
                {
                    foreach (DataRow wiring in dr_wiring)
                    {
                        // 探索対象を決定
                        int ifirstTarget = (iThroughIndex.Count == 0) ? Convert.ToInt32(item_OtherFloor["ItemIndex"]) : iThroughIndex[iThroughIndex.Count - 1];
                        stSearch = string.Format("Layer={0} AND FloorIndex={1} AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND Delete=0",
                            Convert.ToInt32(wiring["Layer"]), Convert.ToInt32(wiring["FloorIndex"]), ifirstTarget, "FloorIndex, ItemIndex ASC");
                        // This lookup only checks that something touches the current node. The far
                        // end comes from the wiring itself: its To end when its From end is the
                        // node, otherwise its From end.
                        DataRow[] dr_traget = Utils._dt_D_DrawItem.Select(stSearch);
                        if (dr_traget.Length != 0)
                        {
                            DataRow target = dr_traget[0];
                            if (ifirstTarget == Convert.ToInt32(wiring["From_ItemIndex"]))
                            {
                                throughIndex = Convert.ToInt32(wiring["To_ItemIndex"]);
                            }
                            else
                            {
                                throughIndex = Convert.ToInt32(wiring["From_ItemIndex"]);
                            }

                            // 辿った形跡を記憶
                            bool bHit = false;
                            // A far end already visited is skipped, so wiring already walked is
                            // not followed back, which keeps the walk from bouncing between two
                            // nodes.
                            if (iThroughIndex.Count > 0)
                            {
                                for (int i = 0; i < iThroughIndex.Count; i++)
                                {
                                    if (iThroughIndex[i] == throughIndex)
                                    {
                                        bHit = true;
                                        break;
                                    }
                                }
                            }
                            if (bHit)
                            {
                                continue;
                            }
                            else
                            {
                                iThroughIndex.Add(throughIndex);
                            }
                        }

                        // throughIndex starts at -1 on each pass and stays -1 until a touch lookup
                        // in this pass finds rows; in that case the search ends with -1.
                        if (throughIndex < 0)
                        {
                            return -1;
                        }

                        // A label is expected right after its unit, so the item at label ItemIndex
                        // - 1 is checked. Example: far-end label 21 with Indoor item 20 whose
                        // UnitInfo1 is 3 returns 3; if item 20 is not Indoor, the walk restarts
                        // from the wirings touching 21.
                        stSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ItemIndex={3} AND Delete=0",
                            Convert.ToInt32(wiring["Layer"]), Convert.ToInt32(wiring["FloorIndex"]), (int)enum_Draw_Kind.Label, throughIndex, "FloorIndex, ItemIndex ASC");
                        DataRow[] dr_outdr = Utils._dt_D_DrawItem.Select(stSearch);
                        if (dr_outdr.Length != 0)
                        {
                            DataRow log_outdr = dr_outdr[0];
                            string st = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            Convert.ToInt32(log_outdr["Layer"]), Convert.ToInt32(log_outdr["FloorIndex"]), Convert.ToInt32(log_outdr["ItemIndex"]) - 1);
                            DataRow[] dr_in = Utils._dt_D_DrawItem.Select(st);
                            if (dr_in.Length != 0)
                            {
                                DataRow log = dr_in[0];
                                if (GetKind(log) == enum_Draw_Kind.Indoor)
                                {
                                    return Convert.ToInt32(log["UnitInfo1"]);
                                }
                                else
                                {
                                    stSearch = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                                    Convert.ToInt32(item_OtherFloor["Layer"]), Convert.ToInt32(item_OtherFloor["FloorIndex"]), (int)enum_Draw_Kind.Wiring, throughIndex, "FloorIndex, ItemIndex ASC");
                                    dr_wiring = Utils._dt_D_DrawItem.Select(stSearch);
                                    // The restart searches wirings touching the far end on
                                    // item_OtherFloor's own floor, and the foreach is left so that
                                    // the new set is scanned.
                                    bSearch = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no wiring leads to a label that follows an indoor unit, or when a
            // lookup finds nothing to continue from.
            return -1;
        }
        #endregion
        #region util
        /// <summary>
        /// Returns a copy of the undeleted Douga rows that belong to the given series and outdoor
        /// index, plus every OtherFloor and Label row whatever its series. CopyToDataTable throws
        /// InvalidOperationException when no row matches.
        /// </summary>
        private DataTable GetItemList(String series_Outdoor, int outdoorIndex)
        {
            return Utils._dt_D_DrawItem.AsEnumerable().Where(row
                                => Convert.ToInt32(row["Layer"]) == (int)enum_LayerInfo.Douga &&
                                    Convert.ToInt32(row["Delete"]) == 0 &&
                                    ((Convert.ToString(row["Series"]) == series_Outdoor && Convert.ToInt32(row["Outdoor_Index"]) == outdoorIndex) ||
                                     enum_Draw_Kind.OtherFloor == GetKind(row) ||
                                     enum_Draw_Kind.Label == GetKind(row))).CopyToDataTable();
        }

        /// <summary>
        /// Returns a copy of the undeleted Douga rows whose series is any of those in seriesAll.
        /// The filter is built as a parenthesised group of "series=…" terms, each name passed
        /// through Utils.StringAdd and joined by OR; two series give two terms and one OR.
        /// CopyToDataTable throws when no row matches.
        /// </summary>
        private DataTable GetItemListAll(List<String> seriesAll)
        {
            string stSeries = "";
            if (seriesAll.Count > 0)
            {
                stSeries = "(";
                for (int i = 0; i < seriesAll.Count; i++)
                {
                    stSeries += string.Format(" series={0}", Utils.StringAdd(seriesAll[i]));
                    if (i < seriesAll.Count - 1)
                    {
                        stSeries += " OR ";
                    }
                }
                stSeries += ")";
            }
            return Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND {1} AND Delete=0", (int)enum_LayerInfo.Douga, stSeries)).CopyToDataTable();
        }


        /// <summary>
        /// A null item never matches, an OtherFloor item matches any series, and any other item
        /// matches when both its Series text and its Outdoor_Index are equal to those given.
        /// </summary>
        private bool IsEqualRefrigerant(DataRow item, String series, int outdoorIndex)
        {
            if (item == null)
            {
                return false;
            }
            else if (GetKind(item) == enum_Draw_Kind.OtherFloor)
            {
                return true;
            }
            else if ((item != null) && (item["Series"].ToString() == series) && (Convert.ToInt32(item["Outdoor_Index"]) == outdoorIndex))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Null on either side gives false, and an OtherFloor item2 gives true. Otherwise item1 is
        /// compared with item2's series and outdoor index, so an OtherFloor item1 also matches.
        /// </summary>
        private bool IsEqualRefrigerant(DataRow item1, DataRow item2)
        {
            if (item1 == null || item2 == null)
            {
                return false;
            }
            else if (GetKind(item2) == enum_Draw_Kind.OtherFloor)
            {
                return true;
            }
            return IsEqualRefrigerant(item1, item2["Series"].ToString(), Convert.ToInt32(item2["Outdoor_Index"]));
        }
        #endregion
    }
}
