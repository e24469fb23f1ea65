using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.Modure;
using static NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF.Forms
{
    // Members of the import dialog that its code calls:
    // the read button (ImPortExcel), the delete button (Delete_ListData) and the column
    // sets of the indoor and outdoor grids (as the DX kit and single-unit grids are made).
    public partial class ImPortExcel_Form
    {
        /// <summary>
        /// 【読込】 Reads a chosen workbook through Excel_Class (the single-unit sheet for SN, else
        /// the indoor, DX kit and outdoor sheets) and appends its rows to the lists as a new
        /// batch; the lists are checked again before OK.
        /// </summary>
        private void ImPortExcel()
        {
            Excel_Class Exl = new Excel_Class();
            string ls_File = Exl.Select_ExcelFile();
            if (ls_File == "")
            {
                return;
            }
            if (Utils._Series == enm_Series.SN.ToString())
            {
                Add_SingleData(Exl.Import_SN_Excel(ls_File));
                dtg_MLSN.DataSource = Make_display_Dataview(gdt_Single);
                Set_DataGrv_CombBox();
            }
            else
            {
                DataTable ldt_Outdoor, ldt_DxKIn, ldt_DxKOut, ldt_CnctUnt;
                Exl.Dttbl_DxKitCnctUnt = gdt_DXK_CnctUnt;
                DataTable ldt_Indoor = Exl.Import_VRF_Excel(ls_File, out ldt_Outdoor, out ldt_DxKIn, out ldt_DxKOut, out ldt_CnctUnt);
                Add_IndoorData(ldt_Indoor);
                Add_DxKit_Indoor(ldt_DxKIn, ldt_CnctUnt);
                Add_DxKit_Outdoor(ldt_DxKOut, ldt_CnctUnt);
                Add_OutdoorData(ldt_Outdoor);
                Is_DxKit_ReadWorning(Exl.ReadNos_DxKIn, Exl.ReadNos_DxKOut);
                DataGrid_Control_DataSource();
            }
            button3.Enabled = false;
        }

        /// <summary>
        /// 【削除】 Marks the rows of the selected cells of the shown list deleted (ModFlg -1):
        /// the list hides them, and OK removes the stored units among them.
        /// </summary>
        private void Delete_ListData()
        {
            DataTable ldt;
            DataGridViewEx ldgv = Get_Current_DataGridViewEx(out ldt);
            List<DataRow> ll_Rows = new List<DataRow>();
            foreach (DataGridViewCell lo_Cell in ldgv.SelectedCells)
            {
                DataRowView drv = ldgv.Rows[lo_Cell.RowIndex].DataBoundItem as DataRowView;
                if (drv != null && !ll_Rows.Contains(drv.Row))
                {
                    ll_Rows.Add(drv.Row);
                }
            }
            foreach (DataRow dr in ll_Rows)
            {
                dr["ModFlg"] = -1;
            }
            if (ll_Rows.Count > 0)
            {
                button3.Enabled = false;
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    Set_DataGrv_CombBox();
                }
                else
                {
                    DataGrid_Control_DataSource();
                }
            }
        }

        /// <summary>A text column of an import grid; hidden columns keep the row's keys and flags.</summary>
        private static void Add_GridColumn(DataGridView p_Dgv, string ps_Name, int pi_Width, bool pb_ReadOnly = false, bool pb_Visible = true, bool pb_Right = false)
        {
            DataGridViewTextBoxColumn TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = ps_Name;
            TempCol.Name = ps_Name;
            TempCol.Width = pi_Width;
            TempCol.ReadOnly = pb_ReadOnly;
            TempCol.Visible = pb_Visible;
            TempCol.MaxInputLength = 50;
            if (pb_Right)
            {
                TempCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
            }
            p_Dgv.Columns.Add(TempCol);
        }

        /// <summary>
        /// The indoor list: name, comment, type and model (chosen from the unit list), required
        /// capacities and conditions, air flow, static pressure, the air flow level (combo on the
        /// hidden Level_ID), refrigerant system number and controller.
        /// </summary>
        private void Dgv_format_Indoor()
        {
            dtg_Indoor.MultiSelect = true;
            dtg_Indoor.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtg_Indoor.AutoFocusOut = false;
            dtg_Indoor.AllowUserToResizeColumns = true;

            Add_GridColumn(dtg_Indoor, "SerNo", 40, true, true, true);
            Add_GridColumn(dtg_Indoor, "INDR_UName", 150);
            Add_GridColumn(dtg_Indoor, "INDR_Comment", 150);
            Add_GridColumn(dtg_Indoor, "xTypeName", 150, true);
            Add_GridColumn(dtg_Indoor, "xModel", 150, true);
            foreach (string ls_Col in new string[] { "xRqTC", "xRqSC", "xTmp_C", "xRH_TmH", "xRqHC", "xTempH", "xAirFlow", "xPressure" })
            {
                Add_GridColumn(dtg_Indoor, ls_Col, 80, false, true, true);
            }
            DataGridViewComboBoxColumn TempColCbo = new DataGridViewComboBoxColumn();
            TempColCbo.Name = "xLevel_ID";
            TempColCbo.DataSource = gdt_FlowLevel;
            TempColCbo.ValueMember = "Value";
            TempColCbo.DisplayMember = "Display";
            TempColCbo.Width = 100;
            dtg_Indoor.Columns.Add(TempColCbo);
            Add_GridColumn(dtg_Indoor, "RfgSysNo", 80, false, true, true);
            Add_GridColumn(dtg_Indoor, "xRC1", 150, true);
            foreach (string ls_Col in new string[] { "Series", "INDR_Index", "INDR_Type", "INDR_Model", "Outdr_Index", "Level_ID", "RC1_Type", "MA_Flag", "AddFlg", "ModFlg" })
            {
                Add_GridColumn(dtg_Indoor, ls_Col, 40, true, false);
            }
        }

        /// <summary>
        /// The outdoor list: refrigerant system number, name, comment, refrigerant, type and model
        /// (chosen from the unit list), outdoor temperatures, connection ratio, pipe length,
        /// height difference, the installation position (combo on the hidden Position) and the
        /// partial load of cooling and heating (Parcial_C / Parcial_H, which the check reads).
        /// </summary>
        private void Dgv_format_Outdoor()
        {
            dtg_Outdoor.MultiSelect = true;
            dtg_Outdoor.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtg_Outdoor.AutoFocusOut = false;
            dtg_Outdoor.AllowUserToResizeColumns = true;

            Add_GridColumn(dtg_Outdoor, "SerNo", 40, true, true, true);
            Add_GridColumn(dtg_Outdoor, "RfgSysNo", 80, false, true, true);
            Add_GridColumn(dtg_Outdoor, "Outdr_UName", 150);
            Add_GridColumn(dtg_Outdoor, "Outdr_Comment", 150);
            Add_GridColumn(dtg_Outdoor, "Refrigerant", 80, true);
            Add_GridColumn(dtg_Outdoor, "xTypeName", 150, true);
            Add_GridColumn(dtg_Outdoor, "xModelName", 150, true);
            foreach (string ls_Col in new string[] { "xTemp_C", "xTemp_H", "Connect", "xActPLength" })
            {
                Add_GridColumn(dtg_Outdoor, ls_Col, 80, false, true, true);
            }
            DataGridViewComboBoxColumn TempColCbo = new DataGridViewComboBoxColumn();
            TempColCbo.Name = "xPosition";
            TempColCbo.DataSource = gdt_Position;
            TempColCbo.ValueMember = "Value";
            TempColCbo.DisplayMember = "Display";
            TempColCbo.Width = 150;
            dtg_Outdoor.Columns.Add(TempColCbo);
            Add_GridColumn(dtg_Outdoor, "xHeightDiff", 80, false, true, true);
            Add_GridColumn(dtg_Outdoor, "Parcial_C", 80, false, true, true);
            Add_GridColumn(dtg_Outdoor, "Parcial_H", 80, false, true, true);
            foreach (string ls_Col in new string[] { "Series", "Outdr_Index", "Outdr_Type", "Outdr_Model", "Position", "PercialFlg", "MA_Flag", "AddFlg", "ModFlg" })
            {
                Add_GridColumn(dtg_Outdoor, ls_Col, 40, true, false);
            }
        }
    }
}
