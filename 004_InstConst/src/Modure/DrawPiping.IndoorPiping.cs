/*
 * Draws the pipe route of one indoor unit on a shared grid and, alongside or instead, totals the
 * lengths of the pipes along that route. Each of the three methods starts at the unit's row
 * pi_sttIdx and its last column. It lays a lead-in run, either straight or bent through a header
 * nozzle, then walks back column by column and row by row until the column or row index drops
 * below zero. Every segment goes both to the shared Graphics _g and to DXF_Pipe, with positions
 * taken from the shared gi_Bias, gi_Pwidth, gi_PHeight and nozzle offsets, and lengths converted
 * from the unit's string fields by uc.CnvertStdLemgth. Nothing is drawn or summed unless
 * g_DrawMode is 0 or 2; Draw_EachIndoorPipingFM also leaves a main-pipe figure in the shared
 * gd_MPpLength.
 */
using Inst_Const.CustomTool;
using System;
using System.Collections.Generic;
using System.Drawing;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns the sum of the plain converted lengths it visits. pd_SlmActPLength receives the
        /// same lengths, each multiplied by its Th_Magnification, and pd_AddLqudPP receives the DX
        /// G4 kit pipes beyond the first two. pb_drwFlg and pb_CalcFlg work independently, so one
        /// call can draw without totals or total without drawing. The return value and both outs
        /// stay 0 when g_IndrUnit is null or empty, or when g_DrawMode is neither 0 nor 2.
        /// </summary>
        public double Draw_EachIndoorPiping_V2(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg, out double pd_SlmActPLength, out double pd_AddLqudPP)
        {
            // The outs are set before any check so that every early return leaves them at 0.
            pd_SlmActPLength = 0;
            pd_AddLqudPP = 0;
            if (g_IndrUnit == null)
            {
                return 0;
            }
            if (g_IndrUnit.Length == 0) { return 0; }

            double i_ret = 0;
            double lenPP = 0;
            int addx = 0;
            int x, y, x1, y1 = 0;

            // addx is the grid column where the lead-in starts: the column reported by
            // getMaxMinDan for the first unit, plus one when HasHeader holds and one more when
            // HasDXDouble holds. Example: getMaxMinDan 2 with both gives addx 4, so the lead-in
            // begins at gi_BiasX + gi_Pwidth * 5.
            addx = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                addx += 1;
            }
            if (HasDXDouble(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                addx += 1;
            }
            // 新様式で使用
            int i = pi_sttIdx;
            // j starts at the last column of this row's DanGrNo list, and columns are consumed
            // from there down to 0.
            int j = g_IndrUnit[i].DanGrNo.Count - 1;
            if (g_DrawMode == 0 || g_DrawMode == 2)//draw 
            {
                // x is borrowed to compute the row's height, gi_PHeight per row from gi_BiasY, and
                // y keeps it for the horizontal runs that follow.
                x = gi_BiasY + gi_PHeight * i;
                y = x;
                // HdrInfo 0 means the row has no header, so a single horizontal run at the row's
                // height joins column addx+1 to column j.
                if (g_IndrUnit[i].HdrInfo == 0)
                {
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = gi_BiasX + gi_Pwidth * j;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }
                    if (pb_CalcFlg)
                    {
                        // A blank PipeDLngth, or one that Is_AvailablePipe rejects when called
                        // with index -1 rather than a column index, contributes 0.
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            if (Is_AvailablePipe(i, -1))
                            {
                                lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            }
                            else
                            {
                                lenPP = 0;
                            }
                        }
                        else
                        {
                            lenPP = 0;
                        }
                        i_ret = lenPP;
                        // The weighted total uses diameter entry 0 at the last column, whereas the
                        // column segments in the loop use entry 2.
                        pd_SlmActPLength = lenPP * g_IndrUnit[i].PipeDiameter[j][0].Th_Magnification;
                    }
                }
                else if (g_IndrUnit[i].HeaderDan == j)//A,B,C,Dまで
                {
                    // j_grpOrder is the number of rows the walk jumps back after the header, and
                    // n_hOdr the nozzle order; each nozzle order moves the bend gi_HNzlX to the
                    // left and gi_HNzlY down.
                    int j_grpOrder = getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan);
                    int n_hOdr = get_realHeaderOrder(g_IndrUnit[i], g_IndrUnit[i].HeaderDan, g_IndrUnit[i].HdrInfo);
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    // Example: gi_BiasX 10, gi_Pwidth 50, j 3, gi_HNzlX 6 and n_hOdr 2 put the
                    // bend at 10 + 200 - 12 = 198, just short of column 4 at 210.
                    x1 = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }

                    x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                    x1 = x;
                    y = gi_BiasY + gi_PHeight * i;
                    // The vertical run ends at row i - j_grpOrder plus gi_HNzlY per nozzle order.
                    // With gi_BiasY 20, gi_PHeight 40, i 5, j_grpOrder 2, gi_HNzlY 4 and n_hOdr 2,
                    // it runs from y 220 to 20 + 120 + 8 = 148.
                    y1 = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);
                        DXF_Pipe(x, y, x1, y1, false);
                    }


                    y = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                    y1 = y;
                    // The last run goes from column j to the bend x1 kept from the vertical step,
                    // so x1 must stay untouched between the two runs.
                    x = gi_BiasX + gi_Pwidth * j;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y1, false);
                    }

                    if (pb_CalcFlg)
                    {
                        //ろう付け配管
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            if (Is_AvailablePipe(i, -1))
                            {
                                lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            }
                            else
                            {
                                lenPP = 0;
                            }
                        }
                        else
                        {
                            lenPP = 0;
                        }
                        i_ret = lenPP;
                        pd_SlmActPLength = lenPP * g_IndrUnit[i].PipeDiameter[j][0].Th_Magnification;
                        // Moving i back by j_grpOrder makes the loop below continue from the
                        // header group's row.
                        i = i - j_grpOrder;
                    }
                }
                else if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)CommonModule.myINDR_Type.MultiIndr ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)CommonModule.myINDR_Type.OptionKitIndr) &&
                    g_IndrUnit[i].CurrentDan == j)
                {
                    // For a multi or option-kit indoor unit whose CurrentDan is the last column,
                    // the lead-in is one column wide, from addx+1 back to addx, and its PipeDLngth
                    // is counted here.
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = x - gi_Pwidth;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }

                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            if (Is_AvailablePipe(i, -1))
                            {
                                lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            }
                            else
                            {
                                lenPP = 0;
                            }
                        }
                        else
                        {
                            lenPP = 0;
                        }
                        i_ret = lenPP;//pipe用
                        pd_SlmActPLength = lenPP * g_IndrUnit[i].PipeDiameter[j][0].Th_Magnification;//Si用
                    }

                    // The last column is handled by the run above, so the header check and the
                    // loop start one column earlier.
                    j -= 1;
                    // If the header sits in that next column, the three-run nozzle routing is used
                    // again, and the length added is PipeCLength at CurrentDan with that column's
                    // own magnification.
                    if (g_IndrUnit[i].HeaderDan == j)
                    {
                        int j_grpOrder = getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan);
                        int n_hOdr = get_realHeaderOrder(g_IndrUnit[i], g_IndrUnit[i].HeaderDan, g_IndrUnit[i].HdrInfo);

                        // Starting from addx rather than addx+1 joins this run to the end of the
                        // one-column lead-in drawn above.
                        x = gi_BiasX + gi_Pwidth * addx;
                        x1 = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                            DXF_Pipe(x, y, x1, y, false);
                        }

                        x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                        x1 = x;
                        y = gi_BiasY + gi_PHeight * i;
                        y1 = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, x, y, x1, y1);
                            DXF_Pipe(x, y, x1, y1, false);
                        }

                        y = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                        y1 = y;
                        x = gi_BiasX + gi_Pwidth * j;
                        if (pb_drwFlg)
                        {
                            _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                            DXF_Pipe(x, y, x1, y1, false);
                        }

                        if (pb_CalcFlg)
                        {
                            //ろう付け配管
                            if (g_IndrUnit[i].PipeCLength.Count > g_IndrUnit[i].CurrentDan)
                            {
                                if (g_IndrUnit[i].PipeCLength[g_IndrUnit[i].CurrentDan].Trim() != "")
                                {
                                    if (Is_AvailablePipe(i, g_IndrUnit[i].CurrentDan))
                                    {
                                        lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[g_IndrUnit[i].CurrentDan]);
                                    }
                                    else
                                    {
                                        lenPP = 0;
                                    }
                                }
                                else
                                {
                                    lenPP = 0;
                                }
                            }
                            else
                            {
                                lenPP = 0;
                            }
                            // The value is added rather than assigned, so the PipeDLngth counted
                            // above stays in both totals.
                            i_ret += lenPP;
                            pd_SlmActPLength = pd_SlmActPLength + lenPP * g_IndrUnit[i].PipeDiameter[g_IndrUnit[i].CurrentDan][0].Th_Magnification;//Si用
                            i = i - j_grpOrder;
                        }
                    }
                }


                // Each pass consumes one column (j--) or one row (i--), so the walk ends after at
                // most columns-plus-rows passes, once either index goes negative.
                while (j >= 0 && i >= 0)
                {
                    //ろう付け配管
                    if (g_IndrUnit[i].DanGrNo[j] == i + 1 ||
                        g_IndrUnit[i].DanGrNo[j] == 0)
                    {
                        // This branch runs when column j on row i holds i + 1 or 0 in DanGrNo. In
                        // that case a one-column horizontal run is drawn at the row's height and j
                        // steps left; otherwise the route moves to row i-1 first.
                        x = gi_BiasY + gi_PHeight * i;
                        y = x;
                        // At row 0, column 0 nothing is drawn, and taking j to -1 ends the loop.
                        if (j == 0 && i == 0)
                        {
                            j--;
                        }
                        else if (j >= 0)
                        {

                            x = gi_BiasX + gi_Pwidth * j;
                            x1 = x - gi_Pwidth;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y, false);
                            }
                            if (pb_CalcFlg)
                            {
                                // A column whose diameter entry has both coordinates at 0 is left
                                // out of the totals, though its line is still drawn.
                                if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 ||
                                    g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        if (Is_AvailablePipe(i, j))
                                        {
                                            lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                        }
                                        else
                                        {
                                            lenPP = 0;
                                        }

                                        //オプションの追加Kitの外機と室内機の配管の長さを外機側の配管の長さに追加する
                                        if (g_IndrUnit[i].CurrentDan == j &&
                                            CM.Is_DxKit_Type(g_IndrUnit[i].INDR_Type) &&
                                            DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == (int)CommonModule.myDXKit_Kind.DX_G4)
                                        {
                                            //外機と室内機の配管のばあい
                                            List<string> a_PipeDXLength = g_IndrUnit[i].PipeDXLength;
                                            // This is reached only for a non-blank PipeCLength at
                                            // the unit's own column of a DX_G4 kit. The first two
                                            // PipeDXLength entries join lenPP and so both totals,
                                            // and the rest go unweighted into pd_AddLqudPP.
                                            // Example: entries converting to 2, 3 and 1.5 raise
                                            // lenPP by 5 and pd_AddLqudPP by 1.5.
                                            for (int k = 0; k < a_PipeDXLength.Count; k++)
                                            {
                                                //　1,2は本体がら追加キットへ行く配管
                                                if (k < 2)
                                                {
                                                    lenPP += uc.CnvertStdLemgth(a_PipeDXLength[k]);
                                                }
                                                else//　3～は試運転調整口の口から室内機へ行く配管
                                                {
                                                    pd_AddLqudPP = pd_AddLqudPP + uc.CnvertStdLemgth(a_PipeDXLength[k]);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lenPP = 0;
                                    }
                                    i_ret += lenPP;//pipe用
                                    // Column segments are weighted by diameter entry 2.
                                    pd_SlmActPLength = pd_SlmActPLength + lenPP * g_IndrUnit[i].PipeDiameter[j][2].Th_Magnification;//Si用
                                }
                            }
                            j--;
                        }
                    }
                    else if ((g_IndrUnit[i].HdrInfo != 0) && (g_IndrUnit[i].HeaderDan == j))
                    {
                        // On a header row at its header column, the row is passed over with no
                        // line and no length.
                        i--;
                    }
                    else
                    {
                        // Column j belongs to another row's group, so a vertical run at column j
                        // joins row i to row i-1, and the walk then moves up a row.
                        x = gi_BiasX + gi_Pwidth * j;
                        x1 = x;
                        if (i >= 0)
                        {
                            y = gi_BiasY + gi_PHeight * i;
                            y1 = gi_BiasY + gi_PHeight * (i - 1);

                            bool ifDraw = true;
                            // On a header row, the vertical run of the last column is not drawn,
                            // but its length is still totalled when pb_CalcFlg is set.
                            if ((g_IndrUnit[i].HdrInfo != 0) && (j == g_IndrUnit[i].DanGrNo.Count - 1))
                            {
                                ifDraw = false;
                            }

                            if (pb_drwFlg & ifDraw)
                            {
                                _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y1, false);
                            }
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 ||
                                    g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        if (Is_AvailablePipe(i, j))
                                        {
                                            lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                        }
                                        else
                                        {
                                            lenPP = 0;
                                        }
                                    }
                                    else
                                    {
                                        lenPP = 0;
                                    }
                                    i_ret += lenPP;//pipe用
                                    pd_SlmActPLength = pd_SlmActPLength + lenPP * g_IndrUnit[i].PipeDiameter[j][2].Th_Magnification;//Si用
                                }
                            }
                            i--;
                        }
                    }
                }//? of while
            }

            // Holds the unweighted total only when pb_CalcFlg was set; otherwise it is 0.
            return i_ret;
        }

        /// <summary>
        /// Performs the same walk as Draw_EachIndoorPiping_V2 with fewer cases. addx ignores
        /// HasDXDouble, every header row takes the nozzle routing at the last column, there is no
        /// multi-kit or header-row branch, and lengths are neither filtered by Is_AvailablePipe nor
        /// weighted. Only Length is checked, so g_IndrUnit must not be null on entry.
        /// </summary>
        public double Draw_EachIndoorPiping(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg)
        {
            if (g_IndrUnit.Length == 0) { return 0; }

            double i_ret = 0;
            double lenPP = 0;
            int addx = 0;
            int x, y, x1, y1 = 0;

            addx = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                addx += 1;
            }

            int i = pi_sttIdx;
            int j = g_IndrUnit[i].DanGrNo.Count - 1;
            if (g_DrawMode == 0 || g_DrawMode == 2)//draw 
            {
                x = gi_BiasY + gi_PHeight * i;
                y = x;
                if (g_IndrUnit[i].HdrInfo == 0)
                {
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = gi_BiasX + gi_Pwidth * j;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }
                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        }
                        else
                        {
                            lenPP = 0;
                        }
                        i_ret = lenPP;
                    }
                }
                else
                {
                    // Group order and nozzle order are looked up at column j, the row's last
                    // column, whatever HeaderDan holds.
                    int j_grpOrder = getOrderofGroup(g_IndrUnit[i], j);
                    int n_hOdr = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }

                    x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_hOdr;
                    x1 = x;
                    y = gi_BiasY + gi_PHeight * i;
                    y1 = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);
                        DXF_Pipe(x, y, x1, y1, false);
                    }


                    y = gi_BiasY + gi_PHeight * (i - j_grpOrder) + gi_HNzlY * n_hOdr;
                    y1 = y;
                    x = gi_BiasX + gi_Pwidth * j;
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y1, false);
                    }

                    if (pb_CalcFlg)
                    {
                        //ろう付け配管
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        }
                        else
                        {
                            lenPP = 0;
                        }
                        i_ret = lenPP;
                        // As in V2, i jumps back to the header group's row before the walk starts.
                        i = i - j_grpOrder;
                    }
                }

                // Any row that does not own column j gets a vertical run here, and its length is
                // counted.
                while (j >= 0 && i >= 0)
                {
                    //ろう付け配管
                    if (g_IndrUnit[i].DanGrNo[j] == i + 1 ||
                        g_IndrUnit[i].DanGrNo[j] == 0)
                    {
                        x = gi_BiasY + gi_PHeight * i;
                        y = x;
                        if (j == 0 && i == 0)
                        {
                            j--;
                        }
                        else if (j >= 0)
                        {

                            x = gi_BiasX + gi_Pwidth * j;
                            x1 = x - gi_Pwidth;
                            if (pb_drwFlg)
                            {
                                _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y, false);
                            }
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 ||
                                    g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    }
                                    else
                                    {
                                        lenPP = 0;
                                    }
                                    i_ret += lenPP;
                                }

                            }
                            j--;
                        }
                    }
                    else
                    {
                        x = gi_BiasX + gi_Pwidth * j;
                        x1 = x;
                        if (i >= 0)
                        {
                            y = gi_BiasY + gi_PHeight * i;
                            y1 = gi_BiasY + gi_PHeight * (i - 1);

                            bool ifDraw = true;
                            // Header rows skip drawing the last column's vertical run but still
                            // count its length.
                            if ((g_IndrUnit[i].HdrInfo != 0) && (j == g_IndrUnit[i].DanGrNo.Count - 1))
                            {
                                ifDraw = false;
                            }

                            if (pb_drwFlg & ifDraw)
                            {
                                _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y1, false);
                            }
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 ||
                                    g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        lenPP = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    }
                                    else
                                    {
                                        lenPP = 0;
                                    }
                                    i_ret += lenPP;
                                }

                            }
                            i--;
                        }
                    }
                }//? of while
            }

            return i_ret;
        }

        /// <summary>
        /// FM variant of the walk. Heights come from Get_FMBranchNbr(2, row) instead of the row
        /// index, and the header bend uses Get_FMBranchNbr(1, row) as nozzle order. pi_drMode 2
        /// drops the lead-in lines and 1 drops the walk lines, without affecting totals. It returns
        /// a _PPLength with the unit's own pipe, the rest of the route, the unit's index and its
        /// model code, and rewrites gd_MPpLength on every call that gets past the empty check.
        /// </summary>
        public _PPLength Draw_EachIndoorPipingFM(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg, int pi_drMode)
        {
            // The start unit's mode and nozzle number are read once and decide which segment is
            // captured into gd_MPpLength and how that value is finalised.
            int i_BNMode = Get_FMBranchNbr(0, pi_sttIdx);
            int i_nzlNmbr = Get_FMBranchNbr(1, pi_sttIdx);
            _PPLength i_ret;
            i_ret = new _PPLength();
            // An empty unit array returns a blank _PPLength and leaves gd_MPpLength unchanged.
            if (g_IndrUnit.Length == 0) { return i_ret; }

            gd_MPpLength = 0;
            double d_MainPP = 0;
            double len = 0;
            int addx = 0; int x, y, x1, y1 = 0;
            int n_phOdr = 0;//H分配配
            int n_Fizn = 0; //分岐の場合の本SET数
            addx = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            // Here addx is always getMaxMinDan plus one, with no HasHeader check, and the addx ==
            // 3 and addx == 2 tests below depend on that value.
            addx += 1;

            int i = pi_sttIdx;
            int j = g_IndrUnit[i].DanGrNo.Count - 1;
            if (g_DrawMode == 0 || g_DrawMode == 2)//draw 
            {
                n_Fizn = Get_FMBranchNbr(2, i);
                // The vertical position is Get_FMBranchNbr(2, i) rather than i itself, so two
                // units returning the same value are drawn at the same height.
                x = gi_BiasY + gi_PHeight * n_Fizn;
                y = x;
                if (g_IndrUnit[i].HdrInfo == 0)
                {
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = gi_BiasX + gi_Pwidth * j;

                    // pi_drMode 2 leaves out the lead-in lines while their length is still
                    // totalled.
                    if (pb_drwFlg && (pi_drMode != 2))
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }
                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            len = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        }
                        else
                        {
                            len = 0;
                        }
                        d_MainPP = len;
                        // CrntPP keeps the unit's own lead-in length so that it can be subtracted
                        // from d_MainPP at the end.
                        i_ret.CrntPP = len;
                    }
                }
                else
                {
                    n_phOdr = Get_FMBranchNbr(1, i);
                    x = gi_BiasX + gi_Pwidth * (addx + 1);
                    x1 = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_phOdr;
                    if (pb_drwFlg && (pi_drMode != 2))
                    {
                        _g.DrawLine(p_pen, x, y, x1, y);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y, false);
                    }

                    x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * n_phOdr;
                    x1 = x;
                    n_Fizn = Get_FMBranchNbr(2, i);
                    y = gi_BiasY + gi_PHeight * n_Fizn;
                    // The bend reaches the row n_phOdr places back, offset by gi_HNzlY*2 - 3 per
                    // nozzle order; with gi_HNzlY 5 and n_phOdr 2 the offset is 14.
                    y1 = gi_BiasY + gi_PHeight * (n_Fizn - n_phOdr) + (gi_HNzlY * 2 - 3) * n_phOdr;
                    if (pb_drwFlg && (pi_drMode != 2))
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);
                        DXF_Pipe(x, y, x1, y1, false);
                    }

                    y = gi_BiasY + gi_PHeight * (n_Fizn - n_phOdr) + (gi_HNzlY * 2 - 3) * n_phOdr;
                    y1 = y;
                    x = gi_BiasX + gi_Pwidth * j;
                    if (pb_drwFlg && (pi_drMode != 2))
                    {
                        _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                        DXF_Pipe(x, y, x1, y1, false);
                    }

                    if (pb_CalcFlg)
                    {
                        if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                        {
                            len = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        }
                        else
                        {
                            len = 0;
                        }
                        d_MainPP = len;
                        i_ret.CrntPP = len;
                        // n_phOdr serves both as the nozzle order and as the number of rows the
                        // walk jumps back.
                        i = i - n_phOdr;
                    }
                }
                while (j >= 0 && i >= 0)
                {
                    //ろう付け配管
                    if (g_IndrUnit[i].DanGrNo[j] == i + 1 ||
                        g_IndrUnit[i].DanGrNo[j] == 0)
                    {
                        n_Fizn = Get_FMBranchNbr(2, i);
                        y = gi_BiasY + gi_PHeight * n_Fizn;
                        y1 = y;
                        if (j == 0 && i == 0)
                        {
                            j--;
                        }
                        else if (j >= 0)
                        {
                            n_phOdr = Get_FMBranchNbr(1, i);
                            n_Fizn = Get_FMBranchNbr(0, i);
                            x = gi_BiasX + gi_Pwidth * j;
                            x1 = x - gi_Pwidth;
                            // pi_drMode 1 leaves out the walk lines.
                            if (pb_drwFlg && (pi_drMode != 1))
                            {
                                _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y1, false);
                            }
                            if (pb_CalcFlg)
                            {
                                if ((g_IndrUnit[i].PipeDiameter[j][0].X != 0) || (g_IndrUnit[i].PipeDiameter[j][0].Y != 0))
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        len = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    }
                                    else
                                    {
                                        len = 0;
                                    }

                                    // With addx 3, a horizontal segment's length is stored in
                                    // gd_MPpLength unless mode and nozzle number are both 0, or
                                    // mode is 2 with nozzle number 0. A later qualifying segment
                                    // overwrites an earlier one.
                                    if (addx == 3)
                                    {
                                        if ((i_BNMode != 0 || i_nzlNmbr != 0) &&
                                            (!(i_BNMode == 2 && i_nzlNmbr == 0)))
                                        {
                                            gd_MPpLength = len;
                                        }
                                    }
                                    d_MainPP += len;
                                }

                            }
                            j--;
                        }
                    }
                    else
                    {
                        x = gi_BiasX + gi_Pwidth * j;
                        x1 = x;
                        if (i >= 0)
                        {
                            n_Fizn = Get_FMBranchNbr(2, i);
                            y = gi_BiasY + gi_PHeight * n_Fizn;
                            y1 = gi_BiasY + gi_PHeight * (n_Fizn - 1);

                            bool ifDraw = true;
                            if ((g_IndrUnit[i].HdrInfo != 0) && (j == g_IndrUnit[i].DanGrNo.Count - 1))
                            {
                                ifDraw = false;
                            }

                            if (pb_drwFlg & ifDraw && (pi_drMode != 1))
                            {
                                _g.DrawLine(p_pen, x, y, x1, y1);//ハンモンDraw_EachIndoorPiping
                                DXF_Pipe(x, y, x1, y1, false);
                            }
                            if (pb_CalcFlg)
                            {
                                if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 ||
                                    g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                                {
                                    if (g_IndrUnit[i].PipeCLength[j] != "")
                                    {
                                        len = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    }
                                    else
                                    {
                                        len = 0;
                                    }
                                    // With addx 2, the capture happens on vertical segments
                                    // instead, and it is skipped only when mode is 1 and nozzle
                                    // number is 0.
                                    if (addx == 2)
                                    {
                                        if (i_BNMode != 1 || i_nzlNmbr != 0)
                                        {
                                            gd_MPpLength = len;
                                        }
                                    }
                                    d_MainPP += len;
                                }
                            }
                            i--;
                        }
                    }
                }//? of while
                // Every unit whose Get_FMBranchNbr(1, ix) is 0 has its header image drawn at its
                // HeaderPosInfo, so each drawing call repaints all of them regardless of
                // pi_drMode.
                if (pb_drwFlg)
                {
                    for (int ix = 0; ix < g_IndrUnit.Length; ix++)
                    {
                        if (Get_FMBranchNbr(1, ix) == 0)
                        {
                            _g.DrawImage(g_IndrUnit[ix].HeaderPosInfo.HdrImg, g_IndrUnit[ix].HeaderPosInfo.X, g_IndrUnit[ix].HeaderPosInfo.Y, g_IndrUnit[ix].HeaderPosInfo.width, g_IndrUnit[ix].HeaderPosInfo.height);
                        }
                    }
                }
            }

            // These fields are filled even when g_DrawMode skipped the drawing block, in which
            // case both lengths stay 0.
            i_ret.Order = pi_sttIdx;
            i_ret.INDR_ModelCD = g_IndrUnit[pi_sttIdx].INDR_ModelCD;
            // MainPP is the route without the unit's own pipe. Example: CrntPP 3 with walk
            // segments 4 and 6 gives d_MainPP 13 and MainPP 10.
            i_ret.MainPP = d_MainPP - i_ret.CrntPP;
            // With nozzle number 0, gd_MPpLength becomes MainPP minus the captured segment, so 10
            // - 6 = 4 when 6 was captured; any other nozzle number clears it to 0.
            if (i_nzlNmbr == 0)
            {
                gd_MPpLength = i_ret.MainPP - gd_MPpLength;
            }
            else
            {
                gd_MPpLength = 0;
            }

            return i_ret;
        }
    } //? of module
}
