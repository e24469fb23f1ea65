/*
 * Drives the piping screen for one outdoor system at a time. The list on the left holds the
 * outdoor rows of Utils._dstOutdoor, and selecting one rebuilds the IndoorPipeUnit controls from
 * that outdoor's indoor, connection and pipe-length views, sizes a bitmap, and has DrawPiping
 * paint outdoor, branches and indoor units onto pictureBox1. When checkBox3 is on, clicks on the
 * picture write the length typed in PipeLength_Form into the drawing, and hiding that window runs
 * the check chain: PipeLengthInput sums lengths, CheckPipeLengthError compares them with the
 * outdoor spec limits and records error rows, disp_PPErrorGrid shows those rows, and the outdoor
 * status and list icon follow. State is shared through fields, so make_IndoorPipeUnit and
 * DrawPipingForm must fill g_IndrUnit, g_dtViwIndr, gi_BranchType and gl_IndrInfo before lengths
 * are checked or clicks resolved, and gb_PLngthChange decides whether a check recomputes at all.
 */
using NewVRF;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
using VRF_FM.Resources;

namespace VRF_FM
{
    public partial class FM_Piping_Form : FM_Base_Form
    {
        #region << Member Variable >>
        /// <summary>
        /// Reused across outdoor selections; each selection hands it a new shared row, new views,
        /// new units and new outdoor lengths, and it draws onto _bmp.
        /// </summary>
        private DrawPiping _drawP = new DrawPiping();
        /// <summary>
        /// Created once for the form's lifetime; its FormStatus tells the handlers whether it is
        /// showing, and its txt_Length is the value written into the drawing on each click.
        /// </summary>
        private PipeLength_Form _PLfrm = new PipeLength_Form();
        /// <summary>
        /// Starts as an empty item so handlers that run before any selection see a non-null value;
        /// evviren_ListView1_AfterItemeSelectd replaces it with the chosen list item.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        private int g_Outdr_Index;
        /// <summary>
        /// Index of the outdoor whose units are currently built into g_IndrUnit; compared with
        /// g_Outdr_Index before a mode change rebuilds units and before the real actual length is
        /// recorded.
        /// </summary>
        private int g_PbxOutdr_Index;
        /// <summary>
        /// Made with ToTable in make_IndoorPipeUnit; Reset_Narabi copies the CnectOrder values in
        /// it back into the indoor dataset.
        /// </summary>
        private DataTable gdt_Indoor;           // 개별 Edit 시에 Restore 하기 위한 변수
        private DataTable gdt_Connect;           // 개별 Edit 시에 Restore 하기 위한 변수
        /// <summary>
        /// Indoor rows of the selected outdoor; their order is the connection order and lines up
        /// index for index with g_IndrUnit, g_IndrPPList and g_IndrPipeLength.
        /// </summary>
        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private DataView g_dtViwIndrPP;     // Piping Length 정보용 DataView
        private DataView g_dtViwOutdrPP;    // Piping Length 정보용 DataView
        /// <summary>
        /// Passed to PipeLengthFormControl when checkBox3 becomes checked: true opens the length
        /// window, false keeps it hidden; checkBox3_CheckedChanged sets it back to true at the end
        /// of every call.
        /// </summary>
        private bool g_PipeLengthFormFlg;
        /// <summary>
        /// One entry per indoor row, CrntPP + MainPP, refilled by each PipeLengthInput call.
        /// </summary>
        private List<double> g_IndrPipeLength = new List<double>();
        /// <summary>
        /// Entry 0 is the first indoor unit's first C length; for a 2-outdoor combination two
        /// outdoor lengths follow and for a 3-outdoor combination four, so the list has 1, 3 or 5
        /// entries.
        /// </summary>
        private List<double> g_OutdrPipeLength = new List<double>();
        private List<_PPLength> g_IndrPPList = new List<_PPLength>();

        private int g_DrawMode;     // Default(0),Small(1), Horizon(2), Small + Horizon(3)
        /// <summary>
        /// One control per indoor row, parented to pictureBox1; disposed and recreated whenever the
        /// outdoor or the draw mode changes.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;
        /// <summary>
        /// Off-screen picture that _drawP draws on; pictureBox1_Paint copies it on top of the box's
        /// own image.
        /// </summary>
        private Bitmap _bmp;
        /// <summary>
        /// Total length in standard units from PipeLengthInput: each unit's D length, each drawn C
        /// segment, then the outdoor connecting lengths.
        /// </summary>
        private Double gd_TtlPPLength;     
        /// <summary>
        /// Stays -1 when no unit has a positive length; dispTotalPipeLength skips the actual-length
        /// comparison in that case.
        /// </summary>
        private int gi_MaxPlengthIndrIdx;
        private double gd_TotalRefg;
        /// <summary>
        /// Check value from get_RefrgCheckVal; when it is not above zero the refrigerant limit
        /// check is skipped and label7 is hidden.
        /// </summary>
        private double dg_CheckRefgBase;
        private double dg_CheckRefg;            // Check Refg(-)
        private double gd_fuctRefg;             // fuction Refg(+)
        /// <summary>
        /// Latest rows from get_PipeLengthError; PipeLengthChange acts only when this exists and
        /// has no rows.
        /// </summary>
        private DataTable gdt_PPError;
        /// <summary>
        /// Saved actual length and height difference copied from the outdoor row, metric and _ft
        /// variants; a Length preference of 0 picks the metric pair for display.
        /// </summary>
        private string gs_ActPLength = "";
        private string gs_HeightDiff = "";
        private string gs_ActPLength_ft = "";
        private string gs_HeightDiff_ft = "";
        /// <summary>
        /// Unit kind, unit index and error kind of the selected error-grid row; gi_UnitKind above 0
        /// means an orange highlight is on screen and must be redrawn blue before another is drawn.
        /// </summary>
        private int gi_UnitKind;
        private int gi_UnitIndex;
        private int gi_ErrKind;
        /// <summary>
        /// Set by Calc_Actual_Pipe_Length to the length that goes with the smaller of the two
        /// coefficients.
        /// </summary>
        private double gd_ActualPPlength;
        /// <summary>
        /// True only while SetOutdoorInfo2_dtRowOutdoor unchecks checkBox3 itself, so the unchecked
        /// branch of its handler does not reset realActPLength.
        /// </summary>
        private bool gb_forced_checkBox3;
        /// <summary>
        /// Filled by Make_FMConectInfo2BranchInfo on every draw; entries 0 to 2 pair with
        /// gl_IndrInfo slots 0 to 2, where a slot index of 0 is empty and n &gt; 0 refers to indoor
        /// row n - 1.
        /// </summary>
        private int[] gi_BranchType;
        private List<_IndrInfo[]> gl_IndrInfo;
        /// <summary>
        /// Dirty flag for CheckPipeLengthError: while false the check returns true at once and
        /// leaves the previous error table in place; selection, edits and clicks set it, and every
        /// full check clears it.
        /// </summary>
        private bool gb_PLngthChange = true;
        /// <summary>
        /// Sum of _drawP.MainPPLength read after drawing each indoor unit; the Lmt_PipeLength_cde
        /// check compares it.
        /// </summary>
        private double g_SumMMPLength;
        /// <summary>
        /// Set when a click writes a length into the drawing; while it and checkBox3 are set,
        /// MakePipeLengthInfo stores the lengths before the flag is cleared.
        /// </summary>
        private bool gb_Plengthchange;
        /// <summary>
        /// When true, a discontinued status (2) no longer stops CheckPipeLengthError or
        /// FM_CalcClickArea; set by PipeLengthChange for a discontinued outdoor and cleared by
        /// make_IndoorPipeUnit.
        /// </summary>
        private bool gb_IgnorStatus;
        /// <summary>
        /// List position to select once the form loads; setOutdoor2ListView sets it to the row of
        /// the current outdoor.
        /// </summary>
        private int gi_iniSelectItem = -1;
        /// <summary>
        /// Set by a double click that opens the length window; WinForms raises the second MouseUp
        /// after DoubleClick, and this flag makes pictureBox1_MouseUp swallow it instead of writing
        /// a length.
        /// </summary>
        private bool wb_Dblclick;

        /// <summary>
        /// Receives the list, error grid and panels in init_Control and does length bookkeeping,
        /// refrigerant sums and error-grid display for this form.
        /// </summary>
        private CF_Piping gCF_Piping = new CF_Piping();
        #endregion

        #region << Initialize >>
        public FM_Piping_Form()
        {
            // Set before InitializeComponent so the designer sizes are scaled by DPI.
            this.AutoScaleMode = AutoScaleMode.Dpi;

            // Series is given to the drawer before anything draws; init_Control then runs after
            // InitializeComponent because it sets images and events on designer-made controls.
            _drawP.Series = Utils._Series;
            gi_iniSelectItem = -1;

            _ModifyFlg = false;
            g_PipeLengthFormFlg = false;
            InitializeComponent();
            tsBtn.Renderer = new CustomRenderer();
            tsBtn2.Renderer = new CustomRenderer();

            // Also passed to Information_Form from tsBtn_Click.
            DisplayNo = 3;
            init_Control();

            // Hiding these leaves checkBox2 as the only draw-mode box and tsBtn2 as the only
            // reachable toolbar.
            label1.Visible = false;
            checkBox1.Visible = false;
            tsBtn.Visible = false;
        }
        private void init_Control()
        {
            // Images and tooltips must be set before the helper gets the grid and panels and
            // init_DGidView runs on them.
            MenuStrip_Image();

            this.button1.BackgroundImage = ResourceGifFM.btn_ok;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.BackgroundImage = ResourceGifFM.btn_cancel;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            // Error grid
            gCF_Piping.Evviren_ListView = evviren_ListView1;
            gCF_Piping.Dg_Error = dg_Error;
            gCF_Piping.Panel4 = panel4;
            gCF_Piping.Panel5 = panel5;
            // Single selection with selection events on, so AfterItemeSelectd fires for exactly
            // one outdoor at a time.
            evviren_ListView1.DropAvailable = false;
            evviren_ListView1.ItemSelectEvent = true;
            evviren_ListView1.MultiSelect = false;
            gCF_Piping.init_DGidView();
            gCF_Piping.ErrorPanelCntrol(false);
            evviren_ListView1.ListViewItemChecked += new ItemCheckedEventHandler(evviren_ListView1_ListViewItemChecked);
            evviren_ListView1.AfterItemeSelectd += new AfterItemSelectHandler(evviren_ListView1_AfterItemeSelectd);
            // Hiding the length window is what starts the check chain in _PLfrm_AfterFormHide.
            _PLfrm.AfterFormHide += new AfterFormHideEventHandler(_PLfrm_AfterFormHide);            
            Prefarence_Changed += new NewVRF.Forms.PrefarenceEventHandler(Piping_Form_Prefarence_Changed);
        }

        /// <summary>
        /// After a unit change, pending clicked lengths are first stored through MakePipeLengthInfo
        /// with the unit-change flag, then each unit's length strings are reread, totals and
        /// refrigerant recomputed and labels refreshed. Drawing follows in every case so model
        /// names follow the new preference; the error grid is rebuilt and the selected error
        /// redrawn only when it is showing.
        /// </summary>
        void Piping_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                if (gb_Plengthchange)
                {
                    // 단위가 바뀌면 파이프 길이를 표준단위로 변경해서 관리한다 
                    gCF_Piping.MakePipeLengthInfo(Utils._LngthUnitChange, _drawP.OutdrPLength, g_dtViwIndr, g_IndrUnit);
                    gb_Plengthchange = false;
                }

                ChangePPLengthUnit();
                PipeLengthInput();
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
                dispTotalPipeLength();
            }
            gCF_Piping.Change_IndoorUnit_ModelName(g_IndrUnit);
            // proc chage inddorunit for unittype
            DrawPipingForm(false);
            if (checkBox3.Checked && panel5.Visible)
            {
                disp_PPErrorGrid();
                // Called directly so the highlight of the still-selected error row is drawn on the
                // new bitmap; the handler does not read its arguments.
                dg_Error_SelectionChanged(dg_Error, null);
            }
        }

        private void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Reacts only when the item whose check changed is the outdoor now shown; a selected
            // item with an empty key never matches.
            if (g_SelectItem == null)
                return;

            ListViewItemEx changeItem = (ListViewItemEx)(e.Item);
            if (g_SelectItem.ItemKey != "" && g_SelectItem.ItemKey == changeItem.ItemKey)
            {
                PipingFormObjectEnable();
            }
        }
        /// <summary>
        /// A checked list item locks checkBox3, both toolbars and both buttons; unchecking
        /// re-enables them except tsBtn, which keeps its state. With no indoor units, checkBox3 and
        /// the item check are forced off and checkBox3 is disabled whatever the item state.
        /// </summary>
        private void PipingFormObjectEnable()
        {
            if (g_SelectItem.Checked)
            {
                checkBox3.Enabled   = false;
                tsBtn.Enabled       = false;
                tsBtn2.Enabled      = false;
                button1.Enabled     = false;
                button2.Enabled     = false;
            }
            else
            {                
                checkBox3.Enabled   = true;
                tsBtn2.Enabled      = true;
                button1.Enabled     = true;
                button2.Enabled     = true;
            }

            if (g_IndrUnit == null || g_IndrUnit.Length == 0)
            {
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
            }
        }

        /// <summary>
        /// Stores clicked lengths only while lengths are being edited, clears the pending flag
        /// either way, then runs the checks and the actual-length status update in that order.
        /// </summary>
        void _PLfrm_AfterFormHide(object sender, EventArgs e)
        {
            if (checkBox3.Checked && gb_Plengthchange)
            {
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
            }
            gb_Plengthchange = false;
            PipeLengthCheckStream();
            PipeLengthChange();
        }
        private void PipeLengthCheckStream()
        {
            // CheckPipeLengthError writes the error table that disp_PPErrorGrid reads next, so the
            // two calls must stay in this order.
            CheckPipeLengthError();     // check해야 Pipe Length Error가 발생해도 속도가 빨라짐
            // Any error row marks the outdoor as status 3; no rows moves it back to 0, which
            // setStatusOfOutdoorInfo applies only when the stored status was 3.
            if (disp_PPErrorGrid() > 0)
            {
                setStatusOfOutdoorInfo(3);
            }
            else
            {
                setStatusOfOutdoorInfo(0);
            }

            dispTotalPipeLength();
        }
        #endregion

        #region << 정상적인 Status : 0, 계산 Status : 3, Discontinued : 2 >>
        /// <summary>
        /// Only two transitions happen: to 3 unless the stored status is 2, and from 3 back to 0;
        /// other inputs change nothing. When returning to 0, an outdoor found in the
        /// sales-discontinued list (-1) gets list icon 4 while its stored status stays 0. Example:
        /// stored 3, input 0 writes 0, sets icon 0, then icon 4 if discontinued.
        /// </summary>
        private void setStatusOfOutdoorInfo(int pi_Status)
        {
            CommonModule cm = new CommonModule();
            DataView ldv = cm.MakeDtView_Outdoor(g_Outdr_Index.ToString());
            if (ldv.Count > 0)
            {
                // Writes go to ldv[0], the DataView row over the shared outdoor table, so the
                // stored status changes along with the icon.
                int liStatus = STC_GLB.Cnvrt_int(0, ldv[0]["Outdr_Status"].ToString());
                if (pi_Status == 3)
                {
                    if (liStatus != 2)      // discontinued
                    {
                        ldv[0]["Outdr_Status"] = pi_Status;
                        changeWorning2ListView(pi_Status);
                    }
                }
                else if (pi_Status == 0)
                {
                    if (liStatus == 3)
                    {
                        ldv[0]["Outdr_Status"] = pi_Status;
                        changeWorning2ListView(pi_Status);
                        if( cm.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString()) == -1)
                        {
                            changeWorning2ListView(4);
                        };
                    }
                }
            }
        }
        /// <summary>
        /// The tag holds the protection flag in its first character and the status after it; only
        /// the status part is replaced. Example: tag "13" with status 0 becomes "10". The tag must
        /// be non-null and at least one character long.
        /// </summary>
        private void changeWorning2ListView(int pi_Status)
        {
            // change tag Data
            string ls_Protected = g_SelectItem.Tag.ToString();      // 보호 여부는 유지한다. 
            g_SelectItem.Tag = ls_Protected.Substring(0, 1) + pi_Status.ToString();
            evviren_ListView1.ModifyListviewItem(g_SelectItem.Index, g_SelectItem);
        }
        #endregion
        /// <summary>
        /// The same per-unit pass that opens PipeLengthInput, without validation or totals: each
        /// unit's length is CrntPP + MainPP, and the largest positive one sets
        /// gi_MaxPlengthIndrIdx, ties keeping the first. Example: lengths 5, 8, 8 give index 1.
        /// </summary>
        private void Calc_EachIndoorPipeLength()
        {
            Double ld_PLength = 0;
            gi_MaxPlengthIndrIdx = -1;
            UnitConversion uc = new UnitConversion();

            g_IndrPipeLength.Clear();
            g_IndrPPList.Clear();
            Pen p_pen;
            p_pen = new Pen(Color.Blue, 3);
            
            for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
            {
                // Drawing with the last flag arguments false, true and 0 is how the per-unit
                // lengths are obtained; the pen is passed but the flags decide what is measured.
                _PPLength strcPPLength =_drawP.Draw_EachIndoorPipingFM(p_pen, idx, false, true, 0);
                g_IndrPPList.Add(strcPPLength);

                Double ld_indrPLength = strcPPLength.CrntPP + strcPPLength.MainPP;
                g_IndrPipeLength.Add(ld_indrPLength);
                if (ld_PLength < ld_indrPLength)
                {
                    ld_PLength = ld_indrPLength;
                    gi_MaxPlengthIndrIdx = idx;
                }
            }
        }
        /// <summary>
        /// Computes the coefficient for kind "H" and kind "C" and keeps the smaller; on a tie "C"
        /// wins because the test is strict. gd_ActualPPlength takes the length that belongs to the
        /// chosen kind.
        /// </summary>
        private double Calc_Actual_Pipe_Length()
        {
            double ld_Coeff1 = 1;
            double ld_PLength1 = 0;
            double ld_Coeff = Calc_ActualPPL_Coeff("H", out ld_PLength1);      // h, c 양쪽을 계산해서 좀 작은거를 찾아낸다 
            double ld_PLength2 = 0;
            double ld_Coeff2 = Calc_ActualPPL_Coeff("C", out ld_PLength2);
            if (ld_Coeff < ld_Coeff2)
            {
                ld_Coeff1 = ld_Coeff;
                gd_ActualPPlength = ld_PLength1;
            }
            else
            {
                ld_Coeff1 = ld_Coeff2;
                gd_ActualPPlength = ld_PLength2;
            }
            return ld_Coeff1;
        }
        /// <summary>
        /// First finds the longest MainPP plus the first outdoor length. Among units that reach
        /// exactly that value, a branch coefficient is looked up by model code and CrntPP, scaled
        /// down by 100, and the smallest kept; starting at 1, looked-up values above 100 never win,
        /// and ties keep the longer CrntPP. Example: 30 + 10 = 40, two units with CrntPP 5 and 7
        /// both at 95, main coefficient 90: result 0.95 × 90 / 100 = 0.855, length 40 + 7 = 47.
        /// </summary>
        private double Calc_ActualPPL_Coeff(string HC_Kind, out double pd_ActPPlength)
        {
            // H, C에 따라 계산해줘야 한다. 
            double ldMultiPP = (g_OutdrPipeLength.Count > 0) ? g_OutdrPipeLength[0] : 0;
            double ld_ActulPP = 0;
            // 최대 길이를 먼저 찾는다.
            foreach (_PPLength ppLthgth in g_IndrPPList)
            {
                if (ld_ActulPP < ppLthgth.MainPP + ldMultiPP)
                    ld_ActulPP = ppLthgth.MainPP + ldMultiPP;
            }

            // 반복해가면서 보정계수가 좀 큰 것으로 찾는다 
            double ld_PPlengthRadio = 0;
            double ld_radCoeff = 1;            
            foreach (_PPLength ppLthgth in g_IndrPPList)
            {
                // Exact equality with the maximum just found; units short of it are not considered
                // for the branch coefficient.
                if (ld_ActulPP == ppLthgth.MainPP + ldMultiPP)
                {
                    double ldCoffStd;
                    double ld_ModelCD = ppLthgth.INDR_ModelCD;
                    STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, ld_ModelCD.ToString(), ppLthgth.CrntPP, out ldCoffStd);
                    ldCoffStd = ldCoffStd / 100;
                    if (ld_radCoeff > ldCoffStd)
                    {
                        ld_radCoeff = ldCoffStd;
                        ld_PPlengthRadio = ppLthgth.CrntPP;
                    }
                    else if (ld_radCoeff == ldCoffStd && ld_PPlengthRadio < ppLthgth.CrntPP)
                    {
                        ld_PPlengthRadio = ppLthgth.CrntPP;
                    }
                    // 배관 길이 보정계수
                }
            }
            // 본배관 길이 보정계수
            double ldMainCoeff = 0;
            // Main coefficient is looked up by the longest length alone, not by the unit that set
            // the branch coefficient.
            STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, ld_ActulPP, out ldMainCoeff);

            pd_ActPPlength = ld_ActulPP + ld_PPlengthRadio;
            return ((ld_radCoeff * ldMainCoeff) / 100);
        }

        /// <summary>
        /// Returns true without work when nothing changed since the last run, or when the outdoor
        /// is discontinued and not ignored. Otherwise it clears the error table and reruns
        /// PipeLengthInput; missing lengths record one error and skip every limit. With lengths
        /// complete, each non-zero spec limit is compared, measured values rounded up against
        /// minimums and down against maximums, then the refrigerant check runs. The dirty flag is
        /// cleared on every full run, even when errors were found.
        /// </summary>
        private bool CheckPipeLengthError()
        {
            if (gb_PLngthChange == false)
            {
                return true;
            }

            FM_BranchInfo FMBrInf = new FM_BranchInfo();
            // li_Units picks which length is compared with Lmt_PipeLength_a: 1 uses the first
            // unit's MainPP, more than 1 uses g_OutdrPipeLength[0], and the abc and cde checks add
            // that outdoor length only when it is above 1.
            int li_Units = FMBrInf.Get_BranchUnitNos(gi_BranchType);

            if (gb_IgnorStatus == false && Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return true;
            }

            set_stsMessage = "";
            bool lb_Ret = true;
            int li_ts = 0;
            double ld_PLength = 0;
            int liCount = 0;
            STC_GLB.mgo_Dba.Delete_T_PpLengthErr();
            li_ts = this.PipeLengthInput();
            // A negative result -n marks outdoor length n as missing and is stored as unit kind 2,
            // index n; a positive result idx + 1 marks indoor row idx as kind 1, index idx.
            // Example: -2 records (1, 2, 2) and 4 records (1, 1, 3).
            if (li_ts != 0)
            {
                lb_Ret = false;
                int li = 0;
                int lk = 0;
                if (li_ts < 0)
                {
                    lk = 2;
                    li = -li_ts;
                }
                else
                {
                    lk = 1;
                    li = li_ts - 1;
                }
                STC_GLB.mgo_Dba.Ins_PpLengthErr(1, lk, li, "");
            }
            else
            {
                UnitConversion uc = new UnitConversion();
                string ls_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                double ld_v;

                // int.Parse throws when the model is not an integer, and the spec table must
                // return at least one row for Rows[0].
                DataTable dt_Detail_Info = STC_GLB.mgo_Dba.Get_OutdoorSpec(int.Parse(ls_Outdr_Model) );
                liCount = 0;
                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_a"].ToString());
                if (ld_v != 0)
                {
                    if (li_Units == 1)
                    {
                        if (g_IndrPPList.Count > 0)
                        {
                            double ld_MaxPipeLength = uc.formatStdDegitRoundUp(enm_Preference.enm_Length, g_IndrPPList[0].MainPP );
                            // Treated as a minimum: a rounded-up length below Lmt_PipeLength_a is
                            // an error.
                            if (ld_MaxPipeLength < uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                            {
                                lb_Ret = false;
                                STC_GLB.mgo_Dba.Ins_PpLengthErr(9, 2, 1, ld_v.ToString());
                            }
                        }
                    }
                    else if (li_Units > 1)
                    {
                        if (g_OutdrPipeLength.Count > 0)
                        {
                            // 최장배관은 본배관 길이와 최장 실내기와의 길이를 합산하여야 한다.
                            if (uc.formatStdDegitRoundUp(enm_Preference.enm_Length, g_OutdrPipeLength[0]) < uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                            {
                                lb_Ret = false;
                                STC_GLB.mgo_Dba.Ins_PpLengthErr(9, 2, 1, ld_v.ToString());
                            }
                        }
                    }
                }
                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_Total"].ToString());
                if (ld_v != 0)
                {
                    // Treated as a maximum: the total rounded down must not exceed
                    // Lmt_PipeLength_Total; the error points at the unit with the longest run.
                    if (uc.formatStdDegitRoundDown(enm_Preference.enm_Length, gd_TtlPPLength) > uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                    {
                        lb_Ret = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(2, 1, gi_MaxPlengthIndrIdx, ld_v.ToString());
                    }
                }
                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_abc"].ToString());
                if (ld_v != 0)
                {
                    if (li_Units == 1)
                    {
                        ld_PLength = 0;
                    }
                    else if (li_Units > 1)
                    {
                        ld_PLength = g_OutdrPipeLength[0];
                    }
                    // Counts violations per unit; after five are recorded the sixth stops the loop
                    // without being recorded.
                    liCount = 0;
                    for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
                    {
                        // Each unit's own length plus, for more than one unit, the first outdoor
                        // length is rounded down and compared with the abc maximum.
                        if (uc.formatStdDegitRoundDown(enm_Preference.enm_Length, ld_PLength + g_IndrPipeLength[idx]) > uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                        {
                            lb_Ret = false;
                            liCount++;
                            if (liCount > 5)
                                break;
                            STC_GLB.mgo_Dba.Ins_PpLengthErr(3, 1, idx, ld_v.ToString());
                        }
                    }
                }
                //////////////////////////////// 20211207 code added

                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_Min"].ToString());
                // The maximum is compared only inside the non-zero minimum test, so a zero
                // Lmt_PipeLength_Min also turns off the Lmt_PipeLength_Max check.
                double ld_max = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_Max"].ToString());
                if (ld_v != 0)
                {
                    for (int li_K = 0; li_K < gi_BranchType.Length; li_K++)
                    {          // 갯수만큼 for문을 돈 다음 
                        if (gi_BranchType[li_K] != 0)
                        {
                            // liCount is not reset here, so violations counted by the abc loop add
                            // up with these, and break leaves only the inner slot loop.
                            for (int li_L = 0; li_L < gl_IndrInfo[li_K].Length; li_L++)
                            {
                                // index가 0보다 크거나 같으면 그 행의 
                                int li_IdrIdx = gl_IndrInfo[li_K][li_L].index;
                                
                                if (li_IdrIdx > 0)
                                {
                                    // CrntPP of the occupied slot's indoor row, rounded up, must
                                    // reach the minimum; rounded down, it must not pass the
                                    // maximum.
                                    if (uc.formatStdDegitRoundUp( enm_Preference.enm_Length, g_IndrPPList[li_IdrIdx - 1].CrntPP ) < uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                                    {
                                        lb_Ret = false;
                                        liCount++;
                                        if (liCount > 5)
                                            break;
                                        STC_GLB.mgo_Dba.Ins_PpLengthErr(11, 1, li_IdrIdx - 1, ld_v.ToString());
                                    }
                                    if (uc.formatStdDegitRoundDown(enm_Preference.enm_Length, g_IndrPPList[li_IdrIdx - 1].CrntPP ) > uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_max))
                                    {
                                        lb_Ret = false;
                                        liCount++;
                                        if (liCount > 5)
                                            break;
                                        STC_GLB.mgo_Dba.Ins_PpLengthErr(12, 1, li_IdrIdx - 1, ld_max.ToString());
                                    }
                                }
                            }
                        }
                    }
                }

                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_cde"].ToString());
                if (ld_v != 0)
                {
                    // Sum of the main-pipe lengths gathered while drawing each unit, plus the
                    // first outdoor length when there is more than one unit.
                    ld_PLength = g_SumMMPLength;
                    if (li_Units > 1)
                    {
                        ld_PLength = ld_PLength + g_OutdrPipeLength[0];
                    }
                    if (uc.formatStdDegitRoundDown(enm_Preference.enm_Length, ld_PLength) > uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                    {
                        lb_Ret = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(10, 2, 1, ld_v.ToString());
                    }
                }
                ld_v = STC_GLB.Cnvrt_Double(dt_Detail_Info.Rows[0]["Lmt_PipeLength_df"].ToString());
                if (ld_v != 0)
                {
                    // Sums CrntPP over every occupied branch slot and compares the total with the
                    // df maximum.
                    ld_PLength = 0;
                    for (int li_K = 0; li_K < gi_BranchType.Length; li_K++)
                    {          // 갯수만큼 for문을 돈 다음 
                        if (gi_BranchType[li_K] != 0)
                        {
                            for (int li_L = 0; li_L < gl_IndrInfo[li_K].Length; li_L++)
                            {
                                // index가 0보다 크거나 같으면 그 행의 
                                int li_IdrIdx = gl_IndrInfo[li_K][li_L].index;

                                if (li_IdrIdx > 0)
                                {
                                    ld_PLength += g_IndrPPList[li_IdrIdx - 1].CrntPP;
                                }
                            }
                        }
                    }
                    if (uc.formatStdDegitRoundDown(enm_Preference.enm_Length, ld_PLength) > uc.formatstdDegitDouble(enm_Preference.enm_Length, ld_v))
                    {
                        lb_Ret = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(13, 1, 1, ld_v.ToString());
                    }
                }
                //////////////////////////////// 20211207 code added

                set_PipeDia2TPipeLength();

                // gd_fuctRefg is the extra charge on top of the plain total, and dg_CheckRefg is
                // the check value less that extra. Example: total 10, with extra 12, check 5 gives
                // extra 2, remaining 3, and an error because 12 exceeds 5.
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();     // 2014-11-19
                double ld_RefgFuct = gCF_Piping.Calc_RefrigerantChargePlusFuct();
                ld_v = gCF_Piping.get_RefrgCheckVal(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                dg_CheckRefgBase = ld_v;               
                gd_fuctRefg = ld_RefgFuct - gd_TotalRefg;
                dg_CheckRefg = ld_v - (ld_RefgFuct - gd_TotalRefg );
                if (dg_CheckRefgBase > 0)
                {
                    ld_v = uc.formatstdDegitDouble(enm_Preference.enm_Weight, ld_v);
                    ld_RefgFuct = uc.formatstdDegitDouble(enm_Preference.enm_Weight, ld_RefgFuct);

                    // Only a positive check value can raise the refrigerant error; both sides are
                    // formatted to weight precision first.
                    if (ld_v > 0 && ld_RefgFuct > ld_v)
                    {
                        lb_Ret = false;
                        STC_GLB.mgo_Dba.Ins_PpLengthErr(7, -119, -1, ld_v.ToString());
                    }
                }
            }

            // Cleared after every full run, so later calls return true until a selection, edit or
            // click sets it again.
            gb_PLngthChange = false;

            return lb_Ret;
        }
        /// <summary>
        /// Rebuilds this outdoor's length-per-diameter table: deletes its rows, then for each unit
        /// and level writes pairs, kind 1 with the gas diameter and kind 2 with the liquid
        /// diameter. At a unit's last level it may write header diameters with that level's C
        /// length, then the level's slot-0 diameters with the unit's D length; any level with
        /// SPInfo 1 also writes slot-2 diameters with its C length. Outdoor combinations add one
        /// pair per outdoor.
        /// </summary>
        private void set_PipeDia2TPipeLength()
        {
            UnitConversion uc = new UnitConversion();
            // 배관 길이에 세팅하기 위해서 Pipe dia를 배관 길이 저장용 테이블에세팅한다 
            int li_dan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);

            STC_GLB.mgo_Dba.Delete_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series);

            string ls_GasPipeDia;
            double ld_PipeLength;

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Levels run up to the deepest level of all units; the test below skips levels
                // this unit does not have.
                for (int li_k = 0; li_k <= li_dan; li_k++)
                {
                    if (li_k < g_IndrUnit[i].DanGrNo.Count)
                    {
                        if (li_k == g_IndrUnit[i].DanGrNo.Count - 1)
                        {      // main 배관 길이 기록 
                            ls_GasPipeDia = "";
                            ld_PipeLength = 0;

                            if (g_IndrUnit[i].HdrInfo != 0)
                            {           // header pipe auto
                                // Header diameters are written only when the group at the last
                                // level is this unit itself, computed from the summed model codes
                                // of that level.
                                if (g_IndrUnit[i].DanGrNo[li_k] == (i + 1))
                                {    // 마지막 Dan에 있는 객체가 Header를 생성할 실내기이다
                                    double ld_TModelCD = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], li_k);
                                    _PipeDia pipeDia = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, ld_TModelCD);
                                    ls_GasPipeDia = pipeDia.Dia_Gas;

                                    ld_PipeLength = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[li_k]);
                                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_GasPipeDia, ld_PipeLength );

                                    ls_GasPipeDia = pipeDia.Dia_Liquid;
                                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_GasPipeDia, ld_PipeLength);
                                }
                            }
                            ls_GasPipeDia = g_IndrUnit[i].PipeDiameter[li_k][0].Dia_Gas;

                            ld_PipeLength = uc.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_GasPipeDia, ld_PipeLength);
                            ls_GasPipeDia = g_IndrUnit[i].PipeDiameter[li_k][0].Dia_Liquid;
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_GasPipeDia, ld_PipeLength );
                        }
                        // Checked at every level, including the last, so a last level can write
                        // both the main pair and the slot-2 pair.
                        if (g_IndrUnit[i].SPInfo[li_k] == 1)
                        {          // sheet pipe dia 세팅 
                            string ls_PipeDia = g_IndrUnit[i].PipeDiameter[li_k][2].Dia_Gas;
                            double ld_PLngth = uc.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[li_k]);  // sheet는 uintindex 0 번에 길이를 갖고 있다
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_PipeDia, ld_PLngth);
                            ls_PipeDia = g_IndrUnit[i].PipeDiameter[li_k][2].Dia_Liquid;
                            STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_PipeDia, ld_PLngth);
                        }
                    }
                }
            }
            // 본배관 길이 오토에서 세팅
            // 외기 길이는 배관 길이 오토에서 세팅
            string[] ls_Outdr_PPLength = _drawP.OutdrPLength;
            string ls = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable dt_Detail_Info = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls);
            int liOutdrCount = dt_Detail_Info.Rows.Count;
            // Single outdoors write nothing here; the main pipe is already covered by the indoor
            // loop above.
            if (liOutdrCount > 1)
            {
                for (int i = 0; i < liOutdrCount; i++)
                {
                    // The diameter string is split on 'x': part 1 goes in as kind 1 and part 0 as
                    // kind 2.
                    string[] actSize = _drawP.get_OutdrPipeDia(0, i, dt_Detail_Info).Split('x');
                    ld_PipeLength = uc.CnvertStdLemgth(ls_Outdr_PPLength[i]);
                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, actSize[1], ld_PipeLength);
                    STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, actSize[0], ld_PipeLength);
                    // 각 그룹 관경에서 header 구간의 관경은 T배관에서 제외하기 때문에 header를 제외한 나머지 그룹만 들어간다
                    if (i == 2)
                    {
                        // The third outdoor also writes OutdrPLength[3] with the second diameter
                        // variant from get_OutdrPipeDia.
                        string[] actSize2 = _drawP.get_OutdrPipeDia(1, i, dt_Detail_Info).Split('x');// dc2에서 처리
                        ld_PipeLength = uc.CnvertStdLemgth(ls_Outdr_PPLength[3]);
                        STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, actSize2[1], ld_PipeLength);
                        STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, actSize2[0], ld_PipeLength);
                    }
                }
            }
        }
        /// <summary>
        /// Returns 0 when every needed length is present and non-zero; idx + 1 for the last indoor
        /// row with a missing or zero D length or drawn C segment; or -1, -2, -3 for a missing
        /// outdoor length. Outdoor codes are set after the indoor loop and override indoor ones. It
        /// also refills the per-unit lists, g_SumMMPLength, gi_MaxPlengthIndrIdx and
        /// g_OutdrPipeLength, and zeroes gd_TotalRefg. Example: D 5, C 3 and 2, outdoors 1.5 and 2
        /// give a total of 13.5.
        /// </summary>
        private int PipeLengthInput()
        {
            int li_ret = 0;
            UnitConversion uc = new UnitConversion();
            gd_TtlPPLength = 0;
            gd_TotalRefg = 0;
            Double ld_sum = 0;
            Double ld_MaxPlength = 0;

            Pen p_pen;
            p_pen = new Pen(Color.Blue, 3);
            g_IndrPipeLength.Clear();
            g_IndrPPList.Clear();
            g_SumMMPLength = 0;
            g_OutdrPipeLength.Clear();
            
            Double ld_indrPLength = 0;
            gi_MaxPlengthIndrIdx = -1;
            for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
            {
                _PPLength strcPPLength = _drawP.Draw_EachIndoorPipingFM(p_pen, idx, false, true, 0);
                g_IndrPPList.Add(strcPPLength);
                g_SumMMPLength += _drawP.MainPPLength;
                ld_indrPLength = strcPPLength.CrntPP + strcPPLength.MainPP;
                g_IndrPipeLength.Add(ld_indrPLength);
                if (ld_indrPLength > ld_MaxPlength)
                {
                    ld_MaxPlength = ld_indrPLength;
                    gi_MaxPlengthIndrIdx = idx;
                }
                // A blank D length counts as missing and adds 0; a D length that converts to 0 is
                // flagged but still added.
                if (g_IndrUnit[idx].PipeDLngth.Trim() != "")
                {
                    ld_sum = uc.CnvertStdLemgth(g_IndrUnit[idx].PipeDLngth);
                    if (ld_sum == 0)
                    {
                        li_ret = idx + 1;
                    }
                }
                else
                {
                    ld_sum = 0;
                    li_ret = idx + 1;
                }
                gd_TtlPPLength += ld_sum;
                for (int i = 0; i < g_IndrUnit[idx].DanGrNo.Count; i++)
                {
                    // Only segments with a diameter position set count as drawn; others need no
                    // length and add nothing.
                    if (g_IndrUnit[idx].PipeDiameter[i][0].X != 0 || g_IndrUnit[idx].PipeDiameter[i][0].Y != 0)
                    {
                        if (g_IndrUnit[idx].PipeCLength[i] != "")
                        {
                            ld_sum = uc.CnvertStdLemgth(g_IndrUnit[idx].PipeCLength[i]);
                            if (ld_sum == 0)
                            {
                                ld_sum = 0;
                                li_ret = idx + 1;
                            }
                        }
                        else
                        {
                            li_ret = idx + 1;
                        }
                        gd_TtlPPLength += ld_sum;
                    }
                }
            }
            ld_sum = 0;
            string ls = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable dt_Detail_Info = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls);
            int liCount = dt_Detail_Info.Rows.Count;
            Double[] ld_OutdrLength = new Double[4];
            string[] ls_Outdr_PPLength = _drawP.OutdrPLength;

            switch (liCount)
            {
                case 1 :
                    ld_sum = 0;
                    // With only a header connected, the first unit's first C length is overwritten
                    // with "0.0" in the unit itself, so the main length becomes 0 here and in
                    // later draws.
                    if (_drawP.IsConnectHeaderOnly())
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add( uc.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]) );
                    break;

                case 2 :
                    ld_OutdrLength[0] = uc.CnvertStdLemgth(ls_Outdr_PPLength[0]);
                    ld_OutdrLength[1] = uc.CnvertStdLemgth(ls_Outdr_PPLength[1]);
                    // The else-if means a missing first length reports -1 even when the second is
                    // also missing.
                    if (ld_OutdrLength[0] == 0)
                    {
                        li_ret = -1;
                    }
                    else if (ld_OutdrLength[1] == 0)
                    {
                        li_ret = -2;
                    }
                    ld_sum = ld_OutdrLength[0] + ld_OutdrLength[1];
                    if (_drawP.IsConnectHeaderOnly())
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add(uc.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]));
                    for (int idx = 0; idx < 2; idx++)
                    {
                        g_OutdrPipeLength.Add(ld_OutdrLength[idx]);
                    }
                    break;

                case 3 :
                    ld_OutdrLength[0] = uc.CnvertStdLemgth(ls_Outdr_PPLength[0]);
                    ld_OutdrLength[1] = uc.CnvertStdLemgth(ls_Outdr_PPLength[1]);
                    ld_OutdrLength[2] = uc.CnvertStdLemgth(ls_Outdr_PPLength[2]);
                    ld_OutdrLength[3] = uc.CnvertStdLemgth(ls_Outdr_PPLength[3]);

                    if (ld_OutdrLength[0] == 0)
                    {
                        ld_sum = 0;
                        li_ret = -1;
                    }
                    else if (ld_OutdrLength[1] == 0)
                    {
                        ld_sum = 0;
                        li_ret = -2;
                    }
                    else if ( ld_OutdrLength[2] == 0 || ld_OutdrLength[3] == 0 )
                    {
                        ld_sum = 0;
                        li_ret = -3;
                    }

                    // The sum is recomputed after the checks, so the total still includes whatever
                    // lengths are present even when one is missing.
                    ld_sum = uc.CnvertStdLemgth(ls_Outdr_PPLength[0]) + uc.CnvertStdLemgth(ls_Outdr_PPLength[1]);
                    ld_sum = ld_sum + uc.CnvertStdLemgth(ls_Outdr_PPLength[2]) + uc.CnvertStdLemgth(ls_Outdr_PPLength[3]);
                    if (_drawP.IsConnectHeaderOnly())
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add( uc.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]));

                    for (int idx = 0; idx < 4; idx++)
                    {
                        g_OutdrPipeLength.Add(ld_OutdrLength[idx]);
                    }
                    break;
            }
            // An outdoor count other than 1, 2 or 3 adds nothing and leaves g_OutdrPipeLength
            // empty.
            gd_TtlPPLength += ld_sum;
            return li_ret;
        }

        #region << Selected ListView Item >>
        /// <summary>
        /// Clears labels and totals so values of the previous outdoor do not stay on screen if the
        /// new selection stops early.
        /// </summary>
        private void init_ActualValue()
        {
            lbl_ActPLength.Text     = "";
            lbl_TtalPLength.Text    = "";
            lbl_Refrigirant.Text    = "";
            lbl_RefrigirantMass.Text= "";
            dg_CheckRefg            = 0;
            gd_TotalRefg            = 0;
            gd_TtlPPLength          = 0;
        }
        /// <summary>
        /// Order: clear the picture and totals, store pending clicked lengths, read the selected
        /// item, copy its row into Utils._dtRowOutdoor (which may toggle checkBox3 and the length
        /// window), build units and draw. A discontinued outdoor stops at the draw and locks the
        /// controls; otherwise drawing history resets, the check is marked dirty and runs only in
        /// the default draw mode.
        /// </summary>
        void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            CommonModule cm = new CommonModule();
            pictureBox1.Image = null;
            {
                init_ActualValue();
            }

            Cursor.Current = Utils.WaitCursol(true);
            set_stsMessage = "";
            gi_UnitKind = 0;
            // pipe Length Change에 체크가 되어 있고, 단위가 변경 되어있다면 파이프 메이커 리스트에 등록해줘야함.
            if (checkBox3.Checked && gb_Plengthchange)
            {
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
                gb_Plengthchange = false;
            }
            Application.DoEvents();
            ListViewItemEx itemExt = evviren_ListView1.selectedItemData;
            if (itemExt == null)
            {
                return;
            }

            g_SelectItem = itemExt;
            // The shared row must be replaced before make_IndoorPipeUnit and DrawPipingForm, which
            // both read its status and model.
            g_Outdr_Index = STC_GLB.Cnvrt_int(0, itemExt.ItemKey);
            gCF_Piping.Outdr_Index = g_Outdr_Index;
            SetOutdoorInfo2_dtRowOutdoor(itemExt.ItemKey);

            cm.get_PipeDiaOfPipeB(Utils._Series, (Utils._dtRowOutdoor["Outdr_Model"].ToString()), 0);

            make_IndoorPipeUnit(itemExt.ItemKey);
            // A discontinued outdoor never reaches g_IndrUnit[0] here: DrawPipingForm tests the
            // status first, matching the early return in make_IndoorPipeUnit.
            if (DrawPipingForm(false) == false)
            {                               // 단종이면 Piping 창 비활성화
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                return;
            }
            tsBtn2.Enabled = true;
            _drawP.initHistory();

            gb_PLngthChange = true;
            // Length checks run only in the default draw mode, the only mode in which clicks are
            // resolved too.
            if (checkBox3.Checked && g_DrawMode == 0)
            {
                PipeLengthCheckStream();
            }
            PipingFormObjectEnable();
            Cursor.Current = Utils.WaitCursol(false);
            _ModifyFlg = false;            
        }
        #endregion

        #region << Start of Common Routin >>
        private void MenuStrip_Image()
        {
            tsBtn.BackgroundImage = ResourceGifFM.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Combine.Image = ResourceGifFM.p_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            // Tooltips come from the language table and replace the designer text.
            tsBtn_Combine.ToolTipText = STC_GLB.mgo_Dba.Get_Language(155);

            tsBtn_Header.Image = ResourceGifFM.header;
            tsBtn_Header.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Header.ToolTipText = STC_GLB.mgo_Dba.Get_Language(156);

            tsBtn_Release.Image = ResourceGifFM.p_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = STC_GLB.mgo_Dba.Get_Language(157);

            tsBtn_Up.Image = ResourceGifFM.up;
            tsBtn_Up.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Up.ToolTipText = STC_GLB.mgo_Dba.Get_Language(158);

            tsBtn_Dpwn.Image = ResourceGifFM.down;
            tsBtn_Dpwn.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Dpwn.ToolTipText = STC_GLB.mgo_Dba.Get_Language(159);

            tsBtn2.BackgroundImage = ResourceGifFM.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;
            
            tsBtn_Modify.Image                  = ResourceGifFM.branch_update;
            tsBtn_Modify.ImageScaling           = ToolStripItemImageScaling.None;

        }
        private void Piping_Form_Load(object sender, EventArgs e)
        {
            disp_Controls_Caption();
            ChangeMenuBtnBackColor(3);
            g_DrawMode = 0;
            // The list is filled first so the position recorded by setOutdoor2ListView is valid
            // when selectItem is set.
            setOutdoor2ListView();
            evviren_ListView1.selectItem = gi_iniSelectItem;
        }
        /// <summary>
        /// Disposes the old controls, then stops for a discontinued outdoor. Otherwise it loads
        /// four views for this outdoor, renumbers CnectOrder 1..n in view order, and builds one
        /// control per row with status image, levels, header info and lengths. Finally it hands the
        /// row, views, units and outdoor lengths to _drawP, snapshots the tables and records which
        /// outdoor the units belong to.
        /// </summary>
        private void  make_IndoorPipeUnit(string ps_OtdrIdx)
        {
            gb_IgnorStatus = false; 
            CommonModule commF = new CommonModule();
            g_Outdr_Index = STC_GLB.Cnvrt_int(0, ps_OtdrIdx);
            gCF_Piping.Outdr_Index = g_Outdr_Index;
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length ; i++)
                {
                    g_IndrUnit[i].Dispose();
                }
            }
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")        // discontinued
            {
                return;
            }
            g_dtViwIndr = commF.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwConnect = commF.MakeDtView_Connect(ps_OtdrIdx);

            g_dtViwOutdrPP = commF.MakeDtView_PPLengthOntr(ps_OtdrIdx);
            g_dtViwIndrPP = commF.MakeDtView_PPLengthInner(ps_OtdrIdx);

            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
            for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
            {
                // Written through the view into the underlying rows, so the stored connection
                // order becomes 1, 2, 3… in the view's current order.
                g_dtViwIndr[idx]["CnectOrder"] = idx + 1;
                g_IndrUnit[idx] = new IndoorPipeUnit(g_DrawMode, true);
                g_IndrUnit[idx].Parent = pictureBox1;
                g_IndrUnit[idx].ForeColor = Color.Blue;
                g_IndrUnit[idx].Text = g_dtViwIndr[idx]["xModel"].ToString();
                g_IndrUnit[idx].index = idx;
                g_IndrUnit[idx].Font = new Font(g_IndrUnit[idx].Font.Name, 9f);
                g_IndrUnit[idx].IndoorName = g_dtViwIndr[idx]["INDR_UName"].ToString();
                g_IndrUnit[idx].Address = g_dtViwIndr[idx]["INDR_Comment"].ToString();
                g_IndrUnit[idx].INDR_Index = g_dtViwIndr[idx]["INDR_Index"].ToString();
                g_IndrUnit[idx].INDR_Model = g_dtViwIndr[idx]["INDR_Model"].ToString();

                int liStatus = STC_GLB.Cnvrt_int(0, g_dtViwIndr[idx]["Indr_Status"].ToString());
                // Status 0 becomes 4 when the model is in the sales-discontinued list (-1), else 1
                // when MA_Flag is "1"; other stored statuses pass through unchanged.
                if (liStatus == 0)   // 단종 리스트에 포함되어 있는지 확인해야한다 
                {
                    if (commF.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[idx]["INDR_Type"].ToString(), g_dtViwIndr[idx]["INDR_Model"].ToString()) == -1)
                    {
                        liStatus = 4;
                    }
                    else
                    {
                        // mulit port 완성
                        if (g_dtViwIndr[idx]["MA_Flag"].ToString() == "1")  // 단품완성
                        {
                            liStatus = 1;
                        }
                    }
                }
                g_IndrUnit[idx].ImageControl = liStatus;
                g_IndrUnit[idx].DanGrNo = commF.getDanInfo(ps_OtdrIdx, (idx + 1), g_dtViwConnect, 0, g_dtViwIndr[idx]["Rer_TC"].ToString(), g_dtViwIndr[idx]["INDR_Type"].ToString(), "0", g_dtViwIndr[idx]["INDR_Model"].ToString());
                // Starts at the deepest level of the unit; MakeConnectInfo writes HdrInfo only on
                // the row for this level.
                g_IndrUnit[idx].CurrentDan = g_IndrUnit[idx].DanGrNo.Count - 1;
                g_IndrUnit[idx].HdrInfo    = commF.getHeaderInfo(idx + 1, g_dtViwConnect);
                // danGr 단위 배관 길이 추가 20211220
                g_IndrUnit[idx].PipeDLngth = gCF_Piping.get_PipeDlength(idx + 1, g_dtViwIndrPP);
                g_IndrUnit[idx].PipeCLength = gCF_Piping.get_PipeClength(idx + 1, g_dtViwIndrPP);
                g_IndrUnit[idx].Click += new EventHandler(IndoorUnit_Click);
            }
            _drawP.dtRowOutdoor = Utils._dtRowOutdoor;
            _drawP.dtViwIndoor = g_dtViwIndr;
            _drawP.dtViwConnect = g_dtViwConnect; 
            _drawP.IndoorUnits = g_IndrUnit;
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);

            gdt_Indoor = g_dtViwIndr.ToTable();
            gdt_Connect = g_dtViwConnect.ToTable();
            g_PbxOutdr_Index = g_Outdr_Index;
        }
        /// <summary>
        /// The draw mode is a constructor argument, so a mode change needs new controls: values are
        /// copied out first, the old controls disposed, then new ones built from the copies.
        /// DanGrNo and PipeCLength go into fresh lists so new controls do not hold the lists of
        /// disposed ones.
        /// </summary>
        private void ConvertIndoorUnit()
        {
            List<string> ls_Text = new List<string>();
            List<string> ls_IndoorName = new List<string>();
            List<string> ls_Address = new List<string>();
            List<string> ls_INDR_Index = new List<string>();
            List<string> ls_INDR_Model = new List<string>();
            List<int> li_HdrInfo = new List<int>();
            List<int> li_ImageControl = new List<int>();
            List<string> ls_PipeDLngth = new List<string>();
            List<List<int>> ll_DanGrNo = new List<List<int>>();
            List<List<string>> ll_PipeCLength = new List<List<string>>();
            List<int> li_CurrentDan = new List<int>();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                ls_Text.Add(g_IndrUnit[i].Text);
                ls_IndoorName.Add(g_IndrUnit[i].IndoorName);
                ls_Address.Add(g_IndrUnit[i].Address);
                ls_INDR_Index.Add(g_IndrUnit[i].INDR_Index);
                ls_INDR_Model.Add(g_IndrUnit[i].INDR_Model);
                li_HdrInfo.Add(g_IndrUnit[i].HdrInfo);
                li_ImageControl.Add(g_IndrUnit[i].ImageControl);
                ls_PipeDLngth.Add(g_IndrUnit[i].PipeDLngth);
                li_CurrentDan.Add(g_IndrUnit[i].CurrentDan);

                List<int> ll_dan = new List<int>();
                ll_dan.AddRange(g_IndrUnit[i].DanGrNo);
                ll_DanGrNo.Add(ll_dan);
                List<string> ll_PipeCLngth = new List<string>();
                ll_PipeCLngth.AddRange(g_IndrUnit[i].PipeCLength);
                ll_PipeCLength.Add(ll_PipeCLngth);
                g_IndrUnit[i].Dispose();
            }
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = ls_Text[i];
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9f);
                g_IndrUnit[i].IndoorName = ls_IndoorName[i];
                g_IndrUnit[i].Address = ls_Address[i];
                g_IndrUnit[i].INDR_Index = ls_INDR_Index[i];
                g_IndrUnit[i].INDR_Model = ls_INDR_Model[i];
                g_IndrUnit[i].ImageControl = li_ImageControl[i];
                g_IndrUnit[i].DanGrNo = ll_DanGrNo[i];
                g_IndrUnit[i].CurrentDan = li_CurrentDan[i];
                g_IndrUnit[i].HdrInfo = li_HdrInfo[i];
                g_IndrUnit[i].PipeDLngth = ls_PipeDLngth[i];
                g_IndrUnit[i].PipeCLength = ll_PipeCLength[i];
            }
            _drawP.dtViwConnect = g_dtViwConnect;
            _drawP.IndoorUnits = g_IndrUnit;
        }
        /// <summary>
        /// Rereads each unit's length strings and the outdoor lengths from the pipe-length views,
        /// so they follow what get_PipeDlength and get_PipeClength return for the current
        /// preference.
        /// </summary>
        private void ChangePPLengthUnit()
        {
            for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
            {
                g_IndrUnit[idx].PipeDLngth = gCF_Piping.get_PipeDlength(idx + 1, g_dtViwIndrPP);
                g_IndrUnit[idx].PipeCLength = gCF_Piping.get_PipeClength(idx + 1, g_dtViwIndrPP);
            }
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
        }
        /// <summary>
        /// Sizes the bitmap from the mode, unit count and deepest level, then rebuilds branch info,
        /// draws and places units. wb_Done true skips the discontinued test, which Rest_PipeLength
        /// uses. In every branch li_SizeH is the bitmap width, li_SizeH_1 its height, and the box
        /// image is 50 pixels taller than _bmp.
        /// </summary>
        private Boolean DrawPipingForm(Boolean wb_Done)
        {
            int li_SizeWidth = 820;
            int li_SizeH;

            // Discontinued: blank bitmaps of the default width and panel height, no drawing, and
            // false so callers disable editing.
            if (wb_Done == false && Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")   // Discontinued 
            {
                int li_W = li_SizeWidth;
                int li_H = panel4.Height;
                _bmp = new Bitmap(li_W, li_H);
                pictureBox1.Image = new Bitmap(li_W, li_H + 50);
                return false;
            }

            string ls = Utils._dtRowOutdoor["Outdr_Model"].ToString();

            // Depth counts one more level when any unit has a header, widening the picture for the
            // header column.
            int li_dan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                li_dan++;
            }
            _drawP.DrawMode = g_DrawMode;
            _drawP.initialize_GraphicBias();
            switch (g_DrawMode)
            {
                case 1 :    // DrawSmall               
                    // With more than two outdoors in the combination, the minimum width grows from
                    // 820 to 900 because outdoor pipes are drawn further apart.
                    if (gCF_Piping.Get_OutdoorNos(ls) > 2 && li_SizeWidth < 900)    // 외기조합이 4개 이상일 경우 배관간격이 조금 더 넓어지기 때문에 창의 사이즈를 조정
                    {
                        li_SizeWidth = 900;
                    }
                    // Small mode lays units along x: 40 + Pwidth per unit + 100, never below the
                    // minimum width. Example: Pwidth 60, 10 units gives 740, raised to 820.
                    li_SizeH = 40 + _drawP.Pwidth * g_dtViwIndr.Count + 100;
                    if (li_SizeH < li_SizeWidth)
                    {
                        li_SizeH = li_SizeWidth;
                    }
                    // Height follows depth in small mode and is never less than panel4 height, so
                    // the picture fills the panel.
                    int li_SizeH_1 = _drawP.BiasX + _drawP.Pwidth * (li_dan + 1) + 100;
                    if (li_SizeH_1 < panel4.Height)
                    {
                        li_SizeH_1 = panel4.Height;
                    }
                    _bmp = new Bitmap(li_SizeH, li_SizeH_1);
                    pictureBox1.Image = new Bitmap(li_SizeH, li_SizeH_1 + 50);
                    break;

                case 2 :    // Draw Horizon
                    li_SizeH_1 = _drawP.PHeight * g_dtViwIndr.Count + 80;
                    if (li_SizeH_1 < panel4.Height)
                    {
                        li_SizeH_1 = panel4.Height;
                    }
                    li_SizeH = _drawP.BiasX + _drawP.Pwidth * (li_dan + 1) + 100;
                    if (li_SizeH < li_SizeWidth)
                    {
                        li_SizeH = li_SizeWidth;
                    }
                    
                    _bmp = new Bitmap(li_SizeH, li_SizeH_1);
                    pictureBox1.Image = new Bitmap(li_SizeH, li_SizeH_1 + 50);
                    break;

                case 3 :    // DrawSmall + DrawHorizon
                    if (gCF_Piping.Get_OutdoorNos(ls) > 2 && li_SizeWidth < 900)
                    {
                        li_SizeWidth = 900;
                    }
                    li_SizeH = _drawP.Pwidth * g_dtViwIndr.Count + 100;

                    if (li_SizeH < li_SizeWidth)
                    {
                        li_SizeH = li_SizeWidth;
                    }
                    li_SizeH_1 = _drawP.BiasX + _drawP.Pwidth * (li_dan + 1) + 100;
                    if (li_SizeH_1 < panel4.Height)
                    {
                        li_SizeH_1 = panel4.Height;
                    }
                    
                    _bmp = new Bitmap(li_SizeH, li_SizeH_1);
                    pictureBox1.Image = new Bitmap(li_SizeH, li_SizeH_1 + 50);
                    break;

                default :    // Default
                    // Default mode lays units down y. Example: PHeight 50, 6 units gives 400,
                    // raised to panel4.Height when that is larger; width is BiasX + Pwidth ×
                    // (depth + 1) + 200, at least 820.
                    li_SizeH_1 = _drawP.PHeight * g_dtViwIndr.Count + 100; 
                    if (li_SizeH_1 < panel4.Height)
                    {
                        li_SizeH_1 = panel4.Height;
                    }
                    li_SizeH = _drawP.BiasX + _drawP.Pwidth * (li_dan + 1) + 200;
                    if (li_SizeH < li_SizeWidth)
                    {
                        li_SizeH = li_SizeWidth;
                    }
                    
                    _bmp = new Bitmap(li_SizeH , li_SizeH_1);
                    pictureBox1.Image = new Bitmap(li_SizeH , li_SizeH_1 + 50);
                    break;
            }

            _drawP.bitMap = _bmp;
            FM_BranchInfo fmBrInf = new FM_BranchInfo();
            fmBrInf.dtViwIndoor = g_dtViwIndr;
            fmBrInf.dtViwConnect = g_dtViwConnect;
            // gi_BranchType and gl_IndrInfo are replaced on every draw; click resolution and
            // length checks read these latest values.
            fmBrInf.Make_FMConectInfo2BranchInfo(out gi_BranchType, out gl_IndrInfo);
            // The depth used for drawing comes from the branch info, not from the header-adjusted
            // value used for sizing.
            li_dan = fmBrInf.MaxDan;
            // 배관 그리기 
            _drawP.draw_Outdoor();
            _drawP.FM_Draw_Piping(li_dan, gi_BranchType, gl_IndrInfo);
            
            // Units are placed one level beyond the deepest branch level.
            Disp_FMIndoorUnit(li_dan + 1, gi_BranchType, gl_IndrInfo);
            
            tsBtn_DoUndo_Control();
            _drawP.BranchType = gi_BranchType;
            _drawP.IndoorInfo = gl_IndrInfo;

            return true;
        }
        private void tsBtn_DoUndo_Control()
        {
            // FM PIping에서는 Do - Undo 기능이 존재하지 않음
        }
        private void IndoorUnit_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Walks three branches of three slots each. The k-th occupied slot gets g_IndrUnit[k]
        /// regardless of the index stored in the slot; an empty slot below the branch's type count
        /// still takes a position, leaving a gap. Example: types 2 and 3, slots [1,0,0] and
        /// [2,3,0]: units 0, 1, 2 land at positions 0, 2, 3.
        /// </summary>
        private void Disp_FMIndoorUnit(int pi_Dan, int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo)
        {
            int li_x_Bitwn = _drawP.BiasX;
            int li_y_Bitwn = _drawP.BiasY;
            int li_pHeight = _drawP.PHeight;
            int li_pWidth = _drawP.Pwidth;
            int li_pnt_x = 0;
            int li_pnt_y = 0;
            // 만들어진 BranchInfo에 의해서 실내기를 그린다 
            int idx;
            switch (g_DrawMode)
            {
                case 1 :    // DrawSmall
                case 3 :
                    // Both small modes share one row for all units; x steps by Pwidth and is
                    // centred by half the unit width.
                    li_pnt_y = li_y_Bitwn + li_pHeight * (pi_Dan + 1);           // DrawSmall y
                    idx = -1;
                    int realIdx = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        if (pi_BranchType[i] != 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if( pl_IndrInfo[i][j].index != 0 )
                                {
                                    idx++;
                                    realIdx++;
                                    li_pnt_x = li_x_Bitwn + li_pWidth * realIdx - g_IndrUnit[idx].Width / 2;
                                    g_IndrUnit[idx].Location = new Point(li_pnt_x, li_pnt_y);
                                    continue;
                                }
                                if( j < pi_BranchType[i])
                                {
                                    realIdx++;
                                }
                            }
                        }
                    }                    
                    break;

                case 2 :    // DrawHorizon
                    // Horizontal and default modes share one column; y steps by PHeight and is
                    // centred by half the unit height.
                    li_pnt_x = li_x_Bitwn + li_pWidth * (pi_Dan + 1);         // DrawHorizon x
                    idx = -1;
                    realIdx = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        if (pi_BranchType[i] != 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if (pl_IndrInfo[i][j].index != 0)
                                {
                                    idx++;
                                    realIdx++;
                                    li_pnt_y = li_y_Bitwn + li_pHeight * realIdx - g_IndrUnit[idx].Height / 2;
                                    g_IndrUnit[idx].Location = new Point(li_pnt_x, li_pnt_y);
                                    continue;
                                }
                                if( j < pi_BranchType[i])
                                {
                                    realIdx++;
                                }
                            }
                        }
                    }
                    break;

                default:    // Default
                    li_pnt_x = li_x_Bitwn + li_pWidth * (pi_Dan + 1);         // Default x
                    idx = -1;
                    realIdx = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        if (pi_BranchType[i] != 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if (pl_IndrInfo[i][j].index != 0)
                                {
                                    idx++;
                                    realIdx++;
                                    li_pnt_y = li_y_Bitwn + li_pHeight * realIdx - g_IndrUnit[idx].Height / 2;  // Default y
                                    g_IndrUnit[idx].Location = new Point(li_pnt_x, li_pnt_y);
                                    continue;
                                }
                                if (j < pi_BranchType[i])
                                {
                                    realIdx++;
                                }
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Finds the connection row for the given order and level; HdrInfo comes back through the
        /// out parameter, and the group number from DanInfo only when HdrInfo is positive. With no
        /// row both are 0.
        /// </summary>
        private int getHeaderGr(int pi_CnectOrder, int pi_CrntDan, out int pi_HdrInfo)
        {
            // 즉 이 함수는 헤더 일 경우 배관길이가 얼마인가를 판정해준다 
            // 실제 헤더는 하나이기 때문에 딱 3개만 찾으면 된다 
            pi_HdrInfo = 0;
            int li_HdrGrNo = 0;
            DataTable dt = g_dtViwConnect.ToTable();
            if (dt != null)
            {
                // Values are placed straight into the filter text, so both must be plain integers.
                string ls_Sql = string.Format("CnectOrder = {0} And Dan = {1}", pi_CnectOrder, pi_CrntDan);
                DataRow[] dr = dt.Select(ls_Sql);

                if (dr.Length != 0)
                {
                    pi_HdrInfo = STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());
                    if (pi_HdrInfo > 0)
                    {
                        li_HdrGrNo = STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());
                    }
                }
            }
            return li_HdrGrNo;
        }
        #endregion

        #region << Start of ListView Clear , Control Event >>
        /// <summary>
        /// Adds one item per outdoor row with its name and brand-specific model name. A stored
        /// status 0 becomes 4 when the outdoor is sales-discontinued, else the MA_Flag value. The
        /// tag is the protection flag followed by the status, which changeWorning2ListView relies
        /// on. Position 0 is kept when the current outdoor is not in the list.
        /// </summary>
        private void setOutdoor2ListView()
        {
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;
            int li_Idx = 0;
            int li_RetIdx = 0;
            foreach (DataRow dr in Utils._dstOutdoor.Tables[0].Rows)
            {
                ListViewItemEx listItem = new ListViewItemEx();
                String ls_Model = STC_GLB.mgo_Dba.Get_OutdoorModelName(dr["OutDR_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                listItem.Text = dr["Outdr_UName"].ToString() + " " + ls_Model;

                int liStatus = STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());      // 0 : 정상, 2 : 단종, 3 error
                if (liStatus == 0)   // 단종 리스트에 포함되어 있는지 확인해야한다 
                {
                    if (new CommonModule().Is_Outdoor_Sales_discontinuance(Utils._Series, dr["Outdr_Index"].ToString()) == -1)
                    {
                        liStatus = 4;
                    }
                    else
                    {
                        liStatus = STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());      // multiport
                    }
                }
                listItem.Tag = dr["PrtectFlag"].ToString() + liStatus.ToString();
                listItem.ImageIndex = liStatus;
                listItem.StateImageIndex = liStatus;
                listItem.ItemKey = dr["Outdr_Index"].ToString();
                evviren_ListView1.AddItem(listItem);

                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dr["Outdr_Index"].ToString())
                {
                    li_RetIdx = li_Idx;
                }
                li_Idx++;
            }
            // Check boxes are enabled only after all items are added.
            evviren_ListView1.AddcheckBox = true;
            gi_iniSelectItem = li_RetIdx;
        }
        /// <summary>
        /// Lists only outdoors with at least one indoor row; the tag always starts with "0" and no
        /// sales-discontinued check is made.
        /// </summary>
        private void setOutdoor2ListView_Good()
        {
            /**************************
             * 실내기에 연결된 외기만 뿌려줌.
             * 2013-12-09
            **************************/
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;

            List<string> ls_Outdr_Idx_List = new List<string>();
            foreach (DataRow dr in Utils._dstOutdoor.Tables[0].Rows)
            {
                ls_Outdr_Idx_List.Add(dr["Outdr_Index"].ToString());
            }
            // 연결되지 않은 실내기는 리스트에서 삭제
            for (int i = 0; i < ls_Outdr_Idx_List.Count; i++)
            {
                DataRow[] drList = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + ls_Outdr_Idx_List[i]);
                if (drList.Length == 0)
                {
                    ls_Outdr_Idx_List[i] = "";
                }
            }
            Boolean lb_Flag = true;
            // Each pass removes the first "" and sets the flag false, which the toggle turns back
            // to true for another pass; a pass finding none leaves it true, toggled to false, and
            // the loop ends.
            while (lb_Flag)
            {
                for (int i = 0; i < ls_Outdr_Idx_List.Count; i++)
                {
                    if (ls_Outdr_Idx_List[i] == "")
                    {
                        ls_Outdr_Idx_List.Remove("");
                        lb_Flag = false;
                        break;
                    }
                }
                lb_Flag = !lb_Flag;
            }

            if (ls_Outdr_Idx_List.Count > 0)
            {
                for (int i = 0; i < ls_Outdr_Idx_List.Count; i++)
                {
                    // Found by index and series; indexes that no longer match a row are skipped.
                    DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ls_Outdr_Idx_List[i], Utils._Series });
                    if (dr != null)
                    {
                        ListViewItemEx listItem = new ListViewItemEx();
                        listItem.Text = dr["Outdr_UName"].ToString();

                        int liStatus = STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());      // 0 : 정상, 2 : 단종, 3 error
                        if (liStatus == 0)
                        {
                            liStatus = STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());      // multiport
                        }
                        listItem.Tag = "0" + liStatus.ToString();
                        listItem.ImageIndex = liStatus;
                        listItem.StateImageIndex = liStatus;
                        listItem.ItemKey = dr["Outdr_Index"].ToString();
                        evviren_ListView1.AddItem(listItem);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the selected outdoor's dataset row into the shared Utils._dtRowOutdoor, sets
        /// checkBox3 from PipeInFlg, loads the saved actual-length and height strings, and fills
        /// their labels for the Length preference.
        /// </summary>
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            UnitConversion uc = new UnitConversion();
            // int.Parse throws on a non-numeric key; Find needs the outdoor index and series as
            // the table's key.
            int li_OtdrIdx = int.Parse(ps_OtdrIdx);
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { li_OtdrIdx, Utils._Series });
            if (dr != null)
            {
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
                // Unchecking first makes the following check raise CheckedChanged even if
                // checkBox3 was already on; the forced flag stops that uncheck from resetting the
                // real length, and g_PipeLengthFormFlg false keeps the length window hidden on the
                // re-check.
                if (Utils._dtRowOutdoor["PipeInFlg"].ToString() == "1")
                {
                    gb_forced_checkBox3 = true;
                    this.checkBox3.Checked = false;
                    gb_forced_checkBox3 = false;
                    g_PipeLengthFormFlg = false;
                    this.checkBox3.Checked = true;
                }
                else
                {
                    g_PipeLengthFormFlg = true;
                    // When PipeInFlg is not 1 and checkBox3 was on, this uncheck runs the
                    // handler's reset: real length to 0, PipeInFlg 0, status back from 3.
                    checkBox3.Checked = false;
                }
                gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
                gs_HeightDiff = Utils._dtRowOutdoor["HeightDiff"].ToString();
                gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();
                string ls_Val = "";
                string ls = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
                // Preference 0 shows the metric values converted for display; other values show
                // the stored _ft strings as they are.
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == 0.ToString())
                {
                    ls_Val = Utils._dtRowOutdoor["ActPLength"].ToString();
                    this.lbl_HeightDiff.Text    = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double( Utils._dtRowOutdoor["HeightDiff"].ToString()), false) + ls;
                }
                else
                {
                    ls_Val = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                    this.lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + ls;
                }
                this.lbl_ActPLength.ForeColor = Color.Blue;
                this.lbl_ActPLength.Text = ls_Val + ls;
                this.lbl_ActPLengthAct.Text = "";
            }
            dispTotalPipeLength();
        }
        /// <summary>
        /// Does nothing while groupBox3 is hidden, that is while checkBox3 is off. The computed
        /// actual length is the longest indoor run plus g_OutdrPipeLength[0] and, if present, [1];
        /// it is rounded, recorded as the real length when the built units belong to this outdoor,
        /// and compared with the saved metric string. A mismatch turns both labels red and sets the
        /// status message. Example: 42.3 + 5 + 2 = 49.3 against a saved 50.
        /// </summary>
        private void dispTotalPipeLength()
        {
            if (!groupBox3.Visible)
                return;

            UnitConversion uc = new UnitConversion();
            string ls = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            this.lbl_TtalPLength.Text = uc.CnvertActLemgth(gd_TtlPPLength, false) + ls;
            Color tMainColor = Color.FromArgb(30, 105, 69);
            set_stsMessage = "";
            // Needs a valid longest index and at least one outdoor length; otherwise the computed
            // label is cleared and the colour stays green.
            if (gi_MaxPlengthIndrIdx >= 0 && g_IndrPipeLength.Count > gi_MaxPlengthIndrIdx && g_OutdrPipeLength.Count > 0) 
            {
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == 0.ToString())
                {
                    this.lbl_ActPLength.Text = gs_ActPLength + ls;
                }
                else
                {
                    this.lbl_ActPLength.Text = gs_ActPLength_ft + ls;
                }
                Double ld_PLength1 = g_IndrPipeLength[gi_MaxPlengthIndrIdx] + g_OutdrPipeLength[0];
                if (g_OutdrPipeLength.Count > 1)
                {
                    ld_PLength1 = ld_PLength1 + g_OutdrPipeLength[1];
                }
                Double ld_PplengthHi = ld_PLength1;
                ld_PLength1 = uc.round_Baselength(ld_PLength1);
                if (g_Outdr_Index == g_PbxOutdr_Index)
                {
                    set_realActPLength(ld_PLength1);
                }

                this.lbl_ActPLengthAct.Text = uc.CnvertActLemgth(ld_PplengthHi, false) + ls;
                // The comparison always uses the metric gs_ActPLength, even when feet are
                // displayed.
                if (uc.formatstdDegitDouble(enm_Preference.enm_Length, STC_GLB.Cnvrt_Double(gs_ActPLength)) != ld_PLength1)
                {
                    tMainColor = Color.Red;
                    set_stsMessage = STC_GLB.mgo_Dba.Get_Language(209);
                }
            }
            else
            {
                this.lbl_ActPLengthAct.Text = "";
            }
            this.lbl_ActPLength.ForeColor = tMainColor;
            this.lbl_ActPLength.TextAlign = ContentAlignment.MiddleRight;
            this.lbl_ActPLengthAct.ForeColor = tMainColor;
            this.lbl_ActPLengthAct.TextAlign = ContentAlignment.MiddleRight;

            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == 0.ToString())
            {
                this.lbl_HeightDiff.Text = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(gs_HeightDiff), false) + ls;
            }
            else
            {
                this.lbl_HeightDiff.Text = gs_HeightDiff_ft + ls;
            }
            ls = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
            // A positive check value shows the total with the remaining margin and a second line
            // with total plus extra against the check value; otherwise only the total, and label7
            // is hidden.
            if (dg_CheckRefgBase > 0)
            {
                string ls_RefCheck = STC_GLB.mgo_Dba.Get_Language(123);
                this.lbl_Refrigirant.Text = uc.CnvertActWeight(gd_TotalRefg) + "  " + ls + "( " + uc.CnvertActWeight(dg_CheckRefg) + " " + ls_RefCheck + " )";
                this.lbl_RefrigirantMass.Text = uc.CnvertActWeight(gd_TotalRefg + gd_fuctRefg) + "  " + ls + "( " + uc.CnvertActWeight(dg_CheckRefgBase) + " " + ls_RefCheck + " )";
            }
            else
            {
                this.lbl_Refrigirant.Text = uc.CnvertActWeight(gd_TotalRefg) + ls + "  ";
                this.lbl_RefrigirantMass.Text = "";
                label7.Visible = false;
            }
        }

        // Piping Length 계산
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Checked: mark lengths dirty, set PipeInFlg to 1 in the shared row and the dataset
            // row, and if the window is not showing, return to the default draw mode, turn on
            // length editing and open or keep the window per g_PipeLengthFormFlg. Unchecked: hide
            // errors and window, turn off editing, repaint any highlight blue, reset the real
            // length unless forced, set PipeInFlg 0 and move status 3 back to 0.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_Outdr_Index, Utils._Series });

            groupBox3.Visible = checkBox3.Checked;
            this.button1.Visible = checkBox3.Checked;
            this.button2.Visible = checkBox3.Checked;
            if (checkBox3.Checked)
            {
                gb_PLngthChange = true;
                Utils._dtRowOutdoor["PipeInFlg"] = 1;
                if (dr != null)
                {
                    dr["PipeInFlg"] = 1;
                }
                
                if (_PLfrm.FormStatus == false)
                {
                    // Clearing these rebuilds and redraws in default mode through
                    // indrUnit_sizeChange, the only mode in which clicks set lengths.
                    checkBox1.Checked = false;
                    checkBox2.Checked = false;
                    {
                        _drawP.PlngthMode = true;           // 배관 길이 수정 mode

                        PipeLengthFormControl(g_PipeLengthFormFlg);
                    }
                }
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
                _drawP.PlngthMode = false;
                PipeLengthFormControl(false);
                // Restores the highlighted pipe to blue before the error panel goes away.
                if (gi_UnitKind > 0)
                {
                    Pen p_pen;
                    p_pen = new Pen(Color.Blue, 3);
                    drow_ErrPipe(p_pen);
                    gi_UnitKind = 0;
                }
                if (gb_forced_checkBox3 == false)
                {
                    set_realActPLength(0);
                }

                Utils._dtRowOutdoor["PipeInFlg"] = 0;
                if (dr != null)
                {
                    dr["PipeInFlg"] = 0;
                }
                setStatusOfOutdoorInfo(0);
            }
            // Always true after a change, so a later check opens the window unless
            // SetOutdoorInfo2_dtRowOutdoor clears the flag first.
            g_PipeLengthFormFlg = true;
            pictureBox1.Refresh();
        }
        private void PipeLengthFormControl(Boolean pb_Flg)
        {
            // FormStatus is set before showing or hiding, so handlers that read it see the new
            // state.
            _PLfrm.FormStatus = pb_Flg;

            if (pb_Flg)
            {
                // The window's position is taken from this form's current top-left before every
                // show.
                ThisTopLeft();
                _PLfrm.init_others(13);
                _PLfrm.Show();
                _PLfrm.Focus();
            }
            else
            {
                _PLfrm.Hide();
            }
        }
        private void ThisTopLeft()
        {
            CommonModule cm = new CommonModule();
            int[] li_Left_Top = cm.getDisplayLeftTop(this);     // 현재 활성화되어 있는 폼의 LEFT, TOP을 받아 온다 
            _PLfrm.ParentsTopLeft = li_Left_Top;
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Draws _bmp at the origin over the box image; drawer changes appear only after
            // pictureBox1.Refresh.
            if (_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }
        #endregion

        #region << Start of Change Unit and ActPLength >>
        /// <summary>
        /// Dispatches on the button's Name. Combine, header and release redraw and mark the form
        /// modified only when the drawer reports success; up and down always reorder, redraw and
        /// mark it. When checkBox3 is on and an edit happened, the check chain runs again with the
        /// dirty flag set.
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            Boolean lb_res = false;
            ToolStripButton tp_Btn = (ToolStripButton)sender;
            if (tp_Btn.Name == "tsBtn_Combine")
            {
                if (_drawP.Engine_Combine() == true)
                {
                    DrawPipingForm(false);
                    _ModifyFlg = true;
                    lb_res = true;
                }
            }
            else if (tp_Btn.Name == "tsBtn_Header")
            {
                if (_drawP.Engine_Header() == true)
                {
                    DrawPipingForm(false);
                    _ModifyFlg = true;
                    lb_res = true;
                }
            }
            else if (tp_Btn.Name == "tsBtn_Release")
            {
                if (_drawP.Engine_Release() == true)
                {
                    DrawPipingForm(false);
                    _ModifyFlg = true;
                    lb_res = true;
                }
            }
            else if (tp_Btn.Name == "tsBtn_Up")
            {
                _drawP.changeOrder(-1);
                DrawPipingForm(false);
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                lb_res = true;
            }
            else if (tp_Btn.Name == "tsBtn_Dpwn")
            {
                _drawP.changeOrder(1);
                DrawPipingForm(false);
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                lb_res = true;
            }
            else if (tp_Btn.Name== "tsBtn_Qstn")
            {
                Information_Form info = new Information_Form(DisplayNo);
                info.Owner = this;
                info.ShowDialog(this);
                info.Dispose();
            }
            // Non-short-circuit AND of two bools; both sides are cheap, so the result is the same
            // as &&.
            if (checkBox3.Checked & lb_res)
            {
                gb_PLngthChange = true;
                PipeLengthCheckStream();
            }
        }
        private void tsBtn2_Click(object sender, EventArgs e)
        {
            Boolean lb_res = false;
            // Set before the dialog opens, so MakeConnectInfo rebuilds the connection rows even
            // when the dialog is cancelled.
            _ModifyFlg = true;

            ToolStripButton tp_Btn = (ToolStripButton)sender;

            if(tp_Btn.Name =="tsBtn_Modify")
            {
                Disp_PipingSetting();
            }

            if (checkBox3.Checked & lb_res)
            {
                gb_PLngthChange = true;
                PipeLengthCheckStream();
            }
        }

        /// <summary>
        /// Moves the drawer's history pointer by pi_Kind, rebuilds the view order from that history
        /// entry and redraws.
        /// </summary>
        private void Do_Undo(int pi_Kind)
        {
            _drawP.HistPointer += pi_Kind;
            _drawP.changeViewOrder();   // Move and Height Change Event에서 초기화하지 않음.
            DrawPipingForm(false);
        }
        /// <summary>
        /// Writes the CnectOrder values saved in gdt_Indoor back into the indoor dataset, deletes
        /// every connection row of the view, then rebuilds units and redraws from that state.
        /// </summary>
        private void Reset_Narabi()
        {
            if (gdt_Indoor == null)
                return;

            foreach (DataRow dtR in gdt_Indoor.Rows)
            {
                DataRow drIndoor = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { dtR["INDR_Index"].ToString(), Utils._Series });
                drIndoor["CnectOrder"] = STC_GLB.Cnvrt_int(0, dtR["CnectOrder"].ToString());
            }
            if (g_dtViwConnect.Count > 0)
            {
                // Deletes from the end so remaining view indices stay valid while rows leave the
                // view.
                for (int i = g_dtViwConnect.Count - 1; i >= 0 ; i--)
                {
                    g_dtViwConnect.Delete(i);
                }
            }
            if (g_SelectItem != null)
            {
                make_IndoorPipeUnit(g_SelectItem.ItemKey);
                DrawPipingForm(false);
            }
        }
        /// <summary>
        /// Runs only after an edit and once units exist. Deletes this outdoor's rows in connection
        /// table 1, then adds one row per unit per level with order index + 1, level, group number,
        /// SPInfo and model-code sums; HdrInfo is written only on the unit's current level, 0
        /// elsewhere. Example: a unit with three levels and CurrentDan 2 gets three rows, with its
        /// header value on Dan 2.
        /// </summary>
        public void MakeConnectInfo()
        {
            if (_ModifyFlg == false)
                return;
            if (g_dtViwIndr == null)
                return;

            // Delete only marks existing rows; rows added since the last accept are removed at
            // once, so the loop does not disturb the array it walks.
            DataRow[] drList = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + g_Outdr_Index.ToString());
            foreach (DataRow drNew in drList)
            {
                drNew.Delete();
            }

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int danGr = 0; danGr < g_IndrUnit[i].DanGrNo.Count; danGr++)
                {
                    DataRow drNew = Utils._dstOutdoor.Tables[1].NewRow();
                    drNew["Outdr_Index"] = g_Outdr_Index;
                    drNew["Series"] = Utils._Series;
                    drNew["CnectOrder"] = g_IndrUnit[i].index + 1;
                    drNew["Dan"] = danGr;
                    drNew["DanInfo"] = g_IndrUnit[i].DanGrNo[danGr];
                    if (g_IndrUnit[i].CurrentDan == danGr)
                    {
                        drNew["HdrInfo"] = g_IndrUnit[i].HdrInfo;
                    }
                    else
                    {
                        drNew["HdrInfo"] = 0;
                    }
                    drNew["SPInfo"] = g_IndrUnit[i].SPInfo[danGr];
                    drNew["Sum_INDR_ModelCD_Hor"]=g_IndrUnit[i].TtlModelCD[danGr].Hol;
                    drNew["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[danGr].Ver;

                    Utils._dstOutdoor.Tables[1].Rows.Add(drNew);

                }
            }
        }
        private void Piping_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the length window only while it is showing.
            if (_PLfrm.FormStatus)
            {
                _PLfrm.Close();
            }
        }
        public void FormClosingProsess()
        {
            CommonModule cm = new CommonModule();
            cm.OutdoorProtectFlag(evviren_ListView1);
        }
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }
        /// <summary>
        /// Mapping: both boxes give mode 3, checkBox1 alone 2, checkBox2 alone 1, neither 0. Units
        /// are rebuilt and redrawn only when they belong to the selected outdoor, and lengths are
        /// rechecked only in mode 0; the list selection is then set again to the current item.
        /// </summary>
        private void indrUnit_sizeChange()
        {
            if (checkBox1.Checked)
            {
                if (checkBox2.Checked)
                {
                    g_DrawMode = 3;
                }
                else
                {
                    g_DrawMode = 2;
                }
            }
            else
            {
                if (checkBox2.Checked)
                {
                    g_DrawMode = 1;
                }
                else
                {
                    g_DrawMode = 0;
                }
            }
            if (g_PbxOutdr_Index == g_Outdr_Index)
            {
                ConvertIndoorUnit();
                DrawPipingForm(false);
                if (checkBox3.Checked && g_DrawMode == 0)
                {
                    gb_PLngthChange = true;
                    PipeLengthCheckStream();
                }
            }

            evviren_ListView1.selectItem = g_SelectItem.Index;
            
        }
        #endregion
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Swallows the MouseUp that follows the double click which opened the length window.
            if (wb_Dblclick)
            {
                wb_Dblclick = false;
                return;
            }
            // Lengths are written only while the window is showing and checkBox3 is on; other
            // clicks do nothing.
            if (_PLfrm.FormStatus == false)
                return;
            if (checkBox3.Checked)
            {
                int li_Idx, li_dan;
                int li_kind = FM_CalcClickArea(e, out li_Idx, out li_dan);

                if (li_kind >= 0)
                {
                    // Sets both flags: gb_Plengthchange so the clicked lengths get stored,
                    // gb_PLngthChange so the next check recomputes.
                    _drawP.Set_PipeLength(li_kind, li_Idx, li_dan, _PLfrm.txt_Length);
                    gb_Plengthchange = true;
                    pictureBox1.Refresh();
                    gb_PLngthChange = true;
                }
            }
        }

        /// <summary>
        /// Hit-tests a click only in draw mode 0; other modes and a discontinued, not-ignored
        /// outdoor return -1. Left of BiasX - Pwidth is the outdoor area (kind 0), split into bands
        /// below OutDrBiasY; elsewhere is the indoor area (kind 1), with level and row taken from
        /// the grid. Example: BiasX 100, Pwidth 50, x 180 gives level ceil(80 / 50) = 2; BiasY 40,
        /// PHeight 30, y 60 gives ceil(50 / 30) - 1 = 1.
        /// </summary>
        private int FM_CalcClickArea(MouseEventArgs e, out int pi_Idx, out int pi_dan)
        {
            pi_Idx = 0;
            pi_dan = 0;

            int li_kind = -1;
            int lix_Y_Bitwn = _drawP.BiasX;
            int liy_Y_Bitwn = _drawP.BiasY;
            int liWidth = _drawP.Pwidth;
            int liHeight = _drawP.PHeight;
            int liOutdrY = _drawP.OutDrBiasY;
            int liOutdrWidth = _drawP.OutdrWidth;
            int liOutdrBitwn = _drawP.OutrBitwn;

            if (gb_IgnorStatus == false && Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return li_kind;
            }

            int li_dan2 = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                li_dan2++;
            }
            if (g_DrawMode == 0)
            {
                // Bands from OutDrBiasY: up to one width is (1, 0), the next band up to Bitwn -
                // width is (2, 1), the rest of that Bitwn is (2, 0), the following Bitwn is (3,
                // 0); anything lower matches nothing.
                if (e.X < lix_Y_Bitwn - liWidth)
                {
                    li_kind = 0;
                    if (e.Y <= liOutdrY + liOutdrWidth)
                    {          // outdr gas
                        pi_Idx = 1;
                        pi_dan = 0;
                    }
                    else if (liOutdrY + liOutdrWidth < e.Y && e.Y < liOutdrY + liOutdrWidth + liOutdrBitwn - liOutdrWidth)
                    {      // outdr liquid
                        pi_Idx = 2;
                        pi_dan = 1;
                    }
                    else if (liOutdrY + liOutdrWidth + liOutdrBitwn - liOutdrWidth < e.Y && e.Y <= liOutdrY + liOutdrWidth + liOutdrBitwn)
                    {      // outdr liquid
                        pi_Idx = 2;
                        pi_dan = 0;
                    }
                    else if (liOutdrY + liOutdrWidth + liOutdrBitwn < e.Y && e.Y <= liOutdrY + liOutdrWidth + liOutdrBitwn * 2)
                    {
                        pi_Idx = 3;
                        pi_dan = 0;
                    }
                    else
                    {
                        pi_Idx = -1;
                        pi_dan = -1;
                        li_kind = -1;
                    }
                    
                }
                else
                {
                    li_kind = 1;
                    if (e.X <= lix_Y_Bitwn)
                    {
                        pi_dan = 0;
                    }
                    else
                    {
                        pi_dan = (int)Math.Ceiling((e.X - (lix_Y_Bitwn * 1.0)) / liWidth);
                    }

                    // Levels beyond depth + 1 fall outside the drawing and are rejected.
                    if (li_dan2 + 1 < pi_dan)
                    {
                        pi_dan = -1;
                        li_kind = -1;
                    }

                    pi_Idx = (int)Math.Ceiling((e.Y - (liy_Y_Bitwn * 1.0 - liHeight * 1.0)) / liHeight);
                    pi_Idx = pi_Idx - 1;
                    if (pi_Idx < 0)
                    {
                        pi_Idx = -1;
                        li_kind = -1;
                    }
                    else
                    {
                        // The row counts drawn positions, gaps included; mapping it to an indoor
                        // sequence number rejects clicks on empty slots.
                        pi_Idx = FMrealSerchIndoorIdx(pi_Idx);
                        if (pi_Idx < 0)
                        {
                            pi_Idx = -1;
                            li_kind = -1;
                        }
                    }
                }
            }

            return li_kind;
        }
        /// <summary>
        /// Maps a drawn position to the 0-based sequence number of the unit drawn there, using the
        /// same walk as Disp_FMIndoorUnit. A position on an empty slot, or past the last one, gives
        /// -1. Example: types 2 and 3, slots [1,0,0] and [2,3,0]: position 1 gives -1, position 2
        /// gives 1.
        /// </summary>
        private int FMrealSerchIndoorIdx(int pi_Idx)
        {
            int li_IdxRet = -1;
            int j = -1;
            int li_k = -1;
            for (int i = 0; i < 3; i++)
            {
                if (gi_BranchType[i] != 0)
                {          // 갯수만큼 for문을 돈 다음 
                    for (int li_J = 0; li_J < 3; li_J++)
                    {
                        if (gl_IndrInfo[i][li_J].index != 0)
                        {     // index이다 
                            j++;
                            li_k++;
                        }
                        else if (li_J < gi_BranchType[i])
                        {
                            li_k++;
                        }
                        // Tested after the counters move for this slot; slots that move neither
                        // counter cannot match because the earlier equal position already
                        // returned.
                        if (pi_Idx == li_k)
                        {
                            return (gl_IndrInfo[i][li_J].index != 0) ? j : -1;
                        }
                    }
                }
            }


            return li_IdxRet;
        }
        /// <summary>
        /// Inverse of FMrealSerchIndoorIdx: takes a unit's sequence number and returns its drawn
        /// position. Example: with the same layout, sequence 1 gives position 2; unknown numbers
        /// give -1.
        /// </summary>
        private int FMrealSerchIndoorPosIdx(int pi_Idx)
        {
            int li_Ret = -1;

            int j = -1;
            int li_k = -1;
            for (int i = 0; i < 3; i++)
            {
                if (gi_BranchType[i] != 0)
                {          // 갯수만큼 for문을 돈 다음 
                    for (int li_J = 0; li_J < 3; li_J++)
                    {
                        if (gl_IndrInfo[i][li_J].index != 0)
                        {     // index이다 
                            j++;
                            li_k++;
                            if (pi_Idx == j)
                            {
                                return li_k;
                            }
                        }
                        else if (li_J < gi_BranchType[i])
                        {
                            li_k++;
                        }
                    }
                }
            }

            return li_Ret;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // Opens the window only while lengths are being edited and it is not showing; clearing
            // the mode boxes returns the drawing to mode 0 first.
            if (checkBox3.Checked && _PLfrm.FormStatus == false)
            {
                wb_Dblclick = true;
                checkBox1.Checked = false;
                checkBox2.Checked = false;
                PipeLengthFormControl(true);
            }
        }

        //**********************************************
        // 배관 길이 오류 처리
        //**********************************************
        private void button1_Click(object sender, EventArgs e)
        {
            // Returns to mode 0 before opening the window, since clicks are resolved only there.
            checkBox1.Checked = false;
            checkBox2.Checked = false;
            PipeLengthFormControl(true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Lengths are reset only after the user confirms.
            if (Utils.ShowYesDialog(MessageType.ResetPipeLength) == DialogResult.Yes)
            {
                Rest_PipeLength();
            }
        }
        /// <summary>
        /// Deletes every stored indoor and outdoor length row from the end, zeroes the real actual
        /// length, rereads the now empty lengths into the units and drawer, redraws without the
        /// discontinued test, and reruns the checks with the dirty flag set.
        /// </summary>
        private void Rest_PipeLength()
        {
            if (g_dtViwIndrPP.Count > 0)
            {
                for (int i = g_dtViwIndrPP.Count-1; i >= 0; i--)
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
            set_realActPLength(0);
            for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
            {
                g_IndrUnit[idx].PipeDLngth = gCF_Piping.get_PipeDlength(idx + 1, g_dtViwIndrPP);
                g_IndrUnit[idx].PipeCLength = gCF_Piping.get_PipeClength(idx + 1, g_dtViwIndrPP);
            }
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);

            DrawPipingForm(true);
            gb_PLngthChange = true;
            PipeLengthCheckStream();

        }

        /// <summary>
        /// Reads the error table written by CheckPipeLengthError and returns its row count. Rows
        /// fill the grid and the panel is turned off then on; no rows hides the panel and repaints
        /// any highlighted pipe blue.
        /// </summary>
        private int disp_PPErrorGrid()
        {
            gdt_PPError = STC_GLB.mgo_Dba.get_PipeLengthError();
            int li_RowCount = gdt_PPError.Rows.Count;
            if (li_RowCount > 0)
            {
                gCF_Piping.Set_PPErrorGrid(gdt_PPError, g_IndrUnit, null);
                dg_Error.DataSource = gdt_PPError;
                gCF_Piping.ErrorPanelCntrol(false);
                gCF_Piping.ErrorPanelCntrol(true);
                return li_RowCount;
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
                if (gi_UnitKind > 0)
                {       // 상황을 회복
                    Pen p_pen;
                    p_pen = new Pen(Color.Blue, 3);
                    drow_ErrPipe(p_pen);
                    gi_UnitKind = 0;
                }
            }
            return li_RowCount;
        }

        private void dg_Error_SelectionChanged(object sender, EventArgs e)
        {
            // With checkBox2 checked, selection changes neither clear nor draw highlights.
            if (checkBox2.Checked == true)
                return;

            if (gi_UnitKind > 0)
            {       // 상황을 회복
                Pen p_pen;
                p_pen = new Pen(Color.Blue, 3);
                drow_ErrPipe(p_pen);
                gi_UnitKind = 0;
            }
            if (dg_Error.SelectedRows.Count > 0)
            {
                // gi_UnitKind is set before the negative-index test, so a row with a negative
                // index draws nothing now but is still repainted blue on the next change.
                gi_UnitKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitKind"].Value.ToString());
                gi_UnitIndex = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitIndex"].Value.ToString());
                gi_ErrKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["ErrKind"].Value.ToString());

                if (gi_UnitIndex < 0)
                    return;
                
                Pen p_pen;
                p_pen = new Pen(Color.Orange, 3);
                drow_ErrPipe(p_pen);
            }
        }

        /// <summary>
        /// Chooses which pipes to draw from the saved unit kind, unit index and error kind, using
        /// the given pen; the same call with blue restores exactly what orange highlighted. Kind 2
        /// draws outdoor segments, error 10 adding every indoor run; other kinds draw indoor runs,
        /// all of them for error 13, and errors 3 and 8 add outdoor segment 0. The box is refreshed
        /// at the end.
        /// </summary>
        private void drow_ErrPipe(Pen p_pen)
        {
            int li_OutdrPosition = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            if (gi_UnitKind == 2)
            {
                if (gi_ErrKind == 5)
                {     // 연결구간 오류 오류
                    // Index 1 draws segment 0, index 2 draws segments -1 and 1, and any other
                    // index draws -1, -2 and -3.
                    if (gi_UnitIndex == 1)
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, li_OutdrPosition);
                    }
                    else if (gi_UnitIndex == 2)
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, -1, li_OutdrPosition);
                        _drawP.Draw_EachOutdoorPiping(p_pen, 1, li_OutdrPosition);
                    }
                    else
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, -1, li_OutdrPosition);      // header
                        _drawP.Draw_EachOutdoorPiping(p_pen, -2, li_OutdrPosition);
                        _drawP.Draw_EachOutdoorPiping(p_pen, -3, li_OutdrPosition);
                    }
                }
                else if (gi_ErrKind == 10)
                {    // FM 최장배관길이
                    _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, li_OutdrPosition);                           // -1pos
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        _drawP.Draw_EachIndoorPipingFM(p_pen, i, true, false, 2);                       // 본관에서 실내기까지
                    }
                }
                else
                {
                    _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, li_OutdrPosition);            // -1pos
                }
            }
            else
            {
                if (gi_ErrKind == 13)
                {    // FM 총배관 길이
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        _drawP.Draw_EachIndoorPipingFM(p_pen, i, true, false, 1);                       // 본관에서 실내기까지
                    }
                }
                else if (gi_ErrKind == 11 || gi_ErrKind == 12)
                {    // FM 최단 배관길이, 최장 배관길이
                    _drawP.Draw_EachIndoorPipingFM(p_pen, gi_UnitIndex, true, false, 1);
                }
                else
                {
                    _drawP.Draw_EachIndoorPipingFM(p_pen, gi_UnitIndex, true, false, 0);             // 순수 배관만
                    if (gi_ErrKind == 3 || gi_ErrKind == 8)
                    {                       // 배관 최장 오류 상황 추가
                        _drawP.Draw_EachOutdoorPiping(p_pen, 0, li_OutdrPosition);                        // -1pos
                    }
                }
            }
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Writes each unit's level group numbers on one console line, separated by commas.
        /// </summary>
        private void DebugPrint()
        {
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int danGr = 0, loopTo = g_IndrUnit[i].DanGrNo.Count; danGr < loopTo; danGr++)
                    Console.Write("{0}, ", g_IndrUnit[i].DanGrNo[danGr]);
                Console.WriteLine();
            }
        }
        /// <summary>
        /// Opens the indoor settings dialog modally; on OK it takes the edited indoor view and
        /// connection table, writes the connection info into the outdoor dataset, rebuilds the
        /// units and redraws. Lengths are rechecked only in draw mode 0.
        /// </summary>
        private void Disp_PipingSetting()
        {
            // modify indoor 폼 열기 
            FM_PipingSetting_Form pSF = new FM_PipingSetting_Form();
            pSF.dtViwIndoor  = g_dtViwIndr;
            pSF.dtViwConnect = g_dtViwConnect;
            pSF.StartPosition = FormStartPosition.CenterParent;
            pSF.ShowDialog();
            if (DialogResult.OK == pSF.DialogResult)      // modify/copy
            {
                g_dtViwIndr = pSF.dtViwIndoor;
                DataTable dt = pSF.DtbConnect;

                CommonModule cm = new CommonModule();
                cm.Set_FMConnectInfo2dstOutdoor(g_Outdr_Index.ToString(), dt);
                make_IndoorPipeUnit(g_SelectItem.ItemKey);
                DrawPipingForm(false);
                if (checkBox3.Checked && g_DrawMode == 0)
                {
                    gb_PLngthChange = true;
                    PipeLengthCheckStream();
                }
            }
        }

        /// <summary>
        /// Writes the value into the shared row and the dataset row, then passes it to the drawer;
        /// callers use 0 to clear it.
        /// </summary>
        private void set_realActPLength(Double pd_MxLngth)
        {
            CommonModule cm = new CommonModule();
            Utils._dtRowOutdoor["realActPLength"] = pd_MxLngth;
            cm.set_realActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(), pd_MxLngth);
            gCF_Piping.set_drawP_ActPLength(_drawP);
        }

        /// <summary>
        /// Acts only while lengths are edited and the last error read had no rows. A discontinued
        /// outdoor gets list status 2 and the ignore flag, so later checks and clicks go on despite
        /// that status; otherwise the list icon follows the stored status.
        /// </summary>
        private void PipeLengthChange()
        {
            if (gdt_PPError != null && gdt_PPError.Rows.Count == 0 && checkBox3.Checked)
            {
                // A true result turns the computed-length label blue and clears the status
                // message.
                if( gCF_Piping.ActualPipeLengthModified(2,Utils._dtRowOutdoor))
                {
                    this.lbl_ActPLengthAct.ForeColor = Color.Blue;
                    set_stsMessage = "";
                }
                if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")        // Discontinued 
                {
                    changeWorning2ListView(2);
                    gb_IgnorStatus = true;
                    set_stsMessage = STC_GLB.mgo_Dba.Get_Language(328);
                }
                else
                {
                    changeWorning2ListView(STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()));
                }
            }
        }
	}
}
