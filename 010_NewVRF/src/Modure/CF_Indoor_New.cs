using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// The class creates no controls of its own: each control field is assigned by the host through
    /// the write-only properties below. Calling a method before the controls it touches are
    /// assigned throws NullReferenceException. A few paths test for null first (combRC, combLevel,
    /// button1, nmTextBox5 and nmTextBox6 in disp_NewIndoor, and combRC in get_eachDefaultValue),
    /// so those controls may stay unassigned there.
    /// </summary>
    public class CF_Indoor_New
    {
        #region "Primitive Setting"
        /// <summary>
        /// Set through Mode. The save methods add a new row when it is 0; otherwise they find the
        /// row by (gi_IndrIdx, Utils._Series) and overwrite it. CombTypeDefault acts only at 0,
        /// checkInputData runs its range checks only at 1 or below, and Check_Airflow_Limit and
        /// init_PrimarySetting_RadioBtn treat 2 specially.
        /// </summary>
        private int gi_Mode;
        /// <summary>
        /// Key of the single unit being edited, paired with Utils._Series when its row is looked
        /// up. make_NewIndoorName overwrites it with the largest stored index plus one. The edit
        /// branches of the disp_* methods reload it from the row's INDR_Index, so a later save
        /// addresses that same row.
        /// </summary>
        private int gi_IndrIdx;
        /// <summary>
        /// Counter appended to a generated unit name. make_NewIndoorName sets it before it builds
        /// the name, and the mode-0 display paths then copy it into the working row's Name_Index.
        /// </summary>
        private int gi_NameIdx;
        /// <summary>
        /// Set through Discon. In the edit branch of disp_NewIndoor a value of -1 disables the RC
        /// combo.
        /// </summary>
        private int gi_Discon;

        private UnitConversion UC = new UnitConversion();
        private DataAccess_Class DA = new DataAccess_Class();
        private SimpleSetting_Class SM = new SimpleSetting_Class();

        private Button button1;
        private Button button2;
        private Button button3;
        private GroupBox groupBox4;
        private RadioButton radioButton_AirFlow;
        private RadioButton radioButton_Press;

        private ComboBox combModel;
        private ComboBox combType;
        private ComboBox combRC;

        /// <summary>
        /// The numbered boxes change role by unit kind. For ordinary units: 1 = xTmp_C, 2 =
        /// xRH_TmH, 3 = xRqTC, 4 = xRqSC, 5 = xPressure, 6 = xAirFlow, 7 = xRqHC, 8 = xTempH. The
        /// outside-air path uses 1 to 3 with 3 holding xTempH. The DX-kit path adds 9 to 12 and 14
        /// for discharge, rated and heat-exchanger values.
        /// </summary>
        private NmTextBox nmTextBox1;
        private NmTextBox nmTextBox2;
        private NmTextBox nmTextBox3;
        private NmTextBox nmTextBox4;
        private NmTextBox nmTextBox5;
        private NmTextBox nmTextBox6;
        private NmTextBox nmTextBox7;
        private NmTextBox nmTextBox8;
        private NmTextBox nmTextBox9;
        private NmTextBox nmTextBox10;
        private NmTextBox nmTextBox11;
        private NmTextBox nmTextBox12;
        private NmTextBox nmTextBox14;

        private TextBox txt_Name;
        private TextBox txt_Address;

        private CheckBox checkBox1;

        /// <summary>
        /// The two combos feed Idx_Inside_C and Idx_Inside_H on the outside-air path. Their
        /// ValueMember is read on save and a -1 entry is treated as "keep".
        /// </summary>
        private ComboBox cmbCoolingInside;
        private ComboBox cmbHeatingInside;

        private TextBox Txbx_DxModelName;

        private RadioButton radioButton1;
        private RadioButton radioButton2;

        /// <summary>
        /// Only the V2 outside-air save reads these labels' text, into Discg_DBT_C, Discg_WBT_C and
        /// xInsideTmp_C. Nothing in this class writes them.
        /// </summary>
        private Label lbl_Insd_DBT;
        private Label lbl_Insd_WBT;

        private ComboBox combLevel;

        /// <summary>
        /// The field initializer runs once at construction, so this holds the first table of
        /// Utils._dstIndoor as it was then. Every Find below relies on that table's primary key
        /// being (index, series) in that order.
        /// </summary>
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0];
        /// <summary>
        /// Set through FutureFlag. A value of 1 makes the mode-0 display path of disp_NewIndoor
        /// generate a name of kind 3 instead of kind 0.
        /// </summary>
        private int gi_FutureFlag;
        #endregion

        #region "Differential Value of Indoor Input Form"
        public List<string> ModOutdrIndxes
        {
            set { gs_OutdrIdxes = value; }
        }
        private List<string> gs_OutdrIdxes = new List<string>();

        /// <summary>
        /// Row indexes walked by the SetMod* methods, Set_IndoorComment2Datatable, the two OAU
        /// checks and Check_AbsHumdty_MultModify; mode 2 of disp_NewIndoor also passes them to
        /// Make_MultiIndoorRC. The setter keeps the caller's list object, and
        /// SetModDXKitData2gdtIndoor pairs its entries by position with pb_Changable.
        /// </summary>
        public List<int> ModIndrIndxes
        {
            set { gi_IndrIdxes = value; }
        }
        private List<int> gi_IndrIdxes = new List<int>();

        /// <summary>
        /// Write-only. It stores the value in gi_Mode, which the save and check methods read to
        /// choose between add and overwrite.
        /// </summary>
        public Int32 Mode
        {
            set { gi_Mode = value; }
        }

        public Int32 IndrIdx
        {
            get { return gi_IndrIdx; }
            set { gi_IndrIdx = value; }
        }

        /// <summary>
        /// Readable so the host can pick up the counter that make_NewIndoorName or a display edit
        /// branch left here.
        /// </summary>
        public Int32 NameIdx
        {
            get { return gi_NameIdx; }
            set { gi_NameIdx = value; }
        }

        public Button Button1
        {
            set { button1 = value; }
        }

        public Button Button2
        {
            set { button2 = value; }
        }

        public Button Button3
        {
            set { button3 = value; }
        }
        public TextBox Txt_Name
        {
            set { txt_Name = value; }
        }

        public TextBox Txt_Address
        {
            set { txt_Address = value; }
        }

        public NmTextBox NmTextBox1
        {
            set { nmTextBox1 = value; }
        }

        public NmTextBox NmTextBox2
        {
            set { nmTextBox2 = value; }
        }

        public NmTextBox NmTextBox3
        {
            set { nmTextBox3 = value; }
        }

        public NmTextBox NmTextBox4
        {
            set { nmTextBox4 = value; }
        }

        public NmTextBox NmTextBox5
        {
            set { nmTextBox5 = value; }
        }

        public NmTextBox NmTextBox6
        {
            set { nmTextBox6 = value; }
        }

        public NmTextBox NmTextBox7
        {
            set { nmTextBox7 = value; }
        }

        public NmTextBox NmTextBox8
        {
            set { nmTextBox8 = value; }
        }

        public NmTextBox NmTextBox9
        {
            set { nmTextBox9 = value; }
        }

        public NmTextBox NmTextBox10
        {
            set { nmTextBox10 = value; }
        }

        public NmTextBox NmTextBox11
        {
            set { nmTextBox11 = value; }
        }

        public NmTextBox NmTextBox12
        {
            set { nmTextBox12 = value; }
        }

        public CheckBox CheckBox1
        {
            set { checkBox1 = value; }
        }
        public ComboBox CombType
        {
            set { combType = value; }
        }

        public ComboBox CombModel
        {
            set { combModel = value; }
        }

        public ComboBox CombRC
        {
            set { combRC = value; }
        }

        public GroupBox GroupBox4
        {
            set { groupBox4 = value; }
        }

        public Int32 Discon
        {
            set { gi_Discon = value; }
        }

        public ComboBox CombCoolInside
        {
            set { cmbCoolingInside = value; }
        }
        public ComboBox CombHeatInside
        {
            set { cmbHeatingInside = value; }
        }
        public TextBox DxModelName
        {
            set { Txbx_DxModelName = value; }
        }

        public NmTextBox NmTextBox14
        {
            set { nmTextBox14 = value; }
        }

        public RadioButton RadioButton1
        {
            set { radioButton1 = value; }
        }

        public RadioButton RadioButton2
        {
            set { radioButton2 = value; }
        }

        public Label label_Insd_DBT
        {
            set { lbl_Insd_DBT = value; }
        }

        public Label label_Insd_WBT
        {
            set { lbl_Insd_WBT = value; }
        }

        public ComboBox CombLevel
        {
            set { combLevel = value; }
        }

        public int FutureFlag
        {
            set { gi_FutureFlag = value; }
        }
        public RadioButton RadioBtn_AirFlow
        {
            set { radioButton_AirFlow = value; }
        }

        public RadioButton RadioBtn_Press
        {
            set { radioButton_Press = value; }
        }
        #endregion

        #region "Display Function"

        /// <summary>
        /// Fills the ordinary indoor-unit controls from Utils._dtRowIndoor. With pi_Mode 2, stored
        /// values are shown as they are and any value below -9000 is blanked. Every other mode
        /// first sets the name and indexes; mode 0 generates them and writes fresh values into the
        /// working row. It then loads defaults when INDR_Index is DBNull, or else stored values,
        /// where the exact text "-9999" is replaced by get_eachDefaultValue. pi_INDR_Type feeds
        /// only the default RC and default lookups.
        /// </summary>
        public void disp_NewIndoor(Int32 pi_Mode, int pi_INDR_Type)
        {
            // This local, of type DataAccessIF_Class, hides the class field of the same name
            // inside this method. Make_CombBox_DidtZone and Make_MultiIndoorRC below are therefore
            // called on this local instance.
            DataAccessIF_Class DA = new DataAccessIF_Class();
            // Mode 2 hides button1 and makes the name read-only. The MA_Flag text sets the check
            // box: "1" checks it and also selects the stored model, "0" clears it, and any other
            // text sets Indeterminate. SetModIndrData2gdtIndoor reads Indeterminate as "leave
            // type, MA_Flag and model unchanged".
            if (pi_Mode == 2)
            {
                button1.Visible = false;
                txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();
                txt_Name.Enabled = false;
                if (Utils._dtRowIndoor["MA_Flag"].ToString() == "1")
                {
                    checkBox1.Checked = true;

                    // A stored type of 0 leaves the type combo as it is. A type of -1 rebuilds the
                    // combo with option {1} before -1 is selected. Any other value is selected
                    // directly. The same three-way rule repeats in the two branches below.
                    Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                    if (li_type != 0)
                    {
                        if (li_type == -1)
                        {
                            string[] ss = { Utils._Series };
                            DA.Make_CombBox_DidtZone(combType, 1, ss, new int[] { 1 });
                        }
                        combType.SelectedValue = li_type;
                    }

                    combModel.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                }
                else if (Utils._dtRowIndoor["MA_Flag"].ToString() == "0")
                {
                    checkBox1.Checked = false;

                    Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                    if (li_type != 0)
                    {
                        if (li_type == -1)
                        {
                            string[] ss = { Utils._Series };
                            DA.Make_CombBox_DidtZone(combType, 1, ss, new int[] { 1 });
                        }
                        combType.SelectedValue = li_type;
                    }
                }
                else
                {
                    checkBox1.CheckState = CheckState.Indeterminate;

                    Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                    if (li_type != 0)
                    {
                        if (li_type == -1)
                        {
                            string[] ss = { Utils._Series };
                            DA.Make_CombBox_DidtZone(combType, 1, ss, new int[] { 1 });
                        }
                        combType.SelectedValue = li_type;
                    }
                }

                // The RC combo is rebuilt from the list of selected row indexes before a value is
                // selected. A stored RC1_Type of "-1" asks Make_MultiIndoorRC for option {2}, and
                // anything else asks for option {1}.
                if (combRC != null)
                {
                    if (Utils._dtRowIndoor["RC1_Type"].ToString() == "-1")
                    {
                        DA.Make_MultiIndoorRC(combRC, gi_IndrIdxes, Utils._Series, new int[] { 2 });
                    }
                    else
                    {
                        DA.Make_MultiIndoorRC(combRC, gi_IndrIdxes, Utils._Series, new int[] { 1 });
                    }

                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                }

                // Each stored value that converts below -9000 is shown blank. For example, xTmp_C
                // "-9999" leaves nmTextBox1 empty, while "26" is shown as "26". The same test
                // repeats for each field below.
                nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTmp_C"].ToString()) < -9000)
                {
                    nmTextBox1.Text = "";
                }

                nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRH_TmH"].ToString()) < -9000)
                {
                    nmTextBox2.Text = "";
                }

                nmTextBox3.Text = Utils._dtRowIndoor["xRqTC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqTC"].ToString()) < -9000)
                {
                    nmTextBox3.Text = "";
                }

                nmTextBox4.Text = Utils._dtRowIndoor["xRqSC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqSC"].ToString()) < -9000)
                {
                    nmTextBox4.Text = "";
                }

                nmTextBox8.Text = Utils._dtRowIndoor["xTempH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTempH"].ToString()) < -9000)
                {
                    nmTextBox8.Text = "";
                }

                nmTextBox7.Text = Utils._dtRowIndoor["xRqHC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqHC"].ToString()) < -9000)
                {
                    nmTextBox7.Text = "";
                }

                // The host may leave the airflow and pressure boxes unassigned, so each box is
                // filled only when it exists.
                if (nmTextBox6 != null)
                {
                    nmTextBox6.Text = Utils._dtRowIndoor["xAirFlow"].ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xAirFlow"].ToString()) < -9000)
                    {
                        nmTextBox6.Text = "";
                    }
                }

                if (nmTextBox5 != null)
                {
                    nmTextBox5.Text = Utils._dtRowIndoor["xPressure"].ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xPressure"].ToString()) < -9000)
                    {
                        nmTextBox5.Text = "";
                    }
                }

                // Level applies to the V2 series only. A stored Level_ID of -1 first rebuilds the
                // combo through Make_CombBox kind 16 with option {1} and then selects -1; any
                // other value is selected directly.
                if (combLevel != null)
                {
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        int li_val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Level_ID"].ToString());
                        if (li_val == -1)
                        {
                            string[] ws_param = { "" };
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(combLevel, 16, ws_param, new int[] { 1 });
                        }
                        combLevel.SelectedValue = li_val;
                    }
                }
            }
            else
            {
                // make_NewIndoorName must run before the row writes below, because it assigns
                // gi_IndrIdx and gi_NameIdx and the next lines copy gi_NameIdx into the working
                // row. Outdr_Index and CnectOrder are reset to 0, and the display result columns
                // are blanked.
                if (pi_Mode == 0)
                {
                    // A FutureFlag of 1 takes the FutureUnit_Name prefix (kind 3). Any other value
                    // takes the IndoorName prefix (kind 0).
                    if (gi_FutureFlag == 1)
                    {
                        txt_Name.Text = make_NewIndoorName(3);
                    }
                    else
                    {
                        txt_Name.Text = make_NewIndoorName(0);
                    }
                    txt_Address.Text = "";
                    Utils._dtRowIndoor["Name_Index"] = gi_NameIdx;
                    Utils._dtRowIndoor["Outdr_Index"] = 0;
                    Utils._dtRowIndoor["CnectOrder"] = 0;
                    Utils._dtRowIndoor["xOutdoor"] = "";
                    Utils._dtRowIndoor["xCapaC"] = "";
                    Utils._dtRowIndoor["xCapaH"] = "";
                    Utils._dtRowIndoor["xTC"] = "";
                    Utils._dtRowIndoor["xHC"] = "";
                    Utils._dtRowIndoor["xSC"] = "";
                }
                else
                {
                    // Edit branch for one existing unit. A gi_Discon of -1 disables the RC combo.
                    if (gi_Discon == -1)
                    {
                        if (button1 != null)
                        {
                            button1.Visible = false;
                        }

                        if (combRC != null)
                        {
                            combRC.Enabled = false;
                        }
                    }
                    else
                    {
                        if (button1 != null)
                        {
                            button1.Visible = true;
                        }
                    }
                    if (button1 != null)
                    {
                        button1.Visible = false;
                    }

                    // The row's own INDR_Index and Name_Index are reloaded into the fields, so the
                    // save methods find and overwrite this row rather than add one.
                    gi_IndrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Index"].ToString());
                    gi_NameIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Name_Index"].ToString());
                    txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                    txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();
                }
                // A DBNull INDR_Index marks a row that has never been saved, so its controls
                // receive defaults instead of stored values.
                if (Utils._dtRowIndoor["INDR_Index"] == System.DBNull.Value)
                {
                    checkBox1.Checked = false;


                    // RC falls back to get_DafaultRCType in three cases: RC1_Type is empty, the
                    // stored value is not in the combo (SelectedItem is null after the
                    // assignment), or the selected entry's ValueMember reads as -1.
                    if (combRC != null)
                    {
                        if (Utils._dtRowIndoor["RC1_Type"].ToString() == "")
                        {
                            combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);
                        }
                        else
                        {
                            combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                            if (combRC.SelectedItem == null)
                            {
                                combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString()) == -1)
                                {
                                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);
                                }
                            }
                        }
                    }

                    // The stored temperatures are shown first. Only when all three convert to 0
                    // are they replaced by get_Default_IndoorTemp_VRF, whose entries [0], [1] and
                    // [2] go to boxes 1, 2 and 8. For example, "0","0","0" become the defaults,
                    // while "26","0","0" are kept.
                    nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                    nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                    nmTextBox8.Text = Utils._dtRowIndoor["xTempH"].ToString();

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox1.Text) == 0.0 && ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox2.Text) == 0.0 && ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox8.Text) == 0.0)
                    {
                        string[] ret_val = SM.get_Default_IndoorTemp_VRF();
                        nmTextBox1.Text = ret_val[0];
                        nmTextBox2.Text = ret_val[1];
                        nmTextBox8.Text = ret_val[2];
                    }

                    // On a never-saved row the required capacities always come from
                    // get_Default_RequiredCapa_VRF, whatever the row held; entries [0], [1] and
                    // [2] go to boxes 3, 4 and 7.
                    string[] ret_val001 = SM.get_Default_RequiredCapa_VRF();
                    nmTextBox3.Text = ret_val001[0];
                    nmTextBox4.Text = ret_val001[1];
                    nmTextBox7.Text = ret_val001[2];

                    // Airflow and pressure are blanked unless Is_dispAirFlow is true for the type
                    // and the FlowPress preference is 0. In that one case the boxes keep whatever
                    // text they already had.
                    bool ins = true;
                    bool fldpres = ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(pi_INDR_Type, Utils._Series);
                    if (fldpres && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 0)
                    {
                        ins = false;
                    }

                    if (ins)
                    {
                        if (nmTextBox6 != null)
                        {
                            nmTextBox6.Text = "";
                        }

                        if (nmTextBox5 != null)
                        {
                            nmTextBox5.Text = "";
                        }
                    }

                    // An empty heating temperature after the lookups falls back to the
                    // single-field default, index 8.
                    if (nmTextBox8.Text == "")
                    {
                        nmTextBox8.Text = get_eachDefaultValue(8, pi_INDR_Type);
                    }

                    // A never-saved V2 unit starts at level 0.
                    if (combLevel != null)
                    {
                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            combLevel.SelectedValue = 0;
                        }
                    }
                }
                else
                {
                    // Saved-row path. Unlike mode 2, the type combo is never rebuilt for -1 here.
                    // For a non-manual row, a stored type of 0 clears the type selection to index
                    // -1.
                    if (Utils._dtRowIndoor["MA_Flag"].ToString() == "1")
                    {
                        checkBox1.Checked = true;

                        Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                        if (li_type != 0)
                        {
                            combType.SelectedValue = li_type;
                        }
                        combModel.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                    }
                    else
                    {
                        checkBox1.Checked = false;

                        Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                        if (li_type != 0)
                        {
                            combType.SelectedValue = li_type;
                        }
                        else
                        {
                            combType.SelectedIndex = -1;
                        }
                    }

                    if (combRC != null)
                    {
                        combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                    }

                    // Here only the exact text "-9999" triggers a default, unlike the below -9000
                    // test in mode 2. The index passed to get_eachDefaultValue equals the box
                    // number. Heating temperature and heating capacity also take the default when
                    // the stored text is empty.
                    nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                    if (Utils._dtRowIndoor["xTmp_C"].ToString() == "-9999")
                    {
                        nmTextBox1.Text = get_eachDefaultValue(1, pi_INDR_Type);
                    }

                    nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                    if (Utils._dtRowIndoor["xRH_TmH"].ToString() == "-9999")
                    {
                        nmTextBox2.Text = get_eachDefaultValue(2, pi_INDR_Type);
                    }

                    nmTextBox3.Text = Utils._dtRowIndoor["xRqTC"].ToString();
                    if (Utils._dtRowIndoor["xRqTC"].ToString() == "-9999")
                    {
                        nmTextBox3.Text = get_eachDefaultValue(3, pi_INDR_Type);
                    }

                    nmTextBox4.Text = Utils._dtRowIndoor["xRqSC"].ToString();
                    if (Utils._dtRowIndoor["xRqSC"].ToString() == "-9999")
                    {
                        nmTextBox4.Text = get_eachDefaultValue(4, pi_INDR_Type);
                    }

                    nmTextBox8.Text = Utils._dtRowIndoor["xTempH"].ToString();
                    if (Utils._dtRowIndoor["xTempH"].ToString() == "-9999" || nmTextBox8.Text == "")
                    {
                        nmTextBox8.Text = get_eachDefaultValue(8, pi_INDR_Type);
                    }

                    nmTextBox7.Text = Utils._dtRowIndoor["xRqHC"].ToString();
                    if (Utils._dtRowIndoor["xRqHC"].ToString() == "-9999" || nmTextBox7.Text == "")
                    {
                        nmTextBox7.Text = get_eachDefaultValue(7, pi_INDR_Type);
                    }

                    if (nmTextBox6 != null)
                    {
                        nmTextBox6.Text = Utils._dtRowIndoor["xAirFlow"].ToString();
                        if (Utils._dtRowIndoor["xAirFlow"].ToString() == "-9999")
                        {
                            nmTextBox6.Text = get_eachDefaultValue(6, pi_INDR_Type);
                        }
                    }

                    if (nmTextBox5 != null)
                    {
                        nmTextBox5.Text = Utils._dtRowIndoor["xPressure"].ToString();
                        if (Utils._dtRowIndoor["xPressure"].ToString() == "-9999")
                        {
                            nmTextBox5.Text = get_eachDefaultValue(5, pi_INDR_Type);
                        }
                    }

                    if (combLevel != null)
                    {
                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            combLevel.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Level_ID"].ToString());
                        }
                    }

                    // With the Mode preference at 1, each group that Enable_displayItem reports as
                    // hidden is reset to defaults. Group 1 is the temperatures and group 2 the
                    // required capacities. Group 3 is airflow and pressure through
                    // set_AirFlowDefault, for airflow types with FlowPress 0. Group 7 resets the
                    // V2 level to 0.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
                    {
                        if (!SM.Enable_displayItem(1))
                        {
                            string[] ret_val = SM.get_Default_IndoorTemp_VRF();
                            nmTextBox1.Text = ret_val[0];
                            nmTextBox2.Text = ret_val[1];
                            nmTextBox8.Text = ret_val[2];
                        }
                        if (!SM.Enable_displayItem(2))
                        {
                            string[] ret_val = SM.get_Default_RequiredCapa_VRF();
                            nmTextBox3.Text = ret_val[0];
                            nmTextBox4.Text = ret_val[1];
                            nmTextBox7.Text = ret_val[2];
                        }

                        if (!SM.Enable_displayItem(3))
                        {
                            int li_indrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());

                            bool Set = ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(li_indrType, Utils._Series);
                            if (Set && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 0)
                            {
                                set_AirFlowDefault();
                            }
                        }

                        if (!SM.Enable_displayItem(7))
                        {
                            if (combLevel != null)
                            {
                                if (Utils._Series == enm_Series.V2.ToString())
                                {
                                    combLevel.SelectedValue = 0;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the outside-air unit controls: boxes 1 and 2 hold xTmp_C and xRH_TmH, box 3 holds
        /// xTempH, and there are model and inside-temperature combos. Mode 2 shows stored values
        /// read-only and blanks any value below -9000. Other modes set the name and indexes as
        /// disp_NewIndoor does, using name kind 1. They then take get_Default_IndoorTemp_OAT for a
        /// never-saved row and stored values otherwise.
        /// </summary>
        public void disp_NewUAUnit(Int32 pi_Mode, int pi_INDR_Type)
        {
            if (pi_Mode == 2)
            {
                combRC.Enabled = false;
                txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();
                txt_Name.Enabled = false;
                txt_Address.Enabled = false;

                Int32 li_model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                // A stored model of -1 rebuilds the model combo with option {1} before -1 is
                // selected. The two inside combos below follow the same rule. For an RC of "-1"
                // the combo is rebuilt and no value is selected.
                if (li_model == -1)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Make_OAUFlwPressCombBox(combModel, Utils._Series, new int[] { 1 });
                }
                combModel.SelectedValue = li_model;

                if (Utils._dtRowIndoor["RC1_Type"].ToString() == "-1")
                {
                    string[] ss = { Utils._Series, pi_INDR_Type.ToString() };
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(combRC, 3, ss, new int[] { 1 });
                }
                else
                {
                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                }

                li_model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Idx_Inside_C"].ToString());
                if (li_model == -1)
                {
                    // The inside combo is rebuilt with the side tag ("C" here, "H" for heating)
                    // and the preference value in column _strPref[3].
                    string strF = Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString();
                    string[] strlbl = { "C", strF };
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Make_OAUInsTmpCombBox(cmbCoolingInside, strlbl, new int[] { 1 });
                }
                cmbCoolingInside.SelectedValue = li_model;

                li_model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Idx_Inside_H"].ToString());
                if (li_model == -1)
                {
                    string strF = Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString();
                    string[] strlbl = { "H", strF };
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Make_OAUInsTmpCombBox(cmbHeatingInside, strlbl, new int[] { 1 });
                }
                cmbHeatingInside.SelectedValue = li_model;

                nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTmp_C"].ToString()) < -9000)
                {
                    nmTextBox1.Text = "";
                }

                nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRH_TmH"].ToString()) < -9000)
                {
                    nmTextBox2.Text = "";
                }

                nmTextBox3.Text = Utils._dtRowIndoor["xTempH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTempH"].ToString()) < -9000)
                {
                    nmTextBox3.Text = "";
                }

            }
            else
            {
                // Mode 0 generates a name with the OAU_Name prefix and resets the connection
                // fields, as the ordinary-unit path does.
                if (pi_Mode == 0)
                {
                    txt_Name.Text = make_NewIndoorName(1);
                    txt_Address.Text = "";
                    Utils._dtRowIndoor["Name_Index"] = gi_NameIdx;
                    Utils._dtRowIndoor["Outdr_Index"] = 0;
                    Utils._dtRowIndoor["CnectOrder"] = 0;
                    Utils._dtRowIndoor["xOutdoor"] = "";
                    Utils._dtRowIndoor["xCapaC"] = "";
                    Utils._dtRowIndoor["xCapaH"] = "";
                    Utils._dtRowIndoor["xTC"] = "";
                    Utils._dtRowIndoor["xHC"] = "";
                    Utils._dtRowIndoor["xSC"] = "";
                }
                else
                {
                    gi_IndrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Index"].ToString());
                    gi_NameIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Name_Index"].ToString());
                    txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                    txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();
                }
                // For a never-saved unit get_Default_IndoorTemp_OAT returns five strings: [0] to
                // [2] fill boxes 1 to 3, and [3] and [4] are set as SelectedValue of the cooling
                // and heating inside combos.
                if (Utils._dtRowIndoor["INDR_Index"] == System.DBNull.Value)
                {


                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);

                    string[] ret_val = SM.get_Default_IndoorTemp_OAT();
                    nmTextBox1.Text = ret_val[0];
                    nmTextBox2.Text = ret_val[1];
                    nmTextBox3.Text = ret_val[2];
                    cmbCoolingInside.SelectedValue = ret_val[3];
                    cmbHeatingInside.SelectedValue = ret_val[4];
                }
                else
                {
                    // Saved outside-air rows treat the text "-9999" as missing and take the
                    // default for type 30000. Box 3 uses default index 8, which is the
                    // heating-temperature index that disp_NewIndoor uses for box 8. The inside
                    // indexes are selected in their text form.
                    combModel.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                    nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                    if (Utils._dtRowIndoor["xTmp_C"].ToString() == "-9999")
                    {
                        nmTextBox1.Text = get_eachDefaultValue(1, 30000);
                    }

                    nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                    if (Utils._dtRowIndoor["xRH_TmH"].ToString() == "-9999")
                    {
                        nmTextBox2.Text = get_eachDefaultValue(2, 30000);
                    }

                    nmTextBox3.Text = Utils._dtRowIndoor["xTempH"].ToString();
                    if (Utils._dtRowIndoor["xTempH"].ToString() == "-9999" || nmTextBox3.Text == "")
                    {
                        nmTextBox3.Text = get_eachDefaultValue(8, 30000);
                    }

                    cmbCoolingInside.SelectedValue = Utils._dtRowIndoor["Idx_Inside_C"].ToString();
                    cmbHeatingInside.SelectedValue = Utils._dtRowIndoor["Idx_Inside_H"].ToString();
                }
            }
        }

        /// <summary>
        /// Fills the DX-kit controls and returns CHFlag in the edit branch (pi_Mode other than 0
        /// and 2), and 0 in the other modes. setDXKitData2DBGrid stores its wi_HCMode argument as
        /// CHFlag, so the value returned is the last saved mode. A pi_DxKind of 1 uses name kind 4
        /// (AHU_Name), and any other value uses kind 2 (DX_Name).
        /// </summary>
        public Int32 disp_NewDXKit(Int32 pi_DxKind, Int32 pi_Mode, int pi_INDR_Type)
        {
            Int32 li_Discon = 0;
            // Mode 2 is read-only: the model name, RC, name and comment are disabled. Every value
            // converting below -9000 is shown blank.
            if (pi_Mode == 2)
            {
                Txbx_DxModelName.Enabled = false;
                combRC.Enabled = false;
                txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();
                txt_Name.Enabled = false;
                txt_Address.Enabled = false;

                nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTmp_C"].ToString()) < -9000)
                {
                    nmTextBox1.Text = "";
                }

                nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRH_TmH"].ToString()) < -9000)
                {
                    nmTextBox2.Text = "";
                }

                nmTextBox3.Text = Utils._dtRowIndoor["xCapaC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xCapaC"].ToString()) < -9000)
                {
                    nmTextBox3.Text = "";
                }

                nmTextBox6.Text = Utils._dtRowIndoor["xRqTC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqTC"].ToString()) < -9000)
                {
                    nmTextBox6.Text = "";
                }

                nmTextBox7.Text = Utils._dtRowIndoor["xRqSC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqSC"].ToString()) < -9000)
                {
                    nmTextBox7.Text = "";
                }

                nmTextBox8.Text = Utils._dtRowIndoor["xCapaH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xCapaH"].ToString()) < -9000)
                {
                    nmTextBox8.Text = "";
                }

                nmTextBox10.Text = Utils._dtRowIndoor["xTempH"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTempH"].ToString()) < -9000)
                {
                    nmTextBox10.Text = "";
                }

                nmTextBox11.Text = Utils._dtRowIndoor["xRqHC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xRqHC"].ToString()) < -9000)
                {
                    nmTextBox11.Text = "";
                }

                nmTextBox12.Text = Utils._dtRowIndoor["xDXK_HtExchng"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xDXK_HtExchng"].ToString()) < -9000)
                {
                    nmTextBox12.Text = "";
                }

                nmTextBox14.Text = Utils._dtRowIndoor["Rer_SC"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_SC"].ToString()) < -9000)
                {
                    nmTextBox14.Text = "";
                }

                // Discharge temperatures pass through CnvertActTemperature for display, but the
                // blanking test looks at the stored number, so -9999 is blanked whatever the
                // conversion returns.
                nmTextBox4.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_WBT_C"].ToString()));
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_WBT_C"].ToString()) < -9000)
                {
                    nmTextBox4.Text = "";
                }

                nmTextBox5.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString()));
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString()) < -9000)
                {
                    nmTextBox5.Text = "";
                }

                nmTextBox9.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_H"].ToString()));
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_H"].ToString()) < -9000)
                {
                    nmTextBox9.Text = "";
                }
                // A CUnt_PictNo below 0 leaves both radio buttons clear, 2 checks radioButton2,
                // and any other value (0, 1, 3, ...) checks radioButton1.
                // SetModDXKitData2gdtIndoor writes back 2 or 1 from this same pair.
                Int32 li_Piture = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CUnt_PictNo"].ToString());
                if (li_Piture < 0)
                {
                    radioButton1.Checked = false;
                    radioButton2.Checked = false;
                }
                else if (li_Piture == 2)
                {
                    radioButton2.Checked = true;
                }
                else
                {
                    radioButton1.Checked = true;
                }
            }
            else
            {
                if (pi_Mode == 0)
                {
                    if (pi_DxKind == 1)
                    {
                        txt_Name.Text = make_NewIndoorName(4);
                    }
                    else
                    {
                        txt_Name.Text = make_NewIndoorName(2);
                    }
                    txt_Address.Text = "";
                    Utils._dtRowIndoor["Name_Index"] = gi_NameIdx;
                    Utils._dtRowIndoor["Outdr_Index"] = 0;
                    Utils._dtRowIndoor["CnectOrder"] = 0;
                    Utils._dtRowIndoor["xOutdoor"] = "";
                    Utils._dtRowIndoor["xTC"] = "";
                    Utils._dtRowIndoor["xHC"] = "";
                    Utils._dtRowIndoor["xSC"] = "";
                    // A new kit starts both rated capacity boxes at their own MinValue.
                    nmTextBox3.Text = nmTextBox3.MinValue.ToString();
                    nmTextBox8.Text = nmTextBox8.MinValue.ToString();
                }
                else
                {
                    gi_IndrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Index"].ToString());
                    gi_NameIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Name_Index"].ToString());
                    txt_Name.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                    txt_Address.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();

                    li_Discon = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CHFlag"].ToString());
                }
                // For a never-saved kit, the working row's xCapaC and xCapaH are cleared, and the
                // RC and the temperatures take the user defaults. The discharge boxes are emptied
                // and then filled from Get_DXUnit_Discharge_DafaultTemp, whose entries [0], [1]
                // and [2] go to boxes 5, 4 and 9 in that order.
                if (Utils._dtRowIndoor["INDR_Index"] == System.DBNull.Value)
                {
                    Utils._dtRowIndoor["xCapaC"] = "";
                    Utils._dtRowIndoor["xCapaH"] = "";
                    DxKit_UserDefault_CoolingTemp(pi_INDR_Type);
                    DxKit_UserDefault_HeatingTemp(pi_INDR_Type);

                    nmTextBox4.Text = "";
                    nmTextBox5.Text = "";
                    nmTextBox9.Text = "";
                    nmTextBox12.Text = "";

                    // This local hides the class field of the same name for the lookup that
                    // follows.
                    SimpleSetting_Class SM = new SimpleSetting_Class();
                    string[] ss = SM.Get_DXUnit_Discharge_DafaultTemp();
                    nmTextBox5.Text = ss[0];
                    nmTextBox4.Text = ss[1];
                    nmTextBox9.Text = ss[2];
                }
                else
                {
                    // Saved kits load from the xx-prefixed columns. setDXKitData2DBGrid fills
                    // those before it sets one side's display columns to null for a cooling-only
                    // or heating-only kit, so both sides reload with the values last entered.
                    // Discharge temperatures are loaded only for type 30002.
                    Int32 li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());

                    Txbx_DxModelName.Text = Utils._dtRowIndoor["CUnt_Model"].ToString();
                    nmTextBox1.Text = Utils._dtRowIndoor["xTmp_C"].ToString();
                    nmTextBox2.Text = Utils._dtRowIndoor["xRH_TmH"].ToString();
                    nmTextBox3.Text = Utils._dtRowIndoor["xxCapaC"].ToString();
                    nmTextBox6.Text = Utils._dtRowIndoor["xxRqTC"].ToString();
                    nmTextBox7.Text = Utils._dtRowIndoor["xxRqSC"].ToString();
                    nmTextBox8.Text = Utils._dtRowIndoor["xxCapaH"].ToString();
                    nmTextBox10.Text = Utils._dtRowIndoor["xxTempH"].ToString();
                    nmTextBox11.Text = Utils._dtRowIndoor["xxRqHC"].ToString();
                    nmTextBox12.Text = Utils._dtRowIndoor["xDXK_HtExchng"].ToString();
                    nmTextBox14.Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_SC"].ToString()));
                    if (li_type == 30002)
                    {
                        nmTextBox4.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_WBT_C"].ToString()));
                        nmTextBox5.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString()));
                        nmTextBox9.Text = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_H"].ToString()));

                    }
                    combRC.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                }
            }
            return li_Discon;
        }

        /// <summary>
        /// Resets the RC combo to the series default for pi_INDR_Type. It then fills boxes 1 and 2
        /// with the first two entries of get_Default_OutsideTempC_OAT.
        /// </summary>
        public void DxKit_UserDefault_CoolingTemp(int pi_INDR_Type)
        {
            combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);
            string[] ss = SM.get_Default_OutsideTempC_OAT(pi_INDR_Type);
            nmTextBox1.Text = ss[0];
            nmTextBox2.Text = ss[1];
        }

        /// <summary>
        /// Reads the first row of Get_Default_Indoor for ps_Series. Type 30002 uses OAU_DBT_C and
        /// OAU_RH_C; other types use Temp_C with a humidity derived from it by
        /// CalcDafaultRelativeHumidity_DBT. CnvertActIndrCondition then turns the pair into the two
        /// display strings. With no row, both boxes are set to "".
        /// </summary>
        public void DxKit_RatedDefault_CoolingTemp(string ps_Series, int pi_INDR_Type)
        {
            string ws_CDBT = "";
            string ws_CWBT = "";
            string ws_TmpC = "";
            string ws_Hmdly = "";

            DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Indoor(ps_Series);
            if (dtFunc.Rows.Count > 0)
            {
                if (pi_INDR_Type == 30002)
                {
                    ws_TmpC = dtFunc.Rows[0]["OAU_DBT_C"].ToString();
                    ws_Hmdly = dtFunc.Rows[0]["OAU_RH_C"].ToString();
                }
                else
                {
                    ws_TmpC = dtFunc.Rows[0]["Temp_C"].ToString();
                    ws_Hmdly = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_TmpC));
                }
                UC.CnvertActIndrCondition(ws_TmpC, ws_Hmdly, out ws_CDBT, out ws_CWBT);
            }

            nmTextBox1.Text = ws_CDBT;
            nmTextBox2.Text = ws_CWBT;
        }

        /// <summary>
        /// Box 10 gets whatever SM.DxKit_UserDefault_HeatingTemp returns for the type.
        /// </summary>
        public void DxKit_UserDefault_HeatingTemp(int pi_INDR_Type)
        {
            nmTextBox10.Text = SM.DxKit_UserDefault_HeatingTemp(pi_INDR_Type);
        }

        /// <summary>
        /// Same source row as DxKit_RatedDefault_CoolingTemp. Type 30002 takes OAU_DBT_H and other
        /// types take Temp_H, converted for display into box 10. With no row, box 10 is set to "".
        /// </summary>
        public void DxKit_RatedDefault_HeatingTemp(string ps_Series, int pi_INDR_Type)
        {
            string ws_HDBT = "";
            DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Indoor(ps_Series);
            if (dtFunc.Rows.Count > 0)
            {
                if (pi_INDR_Type == 30002)
                {
                    ws_HDBT = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["OAU_DBT_H"].ToString()));
                }
                else
                {
                    ws_HDBT = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["Temp_H"].ToString()));
                }
            }

            nmTextBox10.Text = ws_HDBT;
        }

        /// <summary>
        /// Returns default text for one box, keyed by the box number used in disp_NewIndoor.
        /// Indexes 1 and 2 give the cooling pair, 3, 4 and 7 the required capacities, 5 and 6 "",
        /// and 8 the heating temperature. Any other index returns "".
        /// </summary>
        private String get_eachDefaultValue(int idx, int pi_INDR_Type)
        {
            String ws_Value = "";
            Double ws_CapaVal = 0;
            switch (idx)
            {
                case 1:
                case 2:
                    // The cooling default reads Indr_Temp_C, or Indr_Temp_CF when the
                    // standard-unit table's _strPref[3] column converts to 1. A humidity derived
                    // from it and CnvertActIndrCondition then give the display pair; index 1 takes
                    // the first half and index 2 the second.
                    string strC = "";
                    string strH = "";
                    string strV = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                    {
                        strV = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                    }

                    string str = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(strV));
                    UC.CnvertActIndrCondition(strV, str, out strC, out strH);

                    // Cases 1 and 2 also set the RC combo to its default as a side effect, but
                    // only when the combo exists and has no selection yet.
                    if (combRC != null && combRC.SelectedIndex == -1)
                    {
                        combRC.SelectedValue = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, pi_INDR_Type);
                    }
                    if (idx == 1)
                    {
                        ws_Value = strC;
                    }
                    else
                    {
                        ws_Value = strH;
                    }
                    break;

                case 5:
                case 6:
                    ws_Value = "";
                    break;

                case 3:
                    // A Capacity preference of "2" returns the stored _BTU column text unchanged.
                    // Any other value reads the plain column as a number and formats it with
                    // CnvertKW2ActCapacity. Cases 4 and 7 repeat this with their own columns.
                    if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "2")
                    {
                        ws_Value = Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString();
                    }
                    else
                    {
                        ws_CapaVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                        ws_Value = UC.CnvertKW2ActCapacity(ws_CapaVal);
                    }
                    break;

                case 4:
                    if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "2")
                    {
                        ws_Value = Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString();
                    }
                    else
                    {
                        ws_CapaVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                        ws_Value = UC.CnvertKW2ActCapacity(ws_CapaVal);
                    }
                    break;

                case 7:
                    if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "2")
                    {
                        ws_Value = Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString();
                    }
                    else
                    {
                        ws_CapaVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
                        ws_Value = UC.CnvertKW2ActCapacity(ws_CapaVal);
                    }
                    break;

                // Heating picks Indr_Temp_HF when the Temperature preference is "1" and
                // Indr_Temp_H otherwise. This test reads _dtPrefernce, while the cooling case
                // reads _dtStdUnit.
                case 8:
                    if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                    {
                        ws_Value = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                    }
                    else
                    {
                        ws_Value = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                    }
                    break;

            }
            return ws_Value;
        }
        #endregion

        #region "Check Function for Saving Data"
        /// <summary>
        /// Validates ordinary-unit input in a fixed order and returns the first error, or "" when
        /// all pass. It checks that the name is not blank, that boxes 1, 2 and 8 are numeric, and
        /// that boxes 3 and 7 are not both zero. When groupBox4 is visible it also checks that
        /// pressure and airflow are numeric and, for gi_Mode 1 or below, within their box limits.
        /// </summary>
        public String checkInputData()
        {
            string errString = "";

            if (txt_Name.Text.Trim() == "")
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox1.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox2.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox8.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            // At least one of box 3 (required cooling) and box 7 (required heating) must convert
            // to a non-zero value. For example, 0 with 5.6 passes, while 0 with 0 fails.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text) == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox7.Text) == 0)
            {
                errString = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                return errString;
            }
            // The airflow and pressure checks follow groupBox4's visibility, the same condition
            // SetModIndrData2gdtIndoor uses to decide whether to write those fields.
            if (groupBox4.Visible)
            {
                if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox5.Text))
                {
                    errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(21);
                    errString = Utils.get_ErrorMessage(ErrorMessageType.noInputError, new string[] { errString });
                    return errString;
                }
                if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox6.Text))
                {
                    errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(20);
                    errString = Utils.get_ErrorMessage(ErrorMessageType.noInputError, new string[] { errString });
                    return errString;
                }
                // Convert.ToDecimal runs only after both boxes have passed Isnumeric above. A box
                // outside its MinValue..MaxValue range gets focus and full selection before the
                // error returns. For example, limits 0 to 200 reject 250.
                if (gi_Mode <= 1)
                {
                    decimal v;

                    v = System.Convert.ToDecimal(nmTextBox5.Text);
                    if (v < nmTextBox5.MinValue || v > nmTextBox5.MaxValue)
                    {
                        errString = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { nmTextBox5.MinValue.ToString(), nmTextBox5.MaxValue.ToString() });
                        nmTextBox5.Focus();
                        nmTextBox5.SelectAll();
                        return errString;
                    }

                    v = System.Convert.ToDecimal(nmTextBox6.Text);
                    if (v < nmTextBox6.MinValue || v > nmTextBox6.MaxValue)
                    {
                        errString = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { nmTextBox6.MinValue.ToString(), nmTextBox6.MaxValue.ToString() });
                        nmTextBox6.Focus();
                        nmTextBox6.SelectAll();
                        return errString;
                    }
                }
            }
            return errString;
        }

        /// <summary>
        /// Outside-air checks: name, then boxes 1 to 3 numeric, then a selection in the model,
        /// cooling-inside and heating-inside combos. The three combo failures return the
        /// Get_Language text directly, without the get_ErrorMessage wrapping used for the others.
        /// </summary>
        public String checkInputData_OAU()
        {
            string errString = "";

            if (txt_Name.Text.Trim() == "")
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox1.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox2.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox3.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (combModel.SelectedIndex < 0)
            {
                return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(906);
            }
            if (cmbCoolingInside.SelectedIndex < 0)
            {
                return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(907);
            }
            if (cmbHeatingInside.SelectedIndex < 0)
            {
                return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(908);
            }
            return errString;
        }

        /// <summary>
        /// Same checks as checkInputData up to the capacity rule, with no airflow or pressure
        /// checks.
        /// </summary>
        public String checkInputData_Ftr()
        {
            string errString = "";

            if (txt_Name.Text.Trim() == "")
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox1.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox2.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox8.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text) == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox7.Text) == 0)
            {
                errString = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                return errString;
            }
            return errString;
        }

        /// <summary>
        /// DX-kit checks use Is_NumericTextBoxValue, in box order, and return at the first failure.
        /// pi_HCMode 1 skips box 10 and box 9; pi_HCMode 2 skips boxes 4 and 5. Boxes 4, 5 and 9
        /// are checked only for type 30002. For example, type 30002 with mode 1 requires 4 and 5
        /// but not 9 or 10.
        /// </summary>
        public String checkInputData_DXKit(Int32 pi_INDR_Type, Int32 pi_HCMode)
        {
            string errString = "";

            if (txt_Name.Text.Trim() == "")
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox1.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox2.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox3.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox6.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox7.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox8.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }
            // The heating temperature (box 10) is required unless pi_HCMode is 1. Box 11 below is
            // checked in every mode.
            if (pi_HCMode != 1)
            {
                if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox10.Text))
                {
                    errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                    errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                    return errString;
                }
            }

            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox11.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox12.Text))
            {
                errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(914);
                errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                return errString;
            }

            // Discharge temperatures are checked only for type 30002: the cooling pair unless
            // pi_HCMode is 2, and the heating value unless pi_HCMode is 1.
            if (pi_INDR_Type == 30002)
            {
                if (pi_HCMode != 2)
                {
                    if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox4.Text))
                    {
                        errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                        errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                        return errString;
                    }
                    if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox5.Text))
                    {
                        errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                        errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                        return errString;
                    }
                }
                if (pi_HCMode != 1)
                {
                    if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox9.Text))
                    {
                        errString = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                        errString = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errString });
                        return errString;
                    }
                }
            }
            return errString;
        }
        #endregion
        #region "Data Setting for Table"
        /// <summary>
        /// Writes the name and comment into the row keyed by (gi_IndrIdx, Utils._Series). When no
        /// row matches, nothing changes.
        /// </summary>
        public void Set_IndoorName2Datatable()
        {
            DataRow dr = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });
            if (dr != null)
            {
                dr["INDR_UName"] = txt_Name.Text;
                dr["INDR_Comment"] = txt_Address.Text;
            }
        }

        /// <summary>
        /// A blank comment leaves every row as it was. Otherwise each listed row that is found
        /// receives the comment, and indexes with no row are skipped.
        /// </summary>
        public void Set_IndoorComment2Datatable()
        {
            if (txt_Address.Text != "")
            {
                foreach (int li_IndrIdx in gi_IndrIdxes)
                {
                    DataRow dr = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                    if (dr != null)
                    {
                        dr["INDR_Comment"] = txt_Address.Text;
                    }
                }
            }
        }
        /// <summary>
        /// Builds a full row from the controls. It starts from a copy of Utils._dtRowIndoor so
        /// untouched columns keep their values, overwrites the edited columns, and copies the
        /// result back into the working row. It then adds the row in mode 0 or overwrites the
        /// existing row. It returns -1 when no type is selected, -2 when the check box is set with
        /// no model selected, and 0 otherwise.
        /// </summary>
        public Int32 setIndoorData2DBGrid()
        {
            if (combType.SelectedIndex == -1)
            {
                return -1;
            }

            if (checkBox1.Checked)
            {
                if (combModel.SelectedIndex == -1)
                {
                    return -2;
                }
            }

            CommonModule cm = new CommonModule();
            ImageClass IC = new ImageClass();
            Double wd_value = 0;
            // NewRow gives a detached row with the table's columns. The ItemArray copy needs the
            // working row to have the same columns in the same order.
            DataRow dr = gdt_Indoor.NewRow();
            dr.ItemArray = Utils._dtRowIndoor.ItemArray;
            dr["INDR_Index"] = gi_IndrIdx;
            dr["Name_Index"] = gi_NameIdx;
            dr["Series"] = Utils._Series;
            dr["INDR_UName"] = txt_Name.Text;
            dr["INDR_Comment"] = txt_Address.Text;
            dr["Indr_Status"] = 0;
            string sbv = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            dr["INDR_Type"] = sbv;
            if (checkBox1.Checked)
            {
                dr["MA_Flag"] = 1;
                sbv = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                dr["INDR_Model"] = sbv;

                dr["xImage"] = IC.Get_IndoorImageIcon_Enm(dr, enm_ImageIcon.Manual);
            }
            else
            {
                dr["MA_Flag"] = 0;
                dr["INDR_Model"] = 0;

                dr["xImage"] = IC.Get_IndoorImageIcon_Enm(dr, enm_ImageIcon.Normal);
            }
            // With no RC selected, RC1_Type stores "0".
            if (combRC.SelectedIndex == -1)
            {
                sbv = "0";
            }
            else
            {
                sbv = ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString();
            }
            dr["RC1_Type"] = sbv;

            // xTempC joins the two cooling boxes as "a/ b", for example "27/ 19". The halves are
            // also stored separately in xTmp_C and xRH_TmH.
            dr["xTempC"] = nmTextBox1.Text + "/ " + nmTextBox2.Text;
            dr["xTmp_C"] = nmTextBox1.Text;
            dr["xRH_TmH"] = nmTextBox2.Text;

            dr["xRqTC"] = nmTextBox3.Text;
            dr["xRqSC"] = nmTextBox4.Text;

            // When get_CHFlag_OutdrMemorry returns 1 for the Outdr_Index copied from the working
            // row, xTempH and xRqHC are stored as DBNull instead of the box text.
            if (cm.get_CHFlag_OutdrMemorry(dr["Outdr_Index"].ToString()) == 1)
            {
                dr["xTempH"] = System.DBNull.Value;
                dr["xRqHC"] = System.DBNull.Value;
            }
            else
            {
                dr["xTempH"] = nmTextBox8.Text;
                dr["xRqHC"] = nmTextBox7.Text;
            }

            // When the _strPref[6] preference converts to 2, each positive required capacity
            // replaces its display text with BTU2strBTU of the number. Zero, negative or
            // unparsable entries keep the raw box text.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString()) == 2)
            {
                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text);
                if (wd_value > 0)
                {
                    dr["xRqTC"] = UC.BTU2strBTU(wd_value);
                }
                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox4.Text);
                if (wd_value > 0)
                {
                    dr["xRqSC"] = UC.BTU2strBTU(wd_value);
                }

                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox7.Text);
                if (wd_value > 0)
                {
                    dr["xRqHC"] = UC.BTU2strBTU(wd_value);
                }
            }

            // xAirFlow takes the box text even when it is empty. xPressure and the numeric columns
            // Req_TC, Req_SC, Req_HC, AirFlow and Pressure are set only when Double.TryParse
            // succeeds and stay DBNull otherwise. For example, a blank pressure leaves both
            // xPressure and Pressure DBNull.
            dr["xAirFlow"] = nmTextBox6.Text;
            dr["xPressure"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox5.Text, out wd_value) == true)
            {
                dr["xPressure"] = nmTextBox5.Text;
            }
            dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox8.Text);

            double wd_DBT = 0;
            double wd_RH = 0;
            UC.CnvertStdIndrCondition(nmTextBox1.Text, nmTextBox2.Text, out wd_DBT, out wd_RH);
            dr["Temp_C"] = wd_DBT;
            dr["RHumidity"] = wd_RH;
            dr["Req_TC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox3.Text, out wd_value) == true)
            {
                dr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
            }
            dr["Req_SC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox4.Text, out wd_value) == true)
            {
                dr["Req_SC"] = UC.CnvertStdCapacity(nmTextBox4.Text);
            }
            dr["Req_HC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox7.Text, out wd_value) == true)
            {
                dr["Req_HC"] = UC.CnvertStdCapacity(nmTextBox7.Text);
            }
            dr["AirFlow"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox6.Text, out wd_value) == true)
            {
                dr["AirFlow"] = UC.CnvertStdFlow(nmTextBox6.Text);
            }
            dr["Pressure"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox5.Text, out wd_value) == true)
            {
                dr["Pressure"] = UC.CnvertStdPressure(nmTextBox5.Text);
            }
            // A type-only row (INDR_Model "0") shows the type's display text and an empty pipe
            // size. A manual row shows the model's display text; when Get_IndoorSpec finds the
            // model, it also gets the rated cooling and heating capacities and pipe sizes as "gas
            // x liquid".
            if (dr["INDR_Model"].ToString() == "0")
            {
                dr["xModel"] = ((DataRowView)combType.SelectedItem)["DisplayMember"].ToString();
                dr["PipeDia"] = "";
            }
            else
            {
                dr["xModel"] = ((DataRowView)combModel.SelectedItem)["DisplayMember"].ToString();

                System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                if (dtFunc.Rows.Count > 0)
                {
                    Double li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["C_Capa"].ToString());
                    dr["xCapaC"] = UC.CnvertActCapacity(li_Capa);

                    li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["H_Capa"].ToString());
                    dr["xCapaH"] = UC.CnvertActCapacity(li_Capa);

                    dr["PipeDia"] = dtFunc.Rows[0]["PPDia_Gas"].ToString() + "x" +
                                    dtFunc.Rows[0]["PPDia_Liquid"].ToString();

                    // When preference column 9 converts to 1, the pipe sizes are read from the _ft
                    // spec columns instead.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == 1)
                    {
                        dr["PipeDia"] = dtFunc.Rows[0]["PPDia_Gas_ft"].ToString() + "x" +
                        dtFunc.Rows[0]["PPDia_Liquid_ft"].ToString();
                    }
                }
            }

            // Level_ID stays 0 unless the series is V2 and a visible level combo has a selection.
            Int32 li_level = 0;
            if (Utils._Series == enm_Series.V2.ToString())
            {
                if (combLevel.Visible && combLevel.SelectedItem != null)
                {
                    String sw_val = ((DataRowView)combLevel.SelectedItem)["ValueMember"].ToString();
                    li_level = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, sw_val);
                }
            }
            dr["Level_ID"] = li_level;

            // CHFlag is reset to 0 only for a new row; an edit keeps the value copied from the
            // working row.
            if (gi_Mode == 0)
            {
                dr["CHFlag"] = 0;
            }
            dr["FutureFlag"] = 0;

            // The working row is updated before the table, so it holds the built values even when
            // the add below throws.
            Utils._dtRowIndoor.ItemArray = dr.ItemArray;

            // In mode 0 the add and setIndrIdx2Options share one try block, so an exception from
            // Rows.Add, such as a duplicate key, skips the option call and is not passed on. In
            // edit mode, a missing row is skipped but setModifyIndoorOption still runs.
            if (gi_Mode == 0)
            {
                try
                {
                    gdt_Indoor.Rows.Add(dr);
                    cm.setIndrIdx2Options(gi_IndrIdx);
                }
                catch { }
            }
            else
            {
                DataRow drind = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });
                if (drind != null)
                {
                    drind.ItemArray = Utils._dtRowIndoor.ItemArray;
                }
                cm.setModifyIndoorOption(gi_IndrIdx.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Same build-and-store steps and -1/-2/0 results as setIndoorData2DBGrid, with these
        /// differences: RC1_Type is always "0", heating columns always come from the boxes,
        /// xAirFlow and xPressure are DBNull, there are no pipe sizes, Level_ID is 0 and FutureFlag
        /// is 1. Icons come from get_FtrIndrIcon, and no option method is called.
        /// </summary>
        public Int32 set_FtrIndoorData2DBGrid()
        {
            if (combType.SelectedIndex == -1)
            {
                return -1;
            }

            if (checkBox1.Checked)
            {
                if (combModel.SelectedIndex == -1)
                {
                    return -2;
                }
            }

            ImageClass IC = new ImageClass();
            Double wd_value = 0;
            DataRow dr = gdt_Indoor.NewRow();
            dr.ItemArray = Utils._dtRowIndoor.ItemArray;
            dr["INDR_Index"] = gi_IndrIdx;
            dr["Name_Index"] = gi_NameIdx;
            dr["Series"] = Utils._Series;
            dr["INDR_UName"] = txt_Name.Text;
            dr["INDR_Comment"] = txt_Address.Text;
            dr["Indr_Status"] = 0;
            string sbv = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            dr["INDR_Type"] = sbv;
            if (checkBox1.Checked)
            {
                dr["MA_Flag"] = 1;
                sbv = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                dr["INDR_Model"] = sbv;

                dr["xImage"] = IC.get_FtrIndrIcon(enm_ImageIcon.Manual);
            }
            else
            {
                dr["MA_Flag"] = 0;
                dr["INDR_Model"] = 0;

                dr["xImage"] = IC.get_FtrIndrIcon(enm_ImageIcon.Normal);
            }
            // This path never reads combRC, so the host need not assign it.
            sbv = "0";
            dr["RC1_Type"] = sbv;

            dr["xTempC"] = nmTextBox1.Text + "/ " + nmTextBox2.Text;
            dr["xTmp_C"] = nmTextBox1.Text;
            dr["xRH_TmH"] = nmTextBox2.Text;

            dr["xRqTC"] = nmTextBox3.Text;
            dr["xRqSC"] = nmTextBox4.Text;

            dr["xTempH"] = nmTextBox8.Text;
            dr["xRqHC"] = nmTextBox7.Text;

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString()) == 2)
            {
                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text);
                if (wd_value > 0)
                {
                    dr["xRqTC"] = UC.BTU2strBTU(wd_value);
                }
                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox4.Text);
                if (wd_value > 0)
                {
                    dr["xRqSC"] = UC.BTU2strBTU(wd_value);
                }

                wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox7.Text);
                if (wd_value > 0)
                {
                    dr["xRqHC"] = UC.BTU2strBTU(wd_value);
                }
            }

            dr["xAirFlow"] = System.DBNull.Value;

            dr["xPressure"] = System.DBNull.Value;
            dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox8.Text);

            double wd_DBT = 0;
            double wd_RH = 0;
            UC.CnvertStdIndrCondition(nmTextBox1.Text, nmTextBox2.Text, out wd_DBT, out wd_RH);
            dr["Temp_C"] = wd_DBT;
            dr["RHumidity"] = wd_RH;
            dr["Req_TC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox3.Text, out wd_value) == true)
            {
                dr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
            }
            dr["Req_SC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox4.Text, out wd_value) == true)
            {
                dr["Req_SC"] = UC.CnvertStdCapacity(nmTextBox4.Text);
            }
            dr["Req_HC"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox7.Text, out wd_value) == true)
            {
                dr["Req_HC"] = UC.CnvertStdCapacity(nmTextBox7.Text);
            }
            dr["AirFlow"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox6.Text, out wd_value) == true)
            {
                dr["AirFlow"] = UC.CnvertStdFlow(nmTextBox6.Text);
            }
            dr["Pressure"] = System.DBNull.Value;
            if (Double.TryParse(nmTextBox5.Text, out wd_value) == true)
            {
                dr["Pressure"] = UC.CnvertStdPressure(nmTextBox5.Text);
            }
            if (dr["INDR_Model"].ToString() == "0")
            {
                dr["xModel"] = ((DataRowView)combType.SelectedItem)["DisplayMember"].ToString();
            }
            else
            {
                dr["xModel"] = ((DataRowView)combModel.SelectedItem)["DisplayMember"].ToString();

                System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                if (dtFunc.Rows.Count > 0)
                {
                    Double li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["C_Capa"].ToString());
                    dr["xCapaC"] = UC.CnvertActCapacity(li_Capa);

                    li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["H_Capa"].ToString());
                    dr["xCapaH"] = UC.CnvertActCapacity(li_Capa);
                }
            }

            dr["Level_ID"] = 0;

            if (gi_Mode == 0)
            {
                dr["CHFlag"] = 0;
            }
            dr["FutureFlag"] = 1;

            Utils._dtRowIndoor.ItemArray = dr.ItemArray;

            CommonModule cm = new CommonModule();
            if (gi_Mode == 0)
            {
                try
                {
                    gdt_Indoor.Rows.Add(dr);
                }
                catch { }
            }
            else
            {
                DataRow drind = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });
                if (drind != null)
                {
                    drind.ItemArray = Utils._dtRowIndoor.ItemArray;
                }
            }
            return 0;
        }

        /// <summary>
        /// Stores an outside-air unit with type fixed at 30000 and MA_Flag 1. The three capacities
        /// arrive as display strings and are stored both as text and through CnvertStdCapacity, and
        /// actual capacities start at 0. combModel, cmbCoolingInside and cmbHeatingInside need
        /// selections, because their SelectedItem is cast without a null test. Always returns 0.
        /// </summary>
        public Int32 setOutAirData2DBGrid(String ps_CoolingCapa, String ps_HeatingCapa, String ps_SCCapa)
        {
            ImageClass IC = new ImageClass();

            DataRow dr = gdt_Indoor.NewRow();
            dr.ItemArray = Utils._dtRowIndoor.ItemArray;
            dr["INDR_Index"] = gi_IndrIdx;
            dr["Name_Index"] = gi_NameIdx;
            dr["Series"] = Utils._Series;
            dr["INDR_UName"] = txt_Name.Text;
            dr["INDR_Comment"] = txt_Address.Text;
            dr["Indr_Status"] = 0;
            dr["INDR_Type"] = 30000;
            dr["MA_Flag"] = 1;
            string sbv = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            dr["INDR_Model"] = sbv;

            dr["xImage"] = IC.Get_IndoorImageIcon_Enm(30000, enm_ImageIcon.Manual);

            // With no RC selected, RC1_Type stores "0".
            string sbRC = "0";
            if (combRC.SelectedIndex != -1)
            {
                sbRC = ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString();
            }
            dr["RC1_Type"] = sbRC;

            dr["xTempC"] = nmTextBox1.Text + "/ " + nmTextBox2.Text;
            dr["xTmp_C"] = nmTextBox1.Text;
            dr["xRH_TmH"] = nmTextBox2.Text;

            dr["xRqTC"] = ps_CoolingCapa;
            dr["xRqSC"] = ps_SCCapa;
            dr["xTempH"] = nmTextBox3.Text;
            dr["xRqHC"] = ps_HeatingCapa;

            dr["xTC"] = "";
            dr["xSC"] = "";
            dr["xHC"] = "";
            dr["xAirFlow"] = System.DBNull.Value;
            dr["xPressure"] = System.DBNull.Value;

            dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox3.Text);

            double wd_DBT = 0;
            double wd_RH = 0;
            UC.CnvertStdIndrCondition(nmTextBox1.Text, nmTextBox2.Text, out wd_DBT, out wd_RH);
            dr["Temp_C"] = wd_DBT;
            dr["RHumidity"] = wd_RH;
            dr["Req_TC"] = UC.CnvertStdCapacity(ps_CoolingCapa);
            dr["Req_SC"] = UC.CnvertStdCapacity(ps_SCCapa);
            dr["Req_HC"] = UC.CnvertStdCapacity(ps_HeatingCapa);
            dr["Act_TC"] = 0;                                           // 실용량
            dr["Act_SC"] = 0;                                           // 실용량
            dr["Act_HC"] = 0;                                           // 실용량
            dr["Pressure"] = System.DBNull.Value;
            dr["Idx_Inside_C"] = ((DataRowView)cmbCoolingInside.SelectedItem)["ValueMember"].ToString();
            dr["Idx_Inside_H"] = ((DataRowView)cmbHeatingInside.SelectedItem)["ValueMember"].ToString();

            // V2 also stores the flow range, the heating inside text and the cooling discharge
            // values read from the two labels. For example, labels "18" and "16" give xInsideTmp_C
            // "18/16".
            if (Utils._Series == enm_Series.V2.ToString())
            {
                dr["xFlow"] = UC.Make_Flowrate_SPRange(dr["INDR_Model"].ToString(), false);
                dr["xInsideTmp_H"] = UC.Make_Inside_Temp("H", dr["Idx_Inside_H"].ToString());
                dr["Discg_DBT_C"] = UC.CnvertStdTemperature(lbl_Insd_DBT.Text);
                dr["Discg_WBT_C"] = UC.CnvertStdTemperature(lbl_Insd_WBT.Text);
                dr["xInsideTmp_C"] = lbl_Insd_DBT.Text + "/" + lbl_Insd_WBT.Text;
            }

            // With a spec row, xModel takes INDR_Name_G when the Brand preference converts to 1
            // and INDR_Name_F otherwise. The fan airflow goes raw into AirFlow and formatted into
            // xAirFlow. With no spec row, xModel and the capacities keep the values copied from
            // the working row.
            System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, sbv));
            if (dtFunc.Rows.Count > 0)
            {
                dr["xModel"] = dtFunc.Rows[0]["INDR_Name_F"];
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    dr["xModel"] = dtFunc.Rows[0]["INDR_Name_G"];
                }

                Double li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["FanAirFlow_L"].ToString());
                dr["xAirFlow"] = UC.CnvertActFlow(li_Capa);
                dr["AirFlow"] = li_Capa;

                li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["C_Capa"].ToString());
                dr["xCapaC"] = UC.CnvertActCapacity(li_Capa);

                li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["H_Capa"].ToString());
                dr["xCapaH"] = UC.CnvertActCapacity(li_Capa);
            }
            if (gi_Mode == 0)
            {
                dr["CHFlag"] = 0;
            }
            dr["FutureFlag"] = 0;
            dr["DXK_HtExchng"] = System.DBNull.Value;
            dr["xDXK_HtExchng"] = System.DBNull.Value;

            Utils._dtRowIndoor.ItemArray = dr.ItemArray;
            CommonModule cm = new CommonModule();
            if (gi_Mode == 0)
            {
                try
                {
                    gdt_Indoor.Rows.Add(dr);
                    cm.setIndrIdx2Options(gi_IndrIdx);
                }
                catch { }
            }
            else
            {
                DataRow drind = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });
                if (drind != null)
                {
                    drind.ItemArray = Utils._dtRowIndoor.ItemArray;
                }
                cm.setModifyIndoorOption(gi_IndrIdx.ToString());
            }
            return 0;
        }
        /// <summary>
        /// Stores a DX kit with the type, model, picture number and mode given by the caller.
        /// wi_HCMode goes into CHFlag and decides which side's display columns are set to null at
        /// the end. Rated capacities from boxes 3, 14 and 8 go to Rer_TC, Rer_SC and Rer_HC. Always
        /// returns 0.
        /// </summary>
        public Int32 setDXKitData2DBGrid(Int32 pi_INDR_Type, int pi_INDR_Model, int pi_PictNo, int wi_HCMode)
        {
            ImageClass IC = new ImageClass();

            DataRow dr = gdt_Indoor.NewRow();
            dr.ItemArray = Utils._dtRowIndoor.ItemArray;
            dr["INDR_Index"] = gi_IndrIdx;
            dr["Name_Index"] = gi_NameIdx;
            dr["Series"] = Utils._Series;
            dr["INDR_UName"] = txt_Name.Text;
            dr["INDR_Comment"] = txt_Address.Text;
            dr["Indr_Status"] = 0;
            dr["INDR_Type"] = pi_INDR_Type;
            dr["MA_Flag"] = 1;
            dr["INDR_Model"] = pi_INDR_Model;

            dr["xImage"] = IC.Get_IndoorImageIcon_Enm(pi_INDR_Type, enm_ImageIcon.Manual);
            string sbv = "0";
            if (combRC.SelectedIndex != -1)
            {
                sbv = ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString();
            }
            dr["RC1_Type"] = sbv;

            dr["xTempC"] = nmTextBox1.Text;
            dr["xTmp_C"] = nmTextBox1.Text;
            dr["xRH_TmH"] = nmTextBox2.Text;

            dr["xRqTC"] = nmTextBox6.Text;
            dr["xTC"] = System.DBNull.Value;
            // Type 30005 stores xRqSC and xSC as DBNull. Every other type stores box 7 and starts
            // xSC at 0.
            if (pi_INDR_Type == 30005)
            {
                dr["xRqSC"] = System.DBNull.Value;
                dr["xSC"] = System.DBNull.Value;
            }
            else
            {
                dr["xRqSC"] = nmTextBox7.Text;
                dr["xSC"] = 0;
            }

            dr["xTempH"] = nmTextBox10.Text;
            dr["xRqHC"] = nmTextBox11.Text;
            dr["xHC"] = System.DBNull.Value;

            dr["xAirFlow"] = System.DBNull.Value;
            dr["xPressure"] = System.DBNull.Value;
            dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox10.Text);

            double wd_DBT = 0;
            double wd_RH = 0;
            UC.CnvertStdIndrCondition(nmTextBox1.Text, nmTextBox2.Text, out wd_DBT, out wd_RH);
            // A converted humidity above 100 is clamped to 100. The display pair is then rebuilt
            // from the clamped numbers and written to the row and to boxes 1 and 2. For example, a
            // computed 104 stores RHumidity 100, and the boxes show the pair recomputed for 100.
            if (wd_RH > 100)
            {
                wd_RH = 100;
                string[] ws_Temps = { "", "" };
                UC.CnvertActIndrCondition(wd_DBT.ToString(), wd_RH.ToString(), out ws_Temps[0], out ws_Temps[1]);

                dr["xTempC"] = ws_Temps[0] + "/ " + ws_Temps[1];
                dr["xTmp_C"] = ws_Temps[0];
                dr["xRH_TmH"] = ws_Temps[1];

                nmTextBox1.Text = ws_Temps[0];
                nmTextBox2.Text = ws_Temps[1];
            }
            dr["Temp_C"] = wd_DBT;
            dr["RHumidity"] = wd_RH;
            dr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox6.Text);
            dr["Req_SC"] = UC.CnvertStdCapacity(nmTextBox7.Text);
            dr["Req_HC"] = UC.CnvertStdCapacity(nmTextBox11.Text);
            dr["Act_TC"] = System.DBNull.Value;                                           // 실용량
            dr["Act_SC"] = System.DBNull.Value;                                           // 실용량
            dr["Act_HC"] = System.DBNull.Value;                                           // 실용량

            dr["Pressure"] = System.DBNull.Value;
            dr["Idx_Inside_C"] = System.DBNull.Value;
            dr["Idx_Inside_H"] = System.DBNull.Value;
            // Only type 30002 keeps the discharge display text from boxes 5 and 9 in xInsideTmp_C
            // and xInsideTmp_H; other types store DBNull.
            if (pi_INDR_Type == 30002)
            {
                dr["xInsideTmp_C"] = nmTextBox5.Text;
                dr["xInsideTmp_H"] = nmTextBox9.Text;
            }
            else
            {
                dr["xInsideTmp_C"] = System.DBNull.Value;
                dr["xInsideTmp_H"] = System.DBNull.Value;
            }

            // xDXKit is the typed model name for type 30005 and the brand-dependent spec name for
            // other types. A missing spec row keeps the value copied from the working row.
            if (pi_INDR_Type == 30005)
            {
                dr["xDXKit"] = Txbx_DxModelName.Text;
            }
            else
            {
                System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
                if (dtFunc.Rows.Count > 0)
                {
                    dr["xDXKit"] = dtFunc.Rows[0]["INDR_Name_F"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        dr["xDXKit"] = dtFunc.Rows[0]["INDR_Name_G"];
                    }
                }
            }

            #region "DB Unit Changing"
            // Rated capacities and discharge temperatures are stored twice: as entered text for
            // display, and through the Cnvert* methods into the numeric columns.
            dr["Rer_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
            dr["Rer_SC"] = UC.CnvertStdCapacity(nmTextBox14.Text);
            dr["Rer_HC"] = UC.CnvertStdCapacity(nmTextBox8.Text);
            dr["xCapaC"] = nmTextBox3.Text;
            dr["xCapaH"] = nmTextBox8.Text;
            dr["xModel"] = Txbx_DxModelName.Text;
            dr["CUnt_Model"] = Txbx_DxModelName.Text;
            dr["CUnt_PictNo"] = pi_PictNo;
            dr["Discg_DBT_C"] = UC.CnvertStdTemperature(nmTextBox5.Text);
            dr["Discg_WBT_C"] = UC.CnvertStdTemperature(nmTextBox4.Text);
            dr["Discg_DBT_H"] = UC.CnvertStdTemperature(nmTextBox9.Text);
            dr["DXK_HtExchng"] = UC.CnvertStdVolume(nmTextBox12.Text);
            dr["xDXK_HtExchng"] = nmTextBox12.Text;
            #endregion

            // CHFlag is set in both add and edit modes here, unlike the other save methods, which
            // reset it only for new rows.
            dr["CHFlag"] = wi_HCMode;
            dr["FutureFlag"] = 0;

            #region "New Code"
            // The xx columns copy every display column before the mode-dependent nulling below,
            // and disp_NewDXKit reloads from them. For example, with wi_HCMode 1, xxRqHC keeps box
            // 11 while xRqHC is set to null.
            dr["xxTempH"] = dr["xTempH"];
            dr["xxRqHC"] = dr["xRqHC"];
            dr["xxHC"] = dr["xHC"];
            dr["xxCapaH"] = dr["xCapaH"];

            dr["xxTempC"] = dr["xTempC"];
            dr["xxRqTC"] = dr["xRqTC"];
            dr["xxTC"] = dr["xTC"];
            dr["xxCapaC"] = dr["xCapaC"];
            dr["xxRqSC"] = dr["xRqSC"];
            dr["xxSC"] = dr["xSC"];

            // Mode 1 sets the heating display columns to null, mode 2 sets the cooling ones to
            // null, and any other mode keeps both sides.
            if (wi_HCMode == 1)     // Cooling Mode
            {
                dr["xTempH"] = null;
                dr["xRqHC"] = null;
                dr["xHC"] = null;

                dr["xCapaH"] = null;
            }
            else if (wi_HCMode == 2)    // Heating Mode
            {
                dr["xTempC"] = null;
                dr["xRqTC"] = null;
                dr["xTC"] = null;

                dr["xCapaC"] = null;
                dr["xRqSC"] = null;
                dr["xSC"] = null;
            }
            #endregion

            Utils._dtRowIndoor.ItemArray = dr.ItemArray;

            CommonModule cm = new CommonModule();
            if (gi_Mode == 0)
            {
                try
                {
                    gdt_Indoor.Rows.Add(dr);
                    cm.setIndrIdx2Options(gi_IndrIdx);
                }
                catch { }
            }
            else
            {
                DataRow drind = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });
                if (drind != null)
                {
                    drind.ItemArray = Utils._dtRowIndoor.ItemArray;
                }
                cm.setModifyIndoorOption(gi_IndrIdx.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Applies the controls to every row listed in ModIndrIndxes. Blank boxes and -1 selections
        /// mean "keep the row's value", so only entered fields overwrite. An Indeterminate check
        /// box leaves type, MA_Flag and model untouched. Each field's display text and its derived
        /// numeric column are updated together.
        /// </summary>
        public void SetModIndrData2gdtIndoor()
        {
            ImageClass IC = new ImageClass();
            Double wd_value = 0;
            string sbv = "";
            // The _strPref[6] preference is read once. A value of 2 switches positive capacity
            // text to BTU2strBTU form inside the loop.
            Int32 iF = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString());

            foreach (int li_IndrIdx in gi_IndrIdxes)
            {
                DataRow dr = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                if (dr != null)
                {
                    dr["Indr_Status"] = 0;
                    // The check box state is Indeterminate when disp_NewIndoor found an MA_Flag
                    // other than "1" or "0", so this block is skipped for such a selection.
                    if (checkBox1.CheckState != CheckState.Indeterminate)
                    {
                        // No type selection is mapped to the -1 marker, so the row's type is kept,
                        // the same as an explicit -1 entry.
                        if (combType.SelectedIndex == -1)
                        {
                            sbv = "-1";
                        }
                        else
                        {
                            sbv = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
                        }

                        if (sbv != "-1")
                        {
                            dr["INDR_Type"] = sbv;
                        }

                        // A checked box writes MA_Flag 1 and the selected model unless it is -1.
                        // An unchecked box forces MA_Flag 0 and model 0 on every listed row.
                        if (checkBox1.Checked)
                        {
                            dr["MA_Flag"] = 1;

                            if (combModel.SelectedItem != null)
                            {
                                sbv = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                                if (sbv != "-1")
                                {
                                    dr["INDR_Model"] = sbv;
                                }
                            }

                            dr["xImage"] = IC.Get_IndoorImageIcon_Enm(0, enm_ImageIcon.Manual);
                        }
                        else
                        {
                            dr["MA_Flag"] = 0;
                            dr["INDR_Model"] = 0;
                            dr["xImage"] = IC.Get_IndoorImageIcon_Enm(0, enm_ImageIcon.Manual);
                        }
                    }

                    // RC is overwritten only when a combo entry other than -1 is selected.
                    if (combRC.SelectedItem != null)
                    {
                        sbv = ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString();
                        if (sbv != "-1")
                        {
                            dr["RC1_Type"] = sbv;
                        }
                    }

                    // When either temperature box has text, xTempC, Temp_C and RHumidity are
                    // rebuilt from the row, which by then mixes the new half with the stored other
                    // half. For example, box 1 = 25 with a stored xRH_TmH of 50 gives xTempC "25/
                    // 50".
                    bool sw_Connected = false;
                    if (nmTextBox1.Text.Trim() != "")
                    {
                        dr["xTmp_C"] = nmTextBox1.Text;
                        sw_Connected = true;
                    }
                    if (nmTextBox2.Text.Trim() != "")
                    {
                        dr["xRH_TmH"] = nmTextBox2.Text;
                        sw_Connected = true;
                    }

                    if (sw_Connected)
                    {
                        dr["xTempC"] = dr["xTmp_C"] + "/ " + dr["xRH_TmH"];
                        double wd_DBT = 0;
                        double wd_RH = 0;
                        UC.CnvertStdIndrCondition(dr["xTmp_C"].ToString(), dr["xRH_TmH"].ToString(), out wd_DBT, out wd_RH);
                        dr["Temp_C"] = wd_DBT;
                        dr["RHumidity"] = wd_RH;
                    }
                    // Required cooling replaces the display text and resets Req_TC to DBNull.
                    // Req_TC is refilled only when the text parses, and the text is reformatted
                    // when iF is 2. Boxes 4 and 7 follow the same order.
                    if (nmTextBox3.Text.Trim() != "")
                    {
                        dr["xRqTC"] = nmTextBox3.Text;
                        dr["Req_TC"] = System.DBNull.Value;
                        if (Double.TryParse(nmTextBox3.Text, out wd_value) == true)
                        {
                            dr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
                        }
                        if (iF == 2)
                        {
                            wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text);
                            if (wd_value > 0)
                            {
                                dr["xRqTC"] = UC.BTU2strBTU(wd_value);
                            }
                        }
                    }
                    if (nmTextBox4.Text.Trim() != "")
                    {
                        dr["xRqSC"] = nmTextBox4.Text;
                        dr["Req_SC"] = System.DBNull.Value;
                        if (Double.TryParse(nmTextBox4.Text, out wd_value) == true)
                        {
                            dr["Req_SC"] = UC.CnvertStdCapacity(nmTextBox4.Text);
                        }
                        if (iF == 2)
                        {
                            wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox4.Text);
                            if (wd_value > 0)
                            {
                                dr["xRqSC"] = UC.BTU2strBTU(wd_value);
                            }
                        }
                    }
                    // A heating temperature is written as display text and through
                    // CnvertStdTemperature into Temp_H; nothing is written when the box is blank.
                    if (nmTextBox8.Text.Trim() != "")
                    {
                        dr["xTempH"] = nmTextBox8.Text;
                        dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox8.Text);
                    }
                    if (nmTextBox7.Text.Trim() != "")
                    {
                        dr["xRqHC"] = nmTextBox7.Text;
                        dr["Req_HC"] = System.DBNull.Value;
                        if (Double.TryParse(nmTextBox7.Text, out wd_value) == true)
                        {
                            dr["Req_HC"] = UC.CnvertStdCapacity(nmTextBox7.Text);
                        }
                        if (iF == 2)
                        {
                            wd_value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox7.Text);
                            if (wd_value > 0)
                            {
                                dr["xRqHC"] = UC.BTU2strBTU(wd_value);
                            }
                        }
                    }
                    // Airflow and pressure are applied only while groupBox4 is visible, the same
                    // condition checkInputData uses to validate them.
                    if (groupBox4.Visible)
                    {
                        if (nmTextBox6.Text.Trim() != "")
                        {
                            dr["xAirFlow"] = nmTextBox6.Text;
                            dr["AirFlow"] = System.DBNull.Value;
                            if (Double.TryParse(nmTextBox6.Text, out wd_value) == true)
                            {
                                dr["AirFlow"] = UC.CnvertStdFlow(nmTextBox6.Text);
                            }
                        }
                        if (nmTextBox5.Text.Trim() != "")
                        {
                            dr["xPressure"] = nmTextBox5.Text;
                            dr["Pressure"] = System.DBNull.Value;
                            if (Double.TryParse(nmTextBox5.Text, out wd_value) == true)
                            {
                                dr["Pressure"] = UC.CnvertStdPressure(nmTextBox5.Text);
                            }
                        }
                    }
                    // The displayed model is recomputed from the row's final MA_Flag: the type
                    // name for "0", and otherwise the brand-dependent model name plus the spec
                    // capacities.
                    if (dr["MA_Flag"].ToString() == "0")
                    {
                        dr["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(dr["Series"].ToString(), dr["INDR_Type"].ToString());
                    }
                    else
                    {
                        int sbk = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                        dr["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(dr["INDR_Model"].ToString(), sbk);

                        System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                        if (dtFunc.Rows.Count > 0)
                        {
                            Double li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["C_Capa"].ToString());
                            dr["xCapaC"] = UC.CnvertActCapacity(li_Capa);

                            li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["H_Capa"].ToString());
                            dr["xCapaH"] = UC.CnvertActCapacity(li_Capa);
                        }
                    }

                    // The V2 level is written only when the value is 0 or more, so a -1 entry
                    // keeps each row's own level.
                    Int32 ws_Level = 0;
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        if (combLevel.Visible && combLevel.SelectedItem != null)
                        {
                            String sw_valstr = ((DataRowView)combLevel.SelectedItem)["ValueMember"].ToString();
                            ws_Level = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, sw_valstr);
                            if (ws_Level >= 0)
                            {
                                dr["Level_ID"] = ws_Level;
                            }
                        }
                    }

                    // A blank comment keeps each row's comment. Any text is applied to every
                    // listed row.
                    if (txt_Address.Text != "")
                    {
                        dr["INDR_Comment"] = txt_Address.Text;
                    }
                }

                // This runs only when the row lookup found a row. A manual
                // flag with model 0 is turned back into a type-only selection.
                if (dr != null && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) == 1)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) == 0)
                    {
                        dr["MA_Flag"] = 0;
                        dr["xImage"] = IC.Get_IndoorImageIcon_Enm(0, enm_ImageIcon.Manual);
                        dr["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(dr["Series"].ToString(), dr["INDR_Type"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Applies the outside-air controls to every listed row. Cooling results are recomputed
        /// when the model, the cooling inside index or a cooling temperature changed; heating
        /// results when the model, the heating inside index or the heating temperature changed.
        /// Rows with Outdr_Index 0 get required values but actual values of 0 and blank actual
        /// text. Model name, airflow and rated capacities are refreshed for every row found.
        /// </summary>
        public void SetModOAUData2gdtIndoor()
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            ImageClass IC = new ImageClass();
            string sbv = "";


            foreach (int li_IndrIdx in gi_IndrIdxes)
            {
                // Flags are reset for each row, so a recalculation on one row does not carry into
                // the next.
                bool yn_ModelChg = false;

                bool yn_InsideChg = false;
                DataRow dr = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                if (dr != null)
                {
                    dr["Indr_Status"] = 0;

                    if (combModel.SelectedItem != null)
                    {
                        sbv = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                        // A model counts as changed only when the entry is not -1 and differs from
                        // the row's text. Selecting the same model again does not set the change
                        // flag.
                        if (sbv != "-1")
                        {
                            if (dr["INDR_Model"].ToString() != sbv)
                            {
                                dr["INDR_Model"] = sbv;
                                dr["xFlow"] = UC.Make_Flowrate_SPRange(dr["INDR_Model"].ToString(), false);
                                yn_ModelChg = true;
                            }
                        }
                    }

                    // The icon is reset for every row found, whether or not anything changed.
                    dr["xImage"] = IC.Get_IndoorImageIcon_Enm(30000, enm_ImageIcon.Manual);
                    if (cmbCoolingInside.SelectedItem != null)
                    {
                        sbv = ((DataRowView)cmbCoolingInside.SelectedItem)["ValueMember"].ToString();
                        if (sbv != "-1")
                        {
                            dr["Idx_Inside_C"] = sbv;
                            yn_InsideChg = true;
                        }
                    }

                    if (nmTextBox1.Text.Trim() != "")
                    {
                        dr["xTmp_C"] = nmTextBox1.Text;
                        yn_InsideChg = true;
                    }
                    if (nmTextBox2.Text.Trim() != "")
                    {
                        dr["xRH_TmH"] = nmTextBox2.Text;
                        yn_InsideChg = true;
                    }
                    // Calc_OAU_CoolingCapa_Mulch returns the cooling capacity, an inside humidity
                    // and a second capacity. The cooling capacity fills both the required and the
                    // actual columns. The humidity, with the row's cooling inside index, gives the
                    // discharge pair through Get_InsdDBT_WBT.
                    if (yn_InsideChg || yn_ModelChg)
                    {
                        dr["xTempC"] = dr["xTmp_C"] + "/ " + dr["xRH_TmH"];
                        double wd_DBT = 0;
                        double wd_RH = 0;
                        UC.CnvertStdIndrCondition(dr["xTmp_C"].ToString(), dr["xRH_TmH"].ToString(), out wd_DBT, out wd_RH);
                        dr["Temp_C"] = wd_DBT;
                        dr["RHumidity"] = wd_RH;

                        double wd_ABS = 0;
                        UC.Cnvert_DBTWBT_IndrCondition(dr["xTmp_C"].ToString(), dr["xRH_TmH"].ToString(), out wd_DBT, out wd_ABS);

                        Double wd_OutCapa;
                        Double wd_ActV;
                        Double wd_ActA;

                        Calc_OAU_CoolingCapa_Mulch(dr, out wd_OutCapa, out wd_ActV, out wd_ActA);
                        dr["Req_TC"] = UC.CnvertKW2StdCapacity(wd_OutCapa);
                        dr["xRqTC"] = UC.CnvertKW2ActCapacity(wd_OutCapa);
                        dr["Act_TC"] = UC.CnvertKW2StdCapacity(wd_OutCapa);
                        dr["xTC"] = UC.CnvertKW2ActCapacity(wd_OutCapa);
                        // An Outdr_Index of 0 zeroes the actual value and blanks its text; the
                        // required value is kept.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == 0)
                        {
                            dr["Act_TC"] = 0;
                            dr["xTC"] = "";
                        }

                        Int32 ws_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Idx_Inside_C"].ToString());
                        String[] ws_ActIndrTemp = Get_InsdDBT_WBT(ws_Idx, wd_ActV);

                        dr["Discg_DBT_C"] = UC.CnvertStdTemperature(ws_ActIndrTemp[0]);
                        dr["Discg_WBT_C"] = UC.CnvertStdTemperature(ws_ActIndrTemp[1]);
                        dr["xInsideTmp_C"] = ws_ActIndrTemp[0] + "/" + ws_ActIndrTemp[1];
                        // The second capacity is capped at the cooling capacity before it is
                        // stored. For example, 11.2 against 10.0 is stored as 10.0.
                        if (wd_ActA > wd_OutCapa)
                        {
                            wd_ActA = wd_OutCapa;
                        }
                        dr["Req_SC"] = UC.CnvertKW2StdCapacity(wd_ActA);
                        dr["xRqSC"] = UC.CnvertKW2ActCapacity(wd_ActA);
                        dr["Act_SC"] = UC.CnvertKW2StdCapacity(wd_ActA);
                        dr["xSC"] = UC.CnvertKW2ActCapacity(wd_ActA);
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == 0)
                        {
                            dr["Act_SC"] = 0;
                            dr["xSC"] = "";
                        }
                    }

                    // The inside flag is reset so heating is recomputed only for a heating-side
                    // change or a model change.
                    yn_InsideChg = false;
                    if (cmbHeatingInside.SelectedItem != null)
                    {
                        sbv = ((DataRowView)cmbHeatingInside.SelectedItem)["ValueMember"].ToString();
                        if (sbv != "-1")
                        {
                            dr["Idx_Inside_H"] = sbv;
                            dr["xInsideTmp_H"] = UC.Make_Inside_Temp("H", dr["Idx_Inside_H"].ToString());
                            yn_InsideChg = true;
                        }
                    }
                    if (nmTextBox3.Text.Trim() != "")
                    {
                        dr["xTempH"] = nmTextBox3.Text;
                        dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox3.Text);
                        yn_InsideChg = true;
                    }

                    // The heating capacity comes from the model, the heating inside index and
                    // xTempH passed through CnvertTemperatureDegC, and fills the required and
                    // actual columns.
                    if (yn_InsideChg || yn_ModelChg)
                    {
                        Double ws_TampH = UC.CnvertTemperatureDegC(dr["xTempH"].ToString());
                        Double ws_Capa = OC.Calc_OutdoorAirUnitCapa_Heating(
                            dr["INDR_Model"].ToString(),
                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Idx_Inside_H"].ToString()),
                            ws_TampH);
                        dr["Req_HC"] = UC.CnvertKW2StdCapacity(ws_Capa);
                        dr["xRqHC"] = UC.CnvertKW2ActCapacity(ws_Capa);
                        dr["Act_HC"] = UC.CnvertKW2StdCapacity(ws_Capa);
                        dr["xHC"] = UC.CnvertKW2ActCapacity(ws_Capa);
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == 0)
                        {
                            dr["Act_HC"] = 0;
                            dr["xHC"] = "";
                        }
                    }

                    // Model name and spec values are refreshed on every found row, even when no
                    // control changed.
                    Int32 ws_Val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    dr["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(dr["INDR_Model"].ToString(), ws_Val);

                    System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                    if (dtFunc.Rows.Count > 0)
                    {
                        Double li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["FanAirFlow_L"].ToString());
                        dr["xAirFlow"] = UC.CnvertActFlow(li_Capa);
                        dr["AirFlow"] = li_Capa;

                        li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["C_Capa"].ToString());
                        dr["xCapaC"] = UC.CnvertActCapacity(li_Capa);

                        li_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["H_Capa"].ToString());
                        dr["xCapaH"] = UC.CnvertActCapacity(li_Capa);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the DX-kit controls to the listed rows whose flag in pb_Changable, at the same
        /// position, is true. pb_Changable needs at least as many entries as ModIndrIndxes.
        /// Non-blank boxes overwrite and blank boxes keep the stored values.
        /// </summary>
        public void SetModDXKitData2gdtIndoor(List<bool> pb_Changable)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            ImageClass IC = new ImageClass();
            Int32 li_i = 0;
            foreach (int li_IndrIdx in gi_IndrIdxes)
            {
                // The position counter advances for every index, including skipped rows, so flag n
                // always belongs to index n.
                if (pb_Changable[li_i])
                {
                    DataRow dr = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                    if (dr != null)
                    {
                        dr["Indr_Status"] = 0;
                        // The icon is recomputed from the row as it is before this method's edits.
                        dr["xImage"] = IC.Get_IndoorImageIcon_Enm(dr, enm_ImageIcon.Normal);
                        if (Txbx_DxModelName.Text != "")
                        {
                            dr["xModel"] = Txbx_DxModelName.Text;
                            dr["CUnt_Model"] = Txbx_DxModelName.Text;
                        }

                        string ws_DXName = "";
                        // The kit model is chosen from the row's stored Rer_TC and Rer_HC before
                        // they are overwritten further down. Select_DXKit_SomeChanged itself
                        // prefers boxes 3 and 8 when they hold numbers, so the result matches the
                        // values written below.
                        Int32 ws_DXModel = Select_DXKit_SomeChanged(dr["Rer_TC"].ToString(), dr["Rer_HC"].ToString(), out ws_DXName);
                        dr["INDR_Model"] = ws_DXModel;
                        dr["xDXKit"] = ws_DXName;

                        // The cooling pair is recomputed from the row's stored Temp_C and
                        // RHumidity, with the box values replacing their halves, before the
                        // display halves are written.
                        string ws_CDBT = "";
                        double[] ws_double = Calc_CoolingDBT_Temp(dr["Temp_C"].ToString(), dr["RHumidity"].ToString(), out ws_CDBT);
                        dr["xTempC"] = ws_CDBT;
                        dr["Temp_C"] = ws_double[0];
                        dr["RHumidity"] = ws_double[1];

                        #region "Cooling Capacity and Temperature"
                        // The separate display halves are written only for non-blank boxes, after
                        // the combined xTempC above.
                        if (nmTextBox1.Text != "")
                        {
                            dr["xTmp_C"] = nmTextBox1.Text;
                        }

                        if (nmTextBox2.Text != "")
                        {
                            dr["xRH_TmH"] = nmTextBox2.Text;
                        }

                        if (nmTextBox6.Text != "")
                        {
                            dr["xRqTC"] = nmTextBox6.Text;
                            dr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox6.Text);
                        }

                        if (nmTextBox7.Text != "")
                        {
                            dr["xRqSC"] = nmTextBox7.Text;
                            dr["Req_SC"] = UC.CnvertStdCapacity(nmTextBox7.Text);
                        }
                        #endregion
                        #region "Heating Capacity and Temperature"
                        if (nmTextBox10.Text != "")
                        {
                            dr["xTempH"] = nmTextBox10.Text;
                            dr["Temp_H"] = UC.CnvertStdTemperature(nmTextBox10.Text);
                        }

                        if (nmTextBox11.Text != "")
                        {
                            dr["xRqHC"] = nmTextBox11.Text;
                            dr["Req_HC"] = UC.CnvertStdCapacity(nmTextBox11.Text);
                        }

                        // For type 30002 only, a non-blank box 9 replaces the heating discharge
                        // text and Discg_DBT_H.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30002)
                        {
                            if (nmTextBox9.Text != "")
                            {
                                dr["xInsideTmp_H"] = nmTextBox9.Text;
                                dr["Discg_DBT_H"] = UC.CnvertStdTemperature(nmTextBox9.Text);
                            }
                        }
                        #endregion

                        // For type 30002, when either cooling discharge box has text, the display
                        // pair starts from the stored values and each non-blank box replaces its
                        // half. For example, box 5 "18" with a stored Discg_WBT_C shown as 16
                        // gives "18/16".
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30002)
                        {
                            if (nmTextBox5.Text != "" || nmTextBox4.Text != "")
                            {
                                string ws_CTemp = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Discg_DBT_C"].ToString()));
                                string ws_HTemp = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Discg_WBT_C"].ToString()));
                                if (nmTextBox5.Text != "")
                                {
                                    dr["Discg_DBT_C"] = UC.CnvertStdTemperature(nmTextBox5.Text);
                                    ws_CTemp = nmTextBox5.Text;
                                }

                                if (nmTextBox4.Text != "")
                                {
                                    dr["Discg_WBT_C"] = UC.CnvertStdTemperature(nmTextBox4.Text);
                                    ws_HTemp = nmTextBox4.Text;
                                }
                                dr["xInsideTmp_C"] = ws_CTemp + "/" + ws_HTemp;
                            }
                        }
                        // Non-blank rated capacity boxes overwrite Rer_TC, Rer_HC and Rer_SC and
                        // the matching display text.
                        if (nmTextBox3.Text != "")
                        {
                            dr["Rer_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
                            dr["xCapaC"] = nmTextBox3.Text;
                        }

                        if (nmTextBox8.Text != "")
                        {
                            dr["Rer_HC"] = UC.CnvertStdCapacity(nmTextBox8.Text);
                            dr["xCapaH"] = nmTextBox8.Text;
                        }
                        if (nmTextBox14.Text != "")
                        {
                            dr["Rer_SC"] = UC.CnvertStdCapacity(nmTextBox14.Text);
                        }

                        // The picture number is written only when one radio button is checked: 2
                        // for radioButton2 and 1 for radioButton1. With neither checked, the
                        // stored number stays.
                        if (radioButton1.Checked || radioButton2.Checked)
                        {
                            if (radioButton2.Checked)
                            {
                                dr["CUnt_PictNo"] = 2;
                            }
                            else
                            {
                                dr["CUnt_PictNo"] = 1;
                            }
                        }

                        if (nmTextBox12.Text != "")
                        {
                            dr["DXK_HtExchng"] = UC.CnvertStdVolume(nmTextBox12.Text);
                            dr["xDXK_HtExchng"] = nmTextBox12.Text;
                        }
                    }
                }
                li_i++;
            }
        }

        /// <summary>
        /// Returns [temperature, humidity] numbers and a display string "a/b". With both boxes
        /// blank, the stored numbers pass through unchanged. Otherwise the stored pair is turned
        /// into display text, each box that passes Is_NumericTextBoxValue replaces its half, and
        /// CnvertStdIndrCondition converts the result back.
        /// </summary>
        private Double[] Calc_CoolingDBT_Temp(string ps_DBT, string ps_RH, out string ps_dispTmp)
        {
            Double[] ws_double = new Double[2];
            String ws_DBTC = "";
            String ws_RHc = "";

            if (nmTextBox1.Text == "" && nmTextBox2.Text == "")
            {
                ws_double[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT);
                ws_double[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);
            }
            else
            {
                UC.CnvertActIndrCondition(ps_DBT, ps_RH, out ws_DBTC, out ws_RHc);
                if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox1.Text))
                {
                    ws_DBTC = nmTextBox1.Text;
                }
                if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox2.Text))
                {
                    ws_RHc = nmTextBox2.Text;
                }

                double wd_DBT;
                double wd_RH;
                UC.CnvertStdIndrCondition(ws_DBTC, ws_RHc, out wd_DBT, out wd_RH);
                ws_double[0] = wd_DBT;
                ws_double[1] = wd_RH;
            }

            // The display string is always rebuilt from the final numbers, so it matches the
            // returned values even on the pass-through path.
            UC.CnvertActIndrCondition(ws_double[0].ToString(), ws_double[1].ToString(), out ws_DBTC, out ws_RHc);
            ps_dispTmp = ws_DBTC + "/" + ws_RHc;

            return ws_double;
        }

        /// <summary>
        /// Picks the kit model for the rated capacities, using the row's values unless box 3 or box
        /// 8 holds a number. The first row from Get_M_DXK_Indoor is used, with its name column
        /// chosen by brand. With no row, the method returns 0 and an empty name.
        /// </summary>
        private Int32 Select_DXKit_SomeChanged(string ps_Rated_TC, string ps_Rated_HC, out string ps_DXName)
        {
            ps_DXName = "";
            Int32 ws_DXModel = 0;
            double wd_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Rated_TC);
            if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox3.Text))
            {
                wd_TC = UC.CnvertStdCapacity(nmTextBox3.Text);
            }
            double wd_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Rated_HC);
            if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox8.Text))
            {
                wd_HC = UC.CnvertStdCapacity(nmTextBox8.Text);
            }

            DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DXK_Indoor(Utils._Series, wd_TC, wd_HC);
            if (dtFunc.Rows.Count > 0)
            {
                // The Brand preference is compared as text with "1".
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == 1.ToString())
                {
                    ps_DXName = dtFunc.Rows[0]["INDR_Name_G"].ToString();
                }
                else
                {
                    ps_DXName = dtFunc.Rows[0]["INDR_Name_F"].ToString();
                }

                ws_DXModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtFunc.Rows[0]["INDR_Model"].ToString());
            }

            return ws_DXModel;
        }

        /// <summary>
        /// Checks a one-sided temperature edit against each listed row. A blank DBT pairs the new
        /// WBT with the row's xTmp_C, and a blank WBT pairs the new DBT with its xRH_TmH. The loop
        /// stops at the first negative result. With both blank, or both given, neither branch runs
        /// and the result is true; missing rows are skipped.
        /// </summary>
        public bool check_OAUs_Humidity(string ps_DBT, string ps_WBT)
        {
            CommonModule CM = new CommonModule();
            bool check = true;
            string ws_output = "";
            if (ps_DBT == "" && ps_WBT == "")
            {
                check = true;
            }
            else
            {
                foreach (int li_IndrIdx in gi_IndrIdxes)
                {
                    DataRow drind = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                    if (drind != null)
                    {
                        if (ps_DBT == "" && ps_WBT != "")
                        {
                            if (CM.Check_OutsideTmp_Humidity(-1, drind["xTmp_C"].ToString(), ps_WBT, out ws_output) < 0)
                            {
                                check = false;
                                break;
                            }
                        }
                        else if (ps_DBT != "" && ps_WBT == "")
                        {
                            if (CM.Check_OutsideTmp_Humidity(-1, ps_DBT, drind["xRH_TmH"].ToString(), out ws_output) < 0)
                            {
                                check = false;
                                break;
                            }
                        }
                    }
                }
            }

            return check;
        }

        /// <summary>
        /// Validates a cooling pair with the checker chosen by the IndoorCondition preference: WBT
        /// for 0, humidity for 1, DBT for 2, each called with 5. With both entered there is one
        /// direct check. With one entered, each listed row supplies the missing half and the loop
        /// stops at the first negative result. Any other IndoorCondition leaves iCount 0, which
        /// gives true.
        /// </summary>
        public bool check_OAUModify_DBTWBTRH(string nmcTxbox1, string nmcTxbox2)
        {
            CommonModule CM = new CommonModule();
            bool check = true;
            Int32 iCount = 0;
            string ouput = "";

            if (nmcTxbox1 == "" && nmcTxbox2 == "")
            {
                check = true;
            }
            else
            {
                if (nmcTxbox1 != "" && nmcTxbox2 != "")
                {
                    // This is the both-entered case: the pair is checked once, without reading any
                    // row.
                    switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()))
                    {
                        case 0:
                            iCount = CM.Check_OutsideTmp_WBT_HiLow(5, nmcTxbox1, nmcTxbox2, out ouput);
                            break;
                        case 1:
                            iCount = CM.Check_OutsideTmp_Humidity_HiLow(5, nmcTxbox1, nmcTxbox2, out ouput);
                            break;
                        case 2:
                            iCount = CM.Check_OutsideTmp_DBT_HiLow(5, nmcTxbox1, nmcTxbox2, out ouput);
                            break;

                    }
                    if (iCount < 0)
                    {
                        check = false;
                    }
                }
                else
                {
                    // iCount carries over between rows, but each row with a matching
                    // IndoorCondition overwrites it before the negative test.
                    foreach (int li_IndrIdx in gi_IndrIdxes)
                    {
                        DataRow drind = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                        if (drind != null)
                        {
                            switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()))
                            {
                                case 0:
                                    if (nmcTxbox1 == "" && nmcTxbox2 != "")
                                    {
                                        iCount = CM.Check_OutsideTmp_WBT_HiLow(5, drind["xTmp_C"].ToString(), nmcTxbox2, out ouput);
                                    }
                                    else if (nmcTxbox1 != "" && nmcTxbox2 == "")
                                    {
                                        iCount = CM.Check_OutsideTmp_WBT_HiLow(5, nmcTxbox1, drind["xRH_TmH"].ToString(), out ouput);
                                    }
                                    break;
                                case 1:
                                    if (nmcTxbox1 == "" && nmcTxbox2 != "")
                                    {
                                        iCount = CM.Check_OutsideTmp_Humidity_HiLow(5, drind["xTmp_C"].ToString(), nmcTxbox2, out ouput);
                                    }
                                    else if (nmcTxbox1 != "" && nmcTxbox2 == "")
                                    {
                                        iCount = CM.Check_OutsideTmp_Humidity_HiLow(5, nmcTxbox1, drind["xRH_TmH"].ToString(), out ouput);
                                    }
                                    break;
                                case 2:
                                    if (nmcTxbox1 == "" && nmcTxbox2 != "")
                                    {
                                        iCount = CM.Check_OutsideTmp_DBT_HiLow(5, drind["xTmp_C"].ToString(), nmcTxbox2, out ouput);
                                    }
                                    else if (nmcTxbox1 != "" && nmcTxbox2 == "")
                                    {
                                        iCount = CM.Check_OutsideTmp_DBT_HiLow(5, nmcTxbox1, drind["xRH_TmH"].ToString(), out ouput);
                                    }
                                    break;
                            }
                            if (iCount < 0)
                            {
                                check = false;
                                break;
                            }
                        }
                    }
                }
            }
            return check;
        }

        /// <summary>
        /// Writes the default partner for the temperature in the first box into the second box.
        /// IndoorCondition 1 gives getDafaultDBT2WBT converted for display, 2 gives
        /// CalcDafaultRelativeHumidity_DBT with flag 1, and any other value the same call with flag
        /// 0.
        /// </summary>
        public void set_DafaultValue2nmTextBox2(NmTextBox nmTxtBx1, NmTextBox nmTxtBx2)
        {
            string ws_Output = "";

            double dbt = UC.CnvertStdTemperature(nmTxtBx1.Text);
            switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()))
            {
                case 1:
                    ws_Output = UC.getDafaultDBT2WBT("C", dbt);
                    ws_Output = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_Output));
                    break;
                case 2:
                    ws_Output = UC.CalcDafaultRelativeHumidity_DBT("C", 1, dbt);
                    break;
                default:
                    ws_Output = UC.CalcDafaultRelativeHumidity_DBT("C", 0, dbt);
                    break;
            }

            nmTxtBx2.Text = ws_Output;
        }

        /// <summary>
        /// Same switch as set_DafaultValue2nmTextBox2, but it takes the temperature as text and
        /// returns the result instead of writing a box.
        /// </summary>
        public string get_DafaultValue_TempAndRH(string pw_temp)
        {
            string ws_Output = "";
            double dbt = UC.CnvertStdTemperature(pw_temp);
            switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()))
            {
                case 1:
                    ws_Output = UC.getDafaultDBT2WBT("C", dbt);
                    ws_Output = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_Output));
                    break;
                case 2:
                    ws_Output = UC.CalcDafaultRelativeHumidity_DBT("C", 1, dbt);
                    break;
                default:
                    ws_Output = UC.CalcDafaultRelativeHumidity_DBT("C", 0, dbt);
                    break;
            }

            return ws_Output;
        }

        /// <summary>
        /// Recomputes outdoor unit OutdrIdx and every indoor row joined to it. The rows are copied
        /// into a clone of gdt_Indoor, which keeps its primary key. The clone goes by ref to one of
        /// three calculations chosen by pi_Kind (0, 2, other), and each result row is copied back
        /// by key. RC types and options are then resolved again.
        /// </summary>
        public void connectedIndoorModified(Int32 pi_Kind, String OutdrIdx)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            CommonModule CM = new CommonModule();
            RBMult_VacantPort_Class RBMult_VacantPort = new RBMult_VacantPort_Class();
            ConnectionClass cc = new ConnectionClass();
            // An empty index returns before any lookup. An unknown outdoor index does nothing
            // except reach no branch.
            if (OutdrIdx == "")
            {
                return;
            }

            bool sw_Indrering = false;
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { OutdrIdx, Utils._Series });
            if (dr != null)
            {
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;

                // The filter is built by joining text, so the index becomes part of the
                // expression: "12" gives "Outdr_Index = 12". With no joined rows, only the
                // heat-recovery step below runs.
                DataRow[] drs_Indr = gdt_Indoor.Select("Outdr_Index = " + OutdrIdx);
                if (drs_Indr.Length > 0)
                {
                    // The clone isolates the joined rows, so the calculations see and change only
                    // them; gdt_Indoor is updated later, row by row, from the results.
                    DataTable dtFilter = gdt_Indoor.Clone();
                    dtFilter.Rows.Clear();
                    for (int i = 0; i < drs_Indr.Length; i++)
                    {
                        DataRow drnew = dtFilter.NewRow();
                        drnew.ItemArray = drs_Indr[i].ItemArray;
                        dtFilter.Rows.Add(drnew);
                    }

                    // Only kind 0 also runs the UnitCapaChange_Piping steps on the clone and sets
                    // sw_Indrering. That flag later decides how the header check runs and whether
                    // heat-recovery info is kept.
                    if (pi_Kind == 0)
                    {
                        OC.OutdoorSystemizedCalc(Utils._dtRowOutdoor, ref dtFilter);
                        sw_Indrering = true;

                        UnitCapaChange_Piping vrf_To = new UnitCapaChange_Piping();
                        vrf_To.dtRowOutoor = Utils._dtRowOutdoor;
                        vrf_To.dtIndoor = dtFilter;
                        vrf_To.Get_ConnectionIndoor();
                        vrf_To.Do_UnitCapaChange_Piping();

                        vrf_To.Do_Check_Temp_ConnectIndoor();
                    }
                    else if (pi_Kind == 2)
                    {
                        OC.OutdoorSystemizedCalc_FM(Utils._dtRowOutdoor, true, ref dtFilter);
                    }
                    else
                    {
                        OC.OutdoorSystemizedCalc_Table(Utils._dtRowOutdoor, ref dtFilter);
                    }

                    // Discon user options for this outdoor unit are deleted, and the recalculated
                    // outdoor row is written back to the outdoor table before the indoor rows.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series, OutdrIdx);

                    dr.ItemArray = Utils._dtRowOutdoor.ItemArray;

                    // Each original row is found in the clone by INDR_Index and series and
                    // overwritten with the result. A row with no match in the clone is left
                    // unchanged.
                    for (int i = 0; i < drs_Indr.Length; i++)
                    {
                        DataRow dnew = dtFilter.Rows.Find(new object[] { drs_Indr[i]["INDR_Index"].ToString(), Utils._Series });
                        if (dnew != null)
                        {
                            drs_Indr[i].ItemArray = dnew.ItemArray;

                            // RC1 and RC2 each pass through IsAttachableRC for the row's type and
                            // model. ReplaceRC then adjusts the pair together, and
                            // Add_Indispensable_Remocn gives the final RC1. After that, options
                            // tied to the row are reduced and pruned.
                            string w_RC1 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, drs_Indr[i]["INDR_Type"].ToString(), drs_Indr[i]["INDR_Model"].ToString(), drs_Indr[i]["RC1_Type"].ToString());
                            string w_RC2 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, drs_Indr[i]["INDR_Type"].ToString(), drs_Indr[i]["INDR_Model"].ToString(), drs_Indr[i]["RC2_Type"].ToString());
                            CM.ReplaceRC(ref w_RC1, ref w_RC2);
                            drs_Indr[i]["RC1_Type"] = w_RC1;
                            drs_Indr[i]["RC2_Type"] = w_RC2;

                            drs_Indr[i]["RC1_Type"] = CM.Add_Indispensable_Remocn(drs_Indr[i]);
                            CM.declease_OnlyOneOptionNos(drs_Indr[i]["INDR_Index"].ToString(), drs_Indr[i]["INDR_Type"].ToString());

                            CM.delete_noMatch_Option(Utils._Series,
                                                    drs_Indr[i]["INDR_Type"].ToString(),
                                                    drs_Indr[i]["INDR_Model"].ToString(),
                                                    drs_Indr[i]["INDR_Index"].ToString());
                        }
                    }

                    // Kind 2 skips the header and port checks. For other kinds, the header check
                    // runs whenever kind is not 0, and for kind 0 only when Outdr_Status equals
                    // LinePipg. For V2, a failed Check_RbMulti_PortTreatment clears sw_Indrering.
                    if (pi_Kind != 2)
                    {
                        if (sw_Indrering == false)
                        {
                            cc.Check_HeaderConnect(OutdrIdx);
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == (int)enum_OutSpec.LinePipg)
                            {
                                cc.Check_HeaderConnect(OutdrIdx);
                            }
                        }

                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            bool ws_sw = RBMult_VacantPort.Check_RbMulti_PortTreatment(dr);
                            if (ws_sw == false)
                            {
                                sw_Indrering = ws_sw;
                            }
                        }
                    }

                    // Treat_NoNieworkGroupIndoor and the pressure-sensor-kit step act on the
                    // clone's rows, after the copy back into gdt_Indoor.
                    foreach (DataRow item in dtFilter.Rows)
                    {
                        DA.Treat_NoNieworkGroupIndoor(item);
                    }

                    Add_PressSensorKit(dr, dtFilter);
                }
                // With HrFlag 1, heat-recovery info is deleted when sw_Indrering is false: kind
                // other than 0, a failed V2 port check, or no joined rows.
                if (CM.get_HrFlag_dstOutdoor(OutdrIdx) == 1)
                {
                    if (!sw_Indrering)
                    {
                        CM.Delete_HeatRecoveryInfo(OutdrIdx);
                    }
                }
            }
        }

        /// <summary>
        /// Calls Put_PressSensorKit_DefaultIndoor on the given indoor table when
        /// IsNecessary_PressSensorKit is true for the outdoor row, and Remove_PressSensorKit
        /// otherwise.
        /// </summary>
        private void Add_PressSensorKit(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            if (DA.IsNecessary_PressSensorKit(pdr_Outdoor))
            {
                DA.Put_PressSensorKit_DefaultIndoor(pdt_Indoor);
            }
            else
            {
                DA.Remove_PressSensorKit(pdt_Indoor);
            }
        }

        /// <summary>
        /// Fills airflow (box 6) and pressure (box 5) from the reference values that
        /// Get_IndrType_RerAirFlow returns for the selected type, converted for display.
        /// </summary>
        public void set_AirFlowDefault()
        {
            string ws_StcPress = "0";
            string ws_Airflow = "0";

            if (combType.SelectedIndex != -1)
            {
                string ws_TypeIdx = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();

                if (combModel.Visible && combModel.SelectedItem != null)
                {
                    // 모델단에서 선정하지 않도록.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow(Utils._Series, ws_TypeIdx, out ws_StcPress, out ws_Airflow);
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow(Utils._Series, ws_TypeIdx, out ws_StcPress, out ws_Airflow);
                }
            }

            // No type selected, or text that does not parse, gives 0 for that value. For example,
            // no selection shows CnvertActFlow(0) and CnvertActPressure(0).
            double wd_Airflow = 0;
            if (Double.TryParse(ws_Airflow, out wd_Airflow) == false)
            {
                wd_Airflow = 0;
            }
            ws_Airflow = UC.CnvertActFlow(wd_Airflow);
            nmTextBox6.Text = ws_Airflow;

            double wd_StcPress = 0;
            if (Double.TryParse(ws_StcPress, out wd_StcPress) == false)
            {
                wd_StcPress = 0;
            }
            ws_StcPress = UC.CnvertActPressure(wd_StcPress);
            nmTextBox5.Text = ws_StcPress;
        }

        /// <summary>
        /// Selects the first type only for a new unit (gi_Mode 0) whose combo has entries but no
        /// selection; saved selections are never replaced.
        /// </summary>
        public void CombTypeDefault()
        {
            if (gi_Mode == 0 && combType.SelectedIndex == -1 && combType.Items.Count > 0)
            {
                combType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the model, RC value and type value for the current controls. A manual unit gives
        /// the selected model. A non-manual unit gives 0 when Outdr_Index is "0" or the type
        /// changed from the stored one; otherwise it gives the stored model, or 0 in mode 0. A type
        /// selection is required, plus a model selection when manual.
        /// </summary>
        public void Option_Argument(out Int32 wi_INDR_Model, out Int32 ws_Idx, out Int32 wi_typeIdx)
        {
            wi_INDR_Model = -1;
            if (checkBox1.Checked)
            {
                wi_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());
            }
            else
            {
                // For example, a connected non-manual row of stored type 12 and model 345,
                // re-saved with type 12 in edit mode, gives 345; with type 13 selected it gives 0.
                if (Utils._dtRowIndoor["Outdr_Index"].ToString() == "0")
                {
                    wi_INDR_Model = 0;
                }
                else
                {
                    if (((DataRowView)combType.SelectedItem)["ValueMember"].ToString() == Utils._dtRowIndoor["INDR_Type"].ToString())
                    {
                        wi_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, Utils._dtRowIndoor["INDR_Model"].ToString());
                        if (gi_Mode == 0)
                        {
                            wi_INDR_Model = 0;
                        }
                    }
                    else
                    {
                        wi_INDR_Model = 0;
                    }
                }
            }

            // With no RC selected, the RC output is 0.
            ws_Idx = 0;
            if (combRC.SelectedItem != null)
            {
                ws_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString());
            }

            wi_typeIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
        }

        /// <summary>
        /// Checks a manual unit's airflow against the fan table at the entered pressure. It returns
        /// 0 (pass, or no check: mode 2, FlowPress 1, a type without airflow, or a non-manual unit)
        /// or -3 (manual unit where a model, spec, Fan_Table or numeric entry is missing). It also
        /// returns -1 (a fan row query is empty) or -2 (airflow above the limit).
        /// </summary>
        public Int32 Check_Airflow_Limit()
        {
            Int32 ws_Val = 0;
            if (gi_Mode == 2)
            {
                return ws_Val;
            }
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                return ws_Val;
            }

            int wi_IndType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
            if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(wi_IndType, Utils._Series))
            {
                return ws_Val;
            }

            // -3 is the starting result for a manual unit and stays unless every lookup and parse
            // below succeeds.
            if (checkBox1.Checked)
            {
                ws_Val = -3;
                if (combModel.Visible && combModel.SelectedItem != null)
                {
                    Int32 li_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());

                    DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(li_INDR_Model);
                    if (dtFunc.Rows.Count > 0)
                    {
                        string ws_funcID = dtFunc.Rows[0]["Fan_Table"].ToString();
                        if (ws_funcID != "")
                        {
                            Double wd_Val = 0;
                            if (double.TryParse(nmTextBox6.Text, out wd_Val))
                            {
                                Double wd_Airflow = UC.CnvertStdFlow(nmTextBox6.Text);
                                if (double.TryParse(nmTextBox5.Text, out wd_Val))
                                {
                                    Double wd_Press = UC.CnvertStdPressure(nmTextBox5.Text);

                                    System.Data.DataTable dtFan = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, ws_funcID, wd_Press.ToString(), 1);
                                    if (dtFan.Rows.Count > 0)
                                    {
                                        System.Data.DataTable dtFan2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, ws_funcID, wd_Press.ToString(), 2);
                                        if (dtFan2.Rows.Count > 0)
                                        {
                                            Double wd_Val1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFan.Rows[0]["StcPress"].ToString());
                                            Double wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFan.Rows[0]["AirFlow"].ToString());
                                            Double wd_Val2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFan2.Rows[0]["StcPress"].ToString());
                                            Double wd_Opt2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFan2.Rows[0]["AirFlow"].ToString());

                                            // The limit is LineApproximation over the order-1 and
                                            // order-2 fan rows' pressure and airflow at the
                                            // entered pressure. An airflow equal to the limit
                                            // still passes.
                                            Double wd_lop = ClsSTC_GLB.STC_GLB.LineApproximation(wd_Val1, wd_Val2, wd_Opt1, wd_Opt2, wd_Press);
                                            if (wd_Airflow <= wd_lop)
                                            {
                                                ws_Val = 0;
                                            }
                                            else
                                            {
                                                ws_Val = -2;
                                            }
                                        }
                                        else
                                        {
                                            ws_Val = -1;
                                        }
                                    }
                                    else
                                    {
                                        ws_Val = -1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ws_Val;
        }

        /// <summary>
        /// Reserves the next unit index and name counter and returns the name: the preference
        /// prefix for pi_Kind 1 (OAU), 2 (DX), 3 (future unit), 4 (AHU) or any other value
        /// (IndoorName), followed by the counter. For example, prefix "IU" with a stored maximum
        /// counter of 4 gives "IU5".
        /// </summary>
        public string make_NewIndoorName(int pi_Kind)
        {
            // Both fields are overwritten as a side effect, and the mode-0 display paths rely on
            // this for Name_Index and for the key of the row saved later.
            gi_IndrIdx = Utils.get_MaxIndrIndex() + 1;
            String sy_strName = "";

            gi_NameIdx = Utils.get_MaxIndoorNameIndex(pi_Kind) + 1;

            switch (pi_Kind)
            {
                case 1:
                    sy_strName = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString() + gi_NameIdx.ToString();
                    break;
                case 2:
                    sy_strName = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString() + gi_NameIdx.ToString();
                    break;
                case 3:
                    sy_strName = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString() + gi_NameIdx.ToString();
                    break;
                case 4:
                    sy_strName = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString() + gi_NameIdx.ToString();
                    break;
                default:
                    sy_strName = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() + gi_NameIdx.ToString();
                    break;
            }
            return sy_strName;
        }

        /// <summary>
        /// Runs the outside-air cooling calculation for each listed row and returns false at the
        /// first row whose calculation fails. A row that is not found passes a null to the
        /// calculation, which returns true.
        /// </summary>
        public bool Check_AbsHumdty_MultModify()
        {
            bool sw_val = true;
            for (int i = 0; i < gi_IndrIdxes.Count; i++)
            {
                DataRow dr = gdt_Indoor.Rows.Find(new object[] { gi_IndrIdxes[i], Utils._Series });

                double wd_OutCapa;
                double wd_ActV;
                double wd_ActA;
                sw_val = Calc_OAU_CoolingCapa_Mulch(dr, out wd_OutCapa, out wd_ActV, out wd_ActA);

                if (sw_val == false)
                {
                    break;
                }
            }
            return sw_val;
        }

        /// <summary>
        /// Computes cooling capacity, inside humidity and a second capacity for one outside-air
        /// row. A null row returns true with all three at 0. The result is false only when
        /// Calc_OutdoorAirUnitCapa_Cooling fails, and the second capacity is computed either way.
        /// </summary>
        private bool Calc_OAU_CoolingCapa_Mulch(DataRow wdtRow, out Double pd_CoolingCapa, out Double pd_InHmdty, out Double pd_SCCapa)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            bool sw_Val = true;
            pd_CoolingCapa = 0;
            pd_InHmdty = 0;
            pd_SCCapa = 0;
            if (wdtRow != null)
            {
                // cmbCoolingInside needs a selection, because SelectedItem is cast without a null
                // test. A -1 entry falls back to the row's own Idx_Inside_C.
                Int32 ws_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)cmbCoolingInside.SelectedItem)["ValueMember"].ToString());
                if (ws_Idx == -1)
                {
                    ws_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["Idx_Inside_C"].ToString());
                }

                // The stored pair is turned into display text, and each non-blank box replaces its
                // half before Cnvert_DBTWBT_IndrCondition produces the two numbers the
                // calculations use.
                string[] ws_Temps = { "", "" };
                UC.CnvertActIndrCondition(wdtRow["Temp_C"].ToString(), wdtRow["RHumidity"].ToString(), out ws_Temps[0], out ws_Temps[1]);
                if (nmTextBox1.Text != "")
                {
                    ws_Temps[0] = nmTextBox1.Text;
                }
                if (nmTextBox2.Text != "")
                {
                    ws_Temps[1] = nmTextBox2.Text;
                }

                double wd_DBT;
                double wd_RH;
                UC.Cnvert_DBTWBT_IndrCondition(ws_Temps[0], ws_Temps[1], out wd_DBT, out wd_RH);

                bool result = OC.Calc_OutdoorAirUnitCapa_Cooling(
                    wdtRow["INDR_Model"].ToString(),
                    ws_Idx,
                    wd_DBT,
                    wd_RH,
                    out pd_CoolingCapa,
                    out pd_InHmdty);
                // Only a false result is copied, so sw_Val keeps its starting true otherwise.
                if (result == false)
                {
                    sw_Val = result;
                }
                pd_SCCapa = OC.Calc_OutdoorAirUnitCapa_SC(
                    wdtRow["INDR_Model"].ToString(),
                    ws_Idx,
                    wd_DBT,
                    wd_RH);
            }
            return sw_Val;
        }

        /// <summary>
        /// Returns the discharge DBT and WBT display strings for an inside-temperature index and
        /// humidity. The dry bulb comes from the enthalpy table, the wet bulb from CnvertDB2WBTemp,
        /// and both are converted for display. With no table row it returns two empty strings.
        /// </summary>
        private string[] Get_InsdDBT_WBT(Int32 pi_InsideIdx, Double pd_InHmdty)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            string[] ws_ActTemp = { "", "" };
            double[] dbtwet = new double[2];
            System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", pi_InsideIdx);
            if (dtFunc.Rows.Count > 0)
            {
                dbtwet[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["DBT_C"].ToString());
                // A non-zero _strPref[3] preference reads DBT_F instead of DBT_C; either value
                // then passes through CnvertTemperatureDegC.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString()) != 0)
                {
                    dbtwet[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFunc.Rows[0]["DBT_F"].ToString());
                }

                dbtwet[0] = UC.CnvertTemperatureDegC(dbtwet[0].ToString());

                dbtwet[1] = OC.CnvertDB2WBTemp(dbtwet[0], pd_InHmdty, false);

                ws_ActTemp[0] = UC.CnvertTempDegC2Act(dbtwet[0]);
                ws_ActTemp[1] = UC.CnvertTempDegC2Act(dbtwet[1]);
            }

            return ws_ActTemp;
        }

        #endregion

        /// <summary>
        /// Switches to connection kind 0, stamps every room row with the unit's index and series,
        /// inserts them, and restores the connection kind that was active before. The caller's
        /// table is modified in place.
        /// </summary>
        public void Save_RoomIndoor_NewIndoor(string ps_Series, int pi_IndrIdx, DataTable pdt_RmIdr)
        {
            CommonModule cm = new CommonModule();
            int li_ConnectMDB = cm.Get_ConnectMDBKind();

            cm.ChangeConnectMDB(0);
            for (int i = 0; i < pdt_RmIdr.Rows.Count; i++)
            {
                pdt_RmIdr.Rows[i]["INDR_Index"] = pi_IndrIdx;
                pdt_RmIdr.Rows[i]["Series"] = ps_Series;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_RoomIndoor_Indoor(pdt_RmIdr);
            cm.ChangeConnectMDB(li_ConnectMDB);
        }

        /// <summary>
        /// Deletes the room rows for one unit with connection kind 0 active, then restores the
        /// previous connection kind.
        /// </summary>
        public void Remove_RoomIndoor(string ps_Series, string ps_IndrIdx)
        {
            CommonModule cm = new CommonModule();
            int li_ConnectMDB = cm.Get_ConnectMDBKind();

            cm.ChangeConnectMDB(0);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_RoomIndoor_Indoor(ps_Series, ps_IndrIdx);
            cm.ChangeConnectMDB(li_ConnectMDB);
        }

        /// <summary>
        /// Copies non-blank values into the cooling boxes and the heating box, which is box 10 when
        /// pi_nmtNbr is 10 and box 8 otherwise. ws_val needs at least three entries. Each filled
        /// box takes focus in turn, so the last filled one keeps it.
        /// </summary>
        public void Set_RoomTemp2Cooling(String[] ws_val, Int32 pi_nmtNbr)
        {
            if (ws_val[0] != "")
            {
                nmTextBox1.Text = ws_val[0];
                nmTextBox1.Focus();
            }

            if (ws_val[1] != "")
            {
                nmTextBox2.Text = ws_val[1];
                nmTextBox2.Focus();
            }

            if (ws_val[2] != "")
            {
                if (pi_nmtNbr == 10)
                {
                    nmTextBox10.Text = ws_val[2];
                    nmTextBox10.Focus();
                }
                else
                {
                    nmTextBox8.Text = ws_val[2];
                    nmTextBox8.Focus();
                }
            }
        }

        /// <summary>
        /// Returns true only for a positive value found in the table's ValueMember column. It sets
        /// that column as the caller's primary key, so values must be unique and non-null or the
        /// assignment throws. Zero or negative values return false without any lookup.
        /// </summary>
        public bool serch_RcComb_Index(DataTable pdt, Int32 pi_Value)
        {
            bool sw_Val = false;
            if (pi_Value > 0)
            {
                pdt.PrimaryKey = new DataColumn[] { pdt.Columns["ValueMember"] };
                if (pdt.Rows.Find(pi_Value) != null)
                {
                    sw_Val = true;
                }
            }
            return sw_Val;
        }

        #region "AIR-FLOW / STCATIC-PRESS RADIO BUTTON"
        /// <summary>
        /// Clears both radio buttons, and in mode 2 also hides them; other modes leave visibility
        /// as the host set it.
        /// </summary>
        public void init_PrimarySetting_RadioBtn()
        {
            radioButton_AirFlow.Checked = false;
            radioButton_Press.Checked = false;

            if (gi_Mode == 2)
            {
                radioButton_AirFlow.Visible = false;
                radioButton_Press.Visible = false;
            }
        }

        /// <summary>
        /// Returns a fan-table extreme for display. pi_kind 1 reads pressure and any other value
        /// reads airflow; pi_ManMin 1 gives the largest value and any other value the smallest. The
        /// model is the selected one when manual, otherwise the primary-setting model for the type.
        /// With no spec or fan rows it returns "".
        /// </summary>
        public string Get_AirFlow_StaticPress_MaxMin(Int32 pi_kind, Int32 pi_ManMin, string ps_Refg_Kind)
        {
            string ls_rtnValue = "";
            string wsIdx = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            string ls_IndrType = "";
            if (checkBox1.Checked)
            {
                ls_IndrType = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            }
            else
            {
                ls_IndrType = DA.Get_Primary_Setting_INDR_Model(wsIdx, ps_Refg_Kind);
            }

            DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_IndrType));
            if (dtFunc.Rows.Count > 0)
            {
                string ws_funcID = dtFunc.Rows[0]["Fan_Table"].ToString();
                DataTable dtFanPfm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_FanPfm_OrderPress(Utils._Series, ws_funcID);
                if (dtFanPfm.Rows.Count > 0)
                {
                    DataView DV = new DataView(dtFanPfm);
                    if (pi_kind == 1)
                    {
                        if (pi_ManMin == 1)
                        {
                            DV.Sort = "StcPress Desc";
                        }
                        else
                        {
                            DV.Sort = "StcPress";
                        }
                        Double wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["StcPress"].ToString());
                        ls_rtnValue = UC.CnvertActPressure(wd_Opt1);
                    }
                    else
                    {
                        if (pi_ManMin == 1)
                        {
                            DV.Sort = "AirFlow Desc";
                        }
                        else
                        {
                            DV.Sort = "AirFlow";
                        }
                        Double wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["AirFlow"].ToString());
                        ls_rtnValue = UC.CnvertActFlow(wd_Opt1);
                    }
                }
            }

            return ls_rtnValue;
        }

        /// <summary>
        /// Returns [min, max] static pressure across all primary-setting fan functions for the
        /// type, and the function IDs through the out list. It starts from {10000, -1000}, so
        /// ranges 0–150 and 20–200 give {0, 200}, while no IDs or no rows leave {10000, -1000}.
        /// </summary>
        private double[] Get_StaticPress_MaxMin_Auto(string ps_Refg_Kind, out List<string> pLst_FunIDs)
        {
            double[] lya_rtnValue = { 10000, -1000 };
            string wsIdx = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            pLst_FunIDs = DA.Get_Primary_Setting_FunIDs(wsIdx, ps_Refg_Kind);

            foreach (string ls_funcID in pLst_FunIDs)
            {
                DataTable dtFanPfm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_FanPfm_OrderPress(Utils._Series, ls_funcID);
                if (dtFanPfm.Rows.Count > 0)
                {
                    DataView DV = new DataView(dtFanPfm);

                    DV.Sort = "StcPress Desc";
                    double wd_limVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["StcPress"].ToString());
                    if (wd_limVal > lya_rtnValue[1])
                    {
                        lya_rtnValue[1] = wd_limVal;
                    }

                    DV.Sort = "StcPress";
                    wd_limVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["StcPress"].ToString());
                    if (wd_limVal < lya_rtnValue[0])
                    {
                        lya_rtnValue[0] = wd_limVal;
                    }
                }
            }

            return lya_rtnValue;
        }

        /// <summary>
        /// Given pi_kind 1, it reads ps_Val as pressure and finds the maximum airflow; any other
        /// kind reads ps_Val as airflow and finds the maximum pressure. The value is rounded down
        /// and converted for display into ps_MxVal. The return code comes from Calc_AirFlow_Range
        /// or Calc_SticPrss_Range.
        /// </summary>
        public int Get_AirFlow_StaticPresserMaxRange(Int32 pi_kind, string ps_Val, string ps_Refg_Kind, out string ps_MxVal)
        {
            ps_MxVal = "";
            double wd_MxVal = 0;
            int wi_Val = 0;

            string wsIdx = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            string ls_IndrType = "";
            if (checkBox1.Checked)
            {
                ls_IndrType = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            }
            else
            {
                ls_IndrType = DA.Get_Primary_Setting_INDR_Model(wsIdx, ps_Refg_Kind);
            }
            if (pi_kind == 1)
            {
                double wd_Val = UC.CnvertStdPressure(ps_Val);
                wd_Val = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val);

                wi_Val = Calc_AirFlow_Range(ls_IndrType, wd_Val, out wd_MxVal);
                wd_MxVal = UC.formatStdDegitRoundDown(enm_Preference.enm_Press, wd_MxVal);
                ps_MxVal = UC.CnvertActFlow(wd_MxVal);
            }
            else
            {
                double wd_Val = UC.CnvertStdFlow(ps_Val);
                wd_Val = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Val);
                wi_Val = Calc_SticPrss_Range(ls_IndrType, wd_Val, out wd_MxVal);
                wd_MxVal = UC.formatStdDegitRoundDown(enm_Preference.enm_Airflow, wd_MxVal);
                ps_MxVal = UC.CnvertActPressure(wd_MxVal);
            }
            return wi_Val;
        }

        /// <summary>
        /// Finds the highest pressure for an airflow on the model's fan table. It returns -1 with
        /// row 0's pressure when the airflow is below the table minimum, and -2 with the last row's
        /// pressure when it is above the maximum. Otherwise it returns 0 with an exact or
        /// interpolated pressure; with no spec or fan rows it returns -2 and 0.
        /// </summary>
        private int Calc_SticPrss_Range(string ps_INDR_Model, double pd_AirFlow, out double pd_MxVal)
        {
            pd_MxVal = 0;
            int wi_Val = -2;
            System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtFunc.Rows.Count > 0)
            {
                string ws_funcID = dtFunc.Rows[0]["Fan_Table"].ToString();
                DataTable dtFanPfm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_FanPfm_OrderPress(Utils._Series, ws_funcID);
                if (dtFanPfm.Rows.Count > 0)
                {
                    DataView DV = new DataView(dtFanPfm);

                    // For example, airflows 10, 14 and 18 with pressures 200, 150 and 100: input 8
                    // gives -1 and 200, input 20 gives -2 and 100, and input 16 interpolates
                    // between (14, 150) and (18, 100).
                    DV.Sort = "AirFlow";
                    Double wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["AirFlow"].ToString());
                    wd_Opt1 = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt1);
                    if (wd_Opt1 > pd_AirFlow)
                    {
                        wi_Val = -1;
                        pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[0]["StcPress"].ToString());
                        pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Press, pd_MxVal);
                    }
                    else
                    {
                        // The minimum and maximum come from the sorted view, but the in-range scan
                        // below walks the table in its own row order.
                        DV.Sort = "AirFlow Desc";
                        wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(DV[0]["AirFlow"].ToString());
                        wd_Opt1 = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt1);
                        if (wd_Opt1 < pd_AirFlow)
                        {
                            wi_Val = -2;
                            pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[dtFanPfm.Rows.Count - 1]["StcPress"].ToString());
                            pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Press, pd_MxVal);
                        }
                        else
                        {
                            // The first row whose rounded airflow is at or above the input is
                            // used. An exact match returns its pressure; otherwise
                            // LineApproximation runs over that row and the one before it.
                            for (int i = 0; i < dtFanPfm.Rows.Count; i++)
                            {
                                wd_Opt1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["AirFlow"].ToString());
                                wd_Opt1 = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt1);

                                if (wd_Opt1 >= pd_AirFlow)
                                {
                                    wi_Val = 0;
                                    double[] wd_Opt = new double[2];
                                    double[] wd_Val = new double[2];
                                    if (wd_Opt1 == pd_AirFlow)
                                    {
                                        pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["StcPress"].ToString());
                                        pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Press, pd_MxVal);
                                        break;
                                    }
                                    wd_Opt[1] = wd_Opt1;
                                    wd_Val[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["StcPress"].ToString());
                                    wd_Val[1] = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val[1]);
                                    wd_Opt[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i - 1]["AirFlow"].ToString());
                                    wd_Opt[0] = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt[0]);
                                    wd_Val[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i - 1]["StcPress"].ToString());
                                    wd_Val[0] = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val[0]);

                                    pd_MxVal = ClsSTC_GLB.STC_GLB.LineApproximation(wd_Opt[0], wd_Opt[1], wd_Val[0], wd_Val[1], pd_AirFlow);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return wi_Val;
        }

        /// <summary>
        /// Finds the highest airflow at a static pressure, treating row 0 as the top pressure and
        /// the last row as the lowest. It returns -2 with row 0's airflow above the top and -1 with
        /// the last row's airflow below the lowest. Otherwise it returns 0 with an exact or
        /// interpolated airflow; with no spec or fan rows it returns -1 and 0.
        /// </summary>
        private int Calc_AirFlow_Range(string ps_INDR_Model, double pd_StcPress, out double pd_MxVal)
        {
            pd_MxVal = 0;
            int wi_Val = -1;
            System.Data.DataTable dtFunc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtFunc.Rows.Count > 0)
            {
                string ws_funcID = dtFunc.Rows[0]["Fan_Table"].ToString();
                DataTable dtFanPfm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_FanPfm_OrderPress(Utils._Series, ws_funcID);
                if (dtFanPfm.Rows.Count > 0)
                {
                    // For example, pressures 200, 150 and 100 with airflows 10, 14 and 18: input
                    // 250 gives -2 and 10, input 80 gives -1 and 18, and input 120 interpolates
                    // between (150, 14) and (100, 18).
                    double wd_Val = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[0]["StcPress"].ToString());
                    wd_Val = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val);
                    if (wd_Val < pd_StcPress)
                    {
                        wi_Val = -2;
                        pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[0]["AirFlow"].ToString());
                        pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Press, pd_MxVal);
                    }
                    else
                    {
                        wd_Val = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[dtFanPfm.Rows.Count - 1]["StcPress"].ToString());
                        wd_Val = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val);
                        if (wd_Val > pd_StcPress)
                        {
                            wi_Val = -1;
                            pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[dtFanPfm.Rows.Count - 1]["AirFlow"].ToString());
                            pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Press, pd_MxVal);
                        }
                        else
                        {
                            // The first row whose rounded pressure is at or below the input is
                            // used. An exact match returns its airflow; otherwise
                            // LineApproximation runs over that row and the one before it.
                            for (int i = 0; i < dtFanPfm.Rows.Count; i++)
                            {
                                wd_Val = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["StcPress"].ToString());
                                wd_Val = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val);
                                if (wd_Val <= pd_StcPress)
                                {
                                    wi_Val = 0;
                                    double[] wd_Opt = new double[2];
                                    double[] wd_Val2 = new double[2];
                                    if (wd_Val == pd_StcPress)
                                    {
                                        pd_MxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["AirFlow"].ToString());
                                        pd_MxVal = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, pd_MxVal);
                                        break;
                                    }
                                    wd_Val2[1] = wd_Val;
                                    wd_Opt[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i]["AirFlow"].ToString());
                                    wd_Opt[1] = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt[1]);
                                    wd_Val2[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i - 1]["StcPress"].ToString());
                                    wd_Val2[0] = UC.formatstdDegitDouble(enm_Preference.enm_Press, wd_Val2[0]);
                                    wd_Opt[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtFanPfm.Rows[i - 1]["AirFlow"].ToString());
                                    wd_Opt[0] = UC.formatstdDegitDouble(enm_Preference.enm_Airflow, wd_Opt[0]);

                                    pd_MxVal = ClsSTC_GLB.STC_GLB.LineApproximation(wd_Val2[0], wd_Val2[1], wd_Opt[0], wd_Opt[1], pd_StcPress);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return wi_Val;
        }

        #endregion

        /// <summary>
        /// Builds "min - max" range texts for airflow and pressure when airflow drives the range.
        /// The airflow maximum is the model's largest fan airflow when manual, or the box MaxValue
        /// otherwise. The pressure maximum is computed from the entered airflow. For example,
        /// MinValue 0 and a maximum of "30" give "0 - 30".
        /// </summary>
        public string[] Get_AirFlow_StcPress_Range_AirFlowBase(
            NmTextBox nmTextBox_Flow,
            NmTextBox nmTextBox_Press,
            string ps_Refg_Kind)
        {
            string[] ret_val = { "", "" };
            string ps_Min = nmTextBox_Flow.MinValue.ToString() + " - ";
            string ps_Max = "";

            if (checkBox1.Checked)
            {
                ps_Max = Get_AirFlow_StaticPress_MaxMin(0, 1, "");
            }
            else
            {
                ps_Max = nmTextBox_Flow.MaxValue.ToString();
            }
            ret_val[0] = ps_Min + ps_Max;

            ps_Min = nmTextBox_Press.MinValue.ToString() + " - ";
            // A result of -2 (airflow above the table, or no table) replaces the whole pressure
            // range with language text 1175. A result of -1 (airflow below the table) uses the
            // model's or the box's maximum pressure. A result of 0 keeps the computed pressure.
            int wi_Val = Get_AirFlow_StaticPresserMaxRange(0, nmTextBox_Flow.Text, ps_Refg_Kind, out ps_Max);
            if (wi_Val == -2)
            {
                ps_Min = "";
                ps_Max = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1175);
            }
            else if (wi_Val == -1)
            {
                if (checkBox1.Checked)
                {
                    ps_Max = Get_AirFlow_StaticPress_MaxMin(1, 1, "");
                }
                else
                {
                    ps_Max = nmTextBox_Press.MaxValue.ToString();
                }
            }
            ret_val[1] = ps_Min + ps_Max;

            return ret_val;
        }

        /// <summary>
        /// Mirror of the airflow-based version: the airflow range is computed from the entered
        /// pressure, with -2 giving language text 1175 and -1 giving the model's or the box's
        /// maximum airflow. The pressure range is always the model's maximum when manual, or the
        /// box MaxValue otherwise.
        /// </summary>
        public string[] Get_AirFlow_StcPress_Range_StcPressBase(
            NmTextBox nmTextBox_Flow,
            NmTextBox nmTextBox_Press,
            string ps_Refg_Kind)
        {
            string[] ret_val = { "", "" };
            string ps_Min = nmTextBox_Flow.MinValue.ToString() + " - ";
            string ps_Max = "";
            Int32 wi_Val = Get_AirFlow_StaticPresserMaxRange(1, nmTextBox_Press.Text, ps_Refg_Kind, out ps_Max);
            if (wi_Val == -2)
            {
                ps_Min = "";
                ps_Max = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1175);
            }
            else if (wi_Val == -1)
            {
                if (checkBox1.Checked)
                {
                    ps_Max = Get_AirFlow_StaticPress_MaxMin(0, 1, "");
                }
                else
                {
                    ps_Max = nmTextBox_Flow.MaxValue.ToString();
                }
            }
            ret_val[0] = ps_Min + ps_Max;

            ps_Min = nmTextBox_Press.MinValue.ToString() + " - ";
            if (checkBox1.Checked)
            {
                ps_Max = Get_AirFlow_StaticPress_MaxMin(1, 1, "");
            }
            else
            {
                ps_Max = nmTextBox_Press.MaxValue.ToString();
            }
            ret_val[1] = ps_Min + ps_Max;

            return ret_val;
        }

        /// <summary>
        /// Like the pressure-based version, but the airflow maximum spans all primary-setting fan
        /// functions. A pressure below the overall minimum uses the box MaxValue, and a pressure
        /// above the overall maximum gives language text 1175. In between, the largest airflow that
        /// Get_FunAirFlow returns is used.
        /// </summary>
        public string[] Get_AirFlow_StcPress_Range_StcPressBase_Auto(
            NmTextBox nmTextBox_Flow,
            NmTextBox nmTextBox_Press,
            string ps_Refg_Kind)
        {
            string[] ret_val = { "", "" };
            string ps_Min = nmTextBox_Flow.MinValue.ToString() + " - ";
            string ps_Max = "";
            List<string> wLst_FunID;
            double[] wdbl_MxMin = Get_StaticPress_MaxMin_Auto(ps_Refg_Kind, out wLst_FunID);

            double wd_StcPress = UC.CnvertStdPressure(nmTextBox_Press.Text);
            if (wd_StcPress < wdbl_MxMin[0])
            {
                ps_Max = nmTextBox_Flow.MaxValue.ToString();
            }
            else if (wd_StcPress > wdbl_MxMin[1])
            {
                ps_Min = "";
                ps_Max = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1175);
            }
            else
            {
                // The running maximum starts at -100, so when no function returns a flow,
                // CnvertActFlow(-100) is what is shown.
                double wd_Max = -100;
                foreach (string ls_FunID in wLst_FunID)
                {
                    double wd_Flow = 0;
                    if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FunAirFlow(Utils._Series, ls_FunID, wd_StcPress, out wd_Flow))
                    {
                        if (wd_Max < wd_Flow)
                        {
                            wd_Max = wd_Flow;
                        }
                    }
                }
                ps_Max = UC.CnvertActFlow(wd_Max);

            }
            ret_val[0] = ps_Min + ps_Max;

            ps_Min = nmTextBox_Press.MinValue.ToString() + " - ";
            if (checkBox1.Checked)
            {
                ps_Max = Get_AirFlow_StaticPress_MaxMin(1, 1, "");
            }
            else
            {
                ps_Max = nmTextBox_Press.MaxValue.ToString();
            }
            ret_val[1] = ps_Min + ps_Max;

            return ret_val;
        }
    }
}
