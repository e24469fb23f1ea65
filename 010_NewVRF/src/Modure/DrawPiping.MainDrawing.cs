/*
 * Draws refrigerant piping diagrams onto the shared graphics surface _g, and passes most drawn
 * elements with the same coordinates to a DXF_ helper. Draw_Piping, Draw_Piping_Hr and
 * FM_Draw_Piping each work in two passes. The first pass walks every indoor row from its deepest
 * dan back to dan 0, draws the horizontal runs and risers, and writes an SPInfo code per dan. The
 * second pass reads those codes to place fittings, DX kits, header images and size labels. Layout
 * comes from shared fields: column x = gi_BiasX + gi_Pwidth * dan and row y = gi_BiasY +
 * gi_PHeight * row, with g_IndrUnit and g_RbUnit holding per-row state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// More of DrawPiping: drawing methods its callers use that no NewVRF file held. They stand
    /// in Inst_Const (004), a program NewVRF cannot reference; these are NewVRF's own copies,
    /// changed only to compile against DrawPiping's members (the source is named above each).
    /// </summary>
    public partial class DrawPiping
    {
        // From 004_InstConst/src/Modure/DrawPiping.MainDrawing.cs (Draw_Piping); NewVRF's callers may pass the pipe
        // pen (null: the usual blue one).
        /// <summary>
        /// 배관도 그리기 메인 함수.
        /// </summary>
        /// <returns>배관도 단 수</returns>
        public int Draw_Piping(Pen p_Pen = null)
        {
            int li_set = 0;
            int li_StartPosY = 0, li_EndPosY = 0;
            int li_StartPosX = 0, li_EndPosX = 0;
            int li_LeftRight = 0;
            // spPipeDraw is cleared at the top of every dan and set only when the row has a
            // header. It enables the second horizontal to the nozzle and the recording of the
            // header box.
            bool spPipeDraw = false;
            // cnt_GrHrd (header order) and haveDX (group order) are not reset per dan or per row.
            // Any step that reads them without a fresh getOrderofGroup or get_realHeaderOrder call
            // sees the values from the most recent assignment, possibly made for an earlier row.
            int cnt_GrHrd = 0;
            int haveDX = 0;
            bool bDraw = false;
            // bSoild becomes true exactly when the dashed style is chosen and is passed as the
            // last argument of DXF_Pipe. The DXF copy therefore gets the same solid-or-dashed
            // decision as the screen line drawn just before it.
            bool bSoild = false;
            bool bDXDouble = false;

            Engine_Treatment(false);
            // One DX-kit point per indoor row. Only rows whose dan gets SPInfo 100 in the second
            // pass write their entry; every other row keeps the default point (0,0).
            g_DxkPos = new Point[this.g_dtViwIndr.Count];
            // The pipe-availability table is replaced on every call and filled by Add_PPAblTable
            // as size labels are written in mode 0. Its rows come only from the current drawing.
            gdt_PPAblTbl = CM.Make_PipeAvailable_Table();
            // Every line uses this one Pen object, and its DashStyle is switched in place between
            // Solid and Dash. After the method returns, the caller's pen (or the shared
            // Bluepen[2]) keeps whichever style was assigned last.
            Pen lP = p_Pen ?? Bluepen[2];
            // li_set starts at the deepest dan reported by getMaxMinDan over all rows. li_setMax
            // keeps that value as the bound of the second pass, while li_set grows by one for a
            // header and by one for a double DX kit. Example: a maximum dan of 2 with both gives
            // li_set 4, so outdoor-side runs start at column 5.
            li_set = getMaxMinDan(0, g_IndrUnit[0], this.g_dtViwIndr.Count);
            int li_setMax = li_set;
            if (HasHeader(g_IndrUnit[0], this.g_dtViwIndr.Count)) li_set++;
            if (HasDXDouble(g_IndrUnit[0], this.g_dtViwIndr.Count))
            {
                bDXDouble = true;
                li_set++;
            }
            // Only modes 0 and 2 draw. Every size label, length and pipe-table entry below is also
            // guarded by g_DrawMode == 0, so mode 2 draws lines, fittings and DX kits without
            // text. In other modes li_set is still computed and returned.
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // First pass. Each row is walked from its deepest dan back toward dan 0, drawing
                // that dan's horizontal run and vertical riser and deciding its SPInfo code.
                // Fittings and labels wait for the second pass, which reads those codes.
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    g_IndrUnit[i].ConnectIndrNos = this.g_dtViwIndr.Count;
                    // initSPInfo runs before the dan loop because the loop writes only nonzero
                    // codes (1 or 100). Any dan it does not mark must keep its cleared value for
                    // the second pass.
                    g_IndrUnit[i].initSPInfo();
                    int li_maxDan = g_IndrUnit[i].CurrentDan;
                    for (int j = li_maxDan; j >= 0; j--)
                    {
                        li_LeftRight = 0;
                        spPipeDraw = false;
                        li_StartPosX = -99;
                        // A row's pipes lie on y = gi_BiasY + gi_PHeight * i, with start and end y
                        // equal unless a header moves them. li_StartPosX = -99 means no horizontal
                        // for this dan unless a case below sets one.
                        li_StartPosY = gi_BiasY + gi_PHeight * i;
                        li_EndPosY = li_StartPosY;
                        // On the deepest dan the run comes from the outdoor side, column li_set +
                        // 1. Without a header it ends on column j. Example: with gi_BiasX 20,
                        // gi_Pwidth 50, li_set 3 and j 1 it runs from x 220 to x 70.
                        if (j == li_maxDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                li_StartPosX = gi_BiasX + gi_Pwidth * (li_set + 1);
                                li_EndPosX = gi_BiasX + gi_Pwidth * j;
                            }
                            else
                            {
                                // With a header the run ends one column further out, at j + 1. For
                                // types other than 30001/30002 the end is pulled left by gi_HNzlX
                                // per header order, so each unit on a header meets its own nozzle.
                                // With gi_HNzlX 14 and order 2 the end moves 28 pixels left.
                                spPipeDraw = true;
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                                {
                                    li_StartPosX = gi_BiasX + gi_Pwidth * (li_set + 1);
                                    li_EndPosX = gi_BiasX + gi_Pwidth * (j + 1);
                                    haveDX = getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan);
                                    cnt_GrHrd = get_realHeaderOrder(g_IndrUnit[i], g_IndrUnit[i].HeaderDan, g_IndrUnit[i].HdrInfo);
                                }
                                else
                                {
                                    haveDX = getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan);
                                    cnt_GrHrd = get_realHeaderOrder(g_IndrUnit[i], g_IndrUnit[i].HeaderDan, g_IndrUnit[i].HdrInfo);
                                    li_StartPosX = gi_BiasX + gi_Pwidth * (li_set + 1);
                                    li_EndPosX = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * cnt_GrHrd;
                                }

                            }
                            
                            // The deepest dan carries the unit's own model code as Hol. Shallower
                            // dans are first given Hol 0 and only receive a summed code in the
                            // second pass, through Calc_TotalIndoorModelCD, where they hold a
                            // fitting.
                            _TtlIndrModelCD li_Mdl = new _TtlIndrModelCD();
                            li_Mdl.Hol = g_IndrUnit[i].INDR_ModelCD;
                            li_Mdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;

                            g_IndrUnit[i].IndoorTotalModelCode(j, li_Mdl);
                        }
                        else
                        {
                            // At a header dan that is not the deepest, a header row's run spans
                            // from column j + 2 to the nozzle point left of column j + 1. A row
                            // without a header draws the ordinary one-column segment from j + 1
                            // back to j.
                            if (j == g_IndrUnit[i].HeaderDan)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    li_StartPosX = gi_BiasX + gi_Pwidth * (j + 1);
                                    li_EndPosX = gi_BiasX + gi_Pwidth * j;
                                }
                                else
                                {
                                    spPipeDraw = true;
                                    haveDX = getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan);
                                    cnt_GrHrd = get_realHeaderOrder(g_IndrUnit[i], g_IndrUnit[i].HeaderDan, g_IndrUnit[i].HdrInfo);
                                    li_StartPosX = gi_BiasX + gi_Pwidth * (j + 2);
                                    li_EndPosX = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * cnt_GrHrd;
                                }
                            }
                            else
                            {
                                // On other dans, a one-column segment is drawn only when the next
                                // dan's group is this row's own (number i + 1) or 0. When another
                                // row owns that group, this row reaches the dan by a riser
                                // instead.
                                if (g_IndrUnit[i].DanGrNo[j + 1] == i + 1 || g_IndrUnit[i].DanGrNo[j + 1] == 0)
                                {
                                    if (j + 1 != 0)
                                    {
                                        li_StartPosX = gi_BiasX + gi_Pwidth * (j + 1);
                                        li_EndPosX = li_StartPosX - gi_Pwidth;
                                    }
                                }
                            }
                            _TtlIndrModelCD li_Mdl = new _TtlIndrModelCD();
                            li_Mdl.Hol = 0;
                            li_Mdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;

                            g_IndrUnit[i].IndoorTotalModelCode(j, li_Mdl);
                        }
                        // A run with no real indoor unit behind it, per HasRealIndoorUnit_V2 with
                        // 0 as the last argument, is dashed and shown only when
                        // CM.Preference_Future allows it. The solid style is restored before each
                        // check, so a dashed segment does not carry over to the next one.
                        if (li_StartPosX > 0)
                        {
                            bDraw = true;
                            bSoild = false;
                            lP.DashStyle = DashStyle.Solid;
                            if (!HasRealIndoorUnit_V2(i, j, 0))
                            {
                                lP.DashStyle = DashStyle.Dash;
                                bDraw = CM.Preference_Future(gb_ReportVRF);
                                bSoild = true;
                            }

                            if (bDraw)
                            {
                                _g.DrawLine(lP, li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY);
                                DXF_Pipe(li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY, bSoild);
                            }
                            // For header rows, a second horizontal is drawn at the header dan. Its
                            // y moves up to the header group's first row (i - haveDX) plus
                            // gi_HNzlY per header order. It runs from column j to the nozzle x
                            // kept from the first segment.
                            if (spPipeDraw)
                            {
                                if (j == g_IndrUnit[i].HeaderDan)
                                {
                                    li_EndPosY = (gi_BiasY + gi_PHeight * (i - haveDX)) + gi_HNzlY * cnt_GrHrd;
                                    li_StartPosY = li_EndPosY;
                                    li_StartPosX = gi_BiasX + gi_Pwidth * j;

                                    bDraw = true; bSoild = false;
                                    lP.DashStyle = DashStyle.Solid;
                                    if (!HasRealIndoorUnit_V2(i, j, 0))
                                    {
                                        lP.DashStyle = DashStyle.Dash;
                                        bDraw = CM.Preference_Future(gb_ReportVRF);
                                        bSoild = true;
                                    }
                                    if (bDraw)
                                    {
                                        _g.DrawLine(lP, li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY);
                                        DXF_Pipe(li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY, bSoild);
                                    }
                                }
                                // Only the first nozzle of a header (order 0) records the header
                                // box. The box's right edge sits on the current start x and it is
                                // centred on the nozzle y. HdrInfo is nonzero on this path and
                                // picks the image and height with HdrInfo - 1. The image itself is
                                // drawn in the second pass, so it lies on top of the pipes.
                                if (cnt_GrHrd == 0)
                                {
                                    _HeaderPosInfo li_HdrPosInfo = new _HeaderPosInfo();
                                    li_HdrPosInfo.HdrImg = g_HdrImageV[g_IndrUnit[i].HdrInfo - 1];
                                    li_HdrPosInfo.X = li_StartPosX - this.gi_HderWidth[0];
                                    li_HdrPosInfo.Y = li_StartPosY - (gi_HNzlY / 2);
                                    li_HdrPosInfo.width = gi_HderWidth[0];
                                    li_HdrPosInfo.height = gi_HderHeight[g_IndrUnit[i].HdrInfo - 1];

                                    g_IndrUnit[i].HeaderPosInfo = li_HdrPosInfo;

                                    DXF_Header(li_StartPosX - this.gi_HderWidth[0], li_StartPosY - (gi_HNzlY / 2), gi_HderWidth[0], gi_HderHeight[g_IndrUnit[i].HdrInfo - 1]);
                                    // Mode 0 only: the header model and sizes are labelled and the
                                    // header is entered in the pipe table, and this happens only
                                    // on the header dan itself.
                                    if (g_DrawMode == 0)
                                    {
                                        if (j == g_IndrUnit[i].HeaderDan)
                                        {
                                            // The header model comes from the model codes summed
                                            // at this dan, through Make_Header_PipeDia. Its
                                            // SP_Model text is right-aligned so it ends gi_Pwidth
                                            // / 8 past the start x, and it sits 2 pixels below the
                                            // header box.
                                            double ld_Sum = Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                            _PipeDia li_Pdia2 = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, ld_Sum);

                                            SizeF li_stringSize = this._g.MeasureString(li_Pdia2.SP_Model, g_fntX);
                                            int IntPos = li_StartPosX + this.gi_Pwidth / 8 - (int)li_stringSize.Width;
                                            this._g.DrawString(li_Pdia2.SP_Model, g_fntX, g_Brush, IntPos, li_StartPosY + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                            DXF_MLTEXT(li_Pdia2.SP_Model, g_fntX, g_Brush, IntPos, li_StartPosY + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                            // The liquid-by-gas size is written up and to the left
                                            // of the start point. The right end and top of that
                                            // text are stored in the header model with
                                            // Set_HeaderModel before disp_PCLength and
                                            // Add_PPAblTable run for this row and dan.
                                            string HdrPipeDia = li_Pdia2.Dia_Liquid + "x" + li_Pdia2.Dia_Gas;

                                            li_stringSize = this._g.MeasureString(HdrPipeDia, g_fntX);
                                            int IntX = li_StartPosX - (int)li_stringSize.Width;
                                            int IntY = li_StartPosY - (int)li_stringSize.Height;
                                            this._g.DrawString(HdrPipeDia, g_fntPP, g_Brush, IntX - 2, IntY - 2);
                                            DXF_MLTEXT(HdrPipeDia, g_fntPP, g_Brush, IntX - 2, IntY - 2);

                                            li_Pdia2.X = IntX + (int)li_stringSize.Width;
                                            li_Pdia2.Y = IntY;
                                            g_IndrUnit[i].Set_HeaderModel(j, li_Pdia2);

                                            disp_PCLength(i, j);
                                            Add_PPAblTable(i, j);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // For rows without a header, li_LeftRight = 1 marks this dan as a
                                // fitting candidate. It drops back to 0 when the next dan has a
                                // nonzero group with no unit behind it in that group, so a dead
                                // end gets no fitting.
                                li_LeftRight = 1;
                                if (g_IndrUnit[i].DanGrNo.Count > j + 1)
                                {
                                    if (g_IndrUnit[i].DanGrNo[j + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1))
                                        li_LeftRight = 0;
                                }
                            }
                        }
                       
                        // Riser section. x is column j, and li_StartPosY = -99 means no riser
                        // unless a case below sets one. Every riser runs from this row up to a row
                        // above it.
                        li_StartPosY = -99;
                        li_StartPosX = gi_BiasX + gi_Pwidth * j;
                        li_EndPosX = li_StartPosX;

                        // A row whose deepest dan is 0 connects straight up to the previous row.
                        // Row 0 has nothing above it and gets no riser.
                        if (li_maxDan == 0)
                        {
                            if (i != 0)
                            {
                                li_StartPosY = gi_BiasY + gi_PHeight * i;
                                li_EndPosY = gi_BiasY + gi_PHeight * (i - 1);
                            }
                        }
                        else
                        {
                            // Otherwise a riser is drawn only when dan j's group is owned by
                            // another row (number neither i + 1 nor 0). When this row owns the
                            // group, its horizontal already reaches that column.
                            if (g_IndrUnit[i].DanGrNo[j] != i + 1 && g_IndrUnit[i].DanGrNo[j] != 0)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        li_StartPosY = gi_BiasY + gi_PHeight * i;
                                        li_EndPosY = gi_BiasY + gi_PHeight * (i - 1);
                                    }
                                }
                                else
                                {
                                    // At a header dan the riser is the nozzle drop. It stands at
                                    // the nozzle x, left of column j + 1 by gi_HNzlX per order,
                                    // and runs from this row to the nozzle y on the group's first
                                    // row.
                                    if (j == g_IndrUnit[i].HeaderDan)
                                    {
                                        haveDX = getOrderofGroup(g_IndrUnit[i], j);
                                        cnt_GrHrd = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                        li_StartPosX = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * cnt_GrHrd;
                                        li_EndPosX = li_StartPosX;
                                        li_StartPosY = gi_BiasY + gi_PHeight * i;
                                        li_EndPosY = (gi_BiasY + gi_PHeight * (i - haveDX)) + gi_HNzlY * cnt_GrHrd;
                                    }
                                    else
                                    {
                                        // On the dan just before a header dan, the riser is left
                                        // out when the header dan's group has no unit behind it
                                        // and its number differs from this unit's index + 1.
                                        bool bHereDraw = true;
                                        if (g_IndrUnit[i].DanGrNo.Count > j + 1 && j + 1 == g_IndrUnit[i].HeaderDan
                                            && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) && g_IndrUnit[i].DanGrNo[j + 1] != g_IndrUnit[i].index + 1)
                                            bHereDraw = false;

                                        if (bHereDraw)
                                        {
                                            li_StartPosY = gi_BiasY + gi_PHeight * i;
                                            li_EndPosY = gi_BiasY + gi_PHeight * (i - 1);
                                        }
                                    }
                                }
                            }
                        }

                        // Risers are tested with HasRealIndoorUnit_V2 using 1 as the last
                        // argument, horizontals with 0. The dash-and-preference rule is otherwise
                        // the same.
                        if (li_StartPosY > 0)
                        {
                            bDraw = true;
                            bSoild = false;
                            lP.DashStyle = DashStyle.Solid;
                            if (!HasRealIndoorUnit_V2(i, j, 1))
                            {
                                lP.DashStyle = DashStyle.Dash;
                                bDraw = CM.Preference_Future(gb_ReportVRF);
                                bSoild = true;
                            }
                            if (bDraw)
                            {
                                _g.DrawLine(lP, li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY);
                                DXF_Pipe(li_StartPosX, li_StartPosY, li_EndPosX, li_EndPosY, bSoild);
                            }
                        }

                        // Fitting decision. li_LeftRight rises to 2 when this row owns dan j's
                        // group, or when the next row does not own its own group at dan j; on the
                        // last row it cannot rise. At 2 the dan gets SPInfo 1. Types 30001/30002
                        // instead get 100 when their dan-j group has one member and is this row's
                        // own. Example: row 0 owning its dan-1 group, with a row after it, goes 1
                        // → 2 and gets SPInfo[1] = 1.
                        if (li_LeftRight > 0)
                        {
                            if (i + 1 < this.g_dtViwIndr.Count)
                            {
                                if (g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == i + 1) li_LeftRight++;
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > j)
                                {
                                    if (g_IndrUnit[i + 1].DanGrNo[j] != i + 2) li_LeftRight++;
                                }
                            }
                            if (li_LeftRight > 1)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                                {
                                    if (Get_SameDaGrNos(g_IndrUnit[i], j) == 1 && g_IndrUnit[i].DanGrNo[j] == i + 1)
                                    {
                                        g_IndrUnit[i].SPInfo[j] = 100;
                                    }
                                    else g_IndrUnit[i].SPInfo[j] = 1;
                                }
                                else g_IndrUnit[i].SPInfo[j] = 1;
                            }
                            else
                            {
                                // Even without a branch, types 30001/30002 mark their deepest dan
                                // with 100, so the second pass draws a DX kit there through
                                // Draw_PipingDXKit instead of a fitting image.
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                                {
                                    if (j == g_IndrUnit[i].CurrentDan && g_IndrUnit[i].SPInfo.Count > j)
                                    {
                                        g_IndrUnit[i].SPInfo[j] = 100;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // The same marking applies when the dan was never a candidate, for
                            // example on a header row.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                            {
                                if (j == g_IndrUnit[i].CurrentDan && g_IndrUnit[i].SPInfo.Count > j)
                                {
                                    g_IndrUnit[i].SPInfo[j] = 100;
                                }
                            }
                        }
                    }
                }
                //Header
                string PipeDia = string.Empty;

                // Second pass. Dans run from li_setMax down to 0 and rows from last to first.
                // li_setMax leaves out the extra header and DX columns, and dans beyond a row's
                // own DanGrNo count are skipped.
                for (int i = li_setMax; i >= 0; i--)
                {
                    for (int j = g_dtViwIndr.Count - 1; j >= 0; j--)
                    {
                        int totalDan = g_IndrUnit[j].DanGrNo.Count;
                        if (i < totalDan)
                        {
                            if (g_IndrUnit[j].SPInfo[i] != 0)
                            {
                                // The dan's model code is recomputed as the total from
                                // Calc_TotalIndoorModelCD. This replaces the Hol 0 placeholder
                                // written in the first pass before any size is read from
                                // PipeDiameter.
                                _TtlIndrModelCD li_Mdl = Calc_TotalIndoorModelCD(j, i);
                                g_IndrUnit[j].Series = gs_Series;
                                g_IndrUnit[j].IndoorTotalModelCode(i, li_Mdl);

                                li_StartPosX = gi_BiasX + gi_Pwidth * i;
                                // Code 100 puts the DX kit on column li_set, or on li_set - 1 when
                                // there is a double DX kit, instead of on the dan's own column.
                                // The point is saved in g_DxkPos for this row.
                                if (g_IndrUnit[j].SPInfo[i] == 100)
                                {
                                    li_StartPosX = gi_BiasX + gi_Pwidth * li_set;
                                    if (bDXDouble)
                                        li_StartPosX = gi_BiasX + gi_Pwidth * (li_set - 1);

                                    li_StartPosY = gi_BiasY + gi_PHeight * j;
                                    lP.DashStyle = DashStyle.Solid;
                                    Draw_PipingDXKit(lP, g_IndrUnit[j], bDXDouble, li_StartPosX, li_StartPosY);
                                    g_DxkPos[j].X = li_StartPosX;
                                    g_DxkPos[j].Y = li_StartPosY;
                                }
                                else
                                {
                                    // doDrawSP decides whether the fitting image appears. The
                                    // image is centred on the point and drawn 2 pixels higher on
                                    // screen than the position handed to DXF_SP.
                                    if (doDrawSP(j, i))
                                    {
                                        li_StartPosY = gi_BiasY + gi_PHeight * j;
                                        this._g.DrawImage(g_SPImage, li_StartPosX - g_SPImage.Width / 2, li_StartPosY - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                        DXF_SP(li_StartPosX - g_SPImage.Width / 2, li_StartPosY - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                                    }
                                    if (g_DrawMode == 0)
                                    {
                                        if (g_IndrUnit[j].PipeDiameter.Count > i)
                                        {
                                            if (HasRealIndoorUnit_V2(j, i, 1) | HasRealIndoorUnit_V2(j, i, 0))
                                            {
                                                // The fitting model in slot 2 is refreshed when a
                                                // real unit lies on either the horizontal or the
                                                // riser side: Change_SPModel for row 0 at dan 0,
                                                // CompareAndChange_SPModel elsewhere. With no real
                                                // unit its SP_Model is cleared, so the label and
                                                // later readers see an empty model.
                                                if (j == 0 && i == 0)
                                                    g_IndrUnit[j].PipeDiameter[i][2] = Change_SPModel(g_IndrUnit[j].PipeDiameter[i][2], li_Mdl);
                                                else
                                                    g_IndrUnit[j].PipeDiameter[i][2] = CompareAndChange_SPModel(g_IndrUnit[j], i, li_Mdl);

                                                string spPipe = g_IndrUnit[j].PipeDiameter[i][2].SP_Model;
                                                this._g.DrawString(spPipe, g_fntX, g_Brush, li_StartPosX + 2, li_StartPosY + 5);
                                                DXF_MLTEXT(spPipe, g_fntX, g_Brush, li_StartPosX + 5, li_StartPosY + 10);
                                            }
                                            else
                                                g_IndrUnit[j].PipeDiameter[i][2].SP_Model = "";

                                        }
                                    }
                                }
                            }

                            // A header image is drawn once per header row, at its last dan, and
                            // only by the row that owns that dan's group. It uses the box stored
                            // in the first pass.
                            if (g_IndrUnit[j].HdrInfo != 0)
                            {
                                if (i == totalDan - 1)
                                {
                                    if (g_IndrUnit[j].HeaderPosInfo.HdrImg != null)
                                    {
                                        if (g_IndrUnit[j].DanGrNo[totalDan - 1] == j + 1)
                                            _g.DrawImage(g_IndrUnit[j].HeaderPosInfo.HdrImg, g_IndrUnit[j].HeaderPosInfo.X, g_IndrUnit[j].HeaderPosInfo.Y, g_IndrUnit[j].HeaderPosInfo.width, g_IndrUnit[j].HeaderPosInfo.height);

                                    }
                                }
                            }

                            // Outdoor-side label. At the row's last dan the slot-0 liquid-by-gas
                            // size is right-aligned above the row line so it ends 2 pixels before
                            // the outdoor column li_set + 1. Example: column x 220 and text width
                            // 40 put the text at x 178. PipePosXY is stored even when the label is
                            // hidden, but lengths and the pipe table are updated only when it is
                            // shown.
                            if (g_DrawMode == 0)
                            {
                                //외기 배관 냉매값 기입
                                if (i == totalDan - 1)
                                {
                                    if (g_IndrUnit[j].PipeDiameter.Count > i)
                                    {
                                        bDraw = false;
                                        if (HasRealIndoorUnit_V2(j, i, 0))
                                            bDraw = true;

                                        PipeDia = g_IndrUnit[j].PipeDiameter[i][0].Dia_Liquid + "x";
                                        PipeDia += g_IndrUnit[j].PipeDiameter[i][0].Dia_Gas;
                                        SizeF li_stringSize = this._g.MeasureString(PipeDia, g_fntX);

                                        int li_startPosX = gi_BiasX + gi_Pwidth * (li_set + 1);
                                        li_startPosX -= (int)li_stringSize.Width;
                                        int li_startPosY = gi_BiasY + gi_PHeight * j;
                                        li_startPosY -= (int)li_stringSize.Height;

                                        if (bDraw)
                                        {
                                            this._g.DrawString(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);
                                            DXF_MLTEXT(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);
                                        }
                                        Point li_Pt = new Point();
                                        li_Pt.X = gi_BiasX + gi_Pwidth * (li_set + 1); ;
                                        li_Pt.Y = li_startPosY;
                                        g_IndrUnit[j].PipePosXY = li_Pt;
                                        if (bDraw)
                                        {
                                            disp_CurrentPPLength(j);
                                            Add_PPAblTable(j, -1);
                                        }
                                    }
                                }

                                //내부 배관 냉매값 기입
                                if (g_IndrUnit[j].SPInfo[i] != 0 && g_IndrUnit[j].PipeDiameter.Count > i)
                                {
                                    // Inner label for each dan with a fitting or DX kit. It uses
                                    // the slot-2 size and ends on the fitting column, or on the DX
                                    // column for code 100. The group's owning row writes it when
                                    // either side has a real unit; other rows write it only when
                                    // their riser side does.
                                    int li_startPosX = gi_BiasX + gi_Pwidth * i;
                                    if (g_IndrUnit[j].SPInfo[i] == 100)
                                    {
                                        li_startPosX = gi_BiasX + gi_Pwidth * li_set;
                                        if (bDXDouble)
                                            li_startPosX = gi_BiasX + gi_Pwidth * (li_set - 1);
                                    }
                                    int li_startPosY = gi_BiasY + gi_PHeight * j;
                                    SizeF li_stringSize = new SizeF();
                                    int li_NonStr = 0;
                                    bool bWrt = false;

                                    if (g_IndrUnit[j].DanGrNo[i] == g_IndrUnit[j].index + 1)
                                    {
                                        if (HasRealIndoorUnit_V2(j, i, 0) | HasRealIndoorUnit_V2(j, i, 1))
                                        {
                                            PipeDia = g_IndrUnit[j].PipeDiameter[i][2].Dia_Liquid + "x";
                                            PipeDia += g_IndrUnit[j].PipeDiameter[i][2].Dia_Gas;
                                            li_stringSize = this._g.MeasureString(PipeDia, g_fntX);

                                            li_startPosX -= (int)li_stringSize.Width;
                                            li_startPosY -= (int)li_stringSize.Height;
                                            this._g.DrawString(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);
                                            DXF_MLTEXT(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);

                                            bWrt = true;
                                        }
                                    }
                                    else
                                    {
                                        li_NonStr = 1;
                                        if (HasRealIndoorUnit_V2(j, i, li_NonStr))
                                        {
                                            PipeDia = g_IndrUnit[j].PipeDiameter[i][2].Dia_Liquid + "x";
                                            PipeDia += g_IndrUnit[j].PipeDiameter[i][2].Dia_Gas;

                                            li_stringSize = this._g.MeasureString(PipeDia, g_fntX);
                                            li_startPosX -= (int)li_stringSize.Width;
                                            li_startPosY -= (int)li_stringSize.Height;

                                            this._g.DrawString(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);
                                            DXF_MLTEXT(PipeDia, g_fntPP, g_Brush, li_startPosX - 2, li_startPosY - 2);

                                            bWrt = true;
                                        }
                                    }

                                    // Slot 0 keeps the label's right end and top, with x stored 5
                                    // pixels further left for owner rows. When no label was
                                    // written, X and Y are reset to 0. Draw_EachIndoorPiping_Hr
                                    // tests this same X/Y pair for zero before it adds a dan's
                                    // length.
                                    if (li_NonStr == 1)
                                        g_IndrUnit[j].PipeDiameter[i][0].X = li_startPosX + (int)li_stringSize.Width;
                                    else
                                        g_IndrUnit[j].PipeDiameter[i][0].X = li_startPosX + (int)li_stringSize.Width - 5;
                                    g_IndrUnit[j].PipeDiameter[i][0].Y = li_startPosY;
                                    if (bWrt)
                                    {
                                        disp_PCLength(j, i);
                                        Add_PPAblTable(j, i);
                                    }
                                    else
                                    {
                                        g_IndrUnit[j].PipeDiameter[i][0].X = 0;
                                        g_IndrUnit[j].PipeDiameter[i][0].Y = 0;
                                    }
                                }//내부 배관 끝
                            }
                        }
                    }
                }
            }
            // Returned even when nothing was drawn. The value is the column count including the
            // extra header and DX columns.
            return li_set;
        }

        // From 004_InstConst/src/Modure/DrawPiping_1.cs (Draw_Piping_SN).
        /// <summary>
        /// Draw 단관배관 
        /// </summary>
        public int Draw_Piping_SN()
        {
            // iMinUnit stays 0, so this diagram has a single dan. Every row's run spans from
            // column 1 to column 0, and the k loop runs exactly once per row.
            int ix, bx, ibx, iMinUnit;
            Pen p_Pen = Bluepen[2];
            iMinUnit = 0;
            // Nothing is drawn outside mode 0; the method then returns 0.
            if (g_DrawMode == 0)
            {
                string ls_Mdl = "";
                for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
                {
                    // For each row: fittings are cleared, one solid horizontal is drawn from
                    // gi_BiasX + gi_Pwidth to gi_BiasX on the row's y, and the unit's own model
                    // code is set on dan 0. With gi_BiasX 20 and gi_Pwidth 50 that is x 70 to x
                    // 20.
                    g_IndrUnit[idx].initSPInfo();

                    for (int k = 0; k >= 0; k--)
                    {
                        ix = -99;
                        bx = gi_BiasY + gi_PHeight * idx;
                        ibx = bx;
                        //전진       
                        if (k == 0)
                        {
                            ix = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                            bx = gi_BiasX + gi_Pwidth * k;
                            _TtlIndrModelCD setHeader;
                            setHeader = new _TtlIndrModelCD();
                            setHeader.Hol = g_IndrUnit[idx].INDR_ModelCD;
                            setHeader.Ver = 0;
                            g_IndrUnit[idx].Series = gs_Series;
                            g_IndrUnit[idx].IndoorTotalModelCode(k, setHeader);
                        }
                        //배관 Line 좌, 우
                        if (ix > 0)
                        {                          
                            _g.DrawLine(p_Pen, ix, ibx, bx, ibx);
                            DXF_Pipe(ix, ibx, bx, ibx, false);                         
                        }
                    }
                }               

                //Tip 정보 Display
                ls_Mdl = "";
                // Only the first row gets a size label. Row 0's slot-0 liquid-by-gas size is
                // right-aligned to end near column 1, above gi_BiasY. PipePosXY is stored before
                // disp_CurrentPPLength(0) runs.
                if (g_IndrUnit[0].PipeDiameter.Count > 0)
                {
                    ls_Mdl = g_IndrUnit[0].PipeDiameter[0][0].Dia_Liquid + "x";
                    ls_Mdl =ls_Mdl + g_IndrUnit[0].PipeDiameter[0][0].Dia_Gas;
                    System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                    int lPosX = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                    lPosX = lPosX - (int)sz.Width;
                    int lPosY = gi_BiasY;
                    lPosY = lPosY - (int)sz.Height;
                    _g.DrawString(ls_Mdl, g_fntPP, g_Brush, lPosX - 2, lPosY - 2);
                    DXF_MLTEXT(ls_Mdl, g_fntPP, g_Brush, lPosX - 2, lPosY - 2);

                    Point setPoint;
                    setPoint = new Point();
                    setPoint.X = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                    setPoint.Y = lPosY;
                    g_IndrUnit[0].PipePosXY = setPoint;
                    disp_CurrentPPLength(0);
                }
            }

            // iMinUnit never changes, so the result is 0 in every case.
            return iMinUnit;
        }

        // From 004_InstConst/src/Modure/DrawPiping_1.cs (FM_Draw_Piping).
        /// <summary>
        /// 배관 Drawing 
        /// </summary>
        public void FM_Draw_Piping(int pi_MaxDan, int[] pi_BranchType, 
           System.Collections.Generic.List<_IndrInfo[]> pl_IndrInfo)
        {
            // pi_BranchType has one entry per branch group (three groups): 0 for an absent group,
            // otherwise the group's outlet count. pl_IndrInfo[i][j] is the unit at outlet j of
            // group i. index 0 marks an empty outlet, and other values are one-based rows of
            // g_IndrUnit.
            int iy, ix = 0, bx = 0, by = 0, iby = 0, hi = 0, iMinUnit, CurrentDan;
            bool bHeader = false;
            int ihIndexOfGroup = 0;
            // The four header images are loaded from the resource manager on every call. The
            // vertical set serves modes 0/2 and the horizontal set modes 1/3; each set uses index
            // 0 for a two-way header and index 1 for a three-way header.
            g_HdrImageV[0] = (System.Drawing.Image)_rm.GetObject("img_BranchBox2_L");    //세로 헤더
            g_HdrImageV[1] = (System.Drawing.Image)_rm.GetObject("img_BranchBox3_L");
            g_HdrImageH[0] = (System.Drawing.Image)_rm.GetObject("img_BranchBox2_L_hor");   //가로 헤더
            g_HdrImageH[1] = (System.Drawing.Image)_rm.GetObject("img_BranchBox3_L_hor");
            System.Drawing.Pen p_Pen = Bluepen[2];
            // iMinUnit keeps pi_MaxDan as the last dan of the second pass. iy = pi_MaxDan + 1 puts
            // the outdoor-side start at column iy + 1. Example: pi_MaxDan 2 gives iy 3, so runs
            // start at column 4.
            iy = pi_MaxDan;
            iMinUnit = iy;
            iy = iy + 1;
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // These nozzle and header sizes are written into shared fields that Draw_Piping
                // and Draw_Piping_Hr also read. A call here therefore changes them for later
                // drawing as well.
                gi_HNzlY = 14;
                gi_HderWidth[0] = 20;  //헤더 세로 Width
                gi_HderWidth[1] = gi_HderWidth[0];
                gi_HderHeight[0] = 64;  //헤더 세로 Height
                gi_HderHeight[1] = gi_HderHeight[0];

                // setIndex counts only occupied outlets and indexes g_IndrUnit. setRow also counts
                // empty outlets below a group's outlet count, so an empty outlet leaves a blank
                // row. Example: a three-way group whose outlet 1 is empty puts units 0 and 1 on
                // rows 0 and 2.
                int setIndex = -1;
                int setRow = -1;
                //line그리기 
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                g_IndrUnit[setIndex].initSPInfo();
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                for (int k = CurrentDan; k >= 0; k--)
                                {
                                    by = 0;
                                    bHeader = false;
                                    hi = -99;
                                    ix = gi_BiasY + gi_PHeight * setRow;
                                    iby = ix;
                                    // On the deepest dan the run comes from column iy + 1 to the
                                    // nozzle, which lies left of column k + 1 by gi_HNzlX times
                                    // the outlet number j. The unit's own model code goes on that
                                    // dan.
                                    if (k == CurrentDan)
                                    {//전진, 헤더
                                        bHeader = true;
                                        ihIndexOfGroup = j;

                                        hi = gi_BiasX + gi_Pwidth * (iy + 1);
                                        bx = gi_BiasX + gi_Pwidth * (k + 1) - gi_HNzlX * ihIndexOfGroup;

                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = g_IndrUnit[setIndex].INDR_ModelCD;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }
                                    else
                                    {//후진                                    
                                        // On shallower dans only a group's first outlet draws a
                                        // one-column segment; the other outlets reach the header
                                        // by the nozzle lines. The case iy 3, dan 0, group 1 draws
                                        // nothing here.
                                        if (j == 0)
                                        {
                                            hi = gi_BiasX + gi_Pwidth * (k + 1);
                                            bx = hi - gi_Pwidth;
                                          
                                            if (iy == 3 && k == 0 && i == 1)
                                            {
                                                hi = -99;
                                            }
                                        }
                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = 0;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }

                                    //배관 Line 좌, 우
                                    if (hi > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        DXF_Pipe(hi, ix, bx, iby, false);

                                        // After the deepest-dan run, a second horizontal goes from
                                        // column k to the nozzle x, at the group's first row plus
                                        // (gi_HNzlY * 2 - 3) per outlet. With gi_HNzlY 14 that is
                                        // 25 pixels per outlet.
                                        if (bHeader)
                                        {   //배관 Line 상, 하, 헤더                                      
                                            iby = gi_BiasY + gi_PHeight * (setRow - ihIndexOfGroup) + (gi_HNzlY * 2 - 3) * ihIndexOfGroup;
                                            ix = iby;
                                            hi = gi_BiasX + gi_Pwidth * k;

                                            _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                            DXF_Pipe(hi, ix, bx, iby, false);

                                            //0번째 그룹의 Header일 경우
                                            if (ihIndexOfGroup == 0)
                                            {
                                                #region Header 그리기

                                                // Only the first outlet places the header. A two-way
                                                // group (type 2) uses image and height index 0 and a
                                                // three-way group uses index 1. The box is stored on
                                                // the unit and drawn during the second pass.
                                                int indexOfHeader = pi_BranchType[i] - 1; //2분기:1 3분기:2
                                                _HeaderPosInfo setHeaderModel;
                                                setHeaderModel = new _HeaderPosInfo();
                                                setHeaderModel.HdrImg = g_HdrImageV[indexOfHeader - 1];
                                                setHeaderModel.X = hi;
                                                setHeaderModel.Y = ix - gi_HNzlY / 2;
                                                setHeaderModel.width = gi_HderWidth[0];
                                                setHeaderModel.height = gi_HderHeight[indexOfHeader - 1];
                                                g_IndrUnit[setIndex].HeaderPosInfo = setHeaderModel;
                                                DXF_Header(hi - gi_HderWidth[0], ix - gi_HNzlY / 2, gi_HderWidth[0], gi_HderHeight[indexOfHeader - 1]);   
                                                #endregion

                                                // In mode 0 the header model is written below the
                                                // header and its liquid-by-gas size up and left. The
                                                // size text's right end and top are stored with
                                                // Set_HeaderModel before disp_PCLength runs.
                                                if (g_DrawMode == 0)
                                                {
                                                    double hiCapa = Calc_SumIndoorModelCD(g_IndrUnit[setIndex], k);
                                                    _PipeDia h01 = Make_Header_PipeDia(g_IndrUnit[setIndex].HdrInfo, hiCapa);  //Header Model                                                     
                                                    _g.DrawString(h01.SP_Model, g_fntX, g_Brush, hi - gi_Pwidth / 2, ix - 7 + gi_HderHeight[indexOfHeader - 1] + 2);
                                                    DXF_MLTEXT(h01.SP_Model, g_fntX, g_Brush, hi - gi_Pwidth / 2, ix + gi_HderHeight[indexOfHeader - 1] + 2);
                                                    string ls_HdrMdl = h01.Dia_Liquid + "x" + h01.Dia_Gas;  //Header Yang Pipe
                                                    System.Drawing.SizeF sz = _g.MeasureString(ls_HdrMdl, g_fntX);
                                                    int lPosX = hi - (int) sz.Width;
                                                    int lPosY = ix - (int) sz.Height;
                                                    _g.DrawString(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    h01.X = lPosX + (int) sz.Width;
                                                    h01.Y = lPosY;
                                                    g_IndrUnit[setIndex].Set_HeaderModel(k, h01);  //Header Model Position                                    
                                                    disp_PCLength(setIndex, k);  //Header 세관장                                              
                                                }
                                            }
                                        }
                                        else
                                        {//횡진,횡후진
                                            by = 0;
                                            // A non-deepest horizontal becomes a fitting candidate
                                            // (by = 1) when another branch group follows group i.
                                            if (i < 2)
                                            {
                                                if (pi_BranchType[i + 1] != 0)
                                                {
                                                    by = 1;
                                                }
                                            }
                                        }
                                    }

                                    //배관 Line 상, 하
                                    ix = -99;
                                    // Risers. The first outlet rises from its row to the row above
                                    // on shallower dans, except for the first unit. Other outlets
                                    // drop from their row to their nozzle point on the deepest
                                    // dan. On shallower dans they rise unless the next dan is
                                    // their deepest and its group has no unit behind it.
                                    hi = gi_BiasX + gi_Pwidth * k;
                                    bx = hi;
                                    if (j == 0)
                                    {
                                        if (setIndex != 0 && k != CurrentDan)
                                        {
                                            ix = gi_BiasY + gi_PHeight * setRow;
                                            iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                        }
                                    }
                                    else
                                    {
                                        if (k == CurrentDan)
                                        {//전진
                                            ihIndexOfGroup = j;
                                            hi = gi_BiasX + gi_Pwidth * (k + 1) - gi_HNzlX * ihIndexOfGroup;
                                            bx = hi;
                                            ix = gi_BiasY + gi_PHeight * setRow;

                                            iby = gi_BiasY + gi_PHeight * (setRow - ihIndexOfGroup) + (gi_HNzlY * 2 - 3) * ihIndexOfGroup;
                                        }
                                        else
                                        {
                                            bool b02 = true;
                                            if (g_IndrUnit[setIndex].DanGrNo.Count > k + 1)
                                            { //전진단이면서 후진그룹수 보다 크다면 ...
                                                if (k + 1 == CurrentDan && !HasBehindUnit_ThisGr(g_IndrUnit[setIndex], k + 1))
                                                {
                                                    if (j != 0)
                                                    {
                                                        b02 = false;
                                                    }
                                                }
                                            }
                                            if (b02)
                                            {//횡진, 횡후진
                                                ix = gi_BiasY + gi_PHeight * setRow;
                                                iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                            }
                                        }
                                    }
                                    if (ix > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        DXF_Pipe(hi, ix, bx, iby, false);
                                    }

                                    // A candidate becomes a fitting only for the first outlet of a
                                    // unit that is not the last. SPInfo takes style 1, or 0 when
                                    // group 1 is followed by group 2 and pi_MaxDan is 2; style 0
                                    // leaves that dan without a fitting.
                                    if (by > 0)
                                    {
                                        if (setIndex + 1 < g_dtViwIndr.Count)
                                        {	//마지막 행이 아니면 다음행을 검사
                                            if (j == 0)
                                            {
                                                by = by + 1;
                                            }
                                        }
                                        if (by > 1)
                                        {
                                            int style = 1;
                                            if (i == 1 && pi_BranchType[i + 1] != 0 && iMinUnit == 2)
                                            {
                                                style = 0;
                                            }

                                            g_IndrUnit[setIndex].SPInfo[k] = style;
                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                /* 언패킹카트리지는 해당 실내기 정보를 입력 받지 않아서 추가 함. */
                                setRow = setRow + 1;

                                // An empty outlet still advances the row. When IsExistIndoor finds
                                // the last occupied unit (setIndex), each dan below that unit's
                                // deepest is checked. Where that unit is the last of the dan's
                                // group, the group's first outlet loses its fitting. Otherwise a
                                // riser joins the blank row to the row above.
                                if (IsExistIndoor(0, setIndex) == true)
                                {
                                    for (int di = g_IndrUnit[setIndex].CurrentDan - 1; di >= 0; di-- )
                                    {
                                        IndoorPipeUnit setIdex = Get_GrLastIndoor(g_IndrUnit[setIndex].DanGrNo[di], di);
                                        if(setIdex != null)
                                        {
                                            if(setIdex.INDR_Index == g_IndrUnit[setIndex].INDR_Index)
                                            {
                                                g_IndrUnit[pl_IndrInfo[i][0].index - 1].SPInfo[di] = 0;
                                            }
                                            else
                                            {
                                                hi = gi_BiasX + gi_Pwidth * di;
                                                bx = hi;
                                                ix = gi_BiasY + gi_PHeight * setRow;
                                                iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                                _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                                DXF_Pipe(hi, ix, bx, iby, false);
                                            }
                                            
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                //Tip 정보 Display
                string ls_Mdl = "";
                // The second pass restarts both counters so rows match the first pass. For each
                // dan up to iMinUnit and within the unit's own depth, SPInfo 1 places the fitting
                // image with its recomputed total model code and, in mode 0, the slot-2 model.
                setIndex = -1;
                setRow = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                for (int k = 0; k <= iMinUnit; k++)
                                {
                                    //전진단 이면...
                                    if (k <= CurrentDan)
                                    {
                                        //그룹 체크
                                        if (g_IndrUnit[setIndex].SPInfo[k] == 1)
                                        {
                                            _TtlIndrModelCD setTotalModelCD = Calc_TotalIndoorModelCD( setIndex, k );
                                            g_IndrUnit[setIndex].Series = gs_Series;
                                            g_IndrUnit[setIndex].IndoorTotalModelCode(k, setTotalModelCD);

                                            bx = gi_BiasX + gi_Pwidth * k;
                                            iby = gi_BiasY + gi_PHeight * setRow;
                                            _g.DrawImage(g_SPImage, bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                            DXF_SP(bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                                            if (g_DrawMode == 0 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                string indrPipDia = g_IndrUnit[setIndex].PipeDiameter[k][2].SP_Model;
                                                _g.DrawString(indrPipDia, g_fntX, g_Brush, (bx + 2), iby + 5);
                                                DXF_MLTEXT(indrPipDia, g_fntX, g_Brush, bx + 5, iby + 10);
                                            }
                                        }
                                        // The first outlet draws its stored header image on the
                                        // dan just before its deepest, after the pipes, so the
                                        // image lies on top.
                                        if (k == CurrentDan - 1 && g_IndrUnit[setIndex].HeaderPosInfo.HdrImg != null && j == 0)
                                        {
                                            _g.DrawImage(g_IndrUnit[setIndex].HeaderPosInfo.HdrImg, //header Image
                                                               g_IndrUnit[setIndex].HeaderPosInfo.X, //t.X
                                                               g_IndrUnit[setIndex].HeaderPosInfo.Y, //t.Y
                                                               g_IndrUnit[setIndex].HeaderPosInfo.width, //t.Width
                                                               g_IndrUnit[setIndex].HeaderPosInfo.height); //t.Height
                                        }
                                        // In mode 0 the deepest dan gets the slot-0 size ending at
                                        // column iy + 1, with PipePosXY stored. Each fitting dan
                                        // gets its slot-2 size ending at column k, and that text's
                                        // right end and top are saved in slot 0 before
                                        // disp_PCLength.
                                        if (g_DrawMode == 0)
                                        {
                                            if (k == CurrentDan && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {//현재단의 끝...                               
                                                ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Liquid + "x";  //Gas, 액  Tip
                                                ls_Mdl =ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Gas;
                                                
                                                System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                int lPosX = gi_BiasX + gi_Pwidth * (iy + 1);
                                                lPosX = lPosX - (int)sz.Width;
                                                int lPosY = gi_BiasY + gi_PHeight * setRow;
                                                lPosY = lPosY - (int)sz.Height;
                                                _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);                                                   

                                                Point setPoint;
                                                setPoint = new Point();
                                                setPoint.X = gi_BiasX + gi_Pwidth * (iy + 1);
                                                setPoint.Y = lPosY;
                                                g_IndrUnit[setIndex].PipePosXY = setPoint;

                                                /*  배관 세관장 값 표칭 */
                                                disp_CurrentPPLength(setIndex);
                                            }
                                            if (g_IndrUnit[setIndex].SPInfo[k] == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                int lPosX = gi_BiasX + gi_Pwidth * k;
                                                int lPosY = gi_BiasY + gi_PHeight * setRow;
                                                System.Drawing.SizeF sz;
                                                if (j == 0)
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                else
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }                                               
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].X = lPosX + (int)sz.Width;
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].Y = lPosY;                                                
                                                /*  배관 세관장 값 표칭 */                                                
                                                disp_PCLength(setIndex, k);
                                            }

                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                /* 언패킹카트리지는 해당 실내기 정보를 입력 받지 않아서 추가 함. */
                                setRow = setRow + 1;
                            }

                        }
                    }
                }
            }
            else if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                // Modes 1 and 3 swap the axes: units step along x by gi_Pwidth * setRow and dans
                // along y by gi_PHeight * k, with horizontal header images sized 64 by 20. This
                // branch draws only to _g and calls no DXF_ helper. Labels appear in mode 1 only.
                gi_HNzlX = 14;
                gi_HderWidth[0] = 64;  //헤더 가로 Width
                gi_HderWidth[1] = gi_HderWidth[0];
                gi_HderHeight[0] = 20;  //헤더 가로 Height
                gi_HderHeight[1] = gi_HderHeight[0];
                int setIndex = -1;
                int setRow = -1;

                //line그리기
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                g_IndrUnit[setIndex].initSPInfo();
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                for (int k = CurrentDan; k >= 0; k--)
                                {
                                    by = 0;
                                    bHeader = false;
                                    ix = -99;
                                    hi = gi_BiasX + gi_Pwidth * setRow;
                                    bx = hi;

                                    // On the deepest dan the run is vertical, at the unit's x,
                                    // from row iy + 1 down to the nozzle above dan k + 1, raised
                                    // by gi_HNzlY per outlet.
                                    if (k == CurrentDan)
                                    {//전진, 헤더
                                        bHeader = true;
                                        ihIndexOfGroup = j;
                                        ix = gi_BiasY + gi_PHeight * (iy + 1);
                                        iby = gi_BiasY + gi_PHeight * (k + 1) - gi_HNzlY * ihIndexOfGroup;

                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = g_IndrUnit[setIndex].INDR_ModelCD;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }
                                    else
                                    {//후진
                                        // As in the vertical layout, only the first outlet draws
                                        // the one-dan segment, and the case iy 3, dan 0, group 1
                                        // is skipped.
                                        if (j == 0)
                                        {
                                            ix = gi_BiasY + gi_PHeight * (k + 1);
                                            iby = ix - gi_PHeight;
                                            if (iy == 3 && k == 0 && i == 1)
                                            {
                                                ix = -99;
                                            }
                                        }
                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = 0;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }

                                    //배관Line 좌, 우
                                    if (ix > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        if (bHeader)
                                        {   //배관 Line 상, 하, 헤더                       
                                            // The nozzle line at the header has x equal to the
                                            // group's first unit plus (gi_HNzlX * 2 - 3) per
                                            // outlet, and runs from dan k's y to the nozzle y.
                                            bx = gi_BiasX + gi_Pwidth * (setRow - ihIndexOfGroup) + (gi_HNzlX * 2 - 3) * ihIndexOfGroup;
                                            hi = bx;
                                            ix = gi_BiasY + gi_PHeight * k;
                                            
                                            _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                            
                                            //0번째 그룹의 Header일 경우
                                            if (ihIndexOfGroup == 0)
                                            {
                                                int indexOfHeader = pi_BranchType[i] - 1; //2분기:1 3분기:2
                                                _HeaderPosInfo setHeaderModel;
                                                setHeaderModel = new _HeaderPosInfo();
                                                // The header box width depends on the header kind
                                                // and its height is fixed. x is moved half a nozzle
                                                // step left so the box is centred on the nozzle.
                                                setHeaderModel.HdrImg = g_HdrImageH[indexOfHeader - 1];
                                                setHeaderModel.X = hi - gi_HNzlX / 2;
                                                setHeaderModel.Y = ix;
                                                setHeaderModel.width = gi_HderWidth[indexOfHeader - 1];
                                                setHeaderModel.height = gi_HderHeight[0];
                                                g_IndrUnit[setIndex].HeaderPosInfo = setHeaderModel;

                                                // In mode 1 the header model is written to the right
                                                // of the header and its size to the upper left. The
                                                // size's right end and top are saved with
                                                // Set_HeaderModel before disp_PCLength.
                                                if (g_DrawMode == 1)
                                                {
                                                    double hiCapa = Calc_SumIndoorModelCD(g_IndrUnit[setIndex], k);  //Total Capacity
                                                    _PipeDia h01 = Make_Header_PipeDia(g_IndrUnit[setIndex].HdrInfo, hiCapa);  //Header Model 
                                                    System.Drawing.SizeF sz = _g.MeasureString(h01.SP_Model, g_fntX);
                                                    _g.DrawString(h01.SP_Model, g_fntX, g_Brush, (hi + 2), (ix - (int)sz.Height - 2));
                                                    string ls_HdrMdl = h01.Dia_Liquid + "x" + h01.Dia_Gas;  //Header Yang Pipe
                                                   
                                                    sz = _g.MeasureString(ls_HdrMdl, g_fntX);
                                                    int lPosX = hi - (int)sz.Width;
                                                    int lPosY = ix - (int)sz.Height;                                                    
                                                    _g.DrawString(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    h01.X = lPosX + (int)sz.Width;
                                                    h01.Y = lPosY;
                                                    g_IndrUnit[setIndex].Set_HeaderModel(k, h01);  //Header Model Position  
                                                    disp_PCLength(setIndex, k);  //Header 세관장                                                     
                                                }
                                            }
                                        }
                                        else
                                        {
                                            by = 0;
                                            if (i < 2)
                                            {
                                                if (pi_BranchType[i + 1] != 0)
                                                {
                                                    by = 1;
                                                }
                                            }
                                        }
                                    }

                                    //배관Line 상, 하
                                    hi = -99;
                                    // Cross lines run horizontally along dan k's y, from this
                                    // unit's x to the previous unit's x. In this layout a later
                                    // outlet's deepest dan takes its offset from getOrderofGroup,
                                    // not from the outlet number j.
                                    ix = gi_BiasY + gi_PHeight * k;
                                    iby = ix;

                                    if (j == 0)
                                    {
                                        if (setIndex != 0 && k != CurrentDan)
                                        {
                                            hi = gi_BiasX + gi_Pwidth * setRow;
                                            bx = gi_BiasX + gi_Pwidth * (setRow - 1);
                                        }
                                    }
                                    else
                                    {
                                        if (k == CurrentDan)
                                        {//전진
                                            ihIndexOfGroup = getOrderofGroup(g_IndrUnit[setIndex], k);
                                            ix = gi_BiasY + gi_PHeight * (k + 1) - gi_HNzlY * ihIndexOfGroup;
                                            iby = ix;
                                            hi = gi_BiasX + gi_Pwidth * setRow;
                                            bx = gi_BiasX + gi_Pwidth * (setRow - ihIndexOfGroup) + (gi_HNzlX * 2 - 3) * ihIndexOfGroup;
                                        }
                                        else
                                        {
                                            bool b01 = true;
                                            if (g_IndrUnit[setIndex].DanGrNo.Count > k + 1)
                                            {
                                                //전진단이면서 후진그룹수 보다 크다면 ...
                                                if (k + 1 == CurrentDan)
                                                {
                                                    if (!HasBehindUnit_ThisGr(g_IndrUnit[setIndex], k + 1))
                                                    {
                                                        if (j != 0)
                                                        {
                                                            b01 = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (b01)
                                            {//횡진, 횡후진
                                                hi = gi_BiasX + gi_Pwidth * setRow;
                                                bx = gi_BiasX + gi_Pwidth * (setRow - 1);
                                            }
                                        }
                                    }

                                    if(hi > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby); 
                                    }

                                    // Same fitting rule as the vertical layout: first outlet, not
                                    // the last unit, and style 0 only in the group-1-then-group-2
                                    // case with pi_MaxDan 2.
                                    if (by > 0)
                                    {
                                        if (setIndex + 1 < g_dtViwIndr.Count)
                                        {	//마지막 행이 아니면 다음행을 검사
                                            if (j == 0)
                                            {
                                                by = by + 1;
                                            }
                                        }
                                        if (by > 1)
                                        {
                                            int style = 1;
                                            if (i == 1 && pi_BranchType[i + 1] != 0 && iMinUnit == 2)
                                            {
                                                style = 0;
                                            }

                                            g_IndrUnit[setIndex].SPInfo[k] = style;
                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                setRow = setRow + 1;

                                //마지막 행 처리 (끝으로 나가는 배관라인그림)
                                if (IsExistIndoor(0, setIndex) == true)
                                {
                                    // Empty outlet: same rule as in the vertical layout, with the
                                    // joining line drawn horizontally along the dan's y.
                                    for (int di = g_IndrUnit[setIndex].CurrentDan - 1; di >= 0; di--)
                                    {
                                        IndoorPipeUnit xlItem = Get_GrLastIndoor(g_IndrUnit[setIndex].DanGrNo[di], di);
                                        if (xlItem != null)
                                        {

                                            if (xlItem.INDR_Index == g_IndrUnit[setIndex].INDR_Index)
                                            {
                                                g_IndrUnit[pl_IndrInfo[i][0].index - 1].SPInfo[di] = 0;

                                            }
                                            else
                                            {

                                                ix = gi_BiasY + gi_PHeight * di;
                                                iby = ix;
                                                hi = gi_BiasX + gi_Pwidth * setRow;
                                                bx = gi_BiasX + gi_Pwidth * (setRow - 1);

                                                _g.DrawLine(p_Pen, hi, ix, bx, iby);

                                            }

                                        }


                                    }

                                }

                            }
                        }
                    }
                }

                //Tip 정보 Display
                string ls_Mdl = "";
                // The second pass matches the vertical one with positions swapped. A header image
                // here also requires HdrInfo to be nonzero.
                setIndex = -1;
                setRow = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;
                               
                                for (int k = 0; k <= iMinUnit; k++)
                                {
                                    if (k <= CurrentDan)
                                    {                                       
                                        if (g_IndrUnit[setIndex].SPInfo[k] == 1)
                                        {
                                            _TtlIndrModelCD setTotalModelCD = Calc_TotalIndoorModelCD( setIndex , k );
                                            g_IndrUnit[setIndex].Series = gs_Series;
                                            g_IndrUnit[setIndex].IndoorTotalModelCode( k , setTotalModelCD);
                                            bx = gi_BiasX + gi_Pwidth * setRow;
                                            iby = gi_BiasY + gi_PHeight * k;
                                            _g.DrawImage(g_SPImage, bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2 - 2,
                                                                   gi_SPwidth, gi_SPwidth);
                                            if (g_DrawMode == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                string indrPipDia = g_IndrUnit[setIndex].PipeDiameter[k][2].SP_Model;
                                                _g.DrawString(indrPipDia, g_fntX, g_Brush, bx + 2, iby + 5);
                                            }
                                        }
                                        if (g_IndrUnit[setIndex].HdrInfo != 0 && k == CurrentDan - 1 && g_IndrUnit[setIndex].HeaderPosInfo.HdrImg != null && j == 0 )
                                        {
                                            _g.DrawImage(g_IndrUnit[setIndex].HeaderPosInfo.HdrImg, //header Image
                                                               g_IndrUnit[setIndex].HeaderPosInfo.X, //t.X
                                                               g_IndrUnit[setIndex].HeaderPosInfo.Y, //t.Y
                                                               g_IndrUnit[setIndex].HeaderPosInfo.width, //t.Width
                                                               g_IndrUnit[setIndex].HeaderPosInfo.height); //t.Height
                                        }
                                        if (g_DrawMode == 1)
                                        {
                                            // The deepest dan's slot-0 size ends at the unit's x,
                                            // just above row iy + 1, and PipePosXY is stored
                                            // before disp_CurrentPPLength runs.
                                            if (k == CurrentDan && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {//현재단의 끝...                               
                                                ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Liquid + "x";  //Gas, 액  Tip
                                                ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Gas;
                                                
                                                System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                int lPosX = gi_BiasX + gi_Pwidth * setRow;
                                                lPosX = lPosX - (int)sz.Width;
                                                int lPosY = gi_BiasY + gi_PHeight * (iy + 1);
                                                lPosY = lPosY - (int)sz.Height;
                                                _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);

                                                Point setPoint;
                                                setPoint = new Point();
                                                setPoint.X = gi_BiasX + gi_Pwidth * setRow;
                                                setPoint.Y = lPosY;
                                                g_IndrUnit[setIndex].PipePosXY = setPoint;

                                                /*  배관 세관장 값 표칭 */
                                                disp_CurrentPPLength( setIndex);
                                            }
                                            if (g_IndrUnit[setIndex].SPInfo[k] == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                int lPosX = gi_BiasX + gi_Pwidth * setRow;
                                                int lPosY  = gi_BiasY + gi_PHeight * k;
                                                System.Drawing.SizeF sz;
                                                if (j == 0)
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip                                                    
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                else
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip                                                    
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl , g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].X = lPosX + (int)sz.Width;
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].Y = lPosY;                                              

                                                disp_PCLength(setIndex, k );
                                            }

                                        }
                                    }
                                }
                            }
                            else if ( j < pi_BranchType[i])
                            {
                                setRow = setRow + 1;
                            }
                        }
                    }
                }
            }
        }

        // From 004_InstConst/src/Modure/DrawPiping.cs (draw_IndoorPicture_ML).
        public void draw_IndoorPicture_ML(List<_IndrInfo> p_IndrInfo)
        {
            // One step per indoor row. p_IndrInfo needs at least as many entries as g_dtViwIndr,
            // because drawPipe_ML receives entry i for every row, whether or not a picture was
            // found.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // The spec is looked up by the INDR_Model value parsed as an int, and the picture
                // file name comes from the spec's first row.
                DataTable dtbl_INDR_Spec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Model"].ToString()));
                if (dtbl_INDR_Spec != null)
                {
                    Image imgArt = CM.get_IndoorBigPictureImage(dtbl_INDR_Spec.Rows[0]["Pict_FileName"].ToString());
                    if (imgArt != null)
                    {
                        // The picture stands right of the pipe-end column and is centred on the
                        // row line. The DXF copy is 10 units narrower.
                        int posx = gi_SmlBiasX + gi_BiasX + gi_Pwidth;
                        int posy = gi_BiasY + gi_PHeight * i - gi_Indrheight / 2;

                        _g.DrawImage(imgArt, posx, posy, gi_IndrWidth, gi_Indrheight);
                        DXF_Indoor(posx, posy, gi_IndrWidth - 10, gi_Indrheight, false, new int[4]);

                        string tmp_txtView = g_dtViwIndr[i]["INDR_UName"].ToString();
                        SizeF sizel = _g.MeasureString(tmp_txtView, g_fntX);
                        int appY = gi_BiasY + gi_PHeight * i;
                        // Three lines are written right of the picture: the unit name, xModel and
                        // the comment. The first starts 1.5 line heights plus 4 above the row
                        // line, and each following line is one line height plus 4 lower. With a
                        // 12-pixel height they sit at row y − 22, − 6 and + 10.
                        appY -= Convert.ToInt32(sizel.Height * 1.5) + 4;
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);

                        appY += Convert.ToInt32(sizel.Height) + 4;
                        tmp_txtView = g_dtViwIndr[i]["xModel"].ToString();
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);

                        appY += Convert.ToInt32(sizel.Height) + 4;
                        tmp_txtView = g_dtViwIndr[i]["INDR_Comment"].ToString();
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);
                    }
                }
                drawPipe_ML(i, p_IndrInfo[i]);
            }

            // The legend is drawn once, after all rows, since drowHiLowInho places it below the
            // last row.
            drowHiLowInho();  // 주배관 고,저압 표기
        }

        // From 004_InstConst/src/Modure/DrawPiping.cs (draw_Outdoor_ML).
        public void draw_Outdoor_ML()   // 온라인 멀티용 실외기 아트웍
        {
            Image imgArt;
            // The selected outdoor row's index, model and type are copied into shared fields
            // before anything is drawn. combiCnt is fixed at 1, so gi_OutdrNos becomes 1.
            gs_OutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();

            string outModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = outModel;

            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());            

            int combiCnt = 1;
            gi_OutdrNos = combiCnt;
            DXF_Size();
            // Modes 1 and 3 set only the x bias. Other modes set gi_outrdNzly to one eighth of the
            // outdoor height and raise the outdoor by that much. drawPipe_ML and Draw_SmulBranch
            // read gi_outrdNzly, so their spacing depends on this having run. Example: a height of
            // 80 gives 10.
            switch (g_DrawMode)
            {
                case 1:            // 실외기가 가로로 배치됨
                case 3:
                    gi_OutDrBiasX = (gi_BiasX + gi_OutrBitwn - gi_OutdrWidth / 2);
                    break;
                default:
                    gi_outrdNzly = gi_Outdrheight / 4 / 2;
                    gi_OutDrBiasY = (gi_BiasY - gi_outrdNzly);
                    break;
            }

            DataTable dtbl_subOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outModel));

            // The picture comes from the first spec row. In modes 1 and 3 it is shifted right by
            // gi_OutrBitwn and not passed to DXF_Outdoor.
            if (dtbl_subOutdr != null)
            {
                imgArt = CM.get_OutdoorPictureImage(dtbl_subOutdr.Rows[0]["Pict_FileName"].ToString());
                if (imgArt != null)
                {
                    if (g_DrawMode == 1 || g_DrawMode == 3)
                    {
                        _g.DrawImage(imgArt, gi_OutDrBiasX + gi_OutrBitwn, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                    else
                    {
                        _g.DrawImage(imgArt, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                        DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                }
            }


            // Modes 1/3 frame the three text lines (name, model name, comment) in a box 100 + 130
            // per unit wide and 48 high, right of the outdoor. Other modes write them below the
            // outdoor, starting gi_OutrBitwn + 10 under its top. Each line advances by the line
            // height plus 4.
            if (g_DrawMode == 1 || g_DrawMode == 3)       // 실외기가 가로로 배치됨
            {
                int posY = gi_OutDrBiasY;
                int tx_Width = 130;
                int posX = gi_BiasX + gi_OutrBitwn * combiCnt + 40;
                _g.DrawRectangle(Bluepen[0], posX, posY, 100 + tx_Width * combiCnt, 48);

                posY += 2;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(outxtSend, g_fntX1, g_Brush, posX + 2, (float)posY);
                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);
                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);
            }
            else
            {
                int outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt;
                outdrTxtY += 10;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
            }

        }

        // From 004_InstConst/src/Modure/DrawPiping.cs (draw_Outdoor_SN).
        /// <summary>
        /// 색코어 실외기 아트웍 그리기
        /// </summary>
        public void draw_Outdoor_SN()
        {
            string tmp_MLNAME = "";
            Image imgArt;
            gs_OutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();

            string outModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = outModel;

            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());

            // combiCnt is the number of spec rows for the model. With none the method returns,
            // having updated only the shared index, model and type fields.
            DataTable dtbl_comb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outModel));
            int combiCnt = dtbl_comb.Rows.Count;

            if (combiCnt == 0)
                return;

            tmp_MLNAME = dtbl_comb.Rows[0]["Pict_FileName"].ToString();

            gi_OutdrNos = combiCnt;
            int outPosition = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int outPosition_y = 0;
            DXF_Size();
            // Position 0 puts the outdoor 2 * gi_PosBias above gi_BiasY with the pipe gi_PosBias
            // below it. Position 2 puts it 4 steps above with the pipe gi_PosBias above. Other
            // values use 3 steps with the pipe on gi_BiasY. Example: gi_BiasY 200, gi_PosBias 20
            // and position 0 give an outdoor top of 160 and a pipe y of 220.
            if (outPosition == 0)
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 2;
                outPosition_y = gi_BiasY + gi_PosBias;
            }
            else if (outPosition == 2)
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 4;
                outPosition_y = gi_BiasY - gi_PosBias;
            }
            else
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 3;
                outPosition_y = gi_BiasY;
            }

            imgArt = CM.get_OutdoorPictureImage(tmp_MLNAME);
            if (imgArt != null)
            {
                _g.DrawImage(imgArt, gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
            }
            // The unit number "1" goes to DXF near the picture. On screen "1" appears only in the
            // sub box further down.
            DXF_MLTEXT("1", g_fntX2, g_Brush, gi_OutDrBiasX + gi_OutdrWidth / 2 - 2, gi_OutDrBiasY + gi_OutdrWidth / 2);

            int comb_Post = outPosition;
            // The outer pipe is drawn for the first outdoor at the pipe y and position chosen
            // above, with the spec table passed along.
            DrawOuterPipe_Vert(0, Bluepen[2], outPosition_y, comb_Post, dtbl_comb);

            int outdrTxtX = gi_OutDrBiasX + 10;
            int outdrTxt_Width = 125;
            // The info box sits gi_OutrBitwn per unit below the outdoor top and is 75 + 40 per
            // unit high. Three lines follow inside it, each one line height plus 4 below the
            // previous.
            int outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 5;
            _g.DrawRectangle(Bluepen[0], outdrTxtX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);
            DXF_Rectangle(gi_OutDrBiasX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);

            outdrTxtY += 10;
            string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(outxtSend, g_fntX1, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
            outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

            outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            sizel = _g.MeasureString(outxtSend, g_fntX);
            outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            // Sub outdr position
            outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 75;
            int tmp_Opy = outdrTxtY;
            _g.DrawRectangle(Bluepen[0], outdrTxtX + 4, tmp_Opy, outdrTxt_Width - 7, 37);
            DXF_Rectangle(gi_OutDrBiasX + 4, tmp_Opy, outdrTxt_Width - 7, 37);

            _g.DrawString("1", g_fntX2, g_Brush, outdrTxtX + 5, tmp_Opy + 14);
            DXF_MLTEXT("1", g_fntX2, g_Brush, gi_OutDrBiasX + 8, tmp_Opy + 14);

            // The Brand preference picks the name column: 0 reads OutDR_Name_F, 1 reads
            // OutDR_Name_G, and any other value reads OutDR_Name_X.
            int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (brand == 0)
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_F"].ToString();
            else if (brand == 1)
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_G"].ToString();
            else
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_X"].ToString();

            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 18, tmp_Opy + 5);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 18, tmp_Opy + 5);
            sizel = _g.MeasureString(outxtSend, g_fntX);

        }

        // From 004_InstConst/src/Modure/DrawPiping.cs (drawPipe_ML).
        public void drawPipe_ML(int pi_order, _IndrInfo p_info)
        {
            int posXS = 0, posXI = 0, posXE = 0;
            int posYS = 0, posYI = 0, posYE = 0;
            // sml_order is 0 for rows 0 and 1 and row − 1 after that. From row 2 on, each row's
            // bend moves gi_HNzlX further left, so the vertical legs stay apart. Example: row 3
            // with gi_HNzlX 14 bends 28 pixels left.
            int sml_order = 0;
            if (pi_order >= 2)
                sml_order = pi_order - 1;

            SizeF sizel = _g.MeasureString(p_info.text, g_fntX);
            int appX = 0;
            int appY = 0;

            // posXS is the outlet x right of the outdoor picture and unit width. posYS steps by 2
            // * gi_outrdNzly per row, so outlets are spaced along the outdoor side.
            posXS = gi_SmlBiasX + gi_OutDrBiasX + gi_OutdrWidth + gi_ML_UnitWidth;
            posXE = posXS + gi_OutDrBiasX2 - gi_HNzlX * sml_order;

            posYS = gi_BiasY + gi_outrdNzly * 2 * pi_order;

            // The row's text is right-aligned 5 pixels left of the outlet and centred on its y.
            appX = posXS - (Convert.ToInt32(sizel.Width) + 5);
            appY = posYS - Convert.ToInt32(sizel.Height) / 2;

            _g.DrawString(p_info.text, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(p_info.text, g_fntX1, g_Brush, appX, appY);


            posXI = posXS;
            posYI = posYS;
            // With gi_SmlMLFlag 2, row 0 draws the branch box and keeps its rectangle in
            // gi_BBInfo. Row 2 then runs from the box's bottom centre down to its own y and right
            // to its outlet, so it relies on row 0 having been drawn first. Row 1 adds nothing
            // here.
            if (gi_SmlMLFlag == 2)
            {
                if (pi_order == 0)
                {
                    gi_BBInfo = Draw_SmulBranch(posXI, posYI);
                }
                else if (pi_order == 2)
                {
                    int posBBX = gi_BBInfo[0] + gi_BBInfo[2] / 2;
                    int posBBY = gi_BBInfo[1] + gi_BBInfo[3];

                    _g.DrawLine(Bluepen[2], posBBX, posBBY, posBBX, posYS);
                    DXF_Pipe(posBBX, posBBY, posBBX, posYS, false);
                    _g.DrawLine(Bluepen[2], posBBX, posYS, posXI, posYS);
                    DXF_Pipe(posBBX, posYS, posXI, posYS, false);
                }
            }
            else
            {
                // Without that flag, row 0 gets the Get_Language(228) text above and left of its
                // outlet.
                if (pi_order == 0)
                {
                    string str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);

                    sizel = _g.MeasureString(str, g_fntX);
                    appX = posXI - (Convert.ToInt32(sizel.Width) + 3);
                    appY = posYI - Convert.ToInt32(sizel.Height) * 2;
                    _g.DrawString(str, g_fntX1, g_Brush, appX, appY);
                    DXF_MLTEXT(str, g_fntX1, g_Brush, appX, appY);
                }
            }

            // Three segments follow: right from the outlet to the bend x, down to the row line,
            // then right to the indoor picture's left edge at gi_SmlBiasX + gi_BiasX + gi_Pwidth.
            _g.DrawLine(Bluepen[2], posXI, posYI, posXE, posYI);
            DXF_Pipe(posXI, posYI, posXE, posYI, false);

            posYE = gi_BiasY + gi_PHeight * pi_order;
            _g.DrawLine(Bluepen[2], posXE, posYI, posXE, posYE);
            DXF_Pipe(posXE, posYI, posXE, posYE, false);
            posXS = gi_SmlBiasX + gi_BiasX + gi_Pwidth;

            _g.DrawLine(Bluepen[2], posXE, posYE, posXS, posYE);
            DXF_Pipe(posXE, posYE, posXS, posYE, false);

            // The unit's current size is rebuilt with the same model and sizes but with X =
            // gi_BiasX − gi_OutDrBiasX2 and Y on the row line. Drow_MLPipeDiaLength uses that
            // point as its anchor.
            _PipeDia tmp_Dia = new _PipeDia();
            tmp_Dia.SP_Model = g_IndrUnit[pi_order].CrtPPDiameter.SP_Model;
            tmp_Dia.Dia_Gas = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Gas;
            tmp_Dia.Dia_Liquid = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Liquid;
            tmp_Dia.X = gi_BiasX - gi_OutDrBiasX2;
            tmp_Dia.Y = posYE;
            g_IndrUnit[pi_order].CrtPPDiameter = tmp_Dia;

            Drow_MLPipeDiaLength(pi_order);
        }

        // From 004_InstConst/src/Modure/DrawPiping.OutdoorPipes.cs (drowHiLowInho).
        private void drowHiLowInho()
        {
            // An 85-pixel square legend goes 5 pixels left of the outdoor and just below the last
            // row. The dashed frame is drawn even when the image is not found.
            int liImglength = 85;
            int stX = gi_OutDrBiasX - 5;
            int stY = gi_BiasY + (gi_PHeight * g_dtViwIndr.Count) - 5;
            string img_name = "HiLowInfo.png";
            Image img = CM.get_ControllerPictureImage(img_name);
            if (img != null)
            {
                _g.DrawImage(img, stX, stY, liImglength, liImglength);
            }
            _g.DrawRectangle(dashBluPen, stX, stY, liImglength, liImglength);

        }

        // From 004_InstConst/src/Modure/DrawPiping.cs (Draw_SmulBranch).
        private int[] Draw_SmulBranch(int pi_SmlposX, int pi_SmlposY)
        {
            // Returns the box as [x, y, width, height]. It is a square of side (gi_outrdNzly + 6)
            // * 2 whose right edge is the given x and whose top is 6 above the given y. Example:
            // gi_outrdNzly 10 gives a 32-pixel square.
            int[] f_Reval = new int[4];
            int appW = 6;
            int appSize = (gi_outrdNzly + appW) * 2;
            int appH = appSize;
            int posX = pi_SmlposX - appSize;
            int posY = pi_SmlposY - appW;

            f_Reval[0] = posX;
            f_Reval[1] = posY;
            f_Reval[2] = appSize;
            f_Reval[3] = appH;

            _g.DrawRectangle(BlackPen, posX, posY, appSize, appH);
            DXF_Rectangle(posX, posY, appSize, appH);

            // A pipe runs from the box's left edge at mid height to 15 pixels before the end of
            // the outdoor and unit width. Above it goes the pipe type with the length unit, below
            // it the liquid-by-gas size, and under the box the SP model.
            int appX = gi_OutDrBiasX + gi_OutdrWidth + gi_ML_UnitWidth - 15;
            int appY = posY + appH / 2;

            _g.DrawLine(Bluepen[2], posX, appY, appX, appY);
            DXF_Pipe(posX, appY, appX, appY, false);
            string tmp_txtview = g_SmlMlDia.PpType + uc.get_dspUnitLength();
            SizeF sizel = _g.MeasureString(tmp_txtview, g_fntX);

            appX += 10;
            appY -= Convert.ToInt32(sizel.Height) + 2;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            tmp_txtview = g_SmlMlDia.Dia_Liquid + "x" + g_SmlMlDia.Dia_Gas;
            appX -= 5;
            appY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            tmp_txtview = g_SmlMlDia.SP_Model;
            appX += 15;
            appY = posY + appH + 2;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            return f_Reval;
        }

        // From 004_InstConst/src/Modure/DrawPiping.OutdoorPipes.cs (Drow_MLPipeDiaLength).
        private void Drow_MLPipeDiaLength(int pi_order)
        {
            int liBigBias = 18, liSmlBias = 18;
            // The anchor is the point drawPipe_ML stored in CrtPPDiameter, moved by gi_SmlBiasX +
            // 10 to the right and 18 up.
            int stX = gi_SmlBiasX + g_IndrUnit[pi_order].CrtPPDiameter.X + 10;  //10
            int stY = g_IndrUnit[pi_order].CrtPPDiameter.Y - liBigBias; // -18
            // SP_Model parsed as an integer picks the icon in g_HLimg_ML and the caption text:
            // language 137 for 0, 139 for 2, 138 otherwise. The caption goes only to DXF; the
            // screen shows just the icon.
            int liImgHrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[pi_order].CrtPPDiameter.SP_Model);
            _g.DrawImage(g_HLimg_ML[liImgHrIndex], stX, stY, liSmlBias, liSmlBias);	//HP - HP_L - HP_T
            string ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            if (liImgHrIndex == 0) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
            else if (liImgHrIndex == 2) ls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);

            SizeF ls_size = _g.MeasureString(ls, g_fntX1);
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY - (Convert.ToInt32(ls_size.Height) + 2));
            // The length from PipeCLength[0] with its unit follows the icon, 5 pixels past its
            // right edge.
            ls = g_IndrUnit[pi_order].PipeCLength[0] + uc.get_dspUnitLength();
            stX += liSmlBias + 5;
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);	//길이값
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);
            // The liquid-by-gas size is right-aligned to end 8 pixels before the indoor edge.
            // PipeDLngth with its unit goes one line higher and 5 pixels further right.
            ls = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Liquid + "x" + g_IndrUnit[pi_order].CrtPPDiameter.Dia_Gas;		//지관, 액관 사이즈
            ls_size = _g.MeasureString(ls, g_fntX1);
            stX = gi_SmlBiasX + gi_BiasX + gi_Pwidth - (Convert.ToInt32(ls_size.Width) + 8);
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);

            ls = g_IndrUnit[pi_order].PipeDLngth + uc.get_dspUnitLength();		//액지관 길이
            ls_size = _g.MeasureString(ls, g_fntX1);
            stY -= Convert.ToInt32(ls_size.Height);
            stX += 5;
            _g.DrawString(ls, g_fntX1, g_Brush, stX, stY);
            DXF_MLTEXT(ls, g_fntX1, g_Brush, stX, stY);

        }

        // From 004_InstConst/src/Modure/DrawPiping.MainDrawingHr.cs (Draw_Piping_Hr).
        /// <include file='Inst_Const-IFC.xml' path='doc/class[@name="DrawPiping"]/method[@name="Draw_Piping_Hr"]/*' />
        public int[] Draw_Piping_Hr()
        {
            // Draws the heat-recovery piping diagram. It runs in two passes. Pass one walks each
            // indoor row from its deepest dan back to dan 0: it draws the horizontal and vertical
            // pipe runs and marks in SPInfo where a branch fitting belongs. Pass two walks every
            // dan from the deepest down, and every row from bottom to top, to place the fittings,
            // DX kits, headers and size labels. Returns danCounts, the per-side dan counts after
            // header columns are added.
            int intMax4wayNo = 0;
            int X = 0;
            int fromX = 0;
            int fromY = 0;
            int toX = 0;
            int groupOrder = 0;
            int headerOrder = 0;
            int fittingLevel = 0;
            int toY = 0;
            // The pipe-availability table is replaced on every call and filled by Add_PPAblTable
            // as mode-0 labels are written.
            this.gdt_PPAblTbl = CM.Make_PipeAvailable_Table();
            // The single shared pen has its DashStyle changed in place for each segment, and it
            // keeps the last style set when the method returns.
            Pen p = this.Bluepen[2];
            // danCounts[0] and danCounts[1] are the two dan counts returned for the first indoor
            // unit. Their sum is the widest column index the diagram uses.
            int[] danCounts = this.Hr_getMaxDan(this.g_IndrUnit[0], this.g_dtViwIndr.Count);
            intMax4wayNo = danCounts[0] + danCounts[1];
            // totalDan keeps the two counts' sum before header columns are added. It bounds the
            // second pass and, compared with intMax4wayNo, shows whether a header added a column.
            int totalDan = danCounts[0] + danCounts[1];
            bool[] hasHeader = new bool[2];
            bool doDraw = false;
            bool isDash = false;
            int lastEndX = 0;
            int lastLineY = 0;
            g_DxkPos = new Point[g_dtViwIndr.Count];   // DXKIT 적용시 좌표값
            // Each side that carries a header gets one extra column. For example, with counts
            // {2,1} and a header on side 0, danCounts becomes {3,1} and intMax4wayNo becomes 4.
            if (this.Hr_HasHeader(this.g_IndrUnit[0], this.g_dtViwIndr.Count, out hasHeader))
            {
                if (hasHeader[0])
                {
                    danCounts[0]++;
                }
                if (hasHeader[1])
                {
                    danCounts[1]++;
                }
                intMax4wayNo = danCounts[0] + danCounts[1];
            }
            if (this.g_DrawMode == 0 || this.g_DrawMode == 2)
            {
                string pp;
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    this.g_IndrUnit[i].initSPInfo();
                    int currentDan = this.g_IndrUnit[i].CurrentDan;
                    // Walks from the row's own deepest dan back toward the outdoor side.
                    // lastEndX/lastLineY, the end of the last drawn horizontal, carry over between
                    // iterations so that a dashed run can be shortened to meet it.
                    for (int j = currentDan; j >= 0; j--)
                    {
                        // X holds whatever Hr_DrowMultiRbLine_VerType returned for this dan; 0
                        // means it was not called. A positive X later moves a shallower dan's
                        // start to the unit's own column.
                        X = 0;
                        fittingLevel = 0;
                        fromX = -99;
                        fromY = this.gi_BiasY + (this.gi_PHeight * i);
                        toY = fromY;

                        if (j == currentDan)
                        {
                            _TtlIndrModelCD ownModelCD;
                            _TtlIndrModelCD discModelCD;
                            if (this.g_IndrUnit[i].HdrInfo == 0)
                            {
                                // When the RB sits on this dan and RBinfo is negative or 2, the
                                // run ends at the RB column (danCounts[0], plus gi_Rbwidth), and
                                // Hr_DrowMultiRbLine_VerType is given that end point and the row's
                                // y.
                                if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan == j))
                                {
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    toX = (this.gi_BiasX + (this.gi_Pwidth * danCounts[0])) + this.gi_Rbwidth;
                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, toX, fromY, danCounts[0]);
                                }
                                else if ((this.g_RbUnit[i].RBinfo == 2) && (this.g_RbUnit[i].CurrentDan == j))
                                {
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    toX = (this.gi_BiasX + (this.gi_Pwidth * danCounts[0])) + this.gi_Rbwidth;
                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, toX, fromY, danCounts[0]);
                                }
                                else if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    // For dans past the RB unit, columns are counted from the RB
                                    // side. For example, with RB at dan 1, j=3 and danCounts[0]=2,
                                    // the branch sits at column 4, offset by gi_Rbwidth.
                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    toX = (this.gi_BiasX + (this.gi_Pwidth * danColumn)) + this.gi_Rbwidth;
                                }
                                else if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan < j))
                                {
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    toX = (this.gi_BiasX + (this.gi_Pwidth * (danCounts[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                                }
                                else
                                {
                                    // Remaining case, for instance an RB deeper than this dan: the
                                    // run ends on plain column j, without the RB width.
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    toX = this.gi_BiasX + (this.gi_Pwidth * j);
                                }
                            }
                            else
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                groupOrder = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                // headerOrder is this unit's position within its header. Each later
                                // nozzle is moved left by gi_HNzlX and down by gi_HNzlY for each
                                // step.
                                headerOrder = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                // A header on the deepest dan ends the run at the nozzle, which
                                // lies left of column danColumn + 1 by gi_HNzlX per header order.
                                if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    // Each nozzle shifts left by gi_HNzlX * headerOrder, so several
                                    // indoor units on one header end at separate nozzle points
                                    // instead of on top of one another.
                                    toX = ((this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * headerOrder);
                                }
                                else if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002))
                                {
                                    // Types 30001/30002 whose deepest dan is not the header dan
                                    // stop one column short of danColumn when the header comes
                                    // before the RB. Otherwise they end at the header's nozzle in
                                    // the RB-offset columns.
                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    if (this.g_IndrUnit[i].HeaderDan < this.g_RbUnit[i].CurrentDan)
                                    {
                                        toX = this.gi_BiasX + (this.gi_Pwidth * (danColumn - 1));
                                    }
                                    else
                                    {
                                        danColumn = (this.g_IndrUnit[i].HeaderDan - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                        toX = ((this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * headerOrder);
                                    }
                                }
                            }
                            // The deepest dan passes the unit's own model code with Hol_piping 2
                            // and an empty second code. UseDscrgetbl is reset to 0 before each
                            // IndoorTotalModelCode_Hr call, and only the second pass may set it to
                            // 1.
                            ownModelCD = default(_TtlIndrModelCD);
                            ownModelCD.Hol = this.g_IndrUnit[i].INDR_ModelCD;
                            ownModelCD.Ver = 0;
                            ownModelCD.Hol_piping = 2;
                            ownModelCD.Ver_piping = 0;
                            discModelCD = default(_TtlIndrModelCD);
                            discModelCD.Ver = 0;
                            this.g_IndrUnit[i].Series = this.gs_Series;
                            this.g_IndrUnit[i].UseDscrgetbl = 0;
                            this.g_IndrUnit[i].IndoorTotalModelCode_Hr(j, this.g_RbUnit[i].CurrentDan, ownModelCD, discModelCD);
                            // When the RB sits on this dan and RBinfo is 0 or more, the RB's total
                            // of connected model codes is stored, and for RBinfo 2 also the join
                            // total from Sum_RbModelCD.
                            if ((this.g_RbUnit[i].CurrentDan == j) && (this.g_RbUnit[i].RBinfo >= 0))
                            {
                                this.g_RbUnit[i].TtlModelCD = this.Sum_eachRbCnnctdModelCD(i);
                                if (this.g_RbUnit[i].RBinfo == 2)
                                {
                                    this.g_RbUnit[i].JoinModelCD = this.Sum_RbModelCD(i);
                                }
                            }
                        }
                        else
                        {
                            _TtlIndrModelCD tmodel1;
                            _TtlIndrModelCD tmodel2;
                            if (this.g_IndrUnit[i].HdrInfo == 0)
                            {
                                // Without a header, a shallower dan gets a horizontal only when
                                // the next dan's group is this row's own or 0, as in Draw_Piping.
                                if (((this.g_IndrUnit[i].DanGrNo[j + 1] == (i + 1)) || (this.g_IndrUnit[i].DanGrNo[j + 1] == 0)) && ((j + 1) != 0))
                                {
                                    if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan == j))
                                    {
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                        toX = (this.gi_BiasX + (this.gi_Pwidth * danCounts[0])) + this.gi_Rbwidth;
                                        X = this.Hr_DrowMultiRbLine_VerType(p, i, toX, fromY, danCounts[0]);
                                    }
                                    else if ((this.g_RbUnit[i].RBinfo == 2) && (this.g_RbUnit[i].CurrentDan == j))
                                    {
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                        toX = (this.gi_BiasX + (this.gi_Pwidth * danCounts[0])) + this.gi_Rbwidth;
                                        X = this.Hr_DrowMultiRbLine_VerType(p, i, toX, fromY, danCounts[0]);
                                    }
                                    else
                                    {
                                        if (this.g_RbUnit[i].CurrentDan < j)
                                        {
                                            int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                            // Past the RB unit, the segment spans exactly one
                                            // column width, between columns danColumn and danColumn+1.
                                            fromX = this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1)) + this.gi_Rbwidth;
                                            toX = fromX - this.gi_Pwidth;
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan == j)
                                        {
                                            int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                            // At the RB dan the segment starts one column past the
                                            // RB column, plus gi_Rbwidth, and ends back on column
                                            // danCounts[0] without the RB width.
                                            fromX = this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1)) + this.gi_Rbwidth;
                                            toX = fromX - (this.gi_Pwidth + this.gi_Rbwidth);
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                        {
                                            int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                            // On the dan just before the RB, the segment starts on
                                            // column danCounts[0] without the RB width and ends on
                                            // column j.
                                            fromX = this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1));
                                            toX = this.gi_BiasX + (this.gi_Pwidth * j);
                                        }
                                        else
                                        {
                                            fromX = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                            toX = fromX - this.gi_Pwidth;
                                        }
                                        // The segment leading into the RB is dropped when RBinfo
                                        // is negative, or when the RB is joined to a row other
                                        // than this one.
                                        if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                        {
                                            if (this.g_RbUnit[i].RBinfo < 0)
                                            {
                                                fromX = -99;
                                            }
                                            else if ((this.g_RbUnit[i].RB_Mconnect != 0) && (this.g_RbUnit[i].RB_Mconnect != (i + 1)))
                                            {
                                                fromX = -99;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                groupOrder = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                headerOrder = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                {
                                    // With a header deeper than the RB, only rows of the header
                                    // group's owning row draw here, and only row 0 or a row
                                    // matching the index of Get_FstIndoor for the next dan's
                                    // group.
                                    if (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))
                                    {
                                        int nextDanGroupNo = this.g_IndrUnit[i].DanGrNo[j + 1];
                                        int index = this.Get_FstIndoor(nextDanGroupNo, j + 1).index;
                                        if ((i == 0) || (i == index))
                                        {
                                            if (this.g_RbUnit[i].CurrentDan < j)
                                            {
                                                int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                                fromX = this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1)) + this.gi_Rbwidth;
                                                toX = fromX - this.gi_Pwidth;
                                            }
                                            else if (this.g_RbUnit[i].CurrentDan == j)
                                            {
                                                if (this.IsincludeRbMulti(i, 1))
                                                {
                                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                                    toX = (this.gi_BiasX + (this.gi_Pwidth * danCounts[0])) + this.gi_Rbwidth;
                                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, toX, fromY, danCounts[0]);
                                                }
                                                else
                                                {
                                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                                    fromX = this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1)) + this.gi_Rbwidth;
                                                    toX = this.gi_BiasX + (this.gi_Pwidth * j);
                                                }
                                            }
                                            else
                                            {
                                                // Dans before the RB use plain columns. The segment
                                                // is dropped when the RB is joined to another row.
                                                fromX = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                                toX = fromX - this.gi_Pwidth;
                                                if ((this.g_RbUnit[i].RB_Mconnect > 0)
                                                    && (this.g_RbUnit[i].RB_Mconnect != (i + 1)))
                                                {
                                                    fromX = -99;
                                                }
                                            }
                                        }
                                    }
                                    else if (((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002)) && this.g_IndrUnit[i].HeaderDan == j)
                                    {
                                        // For header types 30001/30002 the segment collapses to
                                        // the nozzle point (fromX == toX). Both y values are moved
                                        // up to the header group's top row (i - groupOrder) plus this
                                        // nozzle's offset.
                                        int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                        toX = ((this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * headerOrder);
                                        fromX = toX;
                                        toY = this.gi_BiasY + (this.gi_PHeight * (i - groupOrder)) + (this.gi_HNzlY * headerOrder);
                                        fromY = toY;
                                    }
                                }
                                else if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    // groupOrder and headerOrder were already computed above with the same
                                    // arguments.
                                    groupOrder = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                    headerOrder = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                    // A header on or before the RB ends at the nozzle measured
                                    // from plain column j + 1, with no RB offset.
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    toX = (this.gi_BiasX + (this.gi_Pwidth * (j + 1))) - (this.gi_HNzlX * headerOrder);
                                }
                                else if (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))
                                {
                                    // Shallower dans of the header group draw one plain column,
                                    // only for row 0 or the first unit of the next dan's group.
                                    int nextDanGroupNo = this.g_IndrUnit[i].DanGrNo[j + 1];
                                    int index = this.Get_FstIndoor(nextDanGroupNo, j + 1).index;
                                    if ((i == 0) || (i == index))
                                    {
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                        toX = fromX - this.gi_Pwidth;
                                    }
                                }

                            }
                            tmodel1 = default(_TtlIndrModelCD);
                            tmodel2 = default(_TtlIndrModelCD);
                            tmodel1.Hol = 0;
                            tmodel1.Ver = 0;
                            tmodel1.Hol_piping = 0;
                            tmodel1.Ver_piping = 0;
                            this.g_IndrUnit[i].Series = this.gs_Series;
                            this.g_IndrUnit[i].UseDscrgetbl = 0;
                            this.g_IndrUnit[i].IndoorTotalModelCode_Hr(j, this.g_RbUnit[i].CurrentDan, tmodel1, tmodel2);
                            if ((this.g_RbUnit[i].CurrentDan == j) && (this.g_RbUnit[i].RBinfo >= 0))
                            {
                                this.g_RbUnit[i].TtlModelCD = this.Sum_eachRbCnnctdModelCD(i);
                                if (this.g_RbUnit[i].RBinfo == 2)
                                {
                                    this.g_RbUnit[i].JoinModelCD = this.Sum_RbModelCD(i);
                                }
                            }
                        }
                        // From here on, any positive fromX draws the horizontal for this dan. A run
                        // with no real indoor unit behind it is dashed, and is drawn only when
                        // future units are enabled in preferences.
                        if (fromX > 0)
                        {
                            doDraw = true;
                            isDash = false;
                            p.DashStyle = DashStyle.Solid;
                            // After a multi-RB line on a shallower dan, the start moves to the
                            // unit's own deepest column and realness is tested with
                            // HasRealIndoorUnit_V2. Every other run is tested with
                            // HasRealIndoorUnit_HR.
                            if ((X > 0) && (this.g_IndrUnit[i].CurrentDan != j))
                            {
                                int ownDanColumn = (this.g_IndrUnit[i].CurrentDan - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                fromX = this.gi_BiasX + (this.gi_Pwidth * ownDanColumn) + this.gi_Rbwidth;
                                if (!this.HasRealIndoorUnit_V2(i, j, 0))
                                {
                                    p.DashStyle = DashStyle.Dash;
                                    doDraw = CM.Preference_Future(this.gb_ReportVRF);
                                    isDash = true;
                                }
                            }
                            else if (!this.HasRealIndoorUnit_HR(i, j, 0))
                            {
                                p.DashStyle = DashStyle.Dash;
                                doDraw = CM.Preference_Future(this.gb_ReportVRF);
                                isDash = true;
                            }

                            if (doDraw)
                            {
                                if (p.DashStyle == DashStyle.Dash)
                                {
                                    // When a header added columns (totalDan < intMax4wayNo), a
                                    // dashed run that would overlap the previous horizontal on the
                                    // same y is clipped to start where that previous run ended
                                    // (lastEndX).
                                    if (totalDan < intMax4wayNo)
                                    {
                                        if (
                                            (this.g_IndrUnit[i].HeaderDan < 0)
                                            && (this.g_RbUnit[i].CurrentDan == (j + 1)) && (lastLineY == fromY)
                                            && (lastEndX < fromX))
                                        {
                                            fromX = lastEndX;
                                        }
                                    }
                                    else if (this.Hr_HasDxKit())
                                    {
                                        if ((this.g_RbUnit[i].CurrentDan == (j + 1)) && (lastLineY == fromY)
                                            && (lastEndX < fromX))
                                        {
                                            fromX = lastEndX;
                                        }
                                    }
                                    else if ((lastLineY == fromY) && (fromY == toY)
                                        && (lastEndX < fromX))
                                    {
                                        fromX = lastEndX;
                                    }
                                }
                                this._g.DrawLine(p, fromX, fromY, toX, toY);
                                this.DXF_Pipe(fromX, fromY, toX, toY, isDash);
                                // The last end point is updated only for segments actually drawn,
                                // so a hidden dashed run does not move the clipping point.
                                lastEndX = toX;
                                lastLineY = fromY;
                            }
                            // 헤더 사용시 분기/헤더 설치 가능 여부
                            // 일반적인 헤더(특이 구조 아닌 일반 헤더 적용시 지관 그리기)
                            if (this.g_IndrUnit[i].HdrInfo != 0)
                            {
                                if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    // The y moves to the group's top row (i - groupOrder) plus the
                                    // nozzle offset, so that each nozzle's run lands on its own
                                    // nozzle.
                                    toY = (this.gi_BiasY + (this.gi_PHeight * (i - groupOrder))) + (this.gi_HNzlY * headerOrder);
                                    fromY = toY;
                                    if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                    {
                                        int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                        // The header's second horizontal starts on column j, or on
                                        // the RB-offset column when the header is deeper than the
                                        // RB.
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * danColumn) + this.gi_Rbwidth;
                                    }
                                    else
                                    {
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * j);
                                    }

                                    doDraw = true;
                                    isDash = false;
                                    p.DashStyle = DashStyle.Solid;

                                    if (!this.HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        p.DashStyle = DashStyle.Dash;
                                        doDraw = CM.Preference_Future(this.gb_ReportVRF);
                                        isDash = true;
                                    }

                                    if (doDraw)
                                    {
                                        this._g.DrawLine(p, fromX, fromY, toX, toY);
                                        this.DXF_Pipe(fromX, fromY, toX, toY, isDash);
                                    }

                                    // Only the first nozzle (headerOrder == 0) places the header image
                                    // and its labels. The image itself is drawn in pass two, so
                                    // that it sits above the pipes.
                                    if (headerOrder == 0)
                                    {
                                        _HeaderPosInfo header;
                                        header = default(_HeaderPosInfo);
                                        header.HdrImg = this.g_HdrImageV[this.g_IndrUnit[i].HdrInfo - 1];
                                        header.X = fromX - this.gi_HderWidth[0];
                                        header.Y = fromY - (this.gi_HNzlY / 2);
                                        header.width = this.gi_HderWidth[0];
                                        header.height = this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1];
                                        this.g_IndrUnit[i].HeaderPosInfo = header;
                                        this.DXF_Header(fromX - this.gi_HderWidth[0], fromY - (this.gi_HNzlY / 2), this.gi_HderWidth[0], this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1]);
                                        if (this.g_DrawMode == 0)
                                        {
                                            // The header model comes from both the full sum and
                                            // the sum returned by
                                            // Calc_SumIndoorCapa_Ecsept_CoolingOnly, through
                                            // Make_Header_PipeDia_Hr.
                                            double sumIndoorModelCD = this.Calc_SumIndoorModelCD(this.g_IndrUnit[i], j);
                                            double CoolingOnlyCnt = this.Calc_SumIndoorCapa_Ecsept_CoolingOnly(this.g_IndrUnit[i], j); // 헤더 용량 계산시 냉방가능실내기만 계산
                                            _PipeDia piping = this.Make_Header_PipeDia_Hr(i, sumIndoorModelCD, CoolingOnlyCnt);
                                            SizeF spModelCdSize = this._g.MeasureString(piping.SP_Model, g_fntX);
                                            int x = (fromX + (this.gi_Pwidth / 8)) - ((int)spModelCdSize.Width);
                                            this._g.DrawString(piping.SP_Model, this.g_fntX, this.g_Brush, (float)x, (float)(fromY + this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1] + 2));
                                            this.DXF_MLTEXT(piping.SP_Model, this.g_fntX, this.g_Brush, x, fromY + this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1] + 2);
                                            // Size text is "liquid x gas", with the discharge size
                                            // inserted in the middle when Dia_Discharge is not
                                            // empty, for example "L x D x G".
                                            string ppSize = piping.Dia_Liquid + "x";

                                            if (piping.Dia_Discharge != "")
                                            {
                                                ppSize = ppSize + piping.Dia_Discharge + "x";
                                            }

                                            ppSize += piping.Dia_Gas;
                                            spModelCdSize = this._g.MeasureString(ppSize, this.g_fntPP);
                                            int spPosX = fromX - ((int)spModelCdSize.Width);
                                            int spPosY = fromY - ((int)spModelCdSize.Height);
                                            this._g.DrawString(ppSize, this.g_fntPP, this.g_Brush, (float)(spPosX - 2), (float)(spPosY - 2));
                                            this.DXF_MLTEXT(ppSize, this.g_fntPP, this.g_Brush, spPosX - 2, spPosY - 2);
                                            piping.X = spPosX + ((int)spModelCdSize.Width);
                                            piping.Y = spPosY;
                                            this.g_IndrUnit[i].Set_HeaderModel(j, piping);
                                            disp_PCLength(i, j); // 배관길이 표시
                                            Add_PPAblTable(i, j); // 배관가능
                                        }
                                    }
                                }
                            }
                            else // 일반적인 분기
                            {
                                // fittingLevel starts at 1 to mean "a fitting may go here". It is cleared
                                // when the next dan's group has no units behind it, so that no
                                // fitting is placed on a dead end.
                                fittingLevel = 1;
                                if (((this.g_IndrUnit[i].DanGrNo.Count > (j + 1)) && (this.g_IndrUnit[i].DanGrNo[j + 1] != 0)) && !this.HasBehindUnit_ThisGr(this.g_IndrUnit[i], j + 1))
                                {
                                    fittingLevel = 0;
                                }
                            }
                        }
                        // Vertical riser for this dan. fromY = -99 means no riser unless one of the
                        // rules below sets a y.
                        fromY = -99;
                        // The riser sits on column j. Past the RB it moves to the RB-offset column
                        // danColumn, plus gi_Rbwidth.
                        fromX = this.gi_BiasX + (this.gi_Pwidth * j);
                        if (this.g_RbUnit[i].CurrentDan < j)
                        {
                            int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                            fromX = this.gi_BiasX + (this.gi_Pwidth * danColumn) + this.gi_Rbwidth;
                        }
                        else
                        {
                            if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan < j))
                            {
                                fromX = (this.gi_BiasX + (this.gi_Pwidth * (danCounts[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                            }
                            else if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan > j))
                            {
                                // With a negative RBinfo and the RB on the next dan, the riser is
                                // removed when IsLastEnableRb2 holds.
                                if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                {
                                    if (this.IsLastEnableRb2(i, j))
                                    {
                                        fromX = -99;
                                    }
                                }
                            }
                            else if (((this.g_RbUnit[i].RBinfo == 2) && (j == (this.g_RbUnit[i].CurrentDan - 1))) && this.IsLastEnableRb2(i, j))
                            {
                                // With RBinfo 2 on the dan just before the RB, IsLastEnableRb2
                                // removes the riser for every row except the one named by
                                // RB_Mconnect − 1 (one-based).
                                int rbOwnerRow = this.g_RbUnit[i].RB_Mconnect - 1;
                                if ((rbOwnerRow >= 0) && (i != rbOwnerRow))
                                {
                                    fromX = -99;
                                }
                            }
                            else
                            {
                                fromX = this.gi_BiasX + (this.gi_Pwidth * j);
                            }
                            // When row 0's RB sits on dan 0 with RBinfo 2, no row gets a riser on
                            // dan 0.
                            if ((j == 0) && (this.g_RbUnit[0].CurrentDan == 0)
                                && (this.g_RbUnit[0].RBinfo == 2))
                            {
                                fromX = -99;
                            }
                        }
                        toX = fromX;
                        // Risers start from the same ownership rule as Draw_Piping: single-dan
                        // rows rise to the row above, and other rows rise only where another row
                        // owns dan j's group.
                        if (currentDan == 0)
                        {
                            if (i != 0)
                            {
                                fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                toY = this.gi_BiasY + (this.gi_PHeight * (i - 1));
                            }
                        }
                        else if ((this.g_IndrUnit[i].DanGrNo[j] != (i + 1)) && (this.g_IndrUnit[i].DanGrNo[j] != 0))
                        {
                            if (this.g_IndrUnit[i].HdrInfo == 0)
                            {
                                if (i != 0)
                                {
                                    fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                    toY = this.gi_BiasY + (this.gi_PHeight * (i - 1));

                                    // At the RB dan a negative RBinfo removes the riser. Before
                                    // the RB, a negative RBinfo keeps it only when
                                    // exist_availableRb finds an available RB.
                                    if (this.g_RbUnit[i].CurrentDan == j)
                                    {
                                        if (this.g_RbUnit[i].RBinfo < 0)
                                        {
                                            fromY = -99;
                                        }
                                    }
                                    else if (this.g_RbUnit[i].CurrentDan > j)
                                    {
                                        if (this.g_RbUnit[i].RBinfo < 0)
                                        {
                                            if (!this.exist_availableRb(i, j))
                                            {
                                                fromY = -99;
                                            }
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan != (j + 1))
                                        {
                                            // Otherwise, when the next dan's group is not this
                                            // row's, the riser is removed if that group and this
                                            // dan's group end at the same last unit.
                                            int nextGroupNo = this.g_IndrUnit[i].DanGrNo[j + 1];
                                            if (nextGroupNo != (i + 1))
                                            {
                                                IndoorPipeUnit nextLastUnit = this.Get_GrLastIndoor(nextGroupNo, j + 1);
                                                int thisGroupNo = this.g_IndrUnit[i].DanGrNo[j];
                                                Get_GrLastIndoor(nextGroupNo, j + 1);
                                                IndoorPipeUnit unit = this.Get_GrLastIndoor(thisGroupNo, j);
                                                if (nextLastUnit.index == unit.index)
                                                {
                                                    fromY = -99;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (j == this.g_IndrUnit[i].HeaderDan)
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                groupOrder = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                headerOrder = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                // The header riser stands at the nozzle x and drops from this row
                                // to the nozzle y on the group's first row. Its x follows the
                                // RB-offset columns when the header is deeper than the RB.
                                if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                {
                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                    fromX = ((this.gi_BiasX + (this.gi_Pwidth * (danColumn + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * headerOrder);
                                }
                                else
                                {
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (j + 1))) - (this.gi_HNzlX * headerOrder);
                                }
                                toX = fromX;
                                fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                toY = this.gi_BiasY + (this.gi_PHeight * (i - groupOrder)) + (this.gi_HNzlY * headerOrder);
                            }
                            else
                            {
                                bool drawRiser = true;
                                if (this.g_IndrUnit[i].DanGrNo.Count > (j + 1))
                                {
                                    // 헤더가 하나가 아닌 경우
                                    if (((j + 1) == this.g_IndrUnit[i].HeaderDan)
                                        && !this.HasBehindUnit_ThisGr(this.g_IndrUnit[i], j + 1)
                                        && (this.g_IndrUnit[i].DanGrNo[j + 1] != (this.g_IndrUnit[i].index + 1)))
                                    {
                                        drawRiser = false;
                                    }

                                    // 헤더가 그룹분기에 있을 경우
                                    if (j == this.g_RbUnit[i].CurrentDan)
                                    {
                                        drawRiser = false;
                                    }
                                }

                                if (drawRiser)
                                {
                                    fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                    toY = this.gi_BiasY + (this.gi_PHeight * (i - 1));
                                }
                            }
                        }

                        if ((fromY > 0) && (fromX > 0))
                        {
                            doDraw = true;
                            isDash = false;
                            p.DashStyle = DashStyle.Solid;
                            if (!this.HasRealIndoorUnit_HR(i, j, 1))
                            {
                                p.DashStyle = DashStyle.Dash;
                                doDraw = CM.Preference_Future(this.gb_ReportVRF);
                                isDash = true;
                            }
                            if (doDraw)
                            {
                                this._g.DrawLine(p, fromX, fromY, toX, toY);
                                this.DXF_Pipe(fromX, fromY, toX, toY, isDash);
                            }
                        }

                        #region SP 그리기
                        // SPInfo codes: 0 means no fitting, 1 means a branch fitting, 100 means a
                        // DX kit (types 30001/30002 only). fittingLevel >= 2 means a real branch: either
                        // this row owns the dan's group, or the next row joins it.
                        if (fittingLevel > 0)
                        {
                            // The candidate is raised as in Draw_Piping when this row owns dan j's
                            // group or the next row does not own its own. It is cleared when the
                            // RB is deeper and IsLastEnableRb holds.
                            if ((i + 1) < this.g_dtViwIndr.Count)
                            {
                                if ((this.g_IndrUnit[i].DanGrNo.Count > j) && (this.g_IndrUnit[i].DanGrNo[j] == (i + 1)))
                                {
                                    fittingLevel++;
                                }
                                else if ((this.g_IndrUnit[i + 1].DanGrNo.Count > j) && (this.g_IndrUnit[i + 1].DanGrNo[j] != (i + 2)))
                                {
                                    fittingLevel++;
                                    if ((this.g_RbUnit[i].CurrentDan > j) && this.IsLastEnableRb(i))
                                    {
                                        fittingLevel = 0;
                                    }
                                }

                                // On the dan just before an RBinfo-2 RB, the RB's owner row gets
                                // no fitting when IsLastEnableRb2 holds.
                                if (j == (this.g_RbUnit[i].CurrentDan - 1)
                                    && this.g_RbUnit[i].RBinfo == 2
                                    && (this.g_RbUnit[i].RB_Mconnect - 1) == i
                                    && this.IsLastEnableRb2(i, j))
                                {
                                    fittingLevel = 0;
                                }
                            }

                            if (fittingLevel > 1)
                            {
                                // The RB's own dan never receives a code here; the RB is labelled
                                // separately in the second pass.
                                if (this.g_RbUnit[i].CurrentDan != j)
                                {
                                    if (((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002)))
                                    {
                                        if (
                                            this.Get_SameDaGrNos(this.g_IndrUnit[i], j) == 1
                                            && this.g_IndrUnit[i].DanGrNo[j] == (i + 1))
                                        {
                                            this.g_IndrUnit[i].SPInfo[j] = 100;
                                        }
                                        else if (this.g_IndrUnit[i].HdrInfo == 0 || this.g_IndrUnit[i].HeaderDan != j)
                                        {
                                            this.g_IndrUnit[i].SPInfo[j] = 1;
                                        }

                                    }
                                    else
                                    {
                                        this.g_IndrUnit[i].SPInfo[j] = 1;

                                    }
                                }
                            }
                            else if (((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002))
                                && (j == this.g_IndrUnit[i].CurrentDan && this.g_IndrUnit[i].SPInfo.Count > j))
                            {
                                this.g_IndrUnit[i].SPInfo[j] = 100;
                            }
                        }
                        else
                        {
                            // A dan that was not a candidate still gets 100 on the deepest dan of
                            // types 30001/30002. Header rows may also get a fitting on dans before
                            // the RB.
                            if (j == this.g_IndrUnit[i].CurrentDan)
                            {
                                if (this.g_IndrUnit[i].SPInfo.Count > j)
                                {
                                    if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002))
                                    {
                                        this.g_IndrUnit[i].SPInfo[j] = 100;
                                    }
                                }
                            }
                            else if ((this.g_RbUnit[i].CurrentDan != j) && (this.g_IndrUnit[i].HdrInfo != 0))
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                if ((this.g_IndrUnit[i].HeaderDan != j))
                                {
                                    groupOrder = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                    // Only the header group's first row (groupOrder == 0) decides
                                    // fittings on the dans leading to the header.
                                    if (groupOrder == 0)
                                    {
                                        if (this.g_IndrUnit[i].HeaderDan > j)
                                        {
                                            // Only when the last unit of dan j's group differs
                                            // from the last unit of the header dan's group does
                                            // the dan get 1. That is then undone when the next
                                            // dan's group is not this row's, when the RB is deeper
                                            // and joined to another row, or, with the RB on the
                                            // next dan, when the last unit is the final row or the
                                            // same unit, or when IsLastEnableRb2 holds.
                                            int ownGrLastIndex = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j], j).index;
                                            int otherGrLastIndex = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan], this.g_IndrUnit[i].HeaderDan).index;
                                            if (ownGrLastIndex != otherGrLastIndex)
                                            {
                                                this.g_IndrUnit[i].SPInfo[j] = 1;
                                                if (this.g_IndrUnit[i].DanGrNo.Count > (j + 1))
                                                {
                                                    if (this.g_IndrUnit[i].DanGrNo[j + 1] != (i + 1))
                                                    {
                                                        this.g_IndrUnit[i].SPInfo[j] = 0;
                                                    }
                                                    else if (
                                                        (this.g_RbUnit[i].RB_Mconnect > 0)
                                                        && (this.g_RbUnit[i].RB_Mconnect != (i + 1))
                                                        )
                                                    {
                                                        if (this.g_RbUnit[i].CurrentDan > j)
                                                        {
                                                            this.g_IndrUnit[i].SPInfo[j] = 0;
                                                        }
                                                    }
                                                    else if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                                    {
                                                        otherGrLastIndex = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j + 1], this.g_RbUnit[i].CurrentDan).index;
                                                        if (this.g_IndrUnit[this.g_dtViwIndr.Count - 1].index == otherGrLastIndex)
                                                        {
                                                            this.g_IndrUnit[i].SPInfo[j] = 0;
                                                        }
                                                        else
                                                        {
                                                            int thisGrLastIndex = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j], j).index;
                                                            if (otherGrLastIndex == thisGrLastIndex)
                                                            {
                                                                this.g_IndrUnit[i].SPInfo[j] = 0;
                                                            }
                                                        }
                                                        if (this.IsLastEnableRb2(i, j))
                                                        {
                                                            this.g_IndrUnit[i].SPInfo[j] = 0;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if ((this.g_RbUnit[i].CurrentDan == (j + 1)) && (this.g_RbUnit[i].RBinfo != -1))
                                        {
                                            // A header row whose header lies shallower than dan j
                                            // gets a fitting when the RB is on the next dan and
                                            // RBinfo is not −1.
                                            this.g_IndrUnit[i].SPInfo[j] = 1;
                                        }

                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
                pp = "";
                // Second pass. Dans run from totalDan down and rows from last to first; dans
                // beyond a row's DanGrNo count are skipped for fittings and labels.
                for (int j = totalDan; j >= 0; j--)
                {
                    for (int i = this.g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int count = this.g_IndrUnit[i].DanGrNo.Count;
                        if (j < count)
                        {
                            if (this.g_IndrUnit[i].SPInfo[j] != 0)
                            {
                                // Two totals are computed: Calc_TotalIndoorModelCD and
                                // Calc_TotalIndoorModelCD_Except_Cooling. UseDscrgetbl becomes 1
                                // only when IsJustOneSingleRb holds for the dan's group.
                                _TtlIndrModelCD tmodel1 = this.Calc_TotalIndoorModelCD(i, j);
                                _TtlIndrModelCD tmodel2 = this.Calc_TotalIndoorModelCD_Except_Cooling(i, j);
                                this.g_IndrUnit[i].Series = this.gs_Series;
                                this.g_IndrUnit[i].UseDscrgetbl = 0;
                                if ((this.g_IndrUnit[i].DanGrNo.Count > j)
                                    && this.IsJustOneSingleRb(i, j, this.g_IndrUnit[i].DanGrNo[j])
                                    )
                                {
                                    this.g_IndrUnit[i].UseDscrgetbl = 1;
                                }

                                this.g_IndrUnit[i].IndoorTotalModelCode_Hr(j, this.g_RbUnit[i].CurrentDan, tmodel1, tmodel2);
                                fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                // A fitting past the RB sits on the RB-offset column. A DX kit
                                // there moves to column intMax4wayNo. Dans at or before the RB use
                                // column j.
                                if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * danColumn) + this.gi_Rbwidth;
                                    // DXKIT 적용시 좌표값
                                    if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                    {
                                        fromX = this.gi_BiasX + (this.gi_Pwidth * intMax4wayNo) + this.gi_Rbwidth;
                                    }
                                }
                                else if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (danCounts[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                                }
                                else
                                {
                                    fromX = this.gi_BiasX + (this.gi_Pwidth * j);
                                }

                                // DXKIT 적용시 좌표값
                                if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                {
                                    // DX kits in this diagram are always drawn with the double
                                    // flag false, and their point is stored per row.
                                    this.Draw_PipingDXKit(p, this.g_IndrUnit[i], false, fromX, fromY);
                                    this.g_DxkPos[i].X = fromX;
                                    this.g_DxkPos[i].Y = fromY;
                                }
                                else
                                {
                                    // The fitting image is centred on the point, 2 pixels higher
                                    // on screen than the DXF copy. Slot 2's model is refreshed and
                                    // written only when either side has a real unit, and cleared
                                    // otherwise.
                                    if (doDrawSP(i, j))
                                    {
                                        this._g.DrawImage(this.g_SPImage, (fromX - (this.g_SPImage.Width / 2)), ((fromY - (this.g_SPImage.Height / 2)) - 2), this.gi_SPwidth, this.gi_SPwidth);
                                        this.DXF_SP(fromX - (this.g_SPImage.Width / 2), fromY - (this.g_SPImage.Height / 2), this.gi_SPwidth, this.gi_SPwidth);
                                    }
                                    if (g_DrawMode == 0
                                        && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                    {
                                        if (HasRealIndoorUnit_HR(i, j, 1) | HasRealIndoorUnit_HR(i, j, 0))
                                        {
                                            if (i == 0 && j == 0) // 4way의 경우 처리
                                            {
                                                this.g_IndrUnit[i].PipeDiameter[j][2] = Change_SPModel(this.g_IndrUnit[i].PipeDiameter[j][2], tmodel1);
                                            }
                                            else
                                            {
                                                this.g_IndrUnit[i].PipeDiameter[j][2] = CompareAndChange_SPModel(this.g_IndrUnit[i], j, tmodel1);
                                            }

                                            string Output_SP_Model = this.g_IndrUnit[i].PipeDiameter[j][2].SP_Model;
                                            this._g.DrawString(Output_SP_Model, this.g_fntX, this.g_Brush, (float)(fromX + 2), (float)(fromY + 5));
                                            this.DXF_MLTEXT(Output_SP_Model, this.g_fntX, this.g_Brush, fromX + 5, fromY + 10);
                                        }
                                        else
                                        {
                                            this.g_IndrUnit[i].PipeDiameter[j][2].SP_Model = "";
                                        }
                                    }
                                }
                            }

                            // The header image is drawn at the row's last dan by the row owning
                            // the header dan's group, on top of the already drawn pipes.
                            if (((this.g_IndrUnit[i].HdrInfo != 0) && (j == (count - 1))) && ((this.g_IndrUnit[i].HeaderPosInfo.HdrImg != null) && (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))))
                            {
                                this._g.DrawImage(this.g_IndrUnit[i].HeaderPosInfo.HdrImg, this.g_IndrUnit[i].HeaderPosInfo.X, this.g_IndrUnit[i].HeaderPosInfo.Y, this.g_IndrUnit[i].HeaderPosInfo.width, this.g_IndrUnit[i].HeaderPosInfo.height);
                            }

                            if (this.g_DrawMode == 0)
                            {
                                #region PP 배관사이즈 그리기
                                // The outdoor-side slot-0 size ends 2 pixels before column
                                // intMax4wayNo + 1 plus gi_Rbwidth. PipePosXY is stored even when
                                // the label is hidden, but lengths and the pipe table follow the
                                // label.
                                if (j == (count - 1) && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                {
                                    pp = this.g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid + "x";
                                    pp = pp + this.g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                                    SizeF ppTextSize = this._g.MeasureString(pp, this.g_fntPP);
                                    fromX = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    fromX = fromX - ((int)ppTextSize.Width);
                                    fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                    fromY -= (int)ppTextSize.Height;
                                    if (HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)(fromX - 2), (float)(fromY - 2));
                                        this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, fromX - 2, fromY - 2);
                                    }

                                    Point pipePos;
                                    pipePos = default(Point);
                                    pipePos.X = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    pipePos.Y = fromY;
                                    this.g_IndrUnit[i].PipePosXY = pipePos;
                                    if (HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        disp_CurrentPPLength(i); // 현재지관 배관길이
                                        Add_PPAblTable(i, -1); // 배관가능
                                    }
                                }
                                #endregion

                                bool drawflag = false;
                                // Inner label for each dan with a code: the group's owner row
                                // writes it when either side is real, other rows when the riser
                                // side is real. drawflag records that it was written.
                                if (this.g_IndrUnit[i].SPInfo[j] != 0 && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                {
                                    int export_x = this.gi_BiasX + (this.gi_Pwidth * j);
                                    // DXKIT 적용시 좌표값
                                    if (this.g_RbUnit[i].CurrentDan < j)
                                    {
                                        int danColumn = (j - this.g_RbUnit[i].CurrentDan) + danCounts[0];
                                        export_x = this.gi_BiasX + (this.gi_Pwidth * danColumn) + this.gi_Rbwidth;
                                        if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                        {
                                            export_x = this.gi_BiasX + (this.gi_Pwidth * intMax4wayNo) + this.gi_Rbwidth;
                                        }
                                    }

                                    int export_y = this.gi_BiasY + (this.gi_PHeight * i);
                                    SizeF ppTextSize = default(SizeF);
                                    if (this.g_IndrUnit[i].DanGrNo[j] == (this.g_IndrUnit[i].index + 1))
                                    {
                                        if (this.HasRealIndoorUnit_HR(i, j, 0) | this.HasRealIndoorUnit_HR(i, j, 1))
                                        {
                                            drawflag = true;  //지관그릴플래그
                                            string div_pipe = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Discharge;
                                            pp = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                            // An empty Dia_Discharge leaves the plain "liquid x
                                            // gas" form.
                                            if (div_pipe != "")
                                            {
                                                pp = pp + div_pipe + "x";
                                            }

                                            pp = pp + this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                            ppTextSize = this._g.MeasureString(pp, this.g_fntPP);
                                            export_x -= (int)ppTextSize.Width;
                                            export_y -= (int)ppTextSize.Height;
                                            this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)(export_x + 1), (float)(export_y - 2));
                                            this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, export_x + 1, export_y - 2);
                                        }
                                    }
                                    else if (this.HasRealIndoorUnit_HR(i, j, 1))
                                    {
                                        drawflag = true;  //지관그릴플래그
                                        string div_pipe = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Discharge;
                                        pp = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                        if (div_pipe != "")
                                        {
                                            pp = pp + div_pipe + "x";
                                        }

                                        pp = pp + this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                        ppTextSize = this._g.MeasureString(pp, this.g_fntPP);
                                        export_x -= (int)ppTextSize.Width;
                                        export_y -= (int)ppTextSize.Height;
                                        this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)(export_x + 1), (float)(export_y - 2));
                                        this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, export_x + 1, export_y - 2);
                                    }
                                    // Only a written label stores its right end and top in slot 0
                                    // and updates lengths and the pipe table. Unlike Draw_Piping,
                                    // nothing resets X and Y here when no label is written.
                                    if (drawflag)
                                    {
                                        this.g_IndrUnit[i].PipeDiameter[j][0].X = export_x + ((int)ppTextSize.Width);
                                        this.g_IndrUnit[i].PipeDiameter[j][0].Y = export_y;
                                        disp_PCLength(i, j); // 배관길이 표시
                                        Add_PPAblTable(i, j); // 배관가능
                                    }

                                }
                            }
                        }
                        #region RB 및 지관 표시
                        // RB labels in mode 0 for an RB on this dan with RBinfo 0 or 2. This step
                        // runs for every row, even where dan j lies beyond the row's own dans.
                        if ((this.g_DrawMode == 0) && (this.g_RbUnit[i].CurrentDan == j))
                        {
                            if ((this.g_RbUnit[i].RBinfo == 0) || (this.g_RbUnit[i].RBinfo == 2))
                            {
                                int hr_flag = 0;
                                double totalcnt_D = 0d;
                                // The RB's total comes from Sum_eachRbCnnctdModelCD with its out
                                // flag and discharge total. An RBinfo-2 RB owned by this row uses
                                // the join total instead.
                                double totalcnt = this.Sum_eachRbCnnctdModelCD(i, out hr_flag, out totalcnt_D);

                                if (this.g_RbUnit[i].RBinfo == 2)
                                {
                                    if (this.g_RbUnit[i].RB_Mconnect > 0 && this.g_RbUnit[i].RB_Mconnect == (i + 1))
                                    {
                                        totalcnt = this.g_RbUnit[i].JoinModelCD;
                                    }
                                }

                                this.g_RbUnit[i].IndoorTotalModelCode_Hr(totalcnt, i, hr_flag, totalcnt_D);
                                this.g_RbUnit[i].PipeDiameter = this.Change_PPDia_B_RBallIndoor(i, this.g_RbUnit[i].PipeDiameter);
                                fromX = this.gi_BiasX + (this.gi_Pwidth * danCounts[0]);
                                fromY = this.gi_BiasY + (this.gi_PHeight * i);
                                string pipe_mdname = this.g_RbUnit[i].PipeDiameter.SP_Model;
                                // The RB model is written 2 pixels right of the RB column plus the
                                // RB's width, and 20 pixels further when RBinfo 2 and NozzleNo is
                                // not 1.
                                int x = fromX + this.g_RbUnit[i].Width + 2;


                                if (this.g_RbUnit[i].RBinfo == 2 && this.g_RbUnit[i].NozzleNo != 1)
                                {
                                    x += 20;
                                }

                                // An RB with RBinfo 0 and no real unit gets an empty SP_Model and
                                // no model text.
                                if ((this.g_RbUnit[i].RBinfo == 0 || this.g_RbUnit[i].RBinfo == 1)
                                    && !HasRealIndoorUnit_HR(i, j, 0))
                                {
                                    _PipeDia Pipe = this.g_RbUnit[i].PipeDiameter;
                                    Pipe.SP_Model = "";
                                    this.g_RbUnit[i].PipeDiameter = Pipe;
                                }
                                else
                                {
                                    this._g.DrawString(pipe_mdname, this.g_fntX, this.g_Brush, (float)x, (float)(fromY + 2));
                                    this.DXF_MLTEXT(pipe_mdname, this.g_fntX, this.g_Brush, x, fromY + 2);
                                }

                                // An RBinfo-2 RB joined to another row writes its three-part size
                                // above the row, offset by half the indoor height. Its point is
                                // saved in slot 0 before lengths run.
                                if (this.g_RbUnit[i].RBinfo == 2 && this.g_RbUnit[i].RB_Mconnect > 0 && this.g_RbUnit[i].RB_Mconnect != (i + 1))
                                {
                                    pp = this.g_RbUnit[i].PipeDiameter.Dia_Liquid + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Discharge + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Gas;
                                    SizeF ppTextSize = this._g.MeasureString(pp, this.g_fntPP);
                                    fromX -= 8;
                                    fromY -= (this.g_IndrUnit[i].Height + (int)ppTextSize.Height) / 2 + 5;
                                    this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)fromX, (float)(fromY - ((int)ppTextSize.Height + 2)));
                                    this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, fromX, fromY - ((int)ppTextSize.Height + 2));
                                    this.g_IndrUnit[i].PipeDiameter[j][0].X = fromX - 5;
                                    this.g_IndrUnit[i].PipeDiameter[j][0].Y = fromY;
                                    disp_PCLength(i, j); // 배관길이 표시
                                    Add_PPAblTable(i, j); // 배관가능
                                }
                                else if (this.HasRealIndoorUnit_HR(i, j, 0) | this.HasRealIndoorUnit_HR(i, j, 1))  //지관그릴플래그
                                {
                                    // Otherwise, with a real unit on either side, the three-part
                                    // size is right-aligned ending at the RB column, shifted 2
                                    // pixels right for row 0 at dan 0.
                                    pp = this.g_RbUnit[i].PipeDiameter.Dia_Liquid + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Discharge + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Gas;
                                    SizeF ppTextSize = this._g.MeasureString(pp, this.g_fntPP);
                                    fromX -= ((int)ppTextSize.Width);
                                    if (i == 0 && j == 0)
                                    {
                                        fromX += 2;
                                    }
                                    fromY -= ((int)ppTextSize.Height);
                                    this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)fromX, (float)(fromY - 2));
                                    this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, fromX, fromY - 2);
                                    this.g_IndrUnit[i].PipeDiameter[j][0].X = fromX + ((int)ppTextSize.Width);
                                    this.g_IndrUnit[i].PipeDiameter[j][0].Y = fromY;
                                    disp_PCLength(i, j); // 배관길이 표시
                                    Add_PPAblTable(i, j); // 배관가능
                                }
                            }
                        } // end if
                        #endregion
                    }
                } // end for
            } //end if
            // The counts returned include the header columns added at the start.
            return danCounts;
        }

        // From 004_InstConst/src/Modure/DrawPiping.HrIndoorPiping.cs (Draw_EachIndoorPiping_Hr).
        /// <summary>
        /// Walks one indoor unit's pipe run from its row back toward the outdoor side, drawing each
        /// segment when pb_drwFlg is set and summing standard lengths when pb_CalcFlg is set.
        /// pi_avblPPL gets 1 at each pipe level (dan) the starting unit uses.
        /// </summary>
        public double Draw_EachIndoorPiping_Hr(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg,out int[] pi_avblPPL)
        {
            // With no indoor units the result is 0 with a two-element flag array.
            if (this.g_IndrUnit == null || this.g_IndrUnit.Length == 0)
            {
                pi_avblPPL = new int [2];
                return 0;
            }
            // One flag per dan of the starting unit. A flag is set to 1 where a length was counted
            // while the walk was still on that unit, and in the multi-RB cases.
            pi_avblPPL=new int[this.g_IndrUnit[pi_sttIdx].DanGrNo.Count];
            
            if (this.g_IndrUnit.Length == 0)
            {
                return 0;
            }
            double calcLngth = 0;
            double StdLth=0;
            int maxdn = 0;
            int x1=0;
            int y=0;
            int x2;
            int avlb_pipe = 0;
            bool rb_branch_flag = false;

            // The column bounds are recomputed exactly as in Draw_Piping_Hr, so the walked path
            // falls on the same x values as the full diagram.
            int[] pi_HMaxDans=Hr_getMaxDan(this.g_IndrUnit[0], this.g_dtViwIndr.Count);
            maxdn=pi_HMaxDans[0]+pi_HMaxDans[1];

            bool[] Has_body=new bool[2];

            if (Hr_HasHeader(this.g_IndrUnit[0], this.g_dtViwIndr.Count,out Has_body))
            {
                if (Has_body[0] == true)
                {
                    pi_HMaxDans[0]++;
                }
                if (Has_body[1] == true)
                {
                    pi_HMaxDans[1]++;
                }
                maxdn = pi_HMaxDans[0] + pi_HMaxDans[1];
            }
            int stt_idx = pi_sttIdx;
            int Cdan = this.g_IndrUnit[stt_idx].CurrentDan;

            // Only the normal and two-module modes walk the path. Other modes return 0 with every
            // flag 0.
            if (this.g_DrawMode == (int)DrawPipeUnit.DrawPipeMode.DrawNormal
                || this.g_DrawMode == (int)DrawPipeUnit.DrawPipeMode.DrawTwoModule)
            {
                rb_branch_flag = false;
                // First step: the deepest dan's run from the outdoor side, on the starting row's
                // y.
                y = this.gi_BiasY + this.gi_PHeight * stt_idx;
                int y2 = y;

                if (this.g_IndrUnit[stt_idx].HdrInfo == 0)
                {  
                    // An RB on the deepest dan with a negative RBinfo or RbimjinBranch ends the
                    // run at the RB column and sets rb_branch_flag for the multi-RB step below.
                    if (this.g_RbUnit[stt_idx].RBinfo < 0 && this.g_RbUnit[stt_idx].CurrentDan == Cdan)
        {
                            x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn + 1) + this.gi_Rbwidth;
        x1 = this.gi_BiasX + this.gi_Pwidth * pi_HMaxDans[0] + this.gi_Rbwidth;
        rb_branch_flag=true;
        }		
        else if (this.g_RbUnit[stt_idx].RBinfo == (int)IndoorPipeUnit.RBinfo.RbimjinBranch
        && this.g_RbUnit[stt_idx].CurrentDan == Cdan)
        {
        x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn + 1) + this.gi_Rbwidth;
        x1 = this.gi_BiasX + this.gi_Pwidth * pi_HMaxDans[0] + this.gi_Rbwidth;
        rb_branch_flag=true;
        }
        else if (this.g_RbUnit[stt_idx].CurrentDan < Cdan)
        {
        // A deepest dan past the RB ends on the RB-offset column tcd. Example: deepest dan 3, RB
        // at 1 and pi_HMaxDans[0] 2 give column 4, plus gi_Rbwidth.
        int tcd = Cdan - this.g_RbUnit[stt_idx].CurrentDan + pi_HMaxDans[0];
        x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn + 1) + this.gi_Rbwidth;
        x1 = this.gi_BiasX + this.gi_Pwidth*tcd + this.gi_Rbwidth;
        }
        else if(this.g_RbUnit[stt_idx].RBinfo < 0 && this.g_RbUnit[stt_idx].CurrentDan < Cdan)
        {
        x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn+1) + this.gi_Rbwidth;
        x1 = this.gi_BiasX + this.gi_Pwidth * (pi_HMaxDans[0] + (Cdan-this.g_RbUnit[stt_idx].CurrentDan) )  + this.gi_Rbwidth;
        }
        else
        {
        x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn + 1) + this.gi_Rbwidth;
        x1 = this.gi_BiasX + this.gi_Pwidth * Cdan;
        }
                    // The run's length is PipeDLngth converted by CnvertStdLemgth. It counts only
                    // when that text is not blank and Is_AvailablePipe(stt_idx, −1) holds;
                    // otherwise it adds 0.
                    if (pb_CalcFlg == true)
                    {
                        StdLth=0;
        if(this.g_IndrUnit[stt_idx].PipeDLngth.Trim() != "")
        {
        if(this.Is_AvailablePipe(stt_idx, -1) == true)
        {
        StdLth = uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeDLngth);
        }
        else
        {
        StdLth=0;
        }
        }
        else
        {
        StdLth = 0;
        }
                        calcLngth=StdLth;
                        if (stt_idx == pi_sttIdx)
                        {
                            pi_avblPPL[this.g_IndrUnit[stt_idx].CurrentDan] = 1;
                        }
                    }
                    if (pb_drwFlg == true)
                    {
                        this._g.DrawLine(p_pen, x2, y, x1, y2);
                        DXF_Pipe(x2, y, x1, y2, false);
                    }
                    if(rb_branch_flag == true)
        {
        #region DrawMultiRbLine

                    bool FindBrach=false;
                    int rbbranch_stt=0;
                    // Hr_DrowMultiRbLine_EachVerType may move the walk to another row, returned as
                    // stt_idx. When it reports a branch, that row's length at its RB dan is added.
                    stt_idx=this.Hr_DrowMultiRbLine_EachVerType( pb_drwFlg, p_pen,  stt_idx, x1,  y2, pi_HMaxDans[0], out FindBrach,out rbbranch_stt) ;


        if(FindBrach==true)
        {
        StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[rbbranch_stt].PipeCLength[this.g_RbUnit[rbbranch_stt].CurrentDan]);
                        calcLngth+=StdLth;
        }
        #endregion
        }
                }
                else
                {
                    // When the header comes before the RB, the walk jumps straight to the header
                    // dan. If the RB lies between the deepest dan and the header, the RB dan's
                    // length is added and flagged for the starting unit.
                    if (this.g_IndrUnit[stt_idx].HeaderDan < this.g_RbUnit[stt_idx].CurrentDan)
                    {
                        int tempCdan=Cdan;
                        Cdan=this.g_IndrUnit[stt_idx].HeaderDan;
                        if (pb_CalcFlg == true
                        && tempCdan != Cdan
                        && this.g_RbUnit[stt_idx].CurrentDan <= tempCdan
                        && this.g_RbUnit[stt_idx].CurrentDan > Cdan)
                        {
                            if (this.g_IndrUnit[stt_idx].PipeCLength[this.g_RbUnit[stt_idx].CurrentDan] != "")
                            {
                                StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeCLength[this.g_RbUnit[stt_idx].CurrentDan]);
                            }
                            else
                            {
                                StdLth = 0;
                            }
                            calcLngth+=StdLth;
                            if (stt_idx == pi_sttIdx)
                            {
                                pi_avblPPL[this.g_RbUnit[stt_idx].CurrentDan] = 1;
                            }
                        }
                    }              
        // Drow_Header_Line draws the header path and returns the dan the walk continues from.
        Cdan=this.Drow_Header_Line(p_pen, stt_idx, Cdan,pi_HMaxDans,pb_drwFlg);

                    if (pb_CalcFlg == true)
                    {
        if(this.g_IndrUnit[stt_idx].PipeDLngth.Trim() != "")
        {
        if(this.Is_AvailablePipe(stt_idx, -1) == true)
        {
        StdLth = this.uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeDLngth);
        }
        else
        {
        StdLth=0;
        }
        }
        else
        {
        StdLth = 0;
        }
                    calcLngth+=StdLth;
        // Types CLG3_FOUR and CLG3_FOUR2 also add the deepest dan's PipeCLength, under the same
        // blank and availability tests.
        if(STC_GLB.Cnvrt_int(0,(this.g_IndrUnit[stt_idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR
        || STC_GLB.Cnvrt_int(0,(this.g_IndrUnit[stt_idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR2)
        {
        if(this.g_IndrUnit[stt_idx].PipeCLength.Count> this.g_IndrUnit[stt_idx].CurrentDan)
        {
        if(this.g_IndrUnit[stt_idx].PipeCLength[this.g_IndrUnit[stt_idx].CurrentDan].Trim() != "")
        {
        if(this.Is_AvailablePipe(stt_idx,this.g_IndrUnit[stt_idx].CurrentDan) == true)
        {
        StdLth = this.uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeCLength[this.g_IndrUnit[stt_idx].CurrentDan]);
        }
        else
        {
        StdLth=0;
        }
        }
        else
        {
        StdLth=0;
        }
        }
        else
        {
        StdLth = 0;
        }
                        calcLngth += StdLth;
        }
                    if (stt_idx == pi_sttIdx)
                    {
                        pi_avblPPL[this.g_IndrUnit[stt_idx].CurrentDan] = 1;
                    }
                    stt_idx -= avlb_pipe;
                    }
                }
            // Main walk. A row that owns dan Cdan's group (or has group 0) draws a horizontal and
            // steps Cdan down; otherwise it draws a riser and steps up one row. Example: row 2
            // owning its dan-1 group draws dan 1, then at dan 0 with group 1 it rises to row 1,
            // then to row 0, which owns group 1 and ends the loop.
            while (Cdan>= 0 && stt_idx >= 0)
            {
                rb_branch_flag = false;
                //side
                if (this.g_IndrUnit[stt_idx].DanGrNo[Cdan] == (stt_idx + 1) 
                    || this.g_IndrUnit[stt_idx].DanGrNo[Cdan] == 0) 
                {
                    y = this.gi_BiasY + this.gi_PHeight * stt_idx;
                    y2 = y;
                    // At row 0, dan 0 there is nowhere further to go; Cdan becomes −1 and the loop
                    // stops.
                    if (Cdan == 0 && stt_idx == 0)
                    {
                        Cdan = Cdan - 1;
                    }
                    else
                    {
                        if (Cdan >= 0)
                        {
                            // Past the RB the segment spans one RB-offset column. On the dan right
                            // after the RB, a negative or RbimjinBranch RBinfo starts the multi-RB
                            // step; any other value stretches the segment back over the RB width.
                            if (this.g_RbUnit[stt_idx].CurrentDan < Cdan)
                            {
                                int tcd = Cdan - this.g_RbUnit[stt_idx].CurrentDan + pi_HMaxDans[0];
                                x2 = this.gi_BiasX + this.gi_Pwidth * tcd + this.gi_Rbwidth;
                                x1 = x2 - this.gi_Pwidth;
                                if (this.g_RbUnit[stt_idx].CurrentDan == Cdan - 1)
                                {
                                    if (this.g_RbUnit[stt_idx].RBinfo < 0)
                                    {
                                        rb_branch_flag = true;
                                    }
        else if(this.g_RbUnit[stt_idx].RBinfo == (int)IndoorPipeUnit.RBinfo.RbimjinBranch)
        {
        rb_branch_flag = true;
        }
        else
        {
        x1 = x1 - this.gi_Rbwidth;
        }
                                }
                            }
                            else
                            {
                                // At or before the RB the segment starts on column Cdan (or the RB
                                // column) and ends one column lower. At Cdan 1 it ends at
                                // gi_BiasX.
                                if (this.g_RbUnit[stt_idx].CurrentDan == Cdan)
                                {
                                    int tcd = Cdan - this.g_RbUnit[stt_idx].CurrentDan + pi_HMaxDans[0];
                                    x2 = this.gi_BiasX + this.gi_Pwidth * tcd;
                                }
                                else
                                {
                                    x2 = this.gi_BiasX + this.gi_Pwidth * Cdan;
                                }
                                if (Cdan == 1)
                                {
                                    x1 = this.gi_BiasX;
                                }
                                else
                                {
                                    x1 = this.gi_BiasX + this.gi_Pwidth * (Cdan - 1) ;
                                }
                            }
                            
                            // A dan's length counts only where a size label position was stored in
                            // slot 0 (X or Y nonzero), PipeCLength is not empty and
                            // Is_AvailablePipe holds.
                            if (pb_CalcFlg == true)
                            {
                                if (this.g_IndrUnit[stt_idx].PipeDiameter[Cdan][0].X != 0
                                    || this.g_IndrUnit[stt_idx].PipeDiameter[Cdan][0].Y != 0)
                                {
                                    if (this.g_IndrUnit[stt_idx].PipeCLength[Cdan] != "")
                                    {
                                        if (this.Is_AvailablePipe(stt_idx,Cdan) == true) 
                                        {
                                            StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeCLength[Cdan]); 
                                        }
                                        else
                                        {
                                            StdLth=0;
                                        }
                                    }
                                    else
                                    {
                                        StdLth=0;
                                    }
                                    calcLngth+=StdLth;
                                    if (stt_idx == pi_sttIdx)
                                    {
                                        pi_avblPPL[Cdan] = 1;
                                    }
                                }
                            }
                            if (pb_drwFlg == true)
                            {
                                this._g.DrawLine(p_pen, x2, y, x1, y2);
                                DXF_Pipe(x2, y, x1, y2,false);
                            }
                            // In the loop, a found RB branch sets its dan's flag even when the
                            // walk has moved off the starting row.
                            if (rb_branch_flag == true)
                            {
        #region DrawMultiRbLine
                                bool FindBrach=false;
        int rbbranch_stt=0;
                                stt_idx = this.Hr_DrowMultiRbLine_EachVerType(pb_drwFlg, p_pen, stt_idx, x1, y2, pi_HMaxDans[0], out FindBrach, out rbbranch_stt);

        if(FindBrach==true)
        {

        StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[rbbranch_stt].PipeCLength[this.g_RbUnit[rbbranch_stt].CurrentDan]);
                                    
        calcLngth+=StdLth;
                                    pi_avblPPL[this.g_RbUnit[rbbranch_stt].CurrentDan] = 1;
        }
        #endregion
                            }
                            Cdan -= 1;
                        }
                        
                    }
                }
                else
                {
                    // Riser step: x is the dan's column, RB-offset past the RB, and the riser runs
                    // from this row to the row above.
                    if (this.g_RbUnit[stt_idx].CurrentDan < Cdan)
                    {
        int tcd=Cdan-this.g_RbUnit[stt_idx].CurrentDan+pi_HMaxDans[0];
                        x2 = this.gi_BiasX + this.gi_Pwidth * tcd + this.gi_Rbwidth;
                    }
                    else
                    {
                        x2 = this.gi_BiasX + this.gi_Pwidth * Cdan;
                    }
                    x1 = x2;
                    if (stt_idx >= 0)
                    {
                        y = this.gi_BiasY + this.gi_PHeight*stt_idx;
                        y2 = this.gi_BiasY + this.gi_PHeight * (stt_idx-1);

        // No riser is drawn on the RB's dan or on a header row's header dan, but the dan's length
        // is still counted under the usual tests.
        bool drow_flag=true;
        if(this.g_RbUnit[stt_idx].CurrentDan == Cdan)
        {
        drow_flag = false;
        }
                        if (this.g_IndrUnit[stt_idx].HdrInfo != 0
        && Cdan == this.g_IndrUnit[stt_idx].HeaderDan)
                        {
        drow_flag = false;
                        }
        if(drow_flag==true && pb_drwFlg==true)
        {
        this._g.DrawLine(p_pen, x2, y, x1, y2);
                            DXF_Pipe(x2, y, x1, y2, false);
        }


                        if (pb_CalcFlg == true)
                        {
                            if (this.g_IndrUnit[stt_idx].PipeDiameter[Cdan][0].X != 0
                                || this.g_IndrUnit[stt_idx].PipeDiameter[Cdan][0].Y != 0)
                            {
                                if (this.g_IndrUnit[stt_idx].PipeCLength[Cdan] != "")
                                {
                                    if (this.Is_AvailablePipe(stt_idx, Cdan) == true)
                                    {
                                        StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[stt_idx].PipeCLength[Cdan]); 
                                    }
                                    else
                                    {
                                        StdLth=0;
                                    }
                                }
                                else
                                {
                                    StdLth=0;
                                }
                                calcLngth+=StdLth;
                                if (stt_idx == pi_sttIdx)
                                {
                                    pi_avblPPL[Cdan] = 1;
                                }
                            }
                        }
                        // The walk moves up one row and stops when it passes row 0.
                        stt_idx -= 1;
                    }
                }
            }
            }
            return calcLngth;
        }

        // From 004_InstConst/src/Modure/DrawPiping.HrIndoorPiping.cs (Drow_Header_Line).
        /// <summary>
        /// Draws a header connection as a horizontal lead-in, then a vertical drop to the header
        /// row, then a horizontal line back. Returns the level after the lead-in, one lower than
        /// pi_Dan when it was drawn.
        /// </summary>
        private int Drow_Header_Line(Pen p_pen, int pi_Idx, int pi_Dan,int[] pi_MaxDans,bool pb_drwFlg)
        {
            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            int fx=0;
            int fy = 0;

            // All three lines sit on the unit's row y until the vertical drop, and maxdn is the
            // sum of both dan counts.
            y1 = this.gi_BiasY + this.gi_PHeight * pi_Idx;
            y2 = y1;
        int maxdn = pi_MaxDans[0]+pi_MaxDans[1];
            // When the header is not on pi_Dan, a one-column lead-in is drawn at the outdoor edge,
            // from column maxdn + 1 (plus gi_Rbwidth) back one column, and pi_Dan drops by one.
            if (this.g_IndrUnit[pi_Idx].HeaderDan!=pi_Dan)
            {
                x1 = this.gi_BiasX + this.gi_Pwidth*( maxdn+1) + this.gi_Rbwidth;
                x2 = x1 - this.gi_Pwidth;
                if (pb_drwFlg == true)
                {
                    this._g.DrawLine(p_pen, x1, y1, x2, y2);
                    DXF_Pipe(x1, y1, x2, y2, false);
                }
                pi_Dan--;
            }
            // At the header dan, fx is the group order and fy the header order, as in
            // Draw_Piping_Hr.
            if (this.g_IndrUnit[pi_Idx].HeaderDan == pi_Dan)
            {
                fx = this.getOrderofGroup(this.g_IndrUnit[pi_Idx], this.g_IndrUnit[pi_Idx].HeaderDan);

                fy = this.get_realHeaderOrder(this.g_IndrUnit[pi_Idx],
                    this.g_IndrUnit[pi_Idx].HeaderDan, this.g_IndrUnit[pi_Idx].HdrInfo);

        int tcd = pi_Dan - this.g_RbUnit[pi_Idx].CurrentDan+pi_MaxDans[0];
                if (this.g_IndrUnit[pi_Idx].HeaderDan > this.g_RbUnit[pi_Idx].CurrentDan)
                {
                    x1 = this.gi_BiasX + this.gi_Pwidth*(maxdn+1) + this.gi_Rbwidth;
                    // A header deeper than the RB ends at its nozzle in the RB-offset columns.
                    // Types CLG3_FOUR and CLG3_FOUR2 start one column closer, at column maxdn.
                    if (STC_GLB.Cnvrt_int(0, (this.g_IndrUnit[pi_Idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR
                        || STC_GLB.Cnvrt_int(0, (this.g_IndrUnit[pi_Idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR2)
                    {
                        x1 = this.gi_BiasX + this.gi_Pwidth * maxdn + this.gi_Rbwidth;
                    }

        // The nozzle x lies left of column tcd + 1 by gi_HNzlX per header order. Example: tcd 3
        // and order 1 with gi_HNzlX 14 give 14 pixels left of column 4.
        x2 = this.gi_BiasX + this.gi_Pwidth* (tcd+1) + this.gi_Rbwidth - (this.gi_HNzlX * fy);
                }
                else
                {
        x1 = this.gi_BiasX + this.gi_Pwidth*(maxdn+1) + this.gi_Rbwidth;
                    x2 = this.gi_BiasX + this.gi_Pwidth*(this.g_IndrUnit[pi_Idx].HeaderDan+1) - (this.gi_HNzlX * fy);
                }
            }
            if (pb_drwFlg == true)
            {
                this._g.DrawLine(p_pen, x1, y1, x2, y2);
                DXF_Pipe(x1, y1, x2, y2, false);
            }

            // The vertical drop stays at the nozzle x and runs from the row to the nozzle y: the
            // group's first row (pi_Idx − fx) plus gi_HNzlY per order.
            x1 = x2;
            y1 = this.gi_BiasY + this.gi_PHeight * (pi_Idx);
            y2 = this.gi_BiasY + this.gi_PHeight * (pi_Idx - fx) + (this.gi_HNzlY * fy);
            if (pb_drwFlg == true)
            {
                this._g.DrawLine(p_pen, x1, y1, x2, y2);
                DXF_Pipe(x1, y1, x2, y2, false);
            }

            y2 = this.gi_BiasY + this.gi_PHeight * (pi_Idx - fx) + (this.gi_HNzlY * fy);

            y1 = y2;
            // The closing horizontal runs at the nozzle y from the nozzle back to column pi_Dan,
            // or to its RB-offset column when the header is deeper than the RB.
            if (this.g_IndrUnit[pi_Idx].HeaderDan > this.g_RbUnit[pi_Idx].CurrentDan)
            {
        int tcd = pi_Dan - g_RbUnit[pi_Idx].CurrentDan+pi_MaxDans[0];
                x1 = this.gi_BiasX + this.gi_Pwidth * tcd + this.gi_Rbwidth;
            }
            else
            {
                x1 = this.gi_BiasX + this.gi_Pwidth * pi_Dan;
            }

            if (pb_drwFlg == true)
            {
                this._g.DrawLine(p_pen, x1, y1, x2, y2);
                DXF_Pipe(x1, y1, x2, y2, false);
            }
            // The returned dan is pi_Dan after the optional lead-in decrement, which the caller
            // uses as its new Cdan.
            return pi_Dan;
        }
    }
}
