/*
 * Builds the data behind a form that shows the indoor units, outdoor models and other units of one
 * outdoor system on three tabbed grids, and tracks remote-controller line counts for each indoor
 * unit. The constructor stores the outdoor index, creates the controls, sets up the option list
 * and option grid in init_Object, and only then attaches the event handlers. Callers hand in the
 * unit arrays, the selected row and the per-indoor line table through write-only properties. The
 * Make*DataTable methods turn these into grid tables. Reset_RCInfo_IndoorDttbl copies updated line
 * counts back into the indoor table and enables or disables button2 from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;
using NewVRF.CustomTool;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace NewVRF.Forms
{
    public partial class Options_Form : Form
    {
        /// <summary>
        /// Helper objects made once per form: CM supplies the unit views and button images, DA the
        /// controller images and the refrigerant check.
        /// </summary>
        private CommonModule CM = new CommonModule();
        private DataAccess_Class DA = new DataAccess_Class();
        private CF_Option Optn = new CF_Option();

        #region Build Setting 

        /// <summary>
        /// These start at -1, a value no grid row index can take.
        /// </summary>
        private int gi_PrvOdrIdx = -1;
        private int gi_PrvOtdrOdrIdx = -1;
        private int gi_PrvUnitOdrIdx = -1;
        /// <summary>
        /// Set once by the constructor and passed to CM.MakeDtView_Indoor and
        /// CM.MakeDtView_Outdoor, so both unit tables describe the same system.
        /// </summary>
        private string gs_OtdrIdx;
        private System.Data.DataTable g_wdtOptItem;
        private System.Data.DataTable g_wdtOutrOptItem;

        /// <summary>
        /// Reset_RCInfo_IndoorDttbl reads this table's rows by position and compares that position
        /// to dtGV_Indoor.CurrentCell.RowIndex, so row i of the table must be row i of the grid.
        /// </summary>
        private DataTable g_IndoorDttbl;
        private DataTable g_OutdoorDttbl;
        private DataTable g_OtherUnitDttbl;
        private DataTable gdt_Option;
        private DataTable gdt_OptionNos;
        private DataTable gdt_OutrOption;
        private DataTable gdt_OutrOptionNos;
        private DataTable gdt_OtherOption;
        private DataTable gdt_OtherOptionNos;
        private DataTable gdt_RCInfo;

        /// <summary>
        /// Reset_RCInfo_IndoorDttbl compares this with each row's INDR_Index to find the unit whose
        /// error flag is recalculated.
        /// </summary>
        private int gi_INDR_Index;
        private int gi_PrvINDR_Index;
        private int gi_OutDR_Index;
        private int gi_PrvOutDR_Index;
        private int gi_Unit_SeqNo;
        private int gi_PrvUnit_SeqNo;

        private Color g_SelectedBackColor = Color.FromArgb(0, 120, 215);
        private DataRow g_wdtRow;

        #endregion Build Setting 

        #region Option Setting 

        private DataTable gd_IndrOption;
        private DataTable gd_IndrOptionMod;
        private List<int> glst_DeletedIndr;

        /// <summary>
        /// Unlike most tables here, this one and gdt_Network start as empty tables rather than
        /// null.
        /// </summary>
        private DataTable gdt_NetworkDetail = new DataTable();
        private string gs_WifiADPName = "";

        private DataTable gd_OutdrOption;
        private DataTable gd_OutdrOptionMod;
        private List<_ArgumentInfo> glst_DeletedOutdr;

        private DataTable gd_OthrOption;
        private DataTable gd_OthrOptionMod;
        private List<_ArgumentInfo> glst_DeletedOthr;


        private DataTable gd_RoomInOut;

        private DataTable gd_InA;
        private DataTable gd_OutA;

        private DataTable gd_InOptA;
        private DataTable gd_OutOptA;

        private DataTable gd_Options;
        private DataTable gd_OptionKinds;

        private DataTable gdt_Network = new DataTable();
        #endregion Option Setting 
 



        private bool gb_ready;
        /// <summary>
        /// Row to select in dtGV_Indoor when Change_BtnText runs; it is used only when it is
        /// smaller than the row count.
        /// </summary>
        private int gi_odrIdx;
        /// <summary>
        /// MakeOtherUnitDataTable reads this array first and falls back to g_BranchBox only when it
        /// is null.
        /// </summary>
        private RBPipeUnit[] g_RbUnit;
        private BranchBox[] g_BranchBox;

        private string gs_DsgnRCName = "";
        private int gi_PrvTabIdx;
        private int gi_Material_Kind;

        private bool gb_showing;
        /// <summary>
        /// Per-indoor line counts, found by INDR_Index. MakeIndoorDataTable adds the RC1_Type and
        /// RC2_Type columns to it and fills them in.
        /// </summary>
        private DataTable gdt_IndoorRcLine;
        private bool gb_MkRcCmbFlg;

        private bool gb_NoRc_Permit;

        // NETWORK VARIABLE 
        private bool gb_SNLoad;
        private int gi_PrevNos;
        /// <summary>
        /// A negative value keeps button2 disabled even when every group line count is valid.
        /// </summary>
        private int gi_NetwrkErr;
        private string gs_Ref = "";

        private DataTable gdt_NetWrkOption;

        private const int ci_panel1_defaultH = 570;
        private const int ci_panel1_underH = 90;

        //R32_SONG
        private bool gb_SONG = false;

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combRC2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combRC1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private NewVRF.CustomTool.DataGridViewEx dtGV_Option;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListView lvOption;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbl_Indoor;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private NewVRF.CustomTool.DataGridViewEx dtGV_Indoor;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private NewVRF.CustomTool.DataGridViewEx dtGV_Outdoor;
        private NewVRF.CustomTool.DataGridViewEx dtGV_Others;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.TextBox tbx_R32;
        private System.Windows.Forms.PictureBox pbx_R32;

        #endregion Controls


        /// <summary>
        /// Write-only properties: each one only stores its value in a field that the table builders
        /// and Change_BtnText read later.
        /// </summary>
        public int Indoor_OrdrIndex
        {
            set
            {
                gi_odrIdx = value;
            }
        }
        public RBPipeUnit[] RbUnits
        {
            set
            {
                g_RbUnit = value;
            }
        }

        public BranchBox[] BranchBoxes
        {
            set
            {
                g_BranchBox = value;

            }
        }
        /// <summary>
        /// Must be set before MakeIndoorDataTable runs, because that method adds columns to this
        /// table and looks up rows in it.
        /// </summary>
        public DataTable IndoorRrLine
        {
            set
            {
                gdt_IndoorRcLine = value;
            }
        }


        public bool NoRcPermit
        {
            set
            {
                gb_NoRc_Permit = value;
            }
        }


        /// <summary>
        /// Controls exist only after InitializeComponent, so the button images and init_Object come
        /// after it. The handlers are attached after init_Object, so its list and grid setup runs
        /// without them.
        /// </summary>
        public Options_Form(string ps_OtdrIdx)
        {
            gs_OtdrIdx = ps_OtdrIdx;
            gb_showing = false;
            InitializeComponent();

            CM.button_Image(button1, 11);
            CM.button_Image(button2, 10);
            CM.button_Image(button3, 9);


            init_Object();

            

            dtGV_Indoor.CellContentClick += new DataGridViewCellEventHandler(dtGV_CellContentClick);
            dtGV_Indoor.SelectionChanged += new EventHandler(dtGV_SelectionChanged);
            dtGV_Outdoor.CellContentClick += new DataGridViewCellEventHandler(dtGV_CellContentClick);
            dtGV_Outdoor.SelectionChanged += new EventHandler(dtGV_SelectionChanged);

            dtGV_Others.CellContentClick += new DataGridViewCellEventHandler(dtGV_CellContentClick);
            dtGV_Others.SelectionChanged += new EventHandler(dtGV_SelectionChanged);

            lvOption.ItemChecked += new ItemCheckedEventHandler(lvOption_ItemChecked);
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);

            combRC1.SelectedIndexChanged += new EventHandler(CombRC_SelectedIndexChanged);
            combRC2.SelectedIndexChanged += new EventHandler(CombRC_SelectedIndexChanged);

            dtGV_Indoor.CellFormatting += new DataGridViewCellFormattingEventHandler(DtGV_Indoor_CellFormatting);
            dtGV_Option.CellValueChanged += new DataGridViewCellEventHandler(DtGV_Option_CellValueChanged);
            dtGV_Option.CellValidating += new DataGridViewCellValidatingEventHandler(DtGV_Option_CellValidating);

            dtGV_Indoor.CellPainting += new DataGridViewCellPaintingEventHandler(dtGV_CellPainting);
            dtGV_Outdoor.CellPainting += new DataGridViewCellPaintingEventHandler(dtGV_CellPainting);

            lvOption.Layout += new LayoutEventHandler(lvOption_Layout);

            tbx_R32.VisibleChanged += new EventHandler(tbx_R32_VisibleChanged);

            // The R32 picture box shows the system warning icon; tbx_R32_VisibleChanged shows and
            // hides it together with its text box.
            pbx_R32.Image = SystemIcons.Warning.ToBitmap();


        }


        #region custome event 

        /// <summary>
        /// Colours two visible cells from two hidden columns of the same row. For example,
        /// RCGr_LineNos -2 is below 0, so xRCGrNo turns red; RCGr_LineNos_Err 1 turns xRCGr_LineNos
        /// red. Other values reset both to black. The black branches matter because styles stay on
        /// the cell after a row's values change.
        /// </summary>
        private void DtGV_Indoor_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtGV_Indoor.Rows[e.RowIndex].Cells["RCGr_LineNos"].Value.ToString()) < 0)
                dtGV_Indoor.Rows[e.RowIndex].Cells["xRCGrNo"].Style.ForeColor = Color.Red;
            else
                dtGV_Indoor.Rows[e.RowIndex].Cells["xRCGrNo"].Style.ForeColor = Color.Black;

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtGV_Indoor.Rows[e.RowIndex].Cells["RCGr_LineNos_Err"].Value.ToString()) == 1)
                dtGV_Indoor.Rows[e.RowIndex].Cells["xRCGr_LineNos"].Style.ForeColor = Color.Red;
            else
                dtGV_Indoor.Rows[e.RowIndex].Cells["xRCGr_LineNos"].Style.ForeColor = Color.Black;
        }

        /// <summary>
        /// Draws the indoor and outdoor grids' error marks as the system warning icon. The cell is
        /// painted without its error icon, and for cells with error text the warning icon is drawn
        /// in its place.
        /// </summary>
        private void dtGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (sender == dtGV_Indoor || sender == dtGV_Outdoor)
            {
                NewVRF.CustomTool.DataGridViewEx dtGV = (NewVRF.CustomTool.DataGridViewEx)sender;

                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ErrorIcon);

                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    if (dtGV[e.ColumnIndex, e.RowIndex].ErrorText != string.Empty)
                    {
                        Rectangle r = dtGV[e.ColumnIndex, e.RowIndex].ErrorIconBounds;
                        // ErrorIconBounds is relative to the cell, so it is shifted by the cell's
                        // position in the grid before drawing.
                        r.X += e.CellBounds.X;
                        r.Y += e.CellBounds.Y;
                        e.Graphics.DrawIcon(SystemIcons.Warning, r);
                    }

                    // Only body cells are marked handled; header cells (index -1) keep the grid's
                    // default painting.
                    e.Handled = true;
                }
            }
        }


        private void lvOption_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Both controller combo boxes share this handler. The selected item is a DataRowView whose
        /// "ValueMember" column gives the key for DA.Get_RCImage. If the sender is named combRC2
        /// the image goes to pictureBox2; any other sender uses pictureBox1. A null selection, as
        /// can happen while the list is rebound, changes nothing.
        /// </summary>
        private void CombRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmbRC = (ComboBox)sender;

            if (cmbRC.SelectedItem != null)
            {
                string s_RCValue = ((DataRowView)cmbRC.SelectedItem)["ValueMember"].ToString();
                Image img_RC = DA.Get_RCImage(s_RCValue);

                if (cmbRC.Name == "combRC2")
                    pictureBox2.Image = img_RC;
                else
                    pictureBox1.Image = img_RC;

                // The line counts are recalculated after every controller change, because they
                // depend on the chosen controllers.
                Set_RC_IndoorRcLine();
            }
        }

        private void tbx_R32_VisibleChanged(object sender, EventArgs e)
        {
            if (sender.Equals(tbx_R32))
            {
                // The icon matches the text box's height and visibility, so the two appear and
                // disappear as one warning line.
                pbx_R32.Height = tbx_R32.Height;
                pbx_R32.Visible = tbx_R32.Visible;
            }
        }

        #endregion custome event 


        #region Function Set Data

        /// <summary>
        /// Builds one row for each indoor unit in the system's view whose FutureFlag converts to 0.
        /// Index counts only the kept rows, so future units leave no gaps: flags 0, 1, 0 give Index
        /// 1 and 2. Line-count columns come from the first gdt_IndoorRcLine row with the same
        /// INDR_Index and stay DBNull when there is no match. gb_SONG becomes true if any kept unit
        /// passes the R32 check, and this method never sets it back to false.
        /// </summary>
        private DataTable MakeIndoorDataTable()
        {
            DataView dvTemp = CM.MakeDtView_Indoor(gs_OtdrIdx);
            DataTable dtTemp = new DataTable("Indoors");

            dtTemp.Columns.Add("Index", typeof(int));
            dtTemp.Columns.Add("INDR_Index", typeof(int));
            dtTemp.Columns.Add("INDR_Model", typeof(int));
            dtTemp.Columns.Add("INDR_UName", typeof(string));
            dtTemp.Columns.Add("xModel", typeof(string));

            dtTemp.Columns.Add("xRCGrNo", typeof(string));
            dtTemp.Columns.Add("xRCGr_LineNos", typeof(string));
            dtTemp.Columns.Add("INDR_OwnLineNos", typeof(int));
            dtTemp.Columns.Add("RC_LineNos", typeof(int));
            dtTemp.Columns.Add("Option_LineNos", typeof(int));
            dtTemp.Columns.Add("Indoor_LineNos", typeof(string));
            dtTemp.Columns.Add("RCGrNo", typeof(string));
            dtTemp.Columns.Add("RCGr_LineNos", typeof(int));
            dtTemp.Columns.Add("RCGr_LineNos_Err", typeof(int));

            dtTemp.Columns.Add("INDR_Type", typeof(int));
            // Adding a column name that already exists throws DuplicateNameException, so this
            // method can run only once per injected table.
            gdt_IndoorRcLine.Columns.Add("RC1_Type", typeof(int));
            gdt_IndoorRcLine.Columns.Add("RC2_Type", typeof(int));

            int i = 0;


            for (int j = 0; j < dvTemp.Count; j++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[j]["FutureFlag"].ToString()) == 0)
                {

                    DataRow drTemp = dtTemp.NewRow();

                    drTemp["Index"] = ++i;
                    drTemp["INDR_Index"] = dvTemp[j]["INDR_Index"].ToString();
                    drTemp["INDR_Model"] = dvTemp[j]["INDR_Model"].ToString();
                    drTemp["INDR_UName"] = dvTemp[j]["INDR_UName"].ToString();
                    drTemp["xModel"] = dvTemp[j]["xModel"].ToString();
                    drTemp["INDR_Type"] = dvTemp[j]["INDR_Type"].ToString();
                    //R32 지원 유무
                    if (DA.IsRefIndrTypeM("R32".ToString(), drTemp["INDR_Type"].ToString()))
                    {
                        gb_SONG = true;
                    }


                    DataRow[] draTemp = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", drTemp["INDR_Index"].ToString()));

                    if (draTemp.Length > 0)
                    {
                        drTemp["INDR_OwnLineNos"] = draTemp[0]["INDR_OwnLineNos"];
                        drTemp["RC_LineNos"] = draTemp[0]["RC_LineNos"];
                        drTemp["Option_LineNos"] = draTemp[0]["Option_LineNos"];
                        drTemp["Indoor_LineNos"] = draTemp[0]["Indoor_LineNos"];
                        drTemp["RCGrNo"] = draTemp[0]["RCGrNo"];
                        drTemp["RCGr_LineNos"] = draTemp[0]["RCGr_LineNos"];

                        // Display copies: xRCGrNo shows "-" for group 0, and xRCGr_LineNos shows
                        // "??" with RCGr_LineNos_Err set to 1 when the count is negative. The raw
                        // columns keep the numbers.
                        drTemp["xRCGrNo"] = draTemp[0]["RCGrNo"];

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, draTemp[0]["RCGrNo"].ToString()) == 0)
                            drTemp["xRCGrNo"] = "-";

                        drTemp["xRCGr_LineNos"] = draTemp[0]["RCGr_LineNos"];
                        drTemp["RCGr_LineNos_Err"] = 0;

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, draTemp[0]["RCGr_LineNos"].ToString()) < 0)
                        {
                            drTemp["RCGr_LineNos_Err"] = 1;
                            drTemp["xRCGr_LineNos"] = "??";
                        }

                        // Writes the controller types from the view back into the shared line
                        // table, not into the grid row.
                        draTemp[0]["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[j]["RC1_Type"].ToString());
                        draTemp[0]["RC2_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[j]["RC2_Type"].ToString());
                    }
                    dtTemp.Rows.Add(drTemp);
                }
            }
            return dtTemp;
        }

        /// <summary>
        /// Starts with button2 enabled, then disables it for any row whose group line count is
        /// negative, or for a valid row while gi_NetwrkErr is negative. Only rows with a matching
        /// line-table row are updated. xRCGr_LineNos is refreshed only for valid counts, so error
        /// rows keep their old display value.
        /// </summary>
        private void Reset_RCInfo_IndoorDttbl()
        {
            button2.Enabled = true;
            // i_MxNos and i_Option keep 2 and 0 unless an error row calls Get_RCMaxNos.
            int i_FistErrIdx = 0, i_PrevErrIdx = 0, i_CurrErrNos = 0, i_MxNos = 2, i_Option = 0;

            for (int i = 0; i < g_IndoorDttbl.Rows.Count; i++)
            {
                DataRow[] dr_RcInfo = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", g_IndoorDttbl.Rows[i]["INDR_Index"].ToString()));

                if (dr_RcInfo.Length > 0)
                {
                    g_IndoorDttbl.Rows[i]["INDR_OwnLineNos"] = dr_RcInfo[0]["INDR_OwnLineNos"];
                    g_IndoorDttbl.Rows[i]["RC_LineNos"] = dr_RcInfo[0]["RC_LineNos"];
                    g_IndoorDttbl.Rows[i]["Option_LineNos"] = dr_RcInfo[0]["Option_LineNos"];
                    g_IndoorDttbl.Rows[i]["Indoor_LineNos"] = dr_RcInfo[0]["Indoor_LineNos"];
                    g_IndoorDttbl.Rows[i]["RCGr_LineNos"] = dr_RcInfo[0]["RCGr_LineNos"];

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcInfo[0]["RCGr_LineNos"].ToString()) >= 0)
                    {
                        g_IndoorDttbl.Rows[i]["xRCGr_LineNos"] = dr_RcInfo[0]["RCGr_LineNos"];
                        g_IndoorDttbl.Rows[i]["RCGr_LineNos_Err"] = 0;

                        if (gi_NetwrkErr < 0)
                            button2.Enabled = false;
                    }
                    else
                    {
                        button2.Enabled = false;

                        // Only the selected indoor unit has its error flag set to 1 and then
                        // re-checked by Reset_Current_Error. Other error rows keep the flag they
                        // already have.
                        if (gi_INDR_Index == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndoorDttbl.Rows[i]["INDR_Index"].ToString()))
                        {
                            g_IndoorDttbl.Rows[i]["RCGr_LineNos_Err"] = 1;

                            i_CurrErrNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcInfo[0]["RCGr_LineNos"].ToString());
                            i_MxNos = Get_RCMaxNos(g_IndoorDttbl.Rows[i], out i_Option);
                            g_IndoorDttbl.Rows[i]["RCGr_LineNos_Err"] = Reset_Current_Error(g_IndoorDttbl.Rows[i]);
                        }

                        // The first error value found is the one reported. Later error rows do not
                        // change i_CurrErrNos, i_MxNos or i_Option.
                        if (i_CurrErrNos == 0)
                        {
                            i_CurrErrNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_RcInfo[0]["RCGr_LineNos"].ToString());
                            i_MxNos = Get_RCMaxNos(g_IndoorDttbl.Rows[i], out i_Option);
                        }

                        // Tracks which error row to point at. If the current grid row has an
                        // error, its Index is used; otherwise the last other error row's Index is
                        // kept as a fallback. Example: row 0 valid, row 1 (Index 2) count -1,
                        // current cell on row 0: i_PrevErrIdx becomes 2, i_FistErrIdx stays 0 and
                        // is replaced by 2 below.
                        if (i_CurrErrNos != 0 && dtGV_Indoor.CurrentCell != null)
                        {
                            int i_CurrTempIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndoorDttbl.Rows[i]["Index"].ToString());

                            if (dtGV_Indoor.CurrentCell.RowIndex == i)
                            {
                                i_FistErrIdx = i_CurrTempIdx;
                            }
                            else
                            {
                                i_PrevErrIdx = i_CurrTempIdx;
                            }
                        }
                    }
                }
            }

            if (i_CurrErrNos != 0)
            {
                i_FistErrIdx = (i_FistErrIdx != 0) ? i_FistErrIdx : i_PrevErrIdx;
            }

            if (gb_SNLoad == false)
                Show_ErrorMessageNo(i_CurrErrNos, i_MxNos, i_Option, i_FistErrIdx);

            // Refresh repaints the grid, so CellFormatting runs again and the red cells follow the
            // updated flags.
            dtGV_Indoor.Refresh();

            return;
        }

        /// <summary>
        /// Returns 0 (no error) when the displayed count matches, or is masked by, each of the
        /// three counts in turn: own, then RC, then option. Each one must be 0 or equal to
        /// xRCGr_LineNos for the check to move to the next. Otherwise the row's existing flag is
        /// returned. Example: own 2, shown 2, RC 0, option 1 gives the old flag; option 0 would
        /// give 0.
        /// </summary>
        private int Reset_Current_Error(DataRow pdtR)
        {
            int i_Result = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["RCGr_LineNos_Err"].ToString());

            int i_Temp = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, pdtR["xRCGr_LineNos"].ToString());

            int i_Own = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["INDR_OwnLineNos"].ToString());

            if (i_Own == i_Temp || i_Own == 0)
            {
                i_Own = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["RC_LineNos"].ToString());

                if (i_Own == i_Temp || i_Own == 0)
                {
                    i_Own = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["Option_LineNos"].ToString());

                    if (i_Own == i_Temp || i_Own == 0)
                        i_Result = 0;
                }
            }

            return i_Result;
        }

        /// <summary>
        /// Uses only the first row of the outdoor view. For the SN series it adds a single row from
        /// that model's spec. Otherwise it adds one row for each sub-model of the combination. The
        /// display name column depends on the Brand preference: 0 picks _F, 1 picks _G, anything
        /// else picks _X. An empty view returns a table with columns but no rows.
        /// Utils._dtPrefernce must have a row 0.
        /// </summary>
        private DataTable MakeOutdoorDataTable()
        {


            DataTable dtTemp = new DataTable("Outdoors");

            dtTemp.Columns.Add("Index", typeof(int));
            dtTemp.Columns.Add("OutDR_SubModel", typeof(int));
            dtTemp.Columns.Add("xModel", typeof(string));

            DataView dvTemp = CM.MakeDtView_Outdoor(gs_OtdrIdx);

            string Input_OutdrMName = "";
            if (dvTemp.Count > 0)
            {
                int si_Index = 0;
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    DataTable SNOutdr_Model = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["Outdr_Model"].ToString()));
                    if (SNOutdr_Model.Rows.Count > 0)
                    {
                        DataRow drTemp = dtTemp.NewRow();

                        drTemp["Index"] = ++si_Index;
                        drTemp["OutDR_SubModel"] = SNOutdr_Model.Rows[0]["Outdr_Model"];

                        
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            Input_OutdrMName = SNOutdr_Model.Rows[0]["OutDR_Name_F"].ToString();
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            Input_OutdrMName = SNOutdr_Model.Rows[0]["OutDR_Name_G"].ToString();
                        }
                        else {
                            Input_OutdrMName = SNOutdr_Model.Rows[0]["OutDR_Name_X"].ToString();
                        }
                        drTemp["xModel"] = Input_OutdrMName;
                        dtTemp.Rows.Add(drTemp);

                    }
                        
                }
                else
                {
                    DataTable dt_AllOutdrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(dvTemp[0]["Outdr_Model"].ToString());

                    foreach (DataRow dr in dt_AllOutdrModel.Rows)
                    {
                        DataRow drTemp = dtTemp.NewRow();

                        drTemp["Index"] = ++si_Index;
                        drTemp["OutDR_SubModel"] = dr["OutDR_SubModel"];

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            Input_OutdrMName = dr["OutDR_Name_F"].ToString();
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            Input_OutdrMName = dr["OutDR_Name_G"].ToString();
                        }
                        else
                        {
                            Input_OutdrMName = dr["OutDR_Name_X"].ToString();
                        }
                        drTemp["xModel"] = Input_OutdrMName;

                        dtTemp.Rows.Add(drTemp);
                    }
                }

            }
            return dtTemp;
        }

        /// <summary>
        /// Index is numbered 1, 2, ... over the kept rows only. A non-null RbUnits array, even an
        /// empty one, means branch boxes are never listed.
        /// </summary>
        private DataTable MakeOtherUnitDataTable()
        {
            DataTable dtTemp = new DataTable("OtherUnits");

            dtTemp.Columns.Add("Index", typeof(int));
            dtTemp.Columns.Add("Model", typeof(int));
            dtTemp.Columns.Add("xModel", typeof(string));
            dtTemp.Columns.Add("SubID", typeof(int));


            if (g_RbUnit != null)
            {
                if (g_RbUnit.Length > 0)
                {
                    int i_Idx = 0;
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        // A pipe unit is kept only if RBinfo is 0 or at least 2 and RbModel is not
                        // -1. RBinfo then becomes SubID.
                        if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].RBinfo != 1)
                        {
                            if (g_RbUnit[i].RbModel != -1)
                            {
                                DataRow drTemp = dtTemp.NewRow();

                                drTemp["Index"] = ++i_Idx;
                                drTemp["Model"] = g_RbUnit[i].RbModel;
                                drTemp["xModel"] = g_RbUnit[i].PipeDiameter.SP_Model;
                                drTemp["SubID"] = g_RbUnit[i].RBinfo;

                                dtTemp.Rows.Add(drTemp);
                            }
                        }
                    }
                }
            }
            else if (g_BranchBox != null)
            {
                if (g_BranchBox.Length > 0)
                {
                    int i_Idx = 0;

                    for (int i = 0; i < g_BranchBox.Length; i++)
                    {
                        // Null slots in the branch-box array are skipped. For these rows the Model
                        // column holds NozzleNos and SubID is 0.
                        if (g_BranchBox[i] != null)
                        {
                            DataRow drTemp = dtTemp.NewRow();

                            drTemp["Index"] = ++i_Idx;
                            drTemp["Model"] = g_BranchBox[i].NozzleNos;
                            drTemp["xModel"] = g_BranchBox[i].ModelCD;
                            drTemp["SubID"] = 0;

                            dtTemp.Rows.Add(drTemp);
                        }
                    }
                }
            }
            return dtTemp;
        }

        /// <summary>
        /// Labels each indoor row's button with its unit name and model. If the grid already has a
        /// selection, it then selects row gi_odrIdx when that row exists. It also resets
        /// gi_PrvTabIdx to 0 and calls the selection handler directly with null arguments, so the
        /// details follow the selection.
        /// </summary>
        private void Change_BtnText()
        {
            for (int i = 0; i < dtGV_Indoor.RowCount; i++)
            {


                // Each row's button cell shows its own text instead of the column's shared text; the
                // cell is changed in place (Mono's Cells[name] = cell inserts, shifting the others).
                DataGridViewButtonCell btnCell = (DataGridViewButtonCell)dtGV_Indoor.Rows[i].Cells["Button"];
                btnCell.UseColumnTextForButtonValue = false;
                btnCell.Value = dtGV_Indoor.Rows[i].Cells["INDR_UName"].Value.ToString() + " " +
                    dtGV_Indoor.Rows[i].Cells["xModel"].Value.ToString();
            }

            if (dtGV_Indoor.Rows.Count > 0 && dtGV_Indoor.SelectedRows.Count > 0)
            {
                if (dtGV_Indoor.Rows.Count > gi_odrIdx)
                {
                    dtGV_Indoor.Rows[gi_odrIdx].Selected = true;
                }

                gi_PrvTabIdx = 0;
                dtGV_SelectionChanged(dtGV_Indoor, null);
            }


        }

        /// <summary>
        /// Same per-row button labelling as Change_BtnText, using only the model name, and without
        /// changing the selection.
        /// </summary>
        private void Change_BtnText_Outdoor()
        {
            for (int i = 0; i < dtGV_Outdoor.RowCount; i++)
            {
                DataGridViewButtonCell btnCell = (DataGridViewButtonCell)dtGV_Outdoor.Rows[i].Cells["Button"];
                btnCell.UseColumnTextForButtonValue = false;
                btnCell.Value = dtGV_Outdoor.Rows[i].Cells["xModel"].Value.ToString();
            }
        }

        /// <summary>
        /// Same labelling for the other-units grid, using the model code from
        /// MakeOtherUnitDataTable.
        /// </summary>
        private void Change_BtnText_OtherUnits()
        {
            for (int i = 0; i < dtGV_Others.RowCount; i++)
            {
                DataGridViewButtonCell btnCell = (DataGridViewButtonCell)dtGV_Others.Rows[i].Cells["Button"];
                btnCell.UseColumnTextForButtonValue = false;
                btnCell.Value = dtGV_Others.Rows[i].Cells["xModel"].Value.ToString();
            }
        }

        #endregion Function Set Data

        #region 초기화

        /// <summary>
        /// Creates the deleted-item lists and sets up the option controls. The list view becomes a
        /// single-select, headerless checkbox list with one column. The option grid gets four
        /// manually defined columns bound by DataPropertyName. Only Quantity, bound to Nos, can be
        /// edited, and it is limited to two typed characters. Optn_Kind is hidden but stays
        /// available to the handlers.
        /// </summary>
        private void init_Object()
        {
            glst_DeletedIndr = new List<int>();
            glst_DeletedOutdr = new List<_ArgumentInfo>();
            glst_DeletedOthr = new List<_ArgumentInfo>();

            lvOption.MultiSelect = false;
            lvOption.View = View.Details;

            lvOption.Items.Clear();
            lvOption.Columns.Clear();

            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.Text = "Option";
            columnHeader.Width = lvOption.Width - 20;
            columnHeader.TextAlign = HorizontalAlignment.Left;
            lvOption.Columns.Add(columnHeader);

            lvOption.HeaderStyle = ColumnHeaderStyle.None;
            lvOption.CheckBoxes = true;


            DataGridViewTextBoxColumn dtColumn;

            dtColumn = new DataGridViewTextBoxColumn();
            dtColumn.DataPropertyName = "Name";
            dtColumn.Name = "Name";
            dtColumn.ReadOnly = true;
            dtColumn.Width = 150;
            dtGV_Option.Columns.Add(dtColumn);

            dtColumn = new DataGridViewTextBoxColumn();
            dtColumn.DataPropertyName = "Model";
            dtColumn.Name = "Model";
            dtColumn.ReadOnly = true;
            dtColumn.Width = 160;
            dtGV_Option.Columns.Add(dtColumn);

            dtColumn = new DataGridViewTextBoxColumn();
            dtColumn.DataPropertyName = "Nos";
            dtColumn.Name = "Quantity";
            dtColumn.ReadOnly = false;
            dtColumn.Width = 80;
            dtColumn.MaxInputLength = 2;
            dtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dtGV_Option.Columns.Add(dtColumn);

            dtColumn = new DataGridViewTextBoxColumn();
            dtColumn.DataPropertyName = "Optn_Kind";
            dtColumn.Name = "Optn_Kind";
            dtColumn.ReadOnly = true;
            dtColumn.Visible = false;
            dtColumn.Width = 80;
            dtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dtGV_Option.Columns.Add(dtColumn);

            dtGV_Option.DataSource = gd_IndrOptionMod;

            // With sorting turned off, the rows keep the order of the bound table.
            foreach (DataGridViewColumn column in dtGV_Option.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Win32 ShowScrollBar from user32: wBar picks the scroll bar, a nonzero bShow shows it and
        /// zero hides it, and a nonzero return means success.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

        /// <summary>
        /// Sets dtGV_Option column headers from message rows whose xIndex is a 1-based column
        /// number. For example, xIndex 3 renames column 2, Quantity. Rows with xIndex 0 or below
        /// are skipped. An xIndex larger than the column count would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void set_dtg_Indr_Header()
        {
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(1, 2, 4);

            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int col = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["xIndex"].ToString()) - 1;

                    if (col >= 0)
                    {
                        string header_txt = dt.Rows[i]["Message"].ToString();

                        dtGV_Option.Columns[col].HeaderText = header_txt;
                    }
                }
            }
        }

        #endregion 초기화
    }
}
