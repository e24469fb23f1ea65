/*
 * Draws the refrigerant piping diagram on the screen Graphics `_g` and emits matching DXF entities
 * through the DXF_* helpers. The first pass walks each indoor-unit row from its highest dan down
 * to 0 and draws horizontal and vertical pipe segments and header positions, and it marks in
 * SPInfo where an SP symbol or DX kit belongs. The second pass walks dans from li_setMax down and
 * rows from last to first, reading SPInfo to draw SP images, DX kits and stored header images over
 * the finished pipes. Drawing runs only when g_DrawMode is 0 or 2, and the pipe, model and length
 * labels only when it is 0.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    /// <summary>
    /// 냉매배관도 그리기 모듈.
    /// 실외기/실내기 배관도를 화면과 DXF로 출력.
    /// </summary>
    public partial class DrawPiping
    {
        /// <summary>
        /// 배관도 그리기 메인 함수.
        /// </summary>
        /// <returns>배관도 단 수</returns>
        public int Draw_Piping()
        {
            // Column count of the diagram: the maximum dan from getMaxMinDan, plus one when a
            // header exists and one more for DX double; it fixes the outdoor-side X and is the
            // return value.
            int li_set = 0;
            int li_StartPosY = 0, li_EndPosY = 0;
            int li_StartPosX = 0, li_EndPosX = 0;
            int li_LeftRight = 0;
            // Set for a horizontal segment that ends on a header nozzle; it selects the nozzle leg
            // and header placement instead of the li_LeftRight logic.
            bool spPipeDraw = false;
            // Nozzle order of this unit within its header group; it shifts the pipe end by
            // gi_HNzlX and gi_HNzlY per step, and 0 makes this unit place the header itself.
            int cnt_GrHrd = 0;
            // Row offset from getOrderofGroup; the nozzle leg is drawn on row i - haveDX instead
            // of row i.
            int haveDX = 0;
            bool bDraw = false;
            // Passed to DXF_Pipe and is true exactly when the pen has been switched to Dash for a
            // pipe with no real indoor unit.
            bool bSoild = false;
            bool bDXDouble = false;

            // Runs before the table and layout values below are read, so they reflect the current
            // unit data.
            Engine_Treatment(false);
            // One DX kit position per viewed indoor unit, indexed by row; it is filled only for
            // rows whose SPInfo entry becomes 100.
            g_DxkPos = new Point[this.g_dtViwIndr.Count];
            gdt_PPAblTbl = CM.Make_PipeAvailable_Table();
            // Every pipe uses this one shared pen, and its DashStyle is changed in place, so each
            // draw step first sets Solid or Dash explicitly.
            Pen lP = Bluepen[2];
            // li_setMax keeps the raw maximum dan, because the second pass loops over real dans
            // while li_set also counts the extra header and DX columns.
            li_set = getMaxMinDan(0, g_IndrUnit[0], this.g_dtViwIndr.Count);
            int li_setMax = li_set;
            if (HasHeader(g_IndrUnit[0], this.g_dtViwIndr.Count)) li_set++;
            // Example: a maximum dan of 2 with a header and DX double gives li_set 4; the outdoor
            // pipe starts at column 5 and DX kits sit at column 3.
            if (HasDXDouble(g_IndrUnit[0], this.g_dtViwIndr.Count))
            {
                bDXDouble = true;
                li_set++;
            }
            // Mode 0 draws pipes with all labels, mode 2 draws the pipes without text, and any
            // other mode draws nothing and just returns li_set.
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    // The connected count and a fresh SPInfo must be set before the dan loop below
                    // writes SPInfo[j].
                    g_IndrUnit[i].ConnectIndrNos = this.g_dtViwIndr.Count;
                    g_IndrUnit[i].initSPInfo();
                    int li_maxDan = g_IndrUnit[i].CurrentDan;
                    // Dans are processed from the top down, so the top dan gets the segment from
                    // the outdoor side and each lower dan continues it one column to the left.
                    for (int j = li_maxDan; j >= 0; j--)
                    {
                        li_LeftRight = 0;
                        spPipeDraw = false;
                        // -99 marks "no horizontal segment"; the draw step at li_StartPosX > 0
                        // skips it.
                        li_StartPosX = -99;
                        li_StartPosY = gi_BiasY + gi_PHeight * i;
                        li_EndPosY = li_StartPosY;
                        // The top dan starts at the outdoor column li_set + 1; example with
                        // gi_BiasX 20, gi_Pwidth 100, li_set 3, j 2 and no header: X runs from 420
                        // to 220.
                        if (j == li_maxDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                li_StartPosX = gi_BiasX + gi_Pwidth * (li_set + 1);
                                li_EndPosX = gi_BiasX + gi_Pwidth * j;
                            }
                            else
                            {
                                spPipeDraw = true;
                                // Types 30001 and 30002 end at column j + 1 with no nozzle shift;
                                // other header units stop gi_HNzlX * cnt_GrHrd short, e.g. 320 -
                                // 10 * 1 = 310.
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
                            
                            // The top dan passes the unit's own INDR_ModelCD, while lower dans
                            // pass 0; the second pass overwrites the dans that get an SP with
                            // Calc_TotalIndoorModelCD.
                            _TtlIndrModelCD li_Mdl = new _TtlIndrModelCD();
                            li_Mdl.Hol = g_IndrUnit[i].INDR_ModelCD;
                            li_Mdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;

                            g_IndrUnit[i].IndoorTotalModelCode(j, li_Mdl);
                        }
                        else
                        {
                            // At the header dan a header unit draws from column j + 2 to its
                            // nozzle near column j + 1, one column right of the non-header case.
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
                                // Below the header dan, a segment is drawn only when the next dan
                                // up is in this row's own group (i + 1) or in no group (0).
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
                        // A horizontal segment is drawn solid when HasRealIndoorUnit_V2 passes
                        // with 0 as its third argument; otherwise it is dashed, and drawn at all
                        // only if Preference_Future allows it.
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
                            // Header-nozzle case: at the header dan a second horizontal leg is
                            // drawn, and the unit with nozzle order 0 places the header.
                            if (spPipeDraw)
                            {
                                if (j == g_IndrUnit[i].HeaderDan)
                                {
                                    // The leg runs on row i - haveDX, lowered by gi_HNzlY per
                                    // nozzle order, from column j to the nozzle X kept in
                                    // li_EndPosX.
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
                                // Only the first nozzle of a group records the header, so a header
                                // shared by several units is placed once.
                                if (cnt_GrHrd == 0)
                                {
                                    _HeaderPosInfo li_HdrPosInfo = new _HeaderPosInfo();
                                    // HdrInfo is used as a 1-based index into g_HdrImageV and
                                    // gi_HderHeight; the image is only stored here and is drawn in
                                    // the second pass, over the pipes.
                                    li_HdrPosInfo.HdrImg = g_HdrImageV[g_IndrUnit[i].HdrInfo - 1];
                                    li_HdrPosInfo.X = li_StartPosX - this.gi_HderWidth[0];
                                    li_HdrPosInfo.Y = li_StartPosY - (gi_HNzlY / 2);
                                    li_HdrPosInfo.width = gi_HderWidth[0];
                                    li_HdrPosInfo.height = gi_HderHeight[g_IndrUnit[i].HdrInfo - 1];

                                    g_IndrUnit[i].HeaderPosInfo = li_HdrPosInfo;

                                    DXF_Header(li_StartPosX - this.gi_HderWidth[0], li_StartPosY - (gi_HNzlY / 2), gi_HderWidth[0], gi_HderHeight[g_IndrUnit[i].HdrInfo - 1]);
                                    if (g_DrawMode == 0)
                                    {
                                        if (j == g_IndrUnit[i].HeaderDan)
                                        {
                                            // The header's SP model and pipe size come from the
                                            // summed indoor model codes at this dan via
                                            // Make_Header_PipeDia.
                                            double ld_Sum = Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                            _PipeDia li_Pdia2 = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, ld_Sum);

                                            SizeF li_stringSize = this._g.MeasureString(li_Pdia2.SP_Model, g_fntX);
                                            // The SP model text is right-aligned to an eighth of a
                                            // column right of the header's left edge and set just
                                            // below the header.
                                            int IntPos = li_StartPosX + this.gi_Pwidth / 8 - (int)li_stringSize.Width;
                                            this._g.DrawString(li_Pdia2.SP_Model, g_fntX, g_Brush, IntPos, li_StartPosY + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                            DXF_MLTEXT(li_Pdia2.SP_Model, g_fntX, g_Brush, IntPos, li_StartPosY + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                            string HdrPipeDia = li_Pdia2.Dia_Liquid + "x" + li_Pdia2.Dia_Gas;

                                            li_stringSize = this._g.MeasureString(HdrPipeDia, g_fntX);
                                            int IntX = li_StartPosX - (int)li_stringSize.Width;
                                            int IntY = li_StartPosY - (int)li_stringSize.Height;
                                            this._g.DrawString(HdrPipeDia, g_fntPP, g_Brush, IntX - 2, IntY - 2);
                                            DXF_MLTEXT(HdrPipeDia, g_fntPP, g_Brush, IntX - 2, IntY - 2);

                                            // The stored X is the right edge of the size text; it
                                            // is saved with Set_HeaderModel before the length
                                            // display and table row that follow.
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

                                // li_LeftRight starts at 1 when a horizontal segment was drawn,
                                // and drops back to 0 when the next dan has a group with no unit
                                // behind it in that group.
                                li_LeftRight = 1;
                                if (g_IndrUnit[i].DanGrNo.Count > j + 1)
                                {
                                    if (g_IndrUnit[i].DanGrNo[j + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1))
                                        li_LeftRight = 0;
                                }
                            }
                        }
                       
                        // Vertical segment at column j; -99 marks "none" in the same way as the
                        // horizontal sentinel.
                        li_StartPosY = -99;
                        li_StartPosX = gi_BiasX + gi_Pwidth * j;
                        li_EndPosX = li_StartPosX;

                        // With only dan 0, each row except the first is joined straight to the row
                        // above.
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
                            // With more dans, a vertical is drawn only when dan j belongs to
                            // another row's group; the row's own group and group 0 get none here.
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
                                    // At the header dan the vertical drops from row i to the
                                    // nozzle point at the X and Y used by the nozzle leg above.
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
                                        // The vertical is skipped when the next dan up is the
                                        // header dan, has no unit behind in its group and is not
                                        // this unit's own group.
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

                        // Verticals use 1 as the third argument of HasRealIndoorUnit_V2, where
                        // horizontals use 0; the dash and Preference_Future rule is the same.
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

                        // From here SPInfo[j] is set: 1 marks an SP symbol, 100 a DX kit, and 0
                        // (left by initSPInfo) nothing.
                        if (li_LeftRight > 0)
                        {
                            if (i + 1 < this.g_dtViwIndr.Count)
                            {
                                // One more point counts when this row owns the group at dan j, or
                                // when the next row's group at dan j is not that next row's own (i
                                // + 2).
                                if (g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == i + 1) li_LeftRight++;
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > j)
                                {
                                    if (g_IndrUnit[i + 1].DanGrNo[j] != i + 2) li_LeftRight++;
                                }
                            }
                            // Two or more points give an SP; for types 30001 and 30002 it is a DX
                            // kit instead when the group has a single member and this row owns it.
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
                                // Types 30001 and 30002 also get a DX kit on their top dan even
                                // without a second point, if SPInfo reaches that index.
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

                // Second pass: it runs after all pipes exist, so the images drawn here cover the
                // pipe ends; rows whose DanGrNo is shorter than dan i are skipped.
                for (int i = li_setMax; i >= 0; i--)
                {
                    for (int j = g_dtViwIndr.Count - 1; j >= 0; j--)
                    {
                        int totalDan = g_IndrUnit[j].DanGrNo.Count;
                        if (i < totalDan)
                        {
                            if (g_IndrUnit[j].SPInfo[i] != 0)
                            {
                                // Replaces the placeholder model code from the first pass with the
                                // total computed for this dan.
                                _TtlIndrModelCD li_Mdl = Calc_TotalIndoorModelCD(j, i);
                                g_IndrUnit[j].Series = gs_Series;
                                g_IndrUnit[j].IndoorTotalModelCode(i, li_Mdl);

                                li_StartPosX = gi_BiasX + gi_Pwidth * i;
                                // A DX kit is drawn at column li_set, or li_set - 1 with DX
                                // double, on this row, and its point is kept in g_DxkPos for later
                                // use.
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
                                    // An SP image is centred on column i and row j when doDrawSP
                                    // allows it; the screen copy is raised 2 pixels more than the
                                    // DXF copy.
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
                                                // Row 0 dan 0 converts its own SP model, and other
                                                // positions take CompareAndChange_SPModel; with no
                                                // real unit in either direction the model is cleared
                                                // to "".
                                                if (j == 0 && i == 0)
                                                    g_IndrUnit[j].PipeDiameter[i][2] = Change_SPModel(g_IndrUnit[j].PipeDiameter[i][2]);
                                                else
                                                    g_IndrUnit[j].PipeDiameter[i][2] = CompareAndChange_SPModel(g_IndrUnit[j], i);

                                                string spPipe = g_IndrUnit[j].PipeDiameter[i][2].SP_Model;
                                                // The screen text sits at +2,+5 from the SP point
                                                // and the DXF text at +5,+10.
                                                this._g.DrawString(spPipe, g_fntX, g_Brush, li_StartPosX + 2, li_StartPosY + 5);
                                                DXF_MLTEXT(spPipe, g_fntX, g_Brush, li_StartPosX + 5, li_StartPosY + 10);
                                            }
                                            else
                                                g_IndrUnit[j].PipeDiameter[i][2].SP_Model = "";

                                        }
                                    }
                                }
                            }

                            // The header image stored in the first pass is drawn once per header
                            // row, at its last dan and only when that dan's group is this row's
                            // own.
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

                            if (g_DrawMode == 0)
                            {
                                //외기 배관 냉매값 기입
                                if (i == totalDan - 1)
                                {
                                    // Outdoor pipe label: the liquid x gas size of
                                    // PipeDiameter[i][0] is right-aligned to column li_set + 1
                                    // just above the row line.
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
                                        // PipePosXY is stored even when the label is hidden; the
                                        // length display and the table row are added only for a
                                        // real unit.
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
                                    // Internal pipe label at the SP or DX kit column, using the
                                    // size in PipeDiameter[i][2].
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

                                    // A row that owns the group is labelled when either direction
                                    // has a real unit; otherwise only a real vertical (argument 1)
                                    // counts.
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

                                    // X keeps the label's right edge, 5 pixels further left for an
                                    // owned group, and Y keeps its top; a later step can use them
                                    // to place the length.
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
                                        // With no label written the position is reset to 0,0, so 0
                                        // marks an internal pipe without a label.
                                        g_IndrUnit[j].PipeDiameter[i][0].X = 0;
                                        g_IndrUnit[j].PipeDiameter[i][0].Y = 0;
                                    }
                                }//내부 배관 끝
                            }
                        }
                    }
                }
            }
            // The returned count includes the header and DX double columns, so it can exceed the
            // dans the loops walked.
            return li_set;
        }
    }
}
