/*
 * Lists outdoor units and, for the one selected, builds indoor and remote-controller unit objects
 * from that outdoor's data views, draws its wiring onto an off-screen bitmap and shows it in a
 * scrollable picture box. The selection handler runs the main sequence: save pending edits for the
 * previous item, load the outdoor, rebuild units, rebuild group info, then redraw. The unit
 * arrays, views and bitmap are shared with a CF_Wiring helper and a DrawWiring drawer, so both
 * must be refreshed together. Toolbar edits change the drawer's state, redraw and set _ModifyFlg.
 * MakeWiringInfo saves only while that flag is set; it runs on selection change, before option
 * dialogs and on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Resources;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.Forms;

namespace VRF_J.Forms
{
    public partial class J_Wiring_Form : J_Base_Form
    {
        /// <summary> Outdoor선택 결선도 폼 </summary>
        #region --- Declare ---
        DrawWiring _drawW = new DrawWiring();
        /// <summary>
        /// Starts as an empty item so handlers that read ItemKey or Checked before any selection
        /// have an object; AfterItemeSelectd replaces it with the list view's selected item.
        /// </summary>
        ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>
        /// Indoor rows and remote-controller group rows of the selected outdoor; both are rebuilt
        /// in make_IndoorWiredUnit for each newly selected outdoor.
        /// </summary>
        private DataView g_dtViwIndr;
        private DataView g_dtViwRcGr;

        /// <summary>
        /// One entry per row of g_dtViwIndr, in the same order; Disp_IndoorUnit places entry i on
        /// drawing row i.
        /// </summary>
        IndoorWiredUnit[] g_IndrUnit;     //X,Y위치조정을 위해서 처리
        /// <summary>
        /// First index is 0 or 1 for the two remote controllers drawn beside each indoor, second
        /// index is the indoor index; loops index it with g_IndrUnit.Length, so both sizes must
        /// match.
        /// </summary>
        RemoconUnit[,] g_RCUnit;
        /// <summary>
        /// The drawer renders into this bitmap and pictureBox1_Paint copies it to the screen; it
        /// stays null until the first DrawWiringForm call.
        /// </summary>
        Bitmap _bmp = null;               //결선도폼 이미지
        /// <summary>
        /// Stays -1 when there are no outdoor rows, because setOutdoor2ListView returns before
        /// replacing it.
        /// </summary>
        int gi_iniSelectItem = -1;

        /// <summary>
        /// Holds references to this form's controls, unit arrays and views, set in init_Control and
        /// make_IndoorWiredUnit.
        /// </summary>
        CF_Wiring gCF_Wiring = new CF_Wiring();
        DataTable gdt_Indoor = null;
        /// <summary>
        /// Outer list is indexed like g_IndrUnit; each inner list holds that indoor's option units.
        /// </summary>
        List<List<RcOptionUnit>> g_OptionUnits = new List<List<RcOptionUnit>>();

        #endregion

        #region ---<< Initialize control >>---
        //=============================================================
        // 넘어온 실내기(1,2,3..)리스트 설정, Hole버튼 보이기 제거
        //=============================================================
        public J_Wiring_Form()
        {
            gi_iniSelectItem = -1;  //실외기 리스트 표시후 선택될 Default

            // Must run before the renderer and init_Control lines, which use the designer-created
            // controls.
            InitializeComponent();

            tsBtn.Renderer = new CustomRenderer();
            tsBtn2.Renderer = new CustomRenderer();

            // DisplayNo is passed on to Information_Form when the help button is handled in
            // tsBtn_Click.
            DisplayNo = 4;
            init_Control();

            // The designer sets AutoScaleDimensions to 96 DPI, so Dpi mode scales the layout
            // relative to that.
            AutoScaleMode = AutoScaleMode.Dpi;

            // Hidden at start, but other handlers still set their Enabled state.
            groupBox1.Visible = false;
            checkBox1.Visible = false;
        }
        //-------picturebox에 마우스 휠이 입력될때 스크롤--------
        private void PictureBox_MouseWheel(Object sender,MouseEventArgs e)
        {
            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up. With Value 50 and Delta 120 the result would be -70, so the value is clamped to
            // 0.
            if (panel4.VerticalScroll.Value - e.Delta < panel4.VerticalScroll.Minimum)
            {
                panel4.VerticalScroll.Value = 0;
                return;
            }
            // With Maximum 400, Value 350 and Delta -120 the result would be 470, so it is clamped
            // to Maximum.
            if (panel4.VerticalScroll.Value - e.Delta > panel4.VerticalScroll.Maximum)
            {
                panel4.VerticalScroll.Value = panel4.VerticalScroll.Maximum;
                return;
            }
            // Inside the range, for example Value 300 and Delta -120, the value becomes 420.
            panel4.VerticalScroll.Value -= e.Delta;
        }

        //---------------
        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            // WinForms sends wheel messages to the focused control, so focusing the picture box
            // lets wheel input reach it while the pointer is over the drawing.
            pictureBox1.Focus();     //---마우스가 이미지에 들어오면 포커스주기
        }
        //=======================================================
        //=============================================================
        // 결선도폼 버튼등 초기화사항 처리
        //=============================================================
        private void init_Control()
        {
            // Hands every toolbar button of both strips to the helper in one call.
            gCF_Wiring.MenuStrip_Image(tsBtn, tsBtn_Combine, tsBtn_Release,
                                        tsBtn_Delete, tsBtn2, tsBtn_Undo, tsBtn_Do, 
                                        tsBtn_Reset);

            // Both option buttons use the same image, and each button is resized to the image so
            // the image fills it.
            button1.Image = ResourceGif.btn_Option;
            button1.Size = ResourceGif.btn_Option.Size;
            button2.Image = ResourceGif.btn_Option;
            button2.Size = ResourceGif.btn_Option.Size;

            // The list is single-select with selection events on; the two handlers below drive the
            // whole form.
            evviren_ListView1.DropAvailable = false;
            evviren_ListView1.ItemSelectEvent = true;
            evviren_ListView1.MultiSelect = false;
            evviren_ListView1.ListViewItemChecked += evviren_ListView1_ListViewItemChecked;
            evviren_ListView1.AfterItemeSelectd += evviren_ListView1_AfterItemeSelectd;
            // A preference change re-applies model names and redraws through redispWiring.
            Prefarence_Changed += (sender, e) => redispWiring();
            // The series and drawing offsets are set once here, before any drawing.
            _drawW.Series = Utils._Series;
            _drawW.initialize_GraphicBias();

            // Gives the helper direct access to these controls so it can read and update them
            // itself.
            gCF_Wiring.checkBox3 = this.checkBox3;
            gCF_Wiring.evviren_ListView = this.evviren_ListView1;
            gCF_Wiring.pictureBox1 = this.pictureBox1;

            groupBox2.Visible = true;
            // Both buttons share one handler. Switching the choice raises CheckedChanged on the
            // button that clears and on the one that gets checked, so the handler runs twice per
            // switch.
            radioButton1.CheckedChanged += radioButton_CheckedChanged;
            radioButton2.CheckedChanged += radioButton_CheckedChanged;
        }
        #endregion

        #region --- 라디오 버튼 ---
        /// <summary>
        /// DrawWiringForm, through disp_Wiring_J, turns the toolbars on or off by line mode only.
        /// WiringFormObjectEnable runs last so a checked outdoor still ends up locked.
        /// </summary>
        private void radioButton_CheckedChanged(Object sender, EventArgs e)
        {
            //피벗타입 변경시 -- P : 피벗한방향, C : 두방향(left,right)
            DrawWiringForm();

            _drawW.Reset_Applicable_Indoor();

            WiringFormObjectEnable();
        }
        #endregion

        #region ---ListView Event ---
        //=============================================================
        // ListView의 Item마다 체크박스 클릭시 처리사항
        //=============================================================
        void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            Cursor.Current = Utils.WaitCursol(true);

            //---이전에 선택되어 있던 아이템 체크정보 저장
            MakeWiringInfo();

            g_SelectItem = evviren_ListView1.selectedItemData;

            // Lets queued UI messages, such as repaints and the wait cursor, be handled before the
            // rebuild.
            Application.DoEvents();

            // Runs before make_IndoorWiredUnit, which reads Utils._dtRowOutdoor right away.
            gCF_Wiring.SetOutdoorInfo2_dtRowOutdoor(g_SelectItem.ItemKey);
            //-------
            make_IndoorWiredUnit(g_SelectItem.ItemKey);
            //-------
            _drawW.makeRCGrInfo();
            // DrawWiringForm returns false only for an outdoor whose Outdr_Status is "2"; such an
            // outdoor gets no editing and no history reset.
            if (!DrawWiringForm())
            {
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                Cursor.Current = Utils.WaitCursol(false);
                _ModifyFlg = false;

                return;
            }
            // DrawWiringForm already set undo and redo from the old history. After initHistory
            // starts a fresh history for this outdoor, both buttons are turned off.
            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;

            _drawW.initHistory();
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            // Applied last so the checked state and line mode override the toolbar enabling above.
            WiringFormObjectEnable();

            Cursor.Current = Utils.WaitCursol(false);

            // A freshly loaded drawing counts as unchanged, so switching away without edits saves
            // nothing.
            _ModifyFlg = false;
        }
        /// <summary>
        /// Reacts only when the checked item is the one being shown. The empty-key placeholder from
        /// the declaration never matches.
        /// </summary>
        void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (g_SelectItem != null)
            {
                ListViewItemEx lItem = (ListViewItemEx)e.Item;
                if (g_SelectItem.ItemKey != "")
                {
                    if (g_SelectItem.ItemKey == lItem.ItemKey)
                    {
                        WiringFormObjectEnable();
                    }
                }
            }
        }
        private void Wiring_Form_Click(object sender, EventArgs e)
        {
        }
        //=============================================================
        // Outdoor의 Checked여부에 따라 각 Object 조정함
        // 0:Unchecked, 1:Checked핵이전에 Outdoor를 Protect함
        //=============================================================
        private void WiringFormObjectEnable()
        {
            // Three outcomes: a checked outdoor locks every editing control; an unchecked one in
            // radioButton1 mode enables the check box and option buttons but keeps both toolbars
            // off; otherwise everything is enabled.
            if (g_SelectItem.Checked)  //---체크가 되어 있으면 수정 불가
            {
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
            }
            else
            {
                checkBox3.Enabled = true;
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;

                if (radioButton1.Checked)
                {
                    tsBtn.Enabled = false;
                    tsBtn2.Enabled = false;
                }
            }
        }
        #endregion

        #region --- IndoorWiredUnit 세팅 ---
        //=============================================================
        // IndoorWiredUnit 세팅
        //=============================================================
        private void make_IndoorWiredUnit(string ps_OtdrIdx)
        {
            DataAccess_Class mcls_DA = new DataAccess_Class();
            CommonModule mcls_Module = new CommonModule();
            DataTable dt_option;

            // Previous units are disposed only when the preference Mode converts to 0; the arrays
            // are replaced further below in either case.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    // Uses g_IndrUnit.Length for g_RCUnit too, so this relies on both arrays
                    // having been built together.
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        g_IndrUnit[i].Dispose();
                        g_RCUnit[0, i].Dispose();
                        g_RCUnit[1, i].Dispose();
                    }
                }

                if (g_OptionUnits != null)
                {
                    // Assumes g_OptionUnits holds at least one inner list per indoor unit, as
                    // built by Make_New_OptionUnits.
                    if (g_OptionUnits.Count > 0&& g_IndrUnit!=null)
                    {
                        for (int i = 0; i < g_IndrUnit.Length; i++)
                        {
                            for (int j = 0; j < g_OptionUnits[i].Count; j++)
                            {
                                g_OptionUnits[i][j].Dispose();
                            }
                            g_OptionUnits[i].Clear();
                        }
                    }
                    g_OptionUnits.Clear();
                }
            }
            //---VSM실외기는 pass 
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return;
            }

            //----------
            g_dtViwIndr = mcls_Module.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwRcGr = mcls_Module.MakeDtView_RemoConGr(ps_OtdrIdx);

            // Sized by the indoor row count; the RC array has two rows per indoor for the paired
            // remote controllers.
            g_IndrUnit = new IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];

            // The helper gets the new arrays and views before Make_NewIndoorUnit runs.
            gCF_Wiring.IndoorUnits = g_IndrUnit;
            gCF_Wiring.RCUnits = g_RCUnit;
            gCF_Wiring.DtViewIndr = g_dtViwIndr;
            gCF_Wiring.DtViewRcGr = g_dtViwRcGr;

            // The option table is filled from a copy of the indoor view's rows, so the view itself
            // is left as it is, and is handed to the drawer.
            dt_option = mcls_DA.Make_IndoorOptionTable();
            mcls_DA.Make_IndoorOptions(g_dtViwIndr.ToTable().Copy(), dt_option);
            _drawW.IndoorOption = dt_option;
            
            g_OptionUnits = gCF_Wiring.Make_New_OptionUnits(g_dtViwIndr,0);
            gCF_Wiring.OptionUnits = g_OptionUnits;
            // Passes whether the Combine button is currently enabled, plus two zero sizes.
            gCF_Wiring.Make_NewIndoorUnit(tsBtn_Combine.Enabled, new Size(0,0),new Size(0, 0));

            _drawW.OptionUnits = g_OptionUnits;

            // The drawer gets the same outdoor row, views and arrays as the helper, so both work
            // on the same units.
            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;
            _drawW.WirigOuters = gCF_Wiring.get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
            _drawW.dtViwIndoor = g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnit;
            _drawW.RemoConUnit = g_RCUnit;
            gdt_Indoor = g_dtViwIndr.ToTable();
        }
        //=============================================================
        // 0값이면 단독의 리모콘으로 구성되어있는 리모콘으로 구성되어진 뜻임
        //=============================================================
        private int getRCGr(int pi_Order)
        {
            // Takes the first group row whose CnectOrder equals pi_Order and returns its RCGrNo.
            // For example, order 3 on a row with RCGrNo 2 returns 2; no match or a null table
            // returns 0.
            int li_Val = 0;

            DataTable ldt_RCGr = g_dtViwRcGr.ToTable();
            if (ldt_RCGr != null)
            {
                DataRow[] lrow_rcgr = ldt_RCGr.Select(string.Format("CnectOrder = {0}",pi_Order));
                if (lrow_rcgr.Length > 0)
                {
                    li_Val = STC_GLB.Cnvrt_int(0, lrow_rcgr[0]["RCGrNo"].ToString());
                }
            }
            return li_Val;
        }
        #endregion

        #region ---<< WiringForm about Event >>---
        //=============================================================
        // WiringForm을 Load할때의 처리 사항
        //=============================================================
        private void Wiring_Form_Load(object sender, EventArgs e)
        {
            // Undo, redo and option button 1 start disabled; the selection handler turns them on
            // later.
            disp_Controls_Caption();

            ChangeMenuBtnBackColor(4);

            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            button1.Enabled = false;

            //--------
            gCF_Wiring.get_WiringConditionData();

            setOutdoor2ListView();
            evviren_ListView1.selectItem = gi_iniSelectItem;
        }
        //---------
        private void Wiring_Form_Activated(object sender, EventArgs e)
        {

        }

        //---------- 붙임
        private void setOutdoor2ListView()
        {
            // With no outdoor rows the list is not filled and the default index stays -1.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
            {
                return;
            }

            gi_iniSelectItem = gCF_Wiring.setOutdoor2ListView();
        }
        #endregion

        #region ---	WiringForm 그림 그림 ---
        //=============================================================
        // 전체 도면 다시 그림
        //=============================================================
        private bool DrawWiringForm()
        {
            // Width follows the panel. Height is PHeight per indoor plus 100, but never less than
            // the panel. With PHeight 60 and 12 indoors it is 820; with 4 indoors it is 340,
            // raised to the panel's 570.
            int li_Width = panel4.Width;
            int li_Height = panel4.Height;

            //---VSM 실외기는 처리하지 않는다.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                _bmp = new Bitmap(li_Width, li_Height);
                pictureBox1.Image = new Bitmap(li_Width, li_Height+10);
                return false;
            }


            li_Height = _drawW.PHeight * g_dtViwIndr.Count+100;
            if (li_Height < panel4.Height)
            {
                li_Height = panel4.Height;
            }


            _bmp = new Bitmap(li_Width, li_Height);
            // The picture box image is a blank bitmap 10 pixels taller. AutoSize makes the box
            // match it, which lets panel4 scroll, while the visible drawing comes from _bmp in the
            // Paint handler.
            pictureBox1.Image = new Bitmap(li_Width, li_Height+10);

            // Order matters: the background goes first, then the outdoor, then the lines, and the
            // unit controls are positioned last.
            _drawW.bitMap = _bmp;
            _drawW.draw_Back();
            _drawW.draw_Outdoor();
            
            disp_Wiring_J();

            Disp_IndoorUnit();

            String S_ErrMsg = "";

            // WiringErr 0 or above shows fixed message 326. Values below -1 use their negation as
            // the message id, so -330 shows message 330. Exactly -1 leaves the message empty.
            if (_drawW.WiringErr >= 0)
            {
                S_ErrMsg = STC_GLB.mgo_Dba.Get_Language(326);
            }
            else if (_drawW.WiringErr < -1)
            {
                S_ErrMsg = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
            }

            set_stsMessage = S_ErrMsg;
            // Runs after drawing so the buttons reflect the history state left by this draw.
            tsBtn_DoUndo_Control();

            return true;
        }
        //=============================================================
        //기존 라인데이타 무시하고 그림, P방향부터 그림
        //=============================================================
        private void disp_Wiring_J()
        {
            // radioButton1 gives line mode 1: remote controllers hidden, power lines drawn by the
            // ExcptHR routine, editing off. The other choice gives mode 2 with remote controllers
            // shown, full wiring and editing on.
            if (radioButton1.Checked)
            {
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
            // Refresh raises Paint, which copies the updated _bmp onto the screen.
            pictureBox1.Refresh();
        }
        //=============================================================
        // ReDo / Undo 여부 버튼 처리
        //=============================================================
        private void tsBtn_DoUndo_Control()
        {
            // With HistListNos 5 and HistPointer 2, redo is on (5-1-2=2) and undo is on. At
            // pointer 4 redo turns off, and at pointer 0 undo turns off.
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            if (_drawW.HistListNos > 0)
            {
                if (_drawW.HistListNos - 1 - _drawW.HistPointer > 0)
                {
                    tsBtn_Do.Enabled = true;
                }

                if (_drawW.HistPointer > 0)
                {
                    tsBtn_Undo.Enabled = true;
                }
            }
        }
        //=============================================================
        // 실내기를 이미지에 그림, DrawWiring의 제어입력좌표 설정
        // 실내기, 리모콘......
        //=============================================================
        private void Disp_IndoorUnit()
        {
            // Rows are stacked PHeight apart. Each indoor sits at BiasX plus BiasIndrX. Remote
            // controllers are right-aligned RCBiasX inside the row width, for example
            // 10+700-20-80=610, and the second sits 2 pixels below the first.
            int li_BiasX = _drawW.BiasX;
            int li_BiasY = _drawW.BiasY;
            int li_IndrWdt = _drawW.PHeight;               //실내기 Width, Height
            int li_PWdth = _drawW.Pwidth;
            int li_IndrBiasX = _drawW.BiasIndrX;           //실내기와 그림사이 Gap
            int li_RCBiasX = _drawW.RCBiasX;
            int li_RCBiasY = _drawW.RCBiasY;
            int li_X = 0;
            int li_Y = 0;
            int li_X1 = 0;
            int li_Y1 = 0;

            li_X = li_BiasX + li_IndrBiasX;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // With BiasY 30 and PHeight 60, row 2 starts at y = 30+120+2 = 152.
                li_Y = li_BiasY + (li_IndrWdt * i) + 2;

                g_IndrUnit[i].Location = new Point(li_X, li_Y);

                li_X1 = (li_BiasX + li_PWdth) - li_RCBiasX - g_RCUnit[0, i].Width;
                li_Y1 = li_BiasY + (li_IndrWdt * i) + 2;

                g_RCUnit[0, i].Location = new Point(li_X1, li_Y1);

                li_Y1 = li_Y1 + g_RCUnit[0, i].Height + 2;

                g_RCUnit[1, i].Location = new Point(li_X1, li_Y1);
            }
        }
        #endregion

        #region ---< pictureBox1 Event >---
        /// <summary>
        /// Draws the off-screen bitmap at its own size over the blank image, so the wiring is
        /// repainted on every paint.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }
        #endregion

        #region ---< CheckBox Events >---
        //=============================================================
        // 자동결선 여부 체크 변경시
        //=============================================================
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // The drawer flag and the outdoor's WiredAuto column are both set, 1 when checked and
            // 0 when not.
            if (checkBox3.Checked == true)
            {
                _drawW.WiredAuto = 1;
            }
            else
            {
                _drawW.WiredAuto = 0;
            }
            pictureBox1.Refresh();

            // Rows.Find looks up the table's two-column primary key of item key and series; a null
            // result, meaning no matching row, skips the save.
            DataRow row = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series });

            if (row != null)
            {
                if (checkBox3.Checked == true)
                {
                    row["WiredAuto"] = 1;
                }
                else
                {
                    row["WiredAuto"] = 0;
                }
            }
        }
        //=============================================================
        // RC선택간섭 처리방식 변경시
        //=============================================================
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // WiringErr -1 clears the status strip. Values below -1 show the message with that
            // negated id, with 16 inserted at its first placeholder.
            _drawW.NoRcPermit = checkBox1.Checked;
            if (_drawW.WiringErr == -1)
            {
                STC_GLB.initStsStrp(stsStrip);
            }
            else if (_drawW.WiringErr < -1)
            {
                String S_ErrMsg = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                S_ErrMsg = string.Format(S_ErrMsg, 16);
                set_stsMessage = S_ErrMsg;
            }
            pictureBox1.Refresh();

            // The choice is stored in the outdoor's DelFlag column as 1 or 0.
            DataRow row = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series });

            if (row != null)
            {
                if (checkBox1.Checked == true)
                {
                    row["DelFlag"] = 1;
                }
                else
                {
                    row["DelFlag"] = 0;
                }
            }
        }

        #endregion

        #region ---< Calling Childform Event >---
        //=============================================================
        // 리모콘 그룹 결합/해제/삭제, 도움말 버튼 클릭시
        //=============================================================
        private void tsBtn_Click(object sender, EventArgs e)
        {
            // Buttons are told apart by Name. Each engine call redraws and marks the drawing
            // modified only when it returns true.
            ToolStripButton lbt_Btn = (ToolStripButton)sender;
            if (lbt_Btn.Name == "tsBtn_Combine")
            {
                if (_drawW.Engine_Groupine())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
            else if (lbt_Btn.Name == "tsBtn_Release")
            {
                if (_drawW.Engine_GroupingRelease())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
            else if (lbt_Btn.Name == "tsBtn_Delete")
            {
                if (_drawW.Engine_DeleteRC())
                {
                    DrawWiringForm();
                    _ModifyFlg = true;
                }
            }
            else if(lbt_Btn.Name== "tsBtn_Qstn")
            {
                // Opened as a modal dialog and disposed once it closes.
                var lbtn = new Information_Form(DisplayNo) { Owner = this };
                lbtn.ShowDialog(this);

                lbtn.Dispose();
            }
        }
        //=============================================================
        // undo, redo 버튼 클릭시
        //=============================================================
        private void tsBtn2_Click(object sender, EventArgs e)
        {
            // Set before branching, so an undo or redo also marks the drawing as modified.
            _ModifyFlg = true;
            
            ToolStripButton lbtn_Push = (ToolStripButton)sender;

            if (lbtn_Push.Name == "tsBtn_Undo")
            {
                Do_Undo(-1);
            }
            else if (lbtn_Push.Name == "tsBtn_Do")
            {
                Do_Undo(1);
            }
            else if (lbtn_Push.Name == "tsBtn_Reset")
            {
                Reset_RCGr();
                DrawWiringForm();
                _ModifyFlg = true;
            }
        }
        //=============================================================
        // RCGr간 연계선 삭제
        //=============================================================
        private void Reset_RCGr()
        {
            // Marks every indoor as clicked, so the release below applies to every group at once.
            if (g_dtViwIndr == null)
            {
                return;
            }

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
        /// <summary>
        /// pi_Kind is -1 for undo and +1 for redo. tsBtn_DoUndo_Control enables a button only when
        /// that move keeps the pointer inside the history.
        /// </summary>
        private void Do_Undo(int pi_Kind)
        {
            _drawW.HistPointer = _drawW.HistPointer + pi_Kind;
            DrawWiringForm();
        }

        //---창닫기
        private void Wiring_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormClosingProsess();
        }
        /// <summary>
        /// Updates the outdoor protect flags from the list view, then saves pending edits for the
        /// shown outdoor.
        /// </summary>
        public void FormClosingProsess()
        {
            CommonModule lcls_Module = new CommonModule();
            lcls_Module.OutdoorProtectFlag(evviren_ListView1);

            MakeWiringInfo();
        }
        //--------
        private void MakeWiringInfo()
        {
            // Nothing is saved unless an edit has set _ModifyFlg since the last load.
            if (!_ModifyFlg) return;

            gCF_Wiring.MakeWiringInfo(g_SelectItem.ItemKey);
        }
        #endregion

        #region --- Option & UserOption -----
        //---Option & UserOption---
        private void button_Click(object sender, EventArgs e)
        {
            // button1 opens the multiple-option dialog. button2 saves pending edits first, then
            // hands the selected outdoor's key to the helper for user option input.
            Button btn = (Button)sender;

            if(btn.Name=="button1")
            {
                Treat_Mulch_Options(g_SelectItem.ItemKey);
                _drawW.Reset_Applicable_Indoor();
            }
            else if(btn.Name == "button2")
            {
                MakeWiringInfo();
                gCF_Wiring.Disp_UserOptionInput(g_SelectItem.ItemKey);
            }
        }
        //=============================================================
        // 다중 옵션부여
        //=============================================================
        private void Treat_Mulch_Options(string ps_OtdrIdx)
        {
            // Saves edits before the dialog. After OK the flag is cleared and the selection
            // handler is re-run, so its own save call cannot overwrite the new options; the
            // handler ignores its EventArgs, so null is passed.
            MakeWiringInfo();

            //-----
            System.Windows.Forms.Form lfrm_Child = new Options_Form(ps_OtdrIdx);
            lfrm_Child.Owner = this;
            lfrm_Child.StartPosition = FormStartPosition.CenterParent;
            if (lfrm_Child.ShowDialog(this) == DialogResult.OK)
            {
                _ModifyFlg = false;
                evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
            }
            _drawW.Reset_Applicable_Indoor();
        }
        #endregion

        #region --- Public void ---
        //=============================================================
        // 외부에서 기계명이 조정된후 결선도폼에 적용
        //=============================================================
        public void redispWiring()
        {
            // Model names are updated on the existing units, then the whole drawing is rebuilt.
            gCF_Wiring.Change_IndoorUnit_ModelName();

            DrawWiringForm();
        }

        #endregion

        #region --- Private function ---
        //=============================================================
        // 리모컨 Visible 여부
        //=============================================================
        private void Remocon_visible_Controll(bool pb_flg)
        {
            // Loops by g_IndrUnit.Length, so it expects both arrays to belong to the same outdoor.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_RCUnit[0, i].Visible = pb_flg;
                g_RCUnit[1, i].Visible = pb_flg;
            }
        }
        //=============================================================
        // 선의 형태변경
        //=============================================================
        private void Change_LineMode(int pi_mode)
        {
            // Every indoor unit gets the same line mode that disp_Wiring_J gave the drawer.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].LineMode = pi_mode;
            }
        }
        #endregion
    }
}
