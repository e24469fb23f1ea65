/*
 * Builds pipe-diameter label text for outdoor-unit piping and draws the outdoor side of a piping
 * diagram with GDI+. get_OutdrPipeDia picks a pipe-size table row by kind (0 for one unit, 1 for a
 * summed section, 2 for a junction), totals HP over selected rows of the passed table, and formats
 * diameters according to the Piping and Brand preferences, with PipeB_SizeUp_PrssSncr able to
 * replace the result. DrawOuterPipe_Hori draws each unit's vertical drop and horizontal run,
 * places labels, stores label positions in g_OutrPPos and then calls disp_OudrPPLength for those
 * slots. Draw_EachOutdoorPiping sets the shared gi_OutDrBiasY from the position before drawing
 * per-index connection lines, so fields such as _g and the bias values must already be set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;

namespace NewVRF.Modure
{
	public partial class DrawPiping
	{
		/// <summary>
		/// Returns an empty string when no size row is found, when piKind 1 gets a table of neither
		/// 3 nor 4 rows, or when a higher kind gets fewer than 2 rows; kinds 0 and 1 return
		/// formatted diameters, while any other kind returns an SP model name.
		/// </summary>
		public string get_OutdrPipeDia(int piKind, int pi_Outeridx, DataTable pdtTbl, string ps_SPm = "")
		{
			DataAccessIF_Class DA_IF = new DataAccessIF_Class();
			// Reset on every call so that only the slim-pipe branches below can leave a
			// magnification other than 1.
			gd_Th_Magnification = 1;
			string ls_PipeDia = "";
			DataTable ldt_PipeSize = null;
			int li_TtHP = 0;
			bool lb_Change = false;

			if (piKind == 0) {
				ldt_PipeSize = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_A(gs_Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[pi_Outeridx]["HP"].ToString()), gi_OutDR_Type);
			} else if (piKind == 1) {
				// With three rows, only rows whose Conpo_No exceeds 1 are summed; rows with
				// Conpo_No 1, 2, 3 and HP 10, 8, 6 give a total of 14.
				if (pdtTbl.Rows.Count == 3) {
					li_TtHP = 0;
					for (int i = 0; i < pdtTbl.Rows.Count; i++) {
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["Conpo_No"].ToString()) > 1) {
							li_TtHP = li_TtHP + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
						}
					}
					int outDr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdtRow_Outdoor["Outdr_Type"].ToString());
					ldt_PipeSize = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, gs_Series, li_TtHP, outDr_Type, gd_ActPLength);
				} else if (pdtTbl.Rows.Count == 4) {
					li_TtHP = 0;
					int li_Strt = 0;
					int li_End = 0;
					// "1" sums rows 0 and 1 and "2" sums rows 2 and 3; any other value leaves the
					// range empty, so the lookup runs with a total of 0.
					if (ps_SPm == "1") {
						li_Strt = 0;
						li_End = 2;
					} else if (ps_SPm == "2") {
						li_Strt = 2;
						li_End = pdtTbl.Rows.Count;
					}
					for (int i = li_Strt; i < li_End; i++) {
						li_TtHP = li_TtHP + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
					}
					int outDr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdtRow_Outdoor["Outdr_Type"].ToString());
					ldt_PipeSize = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, gs_Series, li_TtHP, outDr_Type, gd_ActPLength);
				}
			} else {
				if (pdtTbl.Rows.Count >= 2) {
					li_TtHP = 0;
					// For type flag 6 the rows summed depend on pi_Outeridx: with 3 rows, index 1
					// sums all rows and index 2 sums rows 1 and 2; with 4 rows, index 1 sums rows
					// 0 and 1, and index 3 sums rows 2 and 3 for "C" or all four otherwise.
					// Unlisted indexes give a total of 0.
					if (DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 6) {
						int li_Condition = CM.Outdoor_BK_Condition(Utils._dtRowOutdoor);
						int li_Strt = 0;
						int li_End = 0;
						if (pdtTbl.Rows.Count < 4) {
							if (pi_Outeridx == 1) {
								li_Strt = 0;
								li_End = pdtTbl.Rows.Count;
							} else if (pi_Outeridx == 2) {
								li_Strt = 1;
								li_End = pdtTbl.Rows.Count;
							}
						} else if (pdtTbl.Rows.Count == 4) {
							if (pi_Outeridx == 1) {
								li_Strt = 0;
								li_End = 2;
							} else if (pi_Outeridx == 3) {
								if (ps_SPm == "C") {
									li_Strt = 2;
									li_End = pdtTbl.Rows.Count;
								} else {
									li_Strt = 0;
									li_End = pdtTbl.Rows.Count;
								}
							}
						}
						for (int i = li_Strt; i < li_End; i++) {
						    li_TtHP = li_TtHP + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
						}
						
						ldt_PipeSize = DA_IF.Get_M_Outdr_SP(gs_Series, gi_OutDR_Type, li_Condition, li_TtHP);
					} else {
						for (int i = 0; i < pdtTbl.Rows.Count; i++) {
							li_TtHP = li_TtHP + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[i]["HP"].ToString());
						}
						ldt_PipeSize = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_A(gs_Series, li_TtHP, gi_OutDR_Type);
					}
					// Brand 0 reads SP_Model_F, 1 reads SP_Model_G, and any other value reads
					// SP_Model_X.
					if (ldt_PipeSize != null && ldt_PipeSize.Rows.Count > 0) {
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0) {
							ls_PipeDia = ldt_PipeSize.Rows[0]["SP_Model_F"].ToString();
						} else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1) {
							ls_PipeDia = ldt_PipeSize.Rows[0]["SP_Model_G"].ToString();
						} else {
							ls_PipeDia = ldt_PipeSize.Rows[0]["SP_Model_X"].ToString();
						}
					}
				}
			}
			lb_Change = false;
			// Only kinds 0 and 1 are formatted; li_TtHP stays 0 for kind 0, which matters for the
			// size-up call below.
			if (piKind < 2) {
				if (ldt_PipeSize != null && ldt_PipeSize.Rows.Count > 0) {
					int pltype = 0;
					int ltype = DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
					// For type flags 5, 6 and 8 the HP of row pi_Outeridx decides whether Th_
					// columns are used; pltype 2 swaps only the liquid column to Th_, while any
					// other pltype swaps every column.
					if (ltype == 5 || ltype == 6 || ltype == 8) {
						lb_Change = CM.DoesChangeJ3L_PipeDiaB(0, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtTbl.Rows[pi_Outeridx]["HP"].ToString()), out pltype);
					}
					// Piping 1 reads the _ft columns; any other value reads the plain columns.
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
						// A heat-recovery flag of 1 yields three parts (liquid x Dsc x gas); the
						// other branches yield liquid x gas.
						if (gi_HrFlag == 1) {
							if (lb_Change) {
								if (pltype == 2) {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Dsc_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas_ft"].ToString();
								} else {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Dsc_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Gas_ft"].ToString();
								}
							} else {
								ls_PipeDia = ldt_PipeSize.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Dsc_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas_ft"].ToString();
							}
						} else if (gb_PPSlm_AB) {
							// Slim mode takes the magnification from the row; the gas side always
							// uses the Th_ column, and the liquid side does so only when
							// gb_PPSlm_Lq is set, with Slim_Success_Flag called for each Th_
							// column used.
							gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_PipeSize.Rows[0]["Th_Magnification"].ToString());
							string lstmpL = Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["PPDia_Liquid_ft"].ToString());
							if (gb_PPSlm_Lq) {
								lstmpL = Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString());
								CM.Slim_Success_Flag("L", ldt_PipeSize.Rows[0]);
							}
							ls_PipeDia = lstmpL + "x" + Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["Th_PPDia_Gas_ft"].ToString());
							CM.Slim_Success_Flag("G", ldt_PipeSize.Rows[0]);
						} else {
							if (lb_Change) {
								if (pltype == 2) {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas_ft"].ToString();
								} else {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Gas_ft"].ToString();
								}
							} else {
								ls_PipeDia = ldt_PipeSize.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas_ft"].ToString();
							}
							// A non-empty result replaces the diameters built above; it can only
							// be non-empty for piKind 1.
							string PipeSizeUp_Result = PipeB_SizeUp_PrssSncr(piKind, gs_Series, li_TtHP);
							if (PipeSizeUp_Result != "") {
								ls_PipeDia = PipeSizeUp_Result;
							}
						}
					} else {
						if (gi_HrFlag == 1) {
							if (lb_Change) {
								if (pltype == 2) {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Dsc"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas"].ToString();
								} else {
									ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Dsc"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Gas"].ToString();
								}
							} else {
								ls_PipeDia = ldt_PipeSize.Rows[0]["PPDia_Liquid"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Dsc"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas"].ToString();
							}
						} else {
							if (gb_PPSlm_AB) {
								gd_Th_Magnification = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_PipeSize.Rows[0]["Th_Magnification"].ToString());
								string lstmpL = Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["PPDia_Liquid"].ToString());
								if (gb_PPSlm_Lq) {
									lstmpL = Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["Th_PPDia_Liquid"].ToString());
									CM.Slim_Success_Flag("L", ldt_PipeSize.Rows[0]);
								}
								ls_PipeDia = lstmpL + "x" + Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["Th_PPDia_Gas"].ToString());
								CM.Slim_Success_Flag("G", ldt_PipeSize.Rows[0]);
							} else {
								if (lb_Change) {
									if (pltype == 2) {
										ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid"].ToString() + "x" + ldt_PipeSize.Rows[0]["PPDia_Gas"].ToString();
									} else {
										ls_PipeDia = ldt_PipeSize.Rows[0]["Th_PPDia_Liquid"].ToString() + "x" + ldt_PipeSize.Rows[0]["Th_PPDia_Gas"].ToString();
									}
								} else {
									ls_PipeDia = Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(ldt_PipeSize.Rows[0]["PPDia_Gas"].ToString());
								}
							}
							// Here the size-up runs after either slim or regular formatting.
							string PipeSizeUp_Result = PipeB_SizeUp_PrssSncr(piKind, gs_Series, li_TtHP);
							if (PipeSizeUp_Result != "") {
								ls_PipeDia = PipeSizeUp_Result;
							}
						}
					}
				}
			}
			return ls_PipeDia;
		}
		/// <summary>
		/// Returns liquid x gas diameters from the B size table (mode 1) only for piKind 1 when the
		/// outdoor row needs a pressure sensor kit; otherwise it returns an empty string, which
		/// callers treat as no override.
		/// </summary>
		private string PipeB_SizeUp_PrssSncr(int piKind, string ps_Series, int pi_HP)
		{
			string ls_PipeDia = "";
			if (piKind == 1) {
				if (DA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor)) {
					double ldb_PipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
					// A real length of 0 falls back to the ActPLength value.
					if (ldb_PipeLength == 0) {
						ldb_PipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
					}
					DataTable ldt_Size = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(1, ps_Series, pi_HP, ClsSTC_GLB.STC_GLB.Cnvrt_int(1, Utils._dtRowOutdoor["OutDR_Type"].ToString()), ldb_PipeLength);

					if (ldt_Size.Rows.Count > 0) {
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
							ls_PipeDia = ldt_Size.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + ldt_Size.Rows[0]["PPDia_Gas_ft"].ToString();
						} else {
							ls_PipeDia = Utils.ConvertLocalDecimalSeparator(ldt_Size.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(ldt_Size.Rows[0]["PPDia_Gas"].ToString());
						}

						// Condition 1 overrides the diameters just built with the Cndtn1 columns
						// in the same unit system.
						if (CM.Outdoor_BK_Condition(Utils._dtRowOutdoor) == 1) {
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
								ls_PipeDia = ldt_Size.Rows[0]["PPDia_Liquid_Cndtn1_ft"].ToString() + "x" + ldt_Size.Rows[0]["PPDia_Gas_Cndtn1_ft"].ToString();
							} else {
								ls_PipeDia = Utils.ConvertLocalDecimalSeparator(ldt_Size.Rows[0]["PPDia_Liquid_Cndtn1"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(ldt_Size.Rows[0]["PPDia_Gas_Cndtn1"].ToString());
							}
						}
					}
				}
			}
			return ls_PipeDia;
		}
		/// <summary>
		/// pi_Position 0 selects the high text and image, 2 the low ones, and anything else keeps
		/// the same-level defaults set above.
		/// </summary>
		private void DrawOuterPipe_Hori(int pi_Outeridx, Pen p_pen, int pi_Position, DataTable pdtTbl)
		{
			Image lg_Img = (Image) _rm.GetObject("img_position_same");
			string ls_str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
			if (pi_Position == 0) {
				ls_str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
				lg_Img = (Image) _rm.GetObject("img_position_high");
			} else if (pi_Position == 2) {
				ls_str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
				lg_Img = (Image) _rm.GetObject("img_position_low");
			}

			// Fixed y of the horizontal run that every outdoor unit drops down to.
			int li_Position = 120;
			string ls_OutrPpDia1 = "";
			int li_Outr_X = 0;
			int li_Outr_Y = 0;

			_g.DrawLine(p_pen, gi_BiasX + gi_OutrBitwn * (pi_Outeridx + 1), gi_OutDrBiasY + gi_Outdrheight, gi_BiasX + gi_OutrBitwn * (pi_Outeridx + 1), li_Position);
			// Labels are drawn only in mode 1; the label sits left of the drop by 1.2 times its
			// width, measured with g_fntX but drawn with g_fntPP.
			if (g_DrawMode == 1) {
				ls_OutrPpDia1 = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl);
				SizeF p_size = _g.MeasureString(ls_OutrPpDia1, g_fntX);
				li_Outr_X = gi_BiasX + gi_OutrBitwn * (pi_Outeridx + 1) - (int) (p_size.Width * 1.2);
				li_Outr_Y = gi_OutDrBiasY + gi_Outdrheight + 10;
				_g.DrawString(ls_OutrPpDia1, g_fntPP, g_Brush, li_Outr_X - 2, li_Outr_Y);
				Point p_Pos = new Point();
				p_Pos.X = li_Outr_X + (int) p_size.Width;
				p_Pos.Y = li_Outr_Y;
				g_OutrPPos[pi_Outeridx] = p_Pos;
				// Index 2 also gets a section label (kind 1, rows 2 and 3) drawn just above the
				// horizontal run, stored in slot 3 and given its own length display.
				if (pi_Outeridx == 2) {
					ls_OutrPpDia1 = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "2");
					p_size = _g.MeasureString(ls_OutrPpDia1, g_fntX);
					li_Outr_X = gi_BiasX + gi_OutrBitwn * pi_Outeridx - (int) (p_size.Width * 1.2);
					li_Outr_Y = li_Position - (int) p_size.Height;
					_g.DrawString(ls_OutrPpDia1, g_fntPP, g_Brush, li_Outr_X - 2, li_Outr_Y);
					p_Pos = new Point();
					p_Pos.X = li_Outr_X + (int) p_size.Width;
					p_Pos.Y = li_Outr_Y;
					g_OutrPPos[3] = p_Pos;
					disp_OudrPPLength(3);
				}

				disp_OudrPPLength(pi_Outeridx);
			}
			// The run goes left to the previous unit's column: with gi_BiasX 50 and gi_OutrBitwn
			// 100, index 1 drops at x 250 and runs to x 150.
			int li_Inver_X = gi_BiasX + gi_OutrBitwn * pi_Outeridx;
			_g.DrawLine(p_pen, gi_BiasX + gi_OutrBitwn * (pi_Outeridx + 1), li_Position, li_Inver_X, li_Position);

			// Only the first unit continues down to gi_BiasY and draws the position image and text
			// to the left of that line.
			if (pi_Outeridx == 0) {
				_g.DrawLine(p_pen, gi_BiasX, li_Position, gi_BiasX, gi_BiasY);
				_g.DrawImage(lg_Img, gi_BiasX - 16, gi_BiasY, 10, 10);
				SizeF ls_size = _g.MeasureString(ls_str, g_fntX);
				int li_StrWidth = Convert.ToInt32(ls_size.Width) + 2;
				_g.DrawString(ls_str, g_fntX, g_Brush, gi_BiasX - li_StrWidth - 12, gi_BiasY);
			}
			// Every later unit marks its junction with the separator image and, in label mode, the
			// junction's SP model text.
			if (pi_Outeridx != 0) {
				_g.DrawImage(g_SPImage, li_Inver_X - g_SPImage.Width / 2, li_Position - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
				if (g_DrawMode == 1) {
					ls_OutrPpDia1 = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl);
					_g.DrawString(ls_OutrPpDia1, g_fntPP, g_Brush, li_Inver_X + 4, li_Position + 4);
				}
			}
		}

		public void Draw_EachOutdoorPiping(Pen p_pen, int pi_Outeridx, int pi_Position)
		{
			// Nothing is drawn until a graphics surface exists.
			if (_g == null) {
				return;
			}
			double ld_BiasX = 1.2;
			// Number of combination rows for the outdoor model; a count of exactly 4 switches
			// indexes 2 and -3 to the shifted riser layout.
			int li_Combi = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(Utils._dtRowOutdoor["Outdr_Model"].ToString()).Rows.Count;
			int li_X = 0;
			int li_Y = 0;
			int li_dy = 0;

			// Position 0 lifts the unit 4 steps with its pipe one step above gi_BiasY, 2 uses 2
			// steps and one step below, and the default uses 3 steps at gi_BiasY; with gi_BiasY
			// 300 and gi_PosBias 20, position 0 gives 220 and 280.
			switch (pi_Position) {
				case 0:
					gi_OutDrBiasY = gi_BiasY - gi_PosBias * 4;
					li_dy = gi_BiasY - gi_PosBias;
					break;
				case 2:
					gi_OutDrBiasY = gi_BiasY - gi_PosBias * 2;
					li_dy = gi_BiasY + gi_PosBias;
					break;
				default:
					gi_OutDrBiasY = gi_BiasY - gi_PosBias * 3;
					li_dy = gi_BiasY;
					break;
			}
			// Each non-negative index draws from the unit's right edge at li_dy plus index times
			// the spacing and then up to a joint; negative indexes draw the same rows without the
			// matching riser or with alternate ones, and -50 draws only the short link between the
			// two joint columns.
			switch (pi_Outeridx) {
				case 0:
					// Only index 0 emits DXF_Pipe segments, and the vertical step is skipped when
					// the pipe is already level with gi_BiasY.
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, li_dy);
					if (li_dy != gi_BiasY) {
						_g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, li_dy, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY);
						DXF_Pipe(gi_BiasX - gi_OutDrBiasX2, li_dy, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, false, "5");
					}
					_g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY);
					DXF_Pipe(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY, false, "5");
					break;
				case 1:
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * pi_Outeridx, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2), li_dy + gi_OutrBitwn * pi_Outeridx);
					// The joint column is gi_BiasX minus 1.2 times gi_OutDrBiasX2, truncated; 400
					// and 50 give 340.
					li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2);
					li_Y = li_dy + gi_OutrBitwn * (pi_Outeridx - 1);
					_g.DrawLine(p_pen, li_X, li_dy + gi_OutrBitwn * pi_Outeridx, li_X, li_Y);
					break;
				case 2:
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * pi_Outeridx, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX), li_dy + gi_OutrBitwn * pi_Outeridx);
					// Under 4 combined units the riser goes from row 2 straight up to li_dy at the
					// inner joint; with exactly 4 it is drawn at the column shifted by
					// gi_UpDnBiasX; above 4 only the horizontal line is drawn.
					if (li_Combi < 4) {
						li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2);
						li_Y = li_dy;
						_g.DrawLine(p_pen, li_X, li_dy + gi_OutrBitwn * pi_Outeridx, li_X, li_Y);
					} else if (li_Combi == 4) {
						li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX);
						li_Y = li_dy + gi_OutrBitwn * pi_Outeridx;
						_g.DrawLine(p_pen, li_X, li_Y, li_X, li_dy);
					}
					break;
				case 3:
					li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX);
					li_Y = li_dy + gi_OutrBitwn * pi_Outeridx;
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * pi_Outeridx, li_X, li_Y);
					_g.DrawLine(p_pen, li_X, li_Y, li_X, li_dy);
					break;
				case -1:
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2), li_dy);
					break;
				case -2:
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2), li_dy + gi_OutrBitwn);
					break;
				case -3:
					// With 4 units this row ends at the shifted column without a riser, since
					// index -4 draws that riser; otherwise it rises one spacing to row 1.
					if (li_Combi == 4) {
						_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * 2, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX), li_dy + gi_OutrBitwn * 2);
					} else {
						_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * 2, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2), li_dy + gi_OutrBitwn * 2);
						li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2);
						li_Y = li_dy + gi_OutrBitwn;
						_g.DrawLine(p_pen, li_X, li_dy + gi_OutrBitwn * 2, li_X, li_Y);
					}
					break;
				case -4:
					li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX);
					li_Y = li_dy + gi_OutrBitwn * 3;
					_g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, li_dy + gi_OutrBitwn * 3, li_X, li_Y);
					_g.DrawLine(p_pen, li_X, li_Y, li_X, li_dy + gi_OutrBitwn * 2);
					break;
				case -50:
					li_X = (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2);
					li_Y = li_dy;
					_g.DrawLine(p_pen, li_X, li_Y, (int) (gi_BiasX - ld_BiasX * gi_OutDrBiasX2 + gi_UpDnBiasX), li_Y);
					break;
				default:
					break;
			}
		}
	}
}
