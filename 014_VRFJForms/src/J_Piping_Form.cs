/*
 * Lets the user pick one outdoor unit from a list, draws the piping tree from that unit to its
 * indoor units in a picture box, and edits the tree with combine, header, release, reorder,
 * undo/redo and reset tools. When the pipe-length checkbox is on, a separate entry form supplies
 * values that clicks on the drawing write into the tree. PipeLengthInput then gathers the lengths,
 * CheckPipeLengthError compares them with the outdoor spec limits and stores error rows,
 * disp_PPErrorGrid lists those rows, and dispTotalPipeLength shows totals and refrigerant charge.
 * State is shared through fields (g_IndrUnit, g_dtViwIndr, the length lists) and through the
 * static Utils row of the selected outdoor unit, so a selection must build the indoor units before
 * any drawing or check runs. Layout edits reach the outdoor connect table only through
 * MakeConnectInfo, and only while _ModifyFlg is set.
 */
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VRF_J.Forms
{
    /// <summary>
    /// Piping editor screen built on J_Base_Form, which supplies _ModifyFlg, DisplayNo, panel2,
    /// set_stsMessage, ChangeMenuBtnBackColor and the Prefarence_Changed event used below.
    /// </summary>
    public class J_Piping_Form : J_Base_Form
    {
        /// <summary>
        /// Outdr_Index of the outdoor unit picked in the list, parsed from the item key; Cnvrt_int
        /// falls back to 0 when the key does not parse.
        /// </summary>
        private int g_Outdr_Index = 0; // 선택 OutDr_Index
        /// <summary>
        /// Outdoor index whose indoor units were last built into the picture box; compared with
        /// g_Outdr_Index so redraws and realActPLength writes only happen when the drawing belongs
        /// to the selected unit.
        /// </summary>
        private int g_PbxOutdr_Index = 0; // PixtureBox OutDr_Index
        /// <summary>
        /// Drawing engine that shares the same indoor-unit array, data views, outdoor length
        /// strings and undo history as this form, so changes made through it show up here without
        /// copying.
        /// </summary>
        private DrawPiping _drawP = new DrawPiping();
        /// <summary>
        /// One length-entry form reused for the life of this form; its FormStatus tells whether it
        /// is shown, and hiding it raises AfterFormHide, which triggers a recheck.
        /// </summary>
        private PipeLength_Form _PLfrm = new NewVRF.Forms.PipeLength_Form();

        /// <summary>
        /// Table copies taken in make_IndoorPipeUnit when a unit is loaded; Reset_Narabi restores
        /// CnectOrder from gdt_Indoor.
        /// </summary>
        private DataTable gdt_Indoor = null; // From유지 - Form_Open시점(Control 생성시)
        private DataTable gdt_Connect = null;
        private DataView g_dtViwIndr = null; // 현재 연결된 실내기 정보
        private DataView g_dtViwConnect = null; // 현재 연결된 헤더정보
        /// <summary>
        /// Stored indoor and outdoor pipe lengths for the selected outdoor unit; Rest_PipeLength
        /// empties both views to go back to computed lengths.
        /// </summary>
        private DataView g_dtViwIndrPP = null;
        private DataView g_dtViwOutdrPP = null;
        /// <summary>
        /// Currently selected list item; its Tag is a two-character code, protect flag then status
        /// digit, as built in setOutdoor2ListView.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>
        /// Controls whether turning checkBox3 on opens the length form; false when the outdoor row
        /// already has PipeInFlg 1, so loading such a unit does not pop the form, and set back to
        /// true after every checkbox change.
        /// </summary>
        private bool g_PipeLengthFormFlg = false;
        /// <summary>
        /// Set only by indrUnit_sizeChange; click-to-enter lengths and automatic checking after
        /// selection work only in mode 0.
        /// </summary>
        private int g_DrawMode = 0; // 0 : 표준, 1 : 수평배치, 2 : 작은그림, 3 : 작은그림 + 수평배치
        /// <summary>
        /// One control per row of g_dtViwIndr in the same order, so element i stands for CnectOrder
        /// i + 1.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;
        private Bitmap _bmp;
        /// <summary>
        /// Routed length per indoor unit, returned by Draw_EachIndoorPiping and filled in the same
        /// order as g_IndrUnit.
        /// </summary>
        private List<double> g_IndrPipeLength = new List<double>();
        /// <summary>
        /// Element 0 is the first indoor unit's first segment (PipeCLength[0]); after it come the
        /// outdoor segments, two for a two-unit combination and four for a three-unit one.
        /// </summary>
        private List<double> g_OutdrPipeLength = new List<double>();
        /// <summary>
        /// Sum of all entered indoor, header and outdoor segment lengths, rebuilt by
        /// PipeLengthInput on each call.
        /// </summary>
        private double gd_TtlPPLength = 0.0;
        /// <summary>
        /// Index of the indoor unit with the longest routed length; stays -1 when no length is
        /// above 0, and ties keep the first index because the comparison is strict.
        /// </summary>
        private int gi_MaxPlengthIndrIdx = -1;
        /// <summary>
        /// Measured length and height difference as stored on the outdoor row, in metric and in
        /// feet; the display picks one by the Length preference.
        /// </summary>
        private string gs_ActPLength = "";
        private string gs_HeightDiff = "";
        private string gs_ActPLength_ft = "";
        private string gs_HeightDiff_ft = "";
        /// <summary>
        /// Dirty flag for the length check: CheckPipeLengthError returns early while it is false
        /// and clears it when it finishes.
        /// </summary>
        private bool gb_PLngthChange = true;
        /// <summary>
        /// Refrigerant figures from the last check: computed charge, spec check value, check value
        /// minus the extra charge, and the extra charge itself.
        /// </summary>
        private double gd_TotalRefg = 0.0;
        private double dg_CheckRefgBase = 0.0;
        private double dg_CheckRefg = 0.0;
        private double gd_fuctRefg = 0.0;
        /// <summary>
        /// List row to select on load; setOutdoor2ListView points it at the outdoor unit already
        /// held in Utils._dtRowOutdoor.
        /// </summary>
        private int gi_iniSelectItem = -1;
        /// <summary>
        /// Error rows read back from the database by disp_PPErrorGrid; null until the first read,
        /// and PipeLengthChange does nothing while it is null.
        /// </summary>
        private DataTable gdt_PPError;
        /// <summary>
        /// Error-grid selection used by drow_ErrPipe; gi_UnitKind above 0 means a pipe is drawn in
        /// orange and must be repainted blue before another is highlighted.
        /// </summary>
        private int gi_UnitKind = 0;
        private int gi_UnitIndex = 0;
        private int gi_ErrKind = 0;
        /// <summary>
        /// True only while SetOutdoorInfo2_dtRowOutdoor unchecks checkBox3 in code, so the handler
        /// skips clearing realActPLength and calling PipeLengthChange.
        /// </summary>
        private bool gb_forced_checkBox3 = false;
        /// <summary>
        /// Helper that owns the error grid and panels and computes lengths and refrigerant; it
        /// shares controls with this form through init_Control.
        /// </summary>
        private CF_Piping gCF_Piping = new CF_Piping();
        /// <summary>
        /// Set when a click writes a length into the drawing and cleared once MakePipeLengthInfo
        /// saves it; this is a different flag from gb_PLngthChange, which differs only in letter
        /// case.
        /// </summary>
        private bool gb_Plengthchange = false;
        /// <summary>
        /// In WinForms a double-click raises DoubleClick before the second MouseUp; this flag makes
        /// pictureBox1_MouseUp ignore that MouseUp, so opening the form does not also write a
        /// length.
        /// </summary>
        private bool wb_Dblclick = false;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip tsBtn2;
        private ToolStripButton tsBtn_Undo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsBtn_Do;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsBtn_Reset;
        private ToolStrip tsBtn;
        private ToolStripButton tsBtn_Combine;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsBtn_Header;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsBtn_Release;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtn_Up;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsBtn_Dpwn;
        private Panel panel3;
        private Evviren_ListView evviren_ListView1;
        private GroupBox groupBox3;
        private Label lbl_RefrigirantMass;
        private Label lbl_ActPLengthAct;
        private Label lbl_Refrigirant;
        private Label label6;
        private Label lbl_TtalPLength;
        private Label label5;
        private Label lbl_ActPLength;
        private Label label4;
        private Label lbl_HeightDiff;
        private Label label3;
        private GroupBox groupBox2;
        private Button button2;
        private Button button1;
        private CheckBox checkBox3;
        private GroupBox groupBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label label2;
        private Label label1;
        private Panel panel4;
        private PictureBox pictureBox1;
        private Panel panel5;
        private DataGridViewEx dg_Error;

        /// <summary>
        /// Sets drawing series and flags, builds the controls, then wires them; init_Control must
        /// come after InitializeComponent because it touches controls created there.
        /// </summary>
        public J_Piping_Form()
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;

            _drawP.Series = Utils._Series;
            gi_iniSelectItem = -1;
            _ModifyFlg = false;
            g_PipeLengthFormFlg = false;

            // Renderers and init_Control below use controls created by this call, so it must stay
            // ahead of them.
            InitializeComponent();
            tsBtn.Renderer = new NewVRF.Modure.CustomRenderer();
            tsBtn2.Renderer = new NewVRF.Modure.CustomRenderer();

            DisplayNo = 3;
            init_Control();
        }

        /// <summary>
        /// picturebox에 마우스 프로퍼티를 추가
        /// </summary>
        private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // 스크롤 값이 줄어들 때(-)
            if (panel4.VerticalScroll.Value - e.Delta < panel4.VerticalScroll.Minimum)
                panel4.VerticalScroll.Value = 0;
            // 스크롤 값이 늘어날 때(+)
            else if (panel4.VerticalScroll.Value - e.Delta > panel4.VerticalScroll.Maximum)
                panel4.VerticalScroll.Value = panel4.VerticalScroll.Maximum;
            else
                panel4.VerticalScroll.Value -= e.Delta;
        }

        /// <summary>
        ///  마우스가 pictureBox위에 위치할때 포커스를 가짐(툴팁 숨김)
        /// </summary>
        private void PictureBox_MouseEnter(object sender, System.EventArgs e)
        {
            // Taking focus when the mouse enters lets the picture box receive input directly.
            pictureBox1.Focus();
        }

        /// <summary>
        /// Sets button images, hands the list view, grid and panels to gCF_Piping, configures the
        /// single-select outdoor list and subscribes the list, length-form and preference handlers.
        /// </summary>
        private void init_Control()
        {
            MenuStrip_Image();

            button1.BackgroundImage = NewVRF.Resources.ResourceGif.btn_ok;
            button1.BackgroundImageLayout = ImageLayout.Stretch;
            button2.BackgroundImage = NewVRF.Resources.ResourceGif.btn_cancel;
            button2.BackgroundImageLayout = ImageLayout.Stretch;

            // gCF_Piping needs these control references before init_DGidView and ErrorPanelCntrol,
            // which work on them.
            gCF_Piping.Evviren_ListView = evviren_ListView1;
            gCF_Piping.Dg_Error = dg_Error;
            gCF_Piping.Panel4 = panel4;
            gCF_Piping.Panel5 = panel5;

            // 실외기 선택LV
            evviren_ListView1.DropAvailable = false;
            evviren_ListView1.ItemSelectEvent = true;
            evviren_ListView1.MultiSelect = false;

            // Builds the error grid columns, then hides the error panel until a check finds
            // errors.
            gCF_Piping.init_DGidView();
            gCF_Piping.ErrorPanelCntrol(false);

            // Item checking and selection drive PipingFormObjectEnable and the whole unit-loading
            // path.
            evviren_ListView1.ListViewItemChecked += evviren_ListView1_ListViewItemChecked;
            evviren_ListView1.AfterItemeSelectd += evviren_ListView1_AfterItemeSelectd;
            _PLfrm.AfterFormHide += _PLfrm_AfterFormHide;
            // Raised from the base form when unit preferences change; the handler reloads lengths
            // in the new unit and redraws.
            Prefarence_Changed += Piping_Form_Prefarence_Changed;
        }

        /// <summary>
        /// Reacts to a unit change: with length input on it saves pending clicks, reloads lengths
        /// in the new unit, recomputes the totals and refrigerant, then renames models, redraws and
        /// refreshes any visible error highlight.
        /// </summary>
        private void Piping_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                // Pending clicked lengths are saved first; ChangePPLengthUnit reads the stored
                // views back, so without this step the clicked values would be lost.
                if (gb_Plengthchange)
                {
                    gCF_Piping.MakePipeLengthInfo(Utils._LngthUnitChange, _drawP.OutdrPLength, g_dtViwIndr, g_IndrUnit);
                    gb_Plengthchange = false;
                }
                // Reloaded lengths feed PipeLengthInput, which rebuilds gd_TtlPPLength and the
                // length lists before the refrigerant charge is computed.
                ChangePPLengthUnit();
                PipeLengthInput();
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
                dispTotalPipeLength();
            }

            gCF_Piping.Change_IndoorUnit_ModelName(g_IndrUnit);
            DrawPipingForm();

            // The error grid is rebuilt and its selection handler called by hand so the
            // highlighted pipe is redrawn on the new picture.
            if (checkBox3.Checked && panel5.Visible)
            {
                disp_PPErrorGrid();
                // The selection handler does not read its EventArgs, so null is passed.
                EventArgs e1 = null;
                dg_Error_SelectionChanged(dg_Error, e1);
            }
        }

        // 옥외기 선택 체크박스 클릭
        private void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only a check change on the currently selected item matters; an empty ItemKey means
            // no outdoor unit has been selected yet.
            if (g_SelectItem != null)
            {
                ListViewItemEx item = (ListViewItemEx)e.Item;
                if ((g_SelectItem.ItemKey != "") && g_SelectItem.ItemKey == item.ItemKey)
                    PipingFormObjectEnable();
            }
        }

        /// <summary>
        /// 체크 유무에 다른 컨트롤 활성화
        /// </summary>
        private void PipingFormObjectEnable()
        {
            // A checked list item locks the form: the length checkbox, both toolbars and both
            // length buttons are disabled until it is unchecked.
            if (g_SelectItem.Checked)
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
            }

            // With no indoor units loaded there is nothing to measure, so length mode is forced
            // off and the item is unchecked.
            if (g_IndrUnit == null || g_IndrUnit.Length == 0)
            {
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
            }
        }

        // 배관길이 Form Close Event Handler
        private void _PLfrm_AfterFormHide(object sender, EventArgs e)
        {
            // When the length form closes, clicked lengths are saved first, then the check runs
            // and PipeLengthChange applies the result to the selected outdoor unit.
            if (checkBox3.Checked && gb_Plengthchange)
            {
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
            }
            gb_Plengthchange = false;
            PipeLengthCheckStream();
            PipeLengthChange();
        }

        //14.09.05 엔진옥 배관길이 체크 통합본으로  작성
        private void PipeLengthCheckStream()
        {
            // CheckPipeLengthError fills the error table; disp_PPErrorGrid reads it back, and its
            // row count decides whether the outdoor status becomes 3 or returns to 0.
            CheckPipeLengthError();

            if (disp_PPErrorGrid() > 0)
            {
                setStatusOfOutdoorInfo(3);                      // 배관길이상이
            }
            else
            {
                setStatusOfOutdoorInfo(0);                      // 정상
            }

            // Labels are refreshed last so they show the totals computed by the check.
            dispTotalPipeLength();
        }

        /// <summary>
        /// // 장비 상 태값 변경
        //  0 : 정상 1: 냉매T/S적용, 2: 자동생산중단, 3:배관길이상이, 4:단종
        /// </summary>
        /// <param name="pi_Status">0 : 정상 1: 냉매T/S적용, 2: 자동생산중단, 3:배관길이상이, 4:단종 </param>
        private void setStatusOfOutdoorInfo(int pi_Status)
        {
            // Status changes are written to the outdoor row found by g_Outdr_Index and mirrored
            // onto the list icon.
            CommonModule _Cmmn = new CommonModule();
            DataView _dtView = _Cmmn.MakeDtView_Outdoor(g_Outdr_Index.ToString());

            if (_dtView.Count > 0)
            {
                int _nStatus = STC_GLB.Cnvrt_int(0, _dtView[0]["Outdr_Status"].ToString());
                // Status 3 is not set over status 2, so an outdoor unit marked 2 keeps that mark.
                if (pi_Status == 3)
                {
                    if (_nStatus != 2)
                    {
                        _dtView[0]["Outdr_Status"] = pi_Status;
                        changeWorning2ListView(pi_Status);
                    }
                }
                else if (pi_Status == 0 && _nStatus == 3)
                {
                    // A reset to 0 only happens from status 3, so statuses 1, 2 and 4 are left
                    // alone; a discontinued unit then gets icon 4 while its row holds 0.
                    _dtView[0]["Outdr_Status"] = pi_Status;
                    changeWorning2ListView(pi_Status);
                    if (_Cmmn.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString()) == -1)
                        changeWorning2ListView(4);
                }
            }
        }

        /// <summary>
        /// 실내기 외형 tag에 장비상태 변경
        /// </summary>
        /// <param name="pi_Status">0 : 정상 1: 냉매T/S적용, 2: 자동생산중단, 3:배관길이상이, 4:단종</param>
        private void changeWorning2ListView(int pi_Status)
        {
            // Keeps the first Tag character and replaces the status digit, for example Tag "13"
            // with status 0 becomes "10"; the edited item is pushed back into the list view.
            string _strTag = g_SelectItem.Tag.ToString();
            g_SelectItem.Tag = _strTag.Substring(0, 1) + pi_Status.ToString();
            evviren_ListView1.ModifyListviewItem(g_SelectItem.Index, g_SelectItem);
        }

        //실내기 배관길이 계산
        private void Calc_EachIndoorPipeLength()
        {
            // Recomputes g_IndrPipeLength and gi_MaxPlengthIndrIdx from the drawing, the same way
            // the first loop of PipeLengthInput does.
            double _dMaxPLngth = 0d;
            gi_MaxPlengthIndrIdx = -1;
            UnitConversion _Unt = new UnitConversion();

            g_IndrPipeLength.Clear();
            Pen _pen = new Pen(Color.Blue, 3f);

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Called with the same flags PipeLengthInput uses, and only the returned length is
                // kept.
                double _dVal = _drawP.Draw_EachIndoorPiping(_pen, i, false, true);
                g_IndrPipeLength.Add(_dVal);
                if (_dMaxPLngth < _dVal)
                {
                    _dMaxPLngth = _dVal;
                    gi_MaxPlengthIndrIdx = i;
                }
            }
        }

        //배관길이 체크
        private bool CheckPipeLengthError()
        {
            //변경이 없으면 체크할 필요 없음
            if (!gb_PLngthChange)
                return true;

            // Status 2 skips the check and returns true before the error table is cleared.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") //자동생산중단이면체크필요없음
                return true;

            // Checks run in a fixed order (input, per-branch limit, total, longest, shortest,
            // between outdoor units, trap side, refrigerant); each failure stores an error row,
            // and the result is false when any check fails.
            bool _bRtn = true;
            int _nRVal = 0;
            double _OutrPLScorll = 0d;
            UnitConversion _Unt = new UnitConversion();

            //에러 데이터 초기화
            STC_GLB.mgo_Dba.Delete_T_PpLengthErr();

            //배관길이 입력 체크
            _nRVal = PipeLengthInput();
            // PipeLengthInput returns 0 when all inputs exist, i + 1 for a missing indoor value
            // and -k for a missing outdoor segment k. For example 3 is stored as part 1 index 2,
            // and -2 as part 2 index 2. With input missing, none of the limit checks run.
            if (_nRVal != 0)
            {
                _bRtn = false;

                //에러입력
                int _nStartPart = 0, _nSelindex = 0;
                if (_nRVal < 0)     //실외기
                {
                    _nStartPart = 2;
                    _nSelindex = -_nRVal;
                }
                else                //실내기
                {
                    _nStartPart = 1;
                    _nSelindex = _nRVal - 1;
                }
                STC_GLB.mgo_Dba.Ins_PpLengthErr(1, _nStartPart, _nSelindex, "");
            }
            else
            {                        
                // The number of combination-name rows gives how many outdoor units are combined,
                // and so how g_OutdrPipeLength is laid out.
                string _OtdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();

                DataTable _dtCmbn = STC_GLB.mgo_Dba.Get_OutdoorCombineName(_OtdrModel);
                // Without combination rows the method leaves before clearing gb_PLngthChange, so
                // the next call checks again.
                if (_dtCmbn.Rows.Count == 0)
                    return false;
                int _ntRow = _dtCmbn.Rows.Count;

                Double _dLimt = 0d;
                // The outdoor model string must parse as an integer here; the spec row gives each
                // limit, and a limit of 0 turns that check off.
                DataTable _dtSpc = STC_GLB.mgo_Dba.Get_OutdoorSpec(int.Parse(_OtdrModel));

                //옥외기 merge 배관길이 체크
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_a"].ToString());
                // Branch limit a applies only with more than one indoor unit. Measured values are
                // rounded down and limits formatted to the length precision, so with one decimal a
                // value of 50.09 becomes 50.0 and does not exceed 50.0.
                if (_dLimt != 0d && g_dtViwIndr.Count > 1)
                {
                    int _nIdxCnt = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        // When only headers connect, the routed indoor length does not include
                        // outdoor piping, so the entered PipeDLngth of the unit is compared
                        // instead.
                        if (!_drawP.IsConnectHeaderOnly())  //헤더 일때 옥외기 배관은 0 : g_IndrPipeLength[i]
                        {
                            if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, g_IndrPipeLength[i]) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                            {
                                _bRtn = false;

                                ++_nIdxCnt;
                                // The counter reaches 6 before the sixth insert, so at most five
                                // rows of this kind are stored per check.
                                if (_nIdxCnt > 5)       //너무 많은 에러 방지
                                    break;
                                STC_GLB.mgo_Dba.Ins_PpLengthErr(4, 1, i, _dLimt.ToString());
                            }
                        }
                        else
                        {
                            if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, STC_GLB.Cnvrt_Double(_drawP.IndoorUnits[i].PipeDLngth)) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                            {
                                _bRtn = false;

                                ++_nIdxCnt;
                                if (_nIdxCnt > 5)       //너무 많은 에러 방지
                                    break;
                                STC_GLB.mgo_Dba.Ins_PpLengthErr(4, 1, i, _dLimt.ToString());
                            }
                        }
                    }
                }

                //배관 총길이
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_Total"].ToString());
                // Total entered length from PipeLengthInput against Lmt_PipeLength_Total, stored
                // as one kind-2 row.
                if (_dLimt != 0d && _Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, gd_TtlPPLength) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                {
                    _bRtn = false;
                    STC_GLB.mgo_Dba.Ins_PpLengthErr(2, 1, 0, _dLimt.ToString());
                }

                //거리차이의 최대 길이
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_abc"].ToString());
                // Longest-run check: outdoor piping sum plus each indoor routed length. A single
                // unit uses g_OutdrPipeLength[0], otherwise [0] + [1]; with [0] = 5, [1] = 3 and
                // an indoor length of 42, 50 is compared with the limit.
                if (_dLimt != 0)
                {
                    if (_ntRow == 1)
                        _OutrPLScorll = g_OutdrPipeLength[0];
                    else
                    {
                        if (_ntRow == 2)
                            _OutrPLScorll = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                        else
                            _OutrPLScorll = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                    }

                    int _nIdxCnt = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, _OutrPLScorll + g_IndrPipeLength[i]) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                        {
                            _bRtn = false;

                            ++_nIdxCnt;
                            if (_nIdxCnt > 5)       //너무 많은 에러 방지
                                break;
                            STC_GLB.mgo_Dba.Ins_PpLengthErr(3, 1, i, _dLimt.ToString());
                        }
                    }

                    // Check_HighLow_Lngest gets the same outdoor sum and may add a kind-17 row;
                    // its return value is assigned to _bRtn.
                    _bRtn = Check_HighLow_Lngest(_OutrPLScorll);
                }

                //거리차이의 최소 길이
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_Min"].ToString());
                // Shortest-run check mirrors the longest-run one but rounds up and tests for less
                // than the limit, so a value short of the limit only in dropped digits still
                // passes; rows are kind 8.
                if (_dLimt != 0)
                {
                    if (_ntRow == 1)
                        _OutrPLScorll = g_OutdrPipeLength[0];
                    else
                    {
                        if (_ntRow == 2)
                            _OutrPLScorll = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                        else
                            _OutrPLScorll = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                    }

                    int _nIdxCnt = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        if (_Unt.formatStdDegitRoundUp(enm_Preference.enm_Length, _OutrPLScorll + g_IndrPipeLength[i]) < _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                        {
                            _bRtn = false;

                            ++_nIdxCnt;
                            if (_nIdxCnt > 5)       //너무 많은 에러 방지
                                break;
                            STC_GLB.mgo_Dba.Ins_PpLengthErr(8, 1, i, _dLimt.ToString());
                        }
                    }
                }

                //실외기간 배관
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_cde"].ToString());
                // Between-outdoor limit: with one unit no row is stored. With more, entries
                // 1.._ntRow of g_OutdrPipeLength are tested, and the first one over the limit
                // stores a single kind-5 row whose index is the unit count.
                if (_dLimt != 0)
                {
                    int _nErrCnt = 0;
                    if (_ntRow == 1)
                    {
                        _OutrPLScorll = g_OutdrPipeLength[0];
                        _nErrCnt = 1;
                    }
                    else
                    {
                        bool _bErr = false;
                        for (int j = 1; j <= _ntRow; j++)
                        {
                            if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, g_OutdrPipeLength[j]) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                            {
                                _bRtn = false;
                                _bErr = true;
                                break;
                            }
                        }
                        _nErrCnt = _ntRow;
                        if (_bErr)
                            STC_GLB.mgo_Dba.Ins_PpLengthErr(5, 2, _nErrCnt, _dLimt.ToString());
                    }
                }

                //L형트랩의실외기간쪽의길이
                _dLimt = STC_GLB.Cnvrt_Double(_dtSpc.Rows[0]["Lmt_PipeLength_df"].ToString());
                // Trap-side limit for three-unit combinations only. Because g_OutdrPipeLength is
                // shifted by one, [2] + [4] is outdoor segments 1 and 3 and [3] + [4] is segments
                // 2 and 3; each sum stores its own kind-6 row.
                if (_dLimt != 0 && _ntRow == 3)
                {
                    _OutrPLScorll = g_OutdrPipeLength[2] + g_OutdrPipeLength[4];
                    if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, _OutrPLScorll) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                    {
                        _bRtn = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 2, _dLimt.ToString());
                    }
                    _OutrPLScorll = g_OutdrPipeLength[3] + g_OutdrPipeLength[4];
                    if (_Unt.formatStdDegitRoundDown(enm_Preference.enm_Length, _OutrPLScorll) > _Unt.formatstdDegitDouble(enm_Preference.enm_Length, _dLimt))
                    {
                        _bRtn = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 3, _dLimt.ToString());
                    }
                }

                //냉매 체크
                set_PipeDia2TPipeLength();

                // T_PipeLength is rebuilt just before the charge is calculated; the base charge,
                // the charge with the extra part and the check value for this outdoor type are
                // then compared.
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
                double _dRefg = gCF_Piping.Calc_RefrigerantChargePlusFuct();
                _dLimt = gCF_Piping.get_RefrgCheckVal(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                dg_CheckRefgBase = _dLimt;
                // With a base charge of 10, a charge of 12 with the extra part and a check value
                // of 15, the extra charge is 2 and dg_CheckRefg is 13.
                gd_fuctRefg = _dRefg - gd_TotalRefg;
                dg_CheckRefg = _dLimt - (_dRefg - gd_TotalRefg);

                // The refrigerant limit is tested only when the check value is positive; both
                // sides are rounded to weight precision first and a kind-7 row is stored when the
                // charge exceeds it.
                if (dg_CheckRefgBase > 0)
                {
                    _dLimt = _Unt.formatstdDegitDouble(enm_Preference.enm_Weight, _dLimt);
                    _dRefg = _Unt.formatstdDegitDouble(enm_Preference.enm_Weight, _dRefg);

                    if (_dLimt > 0 && _dRefg > _dLimt)
                    {
                        _bRtn = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(7, -119, -1, _dLimt.ToString());
                    }
                }
            }

            // Cleared even after a failed check, so repeated calls return true until something
            // marks the lengths changed again.
            gb_PLngthChange = false;
            return _bRtn;
        }

        // T_PipeLength 테이블에 배관 입력
        private void set_PipeDia2TPipeLength()
        {
            // Rebuilds the T_PipeLength rows of this outdoor unit from the indoor units and
            // outdoor segments: old rows are deleted, then each pipe is inserted twice, as type 1
            // and type 2.
            UnitConversion _Unt = new UnitConversion();
            // Deepest dan across all indoor units bounds the inner loop; units with fewer dans are
            // skipped by the Count guard below.
            int _nMaxdan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);

            //배관정보 삭제
            STC_GLB.mgo_Dba.Delete_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series);

            //실내기 배관(-header)
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int j = 0; j <= _nMaxdan; j++)
                {
                    // Rows are written only at the unit's last dan, or at any dan whose SPInfo is
                    // 1.
                    if (j < g_IndrUnit[i].DanGrNo.Count)
                    {
                        //실내기 헤더 길이
                        if (j == g_IndrUnit[i].DanGrNo.Count - 1)
                        {
                            string strDia = "";
                            double Len = 0;
                            //HEADER가 혼자 적용일때
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                // A header pipe is stored only by the unit whose own order number
                                // heads that group, so a shared header is counted once, sized from
                                // the summed indoor capacity at that dan.
                                if (g_IndrUnit[i].DanGrNo[j] == i + 1)
                                {
                                    double _dCapSum = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                    _PipeDia _pipe = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, _dCapSum);
                                    strDia = _pipe.Dia_Gas;
                                    Len = _Unt.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, strDia, Len);
                                    strDia = _pipe.Dia_Liquid;
                                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, strDia, Len);
                                }
                            }
                            // Every indoor unit also stores its own branch, sized from
                            // PipeDiameter[j][0] and using PipeDLngth as its length.
                            strDia = g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                            Len = _Unt.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, strDia, Len);

                            strDia = g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid;
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, strDia, Len);
                        }

                        //SP
                        if (g_IndrUnit[i].SPInfo[j] == 1)
                        {
                            // An SP at this dan stores a pipe sized from PipeDiameter[j][2], using
                            // that dan's PipeCLength.
                            string strDia = g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                            double Len = _Unt.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, strDia, Len);

                            strDia = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid;
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, strDia, Len);
                        }
                    }
                }
            }

            //실외기 관경 & 길이 저장

            string[] _outPLngth = _drawP.OutdrPLength;
            string _OtdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable _dtCmbn = STC_GLB.mgo_Dba.Get_OutdoorCombineName(_OtdrModel);
            int _ntRow = _dtCmbn.Rows.Count;
            // Outdoor segments are stored only for combinations of two or more units; a single
            // unit adds no outdoor rows here.
            if (_ntRow > 1)
            {
                for (int i = 0; i < _ntRow; i++)
                {
                    //각형일때 수직이 2개일수도 있다
                    string[] _sPDia = _drawP.get_OutdrPipeDia(0, i, _dtCmbn, "").Split('x');   //gas x liq
                    // The diameter string holds two sizes joined by 'x'; each part becomes its own
                    // row with the same converted length.
                    double _dPPLngth = _Unt.CnvertStdLemgth(_outPLngth[i]);
                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, _sPDia[1], _dPPLngth);
                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, _sPDia[0], _dPPLngth);

                    // The third outdoor position also has a second vertical segment, read from
                    // OutdrPLength[3].
                    if (i == 2)   //2개일때 수직이 +1만큼 생김
                    {
                        string[] _sPDia2 = _drawP.get_OutdrPipeDia(1, i, _dtCmbn, "").Split('x');   //gas x liq
                        _dPPLngth = _Unt.CnvertStdLemgth(_outPLngth[3]);
                        STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, _sPDia2[1], _dPPLngth);
                        STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, _sPDia2[0], _dPPLngth);
                    }
                }
            }
        }
        
        //배관길이입력
        /// <summary>
        /// 배관길이 : gitPLength, OutDrPLength[0, 1]
        /// </summary>
        /// <returns>1이상 실내기배관길이  1이하 실외기배관길이</returns>
        private int PipeLengthInput()
        {
            // Each failing element overwrites _nRVal, so the last failure wins and outdoor
            // failures, checked after the indoor loop, take precedence. For example a blank indoor
            // 1 together with a zero outdoor segment 0 returns -1.
            int _nRVal = 0;
            UnitConversion _Unt = new UnitConversion();

            // Totals restart at zero because this method is the only place gd_TtlPPLength is
            // accumulated.
            gd_TtlPPLength = 0.0;
            gd_TotalRefg = 0.0;
            double _dVal = 0d;

            Pen _nPen = new Pen(Color.Blue, 3f);

            g_IndrPipeLength.Clear();
            g_OutdrPipeLength.Clear();

            //실내기 배관길이
            double _dMaxPLngth = 0.0;
            gi_MaxPlengthIndrIdx = -1;
            // Each indoor unit adds its routed length to g_IndrPipeLength, updates the longest
            // index, and adds its entered branch and header lengths to the total.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                double _tempVal = _drawP.Draw_EachIndoorPiping(_nPen, i, false, true);
                g_IndrPipeLength.Add(_tempVal);
                if (_dMaxPLngth < _tempVal)
                {
                    _dMaxPLngth = _tempVal;
                    gi_MaxPlengthIndrIdx = i;
                }
                
                //실내기 트랩길이체크(입력길이) - 트랩은 설치여부만 체크
                if (g_IndrUnit[i].PipeDLngth.Trim() != "")
                {
                    // An entry that converts to 0 counts as missing in the same way as a blank
                    // one.
                    _dVal = _Unt.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                    if (_dVal == 0d)
                        _nRVal = i + 1;
                }
                else
                {
                    _dVal = 0d;
                    _nRVal = i + 1;
                }
                gd_TtlPPLength += _dVal;

                //실내기 헤더길이체크(입력길이)
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                    //헤더가 존재 하는지??(있으면 X,Y가 0이 아니다)
                    if (g_IndrUnit[i].PipeDiameter[j][0].X != 0 || g_IndrUnit[i].PipeDiameter[j][0].Y != 0)
                    {
                        // Only header segments actually drawn count, which shows as a nonzero X or
                        // Y on PipeDiameter[j][0].
                        if (g_IndrUnit[i].PipeCLength[j] != "")
                        {
                            _dVal = _Unt.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                            if (_dVal == 0d)
                            {
                                _dVal = 0d;
                                _nRVal = i + 1;
                            }
                        }
                        else
                        {
                            _nRVal = i + 1;
                        }
                        gd_TtlPPLength += _dVal;
                    }
                }
            }

            //실외기 배관길이체크(입력길이)
            _dVal = 0d;
            string _OtdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // The combination-name row count equals the number of combined outdoor units and
            // selects the layout below.
            int _ntRow = STC_GLB.mgo_Dba.Get_OutdoorCombineName(_OtdrModel).Rows.Count;             //Row수가 실외기 합체 갯수

            // Sized for up to four outdoor segments, which the three-unit case fills completely.
            double[] _OutrPLngth = new double[4];        //최대 4개
            string[] _outPLngth = _drawP.OutdrPLength;

            switch (_ntRow)
            {
                // Single unit: in header-only layouts PipeCLength[0] of the first unit is
                // overwritten with "0.0". The list gets one element, and the total gets no outdoor
                // part.
                case 1:
                    _dVal = 0d;
                    if (_drawP.IsConnectHeaderOnly())          //헤더일때 실외기길이 0
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    g_OutdrPipeLength.Add(_Unt.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]));

                    break;
                // Two units: list is [PipeCLength[0], segment 0, segment 1]; a zero in segment 0
                // returns -1, otherwise a zero in segment 1 returns -2.
                case 2:
                    _OutrPLngth[0] = _Unt.CnvertStdLemgth(_outPLngth[0]);
                    _OutrPLngth[1] = _Unt.CnvertStdLemgth(_outPLngth[1]);

                    if (_OutrPLngth[0] == 0d)
                        _nRVal = -1;
                    else
                        if (_OutrPLngth[1] == 0d)
                        _nRVal = -2;

                    _dVal = _OutrPLngth[0] + _OutrPLngth[1];

                    if (_drawP.IsConnectHeaderOnly())          //헤더일때 실외기길이 0
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    g_OutdrPipeLength.Add(_Unt.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]));
                    for (int i = 0; i < _ntRow; i++)
                        g_OutdrPipeLength.Add(_OutrPLngth[i]);
                    break;
                // Three units: list has five elements, PipeCLength[0] followed by segments 0 to 3;
                // -3 means segment 2 or 3 is zero.
                case 3:
                    _OutrPLngth[0] = _Unt.CnvertStdLemgth(_outPLngth[0]);
                    _OutrPLngth[1] = _Unt.CnvertStdLemgth(_outPLngth[1]);
                    _OutrPLngth[2] = _Unt.CnvertStdLemgth(_outPLngth[2]);
                    _OutrPLngth[3] = _Unt.CnvertStdLemgth(_outPLngth[3]);

                    if (_OutrPLngth[0] == 0d)
                    {
                        _dVal = 0d;
                        _nRVal = -1;
                    }
                    else
                        if (_OutrPLngth[1] == 0d)
                    {
                        _dVal = 0d;
                        _nRVal = -2;
                    }
                    else
                        if (_OutrPLngth[2] == 0d || _OutrPLngth[3] == 0d)
                    {
                        _dVal = 0d;
                        _nRVal = -3;
                    }

                    // The outdoor part of the total is the sum of all four converted segments.
                    _dVal = _Unt.CnvertStdLemgth(_outPLngth[0]) + _Unt.CnvertStdLemgth(_outPLngth[1]);
                    _dVal += _Unt.CnvertStdLemgth(_outPLngth[2]) + _Unt.CnvertStdLemgth(_outPLngth[3]);
                    
                    if (_drawP.IsConnectHeaderOnly())          //헤더일때 실외기길이 0
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    g_OutdrPipeLength.Add(_Unt.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]));
                    for (int i = 0; i < 4; i++)
                        g_OutdrPipeLength.Add(_OutrPLngth[i]);

                    break;
            }

            // For any other row count the outdoor list stays empty and nothing is added, which
            // dispTotalPipeLength guards against.
            gd_TtlPPLength += _dVal;

            return _nRVal;
        }

        //실측,고저차 배관길이 초기화
        private void init_ActualValue()
        {
            // Clears the result labels and totals so values from the previous outdoor unit are not
            // shown while the new one loads.
            lbl_ActPLength.Text = "";                       //실측배관길이
            lbl_TtalPLength.Text = "";                      //전체실제배관길이
            lbl_Refrigirant.Text = "";
            lbl_RefrigirantMass.Text = "";
            dg_CheckRefg = 0;
            gd_TotalRefg = 0;
            gd_TtlPPLength = 0;
        }

        private void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            // Loads a newly selected outdoor unit: saves edits of the previous one, copies the new
            // row into Utils._dtRowOutdoor, rebuilds indoor units, draws, resets history and, in
            // standard mode with lengths on, runs the check.
            CommonModule _Cmmn = new CommonModule();
            pictureBox1.Image = null;
            init_ActualValue();
            Cursor.Current = Utils.WaitCursol(true);
            set_stsMessage = "";

            gi_UnitKind = 0;
            // Runs while g_Outdr_Index still points at the previously shown unit, so its layout
            // edits are saved to the connect table before being replaced.
            MakeConnectInfo();

            // 변경된 edit그리드가 있으면 업데이트시켜준다
            if (checkBox3.Checked && gb_Plengthchange)
            {
                // Clicked lengths of the previous unit are saved for the same reason.
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
                gb_Plengthchange = false;
            }

            // Lets the cleared picture and the wait cursor appear before the slower loading below.
            Application.DoEvents();

            ListViewItemEx _lvwItm = evviren_ListView1.selectedItemData;
            if (_lvwItm == null)
                return;

            g_SelectItem = _lvwItm;

            // The item key is the Outdr_Index; it is also handed to gCF_Piping.
            g_Outdr_Index = STC_GLB.Cnvrt_int(0, _lvwItm.ItemKey);
            gCF_Piping.Outdr_Index = g_Outdr_Index;

            // Copying the row may toggle checkBox3 and run its handler, so it must happen before
            // the indoor units are built.
            SetOutdoorInfo2_dtRowOutdoor(_lvwItm.ItemKey);
            _Cmmn.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), 0);

            // Builds g_IndrUnit and hands the views to _drawP; DrawPipingForm depends on both.
            make_IndoorPipeUnit(_lvwItm.ItemKey);

            // A false result means status 2: only a blank picture is made and length entry and the
            // toolbars stay disabled.
            if (!DrawPipingForm())
            {
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                _ModifyFlg = false;
                return;
            }

            tsBtn.Enabled = true;
            tsBtn2.Enabled = true;
            // Undo history starts fresh for each selected unit, so both history buttons start
            // disabled.
            _drawP.initHistory();
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            //조건이 변경되어서 계산을 다시 해야함
            gb_PLngthChange = true;
            // Layout changed with the selection, so the check runs again, but only in standard
            // mode.
            if (checkBox3.Checked && g_DrawMode == 0)		// 표준 모드 일대만 체크
            {
                PipeLengthCheckStream();
            }

            PipingFormObjectEnable();
            Cursor.Current = Utils.WaitCursol(false);
            _ModifyFlg = false;
        }

        private void MenuStrip_Image()
        {
            // Applies toolbar images and loads tooltips from the language table by their numeric
            // ids.
            tsBtn.BackgroundImage = NewVRF.Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;
            tsBtn_Combine.Image = NewVRF.Resources.ResourceGif.p_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Combine.ToolTipText = STC_GLB.mgo_Dba.Get_Language(155); //@"두개의 실내기를 한개로 만들때 사용합니다.";

            tsBtn_Header.Image = NewVRF.Resources.ResourceGif.header;
            tsBtn_Header.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Header.ToolTipText = STC_GLB.mgo_Dba.Get_Language(156); //@"실내기를 선택하여 헤더를 만듭니다.";

            tsBtn_Release.Image = NewVRF.Resources.ResourceGif.p_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = STC_GLB.mgo_Dba.Get_Language(157); //@"실내기를 선택하여 한개로 만들때 사용합니다.";

            tsBtn_Up.Image = NewVRF.Resources.ResourceGif.up;
            tsBtn_Up.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Up.ToolTipText = STC_GLB.mgo_Dba.Get_Language(158); //"헤더상단의 실내기를 선택하여 클릭하면 실내기 순서가 위로 이동합니다.";

            tsBtn_Dpwn.Image = NewVRF.Resources.ResourceGif.down;
            tsBtn_Dpwn.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Dpwn.ToolTipText = STC_GLB.mgo_Dba.Get_Language(159); //"헤더상단의 실내기를 선택하여 클릭하면 실내기 순서가 아래로 이동합니다.";

            tsBtn2.BackgroundImage = NewVRF.Resources.ResourceGif.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Undo.Image = NewVRF.Resources.ResourceGif.Undo;
            tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Undo.ToolTipText = STC_GLB.mgo_Dba.Get_Language(160); //@"Undo";

            tsBtn_Do.Image = NewVRF.Resources.ResourceGif._do;
            tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Do.ToolTipText = STC_GLB.mgo_Dba.Get_Language(161);

            tsBtn_Reset.Image = NewVRF.Resources.ResourceGif.Reset;
            tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Reset.ToolTipText = STC_GLB.mgo_Dba.Get_Language(162);
        }

        /// <summary>
        /// Form_Load
        /// </summary>
        private void Piping_Form_Load(object sender, EventArgs e)
        {
            // Fills the outdoor list and selects the row that matches the outdoor unit already
            // held in Utils._dtRowOutdoor.
            disp_Controls_Caption();
            ChangeMenuBtnBackColor(3);  // 알림

            g_DrawMode = 0;

            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            setOutdoor2ListView();
            evviren_ListView1.selectItem = gi_iniSelectItem;
        }

        // 선택된 Outdr_Index로
        // g_IndrUnit생성 - g_DrawMode = (0)
        private void make_IndoorPipeUnit(string ps_OtdrIdx)
        {
            // Rebuilds the indoor-unit controls for one outdoor unit from the indoor, connect and
            // stored-length views, and hands the result to _drawP.
            CommonModule _Cmmn = new CommonModule();

            g_Outdr_Index = STC_GLB.Cnvrt_int(0, ps_OtdrIdx);
            gCF_Piping.Outdr_Index = g_Outdr_Index;

            //실내기 컨트롤 삭제
            if (g_IndrUnit != null)
            {
                // Old controls are disposed before new ones replace them on the picture box.
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    g_IndrUnit[i].Dispose();
                }
            }

            // Status 2 stops here, before any view or indoor unit is rebuilt.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
                return;

            // 실내기 정보 불러옴(개수만큼)
            g_dtViwIndr = _Cmmn.MakeDtView_Indoor(ps_OtdrIdx);
            // 실내기 컨넥트 불러옴
            g_dtViwConnect = _Cmmn.MakeDtView_Connect(ps_OtdrIdx);

            // 배관 길이 추가  Rev 1.5.2.0
            g_dtViwOutdrPP = _Cmmn.MakeDtView_PPLengthOntr(ps_OtdrIdx);
            // Stored indoor and outdoor lengths are read per outdoor unit; blank entries count as
            // missing in PipeLengthInput.
            g_dtViwIndrPP = _Cmmn.MakeDtView_PPLengthInner(ps_OtdrIdx);

            // 실내기 컨트롤 생성
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];

            // Connect order is rewritten as row position + 1, so order always matches the array
            // index.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // 실내기 CnectOrder, Dan 넣으려 했으나 쓰지 않는것 확인 - 차후 참고위해 남겨둠
                g_dtViwIndr[i]["CnectOrder"] = i + 1;

                // Draw mode is given at construction, which is why ConvertIndoorUnit rebuilds the
                // controls when the mode changes.
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true); //배관길이 btn 화루에서

                // Controls are parented to the picture box, so Disp_IndoorUnit places them in
                // picture coordinates.
                g_IndrUnit[i].Parent = pictureBox1;                               // 수평 수직 갱신시 오류발생
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9f);
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
                g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
                
                // A stored status of 0 becomes 4 for a discontinued model or 1 when MA_Flag is
                // "1"; any nonzero stored status is kept for the icon.
                int _nUnitStatus = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());
                if (_nUnitStatus == 0)
                {
                    if (_Cmmn.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString()) == -1)
                        _nUnitStatus = 4;
                    else
                    {
                        if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
                            _nUnitStatus = 1;
                    }
                }
                g_IndrUnit[i].ImageControl = _nUnitStatus;

                // 각 실내기 별로 DanGrNo 생성해준다
                g_IndrUnit[i].DanGrNo = _Cmmn.getDanInfo(ps_OtdrIdx, i + 1, g_dtViwConnect, 0, g_dtViwIndr[i]["Rer_TC"].ToString(), g_dtViwIndr[i]["INDR_Type"].ToString(), "0", g_dtViwIndr[i]["INDR_Model"].ToString());
                // The current dan starts at the last entry of DanGrNo, the one where
                // MakeConnectInfo writes HdrInfo.
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;

                // HdrInfo comes from the connect rows for this order number.
                g_IndrUnit[i].HdrInfo = _Cmmn.getHeaderInfo(i + 1, g_dtViwConnect);

                // 실내기 PipeDLngth, PipeCLength 배관길이 가져옴
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);
                // Branch length is read as one string and per-dan header lengths as a list,
                // indexed like DanGrNo.
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);

                g_IndrUnit[i].Click += IndoorUnit_Click;
            }

            // _drawP gets references, not copies, so later edits through it change these same
            // units and views.
            _drawP.dtRowOutdoor = Utils._dtRowOutdoor;
            _drawP.dtViwIndoor = g_dtViwIndr;
            _drawP.dtViwConnect = g_dtViwConnect;
            _drawP.IndoorUnits = g_IndrUnit;

            // Outdoor segment lengths are kept as strings in _drawP; click entries and
            // PipeLengthInput both use them.
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);

            // Snapshots taken right after loading are what Reset_Narabi restores.
            gdt_Indoor = g_dtViwIndr.ToTable();
            gdt_Connect = g_dtViwConnect.ToTable();

            // Records that the picture now belongs to this outdoor unit.
            g_PbxOutdr_Index = g_Outdr_Index;
        }

        //라벨 순서변경이 있을때 g_IndrUnit클래스변경
        private void ConvertIndoorUnit()
        {
            // Rebuilds the indoor controls so they pick up the current g_DrawMode, copying each
            // unit's values into fresh lists first because the old control is disposed within the
            // same loop.
            List<string> _lstText = new List<string>();
            List<string> _lstIndoorName = new List<string>();
            List<string> _lstAddress = new List<string>();
            List<string> _lstINDR_Index = new List<string>();
            List<string> _lstINDR_Model = new List<string>();
            List<int> _lstHdrInfo = new List<int>();
            List<int> _lstImageControl = new List<int>();
            List<List<int>> _lstDanGrNo = new List<List<int>>();
            List<string> _lstPipeDLngth = new List<string>();
            List<List<string>> _lstPipeCLength = new List<List<string>>();
            List<int> _lstCurrentDan = new List<int>();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                _lstText.Add(g_IndrUnit[i].Text);
                _lstIndoorName.Add(g_IndrUnit[i].IndoorName);
                _lstAddress.Add(g_IndrUnit[i].Address);
                _lstINDR_Index.Add(g_IndrUnit[i].INDR_Index);
                _lstINDR_Model.Add(g_IndrUnit[i].INDR_Model);
                _lstHdrInfo.Add(g_IndrUnit[i].HdrInfo);
                _lstImageControl.Add(g_IndrUnit[i].ImageControl);
                _lstPipeDLngth.Add(g_IndrUnit[i].PipeDLngth);
                _lstCurrentDan.Add(g_IndrUnit[i].CurrentDan);

                List<int> _lstDan = new List<int>();
                _lstDan.AddRange(g_IndrUnit[i].DanGrNo);
                _lstDanGrNo.Add(_lstDan);

                List<string> _lstLgth = new List<string>();
                _lstLgth.AddRange(g_IndrUnit[i].PipeCLength);
                _lstPipeCLength.Add(_lstLgth);

                g_IndrUnit[i].Dispose();
            }

            // New controls are created in the same order, so index i and CnectOrder i + 1 still
            // match.
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = _lstText[i];
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9f);
                g_IndrUnit[i].IndoorName = _lstIndoorName[i];
                g_IndrUnit[i].Address = _lstAddress[i];
                g_IndrUnit[i].INDR_Index = _lstINDR_Index[i];
                g_IndrUnit[i].INDR_Model = _lstINDR_Model[i];
                g_IndrUnit[i].ImageControl = _lstImageControl[i];
                g_IndrUnit[i].DanGrNo = _lstDanGrNo[i];
                g_IndrUnit[i].CurrentDan = _lstCurrentDan[i];
                g_IndrUnit[i].HdrInfo = _lstHdrInfo[i];
                g_IndrUnit[i].PipeDLngth = _lstPipeDLngth[i];
                g_IndrUnit[i].PipeCLength = _lstPipeCLength[i];
            }

            // _drawP is pointed at the new array; otherwise it would keep drawing the disposed
            // controls.
            _drawP.dtViwConnect = g_dtViwConnect;
            _drawP.IndoorUnits = g_IndrUnit;
        }

        private void ChangePPLengthUnit()
        {
            // Reloads every indoor and outdoor length from the stored views, which return them in
            // the current length unit.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);
            }

            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
        }

        /// <summary>
        /// PictureBox에 배관그림을 그린다
        /// </summary>
        private bool DrawPipingForm()
        {
            //IndoorPipeUnit에서 가장 큰 COULN COUNT를 계산
            //표준모드, 수평배치시만 큰의미가 있다
            int _nMaxdan = 0;
            // Minimum picture width; every mode widens its bitmap to at least this value.
            int _nCalcWidth = 820; //배관길이 창 넓이일제 constraint에서 계산하는 넓이(보통 옥외기3대 합치기일때 넓이만큼)
            int _nPbxWidth, _nPbxHeight;

            // 실외기가  20210601 추가하기 이곳에 도면보기버튼을 board map 으로 닮라고함
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                // Status 2 gets an empty bitmap sized from the minimum width and panel height, and
                // the method returns false so callers lock editing.
                _nPbxWidth = _nCalcWidth; //실외기-텍스트(OUTDOOR LIST TEXT) 76(실외기상자크기) + 70(라벨 -> 거리.높이차이 등의 OUTDOOR_Unit.Left 와 동일함) + (실내기개수 -1 * 실내기상자크기)
                                          // used to draw boardmap only                                             
                _nPbxHeight = panel4.Height;
                _bmp = new Bitmap(_nPbxWidth, _nPbxHeight);
                Bitmap _bmpBG = new Bitmap(_nPbxWidth, _nPbxHeight+50);//20210721 
                pictureBox1.Image = _bmpBG;

                return false;
            }

            //표준배치에서는 가장높이 nDan + 1  나머지는 실내기 개수    
            _nMaxdan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);

            // 헤더가 있으면 높이 + 1
            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
                _nMaxdan++;

            // Mode and graphic offsets must be set before the sizes below read BiasX, Pwidth and
            // PHeight.
            _drawP.DrawMode = g_DrawMode;

            //초기화
            _drawP.initialize_GraphicBias();

            //각형 실외기
            string _OtdrModel;
            // Horizontal modes with more than two combined outdoor units need at least 900 pixels
            // width.
            if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                _OtdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                if (gCF_Piping.Get_OutdoorNos(_OtdrModel) > 2)       // 실외기 합체개수
                {
                    if (_nCalcWidth < 900)
                        _nCalcWidth = 900;
                }
            }

            // Width grows with dan depth and height with indoor count, or the other way round in
            // horizontal modes. For example with BiasX 100, Pwidth 60 and depth 3, standard width
            // is 100 + 240 + 200 = 540 and is raised to 820; height is never smaller than panel4.
            switch (g_DrawMode)
            {
                case 2://작은 모드
                    _nPbxWidth = (_drawP.BiasX + (_drawP.Pwidth * (_nMaxdan + 1)) + 100);
                    if (_nPbxWidth < _nCalcWidth)
                        _nPbxWidth = _nCalcWidth;

                    _nPbxHeight = _drawP.PHeight * g_dtViwIndr.Count + 80;
                    if (_nPbxHeight < panel4.Height)	// 기본패널 세로길이보다 작을시
                        _nPbxHeight = panel4.Height;

                    // _bmp is what Paint draws, while the taller blank image given to the AutoSize
                    // picture box sets its size and so the scroll range of panel4.
                    _bmp = new Bitmap(_nPbxWidth, _nPbxHeight);
                    Bitmap _bmpBG = new Bitmap(_nPbxWidth, _nPbxHeight + 50);//20210721 
                    pictureBox1.Image = _bmpBG;

                    break;
                case 1://수평배치 모드
                    _nPbxWidth = 40 + (_drawP.Pwidth * g_dtViwIndr.Count) + 100;
                    if (_nPbxWidth < _nCalcWidth)
                        _nPbxWidth = _nCalcWidth;

                    _nPbxHeight = _drawP.BiasX + (_drawP.Pwidth * (_nMaxdan + 1)) + 100;
                    if (_nPbxHeight < panel4.Height)	// 기본패널 세로길이보다 작을시
                        _nPbxHeight = panel4.Height;

                    _bmp = new Bitmap(_nPbxWidth, _nPbxHeight);
                    Bitmap _bmpBG1 = new Bitmap(_nPbxWidth, _nPbxHeight + 50);//20210721 
                    pictureBox1.Image = _bmpBG1;

                    break;
                case 3:
                    _nPbxWidth = (_drawP.Pwidth * g_dtViwIndr.Count) + 100;
                    if (_nPbxWidth < _nCalcWidth)
                        _nPbxWidth = _nCalcWidth;

                    _nPbxHeight = _drawP.BiasX + (_drawP.Pwidth * (_nMaxdan + 1)) + 100;
                    if (_nPbxHeight < panel4.Height)	// 기본패널 세로길이보다 작을시
                        _nPbxHeight = panel4.Height;

                    _bmp = new Bitmap(_nPbxWidth, _nPbxHeight);
                    Bitmap _bmpBG2 = new Bitmap(_nPbxWidth, _nPbxHeight + 50);//20210721 
                    pictureBox1.Image = _bmpBG2;

                    break;
                default: // 표준 모드
                    _nPbxHeight = _drawP.PHeight * g_dtViwIndr.Count + 100;
                    if (_nPbxHeight < panel4.Height)	// 기본패널 세로길이보다 작을시
                        _nPbxHeight = panel4.Height;

                    _nPbxWidth = (_drawP.BiasX + (_drawP.Pwidth * (_nMaxdan + 1)) + 200);
                    if (_nPbxWidth < _nCalcWidth)
                        _nPbxWidth = _nCalcWidth;

                    _bmp = new Bitmap(_nPbxWidth, _nPbxHeight);

                    Bitmap _bmpBG3 = new Bitmap(_nPbxWidth, _nPbxHeight + 50);//20210721 
                    pictureBox1.Image = _bmpBG3;
                    break;
            }

            // Order matters: outdoor first, then the pipes, whose returned depth places the indoor
            // controls.
            _drawP.bitMap = _bmp;
            //실외기 그리기
            _drawP.draw_Outdoor();
            // 배관선 그리기 : 반환값은 가장높이 nDan 나머지는 실내기 개수
            _nMaxdan = _drawP.Draw_Piping_J();
            // 실내기 위치에 배치
            Disp_IndoorUnit(_nMaxdan);

            tsBtn_DoUndo_Control();

            return true;
        }

        /// <summary>
        /// Undo, Do 버튼 컨트롤
        /// </summary>
        //History가 없을때는 Do, Undo 사용 불가(비활성)
        //Pointer가 HistListNos - 1 이하일 때에는 Do만 사용 가능(활성)
        //Pointer가 0 이상일 때에는 Undo만 사용 가능(복구 가능)
        private void tsBtn_DoUndo_Control()
        {
            // With HistListNos 3 and HistPointer 1, 3 - 1 - 1 = 1 enables Do and a pointer above 0
            // enables Undo; at pointer 0 only Do can be enabled, and with no history both stay
            // off.
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            if (_drawP.HistListNos > 0)
            {
                if ((_drawP.HistListNos - 1 - _drawP.HistPointer) > 0)
                    tsBtn_Do.Enabled = true;

                if (_drawP.HistPointer > 0)
                    tsBtn_Undo.Enabled = true;
            }
        }

        void IndoorUnit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 실내기 유닛이 표시될 컨트롤에 추가
        /// </summary>
        /// <param name="pi_Dan">가장 큰 실내기 헤더 갯수</param>
        private void Disp_IndoorUnit(int pi_Dan)
        {
            // Standard and small modes put all units in one column right of the deepest dan, one
            // row each, centred on the row line. Horizontal modes put them in one row below the
            // deepest dan, one column each, centred on the column line.
            int _nX = _drawP.BiasX;
            int _nY = _drawP.BiasY;
            int _nPHeight = _drawP.PHeight;
            int _nPWidth = _drawP.Pwidth;
            int _nLeft = 0;
            int _nTop = 0;

            switch (g_DrawMode)
            {
                case 1://수평배치 모드
                case 3://작은 모드 + 수평
                    _nTop = _nY + _nPHeight * (pi_Dan + 1);
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        _nLeft = _nX + (_nPWidth * i) - (g_IndrUnit[i].Width / 2);
                        g_IndrUnit[i].Location = new Point(_nLeft, _nTop);
                    }
                    break;
                default://표준, 작은 모드
                    _nLeft = _nX + (_nPWidth * (pi_Dan + 1));
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        _nTop = _nY + (_nPHeight * i) - (g_IndrUnit[i].Height / 2);
                        g_IndrUnit[i].Location = new Point(_nLeft, _nTop);
                    }
                    break;
            }
        }

        //현재부터 꼭 통합해서 사용해야함
        //헤더, 단수, 입력창 정리중(20140922)
        private int getHeaderGr(int pi_CnectOrder, int pi_CrntDan, out int pi_HdrInfo)
        {
            // Looks up the connect row for an order number and dan; HdrInfo comes back through the
            // out parameter, and DanInfo is returned only when HdrInfo is above 0, otherwise 0.
            pi_HdrInfo = 0;
            int _nHdrInfo = 0;

            DataTable dt = g_dtViwConnect.ToTable();
            if (dt != null)
            {
                DataRow[] _drw = dt.Select(string.Format("CnectOrder = {0} And Dan = {1}", pi_CnectOrder, pi_CrntDan));
                if (_drw.Length > 0)
                {
                    pi_HdrInfo = STC_GLB.Cnvrt_int(0, _drw[0]["HdrInfo"].ToString());
                    if (pi_HdrInfo > 0)
                        _nHdrInfo = STC_GLB.Cnvrt_int(0, _drw[0]["DanInfo"].ToString());
                }
            }

            return _nHdrInfo;
        }

        //outdoor를 왼쪽 ListView에 넣기 
        //DataView가 아닌 DataRow 사용(Series를 다른거 같이 써서 DataView를 쓰니 실서버에서 500에러 발생)
        private void setOutdoor2ListView()
        {
            // Adds one list item per outdoor row, labelled with the unit name and the model name
            // for the brand set in preferences.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;

            int _nCnt = 0;
            int _nSelect = 0;

            foreach (System.Data.DataRow dtRow in Utils._dstOutdoor.Tables[0].Rows)
            {
                ListViewItemEx _lvwitm = new ListViewItemEx();
                string _ModelName = STC_GLB.mgo_Dba.Get_OutdoorModelName(dtRow["OutDR_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                _lvwitm.Text = dtRow["Outdr_UName"].ToString() + " " + _ModelName;

                // Status 0 becomes 4 for a discontinued unit, otherwise the MA_Flag value; the
                // result drives the icon and the second Tag character.
                int _nStatus = STC_GLB.Cnvrt_int(0, dtRow["Outdr_Status"].ToString());
                if (_nStatus == 0)
                {
                    if (new CommonModule().Is_Outdoor_Sales_discontinuance(Utils._Series, dtRow["Outdr_Index"].ToString()) == -1)
                        _nStatus = 4;
                    else
                        _nStatus = STC_GLB.Cnvrt_int(0, dtRow["MA_Flag"].ToString());
                }

                _lvwitm.Tag = dtRow["PrtectFlag"].ToString() + _nStatus;
                _lvwitm.ImageIndex = _nStatus;
                _lvwitm.StateImageIndex = _nStatus;
                _lvwitm.ItemKey = dtRow["Outdr_Index"].ToString();
                evviren_ListView1.AddItem(_lvwitm);

                // Remembers the row matching the outdoor unit already loaded; with no match the
                // first row is selected.
                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dtRow["Outdr_Index"].ToString())
                    _nSelect = _nCnt;

                _nCnt++;
            }

            evviren_ListView1.AddcheckBox = true;
            gi_iniSelectItem = _nSelect;
        }

        private void setOutdoor2ListView_Good()
        {
            // Builds the list from outdoor units that have at least one indoor unit in the indoor
            // dataset.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;

            List<string> _lst_Outdr_Index = new List<string>();
            foreach (System.Data.DataRow dtR in Utils._dstOutdoor.Tables[0].Rows)
            {
                _lst_Outdr_Index.Add(dtR["Outdr_Index"].ToString());
            }

            for (int i = 0; i < _lst_Outdr_Index.Count; i++)
            {
                if (Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + _lst_Outdr_Index[i]).Length == 0)
                    _lst_Outdr_Index[i] = "";
            }

            // Remove("") drops only the first blank entry, so the loop flips b to restart after
            // each removal and ends on a pass that finds none; with three blanks it runs four
            // passes.
            for (bool b = true; b; b = !b)
            {
                for (int i = 0; i < _lst_Outdr_Index.Count; i++)
                {
                    if (_lst_Outdr_Index[i] == "")
                    {
                        _lst_Outdr_Index.Remove("");
                        b = !b;
                        break;

                    }
                }
            }

            if (_lst_Outdr_Index.Count > 0)
            {
                for (int i = 0; i < _lst_Outdr_Index.Count; i++)
                {
                    // Rows.Find takes Outdr_Index and Series, so the table's primary key must be
                    // those two columns in that order.
                    DataRow _rowOtdrSalesSeries = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { _lst_Outdr_Index[i], Utils._Series });
                    if (_rowOtdrSalesSeries != null)
                    {
                        ListViewItemEx _lvwitm = new ListViewItemEx();
                        _lvwitm.Text = _rowOtdrSalesSeries["Outdr_UName"].ToString();

                        int _nStatusOtdr = STC_GLB.Cnvrt_int(0, _rowOtdrSalesSeries["Outdr_Status"].ToString());
                        if (_nStatusOtdr == 0) _nStatusOtdr = STC_GLB.Cnvrt_int(0, _rowOtdrSalesSeries["MA_Flag"].ToString());

                        _lvwitm.Tag = "0" + _nStatusOtdr.ToString();
                        _lvwitm.ImageIndex = _nStatusOtdr;
                        _lvwitm.StateImageIndex = _nStatusOtdr;

                        _lvwitm.ItemKey = _rowOtdrSalesSeries["Outdr_Index"].ToString();
                        evviren_ListView1.AddItem(_lvwitm);
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 실외기의 정보를 dtOutDoor(DataTable)로 가져옴
        /// </summary>
        /// <param name="ps_OtdrIdx">Outdr_Index</param>
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // Copies the chosen outdoor row into the shared Utils._dtRowOutdoor, sets the length
            // checkbox from PipeInFlg and fills the measured-length and height labels in the
            // preferred unit.
            UnitConversion _Unt = new UnitConversion();
            int _nOtdrIdx = int.Parse(ps_OtdrIdx);
            DataRow _rowOtdrSalesSeries = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { _nOtdrIdx, Utils._Series });
            if (_rowOtdrSalesSeries != null)
            {
                // ItemArray copies the values into the shared row, which every later check reads.
                Utils._dtRowOutdoor.ItemArray = _rowOtdrSalesSeries.ItemArray;

                //배관입력 사용시 체크/unCheck 조건
                if (Utils._dtRowOutdoor["PipeInFlg"].ToString() == "1")
                {
                    // Unchecking first, with the forced flag set, makes the next check raise
                    // CheckedChanged even if the box was already ticked; g_PipeLengthFormFlg false
                    // stops that handler from opening the length form.
                    gb_forced_checkBox3 = true;
                    checkBox3.Checked = false;
                    gb_forced_checkBox3 = false;
                    g_PipeLengthFormFlg = false;
                    checkBox3.Checked = true;
                }
                else
                {
                    g_PipeLengthFormFlg = true;
                    checkBox3.Checked = false;
                }

                gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
                gs_HeightDiff = Utils._dtRowOutdoor["HeightDiff"].ToString();
                gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();

                string unit = "";
                string _description = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));      // 단위

                // Length preference "0" converts the stored height difference; any other value
                // shows the stored feet strings.
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == "0")          //단위 변환
                {
                    unit = Utils._dtRowOutdoor["ActPLength"].ToString();
                    lbl_HeightDiff.Text = _Unt.CnvertActLemgth(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString()), false) + _description;
                }
                else
                {
                    unit = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                    lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + _description;
                }

                lbl_ActPLength.ForeColor = Color.Blue;
                lbl_ActPLength.Text = unit + _description;
                lbl_ActPLengthAct.Text = "";
            }
        }

        //전체배관길이
        private void dispTotalPipeLength()
        {
            // Nothing is shown while the length group is hidden, which happens whenever checkBox3
            // is off.
            if (!groupBox3.Visible)
                return;

            UnitConversion _Unt = new UnitConversion();

            string _description;
            _description = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));      // 단위
            lbl_TtalPLength.Text = _Unt.CnvertActLemgth(gd_TtlPPLength, false) + _description;

            Color _color = Color.FromArgb(30, 105, 69);

            set_stsMessage = "";

            // Needs a longest-unit index that fits the indoor list and at least one outdoor entry;
            // otherwise the computed label is left empty.
            if (gi_MaxPlengthIndrIdx >= 0 && g_IndrPipeLength.Count > gi_MaxPlengthIndrIdx && g_OutdrPipeLength.Count > 0)
            {
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == "0")     //단위 변환
                    lbl_ActPLength.Text = gs_ActPLength + _description;
                else
                    lbl_ActPLength.Text = gs_ActPLength_ft + _description;

                // Longest run is the longest indoor length plus the first one or two outdoor
                // entries, for example 42 + 5 + 3 = 50.
                double _dMxLngth = g_IndrPipeLength[gi_MaxPlengthIndrIdx] + g_OutdrPipeLength[0];       // 실외기간 배관(첫번째)
                if (g_OutdrPipeLength.Count > 1)
                    _dMxLngth += g_OutdrPipeLength[1];                                                  // 실외기간 배관(두번째)

                string _pFormat = _Unt.formatDegit(enm_Preference.enm_Length, 0);                       //소숫점 1자리까지만 들어감
                // Formatting and parsing again rounds the value to the displayed precision so the
                // comparison below matches what is shown.
                _dMxLngth = STC_GLB.Cnvrt_Double(_dMxLngth.ToString(_pFormat));

                // The computed run is stored only when the picture belongs to the selected outdoor
                // unit.
                if (g_Outdr_Index == g_PbxOutdr_Index)
                    set_realActPLength(_dMxLngth);

                lbl_ActPLengthAct.Text = _Unt.CnvertActLemgth(_dMxLngth, false) + _description;

                // A measured length that differs from the computed one turns both labels red and
                // puts the mismatch message in the status bar.
                if (_Unt.formatstdDegitDouble(enm_Preference.enm_Length, STC_GLB.Cnvrt_Double(gs_ActPLength)) != _dMxLngth)
                {
                    _color = Color.Red;
                    string _msg = STC_GLB.mgo_Dba.Get_Language(209); //"상이함";
                    set_stsMessage = _msg;
                }
            }
            else
            {
                lbl_ActPLengthAct.Text = "";
            }

            lbl_ActPLength.ForeColor = _color;
            lbl_ActPLength.TextAlign = ContentAlignment.MiddleRight;
            lbl_ActPLengthAct.ForeColor = _color;
            lbl_ActPLengthAct.TextAlign = ContentAlignment.MiddleRight;

            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == "0")         //단위 변환
                lbl_HeightDiff.Text = _Unt.CnvertActLemgth(STC_GLB.Cnvrt_Double(gs_HeightDiff), false) + _description;
            else
                lbl_HeightDiff.Text = gs_HeightDiff_ft + _description;

            _description = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));     // 단위       
            // With a positive check value both charge lines show their check figures; without one
            // only the computed charge is shown.
            if (dg_CheckRefgBase > 0)
            {
                string _msg = STC_GLB.mgo_Dba.Get_Language(123); //"충진";
                lbl_Refrigirant.Text = _Unt.CnvertActWeight(gd_TotalRefg) + "  " + _description + "( " + _Unt.CnvertActWeight(dg_CheckRefg) + " " + _msg + " )";         //냉매
                lbl_RefrigirantMass.Text = _Unt.CnvertActWeight(gd_TotalRefg + gd_fuctRefg) + "  " + _description + "( " + _Unt.CnvertActWeight(dg_CheckRefgBase) + " " + _msg + " )";    //실제냉매
            }
            else
            {
                lbl_Refrigirant.Text = _Unt.CnvertActWeight(gd_TotalRefg) + _description + "  ";         //냉매
                lbl_RefrigirantMass.Text = "";    //실제냉매
            }
        }

        /// <summary>
        /// 배관길이 Form 출력 여부 컨트롤
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Turning length mode on marks lengths dirty, sets PipeInFlg and may open the entry
            // form; turning it off hides errors, clears the highlight, resets status and stored
            // run and sets PipeInFlg to 0.
            DataRow _rowOtdrSalesSeries = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_Outdr_Index, Utils._Series });

            groupBox3.Visible = checkBox3.Checked;
            button1.Visible = checkBox3.Checked;
            button2.Visible = checkBox3.Checked;

            if (checkBox3.Checked)
            {
                gb_PLngthChange = true;          //조건이 변경되어서 계산을 다시 해야함

                //Series Master update
                Utils._dtRowOutdoor["PipeInFlg"] = 1;
                if (_rowOtdrSalesSeries != null)
                    _rowOtdrSalesSeries["PipeInFlg"] = 1;

                //배관길이 창
                if (_PLfrm.FormStatus == false)
                {
                    // Small and horizontal are cleared before the form opens because click entry
                    // only works in standard mode.
                    checkBox1.Checked = false;
                    checkBox2.Checked = false;

                    _drawP.PlngthMode = true;
                    PipeLengthFormControl(g_PipeLengthFormFlg);

                }
            }
            else
            {
                // Clearing errors and removing the orange highlight keeps stale marks off the
                // drawing once length mode is off.
                gCF_Piping.ErrorPanelCntrol(false);

                _drawP.PlngthMode = false;

                //배관길이 창
                PipeLengthFormControl(false);

                if (gi_UnitKind > 0)
                {
                    Pen _pen = new Pen(Color.Blue, 3);
                    drow_ErrPipe(_pen);
                    gi_UnitKind = 0;
                }

                // Skipped during the forced uncheck so the stored run and related values survive a
                // reload.
                if (!gb_forced_checkBox3)
                    set_realActPLength(0);

                Utils._dtRowOutdoor["PipeInFlg"] = 0;
                if (_rowOtdrSalesSeries != null)
                    _rowOtdrSalesSeries["PipeInFlg"] = 0;
                setStatusOfOutdoorInfo(0);

                if (!gb_forced_checkBox3)
                    PipeLengthChange();
            }

            // From here on, turning the box on opens the form.
            g_PipeLengthFormFlg = true;
            pictureBox1.Refresh();
        }

        /// <summary>
        /// 배관길이입력 Form 컨트롤
        /// </summary>
        /// <param name="pb_Flg"></param>
        private void PipeLengthFormControl(bool pb_Flg)
        {
            // FormStatus records whether the form is open; the form is positioned next to this one
            // before being shown.
            _PLfrm.FormStatus = pb_Flg;
            if (pb_Flg)
            {
                ThisTopLeft();
                _PLfrm.init_others(13);     // 배관길이 단위 관련
                _PLfrm.Show();
                _PLfrm.Focus();
            }
            else
            {
                _PLfrm.Hide();
            }
        }

        /// <summary>
        /// Form_Load등에서 폼이 보이지 않는 부모의 경우 Form_Load 부터는 부모의 위치를 계속해서 가져온다, 
        /// 부모폼이 이동할때에도 이벤트 발생
        /// Handle 생성 시점 이전에 바타 속성을 잡아줌
        /// </summary>
        private void ThisTopLeft()
        {
            // Passes this form's screen position to the length form so it opens relative to it.
            CommonModule _Cmmn = new CommonModule();
            _PLfrm.ParentsTopLeft = _Cmmn.getDisplayLeftTop(this);
        }

        /// <summary>
        /// 이미지를 원시크기로 좌상단에 그린다
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the engine's bitmap at its own size on top of the picture box background.
            if (_bmp != null)
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
        }


        /// <summary>
        /// toolstrip_1 버튼 클릭
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            // Combine, header and release redraw and count as edits only when the engine reports
            // success; up and down always redraw. Any edit reruns the check when length mode is
            // on.
            bool _bRcl = false;

            ToolStripButton _Tsbtn = (ToolStripButton)sender;
            if (_Tsbtn.Name == "tsBtn_Combine")		    // 합체
            {
                if (_drawP.Engine_Combine())
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    _bRcl = true;
                }
            }
            else if (_Tsbtn.Name == "tsBtn_Header")		    // 헤더
            {
                if (_drawP.Engine_Header())
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    _bRcl = true;
                }
            }
            else if (_Tsbtn.Name == "tsBtn_Release")	    // header Magic Disconnect
            {
                if (_drawP.Engine_Release())
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    _bRcl = true;
                }
            }
            else if (_Tsbtn.Name == "tsBtn_Up")			    // 위로
            {
                _drawP.changeOrder(-1);
                DrawPipingForm();
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                _bRcl = true;
            }
            else if (_Tsbtn.Name == "tsBtn_Dpwn")		    // 아래로
            {
                _drawP.changeOrder(1);
                DrawPipingForm();
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                _bRcl = true;
            }
            else if (_Tsbtn.Name == "tsBtn_Qstn")		    // 도움
            {
                Information_Form iForm = new NewVRF.Forms.Information_Form(this.DisplayNo);
                iForm.Owner = this;
                iForm.ShowDialog(this);
                iForm.Dispose();
            }

            // Both operands are plain bools, so & gives the same result as && here.
            if (checkBox3.Checked & _bRcl)
            {
                gb_PLngthChange = true;          //조건이 변경되어서 계산을 다시 해야함
                PipeLengthCheckStream();
            }
        }

        /// <summary>
        /// toolstrip_2 버튼 클릭
        /// </summary>
        private void tsBtn2_Click(object sender, EventArgs e)
        {
            bool _bRcl = false;

            // Every button of this toolbar marks the layout modified, even if nothing changes.
            _ModifyFlg = true;

            ToolStripButton _Tsbtn = (ToolStripButton)sender;
            if (_Tsbtn.Name == "tsBtn_Undo")               // 되돌리기
            {
                Do_Undo(-1);
                _bRcl = true;
            }
            else if (_Tsbtn.Name == "tsBtn_Do")			   // 다시실행
            {
                Do_Undo(1);
                _bRcl = true;
            }
            else if (_Tsbtn.Name == "tsBtn_Reset")          // 초기화
            {
                Reset_Narabi();
                _bRcl = true;
            }

            if (checkBox3.Checked & _bRcl)
            {
                gb_PLngthChange = true;          //조건이 변경되어서 계산을 다시 해야함
                PipeLengthCheckStream();
            }
        }

        // Undo 또는 Do
        private void Do_Undo(int pi_Kind)
        {
            // The pointer moves before changeViewOrder applies it; its range is kept by the button
            // enablement in tsBtn_DoUndo_Control.
            _drawP.HistPointer += pi_Kind;
            _drawP.changeViewOrder();
            DrawPipingForm();
        }

        // 초기화 버튼 클릭
        private void Reset_Narabi()
        {
            // Restores the connect order saved when the unit was loaded, deletes the unit's
            // current connect rows and rebuilds the units from the emptied connection data.
            if (gdt_Indoor == null) return;

            foreach (System.Data.DataRow _row in this.gdt_Indoor.Rows)
            {
                DataRow _drIndr = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { _row["INDR_Index"].ToString(), Utils._Series });
                _drIndr["CnectOrder"] = STC_GLB.Cnvrt_int(0, _row["CnectOrder"].ToString());
            }

            // 실내기 컨넥트 삭제(restore)
            if (g_dtViwConnect.Count > 0)
            {
                // Deleting from the end keeps the remaining view indexes valid while rows leave
                // the view.
                for (int i = g_dtViwConnect.Count - 1; i >= 0; i--)
                    g_dtViwConnect.Delete(i);
            }

            if (g_SelectItem != null)
            {
                make_IndoorPipeUnit(g_SelectItem.ItemKey);
                DrawPipingForm();
            }
        }

        /// <summary>
        /// DataTable(dtOutDoorConnect)에 IndoorPipeUnit.Class DataSource로 바인딩 되어있는 DataView의 정보를 입력해준다.
        /// </summary>
        public void MakeConnectInfo()
        {
            // Rewrites the connect rows of the current outdoor unit from the indoor controls, but
            // only after an edit.
            if (!_ModifyFlg)
                return;

            if (g_dtViwIndr == null) return;

            // DataTable(dtOutDoorConnect)
            //1. 해당 옥외기의 기존 정보 삭제
            foreach (DataRow deletRow in Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + g_Outdr_Index.ToString()))
            {
                deletRow.Delete();
            }

            //2. 해당 옥외기의 새로운 정보 입력
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // IndoorPipeUnit.Class Dan 갯수만큼(D/BOX 수만큼, 실내기 COULD COUNT 수)
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                    System.Data.DataRow dRow = Utils._dstOutdoor.Tables[1].NewRow();

                    dRow["Outdr_Index"] = g_Outdr_Index;
                    dRow["Series"] = Utils._Series;
                    dRow["CnectOrder"] = g_IndrUnit[i].index + 1;
                    dRow["Dan"] = j;
                    dRow["DanInfo"] = g_IndrUnit[i].DanGrNo[j];

                    if (g_IndrUnit[i].CurrentDan == j)
                        dRow["HdrInfo"] = g_IndrUnit[i].HdrInfo;
                    else
                        dRow["HdrInfo"] = 0;

                    dRow["SPInfo"] = g_IndrUnit[i].SPInfo[j];
                    dRow["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[i].TtlModelCD[j].Hol;
                    dRow["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[j].Ver;

                    Utils._dstOutdoor.Tables[1].Rows.Add(dRow);
                }
            }
        }

        /// <summary>
        /// 그냥 닫기(Form 자체 close/dispose되지 않음) - 다른곳 실행하지 않았을때 autocad에서 command창으로 전송
        /// </summary>
        private void Piping_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the length form along with this one when it is open.
            if (_PLfrm.FormStatus)
            {
                _PLfrm.Close();
            }
        }

        /// <summary>
        /// 확인버튼을 누르고 나갈때 필요한것을 마무리하는 곳
        /// </summary>
        public void FormClosingProsess()
        {
            // Saves the list's protect flags and the layout edits when the form is confirmed.
            CommonModule _Cmnn = new CommonModule();
            _Cmnn.OutdoorProtectFlag(evviren_ListView1);
            MakeConnectInfo();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }
        private void indrUnit_sizeChange()
        {
            // Small and horizontal map to modes 0 (neither), 1 (horizontal), 2 (small) and 3
            // (both).
            if (checkBox1.Checked)          // 작게
            {
                if (checkBox2.Checked)            // 수평
                    g_DrawMode = 3;
                else
                    g_DrawMode = 2;
            }
            else
            {
                if (checkBox2.Checked)          // 수평
                    g_DrawMode = 1;
                else
                    g_DrawMode = 0;
            }
            // Controls are rebuilt and redrawn only when the picture belongs to the selected
            // outdoor unit; the check reruns only in standard mode.
            if (g_PbxOutdr_Index == g_Outdr_Index)      // 현재 선택한 실외기와 picturbox 안에 실외기 같띠키
            {
                ConvertIndoorUnit();
                DrawPipingForm();
                if (checkBox3.Checked && g_DrawMode == 0)
                {
                    gb_PLngthChange = true;          //조건이 변경되어서 계산을 다시 해야함
                    PipeLengthCheckStream();
                }
            }
            // Reselects the outdoor unit so the list keeps the current selection.
            evviren_ListView1.selectItem = g_SelectItem.Index;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Swallows the MouseUp that follows a double-click.
            if (wb_Dblclick)
            {
                wb_Dblclick = false;
                return;
            }

            if (_PLfrm.FormStatus == false)
                return;

            if (checkBox3.Checked)
            {
                //pictureBox1 좌표계산(옥외기, 연결선, 라벨) 또한 실내기 마우스 이벤트 중복되지 않아야 함
                int _nIdx = 0;
                int _nDan = 0;
                // A result of 0 or more is a hit; the entry form's text becomes the length of that
                // segment, and both flags mark the data for saving and rechecking.
                int _nRVal = CalcClickArea(e, out _nIdx, out _nDan);
                if (_nRVal >= 0)
                {
                    _drawP.Set_PipeLength(_nRVal, _nIdx, _nDan, _PLfrm.txt_Length);
                    gb_Plengthchange = true;
                    pictureBox1.Refresh();
                    gb_PLngthChange = true;
                }
            }
        }
        private int CalcClickArea(MouseEventArgs e, out int pi_Idx, out int pi_dan)
        {
            // Maps a click to a segment in standard mode only: 0 for an outdoor segment, 1 for an
            // indoor one, -1 for no hit or any other mode.
            pi_Idx = 0;
            pi_dan = 0;
            int _nRtn = -1;     //0 : outDoor, 1 : 수평라인 2. 수직라인

            int nBiasX = _drawP.BiasX;
            int nBiasY = _drawP.BiasY;
            int nPWidth = _drawP.Pwidth;
            int nPHeight = _drawP.PHeight;

            int nOutBias = _drawP.OutDrBiasY;   // 실외기간 배관의 Y 편차
            int nOutBox = _drawP.OutdrWidth;   // 박스 사이즈
            int nOutBtPh = _drawP.OutrBitwn;   // 옥외기 간 게햑
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") //자동생산중단이면 체크필요없음
                return _nRtn;

            int _nMaxdan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);	// 가장높이 nDan

            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))		// 헤더가 있으면 높이 + 1
                _nMaxdan++;

            if (g_DrawMode == 0)		// 표준 모드 일대만 클릭시 배관길이 계산
            {
                //옥외기간 배관(0, 1번까지 하자)
                if (e.X < nBiasX - nPWidth)
                {
                    _nRtn = 0;

                    if (e.Y <= nOutBias + nOutBox)
                    {
                        pi_Idx = 1;
                        pi_dan = 0;
                    }
                    else if (nOutBias + nOutBox < e.Y && e.Y < nOutBias + nOutBox + nOutBtPh - nOutBox)
                    {
                        pi_Idx = 2;
                        pi_dan = 1;
                    }
                    else if (nOutBias + nOutBox + nOutBtPh - nOutBox < e.Y && e.Y <= nOutBias + nOutBox + nOutBtPh)
                    {
                        pi_Idx = 2;
                        pi_dan = 0;
                    }
                    else if (nOutBias + nOutBox + nOutBtPh < e.Y && e.Y <= nOutBias + nOutBox + nOutBtPh * 2)
                    {
                        pi_Idx = 3;
                        pi_dan = 0;
                    }
                    else
                    {
                        pi_Idx = -1;
                        pi_dan = -1;
                        _nRtn = -1;
                    }
                }
                else// 실내기간 배관
                {
                    _nRtn = 1;

                    if (e.X <= nBiasX)
                    {
                        pi_dan = 0;
                    }
                    else
                    {
                        // Dan is the column right of BiasX, for example BiasX 100, Pwidth 60 and X
                        // 170 give ceiling(70 / 60) = 2; clicks at or left of BiasX are dan 0.
                        pi_dan = (int)Math.Ceiling((double)(e.X - nBiasX) / nPWidth);
                    }

                    // Columns deeper than the drawn depth plus one are not a segment.
                    if (_nMaxdan + 1 < pi_dan)
                    {
                        pi_dan = -1;
                        _nRtn = -1;
                    }

                    // Row i covers the band ending on its own pipe line, for example BiasY 40,
                    // PHeight 30 and Y 55 give ceiling(45 / 30) - 1 = 1.
                    pi_Idx = (int)Math.Ceiling((e.Y - ((double)nBiasY - (double)nPHeight)) / nPHeight);
                    pi_Idx = pi_Idx - 1;

                    if (pi_Idx < 0 || pi_Idx >= g_dtViwIndr.Count)
                    {
                        pi_Idx = -1;
                        _nRtn = -1;
                    }
                }
            }

            return _nRtn;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            //팝업이 열려 있지 않은 상태
            if (checkBox3.Checked && !_PLfrm.FormStatus) 
            {
                // Opens the form from a double-click when length mode is on and the form is
                // closed, forcing standard mode first.
                wb_Dblclick = true;
                checkBox1.Checked = false;
                checkBox2.Checked = false;
                PipeLengthFormControl(true);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the length form after forcing standard mode, which click entry requires.
            checkBox1.Checked = false;
            checkBox2.Checked = false;
            PipeLengthFormControl(true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Only a Yes answer in the confirmation dialog discards the entered lengths.
            if (Utils.ShowYesDialog(MessageType.ResetPipeLength) == System.Windows.Forms.DialogResult.Yes)
            {
                Rest_PipeLength();
            }
        }

        // 배관길이 자동계산, otdrPipeLength_imp OutdoorPPLength, inrPipeLength_imp IndoorPPLength 삭제
        private void Rest_PipeLength()
        {
            // Deletes all stored lengths of this outdoor unit, clears the stored run, reloads the
            // units from the emptied views, redraws and rechecks.
            if (g_dtViwIndrPP.Count > 0)
            {
                for (int i = g_dtViwIndrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwIndrPP.Delete(i);
                }
            }

            if (g_dtViwOutdrPP.Count > 0)
            {
                for (int i = g_dtViwOutdrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwOutdrPP.Delete(i);
                }
            }

            set_realActPLength(0d);

            // 실내기, 실외기 배분
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);
            }

            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);

            DrawPipingForm();

            gb_PLngthChange = true;          // 조건이 변경되어서 계산을 다시 해야함
            PipeLengthCheckStream();
        }

        // 배관길이 에러 그리드 표시
        private int disp_PPErrorGrid()
        {
            // Reads back the rows the last check stored; with rows the grid is filled and the
            // panel hidden then shown again, without rows it is hidden and any highlight removed.
            gdt_PPError = STC_GLB.mgo_Dba.get_PipeLengthError();
            int _nRows = gdt_PPError.Rows.Count;
            if (_nRows > 0)
            {
                gCF_Piping.Set_PPErrorGrid(gdt_PPError, g_IndrUnit, null);
                dg_Error.DataSource = gdt_PPError;
                gCF_Piping.ErrorPanelCntrol(false);
                gCF_Piping.ErrorPanelCntrol(true);
                return _nRows;
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
                if (gi_UnitKind > 0)
                {
                    Pen _pen = new Pen(Color.Blue, 3);
                    drow_ErrPipe(_pen);
                    gi_UnitKind = 0;
                }
            }
            return _nRows;
        }

        /// <summary>
        /// 에러그리드에 셀선택시 해당위치에 에러호칭 메시지창
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_Error_SelectionChanged(object sender, EventArgs e)
        {
            // No highlight while horizontal layout is on.
            if (checkBox2.Checked)          // 수평배치시키므로 강제종료
                return;
            
            // 이전에 선택한것 원위치
            if (gi_UnitKind > 0)
            {
                Pen _pen = new Pen(Color.Blue, 3);
                drow_ErrPipe(_pen);
                gi_UnitKind = 0;
            }

            if (dg_Error.SelectedRows.Count > 0)
            {
                gi_UnitKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitKind"].Value.ToString());
                gi_UnitIndex = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitIndex"].Value.ToString());
                gi_ErrKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["ErrKind"].Value.ToString());

                // A negative unit index has no pipe to highlight.
                if (gi_UnitIndex < 0)
                    return;

                Pen _pen = new Pen(Color.Orange, 3);
                drow_ErrPipe(_pen);
            }
        }

        /// <summary>
        /// with(Pen p_pen), 그리드뷰 선택시 해당 배관 색상변경, gi_UnitKind, gi_UnitIndex
        /// </summary>
        /// <param name="p_pen"></param>
        private void drow_ErrPipe(Pen p_pen)
        {
            // Repaints the pipe named by the selected error row with the given pen, orange to mark
            // and blue to restore, using the outdoor position value.
            int _ntotpos = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());

            //배관 그리기
            if (gi_UnitKind == 2)       // 실외기
            {
                // Kind 5 spans several outdoor segments: index 1 redraws segment 0, index 2 two
                // segments, other indexes three.
                if (gi_ErrKind == 5)    // 트랩입력시
                {
                    if (gi_UnitIndex == 1)
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, _ntotpos);
                    }
                    else if (gi_UnitIndex == 2)
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, -1, _ntotpos);
                        _drawP.Draw_EachOutdoorPiping(p_pen, 1, _ntotpos);
                    }
                    else
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, -1, _ntotpos);
                        _drawP.Draw_EachOutdoorPiping(p_pen, -2, _ntotpos);
                        _drawP.Draw_EachOutdoorPiping(p_pen, -3, _ntotpos);
                    }
                }
                else
                    _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, _ntotpos);
            }
            else
            {
                _drawP.Draw_EachIndoorPiping(p_pen, gi_UnitIndex, true, false);
                // Kinds 3 and 8 also include the outdoor piping in their sums, so outdoor segment
                // 0 is painted with the indoor branch.
                if (gi_ErrKind == 3 || gi_ErrKind == 8) // 거리차이로 배관입력시
                    _drawP.Draw_EachOutdoorPiping(p_pen, 0, _ntotpos);
            }
            pictureBox1.Refresh();
        }

        private void DebugPrint()
        {
            // Writes each indoor unit's DanGrNo values to the console, one line per unit.
            int _ncount = g_dtViwIndr.Count;
            int _nMaxCount = 0;
            
            for (int i = 0; i < _ncount; i++)
            {
                _nMaxCount = g_IndrUnit[i].DanGrNo.Count;
                for (int j = 0; j < _nMaxCount; j++)
                {
                    Console.Write("{0}, ", g_IndrUnit[i].DanGrNo[j]);
                }
                Console.WriteLine();
            }
        }

        private void set_realActPLength(double pd_MxLngth)
        {
            // Writes the longest computed run to the shared outdoor row and the outdoor dataset,
            // then pushes it to the drawing engine.
            CommonModule _Cmmn = new CommonModule();
            Utils._dtRowOutdoor["realActPLength"] = pd_MxLngth;
            _Cmmn.set_realActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(), pd_MxLngth);
            gCF_Piping.set_drawP_ActPLength(_drawP);       // 배관그림 클래스 전송
        }
        
        /// <summary>
        /// 장당 냉매, 실내기, 실외기 선택시 선택한 옥외기 변경사항 반영 
        /// </summary>
        private void PipeLengthChange()
        {
            // Runs only after a check that found no errors; it may reload the whole selection and
            // refreshes the measured-length display.
            if (gdt_PPError == null)
                return;

            if (gdt_PPError.Rows.Count == 0)
            {
                CommonModule _Common = new CommonModule();
                // When the pipe-size setting for this outdoor type has changed, sizes are
                // recomputed and the selection handler reloads the unit from scratch.
                if (STC_GLB.mgo_Dba.Ischange_PipeDiaSize_B(Utils._Series, STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString())))
                {
                    _Common.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), 0d);
                    evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
                }

                if (checkBox3.Checked)
                {
                    // When the helper reports the measured length changed, the label turns blue,
                    // the message clears and gs_ActPLength takes the new value.
                    if (gCF_Piping.ActualPipeLengthModified(1, Utils._dtRowOutdoor))
                    {
                        lbl_ActPLengthAct.ForeColor = Color.Blue;
                        set_stsMessage = "";
                        gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
                    }
                }

            }
        }

        //실내기 높이차 실측 체크
        private bool Check_HighLow_Lngest(double pd_OutrPP)
        {
            // For outdoor position values other than 1, stores a kind-17 row when the outdoor sum
            // plus the longest indoor run is below the height difference; it relies on
            // PipeLengthInput having set a valid longest index.
            bool _bRtn = true;
            if (STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString()) != 1)		//상하배관 일때만?
            {
                double _dLimt = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());

                if (pd_OutrPP + g_IndrPipeLength[gi_MaxPlengthIndrIdx] < _dLimt)
                {
                    STC_GLB.mgo_Dba.Ins_PpLengthErr(17, 1, gi_MaxPlengthIndrIdx, "");
                }
            }
            return _bRtn;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list, result group, length buttons and view options on the left and the
        /// scrolling picture and error grid on the right inside the base panel, and wires their
        /// events.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tsBtn2 = new ToolStrip();
            this.tsBtn_Undo = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.tsBtn_Do = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.tsBtn_Reset = new ToolStripButton();
            this.tsBtn = new ToolStrip();
            this.tsBtn_Combine = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsBtn_Header = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsBtn_Release = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsBtn_Up = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsBtn_Dpwn = new ToolStripButton();
            this.panel3 = new Panel();
            this.evviren_ListView1 = new Evviren_ListView();
            this.groupBox3 = new GroupBox();
            this.lbl_RefrigirantMass = new Label();
            this.lbl_ActPLengthAct = new Label();
            this.lbl_Refrigirant = new Label();
            this.label6 = new Label();
            this.lbl_TtalPLength = new Label();
            this.label5 = new Label();
            this.lbl_ActPLength = new Label();
            this.label4 = new Label();
            this.lbl_HeightDiff = new Label();
            this.label3 = new Label();
            this.groupBox2 = new GroupBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.checkBox3 = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.checkBox2 = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel4 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel5 = new Panel();
            this.dg_Error = new DataGridViewEx();
            this.panel2.SuspendLayout();
            this.tsBtn2.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            // 
            // tsBtn2
            // 
            this.tsBtn2.Dock = DockStyle.None;
            this.tsBtn2.Items.AddRange(new ToolStripItem[] {
            this.tsBtn_Undo,
            this.toolStripSeparator5,
            this.tsBtn_Do,
            this.toolStripSeparator6,
            this.tsBtn_Reset});
            this.tsBtn2.Location = new Point(8, 61);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn2.Size = new Size(93, 25);
            this.tsBtn2.TabIndex = 11;
            // 
            // tsBtn_Undo
            // 
            this.tsBtn_Undo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Undo.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Undo.Name = "tsBtn_Undo";
            this.tsBtn_Undo.Size = new Size(23, 22);
            this.tsBtn_Undo.Text = "Undo";
            this.tsBtn_Undo.ToolTipText = "Add indoor";
            this.tsBtn_Undo.Click += new EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // tsBtn_Do
            // 
            this.tsBtn_Do.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Do.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Do.Name = "tsBtn_Do";
            this.tsBtn_Do.Size = new Size(23, 22);
            this.tsBtn_Do.Text = "Do";
            this.tsBtn_Do.ToolTipText = "Modify Indoor";
            this.tsBtn_Do.Click += new EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // tsBtn_Reset
            // 
            this.tsBtn_Reset.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Reset.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Reset.Name = "tsBtn_Reset";
            this.tsBtn_Reset.Size = new Size(23, 22);
            this.tsBtn_Reset.Text = "Initialize Indoor combine";
            this.tsBtn_Reset.ToolTipText = "Copy Indoor";
            this.tsBtn_Reset.Click += new EventHandler(this.tsBtn2_Click);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = DockStyle.None;
            this.tsBtn.Items.AddRange(new ToolStripItem[] {
            this.tsBtn_Combine,
            this.toolStripSeparator1,
            this.tsBtn_Header,
            this.toolStripSeparator2,
            this.tsBtn_Release,
            this.toolStripSeparator3,
            this.tsBtn_Up,
            this.toolStripSeparator4,
            this.tsBtn_Dpwn});
            this.tsBtn.Location = new Point(295, 61);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new Size(151, 25);
            this.tsBtn.TabIndex = 10;
            // 
            // tsBtn_Combine
            // 
            this.tsBtn_Combine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Combine.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Combine.Name = "tsBtn_Combine";
            this.tsBtn_Combine.Size = new Size(23, 22);
            this.tsBtn_Combine.Text = "Combine";
            this.tsBtn_Combine.ToolTipText = "Add indoor";
            this.tsBtn_Combine.Click += new EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsBtn_Header
            // 
            this.tsBtn_Header.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Header.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Header.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Header.Name = "tsBtn_Header";
            this.tsBtn_Header.Size = new Size(23, 22);
            this.tsBtn_Header.Text = "Add header";
            this.tsBtn_Header.ToolTipText = "Modify Indoor";
            this.tsBtn_Header.Click += new EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsBtn_Release
            // 
            this.tsBtn_Release.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Release.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Release.Name = "tsBtn_Release";
            this.tsBtn_Release.Size = new Size(23, 22);
            this.tsBtn_Release.Text = "Release combine";
            this.tsBtn_Release.ToolTipText = "Copy Indoor";
            this.tsBtn_Release.Click += new EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tsBtn_Up
            // 
            this.tsBtn_Up.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Up.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Up.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Up.Name = "tsBtn_Up";
            this.tsBtn_Up.Size = new Size(23, 22);
            this.tsBtn_Up.Text = "Up indoor order";
            this.tsBtn_Up.ToolTipText = "Delete indoor";
            this.tsBtn_Up.Click += new EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tsBtn_Dpwn
            // 
            this.tsBtn_Dpwn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_Dpwn.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Dpwn.ImageTransparentColor = Color.Magenta;
            this.tsBtn_Dpwn.Name = "tsBtn_Dpwn";
            this.tsBtn_Dpwn.Size = new Size(23, 22);
            this.tsBtn_Dpwn.Text = "Down indoor order";
            this.tsBtn_Dpwn.ToolTipText = "Question";
            this.tsBtn_Dpwn.Click += new EventHandler(this.tsBtn_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.panel3.BackColor = Color.FromArgb(215, 231, 214);
            this.panel3.Controls.Add(this.evviren_ListView1);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Location = new Point(4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(179, 578);
            this.panel3.TabIndex = 1;
            // 
            // evviren_ListView1
            // 
            this.evviren_ListView1.AddcheckBox = false;
            this.evviren_ListView1.DataSourse = null;
            this.evviren_ListView1.ExceptIndoor = 0;
            this.evviren_ListView1.ItemSelectEvent = false;
            this.evviren_ListView1.Location = new Point(1, 3);
            this.evviren_ListView1.MultiSelect = false;
            this.evviren_ListView1.Name = "evviren_ListView1";
            this.evviren_ListView1.Size = new Size(174, 228);
            this.evviren_ListView1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.FromArgb(237, 244, 243);
            this.groupBox3.Controls.Add(this.lbl_RefrigirantMass);
            this.groupBox3.Controls.Add(this.lbl_ActPLengthAct);
            this.groupBox3.Controls.Add(this.lbl_Refrigirant);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lbl_TtalPLength);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lbl_ActPLength);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.lbl_HeightDiff);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new Point(4, 289);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(170, 191);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // lbl_RefrigirantMass
            // 
            this.lbl_RefrigirantMass.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_RefrigirantMass.ForeColor = Color.FromArgb(30, 105, 69);
            this.lbl_RefrigirantMass.Location = new Point(8, 171);
            this.lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
            this.lbl_RefrigirantMass.Size = new Size(130, 16);
            this.lbl_RefrigirantMass.TabIndex = 20;
            this.lbl_RefrigirantMass.Text = "home";
            this.lbl_RefrigirantMass.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl_ActPLengthAct
            // 
            this.lbl_ActPLengthAct.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLengthAct.ForeColor = Color.Blue;
            this.lbl_ActPLengthAct.Location = new Point(30, 80);
            this.lbl_ActPLengthAct.Name = "lbl_ActPLengthAct";
            this.lbl_ActPLengthAct.Size = new Size(108, 16);
            this.lbl_ActPLengthAct.TabIndex = 19;
            this.lbl_ActPLengthAct.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl_Refrigirant
            // 
            this.lbl_Refrigirant.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Refrigirant.ForeColor = Color.FromArgb(30, 105, 69);
            this.lbl_Refrigirant.Location = new Point(9, 156);
            this.lbl_Refrigirant.Name = "lbl_Refrigirant";
            this.lbl_Refrigirant.Size = new Size(130, 16);
            this.lbl_Refrigirant.TabIndex = 18;
            this.lbl_Refrigirant.Text = "home";
            this.lbl_Refrigirant.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(5, 140);
            this.label6.Name = "label6";
            this.label6.Size = new Size(116, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "Actual piping length";
            // 
            // lbl_TtalPLength
            // 
            this.lbl_TtalPLength.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_TtalPLength.ForeColor = Color.FromArgb(30, 105, 69);
            this.lbl_TtalPLength.Location = new Point(29, 126);
            this.lbl_TtalPLength.Name = "lbl_TtalPLength";
            this.lbl_TtalPLength.Size = new Size(108, 16);
            this.lbl_TtalPLength.TabIndex = 16;
            this.lbl_TtalPLength.Text = "home";
            this.lbl_TtalPLength.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(5, 111);
            this.label5.Name = "label5";
            this.label5.Size = new Size(116, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "Actual piping length";
            // 
            // lbl_ActPLength
            // 
            this.lbl_ActPLength.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLength.ForeColor = Color.FromArgb(30, 105, 69);
            this.lbl_ActPLength.Location = new Point(29, 66);
            this.lbl_ActPLength.Name = "lbl_ActPLength";
            this.lbl_ActPLength.Size = new Size(108, 16);
            this.lbl_ActPLength.TabIndex = 14;
            this.lbl_ActPLength.Text = "home";
            this.lbl_ActPLength.TextAlign = ContentAlignment.MiddleRight;
            this.lbl_ActPLength.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(5, 65);
            this.label4.Name = "label4";
            this.label4.Size = new Size(116, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Actual piping length";
            // 
            // lbl_HeightDiff
            // 
            this.lbl_HeightDiff.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lbl_HeightDiff.ForeColor = Color.FromArgb(30, 105, 69);
            this.lbl_HeightDiff.Location = new Point(29, 51);
            this.lbl_HeightDiff.Name = "lbl_HeightDiff";
            this.lbl_HeightDiff.Size = new Size(108, 16);
            this.lbl_HeightDiff.TabIndex = 12;
            this.lbl_HeightDiff.Text = "home";
            this.lbl_HeightDiff.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(161, 43);
            this.label3.TabIndex = 8;
            this.label3.Text = "Height differenc";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.FromArgb(237, 244, 243);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Location = new Point(4, 481);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(170, 92);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(33, 59);
            this.button2.Name = "button2";
            this.button2.Size = new Size(102, 24);
            this.button2.TabIndex = 18;
            this.button2.Text = "button3";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(33, 27);
            this.button1.Name = "button1";
            this.button1.Size = new Size(102, 24);
            this.button1.TabIndex = 17;
            this.button1.Text = "button2";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.Location = new Point(5, 11);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new Size(44, 18);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Text = "ddd";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.FromArgb(237, 244, 243);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(4, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(170, 59);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new Point(79, 35);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(74, 18);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Horizontal";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new Point(79, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(51, 18);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Small";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Ver/Hor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "home";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = Color.FromArgb(215, 231, 214);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new Point(190, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(810, 440);
            this.panel4.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(811, 452);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel5.BackColor = Color.FromArgb(215, 231, 214);
            this.panel5.Controls.Add(this.dg_Error);
            this.panel5.Location = new Point(190, 447);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(811, 133);
            this.panel5.TabIndex = 3;
            // 
            // dg_Error
            // 
            this.dg_Error.AllowUserToAddRows = false;
            this.dg_Error.AllowUserToDeleteRows = false;
            this.dg_Error.AllowUserToResizeColumns = false;
            this.dg_Error.AllowUserToResizeRows = false;
            this.dg_Error.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.LightGray;
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dg_Error.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Error.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Error.Dock = DockStyle.Fill;
            this.dg_Error.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dg_Error.IsSetColor = true;
            this.dg_Error.Location = new Point(0, 0);
            this.dg_Error.Name = "dg_Error";
            this.dg_Error.RowHeadersVisible = false;
            this.dg_Error.RowTemplate.Height = 21;
            this.dg_Error.Size = new Size(811, 133);
            this.dg_Error.TabIndex = 0;
            this.dg_Error.SelectionChanged += new EventHandler(this.dg_Error_SelectionChanged);
            // 
            // J_Piping_Form
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.ClientSize = new Size(1016, 713);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.tsBtn);
            this.Name = "J_Piping_Form";
            this.Load += new EventHandler(this.Piping_Form_Load);
            this.FormClosing += new FormClosingEventHandler(this.Piping_Form_FormClosing);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.tsBtn2, 0);
            this.panel2.ResumeLayout(false);
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
