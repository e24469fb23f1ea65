/*
 * Draws the power-wiring legend and red notes below the wiring diagram onto the shared GDI+
 * surface `_g`, and starts the per-branch indoor wiring drawing. Each `_g.DrawLine` or
 * `_g.DrawString` is paired with a `DXF_*` call using the same coordinates, so the second output
 * gets the same lines and text. Positions are derived from `gi_OutDrBiasX`/`gi_OutDrBiasY`, a
 * caller-supplied offset and measured font heights. Which captions appear depends on the series in
 * `Utils._Series` and the display flags in row 0 of `Utils._dtProject`. Captions are read through
 * `Get_Language` by numeric id.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Draws the legend around a long dashed "total" line: a heading and the
        /// transformer/breaker caption above it, the cable caption below it, and a column of short
        /// sample lines with captions to its left. `pb_Indr_exp` and `pb_sumFlg` switch on an extra
        /// block for non-SN series. That block has a second total line, its captions and the sum
        /// legend. Row 0 of `Utils._dtProject` must exist, because `dsp_MCA`, `dsp_Breaker` and
        /// `dsp_Cable` are read without a row check.
        /// </summary>
        private void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg, bool pb_Indr_exp = true)
        {
            // Three separate point arrays are used: `piPointX` goes with every text call,
            // `piPointX1` with the signal and coloured line calls, and `piPointX2` with the dashed
            // line calls.
            int[] piPointX = { 31, 0, 0, 0 };
            int[] piPointX1 = { 31, 0, 0, 0 };
            int[] piPointX2 = { 31, 0, 0, 0 };
            //========	Excel에 출력할 데잍더를 위한 변수 =========

            string ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            // Baseline of the main dashed line. It runs from x = 5 to 40 past the outdoor drawing
            // offset. Every other item in this method is placed relative to this y, saved as
            // `iTempY`.
            int posY = gi_OutDrBiasY + pi_BiasY + 30;
            int posX = 5;
            int posX1 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX, posY, posX1, posY);
            //==========	Excel 점선 출력 ==========
            DXF_DashLine(posX, posY, posX1, posY, piPointX2);
            SizeF fontSize = _g.MeasureString(ls_Temp, g_fntX);
            int iTempY = posY;
            int iTempX = posX;
            // `posY` and `posX` set here are replaced before they are used again. Only
            // `iTempY`/`iTempX` and `fontSize` carry forward.
            posY -= (int)fontSize.Height / 2;
            posX = posX1 + 2;
            // Heading above the main line. In the SN series, when the first indoor unit has an MCA
            // value above zero, the MCA caption is appended after " / ".
            string lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28); //실내기 적상
            string ls_ = Utils._Series;
            if (ls_ == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0.0)
            {
                lso_Temp += " / " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215); //MCA
            }

            fontSize = _g.MeasureString(lso_Temp, g_fntX1);
            // Places the heading two heading-font heights plus 1 above the line. Example: `iTempY`
            // = 100 and a height of 12 give y = 75.
            posY = iTempY - (int)fontSize.Height * 2 - 1;
            _g.DrawString(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

            // SN and ML series get a stacked column of network sample lines. Each entry's line
            // sits half a font height below its caption's top, so the caption is centred on the
            // line. The next line starts another half height up. Entries therefore climb one
            // height at a time.
            if (Utils._Series == enm_Series.SN.ToString() || Utils._Series == enm_Series.ML.ToString())
            {
                if (gLst_Network != null && gLst_Network.Count > 0)
                {
                    // With a network list present, the D-NET entry is the lowest one, starting 10
                    // below the heading top. The heights used here still come from the heading
                    // measured in `g_fntX1`. Example: `iTempY` 100, height 12 gives a line at 66,
                    // text at 60, then the next line at 54.
                    posY = iTempY - (int)fontSize.Height * 2 - 10;
                    posX1 = iTempX + 30;
                    this._g.DrawLine(Greenpen[1], iTempX, posY, posX1, posY);
                    //==========	Excel 실선 출력 ==========
                    DXF_SignalLine(iTempX, posY, posX1, posY, piPointX1);
                    ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1585); //D-NET
                    posY -= (int)fontSize.Height / 2;
                    posX = posX1 + 2;
                    _g.DrawString(ls_Temp, g_fntX, g_Brush, posX, posY);
                    //==========	Excel 글자 출력 ==========
                    DXF_MLTEXT(ls_Temp, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

                    posY -= (int)fontSize.Height / 2;
                    posX1 = iTempX + 30;
                }
                else
                {
                    // Without network entries, the C-NET line takes the slot the D-NET line would
                    // have used. All later entries move down by one step.
                    posY = iTempY - (int)fontSize.Height * 2 - 10;
                    posX1 = iTempX + 30;
                }
                // C-NET sample line in the blue pen. The `"5"` passed to the DXF call pairs with
                // this line, and `"4"` pairs with the cyan S-NET line below.
                _g.DrawLine(Bluepen[1], iTempX, posY, posX1, posY);
                //==========	Excel 점선 출력 ==========
                DXF_DashColorLine(iTempX, posY, posX1, posY, piPointX1, "5");

                ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1584); // C-NET
                posY -= (int)fontSize.Height / 2;
                posX = posX1 + 2;
                _g.DrawString(ls_Temp, g_fntX, g_Brush, posX, posY);
                //==========	Excel 글자 출력 ==========
                DXF_MLTEXT(ls_Temp, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

                posY -= (int)fontSize.Height / 2;
                posX1 = iTempX + 30;
                _g.DrawLine(CyanPen, iTempX, posY, posX1, posY);

                //==========	Excel 점선 출력 ==========
                DXF_DashColorLine(iTempX, posY, posX1, posY, piPointX1, "4");

                ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1583); // S-NET
                posY -= (int)fontSize.Height / 2;
                posX = posX1 + 2;
                _g.DrawString(ls_Temp, g_fntX, g_Brush, posX, posY);
                //==========	Excel 글자 출력 ==========
                DXF_MLTEXT(ls_Temp, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

                // Last entry of the column is a short dashed line matching the main line, with the
                // same caption as the main line. It is re-measured in `g_fntX` before centring its
                // text.
                ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
                posY -= (int)fontSize.Height / 2;
                posX1 = iTempX + 30;
                _g.DrawLine(dashBluPen, iTempX, posY, posX1, posY);
                //==========	Excel 점선 출력 ==========
                DXF_DashLine(iTempX, posY, posX1, posY, piPointX2);
                fontSize = _g.MeasureString(ls_Temp, g_fntX);
                posY -= (int)fontSize.Height / 2;
                posX = posX1 + 2;
                _g.DrawString(ls_Temp, g_fntX, g_Brush, posX, posY);
                //==========	Excel 글자 출력 ==========
                DXF_MLTEXT(ls_Temp, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력
            }
            else
            {
                // Other series draw a single 10-unit dashed sample line, three heights plus 5
                // above the main line. Example: `iTempY` 100 and height 12 give y = 59.
                posY = iTempY - (int)fontSize.Height * 3 - 5;
                posX1 = iTempX + 10;
                _g.DrawLine(dashBluPen, iTempX, posY, posX1, posY);
                //==========	Excel 점선 출력 ==========
                DXF_DashLine(iTempX, posY, posX1, posY, piPointX2);
                fontSize = _g.MeasureString(ls_Temp, g_fntX);
                posY -= (int)fontSize.Height / 2;
                posX = posX1 + 2;
                string s_temp1 = ls_Temp;
                string s_temp2 = "";
                // The caption is split by character count, not by word: the first 20 characters go
                // on one line. The rest is drawn one font height lower and 15 units further right.
                // A caption of 20 characters or fewer leaves `s_temp2` empty, and an empty string
                // is still drawn.
                int temp_len = 20;
                if (ls_Temp.Length > temp_len)
                {
                    s_temp1 = ls_Temp.Substring(0, temp_len);
                    s_temp2 = ls_Temp.Substring(temp_len);
                }
                _g.DrawString(s_temp1, g_fntX, g_Brush, posX, posY);
                //==========	Excel 글자 출력 ==========
                DXF_MLTEXT(s_temp1, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

                posY += (int)fontSize.Height;
                posX += 15;
                _g.DrawString(s_temp2, g_fntX, g_Brush, posX, posY);
                //==========	Excel 글자 출력 ==========
                DXF_MLTEXT(s_temp2, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력
            }

            // Reads the indoor type only when `dtViwIndoor` has rows. Otherwise it stays 0, which
            // never matches 30005.
            int Indr_Type = 0;
            if (dtViwIndoor.Count > 0)
                Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[0]["INDR_Type"].ToString());
            string ls_Trsp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649); //트랜스포머
            string ls_Brkr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238); //브레이커
            // Caption above the main line. With `dsp_MCA` 0: SN with indoor type 30005 shows
            // transformer only, `dsp_Breaker` 0 shows "transformer/breaker", and otherwise breaker
            // only. With `dsp_MCA` non-zero: `dsp_Breaker` 0 shows transformer, and otherwise
            // nothing.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (Utils._Series == enm_Series.SN.ToString() && Indr_Type == 30005) { lso_Temp = ls_Trsp; }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                { lso_Temp = ls_Trsp + "/" + ls_Brkr; }
                else { lso_Temp = ls_Brkr; }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    lso_Temp = ls_Trsp;
                }
                else
                {
                    lso_Temp = "";
                }
            }

            // An empty caption is not measured. The height of the last measured text then sets the
            // offset below, so the empty draw reuses that earlier height.
            if (lso_Temp != "")
            {
                fontSize = _g.MeasureString(lso_Temp, g_fntX);
            }
            // Puts the caption's bottom 1 unit above the main line.
            posY = iTempY - (int)fontSize.Height - 1;
            _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

            lso_Temp = "";
            // The power-cable caption goes 2 units below the main line, only when `dsp_Cable` is
            // 0. Otherwise an empty string is drawn at that spot.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650); //전원선
            }
            posY = iTempY + 2;
            _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

            // The extra block is skipped for SN, and also whenever `pb_Indr_exp` is false. In
            // either case `pb_sumFlg` then has no effect.
            if (Utils._Series != enm_Series.SN.ToString())
            {
                if (pb_Indr_exp == true)
                {
                    ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
                    // The second total line sits four font heights plus 2 below the first. It uses
                    // whatever `fontSize` was last measured, which may be the caption height from
                    // above.
                    posY = iTempY + (int)fontSize.Height * 4 + 2;
                    posX = iTempX;
                    posX1 = gi_OutDrBiasX + 40;
                    _g.DrawLine(dashBluPen, posX, posY, posX1, posY);
                    //==========	Excel 점선 출력 ==========
                    DXF_DashLine(posX, posY, posX1, posY, piPointX2);
                    fontSize = _g.MeasureString(ls_Temp, g_fntX);
                    // `iTempY`/`iTempX` are rebased onto the second line, so every caption after
                    // this point is relative to it, not to the first line.
                    iTempY = posY;
                    iTempX = posX;
                    posY -= (int)fontSize.Height / 2;
                    posX = posX1 + 2;
                    lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215); //MCA
                    if (gi_HrFlag == 1)
                    {
                        lso_Temp += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602); //HR교체용
                    }
                    if (gb_IncludeDXK == true)
                    {
                        lso_Temp += ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948); //DXK
                    }
                    // The heading is built as MCA, then HR and DXK when their flags are set, then
                    // the installation-space caption. With the HR flag, the last part is appended
                    // only if the whole heading measures under 200 units wide in `g_fntX1`.
                    // Otherwise `lb_NewLine` moves it to a second line.
                    bool lb_NewLine = false;
                    string ls_ImprvLine = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3541); //설치공간 개선 Type
                    if (gi_HrFlag == 1)
                    {
                        fontSize = _g.MeasureString(lso_Temp + ", " + ls_ImprvLine, g_fntX1);
                        if (fontSize.Width < 200)
                        {
                            lso_Temp = lso_Temp + ", " + ls_ImprvLine;
                        }
                        else
                        {
                            lb_NewLine = true;
                        }
                    }
                    else
                    {
                        lso_Temp = lso_Temp + ", " + ls_ImprvLine;
                    }
                    if (lb_NewLine == false)
                    {
                        fontSize = _g.MeasureString(lso_Temp, g_fntX1);
                        posY = iTempY - (int)fontSize.Height * 2 - 1;
                        _g.DrawString(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY);
                    }
                    else
                    {
                        // Wrapped case: the first part gets a trailing comma. The second part is
                        // drawn one first-line height lower minus 3, starting 60 units left of
                        // where the first part ends. Example: a first part 230 wide starts the
                        // second part at `iTempX` + 172.
                        lso_Temp += ",";
                        fontSize = _g.MeasureString(lso_Temp, g_fntX1);
                        posY = iTempY - (int)fontSize.Height * 2 - 1;
                        _g.DrawString(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY);
                        float flXX = fontSize.Width;
                        float flYY = fontSize.Height;
                        fontSize = _g.MeasureString(ls_ImprvLine, g_fntX1);
                        posY = iTempY - (int)fontSize.Height * 2 - 1 + (int)flYY - 3;
                        _g.DrawString(ls_ImprvLine, g_fntX1, g_Brush, iTempX + 2 + flXX - 60, posY);
                        // For the DXF call below, the wrapped parts are joined back into one
                        // string.
                        lso_Temp = lso_Temp + ls_ImprvLine;
                    }
                    //==========	Excel 글자 출력 ==========
                    DXF_MLTEXT(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

                    lso_Temp = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);  //브레이크
                        if (Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0.0) { lso_Temp = ls_Trsp + "/" + ls_Brkr; }
                    }
                    if (lso_Temp != "")
                    {
                        fontSize = _g.MeasureString(lso_Temp, g_fntX);
                    }
                    posY = iTempY - (int)fontSize.Height - 1;
                    _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
                    //==========	Excel 글자 출력 ==========
                    DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

                    lso_Temp = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650); //전원선
                    }
                    posY = iTempY + 2;
                    _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
                    //==========	Excel 글자 출력 ==========
                    DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0 && Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0.0)
                    { // 변압기가 있을경우 출력 값을 Type이 SN인것만 출력, MCA가 있는 실내기 만 출력
                        lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
                        posY = iTempY + (int)fontSize.Height;
                        _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY + 2);
                        DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY + 2, piPointX);    // MultiLanguage 글자 출력

                    } //변압기
                    // The sum caption goes 1.5 heading heights below the second line.
                    // `draw_explanation` then draws the sum legend directly under it, so nothing
                    // is drawn there when `pb_sumFlg` is false.
                    if (pb_sumFlg)
                    {
                        lso_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(647); //sum
                        fontSize = _g.MeasureString(lso_Temp, g_fntX1);
                        posY = iTempY + (int)(fontSize.Height * 1.5);
                        _g.DrawString(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY);
                        //==========	Excel 글자 출력 ==========
                        DXF_MLTEXT(lso_Temp, g_fntX1, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력
                        draw_explanation(iTempX + 2, posY + (int)fontSize.Height);     // Sum 이 있는 경우에만 범례 출력
                    }
                }
            }
        }
        /// <summary>
        /// Draws the red notes at the given point. On screen they are one CRLF-joined string. For
        /// DXF each note is emitted separately, with its y worked out by hand.
        /// </summary>
        private void PowerLine_Comments(int pi_posX, int pi_posY)
        {
            int[] piPointX = { 70, 0, 0, 0 };
            string p_strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1581);//MCA기준
            p_strMsg += "\r\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1582);
            // When `gi_SmlMLFlag` is 6, an extra asterisk note is added after a blank line.
            if (gi_SmlMLFlag == 6)
            {
                p_strMsg += "\r\n";
                p_strMsg += "\r\n" + "*" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2931);
            }

            // The R32 note is added only for series V2 when the outdoor unit's system reference is
            // "R32" and `HasR32OptionP()` is true. `HasR32OptionP()` is called only when both
            // earlier conditions hold.
            bool ls_HasReferR32 = Utils._Series == enm_Series.V2.ToString() && CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32"
                && HasR32OptionP();
            string ls_ReferR32 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3099);//* OptionP Comn.C. 동봉일 경우 분배기 수량 1.7배 Up해서 선정 (※Option P Comn.C 키트 : type Q)

            if (ls_HasReferR32)
            {
                p_strMsg += "\r\n";
                p_strMsg += "\r\n" + ls_ReferR32;
            }

            // The screen draw happens before `p_strMsg` is reused for the per-line DXF text below.
            _g.DrawString(p_strMsg, g_fntX, g_RedBrush, pi_posX, pi_posY);

            //==========	Excel 글자 출력 ==========
            p_strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1581);
            // The first DXF line is at `pi_posY`. Each later line's y comes from the height of
            // this first note measured in `g_fntX`.
            DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, pi_posY, piPointX);    // MultiLanguage 글자 출력

            SizeF fontSize = _g.MeasureString(p_strMsg, g_fntX);
            int py = pi_posY + (int)fontSize.Height;
            p_strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1582);
            DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력

            if (gi_SmlMLFlag == 6)
            {
                // Two heights are added because the screen string has a blank line before this
                // note. Example: height 12 puts the note at `pi_posY` + 12 + 24.
                py = py + (int)fontSize.Height * 2;
                p_strMsg = "*" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2931);
                DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력            

            }

            if (ls_HasReferR32)
            {                
                // The step is taken from `py` as already advanced. So with both optional notes,
                // the R32 note is two more heights below the asterisk note, matching the screen
                // layout.
                py = py + (int)fontSize.Height * 2;
                p_strMsg = ls_ReferR32;
                DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력
            }

        }

        /// <summary>
        /// Reduced form of the total-line legend for the non-total case. It draws the main dashed
        /// line, one short dashed sample line with its split caption, the transformer/breaker
        /// caption above the line and the cable caption below it. It draws no network entries, no
        /// heading and no SN/indoor-type case. Row 0 of `Utils._dtProject` must exist.
        /// </summary>
        private void Power_nonTotalLine_explanation(int pi_BiasY)
        {
            int[] piPointX = { 0, 0, 0, 0 };
            int[] piPointX2 = { 0, 0, 0, 0 };
            //========	Excel에 출력할 데잍더를 위한 변수 =========

            string ls_Temp = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            // Same baseline as the total-line method: `gi_OutDrBiasY` + `pi_BiasY` + 30. Captions
            // are placed relative to this y.
            int posY = gi_OutDrBiasY + pi_BiasY + 30;
            int posX = 5;
            int posX1 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX, posY, posX1, posY);
            //==========	Excel 점선 출력 ==========
            DXF_DashLine(posX, posY, posX1, posY, piPointX2);
            SizeF fontSize = _g.MeasureString(ls_Temp, g_fntX);
            int iTempY = posY;
            int iTempX = posX;
            posY -= (int)fontSize.Height / 2;
            posX = posX1 + 2;

            // The sample line sits two heights plus 5 above the main line, one height lower than
            // in the total-line method's non-SN branch.
            posY = iTempY - (int)fontSize.Height * 2 - 5;
            posX1 = iTempX + 10;
            _g.DrawLine(dashBluPen, iTempX, posY, posX1, posY);
            //==========	Excel 점선 출력 ==========
            DXF_DashLine(iTempX, posY, posX1, posY, piPointX2);
            fontSize = _g.MeasureString(ls_Temp, g_fntX);
            posY -= (int)fontSize.Height / 2;
            posX = posX1 + 2;
            string s_temp1 = ls_Temp;
            string s_temp2 = "";
            // Same 20-character split as the total-line method. The remainder goes one height down
            // and 15 units right.
            int temp_len = 20;
            if (ls_Temp.Length > temp_len)
            {
                s_temp1 = ls_Temp.Substring(0, temp_len);
                s_temp2 = ls_Temp.Substring(temp_len);
            }
            _g.DrawString(s_temp1, g_fntX, g_Brush, posX, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(s_temp1, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

            posY += (int)fontSize.Height;
            posX += 15;
            _g.DrawString(s_temp2, g_fntX, g_Brush, posX, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(s_temp2, g_fntX, g_Brush, posX, posY, piPointX);    // MultiLanguage 글자 출력

            string lso_Temp = "";
            string ls_Trsp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649); //트랜스포머
            string ls_Brkr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238); //브레이커
            // Same caption choice as the total-line method, minus the indoor-type-30005 case.
            // `dsp_MCA` 0 gives "transformer/breaker" or breaker alone, chosen by `dsp_Breaker`.
            // Otherwise it gives transformer or nothing.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    lso_Temp = ls_Trsp + "/" + ls_Brkr;
                }
                else { lso_Temp = ls_Brkr; }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    lso_Temp = ls_Trsp;
                }
                else
                {
                    lso_Temp = "";
                }
            }

            if (lso_Temp != "")
            {
                fontSize = _g.MeasureString(lso_Temp, g_fntX);
            }
            // If the caption is empty, the previously measured height still sets this position.
            posY = iTempY - (int)fontSize.Height - 1;
            _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력

            lso_Temp = "";
            string lso_Temp1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            lso_Temp1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650); //전원선
            // The cable caption is shown below the line only when `dsp_Cable` is 0.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                lso_Temp = lso_Temp1;
            }
            posY = iTempY + 2;
            _g.DrawString(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY);
            //==========	Excel 글자 출력 ==========
            DXF_MLTEXT(lso_Temp, g_fntX, g_Brush, iTempX + 2, posY, piPointX);    // MultiLanguage 글자 출력
        }


        /// <summary>
        /// Draws indoor wiring for up to three branches in slot order. `pi_BranchType` must have at
        /// least three entries. `pl_IndrInfo` is indexed only for slots whose type is non-zero.
        /// </summary>
        public void draw_Wiring_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, Size p_BrnchSize, int pi_OptnposX0)
        {
            // Rebuilds the wiring table before any branch is drawn, so the per-branch calls below
            // work on a fresh table.
            Make_WiringRcInfo_Datatable();

            // Resets the wiring error state to -1 before the branches are processed.
            gi_WrngErr = -1;
            int branchPosY = 0;
            for (int brnch_num = 0; brnch_num < 3; brnch_num++)
            {
                if (pi_BranchType[brnch_num] != 0)
                {
                    // The y returned by each branch becomes the start of the next. A skipped slot
                    // (type 0) leaves the y unchanged, so later branches close up the gap. The
                    // branch type itself is passed on to the drawing call.
                    branchPosY = draw_eachIndoorWire_FM(brnch_num, branchPosY, pl_IndrInfo[brnch_num], p_BrnchSize, Bluepen[1], pi_BranchType[brnch_num], pi_OptnposX0);
                }
            }
        }
    }
}
