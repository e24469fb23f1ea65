/*
 * Draws the vertical-type HR piping from each indoor row to its RB unit, on the screen graphics _g
 * and, in the two non-Each methods, also as DXF pipes and text. Each drawing method takes an
 * indoor index and first checks that the RB's current dan is the one to draw at. It then picks a
 * nozzle position on the RB and draws three runs: a horizontal stub, a vertical run to that
 * nozzle's height on the RB row, and a horizontal run to the max-dan column. The 4-port methods
 * place nozzles at quarter heights, while the Rb8 methods divide the RB height by a port count
 * from What_Number_Rbmulti8. gi_AreaNo is set to 5 while the non-Each methods draw. The Each
 * variants draw their own segments only when pb_drwFlg is set, apply no dash test, and return an
 * index for the caller to continue from.
 */
using ClosedXML.Excel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NewVRF.Modure
{
	public partial class DrawPiping
	{
		#region HR
		/// <summary>
		/// Links an indoor row whose RB is multi-connected to its master RB in three lines: a 10 px
		/// step left of the max-dan column, a vertical run to three quarters of the master's height
		/// on the master's row, and a run back right to the column. RB_Mconnect is 1-based. For
		/// example, Height 80 gives a 20 px quarter, so the target is 60 px below the master row's
		/// top.
		/// </summary>
		private void Hr_JoinRbMultiLine_VerType(Pen p_pen, int pi_idx, int pi_RbMaxDan)
		{

			// The DXF copies are shifted this many px left of the screen lines, except at their
			// ends on the max-dan column.
			int reduce = 5;

			int curX = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
			int tox = curX - 10;
			int curY = gi_BiasY + gi_PHeight * pi_idx;
			int toy = curY;
			_g.DrawLine(p_pen, curX, curY, tox, toy);
			DXF_Pipe(curX, curY, tox - reduce, toy, false, "5");

			int mst_idx = g_RbUnit[pi_idx].RB_Mconnect - 1;
			int Mnt_Height = g_RbUnit[mst_idx].Height;
			int Bf_NozNo_Height = Mnt_Height / 4;


			curX = tox; curY = gi_BiasY + gi_PHeight * (mst_idx) + Bf_NozNo_Height * 3;
			_g.DrawLine(p_pen, tox, toy, curX, curY);
			DXF_Pipe(tox - reduce, toy, curX - reduce, curY, false, "5");

			tox = gi_BiasX + gi_Pwidth * pi_RbMaxDan; toy = curY;
			_g.DrawLine(p_pen, curX, curY, tox, toy);
			DXF_Pipe(curX - reduce, curY, tox, toy, false, "5");
		}
		/// <summary>
		/// Draws the 4-port RB piping for indoor pi_idx and returns an x end point. It returns -1
		/// when the RB at idxRb is not RBinfo 2 or supports port merge, and 0 when the dan check
		/// fails. Otherwise it returns the right-hand end of the last horizontal run computed, and
		/// the pen is left solid.
		/// </summary>
		private int Hr_DrowMultiRbLine_VerType(Pen p_pen, int pi_idx, int pi_poxX, int pi_posY, int pi_RbMaxDan)
		{

			bool flg = false;
			int RbNz_No = -1;

			gi_AreaNo = 5;
			int tox = 0, toy = 0;
			int curX = 0, curY = 0;
			int szUint = 0;
			bool draw = false;
			bool dash = false;

			int dan = g_RbUnit[pi_idx].CurrentDan;
			// DanGrNo holds 1-based indexes, so subtracting 1 gives the g_RbUnit index of the RB
			// drawn for this dan.
			int idxRb = g_IndrUnit[pi_idx].DanGrNo[dan] - 1;

			if (g_RbUnit[idxRb].RBinfo != 2) return -1;
			if (g_RbUnit[idxRb].SupportedPortMerge) return -1;

			// Drawing happens only when the RB's current dan matches the indoor's, or when the
			// next dan's group number is this indoor itself (1-based, hence pi_idx + 1).
			if (dan == g_IndrUnit[pi_idx].CurrentDan) { flg = true; }
			else
			{
				if (g_IndrUnit[pi_idx].DanGrNo[dan + 1] == pi_idx + 01) { flg = true; }
			}

			if (flg)
			{
				RbNz_No = g_RbUnit[pi_idx].NozzleNo;

				// 縦Rb多重の処理
				curX = pi_poxX; curY = pi_posY;

				toy = curY;
				tox = curX;
				if (RbNz_No > 2)
				{
					// Nozzles 3 and 4 get a left stub of one third of the spare RB width for each
					// step past nozzle 2, with the division done first. For example, gi_Rbwidth
					// 100 and Size.Width 40 give 20 px per step, so nozzle 4 moves 40 px left.
					tox = curX - (gi_Rbwidth - g_RbUnit[idxRb].Size.Width) / 3 * (RbNz_No - 2);
					draw = true;
					dash = false;
					p_pen.DashStyle = DashStyle.Solid;
					// A row without a real indoor unit is dashed and drawn only if
					// CM.Preference_Future returns true; the same test guards each later segment.
					if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
					if (draw)
					{
						_g.DrawLine(p_pen, curX, curY, tox, toy);
						DXF_Pipe(curX, curY, tox, toy, dash, "5");
					}
				}
				// 表示済みポート情報を再表示しているだけ
				string strPort = (4 - RbNz_No + 1).ToString();
				// Labels count down from 4, so nozzle 1 is labelled 4 and nozzle 4 is labelled 1.
				// The label is red on error and green otherwise, on screen and in DXF.
				SizeF size = _g.MeasureString(strPort, g_fntX1);
				int x = tox;
				// Nozzle 1 has no stub, so its label moves 20 px left of the incoming x.
				if (RbNz_No == 1) { x -= 20; }
				g_RbUnit[pi_idx].PortString = strPort;

				Brush b = g_RbUnit[pi_idx].HasError ? g_RedBrush : g_GreenBrush;
				_g.DrawString(strPort, g_fntX1, b, x + 2, curY - (int)size.Height);
				DXF_MLTEXT(strPort, g_fntX1, b, x + 2, curY - (int)size.Height, 7);

				curX = tox; curY = gi_BiasY + gi_PHeight * (idxRb);
				// Nozzles sit at quarter steps of the RB height below its row top; for example,
				// Height 80 puts nozzle 3 at 40 px.
				szUint = g_RbUnit[idxRb].Height / 4;

				curY += szUint * (RbNz_No - 1);
				draw = true;
				dash = false;
				p_pen.DashStyle = DashStyle.Solid;
				if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
				if (draw)
				{
					_g.DrawLine(p_pen, tox, toy, curX, curY);
					DXF_Pipe(tox, toy, curX, curY, dash, "5");
				}
				// This run ends at the right edge of the RB drawn in the max-dan column.
				toy = curY; tox = gi_BiasX + gi_Pwidth * pi_RbMaxDan + g_RbUnit[idxRb].Width;
				draw = true;
				dash = false;
				p_pen.DashStyle = DashStyle.Solid;
				if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
				if (draw)
				{
					_g.DrawLine(p_pen, curX, curY, tox, toy);
					DXF_Pipe(curX, curY, tox, toy, dash, "5");
				}
				// (前提：Rbマルチの場合は縦配管までRb8に合わせる)
				if (g_RbUnit[pi_idx].RB_Mconnect > 0 && g_RbUnit[pi_idx].RB_Mconnect != (g_RbUnit[pi_idx].index + 1))
				{
					// An indoor whose RB_Mconnect names another RB (not index + 1, itself) is
					// joined to that master instead of getting the group line. The join gets a
					// solid pen and no dash test.
					p_pen.DashStyle = DashStyle.Solid;
					Hr_JoinRbMultiLine_VerType(p_pen, pi_idx, pi_RbMaxDan);
				}
				else
				{
					// Only the group's first indoor, in a dan left of the max dan, gets a line at
					// its own y from the max-dan column back to its own dan column.
					if (g_IndrUnit[pi_idx].DanGrNo[dan] == pi_idx + 01 && dan < pi_RbMaxDan)
					{
						curY = pi_posY; curX = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
						toy = curY; tox = gi_BiasX + gi_Pwidth * dan;
						draw = true;
						dash = false;
						p_pen.DashStyle = DashStyle.Solid;
						if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
						if (draw)
						{
							_g.DrawLine(p_pen, curX, curY, tox, toy);
							DXF_Pipe(curX, curY, tox, toy, dash, "5");
						}
					}
				}

			}

			p_pen.DashStyle = DashStyle.Solid;
			gi_AreaNo = 0;

			// tox is the end of the last segment computed, whether or not that segment was drawn.
			return tox;
		}

		/// <summary>
		/// Rb8 counterpart of the method above, without the RBinfo and port-merge checks. The
		/// nozzle position and port count come from What_Number_Rbmulti8, labels carry the port
		/// spec text, and shut-off valve marks are added on screen. It returns the last x computed,
		/// or 0 when the dan check fails.
		/// </summary>
		private int Hrmulti8_DrowMultiRbLine_VerType(Pen p_pen, int pi_idx, int pi_poxX, int pi_posY, int pi_RbMaxDan)
		{

			bool flg = false;
			int RbNz_No = -1;

			gi_AreaNo = 5;
			int tox = 0, toy = 0;
			int curX = 0, curY = 0;
			int szUint = 0;
			bool draw = false;
			bool dash = false;

			int dan = g_RbUnit[pi_idx].CurrentDan;
			int idxRb = g_IndrUnit[pi_idx].DanGrNo[dan] - 1;

			if (dan == g_IndrUnit[pi_idx].CurrentDan) { flg = true; }
			else if (g_IndrUnit[pi_idx].DanGrNo[dan + 1] == pi_idx + 01) { flg = true; }

			if (flg)
			{
				int portNos = 0;
				// The position is made 1-based here, and portNos receives the number of ports to
				// space across.
				RbNz_No = What_Number_Rbmulti8(pi_idx, out portNos) + 01;

				// 縦Rb多重の処理
				curX = pi_poxX; curY = pi_posY;

				toy = curY;
				tox = curX;
				if (RbNz_No > 1)
				{
					// After a 20 px margin, the spare width is split into portNos - 1 steps, then
					// 10 px more is added. For example, gi_Rbwidth 100, Size.Width 40 and portNos
					// 5 give 10 px per step, so position 3 ends 30 px left.
					tox = curX - (gi_Rbwidth - 20 - g_RbUnit[idxRb].Size.Width) / (portNos - 1) * (RbNz_No - 1) - 10;
					draw = true;
					dash = false;
					p_pen.DashStyle = DashStyle.Solid;
					if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
					if (draw)
					{
						_g.DrawLine(p_pen, curX, curY, tox, toy);
						DXF_Pipe(curX, curY, tox, toy, dash, "5");
					}
				}
				// 表示済みポート情報を再表示しているだけ
				int tgtPortNos = CM.Get_RbMulti_PortNos(g_RbUnit[idxRb].RBinfo);
				int occPort = 0;
				// For occPort 2 or 4, the spec code is kept in gs_PortSP[0] or [1]; occPort itself
				// is saved on the indoor unit.
				string spc = CM.Get_RbMulti_Port_SPCD(Utils._Series, tgtPortNos, g_IndrUnit[pi_idx].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor), out occPort);
				g_IndrUnit[pi_idx].OcccPort = occPort;
				if (occPort == 2)
				{
					gs_PortSP[0] = spc;
				}
				else if (occPort == 4)
				{
					gs_PortSP[1] = spc;
				}

				int NzNo = g_RbUnit[pi_idx].NozzleNo;
				string portStr = (tgtPortNos - NzNo + 01).ToString() + " " + spc;
				// Labels count down from tgtPortNos. When Get_Occupacy_Ports returns two different
				// ends, both are shown; for example, tgtPortNos 8 and {2, 3} give "6-5" plus the
				// spec.
				int[] iOccP = CM.Get_Occupacy_Ports(tgtPortNos, NzNo - 01, g_IndrUnit[pi_idx].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
				if (iOccP[0] != iOccP[1])
				{
					portStr = (tgtPortNos - iOccP[0]).ToString() + "-" + (tgtPortNos - iOccP[1]).ToString() + " " + spc;
				}

				SizeF size = _g.MeasureString(portStr, g_fntX1);
				int x = tox;
				// The first position has no stub, so its longer label moves 55 px left.
				if (RbNz_No == 01) { x -= 55; }
				g_RbUnit[pi_idx].PortString = portStr;

				Brush b = g_RbUnit[pi_idx].HasError ? g_RedBrush : g_GreenBrush;
				_g.DrawString(portStr, g_fntX1, b, x + 2, curY - (int)size.Height);
				DXF_MLTEXT(portStr, g_fntX1, b, x + 2, curY - (int)size.Height, 7);


				curX = tox; curY = gi_BiasY + gi_PHeight * (idxRb);
				// Ports are spaced by (Height - 10) / portNos; for example, Height 90 with 4 ports
				// gives 20 px, so position 3 lies 40 px down.
				szUint = (g_RbUnit[idxRb].Height - 10) / portNos;

				curY += szUint * (RbNz_No - 01);
				draw = true;
				dash = false;
				p_pen.DashStyle = DashStyle.Solid;
				if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
				if (draw)
				{
					_g.DrawLine(p_pen, tox, toy, curX, curY);
					DXF_Pipe(tox, toy, curX, curY, dash, "5");
				}
				toy = curY; tox = gi_BiasX + gi_Pwidth * pi_RbMaxDan + g_RbUnit[idxRb].Width;
				draw = true;
				dash = false;
				p_pen.DashStyle = DashStyle.Solid;
				if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
				if (draw)
				{
					_g.DrawLine(p_pen, curX, curY, tox, toy);
					DXF_Pipe(curX, curY, tox, toy, dash, "5");

					// 説明
					// シャットオフ弁用口使用の場合配管仕様をわかりやすくするため
					if ((occPort == 2 || occPort == 4) && (g_DrawMode == 0 || g_DrawMode == 3))
					{
						// These marks go to the screen only, in draw modes 0 and 3. A length above
						// 15 is clamped to 16, and a line is drawn 4 px above the pipe. With
						// occPort 4, further lines go 4 px below and then 8 px above (when
						// iOccP[0] is 0) or 8 px below.
						const int horizontalPipingLength = 15;

						int pipingLength = curX - tox;
						if (pipingLength > horizontalPipingLength)
						{
							pipingLength = horizontalPipingLength + 1;
						}
						curX = tox + pipingLength;
						const int verticalPipingLength1 = 4;
						toy -= verticalPipingLength1;
						_g.DrawLine(p_pen, curX, toy, tox, toy);
						_g.DrawLine(p_pen, curX, toy, curX, curY);
						if (occPort == 4)
						{
							toy = curY + verticalPipingLength1;
							_g.DrawLine(p_pen, curX, toy, tox, toy);
							if (pipingLength > horizontalPipingLength)
							{
								_g.DrawLine(p_pen, curX, toy, curX, curY);
							}

							if (iOccP[0] == 0)
							{
								//--- ポートマージ時は表示なしとする。
								toy = curY - verticalPipingLength1 * 2;
								_g.DrawLine(p_pen, curX, toy, tox, toy);
								_g.DrawLine(p_pen, curX, toy, curX, toy + verticalPipingLength1);
							}
							else
							{
								toy += verticalPipingLength1;
								_g.DrawLine(p_pen, curX, toy, tox, toy);
								// The short upward tick is added only when the occupied range
								// starts at 4.
								if (iOccP[0] == 4)
								{
									_g.DrawLine(p_pen, curX, toy, curX, toy - verticalPipingLength1);
								}
							}
						}

					}

				}
				// (前提：Rbマルチの場合は縦配管までRb8に合わせる)
				if (g_IndrUnit[pi_idx].DanGrNo[dan] == pi_idx + 01 && dan < pi_RbMaxDan)
				{
					// Group-head line as in the 4-port method; this method has no multi-connect
					// join.
					curY = pi_posY; curX = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
					toy = curY; tox = gi_BiasX + gi_Pwidth * dan;
					draw = true;
					dash = false;
					p_pen.DashStyle = DashStyle.Solid;
					if (!HasRealIndoorUnit_V2(pi_idx, dan, 0)) {p_pen.DashStyle = DashStyle.Dash; draw = CM.Preference_Future(gb_ReportVRF);dash = true; }
					if (draw)
					{
						_g.DrawLine(p_pen, curX, curY, tox, toy);
						DXF_Pipe(curX, curY, tox, toy, dash, "5");
					}
				}
			}

			p_pen.DashStyle = DashStyle.Solid;
			gi_AreaNo = 0;

			return tox;

		}

		/// <summary>
		/// Geometry-only 4-port variant: its own segments use the caller's pen, write no DXF, and
		/// end 5 px right of the max-dan column. It returns pi_idx when the dan check fails.
		/// Otherwise it returns an index that may be replaced by the group's first indoor and, for
		/// RBinfo 2, by serch_FstIndxOfRb. pb_mltJin and pi_Rb4Idx report whether a multi-connect
		/// join was found, and for which index.
		/// </summary>
		private int Hr_DrowMultiRbLine_EachVerType(bool pb_drwFlg, Pen p_pen, int pi_idx, int pi_poxX, int pi_posY, int pi_RbMaxDan, out bool pb_mltJin, out int pi_Rb4Idx)
		{
			pb_mltJin = false;
			pi_Rb4Idx = pi_idx;

			//配管ごとに呼び出される際の先頭から Rb4個用の様式
			int pi_tmpVal = pi_idx;
			bool flg = false;
			int RbNz_No = -1;
			int tox = 0, toy = 0;
			int curX = 0, curY = 0;
			int szUint = 0;

			int dan = g_RbUnit[pi_idx].CurrentDan;

			if (dan == g_IndrUnit[pi_idx].CurrentDan) { flg = true; }
			else
			{
				if (g_IndrUnit[pi_idx].DanGrNo[dan + 1] == pi_idx + 01) { flg = true; }
			}

			if (flg)
			{
				RbNz_No = g_RbUnit[pi_idx].NozzleNo;

				int idxRb = g_IndrUnit[pi_idx].DanGrNo[dan] - 1;


				// 縦Rb多重の処理
				curX = pi_poxX; curY = pi_posY;

				toy = curY;
				tox = curX;
				if (RbNz_No > 2)
				{
					tox = curX - (gi_Rbwidth - g_RbUnit[idxRb].Size.Width) / 3 * (RbNz_No - 2);
					if (pb_drwFlg)
					{
						_g.DrawLine(p_pen, curX, curY, tox, toy);
					}
				}

				curX = tox; curY = gi_BiasY + gi_PHeight * (idxRb);
				szUint = g_RbUnit[idxRb].Height / 4;

				curY += szUint * (RbNz_No - 1);
				if (pb_drwFlg)
				{
					_g.DrawLine(p_pen, tox, toy, curX, curY);
				}
				toy = curY; tox = gi_BiasX + gi_Pwidth * pi_RbMaxDan + 5;
				if (pb_drwFlg)
				{
					_g.DrawLine(p_pen, curX, curY, tox, toy);
				}
				// (前提：Rbマルチの場合は縦配管までRb8に合わせる)

				pi_tmpVal = pi_idx;
				// An entry with negative RBinfo is replaced by the first indoor of its current dan
				// group, so the multi-connect check and the returned index use that unit.
				if (g_RbUnit[pi_tmpVal].RBinfo < 0) { pi_tmpVal = Get_FstIndoor(g_IndrUnit[pi_tmpVal].DanGrNo[g_RbUnit[pi_tmpVal].CurrentDan], g_RbUnit[pi_tmpVal].CurrentDan).index; }
				if (g_RbUnit[pi_tmpVal].RB_Mconnect > 0 && g_RbUnit[pi_tmpVal].RB_Mconnect != (g_RbUnit[pi_tmpVal].index + 1))
				{
					if (pb_drwFlg)
					{
						Hr_JoinRbMultiLine_VerType(p_pen, pi_tmpVal, pi_RbMaxDan);
					}
					pi_Rb4Idx = pi_tmpVal;
					pb_mltJin = true;
				}
				else
				{
					// Unlike the non-Each method, this line also requires RBinfo 2 on pi_idx
					// itself.
					if (g_IndrUnit[pi_tmpVal].DanGrNo[dan] == pi_tmpVal + 01 && dan < pi_RbMaxDan
						 && g_RbUnit[pi_idx].RBinfo == 2) // for 2-port RB issue
					{
						curY = pi_posY; curX = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
						toy = curY; tox = gi_BiasX + gi_Pwidth * dan;
						if (pb_drwFlg)
						{
							_g.DrawLine(p_pen, curX, curY, tox, toy);
						}
					}
				}
				if (g_RbUnit[pi_tmpVal].RBinfo == 2)
				{
					pi_tmpVal = serch_FstIndxOfRb(pi_tmpVal);
				}
			}
			return pi_tmpVal;
		}

		/// <summary>
		/// Geometry-only Rb8 variant with the same spacing as Hrmulti8_DrowMultiRbLine_VerType,
		/// drawing on screen only when pb_drwFlg is set. It draws no labels, marks or group line,
		/// and always returns pi_idx.
		/// </summary>
		private int Hr_DrowMultiRb8Line_EachVerType(bool pb_drwFlg, Pen p_pen, int pi_PortNos, int pi_idx, int pi_poxX, int pi_posY, int pi_RbMaxDan)
		{

			//配管ごとに呼び出される際の先頭から Rb8個用の様式
			int pi_tmpVal = pi_idx;
			bool flg = false;
			int RbNz_No = -1;
			int tox = 0, toy = 0;
			int curX = 0, curY = 0;
			int szUint = 0;

			int dan = g_RbUnit[pi_idx].CurrentDan;
			int idxRb = g_IndrUnit[pi_idx].DanGrNo[dan] - 1;

			if (dan == g_IndrUnit[pi_idx].CurrentDan) { flg = true; }
			else
			{
				if (g_IndrUnit[pi_idx].DanGrNo[dan + 1] == pi_idx + 01) { flg = true; }
			}

			if (flg)
			{
				int portNos = 0;
				RbNz_No = What_Number_Rbmulti8(pi_idx, out portNos) + 01;


				// 縦Rb多重の処理
				curX = pi_poxX; curY = pi_posY;
				toy = curY;
				tox = curX;
				if (RbNz_No > 01)
				{
					tox = curX - (gi_Rbwidth - 20 - g_RbUnit[idxRb].Size.Width) / (portNos - 01) * (RbNz_No - 01) - 10;
					if (pb_drwFlg)
					{
						_g.DrawLine(p_pen, curX, curY, tox, toy);
					}
				}

				curX = tox; curY = gi_BiasY + gi_PHeight * (idxRb);
				szUint = (g_RbUnit[idxRb].Height - 10) / portNos;
				curY += szUint * (RbNz_No - 01);
				if (pb_drwFlg)
				{
					_g.DrawLine(p_pen, tox, toy, curX, curY);
				}
				// The run ends 5 px right of the max-dan column, matching the 4-port Each variant.
				toy = curY; tox = gi_BiasX + gi_Pwidth * pi_RbMaxDan + 5;
				if (pb_drwFlg)
				{
					_g.DrawLine(p_pen, curX, curY, tox, toy);
				}

			}
			return pi_tmpVal;
		}
		#endregion

	}
}
