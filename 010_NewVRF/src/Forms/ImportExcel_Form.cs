/*
 * A dialog that loads air-conditioner unit data into editable grids, tracks which rows the user
 * changed, and then saves or exports the tables. For the SN series it shows one grid, dtg_MLSN,
 * backed by gdt_Single. For other series it shows indoor, outdoor and, when enabled, DX kit indoor
 * and outdoor grids. The shared field gi_selected decides which grid and table pair is active;
 * Get_Current_DataGridViewEx and get_CheckErrorTable turn it into the pair used by the event
 * handlers. Edits made by typing or through combo boxes set the row's ModFlg cell to 1 and disable
 * the OK button. The model selection form is created in init_Proc during Load, so the click, close
 * and view-switch handlers depend on Load having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClosedXML.Excel;
using Ionic.Zip;
using NewVRF.CustomTool;
using NewVRF.Modure;
using NewVRF.Resources;
using static NewVRF.ClsSTC_GLB.STC_GLB;
using Keys = System.Windows.Forms.Keys;
using Win = System.Windows.Forms;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        #region 変数定義

        /// <summary>
        /// Created in ToolTips during Load rather than by the designer.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Helper instances used by this form: CM sets captions and grid headers, and DA looks up
        /// the PTAC flag for an indoor type.
        /// </summary>
        CommonModule CM = new CommonModule();
        UnitConversion UC = new UnitConversion();
        DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// Lookup tables for the grid combo boxes; init_Proc builds the position table for every
        /// series and the flow-level table only for non-SN series.
        /// </summary>
        private DataTable gdt_Position;
        private DataTable gdt_FlowLevel;

        /// <summary>
        /// Working tables shown in the grids; gdt_Single is loaded only for SN, the others only for
        /// non-SN series. gdt_DXK_CnctUnt has no grid of its own and is handed only to the V2
        /// export.
        /// </summary>
        private DataTable gdt_Indoor;
        private DataTable gdt_DXKit_In;
        private DataTable gdt_DXKit_Out;
        private DataTable gdt_DXK_CnctUnt;
        private DataTable gdt_Outdoor;
        private DataTable gdt_Single;

        /// <summary>
        /// Error tables, one per grid kind, chosen by get_CheckErrorTable with the same kind
        /// numbers as gi_selected.
        /// </summary>
        private DataTable gdt_ErrIndoor;           // エラーテーブル
        private DataTable gdt_ErrOutdoor;
        private DataTable gdt_ErrDxKIn;
        private DataTable gdt_ErrDxKOut;

        private List<int[]> gl_CopyCells;
        /// <summary>
        /// While true, Dtg_MLSN_CellValueChanged returns at once, so values written in bulk do not
        /// mark rows as modified.
        /// </summary>
        private bool gb_dtReading;
        /// <summary>
        /// Active view: -1 for SN, 0 indoor, 1 outdoor, 2 DX kit indoor, 3 DX kit outdoor; in the
        /// mapping switches any other value falls to indoor.
        /// </summary>
        private int gi_selected;                     // 選択値

        private List<int[]> glst_ModOutdoor;

        DataTable gdt_DOutdoor;
        DataTable gdt_DIndoor;
        DataTable gdt_DxKitDIn;
        DataTable gdt_DxKitDOut;

        /// <summary>
        /// Each field holds the combo editing control that currently has a SelectedIndexChanged
        /// handler attached; it is non-null only between EditingControlShowing on the matching
        /// column and the following CellEndEdit.
        /// </summary>
        DataGridViewComboBoxEditingControl g_dGVComboBox;
        DataGridViewComboBoxEditingControl g_dGVIndrComboBox;
        DataGridViewComboBoxEditingControl g_dGVOutdrComboBox;

        /// <summary>
        /// Created in init_Proc with argument 5 for SN and 3 otherwise; its FormStatus is checked
        /// before it is hidden or closed.
        /// </summary>
        Indoor_Select_Form gfrm_IndrSelct;                 // 機種選択フォーム
        #endregion

        #region デザイナ
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;
        private Button button1;
        private Button button7;
        private Button button6;
        private Button button8;
        protected StatusStrip stsStrip;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button button10;
        private Button button9;
        private Panel panel4;
        private DataGridViewEx dtg_Outdoor;
        private DataGridViewEx dtg_Indoor;
        private DataGridViewEx dtg_MLSN;
        private ComboBox combRC;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button button15;
        private DataGridViewEx dtg_DXKit_Out;
        private DataGridViewEx dtg_DXKit_In;
        private Button button14;
        #endregion デザイナ

        #region 画面初期処理
        /// <summary>
        /// Every button from button1 to button14 goes to the single dispatcher Button_Click;
        /// button15 is not wired and init_Proc hides it.
        /// </summary>
        public ImPortExcel_Form()
            {
            InitializeComponent();

            button1.Click += Button_Click;
            button2.Click += Button_Click;
            button3.Click += Button_Click;
            button4.Click += Button_Click;
            button5.Click += Button_Click;
            button6.Click += Button_Click;
            button7.Click += Button_Click;
            button8.Click += Button_Click;
            button9.Click += Button_Click;
            button10.Click += Button_Click;
            button11.Click += Button_Click;
            button12.Click += Button_Click;
            button13.Click += Button_Click;
            button14.Click += Button_Click;
            this.Load += ExImPort_Form_Load;
            this.FormClosing += ImPortExcel_Form_FormClosing;

            // The three main grids share CellClick and CellValueChanged; those handlers find the
            // grid through gi_selected and series, not through sender.
            dtg_MLSN.CellClick += Dtg_MLSN_CellClick;
            dtg_MLSN.EditingControlShowing += Dtg_MLSN_EditingControlShowing;
            dtg_MLSN.CellValueChanged += Dtg_MLSN_CellValueChanged;
            dtg_MLSN.CellEndEdit += Dtg_MLSN_CellEndEdit;

            dtg_Outdoor.CellClick += Dtg_MLSN_CellClick;
            dtg_Outdoor.EditingControlShowing += Dtg_Outdoor_EditingControlShowing;
            dtg_Outdoor.CellEndEdit += Dtg_Outdoor_CellEndEdit;
            dtg_Outdoor.CellValueChanged += Dtg_MLSN_CellValueChanged;

            dtg_Indoor.CellClick += Dtg_MLSN_CellClick;
            dtg_Indoor.EditingControlShowing += Dtg_Indoor_EditingControlShowing;
            dtg_Indoor.CellEndEdit += Dtg_Indoor_CellEndEdit;
            dtg_Indoor.CellValueChanged += Dtg_MLSN_CellValueChanged;

            // The DX kit grids only get change tracking, with no combo hooking and no
            // model-selection click.
            dtg_DXKit_In.CellValueChanged += Dtg_MLSN_CellValueChanged;
            dtg_DXKit_Out.CellValueChanged += Dtg_MLSN_CellValueChanged;
        }

        /// <summary>
        /// The grid reuses one editing control across cells, so the handler is attached only for
        /// the xPosition column and removed again in CellEndEdit; without that removal, handlers
        /// would pile up and fire for later cells.
        /// </summary>
        private void Dtg_MLSN_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && ((DataGridView)sender).CurrentCell.OwningColumn.Name == "xPosition")
            {
                g_dGVComboBox = (DataGridViewComboBoxEditingControl)e.Control;

                g_dGVComboBox.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Same attach and detach pattern as the position combo, for the indoor xLevel_ID column.
        /// </summary>
        private void Dtg_Indoor_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && ((DataGridView)sender).CurrentCell.OwningColumn.Name == "xLevel_ID")
            {
                g_dGVIndrComboBox = (DataGridViewComboBoxEditingControl)e.Control;

                g_dGVIndrComboBox.SelectedIndexChanged += new EventHandler(dataGridViewIndrComboBox_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Outdoor grid version of the xPosition hook; it uses its own field and handler so it
        /// never clashes with the single-series combo.
        /// </summary>
        private void Dtg_Outdoor_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && ((DataGridView)sender).CurrentCell.OwningColumn.Name == "xPosition")
            {
                g_dGVOutdrComboBox = (DataGridViewComboBoxEditingControl)e.Control;

                g_dGVOutdrComboBox.SelectedIndexChanged += new EventHandler(dataGridViewOutdrComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// A new delegate with the same target and method matches the one added earlier, so -=
        /// removes it; clearing the field stops a second removal on the next edit.
        /// </summary>
        private void Dtg_MLSN_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (g_dGVComboBox != null)
            {
                g_dGVComboBox.SelectedIndexChanged -= new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                g_dGVComboBox = null;
            }
        }
        private void Dtg_Indoor_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (g_dGVIndrComboBox != null)
            {
                g_dGVIndrComboBox.SelectedIndexChanged -= new EventHandler(dataGridViewIndrComboBox_SelectedIndexChanged);
                g_dGVIndrComboBox = null;
            }
        }
        private void Dtg_Outdoor_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (g_dGVOutdrComboBox != null)
            {
                g_dGVOutdrComboBox.SelectedIndexChanged -= new EventHandler(dataGridViewOutdrComboBox_SelectedIndexChanged);
                g_dGVOutdrComboBox = null;
            }
        }
        /// <summary>
        /// Runs while the user moves through the position combo. Non-numeric or null values are
        /// ignored. If the value is "2" and the row's indoor type has PTAC flag 1, the combo is set
        /// back to the stored Position value and nothing is flagged; for example a PTAC row holding
        /// 1 snaps back to 1. Otherwise, only when the value differs from the hidden Position cell,
        /// it stores the value, replaces xHeightDiff with the default from
        /// Get_ChangedHiLow_DefaultHeight, sets ModFlg to 1 and disables OK.
        /// </summary>
        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl c_box = (DataGridViewComboBoxEditingControl)sender;
            if (c_box.SelectedValue != null && Isnumeric(c_box.SelectedValue.ToString()))
            {
                string ls_currentValue = c_box.SelectedValue.ToString();

                string ls_IndrType = dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["INDR_Type"].Value.ToString();
                int PTAC = DA.Get_IndrType_PTAC_Flg(Utils._Series, ls_IndrType);
                // The string "2" is compared, because SelectedValue is turned into text first.
                if (ls_currentValue == "2" && PTAC == 1)
                {
                    c_box.SelectedValue = dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["Position"].Value;
                    return;
                }
                else if (dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["Position"].Value.ToString() != ls_currentValue)
                {
                    dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["Position"].Value = ls_currentValue;
                    dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["xHeightDiff"].Value = Get_ChangedHiLow_DefaultHeight(ls_currentValue);
                    dtg_MLSN.Rows[dtg_MLSN.CurrentCell.RowIndex].Cells["ModFlg"].Value = 1;
                    // OK stays disabled after any change; Load also starts it disabled.
                    this.button3.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Unlike the position handler there is no comparison with the stored value, so reselecting
        /// the same level still flags the row.
        /// </summary>
        private void dataGridViewIndrComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl c_box = (DataGridViewComboBoxEditingControl)sender;
            if (c_box.SelectedValue != null && Isnumeric(c_box.SelectedValue.ToString()))
            {
                string ls_currentValue = c_box.SelectedValue.ToString();

                dtg_Indoor.Rows[dtg_Indoor.CurrentCell.RowIndex].Cells["Level_ID"].Value = ls_currentValue;
                dtg_Indoor.Rows[dtg_Indoor.CurrentCell.RowIndex].Cells["ModFlg"].Value = 1;
                this.button3.Enabled = false;
            }
        }
        /// <summary>
        /// No PTAC check and no comparison with the current Position here; any numeric selection
        /// rewrites Position and xHeightDiff and flags the row.
        /// </summary>
        private void dataGridViewOutdrComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl c_box = (DataGridViewComboBoxEditingControl)sender;
            if (c_box.SelectedValue != null && Isnumeric(c_box.SelectedValue.ToString()))
            {
                string ls_currentValue = c_box.SelectedValue.ToString();
                dtg_Outdoor.Rows[dtg_Outdoor.CurrentCell.RowIndex].Cells["Position"].Value = ls_currentValue;
                dtg_Outdoor.Rows[dtg_Outdoor.CurrentCell.RowIndex].Cells["xHeightDiff"].Value = Get_ChangedHiLow_DefaultHeight(ls_currentValue);
                dtg_Outdoor.Rows[dtg_Outdoor.CurrentCell.RowIndex].Cells["ModFlg"].Value = 1;
                this.button3.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the row edited when a user-editable cell changes. It skips header rows (RowIndex
        /// -1), columns past the active grid's column count, name cells, rows past the end and
        /// read-only cells. Then it sets ModFlg to 1 unless ModFlg, read through Cnvrt_int, is -1,
        /// so rows carrying -1 keep that marker.
        /// </summary>
        private void Dtg_MLSN_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // ----データ集計中は抜ける
            if (gb_dtReading == true || e.RowIndex < 0)
            {
                return;
            }

            DataTable dttbl;
            // The active grid comes from series and gi_selected, so the indexes in e are read
            // against that grid even though the event may come from another one.
            DataGridViewEx dtgView = Get_Current_DataGridViewEx(out dttbl);

            if (e.ColumnIndex >= dtgView.Columns.Count || Is_Name_Cell(dtgView.Columns[e.ColumnIndex].Name))
            {
                return;
            }
            // ----入力不可セルは無視
            if (dtgView.Rows.Count <= e.RowIndex || dtgView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == true)
            {
                return;
            }

            if (Cnvrt_int(0, dtgView.Rows[e.RowIndex].Cells["ModFlg"].Value.ToString()) != -1)
            {
                dtgView.Rows[e.RowIndex].Cells["ModFlg"].Value = 1;
            }
        }
        #region 最強取得用
        /// <summary>
        /// For SN it always returns dtg_MLSN with gdt_Single, whatever gi_selected holds.
        /// Otherwise, for example, gi_selected 2 gives dtg_DXKit_In with gdt_DXKit_In, and 0 or -1
        /// gives the indoor pair.
        /// </summary>
        private DataGridViewEx Get_Current_DataGridViewEx(out DataTable p_dttbl)
        {
            DataGridViewEx dtgView = dtg_MLSN;
            p_dttbl = gdt_Single;

            if (Utils._Series != enm_Series.SN.ToString())
            {
                switch (gi_selected)
                {
                    case 1:
                        dtgView = dtg_Outdoor;
                        p_dttbl = gdt_Outdoor;
                        break;
                    case 2:
                        dtgView = dtg_DXKit_In;
                        p_dttbl = gdt_DXKit_In;
                        break;
                    case 3:
                        dtgView = dtg_DXKit_Out;
                        p_dttbl = gdt_DXKit_Out;
                        break;
                    default:
                        dtgView = dtg_Indoor;
                        p_dttbl = gdt_Indoor;
                        break;
                }
            }

            return dtgView;
        }
        /// <summary>
        /// The same mapping as Get_Current_DataGridViewEx, but for error tables and with the kind
        /// passed in; SN always pairs gdt_ErrIndoor with dtg_MLSN.
        /// </summary>
        private DataTable get_CheckErrorTable(int pi_Kind, out DataGridViewEx pdtView)
        {
            pdtView = dtg_MLSN;
            DataTable dttbl = gdt_ErrIndoor;

            if (Utils._Series != enm_Series.SN.ToString())
            {
                switch (pi_Kind)
                {
                    case 1:
                        dttbl = gdt_ErrOutdoor;
                        pdtView = dtg_Outdoor;
                        break;
                    case 2:
                        dttbl = gdt_ErrDxKIn;
                        pdtView = dtg_DXKit_In;
                        break;
                    case 3:
                        dttbl = gdt_ErrDxKOut;
                        pdtView = dtg_DXKit_Out;
                        break;
                    default:
                        dttbl = gdt_ErrIndoor;
                        pdtView = dtg_Indoor;
                        break;
                }
            }

            return dttbl;
        }
        #endregion
        /// <summary>
        /// The ML series skips this block. For other series the selection form is hidden and closed
        /// if it is showing, which relies on init_Proc having created it.
        /// </summary>
        private void ImPortExcel_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Utils._Series != enm_Series.ML.ToString())
            {
                if (gfrm_IndrSelct.FormStatus)
                {
                    gfrm_IndrSelct.Hide();
                    gfrm_IndrSelct.Close();
                }
            }
        }
        #endregion フォーム　Loadイベント

        #region ボタン処理 
        /// <summary>
        /// Cases match on the control's Name string through nameof, so the Name set in the designer
        /// must stay equal to the field name or the button does nothing.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                // 【書出】ボタン
                case nameof(button1):
                    Check_ListData();
                    break;

                // 【キャンセル】ボタン
                case nameof(button2):
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;

                // 【OK】ボタン
                case nameof(button3):
                    // Data is saved before the dialog returns OK, so callers receiving OK can read
                    // the saved data.
                    Save_ImportData();      // 情報入力

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;

                // 【読込】ボタン
                case nameof(button4):
                    ImPortExcel();
                    break;

                // 【コピー】ボタン
                case nameof(button5):
                    Copy_SelectedCell();
                    break;

                // 【室内機選択】ボタン 
                case nameof(button6):
                    IndrSelectList_FormControl(true);
                    break;

                // 【削除】ボタン   
                case nameof(button7):
                    Delete_ListData();
                    break;

                // 【ペースト】ボタン
                case nameof(button8):
                    Paste_Cells();
                    break;

                // 【室内機表示】ボタン
                case nameof(button9):       // 室内機 GL
                    // gi_selected must be set before DtGrid_DispControl(true), because it reads
                    // the field to choose which grid to show and rebind.
                    gi_selected = 0;
                    DtGrid_DispControl(true);
                    // An open selection form is closed on each view switch.
                    if (gfrm_IndrSelct.FormStatus)
                    {
                        IndrSelectList_FormControl(false);
                    }

                    break;

                // 【室外機表示】ボタン
                case nameof(button10):      // 室外機 GP
                    gi_selected = 1;
                    DtGrid_DispControl(true);
                    if (gfrm_IndrSelct.FormStatus)
                    {
                        IndrSelectList_FormControl(false);
                    }

                    break;

                // 【累積設定】ボタン
                case nameof(button11):      // 累積設定
                    // Applies the choice in combRC; this button and combRC are hidden on the
                    // outdoor view.
                    Apply_Remocon();       // 主記憶の 値域を レンジ、累積へ
                    break;

                // 【UGチェック】ボタン
                case nameof(button12):
                    Export_ProjectData();
                    break;

                // 【DXKit 室内機】ボタン
                case nameof(button13):
                    gi_selected = 2;
                    DtGrid_DispControl(true);
                    if (gfrm_IndrSelct.FormStatus)
                    {
                        IndrSelectList_FormControl(false);
                    }
                    break;

                // 【DXKit 室外機】ボタン
                case nameof(button14):
                    gi_selected = 3;
                    DtGrid_DispControl(true);
                    if (gfrm_IndrSelct.FormStatus)
                    {
                        IndrSelectList_FormControl(false);
                    }
                    break;
            }
        }
        /// <summary>
        /// SN hands over only the single table and V2 hands over all five non-SN tables; for any
        /// other series no table is assigned before Export_ProjectData runs.
        /// </summary>
        private void Export_ProjectData()
        {
            Excel_Class Exl = new Excel_Class();
            if (Utils._Series == enm_Series.SN.ToString())
            {
                Exl.Dttbl_Single = this.gdt_Single;
            }
            else if (Utils._Series == enm_Series.V2.ToString())
            {
                Exl.Dttbl_Indoor = this.gdt_Indoor;
                Exl.Dttbl_Outdoor = this.gdt_Outdoor;
                Exl.Dttbl_DxKitIn = this.gdt_DXKit_In;
                Exl.Dttbl_DxKitOut = this.gdt_DXKit_Out;
                Exl.Dttbl_DxKitCnctUnt = this.gdt_DXK_CnctUnt;
            }

            Exl.Export_ProjectData();
        }
        #endregion

        #region フォーム読込
        private void ExImPort_Form_Load(object sender, EventArgs e)
        {
            // OK starts disabled, as edits later disable it again.
            this.button3.Enabled = false;

            // init_Proc builds and fills the grids before captions and tooltips are applied, and
            // the remote-control combo is filled last for the current series.
            init_Proc();
            Button_Image();
            ToolTips();
            CM.disp_Controls_Caption_Common(this, 10, 8, true);

            DataAccessIF_Class DI = new DataAccessIF_Class();
            DI.Make_ExcelRCCombBox(combRC, Utils._Series);
        }
        /// <summary>
        /// Does nothing for ML or when the selection form is not showing. For SN it uses dtg_MLSN;
        /// for other series, gi_selected 1 uses the outdoor grid and every other value uses the
        /// indoor grid. Only columns accepted by Is_ModelAbarableCell pass the current row on.
        /// </summary>
        private void Dtg_MLSN_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Utils._Series != enm_Series.ML.ToString())      // ML出荷は　【登録機種】から引く
            {
                if (gfrm_IndrSelct.FormStatus)
                {
                    #region SN
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        if (dtg_MLSN.CurrentCell != null && Is_ModelAbarableCell(dtg_MLSN.Columns[dtg_MLSN.CurrentCell.ColumnIndex].Name))
                        {
                            Set_IndoorTypw_Single(dtg_MLSN.CurrentCell.RowIndex);
                        }
                    }
                    #endregion
                    else if (gi_selected == 1)
                    {
                        if (dtg_Outdoor.CurrentCell != null && Is_ModelAbarableCell(dtg_Outdoor.Columns[dtg_Outdoor.CurrentCell.ColumnIndex].Name))
                        {
                            Set_IndoorTypw_Outdoor(dtg_Outdoor.CurrentCell.RowIndex);
                        }
                    }
                    else
                    {
                        if (dtg_Indoor.CurrentCell != null && Is_ModelAbarableCell(dtg_Indoor.Columns[dtg_Indoor.CurrentCell.ColumnIndex].Name))
                        {
                            Set_IndoorTypw_Indoor(dtg_Indoor.CurrentCell.RowIndex);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// フォーム初期処理
        /// </summary>
        private void init_Proc()
        {
            // The form size is fixed here and overrides the designer size.
            this.Width = 1000;
            this.Height = 700;
            // button15 is always hidden; the DX kit buttons start hidden and only the V2 branch
            // can show them.
            this.button15.Visible = false;

            this.button13.Visible = false;
            this.button14.Visible = false;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                // -1 has no case in the switches, but SN never reaches them because both mappers
                // return the single pair first.
                gi_selected = -1;                //　単一選択

                this.button9.Visible = false;
                this.button10.Visible = false;
                this.button15.Visible = false;

                this.button13.Visible = false;
                this.button14.Visible = false;

                dtg_MLSN.Dock = DockStyle.Fill;
                dtg_MLSN.Visible = true;
                panel4.Visible = true;
                dtg_Indoor.Visible = false;
                dtg_Outdoor.Visible = false;

                dtg_DXKit_In.Visible = false;
                dtg_DXKit_Out.Visible = false;

                // SN builds only the position table, formats the single grid, loads data, and then
                // fills the combo columns, which need the loaded rows.
                gfrm_IndrSelct = new Indoor_Select_Form(5);       // 単一機種選択

                Make_Datatable_Position();
                Dgv_format_Single();
                CM.set_dtg_Indr_Header(dtg_MLSN, 10, 11);

                Load_SingleData();
                Set_DataGrv_CombBox();
            }
            else
            {
                // Non-SN series start on the indoor view.
                gi_selected = 0;                    // 選択初期値「室内機」

                this.button9.Visible = true;
                this.button10.Visible = true;

                // DX kit buttons are shown only for V2 when Is_Dx_Kit_OAU_Status(1, true) is true;
                // the DX kit grids are still formatted and loaded either way.
                if (Utils._Series == enm_Series.V2.ToString() && Is_Dx_Kit_OAU_Status(1, true) == true)
                {
                    this.button13.Visible = true;
                    this.button14.Visible = true;
                }

                dtg_MLSN.Visible = false;
                panel4.Visible = true;              // データグリッドビュー挿入用パネル
                dtg_Indoor.Visible = true;
                dtg_Outdoor.Visible = true;

                dtg_DXKit_In.Visible = true;
                dtg_DXKit_Out.Visible = true;

                gfrm_IndrSelct = new Indoor_Select_Form(3);       // 室内機選択

                Make_Datatable_Position();          // 入力場所コンボボックス用データテーブル　
                Make_Datatable_FlowLevel();         // 初期風量コンボボックス用データテーブル

                Dgv_format_Indoor();
                Dgv_format_Outdoor();
                Dgv_format_DXKit_Indoor();
                Dgv_format_DXKit_Outdoor();

                CM.set_dtg_Indr_Header(dtg_Indoor, 10, 8);
                CM.set_dtg_Indr_Header(dtg_Outdoor, 10, 9);

                // The DX kit headers are set between this call and the matching restore, so the
                // condition change applies only to them; the two calls must stay paired.
                Utils.ChangeIndoorCondition_DXKit();

                CM.set_dtg_Indr_Header(dtg_DXKit_In, 10, 17);
                CM.set_dtg_Indr_Header(dtg_DXKit_Out, 10, 18);

                Utils.RestoreIndoorCondition_DXKit();

                // All non-SN tables are loaded here, with the outdoor table last, before the combo
                // columns are filled.
                Load_IndoorData();
                Load_DXKit_IndoorData();
                Load_DXKit_OutdoorData();
                Load_DXK_CnctUntData();
                Load_OutdoorData();

                Set_DataGrv_LevelCombBox();
                Set_DataGrv_PositionCombBox();

                // Lays out the indoor view without rebinding, since the data was just bound, and
                // then locks the indoor cells.
                DtGrid_DispControl(false);

                DataGridview_Indoor_CellLock();
            }

        }

        /// <summary>
        /// グリッド表示・入力ボタン制御
        /// </summary>
        /// <param name="pb_Sorce">上下データグリッドビューにソースをセットする</param>
        private void DtGrid_DispControl(bool pb_Sorce)
        {
            // SN has no view switching, so nothing happens there. Each branch highlights its
            // button in Aquamarine, docks its grid to Fill, sets the other grids to None and hides
            // them, and rebinds only when pb_Sorce is true.
            if (Utils._Series != enm_Series.SN.ToString())
            {
                if (gi_selected == 0)    // 室内機	
                {
                    this.button9.BackColor = System.Drawing.Color.Aquamarine;
                    this.button10.BackColor = System.Drawing.Color.White;

                    this.button13.BackColor = System.Drawing.Color.White;
                    this.button14.BackColor = System.Drawing.Color.White;

                    this.button6.Visible = true;

                    dtg_Indoor.Dock = DockStyle.Fill;      // グリッド表示
                    dtg_Outdoor.Dock = DockStyle.None;     // 「手付かず」  ここで行うと機種選択フォームの可監視が消える

                    dtg_DXKit_In.Dock = DockStyle.None;
                    dtg_DXKit_Out.Dock = DockStyle.None;

                    dtg_Indoor.Visible = true;
                    dtg_Outdoor.Visible = false;

                    dtg_DXKit_In.Visible = false;
                    dtg_DXKit_Out.Visible = false;

                    if (pb_Sorce)
                    {
                        DataGrid_Control_DataSource();
                    }

                    // combRC and button11 are visible on every view except outdoor, and button6 is
                    // hidden on both DX kit views.
                    this.combRC.Visible = true;
                    this.button11.Visible = true;
                }
                else if (gi_selected == 1)
                {
                    this.button9.BackColor = System.Drawing.Color.White;
                    this.button10.BackColor = System.Drawing.Color.Aquamarine;

                    this.button13.BackColor = System.Drawing.Color.White;
                    this.button14.BackColor = System.Drawing.Color.White;

                    this.button6.Visible = true;

                    dtg_Outdoor.Dock = DockStyle.Fill;      // グリッド表示
                    dtg_Indoor.Dock = DockStyle.None;       // 「手付かず」  ここで行うと機種選択フォームの可監視が消える

                    dtg_DXKit_In.Dock = DockStyle.None;
                    dtg_DXKit_Out.Dock = DockStyle.None;

                    dtg_Outdoor.Visible = true;
                    dtg_Indoor.Visible = false;

                    dtg_DXKit_In.Visible = false;
                    dtg_DXKit_Out.Visible = false;

                    if (pb_Sorce)
                    {
                        DataGrid_Control_DataSource();
                    }

                    this.combRC.Visible = false;
                    this.button11.Visible = false;
                }
                else if (gi_selected == 2)
                {
                    this.button9.BackColor = System.Drawing.Color.White;
                    this.button10.BackColor = System.Drawing.Color.White;
                    this.button13.BackColor = System.Drawing.Color.Aquamarine;
                    this.button14.BackColor = System.Drawing.Color.White;

                    this.button6.Visible = false;

                    dtg_DXKit_In.Dock = DockStyle.Fill;      // グリッド表示

                    dtg_Indoor.Dock = DockStyle.None;     // 「手付かず」  ここで行うと機種選択フォームの可監視が消える
                    dtg_Outdoor.Dock = DockStyle.None;
                    dtg_DXKit_Out.Dock = DockStyle.None;


                    dtg_Indoor.Visible = false;
                    dtg_Outdoor.Visible = false;

                    dtg_DXKit_In.Visible = true;
                    dtg_DXKit_Out.Visible = false;

                    if (pb_Sorce)
                    {
                        DataGrid_Control_DataSource();
                    }

                    this.combRC.Visible = true;
                    this.button11.Visible = true;
                }
                else if (gi_selected == 3)
                {
                    this.button9.BackColor = System.Drawing.Color.White;
                    this.button10.BackColor = System.Drawing.Color.White;
                    this.button13.BackColor = System.Drawing.Color.White;
                    this.button14.BackColor = System.Drawing.Color.Aquamarine;

                    this.button6.Visible = false;

                    dtg_DXKit_Out.Dock = DockStyle.Fill;      // グリッド表示

                    dtg_Indoor.Dock = DockStyle.None;     // 「手付かず」  ここで行うと機種選択フォームの可監視が消える
                    dtg_Outdoor.Dock = DockStyle.None;
                    dtg_DXKit_In.Dock = DockStyle.None;


                    dtg_Indoor.Visible = false;
                    dtg_Outdoor.Visible = false;
                    dtg_DXKit_In.Visible = false;
                    dtg_DXKit_Out.Visible = true;

                    if (pb_Sorce)
                    {
                        DataGrid_Control_DataSource();
                    }

                    this.combRC.Visible = true;
                    this.button11.Visible = true;
                }
            }
        }

        /// <summary>
        /// Setting DataSource regenerates the grid's rows, so per-cell settings are applied again
        /// after each bind: combo columns for outdoor and indoor, and cell locks for indoor and
        /// both DX kit grids. The outdoor grid gets no cell lock here. Error colouring is applied
        /// last so it runs on the new rows.
        /// </summary>
        private void DataGrid_Control_DataSource()
        {
            if (gi_selected == 1)
            {
                dtg_Outdoor.DataSource = Make_display_Dataview(gdt_Outdoor);
                Set_DataGrv_PositionCombBox();      // 入力場所コンボボックス
            }
            else if (gi_selected == 2)
            {
                dtg_DXKit_In.DataSource = Make_display_Dataview(gdt_DXKit_In);
                DataGridview_DxKit_In_CellLock();
            }
            else if (gi_selected == 3)
            {
                dtg_DXKit_Out.DataSource = Make_display_Dataview(gdt_DXKit_Out);
                DataGridview_DxKit_Out_CellLock();

            }
            else
            {
                dtg_Indoor.DataSource = Make_display_Dataview(gdt_Indoor);
                Set_DataGrv_LevelCombBox();         // ユニット風量コンボボックス
                DataGridview_Indoor_CellLock();
            }
            Disp_Error_Cell_BackColor();
        }
        /// <summary>
        /// ボタンのStyle設定
        /// </summary>
        private void Button_Image()
        {
            // Only button6 and button7 get resource images.
            button6.BackgroundImage = Resources.ResourceGif.btn_advice;
            button7.BackgroundImage = Resources.ResourceGif.trash;
        }
        /// <summary>
        /// ヒントの表示
        /// </summary>
        private void ToolTips()
        {
            // A tooltip is shown only for the delete button, button7.
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(button7, "Delete");
        }
        #endregion フォーム読込
    }
}//namespace
