/*
 * Checks wiring lines in a drawing against the refrigerant system data held in the shared
 * draw-item, indoor, SA-node and check-item tables. get_SA_Segment follows a wiring line through
 * its branch fitting to the connected unit and looks up that unit's SA node and segment.
 * CheckWiringT_VRF_Check folds the stored check rows of each VRF system and check kind into
 * per-number results, appends result rows through AddRow_D_DrawCheckItem and counts failures,
 * using the shared Check and Machine state. Judge_WiringConnection flags wiring that joins an RB
 * unit or a second signal amplifier to a signal amplifier, records the error on the wiring row and
 * rewrites the amplifier's draw status. get_WiringItem resolves each wiring end to a drawing item
 * for that check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Inst_Draw.EnumInfo;
using static Inst_Draw.Module.CheckPipingWiring;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Returns the SA_Segment of the SA node reached from a wiring row, or -1 when any step of
        /// the chain finds nothing. The chain runs from the wiring's From end, which must be a
        /// non-deleted branch fitting, to the unit whose ItemIndex equals that fitting's Detail
        /// value, and then to the SA node matching the unit's connection order, outdoor index and
        /// series.
        /// </summary>
        int get_SA_Segment(DataRow item,out DataRow SA_Node)
        {
            int Out_Segment = -1;
            // Assigned before any check because an out parameter must be set on every early
            // return, so callers get a detached blank row rather than null when -1 is returned.
            SA_Node = table_D_SA_Node.NewRow();
            if (GetKind(item) != enum_Draw_Kind.Wiring)
            {
                return Out_Segment;
            }
            // Wiring with a zero From or To index is not traced.
            if (Convert.ToInt32(item["From_ItemIndex"]) == 0 || Convert.ToInt32(item["To_ItemIndex"]) == 0)
            {
                return Out_Segment;
            }
            bool loop = false;
            DataRow item_From = Utils._dt_D_DrawItem.NewRow();

            // Only the first branch fitting among the rows at the From index is used; rows of
            // other kinds at that index are skipped.
            DataRow[] rows_Item_From = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                item["Layer"].ToString(), item["FloorIndex"].ToString(), item["From_ItemIndex"].ToString()));
            if (rows_Item_From.Length != 0)
            {
                foreach (DataRow kk in rows_Item_From)
                {
                    if (Convert.ToInt32(kk["Kind"])==(int)enum_Draw_Kind.BranchFitting)
                    {
                        item_From = kk;
                        loop = true;
                        break;
                    }
                }
            }
            if (!loop)
            {
                return Out_Segment;
            }
            loop = false;

            DataRow item_Branch = Utils._dt_D_DrawItem.NewRow();

            // The fitting's Detail value is used as the ItemIndex of the unit it feeds, limited to
            // the fitting's own Outdoor_Index; only RB units, indoor units and Indoor_AHU units
            // are accepted.
            DataRow[] rows_Item_Branch = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Outdoor_Index={3} AND Delete=0",
                item_From["Layer"].ToString(), item_From["FloorIndex"].ToString(), Convert.ToInt32(item_From["Detail"]), Convert.ToInt32(item_From["Outdoor_Index"])));
            if (rows_Item_Branch.Length != 0)
            {
                foreach (DataRow kk in rows_Item_Branch)
                {
                    if (Convert.ToInt32(kk["Kind"]) == (int)enum_Draw_Kind.RBunit ||
                        Convert.ToInt32(kk["Kind"]) == (int)enum_Draw_Kind.Indoor ||
                        Convert.ToInt32(kk["Kind"]) == (int)enum_Draw_Kind.Indoor_AHU)
                    {
                        item_Branch = kk;
                        loop = true;
                        break;
                    }
                }
            }
            if (!loop)
            {
                return Out_Segment;
            }
            int Outdr_Index = Convert.ToInt32(item_Branch["Outdoor_Index"]);
            // Indoor units take their order from the first table_D_Indoor row with matching
            // INDR_Index (from UnitInfo1) and series, RB units hold it directly in UnitInfo1, and
            // Indoor_AHU units keep 0.
            int CnectOrder = 0;
            if (GetKind(item_Branch) == enum_Draw_Kind.Indoor)
            {
                CnectOrder = Convert.ToInt32(
                    table_D_Indoor.AsEnumerable().
                        Where(row => Convert.ToInt32(row["INDR_Index"]) == Convert.ToInt32(item_Branch["UnitInfo1"])
                        && Convert.ToString(row["Series"]) == Convert.ToString(item_Branch["Series"])).
                        ToList()[0]["CnectOrder"]
                    );
            }
            else if (GetKind(item_Branch) == enum_Draw_Kind.RBunit)
            {
                CnectOrder = Convert.ToInt32(item_Branch["UnitInfo1"]);
            }
            DataRow dtrow = table_D_SA_Node.NewRow();
            // Series passes through Utils.StringAdd before it goes into the filter string; when
            // several nodes match, the first one supplies both SA_Node and the segment.
            DataRow[] rows_SA_Node = table_D_SA_Node.Select(string.Format("CnectOrder={0} AND Outdr_Index={1} AND Series={2}",
                CnectOrder, Outdr_Index, Utils.StringAdd(item_Branch["Series"].ToString())));
            if (rows_SA_Node.Length != 0)
            {
                DataRow kk = rows_SA_Node[0];
                SA_Node = kk;
                Out_Segment = Convert.ToInt32(kk["SA_Segment"]);
            }
            
            return Out_Segment;
        }
        /// <summary>
        /// For each VRF system and each check kind 1 and 2, gathers the stored 工場形態並列分岐ミスチェック rows
        /// for the current Machine.outdoorIndex and turns them into per-number results, limits and
        /// statuses. It returns the number of failing checks summed over all systems and both
        /// kinds.
        /// </summary>
        int CheckWiringT_VRF_Check()
        {
            int errorCount = 0;
            foreach (DataRow item1 in table_D_VRF_System.Rows)
            {
                for (int kind = 1; kind <= 2; kind++)
                {
                    // Indexed by CheckNo minus one; statuses start true, so a number with no
                    // stored row counts as passing.
                    double[] check_Results = new double[35];
                    bool[] status_List = new bool[35] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
                    // Limits and remarks have four slots, but only the first three are read back
                    // when rows are reported.
                    double[] check_Standards = new double[4];
                    string[] check_Remark = new string[4] { "", "", "", "" };
                    DataView dv_Main = new DataView(table_D_DrawCheckItem);
                    dv_Main.RowFilter = string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2} AND CheckCategory={3} AND CheckKind={4}",
                        Convert.ToInt32(item1["VRF_Index"]), Utils.StringAdd(item1["Series"].ToString()), Machine.outdoorIndex, (int)enum_Check_Kind.配管系統.工場形態並列分岐ミスチェック, kind);
                    dv_Main.Sort = "Outdr_Index ASC";
                    if (dv_Main.Count > 0)
                    {
                        // Stored in the shared Machine state and not restored after the loop.
                        Machine.VRF_Index = Convert.ToInt32(item1["VRF_Index"]);
                        int dv_MainIndex;
                        for (dv_MainIndex = 0; dv_MainIndex < dv_Main.Count; dv_MainIndex++)
                        {
                            int tempnum = Convert.ToInt32(dv_Main[dv_MainIndex]["CheckNo"]);
                            DataView dv_sub = new DataView(table_D_DrawCheckItem);
                            dv_sub.RowFilter = string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2} AND CheckCategory={3} AND CheckKind={4} AND CheckNo={5}",
                                Convert.ToInt32(item1["VRF_Index"]), Utils.StringAdd(item1["Series"].ToString()), Machine.outdoorIndex, (int)enum_Check_Kind.配管系統.工場形態並列分岐ミスチェック, kind, tempnum);
                            int no = tempnum;
                            // For kind 2 every CheckNo from 4 up shares the limit and remark slot
                            // of number 3, e.g. CheckNo 7 writes slot index 2.
                            if (kind == 2 && no >= 4)
                            {
                                no = 3;
                            }
                            // For kind 1 a CheckNo above 4 fails this test, so its limit, result
                            // and status are all ignored.
                            if (no - 1 < check_Standards.Length)
                            {
                                // The first row of the same CheckNo supplies the limit and remark;
                                // later rows with that number write the same values again.
                                check_Standards[no - 1] = Convert.ToDouble(dv_sub[0]["Limit"]);
                                check_Remark[no - 1] = dv_sub[0]["CheckItem"].ToString();

                                // Kind 1 number 1 contributes only its limit and remark; its
                                // result and status are never recorded or reported.
                                if ((kind == 1 && tempnum != 1) || kind == 2)
                                {
                                    double tempdouble = Convert.ToDouble(dv_Main[dv_MainIndex]["Calculated"]);
                                    if (kind == 1)
                                    {
                                        check_Results[tempnum - 1] = tempdouble;
                                    }
                                    else if (kind == 2)
                                    {
                                        // Number 2 keeps the largest value, starting from 0: rows
                                        // of 5 then 8 leave 8, and a lone negative value leaves 0.
                                        if (tempnum == 2)
                                        {
                                            if (tempdouble > check_Results[tempnum - 1])
                                            {
                                                check_Results[tempnum - 1] = tempdouble;
                                            }
                                        }
                                        else if (tempnum < 4)
                                        {
                                            // Numbers 1 and 3 are summed over all their rows, e.g.
                                            // 3 and 4 give 7.
                                            check_Results[tempnum - 1] = check_Results[tempnum - 1] + Convert.ToDouble(dv_Main[dv_MainIndex]["Calculated"]);
                                        }
                                        else
                                        {
                                            // Numbers 4 and up keep only the last row's value.
                                            check_Results[tempnum - 1] = Convert.ToDouble(dv_Main[dv_MainIndex]["Calculated"]);
                                        }
                                    }
                                    // Status is set per row, so when a number has several rows the
                                    // last one decides; a Status of 0 means OK.
                                    status_List[tempnum - 1] = (Convert.ToInt32(dv_Main[dv_MainIndex]["Status"]) == 0 ? true : false);
                                }
                            }
                        }

                        Check.category = (int)enum_Check_Kind.配管系統.工場形態並列分岐ミスチェック;
                        // Kind 2 walks all 35 slots, kind 1 only numbers 2 to 4 because number 1
                        // is skipped below.
                        int tempcount = (kind == 2 ? check_Results.Length : 4);
                        for (int i = 1; i <= tempcount; i++)
                        {
                            if ((kind == 1 && i != 1) || kind == 2)
                            {
                                Check.kind = kind;
                                Check.no = i;
                                // Numbers 4 and up read the limit and remark held in slot 3.
                                int checkIndex = (i <= 3 ? i : 3);
                                Check.limit = check_Standards[checkIndex - 1];
                                Check.remarks = check_Remark[checkIndex - 1];
                                // From kind 2 number 3 up no row is added; numbers above 3 still
                                // raise the error count when their last status was not 0, while
                                // number 3 is neither added nor counted.
                                if (Check.kind == 2 && Check.no >= 3)
                                {
                                    if (Check.no != 3)   // N3はDBに値を設定しない。(連絡ミスによるバグ対応)
                                    {
                                        if (!status_List[i - 1])
                                        {
                                            errorCount++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Appends one result row per reported number with its folded
                                    // value and OK or NG status; the last argument is passed as
                                    // -1.
                                    AddRow_D_DrawCheckItem(check_Results[i - 1], status_List[i - 1] ? status.OK : status.NG, -1);
                                    if (!status_List[i - 1])
                                    {
                                        errorCount++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return errorCount;
        }

        /// <summary>
        /// Checks each wiring in Machine.wiringList: a wiring fails when it runs from an RB unit to
        /// a signal amplifier or between two signal amplifiers. Failed rows are marked and appended
        /// to the output list, which is the same list object passed in, so the caller's list grows
        /// too. The result reflects only the last non-null wiring examined, or true when there is
        /// none; an exception ends the loop and returns the current flag.
        /// </summary>
        private bool Judge_WiringConnection(List<DataRow> errorItem_ThisRefri, out List<DataRow> out_errorItem_ThisRefri)
        {
            bool tempbool = true;
            out_errorItem_ThisRefri = errorItem_ThisRefri;
            try
            {
                if (Machine.wiringList != null)
                {
                    foreach (DataRow row_Wiring in Machine.wiringList)
                    {
                        if (row_Wiring == null)// 配線が見つからなかったらチェック要求解除
                        {
                            continue;
                        }
                        // Reset for each wiring so an earlier failure does not carry into the next
                        // one.
                        tempbool = true;
                        DataRow targetRow = null;
                        string errtxt = string.Format("Error Floor:{0} {1}", row_Wiring["FloorIndex"].ToString(), GetDrawItemInfo(row_Wiring));
                        int outdoorIndex = Convert.ToInt32(row_Wiring["Outdoor_Index"]);
                        int FromIndex = Convert.ToInt32(row_Wiring["From_ItemIndex"]);
                        int ToIndex = Convert.ToInt32(row_Wiring["To_ItemIndex"]);

                        DataRow[] rows_Item_From = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            row_Wiring["Layer"].ToString(), row_Wiring["FloorIndex"].ToString(), row_Wiring["From_ItemIndex"].ToString()));
                        if (rows_Item_From.Length == 0)
                        {
                            tempbool = true;
                        }
                        DataRow[] rows_Item_To = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            row_Wiring["Layer"].ToString(), row_Wiring["FloorIndex"].ToString(), row_Wiring["To_ItemIndex"].ToString()));
                        if (rows_Item_To.Length == 0)
                        {
                            tempbool = true;
                        }
                        // Each end resolves to the first row at its index, with a label replaced
                        // by the item it labels; an end with no rows yields a blank detached row.
                        DataRow item_From = get_WiringItem(rows_Item_From);
                        DataRow item_To = get_WiringItem(rows_Item_To);
                        // The amplifier end is the one whose draw status is rewritten; the From
                        // end is chosen when both ends are amplifiers.
                        if (GetKind(item_From) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            targetRow = item_From;
                        }
                        else if (GetKind(item_To) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            targetRow = item_To;
                        }
                        if (GetKind(item_From) == enum_Draw_Kind.RBunit &&
                           GetKind(item_To) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            // The error text names the amplifier end instead of the wiring.
                            errtxt = string.Format("Error Floor:{0} {1}", row_Wiring["FloorIndex"].ToString(), GetDrawItemInfo(item_To, enum_Draw_Kind.Signal_Amplifire.ToString()));
                            tempbool = false;
                        }

                        if (GetKind(item_From) == enum_Draw_Kind.Signal_Amplifire &&
                           GetKind(item_To) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            errtxt = string.Format("Error Floor:{0} {1}", row_Wiring["FloorIndex"].ToString(), GetDrawItemInfo(item_From, enum_Draw_Kind.Signal_Amplifire.ToString()));
                            tempbool = false;
                        }

                        if (!tempbool)
                        {
                            row_Wiring["DrawStatus"] = 4;
                            row_Wiring["sValue2"] = ((int)enum_CheckError.冷媒システム.その他の検査１p).ToString();  // 「その他の検査１P」設定
                            row_Wiring["sValue3"] = errtxt;                                                                                  //「その他の検査１P」へ情報を渡すため
                            out_errorItem_ThisRefri.Add(row_Wiring);
                        }
                        // The amplifier row is replaced, not edited: a copy with the new status is
                        // added and all non-deleted rows sharing its layer, floor and item index
                        // are removed, which moves it to the end of _dt_D_DrawItem. A passing
                        // wiring sets OK, so it can overwrite an NGandOK set for the same
                        // amplifier by an earlier wiring.
                        if (targetRow != null)
                        {
                            int tempstatus = tempbool ? (int)enum_DrawStatus.OK : (int)enum_DrawStatus.NGandOK;
                            DataRow item = Utils._dt_D_DrawItem.NewRow();
                            // The values are copied before the matching rows, which can include
                            // targetRow itself, are removed from the table.
                            item.ItemArray = targetRow.ItemArray;// こっちのパターンだったら直接配列を突っ込んだほうがプログラワは早い
                            item["DrawStatus"] = tempstatus;

                            DataRow[] rows_Item = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                targetRow["Layer"].ToString(), targetRow["FloorIndex"].ToString(), targetRow["ItemIndex"].ToString()));
                            if (rows_Item.Length != 0)
                            {
                                Array.ForEach(rows_Item, row => Utils._dt_D_DrawItem.Rows.Remove(row));
                            }
                            Utils._dt_D_DrawItem.Rows.Add(item);
                        }
                    }
                }
            }
            catch { }
            return tempbool;
        }

        /// <summary>
        /// Only the first row of the array is examined: a Label row is replaced by the item
        /// GetItem_FromLabel returns, any other row is returned as is, and an empty array yields a
        /// new unattached row from _dt_D_DrawItem.
        /// </summary>
        DataRow get_WiringItem(DataRow[] rows_Item)// get item from List
        {
            DataRow targetRow = Utils._dt_D_DrawItem.NewRow();
            foreach (DataRow item in rows_Item)
            {
                enum_Draw_Kind kind = EnumInfo.GetKind(item);
                if (kind == enum_Draw_Kind.Label)
                {
                    targetRow = GetItem_FromLabel(item);
                    return targetRow;
                }
                targetRow = item;
                return targetRow;
            }
            return targetRow;
        }
    }
}
