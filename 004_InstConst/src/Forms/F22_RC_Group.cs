/*
 * Shows a modal dialog for grouping remote controllers across the indoor units of one outdoor
 * unit, chosen from a list, and saves the result. The constructor takes a VRF index and wires up
 * the controls, and Load fills the outdoor list. Selecting an outdoor item saves any pending edits
 * through gCF_Wiring and builds indoor and remote-controller controls into arrays that gCF_Wiring
 * and _drawW share by reference. DrawWiringForm then renders into _bmp, which pictureBox1 paints.
 * Combine, Release, Undo, Do and Reset change groups through the DrawWiring engine and its
 * history, and each one redraws. OK writes the wiring table and the outdoor table of
 * Utils._dstOutdoor through mgo_Dba, and a preference Mode of 1 switches to a
 * remote-controller-only path with no drawing.
 */
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;
using Inst_Const.Modure;
using Inst_Const.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public class F22_RC_Group : Form
    {
        #region [Funcion & Declear]

        #region [Field]
        CommonModule CM = new CommonModule();
        DataAccess_Class DA = new DataAccess_Class();
        RTFClass _RTF = new RTFClass();

        /// <summary>
        /// Set to "OK" only after a successful save in button_Click. ShowMiniForm returns it, so
        /// any other way of closing yields "".
        /// </summary>
        public string ReturnValue = "";
        /// <summary>
        /// The constructor reads element 0 as the VRF index, so at least one value must be passed
        /// or construction throws.
        /// </summary>
        private int[] argumentValues;                   //전달 변수
        private Dictionary<string, int> pDictVRF = new Dictionary<string, int>();
        private int piVRF_Index;
        /// <summary>
        /// Indoor rows of the selected outdoor unit, rebuilt on every selection in
        /// make_IndoorWiredUnit. Its Count sizes g_IndrUnit and g_RCUnit.
        /// </summary>
        private DataView g_dtViwIndr;
        private DataView g_dtViwRcGr;
        private DrawWiring _drawW = new DrawWiring();

        /// <summary>
        /// Holds one control per row of g_dtViwIndr, with the same index order.
        /// </summary>
        private IndoorWiredUnit[] g_IndrUnit;           // 8Indoor용
        /// <summary>
        /// Row 0 and row 1 are the two remote-controller controls drawn beside each indoor unit.
        /// Column i belongs to g_IndrUnit[i].
        /// </summary>
        private RemoconUnit[,] g_RCUnit;                // 8Indoor용

        /// <summary>
        /// The current outdoor selection, taken from the list view in the selection handler.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>
        /// Gates MakeWiringInfo. Editing actions set it to true, and a fresh selection sets it back
        /// to false, so an unchanged selection never rewrites wiring info.
        /// </summary>
        private bool _ModifyFlg = false;


        /// <summary>
        /// Stays -1 until setOutdoor2ListView gets the initial index from gCF_Wiring.
        /// </summary>
        int gi_iniSelectItem = -1;
        /// <summary>
        /// Off-screen image that _drawW draws into and pictureBox1_Paint copies to the screen.
        /// </summary>
        private Bitmap _bmp;
        DataTable gdt_Indoor;
        DataTable gdt_IndoorRcLine;
        /// <summary>
        /// A value of 1 selects the H-R path (RB units, transmission wiring and the Hr graphic
        /// bias).
        /// </summary>
        private int gi_HrFlag = 0;
        /// <summary>
        /// init_Control hands it references to checkBox1, the list view and pictureBox1, so it can
        /// act on this form's controls directly.
        /// </summary>
        private CF_Wiring gCF_Wiring = new CF_Wiring();
        private RBPipeUnit[] g_RbUnit;          // RBoP
        #endregion

        #region [Constructor]
        public F22_RC_Group(params int[] argumentValues)
        {
            this.argumentValues = argumentValues;
            // Kept apart from the array because setOutdoor2ListView passes it to gCF_Wiring to
            // choose the initial outdoor item.
            piVRF_Index = argumentValues[0];

            // Must run before init_Control and the renderer assignments, since those touch
            // controls that are created here.
            InitializeComponent();

            this.tsBtn.Renderer = new Modure.CustomRenderer();
            this.tsBtn2.Renderer = new Modure.CustomRenderer();

            init_Control();
            // Attached here, after the designer code, so designer initialisation of checkBox1 does
            // not trigger the handler.
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
        }
        #endregion

        #region [ init_Control ]
        private void init_Control()
        {
            //tool button
            tsBtn.BackgroundImage = ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Combine.Image = ResourceGif.w_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            // Tooltips and captions come from the language table through mgo_Dba, not from the
            // designer texts.
            tsBtn_Combine.ToolTipText = STC_GLB.mgo_Dba.Get_Language(187);

            tsBtn_Release.Image = ResourceGif.w_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = STC_GLB.mgo_Dba.Get_Language(188);

            tsBtn2.BackgroundImage = ResourceGif.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;
            tsBtn_Undo.Image = ResourceGif.Undo;
            tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Undo.ToolTipText = STC_GLB.mgo_Dba.Get_Language(160);

            tsBtn_Do.Image = ResourceGif._do;
            tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Do.ToolTipText = STC_GLB.mgo_Dba.Get_Language(161);

            tsBtn_Reset.Image = ResourceGif.Reset;
            tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Reset.ToolTipText = STC_GLB.mgo_Dba.Get_Language(162);

            //check box
            button1.Image = ResourceGif.btn_cancel;
            button1.Size = ResourceGif.btn_cancel.Size;

            button2.Image = ResourceGif.btn_ok;
            button2.Size = ResourceGif.btn_ok.Size;

            // button1 acts as Cancel and button2 as OK. button_Click tells them apart by control
            // Name.
            button1.Text = STC_GLB.mgo_Dba.Get_Language(2, 5, 2, 1);
            button2.Text = STC_GLB.mgo_Dba.Get_Language(2, 5, 2, 2);
            Text = "Remote Controller Group Design";

            checkBox1.Text = STC_GLB.mgo_Dba.Get_Language(4, 7, 1, 1);

            evviren_ListView1.DropAvailable = false;
            evviren_ListView1.ItemSelectEvent = true;
            evviren_ListView1.MultiSelect = false;
            evviren_ListView1.ListViewItemChecked += evviren_ListView1_ListViewItemChecked;
            evviren_ListView1.AfterItemeSelectd += evviren_ListView1_AfterItemeSelectd;

            // The drawer must know the series and have its default bias before any draw call. The
            // selection handler re-initialises the bias for H-R units.
            _drawW.Series = Utils._Series;
            _drawW.initialize_GraphicBias();

            gCF_Wiring.checkBox1 = checkBox1;
            gCF_Wiring.evviren_ListView = evviren_ListView1;
            gCF_Wiring.pictureBox1 = pictureBox1;

            // InitializeComponent already attached button_Click once. Removing it before adding it
            // back leaves exactly one subscription, so a click does not run the handler twice.
            button1.Click -= (button_Click);
            button1.Click += (button_Click);
            button2.Click -= (button_Click);
            button2.Click += (button_Click);
        }
        #endregion

        #region [ Form Event ]
        private void F22_RC_Group_Load(object sender, EventArgs e)
        {
            // Opens the dialog at the position of the form that is active at load time.
            Location = ActiveForm.Location;

            // Do and Undo stay disabled until the history has entries (see tsBtn_DoUndo_Control).
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            // Loads the wiring conditions before the outdoor list is filled and a selection can
            // trigger drawing.
            gCF_Wiring.get_WiringConditionData();
            setOutdoor2ListView();  //outdoor ListView Display
            evviren_ListView1.selectItem = gi_iniSelectItem; // ListView select set

            // For Mode 1 this hides the editing toolbars and the checkbox.
            Control_DisplayItem();
        }

        private void button_Click(object sender, EventArgs e)
        {
            Button Bt = (Button)sender;

            if (Bt.Name == "button1") //Cancel
            {
                DialogResult = DialogResult.Cancel;
            }
            if (Bt.Name == "button2") //OK
            {
                // A WiringErr of -1 means no wiring error. With any other value OK does nothing
                // and the dialog stays open.
                if (_drawW.WiringErr != -1)
                {
                    return;
                }

                // Pending edits are written into the dataset first, so the tables saved below
                // include them.
                MakeWiringInfo();

                // Rows are accepted before being handed to mgo_Dba, first the wiring table (index
                // 4) and then the outdoor table (index 0).
                Utils._dstOutdoor.Tables[4].AcceptChanges();
                //Transaction Dataload
                STC_GLB.mgo_Dba.Ins_WiringInfo(Utils._Series, Utils._dstOutdoor.Tables[4]);

                Utils._dstOutdoor.Tables[0].AcceptChanges();
                //Transaction Dataload
                STC_GLB.mgo_Dba.Ins_Outdoor(Utils._Series, Utils._dstOutdoor.Tables[0]);

                ReturnValue = "OK";
                DialogResult = DialogResult.OK;
            }
        }

        private void F22_RemoconGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        #region Outdoor ListItem Click
        /// <summary>
        /// Rebuilds everything for the newly selected outdoor unit. The steps run in this order:
        /// save the old edits, pick the bias, build the unit controls, draw, and reset the history.
        /// </summary>
        private void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            Cursor.Current = Utils.WaitCursol(true);

            // g_SelectItem still refers to the previous outdoor unit here, so this saves that
            // unit's edits before the selection is replaced.
            MakeWiringInfo();
            // ListViewItemEx 의 key는 Outdr_idx 가 된다
            g_SelectItem = evviren_ListView1.selectedItemData;
            // Outdoor Image
            Application.DoEvents();
            CommonModule gcm = new CommonModule();
            // The H-R flag decides both the graphic bias and which wiring routine runs further
            // down.
            gi_HrFlag = gcm.get_HrFlag_dstOutdoor(g_SelectItem.ItemKey);
            _drawW.HtrcvyFlag = gi_HrFlag;
            if (gi_HrFlag == 1) { _drawW.initialize_GraphicBias_Hr(); }
            else { _drawW.initialize_GraphicBias(); };

            Control_DisplayItem();

            // Wiring & Remocon create
            Enabled = false;

            // Loads Utils._dtRowOutdoor for this key. make_IndoorWiredUnit and DrawWiringForm read
            // that row afterwards.
            gCF_Wiring.SetOutdoorInfo2_dtRowOutdoor(g_SelectItem.ItemKey);
            //   IndoorUnit Create
            make_IndoorWiredUnit(g_SelectItem.ItemKey);
            _drawW.makeRCGrInfo();

            // A false result means the outdoor unit has no indoor units or Mode is 1. Editing
            // stays disabled, and only OptionButtn_Enable can re-enable OK and Cancel.
            if (!DrawWiringForm())
            {
                // Wiring Ctrl Button disable
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                Enabled = true;
                OptionButtn_Enable();
                _ModifyFlg = false;
                return;
            }
            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;

            //Wiring display
            if (gi_HrFlag == 1)
            {
                disp_Wiring_HR();
            }
            else
            {
                disp_Wiring_exceptHR();
            }

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            Enabled = true;

            // The history starts empty for each newly selected outdoor unit, so Undo cannot go
            // back into another unit's edits.
            _drawW.initHistory();
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            // If the selected item is checked, this disables the editing controls again that were
            // just enabled above.
            WiringFormObjectEnable();

            Cursor.Current = Utils.WaitCursol(false);
            _ModifyFlg = false;
        }
        #endregion

        #region Outdoor select Check(CheckBox Clicked)
        /// <summary>
        /// Reacts only when the item whose check changed is the current selection, so checking
        /// other outdoor items leaves the controls as they are.
        /// </summary>
        private void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (g_SelectItem != null)
            {
                ListViewItemEx curitem = (ListViewItemEx)e.Item;
                if (g_SelectItem.ItemKey != "" && g_SelectItem.ItemKey == curitem.ItemKey)
                {
                    WiringFormObjectEnable();
                }
            }
        }
        #endregion

        private void Wiring_Form_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A checked outdoor item hides the no-remote-controller checkbox and disables all editing
        /// plus OK and Cancel. An unchecked item enables them.
        /// </summary>
        private void WiringFormObjectEnable()
        {
            if (g_SelectItem.Checked)
            {
                checkBox1.Visible = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
            }
            else
            {
                checkBox1.Visible = true;
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;
            }
        }

        #region [Functions]

        /// <summary>
        /// Builds the per-indoor controls and all the drawer inputs for one outdoor unit and stores
        /// them in the shared fields.
        /// </summary>
        private void make_IndoorWiredUnit(string ps_OtdrIdx)
        {
            DataAccess_Class DA = new DataAccess_Class();
            CommonModule CM = new CommonModule();
            DataTable dt_IndoorOpt;

            // In Mode 0 the previous selection's controls are disposed. The loop expects g_RCUnit
            // to have as many columns as g_IndrUnit has entries.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        g_IndrUnit[i].Dispose();
                        g_RCUnit[0, i].Dispose();
                        g_RCUnit[1, i].Dispose();
                    }
                }

                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        g_RbUnit[i].Dispose();
                    }
                }
            }

            // An outdoor status of "2" has no indoor units, so nothing is built.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") // Indoor 없음
            {
                return;
            }

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            //IndoorUnits, table used.
            g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwRcGr = CM.MakeDtView_RemoConGr(ps_OtdrIdx);

            // The arrays are sized from the indoor view and passed by reference, so whatever
            // gCF_Wiring stores in them is also seen by this form and by _drawW.
            g_IndrUnit = new IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];

            gCF_Wiring.IndoorUnits = g_IndrUnit;
            gCF_Wiring.RCUnits = g_RCUnit;

            gCF_Wiring.DtViewIndr = g_dtViwIndr; //dt_IndoorOptioData
            gCF_Wiring.DtViewRcGr = g_dtViwRcGr;

            dt_IndoorOpt = DA.Make_IndoorOptionTable();
            // A copy of the indoor rows is passed, so Make_IndoorOptions works on a table separate
            // from the live view.
            DA.Make_IndoorOptions(g_dtViwIndr.ToTable().Copy(), dt_IndoorOpt);
            _drawW.IndoorOption = dt_IndoorOpt;

            //Indoor & Remocon Object create
            if (Utils._Series == enm_Series.V2.ToString())
            {
                // V2 series always passes true. Other series pass whether Combine is enabled.
                gCF_Wiring.Make_NewIndoorUnit(true, new Size(0, 0), new Size(0, 0));
            }
            else
            {
                gCF_Wiring.Make_NewIndoorUnit(this.tsBtn_Combine.Enabled, new Size(0, 0), new Size(0, 0));
            }

            // H-R Object
            if (gi_HrFlag == 1)
            {
                // Connect Object
                DataView dv_Connect = CM.MakeDtView_Connect(ps_OtdrIdx);
                // A true result means connect rows have just been generated, so the view is
                // rebuilt to include them.
                if (make_NewConnectInfo(ps_OtdrIdx, 1, dv_Connect))
                {
                    dv_Connect = CM.MakeDtView_Connect(ps_OtdrIdx);
                }

                // Connect RB
                DataView dv_ConnectRb = CM.MakeDtView_RbConnect(ps_OtdrIdx);

                // Rb Object
                g_RbUnit = gCF_Wiring.Make_New_RbUnits(dv_Connect, dv_ConnectRb);

                _drawW.RbUnit = g_RbUnit;
                // Capacity and connect index are both worked out for as many entries as there are
                // RB units created above.
                _drawW.RbCapacity = gCF_Wiring.get_RbCapa(g_RbUnit.Length, dv_Connect);
                _drawW.RbCnnctIdx = gCF_Wiring.get_ConnectRbIdx(g_RbUnit.Length, dv_Connect);
            }
            else
            {
                g_RbUnit = null;
            }

            //Wiring & Remocon Info set to DrawWiring
            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;
            // Outdoor wiring data is chosen from the series plus the type and model of the current
            // outdoor row.
            _drawW.WirigOuters = gCF_Wiring.get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());

            _drawW.dtViwIndoor = g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnit;
            _drawW.RemoConUnit = g_RCUnit;

            gdt_Indoor = g_dtViwIndr.ToTable();

        }

        /// <summary>
        /// Creates connect info only when the given view exists and is empty. It returns true
        /// exactly when it did so, and false if the view is null or already has rows.
        /// </summary>
        private bool make_NewConnectInfo(string ps_OtdrIdx, int wi_HrFlag, DataView p_dtViwConnect)
        {
            CommonModule gCM = new CommonModule();
            bool return_value = false;

            if (p_dtViwConnect != null && p_dtViwConnect.Count == 0)
            { // Yet not has Connect info.
                return_value = true;

                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // The code comes from Rer_TC by default. Indoor types 30001 and 30002 use
                    // Req_TC instead.
                    string usrIndr_Code = g_dtViwIndr[i]["Rer_TC"].ToString();
                    if (STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString()) == 30001 || STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString()) == 30002)
                    {
                        usrIndr_Code = g_dtViwIndr[i]["Req_TC"].ToString();
                    }
                    // Positions passed to getDanInfo are one-based: three indoor rows give 1, 2
                    // and 3.
                    gCM.getDanInfo(ps_OtdrIdx, i + 1, p_dtViwConnect, wi_HrFlag, usrIndr_Code, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["CHFlag"].ToString());
                }
            }

            return return_value;
        }
        #endregion

        #region [ UI Control]
        private void setOutdoor2ListView()
        {
            // With no outdoor rows the list stays empty and gi_iniSelectItem remains -1.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0) { return; }

            gi_iniSelectItem = gCF_Wiring.setOutdoorInVRF2ListView(piVRF_Index);

            Refresh();
        }

        /// <summary>
        /// Sizes and draws the wiring picture. It returns false, after setting up blank bitmaps,
        /// when there are no indoor units or Mode is 1, and true after a full draw.
        /// </summary>
        private bool DrawWiringForm()
        {
            _drawW.bitMap = new Bitmap(10, 10);
            int pnWid = panel4.Width;
            int pnHgt = panel4.Height + 10;
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") // Indoor 없음
            {
                _bmp = new Bitmap(pnWid, pnHgt);
                pictureBox1.Image = new Bitmap(pnWid, pnHgt + 10);
                return false;
            }

            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                // Mode 1 only builds the remote-controller info table, draws RB units for H-R and
                // hides the indoor controls.
                _drawW.Make_WiringRcInfo_Datatable();
                _bmp = new Bitmap(pnWid, pnHgt);
                pictureBox1.Image = new Bitmap(pnWid, pnHgt + 10);

                if (gi_HrFlag == 1) { _drawW.draw_Wiring_Rb(); }
                Clear_IndoorVisible();

                return false;
            }

            //result method & initialize member value.
            pnHgt = _drawW.PHeight * g_dtViwIndr.Count + 100;
            if (pnHgt < panel4.Height + 10) { pnHgt = panel4.Height + 10; }
            if (pnHgt < 700) { pnHgt = 700; }
            if (pnWid < 810) { pnWid = 810; } // panel3 width.

            _bmp = new Bitmap(pnWid, pnHgt);
            // pictureBox1 auto-sizes to its image, so this 820-wide image sets the scrollable area
            // inside panel4.
            pictureBox1.Image = new Bitmap(820, pnHgt + 10);

            _drawW.bitMap = _bmp;

            // Background, outdoor and RB are drawn before the indoor controls are placed and the
            // wiring is drawn over them.
            _drawW.draw_Back();

            _drawW.draw_Outdoor();

            if (gi_HrFlag == 1) { _drawW.draw_Wiring_Rb(); }

            //Indoor, Remocon setting
            Disp_IndoorUnit();

            //Wiring Display
            if (gi_HrFlag == 1)
            {
                disp_Wiring_HR();
            }
            else
            {
                disp_Wiring_exceptHR();

            }

            string wsMessage = "";
            // An error of 0 or more shows text 612 filled with the maximum remote-controller
            // count. An error of -N below -1 shows language text N. An error of -1 clears the
            // status line.
            if (_drawW.WiringErr >= 0)
            {
                int npRCMaxNos = _drawW.RCMaxNos;
                wsMessage = STC_GLB.mgo_Dba.Get_Language(612);
                wsMessage = string.Format(wsMessage, npRCMaxNos);
            }
            else if (_drawW.WiringErr < -1)
            {
                wsMessage = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
            }
            else
            {
                wsMessage = "";
            }
            set_stsMessage = wsMessage;

            tsBtn_DoUndo_Control();

            return true;
        }

        /// <summary>
        /// Redo is possible while the pointer is below the last entry, and Undo while it is above
        /// 0. With 4 entries and the pointer at 1, both are enabled. With the pointer at 3, only
        /// Undo is enabled.
        /// </summary>
        private void tsBtn_DoUndo_Control()
        {
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;
            if (_drawW.HistListNos > 0)
            {

                if (_drawW.HistListNos - 1 - _drawW.HistPointer > 0) { tsBtn_Do.Enabled = true; }
                if (_drawW.HistPointer > 0) { tsBtn_Undo.Enabled = true; }
            }
        }

        /// <summary>
        /// Each indoor unit gets a row PHeight tall. The first remote controller is right-aligned
        /// at baseX + Pwidth - RCBiasX minus its own width, and the second one sits 10 px to its
        /// right. For example, baseX 10, Pwidth 700, RCBiasX 100 and width 50 give x 560 and 620.
        /// </summary>
        private void Disp_IndoorUnit()
        {
            // Called first so that the bias and size values read next are up to date.
            _drawW.Calc_DaishiWidth();

            int baseX = _drawW.BiasX;
            int baseY = _drawW.BiasY;
            int undV = _drawW.PHeight;
            int undH = _drawW.Pwidth;

            int indrX = _drawW.BiasIndrX;
            int rcX = _drawW.RCBiasX;
            int rcY = _drawW.RCBiasY;

            int indrx = 0;
            int indry = 0;
            int rcx = 0;
            int rcy = 0;

            indrx = baseX + indrX;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                //Indoor display
                indry = baseY + undV * i + 2;
                g_IndrUnit[i].Location = new Point(indrx, indry);

                //Remocon Display
                rcx = baseX + undH - rcX - g_RCUnit[0, i].Width;
                rcy = baseY + undV * i + 20;
                g_RCUnit[0, i].Location = new Point(rcx, rcy);

                rcx = rcx + g_RCUnit[0, i].Width + 10;
                g_RCUnit[1, i].Location = new Point(rcx, rcy);

            }

        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The image is copied at its own size from the origin. Before the first draw there is
            // nothing to paint.
            if (_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }

        }
        #endregion
        #region [ No Remocon ]
        /// <summary>
        /// Lets the drawer accept indoor units without a remote controller, updates the status line
        /// and records the choice as DelFlag on the outdoor row.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            _drawW.NoRcPermit = checkBox1.Checked;


            //Status line at warning 항목(실내기 그룹화 실패 알림) 삭제 try
            if (_drawW.WiringErr == -1)
            {
                STC_GLB.initStsStrp(stsStrip);
            }
            else if (_drawW.WiringErr < -1)
            {
                string wsMessage = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                // The message text is filled with the fixed value 16.
                wsMessage = string.Format(wsMessage, 16);
                set_stsMessage = wsMessage;
            }

            pictureBox1.Refresh();

            // Find looks up the outdoor row by its two-part key (outdoor key and series), so table
            // 0 needs a primary key made of those two columns.
            DataRow wRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series });
            if (wRow != null)
            {
                if (checkBox1.Checked) { wRow["DelFlag"] = 1; }
                else { wRow["DelFlag"] = 0; }
            }
        }
        #endregion

        /// <summary>
        /// Combine or Release the indoor units marked in the drawer. Success redraws and marks the
        /// edit as pending. A failed Combine shows the engine's error text, and a failed Release
        /// changes nothing.
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            string wsMessage = "";

            ToolStripButton tsBtn = (ToolStripButton)sender;
            if (tsBtn.Name == "tsBtn_Combine") //Combine
            {
                if (_drawW.Engine_Groupine())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
                else
                {
                    wsMessage = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                    wsMessage = string.Format(wsMessage, 16);
                    set_stsMessage = wsMessage;
                }
            }
            else if (tsBtn.Name == "tsBtn_Release") //Release
            {
                if (_drawW.Engine_GroupingRelease())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
        }

        private void tsBtn2_Click(object sender, EventArgs e)
        {
            // Set before dispatch, so Undo, Do and Reset all count as edits for MakeWiringInfo.
            _ModifyFlg = true;
            ToolStripButton tsBtn = (ToolStripButton)sender;
            if (tsBtn.Name == "tsBtn_Undo") //Undo
            {
                Do_Undo(-1);
            }
            else if (tsBtn.Name == "tsBtn_Do") //Do
            {
                Do_Undo(1);
            }
            else if (tsBtn.Name == "tsBtn_Reset") //Reset
            {
                // Reset_RCGr already redraws when the release succeeds, and this redraw also
                // covers the case where it fails.
                Reset_RCGr();
                DrawWiringForm();
                _ModifyFlg = true;
            }
        }

        /// <summary>
        /// Marks every indoor unit as clicked, so the following release applies to all groups at
        /// once. The loop uses the view's Count, which matches the array length.
        /// </summary>
        private void Reset_RCGr()
        {
            if (g_dtViwIndr == null) { return; }

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].IsClicked = true;
            }

            if (_drawW.Engine_GroupingRelease())
            {
                DrawWiringForm();
                _ModifyFlg = true;
            }
        }

        private void Do_Undo(int pi_Kind)
        {
            // Moves the history pointer by -1 for Undo or +1 for Do. The pointer stays in range
            // because tsBtn_DoUndo_Control disables each button at its end of the history.
            _drawW.HistPointer = _drawW.HistPointer + pi_Kind;
            DrawWiringForm();
        }

        private void Wiring_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormClosingProsess(true);
        }

        /// <summary>
        /// Saves pending edits after updating the outdoor protect flags. Disposal is optional, so
        /// the form can be closed without destroying the shared unit objects.
        /// </summary>
        public void FormClosingProsess(bool pb_Dispose)
        {
            CommonModule CM = new CommonModule();
            CM.OutdoorProtectFlag(evviren_ListView1);

            MakeWiringInfo();

            if (pb_Dispose)
            { //Before mave another Stageform or Downlord,, Close F13Wiring (not Dispose, GroupPoint Modify by another StageProsess)
                Object_GCDispose();
            }

        }

        private void Object_GCDispose()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        g_IndrUnit[i].Dispose();
                        g_RCUnit[0, i].Dispose();
                        g_RCUnit[1, i].Dispose();
                    }
                }

                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        g_RbUnit[i].Dispose();
                    }
                }
            }


            // After this the drawer is gone, so nothing that draws may run after Object_GCDispose.
            _drawW = null;

            _bmp = null;

            pictureBox1.Image = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region [ RC_Option (Mode = 2)]
        private void MakeWiringInfo()
        {
            // Unchanged selections are skipped, so reselecting an item does not overwrite stored
            // wiring info.
            if (!_ModifyFlg) { return; }

            gCF_Wiring.MakeWiringInfo(g_SelectItem.ItemKey);
        }

        /// <summary>
        /// Opens the options dialog for one outdoor unit, with the current remote-controller lines,
        /// RB units and no-remote-controller setting.
        /// </summary>
        private void Treat_Mulch_Options(string ps_OtdrIdx)
        {
            string wsMessage = "";
            // The existing status text is kept, so a cancelled dialog clears the status line only
            // if it was empty before.
            if (stsStrip.Items.Count > 0)
            {
                wsMessage = stsStrip.Items[0].Text;
            }

            MakeWiringInfo();
            _drawW.Make_WiringRcInfo_Datatable();
            gdt_IndoorRcLine = _drawW.IndoorRcLine;

            // Remocon Option Form call
            Options_Form openOp = new Options_Form(ps_OtdrIdx);

            openOp.Indoor_OrdrIndex = get_OrderIdx_SelectedIndoor();
            openOp.RbUnits = g_RbUnit;
            openOp.StartPosition = FormStartPosition.CenterParent;
            openOp.IndoorRrLine = gdt_IndoorRcLine;
            openOp.NoRcPermit = checkBox1.Checked;
            openOp.Owner = this;

            if (openOp.ShowDialog(this) == DialogResult.OK)
            {
                // The flag is cleared first, so the selection handler called next rebuilds from
                // the stored data without saving the old drawing over what the dialog wrote.
                _ModifyFlg = false;
                evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
            }
            else
            {
                if (wsMessage == "")
                {
                    STC_GLB.initStsStrp(stsStrip);
                }
            }

            openOp.Dispose();

            _drawW.Reset_Applicable_Indoor();
        }

        /// <summary>
        /// Returns the index of the first clicked indoor unit. It returns 0 when none is clicked or
        /// no units exist, which looks the same as selecting the first unit.
        /// </summary>
        private int get_OrderIdx_SelectedIndoor()
        {
            if (g_IndrUnit == null) { return 0; }

            int return_value = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    return_value = i;
                    break;
                }
            }

            return return_value;
        }

        /// <summary>
        /// Public entry that refreshes the indoor model names and then redraws the whole picture.
        /// </summary>
        public void redispWiring()
        {
            gCF_Wiring.Change_IndoorUnit_ModelName();
            DrawWiringForm();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            DrawWiringForm();
            _drawW.Reset_Applicable_Indoor();

            WiringFormObjectEnable();
        }


        #endregion

        #region [ Display Method ]

        /// <summary>
        /// Both wiring routines set line mode 2 on the drawer and on every indoor control and show
        /// the remote controllers. Only the draw call differs: draw_Wiring here,
        /// draw_Wiring_transmission for H-R.
        /// </summary>
        private void disp_Wiring_exceptHR()
        {
            _drawW.LineMode = 2;
            Remocon_visible_Controll(true);
            _drawW.draw_Wiring();
            Change_LineMode(2);
            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;

            pictureBox1.Refresh();
        }

        private void disp_Wiring_HR()
        {
            _drawW.LineMode = 2;
            Remocon_visible_Controll(true);
            _drawW.draw_Wiring_transmission();
            Change_LineMode(2);
            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;

            pictureBox1.Refresh();
        }

        /// <summary>
        /// Shows or hides both remote-controller controls of each indoor unit.
        /// </summary>
        private void Remocon_visible_Controll(bool pb_flg)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_RCUnit[0, i].Visible = pb_flg;
                g_RCUnit[1, i].Visible = pb_flg;
            }
        }

        private void Change_LineMode(int pi_mode)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].LineMode = pi_mode;
            }
        }


        #endregion

        #endregion


        #region [ Message ]
        /// <summary>
        /// Mode 1 edits remote-controller options only, so the grouping toolbars and the checkbox
        /// are hidden.
        /// </summary>
        private void Control_DisplayItem()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1) //only RC
            {
                tsBtn2.Visible = false;
                tsBtn.Visible = false;
                checkBox1.Visible = false;
                Cntrol_UserOptionItem();
            }
        }

        private void OptionButtn_Enable()
        {
            // OK and Cancel are enabled again only in Mode 1 for an outdoor unit that has indoor
            // units.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1 &&
                Utils._dtRowOutdoor["Outdr_Status"].ToString() != "2")
            {
                button1.Enabled = true;
                button2.Enabled = true;
            }
        }

        private void Cntrol_UserOptionItem()
        {
            SimpleSetting_Class gSimpleSetting_Class = new SimpleSetting_Class();

            // In Mode 1, OK is hidden when simple-setting item 10 is not enabled.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1 &&
                gSimpleSetting_Class.Enable_displayItem(10) == false)
            {
                button2.Visible = false;
            }
        }

        private void Clear_IndoorVisible()
        {
            if (g_IndrUnit == null) { return; }

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].Visible = false;
                g_RCUnit[0, i].Visible = false;
                g_RCUnit[1, i].Visible = false;
            }
        }

        //Status line display
        private string set_stsMessage
        {
            // Write-only property: an empty value clears the status strip, and any other text is
            // shown through StsStrp_NG.
            set
            {
                string Message = value;
                if (Message == "")
                {
                    STC_GLB.initStsStrp(stsStrip);
                }
                else
                {
                    STC_GLB.StsStrp_NG(stsStrip, Message);
                }
            }
        }
        #endregion
        /// <summary>
        /// Opens the dialog modally, disposes it and returns its ReturnValue, which is "OK" only
        /// after a successful save.
        /// </summary>
        public static string ShowMiniForm(int pVRF_Index)
        {
            F22_RC_Group NForm = new F22_RC_Group(pVRF_Index);
            NForm.ShowDialog();
            string ReturnVlaue = NForm.ReturnValue;
            NForm.Dispose();

            return ReturnVlaue;
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer component container and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 코드 페이지 생성한 디자이너에서 관리하는 메서드입니다

        /// <summary>
        /// Designer layout for the toolbars, panels, list view and picture box. It also attaches
        /// button_Click, tsBtn_Click, tsBtn2_Click, Paint, Load and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F22_RC_Group));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.tsBtn2 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Do = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Reset = new System.Windows.Forms.ToolStripButton();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Combine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Release = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.evviren_ListView1 = new Inst_Const.CustomTool.Evviren_ListView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tsBtn2.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            // stsStrip
            // 
            this.stsStrip.Location = new System.Drawing.Point(0, 681);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(1016, 22);
            this.stsStrip.TabIndex = 23;
            this.stsStrip.Text = "statusStrip1";
            // 
            // tsBtn2
            // 
            this.tsBtn2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Undo,
            this.toolStripSeparator5,
            this.tsBtn_Do,
            this.toolStripSeparator6,
            this.tsBtn_Reset});
            this.tsBtn2.Location = new System.Drawing.Point(24, 20);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn2.Size = new System.Drawing.Size(93, 25);
            this.tsBtn2.TabIndex = 24;
            // 
            // tsBtn_Undo
            // 
            this.tsBtn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Undo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Undo.Name = "tsBtn_Undo";
            this.tsBtn_Undo.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Undo.Text = "Undo";
            this.tsBtn_Undo.ToolTipText = "Add indoor";
            this.tsBtn_Undo.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Do
            // 
            this.tsBtn_Do.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Do.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Do.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Do.Name = "tsBtn_Do";
            this.tsBtn_Do.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Do.Text = "Do";
            this.tsBtn_Do.ToolTipText = "Modify Indoor";
            this.tsBtn_Do.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Reset
            // 
            this.tsBtn_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Reset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Reset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Reset.Name = "tsBtn_Reset";
            this.tsBtn_Reset.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Reset.Text = "Initialize Indoor combine";
            this.tsBtn_Reset.ToolTipText = "Copy Indoor";
            this.tsBtn_Reset.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Combine,
            this.toolStripSeparator1,
            this.tsBtn_Release});
            this.tsBtn.Location = new System.Drawing.Point(518, 20);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(95, 25);
            this.tsBtn.TabIndex = 25;
            // 
            // tsBtn_Combine
            // 
            this.tsBtn_Combine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Combine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Combine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Combine.Name = "tsBtn_Combine";
            this.tsBtn_Combine.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Combine.Text = "Combine";
            this.tsBtn_Combine.ToolTipText = "Add indoor";
            this.tsBtn_Combine.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Release
            // 
            this.tsBtn_Release.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Release.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Release.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Release.Name = "tsBtn_Release";
            this.tsBtn_Release.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Release.Text = "Release combine";
            this.tsBtn_Release.ToolTipText = "Copy Indoor";
            this.tsBtn_Release.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(188)))), ((int)(((byte)(205)))));
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(12, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 564);
            this.panel1.TabIndex = 26;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(231)))));
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Controls.Add(this.evviren_ListView1);
            this.panel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(12, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(199, 539);
            this.panel3.TabIndex = 2;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(3, 407);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(170, 65);
            this.checkBox1.TabIndex = 20;
            this.checkBox1.Text = "AAAAA";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // evviren_ListView1
            // 
            this.evviren_ListView1.AddcheckBox = false;
            this.evviren_ListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.evviren_ListView1.DataSourse = null;
            this.evviren_ListView1.DataSourseOutdoor = null;
            this.evviren_ListView1.DataSourseSA = null;
            this.evviren_ListView1.ExceptIndoor = 0;
            this.evviren_ListView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.evviren_ListView1.ItemSelectEvent = false;
            this.evviren_ListView1.Location = new System.Drawing.Point(3, 3);
            this.evviren_ListView1.MultiSelect = false;
            this.evviren_ListView1.Name = "evviren_ListView1";
            this.evviren_ListView1.SA_Status = 0;
            this.evviren_ListView1.Size = new System.Drawing.Size(193, 299);
            this.evviren_ListView1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(229, 74);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(761, 538);
            this.panel4.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(811, 565);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // F22_RC_Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.ClientSize = new System.Drawing.Size(1016, 703);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tsBtn);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F22_RC_Group";
            this.Text = "Remote Controller Group Design";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.F22_RemoconGroup_FormClosed);
            this.Load += new System.EventHandler(this.F22_RC_Group_Load);
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStrip tsBtn2;
        private System.Windows.Forms.ToolStripButton tsBtn_Undo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsBtn_Do;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsBtn_Reset;
        private System.Windows.Forms.ToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tsBtn_Combine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsBtn_Release;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBox1;
        private CustomTool.Evviren_ListView evviren_ListView1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        #endregion
    }
}
