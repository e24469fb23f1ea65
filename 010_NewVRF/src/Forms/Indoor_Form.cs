/*
 * Shows the shared indoor-unit table in a grid and lets the user add, modify, copy and delete
 * units by category. Six radio buttons spread over three group boxes pick the category; each
 * change rebuilds a filtered, sorted DataView, swaps toolbar images, header texts, side-panel
 * labels and colours, and clears the shared current-row index. Add and Modify open a modal dialog
 * per category, and the gi_Mode field tells those dialogs and the binding handler whether a new
 * unit, one edited unit or several edited units are in play. After each edit, checkDBGRowCount and
 * WatchDisplayStatus update the global Utils._displayStatus slots that decide the menu button
 * colours. Grid work such as copying, header setup and the spec panel is handed to the CF_Indoor
 * helper, which is given this form, the grid, the view and the table in init_Control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ClosedXML.Excel;

using GalraTra;

using NewVRF.Modure;
using NewVRF.Properties;
using NewVRF.Resources;

using NewVRF.ClsSTC_GLB;

using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    public class Indoor_Form : Base_Form
    {
        /// <summary>
        /// True only while deleteDGVSelectedRows runs, so that dispIndoorSpec returns at once when
        /// SelectionChanged fires as rows disappear from the grid.
        /// </summary>
        private bool wb_Deleting = false;
        private IContainer components;
        private Panel panel3;
        private Label label2;
        private Label label3;
        private DataGridViewEx dtg_Indr;
        private GroupBox groupBox5;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private Label lbl_Model;
        private Label lbl_Power;
        private Label lbl_Sound;
        private Label lbl_Airflow;
        private Label lbl_Capa;
        /// <summary>
        /// The full shared indoor table. The grid only shows a filtered view of it, but
        /// checkDBGRowCount counts every row here whatever category is selected.
        /// </summary>
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0];
        /// <summary>
        /// Replaced by a new DataView each time make_DataView runs, then bound to the grid as its
        /// DataSource.
        /// </summary>
        private DataView gdtVew = new DataView();
        /// <summary>
        /// -1 when idle, 0 while a new-unit dialog is open, 1 when one row is being modified and 2
        /// when several rows are. It goes back to -1 after every dialog.
        /// </summary>
        private int gi_Mode = -1;
        /// <summary>
        /// Outdoor indexes of the selected rows, filled by reference by
        /// gCF_Indoor.setSelectedRows2dtRow for multi-row modify and passed to the dialogs as
        /// ModOutdrIndxes.
        /// </summary>
        private List<string> gs_OutdrIdxes = new List<string>();
        /// <summary>
        /// Indoor indexes that match gs_OutdrIdxes, passed to the dialogs as ModIndrIndxes.
        /// </summary>
        private List<int> gi_IndrIdxes = new List<int>();
        /// <summary>
        /// Grid helper that holds this form, the grid, the view and the table. Header setup,
        /// copying, the spec display and option cleanup are delegated to it.
        /// </summary>
        private CF_Indoor gCF_Indoor = new CF_Indoor();
        private CommonModule CM = new CommonModule();
        private ToolStrip tsBtn;
        private ToolStripButton tsBtn_Add;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsBtn_Mod;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsBtn_Copy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtn_Del;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private GroupBox groupBox2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private GroupBox groupBox3;
        private RadioButton radioButton5;
        private ToolStrip stBtn1;
        private ToolStripButton tsBtn_Lunping;
        private Button button1;
        private RadioButton radioButton6;

        /// <summary>
        /// The order of steps matters: the designer controls must exist, and DisplayNo must be set
        /// before init_Control, because init_Control passes base.DisplayNo to the header setup.
        /// </summary>
        public Indoor_Form()
        {
            _ModifyFlg = false;
            this.InitializeComponent();

            // Both tool strips get the same custom renderer.
            this.tsBtn.Renderer = new CustomRenderer();
            this.stBtn1.Renderer = new CustomRenderer();

            base.DisplayNo = 1;

            // This runs before the CheckedChanged handlers are attached, so the
            // radioButton1.Checked = true inside it does not run radioButton_CheckedChanged.
            this.init_Control();

            // 2021-09-21 시스템 환경 설정 값 반영
            base.Prefarence_Changed += new PrefarenceEventHandler(this.Indoor_Form_Prefarence_Changed);

            // All six radio buttons share one handler. It fires twice per switch (once for the
            // button that is unchecked and once for the one that is checked), and only the checked
            // one acts.
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton4.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton5.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButton6.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            // One button serves two actions. tsBtn1_Click picks bulk lumping or AHU Excel import
            // from the radio state, not from the image.
            this.tsBtn_Lunping.Click += new EventHandler(this.tsBtn1_Click);
            this.button1.Click += new EventHandler(this.Button1_Click);
        }

        /// <summary>
        /// Runs only for the newly checked button. It unchecks the others, recolours, swaps toolbar
        /// images and texts, clears the shared current indoor index, and then rebuilds the view for
        /// the new category.
        /// </summary>
        void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The cast is valid because only radio buttons are wired to this handler.
            RadioButton rdoBtn = (RadioButton)sender;
            if (rdoBtn.Checked)
            {
                this.Reset_OtherRadioBtn(rdoBtn);
                this.GroupBox_BkColor();

                this.MenuStrip_Image();
                this.specialLabel();
                this.show_OAU_Label();

                // 2022-09-01 => makeDataView() 보다 위에 있어야 함
                Utils._dtRowIndoor["INDR_Index"] = DBNull.Value;

                this.make_DataView();
            }
        }

        /// <summary>
        /// WinForms unchecks sibling radio buttons only inside the same container. Buttons 1, 2 and
        /// 6 sit in groupBox1, 3 and 4 in groupBox2, and 5 in groupBox3, so the others must be
        /// cleared by hand. Each button it unchecks raises CheckedChanged with Checked false, which
        /// the handler ignores.
        /// </summary>
        private void Reset_OtherRadioBtn(RadioButton p_rdoBtn)
        {
            // Looks each button up by its name, radioButton1 through radioButton6.
            for (int i = 1; i <= 6; i++)
            {
                if (this.radioButton(i) != p_rdoBtn)
                {
                    this.radioButton(i).Checked = false;
                }
            }
        }

        /// <summary>
        /// After a preference change, this re-evaluates which category groups are visible and
        /// refreshes the header and label texts. It does not rebuild the view.
        /// </summary>
        private void Indoor_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            this.OAU_GroupBox_Visible();
            this.Future_GroupBox_Visible();
            this.specialLabel();
            this.show_OAU_Label();
        }

        /// <summary>
        /// Sets the startup layout and binds the grid for the standard category. The header columns
        /// must exist before make_DataView, because Contorol_DataGridView_Column finds columns by
        /// name.
        /// </summary>
        private void init_Control()
        {
            // These size and location values override the ones set in the designer.
            this.dtg_Indr.Size = new System.Drawing.Size(790, 580);
            this.dtg_Indr.Location = new System.Drawing.Point(208, 5);

            this.panel3.Size = new System.Drawing.Size(200, 580);
            this.panel3.Location = new System.Drawing.Point(5, 6);
            this.panel3.Visible = true;

            this.gCF_Indoor.OwnerForm = this;
            this.gCF_Indoor.DataGridViewEX = this.dtg_Indr;

            // Checked before MenuStrip_Image and make_DataView so both take their default
            // (standard unit) branch. No handler is attached yet, so nothing else runs here.
            this.radioButton1.Checked = true;  // 이게 반드시 필요
            this.MenuStrip_Image();

            // Builds the grid columns that later lookups by name rely on.
            this.gCF_Indoor.init_dtg_Indr_V2();
            this.gCF_Indoor.set_dtg_Indr_Header(base.DisplayNo, 10);

            this.make_DataView();
            // Hands the first view and the table to the helper once the view exists.
            this.gCF_Indoor.dtVew_Indoor = this.gdtVew;
            this.gCF_Indoor.DT_Indoor = this.gdt_Indoor;

            // Clears the spec value labels, which start with designer placeholder text.
            this.lbl_Model.Text = "";
            this.lbl_Capa.Text = "";
            this.lbl_Airflow.Text = "";
            this.lbl_Sound.Text = "";
            this.lbl_Power.Text = "";

            // 2022-07-06 : 실내기 정렬 추가
            this.button1.BackgroundImage = Resources.ResourceGif.updown;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            
        }

        private void make_DataView()
        {
            // A new view over the same table each time. Filter, sort and column visibility are set
            // before binding, so the grid never shows a half-configured view.
            this.gdtVew = new DataView(this.gdt_Indoor);
            // Built from the saved sort settings. If it is empty, Sort is empty and the view keeps
            // the table's own row order.
            string srtItm = this.IndoorLIst_SortItem();

            // Only one radio button is checked at a time, so the branch order does not matter.
            // Only the default standard branch allows multi-select, which means multi-row modify
            // can happen only there.
            if (this.radioButton5.Checked)  // FutureFlag == 1
            {
                // The DX kit branches (3 and 4) call ChangeIndoorCondition_DXKit. Every other
                // branch calls RestoreIndoorCondition_DXKit, so leaving a DX kit list always
                // restores the condition.
                Utils.RestoreIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = false;
                // Future units: types below 30000 with FutureFlag 1. Column kind 5 hides every
                // optional column.
                this.gdtVew.RowFilter = string.Format("INDR_Type < {0} And FutureFlag = 1", 30000);
                this.gdtVew.Sort = srtItm;
                this.Contorol_DataGridView_Column(5);
            }
            else if (this.radioButton4.Checked) // FutureFlag == 0, INDR_Type == 30002
            {
                Utils.ChangeIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = false;
                // Example: with radioButton4 the filter becomes "INDR_Type = 30002 And FutureFlag
                // = 0".
                this.gdtVew.RowFilter = string.Format("INDR_Type = {0} And FutureFlag = 0", 30002);
                this.gdtVew.Sort = srtItm;  // 2022-07-06 : 실내기 정렬 추가
                this.Contorol_DataGridView_Column(4);
            }
            else if (this.radioButton3.Checked) // FutureFlag == 0, INDR_Type == 30001
            {
                Utils.ChangeIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = false;
                this.gdtVew.RowFilter = string.Format("INDR_Type = {0} And FutureFlag = 0", 30001);
                this.gdtVew.Sort = srtItm;  // 2022-07-06 : 실내기 정렬 추가
                this.Contorol_DataGridView_Column(3);
            }
            else if (this.radioButton2.Checked) // FutureFlag == 0, INDR_Type == 30000
            {
                Utils.RestoreIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = false;
                this.gdtVew.RowFilter = string.Format("INDR_Type = {0} And FutureFlag = 0", 30000);
                this.gdtVew.Sort = srtItm;  // 2022-07-06 : 실내기 정렬 추가
                this.Contorol_DataGridView_Column(2);
            }
            //2023-05-20 V6 update AHU
            else if (this.radioButton6.Checked) // FutureFlag == 0, INDR_Type == 30005
            {
                Utils.RestoreIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = false;
                this.gdtVew.RowFilter = string.Format("INDR_Type = {0} And FutureFlag = 0", 30005);
                this.gdtVew.Sort = srtItm;  // 2022-07-06 : 실내기 정렬 추가
                this.Contorol_DataGridView_Column(6);
            }
            else    // radioButton1.Checked : FutureFlag == 0, INDR_Type < 30000
            {
                Utils.RestoreIndoorCondition_DXKit();
                this.dtg_Indr.MultiSelect = true;
                // Standard list: every type below 30000 that is not a future unit.
                this.gdtVew.RowFilter = string.Format("INDR_Type < {0} And FutureFlag = 0", 30000);
                this.gdtVew.Sort = srtItm;  // 2022-07-06 : 실내기 정렬 추가
                this.Contorol_DataGridView_Column(1);
            }

            // Binding raises DataBindingComplete. When gi_Mode is 0 that handler scrolls to the
            // last row.
            this.dtg_Indr.DataSource = this.gdtVew;
        }

        // 2022-07-06 : 실내기 정렬 추가
        private string IndoorLIst_SortItem()
        {
            // Sort slot N (1-based) selects fldNms[N-1]. Rows of sort list 0 are read in xIndex
            // order and joined with ", ". Example: srtOrder values 3 then 1 give "INDR_Comment,
            // INDR_Index". Values whose converted number minus one falls outside 0..4 are skipped,
            // so a table with no valid rows gives "".
            string[] fldNms = new string[] { "INDR_Index", "INDR_UName", "INDR_Comment", "xOutdoor", "xModel", };

            XMLFileAccess XMLMgr = new XMLFileAccess();
            string rtnVal = "";
            DataView dvwSrt = new DataView(XMLMgr.Read_IndoorListSort(0));
            dvwSrt.Sort = "xIndex";

            foreach (DataRowView drwSrt in dvwSrt)
            {
                // Converted to a 0-based position in fldNms.
                int srtOrdr = STC_GLB.Cnvrt_int(0, drwSrt["srtOrder"].ToString()) - 1;
                if (srtOrdr >= 0 && srtOrdr < fldNms.Length)
                {
                    if (rtnVal == "")
                    {
                        rtnVal = fldNms[srtOrdr];
                    }
                    else
                    {
                        rtnVal += ", " + fldNms[srtOrdr];
                    }
                }
            }

            return rtnVal;
        }

        /// <summary>
        /// Sets column visibility per category kind 1–6. It does nothing when the grid has 8
        /// columns or fewer, because the name lookups below need the full column set built by
        /// init_dtg_Indr_V2.
        /// </summary>
        private void Contorol_DataGridView_Column(int pi_Kind)
        {
            if (this.dtg_Indr.Columns.Count > 8)
            {
                switch (pi_Kind)
                {
                    // Kind 1 is the standard list: model and capacity columns and PipeDia are
                    // shown, while flow, inside temperatures and DX kit columns are hidden.
                    case 1:
                        this.dtg_Indr.Columns["xFlow"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = false;
                        this.dtg_Indr.Columns["xDXKit"].Visible = false;
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = false;
                        this.dtg_Indr.Columns["xModel"].Visible = true;
                        this.dtg_Indr.Columns["xTC"].Visible = true;
                        this.dtg_Indr.Columns["xSC"].Visible = true;
                        this.dtg_Indr.Columns["xHC"].Visible = true;
                        this.dtg_Indr.Columns["PipeDia"].Visible = true;
                        break;
                    case 2:
                        this.dtg_Indr.Columns["xFlow"].Visible = true;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = true;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = true;
                        this.dtg_Indr.Columns["xDXKit"].Visible = false;
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = false;
                        this.dtg_Indr.Columns["xModel"].Visible = true;
                        this.dtg_Indr.Columns["xTC"].Visible = true;
                        this.dtg_Indr.Columns["xSC"].Visible = true;
                        this.dtg_Indr.Columns["xHC"].Visible = true;
                        this.dtg_Indr.Columns["PipeDia"].Visible = false;
                        break;
                    case 3:
                        this.dtg_Indr.Columns["xFlow"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = false;
                        this.dtg_Indr.Columns["xDXKit"].Visible = true;
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = true;
                        this.dtg_Indr.Columns["xModel"].Visible = true;
                        this.dtg_Indr.Columns["xTC"].Visible = true;
                        this.dtg_Indr.Columns["xSC"].Visible = true;
                        this.dtg_Indr.Columns["xHC"].Visible = true;
                        this.dtg_Indr.Columns["PipeDia"].Visible = false;
                        break;
                    case 4:
                        this.dtg_Indr.Columns["xFlow"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = true;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = true;
                        this.dtg_Indr.Columns["xDXKit"].Visible = true;
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = true;
                        this.dtg_Indr.Columns["xModel"].Visible = true;
                        this.dtg_Indr.Columns["xTC"].Visible = true;
                        this.dtg_Indr.Columns["xSC"].Visible = true;
                        this.dtg_Indr.Columns["xHC"].Visible = true;
                        this.dtg_Indr.Columns["PipeDia"].Visible = false;
                        break;
                    // Kind 5 (future units) hides all ten optional columns.
                    case 5:
                        this.dtg_Indr.Columns["xFlow"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = false;
                        this.dtg_Indr.Columns["xDXKit"].Visible = false;
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = false;
                        this.dtg_Indr.Columns["xModel"].Visible = false;
                        this.dtg_Indr.Columns["xTC"].Visible = false;
                        this.dtg_Indr.Columns["xSC"].Visible = false;
                        this.dtg_Indr.Columns["xHC"].Visible = false;
                        this.dtg_Indr.Columns["PipeDia"].Visible = false;
                        break;
                    //2023-05-20 V6 update AHU
                    case 6:
                        this.dtg_Indr.Columns["xFlow"].Visible = false;
                        this.dtg_Indr.Columns["xInsideTmp_C"].Visible = true;
                        this.dtg_Indr.Columns["xInsideTmp_H"].Visible = true;
                        this.dtg_Indr.Columns["xDXKit"].Visible = true;                        
                        this.dtg_Indr.Columns["xDXK_HtExchng"].Visible = true;
                        this.dtg_Indr.Columns["PipeDia"].Visible = false;
                        break;
                }

            }

        }

        /// <summary>
        /// Chooses toolbar images, the label1 header image and the helper's FutureFlag for the
        /// checked category. The lumping/import strip is hidden first and shown again only for the
        /// AHU and standard lists.
        /// </summary>
        private void MenuStrip_Image()
        {
            this.stBtn1.Visible = false;

            if (this.radioButton5.Checked == true)
            {
                // FutureFlag is 1 only for the future-unit list. Every other branch resets it to
                // 0.
                this.gCF_Indoor.FutureFlag = 1;
                this.gCF_Indoor.MenuStrip_Image_Ftu(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind_Ftu;
            }
            else if (this.radioButton4.Checked == true)
            {
                this.gCF_Indoor.FutureFlag = 0;
                // Both DX kit kinds share the DXK images and header.
                this.gCF_Indoor.MenuStrip_Image_DXK(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind_DXK;
            }
            else if (this.radioButton3.Checked == true)
            {
                this.gCF_Indoor.FutureFlag = 0;
                this.gCF_Indoor.MenuStrip_Image_DXK(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind_DXK;
            }
            else if (this.radioButton2.Checked == true)
            {
                this.gCF_Indoor.FutureFlag = 0;
                this.gCF_Indoor.MenuStrip_Image_OAU(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind_OAU;
            }
            //2023-05-20 V6 update AHU
            else if (this.radioButton6.Checked == true)
            {
                this.gCF_Indoor.FutureFlag = 0;
                // AHU uses the OAU toolbar images but puts the import picture on the extra button.
                this.gCF_Indoor.MenuStrip_Image_OAU(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind_OAU;
                this.tsBtn_AHUImport_Image();
                this.stBtn1.Visible = true;
            }
            else
            {
                this.gCF_Indoor.FutureFlag = 0;
                this.gCF_Indoor.MenuStrip_Image(this.tsBtn, this.tsBtn_Add, this.tsBtn_Mod, this.tsBtn_Copy, this.tsBtn_Del);
                this.label1.Image = Resources.ResourceGif.label_ind;
                this.tsBtn_Lunping_Image();
                this.stBtn1.Visible = true;
            }

        }

        /// <summary>
        /// Turns the extra button into the lumping button: tiled strip background, lumping image
        /// and language text 145 as its tooltip.
        /// </summary>
        private void tsBtn_Lunping_Image()
        {
            this.stBtn1.BackgroundImage = Resources.ResourceGif.base_toolbar;
            this.stBtn1.BackgroundImageLayout = ImageLayout.Tile;

            this.tsBtn_Lunping.Image = Resources.ResourceGif.btn_Lumping;
            this.tsBtn_Lunping.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Lunping.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(145);
        }

        //2023-05-20 V6 update AHU
        private void tsBtn_AHUImport_Image()
        {
            this.stBtn1.BackgroundImage = Resources.ResourceGif.base_toolbar;
            this.stBtn1.BackgroundImageLayout = ImageLayout.Tile;

            this.tsBtn_Lunping.Image = Resources.ResourceGif.AHU_import;
            this.tsBtn_Lunping.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Lunping.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1284);
        }

        /// <summary>
        /// Runs after the constructor. It fills captions, header texts and labels, decides group
        /// visibility, and starts the extra button as lumping, which matches the radioButton1
        /// selection made in init_Control.
        /// </summary>
        private void Indoor_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.specialLabel();
            this.show_OAU_Label();
            // Refreshes the menu button colours kept by the base form.
            this.ChangeMenuBtnBackColor(1);
            this.OAU_GroupBox_Visible();
            this.Future_GroupBox_Visible();
            this.tsBtn_Lunping_Image();

            // 2021-09-27 : Modify 창 최초 열 때 엉뚱한 실내기가 셀렉션이 되어있어서 버그 유발 가능성이 있음 => Outdoor 화면에서 했던 조치와 동일
            if (Utils._dtRowIndoor != null)
                Utils._dtRowIndoor["INDR_Index"] = DBNull.Value;
        }

        /// <summary>
        /// Sets label1 and the texts of the xTempC and xTempH column headers for the checked
        /// category. The DX kit and AHU branches also rename xDXKit. It assumes those columns
        /// already exist.
        /// </summary>
        public void specialLabel()
        {
            if (this.radioButton4.Checked)  // 'DX Kit1
            {
                this.gCF_Indoor.specialLabel_DX_OAU(this.label1);
                // The DX Kit1 branch is the only one that takes the xTempC header from the DX kit
                // unit header lookup.
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_DXKitUnit_Header(base.DisplayNo, 11, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 11, 2, 10);
                this.dtg_Indr.Columns["xDXKit"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 5);
            }
            else if (this.radioButton3.Checked)  // 'DX Kit
            {
                this.gCF_Indoor.specialLabel_DX(this.label1);
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_DXKitUnit_Header(base.DisplayNo, 10, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 10);
                this.dtg_Indr.Columns["xDXKit"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 5);
            }
            else if (this.radioButton2.Checked)  // 'OAU
            {
                this.gCF_Indoor.specialLabel_OAU(this.label1);
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 11, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 11, 2, 10);
            }
            else if (this.radioButton6.Checked)  // 'AHU
            {
                this.gCF_Indoor.specialLabel_AHU(this.label1);
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 11, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 11, 2, 10);
                // The AHU xDXKit header comes straight from the language table instead of the
                // helper.
                this.dtg_Indr.Columns["xDXKit"].HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 10);
            }
            else if (this.radioButton5.Checked)  // 'Future Unit
            {
                this.gCF_Indoor.specialLabel(this.label1);
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 10);
            }
            else
            {
                this.gCF_Indoor.specialLabel(this.label1);
                this.dtg_Indr.Columns["xTempC"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 8);
                this.dtg_Indr.Columns["xTempH"].HeaderText = this.gCF_Indoor.Get_dtg_EachIndr_Header(base.DisplayNo, 10, 2, 10);
            }
        }

        /// <summary>
        /// Sets the texts of label2 and label3 in the side panel from language entries chosen by
        /// category, with the standard entries as the default.
        /// </summary>
        private void show_OAU_Label()
        {
            if (this.radioButton4.Checked == true)
            {
                this.LalObj(2).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 6);
                this.LalObj(3).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 7);
            }
            else if (this.radioButton3.Checked == true)
            {
                this.LalObj(2).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 4);
                this.LalObj(3).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 5);
            }
            else if (this.radioButton2.Checked == true)
            {
                this.LalObj(2).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 2);
                this.LalObj(3).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 3);
            }
            else if (this.radioButton6.Checked == true)
            {
                this.LalObj(2).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 8);
                this.LalObj(3).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 10, 9);
            }
            else
            {
                this.LalObj(2).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 1, 2);
                this.LalObj(3).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 1, 1, 3);
            }
        }

        /// <summary>
        /// Recursive search by control name that returns the first match. It throws when no control
        /// has that name, and throws a cast error when the match is of another type.
        /// </summary>
        private Label LalObj(int index)
        {
            return (Label)this.Controls.Find(string.Format("label{0}", index), true)[0];
        }

        /// <summary>
        /// Same name-lookup pattern, for unitLabelN.
        /// </summary>
        private UnitLabel UnitLabel(int index)
        {
            return (UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }

        /// <summary>
        /// Same name-lookup pattern, for nmTextBoxN.
        /// </summary>
        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        /// <summary>
        /// Same name-lookup pattern, for pictureBoxN.
        /// </summary>
        private PictureBox PictureBox(int index)
        {
            return (PictureBox)this.Controls.Find(string.Format("pictureBox{0}", index), true)[0];
        }

        // 2022-07-06 => 실내기 정렬 추가
        private void Button1_Click(object sender, EventArgs e)
        {
            // Opens the sort-order dialog for list 0, the list that IndoorLIst_SortItem reads.
            IndrSrtItm_Form frmSrt = new IndrSrtItm_Form(0);
            if (frmSrt.ShowDialog() == DialogResult.OK)
            {
                // Rebuilds the view so the new saved order is read back and applied.
                make_DataView();
            }
        }


        /// <summary>
        /// Click handler for the extra toolbar button. When AHU is the checked category it imports
        /// from Excel; otherwise it opens bulk lumping.
        /// </summary>
        private void tsBtn1_Click(object sender, EventArgs e)
        {
            // 유닛 구성
            if (((ToolStripButton)sender).Name == "tsBtn_Lunping")
            {
                //2023-05-20 V6 update AHU
                if (this.radioButton6.Checked)
                {
                    this.Import_AHUExcelData();
                }
                else
                {
                    this.Disp_LumpigForm();
                }
            }
        }

        /// <summary>
        /// One handler for the Add, Modify, Copy and Delete toolbar buttons, told apart by control
        /// Name. Only Add depends on the category at this level; Modify chooses its dialog by
        /// category later.
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            ToolStripButton toolStrip = (ToolStripButton)sender;
            if (toolStrip.Name == "tsBtn_Add")  // New Indoor Unit : DataGridView의 + 버튼 클릭
            {
                if (this.radioButton2.Checked == true)
                {
                    this.NewButton_OAU();
                }
                else if (this.radioButton3.Checked == true)
                {
                    // 0 selects the DX Kit dialog variant and 1 selects DX Kit1, the same kinds
                    // that disp_Modify_DX receives.
                    this.NewButton_DX(0);
                }
                else if (this.radioButton4.Checked == true)
                {
                    this.NewButton_DX(1);
                }
                else if (this.radioButton5.Checked == true)
                {
                    this.NewButton_Ftr();
                }
                //2023-05-20 V6 update AHU
                else if (this.radioButton6.Checked == true)
                {
                    this.NewButton_AHU();
                }
                else
                {
                    this.NewButton();
                }

            }
            else if (toolStrip.Name == "tsBtn_Mod") // Modify Indoor Unit
            {
                this.ModifyButton();
            }
            else if (toolStrip.Name == "tsBtn_Copy")    // Copy Indoor Unit
            {
                this.CopyDGVSelectedRows();
            }
            else if (toolStrip.Name == "tsBtn_Del")     // Delete Indoor Unit
            {
                this.deleteDGVSelectedRows();
            }
            else if (toolStrip.Name == "tsBtn_Qstn")    // 도움말
            {
                Information_Form frmInfo = new Information_Form(base.DisplayNo);
                frmInfo.Owner = this;
                frmInfo.ShowDialog(this);
                frmInfo.Dispose();
            }
        }

        /// <summary>
        /// Opens the standard new-unit dialog modally in mode 0. The side panel is hidden while the
        /// dialog is open, and the mode goes back to -1 afterwards.
        /// </summary>
        private void NewButton()    // Normal Indoor
        {
            // Clearing the selection first means no earlier row stays selected while the new-unit
            // dialog is open.
            dtg_Indr.ClearSelection();      // 2023-04-26 New Indoor Unit 생성 시 에러 출력 => 기존 선택되어있던 Row의 데이터가 Paste될까봐
            // While this is 0, any rebind raised by the dialog scrolls the grid to the last row
            // (see dtg_Indr_DataBindingComplete).
            this.gi_Mode = 0;   // New Indoor Unit
            Indoor_New_Form frmNew = new Indoor_New_Form(this.gi_Mode);
            frmNew.StartPosition = FormStartPosition.Manual;
            frmNew.Left = this.Calc_LeftTop();
            frmNew.Top = this.Top;

            this.panel3.Visible = false;
            frmNew.Owner = this;
            frmNew.ShowDialog(this);

            // The row count is checked before Dispose so the status slots and menu colours reflect
            // any units that were added.
            this.checkDBGRowCount();
            frmNew.Dispose();

            this.panel3.Visible = true;
            this.gi_Mode = -1;
        }
        /// <summary>
        /// Left edge for the standard dialogs: this.Left - 150, never less than the display's left
        /// edge. Example: with Left = 100 and a display left of 0, the result is -50, which is
        /// clamped to 0.
        /// </summary>
        private int Calc_LeftTop()
        {
            int[] originPos = this.CM.getDisplayLeftTop(this);
            int resultPos = this.Left + 220 - 370;
            if (resultPos < originPos[0])
                resultPos = originPos[0];
            return resultPos;
        }

        /// <summary>
        /// OAU new-unit dialog. It is placed over the side panel, with its left edge at this.Left +
        /// panel2.Left + panel3.Left and its top 10 px lower than the form's.
        /// </summary>
        private void NewButton_OAU()    // OAU
        {
            dtg_Indr.ClearSelection();      // 2023-04-26 New Indoor Unit 생성 시 에러 출력 => 기존 선택되어있던 Row의 데이터가 Paste될까봐
            this.gi_Mode = 0;   // New Indoor Unit
            OATNew_Form frmOAT_New = new OATNew_Form(this.gi_Mode);
            frmOAT_New.StartPosition = FormStartPosition.Manual;
            frmOAT_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmOAT_New.Top = this.Top + 10;

            this.panel3.Visible = false;
            frmOAT_New.Owner = this;
            frmOAT_New.ShowDialog(this);

            this.checkDBGRowCount();
            frmOAT_New.Dispose();

            this.panel3.Visible = true;
            this.gi_Mode = -1;
        }

        /// <summary>
        /// DX kit new-unit dialog. The kind it receives comes from the radio button. The status
        /// message is cleared after the dialog closes.
        /// </summary>
        private void NewButton_DX(int pi_Kind)  //  DX Kit / DX Kit1
        {
            dtg_Indr.ClearSelection();      // 2023-04-26 New Indoor Unit 생성 시 에러 출력 => 기존 선택되어있던 Row의 데이터가 Paste될까봐
            this.gi_Mode = 0;   // New
            DXK_New_Form frmDXK_New = new DXK_New_Form(pi_Kind, this.gi_Mode);
            frmDXK_New.StartPosition = FormStartPosition.Manual;
            frmDXK_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmDXK_New.Top = this.Top;

            this.panel3.Visible = false;
            frmDXK_New.Owner = this;
            frmDXK_New.ShowDialog(this);

            base.set_stsMessage = "";
            this.checkDBGRowCount();
            frmDXK_New.Dispose();

            this.panel3.Visible = true;
            this.gi_Mode = -1;
        }

        /// <summary>
        /// The future-unit dialog also receives the side panel's size.
        /// </summary>
        private void NewButton_Ftr()    // Future Unit
        {
            dtg_Indr.ClearSelection();      // 2023-04-26 New Indoor Unit 생성 시 에러 출력 => 기존 선택되어있던 Row의 데이터가 Paste될까봐
            this.gi_Mode = 0;   // New
            Future_New_Form frmFtu_New = new Future_New_Form(this.gi_Mode, this.panel3.Size);
            frmFtu_New.StartPosition = FormStartPosition.Manual;
            frmFtu_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmFtu_New.Top = this.Top + 10;

            this.panel3.Visible = false;
            frmFtu_New.Owner = this;
            frmFtu_New.ShowDialog(this);

            this.checkDBGRowCount();
            frmFtu_New.Dispose();
            this.panel3.Visible = true;
            this.gi_Mode = -1;
        }

        //2023-05-20 V6 update AHU
        private void NewButton_AHU()    
        {
            // AHU new-unit dialog, placed and cleaned up like the DX kit one.
            dtg_Indr.ClearSelection();      // 2023-04-26 New Indoor Unit 생성 시 에러 출력 => 기존 선택되어있던 Row의 데이터가 Paste될까봐
            this.gi_Mode = 0;   // New Indoor Unit
            AHU_New_Form frmAHU_New = new AHU_New_Form(this.gi_Mode);
            frmAHU_New.StartPosition = FormStartPosition.Manual;
            frmAHU_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmAHU_New.Top = this.Top;

            this.panel3.Visible = false;
            frmAHU_New.Owner = this;
            frmAHU_New.ShowDialog(this);

            base.set_stsMessage = "";
            this.checkDBGRowCount();
            frmAHU_New.Dispose();

            this.panel3.Visible = true;
            this.gi_Mode = -1;
        }

        /// <summary>
        /// A single selected row gives mode 1, but only when setSelectedRow2_dtRowIndoor accepts
        /// it. Several rows give mode 2 when the helper collects at least one. If neither is
        /// accepted, language text 185 goes to the status bar and no dialog opens. Mode is reset to
        /// -1 on every exit after the first check.
        /// </summary>
        private void ModifyButton()
        {
            int rCnt = dtg_Indr.SelectedRows.Count;
            if (rCnt == 0) return;

            if (rCnt == 1)  // Normal
            {
                if (this.setSelectedRow2_dtRowIndoor())
                {   // Normal Indoor
                    this.gi_Mode = 1;
                }
                else
                {
                    this.gi_Mode = -1;
                    base.set_stsMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(185);
                }
            }
            else
            {
                // Returns how many rows it accepted, and fills both index lists by reference.
                rCnt = this.gCF_Indoor.setSelectedRows2dtRow(ref this.gs_OutdrIdxes, ref this.gi_IndrIdxes);
                if (rCnt > 0)
                {   // Lumpsum Indoor
                    this.gi_Mode = 2;
                }
                else
                {
                    this.gi_Mode = -1;
                    base.set_stsMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(185);
                }
            }

            if (this.gi_Mode > 0)
            {
                if (this.radioButton2.Checked == true)
                {
                    this.disp_Modify_OAU();
                }
                else if (this.radioButton3.Checked == true)
                {
                    this.disp_Modify_DX(0);
                }
                else if (this.radioButton4.Checked == true)
                {
                    this.disp_Modify_DX(1);
                }
                else if (this.radioButton5.Checked == true)
                {
                    this.disp_Modify_Future();
                }
                //2023-05-20 V6 update AHU
                else if (this.radioButton6.Checked == true)
                {
                    this.disp_Modify_AHU();
                }
                else
                {
                    this.disp_Modify_Indoor();
                }
            }
            this.gi_Mode = -1;
        }

        /// <summary>
        /// Standard modify dialog. It receives the collected index lists, and the spec panel is
        /// refreshed after it closes because the edited unit's values may have changed.
        /// </summary>
        private void disp_Modify_Indoor()
        {
            Indoor_New_Form frmIndrNorml = new Indoor_New_Form(this.gi_Mode);
            frmIndrNorml.StartPosition = FormStartPosition.Manual;
            frmIndrNorml.Left = this.Calc_LeftTop();
            frmIndrNorml.Top = this.Top;
            frmIndrNorml.ModOutdrIndxes = this.gs_OutdrIdxes;
            frmIndrNorml.ModIndrIndxes = this.gi_IndrIdxes;

            frmIndrNorml.ShowDialog(this);
            this.dispIndoorSpec();
            frmIndrNorml.Dispose();
        }

        /// <summary>
        /// OAU modify dialog, placed like the OAU new-unit one.
        /// </summary>
        private void disp_Modify_OAU()
        {
            OATNew_Form frmOAT_New = new OATNew_Form(this.gi_Mode);
            frmOAT_New.StartPosition = FormStartPosition.Manual;
            frmOAT_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmOAT_New.Top = this.Top + 10;
            frmOAT_New.ModOutdrIndxes = this.gs_OutdrIdxes;
            frmOAT_New.ModIndrIndxes = this.gi_IndrIdxes;

            frmOAT_New.ShowDialog(this);

            this.dispIndoorSpec();
            frmOAT_New.Dispose();
        }

        /// <summary>
        /// DX kit modify dialog for the given kind. The status message is cleared before the spec
        /// refresh.
        /// </summary>
        private void disp_Modify_DX(int pi_Kind)
        {
            DXK_New_Form frmDXK_New = new DXK_New_Form(pi_Kind, this.gi_Mode);
            frmDXK_New.StartPosition = FormStartPosition.Manual;
            frmDXK_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmDXK_New.Top = this.Top;
            frmDXK_New.ModOutdrIndxes = this.gs_OutdrIdxes;
            frmDXK_New.ModIndrIndxes = this.gi_IndrIdxes;

            frmDXK_New.ShowDialog(this);

            base.set_stsMessage = "";
            this.dispIndoorSpec();
            frmDXK_New.Dispose();
        }

        //2023-05-20 V6 update AHU
        private void disp_Modify_AHU()
        {
            AHU_New_Form frmAHU_New = new AHU_New_Form(this.gi_Mode);
            frmAHU_New.StartPosition = FormStartPosition.Manual;
            frmAHU_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmAHU_New.Top = this.Top;
            frmAHU_New.ModOutdrIndxes = this.gs_OutdrIdxes;
            frmAHU_New.ModIndrIndxes = this.gi_IndrIdxes;

            frmAHU_New.ShowDialog(this);
            base.set_stsMessage = "";
            this.dispIndoorSpec();
            frmAHU_New.Dispose();
        }

        /// <summary>
        /// Future-unit modify dialog. It receives the side panel's size like the new-unit one.
        /// </summary>
        private void disp_Modify_Future()
        {
            Future_New_Form frmFtu_New = new Future_New_Form(this.gi_Mode, this.panel3.Size);
            frmFtu_New.StartPosition = FormStartPosition.Manual;
            frmFtu_New.Left = this.Left + this.panel2.Left + this.panel3.Left;
            frmFtu_New.Top = this.Top + 10;
            frmFtu_New.ModOutdrIndxes = this.gs_OutdrIdxes;
            frmFtu_New.ModIndrIndxes = this.gi_IndrIdxes;

            frmFtu_New.ShowDialog(this);

            this.dispIndoorSpec();
            frmFtu_New.Dispose();
        }

        /// <summary>
        /// Deletes the selected grid rows whose unit is not connected to an outdoor unit. Connected
        /// rows are skipped without a message. Deletions are committed once after the loop, and
        /// then the status slots are updated.
        /// </summary>
        private void deleteDGVSelectedRows()
        {
            this.wb_Deleting = true;

            List<String> msgs = new List<String>();
            if (dtg_Indr.Rows.Count > 0)
            {
                foreach (DataGridViewRow dgvRow in dtg_Indr.SelectedRows)
                {
                    if (!dgvRow.IsNewRow)
                    {
                        bool chkDel = true;
                        String outIdx = dgvRow.Cells["Outdr_Index"].Value.ToString();
                        // A connected unit has a numeric outdoor index above zero. Example: "3"
                        // keeps the row, while "0" or a non-numeric value lets it be deleted.
                        if (STC_GLB.Isnumeric(outIdx) && STC_GLB.Cnvrt_int(0, outIdx) > 0)
                        {
                            chkDel = false;
                        }

                        if (chkDel)
                        {
                            String indrIdx = dgvRow.Cells["INDR_Index"].Value.ToString();
                            // Options and DX kit connection records are removed before the grid
                            // row, while the unit index is still read from that row. The row is
                            // deleted in the bound view (Mono's grid drops only its own row on
                            // Rows.Remove, and the unit came back).
                            this.gCF_Indoor.delIndrOption(indrIdx);
                            // Removes this unit's DX kit connection records for the current
                            // series.
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_DXK_CnctUnt(Utils._Series, indrIdx);
                            ((DataRowView)dgvRow.DataBoundItem).Delete();
                            this.gCF_Indoor.Remove_RoomIndoor_NewIndoor(Utils._Series, indrIdx);
                        }
                    }
                }
                // Commits every row deleted in the loop.
                Utils.TableAcceptChanges();

                this.checkDBGRowCount();
                WatchDisplayStatus();
            }

            this.wb_Deleting = false;
        }

        /// <summary>
        /// Copies the piping-system check result into status slots 3 to 6 and refreshes the menu
        /// colours.
        /// </summary>
        private void WatchDisplayStatus()
        {
            int stsVal = Utils.IsExistPipingSystem();
            Utils._displayStatus[3] = stsVal;
            Utils._displayStatus[4] = stsVal;
            Utils._displayStatus[5] = stsVal;
            Utils._displayStatus[6] = stsVal;
            this.ChangeMenuBtnBackColor(1);
        }

        /// <summary>
        /// Recalculates one outdoor unit after its indoor units have changed. An empty index
        /// returns at once. When no indoor units remain, the outdoor unit and its connection and
        /// wiring data are removed. Otherwise the connection order is renumbered, the system is
        /// recalculated on a copy, and the results are written back.
        /// </summary>
        private void connectedOutdoorModified(String ps_Outdr_Index)
        {
            Outdoor_Capa_Class objOut = new Outdoor_Capa_Class();

            if (ps_Outdr_Index == "") return;

            // Looks the row up by the table's key of outdoor index and series. An unknown index
            // means nothing is done.
            DataRow drwOutdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (drwOutdr != null)
            {
                // Works on the shared outdoor row. The model is saved before the recalculation so
                // that part options can be compared with the new model.
                Utils._dtRowOutdoor.ItemArray = drwOutdr.ItemArray;
                String oldModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();

                // The connected indoor units, in their current connection order.
                DataRow[] drwIndrs = this.gdt_Indoor.Select("Outdr_Index = " + ps_Outdr_Index, "CnectOrder");
                if (drwIndrs.Length == 0)
                {
                    this.gCF_Indoor.notConnectOutdoor(drwOutdr);
                    this.gCF_Indoor.DelConnectInfo(ps_Outdr_Index);
                    this.DeleteWiringInfo(ps_Outdr_Index);
                    Utils._dstOutdoor.Tables[0].Rows.Remove(drwOutdr);
                }
                else
                {
                    // Clone copies the schema, including the primary key, so Rows.Find works on
                    // tmptbl later. The rows are copied, so the recalculation does not touch the
                    // shared table directly.
                    DataTable tmptbl = this.gdt_Indoor.Clone();
                    tmptbl.Rows.Clear();
                    for (int i = 0; i < drwIndrs.Length; i++)
                    {
                        // Closes gaps in the order. Example: orders 2, 5 and 9 become 1, 2 and 3.
                        // The rows are renumbered before copying, so tmptbl already holds the new
                        // order.
                        drwIndrs[i]["CnectOrder"] = i + 1;

                        DataRow dr = tmptbl.NewRow();
                        dr.ItemArray = drwIndrs[i].ItemArray;
                        tmptbl.Rows.Add(dr);
                    }

                    CM.Delete_HeatRecoveryInfo(ps_Outdr_Index);
                    // Recalculates the shared outdoor row together with the copied indoor rows.
                    // The table is passed by reference and read back below.
                    objOut.OutdoorSystemizedCalc(Utils._dtRowOutdoor, ref tmptbl);
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series, ps_Outdr_Index);

                    String newModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                    CM.Delete_partOutdoorOption(ps_Outdr_Index, oldModel, newModel);

                    // 2023-05-16 Heating Heat Recovery 일 경우 true,
                    // 냉방량이 0일 경우 에러창 출력		=> 단종
                    if (CM.get_HrFlag_dstOutdoor(ps_Outdr_Index) == 1)
                    {
                        if (CM.Check_CoolingOnly_Percent(tmptbl) != 0)
                        {
                            Utils._dtRowOutdoor["Outdr_Status"] = 2;
                        }
                        else
                        {
                            CM.Change_Outdr_Status_Orange(Utils._dtRowOutdoor);
                        }
                    }
                    else
                    {
                        CM.Change_Outdr_Status_Orange(Utils._dtRowOutdoor);
                    }

                    // Writes the recalculated outdoor values back into the dataset row.
                    drwOutdr.ItemArray = Utils._dtRowOutdoor.ItemArray;
                    for (int i = 0; i < drwIndrs.Length; i++)
                    {
                        // Matches each original indoor row to its recalculated copy by index and
                        // series.
                        DataRow drIndr = tmptbl.Rows.Find(new object[] { drwIndrs[i]["INDR_Index"].ToString(), Utils._Series });
                        if (drIndr != null)
                        {
                            // 2022-12-15 변경된 실내기의 값들이 미반영 되는 것을 반영되도록 조치
                            drwIndrs[i].ItemArray = drIndr.ItemArray;

                            // Both remote controller types are checked against the unit's type and
                            // model, and then adjusted together by ReplaceRC.
                            String rc1rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, drwIndrs[i]["INDR_Type"].ToString(), drwIndrs[i]["INDR_Model"].ToString(), drwIndrs[i]["RC1_Type"].ToString());
                            String rc2rtn = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, drwIndrs[i]["INDR_Type"].ToString(), drwIndrs[i]["INDR_Model"].ToString(), drwIndrs[i]["RC2_Type"].ToString());
                            CM.ReplaceRC(ref rc1rtn, ref rc2rtn);
                            drwIndrs[i]["RC1_Type"] = rc1rtn;
                            drwIndrs[i]["RC2_Type"] = rc2rtn;
                            // This runs after RC1_Type and RC2_Type are written, so
                            // Add_Indispensable_Remocn reads the updated row. Its result replaces
                            // RC1_Type.
                            drwIndrs[i]["RC1_Type"] = CM.Add_Indispensable_Remocn(drwIndrs[i]);
                        }
                    }
                }

                // Pipe length data for this outdoor unit is cleared, and the real piping length is
                // reset to 0 in both the shared row and the dataset.
                this.gCF_Indoor.DelPipeLengthInfo(ps_Outdr_Index);
                Utils._dtRowOutdoor["realActPLength"] = 0;
                CM.set_realActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(), 0);
            }
        }

        /// <summary>
        /// Asks for a copy count, then runs the helper's copy of the selected rows that many times.
        /// A count of 0, or cancelling, copies nothing, and row counts are refreshed only after OK.
        /// </summary>
        private void CopyDGVSelectedRows()
        {
            if (dtg_Indr.Rows.Count > 0)
            {
                int copyCnt = 0;
                Input_Numeric_Form frmInCnt = new Input_Numeric_Form();
                frmInCnt.StartPosition = FormStartPosition.CenterParent;
                frmInCnt.ShowDialog();

                if (frmInCnt.DialogResult == DialogResult.OK)
                {
                    copyCnt = frmInCnt.CopyTimes;
                    for (int i = 0; i < copyCnt; i++)
                    {
                        this.gCF_Indoor.CopyDGVSelectedRows();
                    }
                    this.checkDBGRowCount();
                }
            }
        }

        /// <summary>
        /// Loads the first selected row into the shared indoor row and its options. It returns
        /// false when the grid is empty, or when the row's outdoor unit has PrtectFlag "1", which
        /// blocks editing.
        /// </summary>
        private bool setSelectedRow2_dtRowIndoor()
        {
            bool rslt = false;
            if (dtg_Indr.RowCount > 0)
            {
                rslt = true;
                String index = dtg_Indr.SelectedRows[0].Cells["INDR_Index"].Value.ToString();
                String pOutdr = dtg_Indr.SelectedRows[0].Cells["Outdr_Index"].Value.ToString();
                // 2023-04-06, 멀티터치, Tcool의 경우, 수정 요구 기능
                if (STC_GLB.Isnumeric(pOutdr))
                {
                    // Only a numeric outdoor index is looked up. An unconnected unit skips this
                    // check.
                    DataView dvwTmpOutdoor = CM.MakeDtView_Outdoor(pOutdr);
                    if (dvwTmpOutdoor != null && dvwTmpOutdoor.Count > 0)
                        if (dvwTmpOutdoor[0]["PrtectFlag"].ToString() == "1")
                        {
                            rslt = false;
                        }
                }

                if (rslt)
                {
                    set_dtRowIndoorAnd_dtIndrOption(index);
                }
            }
            return rslt;
        }

        /// <summary>
        /// Consumes the global preference-changed flag once and rebuilds the grid headers for this
        /// screen.
        /// </summary>
        private void Indoor_Form_Activated(object sender, EventArgs e)
        {
            if (Utils._ChangePreference)
            {
                Utils._ChangePreference = false;
                this.gCF_Indoor.set_dtg_Indr_Header(base.DisplayNo, 10);
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so the Delete key reaches this handler even while a child
        /// control such as the grid has focus.
        /// </summary>
        private void Indoor_Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.deleteDGVSelectedRows();
            }
        }

        /// <summary>
        /// Keeps status slot 2 in step with whether the table has any indoor unit. A non-empty
        /// table also refreshes slots 3 to 6. When the last unit goes, slots 2 to 6 drop to 0, and
        /// the colours are redrawn only if slot 2 changes.
        /// </summary>
        public void checkDBGRowCount()
        {
            if (this.gdt_Indoor.Rows.Count > 0)
            {
                if (Utils._displayStatus[2] == 0)
                {
                    Utils._displayStatus[2] = 1;
                    this.ChangeMenuBtnBackColor(1);
                }
                WatchDisplayStatus();
            }
            else
            {
                if (Utils._displayStatus[2] == 1)
                {
                    Utils._displayStatus[2] = 0;
                    Utils._displayStatus[3] = 0;
                    Utils._displayStatus[4] = 0;
                    Utils._displayStatus[5] = 0;
                    Utils._displayStatus[6] = 0;
                    this.ChangeMenuBtnBackColor(1);
                }
            }
        }

        /// <summary>
        /// Double-clicking the grid works like the Modify button.
        /// </summary>
        private void dtg_Indr_DoubleClick(object sender, EventArgs e)
        {
            this.ModifyButton();
        }

        private void dtg_Indr_SelectionChanged(object sender, EventArgs e)
        {
            this.dispIndoorSpec();
        }

        /// <summary>
        /// Does nothing while a deletion is running. The future-unit list hides three of the five
        /// caption labels in the spec box, and the helper fills the value labels and the status
        /// strip.
        /// </summary>
        private void dispIndoorSpec()
        {
            if (this.wb_Deleting) return;

            if (this.radioButton5.Checked)  //  Future Unit 관련 숨김 작업
            {
                this.label6.Visible = false;
                this.label7.Visible = false;
                this.label8.Visible = false;
            }
            else
            {
                this.label6.Visible = true;
                this.label7.Visible = true;
                this.label8.Visible = true;
            }

            this.gCF_Indoor.dispIndoorSpec(this.lbl_Model, this.lbl_Capa, this.lbl_Airflow, this.lbl_Sound, this.lbl_Power, this.stsStrip);
        }

        /// <summary>
        /// Scrolls to the last row after a rebind, but only while a new-unit dialog is open (mode
        /// 0), so that added units come into view.
        /// </summary>
        private void dtg_Indr_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (this.gi_Mode == 0 && this.dtg_Indr.RowCount > 0)
            {
                this.dtg_Indr.FirstDisplayedScrollingRowIndex = this.dtg_Indr.RowCount - 1;
            }
        }

        /// <summary>
        /// Shows the category bar, which the designer hides at first. OAU, DX kit and AHU choices
        /// are shown only when their preference column holds "1"; any other value hides them. The
        /// colours are reapplied afterwards.
        /// </summary>
        private void OAU_GroupBox_Visible()
        {
            this.groupBox1.Visible = true;

            if (Utils._dtPrefernce.Rows[0]["OAU_Use"].ToString() == "1")
            {
                this.radioButton2.Visible = true;
            }
            else
            {
                this.radioButton2.Visible = false;
            }

            if (Utils._dtPrefernce.Rows[0]["DX_Use"].ToString() == "1")
            {
                this.groupBox2.Visible = true;
            }
            else
            {
                this.groupBox2.Visible = false;
            }

            //2023-05-20 V6 update AHU
            if (Utils._dtPrefernce.Rows[0]["AHU_Use"].ToString() == "1")
            {
                this.radioButton6.Visible = true;
            }
            else
            {
                this.radioButton6.Visible = false;
            }

            this.GroupBox_BkColor();
        }

        /// <summary>
        /// The future-unit group is shown only for preference "1". When it is shown, groupBox2 is
        /// anchored top-left, and on forms 1024 px wide or less groupBox3 is placed directly after
        /// it with width 138. Example: Left 323 and Width 224 put groupBox3 at 547.
        /// </summary>
        private void Future_GroupBox_Visible()
        {
            if (Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString() == "1")
            {
                this.groupBox3.Visible = true;
            }
            else
            {
                this.groupBox3.Visible = false;
            }

            if (this.groupBox3.Visible == true)
            {
                this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (Utils._frmWidth <= 1024)
                {
                    this.groupBox3.Left = this.groupBox2.Left + this.groupBox2.Width;
                    this.groupBox3.Width = 138;
                }
            }
        }

        /// <summary>
        /// One background colour per category, applied to the form and all three group boxes. The
        /// standard list keeps the default blue, OAU and AHU share one colour, and both DX kit
        /// kinds share another.
        /// </summary>
        private void GroupBox_BkColor()
        {
            Color bkColor = Color.FromArgb(26, 83, 146);
            if (this.radioButton2.Checked == true)
            {
                bkColor = Color.FromArgb(120, 20, 64);
            }
            else if (this.radioButton3.Checked == true)
            {
                bkColor = Color.FromArgb(0, 55, 104);
            }
            else if (this.radioButton4.Checked == true)
            {
                bkColor = Color.FromArgb(0, 55, 104);
            }
            else if (this.radioButton5.Checked)
            {
                bkColor = Color.FromArgb(70, 130, 180);
            }
            else if (this.radioButton6.Checked == true)
            {
                bkColor = Color.FromArgb(120, 20, 64);
            }

            this.BackColor = bkColor;
            this.groupBox1.BackColor = bkColor;
            this.groupBox2.BackColor = bkColor;
            this.groupBox3.BackColor = bkColor;
        }
        /// <summary>
        /// Finds a radio button by name. Indexes outside 1 to 6 find no control and throw.
        /// </summary>
        private RadioButton radioButton(int index)
        {
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }
        /// <summary>
        /// Opens the bulk lumping dialog. Row counts are refreshed only when it returns OK.
        /// </summary>
        private void Disp_LumpigForm()
        {
            Lumping_Form frmLump = new Lumping_Form();
            if (frmLump.ShowDialog() == DialogResult.OK)
            {
                this.checkDBGRowCount();
            }
        }
        //2023-05-20 V6 update AHU
        private void Import_AHUExcelData()
        {
            Excel_Class objExcel = new Excel_Class();
            String sFileName = objExcel.Select_ExcelFile();
            if (sFileName != "")
            {
                objExcel.Import_AHUExcel_File(sFileName);
                this.checkDBGRowCount();
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call and only when
            // it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Indoor_Form));
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbl_Power = new System.Windows.Forms.Label();
            this.lbl_Sound = new System.Windows.Forms.Label();
            this.lbl_Airflow = new System.Windows.Forms.Label();
            this.lbl_Capa = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtg_Indr = new NewVRF.CustomTool.DataGridViewEx();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Mod = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Copy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Del = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.stBtn1 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Lunping = new System.Windows.Forms.ToolStripButton();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_Indr)).BeginInit();
            this.tsBtn.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.stBtn1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dtg_Indr);
            this.panel2.Controls.Add(this.panel3);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(231)))));
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.pictureBox3);
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.groupBox5);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Location = new System.Drawing.Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 577);
            this.panel3.TabIndex = 4;
            this.panel3.Visible = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(160, 379);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(35, 26);
            this.button1.TabIndex = 23;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(5, 245);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(191, 98);
            this.pictureBox3.TabIndex = 22;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(5, 146);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(191, 98);
            this.pictureBox2.TabIndex = 21;
            this.pictureBox2.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox5.Controls.Add(this.lbl_Power);
            this.groupBox5.Controls.Add(this.lbl_Sound);
            this.groupBox5.Controls.Add(this.lbl_Airflow);
            this.groupBox5.Controls.Add(this.lbl_Capa);
            this.groupBox5.Controls.Add(this.lbl_Model);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox5.Location = new System.Drawing.Point(4, 406);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(192, 165);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            // 
            // lbl_Power
            // 
            this.lbl_Power.AutoSize = true;
            this.lbl_Power.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Power.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Power.Location = new System.Drawing.Point(14, 147);
            this.lbl_Power.Name = "lbl_Power";
            this.lbl_Power.Size = new System.Drawing.Size(39, 15);
            this.lbl_Power.TabIndex = 15;
            this.lbl_Power.Text = "home";
            // 
            // lbl_Sound
            // 
            this.lbl_Sound.AutoSize = true;
            this.lbl_Sound.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Sound.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Sound.Location = new System.Drawing.Point(14, 115);
            this.lbl_Sound.Name = "lbl_Sound";
            this.lbl_Sound.Size = new System.Drawing.Size(39, 15);
            this.lbl_Sound.TabIndex = 14;
            this.lbl_Sound.Text = "home";
            // 
            // lbl_Airflow
            // 
            this.lbl_Airflow.AutoSize = true;
            this.lbl_Airflow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Airflow.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Airflow.Location = new System.Drawing.Point(14, 84);
            this.lbl_Airflow.Name = "lbl_Airflow";
            this.lbl_Airflow.Size = new System.Drawing.Size(39, 15);
            this.lbl_Airflow.TabIndex = 13;
            this.lbl_Airflow.Text = "home";
            // 
            // lbl_Capa
            // 
            this.lbl_Capa.AutoSize = true;
            this.lbl_Capa.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Capa.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Capa.Location = new System.Drawing.Point(14, 53);
            this.lbl_Capa.Name = "lbl_Capa";
            this.lbl_Capa.Size = new System.Drawing.Size(39, 15);
            this.lbl_Capa.TabIndex = 12;
            this.lbl_Capa.Text = "home";
            // 
            // lbl_Model
            // 
            this.lbl_Model.AutoSize = true;
            this.lbl_Model.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Model.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Model.Location = new System.Drawing.Point(14, 22);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(39, 15);
            this.lbl_Model.TabIndex = 11;
            this.lbl_Model.Text = "home";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 14);
            this.label8.TabIndex = 10;
            this.label8.Text = "home";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 14);
            this.label7.TabIndex = 9;
            this.label7.Text = "home";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 14);
            this.label6.TabIndex = 8;
            this.label6.Text = "home";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 14);
            this.label5.TabIndex = 7;
            this.label5.Text = "home";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 14);
            this.label4.TabIndex = 6;
            this.label4.Text = "home";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(5, 47);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(191, 98);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 388);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "home";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "home";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 21);
            this.label1.TabIndex = 2;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtg_Indr
            // 
            this.dtg_Indr.AllowUserToAddRows = false;
            this.dtg_Indr.AllowUserToDeleteRows = false;
            this.dtg_Indr.AllowUserToResizeColumns = false;
            this.dtg_Indr.AllowUserToResizeRows = false;
            this.dtg_Indr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtg_Indr.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtg_Indr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dtg_Indr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dtg_Indr.DefaultCellStyle = dataGridViewCellStyle2;
            this.dtg_Indr.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtg_Indr.IsSetColor = true;
            this.dtg_Indr.Location = new System.Drawing.Point(233, 5);
            this.dtg_Indr.Name = "dtg_Indr";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtg_Indr.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dtg_Indr.RowHeadersVisible = false;
            this.dtg_Indr.RowTemplate.Height = 21;
            this.dtg_Indr.Size = new System.Drawing.Size(767, 573);
            this.dtg_Indr.TabIndex = 5;
            this.dtg_Indr.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dtg_Indr_DataBindingComplete);
            this.dtg_Indr.SelectionChanged += new System.EventHandler(this.dtg_Indr_SelectionChanged);
            this.dtg_Indr.DoubleClick += new System.EventHandler(this.dtg_Indr_DoubleClick);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Add,
            this.toolStripSeparator1,
            this.tsBtn_Mod,
            this.toolStripSeparator2,
            this.tsBtn_Copy,
            this.toolStripSeparator3,
            this.tsBtn_Del});
            this.tsBtn.Location = new System.Drawing.Point(10, 63);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(122, 25);
            this.tsBtn.TabIndex = 6;
            // 
            // tsBtn_Add
            // 
            this.tsBtn_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Add.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Add.Name = "tsBtn_Add";
            this.tsBtn_Add.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Add.Text = "Add Indoor";
            this.tsBtn_Add.ToolTipText = "Add indoor";
            this.tsBtn_Add.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Mod
            // 
            this.tsBtn_Mod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Mod.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Mod.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Mod.Name = "tsBtn_Mod";
            this.tsBtn_Mod.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Mod.Text = "Modify indoor";
            this.tsBtn_Mod.ToolTipText = "Modify Indoor";
            this.tsBtn_Mod.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Copy
            // 
            this.tsBtn_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Copy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Copy.Name = "tsBtn_Copy";
            this.tsBtn_Copy.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Copy.Text = "Copy Indoor";
            this.tsBtn_Copy.ToolTipText = "Copy Indoor";
            this.tsBtn_Copy.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Del
            // 
            this.tsBtn_Del.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Del.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Del.Name = "tsBtn_Del";
            this.tsBtn_Del.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Del.Text = "Delete indoor";
            this.tsBtn_Del.ToolTipText = "Delete indoor";
            this.tsBtn_Del.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.groupBox1.Controls.Add(this.radioButton6);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(340, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(662, 36);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(239, 12);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(80, 19);
            this.radioButton6.TabIndex = 5;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "radioBtn6";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.groupBox3.Controls.Add(this.radioButton5);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(546, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(116, 36);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 13);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(98, 19);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "radioButton5";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(323, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 36);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DX Kit";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(112, 13);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(98, 19);
            this.radioButton4.TabIndex = 4;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(6, 13);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(98, 19);
            this.radioButton3.TabIndex = 3;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(116, 12);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(98, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 12);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(98, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // stBtn1
            // 
            this.stBtn1.Dock = System.Windows.Forms.DockStyle.None;
            this.stBtn1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Lunping});
            this.stBtn1.Location = new System.Drawing.Point(290, 63);
            this.stBtn1.Name = "stBtn1";
            this.stBtn1.Size = new System.Drawing.Size(35, 25);
            this.stBtn1.TabIndex = 20;
            // 
            // tsBtn_Lunping
            // 
            this.tsBtn_Lunping.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Lunping.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Lunping.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Lunping.Name = "tsBtn_Lunping";
            this.tsBtn_Lunping.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Lunping.Text = "Add Indoor";
            this.tsBtn_Lunping.ToolTipText = "Add indoor";
            // 
            // Indoor_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.ClientSize = new System.Drawing.Size(1016, 709);
            this.Controls.Add(this.stBtn1);
            this.Controls.Add(this.tsBtn);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Indoor_Form";
            this.Activated += new System.EventHandler(this.Indoor_Form_Activated);
            this.Load += new System.EventHandler(this.Indoor_Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Indoor_Form_KeyDown);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.stBtn1, 0);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_Indr)).EndInit();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.stBtn1.ResumeLayout(false);
            this.stBtn1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
