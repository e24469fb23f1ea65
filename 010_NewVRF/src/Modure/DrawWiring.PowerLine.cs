/*
 * Draws the power-line layer of a wiring diagram onto the GDI+ surface _g and repeats the strokes
 * and labels through DXF_ calls. draw_Wiring_PowerLine_ExcptHR walks the indoor rows of
 * dtViwIndoor twice. The first pass draws the wires, the per-unit breaker/MCA and cable labels,
 * and the grouped breaker blocks. The second pass handles IndrKind 1 units, and then the method
 * draws the outdoor feed and one breaker block per outdoor unit before placing the notes. Layout
 * comes from shared gi_ fields and g_IndrUnit, and most label choices read display flags from
 * Utils._dtProject.Rows[0]. The small helpers at the end pick standard or 230 values from an
 * RcOptionUnit and build its two label lines.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        #region [WiringKind0-Power Line]
        /// <summary>
        /// Draws the power wiring for the current indoor list and settings: per-row wires and
        /// labels, group breaker labels, the outdoor feed and outdoor breaker labels, then the
        /// notes below. Most screen strokes are followed by a matching DXF_ call, so a change to
        /// one usually needs the same change in the other. A display flag value of 0 means the item
        /// is printed.
        /// </summary>
        public void draw_Wiring_PowerLine_ExcptHR()
        {
            // Starts true so the first indoor row that reaches the group block computes a group.
            // It is cleared after a group label is drawn, and set again only when a row lies past
            // the current group's index.
            bool bExists = true;
            // Holds the index returned by calc_IndoorMCA for the current group; rows with
            // i_stdIndoor >= i are treated as still inside that group.
            int i_stdIndoor = 0;
            string sMCA_A;

            int x1, y1, x2, y2;
            int endy, gLo_MCBy1, gLo_MCBy2;
            // Always 0 here, so gi_Daishi[0] fixes the right-hand column where wires end and
            // labels are right-aligned.
            int ScrnMode = 0;
            string strPrn;
            SizeF size;

            // arrIn and arrLayerColor are reused for every DXF call. Slot [2] carries the row
            // index, while [0] and [1] are reassigned just before the calls that need them, so
            // each call sees the values set just above it.
            int[] arrIn = new int[4];
            int[] arrOut = new int[4];
            int[] arrLayerColor = new int[4];

            // Computed once before the loop because it decides, for every row, whether the group
            // breaker block runs.
            bool isAllIndoorAhu = Is_AllIndoor_AHU(); // ahu만 있는지 체크 

            // Reset on each call and set inside the loop when any row's INDR_Type is 30001 or
            // 30002, so the flag reflects only the current drawing.
            gb_IncludeDXK = false; // DXK 포함여부 체크

            for (int i = 0; i < this.dtViwIndoor.Count; i++)
            {
                if (gi_drawType == 0) // DrawType = 결선도
                {

                    arrLayerColor[2] = i;
                    arrIn[2] = i;
                    if (STC_GLB.Cnvrt_int(0, this.dtViwIndoor[i]["INDR_Type"].ToString()) == 30001
                        || STC_GLB.Cnvrt_int(0, this.dtViwIndoor[i]["INDR_Type"].ToString()) == 30002)
                    {
                        gb_IncludeDXK = true;
                    }

                    // The wire runs from the right edge of the indoor unit (bias plus unit width)
                    // to the right column plus 30, with y sitting 5 above the bottom of row i. For
                    // example, with gi_BiasY 40 and gi_PHeight 50, row 0 gets y 85 and row 1 gets
                    // y 135.
                    x1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                    x2 = gi_BiasX + gi_Daishi[ScrnMode] + 30;
                    y1 = (gi_BiasY + gi_PHeight * (i + 1)) - 5;
                    y2 = y1;

                    // 배선결선 그림
                    int old = gi_WrngKind;
                    // The shared wiring kind is forced to 2 only for the expansion-kit call and
                    // restored right after, so the rest of this method still sees the caller's
                    // value.
                    gi_WrngKind = 2;
                    this.drawExpKitAndSutoff(x2, y1, 20, arrLayerColor, arrIn, g_OptionUnits[i], i);
                    gi_WrngKind = old;

                    // 선택되지 않은(미래홀)것은 출력을 제외한다.
                    
                    if (STC_GLB.Cnvrt_int(0, this.dtViwIndoor[i]["FutureFlag"].ToString()) == 0
                        && STC_GLB.Cnvrt_int(0, this.dtViwIndoor[i]["INDR_Type"].ToString()) != 30005)
                    {
                        // Rows with IndrKind 1 are skipped here and labelled in the second loop
                        // instead, where their wire ends at the column without the extra 30.
                        if (g_IndrUnit[i].IndrKind != 1)
                        {
                            if (gi_drawType == 0)
                            {
                                _g.DrawLine(dashBluPen, x1, y1, x2, y2);
                                arrLayerColor[0] = 6;
                                this.DXF_DashLine(x1, y1, x2, y2, arrLayerColor);
                            }
                            
                            // MCA is formatted with two decimals followed by the enum name A, e.g.
                            // 12.5 becomes "12.50A".
                            string sMCA_Amp = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();

                            // MCA
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                            {
                                strPrn = "";
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strPrn = sMCA_Amp;
                                }
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                                {
                                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                    {
                                        strPrn = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + sMCA_Amp;
                                    }
                                    else
                                    {
                                        strPrn = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                                    }
                                }
                                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strPrn = sMCA_Amp;
                                }
                                else
                                {
                                    strPrn = "";
                                }
                            }
                            

                            // Right-aligns the label on x2 and lifts it by its own height so it
                            // sits just above the wire.
                            size = _g.MeasureString(strPrn, g_fntX);

                            x1 = x2 - (int)size.Width;
                            y1 -= (int)size.Height;

                            _g.DrawString(strPrn, g_fntX, g_Brush, x1, y1);

                            arrIn[0] = 50;
                            arrIn[1] = 1;
                            this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1, y1, arrIn);

                            // ===============================================

                            // Cable
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                            {
                                strPrn = "";
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    strPrn = g_IndrUnit[i].CableSize;
                                }
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                                {
                                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                    {
                                        strPrn = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                                    }
                                    else
                                    {
                                        strPrn = g_IndrUnit[i].PS;
                                    }
                                }
                                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    strPrn = g_IndrUnit[i].CableSize;
                                }
                                else
                                {
                                    strPrn = "";
                                }
                            }

                            // Undoing the lift and adding 2 puts the cable label 2 units below the
                            // wire. With the wire at y 135 and a text height of 12, the first
                            // label sits at 123 and this one at 137.
                            y1 += (int)size.Height + 2;

                            size = _g.MeasureString(strPrn, g_fntX);

                            x1 = x2 - (int)size.Width;

                            _g.DrawString(strPrn, g_fntX, g_Brush, x1, y1);

                            arrIn[0] = 50;
                            arrIn[1] = 2;
                            this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1, y1, arrIn);
                        }
                    }
                    else if (STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30005 && gi_drawType == 0)
                    {
                        // Rows of INDR_Type 30005 get only a wire shortened to end 50 before x2,
                        // with no labels. This branch is reached for such rows whatever their
                        // FutureFlag is.
                        _g.DrawLine(dashBluPen, x1, y1, x2 - 50, y2);
                        arrLayerColor[0] = 8;
                        this.DXF_DashLine(x1, y1, x2 - 50, y2, arrLayerColor);
                    }
                    //==================================================================================
                    //MCB, MCF 그림.
                    // isAllIndoorAhu, AHU만 있는 경우는 MCA만 나온다. 2017.09.19
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0 && !isAllIndoorAhu)
                    {
                        // A new group starts only when the row lies past the previous group's
                        // index and is a labelled unit (FutureFlag 0, not type 30005, not IndrKind
                        // 1); otherwise bExists keeps its last value.
                        if (i_stdIndoor < i && STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0
                            && STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30005
                            && g_IndrUnit[i].IndrKind != 1)
                        {
                            bExists = true;
                        }
                        if (bExists)
                        {
                            // calc_IndoorMCA fills sMCA_A for the group and returns an index. If
                            // that index is below i, nothing is drawn and bExists stays true, so
                            // the next row tries again.
                            i_stdIndoor = calc_IndoorMCA(i, out sMCA_A);
                            if (i_stdIndoor >= i)
                            {
                                bool displayMCA = true;
                                // The group label combines gs_Braker and the group MCA the same
                                // way as the per-row label. When both flags are non-zero,
                                // displayMCA is false and no text is drawn, though the voltage
                                // line below may still be.
                                if ((STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                                    && STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strPrn = string.Format("{0}/{1}", gs_Braker, sMCA_A + eum_Amp.A.ToString());
                                }
                                else if ((STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0))
                                {
                                    strPrn = string.Format("{0}", gs_Braker);
                                }
                                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    strPrn = string.Format("{0}", sMCA_A + eum_Amp.A.ToString());
                                }
                                else
                                {
                                    strPrn = "";
                                    displayMCA = false;
                                }

                                size = _g.MeasureString(strPrn, g_fntX);

                                // The group label starts 10 to the right of x2 (x1 is x2 - 10 and
                                // the text goes at x1 + 20), inside row i's band and offset by
                                // gi_RCBiasY.
                                x1 = x2 - 10;
                                y1 = gi_BiasY + gi_PHeight * i + gi_RCBiasY;

                                if (!displayMCA)
                                {
                                    strPrn = "";
                                }
                                
                                // The height comes from the measured label even when the label is
                                // blank, so the voltage line and the vertical line keep the same
                                // offsets either way.
                                int textHeight = (int)(size.Height);
                                if (!"".Equals(strPrn))
                                {
                                    _g.DrawString(strPrn, g_fntX, g_Brush, x1 + 20, y1);

                                    arrIn[0] = 60;
                                    arrIn[1] = 1;
                                    this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1 + 20, y1, arrIn);
                                }
                                

                                // gs_Ps2 is printed one text height below the group label whenever
                                // dsp_Voltage is 0.
                                strPrn = gs_Ps2;
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                                {
                                    _g.DrawString(strPrn, g_fntX, g_Brush, x1 + 20, y1 + textHeight);
                                    arrIn[0] = 60;
                                    arrIn[1] = 3;
                                    this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1 + 20, y1 + textHeight, arrIn);
                                }
                                // The vertical trunk runs at x2 from just below the label down to
                                // row i's wire y, which is still held in y2 from the top of the
                                // loop.
                                y1 += (int)size.Height;
                                _g.DrawLine(dashBluPen, x2, y1, x2, y2);
                                arrLayerColor[0] = 12;
                                arrLayerColor[1] = 0;
                                this.DXF_DashLine(x2, y1, x2, y2, arrLayerColor);

                                _g.DrawLine(dashBluPen, x1 + 5, y1, x1 + 20, y1); // 가로선
                                arrLayerColor[0] = 10;
                                this.DXF_DashLine(x1, y1 + 5, x1 + 15, y1, arrLayerColor);

                                // Clearing bExists makes the following rows inside this group take
                                // the connector branch below instead of recomputing the group.
                                bExists = false;
                            }
                        }
                        else if (i_stdIndoor >= i)
                        {
                            // Joins the previous row's wire y to this row's. For row i the segment
                            // runs from gi_BiasY + gi_PHeight*i - 5 down one gi_PHeight, e.g. 85
                            // to 135 for row 1 with the numbers above.
                            y1 = (gi_BiasY + gi_PHeight * i) - 5;
                            y2 = y1 + gi_PHeight;
                            _g.DrawLine(dashBluPen, x2, y1, x2, y2);
                            arrLayerColor[0] = 14;
                            this.DXF_DashLine(x2, y1, x2, y2, arrLayerColor);
                        }
                    }
                    //==================================================================================
                }
                else
                {
                    // In the other draw type, each row after the first gets a three-segment return
                    // path at the indoor column, measured from endy, the outdoor unit's vertical
                    // middle; no path is drawn when gi_HrFlag is 1.
                    endy = gi_OutDrBiasY + gi_Outdrheight / 2;

                    x1 = gi_BiasX + gi_BiasIndrX;
                    x2 = x1 - gi_LnBiasX;
                    y1 = gi_BiasY + (gi_PHeight * i);

                    if (gi_HrFlag != 1 && i != 0)
                    {
                        // The segments rise gi_LnBiasY, then gi_PHeight - 2*gi_LnBiasY, then
                        // gi_LnBiasY, a total of one gi_PHeight, so row i ends where row i-1
                        // starts. With gi_PHeight 50 and gi_LnBiasY 10 the rises are 10, 30 and
                        // 10, and the middle segment is shifted left by gi_LnBiasX.
                        y1 = endy + (gi_PHeight * i);
                        y2 = y1 - gi_LnBiasY;
                        _g.DrawLine(dashBluPen, x1, y1, x2, y2);
                        this.DXF_SignalLine(x1, y1, x2, y2, arrOut);

                        y1 = y2 - (gi_PHeight - gi_LnBiasY * 2);
                        _g.DrawLine(dashBluPen, x2, y2, x2, y1);
                        this.DXF_SignalLine(x2, y2, x2, y1, arrOut);

                        y2 = y1 - gi_LnBiasY;
                        _g.DrawLine(dashBluPen, x2, y1, x1, y2);
                        this.DXF_SignalLine(x2, y1, x1, y2, arrOut);
                    }
                }
            }

            //===============================================================

            // Control선으로 연결된 Indoor만 따로 계산하여 MCA와 차단기 정원을 구한다.

            for (int i = 0; i < this.dtViwIndoor.Count; i++)
            {
                // This second pass over the same rows handles only IndrKind 1 units, which the
                // first pass left unlabelled. It ignores FutureFlag, INDR_Type and WiringPline.
                if (g_IndrUnit[i].IndrKind != 1) continue; // control선으로 연결된 것만..

                arrLayerColor[2] = i;
                arrIn[2] = i;

                x1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                // Unlike the first pass there is no +30, so these wires and labels end 30 further
                // left.
                x2 = gi_BiasX + gi_Daishi[ScrnMode];
                y1 = (gi_BiasY + gi_PHeight * (i + 1)) - 5;
                y2 = y1;

                // The wire is drawn only in draw type 0, but the labels below are drawn in every
                // draw type.
                if (gi_drawType == 0)
                {
                    _g.DrawLine(dashBluPen, x1, y1, x2, y2);
                    arrLayerColor[0] = 9;
                    this.DXF_DashLine(x1, y1, x2, y2, arrLayerColor);
                }

                // The label rules match the first pass's WiringPline non-zero branch, so both
                // flags 0 give the breaker, A, "/" and the MCA.
                string sMCA_Amp = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();

                // MCA
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        strPrn = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + sMCA_Amp;
                    }
                    else
                    {
                        strPrn = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    strPrn = sMCA_Amp;
                }
                else
                {
                    strPrn = "";
                }
                // Placement matches the first pass: right-aligned on x2, with the MCA label above
                // the wire and the PS/cable label 2 below it.
                size = _g.MeasureString(strPrn, g_fntX);

                x1 = x2 - (int)size.Width;
                y1 -= (int)size.Height;
                _g.DrawString(strPrn, g_fntX, g_Brush, x1, y1);
                arrIn[0] = 50;
                arrIn[1] = 1;
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1, y1, arrIn);

                // Cable
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        strPrn = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        strPrn = g_IndrUnit[i].PS;
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    strPrn = g_IndrUnit[i].CableSize;
                }
                else
                {
                    strPrn = "";
                }
                y1 += (int)size.Height + 2;
                size = _g.MeasureString(strPrn, g_fntX);
                x1 = x2 - (int)size.Width;
                _g.DrawString(strPrn, g_fntX, g_Brush, x1, y1);
                arrIn[0] = 50;
                arrIn[1] = 2;
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1, y1, arrIn);
            }

            // 외기(OUTDR) 차단기 원점 맞춤
            if (gi_drawType == 1)
            {
                // Draw type 1 only. A horizontal line at the outdoor unit's vertical middle joins
                // its right edge to the indoor column, with gs_LN above it near the outdoor unit
                // and the PS labels right-aligned 10 left of the indoor column.
                x1 = gi_OutDrBiasX + gi_OutdrWidth;
                x2 = gi_BiasX + gi_BiasIndrX;
                y1 = (gi_OutDrBiasY + gi_Outdrheight / 2);

                _g.DrawLine(dashBluPen, x1, y1, x2, y1);
                this.DXF_SignalLine(x1, y1, x2, y1, arrOut);

                //======================================
                // Power Line
                x1 = gi_OutDrBiasX + gi_OutdrWidth;
                y1 = (gi_OutDrBiasY + gi_Outdrheight / 2);

                strPrn = gs_LN;
                size = _g.MeasureString(strPrn, g_fntX);
                y1 -= ((int)size.Height);

                if (gi_drawType == 1)
                {
                    _g.DrawString(strPrn, g_fntX, g_Brush, x1 + 2, y1 - (int)size.Height);
                }
                // The DXF copy of gs_LN has 4 added to its y. Because this call sets no arrIn
                // values, it reuses arrIn as the earlier loops left it.
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1 + 2, (y1 - (int)size.Height) + 4, arrIn);

                // m_PS
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    strPrn = gs_Ps1;
                }
                else
                {
                    // A single space stands in when the cable flag hides gs_Ps1, so the measure
                    // and draw calls still run with a non-empty string.
                    strPrn = " ";
                }
                size = _g.MeasureString(strPrn, g_fntX);
                _g.DrawString(strPrn, g_fntX, g_Brush, x2 - ((int)size.Width + 10), y1); // 좌회
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, (x2 - ((int)size.Width + 10)), y1, arrIn); // 좌회
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    strPrn = gs_Ps2;
                }
                else
                {
                    strPrn = " ";
                }
                size = _g.MeasureString(strPrn, g_fntX);
                // gs_Ps2 goes one text height plus 2 below gs_Ps1, at the same right-aligned x.
                _g.DrawString(strPrn, g_fntX, g_Brush, x2 - ((int)size.Width + 10), y1 + (int)size.Height + 2); // 좌회
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x2 - ((int)size.Width + 10), y1 + (int)size.Height + 2, arrIn); // 좌회
            }

            //======================================

            //==================================================================
            // 외기 MCB 차단기 정격 전류
            //

            DataView dv;
            // The rows are the outdoor model's parts. After sorting by Conpo_No, row i supplies
            // the MCA for outdoor unit i, so the view needs at least gi_OutdrNos rows, and so does
            // gLst_WrngOutrs.
            DataTable temp = STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model); // OC 모델별 Parts 조립정보

            dv = new DataView(temp);
            dv.Sort = "Conpo_No"; // OC Parts를 Inverter 꺼부터 그리기 위해서 정렬.

            x1 = gi_OutDrBiasX;
            // x2 is reused here as the fixed vertical pitch of 60 between outdoor breaker blocks.
            x2 = 60;

            // Blocks start 75 below the stacked outdoor units, and block i begins 60*i further
            // down, e.g. 0, 60 and 120 below endy for three units.
            endy = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;

            for (int i = 0; i < gi_OutdrNos; i++)
            {
                arrLayerColor[2] = i;
                arrIn[2] = i;

                gLo_MCBy1 = endy + i * x2;

                if (gi_drawType == 1)
                {
                    // In draw type 1 the outdoor figure adds the summed indoor MCA, rounded by
                    // Utils.RoundNumber to two places; otherwise the part's MCA text is used as
                    // stored.
                    strPrn = Utils.RoundNumber(Calc_IndoorSumMCA() + STC_GLB.Cnvrt_Double(dv[i]["MCA"].ToString()), 2).ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    strPrn = dv[i]["MCA"].ToString() + eum_Amp.A.ToString();
                }

                // Breaker flag 0 prefixes the MFA, e.g. MFA 40 and MCA 28.5 give "40A/28.5A". With
                // the breaker flag non-zero and the MCA flag 0, only the MCA remains; with both
                // non-zero the label is empty.
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        strPrn = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + strPrn;
                    }
                    else
                    {
                        strPrn = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString();
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                {
                    strPrn = "";
                }
                size = _g.MeasureString(strPrn, g_fntX);

                // Right-aligned 2 left of the outdoor unit's x and 8 below the top of the block.
                _g.DrawString(strPrn, g_fntX, g_Brush, x1 - ((int)size.Width + 2), gLo_MCBy1 + 8);
                arrIn[0] = 40;
                arrIn[1] = 1;
                this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, x1 - ((int)size.Width + 2), gLo_MCBy1 + 8, arrIn);

                int j = (int)size.Height;

                string sCable = "";
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    sCable = gLst_WrngOutrs[i]["Cable_Size"].ToString();
                }

                // Cable text starts one label height below the current label, at x 20.
                int linePos = gLo_MCBy1 + 8 + j;

                // 길이가 7자가 넘으면 두줄로 출력
                if (sCable.Length < 7)
                {
                    // Sizes shorter than 7 characters take one line, and a hidden cable gives one
                    // empty line. Longer sizes put the first 7 characters on one line and the rest
                    // on the next: 10 characters split 7 and 3, and exactly 7 gives an empty
                    // second line.
                    strPrn = sCable;
                    _g.DrawString(strPrn, g_fntX, g_Brush, 20, linePos);

                    // 외기 Cable Size DXF 출력
                    // 20 : X좌표
                    arrIn[0] = 40;
                    arrIn[1] = 2;
                    this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, 20, linePos, arrIn);
                }
                else
                {
                    strPrn = sCable.Substring(0, 7);
                    _g.DrawString(strPrn, g_fntX, g_Brush, 20, linePos);

                    // 외기 Cable Size DXF 출력
                    // 20 : X좌표
                    // 2: 길이가 7자 넘는 것 중 첫번째 줄
                    arrIn[0] = 40;
                    arrIn[1] = 2;
                    this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, 20, linePos, arrIn);

                    strPrn = sCable.Substring(7);
                    size = _g.MeasureString(strPrn, g_fntX);
                    j = (int)size.Height;
                    linePos += j;
                    _g.DrawString(strPrn, g_fntX, g_Brush, 20, linePos);

                    // 외기 Cable Size DXF 출력
                    // 20 : X좌표
                    // 3: 길이가 7자 넘는 것 중 두번째 줄
                    arrIn[0] = 40;
                    arrIn[1] = 3;
                    this.DXF_MLTEXT(strPrn, g_fntX, g_Brush, 20, linePos, arrIn);
                }


                // OC 차단기 츌력끝

                y1 = gLo_MCBy1 + 8 + (int)size.Height - 1;
                
                // The dashed line from x 5 to x1 + 5 is placed using size from the last
                // measurement. That is the MCA label when the cable fit on one line, or the second
                // cable line otherwise.
                _g.DrawLine(dashBluPen, 5, y1, x1 + 5, y1);
                arrLayerColor[0] = 3;
                this.DXF_DashLine(5, y1, x1 + 5, y1, arrLayerColor);
                // gs_L1L2L3N is measured with g_fntX but drawn in g_fnt7. gLo_MCBy1 advances by
                // that height before each of the two lines, so the PS value from gLst_WrngOutrs
                // appears one height below it.
                strPrn = gs_L1L2L3N;
                size = _g.MeasureString(strPrn, g_fntX);
                gLo_MCBy1 += System.Convert.ToInt32(size.Height);
                _g.DrawString(strPrn, g_fnt7, g_Brush, x1 + 18, gLo_MCBy1 + System.Convert.ToInt32(size.Height) - 1);
                arrIn[0] = 3;
                arrIn[1] = 3;
                this.DXF_MLTEXT(strPrn, g_fnt7, g_Brush, x1 + 18, gLo_MCBy1 + System.Convert.ToInt32(size.Height) - 1, arrIn);
                gLo_MCBy1 += System.Convert.ToInt32(size.Height);
                strPrn = gLst_WrngOutrs[i]["PS"].ToString();
                _g.DrawString(strPrn, g_fnt7, g_Brush, x1 + 18, gLo_MCBy1 + System.Convert.ToInt32(size.Height) - 1);
                this.DXF_MLTEXT(strPrn, g_fnt7, g_Brush, x1 + 18, gLo_MCBy1 + System.Convert.ToInt32(size.Height) - 1, arrIn);
            }

            // 하단 노트
            endy = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;
            // The notes start 20 below the last outdoor block: the same base as the loop plus 60
            // per outdoor unit.
            endy += (x2 * gi_OutdrNos + 20);

            Power_Line_explanation(endy, true);

            gLo_MCBy1 = gi_BiasX + 20;
            // The comments go 50 below the bottom of the last indoor unit, which requires
            // dtViwIndoor to have at least one row.
            gLo_MCBy2 = g_IndrUnit[(this.dtViwIndoor.Count - 1)].Location.Y + g_IndrUnit[(this.dtViwIndoor.Count - 1)].Height + 50;

            PowerLine_Comments(gLo_MCBy1, gLo_MCBy2); // Power Line일때 코멘트
        }

        /// <summary>
        /// Returns an empty string for 0 so unset values print nothing, e.g. 0 gives "" and 15.5
        /// gives "15.5A". The number uses default double formatting for the current culture.
        /// </summary>
        private string getAmpereValue(double val)
        {
            return $"{(val == 0 ? "" : $"{val}A")}";
        }
        /// <summary>
        /// A project "voltage" of "1" selects PS. Any other value selects PS230, including DBNull,
        /// which formats as an empty string. getMCAValue and getBreakerValue choose between
        /// MCA/MCA230 and Breaker/Breaker230 the same way.
        /// </summary>
        private string getVoltageValue(RcOptionUnit unit)
        {
            if ("1".Equals($"{Utils._dtProject.Rows[0]["voltage"]}"))
            {
                return unit.PS;
            }
            return unit.PS230;
        }
        private double getMCAValue(RcOptionUnit unit)
        {
            if ("1".Equals($"{Utils._dtProject.Rows[0]["voltage"]}"))
            {
                return unit.MCA;
            }
            return unit.MCA230;
        }
        private double getBreakerValue(RcOptionUnit unit)
        {
            if ("1".Equals($"{Utils._dtProject.Rows[0]["voltage"]}"))
            {
                return unit.Breaker;
            }
            return unit.Breaker230;
        }
        /// <summary>
        /// Builds the two label lines for an option unit: [0] for current and [1] for voltage, both
        /// empty by default. With WiringPline 0 only the MCA can appear and [1] stays empty.
        /// Otherwise breaker and MCA are joined as in the indoor labels: breaker 20 and MCA 15.5
        /// give "20A/15.5A", while a breaker of 0 gives "/15.5A" because zero formats to an empty
        /// string.
        /// </summary>
        private string[] drawBreakerMCA(int idx, RcOptionUnit unit)
        {
            string[] drawLines = new string[] { "", "" };

            String sMCA = getAmpereValue(getMCAValue(unit));
            String sBreaker = getAmpereValue(getBreakerValue(unit));
            string valVoltage = getVoltageValue(unit);

            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    drawLines[0] = sMCA;
                }
            }
            else
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        drawLines[0] = sBreaker + "/" + sMCA;
                    }
                    else
                    {
                        drawLines[0] = sBreaker;
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    drawLines[0] = sMCA;
                }

                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    drawLines[1] = valVoltage;
                }
            }
            return drawLines;
        }
        #endregion [WiringKind0-Power Line]
    }   // end of class
}   // end of namespace
