using System;
using System.Collections.Generic;
using System.Drawing;
using Inst_Const;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        #region 配管長設定処理
        /// <summary>
        /// クリック位置の配管（二重配管を含む）に配管長を設定し、再描画する。
        /// </summary>
        /// <param name="pi_idx">室内機のindex</param>
        /// <param name="pi_PosX">画面で表示されている配管長のX</param>
        /// <param name="pi_PosY">画面で表示されている配管長のY</param>
        /// <param name="ps_Length">配管長</param>
        private void Set_IndoorPipeLength_V2(int pi_idx, int pi_PosX, int pi_PosY, string ps_Length)
        {
            // Top Y of unit pi_idx's band, since each unit takes gi_PHeight pixels. For example,
            // gi_BiasY 100, gi_PHeight 80 and pi_idx 2 give 260.
            int ll_BiasY = gi_BiasY + gi_PHeight * pi_idx;

            // A click hits a label when its X lies within -20..+20 of the label anchor X, and its
            // Y lies within -10..+15 of the anchor Y (the Y offsets are on the next line).
            int[] li_PosX = new int[2] { -20, 20 };
            int[] li_PosY = new int[2] { -10, 15 };

            // Set once a DX kit label has taken the length, so the previous-unit check and the
            // plain-pipe fallback further down are skipped.
            bool lb_KeyFlag = false;

            // An index equal to the array length means the click lies below the last unit's band.
            // There, only the previous unit's DX tag labels can be hit. The pi_idx > 0 guard keeps
            // the index pi_idx - 1 valid.
            if (pi_idx > 0 && (pi_idx == g_IndrUnit.Length))
            {
                //２重配管の座標
                if (DA.Get_DXKitKind(g_IndrUnit[pi_idx - 1].INDR_Model) == 2)
                {
                    // Band top of the previous unit. The click must fall in the first half of that
                    // band, where its tag labels sit.
                    ll_BiasY = gi_BiasY + gi_PHeight * (pi_idx - 1);
                    if (pi_PosY >= ll_BiasY && pi_PosY <= (ll_BiasY + gi_PHeight / 2))
                    {
                        for (int li_aa = 0; li_aa < g_IndrUnit[pi_idx - 1].DXposXY.Count; li_aa++)
                        {
                            // Positions 0 and 1 belong to the unit's own band, and only positions
                            // 2 and higher can be reached from the following row. This loop has no
                            // break, so every box that contains the click receives the length.
                            if (li_aa > 1)
                            {
                                if (pi_PosX >= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].X + li_PosX[0])
                                {
                                    if (pi_PosX <= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].X + li_PosX[1])
                                    {
                                        if (pi_PosY >= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].Y + li_PosY[0])
                                        {
                                            if (pi_PosY <= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].Y + li_PosY[1])
                                            {
                                                List<string> ls_KitPPLength;
                                                // Replaces the one entry at the hit position and
                                                // writes the list back through the property before
                                                // the repaint.
                                                ls_KitPPLength = g_IndrUnit[pi_idx - 1].PipeDXLength;
                                                ls_KitPPLength[li_aa] = ps_Length;
                                                g_IndrUnit[pi_idx - 1].PipeDXLength = ls_KitPPLength;
                                                // Repaints every DX label of that unit, not just the
                                                // edited one.
                                                disp_DXKitPPLength(pi_idx - 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (pi_idx >= 0 && (pi_idx < g_IndrUnit.Length))
            {
                //２重配管の座標オーバー
                if (DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == 2 && pi_PosY <= ll_BiasY && pi_PosY >= (ll_BiasY - gi_PHeight / 2))
                {
                    // Reached only when the click is in the half band just above this unit's own
                    // band top and the unit has a kind-2 DX kit. Only the unit's own positions 0
                    // and 1 are tested.
                    for (int li_aa = 0; li_aa < g_IndrUnit[pi_idx].DXposXY.Count; li_aa++)
                    {
                        if (li_aa < 2)
                        {
                            // Position 0 gets no left margin, so with anchor X 300 it accepts X
                            // 300..320. Position 1 accepts 280..320 around its own anchor. This
                            // matches disp_DXKitPPLength, which draws labels 0 and 1 to the right
                            // of the anchor.
                            int li_Bias = li_PosX[0];
                            if (li_aa == 0)
                            {
                                li_Bias = 0;
                            }
                            if (pi_PosX >= g_IndrUnit[pi_idx].DXposXY[li_aa].X + li_Bias)
                            {
                                if (pi_PosX <= g_IndrUnit[pi_idx].DXposXY[li_aa].X + li_PosX[1])
                                {
                                    if (pi_PosY >= g_IndrUnit[pi_idx].DXposXY[li_aa].Y + li_PosY[0])
                                    {
                                        if (pi_PosY <= g_IndrUnit[pi_idx].DXposXY[li_aa].Y + li_PosY[1])
                                        {
                                            List<string> ls_KitPPLength;
                                            ls_KitPPLength = g_IndrUnit[pi_idx].PipeDXLength;
                                            ls_KitPPLength[li_aa] = ps_Length;
                                            g_IndrUnit[pi_idx].PipeDXLength = ls_KitPPLength;
                                            disp_DXKitPPLength(pi_idx);
                                            // The flag stops the previous-unit check and the
                                            // plain-pipe fallback from also taking this length,
                                            // and the break keeps only the first matching
                                            // position.
                                            lb_KeyFlag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //２重配管のtag座標
                if (!lb_KeyFlag && pi_idx > 0)
                {
                    // When no own label matched, the click may sit on the previous unit's tag
                    // labels (positions 2 and up), in the first half of that unit's band. The same
                    // geometry is used as for the row below the last unit.
                    if (DA.Get_DXKitKind(g_IndrUnit[pi_idx - 1].INDR_Model) == 2)
                    {
                        ll_BiasY = gi_BiasY + gi_PHeight * (pi_idx - 1);
                        if (pi_PosY >= ll_BiasY && pi_PosY <= (ll_BiasY + gi_PHeight / 2))
                        {
                            for (int li_aa = 2; li_aa < g_IndrUnit[pi_idx - 1].DXposXY.Count; li_aa++)
                            {
                                if (li_aa > 1)
                                {
                                    if (pi_PosX >= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].X + li_PosX[0])
                                    {
                                        if (pi_PosX <= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].X + li_PosX[1])
                                        {
                                            if (pi_PosY >= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].Y + li_PosY[0])
                                            {
                                                if (pi_PosY <= g_IndrUnit[pi_idx - 1].DXposXY[li_aa].Y + li_PosY[1])
                                                {
                                                    List<string> ls_KitPPLength;
                                                    ls_KitPPLength = g_IndrUnit[pi_idx - 1].PipeDXLength;
                                                    ls_KitPPLength[li_aa] = ps_Length;
                                                    g_IndrUnit[pi_idx - 1].PipeDXLength = ls_KitPPLength;
                                                    disp_DXKitPPLength(pi_idx - 1);
                                                    lb_KeyFlag = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //２重配管でない場合
                if (!lb_KeyFlag)
                {
                    // Plain-pipe fallback. Any click right of PipePosXY.X - 50 belongs to the
                    // unit's own current pipe label; with PipePosXY.X 400, that is any X above
                    // 350. The value is stored only when Is_AvailablePipe(pi_idx, -1) is true, and
                    // the method returns in either case so level labels are not examined.
                    if (g_IndrUnit[pi_idx].PipePosXY.X - 50 < pi_PosX)
                    {
                        if (Is_AvailablePipe(pi_idx, -1))
                        {
                            g_IndrUnit[pi_idx].PipeDLngth = ps_Length;
                            disp_CurrentPPLength(pi_idx);
                        }
                        return;
                    }

                    // Otherwise the click is matched to a level label anchored at
                    // PipeDiameter[li_aa][0].X. It must lie from 50 left of the anchor to 10 right
                    // of it, and the first match wins. PipeDiameter and PipeCLength are indexed up
                    // to DanGrNo.Count - 1.
                    for (int li_aa = 0; li_aa < g_IndrUnit[pi_idx].DanGrNo.Count; li_aa++)
                    {
                        int ll_BiasX = g_IndrUnit[pi_idx].PipeDiameter[li_aa][0].X;
                        if (ll_BiasX - 50 <= pi_PosX && pi_PosX <= ll_BiasX + 10)
                        {
                            g_IndrUnit[pi_idx].PipeCLength[li_aa] = ps_Length;
                            disp_PCLength(pi_idx, li_aa);
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 配管長表示
        /// <summary>
        /// すべての配管長と２重配管の配管長を表示する。
        /// </summary>
        private void disp_AllPipePLength()
        {
            // Every disp_ helper draws on _g, so nothing is repainted before a graphics surface
            // exists.
            if (_g == null)
            {
                return;
            }

            //室外配管長表示
            string INDR_Copy;

            // The outdoor model name is looked up in the combine table to count the outdoor pipe
            // labels.
            INDR_Copy = Utils._dtRowOutdoor["Outdr_Model"].ToString();

            //第３系統を第4系統として追加する時対応
            int I;

            // A count of 3 is raised to 4, so the loop below visits indices 0..3. Counts 0, 1, 2
            // or 4 are used unchanged. disp_OudrPPLength still drops indices based on gi_OutdrNos.
            I = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(INDR_Copy).Rows.Count;
            if (I == 3)
            {
                I = 4;
            }

            for (int aa = 0; aa < I; aa++)
            {
                disp_OudrPPLength(aa);
            }

            // For each indoor unit on the view, the current pipe label is painted first, then
            // every level label, then any DX labels.
            for (int aa = 0; aa < g_dtViwIndr.Count; aa++)
            {
                //現行散水経
                disp_CurrentPPLength_Enable(aa);

                // The inclusive upper bound comes from getMaxMinDan for unit 0 and is shared by
                // all units. disp_PCLength skips a level that the unit's PipeDiameter list does
                // not reach.
                for (int bb = 0, loopTo = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count); bb <= loopTo; bb++)
                {
                    //集合配管
                    disp_PCLength(aa, bb);
                }

                // DX labels are painted only for units whose kit kind is 2, matching the hit test
                // in Set_IndoorPipeLength_V2.
                if (DA.Get_DXKitKind(g_IndrUnit[aa].INDR_Model) == 2)
                {
                    //２重配管
                    disp_DXKitPPLength(aa);
                }
            }
        }
        #endregion

        #region 現行散水経配管長の表示
        /// <summary>
        /// 現行散水経配管長の表示
        /// </summary>
        /// <param name="idx">室内機のインデックス</param>
        private void disp_CurrentPPLength(int idx)
        {
            // An empty string is kept when length mode is off, in which case only the blanking
            // below takes place.
            string ls_Length = "";

            // The old label is erased with a white box sized to the widest expected text,
            // Utils._ppLngth. The box ends at the anchor, shifted 2 pixels up and left, so any
            // earlier label is covered whatever its length.
            SizeF lf_Size = _g.MeasureString(Utils._ppLngth, g_fntX);
            int li_X = g_IndrUnit[idx].PipePosXY.X - (int)lf_Size.Width;
            int li_Y = g_IndrUnit[idx].PipePosXY.Y - (int)lf_Size.Height;
            _g.FillRectangle(g_WhiteBrush, li_X - 2, li_Y - 2, (int)lf_Size.Width, (int)lf_Size.Height);

            //配管長モードがある場合
            if (gb_PlngthMode)
            {
                // In VRF report mode, CnvertActLemgth converts the value. Otherwise, when the
                // Length preference is 0, the value is reformatted with the pattern from
                // formatDegit. A stored value is rewritten only in these two cases.
                ls_Length = g_IndrUnit[idx].PipeDLngth;

                if (gb_ReportVRF)
                {
                    ls_Length = uc.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length));
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                {
                    string ls_EstmDigit = uc.formatDegit(enm_Preference.enm_Length, 0);
                    ls_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length).ToString(ls_EstmDigit);
                }

                // The unit text is chosen by the same Length preference. int.Parse throws a
                // FormatException if that preference text is not an integer.
                ls_Length = ls_Length + Utils.getUnitDescription((int)enm_Preference.enm_Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())); //Ver1.9.4.8

                // The text is measured again so the actual string, not the sample, ends at the
                // anchor. A width of 40 with anchor X 400 puts the text at X 358 after the -2
                // shift.
                lf_Size = _g.MeasureString(ls_Length, g_fntX);
                li_X = g_IndrUnit[idx].PipePosXY.X - (int)lf_Size.Width;
                li_Y = g_IndrUnit[idx].PipePosXY.Y - (int)lf_Size.Height;

                //現行散水経配管長表示
                _g.DrawString(ls_Length, g_fntX, g_PlngthBrush, li_X - 2, li_Y - 2);

                // The same string and position go to the DXF export with g_Brush, so the screen
                // and the file show the same label.
                DXF_MLTEXT(ls_Length, g_fntX, g_Brush, li_X - 2, li_Y - 2);
            }
        }

        /// <summary>
        /// Same as disp_CurrentPPLength, except that in the V2 series the text is not drawn when
        /// Is_AvailablePipe(idx, -1) is false; the box is still blanked. disp_AllPipePLength uses
        /// this version, while Set_IndoorPipeLength_V2 uses the plain one after its own
        /// availability check.
        /// </summary>
        private void disp_CurrentPPLength_Enable(int idx)
        {
            string ls_Length = "";

            //最大値の入力Box座標位置で初期化
            SizeF lf_Size = _g.MeasureString(Utils._ppLngth, g_fntX);
            int li_X = g_IndrUnit[idx].PipePosXY.X - (int)(lf_Size.Width);
            int li_Y = g_IndrUnit[idx].PipePosXY.Y - (int)(lf_Size.Height);
            _g.FillRectangle(g_WhiteBrush, li_X - 2, li_Y - 2, (int)(lf_Size.Width), (int)(lf_Size.Height));

            if (gb_PlngthMode == true)
            {
                ls_Length = g_IndrUnit[idx].PipeDLngth;

                if (gb_ReportVRF)
                {
                    ls_Length = uc.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length));
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                {
                    string ls_EstmDigit = uc.formatDegit(enm_Preference.enm_Length, 0);
                    ls_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length).ToString(ls_EstmDigit);
                }

                ls_Length = ls_Length + Utils.getUnitDescription((int)enm_Preference.enm_Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())); //Ver1.9.4.8

                lf_Size = _g.MeasureString(ls_Length, g_fntX);
                li_X = g_IndrUnit[idx].PipePosXY.X - (int)(lf_Size.Width);
                li_Y = g_IndrUnit[idx].PipePosXY.Y - (int)(lf_Size.Height);

                //管長なしは配管なしで表示
                bool lb_Flag = true;
                // In series other than V2, the text is drawn whether or not the pipe is available.
                if (Utils._Series == enm_Series.V2.ToString() && Is_AvailablePipe(idx, -1) == false) lb_Flag = false;

                if (lb_Flag == true)
                {
                    _g.DrawString(ls_Length, g_fntX, g_PlngthBrush, li_X - 2, li_Y - 2); //現行散水経配管長表示

                    DXF_MLTEXT(ls_Length, g_fntX, g_Brush, li_X - 2, li_Y - 2);
                }
            }
        }
        #endregion

        #region 各系統配管長の表示
        /// <summary>
        /// 各系統配管長の表示
        /// </summary>
        /// <param name="idx">室内機のインデックス</param>
        /// <param name="dan">各段</param>
        private void disp_PCLength(int idx, int dan)
        {
            // Only levels that have a diameter anchor are handled. An anchor X of 0 or less is
            // treated as no label position, so nothing is erased or drawn.
            if (g_IndrUnit[idx].PipeDiameter.Count > dan)
            {
                if (g_IndrUnit[idx].PipeDiameter[dan][0].X <= 0)
                {
                    return;
                }
                string ls_Length = "";

                //最大値の入力Box座標位置で初期化
                SizeF lf_Size = _g.MeasureString(Utils._ppLngth, g_fntX);
                int li_X = g_IndrUnit[idx].PipeDiameter[dan][0].X - (int)(lf_Size.Width);
                int li_Y = g_IndrUnit[idx].PipeDiameter[dan][0].Y - (int)(lf_Size.Height);
                _g.FillRectangle(g_WhiteBrush, li_X - 2, li_Y - 2, (int)(lf_Size.Width), (int)(lf_Size.Height));

                if (gb_PlngthMode == true)
                {
                    // PipeCLength holds one length string per level, written by
                    // Set_IndoorPipeLength_V2 for the level whose anchor was clicked.
                    ls_Length = g_IndrUnit[idx].PipeCLength[dan];

                    if (gb_ReportVRF)
                    {
                        ls_Length = uc.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length));
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                    {
                        string ls_EstmDigit = uc.formatDegit(enm_Preference.enm_Length, 0);
                        ls_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length).ToString(ls_EstmDigit);
                    }

                    ls_Length = ls_Length + Utils.getUnitDescription((int)enm_Preference.enm_Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())); //Ver1.9.4.8

                    lf_Size = _g.MeasureString(ls_Length, g_fntX);
                    li_X = g_IndrUnit[idx].PipeDiameter[dan][0].X - (int)(lf_Size.Width);
                    li_Y = g_IndrUnit[idx].PipeDiameter[dan][0].Y - (int)(lf_Size.Height);
                    _g.DrawString(ls_Length, g_fntX, g_PlngthBrush, li_X - 2, li_Y - 2);

                    DXF_MLTEXT(ls_Length, g_fntX, g_Brush, li_X - 2, li_Y - 2);
                }
            }
        }
        #endregion

        #region 室外側配管長の表示
        /// <summary>
        /// 室外側配管長の表示
        /// </summary>
        /// <param name="pi_idx">室外機のインデックス</param>
        private void disp_OudrPPLength(int pi_idx)
        {
            // With a single outdoor unit no outdoor label exists. With two units, only indices 0
            // and 1 are labelled. With more, every index the caller passes is drawn, so g_OutrPPos
            // and g_outdrPLength must hold that many entries.
            if (gi_OutdrNos == 1)
            {
                return;
            }
            if (gi_OutdrNos == 2 && pi_idx > 1)
            {
                return;
            }

            string ls_Length = "";
            //最大値の入力Box座標位置で初期化
            SizeF lf_Size = _g.MeasureString(Utils._ppLngth, g_fntX);
            int li_X = g_OutrPPos[pi_idx].X - (int)(lf_Size.Width);
            int li_Y = g_OutrPPos[pi_idx].Y - (int)(lf_Size.Height);
            // Unlike the indoor labels, the box and the text here keep the anchor Y minus the text
            // height and are not shifted up by 2.
            _g.FillRectangle(g_WhiteBrush, li_X - 2, li_Y, (int)(lf_Size.Width), (int)(lf_Size.Height));

            if (gb_PlngthMode)
            {
                // The text is drawn only when more than one outdoor unit exists.
                if (gi_OutdrNos > 1)
                {
                    if (gi_OutdrNos == 2 && pi_idx > 1)
                    {
                        return;
                    }
                    // g_outdrPLength holds the stored outdoor length strings, one per outdoor
                    // index.
                    ls_Length = g_outdrPLength[pi_idx];
                    if (gb_ReportVRF)
                    {
                        ls_Length = uc.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length));
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                    {
                        string ls_EstmDigit = uc.formatDegit(enm_Preference.enm_Length, 0);
                        ls_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length).ToString(ls_EstmDigit);
                    }

                    ls_Length = ls_Length + Utils.getUnitDescription((int)enm_Preference.enm_Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())); //Ver1.9.4.8

                    lf_Size = _g.MeasureString(ls_Length, g_fntX);
                    li_X = g_OutrPPos[pi_idx].X - (int)(lf_Size.Width);
                    li_Y = g_OutrPPos[pi_idx].Y - (int)(lf_Size.Height);
                    _g.DrawString(ls_Length, g_fntX, g_PlngthBrush, li_X - 2, li_Y);

                    DXF_MLTEXT(ls_Length, g_fntX, g_Brush, li_X - 2, li_Y);
                }
            }
        }
        #endregion

        #region 二重配管長の表示
        /// <summary>
        /// 二重配管長の表示
        /// </summary>
        /// <param name="idx">室内機のインデックス</param>
        private void disp_DXKitPPLength(int idx)
        {
            int li_BiasX = 0;
            int li_BiasY = 0;
            // Box size for every DX label, measured from the widest expected text.
            SizeF lf_Size = _g.MeasureString(Utils._ppLngth, g_fntX);
            string ls_Length = "";

            //０番、１番、３番はBoxx右
            //２番はBoxx左
            for (int li_aa = 0; li_aa < g_IndrUnit[idx].DXposXY.Count; li_aa++)
            {
                // Labels 0, 1 and 3 extend right of their anchor, and label 2 extends left, so its
                // box starts one box width before the anchor X.
                switch (li_aa)
                {
                    case 0:
                    case 1:
                    case 3:
                        li_BiasX = g_IndrUnit[idx].DXposXY[li_aa].X;
                        li_BiasY = g_IndrUnit[idx].DXposXY[li_aa].Y;
                        break;
                    case 2:
                        li_BiasX = g_IndrUnit[idx].DXposXY[li_aa].X - (int)(lf_Size.Width);
                        li_BiasY = g_IndrUnit[idx].DXposXY[li_aa].Y;
                        break;
                }
                // The blanking box is drawn 2 pixels above the anchor Y, while the text below is
                // drawn at the anchor Y itself.
                _g.FillRectangle(g_WhiteBrush, li_BiasX, li_BiasY - 2, (int)(lf_Size.Width), (int)(lf_Size.Height));
            }

            // Values are drawn only in length mode and when g_DrawMode is 0; in any other draw
            // mode the labels stay blank.
            if (gb_PlngthMode && g_DrawMode == 0)
            {
                //配管長数値の入力
                for (int li_aa = 0; li_aa < g_IndrUnit[idx].PipeDXLength.Count; li_aa++)
                {
                    // The loop runs over PipeDXLength and reads DXposXY at the same index, so both
                    // lists are expected to have matching positions.
                    ls_Length = g_IndrUnit[idx].PipeDXLength[li_aa];

                    // Unlike the other label methods, no CnvertActLemgth conversion is applied in
                    // VRF report mode; the stored text is shown with only the unit appended.
                    if (!gb_ReportVRF)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                        {
                            string ls_EstmDigit = uc.formatDegit(enm_Preference.enm_Length, 0);
                            ls_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Length).ToString(ls_EstmDigit);
                        }
                    }

                    ls_Length = ls_Length + Utils.getUnitDescription((int)enm_Preference.enm_Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())); //Ver1.9.4.8

                    // Measured again so that label 2 ends exactly at its anchor with its real
                    // width.
                    lf_Size = _g.MeasureString(ls_Length, g_fntX);
                    //０番、１番、３番はBoxx右
                    //２番はBoxx左
                    switch (li_aa)
                    {
                        case 0:
                        case 1:
                        case 3:
                            li_BiasX = g_IndrUnit[idx].DXposXY[li_aa].X;
                            li_BiasY = g_IndrUnit[idx].DXposXY[li_aa].Y;
                            break;
                        case 2:
                            li_BiasX = g_IndrUnit[idx].DXposXY[li_aa].X - (int)(lf_Size.Width);
                            li_BiasY = g_IndrUnit[idx].DXposXY[li_aa].Y;
                            break;
                    }
                    _g.DrawString(ls_Length, g_fntX, g_PlngthBrush, li_BiasX, li_BiasY);

                    DXF_MLTEXT(ls_Length, g_fntX, g_Brush, li_BiasX, li_BiasY);
                }
            }
        }
        #endregion

        #region 散水経モードにより配管処理呼び出し

        /// <summary>
        /// HeaderがつなげられくHeader箇所がつなげられる時の散水経処置（S_O_本設散水経用）
        /// </summary>
        /// <returns>配管定義結果　true:成功  false:失敗</returns>
        public bool Engine_Header()
        {
            // Records the running engine: 2 here and in Engine_Header_Rb, 0 in Engine_Combine.
            g_Engine = 2;
            bool lb_Flag = false;
            //室内機ノードが１つでもクリックとコネックトクリックがされなかった場合
            if (IsContinuasClicked_Indoor() == false)
            {
                // A failed click check resets the selection and returns before any DX kit unit is
                // removed.
                Reset_Applicable_Indoor();
                return false;
            }

            //すでにある２重配管をはづす
            Delete_DXKitUnit();

            // This is the unit handed to the after-treatment. It stays g_AplFstIndrUnit on every
            // path of this method.
            IndoorPipeUnit GrFstIndr = g_AplFstIndrUnit;
            int li_IndrNos = Serch_Applicable_IndoorNos();
            // A header is tried only when there are more than 2 real units, fewer than 9 units are
            // selected, and the selected range contains no header and no DX double pipe.
            if (Serch_Real_IndoorNos() > 2 && li_IndrNos < 9 && !HasHeader(g_AplFstIndrUnit, li_IndrNos) && !HasDXDouble(g_AplFstIndrUnit, li_IndrNos))
            {
                IndoorPipeUnit MatchIndr = new IndoorPipeUnit(g_DrawMode, false);
                // isSameDan fills MatchIndr through ref. Only its boolean result is used here.
                if (isSameDan(0, ref MatchIndr))
                {
                    GrFstIndr = g_AplFstIndrUnit;

                    //同じ段で室内機か判断
                    if (isSameDanGr(g_AplFstIndrUnit, li_IndrNos, true))
                    {
                        // These are the highest level indices of the first and last selected
                        // units, used to find the first and last members of the groups they belong
                        // to at that level.
                        int li_FstDan = g_AplFstIndrUnit.DanGrNo.Count - 1;
                        int li_LastDan = g_AplLastIndrUnit.DanGrNo.Count - 1;
                        IndoorPipeUnit GrFstIdr = Get_FstIndoor(g_AplFstIndrUnit.DanGrNo[li_FstDan], li_FstDan);
                        IndoorPipeUnit GrLastIdr = Get_GrLastIndoor(li_LastDan, g_AplLastIndrUnit.DanGrNo[li_LastDan], g_AplLastIndrUnit);

                        // A header is added only when the last selected unit's FutureFlag is 0.
                        // Otherwise lb_Flag stays false and the DX kit units are re-added.
                        if ((g_AplLastIndrUnit.FutureFlag == 0))
                        {
                            // The selection covers exactly one whole group at that level.
                            if ((GrFstIdr.index == g_AplFstIndrUnit.index) && (GrLastIdr.index == g_AplLastIndrUnit.index))
                            {
                                // With a single level, the check and the header span
                                // g_dtViwIndr.Count units from the group's first unit, on a new
                                // level. With several levels, only the selected units get the
                                // header, on their current level.
                                if (g_AplFstIndrUnit.DanGrNo.Count == 1)
                                {
                                    lb_Flag = AbleAddHeader(GrFstIdr, g_dtViwIndr.Count);            //接続可能かどうか確認（接続可能モデル）
                                    if (lb_Flag)
                                    {
                                        //接続可能で、Header追加処理
                                        AddHeader(GrFstIdr, g_dtViwIndr.Count, true, 0);                 //HEADER情報の算出
                                    }
                                }
                                else
                                {
                                    lb_Flag = AbleAddHeader(g_AplFstIndrUnit, li_IndrNos);             //接続可能かどうか確認（接続可能モデル）
                                    if (lb_Flag)
                                    {
                                        //接続可能で、Header追加処理
                                        AddHeader(g_AplFstIndrUnit, li_IndrNos, false, 0);                  //HEADER情報の算出
                                    }
                                }
                            }
                            else
                            {
                                // The selection is only part of a group, so the selected units get
                                // the header on a new level of their own.
                                lb_Flag = AbleAddHeader(g_AplFstIndrUnit, li_IndrNos);                //接続可能かどうか確認（接続可能モデル）
                                if (lb_Flag)
                                {
                                    //接続可能で、Header追加処理
                                    AddHeader(g_AplFstIndrUnit, li_IndrNos, true, 0);                     //HEADER情報の算出
                                }
                            }
                        }
                    }
                }
            }

            // After a successful header, the after-treatment runs before the treatment, both from
            // GrFstIndr. The Hr variants are used when gi_HrFlag is 1.
            if (lb_Flag)
            {
                if (gi_HrFlag == 1)
                {
                    Engine_AfterTreatment_Hr(GrFstIndr);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(GrFstIndr);
                    Engine_Treatment(true);
                }
            }
            else
            {
                // On any failure, Add_DXKitUnit is called after the Delete_DXKitUnit call above.
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return lb_Flag;
        }

        /// <summary>
        /// HeaderがつなげられくHeader箇所がつなげられる時の散水経処置（RB管散水経用）
        /// 本管部品用を優先で見つかる。見つかなかったら、RB管部品で探し、自動的で作る
        /// </summary>
        /// <returns>配管定義結果　true:成功  false:失敗</returns>
        public bool Engine_Header_Rb()
        {

            g_Engine = 2;
            bool lb_Flag = false;
            // Out value from IsContinuasClicked_Rb. Nothing below reads it.
            int li_Pos = 0;
            //室内機ノードが１つでもクリックとコネックトクリックがされなかった場合
            if (IsContinuasClicked_Rb(out li_Pos) == false)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            //すでにある２重配管をはづす
            Delete_DXKitUnit();

            IndoorPipeUnit GrFstIndr = g_AplFstIndrUnit;
            int li_Position;
            // li_Klass is the number of applicable units. The header path is taken only when
            // li_Position comes back as 0; otherwise lb_Flag stays false and no error index is
            // stored.
            int li_Klass = Serch_Applicable_dittoRbNos(0, out li_Position);
            if (li_Position == 0)
            {
                // Each failed check stores its own value in Utils._errorIndex: 586 for the unit
                // counts, 585 for an existing header, 587 when isSameAblRbDan2 fails, 615 when
                // IsConnectHeaderRb fails, and 588 when AbleAddHeader rejects the sum.
                if (Serch_RealIndr_dittoRbNos() > 2 && li_Klass < 9)
                {
                    //すでにあったHeaderの前にトラップを取り付けることを防ぐ
                    if ((!HasHeader(g_AplFstIndrUnit, li_Klass)))
                    {
                        RBPipeUnit NozzleUnit;
                        if (isSameAblRbDan2(g_AplFstIndrUnit.index, li_Klass, out NozzleUnit))
                        {
                            GrFstIndr = g_AplFstIndrUnit;
                            int li_FstIdx = g_AplFstIndrUnit.index;
                            // RB CurrentDan is one past the level in use, so subtracting 1 gives
                            // the index into DanGrNo.
                            int li_RbFstDan = g_RbUnit[li_FstIdx].CurrentDan - 1;
                            int li_FstGroupNo = g_AplFstIndrUnit.DanGrNo[li_RbFstDan];
                            IndoorPipeUnit GrFstIdr = Get_FstIndoor(li_FstGroupNo, li_RbFstDan);
                            int li_LastIdx = g_AplLastIndrUnit.index;
                            int li_RbLastDan = g_RbUnit[li_LastIdx].CurrentDan - 1;
                            int li_LastGroupNo = g_AplLastIndrUnit.DanGrNo[li_RbFstDan];
                            IndoorPipeUnit GrLastIdr = Get_GrLastIndoor(li_LastGroupNo, li_RbLastDan);


                            //定義した
                            if (IsConnectHeaderRb(g_AplFstIndrUnit.index, g_AplLastIndrUnit.index - g_AplFstIndrUnit.index + 1, 0))
                            {
                                // IsConnectHeaderRb receives the first index and the unit count,
                                // last - first + 1; first 3 and last 6 give 4. A nonzero
                                // FutureFlag leaves lb_Flag false without setting an error index.
                                if ((g_AplLastIndrUnit.FutureFlag == 0))
                                {
                                    if ((GrFstIdr.index == g_AplFstIndrUnit.index) && (GrLastIdr.index == g_AplLastIndrUnit.index))
                                    {
                                        //Header接続エラー処置
                                        if (g_AplFstIndrUnit.DanGrNo.Count == 1)
                                        {
                                            // Same choice as in Engine_Header, but AddHeader gets
                                            // pi_Rbpos 1 so the levels come from g_RbUnit. Here
                                            // both whole-group cases keep the current level.
                                            lb_Flag = AbleAddHeader(GrFstIdr, g_dtViwIndr.Count);            //接続可能かどうか確認（接続可能モデル）
                                            if (lb_Flag)
                                            {
                                                //接続可能で、Header追加処理
                                                AddHeader(GrFstIdr, g_dtViwIndr.Count, false, 1);                 //HEADER情報の算出
                                            }
                                        }
                                        else
                                        {
                                            lb_Flag = AbleAddHeader(g_AplFstIndrUnit, li_Klass);             //接続可能かどうか確認（接続可能モデル）
                                            if (lb_Flag)
                                            {
                                                //接続可能で、Header追加処理
                                                AddHeader(g_AplFstIndrUnit, li_Klass, false, 1);                  //HEADER情報の算出
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lb_Flag = AbleAddHeader(g_AplFstIndrUnit, li_Klass);                //接続可能かどうか確認（接続可能モデル）
                                        if (lb_Flag)
                                        {
                                            //接続可能で、Header追加処理
                                            AddHeader(g_AplFstIndrUnit, li_Klass, true, 1);                     //HEADER情報の算出
                                        }
                                    }
                                    if (!lb_Flag)
                                    {
                                        Utils._errorIndex = 588;
                                    }
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 615;
                            }
                        }
                        else
                        {
                            Utils._errorIndex = 587;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585;
                    }
                }
                else
                {
                    Utils._errorIndex = 586;
                }
            }


            if (lb_Flag)
            {
                if (gi_HrFlag == 1)
                {
                    // Only the Hr path runs tratRbDanUpper, and it runs before the Hr treatments.
                    tratRbDanUpper();
                    Engine_AfterTreatment_Hr(GrFstIndr);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(GrFstIndr);
                    Engine_Treatment(true);
                }
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return lb_Flag;
        }

        /// <summary>
        /// 可能な配管長かどうかのチェックを行う。
        /// Header処理を行えるかのチェック
        /// </summary>
        /// <param name="p_FstIndrUnit">室内機グループ点線の起始</param>
        /// <param name="pi_Nos">対象の室内機台数</param>
        /// <returns>結果　true:チェックOK  false:チェックNG</returns>
        private bool AbleAddHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            // A header fits when get_HeaderModel finds a model for the summed capacity codes. The
            // result "@@@" makes the check fail.
            bool lb_Flag = true;
            // A header needs 1 part for up to 6 units and 2 parts for 7 or more. With 7 units of
            // code 2.8, li_Cnt is 2 and the sum is 19.6.
            int li_Cnt = 1;
            if (pi_Nos > 6)
            {
                li_Cnt = 2;
            }

            double ld_ModelCD = 0;

            // Units from p_FstIndrUnit.index to index + pi_Nos - 1 are summed. That range has to
            // lie within g_IndrUnit.
            for (int aa = p_FstIndrUnit.index, loopTo = (p_FstIndrUnit.index + pi_Nos) - 1; aa <= loopTo; aa++)
            {
                ld_ModelCD = ld_ModelCD + g_IndrUnit[aa].INDR_ModelCD;
            }

            if (CM.get_HeaderModel(li_Cnt, ld_ModelCD) == "@@@")
            {
                lb_Flag = false;
                return lb_Flag;
            }
            return lb_Flag;
        }

        /// <summary>
        /// Headerを追加する
        /// </summary>
        /// <param name="p_FstIndrUnit">室内機グループ点線の起始</param>
        /// <param name="pi_Nos">対象の室内機台数</param>
        /// <param name="pb_DanFlg">true:新しい段にHeaderを追加 false:現在の段にHeaderを設定</param>
        /// <param name="pi_Rbpos">1:RB管の段を使用</param>
        private void AddHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos, bool pb_DanFlg, int pi_Rbpos)
        {
            // Group numbers are stored 1-based as the first unit's index plus 1, so a group
            // starting at index 4 is numbered 5.
            int li_No = p_FstIndrUnit.index + 1;
            int li_Cnt = 1;
            if (pi_Nos > 6)
            {
                li_Cnt = 2;
            }

            int j;
            for (int aa = p_FstIndrUnit.index, loopTo = (p_FstIndrUnit.index + pi_Nos) - 1; aa <= loopTo; aa++)
            {
                // On a new level with RB mode, the number is inserted at the RB unit's CurrentDan,
                // the header sits there, and the RB CurrentDan moves up by 1. Without RB mode, the
                // number is appended as a new top level.
                if (pb_DanFlg == true)
                {
                    if (pi_Rbpos == 1)
                    {
                        g_IndrUnit[aa].InsertDanGrNo(g_RbUnit[aa].CurrentDan, li_No);
                        g_IndrUnit[aa].HeaderDan = g_RbUnit[aa].CurrentDan;
                        g_RbUnit[aa].CurrentDan = g_RbUnit[aa].CurrentDan + 1;
                    }
                    else
                    {
                        g_IndrUnit[aa].DanGrNo.Add(li_No);
                        g_IndrUnit[aa].HeaderDan = g_IndrUnit[aa].DanGrNo.Count - 1;
                    }
                    // In both new-level modes, CurrentDan points at the last level in the list
                    // after the change.
                    g_IndrUnit[aa].CurrentDan = g_IndrUnit[aa].DanGrNo.Count - 1;
                }
                else
                {
                    // On the current level, the header goes on the unit's CurrentDan, or on the RB
                    // level in use (RB CurrentDan - 1) in RB mode.
                    j = g_IndrUnit[aa].CurrentDan;
                    if (pi_Rbpos == 1)
                    {
                        j = g_RbUnit[aa].CurrentDan - 1;
                    }
                    g_IndrUnit[aa].HeaderDan = j;
                }
                // The 1 or 2 part count is stored on every unit in the range, whichever level mode
                // was used.
                g_IndrUnit[aa].HdrInfo = li_Cnt;
            }
        }

        /// <summary>
        /// 集合管用
        /// </summary>
        /// <returns></returns>
        public bool Engine_Combine()
        {
            // Combine starts as a failure; each branch below sets lb_Flag true only after it has
            // rewritten the levels.
            g_Engine = 0;
            bool lb_Flag = false;
            //室内機ノードが１つでもクリックとコネックトクリックがされなかった場合
            if (IsContinuasClicked_Indoor() == false)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            //すでにある２重配管をはづす
            Delete_DXKitUnit();

            IndoorPipeUnit GrFstIndr = g_AplFstIndrUnit;
            int li_IndrNos = Serch_Applicable_IndoorNos();
            // Combining needs at least 2 selected units and no more than 2 levels in the range. It
            // also needs the same RB connection, no header, the check from isCurrentM1DanGr, fewer
            // than 3 kinds of group number, and a false result from
            // IsClicked_avairable_IndoorUnit(1).
            if (li_IndrNos > 1 && !IsClicked_avairable_IndoorUnit(1) && !IsMore2Dan(g_AplFstIndrUnit, li_IndrNos) &&
                IsSameRbConnect(g_AplFstIndrUnit.index, li_IndrNos) && (!HasHeader(g_AplFstIndrUnit, li_IndrNos)) &&
                isCurrentM1DanGr(g_AplFstIndrUnit, li_IndrNos) && GrNoKindNos(g_AplFstIndrUnit, li_IndrNos) < 3)
            {
                //続けられる室内機かどうか判断
                IndoorPipeUnit MatchIndr = new IndoorPipeUnit(g_DrawMode, false);
                if (isSameDan(0, ref MatchIndr))
                {
                    GrFstIndr = g_AplFstIndrUnit;

                    //同じ段で室内機か判断
                    if (isSameDanGr(g_AplFstIndrUnit, li_IndrNos, true))
                    {
                        // The first selected unit's group at its current level is followed to its
                        // last member. If that member is the last selected unit, all selected
                        // units already form one group and nothing is combined.
                        IndoorPipeUnit FstGrLast = Get_GrLastIndoor(g_AplFstIndrUnit.CurrentDan, g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.CurrentDan], g_AplFstIndrUnit);

                        int li_LastIdx = g_AplLastIndrUnit.index;
                        //室内機の台数１台で集合管を試みた場合
                        if (FstGrLast.index == li_LastIdx)
                        {
                            lb_Flag = false;
                        }
                        else
                        {
                            // Each selected unit moves up one level and gets the 1-based group
                            // number first index + 1; a range starting at index 2 becomes group 3.
                            for (int ii = g_AplFstIndrUnit.index; ii <= li_LastIdx; ii++)
                            {
                                g_IndrUnit[ii].CurrentDan = g_IndrUnit[ii].CurrentDan + 1;
                                g_IndrUnit[ii].addDanGrNo = g_AplFstIndrUnit.index + 1;
                            }
                            lb_Flag = true;
                        }
                    }
                    //配管系統が違う場合
                    else if (gi_HrFlag == 0)
                    {
                        // Joining different groups is done only when gi_HrFlag is 0. The last
                        // selected unit's group is followed to its last member first.
                        IndoorPipeUnit LastGrLast = Get_GrLastIndoor(g_AplLastIndrUnit.CurrentDan, g_AplLastIndrUnit.DanGrNo[g_AplLastIndrUnit.CurrentDan], g_AplLastIndrUnit);

                        // Units before the last selected one take the first unit's current level.
                        // The last selected unit keeps its own levels.
                        for (int li_aa = g_AplFstIndrUnit.index, loopTo1 = g_AplLastIndrUnit.index - 1; li_aa <= loopTo1; li_aa++)
                        {
                            g_IndrUnit[li_aa].CurrentDan = g_AplFstIndrUnit.CurrentDan;
                            // Each unit in the range gets its own copy of the first unit's DanGrNo
                            // list, so later edits through one unit stay with that unit.
                            g_IndrUnit[li_aa].DanGrNo = new List<int>(g_AplFstIndrUnit.DanGrNo);
                        }

                        // Units after the last selected one, up to the end of its old group, split
                        // into a new group numbered by its own first member. For last index 5,
                        // units 6 and 7 get 7.
                        if (LastGrLast.index != g_AplLastIndrUnit.index)
                        {
                            for (int li_bb = g_AplLastIndrUnit.index + 1; li_bb <= LastGrLast.index; li_bb++)
                            {
                                g_IndrUnit[li_bb].DanGrNo[g_AplLastIndrUnit.CurrentDan] = (g_AplLastIndrUnit.index + 1) + 1;
                            }
                        }
                        lb_Flag = true;
                    }
                }
                //配管形状の形式ノズル径違い
                else if (isSameNozzle(g_AplFstIndrUnit, li_IndrNos))
                {
                    // isSameDan failed but the nozzle check passed, so the unit filled in by
                    // isSameDan drives the change. The original numbers are kept for comparison
                    // and a second copy is rewritten.
                    GrFstIndr = MatchIndr;
                    List<int> ls_DanGrNo = new List<int>();
                    List<int> ls_NewDanGrNo = new List<int>();
                    ls_DanGrNo.AddRange(MatchIndr.DanGrNo);
                    ls_NewDanGrNo.AddRange(MatchIndr.DanGrNo);

                    // When the first selected unit sits on a lower level than MatchIndr, any group
                    // number above first index + 1 is lowered to it. With first index 3, [1, 4, 6]
                    // becomes [1, 4, 4].
                    if (g_AplFstIndrUnit.CurrentDan < MatchIndr.CurrentDan)
                    {
                        //開始レベルより大きいレべルの集合番号を補正
                        for (int li_aa = 0; li_aa < ls_DanGrNo.Count; li_aa++)
                        {
                            if (ls_DanGrNo[li_aa] > g_AplFstIndrUnit.index + 1)
                            {
                                ls_NewDanGrNo[li_aa] = g_AplFstIndrUnit.index + 1;
                            }
                        }

                        //2段配管の最後indexを算出//Find GrFstIndr lowest node
                        IndoorPipeUnit FstGrLast = Get_GrLastIndoor(g_AplLastIndrUnit.CurrentDan, g_AplLastIndrUnit.DanGrNo[g_AplLastIndrUnit.CurrentDan], g_AplLastIndrUnit);

                        // Levels are corrected only when the last selected unit has more than one
                        // level. The range runs to the end of its level-1 group.
                        if (g_AplLastIndrUnit.DanGrNo.Count > 1)
                        {
                            IndoorPipeUnit LastGrLast = Get_GrLastIndoor(1, g_AplLastIndrUnit.DanGrNo[1], g_AplLastIndrUnit);

                            for (int aa = g_AplFstIndrUnit.index; aa <= LastGrLast.index; aa++)
                            {
                                // Units up to the end of the last selected unit's current group
                                // either rise to MatchIndr's top level with their own copy of the
                                // new numbers, or have only their top-level number replaced.
                                if (aa <= FstGrLast.index)
                                {
                                    if (g_IndrUnit[aa].CurrentDan < ls_DanGrNo.Count - 1)
                                    {
                                        g_IndrUnit[aa].CurrentDan = ls_DanGrNo.Count - 1;
                                        List<int> ls_NewDanGrNoebugger = new List<int>();
                                        ls_NewDanGrNoebugger.AddRange(ls_NewDanGrNo);
                                        g_IndrUnit[aa].DanGrNo = ls_NewDanGrNoebugger;
                                    }
                                    else
                                    {
                                        g_IndrUnit[aa].DanGrNo[ls_DanGrNo.Count - 1] = ls_NewDanGrNo[ls_DanGrNo.Count - 1];
                                    }
                                }
                                else
                                {
                                    //段によって配管集合位置を補正.
                                    for (int bb = 1; bb < ls_DanGrNo.Count; bb++)
                                    {
                                        // Units further right get a new number only on levels
                                        // where their old number equals MatchIndr's old one.
                                        // Levels missing in a unit's list are skipped.
                                        if (g_IndrUnit[aa].DanGrNo.Count > bb)
                                        {
                                            if (ls_DanGrNo[bb] == g_IndrUnit[aa].DanGrNo[bb])
                                            {
                                                g_IndrUnit[aa].DanGrNo[bb] = ls_NewDanGrNo[bb];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When MatchIndr is on the same or a lower level, every selected unit, the
                        // last included, takes MatchIndr's level and numbers, and higher levels
                        // are then corrected.
                        for (int li_aa = g_AplFstIndrUnit.index, loopTo1 = g_AplLastIndrUnit.index; li_aa <= loopTo1; li_aa++)
                        {
                            g_IndrUnit[li_aa].CurrentDan = MatchIndr.CurrentDan;
                            // Each unit in the range gets its own copy of the list, as in the
                            // other-group branch above.
                            g_IndrUnit[li_aa].DanGrNo = new List<int>(ls_DanGrNo);
                        }
                        //現行段レベルより大きいレべルの集合補正
                        Treat_EachDan_Daburi_Combine(MatchIndr.CurrentDan, g_AplFstIndrUnit);
                    }
                    // Every nozzle path reports success, unlike the same-level paths, which can
                    // leave lb_Flag false.
                    lb_Flag = true;
                }
            }

            // The finish matches the header engines: treatments on success, Add_DXKitUnit on
            // failure, then the selection is reset.
            if (lb_Flag)
            {
                if (gi_HrFlag == 1)
                {
                    Engine_AfterTreatment_Hr(GrFstIndr);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(GrFstIndr);
                    Engine_Treatment(true);
                }
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return lb_Flag;
        }
        #endregion
    }
}
