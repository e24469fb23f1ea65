/*
 * Draws the wiring diagram's indoor unit boxes, remote-controller and option boxes, line-number
 * labels and power lines onto the GDI+ surface _g, and repeats nearly every shape and string
 * through the DXF_* methods so the DXF output matches the screen. Units sit in rows: row i starts
 * at y = gi_BiasY + gi_PHeight * i and the indoor column at x = gi_BiasX + gi_BiasIndrX, so the
 * methods only line up with each other while those fields and g_IndrUnit stay the same between
 * calls. Which labels appear is set by the flags in row 0 of Utils._dtProject (dsp_MCA,
 * dsp_Breaker, dsp_Cable, dsp_Voltage, WiringPline), where 0 means show. draw_Wiring_PowerLine
 * walks dtViwIndoor alongside g_IndrUnit and g_RbUnit, groups rows through calc_IndoorMCA_Hr,
 * prints each group's totals with disp_total_value, and keeps the current group in gi_rmFstidx,
 * gi_rmLstidx and gi_rmLstItem so the step after its loop can close the last group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using static NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// More of DrawWiring: the unit and power-line drawing its forms call that no NewVRF file
    /// held. They stand in Inst_Const (004), Inst_Draw (005) and Inst_Output (006), programs
    /// NewVRF cannot reference; these are NewVRF's own copies, changed only to compile against
    /// DrawWiring's members (the source is named above each).
    /// </summary>
    public partial class DrawWiring
    {
        // From 004_InstConst/src/Modure/DrawWiring.UnitsAndDxf.cs (Draw_IndoorUnitW).
        /// <summary>
        /// Wiring図の描画
        /// </summary>
        public void Draw_IndoorUnitW(int pi_LineMode)
        {
            // Layout scratch values reused by every unit in the loop. llg_StringY is the baseline
            // for the name and address labels and is only reset by the Text label and the terminal
            // labels, so its value can carry over from an earlier unit.
            SizeF fstrSize = new SizeF(0, 0);
            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_LineY = 0;
            int llg_StringY = 0;
            int llg_Width = 0;


            // Every indoor box shares one x; only y changes per row.
            llg_PosX = gi_BiasX + gi_BiasIndrX;
            // Assumes g_IndrUnit is set; there is no null check here.
            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                // Units marked FutureFlag 1 are drawn only when CM.Preference_Future(gb_ReportVRF)
                // returns true; all others are always drawn.
                bool fb_Print = true;
                bool fb_Dash = false;
                if (g_IndrUnit[li_Loop].FutureFlag == 1)
                {
                    fb_Print = CM.Preference_Future(gb_ReportVRF);
                }
                if (fb_Print)
                {
                    // Indoor unit（四角系統）
                    llg_PosY = gi_BiasY + (gi_PHeight * li_Loop) + 2;
                    // Bluepen[0] is a shared pen: it is switched to Dash for a future unit and set
                    // back to Solid after the box, so later drawing with the same pen stays solid.
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        fb_Dash = true;
                    }
                    _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height);
                    // The dash flag is passed so the DXF box is dashed exactly when the screen box
                    // is.
                    DXF_Indoor(llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height, fb_Dash, new int[4]);
                    Bluepen[0].DashStyle = DashStyle.Solid;

                    // The picture defaults to the model's own image; DX kit types swap in the
                    // controller picture, and future units take the first future-unit image when
                    // one exists.
                    Size fSize = g_IndrUnit[li_Loop].IndrImgSize;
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
                    if (Img != null)
                    {
                        // The image sits 1 px right and 2 px down inside the box, at the size
                        // stored in IndrImgSize.
                        _g.DrawImage(Img, llg_PosX + 1, llg_PosY + 2, fSize.Width, fSize.Height);	// Draw IndoorUnit Image
                    }

                    if (g_IndrUnit[li_Loop].Text.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Text, g_fntX);
                        // Centres the text vertically and lifts it 2 px: with Height 40 and a text
                        // height of 12, (40 - 12) / 2 = 14, minus 2 gives 12.
                        llg_StringY = ((int)(((double)g_IndrUnit[li_Loop].Height - fstrSize.Height) / 2)) - 2;
                        // On screen the text starts 2 px right of the image, while the DXF copy on
                        // the next line is placed at a fixed 5 px from the box edge.
                        _g.DrawString(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_StringY, new int[4]);
                    }
                    if (g_IndrUnit[li_Loop].IndoorName.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].IndoorName, g_fntX);
                        // The name goes one text height above the Text baseline; with llg_StringY
                        // 12 and height 12 it lands at 0 (+1 px).
                        llg_LineY = (int)(llg_StringY - fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY + 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY + 1, new int[4]);
                    }

                    if (g_IndrUnit[li_Loop].Address.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Address, g_fntX);
                        // The address goes one text height below the Text baseline, e.g. 12 + 12 =
                        // 24 (-1 px).
                        llg_LineY = (int)(llg_StringY + fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY - 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY - 1, new int[4]);
                    }

                    string X1X2 = "";
                    // Line mode 0 labels the unit's terminals; any other mode labels its power
                    // supply or shows gs_x1x2.
                    if (pi_LineMode == 0)
                    {
                        X1X2 = g_IndrUnit[li_Loop].Y1Y2Y3;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = 0;
                        // Right-aligns the label at the top edge: the x offset is the box width
                        // minus the text width; the DXF copy is set 3 px lower.
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY + 3, new int[4]);
                        // With gi_drawType 0, gs_x1x2 is also written bottom-left; the SN series
                        // then writes the unit's own x1x2 at that same corner.
                        if (gi_drawType == 0)
                        {
                            X1X2 = gs_x1x2;
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                            llg_Width = 0;
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY, new int[4]);
                        }
                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            X1X2 = g_IndrUnit[li_Loop].x1x2;
                            fstrSize = _g.MeasureString(X1X2, g_fntX);
                            // The bottom offset here is taken from the first unit's height,
                            // g_IndrUnit[0].Height, not this unit's.
                            llg_StringY = (int)(g_IndrUnit[0].Height - fstrSize.Height);
                            llg_Width = 0;
                            _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                            DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY, new int[4]);
                        }

                    }
                    else if (gi_drawType == 0)
                    {
                        // The supply label is "L.N" unless the preference Destination is 2, which
                        // gives "L1,L2"; it is right-aligned 2 px in from the bottom-right corner.
                        X1X2 = "L.N";
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                        {
                            X1X2 = "L1,L2";
                        }
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY, new int[4]);
                    }
                    else
                    {
                        // Any other line mode with gi_drawType not 0 writes only gs_x1x2 at the
                        // bottom-left corner.
                        X1X2 = gs_x1x2;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = 0;
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY, new int[4]);
                    }

                }
            }
        }

        // From 004_InstConst/src/Modure/DrawWiring.UnitsAndDxf.cs (Draw_IndoorUnitW_Hr).
        /// <summary>
        /// Wiring図の描画
        /// </summary>
        public void Draw_IndoorUnitW_Hr(int pi_LineMode)
        {
            SizeF fstrSize = new SizeF(0, 0);
            int llg_PosX = 0;
            int llg_PosY = 0;
            int llg_LineY = 0;
            int llg_StringY = 0;
            int llg_Width = 0;


            // Same row layout as Draw_IndoorUnitW; the two methods differ in where each unit's
            // position is recorded and how the terminal labels are chosen.
            llg_PosX = gi_BiasX + gi_BiasIndrX;
            for (int li_Loop = 0; li_Loop < g_IndrUnit.Length; li_Loop++)
            {
                bool fb_Print = true;
                bool fb_Dash = false;
                if (g_IndrUnit[li_Loop].FutureFlag == 1)
                {
                    fb_Print = CM.Preference_Future(gb_ReportVRF);
                }

                // Location is set for every unit before the print check, so even a future unit
                // that is not drawn gets a position other code can read.
                llg_PosY = gi_BiasY + (gi_PHeight * li_Loop) + 2;
                g_IndrUnit[li_Loop].Location = new Point(llg_PosX, llg_PosY);

                if (fb_Print)
                {
                    // Indoor unit（四角系統）
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    // Dash is used only for future units and the shared pen is returned to Solid
                    // after the box.
                    if (g_IndrUnit[li_Loop].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        fb_Dash = true;
                    }
                    _g.DrawRectangle(Bluepen[0], llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height);
                    DXF_Indoor(llg_PosX, llg_PosY, g_IndrUnit[li_Loop].Width, g_IndrUnit[li_Loop].Height, fb_Dash, new int[4]);
                    Bluepen[0].DashStyle = DashStyle.Solid;

                    Size fSize = g_IndrUnit[li_Loop].IndrImgSize;
                    // Image choice follows the same order as in Draw_IndoorUnitW: model picture,
                    // then controller picture for DX kits, else the future image when available.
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
                    if (Img != null)
                    {
                        _g.DrawImage(Img, llg_PosX + 1, llg_PosY + 2, fSize.Width, fSize.Height);	// Draw IndoorUnit Image
                    }

                    if (g_IndrUnit[li_Loop].Text.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Text, g_fntX);
                        // Vertical centring of the Text label, less 2 px, which also sets the
                        // baseline the name and address below depend on.
                        llg_StringY = ((int)(((double)g_IndrUnit[li_Loop].Height - fstrSize.Height) / 2)) - 2;
                        _g.DrawString(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_StringY);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Text, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_StringY, new int[4]);
                    }
                    if (g_IndrUnit[li_Loop].IndoorName.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].IndoorName, g_fntX);
                        llg_LineY = (int)(llg_StringY - fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY + 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].IndoorName, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY + 1, new int[4]);
                    }

                    if (g_IndrUnit[li_Loop].Address.Length > 0)
                    {
                        fstrSize = _g.MeasureString(g_IndrUnit[li_Loop].Address, g_fntX);
                        llg_LineY = (int)(llg_StringY + fstrSize.Height);
                        _g.DrawString(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + fSize.Width + 2, llg_PosY + llg_LineY - 1);
                        DXF_MLTEXT(g_IndrUnit[li_Loop].Address, g_fntX, g_Brush, llg_PosX + 5, llg_PosY + llg_LineY - 1, new int[4]);
                    }

                    // Both line-mode 0 blocks below run one after the other: Y1Y2Y3 top-right,
                    // then gs_x1x2 bottom-left, whatever gi_drawType is.
                    string X1X2 = g_IndrUnit[li_Loop].Y1Y2Y3;
                    if (pi_LineMode == 0)
                    {
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = 0;
                        llg_Width = (int)(g_IndrUnit[li_Loop].Width - fstrSize.Width);
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY + 3, new int[4]);
                    }
                    if (pi_LineMode == 0)
                    {
                        X1X2 = gs_x1x2;
                        fstrSize = _g.MeasureString(X1X2, g_fntX);
                        llg_StringY = (int)(g_IndrUnit[li_Loop].Height - fstrSize.Height);
                        llg_Width = 0;
                        _g.DrawString(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY);
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width, llg_PosY + llg_StringY, new int[4]);
                    }

                    // The supply label is drawn only for gi_drawType 0 in line mode 1; other
                    // combinations leave that corner empty.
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
                        DXF_MLTEXT(X1X2, g_fntX, g_Brush, llg_PosX + llg_Width - 2, llg_PosY + llg_StringY, new int[4]);
                    }
                }
            }
        }

        // From 005_InstDraw/src/Module/DrawWiring.IndoorNetworkUnits.cs (Draw_RemoconUnit_W), the form NewVRF's callers use.
        public void Draw_RemoconUnit_W(int pi_OptnposX0)
        {
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            int posX = 0;  int posY = 0; int wx = 0;
            // One remote-controller icon is used for every remote and option box in the drawing.
            Image img = NewVRF.Resources.ResourceGif.img_remocon.ToBitmap();
            // Option boxes start at the caller's x, except in the V2 series, where they start
            // right of the second remote slot: with gi_BiasX 10, gi_Pwidth 200, gap 20 and width
            // 60 the start is 10 + 200 + 20 + 60 + 20 = 310.
            int posX0 = pi_OptnposX0;

            if (Utils._Series == enm_Series.V2.ToString())
            {
                posX0 = gi_BiasX + gi_Pwidth + gi_xRCBtween + g_RCUnit[0, 0].Width + gi_xRCBtween;
            }

            // g_RCUnit is indexed [slot, unit] and g_OptionUnits by unit, so both need an entry
            // for every indoor unit.
            for (int ix = 0; ix < g_IndrUnit.Length; ix++)
            {

                //-------------------------
                //リモコン１(右足）
                //-------------------------
                #region リモコン（右足）

                posY = gi_BiasY + gi_PHeight * ix + gi_yRCBias;

                // Two remote slots per unit; a slot whose RCType is None is skipped.
                for (int ij = 0; ij < 2; ij++)//リモコン数だけ繰り返すように対応
                {
                    if(g_RCUnit[ij, ix].RCType != (int)(RemoconType.None))
                    {
                        // Slot 0 ends at gi_BiasX + gi_Pwidth (right-aligned to the piping width);
                        // slot 1 starts gi_xRCBtween past that line.
                        if (ij == 0) {
                            posX = gi_BiasX + gi_Pwidth - g_RCUnit[0, ix].Width;
                        } else {
                            posX = gi_BiasX + gi_Pwidth + gi_xRCBtween;
                        }

                        // The drawn position is stored so other code can find the box.
                        g_RCUnit[ij, ix].Location = new Point(posX, posY);
                        // Both slots use slot 0's width, but each uses its own height.
                        _g.DrawRectangle(Bluepen[0], posX, posY, g_RCUnit[0, ix].Width, g_RCUnit[ij, ix].Height);

                        //
                        DXF_Rectangle(posX, posY, g_RCUnit[0, ix].Width, g_RCUnit[ij, ix].Height, false, new int[4]);

                        //  アイコン表示
                        _g.DrawImage(img, posX, posY + 4, img.Width, img.Height);
                        // posX moves past the icon so both text labels start right of it.
                        posX = posX + img.Width;

                        //  Num of Remotes
                        if (g_RCUnit[ij, ix].Text.Length > 0)
                        {
                            fs = _g.MeasureString(g_RCUnit[ij, ix].Text, g_fntX);  // 文字数PIX
                            // Bottom-aligns the count text: its top is the box height minus the
                            // text height.
                            wx = (int)(g_RCUnit[ij, ix].Height - fs.Height);

                            // Screen text sits 1 px after the icon; the DXF copy is placed 5 px
                            // after it.
                            _g.DrawString(g_RCUnit[ij, ix].Text, g_fntX, g_Brush, posX + 1, posY + wx + 1);
                            DXF_MLTEXT(g_RCUnit[ij, ix].Text, g_fntX, g_Brush, posX + 5, posY + wx + 1, new int[4]);
                        }

                        //  個別表示 表示対象
                        if (g_RCUnit[ij, ix].RCTypeName.Length > 0)
                        {
                            fs = _g.MeasureString(g_RCUnit[ij, ix].RCTypeName, g_fntX);  // 文字数PIX
                            // The type name is written at the top of the box, beside the icon.
                            _g.DrawString(g_RCUnit[ij, ix].RCTypeName, g_fntX, g_Brush, posX + 1, posY + 0);
                            DXF_MLTEXT(g_RCUnit[ij, ix].RCTypeName, g_fntX, g_Brush, posX + 5, posY + 3, new int[4]);
                        }
                    }
                }

                #endregion リモコン（右足）


                //-------------------------
                //リモコン2(右足）
                //-------------------------
                #region リモコン2（右下）
                // この機番の室内機のオプションリモコン情報を表示する処理
                if (g_OptionUnits[ix].Count > 0)
                {//Countは0より大きいか？
                    // Options for this unit are laid out left to right in steps of slot 0 width
                    // plus the gap: with width 60 and gap 20, the third option (ij 2) starts at
                    // posX0 + 160.
                    for(int ij = 0; ij < g_OptionUnits[ix].Count; ij++)
                    {
                        posX = posX0 + (g_RCUnit[0, 0].Width + gi_xRCBtween)*ij;
                        // Each option box keeps its drawn position in Location.
                        g_OptionUnits[ix][ij].Location = new Point(posX, posY);
                        _g.DrawRectangle(Bluepen[0], posX, posY, g_OptionUnits[ix][ij].Width, g_OptionUnits[ix][ij].Height);

                        //
                        DXF_Rectangle(posX, posY, g_OptionUnits[ix][ij].Width, g_OptionUnits[ix][ij].Height, false, new int[4]);

                        //  アイコン表示
                        _g.DrawImage(img, posX, posY + 4, img.Width, img.Height);
                        posX = posX + img.Width;

                        //  Num of Remotes
                        if (g_OptionUnits[ix][ij].Text.Length > 0)
                        {
                            fs = _g.MeasureString(g_OptionUnits[ix][ij].Text, g_fntX);  // 文字数PIX
                            wx = (int)(g_OptionUnits[ix][ij].Height - fs.Height);

                            _g.DrawString(g_OptionUnits[ix][ij].Text, g_fntX, g_Brush, posX + 1, posY + wx + 1);
                            DXF_MLTEXT(g_OptionUnits[ix][ij].Text, g_fntX, g_Brush, posX + 5, posY + wx + 1, new int[4]);
                        }

                        //  個別表示 表示対象
                        if (g_OptionUnits[ix][ij].OptnName.Length > 0)
                        {
                            fs = _g.MeasureString(g_OptionUnits[ix][ij].OptnName, g_fntX);  // 文字数PIX
                            _g.DrawString(g_OptionUnits[ix][ij].OptnName, g_fntX, g_Brush, posX + 1, posY + 0);
                            DXF_MLTEXT(g_OptionUnits[ix][ij].OptnName, g_fntX, g_Brush, posX + 5, posY + 3, new int[4]);
                        }
                    }
                }
                #endregion リモコン2（右下）
            }
        }

        // From 005_InstDraw/src/Module/DrawWiring.IndoorNetworkUnits.cs (Draw_IndoorUnit_LineNos).
        public void Draw_IndoorUnit_LineNos(int pi_LineMode)
        {
            // Line numbers are shown only in line mode 0.
            if (pi_LineMode != 0) { return; }
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            string str_tmp = "";

            int posX = gi_BiasX + gi_BiasIndrX; 
            int posY = 0;  int wx = 0;  int hx = 0;

            for (int ix = 0; ix < g_IndrUnit.Length; ix++)
            {
                posY = gi_BiasY + gi_PHeight * ix + 2;
                // The count is written as "N W"; zero is shown as "- W".
                int li_LineNos = g_IndrUnit[ix].LineNos;
                str_tmp = li_LineNos.ToString() + " W"; 
                if (li_LineNos == 0){str_tmp = "- W";}
                fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                // Bottom-aligned, with the right end of the text at the middle of the box: Width
                // 120 and a text width of 30 give wx = 30, so the text spans 30 to 60, less 2 px.
                hx = (int)(g_IndrUnit[ix].Height-fs.Height);
                wx = (int)(g_IndrUnit[ix].Width/2 - fs.Width);

                _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx-2, posY+hx);
                DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx-2, posY+hx, new int[4]);

                //  UARTありの場合
                if (g_IndrUnit[ix].Can_Cnnect_UART)
                {
                    str_tmp = "UART";
                    fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                    hx = (int)(g_IndrUnit[ix].Height - fs.Height*2);
                    wx = (int)(g_IndrUnit[ix].Width - fs.Width);

                    _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx-2, posY + hx);
                    DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx-2, posY + hx, new int[4]);
                }

            }
        }

        // From 005_InstDraw/src/Module/DrawWiring.PowerExplanations.cs (draw_Wiring_PowerLine_SN).
        /// <summary>
        /// Wiring Drawing for S and N series. 
        /// </summary>
        public void draw_Wiring_PowerLine_SN(string ps_Otr123, string ps_OtrParam1)
        {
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

            // For every indoor row except the first, and only when gi_HrFlag is not 1, draws a
            // three-part dashed jog that links this row's level back to the row above.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                pi_bY = gi_OutDrBiasY + gi_Outdrheight / 2;
                pi_bX1 = gi_BiasX + gi_BiasIndrX;
                pi_rX1 = pi_bX1 - gi_LnBiasX;
                pi_bY1 = gi_BiasY + gi_PHeight * i;
                if (gi_HrFlag != 1 && i != 0)
                {
                    // Traced with outdoor mid-height 100, gi_PHeight 60, gi_LnBiasY 10 and i 1:
                    // the jog starts at y 160, slants left to 150, runs up to 110, then slants
                    // back right to 100, which is row 0's level.
                    pi_bY1 = pi_bY + gi_PHeight * i;
                    pi_rY1 = pi_bY1 - gi_LnBiasY;
                    _g.DrawLine(dashBluPen, pi_bX1, pi_bY1, pi_rX1, pi_rY1);
                    DXF_SignalLine(pi_bX1, pi_bY1, pi_rX1, pi_rY1, new int[4]);
                    pi_bY1 = pi_rY1 - (gi_PHeight - gi_LnBiasY * 2);
                    _g.DrawLine(dashBluPen, pi_rX1, pi_rY1, pi_rX1, pi_bY1);
                    DXF_SignalLine(pi_rX1, pi_rY1, pi_rX1, pi_bY1, new int[4]);
                    pi_rY1 = pi_bY1 - gi_LnBiasY;
                    _g.DrawLine(dashBluPen, pi_rX1, pi_bY1, pi_bX1, pi_rY1);
                    DXF_SignalLine(pi_rX1, pi_bY1, pi_bX1, pi_rY1, new int[4]);
                }
            }
            // The main line runs from the outdoor unit's right edge to the indoor column at
            // outdoor mid-height; it is solid green when the first unit has an MCA, else dashed
            // blue, and it goes to DXF as a signal line either way.
            pi_bX1 = gi_OutDrBiasX + gi_OutdrWidth;
            pi_rX1 = gi_BiasX + gi_BiasIndrX;
            pi_bY1 = gi_OutDrBiasY + gi_Outdrheight / 2;
            if (g_IndrUnit[0].MCA > 0)
            {
                _g.DrawLine(Greenpen[1], pi_bX1, pi_bY1, pi_rX1, pi_bY1);
            }
            else
            {
                _g.DrawLine(dashBluPen, pi_bX1, pi_bY1, pi_rX1, pi_bY1);
            }
            DXF_SignalLine(pi_bX1, pi_bY1, pi_rX1, pi_bY1, new int[4]);

            // Outdoor <-> IndoorUnit

            pi_bX1 = gi_OutDrBiasX + gi_OutdrWidth;
            pi_bY1 = gi_OutDrBiasY + gi_Outdrheight / 2;
            // An empty label is replaced by a space so MeasureString still returns a line height
            // for the placement below.
            ls_str = ps_Otr123;
            if (ls_str == "")
            {
                ls_str = " ";
            }
            p_size = _g.MeasureString(ls_str, g_fntX);
            // The baseline moves up one text height, and the label is drawn one more height above
            // that, so it sits two heights over the line; the DXF copy is 4 px lower.
            pi_bY1 -= ((int)p_size.Height);
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_bX1 + 2, pi_bY1 - (int)p_size.Height);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_bX1 + 2, pi_bY1 - (int)p_size.Height + 4, new int[4]);
            // Shown only when the first unit has no MCA: "-" when dsp_MCA is 0, else a blank,
            // right-aligned 3 px left of the indoor column.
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
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1, new int[4]);
            }

            // Cable size of the first unit, or a blank when dsp_Cable is not 0, right-aligned just
            // below the line.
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
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX1 - ((int)p_size.Width + 3), pi_bY1 + (int)p_size.Height + 2, new int[4]);

            // Indoor
            if (g_IndrUnit[0].MCA > 0)
            {
                // A dashed feed starts 10 px in from the right of the first unit's box bottom,
                // drops half a box height, then runs right to 10 px past the piping width.
                pi_rX = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width - 10;
                pi_rY = gi_BiasY + g_IndrUnit[0].Height;
                pi_bY = pi_rY + g_IndrUnit[0].Height / 2;
                _g.DrawLine(dashBluPen, pi_rX, pi_rY, pi_rX, pi_bY); // vertical line
                DXF_SignalLine(pi_rX, pi_rY, pi_rX, pi_bY, new int[4]); // vertical line
                pi_rY = pi_bY;
                pi_bX = gi_BiasX + gi_Pwidth + 10;
                _g.DrawLine(dashBluPen, pi_rX, pi_rY, pi_bX, pi_rY); // horizontal line
                DXF_SignalLine(pi_rX, pi_rY, pi_bX, pi_rY, new int[4]); // horizontal line

                if (Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    // With Breaker "20" and MCA 12.5 the label reads "20A / 12.5A", since
                    // eum_Amp.A.ToString() yields the member name "A".
                    ls_str = g_IndrUnit[0].Breaker + eum_Amp.A.ToString() + " / " + g_IndrUnit[0].MCA.ToString("0.0") + eum_Amp.A.ToString();
                }
                else
                {
                    ls_str = " ";
                }
                // Breaker/MCA, cable and supply labels share x = gi_BiasX + gi_Pwidth - 60: the
                // first above the feed, the other two stacked below it.
                pi_rX = gi_BiasX + gi_Pwidth - 60;
                p_size = _g.MeasureString(ls_str, g_fntX);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_rY - (int)p_size.Height);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY - (int)p_size.Height, new int[4]);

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
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + 2, new int[4]);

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
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_rY + (int)p_size.Height + 2, new int[4]);
            }

            // Wiring Recommendation
            DataTable t_dt = mgo_Dba.Get_OutdoorSpec_S(Cnvrt_int(0, gs_OutDR_Model), Utils._Series);
            int li_Nos = t_dt.Rows.Count;

            pi_bX = gi_OutDrBiasX;
            int li_lineHeigt = 60;
            // The recommendation block starts 75 px below the stacked outdoor units: with
            // gi_OutDrBiasY 50, gi_OutrBitwn 100 and two units, at 325.
            pi_bY = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;
            pi_rY = pi_bY;
            ls_str = Utils.RoundNumber(Cnvrt_Double(t_dt.Rows[0]["MCA"].ToString()), 2) + eum_Amp.A.ToString();
            // No wiring entry for the outdoor unit clears the label; otherwise dsp_Breaker 0 gives
            // "MFA/MCA" or just MFA, a hidden breaker with a shown MCA leaves the MCA alone, and
            // both hidden clear it.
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
            // Right-aligned 2 px left of the outdoor unit's x and 8 px below the block start.
            pi_rX = pi_bX - (int)(p_size.Width) - 2;
            pi_bY += 8;
            _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_bY);
            DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_bY, new int[4]);

            p_size = _g.MeasureString(ls_str, g_fntX);
            int li_Height = (int)p_size.Height;

            string ls_sfas = "";
            if (gLst_WrngOutrs[0] != null && Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                ls_sfas = gLst_WrngOutrs[0]["Cable_Size"].ToString();
            }
            int pi_cY = pi_bY + li_Height;
            pi_rX = 20;

            // Cable text longer than 7 characters is split: the first 7 on one line, the rest on
            // the next; a 10-character value gives 7 and 3.
            if (ls_sfas.Length < 7)
            {
                ls_str = ls_sfas;
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY, new int[4]);
            }
            else
            {
                ls_str = ls_sfas.Substring(0, 7);
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY, new int[4]);
                ls_str = ls_sfas.Substring(7);
                p_size = _g.MeasureString(ls_str, g_fntX);
                li_Height = (int)p_size.Height;
                pi_cY += li_Height;
                _g.DrawString(ls_str, g_fntX, g_Brush, pi_rX, pi_cY);
                DXF_MLTEXT(ls_str, g_fntX, g_Brush, pi_rX, pi_cY, new int[4]);
            }

            pi_rX = 5;
            // The dashed line sits one text height below the label, using the last measured size;
            // it runs from x 5 to 5 px past the outdoor x.
            pi_bY += (int)p_size.Height - 1;
            _g.DrawLine(dashBluPen, pi_rX, pi_bY, pi_bX + 5, pi_bY);
            DXF_DashLine(pi_rX, pi_bY, pi_bX + 5, pi_bY, new int[4]);

            ls_str = ps_OtrParam1;
            if (ls_str == "")
            {
                ls_str = " ";
            }
            p_size = _g.MeasureString(ls_str, g_fntX);
            // The parameter line is measured in g_fntX but drawn in g_fnt7, 18 px right of the
            // outdoor x; pi_rY steps down one height per line.
            pi_rY += Convert.ToInt32(p_size.Height);
            _g.DrawString(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);
            DXF_MLTEXT(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1, new int[4]);
            pi_rY += Convert.ToInt32(p_size.Height);

            if (gLst_WrngOutrs[0] != null)
            {
                // The outdoor supply text is taken from the wiring entry when there is one.
                ls_str = gLst_WrngOutrs[0]["PS"].ToString();
            }
            _g.DrawString(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1);
            DXF_MLTEXT(ls_str, g_fnt7, g_Brush, pi_bX + 18, pi_rY + Convert.ToInt32(p_size.Height) - 1, new int[4]);

            // The explanation goes 60 px per outdoor unit plus 20 below the block start: 325 + 60
            // * 2 + 20 = 465 in the example above.
            pi_bY = gi_OutDrBiasY + gi_OutrBitwn * gi_OutdrNos + 75;
            pi_bY += li_lineHeigt * gi_OutdrNos + 20;
            Power_Line_explanation(pi_bY); // (p3)drawing 하단 explanation
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (draw_Wiring_PowerLine).
        public void draw_Wiring_PowerLine()
        {
            int posX1 = 0;
            int posX2 = 0;
            int posY1 = 0;
            int posY2 = 0;
            string[] lst_brkr;
            // Per-row MCA values used for both indoor grouping and the Rb labels; lst_MCA is
            // indexed by indoor row.
            double[] lst_MCA = get_RbMCAs(out lst_brkr);
            // Must run before gi_Daishi[0] is read, since the bus column x depends on it.
            Calc_DaishiWidth();
            // Each indoor power line runs 20 px above the bottom of its row.
            int ghost = 20;

            gi_WrngErr = -1;
            // rc true means the next row starts a new group; false means it continues the current
            // one.
            bool rc = true;
            int end_idx = 0;
            string ps_MCA = "";
            int pi_prvItm = 0;
            int pi_rmItem = 0;
            int pi_nextFlg = 0;
            int lo_ys = 0;
            // Reset, then set when any row's INDR_Type is 30001 or 30002.
            gb_IncludeDXK = false;
            int lastY;
            string ps_LN;
            int posX_Rb;
            int end_idxU;

            // Rows of dtViwIndoor map one to one to g_IndrUnit by index.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                SizeF sfx;
                sfx = new SizeF();

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30002)
                    gb_IncludeDXK = true;

                // From the unit's right edge to the bus column at gi_Daishi[0] + 30; with gi_BiasY
                // 40, gi_PHeight 60 and i 0 the line is at y 80.
                posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                posX2 = gi_BiasX + gi_Daishi[0] + 30;

                posY1 = gi_BiasY + gi_PHeight * (i + 1) - ghost;
                posY2 = posY1;

                //室内機 電源線
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0)
                {
                    _g.DrawLine(dashBluPen,
                        posX1, posY1,
                        posX2, posY2);
                    DXF_DashLine(posX1, posY1, posX2, posY2, new int[4]);
                    ps_MCA = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();

                    string strDsp = "";
                    // With WiringPline 0 only the MCA may show; otherwise the breaker, breaker/MCA
                    // or MCA is chosen from dsp_Breaker and dsp_MCA.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                    {
                        strDsp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            strDsp = ps_MCA;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ps_MCA;
                        }
                        else
                        {
                            strDsp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        strDsp = ps_MCA;
                    }
                    else
                    {
                        strDsp = "";
                    }
                    // A space keeps MeasureString returning a height for the placement below.
                    if (strDsp == "")
                        strDsp = " ";

                    sfx = _g.MeasureString(strDsp, g_fntX);
                    // Right-aligned to the bus column, just above the line.
                    int lx = posX2 - (int)sfx.Width;
                    int ly = posY1 - (int)sfx.Height;
                    _g.DrawString(strDsp, g_fntX, g_Brush,
                        lx, ly);
                    DXF_MLTEXT(strDsp, g_fntX, g_Brush, lx, ly, new int[4]);

                    //ケーブルサイズ
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                    {
                        strDsp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].CableSize;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                        }
                        else
                        {
                            strDsp = g_IndrUnit[i].PS;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        strDsp = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        strDsp = "";
                    }
                    ly = posY1 + 2;
                    // An empty text is not measured, so lx then uses the size of the label above.
                    if (strDsp != "")
                        sfx = _g.MeasureString(strDsp, g_fntX);
                    lx = posX2 - (int)sfx.Width;
                    _g.DrawString(strDsp, g_fntX, g_Brush,
                        lx, ly);
                    DXF_MLTEXT(strDsp, g_fntX, g_Brush, lx, ly, new int[4]);
                }

                int fst_idx = 0;
                // Grouping onto the vertical bus happens only when WiringPline is 0.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                {
                    if (rc)
                    {
                        // A group starts at this row, or one row earlier when the previous group
                        // left a remainder (pi_prvItm 1), so that row is counted again.
                        fst_idx = i;
                        if (pi_prvItm == 1)
                            fst_idx--;

                        int pi_next = 0;
                        // The return value is taken as the group's last row; the total MCA text,
                        // the remainder flag and the next-group flag come back through the out
                        // parameters.
                        end_idx = calc_IndoorMCA_Hr(fst_idx, lst_MCA, pi_prvItm, out ps_MCA, out pi_rmItem, out pi_next);
                        // Kept in fields so the step after the loop can close the last group.
                        gi_rmFstidx = fst_idx;
                        gi_rmLstidx = end_idx;
                        // An empty range skips the row with rc still true, so the next row tries
                        // to start a group.
                        if (fst_idx > end_idx)
                            continue;
                        gi_rmLstItem = pi_rmItem;

                        int pi_Hi = 0;
                        disp_total_value(i, posX2, pi_prvItm, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);

                        // The bus starts just below the totals: row top plus gi_RCBiasY, or row
                        // top minus twice gi_RCBiasY when carrying a remainder, plus the height of
                        // the last measured label (0 for a future row).
                        posY1 = gi_BiasY + gi_PHeight * i + gi_RCBiasY;
                        if (pi_prvItm == 1)
                            posY1 = gi_BiasY + gi_PHeight * i - gi_RCBiasY * 2;
                        posX1 = posX2 - 10;
                        posY1 += (int)sfx.Height;

                        // Otherwise posY2 stays at the row's power-line y; a group ending here
                        // with no remainder and MCA above 0 runs down to 3 px above the row
                        // bottom.
                        if (end_idx == i && pi_rmItem == 0 && lst_MCA[i] > 0d)
                            posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;

                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2, new int[4]);
                        lo_ys = posY2;

                        // A short tick from 5 px left of the bus to 10 px right of it marks the
                        // top of the group.
                        _g.DrawLine(dashBluPen,
                            posX1 + 5, posY1,
                            posX1 + 20, posY1);
                        DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1, new int[4]);

                        pi_prvItm = pi_rmItem;
                        pi_nextFlg = pi_next;
                        rc = false;
                        // pi_next 1 ends the group here; with a remainder on a row that also
                        // opened the group, the next group is worked out at once from the same row
                        // and its totals are drawn at row i + 1.
                        if (pi_next == 1)
                        {
                            rc = true;
                            if (pi_rmItem == 1 && lst_MCA[i] > 0d)
                            {
                                if (fst_idx == i)
                                {
                                    end_idx = calc_IndoorMCA_Hr(fst_idx, lst_MCA, pi_prvItm, out ps_MCA, out pi_rmItem, out pi_next);
                                    gi_rmFstidx = fst_idx;
                                    gi_rmLstidx = end_idx;
                                    gi_rmLstItem = pi_rmItem;

                                    // The closing stub is 6 px long, ending 3 px above the row
                                    // bottom.
                                    posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                                    posY1 = posY2 - 6;
                                    _g.DrawLine(dashBluPen,
                                        posX2, posY1,
                                        posX2, posY2);
                                    DXF_DashLine(posX2, posY1, posX2, posY2, new int[4]);
                                    lo_ys = posY2;

                                    disp_total_value(i + 1, posX2, pi_prvItm, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);
                                    posY1 = gi_BiasY + gi_PHeight * (i + 1) - gi_RCBiasY * 2;
                                    posY1 += (int)sfx.Height;
                                    posX1 = posX2 - 10;

                                    _g.DrawLine(dashBluPen,
                                        posX1 + 5, posY1,
                                        posX1 + 20, posY1);
                                    DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1, new int[4]);

                                    pi_prvItm = pi_rmItem;
                                    pi_nextFlg = pi_next;
                                }
                                // rc is kept true only while the second calculation still asks for
                                // a new group.
                                if (pi_next != 1)
                                    rc = false;
                            }
                        }
                    }
                    else
                    {
                        // Inside a group the bus continues from the last end point down one row
                        // height, or stops 3 px above this row's bottom if the group ends here.
                        posY1 = lo_ys;
                        posY2 = posY1 + gi_PHeight;
                        if (end_idx == i && pi_rmItem == 0 && lst_MCA[i] > 0d)
                            posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;

                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2, new int[4]);
                        lo_ys = posY2;
                    }
                    // Reaching the group's last row makes the next row start a new group.
                    if (end_idx == i)
                        rc = true;
                }
            }

            // The closing step compares against the last bus end so it only draws when that end is
            // above the target.
            lastY = posY2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
            {
                // A one-row group with no remainder, MCA above 0 and no pending next group gets
                // its bus run from the power line down to 3 px above the row bottom.
                if (gi_rmFstidx == gi_rmLstidx)
                {
                    if (gi_rmLstItem == 0 && lst_MCA[gi_rmFstidx] > 0d && pi_nextFlg != 1)
                    {
                        posX1 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - ghost;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - 3;
                        if (lastY < posY2)
                        {
                            _g.DrawLine(dashBluPen,
                                posX1, posY1,
                                posX1, posY2);
                            DXF_DashLine(posX1, posY1, posX1, posY2, new int[4]);
                        }
                    }
                }
                else if (gi_rmLstidx == dtViwIndoor.Count - 1)
                {
                    if (gi_rmLstItem == 0 && lst_MCA[gi_rmLstidx] > 0d)
                    {
                        posX1 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - ghost;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        if (lastY < posY2)
                        {
                            // The screen line starts at lastY while the DXF line starts at posY1.
                            _g.DrawLine(dashBluPen,
                                posX1, lastY,
                                posX1, posY2);
                            DXF_DashLine(posX1, posY1, posX1, posY2, new int[4]);
                        }
                    }
                    else if (gi_rmLstItem == 1 && lst_MCA[gi_rmLstidx] > 0d)
                    {
                        int pi_next = 0;
                        end_idx = calc_IndoorMCA_Hr(gi_rmLstidx, lst_MCA, gi_rmLstItem, out ps_MCA, out pi_rmItem, out pi_next);
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        posY1 = posY2 - 6;
                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2, new int[4]);

                        int pi_Hi = 0;
                        disp_total_value(gi_rmLstidx + 1, posX2, gi_rmLstItem, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - gi_RCBiasY * 2;
                        posY1 += 5;
                        posX1 = posX2 - 10;

                        _g.DrawLine(dashBluPen,
                            posX1 + 5, posY1,
                            posX1 + 20, posY1);
                        DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1, new int[4]);
                    }
                }
            }

            // Same supply naming as the indoor labels: "L1,L2" for Destination 2, else "L.N".
            ps_LN = "L.N";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                ps_LN = "L1,L2";

            // Each Rb line runs from 10 px left of gi_BiasX to the bus column, 3 px above its
            // row's bottom.
            posX_Rb = gi_BiasX - 10;
            posX2 = gi_BiasX + gi_Daishi[0] + 30;
            // The index i is also used on lst_MCA and g_IndrUnit, so g_RbUnit must not have more
            // entries than those.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                posX1 = posX_Rb;
                posY1 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                posY2 = posY1;

                // Only RBinfo 0 or 2 with a model set (RbModel not -1) is drawn.
                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                {
                    if (g_RbUnit[i].RbModel != -1)
                    {
                        _g.DrawLine(dashBluPen,
                            posX1, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX1, posY1, posX2, posY2, new int[4]);
                        // The value uses the default double format, so 12.5 gives "12.5A".
                        ps_MCA = lst_MCA[i] + eum_Amp.A.ToString();

                        // Label rules follow the indoor ones: WiringPline 0 shows MCA or nothing,
                        // otherwise dsp_Breaker and dsp_MCA pick breaker/MCA, breaker, MCA or
                        // nothing.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                            {
                                ps_MCA = "";
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ps_MCA;
                            }
                            else
                            {
                                ps_MCA = g_RbUnit[i].Breaker + eum_Amp.A.ToString();
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                        {
                            ps_MCA = "";
                        }

                        SizeF sfx = _g.MeasureString(ps_MCA, g_fntX);

                        // The labels start 5 px right of the matching indoor box: MCA text above
                        // the line, cable or supply text 2 px below it.
                        posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width + 5;
                        posY2 = posY1 - ((int)sfx.Height);
                        _g.DrawString(ps_MCA, g_fntX, g_Brush,
                            posX1, posY2);
                        DXF_MLTEXT(ps_MCA, g_fntX, g_Brush, posX1, posY2, new int[4]);

                        //ケーブルサイズ
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            ps_MCA = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].CableSize;
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].PS + "/" + g_RbUnit[i].CableSize;
                            }
                            else
                            {
                                ps_MCA = g_RbUnit[i].PS;
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            ps_MCA = g_RbUnit[i].CableSize;
                        }
                        else
                        {
                            ps_MCA = "";
                        }
                        _g.DrawString(ps_MCA, g_fntX, g_Brush,
                            posX1, posY1 + 2);
                        DXF_MLTEXT(ps_MCA, g_fntX, g_Brush, posX1, posY1 + 2, new int[4]);

                        sfx = _g.MeasureString(ps_LN, g_fntX);
                        // The supply name is right-aligned 2 px left of where the Rb line starts.
                        posX1 = posX_Rb - ((int)sfx.Width) - 2;
                        posY2 = posY1 - ((int)sfx.Height);
                        _g.DrawString(ps_LN, g_fntX, g_Brush,
                            posX1, posY2);
                        DXF_MLTEXT(ps_LN, g_fntX, g_Brush, posX1, posY2, new int[4]);
                    }
                }
            } // for

            // Draw outdoor power line
            end_idxU = draw_Outdr_PowerLine_Hr();
            Power_Line_explanation(end_idxU);
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (disp_total_value).
        /// <summary>
        /// 合計値(ブレーカー/MCA/電源)を表示
        /// </summary>
        /// <returns>表示開始Y座標</returns>
        private int disp_total_value(int pi_idx, int pi_posX2, int pi_prvItem,
            string ps_Braker, string ps_MCA, string ps_Ps2,
            out int pi_Hi)
        {
            string strf = ps_Braker;
            SizeF sf = _g.MeasureString(strf, g_fntX);

            // The block is centred on the bus by the breaker text width and then drawn 20 px
            // right: with pi_posX2 300 and a width of 40, posX is 280 and the text starts at 300.
            int posX = pi_posX2 - (int)(sf.Width / 2);

            // Uses the same top y as the caller's bus start, moved up when the previous group left
            // a remainder.
            int posY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            if (pi_prvItem == 1)
                posY = gi_BiasY + gi_PHeight * pi_idx - gi_RCBiasY * 2;

            int posY2 = posY;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY, new int[4]);
            }

            strf = ps_MCA + eum_Amp.A.ToString();
            // Lines are spaced by the breaker text height less 2: a height of 12 gives breaker at
            // posY, MCA at posY + 10 and supply at posY + 20.
            pi_Hi = (int)sf.Height;
            int j = pi_Hi - 2;
            // Each line is drawn only when its dsp_ flag is 0, but the spacing stays fixed, so a
            // hidden line leaves a gap.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY + j);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY + j, new int[4]);
            }
            strf = ps_Ps2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY + j * 2);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY + j * 2, new int[4]);
            }

            // Returns the block's top y; the callers here ignore it and use pi_Hi only through
            // their own layout.
            return posY2;
        }
    }
}
