using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Inst_Output.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Draws up to three legend texts one line apart. The line height comes from text 649 even
        /// when it is hidden, and a hidden line leaves a gap instead of moving the rest up.
        /// </summary>
        void draw_explanation(int pi_posX, int pi_baseY)
        {
            string ls_Lang;
            SizeF lNameSize = new SizeF();
            int li_Height;

            ls_Lang = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            lNameSize = _g.MeasureString(ls_Lang, g_fntX);
            li_Height = (int)(lNameSize.Height);
            // A dsp_ value converting to 0 means the item is shown. The same rule applies to every
            // dsp_ column below.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY);
                DXF_MLTEXT(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY);
            }

            ls_Lang = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height);
                DXF_MLTEXT(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height);
            }

            ls_Lang = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height * 2);
                DXF_MLTEXT(ls_Lang, g_fntX, g_Brush, pi_posX, pi_baseY + li_Height * 2);
            }
        }

        /// <summary>
        /// V2 with WiringPline "0" and SN use the total-line legend, and only the first adds the
        /// summary. Other V2 projects use the V2 variant. All other series use the plain one with
        /// no 10 offset.
        /// </summary>
        void Power_Line_explanation(int pi_BiasY)
        {
            if(Utils._Series == enm_Series.V2.ToString())
            {
                if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")
                {
                    Power_TotalLine_explanation(pi_BiasY + 10, true);
                }
                else
                {
                    Power_nonTotalLine_explanationV2(pi_BiasY + 10);
                }
            }
            else if( Utils._Series == enm_Series.SN.ToString() )
            {
                Power_TotalLine_explanation(pi_BiasY + 10, false);
            }
            else
            {
                Power_nonTotalLine_explanation(pi_BiasY);
            }
        }

        void Power_nonTotalLine_explanationV2(int pi_BiasY)
        {
            string ls_Buffer;
            SizeF lNameSize = new SizeF();
            int liBasY, liPx1, liPx2;

            ls_Buffer = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            liBasY = gi_OutDrBiasY + pi_BiasY + 30;
            liPx1 = 5;
            liPx2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, liPx1, liBasY, liPx2, liBasY);
            DXF_DashLine(liPx1, liBasY, liPx2, liBasY);
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            int liposY2 = liBasY;
            int liposX2 = liPx1;
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;

            string ls_Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            lNameSize = _g.MeasureString(ls_Title, g_fntX1);
            liBasY = liposY2 - (int)(lNameSize.Height) * 2 - 1;
            _g.DrawString(ls_Title, g_fntX1, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Title, g_fntX1, g_Brush, liposX2 + 2, liBasY);

            liBasY = liposY2 - (int)(lNameSize.Height) * 3 - 5;
            liPx2 = liposX2 + 10;
            _g.DrawLine(dashBluPen, liposX2, liBasY, liPx2, liBasY);
            DXF_DashLine(liposX2, liBasY, liPx2, liBasY);

            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;
            string ls_Buffer2;
            string ls_Buffer3 = "";
            // Texts longer than 20 characters wrap once. The remainder goes on the next line,
            // indented 15. Example: a 26-character text gives 20 + 6.
            int li_Num = 20;
            ls_Buffer2 = ls_Buffer;
            if (ls_Buffer.Length > li_Num)
            {
                ls_Buffer2 = ls_Buffer.Substring(0, li_Num);
                ls_Buffer3 = ls_Buffer.Substring(li_Num);
            }
            _g.DrawString(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            liBasY += (int)(lNameSize.Height);
            liPx1 = liPx1 + 10 + 5;
            _g.DrawString(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);


            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            string ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            // Both flags shown gives "649-text/238-text". Only MCA gives the 238 text, only
            // breaker the 649 text, neither an empty string.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    ls_Buffer = ls_Buffer + "/" + ls_Buffer4;
                else ls_Buffer = ls_Buffer4;
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                ls_Buffer = ls_Buffer;
            else ls_Buffer = "";
            // An empty label is not measured, so lNameSize keeps the last real text height. The
            // offsets here and the 4-line gap before the second legend line use that height.
            if (ls_Buffer != "")
            {
                lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            }
            liBasY = liposY2 - (int)(lNameSize.Height) - 1;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);

            ls_Buffer = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            liBasY = liposY2 + 2;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);

            ls_Buffer = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            // The second legend line is four text heights plus 2 below the first. Example: height
            // 14 gives liposY2 + 58.
            liBasY = liposY2 + (int)(lNameSize.Height) * 4 + 2;
            liPx1 = liposX2;
            liPx2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, liPx1, liBasY, liPx2, liBasY);
            DXF_DashLine(liPx1, liBasY, liPx2, liBasY);
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            int liposY3 = liBasY;
            int liposX3 = liPx1;
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;

            // The title grows with optional parts. gi_HrFlag == 1 adds the 602 text and
            // gb_IncludeDXK adds the 948 text, each after ", ".
            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            if (gi_HrFlag == 1) {
                ls_Buffer = ls_Buffer + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
            }
            if (gb_IncludeDXK) {
                ls_Buffer = ls_Buffer + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);
            }
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX1);
            liBasY = liposY3 - (int)(lNameSize.Height) * 2 - 1;
            _g.DrawString(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);

            ls_Buffer = "";
            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    ls_Buffer = ls_Buffer + "/" + ls_Buffer4;
                else ls_Buffer = ls_Buffer4;
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                ls_Buffer = ls_Buffer;
            else ls_Buffer = "";
            if (ls_Buffer != "")
            {
                lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            }
            liBasY = liposY3 - (int)(lNameSize.Height) - 1;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);

            ls_Buffer = "";
            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            // Below the second line, voltage and cable combine the same way as breaker and MCA
            // above: "651/650", only one of them, or empty.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    ls_Buffer = ls_Buffer + "/" + ls_Buffer4;
                else ls_Buffer = ls_Buffer4;
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                ls_Buffer = ls_Buffer;
            else ls_Buffer = "";
            liBasY = liposY3 + 2;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);

        }

        void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg)
        {
            string ls_Buffer;
            SizeF lNameSize = new SizeF();
            int liBasY, liPx1, liPx2;

            ls_Buffer = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            liBasY = gi_OutDrBiasY + pi_BiasY + 30;
            liPx1 = 5;
            liPx2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, liPx1, liBasY, liPx2, liBasY);
            DXF_DashLine(liPx1, liBasY, liPx2, liBasY);
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            int liposY2 = liBasY;
            int liposX2 = liPx1;
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;

            string ls_Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            lNameSize = _g.MeasureString(ls_Title, g_fntX1);
            liBasY = liposY2 - (int)(lNameSize.Height) * 2 - 1;
            _g.DrawString(ls_Title, g_fntX1, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Title, g_fntX1, g_Brush, liposX2 + 2, liBasY);

            liBasY = liposY2 - (int)(lNameSize.Height) * 3 - 5;
            liPx2 = liposX2 + 10;
            _g.DrawLine(dashBluPen, liposX2, liBasY, liPx2, liBasY);
            DXF_DashLine(liposX2, liBasY, liPx2, liBasY);

            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;
            string ls_Buffer2;
            string ls_Buffer3 = "";
            int li_Num = 20;
            ls_Buffer2 = ls_Buffer;
            if (ls_Buffer.Length > li_Num)
            {
                ls_Buffer2 = ls_Buffer.Substring(0, li_Num);
                ls_Buffer3 = ls_Buffer.Substring(li_Num);
            }
            _g.DrawString(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            liBasY += (int)(lNameSize.Height);
            liPx1 = liPx1 + 10 + 5;
            _g.DrawString(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);


            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            string ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    ls_Buffer = ls_Buffer + "/" + ls_Buffer4;
                else ls_Buffer = ls_Buffer4;
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                ls_Buffer = ls_Buffer;
            else ls_Buffer = "";
            if (ls_Buffer != "")
            {
                lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            }
            liBasY = liposY2 - (int)(lNameSize.Height) - 1;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);

            ls_Buffer = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            liBasY = liposY2 + 2;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX2 + 2, liBasY);



            ls_Buffer = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            liBasY = liposY2 + (int)(lNameSize.Height) * 4 + 2;
            liPx1 = liposX2;
            liPx2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, liPx1, liBasY, liPx2, liBasY);
            DXF_DashLine(liPx1, liBasY, liPx2, liBasY);
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            int liposY3 = liBasY;
            int liposX3 = liPx1;
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;

            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            if (gi_HrFlag == 1) {
                ls_Buffer = ls_Buffer + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
            }
            if (gb_IncludeDXK) {
                ls_Buffer = ls_Buffer + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);
            }
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX1);
            liBasY = liposY3 - (int)(lNameSize.Height) * 2 - 1;
            _g.DrawString(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);

            ls_Buffer = "";
            // In this variant the second line's upper label shows only MCA and never the breaker.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            }
            if (ls_Buffer != "")
            {
                lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            }
            liBasY = liposY3 - (int)(lNameSize.Height) - 1;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);

            ls_Buffer = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            liBasY = liposY3 + 2;
            _g.DrawString(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer, g_fntX, g_Brush, liposX3 + 2, liBasY);

            if (pb_sumFlg)
            {
                // 言語取得
                ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(647);
                SizeF fSize = _g.MeasureString(ls_Buffer, g_fntX1);
                // The summary title starts 1.5 text heights below the line, truncated. Example:
                // height 15 gives +22, and the legend texts start 15 further down.
                liBasY = liposY3 + (int)(fSize.Height * 1.5);
                _g.DrawString(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);
                DXF_MLTEXT(ls_Buffer, g_fntX1, g_Brush, liposX3 + 2, liBasY);
                draw_explanation(liposX3 + 2, liBasY + (int)fSize.Height);
            }
        }

        void Power_nonTotalLine_explanation(int pi_BiasY)
        {
            string ls_Buffer;
            SizeF lNameSize = new SizeF();
            int liBasY, liPx1, liPx2;

            ls_Buffer = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            liBasY = gi_OutDrBiasY + pi_BiasY + 30;
            liPx1 = 5;
            liPx2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, liPx1, liBasY, liPx2, liBasY);
            DXF_DashLine(liPx1, liBasY, liPx2, liBasY);
            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);

            int liposY2 = liBasY;
            int liposX2 = liPx1;
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;

            // This variant has no title, so the sample line is two text heights plus 5 above the
            // legend line instead of three.
            liBasY = liposY2 - (int)(lNameSize.Height) * 2 - 5;
            liPx2 = liposX2 + 10;
            _g.DrawLine(dashBluPen, liposX2, liBasY, liPx2, liBasY);
            DXF_DashLine(liposX2, liBasY, liPx2, liBasY);

            lNameSize = _g.MeasureString(ls_Buffer, g_fntX);
            liBasY -= (int)(lNameSize.Height / 2);
            liPx1 = liPx2 + 2;
            string ls_Buffer2;
            string ls_Buffer3 = "";
            int li_Num = 20;
            ls_Buffer2 = ls_Buffer;
            if (ls_Buffer.Length > li_Num)
            {
                ls_Buffer2 = ls_Buffer.Substring(0, li_Num);
                ls_Buffer3 = ls_Buffer.Substring(li_Num);
            }
            _g.DrawString(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer2, g_fntX, g_Brush, liPx1, liBasY);
            liBasY += (int)(lNameSize.Height);
            liPx1 = liPx1 + 10 + 5;
            _g.DrawString(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);
            DXF_MLTEXT(ls_Buffer3, g_fntX, g_Brush, liPx1, liBasY);

            // まずはブレイカー
            ls_Buffer3 = "";
            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            string ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    ls_Buffer3 = ls_Buffer + "/" + ls_Buffer4;
                else ls_Buffer3 = ls_Buffer4;
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                ls_Buffer3 = ls_Buffer;
            else ls_Buffer3 = "";
            // Measured only when non-empty, so the offset below keeps a real text height.
            if (ls_Buffer3 != "")
            {
                lNameSize = _g.MeasureString(ls_Buffer3, g_fntX);
            }
            // どっちかが入ってる！ということで
            liBasY = liposY2 - (int)(lNameSize.Height) - 1;
            _g.DrawString(ls_Buffer3, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer3, g_fntX, g_Brush, liposX2 + 2, liBasY);

            ls_Buffer3 = "";
            ls_Buffer = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            ls_Buffer4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_Buffer3 = ls_Buffer4;
            }
            liBasY = liposY2 + 2;
            _g.DrawString(ls_Buffer3, g_fntX, g_Brush, liposX2 + 2, liBasY);
            DXF_MLTEXT(ls_Buffer3, g_fntX, g_Brush, liposX2 + 2, liBasY);
        }

        public void draw_Wiring_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, Size p_BrnchSize)
        {
            int liDaishi;

            liDaishi = 0;
            gi_WrngErr = -1;

            // Exactly three branch slots are read, so pi_BranchType and pl_IndrInfo need at least
            // three entries. A type of 0 skips the slot. Each call returns the index the next slot
            // starts from.
            for (int ii = 0; ii < 3; ii++)
            {
                if (pi_BranchType[ii] != 0)
                {
                    liDaishi = draw_eachIndoorWire_FM(ii, liDaishi, pl_IndrInfo[ii], p_BrnchSize, Bluepen[1], pi_BranchType[ii]);
                }
            }
        }

        #region 伝送線描画
        public void draw_Wiring_transmission()
        {
            int liPx1, liPx2, liPy, liBasY;
            int liRowNos;
            int ii;


            // 渡り配線
            liPx1 = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            liPx2 = liPx1;
            liPy = gi_OutDrBiasY + gi_Outdrheight * 3 / 4;
            liBasY = gi_OutDrBiasY + 500;
            // Vertical signal line beside the outdoor unit, shifted by gi_AutoPosx, from
            // three-quarters of its height to 500 below its top.
            _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
            DXF_SignalLine(liPx1, liPy, liPx2, liBasY);

            // RCシステム行の表示
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());
            drawAutoAdressLine(gi_WiredAuto);

            // 追加エモシリーズの皆さん用
            liPx1 = gi_OutDrBiasX - gi_LnBiasX;
            // One entry per outdoor module. Modules after the first get their own power line, and
            // H1/H2 terminals are drawn only when there is more than one module.
            liRowNos = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model).Rows.Count;
            for ( ii = 0; ii < liRowNos; ii++ )
            {
                if (ii != 0)
                {
                    draw_eachOntdr_PwLine(ii, liPx1, Greenpen[1]);
                }
                if (liRowNos != 1)
                {
                    draw_Outdr_H1H2(ii, liPx1);
                }
            }

            // liPx3 is 10 left of the branch-box column and liPx5 is the indoor-unit column. All
            // vertical runs and branches are placed against these two.
            int liPx3 = gi_BiasX - gi_Rbwidth - 10;
            int liPx5 = gi_BiasX + gi_BiasIndrX;

            // 室外本体から1段目に接続する伝送線引く
            liPx1 = gi_OutDrBiasX + gi_OutdrWidth;
            // The trunk leaves the outdoor unit at mid height. If the first row's box has no real
            // indoor unit, it stops one gi_LnBiasX short, where the diagonal step below begins.
            liPy = gi_OutDrBiasY + gi_Outdrheight / 2;
            liBasY = liPy;
            if (HasRealIndoor_SameRb(0))
            {
                liPx2 = liPx3;
                _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                DXF_SignalLine(liPx1, liPy, liPx2, liPy);
            }
            else
            {
                liPx2 = liPx3 - gi_LnBiasX;
                _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                DXF_SignalLine(liPx1, liPy, liPx2, liPy);
            }

            // 室外LN出力
            string ls_LN = gs_LN;
            SizeF lSize = _g.MeasureString(ls_LN, g_fntX);
            int li_y = liPy - (int)(lSize.Height);
            _g.DrawString(ls_LN, g_fntX, g_Brush, liPx1 + 2, li_y);
            // The CAD text sits 4 units lower than the screen text. Keep both calls together when
            // moving the label.
            DXF_MLTEXT(ls_LN, g_fntX, g_Brush, liPx1 + 2, li_y + 4);

            liPx1 = liPx2;
            liPy = liBasY;
            // 個々に配線
            int li_Premium = 0;
            int li_OldRb = -1;
            int liStPx = 0;
            int liStPy = 0;
            int liEndPx = 0;
            int liEndPy = 0;
            for (ii = 0; ii < dtViwIndoor.Count; ii++)
            {
                bool lb_FtFlg = false;
                // A run of RBinfo 1 rows starts a new branch to the indoor column when the
                // previous row was not 1, or when the previous indoor unit is a future unit.
                if (li_Premium != 1 && g_RbUnit[ii].RBinfo == 1)
                    lb_FtFlg = true;
                else
                {
                    if (ii>0 && g_IndrUnit[ii - 1].FutureFlag == 1 && g_RbUnit[ii].RBinfo == 1)
                        lb_FtFlg = true;
                }
                // The branch to the indoor column liPx5 is drawn only for a real indoor unit, not
                // for a future one.
                if (lb_FtFlg && g_IndrUnit[ii].FutureFlag == 0)
                {
                    liPx2 = liPx5;
                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                    DXF_SignalLine(liPx1, liPy, liPx2, liPy);
                    liPx1 = liPx2;
                    liPy = liBasY;
                }

                // 室外ユニット〜渡り開始までの配線
                if (!IsEnableLastRb(ii))
                {
                    // Row 0 always steps down toward the next row. Later rows do so only when
                    // HasRealIndoorRb_AfterMe finds a real indoor unit further on.
                    bool lb_NotOne = true;
                    if (ii > 0)
                        lb_NotOne = HasRealIndoorRb_AfterMe(ii);
                    if (lb_NotOne)
                    {
                        // Row with no branch box: step straight down. Row whose box has a real
                        // indoor unit: step one gi_LnBiasX diagonally left. Otherwise keep the
                        // current x.
                        if (g_RbUnit[ii].RBinfo == -1)
                        {
                            liBasY = liPy + gi_LnBiasX;
                            liPx2 = liPx1;
                        }
                        else
                        {
                            if (HasRealIndoor_SameRb(ii))
                            {
                                liBasY = liPy + gi_LnBiasX;
                                liPx2 = liPx1 - gi_LnBiasX;
                            }
                            else
                            {
                                liPx1 = liPx2;
                                liBasY = liPy + gi_LnBiasX;
                            }
                        }
                        // type -1:なし 0:単品 1:プレ 2:増段1 3:増段1昇圧
                        _g.DrawLine(Greenpen[1], liPx2, liBasY, liPx1, liPy);
                        DXF_SignalLine(liPx2, liBasY, liPx1, liPy);

                        liPx1 = liPx2;
                        liPy = liBasY;
                        int li_Type = What_RealUnit_NextRb(ii);
                        if (g_RbUnit[ii].RBinfo == 1)            // 最後プレがある場合はGeDucX2段目へ
                        {
                            if (li_Type == 0 || li_Type == 2)     // 次段がブレのときのみ
                            {
                                if (g_IndrUnit[ii].FutureFlag != 0)
                                {
                                    liPx1 = liPx2;
                                    liBasY = liPy + gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                                    DXF_SignalLine(liPx1, liPy, liPx2, liPy);
                                }
                                else
                                {
                                    liPx2 = liPx3;
                                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                                    DXF_SignalLine(liPx1, liPy, liPx2, liPy);

                                    liPx1 = liPx2;
                                    liPy = liBasY;

                                    liBasY = liPy + gi_LnBiasX;
                                    liPx2 = liPx1 - gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], liPx2, liBasY, liPx1, liPy);
                                    DXF_SignalLine(liPx2, liBasY, liPx1, liPy);

                                    liPx1 = liPx2;
                                    liPy = liBasY;
                                }
                            }
                        }
                        liPx2 = liPx1;
                        // The drop ends two gi_LnBiasX above the next row's bottom: the indoor
                        // unit's bottom for RBinfo 1, the branch box bottom for 0 or 2, otherwise
                        // one row pitch lower.
                        liBasY = liPy + gi_PHeight - gi_LnBiasX * 2;
                        if (g_RbUnit[ii + 1].RBinfo == 1)
                        {
                            liBasY = g_IndrUnit[ii+1].Location.Y + g_IndrUnit[ii + 1].Height - gi_LnBiasX * 2;
                        }
                        else if (g_RbUnit[ii + 1].RBinfo == 0 || g_RbUnit[ii + 1].RBinfo == 2)
                            liBasY = gi_BiasY + gi_PHeight * (ii + 1) + 5 + gi_Rbheight - gi_LnBiasX * 2;
                        _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                        DXF_SignalLine(liPx1, liPy, liPx2, liBasY);

                        liPx1 = liPx2;
                        liPy = liBasY;
                        // 次段がリアカリの場合は
                        if (g_RbUnit[ii + 1].RBinfo == -1)
                        {
                            liBasY = liPy + gi_LnBiasX;
                            liPx2 = liPx1;
                        }
                        else 
                        {
                            // The final step ends one gi_LnBiasX above that bottom, the height
                            // where the next row's horizontal branch starts. It jogs right only
                            // when that row has a real indoor unit.
                            liBasY = gi_BiasY + gi_PHeight * (ii + 1) + 5 + gi_Rbheight - gi_LnBiasX;
                            if (g_RbUnit[ii + 1].RBinfo == 1)
                            {
                                liBasY = g_IndrUnit[ii + 1].Location.Y + g_IndrUnit[ii + 1].Height - gi_LnBiasX;
                            }
                            if (HasRealIndoor_SameRb(ii + 1))
                            {
                                liPx2 = liPx1 + gi_LnBiasX;
                            }
                            else
                            {
                                liPx2 = liPx1;
                            }
                        }
                        _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                        DXF_SignalLine(liPx1, liPy, liPx2, liBasY);

                        liPx1 = liPx2;
                        liPy = liBasY;
                    }
                }
                if (g_RbUnit[ii].RBinfo == -1)
                {
                    // li_OldRb == 0 can only be set by an earlier row, so ii >= 1 here and row ii
                    // - 1 exists.
                    if (li_OldRb == 0 && HasRealIndoor_SameRb(ii))
                    {
                        liStPx = liPx5;
                        liStPy = g_IndrUnit[ii - 1].Location.Y + g_IndrUnit[ii - 1].Height - gi_LnBiasX;
                        // For row 0 the previous branch started at the outdoor unit's mid height,
                        // the same y as the trunk and as draw_RbSingle_Transmission_Line.
                        if (ii - 1 == 0)
                            liStPy = gi_OutDrBiasY + gi_Outdrheight / 2;

                        liEndPx = liStPx - gi_LnBiasX;
                        liEndPy = liStPy + gi_LnBiasX;
                        // With a future unit above, the jog stays vertical at liPx5 - gi_LnBiasX
                        // instead of going diagonally.
                        if (g_IndrUnit[ii - 1].FutureFlag == 1)
                        {
                            liStPx = liPx5 - gi_LnBiasX;
                            liEndPx = liStPx;
                        }
                        _g.DrawLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);
                        DXF_SignalLine(liStPx, liStPy, liEndPx, liEndPy);

                        liStPx = liEndPx;
                        liStPy = liEndPy;
                        liEndPx = liStPx;
                        liEndPy = g_IndrUnit[ii].Location.Y + g_IndrUnit[ii].Height - gi_LnBiasX * 2;
                        _g.DrawLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);
                        DXF_SignalLine(liStPx, liStPy, liEndPx, liEndPy);

                        liStPx = liEndPx;
                        liStPy = liEndPy;
                        liEndPx = liPx5;
                        liEndPy = liStPy + gi_LnBiasX;
                        if (g_IndrUnit[ii].FutureFlag == 1)
                        {
                            liStPx = liPx5 - gi_LnBiasX;
                            liEndPx = liStPx;
                        }
                        _g.DrawLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);
                        DXF_SignalLine(liStPx, liStPy, liEndPx, liEndPy);

                    }
                }
                else if (g_RbUnit[ii].RBinfo == 0)
                {
                    draw_RbSingle_Transmission_Line(ii);
                }
                else if (g_RbUnit[ii].RBinfo == 2)
                {
                    draw_RbMurti_Transmission_Line(ii);
                }
                // li_Premium remembers the previous row's RBinfo of any kind. li_OldRb remembers
                // only the last single (0) or multi (2) box, so rows with -1 or 1 in between keep
                // it.
                li_Premium = g_RbUnit[ii].RBinfo;
                if (g_RbUnit[ii].RBinfo == 0 || g_RbUnit[ii].RBinfo == 2)
                    li_OldRb = g_RbUnit[ii].RBinfo;
            }

            // ---
            Calc_DaishiWidth();

            // Reset before validating groups, so the error left after this method comes only from
            // the checks below.
            gi_WrngErr = -1;

            int li_Err = 0;
            foreach (WireGroup WireGr in g_WiredGroup)
            {
                if (WireGr.WireDan > 0)
                {
                    // li_PosIdx keeps -99 unless Is_SeveralRbMixtured sets it. It is used as a
                    // g_RbUnit index only on the li_RbNum > 1 path, so that call must supply a
                    // real row there.
                    int li_PosIdx = -99;
                    int li_RbNum = 0;
                    int li_mlFlg = 0;
                    Pen lpWork = Bluepen[1];
                    int li_MxRcNos = get_RCGrRCNos(WireGr.RCGr);
                    // An RC group with no remote-controller ports is marked -611 unless
                    // Is_RCGrDXKOne accepts it or gb_NoRc_Permit allows units without a remote.
                    if (li_MxRcNos == 0 && !Is_RCGrDXKOne(WireGr) && !gb_NoRc_Permit)       // RC接続無しはRCなしのみ配管禁止
                    {
                        lpWork = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // Is_SeveralRbMixtured fills li_Err, li_RbNum and li_PosIdx. When it returns
                    // true, only li_Err is checked (-1 gives -781, -2 gives -780), and the
                    // multiple-kind check below is skipped.
                    if (Is_SeveralRbMixtured(WireGr.RCGr, out li_Err, out li_RbNum, out li_PosIdx))   // 今回のデータ
                    {
                        if (li_Err == -1)
                        {
                            lpWork = Redepen[1];
                            gi_WrngErr = -781;
                        }
                        else if (li_Err == -2)
                        {
                            lpWork = Redepen[1];
                            gi_WrngErr = -780;
                        }
                    }
                    else if (Is_RCGr_MultipleKind(WireGr.RCGr, out li_mlFlg))
                    {
                        lpWork = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    else
                    {
                        // li_mlFlg is set by the Is_RCGr_MultipleKind call in the else-if above.
                        // That call runs on this path because the else branch is reached only
                        // after it returns false.
                        gi_RCMaxNos = 2;        // 通常RoomCon最大RC口数
                        if (li_mlFlg == 2)
                            gi_RCMaxNos = 4;    // 増段1の場合は50形6HPRC 
                        // Exceeding the port limit turns the group red but sets no error code.
                        if (li_MxRcNos > gi_RCMaxNos)     // 最大RC口数を超えている,RCに接続されているユニットの配管数
                        {
                            lpWork = Redepen[1];
                        }
                        else if (li_RbNum > 1)      // 増段かプレがまとまれている
                        {
                            // 同じプレでHPとなるのはNGにすること。コースを統一する必要があるから。
                            if (g_RbUnit[li_PosIdx].RBMultiInfo > 0 && Is_RCGr_Connect_DifferentMultipleRb(WireGr.RCGr))
                            {
                                lpWork = Redepen[1];
                                gi_WrngErr = -782;
                            }
                            if (gi_WrngErr == -1 && !Is_Mixed_OAU(WireGr.RCGr))
                            {
                                lpWork = Redepen[1];
                                gi_WrngErr = -898;
                            }
                        }
                    }
                    // RCGr numbers groups from 1, and 0 means no assignment. The group is drawn
                    // from the indoor row at RCGr - 1, and that row's WireDan is used, not
                    // WireGr.WireDan.
                    int li_Daishi = WireGr.RCGr - 1;
                    draw_eachWiring(li_Daishi, lpWork, g_IndrUnit[li_Daishi].WireDan, true);
                }
            }

            // RCアサインのない室内機に単段接続
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                Pen lpWork = Bluepen[1];
                // Units with no RC group are wired one by one. They turn red with -611 when they
                // have neither remote type, are not one of the two listed INDR_Type codes, are not
                // a future unit, and no-RC is not permitted.
                if (g_IndrUnit[i].RCGr == 0)    // RCアサインが無い室内機
                {
                    if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0
                        && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30001
                        && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30002
                        && g_IndrUnit[i].FutureFlag == 0 && !gb_NoRc_Permit)   // RCKのみ以外　RC1が前提
                    {
                        lpWork = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // This runs after the -611 check, so a unit failing both checks ends with
                    // -610.
                    if (Is_RCGr_MultipleKind_OneIndoor(i))
                    {
                        lpWork = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    draw_eachRCWire(i,lpWork);
                }
            }
        }
        #endregion 伝送線描画

        void draw_RbSingle_Transmission_Line(int pi_idx)
        {
            if (HasRealIndoor_SameRb(pi_idx))
            {
                // The branch runs from the box's right edge (liPx4) to the indoor column. liPy2
                // holds that end x and is pulled back one gi_LnBiasX for a future unit.
                int liPx2 = gi_BiasX - gi_Rbwidth - 10;
                int liPx5 = gi_BiasX + gi_BiasIndrX;
                int liPx4 = liPx2 + gi_Rbwidth;
                int liPy2 = liPx5;
                int liPy1 = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
                if (pi_idx == 0)
                {
                    // Row 0 continues the trunk from the outdoor unit's mid height, not the indoor
                    // unit's bottom.
                    liPy1 = gi_OutDrBiasY + gi_Outdrheight / 2;
                }
                int liPy = liPy1;
                if (g_IndrUnit[pi_idx].FutureFlag == 1)
                {
                    liPy2 = liPx5 - gi_LnBiasX;
                }
                _g.DrawLine(Greenpen[1], liPx4, liPy1, liPy2, liPy);
                DXF_SignalLine(liPx4, liPy1, liPy2, liPy);

                string ls_sss = "X1,X2";
                SizeF liSize = _g.MeasureString(ls_sss, g_fntX);
                // The "X1,X2" label is right-aligned to the box's right edge. Example: gi_Rbwidth
                // 80 and text width 30 place it at liPx2 + 50. A second copy goes at the left edge
                // + 2.
                _g.DrawString(ls_sss, g_fntX, g_Brush, liPx2 + gi_Rbwidth - (int)(liSize.Width), liPy1);
                DXF_MLTEXT(ls_sss, g_fntX, g_Brush, liPx2 + gi_Rbwidth - (int)(liSize.Width), liPy1);
                _g.DrawString(ls_sss, g_fntX, g_Brush, liPx2 + 2, liPy1);
                DXF_MLTEXT(ls_sss, g_fntX, g_Brush, liPx2 + 2, liPy1);
            }
        }
    }
}
