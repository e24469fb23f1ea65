/*
 * Draws and measures the pipe route from one indoor-unit row toward the top-left of a grid, where
 * each row sits gi_PHeight below the last and each column is gi_Pwidth wide.
 * Draw_EachIndoorPiping_Hr first lays a horizontal run from the right edge, either directly or
 * through Drow_Header_Line for rows with a header. It then alternates one-column left steps with
 * one-row up steps, handing branch points to Hr_DrowMultiRbLine_EachVerType. Separate flags
 * control drawing (to _g and DXF_Pipe) and length summing, so the same walk can run as a
 * measurement only. All steps read the per-row arrays g_IndrUnit and g_RbUnit plus the shared
 * layout offsets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;
namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns the summed standard length of every segment on the route from row pi_sttIdx.
        /// Drawing happens only when pb_drwFlg is set and measuring only when pb_CalcFlg is set.
        /// pi_avblPPL comes back with a 1 at each column index whose segment contributed while the
        /// walk was still on the starting row. Branch columns found by the RB helper inside the
        /// loop are also marked. Nothing is drawn or summed unless g_DrawMode is DrawNormal or
        /// DrawTwoModule.
        /// </summary>
        public double Draw_EachIndoorPiping_Hr(Pen p_pen, int pi_sttIdx, bool pb_drwFlg, bool pb_CalcFlg,out int[] pi_avblPPL)
        {
            // With no units there is no start row to size the output from, so a two-slot
            // placeholder array is returned along with a length of 0.
            if (this.g_IndrUnit == null || this.g_IndrUnit.Length == 0)
            {
                pi_avblPPL = new int [2];
                return 0;
            }
            // One flag slot per entry of the start row's DanGrNo, which is the same list the loop
            // indexes by column.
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

            // The two counts are the column spans on either side of the RB column. maxdn, their
            // sum, fixes the right edge at column maxdn+1. For example, {2,1} gives maxdn 3.
            int[] pi_HMaxDans=Hr_getMaxDan(this.g_IndrUnit[0], this.g_dtViwIndr.Count);
            maxdn=pi_HMaxDans[0]+pi_HMaxDans[1];

            bool[] Has_body=new bool[2];

            // A header adds one column to each side that reports a body, which widens the grid and
            // moves the right edge before any x is computed.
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
            // stt_idx is the row the walk is on and Cdan is its current column. The loop below
            // lowers both until one goes negative.
            int stt_idx = pi_sttIdx;
            int Cdan = this.g_IndrUnit[stt_idx].CurrentDan;

            // The while loop is nested inside this mode check, so other modes return 0 with
            // pi_avblPPL left all zeros.
            if (this.g_DrawMode == (int)DrawPipeUnit.DrawPipeMode.DrawNormal
                || this.g_DrawMode == (int)DrawPipeUnit.DrawPipeMode.DrawTwoModule)
            {
                rb_branch_flag = false;
                y = this.gi_BiasY + this.gi_PHeight * stt_idx;
                int y2 = y;

                // Rows without a header start with one straight run from the right edge (x2) to a
                // column-dependent x1.
                if (this.g_IndrUnit[stt_idx].HdrInfo == 0)
                {  
                    // When the RB unit sits in this same column and is a branch (RBinfo negative
                    // or RbimjinBranch), the run stops at the RB column and the multi-RB helper
                    // takes over after the line is drawn.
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
						// Columns right of the RB unit are shifted by pi_HMaxDans[0] and Rbwidth.
						// Example: BiasX 10, Pwidth 20, Rbwidth 5, HMax {2,1}, Cdan 3, RB column 2
						// gives tcd 3, so x1 = 75 and x2 = 10+80+5 = 95.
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
						// Columns at or left of the RB unit use the plain column position, without
						// the Rbwidth gap.
						x2 = this.gi_BiasX + this.gi_Pwidth * (maxdn + 1) + this.gi_Rbwidth;
						x1 = this.gi_BiasX + this.gi_Pwidth * Cdan;
					}
                    // PipeDLngth counts only when it is non-blank and Is_AvailablePipe accepts the
                    // row with column -1. Otherwise it contributes 0.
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
                        // This is plain assignment rather than +=, because it is the first length
                        // added on this path.
                        calcLngth=StdLth;
                        if (stt_idx == pi_sttIdx)
                        {
                            pi_avblPPL[this.g_IndrUnit[stt_idx].CurrentDan] = 1;
                        }
                    }
                    // Every drawn segment is sent both to the screen surface and to DXF_Pipe with
                    // the same coordinates, so the two outputs stay in step.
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
                    // The helper draws the RB lines from (x1, y2) and returns the row the walk
                    // continues from, which replaces stt_idx.
                    stt_idx=this.Hr_DrowMultiRbLine_EachVerType( pb_drwFlg, p_pen,  stt_idx, x1,  y2, pi_HMaxDans[0], out FindBrach,out rbbranch_stt) ;

					
					// A found branch adds the PipeCLength of the branch row at its RB unit's
					// column. On this path, unlike in the loop, pi_avblPPL is not marked.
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
                    // When the header lies left of the RB column, the walk jumps straight to
                    // HeaderDan. The RB column's PipeCLength is counted here only if it lies
                    // between the header and the original column (header < RB <= original). No
                    // Is_AvailablePipe check is applied to it.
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
					// Drow_Header_Line returns the column the walk resumes from. It is one less
					// than its input when an extra right-edge stub was needed.
					Cdan=this.Drow_Header_Line(p_pen, stt_idx, Cdan,pi_HMaxDans,pb_drwFlg);

                    // A header row adds its PipeDLngth, gated the same way as the no-header path.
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
					// The CLG3_FOUR and CLG3_FOUR2 unit types also add the PipeCLength of their
					// own column. This needs the list to reach that index, the entry to be
					// non-blank, and Is_AvailablePipe to accept it.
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
            // Each pass moves exactly one step, either one column left on this row or one row up.
            // The walk ends when either index drops below 0, or at the explicit stop at column 0
            // of row 0.
            while (Cdan>= 0 && stt_idx >= 0)
            {
                // The choice between the two steps uses DanGrNo[Cdan]. A value of stt_idx+1 or 0
                // means this column belongs to the current row, so the route moves left; any other
                // value means it moves up. Example: on row 2, a value of 3 moves left and a value
                // of 1 moves up.
                rb_branch_flag = false;
                //side
                if (this.g_IndrUnit[stt_idx].DanGrNo[Cdan] == (stt_idx + 1) 
                    || this.g_IndrUnit[stt_idx].DanGrNo[Cdan] == 0) 
                {
                    y = this.gi_BiasY + this.gi_PHeight * stt_idx;
                    y2 = y;
                    // Reaching row 0, column 0 means the origin, so Cdan is set to -1 to end the
                    // loop without drawing.
                    if (Cdan == 0 && stt_idx == 0)
                    {
                        Cdan = Cdan - 1;
                    }
                    else
                    {
                        if (Cdan >= 0)
                        {
                            // Right of the RB column, a segment spans one column ending at the
                            // shifted position. Example with the figures above: tcd 3 gives x2 =
                            // 75 and x1 = 55.
                            if (this.g_RbUnit[stt_idx].CurrentDan < Cdan)
                            {
                                int tcd = Cdan - this.g_RbUnit[stt_idx].CurrentDan + pi_HMaxDans[0];
                                x2 = this.gi_BiasX + this.gi_Pwidth * tcd + this.gi_Rbwidth;
                                x1 = x2 - this.gi_Pwidth;
                                // Stepping from the column just right of the RB unit into it
                                // either hands off to the RB helper for branch types or otherwise
                                // extends x1 left by Rbwidth to cross the gap.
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
                                // In the RB unit's own column, tcd reduces to pi_HMaxDans[0]. The
                                // segment therefore starts at that column's x without the Rbwidth
                                // offset.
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
                            
                            if (pb_CalcFlg == true)
                            {
                                // A column counts only when its first PipeDiameter point is
                                // non-zero in X or Y. A usable PipeCLength is additionally needed
                                // to add any length.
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
                            if (rb_branch_flag == true)
                            {
								#region DrawMultiRbLine
                                bool FindBrach=false;
								int rbbranch_stt=0;
                                // The helper may move the walk to another row. Cdan still
                                // decreases by one below, so the next step starts from the
                                // returned row at the next column left.
                                stt_idx = this.Hr_DrowMultiRbLine_EachVerType(pb_drwFlg, p_pen, stt_idx, x1, y2, pi_HMaxDans[0], out FindBrach, out rbbranch_stt);
							
								if(FindBrach==true)
								{
									
									StdLth=this.uc.CnvertStdLemgth(this.g_IndrUnit[rbbranch_stt].PipeCLength[this.g_RbUnit[rbbranch_stt].CurrentDan]);
                                    
									calcLngth+=StdLth;
                                    // Unlike the column flags above, this mark is set even when
                                    // the walk has left the start row.
                                    pi_avblPPL[this.g_RbUnit[rbbranch_stt].CurrentDan] = 1;
								}
								#endregion
                            }
                            // Cdan decreases only when a horizontal segment was processed. The
                            // origin case has already set it to -1.
                            Cdan -= 1;
                        }
                        
                    }
                }
                else
                {
                    // An up step stays in the current column, so x1 equals x2 and uses the same
                    // column mapping as the left steps.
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
                        // The segment runs from this row's y up to the previous row's y, which is
                        // gi_PHeight smaller.
                        y = this.gi_BiasY + this.gi_PHeight*stt_idx;
                        y2 = this.gi_BiasY + this.gi_PHeight * (stt_idx-1);

						// The vertical is not drawn in the RB unit's own column, or in the header
						// column of a header row. Its length is still counted below.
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
                        // Only the row changes here, and Cdan is kept for the next pass.
                        stt_idx -= 1;
                    }
                }
            }
            }
            // This is the total of all standard lengths added above; it is 0 when measuring is
            // off.
            return calcLngth;
        }



        /// <summary>
        /// Draws up to four segments for a header row: an optional one-column stub from the right
        /// edge, a horizontal run to the nozzle x, a vertical to the header's target row, and a
        /// horizontal back to column pi_Dan. It returns pi_Dan, lowered by one if the stub was
        /// drawn.
        /// </summary>
        private int Drow_Header_Line(Pen p_pen, int pi_Idx, int pi_Dan,int[] pi_MaxDans,bool pb_drwFlg)
        {
            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            int fx=0;
            int fy = 0;

            y1 = this.gi_BiasY + this.gi_PHeight * pi_Idx;
            y2 = y1;
			int maxdn = pi_MaxDans[0]+pi_MaxDans[1];
            // If the walk's column is not yet HeaderDan, a Pwidth-long stub is drawn leftward from
            // the right edge and the column drops by one.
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
            if (this.g_IndrUnit[pi_Idx].HeaderDan == pi_Dan)
            {
                // fx is how many rows the header route climbs. fy scales the nozzle offsets
                // gi_HNzlX and gi_HNzlY along x and y.
                fx = this.getOrderofGroup(this.g_IndrUnit[pi_Idx], this.g_IndrUnit[pi_Idx].HeaderDan);

                fy = this.get_realHeaderOrder(this.g_IndrUnit[pi_Idx],
                    this.g_IndrUnit[pi_Idx].HeaderDan, this.g_IndrUnit[pi_Idx].HdrInfo);

				int tcd = pi_Dan - this.g_RbUnit[pi_Idx].CurrentDan+pi_MaxDans[0];
                // When the header is right of the RB column, positions use the tcd shift and
                // Rbwidth. The CLG3_FOUR types start one column in from the right edge.
                if (this.g_IndrUnit[pi_Idx].HeaderDan > this.g_RbUnit[pi_Idx].CurrentDan)
                {
                    x1 = this.gi_BiasX + this.gi_Pwidth*(maxdn+1) + this.gi_Rbwidth;
                    if (STC_GLB.Cnvrt_int(0, (this.g_IndrUnit[pi_Idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR
                        || STC_GLB.Cnvrt_int(0, (this.g_IndrUnit[pi_Idx].INDR_Type)) == (int)IndoorPipeUnit.IndrType.CLG3_FOUR2)
                    {
                        x1 = this.gi_BiasX + this.gi_Pwidth * maxdn + this.gi_Rbwidth;
                    }
										
					x2 = this.gi_BiasX + this.gi_Pwidth* (tcd+1) + this.gi_Rbwidth - (this.gi_HNzlX * fy);
                }
                else
                {
					x1 = this.gi_BiasX + this.gi_Pwidth*(maxdn+1) + this.gi_Rbwidth;
                    // Example: BiasX 10, Pwidth 20, HeaderDan 1, HNzlX 4, fy 2 gives x2 = 10+40-8
                    // = 42. With maxdn 3 and Rbwidth 5, x1 = 95.
                    x2 = this.gi_BiasX + this.gi_Pwidth*(this.g_IndrUnit[pi_Idx].HeaderDan+1) - (this.gi_HNzlX * fy);
                }
            }
            if (pb_drwFlg == true)
            {
                this._g.DrawLine(p_pen, x1, y1, x2, y2);
                DXF_Pipe(x1, y1, x2, y2, false);
            }

            // The vertical starts where the horizontal run ended. It rises fx rows and is then
            // pushed back down by gi_HNzlY*fy.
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
            // The final run ends at column pi_Dan, mapped through tcd only when the header is
            // right of the RB column.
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
            return pi_Dan;
        }

        /// <summary>
        /// Maps a sequential index over the occupied cells of a 3-by-3 table to a result chosen by
        /// pi_kind. Kind 0 returns the row i, kind 1 the column j, and kind 2 a running position
        /// rst3. It returns -1 when pi_Idx is never reached.
        /// </summary>
        private int Get_FMBranchNbr(int pi_kind,int pi_Idx)
        {
            int result = -1;
            int rst1=-1;
            int rst3=-1;
            // Rows whose gi_BranchType is 0 are skipped entirely. They add nothing to either
            // counter.
            for (int i = 0; i < 3; i++)
            {
                if (this.gi_BranchType[i] != 0)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        // rst1 counts occupied cells only (non-zero index). rst3 also counts empty
                        // cells whose j is below the row's gi_BranchType, so it numbers every slot
                        // the branch type allows.
                        if (this.gl_IndrInfo[i][j].index != 0)
                        {
                            rst1++;
                            rst3++;
                            // Example: gi_BranchType {2,0,3}, with occupied cells (0,0) and (2,1)
                            // and pi_Idx 1. The match comes at (2,1) with rst3 = 3, so kind 0
                            // returns 2, kind 1 returns 1 and kind 2 returns 3.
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
                            rst3++;
                        }
                    }
                }
            }

            // This is reached when fewer than pi_Idx+1 cells are occupied, or when pi_kind is not
            // 0, 1 or 2.
            return result;
        }
    }
}
