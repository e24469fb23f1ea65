/*
 * Draws one indoor unit's pipe route on a row-and-column schematic grid and can also total that
 * route's pipe lengths. Each segment goes to the screen through _g and to DXF through DXF_Pipe.
 * Each routine starts on the unit's row (pi_sttIdx) at the last column of its DanGrNo and draws a
 * lead-in line from column maxminDan + 1. For a header unit it then runs through the header nozzle
 * and jumps up to the group's top row. After that it walks left and up toward the grid origin,
 * drawing a horizontal step on rows that own a column and a vertical step on rows that don't. The
 * FM routine maps rows through Get_FMBranchNbr's branch layout and returns a _PPLength split
 * instead of a single total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns the raw sum of segment lengths. pd_SlmActPLength gets each length times the
        /// Th_Magnification of its column's diameter, and pd_AddLqudPP gets the extra DX-kit
        /// lengths left out of both sums. Both outputs stay 0 unless pb_CalcFlg is set, and drawing
        /// happens only when pb_drwFlg is set. When g_DrawMode is neither 0 nor 2 nothing is drawn
        /// or summed and the result is 0.
        /// </summary>
        public double Draw_EachIndoorPiping_V2
         (Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg
         , out double pd_SlmActPLength, out double pd_AddLqudPP)
        {
            // The outs are set before the guards so a null or empty unit array still gives the
            // caller 0 for both.
            pd_SlmActPLength = 0;
            pd_AddLqudPP = 0;

            if (g_IndrUnit== null)
            {
                return 0;
            }

            if (g_IndrUnit.Length==0)
            {
                return 0;
            }


            // ld_DrnTolen is the unweighted running total that becomes the return value; pp_Len
            // holds only the current segment's length.
            double ld_DrnTolen = 0;
            double pp_Len = 0;
            int maxminDan = 0;
            int pp_startPos = 0;
            int pp_endPos = 0;
            int Y = 0;
            int YE = 0;
            int grupTop = 0;
            int thSU = 0;

            // maxminDan is read from unit 0 and the row count, so every unit's lead-in starts in
            // the same column. A header and a DX double arrangement each add one column; for
            // example, 2 plus both flags gives 4, and the lead-in starts at column 5.
            maxminDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                maxminDan += 1;
            }
            
            if(HasDXDouble(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                maxminDan += 1;
            }

            // curdan is the row being walked and cntCol the column; the walk only ever decreases
            // them, so it always moves up or left.
            int curdan = pi_sttIdx;
            int cntCol = g_IndrUnit[curdan].DanGrNo.Count - 1;

            // 1-2. 作図
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // Y equals YE, so the lead-in is horizontal on the unit's own row; a row's pixel Y
                // is gi_BiasY + gi_PHeight * row.
                Y = gi_BiasY + gi_PHeight * curdan;
                YE = Y;
                // 1-2-1. セルヘッダー無
                if (g_IndrUnit[curdan].HdrInfo == 0)
                {
                    // With gi_BiasX 10, gi_Pwidth 40, maxminDan 4 and cntCol 2, the lead-in runs
                    // from x 210 to x 90.
                    pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                    pp_endPos = gi_BiasX + gi_Pwidth * cntCol;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }

                    if (pb_CalcFlg)
                    {
                        // The lead-in length comes from PipeDLngth, not from the per-column
                        // PipeCLength list. It counts only when the text isn't blank and
                        // Is_AvailablePipe(curdan) accepts it; otherwise it is 0.
                        if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                        {
                            if (Is_AvailablePipe(curdan))
                            {
                                pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                            }
                            else
                            {
                                pp_Len = 0;
                            }
                        }
                        else
                        {
                            pp_Len = 0;
                        }
                        ld_DrnTolen = pp_Len;
                        // The lead-in is weighted by entry 0 of the last column's diameter list;
                        // for example, length 3.0 with magnification 1.5 adds 4.5. Both totals are
                        // assigned here, not added, because this is the first segment.
                        pd_SlmActPLength = pp_Len * g_IndrUnit[curdan].PipeDiameter[cntCol][0].Th_Magnification;
                    }

                }
                else
                {
                    // Header case for a unit whose header sits in its last column. Three lines are
                    // drawn: from the lead-in start across to the nozzle x, up to the group's
                    // header row, and back across from column cntCol to the nozzle.
                    if (g_IndrUnit[curdan].HeaderDan == cntCol)
                    {
                        // grupTop is subtracted from curdan to find the header's meeting row. Each
                        // thSU step moves the nozzle gi_HNzlX left and gi_HNzlY down.
                        grupTop = getOrderofGroup(g_IndrUnit[curdan], g_IndrUnit[curdan].HeaderDan);
                        thSU = get_realHeaderOrder(g_IndrUnit[curdan], g_IndrUnit[curdan].HeaderDan, g_IndrUnit[curdan].HdrInfo);

                        pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                        // With gi_BiasX 10, gi_Pwidth 40, cntCol 2, gi_HNzlX 5 and thSU 2, the
                        // first leg ends at x 10 + 120 - 10 = 120.
                        pp_endPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;

                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                            DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                        }
                        
                        pp_startPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;
                        pp_endPos = pp_startPos;
                        Y = gi_BiasY + gi_PHeight * curdan;
                        // With gi_BiasY 20, gi_PHeight 30, curdan 5, grupTop 2, gi_HNzlY 4 and
                        // thSU 2, the vertical leg runs from y 170 up to y 20 + 90 + 8 = 118.
                        YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                            DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                        }

                        // The third leg keeps pp_endPos at the nozzle x from the vertical leg and
                        // starts from column cntCol on the header row.
                        YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                        Y = YE;
                        pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                            DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                        }

                        if (pb_CalcFlg)
                        {
                            if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                            {
                                if (Is_AvailablePipe(curdan))
                                {
                                    pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                                }
                                else
                                {
                                    pp_Len = 0;
                                }
                            } else
                            {
                                pp_Len = 0;
                            }
                            ld_DrnTolen = pp_Len;
                            pd_SlmActPLength = pp_Len * g_IndrUnit[curdan].PipeDiameter[cntCol][0].Th_Magnification;
                            // Later steps continue from the group's top row. This jump sits inside
                            // the pb_CalcFlg block, so in a draw-only call the walk continues from
                            // the unit's own row.
                            curdan = curdan - grupTop;
                        }
                    }
                    else if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[curdan].INDR_Type) == 30001
                                || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[curdan].INDR_Type) == 30002
                                || DA.Is_Connect_EVKit(g_IndrUnit[curdan].INDR_Model))
                            && g_IndrUnit[curdan].CurrentDan == cntCol)
                    {
                        // EV kit case applies when the type code is 30001 or 30002, or when the
                        // model connects an EV kit, and its CurrentDan is the last column. Here
                        // the lead-in is a single column drawn leftward from column maxminDan + 1.
                        pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                        pp_endPos = pp_startPos - gi_Pwidth;

                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                            DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                        }

                        if (pb_CalcFlg)
                        {
                            if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                            {
                                if (Is_AvailablePipe(curdan))
                                {
                                    pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                                }
                                else
                                {
                                    pp_Len = 0;
                                }
                            }
                            else
                            {
                                pp_Len = 0;
                            }
                            ld_DrnTolen = pp_Len;
                            pd_SlmActPLength = pp_Len * g_IndrUnit[curdan].PipeDiameter[cntCol][0].Th_Magnification;
                        }

                        // The kit used up the last column, so the header check moves one column
                        // left. When the header sits there, the same three-leg route is drawn,
                        // with its first leg starting one column further left at maxminDan.
                        cntCol = cntCol - 1;
                        if (g_IndrUnit[curdan].HeaderDan == cntCol)
                        {
                            grupTop = getOrderofGroup(g_IndrUnit[curdan], g_IndrUnit[curdan].HeaderDan);
                            thSU = get_realHeaderOrder(g_IndrUnit[curdan], g_IndrUnit[curdan].HeaderDan, g_IndrUnit[curdan].HdrInfo);

                            pp_startPos = gi_BiasX + gi_Pwidth * maxminDan;
                            pp_endPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;

                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }

                            pp_startPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;
                            pp_endPos = pp_startPos;
                            Y = gi_BiasY + gi_PHeight * curdan;
                            YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }

                            YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                            Y = YE;
                            pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }

                            if (pb_CalcFlg)
                            {
                                // The header leg's length comes from PipeCLength at the kit's
                                // CurrentDan. That index is checked against the list size first,
                                // so a short list gives 0 instead of failing; blank or unavailable
                                // entries also give 0.
                                if (g_IndrUnit[curdan].PipeCLength.Count > g_IndrUnit[curdan].CurrentDan)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[g_IndrUnit[curdan].CurrentDan].Trim() != "")
                                    {
                                        if (Is_AvailablePipe(curdan, g_IndrUnit[curdan].CurrentDan))
                                        {
                                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[g_IndrUnit[curdan].CurrentDan]);
                                        }
                                        else
                                        {
                                            pp_Len = 0;
                                        }
                                    }
                                    else
                                    {
                                        pp_Len = 0;
                                    }
                                }
                                else
                                {
                                    pp_Len = 0;
                                }
                                ld_DrnTolen = ld_DrnTolen + pp_Len;
                                // The header leg, read at the kit's dan, is weighted with that dan's
                                // diameter and added to the kit segment's weighted length.
                                pd_SlmActPLength = pd_SlmActPLength + pp_Len * g_IndrUnit[curdan].PipeDiameter[g_IndrUnit[curdan].CurrentDan][0].Th_Magnification;
                                // As in the plain header case, the jump to the group top happens
                                // only in calculation mode.
                                curdan = curdan - grupTop;
                            }
                        }
                    }
                }

                // Each pass either draws one horizontal step and moves one column left, steps over
                // a header row, or draws one vertical step and moves one row up. The loop stops
                // once either index goes below 0.
                while ((cntCol >= 0) && (curdan >= 0))
                {

                    // The row owns this column when its DanGrNo entry equals the row's 1-based
                    // number (curdan + 1) or is 0.
                    if (g_IndrUnit[curdan].DanGrNo[cntCol] == curdan + 1
                        || g_IndrUnit[curdan].DanGrNo[cntCol] == 0)
                    {
                        Y = gi_BiasY + gi_PHeight * curdan;
                        YE = Y;
                        // At the origin cell nothing is drawn; dropping cntCol to -1 ends the
                        // loop.
                        if (cntCol == 0 && curdan == 0)
                        {
                            cntCol--;
                            continue;
                        }

                        if (cntCol >= 0)
                        {
                            // A horizontal step runs from the left edge of column cntCol one
                            // column further left on the current row.
                            pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                            pp_endPos = pp_startPos - gi_Pwidth;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }
                            if (pb_CalcFlg)
                            {
                                // A column whose first diameter entry has both X and Y equal to 0
                                // counts as having no pipe, so it adds nothing to either sum even
                                // if a length is entered.
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    // A blank column length or one rejected by
                                    // Is_AvailablePipe(curdan, cntCol) counts as 0.
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "")
                                    {
                                        if (Is_AvailablePipe(curdan, cntCol))
                                        {
                                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                        }
                                        else
                                        {
                                            pp_Len = 0;
                                        }
                                        // This applies only at the column equal to CurrentDan, for
                                        // an external DX kit type whose kit kind is
                                        // CAPACITY_UPDOWN. PipeDXLength entries 0 and 1 join this
                                        // segment and so both sums, and later entries go only to
                                        // pd_AddLqudPP. For example, converted values 2, 3 and 1.5
                                        // add 5 to pp_Len and 1.5 to pd_AddLqudPP.
                                        if (g_IndrUnit[curdan].CurrentDan == cntCol && CM.Is_External_DxKit_Type(g_IndrUnit[curdan].INDR_Type)
                                            && DA.Get_DXKitKind(g_IndrUnit[curdan].INDR_Model) == (int)E_DXKIT_KIND.CAPACITY_UPDOWN)
                                        {
                                            List<string> lst = g_IndrUnit[curdan].PipeDXLength;
                                            for (int i = 0; i < lst.Count; i++)
                                            {
                                                if (i < 2)
                                                {
                                                    // ガス液管に含める
                                                    pp_Len += uc.CnvertStdLemgth(lst[i]);
                                                }
                                                else 
                                                {
                                                    // ガス液管に含めない
                                                    pd_AddLqudPP += uc.CnvertStdLemgth(lst[i]);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pp_Len = 0;
                                    }
                                    ld_DrnTolen = ld_DrnTolen + pp_Len;
                                    // Walk segments are weighted with the UnitBetween entry of the
                                    // column's diameter list, while the lead-in and header legs
                                    // use entry 0.
                                    pd_SlmActPLength = pd_SlmActPLength + pp_Len * g_IndrUnit[curdan].PipeDiameter[cntCol][(int)TstrtP.PIPE_USE_TYPE.UnitBetween].Th_Magnification;
                                }
                            }
                        }
                        cntCol--;
                    }
                    else if (g_IndrUnit[curdan].HdrInfo != 0
                            && g_IndrUnit[curdan].HeaderDan == cntCol)
                    {
                        // This row doesn't own the column, but the column is this unit's header
                        // column. The walk moves up a row without drawing or counting until it
                        // reaches a row that owns the column.
                        curdan--;
                        continue;
                    }

                    else
                    {
                        // A vertical step: x stays at column cntCol while y goes from the current
                        // row up to the row above.
                        pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                        pp_endPos = pp_startPos;
                        if (curdan >= 0)
                        {
                            Y = gi_BiasY + gi_PHeight * curdan;
                            YE = gi_BiasY + gi_PHeight * (curdan - 1);

                            bool flgDraw = true;
                            // For a header unit, drawing is suppressed in its last column, but the
                            // length below is still counted when pb_CalcFlg is set.
                            if (g_IndrUnit[curdan].HdrInfo != 0
                                && cntCol == g_IndrUnit[curdan].DanGrNo.Count-1)
                            {
                                flgDraw = false;
                            }

                            if (pb_drwFlg && flgDraw)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }

                            // Vertical steps use the same zero-diameter and blank-length rules as
                            // horizontal ones, but without the DX-kit extras.
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "")
                                    {
                                        if (Is_AvailablePipe(curdan, cntCol))
                                        {
                                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                        }
                                        else
                                        {
                                            pp_Len = 0;
                                        }
                                    }
                                    else
                                    {
                                        pp_Len = 0;
                                    }
                                    ld_DrnTolen = ld_DrnTolen + pp_Len;
                                    pd_SlmActPLength = pd_SlmActPLength + pp_Len * g_IndrUnit[curdan].PipeDiameter[cntCol][(int)TstrtP.PIPE_USE_TYPE.UnitBetween].Th_Magnification;
                                }
                            }
                        }
                        // Moving up a row keeps cntCol, so the next pass tests the same column
                        // against the row above.
                        curdan--;
                    }

                }
            }

            // The raw total leaves out the DX-kit lengths held in pd_AddLqudPP, but it includes
            // the first two DX entries.
            return ld_DrnTolen;
        }

        /// <summary>
        /// Walks the same grid as Draw_EachIndoorPiping_V2 and returns only the unweighted length
        /// total. It has no Is_AvailablePipe checks, no weighting, no EV-kit case, no DX-kit extras
        /// and no header-row skip.
        /// </summary>
        public double Draw_EachIndoorPiping(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg)
        {
            // g_IndrUnit must be non-null here; only an empty array is checked and gives 0.
            if (g_IndrUnit.Length == 0)
            {
                return 0;
            }

            double ld_DrnTolen = 0;
            double pp_Len = 0;
            int maxminDan = 0;
            int pp_startPos = 0;
            int pp_endPos = 0;
            int Y = 0;
            int YE = 0;
            int grupTop = 0;
            int thSU = 0;

            // Only a header moves maxminDan one column right here; the DX double arrangement isn't
            // considered.
            maxminDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                maxminDan += 1;
            }

            int curdan = pi_sttIdx;
            int cntCol = g_IndrUnit[curdan].DanGrNo.Count - 1;

            // 1-2. 作図
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                Y = gi_BiasY + gi_PHeight * curdan;
                YE = Y;
                // 1-2-1. セルヘッダー無
                if (g_IndrUnit[curdan].HdrInfo == 0)
                {
                    pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                    pp_endPos = gi_BiasX + gi_Pwidth * cntCol;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }

                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                        {
                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                        }
                        else
                        {
                            pp_Len = 0;
                        }
                        ld_DrnTolen = pp_Len;
                    }
                }
                else
                {
                    // Any unit with HdrInfo != 0 takes the header route, and its last column is
                    // used as the header column without comparing it to HeaderDan.
                    grupTop = getOrderofGroup(g_IndrUnit[curdan], cntCol);
                    thSU = get_realHeaderOrder(g_IndrUnit[curdan], cntCol, g_IndrUnit[curdan].HdrInfo);

                    pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                    pp_endPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }

                    pp_startPos = gi_BiasX + gi_Pwidth * (cntCol + 1) - gi_HNzlX * thSU;
                    pp_endPos = pp_startPos;
                    Y = gi_BiasY + gi_PHeight * curdan;
                    YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }

                    YE = gi_BiasY + gi_PHeight * (curdan - grupTop) + gi_HNzlY * thSU;
                    Y = YE;
                    pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }

                    if (pb_CalcFlg)
                    {
                        // Only PipeDLngth is counted for the header route; the three drawn legs
                        // add no separate length.
                        if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                        {
                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                        }
                        else
                        {
                            pp_Len = 0;
                        }
                        ld_DrnTolen = pp_Len;
                        // As in V2, the jump to the group's top row happens only when pb_CalcFlg
                        // is set.
                        curdan = curdan - grupTop;
                    }
                }

                // Without the header-skip branch, any row that doesn't own the current column
                // always draws a vertical step and moves up.
                while ((cntCol >= 0) && (curdan >= 0))
                {
                    if (g_IndrUnit[curdan].DanGrNo[cntCol] == curdan + 1
                        || g_IndrUnit[curdan].DanGrNo[cntCol] == 0)
                    {
                        Y = gi_BiasY + gi_PHeight * curdan;
                        YE = Y;
                        if (cntCol == 0 && curdan == 0)
                        {
                            cntCol--;
                            continue;
                        }

                        if (cntCol >= 0)
                        {
                            pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                            pp_endPos = pp_startPos - gi_Pwidth;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }
                            if (pb_CalcFlg)
                            {
                                // Zero-diameter columns add nothing, and blank lengths count as 0,
                                // with no availability check.
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "")
                                    {
                                        pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                    }
                                    else
                                    {
                                        pp_Len = 0;
                                    }
                                    ld_DrnTolen = ld_DrnTolen + pp_Len;
                                }
                            }
                        }
                        cntCol--;
                    }
                    else
                    {
                        // This vertical step uses the same last-column drawing suppression for
                        // header units as V2.
                        pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                        pp_endPos = pp_startPos;
                        if (curdan >= 0)
                        {
                            Y = gi_BiasY + gi_PHeight * curdan;
                            YE = gi_BiasY + gi_PHeight * (curdan - 1);

                            bool flgDraw = true;
                            if (g_IndrUnit[curdan].HdrInfo != 0
                                && cntCol == g_IndrUnit[curdan].DanGrNo.Count - 1)
                            {
                                flgDraw = false;
                            }

                            if (pb_drwFlg && flgDraw)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }

                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "")
                                    {
                                        pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                    }
                                    else
                                    {
                                        pp_Len = 0;
                                    }
                                    ld_DrnTolen = ld_DrnTolen + pp_Len;
                                }
                            }
                        }
                        // The loop ends when curdan passes row 0 or cntCol drops below 0 after the
                        // origin cell.
                        curdan--;
                    }
                }
            }

            return ld_DrnTolen;
        }

        /// <summary>
        /// Returns a _PPLength holding the lead-in length (CrntPP), the rest of the route (MainPP),
        /// the starting order and the model code. It also sets the shared field gd_MPpLength.
        /// pi_drMode 2 suppresses drawing the lead-in and header legs, and 1 suppresses drawing the
        /// walk; other values draw both.
        /// </summary>
        public _PPLength Draw_EachIndoorPipingFM(System.Drawing.Pen p_pen, int pi_sttIdx
                                    , bool pb_drwFlg, bool pb_CalcFlg, int pi_drMode)
        {
            // These are the starting unit's branch group (kind 0) and slot (kind 1); each is -1
            // when pi_sttIdx isn't found in the layout.
            int chCrntFrmValue = Get_FMBranchNbr(0, pi_sttIdx);
            int chFrmValue = Get_FMBranchNbr(1, pi_sttIdx);
            _PPLength ret;

            ret = new _PPLength();

            if (g_IndrUnit.Length==0)
            {
                return ret;
            }

            // gd_MPpLength is reset only after the empty check, so an empty array leaves its old
            // value in place.
            gd_MPpLength = 0;

            double ld_PPLength = 0;
            double pp_Len = 0;
            int maxminDan = 0;
            int pp_startPos = 0;
            int pp_endPos = 0;
            int Y = 0;
            int YE = 0;
            int specGTop = 0;
            int specThSU = 0;
            int specMaxDan = 0;


            maxminDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            // maxminDan is always one column wider here, unlike the conditional increments in the
            // other two routines.
            maxminDan += 1;
            int curdan = pi_sttIdx;
            int cntCol = g_IndrUnit[curdan].DanGrNo.Count - 1;

            // 1-2. 作図
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // Drawn y comes from the layout row (kind 2), which leaves gaps for empty slots,
                // while curdan still indexes g_IndrUnit.
                specGTop = Get_FMBranchNbr(2, curdan);
                Y = gi_BiasY + gi_PHeight * specGTop;
                YE = Y;
                // 1-2-1. セルヘッダー無
                if (g_IndrUnit[curdan].HdrInfo == 0)
                {
                    pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                    pp_endPos = gi_BiasX + gi_Pwidth * cntCol;

                    if (pb_drwFlg && pi_drMode != 2)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false , "5");
                    }

                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                        {
                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                        }
                        else
                        {
                            pp_Len = 0;
                        }
                        ld_PPLength = pp_Len;
                        ret.CrntPP = pp_Len;
                    }

                }
                else
                {
                    // The slot number specThSU serves both as the nozzle offset count and as the
                    // number of rows the walk jumps up after the header.
                    specThSU = Get_FMBranchNbr(1, curdan);
                    specMaxDan = g_IndrUnit[curdan].DanGrNo.Count - 1;

                    pp_startPos = gi_BiasX + gi_Pwidth * (maxminDan + 1);
                    pp_endPos = gi_BiasX + gi_Pwidth * (specMaxDan + 1) - gi_HNzlX * specThSU;

                    if (pb_drwFlg && pi_drMode != 2)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }


                    pp_startPos = gi_BiasX + gi_Pwidth * (specMaxDan + 1) - gi_HNzlX * specThSU;
                    pp_endPos = pp_startPos;
                    specGTop = Get_FMBranchNbr(2, curdan);
                    Y = gi_BiasY + gi_PHeight * specGTop;
                    // With gi_BiasY 20, gi_PHeight 30, layout row 4, slot 1 and gi_HNzlY 4, the
                    // leg ends at 20 + 90 + 5 = 115.
                    YE = gi_BiasY + gi_PHeight * (specGTop - specThSU)
                                    + (gi_HNzlY * 2 - 3) * specThSU;
                    if (pb_drwFlg && pi_drMode != 2)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                    }


                    YE = gi_BiasY + gi_PHeight * (specGTop - specThSU)
                                    + (gi_HNzlY * 2 - 3) * specThSU;
                    Y = YE;
                    pp_startPos = gi_BiasX + gi_Pwidth * specMaxDan;
                    if (pb_drwFlg && pi_drMode != 2)
                    {
                        _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                        DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false , "5");
                    }

                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[curdan].PipeDLngth.Trim() != "")
                        {
                            pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeDLngth);
                        } else
                        {
                            pp_Len = 0;
                        }
                        ld_PPLength = pp_Len;
                        ret.CrntPP = pp_Len;
                        // The jump moves up by slot count in g_IndrUnit indices, not in layout
                        // rows, and happens only when pb_CalcFlg is set.
                        curdan = curdan - specThSU;
                    }
                }

                while ((cntCol >= 0) && (curdan >= 0))
                {

                    if (g_IndrUnit[curdan].DanGrNo[cntCol] == curdan + 1
                        || g_IndrUnit[curdan].DanGrNo[cntCol] == 0)
                    {
                        specGTop = Get_FMBranchNbr(2, curdan);
                        Y = gi_BiasY + gi_PHeight * specGTop;
                        YE = Y;
                        if (cntCol == 0 && curdan == 0)
                        {
                            cntCol--;
                            continue;
                        }

                        if (cntCol >= 0)
                        {
                            specThSU = Get_FMBranchNbr(1, curdan);
                            Get_FMBranchNbr(0, curdan);
                            pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                            pp_endPos = pp_startPos - gi_Pwidth;
                            if (pb_drwFlg && pi_drMode != 1)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false, "5");
                            }
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "")
                                    {
                                        pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                    } else
                                    {
                                        pp_Len = 0;
                                    }
                                    // With maxminDan 3 and a starting unit outside group 0 slot 0,
                                    // a horizontal step's length is stored in gd_MPpLength. Group
                                    // 2 slot 0 is excluded. Each later qualifying step overwrites
                                    // the value, so the last one counted wins.
                                    if (maxminDan == 3
                                        && (chCrntFrmValue != 0
                                            || chFrmValue != 0))
                                    {
                                        if (!(chCrntFrmValue == 2
                                                && chFrmValue == 0))
                                        {
                                            gd_MPpLength = pp_Len;
                                        }
                                    }

                                    // Each counted walk segment adds to ld_PPLength, which later
                                    // becomes MainPP once the lead-in is removed.
                                    ld_PPLength = ld_PPLength + pp_Len;
                                }
                            }
                        }
                        cntCol--;
                    }
                    else
                    {
                        specGTop = Get_FMBranchNbr(2, curdan);
                        pp_startPos = gi_BiasX + gi_Pwidth * cntCol;
                        pp_endPos = pp_startPos;
                        if (curdan >= 0)
                        {
                            Y = gi_BiasY + gi_PHeight * specGTop;
                            // Vertical steps go up one layout row, so across an empty slot the
                            // drawn line spans only one row pitch even though the layout row
                            // skipped ahead.
                            YE = gi_BiasY + gi_PHeight * (specGTop - 1);

                            bool flgDraw = true;
                            if (g_IndrUnit[curdan].HdrInfo != 0
                                && cntCol == g_IndrUnit[curdan].DanGrNo.Count-1)
                            {
                                flgDraw = false;
                            }


                            if (pb_drwFlg && flgDraw && pi_drMode != 1)
                            {
                                _g.DrawLine(p_pen, pp_startPos, Y, pp_endPos, YE);
                                DXF_Pipe(pp_startPos, Y, pp_endPos, YE, false , "5");
                            }

                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[curdan].PipeDiameter[cntCol][0].X != 0
                                    || g_IndrUnit[curdan].PipeDiameter[cntCol][0].Y != 0)
                                {
                                    if (g_IndrUnit[curdan].PipeCLength[cntCol] != "") {
                                        pp_Len = uc.CnvertStdLemgth(g_IndrUnit[curdan].PipeCLength[cntCol]);
                                    } else {
                                        pp_Len = 0;
                                    }
                                    // With maxminDan 2, a vertical step's length is stored in
                                    // gd_MPpLength for every start except group 1 slot 0,
                                    // including group 0 slot 0.
                                    if (maxminDan == 2)
                                    {
                                        if (!(chCrntFrmValue == 1
                                                && chFrmValue == 0))
                                        {
                                            gd_MPpLength = pp_Len;
                                        }
                                    }

                                    ld_PPLength = ld_PPLength + pp_Len;
                                }
                            }

                        }
                        curdan--;
                    }

                }

                // Header images are drawn for every unit whose slot is 0, at their HeaderPosInfo
                // rectangles, whatever pi_drMode is. Units missing from the layout return -1 and
                // are skipped.
                if (pb_drwFlg)
                {
                    for (int l = 0; l < g_IndrUnit.Length; l++)
                    {
                        if (Get_FMBranchNbr(1, l) == 0)
                        {
                            _g.DrawImage(g_IndrUnit[l].HeaderPosInfo.HdrImg
                                   , g_IndrUnit[l].HeaderPosInfo.X
                                   , g_IndrUnit[l].HeaderPosInfo.Y
                                   , g_IndrUnit[l].HeaderPosInfo.width
                                   , g_IndrUnit[l].HeaderPosInfo.height);
                        }
                    }
                }

            }

            ret.Order = pi_sttIdx;
            ret.INDR_ModelCD = g_IndrUnit[pi_sttIdx].INDR_ModelCD;
            // MainPP is everything counted after the lead-in; for example, a total of 15 with a
            // lead-in of 3 gives 12.
            ret.MainPP = ld_PPLength - ret.CrntPP;
            // For a slot-0 start, gd_MPpLength becomes MainPP minus the stored segment: MainPP 12
            // with 4 stored gives 8, and with nothing stored gives 12. Other starts set it to 0.
            if (chFrmValue == 0)
            {
                gd_MPpLength = ret.MainPP - gd_MPpLength;
            } else
            {
                gd_MPpLength = 0;
            }

            return ret;
        }

        /// <summary>
        /// Walks three branch groups i, each with three slots j, skipping groups whose
        /// gi_BranchType is 0. Each occupied slot gets the next flat index rst1, and the one
        /// matching pi_Idx returns i (kind 0), j (kind 1) or rst3 (kind 2). rst3 also counts empty
        /// slots below gi_BranchType[i]. For example, with types {2, 0, 3}, group 0 slot 0 filled
        /// and slot 1 empty, and group 2 slots 0 and 1 filled, flat index 1 gives (2, 0, 2). A
        /// missing index or any other kind returns -1.
        /// </summary>
        private int Get_FMBranchNbr(int pi_kind, int pi_Idx)
        {
            int rst1 = -1;
            int rst3 = -1;
            for (int i = 0; i < 3; i++)
            {
                if (this.gi_BranchType[i] != 0)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (this.gl_IndrInfo[i][j].index != 0)
                        {
                            // rst1 counts only occupied slots, so it matches the caller's unit
                            // index, while rst3 also steps over empty slots to give a layout row.
                            rst1++;
                            rst3++;
                            if (pi_Idx == rst1)
                            {
                                if (pi_kind == 0)
                                {
                                    return i;
                                }
                                else if (pi_kind == 1)
                                {
                                    return j;
                                }
                                else if (pi_kind == 2)
                                {
                                    return rst3;
                                }
                            }
                        }
                        else if (j < this.gi_BranchType[i])
                        {
                            // Empty slots count toward the layout row only within the group's type
                            // count; with type 2, an empty slot 2 adds nothing.
                            rst3++;
                        }
                    }
                }
            }

            // Reached when pi_Idx is beyond the occupied slots or pi_kind isn't 0, 1 or 2.
            return -1;
        }
    }
}
