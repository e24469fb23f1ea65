/*
 * Lays out the Hr piping diagram for the rows in g_IndrUnit and g_RbUnit, drawing pipe lines,
 * fittings, DX kits, headers and size and model labels onto _g, and passing the same geometry to
 * the DXF_ helpers. Draw_Piping_Hr first gets the column counts from Hr_getMaxDan and widens them
 * with Hr_HasHeader. A first pass walks every row and every dan from the row's CurrentDan down to
 * 0. It draws the horizontal and vertical line of each step and records in SPInfo which steps need
 * a fitting. A second pass walks dans downward and rows from the bottom up, reading SPInfo and
 * HeaderPosInfo from the first pass to place fittings, header images, pipe size labels and RB
 * labels. Nothing is drawn unless g_DrawMode is 0 or 2, and only mode 0 adds text, pipe lengths
 * and pipe-available entries.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Text;
    using Modure;

    public partial class DrawPiping
    {
        /// <include file='Inst_Const-IFC.xml' path='doc/class[@name="DrawPiping"]/method[@name="Draw_Piping_Hr"]/*' />
        public int[] Draw_Piping_Hr()
        {
            int intMax4wayNo = 0;
            int X = 0;
            // num4 and num7 are the start and end x of the segment in hand, num6 and num11 its
            // start and end y; a num4 or num6 of -99 means no segment for that step, because
            // drawing only happens when these values are above zero.
            int num4 = 0;
            int num6 = 0;
            int num7 = 0;
            int num8 = 0;
            // num8 is the row's order inside its header group (getOrderofGroup) and num9 the
            // nozzle order on the header (get_realHeaderOrder); together they move a header branch
            // up by num8 rows and down by num9 nozzle pitches.
            int num9 = 0;
            // num10 counts reasons to put a fitting on the current step: it becomes 1 after a
            // drawn plain branch, is raised in the SP region, and is cleared when the fitting is
            // not wanted.
            int num10 = 0;
            int num11 = 0;
            // The pipe-available table is replaced at the start of every call; all Add_PPAblTable
            // calls later in this method run after this replacement.
            this.gdt_PPAblTbl = CM.Make_PipeAvailable_Table();
            // One pen serves every line and only its DashStyle changes, so each drawing block sets
            // it back to Solid before its own dash test.
            Pen p = this.Bluepen[2];
            // The two counts add up to the number of pipe columns; numArray[0] also marks where
            // dans past an RB begin, since such a dan is placed at column (j - RB CurrentDan) +
            // numArray[0].
            int[] numArray = this.Hr_getMaxDan(this.g_IndrUnit[0], this.g_dtViwIndr.Count);
            intMax4wayNo = numArray[0] + numArray[1];
            // totalDan keeps the sum before any header column is added; dashed-line trimming
            // compares it with intMax4wayNo to tell whether headers widened the layout, and the
            // second pass starts its dan loop from it.
            int totalDan = numArray[0] + numArray[1];
            bool[] hasHeader = new bool[2];
            bool flag1 = false;
            bool isDash = false;
            int num12 = 0;
            int num13 = 0;
            // One DX kit position per indoor row, filled in the second pass when SPInfo is 100;
            // rows without a DX kit keep the default point (0,0).
            g_DxkPos = new Point[g_dtViwIndr.Count];   // DXKIT 적용시 좌표값
            // Each side that holds a header gets one extra column: with counts 2 and 1 and a
            // header on side 0, numArray becomes 3 and 1 and intMax4wayNo goes from 3 to 4.
            if (this.Hr_HasHeader(this.g_IndrUnit[0], this.g_dtViwIndr.Count, out hasHeader))
            {
                if (hasHeader[0])
                {
                    numArray[0]++;
                }
                if (hasHeader[1])
                {
                    numArray[1]++;
                }
                intMax4wayNo = numArray[0] + numArray[1];
            }
            // Modes other than 0 and 2 skip all drawing and only return the column counts.
            if (this.g_DrawMode == 0 || this.g_DrawMode == 2)
            {
                string pp;
                // First pass: rows top to bottom, and in each row dans from the outermost
                // (CurrentDan) back to 0; higher dans sit further right, so the right-most step of
                // a row is handled first.
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    // SPInfo is reset for the row before this dan loop writes to it; the second
                    // pass only draws fittings where this loop left a non-zero value.
                    this.g_IndrUnit[i].initSPInfo();
                    int currentDan = this.g_IndrUnit[i].CurrentDan;
                    for (int j = currentDan; j >= 0; j--)
                    {
                        // Per-step reset: X records a multi-RB line drawn in this step, num4 = -99
                        // leaves the step without a horizontal line unless a branch below sets
                        // one, and both y values start on the row's own line.
                        X = 0;
                        num10 = 0;
                        num4 = -99;
                        // Row y is BiasY plus one PHeight per row; with BiasY 20 and PHeight 40,
                        // row 2 sits at y 100.
                        num6 = this.gi_BiasY + (this.gi_PHeight * i);
                        num11 = num6;

                        // On the outermost dan every branch that draws a segment starts it at the
                        // right edge, one column past intMax4wayNo plus the RB width; the branches
                        // differ in the end x.
                        if (j == currentDan)
                        {
                            _TtlIndrModelCD svar;
                            _TtlIndrModelCD svar2;
                            if (this.g_IndrUnit[i].HdrInfo == 0)
                            {
                                // When the RB sits on this dan (RBinfo below 0 or equal to 2), the
                                // end x is the RB column and Hr_DrowMultiRbLine_VerType draws the
                                // RB lines, its result kept in X.
                                if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan == j))
                                {
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * numArray[0])) + this.gi_Rbwidth;
                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, num7, num6, numArray[0]);
                                }
                                else if ((this.g_RbUnit[i].RBinfo == 2) && (this.g_RbUnit[i].CurrentDan == j))
                                {
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * numArray[0])) + this.gi_Rbwidth;
                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, num7, num6, numArray[0]);
                                }
                                else if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    // Past the RB a dan is shifted right by the RB columns: RB
                                    // CurrentDan 1, j 3 and numArray[0] 2 give column 4, so the
                                    // segment ends at BiasX + 4 × Pwidth + Rbwidth.
                                    int num14 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * num14)) + this.gi_Rbwidth;
                                }
                                else if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan < j))
                                {
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * (numArray[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                                }
                                else
                                {
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    // Before the RB a dan uses its own column with no RB width
                                    // added.
                                    num7 = this.gi_BiasX + (this.gi_Pwidth * j);
                                }
                            }
                            else
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                num8 = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                // Header rows: the segment ends at a header nozzle, moved left by
                                // one HNzlX for each nozzle ahead of this branch (num9); rows
                                // whose header dan is not j and whose INDR_Type is neither 30001
                                // nor 30002 keep num4 = -99 and draw nothing here.
                                num9 = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    int num15 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    // Example: j - RB CurrentDan = 1, numArray[0] = 2 and num9 = 2
                                    // give num15 = 3 and end x BiasX + 4 × Pwidth + Rbwidth - 2 ×
                                    // HNzlX.
                                    num7 = ((this.gi_BiasX + (this.gi_Pwidth * (num15 + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * num9);
                                }
                                else if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002))
                                {
                                    // For INDR_Type 30001 or 30002, a header before the RB ends
                                    // the segment one shifted column back with no RB width; a
                                    // header after it ends the segment at the header dan's nozzle
                                    // column.
                                    int num16 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    if (this.g_IndrUnit[i].HeaderDan < this.g_RbUnit[i].CurrentDan)
                                    {
                                        num7 = this.gi_BiasX + (this.gi_Pwidth * (num16 - 1));
                                    }
                                    else
                                    {
                                        num16 = (this.g_IndrUnit[i].HeaderDan - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                        num7 = ((this.gi_BiasX + (this.gi_Pwidth * (num16 + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * num9);
                                    }
                                }
                            }
                            // The outermost dan passes the indoor's own model code as the
                            // horizontal total with Hol_piping 2 and an empty second total to
                            // IndoorTotalModelCode_Hr, together with the RB CurrentDan.
                            svar = default(_TtlIndrModelCD);
                            svar.Hol = this.g_IndrUnit[i].INDR_ModelCD;
                            svar.Ver = 0;
                            svar.Hol_piping = 2;
                            svar.Ver_piping = 0;
                            svar2 = default(_TtlIndrModelCD);
                            svar2.Ver = 0;
                            // Series and UseDscrgetbl are set before every IndoorTotalModelCode_Hr
                            // call on the unit; the second pass does the same and may switch
                            // UseDscrgetbl to 1.
                            this.g_IndrUnit[i].Series = this.gs_Series;
                            this.g_IndrUnit[i].UseDscrgetbl = 0;
                            this.g_IndrUnit[i].IndoorTotalModelCode_Hr(j, this.g_RbUnit[i].CurrentDan, svar, svar2);
                            // When the row reaches its RB dan and RBinfo is 0 or more, the RB
                            // total is summed; a joined RB (RBinfo 2) also gets JoinModelCD, which
                            // the RB label region uses for the row that owns the joined RB.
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
                                // Inner dans of a plain row draw a horizontal segment only when
                                // dan j + 1 belongs to this row's own group (number i + 1) or to
                                // no group (0).
                                if (((this.g_IndrUnit[i].DanGrNo[j + 1] == (i + 1)) || (this.g_IndrUnit[i].DanGrNo[j + 1] == 0)) && ((j + 1) != 0))
                                {
                                    if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan == j))
                                    {
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                        num7 = (this.gi_BiasX + (this.gi_Pwidth * numArray[0])) + this.gi_Rbwidth;
                                        X = this.Hr_DrowMultiRbLine_VerType(p, i, num7, num6, numArray[0]);
                                    }
                                    else if ((this.g_RbUnit[i].RBinfo == 2) && (this.g_RbUnit[i].CurrentDan == j))
                                    {
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                        num7 = (this.gi_BiasX + (this.gi_Pwidth * numArray[0])) + this.gi_Rbwidth;
                                        X = this.Hr_DrowMultiRbLine_VerType(p, i, num7, num6, numArray[0]);
                                    }
                                    else
                                    {
                                        // Without an RB on this dan the segment starts one column
                                        // right of the dan's column and ends on it. Past the RB, j
                                        // 3, RB CurrentDan 1 and numArray[0] 2 give a segment from
                                        // BiasX + 5 × Pwidth + Rbwidth to BiasX + 4 × Pwidth +
                                        // Rbwidth; the dan just before the RB starts at the RB
                                        // column.
                                        if (this.g_RbUnit[i].CurrentDan < j)
                                        {
                                            int num18 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                            num4 = this.gi_BiasX + (this.gi_Pwidth * (num18 + 1)) + this.gi_Rbwidth;
                                            num7 = num4 - this.gi_Pwidth;
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan == j)
                                        {
                                            int num19 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                            num4 = this.gi_BiasX + (this.gi_Pwidth * (num19 + 1)) + this.gi_Rbwidth;
                                            num7 = num4 - (this.gi_Pwidth + this.gi_Rbwidth);
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                        {
                                            int num20 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                            num4 = this.gi_BiasX + (this.gi_Pwidth * (num20 + 1));
                                            num7 = this.gi_BiasX + (this.gi_Pwidth * j);
                                        }
                                        else
                                        {
                                            num4 = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                            num7 = num4 - this.gi_Pwidth;
                                        }
                                        // When the RB is on the next dan, the segment is dropped
                                        // if RBinfo is below 0 or the RB is joined to another row
                                        // (RB_Mconnect set and not i + 1).
                                        if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                        {
                                            if (this.g_RbUnit[i].RBinfo < 0)
                                            {
                                                num4 = -99;
                                            }
                                            else if ((this.g_RbUnit[i].RB_Mconnect != 0) && (this.g_RbUnit[i].RB_Mconnect != (i + 1)))
                                            {
                                                num4 = -99;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                num8 = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                num9 = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                // Header after the RB: only the row leading the header group
                                // draws, and only if it is row 0 or the first indoor of the next
                                // dan's group, found by Get_FstIndoor.
                                if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                {
                                    if (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))
                                    {
                                        int grpFirstIndr = this.g_IndrUnit[i].DanGrNo[j + 1];
                                        int index = this.Get_FstIndoor(grpFirstIndr, j + 1).index;
                                        if ((i == 0) || (i == index))
                                        {
                                            if (this.g_RbUnit[i].CurrentDan < j)
                                            {
                                                int num21 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                                num4 = this.gi_BiasX + (this.gi_Pwidth * (num21 + 1)) + this.gi_Rbwidth;
                                                num7 = num4 - this.gi_Pwidth;
                                            }
                                            else if (this.g_RbUnit[i].CurrentDan == j)
                                            {
                                                // On the RB dan, a row that IsincludeRbMulti accepts
                                                // draws the RB lines from the right edge; other rows
                                                // draw a segment from the RB column back to the
                                                // plain dan column.
                                                if (this.IsincludeRbMulti(i, 1))
                                                {
                                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * numArray[0])) + this.gi_Rbwidth;
                                                    X = this.Hr_DrowMultiRbLine_VerType(p, i, num7, num6, numArray[0]);
                                                }
                                                else
                                                {
                                                    int num22 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                                    num4 = this.gi_BiasX + (this.gi_Pwidth * (num22 + 1)) + this.gi_Rbwidth;
                                                    num7 = this.gi_BiasX + (this.gi_Pwidth * j);
                                                }
                                            }
                                            else
                                            {
                                                num4 = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                                num7 = num4 - this.gi_Pwidth;
                                                // Before the RB the segment is dropped when
                                                // RB_Mconnect points at another row.
                                                if ((this.g_RbUnit[i].RB_Mconnect > 0)
                                                    && (this.g_RbUnit[i].RB_Mconnect != (i + 1)))
                                                {
                                                    num4 = -99;
                                                }
                                            }
                                        }
                                    }
                                    else if (((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002)) && this.g_IndrUnit[i].HeaderDan == j)
                                    {
                                        // For 30001/30002 on the header dan the horizontal has no
                                        // length (num4 = num7) and both y values move to the
                                        // nozzle line, ready for the header branch block below.
                                        int num23 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                        num7 = ((this.gi_BiasX + (this.gi_Pwidth * (num23 + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * num9);
                                        num4 = num7;
                                        num11 = this.gi_BiasY + (this.gi_PHeight * (i - num8)) + (this.gi_HNzlY * num9);
                                        num6 = num11;
                                    }
                                }
                                else if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    // Header at or before the RB: the header dan runs from the
                                    // right edge to its nozzle column, shifted left by num9 nozzle
                                    // pitches.
                                    num8 = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                    num9 = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    num7 = (this.gi_BiasX + (this.gi_Pwidth * (j + 1))) - (this.gi_HNzlX * num9);
                                }
                                else if (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))
                                {
                                    int grpFirstIndr = this.g_IndrUnit[i].DanGrNo[j + 1];
                                    int index = this.Get_FstIndoor(grpFirstIndr, j + 1).index;
                                    if ((i == 0) || (i == index))
                                    {
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * (j + 1));
                                        num7 = num4 - this.gi_Pwidth;
                                    }
                                }

                            }
                            // Inner dans pass all-zero totals, unlike the outermost dan, which
                            // passes the indoor's own model code.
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
                        // Horizontal drawing: solid when HasRealIndoorUnit_HR finds a real unit,
                        // otherwise dashed and drawn only when CM.Preference_Future(gb_ReportVRF)
                        // returns true.
                        if (num4 > 0)
                        {
                            flag1 = true;
                            isDash = false;
                            p.DashStyle = DashStyle.Solid;
                            // After multi-RB lines on an inner dan, the segment instead starts at
                            // the column of the row's outermost dan past the RB, and the dash test
                            // uses HasRealIndoorUnit_V2.
                            if ((X > 0) && (this.g_IndrUnit[i].CurrentDan != j))
                            {
                                int num24 = (this.g_IndrUnit[i].CurrentDan - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                num4 = this.gi_BiasX + (this.gi_Pwidth * num24) + this.gi_Rbwidth;
                                if (!this.HasRealIndoorUnit_V2(i, j, 0))
                                {
                                    p.DashStyle = DashStyle.Dash;
                                    flag1 = CM.Preference_Future(this.gb_ReportVRF);
                                    isDash = true;
                                }
                            }
                            else if (!this.HasRealIndoorUnit_HR(i, j, 0))
                            {
                                p.DashStyle = DashStyle.Dash;
                                flag1 = CM.Preference_Future(this.gb_ReportVRF);
                                isDash = true;
                            }

                            if (flag1)
                            {
                                // Dashed lines are trimmed so they do not run over the previous
                                // line on the same y: if the last end x (num12) lies left of the
                                // new start at the same y (num13), the start moves to it. Example:
                                // previous end 180, new start 260, new end 100, so the dashed line
                                // runs 180 to 100.
                                if (p.DashStyle == DashStyle.Dash)
                                {
                                    if (totalDan < intMax4wayNo)
                                    {
                                        if (
                                            (this.g_IndrUnit[i].HeaderDan < 0)
                                            && (this.g_RbUnit[i].CurrentDan == (j + 1)) && (num13 == num6)
                                            && (num12 < num4))
                                        {
                                            num4 = num12;
                                        }
                                    }
                                    else if (this.Hr_HasDxKit())
                                    {
                                        if ((this.g_RbUnit[i].CurrentDan == (j + 1)) && (num13 == num6)
                                            && (num12 < num4))
                                        {
                                            num4 = num12;
                                        }
                                    }
                                    else if ((num13 == num6) && (num6 == num11)
                                        && (num12 < num4))
                                    {
                                        num4 = num12;
                                    }
                                }
                                this._g.DrawLine(p, num4, num6, num7, num11);
                                this.DXF_Pipe(num4, num6, num7, num11, isDash);
                                // The last end x and y carry over between steps and rows for the
                                // trimming above; they are never reset per row.
                                num12 = num7;
                                num13 = num6;
                            }
                            // 헤더 사용시 분기/헤더 설치 가능 여부
                            // 일반적인 헤더(특이 구조 아닌 일반 헤더 적용시 지관 그리기)
                            if (this.g_IndrUnit[i].HdrInfo != 0)
                            {
                                // A header row on its header dan draws a second branch from its
                                // dan column to the nozzle, with its own dash test.
                                if (this.g_IndrUnit[i].HeaderDan == j)
                                {
                                    // Nozzle y: up num8 rows, down num9 nozzle pitches; BiasY 20,
                                    // PHeight 40, i 3, num8 2, HNzlY 10 and num9 1 give 20 + 40 +
                                    // 10 = 70.
                                    num11 = (this.gi_BiasY + (this.gi_PHeight * (i - num8))) + (this.gi_HNzlY * num9);
                                    num6 = num11;
                                    if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                    {
                                        int num25 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * num25) + this.gi_Rbwidth;
                                    }
                                    else
                                    {
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * j);
                                    }

                                    flag1 = true;
                                    isDash = false;
                                    p.DashStyle = DashStyle.Solid;

                                    if (!this.HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        p.DashStyle = DashStyle.Dash;
                                        flag1 = CM.Preference_Future(this.gb_ReportVRF);
                                        isDash = true;
                                    }

                                    if (flag1)
                                    {
                                        this._g.DrawLine(p, num4, num6, num7, num11);
                                        this.DXF_Pipe(num4, num6, num7, num11, isDash);
                                    }

                                    // Only the first nozzle (num9 0) places the header: image, box
                                    // and position go into HeaderPosInfo for the second pass to
                                    // draw, and DXF_Header gets the same box at once.
                                    if (num9 == 0)
                                    {
                                        _HeaderPosInfo header;
                                        header = default(_HeaderPosInfo);
                                        header.HdrImg = this.g_HdrImageV[this.g_IndrUnit[i].HdrInfo - 1];
                                        header.X = num4 - this.gi_HderWidth[0];
                                        // HdrInfo picks the image and height as a 1-based index
                                        // (HdrInfo 1 uses entry 0); the box ends at num4 and its
                                        // top sits half a nozzle pitch above the nozzle line.
                                        header.Y = num6 - (this.gi_HNzlY / 2);
                                        header.width = this.gi_HderWidth[0];
                                        header.height = this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1];
                                        this.g_IndrUnit[i].HeaderPosInfo = header;
                                        this.DXF_Header(num4 - this.gi_HderWidth[0], num6 - (this.gi_HNzlY / 2), this.gi_HderWidth[0], this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1]);
                                        if (this.g_DrawMode == 0)
                                        {
                                            // Header sizing uses two sums from this dan: all
                                            // indoor model codes, and the capacity from
                                            // Calc_SumIndoorCapa_Ecsept_CoolingOnly; both feed
                                            // Make_Header_PipeDia_Hr.
                                            double sumIndoorModelCD = this.Calc_SumIndoorModelCD(this.g_IndrUnit[i], j);
                                            double CoolingOnlyCnt = this.Calc_SumIndoorCapa_Ecsept_CoolingOnly(this.g_IndrUnit[i], j); // 헤더 용량 계산시 냉방가능실내기만 계산
                                            _PipeDia piping = this.Make_Header_PipeDia_Hr(i, sumIndoorModelCD, CoolingOnlyCnt);
                                            SizeF spModelCdSize = this._g.MeasureString(piping.SP_Model, g_fntX);
                                            // The model text is right-aligned to an eighth of a
                                            // column past num4 and set one header height plus 2
                                            // below the nozzle line.
                                            int x = (num4 + (this.gi_Pwidth / 8)) - ((int)spModelCdSize.Width);
                                            this._g.DrawString(piping.SP_Model, this.g_fntX, this.g_Brush, (float)x, (float)(num6 + this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1] + 2));
                                            this.DXF_MLTEXT(piping.SP_Model, this.g_fntX, this.g_Brush, x, num6 + this.gi_HderHeight[this.g_IndrUnit[i].HdrInfo - 1] + 2);
                                            // Size text reads liquid x discharge x gas, with the
                                            // discharge part only when it is not empty; liquid
                                            // 9.52, empty discharge and gas 15.88 give
                                            // "9.52x15.88".
                                            string ppSize = piping.Dia_Liquid + "x";

                                            if (piping.Dia_Discharge != "")
                                            {
                                                ppSize = ppSize + piping.Dia_Discharge + "x";
                                            }

                                            ppSize += piping.Dia_Gas;
                                            spModelCdSize = this._g.MeasureString(ppSize, this.g_fntPP);
                                            // The size label's bottom-right corner sits 2 px above
                                            // and left of num4 on the nozzle line; its right end
                                            // and top are stored in the pipe data before
                                            // Set_HeaderModel, disp_PCLength and Add_PPAblTable
                                            // run.
                                            int spPosX = num4 - ((int)spModelCdSize.Width);
                                            int spPosY = num6 - ((int)spModelCdSize.Height);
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
                                // Plain branch: a fitting is possible for this step unless dan j +
                                // 1 has a group and HasBehindUnit_ThisGr finds no later unit in
                                // it.
                                num10 = 1;
                                if (((this.g_IndrUnit[i].DanGrNo.Count > (j + 1)) && (this.g_IndrUnit[i].DanGrNo[j + 1] != 0)) && !this.HasBehindUnit_ThisGr(this.g_IndrUnit[i], j + 1))
                                {
                                    num10 = 0;
                                }
                            }
                        }
                        // Vertical line: num7 = num4 keeps it vertical, and num6 = -99 leaves it
                        // undrawn unless a case below gives it the row y.
                        num6 = -99;
                        num4 = this.gi_BiasX + (this.gi_Pwidth * j);
                        // Vertical x follows the same column rule as the horizontal end: past the
                        // RB the shifted column plus Rbwidth, otherwise BiasX + Pwidth × j.
                        if (this.g_RbUnit[i].CurrentDan < j)
                        {
                            int num26 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                            num4 = this.gi_BiasX + (this.gi_Pwidth * num26) + this.gi_Rbwidth;
                        }
                        else
                        {
                            if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan < j))
                            {
                                num4 = (this.gi_BiasX + (this.gi_Pwidth * (numArray[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                            }
                            else if ((this.g_RbUnit[i].RBinfo < 0) && (this.g_RbUnit[i].CurrentDan > j))
                            {
                                // Just before an RB with RBinfo below 0, IsLastEnableRb2 drops the
                                // vertical line.
                                if (this.g_RbUnit[i].CurrentDan == (j + 1))
                                {
                                    if (this.IsLastEnableRb2(i, j))
                                    {
                                        num4 = -99;
                                    }
                                }
                            }
                            else if (((this.g_RbUnit[i].RBinfo == 2) && (j == (this.g_RbUnit[i].CurrentDan - 1))) && this.IsLastEnableRb2(i, j))
                            {
                                // RB_Mconnect is 1-based, so subtracting one gives the row it
                                // joins; a joined RB owned by another row removes this vertical
                                // line.
                                int num27 = this.g_RbUnit[i].RB_Mconnect - 1;
                                if ((num27 >= 0) && (i != num27))
                                {
                                    num4 = -99;
                                }
                            }
                            else
                            {
                                num4 = this.gi_BiasX + (this.gi_Pwidth * j);
                            }
                            // A joined RB on row 0 at dan 0 removes the dan-0 vertical of every
                            // row that is not past its RB.
                            if ((j == 0) && (this.g_RbUnit[0].CurrentDan == 0)
                                && (this.g_RbUnit[0].RBinfo == 2))
                            {
                                num4 = -99;
                            }
                        }
                        num7 = num4;
                        // A row whose CurrentDan is 0 links straight up to the row above; row 0
                        // has no row above and keeps num6 = -99.
                        if (currentDan == 0)
                        {
                            if (i != 0)
                            {
                                num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                num11 = this.gi_BiasY + (this.gi_PHeight * (i - 1));
                            }
                        }
                        else if ((this.g_IndrUnit[i].DanGrNo[j] != (i + 1)) && (this.g_IndrUnit[i].DanGrNo[j] != 0))
                        {
                            // The row belongs at dan j to a group led by another row (number
                            // neither i + 1 nor 0), so a vertical joins it to the row above, with
                            // exceptions around the RB.
                            if (this.g_IndrUnit[i].HdrInfo == 0)
                            {
                                if (i != 0)
                                {
                                    num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                    num11 = this.gi_BiasY + (this.gi_PHeight * (i - 1));

                                    if (this.g_RbUnit[i].CurrentDan == j)
                                    {
                                        // A row whose RBinfo is below 0 gets no vertical on its
                                        // own RB dan.
                                        if (this.g_RbUnit[i].RBinfo < 0)
                                        {
                                            num6 = -99;
                                        }
                                    }
                                    else if (this.g_RbUnit[i].CurrentDan > j)
                                    {
                                        if (this.g_RbUnit[i].RBinfo < 0)
                                        {
                                            // Before the RB, such a row keeps its vertical only if
                                            // exist_availableRb finds a usable RB.
                                            if (!this.exist_availableRb(i, j))
                                            {
                                                num6 = -99;
                                            }
                                        }
                                        else if (this.g_RbUnit[i].CurrentDan != (j + 1))
                                        {
                                            // When dan j + 1 is led by another row and that
                                            // group's last indoor is also the last indoor of this
                                            // dan's group, the vertical is dropped.
                                            int num28 = this.g_IndrUnit[i].DanGrNo[j + 1];
                                            if (num28 != (i + 1))
                                            {
                                                IndoorPipeUnit nextLastUnit = this.Get_GrLastIndoor(num28, j + 1);
                                                int num29 = this.g_IndrUnit[i].DanGrNo[j];
                                                Get_GrLastIndoor(num28, j + 1);
                                                IndoorPipeUnit unit = this.Get_GrLastIndoor(num29, j);
                                                if (nextLastUnit.index == unit.index)
                                                {
                                                    num6 = -99;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (j == this.g_IndrUnit[i].HeaderDan)
                            {
                                // 헤더 사용시 분기/헤더 설치 가능 여부
                                num8 = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                // Header dan: the vertical runs from the row's own y to the nozzle
                                // y at the nozzle column, shifted by num9 like the horizontal.
                                num9 = this.get_realHeaderOrder(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan, this.g_IndrUnit[i].HdrInfo);
                                if (this.g_IndrUnit[i].HeaderDan > this.g_RbUnit[i].CurrentDan)
                                {
                                    int num30 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                    num4 = ((this.gi_BiasX + (this.gi_Pwidth * (num30 + 1))) + this.gi_Rbwidth) - (this.gi_HNzlX * num9);
                                }
                                else
                                {
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (j + 1))) - (this.gi_HNzlX * num9);
                                }
                                num7 = num4;
                                num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                num11 = this.gi_BiasY + (this.gi_PHeight * (i - num8)) + (this.gi_HNzlY * num9);
                            }
                            else
                            {
                                // Other header-row dans link to the row above, except when a next
                                // dan exists and either it is the header dan with no later unit
                                // and led by another unit, or this is the RB dan.
                                bool flag2 = true;
                                if (this.g_IndrUnit[i].DanGrNo.Count > (j + 1))
                                {
                                    // 헤더가 하나가 아닌 경우
                                    if (((j + 1) == this.g_IndrUnit[i].HeaderDan)
                                        && !this.HasBehindUnit_ThisGr(this.g_IndrUnit[i], j + 1)
                                        && (this.g_IndrUnit[i].DanGrNo[j + 1] != (this.g_IndrUnit[i].index + 1)))
                                    {
                                        flag2 = false;
                                    }

                                    // 헤더가 그룹분기에 있을 경우
                                    if (j == this.g_RbUnit[i].CurrentDan)
                                    {
                                        flag2 = false;
                                    }
                                }

                                if (flag2)
                                {
                                    num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                    num11 = this.gi_BiasY + (this.gi_PHeight * (i - 1));
                                }
                            }
                        }

                        // Verticals use the dash test with 1 as third argument, horizontals with
                        // 0.
                        if ((num6 > 0) && (num4 > 0))
                        {
                            flag1 = true;
                            isDash = false;
                            p.DashStyle = DashStyle.Solid;
                            if (!this.HasRealIndoorUnit_HR(i, j, 1))
                            {
                                p.DashStyle = DashStyle.Dash;
                                flag1 = CM.Preference_Future(this.gb_ReportVRF);
                                isDash = true;
                            }
                            if (flag1)
                            {
                                this._g.DrawLine(p, num4, num6, num7, num11);
                                this.DXF_Pipe(num4, num6, num7, num11, isDash);
                            }
                        }

                        #region SP 그리기
                        // num10 reaches 2 when this row leads its group at j, or when the next row
                        // does not lead its group at j; only a count above 1 sets SPInfo to 1
                        // below.
                        if (num10 > 0)
                        {
                            if ((i + 1) < this.g_dtViwIndr.Count)
                            {
                                if ((this.g_IndrUnit[i].DanGrNo.Count > j) && (this.g_IndrUnit[i].DanGrNo[j] == (i + 1)))
                                {
                                    num10++;
                                }
                                else if ((this.g_IndrUnit[i + 1].DanGrNo.Count > j) && (this.g_IndrUnit[i + 1].DanGrNo[j] != (i + 2)))
                                {
                                    num10++;
                                    // A row before its RB that IsLastEnableRb accepts gets no
                                    // fitting.
                                    if ((this.g_RbUnit[i].CurrentDan > j) && this.IsLastEnableRb(i))
                                    {
                                        num10 = 0;
                                    }
                                }

                                // The row owning a joined RB (RB_Mconnect - 1 == i) gets no
                                // fitting on the dan just before its RB when IsLastEnableRb2
                                // holds.
                                if (j == (this.g_RbUnit[i].CurrentDan - 1)
                                    && this.g_RbUnit[i].RBinfo == 2
                                    && (this.g_RbUnit[i].RB_Mconnect - 1) == i
                                    && this.IsLastEnableRb2(i, j))
                                {
                                    num10 = 0;
                                }
                            }

                            if (num10 > 1)
                            {
                                // SPInfo values used here: 1 asks the second pass for a fitting
                                // image, 100 for a DX kit drawn by Draw_PipingDXKit, and 0 leaves
                                // the step empty.
                                if (this.g_RbUnit[i].CurrentDan != j)
                                {
                                    if (((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[i].INDR_Type) == 30002)))
                                    {
                                        // For 30001/30002, a dan whose group number occurs once
                                        // (Get_SameDaGrNos 1) and is led by this row gets a DX
                                        // kit; a header row on its header dan is not set to 1.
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
                                // The outermost dan of a 30001/30002 row gets a DX kit even
                                // without a fitting count; the Count check keeps j inside SPInfo.
                                this.g_IndrUnit[i].SPInfo[j] = 100;
                            }
                        }
                        else
                        {
                            // With no fitting count, the outermost dan of a 30001/30002 row still
                            // becomes a DX kit.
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
                                    // Header rows away from their header dan, first in their
                                    // header group (num8 0), with the header further right: a
                                    // fitting is set when this dan's group ends at another indoor
                                    // than the header group, then cleared for the RB cases below.
                                    num8 = this.getOrderofGroup(this.g_IndrUnit[i], this.g_IndrUnit[i].HeaderDan);
                                    if (num8 == 0)
                                    {
                                        if (this.g_IndrUnit[i].HeaderDan > j)
                                        {
                                            int firstInGr = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j], j).index;
                                            int num34 = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan], this.g_IndrUnit[i].HeaderDan).index;
                                            if (firstInGr != num34)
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
                                                        num34 = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j + 1], this.g_RbUnit[i].CurrentDan).index;
                                                        // The fitting is cleared when the RB group's last
                                                        // indoor is the bottom row, or equals this dan's
                                                        // group's last indoor, or when IsLastEnableRb2
                                                        // holds.
                                                        if (this.g_IndrUnit[this.g_dtViwIndr.Count - 1].index == num34)
                                                        {
                                                            this.g_IndrUnit[i].SPInfo[j] = 0;
                                                        }
                                                        else
                                                        {
                                                            int num35 = Get_GrLastIndoor(this.g_IndrUnit[i].DanGrNo[j], j).index;
                                                            if (num34 == num35)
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
                                            // With the header left of this dan and an RB on the
                                            // next dan whose RBinfo is not -1, a fitting is set.
                                            this.g_IndrUnit[i].SPInfo[j] = 1;
                                        }

                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
                // Second pass: dans from totalDan down, rows from bottom to top, so fittings and
                // labels are placed after every line of the first pass.
                pp = "";
                for (int j = totalDan; j >= 0; j--)
                {
                    for (int i = this.g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int count = this.g_IndrUnit[i].DanGrNo.Count;
                        // DanGrNo.Count is the row's dan count; rows with fewer dans skip higher
                        // j, and j == count - 1 below marks a row's last dan.
                        if (j < count)
                        {
                            if (this.g_IndrUnit[i].SPInfo[j] != 0)
                            {
                                // Fitting steps recompute both totals and rerun
                                // IndoorTotalModelCode_Hr with them before PipeDiameter is read
                                // below.
                                _TtlIndrModelCD tmodel1 = this.Calc_TotalIndoorModelCD(i, j);
                                _TtlIndrModelCD tmodel2 = this.Calc_TotalIndoorModelCD_Except_Cooling(i, j);
                                this.g_IndrUnit[i].Series = this.gs_Series;
                                this.g_IndrUnit[i].UseDscrgetbl = 0;
                                if ((this.g_IndrUnit[i].DanGrNo.Count > j)
                                    && this.IsJustOneSingleRb(i, j, this.g_IndrUnit[i].DanGrNo[j])
                                    )
                                {
                                    // UseDscrgetbl becomes 1 only when IsJustOneSingleRb holds for
                                    // this step's group.
                                    this.g_IndrUnit[i].UseDscrgetbl = 1;
                                }

                                this.g_IndrUnit[i].IndoorTotalModelCode_Hr(j, this.g_RbUnit[i].CurrentDan, tmodel1, tmodel2);
                                num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                // Past the RB the fitting sits on the shifted column, but a DX kit
                                // there is placed on column intMax4wayNo instead.
                                if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    int num36 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * num36) + this.gi_Rbwidth;
                                    // DXKIT 적용시 좌표값
                                    if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                    {
                                        num4 = this.gi_BiasX + (this.gi_Pwidth * intMax4wayNo) + this.gi_Rbwidth;
                                    }
                                }
                                else if (this.g_RbUnit[i].CurrentDan < j)
                                {
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (numArray[0] + (j - this.g_RbUnit[i].CurrentDan)))) + this.gi_Rbwidth;
                                }
                                else
                                {
                                    num4 = this.gi_BiasX + (this.gi_Pwidth * j);
                                }

                                // DXKIT 적용시 좌표값
                                if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                {
                                    // A DX kit replaces the fitting image, and its point is kept
                                    // in g_DxkPos for the row.
                                    this.Draw_PipingDXKit(p, this.g_IndrUnit[i], false, num4, num6);
                                    this.g_DxkPos[i].X = num4;
                                    this.g_DxkPos[i].Y = num6;
                                }
                                else
                                {
                                    if (doDrawSP(i, j))
                                    {
                                        // The fitting image is centred on the point, 2 px higher
                                        // on screen than in DXF_SP, and drawn gi_SPwidth square.
                                        this._g.DrawImage(this.g_SPImage, (num4 - (this.g_SPImage.Width / 2)), ((num6 - (this.g_SPImage.Height / 2)) - 2), this.gi_SPwidth, this.gi_SPwidth);
                                        this.DXF_SP(num4 - (this.g_SPImage.Width / 2), num6 - (this.g_SPImage.Height / 2), this.gi_SPwidth, this.gi_SPwidth);
                                    }
                                    if (g_DrawMode == 0
                                        && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                    {
                                        if (HasRealIndoorUnit_HR(i, j, 1) | HasRealIndoorUnit_HR(i, j, 0))
                                        {
                                            // Row 0 dan 0 passes its current model through
                                            // Change_SPModel; every other step gets its model from
                                            // CompareAndChange_SPModel, written back into
                                            // PipeDiameter[j][2].
                                            if (i == 0 && j == 0) // 4way의 경우 처리
                                            {
                                                this.g_IndrUnit[i].PipeDiameter[j][2] = Change_SPModel(this.g_IndrUnit[i].PipeDiameter[j][2]);
                                            }
                                            else
                                            {
                                                this.g_IndrUnit[i].PipeDiameter[j][2] = CompareAndChange_SPModel(this.g_IndrUnit[i], j);
                                            }

                                            string Output_SP_Model = this.g_IndrUnit[i].PipeDiameter[j][2].SP_Model;
                                            // Screen text is offset by 2 and 5 from the fitting
                                            // point, DXF text by 5 and 10.
                                            this._g.DrawString(Output_SP_Model, this.g_fntX, this.g_Brush, (float)(num4 + 2), (float)(num6 + 5));
                                            this.DXF_MLTEXT(Output_SP_Model, this.g_fntX, this.g_Brush, num4 + 5, num6 + 10);
                                        }
                                        else
                                        {
                                            // With no real unit on either side the fitting model
                                            // is cleared in PipeDiameter[j][2].
                                            this.g_IndrUnit[i].PipeDiameter[j][2].SP_Model = "";
                                        }
                                    }
                                }
                            }

                            // The header image stored in the first pass is drawn on the row's last
                            // dan, and only by the row leading the header group.
                            if (((this.g_IndrUnit[i].HdrInfo != 0) && (j == (count - 1))) && ((this.g_IndrUnit[i].HeaderPosInfo.HdrImg != null) && (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].HeaderDan] == (i + 1))))
                            {
                                this._g.DrawImage(this.g_IndrUnit[i].HeaderPosInfo.HdrImg, this.g_IndrUnit[i].HeaderPosInfo.X, this.g_IndrUnit[i].HeaderPosInfo.Y, this.g_IndrUnit[i].HeaderPosInfo.width, this.g_IndrUnit[i].HeaderPosInfo.height);
                            }

                            if (this.g_DrawMode == 0)
                            {
                                #region PP 배관사이즈 그리기
                                // Last dan: the indoor's own size (PipeDiameter[j][0], liquid x
                                // gas) is right-aligned to the right edge above the row line;
                                // PipePosXY keeps the right edge x and the label top y.
                                if (j == (count - 1) && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                {
                                    pp = this.g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid + "x";
                                    pp = pp + this.g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                                    SizeF cobox5 = this._g.MeasureString(pp, this.g_fntPP);
                                    num4 = (this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1))) + this.gi_Rbwidth;
                                    num4 = num4 - ((int)cobox5.Width);
                                    num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                    num6 -= (int)cobox5.Height;
                                    if (HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)(num4 - 2), (float)(num6 - 2));
                                        this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, num4 - 2, num6 - 2);
                                    }

                                    Point point2;
                                    point2 = default(Point);
                                    point2.X = this.gi_BiasX + (this.gi_Pwidth * (intMax4wayNo + 1)) + this.gi_Rbwidth;
                                    point2.Y = num6;
                                    this.g_IndrUnit[i].PipePosXY = point2;
                                    // The current branch length and a pipe-available entry with
                                    // dan -1 are added only for rows with a real unit.
                                    if (HasRealIndoorUnit_HR(i, j, 0))
                                    {
                                        disp_CurrentPPLength(i); // 현재지관 배관길이
                                        Add_PPAblTable(i, -1); // 배관가능
                                    }
                                }
                                #endregion

                                bool drawflag = false;
                                // Branch size labels come from PipeDiameter[j][2], right-aligned
                                // above the fitting point; a group leader (DanGrNo[j] equal to the
                                // unit's index + 1) needs a real unit on either side, other rows
                                // on the vertical side.
                                if (this.g_IndrUnit[i].SPInfo[j] != 0 && this.g_IndrUnit[i].PipeDiameter.Count > j)
                                {
                                    int export_x = this.gi_BiasX + (this.gi_Pwidth * j);
                                    // DXKIT 적용시 좌표값
                                    if (this.g_RbUnit[i].CurrentDan < j)
                                    {
                                        int num38 = (j - this.g_RbUnit[i].CurrentDan) + numArray[0];
                                        export_x = this.gi_BiasX + (this.gi_Pwidth * num38) + this.gi_Rbwidth;
                                        if (this.g_IndrUnit[i].SPInfo[j] == 100)
                                        {
                                            export_x = this.gi_BiasX + (this.gi_Pwidth * intMax4wayNo) + this.gi_Rbwidth;
                                        }
                                    }

                                    int export_y = this.gi_BiasY + (this.gi_PHeight * i);
                                    SizeF cobox5 = default(SizeF);
                                    if (this.g_IndrUnit[i].DanGrNo[j] == (this.g_IndrUnit[i].index + 1))
                                    {
                                        if (this.HasRealIndoorUnit_HR(i, j, 0) | this.HasRealIndoorUnit_HR(i, j, 1))
                                        {
                                            drawflag = true;  //지관그릴플래그
                                            string div_pipe = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Discharge;
                                            pp = this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                            if (div_pipe != "")
                                            {
                                                pp = pp + div_pipe + "x";
                                            }

                                            pp = pp + this.g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                            cobox5 = this._g.MeasureString(pp, this.g_fntPP);
                                            export_x -= (int)cobox5.Width;
                                            export_y -= (int)cobox5.Height;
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
                                        cobox5 = this._g.MeasureString(pp, this.g_fntPP);
                                        export_x -= (int)cobox5.Width;
                                        export_y -= (int)cobox5.Height;
                                        this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)(export_x + 1), (float)(export_y - 2));
                                        this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, export_x + 1, export_y - 2);
                                    }
                                    if (drawflag)
                                    {
                                        // The label's right end and top go into PipeDiameter[j][0]
                                        // before the length and availability calls for this row
                                        // and dan.
                                        this.g_IndrUnit[i].PipeDiameter[j][0].X = export_x + ((int)cobox5.Width);
                                        this.g_IndrUnit[i].PipeDiameter[j][0].Y = export_y;
                                        disp_PCLength(i, j); // 배관길이 표시
                                        Add_PPAblTable(i, j); // 배관가능
                                    }

                                }
                            }
                        }
                        #region RB 및 지관 표시
                        // On the row's RB dan in mode 0, RBs with RBinfo 0 or 2 get their model
                        // and size labels.
                        if ((this.g_DrawMode == 0) && (this.g_RbUnit[i].CurrentDan == j))
                        {
                            if ((this.g_RbUnit[i].RBinfo == 0) || (this.g_RbUnit[i].RBinfo == 2))
                            {
                                int hr_flag = 0;
                                double totalcnt_D = 0d;
                                double totalcnt = this.Sum_eachRbCnnctdModelCD(i, out hr_flag, out totalcnt_D);

                                if (this.g_RbUnit[i].RBinfo == 2)
                                {
                                    // The row owning a joined RB uses the JoinModelCD summed in
                                    // the first pass instead of its own total.
                                    if (this.g_RbUnit[i].RB_Mconnect > 0 && this.g_RbUnit[i].RB_Mconnect == (i + 1))
                                    {
                                        totalcnt = this.g_RbUnit[i].JoinModelCD;
                                    }
                                }

                                this.g_RbUnit[i].IndoorTotalModelCode_Hr(totalcnt, i, hr_flag, totalcnt_D);
                                // The RB diameters pass through Change_PPDia_B_RBallIndoor and are
                                // stored back before any label reads them.
                                this.g_RbUnit[i].PipeDiameter = this.Change_PPDia_B_RBallIndoor(i, this.g_RbUnit[i].PipeDiameter);
                                num4 = this.gi_BiasX + (this.gi_Pwidth * numArray[0]);
                                num6 = this.gi_BiasY + (this.gi_PHeight * i);
                                string pipe_mdname = this.g_RbUnit[i].PipeDiameter.SP_Model;
                                // The model label starts 2 px right of the RB box; a joined RB
                                // with NozzleNo other than 1 moves it 20 px further.
                                int x = num4 + this.g_RbUnit[i].Width + 2;


                                if (this.g_RbUnit[i].RBinfo == 2 && this.g_RbUnit[i].NozzleNo != 1)
                                {
                                    x += 20;
                                }

                                // For RBinfo 0 with no real unit on the horizontal side, the RB's
                                // SP model is cleared instead of being drawn.
                                if ((this.g_RbUnit[i].RBinfo == 0 || this.g_RbUnit[i].RBinfo == 1)
                                    && !HasRealIndoorUnit_HR(i, j, 0))
                                {
                                    _PipeDia Pipe = this.g_RbUnit[i].PipeDiameter;
                                    Pipe.SP_Model = "";
                                    this.g_RbUnit[i].PipeDiameter = Pipe;
                                }
                                else
                                {
                                    this._g.DrawString(pipe_mdname, this.g_fntX, this.g_Brush, (float)x, (float)(num6 + 2));
                                    this.DXF_MLTEXT(pipe_mdname, this.g_fntX, this.g_Brush, x, num6 + 2);
                                }

                                // A joined RB owned by another row puts its liquid x discharge x
                                // gas size above the RB, raised by half the indoor height plus
                                // text height, plus 5, then text height plus 2.
                                if (this.g_RbUnit[i].RBinfo == 2 && this.g_RbUnit[i].RB_Mconnect > 0 && this.g_RbUnit[i].RB_Mconnect != (i + 1))
                                {
                                    pp = this.g_RbUnit[i].PipeDiameter.Dia_Liquid + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Discharge + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Gas;
                                    SizeF cobox5 = this._g.MeasureString(pp, this.g_fntPP);
                                    num4 -= 8;
                                    num6 -= (this.g_IndrUnit[i].Height + (int)cobox5.Height) / 2 + 5;
                                    this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)num4, (float)(num6 - ((int)cobox5.Height + 2)));
                                    this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, num4, num6 - ((int)cobox5.Height + 2));
                                    this.g_IndrUnit[i].PipeDiameter[j][0].X = num4 - 5;
                                    this.g_IndrUnit[i].PipeDiameter[j][0].Y = num6;
                                    disp_PCLength(i, j); // 배관길이 표시
                                    Add_PPAblTable(i, j); // 배관가능
                                }
                                else if (this.HasRealIndoorUnit_HR(i, j, 0) | this.HasRealIndoorUnit_HR(i, j, 1))  //지관그릴플래그
                                {
                                    pp = this.g_RbUnit[i].PipeDiameter.Dia_Liquid + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Discharge + "x";
                                    pp = pp + this.g_RbUnit[i].PipeDiameter.Dia_Gas;
                                    SizeF cobox5 = this._g.MeasureString(pp, this.g_fntPP);
                                    num4 -= ((int)cobox5.Width);
                                    // Otherwise the size is right-aligned to the RB column above
                                    // the row line; row 0 dan 0 moves it 2 px right.
                                    if (i == 0 && j == 0)
                                    {
                                        num4 += 2;
                                    }
                                    num6 -= ((int)cobox5.Height);
                                    this._g.DrawString(pp, this.g_fntPP, this.g_Brush, (float)num4, (float)(num6 - 2));
                                    this.DXF_MLTEXT(pp, this.g_fntPP, this.g_Brush, num4, num6 - 2);
                                    this.g_IndrUnit[i].PipeDiameter[j][0].X = num4 + ((int)cobox5.Width);
                                    this.g_IndrUnit[i].PipeDiameter[j][0].Y = num6;
                                    disp_PCLength(i, j); // 배관길이 표시
                                    Add_PPAblTable(i, j); // 배관가능
                                }
                            }
                        } // end if
                        #endregion
                    }
                } // end for
            } //end if
            // Returns the column counts with any header columns added.
            return numArray;
        }
    }
}
