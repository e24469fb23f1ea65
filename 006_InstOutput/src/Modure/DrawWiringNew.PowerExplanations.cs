/*
 * Draws the wiring and power-line parts of an air-conditioning system diagram through the DXF_*
 * helpers of this partial class, using shared layout fields (gi_*), the unit array g_IndrUnit and
 * display flags in project row 0. draw_Wiring draws each indoor group's remote-controller wiring
 * in blue or red after counting and checking the controllers, and leaves an error code in
 * gi_WrngErr; it then draws the outdoor power, H1H2 and contact lines.
 * draw_Wiring_PowerLine_ExcptHR places one power line per indoor row on a grid shifted by SA/CS
 * slots, labels it by the display flags and sums MCA for an optional total.
 * draw_Wiring_PowerLine_SN draws the single-outdoor layout and its labels, then calls
 * Power_Line_explanation, which picks a legend routine by series and WiringPline flag.
 * gb_IncludeDXK is set in ExcptHR and read by the legend routines, so ExcptHR has to run first for
 * entry 948 to be appended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using Inst_Output.CustomTool;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region public fuction
        /// <summary>
        /// Draws indoor group wiring, standalone controller wiring and outdoor lines in that order;
        /// a red pen marks a group that failed a check, and gi_WrngErr keeps the code of the last
        /// failing check met in this order (-1 when none failed).
        /// </summary>
        public void draw_Wiring()
        {
            // Runs before any line is drawn, so every draw below uses the width it leaves behind.
            Calc_DaishiWidth();

            // Reset on every call; each failing check below overwrites it, so a later group's code
            // replaces an earlier one.
            gi_WrngErr = -1;
            Pen piColor1;
            int RcNos;
            int RcKind;

            //Indoor Unit Wireing
            foreach (WireGroup li_WiredGroup in g_WiredGroup)
            {
                // Groups whose WireDan is 0 or negative are not drawn at all.
                if (li_WiredGroup.WireDan > 0)
                {
                    RcKind = 0;
                    piColor1 = Bluepen[1];
                    // Snapshot of the error code at the start of this group; the -898 test below
                    // compares against it, so it only fires when neither -611 nor -610 was set for
                    // this group.
                    int li_GrWrngErr = gi_WrngErr;
                    RcNos = get_RCGrRCNos(li_WiredGroup.RCGr);
                    // A group with no controllers is an error unless Is_RCGrDXKOne accepts it or
                    // the no-controller permit is on.
                    if (RcNos == 0)
                    {
                        if (!Is_RCGrDXKOne(li_WiredGroup) && gb_NoRc_Permit == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -611;
                        }
                    }
                    // Also returns the controller kind through RcKind; when the group mixes kinds
                    // the count limit below is skipped and -610 is recorded.
                    if (Is_RCGr_MultipleKind(li_WiredGroup.RCGr, out RcKind))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    else
                    {
                        // Limit is 2 controllers, or 4 when the kind is 2; for example 3
                        // controllers of kind 2 pass, while 3 of kind 1 turn the pen red without
                        // changing gi_WrngErr.
                        gi_RCMaxNos = 2;
                        if (RcKind == 2)
                        {   //6대 이상이 있는 경우 4대까지 허용
                            gi_RCMaxNos = 4;
                        }
                        if (RcNos > gi_RCMaxNos)
                        {
                            piColor1 = Redepen[1];
                        }

                        //OAU는 배선된 RCContrl이 없다. 그러나 매치가 안되는 경우는 없도록 
                        if (gi_WrngErr == li_GrWrngErr && Is_Mixed_OAU(li_WiredGroup.RCGr) == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -898;
                        }
                    }

                    // RCGr is 1-based: group 1 maps to index 0; groups whose index falls outside
                    // g_IndrUnit are skipped, and the dan value comes from that indoor unit, not
                    // from the group.
                    int ji_IdrLogicIdx = li_WiredGroup.RCGr - 1;  
                    if (ji_IdrLogicIdx >= 0 && g_IndrUnit.Length > ji_IdrLogicIdx)
                    {
                        draw_eachWiring(ji_IdrLogicIdx, piColor1, g_IndrUnit[ji_IdrLogicIdx].WireDan, true);
                    }  


                }
            }


            //Individual XK RC배선
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    // Units with group 0 get a blue controller wire first; the same wire is drawn
                    // again below with the checked pen, which may be red.
                    draw_eachRCWire(i, Bluepen[1]);
                }

                piColor1 = Bluepen[1];
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    // The unit is flagged -611 only when both RcType slots are 0, its INDR_Type is
                    // neither 30001 nor 30002, its FutureFlag is 0 and the no-controller permit is
                    // off.
                    if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0
                     & ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30001
                     & ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30002
                     & g_IndrUnit[i].FutureFlag == 0 && gb_NoRc_Permit == false)
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // A single unit mixing controller kinds gets -610, which wins over -611
                    // because it is assigned later.
                    if (Is_RCGr_MultipleKind_OneIndoor(i))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }


                    draw_eachRCWire(i, piColor1);
                }
            }


            //ODU Power Wire
            int li_INDRMca = gi_OutDrBiasX - gi_LnBiasX;
            // Power lines are green, or dashed blue when gi_drawType is 1.
            Pen ai_pw_pen = Greenpen[1];
            if (gi_drawType == 1)
            {
                ai_pw_pen = dashBluPen;
            }

            // Unit 0 never gets draw_eachOntdr_PwLine; H1H2 lines appear only with two or more
            // outdoor units, e.g. 3 units give power lines for 1 and 2 and H1H2 for 0, 1 and 2,
            // while a single unit gets neither.
            for (int i = 0; i < gi_OutdrNos; i++)
            {
                if (i != 0)
                {
                    draw_eachOntdr_PwLine(i, li_INDRMca, ai_pw_pen);
                }

                if (gi_OutdrNos != 1)
                {
                    draw_Outdr_H1H2(i, li_INDRMca);
                }
            }

            // 무전압접점 신호선
            draw_Outdoor2Indoor(ai_pw_pen);
        }

        /// <summary>
        /// Draws one vertical power line with breaker/MCA and voltage/cable labels for each indoor
        /// row in SA order, adds lines for SA/CS partner slots, and sums MCA of every unit whose
        /// FutureFlag is 0.
        /// </summary>
        public void draw_Wiring_PowerLine_ExcptHR()
        {
            /* 작동전류 총합 */
            double MCA = 0;
            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            SizeF draw_sz = new SizeF();
            int indrTotalRB = get_RB_UnitCount();
            // With the V2 series and no RB units, indoor rows start at the RB vertical bias
            // instead of the indoor one.
            if (Utils._Series == enm_Series.V2.ToString() && indrTotalRB == 0)
            {
                gi_Indr_BiasY = gi_RB_BiasY;
            }


            DataView dtView = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dtViwCS = new DataView(wd_SA_Info);
            string ors_Filter = "SA_Segment, SA_Divide, CnectOrder ASC";
            string ors_Orderby;

            // Cleared here so only units met in this pass can turn it on for the legend routines.
            gb_IncludeDXK = false;

            // Fills both views and the order string; when the SA node view comes back null nothing
            // is drawn and the MCA total is not drawn either.
            get_SA_data_view(ors_Filter, out dtView, out dtViwCS, out ors_Orderby);

            if (dtView == null)
            {
                return;
            }

            // SA type defaults to 1 when there is no SA info row; otherwise int.Parse of the first
            // row's SA_Type throws on non-numeric text.
            int li_SA_Type = 1;
            if (dtViwCS.Count > 0)
            {
                li_SA_Type = int.Parse(dtViwCS[0]["SA_Type"].ToString());
            }


            int pi_ShiftCnt = 0;  //SA, CS 대상 실내기는 옮겨 그림
            int x_addSA_Cnt = 0;
            int y_addSA_Cnt = 0;
            int x_addSA_Cnt2 = 0;
            // The same index i is used for dtView, dtViwIndoor and g_IndrUnit, so the three are
            // expected to hold the same rows in the same order.
            for (int i = 0;i<=dtView.Count-1;i++)
            {
                //SA,CS 주제어에 속한 IDU는 한칸 오른쪽으로 이동해서 그린다.
                if (check_SA_Draw(dtView, gs_OutdrIdx, 0, dtView[i]["CnectOrder"].ToString(), i, li_SA_Type, out x_addSA_Cnt, out y_addSA_Cnt)==true)
                {
                    // Type 1 shifts every matched unit one slot right; types 2 and 3 shift all but
                    // the first matched unit, e.g. three matched CS rows add 0, 1 and 1, a total
                    // shift of 2.
                    switch (li_SA_Type)
                    {
                        case 1:       // SA Control 주제어 dot kind check
                            {
                                pi_ShiftCnt += 1;
                                break;
                            }
                        case 2: //CS                        
                            {
                                if (x_addSA_Cnt2 > 0)
                                    pi_ShiftCnt += 1;
                                break;
                            }
                        case 3:
                            {
                                if (x_addSA_Cnt2 > 0)
                                    pi_ShiftCnt += 1;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // Counts matched rows so the CS/type-3 cases can tell the first match from
                    // later ones.
                    x_addSA_Cnt2 += 1;
                }

                // INDR_Type 30001 or 30002 on any row turns on gb_IncludeDXK, which adds entry 948
                // to the outdoor legend text.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dtViwIndoor[i]["INDR_Type"].ToString())==30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dtViwIndoor[i]["INDR_Type"].ToString())==30002)
                {
                    gb_IncludeDXK = true;
                }

                // Slot = i + shift, laid out row by row gi_IndrDrawMax wide; with width 8, i = 6
                // and shift 3 the slot is 9, i.e. column 1 of row 1. gi_IndrDrawMax must not be 0.
                int indrposX = (i + pi_ShiftCnt) % gi_IndrDrawMax;
                int indrposY = (i + pi_ShiftCnt) / gi_IndrDrawMax;
                int lpX = gi_OutDrBiasX + indrposX * gi_IndrBitwn_X;
                int lpY = 0;
                // Row pitch is the RB pitch when any RB unit exists, otherwise the indoor pitch.
                if (indrTotalRB > 0)
                {
                    lpY = gi_Indr_BiasY + indrposY * gi_RB_Bitwn_Y;
                }
                else
                {
                    lpY = gi_Indr_BiasY + indrposY * gi_IndrBitwn_Y;
                }
                // Unit data (MCA, breaker, cable) is read through this index, which can differ
                // from the row position i.
                int indrIdx = g_IndrUnit[i].index;

                // The line starts 20 below the indoor power bias and is 20 shorter, so its bottom
                // stays at lpY - gi_PW_IndrBiasY + gi_PW_IndrHeight.
                x1 = lpX + gi_PW_BiasX;
                y1 = lpY - gi_PW_IndrBiasY+20;
                x2 = x1;
                y2 = y1 + gi_PW_IndrHeight-20;

                //배관공사 IDU 제외
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0)
                {
                    //전원선
                    DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                    // Only units with FutureFlag 0 reach this point, so the total excludes future
                    // units.
                    MCA += g_IndrUnit[indrIdx].MCA;               
                    // Two decimals plus the enum name, e.g. MCA 0.5 gives "0.50A".
                    string OperMca = g_IndrUnit[indrIdx].MCA.ToString("0.00") + eum_Amp.A.ToString();
                    string strDisp = "";

                    // A flag value of 0 means show. With WiringPline 0 only MCA can appear;
                    // otherwise breaker 20 and MCA 0.5 give "20A/0.50A" when both flags are 0,
                    // "20A" with only breaker, "0.50A" with only MCA, and nothing when both are
                    // off. No project row leaves the label empty.
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            strDisp = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            {
                                strDisp = OperMca;
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strDisp = g_IndrUnit[indrIdx].Breaker + eum_Amp.A.ToString() + "/" + OperMca;
                                }
                                else {
                                    strDisp = g_IndrUnit[indrIdx].Breaker + eum_Amp.A.ToString();
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strDisp = OperMca;
                                }
                                else
                                {
                                    strDisp = "";
                                }
                            }
                        }
                    }
                    // Looks the unit up by series and INDR_Index; an air handling unit gets no
                    // current label, and a lookup with no match is treated as not an air handling
                    // unit.
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(Utils._Series), g_IndrUnit[indrIdx].INDR_Index);
                    if (dView_D_Indoor.Count == 0 ? false : IsAirHandlingUnit(dView_D_Indoor[0]))
                    {
                        strDisp = "";
                    }

                    // The current label sits directly above the top of the line, raised by its own
                    // measured height.
                    draw_sz = _g.MeasureString(strDisp, g_fntX);
                    int lpX2 = x1;
                    int lpY2 = y1 - (int)draw_sz.Height;
                    DXF_MLTEXT_COLOR(strDisp, g_fntX, g_Brush, lpX2, lpY2, 4);

                    // Second label: with WiringPline 0 only the cable size; otherwise voltage and
                    // cable joined by "/", either one alone, or nothing, following dsp_Voltage and
                    // dsp_Cable.
                    strDisp = "";
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            strDisp = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                strDisp = g_IndrUnit[indrIdx].CableSize;
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    strDisp = g_IndrUnit[indrIdx].PS + "/" + g_IndrUnit[indrIdx].CableSize;
                                }
                                else {
                                    strDisp = g_IndrUnit[indrIdx].PS;
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    strDisp = g_IndrUnit[indrIdx].CableSize;
                                }
                                else
                                {
                                    strDisp = "";
                                }
                            }
                        }
                    }
                    lpY2 = y1 + 2;
                    draw_sz = _g.MeasureString(strDisp, g_fntX);
                    // The voltage/cable label starts at the current label's x moved right by its
                    // own measured width less 2, at the same height above the line.
                    lpX2 = lpX2 + (int)(draw_sz.Width) - 2;
                    lpY2 = y1 - (int)(draw_sz.Height);
                    DXF_MLTEXT_COLOR(strDisp, g_fntX, g_Brush, lpX2, lpY2, 4);

                    int pi_addSA_Cnt = 0;
                    int pi_addCS_Cnt = 0;
                    // The connect order is passed as both start and end; when this row heads SA or
                    // CS partners, their counts come back and each partner slot gets its own power
                    // line. Convert.ToInt32 throws if gs_OutdrIdx is not numeric.
                    if (draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), 1,Convert.ToInt32(dtView[i]["CnectOrder"]),Convert.ToInt32(dtView[i]["CnectOrder"]),false, out pi_addSA_Cnt, out pi_addCS_Cnt)==true)
                    {
                        // SA_cnt 만큼 뒤로 수정
                        for (int k = 0; k < pi_addSA_Cnt; k++)   //하나 또는 두개까지
                        {
                            // SA partner slots are counted back from i without the running shift,
                            // e.g. i = 5 with 2 partners gives slots 3 and 4; these lines always
                            // use the indoor row pitch and the RB bias, split height and RB line
                            // height.
                            indrposX = (i - pi_addSA_Cnt + k) % gi_IndrDrawMax;
                            indrposY = (i - pi_addSA_Cnt + k) / gi_IndrDrawMax;
                            lpX = gi_OutDrBiasX + indrposX * gi_IndrBitwn_X;
                            lpY = gi_Indr_BiasY + indrposY * gi_IndrBitwn_Y;

                            x1 = lpX + gi_PW_BiasX;
                            y1 = lpY - gi_PW_RbBiasY + gi_SpltHeight1;
                            x2 = x1;
                            y2 = y1 + gi_PW_RbHeight;
                            //전원선
                            DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                        }
                        // The SA group's slots push the following rows right, as the unit
                        // drawing places them; every row still gets its own power line.
                        pi_ShiftCnt += pi_addSA_Cnt;

                        for (int k = 0; k < pi_addCS_Cnt; k++)   //하나 또는 두개까지
                        {
                            // CS partners sit after the current row, hence i + k + 1.
                            indrposX = (i + k + 1) % gi_IndrDrawMax;
                            indrposY = (i + k + 1) / gi_IndrDrawMax;
                            lpX = gi_OutDrBiasX + indrposX * gi_IndrBitwn_X;
                            lpY = gi_Indr_BiasY + indrposY * gi_IndrBitwn_Y;

                            x1 = lpX + gi_PW_BiasX;
                            y1 = lpY - gi_PW_RbBiasY + gi_SpltHeight1;
                            x2 = x1;
                            y2 = y1 + gi_PW_RbHeight;
                            //전원선
                            DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                        }
                        // The CS slots push the following rows right the same way.
                        pi_ShiftCnt += pi_addCS_Cnt;

                    }

                }
            }



            // The MCA total is drawn only for wiring format 2.
            if (Utils._DXF_wiring_format == 2)
            {
                draw_TotalPower(MCA);
            }
        }

        /// <summary>
        /// Draws the single-outdoor layout: dashed links between indoor rows, the outdoor-to-indoor
        /// connector, labels from the two parameters, the first indoor unit's MCA and cable, the
        /// outdoor breaker/MCA, cable and PS text, and finally the power-line legend below the
        /// outdoor stack.
        /// </summary>
        public void draw_Wiring_PowerLine_SN(string ps_Otr123, string ps_OtrParam1)
        {
            int x1;
            int x2;
            int y1;
            int y2;
            SizeF draw_sz = new SizeF();
            x1 = 0;
            x2 = 0;

            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                y1 = gi_OutDrBiasY + gi_OutdrHeight / 2;
                int lpX = gi_BiasX + gi_BiasIndrX;
                x1 = lpX - gi_LnBiasX;
                y2 = gi_BiasY + gi_PHeight * i;


                // Rows after the first get a three-segment dashed path only when gi_HrFlag is not
                // 1; x2 is reused here for y values.
                if (gi_HrFlag != 1)
                {
                    if (i != 0)
                    {
                        // The rises add to one row height: with y1 100, gi_PHeight 60, gi_LnBiasY
                        // 10 and i = 2 the y values go 220, 210, 170, 160, ending at y1 + 60 × 1,
                        // the level of the row above.
                        y2 = y1 + gi_PHeight * i;
                        x2 = y2 - gi_LnBiasY;
                        DXF_SignalLine(dashBluPen, lpX, y2, x1, x2);
                        y2 = x2 - (gi_PHeight - gi_LnBiasY * 2);
                        DXF_SignalLine(dashBluPen, x1, x2, x1, y2);
                        x2 = y2 - gi_LnBiasY;
                        DXF_SignalLine(dashBluPen, x1, y2, lpX, x2);
                    }
                }

            }

            //옥외기 전원선, 제어선 합선을 위해 실내기 -> 실외기 연결
            x1 = gi_OutDrBiasX + gi_OutdrWidth;
            x2 = gi_BiasX + gi_BiasIndrX;
            y1 = gi_OutDrBiasY + gi_OutdrHeight / 2;
            // Joins the outdoor unit's right edge to the indoor column at the outdoor mid-height.
            DXF_SignalLine(dashBluPen, x1, y1, x2, y1);

            //OUT1~3 파워선
            x1 = gi_OutDrBiasX + gi_OutdrWidth;
            y1 = gi_OutDrBiasY + gi_OutdrHeight / 2;
            string message = ps_Otr123;
            // An empty label is replaced with a single space before it is measured and drawn.
            if (message == "")
            {
                message = " ";
            }                
            draw_sz = _g.MeasureString(message, g_fntX);
            // The label is raised one text height above the connector and drawn one more height
            // up, plus 4.
            y1 = y1 - (int)draw_sz.Height;
            DXF_MLTEXT(message, g_fntX, g_Brush, x1+2, y1- (int)draw_sz.Height+4, true);

            message = " ";
            // Shows only the first indoor unit's MCA: "-" when it is 0, formatted amps otherwise,
            // a blank when the flag is off, there is no project row or there are no indoor rows.
            if (Utils._dtProject.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (dtViwIndoor.Count > 0)
                {
                    if (g_IndrUnit[0].MCA == 0d)
                    {
                        message = "-";
                    }
                    else
                    {
                        message = g_IndrUnit[0].MCA.ToString("0.00") + eum_Amp.A.ToString();
                    }
                }
                else
                {
                    message = " ";
                }
            }

            //OUT2 파워선
            draw_sz = _g.MeasureString(message, g_fntX);
            // Right-aligned to the indoor column with a 3-unit gap, at the label height above the
            // connector.
            DXF_MLTEXT(message, g_fntX, g_Brush, x2 - ((int)draw_sz.Width + 3), y1, true);

            message = " ";
            // Cable size of the first indoor unit only, drawn one text height plus 2 below the MCA
            // label.
            if (Utils._dtProject.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                if (dtViwIndoor.Count > 0)
                {
                    message = g_IndrUnit[0].CableSize;
                }
                else
                {
                    message = " ";
                }
            }

            //OUT3 파워선
            draw_sz = _g.MeasureString(message, g_fntX);
            DXF_MLTEXT(message, g_fntX, g_Brush, x2 - ((int)draw_sz.Width + 3), y1 + (int)draw_sz.Height + 2, true);

            // Spec row 0 of the outdoor model is read below, so a model with no spec row throws
            // there.
            DataTable checkConType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutDR_Model));

            int lpOdrX = gi_OutDrBiasX;
            int li_h = 60;
            // Top of the text block under the outdoor stack; e.g. bias 100, step 120 and 2 outdoor
            // units give 100 + 240 + 75 = 415.
            y1 = gi_OutDrBiasY + gi_OutrBitwnX * gi_OutdrNos + 75;
            int pi_draw = y1;
            // The total current shown is the indoor MCA sum plus the first outdoor spec row's MCA,
            // rounded to 2 places; it is kept apart from message and is shown after the breaker
            // label, or alone, whenever MCA display is on.
            string ls_TotalMca = Utils.RoundNumber((Calc_IndoorSumMCA() + ClsSTC_GLB.STC_GLB.Cnvrt_Double(checkConType.Rows[0]["MCA"].ToString())), 2).ToString() + eum_Amp.A.ToString();
            // Without a first outdoor wiring row the breaker/MCA label stays empty; otherwise MFA
            // and the total follow the same flag table as the indoor labels, e.g. "30A/12.5A" when
            // both are shown.
            if (gLst_WrngOutrs[0] == null)
            {
                message = "";
            }
            else
            {
                message = "";
                if (Utils._dtProject.Rows.Count > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            message = gLst_WrngOutrs[0]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + ls_TotalMca;
                        }
                        else {
                            message = gLst_WrngOutrs[0]["MFA"].ToString() + eum_Amp.A.ToString();
                        }
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            message = ls_TotalMca;
                        }
                        else
                        {
                            message = "";
                        }
                    }
                }
            }

            draw_sz = _g.MeasureString(message, g_fntX);
            // Right-aligned 2 units left of the outdoor x, 8 below the block top.
            DXF_MLTEXT(message, g_fntX, g_Brush, lpOdrX - (int)draw_sz.Width-2, pi_draw + 8, true);

            draw_sz = _g.MeasureString(message, g_fntX);
            int li_h2 = (int)draw_sz.Height;

            string ls_cable = "";
            if (gLst_WrngOutrs[0] != null)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    ls_cable = gLst_WrngOutrs[0]["Cable_Size"].ToString();
                }
                else
                {
                    ls_cable = "";
                }
            }
            int lpY_temp = pi_draw + 8 + li_h2;
            // Cable text of 7 or more characters is split after the 7th character onto a second
            // line one height lower; a 10-character value gives 7 + 3, and exactly 7 characters
            // give an empty second line.
            if (ls_cable.Length < 7)
            {
                message = ls_cable;
                DXF_MLTEXT(message, g_fntX, g_Brush, 20, lpY_temp, true);
            }
            else
            {
                message = ls_cable.Substring(0, 7);
                DXF_MLTEXT(message, g_fntX, g_Brush, 20, lpY_temp, true);
                message = ls_cable.Substring(7);
                draw_sz = _g.MeasureString(message, g_fntX);
                li_h2 = (int)draw_sz.Height;
                lpY_temp = lpY_temp + li_h2;
                DXF_MLTEXT(message, g_fntX, g_Brush, 20, lpY_temp, true);
            }

            x1 = 5;
            // The dashed rule uses the height last measured, which is the second cable line when
            // the text was split and the breaker label otherwise.
            y1 = pi_draw + 8 + (int)draw_sz.Height-1;
            DXF_DashLine(dashBluPen, x1, y1, lpOdrX + 5, y1);

            // Parameter text is measured in g_fntX but drawn in g_fnt7, each line moved down one
            // measured height.
            message = ps_OtrParam1;
            if (message == "")
            {
                message = " ";
            }
            draw_sz = _g.MeasureString(message, g_fntX);
            pi_draw += Convert.ToInt32(draw_sz.Height);
            DXF_MLTEXT(message, g_fnt7, g_Brush, lpOdrX + 18, pi_draw + Convert.ToInt32(draw_sz.Height)-1, true);


            pi_draw += Convert.ToInt32(draw_sz.Height);
            // The PS value of the first outdoor row replaces the message; when there is no such
            // row the parameter text is drawn a second time one line lower.
            if (gLst_WrngOutrs[0] != null)
                message = gLst_WrngOutrs[0]["PS"].ToString();


            DXF_MLTEXT(message, g_fnt7, g_Brush, lpOdrX + 18, pi_draw + Convert.ToInt32(draw_sz.Height)-1, true);

            //전원배선 설명
            int lpY = gi_OutDrBiasY + gi_OutrBitwnX * gi_OutdrNos + 75 + li_h * gi_OutdrNos + 20;
            // The legend starts below the outdoor stack by 60 per outdoor unit plus 20; with the
            // numbers above and 2 units, 415 + 120 + 20 = 555.
            Power_Line_explanation(lpY);
        }

        //전원배관 설명
        private void draw_explanation(int pi_posX, int pi_baseY) 
        {
            // Reads language entries 649, 238 and 651 and the breaker, MCA and voltage flags of
            // project row 0, keeping the results in locals; a missing project row throws on the
            // indexing.
            string li_Message;
            SizeF draw_sz;
            li_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            int height = (int)draw_sz.Height;
            ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString());
            li_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString());
            li_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Voltage"].ToString());
        }

        /// <summary>
        /// Non-V2: the SN series gets the total-line legend offset by 10 without the sum part, any
        /// other series the non-total legend with no offset. V2: WiringPline text "0" gives the
        /// total legend with the sum part, anything else the V2 non-total legend; both offset by
        /// 10.
        /// </summary>
        private void Power_Line_explanation(int pi_BiasY)
        {
            if (Utils._Series != enm_Series.V2.ToString())
            {
                if (Utils._Series == enm_Series.SN.ToString())
                    Power_TotalLine_explanation(pi_BiasY + 10, false);
                else
                    Power_nonTotalLine_explanation(pi_BiasY);
            }
            else
            {
                //총량선인 경우
                if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")
                {
                    Power_TotalLine_explanation(pi_BiasY + 10, true);
                }
                else
                {
                    Power_nonTotalLine_explanationV2(pi_BiasY + 10);
                }
            }
        }

        /* Power line explantation draw(개별선용); INVERTER 항목 별도 표기없음, Adaptor 선로 설명 추가*/
        private void Power_nonTotalLine_explanationV2(int pi_BiasY)
        {
            // Works out legend positions for indoor then outdoor power lines and picks label text
            // from language entries by the display flags, with no inverter entry.
            string li_Message;
            int lpX;
            int lpY;
            int y;
            int x;
            SizeF draw_sz;

            li_Message = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            lpY = gi_OutDrBiasY + pi_BiasY + 30;
            x = 5;
            lpX = gi_OutDrBiasX + 40;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            y = lpY;
            int x1 = x;
            int goalLen = (int)draw_sz.Height / 2;
            lpX = lpX + 2;
            String strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            draw_sz = _g.MeasureString(strMsg, g_fntX1);
            int goalLenT = (int)draw_sz.Height;   //선재
            // Three text heights plus 5 above the base; with base 400 and height 14 this is 353.
            int yFlagA = y - (int)draw_sz.Height * 3 - 5;
            lpX = x1 + 10;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            int goalLenA = (int)draw_sz.Height / 2;
            lpX = lpX + 2;
            int len = 20;
            // A label over 20 characters takes one more line, e.g. goalLenA 7 becomes 21 with a
            // height of 14.
            if (li_Message.Length > len)
            {
                li_Message.Substring(0, len);
                String rest = li_Message.Substring(len);
                goalLenA = goalLenA + (int)draw_sz.Height;
            }
            lpX = lpX + 15;
            String MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            String MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);

            // Same choice as the drawn labels: entries 649 and 238 joined by "/", either alone, or
            // empty when both flags are off.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                /* 브레이커 전류치_A 미표시; 작동전류는 표시 */
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    strMsg = MsgB + "/" + MsgV;
                }
                else
                {
                    strMsg = MsgV;
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    strMsg = MsgB;
                }
                else
                {
                    strMsg = "";
                }
            }
            // An empty choice is not measured, so yTempH keeps the height of the last measured
            // text.
            if (strMsg != "") draw_sz = _g.MeasureString(strMsg, g_fntX);
            int yTempH = (int)draw_sz.Height;
            strMsg = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }

            //ODU Power Line
            li_Message = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            // Four heights of the last measured text plus 2 below yFlagA; with height 14 and
            // yFlagA 353 this is 411.
            int yFlagB = yFlagA + (int)draw_sz.Height * 4 + 2;
            x = x1;
            lpX = gi_OutDrBiasX + 40;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            y = yFlagB;
            int goalLen1 = (int)draw_sz.Height / 2;
            lpX = lpX + 2;
            strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            // The outdoor line text appends entry 602 when gi_HrFlag is 1 and entry 948 when a DXK
            // unit was met during ExcptHR.
            if (gi_HrFlag == 1)
            {
                strMsg = strMsg + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
            }

            if (gb_IncludeDXK)
                strMsg = strMsg + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);


            draw_sz = _g.MeasureString(strMsg, g_fntX1);
            goalLenT = (int)draw_sz.Height;   //선재

            strMsg = "";
            MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                /* 브레이커 전류치_A 미표시; 작동전류는 표시 */
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    strMsg = MsgB + "/" + MsgV;
                }
                else
                {
                    strMsg = MsgV;
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    strMsg = MsgB;
                }
                else
                {
                    strMsg = "";
                }
            }
            if (strMsg != "") draw_sz = _g.MeasureString(strMsg, g_fntX);
            yTempH = (int)draw_sz.Height;
            strMsg = "";
            MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);     //전압
            MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);     //전선
            // Entry 651 and entry 650 joined by "/" when cable and voltage are both shown, either
            // one alone, or empty.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                /* 전압치 V 미표시; 사이즈 및 전압은 표시 */
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    strMsg = MsgV + "/" + MsgB;
                }
                else
                {
                    strMsg = MsgB;
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    strMsg = MsgV;
                }
                else
                {
                    strMsg = "";
                }
            }
        }

        /// <summary>
        /// Works out the total-line legend positions and label text; when pb_sumFlg is true it also
        /// measures entry 647 and passes a position below it to draw_explanation.
        /// </summary>
        private void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg)
        {
            string li_Message;
            int lpX;
            int lpY;
            int y;
            int x;
            SizeF draw_sz;

            li_Message = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            lpY = gi_OutDrBiasY + pi_BiasY + 30;
            x = 5;
            lpX = gi_OutDrBiasX + 40;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            y = lpY;
            int x1 = x;
            int goalLen = (int)draw_sz.Height / 2;
            lpY = lpY - goalLen;
            String msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            draw_sz = _g.MeasureString(msg, g_fntX1);
            int goalLenT = (int)draw_sz.Height;   //선재
            int yFlagA = y - (int)draw_sz.Height * 2 - 1;
            // Only this second value is kept: three text heights plus 5 above the base.
            yFlagA = y - (int)draw_sz.Height * 3 - 5;
            lpX = x1 + 10;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            int goalLenA = (int)draw_sz.Height / 2;
            lpY = lpY - goalLenA;
            lpX = lpX + 2;
            int len = 20;
            if (li_Message.Length > len)
            {
                li_Message.Substring(0, len);
                String rest = li_Message.Substring(len);
                goalLenA = goalLenA + (int)draw_sz.Height;
            }
            y = y + goalLenA;
            lpX = lpX + 15;
            String MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            String MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                /* 브레이커 전류치_A 미표시; 작동전류는 표시 */
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    msg = MsgB + "/" + MsgV;
                }
                else
                {
                    msg = MsgV;
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    msg = MsgB;
                }
                else
                {
                    msg = "";
                }
            }
            if (msg != "") draw_sz = _g.MeasureString(msg, g_fntX);
            int yTempH = (int)draw_sz.Height;
            msg = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }

            y = lpY + 2;

            //ODU Power Line
            li_Message = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);

            // With yFlagA 353 and a height of 14 the outdoor part starts at 353 + 56 + 2 = 411.
            int yFlagB = yFlagA + (int)draw_sz.Height * 4 + 2;
            x = x1;
            lpX = gi_OutDrBiasX + 40;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            y = yFlagB;
            int goalLen1 = (int)draw_sz.Height / 2;
            lpY = lpY - goalLen1;
            lpX = lpX + 2;
            msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            if (gi_HrFlag == 1)
            {
                msg = msg + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
            }

            if (gb_IncludeDXK)
                msg = msg + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);


            draw_sz = _g.MeasureString(msg, g_fntX1);
            goalLenT = (int)draw_sz.Height;   //선재
            int yFlag1 = y - (int)draw_sz.Height * 2 - 1;
            msg = "";
            // The total legend offers only the MCA entry 238 here, not the breaker entry.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            }
            if (msg != "") draw_sz = _g.MeasureString(msg, g_fntX);
            yTempH = (int)draw_sz.Height;
            msg = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            // Entry 647 sets the gap: y plus 1.5 heights, truncated, plus one more height; with
            // height 14 and y 411 the call gets y 446 and x 7.
            if (pb_sumFlg)
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(647);
                draw_sz = _g.MeasureString(msg, g_fntX1);
                int wYFlag = y + (int)(draw_sz.Height * 1.5);
                draw_explanation(x + 2, wYFlag + (int)draw_sz.Height);
            }
        }

        /// <summary>
        /// Works out the non-total legend for non-SN, non-V2 series: one block whose current label
        /// follows the breaker/MCA flags and whose second label is entry 650 when cable display is
        /// on.
        /// </summary>
        private void Power_nonTotalLine_explanation(int pi_BiasY)
        {
            string li_Message;
            int lpX;
            int lpY;
            int y;
            int x;
            SizeF draw_sz;

            li_Message = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            lpY = gi_OutDrBiasY + pi_BiasY + 30;
            x = 5;
            lpX = gi_OutDrBiasX + 40;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            y = lpY;
            int x1 = x;
            int goalLen = (int)draw_sz.Height / 2;
            lpY = lpY - goalLen;
            lpX = lpX + 2;
            // Two text heights plus 5 above the base, one height less than the V2 and total
            // legends use.
            int yFlagA = y - (int)draw_sz.Height * 2 - 5;
            lpX = x1 + 10;
            draw_sz = _g.MeasureString(li_Message, g_fntX);
            int goalLenA = (int)draw_sz.Height / 2;
            lpY = lpY - goalLenA;
            lpX = lpX + 2;
            int len = 20;
            if (li_Message.Length > len)
            {
                li_Message.Substring(0, len);
                String rest = li_Message.Substring(len);
                goalLenA = goalLenA + (int)draw_sz.Height;
            }
            y = y + goalLenA;
            lpX = lpX + 15;
            String message = "";
            String MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            String MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                /* 브레이커 전류치_A 미표시; 작동전류는 표시 */
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    message = MsgB + "/" + MsgV;
                }
                else
                {
                    message = MsgV;
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    message = MsgB;
                }
                else
                {
                    message = "";
                }
            }
            if (message != "") draw_sz = _g.MeasureString(message, g_fntX);
            int yTempH = (int)draw_sz.Height;
            message = "";
            // The pair is reused with swapped entries: only entry 650, now held in MsgV, is
            // chosen, and only when dsp_Cable is 0.
            MsgB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            MsgV = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                message = MsgV;
            }
        }

        /* color = At fan motor interwiring use */
        public void draw_Wiring_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, Size p_BrnchSize)
        {
            // Reset so the fan-motor wiring starts with no recorded error; the wires below are all
            // drawn blue.
            gi_WrngErr = -1;

            // Running total handed to each branch call, which returns the new total used for the
            // next branch.
            int li_IdrTotalMca = 0;

            // Exactly three branches are checked, so pi_BranchType needs at least 3 entries and
            // pl_IndrInfo an entry for each branch whose type is not 0; a 0 type skips that
            // branch.
            for (int i = 0; i < 3; i++)
            {
                // Branch No. 1~3 Exist?
                if (pi_BranchType[i] != 0)
                {
                    li_IdrTotalMca = draw_eachIndoorWire_FM(i, li_IdrTotalMca, pl_IndrInfo[i], p_BrnchSize, Bluepen[1], pi_BranchType[i]);
                }
            }
        }
        #endregion

    }
}
