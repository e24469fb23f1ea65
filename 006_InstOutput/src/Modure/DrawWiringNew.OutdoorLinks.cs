/*
 * Draws the link wiring around outdoor units: the "To …" lead from a previous unit, dotted boxes
 * around controller areas, a controller block fed by a signal amplifier with its piping runs, and
 * a PSK icon joined to the master outdoor unit. All geometry comes from layout fields shared
 * across the partial class and is drawn through the DXF_* helpers and the shared Graphics _g.
 * Where a method branches on ps_Node_Uname, "Outdoor" anchors the drawing to the outdoor block and
 * any other value anchors it to the NC block below gi_Draw_PosY_Max. The data lookups filter
 * DataViews over the SA node, VRF node, SA info and address tables, and getSignalAmp writes its
 * result into a row the caller supplies.
 */
using ClsSTC_GLB;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Inst_Output.Modure
{
	public partial class DrawWiringNew
	{
		#region 실외기 (+ 전단계 실외기 선로) 
		/// <summary>
		/// Draws a three-segment lead: a diagonal from the block's bottom corner, a horizontal run,
		/// then a vertical rise labelled "To &lt;previous unit&gt;". The horizontal length is
		/// gi_IndrBitwn_X * (pi_OutdoorNos - 1) + iStart. For example, an Outdoor node with
		/// pi_OutdoorNos 3 and spacing 100 gives 200 + 40 = 240, followed by a rise of 120.
		/// </summary>
		void draw_OutdoorFromLine(int pi_OutdoorNos, int pi_FileNo, string ps_Node_Uname)
		{
			if (gb_Serial) return;
			if (pi_FileNo == 52) return;
			string textFrom, textTo;


			getPrevNextOutdoor(Convert.ToInt32(gs_OutdrIdx), out textFrom, out textTo, ps_Node_Uname);
			SizeF sizef = _g.MeasureString(textFrom, g_fntX);

			// Nothing is drawn when there is no previous outdoor name for the current gs_OutdrIdx.
			if (textFrom == string.Empty) return;
			int posX, posY, lineX, lineY;
			int iStart = 40, iEnd = 120;
			if (ps_Node_Uname == "Outdoor")
			{
				posX = gb_Serial ? gi_OutDrBiasX + gi_TrnsX : gi_OutDrBiasX + gi_TrnsX + 36;
				posY = gi_OutDrBiasY + gi_OutdrHeight;
				iStart = 40;
				iEnd = 120;
			}
			else
			{
				// The NC anchor sits 20 left of the NC block's right edge, at its bottom. From
				// there the run gets no extra iStart length and rises 110 instead of 120.
				posX = gi_NC_BiasX + gi_NC_Width - 20;
				posY = gi_Draw_PosY_Max + gi_NC_BiasY + gi_NC_Height;
				iStart = 0;
				iEnd = 110;
			}
			lineX = posX + gi_OutTrnsSAangleX;
			lineY = posY + gi_OutTrnsSAangleY;
			DXF_WideLine(posX, posY, lineX, lineY, 5, 3, false);

			posX = lineX;
			posY = lineY;
			lineX = posX + gi_IndrBitwn_X * (pi_OutdoorNos - 1) + iStart;
			lineY = posY;

			DXF_WideLine(posX, posY, lineX, lineY, 5, 3, false);

			posX = lineX;
			posY = lineY;

			lineX = posX;
			lineY = posY - iEnd;
			DXF_WideLine(posX, posY, lineX, lineY, 5, 3, false);
			DXF_MLTEXT_COLOR("To " + textFrom, g_fntX, g_Brush, lineX + 4, lineY, 7);
		}
		#endregion
		#region 본사양인 경우 SA정보가 있는지 확인한다.
		/// <summary>
		/// Returns 1 and fills dRow_SA_Amp as a synthetic "Signal Amplifier&lt;segment&gt;" SA row
		/// when an amplifier applies, otherwise returns 0 and leaves the row untouched. When
		/// pi_OutdoorIndex is 0, no first filter is applied, so the table's first row picks the
		/// VRF/segment/divide group. When it is positive, the match succeeds only if that outdoor
		/// comes first in SA_Seqno order within its group; every other case exits the loop at the
		/// first row.
		/// </summary>
		private int getSignalAmp(int pi_OutdoorIndex, DataRow dRow_SA_Amp, bool bFlag)
		{
			int iCount = 0;

			if (gb_Serial) return iCount;
			// When bFlag is set, gb_NotAdd suppresses the lookup.
			if (bFlag && gb_NotAdd) return iCount;

			DataView dView_SA_Node_SA = new DataView(dTbl_D_SA_Node);

			if (pi_OutdoorIndex > 0)
			{
				dView_SA_Node_SA.RowFilter = string.Format("Outdr_Index={0} AND Node_Kind='Outdoor'", pi_OutdoorIndex);
				if (dView_SA_Node_SA.Count == 0) return iCount;
			}
			// For index 0 this guards against an empty SA node table.
			if (dView_SA_Node_SA.Count == 0) return iCount;

			int iVRF_Index = Convert.ToInt32(dView_SA_Node_SA[0]["VRF_Index"]);
			int iSA_Segment = Convert.ToInt32(dView_SA_Node_SA[0]["SA_Segment"]);
			int iSA_Divide = Convert.ToInt32(dView_SA_Node_SA[0]["SA_Divide"]);


			// Narrows the view to the Outdoor rows that share the found group, then sorts them so
			// that row 0 is the lowest SA_Seqno.
			dView_SA_Node_SA.RowFilter = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide={2} AND Node_Kind='Outdoor'",
									iVRF_Index, iSA_Segment, iSA_Divide);
			if (dView_SA_Node_SA.Count == 0) return iCount;
			dView_SA_Node_SA.Sort = "SA_Seqno";

			for (int iii = 0; iii < dView_SA_Node_SA.Count; iii++)
			{
				if (pi_OutdoorIndex == 0)
				{
					iCount = 1;
					dRow_SA_Amp["VRF_Index"] = Convert.ToInt32(dView_SA_Node_SA[iii]["VRF_Index"]);
					dRow_SA_Amp["SA_Segment"] = Convert.ToInt32(dView_SA_Node_SA[iii]["SA_Segment"]);
					dRow_SA_Amp["SA_Divide"] = Convert.ToInt32(dView_SA_Node_SA[iii]["SA_Divide"]);
					// Outdr_Index and Outdr_Type are zeroed so that the row describes the
					// amplifier, not an outdoor unit.
					dRow_SA_Amp["Outdr_Index"] = 0;
					dRow_SA_Amp["Outdr_Type"] = 0;
					dRow_SA_Amp["Node_Uname"] = string.Format("Signal Amplifier{0}", iSA_Segment);
					dRow_SA_Amp["Node_Kind"] = "SA";
					break;
				}
				else if (dView_SA_Node_SA[iii]["Node_Kind"].ToString() == "Outdoor")
				{
					if (pi_OutdoorIndex == Convert.ToInt32(dView_SA_Node_SA[iii]["Outdr_Index"]))
					{
						iCount = 1;
						dRow_SA_Amp["VRF_Index"] = Convert.ToInt32(dView_SA_Node_SA[iii]["VRF_Index"]);
						dRow_SA_Amp["SA_Segment"] = Convert.ToInt32(dView_SA_Node_SA[iii]["SA_Segment"]);
						dRow_SA_Amp["SA_Divide"] = Convert.ToInt32(dView_SA_Node_SA[iii]["SA_Divide"]);
						dRow_SA_Amp["Outdr_Index"] = 0;
						dRow_SA_Amp["Outdr_Type"] = 0;
						dRow_SA_Amp["Node_Uname"] = string.Format("Signal Amplifier{0}", iSA_Segment);
						dRow_SA_Amp["Node_Kind"] = "SA";
						break;
					}
					else break;
				}
			}

			return iCount;
		}
		#endregion
		#region 컨트롤러 점선 그림
		/// <summary>
		/// Draws two dotted rectangles. The first surrounds column pi_OutdoorNos of the outdoor (or
		/// NC) row and reads "See the figure below. #n"; the second surrounds the indoor area and
		/// reads "#n". Here n is 1 when pi_OffsetY is 0 and 2 otherwise.
		/// </summary>
		void draw_ControllerDotLine(int pi_OutdoorNos, int pi_OffsetY, int pi_Dan, string ps_Node_Uname = "Outdoor")
		{
			Pen pen = new Pen(Color.Black, 2);
			pen.DashStyle = DashStyle.Dot;

			float posx = 0; float posy = 0; float sizeW = 0; float sizeH = 0;

			if (ps_Node_Uname == "Outdoor")
			{
				// The box starts 20 left of the column and is 20 wider than the unit, so it covers
				// the unit's full width plus that margin.
				posx = gi_OutDrBiasX + (gi_OutdrWidth + gi_OutSpltWidth1) * pi_OutdoorNos - 20;
				posy = gi_OutDrBiasY;
				sizeW = gi_OutdrWidth + 20;
				sizeH = gi_OutdrHeight + gi_SpltHeight1;
			}
			else
			{
				posx = gi_NC_BiasX + (gi_NC_Width + gi_NC_SpltWidth1) * pi_OutdoorNos;
				posy = gi_Draw_PosY_Max + gi_NC_BiasY;
				sizeW = gi_NC_Width + 20;
				sizeH = gi_NC_Height + gi_SpltHeight1;
			}


			DXF_Rectangle(pen, (int)posx, (int)posy, (int)sizeW, (int)sizeH, true);
			string s = string.Format("#{0}", pi_OffsetY == 0 ? 1 : 2);
			string s2 = string.Format("See the figure below. {0}", s);
			DXF_MLTEXT(s2, g_fntX, g_BlackBrush, (int)posx + gi_offsetX, (int)posy + gi_offsetY, true);

			// 실내기
			if (ps_Node_Uname == "Outdoor")
			{
				posx = gi_OutDrBiasX + 10;
				posy = gi_OutDrBiasY + gi_OutdrHeight + 60 + pi_OffsetY;
				sizeW = gi_IndrDrawMax * gi_IndrBitwn_X + 20;
				// The height scales with the number of indoor rows, pi_Dan. For example, pi_Dan 2
				// with a row pitch of 150 gives 300 - 60 = 240; the NC branch would give 2 * 200 -
				// 50 = 350.
				sizeH = gi_IndrBitwn_Y * pi_Dan - (60);
			}
			else
			{
				posx = gi_OutDrBiasX + 10;
				posy = gi_Indr_BiasY + gi_IndrBitwn_Y - 20 + pi_OffsetY;
				sizeW = gi_IndrDrawMax * gi_IndrBitwn_X + 20;
				sizeH = pi_Dan * 200 - 50;
			}

			DXF_Rectangle(pen, (int)posx, (int)posy, (int)sizeW, (int)sizeH, true);
			DXF_MLTEXT(s, g_fntX, g_BlackBrush, (int)posx + gi_offsetX, (int)posy + gi_offsetY, true);
		}

		#endregion
		#region SA로 실내기에 연결된 선 추가
		/// <summary>
		/// Draws a controller block at (posX, posY) with L.N, address, name, product label and
		/// icon. For mdbs, bach or knx controllers it adds a "To BMS" connector lead. A negative
		/// iStart stops after the block. File numbers 51 and 53 route piping from the outdoor or NC
		/// block to this block; 52 and 53 add a vertical output pipe.
		/// </summary>
		void draw_AddController(DataRow dRow_D_SA_Node, int pi_OutdoorNos, int posX, int posY, int lineX, int lineY, int iStart, int iEnd, int iFileNo, bool bFrom = true, bool bTerm = true, string ps_Node_Uname = "Outdoor")
		{
			// 본사공배관 및 드레인, 컨트롤러 주소 부분
			DXF_Indoor(posX, posY, gi_Indr_Width, gi_Indr_Height - gi_SpltHeight1, false);
			// Bluepen[0] is shared class state; its dash style is reset to solid here.
			Bluepen[0].DashStyle = DashStyle.Solid;
			//컨트롤러
			DXF_Indoor(posX, posY, gi_Indr_Width, gi_SpltHeight1, false);
			//주소
			DXF_Indoor(posX, posY + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, false); //주소 상외곽선 없음

			//제품명
			DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, false);
			// L.N 부분 사각형
			DXF_Outdoor(posX, posY, gi_RB_SpltWidth1, gi_SpltHeight1 * 2, true);
			// L.N 부분 사각형
			DXF_Outdoor(posX + gi_RB_SpltWidth1, posY, gi_RB_SpltWidth1, gi_SpltHeight1, true);

			DXF_MLTEXT_COLOR("L.N", g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, 4);
			DXF_MLTEXT("Address", g_fntX, g_Brush, posX + gi_RB_SpltWidth1 + gi_offsetX, posY + gi_offsetY, true);


			string name = dRow_D_SA_Node["Node_Uname"].ToString();
			// The short name is Node_Kind plus the last character of Node_Uname, for example "SA"
			// + "3" from "Signal Amplifier3" gives "SA3". Node_Uname must therefore be non-empty,
			// or Substring throws.
			string sName = dRow_D_SA_Node["Node_Kind"].ToString() + name.Substring(name.Length - 1, 1);

			dView_D_VRF_Address.RowFilter = string.Format("Name={0}", Utils.StringAdd(sName));
			// The address column shows "-" when the VRF address view has no row with that name.
			string sAddr = dView_D_VRF_Address.Count == 0 ? "-" : dView_D_VRF_Address[0]["Address1"].ToString();

			DXF_MLTEXT(sAddr, g_fntX, g_Brush, posX + gi_RB_SpltWidth1 * 2 + gi_offsetX, posY + gi_offsetY, true);

			DXF_MLTEXT(sName, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
			// When the Brand preference converts to 0, the label comes from Node_Name_F; any other
			// value uses Node_Name_G.
			string s1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0 ? dRow_D_SA_Node["Node_Name_F"].ToString() : dRow_D_SA_Node["Node_Name_G"].ToString();
			DXF_MLTEXT(s1, g_fntX, g_Brush, posX + gi_RB_SpltWidth1 + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
			string sNodeKind = dRow_D_SA_Node["Node_Kind"].ToString().Trim();

			string s;
			// CtrlId2ImageIndex returns both the icon index into imageCtrl and the red label text,
			// through s.
			int iImageIndex = CtrlId2ImageIndex(sNodeKind, out s);
			DXF_MLTEXT(s, g_fntX, g_RedBrush, posX + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);
			_g.DrawImage(imageCtrl.Images[iImageIndex], posX + gi_RB_SpltWidth1 * 2 + gi_offsetX + 4, posY + gi_SpltHeight1 * 2 + 1, gi_RB_SpltWidth1 - 4 - 2, gi_SpltHeight1 - 2);

			int fromX, fromY, toX, toY;
			if (sNodeKind == "mdbs" || sNodeKind == "bach" || sNodeKind == "knx")
			{
				DXF_MLTEXT("Connector", g_fntX, g_Brush, posX + gi_RB_SpltWidth1, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);

				fromX = posX + gi_RB_SpltWidth1 + gi_offsetX + 12;
				toX = fromX + gi_TrnsX;
				fromY = posY + gi_SpltHeight1 * 3;
				toY = fromY + (gi_SpltHeight1 / 2);

				DXF_WideLine(fromX, fromY, toX, toY, 6, 3, false);
				fromX = toX;
				toX += gi_RB_SpltWidth1 / 2;
				fromY = toY;
				DXF_WideLine(fromX, fromY, toX, toY, 6, 3, false);
				DXF_MLTEXT("To BMS", g_fntX, g_BlackBrush, toX + 2, toY - 6, true);
			}

			// A negative iStart means only the block is wanted, with no piping.
			if (iStart < 0) return;

			/*
			 * 실외기에서 나온 배관 그림 
			 */
			if (iFileNo == 51 || iFileNo == 53)
			{
				// A block that is not the "from" end drops its diagonal 12 units lower, which
				// keeps the two runs apart.
				int iAddED = bFrom ? 0 : 12;

				// A lineX of 0 marks the first block of a run. Its piping starts at the outdoor or
				// NC bottom corner, goes diagonally down, runs pi_OutdoorNos spacings minus 36
				// across, then angles back up.
				if (lineX == 0)
				{
					if (ps_Node_Uname == "Outdoor")
					{
						fromX = gi_OutDrBiasX + gi_TrnsX + 36;
						if (gb_Serial) fromX -= 36;
						fromY = gi_OutDrBiasY + gi_OutdrHeight;
					}
					else
					{
						fromX = gi_NC_BiasX + gi_NC_Width - 20;
						fromY = gi_Draw_PosY_Max + gi_NC_BiasY + gi_NC_Height;
					}

					toX = fromX + gi_OutTrnsSAangleX;
					toY = fromY + gi_OutTrnsSAangleY + iAddED;

					DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

					fromX = toX;
					fromY = toY;
					toX = fromX + gi_IndrBitwn_X * pi_OutdoorNos - 36;
					toY = fromY;
					DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

					fromX = toX;
					fromY = toY;
					toX = fromX + gi_OutTrnsRBangleX;
					toY = fromY - (gi_OutTrnsSAangleY) + (bFrom ? 12 : 0);

					DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

					// After the lead-in, fromX is reset relative to posX so that the shared
					// segment below starts one indoor spacing to the left of this block.
					fromX = posX - gi_IndrBitwn_X + gi_OutTrnsRBangleX;
					toX = fromX + gi_OutTrnsRBangleX;
				}


				else if (ps_Node_Uname == "Outdoor")
				{
					if (gb_Serial)
					{
						// When iStart is 0, the run begins at the outdoor transfer column;
						// otherwise it begins from the previous indoor column.
						fromX = iStart == 0 ? gi_OutDrBiasX + gi_TrnsX : posX - gi_IndrBitwn_X + gi_OutTrnsRBangleX;
					}
					else
						fromX = iStart == 0 ? gi_OutDrBiasX + gi_TrnsX : posX - gi_IndrBitwn_X + gi_OutTrnsRBangleX;


					toX = fromX + (iStart == 0 ? gi_OutTrnsSAangleX : gi_OutTrnsRBangleX);
				}
				else
				{
					fromX = iStart == 0 ? gi_NC_BiasX + gi_NC_Width - 20 : posX - gi_IndrBitwn_X + gi_OutTrnsRBangleX;
					toX = fromX + (iStart == 0 ? gi_OutTrnsSAangleX : gi_OutTrnsRBangleX);
				}
				fromY = lineY;
				toY = fromY + gi_OutTrnsSAangleY + iAddED;

				DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

				// A negative end point is pulled back to the outdoor transfer column before the
				// horizontal segment is drawn.
				if (toX < 0)
					toX = gi_OutDrBiasX + gi_TrnsX;

				fromX = toX;
				fromY = toY;
				toX = posX;
				toY = fromY;
				DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

				fromX = toX;
				fromY = toY;
				toX = fromX + gi_OutTrnsRBangleX;
				toY = lineY;
				DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

				#region 실내기에서 실외기로 연결된 선 Output > 현장설치 정보에서

				string sTextFrom, sTextTo;
				// This gets the previous outdoor name; when it is empty, no onward lead or label
				// is drawn.
				getPrevNextOutdoor(Convert.ToInt32(gs_OutdrIdx), out sTextFrom, out sTextTo, ps_Node_Uname);
				SizeF sizef;
				sizef = new SizeF();

				sizef = _g.MeasureString(sTextFrom, g_fntX);

				if (sTextFrom != string.Empty)
				{
					if (bFrom)
					{
						fromX = toX;
						fromY = lineY;
						toX = fromX + gi_OutTrnsRBangleX;
						toY = fromY + gi_OutTrnsSAangleY;
						DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

						fromX = toX;
						fromY = toY;
						toX = fromX + gi_SA_OutTrnsX + 40;
						toY = fromY;
						DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);

						// This branch applies only to the last block in the run, where iStart has
						// reached iEnd - 1.
						if (iStart >= iEnd - 1)
						{
							if (lineX == 0)
							{
								// The label is right-aligned before the end of the run, using the
								// measured text width.
								DXF_MLTEXT_COLOR("To " + sTextFrom, g_fntX, g_Brush, toX - gi_OutTrnsRBangleX - (int)sizef.Width, fromY + gi_offsetY, 7);
							}
							if (bTerm)
							{
								fromX = toX;
								fromY = toY;
								toX = fromX;
								// For a non-first block, a vertical rise of 120 (Outdoor) or 100
								// (NC) is drawn and then labelled. gb_PrevOutdoor records that the
								// previous-unit lead has been drawn.
								if (lineX > 0)
								{
									if (ps_Node_Uname == "Outdoor")
									{
										toY = fromY - 120;
										DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);
										fromX = toX - (int)sizef.Width;
										fromY = toY - 16;
									}
									else
									{
										toY = fromY - 100;
										DXF_WideLine(fromX, fromY, toX, toY, 5, 3, false);
										fromX = toX + 4;
										fromY = toY;
									}
									DXF_MLTEXT_COLOR("To " + sTextFrom, g_fntX, g_Brush, fromX, fromY, 7);

									gb_PrevOutdoor = true;
								}
							}



						}
					}
				}
				#endregion
			}

			/*
			 *  실외기(RC배관 결정용) 출력배관 2
			 */
			if (iFileNo == 52 || iFileNo == 53) // 실외기 ↔ RC Output Ass'y결정을 위한 출력배관 : 52=Main Piping, 53=Main +##(RC Output)
			{
				// Draws the output pipe as a vertical segment gi_PW_RbHeight long, starting
				// gi_PW_RbBiasY above the block and gi_PW_BiasX to its right.
				fromX = posX + gi_PW_BiasX;
				fromY = posY - gi_PW_RbBiasY;
				toX = fromX;
				toY = fromY + gi_PW_RbHeight;
				DXF_WideLine(fromX, fromY, toX, toY, 4, 3, true);

			}
		}

		#endregion

		/// <summary>
		/// Reads the PSK outdoor and indoor indexes and indoor names for the current series and
		/// outdoor from the database. The lists are copied into the result only when at least one
		/// indoor index came back; otherwise the result keeps empty lists and the four -1
		/// constructor values.
		/// </summary>
		private PskInfo getPskInfo()
		{
			List<int> pskSum_outdoor_Index = new List<int>();
			List<int> pskSum_indoor_Index = new List<int>();
			List<string> pskSum_indoor_Name = new List<string>();


			STC_GLB.mgo_Dba.Get_PskInfo_DB(Utils._Series, this.gs_OutdrIdx, out pskSum_outdoor_Index, out pskSum_indoor_Index, out pskSum_indoor_Name);
			PskInfo pskInfo = new PskInfo(new List<int>(), new List<int>(), new List<string>(), -1, -1, -1, -1);
			if (pskSum_indoor_Index.Count > 0)
			{
				pskInfo.outdoor_Index = pskSum_outdoor_Index;
				pskInfo.indoor_Index = pskSum_indoor_Index;
				pskInfo.indoor_Name = pskSum_indoor_Name;
			}
			return pskInfo;
		}

		//그림 그리지 못한 psk 출력정보 출력.
		private void draw_Psk2Outdoor(string ps_indoor_Name)
		{
			// Places the PSK box to the right of three outdoor slots and two SA slots in the
			// panel, each padded by 5, plus a further 30.
			int startX = gi_PanelOutdrX + 5 + (gi_OutrBitwnX + 5) * 3 + (gi_SA_Width + 5) * 2 + 30;
			int startY = gi_PanelOutdrY + 130;
			int sizeX = 35;
			int sizeY = 15;
			// The icon anchor is stored at the bottom-centre of the box and becomes the end point
			// of the transmission line drawn at the end of this method.
			gc_pskInfo.posX_PskIcon = startX + sizeX / 2;
			gc_pskInfo.posY_PskIcon = startY + sizeY;
			DXF_Rectangle(Orangepen[1], startX, startY, sizeX, sizeY, false);
			startX += 6;
			startY += 3;
			DXF_MLTEXT("PSK", g_fntX, g_BlackBrush, startX, startY, true);
			startX += sizeX - 4;
			DXF_WideLine(startX, startY + 5, startX + 30, startY + 5, 3, 2, false);
			startX += 30;

			// Output media is a bit set. IrLAN draws a circle outline, and 485 or LAN draws a
			// filled dot, so both marks can appear together.
			if ((Utils._Output_Media & (int)Utils.E_PSK_OUTPUT.PSK_IrLAN) != 0)
			{
				int rr = 5;
				DXF_Circle(Redepen[2], startX + 7, startY + 4, rr, 1, 3, false);
			}
			if ((Utils._Output_Media & (int)Utils.E_PSK_OUTPUT.PSK_485) != 0 || (Utils._Output_Media & (int)Utils.E_PSK_OUTPUT.PSK_LAN) != 0)
			{
				_g.FillEllipse(g_RedBrush, startX, startY, 10, 10);
			}

			startX += 15;
			DXF_MLTEXT(string.Format("to RC connection of {0}", ps_indoor_Name), g_fntX, g_BlackBrush, startX, startY, true);
			// posX_MasterOutdoor and posY_MasterOutdoor in gc_pskInfo must already hold the master
			// unit position when this runs.
			draw_MasterOutdoor_Psk_transmission(
				gc_pskInfo.posX_MasterOutdoor, gc_pskInfo.posY_MasterOutdoor,
				gc_pskInfo.posX_PskIcon, gc_pskInfo.posY_PskIcon);

		}

		/// <summary>
		/// Draws an elbow in three segments: down 18 (and 2 right), across to 2 short of the end,
		/// then to the end. For example, start (100,50) and end (300,200) give
		/// (100,50)→(102,68)→(298,68)→(300,200).
		/// </summary>
		public void draw_MasterOutdoor_Psk_transmission(int pi_posX_start, int pi_posY_start, int pi_posX_end, int pi_posY_end)
		{
			int startX = 0;
			int startY = 0;
			int endX = 0;
			int endY = 0;
			startX = pi_posX_start;
			startY = pi_posY_start;
			endX = pi_posX_start + 2;
			endY = pi_posY_start + 18;
			DXF_WideLine(startX, startY, endX, endY, 9, 1, false);
			startX = endX;
			startY = endY;
			endX = pi_posX_end - 2;
			DXF_WideLine(startX, startY, endX, endY, 9, 1, false);
			startX = endX;
			startY = endY;
			endX = pi_posX_end;
			endY = pi_posY_end;
			DXF_WideLine(startX, startY, endX, endY, 9, 1, false);

		}

		/**
		 *  Sort 유형을 입력 받아서, SA_Node와 SA_Info DataView를 리턴함.
		 *  
		 *  @param ps_SA_Node_sort
		 *  @param pd_dtViw_SA_Node
		 *  @param pd_dtviw_SA_Info
		 */
		#region SA_Node, SA_Info에 대한 DataView 가져오기.
		public void get_SA_data_view(string ps_SA_Node_sort, out DataView pd_dtViw_SA_Node, out DataView pd_dtviw_SA_Info, out string ps_VRF_Index)
		{
			// On any early return the outputs stay null, null and "".
			pd_dtViw_SA_Node = null;
			pd_dtviw_SA_Info = null;
			ps_VRF_Index = "";
			//시리즈, VRF_Index 추출
			DataView dtVw_VRF_Node = new DataView(Utils._dstVRFNode.Tables[0]);
			dtVw_VRF_Node.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor' AND Outdr_Index=" + this.gs_OutdrIdx;
			// When no outdoor row matches in the VRF node table, VRF index "1" is used.
			string vrf = "1";

			if (dtVw_VRF_Node.Count > 0)
				vrf = dtVw_VRF_Node[0]["VRF_Index"].ToString();
			// Node 테이블
			DataView dtViw_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);

			// The filter is applied only when the SA node table has rows; an empty table passes
			// through unfiltered.
			if (dtViw_SA_Node.Count > 0)
			{
				dtViw_SA_Node.RowFilter = "VRF_Index=" + vrf
					 + " AND Series='" + Utils._Series.ToString() + "' AND Outdr_Index=" + this.gs_OutdrIdx + " AND Node_Kind='Indoor' AND  CntrllrID=5";
				dtViw_SA_Node.Sort = ps_SA_Node_sort;
				if (dtViw_SA_Node.Count == 0)
				{
					return;
				}
			}
			// Info 테이블
			DataView dtViw_SA_Info = new DataView(this.wd_SA_Info);

			if (dtViw_SA_Info.Count > 0)
			{
				// When the node view is empty, the info view cannot be keyed by segment, so the
				// method returns with null outputs.
				if (dtViw_SA_Node.Count == 0) return;
				// The info rows are limited to the SA_Segment of the first node row, in sort
				// order, for the same VRF and series.
				dtViw_SA_Info.RowFilter = "VRF_Index=" + vrf
				+ " AND SA_Segment=" + dtViw_SA_Node[0]["SA_Segment"].ToString()
				+ " AND Series='" + Utils._Series.ToString() + "' AND CntrllrID=5";
				dtViw_SA_Info.Sort = "SA_Segment, SA_Divide";
			}

			pd_dtViw_SA_Node = dtViw_SA_Node;
			pd_dtviw_SA_Info = dtViw_SA_Info;
			ps_VRF_Index = vrf;
		}
		#endregion

	}
}
