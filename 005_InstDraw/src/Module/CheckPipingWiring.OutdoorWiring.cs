/*
 * Checks the outdoor-unit connection and wiring rules for the current machine (Machine.VRF_Index,
 * Machine.series, Machine.outdoorIndex) against the drawing table Utils._dt_D_DrawItem. Each check
 * records its result through AddRow_D_DrawCheckItem and marks failing rows through DrawStatus,
 * sValue2 and sValue3. The outdoor-connection check finds the Z label of each outdoor unit in the
 * series and counts the connection lines that touch the selected one. It uses Machine.MsgList as a
 * per-outdoor "already reported" flag, so one missing link is reported once. Length and count
 * checks total wiring lengths or unit rows and judge them, and the GetItem_ helpers resolve the
 * rows of Machine.itemList at the From/To ends of connector rows.
 */
namespace Inst_Draw.Module
{
    using System.Data;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public partial class CheckPipingWiring
    {

        /// <summary>外部機器接続のチェック</summary>
        /// <param name="errorItem_ThisRefri">[IN] エラーを見つけた非参照変数</param>
        /// <param name="out_Outdr_erorItem">[OUT] エラーリスト</param>
        /// <returns></returns>
        private bool Judge_WiringOutdrConnection(List<DataRow> errorItem_ThisRefri, out List<DataRow> out_Outdr_erorItem)
        {
            // rst starts true and every early return passes the check; only the two error branches
            // below set it to false.
            bool rst = true;
            // The out list is the same List instance as errorItem_ThisRefri, so rows added below
            // also appear in the caller's list.
            out_Outdr_erorItem = errorItem_ThisRefri;
            string msg = "";
            // Reloads the table_D_VRF_Node field on every call, ordered by VRF_Index and Series;
            // the node lookups below read from this fresh copy.
            table_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series");

            #region 外部機器の接続

            List<int> outList = new List<int>();
            int first_Out = 0;
            int last_Out = 0;
            // Outdoor nodes of this VRF and series with NetConv_Index=0, sorted by Outdr_Index, so
            // outList is ascending. Example: nodes 3, 1, 2 give outList [1,2,3], so first_Out is 1
            // and last_Out is 3.
            DataRow[] arrOutdrNode = table_D_VRF_Node.Select(string.Format("VRF_Index={0} AND Series={1} AND NetConv_Index=0",
                Machine.VRF_Index, Utils.StringAdd(Machine.series)), "Outdr_Index ASC");
            // With no outdoor nodes there is nothing to connect, so the check passes.
            if (arrOutdrNode.Length == 0)
            {
                return rst;
            }
            for (int i = 0; i < arrOutdrNode.Length; i++)
            {
                outList.Add(Convert.ToInt32(arrOutdrNode[i]["Outdr_Index"]));
            }
            first_Out = outList[0];
            last_Out = outList[outList.Count - 1];
            // All Z text labels on the unit layer. If the drawing has none, there is no label to
            // test and the check passes.
            DataRow[] arrZlabel = Utils._dt_D_DrawText.Select(string.Format("Layer={0} AND Text={1}", (int)Common._eLayer.eUNT, Utils.StringAdd("Z")));
            if (arrZlabel.Length == 0)
            {
                return rst;
            }
            List<DataRow> listZlabel = new List<DataRow>();
            // For each outdoor index in order, keeps the first live unit-layer item that matches a
            // Z label's floor and item and carries that Outdoor_Index. The break keeps at most one
            // row per outdoor, so listZlabel follows outdoor order but is shorter than outList
            // when an outdoor has no matching label.
            for (int i = 0; i < outList.Count; i++)
            {
                foreach (DataRow dr in arrZlabel)
                {
                    DataRow[] arrZ = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Outdoor_Index={3} AND Delete=0",
                        (int)Common._eLayer.eUNT, Convert.ToInt32(dr["FloorIndex"]), Convert.ToInt32(dr["ItemIndex"]), outList[i]));
                    if (arrZ.Length != 0)
                    {
                        listZlabel.Add(arrZ[0]);
                        break;
                    }
                }
            }
            if (listZlabel.Count == 0)
            {
                return rst;
            }

            // A single outdoor unit has no neighbour to connect to, so no link is required.
            if (outList.Count == 1)
            {    return rst; }

            // Machine.outdoorIndex is used as a 1-based position in listZlabel. Example: outList
            // [1,2,3] with labels for outdoors 1 and 3 only gives two entries, and outdoorIndex 2
            // selects the label of outdoor 3.
            if (Machine.outdoorIndex <= 0 || Machine.outdoorIndex > listZlabel.Count)
            {
                return rst;
            }
            else
            {
                DataRow zlbRow = listZlabel[Machine.outdoorIndex - 1];
                // TrgtItem is the row that receives the error mark. It starts as the item resolved
                // from the label, and is replaced by the live row whose ItemIndex equals the
                // label's Detail value when such a row exists on the label's layer and floor.
                DataRow TrgtItem = this.GetItem_FromLabel(zlbRow, ConstValue.INT_NONE);

                DataRow[] arr_outlabel = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    Convert.ToInt32(zlbRow["Layer"]), Convert.ToInt32(zlbRow["FloorIndex"]), Convert.ToInt32(zlbRow["Detail"])));
                if (arr_outlabel.Length != 0)
                {
                    TrgtItem = arr_outlabel[0];
                }
                // The label's Outdoor_Index must exist as a node of this VRF and series; this
                // lookup does not apply the NetConv_Index filter. Without such a node the check
                // passes.
                if (table_D_VRF_Node.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2}",
                    Machine.VRF_Index, Utils.StringAdd(Machine.series), Convert.ToInt32(zlbRow["Outdoor_Index"]))).Length == 0)
                {
                    return rst;
                }

                int temp_outdrIdxSeries = Convert.ToInt32(listZlabel[Machine.outdoorIndex - 1]["Outdoor_Index"]);
                if (Convert.ToInt32(listZlabel[Machine.outdoorIndex - 1]["Outdoor_Index"]) != temp_outdrIdxSeries)
                {
                    return rst;
                }

                // Lines of kind 60 that start at this Z label. Kind 60 is the value
                // draw_OutdrConnectWiring sets in gi_DrawKind.
                DataRow[] outdLink = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND From_FloorIndex={3} AND From_ItemIndex={4} AND Delete=0",
                       (int)Common._eLayer.eUNT, Convert.ToInt32(zlbRow["FloorIndex"]),
                       60,
                       Convert.ToInt32(zlbRow["FloorIndex"]), Convert.ToInt32(zlbRow["ItemIndex"])));

                // Lines of kind 60 that end at this Z label. Together with outdLink, these give
                // how many connection lines touch the label.
                DataRow[] outdLink_To = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND To_FloorIndex={3} AND To_ItemIndex={4} AND Delete=0",
                    (int)Common._eLayer.eUNT, Convert.ToInt32(zlbRow["FloorIndex"]),
                    60, Convert.ToInt32(zlbRow["FloorIndex"]), Convert.ToInt32(zlbRow["ItemIndex"])));

                // An end unit needs at least one link and a middle unit needs two (see the else
                // branch). The position outdoorIndex is compared with the Outdr_Index values
                // first_Out and last_Out.
                if (Machine.outdoorIndex == first_Out || Machine.outdoorIndex == last_Out)
                {
                    // An end unit fails only when no line touches its label and the drawing has
                    // more than one Z label.
                    if (outdLink.Length == 0 && outdLink_To.Length == 0 && arrZlabel.Length > 1)
                    {
                        bool isRowOut = false;
                        // MsgList[k-1] flags outdoor k as reported. If the previous outdoor
                        // already holds the error for the missing link, it is not reported again.
                        // Example: outdoorIndex 3 with MsgList[1] true returns at once.
                        if (Machine.outdoorIndex > 1 && Machine.MsgList[Machine.outdoorIndex - 2] == true)
                        {
                            return rst;
                        }
                        int Comp_Outdr_Index = Machine.outdoorIndex;
                        // For the last unit, the error is filed under the previous outdoor (never
                        // below 1). The marked row moves to the first kind-20 item with UnitInfo1
                        // 0 or 1 of that outdoor on the target's floor. Example: outdoorIndex 3
                        // with last_Out 3 gives Comp_Outdr_Index 2.
                        if (Machine.outdoorIndex >= last_Out)
                        {
                            Comp_Outdr_Index = Machine.outdoorIndex > 1 ? Machine.outdoorIndex - 1 : Machine.outdoorIndex;
                            DataRow[] indoorLink = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Outdoor_Index={3} AND (UnitInfo1=0 OR UnitInfo1=1) AND Delete=0",
                                (int)Common._eLayer.eUNT, Convert.ToInt32(TrgtItem["FloorIndex"]), 20, Comp_Outdr_Index));
                            if (indoorLink.Length != 0)
                            {
                                TrgtItem = indoorLink[0];
                            }
                        }

                        if (!isRowOut)
                        {
                            // The message is "Error Floor:<floor> " followed by the item
                            // description. DrawStatus becomes eExceeptOKNG if the row was eExc,
                            // otherwise eNG.
                            msg = "Error Floor:" + zlbRow["FloorIndex"].ToString() + " " + GetDrawItemInfo(TrgtItem);

                            TrgtItem["DrawStatus"] = Convert.ToInt32(TrgtItem["DrawStatus"]) == (int)Common._eDrawStatus.eExc ? (int)Common._eDrawStatus.eExceeptOKNG : (int)Common._eDrawStatus.eNG;
                            TrgtItem["sValue2"] = ((int)status.NG).ToString();
                            TrgtItem["sValue3"] = msg;
                            out_Outdr_erorItem.Add(TrgtItem);
                            Machine.MsgList[Comp_Outdr_Index - 1] = true;
                            // Appends the whole out list, which holds the caller's rows plus
                            // TrgtItem, to errorItemList.
                            errorItemList.AddRange(out_Outdr_erorItem);
                            // outdoorIndex is switched to the attributed outdoor only around this
                            // AddRow_D_DrawCheckItem call and restored right after. The status is
                            // NG here, because TrgtItem was just added to the list.
                            int cur = Machine.outdoorIndex;
                            Machine.outdoorIndex = Comp_Outdr_Index;
                            AddRow_D_DrawCheckItem(
                                ConstValue.DOUBLE_NONE,
                                out_Outdr_erorItem.Count == 0 ? status.OK : status.NG,
                                ConstValue.DOUBLE_NONE);
                            Machine.outdoorIndex = cur;

                            // The two values differ only for the last unit at a position above 1.
                            // In that case the check-list rows of the previous outdoor are
                            // replaced by a single row with Status_WT set to NG, and rst stays
                            // true.
                            if (Comp_Outdr_Index != Machine.outdoorIndex)
                            {
                                DataRow nrowChk = table_D_DrawCheckList.NewRow();
                                DataRow nrowSeg = table_D_DrawCheckList.NewRow();
                                DataRow[] cloneChk = table_D_DrawCheckList.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2}",
                                    Machine.VRF_Index, Utils.StringAdd(Machine.series), Comp_Outdr_Index));
                                if (cloneChk.Length != 0)
                                {
                                    nrowChk = cloneChk[0];
                                    // Copies the values into the new row before the originals are
                                    // removed. When no row existed, Status_P and Status_WP start
                                    // as OK.
                                    nrowSeg.ItemArray = nrowChk.ItemArray;
                                    Array.ForEach(cloneChk, row => table_D_DrawCheckList.Rows.Remove(row));
                                }
                                else
                                {
                                    nrowSeg["Status_P"] = (int)Common._eCheckResult.eOK;
                                    nrowSeg["Status_WP"] = (int)Common._eCheckResult.eOK;
                                }
                                nrowSeg["VRF_Index"] = Machine.VRF_Index;
                                nrowSeg["Series"] = Machine.series;
                                nrowSeg["Outdr_Index"] = Comp_Outdr_Index;
                                nrowSeg["Status_WT"] = (int)Common._eCheckResult.eNG;
                                table_D_DrawCheckList.Rows.Add(nrowSeg);
                                rst = true;
                            }
                            else
                            {
                                // Covers the first unit, or the last unit at position 1. Copies
                                // TrgtItem's DrawStatus onto the live draw row of every listed
                                // error item that has Layer, FloorIndex and ItemIndex set, and
                                // then the check fails.
                                if (out_Outdr_erorItem.Count > 0)
                                {
                                    foreach (DataRow dr in out_Outdr_erorItem)
                                    {
                                        if (dr["Layer"].ToString() != "" && dr["FloorIndex"].ToString() != "" && dr["ItemIndex"].ToString() != "")
                                        {
                                            DataRow[] row = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                dr["Layer"].ToString(), dr["FloorIndex"].ToString(), dr["ItemIndex"].ToString()));
                                            if (row.Length != 0)
                                            {
                                                row[0]["DrawStatus"] = Convert.ToInt32(TrgtItem["DrawStatus"]);
                                            }
                                        }
                                    }
                                }
                                rst = false;
                            }
                        }
                    }
                }
                else
                {
                    // A middle unit fails when fewer than two connection lines touch its label.
                    if (outdLink.Length + outdLink_To.Length < 2)
                    {
                        // Skips the report if the previous outdoor is already flagged. Position 1
                        // has no previous outdoor, so the next test checks its own flag instead.
                        if (Machine.outdoorIndex > 1 && Machine.MsgList[Machine.outdoorIndex - 2] == true)
                        {
                            return rst;
                        }

                        if (Machine.outdoorIndex == 1 && Machine.MsgList[Machine.outdoorIndex - 1] == true)
                        {
                            return rst;
                        }
                        rst = false;
                        msg = "Connect correctly";
                        // Takes the message from the limit master row for this series and group;
                        // "Connect correctly" is used when no row exists.
                        DataRow[] arrNode = table_M_DRW_Limit.Select(string.Format("Series={0} AND GroupNo={1} AND CheckCategory={2} AND CheckKind={3} AND CheckNo={4}",
                            Utils.StringAdd(Machine.series), Machine.groupNo, (int)labelMngKind.CheckCategory.P, (int)enum_Check_Piping.OutdrPoint, (int)enum_Check_OtherResult.PointOut));
                        if (arrNode.Length != 0)
                        {
                            msg = arrNode[0]["CheckItem"].ToString();
                        }

                        // These Check fields are set before both AddRow_D_DrawCheckItem calls
                        // below, so both calls run with these values.
                        Check.category = (int)labelMngKind.CheckCategory.P;
                        Check.kind = (int)enum_Check_Piping.OutdrPoint;
                        Check.no = (int)enum_Check_OtherResult.PointOut;
                        Check.limit = ConstValue.DOUBLE_NONE;
                        Check.remarks = msg;
                        AddRow_D_DrawCheckItem(ConstValue.DOUBLE_NONE, status.NG, ConstValue.DOUBLE_NONE);

                        msg = "Error Floor:" + zlbRow["FloorIndex"].ToString() + " " + GetDrawItemInfo(TrgtItem);
                        TrgtItem["DrawStatus"] = Convert.ToInt32(TrgtItem["DrawStatus"]) == (int)Common._eDrawStatus.eExc ? (int)Common._eDrawStatus.eExceeptOKNG : (int)Common._eDrawStatus.eNG;
                        TrgtItem["sValue2"] = ((int)status.NG).ToString();
                        TrgtItem["sValue3"] = msg;
                        out_Outdr_erorItem.Add(TrgtItem);

                        // Flags this outdoor as reported, so a later neighbour check does not add
                        // a second error for the same gap.
                        Machine.MsgList[Machine.outdoorIndex - 1] = true;
                        errorItemList.AddRange(out_Outdr_erorItem);
                        AddRow_D_DrawCheckItem(ConstValue.DOUBLE_NONE, out_Outdr_erorItem.Count == 0 ? status.OK : status.NG, ConstValue.DOUBLE_NONE);
                    }
                }
            }

            #endregion

            return rst;
        }

        /// <summary>追加LABELの配管接続</summary>
        /// <param name="From_LabelItem">[IN] 接続元LABEL座標</param>
        /// <param name="To_LabelItem">[IN] 接続先LABEL座標</param>
        /// <param name="Wiring_DrawItem">[OUT] 配線座標</param>
        /// <returns></returns>
        private bool draw_OutdrConnectWiring(DataRow From_LabelItem, DataRow To_LabelItem, out Common._DrawItem Wiring_DrawItem)
        {
            bool rst = false;
            int idx_Layer = (int)Common._eLayer.eUNT;
            // Common.Floor_SelectedIndex is shared state. It is switched to the From label's floor
            // only for the mouse-down call and restored before any return.
            int BKUPFloor_SelectedIndex = Common.Floor_SelectedIndex;

            Common.Floor_SelectedIndex = Convert.ToInt32(From_LabelItem["FloorIndex"]);
            // The line starts at the From label's X_St/Y_St and ends at the To label's X_St/Y_St.
            // The end point also becomes gi_X_Ed/gi_Y_Ed.
            Common.gi_X_St[idx_Layer] = Convert.ToInt32(From_LabelItem["X_St"]);
            Common.gi_Y_St[idx_Layer] = Convert.ToInt32(From_LabelItem["Y_St"]);
            Common.gi_X[idx_Layer] = Convert.ToInt32(To_LabelItem["X_St"]);
            Common.gi_Y[idx_Layer] = Convert.ToInt32(To_LabelItem["Y_St"]);
            Common.gi_X_Ed[idx_Layer] = Common.gi_X[idx_Layer];
            Common.gi_Y_Ed[idx_Layer] = Common.gi_Y[idx_Layer];
            Common.gi_LineColorIdx = (int)Common._enLineColorIdx.gray;
            Common.gi_FillStyleIdx = (int)Common._enFillStyleIdx.solidline;
            // Kind 60 is the value that Judge_WiringOutdrConnection searches for when it counts
            // connection lines.
            Common.gi_DrawKind = 60;

            //マウスダウンの終了時の結果を変数に代入
            DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Common._g_GraphicLayer, Common.gi_X[3], Common.gi_Y[3], out Wiring_DrawItem);
            // After the call, the From/To floor and item indices are overwritten with the label
            // rows' values. The lookups below use these values.
            Common.Floor_SelectedIndex = BKUPFloor_SelectedIndex;
            Wiring_DrawItem.From_FloorIndex = Convert.ToInt32(From_LabelItem["FloorIndex"]);
            Wiring_DrawItem.From_ItemIndex = Convert.ToInt32(From_LabelItem["ItemIndex"]);
            Wiring_DrawItem.To_FloorIndex = Convert.ToInt32(To_LabelItem["FloorIndex"]);
            Wiring_DrawItem.To_ItemIndex = Convert.ToInt32(To_LabelItem["ItemIndex"]);

            // Loads the live From item on the wiring's layer. If it is missing, the method returns
            // false and nothing is saved.
            DataView view_D_DrawItem = new DataView(Utils._dt_D_DrawItem);
            view_D_DrawItem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                Wiring_DrawItem.Layer, Wiring_DrawItem.From_FloorIndex, Wiring_DrawItem.From_ItemIndex);
            if (view_D_DrawItem.Count == 0)
            {
                return rst;
            }
            Common._DrawItem From_DrawItem = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(view_D_DrawItem, 0, out From_DrawItem);
            // Does the same lookup for the To item. If it is missing, the method returns false.
            view_D_DrawItem = new DataView(Utils._dt_D_DrawItem);
            view_D_DrawItem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                Wiring_DrawItem.Layer, Wiring_DrawItem.To_FloorIndex, Wiring_DrawItem.To_ItemIndex);
            if (view_D_DrawItem.Count == 0)
            {
                return rst;
            }
            Common._DrawItem To_DrawItem = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(view_D_DrawItem, 0, out To_DrawItem);
            List<Common._Zahyo> oZahyoData = new List<Common._Zahyo>();
            // When auto-routing succeeds, its coordinate list replaces _ZahyoList. Otherwise the
            // coordinates from the mouse-down result are kept.
            if (DrawClass.drawAutoWiring(Wiring_DrawItem, From_DrawItem, To_DrawItem, out oZahyoData))
            {
                Wiring_DrawItem._ZahyoList = oZahyoData;
            }
            // Saves the wiring with Delete set to eDelPut through Set_D_DrawItem, then reports
            // success.
            Wiring_DrawItem.Delete = (int)Common._eDeleteKbn.eDelPut;
            DrawClass.Set_D_DrawItem(Wiring_DrawItem, true, -1);

            rst = true;
            return rst;
        }

        /// <summary>
        /// 系統ごとの配管長さ
        /// </summary>
        /// <param name="method_Calc"></param>
        /// <param name="method_Judge"></param>
        /// <returns></returns>
        private bool CheckWiringT_Length_EachSegment(Func<List<double>, double> method_Calc, Func<double, double, bool> method_Judge)
        {
            List<double> listNode = new List<double>();
            // A limit of 0 or below means the check is off: it returns true and adds no record.
            if (Check.limit <= 0) { return true; }

            double rst;
            bool ResultJudge;
            List<int> listSegment = new List<int>();
            foreach (DataRow row in Machine.itemList.Rows)
            {
                if (GetKind(row) != enum_Draw_Kind.Wiring)
                {
                    continue;
                }

                DataRow eqpConnect;
                int iSegment = get_SA_Segment(row, out eqpConnect);

                row["iValue3"] = iSegment;
                listSegment.Add(iSegment);
            }
            listSegment = listSegment.Distinct().ToList();
            // Sums the wiring lengths of each segment and skips segments with no lengths. Example:
            // segment 1 with 10 and 5 and segment 2 with 7 give listNode [15,7].
            foreach (int segment in listSegment)
            {
                //配線
                List<double> lstRefri = this.GetLengthList(row => GetKind(row) == enum_Draw_Kind.Wiring && Convert.ToInt32(row["iValue3"]) == segment);
                if (lstRefri.Count == 0)
                { continue; }
                listNode.Add(lstRefri.Sum());
            }

            // With no wiring, the result is recorded as DOUBLE_NONE and the check passes.
            if (listNode.Count == 0)
            {
                rst = ConstValue.DOUBLE_NONE;
                ResultJudge = true;
            }
            else
            {
                // The caller's method_Calc reduces the per-segment totals, and the value is
                // rounded to one decimal before judging. Example: 12.34 becomes 12.3, then
                // method_Judge(Check.limit, 12.3) decides OK or NG.
                rst = Math.Round(method_Calc(listNode), 1);
                ResultJudge = method_Judge(Check.limit, rst);
            }
            AddRow_D_DrawCheckItem(rst, ResultJudge ? status.OK : status.NG);

            return ResultJudge;
        }

        /// <summary>
        /// 室内機一系統最大能力値帯の確認
        /// </summary>
        /// <returns></returns>
        private bool CheckWiringT_CountVRF()
        {
            // Records the count returned by DrawD.get_CountVRF for this series and outdoor. The
            // status is always OK, and the method returns true.
            int opValue = DrawD.get_CountVRF(Machine.series, Machine.outdoorIndex);
            AddRow_D_DrawCheckItem(opValue, status.OK);
            return true;
        }

        /// <summary>
        /// 室内機連結確認
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private bool CheckWiringT_CountConnection(Func<DataRow, bool> filter)
        {
            int SAcount = 0;
            // count1 is the total from get_UnitCount, and SAcount is the number of kind-87 items
            // with a set DrawStatus.
            int count1 = get_UnitCount(out SAcount);
            double sumLength = 0;
            for (int i = 0; i < Machine.wiringList.Count; i++)
            {
                DataRow wiringTgt = Machine.wiringList[i];
                // The rows from NewRow are overwritten, because get_WiringConnectItem must assign
                // both out parameters. A wiring row's fValue1 is added only when both of its ends
                // resolve to non-null rows.
                DataRow eqpStTgt = Utils._dt_D_DrawItem.NewRow();
                DataRow eqpEdTgt = Utils._dt_D_DrawItem.NewRow();
                get_WiringConnectItem(wiringTgt, out eqpStTgt, out eqpEdTgt);
                if (eqpStTgt != null && eqpEdTgt != null)
                {
                    sumLength += Convert.ToDouble(wiringTgt["fValue1"]);
                }
            }

            // The length limit comes from the limit master. It falls back to 498 when no row
            // exists or the value is 0.
            DataRow[] constRows = table_M_DRW_Limit.Select(string.Format("Series={0} AND GroupNo={1} AND CheckCategory={2} AND CheckKind={3} AND CheckNo={4}",
                                                                Utils.StringAdd(Machine.series), Machine.groupNo, (int)labelMngKind.CheckCategory.P, (int)enum_Check_Total.LengthValue, (int)enum_Check_EquipmentValue.MaxValue));
            double MaxLength = 0;    //限界値
            if (constRows.Length != 0)
            {
                MaxLength = Convert.ToDouble(constRows[0]["Limit"]);
            }
            if (MaxLength == 0)
            {
                MaxLength = 498;
            }
            // Example: sumLength 1000 with MaxLength 498 gives a ratio of about 2.008, so the
            // result is 2. A sumLength of 0 gives a ratio of 0, so the result is -1.
            int countWiring = sumLength / MaxLength == 0 ? (int)(sumLength / MaxLength) - 1 : (int)(sumLength / MaxLength);

            // Groups units by 64. Example: 130 units give 2, and 64 or fewer give 0.
            int result_UnitNum = count1 <= 64 ? 0 : count1 / 64;
            status result = status.OK;
            // Removes the existing series-level rows (Outdr_Index 0) for this check before the new
            // record is added. result is never changed from OK, so SAcount is recorded as OK.
            DataRow[] rows = table_D_DrawCheckItem.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index=0 AND CheckCategory={2} AND CheckKind={3} AND CheckNo={4}",
                     Machine.VRF_Index, Utils.StringAdd(Machine.series), (int)labelMngKind.CheckCategory.P, (int)enum_Check_Total.CountEquipmentValue, (int)enum_Check_EquipmentValue.MaxValue));
            if (rows.Length != 0)
            {
                Array.ForEach(rows, row => table_D_DrawCheckItem.Rows.Remove(row));
            }
            AddRow_D_DrawCheckItem(SAcount, result);

            if (result != status.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 系統ごとの台数確認
        /// </summary>
        /// <returns></returns>
        private bool CheckWiringT_CountSegment()
        {
            int SA_count = 0;
            int count1 = get_UnitCount(out SA_count);

            status result = status.OK;
            // Allows 64 units for each counted kind-87 item plus one. Example: SA_count 1 gives a
            // limit of 128, so 130 units fail.
            if (count1 > 64 * (SA_count + 1))
            {
                result = status.NG;
            }
            // Removes the earlier series-level rows for this check, then records the total count
            // with 64 as the limit value.
            DataRow[] rows = table_D_DrawCheckItem.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index=0 AND CheckCategory={2} AND CheckKind={3} AND CheckNo={4}",
                         Machine.VRF_Index, Utils.StringAdd(Machine.series), (int)labelMngKind.CheckCategory.P, (int)enum_Check_Total.CountEquipmentValue, (int)enum_Check_EquipmentValue.Segment));
            if (rows.Length != 0)
            {
                Array.ForEach(rows, row => table_D_DrawCheckItem.Rows.Remove(row));
            }
            AddRow_D_DrawCheckItem(count1, result, 64);

            if (result != status.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 系統内の機器台数
        /// </summary>
        /// <param name="SA_count">[OUT] 状態設定済みの機器台数</param>
        /// <returns></returns>
        private int get_UnitCount(out int SA_count)
        {
            // None of the queries here filter by floor, VRF_Index or series; they count every live
            // unit-layer row of the listed kinds.
            DataRow[] arrSA = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND DrawStatus <> 0 AND Delete=0",
                                (int)Common._eLayer.eUNT, 87));
            SA_count = arrSA.Length;
            int IndoorCount = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (UnitInfo1={2} OR UnitInfo1={3} OR UnitInfo1={4} OR UnitInfo1={5} OR UnitInfo1={6}) AND Delete=0",
                                (int)Common._eLayer.eUNT, 80, 1, 16, 2, 13, 11)).Length;
            int OutdrCircuitCount = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (UnitInfo2={2} OR UnitInfo2={3} OR UnitInfo2={4}) AND Delete=0",
                                (int)Common._eLayer.eUNT, 82, 21, 22, 10)).Length;
            DataRow[] FileList = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (UnitInfo1=0 OR UnitInfo1=1) AND Delete=0",
                                (int)Common._eLayer.eUNT, 20));
            int count2 = FileList.Length;
            int NoHrCount = 0;
            // NoHrCount becomes 1 as soon as any kind-20 row has HrFlag 1. It chooses between
            // adding the count of kind-30 rows and adding the UnitInfo2 values of kind-40 rows.
            for (int i = 0; i < FileList.Length; i++)
            {
                if (Convert.ToInt32(FileList[i]["HrFlag"]) == 1)
                {
                    NoHrCount = 1;
                    break;
                }
            }
            int count3 = 0; int count4 = 0;
            if (NoHrCount == 0)
            {
                count3 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Delete=0",
                            (int)Common._eLayer.eUNT, 30)).Length;
            }
            else
            {
                DataRow[] VP = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Delete=0",
                            (int)Common._eLayer.eUNT, 40));
                for (int i = 0; i < VP.Length; i++)
                {
                    count4 = count4 + Convert.ToInt32(VP[i]["UnitInfo2"]);
                }
            }
            // Example: 3 kind-20 rows with no HrFlag, 2 kind-30 rows, 4 indoor, 1 circuit and 1 SA
            // row give 3+2+0+4+1+1 = 11.
            return count2 + count3 + count4 + IndoorCount + OutdrCircuitCount + SA_count;
        }

        /// <summary>
        /// 配管・配線長さのチェック項目
        /// </summary>
        /// <param name="method_Calc">計算式</param>
        /// <param name="method_Judge">判定基準</param>
        /// <returns></returns>
        private bool CheckWiringT_Length(Func<List<double>, double> method_Calc, Func<double, double, bool> method_Judge)
        {
            // Same flow as CheckWiringT_Length_EachSegment, but the lengths of all wiring rows in
            // Machine.itemList go to method_Calc as one list.
            if (Check.limit <= 0) { return true; }

            double rst;
            bool ResultJudge;
            //配線
            List<double> lstWire = this.GetLengthList(row => GetKind(row) == enum_Draw_Kind.Wiring);
            if (lstWire.Count == 0)
            {
                rst = ConstValue.DOUBLE_NONE;
                ResultJudge = true;
            }
            else
            {
                rst = Math.Round(method_Calc(lstWire), 1);
                ResultJudge = method_Judge(Check.limit, rst);
            }
            AddRow_D_DrawCheckItem(rst, ResultJudge ? status.OK : status.NG);

            return ResultJudge;
        }

        /// <summary>
        /// 配線の接続状態のチェック項目
        /// </summary>
        /// <returns></returns>
        private bool CheckWiringP_ConnectCorrectly()
        {
            bool ResultJudge = true;
            // Iterates a Copy of itemList, so the DrawStatus and sValue writes land on the copied
            // rows; errorConnectList receives those copies.
            foreach (DataRow row in Machine.itemList.Copy().Rows)
            {
                if (GetKind(row) == enum_Draw_Kind.Outdoor || GetKind(row) == enum_Draw_Kind.Indoor || GetKind(row) == enum_Draw_Kind.RBunit
                    || GetKind(row) == enum_Draw_Kind.DXK_Ctrl || GetKind(row) == enum_Draw_Kind.AirHandUnit)
                {
                    // An outdoor, indoor, RB unit, DXK controller or air handling unit is
                    // connected when view_D_Powerline has a row with the same kind, series,
                    // outdoor index, UnitInfo1 and UnitInfo2.
                    view_D_Powerline.RowFilter = string.Format("Kind={0} AND Series={1} AND OutdoorIndex={2} AND UnitInfo1={3} AND UnitInfo2={4}",
                        Convert.ToInt32(GetKind(row)), Utils.StringAdd(Machine.series), Convert.ToInt32(Machine.outdoorIndex),
                        Convert.ToInt32(row["UnitInfo1"]), Convert.ToInt32(row["UnitInfo2"]));
                    if (view_D_Powerline.Count == 0)
                    {
                        // An unmatched indoor unit with a non-zero HrFlag is not an error. Every
                        // other unmatched item is marked eExc with the PipeContinuous code.
                        if (GetKind(row) != enum_Draw_Kind.Indoor || Convert.ToInt32(row["HrFlag"]) == 0)
                        {
                            ResultJudge = false;
                            row["DrawStatus"] = (int)Common._eDrawStatus.eExc;
                            row["sValue2"] = ((int)enum_Check_PointNoMem.PipeContinuous).ToString();
                            string msg = "Error Floor:" + Convert.ToInt32(row["FloorIndex"]) + " " + GetDrawItemInfo(row);
                            row["sValue3"] = msg;
                            errorConnectList.Add(row);
                        }
                    }
                }
            }

            // One summary record is written for the whole scan: NG if any item failed.
            AddRow_D_DrawCheckItem(ConstValue.DOUBLE_NONE, ResultJudge ? status.OK : status.NG);
            return ResultJudge;
        }

        private List<DataRow> GetItem_ByFilter(Func<DataRow, bool> filter)
        {
            // Returns the matching rows of Machine.itemList in table order.
            return Machine.itemList.AsEnumerable().Where(filter).ToList();
        }

        private List<DataRow> GetItem_ByKind(enum_Draw_Kind kind, Func<DataRow, bool> filter_Additional = null)
        {
            // With no additional filter, only the kind is compared; otherwise both conditions must
            // hold.
            if (filter_Additional == null)
            {
                return GetItem_ByFilter(row => GetKind(row) == kind);
            }
            return GetItem_ByFilter(row => GetKind(row) == kind && filter_Additional(row));
        }

        private List<DataRow> GetItem_Connecting(DataRow connector, Func<DataRow, bool> filter_Additional = null)
        {
            // Collects the rows at the From end, then at the To end, of the connector. A missing
            // filter becomes one that accepts every row.
            List<DataRow> listItem = new List<DataRow>();
            if (filter_Additional == null)
            {
                filter_Additional = row => true;
            }
            listItem.AddRange(Machine.itemList.AsEnumerable().Where(row => filter_Additional(row)
                && Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["From_FloorIndex"])
                && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["From_ItemIndex"])));
            listItem.AddRange(Machine.itemList.AsEnumerable().Where(row => filter_Additional(row)
                && Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["To_FloorIndex"])
                && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["To_ItemIndex"])));
            // The Kind sort runs last and sets the returned order.
            listItem.Sort((a, b) => Convert.ToInt32(a["ItemIndex"]) - Convert.ToInt32(b["ItemIndex"]));
            listItem.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
            listItem.Sort((a, b) => Convert.ToInt32(a["Kind"]) - Convert.ToInt32(b["Kind"]));
            return listItem;
        }

        /// <summary>
        /// Returns the first row at the chosen end only: ItemFrom for the From end, ItemTo for the
        /// To end. Returns null when no row matches.
        /// </summary>
        private DataRow GetItem_Connecting(DataRow connector, target vector, Func<DataRow, bool> filter_Additional = null)
        {
            List<DataRow> listItem = new List<DataRow>();
            if (filter_Additional == null)
            {
                filter_Additional = row => true;
            }
            if (vector == target.ItemFrom)
            {
                listItem.AddRange(Machine.itemList.AsEnumerable().Where(row => filter_Additional(row)
                    && Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["From_FloorIndex"])
                    && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["From_ItemIndex"])));
            }
            if (vector == target.ItemTo)
            {
                listItem.AddRange(Machine.itemList.AsEnumerable().Where(row => filter_Additional(row)
                    && Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["To_FloorIndex"])
                    && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["To_ItemIndex"])));
            }
            if (listItem.Count <= 0)
            {
                return null;
            }
            return listItem[0];
        }

        /// <summary>
        /// With a direction, returns at most one row per connector and drops null results. Without
        /// one, it gathers both ends of every connector.
        /// </summary>
        private List<DataRow> GetItem_Connecting(List<DataRow> connectorList, target? vector = null, Func<DataRow, bool> filter_Additional = null)
        {
            List<DataRow> listItem = new List<DataRow>();
            if (vector.HasValue)
            {
                foreach (DataRow connector in connectorList)
                {
                    DataRow findItem = GetItem_Connecting(connector, vector.Value, filter_Additional);
                    if (findItem != null)
                    {
                        listItem.Add(findItem);
                    }
                }
            }
            else
            {
                foreach (DataRow connector in connectorList)
                {
                    listItem.AddRange(GetItem_Connecting(connector, filter_Additional));
                }
            }
            if (listItem.Count > 1)
            {
                listItem.Sort((a, b) => Convert.ToInt32(a["ItemIndex"]) - Convert.ToInt32(b["ItemIndex"]));
                listItem.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
                listItem.Sort((a, b) => Convert.ToInt32(a["Kind"]) - Convert.ToInt32(b["Kind"]));
            }
            // Distinct compares DataRow references, so an item shared by two connectors is
            // returned once. Example: two wires meeting at one junction yield the junction once.
            return listItem.Distinct().ToList();
        }
    }
}
