/*
 * Lays out the power and RB-unit parts of a wiring drawing on a grid of slots, gi_IndrDrawMax
 * slots per row. Set_Wiring_Rb resets each entry of the shared g_RbUnit array, recomputes its
 * NozzleNoEx and gives it a Draw_Order and row (Draw_Dan) by walking the indoor SA nodes.
 * draw_Wiring_Rb turns Draw_Order into RBDrawIndex, draws each RB unit and its controller
 * converters through draw_CtrlCnvt and draw_RbUnit, and loads cable, breaker and PS values.
 * draw_Wiring_TotalPowerLine reads RBDrawIndex and RbModel from those units, so the lines it draws
 * depend on the values the other two methods have already written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Draws the total power feed. Each SA node gets a grid slot from its zero-based connect
        /// order plus goNum, the count of SA breaks met so far. A wide line runs from the first
        /// slot of each row to the vertical trunk at gi_PW_TotalVerX. Each qualifying RB unit gets
        /// a second line at its RB row. The trunk itself is drawn last, spanning every row.
        /// </summary>
        public void draw_Wiring_TotalPowerLine()
        {
            int
                pi_PosX1 = 0, pi_PosY1 = 0, pi_PosX2 = 0, pi_PosY2 = 0;

            // Resets shared state before drawing: the wiring error code and the DXK flag.
            gi_WrngErr = -1;
            gb_IncludeDXK = false;

            // With the V2 series and no RB units, the indoor rows start at the RB row's Y, so no
            // empty RB band is left above them.
            int count = get_RB_UnitCount();
            if (Utils._Series == enm_Series.V2.ToString() && count == 0)
            {
                gi_Indr_BiasY = gi_RB_BiasY;
            }

            // This is the row count, rounded up: 10 indoor units with gi_IndrDrawMax 8 give 1,
            // then 2 after the remainder check.
            int pi_JumpCount = dtViwIndoor.Count / gi_IndrDrawMax;                  // 한도표시를 할 게이트 웨이의 수
            if (dtViwIndoor.Count % gi_IndrDrawMax != 0)                            // 나머지가 0 이 아니면 마지막 Gateway라인을 긋기위해 1을 더해준다.
                pi_JumpCount++;

            DataView dtViw_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dtViwSAInfo = new DataView(wd_SA_Info);
            string sCtrlName = "";
            string strSort = "SA_Segment, SA_Divide, CnectOrder ASC";
            // The node view, SA info view and controller name all come from get_SA_data_view,
            // sorted by segment, divide, then connect order. A null node view ends the method
            // before anything is drawn.
            get_SA_data_view(strSort, out dtViw_SA_Node, out dtViwSAInfo, out sCtrlName);

            if (dtViw_SA_Node == null)
                return;

            // The SA type defaults to 1 when there is no info row. int.Parse throws if SA_Type is
            // not numeric.
            int SATYpe = 1;
            if (dtViwSAInfo.Count > 0)
                SATYpe = int.Parse(dtViwSAInfo[0]["SA_Type"].ToString());

            int outDri = 0, sideDri = 0;
            int goNum = 0;
            int cnectOrder = 0;

            int jumpCnt = 0;

            for (int i = 0; i < dtViw_SA_Node.Count; i++)
            {
                // Each hit from check_SA_Draw shifts later slots one place right. Type 1 counts
                // every hit, while types 2 and 3 skip the first. For example, three hits give
                // goNum 3 for type 1 and 2 for type 2.
                if (check_SA_Draw(dtViw_SA_Node, gs_OutdrIdx, 0, dtViw_SA_Node[i]["CnectOrder"].ToString(), i, SATYpe, out outDri, out sideDri))
                {
                    switch (SATYpe)
                    {
                        case 1:
                            goNum++;
                            break;
                        case 2:
                        case 3:
                            if (jumpCnt >= 1)
                            {
                                goNum++;
                            }
                            break;
                    }
                    jumpCnt++;
                }

                // inNum indexes both g_RbUnit and dtViwIndoor, so every CnectOrder must be from 1
                // up to their lengths.
                int inNum = Convert.ToInt32(dtViw_SA_Node[i]["CnectOrder"]) - 1;    // PipeUnit의 Index를 찾기 위해서..
                if (g_RbUnit != null)
                {
                    // draw_Wiring_Rb sets RBDrawIndex to -1 for units it does not draw, so those
                    // units fall back to their own index here.
                    cnectOrder = g_RbUnit[inNum].RBDrawIndex;
                    if (cnectOrder < 0)                  // 음수로 표시 되어 있으면 0보다 커지도록 설정 한다.
                        cnectOrder = inNum;
                }

                // Example: inNum 9, goNum 1 and gi_IndrDrawMax 8 give mod 2 in row 1, so X is the
                // bias plus two slot widths.
                int mod = (inNum + goNum) % gi_IndrDrawMax;
                int pi_JumpCount2 = (inNum + goNum) / gi_IndrDrawMax;
                int pi_BeforX = gi_OutDrBiasX + mod * gi_IndrBitwn_X;
                int pi_BeforY = 0;
                // When any RB unit exists, rows use the taller RB spacing, leaving room for an RB
                // band under each indoor row.
                if (count > 0)
                    pi_BeforY = gi_Indr_BiasY + pi_JumpCount2 * gi_RB_Bitwn_Y;
                else
                    pi_BeforY = gi_Indr_BiasY + pi_JumpCount2 * gi_IndrBitwn_Y;

                // Only the first slot of a row (mod 0) draws the indoor feed, so each row gets one
                // horizontal line to the trunk.
                if (mod == 0)
                {
                    pi_PosX1 = pi_BeforX + gi_PW_BiasX;
                    pi_PosY1 = pi_BeforY - gi_PW_IndrBiasY;
                    pi_PosX2 = gi_PW_TotalVerX;
                    pi_PosY2 = pi_PosY1;

                    // A nonzero FutureFlag suppresses the line. A value that cannot be converted
                    // counts as 0, so the line is drawn.
                    if (STC_GLB.Cnvrt_int(0, dtViwIndoor[inNum]["FutureFlag"].ToString()) == 0)
                        DXF_WideLine(pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2, 4, 3, true);
                }

                // This check sits outside the mod test, so every head RB unit (RBinfo 0 or above
                // 1) whose model did not fail gets its own line at the RB row's height.
                if (count > 0 && g_RbUnit != null && cnectOrder < g_RbUnit.Length)
                {
                    if (g_RbUnit[cnectOrder].RBinfo == 0 || g_RbUnit[cnectOrder].RBinfo > 1)
                    {
                        if (g_RbUnit[cnectOrder].RbModel != (int)eum_ERROR_VALUE.TYPE_ERROR)
                        {
                            pi_BeforY = gi_RB_BiasY + pi_JumpCount2 * gi_RB_Bitwn_Y;

                            pi_PosX1 = pi_BeforX + gi_PW_BiasX;
                            pi_PosY1 = pi_BeforY - gi_PW_RbBiasY;
                            pi_PosX2 = gi_PW_TotalVerX;
                            pi_PosY2 = pi_PosY1;

                            DXF_WideLine(pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2, 4, 3, true);
                        }
                    }
                }
            }

            // The trunk runs from the first row to row pi_JumpCount-1. For example, 3 rows end it
            // two row spacings below the first.
            if (pi_JumpCount > 0)                       // 가로방향 + 세로방향 Line을 긋는다.
            {
                pi_PosX1 = gi_PW_TotalVerX;
                pi_PosX2 = gi_PW_TotalVerX;
                if (count > 0)
                {
                    // With RB units, the trunk starts from the RB bias and its end is measured
                    // with RB spacing, matching the feed lines drawn above.
                    pi_PosY1 = gi_RB_BiasY - gi_PW_IndrBiasY;
                    pi_PosY2 = gi_Indr_BiasY + (pi_JumpCount - 1) * gi_RB_Bitwn_Y - gi_PW_IndrBiasY;
                }
                else
                {
                    pi_PosY1 = gi_Indr_BiasY - gi_Indr_Height;
                    pi_PosY2 = gi_Indr_BiasY + (pi_JumpCount - 1) * gi_IndrBitwn_Y - gi_PW_IndrBiasY;
                }
                DXF_WideLine(pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2, 4, 3, true);
            }
        }

        /// <summary>
        /// Returns a Y position, not an X. For row pi_idx it is gi_BiasY + gi_PHeight*pi_idx +
        /// gi_RCBiasY. When pi_prvItem is 1, twice gi_RCBiasY is subtracted instead. For example,
        /// 100, 20, index 2 and 5 give 145, or 130 when pi_prvItem is 1. pi_Hi is the measured
        /// height of the breaker text in g_fntX.
        /// </summary>
        private int disp_total_value(int pi_idx, int pi_posX2, int pi_prvItem, string ps_Braker, string ps_MCA, string ps_Ps2, out int pi_Hi)
        {
            string ls_disp;
            int pi_PosY;
            int posX2;

            ls_disp = ps_Braker;

            SizeF strLen = _g.MeasureString(ls_disp, g_fntX);
            int pi_AntennaWidth = (int)(strLen.Width / 2);
            pi_PosY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            if (pi_prvItem == 1)
                pi_PosY = gi_BiasY + gi_PHeight * pi_idx - (gi_RCBiasY * 2);
            posX2 = pi_PosY;

            // Project display flags are read from row 0 of _dtProject, so that table needs at
            // least one row.
            int disp_Break_Flag = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString());
            ls_disp = ps_MCA + eum_Amp.A.ToString();

            pi_Hi = (int)(strLen.Height);

            int disp_IPCU = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString());
            ls_disp = ps_Ps2;

            int disp_Cable_Size = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString());
            return posX2;
        }

        /// <summary>
        /// Returns the Y just below the outdoor power block: gi_OutDrBiasY + gi_OutrBitwnX*rowCom +
        /// 75, plus 60 per outdoor (gi_OutdrNos) and 20. For example, 100, 50, 2 rows and 2
        /// outdoors give 275 + 120 + 20 = 415. The loop reads gLst_WrngOutrs by the same index as
        /// the combination rows, so that list needs at least rowCom entries.
        /// </summary>
        private int draw_Outdr_PowerLine_Hr()
        {
            int pi_Mangin = 60;

            int pi_DRHeight = 0;

            DataTable dtblCOM = STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);
            int rowCom = dtblCOM.Rows.Count;

            pi_DRHeight = gi_OutDrBiasY + gi_OutrBitwnX * rowCom + 75;

            DataView dtview_PORT = new DataView(dtblCOM);
            // Combination rows are read in Conpo_No order, while gLst_WrngOutrs is read by
            // position i.
            dtview_PORT.Sort = "Conpo_No";

            for (int i = 0; i < rowCom; i++)
            {
                int posy = pi_DRHeight + i * pi_Mangin;

                string ls = dtview_PORT[i]["MCA"].ToString() + eum_Amp.A.ToString();
                SizeF strLen = _g.MeasureString(ls, g_fntX);

                int dspBreaker = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString());
                int dspMCA = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString());
                // Label choice: with the breaker flag 0 and MCA flag 0 the label is "MFA A/MCA A";
                // with only the MCA flag set it is "MFA A". With both flags set it is empty, and
                // with only the breaker flag set the MCA text stays.
                if (dspBreaker == 0)
                {
                    if (dspMCA == 0)
                        ls = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + ls;
                    else
                        ls = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString();
                }
                else if (dspMCA != 0)
                    ls = "";
                SizeF strLen2 = _g.MeasureString(ls, g_fntX);
                int pi_AntennaWidth1 = (int)strLen2.Width;

                int posy1 = posy + 8;
                // An empty label keeps the earlier MCA measurement, so the line height is never
                // taken from an empty string.
                if (ls != "")
                    strLen = _g.MeasureString(ls, g_fntX);

                int pi_Ha1 = (int)strLen.Height;
                string ls_Wire = "";

                int dspCable = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString());
                if (dspCable == 0)
                    ls_Wire = gLst_WrngOutrs[i]["Cable_Size"].ToString();

                int pi_h = posy1 + pi_Ha1;

                // A cable size of 7 characters or more is split after the seventh character onto a
                // second line, which adds one text height to pi_h.
                if (ls_Wire.Length < 7)
                {
                    ls = ls_Wire;
                }

                else
                {
                    ls = ls_Wire.Substring(0, 7);
                    ls = ls_Wire.Substring(7);
                    pi_h += pi_Ha1;
                }
                ls = gs_L1L2L3N;

                int js = posy + Convert.ToInt32(strLen.Height);

                int ls2 = Convert.ToInt32(strLen.Height);
                ls = gLst_WrngOutrs[i]["PS"].ToString();
            }

            pi_DRHeight = gi_OutDrBiasY + gi_OutrBitwnX * rowCom + 75;
            // The height is rebuilt from the same base, then 60 is added per outdoor plus a final
            // gap of 20.
            pi_DRHeight = pi_DRHeight + (pi_Mangin * gi_OutdrNos) + 20;

            return pi_DRHeight;
        }

        /// <summary>
        /// Prepares RB units for drawing; it does nothing when g_RbUnit is null. It finds the
        /// outdoor's VRF_Index, resets each unit's drawing fields and recomputes NozzleNoEx from
        /// device size and the indoor model's Rer_TC. It then walks the indoor nodes in segment
        /// order to give each matching unit its Draw_Order, row and node name.
        /// </summary>
        public void Set_Wiring_Rb()
        {
            if (g_RbUnit == null)
                return;

            DataView dtViwSAInfo = new DataView(wd_SA_Info);
            DataView dtViw_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            string sCtrlName = "";
            string strSort = "SA_Segment, SA_Divide, CnectOrder ASC";
            get_SA_data_view(strSort, out dtViw_SA_Node, out dtViwSAInfo, out sCtrlName);
            if (dtViw_SA_Node == null)
                return;

            if (dtViwSAInfo.Count > 0)
                int.Parse(dtViwSAInfo[0]["SA_Type"].ToString());

            DataView dtView = new DataView(Utils._dstVRFNode.Tables[0]);
            // gs_OutdrIdx is put into the filter unquoted, so it must be numeric text. Without a
            // match, the VRF index stays "1".
            dtView.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor' AND Outdr_Index=" + gs_OutdrIdx;

            sCtrlName = "1";
            if (dtView.Count > 0)
                sCtrlName = dtView[0]["VRF_Index"].ToString();

            List<int> inNum = new List<int>();
            // Counts indoor nodes with controller ID 5 in segments 1 through 31, one list entry
            // per segment.
            for (int i = 1; i < 32; i++)
            {
                DataView dtView2 = new DataView(Utils._dstSA_Node.Tables[0]);
                dtView2.RowFilter = "VRF_Index=" + sCtrlName + " AND Series='" + Utils._Series.ToString()
                    + "' AND Outdr_Index=" + gs_OutdrIdx + " AND Node_Kind='Indoor' AND SA_Segment = " + i + " AND  CntrllrID=5";
                inNum.Add(dtView2.Count);
            }

            // 주의사항 : You should change the rule if you add a RB Product in the future.
            DataView dtviwIndrModel = CM.MakeDtView_Indoor(gs_OutdrIdx);

            // rbNo holds the RBinfo of the latest unit that is 0, above 1, or 1, and beRbNo holds
            // the one before it. Units with RBinfo -1 leave both unchanged.
            int rbNo = 0, beRbNo = 0, rbPip = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (i >= g_RbUnit.Length) break;

                // RBUnit Land의 초기값은 스케쥴 상의 RB 포트 갯수이지만 device unit이 4개 및 16개 일 경우 Land 갯수는 늘어나서 Drawing 되므로 초기값을 다시 설정해준다.
                int nozzleNo = g_RbUnit[i].NozzleNo;
                // Every field that later passes fill is cleared here, so values from an earlier
                // run cannot leak into this layout.
                g_RbUnit[i].NozzleNoEx = nozzleNo;
                g_RbUnit[i].NozzleLineDraw = 0;
                g_RbUnit[i].DrawIndoorCount = 0;
                g_RbUnit[i].SA_Segment = 0;
                g_RbUnit[i].SA_Divide = 0;
                g_RbUnit[i].Draw_Order = 0;
                g_RbUnit[i].RBNode_UName = "";
                g_RbUnit[i].Draw_Dan = 0;

                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo > 1)
                {
                    beRbNo = rbNo;
                    rbNo = g_RbUnit[i].RBinfo;
                }

                // When a unit with RBinfo 1 follows a -1 unit and the running head is larger than
                // DEVICE_UNIT2, the preceding unit's line count becomes (rbNo-1)*4. For example,
                // RBinfo 3 gives 8.
                if (g_RbUnit[i].RBinfo == 1)                      // 이전 RB4의 라인 갯수를 Device Unit에 따라 재계산 해 준다.
                {
                    if (i > 0 && rbNo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2 && g_RbUnit[i - 1].RBinfo == -1)
                    {
                        rbPip = (rbNo - 1) * 4;
                        g_RbUnit[i - 1].NozzleNoEx = rbPip;
                    }
                    beRbNo = rbNo;
                    rbNo = g_RbUnit[i].RBinfo;
                }

                if (rbNo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2)
                {
                    // The indoor model view is indexed by the unit index, so it needs at least as
                    // many rows as g_RbUnit. With Rer_TC from 8 up to under 18, an even nozzle
                    // rounds down to odd (6 gives 5). At 18 or more, a nozzle rounds down to the
                    // nearest value of the form 4k+1 (7 and 8 give 5, 5 stays 5).
                    double Differ_level = Convert.ToDouble(dtviwIndrModel[i]["Rer_TC"]);
                    if (Differ_level >= 8)
                    {
                        if (Differ_level < 18)
                        {
                            if (nozzleNo % 2 == 0)
                                g_RbUnit[i].NozzleNoEx = nozzleNo - 1;
                        }
                        else if (nozzleNo % 4 != 1)
                        {
                            int pip = nozzleNo % 4 == 0 ? 3 : nozzleNo % 4 - 1;
                            g_RbUnit[i].NozzleNoEx = nozzleNo - pip;
                        }
                    }

                    // When a new large head directly follows a -1 unit, the unit before it gets
                    // the previous head's line count, (beRbNo-1)*4.
                    if (i > 0 && beRbNo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2 && g_RbUnit[i].RBinfo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2 && g_RbUnit[i - 1].RBinfo == -1)
                    {
                        rbPip = (beRbNo - 1) * 4;
                        g_RbUnit[i - 1].NozzleNoEx = rbPip;
                    }
                }
            }

            // The last unit gets its line count from the final head in the same way, but only when
            // that count differs from its own NozzleNo.
            if (rbNo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2)
            {
                rbPip = (rbNo - 1) * 4;
                if (rbPip != g_RbUnit[g_RbUnit.Length - 1].NozzleNo)
                {
                    g_RbUnit[g_RbUnit.Length - 1].NozzleNoEx = rbPip;
                }
            }

            dtViw_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            // Only indoor nodes on controller ID 5 for this outdoor and VRF index are placed, in
            // segment, divide, then connect order.
            dtViw_SA_Node.RowFilter = "VRF_Index=" + sCtrlName + " AND Series='" + Utils._Series.ToString() + "' AND Outdr_Index=" + gs_OutdrIdx + " AND Node_Kind='Indoor' AND  CntrllrID=5";
            dtViw_SA_Node.Sort = "SA_Segment, SA_Divide, CnectOrder ASC";

            int draw_Order = 0;
            // draw_Order is a running slot counter. For each node it advances past the converter
            // slots before the unit, the unit itself, and the converter slots after it. Only the
            // first unit with a matching CnectOrder is placed.
            for (int i = 0; i < dtViw_SA_Node.Count; i++)             // Indoor만 구분한 Node인 dtViw_SA_Node을 기준으로 Draw_Order의 순서를 정하여 재계산 한다.
            {
                for (int j = 0; j < g_RbUnit.Length; j++)
                {
                    if (j >= g_RbUnit.Length) break;
                    if (int.Parse(dtViw_SA_Node[i]["CnectOrder"].ToString()) == g_RbUnit[j].CnectOrder)             // 현재 받은 g_RbUnit에 dtViw_SA_Node의 CnectOrder의 Indoor가 같으면 아래 Data 수행
                    {
                        int segment = int.Parse(dtViw_SA_Node[i]["SA_Segment"].ToString());
                        // SA_Divide는 안씀
                        int divider = int.Parse(dtViw_SA_Node[i]["SA_Divide"].ToString());

                        g_RbUnit[j].SA_Segment = segment;

                        // 계산을 위해 Before값 먼저 뽑기
                        int before = 0, after = 0;
                        // With bDraw false, draw_CtrlCnvt only counts the indoor converters before
                        // and after this unit; nothing is drawn.
                        draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), (int)eum_DEVICE_KIND.RB, g_RbUnit[j].Draw_Order, g_RbUnit[j].CnectOrder, false, out before, out after);
                        draw_Order += before;

                        if (g_RbUnit[j].RBinfo > 1)
                        {
                            // A unit larger than DEVICE_UNIT2 never starts in a row's last column.
                            // With gi_IndrDrawMax 8, order 7 becomes 8, so Draw_Dan is 1.
                            if (g_RbUnit[j].RBinfo > (int)eum_DEVICE_TYPE.DEVICE_UNIT2 && draw_Order % gi_IndrDrawMax == (gi_IndrDrawMax - 1))
                                draw_Order++;
                        }
                        g_RbUnit[j].Draw_Order = draw_Order;
                        g_RbUnit[j].RBNode_UName = dtViw_SA_Node[i]["Node_Uname"].ToString();
                        g_RbUnit[j].Draw_Dan = draw_Order / gi_IndrDrawMax;

                        // The counts are taken again so that after can be added. The extra
                        // increment then accounts for the unit's own slot.
                        draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), (int)eum_DEVICE_KIND.RB, g_RbUnit[j].Draw_Order, g_RbUnit[j].CnectOrder, false, out before, out after);
                        draw_Order += after;
                        draw_Order++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the RB units. A first pass turns Draw_Order into RBDrawIndex and counts the nozzle
        /// lines of each head unit in RBNozzleNos. A second pass walks the SA nodes: for each head
        /// RB node it draws converters and the unit, and fills PipeDiameter, CableSize, Breaker and
        /// PS.
        /// </summary>
        public void draw_Wiring_Rb()
        {
            DataView dtView_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dtViwSAInfo = new DataView(wd_SA_Info);
            string sCtrlName = "";
            string strSort = "SA_Segment, SA_Divide, CnectOrder ASC";
            get_SA_data_view(strSort, out dtView_SA_Node, out dtViwSAInfo, out sCtrlName);
            if (dtView_SA_Node == null)
                return;

            int SA_Type = 1;
            if (dtViwSAInfo.Count > 0)
                SA_Type = int.Parse(dtViwSAInfo[0]["SA_Type"].ToString());

            int jumpCnt = 1;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (i >= g_RbUnit.Length) break;

                int draw_Order = g_RbUnit[i].Draw_Order;

                int gi_RB_1_A = 1;
                // Head units (RBinfo 0 or above 1) are drawn at their Draw_Order. Other units get
                // RBDrawIndex -1 and take the last head's line count.
                if ((g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo > 1))
                {
                    g_RbUnit[i].RBDrawIndex = draw_Order;
                    g_RbUnit[i].Draw_Order = draw_Order;
                    draw_Order++;

                    if (g_RbUnit[i].RBinfo > 1)
                    {
                        gi_RB_1_A = 1;
                        int rbNozzle = g_RbUnit[i].NozzleNo;
                        // Counts following -1 units until another kind or a zero NozzleNo appears.
                        // Each follower repeating the previous NozzleNo is hidden. For example, a
                        // head with NozzleNo 1 followed by 1, 2, 2 gives a count of 4, and the
                        // first and third followers are hidden.
                        for (int j = i + 1; j < g_RbUnit.Length; j++)
                        {
                            if (g_RbUnit[j].RBinfo != -1 || g_RbUnit[j].NozzleNo == 0)
                                break;
                            gi_RB_1_A++;
                            if (g_RbUnit[j].NozzleNo == rbNozzle)
                            {
                                rbNozzle = g_RbUnit[j].NozzleNo;
                                g_RbUnit[j].NozzleNoEx = 0;               // NozzleNo에 Gateway HR Pip의 갯수를 Device Unit의 갯수에 따라 재설정하기 전에 음수처리한다.
                                g_RbUnit[j].RBDrawIndex = -1;             // 선으로 그리지 않겠다.
                            }
                            else
                                rbNozzle = g_RbUnit[j].NozzleNo;
                        }
                        jumpCnt = gi_RB_1_A;
                    }
                    else
                    {
                        // A single-port head (RBinfo 0) always has one line.
                        jumpCnt = 1;
                        g_RbUnit[i].NozzleNoEx = 1;
                    }
                }
                else
                {
                    g_RbUnit[i].RBDrawIndex = -1;               // 선으로 그리지 않겠다.
                    g_RbUnit[i].Draw_Order = draw_Order;
                    draw_Order++;
                    gi_RB_1_A = jumpCnt;
                }

                g_RbUnit[i].RBNozzleNos = gi_RB_1_A;
            }

            int outDri = 0, sideDri = 0;
            int goNum = 0;

            int jumpCnt2 = 0;

            // Goes through SA nodes in sorted order and stops once the node index reaches the unit
            // count. goNum follows the same break rule as in draw_Wiring_TotalPowerLine, so both
            // passes place units in the same slots.
            for (int i = 0; i < dtView_SA_Node.Count; i++)
            {
                if (i >= g_RbUnit.Length) break;

                if (check_SA_Draw(dtView_SA_Node, gs_OutdrIdx, 0, dtView_SA_Node[i]["CnectOrder"].ToString(), i, SA_Type, out outDri, out sideDri))
                {
                    switch (SA_Type)
                    {
                        case 1:             // only Outdoor
                            goNum++;
                            break;
                        case 2:             // SA Drawing For several outdoors
                        case 3:             // Only SA Drawing
                            if (jumpCnt2 >= 1)
                            {
                                goNum++;
                            }
                            break;
                    }
                    jumpCnt2++;
                }

                DataView dtView3 = new DataView(Utils._dstSA_Node.Tables[0]);
                // Looks for an RB node (R1, R4, R8 or R12) at this node's connect order; nodes
                // without one are skipped.
                dtView3.RowFilter = "VRF_Index=" + sCtrlName + " AND Series='" + Utils._Series.ToString() +
                    "' AND Outdr_Index=" + gs_OutdrIdx + " AND (Node_Kind='R1' OR Node_Kind='R4' OR Node_Kind='R8' OR Node_Kind='R12') AND CntrllrID=5 AND CnectOrder=" + dtView_SA_Node[i]["CnectOrder"].ToString();
                dtView3.Sort = "SA_Segment, SA_Divide, Node_Index ASC";

                if (dtView3.Count == 0)
                    continue;

                int inNum = 0;

                string sConOrder = dtView3[0]["CnectOrder"].ToString();
                string node_name = dtView3[0]["Node_Uname"].ToString();

                string checkConOrder = dtView3[0]["CnectOrder"].ToString();

                inNum = int.Parse(sConOrder) - 1;               // PipeUnit의 Index를 찾기 위해서..

                if (g_RbUnit[inNum].RBinfo == 0 || g_RbUnit[inNum].RBinfo > 1)
                {
                    int before, after;
                    // Before값 (제어선 변환기 재계산)
                    draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), (int)eum_DEVICE_KIND.RB, g_RbUnit[inNum].Draw_Order, g_RbUnit[inNum].CnectOrder, true, out before, out after);

                    _PipeDia pipeDaiaRc = default(_PipeDia);

                    bool bCheckResultDt = true;
                    // When draw_RbUnit reports failure, the model name is cleared and RbModel is
                    // marked TYPE_ERROR. draw_Wiring_TotalPowerLine checks that mark and skips
                    // this unit's power line.
                    pipeDaiaRc.SP_Model = draw_RbUnit(g_RbUnit[inNum].RBinfo, inNum, checkConOrder, goNum, out bCheckResultDt);
                    if (!bCheckResultDt)
                    {
                        pipeDaiaRc.SP_Model = "";
                        g_RbUnit[inNum].RbModel = (int)eum_ERROR_VALUE.TYPE_ERROR;
                    }

                    g_RbUnit[inNum].PipeDiameter = pipeDaiaRc;

                    // The lookup key is the line count: RBinfo 0 gives "1" and RBinfo 3 gives "8".
                    // When no power row matches, cable, breaker and PS keep their previous values.
                    int pi_JumpCount = g_RbUnit[inNum].RBinfo == 0 ? 1 : (g_RbUnit[inNum].RBinfo - 1) * 4;
                    string beWork = string.Format("{0}", pi_JumpCount);
                    DataRow drow = CFW.get_Wiring_Project_Power((int)eum_PIPING_WORK.RBCONTROLLER, Utils._Series, beWork, g_RbUnit[inNum].RbModel.ToString());
                    if (drow != null)
                    {
                        g_RbUnit[inNum].CableSize = drow["Cable_Size"].ToString();
                        g_RbUnit[inNum].Breaker = drow["MFA"].ToString();
                        g_RbUnit[inNum].PS = drow["PS"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Finds this outdoor's gateway row (Outdr_Type above 0) at pi_CnectOrder in dTbl_D_SA_Node
        /// and returns false if there is none. pi_Before and pi_After count indoor rows at that
        /// connect order with smaller or larger Node_Index. When bDraw is true, it also draws those
        /// converters with draw_AddController.
        /// </summary>
        private bool draw_CtrlCnvt(int pi_OutdoorIndex, int pi_HrFLag, int pi_DrawOrder, int pi_CnectOrder, bool bDraw, out int pi_Before, out int pi_After)
        {
            pi_Before = pi_After = 0;

            int mod = 0, pi_JumpCount2 = 0;

            DataView dtview_SA_Node = new DataView(dTbl_D_SA_Node);

            dtview_SA_Node.RowFilter = string.Format("Outdr_Index={0} AND Outdr_Type>0 AND CnectOrder={1}", pi_OutdoorIndex, pi_CnectOrder);
            if (dtview_SA_Node.Count == 0)
            {
                return false;
            }

            int pi_Seqno = Convert.ToInt32(dtview_SA_Node[0]["SA_Seqno"]);
            int pi_Segment = Convert.ToInt32(dtview_SA_Node[0]["SA_Segment"]);
            int pi_Divide = Convert.ToInt32(dtview_SA_Node[0]["SA_Divide"]);
            int pi_NodeIndex = Convert.ToInt32(dtview_SA_Node[0]["Node_Index"]);

            // 게이트웨이와 연결된 실내기에 대소관계 체크
            dtview_SA_Node.RowFilter = string.Format("Outdr_Index={0} AND Outdr_Type=0 AND CnectOrder={1} AND Node_Index<{2}", pi_OutdoorIndex, pi_CnectOrder, pi_NodeIndex);
            pi_Before = dtview_SA_Node.Count;

            // In a divided segment, if the row one sequence number back has connect order 0, one
            // extra slot is counted before the unit. In draw mode a signal-amp row is built and
            // drawn in that slot. Either way the method returns early, so pi_After stays 0.
            if (pi_Divide > 0)
            {
                dtview_SA_Node.RowFilter = string.Format("SA_Seqno={0} AND SA_Segment={1} AND SA_Divide={2} AND Outdr_Index={3}", pi_Seqno - 1, pi_Segment, pi_Divide, pi_OutdoorIndex);

                if (dtview_SA_Node.Count > 0 && Convert.ToInt32(dtview_SA_Node[0]["CnectOrder"]) == 0)
                {
                    if (bDraw == false)
                    {
                        pi_Before++;
                        return true;
                    }

                    DataRow Node_lnKind = dTbl_D_SA_Node.NewRow();
                    getSignalAmp(pi_OutdoorIndex, Node_lnKind, false);

                    DataView dtView = new DataView(wd_SA_Info);
                    if (dtView.Count > 0)
                    {
                        Node_lnKind["Node_Name_F"] = dtView[0]["CtrName_F"].ToString();
                        Node_lnKind["Node_Name_G"] = dtView[0]["CtrName_G"].ToString();
                    }

                    // The signal amp is placed by connect order alone. For example, CnectOrder 10
                    // with gi_IndrDrawMax 8 gives column 1 in row 1.
                    mod = (pi_CnectOrder - 1) % gi_IndrDrawMax;
                    pi_JumpCount2 = (pi_CnectOrder - 1) / gi_IndrDrawMax;

                    int pi_BeforX = gi_OutDrBiasX + mod * gi_IndrBitwn_X;
                    // With the flag equal to eum_Tab_Hr.None the indoor row geometry is used;
                    // otherwise the RB row geometry is used. Both add gi_SpltHeight1.
                    int pi_BeforY = pi_HrFLag == (int)eum_Tab_Hr.None ? gi_Indr_BiasY + pi_JumpCount2 * gi_IndrBitwn_Y + gi_SpltHeight1 : gi_RB_BiasY + pi_JumpCount2 * gi_RB_Bitwn_Y + gi_SpltHeight1;

                    draw_AddController(Node_lnKind, (int)eum_Line_Width.Width1, pi_BeforX, pi_BeforY, pi_BeforX, pi_BeforY, -1, -1, 53, true, true, "Outdoor");

                    pi_Before++;
                    return true;
                }
            }

            // 게이트웨이와 연결된 실내기에 대소관계 체크
            dtview_SA_Node.RowFilter = string.Format("Outdr_Index={0} AND Outdr_Type=0 AND CnectOrder={1} AND Node_Index>{2}", pi_OutdoorIndex, pi_CnectOrder, pi_NodeIndex);
            pi_After = dtview_SA_Node.Count;

            if (bDraw == false)
                return true;

            // When rows exist before the gateway, only those are drawn. The rows after it are
            // drawn only when there are none before.
            if (pi_Before > 0)
                dtview_SA_Node.RowFilter = string.Format("Outdr_Index={0} AND Outdr_Type=0 AND CnectOrder={1} AND Node_Index<{2}", pi_OutdoorIndex, pi_CnectOrder, pi_NodeIndex);

            for (int j = 0; j < dtview_SA_Node.Count; j++)
            {
                if (pi_Before > 0)
                {
                    // Rows before the gateway are placed by Node_Index offset by Door2. Rows after
                    // it are placed by connect order plus their position in the view.
                    mod = (Convert.ToInt32(dtview_SA_Node[j]["Node_Index"]) - (int)eum_Doorway.Door2) % gi_IndrDrawMax;
                    pi_JumpCount2 = (Convert.ToInt32(dtview_SA_Node[j]["Node_Index"]) - (int)eum_Doorway.Door2) / gi_IndrDrawMax;
                }
                else
                {
                    mod = (Convert.ToInt32(dtview_SA_Node[j]["CnectOrder"]) + j) % gi_IndrDrawMax;
                    pi_JumpCount2 = (Convert.ToInt32(dtview_SA_Node[j]["CnectOrder"]) + j) / gi_IndrDrawMax;
                }

                int pi_BeforX = gi_OutDrBiasX + mod * gi_IndrBitwn_X;
                int pi_BeforY = pi_HrFLag == (int)eum_Tab_Hr.None ? gi_Indr_BiasY + pi_JumpCount2 * gi_IndrBitwn_Y + gi_SpltHeight1 : gi_RB_BiasY + pi_JumpCount2 * gi_RB_Bitwn_Y + gi_SpltHeight1;

                draw_AddController(dtview_SA_Node[j].Row, (int)eum_Line_Width.Width1, pi_BeforX, pi_BeforY, pi_BeforX, pi_BeforY, -1, -1, 53, true, true, "Outdoor");
            }
            return true;
        }

        /// <summary>
        /// Returns the text after the pi_checkPos-th match of ps_search, up to the next match or
        /// the end of the string. The text starts one character after the match's start. For
        /// example, "a,b,c" with "," gives "b" at position 1 and "c" at position 2. No match gives
        /// "". A position past the last match leaves pi_BeforeA at 0, so the result is the text
        /// from index 1 on.
        /// </summary>
        private string getString(string ps_string, string ps_search, int pi_checkPos)
        {
            string rtnString;

            rtnString = "";
            int pi_a = ps_string.IndexOf(ps_search);
            int pi_BeforeA = 0;
            int pi_SeqNo = 0;
            bool bCheck = false;
            while (pi_a >= 0)
            {
                pi_SeqNo++;
                if (pi_SeqNo >= pi_checkPos)
                {
                    pi_BeforeA = pi_a;
                    bCheck = true;
                }
                int li_a = pi_a + ps_search.Length;
                if (li_a < ps_string.Length)
                {
                    pi_a = ps_string.IndexOf(ps_search, li_a);

                    if (pi_a == -1)
                    {
                        int pl_a = pi_BeforeA;
                        rtnString = ps_string.Substring(pl_a + 1, ps_string.Length - pl_a - 1);
                        break;
                    }
                    else
                    {
                        if (bCheck)
                        {
                            int pl_x1 = pi_BeforeA;
                            int pl_x2 = pi_a - pl_x1;
                            rtnString = ps_string.Substring(pl_x1 + 1, pl_x2 - 1);
                            break;
                        }
                    }
                }
                else
                {
                    int pl_a = pi_BeforeA;
                    rtnString = ps_string.Substring(pl_a + 1, ps_string.Length - pl_a - 1);
                    break;
                }
            }

            return rtnString;
        }

        /// <summary>
        /// A single RB unit uses gi_Rbheight. Larger units stack three heights with gaps of 5, so a
        /// height of 40 gives (40+5)*3-5 = 130.
        /// </summary>
        private int get_RbHeight(int pi_Rbinfo)
        {
            int rtnHei = gi_Rbheight;
            if (pi_Rbinfo > 1)
            {
                rtnHei = (gi_Rbheight + 5) * 3 - 5;
            }

            return rtnHei;
        }
    }
}
