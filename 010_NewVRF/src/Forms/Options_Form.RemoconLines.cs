/*
 * Keeps the per-indoor-unit rows of gdt_IndoorRcLine in step with the chosen remote controllers
 * and options, and checks each unit or remote-controller group against the selection rules.
 * Setters such as Set_RC_IndoorRcLine and Set_Option_IndoorRcLine update one row's type and
 * line-count columns. Calc_RCGr_LineNos then merges Indoor_LineNos across the group into
 * RCGr_LineNos, and Check_RcNos may overwrite that with a negative code when a rule fails. A row
 * with RCGrNo 0 stands alone, while rows sharing a nonzero RCGrNo share results through the Ditto
 * helpers. The reset paths mark every unit as deleted and empty the edited option tables before
 * recomputing, and the network checks set gi_NetwrkErr and gs_WifiADPName for the ML and SN series
 * only.
 */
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
		/// <summary>
		/// Builds a table with the option schema for the current unit and fills it from one of two
		/// sources. It uses rows already edited in memory, or saved rows from Utils._dtOutdrOption
		/// only when no edited rows exist and the unit is not in the deleted list. Kind 1 uses the
		/// outdoor tables and gi_OutDR_Index, and any other kind uses the other-unit tables and
		/// gi_Unit_SeqNo.
		/// </summary>
		private DataTable Get_SelectedUnitOption()
		{
			int index = 0;
			DataTable dt_UnitOption;
			DataTable dt_EditedOption;
			List<_ArgumentInfo> lst_Deleted;
			if (this.gi_Material_Kind == 1)
			{
				dt_UnitOption = this.gd_OutdrOption.Clone();
				dt_EditedOption = this.gdt_OutrOption;
				lst_Deleted = this.glst_DeletedOutdr;
				index = this.gi_OutDR_Index;
			}
			else
			{
				dt_UnitOption = this.gd_OthrOption.Clone();
				dt_EditedOption = this.gdt_OtherOption;
				lst_Deleted = this.glst_DeletedOthr;
				index = this.gi_Unit_SeqNo;
			}
			dt_UnitOption.Clear();
			bool bl_EditedOrDeleted = false;
			// When the edited table is null, bl_EditedOrDeleted stays false and the saved rows are
			// loaded.
			if (dt_EditedOption != null)
			{
				// Rows already edited for this unit are used first. If none exist, the deletion
				// lst_Deleted shows whether the user cleared them on purpose.
				DataRow[] dr_Edited = dt_EditedOption.Select(string.Format("Kind = {0} And SeqNo = {1}", this.gi_Material_Kind, index));
				
				if (dr_Edited.Length != 0)
				{
					for (int i = 0; i < dr_Edited.Length; i++)
					{
						dt_UnitOption.ImportRow(dr_Edited[i]);
					}
					bl_EditedOrDeleted = true;
				}
				else
				{
					// A match needs both the outdoor index string and the unit number. A match
					// leaves the result empty instead of falling back to the saved rows.
					for (int j = 0; j < lst_Deleted.Count; j++)
					{
						if (lst_Deleted[j].Argument == this.gs_OtdrIdx && lst_Deleted[j].ArgNo == index)
						{
							bl_EditedOrDeleted = true;
							break;
						}
					}
				}
			}
			// Example: unit 2 with no edited rows and no deleted entry loads every saved row whose
			// Outdr_Index, Kind and SeqNo match gs_OtdrIdx, the kind and 2.
			if (!bl_EditedOrDeleted)
			{
				DataRow[] dr_Saved = Utils._dtOutdrOption.Select(string.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", this.gs_OtdrIdx, this.gi_Material_Kind, index));
				for (int k = 0; k < dr_Saved.Length; k++)
				{
					dt_UnitOption.ImportRow(dr_Saved[k]);
				}
			}
			return dt_UnitOption;
		}

		/// <summary>
		/// Clears every option selection by recording each indoor, outdoor and other unit as
		/// deleted and emptying the edited option tables. After this, Get_SelectedUnitOption finds
		/// a deleted entry and returns no rows instead of saved ones. It then resets the
		/// controllers, recomputes the line counts and refreshes the current tab.
		/// </summary>
		private void All_Reset_Option()
		{
			// Each deleted list is cleared before refilling, so repeated resets do not pile up
			// duplicate entries.
			this.glst_DeletedIndr.Clear();
			
			foreach (DataRow dr_Indoor in this.g_IndoorDttbl.Rows)
			{
				this.glst_DeletedIndr.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Index"].ToString()));
			}
			if (this.gdt_Option != null)
			{
				this.gdt_Option.Clear();
			}
			this.glst_DeletedOutdr.Clear();
			
			foreach (DataRow dr_Outdoor in this.g_OutdoorDttbl.Rows)
			{
                _ArgumentInfo dargumentInfo = default(_ArgumentInfo);
                dargumentInfo.ArgNo = STC_GLB.Cnvrt_int(0, dr_Outdoor["Index"].ToString());
				dargumentInfo.Argument = this.gs_OtdrIdx;
				this.glst_DeletedOutdr.Add(dargumentInfo);
			}
			if (this.gdt_OutrOption != null)
			{
				this.gdt_OutrOption.Clear();
			}
			this.glst_DeletedOthr.Clear();
			
			foreach (DataRow dr_Other in this.g_OtherUnitDttbl.Rows)
			{
                _ArgumentInfo dargumentInfo = default(_ArgumentInfo);
                dargumentInfo.ArgNo = STC_GLB.Cnvrt_int(0, dr_Other["Index"].ToString());
                dargumentInfo.Argument = this.gs_OtdrIdx;
				this.glst_DeletedOthr.Add(dargumentInfo);
			}
			if (this.gdt_OtherOption != null)
			{
				this.gdt_OtherOption.Clear();
			}
			// Reset_Remocon runs first, then ReSet_RC_IndoorRcLine copies the controller types
			// from gdt_RCInfo into the line rows. The option line counts are zeroed next, and the
			// tab handler is called with null event args to redraw.
			this.Reset_Remocon();
			this.ReSet_RC_IndoorRcLine();
			this.ReSet_Option_IndoorRcLine();
			this.tabControl_SelectedIndexChanged(this.tabControl1, null);
		}

		/// <summary>
		/// For each indoor unit of this outdoor unit, passes MakeRCInfo the series default RC1 type
		/// for its indoor type and an RC2 type of "0". It then sets both combo boxes to match.
		/// </summary>
		private void Reset_Remocon()
		{
			DataView dv_Indoor = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
			for (int i = 0; i < dv_Indoor.Count; i++)
			{
				int li_INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[i]["INDR_Type"].ToString());
				int li_RCType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, li_INDR_Type);
				// A unit whose RC1_Type is already 0 gets type 0 even when a default exists. For
				// example, a unit stored without a controller stays without one.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[i]["RC1_Type"].ToString()) == 0)
				{
					li_RCType = 0;
				}
				this.MakeRCInfo(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[i]["INDR_Index"].ToString()), li_RCType.ToString(), "0");
			}
			if (this.combRC1.SelectedItem != null)
			{
				// A selected "-1" entry maps to 0. Any other selection is replaced by the default
				// for g_wdtRow's indoor type.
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

		/// <summary>
		/// Copies the two combo box selections into the line row of gi_INDR_Index, then recomputes
		/// its RC and indoor line counts, the rest of its group, the group total and the rule
		/// checks. It returns at once while gb_MkRcCmbFlg is set, so events raised during that time
		/// write nothing.
		/// </summary>
		private void Set_RC_IndoorRcLine()
		{
			if (this.gb_MkRcCmbFlg)
			{
				return;
			}
			// A combo box with no selection counts as type "0".
			string ls_RC1Type = "0";
			string ls_RC2Type = "0";
			if (this.combRC1.SelectedItem != null)
			{
				ls_RC1Type = ((DataRowView)this.combRC1.SelectedItem)["ValueMember"].ToString();
			}
			if (this.combRC2.SelectedItem != null)
			{
				ls_RC2Type = ((DataRowView)this.combRC2.SelectedItem)["ValueMember"].ToString();
			}
			DataRow[] dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			
			if (dr_RcLine.Length != 0)
			{
				dr_RcLine[0]["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_RC1Type);
				dr_RcLine[0]["RC2_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_RC2Type);
				dr_RcLine[0]["RC_LineNos"] = this.DA.Get_RC_LineNos(ls_RC1Type, ls_RC2Type);
				dr_RcLine[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dr_RcLine[0]);
				// Indoor_LineNos of this row must be set before Calc_RCGr_LineNos merges the
				// group. Check_RcNos runs after the merge because it may overwrite RCGr_LineNos
				// with a negative code.
				this.Ditto_RCGrIndoor_LineNos(dr_RcLine[0]["RCGrNo"].ToString());
				this.Calc_RCGr_LineNos(dr_RcLine[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
				this.Check_RcNos(this.gi_INDR_Index);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		/// <summary>
		/// Does the same work as Set_RC_IndoorRcLine for every row of gdt_RCInfo, using the stored
		/// types instead of the combo boxes and without the gb_MkRcCmbFlg guard. Units without a
		/// line row are skipped.
		/// </summary>
		private void ReSet_RC_IndoorRcLine()
		{
			string ls_RC1Type = "0";
			string ls_RC2Type = "0";
			
			foreach (DataRow dr_RCInfo in this.gdt_RCInfo.Rows)
			{
				int li_IndrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RCInfo["INDR_Index"].ToString());
				ls_RC1Type = dr_RCInfo["RC1_Type"].ToString();
				ls_RC2Type = dr_RCInfo["RC2_Type"].ToString();
				DataRow[] dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", li_IndrIndex));
				
				if (dr_RcLine.Length != 0)
				{
					dr_RcLine[0]["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_RC1Type);
					dr_RcLine[0]["RC2_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_RC2Type);
					dr_RcLine[0]["RC_LineNos"] = this.DA.Get_RC_LineNos(ls_RC1Type, ls_RC2Type);
					dr_RcLine[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dr_RcLine[0]);
					this.Ditto_RCGrIndoor_LineNos(dr_RcLine[0]["RCGrNo"].ToString());
					this.Calc_RCGr_LineNos(dr_RcLine[0]["RCGrNo"].ToString(), li_IndrIndex);
					this.Check_RcNos(li_IndrIndex);
					this.Reset_RCInfo_IndoorDttbl();
				}
			}
		}

		/// <summary>
		/// RCGrNo 0 means the unit is not in a group, so nothing happens. Otherwise each row in the
		/// group gets its Indoor_LineNos recomputed from its own columns.
		/// </summary>
		private void Ditto_RCGrIndoor_LineNos(string ps_RCGrNo)
		{
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RCGrNo) == 0)
			{
				return;
			}
			DataRow[] dr_GrRcLine = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", ps_RCGrNo));
			
			for (int i = 0; i < dr_GrRcLine.Length; i++)
			{
				dr_GrRcLine[i]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dr_GrRcLine[i]);
			}
		}

		/// <summary>
		/// Recomputes the option line count and wired option count of the current unit from a copy
		/// of gd_IndrOptionMod, then its Indoor_LineNos and the group total. Nothing happens when
		/// the option table is null or the unit has no line row.
		/// </summary>
		private void Set_Option_IndoorRcLine()
		{
			if (this.gd_IndrOptionMod == null)
			{
				return;
			}
			DataTable dt_in = this.gd_IndrOptionMod.Copy();
			DataRow[] dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			
			if (dr_RcLine.Length != 0)
			{
				int li_WiredOptionNos;
				dr_RcLine[0]["Option_LineNos"] = this.DA.Get_IndrOption_LineNos(dt_in, out li_WiredOptionNos);
				dr_RcLine[0]["WiredOptionNos"] = li_WiredOptionNos;
				dr_RcLine[0]["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dr_RcLine[0]);
				this.Calc_RCGr_LineNos(dr_RcLine[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		/// <summary>
		/// Updates only the WiredOptionNos of the given unit, counted from pdt_Optns, and discards
		/// the returned option line count before recomputing the group total. It returns early when
		/// gd_IndrOptionMod is null, even though pdt_Optns is the table that gets counted.
		/// </summary>
		private void Set_WiredOptionNos_IndoorRcLine(DataTable pdt_Optns, int pi_INDR_Index)
		{
			if (this.gd_IndrOptionMod == null)
			{
				return;
			}
			DataRow[] dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			
			if (dr_RcLine.Length != 0)
			{
				int li_WiredOptionNos;
				this.DA.Get_IndrOption_LineNos(pdt_Optns, out li_WiredOptionNos);
				dr_RcLine[0]["WiredOptionNos"] = li_WiredOptionNos;
				this.Calc_RCGr_LineNos(dr_RcLine[0]["RCGrNo"].ToString(), this.gi_INDR_Index);
			}
		}

		/// <summary>
		/// Zeroes the option and wired option counts on every line row, then recomputes each unit's
		/// Indoor_LineNos and group total.
		/// </summary>
		private void ReSet_Option_IndoorRcLine()
		{
			
			foreach (DataRow dr_RcLine in this.gdt_IndoorRcLine.Rows)
			{
				int li_IndrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcLine["INDR_Index"].ToString());
				dr_RcLine["Option_LineNos"] = 0;
				dr_RcLine["WiredOptionNos"] = 0;
				dr_RcLine["Indoor_LineNos"] = this.DA.Get_Indoor_LineNos(dr_RcLine);
				this.Calc_RCGr_LineNos(dr_RcLine["RCGrNo"].ToString(), li_IndrIndex);
				this.Reset_RCInfo_IndoorDttbl();
			}
		}

		/// <summary>
		/// Merges the Indoor_LineNos of every row in the group, or of the single unit when RCGrNo
		/// is 0, into one RCGr_LineNos value written to each of those rows. The first nonzero value
		/// is kept, and later zeros are ignored. A later negative value, or a positive value that
		/// differs, gives -99. Example: 2, 0, 2 gives 2; 2, 3 gives -99; 0, 0 gives 0.
		/// </summary>
		private void Calc_RCGr_LineNos(string ps_RCGrNo, int pi_INDR_Index)
		{
			DataRow[] dr_GrRcLine;
			// Values are read from a snapshot copy, matched by each row's CnectOrder, taking the
			// first copy row with that order.
			DataTable dt_RcLineCopy = this.gdt_IndoorRcLine.Copy();
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RCGrNo) == 0)
			{
				dr_GrRcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			}
			else
			{
				dr_GrRcLine = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", ps_RCGrNo));
			}
			int li_GrLineNos = 0;
			
			for (int i = 0; i < dr_GrRcLine.Length; i++)
			{
				int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_GrRcLine[i]["CnectOrder"].ToString());
				DataRow[] dr_Found = dt_RcLineCopy.Select(string.Format("CnectOrder = {0}", li_CnectOrder));
				if (dr_Found.Length != 0)
				{
					int li_Indoor_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Found[0]["Indoor_LineNos"].ToString());
					if (li_GrLineNos == 0)
					{
						li_GrLineNos = li_Indoor_LineNos;
					}
					else
					{
						if (li_Indoor_LineNos < 0)
						{
							li_GrLineNos = -99;
						}
						if (li_Indoor_LineNos > 0 && li_GrLineNos != li_Indoor_LineNos)
						{
							li_GrLineNos = -99;
						}
					}
				}
			}
			
			for (int j = 0; j < dr_GrRcLine.Length; j++)
			{
				dr_GrRcLine[j]["RCGr_LineNos"] = li_GrLineNos;
			}
		}

		/// <summary>
		/// Checks the controller setup of one unit and its group, writing the first failing rule's
		/// negative code into RCGr_LineNos. Most codes are copied to the whole group through
		/// Ditto_RCGr_RCGr_LineNos. When every count check passes, the positive group line count is
		/// written instead. For the ML and SN series only, the network checks run afterwards and
		/// set gi_NetwrkErr and gs_WifiADPName rather than the row. A unit with no line row goes
		/// straight to the network checks.
		/// </summary>
		private void Check_RcNos(int pi_idx)
		{
			DataRow[] dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_idx));
			
			if (dr_RcLine.Length != 0)
			{
				int li_RCGroup = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcLine[0]["RCGrNo"].ToString());
				int li_WiredRCGrNos;
				int li_NoGrRcNos;
				int li_OnlyRcNos;
				int li_OnlyWdRcNos;
				int li_Only2RcNos;
				int li_Only3RcNos;
				int li_WifiNos;
				int li_DesignRC;

                // Both counts cover the unit alone when RCGrNo is 0, and otherwise every unit in
                // the group.
                int li_WiredOptionGrRCNos = this.get_WiredOptionGrRCNos(pi_idx, li_RCGroup);
                int li_RCGrRCNos = this.get_RCGrRCNos(pi_idx, li_RCGroup, out li_WiredRCGrNos, out li_NoGrRcNos, out li_OnlyRcNos, out li_OnlyWdRcNos, out li_Only2RcNos, out li_Only3RcNos, out li_WifiNos, out li_DesignRC);
                
                // The checks run in a fixed priority, and the first match returns. The codes are
                // -96 for a no_Group controller inside a group, -91 for a Wi-Fi adapter in a group
                // (this row only), -95 for Only_One conflicts and -94 for more than one Only_One 2
                // controller.
                if (li_RCGroup != 0 && li_NoGrRcNos > 0)
                {
                    dr_RcLine[0]["RCGr_LineNos"] = -96;
                    this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -96);
                    return;
                }
                else if (li_RCGroup != 0 && li_WifiNos > 0)
				{
					dr_RcLine[0]["RCGr_LineNos"] = -91;
					return;
				}
                else if (li_OnlyRcNos > 1)
                {
                    dr_RcLine[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -95);
                    return;
                }
                else if (li_OnlyRcNos == 1 && li_WiredRCGrNos - li_OnlyWdRcNos > 0)
                {
                    dr_RcLine[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -95);
                    return;
                }
                else if (li_OnlyRcNos == 1 && li_WiredOptionGrRCNos > 0)
                {
                    dr_RcLine[0]["RCGr_LineNos"] = -95;
                    this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -95);
                    return;
                }
                else if (li_Only2RcNos > 1)
                {
                    dr_RcLine[0]["RCGr_LineNos"] = -94;
                    this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -94);
                    return;
                }
                else if (li_RCGrRCNos == 0 && !this.gb_NoRc_Permit && !this.Is_RCGrDXKOne(pi_idx, li_RCGroup) && !this.RC_CombBoxEnableControl(pi_idx) && this.g_wdtRow != null)
				{
					if (!(Utils._Series == enm_Series.SN.ToString()) || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_wdtRow["INDR_Type"].ToString()) != 30005)
					{
						bool bl_RcMissing = true;
						int hrFlag_M_OutdrType = this.DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString());
						if (hrFlag_M_OutdrType == 2 || hrFlag_M_OutdrType == 3)
						{
							if (this.Is_Connect_Network())
							{
								bl_RcMissing = false;
							}
						}
						if (bl_RcMissing)
						{
							dr_RcLine[0]["RCGr_LineNos"] = -98;
							this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -98);
							return;
						}
					}
				}
				// A negative value left by Calc_RCGr_LineNos, such as -99, stops the checks here
				// and keeps that code.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcLine[0]["RCGr_LineNos"].ToString()) < 0)
				{
					return;
				}
				int li_GrLineNos = 0;
				// Only li_GrLineNos from Get_RCMaxNos matters afterwards. Its returned maximum is
				// overwritten whenever li_GrLineNos is not negative.
				int li_MaxRcNos = this.Get_RCMaxNos(dr_RcLine[0], out li_GrLineNos);
				// A negative li_GrLineNos skips the count limits. Otherwise the cap is 4 wired devices,
				// or 2 when li_GrLineNos is 3. A second cap is 4 without a Wi-Fi adapter and 2 with one.
				// Example: with 3 wired devices and a Wi-Fi adapter the code is -89, and with 5 it
				// is -97.
				if (li_GrLineNos >= 0)
				{
					li_MaxRcNos = 4;
					if (li_GrLineNos == 3)
					{
						li_MaxRcNos = 2;
					}
					int li_DesignMaxRcNos = 2;
					// li_DesignRC is the last nonzero DesignRC value that get_RCGrRCNos saw across
					// the group. Any nonzero value keeps this second cap at 2.
					if (li_DesignRC == 0)
					{
						
						li_DesignMaxRcNos = 4;
					}
					if (li_WiredRCGrNos + li_WiredOptionGrRCNos > li_MaxRcNos)
					{
						dr_RcLine[0]["RCGr_LineNos"] = -97;
						this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -97);
						return;
					}
					if (li_WiredRCGrNos + li_WiredOptionGrRCNos > li_DesignMaxRcNos)
					{
						dr_RcLine[0]["RCGr_LineNos"] = -89;
						this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -89);
						return;
					}
                    
                    // The positive count is stored for the whole group, but the R32 and Only_One
                    // checks below may still overwrite this row alone.
                    dr_RcLine[0]["RCGr_LineNos"] = li_GrLineNos;
					this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, li_GrLineNos);
				}
				//OptionConnect; R32冷媒系統只可連接R32配件
				if (hasR32Option(pi_idx))
				{
					dr_RcLine[0]["RCGr_LineNos"] = -101;
					return;
				}
				//系統室內機區別 : R32冷媒系統只可連接R32室內機
				if (!this.checkR32Room(pi_idx))
				{
					dr_RcLine[0]["RCGr_LineNos"] = -102;
					return;
				}
				//OptionConnect; R32冷媒系統,R32配件個數限制
				int r32Optn_err = this.Check_R32Option(pi_idx);
				// Check_R32Option returns 0 when the options are acceptable, and otherwise the
				// code to store as it is.
				if(r32Optn_err!=0)
				{
					dr_RcLine[0]["RCGr_LineNos"] = r32Optn_err;
					return;
				}				
				int li_OnlyOneErr;
				if (!this.Check_OnlyOneOption(pi_idx, out li_OnlyOneErr))
				{
					// A negative li_OnlyOneErr means the unit type allows two Only_One options but more
					// than two were found (-90). Otherwise any duplicate is not allowed (-93).
					if (li_OnlyOneErr < 0)
					{
						dr_RcLine[0]["RCGr_LineNos"] = -90;
						return;
					}
					dr_RcLine[0]["RCGr_LineNos"] = -93;
					return;
				}
				else
				{
					if (this.Inhibit_CombinedUse(dr_RcLine[0]))
					{
						dr_RcLine[0]["RCGr_LineNos"] = -92;
						return;
					}
					// A controller with Only_One 3 cannot be used together with any option of
					// Only_One 1 on this unit, giving -95.
					int option_OnlyOne_Nos = this.Get_Option_OnlyOne_Nos(pi_idx);
					if (li_Only3RcNos > 0 && option_OnlyOne_Nos > 0)
					{
						dr_RcLine[0]["RCGr_LineNos"] = -95;
						this.Ditto_RCGr_RCGr_LineNos(li_RCGroup, -95);
						return;
					}
				}
			}
			// Every path that reaches here resets gi_NetwrkErr to 0, so an earlier network error
			// is cleared. Series other than ML and SN keep 0.
			this.gi_NetwrkErr = 0;
			if (!(Utils._Series == enm_Series.ML.ToString()) && !(Utils._Series == enm_Series.SN.ToString()))
			{
				return;
			}
			int li_NetW_Index = 0;
			
			bool bl_HasWifiAdp = this.Check_hasWifiAdp_And_Network(pi_idx, out li_NetW_Index);
			//同網路群組必須選同一個網路選項 or 只能有一台室內機
			int li_WiFiOption_Nos = this.CM.Get_SameNetwork_SameOption_Assigned(li_NetW_Index, this.gdt_NetworkDetail, this.gdt_NetWrkOption);
			// -1 is set when more than one option is assigned across the network, or when one
			// option is assigned with more than one indoor unit on it. gs_WifiADPName is refreshed
			// only when the unit has no Wi-Fi adapter, using the series' Wi-Fi adapter option and
			// the project brand.
			if (li_WiFiOption_Nos > 1)
			{
				this.gi_NetwrkErr = -1;
				if (!bl_HasWifiAdp)
				{
					int li_Optn_Kind;
					string argument = this.CM.get_WiFiADP_Indoor(Utils._Series, 1, this.gdt_NetWrkOption, out li_Optn_Kind);

					enm_Brand enm_Brand = (enm_Brand)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
					this.gs_WifiADPName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, argument), li_Optn_Kind, enm_Brand);
				}
				return;
			}
			if (li_WiFiOption_Nos == 1 && this.CM.Get_SameNetwork_Assigned_IndoorNos(li_NetW_Index, this.gdt_NetworkDetail) > 1)
			{
				this.gi_NetwrkErr = -1;
				if (!bl_HasWifiAdp)
				{
					int li_Optn_Kind2;
					string argument2 = this.CM.get_WiFiADP_Indoor(Utils._Series, 1, this.gdt_NetWrkOption, out li_Optn_Kind2);

					enm_Brand enm_Brand2 = (enm_Brand)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
					this.gs_WifiADPName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, argument2), li_Optn_Kind2, enm_Brand2);
				}
				return;
			}
			// -2 means the wired options do not fit the free ports, and the name is the unit's
			// wired option model. -3 is set when Check_CentralRC returns true, with the name it
			// returns.
			if (!this.Check_Network_DiredOption_Nos(pi_idx, li_NetW_Index))
			{
				this.gi_NetwrkErr = -2;
				this.gs_WifiADPName = this.get_WiredOption_OptnName();
				return;
			}
			string ls_OPnName;
			if (this.Check_CentralRC(out ls_OPnName))
			{
				this.gi_NetwrkErr = -3;
				this.gs_WifiADPName = ls_OPnName;
			}
		}

		/// <summary>
		/// Returns false only when the network's controller ID is 21 or 22 and it has fewer free
		/// wired ports than wired options. ID 21 maps to port type 1 and ID 22 to port type 2
		/// through li_PortTypes[ID - 21]. Other IDs and missing networks pass. Example: 2 free
		/// ports and 3 wired options give -1, so the result is false.
		/// </summary>
		private bool Check_Network_DiredOption_Nos(int pi_idx, int pi_NetW_Index)
		{
			bool bl_PortsOk = true;
			int[] li_PortTypes = new int[]
			{
				1,
				2
			};
			int li_WiredOptionNos = this.CM.Get_SameNetwork_WiredOption(pi_NetW_Index, this.gdt_NetworkDetail, this.gdt_NetWrkOption);
			DataRow[] dr_Network = this.gdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
			
			if (dr_Network.Length != 0)
			{
				int li_CntrllrID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Network[0]["CntrllrID"].ToString());
				if (li_CntrllrID == 21 || li_CntrllrID == 22)
				{
					int portType = li_PortTypes[li_CntrllrID - 21];
					int wiredRC_EmptyPortNos = this.DA.Get_WiredRC_EmptyPortNos(portType, dr_Network[0]["RC1_Type"].ToString(), dr_Network[0]["RC2_Type"].ToString());
					if (wiredRC_EmptyPortNos - li_WiredOptionNos < 0)
					{
						bl_PortsOk = false;
					}
				}
			}
			return bl_PortsOk;
		}

		/// <summary>
		/// Returns the Model of the first network option of the current unit whose option kind has
		/// a positive LineNos, or an empty string when there is none.
		/// </summary>
		private string get_WiredOption_OptnName()
		{
			string result = "";
			DataRow[] dr_NetWrkOption = this.gdt_NetWrkOption.Select(string.Format("INDR_Index = {0}", this.gi_INDR_Index));
			for (int i = 0; i < dr_NetWrkOption.Length; i++)
			{
				DataTable dt_OptionKind = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(dr_NetWrkOption[i]["Optn_Kind"].ToString());
				if (dt_OptionKind.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OptionKind.Rows[0]["LineNos"].ToString()) > 0)
				{
					result = dr_NetWrkOption[i]["Model"].ToString();
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true only when RC1 is set, its Only_One is 10 or more, and RC2's type has the
		/// same Only_One value. Example: both at 12 gives true, while an RC1 value of 5 never looks
		/// at RC2.
		/// </summary>
		private bool Inhibit_CombinedUse(DataRow p_dtRow)
		{
			bool result = false;
			int rc_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["RC1_Type"].ToString());
			int rc_Type2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["RC2_Type"].ToString());
			if (rc_Type > 0)
			{
				DataTable dt_RC1Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rc_Type);
				if (dt_RC1Type.Rows.Count > 0)
				{
					int li_RC1OnlyOne = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RC1Type.Rows[0]["Only_One"].ToString());
					if (li_RC1OnlyOne >= 10)
					{
						DataTable dt_RC2Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(rc_Type2);
						if (dt_RC2Type.Rows.Count > 0)
						{
							int li_RC2OnlyOne = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RC2Type.Rows[0]["Only_One"].ToString());
							if (li_RC1OnlyOne == li_RC2OnlyOne)
							{
								result = true;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Copies one value into RCGr_LineNos of every row in the group. Group 0 writes nothing,
		/// which is why callers set their own row before calling.
		/// </summary>
		private void Ditto_RCGr_RCGr_LineNos(int pi_RCGrNo, int pi_RCGr_LineNos)
		{
			if (pi_RCGrNo == 0)
			{
				return;
			}
			
			foreach (DataRow dr_GrRcLine in this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGrNo)))
			{
				dr_GrRcLine["RCGr_LineNos"] = pi_RCGr_LineNos;
			}
		}

		/// <summary>
		/// Counts the set controllers (RC1 and RC2 on each row) across the unit or group and
		/// returns the total. The out parameters tally controllers with LineNos &gt; 0, with
		/// no_Group 1, with Only_One 1 or 3 (plus wired and Only_One 3 subtotals), with Only_One 2,
		/// the Wi-Fi adapters and the DesignRC value. A type missing from the master table still
		/// counts in the total but in no tally.
		/// </summary>
		private int get_RCGrRCNos(int pi_Idx, int pi_RCGr, out int pi_WiredRCGrNos, out int pi_noGrRcNos, out int pi_onlyRcNos, out int pi_onlyWdRcNos, out int pi_only2RcNos, out int pi_only3RcNos, out int pi_WifiNos, out int pi_DesignRC)
		{
			int li_RcNos = 0;
			pi_WiredRCGrNos = 0;
			pi_noGrRcNos = 0;
			pi_onlyRcNos = 0;
			pi_onlyWdRcNos = 0;
			pi_only2RcNos = 0;
			pi_only3RcNos = 0;
			pi_WifiNos = 0;
			pi_DesignRC = 0;
			DataRow[] dr_RcLine;
			if (pi_RCGr == 0)
			{
				dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
			}
			else
			{
				dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
			}
			for (int i = 0; i < dr_RcLine.Length; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					// Yields "RC1_Type" on the first pass and "RC2_Type" on the second.
					string columnName = "RC" + (j + 1).ToString() + "_Type";
					int li_RCType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcLine[i][columnName].ToString());
					if (li_RCType > 0)
					{
						li_RcNos++;
						DataTable dt_RCType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(li_RCType);
						if (dt_RCType.Rows.Count > 0)
						{
							int li_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RCType.Rows[0]["LineNos"].ToString());
							if (li_LineNos > 0)
							{
								pi_WiredRCGrNos++;
							}
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RCType.Rows[0]["no_Group"].ToString()) == 1)
							{
								pi_noGrRcNos++;
							}
							int li_OnlyOne = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RCType.Rows[0]["Only_One"].ToString());
							if (li_OnlyOne == 1 || li_OnlyOne == 3)
							{
								pi_onlyRcNos++;
								if (li_LineNos > 0)
								{
									pi_onlyWdRcNos++;
								}
								if (li_OnlyOne == 3)
								{
									pi_only3RcNos++;
								}
							}
							else if (li_OnlyOne == 2)
							{
								pi_only2RcNos++;
							}
							int li_DesignRC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_RCType.Rows[0]["DesignRC"].ToString());
							if (li_DesignRC > 0)
							{
								pi_DesignRC = li_DesignRC;

								// The design controller's name also goes into gs_DsgnRCName:
								// RCName_G when the preference Brand is 1, otherwise RCName_F.
								this.gs_DsgnRCName = dt_RCType.Rows[0]["RCName_F"].ToString();
								if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
								{
									this.gs_DsgnRCName = dt_RCType.Rows[0]["RCName_G"].ToString();
								}
							}
						}
					}
				}
				// Wi-Fi adapters on unit pi_Idx are counted only when it is in a group. Any
				// positive total makes Check_RcNos return -91.
				if (pi_RCGr > 0)
				{
					int li_Optn_Kind = 0;
					int li_WifiAdpNos = this.CM.Get_Option_WiFiADP_Nos(pi_Idx, 1, this.gd_IndrOptionMod, out li_Optn_Kind);
					if (li_WifiAdpNos > 0)
					{
						pi_WifiNos += li_WifiAdpNos;


						this.gs_WifiADPName = this.CM.Get_WiadapterName(this.gd_IndrOptionMod, pi_Idx.ToString(), li_Optn_Kind);
					}
				}
			}
			return li_RcNos;
		}

		/// <summary>
		/// Sums the WiredOptionNos of the unit's row or all group rows, the values written by
		/// Set_Option_IndoorRcLine and Set_WiredOptionNos_IndoorRcLine.
		/// </summary>
		private int get_WiredOptionGrRCNos(int pi_Idx, int pi_RCGr)
		{
			int li_WiredOptionNos = 0;
			DataRow[] dr_RcLine;
			if (pi_RCGr == 0)
			{
				dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
			}
			else
			{
				dr_RcLine = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
			}
			for (int i = 0; i < dr_RcLine.Length; i++)
			{
				li_WiredOptionNos += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcLine[i]["WiredOptionNos"].ToString());
			}
			return li_WiredOptionNos;
		}

		/// <summary>
		/// For each option row of the unit whose kind has Only_One &gt; 0, sums Nos over that row
		/// and the later rows with the same Only_One value. A sum above 1 fails with pi_err 0,
		/// unless the indoor type allows Only_One options. For an allowed type, a sum up to 2
		/// passes and 3 or more gives -90. Example: two matching rows with Nos 1 each fail unless
		/// the type is allowed.
		/// </summary>
		private bool Check_OnlyOneOption(int pi_Idx, out int pi_err)
		{
			bool bl_Ok = true;
			pi_err = 0;
			if (this.gd_IndrOptionMod != null)
			{
				DataRow[] dr_IndrOption = this.gd_IndrOptionMod.Select(string.Format("INDR_Index = {0}", pi_Idx));
				for (int i = 0; i < dr_IndrOption.Length; i++)
				{
					int li_Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[i]["Optn_Kind"].ToString());
					if (li_Optn_Kind > 0)
					{
						DataTable dt_OptionKind = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(li_Optn_Kind.ToString());
						if (dt_OptionKind.Rows.Count > 0)
						{
							int li_OnlyOne = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OptionKind.Rows[0]["Only_One"].ToString());
							if (li_OnlyOne > 0)
							{
								int li_OnlyOneNos = 0;
								//有低球才判斷漏氣
								bool bl_HasExpKit = this.have_ExpKit(this.gd_IndrOptionMod);
								if (!(this.get_R32OptionKind(li_Optn_Kind) == enm_R32Safe.LeakSensor && bl_HasExpKit))
								{
									li_OnlyOneNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[i]["Nos"].ToString());
								}
								for (int j = i + 1; j < dr_IndrOption.Length; j++)
								{
									int li_Optn_Kind2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[j]["Optn_Kind"].ToString());
									if (li_Optn_Kind2 > 0)
									{
										DataTable dt_OptionKind2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(li_Optn_Kind2.ToString());
										if (dt_OptionKind2.Rows.Count > 0)
										{
											int li_OnlyOne2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OptionKind2.Rows[0]["Only_One"].ToString());
											if (li_OnlyOne2 > 0 && li_OnlyOne == li_OnlyOne2 && !(this.get_R32OptionKind(li_Optn_Kind2) == enm_R32Safe.LeakSensor && bl_HasExpKit))
											{
												li_OnlyOneNos += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[j]["Nos"].ToString());
											}
										}
									}
								}
								if (li_OnlyOneNos > 1)
								{
									string indoorUnit_Type = this.get_INDR_Type_IndoorDttbl(pi_Idx);
									if (this.DA.Is_Allow_OnlyOne_Optinos(Utils._Series, indoorUnit_Type))
									{
										if (li_OnlyOneNos <= 2)
										{
											continue;
										}
										pi_err = -90;
										bl_Ok = false;
										break;
									}
									else
									{
										bl_Ok = false;
										break;
									}
								}
							}
						}
					}
				}
			}
			return bl_Ok;
		}

		/// <summary>
		/// Returns true when any row's Optn_Kind maps to ExpKit. A null table or a table without an
		/// Optn_Kind column gives false.
		/// </summary>
		private bool have_ExpKit(DataTable pdt_in)
		{
			bool result = false;
			if (pdt_in == null || !pdt_in.Columns.Contains("Optn_Kind"))
			{
				return result;
			}

			foreach (DataRow dr_Optn in pdt_in.Rows)
			{
				if (this.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Optn["Optn_Kind"].ToString())) == enm_R32Safe.ExpKit)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the unit's INDR_Type as text, or an empty string when the unit is not in
		/// g_IndoorDttbl.
		/// </summary>
		private string get_INDR_Type_IndoorDttbl(int pi_INDR_Index)
		{
			string result = "";
			DataRow[] dr_Indoor = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
			if (dr_Indoor.Length != 0)
			{
				result = dr_Indoor[0]["INDR_Type"].ToString();
			}
			return result;
		}

		/// <summary>
		/// Returns the unit's xModel, or an empty string when the unit is absent.
		/// </summary>
		private string get_INDR_Model_IndoorDttbl(int pi_INDR_Index)
		{
			string result = string.Empty;
			DataRow[] dr_Indoor = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));

			if (dr_Indoor.Length == 0)
			{
				return result;
			}

			result = dr_Indoor[0]["xModel"].ToString();

			return result;
		}
		/// <summary>
		/// Returns the unit's INDR_Model, or an empty string when the unit is absent.
		/// </summary>
		private string get_INDR_Model_Key_IndoorDttbl(int pi_INDR_Index)
		{
			string result = string.Empty;
			DataRow[] dr_Indoor = this.g_IndoorDttbl.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));

			if (dr_Indoor.Length == 0)
			{
				return result;
			}

			result = dr_Indoor[0]["INDR_Model"].ToString();

			return result;
		}
		/// <summary>
		/// Sums Nos over the unit's option rows whose kind has Only_One exactly 1. The result is 0
		/// when gd_IndrOptionMod is null.
		/// </summary>
		private int Get_Option_OnlyOne_Nos(int pi_Idx)
		{
			int li_OnlyOneNos = 0;
			if (this.gd_IndrOptionMod != null)
			{
				DataRow[] dr_IndrOption = this.gd_IndrOptionMod.Select(string.Format("INDR_Index = {0}", pi_Idx));
				for (int i = 0; i < dr_IndrOption.Length; i++)
				{
					int li_Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[i]["Optn_Kind"].ToString());
					if (li_Optn_Kind > 0)
					{
						DataTable dt_OptionKind = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(li_Optn_Kind.ToString());
						if (dt_OptionKind.Rows.Count > 0)
						{
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OptionKind.Rows[0]["Only_One"].ToString()) == 1)
							{
								li_OnlyOneNos += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrOption[i]["Nos"].ToString());
							}
						}
					}
				}
			}
			return li_OnlyOneNos;
		}

		/// <summary>
		/// Runs Check_RcNos for each indoor unit of the outdoor unit whose FutureFlag is 0,
		/// refreshing the indoor table after each one. Units with any other FutureFlag keep their
		/// stored values.
		/// </summary>
		private void Check_RCNosAtLoad()
		{
			DataView dv_Indoor = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
			for (int i = 0; i < dv_Indoor.Count; i++)
			{
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[i]["FutureFlag"].ToString()) == 0)
				{
					int li_IndrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[i]["INDR_Index"].ToString());
					this.Check_RcNos(li_IndrIndex);
					this.Reset_RCInfo_IndoorDttbl();
				}
			}
		}

		/// <summary>
		/// Returns true only when the unit stands alone (group 0 or a group of one row) and its
		/// INDR_Type is 30001 or 30002. Check_RcNos uses this to skip the -98 check for such units.
		/// </summary>
		private bool Is_RCGrDXKOne(int pi_idx, int pi_RCGrNo)
		{
			bool result = false;
			int li_GrUnitNos = 0;
			if (pi_RCGrNo == 0)
			{
				li_GrUnitNos = 1;
			}
			else
			{
				li_GrUnitNos = this.gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGrNo)).Length;
			}
			if (li_GrUnitNos == 1)
			{
				DataView dv_Indoor = this.CM.MakeDtView_Indoor(this.gs_OtdrIdx);
				dv_Indoor.RowFilter = string.Format("INDR_Index = {0}", pi_idx);
				if (dv_Indoor.Count > 0)
				{
					int li_INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv_Indoor[0]["INDR_Type"].ToString());
					if (li_INDR_Type == 30001 || li_INDR_Type == 30002)
					{
						result = true;
					}
				}
			}
			return result;
		}
	}
}
