/*
 * Draws the outdoor-unit side of a wiring diagram onto the shared Graphics _g, and repeats each
 * line, rectangle, text and picture through the DXF_* calls so the screen image and the DXF output
 * match. Each public method reads the current outdoor row in Utils._dtRowOutdoor and stores its
 * index and model in gs_OutdrIdx and gs_OutDR_Model. It then calls set_drawTypePs and DXF_Size
 * before drawing, and positions everything from shared fields such as gi_OutDrBiasX, gi_OutDrBiasY
 * and gi_OutrBitwn. draw_Outdoor stacks the units of a combination, draw_Outdoor_SN draws one spec
 * row, and draw_Outdoor_ML draws a framed block and rebuilds gp_Nzl. The private helpers draw
 * power lines, H1/H2 labels and outdoor-to-indoor links, and draw_Outdoor2Indoor relies on
 * gi_OutdrNos being set by an earlier draw method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using NewVRF.CustomTool;
using NewVRF.Properties;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        #region 作図

        // 室外機の作図
        public void draw_Outdoor()
        {
            // s_ImageFile is indexed by sorted component position: the first loop fills slot i and
            // the drawing loop reads the same slot, so both loops must walk the same sorted view.
            string s_ModelName;
            string[] s_ImageFile = { "", "", "", "" };

            // Every rectangle in this method is passed the same all-zero DXF tag array.
            int[] draw_DXFAdd = { 0, 0, 0, 0 };

            Image p_OutdImg;
            // Utils._dtRowOutdoor must already point at the outdoor row to draw; its index is kept
            // in gs_OutdrIdx for later drawing steps.
            string OutDRUnitCode = Utils._dtRowOutdoor["Outdr_Index"].ToString(); // OutDRUnitCode -> Outdr_Index
            gs_OutdrIdx = OutDRUnitCode;

            s_ModelName = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = s_ModelName;

            // Each returned row is one component unit of the combined model; the row count becomes
            // gi_OutdrNos, which draw_Outdoor2Indoor later reads to lengthen the D line when there
            // are more than three units.
            DataTable p_dtOutRw = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(s_ModelName);

            int OutDRCnt = p_dtOutRw.Rows.Count;
            gi_OutdrNos = OutDRCnt;
            // Sorting by Conpo_No fixes the order of pictures, stacked boxes and numbered list
            // rows; without it they would follow whatever order the table came back in.
            DataView dataView1 = new DataView(p_dtOutRw);
            dataView1.Sort = "Conpo_No";

            for (int i = 0; i < OutDRCnt; i++)
            {
                s_ImageFile[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(dataView1[i]["OutDR_SubModel"].ToString());
            }

            // DXF_Size runs before any DXF_* primitive below is emitted.
            DXF_Size();

            string s_outdrtxt = "";
            SizeF p_msstr;

            int OutDrCount = p_dtOutRw.Rows.Count;

            // Units are stacked downward one pitch apart: unit ict has its top at gi_OutDrBiasY +
            // gi_OutrBitwn * ict. For example, with bias 100 and pitch 80, three units sit at 100,
            // 180 and 260.
            for (Int32 ict = 0; ict < OutDrCount; ict++)
            {
                // 室外機
                p_OutdImg = CM.get_OutdoorPictureImage(s_ImageFile[ict]);
                // Only the picture depends on the image being found; the DXF outline, the blue
                // rectangle and the model data below are drawn either way, so a missing picture
                // still leaves a framed slot.
                if (p_OutdImg != null)
                {
                    _g.DrawImage(p_OutdImg, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict),
                                                     gi_OutdrWidth, gi_Outdrheight);
                }

                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict),
                                                     gi_OutdrWidth, gi_Outdrheight);

                _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict), gi_OutdrWidth, gi_Outdrheight);

                DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict), gi_OutdrWidth, gi_Outdrheight, false, draw_DXFAdd, enm_R32Safe.None);

                // 室外機情報
                DataTable outDrDt = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, DA.get_OutdoorTypeFromModel(Utils._Series, dataView1[ict]["OutDR_SubModel"].ToString()));
                // The unit's top Y is passed with its sign flipped here, while the DXF_Rectangle
                // call above takes the screen Y unchanged.
                DXF_InOutRdUnit(outDrDt, gi_OutDrBiasX, -(gi_OutDrBiasY + (gi_OutrBitwn * ict)));
            }

            int[] text_DXFAdd = new int[4] { 0, 0, 0, 0 };
            // The information box starts directly below the last stacked unit, at gi_OutDrBiasY +
            // gi_OutrBitwn * OutDrCount.
            int bOxx /*boxx*/ = 0, bOxy /*boxy*/ = gi_OutDrBiasY + (gi_OutrBitwn * OutDrCount);
            int bOxl /*boxlen*/ = 0;
            // With gi_LineMode 1 the box lines up with the units' left edge; any other mode shifts
            // it 40 left.
            if (gi_LineMode == 1)
            {
                bOxx = gi_OutDrBiasX;
            }
            else
            {
                bOxx = gi_OutDrBiasX - 40;
            }
            bOxl = 125;
            int bOxs = 60;
            // Box height is a 75-unit header area plus 60 per unit. For example, three units give
            // 75 + 180 = 255.
            _g.DrawRectangle(Bluepen[0], bOxx, bOxy, bOxl, 75 + bOxs * OutDrCount);
            DXF_Rectangle(bOxx, bOxy, bOxl, 75 + bOxs * OutDrCount, false, draw_DXFAdd, enm_R32Safe.None);

            // The three header lines start 10 below the box top, and each next line goes down by
            // the measured height of the previous string plus 4.
            bOxy = bOxy + 10;
            // リファレンス番号
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,
                                bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            // シリーズ型式
            s_outdrtxt = Utils._dtRowOutdoor["xModelName"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,
                                bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            //コメント                
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,
                                bOxy, text_DXFAdd);

            // The per-unit rows begin 75 below the box top, which is the header area already
            // reserved in the box height.
            bOxy = gi_OutDrBiasY + (gi_OutrBitwn * OutDrCount) + 75;

            // A second view with the same sort gives the same order as dataView1, so row numbers
            // match the stacked pictures.
            DataView dataView2 = new DataView(p_dtOutRw);
            dataView2.Sort = "Conpo_No";
            for (Int32 ic = 0; ic < OutDrCount; ic++)
            {
                // Row ic sits 60 further down for each unit. Its inner frame is inset 4 on the
                // left and is 118 wide and 57 high, which leaves a 3-unit gap before the next row.
                Int32 bOxy_Pq = bOxy + (ic * bOxs);
                _g.DrawRectangle(Bluepen[0], bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3);
                DXF_Rectangle(bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3, false, draw_DXFAdd, enm_R32Safe.None);

                // The row number is 1-based; the screen copy is drawn at x+5 and the DXF copy at
                // x+8.
                _g.DrawString((ic + 1).ToString(), g_fntX2, g_Brush, bOxx + 5, bOxy_Pq + 14);

                DXF_MLTEXT((ic + 1).ToString(), g_fntX2, g_Brush,
                                    bOxx + 8, bOxy_Pq + 14, text_DXFAdd);

                // The Brand preference picks the name column: 0 uses OutDR_Name_F, 1 uses
                // OutDR_Name_G and any other value uses OutDR_Name_X. Utils._dtPrefernce needs at
                // least one row.
                int iLngg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (iLngg == 0)
                {
                    s_outdrtxt = dataView2[ic]["OutDR_Name_F"].ToString();
                }
                else if (iLngg == 1)
                {
                    s_outdrtxt = dataView2[ic]["OutDR_Name_G"].ToString();
                }
                else
                {
                    s_outdrtxt = dataView2[ic]["OutDR_Name_X"].ToString();
                }

                _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 18, bOxy_Pq + 2);

                DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush,
                                    bOxx + 18, bOxy_Pq + 2, text_DXFAdd);

                p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

                // The second line is a single space when there is only one unit. Otherwise the
                // first unit gets language text 171, and each later unit gets text 172 followed by
                // its index. With three units, rows read text171, text172+"1" and text172+"2".
                if (OutDrCount == 1)
                {
                    s_outdrtxt = " ";
                }
                else if (ic == 0)
                {
                    s_outdrtxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                }
                else
                {
                    s_outdrtxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + ic.ToString();
                }
                // The second line sits just under the name, at the name's measured height plus 1.
                _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 18, bOxy_Pq + Convert.ToInt32(p_msstr.Height) + 1);

                DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush,
                                    bOxx + 18, bOxy_Pq + Convert.ToInt32(p_msstr.Height) + 1, text_DXFAdd);
            }
        }


        /// <summary>
        /// Draws a single outdoor unit from its spec rows. Only row 0 supplies the picture and
        /// name, but the box height and position still scale with the row count. The method ends by
        /// placing the power-line comments below the box.
        /// </summary>
        public void draw_Outdoor_SN()
        {
            int[] draw_DXFAdd = { 0, 0, 0, 0 };
            Image p_OutdImg;
            string s_OutdrCode;
            string OutDRUnitCode = Utils._dtRowOutdoor["Outdr_Index"].ToString(); // OutDRUnitCode -> Outdr_Index
            gs_OutdrIdx = OutDRUnitCode;
            s_OutdrCode = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = s_OutdrCode;
            // The model string is converted to an int before the spec lookup; row 0 is read below,
            // so the table must have at least one row.
            DataTable p_dtOutRw = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, s_OutdrCode));// modify

            int OutDRCnt = p_dtOutRw.Rows.Count;
            gi_OutdrNos = OutDRCnt;

            string p_ImageFile = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(p_dtOutRw.Rows[0]["OutDR_Model"].ToString());

            DXF_Size();

            string s_outdrtxt = "";
            SizeF p_msstr = new SizeF();

            p_OutdImg = CM.get_OutdoorPictureImage(p_ImageFile);
            // Unlike draw_Outdoor, the DXF outline and model data sit inside the image check, so
            // nothing of the unit reaches the DXF when no picture is found, and no screen outline
            // rectangle is drawn.
            if (p_OutdImg != null)
            {
                // 室外機
                _g.DrawImage(p_OutdImg, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);

                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);

                // Model-specific DXF data is tried first; when it returns null, data looked up by
                // series and OutDR_Type is used instead.
                DataTable outDrDt = DA.Get_IndrOutdr_Model_DXFData(1, s_OutdrCode);
                if (outDrDt == null)
                    outDrDt = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, Utils._dtRowOutdoor["OutDR_Type"].ToString());
                DXF_InOutRdUnit(outDrDt, gi_OutDrBiasX, -gi_OutDrBiasY);
            }
            int[] text_DXFAdd = new int[4] { 0, 0, 0, 0 };
            // The box is placed below where OutDRCnt stacked units would end, and always at
            // gi_OutDrBiasX because this method has no line-mode shift.
            int bOxx /*boxx*/ = 0, bOxy /*boxy*/ = gi_OutDrBiasY + (gi_OutrBitwn * OutDRCnt);
            int bOxl /*boxlen*/ = 0;
            bOxx = gi_OutDrBiasX;
            bOxl = 125;
            int bOxs = 60;
            _g.DrawRectangle(Bluepen[0], bOxx, bOxy, bOxl, 75 + bOxs * OutDRCnt);
            DXF_Rectangle(bOxx, bOxy, bOxl, 75 + bOxs * OutDRCnt, false, draw_DXFAdd, enm_R32Safe.None);

            bOxy = bOxy + 10;
            // リファレンス番号
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush,
                                  bOxx + 2, bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            // シリーズ型式
            s_outdrtxt = Utils._dtRowOutdoor["xModelName"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            // コメント
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy, text_DXFAdd);

            // Only one name row is drawn, 75 below the box top, even though the box height allows
            // 60 per spec row.
            bOxy = gi_OutDrBiasY + (gi_OutrBitwn * OutDRCnt) + 75;

            Int32 bOxy_Pq = bOxy;
            _g.DrawRectangle(Bluepen[0], bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3);
            DXF_Rectangle(bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3, false, draw_DXFAdd, enm_R32Safe.None);

            // The same Brand rule as in draw_Outdoor selects the name column, here always from
            // spec row 0.
            int iLngg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (iLngg == 0)
            {
                s_outdrtxt = p_dtOutRw.Rows[0]["OutDR_Name_F"].ToString();
            }
            else if (iLngg == 1)
            {
                s_outdrtxt = p_dtOutRw.Rows[0]["OutDR_Name_G"].ToString();
            }
            else
            {
                s_outdrtxt = p_dtOutRw.Rows[0]["OutDR_Name_X"].ToString();
            }
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 18, bOxy_Pq + 2);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush,
                                bOxx + 18, bOxy_Pq + 2, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            // The power-line comments go 10 left of gi_BiasX and 100 below the bottom of the name
            // row (bOxy + 60 + 100).
            int xx = gi_BiasX - 10;
            int dyy = bOxy + bOxs + 100;

            PowerLine_Comments(xx, dyy);
        }

        // 電源線の作図
        private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX,
                                                Pen wPen)
        {
            // All three segments of the power-line loop carry the same DXF tag array, with 1 in
            // its first slot.
            int[] roop_DXFAdd = { 1, 0, 0, 0 };
            // The path starts at the vertical middle of unit pi_idx on its left edge.
            int iCy = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + (gi_Outdrheight / 2);
            int i_cy = iCy - gi_LnBiasY;
            _g.DrawLine(wPen, gi_OutDrBiasX, iCy, pi_PosX, i_cy);
            DXF_SignalLine(gi_OutDrBiasX, iCy, pi_PosX, i_cy, roop_DXFAdd);

            // The three segments rise by gi_LnBiasY, then gi_OutrBitwn - 2 * gi_LnBiasY, then
            // gi_LnBiasY, so the path ends at the middle of unit pi_idx - 1. For example, with mid
            // 140, bias 10 and pitch 80 it runs 140, 130, 70, 60.
            iCy = i_cy - (gi_OutrBitwn - (gi_LnBiasY * 2));
            _g.DrawLine(wPen, pi_PosX, i_cy, pi_PosX, iCy);
            DXF_SignalLine(pi_PosX, i_cy, pi_PosX, iCy, roop_DXFAdd);

            i_cy = iCy - gi_LnBiasY;
            _g.DrawLine(wPen, pi_PosX, iCy, gi_OutDrBiasX, i_cy);
            DXF_SignalLine(pi_PosX, iCy, gi_OutDrBiasX, i_cy, roop_DXFAdd);
        }

        // 電源線とインドアのH1、H2を作図する
        private void draw_Outdr_H1H2(int pi_idx, int pi_PosX)
        {
            // The label's top edge is at the vertical middle of unit pi_idx.
            int iCy = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx)
                                            + (gi_Outdrheight / 2);
            String s_cmnt = "H1,H2";

            SizeF p_msstr = _g.MeasureString(s_cmnt, g_fntX);
            // The text is right-aligned so that its measured width ends at pi_PosX.
            int iCx = (int)(pi_PosX - p_msstr.Width);

            _g.DrawString(s_cmnt, g_fntX, g_Brush, iCx, iCy);

            // This DXF tag array carries 6 in its first slot and pi_idx in its third.
            int[] draw_DXFAdd = { 6, 0, pi_idx, 0 };
            DXF_MLTEXT(s_cmnt, g_fntX, g_Brush, iCx, iCy, draw_DXFAdd);
        }

        // 室外機→室内機の作図
        private void draw_Outdoor2Indoor(Pen p_Pen)
        {
            // One tag array is reused through the method; its first slot switches between 3 and 0,
            // and its second and third slots are rewritten before each group of lines.
            int[] draw_DXFAdd = new int[4];

            draw_DXFAdd[0] = 3;

            SizeF p_Mssg = new SizeF();

            // iOutx is the right edge of the outdoor unit, and iIndx is where the indoor wiring
            // begins.
            int iOutx = gi_OutDrBiasX + gi_OutdrWidth;

            int iIndx = gi_BiasX + gi_BiasIndrX;

            int p_ptY = gi_OutDrBiasY + (gi_Outdrheight / 2);



            int iMi = 0;
            // Only draw type 0 draws anything here: the horizontal link, the gs_LN label, the D
            // line and the row links. Any other type only refreshes gi_WiredAuto.
            if (gi_drawType == 0)
            {

                draw_DXFAdd[2] = 0;
                draw_DXFAdd[1] = 400;

                // 天吊Ｌ
                if (g_IndrUnit[0].FutureFlag == 1)
                {
                    iIndx -= gi_LnBiasX;
                    draw_DXFAdd[1] = 300;
                }
                _g.DrawLine(p_Pen, iOutx, p_ptY, iIndx, p_ptY);
                DXF_SignalLine(iOutx, p_ptY, iIndx, p_ptY, draw_DXFAdd);

                // ＬＮ
                iOutx = gi_OutDrBiasX + gi_OutdrWidth;
                p_ptY = gi_OutDrBiasY + (gi_Outdrheight / 2);

                String s_cmnt = gs_LN;

                p_Mssg = _g.MeasureString(s_cmnt, g_fntX);
                // The label is raised by its own measured height so that it sits above the link;
                // the DXF copy is placed 4 lower than the screen copy.
                p_ptY -= (int)p_Mssg.Height;

                _g.DrawString(s_cmnt, g_fntX, g_Brush, iOutx + 2, p_ptY);

                int[] draw_DXFAdd2 = new int[4];
                DXF_MLTEXT(s_cmnt, g_fntX, g_Brush,
                                iOutx + 2, p_ptY + 4, draw_DXFAdd2);
            }

            // D線
            draw_DXFAdd[0] = 0;
            // iIndx equals iOutx, so the D line is vertical, offset gi_AutoPosx to the right of
            // the unit's edge.
            iOutx = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            iIndx = iOutx;

            // The D line starts at three quarters of the first unit's height and ends 500 below
            // the bias, or 620 below it when gi_OutdrNos exceeds 3. For example, with bias 100 and
            // four units it ends at 720.
            p_ptY = gi_OutDrBiasY + ((gi_Outdrheight * 3) / 4);
            iMi = gi_OutDrBiasY + 500;

            if ((gi_OutdrNos > 3) && (iMi < (gi_OutDrBiasY + 620)))
            {
                iMi = gi_OutDrBiasY + 620;
            }
            if (gi_drawType == 0)
            {
                _g.DrawLine(Greenpen[1], iOutx, p_ptY, iIndx, iMi);
                DXF_SignalLine(iOutx, p_ptY, iIndx, iMi, draw_DXFAdd);
            }

            // gi_WiredAuto is updated from the WiredAuto column whatever the draw type, and is
            // then passed to drawAutoAdressLine.
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());

            // D線の継ぎ線を描画
            if (gi_drawType == 0)
            {
                drawAutoAdressLine(gi_WiredAuto);

                // 見出し記号
                draw_DXFAdd[0] = 3;
                // iHKx holds a Y value, the middle height of the first outdoor unit; iOutx is
                // moved gi_LnBiasX left of the indoor lead-in.
                int iHKx = gi_OutDrBiasY + (gi_Outdrheight / 2);
                int iLDTx = gi_BiasX + gi_BiasIndrX;
                iOutx = iLDTx - gi_LnBiasX;

                // For each indoor row after the first, when gi_HrFlag is not 1 and
                // HasRealIndoor_AfterMe(i) is true, a link is drawn from row i up to row i-1. It
                // is made of an entry segment, a vertical run and an exit segment, and each end
                // segment is vertical when that row's FutureFlag is 1.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    draw_DXFAdd[2] = i;
                    p_ptY = gi_BiasY + (gi_PHeight * i);
                    if (gi_HrFlag != 1)
                    {

                        if ((i != 0) && (HasRealIndoor_AfterMe(i)))
                        {
                            p_ptY = iHKx + (gi_PHeight * i);
                            iMi = p_ptY - gi_LnBiasY;

                            if (g_IndrUnit[i].FutureFlag == 1)
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;
                                DXF_SignalLine(iOutx, p_ptY, iOutx, iMi, draw_DXFAdd);
                            }
                            else
                            {
                                _g.DrawLine(p_Pen, iLDTx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;
                                DXF_SignalLine(iLDTx, p_ptY, iOutx, iMi, draw_DXFAdd);
                            }

                            // The segments rise by gi_LnBiasY, then gi_PHeight - 2 * gi_LnBiasY,
                            // then gi_LnBiasY, so the link ends exactly one row pitch above where
                            // it started.
                            p_ptY = iMi - (gi_PHeight - (gi_LnBiasY * 2));
                            _g.DrawLine(p_Pen, iOutx, iMi, iOutx, p_ptY);
                            // Only the middle vertical run is tagged 500 + i in the DXF array; the
                            // end segments are tagged 0.
                            draw_DXFAdd[1] = 500 + i;
                            DXF_SignalLine(iOutx, iMi, iOutx, p_ptY, draw_DXFAdd);

                            iMi = p_ptY - gi_LnBiasY;

                            if (g_IndrUnit[i - 1].FutureFlag == 1)
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;
                                DXF_SignalLine(iOutx, p_ptY, iOutx, iMi, draw_DXFAdd);
                            }

                            else
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iLDTx, iMi);
                                draw_DXFAdd[1] = 0;
                                DXF_SignalLine(iOutx, p_ptY, iLDTx, iMi, draw_DXFAdd);
                            }
                        }
                    }
                }
            }
        }

        //----------------------------------------------
        // NewVRFの作図
        //----------------------------------------------
        // 室外機配管セグメントを描画
        public void draw_Outdoor_ML(List<_IndrInfo> p_IndrInfo)
        {
            // Rectangles here are tagged 5 in their first slot; text uses an all-zero array.
            int[] rect_DXF = { 5, 0, 0, 0 };
            int[] str_DXF = new int[4];

            // gp_Nzl is emptied and then refilled at the end with one point per indoor row, so
            // after this call it holds only this drawing's points.
            gp_Nzl.Clear();

            Image p_OutdImg;
            string OutDRUnitCode = Utils._dtRowOutdoor["Outdr_Index"].ToString(); // OutDRUnitCode -> Outdr_Index
            gs_OutdrIdx = OutDRUnitCode;
            string s_ModelName = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = s_ModelName;
            // This layout always counts as one outdoor unit.
            gi_OutdrNos = 1;

            DXF_Size();

            // 室外機情報
            string s_Str1 = "";
            SizeF p_Mssg = new SizeF();
            Int32 iPx = 0, iPy = 0, iY = 0;

            // The header text starts 2 in from the box corner, with each line below the previous
            // one by its measured height plus 2.
            iPx = gi_OutDrBiasX + 2;
            iPy = gi_OutDrBiasY + 2;

            //----------------------------
            // リファレンス番号
            //----------------------------
            s_Str1 = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);

            //----------------------------
            // シリーズ型式
            //----------------------------
            s_Str1 = Utils._dtRowOutdoor["xModelName"].ToString();
            iPy = iPy + Convert.ToInt32(p_Mssg.Height) + 2;
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);

            //----------------------------
            //コメント
            //----------------------------
            s_Str1 = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            iPy = iPy + Convert.ToInt32(p_Mssg.Height) + 2;
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);

            // The picture is placed 5 below the last header line and 5 in from the box's left
            // edge.
            iPy = iPy + Convert.ToInt32(p_Mssg.Height) + 5;
            iPx = gi_OutDrBiasX + 5;

            //----------------------------
            //オリジナル
            //----------------------------
            string s_maxFuseSize = "";
            double d_MCA = 0;
            string s_bangou = "";
            string s_powerLine = "";

            // When the spec lookup returns null, no picture is drawn and the power values keep
            // their defaults: empty strings and MCA 0. A non-null table must have row 0.
            DataTable outdrDT = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, s_ModelName));
            if (outdrDT != null)
            {
                p_OutdImg = CM.get_OutdoorPictureImage(outdrDT.Rows[0]["Pict_FileName"].ToString());
                if (p_OutdImg != null)
                {
                    _g.DrawImage(p_OutdImg, iPx, iPy, gi_OutdrWidth, gi_Outdrheight);

                    // The DXF outline is 5 lower and 10 narrower than the screen picture, and the
                    // model-data Y uses the same offset with its sign flipped.
                    DXF_Outdoor(iPx, iPy + 5, gi_OutdrWidth - 10, gi_Outdrheight);

                    DataTable outDrDt = DA.Get_IndrOutdr_Model_DXFData(1, s_ModelName);
                    if (outDrDt == null)
                        outDrDt = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, Utils._dtRowOutdoor["Outdr_Type"].ToString());

                    DXF_InOutRdUnit(outDrDt, iPx, -(iPy + 5));
                }

                // The supply text, MCA, cable size and max fuse come from the first entry of
                // gLst_WrngOutrs, and only when that list is non-empty and its first entry is
                // non-null.
                if (gLst_WrngOutrs.Count != 0)
                {
                    if (gLst_WrngOutrs[0] != null)
                    {
                        s_powerLine = gLst_WrngOutrs[0]["PS"].ToString();
                        d_MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(gLst_WrngOutrs[0]["MCA"].ToString());
                        s_bangou = gLst_WrngOutrs[0]["Cable_Size"].ToString();
                        s_maxFuseSize = gLst_WrngOutrs[0]["MFA"].ToString();
                    }
                }
            }

            //----------------------------
            // 走行線の囲い外枠
            //----------------------------
            // Rectangle
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            // The box spans from the outdoor bias to the left of the indoor nozzle columns. For
            // example, with gi_BiasX 600, gi_HNzlX 20, four indoors, gi_BiasIndrX 50 and
            // gi_OutDrBiasX 40, the width is 600 - (60 + 50) - 40 = 450.
            int iWd = gi_BiasX - ((gi_HNzlX * (gi_MxIndooNos - 1)) + gi_BiasIndrX) - gi_OutDrBiasX;
            // The height grows by gi_HNzlY per indoor. For example, with gi_PHeight 120,
            // gi_IndoorBoxSpace 20, gi_LnBiasX 10, gi_HNzlY 30 and four indoors, it is 100 - 10 +
            // 120 = 210.
            int iHi = (gi_PHeight - gi_IndoorBoxSpace) - gi_LnBiasX + gi_HNzlY * gi_MxIndooNos;
            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY, iWd, iHi);

            rect_DXF[0] = 5;
            DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY, iWd, iHi, false, rect_DXF, enm_R32Safe.None);

            //----------------------------
            // 電源
            //----------------------------
            s_Str1 = s_powerLine;
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            iPx = gi_OutDrBiasX + 2;
            // The supply text sits at the box bottom, its measured height plus 4 above the lower
            // edge.
            iPy = gi_OutDrBiasY + iHi - (Convert.ToInt32(p_Mssg.Height) + 4);
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);

            //--------------------------------------------
            // add フォームA ML個別はシリーズ添看とＬ１Ｌ２Ｌ３Ｎを表示
            //--------------------------------------------
            if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
            {
                // For ML flags 2 and 3, gs_L1L2L3N is refreshed from the series parameters of the
                // first indoor row's type; otherwise it keeps the value set before this call.
                if (g_dtViwIndr.Count > 0)
                {
                    string[] dtRw_Series = DA.Get_Series_Para(gs_Series, g_dtViwIndr[0]["INDR_Type"].ToString());
                    gs_L1L2L3N = dtRw_Series[0];
                }
            }
            s_Str1 = gs_L1L2L3N;
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            iPx = gi_OutDrBiasX + 2;
            // The gs_L1L2L3N line is stacked directly above the supply text, and its Y becomes the
            // level of the dashed power line.
            iPy = iPy - (Convert.ToInt32(p_Mssg.Height) + 2);
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);

            //----------------------------
            // 電源線の点線線
            //----------------------------
            iY = iPy;
            // The dashed power line runs from x 10 to the box's left edge at that level, then down
            // 60, then right by iWd, ending at x 10 + iWd.
            iPx = 10;
            _g.DrawLine(dashBluPen, iPx, iY, gi_OutDrBiasX, iY);
            int[] line_DXF = new int[4];

            DXF_DashLine(iPx, iY, gi_OutDrBiasX, iY, line_DXF);

            //----------------------------
            // 電源線の点線をボックスの左辺
            //----------------------------
            int iLineY = iY + 60;
            _g.DrawLine(dashBluPen, iPx, iY, iPx, iLineY);
            DXF_DashLine(iPx, iY, iPx, iLineY, line_DXF);

            //----------------------------
            //----------------------------
            int iPx2 = iPx + iWd;
            _g.DrawLine(dashBluPen, iPx, iLineY, iPx2, iLineY);
            DXF_DashLine(iPx, iLineY, iPx2, iLineY, line_DXF);

            //----------------------------
            // MAXFuse・MCA値
            //----------------------------
            double gi_TSumMCA = Calc_IndoorSumMCA();
            // The total starts as the indoor MCA sum plus this outdoor unit's MCA; the text is
            // later placed just above the lower dashed line.
            iPy = iY + 60;
            gi_TSumMCA += d_MCA;
            String posifix = "";
            if (gi_SmlMLFlag == 6)
            {
                // For flag 6, a nonzero PercialFlg with a non-null limit string replaces the total
                // with that limit, and a zero PercialFlg uses the outdoor MCA alone. In both cases
                // language text 2932 plus "*" is appended as a suffix.
                int iOutdrFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString());
                string s_Mcmt = DIF.Get_MCALimit(iOutdrFlg);
                if (iOutdrFlg != 0 && s_Mcmt != null)
                {
                    gi_TSumMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Mcmt);
                }
                if (iOutdrFlg == 0)
                {
                    gi_TSumMCA = d_MCA;
                }
                posifix = " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2932) + "*"; // 商用機 の場合
            }

            // 電流値表示 Salesでも表示OKとする
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) != 0)
            {
                // A nonzero dsp_Breaker shows only the MCA total, and only when dsp_MCA is 0.
                // Otherwise the fuse is shown, followed by "/" and the total when dsp_MCA is 0.
                // With MFA "20", this reads "20A/" plus the rounded total and "A".
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    s_Str1 = Utils.RoundNumber(gi_TSumMCA, 2).ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    s_Str1 = "";
                }

            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    s_Str1 = s_maxFuseSize + eum_Amp.A.ToString() + "/" + Utils.RoundNumber(gi_TSumMCA, 2).ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    s_Str1 = s_maxFuseSize + eum_Amp.A.ToString();
                }
            }
            s_Str1 += posifix;
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            iPx = iPx + 5;
            // The current text is drawn at x 15, right above the lower dashed line.
            iPy = iPy - (Convert.ToInt32(p_Mssg.Height) + 2);
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);

            //----------------------------
            // 電源線番号あるいはケーブルサイズ Salesでも表示OKとする
            //----------------------------
            s_Str1 = "";
            // The cable size appears only when dsp_Cable is 0. It goes at x 20, 2 below the lower
            // dashed line.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                s_Str1 = s_bangou;
            }
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            iPx = iPx + 5;
            iPy = iLineY + 2;
            _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
            DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);

            s_Str1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);
            p_Mssg = _g.MeasureString(s_Str1, g_fntX);
            // Language text 228 is right-aligned 8 inside the box's right edge and placed 1.5 line
            // heights plus 2 above the first indoor row's level. It is drawn on screen and in the
            // DXF only when the ML flag is neither 2 nor 3.
            iPx = gi_OutDrBiasX + iWd - (Convert.ToInt32(p_Mssg.Width) + 8);
            iPy = gi_BiasY + gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX - Convert.ToInt32((p_Mssg.Height * 1.5) + 2); 
            if(gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)
            {
                _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iPy);
                DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iPy, str_DXF);
            }

            //----------------------------
            // 機器数だけ室内機情報を作図
            //----------------------------
            iPy = gi_BiasY + gi_PHeight - (gi_IndoorBoxSpace) - gi_LnBiasX;
            // p_IndrInfo needs at least as many entries as g_dtViwIndr. Each text is right-aligned
            // 5 inside the box and vertically centred on that row's nozzle Y, iPy + gi_HNzlY * i,
            // and rows after the fifth are raised a further 5.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // コメント、定格容量
                s_Str1 = p_IndrInfo[i].text;//6280
                p_Mssg = _g.MeasureString(s_Str1, g_fntX);
                iPx = gi_OutDrBiasX + iWd - (Convert.ToInt32(p_Mssg.Width) + 5);
                iY = iPy + (gi_HNzlY * i) - (Convert.ToInt32(p_Mssg.Height / 2));
                if (i > 4)
                {
                    iY -= 5;
                }
                _g.DrawString(s_Str1, g_fntX, g_Brush, iPx, iY);
                DXF_MLTEXT(s_Str1, g_fntX, g_Brush, iPx, iY, str_DXF);
                // The nozzle point recorded for row i is on the box's right edge at that row's
                // unshifted Y.
                Point gp = new Point();
                gp.X = gi_OutDrBiasX + iWd;
                gp.Y = iPy + (gi_HNzlY * i);
                gp_Nzl.Add(gp);
            }

            //----------------------------
            //　総消費電流値
            //----------------------------
            Power_TotalLine_explanation(300, false, true);
        }

        #endregion

    }
}
