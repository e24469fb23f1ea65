/*
 * Draws parts of a wiring diagram: a network convertor box with its address, names, terminal
 * labels and remote-controller boxes, the transmission lines that link convertors and indoors, and
 * a full page of CRC outdoors with their indoors, branch boxes and rating labels. All shapes and
 * text go through the class's DXF_ helpers, and every routine that draws a lower line raises the
 * shared gi_Draw_PosY_Max so it keeps the lowest y drawn. Database reads are wrapped in
 * CM.ChangeConnectMDB(0) and then CM.ChangeConnectMDB(1), so each lookup runs on connection 0 and
 * later code is back on connection 1. Draw_CRCOutDoor_FM resets gi_Draw_PosY_Max and gi_DXF_Differ
 * before its outdoor loop, and draw_NetworkConvertorFM places its box relative to indoor positions
 * that the caller has already laid out.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Inst_Output.Modure
{
	public partial class DrawWiringNew
	{
		/// <summary>
		/// Draws the convertor for row pi_idx next to the last indoor in indoorPosList, wires it to
		/// that indoor and draws up to two RC boxes below it; returns the box's top-left corner as
		/// {boxX, boxY}. indoorPosList must not be empty, since the last entry is always read.
		/// </summary>
		public int[] draw_NetworkConvertorFM(DataView wdtViewVRF_Node, int pi_idx, IList<int[]> indoorPosList)
		{
			List<string> addressList = new List<string>();
			int netConvIdx = int.Parse(wdtViewVRF_Node[pi_idx]["NetConv_Index"].ToString());
			// Reads the addresses for this convertor index, using the V2 series name and the kind
			// argument 4; only the first one is printed, and an empty list prints an empty string.
			this.get_AddressList(Inst_Output.enm_Series.V2.ToString(), netConvIdx.ToString(), 4, out addressList);
			string ncAddress;
			if (addressList.Count > 0)
			{
				ncAddress = addressList[0];
			}
			else
			{
				ncAddress = "";
			}
			string outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			int boxX;
			int boxY;
			// When the list does not hold exactly six positions, the box sits one indoor pitch
			// right of the last indoor on the same row, e.g. last indoor at (300, 100) with
			// gi_IndrBitwn_X 80 gives (380, 100). With six positions the row counts as full, so
			// the box moves under it at the first indoor's x, one row pitch lower.
			if (indoorPosList.Count != 6)
			{
				int nextX = indoorPosList[indoorPosList.Count - 1][0] + this.gi_IndrBitwn_X;
				boxY = indoorPosList[indoorPosList.Count - 1][1];
				boxX = nextX;
			}
			else
			{
				boxX = indoorPosList[0][0];
				boxY = indoorPosList[indoorPosList.Count - 1][1] + this.gi_IndrBitwn_Y;
			}
			// The corner is copied here because draw_Controller_FM needs it later, after several
			// drawing calls.
			int num5 = boxX;
			int num6 = boxY;
			this.DXF_NetConv(netConvIdx, boxX, boxY, this.gi_NC_Width, this.gi_NC_Height, outdr_UName, 1, 7);
			if (boxY + this.gi_NC_Height > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = boxY + this.gi_NC_Height;
			}
			bool pb_FirstFlag = false;
			// The first four cells stack full-width rows of height gi_SpltHeight1, and the next
			// four split the top and bottom rows into columns gi_NC_SpltWidth1 wide. The labels
			// below are placed in those cells.
			this.DXF_Indoor(boxX, boxY, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 2, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 3, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX + this.gi_NC_SpltWidth1, boxY, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 3, this.gi_NC_SpltWidth1 * 2, this.gi_SpltHeight1, pb_FirstFlag);
			// Top row: "L.N", "Address" and the address value in three columns. The second and
			// third rows hold the outdoor name and the convertor name. The bottom row holds
			// terminal labels in colours 3 and 5.
			this.DXF_MLTEXT("L.N", this.g_fntX, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 + this.gi_offsetX, boxY + this.gi_offsetY, true);
			this.DXF_MLTEXT(ncAddress.ToString(), this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, boxY + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString().ToString(), this.g_fntX, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Convertor_Name"].ToString().ToString(), this.g_fntX, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
			this.DXF_MLTEXT_COLOR("K1, K2, K3", this.g_fnt7, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 3);
			this.DXF_MLTEXT_COLOR("Y1, Y2, Y3", this.g_fnt7, this.g_Brush, boxX + this.gi_NC_SpltWidth1 + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 3);
			int mark1Width = (int)this._g.MeasureString("*1", this.g_fntX).Width;
			int mark2Width = (int)this._g.MeasureString("*2", this.g_fntX).Width;
			this.DXF_MLTEXT_COLOR("X1, X2", this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 5);
			this.draw_Controller_FM(num5, num6);
			int lineX2;
			int lineY1;
			int lineX1;
			int lineY2;
			// Same-row case: the line leaves the last indoor diagonally down, runs right to just
			// before the box, then rises diagonally by gi_Indr_TrnsY. Wrapped case: it runs to the
			// page edge gi_PW_TotalVerX, restarts at x 0 on the box's row and ends at the box's
			// bottom edge.
			if (indoorPosList.Count != 6)
			{
				lineX1 = indoorPosList[indoorPosList.Count - 1][0] + this.gi_RC_TrnsX;
				lineY1 = indoorPosList[indoorPosList.Count - 1][1] + this.gi_Indr_Height;
				lineX2 = lineX1 + this.gi_Indr_TrnsX;
				lineY2 = lineY1 + this.gi_Indr_TrnsY;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = boxX + this.gi_NC_TrnsX / 4 - this.gi_Indr_TrnsX - 2;
				lineY2 = lineY1;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
				if (lineY2 > this.gi_Draw_PosY_Max)
				{
					this.gi_Draw_PosY_Max = lineY2;
				}
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = boxX + this.gi_NC_TrnsX / 4 - 2;
				lineY2 = lineY1 - this.gi_Indr_TrnsY;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
			}
			else
			{
				lineX1 = indoorPosList[5][0] + this.gi_RC_TrnsX;
				lineY1 = indoorPosList[5][1] + this.gi_Indr_Height;
				lineX2 = lineX1 + this.gi_Indr_TrnsX;
				lineY2 = lineY1 + this.gi_Indr_TrnsY;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = this.gi_PW_TotalVerX;
				lineY2 = lineY1;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
				if (lineY2 > this.gi_Draw_PosY_Max)
				{
					this.gi_Draw_PosY_Max = lineY2;
				}
				lineX1 = 0;
				lineY1 = boxY + this.gi_Indr_Height + this.gi_Indr_TrnsY;
				lineX2 = boxX + this.gi_NC_TrnsX / 4 - this.gi_Indr_TrnsX - 2;
				lineY2 = lineY1;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = boxX + this.gi_NC_TrnsX / 4 - 2;
				lineY2 = boxY + this.gi_NC_Height;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
			}
			int rcType = 0;
			int rcLineNos = 0;
			// The network rows for this convertor are read on connection 0, and the connection
			// goes back to 1 at once.
			this.CM.ChangeConnectMDB(0);
			DataTable networkTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Network(Utils._Series, netConvIdx.ToString());
			this.CM.ChangeConnectMDB(1);
			List<int> rcTypeList = new List<int>();
			// Collects at most two distinct RC types, taking RC1 before RC2 in each row. A type
			// already in the list is set to 0, which means no type, so it is skipped. Example:
			// rows (5,7) and (5,9) give [5,7], and the loop breaks as soon as the list holds two,
			// so 9 is never reached.
			if (networkTable.Rows.Count > 0)
			{
				for (int i = 0; i < networkTable.Rows.Count; i++)
				{
					int rc1Type = int.Parse(networkTable.Rows[i]["RC1_Type"].ToString());
					int rc2Type = int.Parse(networkTable.Rows[i]["RC2_Type"].ToString());
					if (rcTypeList.Count > 0)
					{
						for (int j = 0; j < rcTypeList.Count; j++)
						{
							if (rc1Type == rcTypeList[j])
							{
								rc1Type = 0;
							}
							if (rc2Type == rcTypeList[j])
							{
								rc2Type = 0;
							}
						}
					}
					if (rc1Type != 0)
					{
						DataTable rc1TypeName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(rc1Type);
						rcTypeList.Add(rc1Type);
						// rcLineNos keeps the line count of the last type added. Later, a value of 2
						// shifts the controller boxes left by one split width.
						rcLineNos = int.Parse(rc1TypeName.Rows[0]["LineNos"].ToString());
					}
					if (rcTypeList.Count >= 2)
					{
						break;
					}
					if (rc2Type != 0)
					{
						DataTable rc2TypeName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(rc2Type);
						rcTypeList.Add(rc2Type);
						rcLineNos = int.Parse(rc2TypeName.Rows[0]["LineNos"].ToString());
					}
					if (rcTypeList.Count >= 2)
					{
						break;
					}
				}
			}
			// Nothing is drawn when no type was collected. Each type gets a box gi_TrnsX below the
			// convertor, pitched gi_RC_Width + 2 apart, labelled "RC" and, at half height, with
			// its type number.
			if (rcLineNos != 0 && rcTypeList.Count > 0)
			{
				int rcTypeLineNos;
				for (int k = 0; k < rcTypeList.Count; k++)
				{
					if (rcLineNos == 2)
					{
						lineX1 = boxX + this.gi_LnBiasX + this.gi_Indr_TrnsX + k * (this.gi_RC_Width + 2);
					}
					else
					{
						lineX1 = boxX + this.gi_NC_SpltWidth1 + this.gi_LnBiasX + this.gi_Indr_TrnsX + k * (this.gi_RC_Width + 2);
					}
					lineY1 = boxY + this.gi_NC_Height + this.gi_TrnsX;
					this.DXF_Rectangle(this.Bluepen[0], lineX1, lineY1, this.gi_RC_Width, this.gi_RC_Height, false);
					string rcText = "RC";
					this.DXF_MLTEXT(rcText, this.g_fntX, this.g_Brush, lineX1 + 3, lineY1 + 1, true);
					rcType = rcTypeList[k];
					rcText = rcType.ToString();
					int halfHeight = this.gi_RC_Height / 2;
					this.DXF_MLTEXT(rcText, this.g_fntX, this.g_Brush, lineX1 + 3, lineY1 + halfHeight, true);
					// Only the first RC box gets a feed line, and only if its type has a positive
					// LineNos in Get_M_RCType (no row counts as 0). The line drops from the
					// convertor's bottom to the RC box's mid-height, then runs right by
					// gi_RC_Indr_OffsetX minus gi_RC_TrnsX.
					if (k == 0)
					{
						DataTable rcTypeTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rcType);
						rcTypeLineNos = ((rcTypeTable.Rows.Count > 0) ? ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rcTypeTable.Rows[0]["LineNos"].ToString()) : 0);
						if (rcTypeLineNos > 0)
						{
							// lineX1 is reused for the line's end point, which is harmless because
							// the next pass computes lineX1 again from k.
							int rcLineX = lineX1 - this.gi_Indr_TrnsX;
							lineY1 = boxY + this.gi_NC_Height;
							lineX2 = rcLineX;
							lineY2 = lineY1 + this.gi_TrnsX + this.gi_RC_Height / 2;
							this.DXF_WideLine(rcLineX, lineY1, lineX2, lineY2, 3, 1, false);
							lineX1 = lineX2;
							lineY1 = lineY2;
							lineX2 = lineX1 + (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX);
							lineY2 = lineY1;
							this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
							if (lineY2 > this.gi_Draw_PosY_Max)
							{
								this.gi_Draw_PosY_Max = lineY2;
							}
						}
					}
				}
			}
			// Callers get the box corner, not the lowest y, which they read from gi_Draw_PosY_Max.
			return new int[]
			{
				boxX,
				boxY
			};
		}

		/// <summary>
		/// Returns the RC1_Type value that occurs in the most indoor rows of the series, counted by
		/// a filter per distinct value. Because the test is &gt;=, a tie goes to the value that
		/// comes later in the distinct list: with counts 3→4 and 5→4, in that order, 5 wins. An
		/// empty table returns 0.
		/// </summary>
		private int getMostRC1Type(string series)
		{
			this.CM.ChangeConnectMDB(0);
			DataTable indoorMltTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(series, false, "");
			this.CM.ChangeConnectMDB(1);
			int result = 0;
			int maxCount = 0;
			foreach (DataRow rc1TypeRow in indoorMltTable.DefaultView.ToTable(true, new string[]
			{
				"RC1_Type"
			}).Select())
			{
				int length = indoorMltTable.Select(string.Format("RC1_Type='{0}'", rc1TypeRow[0])).Length;
				if (length >= maxCount)
				{
					result = int.Parse(rc1TypeRow[0].ToString());
					maxCount = length;
				}
			}
			return result;
		}

		/// <summary>
		/// Draws the transmission line between convertors in width 5, style 3. It runs right, rises
		/// by gi_RB_TrnsY and drops back over two gi_RB_angleX steps, making a small peak, and then
		/// continues to the page edge gi_PW_TotalVerX.
		/// </summary>
		public void draw_NetConv_NetConv_transmission_SN()
		{
			int lineX1 = 0;
			int lineY1 = 0;
			int lineX2 = 0;
			int lineY2 = 0;
			lineX1 = this.gi_NC_BiasX - 20;
			lineY1 = this.gi_NC_BiasY + this.gi_NC_Height + this.gi_RB_TrnsY;
			lineX2 = lineX1 + this.gi_NC_BiasX + this.gi_NC_TrnsX - this.gi_RB_angleX;
			lineY2 = lineY1;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = lineX1 + this.gi_RB_angleX;
			lineY2 = lineY1 - this.gi_RB_TrnsY;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = lineX1 + this.gi_RB_angleX;
			lineY2 = lineY1 + this.gi_RB_TrnsY;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = this.gi_PW_TotalVerX;
			lineY2 = lineY1;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
			if (lineY2 > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = lineY2;
			}
			SizeF sizeF = default(SizeF);
			string nextOutdoor = this.GetNextOutdoor();
			sizeF = this._g.MeasureString(nextOutdoor, this.g_fntX);
			// The next-outdoor text is right-aligned to the page edge, since its x is the edge
			// minus the measured width, and it sits one text height below the line.
			lineX1 = this.gi_PW_TotalVerX - (int)sizeF.Width;
			lineY1 += (int)sizeF.Height;
			this.DXF_MLTEXT(nextOutdoor, this.g_fntX, this.g_Brush, lineX1, lineY1, true);
		}

		/// <summary>
		/// Routes the line from the convertor's bottom to the indoor row in four segments. It goes
		/// diagonally down-left for 25 units, straight down to gi_RB_angleY below the indoor row,
		/// left to just short of the outdoor's RC x, then diagonally up. It ends at (gi_OutDrBiasX
		/// + gi_RC_TrnsX, gi_Indr_BiasY + gi_Indr_Height).
		/// </summary>
		public void draw_NetConv_Indoor_transmission_SN()
		{
			int lineX1 = 0;
			int lineY1 = 0;
			int lineX2 = 0;
			int lineY2 = 0;
			lineX1 = this.gi_NC_TrnsX;
			lineY1 = this.gi_NC_BiasY + this.gi_NC_Height;
			lineX2 = lineX1 - this.gi_OutTrnsRBangleX;
			lineY2 = lineY1 + 25;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = lineX1;
			lineY2 = this.gi_Indr_BiasY + this.gi_Indr_Height + this.gi_RB_angleY;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = this.gi_OutDrBiasX + this.gi_RC_TrnsX - this.gi_RB_angleX;
			lineY2 = lineY1;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
			if (lineY2 > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = lineY2;
			}
			lineX1 = lineX2;
			lineY1 = lineY2;
			lineX2 = lineX1 + this.gi_RB_angleX;
			lineY2 = lineY1 - this.gi_RB_angleY;
			this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
		}

		/// <summary>
		/// For ML, SN and FM it builds a combined key from the VRF index times 10000 plus the
		/// convertor index, e.g. "3" and "12" give "30012". Any other series returns gs_OutdrIdx
		/// unchanged. The convertor part is read from the gs_NetConv_Index field.
		/// </summary>
		public string set_gs_OutdrIdx(string ps_VRF_Index, string ps_NetConv_Index)
		{
			string outdrIdx = this.gs_OutdrIdx;
			string curSeries = Utils._Series;
			string mL = Inst_Output.enm_Series.ML.ToString();
			string sN = Inst_Output.enm_Series.SN.ToString();
			string fM = Inst_Output.enm_Series.FM.ToString();
			if (curSeries == mL || curSeries == sN || curSeries == fM)
			{
				string vrfIndex = ps_VRF_Index;
				string netConvIndex = this.gs_NetConv_Index;
				string text7 = Utils._Series;
				string fM2 = Inst_Output.enm_Series.FM.ToString();
				// Only FM turns empty indexes into "1". For ML and SN an empty string reaches
				// int.Parse and throws a FormatException.
				if (text7 == fM2)
				{
					if (vrfIndex == "")
					{
						vrfIndex = "1";
					}
					if (netConvIndex == "")
					{
						netConvIndex = "1";
					}
				}
				outdrIdx = (int.Parse(vrfIndex) * 10000 + int.Parse(netConvIndex)).ToString();
			}
			return outdrIdx;
		}

		/// <summary>
		/// Draws every outdoor of the FM series that has a CRC, with its indoors, RCs, branch boxes
		/// and feeder lines, then the legend. Outdoors without a CRC are skipped and take no
		/// vertical slot.
		/// </summary>
		public void Draw_CRCOutDoor_FM(Bitmap _bmp)
		{
			new Inst_Output.Lib.Modure.OfficeClass();
			this.gs_Series = Inst_Output.enm_Series.FM.ToString();
			this.make_List_bmp(out _bmp, 1, this.gs_VRF_Index, this.gs_NetConv_Index);
			DataView dataView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(this.gs_Series));
			this.CM.ChangeConnectMDB(0);
			DataTable excludedOptions = ClsSTC_GLB.STC_GLB.mgo_Dba.D_VRF_Excluded(this.gs_Series, "");
			// gi_CRC_Optn_ID takes the option id of the first excluded row, or -1 when there is
			// none.
			if (excludedOptions.Rows.Count > 0)
			{
				this.gi_CRC_Optn_ID = int.Parse(excludedOptions.Rows[0]["Optn_ID"].ToString());
			}
			else
			{
				this.gi_CRC_Optn_ID = -1;
			}
			this.CM.ChangeConnectMDB(1);
			this.gi_Draw_PosY_Max = 0;
			this.gi_DXF_Differ = 0;
			int crcOutdoorNo = 0;
			for (int i = 0; i < dataView.Count; i++)
			{
				this.CM.ChangeConnectMDB(0);
				// The indoor table is read again for each outdoor, on connection 0, before being
				// filtered below.
				DataTable indoorMltTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(this.gs_Series, false, "");
				this.CM.ChangeConnectMDB(1);
				string outdrIdxText = dataView[i]["Outdr_Index"].ToString();
				this.gi_OutdrIdx = int.Parse(outdrIdxText);
				bool withCrc = this.isWithCRCOutdoor(this.gs_Series, outdrIdxText);
				if (withCrc)
				{
					List<int[]> indoorPositions = new List<int[]>();
					DataView crcIndoors = new DataView(indoorMltTable);
					// Keeps only the indoors of this series and outdoor. The outdoor index is put
					// into the filter without quotes, as a number.
					crcIndoors.RowFilter = "Series='" + this.gs_Series + "' AND Outdr_Index=" + outdrIdxText.ToString();
					if (crcIndoors.Count > 0)
					{
						// Outdoor type and model come from row i, the outdoor being drawn.
						int outdrType = int.Parse(dataView[i]["OutDR_Type"].ToString());
						int outdoorModel = int.Parse(dataView[i]["OutDR_Model"].ToString());
						// The breaker text comes from the first spec row of the outdoor model. A
						// model with no spec row makes Rows[0] throw.
						string breakerText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(outdoorModel).Rows[0]["Breaker"].ToString();
						int outdoor_HrFlag_OutdrType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(outdrType.ToString());
						List<string> addressList = new List<string>();
						this.get_AddressList(Utils._Series.ToString(), outdrIdxText, 2, out addressList);
						// crcOutdoorNo is the index of this outdoor among the CRC outdoors only. It sets
						// the vertical slot, so non-CRC outdoors leave no gap.
						int[] outdoorPos = this.drawOutdoorFM(outdoor_HrFlag_OutdrType, int.Parse(this.gs_NetConv_Index), Convert.ToInt32(this.gs_OutdrIdx), crcOutdoorNo, dataView);
						this.makeIndoor_RC_Info_ML(crcIndoors);
						List<_IndrInfo[]> list3;
						// From its use below, each branch box array holds its top-left x and y at
						// [0] and [1], its port count at [2], the label anchor x and y at [3] and
						// [4], and at [5] a flag that picks which RCA value is added.
						List<int[]> branchBoxes = this.drawBranchboxFM(outdoorPos[0], outdoorPos[1], crcIndoors, withCrc, out list3);
						this.makeIndoor_RC_Info_ML(crcIndoors);
						// portTotal is the sum of ports over all branch boxes. It caps how many
						// indoors the loop below lays out.
						int portTotal = 0;
						int num8;
						for (int j = 0; j < branchBoxes.Count; j++)
						{
							num8 = branchBoxes[j][2];
							portTotal += num8;
						}
						this.makeIndoor_RC_Info_ML(crcIndoors);
						for (int k = 0; k < crcIndoors.Count; k++)
						{
							this.draw_Indoor_FM(outdoor_HrFlag_OutdrType, crcOutdoorNo, k, crcIndoors);
							int indrIndex = int.Parse(crcIndoors[k]["INDR_Index"].ToString());
							// Indoors fill a grid gi_IndrDrawMax wide: with 6 per row, k = 7 gives
							// column 1, row 1. The row's y starts at this outdoor's slot,
							// gi_OutrBitwnY times crcOutdoorNo.
							int gridCol = k % this.gi_IndrDrawMax;
							int gridRow = k / this.gi_IndrDrawMax;
							int indoorPosX = this.gi_Indr_BiasX + gridCol * this.gi_IndrBitwn_X;
							int indoorPosY = this.gi_OutDrBiasY + this.gi_OutrBitwnY * crcOutdoorNo + (this.gi_Indr_BiasY - this.gi_OutDrBiasY) + gridRow * this.gi_IndrBitwn_Y;
							indoorPositions.Add(new int[]
							{
								indoorPosX,
								indoorPosY
							});
							this.draw_RC(k, indoorPosX, indoorPosY);
							this.draw_RC_Transmission(k, indoorPosX, indoorPosY);
							// The loop stops one indoor past the total port count portTotal, so indoorPositions
							// holds at most portTotal + 1 positions. The branch loop below indexes indoorPositions
							// by the running indoorNo.
							if (k > portTotal)
							{
								break;
							}
						}
						this.CM.ChangeConnectMDB(1);
						// The RCA values for header codes 2 and 102 are read once per outdoor and
						// default to 0.0 when no header row exists.
						DataTable headerTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1.0, 2);
						double rcaCode2 = 0.0;
						if (headerTable.Rows.Count > 0)
						{
							rcaCode2 = double.Parse(headerTable.Rows[0]["RCA"].ToString());
						}
						headerTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1.0, 102);
						double rcaCode102 = 0.0;
						if (headerTable.Rows.Count > 0)
						{
							rcaCode102 = double.Parse(headerTable.Rows[0]["RCA"].ToString());
						}
						int indoorNo = 0;
						// Indoors are handed to branch boxes in order, portCount each. For each
						// port the indoor's MCA is added to mcaSum and a feeder is drawn. Port m
						// (0 to 2) starts at the box x plus m times gi_Indr_SpltWidth3, offset by
						// gi_TrnsX. A port with m of 3 or more draws no line but still adds MCA
						// and moves to the next indoor.
						for (int l = 0; l < branchBoxes.Count; l++)
						{
							int[] branchBox = branchBoxes[l];
							int portCount = branchBox[2];
							double mcaSum = 0.0;
							for (int m = 0; m < portCount; m++)
							{
								// The guard stops at indoorNo == indoorPositions.Count, so ports beyond the
								// recorded indoor positions are skipped.
								if (indoorPositions.Count > indoorNo)
								{
									DataTable indoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(crcIndoors[indoorNo]["INDR_Model"].ToString()));
									if (indoorSpec.Rows.Count > 0)
									{
										double indoorMca = double.Parse(indoorSpec.Rows[0]["MCA"].ToString());
										mcaSum += indoorMca;
									}
									int[] indoorPos = indoorPositions[indoorNo];
									// Indoors in the first grid row (indoorNo below
									// gi_IndrDrawMax) are reached directly. Port 0 drops straight
									// down, and ports 1 and 2 turn at 3/4 and 2/4 of the gap, so
									// parallel lines stay apart. With a 200 gap, /4*3 gives 150.
									if (m == 0)
									{
										if (indoorNo < this.gi_IndrDrawMax)
										{
											int lineX1 = branchBox[0] + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1;
											int lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
										else
										{
											int lineX1 = branchBox[0] + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1 + this.gi_TrnsX;
											int lineY2 = lineY1 + (indoorPositions[0][1] - branchBox[1]) / 4;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = this.gi_PW_TotalVerX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = 0;
											lineY1 = indoorPositions[0][1] + this.gi_Indr_Height + (indoorPos[1] - (indoorPositions[0][1] + this.gi_Indr_Height)) / 4;
											num8 = indoorPos[0] + this.gi_TrnsX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = lineX1;
											lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
									}
									else if (m == 1)
									{
										if (indoorNo < this.gi_IndrDrawMax)
										{
											int lineX1 = branchBox[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1 + this.gi_TrnsX;
											int lineY2 = branchBox[1] + (indoorPos[1] - branchBox[1]) / 4 * 3;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = indoorPos[0] + this.gi_TrnsX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = lineX1;
											lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
										else
										{
											int lineX1 = branchBox[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1 + this.gi_TrnsX;
											int lineY2 = branchBox[1] + (indoorPositions[0][1] - branchBox[1]) / 4 * 3;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = this.gi_PW_TotalVerX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = 0;
											lineY1 = indoorPositions[0][1] + this.gi_Indr_Height + (indoorPos[1] - (indoorPositions[0][1] + this.gi_Indr_Height)) / 4 * 2;
											num8 = indoorPos[0] + this.gi_TrnsX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = lineX1;
											lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
									}
									else if (m == 2)
									{
										if (indoorNo < this.gi_IndrDrawMax)
										{
											int lineX1 = branchBox[0] + this.gi_Indr_SpltWidth3 * 2 + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1 + this.gi_TrnsX;
											int lineY2 = branchBox[1] + (indoorPos[1] - branchBox[1]) / 4 * 2;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = indoorPos[0] + this.gi_TrnsX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = lineX1;
											lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
										else
										{
											int lineX1 = branchBox[0] + this.gi_Indr_SpltWidth3 * 2 + this.gi_TrnsX;
											int lineY1 = branchBox[1] + this.gi_Indr_Height;
											num8 = lineX1 + this.gi_TrnsX;
											int lineY2 = branchBox[1] + (indoorPositions[0][1] - branchBox[1]) / 4 * 2;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = this.gi_PW_TotalVerX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = 0;
											lineY1 = indoorPositions[0][1] + this.gi_Indr_Height + (indoorPos[1] - (indoorPositions[0][1] + this.gi_Indr_Height)) / 4 * 3;
											num8 = indoorPos[0] + this.gi_TrnsX;
											lineY2 = lineY1;
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
											lineX1 = num8;
											lineY1 = lineY2;
											num8 = lineX1;
											lineY2 = indoorPos[1];
											this.DXF_WideLine(lineX1, lineY1, num8, lineY2, 5, 3, true);
										}
									}
									indoorNo++;
								}
							}
							// A branch box with flag 0 adds the code-2 RCA, and any other flag
							// adds the code-102 RCA.
							if (branchBox[5] == 0)
							{
								mcaSum += rcaCode2;
							}
							else
							{
								mcaSum += rcaCode102;
							}
							// The label reads breaker/total amps, e.g. "20/3.5A". It is centred on
							// x [3], and its bottom edge sits at y [4].
							string ratingLabel = string.Format("{0}/{1}A", breakerText, mcaSum);
							SizeF sizeF = this._g.MeasureString(ratingLabel, this.g_fntX);
							this.DXF_MLTEXT_COLOR(ratingLabel, this.g_fntX, this.g_Brush, branchBox[3] - (int)sizeF.Width / 2, branchBox[4] - sizeF.Height, 4);
						}
					}
					crcOutdoorNo++;
				}
			}
			// The legend is drawn once, after the loop, using the gi_OutdrIdx of the last outdoor
			// read.
			this.draw_HeadLegend(false, this.gi_OutdrIdx);
		}
	}
}
