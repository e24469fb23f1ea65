/*
 * Draws the outdoor-unit side of the piping diagram onto the shared Graphics _g, and copies most
 * pipes and labels to DXF output through DXF_Pipe, DXF_SP and DXF_MLTEXT. DrawOuterPipe_Vert lays
 * out up to three outdoor pipes as horizontal runs that meet a vertical riser at SP branch
 * markers. It asks get_OutdrPipeDia for each diameter label, stores label anchors in g_OutrPPos,
 * and then calls disp_OudrPPLength for that slot. get_OutdrPipeDia also leaves gd_Th_Magnification
 * set, and callers copy that value into gd_Outr_Th_Magnification. Draw_EachOutdoorPiping and
 * DrawOuterPipe_Hori draw other layouts from the same shared bias fields, and the remaining
 * methods label indoor branch pipes and draw the position legend.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    // <summary>
    // 배관계통도( 상세원본이미지 )
    // </summary>
    #region "요약:: 배관 기본 설정 값 입력"
    //배관계통(상세)
    //**                   m~m						  m~m
    //**   실내기4 ━━┓		    m~m						  ┏━━━━━ 실외기 토출관
    //**                  ┃		     m~m				  ┃
    //**   실내기3 ━━┻━━━━━┳━━━┻━━━━┓					  ┃
    //**                         ┃					    ┣━━━━━  실외기 흡입관
    //**   실내기2 ━━┳━━━━━┻━━━━━━━━┛			    		┃
    //**                  ┃							관 경
    //**   실내기1 ━━┛
    //**
    #endregion
    public partial class DrawPiping
    {
        #region "외부 메소드 영역"
        //실내기 밑 지관 밑 액지관 길이, 관경  정보
        private void Drow_MLPipeDiaLength(int pi_order)
        {
            // The icon is an 18 px square, and the text rows are laid out from a baseline 18 px
            // above the diameter anchor.
            int liBigBias = 18, liSmlBias = 18;
            int stX = gi_SmlBiasX + g_IndrUnit[pi_order].CrtPPDiameter.X + 10;  //10
            int stY = g_IndrUnit[pi_order].CrtPPDiameter.Y - liBigBias; // -18
            // The SP_Model value chosen here is used twice: it selects the g_HLimg_ML icon and,
            // below, the caption text.
            int liImgHrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[pi_order].CrtPPDiameter.SP_Model);
            _g.DrawImage(g_HLimg_ML[liImgHrIndex], stX, stY, liSmlBias, liSmlBias);	//HP - HP_L - HP_T
            string ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            // Index 0 selects language entry 137 and index 2 selects 139. Any other index keeps
            // entry 138, the same mapping used by the legend and the position captions.
            if (liImgHrIndex == 0) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
            else if (liImgHrIndex == 2) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);

            SizeF ls_size = _g.MeasureString(ls, g_fntX1);
            // The caption goes one text height plus 2 px above the icon. It is written only to
            // DXF, not drawn on _g.
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY - (Convert.ToInt32(ls_size.Height) + 2));
            ls = g_IndrUnit[pi_order].PipeCLength[0] + uc.get_dspUnitLength();
            // Moves right past the 18 px icon plus a 5 px gap, so the length text starts 23 px
            // after the icon's left edge.
            stX += liSmlBias + 5;
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);	//길이값
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);
            ls = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Liquid + "x" + g_IndrUnit[pi_order].CrtPPDiameter.Dia_Gas;		//지관, 액관 사이즈
            ls_size = _g.MeasureString(ls, g_fntX1);
            // Right-aligns the liquid x gas text so it ends 8 px before gi_SmlBiasX + gi_BiasX +
            // gi_Pwidth. For example, with a right edge of 600 and a text width of 50, stX is 542.
            stX = gi_SmlBiasX + gi_BiasX + gi_Pwidth - (Convert.ToInt32(ls_size.Width) + 8);
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);

            ls = g_IndrUnit[pi_order].PipeDLngth + uc.get_dspUnitLength();		//액지관 길이
            ls_size = _g.MeasureString(ls, g_fntX1);
            // Lifts the liquid branch length one text height above the diameter label, shifted 5
            // px right of it, so the two values stack.
            stY -= Convert.ToInt32(ls_size.Height);
            stX += 5;
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);

        }
        //고상 저상 안내 
        private void drowHiLowInho()
        {
            // The legend is an 85 px square image with a dashed blue frame drawn over its edges.
            int liImglength = 85;
            int stX = gi_OutDrBiasX - 5;
            // Places the legend just below the last indoor row. With gi_BiasY 100, gi_PHeight 40
            // and three rows, stY is 100 + 120 - 5 = 215.
            int stY = gi_BiasY + (gi_PHeight * g_dtViwIndr.Count) - 5;
            string img_name = "HiLowInfo.png";
            Image img = CM.get_ControllerPictureImage(img_name);
            // If the image cannot be loaded, only the dashed frame is drawn.
            if (img != null)
            {
                _g.DrawImage(img, stX, stY, liImglength, liImglength);
            }
            _g.DrawRectangle(dashBluPen, stX, stY, liImglength, liImglength);

        }
        /// <summary>
        /// Builds the legend from three icon-and-caption rows instead of an image, and sizes the
        /// frame from the measured text extents.
        /// </summary>
        private void drowHiLowInho_Old()
        {
            int liBigBias = 18, liSmlBias = 18;
            int stX = gi_OutDrBiasX;
            int stY = gi_BiasY + (gi_PHeight * g_dtViwIndr.Count);
            string ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
            SizeF szSize = _g.MeasureString(ls, g_fntX);
            int stRectW = 0, stRectH = 0;

            //고압,저압,중압 Img와 Text
            for (int i = 0; i < 3; i++)
            {
                int stInhoX = stX;
                // Rows are 20 px apart, which is the 18 px icon height plus 2 px.
                int stInhoY = stY + ((liBigBias + 2) * i);
                _g.DrawImage(g_HLimg_ML[i], stInhoX, stInhoY, liSmlBias, liSmlBias);	//HP - HP_L - HP_T

                // Caption choice per row follows the same 137/138/139 mapping used for the icon
                // index.
                if (i == 0) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
                else if (i == 2) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
                else ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);

                szSize = _g.MeasureString(ls, g_fntX);
                // Shifts the text down so its bottom lines up with the bottom of the 18 px icon.
                stInhoY += liBigBias - Convert.ToInt32(szSize.Height);
                stInhoX += liSmlBias + 5;
                _g.DrawString(ls, g_fntX1, g_Brush, stInhoX, stInhoY);
                // stRectW and stRectH hold the largest right and bottom coordinates reached so
                // far. They are absolute coordinates, not sizes.
                if (stRectW < stInhoX + Convert.ToInt32(szSize.Width))
                    stRectW = stInhoX + Convert.ToInt32(szSize.Width);
                if (stRectH < stInhoY + Convert.ToInt32(szSize.Height))
                    stRectH = stInhoY + Convert.ToInt32(szSize.Height);
            }

            stX = gi_OutDrBiasX - 5;
            stY = gi_BiasY + (gi_PHeight * g_dtViwIndr.Count) - 5;
            // Turns the absolute extents into a width and height measured from the frame origin.
            // Subtracting (stX - 15) adds 15 px of right padding, and subtracting (stY - 10) adds
            // 10 px of bottom padding.
            stRectW -= (stX - 15);
            stRectH -= (stY - 10);
            _g.DrawRectangle(dashBluPen, stX, stY, stRectW, stRectH);
        }

        /// <summary>
        /// Draws outdoor pipe pi_Outeridx in the vertical layout. Pipe 0 runs to the indoor start
        /// point, and pipes 1 and 2 sit gi_OutrBitwn lower each, rising to the row above at SP
        /// markers. In g_DrawMode 0 it also writes diameter labels and lengths.
        /// </summary>
        private void DrawOuterPipe_Vert(int pi_Outeridx, Pen p_pen, int pi_odrLn1Y, int pi_Position, DataTable pdtTbl)
        {
            // Resets every magnification slot to 1, so any slot this call does not fill reads as
            // 1.
            for (int j = 0; j < gd_Outr_Th_Magnification.Length; j++)
                gd_Outr_Th_Magnification[j] = 1;

            // The factor 1.2 puts the riser for pipes 1 and 2 left of pipe 0's elbow. With
            // gi_BiasX 300 and gi_OutDrBiasX2 50, the riser is at x 240 and the elbow at x 250.
            double gd_1 = 1.20;
            Image img = (Image)_rm.GetObject("img_position_same");
            string ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            // Position 0 and 2 swap in the high or low icon and caption. Any other value keeps the
            // "same" icon with entry 138.
            if (pi_Position == 0)
            {
                ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
                img = (Image)_rm.GetObject("img_position_high");
            }
            else if (pi_Position == 2)
            {
                ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
                img = (Image)_rm.GetObject("img_position_low");
            }

            // 주이길입은 'da' 'ja' 'yo' 로 확인합니다.
            int li_Da = 0, li_Ja = 0;
            string _izPPd = "";
            //배관0 실외기에서 실기까지
            p_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            SizeF szSize;
            switch (pi_Outeridx)
            {
                case 0:
                    {
                        // Pipe 0 runs from the outdoor unit's right edge to the elbow at gi_BiasX
                        // - gi_OutDrBiasX2.
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2, pi_odrLn1Y);
                        DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2, pi_odrLn1Y, false);
                        // The vertical drop is drawn only when the outdoor line is at a different
                        // height from the indoor start row gi_BiasY.
                        if(pi_odrLn1Y != gi_BiasY) {
                            _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2, gi_BiasY);
                            DXF_Pipe(gi_BiasX - gi_OutDrBiasX2, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2, gi_BiasY, false);
                        }
                        _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2, gi_BiasY, gi_BiasX, gi_BiasY);
                        DXF_Pipe(gi_BiasX - gi_OutDrBiasX2, gi_BiasY, gi_BiasX, gi_BiasY, false);
                        // The position icon is 10 px, drawn 12 px left of and above the elbow.
                        _g.DrawImage(img, gi_BiasX - gi_OutDrBiasX2 - 12, pi_odrLn1Y - 12, 10, 10);
                        szSize = _g.MeasureString(ls, g_fntX);
                        int iTextW = Convert.ToInt32(szSize.Width);
                        // Positions 2 and 1 lift the caption three text heights above the pipe,
                        // and position 1 also moves it a further 0.1 × gi_OutDrBiasX2 left.
                        // Position 0 lifts it only two heights.
                        if (pi_Position == 2) {
                            _g.DrawString(ls, g_fntX, g_Brush, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 3.0));
                            DXF_MLTEXT(ls, g_fntX, g_Brush, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 3.0));
                        }
                        else if (pi_Position == 1) {
                            _g.DrawString(ls, g_fntX, g_Brush, (int)(gi_BiasX - ((gd_1 + 0.1) * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 3.0));
                            DXF_MLTEXT(ls, g_fntX, g_Brush, (int)(gi_BiasX - ((gd_1 + 0.1) * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 3.0));
                        }
                        else{
                            _g.DrawString(ls, g_fntX, g_Brush, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 2.0));
                            DXF_MLTEXT(ls, g_fntX, g_Brush, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y - Convert.ToInt32(szSize.Height * 2.0));
                        }

                        // Pipe 0 gets a diameter label only in mode 0 and only when the table has
                        // more than one outdoor row.
                        if (g_DrawMode == 0 && pdtTbl.Rows.Count > 1)
                        {
                            gd_Th_Magnification = 1;
                            _izPPd = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl);
                            gd_Outr_Th_Magnification[1] = gd_Th_Magnification;	//모관/ 지관배관 초과구분

                            int iTextX = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            int iTextY = pi_odrLn1Y;//배관0
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            // The label is right-aligned to the riser x and sits one text height
                            // above the pipe line.
                            iTextX -= (int)(szSize.Width * 1.0);
                            iTextY -= (int)(szSize.Height);
                            _g.DrawString(_izPPd, g_fntPP, g_Brush, iTextX - 2, iTextY);	//12.7x6.35
                            DXF_MLTEXT(_izPPd, g_fntX, g_Brush, iTextX - 2, iTextY);
                            // Stores the right end and top of the label in this pipe's g_OutrPPos
                            // slot, which disp_OudrPPLength is later called with.
                            g_OutrPPos[pi_Outeridx] = new Point(iTextX + (int)szSize.Width, iTextY);
                        }
                    }
                    break;
                case 1:
                    {
                        // Pipe 1 lies one gi_OutrBitwn below pi_odrLn1Y and stops at the riser x.
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth/**/, pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx));
                        DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), false);

                        li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                        // The riser climbs to the previous pipe's row. With pi_odrLn1Y 200 and
                        // gi_OutrBitwn 30, it goes from y 230 up to y 200.
                        li_Ja = pi_odrLn1Y + (gi_OutrBitwn * (pi_Outeridx - 1));
                        _g.DrawLine(p_pen, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), li_Da, li_Ja);
                        DXF_Pipe((int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), li_Da, li_Ja, false);
                        // Centres the SP marker on the junction. The screen copy is raised 2 px,
                        // while the DXF copy is not.
                        _g.DrawImage(g_SPImage, li_Da - (g_SPImage.Width / 2), li_Ja - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                        DXF_SP(li_Da - (g_SPImage.Width / 2), li_Ja - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);

                        if (g_DrawMode == 0)
                        {
                            // Kind 2 returns the SP model name for the summed horsepower. It is
                            // drawn 5 px below the junction, and the DXF copy is offset by (+2,
                            // +8) from the screen text.
                            _izPPd = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl);
                            li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            li_Da -= (int)(szSize.Width * 1.0);
                            li_Ja = pi_odrLn1Y + (gi_OutrBitwn * (pi_Outeridx - 1)) + 5;
                            _g.DrawString(_izPPd, g_fntX, g_Brush, li_Da, li_Ja);	//9.52x4.76 1.8톤
                            DXF_MLTEXT(_izPPd, g_fntX, g_Brush, li_Da + 2, li_Ja + 8);

                            gd_Th_Magnification = 1;
                            // Kind 0 returns this pipe's own size. The magnification it leaves
                            // behind goes into slot 2 for pipe 1, or slot 3 for pipe 2 below.
                            _izPPd = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl);
                            gd_Outr_Th_Magnification[2] = gd_Th_Magnification;
                            li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            li_Ja = pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx);
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            li_Da -= (int)(szSize.Width * 1.0);
                            li_Ja -= (int)(szSize.Height);
                            _g.DrawString(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);	//12.7x6.35
                            DXF_MLTEXT(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);
                            g_OutrPPos[pi_Outeridx] = new Point(li_Da + (int)szSize.Width, li_Ja);
                        }
                    }
                    break;
                case 2:
                    {
                        // Pipe 2 repeats pipe 1's geometry one more gi_OutrBitwn lower, so its
                        // riser meets pipe 1's row.
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth/**/, pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx));
                        DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), false);

                        li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                        li_Ja = pi_odrLn1Y + (gi_OutrBitwn * (pi_Outeridx - 1));
                        _g.DrawLine(p_pen, (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), li_Da, li_Ja);
                        DXF_Pipe((int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2)), pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx), li_Da, li_Ja, false);
                        _g.DrawImage(g_SPImage, li_Da - (g_SPImage.Width / 2), li_Ja - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);

                        DXF_SP(li_Da - (g_SPImage.Width / 2), li_Ja - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);

                        if (g_DrawMode == 0)
                        {
                            _izPPd = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl);
                            li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            li_Da -= (int)(szSize.Width * 1.0);
                            li_Ja = pi_odrLn1Y + (gi_OutrBitwn * (pi_Outeridx - 1)) + 5;
                            _g.DrawString(_izPPd, g_fntX, g_Brush, li_Da, li_Ja);	//9.52x4.76 1.8톤
                            DXF_MLTEXT(_izPPd, g_fntX, g_Brush, li_Da + 2, li_Ja + 8);

                            gd_Th_Magnification = 1;
                            _izPPd = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl);
                            gd_Outr_Th_Magnification[3] = gd_Th_Magnification;
                            li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            li_Ja = pi_odrLn1Y + (gi_OutrBitwn * pi_Outeridx);
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            li_Da -= (int)(szSize.Width * 1.0);
                            li_Ja -= (int)(szSize.Height);
                            _g.DrawString(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);	//12.7x6.35
                            DXF_MLTEXT(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);
                            g_OutrPPos[pi_Outeridx] = new Point(li_Da + (int)szSize.Width, li_Ja);
                            //HX 하나일때 SP분기 오른쪽에 받기 때문에 변경
                            gd_Th_Magnification = 1;
                            // Kind 1 gives the trunk size after the SP branch. It returns an empty
                            // string unless the table has exactly three rows.
                            _izPPd = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl);
                            gd_Outr_Th_Magnification[4] = gd_Th_Magnification;
                            szSize = _g.MeasureString(_izPPd, g_fntX);
                            li_Da = (int)(gi_BiasX - (gd_1 * gi_OutDrBiasX2));
                            li_Da -= (int)(szSize.Width * 1.0);
                            // The trunk label goes halfway between pipe 0 and pipe 1, 10 px up.
                            // Its anchor uses slot 3, which is not tied to any single pipe index.
                            li_Ja = pi_odrLn1Y + (gi_OutrBitwn / 2) - 10;
                            _g.DrawString(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);	//23.08 SP분기 모관
                            DXF_MLTEXT(_izPPd, g_fntPP, g_Brush, li_Da - 2, li_Ja);

                            g_OutrPPos[3] = new Point(li_Da + (int)szSize.Width, li_Ja);
                            if (g_DrawMode == 0)
                            {
                                // The trunk length in slot 3 is written before pipe 2's own
                                // length, which is written after the switch.
                                disp_OudrPPLength(3);
                            }
                        }
                    }
                    break;
            }

            // In mode 0 every pipe index, including 0, writes its length, even when no diameter
            // label was placed for pipe 0.
            if (g_DrawMode == 0)
            {
                disp_OudrPPLength(pi_Outeridx);
            }
        }

        /// <summary>
        /// Looks up a size row and formats the label. Kind 0 uses the row's own HP. Kind 1 sums HP
        /// of rows whose Conpo_No is above 1. Kind 2 sums all HP and returns an SP model name. For
        /// HP 10, 8, 8 with Conpo_No 1, 2, 3, kind 1 uses 16 and kind 2 uses 26.
        /// </summary>
        public string get_OutdrPipeDia(int piKind, int pi_Outeridx, DataTable pdtTbl)
        {
            // Reset first so that callers reading gd_Th_Magnification afterwards see 1 unless the
            // slim branch below sets it.
            gd_Th_Magnification = 1;
            string _izPPd = "";
            DataTable dt = null;
            if (piKind == 0)
            {
                // pdtTbl must contain row pi_Outeridx, because that row is indexed without a count
                // check.
                dt = STC_GLB.mgo_Dba.Get_M_PipeSize_A(gs_Series, STC_GLB.Cnvrt_int(0, pdtTbl.Rows[pi_Outeridx]["HP"].ToString()), gi_OutDR_Type);
            }
            else if (piKind == 1)
            {
                // Any row count other than three leaves dt null, and the method returns an empty
                // string.
                if (pdtTbl.Rows.Count == 3)
                {
                    int iTotalHP = 0;
                    for (int i = 0; i < pdtTbl.Rows.Count; i++)
                    {
                        if (STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["Conpo_No"].ToString()) > 1)
                        {
                            iTotalHP += STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                        }
                    }
                    // Kind 1 takes the outdoor type from gdtRow_Outdoor and also passes
                    // gd_ActPLength, unlike kinds 0 and 2, which use gi_OutDR_Type.
                    int iType = STC_GLB.Cnvrt_int(0, gdtRow_Outdoor["Outdr_Type"].ToString());
                    dt = STC_GLB.mgo_Dba.Get_M_PipeSize_B(gs_Series, iTotalHP, iType, gd_ActPLength);
                }
            }
            else
            {
                if (pdtTbl.Rows.Count >= 2)
                {
                    int iTotalHP = 0;
                    for (int i = 0; i < pdtTbl.Rows.Count; i++)
                    {
                        iTotalHP += STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
                    }
                    dt = STC_GLB.mgo_Dba.Get_M_PipeSize_A(gs_Series, iTotalHP, gi_OutDR_Type);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Brand 0 selects SP_Model_F, brand 1 selects SP_Model_G, and any other
                        // value selects SP_Model_X.
                        if(STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0) _izPPd = dt.Rows[0]["SP_Model_F"].ToString();
                        else if(STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1) _izPPd = dt.Rows[0]["SP_Model_G"].ToString();
                        else _izPPd = dt.Rows[0]["SP_Model_X"].ToString();
                    }
                }
            }
            // Only kinds 0 and 1 are formatted as diameters. Kind 2 keeps the SP name set above.
            if (piKind < 2 && dt != null && dt.Rows.Count > 0)
            {
                // Piping preference 1 reads the _ft columns. Any other value reads the plain
                // columns.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    // When gi_HrFlag is 1, the label has three parts: liquid x discharge x gas.
                    if (gi_HrFlag == 1)
                    {
                        _izPPd = dt.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Dsc_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Gas_ft"].ToString();//"5/8x3/8x7/8";
                    }
                    else if (gb_PPSlm_AB == true)
                    {
                        // The slim option reads the row's magnification and always uses the Th_
                        // gas size. It switches to the Th_ liquid size only when gb_PPSlm_Lq is
                        // set, and reports each switched part through Slim_Success_Flag with "L"
                        // or "G".
                        gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Th_Magnification"].ToString());
                        string li_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid_ft"].ToString());
                        if (gb_PPSlm_Lq == true)
                        {
                            li_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString());
                            CM.Slim_Success_Flag("L", dt.Rows[0]);
                        }

                        _izPPd = li_PPDia_Liquid + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas_ft"].ToString());
                        CM.Slim_Success_Flag("G", dt.Rows[0]);
                    }
                    else
                    {
                        // This branch joins the _ft values as stored, without
                        // ConvertLocalDecimalSeparator, unlike the metric branch below.
                        _izPPd = dt.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    }
                }
                else
                {
                    if (gi_HrFlag == 1)
                    {
                        _izPPd = dt.Rows[0]["PPDia_Liquid"].ToString() + "x" + dt.Rows[0]["PPDia_Dsc"].ToString() + "x" + dt.Rows[0]["PPDia_Gas"].ToString();//"5/8x3/8x7/8";
                    }
                    else if(gb_PPSlm_AB == true)
                    {
                        gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Th_Magnification"].ToString());
                        string li_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                        if (gb_PPSlm_Lq == true)
                        {
                            li_PPDia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid"].ToString());
                            
                            CM.Slim_Success_Flag("L", dt.Rows[0]);
                        }

                        _izPPd = li_PPDia_Liquid + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas"].ToString());
                        CM.Slim_Success_Flag("G", dt.Rows[0]);
                    }
                    else
                    {
                       _izPPd = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                    }
                }
            }
            // Returns an empty string when no size row was found or the row-count condition was
            // not met.
            return _izPPd;
        }

        /// <summary>
        /// Horizontal layout: each pipe drops from the bottom of the outdoor unit to the fixed y
        /// 120, then runs left one gi_OutrBitwn. Only _g is drawn here, with no DXF output, and
        /// labels appear only in g_DrawMode 1.
        /// </summary>
        private void DrawOuterPipe_Hori(int pi_Outeridx, Pen p_pen, int pi_Position, DataTable pdtTbl)
        {
            Image img = (Image)_rm.GetObject("img_position_same");
            string ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            if (pi_Position == 0)
            {
                ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
                img = (Image)_rm.GetObject("img_position_high");
            }
            else if (pi_Position == 2)
            {
                ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
                img = (Image)_rm.GetObject("img_position_low");
            }

            int iOutrBiasY2 = 120;
            string _izPPd = "";
            int iTextX = 0, iTextY = 0;
            // Drops at x gi_BiasX + gi_OutrBitwn × (idx + 1). With gi_BiasX 300, gi_OutrBitwn 30
            // and idx 1, the drop is at 360 and the run goes left to 330.
            _g.DrawLine(p_pen, (gi_BiasX + (gi_OutrBitwn * (pi_Outeridx + 1))), gi_OutDrBiasY + gi_Outdrheight, (gi_BiasX + (gi_OutrBitwn * (pi_Outeridx + 1))), iOutrBiasY2);
            if (g_DrawMode == 1)
            {
                _izPPd = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl);
                SizeF szSize = _g.MeasureString(_izPPd, g_fntX);
                // Subtracting 1.2 × width leaves a gap of 0.2 × the text width between the label
                // and the pipe.
                iTextX = gi_BiasX + (gi_OutrBitwn * (pi_Outeridx + 1)) - (int)(szSize.Width * 1.2);
                iTextY = gi_OutDrBiasY + gi_Outdrheight + 10;
                _g.DrawString(_izPPd, g_fntPP, g_Brush, iTextX - 2, iTextY);
                g_OutrPPos[pi_Outeridx] = new Point(iTextX + (int)szSize.Width, iTextY);

                // Pipe 2 also carries the kind 1 trunk label, placed just above y 120, with its
                // anchor stored in slot 3.
                if (pi_Outeridx == 2)
                {
                    _izPPd = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl);
                    szSize = _g.MeasureString(_izPPd, g_fntX);
                    iTextX = gi_BiasX + (gi_OutrBitwn * pi_Outeridx) - (int)(szSize.Width * 1.2);
                    iTextY = iOutrBiasY2 - (int)(szSize.Height);
                    _g.DrawString(_izPPd, g_fntPP, g_Brush, iTextX - 2, iTextY);
                    g_OutrPPos[3] = new Point(iTextX + (int)szSize.Width, iTextY);
                    disp_OudrPPLength(3);
                }
                disp_OudrPPLength(pi_Outeridx);
            }

            int iGetDa = gi_BiasX + (gi_OutrBitwn * pi_Outeridx);
            _g.DrawLine(p_pen, (gi_BiasX + (gi_OutrBitwn * (pi_Outeridx + 1))), iOutrBiasY2, iGetDa, iOutrBiasY2);

            // Only pipe 0 continues down at gi_BiasX to the indoor start row, and it takes the
            // position icon and caption to its left.
            if (pi_Outeridx == 0)
            {
                _g.DrawLine(p_pen, gi_BiasX, iOutrBiasY2, gi_BiasX, gi_BiasY);

                _g.DrawImage(img, gi_BiasX - 16, gi_BiasY, 10, 10);

                SizeF szSize = _g.MeasureString(ls, g_fntX);
                int iTextW = Convert.ToInt32(szSize.Width) + 2;
                _g.DrawString(ls, g_fntX, g_Brush, (gi_BiasX - iTextW - 12), gi_BiasY);
            }

            // Every other pipe ends at an SP marker on the previous pipe's drop. In mode 1 the
            // kind 2 SP name is written 4 px right of and below the marker.
            if (pi_Outeridx != 0)
            {
                _g.DrawImage(g_SPImage, iGetDa - (g_SPImage.Width / 2), iOutrBiasY2 - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                if (g_DrawMode == 1)
                {
                    _izPPd = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl);
                    _g.DrawString(_izPPd, g_fntPP, g_Brush, iGetDa + 4, iOutrBiasY2 + 4);
                }
            }
        }
        #endregion
        #region "각 배관별 그리는 주소값"		

        /// <summary>
        /// Redraws one pipe with the caller's pen, without labels. It also overwrites the shared
        /// gi_OutDrBiasY. Indices -1 to -3 draw only the horizontal parts, plus pipe 2's riser for
        /// -3, while 0 to 2 draw the full route.
        /// </summary>
        public void Draw_EachOutdoorPiping(Pen p_pen, int pi_Outeridx, int pi_Position)
        {
            // Returns without drawing anything if no Graphics is set.
            if (_g == null) return;

            double dgd_1 = 1.20;
            int stX = 0;
            int stY = 0;
            int piOuter = 0;

            // Position 0 puts the outdoor unit 4 × gi_PosBias above gi_BiasY and the pipe row one
            // bias above it. Position 2 uses two biases and one bias below. Any other position
            // uses three biases and the row at gi_BiasY. With gi_BiasY 200 and gi_PosBias 20,
            // position 0 gives 120 and 180.
            if (pi_Position == 0)
            {
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 4);
                piOuter = gi_BiasY - gi_PosBias;
            }
            else if (pi_Position == 2)
            {
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 2);
                piOuter = gi_BiasY + gi_PosBias;
            }
            else
            {
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 3);
                piOuter = gi_BiasY;
            }

            switch (pi_Outeridx)
            {
                // Matches case 0 but draws only the first horizontal run, with no drop or run into
                // the indoor start.
                case -1: _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, piOuter, gi_BiasX - gi_OutDrBiasX2, piOuter); break;
                case -2: _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, (piOuter + gi_OutrBitwn), (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2)), piOuter + gi_OutrBitwn); break;
                // Draws pipe 2's run plus its riser up to pipe 1's row, without the SP marker.
                case -3:
                    {
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, piOuter + (gi_OutrBitwn * 2), (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2)), piOuter + (gi_OutrBitwn * 2));

                        stX = (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2));
                        stY = piOuter + gi_OutrBitwn; //배관2
                        _g.DrawLine(p_pen, stX, piOuter + (gi_OutrBitwn * 2), stX, stY);
                        break;
                    }
                case 0:
                    {
                        //배관0
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, piOuter, gi_BiasX - gi_OutDrBiasX2, piOuter);
                        // Only the drop and the final run are sent to DXF. The first horizontal
                        // run goes to _g only.
                        if (piOuter != gi_BiasY) {
                            _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2, piOuter, gi_BiasX - gi_OutDrBiasX2, gi_BiasY);
                            DXF_Pipe(gi_BiasX - gi_OutDrBiasX2, piOuter, gi_BiasX - gi_OutDrBiasX2, gi_BiasY, false);
                        }
                        _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2, gi_BiasY, gi_BiasX, gi_BiasY);
                        DXF_Pipe(gi_BiasX - gi_OutDrBiasX2, gi_BiasY, gi_BiasX, gi_BiasY, false);
                        break;
                    }
                case 1:
                    {
                        //배관1
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, piOuter + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2)), piOuter + (gi_OutrBitwn * pi_Outeridx));

                        stX = (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2));//배관0
                        stY = piOuter + (gi_OutrBitwn * (pi_Outeridx - 1)); //배관2
                        _g.DrawLine(p_pen, stX, piOuter + (gi_OutrBitwn * pi_Outeridx), stX, stY);
                        break;
                    }
                case 2:
                    {
                        //배관2
                        _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, piOuter + (gi_OutrBitwn * pi_Outeridx), (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2)), piOuter + (gi_OutrBitwn * pi_Outeridx));
                        stX = (int)(gi_BiasX - (dgd_1 * gi_OutDrBiasX2));
                        // Here pipe 2's riser runs all the way up to pipe 0's row piOuter. In
                        // DrawOuterPipe_Vert and case -3 it stops at pipe 1's row.
                        stY = piOuter; //배관2
                        _g.DrawLine(p_pen, stX, piOuter + (gi_OutrBitwn * pi_Outeridx), stX, stY);
                        break;
                    }
            }
        }
        #endregion
    }
}
