/*
 * Draws the power-line part of a wiring diagram on the GDI+ surface _g and mirrors every line and
 * text to DXF through DXF_SignalLine, DXF_DashLine and DXF_MLTEXT, so screen and DXF output are
 * built call for call together. draw_Wiring_PowerLine_SN lays out the outdoor-to-indoor
 * connection, the breaker, MCA and cable labels, and the wiring recommendation block, then hands a
 * Y position to Power_Line_explanation. That method picks one of three legend routines by series
 * and the project's WiringPline value. Each label is shown only when its project-row flag
 * (dsp_MCA, dsp_Breaker, dsp_Cable, dsp_Voltage) converts to 0 through Cnvrt_int; otherwise a
 * blank or empty string is drawn in its slot. Positions come from the shared gi_ layout fields, so
 * these must be set before any of these methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClosedXML.Excel;
using Inst_Draw.CustomTool;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static Inst_Draw.Module.ClsSTC_GLB.STC_GLB;
using _IndrInfo = NewVRF._IndrInfo;

namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Wiring Drawing for S and N series. 
        /// </summary>
        public void draw_Wiring_PowerLine_SN(string ps_Otr123, string ps_OtrParam1)
        {
            // The b/r coordinate pairs are reused scratch values for the two endpoints of each
            // segment or text anchor, and they are reassigned many times below, so check which
            // earlier assignment is still live before reusing one.
            int pi_bX;
            int pi_rX;
            int pi_bY;
            int pi_rY;
            int pi_bX1;
            int pi_rX1;
            int pi_bY1;
            int pi_rY1;
            string ls_str = "";
            SizeF p_size;

            // Draws a dashed three-segment bracket for each indoor row after the first, and only
            // when gi_HrFlag is not 1. Each bracket rises exactly gi_PHeight: e.g. gi_PHeight 100,
            // gi_LnBiasY 10 and a start Y of 300 give (x,300) to (x-L,290), then up to (x-L,210),
            // then back to (x,200), where L is gi_LnBiasX.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                // Vertical middle of the outdoor box; the same value is used on every pass and
                // serves as the base Y for the brackets.
                pi_bY = gi_OutDrBiasY + gi_Outdrheight / 2;
                pi_bX1 = gi_BiasX + gi_BiasIndrX;
                pi_rX1 = pi_bX1 - gi_LnBiasX;
                pi_bY1 = gi_BiasY + gi_PHeight * i;
                if (gi_HrFlag != 1 && i != 0)
                {
                    pi_bY1 = pi_bY + gi_PHeight * i;
                    pi_rY1 = pi_bY1 - gi_LnBiasY;
                    _g.DrawLine(dashBluPen, pi_bX1, pi_bY1, pi_rX1, pi_rY1);
                    DXF_SignalLine(pi_bX1, pi_bY1, pi_rX1, pi_rY1);
                    // The vertical run is the row pitch minus the two diagonal rises, so the
                    // bracket ends one full row above where it started.
                    pi_bY1 = pi_rY1 - (gi_PHeight - gi_LnBiasY * 2);
                    _g.DrawLine(dashBluPen, pi_rX1, pi_rY1, pi_rX1, pi_bY1);
                    DXF_SignalLine(pi_rX1, pi_rY1, pi_rX1, pi_bY1);
                    pi_rY1 = pi_bY1 - gi_LnBiasY;
                    _g.DrawLine(dashBluPen, pi_rX1, pi_bY1, pi_bX1, pi_rY1);
                    DXF_SignalLine(pi_rX1, pi_bY1, pi_bX1, pi_rY1);
                }
            }
            // Main horizontal link from the outdoor box's right edge to the indoor column, drawn
            // at the outdoor box's mid-height.
            pi_bX1 = gi_OutDrBiasX + gi_OutdrWidth;
            pi_rX1 = gi_BiasX + gi_BiasIndrX;
            pi_bY1 = gi_OutDrBiasY + gi_Outdrheight / 2;
            // A solid green pen is used when the first indoor unit has a positive MCA and the
            // dashed blue pen otherwise, but the DXF copy is always written as a signal line.
            if (g_IndrUnit[0].MCA > 0)
            {
                _g.DrawLine(Greenpen[1], pi_bX1, pi_bY1, pi_rX1, pi_bY1);
            }
            else
            {
                _g.DrawLine(dashBluPen, pi_bX1, pi_bY1, pi_rX1, pi_bY1);
            }
            DXF_SignalLine(pi_bX1, pi_bY1, pi_rX1, pi_bY1);

            // Outdoor <-> IndoorUnit

            pi_bX1 = gi_OutDrBiasX + gi_OutdrWidth;
            pi_bY1 = gi_OutDrBiasY + gi_Outdrheight / 2;
            // An empty outdoor parameter is replaced by a space so that MeasureString returns a
            // real line height for the offsets that follow.
            ls_str = ps_Otr123;
            if (ls_str == "")
            {
                ls_str = " ";
            }
            p_size = _g.MeasureString(ls_str, g_fntX);
            // pi_bY1 is raised by one text height and kept that way, and the text is drawn one
            // more height above it. The MCA and cable labels below reuse the raised pi_bY1 as
            // their base.
            pi_bY1 -= ((int)p_size.Height);
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX1 + 2, pi_bY1 - (int)p_size.Height);
            // The DXF copy is placed 4 units lower than the screen text.
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX1 + 2, pi_bY1 - (int)p_size.Height + 4);
            // This left-side MCA label appears only when the first indoor unit's MCA is 0. In that
            // case, with dsp_MCA shown, it reads "-"; with dsp_MCA hidden, a blank is drawn.
            if (g_IndrUnit[0].MCA == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    if (g_IndrUnit[0].MCA == 0)
                    {
                        ls_str = "-";
                    }
                    else
                    {
                        ls_str = (g_IndrUnit[0].MCA).ToString("0.00") + eum_Amp.A.ToString();
                    }
                }
                else
                {
                    ls_str = " ";
                }
                p_size = _g.MeasureString(ls_str, g_fntX);
                // Right-aligned so the text ends 3 units left of the indoor column; pi_rX1 still
                // holds gi_BiasX + gi_BiasIndrX from the main-link setup.
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1);
            }

            // The cable size is drawn whatever the MCA is, one text height plus 2 below the raised
            // base, and it is right-aligned like the MCA label.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_str = g_IndrUnit[0].CableSize; // "2C#2.5";
            }
            else
            {
                ls_str = " ";
            }
            p_size = _g.MeasureString(ls_str, g_fntX);
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1 + (int)p_size.Height + 2);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1 + (int)p_size.Height + 2);

            // Indoor
            if (g_IndrUnit[0].MCA > 0)
            {
                // For a unit with a positive MCA, draws an L-shaped dashed line: from 10 units
                // inside the indoor box's right edge, down half the box height, then right to
                // gi_Pwidth + 10.
                pi_rX = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width - 10;
                pi_rY = gi_BiasY + g_IndrUnit[0].Height;
                pi_bY = pi_rY + g_IndrUnit[0].Height / 2;
                _g.DrawLine(dashBluPen, pi_rX, pi_rY, pi_rX, pi_bY); // vertical line
                DXF_SignalLine(pi_rX, pi_rY, pi_rX, pi_bY); // vertical line
                pi_rY = pi_bY;
                pi_bX = gi_BiasX + gi_Pwidth + 10;
                _g.DrawLine(dashBluPen, pi_rX, pi_rY, pi_bX, pi_rY); // horizontal line
                DXF_SignalLine(pi_rX, pi_rY, pi_bX, pi_rY); // horizontal line

                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    // Breaker value and MCA to one decimal, each with the amp suffix; e.g. breaker
                    // "20" and MCA 12.345 give "20A / 12.3A".
                    ls_str = g_IndrUnit[0].Breaker + eum_Amp.A.ToString() + " / " + g_IndrUnit[0].MCA.ToString("0.0") + eum_Amp.A.ToString();
                }
                else
                {
                    ls_str = " ";
                }
                // The three labels share the X anchor gi_Pwidth - 60. The breaker/MCA label sits
                // just above the horizontal line, the cable label 2 units below it, and the PS
                // label one text height further down.
                pi_rX = gi_BiasX + gi_Pwidth - 60;
                p_size = _g.MeasureString(ls_str, g_fntX);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_rY - (int)p_size.Height);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY - (int)p_size.Height);

                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    ls_str = g_IndrUnit[0].CableSize;
                }
                else
                {
                    ls_str = " ";
                }
                pi_rX = gi_BiasX + gi_Pwidth - 60;
                p_size = _g.MeasureString(ls_str, g_fntX);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + 2);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + 2);

                // power line
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    ls_str = g_IndrUnit[0].PS;
                }
                else
                {
                    ls_str = " ";
                }
                pi_rX = gi_BiasX + gi_Pwidth - 60;
                p_size = _g.MeasureString(ls_str, g_fntX);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + (int)p_size.Height + 2);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + (int)p_size.Height + 2);
            }

            // Wiring Recommendation
            DataTable t_dt = mgo_Dba.Get_OutdoorSpec_S(Cnvrt_int(0, gs_OutDR_Model), Utils._Series);
            int li_Nos = t_dt.Rows.Count;

            pi_bX = gi_OutDrBiasX;
            int li_lineHeigt = 60;
            pi_bY = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;
            pi_rY = pi_bY;
            // Start from the spec MCA rounded to 2 places plus the amp suffix; the branches below
            // may prefix the MFA or blank it out.
            ls_str = Utils.RoundNumber(Cnvrt_Double(t_dt.Rows[0]["MCA"].ToString()), 2) + eum_Amp.A.ToString();
            // Label rules: no wiring row gives an empty label. With the breaker shown, the label
            // is "MFA A/MCA A" (e.g. MFA 30, MCA 25.5 give "30A/25.5A") or just the MFA when the
            // MCA is hidden. With the breaker hidden, the label keeps only the MCA when it is
            // shown and is empty otherwise.
            if (gLst_WrngOutrs[0] == null)
            {
                ls_str = "";
            }
            else if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    ls_str = gLst_WrngOutrs[0]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + ls_str;
                }
                else
                {
                    ls_str = gLst_WrngOutrs[0]["MFA"].ToString() + eum_Amp.A.ToString();
                }
            }
            else if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
            {
                ls_str = "";
            }

            p_size = _g.MeasureString(ls_str, g_fntX);
            // Right-aligned so the label ends 2 units left of the outdoor box's left edge, placed
            // 8 units below the base computed from the outdoor count.
            pi_rX = pi_bX - (int)(p_size.Width) - 2;
            pi_bY += 8;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_bY);

            p_size = _g.MeasureString(ls_str, g_fntX);
            // li_Height sets the spacing to the cable-size text below this label.
            int li_Height = (int)p_size.Height;

            string ls_sfas = "";
            if (gLst_WrngOutrs[0] != null && Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_sfas = gLst_WrngOutrs[0]["Cable_Size"].ToString();
            }
            int pi_cY = pi_bY + li_Height;
            pi_rX = 20;

            // Cable text of up to 6 characters goes on one line at X 20; longer text is split
            // after the 7th character onto a second line one text height lower, e.g. 10 characters
            // become 7 and 3.
            if (ls_sfas.Length < 7)
            {
                ls_str = ls_sfas;
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
            }
            else
            {
                ls_str = ls_sfas.Substring(0, 7);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                ls_str = ls_sfas.Substring(7);
                // Only this branch re-measures p_size, so the dashed line below is offset by the
                // second cable line's height here and by the MCA/MFA label's height in the short
                // case.
                p_size = _g.MeasureString(ls_str, g_fntX);
                li_Height = (int)p_size.Height;
                pi_cY += li_Height;
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
            }

            pi_rX = 5;
            // The dashed recommendation line runs from X 5 to 5 units past the outdoor box's left
            // edge, just under the first label.
            pi_bY += (int)p_size.Height - 1;
            _g.DrawLine(dashBluPen, pi_rX, pi_bY, pi_bX + 5, pi_bY);
            DXF_DashLine(pi_rX, pi_bY, pi_bX + 5, pi_bY);

            // The parameter text is measured in g_fntX but drawn in g_fnt7, and the Y cursor pi_rY
            // steps down by the measured height before each of the two lines.
            ls_str = ps_OtrParam1;
            if (ls_str == "")
            {
                ls_str = " ";
            }
            p_size = _g.MeasureString(ls_str, g_fntX);
            pi_rY += Convert.ToInt32(p_size.Height);
            _g.DrawString(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);
            DXF_MLTEXT(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);
            pi_rY += Convert.ToInt32(p_size.Height);

            // With no wiring row, ls_str still holds the parameter text, so that text is drawn a
            // second time on the PS line.
            if (gLst_WrngOutrs[0] != null)
            {
                ls_str = gLst_WrngOutrs[0]["PS"].ToString();
            }
            _g.DrawString(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);
            DXF_MLTEXT(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);

            // Recomputes the block's base Y, then moves down 60 per outdoor unit plus 20, so the
            // legend starts below the recommendation block.
            pi_bY = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;
            pi_bY += li_lineHeigt * gi_OutdrNos + 20;
            Power_Line_explanation(pi_bY); // (p3)drawing 하단 explanation
        }

        /// <summary>
        /// Explanation for phase1 or phase3 serie
        /// </summary>
        private void draw_explanation(int pi_posX, int pi_baseY)
        {
            // Three rows are stacked at a fixed pitch taken from the first text's height. Each row
            // is drawn only when its flag is 0, and a hidden row leaves an empty slot, not a shift
            // of the rows below it.
            string ls_str = mgo_Dba.Get_Language(649); //"적용차단기 명세 참조"
            SizeF p_size = _g.MeasureString(ls_str, g_fntX);
            int li_Height = (int)p_size.Height;
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY);
            }

            ls_str = mgo_Dba.Get_Language(238); //"누전차단기 명세 참조"
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height);
            }

            ls_str = mgo_Dba.Get_Language(651); //"전원케이블 명세 참조"
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height * 2);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height * 2);
            }
        }

        /// <summary>
        /// Routing: series V2 with WiringPline "0" uses the total-line legend with its extra
        /// explanation block, and V2 with any other WiringPline uses the V2 per-unit legend. SN
        /// uses the total-line legend without the block. Any other series uses the plain per-unit
        /// legend, and only that path gets the bias without the extra 10.
        /// </summary>
        private void Power_Line_explanation(int pi_BiasY)
        {
            if (Utils._Series == enm_Series.V2.ToString())
            {
                if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")
                {
                    // PowerLine에서 총충족 라인용 함수호출   
                    Power_TotalLine_explanation(pi_BiasY + 10, true);
                }
                else
                { // 실내기별 합 충족. //bool pb_sumFlg
                    Power_nonTotalLine_explanationV2(pi_BiasY + 10);
                }
            }
            else
            {
                // TP, Series
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    Power_TotalLine_explanation(pi_BiasY + 10, false);
                }
                else
                {

                    Power_nonTotalLine_explanation(pi_BiasY);
                }
            }
        }

        /// <summary>
        /// PowerLine 그리는 "각각 충족" ver. 5 V2 전용 
        /// </summary>  
        private void Power_nonTotalLine_explanationV2(int pi_BiasY)
        {
            // Builds two stacked legend blocks, each anchored on a long dashed line at t_H. Each
            // block has a title two text heights above the line, breaker/MCA text just above the
            // line and cable text 2 units below it; the first block also has a short captioned
            // sample line higher up.
            string ls_strTL = ": " + mgo_Dba.Get_Language(596); // 외부연결선 : > 라는 스트링
            int pi_bY = gi_OutDrBiasY + pi_BiasY + 30;   // pi_BiasY 30
            int pi_bX = 5;  // 선의 왼쪽 시작점
            int pi_rX = gi_OutDrBiasX + 40; // 선의 길이
            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY);  // 완정대시 그리기 함수
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            SizeF p_size = _g.MeasureString(ls_strTL, g_fntX);
            int t_H = pi_bY; // 선의 Hight
            int t_bX = pi_bX; // 선의 시작점
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;
            string ls_str = mgo_Dba.Get_Language(28);//"[분기전원라인]"
            p_size = _g.MeasureString(ls_str, g_fntX1);
            // The title height is measured in g_fntX1, and the same measure places the sample line
            // three title heights plus 5 above the legend line.
            pi_bY = t_H - (int)(p_size.Height * 2) - 1;
            _g.DrawString(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);

            pi_bY = t_H - (int)(p_size.Height * 3) - 5;
            pi_rX = pi_bX + 10;
            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY); // 라인 그림
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            p_size = _g.MeasureString(ls_strTL, g_fntX);
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;

            // 라인에 텍스트 넣기 
            string ls_str1 = ls_strTL;
            string ls_str2 = "";
            int maxStrL = 20;
            // Captions longer than 20 characters wrap: the remainder is drawn one line lower and
            // indented 15 units. A short caption leaves the second string empty, which is still
            // drawn.
            if (ls_strTL.Length > maxStrL)
            {
                ls_str1 = ls_strTL.Substring(0, maxStrL);
                ls_str2 = ls_strTL.Substring(maxStrL);
            }
            _g.DrawString(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);

            pi_bY = pi_bY + (int)(p_size.Height);
            pi_rX = pi_rX + 15;
            _g.DrawString(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);

            // breaker, cable 선굵기
            string ls_str3 = mgo_Dba.Get_Language(649); // "적용차단기 명세 참조";
            string ls_str4 = mgo_Dba.Get_Language(238);//"누전차단기 명세 참조"
            // Breaker/MCA text by flags: both shown give entries 649 and 238 joined by "/", only
            // the MCA shown gives 238, only the breaker shown gives 649, and neither gives an
            // empty string.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    ls_str = ls_str3 + "/" + ls_str4;
                }
                else { ls_str = ls_str4; }
            }
            else
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0) ls_str = ls_str3;
                else ls_str = "";
            }
            // An empty string is not measured, so p_size keeps the earlier caption's measure and
            // the placement still uses a real height.
            if (ls_str != "") p_size = _g.MeasureString(ls_str, g_fntX);
            pi_bY = t_H - (int)p_size.Height - 1;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            ls_str = "";
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            { ls_str = mgo_Dba.Get_Language(650); }// "(전원)케이블 명세 참조";
            pi_bY = t_H + 2;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            //선의 길이 및 시작점
            ls_strTL = ": " + mgo_Dba.Get_Language(596);    // 외부연결선 : > 라는 스트링
            // The second block starts four heights plus 2 below the first line, using whichever
            // p_size was last measured above.
            pi_bY = t_H + (int)p_size.Height * 4 + 2;
            pi_bX = t_bX;
            pi_rX = gi_OutDrBiasX + 40; // 선의 길이

            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY);  // 완정대시 그리기 함수
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            p_size = _g.MeasureString(ls_strTL, g_fntX);
            t_H = pi_bY; // 선의 Hight
            t_bX = pi_bX; // 선의 시작점
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;

            ls_str = mgo_Dba.Get_Language(215);//"[차단기용량]
            // The title grows with optional suffixes: entry 602 when gi_HrFlag is 1, and entry 948
            // when gb_IncludeDXK is set, each joined with ", ".
            if (gi_HrFlag == 1)
            {
                ls_str += ", " + mgo_Dba.Get_Language(602);  // ex) 에 외부고정통신선 네트워크케이블 규격 : > 차단기용량
            }
            if (gb_IncludeDXK)
            {
                ls_str += ", " + mgo_Dba.Get_Language(948);  // ex) 에 DXK  : > 차단기용량
            }

            p_size = _g.MeasureString(ls_str, g_fntX1);
            pi_bY = t_H - (int)(p_size.Height * 2) - 1;
            _g.DrawString(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);

            // breaker, cable 선굵기
            ls_str3 = mgo_Dba.Get_Language(649); //  "적용차단기 명세 참조"
            ls_str4 = mgo_Dba.Get_Language(238);//"누전차단기 명세 참조"

            ls_str = "";
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    ls_str = ls_str3 + "/" + ls_str4;
                }
                else { ls_str = ls_str4; }
            }
            else
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0) ls_str = ls_str3;
                else ls_str = "";
            }

            if (ls_str != "") p_size = _g.MeasureString(ls_str, g_fntX);
            pi_bY = t_H - (int)p_size.Height - 1;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            ls_str = "";
            string ls_str5 = mgo_Dba.Get_Language(651); // "전원케이블 명세 참조";
            string ls_str6 = mgo_Dba.Get_Language(650);//"(전원)케이블 명세 참조"

            // Cable/voltage text by flags: both shown give entries 651 and 650 joined by "/", only
            // the cable shown gives 650, only the voltage shown gives 651, and neither gives an
            // empty string.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    ls_str = ls_str5 + "/" + ls_str6;
                }
                else { ls_str = ls_str6; }
            }
            else
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0) ls_str = ls_str5;
                else ls_str = "";
            }
            pi_bY = t_H + 2;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
        }

        /// <summary>
        /// PowerLine에서 총충족 라인용 explanation
        /// </summary>  
        private void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg)
        {
            // Same two-block layout as the V2 per-unit legend, but with series-specific samples.
            // The second block's breaker text depends on the indoor MCA, and pb_sumFlg adds a
            // further explanation block under it.
            string ls_strTL = ": " + mgo_Dba.Get_Language(596); // 외부연결선 : > 라는 스트링
            int pi_bY = gi_OutDrBiasY + pi_BiasY + 30;   // pi_BiasY 30
            int pi_bX = 5;  // 선의 왼쪽 시작점
            int pi_rX = gi_OutDrBiasX + 40; // 선의 길이
            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY);  // 완정대시 그리기 함수
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            SizeF p_size = _g.MeasureString(ls_strTL, g_fntX);
            int t_H = pi_bY; // 선의 Hight
            int t_bX = pi_bX; // 선의 시작점
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;
            string ls_str = mgo_Dba.Get_Language(28);//"[분기전원라인]"
            p_size = _g.MeasureString(ls_str, g_fntX1);
            pi_bY = t_H - (int)(p_size.Height * 2) - 1;
            _g.DrawString(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);

            string ls_str1;
            string ls_str2;
            // SN draws a wider 30-unit sample with the full caption, with no wrapping. When the
            // first indoor unit has a positive MCA, it adds a green sample half a line lower with
            // caption entry 597, matching the green main link in draw_Wiring_PowerLine_SN.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                pi_bY = t_H - (int)(p_size.Height * 3) - 5;
                pi_rX = pi_bX + 30;
                _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY); // 라인 그림
                DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
                p_size = _g.MeasureString(ls_strTL, g_fntX);
                pi_bY -= (int)p_size.Height / 2;
                pi_rX += 2;
                _g.DrawString(ls_strTL, g_fntX, g_Brush, pi_rX, pi_bY);
                DXF_MLTEXT(ls_strTL, g_fntX, g_Brush, pi_rX, pi_bY);

                // 라인에 텍스트 넣기
                if (g_IndrUnit[0].MCA > 0)
                {
                    pi_bY += (int)p_size.Height + (int)p_size.Height / 2;
                    pi_rX = pi_bX + 30;
                    _g.DrawLine(Greenpen[1], pi_bX, pi_bY, pi_rX, pi_bY);
                    DXF_SignalLine(pi_bX, pi_bY, pi_rX, pi_bY);

                    ls_strTL = ": " + mgo_Dba.Get_Language(597); // 냉매배관 : > 라는 스트링
                    pi_bY -= (int)p_size.Height / 2;
                    _g.DrawString(ls_strTL, g_fntX, g_Brush, pi_rX + 2, pi_bY);
                    DXF_MLTEXT(ls_strTL, g_fntX, g_Brush, pi_rX + 2, pi_bY);
                }
            }
            else
            {
                // Other series use a 10-unit sample with the 20-character caption wrap.
                pi_bY = t_H - (int)(p_size.Height * 3) - 5;
                pi_rX = pi_bX + 10;
                _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY); // 라인 그림
                DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
                p_size = _g.MeasureString(ls_strTL, g_fntX);
                pi_bY -= (int)p_size.Height / 2;
                pi_rX += 2;

                // 라인에 텍스트 넣기 
                ls_str1 = ls_strTL;
                ls_str2 = "";
                int maxStrL = 20;
                if (ls_strTL.Length > maxStrL)
                {
                    ls_str1 = ls_strTL.Substring(0, maxStrL);
                    ls_str2 = ls_strTL.Substring(maxStrL);
                }
                _g.DrawString(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);
                DXF_MLTEXT(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);

                pi_bY = pi_bY + (int)(p_size.Height);
                pi_rX = pi_rX + 15;
                _g.DrawString(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);
                DXF_MLTEXT(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);
            }

            // breaker, cable 선굵기
            ls_str1 = mgo_Dba.Get_Language(649); // "적용차단기 명세 참조"
            ls_str2 = mgo_Dba.Get_Language(238);//"누전차단기 명세 참조"
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    ls_str = ls_str1 + "/" + ls_str2;
                }
                else { ls_str = ls_str2; }
            }
            else
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0) ls_str = ls_str1;
                else ls_str = "";
            }
            if (ls_str != "") p_size = _g.MeasureString(ls_str, g_fntX);
            pi_bY = t_H - (int)p_size.Height - 1;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            ls_str = "";
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            { ls_str = mgo_Dba.Get_Language(650); }// "(전원)케이블 명세 참조";
            pi_bY = t_H + 2;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            //선의 길이 및 시작점
            ls_strTL = ": " + mgo_Dba.Get_Language(596);    // 외부연결선 : > 라는 스트링
            pi_bY = t_H + (int)p_size.Height * 4 + 2;
            pi_bX = t_bX;
            pi_rX = gi_OutDrBiasX + 40; // 선의 길이

            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY);  // 완정대시 그리기 함수
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            p_size = _g.MeasureString(ls_strTL, g_fntX);
            t_H = pi_bY; // 선의 Hight
            t_bX = pi_bX; // 선의 시작점
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;

            ls_str = mgo_Dba.Get_Language(215);//"[차단기용량]
            if (gi_HrFlag == 1)
            {
                ls_str += ", " + mgo_Dba.Get_Language(602);  // ex) 에 외부고정통신선 네트워크케이블 규격 : > 차단기용량
            }
            if (gb_IncludeDXK)
            {
                ls_str += ", " + mgo_Dba.Get_Language(948);  // ex) 에 DXK  : > 차단기용량
            }

            p_size = _g.MeasureString(ls_str, g_fntX1);
            pi_bY = t_H - (int)(p_size.Height * 2) - 1;
            _g.DrawString(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);

            // breaker, cable 선굵기
            ls_str = "";
            // The second block shows breaker text only when the MCA is shown: entry 238 alone, or
            // for SN with a positive indoor MCA, entries 649 and 238 joined by "/".
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                ls_str = mgo_Dba.Get_Language(238);//"누전차단기 명세 참조"

                if (Utils._Series == enm_Series.SN.ToString())
                {
                    if (g_IndrUnit[0].MCA > 0)
                    {
                        ls_str = ls_str1 + "/" + ls_str2;   // "적용차단기 명세 참조/누전차단기 명세 참조"
                    }
                }
            }
            if (ls_str != "") p_size = _g.MeasureString(ls_str, g_fntX);
            pi_bY = t_H - (int)p_size.Height - 1;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            ls_str = "";
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            { ls_str = mgo_Dba.Get_Language(650); }// "(전원)케이블 명세 참조";
            pi_bY = t_H + 2;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            // 전원이 통신과 배관이 같이 표출 될때 하나만 트럭에서 좀 위쪽에 출력하는 부분이다.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    if (g_IndrUnit[0].MCA > 0)
                    {
                        ls_str = mgo_Dba.Get_Language(651); // "전원케이블 명세 참조";
                        pi_bY = t_H + (int)p_size.Height;
                        _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY + 2);
                        DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY + 2);
                    }
                }
            }

            // The explanation heading sits 1.5 title heights below the second line, and
            // draw_explanation starts one title height under it.
            if (pb_sumFlg)
            {
                ls_str = mgo_Dba.Get_Language(647); //  "Explanation" 
                p_size = _g.MeasureString(ls_str, g_fntX1);
                pi_bY = t_H + (int)(p_size.Height * 1.5);
                _g.DrawString(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
                DXF_MLTEXT(ls_str, g_fntX1, g_Brush, pi_bX + 2, pi_bY);
                draw_explanation(pi_bX + 2, pi_bY + (int)(p_size.Height));
            }
        }

        /// <summary>
        /// PowerLine에서 for "각각 충족" 
        /// </summary>       
        private void Power_nonTotalLine_explanation(int pi_BiasY)
        {
            // Single-block legend: with no title, the short sample line sits two text heights plus
            // 5 above the long line, not three.
            string ls_strTL = ": " + mgo_Dba.Get_Language(596); // 외부연결선 : > 라는 스트링
            int pi_bY = gi_OutDrBiasY + pi_BiasY + 30;   // pi_BiasY 30
            int pi_bX = 5;  // 선의 왼쪽 시작점
            int pi_rX = gi_OutDrBiasX + 40; // 선의 길이
            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY);  // 완정대시 그리기 함수
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            SizeF p_size = _g.MeasureString(ls_strTL, g_fntX);
            int t_H = pi_bY; // 선의 Hight
            int t_bX = pi_bX; // 선의 시작점
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;

            pi_bY = t_H - (int)(p_size.Height * 2) - 5;
            pi_rX = pi_bX + 10;
            _g.DrawLine(dashBluPen, pi_bX, pi_bY, pi_rX, pi_bY); // 라인 그림
            DXF_DashLine(pi_bX, pi_bY, pi_rX, pi_bY);   // DXF에 쓰는 함수
            p_size = _g.MeasureString(ls_strTL, g_fntX);
            pi_bY -= (int)p_size.Height / 2;
            pi_rX += 2;

            // 라인에 텍스트 넣기 
            string ls_str1 = ls_strTL;
            string ls_str2 = "";
            int maxStrL = 20;
            if (ls_strTL.Length > maxStrL)
            {
                ls_str1 = ls_strTL.Substring(0, maxStrL);
                ls_str2 = ls_strTL.Substring(maxStrL);
            }
            _g.DrawString(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str1, g_fntX, g_Brush, pi_rX, pi_bY);

            pi_bY = pi_bY + (int)(p_size.Height);
            pi_rX = pi_rX + 15;
            _g.DrawString(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str2, g_fntX, g_Brush, pi_rX, pi_bY);

            // breaker, cable 선굵기
            string ls_str = "";
            string ls_str3 = mgo_Dba.Get_Language(649); // "Applied Breaker Data";
            string ls_str4 = mgo_Dba.Get_Language(238);//"누전차단기 명세 참조"
            // Same four-way breaker/MCA choice as in the other legends, drawn just above the line.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    ls_str = ls_str3 + "/" + ls_str4;
                }
                else { ls_str = ls_str4; }
            }
            else
            {
                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0) ls_str = ls_str3;
                else ls_str = "";
            }
            if (ls_str != "") p_size = _g.MeasureString(ls_str, g_fntX);
            pi_bY = t_H - (int)p_size.Height - 1;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);

            ls_str = "";
            ls_str3 = mgo_Dba.Get_Language(651); // "전원케이블 명세 참조";
            string ls_str5 = mgo_Dba.Get_Language(650);//"(전원)케이블 명세 참조"
            // Only the cable flag matters here: entry 650 when it is shown, and an empty string
            // otherwise.
            if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_str = ls_str5;
            }

            pi_bY = t_H + 2;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX + 2, pi_bY);
        }

        /// <summary>
        /// Builds the wiring result table, sets gi_WrngErr to -1, then draws up to three branches.
        /// pi_BranchType must hold at least 3 entries, and pl_IndrInfo is indexed only for branches
        /// whose type is non-zero.
        /// </summary>
        public void draw_Wiring_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, Size p_BrnchSize, int pi_OptnposX0)
        {
            Make_WiringRcInfo_Datatable();
            gi_WrngErr = -1;
            int ci_bY = 0;
            for (int br = 0; br < 3; br++)
            {
                if (pi_BranchType[br] != 0)
                {
                    // Each call returns the Y at which the next branch starts, so branch order
                    // sets the vertical stacking, and a skipped branch leaves the running Y
                    // unchanged.
                    ci_bY = draw_eachIndoorWire_FM(br, ci_bY, pl_IndrInfo[br], p_BrnchSize, Bluepen[1], pi_BranchType[br], pi_OptnposX0);
                }
            }

        }
    }
}
