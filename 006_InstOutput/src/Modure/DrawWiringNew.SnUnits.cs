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
		/// Returns true only when a row for the series has Avlflg "1"; an unknown series or an
		/// empty table gives false.
		/// </summary>
		private bool IsAbarableSeries(string ps_Series)
		{
			bool result = false;
			for (int i = 0; i < Utils._Dtb_Series.Rows.Count; i++)
			{
				bool flag = Utils._Dtb_Series.Rows[i]["Avlflg"].ToString() == "1" && Utils._Dtb_Series.Rows[i]["Series"].ToString() == ps_Series;
				if (flag)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		public void draw_Indoor_Outdoor_transmission_SN(int idx, int posX, int posY, int OutdoorY, int wi_DrawIndex, int IndoorCount, bool isDispIndoorPowerLine, int iFileNo)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			// num5 is the 1-based row number of this indoor unit. For example, with gi_IndrDrawMax
			// = 8, idx 9 gives row 2. It labels the row-continuation marks below.
			int num5 = idx / this.gi_IndrDrawMax + 1;
			// File 51 draws without the indoor-to-outdoor transmission route; the five-segment
			// path below is drawn for every other file number.
			bool flag = iFileNo != 51;
			if (flag)
			{
				num = posX + this.gi_RB_angleX;
				num2 = posY + this.gi_Indr_Height;
				num3 = num - this.gi_RB_angleX;
				num4 = num2 + this.gi_RB_TrnsY;
				// A dashed width-4 line is used when indoor power lines are not shown, and a solid
				// width-5 line when they are, so transmission stays distinguishable from power
				// wiring.
				bool flag2 = isDispIndoorPowerLine;
				if (flag2)
				{
					this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(num, num2, num3, num4, 4, 3, true);
				}
				num = num3;
				num2 = num4;
				num3 = posX - this.gi_OutTrnsRBangleX;
				num4 = num2;
				flag2 = isDispIndoorPowerLine;
				if (flag2)
				{
					this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(num, num2, num3, num4, 4, 3, true);
				}
				num = num3;
				num2 = num4;
				num3 = num;
				num4 = OutdoorY + this.gi_OutdrHeight + this.gi_RB_TrnsY;
				flag2 = isDispIndoorPowerLine;
				if (flag2)
				{
					this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(num, num2, num3, num4, 4, 3, true);
				}
				num = num3;
				num2 = num4;
				num3 = posX;
				num4 = num2;
				flag2 = isDispIndoorPowerLine;
				if (flag2)
				{
					this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(num, num2, num3, num4, 4, 3, true);
				}
				// gi_Draw_PosY_Max tracks the lowest point drawn so far; draw_NetworkConvertor
				// places its box below it, so every segment that goes deeper must raise it.
				bool flag3 = num4 > this.gi_Draw_PosY_Max;
				if (flag3)
				{
					this.gi_Draw_PosY_Max = num4;
				}
				num = num3;
				num2 = num4;
				num3 = posX + this.gi_TrnsX;
				num4 = OutdoorY + this.gi_OutdrHeight;
				flag2 = isDispIndoorPowerLine;
				if (flag2)
				{
					this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
				}
				else
				{
					this.DXF_WideLine(num, num2, num3, num4, 4, 3, true);
				}
			}
			// File 52 skips the row-to-row transmission links and continuation labels.
			bool flag4 = iFileNo == 52;
			if (!flag4)
			{
				bool flag5 = idx > 0;
				if (flag5)
				{
					SizeF sizeF;
					// The first unit of a new row starts with a "＞n-1" mark pointing back to the
					// previous row, and the link begins at the left transmission rail. Later units
					// link from the previous unit's RC terminal one column to the left.
					bool flag6 = wi_DrawIndex == 0;
					if (flag6)
					{
						string ps_Text = "＞" + (num5 - 1).ToString();
						sizeF = this._g.MeasureString(ps_Text, this.g_fntX);
						this.DXF_MLTEXT_COLOR(ps_Text, this.g_fntX, this.g_Brush, posX - 20, posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY, 7);
						bool flag7 = posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY > this.gi_Draw_PosY_Max;
						if (flag7)
						{
							this.gi_Draw_PosY_Max = posY + this.gi_Indr_Height + this.gi_RB_angleX + this.gi_offsetY;
						}
						num = posX - this.gi_OutTrnsRBangleX;
						num2 = posY + this.gi_Indr_Height + this.gi_RB_angleX;
						num3 = posX + this.gi_RC_TrnsX - this.gi_RB_angleX;
						num4 = num2;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						flag7 = num4 > this.gi_Draw_PosY_Max;
						if (flag7)
						{
							this.gi_Draw_PosY_Max = num4;
						}
						num = num3;
						num2 = num4;
						num3 = num + this.gi_RB_angleX;
						num4 = num2 - this.gi_RB_angleX;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
					}
					else
					{
						num = posX - this.gi_IndrBitwn_X + this.gi_RC_TrnsX;
						num2 = posY + this.gi_Indr_Height;
						num3 = num + this.gi_RB_angleX;
						num4 = num2 + this.gi_RB_angleX;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						num = num3;
						num2 = num4;
						num3 = posX + this.gi_RC_TrnsX - this.gi_RB_angleX;
						num4 = num2;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						bool flag7 = num4 > this.gi_Draw_PosY_Max;
						if (flag7)
						{
							this.gi_Draw_PosY_Max = num4;
						}
						num = num3;
						num2 = num4;
						num3 = num + this.gi_RB_angleX;
						num4 = num2 - this.gi_RB_angleX;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
					}
					// At the last column of a full row, when more units follow, the line runs out
					// to gi_PW_TotalVerX and is labelled "＞n". This pairs with the "＞n-1" mark
					// drawn at the start of the next row.
					bool flag8 = wi_DrawIndex + 1 >= this.gi_IndrDrawMax && idx + 1 < IndoorCount;
					if (flag8)
					{
						num = num3;
						num2 = num4;
						num3 = num + this.gi_RB_angleX;
						num4 = num2 + this.gi_RB_angleX;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						num = num3;
						num2 = num4;
						num3 = this.gi_PW_TotalVerX;
						num4 = num2;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						bool flag9 = num4 > this.gi_Draw_PosY_Max;
						if (flag9)
						{
							this.gi_Draw_PosY_Max = num4;
						}
						string ps_Text2 = "＞" + num5.ToString();
						sizeF = this._g.MeasureString(ps_Text2, this.g_fntX);
						this.DXF_MLTEXT_COLOR(ps_Text2, this.g_fntX, this.g_Brush, this.gi_PW_TotalVerX, num4 + this.gi_offsetY, 7);
						bool flag10 = num4 + this.gi_offsetY > this.gi_Draw_PosY_Max;
						if (flag10)
						{
							this.gi_Draw_PosY_Max = num4 + this.gi_offsetY;
						}
					}
				}
			}
		}

		public void draw_Outdoor_SN(int pi_Draw_Index, DataView wdtView_Outdoor, int pi_idx, int iFileNo)
		{
			string[] list;
			this.get_RbMCAs(out list);
			string text = wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString();
			List<string> list2 = new List<string>();
			this.get_AddressList(Utils._Series.ToString(), text, 1, out list2);
			int rB_UnitCount = this.get_RB_UnitCount();
			string text2 = wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString();
			this.gs_OutdrIdx = text;
			string text3 = wdtView_Outdoor[pi_idx]["Outdr_Model"].ToString();
			this.set_drawTypePs_SN(wdtView_Outdoor[pi_idx]["Outdr_Model"].ToString());
			bool wb_DxfDshFlg = false;
			// The grid position comes from the draw index: the column is the index modulo
			// gi_IndrDrawMax and the row is the quotient. Rows use the RB spacing when RB units
			// exist, otherwise the indoor spacing.
			int num = pi_Draw_Index % this.gi_IndrDrawMax;
			int num2 = pi_Draw_Index / this.gi_IndrDrawMax;
			int num3 = this.gi_NC_BiasX + num * this.gi_IndrBitwn_X;
			int num4 = 0;
			num4 = ((rB_UnitCount > 0) ? (this.gi_OutDrBiasY + num2 * this.gi_RB_Bitwn_Y) : (this.gi_OutDrBiasY + num2 * this.gi_IndrBitwn_Y));
			this.gs_OutDR_Model = text3;
			int rows = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, text3)).Rows.Count;
			this.gi_OutdrNos = rows;
			this.DXF_Size();
			this.draw_Outdoor_Body_SN(pi_idx, num3, num4, wb_DxfDshFlg, list2, wdtView_Outdoor, pi_idx);
			// File 51 omits the outdoor power feed line and its rating text.
			bool flag = iFileNo == 51;
			if (!flag)
			{
				int num5 = num3 + this.gi_PW_BiasX;
				int num6 = num4 - this.gi_PW_IndrBiasY / 2;
				int num7 = num5;
				int num8 = num4;
				this.DXF_WideLine(num5, num6, num7, num8, 4, 3, true);
				this.CM.ChangeConnectMDB(0);
				// The multi-unit spec lookup runs against the database selected by
				// ChangeConnectMDB(0), and the connection is switched back to 1 right after, so
				// later lookups in this method read the default source.
				DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Spec(int.Parse(this.gs_OutDR_Model));
				this.CM.ChangeConnectMDB(1);
				DataView dataView = new DataView(dataTable);
				bool flag2 = dataView.Count > 0;
				if (flag2)
				{
					string text4 = dataView[0]["Breaker"].ToString();
					SizeF sizeF = this._g.MeasureString(text4, this.g_fntX);
					string ps_Text = "";
					// A dsp_Breaker or dsp_MCA value of 0 means show that rating. The two parts
					// are joined as "breaker ／ MCA", and the label is lifted by its own measured
					// height so that it sits above the line.
					bool flag3 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0;
					if (flag3)
					{
						ps_Text = text4;
					}
					string ps_Text2 = dataView[0]["MCA"].ToString() + eum_Amp.A.ToString();
					sizeF = this._g.MeasureString(ps_Text2, this.g_fntX);
					bool flag4 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0;
					if (flag4)
					{
						ps_Text = ps_Text + " ／ " + ps_Text2;
					}
					sizeF = this._g.MeasureString(ps_Text, this.g_fntX);
					int posX = num5;
					int posY = num6 - (int)sizeF.Height;
					this.DXF_MLTEXT_COLOR(ps_Text, this.g_fntX, this.g_Brush, posX, posY, 4);
				}
			}
		}

		public void draw_Outdoor_Body_SN(int pi_Outdr_idx, int posX, int posY, bool wb_DxfDshFlg, List<string> ws_AddressList, DataView wdtView_Outdoor, int pi_idx)
		{
			string pictureFileName_OutdrMlt;
			pictureFileName_OutdrMlt = "";
			this.CM.ChangeConnectMDB(0);
			pictureFileName_OutdrMlt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Pict_FileName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString());
			this.CM.ChangeConnectMDB(1);
			DataAccess_Class dataAccess_Class = new DataAccess_Class();
			int outdoorindex = int.Parse(wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString());
			this.gs_OutdrIdx = this.set_gs_OutdrIdx(this.gs_VRF_Index, this.gs_NetConv_Index);
			this.DXF_Indoor(posX, posY, this.gi_OutdrWidth, this.gi_OutdrHeight, wb_DxfDshFlg);
			Pen pen = this.Greenpen[1];
			bool flag = this.gi_drawType == 1;
			if (flag)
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
			Image outdoorPictureImage = this.CM.get_OutdoorPictureImage(pictureFileName_OutdrMlt);
			bool flag2 = outdoorPictureImage != null;
			if (flag2)
			{
				this._g.DrawImage(outdoorPictureImage, posX + this.gi_OutSpltWidth1 * 2, posY + this.gi_SpltHeight1 * 2, this.gi_OutSpltWidth1, this.gi_SpltHeight1);
			}
			this.DXF_MLTEXT(this.gs_L1L2L3N, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 + this.gi_offsetX, posY + this.gi_offsetY, true);
			// An address is written only when the list is not empty; pi_Outdr_idx must then be a
			// valid index into it.
			bool flag3 = ws_AddressList.Count > 0;
			if (flag3)
			{
				this.DXF_MLTEXT(ws_AddressList[pi_Outdr_idx].ToString(), this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 * 2 + this.gi_offsetX, posY + this.gi_offsetY, true);
			}
			string text = wdtView_Outdoor[pi_idx]["Outdr_UName"].ToString();
			this.DXF_Outdr_UnName(outdoorindex, text);
			bool flag4 = text.Length > 0;
			if (flag4)
			{
				this._g.MeasureString(text, this.g_fntX);
				this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
				this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			}
			string text2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
			bool flag5 = text2.Length > 0;
			if (flag5)
			{
				this._g.MeasureString(text2, this.g_fntX);
				this.DXF_MLTEXT(text2, this.g_fntX, this.g_Brush, posX + this.gi_OutSpltWidth1 + this.gi_offsetX, posY + this.gi_SpltHeight1 + this.gi_offsetY, true);
			}
			string outdr_Index_SN = outdoorindex.ToString();
			this.CM.ChangeConnectMDB(0);
			DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(this.gs_Series, false, "");
			this.CM.ChangeConnectMDB(1);
			string rowFilter = "Series='" + this.gs_Series + "' AND Outdr_Index=" + outdr_Index_SN.ToString();
			DataView dataView = new DataView(dataTable);
			dataView.RowFilter = rowFilter;
			string text3 = "";
			text3 = this.gs_x1x2;
			SizeF sizeF = this._g.MeasureString(text3, this.g_fntX);
			this.DXF_MLTEXT(text3, this.g_fntX, this.g_Brush, posX + this.gi_offsetX, posY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
			text3 = "";
			text3 = this.gs_Y1Y2Y3;
			// For the SN series the Y terminal label comes from the filtered indoor data at
			// pi_Outdr_idx, which must have at least that many rows. Other series keep gs_Y1Y2Y3.
			bool flag6 = Utils._Series == enm_Series.SN.ToString();
			if (flag6)
			{
				text3 = dataView[pi_Outdr_idx]["xY1Y2Y3"].ToString();
			}
			sizeF = this._g.MeasureString(text3, this.g_fntX);
			this.DXF_MLTEXT(text3, this.g_fntX, this.g_Brush, posX + this.gi_Indr_SpltWidth1 + this.gi_offsetX, posY + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
		}

		public bool draw_Indoor_SN(int pi_Draw_Index, DataView wdtView_Indoor, int pi_idx)
		{
			bool result = false;
			List<string> list = new List<string>();
			string outdrIndex = wdtView_Indoor[pi_idx]["Outdr_Index"].ToString();
			this.get_AddressList(Utils._Series.ToString(), outdrIndex, 2, out list);
			int rB_UnitCount = this.get_RB_UnitCount();
			bool flag = true;
			bool wb_DxfDshFlg = false;
			// FutureFlag 1 marks a planned unit: it is drawn only if the preference allows future
			// units, and then with dashed outlines.
			int num2 = int.Parse(wdtView_Indoor[pi_idx]["FutureFlag"].ToString());
			bool flag2 = num2 == 1;
			if (flag2)
			{
				flag = this.CM.Preference_Future(this.gb_ReportVRF);
			}
			bool flag3 = flag;
			if (flag3)
			{
				int num3 = pi_Draw_Index % this.gi_IndrDrawMax;
				int num4 = pi_Draw_Index / this.gi_IndrDrawMax;
				int num5 = this.gi_NC_BiasX + num3 * this.gi_IndrBitwn_X;
				int num6 = 0;
				num6 = ((rB_UnitCount > 0) ? (this.gi_Indr_BiasY + num4 * this.gi_RB_Bitwn_Y) : (this.gi_Indr_BiasY + num4 * this.gi_IndrBitwn_Y));
				// The shared pen is reset to solid on every call, because a previous future unit
				// may have left it dashed.
				this.Bluepen[0].DashStyle = DashStyle.Solid;
				bool flag4 = num2 == 1;
				if (flag4)
				{
					this.Bluepen[0].DashStyle = DashStyle.Dash;
					wb_DxfDshFlg = true;
				}
				this.gs_OutdrIdx = this.set_gs_OutdrIdx(this.gs_VRF_Index, this.gs_NetConv_Index);
				double num7 = 0.0;
				DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(wdtView_Indoor[pi_idx]["INDR_Model"].ToString()));
				bool flag5 = dataTable.Rows.Count > 0;
				if (flag5)
				{
					string text = dataTable.Rows[0]["MCA"].ToString();
					// An empty MCA is treated as 0. A unit with MCA 0 gets no power line or rating
					// label, and the method then returns false.
					bool flag6 = text == "";
					if (flag6)
					{
						num7 = 0.0;
					}
					else
					{
						num7 = double.Parse(text);
					}
					string text2 = dataTable.Rows[0]["Breaker"].ToString();
					bool flag7 = num7 > 0.0;
					if (flag7)
					{
						result = true;
						int num8 = num5 + this.gi_PW_BiasX;
						int num9 = num6 - this.gi_PW_IndrBiasY / 3;
						int num10 = num8;
						int num11 = num6;
						this.DXF_WideLine(num8, num9, num10, num11, 4, 3, true);
						// The label reads "breaker ／ MCA A". For example, a breaker "15A" and MCA
						// 1.2 give "15A ／ 1.2A".
						string text3 = string.Concat(new object[] { text2, " ／ ", num7, "A" });
						SizeF sizeF = this._g.MeasureString(text3, this.g_fntX);
						int num12 = num8;
						int num13 = num9 - (int)sizeF.Height;
						this.DXF_MLTEXT_COLOR(text3, this.g_fntX, this.g_Brush, num12, num13, 4);
					}
				}
				this.draw_Indoor_Body(pi_idx, num5, num6, wb_DxfDshFlg, list, "", wdtView_Indoor, 0, num7);
			}
			return result;
		}

		public void draw_RC(int pi_idx, int posX, int posY)
		{
			int num2 = 0;
			int num3 = 0;
			this.CM.MakeDtView_Indoor(this.gs_OutdrIdx);
			string text = "";
			// g_RCUnit is indexed [slot, unit] with two slots; the second RC is placed gi_RC_Bitwn
			// to the right of the first.
			bool flag = this.g_RCUnit.Length > 0;
			if (flag)
			{
				for (int num = 0; num < 2; num++)
				{
					bool flag4 = this.g_RCUnit[num, pi_idx].RCType != 0;
					if (flag4)
					{
						bool flag2 = num == 0;
						if (flag2)
						{
							num2 = posX + this.gi_RC_Indr_OffsetX;
							num3 = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY;
						}
						else
						{
							num2 = posX + this.gi_RC_Indr_OffsetX + this.gi_RC_Bitwn;
							num3 = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY;
						}
						this.DXF_Rectangle(this.Bluepen[0], num2, num3, this.gi_RC_Width, this.gi_RC_Height, false);
						bool flag3 = num3 + this.gi_RC_Height > this.gi_Draw_PosY_Max;
						if (flag3)
						{
							this.gi_Draw_PosY_Max = num3 + this.gi_RC_Height;
						}
						text = "RC";
						this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, num2 + 4, num3 + 1, true);
						text = this.g_RCUnit[num, pi_idx].RCType.ToString();
						int num4 = this.gi_RC_Width / 2;
						int num5 = this.gi_RC_Height / 2;
						this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, num2 + num4, num3 + num5, true);
					}
				}
			}
		}

		public void draw_RC_Transmission(int pi_idx, int posX, int posY)
		{
			this.CM.MakeDtView_Indoor(this.gs_OutdrIdx);
			bool flag = this.g_RCUnit.Length > 0;
			if (flag)
			{
				for (int i = 0; i < 2; i++)
				{
					// Only slot 0 gets a transmission line: it drops from the indoor unit to half
					// the RC height, then runs right to the RC box.
					bool flag2 = this.g_RCUnit[i, pi_idx].RCType != 0 && i == 0;
					if (flag2)
					{
						int num = posX + this.gi_RC_TrnsX;
						int num2 = posY + this.gi_Indr_Height;
						int num3 = num;
						int num4 = posY + this.gi_Indr_Height + this.gi_RC_Indr_OffsetY + this.gi_RC_Height / 2;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						bool flag3 = num4 > this.gi_Draw_PosY_Max;
						if (flag3)
						{
							this.gi_Draw_PosY_Max = num4;
						}
						num = num3;
						num2 = num4;
						num3 = num + (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX);
						num4 = num2;
						this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
						bool flag4 = num4 > this.gi_Draw_PosY_Max;
						if (flag4)
						{
							this.gi_Draw_PosY_Max = num4;
						}
					}
				}
			}
		}

		public void draw_NetworkConvertor(DataView wdtViewVRF_Node, int pi_idx, int iFileNo, bool isDispPicture = true)
		{
			List<string> list = new List<string>();
			int num = int.Parse(wdtViewVRF_Node[pi_idx]["NetConv_Index"].ToString());
			this.get_AddressList(enm_Series.V2.ToString(), num.ToString(), 4, out list);
			string text = "";
			// The network converter uses the first address returned for it, or a blank when none
			// exists.
			bool flag = list.Count > 0;
			if (flag)
			{
				text = list[0];
			}
			string outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			int num2 = this.gi_NC_BiasX;
			// The converter is stacked below everything drawn so far, offset by gi_NC_BiasY.
			int num3 = this.gi_Draw_PosY_Max + this.gi_NC_BiasY;
			string text2 = "";
			this.DXF_NetConv(num, num2, num3, this.gi_NC_Width, this.gi_NC_Height, outdr_UName, 1, 7);
			bool wb_DxfDshFlg = false;
			this.DXF_Indoor(num2, num3, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3 + this.gi_SpltHeight1, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3 + this.gi_SpltHeight1 * 2, this.gi_NC_Width, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2 + this.gi_NC_SpltWidth1, num3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3 + this.gi_SpltHeight1, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3 + this.gi_SpltHeight1 * 2, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_Indoor(num2, num3 + this.gi_SpltHeight1 * 2, this.gi_NC_SpltWidth1 * 2, this.gi_SpltHeight1, wb_DxfDshFlg);
			this.DXF_MLTEXT("L.N", this.g_fntX, this.g_Brush, num2 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, num2 + this.gi_NC_SpltWidth1 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			this.DXF_MLTEXT(text.ToString(), this.g_fntX, this.g_Brush, num2 + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			this.DXF_MLTEXT(outdr_UName, this.g_fntX, this.g_Brush, num2 + this.gi_offsetX, num3 + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Convertor_Name"].ToString(), this.g_fntX, this.g_Brush, num2 + this.gi_NC_SpltWidth1 + this.gi_offsetX, num3 + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT_COLOR("K1, K2, K3", this.g_fnt7, this.g_Brush, num2 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 3);
			this.DXF_MLTEXT_COLOR("Y1, Y2, Y3", this.g_fnt7, this.g_Brush, num2 + this.gi_NC_SpltWidth1 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 3);
			text2 = "X1, X2";
			SizeF sizeF2 = this._g.MeasureString("*1", this.g_fntX);
			float width = sizeF2.Width;
			sizeF2 = this._g.MeasureString("*2", this.g_fntX);
			float width2 = sizeF2.Width;
			this.DXF_MLTEXT_COLOR(text2, this.g_fntX, this.g_Brush, num2 + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 2 + this.gi_offsetY, 5);
			if (isDispPicture)
			{
				this.CM.ChangeConnectMDB(0);
				DataTable dataTable3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(enm_Series.V2.ToString());
				this.CM.ChangeConnectMDB(1);
				string pictureFileName_Network = "";
				for (int i = 0; i < dataTable3.Rows.Count; i++)
				{
					// The picture is taken from the first controller row with ID 4; if none
					// matches, an empty file name is passed to the image lookup.
					bool flag10 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable3.Rows[i]["CntrllrID"].ToString()) == 4;
					if (flag10)
					{
						pictureFileName_Network = dataTable3.Rows[i]["Pict_FileName"].ToString();
						break;
					}
				}
				Image ctrlPictureImage = this.CM.get_ControllerPictureImage(pictureFileName_Network);
				bool flag6 = ctrlPictureImage != null;
				if (flag6)
				{
					this._g.DrawImage(ctrlPictureImage, num2 + this.gi_NC_SpltWidth1 * 2, num3 + this.gi_SpltHeight1 * 2 + 2, this.gi_NC_SpltWidth1 - 10, this.gi_SpltHeight1 - 5);
				}
			}
			DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_VRF_Controller(enm_Series.V2.ToString(), wdtViewVRF_Node[pi_idx]["VRF_Index"].ToString(), wdtViewVRF_Node[pi_idx]["Outdr_Index"].ToString(), wdtViewVRF_Node[pi_idx]["Node_Index"].ToString(), "");
			int num4 = 0;
			int num5 = 0;
			for (int j = 0; j < dataTable.Rows.Count; j++)
			{
				// Controllers wrap into gi_Cntr_Clms columns. For example, with 3 columns,
				// controller 4 goes to column 1 of row 1.
				int num6 = j % this.gi_Cntr_Clms;
				int num8 = j / this.gi_Cntr_Clms;
				num4 = num2 + this.gi_Cntr_BitwnX * num6;
				num5 = num3 + this.gi_Cntr_BitwnY * num8;
				this.DXF_Controller(num4, num5, this.gi_Cntr_Width, this.gi_Cntr_Height, 1, 40);
				// The label is the first character of the abbreviation plus "RC1", so an empty
				// abbreviation would make Substring throw.
				string text3 = dataTable.Rows[j]["Abbreviation"].ToString().Substring(0, 1) + "RC1";
				this.DXF_MLTEXT(text3, this.g_fntX, this.g_Brush, num4 + this.gi_offsetX, num5 + this.gi_offsetY, true);
			}
			int num7 = 0;
			int num9 = 0;
			int mDBKind = this.CM.Get_ConnectMDBKind();
			this.CM.ChangeConnectMDB(0);
			// The current connection kind is saved and restored around this lookup instead of
			// being forced back to 1, so this method leaves the connection as it found it.
			DataTable dataTable4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Network(Utils._Series, this.gs_NetConv_Index);
			this.CM.ChangeConnectMDB(mDBKind);
			List<int> rcTypes = new List<int>();
			bool flag8 = dataTable4.Rows.Count > 0;
			if (flag8)
			{
				for (int k = 0; k < dataTable4.Rows.Count; k++)
				{
					int num10 = int.Parse(dataTable4.Rows[k]["RC1_Type"].ToString());
					int num11 = int.Parse(dataTable4.Rows[k]["RC2_Type"].ToString());
					bool flag9 = rcTypes.Count > 0;
					if (flag9)
					{
						// An RC type already placed is zeroed out so that each remote-controller
						// type is drawn only once, even when several network rows repeat it.
						for (int l = 0; l < rcTypes.Count; l++)
						{
							bool flag11 = num10 == rcTypes[l];
							if (flag11)
							{
								num10 = 0;
							}
							bool flag12 = num11 == rcTypes[l];
							if (flag12)
							{
								num11 = 0;
							}
						}
					}
					bool flag13 = num10 != 0;
					if (flag13)
					{
						DataTable dataTable5 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(num10);
						rcTypes.Add(num10);
						// LineNos of the last type added wins; it decides below whether the RC
						// boxes start at the first or the second cell column.
						num9 = int.Parse(dataTable5.Rows[0]["LineNos"].ToString());
					}
					// At most two distinct RC types are collected; the loop stops as soon as the
					// second is added, even part-way through a row, so the second column of that
					// row is then skipped.
					bool flag14 = rcTypes.Count >= 2;
					if (flag14)
					{
						break;
					}
					bool flag15 = num11 != 0;
					if (flag15)
					{
						DataTable dataTable6 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(num11);
						rcTypes.Add(num11);
						num9 = int.Parse(dataTable6.Rows[0]["LineNos"].ToString());
					}
					bool flag16 = rcTypes.Count >= 2;
					if (flag16)
					{
						break;
					}
				}
			}
			// RC boxes are drawn only when a type was found and its line count is nonzero; a count
			// of zero leaves the network converter without RC boxes.
			bool flag17 = num9 != 0 && rcTypes.Count > 0;
			if (flag17)
			{
				for (int m = 0; m < rcTypes.Count; m++)
				{
					// With a line count of 2 the boxes start one split-cell width further left.
					// Each later box moves right by one RC width plus 2, so box m sits at base + m
					// * gi_RC_Width + 2.
					int num12 = ((num9 == 2) ? (this.gi_NC_TrnsX + this.gi_LnBiasX + m * this.gi_RC_Width + 2) : (this.gi_NC_TrnsX + this.gi_NC_SpltWidth1 + this.gi_LnBiasX + m * this.gi_RC_Width + 2));
					int num13 = num3;
					bool flag18 = Utils._Series == enm_Series.ML.ToString() || Utils._Series == enm_Series.SN.ToString();
					if (flag18)
					{
						num13 = num3 + this.gi_NC_Height + this.gi_RC_Indr_OffsetY;
					}
					this.DXF_Rectangle(this.Bluepen[0], num12, num13, this.gi_RC_Width, this.gi_RC_Height, false);
					string text3 = "RC";
					this.DXF_MLTEXT(text3, this.g_fntX, this.g_Brush, num12 + 3, num13 + 1, true);
					num7 = rcTypes[m];
					text3 = num7.ToString();
					int num14 = this.gi_RC_Height / 2;
					this.DXF_MLTEXT(text3, this.g_fntX, this.g_Brush, num12 + 3, num13 + num14, true);
					bool flag19 = Utils._Series != enm_Series.ML.ToString() && Utils._Series != enm_Series.SN.ToString();
					if (!flag19)
					{
						// Only the first RC box gets the L-shaped transmission line. It mirrors
						// the indoor-unit RC line in draw_RC_Transmission, moved left by the same
						// offset difference.
						bool flag20 = m == 0;
						if (flag20)
						{
							DataTable dataTable7 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(num7);
							bool flag21 = dataTable7.Rows.Count > 0;
							if (flag21)
							{
								int lineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable7.Rows[0]["LineNos"].ToString());
								bool flag22 = lineNos > 0;
								if (flag22)
								{
									int num15 = num12 - (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX) + 2;
									num13 = num3 + this.gi_NC_Height;
									int num16 = num15;
									int num17 = num13 + this.gi_RC_Indr_OffsetY + this.gi_RC_Height / 2;
									this.DXF_WideLine(num15, num13, num16, num17, 3, 1, false);
									num15 = num16;
									num13 = num17;
									num16 = num15 + (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX);
									num17 = num13;
									this.DXF_WideLine(num15, num13, num16, num17, 3, 1, false);
								}
							}
						}
					}
				}
			}
			// The top-level controllers are drawn last for this outdoor index, after the converter
			// and its RC boxes are in place.
			this.draw_TopControllers(Convert.ToInt32(this.gs_OutdrIdx), 1, iFileNo, true, outdr_UName);
		}
	}
}
