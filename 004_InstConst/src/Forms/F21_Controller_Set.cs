/*
 * Lets the user assign instances of one controller model to systems, outdoor units and indoor
 * units, and saves the result. Load reads the controller definition and its saved rows into
 * pDictCtrl, one root TreeNode per instance; the grid lists the instances with their accessory
 * rows, the left tree shows the selected instance and the right tree offers units built from the
 * outdoor-indoor table. Drags, grid checkboxes and the system selector all end in refreshDisplay,
 * which prunes, recounts, validates and rebuilds. OK validates, then runs the save steps in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using Inst_Const.CustomTool;
using Inst_Const.Modure;

namespace Inst_Const.Forms
{
    public partial class F21_Controller_Set : Form
    {
        // ---------------------------------------------------------------------
        // INSTANCIATION
        // ---------------------------------------------------------------------
        RTFClass _RTF = new RTFClass();
        /// <summary>
        /// Helper whose check_IndoorModel prepares the outdoor-indoor table in Load and whose
        /// IsAirHandlingUnit decides both how indoor names are built in getNodeName and which units
        /// checkAirHandUnit reports for graying.
        /// </summary>
        DataAccess_Class DA = new DataAccess_Class();
        // ---------------------------------------------------------------------
        // ARGUMENTS
        // ---------------------------------------------------------------------
        string[] argumentValues;
        /// <summary>
        /// Set to "OK" only after a successful save in button_Click; it stays empty on Cancel, on
        /// closing the window and when validation stops the save, so callers of ShowMiniForm can
        /// tell whether data was written.
        /// </summary>
        public string ReturnValue = "";        
        // ---------------------------------------------------------------------
        // OPEN DIALOG
        // ---------------------------------------------------------------------
        public static string ShowMiniForm(string pFormID, string pCtrlNo, string pType, string pModel)
        {
            F21_Controller_Set miniForm = new F21_Controller_Set(pFormID, pCtrlNo, pType, pModel);
            miniForm.ShowDialog();
            string ret = miniForm.ReturnValue;
            miniForm.Dispose();
            return ret;
        }

        /// <summary>
        /// System name shown in comboBox1 mapped to its VRF_Index; filled in Load from systems with
        /// VRF_Status 0, keeping the first index when a name repeats. getVRF_Name searches it the
        /// other way, from index to name, and validation loops over it system by system.
        /// </summary>
        private Dictionary<string, int> pDictVRF = new Dictionary<string, int>();
        /// <summary>
        /// Every controller instance of this dialog, keyed by prefix plus instance number (with
        /// prefix "TP", for example "TP3"), mapped to its root TreeNode. The root's Tag holds the
        /// bound VRF_Index, 0 when unbound, and its ImageIndex the status icon. The node shown in
        /// multiSelectTreeview1 is one of these values, so edits made in the tree change the
        /// dictionary content.
        /// </summary>
        private Dictionary<string, TreeNode> pDictCtrl = new Dictionary<string, TreeNode>();
        /// <summary>
        /// Instance name mapped to its saved accessory flags as a comma list such as "1,0";
        /// addControllerX reads it to set the accessory checkboxes, new instances start with an
        /// empty string, and entries are removed together with pDictCtrl entries.
        /// </summary>
        private Dictionary<string, string> pDictAcce = new Dictionary<string, string>();
        /// <summary>
        /// Distinct outdoor entries of the shown instance, rebuilt by countOutdoorIndoor on every
        /// refresh; its Count is the figure in labelOutdoor that checkControllerTreeview compares
        /// with piOutdoorMax.
        /// </summary>
        private Dictionary<string, int> pDictOutdoor = new Dictionary<string, int>();
        /// <summary>
        /// Indoor nodes (icon 13) of the shown instance keyed by node name, rebuilt on every
        /// refresh; its Count is shown in labelIndoor and compared with piIndoorMax for patterns 2
        /// to 4.
        /// </summary>
        private Dictionary<string, int> pDictIndoor = new Dictionary<string, int>();
        /// <summary>
        /// Pattern 3 only: for each group node name, the number of RC group nodes and
        /// Tag-remainder-0 unit nodes beneath it; a value above piVRF_Max fails
        /// checkControllerTreeview and marks that group with the group error icon.
        /// </summary>
        private Dictionary<string, int> pDictRCGr = new Dictionary<string, int>();
        /// <summary>
        /// Key is Series, FormIndex and ControllerNo joined as text, value the CntrllrID, for every
        /// controller definition of patterns 2 to 4; countDoneController counts a saved row only
        /// when its ControllerID is among these values.
        /// </summary>
        private Dictionary<string, int> pDictCheck16 = new Dictionary<string, int>();
        /// <summary>
        /// Tag multiplier for unit nodes: Tag = Level1 or NetConv index × 1000 + outdoor index, so
        /// Tag 2005 splits into 2 by division and 5 by remainder. Drag rules, counting and saving
        /// all treat a remainder of 0 specially.
        /// </summary>
        private int piOutdNC = 1000;
        /// <summary>
        /// ControllerNo of the definition row, written into each saved row.
        /// </summary>
        private int piControllerNo;
        /// <summary>
        /// Controller ID from the arguments, confirmed from the definition row; saveControllerInfo
        /// deletes and rewrites all rows under this ID.
        /// </summary>
        private int piControllerID;
        /// <summary>
        /// Instance name prefix from the definition row's Prefix column; it stays null when no
        /// definition matches, which stops Load early. Instance numbers are recovered by removing
        /// this prefix from names.
        /// </summary>
        private string psControllerName;
        private string psImageFileName;
        /// <summary>
        /// Form index 1 or 2 from the arguments; it picks the title text, turns on tree checkboxes
        /// for pattern 1 on form 1 and enables the cross-pattern graying in setTreeviewInVRFSystem.
        /// </summary>
        private int piFormIndex;
        /// <summary>
        /// Number of instances the controller row lists (CntrllrNos); Load creates that many when
        /// none are saved, and export_RTF flags a change when the count at save time differs.
        /// </summary>
        private int piCntrllrNos;
        /// <summary>
        /// Instances of patterns 2 to 4 already counted on the selected system by
        /// countDoneController; the Add button refuses once it reaches 16, and refreshDisplay
        /// recomputes it after every change.
        /// </summary>
        private int piDoneController;
        /// <summary>
        /// Number of whole instance blocks the grid height is sized for, chosen from the accessory
        /// count at the end of read_M_VRF_Controller.
        /// </summary>
        private int piRowSetMulti;
        /// <summary>
        /// Rows per instance block in the grid, one header row plus one per accessory; zero until
        /// the first block is added, which keeps SelectionChanged and Delete from acting on an
        /// empty grid.
        /// </summary>
        private int piSelectedRows;
        /// <summary>
        /// Limits from the definition row, 0 when null. piVRF_Max caps systems per instance for
        /// pattern 1, totals per group for pattern 3 and instances per system for patterns 2 and 4;
        /// the other two cap outdoor and indoor counts for patterns 2 to 4.
        /// </summary>
        private int piVRF_Max;
        private int piOutdoorMax;
        private int piIndoorMax;
        /// <summary>
        /// Layout pattern from the definition row; 1 to 4 select the tree shapes named by the case
        /// labels in read_D_VRF_Controller, and any other value hides the system controls in Load.
        /// </summary>
        private int piPatternNo;
        /// <summary>
        /// Row of the icon table in getImageData used for the first five images of imageList1 and
        /// for the Add button.
        /// </summary>
        private int piImageIconNo;

        /// <summary>
        /// Not placed on the form; it serves as the ordered list of accessory names, or for pattern
        /// 3 four fixed group names. An item's position fixes the order of accessory rows, the
        /// order of flags in accessory strings and the Tag of pattern 3 group nodes.
        /// </summary>
        private ComboBox pComboBox = new ComboBox();
        /// <summary>
        /// Item text of pComboBox mapped to the controller ID that update_D_Controllers updates
        /// with the accessory count; for pattern 3 every group name maps to the model ID.
        /// </summary>
        private Dictionary<string, int> pDictComboBox = new Dictionary<string, int>();

        /// <summary>
        /// Tables loaded in Load and views over them. The views are shared and their RowFilter and
        /// Sort are changed by whichever method reads them, so each reader sets its own filter
        /// first instead of relying on one left behind.
        /// </summary>
        private DataTable dTbl_VRF;
        private DataTable dTbl_Ctrl_Etc;
        private DataView dView_Ctrl_Etc;
        private DataTable dTbl_OutdoorTable;
        private DataView dView_OutdoorTable;
        private DataTable dTbl_IndoorTable;
        private DataView dView_IndoorTable;
        private DataTable dTbl_VRF_OutIn;
        private DataView dView_VRF_OutIn;
        private DataTable dTbl_OutdoorCombi;
        private DataView dView_OutdoorCombi;
        private DataTable dTbl_D_VRF_Ctrl_ALL;
        private DataTable dTbl_D_Network;
        private DataView dView_D_Network;
        private DataTable dTbl_D_NwDetail;
        private DataView dView_D_NwDetail;

        /// <summary>
        /// Selected nodes of the drag source, set in ItemDrag, refreshed in DragOver and read by
        /// DragDrop; when the drop stays inside one tree only the first of them is moved.
        /// </summary>
        private List<TreeNode> tnSelectedNodes;
        /// <summary>
        /// Set by radioButton1_CheckedChanged and read in radioButton1_Click to tell a click that
        /// has just checked the button from a click on an already checked one.
        /// </summary>
        private bool pbChanging;

        /// <summary>
        /// Stores the arguments for Load; init_Control uses designer controls, so it must follow
        /// InitializeComponent, and the renderer is set before any drawing.
        /// </summary>
        public F21_Controller_Set(params string[] argumentValues)
        {
            this.argumentValues = argumentValues;

            InitializeComponent();

            //  Note: change toolstrip
            this.tsBtn.Renderer = new Modure.CustomRenderer();

            init_Control();
        }

        /// <summary>
        /// Sets button images, sizes and localized captions and the toolbar images; no data is read
        /// yet, so this runs before Load.
        /// </summary>
        private void init_Control()
        {
            button1.Image = Resources.ResourceGif.btn_cancel;
            button1.Size = Resources.ResourceGif.btn_cancel.Size;
            button2.Image = Resources.ResourceGif.btn_ok;
            button2.Size = Resources.ResourceGif.btn_ok.Size;

            // Captions come from the language table by numeric keys; the same key scheme is used
            // throughout the dialog.
            button1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, 5, 2, 1);
            button2.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, 5, 2, 2);

            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;
            tsBtn_Add.Image = Resources.ResourceGif.outdoor_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.Image = Resources.ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
        }

        private void F21_Controller_Set_Load(object sender, EventArgs e)
        {
            // Opens at the location of the form active at load time; Form.ActiveForm is null when
            // no form of the application is active.
            this.Location = Form.ActiveForm.Location;

            // Arguments arrive as strings and are parsed here; the controller ID is replaced by
            // the definition row's ID in read_M_VRF_Controller.
            piFormIndex = Convert.ToInt32(argumentValues[0]);
            piControllerID = Convert.ToInt32(argumentValues[1]);
            lblType.Text = argumentValues[2];
            lblModel.Text = argumentValues[3];
            lblModel2.Visible = false;

            // Title key 121 for form index 1, otherwise 131.
            int nID = piFormIndex == 1 ? 121 : 131;
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(nID, 1, 0, 1);
            label1.Text = argumentValues[2] + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 1, 1);           
            label2.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 3, 1);
            label4.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 3, 1);
            button3.Text = "Remote Controller" + System.Environment.NewLine + "Group Design";
            button3.Visible = false;
            labelRCGr.Visible = false;

            this.comboBox1.Items.Clear();
            // Only systems with VRF_Status 0 are offered, sorted by VRF_Index; each name is added
            // once, so a repeated name keeps the index of its first row.
            dTbl_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData("");
            DataView dView_VRF = new DataView(dTbl_VRF);
            dView_VRF.RowFilter = "VRF_Status = " + 0.ToString();
            dView_VRF.Sort = "VRF_Index";
            for (int i = 0; i < dView_VRF.Count; i++)
            {
                string sSystemName = dView_VRF[i]["VRF_Name"].ToString();
                if (this.comboBox1.Items.IndexOf(sSystemName) < 0)
                {
                    this.comboBox1.Items.Add(sSystemName);
                    int nVRF_Index = Convert.ToInt32(dView_VRF[i]["VRF_Index"]);
                    this.pDictVRF.Add(sSystemName, nVRF_Index);
                }
            }

            // The definition must be read before anything else: it sets the prefix, pattern,
            // limits and accessory list that the grid layout, read_D_VRF_Controller and all later
            // steps depend on.
            dTbl_Ctrl_Etc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(0);
            dView_Ctrl_Etc = new System.Data.DataView(dTbl_Ctrl_Etc);
            read_M_VRF_Controller(piControllerID);
            // No definition row for this form and controller: the dialog stays empty and no grid
            // or tree handlers are wired.
            if (this.psControllerName == null)
            {
                return;
            }
            
            string sLangStr = "";
            sLangStr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(150);
            // Tooltips replace the word "outdoor" in the generic texts with the controller type.
            this.tsBtn_Add.ToolTipText = sLangStr.Replace("outdoor", lblType.Text);
            sLangStr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(154);
            this.tsBtn_Del.ToolTipText = sLangStr.Replace("outdoor", lblType.Text);

            // The outdoor and indoor views must exist before read_D_VRF_Controller, which names
            // nodes through getNodeName and grays them through checkAirHandUnit.
            dTbl_OutdoorTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
            dView_OutdoorTable = new DataView(dTbl_OutdoorTable);
            dTbl_IndoorTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor();
            dView_IndoorTable = new DataView(dTbl_IndoorTable);
            read_D_VRF_Controller(piControllerID);

            // check_IndoorModel receives the outdoor-indoor table with the indoor view before a
            // view is made over it; createTreeViewNode and refreshTreeViewRCGr read that view.
            dTbl_VRF_OutIn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_Outdoor_Indoor();
            DA.check_IndoorModel(dTbl_VRF_OutIn, dView_IndoorTable);
            dView_VRF_OutIn = new DataView(dTbl_VRF_OutIn);
            dTbl_OutdoorCombi = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_OutdoorMS("");
            dView_OutdoorCombi = new DataView(dTbl_OutdoorCombi);
            // All saved controller rows of every form and controller, used for the
            // cross-controller counts in countDoneController and the graying in
            // setTreeviewInVRFSystem.
            dTbl_D_VRF_Ctrl_ALL = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Controller(0, 0);
            dTbl_D_Network = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "", "");
            dView_D_Network = new DataView(dTbl_D_Network);
            dTbl_D_NwDetail = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "", "");
            dView_D_NwDetail = new DataView(dTbl_D_NwDetail);

            this.radioButton1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 4, 1);
            // Reference row 1 holds the hide-registered setting written in FormClosed; with no row
            // the button starts unchecked.
            DataView dView_D_VRF_Reference = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_D_VRF_Reference());
            dView_D_VRF_Reference.RowFilter = "RefNo = " + 1.ToString();
            int RefValue_Index = dView_D_VRF_Reference.Count == 0 ? 0 : Convert.ToInt32(dView_D_VRF_Reference[0]["RefValue"]);
            this.radioButton1.Checked = (RefValue_Index == 0) ? false : true;

            // The designer columns are replaced by columns built here, and their number depends on
            // whether the model has accessories.
            this.dataGridViewEx1.Columns.Clear();
            this.dataGridViewEx1.IsSetColor = false;
            this.dataGridViewEx1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            DataGridViewImageColumn column1 = new DataGridViewImageColumn();
            column1.Name = "Image";
            column1.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 2, 1);
            column1.DefaultCellStyle.NullValue = null;
            column1.Width = 30;
            this.dataGridViewEx1.Columns.Add(column1);
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.Name = "System Name";
            column2.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 2, 2);
            column2.ReadOnly = true;
            column2.Width = 80;
            this.dataGridViewEx1.Columns.Add(column2);
            // With accessories each instance gets a header row plus one checkbox row per
            // accessory, and multi-select lets a block be selected as one; without them there is
            // one row per instance and no checkbox column.
            if (pComboBox.Items.Count != 0)
            {
                DataGridViewCheckBoxColumn column3 = new DataGridViewCheckBoxColumn();
                column3.Name = "CB";
                column3.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 2, 3);
                column3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column3.Width = 20;
                this.dataGridViewEx1.Columns.Add(column3);
                DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
                column4.Name = "Comment";
                column4.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 2, 4);
                column4.Width = 240;
                this.dataGridViewEx1.Columns.Add(column4);
                this.dataGridViewEx1.MultiSelect = true;
            }
            else
            {
                DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
                column4.Name = "Comment";
                column4.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 2, 4);
                column4.Width = 260;
                this.dataGridViewEx1.Columns.Add(column4);
                this.dataGridViewEx1.MultiSelect = false;
                // Without accessories the rows are as tall as the column header.
                this.dataGridViewEx1.RowTemplate.Height = this.dataGridViewEx1.ColumnHeadersHeight;
                this.dataGridViewEx1.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            }

            int nComboBoxItems = this.pComboBox.Items.Count;
            // Height fits whole instance blocks: with 2 accessories a block has 3 rows and
            // piRowSetMulti is 8, so 24 rows; with 4 accessories 5 × 3 = 15 rows. Without
            // accessories 4 rows fit, with one 8.
            switch (nComboBoxItems)
            {
                case 0:
                    dataGridViewEx1.Height = dataGridViewEx1.ColumnHeadersHeight + dataGridViewEx1.RowTemplate.Height * 4 + 2;
                    break;
                case 1:
                    dataGridViewEx1.Height = dataGridViewEx1.ColumnHeadersHeight + dataGridViewEx1.RowTemplate.Height * 8 + 2;
                    break;
                default:
                    dataGridViewEx1.Height = dataGridViewEx1.ColumnHeadersHeight + dataGridViewEx1.RowTemplate.Height * (this.pComboBox.Items.Count + 1) * piRowSetMulti + 2;
                    break;
            }
            // Sorting is off because each block must stay as a header row followed by its own
            // accessory rows; SelectionChanged and getAccessory rely on that order.
            for (int i = 0; i < dataGridViewEx1.Columns.Count; i++)
            {
                this.dataGridViewEx1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // The order of these images fixes the icon numbers used across the dialog: 0 to 4 the
            // add, normal, disconnected, alarm and error icons of this controller kind, then by
            // resource name 5 to 8 group icons, 9 and 10 system, 11 and 12 outdoor, 13 and 14
            // indoor, 15 converter and 16 remote controller.
            imageList1.Images.Clear();
            imageList1.Images.Add(getImageData(piImageIconNo, 0));
            imageList1.Images.Add(getImageData(piImageIconNo, 1));
            imageList1.Images.Add(getImageData(piImageIconNo, 2));
            imageList1.Images.Add(getImageData(piImageIconNo, 3));
            imageList1.Images.Add(getImageData(piImageIconNo, 4));
            imageList1.Images.Add(Resources.ResourceGif.Group_RC_Normal_24);
            imageList1.Images.Add(Resources.ResourceGif.Group_RC_Discon_24);
            imageList1.Images.Add(Resources.ResourceGif.Group_RC_Alarm_24);
            imageList1.Images.Add(Resources.ResourceGif.Group_RC_Error_24);
            imageList1.Images.Add(Resources.ResourceGif.VRF_Normal_32);
            imageList1.Images.Add(Resources.ResourceGif.VRF_Error_32);
            imageList1.Images.Add(Resources.ResourceGif.Outdr_Normal);
            imageList1.Images.Add(Resources.ResourceGif.Outdr_Err);
            imageList1.Images.Add(Resources.ResourceGif.Indr_Normal);
            imageList1.Images.Add(Resources.ResourceGif.Indr_Err);
            imageList1.Images.Add(Resources.ResourceGif.NetworkConvertor);
            imageList1.Images.Add(Resources.ResourceGif.img_remocon);

            tsBtn_Add.Image = getImageData(piImageIconNo, 0);

            this.multiSelectTreeview1.ImageList = imageList1;
            this.multiSelectTreeview2.ImageList = imageList1;

            // Grid and tree handlers are wired only here, after the columns and images exist; the
            // designer wires the buttons, toolbar, combo box, radio button and form events, so
            // setting comboBox1.SelectedIndex below already runs refreshDisplay.
            this.dataGridViewEx1.SelectionChanged += new System.EventHandler(this.dataGridViewEx1_SelectionChanged);
            this.dataGridViewEx1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridViewEx1_CellFormatting);
            this.dataGridViewEx1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridViewEx1_CellPainting);
            this.dataGridViewEx1.CurrentCellDirtyStateChanged += new System.EventHandler(dataGridViewEx1_CurrentCellDirtyStateChanged);
            this.dataGridViewEx1.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewEx1_CellValueChanged);
            // Clipboard copy is switched off while a cell is edited and restored when the edit
            // ends.
            this.dataGridViewEx1.CellBeginEdit += delegate(object g, DataGridViewCellCancelEventArgs arg)
            {
                ((DataGridViewEx)g).ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            };
            this.dataGridViewEx1.CellEndEdit += delegate(object g, DataGridViewCellEventArgs arg)
            {
                ((DataGridViewEx)g).ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            };

            // Both trees share the drag handlers, which tell target from source by tree name; the
            // check handlers are attached only to the left tree.
            this.multiSelectTreeview1.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
            this.multiSelectTreeview1.DragEnter += new DragEventHandler(treeView_DragEnter);
            this.multiSelectTreeview1.DragOver += new DragEventHandler(treeView_DragOver);
            this.multiSelectTreeview1.DragDrop += new DragEventHandler(treeView_DragDrop);
            this.multiSelectTreeview1.BeforeCheck += new TreeViewCancelEventHandler(treeview_BeforeCheck);
            this.multiSelectTreeview1.AfterCheck += new TreeViewEventHandler(treeview_AfterCheck);

            this.multiSelectTreeview2.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
            this.multiSelectTreeview2.DragEnter += new DragEventHandler(treeView_DragEnter);
            this.multiSelectTreeview2.DragOver += new DragEventHandler(treeView_DragOver);
            this.multiSelectTreeview2.DragDrop += new DragEventHandler(treeView_DragDrop);

            // Pattern 1 hides the system selector and counts systems against piVRF_Max; patterns 2
            // to 4 select the first system, which through SelectedIndexChanged runs
            // refreshDisplay, and count outdoor and indoor units; pattern 3 also shows the RC
            // group button.
            switch (piPatternNo)
            {
                case 1:
                    this.comboBox1.SelectedIndex = -1;
                    this.comboBox1.Visible = false;
                    this.label2.Visible = false;
                    this.label3.Visible = false;
                    this.labelOutdoorMax.Visible = false;
                    this.labelOutdoor.Visible = false;
                    this.labelVrfIndr.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 3, 2);
                    this.labelIndoorMax.Text = piVRF_Max.ToString();
                    this.labelIndoor.Text = this.pDictIndoor.Count.ToString();
                    // Checkboxes in the left tree only for pattern 1 on form 1;
                    // treeview_AfterCheck ignores a tree without them.
                    this.multiSelectTreeview1.CheckBoxes = (piFormIndex == 1) ? true : false;
                    // Pattern 1 fills the unit tree here because no combo box selection will
                    // trigger a rebuild.
                    setTreeviewInVRFSystem();
                    break;
                case 2:
                case 3:
                case 4:
                    this.comboBox1.SelectedIndex = (comboBox1.Items.Count > 0) ? 0 : -1;
                    this.comboBox1.Visible = true;
                    int n1 =(piPatternNo == 2) ? 3 : 4;
                    this.label3.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 3, n1);
                    this.labelOutdoorMax.Text = piOutdoorMax.ToString();
                    this.labelOutdoor.Text = this.pDictOutdoor.Count.ToString();
                    this.labelVrfIndr.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(121, 1, 3, 5);
                    this.labelIndoorMax.Text = piIndoorMax.ToString();
                    this.labelIndoor.Text = this.pDictIndoor.Count.ToString();
                    this.multiSelectTreeview1.CheckBoxes = false;

                    if (this.piPatternNo == 3)
                    {
                        button3.Visible = true;
                    }

                    comboBox1.Focus();
                    break;
                default:
                    this.comboBox1.SelectedIndex = -1;
                    this.comboBox1.Visible = false;
                    this.label2.Visible = false;
                    this.label3.Visible = false;
                    this.labelOutdoorMax.Visible = false;
                    this.labelOutdoor.Visible = false;
                    break;
            }

            // With no saved instances, the Add button is clicked once per listed instance, so they
            // are named prefix1, prefix2 and so on and pass the same limits as user clicks;
            // otherwise each saved instance gets its grid block from its stored number, in
            // dictionary order.
            if (this.pDictCtrl.Count == 0)
            {
                if (this.piCntrllrNos > 0)
                {
                    for (int i = 0; i < piCntrllrNos; i++)
                    {
                        tsBtn_Add.PerformClick();
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, TreeNode> p in this.pDictCtrl)
                {
                    // Instance number is the key without the prefix: "TP12" with prefix "TP" gives
                    // 12.
                    int nCtrlX = int.Parse(p.Key.Remove(0, this.psControllerName.Length));
                    addControllerX(nCtrlX, 0);
                }
            }

            // Clearing and then setting the current cell moves the selection to the first block,
            // which through SelectionChanged puts that instance into the left tree.
            if (dataGridViewEx1.RowCount > 0)
            {
                dataGridViewEx1.CurrentCell = null;
                dataGridViewEx1.Focus();
                dataGridViewEx1.CurrentCell = dataGridViewEx1[0, 0];
                dataGridViewEx1.ClearSelection();
                dataGridViewEx1.Rows[0].Selected = true;
            }

            // Prunes empty branches left by the initial build before the controller count below.
            checkEmptyNode();

            // Counts instances of patterns 2 to 4 already on the selected system, so the Add limit
            // holds from the first click.
            if (this.comboBox1.Visible)
            {
                string sSelItem = this.comboBox1.SelectedItem.ToString();
                int nVRF_Index = this.pDictVRF[sSelItem];
                this.piDoneController = countDoneController(nVRF_Index, 0);

                if (piPatternNo == 3)
                {
                    // Pattern 3 regroups the shown instance's indoor units by the current RC group
                    // data before the tree is shown.
                    refreshTreeViewRCGr(nVRF_Index);
                }
            }
            // The dialog opens with every branch of the shown instance collapsed.
            this.multiSelectTreeview1.CollapseAll();
        }

        /// <summary>
        /// Returns the icon for controller kind iImageNo (row) in state iImageStatus (column 0 to
        /// 4); row 0 holds no images and a row past the end of the table returns null. The table is
        /// rebuilt on each call.
        /// </summary>
        private System.Drawing.Image getImageData(int iImageNo, int iImageStatus)
        {
            Image[,] iconTable = new Image[,]
            {
                { null, null, null, null, null },
                { Resources.ResourceGif.SysCon_Add_24, Resources.ResourceGif.SysCon_Normal_24, Resources.ResourceGif.SysCon_Discon_24, Resources.ResourceGif.SysCon_Alarm_24, Resources.ResourceGif.SysCon_Error_24 },
                { Resources.ResourceGif.SysCon_Add_24, Resources.ResourceGif.SysCon_Normal_24, Resources.ResourceGif.SysCon_Discon_24, Resources.ResourceGif.SysCon_Alarm_24, Resources.ResourceGif.SysCon_Error_24},
                { Resources.ResourceGif.TouchPanel_Add_24, Resources.ResourceGif.TouchPanel_Normal_24, Resources.ResourceGif.TouchPanel_Discon_24, Resources.ResourceGif.TouchPanel_Alarm_24, Resources.ResourceGif.TouchPanel_Error_24},
                { Resources.ResourceGif.TouchPanel_Add_24, Resources.ResourceGif.TouchPanel_Normal_24, Resources.ResourceGif.TouchPanel_Discon_24, Resources.ResourceGif.TouchPanel_Alarm_24, Resources.ResourceGif.TouchPanel_Error_24},
                { Resources.ResourceGif.Central_Add_24, Resources.ResourceGif.Central_Normal_24, Resources.ResourceGif.Central_Discon_24, Resources.ResourceGif.Central_Alarm_24, Resources.ResourceGif.Central_Erroe_24},
                { Resources.ResourceGif.Group_RC_Set_Add_24, Resources.ResourceGif.Group_RC_Set_Normal_24, Resources.ResourceGif.Group_RC_Set_Discon_24, Resources.ResourceGif.Group_RC_Set_Alarm_24, Resources.ResourceGif.Group_RC_Set_Error_24},
                { Resources.ResourceGif.Signal_Amp_Add_24, Resources.ResourceGif.Signal_Amp_Normal_24, Resources.ResourceGif.Signal_Amp_Discon_24, Resources.ResourceGif.Signal_Amp_Alarm_24, Resources.ResourceGif.Signal_Amp_Error_24},
                { Resources.ResourceGif.Modbus_Add_24, Resources.ResourceGif.Modbus_Normal_24, Resources.ResourceGif.Modbus_Discon_24, Resources.ResourceGif.Modbus_Alarm_24, Resources.ResourceGif.Modbus_Error_24},
                { Resources.ResourceGif.BACNet_Add_24, Resources.ResourceGif.BACnet_Normal_24, Resources.ResourceGif.BACnet_Discon_24, Resources.ResourceGif.BACnet_Alarm_24, Resources.ResourceGif.BACnet_Error_24},
                { Resources.ResourceGif.Central3_Add_24, Resources.ResourceGif.Central3_Normal_24, Resources.ResourceGif.Central3_Discon_24, Resources.ResourceGif.Central3_Alarm_24, Resources.ResourceGif.Central3_Error_24},
            };
            if (iImageNo >= iconTable.GetLength(0))
            {
                return null;
            }
            return iconTable[iImageNo, iImageStatus];
        }

        /// <summary>
        /// Reads the controller definition: first every pattern 2 to 4 definition into
        /// pDictCheck16, then the row for this form and ID, the model labels, the accessory list
        /// and the grid row multiplier. Returns early, leaving psControllerName null, when no row
        /// matches.
        /// </summary>
        private void read_M_VRF_Controller(int piCtrlID)
        {
            this.pDictCheck16.Clear();
            this.dView_Ctrl_Etc.RowFilter = "";
            for (int i = 0; i < this.dView_Ctrl_Etc.Count; i++)
            {
                // Keys are collected from rows of every form and must be unique, since Add is
                // used.
                if (Convert.ToInt32(this.dView_Ctrl_Etc[i]["PatternNo"]) == 2
                    || Convert.ToInt32(this.dView_Ctrl_Etc[i]["PatternNo"]) == 3
                    || Convert.ToInt32(this.dView_Ctrl_Etc[i]["PatternNo"]) == 4)
                {
                    string KeyName = this.dView_Ctrl_Etc[i]["Series"].ToString() 
                        + this.dView_Ctrl_Etc[i]["FormIndex"].ToString()
                        + this.dView_Ctrl_Etc[i]["ControllerNo"].ToString();
                    this.pDictCheck16.Add(KeyName, Convert.ToInt32(this.dView_Ctrl_Etc[i]["CntrllrID"]));
                }
            }

            // All later reads use this one matching row; when several match, only the first is
            // used.
            this.dView_Ctrl_Etc.RowFilter = "FormIndex = " + this.piFormIndex.ToString() + " AND CntrllrID = " + piCtrlID.ToString();
            if (this.dView_Ctrl_Etc.Count == 0)
            {
                return;
            }
            this.psControllerName = this.dView_Ctrl_Etc[0]["Prefix"].ToString();
            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            this.piControllerNo = Convert.ToInt32(this.dView_Ctrl_Etc[0]["ControllerNo"]);
            this.piControllerID = Convert.ToInt32(this.dView_Ctrl_Etc[0]["CntrllrID"]);
            this.piVRF_Max = Convert.IsDBNull(this.dView_Ctrl_Etc[0]["VRF_Max"]) ? 0 : Convert.ToInt32(this.dView_Ctrl_Etc[0]["VRF_Max"]);
            this.piOutdoorMax = Convert.IsDBNull(this.dView_Ctrl_Etc[0]["OutdoorMax"]) ? 0 : Convert.ToInt32(this.dView_Ctrl_Etc[0]["OutdoorMax"]);
            this.piIndoorMax = Convert.IsDBNull(this.dView_Ctrl_Etc[0]["IndoorMax"]) ? 0 : Convert.ToInt32(this.dView_Ctrl_Etc[0]["IndoorMax"]);
            this.piPatternNo = Convert.IsDBNull(this.dView_Ctrl_Etc[0]["PatternNo"]) ? 0 : Convert.ToInt32(this.dView_Ctrl_Etc[0]["PatternNo"]);
            this.piImageIconNo = Convert.IsDBNull(this.dView_Ctrl_Etc[0]["ImageIconNo"]) ? 0 : Convert.ToInt32(this.dView_Ctrl_Etc[0]["ImageIconNo"]);

            // Model-level data for this controller ID: the display name for lblModel2 and the
            // picture file name, both emptied when no row is found.
            DataView dView_MD_Controller = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_MD_Controller());
            dView_MD_Controller.RowFilter = "CntrllrID = " + this.piControllerID.ToString();
            if (dView_MD_Controller.Count == 0)
            {
                this.lblModel2.Text = "";
                this.psImageFileName = null;
            }
            else
            {
                this.lblModel2.Text = dView_MD_Controller[0]["CtrName_F"].ToString();
                this.psImageFileName = dView_MD_Controller[0]["Pict_FileName"].ToString();
            }

            // Accessories belong to the row of CntrllrID_Model: up to four IDs are read and the
            // list ends at the first 0, so a third accessory is not read when the second is empty.
            // The model row must exist, as row 0 is read without a check.
            int CntlID_Model = Convert.ToInt32(this.dView_Ctrl_Etc[0]["CntrllrID_Model"]);
            dView_MD_Controller.RowFilter = "CntrllrID = " + CntlID_Model.ToString();
            this.pComboBox.Items.Clear();
            int[] accessoryIDs = new int[4];
            accessoryIDs[0] = Convert.IsDBNull(dView_MD_Controller[0]["AccessoryID"]) ? 0 : Convert.ToInt32(dView_MD_Controller[0]["AccessoryID"]);
            accessoryIDs[1] = Convert.IsDBNull(dView_MD_Controller[0]["AccessoryID2"]) ? 0 : Convert.ToInt32(dView_MD_Controller[0]["AccessoryID2"]);
            accessoryIDs[2] = Convert.IsDBNull(dView_MD_Controller[0]["AccessoryID3"]) ? 0 : Convert.ToInt32(dView_MD_Controller[0]["AccessoryID3"]);
            accessoryIDs[3] = Convert.IsDBNull(dView_MD_Controller[0]["AccessoryID4"]) ? 0 : Convert.ToInt32(dView_MD_Controller[0]["AccessoryID4"]);
            for (int i = 0; i < accessoryIDs.GetLength(0); i++)
            {
                if (accessoryIDs[i] == 0)
                {
                    break;
                }
                // Each accessory's own row supplies the name shown in the grid and the key into
                // pDictComboBox.
                dView_MD_Controller.RowFilter = "CntrllrID = " + accessoryIDs[i].ToString();
                this.pComboBox.Items.Add(dView_MD_Controller[0]["CtrName_F"].ToString());
                pDictComboBox.Add(dView_MD_Controller[0]["CtrName_F"].ToString(), accessoryIDs[i]);
            }
            // Pattern 3 replaces the accessory list with four fixed group names, all mapped to the
            // model ID; they become the group nodes of the left tree and the checkbox rows of each
            // block.
            if (this.piPatternNo == 3)
            {
                lblModel2.Visible = true;
                this.pComboBox.Items.Clear();
                for (int i = 0; i < 4; i++)
                {
                    string CtrlName = "Group Remote Controller" + (i + 1).ToString();
                    this.pComboBox.Items.Add(CtrlName);
                    pDictComboBox.Add(CtrlName, CntlID_Model);
                }
            }

            dView_MD_Controller.RowFilter = "CntrllrID = " + this.piControllerID.ToString();
            // The instance count comes from this controller's own row, filtered again because the
            // accessory lookups changed the filter.
            this.piCntrllrNos = Convert.ToInt32(dView_MD_Controller[0]["CntrllrNos"]);

            int nAccessories = this.pComboBox.Items.Count;
            // Blocks per grid height: 1 or 2 accessories give 8, 3 give 4, 4 give 3, otherwise 2;
            // Load sizes a grid without accessories by its own case.
            switch (nAccessories)
            {
                case 1:
                    piRowSetMulti = 8;
                    break;
                case 2:
                    piRowSetMulti = 8;
                    break;
                case 3:
                    piRowSetMulti = 4;
                    break;
                case 4:
                    piRowSetMulti = 3;
                    break;
                default:
                    piRowSetMulti = 2;
                    break;
            }
        }

        /// <summary>
        /// Turns the saved rows of this controller into one root TreeNode per instance in
        /// pDictCtrl. For each level a node is created only when its index differs from the
        /// previous row's, so rows of one branch must be adjacent. Example for pattern 2: rows
        /// (outdoor Tag 5, indoor 1) and (outdoor Tag 5, indoor 2) give one outdoor node with two
        /// indoor children.
        /// </summary>
        private void read_D_VRF_Controller(int piCtrlID)
        {
            TreeNode tnSys = null;
            TreeNode tnLevel1 = null;
            TreeNode tnLevel2 = null;
            TreeNode tnLevel3 = null;
            TreeNode tnLevel4 = null;

            // Trackers start at -1 so the first row always opens new nodes; index 0 is a valid
            // value at every level.
            int nPrevLevel1Index = -1;
            int nPrevLevel2Index = -1;
            int nPrevLevel3Index = -1;
            int nPrevLevel4Index = -1;
            int nLevel1Index = 0;
            int nLevel2Index = 0;
            int nLevel3Index = 0;
            int nLevel4Index = 0;
            string sLevel1Name = "";
            string sLevel2Name = "";
            string sLevel3Name = "";
            string sLevel4Name = "";
            int nLevel1Image = 0;
            int nLevel2Image = 0;
            int nLevel3Image = 0;
            int nLevel4Image = 0;

            DataView dView_DVRF = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Controller(this.piFormIndex, piCtrlID));
            for (int i = 0; i < dView_DVRF.Count; i++)
            {
                string controllerName = this.psControllerName + dView_DVRF[i]["ControllerX"].ToString();
                if (pDictCtrl.ContainsKey(controllerName))
                {
                    tnSys = this.pDictCtrl[controllerName];
                    // A group saved without units comes first with VRF_Index 0; the instance is
                    // bound to the system of its first row that has one.
                    if (Convert.ToInt32(tnSys.Tag) == 0)
                    {
                        tnSys.Tag = Convert.ToInt32(dView_DVRF[i]["VRF_Index"]);
                    }
                }
                else
                {
                    // A new instance resets the trackers so its first row opens fresh branches
                    // even if the last instance ended on the same indices.
                    nPrevLevel1Index = -1;
                    nPrevLevel2Index = -1;
                    nPrevLevel3Index = -1;
                    nPrevLevel4Index = -1;
                    string sComment = "";

                    // The saved comment is shown in parentheses in the node text; getComment
                    // parses it back out when saving.
                    if (dView_DVRF[i]["Comment"].ToString().Trim() != string.Empty)
                    {
                        sComment = " (" + dView_DVRF[i]["Comment"].ToString() + ")";
                    }
                    tnSys = new TreeNode();
                    tnSys.Name = controllerName;
                    tnSys.Text = controllerName + sComment;
                    // Icon 3 marks an instance without units; the first child added switches it to
                    // icon 1.
                    tnSys.SelectedImageIndex = tnSys.ImageIndex = 3;
                    tnSys.Tag = Convert.ToInt32(dView_DVRF[i]["VRF_Index"]);
                    tnSys.Checked = true;

                    this.pDictCtrl.Add(controllerName, tnSys);
                    this.pDictAcce.Add(controllerName, dView_DVRF[i]["Accessory"].ToString());
                    // A placeholder row (VRF_Index 0) only creates the instance and its accessory
                    // flags.
                    if (Convert.ToInt32(tnSys.Tag) == 0)
                    {
                        continue;
                    }
                }
                // Level1Index 0 means the unit is directly under the system; nonzero means a
                // converter branch (icon 15), which adds a level between the converter and the
                // indoor units.
                int nRowLevel1Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]);

                switch (piPatternNo)
                {
                    case 1://SystemController
                        nLevel1Index = Convert.ToInt32(dView_DVRF[i]["VRF_Index"]);
                        sLevel1Name = dView_DVRF[i]["VRF_Name"].ToString();
                        nLevel1Image = 9;
                        // Packs Level1Index and OutdoorIndex with piOutdNC, e.g. 2 and 5 give
                        // 2005, the same Tag scheme createTreeViewNode uses, so dragged and loaded
                        // nodes compare equal.
                        nLevel2Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]) * piOutdNC + Convert.ToInt32(dView_DVRF[i]["OutdoorIndex"]);
                        sLevel2Name = getNodeName(dView_DVRF, i, 1);
                        nLevel2Image = nRowLevel1Index == 0 ? 11 : 15;
                        nLevel3Index = Convert.ToInt32(dView_DVRF[i]["Level2Index"]);
                        sLevel3Name = getNodeName(dView_DVRF, i, 2);
                        nLevel3Image = nRowLevel1Index == 0 ? 13 : 11;
                        nLevel4Index = Convert.ToInt32(dView_DVRF[i]["Level3Index"]);
                        // Without a third index the name stays empty and the empty-name test below
                        // ends the row at level 3.
                        sLevel4Name = nLevel4Index == 0 ? "" : getNodeName(dView_DVRF, i, 3);
                        nLevel4Image = 13;
                        break;
                    case 2://TouchPanel & BACnet
                    case 4://Signal Ampli
                        if (nRowLevel1Index == 0)
                        {
                            nLevel1Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]) * piOutdNC + Convert.ToInt32(dView_DVRF[i]["OutdoorIndex"]);
                            sLevel1Name = getNodeName(dView_DVRF, i, 1);
                            nLevel1Image = 11;
                            nLevel2Index = Convert.ToInt32(dView_DVRF[i]["Level2Index"]);
                            sLevel2Name = getNodeName(dView_DVRF, i, 2);
                            nLevel2Image = 13;
                            nLevel3Index = 0;
                            sLevel3Name = "";
                        }
                        else
                        {
                            nLevel1Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]) * piOutdNC + Convert.ToInt32(dView_DVRF[i]["OutdoorIndex"]);
                            sLevel1Name = getNodeName(dView_DVRF, i, 1);
                            nLevel1Image = 15;
                            nLevel2Index = Convert.ToInt32(dView_DVRF[i]["Level2Index"]);
                            sLevel2Name = getNodeName(dView_DVRF, i, 2);
                            nLevel2Image = 11;
                            nLevel3Index = Convert.ToInt32(dView_DVRF[i]["Level3Index"]);
                            sLevel3Name = getNodeName(dView_DVRF, i, 3);
                            nLevel3Image = 13;
                        }
                        break;
                    case 3://Group RC
                        nLevel1Index = Convert.ToInt32(dView_DVRF[i]["CtrlX_Sub"]);    //Note: Accessory.No is here
                        // A row without a group number adds nothing below the instance and keeps
                        // its empty icon.
                        if (nLevel1Index == 0)
                        {
                            tnSys.SelectedImageIndex = tnSys.ImageIndex = 3;
                            continue;
                        }
                        // Group number n names the node after item n-1 of pComboBox, so saved
                        // numbers run from 1 to the item count.
                        sLevel1Name = this.pComboBox.Items[nLevel1Index - 1].ToString();
                        nLevel1Image = 1;
                        if (nRowLevel1Index == 0)
                        {
                            nLevel2Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]) * piOutdNC + Convert.ToInt32(dView_DVRF[i]["OutdoorIndex"]);
                            if (nLevel2Index == 0)
                            {
                                continue;
                            }
                            sLevel2Name = getNodeName(dView_DVRF, i, 1);
                            nLevel2Image = 11;
                            nLevel3Index = Convert.ToInt32(dView_DVRF[i]["Level2Index"]);
                            // Resetting the tracker makes each RC Gr.0 row open its own group
                            // node, even when consecutive rows share index 0.
                            if (nLevel3Index == 0)
                            {
                                nPrevLevel3Index = -1;
                            }
                            sLevel3Name = getNodeName(dView_DVRF, i, 2);
                            nLevel3Image = 16;
                            nLevel4Index = Convert.ToInt32(dView_DVRF[i]["Level3Index"]);
                            sLevel4Name = nLevel4Index == 0 ? "" : getNodeName(dView_DVRF, i, 3);
                            nLevel4Image = 13;
                        }
                        else
                        {
                            nLevel2Index = Convert.ToInt32(dView_DVRF[i]["Level1Index"]) * piOutdNC + Convert.ToInt32(dView_DVRF[i]["OutdoorIndex"]);
                            if (nLevel2Index == 0)
                            {
                                continue;
                            }
                            sLevel2Name = getNodeName(dView_DVRF, i, 1);
                            nLevel2Image = 15;
                            nLevel3Index = Convert.ToInt32(dView_DVRF[i]["Level2Index"]);
                            if (nLevel3Index == 0)
                            {
                                continue;
                            }
                            sLevel3Name = getNodeName(dView_DVRF, i, 2);
                            nLevel3Image = 11;
                            nLevel4Index = Convert.ToInt32(dView_DVRF[i]["Level3Index"]);
                            sLevel4Name = nLevel4Index == 0 ? "" : getNodeName(dView_DVRF, i, 3);
                            nLevel4Image = 13;
                        }
                        break;
                }
                // Level 1: a new node when the index changes; otherwise a checked row can only
                // turn an unchecked node on, never off.
                if (nLevel1Index != nPrevLevel1Index)
                {
                    tnLevel1 = new TreeNode();
                    tnLevel1.Name = tnLevel1.Text = sLevel1Name;
                    tnLevel1.SelectedImageIndex = tnLevel1.ImageIndex = nLevel1Image;
                    tnLevel1.Tag = nLevel1Index;
                    tnLevel1.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    tnSys.Nodes.Add(tnLevel1);

                    // The instance now has units and shows icon 1.
                    tnSys.SelectedImageIndex = tnSys.ImageIndex = 1;
                    nPrevLevel1Index = nLevel1Index;
                    nPrevLevel2Index = -1;
                    nPrevLevel3Index = -1;
                    nPrevLevel4Index = -1;
                }
                else
                {
                    if ((tnLevel1 != null) && !tnLevel1.Checked)
                    {
                        tnLevel1.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    }
                }

                if (nLevel2Index != nPrevLevel2Index)
                {
                    // Index 0 with an empty name means the row ends above this level.
                    if (nLevel2Index == 0 && sLevel2Name == "")
                    {
                        continue;
                    }
                    tnLevel2 = new TreeNode();
                    tnLevel2.Name = tnLevel2.Text = sLevel2Name;
                    tnLevel2.SelectedImageIndex = tnLevel2.ImageIndex = nLevel2Image;
                    tnLevel2.Tag = nLevel2Index;
                    tnLevel2.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    // Plain outdoor nodes are grayed when checkAirHandUnit reports only air
                    // handling units for that outdoor index.
                    if (nLevel2Image == 11)
                    {
                        tnLevel2.ForeColor = checkAirHandUnit(dView_DVRF[i]["Series"].ToString(), nLevel2Index, 0) ? Color.LightGray : Color.Black;
                    }
                    tnLevel1.Nodes.Add(tnLevel2);

                    nPrevLevel2Index = nLevel2Index;
                    nPrevLevel3Index = -1;
                    nPrevLevel4Index = -1;
                }
                else
                {
                    if ((tnLevel2 != null) && !tnLevel2.Checked)
                    {
                        tnLevel2.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    }
                }

                if (nLevel3Index != nPrevLevel3Index)
                {
                    if (nLevel3Index == 0 && sLevel3Name == "")
                    {
                        continue;
                    }
                    tnLevel3 = new TreeNode();
                    tnLevel3.Name = tnLevel3.Text = sLevel3Name;
                    tnLevel3.SelectedImageIndex = tnLevel3.ImageIndex = nLevel3Image;
                    tnLevel3.Tag = nLevel3Index;
                    if (nLevel3Image == 13)
                    {
                        tnLevel3.ForeColor = checkAirHandUnit(dView_DVRF[i]["Series"].ToString(), nLevel2Index, nLevel3Index) ? Color.LightGray : Color.Black;
                    }
                    // RC group nodes carry a text Tag "unit-group-indoor", such as "5-2-7", which
                    // checkNodeRCGr, refreshTreeViewRCGr and makeRowDataGroup split on '-'.
                    if (nLevel3Image == 16)
                    {
                        tnLevel3.Tag = nLevel2Index.ToString() + "-" + nLevel3Index.ToString() + "-" + nLevel4Index.ToString();
                    }
                    tnLevel3.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    // An unchecked child clears the parent's check mark, so a parent stays checked
                    // only while every child read so far is checked.
                    if (!tnLevel3.Checked)
                    {
                        tnLevel2.Checked = false;
                    }
                    tnLevel2.Nodes.Add(tnLevel3);

                    nPrevLevel3Index = nLevel3Index;
                    nPrevLevel4Index = -1;
                }

                if (nLevel4Index != nPrevLevel4Index)
                {
                    if (nLevel4Index == 0 && sLevel4Name == "")
                    {
                        continue;
                    }
                    tnLevel4 = new TreeNode();
                    tnLevel4.Name = tnLevel4.Text = sLevel4Name;
                    tnLevel4.SelectedImageIndex = tnLevel4.ImageIndex = nLevel4Image;
                    tnLevel4.Tag = nLevel4Index;
                    tnLevel4.Checked = Convert.ToInt32(dView_DVRF[i]["IsCheck"]) == 1 ? true : false;
                    if (!tnLevel4.Checked)
                    {
                        tnLevel3.Checked = false;
                    }
                    tnLevel3.Nodes.Add(tnLevel4);

                    nPrevLevel4Index = nLevel4Index;
                }
            }
        }

        /// <summary>
        /// Builds the display name of one level for a saved row. Direct units (Level1Index 0) are
        /// looked up in the outdoor and indoor tables by index and series; converter rows, and
        /// level 2 of pattern 3, use the name stored in the row. Returns an empty string when
        /// nothing matches and leaves the shared outdoor or indoor view filtered.
        /// </summary>
        private string getNodeName(DataView pdView, int piRow, int piLevel)
        {
            string sNodeName = "";
            string sSeries = pdView[piRow]["Series"].ToString();
            int nOutdrIndex = Convert.ToInt32(pdView[piRow]["OutdoorIndex"]);
            int nLevel1Index = Convert.ToInt32(pdView[piRow]["Level1Index"]);
            int nLevel2Index = Convert.ToInt32(pdView[piRow]["Level2Index"]);
            int nLevel3Index = Convert.ToInt32(pdView[piRow]["Level3Index"]);

            if (nLevel1Index == 0)
            {
                switch (piLevel)
                {
                    case 1://Outdoor
                        dView_OutdoorTable.RowFilter = "Outdr_Index = " + nOutdrIndex.ToString()
                            + " AND Series = '" + sSeries + "'";
                        if (dView_OutdoorTable.Count > 0)
                        {
                            // Name is series, unit name and model joined by spaces; the save
                            // methods take the first word back as the series.
                            sNodeName = sSeries + " " + dView_OutdoorTable[0]["Outdr_UName"].ToString() + " " + dView_OutdoorTable[0]["OutDR_Name"].ToString();
                        }
                        break;
                    case 2://Indoor
                        if (piPatternNo != 3)
                        {
                            dView_IndoorTable.RowFilter = "INDR_Index = " + nLevel2Index.ToString()
                                + " AND Series = '" + sSeries + "'";
                            if (dView_IndoorTable.Count > 0)
                            {
                                // Air handling units show their CUnt_Model instead of the indoor
                                // name.
                                string sName = DA.IsAirHandlingUnit(dView_IndoorTable[0]) == true ? dView_IndoorTable[0]["CUnt_Model"].ToString() : dView_IndoorTable[0]["INDR_Name"].ToString();
                                sNodeName = dView_IndoorTable[0]["INDR_UName"].ToString() + " " + sName;
                            }
                        }
                        else
                        {
                            sNodeName = pdView[piRow]["Level2Name"].ToString();
                        }
                        break;
                    case 3://Indoor
                        dView_IndoorTable.RowFilter = "INDR_Index = " + nLevel3Index.ToString()
                            + " AND Series = '" + sSeries + "'";
                        if (dView_IndoorTable.Count > 0)
                        {
                            string sName = DA.IsAirHandlingUnit(dView_IndoorTable[0]) == true ? dView_IndoorTable[0]["CUnt_Model"].ToString() : dView_IndoorTable[0]["INDR_Name"].ToString();
                            sNodeName = dView_IndoorTable[0]["INDR_UName"].ToString() + " " + sName;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (piLevel)
                {
                    case 1://Outdoor
                        sNodeName = pdView[piRow]["Level1Name"].ToString();
                        break;
                    case 2://Indoor
                        sNodeName = pdView[piRow]["Level2Name"].ToString();
                        break;
                    case 3://Indoor
                        sNodeName = pdView[piRow]["Level3Name"].ToString();
                        break;
                    default:
                        break;
                }
            }
            return sNodeName;
        }

        /// <summary>
        /// Counts instances of patterns 2 to 4 bound to a system from all saved rows. A row counts
        /// when its ControllerID is in pDictCheck16 and its ControllerNo or ControllerX differs
        /// from the previously counted row; iExceptFlag 1 skips this controller's rows so the
        /// caller can add its unsaved instances. Example: rows (No 2, X 1), (No 2, X 1), (No 2, X
        /// 2) count 2.
        /// </summary>
        private int countDoneController(int iVRF_Index, int iExceptFlag)
        {
            DataView dView_control = new DataView(this.dTbl_D_VRF_Ctrl_ALL);
            dView_control.RowFilter = "VRF_Index = " + iVRF_Index.ToString();
            int nControllers = 0;
            int nID = 0;
            int nPrevNo = 0;
            int nPrevX = 0;
            for (int i = 0; i < dView_control.Count; i++)
            {
                nID = Convert.ToInt32(dView_control[i]["ControllerID"]);
                if (pDictCheck16.ContainsValue(nID))
                {
                    if (((iExceptFlag == 1) && (nID != this.piControllerID)) || (iExceptFlag == 0))
                    {
                        if (nID != Convert.ToInt32(dView_control[i]["ControllerID"]) ||
                            nPrevNo != Convert.ToInt32(dView_control[i]["ControllerNo"]) ||
                            nPrevX != Convert.ToInt32(dView_control[i]["ControllerX"]))
                        {
                            nID = Convert.ToInt32(dView_control[i]["ControllerNo"]);
                            nPrevNo = Convert.ToInt32(dView_control[i]["ControllerNo"]);
                            nPrevX = Convert.ToInt32(dView_control[i]["ControllerX"]);
                            nControllers++;
                        }
                    }
                }
            }

            // A system whose Lon column is nonzero counts as one more controller.
            DataView dView_F = new DataView(this.dTbl_VRF);
            dView_F.RowFilter = "VRF_Index = " + iVRF_Index.ToString();
            if (dView_F.Count > 0 && Convert.ToInt32(dView_F[0]["Lon"]) != 0)
            {
                nControllers++;
            }
            return nControllers;
        }

        //---------------------------------------------------------------------
        //  CONTROL EVENT
        //---------------------------------------------------------------------
        private void tsBtn_Click(object sender, EventArgs e)
        {
            ToolStripButton butCtrl = (ToolStripButton)sender;
            if (butCtrl.Name == "tsBtn_Add")
            {
                // Patterns other than 1 allow at most 16 instances per system across all
                // controllers of patterns 2 to 4, counted from saved rows.
                if (piPatternNo != 1 && piDoneController >= 16)
                {
                    string sWarn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 4);
                    int nMax = 16;
                    string sMsg = string.Format(sWarn, nMax.ToString());
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, sMsg);
                    return;
                }

                if ((piPatternNo == 2) || (piPatternNo == 4))
                {
                    // Patterns 2 and 4 allow piVRF_Max instances per listed system: with a limit
                    // of 2 and 3 systems, the seventh Add is refused.
                    if (this.pDictCtrl.Count + 1 > (this.piVRF_Max * this.comboBox1.Items.Count))
                    {
                        string sMsg = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 1, 11), piVRF_Max.ToString());
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, sMsg);
                        return;
                    }
                }
                // The shown node is first written back under its name, since refreshTreeViewRCGr
                // may have replaced it with a new node object.
                multiSelectTreeview1.Focus();
                if (this.multiSelectTreeview1.Nodes.Count > 0)
                {
                    TreeNode nodeCtrl = this.multiSelectTreeview1.Nodes[0];
                    this.pDictCtrl[nodeCtrl.Name] = nodeCtrl;
                }

                // The new number is one more than the number of the last header row in the grid,
                // not the highest: rows TP1, TP5, TP3 give TP4.
                int nLastNo = 0;
                this.piSelectedRows = 0;
                this.dataGridViewEx1.ClearSelection();
                for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
                {
                    if (dataGridViewEx1[1, i].Value != null)
                    {
                        string str = dataGridViewEx1[1, i].Value.ToString();
                        // Header rows are recognized by the prefix; accessory rows have no name in
                        // column 1.
                        if (str.Substring(0, this.psControllerName.Length) == this.psControllerName)
                        {
                            str = str.Remove(0, this.psControllerName.Length);
                            nLastNo = int.Parse(str);
                        }
                    }
                }
                string sCtrlName = this.psControllerName + (nLastNo + 1).ToString();
                this.multiSelectTreeview1.Nodes.Clear();

                TreeNode tnSys = new TreeNode();
                tnSys.Name = tnSys.Text = sCtrlName;
                tnSys.SelectedImageIndex = tnSys.ImageIndex = 3;
                // Tag 0: the new instance is not bound to any system until units are dropped on
                // it.
                tnSys.Tag = 0;
                tnSys.Checked = true;

                // An existing entry with the same name is replaced together with its accessory
                // flags.
                if (this.pDictCtrl.ContainsKey(sCtrlName))
                {
                    this.pDictCtrl.Remove(sCtrlName);
                    this.pDictAcce.Remove(sCtrlName);
                }
                this.pDictCtrl.Add(sCtrlName, tnSys);
                this.pDictAcce.Add(sCtrlName, "");

                this.multiSelectTreeview1.Nodes.Add(tnSys);

                // iFlag 1 marks the block as new, which for pattern 3 checks every group box.
                addControllerX(nLastNo + 1, 1);
                connectSystemController(nLastNo + 1);
                refreshDisplay(false);
            }
            if (butCtrl.Name == "tsBtn_Del")
            {
                if (piSelectedRows < 1)
                {
                    return;
                }

                if (this.radioButton1.Checked)
                {
                    multiSelectTreeview1.Focus();
                    if (this.multiSelectTreeview1.Nodes.Count > 0)
                    {
                        TreeNode nodeCtrl = this.multiSelectTreeview1.Nodes[0];
                        for (int i = 0; i < nodeCtrl.GetNodeCount(false); i++)
                        {
                            TreeNode child = nodeCtrl.Nodes[i];
                            // Patterns 1, 2 and 4 return the first-level branches of the instance;
                            // pattern 3 returns what sits under each group node.
                            switch (piPatternNo)
                            {
                                case 1:
                                case 2:
                                case 4:
                                    multiSelectTreeview2.Nodes.Add((TreeNode)child.Clone());
                                    break;
                                case 3:
                                    for (int j = 0; j < child.GetNodeCount(false); j++)
                                    {
                                        TreeNode gChild = child.Nodes[j];
                                        multiSelectTreeview2.Nodes.Add((TreeNode)gChild.Clone());
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                // Remembers the first removed row index so the block that moves up into that
                // position gets selected.
                int nSelIndex = 0;
                foreach (DataGridViewRow item in this.dataGridViewEx1.SelectedRows)
                {
                    if (!item.IsNewRow)
                    {
                        if (nSelIndex == 0)
                        {
                            nSelIndex = item.Index;
                        }
                        this.dataGridViewEx1.Rows.Remove(item);
                        if (item.Cells[1].Value != null)
                        {
                            string sCtrlName = item.Cells[1].Value.ToString();
                            if (pDictCtrl.ContainsKey(sCtrlName))
                            {
                                pDictCtrl.Remove(sCtrlName);
                                pDictAcce.Remove(sCtrlName);
                            }
                        }
                    }
                }
                // Selects the row now at the first removed position, if any row is left there.
                if (this.dataGridViewEx1.Rows.Count > nSelIndex)
                {
                    this.dataGridViewEx1.Rows[nSelIndex].Selected = true;
                    this.dataGridViewEx1.FirstDisplayedScrollingRowIndex = nSelIndex;
                }
                refreshDisplay(false);
            }
        }

        /// <summary>
        /// Appends one instance block to the grid: a header row with the name and, per accessory, a
        /// row with checkbox and accessory name. The instance must already be in pDictCtrl and
        /// pDictAcce. Then sets the header icon and comment, selects and scrolls to the block and
        /// sets piSelectedRows to its size.
        /// </summary>
        private void addControllerX(int iCtrlX, int iFlag)
        {
            string sCtrlName = this.psControllerName + iCtrlX.ToString();
            string sAcceName = "";
            int nAcceNos = 0;

            if (this.pComboBox.Items.Count != 0)
            {
                DataGridViewCheckBoxColumn c2 = new DataGridViewCheckBoxColumn();
                dataGridViewEx1.Rows.Add(new object[] { null, sCtrlName, c2, null });
                // The header row's checkbox cell is read-only, which CellPainting uses to hide it.
                dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].ReadOnly = true;
                dataGridViewEx1.Rows[dataGridViewEx1.RowCount - 1].Selected = true;

                // Flags are matched by position: for "1,0" the first accessory is checked and the
                // second not; missing positions count as unchecked.
                string[] sAcce = this.pDictAcce[sCtrlName].Split(',');
                for (int i = 0; i < this.pComboBox.Items.Count; i++)
                {
                    DataGridViewCheckBoxColumn c3 = new DataGridViewCheckBoxColumn();
                    sAcceName = pComboBox.Items[i].ToString();
                    dataGridViewEx1.Rows.Add(new object[] { null, null, c3, sAcceName });
                    if (piPatternNo != 3)
                    {
                        if (sAcce.GetLength(0) > i)
                        {
                            if (sAcce[i] != null && sAcce[i] == "1")
                            {
                                dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 1;
                            }
                            else
                            {
                                dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 0;
                            }
                        }
                        else
                        {
                            dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 0;
                        }
                    }
                    else
                    {
                        // Pattern 3 restores the saved group flags on load (iFlag 0) but checks
                        // every group for a new instance.
                        if (iFlag == 0)
                        {
                            if (sAcce[i] != null && sAcce[i] == "1")
                            {
                                dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 1;
                            }
                            else
                            {
                                dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 0;
                            }
                        }
                        else
                        {
                            dataGridViewEx1[2, dataGridViewEx1.RowCount - 1].Value = 1;
                        }
                    }
                    dataGridViewEx1[3, dataGridViewEx1.RowCount - 1].ReadOnly = true;
                    dataGridViewEx1.Rows[dataGridViewEx1.RowCount - 1].Selected = true;

                    nAcceNos++;
                }
            }
            else
            {
                dataGridViewEx1.Rows.Add(new object[] { null, sCtrlName, null, });
                dataGridViewEx1.Rows[dataGridViewEx1.RowCount - 1].Selected = true;
            }

            // First row of the block: with 2 accessories and 10 rows, row 7.
            int nStartRow = dataGridViewEx1.RowCount - nAcceNos - 1;

            int nImge = this.pDictCtrl[sCtrlName].ImageIndex;
            this.dataGridViewEx1[0, nStartRow].Value = this.imageList1.Images[nImge];
            int nCol = dataGridViewEx1.Columns["Comment"].Index;
            this.dataGridViewEx1[nCol, nStartRow].Value = getComment(this.pDictCtrl[sCtrlName].Text);
            this.dataGridViewEx1.Focus();
            this.dataGridViewEx1.CurrentCell = this.dataGridViewEx1[0, nStartRow];

            for (int i = 0; i < nAcceNos + 1; i++)
            {
                this.dataGridViewEx1.Rows[nStartRow + i].Selected = true;
            }
            this.dataGridViewEx1.FirstDisplayedScrollingRowIndex = nStartRow;
            this.piSelectedRows = nAcceNos + 1;
        }

        /// <summary>
        /// For form 1, pattern 1 and instance 1 only: when the unit tree holds exactly one system,
        /// it is attached to the new instance at once, checked throughout and, with hide-registered
        /// on, removed from the unit tree.
        /// </summary>
        private void connectSystemController(int iCtrlX)
        {
            if (this.piFormIndex != 1)
            {
                return;
            }
            if (this.piPatternNo != 1)
            {
                return;
            }
            if (iCtrlX != 1)
            {
                return;
            }
            if (this.multiSelectTreeview2.GetNodeCount(false) != 1)
            {
                return;
            }

            TreeNode tnTop = this.multiSelectTreeview1.TopNode;
            TreeNode tnSys = this.multiSelectTreeview2.TopNode;
            tnTop.Nodes.Add((TreeNode)tnSys.Clone());
            tnTop.Checked = true;
            tnTop.Nodes[0].Checked = true;
            foreach (TreeNode tNode in tnTop.Nodes)
            {
                CheckAllChildNodes(tNode, true);
            }
            tnTop.Expand();
            if (radioButton1.Checked)
            {
                multiSelectTreeview2.Nodes.Clear();
            }
        }

        /// <summary>
        /// Keeps the selection on whole blocks and swaps the shown instance. The current row is
        /// rounded down to its block start: with 3 rows per block, row 7 gives 6. A cleared current
        /// cell empties the left tree.
        /// </summary>
        private void dataGridViewEx1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.piSelectedRows < 1)
            {
                return;
            }
            if (this.dataGridViewEx1.CurrentCell == null)
            {
                this.multiSelectTreeview1.Nodes.Clear();
                return;
            }

            int nCurRow = this.dataGridViewEx1.CurrentCell.RowIndex / piSelectedRows * piSelectedRows;

            // Stops when the rounded row is not a header row.
            if (this.dataGridViewEx1[1, nCurRow].Value == null)
            {
                return;
            }

            for (int i = 0; i < piSelectedRows; i++)
            {
                // Stops if the block would run past the end of the grid.
                if (this.dataGridViewEx1.RowCount - 1 < nCurRow + i)
                {
                    return;
                }
                this.dataGridViewEx1.Rows[nCurRow + i].Selected = true;
            }

            // The same instance is already shown, so nothing is rebuilt.
            if (multiSelectTreeview1.Nodes.Count > 0)
            {
                if (multiSelectTreeview1.Nodes[0].Name == dataGridViewEx1[1, nCurRow].Value.ToString())
                {
                    return;
                }
            }

            string sCtrlName = this.dataGridViewEx1[1, nCurRow].Value.ToString();
            multiSelectTreeview1.Nodes.Clear();
            // The dictionary node itself is added, not a copy, so edits in the tree change
            // pDictCtrl directly.
            multiSelectTreeview1.Nodes.Add(this.pDictCtrl[sCtrlName]);

            int nComment = dataGridViewEx1.Columns["Comment"].Index;
            displayCtrlComment(nComment, nCurRow);

            refreshDisplay(true);
        }

        private void dataGridViewEx1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.CellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            }
        }

        /// <summary>
        /// Paints only the background of read-only cells in column 2, so header rows show no
        /// checkbox.
        /// </summary>
        private void dataGridViewEx1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 2) &&
            ((DataGridView)sender)[2, e.RowIndex].ReadOnly)
            {
                e.PaintBackground(e.CellBounds, true); // Cells Paint Background Only
                e.Handled = true;
            }
        }

        /// <summary>
        /// For pattern 3 group boxes, commits the edit as soon as the box is clicked so
        /// CellValueChanged runs at once instead of when the cell is left.
        /// </summary>
        private void dataGridViewEx1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.pComboBox.Items.Count == 0)
            {
                return;
            }
            if (piPatternNo != 3)
            {
                return;
            }

            if ((this.dataGridViewEx1.CurrentCellAddress.X == 2) && this.dataGridViewEx1.IsCurrentCellDirty)
            {
                dataGridViewEx1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Comments are cut to 20 characters; the assignment raises this handler again, which then
        /// finds the text short enough. The node text then becomes "name (comment)".
        /// </summary>
        private void dataGridViewEx1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridViewEx1.Columns[e.ColumnIndex].Name == "Comment")
            {
                if (this.dataGridViewEx1[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    string value = this.dataGridViewEx1[e.ColumnIndex, e.RowIndex].Value.ToString();
                    if (value.Length > 20)
                    {
                        this.dataGridViewEx1[e.ColumnIndex, e.RowIndex].Value = value.Substring(0, 20);
                    }
                }
                this.displayCtrlComment(e.ColumnIndex, e.RowIndex);
            }
            if (this.pComboBox.Items.Count == 0)
            {
                return;
            }
            if (piPatternNo != 3)
            {
                return;
            }

            // Pattern 3 group box: the row's group name has position n in pComboBox and the header
            // row is n+1 rows above, so position 1 at row 5 gives header row 3.
            if (e.ColumnIndex == 2)
            {
                string sVRF_Name = this.dataGridViewEx1[e.ColumnIndex + 1, e.RowIndex].Value.ToString();
                int nVRF_Index = this.pComboBox.Items.IndexOf(sVRF_Name);
                string sCtrlName = this.dataGridViewEx1[1, e.RowIndex - nVRF_Index - 1].Value.ToString();
                int nNewValue = Convert.ToInt32(this.dataGridViewEx1[e.ColumnIndex, e.RowIndex].Value);
                if (this.pDictCtrl.ContainsKey(sCtrlName))
                {
                    TreeNode nodeCtrl = this.pDictCtrl[sCtrlName];
                    // bExist stays true unless a child of this name turns up while checking, so a
                    // group node is added only when none exists. Unchecking removes the group and,
                    // with hide-registered on, returns its contents to the unit tree.
                    bool bExist = true;
                    for (int i = 0; i < nodeCtrl.GetNodeCount(false); i++)
                    {
                        TreeNode child = nodeCtrl.Nodes[i];
                        if (child.Name == sVRF_Name)
                        {
                            if (nNewValue == 0)
                            {
                                if (radioButton1.Checked)
                                {
                                    for (int j = 0; j < child.GetNodeCount(false); j++)
                                    {
                                        TreeNode gChild = child.Nodes[j];
                                        multiSelectTreeview2.Nodes.Add((TreeNode)gChild.Clone());
                                    }
                                }
                                child.Remove();
                            }
                            else
                            {
                                bExist = false;
                            }
                            break;
                        }
                    }
                    if ((nNewValue == 1) && bExist)
                    {
                        TreeNode tnEdit = new TreeNode();
                        tnEdit.Name = tnEdit.Text = sVRF_Name;
                        tnEdit.ImageIndex = tnEdit.SelectedImageIndex = 3;
                        // Group Tag is its position plus one, the CtrlX_Sub value saved for it.
                        tnEdit.Tag = nVRF_Index + 1;
                        nodeCtrl.Nodes.Add(tnEdit);
                    }
                    refreshDisplay(false);
                }
            }
        }

        /// <summary>
        /// Writes the comment of a grid row into the shown instance's node text, as "name
        /// (comment)" or the bare name when empty; the name comes from column 1 of the same row.
        /// </summary>
        private void displayCtrlComment(int iCol, int iRow)
        {
            string sCtrlName = this.dataGridViewEx1[1, iRow].Value.ToString();
            if (multiSelectTreeview1.Nodes.Count == 0)
            {
                return;
            }
            TreeNode nodeCtrl = multiSelectTreeview1.Nodes[0];

            if ((this.dataGridViewEx1[iCol, iRow].Value == null) || (this.dataGridViewEx1[iCol, iRow].Value.ToString() == ""))
            {
                nodeCtrl.Text = sCtrlName;
                return;
            }

            string sNodeComment = this.dataGridViewEx1[iCol, iRow].Value.ToString();
            nodeCtrl.Text = sCtrlName + " (" + sNodeComment + ")";
        }

        /// <summary>
        /// Move when registered units are hidden, so the dragged node leaves its source tree; Copy
        /// otherwise.
        /// </summary>
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.tnSelectedNodes = ((MultiSelectTreeview)sender).SelectedNodes;
            if (radioButton1.Checked)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else
            {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = (radioButton1.Checked) ? DragDropEffects.Move : DragDropEffects.Copy;
        }

        /// <summary>
        /// Decides for each selected node whether the drop is allowed and stops at the first
        /// refusal; an allowed drop shows Move or Copy by the hide-registered setting. Instance
        /// nodes never drag, drops into the left tree need a shown instance bound to the selected
        /// system or to none, and pattern rules limit which levels may go where.
        /// </summary>
        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            TreeNode dragNode = null;
            TreeView myTreeview = (TreeView)sender;

            // Check if the Dragged Node exists at the current position
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);
            // The source tree is read from the dragged node, and its current selection replaces
            // the list taken at drag start.
            MultiSelectTreeview treeView = (MultiSelectTreeview)((TreeNode)e.Data.GetData(typeof(TreeNode))).TreeView;

            tnSelectedNodes = treeView.SelectedNodes;
            for (int i = 0; i < tnSelectedNodes.Count; i++)
            {
                dragNode = tnSelectedNodes[i];
                // Instance nodes start with the prefix and cannot be dragged.
                if (dragNode.Name.IndexOf(psControllerName) == 0)
                {
                    e.Effect = DragDropEffects.None;
                    break;
                }
                if (myTreeview.Name == "multiSelectTreeview1")
                {
                    if (multiSelectTreeview1.Nodes.Count == 0)
                    {
                        e.Effect = DragDropEffects.None;
                        break;
                    }
                    if (comboBox1.Visible)
                    {
                        string sSelVRF = comboBox1.SelectedItem.ToString();
                        TreeNode nodeCtrl = this.multiSelectTreeview1.Nodes[0];
                        if (Convert.ToInt32(nodeCtrl.Tag) != 0)
                        {
                            if (Convert.ToInt32(nodeCtrl.Tag) != pDictVRF[sSelVRF])
                            {
                                e.Effect = DragDropEffects.None;
                                break;
                            }
                        }
                    }
                    switch (piPatternNo)
                    {
                        case 1://SystemController
                            // Pattern 1 inside the left tree: nodes at level 2 or deeper may move
                            // onto their parent or among siblings; from the unit tree only
                            // top-level system nodes are accepted.
                            if (myTreeview == dragNode.TreeView)
                            {
                                if (dragNode.Level < 2)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                else if (targetNode == dragNode.Parent)
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                                else if ((dragNode.Level == targetNode.Level) && (dragNode.Parent == targetNode.Parent))
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                                else
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            else
                            {
                                if (dragNode.Parent != null)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            // Grayed nodes are never dropped.
                            if (dragNode.ForeColor == Color.LightGray)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            break;
                        case 2://TouchPanel & BACnet
                        case 3://Group RC
                        case 4://Signal Ampli
                            // Patterns 2 to 4: a node whose parent Tag has remainder 0 by
                            // piOutdNC, and any level 2 node, cannot be dragged on its own.
                            if (dragNode.Parent != null)
                            {
                                if (Convert.ToInt32(dragNode.Parent.Tag) % piOutdNC == 0)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                if (dragNode.Level == 2)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            if (dragNode.ForeColor == Color.LightGray)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            break;
                    }
                }
                if (myTreeview.Name == "multiSelectTreeview2")
                {
                    switch (piPatternNo)
                    {
                        case 1://SystemController
                            // Into the unit tree, pattern 1 accepts only system nodes at level 1.
                            if (dragNode.Level != 1)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            break;
                        case 2://TouchPanel & BACnet
                        case 4://Signal Ampli
                            if (dragNode.Level == 2)
                            {
                                if (Convert.ToInt32(dragNode.Parent.Tag) % piOutdNC == 0)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            if (dragNode.Level == 3)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            break;
                        case 3://Group RC
                            if (dragNode.Level < 2)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            if (dragNode.Level == 3)
                            {
                                if (Convert.ToInt32(dragNode.Parent.Tag) % piOutdNC == 0)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            if (dragNode.Level == 4)
                            {
                                e.Effect = DragDropEffects.None;
                            }
                            break;
                    }
                }
                if (e.Effect == DragDropEffects.None)
                {
                    break;
                }
                dragNode = dragNode.NextNode;
            }
            if (e.Effect != DragDropEffects.None)
            {
                e.Effect = (radioButton1.Checked) ? DragDropEffects.Move : DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Handles three cases: reordering inside one tree (first selected node only), adding to
        /// the shown instance, and returning nodes to the unit tree. Only nodes whose Checked flag
        /// is set move between trees. Afterwards both trees are refreshed and their selections
        /// cleared.
        /// </summary>
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode dragNode = null;
            bool exist = false;
            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            TreeView myTreeview = (TreeView)sender;
            // Check if the Dragged Node exists at the current position
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);

            for (int i = 0; i < tnSelectedNodes.Count; i++)
            {
                dragNode = tnSelectedNodes[i];
                // Control if Tree is the same and 
                if (myTreeview == dragNode.TreeView)
                {
                    // Inside one tree the target must be the node's parent or a node below the top
                    // level.
                    if (targetNode == null || (targetNode != dragNode.Parent && targetNode.Parent == null))
                    {
                        break;
                    }
                    int indexForTargetNode = targetNode.Index;
                    TreeNode newNode = (TreeNode)dragNode.Clone();
                    if (targetNode == dragNode.Parent) //Move in the Same Hierarchy
                    {
                        // Dropping on the parent moves the node to first place; dropping on a
                        // sibling places it right after that sibling.
                        targetNode.Nodes.Insert(0, newNode);
                    }
                    else
                    {
                        targetNode.Parent.Nodes.Insert(indexForTargetNode + 1, newNode);
                    }
                    dragNode.Remove();
                    break;
                }
                if (dragNode.Checked)
                {
                    if (myTreeview.Name == "multiSelectTreeview1")
                    {
                        TreeNode target = null;
                        switch (piPatternNo)
                        {
                            case 1://SystemController
                                // Pattern 1 adds the system under the instance unless a child of
                                // that name exists, then checks everything below it.
                                target = multiSelectTreeview1.Nodes[0];
                                exist = false;
                                for (int j = 0; j < target.GetNodeCount(false); j++)
                                {
                                    if (target.Nodes[j].Name == dragNode.Name)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                {
                                    target.Nodes.Add((TreeNode)dragNode.Clone());
                                    target.Checked = true;
                                    target.Nodes[target.GetNodeCount(false) - 1].Checked = true;
                                    foreach (TreeNode tNode in target.Nodes) { CheckAllChildNodes(tNode, true); }
                                    target.Expand();
                                }
                                break;
                            case 2://TouchPanel & BACnet
                            case 4://Signal Ampli
                            case 3://Group RC
                                target = null;
                                if (piPatternNo == 3)
                                {
                                    // Pattern 3 drops must land on a group node at level 1;
                                    // patterns 2 and 4 always go under the instance.
                                    if ((targetNode == null) || (targetNode.Level != 1))
                                    {
                                        break;
                                    }
                                    target = targetNode;
                                }
                                else
                                {
                                    target = multiSelectTreeview1.Nodes[0];
                                }
                                // A top-level unit node merges into an existing node with the same
                                // name and Tag by adding missing, non-grayed children; otherwise
                                // its grayed children are removed and the rest is copied in.
                                if (dragNode.Parent == null)
                                {
                                    TreeNode tnChild = null;
                                    bool bExist = false;
                                    for (int j = 0; j < target.GetNodeCount(false); j++)
                                    {
                                        tnChild = target.Nodes[j];
                                        if ((tnChild.Name == dragNode.Name) && (Convert.ToInt32(tnChild.Tag) == Convert.ToInt32(dragNode.Tag)))
                                        {
                                            bExist = true;
                                            break;
                                        }
                                    }
                                    if (bExist)
                                    {
                                        for (int j = 0; j < dragNode.GetNodeCount(false); j++)
                                        {
                                            TreeNode gChild = dragNode.Nodes[j];
                                            if (gChild.ForeColor == Color.LightGray)
                                            {
                                                continue;
                                            }
                                            bool bEachExist = false;
                                            for (int nt1 = 0; nt1 < tnChild.GetNodeCount(false); nt1++)
                                            {
                                                TreeNode tnTool = tnChild.Nodes[nt1];
                                                if ((gChild.Name == tnTool.Name) && (Convert.ToInt32(gChild.Tag) == Convert.ToInt32(tnTool.Tag)))
                                                {
                                                    bEachExist = true;
                                                    break;
                                                }
                                            }
                                            if (!bEachExist)
                                            {
                                                tnChild.Nodes.Add((TreeNode)gChild.Clone());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j = dragNode.GetNodeCount(false) - 1; j >= 0; j--)
                                        {
                                            TreeNode gChild = dragNode.Nodes[j];
                                            if (gChild.ForeColor == Color.LightGray)
                                            {
                                                gChild.Remove();
                                            }
                                        }
                                        target.Nodes.Add((TreeNode)dragNode.Clone());
                                        target.Expand();
                                    }
                                }
                                else
                                {
                                    // A child node goes under a copy of its parent, created when
                                    // the target has no node with that name and Tag.
                                    TreeNode tmpNode = null;
                                    for (int index = 0; index < target.GetNodeCount(false); index++)
                                    {
                                        TreeNode tmpNode2 = target.Nodes[index];
                                        if ((tmpNode2.Name == dragNode.Parent.Name) && (Convert.ToInt32(tmpNode2.Tag) == Convert.ToInt32(dragNode.Parent.Tag)))
                                        {
                                            tmpNode = tmpNode2;
                                            break;
                                        }
                                    }
                                    if (tmpNode == null)
                                    {
                                        tmpNode = new TreeNode();
                                        tmpNode.Name = dragNode.Parent.Name;
                                        tmpNode.Text = dragNode.Parent.Text;
                                        tmpNode.SelectedImageIndex = tmpNode.ImageIndex = dragNode.Parent.ImageIndex;
                                        tmpNode.Tag = dragNode.Parent.Tag;
                                        target.Nodes.Add(tmpNode);
                                    }
                                    tmpNode.Nodes.Add((TreeNode)dragNode.Clone());
                                    tmpNode.Expand();
                                }
                                break;
                        }
                        // Any drop binds the instance to the selected system.
                        if (comboBox1.Visible)
                        {
                            string sSelVRF = comboBox1.SelectedItem.ToString();
                            this.multiSelectTreeview1.Nodes[0].Tag = this.pDictVRF[sSelVRF];
                        }
                    }
                    if (myTreeview.Name == "multiSelectTreeview2")
                    {
                        switch (piPatternNo)
                        {
                            case 1:
                            case 3://Group RC
                                // Patterns 1 and 3 return top-level nodes by name, skipping names
                                // already present; refreshDisplay later rebuilds the unit tree
                                // anyway.
                                exist = false;
                                foreach (TreeNode nodeCtrl in myTreeview.Nodes)
                                {
                                    if (nodeCtrl.Name == dragNode.Name)
                                    {
                                        exist = true;
                                        break;
                                    }
                                }
                                if (!exist)
                                {
                                    myTreeview.Nodes.Add((TreeNode)dragNode.Clone());
                                }
                                break;
                            case 2://TouchPanel & BACnet
                            case 4://Signal Ampli
                                if (dragNode.Parent == multiSelectTreeview1.Nodes[0])
                                {
                                    TreeNode tnChild = null;
                                    bool bExist = false;
                                    for (int j = 0; j < multiSelectTreeview2.GetNodeCount(false); j++)
                                    {
                                        tnChild = multiSelectTreeview2.Nodes[j];
                                        if ((tnChild.Name == dragNode.Name) && (Convert.ToInt32(tnChild.Tag) == Convert.ToInt32(dragNode.Tag)))
                                        {
                                            bExist = true;
                                            break;
                                        }
                                    }
                                    if (bExist)
                                    {
                                        for (int j = 0; j < dragNode.GetNodeCount(false); j++)
                                        {
                                            TreeNode gChild = dragNode.Nodes[j];
                                            tnChild.Nodes.Add((TreeNode)gChild.Clone());
                                        }
                                    }
                                    else
                                    {
                                        myTreeview.Nodes.Add((TreeNode)dragNode.Clone());
                                    }
                                }
                                else
                                {
                                    TreeNode tmpNode = null;
                                    for (int index = 0; index < multiSelectTreeview2.GetNodeCount(false); index++)
                                    {
                                        TreeNode tmpNode2 = multiSelectTreeview2.Nodes[index];
                                        if ((tmpNode2.Name == dragNode.Parent.Name) && (Convert.ToInt32(tmpNode2.Tag) == Convert.ToInt32(dragNode.Parent.Tag)))
                                        {
                                            tmpNode = tmpNode2;
                                            break;
                                        }
                                    }
                                    if (tmpNode == null)
                                    {
                                        tmpNode = new TreeNode();
                                        tmpNode.Name = dragNode.Parent.Name;
                                        tmpNode.Text = dragNode.Parent.Text;
                                        tmpNode.SelectedImageIndex = tmpNode.ImageIndex = dragNode.Parent.ImageIndex;
                                        tmpNode.Tag = dragNode.Parent.Tag;
                                        myTreeview.Nodes.Add(tmpNode);
                                    }
                                    tmpNode.Nodes.Add((TreeNode)dragNode.Clone());
                                    tmpNode.Expand();
                                }
                                break;
                        }
                        // Pattern 1 removes the dragged system from the instance and stops after
                        // one node.
                        if (this.piPatternNo == 1)
                        {
                            dragNode.Remove();
                            break;
                        }
                    }
                    // The source node is removed on Move (hide-registered) or whenever it goes
                    // back to the unit tree.
                    if (this.radioButton1.Checked || (myTreeview.Name == "multiSelectTreeview2"))
                    {
                        dragNode.Remove();
                    }
                }
            }
            // refreshDisplay rebuilds the unit tree and the counts, so nodes added to the unit
            // tree above are replaced by a fresh build.
            refreshDisplay(false);
            this.multiSelectTreeview1.NodesClear = true;
            this.multiSelectTreeview2.NodesClear = true;
            this.multiSelectTreeview1.SelectedNode = null;
            this.multiSelectTreeview2.SelectedNode = null;
        }

        /// <summary>
        /// The top node and grayed nodes cannot be checked or unchecked.
        /// </summary>
        private void treeview_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == ((TreeView)sender).TopNode )
            {
                e.Cancel = true;
                return;
            }
            if (e.Node.ForeColor == Color.LightGray)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Propagates user clicks only; setting Checked in code raises this event with action
        /// Unknown, which is ignored, so CheckAllChildNodes does not re-enter it. A level 3 node
        /// under a Tag remainder 0 parent, or a level 4 node, toggles its parent or grandparent and
        /// that branch together; other nodes pass their state to all children.
        /// </summary>
        private void treeview_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!((TreeView)sender).CheckBoxes)
            {
                return;
            }
            if (e.Action != TreeViewAction.Unknown)
            {
                if ((e.Node.Level == 3) && ((Convert.ToInt32(e.Node.Parent.Tag) % piOutdNC) == 0))
                {
                        e.Node.Parent.Checked = e.Node.Checked;
                        CheckAllChildNodes(e.Node.Parent, e.Node.Parent.Checked);
                }
                else if (e.Node.Level == 4)
                {
                        e.Node.Parent.Parent.Checked = e.Node.Checked;
                        CheckAllChildNodes(e.Node.Parent.Parent, e.Node.Parent.Parent.Checked);
                }
                else
                {
                    if (e.Node.Nodes.Count > 0)
                    {
                        CheckAllChildNodes(e.Node, e.Node.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every descendant to nodeChecked, but grayed nodes are always left unchecked; their
        /// own children still receive nodeChecked.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.ForeColor == Color.LightGray)
                {
                    node.Checked = false;
                }
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        /// <summary>
        /// A cleared selection (-1) does nothing; otherwise the dialog is rebuilt for the new
        /// system.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                return;
            }
            refreshDisplay(false);
        }

        /// <summary>
        /// Central redraw after any change: prune empty branches, fix instance icons, recount and
        /// validate, rebuild the unit tree, recolor the grid, prune again for the rebuilt unit
        /// tree, then recount controllers on the system for the Add limit. bFlag collapses the left
        /// tree.
        /// </summary>
        private void refreshDisplay(bool bFlag)
        {
            checkEmptyNode();

            refreshTreeView1Icon(bFlag);
            displayOutdoorIndoorNum();
            setTreeviewInVRFSystem();
            refreshDataGridViewEx1();

            checkEmptyNode();
            if (this.comboBox1.Visible)
            {
                string sSelItem = this.comboBox1.SelectedItem.ToString();
                int nVRF_Index = this.pDictVRF[sSelItem];
                this.piDoneController = countDoneController(nVRF_Index, 0);
            }
        }

        /// <summary>
        /// Skipped for pattern 1 and when no system is selected. In the shown instance it removes
        /// first-level branches without children (patterns 2 and 4) or empty second-level branches
        /// under each group (pattern 3); in the unit tree it removes empty top nodes and grays a
        /// top node whose children are all grayed.
        /// </summary>
        private void checkEmptyNode()
        {
            int i = 0;
            if (piPatternNo == 1)
            {
                return;
            }
            if (this.comboBox1.SelectedIndex < 0)
            {
                return;
            }
            if (multiSelectTreeview1.Nodes.Count > 0)
            {
                TreeNode tnTop = multiSelectTreeview1.Nodes[0];
                if (piPatternNo != 3)
                {
                    // Iterates backwards so removals do not shift nodes still to be visited.
                    for (i = tnTop.GetNodeCount(false) - 1; i >= 0; i--)
                    {
                        TreeNode tnTop1 = tnTop.Nodes[i];
                        if (tnTop1.GetNodeCount(false) == 0)
                        {
                            tnTop1.Remove();
                        }
                    }
                }
                else
                {
                    for (i = tnTop.GetNodeCount(false) - 1; i >= 0; i--)
                    {
                        TreeNode tnTop1 = tnTop.Nodes[i];
                        for (int j = tnTop1.GetNodeCount(false) - 1; j >= 0; j--)
                        {
                            TreeNode tnTop2 = tnTop1.Nodes[j];
                            if (tnTop2.GetNodeCount(false) == 0)
                            {
                                tnTop2.Remove();
                            }
                        }
                    }
                }
            }

            for (i = multiSelectTreeview2.GetNodeCount(false) - 1; i >= 0; i--)
            {
                TreeNode tnTop = multiSelectTreeview2.Nodes[i];
                if (tnTop.GetNodeCount(false) == 0)
                {
                    tnTop.Remove();
                }
                else
                {
                    tnTop.ForeColor = Color.LightGray;
                    for (int j = 0; j < tnTop.GetNodeCount(false); j++)
                    {
                        if (tnTop.Nodes[j].ForeColor != Color.LightGray)
                        {
                            tnTop.ForeColor = Color.Black;
                            break;
                        }
                    }
                }
            }
        }

        private void refreshTreeView1Icon(bool bCollapseAll)
        {
            if (multiSelectTreeview1.Nodes.Count == 0)
            {
                return;
            }

            TreeNode tnMain = multiSelectTreeview1.Nodes[0];
            int Image = 0;
            if (piPatternNo != 3)
            {
                Image = tnMain.Nodes.Count == 0 ? 3 : 1;
                tnMain.ImageIndex = tnMain.SelectedImageIndex = Image;
                if (Image == 3)
                {
                    // An instance without units loses its system binding.
                    tnMain.Tag = 0;
                }
            }
            else
            {
                // Pattern 3: each group shows icon 5 with content and 7 when empty; the instance
                // shows 1 only if no group is empty. One empty group and one with a unit gives 7,
                // 5 and instance icon 3, yet the Tag is kept because one group has content.
                Image = tnMain.Nodes.Count == 0 ? 3 : 1;
                int sum = 0;
                if (Image == 1)
                {
                    for (int i = 0; i < tnMain.GetNodeCount(false); i++)
                    {
                        TreeNode tChild = tnMain.Nodes[i];
                        int val = 0;
                        if (tChild.GetNodeCount(false) == 0)
                        {
                            val = 7;
                            Image = 3;
                        }
                        else
                        {
                            val = 5;
                            sum = 1;
                        }
                        tChild.ImageIndex = tChild.SelectedImageIndex = val;
                    }
                }
                tnMain.ImageIndex = tnMain.SelectedImageIndex = Image;
                if (sum == 0)
                {
                    tnMain.Tag = 0;
                }
            }

            if (bCollapseAll)
            {
                multiSelectTreeview1.CollapseAll();
            }
        }

        /// <summary>
        /// Recounts the shown instance into the dictionaries and labels, then runs
        /// checkControllerTreeview so limit errors appear while editing. Pattern 1 shows the number
        /// of systems under the instance in the indoor label.
        /// </summary>
        private void displayOutdoorIndoorNum()
        {
            this.pDictOutdoor.Clear();
            this.pDictIndoor.Clear();
            this.pDictRCGr.Clear();
            TreeNodeCollection nodeTops = multiSelectTreeview1.Nodes;
            if (nodeTops.Count == 0)
            {
                this.labelOutdoor.Text = this.pDictOutdoor.Count.ToString();
                this.labelIndoor.Text = this.pDictIndoor.Count.ToString();
                return;
            }

            switch (piPatternNo)
            {
                case 1:
                    this.labelIndoor.Text = nodeTops[0].GetNodeCount(false).ToString();
                    break;
                case 2:
                case 3:
                case 4://touchPanel
                    foreach (TreeNode nodeCtrl in nodeTops)
                    {
                        countOutdoorIndoor(nodeCtrl);
                    }
                    this.labelOutdoor.Text = this.pDictOutdoor.Count.ToString();
                    this.labelIndoor.Text = this.pDictIndoor.Count.ToString();
                    break;
            }

            checkControllerTreeview();
        }

        /// <summary>
        /// Recursive count over the shown tree. Outdoor entries sit at level 1 (level 2 for pattern
        /// 3), indoor entries with icon 13 at level 2 (level 4 for pattern 3); pattern 3 RC group
        /// nodes, icon 16 at level 3, add to their group's total in pDictRCGr.
        /// </summary>
        private void countOutdoorIndoor(TreeNode treeNode)
        {
            int nLevelOut = 1;
            int nLevelIndr = 2;
            int nLevelRCGr = 3;

            if (piPatternNo == 3)
            {
                nLevelOut = 2;
                nLevelIndr = 4;
            }

            if (treeNode.Level == nLevelOut)
            {
                int nOutdrNo = Convert.ToInt32(treeNode.Tag) % piOutdNC;
                // A Tag with remainder 0 is recorded under its name and, for pattern 3, adds one
                // to the group above it.
                if (nOutdrNo == 0)
                {
                    this.pDictOutdoor.Add(treeNode.Name, nOutdrNo);
                    if (piPatternNo == 3)
                    {
                        TreeNode tnParent = treeNode.Parent;
                        if (!this.pDictRCGr.ContainsKey(tnParent.Name))
                        {
                            this.pDictRCGr.Add(tnParent.Name, 1);
                        }
                        else
                        {
                            int nCurrent = this.pDictRCGr[tnParent.Name] + 1;
                            this.pDictRCGr[tnParent.Name] = nCurrent;
                        }
                    }
                }
                else
                {
                    if (nLevelOut == 1)
                    {
                        // Pattern 2 counts each combination row of the outdoor model as a unit: a
                        // model with 3 combination rows adds keys name0, name1 and name2; a model
                        // of 0 adds nothing.
                        if (piPatternNo == 2)
                        {
                            int nModel = getOutdoorModelFromIndex(nOutdrNo);
                            if (nModel != 0)
                            {
                                dView_OutdoorCombi.RowFilter = "OutDR_Model = " + nModel.ToString();
                                for (int i = 0; i < dView_OutdoorCombi.Count; i++)
                                {
                                    if (!this.pDictOutdoor.ContainsKey(treeNode.Name + i.ToString()))
                                    {
                                        this.pDictOutdoor.Add(treeNode.Name + i.ToString(), nOutdrNo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!this.pDictOutdoor.ContainsKey(treeNode.Name))
                            {
                                this.pDictOutdoor.Add(treeNode.Name, nOutdrNo);
                            }
                        }
                    }
                    else
                    {
                        if (!this.pDictOutdoor.ContainsKey(treeNode.Name))
                        {
                            this.pDictOutdoor.Add(treeNode.Name, nOutdrNo);
                        }
                    }
                }
            }
            else if (treeNode.Level == nLevelIndr)
            {
                if (treeNode.ImageIndex == 13)
                {
                    if (!this.pDictIndoor.ContainsKey(treeNode.Name))
                    {
                        this.pDictIndoor.Add(treeNode.Name, Convert.ToInt32(treeNode.Tag));
                    }
                }
            }
            else if (treeNode.Level == nLevelRCGr)
            {
                if (treeNode.ImageIndex == 16)
                {
                    TreeNode tnGGParent = treeNode.Parent.Parent;
                    if (!this.pDictRCGr.ContainsKey(tnGGParent.Name))
                    {
                        this.pDictRCGr.Add(tnGGParent.Name, 1);
                    }
                    else
                    {
                        int nCurrent = this.pDictRCGr[tnGGParent.Name] + 1;
                        this.pDictRCGr[tnGGParent.Name] = nCurrent;
                    }
                }
            }

            foreach (TreeNode child in treeNode.Nodes)
            {
                countOutdoorIndoor(child);
            }
        }

        /// <summary>
        /// Returns Outdr_Model of the first outdoor-indoor row with this O_No outside a converter,
        /// or 0 when none matches.
        /// </summary>
        private int getOutdoorModelFromIndex(int piIndex)
        {
            int nModel = 0;
            dView_VRF_OutIn.RowFilter = "O_No = " + piIndex.ToString() + " AND NetConv_Index = 0";
            if (dView_VRF_OutIn.Count > 0)
            {
                nModel = Convert.ToInt32(dView_VRF_OutIn[0]["Outdr_Model"]);
            }
            return nModel;
        }

        /// <summary>
        /// Refreshes each header row's icon from its instance node and, with a system selected,
        /// grays the rows of instances bound to another system; unbound instances stay black.
        /// </summary>
        private void refreshDataGridViewEx1()
        {
            int nVRF_Index = 0;
            // Pattern 1 keeps nVRF_Index 0, so its rows are never grayed.
            if (piPatternNo != 1 && this.comboBox1.SelectedItem != null)
            {
                string sSelItem = this.comboBox1.SelectedItem.ToString();
                nVRF_Index = this.pDictVRF[sSelItem];
            }
            for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
            {
                if (this.dataGridViewEx1[1, i].Value != null)
                {
                    string Name = this.dataGridViewEx1[1, i].Value.ToString();
                    TreeNode tNode = (TreeNode)this.pDictCtrl[Name].Clone();
                    int ImageIndex = tNode.ImageIndex;
                    if (nVRF_Index != 0)
                    {
                        if ((Convert.ToInt32(tNode.Tag) == 0) || (Convert.ToInt32(tNode.Tag) == nVRF_Index))
                        {
                            this.dataGridViewEx1.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else
                        {
                            this.dataGridViewEx1.Rows[i].DefaultCellStyle.ForeColor = Color.LightGray;
                        }
                    }
                    this.dataGridViewEx1[0, i].Value = this.imageList1.Images[ImageIndex];
                }
            }
        }

        /// <summary>
        /// Rebuilds the unit tree for the selected system, or for all systems when the selector is
        /// hidden, keeping expanded top nodes expanded by name. The whole tree turns gray when the
        /// shown instance is bound to another system. On form 2 it also grays what the other
        /// pattern uses: for pattern 1, systems with a pattern 4 controller; for pattern 4,
        /// everything when a pattern 1 controller is on the system.
        /// </summary>
        private void setTreeviewInVRFSystem()
        {
            int nVRF_Index = 0;
            Dictionary<string, int> dictExpand = new Dictionary<string, int>();

            if (this.comboBox1.Visible)
            {
                string sSelItem = this.comboBox1.SelectedItem.ToString();
                nVRF_Index = this.pDictVRF[sSelItem];
            }

            dictExpand.Clear();
            TreeView treeView1 = multiSelectTreeview2;
            for (int i = 0; i < treeView1.GetNodeCount(false); i++)
            {
                TreeNode nodeTop = treeView1.Nodes[i];
                if (nodeTop.IsExpanded)
                {
                    dictExpand.Add(nodeTop.Name, 1);
                }
            }

            this.multiSelectTreeview2.Nodes.Clear();
            foreach (TreeNode tNode in createTreeViewNode(nVRF_Index).Nodes)
            {
                multiSelectTreeview2.Nodes.Add((TreeNode)tNode.Clone());
            }

            multiSelectTreeview2.ForeColor = Color.Black;
            if (comboBox1.Visible && this.multiSelectTreeview1.Nodes.Count > 0)
            {
                TreeNode nodeCtrl = this.multiSelectTreeview1.Nodes[0];
                if ((Convert.ToInt32(nodeCtrl.Tag) == 0) || (Convert.ToInt32(nodeCtrl.Tag) == nVRF_Index))
                {
                    multiSelectTreeview2.ForeColor = Color.Black;
                }
                else
                {
                    multiSelectTreeview2.ForeColor = Color.LightGray;
                }
            }

            if ((piFormIndex == 2) && (multiSelectTreeview2.Nodes.Count > 0))
            {
                if (piPatternNo == 1)
                {
                    // Leaves the shared definition view filtered; read_M_VRF_Controller clears the
                    // filter before its own use.
                    dView_Ctrl_Etc.RowFilter = "FormIndex = " + this.piFormIndex.ToString() + " AND PatternNo = " + 4.ToString();
                    DataView dView_control = new DataView(this.dTbl_D_VRF_Ctrl_ALL);
                    for (int i = 0; i < dView_Ctrl_Etc.Count; i++)
                    {
                        foreach (TreeNode nodeTop in multiSelectTreeview2.Nodes)
                        {
                            dView_control.RowFilter = "FormIndex = " + this.piFormIndex.ToString()
                                + " AND ControllerID = " + dView_Ctrl_Etc[i]["CntrllrID"].ToString()
                                + " AND VRF_Index = " + nodeTop.Tag.ToString();
                            if (dView_control.Count > 0)
                            {
                                setDisableNode(nodeTop);
                            }
                        }
                    }
                }
                if (piPatternNo == 4)
                {
                    dView_Ctrl_Etc.RowFilter = "FormIndex = " + this.piFormIndex.ToString() + " AND PatternNo = " + 1.ToString();
                    DataView dView_control = new DataView(this.dTbl_D_VRF_Ctrl_ALL);
                    for (int i = 0; i < dView_Ctrl_Etc.Count; i++)
                    {
                        dView_control.RowFilter = "FormIndex = " + this.piFormIndex.ToString()
                            + " AND ControllerID = " + dView_Ctrl_Etc[i]["CntrllrID"].ToString()
                            + " AND VRF_Index = " + nVRF_Index.ToString();
                        if (dView_control.Count > 0)
                        {
                            foreach (TreeNode nodeTop in multiSelectTreeview2.Nodes)
                            {
                                setDisableNode(nodeTop);
                            }
                        }
                    }
                }
            }

            TreeView treeView = multiSelectTreeview2;
            for (int i = 0; i < treeView.GetNodeCount(false); i++)
            {
                TreeNode nodeTop = treeView.Nodes[i];
                if (dictExpand.ContainsKey(nodeTop.Name))
                {
                    nodeTop.Expand();
                }
            }
        }

        /// <summary>
        /// Grays a node, its children and grandchildren, which BeforeCheck, DragOver and DragDrop
        /// then treat as unusable.
        /// </summary>
        private void setDisableNode(TreeNode tnTop)
        {
            tnTop.ForeColor = Color.LightGray;
            for (int i = 0; i < tnTop.GetNodeCount(false); i++)
            {
                TreeNode tnChild = tnTop.Nodes[i];
                tnChild.ForeColor = Color.LightGray;
                for (int j = 0; j < tnChild.GetNodeCount(false); j++)
                {
                    tnChild.Nodes[j].ForeColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Builds a detached TreeView of available units from the outdoor-indoor table sorted by
        /// system, node index, outdoor and indoor numbers. With iVRF_Index 0 each system is a top
        /// node; otherwise only that system's rows are used and units are top nodes. Outdoor,
        /// converter and indoor nodes follow Level_H, and for pattern 3 indoors are grouped under
        /// RC group nodes. With hide-registered on, nodes already held by an instance are left out.
        /// </summary>
        private TreeView createTreeViewNode(int iVRF_Index)
        {
            TreeView newTV = new TreeView();
            int nVRF_Index = 0;
            TreeNode tnTop = null;
            TreeNode tnLevel1 = null;
            TreeNode tnLevel2 = null;
            TreeNode tnLevel3 = null;

            int nPrevTopIndex = 0;
            int nPrevLevel1Index = -1;
            string sNodeName = "";
            string sNodeText = "";
            dView_VRF_OutIn.RowFilter = "";
            dView_VRF_OutIn.Sort = "VRF_System, Node_Index, O_No, I_No";
            for (int i = 0; i < dView_VRF_OutIn.Count; i++)
            {
                nVRF_Index = Convert.ToInt32(dView_VRF_OutIn[i]["VRF_System"]);
                if (iVRF_Index == 0)//if not specified then all get.
                {
                    // A new top node starts when VRF_System changes; systems missing from pDictVRF
                    // or already in an instance are skipped with all their rows.
                    if (nPrevTopIndex != nVRF_Index)
                    {
                        tnTop = new TreeNode();
                        string sName = getVRF_Name(nVRF_Index);
                        if (sName == "")
                        {
                            tnTop = null;
                            continue;
                        }
                        tnTop.Name = tnTop.Text =  sName;
                        tnTop.ImageIndex = tnTop.SelectedImageIndex = 9;
                        tnTop.Tag = nVRF_Index;

                        if(!checkNodeAdd(tnTop, 0))
                        {
                            tnTop = null;
                            continue;
                        }

                        newTV.Nodes.Add(tnTop);
                        nPrevTopIndex = nVRF_Index;
                    }
                }
                else
                {
                    if (nVRF_Index != iVRF_Index)
                    {
                        continue;
                    }
                }


                if (!Convert.IsDBNull(dView_VRF_OutIn[i]["O_No"]))
                {
                    if (Convert.ToInt32(dView_VRF_OutIn[i]["Level_H"]) == 1)
                    {
                        // Change detection compares series and O_No with the previous first-level
                        // node, so rows of one unit must be consecutive, which the sort provides.
                        if ((sNodeName != dView_VRF_OutIn[i]["Series"].ToString()) || (nPrevLevel1Index != Convert.ToInt32(dView_VRF_OutIn[i]["O_No"])))
                        {
                            tnLevel1 = new TreeNode();
                            int nImage = 0;
                            if (Convert.ToInt32(dView_VRF_OutIn[i]["NetConv_Index"]) == 0)
                            {
                                sNodeText = dView_VRF_OutIn[i]["OutdoorModel"].ToString();
                                nImage = 11;
                            }
                            else
                            {
                                if (piPatternNo != 3)
                                {
                                    sNodeText = dView_VRF_OutIn[i]["Convertor_Name"].ToString();
                                }
                                else
                                {
                                    sNodeText = dView_VRF_OutIn[i]["Convertor_Name"].ToString() + "(RC Gr.0)";
                                }
                                nImage = 15;
                            }
                            sNodeName = dView_VRF_OutIn[i]["Series"].ToString() + " " + dView_VRF_OutIn[i]["Outdoor"].ToString() + " " + sNodeText;
                            tnLevel1.Name = tnLevel1.Text = sNodeName;
                            tnLevel1.ImageIndex = tnLevel1.SelectedImageIndex = nImage;
                            // Tag = NetConv_Index × 1000 + O_No: converter 2 with O_No 0 gives
                            // 2000, a plain outdoor 5 gives 5.
                            tnLevel1.Tag = Convert.ToInt32(dView_VRF_OutIn[i]["NetConv_Index"]) * piOutdNC + Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]);

                            if (Convert.ToInt32(dView_VRF_OutIn[i]["NetConv_Index"]) == 0)
                            {
                                tnLevel1.ForeColor = checkAirHandUnit(dView_VRF_OutIn[i]["Series"].ToString(), Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]), 0) ? Color.LightGray : Color.Black;
                            }
                            else
                            {
                                // Converter nodes are hidden when already held: pattern 1 compares
                                // against the system top node, other patterns against the
                                // requested system.
                                bool bAdd = false;
                                if (this.piPatternNo == 1)
                                {
                                    bAdd = checkNodeAdd(tnLevel1, Convert.ToInt32(tnTop.Tag));
                                }
                                else
                                {
                                    bAdd = checkNodeAdd(tnLevel1, iVRF_Index);
                                }
                                if (!bAdd)
                                {
                                    tnLevel1 = null;
                                    continue;
                                }
                            }
                            if (iVRF_Index == 0)
                            {
                                tnTop.Nodes.Add(tnLevel1);
                            }
                            else
                            {
                                newTV.Nodes.Add(tnLevel1);
                            }
                            // A plain outdoor node takes indoor nodes itself; under a converter
                            // tnLevel2 is set by the following Level_H 2 rows.
                            if(Convert.ToInt32(dView_VRF_OutIn[i]["NetConv_Index"]) == 0)
                            {
                                tnLevel2 = tnLevel1;
                            }
                            sNodeName = dView_VRF_OutIn[i]["Series"].ToString();
                            nPrevLevel1Index = Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]);
                        }
                    }
                    if (Convert.ToInt32(dView_VRF_OutIn[i]["Level_H"]) == 2)
                    {
                        if ((sNodeName != dView_VRF_OutIn[i]["Series"].ToString()) || (nPrevLevel1Index != Convert.ToInt32(dView_VRF_OutIn[i]["O_No"])))
                        {
                            // Outdoor rows behind a skipped converter are skipped too.
                            if (tnLevel1 == null)
                            {
                                continue;
                            }
                            tnLevel2 = new TreeNode();
                            sNodeText = dView_VRF_OutIn[i]["Series"].ToString() + " " + dView_VRF_OutIn[i]["Outdoor"].ToString() + " " + dView_VRF_OutIn[i]["OutdoorModel"].ToString();
                            tnLevel2.Name = tnLevel2.Text = sNodeText;
                            tnLevel2.ImageIndex = tnLevel2.SelectedImageIndex = 11;
                            tnLevel2.Tag = Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]);
                            tnLevel1.Nodes.Add(tnLevel2);

                            sNodeName = dView_VRF_OutIn[i]["Series"].ToString();
                            nPrevLevel1Index = Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]);
                        }
                    }

                    if(piPatternNo != 3)
                    {
                        if (tnLevel2 != null && !Convert.IsDBNull(dView_VRF_OutIn[i]["I_No"]))
                        {
                            sNodeText = dView_VRF_OutIn[i]["Series"].ToString() + " " + dView_VRF_OutIn[i]["Outdoor"].ToString() + " " + dView_VRF_OutIn[i]["OutdoorModel"].ToString();
                            // Indoor rows attach only when their outdoor text matches the current
                            // level 2 node, so indoors of a skipped unit are not placed under
                            // another one.
                            if (tnLevel2.Name != sNodeText)
                            {
                                continue;
                            }
                            tnLevel3 = new TreeNode();
                            sNodeText = dView_VRF_OutIn[i]["Indoor"].ToString() + " " + dView_VRF_OutIn[i]["IndoorModel"].ToString();
                            tnLevel3.Name = tnLevel3.Text = sNodeText;
                            tnLevel3.ImageIndex = tnLevel3.SelectedImageIndex = 13;
                            tnLevel3.Tag = Convert.ToInt32(dView_VRF_OutIn[i]["I_No"]);

                            tnLevel3.ForeColor = checkAirHandUnit(dView_VRF_OutIn[i]["Series"].ToString(), Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]), Convert.ToInt32(dView_VRF_OutIn[i]["I_No"])) ? Color.LightGray : Color.Black;
                            // An indoor node is added only when no instance holds it and
                            // checkNetworkIndoor accepts the row.
                            if (!checkNodeAdd(tnLevel3, 0))
                            {
                                tnLevel3 = null;
                            }
                            else if(!ClsSTC_GLB.STC_GLB.mgo_Dba.checkNetworkIndoor(dView_D_Network, dView_D_NwDetail, dView_VRF_OutIn[i]))
                            {
                                tnLevel3 = null;
                            }
                            else                                
                            {
                                tnLevel2.Nodes.Add(tnLevel3);
                            }
                        }
                    }
                    else
                    {
                        if (tnLevel2 != null && !Convert.IsDBNull(dView_VRF_OutIn[i]["I_No"]))
                        {
                            sNodeText = dView_VRF_OutIn[i]["Series"].ToString() + " " + dView_VRF_OutIn[i]["Outdoor"].ToString() + " " + dView_VRF_OutIn[i]["OutdoorModel"].ToString();
                            if (tnLevel2.Name != sNodeText)
                            {
                                continue;
                            }

                            // Pattern 3 on a plain outdoor: indoors are grouped by RCGrNo into "RC
                            // Gr.n" nodes; a null RCGrNo counts as 0 and each group 0 row gets its
                            // own node.
                            if (Convert.ToInt32(dView_VRF_OutIn[i]["Level_H"]) == 1)
                            {
                                int nNo = 0;
                                if (!Convert.IsDBNull(dView_VRF_OutIn[i]["RCGrNo"]))
                                {
                                    nNo = Convert.ToInt32(dView_VRF_OutIn[i]["RCGrNo"]);
                                }
                                // Tag is "outdoor-group-indoor": O_No 5, group 2, indoor 7 give
                                // "5-2-7"; groups other than 0 are later matched on the first two
                                // parts only.
                                string sTag = nPrevLevel1Index.ToString() + "-" + nNo.ToString() + "-" + dView_VRF_OutIn[i]["I_No"].ToString();
                                // The whole row is dropped when checkNodeRCGr finds its group
                                // already held by an instance.
                                if (checkNodeRCGr(nNo, sTag))
                                {
                                    TreeNode tChild = new TreeNode();
                                    string sName3 = "";
                                    if (nNo == 0)
                                    {
                                        tnLevel3 = new TreeNode();
                                        sName3 = "RC Gr.0";
                                        tnLevel3.Name = tnLevel3.Text = sName3;
                                        tnLevel3.ImageIndex = tnLevel3.SelectedImageIndex = 16;
                                        tnLevel3.Tag = sTag;
                                        tnLevel2.Nodes.Add(tnLevel3);
                                    }
                                    else
                                    {
                                        bool bExist = false;
                                        for (int j = 0; j < tnLevel2.GetNodeCount(false); j++)
                                        {
                                            TreeNode tChild1 = tnLevel2.Nodes[j];
                                            string[] sTemp = tChild1.Tag.ToString().Split('-');
                                            if (nNo == Convert.ToInt32(sTemp[1]))
                                            {
                                                bExist = true;
                                                tnLevel3 = tChild1;
                                                break;
                                            }
                                        }
                                        if (!bExist)
                                        {
                                            tnLevel3 = new TreeNode();
                                            sName3 = "RC Gr." + nNo.ToString();
                                            tnLevel3.Name = tnLevel3.Text = sName3;
                                            tnLevel3.ImageIndex = tnLevel3.SelectedImageIndex = 16;
                                            tnLevel3.Tag = sTag;
                                            tnLevel2.Nodes.Add(tnLevel3);
                                        }
                                    }

                                    tChild = new TreeNode();
                                    sName3 = dView_VRF_OutIn[i]["Indoor"].ToString() + " " + dView_VRF_OutIn[i]["IndoorModel"].ToString();
                                    tChild.Name = tChild.Text = sName3;
                                    tChild.ImageIndex = tChild.SelectedImageIndex = 13;
                                    tChild.Tag = Convert.ToInt32(dView_VRF_OutIn[i]["I_No"]);

                                    tChild.ForeColor = checkAirHandUnit(dView_VRF_OutIn[i]["Series"].ToString(), Convert.ToInt32(dView_VRF_OutIn[i]["O_No"]), Convert.ToInt32(dView_VRF_OutIn[i]["I_No"])) ? Color.LightGray : Color.Black;
                                    if (!checkNodeAdd(tChild, 0))
                                    {
                                        tChild = null;
                                    }
                                    else if (!ClsSTC_GLB.STC_GLB.mgo_Dba.checkNetworkIndoor(dView_D_Network, dView_D_NwDetail, dView_VRF_OutIn[i]))
                                    {
                                        tChild = null;
                                    }
                                    else
                                    {
                                        tnLevel3.Nodes.Add(tChild);
                                    }
                                }
                            }
                            else
                            {
                                // Pattern 3 under a converter: indoors go straight under the
                                // outdoor node without RC grouping.
                                TreeNode tChild = new TreeNode();
                                string sName3 = dView_VRF_OutIn[i]["Indoor"].ToString() + " " + dView_VRF_OutIn[i]["IndoorModel"].ToString();
                                tChild.Name = tChild.Text = sName3;
                                tChild.ImageIndex = tChild.SelectedImageIndex = 13;
                                tChild.Tag = Convert.ToInt32(dView_VRF_OutIn[i]["I_No"]);
                                if (!checkNodeAdd(tChild, 0))
                                {
                                    tChild = null;
                                }
                                else if (!ClsSTC_GLB.STC_GLB.mgo_Dba.checkNetworkIndoor(dView_D_Network, dView_D_NwDetail, dView_VRF_OutIn[i]))
                                {
                                    tChild = null;
                                }
                                else
                                {
                                    tnLevel2.Nodes.Add(tChild);
                                }
                            }
                        }
                    }
                }
            }
            return newTV;
        }

        /// <summary>
        /// True when every indoor row of the unit is an air handling unit, and also when no row
        /// matches. With iIndoorIndex 0 the rows are those of the outdoor index, otherwise of the
        /// indoor index, always within the series. Always false for pattern 1 on form 1. Leaves the
        /// shared indoor view filtered.
        /// </summary>
        private bool checkAirHandUnit(string sSeries, int iOutdoorIndex, int iIndoorIndex)
        {
            bool b = true;
            if (piFormIndex == 1 && piPatternNo == 1)
            {
                return false;
            }

            string sFilter = (iIndoorIndex == 0)
                ? string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(sSeries), iOutdoorIndex)
                : string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(sSeries), iIndoorIndex);
            dView_IndoorTable.RowFilter = sFilter;
            for (int i = 0; i < dView_IndoorTable.Count; i++)
            {
                if (!DA.IsAirHandlingUnit(dView_IndoorTable[i]))
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// With hide-registered off every group is allowed. Otherwise it scans the third level of
        /// every instance (instance, group, unit, RC group) and refuses: for group 0 a node with
        /// the same full tag, for other groups any node with the same outdoor and group numbers, so
        /// "5-2-7" is refused when "5-2-9" is held.
        /// </summary>
        private bool checkNodeRCGr(int piRCGrNo, string psRCGrTag)
        {
            if (this.radioButton1.Checked == false)
            {
                return true;
            }

            string[] sRCGrTags = psRCGrTag.Split('-');
            foreach (KeyValuePair<string, TreeNode> p in pDictCtrl)
            {
                TreeNode tCtrl = p.Value;
                for (int i = 0; i < tCtrl.GetNodeCount(false); i++)
                {
                    TreeNode tParent = tCtrl.Nodes[i];
                    for (int j = 0; j < tParent.GetNodeCount(false); j++)
                    {
                        TreeNode tLevel1 = tParent.Nodes[j];
                        for (int k = 0; k < tLevel1.GetNodeCount(false); k++)
                        {
                            TreeNode tLevel2 = tLevel1.Nodes[k];
                            if (piRCGrNo == 0)
                            {
                                if (tLevel2.Tag.ToString() == psRCGrTag)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                string[] sTag = tLevel2.Tag.ToString().Split('-');
                                // A tag without '-' ends the scan of that unit's children.
                                if (sTag.Length < 2)
                                {
                                    break;
                                }
                                if ((sRCGrTags[0] == sTag[0]) && (sRCGrTags[1] == sTag[1]))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// With hide-registered off every node is allowed. Otherwise it searches three levels below
        /// every instance and returns false on a match. With iIndex 0 a match needs the same name
        /// and integer Tag; with a nonzero iIndex the first two levels match by name plus system,
        /// the parent's Tag for pattern 1 or the instance's binding otherwise, and the third level
        /// always by name and Tag.
        /// </summary>
        private bool checkNodeAdd(TreeNode tnCheck, int iIndex)
        {
            if (this.radioButton1.Checked == false)
            {
                return true;
            }

            foreach (KeyValuePair<string, TreeNode> p in pDictCtrl)
            {
                TreeNode tCtrl = p.Value;
                for (int i = 0; i < tCtrl.GetNodeCount(false); i++)
                {
                    TreeNode tLevel1 = tCtrl.Nodes[i];
                    if (iIndex == 0)
                    {
                        if ((tnCheck.Name == tLevel1.Name) && (Convert.ToInt32(tnCheck.Tag) == Convert.ToInt32(tLevel1.Tag)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (this.piPatternNo == 1)
                        {
                            if ((tnCheck.Name == tLevel1.Name) && (iIndex == Convert.ToInt32(tLevel1.Parent.Tag)))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if ((tnCheck.Name == tLevel1.Name) && (iIndex == Convert.ToInt32(tCtrl.Tag)))
                            {
                                return false;
                            }
                        }
                    }
                    for (int j = 0; j < tLevel1.GetNodeCount(false); j++)
                    {
                        TreeNode tLevel2 = tLevel1.Nodes[j];
                        if (iIndex == 0)
                        {
                            if ((tnCheck.Name == tLevel2.Name) && (Convert.ToInt32(tnCheck.Tag) == Convert.ToInt32(tLevel2.Tag)))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (this.piPatternNo == 1)
                            {
                                if ((tnCheck.Name == tLevel2.Name) && (iIndex == Convert.ToInt32(tLevel2.Parent.Tag)))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if ((tnCheck.Name == tLevel2.Name) && (iIndex == Convert.ToInt32(tCtrl.Tag)))
                                {
                                    return false;
                                }
                            }
                        }
                        for (int k = 0; k < tLevel2.GetNodeCount(false); k++)
                        {
                            TreeNode tLevel3 = tLevel2.Nodes[k];
                            if ((tnCheck.Name == tLevel3.Name) && (Convert.ToInt32(tnCheck.Tag) == Convert.ToInt32(tLevel3.Tag)))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns the radio button into a toggle. Clicking an unchecked button raises CheckedChanged
        /// first, which sets pbChanging, so it stays checked; clicking a checked one raises no
        /// change, so pbChanging is false and it is unchecked here. Either way the unit tree is
        /// rebuilt under the new setting.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            if (!this.pbChanging && ((RadioButton)sender).Checked)
            {
                ((RadioButton)sender).Checked = false;
            }

            switch (this.piPatternNo)
            {
                case 1:
                    setTreeviewInVRFSystem();
                    break;
                case 2:
                case 3:
                case 4:
                    comboBox1_SelectedIndexChanged(sender, e);
                    break;
            }
            // Cleared after the rebuild, since unchecking above raised CheckedChanged and set it
            // again.
            pbChanging = false;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.pbChanging)
            {
                this.pbChanging = true;
            }
        }

        /// <summary>
        /// OK saves only when both checks pass; the steps keep this order because
        /// update_D_Controllers rereads the rows saveControllerInfo writes and update_D_SA_Node
        /// depends on the flag export_RTF sets.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button MyButton = (Button)sender;
            if (MyButton.Name == "button1")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            if (MyButton.Name == "button2")
            {
                if (checkControllerTreeview())
                {
                    return;
                }
                if (checkControllerDatagGrid())
                {
                    return;
                }
                saveControllerInfo();
                update_D_Controllers();
                export_RTF();
                update_D_VRF_Node();
                update_D_SA_Node();
                ReturnValue = "OK";
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Compares the label counts with the limits, so displayOutdoorIndoorNum must have set
        /// them; on a breach it colors the label red, gives the instance the error icon and shows a
        /// message. Pattern 3 also checks each group total against piVRF_Max, and form 2 checks
        /// instances per system against piVRF_Max. Returns true on error.
        /// </summary>
        private bool checkControllerTreeview()
        {
            bool b = false;
            string sWarn = "";
            labelOutdoor.ForeColor = System.Drawing.Color.Black;
            labelIndoor.ForeColor = System.Drawing.Color.Black;
            switch (piPatternNo)
            {
                case 1:
                    if (Convert.ToInt32(labelIndoor.Text) > this.piVRF_Max)
                    {
                        labelIndoor.ForeColor = System.Drawing.Color.Red;
                        b = true;
                        sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 1), piVRF_Max.ToString());
                        changeErrorIcon(multiSelectTreeview1.Nodes[0]);
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    if (Convert.ToInt32(labelOutdoor.Text) > this.piOutdoorMax)
                    {
                        labelOutdoor.ForeColor = System.Drawing.Color.Red;
                        b = true;
                        sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 2), piOutdoorMax.ToString());
                        changeErrorIcon(multiSelectTreeview1.Nodes[0]);
                    }
                    else if (Convert.ToInt32(labelIndoor.Text) > this.piIndoorMax)
                    {
                        labelIndoor.ForeColor = System.Drawing.Color.Red;
                        b = true;
                        sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 3), piIndoorMax.ToString());
                        changeErrorIcon(multiSelectTreeview1.Nodes[0]);
                    }
                    else
                    {
                        if (piPatternNo == 3)
                        {
                            foreach (KeyValuePair<string, int> p in pDictRCGr)
                            {
                                if (p.Value > this.piVRF_Max)
                                {
                                    b = true;
                                    sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 10), piVRF_Max.ToString());
                                    changeErrorIconRCGr(p.Key);
                                    changeErrorIcon(multiSelectTreeview1.Nodes[0]);
                                    break;
                                }
                            }
                        }
                        // The count grows while walking pDictCtrl and is tested at each step, so
                        // the instance that takes a system over the limit gets the error icon.
                        if (this.piFormIndex == 2)
                        {
                            int nControllers = 0;
                            foreach (KeyValuePair<string, int> p in pDictVRF)
                            {
                                int nVRF_Count = p.Value;
                                nControllers = 0;
                                foreach (KeyValuePair<string, TreeNode> p1 in pDictCtrl)
                                {
                                    TreeNode tnCtrl = p1.Value;
                                    if (Convert.ToInt32(tnCtrl.Tag) == nVRF_Count)
                                    {
                                        if (tnCtrl.ImageIndex == 1)
                                        {
                                            nControllers++;
                                        }
                                    }
                                    if (nControllers > this.piVRF_Max)
                                    {
                                        b = true;
                                        sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 1, 11), piVRF_Max.ToString());
                                        changeErrorIcon(tnCtrl);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            if (b)
            {
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, sWarn);
            }
            return b;
        }

        /// <summary>
        /// Icon 4 is the error state; the grid row with the same name gets the same image.
        /// </summary>
        private void changeErrorIcon(TreeNode tnCtrl)
        {
            if (tnCtrl == null)
            {
                return;
            }
            tnCtrl.ImageIndex = tnCtrl.SelectedImageIndex = 4;
            for (int i = 0; i < this.dataGridViewEx1.RowCount; i++)
            {
                if ((this.dataGridViewEx1[1, i].Value != null) && (this.dataGridViewEx1[1, i].Value.ToString() == tnCtrl.Name))
                {
                    dataGridViewEx1[0, i].Value = this.imageList1.Images[4];
                    break;
                }
            }
        }

        /// <summary>
        /// Icon 8 marks the group node of that name.
        /// </summary>
        private void changeErrorIconRCGr(string sNodeName)
        {
            if (multiSelectTreeview1.Nodes.Count == 0)
            {
                return;
            }
            TreeNode tnCtrl = multiSelectTreeview1.Nodes[0];
            for (int i = 0; i < tnCtrl.GetNodeCount(false); i++)
            {
                TreeNode tnRCGrTop = tnCtrl.Nodes[i];
                if (tnRCGrTop.Name == sNodeName)
                {
                    tnRCGrTop.ImageIndex = tnRCGrTop.SelectedImageIndex = 8;
                }
            }
        }

        /// <summary>
        /// Refuses saving while any instance shows the error icon. Otherwise, with the system
        /// selector shown, it adds for each system this form's non-empty bound instances to the
        /// saved instances of other controllers; above 16 marks the instance that crossed it.
        /// Example: 14 saved elsewhere plus 3 here gives 17 and an error on the third.
        /// </summary>
        private bool checkControllerDatagGrid()
        {
            bool b = false;
            string sWarn = "";
            foreach (KeyValuePair<string, TreeNode> p in pDictCtrl)
            {
                string sCtrlName = p.Key;
                TreeNode tnCtrl = p.Value;
                if (tnCtrl.ImageIndex == 4)
                {
                    b = true;
                    sWarn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 5);
                    break;
                }
            }
            foreach (KeyValuePair<string, int> p in pDictVRF)
            {
                if (b)
                {
                    break;
                }
                if (!this.comboBox1.Visible)
                {
                    break;
                }
                string sSystem = p.Key;
                int nVRF_Count = p.Value;
                int nControllers = countDoneController(nVRF_Count, 1);
                foreach (KeyValuePair<string, TreeNode> p1 in pDictCtrl)
                {
                    string sCtrlName = p1.Key;
                    TreeNode tnCtrl = p1.Value;
                    if(Convert.ToInt32(tnCtrl.Tag) == nVRF_Count)
                    {
                        if (tnCtrl.ImageIndex == 1)
                        {
                            nControllers++;
                        }
                    }
                    if (nControllers > 16)
                    {
                        b = true;
                        changeErrorIcon(tnCtrl);
                        sWarn = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 2, 4), 16.ToString());
                    }
                }
            }

            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            if (b)
            {
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, sWarn);
            }
            return b;
        }

        /// <summary>
        /// Deletes all saved rows of this controller first, so an empty instance list saves
        /// nothing. Then builds a table in the saved layout, with one placeholder row per empty
        /// instance and per-pattern rows otherwise, and inserts it.
        /// </summary>
        private void saveControllerInfo()
        {
            DataTable newTable = new DataTable("D_VRF_Controller");
            string[,] strCol =
            {
                {"FormIndex", "System.Int32"},          { "ControllerNo", "System.Int32"},
                {"ControllerID", "System.Int32"},       { "ControllerX", "System.Int32"},
                {"CtrlX_Sub", "System.Int32"},          {"Comment", "System.String"}, { "Accessory", "System.String"},
                {"VRF_No", "System.Int32"},             {"VRF_Name", "System.String"},
                {"Series", "System.String"},            {"OutdoorIndex", "System.Int32"},
                {"Level1Index", "System.Int32"},        {"Level1Name", "System.String"},
                {"Level2Index", "System.Int32"},        {"Level2Name", "System.String"},
                {"Level3Index", "System.Int32"},        {"Level3Name", "System.String"},
                {"IsCheck", "System.Int32"}
            };

            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_D_VRF_Controller(piControllerID);
            if (pDictCtrl.Count == 0)
            {
                return;
            }

            for (int i = 0; i < strCol.GetLength(0); i++)
            {
                DataColumn myCol = new DataColumn();
                myCol.ColumnName = strCol[i, 0];
                myCol.DataType = System.Type.GetType(strCol[i, 1]);
                newTable.Columns.Add(myCol);
            }

            // The shown node is written back under its key, since refreshTreeViewRCGr may have
            // replaced it.
            if (multiSelectTreeview1.Nodes.Count > 0)
            {
                string key = multiSelectTreeview1.Nodes[0].Name;
                if (pDictCtrl.ContainsKey(key))
                {
                    pDictCtrl[key] = multiSelectTreeview1.Nodes[0];
                }
            }
            foreach (KeyValuePair<string, TreeNode> p in pDictCtrl)
            {
                // Instance number from the key: "TP12" with prefix "TP" gives 12.
                int nCtrlX = int.Parse(p.Key.Remove(0, this.psControllerName.Length));
                TreeNode tnCtrl = p.Value;
                if (tnCtrl.GetNodeCount(false) == 0)
                {
                    DataRow newRow = newTable.NewRow();
                    newRow["FormIndex"] = this.piFormIndex;
                    newRow["ControllerNo"] = this.piControllerNo;
                    newRow["ControllerID"] = this.piControllerID;
                    newRow["ControllerX"] = nCtrlX;
                    newRow["CtrlX_Sub"] = 0;
                    newRow["Comment"] = getComment(tnCtrl.Text);
                    newRow["Accessory"] = getAccessory(nCtrlX);
                    newRow["VRF_No"] = 0;
                    newRow["VRF_Name"] = "";
                    newRow["Series"] = "";
                    newRow["OutdoorIndex"] = 0;
                    newRow["Level1Index"] = 0;
                    newRow["Level1Name"] = "";
                    newRow["Level2Index"] = 0;
                    newRow["Level2Name"] = "";
                    newRow["Level3Index"] = 0;
                    newRow["Level3Name"] = "";
                    newRow["IsCheck"] = 0;
                    newTable.Rows.Add(newRow);
                }
                else
                {
                    switch (piPatternNo)
                    {
                        case 1:
                            makeRowDataSysCon(tnCtrl, newTable, nCtrlX);
                            break;
                        case 2:
                        case 4:
                            makeRowDataPanel(tnCtrl, newTable, nCtrlX);
                            break;
                        case 3:
                            makeRowDataGroup(tnCtrl, newTable, nCtrlX);
                            break;
                    }
                }
            }
            if (newTable.Rows.Count > 0)
            {
                DataView dView = new DataView(newTable);
                ClsSTC_GLB.STC_GLB.mgo_Dba.INS_D_VRF_Controller(dView);
            }
        }
        
        /// <summary>
        /// Pattern 1: one row per third-level node without children (instance, system, unit,
        /// indoor) and one per fourth-level node below. The unit Tag splits back into OutdoorIndex
        /// and Level1Index, 2005 giving 5 and 2; the series is the first word of the unit name;
        /// IsCheck takes the node's check mark.
        /// </summary>
        private void makeRowDataSysCon(TreeNode tnTop, DataTable table, int iCtrlX)
        {
            DataRow newRow = null;
            int nVRF_No = 0;
            for (int i = 0; i < tnTop.GetNodeCount(false); i++)
            {
                TreeNode tnVRF = tnTop.Nodes[i];
                nVRF_No = Convert.ToInt32(tnVRF.Tag);
                for (int j = 0; j < tnVRF.GetNodeCount(false); j++)
                {
                    TreeNode tnOutdoor = tnVRF.Nodes[j];
                    for (int k = 0; k < tnOutdoor.GetNodeCount(false); k++)
                    {
                        TreeNode tnIndoor = tnOutdoor.Nodes[k];
                        if (tnIndoor.GetNodeCount(false) == 0)
                        {
                            newRow = table.NewRow();
                            newRow["FormIndex"] = this.piFormIndex;
                            newRow["ControllerNo"] = this.piControllerNo;
                            newRow["ControllerID"] = this.piControllerID;
                            newRow["ControllerX"] = iCtrlX;
                            newRow["CtrlX_Sub"] = 0;
                            newRow["Comment"] = getComment(tnTop.Text);
                            newRow["Accessory"] = getAccessory(iCtrlX);
                            newRow["VRF_No"] = nVRF_No;
                            newRow["VRF_Name"] = tnVRF.Name;
                            string[] sTmp = tnOutdoor.Name.Split(' ');
                            newRow["Series"] = sTmp[0];
                            newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                            newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                            newRow["Level1Name"] = tnOutdoor.Name;
                            newRow["Level2Index"] = tnIndoor.Tag;
                            newRow["Level2Name"] = tnIndoor.Name;
                            newRow["Level3Index"] = 0;
                            newRow["Level3Name"] = "";
                            newRow["IsCheck"] = tnIndoor.Checked;
                            table.Rows.Add(newRow);
                        }
                        else
                        {
                            for (int l = 0; l < tnIndoor.GetNodeCount(false); l++)
                            {
                                TreeNode tnConvertor = tnIndoor.Nodes[l];
                                newRow = table.NewRow();
                                newRow["FormIndex"] = this.piFormIndex;
                                newRow["ControllerNo"] = this.piControllerNo;
                                newRow["ControllerID"] = this.piControllerID;
                                newRow["ControllerX"] = iCtrlX;
                                newRow["CtrlX_Sub"] = 0;
                                newRow["Comment"] = getComment(tnTop.Text);
                                newRow["Accessory"] = getAccessory(iCtrlX);
                                newRow["VRF_No"] = nVRF_No;
                                newRow["VRF_Name"] = tnVRF.Name;

                                string[] sTmp = tnIndoor.Name.Split(' ');
                                newRow["Series"] = sTmp[0];
                                newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                                newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                                newRow["Level1Name"] = tnOutdoor.Name;
                                newRow["Level2Index"] = tnIndoor.Tag;
                                newRow["Level2Name"] = tnIndoor.Name;
                                newRow["Level3Index"] = tnConvertor.Tag;
                                newRow["Level3Name"] = tnConvertor.Name;
                                newRow["IsCheck"] = tnConvertor.Checked;
                                table.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Patterns 2 and 4: one row per leaf. A childless first-level node saves as a unit row
        /// when its icon is 11 or 15, otherwise as an indoor row without unit; deeper leaves save
        /// unit and indoor, plus the third-level node. VRF_No is the instance's binding and IsCheck
        /// is always 1.
        /// </summary>
        private void makeRowDataPanel(TreeNode tnTop, DataTable table, int iCtrlX)
        {
            DataRow newRow = null;
            for (int i = 0; i < tnTop.GetNodeCount(false); i++)
            {
                TreeNode tnOutdoor = tnTop.Nodes[i];
                if (tnOutdoor.GetNodeCount(false) == 0)
                {
                    newRow = table.NewRow();
                    newRow["FormIndex"] = this.piFormIndex;
                    newRow["ControllerNo"] = this.piControllerNo;
                    newRow["ControllerID"] = this.piControllerID;
                    newRow["ControllerX"] = iCtrlX;
                    newRow["CtrlX_Sub"] = 0;
                    newRow["Comment"] = getComment(tnTop.Text);
                    newRow["Accessory"] = getAccessory(iCtrlX);
                    newRow["VRF_No"] = tnTop.Tag;
                    newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                    newRow["Series"] = Utils._Series;

                    if((tnOutdoor.ImageIndex == 11) || (tnOutdoor.ImageIndex == 15))
                    {
                        newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                        newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                        newRow["Level1Name"] = tnOutdoor.Name;
                        newRow["Level2Index"] = 0;
                        newRow["Level2Name"] = "";
                        newRow["Level3Index"] = 0;
                        newRow["Level3Name"] = "";
                        newRow["IsCheck"] = 1;
                    }
                    else
                    {
                        newRow["OutdoorIndex"] = 0;
                        newRow["Level1Index"] = 0;
                        newRow["Level1Name"] = "";
                        newRow["Level2Index"] = tnOutdoor.Tag;
                        newRow["Level2Name"] = tnOutdoor.Name;
                        newRow["Level3Index"] = 0;
                        newRow["Level3Name"] = "";
                        newRow["IsCheck"] = 1;
                    }
                    table.Rows.Add(newRow);
                }
                else
                {
                    for (int j = 0; j < tnOutdoor.GetNodeCount(false); j++)
                    {
                        TreeNode tnIndoor = tnOutdoor.Nodes[j];
                        if (tnIndoor.GetNodeCount(false) == 0)
                        {
                            newRow = table.NewRow();
                            newRow["FormIndex"] = this.piFormIndex;
                            newRow["ControllerNo"] = this.piControllerNo;
                            newRow["ControllerID"] = this.piControllerID;
                            newRow["ControllerX"] = iCtrlX;
                            newRow["CtrlX_Sub"] = 0;
                            newRow["Comment"] = getComment(tnTop.Text);
                            newRow["Accessory"] = getAccessory(iCtrlX);
                            newRow["VRF_No"] = tnTop.Tag;
                            newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                            string[] sTmp = tnOutdoor.Name.Split(' ');
                            newRow["Series"] = sTmp[0];
                            newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                            newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                            newRow["Level1Name"] = tnOutdoor.Name;
                            newRow["Level2Index"] = tnIndoor.Tag;
                            newRow["Level2Name"] = tnIndoor.Name;
                            newRow["Level3Index"] = 0;
                            newRow["Level3Name"] = "";
                            newRow["IsCheck"] = 1;
                            table.Rows.Add(newRow);
                        }
                        else
                        {
                            for (int k = 0; k < tnIndoor.GetNodeCount(false); k++)
                            {
                                TreeNode tnConvertor = tnIndoor.Nodes[k];
                                newRow = table.NewRow();
                                newRow["FormIndex"] = this.piFormIndex;
                                newRow["ControllerNo"] = this.piControllerNo;
                                newRow["ControllerID"] = this.piControllerID;
                                newRow["ControllerX"] = iCtrlX;
                                newRow["CtrlX_Sub"] = 0;
                                newRow["Comment"] = getComment(tnTop.Text);
                                newRow["Accessory"] = getAccessory(iCtrlX);
                                newRow["VRF_No"] = tnTop.Tag;
                                newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                                string[] sTmp = tnIndoor.Name.Split(' ');
                                newRow["Series"] = sTmp[0];
                                newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                                newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                                newRow["Level1Name"] = tnOutdoor.Name;
                                newRow["Level2Index"] = tnIndoor.Tag;
                                newRow["Level2Name"] = tnIndoor.Name;
                                newRow["Level3Index"] = tnConvertor.Tag;
                                newRow["Level3Name"] = tnConvertor.Name;
                                newRow["IsCheck"] = 1;
                                table.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pattern 3: the group node's Tag becomes CtrlX_Sub. An empty group saves a row without
        /// system; otherwise one row per leaf below the group, down to the fourth level.
        /// </summary>
        private void makeRowDataGroup(TreeNode tnTop, DataTable table, int iCtrlX)
        {
            DataRow newRow = null;
            for (int i = 0; i < tnTop.GetNodeCount(false); i++)
            {
                TreeNode tnRCGroup = tnTop.Nodes[i];
                if (tnRCGroup.GetNodeCount(false) == 0)
                {
                    newRow = table.NewRow();
                    newRow["FormIndex"] = this.piFormIndex;
                    newRow["ControllerNo"] = this.piControllerNo;
                    newRow["ControllerID"] = this.piControllerID;
                    newRow["ControllerX"] = iCtrlX;
                    newRow["CtrlX_Sub"] = tnRCGroup.Tag;
                    newRow["Comment"] = getComment(tnTop.Text);
                    newRow["Accessory"] = getAccessory(iCtrlX);
                    newRow["VRF_No"] = 0;
                    newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                    newRow["Series"] = Utils._Series;
                    newRow["OutdoorIndex"] = 0;
                    newRow["Level1Index"] = 0;
                    newRow["Level1Name"] = "";
                    newRow["Level2Index"] = 0;
                    newRow["Level2Name"] = "";
                    newRow["Level3Index"] = 0;
                    newRow["Level3Name"] = "";
                    newRow["IsCheck"] = 0;
                    table.Rows.Add(newRow);
                }
                else
                {
                    for (int j = 0; j < tnRCGroup.GetNodeCount(false); j++)
                    {
                        TreeNode tnOutdoor = tnRCGroup.Nodes[j];
                        if (tnOutdoor.GetNodeCount(false) == 0)
                        {
                            newRow = table.NewRow();
                            newRow["FormIndex"] = this.piFormIndex;
                            newRow["ControllerNo"] = this.piControllerNo;
                            newRow["ControllerID"] = this.piControllerID;
                            newRow["ControllerX"] = iCtrlX;
                            newRow["CtrlX_Sub"] = tnRCGroup.Tag;
                            newRow["Comment"] = getComment(tnTop.Text);
                            newRow["Accessory"] = getAccessory(iCtrlX);
                            newRow["VRF_No"] = tnTop.Tag;
                            newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                            newRow["Series"] = Utils._Series;
                            newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                            newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                            newRow["Level1Name"] = tnOutdoor.Name;
                            newRow["Level2Index"] = 0;
                            newRow["Level2Name"] = "";
                            newRow["Level3Index"] = 0;
                            newRow["Level3Name"] = "";
                            newRow["IsCheck"] = 1;
                            table.Rows.Add(newRow);
                        }
                        else
                        {
                            for (int k = 0; k < tnOutdoor.GetNodeCount(false); k++)
                            {
                                TreeNode tnIndoor = tnOutdoor.Nodes[k];
                                if(tnIndoor.GetNodeCount(false) == 0)
                                {
                                    newRow = table.NewRow();
                                    newRow["FormIndex"] = this.piFormIndex;
                                    newRow["ControllerNo"] = this.piControllerNo;
                                    newRow["ControllerID"] = this.piControllerID;
                                    newRow["ControllerX"] = iCtrlX;
                                    newRow["CtrlX_Sub"] = tnRCGroup.Tag;
                                    newRow["Comment"] = getComment(tnTop.Text);
                                    newRow["Accessory"] = getAccessory(iCtrlX);
                                    newRow["VRF_No"] = tnTop.Tag;
                                    newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                                    string[] sTmp = tnOutdoor.Name.Split(' ');
                                    newRow["Series"] = sTmp[0];
                                    newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                                    newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                                    newRow["Level1Name"] = tnOutdoor.Name;
                                    
                                    // RC group Tags such as "5-2-7" save the group number 2 as
                                    // Level2Index; a plain integer Tag is saved as it is.
                                    string[] sTmp1 = tnIndoor.Tag.ToString().Split('-');
                                    newRow["Level2Index"] = (sTmp1.Length == 1) ? Convert.ToInt32(sTmp1[0]) : Convert.ToInt32(sTmp1[1]);
                                    newRow["Level2Name"] = tnIndoor.Name;
                                    newRow["Level3Index"] = 0;
                                    newRow["Level3Name"] = "";
                                    newRow["IsCheck"] = 1;
                                    table.Rows.Add(newRow);
                                    newRow = table.NewRow();
                                }
                                else
                                {
                                    for (int l = 0; l < tnIndoor.GetNodeCount(false); l++)
                                    {
                                        TreeNode tnConvertor = tnIndoor.Nodes[l];
                                        newRow = table.NewRow();
                                        newRow["FormIndex"] = this.piFormIndex;
                                        newRow["ControllerNo"] = this.piControllerNo;
                                        newRow["ControllerID"] = this.piControllerID;
                                        newRow["ControllerX"] = iCtrlX;
                                        newRow["CtrlX_Sub"] = tnRCGroup.Tag;
                                        newRow["Comment"] = getComment(tnTop.Text);
                                        newRow["Accessory"] = getAccessory(iCtrlX);
                                        newRow["VRF_No"] = tnTop.Tag;
                                        newRow["VRF_Name"] = getVRF_Name(Convert.ToInt32(newRow["VRF_No"]));
                                        newRow["OutdoorIndex"] = Convert.ToInt32(tnOutdoor.Tag) % piOutdNC;
                                        newRow["Level1Index"] = Convert.ToInt32(tnOutdoor.Tag) / piOutdNC;
                                        newRow["Level1Name"] = tnOutdoor.Name;
                                        
                                        string[] sTmp1 = tnIndoor.Tag.ToString().Split('-');
                                        // Level1Index 0 means a plain unit whose children are RC
                                        // groups, so the group number is taken; otherwise the
                                        // child is an outdoor under a converter and its integer
                                        // Tag is taken.
                                        if (Convert.ToInt32(newRow["Level1Index"]) == 0)
                                        {
                                            string[] sTmp = tnOutdoor.Name.Split(' ');
                                            newRow["Series"] = sTmp[0];
                                            newRow["Level2Index"] = Convert.ToInt32(sTmp1[1]);
                                        }
                                        else
                                        {
                                            string[] sTmp = tnIndoor.Name.Split(' ');
                                            newRow["Series"] = sTmp[0];
                                            newRow["Level2Index"] = Convert.ToInt32(sTmp1[0]);
                                        }
                                        newRow["Level2Name"] = tnIndoor.Name;
                                        newRow["Level3Index"] = tnConvertor.Tag;
                                        newRow["Level3Name"] = tnConvertor.Name;
                                        newRow["IsCheck"] = 1;
                                        table.Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverse lookup in pDictVRF; returns an empty string for 0 or any index not listed.
        /// </summary>
        private string getVRF_Name(int iIndex)
        {
            string sName = "";
            foreach (KeyValuePair<string, int> p in pDictVRF)
            {
                if (iIndex == p.Value)
                {
                    sName = p.Key;
                    break;
                }
            }
            return sName;
        }

        /// <summary>
        /// Returns the text between the first '(' and the last character, which is taken to be ')':
        /// "TP3 (Lobby)" gives "Lobby"; without '(' the result is empty.
        /// </summary>
        private string getComment(string sNodeText)
        {
            string sComment = "";
            int nPosition = sNodeText.IndexOf("(");
            if (nPosition >= 0)
            {
                sComment = sNodeText.Substring(nPosition + 1, sNodeText.Length - nPosition - 2);
            }
            return sComment;
        }

        /// <summary>
        /// Builds the accessory string from the grid: "0" when the model has none, else one flag
        /// per row after the instance's header until the next header, so checked then unchecked
        /// gives "1,0". An instance missing from the grid gives an empty string.
        /// </summary>
        private string getAccessory(int iCtrlX)
        {
            string sAccessory = "0";
            if (this.pComboBox.Items.Count == 0)
            {
                return sAccessory;
            }
            sAccessory = "";
            int r = 0;
            string sCtrlName = this.psControllerName + iCtrlX.ToString();
            while (r < this.dataGridViewEx1.RowCount)
            {
                if (dataGridViewEx1[1, r].Value == null)
                {
                    ++r;
                    continue;
                }
                if (sCtrlName == dataGridViewEx1[1, r].Value.ToString())
                {
                    for (int i = 1; r + i < this.dataGridViewEx1.RowCount; i++)
                    {
                        if ((dataGridViewEx1[1, r + i].Value != null) && (dataGridViewEx1[1, r + i].Value.ToString() != ""))
                        {
                            break;
                        }
                        if (dataGridViewEx1[2, r + i].Value == null)
                        {
                            break;
                        }
                        if (Convert.ToInt32(dataGridViewEx1[2, r + i].Value) == 1)
                        {
                            sAccessory += ",1";
                        }
                        else
                        {
                            sAccessory += ",0";
                        }
                    }
                    break;
                }
                r++;
            }
            if (sAccessory != "")
            {
                sAccessory = sAccessory.Remove(0, 1);
            }
            return sAccessory;
        }

        /// <summary>
        /// Rereads the rows just saved, counts instances by changes of ControllerX and updates this
        /// controller's count. Then counts per accessory position how many instances have it
        /// checked and updates each accessory controller; pattern 3 sums all four group counts into
        /// one update for the model. Flags "1,0" and "1,1" give counts 2 and 1.
        /// </summary>
        private void update_D_Controllers()
        {
            DataView dView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Controller(this.piFormIndex, this.piControllerID));
            List<string> listAccess = new List<string>();
            int nPrevID = 0;
            int nControllers = 0;
            for (int i = 0; i < dView.Count; i++)
            {
                if (this.piControllerID != Convert.ToInt32(dView[i]["ControllerID"]) ||
                    nPrevID != Convert.ToInt32(dView[i]["ControllerX"]))
                {
                    nPrevID = Convert.ToInt32(dView[i]["ControllerX"]);
                    nControllers++;
                    listAccess.Add(dView[i]["Accessory"].ToString());
                }
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_Controllers(Utils._Series, piControllerID, nControllers, 1);

            if (pComboBox.Items.Count == 0)
            {
                return;
            }
            int[] nAccess = new int[pComboBox.Items.Count];
            string[] sAccesses = listAccess.ToArray();
            for (int i = 0; i < sAccesses.GetLength(0); i++)
            {
                string[] sAcces = sAccesses[i].Split(',');
                int j = 0;
                foreach (string s in sAcces)
                {
                    if (s == "1")
                    {
                        nAccess[j]++;
                    }
                    j++;
                }
            }

            string sCtrlName = null;
            int nCtrlID = 0;
            switch (this.piPatternNo)
            {
                case 1:
                case 2:
                case 4:
                    for (int i = 0; i < this.pComboBox.Items.Count; i++)
                    {
                        sCtrlName = pComboBox.Items[i].ToString();
                        nCtrlID = pDictComboBox[sCtrlName];
                        ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_Controllers(Utils._Series, nCtrlID, nAccess[i], 1);
                    }
                    break;
                case 3:
                    sCtrlName = pComboBox.Items[0].ToString();
                    nCtrlID = pDictComboBox[sCtrlName];
                    int nRCSum = 0;
                    for (int i = 0; i < this.pComboBox.Items.Count; i++)
                    {
                        nRCSum += nAccess[i];
                    }
                    ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_Controllers(Utils._Series, nCtrlID, nRCSum, 1);
                    break;
            }
        }

        /// <summary>
        /// Only sets Utils._ControllerChange: true when the final instance count differs from the
        /// count listed in the definition; update_D_SA_Node reads it.
        /// </summary>
        private void export_RTF()
        {
            Utils._ControllerChange = (this.pDictCtrl.Count == this.piCntrllrNos) ? false : true;
        }

        /// <summary>
        /// Pattern 1 only: renumbers Node_Index of every unit by its position under each system
        /// across the instances, then saves the table and reloads the shared Utils._dstVRFNode with
        /// its key. Example: a system with outdoor Tag 1 and converter Tag 2000 holding outdoors 3
        /// and 4 gives Node_Index 0, 1, 2 and 3.
        /// </summary>
        private void update_D_VRF_Node()
        {
            if (this.piPatternNo != 1)
            {
                return;
            }

            DataTable newTable = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
            int nVRF_Index = 0;
            int nLevel_H = 0;
            int nOut_Index = 0;
            int nNetConv_Index = 0;
            int nNo = 0;

            foreach (KeyValuePair<string, TreeNode> p in pDictCtrl)
            {
                TreeNode tnCtrl = p.Value;
                if (tnCtrl.GetNodeCount(false) != 0)
                {
                    for (int i = 0; i < tnCtrl.GetNodeCount(false); i++)
                    {
                        TreeNode tnVRF = tnCtrl.Nodes[i];
                        nVRF_Index = Convert.ToInt32(tnVRF.Tag);
                        nNo = 0;
                        for (int j = 0; j < tnVRF.GetNodeCount(false); j++)
                        {
                            TreeNode tnOutindr = tnVRF.Nodes[j];
                            // Level_H is the tree level minus one: units directly under the system
                            // are 1, units under a converter 2.
                            nLevel_H = tnOutindr.Level - 1;
                            nOut_Index = Convert.ToInt32(tnOutindr.Tag) % piOutdNC;
                            nNetConv_Index = Convert.ToInt32(tnOutindr.Tag) / piOutdNC;
                            updateDataTable(newTable, nVRF_Index, nLevel_H, nOut_Index, nNetConv_Index, nNo);
                            nNo++;
                            // Nodes with outdoor part 0 have their children numbered right after
                            // them, with the parent's NetConv index and their own Tag as outdoor
                            // index.
                            if (nOut_Index == 0)
                            {
                                for (int k = 0; k < tnOutindr.GetNodeCount(false); k++)
                                {
                                    TreeNode tnIndr = tnOutindr.Nodes[k];
                                    nLevel_H = tnIndr.Level - 1;
                                    nOut_Index = Convert.ToInt32(tnIndr.Tag);
                                    updateDataTable(newTable, nVRF_Index, nLevel_H, nOut_Index, nNetConv_Index, nNo);
                                    nNo++;
                                }
                            }
                        }
                    }
                }
            }

            DataView dView = new DataView(newTable);
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Node(dView);
            Utils._dstVRFNode.Reset();
            Utils._dstVRFNode.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData(""));
            Utils._dstVRFNode.Tables[0].PrimaryKey = new System.Data.DataColumn[] {
                Utils._dstVRFNode.Tables[0].Columns["VRF_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Series"],
                Utils._dstVRFNode.Tables[0].Columns["Node_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Outdr_Index"] };
        }

        /// <summary>
        /// Sets Node_Index on the first row matching system, level, outdoor and NetConv index; with
        /// no match the table stays unchanged.
        /// </summary>
        private void updateDataTable(DataTable pDataTable, int pVRF_Index, int pLevel, int pOutdr, int pNetConv, int pNode_Index)
        {
            for (int i = 0; i < pDataTable.Rows.Count; i++)
            {
                if ((Convert.ToInt32(pDataTable.Rows[i]["VRF_Index"]) == pVRF_Index)
                    && Convert.ToInt32(pDataTable.Rows[i]["Level_H"]) == pLevel
                    && Convert.ToInt32(pDataTable.Rows[i]["Outdr_Index"]) == pOutdr
                    && Convert.ToInt32(pDataTable.Rows[i]["NetConv_Index"]) == pNetConv)
                {
                    pDataTable.Rows[i]["Node_Index"] = pNode_Index;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs only when the instance count changed. For node rows with Outdr_Type 0 or less,
        /// Node_Kind other than "Network" and a controller other than Utils.ID_Lon_Convertor, the
        /// last word of Node_Uname is read as ControllerX ("TP 3" gives 3); the row is deleted when
        /// no saved controller row has that ID and number, and the rest is written back.
        /// </summary>
        private void update_D_SA_Node()
        {
            if (!Utils._ControllerChange)
            {
                return;
            }
            DataView dView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Controller", "", ""));
            DataTable dTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "VRF_Index, SA_Seqno, SA_Segment", "");
            DataRow dRowSADel = null;
            int nID = 0;
            int nX = 0;
            // Iterates from the end; Delete only marks rows, and AcceptChanges removes them before
            // the table is rewritten.
            for (int j = dTbl.Rows.Count - 1; j >= 0; j--)
            {
                dRowSADel = dTbl.Rows[j];
                if ((Convert.ToInt32(dRowSADel["Outdr_Type"]) <= 0) && (dRowSADel["Node_Kind"].ToString() != "Network"))
                {
                    nID = Convert.ToInt32(dRowSADel["CntrllrID"]);
                    if (nID != Utils.ID_Lon_Convertor)
                    {
                        string[] sNames = dRowSADel["Node_Uname"].ToString().Split(' ');
                        nX = (sNames.Length == 0) ? 0 : Convert.ToInt32(sNames[sNames.Length - 1]);
                        if (nX != 0)
                        {
                            dView.RowFilter = string.Format("ControllerID={0} AND ControllerX={1}", nID, nX);
                            if (dView.Count == 0)
                            {
                                dRowSADel.Delete();
                            }
                        }
                    }
                }
            }
            dTbl.AcceptChanges();
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl, 1, 0);
        }

        /// <summary>
        /// Saves the hide-registered setting as reference 1 whenever the dialog closes, Cancel
        /// included; Load reads it next time.
        /// </summary>
        private void F21_Controller_Set_FormClosed(object sender, FormClosedEventArgs e)
        {
            int RefValue_Index = (radioButton1.Checked) ? 1 : 0;
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(1, RefValue_Index, "", "Registered units");
        }

        /// <summary>
        /// Opens the RC group dialog for the selected system; after OK the outdoor-indoor data is
        /// reloaded, the shown instance regrouped and the dialog refreshed.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string sSelItem = this.comboBox1.SelectedItem.ToString();
            int nVRF_Index = this.pDictVRF[sSelItem];
            if (F22_RC_Group.ShowMiniForm(nVRF_Index) == "OK")
            {
                this.dTbl_VRF_OutIn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_Outdoor_Indoor();
                this.dView_VRF_OutIn = new System.Data.DataView(dTbl_VRF_OutIn);
                refreshTreeViewRCGr(nVRF_Index);
                refreshDisplay(false);
            }
        }

        /// <summary>
        /// Rebuilds the shown pattern 3 instance so its RC groups match the current data. Instance,
        /// group and unit nodes are copied, converter branches unchanged. For a plain unit it
        /// records which group numbers and which "group-indoor" pairs were present, then recreates
        /// each recorded group above 0 with its current indoors and an RC Gr.0 node per ungrouped
        /// indoor recorded as "0-indoor". The result replaces the tree and the dictionary entry.
        /// </summary>
        private void refreshTreeViewRCGr(int piVRF_Index)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();

            if (multiSelectTreeview1.Nodes.Count == 0)
            {
                return;
            }
            TreeNode nodeSys = multiSelectTreeview1.Nodes[0];
            TreeNode nodeSys1 = new TreeNode();
            nodeSys1.Name = nodeSys.Name;
            nodeSys1.Text = nodeSys.Text;
            nodeSys1.ImageIndex = nodeSys.ImageIndex;
            nodeSys1.SelectedImageIndex = nodeSys.SelectedImageIndex;
            nodeSys1.Tag = nodeSys.Tag;

            for (int i = 0; i < nodeSys.GetNodeCount(false); i++)
            {
                TreeNode nodeTops = nodeSys.Nodes[i];
                TreeNode nodeTop = new TreeNode();
                nodeTop.Name = nodeTops.Name;
                nodeTop.Text = nodeTops.Text;
                nodeTop.ImageIndex = nodeTops.ImageIndex;
                nodeTop.SelectedImageIndex = nodeTops.SelectedImageIndex;
                nodeTop.Tag = nodeTops.Tag;
                nodeSys1.Nodes.Add(nodeTop);
                for (int j = 0; j < nodeTops.GetNodeCount(false); j++)
                {
                    TreeNode nodeLevel1s = nodeTops.Nodes[j];
                    TreeNode nodeLevel1 = new TreeNode();
                    nodeLevel1.Name = nodeLevel1s.Name;
                    nodeLevel1.Text = nodeLevel1s.Text;
                    nodeLevel1.ImageIndex = nodeLevel1s.ImageIndex;
                    nodeLevel1.SelectedImageIndex = nodeLevel1s.SelectedImageIndex;
                    nodeLevel1.Tag = nodeLevel1s.Tag;
                    nodeTop.Nodes.Add(nodeLevel1);

                    if (nodeLevel1.ImageIndex == 15)//network
                    {
                        for (int n = 0; n < nodeLevel1s.GetNodeCount(false); n++)
                        {
                            TreeNode nodeLevel2s = nodeLevel1s.Nodes[n];
                            TreeNode nodeLevel2 = new TreeNode();
                            nodeLevel2.Name = nodeLevel2s.Name;
                            nodeLevel2.Text = nodeLevel2s.Text;
                            nodeLevel2.ImageIndex = nodeLevel2s.ImageIndex;
                            nodeLevel2.SelectedImageIndex = nodeLevel2s.SelectedImageIndex;
                            nodeLevel2.Tag = nodeLevel2s.Tag;
                            nodeLevel1.Nodes.Add(nodeLevel2);
                            for (int k = 0; k < nodeLevel2s.GetNodeCount(false); k++)
                            {
                                TreeNode node = nodeLevel2s.Nodes[k];
                                TreeNode nodee = new TreeNode();
                                nodee.Name = node.Name;
                                nodee.Text = node.Text;
                                nodee.ImageIndex = node.ImageIndex;
                                nodee.SelectedImageIndex = node.SelectedImageIndex;
                                nodee.Tag = node.Tag;
                                nodeLevel2.Nodes.Add(nodee);
                            }
                        }
                    }
                    else
                    {
                        int nRCGrNo = 0;
                        dict.Clear();
                        for (int k = 0; k < nodeLevel1s.GetNodeCount(false); k++)
                        {
                            TreeNode node = nodeLevel1s.Nodes[k];

                            // Group number is the middle part of the RC group Tag: "5-2-7" gives
                            // 2.
                            nRCGrNo = Convert.ToInt32(node.Tag.ToString().Split('-')[1]);
                            if (nRCGrNo > 0 && !dict.ContainsKey(nRCGrNo.ToString()))
                            {
                                dict.Add(nRCGrNo.ToString(), 1);
                            }
                            for (int l = 0; l < node.GetNodeCount(false); l++)
                            {
                                TreeNode nod = node.Nodes[l];
                                string RCGrTag = nRCGrNo.ToString() + "-" + nod.Tag.ToString();
                                if (!dict.ContainsKey(RCGrTag))
                                {
                                    dict.Add(RCGrTag, 1);
                                }
                            }
                        }

                        int nOutdoorNo = Convert.ToInt32(nodeLevel1.Tag) % piOutdNC;
                        // Leaves the shared view filtered and sorted; createTreeViewNode resets
                        // both before reading.
                        dView_VRF_OutIn.RowFilter = "VRF_System = " + piVRF_Index.ToString()
                            + " AND O_No = " + nOutdoorNo.ToString() + " AND NetConv_Index = 0";
                        dView_VRF_OutIn.Sort = "RCGrNo, CnectOrder";
                        nRCGrNo = 0;
                        TreeNode tnRCGrTop = null;
                        for (int k = 0; k < dView_VRF_OutIn.Count; k++)
                        {
                            // Rows come sorted by group and connection order, so a new group node
                            // starts whenever RCGrNo changes; groups not present before are
                            // skipped together with their rows.
                            if(Convert.ToInt32(dView_VRF_OutIn[k]["RCGrNo"]) != 0)
                            {
                                if (nRCGrNo != Convert.ToInt32(dView_VRF_OutIn[k]["RCGrNo"]))
                                {
                                    nRCGrNo = Convert.ToInt32(dView_VRF_OutIn[k]["RCGrNo"]);
                                    tnRCGrTop = null;
                                    if (!dict.ContainsKey(nRCGrNo.ToString()))
                                    {
                                        continue;
                                    }
                                    tnRCGrTop = new TreeNode();
                                    string name = "RC Gr." + nRCGrNo.ToString();
                                    tnRCGrTop.Name = tnRCGrTop.Text = name;
                                    tnRCGrTop.ImageIndex = tnRCGrTop.SelectedImageIndex = 16;
                                    string tag = nOutdoorNo.ToString() + "-" + nRCGrNo.ToString() + "-" + dView_VRF_OutIn[k]["I_No"].ToString();
                                    tnRCGrTop.Tag = tag;
                                    nodeLevel1.Nodes.Add(tnRCGrTop);
                                }

                                if (tnRCGrTop != null)
                                {
                                    TreeNode tnIndoorName = new TreeNode();
                                    string name = dView_VRF_OutIn[k]["Indoor"].ToString() + " " + dView_VRF_OutIn[k]["IndoorModel"].ToString();
                                    tnIndoorName.Name = tnIndoorName.Text = name;
                                    tnIndoorName.ImageIndex = tnIndoorName.SelectedImageIndex = 13;
                                    tnIndoorName.Tag = Convert.ToInt32(dView_VRF_OutIn[k]["I_No"]);
                                    tnRCGrTop.Nodes.Add(tnIndoorName);
                                }
                            }
                        }
                        nRCGrNo = 0;
                        // Ungrouped indoors (RCGrNo 0 or less) each come back as their own RC Gr.0
                        // node if the instance held them before.
                        for (int k = 0; k < dView_VRF_OutIn.Count; k++)
                        {
                            if (Convert.ToInt32(dView_VRF_OutIn[k]["RCGrNo"]) <= 0)
                            {
                                string strTmp = nRCGrNo.ToString() + "-" + dView_VRF_OutIn[k]["I_No"].ToString();
                                if (dict.ContainsKey(strTmp))
                                {
                                    tnRCGrTop = new TreeNode();
                                    string name = "RC Gr." + nRCGrNo.ToString();
                                    tnRCGrTop.Name = tnRCGrTop.Text = name;
                                    tnRCGrTop.ImageIndex = tnRCGrTop.SelectedImageIndex = 16;

                                    string tag = nOutdoorNo.ToString() + "-" + nRCGrNo.ToString() + "-" + dView_VRF_OutIn[k]["I_No"].ToString();
                                    tnRCGrTop.Tag = tag;
                                    nodeLevel1.Nodes.Add(tnRCGrTop);

                                    TreeNode tnIndoorName = new TreeNode();
                                    string name1 = dView_VRF_OutIn[k]["Indoor"].ToString() + " " + dView_VRF_OutIn[k]["IndoorModel"].ToString();
                                    tnIndoorName.Name = tnIndoorName.Text = name1;
                                    tnIndoorName.ImageIndex = tnIndoorName.SelectedImageIndex = 13;
                                    tnIndoorName.Tag = Convert.ToInt32(dView_VRF_OutIn[k]["I_No"]);
                                    tnRCGrTop.Nodes.Add(tnIndoorName);
                                }
                            }
                        }
                    }
                }
            }
            multiSelectTreeview1.Nodes.Clear();
            multiSelectTreeview1.Nodes.Add(nodeSys1);

            string skey = multiSelectTreeview1.Nodes[0].Name;
            if (pDictCtrl.ContainsKey(skey))
            {
                pDictCtrl[skey] = multiSelectTreeview1.Nodes[0];
            }
        }

        //---------------------------------------------------------------------
        //  DESIGNER
        //---------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tsBtn_Add;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Grid of instance blocks; its designer columns are replaced in Load.
        /// </summary>
        private Inst_Const.CustomTool.DataGridViewEx dataGridViewEx1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton tsBtn_Del;
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Left tree: the instance selected in the grid, holding the dictionary node itself.
        /// </summary>
        private Inst_Const.CustomTool.MultiSelectTreeview multiSelectTreeview1;
        /// <summary>
        /// Right tree: units still available, rebuilt by setTreeviewInVRFSystem on every refresh.
        /// </summary>
        private Inst_Const.CustomTool.MultiSelectTreeview multiSelectTreeview2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelOutdoor;
        private System.Windows.Forms.Label labelIndoor;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.Label labelOutdoorMax;
        private System.Windows.Forms.Label labelIndoorMax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelVrfIndr;
        private System.Windows.Forms.Label lblModel2;
        /// <summary>
        /// When checked, units already held by an instance are left out of the unit tree and drags
        /// move instead of copy.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.Label labelCtrlSum;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label labelRCGr;

        /// <summary>
        /// Disposes the designer component container, which owns imageList1, then the form itself;
        /// ShowMiniForm calls this after reading the result.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; it wires the buttons, toolbar, combo box, radio button and form events,
        /// while grid and tree handlers are wired in Load. The checked state of radioButton1 set
        /// here is overwritten in Load from the saved setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F21_Controller_Set));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblModel2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dataGridViewEx1 = new Inst_Const.CustomTool.DataGridViewEx();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Del = new System.Windows.Forms.ToolStripButton();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelOutdoor = new System.Windows.Forms.Label();
            this.labelIndoor = new System.Windows.Forms.Label();
            this.labelOutdoorMax = new System.Windows.Forms.Label();
            this.labelIndoorMax = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelVrfIndr = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.labelCtrlSum = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.multiSelectTreeview1 = new Inst_Const.CustomTool.MultiSelectTreeview();
            this.multiSelectTreeview2 = new Inst_Const.CustomTool.MultiSelectTreeview();
            this.labelRCGr = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            this.tsBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(231)))));
            this.panel1.Controls.Add(this.lblModel2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.dataGridViewEx1);
            this.panel1.Controls.Add(this.tsBtn);
            this.panel1.Controls.Add(this.lblModel);
            this.panel1.Controls.Add(this.lblType);
            this.panel1.Location = new System.Drawing.Point(21, 77);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 547);
            this.panel1.TabIndex = 0;
            // 
            // lblModel2
            // 
            this.lblModel2.AutoSize = true;
            this.lblModel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel2.Location = new System.Drawing.Point(18, 68);
            this.lblModel2.Name = "lblModel2";
            this.lblModel2.Size = new System.Drawing.Size(43, 16);
            this.lblModel2.TabIndex = 5;
            this.lblModel2.Text = "Model";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(14, 407);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 120);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // dataGridViewEx1
            // 
            this.dataGridViewEx1.AllowUserToAddRows = false;
            this.dataGridViewEx1.AllowUserToDeleteRows = false;
            this.dataGridViewEx1.AllowUserToResizeColumns = false;
            this.dataGridViewEx1.AllowUserToResizeRows = false;
            this.dataGridViewEx1.AutoFocusOut = true;
            this.dataGridViewEx1.BackgroundColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataGridViewEx1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEx1.IsSetColor = true;
            this.dataGridViewEx1.Location = new System.Drawing.Point(14, 97);
            this.dataGridViewEx1.MultiSelect = false;
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowTemplate.Height = 21;
            this.dataGridViewEx1.Size = new System.Drawing.Size(390, 292);
            this.dataGridViewEx1.TabIndex = 3;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 30;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "System Name";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 20;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Comment";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 200;
            // 
            // tsBtn
            // 
            this.tsBtn.BackColor = System.Drawing.Color.White;
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Add,
            this.toolStripSeparator1,
            this.tsBtn_Del});
            this.tsBtn.Location = new System.Drawing.Point(264, 59);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(64, 25);
            this.tsBtn.TabIndex = 2;
            // 
            // tsBtn_Add
            // 
            this.tsBtn_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Add.Name = "tsBtn_Add";
            this.tsBtn_Add.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Add.Text = "toolStripButton1";
            this.tsBtn_Add.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Del
            // 
            this.tsBtn_Del.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Del.Name = "tsBtn_Del";
            this.tsBtn_Del.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Del.Text = "toolStripButton1";
            this.tsBtn_Del.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel.Location = new System.Drawing.Point(18, 44);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(43, 16);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "Model";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(18, 20);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 16);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Type";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(22, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Controller登録";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(778, 643);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(898, 643);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(22, 22);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 24);
            this.comboBox1.TabIndex = 8;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(380, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 17);
            this.label2.TabIndex = 13;
            this.label2.Text = "Max";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(380, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 17);
            this.label3.TabIndex = 14;
            this.label3.Text = "Outdoor";
            // 
            // labelOutdoor
            // 
            this.labelOutdoor.BackColor = System.Drawing.Color.White;
            this.labelOutdoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOutdoor.Location = new System.Drawing.Point(491, 55);
            this.labelOutdoor.Name = "labelOutdoor";
            this.labelOutdoor.Size = new System.Drawing.Size(54, 17);
            this.labelOutdoor.TabIndex = 15;
            this.labelOutdoor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelIndoor
            // 
            this.labelIndoor.BackColor = System.Drawing.Color.White;
            this.labelIndoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIndoor.Location = new System.Drawing.Point(663, 55);
            this.labelIndoor.Name = "labelIndoor";
            this.labelIndoor.Size = new System.Drawing.Size(54, 17);
            this.labelIndoor.TabIndex = 16;
            this.labelIndoor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOutdoorMax
            // 
            this.labelOutdoorMax.BackColor = System.Drawing.Color.White;
            this.labelOutdoorMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelOutdoorMax.Location = new System.Drawing.Point(491, 39);
            this.labelOutdoorMax.Name = "labelOutdoorMax";
            this.labelOutdoorMax.Size = new System.Drawing.Size(54, 17);
            this.labelOutdoorMax.TabIndex = 18;
            this.labelOutdoorMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelIndoorMax
            // 
            this.labelIndoorMax.BackColor = System.Drawing.Color.White;
            this.labelIndoorMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIndoorMax.Location = new System.Drawing.Point(663, 39);
            this.labelIndoorMax.Name = "labelIndoorMax";
            this.labelIndoorMax.Size = new System.Drawing.Size(54, 17);
            this.labelIndoorMax.TabIndex = 19;
            this.labelIndoorMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(552, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 17);
            this.label4.TabIndex = 20;
            this.label4.Text = "Max";
            // 
            // labelVrfIndr
            // 
            this.labelVrfIndr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelVrfIndr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVrfIndr.Location = new System.Drawing.Point(552, 55);
            this.labelVrfIndr.Name = "labelVrfIndr";
            this.labelVrfIndr.Size = new System.Drawing.Size(112, 17);
            this.labelVrfIndr.TabIndex = 21;
            this.labelVrfIndr.Text = "Indoor";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(749, 54);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(135, 19);
            this.radioButton1.TabIndex = 22;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "登録済みは表示しない";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // stsStrip
            // 
            this.stsStrip.Location = new System.Drawing.Point(0, 681);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(1016, 22);
            this.stsStrip.TabIndex = 23;
            this.stsStrip.Text = "statusStrip1";
            // 
            // labelCtrlSum
            // 
            this.labelCtrlSum.AutoSize = true;
            this.labelCtrlSum.Location = new System.Drawing.Point(199, 29);
            this.labelCtrlSum.Name = "labelCtrlSum";
            this.labelCtrlSum.Size = new System.Drawing.Size(0, 15);
            this.labelCtrlSum.TabIndex = 25;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(794, 10);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(160, 40);
            this.button3.TabIndex = 26;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // multiSelectTreeview1
            // 
            this.multiSelectTreeview1.AllowDrop = true;
            this.multiSelectTreeview1.CheckBoxes = true;
            this.multiSelectTreeview1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.multiSelectTreeview1.Location = new System.Drawing.Point(454, 77);
            this.multiSelectTreeview1.Name = "multiSelectTreeview1";
            this.multiSelectTreeview1.Size = new System.Drawing.Size(278, 547);
            this.multiSelectTreeview1.TabIndex = 12;
            // 
            // multiSelectTreeview2
            // 
            this.multiSelectTreeview2.AllowDrop = true;
            this.multiSelectTreeview2.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.multiSelectTreeview2.Location = new System.Drawing.Point(745, 77);
            this.multiSelectTreeview2.Name = "multiSelectTreeview2";
            this.multiSelectTreeview2.Size = new System.Drawing.Size(260, 548);
            this.multiSelectTreeview2.TabIndex = 11;
            // 
            // labelRCGr
            // 
            this.labelRCGr.BackColor = System.Drawing.Color.White;
            this.labelRCGr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRCGr.Location = new System.Drawing.Point(606, 627);
            this.labelRCGr.Name = "labelRCGr";
            this.labelRCGr.Size = new System.Drawing.Size(126, 21);
            this.labelRCGr.TabIndex = 27;
            this.labelRCGr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // F21_Controller_Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(188)))), ((int)(((byte)(205)))));
            this.ClientSize = new System.Drawing.Size(1016, 703);
            this.Controls.Add(this.labelRCGr);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.labelCtrlSum);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.labelVrfIndr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelIndoorMax);
            this.Controls.Add(this.labelOutdoorMax);
            this.Controls.Add(this.labelIndoor);
            this.Controls.Add(this.labelOutdoor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.multiSelectTreeview1);
            this.Controls.Add(this.multiSelectTreeview2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F21_Controller_Set";
            this.Text = "Controller設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.F21_Controller_Set_FormClosed);
            this.Load += new System.EventHandler(this.F21_Controller_Set_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
