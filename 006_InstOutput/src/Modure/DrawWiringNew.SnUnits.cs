/*
 * Draws the SN-series parts of a wiring diagram through the class's DXF_* helpers. These parts are
 * outdoor and indoor unit boxes with power-feed lines and breaker/MCA labels, transmission runs
 * from each indoor unit to the outdoor unit and between neighbouring indoor units,
 * remote-controller (RC) boxes with their tap lines, and a network-converter block with its
 * controllers and RC types. Units sit on a grid: the draw index modulo gi_IndrDrawMax gives the
 * column and the quotient gives the row. gi_Draw_PosY_Max is shared state that grows to the lowest
 * y drawn so far, and draw_NetworkConvertor places its block below it, so it has to run after the
 * units and RCs are drawn. Database reads switch the connection with CM.ChangeConnectMDB(0) and
 * then switch it back.
 */
using ClosedXML.Excel;
using Inst_Output.CustomTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Inst_Output.Modure
{
	public partial class DrawWiringNew
	{
		/// <summary>
		/// Returns true at the first row of Utils._Dtb_Series whose Avlflg is "1" and whose Series
		/// equals ps_Series. It returns false when no row matches or the table is empty.
		/// </summary>
		private bool IsAbarableSeries(string ps_Series)
		{
			bool result = false;
			for (int i = 0; i < Utils._Dtb_Series.Rows.Count; i++)
			{
				if (Utils._Dtb_Series.Rows[i]["Avlflg"].ToString() == "1" && Utils._Dtb_Series.Rows[i]["Series"].ToString() == ps_Series)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Draws the transmission route from one indoor unit at (posX, posY) to the outdoor unit
		/// whose top is at OutdoorY. It then draws the link from the previous indoor unit's RC tap
		/// point to this unit's tap point, plus a numbered "＞" mark where the run wraps to another
		/// row.
		/// </summary>
		public void draw_Indoor_Outdoor_transmission_SN(int idx, int posX, int posY, int OutdoorY, int wi_DrawIndex, int IndoorCount, bool isDispIndoorPowerLine, int iFileNo)
		{
			int lineX1 = 0;
			int lineY1 = 0;
			int lineX2 = 0;
			int lineY2 = 0;
			// rowNo is the 1-based row number of this indoor unit. For example, with gi_IndrDrawMax
			// = 8, idx 9 gives row 2. It labels the row-continuation marks below.
			int rowNo = idx / this.gi_IndrDrawMax + 1;
			// When iFileNo is not 51, five chained segments are drawn, each starting where the
			// last ended. A diagonal runs from under the box to (posX, bottom + gi_RB_TrnsY), then
			// a horizontal goes left to posX - gi_OutTrnsRBangleX. A vertical drops to gi_RB_TrnsY
			// below the outdoor box, a horizontal runs back to posX, and a diagonal ends on the
			// outdoor bottom at posX + gi_TrnsX.
			if (iFileNo != 51)
			{
				lineX1 = posX + this.gi_RB_angleX;
				lineY1 = posY + this.gi_Indr_Height;
				lineX2 = lineX1 - this.gi_RB_angleX;
				lineY2 = lineY1 + this.gi_RB_TrnsY;
				// Every segment repeats the same style choice: arguments 5,3,false when the indoor
				// power line is shown, otherwise 4,3,true. A change to one branch has to be made
				// in all five pairs.
				if (isDispIndoorPowerLine)
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				}
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = posX - this.gi_OutTrnsRBangleX;
				lineY2 = lineY1;
				if (isDispIndoorPowerLine)
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				}
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = lineX1;
				lineY2 = OutdoorY + this.gi_OutdrHeight + this.gi_RB_TrnsY;
				if (isDispIndoorPowerLine)
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				}
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = posX;
				lineY2 = lineY1;
				if (isDispIndoorPowerLine)
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				}
				// The fourth segment is the lowest point of this route, so gi_Draw_PosY_Max is
				// raised to it. The network converter is later placed below this value.
				if (lineY2 > this.gi_Draw_PosY_Max)
				{
					this.gi_Draw_PosY_Max = lineY2;
				}
				lineX1 = lineX2;
				lineY1 = lineY2;
				lineX2 = posX + this.gi_TrnsX;
				lineY2 = OutdoorY + this.gi_OutdrHeight;
				if (isDispIndoorPowerLine)
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				}
			}
			// When iFileNo is 52, no unit-to-unit links or row marks are drawn.
			bool skipLinks = iFileNo == 52;
			if (!skipLinks)
			{
				// idx 0 is the first indoor unit and has no predecessor to link from.
				if (idx > 0)
				{
					SizeF sizeF;
					// With wi_DrawIndex 0, the unit starts a new row, so the link enters from the
					// left and is labelled with the previous row's number. Example: gi_IndrDrawMax
					// 8, idx 8 gives rowNo 2 and the label "＞1". This matches the "＞1" drawn at
					// the end of row 1 by idx 7 (rowNo 1, wi_DrawIndex 7).
					if (wi_DrawIndex == 0)
					{
						string ps_Text = "＞" + (rowNo - 1).ToString();
						sizeF = this._g.MeasureString(ps_Text, this.g_fntX);
						this.DXF_MLTEXT_COLOR(ps_Text, this.g_fntX, this.g_Brush, posX - 20, posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY, 7);
						if (posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY;
						}
						// A horizontal runs from the left of the column to gi_RB_angleX short of
						// the tap. A diagonal then rises to (posX + gi_RC_TrnsX, bottom of box),
						// the point where draw_RC_Transmission also starts.
						lineX1 = posX - this.gi_OutTrnsRBangleX;
						lineY1 = posY + this.gi_Indr_Height + this.gi_RB_angleX;
						lineX2 = posX + this.gi_RC_TrnsX - this.gi_RB_angleX;
						lineY2 = lineY1;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
						if (lineY2 > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = lineY2;
						}
						lineX1 = lineX2;
						lineY1 = lineY2;
						lineX2 = lineX1 + this.gi_RB_angleX;
						lineY2 = lineY1 - this.gi_RB_angleX;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
					}
					else
					{
						// Within a row, the link starts at the previous unit's tap point, one
						// gi_IndrBitwn_X to the left. It dips down by gi_RB_angleX, runs
						// horizontally and rises to this unit's tap point, forming a V-shaped
						// trough.
						lineX1 = posX - this.gi_IndrBitwn_X + this.gi_RC_TrnsX;
						lineY1 = posY + this.gi_Indr_Height;
						lineX2 = lineX1 + this.gi_RB_angleX;
						lineY2 = lineY1 + this.gi_RB_angleX;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
						lineX1 = lineX2;
						lineY1 = lineY2;
						lineX2 = posX + this.gi_RC_TrnsX - this.gi_RB_angleX;
						lineY2 = lineY1;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
						if (lineY2 > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = lineY2;
						}
						lineX1 = lineX2;
						lineY1 = lineY2;
						lineX2 = lineX1 + this.gi_RB_angleX;
						lineY2 = lineY1 - this.gi_RB_angleX;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
					}
					// The last column of a row with more units still to come. From this unit's tap
					// point the line drops diagonally, then runs horizontally to gi_PW_TotalVerX,
					// where "＞rowNo" is printed for the next row's mark to match.
					if (wi_DrawIndex + 1 >= this.gi_IndrDrawMax && idx + 1 < IndoorCount)
					{
						lineX1 = lineX2;
						lineY1 = lineY2;
						lineX2 = lineX1 + this.gi_RB_angleX;
						lineY2 = lineY1 + this.gi_RB_angleX;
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
						string ps_Text2 = "＞" + rowNo.ToString();
						sizeF = this._g.MeasureString(ps_Text2, this.g_fntX);
						this.DXF_MLTEXT_COLOR(ps_Text2, this.g_fntX, this.g_Brush, this.gi_PW_TotalVerX, lineY2 + this.gi_offsetY, 7);
						if (lineY2 + this.gi_offsetY > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = lineY2 + this.gi_offsetY;
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws one outdoor unit at grid slot pi_Draw_Index: address list, draw type, outdoor
		/// count and sizes first, then the body, then (unless iFileNo is 51) a power-feed line
		/// topped by a breaker/MCA label.
		/// </summary>
		public void draw_Outdoor_SN(int pi_Draw_Index, DataView wdtView_Outdoor, int pi_idx, int iFileNo)
		{
			string[] list;
			this.get_RbMCAs(out list);
			string outdrIdx = wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString();
			List<string> addressList = new List<string>();
			this.get_AddressList(Utils._Series.ToString(), outdrIdx, 1, out addressList);
			int rB_UnitCount = this.get_RB_UnitCount();
			string text2 = wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString();
			this.gs_OutdrIdx = outdrIdx;
			string outdoorModel = wdtView_Outdoor[pi_idx]["Outdr_Model"].ToString();
			this.set_drawTypePs_SN(wdtView_Outdoor[pi_idx]["Outdr_Model"].ToString());
			bool wb_DxfDshFlg = false;
			// Example: gi_IndrDrawMax 8 and pi_Draw_Index 10 give column 2 and row 1, so x =
			// gi_NC_BiasX + 2 * gi_IndrBitwn_X.
			int gridCol = pi_Draw_Index % this.gi_IndrDrawMax;
			int gridRow = pi_Draw_Index / this.gi_IndrDrawMax;
			int unitX = this.gi_NC_BiasX + gridCol * this.gi_IndrBitwn_X;
			int unitY = 0;
			// The row pitch is gi_RB_Bitwn_Y when get_RB_UnitCount reports any units, otherwise
			// gi_IndrBitwn_Y.
			unitY = ((rB_UnitCount > 0) ? (this.gi_OutDrBiasY + gridRow * this.gi_RB_Bitwn_Y) : (this.gi_OutDrBiasY + gridRow * this.gi_IndrBitwn_Y));
			this.gs_OutDR_Model = outdoorModel;
			// gi_OutdrNos is the row count of the outdoor spec table. It is set, together with
			// gs_OutDR_Model, before DXF_Size and the body are drawn.
			this.gi_OutdrNos = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorModel)).Rows.Count;
			this.DXF_Size();
			// pi_idx is passed twice: as pi_Outdr_idx it indexes the address list and the filtered
			// indoor view, and as pi_idx it selects the outdoor row.
			this.draw_Outdoor_Body_SN(pi_idx, unitX, unitY, wb_DxfDshFlg, addressList, wdtView_Outdoor, pi_idx);
			bool omitFeedLine = iFileNo == 51;
			if (!omitFeedLine)
			{
				// The feed line is vertical at gi_PW_BiasX into the box, running from
				// gi_PW_IndrBiasY/2 above the unit top down to the top.
				int lineX1 = unitX + this.gi_PW_BiasX;
				int lineY1 = unitY - this.gi_PW_IndrBiasY / 2;
				int lineX2 = lineX1;
				int lineY2 = unitY;
				this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
				// The multi spec is read on connection 0 and the connection is set back to 1.
				// int.Parse throws if gs_OutDR_Model is not numeric.
				this.CM.ChangeConnectMDB(0);
				DataTable mltSpecTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Spec(int.Parse(this.gs_OutDR_Model));
				this.CM.ChangeConnectMDB(1);
				DataView dataView = new DataView(mltSpecTable);
				if (dataView.Count > 0)
				{
					string breakerText = dataView[0]["Breaker"].ToString();
					SizeF sizeF = this._g.MeasureString(breakerText, this.g_fntX);
					string ps_Text = "";
					// The breaker text is included when the project's dsp_Breaker converts to 0,
					// and " ／ " plus MCA plus "A" is appended when dsp_MCA converts to 0. Example:
					// breaker "20" and MCA "15" give "20 ／ 15A". With only MCA shown, the text
					// starts with " ／ ".
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
					{
						ps_Text = breakerText;
					}
					string ps_Text2 = dataView[0]["MCA"].ToString() + eum_Amp.A.ToString();
					sizeF = this._g.MeasureString(ps_Text2, this.g_fntX);
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
					{
						ps_Text = ps_Text + " ／ " + ps_Text2;
					}
					// Only the final text is measured for placement: its height lifts the label so
					// it sits just above the top of the feed line.
					sizeF = this._g.MeasureString(ps_Text, this.g_fntX);
					int posX = lineX1;
					int posY = lineY1 - (int)sizeF.Height;
					this.DXF_MLTEXT_COLOR(ps_Text, this.g_fntX, this.g_Brush, posX, posY, 4);
				}
			}
		}

		/// <summary>
		/// Draws the outdoor box as three stacked rows of gi_SpltHeight1 with left cells of
		/// gi_OutSpltWidth1, plus a picture in the bottom row's third column. Row 1 holds
		/// terminals, "Address" and the address; row 2 holds the user name and model; row 3 holds
		/// the X and Y terminal labels.
		/// </summary>
		public void draw_Outdoor_Body_SN(int pi_Outdr_idx, int posX, int posY, bool wb_DxfDshFlg, List<string> ws_AddressList, DataView wdtView_Outdoor, int pi_idx)
		{
			string pictureFileName_OutdrMlt;
			pictureFileName_OutdrMlt = "";
			// The picture file name comes from connection 0, and the connection is then set back
			// to 1.
			this.CM.ChangeConnectMDB(0);
			pictureFileName_OutdrMlt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Pict_FileName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString());
			this.CM.ChangeConnectMDB(1);
			DataAccess_Class dataAccess_Class = new DataAccess_Class();
			int outdoorindex = int.Parse(wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString());
			// gs_OutdrIdx is overwritten here from the VRF and network-converter indices,
			// replacing the value draw_Outdoor_SN assigned.
			this.gs_OutdrIdx = this.set_gs_OutdrIdx(this.gs_VRF_Index, this.gs_NetConv_Index);
			this.DXF_Indoor(posX, posY, this.gi_OutdrWidth, this.gi_OutdrHeight, wb_DxfDshFlg);
			Pen pen = this.Greenpen[1];
			if (this.gi_drawType == 1)
			{
				Pen dashBluPen = this.dashBluPen;
			}
			this.DXF_Indoor(posX, posY, this.gi_OutdrWidth, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX, posY + this.gi_SpltHeight1, this.gi_OutdrWidth, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX, posY + this.gi_SpltHeight1 * 2, this.gi_OutdrWidth, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX, posY, this.gi_OutSpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX + this.gi_OutSpltWidth1, posY, this.gi_OutSpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX, posY + this.gi_SpltHeight1, this.gi_OutSpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(posX, posY + this.gi_SpltHeight1 * 2, this.gi_OutSpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			// The picture goes straight onto _g and not through a DXF_* helper. It is skipped when
			// no image is returned.
			Image outdoorPictureImage = this.CM.get_OutdoorPictureImage(pictureFileName_OutdrMlt);
			if (outdoorPictureImage != null)
			{
				this._g.DrawImage(outdoorPictureImage, posX + this.gi_OutSpltWidth1 * 2, posY + this.gi_SpltHeight1 * 2, this.gi_OutSpltWidth1, this.gi_SpltHeight1);
			}
			this.DXF_MLTEXT(this.gs_L1L2L3N, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 + this.gi_offsetX, posY + this.gi_offsetY, true);
			// An empty address list leaves the address cell blank. Otherwise pi_Outdr_idx must be
			// a valid index into the list.
			if (ws_AddressList.Count > 0)
			{
				this.DXF_MLTEXT(ws_AddressList[pi_Outdr_idx].ToString(), this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 * 2 + this.gi_offsetX, posY + this.gi_offsetY, true);
			}
			string outdrUName = wdtView_Outdoor[pi_idx]["Outdr_UName"].ToString();
			// DXF_Outdr_UnName runs even when the name is empty. The text itself is drawn only for
			// a non-empty name.
			this.DXF_Outdr_UnName(outdoorindex, outdrUName);
			if (outdrUName.Length > 0)
			{
				this._g.MeasureString(outdrUName, this.g_fntX);
				this.DXF_MLTEXT(outdrUName, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
				this.DXF_MLTEXT(outdrUName, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			}
			// The display model name depends on the Brand preference converted to an int.
			string modelName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
			if (modelName.Length > 0)
			{
				this._g.MeasureString(modelName, this.g_fntX);
				this.DXF_MLTEXT(modelName, this.g_fntX, this.g_Brush, posX + this.gi_OutSpltWidth1 + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			}
			string outdr_Index_SN = outdoorindex.ToString();
			this.CM.ChangeConnectMDB(0);
			// Indoor data is read on connection 0 and filtered to this series and outdoor index.
			// In the SN series, the Y-terminal label is the xY1Y2Y3 value of filtered row
			// pi_Outdr_idx, so that row must exist; other series use gs_Y1Y2Y3.
			DataTable indoorMltTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(this.gs_Series, false, "");
			this.CM.ChangeConnectMDB(1);
			string rowFilter = "Series='" + this.gs_Series + "' AND Outdr_Index=" + outdr_Index_SN.ToString();
			DataView dataView = new DataView(indoorMltTable);
			dataView.RowFilter = rowFilter;
			string terminalLabel = "";
			terminalLabel = this.gs_x1x2;
			SizeF sizeF = this._g.MeasureString(terminalLabel, this.g_fntX);
			this.DXF_MLTEXT(terminalLabel, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
			terminalLabel = "";
			terminalLabel = this.gs_Y1Y2Y3;
			if (Utils._Series == enm_Series.SN.ToString())
			{
				terminalLabel = dataView[pi_Outdr_idx]["xY1Y2Y3"].ToString();
			}
			sizeF = this._g.MeasureString(terminalLabel, this.g_fntX);
			this.DXF_MLTEXT(terminalLabel, this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 + this.gi_offsetX, posY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
		}

		/// <summary>
		/// Draws one indoor unit at grid slot pi_Draw_Index and returns true only when its spec has
		/// an MCA above 0. In that case a power-feed line and a "breaker ／ MCA A" label are drawn
		/// as well.
		/// </summary>
		public bool draw_Indoor_SN(int pi_Draw_Index, DataView wdtView_Indoor, int pi_idx)
		{
			bool result = false;
			List<string> list = new List<string>();
			string outdrIndex = wdtView_Indoor[pi_idx]["Outdr_Index"].ToString();
			this.get_AddressList(Utils._Series.ToString(), outdrIndex, 2, out list);
			int rB_UnitCount = this.get_RB_UnitCount();
			bool drawUnit = true;
			bool wb_DxfDshFlg = false;
			// int.Parse throws on a non-numeric FutureFlag. A flag of 1 draws the unit only if
			// CM.Preference_Future allows it, and draws it dashed.
			int futureFlag = int.Parse(wdtView_Indoor[pi_idx]["FutureFlag"].ToString());
			if (futureFlag == 1)
			{
				drawUnit = this.CM.Preference_Future(this.gb_ReportVRF);
			}
			if (drawUnit)
			{
				int gridCol = pi_Draw_Index % this.gi_IndrDrawMax;
				int gridRow = pi_Draw_Index / this.gi_IndrDrawMax;
				int unitX = this.gi_NC_BiasX + gridCol * this.gi_IndrBitwn_X;
				int unitY = 0;
				unitY = ((rB_UnitCount > 0) ? (this.gi_Indr_BiasY + gridRow * this.gi_RB_Bitwn_Y) : (this.gi_Indr_BiasY + gridRow * this.gi_IndrBitwn_Y));
				// Bluepen[0] is shared, so its dash style is reset to Solid on every call. Without
				// this, a future unit's dashing would carry over to the next unit.
				this.Bluepen[0].DashStyle = DashStyle.Solid;
				if (futureFlag == 1)
				{
					this.Bluepen[0].DashStyle = DashStyle.Dash;
					wb_DxfDshFlg = true;
				}
				this.gs_OutdrIdx = this.set_gs_OutdrIdx(this.gs_VRF_Index, this.gs_NetConv_Index);
				double mcaValue = 0.0;
				DataTable indoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(wdtView_Indoor[pi_idx]["INDR_Model"].ToString()));
				if (indoorSpec.Rows.Count > 0)
				{
					string mcaText = indoorSpec.Rows[0]["MCA"].ToString();
					// An empty MCA counts as 0, which means no feed line and a false result. A
					// non-empty non-numeric value makes double.Parse throw.
					if (mcaText == "")
					{
						mcaValue = 0.0;
					}
					else
					{
						mcaValue = double.Parse(mcaText);
					}
					string breakerText = indoorSpec.Rows[0]["Breaker"].ToString();
					if (mcaValue > 0.0)
					{
						result = true;
						int lineX1 = unitX + this.gi_PW_BiasX;
						// The indoor feed line is gi_PW_IndrBiasY/3 long, shorter than the outdoor
						// unit's /2.
						int lineY1 = unitY - this.gi_PW_IndrBiasY / 3;
						int lineX2 = lineX1;
						int lineY2 = unitY;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 4, 3, true);
						// Example: breaker "15" and MCA 0.2 give "15 ／ 0.2A". The double is
						// formatted with the current culture.
						string ratingLabel = string.Concat(new object[] { breakerText, " ／ ", mcaValue, "A" });
						SizeF sizeF = this._g.MeasureString(ratingLabel, this.g_fntX);
						int labelX = lineX1;
						int labelY = lineY1 - (int)sizeF.Height;
						this.DXF_MLTEXT_COLOR(ratingLabel, this.g_fntX, this.g_Brush, labelX, labelY, 4);
					}
				}
				// The body is drawn whenever the unit is shown, even with no spec row, in which
				// case mcaValue is 0.
				this.draw_Indoor_Body(pi_idx, unitX, unitY, wb_DxfDshFlg, list, "", wdtView_Indoor, 0, mcaValue);
			}
			return result;
		}

		/// <summary>
		/// Draws up to two RC boxes under indoor unit pi_idx, one for each g_RCUnit slot whose
		/// RCType is non-zero. Slot 1 sits gi_RC_Bitwn to the right of slot 0. Each box shows "RC"
		/// at its corner and the type number at its centre, and its bottom raises gi_Draw_PosY_Max.
		/// </summary>
		public void draw_RC(int pi_idx, int posX, int posY)
		{
			int rcBoxX = 0;
			int rcBoxY = 0;
			this.CM.MakeDtView_Indoor(this.gs_OutdrIdx);
			string rcText = "";
			// An empty g_RCUnit array draws nothing. Otherwise pi_idx must be within its second
			// dimension.
			if (this.g_RCUnit.Length > 0)
			{
				for (int slotIdx = 0; slotIdx < 2; slotIdx++)
				{
					if (this.g_RCUnit[slotIdx, pi_idx].RCType != 0)
					{
						if (slotIdx == 0)
						{
							rcBoxX = posX + this.gi_RC_Indr_OffsetX;
							rcBoxY = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY;
						}
						else
						{
							rcBoxX = posX + this.gi_RC_Indr_OffsetX + this.gi_RC_Bitwn;
							rcBoxY = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY;
						}
						this.DXF_Rectangle(this.Bluepen[0], rcBoxX, rcBoxY, this.gi_RC_Width, this.gi_RC_Height, false);
						if (rcBoxY + this.gi_RC_Height > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = rcBoxY + this.gi_RC_Height;
						}
						rcText = "RC";
						this.DXF_MLTEXT(rcText, this.g_fntX, this.g_Brush, rcBoxX + 4, rcBoxY + 1, true);
						rcText = this.g_RCUnit[slotIdx, pi_idx].RCType.ToString();
						int halfWidth = this.gi_RC_Width / 2;
						int halfHeight = this.gi_RC_Height / 2;
						this.DXF_MLTEXT(rcText, this.g_fntX, this.g_Brush, rcBoxX + halfWidth, rcBoxY + halfHeight, true);
					}
				}
			}
		}

		/// <summary>
		/// Draws the tap line only for slot 0. It runs vertically from the unit bottom at posX +
		/// gi_RC_TrnsX down to the RC box's mid-height, then horizontally to posX +
		/// gi_RC_Indr_OffsetX, the box's left edge in draw_RC.
		/// </summary>
		public void draw_RC_Transmission(int pi_idx, int posX, int posY)
		{
			this.CM.MakeDtView_Indoor(this.gs_OutdrIdx);
			if (this.g_RCUnit.Length > 0)
			{
				for (int i = 0; i < 2; i++)
				{
					if (this.g_RCUnit[i, pi_idx].RCType != 0 && i == 0)
					{
						int lineX1 = posX + this.gi_RC_TrnsX;
						int lineY1 = posY + this.gi_Indr_Height;
						int lineX2 = lineX1;
						int lineY2 = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY + this.gi_RC_Height / 2;
						this.DXF_WideLine(lineX1, lineY1, lineX2, lineY2, 3, 1, false);
						if (lineY2 > this.gi_Draw_PosY_Max)
						{
							this.gi_Draw_PosY_Max = lineY2;
						}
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

		/// <summary>
		/// Draws the network-converter block for one node row and its controllers. It also draws up
		/// to two RC type boxes, then hands off to draw_TopControllers.
		/// </summary>
		public void draw_NetworkConvertor(DataView wdtViewVRF_Node, int pi_idx, int iFileNo, bool isDispPicture = true)
		{
			List<string> list = new List<string>();
			int netConvIdx = int.Parse(wdtViewVRF_Node[pi_idx]["NetConv_Index"].ToString());
			// The address is looked up as V2 series with list kind 4. Only the first entry is
			// used, and it stays empty when the list is empty.
			this.get_AddressList(enm_Series.V2.ToString(), netConvIdx.ToString(), 4, out list);
			string ncAddress = "";
			if (list.Count > 0)
			{
				ncAddress = list[0];
			}
			string outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			int boxX = this.gi_NC_BiasX;
			// The block goes gi_NC_BiasY below the lowest point drawn so far, so the units and RCs
			// must already have updated gi_Draw_PosY_Max.
			int boxY = this.gi_Draw_PosY_Max + this.gi_NC_BiasY;
			string text2 = "";
			this.DXF_NetConv(netConvIdx, boxX, boxY, this.gi_NC_Width, this.gi_NC_Height, outdr_UName, 1, 7);
			bool wb_DxfDshFlg = false;
			this.DXF_Indoor(boxX, boxY, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 2, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX, boxY, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX + this.gi_NC_SpltWidth1, boxY, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 2, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			// The bottom row also gets a cell two columns wide, overlaying the single left cell
			// drawn just above it.
			this.DXF_Indoor(boxX, boxY + this.gi_SpltHeight1 * 2, this.gi_NC_SpltWidth1 * 2, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_MLTEXT("L.N", this.g_fntX, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 + this.gi_offsetX, boxY + this.gi_offsetY, true);
			this.DXF_MLTEXT(ncAddress.ToString(), this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, boxY + this.gi_offsetY, true);
			outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			this.DXF_MLTEXT(outdr_UName, this.g_fntX, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Convertor_Name"].ToString(), this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 + this.gi_offsetX, boxY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT_COLOR("K1, K2, K3", this.g_fnt7, this.g_Brush, boxX + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 3);
			this.DXF_MLTEXT_COLOR("Y1, Y2, Y3", this.g_fnt7, this.g_Brush, boxX + this.gi_NC_SpltWidth1 + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 3);
			text2 = "X1, X2";
			SizeF sizeF2 = this._g.MeasureString("*1", this.g_fntX);
			float width = sizeF2.Width;
			sizeF2 = this._g.MeasureString("*2", this.g_fntX);
			float width2 = sizeF2.Width;
			this.DXF_MLTEXT_COLOR(text2, this.g_fntX, this.g_Brush, boxX + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, boxY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 5);
			if (isDispPicture)
			{
				this.CM.ChangeConnectMDB(0);
				DataTable controllerMs = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(enm_Series.V2.ToString());
				this.CM.ChangeConnectMDB(1);
				string pictureFileName_Network = "";
				// The picture comes from the first controller row whose CntrllrID converts to 4.
				// If none matches, the name stays empty and the drawing depends on what
				// get_ControllerPictureImage returns.
				for (int i = 0; i < controllerMs.Rows.Count; i++)
				{
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, controllerMs.Rows[i]["CntrllrID"].ToString()) == 4)
					{
						pictureFileName_Network = controllerMs.Rows[i]["Pict_FileName"].ToString();
						break;
					}
				}
				Image ctrlPictureImage = this.CM.get_ControllerPictureImage(pictureFileName_Network);
				if (ctrlPictureImage != null)
				{
					this._g.DrawImage(ctrlPictureImage, boxX + this.gi_NC_SpltWidth1 * 2, boxY + this.gi_SpltHeight1 * 2 + 2, this.gi_NC_SpltWidth1 - 10, this.gi_SpltHeight1 - 5);
				}
			}
			DataTable vrfControllers = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_VRF_Controller(enm_Series.V2.ToString(), wdtViewVRF_Node[pi_idx]["VRF_Index"].ToString(), wdtViewVRF_Node[pi_idx]["Outdr_Index"].ToString(), wdtViewVRF_Node[pi_idx]["Node_Index"].ToString(), "");
			int ctrlX = 0;
			int ctrlY = 0;
			// Controllers are laid out in gi_Cntr_Clms columns. Example: with 3 columns, j 4 is
			// column 1, row 1. Each label is the first character of Abbreviation plus "RC1", so an
			// empty Abbreviation throws.
			for (int j = 0; j < vrfControllers.Rows.Count; j++)
			{
				int ctrlCol = j % this.gi_Cntr_Clms;
				int ctrlRow = j / this.gi_Cntr_Clms;
				ctrlX = boxX + this.gi_Cntr_BitwnX * ctrlCol;
				ctrlY = boxY + this.gi_Cntr_BitwnY * ctrlRow;
				this.DXF_Controller(ctrlX, ctrlY, this.gi_Cntr_Width, this.gi_Cntr_Height, 1, 40);
				string boxText = vrfControllers.Rows[j]["Abbreviation"].ToString().Substring(0, 1) + "RC1";
				this.DXF_MLTEXT(boxText, this.g_fntX, this.g_Brush, ctrlX + this.gi_offsetX, ctrlY + this.gi_offsetY, true);
			}
			int rcType = 0;
			int rcLineNos = 0;
			// The current connection kind is saved and restored after the network read, rather
			// than being forced back to 1.
			int mDBKind = this.CM.Get_ConnectMDBKind();
			this.CM.ChangeConnectMDB(0);
			DataTable networkTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Network(Utils._Series, this.gs_NetConv_Index);
			this.CM.ChangeConnectMDB(mDBKind);
			List<int> rcTypes = new List<int>();
			if (networkTable.Rows.Count > 0)
			{
				// Collects at most two distinct non-zero RC types, checking RC1 then RC2 in each
				// row and zeroing any already listed. Example: rows (3,3) and (3,5) give [3,5].
				// rcLineNos keeps the LineNos of the last type added.
				for (int k = 0; k < networkTable.Rows.Count; k++)
				{
					int rc1Type = int.Parse(networkTable.Rows[k]["RC1_Type"].ToString());
					int rc2Type = int.Parse(networkTable.Rows[k]["RC2_Type"].ToString());
					if (rcTypes.Count > 0)
					{
						for (int l = 0; l < rcTypes.Count; l++)
						{
							if (rc1Type == rcTypes[l])
							{
								rc1Type = 0;
							}
							if (rc2Type == rcTypes[l])
							{
								rc2Type = 0;
							}
						}
					}
					if (rc1Type != 0)
					{
						DataTable rc1TypeName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(rc1Type);
						rcTypes.Add(rc1Type);
						rcLineNos = int.Parse(rc1TypeName.Rows[0]["LineNos"].ToString());
					}
					if (rcTypes.Count >= 2)
					{
						break;
					}
					if (rc2Type != 0)
					{
						DataTable rc2TypeName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(rc2Type);
						rcTypes.Add(rc2Type);
						rcLineNos = int.Parse(rc2TypeName.Rows[0]["LineNos"].ToString());
					}
					if (rcTypes.Count >= 2)
					{
						break;
					}
				}
			}
			if (rcLineNos != 0 && rcTypes.Count > 0)
			{
				for (int m = 0; m < rcTypes.Count; m++)
				{
					// Boxes sit side by side at m * gi_RC_Width. When rcLineNos is not 2, they
					// shift right by one gi_NC_SpltWidth1.
					int rcBoxX = ((rcLineNos == 2) ? (this.gi_NC_TrnsX + this.gi_LnBiasX + m * this.gi_RC_Width + 2) : (this.gi_NC_TrnsX + this.gi_NC_SpltWidth1 + this.gi_LnBiasX + m * this.gi_RC_Width + 2));
					int rcBoxY = boxY;
					// For ML and SN the boxes drop below the converter by gi_RC_Indr_OffsetY, and
					// only then is a tap line drawn.
					if (Utils._Series == enm_Series.ML.ToString() || Utils._Series == enm_Series.SN.ToString())
					{
						rcBoxY = boxY + this.gi_NC_Height + this.gi_RC_Indr_OffsetY;
					}
					this.DXF_Rectangle(this.Bluepen[0], rcBoxX, rcBoxY, this.gi_RC_Width, this.gi_RC_Height, false);
					string boxText = "RC";
					this.DXF_MLTEXT(boxText, this.g_fntX, this.g_Brush, rcBoxX + 3, rcBoxY + 1, true);
					rcType = rcTypes[m];
					boxText = rcType.ToString();
					int halfHeight = this.gi_RC_Height / 2;
					this.DXF_MLTEXT(boxText, this.g_fntX, this.g_Brush, rcBoxX + 3, rcBoxY + halfHeight, true);
					bool flag19 = Utils._Series != enm_Series.ML.ToString() && Utils._Series != enm_Series.SN.ToString();
					if (!flag19)
					{
						// Only the first box gets a line, and only if its M_RCType LineNos is
						// above 0. The line runs vertically from the converter bottom to the box's
						// mid-height, then horizontally to rcBoxX + 2.
						if (m == 0)
						{
							DataTable rcTypeTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rcType);
							if (rcTypeTable.Rows.Count > 0)
							{
								int lineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rcTypeTable.Rows[0]["LineNos"].ToString());
								if (lineNos > 0)
								{
									int lineX1 = rcBoxX - (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX) + 2;
									rcBoxY = boxY + this.gi_NC_Height;
									int lineX2 = lineX1;
									int lineY2 = rcBoxY + this.gi_RC_Indr_OffsetY + this.gi_RC_Height / 2;
									this.DXF_WideLine(lineX1, rcBoxY, lineX2, lineY2, 3, 1, false);
									lineX1 = lineX2;
									rcBoxY = lineY2;
									lineX2 = lineX1 + (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX);
									lineY2 = rcBoxY;
									this.DXF_WideLine(lineX1, rcBoxY, lineX2, lineY2, 3, 1, false);
								}
							}
						}
					}
				}
			}
			// gs_OutdrIdx must parse as an int here, or Convert.ToInt32 throws.
			this.draw_TopControllers(Convert.ToInt32(this.gs_OutdrIdx), 1, iFileNo, true, outdr_UName);
		}
	}
}
