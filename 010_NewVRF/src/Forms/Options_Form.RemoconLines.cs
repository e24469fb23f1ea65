using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using NewVRF.Modure;
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
	public partial class Options_Form : Form
	{
		private DataTable Get_SelectedUnitOption()
		{
			int index = 0;
			DataTable dataTable;
			DataTable dataTable2;
			List<_ArgumentInfo> list;
			if (this.gi_Material_Kind == 1)
			{
				dataTable = this.gd_OutdrOption.Clone();
				dataTable2 = this.gdt_OutrOption;
				list = this.glst_DeletedOutdr;
				index = this.gi_OutDR_Index;
			}
			else
			{
				dataTable = this.gd_OthrOption.Clone();
				dataTable2 = this.gdt_OtherOption;
				list = this.glst_DeletedOthr;
				index = this.gi_Unit_SeqNo;
			}
			dataTable.Clear();
			bool flag = false;
			if (dataTable2 != null)
			{
				// Rows already edited for this unit are used first. If none exist, the deletion
				// list shows whether the user cleared them on purpose.
				DataRow[] array = dataTable2.Select(string.Format("Kind = {0} And SeqNo = {1}", this.gi_Material_Kind, index));
				
				if (array.Length != 0)
				{
					for (int i = 0; i < array.Length; i++)
					{
						dataTable.ImportRow(array[i]);
					}
					flag = true;
				}
				else
				{
					for (int j = 0; j < list.Count; j++)
					{
						if (list[j].Argument == this.gs_OtdrIdx && list[j].ArgNo == index)
						{
							flag = true;
							break;
						}
					}
				}
			}
			// Falls back to the options stored in the project only when nothing was edited and
			// nothing was deleted. Without the deletion check, cleared options would come back.
			if (!flag)
			{
				DataRow[] array2 = Utils._dtOutdrOption.Select(string.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", this.gs_OtdrIdx, this.gi_Material_Kind, index));
				for (int k = 0; k < array2.Length; k++)
				{
					dataTable.ImportRow(array2[k]);
				}
			}
			return dataTable;
		}

		/// <summary>
		/// Marks every indoor, outdoor and other unit as deleted, so Get_SelectedUnitOption does
		/// not reload saved options after the tables are cleared.
		/// </summary>
		private void All_Reset_Option()
		{
			this.glst_DeletedIndr.Clear();
			
			foreach (DataRow dataRow in this.g_IndoorDttbl.Rows)
			{
				this.glst_DeletedIndr.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataRow["INDR_Index"].ToString()));
			}
			if (this.gdt_Option != null)
			{
				this.gdt_Option.Clear();
			}
			this.glst_DeletedOutdr.Clear();
			
			foreach (DataRow dataRow2 in this.g_OutdoorDttbl.Rows)
			{
                _ArgumentInfo dargumentInfo = default(_ArgumentInfo);
                dargumentInfo.ArgNo = STC_GLB.Cnvrt_int(0, dataRow2["Index"].ToString());
				dargumentInfo.Argument = this.gs_OtdrIdx;
				this.glst_DeletedOutdr.Add(dargumentInfo);
			}
			if (this.gdt_OutrOption != null)
			{
				this.gdt_OutrOption.Clear();
			}
			this.glst_DeletedOthr.Clear();
			
			foreach (DataRow dataRow3 in this.g_OtherUnitDttbl.Rows)
			{
                _ArgumentInfo dargumentInfo = default(_ArgumentInfo);
                dargumentInfo.ArgNo = STC_GLB.Cnvrt_int(0, dataRow3["Index"].ToString());
                dargumentInfo.Argument = this.gs_OtdrIdx;
				this.glst_DeletedOthr.Add(dargumentInfo);
			}
			if (this.gdt_OtherOption != null)
			{
				this.gdt_OtherOption.Clear();
			}
			// Order matters here. Controller types are reset first, then the controller line
			// counts are recalculated, then the option lines. The tab is refreshed last so it
			// shows the new state.
			this.Reset_Remocon();
			this.ReSet_RC_IndoorRcLine();
			this.ReSet_Option_IndoorRcLine();
			this.tabControl_SelectedIndexChanged(this.tabControl1, null);
		}

		private void Reset_Remocon()
		{
			DataView dataView = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
			for (int i = 0; i < dataView.Count; i++)
			{
				int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["INDR_Type"].ToString());
				int num2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, num);
				// A unit that has no controller keeps no controller after the reset instead of
				// getting the series default.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["RC1_Type"].ToString()) == 0)
				{
					num2 = 0;
				}
				this.MakeRCInfo(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["INDR_Index"].ToString()), num2.ToString(), "0");
			}
			if (this.combRC1.SelectedItem != null)
			{
				if (((DataRowView)this.combRC1.SelectedItem)["ValueMember"].ToString() == "-1")
				{
					this.combRC1.SelectedValue = 0;
				}
				else
				{
					this.combRC1.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_wdtRow["INDR_Type"].ToString()));
				}
			}
			this.combRC2.SelectedValue = 0;
		}

		private void Set_RC_IndoorRcLine()
		{
			// Does nothing while the controller combo boxes are being filled, so the intermediate
			// selections are not written into the line table.
			if (this.gb_MkRcCmbFlg)
			{
				return;
			}
			string text = "0";
			string text2 = "0";
			if (this.combRC1.SelectedItem != null)
			{
				text = ((DataRowView)this.combRC1.SelectedItem)["ValueMember"].ToString();
			}
			if (this.combRC2.SelectedItem != null)
			{
				text2 = ((DataRowView)this.combRC2.SelectedItem)["ValueMember"].ToString();
			}
			DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			
			if (array.Length != 0)
			{
				array[0]["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, text);
				array[0]["RC2_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, text2);
				array[0]["RC_LineNos"] = this.DA.Get_RC_LineNos(text, text2);
				array[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(array[0]);
				// Every unit in the group is recalculated, not only this one, because the group
				// line count is built from all of their Indoor_LineNos values.
				this.Ditto_RCGrIndoor_LineNos(array[0]["RCGrNo"].ToString());
				this.Calc_RCGr_LineNos(array[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
				this.Check_RcNos(this.gi_INDR_Index);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		private void ReSet_RC_IndoorRcLine()
		{
			string text = "0";
			string text2 = "0";
			
			foreach (DataRow dataRow in this.gdt_RCInfo.Rows)
			{
				int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataRow["INDR_Index"].ToString());
				text = dataRow["RC1_Type"].ToString();
				text2 = dataRow["RC2_Type"].ToString();
				DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", num));
				
				if (array.Length != 0)
				{
					array[0]["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, text);
					array[0]["RC2_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, text2);
					array[0]["RC_LineNos"] = this.DA.Get_RC_LineNos(text, text2);
					array[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(array[0]);
					this.Ditto_RCGrIndoor_LineNos(array[0]["RCGrNo"].ToString());
					this.Calc_RCGr_LineNos(array[0]["RCGrNo"].ToString(), num);
					this.Check_RcNos(num);
					this.Reset_RCInfo_IndoorDttbl();
				}
			}
		}

		private void Ditto_RCGrIndoor_LineNos(string ps_RCGrNo)
		{
			// Group 0 means the unit is not in a group, and Calc_RCGr_LineNos handles it by unit
			// index.
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RCGrNo) == 0)
			{
				return;
			}
			DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", ps_RCGrNo));
			
			for (int i = 0; i < array.Length; i++)
			{
				array[i]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(array[i]);
			}
		}

		private void Set_Option_IndoorRcLine()
		{
			if (this.gd_IndrOptionMod == null)
			{
				return;
			}
			DataTable dt_in = this.gd_IndrOptionMod.Copy();
			DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			
			if (array.Length != 0)
			{
				int num;
				array[0]["Option_LineNos"] = this.DA.Get_IndrOption_LineNos(dt_in, out num);
				array[0]["WiredOptionNos"] = num;
				array[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(array[0]);
				this.Calc_RCGr_LineNos(array[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		private void Set_WiredOptionNos_IndoorRcLine(DataTable pdt_Optns, int pi_INDR_Index)
		{
			if (this.gd_IndrOptionMod == null)
			{
				return;
			}
			DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			
			if (array.Length != 0)
			{
				int num;
				this.DA.Get_IndrOption_LineNos(pdt_Optns, out num);
				array[0]["WiredOptionNos"] = num;
				// Uses gi_INDR_Index rather than pi_INDR_Index for the group calculation. When
				// both are ungrouped, this recalculates the currently selected unit.
				this.Calc_RCGr_LineNos(array[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
			}
		}

		private void ReSet_Option_IndoorRcLine()
		{
			
			foreach (DataRow dataRow in this.gdt_IndoorRcLine.Rows)
			{
				int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataRow["INDR_Index"].ToString());
				dataRow["Option_LineNos"] = 0;
				dataRow["WiredOptionNos"] = 0;
				dataRow["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dataRow);
				this.Calc_RCGr_LineNos(dataRow["RCGrNo"].ToString(), num);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		private void Calc_RCGr_LineNos(string ps_RCGrNo, int pi_INDR_Index)
		{
			DataRow[] array;
			// Line counts are read from a snapshot taken before the loop, found by CnectOrder.
			DataTable dataTable = this.gdt_IndoorRcLine.Copy();
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RCGrNo) == 0)
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			}
			else
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", ps_RCGrNo));
			}
			int num = 0;
			
			for (int i = 0; i < array.Length; i++)
			{
				int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["CnectOrder"].ToString());
				DataRow[] array2 = dataTable.Select(string.Format("CnectOrder = {0}", num2));
				if (array2.Length != 0)
				{
					int num3 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array2[0]["Indoor_LineNos"].ToString());
					// The first count seen becomes the group value. A later negative count, or a
					// positive count that differs from it, turns the group into -99. Zeros are
					// ignored. Example: 2,0,2 gives 2 and 2,3 gives -99.
					if (num == 0)
					{
						num = num3;
					}
					else
					{
						if (num3 < 0)
						{
							num = -99;
						}
						if (num3 > 0 && num != num3)
						{
							num = -99;
						}
					}
				}
			}
			
			for (int j = 0; j < array.Length; j++)
			{
				array[j]["RCGr_LineNos"] = num;
			}
		}

		private void Check_RcNos(int pi_idx)
		{
			DataRow[] array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_idx));
			
			if (array.Length != 0)
			{
				int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[0]["RCGrNo"].ToString());
				int num2;
				int num3;
				int num4;
				int num5;
				int num6;
				int num7;
				int num8;
				int num9;

                // Group-wide count of wired options, added to the wired controller count when
                // checked against the per-group limits below.
                int num16 = this.get_WiredOptionGrRCNos(pi_idx, num);
                // Fills the per-group controller counters used by the checks that follow; the
                // return value is the total number of controllers with a non-zero type in RC1 or
                // RC2 across the group.
                int num17 = this.get_RCGrRCNos(pi_idx, num, out num2, out num3, out num4, out num5, out num6, out num7, out num8, out num9);
                
                // The checks run in a fixed priority, and only the first match writes its negative
                // code. Once any code is stored, the later checks return early because
                // RCGr_LineNos is below zero.
                if (num != 0 && num3 > 0)
                {
                    array[0]["RCGr_LineNos"] = -96;
                    this.Ditto_RCGr_RCGr_LineNos(num, -96);
                    return;
                }
                else if (num != 0 && num8 > 0)
				{
					array[0]["RCGr_LineNos"] = -91;
					return;
				}
                else if (num4 > 1)
                {
                    array[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(num, -95);
                    return;
                }
                else if (num4 == 1 && num2 - num5 > 0)
                {
                    array[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(num, -95);
                    return;
                }
                else if (num4 == 1 && num16 > 0)
                {
                    array[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(num, -95);
                    return;
                }
                else if (num6 > 1)
                {
                    array[0]["RCGr_LineNos"] = -94;
                    this.Ditto_RCGr_RCGr_LineNos(num, -94);
                    return;
                }
                else if (num17 == 0 && !this.gb_NoRc_Permit && !this.Is_RCGrDXKOne(pi_idx, num) && !this.RC_CombBoxEnableControl(pi_idx) && this.g_wdtRow != null)
				{
					if (!(Utils._Series == enm_Series.SN.ToString()) || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_wdtRow["INDR_Type"].ToString()) != 30005)
					{
						bool flag = true;
						int hrFlag_M_OutdrType = this.DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString());
						// On these outdoor kinds, a network connection counts in place of a local
						// controller.
						if (hrFlag_M_OutdrType == 2 || hrFlag_M_OutdrType == 3)
						{
							if (this.Is_Connect_Network())
							{
								flag = false;
							}
						}
						if (flag)
						{
							array[0]["RCGr_LineNos"] = -98;
							this.Ditto_RCGr_RCGr_LineNos(num, -98);
							return;
						}
					}
				}
				// Stops here if an earlier step, such as Calc_RCGr_LineNos, already wrote an error
				// code into this row.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[0]["RCGr_LineNos"].ToString()) < 0)
				{
					return;
				}
				int num18 = 0;
				int num19 = this.Get_RCMaxNos(array[0], out num18);
				// A negative num18 skips the count limits. Otherwise the cap is 4 wired devices,
				// or 2 when num18 is 3. A second cap is 4 without a Wi-Fi adapter and 2 with one.
				// Example: with 3 wired devices and a Wi-Fi adapter the code is -89, and with 5 it
				// is -97.
				if (num18 >= 0)
				{
					num19 = 4;
					if (num18 == 3)
					{
						num19 = 2;
					}
					int num20 = 2;
					if (num9 == 0)
					{
						
						num20 = 4;
					}
					if (num2 + num16 > num19)
					{
						array[0]["RCGr_LineNos"] = -97;
						this.Ditto_RCGr_RCGr_LineNos(num, -97);
						return;
					}
					if (num2 + num16 > num20)
					{
						array[0]["RCGr_LineNos"] = -89;
						this.Ditto_RCGr_RCGr_LineNos(num, -89);
						return;
					}
                    
                    // A valid count is stored as the group line count and copied to every unit in
                    // the group. The option checks below can still overwrite this unit's row with
                    // an error.
                    array[0]["RCGr_LineNos"] = num18;
					this.Ditto_RCGr_RCGr_LineNos(num, num18);
				}
				//OptionConnect; R32冷媒系統只可連接R32配件
				if (hasR32Option(pi_idx))
				{
					array[0]["RCGr_LineNos"] = -101;
					return;
				}
				//系統室內機區別 : R32冷媒系統只可連接R32室內機
				if (!this.checkR32Room(pi_idx))
				{
					array[0]["RCGr_LineNos"] = -102;
					return;
				}
				//OptionConnect; R32冷媒系統,R32配件個數限制
				int r32Optn_err = this.Check_R32Option(pi_idx);
				if(r32Optn_err!=0)
				{
					array[0]["RCGr_LineNos"] = r32Optn_err;
					return;
				}				
				int num21;
				if (!this.Check_OnlyOneOption(pi_idx, out num21))
				{
					// A negative num21 means the unit type allows two Only_One options but more
					// than two were found (-90). Otherwise any duplicate is not allowed (-93).
					if (num21 < 0)
					{
						array[0]["RCGr_LineNos"] = -90;
						return;
					}
					array[0]["RCGr_LineNos"] = -93;
					return;
				}
				else
				{
					if (this.Inhibit_CombinedUse(array[0]))
					{
						array[0]["RCGr_LineNos"] = -92;
						return;
					}
					int option_OnlyOne_Nos = this.Get_Option_OnlyOne_Nos(pi_idx);
					if (num7 > 0 && option_OnlyOne_Nos > 0)
					{
						array[0]["RCGr_LineNos"] = -95;
						this.Ditto_RCGr_RCGr_LineNos(num, -95);
						return;
					}
				}
			}
			// Network errors go into a separate field, so they never overwrite RCGr_LineNos. The
			// field is cleared first so a stale value does not remain, and these checks apply to
			// the ML and SN series only.
			this.gi_NetwrkErr = 0;
			string series2 = Utils._Series;
			if (!(series2 == enm_Series.ML.ToString()) && !(series2 == enm_Series.SN.ToString()))
			{
				return;
			}
			int num22 = 0;
			
			bool flag2 = this.Check_hasWifiAdp_And_Network(pi_idx, out num22);
			//同網路群組必須選同一個網路選項 or 只能有一台室內機
			int num23 = this.CM.Get_SameNetwork_SameOption_Assigned(num22, this.gdt_NetworkDetail, this.gdt_NetWrkOption);
			// Units in one network group must all select the same network option. More than one
			// distinct option gives -1. The adapter name is looked up only when this unit has no
			// Wi-Fi adapter of its own.
			if (num23 > 1)
			{
				this.gi_NetwrkErr = -1;
				if (!flag2)
				{
					int num24;
					string argument = this.CM.get_WiFiADP_Indoor(Utils._Series, 1, this.gdt_NetWrkOption, out num24);

					enm_Brand enm_Brand = (enm_Brand)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
					this.gs_WifiADPName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, argument), num24, enm_Brand);
				}
				return;
			}
			if (num23 == 1 && this.CM.Get_SameNetwork_Assigned_IndoorNos(num22, this.gdt_NetworkDetail) > 1)
			{
				this.gi_NetwrkErr = -1;
				if (!flag2)
				{
					int num25;
					string argument2 = this.CM.get_WiFiADP_Indoor(Utils._Series, 1, this.gdt_NetWrkOption, out num25);

					enm_Brand enm_Brand2 = (enm_Brand)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
					this.gs_WifiADPName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, argument2), num25, enm_Brand2);
				}
				return;
			}
			if (!this.Check_Network_DiredOption_Nos(pi_idx, num22))
			{
				this.gi_NetwrkErr = -2;
				this.gs_WifiADPName = this.get_WiredOption_OptnName();
				return;
			}
			string text;
			if (this.Check_CentralRC(out text))
			{
				this.gi_NetwrkErr = -3;
				this.gs_WifiADPName = text;
			}
		}

		private bool Check_Network_DiredOption_Nos(int pi_idx, int pi_NetW_Index)
		{
			bool flag = true;
			int[] array = new int[]
			{
				1,
				2
			};
			int num = this.CM.Get_SameNetwork_WiredOption(pi_NetW_Index, this.gdt_NetworkDetail, this.gdt_NetWrkOption);
			DataRow[] array2 = this.gdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
			
			if (array2.Length != 0)
			{
				int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array2[0]["CntrllrID"].ToString());
				if (num2 == 21 || num2 == 22)
				{
					// CntrllrID 21 maps to port type 1 and 22 maps to port type 2. Any other ID is
					// not checked, so the method returns true.
					int portType = array[num2 - 21];
					int wiredRC_EmptyPortNos = this.DA.Get_WiredRC_EmptyPortNos(portType, array2[0]["RC1_Type"].ToString(), array2[0]["RC2_Type"].ToString());
					// The check fails when the network's wired options need more ports than the
					// selected controllers leave free.
					if (wiredRC_EmptyPortNos - num < 0)
					{
						flag = false;
					}
				}
			}
			return flag;
		}

		private string get_WiredOption_OptnName()
		{
			string result = "";
			DataRow[] array = this.gdt_NetWrkOption.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			for (int i = 0; i < array.Length; i++)
			{
				DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(array[i]["Optn_Kind"].ToString());
				if (dataTable.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["LineNos"].ToString()) > 0)
				{
					result = array[i]["Model"].ToString();
					break;
				}
			}
			return result;
		}

		private bool Inhibit_CombinedUse(DataRow p_dtRow)
		{
			bool result = false;
			int rc_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["RC1_Type"].ToString());
			int rc_Type2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["RC2_Type"].ToString());
			if (rc_Type > 0)
			{
				DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rc_Type);
				if (dataTable.Rows.Count > 0)
				{
					int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["Only_One"].ToString());
					// Only_One values of 10 or more are exclusive pairs, so RC1 and RC2 with the
					// same such value cannot be combined.
					if (num >= 10)
					{
						DataTable dataTable2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rc_Type2);
						if (dataTable2.Rows.Count > 0)
						{
							int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable2.Rows[0]["Only_One"].ToString());
							if (num == num2)
							{
								result = true;
							}
						}
					}
				}
			}
			return result;
		}

		private void Ditto_RCGr_RCGr_LineNos(int pi_RCGrNo, int pi_RCGr_LineNos)
		{
			if (pi_RCGrNo == 0)
			{
				return;
			}
			
			foreach (DataRow dataRow in this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGrNo)))
			{
				dataRow["RCGr_LineNos"] = pi_RCGr_LineNos;
			}
		}

		private int get_RCGrRCNos(int pi_Idx, int pi_RCGr, out int pi_WiredRCGrNos, out int pi_noGrRcNos, out int pi_onlyRcNos, out int pi_onlyWdRcNos, out int pi_only2RcNos, out int pi_only3RcNos, out int pi_WifiNos, out int pi_DesignRC)
		{
			int num = 0;
			pi_WiredRCGrNos = 0;
			pi_noGrRcNos = 0;
			pi_onlyRcNos = 0;
			pi_onlyWdRcNos = 0;
			pi_only2RcNos = 0;
			pi_only3RcNos = 0;
			pi_WifiNos = 0;
			pi_DesignRC = 0;
			DataRow[] array;
			if (pi_RCGr == 0)
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
			}
			else
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
			}
			for (int i = 0; i < array.Length; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					string columnName = "RC" + (j + 1).ToString() + "_Type";
					int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i][columnName].ToString());
					if (num2 > 0)
					{
						num++;
						DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(num2);
						if (dataTable.Rows.Count > 0)
						{
							int num3 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["LineNos"].ToString());
							if (num3 > 0)
							{
								pi_WiredRCGrNos++;
							}
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["no_Group"].ToString()) == 1)
							{
								pi_noGrRcNos++;
							}
							int num4 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["Only_One"].ToString());
							// Only_One values 1 and 3 are both counted as single-only controllers,
							// and 3 is also counted on its own. Value 2 is a separate count.
							if (num4 == 1 || num4 == 3)
							{
								pi_onlyRcNos++;
								if (num3 > 0)
								{
									pi_onlyWdRcNos++;
								}
								if (num4 == 3)
								{
									pi_only3RcNos++;
								}
							}
							else if (num4 == 2)
							{
								pi_only2RcNos++;
							}
							int num5 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["DesignRC"].ToString());
							if (num5 > 0)
							{
								pi_DesignRC = num5;

								this.gs_DsgnRCName = dataTable.Rows[0]["RCName_F"].ToString();
								if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
								{
									this.gs_DsgnRCName = dataTable.Rows[0]["RCName_G"].ToString();
								}
							}
						}
					}
				}
				// Wi-Fi adapters are counted only for grouped units. The same pi_Idx is used on
				// every pass through the loop, so the count grows with the number of rows in the
				// group.
				if (pi_RCGr > 0)
				{
					int num6 = 0;
					int num7 = this.CM.Get_Option_WiFiADP_Nos(pi_Idx, 1, this.gd_IndrOptionMod, out num6);
					if (num7 > 0)
					{
						pi_WifiNos += num7;


						this.gs_WifiADPName = this.CM.Get_WiadapterName(this.gd_IndrOptionMod, pi_Idx.ToString(), num6);
					}
				}
			}
			return num;
		}

		private int get_WiredOptionGrRCNos(int pi_Idx, int pi_RCGr)
		{
			int num = 0;
			DataRow[] array;
			if (pi_RCGr == 0)
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
			}
			else
			{
				array = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
			}
			for (int i = 0; i < array.Length; i++)
			{
				num += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["WiredOptionNos"].ToString());
			}
			return num;
		}

		private bool Check_OnlyOneOption(int pi_Idx, out int pi_err)
		{
			bool flag = true;
			pi_err = 0;
			if (this.gd_IndrOptionMod != null)
			{
				DataRow[] array = this.gd_IndrOptionMod.Select(string.Format("INDR_Index = {0}", pi_Idx));
				for (int i = 0; i < array.Length; i++)
				{
					int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["Optn_Kind"].ToString());
					if (num > 0)
					{
						DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(num.ToString());
						if (dataTable.Rows.Count > 0)
						{
							int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["Only_One"].ToString());
							if (num2 > 0)
							{
								int num3 = num2;
								int num4 = 0;
								//有低球才判斷漏氣
								bool flag2 = this.have_ExpKit(this.gd_IndrOptionMod);
								// Leak sensors are left out of the duplicate count when an
								// expansion kit is present.
								if (!(this.get_R32OptionKind(num) == enm_R32Safe.LeakSensor && flag2))
								{
									num4 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["Nos"].ToString());
								}
								for (int j = i + 1; j < array.Length; j++)
								{
									int num5 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[j]["Optn_Kind"].ToString());
									if (num5 > 0)
									{
										DataTable dataTable2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(num5.ToString());
										if (dataTable2.Rows.Count > 0)
										{
											int num6 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable2.Rows[0]["Only_One"].ToString());
											if (num6 > 0 && num3 == num6 && !(this.get_R32OptionKind(num5) == enm_R32Safe.LeakSensor && flag2))
											{
												num4 += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[j]["Nos"].ToString());
											}
										}
									}
								}
								if (num4 > 1)
								{
									string indoorUnit_Type = this.get_INDR_Type_IndoorDttbl(pi_Idx);
									if (this.DA.Is_Allow_OnlyOne_Optinos(Utils._Series, indoorUnit_Type))
									{
										// Unit types that allow it may have up to two options
										// sharing the same Only_One value.
										if (num4 <= 2)
										{
											continue;
										}
										pi_err = -90;
										flag = false;
										break;
									}
									else
									{
										flag = false;
										break;
									}
								}
							}
						}
					}
				}
			}
			return flag;
		}

		private bool have_ExpKit(DataTable pdt_in)
		{
			bool result = false;
			if (pdt_in == null || !pdt_in.Columns.Contains("Optn_Kind"))
			{
				return result;
			}

			foreach (DataRow dataRow in pdt_in.Rows)
			{
				if (this.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataRow["Optn_Kind"].ToString())) == enm_R32Safe.ExpKit)
				{
					result = true;
				}
			}
			return result;
		}

		private string get_INDR_Type_IndoorDttbl(int pi_INDR_Index)
		{
			string result = "";
			DataRow[] array = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			if (array.Length != 0)
			{
				result = array[0]["INDR_Type"].ToString();
			}
			return result;
		}

		private string get_INDR_Model_IndoorDttbl(int pi_INDR_Index)
		{
			string result = string.Empty;
			DataRow[] array = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));

			if (array.Length == 0)
			{
				return result;
			}

			result = array[0]["xModel"].ToString();

			return result;
		}
		private string get_INDR_Model_Key_IndoorDttbl(int pi_INDR_Index)
		{
			string result = string.Empty;
			DataRow[] array = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));

			if (array.Length == 0)
			{
				return result;
			}

			result = array[0]["INDR_Model"].ToString();

			return result;
		}
		private int Get_Option_OnlyOne_Nos(int pi_Idx)
		{
			int num = 0;
			if (this.gd_IndrOptionMod != null)
			{
				DataRow[] array = this.gd_IndrOptionMod.Select(string.Format("INDR_Index = {0}", pi_Idx));
				for (int i = 0; i < array.Length; i++)
				{
					int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["Optn_Kind"].ToString());
					if (num2 > 0)
					{
						DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(num2.ToString());
						if (dataTable.Rows.Count > 0)
						{
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["Only_One"].ToString()) == 1)
							{
								num += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, array[i]["Nos"].ToString());
							}
						}
					}
				}
			}
			return num;
		}

		private void Check_RCNosAtLoad()
		{
			DataView dataView = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
			for (int i = 0; i < dataView.Count; i++)
			{
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["FutureFlag"].ToString()) == 0)
				{
					int num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["INDR_Index"].ToString());
					this.Check_RcNos(num);
					this.Reset_RCInfo_IndoorDttbl();
				}
			}
		}

		private bool Is_RCGrDXKOne(int pi_idx, int pi_RCGrNo)
		{
			bool result = false;
			int num = 0;
			// An ungrouped unit counts as a group of one. Only types 30001 and 30002 are treated
			// as DX kits here.
			if (pi_RCGrNo == 0)
			{
				num = 1;
			}
			else
			{
				num = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGrNo)).Length;
			}
			if (num == 1)
			{
				DataView dataView = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
				dataView.RowFilter = string.Format("INDR_Index = {0}", pi_idx);
				if (dataView.Count > 0)
				{
					int num2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["INDR_Type"].ToString());
					if (num2 == 30001 || num2 == 30002)
					{
						result = true;
					}
				}
			}
			return result;
		}
	}
}
