/*
 * Shows and edits the wiring diagram of the outdoor unit chosen in the list on the left. Picking
 * an entry first writes back any pending edits through MakeWiringInfo. It then builds the indoor,
 * remote-control, option and Rb unit objects through gCF_Wiring and passes the same arrays to the
 * DrawWiring engine. DrawWiringForm then sizes a bitmap, draws into it and posts any wiring error
 * to the status strip. The toolbar buttons call the engine's grouping and history operations and
 * redraw after each change. _ModifyFlg decides whether MakeWiringInfo writes anything back. When
 * the preference Mode is 1, the editing controls are hidden and only a reduced drawing is made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;


namespace NewVRF.Forms
{
    /// <summary>
    /// Wiring
    /// </summary>
    public partial class Wiring_Form : Base_Form
    {
        #region 変数定義
        /// <summary>
        /// Builds the indoor, remote-control group and connection DataViews for an outdoor key and
        /// reads that unit's HR flag.
        /// </summary>
        CommonModule CM = new CommonModule();
        /// <summary>
        /// Drawing engine holding the unit arrays, the grouping history and the last error in
        /// WiringErr; every redraw goes through it, and Object_GCDispose sets it to null, so
        /// nothing may use it after closing.
        /// </summary>
        DrawWiring _drawW = new DrawWiring();
        /// <summary>
        /// Indoor rows of the selected outdoor unit; its Count sets the length of g_IndrUnit,
        /// g_RCUnit's second dimension and the drawing height.
        /// </summary>
        System.Data.DataView g_dtViwIndr;
        System.Data.DataView g_dtViwRcGr;
        /// <summary>
        /// Entry currently shown; its ItemKey is the outdoor key for every lookup and write-back.
        /// It starts as an empty item so handlers can read it before any selection.
        /// </summary>
        ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>室内機ユニット</summary>
        IndoorWiredUnit[] g_IndrUnit;
        /// <summary>リモコンユニット</summary>
        RemoconUnit[,] g_RCUnit;
        /// <summary>リモコンオプションユニット</summary>
        List<List<RcOptionUnit>> g_OptionUnits = new List<List<RcOptionUnit>>();
        /// <summary>
        /// Off-screen image painted by pictureBox1_Paint; DrawWiringForm replaces it on every
        /// redraw.
        /// </summary>
        Bitmap _bmp;
        /// <summary>
        /// Table copy of the indoor view, taken at the end of make_IndoorWiredUnit.
        /// </summary>
        DataTable gdt_Indoor;
        /// <summary>
        /// Remote-control line table taken from _drawW.IndoorRcLine just before the option dialogs
        /// open.
        /// </summary>
        DataTable gdt_IndoorRcLine;
        /// <summary>
        /// Set from IsNecessary_PressSensorKit; when true, DrawWiringForm raises the minimum
        /// drawing height to 730.
        /// </summary>
        bool gb_PSSneed = false;
        /// <summary>
        /// Receives the form's controls and unit arrays by reference, so it works on the same
        /// objects the form draws.
        /// </summary>
        CF_Wiring gCF_Wiring = new CF_Wiring();
        /// <summary>
        /// Index returned by gCF_Wiring.setOutdoor2ListView and given to the list's selectItem on
        /// load; it stays -1 when the outdoor table is empty.
        /// </summary>
        int gi_iniSelectItem = -1;
        /// <summary>
        /// A value of 1 selects the Rb path (HR graphic bias, Rb units, disp_Wiring_HR); any other
        /// value selects the plain path.
        /// </summary>
        int gi_HrFlag;
        #region 縮小率
        /// <summary>
        /// Pixels added to the computed drawing width, e.g. a Calc_Wiring_Width of 810 gives a
        /// bitmap 1160 wide.
        /// </summary>
        public const int Factor = 350;
        /// <summary>Rb連結ユニット</summary>
        RBPipeUnit[] g_RbUnit;
        #endregion
        #endregion

        #region Main処理

        /// <summary>
        /// インスタンス
        /// </summary>
        public Wiring_Form()
        {
            gi_iniSelectItem = -1;
            // Must come before the renderer and init_Control lines, which touch controls created
            // here.
            InitializeComponent();
            tsBtn.Renderer = new NewVRF.Modure.CustomRenderer();
            tsBtn2.Renderer = new NewVRF.Modure.CustomRenderer();
            // Passed to Information_Form; Wiring_Form_Load uses the same number in
            // ChangeMenuBtnBackColor(4).
            DisplayNo = 4;
            init_Control();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // MouseWheel goes to the focused control, so the picture box takes focus on hover to
            // receive wheel scrolling.
            pictureBox1.MouseEnter += new EventHandler(PictureBox_MouseEnter);
            pictureBox1.MouseWheel += new MouseEventHandler(PictureBox_MouseWheel);
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
        }

        /// <summary>
        /// Picturboxが表示物より大きい場合にマウスでスクロールできる為に
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // Moves the panel's scroll bar opposite to the wheel delta and clamps it, e.g. Value
            // 300 with Delta 120 gives 180, while Value 50 with Delta 120 would give -70 and is
            // set to 0.
            if (panel4.VerticalScroll.Value - e.Delta < panel4.VerticalScroll.Minimum)
            {
                panel4.VerticalScroll.Value = 0;
            }
            else if (panel4.VerticalScroll.Value - e.Delta > panel4.VerticalScroll.Maximum)
            {
                panel4.VerticalScroll.Value = panel4.VerticalScroll.Maximum;
            }
            else
            {
                panel4.VerticalScroll.Value = panel4.VerticalScroll.Value - e.Delta;
            }
        }

        /// <summary>
        /// Gives focus on hover so PictureBox_MouseWheel gets wheel events without a click.
        /// </summary>
        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.Focus();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        private void init_Control()
        {
            // Hands the toolbar buttons to gCF_Wiring before anything else touches them.
            gCF_Wiring.MenuStrip_Image(tsBtn, tsBtn_Combine, tsBtn_Release, tsBtn_Delete, tsBtn2, tsBtn_Undo, tsBtn_Do, tsBtn_Reset);
            button1.Image = NewVRF.Resources.ResourceGif.btn_Option;
            // Each option button is sized to its image so the whole image shows.
            button1.Size = NewVRF.Resources.ResourceGif.btn_Option.Size;
            button2.Image = NewVRF.Resources.ResourceGif.btn_Option;
            button2.Size = NewVRF.Resources.ResourceGif.btn_Option.Size;
            //ListView
            evviren_ListView1.DropAvailable = false;
            // Single selection keeps selectedItemData pointing at one outdoor unit for the
            // selection handler.
            evviren_ListView1.ItemSelectEvent = true;
            evviren_ListView1.MultiSelect = false;
            evviren_ListView1.ListViewItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(evviren_ListView1_ListViewItemChecked);
            evviren_ListView1.AfterItemeSelectd += new AfterItemSelectHandler(evviren_ListView1_AfterItemeSelectd);
            // The series must be set before initialize_GraphicBias; the selection handler sets the
            // bias again per outdoor unit.
            _drawW.Series = Utils._Series;
            _drawW.initialize_GraphicBias();
            //フォームで使用するコントロール群
            gCF_Wiring.checkBox3 = checkBox3;
            // Controls shared with gCF_Wiring so it can read and set them while building units and
            // wiring info.
            gCF_Wiring.checkBox1 = checkBox1;
            gCF_Wiring.evviren_ListView = evviren_ListView1;
            gCF_Wiring.pictureBox1 = pictureBox1;
            //ボタン
            button1.Click += new System.EventHandler(this.button_Click);
            // All four buttons share button_Click, which dispatches on the control's Name.
            button2.Click += new System.EventHandler(this.button_Click);
            button3.Click += new System.EventHandler(this.button_Click);
            button4.Click += new System.EventHandler(this.button_Click);
            // Switching the view between the two line modes redraws the diagram through
            // radioButton_CheckedChanged.
            radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // Hidden from start; Show_AllDisplay is still reached after Disp_OptionList's dialog
            // returns OK.
            button4.Visible = false;
        }

        /// <summary>
        /// ListView project list選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            // Wait cursor on; both exits of this handler turn it off again.
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
            // Runs before g_SelectItem is replaced, so pending edits are written under the
            // previously shown outdoor key.
            MakeWiringInfo();
            g_SelectItem = this.evviren_ListView1.selectedItemData;
            Application.DoEvents();


            // The HR flag must reach _drawW before the bias setup below, which differs per flag.
            gi_HrFlag = CM.get_HrFlag_dstOutdoor(this.g_SelectItem.ItemKey);
            _drawW.HtrcvyFlag = gi_HrFlag;
            if (gi_HrFlag == 1)
            {
                groupBox2.Visible = true;
                _drawW.initialize_GraphicBias_Hr();
            }
            else
            {
                groupBox2.Visible = true;
                _drawW.initialize_GraphicBias();
            }
            Control_DisplayItem();
            // The form stays disabled while units are rebuilt and drawn, and is re-enabled on both
            // exits.
            this.Enabled = false;

            // Called ahead of make_IndoorWiredUnit and DrawWiringForm, which both read
            // Utils._dtRowOutdoor.
            gCF_Wiring.SetOutdoorInfo2_dtRowOutdoor(g_SelectItem.ItemKey);

            this.make_IndoorWiredUnit(g_SelectItem.ItemKey);
            _drawW.makeRCGrInfo();
            // False means status "2" or preference Mode 1; editing stays off and only the option
            // buttons may come back on through OptionButtn_Enable.
            if (DrawWiringForm() == false)
            {
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                this.Enabled = true;
                OptionButtn_Enable();
                System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);
                // A freshly loaded unit counts as unmodified, so leaving it writes nothing back.
                _ModifyFlg = false;
                return;
            }
            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;
            groupBox1.Enabled = true;

            if (gi_HrFlag == 1)
            {
                disp_Wiring_HR();
            }
            else
            {
                disp_Wiring_exceptHR();
            }
            // Forces collection so the bitmaps and disposed units of the previous outdoor unit are
            // released.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            this.Enabled = true;
            // History starts from the just-loaded state, so Do and Undo both begin disabled.
            this._drawW.initHistory();
            this.tsBtn_Do.Enabled = false;
            this.tsBtn_Undo.Enabled = false;
            // Applies the final enable state from the item's Checked flag and the line-mode radio
            // buttons.
            WiringFormObjectEnable();
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);
            _ModifyFlg = false;
        }

        private void evviren_ListView1_ListViewItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {

            // Reacts only when the checked row is the one on display; an empty ItemKey means
            // nothing has been shown yet.
            if (g_SelectItem != null)
            {
                ListViewItemEx itmx = (ListViewItemEx)e.Item;
                if (g_SelectItem.ItemKey != "")
                {
                    if (g_SelectItem.ItemKey == itmx.ItemKey)
                    {
                        WiringFormObjectEnable();
                    }
                }
            }
        }

        private void Wiring_Form_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A checked outdoor row locks all editing. Unchecked, editing is allowed, but with
        /// radioButton1 (LineMode 1) the grouping toolbars and checkBox1 stay off.
        /// </summary>
        private void WiringFormObjectEnable()
        {
            if (g_SelectItem.Checked)
            {
                checkBox3.Enabled = false;
                checkBox1.Visible = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
            }
            else
            {
                checkBox3.Enabled = true;
                checkBox1.Visible = true;
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;
                if (radioButton1.Checked)
                {
                    tsBtn.Enabled = false;
                    tsBtn2.Enabled = false;
                    checkBox1.Visible = false;
                }
            }
        }

        /// <summary>
        /// 室内機ユニット作成
        /// </summary>
        private void make_IndoorWiredUnit(string ps_OtdrIdx)
        {
            DataAccess_Class dac = new DataAccess_Class();
            DataTable dt;

            // In Mode 0 the previous units are disposed before new arrays replace them; g_RCUnit
            // rows share the indoor index, so both arrays must have the same length.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        this.g_IndrUnit[i].Dispose();
                        this.g_RCUnit[0, i].Dispose();
                        this.g_RCUnit[1, i].Dispose();
                    }
                }
                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        this.g_RbUnit[i].Dispose();
                    }
                }
                if (g_OptionUnits != null)
                {
                    if (g_OptionUnits.Count > 0 && g_IndrUnit != null)
                    {
                        // Option lists are indexed by indoor unit, so each one is disposed and
                        // cleared before the outer list is cleared.
                        for (int i = 0; i < g_IndrUnit.Length; i++)
                        {
                            for (int op = 0; op < g_OptionUnits[i].Count; op++)
                            {
                                g_OptionUnits[i][op].Dispose();
                            }
                            g_OptionUnits[i].Clear();
                        }
                    }
                    g_OptionUnits.Clear();
                }
            }
            // Status "2" returns before any units are built; DrawWiringForm checks the same status
            // and shows only a blank image.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return;
            }
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            // Computed from the outdoor row and used later for the minimum drawing height and by
            // the engine.
            gb_PSSneed = dac.IsNecessary_PressSensorKit(Utils._dtRowOutdoor);
            g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwRcGr = CM.MakeDtView_RemoConGr(ps_OtdrIdx);
            // One indoor unit per indoor row and two remote-control units per indoor unit, in rows
            // 0 and 1.
            g_IndrUnit = new IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];
            // The same array objects go to gCF_Wiring, so whatever it stores in them is what the
            // form positions and the engine draws.
            gCF_Wiring.IndoorUnits = this.g_IndrUnit;
            gCF_Wiring.RCUnits = this.g_RCUnit;
            gCF_Wiring.DtViewIndr = this.g_dtViwIndr;
            gCF_Wiring.DtViewRcGr = this.g_dtViwRcGr;
            dt = dac.Make_IndoorOptionTable();
            // Option rows are built from a copy of the indoor view, so the view itself is not
            // altered.
            dac.Make_IndoorOptions(g_dtViwIndr.ToTable().Copy(), dt);
            _drawW.IndoorOption = dt;
            // One option list per indoor row, in the same order as g_IndrUnit, which
            // Disp_IndoorUnit relies on.
            g_OptionUnits = gCF_Wiring.Make_New_OptionUnits(g_dtViwIndr, 0);
            gCF_Wiring.OptionUnits = g_OptionUnits;
            // Series V2 always passes true; other series pass whether the Combine button is
            // currently enabled.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                gCF_Wiring.Make_NewIndoorUnit(true, new Size(0, 0), new Size(0, 0));
            }
            else
            {
                gCF_Wiring.Make_NewIndoorUnit(this.tsBtn_Combine.Enabled, new Size(0, 0), new Size(0, 0));
            }
            //--------------------------
            if (gi_HrFlag == 1)
            {
                System.Data.DataView dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
                // Connection rows are created only when none exist; the view is then rebuilt so it
                // contains them.
                if (make_NewConnectInfo(ps_OtdrIdx, gi_HrFlag, dtViwConnect))
                {
                    //配管情報を作成し、くっつけた場合には、もう一度データを作り直す
                    dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
                }
                System.Data.DataView dtViwRbConnect = CM.MakeDtView_RbConnect(ps_OtdrIdx);
                g_RbUnit = gCF_Wiring.Make_New_RbUnits(dtViwConnect, dtViwRbConnect);
                _drawW.RbUnit = g_RbUnit;
                // Rb capacity and connection index are derived from the same connection view and
                // the Rb unit count.
                _drawW.RbCapacity = gCF_Wiring.get_RbCapa(g_RbUnit.Length, dtViwConnect);
                _drawW.RbCnnctIdx = gCF_Wiring.get_ConnectRbIdx(g_RbUnit.Length, dtViwConnect);
            }
            else
            {
                g_RbUnit = null;
            }
            //--------------------------
            _drawW.OptionUnits = g_OptionUnits;
            _drawW.PressSensorKit = gb_PSSneed;
            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;
            _drawW.WirigOuters = gCF_Wiring.get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
            _drawW.dtViwIndoor = this.g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnit;
            _drawW.RemoConUnit = g_RCUnit;
            gdt_Indoor = g_dtViwIndr.ToTable();
        }

        /// <summary>
        /// DNINFo情報を作成
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="wi_HrFlag"></param>
        /// <param name="p_dtViwConnect"></param>
        private bool make_NewConnectInfo(string ps_OtdrIdx, int wi_HrFlag, DataView p_dtViwConnect)
        {
            // Returns true only when the connection view exists and is empty, meaning rows were
            // just created through getDanInfo.
            bool rb = false;
            if (p_dtViwConnect != null)
            {
                if (p_dtViwConnect.Count == 0)
                {
                    rb = true;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        // Capacity is taken from Rer_TC, except for INDR_Type 30001 or 30002,
                        // which use Req_TC; a type that fails to parse counts as 0.
                        string ls_Capacity = g_dtViwIndr[i]["Rer_TC"].ToString();
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString()) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString()) == 30002)
                        {
                            ls_Capacity = g_dtViwIndr[i]["Req_TC"].ToString();
                        }
                        // Connection rows are numbered from 1 (i + 1) in indoor-view order.
                        CM.getDanInfo(ps_OtdrIdx, i + 1, p_dtViwConnect, wi_HrFlag, ls_Capacity,
                            g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["CHFlag"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());

                    }
                }
            }
            return rb;
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Wiring_Form_Load(object sender, EventArgs e)
        {
            // Captions and condition data are loaded before the list is filled, and the list
            // before the first selection is applied.
            disp_Controls_Caption();
            ChangeMenuBtnBackColor(4);

            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;
            gCF_Wiring.get_WiringConditionData();
            setOutdoor2ListView();
            // Applies the index chosen by setOutdoor2ListView, or -1 when the outdoor table was
            // empty.
            this.evviren_ListView1.selectItem = gi_iniSelectItem;
            Control_DisplayItem();
        }

        /// <summary>
        /// プロジェクトリストに表示
        /// </summary>
        private void setOutdoor2ListView()
        {
            // With no outdoor rows the list is left unfilled and gi_iniSelectItem keeps -1.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0) { return; }
            gi_iniSelectItem = gCF_Wiring.setOutdoor2ListView();
            this.Refresh();
        }

        /// <summary>
        /// 図面描画
        /// </summary>
        private bool DrawWiringForm()
        {
            DataAccess_Class dac = new DataAccess_Class();
            // Small placeholder bitmap for the early-return paths; the full path replaces it with
            // _bmp.
            _drawW.bitMap = new Bitmap(10, 10);
            // Starting size from the panel, e.g. a panel of 810 by 570 gives 1160 by 580.
            int ln_xSize = panel4.Width + Factor;
            int ln_ySize = panel4.Height + 10;
            // Status "2": blank images, no drawing, and false so the caller disables editing.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                _bmp = new Bitmap(ln_xSize, ln_ySize);

                pictureBox1.Image = new Bitmap(ln_xSize, ln_ySize + 10);
                return false;
            }
            // Mode 1: builds the remote-control info table, draws Rb wiring only for HR units,
            // hides the indoor units and returns false.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                _drawW.Make_WiringRcInfo_Datatable();
                _bmp = new Bitmap(ln_xSize, ln_ySize);
                pictureBox1.Image = new Bitmap(ln_xSize, ln_ySize + 10);
                if (gi_HrFlag == 1)
                {
                    _drawW.draw_Wiring_Rb();
                }
                Clear_IndoorVisible();
                return false;
            }
            // A composition number above 3 raises the minimum height to 830.
            int ln_Rtno = dac.Get_Outdoor_CompositionNumber(Utils._dtRowOutdoor["Outdr_Model"].ToString());



            // Height grows with the indoor count and then takes each floor in turn, e.g. PHeight
            // 50 with 12 units gives 750, which stays 750 unless the composition number is above 3
            // (then 830).
            ln_ySize = _drawW.PHeight * g_dtViwIndr.Count + 150;
            if (ln_ySize < panel4.Height + 10) ln_ySize = panel4.Height + 10;
            if (ln_ySize < 700) ln_ySize = 700;
            if (gb_PSSneed == true && ln_ySize < 730) ln_ySize = 730;
            if (ln_Rtno > 3 && ln_ySize < 830) ln_ySize = 830;

            if (ln_xSize < 1160) ln_xSize = 1160;
            // Width follows the widest option row plus Factor, not the panel width.
            ln_xSize = Calc_Wiring_Width() + Factor;

            _bmp = new Bitmap(ln_xSize, ln_ySize);
            pictureBox1.Image = new Bitmap(ln_xSize + 10, ln_ySize + 10);
            _drawW.bitMap = _bmp;
            // Drawing order matters: background, outdoor unit, Rb wiring, unit positions, then the
            // lines for the current mode.
            this._drawW.draw_Back();
            this._drawW.draw_Outdoor();
            if (gi_HrFlag == 1)
            {
                _drawW.draw_Wiring_Rb();
            }
            Disp_IndoorUnit();
            if (gi_HrFlag == 1)
            {
                disp_Wiring_HR();
            }
            else
            {
                disp_Wiring_exceptHR();
            }

            string ls_errTxt = "";
            // WiringErr from 0 upward uses message 1863 filled with errRCMaxNos[1] and [0]; below
            // -1 the message id is the negated code; -1 means no error and resets the row colour
            // to white.
            if (_drawW.WiringErr >= 0)
            {
                int[] n = _drawW.errRCMaxNos;
                ls_errTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1863);
                ls_errTxt = string.Format(ls_errTxt, n[1], n[0]);
            }
            else if (_drawW.WiringErr < -1)
            {
                ls_errTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                // Codes -1278 and -1553 need extra arguments (adapter name, design remote-control
                // name and count); other codes are shown as looked up.
                if (_drawW.WiringErr == -1278)
                {
                    string ls_MID = _drawW.WifiADPName;
                    ls_errTxt = string.Format(ls_errTxt, ls_MID);
                }
                else if (_drawW.WiringErr == -1553)
                {
                    string ls_MID = _drawW.DesignRCName;
                    int[] n = _drawW.errRCMaxNos;
                    ls_errTxt = string.Format(ls_errTxt, ls_MID, n[0]);
                }
            }
            else
            {
                ls_errTxt = "";
                int ln_sltIdx = evviren_ListView1.selectedItemData.Index;
                evviren_ListView1.Items[ln_sltIdx].BackColor = Color.White;
            }
            // An empty text is posted when there is no error.
            set_stsMessage = ls_errTxt;
            // Do and Undo are re-enabled from the engine's history after every redraw.
            tsBtn_DoUndo_Control();
            return true;
        }

        /// <summary>
        /// shiftコントロール
        /// </summary>
        private void tsBtn_DoUndo_Control()
        {
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;
            if (_drawW.HistListNos > 0)
            {
                // Example: HistListNos 5 with HistPointer 2 leaves 2 steps forward and 2 back, so
                // both are enabled; at pointer 4 only Undo is enabled, and at 0 only Do.
                int nxtNums = _drawW.HistListNos - 1 - _drawW.HistPointer;
                int prvNums = _drawW.HistPointer;
                if (nxtNums > 0)
                {
                    tsBtn_Do.Enabled = true;
                }
                if (prvNums > 0)
                {
                    tsBtn_Undo.Enabled = true;
                }
            }

        }

        /// <summary>
        /// 室内機及びリモコンの図形の座標を定義
        /// </summary>
        private void Disp_IndoorUnit()
        {
            //広げる幅の調整
            _drawW.Calc_DaishiWidth();
            // Positions depend on the sizes computed by Calc_DaishiWidth just above.
            int ln_sX = _drawW.BiasX;
            int ln_sY = _drawW.BiasY;
            int ln_pH = _drawW.PHeight;  //ライン間の高さ
            int ln_pW = _drawW.Pwidth;  //ライン間の幅

            int ln_BiasIndrX = _drawW.BiasIndrX;  //室内機のバイアスX
            int ln_RCBiasX = _drawW.RCBiasX;      //リモコンのX軸を補正
            int ln_RCBiasY = _drawW.RCBiasY;      //リモコンのY軸を補正
            int ln_RCBias_y = _drawW.RCBias_y;      //リモコンのバイアス
            int ln_between = _drawW.RCBtween;     //リモコンと付属品の間隔
            int ln_ix = 0;
            int ln_iy = 0;
            int ln_rcx = 0;
            int ln_rcy = 0;

            // Indoor units share one X column; each row moves down by PHeight.
            ln_ix = ln_sX + ln_BiasIndrX;
            // Start of the option column: right after the second remote-control slot, e.g. BiasX
            // 20, Pwidth 500, gap 10, width 60 gives 600. Row 0's width is used for every row, so
            // at least one indoor unit must exist.
            int ln_x6 = ln_sX + ln_pW + ln_between + g_RCUnit[0, 0].Width + ln_between;//リモコンOP

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                //室内機の座標
                ln_iy = ln_sY + ln_pH * i + 2;
                this.g_IndrUnit[i].Location = new Point(ln_ix, ln_iy);

                //リモコン・コネクタの座標
                ln_rcx = ln_sX + ln_pW - g_RCUnit[0, i].Width;
                ln_rcy = ln_sY + ln_pH * i + ln_RCBias_y;

                this.g_RCUnit[0, i].Location = new Point(ln_rcx, ln_rcy);
                ln_rcx = ln_rcx + g_RCUnit[0, i].Width + ln_between;
                this.g_RCUnit[1, i].Location = new Point(ln_rcx, ln_rcy);

                //リモコンオプション
                if (g_OptionUnits[i].Count > 0)
                {
                    int ln_expNos = 0;
                    int ln_no = 0;
                    for (int op = 0; op < g_OptionUnits[i].Count; op++)
                    {
                        // ShutValve entries are skipped here and placed in the second pass; every
                        // other option takes the next slot of width plus gap.
                        if (enm_R32Safe.ShutValve.Equals(g_OptionUnits[i][op].R32SafeType))
                        {
                            //電源であればパス
                        }
                        else
                        {
                            ln_rcx = ln_x6 + ((g_RCUnit[0, 0].Width + ln_between) * ln_no);
                            this.g_OptionUnits[i][op].Location = new Point(ln_rcx, ln_rcy);
                            Utils.WriteLog(string.Format("{0} = {1}, {2}", g_OptionUnits[i][op].OptnName, ln_rcx, ln_rcy), false);
                            ln_no++;
                            // ln_expNos records the slot count just after the ExpKit, e.g. the
                            // ExpKit in slot 1 gives 2.
                            if (g_OptionUnits[i][op].R32SafeType == enm_R32Safe.ExpKit)
                            {
                                ln_expNos = ln_no;
                            }
                        }
                    }
                    for (int op = 0; op < g_OptionUnits[i].Count; op++)
                    {
                        if (enm_R32Safe.ShutValve.Equals(g_OptionUnits[i][op].R32SafeType))
                        {
                            // Each ShutValve goes to slot ln_expNos + 1, e.g. slot 3 after an
                            // ExpKit in slot 1, or slot 1 when there is no ExpKit.
                            ln_rcx = ln_x6 + ((g_RCUnit[0, 0].Width + ln_between) * ln_expNos) + (g_RCUnit[0, 0].Width + ln_between);
                            this.g_OptionUnits[i][op].Location = new Point(ln_rcx, ln_rcy);
                            Utils.WriteLog(string.Format("{0} = {1}, {2}", g_OptionUnits[i][op].OptnName, ln_rcx, ln_rcy), false);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// リモコン及びコネクタの配見直し
        /// </summary>
        private int Calc_Wiring_Width()
        {
            // Default width when no row has options; otherwise the end of the widest option row
            // plus a 20-pixel margin.
            int ln_x6 = 810;
            _drawW.Calc_DaishiWidth();
            int ln_MaxOptions = _drawW.Calc_OptionUnits_MaxNos(g_OptionUnits);
            if (ln_MaxOptions > 0)
            {
                //リモコンOP
                int ln_sX = _drawW.BiasX;
                int ln_pW = _drawW.Pwidth;  //ライン間の幅
                int ln_between = _drawW.RCBtween;     //リモコンと付属品の間隔
                // Example: BiasX 20, Pwidth 500, gap 10, width 60 and at most 3 options give 600 +
                // 70 * 3 = 810, then 830 with the margin.
                ln_x6 = ln_sX + ln_pW + ln_between + g_RCUnit[0, 0].Width + ln_between + ((g_RCUnit[0, 0].Width + ln_between) * ln_MaxOptions);
                ln_x6 = ln_x6 + 20;
            }
            return ln_x6;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the off-screen bitmap at full size; after close _bmp is null and nothing is
            // drawn.
            if (_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }
        #endregion

        /// <summary>
        /// 結線の自動化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Automatic wiring is stored both in the engine and in the outdoor row's WiredAuto
            // column, so the choice is kept per outdoor unit.
            if (checkBox3.Checked)
            {
                _drawW.WiredAuto = 1;
                label1.Visible = true;
            }
            else
            {
                _drawW.WiredAuto = 0;
                label1.Visible = false;
            }
            // Repaints from the current bitmap only; DrawWiringForm is not called here.
            pictureBox1.Refresh();
            // The outdoor table is keyed on the pair of outdoor key and series.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series });
            if (dr != null)
            {
                if (checkBox3.Checked)
                {
                    dr["WiredAuto"] = 1;
                }
                else
                {
                    dr["WiredAuto"] = 0;
                }
            }
        }

        /// <summary>
        /// リモコンを組まない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The engine reads NoRcPermit; the status strip is updated from whatever WiringErr the
            // engine now holds.
            _drawW.NoRcPermit = checkBox1.Checked;
            if (_drawW.WiringErr == -1)
            {
                ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            }
            else if (_drawW.WiringErr < -1)
            {
                string ls_errTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                // The message is filled with 16 as its argument, the same as for a failed combine.
                ls_errTxt = string.Format(ls_errTxt, 16);
                set_stsMessage = ls_errTxt;
            }
            pictureBox1.Refresh();
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series });
            if (dr != null)
            {
                if (checkBox1.Checked)
                {
                    // The choice is stored in the outdoor row's DelFlag column, 1 when checked.
                    dr["DelFlag"] = 1;
                }
                else
                {
                    dr["DelFlag"] = 0;
                }
            }
        }

        #region メニュー処理

        /// <summary>
        /// リモコングループ操作操作Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            string ls_errTxt = "";
            // The local variable hides the tsBtn field; dispatch is by Name.
            ToolStripButton tsBtn = (ToolStripButton)sender;
            if (tsBtn.Name == "tsBtn_Combine")
            {
                // A failed combine reports the engine's error; a failed release or delete changes
                // nothing and posts no message.
                if (_drawW.Engine_Groupine())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
                else
                {
                    ls_errTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                    ls_errTxt = string.Format(ls_errTxt, 16);
                    set_stsMessage = ls_errTxt;
                }
            }
            else if (tsBtn.Name == "tsBtn_Release")
            {
                if (_drawW.Engine_GroupingRelease())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
            else if (tsBtn.Name == "tsBtn_Delete")
            {
                if (_drawW.Engine_DeleteRC())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
            else if (tsBtn.Name == "tsBtn_Qstn")
            {
                Information_Form info_Frm = new Information_Form(DisplayNo);
                info_Frm.Owner = this;
                info_Frm.ShowDialog(this);
                info_Frm.Dispose();
            }
        }

        /// <summary>
        /// Eventボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtn2_Click(object sender, EventArgs e)
        {
            //User edited
            _ModifyFlg = true;
            ToolStripButton tsBtn = (ToolStripButton)sender;
            if (tsBtn.Name == "tsBtn_Undo")
            {
                // Undo steps the history pointer back by one, Do forward by one.
                Do_Undo(-1);
                return;
            }
            if (tsBtn.Name == "tsBtn_Do")
            {
                Do_Undo(1);
                return;
            }
            if (tsBtn.Name == "tsBtn_Reset")
            {
                Reset_RCGr();
                DrawWiringForm();
                _ModifyFlg = true;
            }
        }

        /// <summary>
        /// グループをリセットする
        /// </summary>
        private void Reset_RCGr()
        {
            if (g_dtViwIndr == null) return;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Marking every indoor unit as clicked makes the release below apply to all
                // groups.
                this.g_IndrUnit[i].IsClicked = true;
            }
            if (_drawW.Engine_GroupingRelease())
            {
                DrawWiringForm();
                _ModifyFlg = true;
            }
        }

        /// <summary>
        /// Do・Undo
        /// </summary>
        /// <param name="pi_Kind"></param>
        private void Do_Undo(int pi_Kind)
        {
            // No range check here; tsBtn_DoUndo_Control enables each button only while a step
            // exists in that direction.
            _drawW.HistPointer = _drawW.HistPointer + pi_Kind;
            DrawWiringForm();
        }
        #endregion
        #region Close処理

        private void Wiring_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing saves through the same path as switching units, then releases the drawing
            // objects.
            FormClosingProsess(true);
        }

        /// <summary>
        /// フォーム終了処理
        /// </summary>
        public void FormClosingProsess(bool pb_Dispose)
        {
            // Runs before the write-back; callers passing false save without disposing anything.
            CM.OutdoorProtectFlag(evviren_ListView1);
            MakeWiringInfo();
            if (pb_Dispose) { Object_GCDispose(); }
        }

        /// <summary>
        /// 各オブジェクト開放
        /// </summary>
        private void Object_GCDispose()
        {
            // Mode 0 disposes indoor, remote-control and Rb units; the engine and bitmaps are
            // dropped in every mode.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        this.g_IndrUnit[i].Dispose();
                        this.g_RCUnit[0, i].Dispose();
                        this.g_RCUnit[1, i].Dispose();
                    }
                }
                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        this.g_RbUnit[i].Dispose();
                    }
                }
            }
            // Nothing that uses _drawW may run after this.
            this._drawW = null;
            _bmp = null;
            pictureBox1.Image = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// 接続Line情報を作成
        /// </summary>
        public void MakeWiringInfo()
        {
            // Only edits made since the last load or save are written, under the key of the unit
            // on display.
            if (!this._ModifyFlg) return;
            gCF_Wiring.MakeWiringInfo(g_SelectItem.ItemKey);
        }

        /// <summary>
        /// ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, EventArgs e)
        {
            Button wButton = (Button)sender;
            if (wButton.Name == "button1")
            {
                // Option dialog for the selected indoor unit; the user-option input writes pending
                // edits first.
                Treat_Mulch_Options(g_SelectItem.ItemKey);
            }
            else if (wButton.Name == "button2")
            {
                MakeWiringInfo();
                gCF_Wiring.Disp_UserOptionInput(g_SelectItem.ItemKey);
            }
            else if (wButton.Name == "button3")
            {
                Disp_OptionList();
            }
            else if (wButton.Name == "button4")
            {
                Show_AllDisplay();
            }
        }

        private void Disp_OptionList()
        {
            // Wait cursor and DoEvents before the save; the cursor is not switched back inside
            // this method.
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
            Application.DoEvents();//操作不能になるため
            // Pending edits are written and the line table is rebuilt before both indoor tables
            // are accepted and stored through Ins_Indoor and Ins_IndoorOption.
            MakeWiringInfo();
            CM.OutdoorProtectFlag(evviren_ListView1);
            _drawW.Make_WiringRcInfo_Datatable();
            gdt_IndoorRcLine = _drawW.IndoorRcLine;
            Utils._dstIndoor.Tables[0].AcceptChanges();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Indoor(Utils._Series, Utils._dstIndoor.Tables[0]);
            Utils._dstIndoor.Tables[1].AcceptChanges();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_IndoorOption(Utils._Series, Utils._dstIndoor.Tables[1]);
            Option_List_Form formx = new Option_List_Form();
            if (formx.ShowDialog() == DialogResult.OK)
            {
                // After OK the form counts as unmodified and every outdoor unit is reloaded and
                // coloured by Show_AllDisplay.
                _ModifyFlg = false;
                Show_AllDisplay();
            }
        }

        private void Treat_Mulch_Options(string ps_OtdrIdx)
        {
            // Status text before the dialog; if it was empty and the dialog is cancelled, the
            // strip is cleared again.
            string ls_stsText = "";
            if (stsStrip.Items.Count > 0)
            {
                ls_stsText = stsStrip.Items[0].Text;
            }
            MakeWiringInfo();
            _drawW.Make_WiringRcInfo_Datatable();
            gdt_IndoorRcLine = _drawW.IndoorRcLine;
            Options_Form dlg = new Options_Form(ps_OtdrIdx);
            dlg.Indoor_OrdrIndex = get_OrderIdx_SelectedIndoor();
            dlg.RbUnits = g_RbUnit;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.IndoorRrLine = gdt_IndoorRcLine;
            // The dialog gets the line table, the Rb units and the no-remote-control choice as
            // they stand now.
            dlg.NoRcPermit = checkBox1.Checked;

            dlg.Owner = this;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Clearing the flag before the reload keeps the selection handler from writing the
                // form's own state back first.
                _ModifyFlg = false;
                evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
            }
            else
            {
                if (ls_stsText == "")
                {
                    ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
                }
            }
            dlg.Dispose();
            // Runs after either result, once the dialog is disposed.
            _drawW.Reset_Applicable_Indoor();
        }

        private int get_OrderIdx_SelectedIndoor()
        {
            // Index of the first indoor unit marked clicked; 0 when none is clicked or no units
            // exist.
            if (g_IndrUnit == null) return 0;
            int ln_no = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked == true)
                {
                    ln_no = i;
                    break;
                }
            }
            return ln_no;
        }
        #endregion

        public void redispWiring()
        {
            // Public entry point: refreshes the indoor model names, then redraws.
            gCF_Wiring.Change_IndoorUnit_ModelName();
            DrawWiringForm();
        }

        #region 表示モード処理

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Redraws in the new mode, then restores the enable state for that mode.
            DrawWiringForm();
            _drawW.Reset_Applicable_Indoor();
            WiringFormObjectEnable();
        }

        private void disp_Wiring_exceptHR()
        {
            if (radioButton1.Checked == true)
            {
                // LineMode 1: remote-control and option units are hidden, power lines are drawn
                // and editing is disabled; LineMode 2 shows them and allows editing.
                _drawW.LineMode = 1;
                Remocon_visible_Controll(false);
                _drawW.draw_Wiring_PowerLine_ExcptHR();
                Change_LineMode(1);
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                groupBox1.Enabled = false;
            }
            else
            {
                _drawW.LineMode = 2;
                Remocon_visible_Controll(true);
                _drawW.draw_Wiring();
                Change_LineMode(2);
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                groupBox1.Enabled = true;
            }
            pictureBox1.Refresh();
        }

        private void disp_Wiring_HR()
        {
            if (radioButton1.Checked == true)
            {
                // Same split as disp_Wiring_exceptHR, but with the HR power-line and transmission
                // drawing calls.
                _drawW.LineMode = 1;
                Remocon_visible_Controll(false);
                _drawW.draw_Wiring_PowerLine();
                Change_LineMode(1);
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                groupBox1.Enabled = false;
            }
            else
            {
                _drawW.LineMode = 2;
                Remocon_visible_Controll(true);
                _drawW.draw_Wiring_transmission();
                Change_LineMode(2);
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                groupBox1.Enabled = true;
            }
            pictureBox1.Refresh();
        }

        private void Remocon_visible_Controll(bool pb_flg)
        {
            // Both remote-control rows follow the indoor count; option units are hidden or shown
            // across every indoor list.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                this.g_RCUnit[0, i].Visible = pb_flg;
                this.g_RCUnit[1, i].Visible = pb_flg;
            }
            foreach (List<RcOptionUnit> rcOpt in g_OptionUnits)
            {
                foreach (RcOptionUnit rc in rcOpt)
                {
                    rc.Visible = pb_flg;
                }
            }
        }

        private void Change_LineMode(int pi_mode)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Each indoor unit keeps the mode, 1 or 2, matching the engine's LineMode.
                this.g_IndrUnit[i].LineMode = pi_mode;
            }
        }


        #endregion

        #region 各機能制御
        private void Control_DisplayItem()
        {
            // Mode 1 hides every grouping and line-mode control; only the option buttons remain,
            // subject to Cntrol_UserOptionItem.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                tsBtn2.Visible = false;
                tsBtn.Visible = false;
                groupBox2.Visible = false;
                groupBox1.Visible = false;
                checkBox1.Visible = false;
                Cntrol_UserOptionItem();
            }
        }

        private void OptionButtn_Enable()
        {
            // Option buttons come back only in Mode 1 and only when the outdoor status is not "2".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) != 1) return;
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") return;
            button1.Enabled = true;
            button2.Enabled = true;
        }

        private void Cntrol_UserOptionItem()
        {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                SimpleSetting_Class ssc = new SimpleSetting_Class();
                // The user-option button is hidden when item 10 is switched off in the simple
                // settings.
                if (ssc.Enable_displayItem(10) == false)//UserOption
                {
                    button2.Visible = false;
                }
            }
        }

        /// <summary>
        /// indoorユニットはすべて見えないように
        /// </summary>
        private void Clear_IndoorVisible()
        {
            // Hides the indoor and remote-control units when the Mode 1 path draws no indoor
            // layout; option units are left unchanged.
            if (g_IndrUnit == null) { return; }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                this.g_IndrUnit[i].Visible = false;
                this.g_RCUnit[0, i].Visible = false;
                this.g_RCUnit[1, i].Visible = false;
            }
        }
        #endregion

        #region Error項目一括表示

        private void Show_AllDisplay()
        {
            // Forces LineMode 2 so the wiring errors are the ones checked.
            if (radioButton2.Checked == false)
            {
                radioButton2.Checked = true;
            }
            int ln_idx = evviren_ListView1.selectedItemData.Index;
            // With a single row it is reloaded directly and coloured white when WiringErr is -1,
            // pink otherwise.
            if (evviren_ListView1.Items.Count == 1)
            {
                evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
                
                if (_drawW.WiringErr == -1)
                {
                    evviren_ListView1.Items[ln_idx].BackColor = Color.White;
                }
                else
                {
                    evviren_ListView1.Items[ln_idx].BackColor = Color.LightPink;
                }
                return;
            }
            // Visits every row once, starting after the current one and wrapping around, e.g. 3
            // rows from index 1 visit 2, 0, 1. Each row is coloured from _drawW.WiringErr as it
            // stands after selectItem is set.
            for (int i = 0; i < evviren_ListView1.Items.Count; i++)
            {
                ln_idx++;
                if (ln_idx >= evviren_ListView1.Items.Count) { ln_idx = 0; }
                evviren_ListView1.selectItem = ln_idx;

                if (_drawW.WiringErr == -1)
                {
                    evviren_ListView1.Items[ln_idx].BackColor = Color.White;
                }
                else
                {
                    evviren_ListView1.Items[ln_idx].BackColor = Color.LightPink;
                }
            }
        }

        #endregion
    }
}
