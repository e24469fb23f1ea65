/*
 * Draws the indoor units, branch units and DX/EV kits of a piping diagram onto the shared Graphics
 * surface _g. When DXF mode is on, it also sends each shape as a record through
 * STC_GLB.mgo_Dba.Ins_T_DXF. Helper methods read g_IndrUnit and g_RbUnit as parallel arrays
 * indexed by the same row, to check click state, branch kinds and whether a group holds real
 * (FutureFlag 0) units. Row i sits at gi_BiasY + gi_PHeight * i, and each dan is one column of
 * gi_Pwidth. The DXF helpers share the buffers gd_PosX, gd_PosY, gs_Data and gi_Param, which
 * init_DXFPara clears before each record, and a running sequence number.
 */
using NewVRF.ClsSTC_GLB;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using NewVRF.CustomTool;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
		/// <summary>
		/// Returns true when the clicked indoor units form one unbroken run or none is clicked, and
		/// false when g_IndrUnit is null. Every unclicked unit after the first clicked one marks a
		/// gap, and a click after a gap ends the scan with false. For example, clicks at rows 1, 2
		/// and 4 set a gap at row 3 and fail at row 4, while clicks at rows 1 and 2 pass.
		/// </summary>
		public bool IsContinuasClicked_Indoor()
		{
			bool result = true;
			int firstClicked = -1;
			int gapIndex = -1;
			if (g_IndrUnit == null)
			{
				return false;
			}
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].IsClicked)
				{
					if (firstClicked == -1)
					{
						firstClicked = i;
						continue;
					}
					else
					{
						if (gapIndex == -1)
						{
							// A click before any gap just extends the run.
							continue;
						}
						result = false;
					}
					// Reached only after result has been set false, so the scan stops at the first
					// break in the run.
					break;
				}
				if (firstClicked != -1)
				{
					gapIndex = i;
				}
			}
			return result;
		}

		/// <summary>
		/// Tallies branch units by RBinfo. The return value counts kind 0, pi_cooling counts kind
		/// 1, pi_multi counts kind 2, and pi_invalid counts every other value, including -1, 3 and
		/// 4. g_IndrUnit is read at the same index, so it must be at least as long as g_RbUnit. A
		/// null g_RbUnit yields all zeros.
		/// </summary>
		private int Count_each_RbNos(out int pi_cooling, out int pi_multi, out int pi_invalid)
		{
			int result = 0;
			pi_cooling = 0;
			pi_multi = 0;
			pi_invalid = 0;
			if (g_RbUnit == null)
			{
				return result;
			}
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				switch (g_RbUnit[i].RBinfo)
				{
				case 0:
					// A kind 0 unit whose indoor unit has a nonzero FutureFlag still counts when
					// the next slot has RBinfo -1. A future unit in the last slot does not count.
					if (g_IndrUnit[i].FutureFlag == 0)
					{
						result++;
					}
					else if (i + 1 < g_RbUnit.Length && g_RbUnit[i + 1].RBinfo == -1)
					{
						result++;
					}
					break;
				case 1:
					// Kind 1 counts only for non-future indoor units, while kind 2 counts
					// regardless of FutureFlag.
					if (g_IndrUnit[i].FutureFlag == 0)
					{
						pi_cooling++;
					}
					break;
				case 2:
					pi_multi++;
					break;
				default:
					pi_invalid++;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// When the last clicked branch unit is a multi master (RBinfo 2, RB_Mconnect equal to its
		/// own index + 1), its joined child is marked clicked too. This assumes at least one
		/// clicked unit has RBinfo &gt;= 0, because lastClickedRb is dereferenced without a null
		/// check.
		/// </summary>
		private void cliced_RbMulti_Slave()
		{
			if (g_RbUnit != null)
			{
				RBPipeUnit lastClickedRb = null;
				if (g_RbUnit == null)
				{
					return;
				}
				// The scan keeps overwriting, so lastClickedRb ends as the highest clicked index
				// with RBinfo >= 0.
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					if (g_RbUnit[i].IsClicked && g_RbUnit[i].RBinfo >= 0)
					{
						lastClickedRb = g_RbUnit[i];
					}
				}
				if (lastClickedRb.RBinfo == 2 && lastClickedRb.RB_Mconnect == lastClickedRb.index + 1)
				{
					int childIndex = serch_ChildIndexOfRbMulchJoin(lastClickedRb.index);
					// A child index of 0 or below is treated as not found, and a child that is
					// already clicked is left alone.
					if (childIndex > 0 && !g_RbUnit[childIndex].IsClicked)
					{
						g_RbUnit[childIndex].IsClicked = true;
					}
				}
			}
		}

		/// <summary>
		/// Looks through the pi_Nos consecutive indoor units starting at p_FstIndrUnit.index and
		/// stops at the first whose model has DX kit kind 2. A pi_Nos of zero or less returns
		/// false. The range must lie inside g_IndrUnit.
		/// </summary>
		public bool HasDXDouble(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
		{
			bool result = false;
			for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
			{
				if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Draws a DX kit for one indoor unit on screen and, through the DXF_ helpers, into the DXF
		/// table. For kit kind 2 it adds a U-shaped pipe loop, two separation point images, a
		/// second kit at the bottom, pipe size labels, and four anchor points stored in DXposXY.
		/// Text appears only when g_DrawMode is 0.
		/// </summary>
		private void Draw_PipingDXKit(Pen p_pen, IndoorPipeUnit p_IndrUnit, bool pb_hasDualEEV, int pi_PosX, int pi_PosY)
		{
			int kitKind = DA.Get_DXKitKind(p_IndrUnit.INDR_Model);
			int kitX = pi_PosX;
			int kitY = pi_PosY;
			int pointX = 0;
			int pointY = 0;
			int endX = 0;
			int endY = 0;
			if (pb_hasDualEEV)
			{
				kitX = pi_PosX + gi_Pwidth / 5;
			}
			// The image is centred vertically on pi_PosY, and the same rectangle goes to the DXF
			// with code "7", while Draw_PipingEVKit passes "6".
			_g.DrawImage(g_DXKImage, kitX + 6, kitY - gi_DXKheight / 2 + 1, gi_DXKwidth, gi_DXKheight);
			DXF_EVDX_Kit(kitX + 6, kitY - gi_DXKheight / 2 + 1, gi_DXKwidth, gi_DXKheight, "7");
			if (g_DrawMode == 0)
			{
				string modelName = DA.Get_IndoorModelName(p_IndrUnit.INDR_Model);
				SizeF sizeF = _g.MeasureString(modelName, g_fntX);
				pointX = kitX - 10;
				pointY = kitY + gi_DXKheight / 2;
				_g.DrawString(modelName, g_fntX, g_Brush, pointX, pointY);
				DXF_MLTEXT(modelName, g_fntX, g_Brush, pointX, pointY + 5);
			}
			// Only kind 2 draws the loop; other kinds stop after the kit and its label.
			if (kitKind == 2)
			{
				// The legs sit half a column left and right of the kit centre and drop half a row.
				// For example, gi_Pwidth 100 and gi_PHeight 60 give legs 50 to either side and a
				// drop of 30.
				int leftOffset = gi_Pwidth / 2;
				int rightOffset = gi_Pwidth / 2;
				int dropHeight = gi_PHeight / 2;
				pointX = kitX + gi_DXKwidth / 2 - leftOffset;
				pointY = kitY;
				endX = pointX;
				endY = pointY + dropHeight;
				// The screen line runs 2 pixels past endY so it meets the bottom run, but the DXF
				// gets the exact endpoints.
				_g.DrawLine(p_pen, pointX, pointY, endX, endY + 2);
				DXF_Pipe(pointX, pointY, endX, endY, pb_Dash: false);
				// The bottom run goes from the right leg's foot back to the left leg's foot; then
				// the right leg rises back to kitY.
				pointX = kitX + gi_DXKwidth / 2 + rightOffset;
				pointY = endY;
				_g.DrawLine(p_pen, pointX, pointY, endX, endY);
				DXF_Pipe(pointX, pointY, endX, endY, pb_Dash: false);
				endX = pointX;
				endY = kitY;
				_g.DrawLine(p_pen, pointX, pointY + 2, endX, endY);
				DXF_Pipe(pointX, pointY, endX, endY, pb_Dash: false);
				string[] pipeSizes = DA.Get_PipeSize_DX(p_IndrUnit.INDR_Model, gb_PPSlm_C, gb_PPSlm_Lq);
				// The gas pipe size modelName is adjusted by the indoor row count before labelling.
				// pipeSizes must hold at least three entries, because [0], [1] and [2] are read.
				pipeSizes = CM.Change_GasPipe_PipeSizeB_2DXKit(g_dtViwIndr.Count, pipeSizes);
				pointX = kitX + gi_DXKwidth / 2 - leftOffset;
				pointY = kitY;
				// A separation point image is centred on the top of each leg, and the screen copy
				// sits 2 pixels higher than the DXF one.
				_g.DrawImage(g_SPImage, pointX - gi_SPwidth / 2, pointY - gi_SPwidth / 2 - 2, gi_SPwidth, gi_SPwidth);
				DXF_SP(pointX - gi_SPwidth / 2, pointY - gi_SPwidth / 2, gi_SPwidth, gi_SPwidth);
				if (g_DrawMode == 0)
				{
					_ = _g.MeasureString(pipeSizes[0], g_fntX).Height;
				}
				pointX = kitX + gi_DXKwidth / 2 + rightOffset;
				pointY = kitY;
				_g.DrawImage(g_SPImage, pointX - gi_SPwidth / 2, pointY - gi_SPwidth / 2 - 2, gi_SPwidth, gi_SPwidth);
				DXF_SP(pointX - gi_SPwidth / 2, pointY - gi_SPwidth / 2, gi_SPwidth, gi_SPwidth);
				if (g_DrawMode == 0)
				{
					SizeF sizeF = _g.MeasureString(pipeSizes[0], g_fntX);
					int x = pointX + 2;
					int y = kitY + gi_DXKheight / 2 + 2;
					_g.DrawString(pipeSizes[0], g_fntPP, g_Brush, x, y);
					DXF_MLTEXT(pipeSizes[0], g_fntPP, g_Brush, x, y);
					sizeF = _g.MeasureString(pipeSizes[1], g_fntX);
					x = kitX + gi_DXKwidth;
					y = kitY - (int)sizeF.Height - gi_DXKheight / 2 + 2;
					_g.DrawString(pipeSizes[1], g_fntPP, g_Brush, x, y);
					DXF_MLTEXT(pipeSizes[1], g_fntPP, g_Brush, x, y);
				}
				// The second kit image is centred on kitY + dropHeight, at the bottom of the loop.
				pointX = kitX;
				pointY = kitY + dropHeight - gi_DXKheight / 2 + 1;
				_g.DrawImage(g_DXKImage, pointX + 6, pointY, gi_DXKwidth, gi_DXKheight);
				DXF_EVDX_Kit(pointX + 6, pointY, gi_DXKwidth, gi_DXKheight, "7");
				if (g_DrawMode == 0)
				{
					SizeF sizeF = _g.MeasureString(pipeSizes[2], g_fntX);
					int x2 = kitX + gi_DXKwidth + 2;
					int y2 = kitY + dropHeight - (int)sizeF.Height;
					_g.DrawString(pipeSizes[2], g_fntPP, g_Brush, x2, y2);
					DXF_MLTEXT(pipeSizes[2], g_fntPP, g_Brush, x2, y2);
				}
				SizeF ppLabelSize = _g.MeasureString(pipeSizes[1], g_fntPP);
				SizeF xLabelSize = _g.MeasureString(pipeSizes[1], g_fntX);
				// The four points are, in order: above-left of the kit, above-right, the bottom of
				// the left leg and the bottom of the right leg. They are stored on the unit before
				// disp_DXKitPPLength is called in mode 0.
				List<Point> dxPoints = new List<Point>();
				Point item = default(Point);
				item.X = kitX - 18;
				item.Y = kitY - gi_DXKheight / 2 - (int)(ppLabelSize.Height * 1.8);
				dxPoints.Add(item);
				item = default(Point);
				item.X = kitX + gi_DXKwidth + 18;
				item.Y = kitY - gi_DXKheight / 2 - (int)ppLabelSize.Height - (int)xLabelSize.Height;
				dxPoints.Add(item);
				item = default(Point);
				item.X = kitX + gi_DXKwidth / 2 - leftOffset - 2;
				item.Y = kitY + dropHeight - gi_DXKheight / 2;
				dxPoints.Add(item);
				item = default(Point);
				item.X = kitX + gi_DXKwidth / 2 + rightOffset + 2;
				item.Y = kitY + dropHeight - gi_DXKheight / 2;
				dxPoints.Add(item);
				p_IndrUnit.DXposXY = dxPoints;
				if (g_DrawMode == 0)
				{
					disp_DXKitPPLength(p_IndrUnit.index);
				}
			}
		}

		/// <summary>
		/// Draws the EV kit image centred on pi_PosY along with its DXF record. In draw mode 0 it
		/// writes the item name below the kit, except for units with FutureFlag 1, which stay
		/// unlabelled on screen and in the DXF.
		/// </summary>
		private void Draw_PipingEVKit(Pen p_pen, IndoorPipeUnit p_IndrUnit, int pi_PosX, int pi_PosY)
		{
			int x = pi_PosX;
			int y = pi_PosY;
			int x2 = 0;
			int y2 = 0;
			_g.DrawImage(g_EVKImage, x + 6, y - gi_DXKheight / 2 + 1, gi_DXKwidth, gi_DXKheight);
			DXF_EVDX_Kit(x + 6, y - gi_DXKheight / 2 + 1, gi_DXKwidth, gi_DXKheight, "6");
			if (g_DrawMode == 0)
			{
				string itemName = DA.get_EVKit_ItemName(p_IndrUnit.INDR_Model);
				SizeF sizeF = _g.MeasureString(itemName, g_fntX);
				x2 = x - 10;
				y2 = y + gi_DXKheight / 2;
				if (p_IndrUnit.FutureFlag != 1)
				{
					_g.DrawString(itemName, g_fntX, g_Brush, x2, y2);
					// The DXF text sits 5 units lower than the screen text, as in
					// Draw_PipingDXKit.
					DXF_MLTEXT(itemName, g_fntX, g_Brush, x2, y2 + 5);
				}
			}
		}

		/// <summary>
		/// Decides whether row pi_idx has a real unit to serve at dan pi_dan. At the unit's own dan
		/// it calls EtcHasRealIndoorUnit, forcing mode 0 when that dan is also the header dan. At
		/// the header dan alone it checks this unit's FutureFlag. At any other dan it passes the
		/// caller's mode on.
		/// </summary>
		private bool HasRealIndoorUnit_V2(int pi_idx, int pi_dan, int pi_VerHor)
		{
			bool result = false;
			if (pi_dan == g_IndrUnit[pi_idx].CurrentDan)
			{
				result = ((pi_dan != g_IndrUnit[pi_idx].HeaderDan) ? EtcHasRealIndoorUnit(pi_idx, pi_dan, pi_VerHor) : EtcHasRealIndoorUnit(pi_idx, pi_dan, 0));
			}
			else if (pi_dan == g_IndrUnit[pi_idx].HeaderDan)
			{
				if (g_IndrUnit[pi_idx].FutureFlag == 0)
				{
					result = true;
				}
			}
			else
			{
				result = EtcHasRealIndoorUnit(pi_idx, pi_dan, pi_VerHor);
			}
			return result;
		}

		/// <summary>
		/// Works like HasRealIndoorUnit_V2, with one extra case for the dan of the branch unit in
		/// the same row, checked after the indoor and header dans. g_RbUnit must be as long as
		/// g_IndrUnit, since both are read at pi_idx.
		/// </summary>
		private bool HasRealIndoorUnit_HR(int pi_idx, int pi_dan, int pi_VerHor)
		{
			bool result = false;
			bool upToRbDan = false;
			if (pi_dan <= g_RbUnit[pi_idx].CurrentDan)
			{
				upToRbDan = true;
			}
			if (pi_dan == g_IndrUnit[pi_idx].CurrentDan)
			{
				result = ((pi_dan != g_IndrUnit[pi_idx].HeaderDan) ? EtcHasRealIndoorUnit(pi_idx, pi_dan, pi_VerHor) : EtcHasRealIndoorUnit(pi_idx, pi_dan, 0));
			}
			else if (pi_dan == g_IndrUnit[pi_idx].HeaderDan)
			{
				if (g_IndrUnit[pi_idx].FutureFlag == 0)
				{
					result = true;
				}
			}
			else if (upToRbDan && pi_dan == g_RbUnit[pi_idx].CurrentDan)
			{
				switch (g_RbUnit[pi_idx].RBinfo)
				{
				// For kind 0, an independent branch unit needs its own indoor unit to be real;
				// otherwise any real unit in its group is enough.
				case 0:
					if (Is_Independent_Rb(pi_idx))
					{
						if (g_IndrUnit[pi_idx].FutureFlag == 0)
						{
							result = true;
						}
					}
					else if (Is_IncludeRealIndrUnit(pi_idx))
					{
						result = true;
					}
					break;
				case 1:
					if (g_IndrUnit[pi_idx].FutureFlag == 0)
					{
						result = true;
					}
					break;
				// Kinds 2 to 4 look for a real unit in the group. Any other RBinfo at this dan
				// leaves result false without falling back to EtcHasRealIndoorUnit.
				case 2:
				case 3:
				case 4:
					if (Is_IncludeRealIndrUnit(pi_idx))
					{
						result = true;
					}
					break;
				}
			}
			else
			{
				result = EtcHasRealIndoorUnit(pi_idx, pi_dan, pi_VerHor);
			}
			return result;
		}

		/// <summary>
		/// Has two modes. With pi_VerHor 0 it checks this unit at its own dan; or, when this unit
		/// opens a group at the next dan, it checks every unit from here to that group's last. In
		/// the other mode it walks the group at pi_dan from this unit to its last and stops at the
		/// first real unit.
		/// </summary>
		private bool EtcHasRealIndoorUnit(int pi_idx, int pi_dan, int pi_VerHor)
		{
			bool result = false;
			if (pi_VerHor == 0)
			{
				if (pi_dan == g_IndrUnit[pi_idx].CurrentDan)
				{
					if (g_IndrUnit[pi_idx].FutureFlag == 0)
					{
						result = true;
					}
				}
				else if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan + 1 && g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1] == pi_idx + 1)
				{
					IndoorPipeUnit nextGrLast = Get_GrLastIndoor(pi_dan + 1, g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1], g_IndrUnit[pi_idx]);
					for (int i = g_IndrUnit[pi_idx].index; i <= nextGrLast.index; i++)
					{
						if (g_IndrUnit[i].FutureFlag == 0)
						{
							result = true;
							break;
						}
					}
				}
			}
			else
			{
				// DanGrNo must hold an entry at pi_dan here.
				IndoorPipeUnit grLast = Get_GrLastIndoor(pi_dan, g_IndrUnit[pi_idx].DanGrNo[pi_dan], g_IndrUnit[pi_idx]);
				for (int j = g_IndrUnit[pi_idx].index; j <= grLast.index; j++)
				{
					// A unit that ends at this dan, or the group's last unit, counts directly if
					// it is real; a future one is skipped and the walk goes on.
					if (pi_dan == g_IndrUnit[j].CurrentDan)
					{
						if (g_IndrUnit[j].FutureFlag != 0)
						{
							continue;
						}
						result = true;
						break;
					}
					if (j == grLast.index)
					{
						if (g_IndrUnit[j].FutureFlag != 0)
						{
							continue;
						}
						result = true;
						break;
					}
					int nextDan = pi_dan + 1;
					// A unit that opens a subgroup at the next dan is checked recursively in mode
					// 0, which covers its whole subgroup.
					if (g_IndrUnit[j].DanGrNo.Count > nextDan && g_IndrUnit[j].DanGrNo[nextDan] == j + 1)
					{
						if (gi_HrFlag == 1)
						{
							// In HR mode, a kind 2 branch unit with a positive RB_Mconnect other
							// than its own index + 1 is skipped. Only masters and non-multi units
							// reach the recursive check.
							if ((g_RbUnit[j].RBinfo != 2 || g_RbUnit[j].RB_Mconnect <= 0 || g_RbUnit[j].RB_Mconnect == j + 1) && EtcHasRealIndoorUnit(j, pi_dan, 0))
							{
								result = true;
								break;
							}
						}
						else if (EtcHasRealIndoorUnit(j, pi_dan, 0))
						{
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Counts clicked branch units whose indoor unit in the same row is real. g_IndrUnit is
		/// read at every branch index.
		/// </summary>
		public int Serch_RealIndr_RbNos()
		{
			int realRbCount = 0;
			if (g_RbUnit == null)
			{
				return realRbCount;
			}
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				if (g_RbUnit[i].IsClicked && g_IndrUnit[i].FutureFlag == 0)
				{
					realRbCount++;
				}
			}
			return realRbCount;
		}

		/// <summary>
		/// Works only in HR mode; otherwise it always returns false. It takes the start unit's
		/// group number at its branch dan, then scans to the end of the array for a real unit with
		/// that number at its own branch dan. Each unit's DanGrNo must hold an entry at its branch
		/// dan.
		/// </summary>
		private bool Is_IncludeRealIndrUnit(int pi_sttIdx)
		{
			bool result = false;
			if (gi_HrFlag == 1)
			{
				int groupNo = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
				// The scan runs to the end of the array rather than stopping at the group
				// boundary.
				for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
				{
					if (groupNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] && g_IndrUnit[i].FutureFlag == 0)
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only FutureFlag 1 counts; other nonzero values do not, and a null array gives false.
		/// </summary>
		public bool Is_IncludeFutureUnit()
		{
			bool result = false;
			if (g_IndrUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (g_IndrUnit[i].FutureFlag == 1)
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true only in HR mode when row 0 has branch kind 2 to 4 and every row passes a
		/// check. A row passes if it has no branch unit (RBinfo -1), or if it has kind 2 to 4 with
		/// RB_Mconnect 0 or 1 and opens its own dan 0 group. Any other RBinfo, such as 0 or 1,
		/// makes the result false.
		/// </summary>
		public bool IsConnectRb4_Draw()
		{
			bool result = false;
			if (gi_HrFlag == 1 && g_RbUnit[0].RBinfo >= 2 && g_RbUnit[0].RBinfo <= 4)
			{
				result = true;
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)
					{
						if (g_RbUnit[i].RB_Mconnect < 0 || g_RbUnit[i].RB_Mconnect > 1)
						{
							result = false;
							break;
						}
						if (g_IndrUnit[i].DanGrNo[0] != i + 1)
						{
							result = false;
							break;
						}
					}
					else if (g_RbUnit[i].RBinfo != -1)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		public void Draw_IndoorUnit(int pi_Dan, int pi_HrFlag)
		{
			int imageX = 0;
			int frameX = 0;
			int unitY = 0;
			// The x position is one column right of the dan, and HR layouts add the branch unit
			// width. For example, gi_BiasX 10, gi_Pwidth 100, pi_Dan 1 and gi_Rbwidth 40 give 250.
			imageX = gi_BiasX + gi_Pwidth * (pi_Dan + 1);
			if (pi_HrFlag == 1)
			{
				imageX = gi_BiasX + gi_Pwidth * (pi_Dan + 1) + gi_Rbwidth;
			}
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				bool drawUnit = true;
				if (g_IndrUnit[i].FutureFlag == 1)
				{
					// Future units are drawn only when CM.Preference_Future allows it for
					// gb_ReportVRF.
					drawUnit = CM.Preference_Future(gb_ReportVRF);
				}
				if (!drawUnit)
				{
					continue;
				}
				// Width and Height are reset on every draw, so values set elsewhere are replaced.
				g_IndrUnit[i].Width = 125;
				g_IndrUnit[i].Height = 40;
				Size indrImgSize = g_IndrUnit[i].IndrImgSize;
				Image indoorPictureImage = CM.get_IndoorPictureImage(g_IndrUnit[i].INDR_Model);
				// For type 30005 in the SN series the model picture is kept. Otherwise, DX kit
				// types switch to the kit picture, and future units switch to the first future
				// image when one exists.
				if (!(STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30005 && Utils._Series == enm_Series.SN.ToString()))
				{
					if (CM.Is_DxKit_Type(g_IndrUnit[i].INDR_Type))
					{
						indoorPictureImage = DA.Get_DXKit_Picture(g_IndrUnit[i].Series, 0, STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type), STC_GLB.Cnvrt_int(0, g_IndrUnit[i].CUnt_PictNo));
					}
					else if (g_IndrUnit[i].FutureFlag == 1)
					{
						Image[] futureImages = CM.Get_FutureUnit_Image(1);
						if (futureImages[0] != null)
						{
							indoorPictureImage = futureImages[0];
						}
					}
				}
				// Each unit is centred on its row. With gi_BiasY 50, gi_PHeight 60 and row 2, the
				// top is 50 + 120 - 20 = 150.
				unitY = gi_BiasY + gi_PHeight * i - g_IndrUnit[i].Height / 2;
				if (indoorPictureImage != null)
				{
					_g.DrawImage(indoorPictureImage, imageX, unitY, indrImgSize.Width, indrImgSize.Height);
				}
				// This type and series combination is exported as a cassette with half width and
				// no box or labels. Its isCassette drawUnit is passed in the parameter slot that other
				// calls use for dash style.
				if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30008 && Utils._Series == enm_Series.SN.ToString())
				{
					bool isCassette = true;
					frameX = imageX + indrImgSize.Width + 2;
					int[] pi_IndrInfo = new int[3]
					{
						1,
						STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index),
						i
					};
					// 125 / 2 gives 62 by integer division. The loop then moves on, so no frame,
					// labels or block data are written for this unit.
					DXF_Indoor(imageX, unitY, g_IndrUnit[i].Width / 2, g_IndrUnit[i].Height, isCassette, pi_IndrInfo);
					continue;
				}
				bool pb_Dash = false;
				// Bluepen[0] is shared, so its dash style is set to solid first and restored after
				// the frame. This keeps a future unit's dashes out of later drawing.
				Bluepen[0].DashStyle = DashStyle.Solid;
				if (g_IndrUnit[i].FutureFlag == 1)
				{
					Bluepen[0].DashStyle = DashStyle.Dash;
					pb_Dash = true;
				}
				frameX = imageX + indrImgSize.Width + 2;
				_g.DrawRectangle(Bluepen[0], frameX, unitY, g_IndrUnit[i].Width, g_IndrUnit[i].Height);
				int[] pi_IndrInfo2 = new int[3]
				{
					1,
					STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index),
					i
				};
				// The info array carries 1, the unit's INDR_Index as an int, and the row.
				// DXF_Indoor gets imageX as its left edge, not frameX.
				DXF_Indoor(imageX, unitY, g_IndrUnit[i].Width, g_IndrUnit[i].Height, pb_Dash, pi_IndrInfo2);
				int dxfX = imageX + 1;
				int dxfY = unitY + 1;
				int labelInset = 4;
				Bluepen[0].DashStyle = DashStyle.Solid;
				// Text is centred vertically, IndoorName sits at the top and Address at the
				// bottom. The DXF copies start at imageX + image width - 4, which is 7 left of the
				// screen text at frameX + 1.
				if (g_IndrUnit[i].Text.Length > 0)
				{
					SizeF textSize = _g.MeasureString(g_IndrUnit[i].Text, g_fntX);
					_g.DrawString(g_IndrUnit[i].Text, g_fntX, g_Brush, frameX + 1, (float)unitY + ((float)g_IndrUnit[i].Height - textSize.Height) / 2f);
					DXF_MLTEXT(g_IndrUnit[i].Text, g_fntX, g_Brush, imageX + indrImgSize.Width - labelInset, (float)unitY + ((float)g_IndrUnit[i].Height - textSize.Height) / 2f);
				}
				if (g_IndrUnit[i].IndoorName.Length > 0)
				{
					_g.DrawString(g_IndrUnit[i].IndoorName, g_fntX, g_Brush, frameX + 1, unitY + 1);
					DXF_MLTEXT(g_IndrUnit[i].IndoorName, g_fntX, g_Brush, imageX + indrImgSize.Width - labelInset, unitY + 1);
				}
				if (g_IndrUnit[i].Address.Length > 0)
				{
					SizeF addressSize = _g.MeasureString(g_IndrUnit[i].Address, g_fntX);
					_g.DrawString(g_IndrUnit[i].Address, g_fntX, g_Brush, frameX + 1, (float)unitY + ((float)g_IndrUnit[i].Height - addressSize.Height));
					DXF_MLTEXT(g_IndrUnit[i].Address, g_fntX, g_Brush, imageX + indrImgSize.Width - labelInset, (float)unitY + ((float)g_IndrUnit[i].Height - addressSize.Height));
				}
				// Data for the specific model is preferred; if there is none, data for the type in
				// the current series is used. The Y value is negated to match the other DXF
				// records.
				DataTable dxfData = DA.Get_IndrOutdr_Model_DXFData(0, g_IndrUnit[i].INDR_Model);
				if (dxfData == null)
				{
					dxfData = DA.Get_IndrOutdr_DXFData(Utils._Series, 0, g_IndrUnit[i].INDR_Type);
				}
				DXF_InOutRdUnit(dxfData, dxfX, -dxfY);
			}
		}

		/// <summary>
		/// Draws branch units in column pi_Dan for kinds 0 and 2 to 4 only. The loop runs to
		/// g_IndrUnit.Length while indexing g_RbUnit.
		/// </summary>
		public void Draw_RbUnit(int pi_Dan)
		{
			int rbX = 0;
			int rbY = 0;
			rbX = gi_BiasX + gi_Pwidth * pi_Dan;
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				if (g_RbUnit[i].RBinfo != 0 && (g_RbUnit[i].RBinfo < 2 || g_RbUnit[i].RBinfo > 4))
				{
					continue;
				}
				_ = g_RbUnit[i].Size;
				Image rbUnitImage = CM.get_RbUnitImage(g_RbUnit[i].RBinfo, g_RbUnit[i].SupportedPortMerge);
				// The vertical lift depends on kind. Kind 2 without port merge lifts by Height /
				// 8, other kinds 2 to 4 by a fixed 10, and kind 0 by half the height minus 1. With
				// Height 80 these give 10, 10 and 39.
				if (g_RbUnit[i].RBinfo == 2 && !g_RbUnit[i].SupportedPortMerge)
				{
					rbY = gi_BiasY + gi_PHeight * i - g_RbUnit[i].Height / 4 / 2;
				}
				else if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)
				{
					rbY = gi_BiasY + gi_PHeight * i - 10;
				}
				else
				{
					rbY = gi_BiasY + gi_PHeight * i - g_RbUnit[i].Height / 2 + 1;
				}
				// doDrawRb decides for each row whether the image and DXF record are emitted. The
				// info array carries 4, the RBinfo and the row.
				if (doDrawRb(i))
				{
					_g.DrawImage(rbUnitImage, rbX, rbY, g_RbUnit[i].Width, g_RbUnit[i].Height);
					int[] pi_IndrInfo = new int[3]
					{
						4,
						g_RbUnit[i].RBinfo,
						i
					};
					DXF_Indoor(rbX, rbY, g_RbUnit[i].Width, g_RbUnit[i].Height, pb_Dash: false, pi_IndrInfo);
				}
			}
		}

		/// <summary>
		/// Fills rows only for branch types that are not zero, up to three branches with three
		/// slots each. Empty slots below pi_BranchType[i] still use up a row, so the spacing stays
		/// even. unitIndex counts only the units actually placed.
		/// </summary>
		public void Draw_IndoorUnit_FM(int pi_Dan, int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo)
		{
			int biasX = BiasX;
			int biasY = BiasY;
			int pHeight = PHeight;
			int pwidth = Pwidth;
			int imageX = 0;
			int frameX = 0;
			int unitY = 0;
			imageX = biasX + pwidth * (pi_Dan + 1);
			// Both counters start at -1, so the first increment gives 0. For example, a branch of
			// type 3 with slots [A, empty, B] puts A on row 0 as unit 0, leaves row 1 blank, and
			// puts B on row 2 as unit 1.
			int unitIndex = -1;
			int rowIndex = -1;
			for (int i = 0; i < 3; i++)
			{
				if (pi_BranchType[i] == 0)
				{
					continue;
				}
				for (int j = 0; j < 3; j++)
				{
					// A slot whose index is 0 counts as empty. Empty slots at or beyond
					// pi_BranchType[i] take no row.
					if (pl_IndrInfo[i][j].index != 0)
					{
						unitIndex++;
						rowIndex++;
						// The width here is 100, against 125 in Draw_IndoorUnit, and this layout
						// writes no DXF block data and has no future unit handling.
						g_IndrUnit[unitIndex].Width = 100;
						g_IndrUnit[unitIndex].Height = 40;
						Size indrImgSize = g_IndrUnit[unitIndex].IndrImgSize;
						Image indoorPictureImage = CM.get_IndoorPictureImage(g_IndrUnit[unitIndex].INDR_Model);
						unitY = biasY + pHeight * rowIndex - g_IndrUnit[unitIndex].Height / 2;
						if (indoorPictureImage != null)
						{
							_g.DrawImage(indoorPictureImage, imageX, unitY, indrImgSize.Width, indrImgSize.Height);
						}
						frameX = imageX + indrImgSize.Width + 2;
						_g.DrawRectangle(Bluepen[0], frameX, unitY, g_IndrUnit[unitIndex].Width, g_IndrUnit[unitIndex].Height);
						int[] pi_IndrInfo = new int[3]
						{
							1,
							STC_GLB.Cnvrt_int(0, g_IndrUnit[unitIndex].INDR_Index),
							unitIndex
						};
						DXF_Indoor(imageX, unitY, g_IndrUnit[unitIndex].Width, g_IndrUnit[unitIndex].Height, pb_Dash: false, pi_IndrInfo);
						if (g_IndrUnit[unitIndex].Text.Length > 0)
						{
							SizeF textSize = _g.MeasureString(g_IndrUnit[unitIndex].Text, g_fntX);
							_g.DrawString(g_IndrUnit[unitIndex].Text, g_fntX, g_Brush, frameX + 1, (float)unitY + ((float)g_IndrUnit[unitIndex].Height - textSize.Height) / 2f);
							// The DXF label x here is imageX + 5, not based on the image width as
							// in Draw_IndoorUnit.
							DXF_MLTEXT(g_IndrUnit[unitIndex].Text, g_fntX, g_Brush, imageX + 5, (float)unitY + ((float)g_IndrUnit[unitIndex].Height - textSize.Height) / 2f);
						}
						if (g_IndrUnit[unitIndex].IndoorName.Length > 0)
						{
							_g.DrawString(g_IndrUnit[unitIndex].IndoorName, g_fntX, g_Brush, frameX + 1, unitY + 1);
							DXF_MLTEXT(g_IndrUnit[unitIndex].IndoorName, g_fntX, g_Brush, imageX + 5, unitY + 1);
						}
						if (g_IndrUnit[unitIndex].Address.Length > 0)
						{
							SizeF addressSize = _g.MeasureString(g_IndrUnit[unitIndex].Address, g_fntX);
							_g.DrawString(g_IndrUnit[unitIndex].Address, g_fntX, g_Brush, frameX + 1, (float)unitY + ((float)g_IndrUnit[unitIndex].Height - addressSize.Height));
							DXF_MLTEXT(g_IndrUnit[unitIndex].Address, g_fntX, g_Brush, imageX + 5, (float)unitY + ((float)g_IndrUnit[unitIndex].Height - addressSize.Height));
						}
					}
					else if (j < pi_BranchType[i])
					{
						rowIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Pre-increments the shared gl_DXFSeqNo, so each DXF record gets the next number, starting
		/// at 1 when the counter is zero.
		/// </summary>
		private long get_DXFSeqNo()
		{
			gl_DXFSeqNo++;
			return gl_DXFSeqNo;
		}

		/// <summary>
		/// Every DXF_ helper calls this first. Each helper fills only some of the four slots and
		/// would otherwise carry over values from the previous record.
		/// </summary>
		private void init_DXFPara()
		{
			for (int i = 0; i < 4; i++)
			{
				gd_PosX[i] = 0.0;
				gd_PosY[i] = 0.0;
				gs_Data[i] = "";
				gi_Param[i] = 0;
			}
		}

		/// <summary>
		/// Writes the outdoor box as record kind 1, with corners top-left, top-right, bottom-right,
		/// bottom-left and every Y negated. For example, x 10, y 20, width 30, height 40 give
		/// (10,-20), (40,-20), (40,-60), (10,-60). Like the other DXF helpers, it does nothing
		/// unless gb_DXFMode is set, while screen drawing goes on either way.
		/// </summary>
		private void DXF_Outdoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
		{
			if (!gb_DXFMode)
			{
				return;
			}
			init_DXFPara();
			gd_PosX[0] = pi_PosX;
			gd_PosY[0] = pi_PosY;
			gd_PosX[1] = gd_PosX[0] + (double)pi_Width;
			gd_PosY[1] = gd_PosY[0];
			gd_PosX[2] = gd_PosX[1];
			gd_PosY[2] = gd_PosY[1] + (double)pi_Height;
			gd_PosX[3] = gd_PosX[0];
			gd_PosY[3] = gd_PosY[2];
			gi_Param[3] = gi_DCFnoMove;
			for (int i = 0; i < 4; i++)
			{
				gd_PosY[i] = 0.0 - gd_PosY[i];
			}
			STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), 1, gd_PosX, gd_PosY, gs_Data, gi_Param);
		}

		/// <summary>
		/// Writes one pipe segment with both Y values negated. The parameters carry the area
		/// number, owner index, gi_OdrIdx and gi_DCFnoMove. Dashed pipes go as record kind 10
		/// without a colour; solid ones go as kind 3 with ps_Color, "5" by default, in gs_Data[3].
		/// </summary>
		private void DXF_Pipe(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, bool pb_Dash = false, string ps_Color = "5")
		{
			if (!gb_DXFMode)
			{
				return;
			}
			init_DXFPara();
			gd_PosX[0] = pi_PosX1;
			gd_PosY[0] = pi_PosY1;
			gd_PosX[1] = pi_PosX2;
			gd_PosY[1] = pi_PosY2;
			for (int i = 0; i < 2; i++)
			{
				gd_PosY[i] = 0.0 - gd_PosY[i];
			}
			int ownerIndex = -1;
			// The owner is the INDR_Index of the unit at gi_OdrIdx when that row exists, and -1
			// otherwise. The ML series replaces it with gi_idxi.
			if (g_IndrUnit != null && g_IndrUnit.Length > gi_OdrIdx)
			{
				ownerIndex = STC_GLB.Cnvrt_int(0, g_IndrUnit[gi_OdrIdx].INDR_Index);
			}
			if (Utils._Series == enm_Series.ML.ToString())
			{
				ownerIndex = gi_idxi;
			}
			gi_Param[0] = gi_AreaNo;
			gi_Param[1] = ownerIndex;
			gi_Param[2] = gi_OdrIdx;
			gi_Param[3] = gi_DCFnoMove;
			if (pb_Dash)
			{
				STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), 10, gd_PosX, gd_PosY, gs_Data, gi_Param);
				return;
			}
			gs_Data[3] = ps_Color;
			STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), 3, gd_PosX, gd_PosY, gs_Data, gi_Param);
		}

		/// <summary>
		/// Writes a rectangle as record kind 6 with the same corner order and Y flip as
		/// DXF_Outdoor. pi_kind goes in parameter slot 0, and for the ML series gi_idxi goes in
		/// slot 1.
		/// </summary>
		private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, int pi_kind = 0)
		{
			if (!gb_DXFMode)
			{
				return;
			}
			init_DXFPara();
			gd_PosX[0] = pi_PosX;
			gd_PosY[0] = pi_PosY;
			gd_PosX[1] = gd_PosX[0] + (double)pi_Width;
			gd_PosY[1] = gd_PosY[0];
			gd_PosX[2] = gd_PosX[1];
			gd_PosY[2] = gd_PosY[1] + (double)pi_Height;
			gd_PosX[3] = gd_PosX[0];
			gd_PosY[3] = gd_PosY[2];
			for (int i = 0; i < 4; i++)
			{
				gd_PosY[i] = 0.0 - gd_PosY[i];
			}
			gi_Param[0] = pi_kind;
			if (Utils._Series == enm_Series.ML.ToString())
			{
				gi_Param[1] = gi_idxi;
			}
			gi_Param[3] = gi_DCFnoMove;
			STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), 6, gd_PosX, gd_PosY, gs_Data, gi_Param);
		}
	}
}
