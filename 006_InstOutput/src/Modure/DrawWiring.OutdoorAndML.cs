/*
 * Draws the outdoor-unit side of a wiring diagram onto the shared Graphics `_g`, and every shape
 * or text is repeated through a matching DXF_ helper with the same coordinates so the screen and
 * DXF outputs stay in step. `draw_Outdoor_SN` lays out an outdoor picture with a name box and a
 * type box sized by the spec row count. `draw_Outdoor_ML` draws one outdoor box with the supply
 * feed, the current and cable labels, and one label per indoor row. It also refills `gp_Nzl` with
 * one connection point per indoor row, which `draw_IndoorPicture_ML` later reads by index, so it
 * must run first. `draw_Outdoor2Indoor` and the two private helpers draw the signal line and the
 * stepped links between rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;
using Inst_Output.CustomTool;
using System;
using System.Windows.Forms;
using static System.Windows.Forms.MouseButtons;

namespace Inst_Output.Modure
{
    /// <summary>
    /// 배선도를 그림
    /// </summary>
    public partial class DrawWiring
    {
        /// <summary>
        /// 실외기 결선도, 냉난방, HOT/cold, Max1Phase
        /// </summary>
        public void draw_Outdoor_SN()
        {
            string ls_fileNm = "";
            int li;
            // The outdoor index and model are stored into the shared fields `gs_OutdrIdx` and
            // `gs_OutDR_Model`, and `set_drawTypePs` receives the row's `Outdr_Type`, before any
            // drawing starts.
            string ls_tmp = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = ls_tmp;
            Image oImg;
            SizeF wiz = new SizeF();

            ls_tmp = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = ls_tmp;
            // The row count of the spec table becomes `li_nos` and `gi_OutdrNos`, which size the
            // name box below. The picture file name is read from row 0, so the table needs at
            // least one row or `Rows[0]` throws.
            DataTable oTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_tmp));
            int li_nos = oTbl.Rows.Count;
            gi_OutdrNos = li_nos;
            ls_fileNm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(oTbl.Rows[0]["OutDR_Model"].ToString());


            // DXF_Size is called after the model fields are set and before the first shape is
            // emitted.
            DXF_Size();

            string ls_text = "";


            #region 실외기 그림

            oImg = CM.get_OutdoorPictureImage(ls_fileNm);

            // A missing picture skips only the image; the frames, names and type box below are
            // still drawn.
            if (oImg != null)
            {
                _g.DrawImage(oImg, gi_OutDrBiasX, gi_OutDrBiasY,
                             gi_OutdrWidth, gi_Outdrheight);
                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY,
                             gi_OutdrWidth, gi_Outdrheight);
            }


            #endregion 실외기 그림

            #region 실외기 이름 창

            // The frame starts 4 units above the picture and is 4 units taller, so it adds a
            // margin on top only.
            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY - 4,
                             gi_OutdrWidth, gi_Outdrheight + 4);
            DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY - 4,
                             gi_OutdrWidth, gi_Outdrheight + 4, false);

            int xWidth = 0, xHeight = 0;
            int xOutDrPosY, xOutDrPosX;
            int OutDrBitwnHeight = 60;

            // The name box starts `gi_OutrBitwn` units below the bias for each spec row and is 75
            // + 60 per row tall; with 2 rows it starts `2*gi_OutrBitwn` down and is 195 tall.
            xOutDrPosY = gi_OutDrBiasY + gi_OutrBitwn * li_nos;
            xOutDrPosX = gi_OutDrBiasX;
            xWidth = 125;
            _g.DrawRectangle(Bluepen[0], xOutDrPosX, xOutDrPosY, xWidth, 75 + (OutDrBitwnHeight * li_nos));
            DXF_Rectangle(xOutDrPosX, xOutDrPosY, xWidth, 75 + (OutDrBitwnHeight * li_nos), false);


            // Text starts 10 units inside the top of the name box.
            xOutDrPosY = xOutDrPosY + 10;

            #endregion 실외기 이름 창

            #region 실외기 명칭

            ls_text = Utils._dtRowOutdoor["Outdr_UName"].ToString() + "";
            _g.DrawString(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);
            wiz = _g.MeasureString(ls_text, g_fntX);

            ls_text = Utils._dtRowOutdoor["xModelName"].ToString() + "";
            // Each following line's y is the previous y plus the measured text height (rounded by
            // Convert.ToInt32) plus 4, so the name, model and comment stack without overlap.
            xOutDrPosY = xOutDrPosY + Convert.ToInt32(wiz.Height) + 4;
            _g.DrawString(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);
            wiz = _g.MeasureString(ls_text, g_fntX);

            ls_text = Utils._dtRowOutdoor["Outdr_Comment"].ToString() + "";
            xOutDrPosY = xOutDrPosY + Convert.ToInt32(wiz.Height) + 4;
            _g.DrawString(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xOutDrPosX + 2, xOutDrPosY);

            #endregion 실외기 명칭

            #region 실외기 타입
            // The type box is placed at a fixed 75 below the name-box top, under the 75-unit text
            // band. It is inset 4 units and shrunk to 118 by 57.
            xOutDrPosY = gi_OutDrBiasY + gi_OutrBitwn * li_nos + 75;
            xHeight = OutDrBitwnHeight;

            int xOUtDrTypePosY = xOutDrPosY;

            _g.DrawRectangle(Bluepen[0], xOutDrPosX + 4, xOUtDrTypePosY,
                             xWidth - 7, xHeight - 3);
            DXF_Rectangle(xOutDrPosX + 4, xOUtDrTypePosY,
                             xWidth - 7, xHeight - 3, false);
            _g.DrawString("1", g_fntX2, g_Brush, xOutDrPosX + 5, xOUtDrTypePosY + 14);
            DXF_MLTEXT("1", g_fntX2, g_Brush, xOutDrPosX + 8, xOUtDrTypePosY + 14);
            // The brand in preferences row 0 picks the name column: Fujitsu reads OutDR_Name_F,
            // Gensei reads OutDR_Name_G, and any other value reads OutDR_Name_X.
            li = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (li == (int)Brand_index.Fujitsu) { ls_text = oTbl.Rows[0]["OutDR_Name_F"].ToString(); }
            else if (li == (int)Brand_index.Gensei) { ls_text = oTbl.Rows[0]["OutDR_Name_G"].ToString(); }
            else { ls_text = oTbl.Rows[0]["OutDR_Name_X"].ToString(); }
            _g.DrawString(ls_text, g_fntX, g_Brush, xOutDrPosX + 18, xOUtDrTypePosY + 2);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xOutDrPosX + 18, xOUtDrTypePosY + 2);
            wiz = _g.MeasureString(ls_text, g_fntX);

            #endregion 실외기 타입
        }

        /// <summary>
        /// Draws a stepped line from the middle of outdoor `pi_idx` up to the middle of outdoor
        /// `pi_idx-1` through the column at `pi_PosX`. The total rise is `gi_LnBiasY +
        /// (gi_OutrBitwn - 2*gi_LnBiasY) + gi_LnBiasY = gi_OutrBitwn`. For example, with a spacing
        /// of 100 and a bias of 10, the y values run Y, Y-10, Y-90, Y-100.
        /// </summary>
        private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX, Pen wPen)
        {
            int xli_PosX = gi_OutDrBiasX;
            int xli_OHei = gi_Outdrheight;
            int xli_posY = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + xli_OHei / 2;
            int xli_posY2 = xli_posY - gi_LnBiasY;


            //LN              
            _g.DrawLine(wPen, xli_PosX, xli_posY, pi_PosX, xli_posY2);
            DXF_SignalLine(xli_PosX, xli_posY, pi_PosX, xli_posY2);

            // The vertical run is shortened by one `gi_LnBiasY` at each end to leave room for the
            // two diagonals.
            xli_posY = xli_posY2 - (gi_OutrBitwn - gi_LnBiasY * 2);
            _g.DrawLine(wPen, pi_PosX, xli_posY2, pi_PosX, xli_posY);
            DXF_SignalLine(pi_PosX, xli_posY2, pi_PosX, xli_posY);
            xli_posY2 = xli_posY - gi_LnBiasY;
            _g.DrawLine(wPen, pi_PosX, xli_posY, xli_PosX, xli_posY2);
            DXF_SignalLine(pi_PosX, xli_posY, xli_PosX, xli_posY2);
        }

        /// <summary>
        /// Draws the label "H1,H2" right-aligned so that its text ends at `pi_PosX`, with its top
        /// at the vertical middle of outdoor `pi_idx`.
        /// </summary>
        private void draw_Outdr_H1H2(int pi_idx, int pi_PosX)
        {
            int xli_OHei = gi_Outdrheight;
            int xli_posY = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + xli_OHei / 2;

            string lstr = "H1,H2";
            SizeF wiz = _g.MeasureString(lstr, g_fntX);
            int xli_posX1 = (int)(pi_PosX - wiz.Width);

            _g.DrawString(lstr, g_fntX, g_Brush, xli_posX1, xli_posY);
            DXF_MLTEXT(lstr, g_fntX, g_Brush, xli_posX1, xli_posY);
        }
        /// <summary>
        /// 실외기에서 실내기로 연결
        /// </summary>
        /// <param name="p_Pen"></param>
        private void draw_Outdoor2Indoor(Pen p_Pen)
        {
            int xli_OHei = gi_Outdrheight;

            SizeF wiz = new SizeF();

            // The line starts at the right edge of the outdoor picture; despite its name,
            // `xli_PosY1` holds the x of the indoor column.
            int xli_PosX1 = gi_OutDrBiasX + gi_OutdrWidth;
            int xli_PosY1 = gi_BiasX + gi_BiasIndrX;//실내기 bios
            int xli_PosY = gi_OutDrBiasY + xli_OHei / 2;
            int xli_posY1 = 0;

            if (gi_drawType == 0)
            {
                // Only when a first indoor unit exists and its FutureFlag is 1 does the main line
                // stop `gi_LnBiasX` short of the indoor column.
                if (g_IndrUnit != null && g_IndrUnit.Length != 0 && g_IndrUnit[0].FutureFlag == 1)
                {  //?실내기 선
                    xli_PosY1 = xli_PosY1 - gi_LnBiasX;

                }
                _g.DrawLine(p_Pen, xli_PosX1, xli_PosY, xli_PosY1, xli_PosY);
                DXF_SignalLine(xli_PosX1, xli_PosY, xli_PosY1, xli_PosY);
                xli_PosX1 = gi_OutDrBiasX + gi_OutdrWidth;
                xli_PosY = gi_OutDrBiasY + xli_OHei / 2;
                //LN
                string lstr = gs_LN;//"LN"                
                wiz = _g.MeasureString(lstr, g_fntX);//string
                // The LN label sits one text height above the line; the DXF copy is placed 4 units
                // lower than the screen text.
                xli_PosY = xli_PosY - (int)wiz.Height;
                _g.DrawString(lstr, g_fntX, g_Brush, xli_PosX1 + 2, xli_PosY);
                DXF_MLTEXT(lstr, g_fntX, g_Brush, xli_PosX1 + 2, xli_PosY + 4);
            }
            //자동 주소 세팅 마지막 포트옆에   -----------------
            xli_PosX1 = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;//2배 실내기 옆 
            // Both ends share the same x, so the auto-address line is vertical, from three
            // quarters of the outdoor height down to 500 below the outdoor bias.
            xli_PosY1 = xli_PosX1;
            xli_PosY = gi_OutDrBiasY + xli_OHei * 3 / 4;
            xli_posY1 = gi_OutDrBiasY + 500;
            if (gi_drawType == 0)
            {
                _g.DrawLine(Greenpen[1], xli_PosX1, xli_PosY, xli_PosY1, xli_posY1);
                DXF_SignalLine(xli_PosX1, xli_PosY, xli_PosY1, xli_posY1);
            }

            // `gi_WiredAuto` is read from the outdoor row for every draw type, but it is handed to
            // `drawAutoAdressLine` only when `gi_drawType` is 0.
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());
            if (gi_drawType == 0)
            {
                drawAutoAdressLine(gi_WiredAuto);
                // `xli_PosY2` is the indoor column x, and `xli_PosY1` is a second column
                // `gi_LnBiasX` to its left, used for the stepped links.
                int xli_oPosY1 = gi_OutDrBiasY + xli_OHei / 2;
                int xli_PosY2 = gi_BiasX + gi_BiasIndrX;                       //실내기 bios
                xli_PosY1 = xli_PosY2 - gi_LnBiasX;

                // Row 0 is never linked, and no links are drawn when `gi_HrFlag` is 1. Each link
                // rises exactly `gi_PHeight`, from the middle line of row i to that of row i-1.
                // For example, with a height of 120 and a bias of 10, the y values run Y, Y-10,
                // Y-110, Y-120. `g_IndrUnit` needs an entry for every row of `g_dtViwIndr`.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    xli_PosY = gi_BiasY + (gi_PHeight * i);
                    if (gi_HrFlag != 1 && i != 0 && HasRealIndoor_AfterMe(i))
                    {
                        xli_PosY = xli_oPosY1 + gi_PHeight * i;
                        xli_posY1 = xli_PosY - gi_LnBiasY;
                        //선
                        if (g_IndrUnit[i].FutureFlag == 1)
                        {
                            _g.DrawLine(p_Pen, xli_PosY1, xli_PosY, xli_PosY1, xli_posY1);
                            DXF_SignalLine(xli_PosY1, xli_PosY, xli_PosY1, xli_posY1);
                        }
                        else
                        {
                            _g.DrawLine(p_Pen, xli_PosY2, xli_PosY, xli_PosY1, xli_posY1);
                            DXF_SignalLine(xli_PosY2, xli_PosY, xli_PosY1, xli_posY1);
                        }

                        //선
                        xli_PosY = xli_posY1 - (gi_PHeight - gi_LnBiasY * 2);
                        _g.DrawLine(p_Pen, xli_PosY1, xli_posY1, xli_PosY1, xli_PosY);
                        DXF_SignalLine(xli_PosY1, xli_posY1, xli_PosY1, xli_PosY);
                        xli_posY1 = xli_PosY - gi_LnBiasY;
                        // The same choice is made at the top end of the link using the previous
                        // unit's FutureFlag.
                        if (g_IndrUnit[i - 1].FutureFlag == 1)
                        {
                            _g.DrawLine(p_Pen, xli_PosY1, xli_PosY, xli_PosY1, xli_posY1);
                            DXF_SignalLine(xli_PosY1, xli_PosY, xli_PosY1, xli_posY1);
                        }
                        else
                        {
                            _g.DrawLine(p_Pen, xli_PosY1, xli_PosY, xli_PosY2, xli_posY1);
                            DXF_SignalLine(xli_PosY1, xli_PosY, xli_PosY2, xli_posY1);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 1개의 실외기 여러 실내기
        /// </summary>
        /// <param name="p_IndrInfo"></param>
        public void draw_Outdoor_ML(List<_IndrInfo> p_IndrInfo)
        {
            // `gp_Nzl` is emptied here and refilled with one point per indoor row at the end of
            // this method. `draw_IndoorPicture_ML` indexes it by row, so this method must run
            // before it in the same pass.
            gp_Nzl.Clear();

            #region 실외기 그림
            Image oImg;
            int li_nos;
            string ls_tmp = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = ls_tmp;
            string ls_PS;
            string ls_text;
            double ld_MCA;
            SizeF wiz = new SizeF();
            string ls_csze;
            string ls_OMFA;
            ls_tmp = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = ls_tmp;
            // This layout always treats the system as a single outdoor unit.
            li_nos = 1;
            gi_OutdrNos = li_nos;

            DXF_Size();

            int xli_PosX = gi_OutDrBiasX + 2;
            int xli_PosY = gi_OutDrBiasY + 2;


            ls_text = Utils._dtRowOutdoor["Outdr_UName"].ToString() + "";
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            wiz = _g.MeasureString(ls_text, g_fntX);

            ls_text = Utils._dtRowOutdoor["xModelName"].ToString() + "";
            xli_PosY = xli_PosY + Convert.ToInt32(wiz.Height) + 2;
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            wiz = _g.MeasureString(ls_text, g_fntX);

            ls_text = Utils._dtRowOutdoor["Outdr_Comment"].ToString() + "";
            xli_PosY = xli_PosY + Convert.ToInt32(wiz.Height) + 2;
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            wiz = _g.MeasureString(ls_text, g_fntX);

            // The outdoor picture is placed 5 units below the last text line and 5 units in from
            // the bias.
            xli_PosY = xli_PosY + Convert.ToInt32(wiz.Height) + 5;
            xli_PosX = gi_OutDrBiasX + 5;

            ls_PS = "";
            ld_MCA = 0;
            ls_csze = "";
            ls_OMFA = "";
            // If the spec table is null, PS, cable size and MFA stay empty and the outdoor MCA
            // stays 0, so only the indoor MCA sum is shown later.
            DataTable xTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_tmp));
            if (xTbl != null)
            {

                oImg = CM.get_OutdoorPictureImage(xTbl.Rows[0]["Pict_FileName"].ToString());
                if (oImg != null)
                {
                    _g.DrawImage(oImg, xli_PosX, xli_PosY,
                                 gi_OutdrWidth, gi_Outdrheight);
                    // The DXF copy of the picture is 5 units lower and 10 units narrower than the
                    // screen image.
                    DXF_Outdoor(xli_PosX, xli_PosY + 5,
                                 gi_OutdrWidth - 10, gi_Outdrheight);
                }

                ls_PS = gLst_WrngOutrs[0]["PS"].ToString();
                // Only the first entry of `gLst_WrngOutrs` supplies PS, MCA, cable size and MFA.
                ld_MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(gLst_WrngOutrs[0]["MCA"].ToString()); //실내기의 MCA 합계
                ls_csze = gLst_WrngOutrs[0]["Cable_Size"].ToString();
                ls_OMFA = gLst_WrngOutrs[0]["MFA"].ToString();
            }

            //실외에서 실내기 간 
            wiz = _g.MeasureString(ls_text, g_fntX);


            // The box reaches from the outdoor bias to the indoor bias, minus a space of
            // `gi_HNzlX` per extra indoor unit. For example, BiasX 600, HNzlX 10, MxIndooNos 4,
            // BiasIndrX 50 and OutDrBiasX 100 give a width of 600 - (30 + 50) - 100 = 420.
            int li_w2_w = gi_BiasX
                          - (gi_HNzlX * (gi_MxIndooNos - 1) + gi_BiasIndrX)
                          - gi_OutDrBiasX;
            // The height covers one row up to the first indoor line plus `gi_HNzlY` for each
            // possible indoor unit, so every indoor label below fits inside the box.
            int li_w2_h = gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX + (gi_HNzlY * gi_MxIndooNos);

            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY, li_w2_w, li_w2_h);
            DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY, li_w2_w, li_w2_h, false);


            //최대PS       
            ls_text = ls_PS;
            wiz = _g.MeasureString(ls_text, g_fntX);
            xli_PosX = gi_OutDrBiasX + 2;
            // The PS text is bottom-aligned 4 units inside the box, and the supply label is
            // stacked directly above it.
            xli_PosY = gi_OutDrBiasY + li_w2_h - (Convert.ToInt32(wiz.Height) + 4);
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);

            // 전원전압//"L1,L2,L3,N"
            ls_text = gs_L1L2L3N;
            wiz = _g.MeasureString(ls_text, g_fntX);
            xli_PosX = gi_OutDrBiasX + 2;
            xli_PosY = xli_PosY - (Convert.ToInt32(wiz.Height) + 2);
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);

            #region 총전류  총선경 
            int xli_srcPosX = 10;
            // The supply feed is dashed: it runs from x=10 at the supply-label height to the box's
            // left edge, then down 60, then right for the box width.
            int xli_srcPosY = xli_PosY;
            //실외기 기준선

            //소스 

            //실외기 전원  MCA MFA = 파랑체
            _g.DrawLine(dashBluPen, xli_srcPosX, xli_srcPosY, gi_OutDrBiasX, xli_srcPosY);
            DXF_DashLine(xli_srcPosX, xli_srcPosY, gi_OutDrBiasX, xli_srcPosY);
            xli_srcPosY = xli_srcPosY + 60;
            _g.DrawLine(dashBluPen, xli_srcPosX, xli_PosY, xli_srcPosX, xli_srcPosY);
            DXF_DashLine(xli_srcPosX, xli_PosY, xli_srcPosX, xli_srcPosY);
            int xli_src1PosX = xli_srcPosX + li_w2_w;
            _g.DrawLine(dashBluPen, xli_srcPosX, xli_srcPosY, xli_src1PosX, xli_srcPosY);
            DXF_DashLine(xli_srcPosX, xli_srcPosY, xli_src1PosX, xli_srcPosY);
            // The shown current is the outdoor MCA plus the sum returned by `Calc_IndoorSumMCA`.
            double LN_ta = Calc_IndoorSumMCA();
            ld_MCA += LN_ta; //실외 + 실내
            // With dsp_Breaker nonzero, the label is the total MCA when dsp_MCA is 0, and empty
            // otherwise. With dsp_Breaker 0, it is "MFA A/MCA A" when dsp_MCA is 0, and "MFA A"
            // otherwise. For example, MFA "20" and a rounded MCA of 12.35 give "20A/12.35A".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) != 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    ls_text = Utils.RoundNumber(ld_MCA, 2) + eum_Amp.A.ToString();
                }
                else
                {
                    ls_text = "";
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    ls_text = ls_OMFA + eum_Amp.A.ToString() + "/" + Utils.RoundNumber(ld_MCA, 2) + eum_Amp.A.ToString();
                }
                else
                {
                    ls_text = ls_OMFA + eum_Amp.A.ToString();
                }
            }
            //총전류
            wiz = _g.MeasureString(ls_text, g_fntX);
            // The current label sits just above the lower feed line, and the cable size just below
            // it.
            xli_PosX = xli_srcPosX + 5;
            xli_PosY = xli_srcPosY - (Convert.ToInt32(wiz.Height) + 2);
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            //실외기 전원 
            ls_text = "";
            // The cable size is shown only when dsp_Cable converts to 0; otherwise an empty string
            // is measured and drawn.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_text = ls_csze;
            }

            wiz = _g.MeasureString(ls_text, g_fntX);
            xli_PosX = xli_srcPosX + 10;
            xli_PosY = xli_srcPosY + 2;
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);


            #endregion 총전류  총선경

            //실외기 전원차단기
            ls_text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);//"전원차단기"
            wiz = _g.MeasureString(ls_text, g_fntX);
            // The breaker label is right-aligned 8 units inside the box and sits 1.5 text heights
            // plus 2 above the first indoor line.
            xli_PosX =
                gi_OutDrBiasX
                + li_w2_w
                - (Convert.ToInt32(wiz.Width) + 8);
            xli_PosY = gi_BiasY
                        + gi_PHeight
                        - gi_IndoorBoxSpace
                        - gi_LnBiasX
                        - Convert.ToInt32(wiz.Height * 1.5)
                        - 2;
            _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);
            DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_PosY);


            // This is the y of the first indoor line; row i's line is `gi_HNzlY*i` below it.
            xli_PosY = gi_BiasY
                        + gi_PHeight
                        - gi_IndoorBoxSpace
                        - gi_LnBiasX;

            //실내기 라인
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                //실내기 이름  L1 L2
                ls_text = p_IndrInfo[i].text;
                // Each indoor label is right-aligned 5 units inside the box and vertically centred
                // on its line. `p_IndrInfo` needs at least as many entries as `g_dtViwIndr`.
                wiz = _g.MeasureString(ls_text, g_fntX);
                xli_PosX =
                    gi_OutDrBiasX
                    + li_w2_w
                    - (Convert.ToInt32(wiz.Width) + 5);
                int xli_txtPosY = xli_PosY + (gi_HNzlY * i) - Convert.ToInt32(wiz.Height / 2d);
                _g.DrawString(ls_text, g_fntX, g_Brush, xli_PosX, xli_txtPosY);
                DXF_MLTEXT(ls_text, g_fntX, g_Brush, xli_PosX, xli_txtPosY);

                Point wPoint = new Point();
                // The point on the box's right edge for row i is stored at index i of `gp_Nzl`,
                // where `draw_IndoorPicture_ML` picks it up.
                wPoint.X = gi_OutDrBiasX + li_w2_w;
                wPoint.Y = xli_PosY + (gi_HNzlY * i);
                gp_Nzl.Add(wPoint);
            }

            Power_TotalLine_explanation(300, true);
            #endregion 실외기 그림
        }




        public void draw_IndoorPicture_ML()
        {
            int li_PosX, li_PosY;
            Image oImg;
            // `gi_WrngErr` is set to -1 before the row loop.
            gi_WrngErr = -1;

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // When no picture is found for a row, all drawing for that row is skipped, but
                // `draw_eachRCWire_ML` still runs for it.
                oImg = CM.get_IndoorPictureImage(g_dtViwIndr[i]["INDR_Model"].ToString());

                if (oImg != null)
                {
                    // Each row band is `gi_PHeight` tall, and its box takes the height minus
                    // `gi_IndoorBoxSpace`; the centre y is half of that gap below the row top.
                    int li_gap = gi_PHeight - gi_IndoorBoxSpace;
                    li_PosX = gi_BiasX + gi_Pwidth;
                    int li_oldPosX = li_PosX;
                    li_PosY = gi_BiasY + ((gi_PHeight) * i) + li_gap / 2;
                    int li_oldPosY = li_PosY;


                    // The picture is centred vertically on the box centre.
                    li_PosY = li_oldPosY - (gi_Indrheight / 2);

                    _g.DrawImage(oImg, li_PosX, li_PosY,
                                 gi_IndrWidth, gi_Indrheight);

                    // The DXF copy is inset by 10 units horizontally and 15 units vertically on
                    // each side.
                    DXF_Indoor(li_PosX + 10, li_PosY + 15,
                                 gi_IndrWidth - 20, gi_Indrheight - 30, false);
                    li_PosX = gi_BiasX + gi_Pwidth;

                    li_gap = gi_PHeight - gi_IndoorBoxSpace;
                    li_PosY = gi_BiasY + ((gi_PHeight) * i);

                    _g.DrawRectangle(Bluepen[0], li_PosX, li_PosY,
                        gi_IndrBoxWidth, li_gap);
                    DXF_Rectangle(li_PosX, li_PosY,
                        gi_IndrBoxWidth, li_gap, false);

                    //실내기 Y1 Y2 Y3
                    String oText = gs_Y1Y2Y3;
                    SizeF wiz = _g.MeasureString(oText, g_fntX);
                    // Y1 Y2 Y3 is right-aligned 10 units inside the box, 2 units below its top.
                    li_PosX = gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(wiz.Width) - 10;
                    li_PosY = gi_BiasY + (gi_PHeight) * i + 2;
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);


                    //실내기 명칭
                    oText = g_dtViwIndr[i]["INDR_UName"].ToString();
                    wiz = _g.MeasureString(oText, g_fntX);
                    li_PosX = li_oldPosX + gi_IndrWidth + 4;
                    // The name, model and comment start 1.5 text heights above the centre, to the
                    // right of the picture, one text height plus 2 apart; every line uses the
                    // name's measured height.
                    li_PosY = li_oldPosY - Convert.ToInt32(wiz.Height * 1.5);
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    li_PosY = li_PosY + Convert.ToInt32(wiz.Height) + 2;
                    oText = g_dtViwIndr[i]["xModel"].ToString();
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    li_PosY = li_PosY + Convert.ToInt32(wiz.Height) + 2;
                    oText = g_dtViwIndr[i]["INDR_Comment"].ToString();
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);

                    //라인
                    int xli_PosX = li_oldPosX;
                    // `xli_PosY` lies `gi_LnBiasY` above the bottom of row i's box, and the power
                    // line turns toward the indoor unit at that y.
                    int xli_PosY = gi_BiasY + (gi_PHeight) * (i + 1) - gi_IndoorBoxSpace - gi_LnBiasY;

                    int li_u = 0;
                    // The offset shrinks for later rows. With MxIndooNos 4 and HNzlX 10, rows 0 to
                    // 3 get 30, 30, 20 and 10, which spreads the vertical drops across separate
                    // columns for rows 1 to 3.
                    if (i == 0) { li_u = gi_HNzlX * (gi_MxIndooNos - 1); }
                    else { li_u = gi_HNzlX * (gi_MxIndooNos - i); }


                    // The power line starts at row i's stored point in `gp_Nzl` and runs right by
                    // the offset.
                    _g.DrawLine(dashBluPen, gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + li_u, gp_Nzl[i].Y);
                    DXF_DashLine(gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + li_u, gp_Nzl[i].Y);

                    //전원 L,N
                    oText = gs_LN;//"LN"
                    wiz = _g.MeasureString(oText, g_fntX);
                    li_PosX = gp_Nzl[i].X + 2;
                    li_PosY = gp_Nzl[i].Y - Convert.ToInt32(wiz.Height) - 2;
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);

                    //전원 

                    _g.DrawLine(dashBluPen, gp_Nzl[i].X + li_u, gp_Nzl[i].Y, gp_Nzl[i].X + li_u, xli_PosY);
                    // The vertical drop and the final horizontal run finish the path down to
                    // `xli_PosY` and across to the indoor picture's x.
                    DXF_DashLine(gp_Nzl[i].X + li_u, gp_Nzl[i].Y, gp_Nzl[i].X + li_u, xli_PosY);

                    _g.DrawLine(dashBluPen, gp_Nzl[i].X + li_u, xli_PosY, xli_PosX, xli_PosY);
                    DXF_DashLine(gp_Nzl[i].X + li_u, xli_PosY, xli_PosX, xli_PosY);

                    // Here the cable display flag is compared as the text "0", while the outdoor
                    // label converts it with `Cnvrt_int`.
                    if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
                    {
                        oText = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        oText = "";
                    }
                    wiz = _g.MeasureString(oText, g_fntX);
                    // The cable and MCA labels use a fixed column, 4 offset steps plus 5 to the
                    // right of row 0's point, whatever the row.
                    li_PosX = gp_Nzl[0].X + (gi_HNzlX * 4) + 5;
                    li_PosY = xli_PosY + 2;
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);



                    if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
                    {
                        // The MCA label is drawn above the turn line when dsp_MCA is "0", with the
                        // cable size below it.
                        oText = g_IndrUnit[i].MCA + eum_Amp.A.ToString();
                    }
                    else
                    {
                        oText = "";
                    }
                    wiz = _g.MeasureString(oText, g_fntX);
                    li_PosX = gp_Nzl[0].X + (gi_HNzlX * 4) + 5;
                    li_PosY = xli_PosY - Convert.ToInt32(wiz.Height) - 2;
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);


                    //전원 //"x1,x2"
                    oText = gs_x1x2;
                    wiz = _g.MeasureString(oText, g_fntX);
                    // x1,x2 is right-aligned to end 2 units left of the indoor picture's x, just
                    // below the turn line.
                    li_PosX = xli_PosX - Convert.ToInt32(wiz.Width) - 2;
                    li_PosY = xli_PosY + 2;
                    _g.DrawString(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                    DXF_MLTEXT(oText, g_fntX, g_Brush, li_PosX, li_PosY);
                }
                // The remote-control wiring for each row is drawn with `Bluepen[1]` after that
                // row's own shapes.
                draw_eachRCWire_ML(i, Bluepen[1]);
            }
        }
    }
}
