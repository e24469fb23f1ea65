/*
 * Handles accessory (option) selection for the indoor, outdoor and other units (RB units or branch
 * boxes) shown in this form. Choosing a tab or grid row goes through a Select_* method, which
 * first saves the previous unit's quantities into the shared aggregate tables. It then loads the
 * new unit's options into a working copy (gd_*OptionMod) and displays them. Checking list items
 * rebuilds that working copy and merges it back into the aggregate tables (gdt_Option,
 * gdt_OutrOption, gdt_OtherOption). gi_Material_Kind selects which set of tables every method
 * uses, and gb_showing marks a selection change in progress so that list refills do not save
 * quantities over the stored ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF;
using System.Windows.Forms.DataVisualization.Charting;

namespace NewVRF.Forms
{
    public partial class Options_Form : Form
    {
        /// <summary>
        /// Rebuilds the whole working option table for the current unit from every checked item
        /// each time any single item changes, instead of adding or removing one row. Quantities are
        /// therefore saved first and read back per item through getOptionNos or
        /// getOutdoorOptionNos, so items that stay checked keep their counts.
        /// </summary>
        private void lvOption_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // The brand from the first preferences row is passed to every model-name lookup below.
            enm_Brand enmBrand = (enm_Brand)STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (gi_Material_Kind == (int)enm_MaterialKind.Indoor)
            {
                // Skipped while gb_showing is set by the tab and row handlers, so refilling the
                // list for a newly selected unit does not write its counts over the stored ones.
                if (!gb_showing) Set_OptionNos(gi_INDR_Index);        // <-- ここで付属品の数を格納しておく
                gd_IndrOptionMod.Rows.Clear();
            }
            else if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor)
            {
                if (!gb_showing) Set_UnitOptionNos(gi_OutDR_Index);
                gd_OutdrOptionMod.Rows.Clear();
            }
            else
            {
                if (!gb_showing) Set_UnitOptionNos(gi_Unit_SeqNo);
                gd_OthrOptionMod.Rows.Clear();
            }

            // Each checked item's Tag holds its option kind number, which is stored as Optn_Kind
            // for indoor rows and Optn_ID for unit rows.
            ListView.CheckedIndexCollection lstv_checkedIndices = lvOption.CheckedIndices;
            for (int i = 0; i < lstv_checkedIndices.Count; i++)
            {
                int index = lstv_checkedIndices[i];
                int optn_Kind = STC_GLB.Cnvrt_int(0, lvOption.Items[index].Tag.ToString());
                if (gi_Material_Kind == (int)enm_MaterialKind.Indoor)
                {
                    DataRow dr = gd_IndrOptionMod.NewRow();
                    dr["Name"] = lvOption.Items[index].Text.ToString();
                    dr["Series"] = Utils._Series;
                    dr["Optn_Kind"] = optn_Kind;
                    dr["INDR_Index"] = gi_INDR_Index;
                    // The quantity comes from the saved snapshot or the stored data, else 1, so a
                    // newly checked option starts at 1.
                    dr["Nos"] = getOptionNos(gi_INDR_Index.ToString(), optn_Kind.ToString());
                    // The model name is looked up from the indoor model of g_wdtRow, the row that
                    // Select_Indoor found for gi_INDR_Index.
                    dr["Model"] = STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Model"].ToString()), optn_Kind, enmBrand);
                    gd_IndrOptionMod.Rows.Add(dr);
                }
                else if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor)
                {
                    DataRow dr = gd_OutdrOptionMod.NewRow();
                    dr["Series"] = Utils._Series;
                    dr["Outdr_Index"] = gs_OtdrIdx;
                    dr["Kind"] = gi_Material_Kind;
                    dr["SeqNo"] = gi_OutDR_Index;
                    dr["Optn_ID"] = optn_Kind;
                    dr["Nos"] = getOutdoorOptionNos(gi_OutDR_Index, optn_Kind);
                    dr["Name"] = lvOption.Items[index].Text.ToString();
                    // gi_OutDR_Index is 1-based, so index 1 reads row 0 of g_OutdoorDttbl.
                    int a_MachineModel = STC_GLB.Cnvrt_int(0, g_OutdoorDttbl.Rows[gi_OutDR_Index - 1]["OutDR_SubModel"].ToString());
                    dr["Model"] = STC_GLB.mgo_Dba.Get_ExcptIndoorOptionName(Utils._Series, gi_Material_Kind, optn_Kind, a_MachineModel, 0, enmBrand);
                    gd_OutdrOptionMod.Rows.Add(dr);
                }
                else
                {
                    DataRow dr = gd_OthrOptionMod.NewRow();
                    dr["Series"] = Utils._Series;
                    dr["Outdr_Index"] = gs_OtdrIdx;
                    dr["Kind"] = gi_Material_Kind;
                    dr["SeqNo"] = gi_Unit_SeqNo;
                    dr["Optn_ID"] = optn_Kind;
                    dr["Nos"] = getOutdoorOptionNos(gi_Unit_SeqNo, optn_Kind);
                    dr["Name"] = lvOption.Items[index].Text.ToString();
                    // gi_Unit_SeqNo is also 1-based against g_OtherUnitDttbl.
                    int a_MachineModel = STC_GLB.Cnvrt_int(0, g_OtherUnitDttbl.Rows[gi_Unit_SeqNo - 1]["Model"].ToString());
                    int subID = STC_GLB.Cnvrt_int(0, g_OtherUnitDttbl.Rows[gi_Unit_SeqNo - 1]["SubID"].ToString());
                    // For RB units, SubID 0 becomes 1, SubID 2 to 4 is mapped through
                    // CM.Get_RbMulti_PortNos, and any other value passes through unchanged. Every
                    // other kind, such as branch boxes, uses 0. For example, an RB row with SubID
                    // 0 is looked up with 1.
                    if (gi_Material_Kind == (int)enm_MaterialKind.RbUnit)
                    {
                        if (subID == 0) subID = 1;
                        else if (2 <= subID && subID <= 4) subID = CM.Get_RbMulti_PortNos(subID);
                    }
                    else subID = 0;
                    dr["Model"] = STC_GLB.mgo_Dba.Get_ExcptIndoorOptionName(Utils._Series, gi_Material_Kind, optn_Kind, a_MachineModel, subID, enmBrand);
                    gd_OthrOptionMod.Rows.Add(dr);
                }
            }
            // Merges the rebuilt rows into the aggregate table for this kind and rebinds the grid.
            // A kind outside these four cases leaves both the aggregate table and the grid
            // untouched.
            switch (gi_Material_Kind)
            {
                case (int)enm_MaterialKind.Indoor:
                    Set_OptionInfo();
                    dtGV_Option.DataSource = gd_IndrOptionMod;
                    break;
                case (int)enm_MaterialKind.Outdoor:
                    Set_OutdoorOptionInfo();
                    dtGV_Option.DataSource = gd_OutdrOptionMod;
                    break;
                case (int)enm_MaterialKind.RbUnit:
                case (int)enm_MaterialKind.BranchBox:
                    Set_OtherOptionInfo();
                    dtGV_Option.DataSource = gd_OthrOptionMod;
                    break;
            }

            // The RC line, RC count check and auto-selection run only for indoor units outside a
            // selection change. The outdoor branch checks RC counts for gi_INDR_Index, which is
            // the indoor unit chosen last.
            if (gi_Material_Kind == (int)enm_MaterialKind.Indoor)
            {
                if (!gb_showing)
                {
                    Set_Option_IndoorRcLine();      // RC行情報設定
                    Check_RcNos(gi_INDR_Index);
                    Reset_RCInfo_IndoorDttbl();
                    // Passes the index of the item whose check changed. Checking a related item
                    // raises this handler again, so chains of auto-selected options spread one
                    // level per event.
                    AutoOptionSelect(e.Item.Index);
                }
            }
            else if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor)
            {
                Check_RcNos(gi_INDR_Index);
                Reset_RCInfo_IndoorDttbl();
            }
            // The R32 option check runs for every kind.
            Check_R32OptionsA(false);

        }

        // 付属品選択OK.CANCEL（CheckON）時に外部動力ケースかチェック
        private void distExternalPowerError()
        {
            // For each indoor unit, only the first RC line row with the same INDR_Index is tested.
            // Each unit whose RCGr_LineNos equals the external-power code shows the R32 messages
            // and refreshes both unit grids.
            for (int i = 0; i < g_IndoorDttbl.Rows.Count; i++)
            {
                DataRow[] indrRClineRows = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", g_IndoorDttbl.Rows[i]["INDR_Index"].ToString()));
                if (indrRClineRows.Length > 0 && STC_GLB.Cnvrt_int(0, indrRClineRows[0]["RCGr_LineNos"].ToString()) == (int)enm_R32ErrMsg.ExternalPower)
                {
                    disp_R32Messeges(true);
                    dtGV_Indoor.Refresh();
                    dtGV_Outdoor.Refresh();
                }
            }
        }

        /// <summary>
        /// Adds related options when the item at pi_RowIdx is checked. Every option kind returned
        /// by DA.Get_AutoSelect_Option that is found in the list and reported unchecked (iChecked
        /// == 0) is checked. Unchecking an item never unchecks its related options, and a negative
        /// index does nothing.
        /// </summary>
        private void AutoOptionSelect(int pi_RowIdx)
        {
            if (pi_RowIdx >= 0)
            {
                int Optn_Kind = STC_GLB.Cnvrt_int(0, lvOption.Items[pi_RowIdx].Tag.ToString());
                List<int> SrcOption = DA.Get_AutoSelect_Option(Utils._Series, STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Type"].ToString()), Optn_Kind, 1);
                if (SrcOption.Count > 0)
                {
                    // Optn searches the list view it is given here, so it must be set before
                    // Is_Checed_Terget runs.
                    Optn.LstVewOpton = lvOption;
                    foreach (int iTerget in SrcOption)
                    {
                        int iChecked = -1;
                        int iTergetIdx = Optn.Is_Checed_Terget(iTerget, out iChecked);
                        if (iTergetIdx >= 0 && lvOption.Items[pi_RowIdx].Checked && iChecked == 0) lvOption.Items[iTergetIdx].Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds an indoor option's quantity in three steps. The snapshot gdt_OptionNos saved by
        /// Set_OptionNos is tried first, then the stored indoor option table
        /// (_dstIndoor.Tables[1]), and otherwise the result is 1. Only the first matching row is
        /// used.
        /// </summary>
        private int getOptionNos(string ps_INDR_Index, string ps_Optn_Kind)
        {
            int Nos = 1;
            bool bFnd = false;
            if (gdt_OptionNos != null)
            {
                DataRow[] drN = gdt_OptionNos.Select("INDR_Index = " + ps_INDR_Index + "And Optn_Kind = " + ps_Optn_Kind);
                if (drN.Length > 0)
                {
                    Nos = STC_GLB.Cnvrt_int(0, drN[0]["Nos"].ToString());
                    bFnd = true;
                }
            }
            if (!bFnd)
            {
                DataRow[] drIndrOptn = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ps_INDR_Index + "And Optn_Kind = " + ps_Optn_Kind);
                if (drIndrOptn.Length > 0)
                {
                    Nos = STC_GLB.Cnvrt_int(0, drIndrOptn[0]["Nos"].ToString());
                    bFnd = true;
                }
            }
            return Nos;
        }


        /// <summary>
        /// Follows the same three-step lookup as getOptionNos for outdoor and other units. It picks
        /// the outdoor or other snapshot by gi_Material_Kind and matches on Kind, SeqNo and
        /// Optn_ID. The stored fallback is also filtered by the outdoor index gs_OtdrIdx, and 1 is
        /// returned when nothing matches.
        /// </summary>
        private int getOutdoorOptionNos(int pi_SeqNo, int pi_Optn_ID)
        {
            DataTable dtbl;
            if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor) dtbl = gdt_OutrOptionNos;
            else dtbl = gdt_OtherOptionNos;
            int Nos = 1;
            bool bFnd = false;
            if (dtbl != null)
            {
                DataRow[] drN = dtbl.Select(string.Format("Kind = {0} And SeqNo = {1} And Optn_ID = {2}", gi_Material_Kind, pi_SeqNo, pi_Optn_ID));
                if (drN.Length > 0)
                {
                    Nos = STC_GLB.Cnvrt_int(0, drN[0]["Nos"].ToString());
                    bFnd = true;
                }
            }
            if (!bFnd)
            {
                DataRow[] drOutdrOptn = Utils._dtOutdrOption.Select(string.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2} And Optn_ID = {3}", gs_OtdrIdx, gi_Material_Kind, pi_SeqNo, pi_Optn_ID));
                if (drOutdrOptn.Length > 0)
                {
                    Nos = STC_GLB.Cnvrt_int(0, drOutdrOptn[0]["Nos"].ToString());
                    bFnd = true;
                }
            }
            return Nos;
        }

        /// <summary>
        /// After a grid edit, this writes the wired option counts into the current indoor unit's RC
        /// line. When a network option table exists, it swaps in the network rows and rechecks RC
        /// counts. It then refreshes the indoor RC info, raises related quantities for indoor units
        /// only, and reruns the R32 check.
        /// </summary>
        private void DtGV_Option_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Set_WiredOptionNos_IndoorRcLine(gd_IndrOptionMod, gi_INDR_Index);
            if (gdt_NetWrkOption != null)
            {
                replace_NetwkOptn();
                Check_RcNos(gi_INDR_Index);
            }
            if (g_IndoorDttbl != null)
            {
                Reset_RCInfo_IndoorDttbl();
            }
            if (gi_Material_Kind == (int)enm_MaterialKind.Indoor)
            {
                Auto_OptionNosChange(e.RowIndex, e.ColumnIndex);
            }
            Check_R32OptionsA(false);
        }

        /// <summary>
        /// CellValidating fires before the edited value is committed, so this keeps the old
        /// quantity in gi_PrevNos. Auto_OptionNosChange compares against that value once
        /// CellValueChanged fires. It is recorded only for indoor units and only for the Nos
        /// column.
        /// </summary>
        private void DtGV_Option_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex >= 0 && gi_Material_Kind == (int)enm_MaterialKind.Indoor
                && dtGV_Option.Columns[e.ColumnIndex].DataPropertyName == "Nos")
            {
                gi_PrevNos = STC_GLB.Cnvrt_int(0, dtGV_Option.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// Acts only when the quantity rises. Each related option found in the grid whose quantity
        /// is below the new value is raised to match it. For example, if 1 is changed to 3, a
        /// related row holding 2 becomes 3, while a row holding 4 stays. Lowering a quantity
        /// changes no other row.
        /// </summary>
        private void Auto_OptionNosChange(int pi_RowIndex, int pi_ColIndex)
        {
            if (pi_RowIndex >= 0 && dtGV_Option.Columns[pi_ColIndex].DataPropertyName == "Nos")
            {
                int iNowNos = STC_GLB.Cnvrt_int(0, dtGV_Option.Rows[pi_RowIndex].Cells[pi_ColIndex].Value.ToString());
                if (gi_PrevNos < iNowNos)
                {
                    int Optn_Kind = STC_GLB.Cnvrt_int(0, dtGV_Option.Rows[pi_RowIndex].Cells["Optn_Kind"].Value.ToString());
                    List<int> SrcOption = DA.Get_AutoSelect_Option(Utils._Series, STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Type"].ToString()), Optn_Kind, 1);
                    if (SrcOption.Count > 0)
                    {
                        Optn.dtgv_Option = dtGV_Option;
                        foreach (int iTerget in SrcOption)
                        {
                            int iNos = 0;
                            int iTergetIdx = Optn.Search_AutoAddOptionIdx(iTerget, out iNos);
                            // Optn returns a row index into dtGV_Option, which is bounds-checked
                            // here before the write.
                            if (iTergetIdx >= 0 && iTergetIdx < dtGV_Option.Rows.Count && iNos < iNowNos)
                                dtGV_Option.Rows[iTergetIdx].Cells["Quantity"].Value = iNowNos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets gi_Material_Kind from the chosen tab and reselects that tab's previously
        /// highlighted row, with gb_showing held for the duration. The Others tab uses RbUnit, or
        /// BranchBox when g_RbUnit is null. The RC pipe group is shown only on the indoor tab.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            gb_showing = true;
            int i_tabIdx = this.tabControl1.SelectedIndex;
            switch (i_tabIdx)
            {
                case (int)enm_OptionTabIndex.Indoor:
                    gi_Material_Kind = (int)enm_MaterialKind.Indoor;
                    groupBox1.Visible = true;
                    this.Select_Indoor(dtGV_Indoor, gi_PrvOdrIdx);
                    break;
                case (int)enm_OptionTabIndex.Outdoor:
                    gi_Material_Kind = (int)enm_MaterialKind.Outdoor;
                    groupBox1.Visible = false;          //外機はRC配管がないので非表示
                    this.Select_Outdoor(dtGV_Outdoor, gi_PrvOtdrOdrIdx);
                    break;
                case (int)enm_OptionTabIndex.Others:
                    gi_Material_Kind = (int)enm_MaterialKind.RbUnit;
                    if (g_RbUnit == null) gi_Material_Kind = (int)enm_MaterialKind.BranchBox;
                    groupBox1.Visible = false;          //RB(BS)ユニットはRC配管がないので非表示
                    this.Select_OthersUnit(dtGV_Others, gi_PrvUnitOdrIdx);
                    tbx_R32.Text = string.Empty;
                    break;
            }
            gi_PrvTabIdx = i_tabIdx;
            gb_showing = false;
        }

        /// <summary>
        /// Saves the quantities of the unit selected on the given tab. The indoor case uses
        /// gi_PrvINDR_Index, and any unknown tab index returns without saving.
        /// </summary>
        private void tabControl_SelectedIndexChnagedB(int pi_tabIdx)
        {
            switch (pi_tabIdx)
            {
                default:
                    return;
                case (int)enm_OptionTabIndex.Indoor:
                    Set_OptionNos(gi_PrvINDR_Index);
                    return;
                case (int)enm_OptionTabIndex.Outdoor:
                    Set_UnitOptionNos(gi_OutDR_Index);
                    return;
                case (int)enm_OptionTabIndex.Others:
                    Set_UnitOptionNos(gi_Unit_SeqNo);
                    return;
            }
        }

        /// <summary>
        /// Routes the click to the selection method that matches the grid's Name, with gb_showing
        /// set around it. Grids with no rows are ignored.
        /// </summary>
        private void dtGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            gb_showing = true;
            DataGridView dtgv = (DataGridView)sender;
            if (dtgv.Rows.Count == 0) return;
            if (dtgv.Name == "dtGV_Indoor") Select_Indoor(dtgv, e.RowIndex);
            else if (dtgv.Name == "dtGV_Outdoor") Select_Outdoor(dtgv, e.RowIndex);
            else if (dtgv.Name == "dtGV_Others") Select_OthersUnit(dtgv, e.RowIndex);
            gb_showing = false;
        }

        /// <summary>
        /// Same dispatch as the click handler, using only the first selected row.
        /// </summary>
        private void dtGV_SelectionChanged(object sender, EventArgs e)
        {
            gb_showing = true;
            DataGridView dtgv = (DataGridView)sender;
            if (dtgv.Rows.Count == 0) return;
            if (dtgv.SelectedRows.Count > 0)
            {
                if (dtgv.Name == "dtGV_Indoor") Select_Indoor(dtgv, dtgv.SelectedRows[0].Index);
                else if (dtgv.Name == "dtGV_Outdoor") Select_Outdoor(dtgv, dtgv.SelectedRows[0].Index);
                else if (dtgv.Name == "dtGV_Others") Select_OthersUnit(dtgv, dtgv.SelectedRows[0].Index);
            }
            gb_showing = false;
        }

        /// <summary>
        /// The order of steps matters. The old index is kept before gi_INDR_Index is overwritten,
        /// and the old unit's counts are saved before the new unit's options are loaded. The
        /// working table is a Copy, so list edits change gd_IndrOptionMod and not gd_IndrOption.
        /// </summary>
        private void Select_Indoor(DataGridView dgv, int wi_RowIdx)
        {
            // Negative row indexes, such as header clicks, are ignored.
            if (wi_RowIdx < 0) return;

            DataAccessIF_Class DAIF = new DataAccessIF_Class();
            gi_PrvINDR_Index = gi_INDR_Index;
            this.lbl_Indoor.Text = dgv.Rows[wi_RowIdx].Cells["Button"].Value.ToString();
            gi_INDR_Index = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["INDR_Index"].Value.ToString());
            DataTable dtIndoor = Utils._dstIndoor.Tables[0];
            // Rows.Find takes the key values in the order INDR_Index, Series. If no row matches,
            // the label and gi_INDR_Index are already changed, but options, RC boxes and
            // highlighting stay as they were.
            g_wdtRow = dtIndoor.Rows.Find(new object[] { gi_INDR_Index, Utils._Series });
            if (g_wdtRow != null)
            {
                if (gd_IndrOption == null)
                {
                    gd_IndrOption = DA.Make_IndoorOptionTable();
                }
                else
                {
                    gd_IndrOption.Clear();
                }
                Set_OptionNos(gi_PrvINDR_Index);        // 付属品数をテンポラリに入れておく
                gd_IndrOption = Get_SelectedIndoorOption();
                gd_IndrOptionMod = gd_IndrOption.Copy();
                // gb_MkRcCmbFlg is raised only for the span in which both RC combo boxes are
                // rebuilt.
                gb_MkRcCmbFlg = true;
                // For the SN series, the combo contents are keyed by five values that add the
                // outdoor refrigerant and outdoor type. Other series use three values. A DIDT_ZONE
                // indoor type clears and hides the second RC box.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    string[] strJugCds = new string[] { Utils._Series, Utils._dtRowOutdoor["Refrigerant"].ToString(), Utils._dtRowOutdoor["OutDR_Type"].ToString(), g_wdtRow["INDR_Type"].ToString(), g_wdtRow["INDR_Model"].ToString() };
                    DAIF.Make_RCCombBox_DidtZone(combRC1, strJugCds, false);
                    DAIF.Make_RCCombBox_DidtZone(combRC2, strJugCds, false);
                    if (STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Type"].ToString()) == (int)enm_IndrType.DIDT_ZONE)
                    {
                        combRC2.SelectedItem = null;
                        combRC2.Visible = false;
                    }
                    else
                    {
                        combRC2.Visible = true;
                    }
                }
                else
                {
                    string[] strJugCds = new string[] { Utils._Series, g_wdtRow["INDR_Type"].ToString(), g_wdtRow["INDR_Model"].ToString() };
                    DAIF.Make_RCCombBox_DidtZone(combRC1, strJugCds, false);
                    DAIF.Make_RCCombBox_DidtZone(combRC2, strJugCds, false);
                }
                gb_MkRcCmbFlg = false;
                RC_CombBoxEnableControl();
                disp_OptionItem();                      // 付属品＆RC配管情報の表示＆リストボックスのカウントアップ＆増減
                Check_RcNos(gi_INDR_Index);
                Reset_RCInfo_IndoorDttbl();
                //地色変更
                this.ChangeButtonColor(gi_PrvOdrIdx, Color.White, dgv);
                this.ChangeButtonColor(wi_RowIdx, g_SelectedBackColor, dgv);
                gi_PrvOdrIdx = wi_RowIdx;
                Check_R32OptionsA(false);
            }

        }


        /// <summary>
        /// Follows the same save-then-load order as Select_Indoor, keyed by the 1-based unit Index
        /// column. The eight-column table built here only exists until Get_SelectedUnitOption
        /// returns the table that replaces it.
        /// </summary>
        private void Select_Outdoor(DataGridView dgv, int wi_RowIdx)
        {
            if (wi_RowIdx < 0) return;

            gi_PrvOutDR_Index = gi_OutDR_Index;
            this.lbl_Indoor.Text = dgv.Rows[wi_RowIdx].Cells["Button"].Value.ToString();
            gi_OutDR_Index = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["Index"].Value.ToString());
            if (gd_OutdrOption == null)
            {
                gd_OutdrOption = new DataTable();
                gd_OutdrOption.Columns.Add("Series", typeof(String));
                gd_OutdrOption.Columns.Add("Outdr_Index", typeof(int));
                gd_OutdrOption.Columns.Add("Kind", typeof(int));
                gd_OutdrOption.Columns.Add("SeqNo", typeof(string));
                gd_OutdrOption.Columns.Add("Optn_ID", typeof(int));
                gd_OutdrOption.Columns.Add("Nos", typeof(int));
                gd_OutdrOption.Columns.Add("Name", typeof(String));
                gd_OutdrOption.Columns.Add("Model", typeof(String));
            }
            else
            {
                gd_OutdrOption.Clear();
            }
            Set_UnitOptionNos(gi_PrvOutDR_Index);                       // 付属品数をテンポラリに入れておく
            gd_OutdrOption = Get_SelectedUnitOption();
            gd_OutdrOptionMod = gd_OutdrOption.Copy();
            int iMachineModel = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["OutDR_SubModel"].Value.ToString());
            bool bCanSelect = true;
            // Options can be chosen only for the first outdoor unit, or when the grid has a single
            // row. For example, with three rows and unit index 2, bCanSelect is false.
            if (1 < dgv.Rows.Count && 1 < gi_OutDR_Index)
            {
                bCanSelect = false;
            }
            disp_OutdoorOptionItem(iMachineModel, bCanSelect);        // 付属品の表示＆リストボックスのカウントアップ＆増減
            //地色変更
            this.ChangeButtonColor(gi_PrvOtdrOdrIdx, Color.White, dgv);
            this.ChangeButtonColor(wi_RowIdx, g_SelectedBackColor, dgv);
            gi_PrvOtdrOdrIdx = wi_RowIdx;

        }

        /// <summary>
        /// A negative row clears the option display and returns without changing the selection
        /// state. Otherwise, the Model and SubID of the chosen row decide which accessories are
        /// listed.
        /// </summary>
        private void Select_OthersUnit(DataGridView dgv, int wi_RowIdx)
        {
            if (wi_RowIdx < 0)
            {
                disp_UnitOptionItem(-1, 0);      // 付属品のラベルは空白
                return;
            }

            gi_PrvUnit_SeqNo = gi_Unit_SeqNo;
            lbl_Indoor.Text = dgv.Rows[wi_RowIdx].Cells["Button"].Value.ToString();
            gi_Unit_SeqNo = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["Index"].Value.ToString());

            if (gd_OthrOption == null)
            {
                gd_OthrOption = new DataTable();
                gd_OthrOption.Columns.Add("Series", typeof(String));
                gd_OthrOption.Columns.Add("Outdr_Index", typeof(int));
                gd_OthrOption.Columns.Add("Kind", typeof(int));
                gd_OthrOption.Columns.Add("SeqNo", typeof(string));
                gd_OthrOption.Columns.Add("Optn_ID", typeof(int));
                gd_OthrOption.Columns.Add("Nos", typeof(int));
                gd_OthrOption.Columns.Add("Name", typeof(String));
                gd_OthrOption.Columns.Add("Model", typeof(String));
            }
            else
            {
                gd_OthrOption.Clear();
            }

            Set_UnitOptionNos(gi_PrvUnit_SeqNo);                        // 付属品数をテンポラリに入れておく
            gd_OthrOption = Get_SelectedUnitOption();
            gd_OthrOptionMod = gd_OthrOption.Copy();

            int iMachineModel = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["Model"].Value.ToString());
            int subID = STC_GLB.Cnvrt_int(0, dgv.Rows[wi_RowIdx].Cells["SubID"].Value.ToString());
            disp_UnitOptionItem(iMachineModel, subID);        // 付属品の表示＆リストボックスのカウントアップ＆増減

            //地色変更
            this.ChangeButtonColor(gi_PrvUnitOdrIdx, Color.White, dgv);
            this.ChangeButtonColor(wi_RowIdx, g_SelectedBackColor, dgv);
            gi_PrvUnitOdrIdx = wi_RowIdx;
        }


        private void ChangeButtonColor(int pi_Idx, Color pc_Colr, DataGridView dgv)
        {
            // Out-of-range indexes, for example -1 or a row past the end, return without changing
            // anything.
            if (pi_Idx < 0 | pi_Idx >= dgv.Rows.Count) return;
            string ColrText = dgv.Rows[pi_Idx].Cells["Button"].Value.ToString();
            // The row's own button cell gets the colour, so this row alone is coloured.
            // Column text is off so the row's own label is kept.
            DataGridViewButtonCell btnMaker = (DataGridViewButtonCell)dgv.Rows[pi_Idx].Cells["Button"];
            btnMaker.UseColumnTextForButtonValue = false;
            btnMaker.Style.BackColor = pc_Colr;
            btnMaker.Value = ColrText;
        }

        /// <summary>
        /// Replaces the current indoor unit's rows in the aggregate gdt_Option. Rows with this
        /// INDR_Index are deleted, then every working row is imported, and the network rows are
        /// swapped in afterwards. Select leaves out rows already marked deleted, so repeated calls
        /// do not stack duplicates.
        /// </summary>
        private void Set_OptionInfo()
        {
            if (gdt_Option == null)
            {
                gdt_Option = new DataTable();
                gdt_Option.Columns.Add("INDR_Index", typeof(int));
                gdt_Option.Columns.Add("Series", typeof(string));
                gdt_Option.Columns.Add("Optn_Kind", typeof(int));
                gdt_Option.Columns.Add("Nos", typeof(int));
                gdt_Option.Columns.Add("Name", typeof(string));
                gdt_Option.Columns.Add("Model", typeof(string));
            }
            else if (gdt_Option.Rows.Count > 0)
            {
                DataRow[] dr = gdt_Option.Select("INDR_Index = " + gi_INDR_Index.ToString());
                foreach (DataRow drw in dr)
                {
                    drw.Delete();
                }
            }

            if (gd_IndrOptionMod != null)
            {
                for (int i = 0; i < gd_IndrOptionMod.Rows.Count; i++)
                {
                    gdt_Option.ImportRow(gd_IndrOptionMod.Rows[i]);
                }
                //ネットワーク行入れ替え
                replace_NetwkOptn();    
            }
        }

        /// <summary>
        /// Replaces this outdoor unit's rows (Kind Outdoor, SeqNo gi_OutDR_Index) in the aggregate
        /// table with the working rows. gd_OutdrOptionMod is read without a null check, so a unit
        /// must have been selected first.
        /// </summary>
        private void Set_OutdoorOptionInfo()
        {
            if (gdt_OutrOption == null)
            {
                gdt_OutrOption = new DataTable();
                gdt_OutrOption.Columns.Add("Series", typeof(string));
                gdt_OutrOption.Columns.Add("Outdr_Index", typeof(int));
                gdt_OutrOption.Columns.Add("Kind", typeof(int));
                gdt_OutrOption.Columns.Add("SeqNo", typeof(string));
                gdt_OutrOption.Columns.Add("Optn_ID", typeof(int));
                gdt_OutrOption.Columns.Add("Nos", typeof(int));
            }
            else if (gdt_OutrOption.Rows.Count > 0)
            {
                DataRow[] dr = gdt_OutrOption.Select(string.Format("Kind = {0} And SeqNo = {1}", (int)enm_MaterialKind.Outdoor, gi_OutDR_Index));
                foreach (DataRow drw in dr)
                {
                    drw.Delete();
                }
            }
            for (int i = 0; i < gd_OutdrOptionMod.Rows.Count; i++)
            {
                gdt_OutrOption.ImportRow(gd_OutdrOptionMod.Rows[i]);
            }
        }

        /// <summary>
        /// Works like Set_OutdoorOptionInfo, but keys on the current gi_Material_Kind and
        /// gi_Unit_SeqNo, so RB and branch-box rows stay apart.
        /// </summary>
        private void Set_OtherOptionInfo()
        {
            if (gdt_OtherOption == null)
            {
                gdt_OtherOption = new DataTable();
                gdt_OtherOption.Columns.Add("Series", typeof(string));
                gdt_OtherOption.Columns.Add("Outdr_Index", typeof(int));
                gdt_OtherOption.Columns.Add("Kind", typeof(int));
                gdt_OtherOption.Columns.Add("SeqNo", typeof(string));
                gdt_OtherOption.Columns.Add("Optn_ID", typeof(int));
                gdt_OtherOption.Columns.Add("Nos", typeof(int));
            }
            else if (gdt_OtherOption.Rows.Count > 0)
            {
                DataRow[] dr = gdt_OtherOption.Select(string.Format("Kind = {0} And SeqNo = {1}", gi_Material_Kind, gi_Unit_SeqNo));
                foreach (DataRow drw in dr)
                {
                    drw.Delete();
                }
            }
            for (int i = 0; i < gd_OthrOptionMod.Rows.Count; i++)
            {
                gdt_OtherOption.ImportRow(gd_OthrOptionMod.Rows[i]);
            }
        }
        /// <summary>
        /// Writes the working quantities into matching gdt_Option rows, found by each row's own
        /// INDR_Index and Optn_Kind, then snapshots the result into gdt_OptionNos. An empty working
        /// table adds pi_INDR_Index to glst_DeletedIndr, which makes Get_SelectedIndoorOption
        /// return nothing instead of the stored defaults. For positive indexes, the RC combo
        /// choices are also saved, with "0" for an empty box.
        /// </summary>
        private void Set_OptionNos(int pi_INDR_Index)
        {
            if (gdt_Option != null && gd_IndrOptionMod != null)
            {
                //付属品が有りの時
                if (gd_IndrOptionMod.Rows.Count > 0)
                {
                    for (int i = 0; i < gd_IndrOptionMod.Rows.Count; i++)
                    {
                        string indrindex = gd_IndrOptionMod.Rows[i]["INDR_Index"].ToString();
                        string optnkind = gd_IndrOptionMod.Rows[i]["Optn_Kind"].ToString();
                        DataRow[] dr = gdt_Option.Select("INDR_Index = " + indrindex + "And Optn_Kind = " + optnkind);
                        if (dr.Length > 0)
                        {
                            dr[0]["Nos"] = gd_IndrOptionMod.Rows[i]["Nos"];
                        }
                    }
                    gdt_OptionNos = gdt_Option.Copy();
                }
                else
                {
                    glst_DeletedIndr.Add(pi_INDR_Index);
                }
            }

            if (pi_INDR_Index > 0)
            {
                string RC1 = "0";
                string RC2 = "0";
                if (combRC1.SelectedValue != null) RC1 = ((DataRowView)combRC1.SelectedItem)["ValueMember"].ToString();
                if (combRC2.SelectedValue != null) RC2 = ((DataRowView)combRC2.SelectedItem)["ValueMember"].ToString();
                CM.ReplaceRC(ref RC1, ref RC2);       // RC配管を液、ガス配管の順にする
                MakeRCInfo(pi_INDR_Index, RC1, RC2);
            }
        }

        /// <summary>
        /// The unit version of Set_OptionNos. It chooses outdoor or other tables by
        /// gi_Material_Kind, copies quantities into matching destination rows for pi_SeqNo, and
        /// snapshots the destination. An empty working table records the pair (pi_SeqNo,
        /// gs_OtdrIdx) in the matching deleted list.
        /// </summary>
        private void Set_UnitOptionNos(int pi_SeqNo)
        {
            DataTable dtSrc;            // 選択画面の付属品一覧
            DataTable dtDest;           // 全機種の選択した付属品一覧
            List<_ArgumentInfo> Delt;   // 削除機種
            if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor)
            {
                dtSrc = gd_OutdrOptionMod;
                dtDest = gdt_OutrOption;
                Delt = glst_DeletedOutdr;
            }
            else
            {
                dtSrc = gd_OthrOptionMod;
                dtDest = gdt_OtherOption;
                Delt = glst_DeletedOthr;
            }
            if (dtDest != null && dtSrc != null)
            {
                //付属品が有りの時
                if (dtSrc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSrc.Rows.Count; i++)
                    {
                        string OptnID = dtSrc.Rows[i]["Optn_ID"].ToString();
                        string OptnKind = dtSrc.Rows[i]["Kind"].ToString();
                        DataRow[] dr = dtDest.Select(string.Format("Kind = {0} And SeqNo = {1} And Optn_ID = {2}", OptnKind, pi_SeqNo, OptnID));
                        if (dr.Length > 0)
                        {
                            dr[0]["Nos"] = dtSrc.Rows[i]["Nos"];
                        }
                    }
                    if (gi_Material_Kind == (int)enm_MaterialKind.Outdoor) gdt_OutrOptionNos = dtDest.Copy();
                    else gdt_OtherOptionNos = dtDest.Copy();
                }
                else
                {
                    _ArgumentInfo Argm = default(_ArgumentInfo);
                    Argm.ArgNo = pi_SeqNo;
                    Argm.Argument = gs_OtdrIdx;
                    Delt.Add(Argm);
                }
            }
        }

        /// <summary>
        /// Inserts or updates one RC row per indoor unit. The INDR_Index primary key is set when
        /// the table is created, so Rows.Find can locate an existing row.
        /// </summary>
        private void MakeRCInfo(int pi_INDR_Index, string RC1_Type, string RC2_Type)
        {
            if (gdt_RCInfo == null)
            {
                gdt_RCInfo = new DataTable("RCInfo");
                gdt_RCInfo.Columns.Add("INDR_Index", typeof(int));
                gdt_RCInfo.Columns.Add("RC1_Type", typeof(int));
                gdt_RCInfo.Columns.Add("RC2_Type", typeof(int));
                gdt_RCInfo.PrimaryKey = new DataColumn[] { gdt_RCInfo.Columns["INDR_Index"] };
            }
            DataRow dr = gdt_RCInfo.Rows.Find(new object[] { pi_INDR_Index });
            if (dr != null)
            {
                dr["RC1_Type"] = STC_GLB.Cnvrt_int(0, RC1_Type);
                dr["RC2_Type"] = STC_GLB.Cnvrt_int(0, RC2_Type);
            }
            else
            {
                dr = gdt_RCInfo.NewRow();
                dr["INDR_Index"] = pi_INDR_Index;
                dr["RC1_Type"] = STC_GLB.Cnvrt_int(0, RC1_Type);
                dr["RC2_Type"] = STC_GLB.Cnvrt_int(0, RC2_Type);
                gdt_RCInfo.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns {RC1, RC2} saved for the unit. Units with no saved row fall back to the RC types
        /// of the current g_wdtRow.
        /// </summary>
        private int[] Get_RCInfo(int pi_INDR_Index)
        {
            int[] iRCType = new int[2];
            bool bFnd = false;
            if (gdt_RCInfo != null)
            {
                DataRow dr = gdt_RCInfo.Rows.Find(new object[] { pi_INDR_Index });
                if (dr != null)
                {
                    iRCType[0] = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                    iRCType[1] = STC_GLB.Cnvrt_int(0, dr["RC2_Type"].ToString());
                    bFnd = true;
                }
            }
            if (!bFnd)
            {
                iRCType[0] = STC_GLB.Cnvrt_int(0, g_wdtRow["RC1_Type"].ToString());
                iRCType[1] = STC_GLB.Cnvrt_int(0, g_wdtRow["RC2_Type"].ToString());
            }
            return iRCType;
        }

        /// <summary>
        /// Builds the option rows to show for gi_INDR_Index, using gd_IndrOption's schema, so
        /// gd_IndrOption must be non-null. Rows already in gdt_Option win. If there are none and
        /// the unit is in glst_DeletedIndr, the table stays empty. Otherwise, or when gdt_Option is
        /// null, the stored indoor option rows are used.
        /// </summary>
        private DataTable Get_SelectedIndoorOption()
        {
            DataTable dt;
            dt = gd_IndrOption.Clone();
            dt.Clear();
            bool bFnd = false;
            if (gdt_Option != null)
            {
                DataRow[] dr = gdt_Option.Select("INDR_Index = " + gi_INDR_Index.ToString());
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        dt.ImportRow(dr[i]);
                    }
                    bFnd = true;
                }
                else
                {
                    for (int i = 0; i < glst_DeletedIndr.Count; i++)
                    {
                        if (glst_DeletedIndr[i] == gi_INDR_Index)
                        {
                            bFnd = true;
                            break;
                        }
                    }
                }
            }
            if (!bFnd)
            {
                DataRow[] dr = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + gi_INDR_Index.ToString());
                for (int i = 0; i < dr.Length; i++)
                {
                    dt.ImportRow(dr[i]);
                }
            }
            return dt;
        }
    }
}
