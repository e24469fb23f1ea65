/*
 * Draws the transmission wiring of the system diagram. Each segment goes onto the screen Graphics
 * `_g` and, through the DXF_ helpers, into the DXF output with the same pen. The method first
 * draws the outdoor-side lines: the crossover drop, the auto-address row, the lines for combined
 * outdoor units and the trunk to the first stage. It then walks the indoor rows with a moving pen
 * cursor, chaining each segment from the previous end point. Finally it checks each wiring group
 * and each unassigned indoor unit, colours its wiring blue or red and records the last failure in
 * `gi_WrngErr`.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {

        #region 伝送線描画
        /// <summary>
        /// The indoor loop relies on `g_RbUnit` and `g_IndrUnit` being filled per row of
        /// `dtViwIndoor` and on the drawing fields already holding the layout positions.
        /// </summary>
        public void draw_Wiring_transmission()
        {
            // `liPx1`/`liPy` is the current pen position and `liPx2`/`liBasY` the end of the next
            // segment; after a segment is drawn the end is copied into the start so the route
            // stays continuous.
            int liPx1, liPx2, liPy, liBasY;
            int liRowNos;
            int ii;


            // 渡り配線
            liPx1 = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            // Vertical crossover line just right of the outdoor body, shifted by `gi_AutoPosx`,
            // from three quarters of the body height down to 500 units below the body's top.
            liPx2 = liPx1;
            liPy = gi_OutDrBiasY + gi_OutdrHeight * 3 / 4;
            liBasY = gi_OutDrBiasY + 500;
            // Every `_g.DrawLine` is paired with a `DXF_SignalLine` call so the screen and DXF
            // drawings match; dropping one makes them differ.
            _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
            DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);

            // RCシステム行の表示
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());
            // The outdoor row's WiredAuto value is stored in `gi_WiredAuto` before it is passed to
            // the address line drawing.
            drawAutoAdressLine(gi_WiredAuto);

            // 追加エモシリーズの皆さん用
            liPx1 = gi_OutDrBiasX - gi_LnBiasX;
            // The row count from the combine-name lookup for the outdoor model drives the loop:
            // e.g. 3 rows draw power lines for rows 1 and 2 and H1H2 for rows 0–2, while 1 row
            // draws neither.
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

            // `liPx3` sits 10 units left of the remote-box column edge; `liPx5` is the indoor
            // column x; later segments snap to these two columns.
            int liPx3 = gi_BiasX - gi_Rbwidth - 10;
            int liPx5 = gi_BiasX + gi_BiasIndrX;

            // 室外本体から1段目に接続する伝送線引く
            liPx1 = gi_OutDrBiasX + gi_OutdrWidth;
            liPy = gi_OutDrBiasY + gi_OutdrHeight / 2;
            liBasY = liPy;
            // The trunk runs horizontally from the outdoor body's mid height; with a real indoor
            // on stage 0's box it reaches `liPx3`, otherwise it stops `gi_LnBiasX` short of it.
            if (HasRealIndoor_SameRb(0))
            {
                liPx2 = liPx3;
                _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liPy);
            }
            else
            {
                liPx2 = liPx3 - gi_LnBiasX;
                _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liPy);
            }

            // 室外LN出力
            string ls_LN = gs_LN;
            // The LN label sits just above the trunk (its y is the line y minus the text height);
            // the DXF copy is placed 4 units lower.
            SizeF lSize = _g.MeasureString(ls_LN, g_fntX);
            int li_y = liPy - (int)(lSize.Height);
            _g.DrawString(ls_LN, g_fntX, g_Brush, liPx1 + 2, li_y);
            DXF_MLTEXT(ls_LN, g_fntX, g_Brush, liPx1 + 2, li_y + 4);

            // The cursor moves to the trunk end so the per-row loop continues from there.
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
                // The flag is set when this row is RBinfo 1 after a row that was not, or after a
                // future indoor; a non-future indoor then gets a horizontal jog to `liPx5` first.
                if (li_Premium != 1 && g_RbUnit[ii].RBinfo == 1)
                    lb_FtFlg = true;
                else
                {
                    if (ii>0 && g_IndrUnit[ii - 1].FutureFlag == 1 && g_RbUnit[ii].RBinfo == 1)
                        lb_FtFlg = true;
                }
                if (lb_FtFlg && g_IndrUnit[ii].FutureFlag == 0)
                {
                    liPx2 = liPx5;
                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                    DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liPy);
                    liPx1 = liPx2;
                    liPy = liBasY;
                }

                // 室外ユニット〜渡り開始までの配線
                if (!IsEnableLastRb(ii))
                {
                    // Row 0 always draws its stage route; later rows only do when
                    // `HasRealIndoorRb_AfterMe` is true.
                    bool lb_NotOne = true;
                    if (ii > 0)
                        lb_NotOne = HasRealIndoorRb_AfterMe(ii);
                    if (lb_NotOne)
                    {
                        // First step down: RBinfo -1 drops straight by `gi_LnBiasX`, a box with a
                        // real indoor steps diagonally left-down, otherwise the drop starts from
                        // the previous end x.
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
                        DXF_SignalLine(Greenpen[1], liPx2, liBasY, liPx1, liPy);

                        liPx1 = liPx2;
                        liPy = liBasY;
                        // Type of the next real unit; the codes are listed in the comment above
                        // the draw call.
                        int li_Type = What_RealUnit_NextRb(ii);
                        if (g_RbUnit[ii].RBinfo == 1)            // 最後プレがある場合はGeDucX2段目へ
                        {
                            if (li_Type == 0 || li_Type == 2)     // 次段がブレのときのみ
                            {
                                // A future indoor just drops one offset; otherwise the line runs
                                // across to `liPx3` and then steps diagonally left-down.
                                if (g_IndrUnit[ii].FutureFlag != 0)
                                {
                                    liPx1 = liPx2;
                                    liBasY = liPy + gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                                    DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liPy);
                                }
                                else
                                {
                                    liPx2 = liPx3;
                                    _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                                    DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liPy);

                                    liPx1 = liPx2;
                                    liPy = liBasY;

                                    liBasY = liPy + gi_LnBiasX;
                                    liPx2 = liPx1 - gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], liPx2, liBasY, liPx1, liPy);
                                    DXF_SignalLine(Greenpen[1], liPx2, liBasY, liPx1, liPy);

                                    liPx1 = liPx2;
                                    liPy = liBasY;
                                }
                            }
                        }
                        liPx2 = liPx1;
                        // The default vertical run is one stage height minus two offsets. Next
                        // RBinfo 1 ends two offsets above that indoor's bottom; RBinfo 0 or 2 ends
                        // two offsets above the next box bottom. Example: `gi_BiasY`=100,
                        // `gi_PHeight`=300, ii=0, `gi_Rbheight`=80, `gi_LnBiasX`=10 gives
                        // 100+300+5+80−20 = 465.
                        liBasY = liPy + gi_PHeight - gi_LnBiasX * 2;
                        if (g_RbUnit[ii + 1].RBinfo == 1)
                        {
                            liBasY = g_IndrUnit[ii+1].Location.Y + g_IndrUnit[ii + 1].Height - gi_LnBiasX * 2;
                        }
                        else if (g_RbUnit[ii + 1].RBinfo == 0 || g_RbUnit[ii + 1].RBinfo == 2)
                            liBasY = gi_BiasY + gi_PHeight * (ii + 1) + 5 + gi_Rbheight - gi_LnBiasX * 2;
                        _g.DrawLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);
                        DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);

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
                            // The last segment of the stage ends one offset lower than the
                            // vertical run. It steps right by `gi_LnBiasX` when the next box has a
                            // real indoor and goes straight down otherwise.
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
                        DXF_SignalLine(Greenpen[1], liPx1, liPy, liPx2, liBasY);

                        liPx1 = liPx2;
                        liPy = liBasY;
                    }
                }
                // An RBinfo -1 row gets a three-segment side route only after a single box (RBinfo
                // 0) whose box has a real indoor. The route is a diagonal from the previous
                // indoor, a vertical drop, then a diagonal back to `liPx5`. A future flag makes
                // the diagonal segment vertical at `liPx5 - gi_LnBiasX`.
                if (g_RbUnit[ii].RBinfo == -1)
                {
                    if (li_OldRb == 0 && HasRealIndoor_SameRb(ii))
                    {
                        liStPx = liPx5;
                        liStPy = g_IndrUnit[ii - 1].Location.Y + g_IndrUnit[ii - 1].Height - gi_LnBiasX;
                        // When the previous row is row 0, the start is the trunk height at the
                        // outdoor body's mid height.
                        if (ii - 1 == 0)
                            liStPy = gi_OutDrBiasY + gi_OutdrHeight / 2;

                        liEndPx = liStPx - gi_LnBiasX;
                        liEndPy = liStPy + gi_LnBiasX;
                        if (g_IndrUnit[ii - 1].FutureFlag == 1)
                        {
                            liStPx = liPx5 - gi_LnBiasX;
                            liEndPx = liStPx;
                        }
                        _g.DrawLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);
                        DXF_SignalLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);

                        liStPx = liEndPx;
                        liStPy = liEndPy;
                        liEndPx = liStPx;
                        liEndPy = g_IndrUnit[ii].Location.Y + g_IndrUnit[ii].Height - gi_LnBiasX * 2;
                        _g.DrawLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);
                        DXF_SignalLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);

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
                        DXF_SignalLine(Greenpen[1], liStPx, liStPy, liEndPx, liEndPy);

                    }
                }
                else if (g_RbUnit[ii].RBinfo == 0)
                {
                    // Box wiring for RBinfo 0 and 2 is drawn by the two helpers with the row index
                    // only.
                    draw_RbSingle_Transmission_Line(ii);
                }
                else if (g_RbUnit[ii].RBinfo == 2)
                {
                    draw_RbMurti_Transmission_Line(ii);
                }
                // Bookkeeping for the next row's checks: the previous kind, and the last single or
                // multi box kind.
                li_Premium = g_RbUnit[ii].RBinfo;
                if (g_RbUnit[ii].RBinfo == 0 || g_RbUnit[ii].RBinfo == 2)
                    li_OldRb = g_RbUnit[ii].RBinfo;
            }

            // ---
            Calc_DaishiWidth();

            // Reset before validation; each failed check overwrites it, so the last failure in
            // loop order is what remains.
            gi_WrngErr = -1;

            int li_Err = 0;
            // Only groups with WireDan above zero are drawn. The pen starts blue and any failed
            // check turns it red.
            foreach (WireGroup WireGr in g_WiredGroup)
            {
                if (WireGr.WireDan > 0)
                {
                    int li_PosIdx = -99;
                    int li_RbNum = 0;
                    int li_mlFlg = 0;
                    Pen lpWork = Bluepen[1];
                    int li_MxRcNos = get_RCGrRCNos(WireGr.RCGr);
                    // No RC port, not a DXK-one group and no permit gives red and -611.
                    if (li_MxRcNos == 0 && !Is_RCGrDXKOne(WireGr) && !gb_NoRc_Permit)       // RC接続無しはRCなしのみ配管禁止
                    {
                        lpWork = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // Mixed boxes: error -1 gives -781 and -2 gives -780. Otherwise, mixed kinds
                    // in the group give -610.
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
                        // `li_mlFlg` here comes from `Is_RCGr_MultipleKind`, which ran in the
                        // else-if above. With `li_mlFlg` 0, 3 RC ports exceed the limit of 2 and
                        // turn the pen red without changing `gi_WrngErr`.
                        gi_RCMaxNos = 2;        // 通常RoomCon最大RC口数
                        if (li_mlFlg == 2)
                            gi_RCMaxNos = 4;    // 増段1の場合は50形6HPRC 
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
                            if (lpWork == Bluepen[1] && !Is_Mixed_OAU(WireGr.RCGr))
                            {
                                lpWork = Redepen[1];
                                gi_WrngErr = -898;
                            }
                        }
                    }
                    // RCGr is 1-based, so group n is drawn from indoor row n−1 using that row's
                    // WireDan.
                    int li_Daishi = WireGr.RCGr - 1;
                    draw_eachWiring(li_Daishi, lpWork, g_IndrUnit[li_Daishi].WireDan, true);
                }
            }

            // RCアサインのない室内機に単段接続
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                // An indoor unit without an RC group is drawn alone. It is red with -611 when both
                // RcType entries are 0, its type is neither 30001 nor 30002, it is not future and
                // there is no permit. Mixed kinds make it red with -610.
                Pen lpWork = Bluepen[1];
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
    }
}
