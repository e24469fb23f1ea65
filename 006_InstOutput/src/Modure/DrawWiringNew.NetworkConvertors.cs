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
		public int[] draw_NetworkConvertorFM(DataView wdtViewVRF_Node, int pi_idx, IList<int[]> indoorPosList)
		{
			List<string> list = new List<string>();
			int num = int.Parse(wdtViewVRF_Node[pi_idx]["NetConv_Index"].ToString());
			this.get_AddressList(Inst_Output.enm_Series.V2.ToString(), num.ToString(), 4, out list);
			string text;
			if (list.Count > 0)
			{
				text = list[0];
			}
			else
			{
				text = "";
			}
			string outdr_UName = wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString();
			int num4;
			int num3;
			// A list of exactly 6 positions means the indoor row is full, so the converter panel
			// wraps to the start of the next row. Otherwise it sits one indoor pitch to the right
			// of the last indoor.
			if (indoorPosList.Count != 6)
			{
				// Indexing the last element requires at least one indoor position. An empty list
				// throws.
				int num2 = indoorPosList[indoorPosList.Count - 1][0] + this.gi_IndrBitwn_X;
				num3 = indoorPosList[indoorPosList.Count - 1][1];
				num4 = num2;
			}
			else
			{
				num4 = indoorPosList[0][0];
				num3 = indoorPosList[indoorPosList.Count - 1][1] + this.gi_IndrBitwn_Y;
			}
			int num5 = num4;
			int num6 = num3;
			this.DXF_NetConv(num, num4, num3, this.gi_NC_Width, this.gi_NC_Height, outdr_UName, 1, 7);
			if (num3 + this.gi_NC_Height > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = num3 + this.gi_NC_Height;
			}
			bool pb_FirstFlag = false;
			this.DXF_Indoor(num4, num3, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3 + this.gi_SpltHeight1, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3 + this.gi_SpltHeight1 * 2, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3 + this.gi_SpltHeight1 * 3, this.gi_NC_Width, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4 + this.gi_NC_SpltWidth1, num3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3 + this.gi_SpltHeight1 * 3, this.gi_NC_SpltWidth1, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_Indoor(num4, num3 + this.gi_SpltHeight1 * 3, this.gi_NC_SpltWidth1 * 2, this.gi_SpltHeight1, pb_FirstFlag);
			this.DXF_MLTEXT("L.N", this.g_fntX, this.g_Brush, num4 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			this.DXF_MLTEXT("Address", this.g_fntX, this.g_Brush, num4 + this.gi_NC_SpltWidth1 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			this.DXF_MLTEXT(text.ToString(), this.g_fntX, this.g_Brush, num4 + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, num3 + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Outdr_UName"].ToString().ToString(), this.g_fntX, this.g_Brush, num4 + this.gi_offsetX, num3 + this.gi_SpltHeight1 + this.gi_offsetY, true);
			this.DXF_MLTEXT(wdtViewVRF_Node[pi_idx]["Convertor_Name"].ToString().ToString(), this.g_fntX, this.g_Brush, num4 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 2 + this.gi_offsetY, true);
			this.DXF_MLTEXT_COLOR("K1, K2, K3", this.g_fnt7, this.g_Brush, num4 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 3);
			this.DXF_MLTEXT_COLOR("Y1, Y2, Y3", this.g_fnt7, this.g_Brush, num4 + this.gi_NC_SpltWidth1 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 3);
			int num7 = (int)this._g.MeasureString("*1", this.g_fntX).Width;
			int num8 = (int)this._g.MeasureString("*2", this.g_fntX).Width;
			this.DXF_MLTEXT_COLOR("X1, X2", this.g_fntX, this.g_Brush, num4 + this.gi_NC_SpltWidth1 * 2 + this.gi_offsetX, num3 + this.gi_SpltHeight1 * 3 + this.gi_offsetY, 5);
			this.draw_Controller_FM(num5, num6);
			int num11;
			int num10;
			int num9;
			int num12;
			if (indoorPosList.Count != 6)
			{
				num9 = indoorPosList[indoorPosList.Count - 1][0] + this.gi_RC_TrnsX;
				num10 = indoorPosList[indoorPosList.Count - 1][1] + this.gi_Indr_Height;
				num11 = num9 + this.gi_Indr_TrnsX;
				num12 = num10 + this.gi_Indr_TrnsY;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
				num9 = num11;
				num10 = num12;
				num11 = num4 + this.gi_NC_TrnsX / 4 - this.gi_Indr_TrnsX - 2;
				num12 = num10;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
				if (num12 > this.gi_Draw_PosY_Max)
				{
					this.gi_Draw_PosY_Max = num12;
				}
				num9 = num11;
				num10 = num12;
				num11 = num4 + this.gi_NC_TrnsX / 4 - 2;
				num12 = num10 - this.gi_Indr_TrnsY;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
			}
			else
			{
				// Only this branch reads index 5, because it runs only when the list has exactly 6
				// entries.
				num9 = indoorPosList[5][0] + this.gi_RC_TrnsX;
				num10 = indoorPosList[5][1] + this.gi_Indr_Height;
				num11 = num9 + this.gi_Indr_TrnsX;
				num12 = num10 + this.gi_Indr_TrnsY;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
				num9 = num11;
				num10 = num12;
				// The transmission line runs to the right edge, and a second segment restarts at x
				// = 0 on the converter's row, showing a line that wraps between rows.
				num11 = this.gi_PW_TotalVerX;
				num12 = num10;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
				if (num12 > this.gi_Draw_PosY_Max)
				{
					this.gi_Draw_PosY_Max = num12;
				}
				num9 = 0;
				num10 = num3 + this.gi_Indr_Height + this.gi_Indr_TrnsY;
				num11 = num4 + this.gi_NC_TrnsX / 4 - this.gi_Indr_TrnsX - 2;
				num12 = num10;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
				num9 = num11;
				num10 = num12;
				num11 = num4 + this.gi_NC_TrnsX / 4 - 2;
				num12 = num3 + this.gi_NC_Height;
				this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
			}
			int num13 = 0;
			int num14 = 0;
			// Source 0 is selected only for the network query, and source 1 is restored right
			// after it. Later lookups in this method run against source 1.
			this.CM.ChangeConnectMDB(0);
			DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Network(Utils._Series, num.ToString());
			this.CM.ChangeConnectMDB(1);
			List<int> list2 = new List<int>();
			if (dataTable.Rows.Count > 0)
			{
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					int num15 = int.Parse(dataTable.Rows[i]["RC1_Type"].ToString());
					int num16 = int.Parse(dataTable.Rows[i]["RC2_Type"].ToString());
					// Remote controller types already taken are zeroed, so each type is drawn
					// once. Collection stops at two distinct types.
					if (list2.Count > 0)
					{
						for (int j = 0; j < list2.Count; j++)
						{
							if (num15 == list2[j])
							{
								num15 = 0;
							}
							if (num16 == list2[j])
							{
								num16 = 0;
							}
						}
					}
					if (num15 != 0)
					{
						DataTable dataTable2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(num15);
						list2.Add(num15);
						// num14 keeps the line count of the last type added. Later, a value of 2
						// shifts the controller boxes left by one split width.
						num14 = int.Parse(dataTable2.Rows[0]["LineNos"].ToString());
					}
					if (list2.Count >= 2)
					{
						break;
					}
					if (num16 != 0)
					{
						DataTable dataTable3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(num16);
						list2.Add(num16);
						num14 = int.Parse(dataTable3.Rows[0]["LineNos"].ToString());
					}
					if (list2.Count >= 2)
					{
						break;
					}
				}
			}
			if (num14 != 0 && list2.Count > 0)
			{
				int num18;
				for (int k = 0; k < list2.Count; k++)
				{
					if (num14 == 2)
					{
						num9 = num4 + this.gi_LnBiasX + this.gi_Indr_TrnsX + k * (this.gi_RC_Width + 2);
					}
					else
					{
						num9 = num4 + this.gi_NC_SpltWidth1 + this.gi_LnBiasX + this.gi_Indr_TrnsX + k * (this.gi_RC_Width + 2);
					}
					num10 = num3 + this.gi_NC_Height + this.gi_TrnsX;
					this.DXF_Rectangle(this.Bluepen[0], num9, num10, this.gi_RC_Width, this.gi_RC_Height, false);
					string text2 = "RC";
					this.DXF_MLTEXT(text2, this.g_fntX, this.g_Brush, num9 + 3, num10 + 1, true);
					num13 = list2[k];
					text2 = num13.ToString();
					int num17 = this.gi_RC_Height / 2;
					this.DXF_MLTEXT(text2, this.g_fntX, this.g_Brush, num9 + 3, num10 + num17, true);
					// Only the first controller's wiring is drawn, and only when its type has a
					// positive line count.
					if (k == 0)
					{
						DataTable dataTable4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(num13);
						num18 = ((dataTable4.Rows.Count > 0) ? ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable4.Rows[0]["LineNos"].ToString()) : 0);
						if (num18 > 0)
						{
							int num19 = num9 - this.gi_Indr_TrnsX;
							num10 = num3 + this.gi_NC_Height;
							num11 = num19;
							num12 = num10 + this.gi_TrnsX + this.gi_RC_Height / 2;
							this.DXF_WideLine(num19, num10, num11, num12, 3, 1, false);
							num9 = num11;
							num10 = num12;
							num11 = num9 + (this.gi_RC_Indr_OffsetX - this.gi_RC_TrnsX);
							num12 = num10;
							this.DXF_WideLine(num9, num10, num11, num12, 3, 1, false);
							if (num12 > this.gi_Draw_PosY_Max)
							{
								this.gi_Draw_PosY_Max = num12;
							}
						}
					}
				}
			}
			// The panel's top-left corner is returned for the caller.
			return new int[]
			{
				num4,
				num3
			};
		}

		/// <summary>
		/// This picks the RC1_Type that occurs in the most indoor rows. The &gt;= comparison means
		/// a tie goes to the type that comes later in the distinct list.
		/// </summary>
		private int getMostRC1Type(string series)
		{
			this.CM.ChangeConnectMDB(0);
			DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(series, false, "");
			this.CM.ChangeConnectMDB(1);
			int result = 0;
			int num = 0;
			foreach (DataRow dataRow in dataTable.DefaultView.ToTable(true, new string[]
			{
				"RC1_Type"
			}).Select())
			{
				// The value is inserted quoted into a DataTable filter expression.
				int length = dataTable.Select(string.Format("RC1_Type='{0}'", dataRow[0])).Length;
				if (length >= num)
				{
					result = int.Parse(dataRow[0].ToString());
					num = length;
				}
			}
			return result;
		}

		public void draw_NetConv_NetConv_transmission_SN()
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			// The signal line drops to gi_RB_TrnsY below the panel, then makes a raised notch (up
			// gi_RB_TrnsY, then down) before running to the right edge. The next outdoor's name is
			// labelled there, right-aligned to the edge.
			num = this.gi_NC_BiasX - 20;
			num2 = this.gi_NC_BiasY + this.gi_NC_Height + this.gi_RB_TrnsY;
			num3 = num + this.gi_NC_BiasX + this.gi_NC_TrnsX - this.gi_RB_angleX;
			num4 = num2;
			this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
			num = num3;
			num2 = num4;
			num3 = num + this.gi_RB_angleX;
			num4 = num2 - this.gi_RB_TrnsY;
			this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
			num = num3;
			num2 = num4;
			num3 = num + this.gi_RB_angleX;
			num4 = num2 + this.gi_RB_TrnsY;
			this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
			num = num3;
			num2 = num4;
			num3 = this.gi_PW_TotalVerX;
			num4 = num2;
			this.DXF_WideLine(num, num2, num3, num4, 5, 3, false);
			if (num4 > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = num4;
			}
			SizeF sizeF = default(SizeF);
			string nextOutdoor = this.GetNextOutdoor();
			sizeF = this._g.MeasureString(nextOutdoor, this.g_fntX);
			num = this.gi_PW_TotalVerX - (int)sizeF.Width;
			num2 += (int)sizeF.Height;
			this.DXF_MLTEXT(nextOutdoor, this.g_fntX, this.g_Brush, num, num2, true);
		}

		public void draw_NetConv_Indoor_transmission_SN()
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			num = this.gi_NC_TrnsX;
			num2 = this.gi_NC_BiasY + this.gi_NC_Height;
			num3 = num - this.gi_OutTrnsRBangleX;
			num4 = num2 + 25;
			this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
			num = num3;
			num2 = num4;
			num3 = num;
			num4 = this.gi_Indr_BiasY + this.gi_Indr_Height + this.gi_RB_angleY;
			this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
			num = num3;
			num2 = num4;
			num3 = this.gi_OutDrBiasX + this.gi_RC_TrnsX - this.gi_RB_angleX;
			num4 = num2;
			this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
			if (num4 > this.gi_Draw_PosY_Max)
			{
				this.gi_Draw_PosY_Max = num4;
			}
			num = num3;
			num2 = num4;
			num3 = num + this.gi_RB_angleX;
			num4 = num2 - this.gi_RB_angleY;
			this.DXF_WideLine(num, num2, num3, num4, 3, 1, false);
		}

		/// <summary>
		/// The combined index is VRF * 10000 + network converter index. For example, VRF "3" and
		/// converter "12" give "30012". This holds only while the converter index is below 10000.
		/// </summary>
		public string set_gs_OutdrIdx(string ps_VRF_Index, string ps_NetConv_Index)
		{
			string text = this.gs_OutdrIdx;
			string text2 = Utils._Series;
			string mL = Inst_Output.enm_Series.ML.ToString();
			string sN = Inst_Output.enm_Series.SN.ToString();
			string fM = Inst_Output.enm_Series.FM.ToString();
			bool flag = text2 == mL || text2 == sN || text2 == fM;
			if (flag)
			{
				string text5 = ps_VRF_Index;
				// The converter index is taken from the field gs_NetConv_Index, and the
				// ps_NetConv_Index argument is never read.
				string text6 = this.gs_NetConv_Index;
				string text7 = Utils._Series;
				string fM2 = Inst_Output.enm_Series.FM.ToString();
				if (text7 == fM2)
				{
					// Only FM defaults empty indexes to "1". For ML and SN an empty string reaches
					// int.Parse and throws FormatException.
					if (text5 == "")
					{
						text5 = "1";
					}
					if (text6 == "")
					{
						text6 = "1";
					}
				}
				text = (int.Parse(text5) * 10000 + int.Parse(text6)).ToString();
			}
			return text;
		}

		public void Draw_CRCOutDoor_FM(Bitmap _bmp)
		{
			new Inst_Output.Lib.Modure.OfficeClass();
			this.gs_Series = Inst_Output.enm_Series.FM.ToString();
			this.make_List_bmp(out _bmp, 1, this.gs_VRF_Index, this.gs_NetConv_Index);
			DataView dataView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(this.gs_Series));
			this.CM.ChangeConnectMDB(0);
			// gi_CRC_Optn_ID is -1 when no excluded-option row exists for the series.
			DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.D_VRF_Excluded(this.gs_Series, "");
			if (dataTable.Rows.Count > 0)
			{
				this.gi_CRC_Optn_ID = int.Parse(dataTable.Rows[0]["Optn_ID"].ToString());
			}
			else
			{
				this.gi_CRC_Optn_ID = -1;
			}
			this.CM.ChangeConnectMDB(1);
			// The maximum Y and the DXF offset are reset before any outdoor is drawn, so extents
			// from an earlier drawing do not carry over.
			this.gi_Draw_PosY_Max = 0;
			this.gi_DXF_Differ = 0;
			int num = 0;
			for (int i = 0; i < dataView.Count; i++)
			{
				this.CM.ChangeConnectMDB(0);
				DataTable dataTable2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(this.gs_Series, false, "");
				this.CM.ChangeConnectMDB(1);
				string text = dataView[i]["Outdr_Index"].ToString();
				this.gi_OutdrIdx = int.Parse(text);
				bool flag = this.isWithCRCOutdoor(this.gs_Series, text);
				if (flag)
				{
					List<int[]> list = new List<int[]>();
					DataView dataView2 = new DataView(dataTable2);
					dataView2.RowFilter = "Series='" + this.gs_Series + "' AND Outdr_Index=" + text.ToString();
					if (dataView2.Count > 0)
					{
						// Outdoor type and model come from row i, the outdoor being drawn.
						int num2 = int.Parse(dataView[i]["OutDR_Type"].ToString());
						int num3 = int.Parse(dataView[i]["OutDR_Model"].ToString());
						// Rows[0] is read without a count check. A model with no spec row throws.
						string text2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(num3).Rows[0]["Breaker"].ToString();
						int outdoor_HrFlag_OutdrType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(num2.ToString());
						List<string> list2 = new List<string>();
						this.get_AddressList(Utils._Series.ToString(), text, 2, out list2);
						int num4 = this.gi_OutDrBiasX;
						int num5 = this.gi_OutDrBiasY;
						int num6 = this.gi_OutrBitwnY;
						// num is the index of this outdoor among the CRC outdoors only. It sets
						// the vertical slot, so non-CRC outdoors leave no gap.
						int[] array = this.drawOutdoorFM(outdoor_HrFlag_OutdrType, int.Parse(this.gs_NetConv_Index), Convert.ToInt32(this.gs_OutdrIdx), num, dataView);
						this.makeIndoor_RC_Info_ML(dataView2);
						List<_IndrInfo[]> list3;
						List<int[]> list4 = this.drawBranchboxFM(array[0], array[1], dataView2, flag, out list3);
						this.makeIndoor_RC_Info_ML(dataView2);
						int num7 = 0;
						int num8;
						for (int j = 0; j < list4.Count; j++)
						{
							num8 = list4[j][2];
							num7 += num8;
						}
						this.makeIndoor_RC_Info_ML(dataView2);
						for (int k = 0; k < dataView2.Count; k++)
						{
							this.draw_Indoor_FM(outdoor_HrFlag_OutdrType, num, k, dataView2);
							int num9 = int.Parse(dataView2[k]["INDR_Index"].ToString());
							int num10 = k % this.gi_IndrDrawMax;
							int num11 = k / this.gi_IndrDrawMax;
							int num12 = this.gi_Indr_BiasX + num10 * this.gi_IndrBitwn_X;
							// The indoor grid wraps every gi_IndrDrawMax units. For example, with
							// a maximum of 6, k = 7 lands in column 1 of row 1, one gi_IndrBitwn_Y
							// below the first row.
							int num13 = this.gi_OutDrBiasY + this.gi_OutrBitwnY * num + (this.gi_Indr_BiasY - this.gi_OutDrBiasY) + num11 * this.gi_IndrBitwn_Y;
							list.Add(new int[]
							{
								num12,
								num13
							});
							this.draw_RC(k, num12, num13);
							this.draw_RC_Transmission(k, num12, num13);
							// The loop stops one indoor past the total port count num7, so list
							// holds at most num7 + 1 positions. The branch loop below indexes list
							// by the running num16.
							if (k > num7)
							{
								break;
							}
						}
						this.CM.ChangeConnectMDB(1);
						DataTable dataTable3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1.0, 2);
						double num14 = 0.0;
						if (dataTable3.Rows.Count > 0)
						{
							num14 = double.Parse(dataTable3.Rows[0]["RCA"].ToString());
						}
						dataTable3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1.0, 102);
						double num15 = 0.0;
						if (dataTable3.Rows.Count > 0)
						{
							num15 = double.Parse(dataTable3.Rows[0]["RCA"].ToString());
						}
						int num16 = 0;
						for (int l = 0; l < list4.Count; l++)
						{
							int[] array2 = list4[l];
							int num17 = array2[2];
							double num18 = 0.0;
							for (int m = 0; m < num17; m++)
							{
								// The guard stops at num16 == list.Count, so ports beyond the
								// recorded indoor positions are skipped.
								if (list.Count > num16)
								{
									DataTable dataTable4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(dataView2[num16]["INDR_Model"].ToString()));
									if (dataTable4.Rows.Count > 0)
									{
										double num19 = double.Parse(dataTable4.Rows[0]["MCA"].ToString());
										num18 += num19;
									}
									int[] array3 = list[num16];
									// m selects one of up to three ports on the branch box. Each
									// port sits gi_Indr_SpltWidth3 further right, and its
									// horizontal run is staggered at 3/4, 2/4 or 1/4 of the
									// vertical gap so the three runs do not overlap.
									if (m == 0)
									{
										// An indoor past the first gi_IndrDrawMax sits on a later
										// row. Its power line exits to the right edge
										// gi_PW_TotalVerX and re-enters from x = 0 on the row
										// below, instead of crossing other units.
										if (num16 < this.gi_IndrDrawMax)
										{
											int num20 = array2[0] + this.gi_TrnsX;
											int num21 = array2[1] + this.gi_Indr_Height;
											num8 = num20;
											int num22 = array3[1];
											this.DXF_WideLine(num20, num21, num8, num22, 5, 3, true);
										}
										else
										{
											int num23 = array2[0] + this.gi_TrnsX;
											int num24 = array2[1] + this.gi_Indr_Height;
											num8 = num23 + this.gi_TrnsX;
											// With integer division, a box at y 100 and a first
											// indoor at y 300 gives a drop of 200 / 4 = 50, so the
											// run turns at y 150.
											int num25 = num24 + (list[0][1] - array2[1]) / 4;
											this.DXF_WideLine(num23, num24, num8, num25, 5, 3, true);
											num23 = num8;
											num24 = num25;
											num8 = this.gi_PW_TotalVerX;
											num25 = num24;
											this.DXF_WideLine(num23, num24, num8, num25, 5, 3, true);
											num23 = 0;
											num24 = list[0][1] + this.gi_Indr_Height + (array3[1] - (list[0][1] + this.gi_Indr_Height)) / 4;
											num8 = array3[0] + this.gi_TrnsX;
											num25 = num24;
											this.DXF_WideLine(num23, num24, num8, num25, 5, 3, true);
											num23 = num8;
											num24 = num25;
											num8 = num23;
											num25 = array3[1];
											this.DXF_WideLine(num23, num24, num8, num25, 5, 3, true);
										}
									}
									else if (m == 1)
									{
										if (num16 < this.gi_IndrDrawMax)
										{
											int num26 = array2[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
											int num27 = array2[1] + this.gi_Indr_Height;
											num8 = num26 + this.gi_TrnsX;
											int num28 = array2[1] + (array3[1] - array2[1]) / 4 * 3;
											this.DXF_WideLine(num26, num27, num8, num28, 5, 3, true);
											num26 = num8;
											num27 = num28;
											num8 = array3[0] + this.gi_TrnsX;
											num28 = num27;
											this.DXF_WideLine(num26, num27, num8, num28, 5, 3, true);
											num26 = num8;
											num27 = num28;
											num8 = num26;
											num28 = array3[1];
											this.DXF_WideLine(num26, num27, num8, num28, 5, 3, true);
										}
										else
										{
											int num29 = array2[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
											int num30 = array2[1] + this.gi_Indr_Height;
											num8 = num29 + this.gi_TrnsX;
											int num31 = array2[1] + (list[0][1] - array2[1]) / 4 * 3;
											this.DXF_WideLine(num29, num30, num8, num31, 5, 3, true);
											num29 = num8;
											num30 = num31;
											num8 = this.gi_PW_TotalVerX;
											num31 = num30;
											this.DXF_WideLine(num29, num30, num8, num31, 5, 3, true);
											num29 = 0;
											num30 = list[0][1] + this.gi_Indr_Height + (array3[1] - (list[0][1] + this.gi_Indr_Height)) / 4 * 2;
											num8 = array3[0] + this.gi_TrnsX;
											num31 = num30;
											this.DXF_WideLine(num29, num30, num8, num31, 5, 3, true);
											num29 = num8;
											num30 = num31;
											num8 = num29;
											num31 = array3[1];
											this.DXF_WideLine(num29, num30, num8, num31, 5, 3, true);
										}
									}
									else if (m == 2)
									{
										if (num16 < this.gi_IndrDrawMax)
										{
											int num32 = array2[0] + this.gi_Indr_SpltWidth3 * 2 + this.gi_TrnsX;
											int num33 = array2[1] + this.gi_Indr_Height;
											num8 = num32 + this.gi_TrnsX;
											int num34 = array2[1] + (array3[1] - array2[1]) / 4 * 2;
											this.DXF_WideLine(num32, num33, num8, num34, 5, 3, true);
											num32 = num8;
											num33 = num34;
											num8 = array3[0] + this.gi_TrnsX;
											num34 = num33;
											this.DXF_WideLine(num32, num33, num8, num34, 5, 3, true);
											num32 = num8;
											num33 = num34;
											num8 = num32;
											num34 = array3[1];
											this.DXF_WideLine(num32, num33, num8, num34, 5, 3, true);
										}
										else
										{
											int num35 = array2[0] + this.gi_Indr_SpltWidth3 * 2 + this.gi_TrnsX;
											int num36 = array2[1] + this.gi_Indr_Height;
											num8 = num35 + this.gi_TrnsX;
											int num37 = array2[1] + (list[0][1] - array2[1]) / 4 * 2;
											this.DXF_WideLine(num35, num36, num8, num37, 5, 3, true);
											num35 = num8;
											num36 = num37;
											num8 = this.gi_PW_TotalVerX;
											num37 = num36;
											this.DXF_WideLine(num35, num36, num8, num37, 5, 3, true);
											num35 = 0;
											num36 = list[0][1] + this.gi_Indr_Height + (array3[1] - (list[0][1] + this.gi_Indr_Height)) / 4 * 3;
											num8 = array3[0] + this.gi_TrnsX;
											num37 = num36;
											this.DXF_WideLine(num35, num36, num8, num37, 5, 3, true);
											num35 = num8;
											num36 = num37;
											num8 = num35;
											num37 = array3[1];
											this.DXF_WideLine(num35, num36, num8, num37, 5, 3, true);
										}
									}
									num16++;
								}
							}
							// Column 5 of the branch-box entry picks which header RCA is added to
							// the summed indoor MCA: the one fetched with code 2 when it is zero,
							// else the one fetched with code 102. When no header row is found, 0
							// is added.
							if (array2[5] == 0)
							{
								num18 += num14;
							}
							else
							{
								num18 += num15;
							}
							// The label reads as "<breaker>/<sum>A". For example, breaker "20"
							// with MCA values 0.5 and 0.4 plus RCA 1.2 gives "20/2.1A". The double
							// is formatted with the current culture.
							string text3 = string.Format("{0}/{1}A", text2, num18);
							SizeF sizeF = this._g.MeasureString(text3, this.g_fntX);
							// The label is centred horizontally on the anchor at columns 3 and 4
							// and raised one text height above it.
							this.DXF_MLTEXT_COLOR(text3, this.g_fntX, this.g_Brush, array2[3] - (int)sizeF.Width / 2, array2[4] - sizeF.Height, 4);
						}
					}
					num++;
				}
			}
			this.draw_HeadLegend(false, this.gi_OutdrIdx);
		}
	}
}
