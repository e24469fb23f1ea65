/*
 * Lays out and draws one wiring diagram on the shared Graphics `_g`: branch boxes with their
 * indoor units, remote controllers, option units and network units, plus the wiring lines that
 * link them. In DXF mode it also stores each drawn shape, so the picture can be exported. Each
 * layout method stores the Location it computes on the unit objects, and later steps read those
 * positions. So Draw_IndoorUnitW_FM must run before Draw_NetworkUnit_FM or Draw_NetworkUnit_SN,
 * and Draw_RCUnitW_ML sets remote positions before drawing them. Every DXF_* helper fills the
 * shared scratch arrays gd_PosX, gd_PosY, gs_Data and gi_Param, numbers the entity through
 * gl_DXFSeqNo, and passes it to STC_GLB.mgo_Dba.Ins_T_DXF.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {

        /// <summary>
        /// 描画オブジェクトの作成（室内機有線 ある方のパターン）
        /// </summary>
        public void Draw_IndoorUnitW_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, int pi_OptnposX0)
        {
            // One SizeF is reused for every MeasureString call below, so it always holds the size
            // of the label measured last.
            SizeF SizeF = new SizeF();

            // Both arrays stay all zeros; DXFParam goes with every text entity and DXFParam0 with
            // every remote or option rectangle drawn here.
            int[] DXFParam = new int[4];
            int[] DXFParam0 = new int[4];

            int x0 = this.BiasX;

            int y0 = this.BiasY;

            int height = this.PHeight;

            int width = this.Pwidth;

            int BiasIndrX = this.BiasIndrX;

            int RCBiasX0 = this.RCBiasX;

            int RCBias_y = this.RCBias_y;

            int RCBtween = this.RCBtween;

            // Vertical gap in pixels added between one branch box row and the next (see the y step
            // at the end of the outer loop).
            int struCellY = 2;

            // Indoor unit boxes begin this many pixels below the top of their branch box.
            int RC1to2 = 12;

            int x = 0;

            int y = 0;

            int indrx = 0;

            int indry = 0;

            int ModelX = 0;

            int nameY = 0;

            int sx = 0;

            int sy = 0;

            int tx = 0;
            int ty = 0;


            // Three columns run left to right: branch boxes at x, indoor units 50 px past the
            // first branch box's right edge, and remotes (ModelX) 50 px past the first indoor
            // unit's right edge. The left-hand remote wiring then pushes the remote column further
            // right.
            x = x0 + BiasIndrX;
            y = y0;
            indrx = x + g_BranchBox[0].Width + 50;
            ModelX = indrx + g_IndrUnit[0].Width + 50;

            // 左へのリモコン配線の分ずらす
            ModelX = ModelX + Calc_LowerRCLocation();

            // Running index into g_IndrUnit, g_RCUnit and g_OptionUnits. It grows across all
            // branch boxes, so those arrays are laid out in the order the units are drawn here,
            // not per branch box.
            int IndrId = 0;

            // Stops at the first null slot, so boxes stored after a gap are never placed or drawn.
            for (int k = 0; k < g_BranchBox.Length; k++) {
                if (g_BranchBox[k] == null) {
                    break;
                }

                g_BranchBox[k].Location = new Point(x, y);
                // Divides the box height into 18 steps and puts the text blocks on steps 4, 8, 12
                // and 16. For a box 180 px high, ystep is 10 and the blocks start 40, 80, 120 and
                // 160 px below the top.
                int ystep = g_BranchBox[k].Height / 18;

                // A branch type of 0 draws nothing for this box, and IndrId does not advance. The
                // y step at the end of the loop still runs, so an empty row is left in its place.
                if (pi_BranchType[k] != 0) {
                    Image image = g_BranchBox[k].BranchBox_Image;
                    _g.DrawImage(image, x, y, g_BranchBox[k].Width, g_BranchBox[k].Height);

                    //ＤＸＦ出力
                    int[] DXFparam = new int[] { 2, 0, k, 0 };
                    // The first parameter is 2 for branch boxes, 1 for indoor units and 10 for
                    // network units, and the third carries the branch box index k. These are
                    // passed through to DXF_Indoor as given.
                    DXF_Indoor(x, y, g_BranchBox[k].Width, g_BranchBox[k].Height, false, DXFparam);

                    if (g_BranchBox[k].Primary_Secondary.Length > 0) {
                        // The primary/secondary label sits 10 px in and 4 px down from the box's
                        // top-left corner. sx is set to 10 only here, so the other labels in this
                        // box use whatever sx holds at that point.
                        SizeF = _g.MeasureString(g_BranchBox[k].Primary_Secondary, g_fntX);
                        sy = 4;
                        sx = 10;
                        _g.DrawString(g_BranchBox[k].Primary_Secondary, g_fntX, g_Brush, sx + x, sy + y);
                        DXF_MLTEXT(g_BranchBox[k].Primary_Secondary, g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                    }
                    if (g_BranchBox[k].ModelCD.Length > 0) {
                        // The model code goes one text height below the 10 px mark (sy = 10 +
                        // measured height, when sx is 10). The height used is that of the
                        // primary/secondary string.
                        SizeF = _g.MeasureString(g_BranchBox[k].Primary_Secondary, g_fntX);
                        sy = sx + (int)SizeF.Height;
                        _g.DrawString(g_BranchBox[k].ModelCD, g_fntX, g_Brush, sx + x, sy + y);
                        DXF_MLTEXT(g_BranchBox[k].ModelCD, g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                    }

                    string[] str_tmp = g_BranchBox[k].OutdoorIn;
                    // Each list is drawn one line per element, spaced by the measured height of
                    // its first line. An empty array draws nothing.
                    if (str_tmp.Length != 0) {
                        SizeF = _g.MeasureString(str_tmp[0], g_fntX);
                        for (int i = 0; i < str_tmp.Length; i++) {
                            sy = ystep * 4 + (int)SizeF.Height * i;
                            _g.DrawString(str_tmp[i], g_fntX, g_Brush, sx + x, sy + y);
                            DXF_MLTEXT(str_tmp[i], g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                        }
                    }

                    string[] str_tmp1 = g_BranchBox[k].BrnchBxOut1;
                    if (str_tmp1.Length != 0) {
                        SizeF = _g.MeasureString(str_tmp1[0], g_fntX);
                        for (int i = 0; i < str_tmp1.Length; i++) {
                            sy = ystep * 8 + (int)SizeF.Height * i;
                            _g.DrawString(str_tmp1[i], g_fntX, g_Brush, sx + x, sy + y);
                            DXF_MLTEXT(str_tmp1[i], g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                        }
                    }

                    string[] str_tmp2 = g_BranchBox[k].BrnchBxOut2;
                    if (str_tmp2.Length != 0) {
                        SizeF = _g.MeasureString(str_tmp2[0], g_fntX);
                        for (int i = 0; i < str_tmp2.Length; i++) {
                            sy = ystep * 12 + (int)SizeF.Height * i;
                            _g.DrawString(str_tmp2[i], g_fntX, g_Brush, sx + x, sy + y);
                            DXF_MLTEXT(str_tmp2[i], g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                        }
                    }

                    gs_LN = "L.N";
                    // The live/neutral label reads "L.N" unless the Destination value in the first
                    // preference row converts to 2, which switches it to "L1,L2". gs_LN is a class
                    // field, so the choice stays after this method returns.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2) {
                        gs_LN = "L1,L2";
                    }

                    // gs_LN always holds one of the two non-empty strings here, so this label is
                    // drawn for every branch box with a non-zero type.
                    if (gs_LN.Length > 0) {
                        SizeF = _g.MeasureString(gs_LN, g_fntX);
                        sy = ystep * 16;
                        _g.DrawString(gs_LN, g_fntX, g_Brush, sx + x, sy + y);
                        DXF_MLTEXT(gs_LN, g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                    }


                    string ps_PW = g_BranchBox[k].PuwerSupply;
                    if (ps_PW.Length > 0) {
                        // The power supply text is bottom-aligned: its top sits at the box height
                        // minus the text height minus 5 px.
                        sy = g_BranchBox[k].Height;
                        SizeF = _g.MeasureString(ps_PW, g_fntX);
                        sy = sy - (int)SizeF.Height - 5;
                        _g.DrawString(ps_PW, g_fntX, g_Brush, sx + x, sy + y);
                        DXF_MLTEXT(ps_PW, g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                    }

                    string[] strNumbering = new string[] { "1.2.3", "1.2.3", "1.2.3" };

                    // Three numbering labels are available, so they are drawn only when the branch
                    // type is 3 or less. They are right-aligned 25 px inside the box's right edge.
                    if (strNumbering.Length >= pi_BranchType[k]) {
                        sx = g_BranchBox[k].Width;
                        SizeF = _g.MeasureString(strNumbering[0], g_fntX);
                        sx = sx - (int)SizeF.Width - 25;

                        for (int i = 0; i < pi_BranchType[k]; i++) {
                            // One label per output row, 55 px apart starting 45 px down: for type
                            // 3 they sit at 45, 100 and 155 px below the box top.
                            sy = 45 + 55 * i;
                            _g.DrawString(strNumbering[i], g_fntX, g_Brush, sx + x, sy + y);
                            DXF_MLTEXT(strNumbering[i], g_fntX, g_Brush, x + sx, y + sy, DXFParam);
                        }
                    }

                    // Counts the indoor units drawn under this branch box, so each one takes the
                    // next PHeight row.
                    int jj = 0;

                    // 室内機ボックス
                    for (int j = 0; j < pl_IndrInfo[k].Length; j++) {
                        // Entries whose index is 0 are skipped without using up an IndrId slot or
                        // a row.
                        if (pl_IndrInfo[k][j].index == 0) {
                            continue;
                        }


                        // For a box at y = 100 with PHeight 60, the first drawn unit gets indry
                        // 112, the second 172 and the third 232.
                        indry = g_BranchBox[k].Location.Y + RC1to2 + height * jj;

                        _g.DrawRectangle(Bluepen[0], indrx, indry, g_IndrUnit[IndrId].Width, g_IndrUnit[IndrId].Height);
                        //ＤＸＦ出力
                        int[] DXFparam1 = new int[] { 1, STC_GLB.Cnvrt_int(0, g_IndrUnit[IndrId].INDR_Index), k, 0 };
                        // The first parameter 1 marks an indoor unit, the second is INDR_Index
                        // converted to int, and the third is the owning branch box index.
                        DXF_Indoor(indrx, indry, g_IndrUnit[IndrId].Width, g_IndrUnit[IndrId].Height, false, DXFparam1);
                        // This stored position is read later. The remote rows below use it, and
                        // Draw_NetworkUnit_FM aligns to the first unit's X and the last unit's Y.
                        g_IndrUnit[IndrId].Location = new Point(indrx, indry);

                        Size imgSize = g_IndrUnit[IndrId].IndrImgSize;
                        // 室内機ボックス左上に室内機画像
                        Image img = CM.get_IndoorPictureImage(g_IndrUnit[IndrId].INDR_Model);
                        // If no picture exists for the model, nothing is drawn, but the text still
                        // starts imgSize.Width + 2 px in.
                        if (img != null)
                            _g.DrawImage(img, indrx + 1, indry + 2, imgSize.Width, imgSize.Height);

                        if (g_IndrUnit[IndrId].Text.Length > 0) {
                            SizeF = _g.MeasureString(g_IndrUnit[IndrId].Text, g_fntX);
                            // Centres the main text vertically, then lifts it by 2 px. This ty
                            // also serves as the anchor for the name above and the address below.
                            ty = (int)((g_IndrUnit[IndrId].Height - SizeF.Height) / 2.0f) - 2;
                            _g.DrawString(g_IndrUnit[IndrId].Text, g_fntX, g_Brush, indrx + imgSize.Width + 2, indry + ty);
                            // On screen the text starts right of the picture. The DXF copy starts
                            // 5 px in from the box edge, because the picture is not exported.
                            DXF_MLTEXT(g_IndrUnit[IndrId].Text, g_fntX, g_Brush, indrx + 5, indry + ty, DXFParam);

                        }
                        if (g_IndrUnit[IndrId].IndoorName.Length > 0) {
                            SizeF = _g.MeasureString(g_IndrUnit[IndrId].IndoorName, g_fntX);
                            // The name sits one text height above the centred main text, and the
                            // address (below) one text height under it.
                            nameY = (int)(ty - SizeF.Height);

                            _g.DrawString(g_IndrUnit[IndrId].IndoorName, g_fntX, g_Brush, indrx + imgSize.Width + 2, indry + nameY + 1);
                            DXF_MLTEXT(g_IndrUnit[IndrId].IndoorName, g_fntX, g_Brush, indrx + 5, indry + nameY + 1, DXFParam);

                        }
                        if (g_IndrUnit[IndrId].Address.Length > 0) {
                            SizeF = _g.MeasureString(g_IndrUnit[IndrId].Address, g_fntX);
                            nameY = (int)(ty + SizeF.Height);
                            _g.DrawString(g_IndrUnit[IndrId].Address, g_fntX, g_Brush, indrx + imgSize.Width + 2, indry + nameY - 1);
                            DXF_MLTEXT(g_IndrUnit[IndrId].Address, g_fntX, g_Brush, indrx + 5, indry + nameY - 1, DXFParam);
                        }


                        string str = "1.2.3";
                        SizeF = _g.MeasureString(str, g_fntX);
                        nameY = 0;
                        // Fixed terminal labels: one right-aligned at the top-right corner and one
                        // at the bottom-left. The DXF copy of the top one is placed 3 px lower.
                        tx = (int)(g_IndrUnit[IndrId].Width - SizeF.Width);
                        _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + nameY);
                        DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + nameY + 3, DXFParam);

                        str = "1.2.3";
                        SizeF = _g.MeasureString(str, g_fntX);
                        nameY = (int)(g_IndrUnit[IndrId].Height - SizeF.Height);
                        tx = 0;
                        _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + nameY);
                        DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + nameY, DXFParam);

                        // Units that can connect UART get a "UART" tag at the bottom-right corner.
                        if (g_IndrUnit[IndrId].Can_Cnnect_UART) {
                            str = "UART";
                            SizeF = _g.MeasureString(str, g_fntX);
                            nameY = (int)(g_IndrUnit[IndrId].Height - SizeF.Height);
                            tx = (int)(g_IndrUnit[IndrId].Width - SizeF.Width);
                            _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + nameY);
                            DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + nameY, DXFParam);
                        }

                        int x_rc = 0;
                        int y_rc = 0;

                        for (int i = 0; i < 2; i++) {
                            // Both remotes share one row, offset RCBias_y - 8 px from the unit's
                            // top. y_rc is also the row used for the option units below.
                            y_rc = g_IndrUnit[IndrId].Location.Y + RCBias_y - 8;

                            // RCType 0 means no remote in that slot: no box is drawn and its
                            // Location is left as it was.
                            if (g_RCUnit[i, IndrId].RCType != 0) {
                                if (i == 0) {
                                    x_rc = ModelX;
                                } else {
                                    // The second remote starts one first-remote width plus
                                    // RCBtween to the right of the first.
                                    x_rc = ModelX + g_RCUnit[0, IndrId].Width + RCBtween;
                                }

                                // Both remote boxes use the first remote's width, so the second
                                // box keeps the spacing computed above.
                                _g.DrawRectangle(Bluepen[0], x_rc, y_rc, g_RCUnit[0, IndrId].Width, g_RCUnit[i, IndrId].Height);
                                DXF_Rectangle(x_rc, y_rc, g_RCUnit[0, IndrId].Width, g_RCUnit[i, IndrId].Height, false, DXFParam0);
                                g_RCUnit[i, IndrId].Location = new Point(x_rc, y_rc);
                            }

                            // Only positive types get labels; a negative type draws the empty box
                            // alone.
                            if (g_RCUnit[i, IndrId].RCType > 0) {
                                if (g_RCUnit[i, IndrId].Text.Length > 0) {
                                    SizeF = _g.MeasureString(g_RCUnit[i, IndrId].Text, g_fntX);
                                    ty = (int)(g_RCUnit[i, IndrId].Height - SizeF.Height);
                                    _g.DrawString(g_RCUnit[i, IndrId].Text, g_fntX, g_Brush, x_rc + 1, y_rc + ty + 1);
                                    DXF_MLTEXT(g_RCUnit[i, IndrId].Text, g_fntX, g_Brush, x_rc + 5, y_rc + ty + 1, DXFParam);
                                }

                                if (g_RCUnit[i, IndrId].RCTypeName.Length > 0) {
                                    SizeF = _g.MeasureString(g_RCUnit[i, IndrId].RCTypeName, g_fntX);
                                    _g.DrawString(g_RCUnit[i, IndrId].RCTypeName, g_fntX, g_Brush, x_rc + 1, y_rc);
                                    DXF_MLTEXT(g_RCUnit[i, IndrId].RCTypeName, g_fntX, g_Brush, x_rc + 5, y_rc + 3, DXFParam);
                                }
                            }
                        }

                        if (g_OptionUnits[IndrId].Count > 0) {
                            for (int r = 0; r < g_OptionUnits[IndrId].Count; r++) {
                                // Options are spaced by the first remote's width plus RCBtween,
                                // starting at pi_OptnposX0. With a start of 600, width 80 and
                                // RCBtween 10, they sit at x 600, 690, 780 and so on.
                                int optionX = pi_OptnposX0 + ((g_RCUnit[0, IndrId].Width + RCBtween) * r);
                                g_OptionUnits[IndrId][r].Location = new Point(optionX, y_rc);
                                _g.DrawRectangle(Bluepen[0], optionX, y_rc, g_OptionUnits[IndrId][r].Width, g_OptionUnits[IndrId][r].Height);
                                DXF_Rectangle(optionX, y_rc, g_OptionUnits[IndrId][r].Width, g_OptionUnits[IndrId][r].Height, false, DXFParam0);

                                if (g_OptionUnits[IndrId][r].Text.Length > 0) {
                                    SizeF = _g.MeasureString(g_OptionUnits[IndrId][r].Text, g_fntX);
                                    ty = (int)(g_OptionUnits[IndrId][r].Height - SizeF.Height);
                                    _g.DrawString(g_OptionUnits[IndrId][r].Text, g_fntX, g_Brush, optionX + 1, y_rc + ty + 1);
                                    DXF_MLTEXT(g_OptionUnits[IndrId][r].Text, g_fntX, g_Brush, optionX + 5, y_rc + ty + 1, DXFParam);
                                }
                                if (g_OptionUnits[IndrId][r].OptnName.Length > 0) {
                                    SizeF = _g.MeasureString(g_OptionUnits[IndrId][r].OptnName, g_fntX);
                                    _g.DrawString(g_OptionUnits[IndrId][r].OptnName, g_fntX, g_Brush, optionX + 1, y_rc);
                                    DXF_MLTEXT(g_OptionUnits[IndrId][r].OptnName, g_fntX, g_Brush, optionX + 5, y_rc + 3, DXFParam);
                                }
                            }
                        }

                        // Both counters advance only for units actually drawn.
                        IndrId++;
                        jj++;
                    }
                }
                // Row pitch is the first branch box's height plus struCellY. It applies to every
                // non-null box, including type 0 ones.
                y = y + g_BranchBox[0].Height + struCellY;
            }

        }


        /// <summary>
        /// Places the network units under the indoor units drawn by Draw_IndoorUnitW_FM, with a
        /// column of two remotes beside each. It returns at once when there are no network units.
        /// </summary>
        public void Draw_NetworkUnit_FM()
        {
            if (NetworkNos == 0) {
                return;
            }
            int height = PHeight;
            int NW_Location_X = this.g_IndrUnit[0].Location.X;
            // This start is replaced inside the loop below whenever any of the first three branch
            // boxes exists.
            int NW_Location_Y = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + height + 5;
            int NR_Location_X = NW_Location_X + g_NWUnit[0].Width + 50;        // リモコン
            NR_Location_X += Calc_LowerRCLocation();

            for (int k = 0; k < 3; k++) {
                if (g_BranchBox[k] == null) {
                    continue;
                }
                // Uses `continue`, not `break`, so the last non-null box among slots 0–2 decides
                // the base: its bottom plus one row plus 5 px.
                NW_Location_Y = g_BranchBox[k].Location.Y + g_BranchBox[k].Height + height + 5;
            }

            for (int i = 0; i < g_NWUnit.Length; i++) {

                // With base 500 and PHeight 60, unit 0 lands at 440 and unit 1 at 500.
                int NW_y = NW_Location_Y + (height * (i - 1));     // -1 は　「室内機」との差を無くすため

                g_NWUnit[i].Location = new Point(NW_Location_X, NW_y);
                g_NWUnit[i].index = i;

                Draw_NetworkUnit_Body(g_NWUnit[i]);

                int NR_Location_Y = NW_y;
                // The two remotes stack vertically: the second starts 1 px below the first's
                // bottom edge. Draw_NetworkRC_Body skips any remote whose RCType is 0.
                g_NWRCUnit[0, i].Location = new Point(NR_Location_X, NR_Location_Y);

                NR_Location_Y = NW_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(NR_Location_X, NR_Location_Y);

                for (int j = 0; j < 2; j++) {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }


        /// <summary>
        /// Places the network units in the ML layout, continuing the indoor unit rows, and draws
        /// each unit with its two remotes. It returns when there are none.
        /// </summary>
        public void Draw_NetworkUnit_ML()
        {
            if (NetworkNos == 0) {
                return;
            }
            int x0 = this.BiasX;

            int y0 = this.BiasY;

            int IndrW = this.IndoorBoxWidth;

            int IndrH = this.PHeight;

            int PW = this.Pwidth;

            int IndrS = this.IndoorBoxSpace;

            int RCBiasX0 = this.RCBiasX;

            int RCBiasX = this.RCBiasX;

            int RCBiasY = this.RCBiasY;

            int SmlBiasX = this.SmlBiasX;

            // Right-aligns the network unit with the indoor box's right edge (SmlBiasX + BiasX +
            // Pwidth + IndoorBoxWidth minus the unit width).
            int NW_Location_X = SmlBiasX + x0 + PW + IndrW - g_NWUnit[0].Width;
            // Starts right after the indoor rows: with BiasY 20, PHeight 60 and 3 indoor units,
            // the first network unit is at y 200.
            int NW_Location_Y = y0 + IndrH * g_IndrUnit.Length;
            int NR_Location_X = NW_Location_X + g_NWUnit[0].Width + 50;
            NR_Location_X += Calc_LowerRCLocation();

            for (int i = 0; i < g_NWUnit.Length; i++) {

                // One PHeight row per network unit, with no shift back by one row as in the FM
                // layout.
                int NW_y = NW_Location_Y + (IndrH * i);

                g_NWUnit[i].Location = new Point(NW_Location_X, NW_y);
                g_NWUnit[i].index = i;

                Draw_NetworkUnit_Body(g_NWUnit[i]);

                int NR_Location_Y = NW_y;
                g_NWRCUnit[0, i].Location = new Point(NR_Location_X, NR_Location_Y);

                NR_Location_Y = NW_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(NR_Location_X, NR_Location_Y);

                for (int j = 0; j < 2; j++) {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }


        /// <summary>
        /// Places the network units for the SN layout a fixed 120 px below the last indoor unit's
        /// top, one PHeight row each, and draws each unit with its two remotes.
        /// </summary>
        public void Draw_NetworkUnit_SN()
        {
            if (NetworkNos == 0) {
                return;
            }
            int height = PHeight;
            int NW_Location_X = this.g_IndrUnit[0].Location.X;
            // Depends on g_IndrUnit Locations already set by an earlier layout pass.
            int NW_Location_Y = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + 120;
            int NR_Location_X = NW_Location_X + g_NWUnit[0].Width + 50;        // リモコン
            NR_Location_X += Calc_LowerRCLocation();

            for (int i = 0; i < g_NWUnit.Length; i++) {

                int NW_y = NW_Location_Y + (height * i);

                g_NWUnit[i].Location = new Point(NW_Location_X, NW_y);
                g_NWUnit[i].index = i;

                Draw_NetworkUnit_Body(g_NWUnit[i]);

                int NR_Location_Y = NW_y;
                g_NWRCUnit[0, i].Location = new Point(NR_Location_X, NR_Location_Y);

                NR_Location_Y = NW_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(NR_Location_X, NR_Location_Y);

                for (int j = 0; j < 2; j++) {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }



        /// <summary>
        /// 描画オブジェクトの作成（専用電源ユニット・室内機の部分）
        /// </summary>
        void Draw_NetworkUnit_Body(IndoorWiredUnit p_NWUnit)
        {
            SizeF SizeF = new SizeF();
            int indrx;
            int indry;
            int tx = 0;
            int ty = 0;

            // Every text and the frame here carry first parameter 10. The frame also carries the
            // unit's index (set by the caller) in the third slot.
            int[] DXFParam = new int[] { 10, 0, 0, 0 };

            _g.DrawRectangle(Bluepen[0], p_NWUnit.Location.X, p_NWUnit.Location.Y, p_NWUnit.Width, p_NWUnit.Height);
            int[] DXFparam1 = new int[] { 10, 0, 0, 0 };
            DXFparam1[2] = p_NWUnit.index;
            DXF_Indoor(p_NWUnit.Location.X, p_NWUnit.Location.Y, p_NWUnit.Width, p_NWUnit.Height, false, DXFparam1);

            indrx = p_NWUnit.Location.X;
            indry = p_NWUnit.Location.Y;

            if (p_NWUnit.Text.Length > 0) {
                SizeF = _g.MeasureString(p_NWUnit.Text, g_fntX);
                // The main text is centred vertically and moved 6 px down; the name then goes one
                // text height above that line.
                ty = (int)((p_NWUnit.Height - SizeF.Height) / 2.0f) + 6;
                _g.DrawString(p_NWUnit.Text, g_fntX, g_Brush, indrx + 10, indry + ty);
                DXF_MLTEXT(p_NWUnit.Text, g_fntX, g_Brush, indrx + 10, indry + ty, DXFParam);
            }
            if (p_NWUnit.IndoorName.Length > 0) {
                SizeF = _g.MeasureString(p_NWUnit.IndoorName, g_fntX);
                ty = (int)(ty - SizeF.Height);

                _g.DrawString(p_NWUnit.IndoorName, g_fntX, g_Brush, indrx + 10, indry + ty + 1);
                DXF_MLTEXT(p_NWUnit.IndoorName, g_fntX, g_Brush, indrx + 10, indry + ty + 1, DXFParam);

            }

            // The four corner labels go top-left, bottom-left, top-right and bottom-right, each
            // skipped when empty. The screen and DXF copies share the same coordinates.
            string str = p_NWUnit.str_TopLeft;
            if (str.Length > 0) {
                SizeF = _g.MeasureString(str, g_fntX);
                ty = 0;
                tx = 1;
                _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + ty);
                DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + ty, DXFParam);
            }

            str = p_NWUnit.x1x2;
            if (str.Length > 0) {
                SizeF = _g.MeasureString(str, g_fntX);
                ty = (int)(p_NWUnit.Height - SizeF.Height);
                tx = 1;
                _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + ty);
                DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + ty, DXFParam);
            }

            str = p_NWUnit.Y1Y2Y3;
            if (str.Length > 0) {
                SizeF = _g.MeasureString(str, g_fntX);
                ty = 0;
                tx = (int)(p_NWUnit.Width - SizeF.Width);
                _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + ty);
                DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + ty, DXFParam);
            }

            str = p_NWUnit.str_LN;
            if (str.Length > 0) {
                SizeF = _g.MeasureString(str, g_fntX);
                ty = (int)(p_NWUnit.Height - SizeF.Height);
                tx = (int)(p_NWUnit.Width - SizeF.Width);
                _g.DrawString(str, g_fntX, g_Brush, indrx + tx, indry + ty);
                DXF_MLTEXT(str, g_fntX, g_Brush, indrx + tx, indry + ty, DXFParam);
            }


        }


        /// <summary>
        /// Draws one network remote at its stored Location. It draws nothing at all when RCType is
        /// 0, so callers can pass empty slots.
        /// </summary>
        void Draw_NetworkRC_Body(RemoconUnit p_NWRCUnit)
        {
            if (p_NWRCUnit.RCType != 0) {

                int[] DXFParam = new int[] { 10, 0, 0, 0 };
                int[] DXFParam0 = new int[] { 10, 0, 0, 0 };

                int ty;

                SizeF SizeF = new SizeF();

                int node_x = p_NWRCUnit.Location.X;
                int node_y = p_NWRCUnit.Location.Y;

                _g.DrawRectangle(Bluepen[0], node_x, node_y, p_NWRCUnit.Width, p_NWRCUnit.Height);
                DXF_Rectangle(node_x, node_y, p_NWRCUnit.Width, p_NWRCUnit.Height, false, DXFParam0);

                if (p_NWRCUnit.Text.Length > 0) {
                    SizeF = _g.MeasureString(p_NWRCUnit.Text, g_fntX);
                    ty = (int)(p_NWRCUnit.Height - SizeF.Height);

                    _g.DrawString(p_NWRCUnit.Text, g_fntX, g_Brush, node_x + 1, node_y + ty + 1);
                    // The DXF text goes 4 px further right than on screen, and the type name 3 px
                    // lower, as with the indoor unit remotes.
                    DXF_MLTEXT(p_NWRCUnit.Text, g_fntX, g_Brush, node_x + 5, node_y + ty + 1, DXFParam);
                }

                if (p_NWRCUnit.RCTypeName.Length > 0) {
                    SizeF = _g.MeasureString(p_NWRCUnit.RCTypeName, g_fntX);
                    _g.DrawString(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, node_x + 1, node_y);
                    DXF_MLTEXT(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, node_x + 5, node_y + 3, DXFParam);
                }
            }
        }

        /// <summary>
        /// 描画オブジェクトの作成（室内機無線 ある方のパターン）
        /// </summary>
        public void Draw_RCUnitW_ML(int pi_OptnposX0)
        {
            int[] DXFParam = new int[4];
            int[] DXFParam0 = new int[4];

            int x0 = this.gi_BiasX;

            int y0 = this.gi_BiasY;

            int IndrW = this.gi_IndrBoxWidth;

            int height = this.gi_PHeight;

            int PW = this.gi_Pwidth;

            int IndoorBoxSpace = this.gi_IndoorBoxSpace;

            int RCBiasX = this.gi_RCBiasX;

            int RCBtween = this.RCBtween;

            int SmlBiasX = this.gi_SmlBiasX;

            int x = 0;
            int sy = 0;
            int ty = 0;

            x = SmlBiasX + x0 + PW + IndrW + RCBiasX;
            // 左に表示されるリモコンの分ずらす
            x = x + this.Calc_LowerRCLocation();

            // Empty space within one row: with PHeight 60 and IndoorBoxSpace 20 it is 40 px. The
            // remotes are centred on its midpoint.
            int blankH = height - IndoorBoxSpace;

            int disp_RCposY = 0;

            SizeF SizeF;

            for (int i = 0; i < g_IndrUnit.Length; i++) {

                // With BiasY 20, blankH 40 and a remote height of 30, row 0's remotes sit at y 25
                // and row 1's at 85.
                disp_RCposY = y0 + height * i + blankH / 2 - g_RCUnit[0, i].Height / 2;
                g_RCUnit[0, i].Location = new Point(x, disp_RCposY);
                // The second remote sits one first-remote width plus RCBtween to the right of the
                // first, on the same row.
                int kx = x + g_RCUnit[0, i].Width + RCBtween;
                g_RCUnit[1, i].Location = new Point(kx, disp_RCposY);

                // オプション機器
                if (g_OptionUnits[i].Count > 0) {
                    for (int k = 0; k < g_OptionUnits[i].Count; k++) {
                        // The pitch uses the first option's width, so options of different widths
                        // keep even spacing.
                        int optx = pi_OptnposX0 + ((g_OptionUnits[i][0].Width + RCBtween) * k);
                        g_OptionUnits[i][k].Location = new Point(optx, disp_RCposY);
                    }
                }

            }

            // The second pass draws only what the first pass placed, skipping remotes whose RCType
            // is 0.
            for (int i = 0; i < g_IndrUnit.Length; i++) {

                for (int j = 0; j < 2; j++) {
                    if (g_RCUnit[j, i].RCType == 0) {
                        continue;
                    }

                    x = g_RCUnit[j, i].Location.X;
                    sy = g_RCUnit[j, i].Location.Y;

                    // As in the FM layout, both remote boxes are drawn with the first remote's
                    // width.
                    _g.DrawRectangle(Bluepen[0], x, sy, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height);
                    DXF_Rectangle(x, sy, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height, false, DXFParam0);

                    if (g_RCUnit[j, i].Text.Length > 0) {
                        SizeF = _g.MeasureString(g_RCUnit[j, i].Text, g_fntX);
                        ty = (int)(g_RCUnit[j, i].Height - SizeF.Height);
                        _g.DrawString(g_RCUnit[j, i].Text, g_fntX, g_Brush, x + 1, sy + ty + 1);
                        DXF_MLTEXT(g_RCUnit[j, i].Text, g_fntX, g_Brush, x + 5, sy + ty + 1, DXFParam);
                    }

                    if (g_RCUnit[j, i].RCTypeName.Length > 0) {
                        SizeF = _g.MeasureString(g_RCUnit[j, i].RCTypeName, g_fntX);
                        _g.DrawString(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, x + 1, sy);
                        DXF_MLTEXT(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, x + 5, sy + 3, DXFParam);
                    }
                }

                // オプション機器
                if (g_OptionUnits[i].Count > 0) {
                    for (int k = 0; k < g_OptionUnits[i].Count; k++) {

                        x = g_OptionUnits[i][k].Location.X;
                        int optiony = g_OptionUnits[i][k].Location.Y;

                        _g.DrawRectangle(Bluepen[0], x, optiony, g_OptionUnits[i][k].Width, g_OptionUnits[i][k].Height);
                        DXF_Rectangle(x, optiony, g_OptionUnits[i][k].Width, g_OptionUnits[i][k].Height, false, DXFParam0);

                        if (g_OptionUnits[i][k].Text.Length > 0) {
                            SizeF = _g.MeasureString(g_OptionUnits[i][k].Text, g_fntX);
                            ty = (int)(g_OptionUnits[i][k].Height - SizeF.Height);
                            _g.DrawString(g_OptionUnits[i][k].Text, g_fntX, g_Brush, x + 1, optiony + ty + 1);
                            DXF_MLTEXT(g_OptionUnits[i][k].Text, g_fntX, g_Brush, x + 5, optiony + ty + 1, DXFParam);
                        }

                        if (g_OptionUnits[i][k].OptnName.Length > 0) {
                            SizeF = _g.MeasureString(g_OptionUnits[i][k].OptnName, g_fntX);
                            _g.DrawString(g_OptionUnits[i][k].OptnName, g_fntX, g_Brush, x + 1, optiony);
                            DXF_MLTEXT(g_OptionUnits[i][k].OptnName, g_fntX, g_Brush, x + 5, optiony + 3, DXFParam);
                        }
                    }
                }
            }

            // Draws the unit-to-unit chain and, since the flag is true, each unit's remote lines.
            // It has an effect only when gi_SmlMLFlag is 2.
            draw_eachWiring_SmlML(new Pen(Color.Blue, 2f), true);
        }

        /// <summary>
        /// ＤＸＦの連番を採番する
        /// </summary>
        private long get_DXFSeqNo()
        {
            // Pre-increments, so each DXF entity gets a number one higher than the last, in call
            // order.
            gl_DXFSeqNo++;
            return gl_DXFSeqNo;
        }

        /// <summary>
        /// ＤＸＦ出力用パラメータの初期化
        /// </summary>
        private void init_DXFPara()
        {
            // Clears all four slots of each shared array. Without this, a two-point line would
            // keep the corners of an earlier rectangle in slots 2–3, and the colour in gs_Data[3]
            // would carry over into plain lines.
            for (int i = 0; i < 4; i++) {
                gd_PosX[i] = 0d;
                gd_PosY[i] = 0d;
                gs_Data[i] = "";
                gi_Param[i] = 0;
            }
        }

        /// <summary>
        /// ＤＸＦ出力（室外機の枠）
        /// </summary>
        private void DXF_Outdoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
        {
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            // Corners go top-left, top-right, bottom-right, bottom-left. For (10, 20) with size
            // 100×50 that gives (10,20), (110,20), (110,70) and (10,70), which become Y -20, -20,
            // -70 and -70 after the flip, since screen Y grows downward.
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            // Y座標は上下反転
            for (int i = 0; i < 4; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }

            // Entity code 1 with all-zero parameters: the frame carries only its four corners.
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 1, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// ＤＸＦ出力（配線）
        /// </summary>
        private void DXF_Wiring(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param, string ps_Color = "5")
        {
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            // Only slots 0 and 1 hold points; init_DXFPara leaves slots 2–3 at zero.
            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            // Copies exactly four values, so pi_param must have at least four elements.
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }
            // The colour string travels in gs_Data[3] and defaults to "5" when the caller gives
            // none.
            gs_Data[3] = ps_Color;

            // Entity code 3 marks a wiring line; the signal, dashed and coloured dashed variants
            // below differ only in code (8, 9, 20) and whether a colour is set.
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 3, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// ＤＸＦ出力（信号線）
        /// </summary>
        private void DXF_SignalLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param)
        {
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }

            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 8, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// ＤＸＦ出力（破線）
        /// </summary>
        private void DXF_DashLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param)
        {
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }

            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 9, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// ＤＸＦ出力（色付き破線）
        /// </summary>
        private void DXF_DashColorLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param, string ps_Color = "5")
        {
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }
            gs_Data[3] = ps_Color;

            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 20, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Only runs in mode 2. Every unit is chained to the unit directly below it, without
        /// checking groups; with pb_RCLine each unit's remote wiring is drawn first.
        /// </summary>
        public void draw_eachWiring_SmlML(Pen p_pen, bool pb_RCLine)
        {
            if (gi_SmlMLFlag != 2)
            {
                return;
            }

            int[] li_param = new int[4];
            // x is the right edge of the indoor boxes. Each link leaves and returns to this edge.
            int x = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int x2 = 0;
            int y = gi_BiasY + gi_RCBiasY;
            int y2, y3;

            // The loop runs over g_dtViwIndr.Count, so that count must match the g_IndrUnit and
            // g_RCUnit entries that draw_eachRCWire_ML reads.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (pb_RCLine == true)
                {
                    draw_eachRCWire_ML(i, p_pen);
                }

                // The last unit gets no downward link, but its remote lines are still drawn above.
                if (i < g_dtViwIndr.Count - 1)
                {
                    x2 = x + 4 + gi_LnBiasX;

                    // Each link has three segments that add up to exactly one PHeight. With y 50,
                    // PHeight 60 and LnBiasY 10: out to (x2, 60), down to (x2, 100), back to (x,
                    // 110), which is the next unit's start at 50 + 60.
                    y2 = y + gi_PHeight * i;
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x, y2, x2, y3);
                    DXF_Wiring(x, y2, x2, y3, li_param);
                    y2 = y3 + gi_PHeight - (gi_LnBiasY * 2);
                    _g.DrawLine(p_pen, x2, y3, x2, y2);
                    DXF_Wiring(x2, y3, x2, y2, li_param);
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x2, y2, x, y3);
                    DXF_Wiring(x2, y2, x, y3, li_param);
                }
            }
        }

        /// <summary>
        /// Draws the lines from a unit to its remotes. A first remote line is drawn only when that
        /// remote has a positive LineNos; the second remote is placed one remote width plus 10 px
        /// to the right of the first.
        /// </summary>
        public void draw_eachRCWire(int pi_idx, Pen p_pen)
        {
            int[] li_param = new int[4];
            // ix is the indoor unit's right edge. ix2 is the first remote's column: Pwidth minus
            // RCBiasX minus the remote width, then 20 px to the right.
            int ix = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int ix2 = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width + 20;
            int iy = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int iy2 = iy;

            // RC1
            if (g_IndrUnit[pi_idx].RcType[0] != 0 && g_RCUnit[0, pi_idx].LineNos > 0)
            {
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);

                // After the horizontal run, the second segment drops 20 px straight down at ix2.
                ix = ix2;
                iy2 = iy2 + 20;
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);
            }

            // RC2
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                // The second remote's column is one first-remote width plus 10 px past the first.
                // If the first line was drawn, this segment starts at the first column on the
                // unit's row and ends 20 px lower. Otherwise it runs level from the unit's edge.
                ix2 = ix2 + g_RCUnit[0, pi_idx].Width + 10;

                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);

                ix = ix2;
                iy2 = iy2 + 20;
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);
            }
        }

        /// <summary>
        /// ML remote wiring: a line to the first remote, and a vertical run down to the second.
        /// A unit without a first remote sets the -611 warning unless remotes may be left out.
        /// </summary>
        public void draw_eachRCWire_ML(int pi_idx, Pen p_pen)
        {
            int[] li_param = new int[4];
            // ix is the indoor box's right edge. ix2 is RCBiasX further right, and iy sits half a
            // first-remote height minus 2 px below the row top.
            int ix = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int ix2 = ix + gi_RCBiasX;
            int iy = gi_BiasY + gi_PHeight * pi_idx + g_RCUnit[0, pi_idx].Height / 2 - 2;
            int iy2 = iy;

            // RC1
            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);
            }
            else if (gi_SmlMLFlag != 2)
            {
                // Outside mode 2, a missing first remote sets gi_WrngErr to -611 unless
                // gb_NoRc_Permit is set. In mode 2 no warning is raised.
                if (!gb_NoRc_Permit)
                {
                    gi_WrngErr = -611;
                }
            }

            // RC2
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                // The drop runs 20 px left of ix2, from the first remote's line down to the second
                // remote's mid-height. With BiasY 20, PHeight 60, IndoorBoxSpace 20 and remote
                // height 30, row 0 goes from y 33 to 43, then right to ix2.
                ix = ix2 - 20;
                iy2 = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_IndoorBoxSpace - (g_RCUnit[1, pi_idx].Height / 2) - 2;

                // Vertical
                _g.DrawLine(p_pen, ix, iy, ix, iy2);
                DXF_Wiring(ix, iy, ix, iy2, li_param);

                iy = iy2;
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2, li_param);
            }
        }
    }
}
