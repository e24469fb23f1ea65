/*
 * Draws the units of a wiring diagram (indoor units, remote controllers and branch boxes) onto the
 * shared GDI+ surface _g and, for each shape or label, makes a parallel DXF call so the same
 * picture can be written out as records. Units are laid out in rows of gi_PHeight from shared bias
 * fields, and every unit's data comes from the global arrays g_IndrUnit, g_RCUnit and g_BranchBox.
 * Some draw methods also store each element's Location for later drawing steps, and
 * Draw_RCUnitW_ML fills in all remote controller locations before it draws any of them. The
 * private DXF writers act only while gb_DXFMode is set. Each one resets the shared scratch arrays
 * gd_PosX, gd_PosY and gs_Data, fills in its points, negates the Y values and inserts one row
 * numbered by a running sequence counter.
 */
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;
using GalraTra;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Inst_Const.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Wiring図の描画
        /// </summary>
        public void Draw_IndoorUnitW(int pi_LineMode)
        {
            // Draws one box per indoor unit, one row each, at a fixed left X. Inside the box go
            // the unit picture, a three-line text block (name, text, address) and terminal labels
            // whose content and corner depend on pi_LineMode, gi_drawType and the series. Each
            // drawn item is passed to a DXF call as well.
            SizeF fstrSize = new SizeF(0, 0);
            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_LineY = 0;
            int llg_StringY = 0;
            int llg_Width = 0;


            // The X position is computed once, so every indoor box shares the same left edge; only
            // Y changes per row.
            llg_PosX = gi_BiasX + gi_BiasIndrX;
            // Row top is gi_BiasY + gi_PHeight * index + 2. For example, bias 20 and pitch 60
            // place the unit at index 2 at Y 142. Rows are kept for units that are skipped, so
            // hiding a future unit leaves a gap instead of moving the rows below it up.
            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                bool fb_Print = true;
                bool fb_Dash = false;
                // A unit with FutureFlag 1 is drawn only when the future-unit preference for
                // gb_ReportVRF allows it.
                if (g_IndrUnit[li_Loop].FutureFlag == 1)
                {
                    fb_Print = CM.Preference_Future(gb_ReportVRF);
                }
                if (fb_Print)
                {
                    // Indoor unit（四角系統）
                    llg_PosY = gi_BiasY + (gi_PHeight * li_Loop) + 2;
                    // Bluepen[0] is a shared pen, so its dash style is set for this rectangle
                    // alone: dashed for future units, solid for all others.
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        fb_Dash = true;
                    }
                    _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height);
                    // The DXF rectangle gets the same geometry, and the dash flag carries the
                    // future state over to the record.
                    DXF_Indoor(llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height, fb_Dash);
                    // The pen goes back to solid so that later drawing with Bluepen[0] does not
                    // pick up this unit's dash style.
                    Bluepen[0].DashStyle = DashStyle.Solid;

                    Size fSize = g_IndrUnit[li_Loop].IndrImgSize;
                    // Picture choice: the model's indoor picture by default, the controller
                    // picture for units of the DxKit type, and otherwise the first future-unit
                    // image for future units when that image exists.
                    Image Img = CM.get_IndoorPictureImage(g_IndrUnit[li_Loop].INDR_Model);
                    if (CM.Is_DxKit_Type(g_IndrUnit[li_Loop].INDR_Type.ToString()) == true)
                    {
                        Img = CM.get_ControllerPictureImage(DA.Get_Controller_PictFile(g_IndrUnit[li_Loop].INDR_Model));
                    }
                    else if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Image[] imgs_FutureUnit = CM.Get_FutureUnit_Image(1);
                        if (imgs_FutureUnit[0] != null)
                            Img = imgs_FutureUnit[0];
                    }
                    // When no image is found, the box is drawn without a picture and the text is
                    // still placed to the right of the image area.
                    if (Img != null)
                    {
                        // The picture is inset 1 px from the left and 2 px from the top, with the
                        // size set in IndrImgSize.
                        _g.DrawImage(Img, llg_PosX + 1, llg_PosY + 2, fSize.Width, fSize.Height);	// Draw IndoorUnit Image
                    }

                    if (g_IndrUnit[li_Loop].Text.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Text, g_fntX);
                        llg_StringY = ((int)(((double)g_IndrUnit[li_Loop].Height - fstrSize.Height) / 2)) - 2;
                        // On screen the text starts 2 px to the right of the picture. The DXF copy
                        // starts 5 px from the box edge and does not offset for the picture.
                        _g.DrawString(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_StringY);
                    }
                    if (g_IndrUnit[li_Loop].IndoorName.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].IndoorName, g_fntX);
                        // The name sits one measured line above the Text line, moved down 1 px. In
                        // the example above, 12 - 12 = 0, so it is drawn at Y 1.
                        llg_LineY = (int)(llg_StringY - fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY + 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY + 1);
                    }

                    if (g_IndrUnit[li_Loop].Address.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Address, g_fntX);
                        // The address sits one measured line below the Text line, moved up 1 px.
                        // In the example, 12 + 12 = 24, so it is drawn at Y 23.
                        llg_LineY = (int)(llg_StringY + fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY - 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY - 1);
                    }

                    string X1X2 = "";
                    // Line mode 0 puts the unit's own Y1Y2Y3 label at the top right and may add
                    // further labels at the bottom left. Other modes draw only one power or shared
                    // label at the bottom.
                    if (pi_LineMode == 0)
                    {
                        X1X2 = g_IndrUnit[li_Loop].Y1Y2Y3;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = 0;
                        // Right alignment: the label starts at the box width minus its measured
                        // width, so it ends flush with the right edge.
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        // The DXF copy of the top label sits 3 px lower than the screen text.
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY + 3);
                        // When gi_drawType is 0, the shared gs_x1x2 label is added at the bottom
                        // left.
                        if (gi_drawType == 0)
                        {
                            X1X2 = gs_x1x2;
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                            llg_Width = 0;
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        }
                        // For the SN series, the unit's own x1x2 label is also drawn at the bottom
                        // left. Its Y is taken from the first unit's height, not this unit's
                        // height.
                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            X1X2 = g_IndrUnit[li_Loop].x1x2;
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            llg_StringY = (int)(g_IndrUnit[0].Height - fstrSize.Height);
                            llg_Width = 0;
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        }

                    }
                    else if (gi_drawType == 0)
                    {
                        // When pi_LineMode is not 0 and gi_drawType is 0, the label is "L.N", or
                        // "L1,L2" when the first preference row's Destination converts to 2.
                        X1X2 = "L.N";
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                        {
                            X1X2 = "L1,L2";
                        }
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        // The label sits at the bottom right corner, pulled 2 px further in from
                        // the right edge.
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY);
                    }
                    else
                    {
                        // With any other gi_drawType, the shared gs_x1x2 label is drawn at the
                        // bottom left.
                        X1X2 = gs_x1x2;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = 0;
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                    }

                }
            }
        }

        /// <summary>
        /// Wiring図の描画
        /// </summary>
        public void Draw_IndoorUnitW_Hr(int pi_LineMode)
        {
            // Same row layout as Draw_IndoorUnitW, with these differences. It records each unit's
            // Location. Its terminal labels depend only on pi_LineMode: mode 0 draws Y1Y2Y3 at the
            // top right and gs_x1x2 at the bottom left. Mode 1 with gi_drawType 0 draws the L.N
            // label. It has no SN-series label.
            SizeF fstrSize = new SizeF(0, 0);
            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_LineY = 0;
            int llg_StringY = 0;
            int llg_Width = 0;


            llg_PosX = gi_BiasX + gi_BiasIndrX;
            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                bool fb_Print = true;
                bool fb_Dash = false;
                if (g_IndrUnit[li_Loop].FutureFlag == 1)
                {
                    fb_Print = CM.Preference_Future(gb_ReportVRF);
                }

                llg_PosY = gi_BiasY + (gi_PHeight * li_Loop) + 2;
                // Location is stored before the print check, so future units that are hidden still
                // get a position.
                g_IndrUnit[li_Loop].Location = new Point(llg_PosX, llg_PosY);

                if (fb_Print)
                {
                    // Indoor unit（四角系統）
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    // Dashed pen for future units only. The pen is reset to solid right after the
                    // rectangle so that shared use of Bluepen[0] stays solid.
                    if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        fb_Dash = true;
                    }
                    _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height);
                    DXF_Indoor(llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height, fb_Dash);
                    Bluepen[0].DashStyle = DashStyle.Solid;

                    Size fSize = g_IndrUnit[li_Loop].IndrImgSize;
                    Image Img = CM.get_IndoorPictureImage(g_IndrUnit[li_Loop].INDR_Model);
                    // Picture choice matches Draw_IndoorUnitW: the controller picture for DxKit
                    // types, otherwise the first future-unit image for future units when present.
                    if (CM.Is_DxKit_Type(g_IndrUnit[li_Loop].INDR_Type.ToString()) == true)
                    {
                        Img = CM.get_ControllerPictureImage(DA.Get_Controller_PictFile(g_IndrUnit[li_Loop].INDR_Model));
                    }
                    else if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Image[] imgs_FutureUnit = CM.Get_FutureUnit_Image(1);
                        if (imgs_FutureUnit[0] != null)
                            Img = imgs_FutureUnit[0];
                    }
                    if (Img != null)
                    {
                        _g.DrawImage(Img, llg_PosX + 1, llg_PosY + 2, fSize.Width, fSize.Height);	// Draw IndoorUnit Image
                    }

                    if (g_IndrUnit[li_Loop].Text.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Text, g_fntX);
                        // Text is centred vertically minus 2 px. IndoorName goes one line above it
                        // and Address one line below, as in Draw_IndoorUnitW.
                        llg_StringY = ((int)(((double)g_IndrUnit[li_Loop].Height - fstrSize.Height) / 2)) - 2;
                        _g.DrawString(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_StringY);
                    }
                    if (g_IndrUnit[li_Loop].IndoorName.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].IndoorName, g_fntX);
                        llg_LineY = (int)(llg_StringY - fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY + 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY + 1);
                    }

                    if (g_IndrUnit[li_Loop].Address.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Address, g_fntX);
                        llg_LineY = (int)(llg_StringY + fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY - 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY - 1);
                    }

                    // Y1Y2Y3 is preselected, but it is drawn only in line mode 0. It is flush with
                    // the top right corner, and its DXF copy is 3 px lower.
                    string X1X2 = g_IndrUnit[li_Loop].Y1Y2Y3;
                    if (pi_LineMode == 0)
                    {
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = 0;
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY + 3);
                    }
                    // Also line mode 0: the shared gs_x1x2 label goes at the bottom left, with Y
                    // equal to the box height minus the text height.
                    if (pi_LineMode == 0)
                    {
                        X1X2 = gs_x1x2;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = 0;
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                    }

                    // The power label is drawn only for line mode 1 with gi_drawType 0. When
                    // Destination converts to 2 it reads "L1,L2", and it sits at the bottom right,
                    // 2 px in from the edge.
                    if (gi_drawType == 0 && pi_LineMode == 1)
                    {
                        X1X2 = "L.N";
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                        {
                            X1X2 = "L1,L2";
                        }
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY);
                    }
                }
            }
        }

        /// <summary>
        /// RemotConUnitの描画
        /// </summary>
        public void Draw_RemoconUnit_W()
        {
            // Draws up to two remote controller boxes for each indoor row, taken from slot 0 and
            // slot 1 of g_RCUnit. Slots whose RCType is None are skipped. Each box gets its Text
            // at the bottom and its RCTypeName at the top.
            SizeF fstrSize = new SizeF(0, 0);
            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_StringY = 0;

            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                // The first index of g_RCUnit is the slot (0 or 1) and the second is the indoor
                // unit's row.
                for (int li_Loop2 = 0; li_Loop2 < 2; li_Loop2++)
                {
                    if ((g_RCUnit[li_Loop2, li_Loop].RCType != enmRemocon.None))
                    {
                        // Boxes are right-aligned inside the row: the row's right edge (gi_BiasX +
                        // gi_Pwidth), minus gi_RCBiasX, minus the box width.
                        llg_PosX = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[li_Loop2, li_Loop].Width;
                        if (li_Loop2 == 0)
                        {
                            // Slot 0 starts at the row top + 2. Slot 1 is stacked below slot 0's
                            // height plus a 2 px gap. For example, with a row top of 142 and a
                            // slot 0 height of 20, slot 1 starts at 164.
                            llg_PosY = gi_BiasY + (gi_PHeight * li_Loop) + 2;
                        }
                        else
                        {
                            llg_PosY = llg_PosY + g_RCUnit[0, li_Loop].Height + 2;
                        }
                        // The width comes from slot 0 for both boxes, so the two stacked boxes
                        // line up; the height is each slot's own.
                        _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_RCUnit[0, li_Loop].Width, g_RCUnit[li_Loop2, li_Loop].Height);
                        DXF_Rectangle(llg_PosX, llg_PosY, g_RCUnit[0, li_Loop].Width, g_RCUnit[li_Loop2, li_Loop].Height, false);
                        if (g_RCUnit[li_Loop2, li_Loop].Text.Length > 0)
                        {
                            fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX);
                            // Text is placed flush with the bottom of the box: box height minus
                            // the measured text height, plus 1 px.
                            llg_StringY = (int)(g_RCUnit[li_Loop2, li_Loop].Height - fstrSize.Height);
                            _g.DrawString(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX, g_Brush, llg_PosX + 1, llg_PosY + llg_StringY + 1);
                            DXF_MLTEXT(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_StringY + 1);
                        }

                        if (g_RCUnit[li_Loop2, li_Loop].RCTypeName.Length > 0)
                        {
                            fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX);
                            // The type name sits at the top of the box. In the DXF copy it is
                            // moved 5 px right and 3 px down.
                            _g.DrawString(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX, g_Brush, llg_PosX + 1, llg_PosY);
                            DXF_MLTEXT(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + 3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FM配管か分岐箱使用時のWiring図の描画
        /// </summary>
        public void Draw_IndoorUnitW_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo)
        {
            // Lays out three columns: branch boxes on the left, the indoor units fed by each box
            // to their right, and those units' remote controllers further right. g_BranchBox is
            // walked in order, and indoor data is taken from g_IndrUnit and g_RCUnit by a running
            // index.
            SizeF fstrSize = new SizeF(0, 0);
            int l_BiasX = BiasX;
            int l_BiasY = BiasY;
            int l_PHeight = PHeight;
            int l_Pwidth = Pwidth;
            int l_BiasIndrX = BiasIndrX;
            int l_RCBiasX = RCBiasX;
            int l_RCBiasY = RCBiasY;

            // li_puls_bl_x is the vertical gap between branch boxes, and li_puls_save_y is how far
            // the first indoor unit sits below the top of its box.
            int li_puls_bl_x = 2;
            int li_puls_save_y = 12;


            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_LineY = 0;
            int llg_StringY = 0;
            int llg_Width = 0;
            int llg_PosX_brnchBox = 0;
            int llg_PosX_Indr = 0;
            int llg_PosX_RC = 0;
            int llg_PosY_brnchBox = 0;
            int llg_PosY_Indr = 0;
            int llg_PosY_RC = 0;
            int li_StringY = 0;
            int li_StringX = 0;

            llg_PosX = l_BiasX + l_BiasIndrX;
            llg_PosY = l_BiasY;

            llg_PosX_brnchBox = llg_PosX;
            llg_PosY_brnchBox = llg_PosY;

            // Column X positions: indoor units start 50 px right of the first branch box, and
            // remote controllers start 50 px right of the first indoor unit. Both use element 0's
            // width for all rows.
            llg_PosX_Indr = llg_PosX + g_BranchBox[0].Width + 50;

            llg_PosX_RC = llg_PosX_Indr + g_IndrUnit[0].Width + 50;

            // li_Cnt is the position in g_IndrUnit and g_RCUnit. It continues across branch boxes,
            // so those arrays must list units in the order of non-zero entries in pl_IndrInfo, box
            // by box.
            int li_Cnt = 0;
            for (int li_Loop = 0; li_Loop < g_BranchBox.Length; li_Loop++)
            {
                // A null element ends the branch box list.
                if (g_BranchBox[li_Loop] == null)
                    break;

                // Location is stored even for boxes with branch type 0, which are not drawn.
                g_BranchBox[li_Loop].Location = new Point(llg_PosX_brnchBox, llg_PosY_brnchBox);
                // li_num is the box height divided into 18 bands. The label groups below start at
                // bands 4, 8, 12 and 16. With Height 180, li_num is 10, so they start at Y 40, 80,
                // 120 and 160.
                int li_num = g_BranchBox[li_Loop].Height / 18;

                // Only boxes with a branch type other than 0 are drawn, and only those boxes get
                // indoor units.
                if (pi_BranchType[li_Loop] != 0)
                {
                    Image Img = g_BranchBox[li_Loop].BranchBox_Image;
                    _g.DrawImage(Img, llg_PosX_brnchBox, llg_PosY_brnchBox, g_BranchBox[li_Loop].Width, g_BranchBox[li_Loop].Height);
                    DXF_Indoor(llg_PosX_brnchBox, llg_PosY_brnchBox, g_BranchBox[li_Loop].Width, g_BranchBox[li_Loop].Height, false);

                    if (g_BranchBox[li_Loop].Primary_Secondary.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_BranchBox[li_Loop].Primary_Secondary, g_fntX);
                        // Primary_Secondary is drawn at a fixed offset of 10 px in and 4 px down.
                        // li_StringX also serves as the X offset for the labels that follow.
                        li_StringY = (int)(4.0);
                        li_StringX = (int)(10.0);
                        _g.DrawString(g_BranchBox[li_Loop].Primary_Secondary, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        DXF_MLTEXT(g_BranchBox[li_Loop].Primary_Secondary, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                    }

                    if (g_BranchBox[li_Loop].ModelCD.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_BranchBox[li_Loop].Primary_Secondary, g_fntX);
                        // ModelCD is placed one Primary_Secondary line below Y = li_StringX (10
                        // when set just above). That line height is measured even though ModelCD
                        // is the text drawn.
                        li_StringY = li_StringX + (int)(fstrSize.Height);
                        _g.DrawString(g_BranchBox[li_Loop].ModelCD, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        DXF_MLTEXT(g_BranchBox[li_Loop].ModelCD, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                    }

                    string[] ret = g_BranchBox[li_Loop].OutdoorIn;
                    if (ret.Length != 0)
                    {
                        fstrSize = _g.MeasureString(ret[0], g_fntX);
                        for (int lio_Loop = 0; lio_Loop < ret.Length; lio_Loop++)
                        {
                            // Each string of OutdoorIn gets its own line, using the line height of
                            // the first string, starting at band 4. The BrnchBxOut1 and
                            // BrnchBxOut2 lists below do the same from bands 8 and 12.
                            li_StringY = li_num * 4 + (int)(fstrSize.Height) * lio_Loop;
                            _g.DrawString(ret[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                            DXF_MLTEXT(ret[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        }
                    }

                    string[] ret1 = g_BranchBox[li_Loop].BrnchBxOut1;
                    if (ret1.Length != 0)
                    {
                        fstrSize = _g.MeasureString(ret1[0], g_fntX);
                        for (int lio_Loop = 0; lio_Loop < ret1.Length; lio_Loop++)
                        {
                            li_StringY = li_num * 8 + (int)(fstrSize.Height) * lio_Loop;
                            _g.DrawString(ret1[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                            DXF_MLTEXT(ret1[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        }
                    }

                    string[] ret2 = g_BranchBox[li_Loop].BrnchBxOut2;
                    if (ret2.Length != 0)
                    {
                        fstrSize = _g.MeasureString(ret2[0], g_fntX);
                        for (int lio_Loop = 0; lio_Loop < ret2.Length; lio_Loop++)
                        {
                            li_StringY = li_num * 12 + (int)(fstrSize.Height) * lio_Loop;
                            _g.DrawString(ret2[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                            DXF_MLTEXT(ret2[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        }
                    }

                    // gs_LN is a shared field and is set here on every drawn box. It is "L1,L2"
                    // when Destination converts to 2, otherwise "L.N".
                    gs_LN = "L.N";
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    {
                        gs_LN = "L1,L2";
                    }
                    if (gs_LN.Length > 0)
                    {
                        fstrSize = _g.MeasureString(gs_LN, g_fntX);
                        li_StringY = li_num * 16;
                        _g.DrawString(gs_LN, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        DXF_MLTEXT(gs_LN, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                    }

                    string PS = g_BranchBox[li_Loop].PuwerSupply;
                    if (PS.Length > 0)
                    {
                        // The power supply label sits at the bottom of the box: its height, minus
                        // the text height, minus 5 px.
                        li_StringY = g_BranchBox[li_Loop].Height;
                        fstrSize = _g.MeasureString(PS, g_fntX);
                        li_StringY = li_StringY - ((int)fstrSize.Height) - 5;
                        _g.DrawString(PS, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        DXF_MLTEXT(PS, g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                    }

                    string[] str = { "1.2.3", "1.2.3", "1.2.3" };
                    // pi_BranchType also gives the number of terminal labels to draw. The check
                    // limits it to the three entries of str.
                    if (str.Length >= pi_BranchType[li_Loop])
                    {
                        li_StringX = g_BranchBox[li_Loop].Width;

                        fstrSize = _g.MeasureString(str[0], g_fntX);
                        // Terminal labels are right-aligned 25 px from the box's right edge. This
                        // value stays in li_StringX afterwards.
                        li_StringX = li_StringX - ((int)fstrSize.Width) - 25;

                        for (int lio_Loop = 0; lio_Loop < pi_BranchType[li_Loop]; lio_Loop++)
                        {
                            // Terminal label rows start at Y 45 and are spaced 55 px apart: 45,
                            // 100 and 155.
                            li_StringY = 45 + (55 * lio_Loop);
                            _g.DrawString(str[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                            DXF_MLTEXT(str[lio_Loop], g_fntX, g_Brush, llg_PosX_brnchBox + li_StringX, llg_PosY_brnchBox + li_StringY);
                        }
                    }
                    // indr
                    int fi_cnt = 0;
                    // Only entries whose index is not 0 produce an indoor unit. Each one is placed
                    // fi_cnt rows below its own box top plus 12 px, at a pitch of PHeight, so each
                    // box's units start level with that box.
                    for (int li_Loop1 = 0; li_Loop1 < pl_IndrInfo[li_Loop].Length; li_Loop1++)
                    {
                        if (pl_IndrInfo[li_Loop][li_Loop1].index != 0)
                        {
                            // Indoor unit（四角系統）
                            llg_PosY_Indr = g_BranchBox[li_Loop].Location.Y + li_puls_save_y + (l_PHeight * fi_cnt);

                            _g.DrawRectangle(Bluepen[0], llg_PosX_Indr, llg_PosY_Indr, g_IndrUnit[li_Cnt].Width, g_IndrUnit[li_Cnt].Height);
                            DXF_Indoor(llg_PosX_Indr, llg_PosY_Indr, g_IndrUnit[li_Cnt].Width, g_IndrUnit[li_Cnt].Height, false);

                            Size fSize = g_IndrUnit[li_Cnt].IndrImgSize;
                            // Img is the variable declared for the branch box image and is reused
                            // here.
                            Img = CM.get_IndoorPictureImage(g_IndrUnit[li_Cnt].INDR_Model);
                            // The image is drawn only when it was found, as in the other indoor
                            // drawing methods.
                            if (Img != null)
                                _g.DrawImage(Img, llg_PosX_Indr + 1, llg_PosY_Indr + 2, fSize.Width, fSize.Height);	// Draw IndoorUnit Image

                            if (g_IndrUnit[li_Cnt].Text.Length > 0)
                            {
                                fstrSize = _g.MeasureString(g_IndrUnit[li_Cnt].Text, g_fntX);
                                llg_StringY = ((int)(((double)g_IndrUnit[li_Cnt].Height - fstrSize.Height) / 2)) - 2;
                                _g.DrawString(g_IndrUnit[li_Cnt].Text, g_fntX, g_Brush, llg_PosX_Indr + fSize.Width + 2, llg_PosY_Indr + llg_StringY);
                                DXF_MLTEXT(g_IndrUnit[li_Cnt].Text, g_fntX, g_Brush, llg_PosX_Indr + 5, llg_PosY_Indr + llg_StringY);
                            }
                            if (g_IndrUnit[li_Cnt].IndoorName.Length > 0)
                            {
                                fstrSize = _g.MeasureString(g_IndrUnit[li_Cnt].IndoorName, g_fntX);
                                llg_LineY = (int)(llg_StringY - fstrSize.Height);
                                _g.DrawString(g_IndrUnit[li_Cnt].IndoorName, g_fntX, g_Brush, llg_PosX_Indr + fSize.Width + 2, llg_PosY_Indr + llg_LineY + 1);
                                DXF_MLTEXT(g_IndrUnit[li_Cnt].IndoorName, g_fntX, g_Brush, llg_PosX_Indr + 5, llg_PosY_Indr + llg_LineY + 1);
                            }

                            if (g_IndrUnit[li_Cnt].Address.Length > 0)
                            {
                                fstrSize = _g.MeasureString(g_IndrUnit[li_Cnt].Address, g_fntX);
                                llg_LineY = (int)(llg_StringY + fstrSize.Height);
                                _g.DrawString(g_IndrUnit[li_Cnt].Address, g_fntX, g_Brush, llg_PosX_Indr + fSize.Width + 2, llg_PosY_Indr + llg_LineY - 1);
                                DXF_MLTEXT(g_IndrUnit[li_Cnt].Address, g_fntX, g_Brush, llg_PosX_Indr + 5, llg_PosY_Indr + llg_LineY - 1);
                            }

                            // Indoor units in this layout always get the fixed label "1.2.3" at
                            // the top right (3 px lower in DXF) and again at the bottom left.
                            string X1X2 = "1.2.3";
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            llg_LineY = 0;
                            llg_Width = (int)(g_IndrUnit[li_Cnt].Width - fstrSize.Width);
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX_Indr + llg_Width, llg_PosY_Indr + llg_LineY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX_Indr + llg_Width, llg_PosY_Indr + llg_LineY + 3);

                            X1X2 = "1.2.3";
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            llg_LineY = (int)(g_IndrUnit[li_Cnt].Height - fstrSize.Height);
                            llg_Width = 0;
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX_Indr + llg_Width, llg_PosY_Indr + llg_LineY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX_Indr + llg_Width, llg_PosY_Indr + llg_LineY);

                            // Remocon
                            for (int li_Loop2 = 0; li_Loop2 < 2; li_Loop2++)
                            {
                                // Only slots whose RCType is not None get a rectangle. Slot 0 is
                                // level with the indoor unit, and slot 1 sits below slot 0's
                                // height plus 1 px.
                                if ((g_RCUnit[li_Loop2, li_Cnt].RCType != enmRemocon.None))
                                {
                                    if (li_Loop2 == 0)
                                    {
                                        llg_PosY_RC = llg_PosY_Indr;
                                    }
                                    else
                                    {
                                        llg_PosY_RC = llg_PosY_Indr + g_RCUnit[0, li_Cnt].Height + 1;
                                    }

                                    _g.DrawRectangle(Bluepen[0], llg_PosX_RC, llg_PosY_RC, g_RCUnit[0, li_Cnt].Width, g_RCUnit[li_Loop2, li_Cnt].Height);
                                    DXF_Rectangle(llg_PosX_RC, llg_PosY_RC, g_RCUnit[0, li_Cnt].Width, g_RCUnit[li_Loop2, li_Cnt].Height, false);
                                }

                                // The Text and RCTypeName labels are drawn whenever they are not
                                // empty, outside the RCType check. They use the last value of
                                // llg_PosY_RC.
                                if (g_RCUnit[li_Loop2, li_Cnt].Text.Length > 0)
                                {
                                    fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Cnt].Text, g_fntX);
                                    llg_StringY = (int)(g_RCUnit[li_Loop2, li_Cnt].Height - fstrSize.Height);
                                    _g.DrawString(g_RCUnit[li_Loop2, li_Cnt].Text, g_fntX, g_Brush, llg_PosX_RC + 1, llg_PosY_RC + llg_StringY + 1);
                                    DXF_MLTEXT(g_RCUnit[li_Loop2, li_Cnt].Text, g_fntX, g_Brush, llg_PosX_RC + 5, llg_PosY_RC + llg_StringY + 1);
                                }

                                if (g_RCUnit[li_Loop2, li_Cnt].RCTypeName.Length > 0)
                                {
                                    fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Cnt].RCTypeName, g_fntX);
                                    _g.DrawString(g_RCUnit[li_Loop2, li_Cnt].RCTypeName, g_fntX, g_Brush, llg_PosX_RC + 1, llg_PosY_RC);
                                    DXF_MLTEXT(g_RCUnit[li_Loop2, li_Cnt].RCTypeName, g_fntX, g_Brush, llg_PosX_RC + 5, llg_PosY_RC + 3);
                                }
                            }
                            // Both counters advance only for units that were drawn: li_Cnt across
                            // the whole diagram, and fi_cnt within the current box.
                            li_Cnt++;
                            fi_cnt++;
                        }
                    }
                }
                // The next box starts below the first box's height plus a 2 px gap, whether or not
                // this box was drawn, so box pitch is uniform.
                llg_PosY_brnchBox = llg_PosY_brnchBox + g_BranchBox[0].Height + li_puls_bl_x;
            }
        }

        /// <summary>
        /// RemotConUnitの多線式描画
        /// </summary>
        public void Draw_RCUnitW_ML()
        {
            // Works in two passes. The first stores Location for both remote controller slots of
            // every indoor row, whatever their type. The second draws only slots whose type is not
            // None, at those stored positions. It then calls draw_eachWiring_SmlML with a new blue
            // 2 px pen and true.
            int l_BiasX = gi_BiasX;
            int l_BiasY = gi_BiasY;
            int l_IndrBoxWidth = gi_IndrBoxWidth;
            int l_PHeight = gi_PHeight;
            int l_Pwidth = gi_Pwidth;
            int l_IndoorBoxSpace = gi_IndoorBoxSpace;
            int l_RCBiasX = gi_RCBiasX;

            int llg_PosX = 0;
            int llg_PosY = 0;
            int li_StringY = 0;
            SizeF fstrSize = new SizeF(0, 0);

            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                // All controllers share one X: gi_SmlBiasX + bias + row width + indoor box width +
                // gi_RCBiasX.
                llg_PosX = gi_SmlBiasX + l_BiasX + l_Pwidth + l_IndrBoxWidth + l_RCBiasX;
                llg_PosY = l_BiasY + (l_PHeight * li_Loop);
                g_RCUnit[0, li_Loop].Location = new Point(llg_PosX, llg_PosY);
                // Slot 1 is aligned to the bottom of the row, less gi_IndoorBoxSpace and slot 0's
                // height. With a row top of 120, pitch 100, space 10 and height 30, it lands at Y
                // 180.
                llg_PosY = llg_PosY + l_PHeight - l_IndoorBoxSpace - g_RCUnit[0, li_Loop].Height;
                g_RCUnit[1, li_Loop].Location = new Point(llg_PosX, llg_PosY);
            }


            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                for (int li_Loop2 = 0; li_Loop2 < 2; li_Loop2++)
                {
                    if ((g_RCUnit[li_Loop2, li_Loop].RCType != enmRemocon.None))
                    {
                        llg_PosX = g_RCUnit[li_Loop2, li_Loop].Location.X;
                        llg_PosY = g_RCUnit[li_Loop2, li_Loop].Location.Y;
                        // Both slots use slot 0's width. Text goes flush with the bottom of the
                        // box, and the type name goes at the top.
                        _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_RCUnit[0, li_Loop].Width, g_RCUnit[li_Loop2, li_Loop].Height);
                        DXF_Rectangle(llg_PosX, llg_PosY, g_RCUnit[0, li_Loop].Width, g_RCUnit[li_Loop2, li_Loop].Height, false);
                        if (g_RCUnit[li_Loop2, li_Loop].Text.Length > 0)
                        {
                            fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX);
                            li_StringY = (int)(g_RCUnit[li_Loop2, li_Loop].Height - fstrSize.Height);
                            _g.DrawString(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX, g_Brush, llg_PosX + 1, llg_PosY + li_StringY + 1);
                            DXF_MLTEXT(g_RCUnit[li_Loop2, li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + li_StringY + 1);
                        }

                        if (g_RCUnit[li_Loop2, li_Loop].RCTypeName.Length > 0)
                        {
                            fstrSize = _g.MeasureString(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX);
                            _g.DrawString(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX, g_Brush, llg_PosX + 1, llg_PosY);
                            DXF_MLTEXT(g_RCUnit[li_Loop2, li_Loop].RCTypeName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + 3);
                        }
                    }
                }
            }

            // SML
            draw_eachWiring_SmlML(new Pen(Color.Blue, 2), true);
        }

        /// <summary>
        /// Pre-increments the shared counter and returns the new value. Starting from 0, the first
        /// record gets 1. Each DXF insert in a run therefore gets the next number.
        /// </summary>
        private long get_DXFSeqNo()
        {
            gl_DXFSeqNo++;
            return gl_DXFSeqNo;
        }

        /// <summary>
        /// Resets the four point slots and data strings of the shared DXF arrays. Writers that fill
        /// only two points would otherwise pass leftover corners from an earlier rectangle.
        /// </summary>
        private void init_DXFPara()
        {
            for (int li_Loop = 0; li_Loop < 4; li_Loop++)
            {
                gd_PosX[li_Loop] = 0;
                gd_PosY[li_Loop] = 0;
                gs_Data[li_Loop] = "";
            }
        }

        /// <summary>
        /// Writes the outdoor unit's outline as a four-corner DXF record, with kind code 1, when
        /// DXF output is on.
        /// </summary>
        private void DXF_Outdoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                // The corners go clockwise in screen coordinates: top-left, top-right,
                // bottom-right, bottom-left.
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                // Y is negated because screen Y grows downward. A box at (10, 20) of size 30 by 40
                // gives X {10, 40, 40, 10} and Y {-20, -20, -60, -60}.
                for (int li_Loop = 0; li_Loop < 4; li_Loop++)
                {
                    gd_PosY[li_Loop] = -gd_PosY[li_Loop];
                }

                // The record is tied to the current outdoor index, series and wiring kind held in
                // shared fields, and it takes the next sequence number.
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 1, gd_PosX, gd_PosY, gs_Data);

            }
        }

        /// <summary>
        /// Writes a two-point wiring segment with kind code 3. Slots 2 and 3 stay zero after
        /// init_DXFPara.
        /// </summary>
        private void DXF_Wiring(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                // Only the two used points are negated, which turns screen Y into DXF Y.
                for (int li_Loop = 0; li_Loop < 2; li_Loop++)
                {
                    gd_PosY[li_Loop] = -gd_PosY[li_Loop];
                }

                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 3, gd_PosX, gd_PosY, gs_Data);

            }
        }

        /// <summary>
        /// The same two-point layout as DXF_Wiring, written with kind code 8.
        /// </summary>
        private void DXF_SignalLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                for (int li_Loop = 0; li_Loop < 2; li_Loop++)
                {
                    gd_PosY[li_Loop] = -gd_PosY[li_Loop];
                }

                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 8, gd_PosX, gd_PosY, gs_Data);

            }
        }

        /// <summary>
        /// The same two-point layout, written with kind code 9.
        /// </summary>
        private void DXF_DashLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                for (int li_Loop = 0; li_Loop < 2; li_Loop++)
                {
                    gd_PosY[li_Loop] = -gd_PosY[li_Loop];
                }

                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 9, gd_PosX, gd_PosY, gs_Data);

            }
        }

        /// <summary>
        /// Writes a four-corner rectangle, with corners ordered and Y negated as in DXF_Outdoor.
        /// </summary>
        private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int li_Loop = 0; li_Loop < 4; li_Loop++)
                {
                    gd_PosY[li_Loop] = -gd_PosY[li_Loop];
                }

                // The dash flag only chooses the record kind: 11 for dashed, 6 for solid.
                if (pb_Dash)
                {
                    STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 11, gd_PosX, gd_PosY, gs_Data);
                }
                else
                {
                    STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 6, gd_PosX, gd_PosY, gs_Data);
                }

            }
        }
    }
}
