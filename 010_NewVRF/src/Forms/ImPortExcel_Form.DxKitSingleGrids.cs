/*
 * Sets up the columns of three grids on the import form: an indoor DX kit grid, an outdoor DX kit
 * grid and a single-system grid. Each method first allows several cells to be selected at once. It
 * then adds the columns one at a time, each bound by DataPropertyName to a data field of the same
 * name. Some columns are made read-only and some are hidden. Finally it turns off header visual
 * styles and column sorting. No method clears existing columns first, so calling one twice on the
 * same grid adds a second full set of columns.
 */
using ClosedXML.Excel;
using GalraTra;
using NewVRF.CustomTool;
using NewVRF.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form
    {
        /// <summary>
        /// Builds the indoor DX kit grid layout. Columns appear left to right in the order they are
        /// added. The visible working columns come first, and the hidden key and flag columns
        /// follow from Series onward. Each column's Name equals its DataPropertyName, so a column
        /// can be found by the same string whether code looks up the grid column or the bound data
        /// field.
        /// </summary>
        private void Dgv_format_DXKit_Indoor()
        {
            // MultiSelect together with CellSelect lets the user select a block of single cells
            // rather than whole rows.
            dtg_DXKit_In.MultiSelect = true;
            dtg_DXKit_In.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // AutoFocusOut is a property of the grid's own control type, not of the standard
            // DataGridView.
            dtg_DXKit_In.AutoFocusOut = false;
            // Users may drag column borders, so the widths set below are only starting widths in
            // pixels.
            dtg_DXKit_In.AllowUserToResizeColumns = true;

            #region Column Config

            // The serial column is read-only and narrow at 40 pixels. Bottom-right alignment on
            // the cell template puts numbers flush right in each new cell built from that
            // template.
            DataGridViewTextBoxColumn TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "SerNo";
            TempCol.Name = "SerNo";
            TempCol.ReadOnly = true;
            TempCol.Width = 40;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            // A fresh column object is needed for every Add. A column that already belongs to a
            // grid cannot be added again, and doing so throws InvalidOperationException. Reusing
            // the TempCol variable is fine because the collection keeps its own reference to each
            // column.
            TempCol = new DataGridViewTextBoxColumn();
            // The name and comment columns are editable free text. MaxInputLength caps typing in
            // the cell editor at 50 characters, but it does not limit values that arrive through
            // data binding.
            TempCol.DataPropertyName = "INDR_UName";
            TempCol.Name = "INDR_UName";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Comment";
            TempCol.Name = "INDR_Comment";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_DXKit_In.Columns.Add(TempCol);


            TempCol = new DataGridViewTextBoxColumn();
            // The model column is shown but locked, so its value can only change through the bound
            // data, not by typing.
            TempCol.DataPropertyName = "CUnt_Model";
            TempCol.Name = "CUnt_Model";
            TempCol.ReadOnly = true;
            TempCol.Width = 150;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The numeric entry columns from here to RfgSysNo are editable and right-aligned. The
            // read-only flag is left at its default of false.
            TempCol.DataPropertyName = "xRqTC";
            TempCol.Name = "xRqTC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTmp_C";
            TempCol.Name = "xTmp_C";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRH_TmH";
            TempCol.Name = "xRH_TmH";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            // This column is editable but hidden, so it keeps its bound value in every row while
            // the user never sees or edits it.
            TempCol.Visible = false;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRqHC";
            TempCol.Name = "xRqHC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTempH";
            TempCol.Name = "xTempH";
            TempCol.Width = 100;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xDXK_HtExchng";
            TempCol.Name = "xDXK_HtExchng";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "RfgSysNo";
            TempCol.Name = "RfgSysNo";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The xRC1 column is wide (200) and read-only. Setting Visible to true only repeats
            // the default.
            TempCol.DataPropertyName = "xRC1";
            TempCol.Name = "xRC1";
            TempCol.Width = 200;
            TempCol.ReadOnly = true;
            TempCol.Visible = true;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // From here to the end, every column is read-only and hidden. Each one still holds its
            // bound value per row, so it can be read by column name from a row's Cells even though
            // it is not on screen.
            TempCol.DataPropertyName = "Series";
            TempCol.Name = "Series";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Index";
            TempCol.Name = "INDR_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Type";
            TempCol.Name = "INDR_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Model";
            TempCol.Name = "INDR_Model";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Index";
            TempCol.Name = "Outdr_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 50;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "RC1_Type";
            TempCol.Name = "RC1_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The flag columns MA_Flag, CHFlag, AddFlg and ModFlg are added in this order after
            // the index and type fields. Their hidden state means changes to them come only from
            // code or the data source.
            TempCol.DataPropertyName = "MA_Flag";
            TempCol.Name = "MA_Flag";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "CHFlag";
            TempCol.Name = "CHFlag";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 50;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "AddFlg";
            TempCol.Name = "AddFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "ModFlg";
            TempCol.Name = "ModFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_In.Columns.Add(TempCol);
            #endregion

            // With header visual styles off, the grid draws column headers from its own header
            // cell style instead of the system theme.
            dtg_DXKit_In.EnableHeadersVisualStyles = false;

            // The loop runs after all columns are added, so it covers every column, including the
            // hidden ones.
            foreach (DataGridViewColumn Col in dtg_DXKit_In.Columns)
            {
                // With NotSortable, a header click does not reorder rows, and rows keep the order
                // of the bound data.
                Col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Builds the outdoor DX kit grid with the same pattern as the indoor grid. It has extra
        /// discharge columns after xRqTC and after xRqHC, and a differently ordered tail of hidden
        /// columns.
        /// </summary>
        private void Dgv_format_DXKit_Outdoor()
        {
            // Same selection settings as the indoor grid, so both DX kit grids behave alike under
            // the mouse.
            dtg_DXKit_Out.MultiSelect = true;
            dtg_DXKit_Out.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtg_DXKit_Out.AutoFocusOut = false;
            dtg_DXKit_Out.AllowUserToResizeColumns = true;

            #region Column Config

            // Serial column: read-only, 40 pixels wide, right-aligned like the indoor grid.
            DataGridViewTextBoxColumn TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "SerNo";
            TempCol.Name = "SerNo";
            TempCol.ReadOnly = true;
            TempCol.Width = 40;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            // Name and comment columns are editable and limited to 50 typed characters, matching
            // the indoor grid.
            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_UName";
            TempCol.Name = "INDR_UName";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Comment";
            TempCol.Name = "INDR_Comment";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_DXKit_Out.Columns.Add(TempCol);

            // The model column is read-only here too.
            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "CUnt_Model";
            TempCol.Name = "CUnt_Model";
            TempCol.ReadOnly = true;
            TempCol.Width = 150;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRqTC";
            TempCol.Name = "xRqTC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // This cooling-side column is visible and editable. The one after it is added the same
            // way but hidden.
            TempCol.DataPropertyName = "xDiscg_DBT_C";
            TempCol.Name = "xDiscg_DBT_C";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xDiscg_WBT_C";
            TempCol.Name = "xDiscg_WBT_C";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            // Hidden but still bound. The column keeps its per-row value even though it never
            // shows.
            TempCol.Visible = false;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTmp_C";
            TempCol.Name = "xTmp_C";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRH_TmH";
            TempCol.Name = "xRH_TmH";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            // Hidden like its indoor counterpart.
            TempCol.Visible = false;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRqHC";
            TempCol.Name = "xRqHC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // This heating-side counterpart sits directly after xRqHC, mirroring how the
            // cooling-side one follows xRqTC.
            TempCol.DataPropertyName = "xDiscg_DBT_H";
            TempCol.Name = "xDiscg_DBT_H";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Here xTempH is 80 pixels wide, while the indoor grid gives the same field 100.
            TempCol.DataPropertyName = "xTempH";
            TempCol.Name = "xTempH";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xDXK_HtExchng";
            TempCol.Name = "xDXK_HtExchng";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "RfgSysNo";
            TempCol.Name = "RfgSysNo";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Wide, read-only display column. Visible is set to true explicitly, which matches the
            // default.
            TempCol.DataPropertyName = "xRC1";
            TempCol.Name = "xRC1";
            TempCol.Width = 200;
            TempCol.ReadOnly = true;
            TempCol.Visible = true;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Start of the hidden, read-only columns that carry series, index, type and flag
            // values with each row.
            TempCol.DataPropertyName = "Series";
            TempCol.Name = "Series";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Index";
            TempCol.Name = "INDR_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Type";
            TempCol.Name = "INDR_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Model";
            TempCol.Name = "INDR_Model";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Hidden column bound to RC1_Type.
            TempCol.DataPropertyName = "RC1_Type";
            TempCol.Name = "RC1_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Index";
            TempCol.Name = "Outdr_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 50;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "RC1_Type";
            TempCol.Name = "RC1_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The flag columns MA_Flag, CHFlag, AddFlg and ModFlg are hidden and read-only, as in
            // the indoor grid.
            TempCol.DataPropertyName = "MA_Flag";
            TempCol.Name = "MA_Flag";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "CHFlag";
            TempCol.Name = "CHFlag";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 50;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "AddFlg";
            TempCol.Name = "AddFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "ModFlg";
            TempCol.Name = "ModFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_DXKit_Out.Columns.Add(TempCol);
            #endregion

            // Headers are drawn from the grid's own header style, not the visual theme.
            dtg_DXKit_Out.EnableHeadersVisualStyles = false;

            // Disables click-to-sort on every column added above.
            foreach (DataGridViewColumn Col in dtg_DXKit_Out.Columns)
            {
                Col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Builds the single-system grid. It shows both indoor and outdoor names and comments plus
        /// the piping and position fields. It includes one combo box column, and the visibility of
        /// two columns depends on a preference check that runs after all columns are added.
        /// </summary>
        private void Dgv_format_Single()
        {
            // Same cell-selection settings as the DX kit grids.
            dtg_MLSN.MultiSelect = true;
            dtg_MLSN.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtg_MLSN.AutoFocusOut = false;
            dtg_MLSN.AllowUserToResizeColumns = true;


            #region Column Config

            // Serial column: read-only, 40 pixels, right-aligned.
            DataGridViewTextBoxColumn TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "SerNo";
            TempCol.Name = "SerNo";
            TempCol.ReadOnly = true;
            TempCol.Width = 40;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Indoor name and comment are editable with a 50-character typing limit.
            TempCol.DataPropertyName = "INDR_UName";
            TempCol.Name = "INDR_UName";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Comment";
            TempCol.Name = "INDR_Comment";
            TempCol.Width = 150;
            TempCol.MaxInputLength = 50;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The refrigerant, outdoor type, indoor type and indoor model display columns are all
            // read-only.
            TempCol.DataPropertyName = "Refrigerant";
            TempCol.Name = "Refrigerant";
            TempCol.ReadOnly = true;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xOutdr_Type";
            TempCol.Name = "xOutdr_Type";
            TempCol.ReadOnly = true;
            TempCol.Width = 150;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xINDR_Type";
            TempCol.Name = "xINDR_Type";
            TempCol.ReadOnly = true;
            TempCol.Width = 150;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xINDR_Model";
            TempCol.Name = "xINDR_Model";
            TempCol.ReadOnly = true;
            TempCol.Width = 100;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // The capacity and temperature entry columns from here to xTemp_H are editable and
            // right-aligned.
            TempCol.DataPropertyName = "xRqTC";
            TempCol.Name = "xRqTC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRqSC";
            TempCol.Name = "xRqSC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xRqHC";
            TempCol.Name = "xRqHC";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTmp_C";
            TempCol.Name = "xTmp_C";
            TempCol.Width = 100;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTempH";
            TempCol.Name = "xTempH";
            TempCol.Width = 100;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTemp_C";
            TempCol.Name = "xTemp_C";
            TempCol.Width = 100;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xTemp_H";
            TempCol.Name = "xTemp_H";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Outdoor name and comment are editable but, unlike the indoor pair, have no
            // MaxInputLength set here.
            TempCol.DataPropertyName = "Outdr_UName";
            TempCol.Name = "Outdr_UName";
            TempCol.Width = 150;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Comment";
            TempCol.Name = "Outdr_Comment";
            TempCol.Width = 150;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // This column and xPressure are added visible here. The preference check after the
            // column list may hide both.
            TempCol.DataPropertyName = "xAirFlow";
            TempCol.Name = "xAirFlow";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "xPressure";
            TempCol.Name = "xPressure";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Editable, right-aligned numeric column for xActPLength.
            TempCol.DataPropertyName = "xActPLength";
            TempCol.Name = "xActPLength";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            // The only non-text column. Its drop-down list comes from gdt_Position. The cell
            // stores the item's Value field and shows its Display field. No DataPropertyName is
            // set, so the column is not bound to a data field by name.
            DataGridViewComboBoxColumn TempColCbo = new DataGridViewComboBoxColumn();
            TempColCbo.Name = "xPosition";
            TempColCbo.DataSource = gdt_Position;
            TempColCbo.Width = 200;
            TempColCbo.ValueMember = "Value";
            TempColCbo.DisplayMember = "Display";
            dtg_MLSN.Columns.Add(TempColCbo);

            TempCol = new DataGridViewTextBoxColumn();
            // Editable numeric column placed right after the position choice.
            TempCol.DataPropertyName = "xHeightDiff";
            TempCol.Name = "xHeightDiff";
            TempCol.Width = 80;
            TempCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // Read-only display column, 200 pixels wide.
            TempCol.DataPropertyName = "xRC1";
            TempCol.Name = "xRC1";
            TempCol.Width = 200;
            TempCol.ReadOnly = true;
            TempCol.Visible = true;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // From Series onward, the columns are hidden and read-only. They carry index, type,
            // model, position and flag values per row without showing them.
            TempCol.DataPropertyName = "Series";
            TempCol.Name = "Series";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Index";
            TempCol.Name = "INDR_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Type";
            TempCol.Name = "INDR_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "INDR_Model";
            TempCol.Name = "INDR_Model";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Index";
            TempCol.Name = "Outdr_Index";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Type";
            TempCol.Name = "Outdr_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "Outdr_Model";
            TempCol.Name = "Outdr_Model";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            // This hidden Position column is bound to the Position data field. It is separate from
            // the visible xPosition combo column.
            TempCol.DataPropertyName = "Position";
            TempCol.Name = "Position";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "RC1_Type";
            TempCol.Name = "RC1_Type";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "MA_Flag";
            TempCol.Name = "MA_Flag";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);
            
            
            TempCol = new DataGridViewTextBoxColumn();
            // Unlike the DX kit grids, this grid has no CHFlag column between MA_Flag and AddFlg.
            TempCol.DataPropertyName = "AddFlg";
            TempCol.Name = "AddFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);

            TempCol = new DataGridViewTextBoxColumn();
            TempCol.DataPropertyName = "ModFlg";
            TempCol.Name = "ModFlg";
            TempCol.ReadOnly = true;
            TempCol.Visible = false;
            TempCol.Width = 80;
            dtg_MLSN.Columns.Add(TempCol);



            #endregion

            // When Prefernce_AirFlow_Control returns false, xAirFlow and xPressure are hidden.
            // They stay in the grid and stay bound, so their values remain in each row. Nothing
            // here sets them back to visible when it returns true; they keep the visible state
            // they were added with.
            if (!Prefernce_AirFlow_Control()) { dtg_MLSN.Columns["xAirFlow"].Visible = false; dtg_MLSN.Columns["xPressure"].Visible = false; }

            // Headers use the grid's own header cell style instead of the system theme.
            dtg_MLSN.EnableHeadersVisualStyles = false;
            
            //dtg 자동정렬 해제
            foreach (DataGridViewColumn Col in dtg_MLSN.Columns)
            {
                // Rows therefore keep the order of the bound data whatever header the user clicks.
                Col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
    }
}
