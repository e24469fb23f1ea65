/*
 * Collects and saves the settings of indoor units of one fixed type. There are three modes, chosen
 * by the constructor argument: 0 adds new units, 1 edits the unit in Utils._dtRowIndoor, and 2
 * edits every unit listed through ModIndrIndxes at once. On load, AHUForm_LoadAction sets captions
 * and number limits and hands the controls to gCF_Indoor_New, which fills them and returns the
 * heating/cooling mode. Edits to the temperature and capacity boxes run Select_DXKit and
 * Calc_HeatExchangeVolRange, which recompute the allowed heat exchanger volume in gd_VolRngeLmt.
 * button3 validates and then calls Button_SaveDXKit, which writes the grid data through the helper
 * and the connected-unit table through Save_D_DXK_CnctUnt; button4 closes the form. Numbered
 * controls are always reached by name ("nmTextBox{n}", "label{n}", "unitLabel{n}"), so those
 * numbers tie this code to the designer names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Resources;

namespace NewVRF.Forms
{
    public partial class AHU_New_Form : Form
    {
        /// <summary>
        /// Helper that receives the form's own controls in init_Controles. It fills them on load
        /// (disp_NewDXKit), checks them (checkInputData_DXKit) and writes their values out
        /// (setDXKitData2DBGrid, SetModDXKitData2gdtIndoor), so it works on the very control
        /// objects this form shows. Its Mode, index lists and IndrIdx/NameIdx are kept in step with
        /// this form's fields.
        /// </summary>
        private CF_Indoor_New gCF_Indoor_New = new CF_Indoor_New();

        /// <summary>
        /// Box values pass through a CnvertStd call before they are compared or stored. Stored
        /// values pass through a CnvertAct or format call before they are shown. Mixing the two
        /// directions would compare numbers given in different units.
        /// </summary>
        private UnitConversion UC = new UnitConversion();

        private CommonModule CM = new CommonModule();

        private DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// Captured once, when the form is built. Rows.Find is called on it with an (index, series)
        /// pair, which only works while the table has a two-column primary key in that order;
        /// without a key Find throws.
        /// </summary>
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0];

        /// <summary>
        /// Outdoor indexes for the group edit, set through ModOutdrIndxes.
        /// Check_ConnectedOutdoorDXKits_HtExcgr builds one table per entry and names it after the
        /// index, so the list must not repeat an index.
        /// </summary>
        private List<string> gs_OutdrIdxes = new List<string>();

        /// <summary>
        /// Indoor indexes for the group edit, set through ModIndrIndxes. Their order is the order
        /// of gb_Changable and of the saves.
        /// </summary>
        private List<int> gi_IndrIdxes = new List<int>();

        /// <summary>
        /// Parallel to gi_IndrIdxes: entry i tells whether unit i's heat exchanger volume fits its
        /// range and may be saved. It is rebuilt in Button_SaveDXKit, overwritten for connected
        /// units by Check_ConnectedOutdoorDXKits_HtExcgr, and then read by
        /// SetModDXKitData2gdtIndoor and Save_D_DXK_CnctUnt_SumMod.
        /// </summary>
        private List<bool> gb_Changable = new List<bool>();

        /// <summary>
        /// 0 adds a unit and 1 edits the single unit in Utils._dtRowIndoor. Button_SaveDXKit sends
        /// any value of 2 or more down its group-edit branch, while the constructor,
        /// Disp_PrevDXKMaster and Calc_HeatExchangeVolRange test for 2 exactly.
        /// </summary>
        private int gi_Mode;

        /// <summary>
        /// gi_dispNo and gi_GroupNo key the caption lookups in disp_Controls_Caption and the digit
        /// rules in NumericTextBoxFormat. AHUForm_LoadAction resets both to these same values
        /// before using them.
        /// </summary>
        private int gi_dispNo = 1;

        private int gi_GroupNo = 21;

        /// <summary>
        /// Index of the unit being written. In mode 0 it is read from gCF_Indoor_New on load and
        /// advanced by one after each successful add, so the next add gets a fresh index while the
        /// form stays open.
        /// </summary>
        private int gi_IndrIdx;

        /// <summary>
        /// Number appended to the name prefix; in mode 0 it advances together with gi_IndrIdx.
        /// </summary>
        private int gi_NameIdx;

        /// <summary>
        /// Set by any edit: AfterInput, a picture radio click, a mode change or an RC combo change.
        /// In mode 1, a save with the flag still false only writes the name and closes, skipping
        /// the recalculation and the connected-unit updates.
        /// </summary>
        private bool gb_RevalcFlg;

        /// <summary>
        /// Model number of the first spec row for gi_INDR_Type, refreshed by every Select_DXKit
        /// call. It stays as it was when the spec lookup returns no rows.
        /// </summary>
        private int gi_INDR_Model;

        /// <summary>
        /// Fixed type code. It is reset to the same value in AHUForm_LoadAction and passed to every
        /// spec, picture, range and validation call.
        /// </summary>
        private int gi_INDR_Type = 30005;

        /// <summary>
        /// 0, 1 or 2, matching radioButton3, 4 or 5. Mode 1 shows only the groupBox2 inputs, and
        /// the single-edit save treats it as the cooling-only case. Mode 2 shows only the groupBox3
        /// inputs, and 0 shows both.
        /// </summary>
        private int gi_HCMode;

        /// <summary>
        /// Allowed heat exchanger volume as [lower, upper] in standard units.
        /// Calc_HeatExchangeVolRange zeroes and fills it. In the connected case it replaces the
        /// array with a new one, so a reference taken earlier through heat_ExchangerVolume then
        /// points at the old array.
        /// </summary>
        private double[] gd_VolRngeLmt = new double[2];

        public AHU_New_Form(int pi_Mode)
        {
            // The mode is stored before InitializeComponent and handed to the helper right after.
            // This happens before Load runs, because the load-time setup branches on the mode.
            this.gi_Mode = pi_Mode;
            InitializeComponent();

            this.gCF_Indoor_New.Mode = this.gi_Mode;

            // Boxes 13 and 15 and label22 are hidden from the start in every mode.
            nmTextBox15.Visible = false;
            nmTextBox13.Visible = false;

            label22.Visible = false;

            // Handlers are attached here, not in the designer. nmTextBox3, 8, 1, 2 and 10 share
            // nmTextBox3_Validated, which tells them apart by Name. button3 and button4 share
            // button_Click, which also dispatches on Name.
            this.Load += new System.EventHandler(this.DXK_New_Form_Load);
            this.nmTextBox3.Validated += new System.EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox8.Validated += new System.EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox1.Validated += new System.EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox2.Validated += new System.EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox10.Validated += new System.EventHandler(this.nmTextBox3_Validated);
            this.textBox1.Validated += new System.EventHandler(this.textBox1_Validated);
            this.combRC.SelectedIndexChanged += new System.EventHandler(this.combRC_SelectedIndexChanged);
            this.radioButton1.Click += new System.EventHandler(this.radioButton_Click);
            this.radioButton2.Click += new System.EventHandler(this.radioButton_Click);
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButtonHC_CheckedChanged);
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButtonHC_CheckedChanged);
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButtonHC_CheckedChanged);
            this.button3.Click += new System.EventHandler(this.button_Click);
            this.button4.Click += new System.EventHandler(this.button_Click);

            // GetControlsNos gives the count of numbered boxes. Every number from 1 to that count
            // must exist as a control named "nmTextBox{n}", because NumericTextBox takes element
            // [0] of the search result and throws when nothing is found.
            int cnt = Utils.GetControlsNos(this, nmTextBox1);

            for (int i = 1; i <= cnt; i++)
            {
                // AfterInput on every numbered box goes to one handler, which shows the current
                // error text and marks the form for recalculation.
                NumericTextBox(i).AfterInput += new EventHandler(this.NumericText_AfterInput);
            }

            // groupBox6 holds button1 and is hidden only for the group edit.
            if (this.gi_Mode == 2)
            {
                this.groupBox6.Visible = false;
            }
            else
            {
                this.groupBox6.Visible = true;
            }
        }

        /// <summary>
        /// Runs for each radio whose Checked value changes, so one switch raises it twice: once as
        /// the old radio clears and once as the new one is set. Both runs read the radios, not
        /// sender, and end with the same mode. Select_DXKit must come first, because it copies the
        /// capacities into boxes 6, 7 and 11, which Calc_HeatExchangeVolRange then reads.
        /// </summary>
        private void radioButtonHC_CheckedChanged(object sender, EventArgs e)
        {
            this.gb_RevalcFlg = true;
            this.gi_HCMode = 0;

            if (this.radioButton4.Checked)
            {
                this.gi_HCMode = 1;
            }
            else if (this.radioButton5.Checked)
            {
                this.gi_HCMode = 2;
            }

            this.Select_DXKit();
            this.Set_HeatExchanger_DafaultValume();
            this.Calc_HeatExchangeVolRange();
            this.Display_CoolingHeating();

            // Focus moves only after the range and visibility are updated, so it lands on a box
            // that is visible in the new mode.
            this.Set_Forcus();
        }

        /// <summary>
        /// Puts the cursor on the first capacity box the current mode uses. Mode 2 uses box 8 and
        /// mode 1 uses box 3. In mode 0 it is box 8 while that box holds zero or text that converts
        /// to zero, and box 3 otherwise.
        /// </summary>
        private void Set_Forcus()
        {
            if (this.gi_HCMode == 2)
            {
                this.nmTextBox8.Focus();
            }
            else if (this.gi_HCMode == 1)
            {
                this.nmTextBox3.Focus();
            }
            else if (STC_GLB.Cnvrt_Double(this.nmTextBox8.Text) == 0.0)
            {
                this.nmTextBox8.Focus();
            }
            else
            {
                this.nmTextBox3.Focus();
            }
        }

        /// <summary>
        /// Copies the model name into lbl_Model once the box has been validated.
        /// </summary>
        private void textBox1_Validated(object sender, EventArgs e)
        {
            this.lbl_Model.Text = this.textBox1.Text;
        }

        /// <summary>
        /// Dispatches on the button's Name, so renaming button3 or button4 in the designer turns
        /// its click into a no-op.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            string name = ((Button)sender).Name;

            if (name != "button3")
            {
                if (name != "button4")
                {
                    return;
                }
                else
                {
                    // Only a Piping_Form owner gets a Cancel result; with any other owner the form
                    // just closes.
                    if (this.Owner != null && this.Owner.Name == "Piping_Form")
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }

                    this.Close();

                    return;
                }
            }
            else
            {
                // Modes 0 and 1 run the helper's input check. The message is always passed on, so
                // an empty one clears the owner's status line, while a non-empty one also stops
                // the save.
                if (this.gi_Mode <= 1)
                {
                    string errMsg = this.gCF_Indoor_New.checkInputData_DXKit(this.gi_INDR_Type, this.gi_HCMode);

                    this.disp_Owner_errMsg(errMsg);

                    if (errMsg != "")
                    {
                        return;
                    }
                }

                // Only the single edit checks that switching into or out of the cooling-only case
                // still fits the connected outdoor system. The group edit goes straight to the
                // save.
                if (this.gi_Mode == 1)
                {
                    string errMsg = this.Check_CoolingOnlyMode();

                    this.disp_Owner_errMsg(errMsg);

                    if (errMsg != "")
                    {
                        return;
                    }
                }

                this.Button_SaveDXKit();
            }
        }

        /// <summary>
        /// Returns a message for the proposed mode, which the caller treats as a failure when it is
        /// not empty. The check only runs when the unit is connected (Outdr_Index above 0) and
        /// get_HrFlag_dstOutdoor returns 1 for its outdoor unit; otherwise the initial empty text
        /// is returned.
        /// </summary>
        private string Check_CoolingOnlyMode()
        {
            string errMsg = "";

            int outdrIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString());

            if (outdrIdx > 0 && this.CM.get_HrFlag_dstOutdoor(outdrIdx.ToString()) == 1)
            {
                // CHFlag is the stored mode and gi_HCMode the proposed one. Moving into mode 1
                // runs ChecktoCooling, moving out of mode 1 runs ChecktoNotCooling, and staying on
                // the same side only rechecks the share. Example: stored 0 and proposed 1 takes
                // ChecktoCooling; stored 1 and proposed 1 takes Check_CoolingOnly_Percent.
                int chFlag = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CHFlag"].ToString());

                if (this.gi_HCMode == 1)
                {
                    if (chFlag != 1)
                    {
                        errMsg = this.ChecktoCooling(outdrIdx.ToString());
                    }
                    else
                    {
                        errMsg = this.Check_CoolingOnly_Percent(outdrIdx.ToString());
                    }
                }
                else
                {
                    if (chFlag == 1)
                    {
                        errMsg = this.ChecktoNotCooling(outdrIdx.ToString());
                    }
                    else
                    {
                        errMsg = this.Check_CoolingOnly_Percent(outdrIdx.ToString());
                    }
                }
            }

            return errMsg;
        }

        /// <summary>
        /// Checks the move into mode 1 on a copy of the outdoor unit's indoor rows. The proposed
        /// mode, model and capacity are written only into that copy, so the shared tables stay
        /// untouched whatever the result.
        /// </summary>
        private string ChecktoCooling(string ps_Outdr_Index)
        {
            int errNo = 0;

            // DataView.ToTable makes a separate DataTable, which is why later writes into indoor
            // do not reach the shared data. The primary key is set on the copy so that Rows.Find
            // can locate the unit by (index, series).
            DataTable dt = this.CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            dt.PrimaryKey = new DataColumn[]
            {
                dt.Columns["INDR_Index"],
                dt.Columns["Series"]
            };

            DataRow indoor = dt.Rows.Find(new Object[] { this.gi_IndrIdx, Utils._Series });

            // When the unit is not in the copy, no check runs and errNo stays 0.
            if (indoor != null)
            {
                indoor["CHFlag"] = this.gi_HCMode;
                indoor["INDR_Model"] = this.gi_INDR_Model;

                double reqTC = 0;
                // Req_TC is replaced only when box 3 parses as a number; otherwise the stored
                // capacity is checked.
                if (double.TryParse(this.nmTextBox3.Text, out reqTC))
                {
                    indoor["Req_TC"] = this.UC.CnvertStdCapacity(this.nmTextBox3.Text);
                }

                // The connection checks run only when the outdoor unit has connection rows. Their
                // copy is keyed by (Outdr_Index, Series, CnectOrder), and the unit's own
                // CnectOrder picks its position.
                DataView dvw = this.CM.MakeDtView_RbConnect(ps_Outdr_Index);

                if (dvw.Count > 0)
                {
                    DataTable dtbl = dvw.ToTable();

                    dtbl.PrimaryKey = new DataColumn[]
                    {
                        dtbl.Columns["Outdr_Index"],
                        dtbl.Columns["Series"],
                        dtbl.Columns["CnectOrder"]
                    };

                    int cnctOrder = STC_GLB.Cnvrt_int(0, indoor["CnectOrder"].ToString());
                    // The header check runs only if the single-connection check returned 0, and
                    // the share check only if both did, so the first nonzero error number is the
                    // one reported.
                    errNo = this.CM.Check_Cnnect_RbSingle_Only(dtbl, ps_Outdr_Index, Utils._Series, cnctOrder);

                    if (errNo == 0)
                    {
                        DataTable dtbl2 = this.CM.MakeDtView_Connect(ps_Outdr_Index).ToTable();
                        errNo = this.CM.CanBeChangeCoolingOnlyRb_Header(
                            dtbl2, dtbl, ps_Outdr_Index, Utils._Series, cnctOrder);
                    }
                }

                if (errNo == 0)
                {
                    errNo = this.CM.Check_CoolingOnly_Percent(dt);
                }
            }

            // The error number is turned into its display text.
            return STC_GLB.mgo_Dba.Get_Language(errNo);
        }

        /// <summary>
        /// Builds the same kind of proposed copy as ChecktoCooling, for a move out of mode 1, and
        /// prepares the connection tables of the outdoor unit.
        /// </summary>
        private string ChecktoNotCooling(string ps_Outdr_Index)
        {
            int errNo = 0;

            DataTable dt = this.CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            dt.PrimaryKey = new DataColumn[]
            {
                dt.Columns["INDR_Index"],
                dt.Columns["Series"]
            };

            DataRow indoor = dt.Rows.Find(new Object[] { this.gi_IndrIdx, Utils._Series });

            if (indoor != null)
            {
                indoor["CHFlag"] = this.gi_HCMode;
                indoor["INDR_Model"] = this.gi_INDR_Model;

                DataView dvw = this.CM.MakeDtView_RbConnect(ps_Outdr_Index);

                if (dvw.Count > 0)
                {
                    DataTable dtbl = dvw.ToTable();

                    dtbl.PrimaryKey = new DataColumn[]
                    {
                        dtbl.Columns["Outdr_Index"],
                        dtbl.Columns["Series"],
                        dtbl.Columns["CnectOrder"]
                    };

                    int cnctOrder = STC_GLB.Cnvrt_int(0, indoor["CnectOrder"].ToString());

                    DataTable dtbl2 = this.CM.MakeDtView_Connect(ps_Outdr_Index).ToTable();
                }
            }

            return STC_GLB.mgo_Dba.Get_Language(errNo);
        }

        /// <summary>
        /// Used when the mode stays on the same side. Only the model, and the capacity if box 3 is
        /// numeric, are put into the copy before the share check.
        /// </summary>
        private string Check_CoolingOnly_Percent(string ps_Outdr_Index)
        {
            int errNo = 0;

            DataTable dt = this.CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            dt.PrimaryKey = new DataColumn[]
            {
                dt.Columns["INDR_Index"],
                dt.Columns["Series"]
            };

            DataRow indoor = dt.Rows.Find(new Object[] { this.gi_IndrIdx, Utils._Series });

            if (indoor != null)
            {
                indoor["INDR_Model"] = this.gi_INDR_Model;

                double reqTC = 0;
                if (double.TryParse(this.nmTextBox3.Text, out reqTC))
                {
                    indoor["Req_TC"] = this.UC.CnvertStdCapacity(this.nmTextBox3.Text);
                }

                errNo = this.CM.Check_CoolingOnly_Percent(dt);
            }

            return STC_GLB.mgo_Dba.Get_Language(errNo);
        }

        /// <summary>
        /// Saves according to gi_Mode. Modes 0 and 1 first enforce the volume range and a capacity
        /// check, while the group edit decides per unit whether its volume fits. Each early return
        /// comes before any stored data are written.
        /// </summary>
        private void Button_SaveDXKit()
        {
            string errMsg = "";

            int Indr_Type = 1;

            if (this.gi_Mode < 2)
            {
                double totalCapa;
                double subCapa;

                // The volume in box 12 is read in standard units. It is rejected when it is above
                // the upper limit, below the lower one, or zero. Example with a range of [0, 40]:
                // 0 is rejected, 25 passes and 45 is rejected.
                double dbl = STC_GLB.Cnvrt_Double(this.UC.CnvertStdVolume(this.NumericTextBox(12).Text));

                if (this.gd_VolRngeLmt[1] < dbl || dbl < this.gd_VolRngeLmt[0] || dbl == 0)
                {
                    // The limits are converted back to display units for the message.
                    errMsg = Utils.get_ErrorMessage(
                         ErrorMessageType.HiLowLimitError,
                         this.UC.CnvertActVolume(this.gd_VolRngeLmt[0].ToString()),
                         this.UC.CnvertActVolume(this.gd_VolRngeLmt[1].ToString()));

                    this.disp_Owner_errMsg(errMsg);
                    this.NumericTextBox(12).set_errorProvider = errMsg;

                    if (errMsg != "")
                    {
                        return;
                    }
                }

                // Indr_Type is reused here as a result code: 0 means the capacity test passed, 1
                // marks box 3 and 2 marks box 8.
                Indr_Type = 0;


                // Box 6 holds the copy DxKit_RequiredCapa makes of box 3, so this compares a
                // capacity with twice itself. A value of 5.0 gives 5.0 >= 10.0, which is false and
                // passes; 0 gives 0 >= 0, which is true and marks box 3. The heating test below
                // works the same way on boxes 8 and 11, and its result overrides this one.
                totalCapa = this.UC.CnvertStdCapacity(this.NumericTextBox(3).Text);
                subCapa = this.UC.CnvertStdCapacity(this.NumericTextBox(6).Text);

                if (this.gi_HCMode != 2 && totalCapa >= (subCapa * 2))
                {
                    Indr_Type = 1;
                }

                totalCapa = this.UC.CnvertStdCapacity(this.NumericTextBox(8).Text);
                subCapa = this.UC.CnvertStdCapacity(this.NumericTextBox(11).Text);

                if (this.gi_HCMode != 1 && totalCapa >= (subCapa * 2))
                {
                    Indr_Type = 2;
                }

                // Earlier error marks are cleared before new ones are set, so a corrected box
                // loses its mark.
                this.NumericTextBox(3).Clear_ErrProvider = 0;
                this.NumericTextBox(8).Clear_ErrProvider = 0;
                this.NumericTextBox(14).Clear_ErrProvider = 0;

                if (Indr_Type != 0)
                {
                    // The message goes to the owner's status line and to the marked box.
                    errMsg = STC_GLB.mgo_Dba.Get_Language(975);
                    this.disp_Owner_errMsg(errMsg);

                    if (Indr_Type == 1)
                    {
                        this.NumericTextBox(3).set_errorProvider = errMsg;
                    }
                    else if (Indr_Type == 2)
                    {
                        this.NumericTextBox(8).set_errorProvider = errMsg;
                    }
                    else if (Indr_Type == 3)
                    {
                        this.NumericTextBox(14).set_errorProvider = errMsg;
                    }

                    return;
                }
            }
            else
            {
                // Group edit: gb_Changable is rebuilt in the order of gi_IndrIdxes. Each index
                // must exist in gdt_Indoor for the current series, because the found row is used
                // without a null check.
                this.gb_Changable.Clear();

                foreach (int indrIdx in this.gi_IndrIdxes)
                {
                    bool blnChangable = true;

                    double[] dblRng = new double[2];

                    DataRow DR = this.gdt_Indoor.Rows.Find(new Object[] { indrIdx, Utils._Series });

                    // A unit with no outdoor unit gets the range [0, maximum], with the maximum
                    // from the same call as in Calc_HeatExchangeVolRange. The call is fed the
                    // unit's stored conditions and capacities, each replaced by the form's value
                    // when that box holds a number, so blank boxes fall back to each unit's own
                    // data.
                    if (STC_GLB.Cnvrt_int(0, DR["Outdr_Index"].ToString()) == 0)
                    {
                        double dblDBT_C = this.Calc_CoolingDBT_Temp(DR["Temp_C"].ToString(), DR["RHumidity"].ToString());
                        double dblTemp_H = STC_GLB.Cnvrt_Double(DR["Temp_H"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(10).Text))
                        {
                            dblTemp_H = this.UC.CnvertStdTemperature(this.NumericTextBox(10).Text);
                        }

                        double dblRatedTC = STC_GLB.Cnvrt_Double(DR["Rer_TC"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(3).Text))
                        {
                            dblRatedTC = this.UC.CnvertStdCapacity(this.NumericTextBox(3).Text);
                        }

                        double dblRatedHC = STC_GLB.Cnvrt_Double(DR["Rer_HC"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(8).Text))
                        {
                            dblRatedHC = this.UC.CnvertStdCapacity(this.NumericTextBox(8).Text);
                        }

                        dblRng[1] = this.CM.Calc_SingleKind_DXKHexgrRange_Max(
                            this.gi_INDR_Type, dblDBT_C, dblTemp_H, dblRatedTC, dblRatedHC);

                        // The volume follows the same rule: the unit's stored value, or box 12
                        // when it holds a number.
                        double saveHtExchng = STC_GLB.Cnvrt_Double(DR["DXK_HtExchng"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(12).Text))
                        {
                            saveHtExchng = STC_GLB.Cnvrt_Double(this.UC.CnvertStdVolume(this.NumericTextBox(12).Text));
                        }

                        if (saveHtExchng < dblRng[0] || saveHtExchng > dblRng[1])
                        {
                            blnChangable = false;
                        }
                    }
                    else
                    {
                        // Connected units start as changeable; they are checked together, per
                        // outdoor unit, in the call below.
                        blnChangable = true;
                    }

                    this.gb_Changable.Add(blnChangable);
                }


                // Overwrites the flags of the units found under one of gs_OutdrIdxes.
                this.Check_ConnectedOutdoorDXKits_HtExcgr();
            }

            // Refreshes the model number and the copied capacity boxes just before they are
            // written.
            this.Select_DXKit();

            // Picture number 2 when radioButton2 is checked, otherwise 1. Control_DisplayItem
            // checks radioButton2 and hides both radios, so the number becomes 1 only when
            // Disp_PrevDXKMaster has checked radioButton1 because the stored CUnt_PictNo is not 2.
            int modelNo = 1;

            if (this.radioButton2.Checked)
            {
                modelNo = 2;
            }

            if (this.gi_Mode == 0)
            {
                // The model name box is compulsory for an add. Without it the message is only
                // shown and nothing is written.
                if (this.textBox1.Text == "")
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(916);

                    errMsg = Utils.get_ErrorMessage(
                        ErrorMessageType.CompulsoryError, errMsg);

                    this.disp_Owner_errMsg(errMsg);

                    return;
                }

                // A return of 0 means the helper wrote the grid row. Only then is the
                // connected-unit data saved under the same index and are the counters advanced.
                int errNo = this.gCF_Indoor_New.setDXKitData2DBGrid(
                    this.gi_INDR_Type, this.gi_INDR_Model, modelNo, this.gi_HCMode);

                if (errNo == 0)
                {
                    this.Save_D_DXK_CnctUnt(this.gi_IndrIdx.ToString());

                    // The form stays open after an add. Both counters move on and the default name
                    // is rebuilt from the preference prefix: with prefix "X" and gi_NameIdx at 3,
                    // the next name is "X4".
                    this.gCF_Indoor_New.IndrIdx = ++this.gi_IndrIdx;
                    this.gCF_Indoor_New.NameIdx = ++this.gi_NameIdx;
                    this.txt_Name.Text = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString()
                                       + this.gi_NameIdx.ToString();
                }
                else
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(5);

                    errMsg = Utils.get_ErrorMessage(
                        ErrorMessageType.noSelectError, errMsg);

                    this.disp_Owner_errMsg(errMsg);
                }
            }
            else if (this.gi_Mode == 1)
            {
                // Nothing has been marked as changed since load, so only the name is written back.
                if (!this.gb_RevalcFlg)
                {
                    this.gCF_Indoor_New.Set_IndoorName2Datatable();

                    if (this.Owner != null && this.Owner.Name == "Piping_Form")
                    {
                        this.DialogResult = DialogResult.OK;
                    }

                    this.Close();

                    return;
                }
                else
                {
                    NewVRF.Modure.CommonModule CommonModule = new CommonModule();

                    // The discontinuance check uses the indoor model for an unconnected unit and
                    // the outdoor unit otherwise. A result of -1 asks the user, and No returns
                    // before anything is written.
                    int intDicontinu = 0;

                    if (Utils._dtRowIndoor["Outdr_Index"].ToString() == "0")
                    {
                        intDicontinu = CommonModule.Is_Sales_discontinuance(
                            Utils._Series,
                            Utils._dtRowIndoor["INDR_Type"].ToString(),
                            Utils._dtRowIndoor["INDR_Model"].ToString());
                    }
                    else
                    {
                        intDicontinu = CommonModule.Is_Outdoor_Sales_discontinuance(
                            Utils._Series, Utils._dtRowIndoor["Outdr_Index"].ToString());
                    }

                    if (intDicontinu == -1)
                    {
                        if (Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    Cursor.Current = Utils.WaitCursol(true);

                    // The order is fixed. The grid row is written first, then the connected-unit
                    // row. Then the connected outdoor system is told of the change and the
                    // cooling-only state is pushed (1 for mode 1, 0 otherwise). Finally
                    // UC.indoorDatatableUnitChange runs.
                    this.gCF_Indoor_New.setDXKitData2DBGrid(
                        this.gi_INDR_Type, this.gi_INDR_Model, modelNo, this.gi_HCMode);

                    this.Save_D_DXK_CnctUnt(this.gi_IndrIdx.ToString());

                    string outdrIdx = Utils._dtRowIndoor["Outdr_Index"].ToString();
                    this.gCF_Indoor_New.connectedIndoorModified(0, outdrIdx);

                    int presCoolingOnlyMode = 0;

                    if (this.gi_HCMode == 1)
                    {
                        presCoolingOnlyMode = 1;
                    }

                    CommonModule.Change_RBInfo_CoolingOnly(this.gi_IndrIdx, presCoolingOnlyMode);

                    this.UC.indoorDatatableUnitChange();

                    Cursor.Current = Utils.WaitCursol(false);

                    if (this.Owner != null && this.Owner.Name == "Piping_Form")
                    {
                        this.DialogResult = DialogResult.OK;
                    }

                    this.Close();
                }
            }
            else
            {
                // The loop stops at the first outdoor unit that returns -1, so the user is asked
                // at most once, however many outdoor units are listed.
                int intDicontinu = 0;
                foreach (string outdrIdx in this.gs_OutdrIdxes)
                {
                    intDicontinu = this.CM.Is_Outdoor_Sales_discontinuance(Utils._Series, outdrIdx);

                    if (intDicontinu == -1)
                    {
                        break;
                    }
                }

                if (intDicontinu == -1)
                {
                    if (Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
                    {
                        return;
                    }
                }

                Cursor.Current = Utils.WaitCursol(true);

                // The helper receives the flags first, then only units flagged as changeable get
                // their connected-unit row saved. If any unit is skipped, the message goes both to
                // the status line and to a message box, while the units already saved stay saved.
                this.gCF_Indoor_New.SetModDXKitData2gdtIndoor(this.gb_Changable);

                if (!this.Save_D_DXK_CnctUnt_SumMod(this.gb_Changable))
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(944);
                    this.disp_Owner_errMsg(errMsg);
                    Utils.ShowErrorMessage(errMsg);
                }

                // Every listed outdoor unit is told of the change, including those whose units
                // were skipped.
                foreach (string outdrIdx in this.gs_OutdrIdxes)
                {
                    this.gCF_Indoor_New.connectedIndoorModified(0, outdrIdx);
                }

                // The owner is pointed at the last unit in the list so that its current row gets
                // refreshed.
                if (this.gi_IndrIdxes.Count > 0)
                {
                    if (this.Owner != null)
                    {
                        if (this.Owner.Name == "Indoor_Form")
                        {
                            ((Indoor_Form)this.Owner).set_dtRowIndoorAnd_dtIndrOption(
                                this.gi_IndrIdxes[this.gi_IndrIdxes.Count - 1].ToString());
                        }
                        else if (this.Owner.Name == "Piping_Form")
                        {
                            ((Piping_Form)this.Owner).set_dtRowIndoorAnd_dtIndrOption(
                                this.gi_IndrIdxes[this.gi_IndrIdxes.Count - 1].ToString());
                        }
                    }
                }

                Cursor.Current = Utils.WaitCursol(false);

                // The group edit closes in every case that gets this far, even after the skip
                // message, and sets no DialogResult.
                this.Close();
            }
        }

        /// <summary>
        /// Writes one unit's grid data with the given index and name number, without the checks
        /// button3 runs; the connected-unit table is not written here. Select_DXKit runs first so
        /// that the model number and the copied capacity boxes are current.
        /// </summary>
        public void Save_AHUImport_Data(int pi_IndrIdx, int pi_NameIdx)
        {
            this.Select_DXKit();

            int modelNo = 1;

            if (this.radioButton2.Checked)
            {
                modelNo = 2;
            }

            this.gi_IndrIdx = pi_IndrIdx;
            this.gCF_Indoor_New.IndrIdx = pi_IndrIdx;
            this.gCF_Indoor_New.NameIdx = pi_NameIdx;
            this.gCF_Indoor_New.setDXKitData2DBGrid(
                this.gi_INDR_Type, this.gi_INDR_Model, modelNo, this.gi_HCMode);
        }

        /// <summary>
        /// For the group edit, rechecks each connected unit's stored volume against the range its
        /// outdoor unit allows, and writes the result into gb_Changable. The form's conditions and
        /// capacities take the place of the stored ones where the boxes are filled.
        /// </summary>
        private void Check_ConnectedOutdoorDXKits_HtExcgr()
        {
            DataSet ds = new DataSet();

            foreach (string outdrIdx in this.gs_OutdrIdxes)
            {
                // Each outdoor unit gets its own copy of its indoor rows. Listed units found in it
                // receive the form's values, which change only the copy.
                DataTable dt = this.Make_Datatable_Indoors(STC_GLB.Cnvrt_int(0, outdrIdx));

                foreach (int indrIdx in this.gi_IndrIdxes)
                {
                    DataRow[] dr = dt.Select(string.Format("INDR_Index = {0}", indrIdx));

                    if (dr.Length != 0)
                    {
                        double dblDBT_C = this.Calc_CoolingDBT_Temp(
                            dr[0]["Temp_C"].ToString(), dr[0]["RHumidity"].ToString());

                        double dblTemp_H = STC_GLB.Cnvrt_Double(dr[0]["Temp_H"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(10).Text))
                        {
                            dblTemp_H = this.UC.CnvertStdTemperature(this.NumericTextBox(10).Text);
                        }

                        double dblRatedTC = STC_GLB.Cnvrt_Double(dr[0]["Rer_TC"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(3).Text))
                        {
                            dblRatedTC = this.UC.CnvertStdCapacity(this.NumericTextBox(3).Text);
                        }

                        double dblRatedHC = STC_GLB.Cnvrt_Double(dr[0]["Rer_HC"].ToString());

                        if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(8).Text))
                        {
                            dblRatedHC = this.UC.CnvertStdCapacity(this.NumericTextBox(8).Text);
                        }

                        dr[0]["Temp_C"] = dblDBT_C;
                        dr[0]["Temp_H"] = dblTemp_H;
                        dr[0]["Rer_TC"] = dblRatedTC;
                        dr[0]["Rer_HC"] = dblRatedHC;
                    }
                }

                // Clone keeps gdt_Indoor's table name, and DataSet.Tables.Add throws on a second
                // table with the same name. Appending the outdoor index makes each name distinct.
                dt.TableName += outdrIdx;

                ds.Tables.Add(dt);
            }

            int i = 0;
            foreach (int indrIdx in this.gi_IndrIdxes)
            {
                double saveHtExchng = 0;

                // ds.Tables[j] was added in the order of gs_OutdrIdxes, so j addresses both. A
                // unit is found only in the table of its own outdoor unit; the other tables leave
                // its flag alone.
                for (int j = 0; j < this.gs_OutdrIdxes.Count; j++)
                {
                    double[] dblRng = new double[2];

                    DataTable dt = ds.Tables[j];

                    double dblOutdrMaxHtExchng = 9999999.0;

                    DataRow DR = dt.Rows.Find(new Object[] { indrIdx, Utils._Series });

                    if (DR != null)
                    {
                        int outdrModel = 0;
                        int v3Flg = 0;
                        // An outdoor index with no row leaves the model and the flag at 0, and
                        // model 0 takes the held range below.
                        DataRow rowOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(
                            new Object[] { this.gs_OutdrIdxes[j], Utils._Series });
                        if (rowOutdoor != null)
                        {
                            outdrModel = STC_GLB.Cnvrt_int(0, rowOutdoor["OutDR_Model"].ToString());
                            v3Flg = this.DA.Get_V3TypeFlag(rowOutdoor["Outdr_Type"].ToString());
                        }

                        bool blnChangable = true;

                        saveHtExchng = STC_GLB.Cnvrt_Double(DR["DXK_HtExchng"].ToString());

                        double dblRatedCap = STC_GLB.Cnvrt_Double(DR["Req_TC"].ToString());

                        // Bit 1 of the result marks a table that includes a small indoor unit. In
                        // that case, unless the outdoor flag is 1 or 2, the volume is capped from
                        // the unit's Req_TC. A stored volume above that cap fails at once and the
                        // range steps are skipped.
                        int iRet = this.CM.Include_SmallIndoor(dt);

                        if ((iRet & 1) == 1 && v3Flg != 1 && v3Flg != 2)
                        {
                            dblOutdrMaxHtExchng = this.CM.Calc_SmallUnit_MaxHeatExchgrCapa(dblRatedCap.ToString());

                            if (dblOutdrMaxHtExchng < saveHtExchng)
                            {
                                blnChangable = false;
                            }
                        }

                        if (blnChangable)
                        {
                            double[] dblRatedCap_HC_DXKit = new double[2];
                            int[] iNum = new int[2];
                            double subConnectQty = 0;

                            // subConnectQty comes back as the total volume of the group. Removing
                            // this unit's own volume leaves the share taken by the others, which
                            // is what the range is reduced by below.
                            int[] smType = this.CM.Is_SingleMixture(dt, out dblRatedCap_HC_DXKit, out iNum, out subConnectQty);
                            subConnectQty -= saveHtExchng;

                            int indrType = 0;
                            string strKind = "S";

                            // With smType[0] at 0 the range stays [0, 0] and ends at the fallback
                            // below.
                            if (smType[0] > 0)
                            {
                                if (smType[0] == 2)
                                {
                                    strKind = "M";
                                }

                                if (smType[1] == 0)
                                {
                                    indrType = 30001;
                                }
                                else if (smType[1] == 1)
                                {
                                    indrType = 30002;
                                }
                                else if (smType[1] == 3)
                                {
                                    indrType = 30005;
                                }

                                // As in single edit, outdoor model 0 takes the range held for
                                // the outdoor unit.
                                double[] dblRng2 = outdrModel == 0
                                    ? this.CM.Get_HeatExchgrCapa_Hold(STC_GLB.Cnvrt_int(0, this.gs_OutdrIdxes[j]))
                                    : this.CM.Calc_Cnnect_DXKHexgrRange(
                                    indrType, strKind, outdrModel, iNum, dblRatedCap_HC_DXKit);

                                // Either source returns its pair as [upper, lower], so the two
                                // entries are swapped here into [lower, upper].
                                dblRng[0] = dblRng2[1];
                                dblRng[1] = dblRng2[0];
                            }

                            // The small-unit cap limits the upper bound. Without it the cap keeps
                            // its starting value of 9999999.0, which changes nothing in practice.
                            if (dblRng[1] > dblOutdrMaxHtExchng)
                            {
                                dblRng[1] = dblOutdrMaxHtExchng;
                            }

                            // With a small unit only the lower bound is reduced by the others'
                            // share; otherwise both bounds are, each clamped at 0. Example without
                            // a small unit: [10, 40] with 15 held by the others becomes [0, 25].
                            if ((iRet & 1) == 1)
                            {
                                dblRng[0] -= subConnectQty;

                                if (dblRng[0] < 0.0)
                                {
                                    dblRng[0] = 0;
                                }
                            }
                            else
                            {
                                dblRng[0] -= subConnectQty;

                                if (dblRng[0] < 0.0)
                                {
                                    dblRng[0] = 0;
                                }

                                dblRng[1] -= subConnectQty;

                                if (dblRng[1] < 0.0)
                                {
                                    dblRng[1] = 0;
                                }
                            }

                            // As in single edit, a range that clamps to [0, 0] takes the
                            // small-unit cap or the table limit as its upper bound.
                            if (dblRng[0] == 0 && dblRng[0] == dblRng[1])
                            {
                                if ((iRet & 1) == 1)
                                {
                                    dblRng[1] = dblOutdrMaxHtExchng;
                                }
                                else
                                {
                                    dblRng[1] = STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(strKind, iNum[1]);
                                }
                            }
                            
                            // Both bounds are inclusive: a volume equal to either bound is
                            // accepted.
                            if(saveHtExchng < dblRng[0] || dblRng[1] < saveHtExchng)
                            {
                                blnChangable =false;
                            }
                        }

                        // i counts units in the outer loop, so the flag lands at the same position
                        // as its unit in gi_IndrIdxes.
                        this.gb_Changable[i] = blnChangable;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Writes the connected-unit values (FanAirFlow_H through Weight) for one unit into the
        /// table loaded for that index, then passes the table to Ins_D_DXK_CnctUnt.
        /// </summary>
        private void Save_D_DXK_CnctUnt(string ps_INDR_Index)
        {
            bool addRow = false;

            DataTable dt = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(
                Utils._Series, ps_INDR_Index);

            DataRow NewRow = dt.NewRow();

            // An add always starts from an emptied table with one new row, even when rows exist
            // for that index. Its keys are set in the mode 0/1 branch below.
            if (this.gi_Mode == 0)
            {
                dt.Clear();
                NewRow = dt.NewRow();
                addRow = true;
            }
            else if (dt.Rows.Count > 0)
            {
                // An edit updates the first stored row in place; when none is stored, a new keyed
                // row is made.
                NewRow = dt.Rows[0];
            }
            else
            {
                dt.Clear();
                NewRow = dt.NewRow();
                NewRow["INDR_Index"] = ps_INDR_Index;
                NewRow["Series"] = Utils._Series;
                addRow = true;
            }

            // The group edit writes only boxes that are not empty. Disp_PrevDXKMaster blanks a box
            // when the units differ, so a blank box keeps each unit's own value. For example, two
            // units of different weight show an empty box 27, and both weights stay as they were.
            if (this.gi_Mode > 1)
            {
                if (this.NumericTextBox(16).Text != "")
                {
                    NewRow["FanAirFlow_H"] = this.UC.CnvertStdFlow(this.NumericTextBox(16).Text);
                }

                if (this.NumericTextBox(17).Text != "")
                {
                    NewRow["FanAirFlow_L"] = this.UC.CnvertStdFlow(this.NumericTextBox(17).Text);
                }

                if (this.NumericTextBox(19).Text != "")
                {
                    NewRow["Sp_High"] = this.UC.CnvertStdPressure(this.NumericTextBox(19).Text);
                }

                if (this.NumericTextBox(18).Text != "")
                {
                    NewRow["Sp_Low"] = this.UC.CnvertStdPressure(this.NumericTextBox(18).Text);
                }

                if (this.NumericTextBox(21).Text != "")
                {
                    NewRow["Sound_H"] = this.NumericTextBox(21).Text;
                }

                if (this.NumericTextBox(20).Text != "")
                {
                    NewRow["Sound_L"] = this.NumericTextBox(20).Text;
                }

                if (this.NumericTextBox(22).Text != "")
                {
                    NewRow["MCA"] = this.NumericTextBox(22).Text;
                }

                if (this.NumericTextBox(23).Text != "")
                {
                    NewRow["Power"] = this.NumericTextBox(23).Text;
                }

                if (this.NumericTextBox(26).Text != "")
                {
                    NewRow["Dimention_L"] = this.UC.CnvertStdDimension(this.NumericTextBox(26).Text);
                }

                if (this.NumericTextBox(24).Text != "")
                {
                    NewRow["Dimention_W"] = this.UC.CnvertStdDimension(this.NumericTextBox(24).Text);
                }

                if (this.NumericTextBox(25).Text != "")
                {
                    NewRow["Dimention_H"] = this.UC.CnvertStdDimension(this.NumericTextBox(25).Text);
                }

                if (this.NumericTextBox(27).Text != "")
                {
                    NewRow["Weight"] = this.UC.CnvertStdWeight(this.NumericTextBox(27).Text);
                }
            }
            else
            {
                // Modes 0 and 1 write every field, even from empty boxes, converting each value
                // through UC or Cnvrt_Double.
                NewRow["INDR_Index"] = ps_INDR_Index;
                NewRow["Series"] = Utils._Series;
                NewRow["FanAirFlow_H"] = this.UC.CnvertStdFlow(this.NumericTextBox(16).Text);
                NewRow["FanAirFlow_L"] = this.UC.CnvertStdFlow(this.NumericTextBox(17).Text);
                NewRow["Sp_High"] = this.UC.CnvertStdPressure(this.NumericTextBox(19).Text);
                NewRow["Sp_Low"] = this.UC.CnvertStdPressure(this.NumericTextBox(18).Text);
                NewRow["Sound_H"] = STC_GLB.Cnvrt_Double(this.NumericTextBox(21).Text);
                NewRow["Sound_L"] = STC_GLB.Cnvrt_Double(this.NumericTextBox(20).Text);
                NewRow["MCA"] = STC_GLB.Cnvrt_Double(this.NumericTextBox(22).Text);
                NewRow["Power"] = STC_GLB.Cnvrt_Double(this.NumericTextBox(23).Text);
                NewRow["Dimention_L"] = this.UC.CnvertStdDimension(this.NumericTextBox(26).Text);
                NewRow["Dimention_W"] = this.UC.CnvertStdDimension(this.NumericTextBox(24).Text);
                NewRow["Dimention_H"] = this.UC.CnvertStdDimension(this.NumericTextBox(25).Text);
                NewRow["Weight"] = this.UC.CnvertStdWeight(this.NumericTextBox(27).Text);
            }

            // Only a new row needs adding; an updated row is already in the table.
            if (addRow)
            {
                dt.Rows.Add(NewRow);
            }

            STC_GLB.mgo_Dba.Ins_D_DXK_CnctUnt(Utils._Series, dt);
        }

        /// <summary>
        /// Saves the connected-unit data only for units flagged true, and returns false if any unit
        /// was skipped. pb_Changable needs at least as many entries as gi_IndrIdxes.
        /// </summary>
        private bool Save_D_DXK_CnctUnt_SumMod(List<bool> pb_Changable)
        {
            bool blnRet = true;

            int i = 0;
            foreach (int indrIdx in this.gi_IndrIdxes)
            {
                if (pb_Changable[i])
                {
                    this.Save_D_DXK_CnctUnt(indrIdx.ToString());
                }
                else
                {
                    blnRet = false;
                }

                i++;
            }

            return blnRet;
        }

        /// <summary>
        /// Shows the shared Utils._errorMessage on the owner and marks the form for recalculation.
        /// </summary>
        private void NumericText_AfterInput(object sender, EventArgs e)
        {
            this.disp_Owner_errMsg(Utils._errorMessage);
            this.gb_RevalcFlg = true;
        }

        /// <summary>
        /// Shared by boxes 3, 8, 1, 2 and 10. Select_DXKit runs before the range, so boxes 6 and 11
        /// already hold the new capacities. Boxes 3 and 8 also update their rated label and, in
        /// mode 0, the default volume.
        /// </summary>
        private void nmTextBox3_Validated(object sender, EventArgs e)
        {
            this.Select_DXKit();

            this.Calc_HeatExchangeVolRange();

            if (((NmTextBox)sender).Name == "nmTextBox3")
            {
                this.Disp_Rated_TCHC(0);

                this.Set_HeatExchanger_DafaultValume();
            }
            else if (((NmTextBox)sender).Name == "nmTextBox8")
            {
                this.Disp_Rated_TCHC(1);

                this.Set_HeatExchanger_DafaultValume();
            }
        }

        /// <summary>
        /// 0 copies box 3 to lbl_RatedTC and 1 copies box 8 to lbl_RatedHC; any other value does
        /// nothing.
        /// </summary>
        private void Disp_Rated_TCHC(int pi_Kind)
        {
            switch (pi_Kind)
            {
                case 0:
                    this.lbl_RatedTC.Text = this.NumericTextBox(3).Text; 
                    break;

                case 1:
                    this.lbl_RatedHC.Text = this.NumericTextBox(8).Text;
                    break;
            }
        }

        /// <summary>
        /// The form and the helper share the same list object; it is read when the group edit
        /// saves.
        /// </summary>
        public List<string> ModOutdrIndxes
        {
            set
            {
                this.gs_OutdrIdxes = value;
                this.gCF_Indoor_New.ModOutdrIndxes = value;
            }
        }

        /// <summary>
        /// Shares the list object with the helper. For the group edit it must be set before Load,
        /// because Disp_PrevDXKMaster reads it while loading.
        /// </summary>
        public List<int> ModIndrIndxes
        {
            set
            {
                this.gi_IndrIdxes = value;
                this.gCF_Indoor_New.ModIndrIndxes = value;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy. The caller sees later updates until
        /// Calc_HeatExchangeVolRange replaces the array.
        /// </summary>
        public double[] heat_ExchangerVolume
        {
            get
            {
                return this.gd_VolRngeLmt;
            }
        }

        /// <summary>
        /// Looks up "nmTextBox{pi_Idx}"; an index with no such box throws.
        /// </summary>
        public NmTextBox get_NmTextBox(int pi_Idx)
        {
            return this.NumericTextBox(pi_Idx);
        }

        public void set_NmTextBox_Text(int pi_Idx, string ps_Text)
        {
            this.NumericTextBox(pi_Idx).Text = ps_Text;
        }

        /// <summary>
        /// 0 sets the name, 1 the address and 2 the model name box; any other kind is ignored.
        /// </summary>
        public void set_TextBox_Text(int pi_kind, string ps_Text)
        {
            switch (pi_kind)
            {
                case 0:
                    this.txt_Name.Text = ps_Text;
                    break;

                case 1:
                    this.txt_Address.Text = ps_Text;
                    break;

                case 2:
                    this.textBox1.Text = ps_Text;
                    break;
            }
        }

        /// <summary>
        /// Relies on combRC having been filled by init_Controles, so it belongs after load.
        /// </summary>
        public void set_RCCombbox(int pi_RcTypeNo)
        {
            this.combRC.SelectedValue = pi_RcTypeNo;
        }

        /// <summary>
        /// Checking the radio raises radioButtonHC_CheckedChanged only when it changes which radio
        /// is checked. If the radio for pi_CH was already checked, nothing is recalculated.
        /// </summary>
        public void set_ModelSelection(int pi_CH)
        {
            this.gi_HCMode = pi_CH;
            this.set_HC_Rdbtn();
        }

        private void DXK_New_Form_Load(object sender, System.EventArgs e)
        {
            this.AHUForm_LoadAction();
        }

        /// <summary>
        /// Being public, it can also be called outside the Load event. Captions and number formats
        /// come first, so the limits exist before values are filled in. The helper fills the
        /// controls and returns the mode; checking the matching radio may then run
        /// radioButtonHC_CheckedChanged, which recomputes the range and sets gb_RevalcFlg.
        /// </summary>
        public void AHUForm_LoadAction()
        {
            this.gi_dispNo = 1;
            this.gi_GroupNo = 21;
            this.gi_INDR_Type = 30005;

            this.disp_Controls_Caption();
            this.CntrolText();

            this.init_Controles();
            this.UnitLabel();

            this.NumericTextBoxFormat();

            this.Control_DisplayItem();

            this.gi_HCMode = this.gCF_Indoor_New.disp_NewDXKit(1, this.gi_Mode, this.gi_INDR_Type);

            this.set_HC_Rdbtn();

            this.Disp_PrevDXKMaster();

            // The helper chooses the index and name number while filling the form. They are copied
            // back here so that the saves use them.
            this.gi_IndrIdx = this.gCF_Indoor_New.IndrIdx;
            this.gi_NameIdx = this.gCF_Indoor_New.NameIdx;

            // The labels, model and range are refreshed once more, after Disp_PrevDXKMaster has
            // filled the boxes.
            this.Disp_Rated_TCHC(1);
            this.Disp_Rated_TCHC(0);
            this.Select_DXKit();
            this.Calc_HeatExchangeVolRange();

            // Boxes 6, 7 and 11 and their unit labels stay hidden; they only carry the copies made
            // by DxKit_RequiredCapa.
            this.RequiredItem_Visible(false);
        }

        /// <summary>
        /// Fills the connected-unit boxes. For the group edit, a box shows a value only when every
        /// listed unit with stored data holds the same text for it; units without stored data are
        /// not counted. For the other modes it loads the picture choice, box 14 and the stored data
        /// of Utils._dtRowIndoor.
        /// </summary>
        private void Disp_PrevDXKMaster()
        {
            if (this.gi_Mode == 2)
            {
                bool flg = false;
                string[] v = new string[12];

                for (int i = 0; i < this.gi_IndrIdxes.Count; i++)
                {
                    DataTable dt = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(
                        Utils._Series, this.gi_IndrIdxes[i].ToString());

                    if (dt.Rows.Count > 0)
                    {
                        // The first unit with data seeds v, and each later unit blanks any entry
                        // whose text differs. The comparison is on stored text, so "500" against
                        // "520" blanks the entry while identical texts keep it.
                        if (!flg)
                        {
                            flg = true;

                            v[0] = dt.Rows[0]["FanAirFlow_H"].ToString();
                            v[1] = dt.Rows[0]["FanAirFlow_L"].ToString();
                            v[2] = dt.Rows[0]["Sp_High"].ToString();
                            v[3] = dt.Rows[0]["Sp_Low"].ToString();
                            v[4] = dt.Rows[0]["Sound_H"].ToString();
                            v[5] = dt.Rows[0]["Sound_L"].ToString();
                            v[6] = dt.Rows[0]["MCA"].ToString();
                            v[7] = dt.Rows[0]["Power"].ToString();
                            v[8] = dt.Rows[0]["Dimention_L"].ToString();
                            v[9] = dt.Rows[0]["Dimention_W"].ToString();
                            v[10] = dt.Rows[0]["Dimention_H"].ToString();
                            v[11] = dt.Rows[0]["Weight"].ToString();
                        }
                        else
                        {
                            if (v[0] != dt.Rows[0]["FanAirFlow_H"].ToString())
                            {
                                v[0] = "";
                            }

                            if (v[1] != dt.Rows[0]["FanAirFlow_L"].ToString())
                            {
                                v[1] = "";
                            }

                            if (v[2] != dt.Rows[0]["Sp_High"].ToString())
                            {
                                v[2] = "";
                            }

                            if (v[3] != dt.Rows[0]["Sp_Low"].ToString())
                            {
                                v[3] = "";
                            }

                            if (v[4] != dt.Rows[0]["Sound_H"].ToString())
                            {
                                v[4] = "";
                            }

                            if (v[5] != dt.Rows[0]["Sound_L"].ToString())
                            {
                                v[5] = "";
                            }

                            if (v[6] != dt.Rows[0]["MCA"].ToString())
                            {
                                v[6] = "";
                            }

                            if (v[7] != dt.Rows[0]["Power"].ToString())
                            {
                                v[7] = "";
                            }

                            if (v[8] != dt.Rows[0]["Dimention_L"].ToString())
                            {
                                v[8] = "";
                            }

                            if (v[9] != dt.Rows[0]["Dimention_W"].ToString())
                            {
                                v[9] = "";
                            }

                            if (v[10] != dt.Rows[0]["Dimention_H"].ToString())
                            {
                                v[10] = "";
                            }

                            if (v[11] != dt.Rows[0]["Weight"].ToString())
                            {
                                v[11] = "";
                            }
                        }
                    }
                }

                // v is matched to boxes in the same pairing Save_D_DXK_CnctUnt uses: 0 to 16, 1 to
                // 17, 2 to 19, 3 to 18, 4 to 21, 5 to 20, 6 to 22, 7 to 23, 8 to 26, 9 to 24, 10
                // to 25, 11 to 27.
                if (v[0] == "")
                {
                    this.NumericTextBox(16).Text = "";
                }
                else
                {
                    this.NumericTextBox(16).Text = this.UC.CnvertActFlow(STC_GLB.Cnvrt_Double(v[0]));
                }

                if (v[1] == "")
                {
                    this.NumericTextBox(17).Text = "";
                }
                else
                {
                    this.NumericTextBox(17).Text = this.UC.CnvertActFlow(STC_GLB.Cnvrt_Double(v[1]));
                }

                if (v[2] == "")
                {
                    this.NumericTextBox(19).Text = "";
                }
                else
                {
                    this.NumericTextBox(19).Text = this.UC.CnvertActPressure(STC_GLB.Cnvrt_Double(v[2]));
                }

                if (v[3] == "")
                {
                    this.NumericTextBox(18).Text = "";
                }
                else
                {
                    this.NumericTextBox(18).Text = this.UC.CnvertActPressure(STC_GLB.Cnvrt_Double(v[3]));
                }

                if (v[4] == "")
                {
                    this.NumericTextBox(21).Text = "";
                }
                else
                {
                    this.NumericTextBox(21).Text = this.UC.format_Sound(v[4]);
                }

                if (v[5] == "")
                {
                    this.NumericTextBox(20).Text = "";
                }
                else
                {
                    this.NumericTextBox(20).Text = this.UC.format_Sound(v[5]);
                }

                if (v[6] == "")
                {
                    this.NumericTextBox(22).Text = "";
                }
                else
                {
                    this.NumericTextBox(22).Text = this.UC.format_Amp(v[6]);
                }

                if (v[7] == "")
                {
                    this.NumericTextBox(23).Text = "";
                }
                else
                {
                    this.NumericTextBox(23).Text = this.UC.format_Power(v[7]);
                }

                if (v[10] == "")
                {
                    this.NumericTextBox(25).Text = "";
                }
                else
                {
                    this.NumericTextBox(25).Text = this.UC.CnvertActDimension(v[10]);
                }

                if (v[9] == "")
                {
                    this.NumericTextBox(24).Text = "";
                }
                else
                {
                    this.NumericTextBox(24).Text = this.UC.CnvertActDimension(v[9]);
                }

                if (v[8] == "")
                {
                    this.NumericTextBox(26).Text = "";
                }
                else
                {
                    this.NumericTextBox(26).Text = this.UC.CnvertActDimension(v[8]);
                }

                if (v[11] == "")
                {
                    this.NumericTextBox(27).Text = "";
                }
                else
                {
                    this.NumericTextBox(27).Text = this.UC.CnvertActWeight(STC_GLB.Cnvrt_Double(v[11]));
                }
            }
            else
            {
                // Skipped when the current row has no index, which leaves the boxes as the helper
                // filled them.
                if (Utils._dtRowIndoor["INDR_Index"] != System.DBNull.Value)
                {
                    // Runs after Control_DisplayItem has checked radioButton2, so a stored picture
                    // number other than 2 switches the choice to radioButton1.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CUnt_PictNo"].ToString()) == 2)
                    {
                        this.radioButton2.Checked = true;
                    }
                    else
                    {
                        this.radioButton1.Checked = true;
                    }



                    // Box 14 takes the Rer_SC of the current row, converted for display.
                    this.NumericTextBox(14).Text = this.UC.CnvertActCapacity(
                        STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_SC"].ToString()));

                    DataTable dt = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(
                        Utils._Series, Utils._dtRowIndoor["INDR_Index"].ToString());

                    if (dt.Rows.Count > 0)
                    {
                        this.NumericTextBox(16).Text = this.UC.CnvertActFlow(STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_H"].ToString()));
                        this.NumericTextBox(17).Text = this.UC.CnvertActFlow(STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_L"].ToString()));
                        this.NumericTextBox(19).Text = this.UC.CnvertActPressure(STC_GLB.Cnvrt_Double(dt.Rows[0]["Sp_High"].ToString()));
                        this.NumericTextBox(18).Text = this.UC.CnvertActPressure(STC_GLB.Cnvrt_Double(dt.Rows[0]["Sp_Low"].ToString()));
                        this.NumericTextBox(21).Text = this.UC.format_Sound(dt.Rows[0]["Sound_H"].ToString());
                        this.NumericTextBox(20).Text = this.UC.format_Sound(dt.Rows[0]["Sound_L"].ToString());
                        this.NumericTextBox(22).Text = this.UC.format_Amp(dt.Rows[0]["MCA"].ToString());
                        this.NumericTextBox(23).Text = this.UC.format_Power(dt.Rows[0]["Power"].ToString());
                        this.NumericTextBox(25).Text = this.UC.CnvertActDimension(dt.Rows[0]["Dimention_H"].ToString());
                        this.NumericTextBox(24).Text = this.UC.CnvertActDimension(dt.Rows[0]["Dimention_W"].ToString());
                        this.NumericTextBox(26).Text = this.UC.CnvertActDimension(dt.Rows[0]["Dimention_L"].ToString());
                        this.NumericTextBox(27).Text = this.UC.CnvertActWeight(STC_GLB.Cnvrt_Double(dt.Rows[0]["Weight"].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// A click on either picture radio marks the form for recalculation.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            this.gb_RevalcFlg = true;
        }

        private void combRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.gb_RevalcFlg = true;
        }

        /// <summary>
        /// Takes the model of the first spec row for the series and type, then refreshes the copied
        /// capacity boxes. An empty spec table leaves gi_INDR_Model as it was.
        /// </summary>
        private void Select_DXKit()
        {
            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpecs(
                Utils._Series, this.gi_INDR_Type.ToString());

            if (dt.Rows.Count > 0)
            {
                this.gi_INDR_Model = STC_GLB.Cnvrt_int(0, dt.Rows[0]["INDR_Model"].ToString());
            }

            this.DxKit_RequiredCapa();
        }

        /// <summary>
        /// Fills the hidden boxes read by the range and the save checks. Box 6 comes from box 3
        /// (from box 8 in mode 2), box 7 from box 14, and box 11 from box 8 (from box 3 in mode 1
        /// when box 8 is empty). Box 7 becomes "0" when box 14 is not a number. Example: mode 2
        /// with box 8 at "12.5" gives box 6 and box 11 both "12.5".
        /// </summary>
        public void DxKit_RequiredCapa()
        {
            this.nmTextBox6.Text = this.nmTextBox3.Text;
            this.nmTextBox7.Text = this.nmTextBox14.Text;
            this.nmTextBox11.Text = this.nmTextBox8.Text;

            if (this.gi_HCMode == 2)
            {
                this.nmTextBox6.Text = this.nmTextBox8.Text;
            }

            if (this.gi_HCMode == 1 && this.nmTextBox11.Text == "")
            {
                this.nmTextBox11.Text = this.nmTextBox3.Text;
            }

            if (!STC_GLB.Is_NumericTextBoxValue(this.nmTextBox7.Text))
            {
                this.nmTextBox7.Text = "0";
            }
        }

        private void RequiredItem_Visible(bool pb_Flg)
        {
            this.unitLabel4.Visible = pb_Flg;
            this.NumericTextBox(6).Visible = pb_Flg;
            this.NumericTextBox(7).Visible = pb_Flg;
            this.unitLabel18.Visible = pb_Flg;
            this.NumericTextBox(11).Visible = pb_Flg;
        }

        /// <summary>
        /// Any mode other than 1 or 2 checks radioButton3.
        /// </summary>
        private void set_HC_Rdbtn()
        {
            if (this.gi_HCMode == 1)
            {
                this.radioButton4.Checked = true;
            }
            else if (this.gi_HCMode == 2)
            {
                this.radioButton5.Checked = true;
            }
            else
            {
                this.radioButton3.Checked = true;
            }
        }

        /// <summary>
        /// Uses the same mapping as radioButtonHC_CheckedChanged, read straight from the radios.
        /// </summary>
        private int Get_HCFlg()
        {
            int flg = 0;

            if (this.radioButton4.Checked)
            {
                flg = 1;
            }
            else if (this.radioButton5.Checked)
            {
                flg = 2;
            }

            return flg;
        }

        /// <summary>
        /// Shows the inputs of the current mode. For modes 1 and 2 the helper also sets default
        /// rated temperatures for the hidden side. radioButtonHC_CheckedChanged calls this after
        /// Calc_HeatExchangeVolRange, so those defaults are set after the range has been computed.
        /// </summary>
        public void Display_CoolingHeating()
        {
            if (this.gi_HCMode == 1)
            {
                this.groupBox3.Visible = false;
                this.groupBox2.Visible = true;

                this.LabelObj(25).Visible = false;
                this.UnitLabel(10).Visible = false;
                this.lbl_RatedHC.Visible = false;

                this.LabelObj(23).Visible = true;
                this.UnitLabel(8).Visible = true;
                this.lbl_RatedTC.Visible = true;

                this.LabelObj(24).Visible = true;
                this.UnitLabel(9).Visible = true;
                this.NumericTextBox(14).Visible = true;

                this.gCF_Indoor_New.DxKit_RatedDefault_HeatingTemp(Utils._Series, this.gi_INDR_Type);
            }
            else if (this.gi_HCMode == 2)
            {
                this.groupBox2.Visible = false;
                this.groupBox3.Visible = true;

                this.LabelObj(25).Visible = true;
                this.UnitLabel(10).Visible = true;
                this.lbl_RatedHC.Visible = true;

                this.LabelObj(23).Visible = false;
                this.UnitLabel(8).Visible = false;
                this.lbl_RatedTC.Visible = false;

                this.LabelObj(24).Visible = false;
                this.UnitLabel(9).Visible = false;
                this.NumericTextBox(14).Visible = false;

                this.gCF_Indoor_New.DxKit_RatedDefault_CoolingTemp(Utils._Series, this.gi_INDR_Type);
            }
            else
            {
                this.groupBox3.Visible = true;
                this.groupBox2.Visible = true;

                this.LabelObj(25).Visible = true;
                this.UnitLabel(10).Visible = true;
                this.lbl_RatedHC.Visible = true;

                this.LabelObj(23).Visible = true;
                this.UnitLabel(8).Visible = true;
                this.lbl_RatedTC.Visible = true;

                this.LabelObj(24).Visible = true;
                this.UnitLabel(9).Visible = true;
                this.NumericTextBox(14).Visible = true;
            }
        }

        /// <summary>
        /// Works out the allowed heat exchanger volume and shows it in lbl_Range. The group edit
        /// leaves the label empty and the array untouched. Boxes 1, 2, 6, 11 and 10 must all hold
        /// numbers, otherwise the range stays [0, 0].
        /// </summary>
        public void Calc_HeatExchangeVolRange()
        {
            this.lbl_Range.Text = "";

            if (this.gi_Mode == 2)
            {
                return;
            }

            this.gd_VolRngeLmt[0] = 0;
            this.gd_VolRngeLmt[1] = 0;

            if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(1).Text)
             && STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(2).Text)
             && STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(6).Text)
             && STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(11).Text)
             && STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(10).Text))
            {
                int outdrIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString());
                double dblDBT_C = this.Calc_CoolingDBT_Temp();
                double dblTemp_H = this.UC.CnvertStdTemperature(this.NumericTextBox(10).Text);
                double dblRatedTC = this.UC.CnvertStdCapacity(this.NumericTextBox(6).Text);
                double dblRatedHC = this.UC.CnvertStdCapacity(this.NumericTextBox(11).Text);

                // An unconnected unit gets only an upper bound; the lower bound stays 0.
                if (outdrIdx == 0)
                {
                    this.gd_VolRngeLmt[1] = this.CM.Calc_SingleKind_DXKHexgrRange_Max(
                        this.gi_INDR_Type, dblDBT_C, dblTemp_H, dblRatedTC, dblRatedHC);
                }
                else
                {
                    this.gd_VolRngeLmt = this.Calc_ConnectedDXK_HeatExcngrCapa(
                        outdrIdx, Utils._dtRowIndoor["INDR_Index"].ToString(),
                        dblDBT_C, dblTemp_H, dblRatedTC, dblRatedHC);
                }
            }

            // The label shows the lower bound plus one. Example: [0, 56] is shown as the converted
            // texts of 1 and 56 joined by " - ".
            this.lbl_Range.Text =
                          this.UC.CnvertActVolume((this.gd_VolRngeLmt[0] + 1).ToString())
                + " - " + this.UC.CnvertActVolume(this.gd_VolRngeLmt[1].ToString());

            // A lower bound above the upper one and a range of [0, 0] each show their own message;
            // any other range clears the owner's status line.
            if (this.gd_VolRngeLmt[0] > this.gd_VolRngeLmt[1])
            {
                string errMsg = STC_GLB.mgo_Dba.Get_Language(947);

                this.disp_Owner_errMsg(errMsg);
            }
            else if (this.gd_VolRngeLmt[0] == 0
                  && this.gd_VolRngeLmt[1] == 0f)
            {
                string errMsg = STC_GLB.mgo_Dba.Get_Language(969);

                this.disp_Owner_errMsg(errMsg);
            }
            else
            {
                this.disp_Owner_errMsg("");
            }
        }

        /// <summary>
        /// Range for a unit connected to an outdoor unit. It is built on a copy of that outdoor
        /// unit's indoor rows, with this unit's temperatures taken from the form, and returned as a
        /// new [lower, upper] array. The steps follow Check_ConnectedOutdoorDXKits_HtExcgr, except
        /// that the small-unit cap comes from the rated cooling capacity passed in.
        /// </summary>
        private double[] Calc_ConnectedDXK_HeatExcngrCapa(
            int pi_OutdrIdx, string ps_INDR_Index, double pd_Temp_C, double pd_Temp_H,
            double pd_Rated_C, double pd_Rated_H)
        {
            double interlockDXKQty = 0;

            double[] dblRng = new double[2];


            DataTable dt = this.Make_Datatable_Indoors(pi_OutdrIdx);

            // ps_INDR_Index goes into a filter expression, so it must be a number in text form.
            DataRow[] dr = dt.Select(string.Format("INDR_Index = {0}", ps_INDR_Index));

            if (dr.Length != 0)
            {
                dr[0]["Temp_C"] = pd_Temp_C;
                dr[0]["Temp_H"] = pd_Temp_H;

                // The unit's own stored volume. It is removed from the group total below, so the
                // range reflects the other units' share.
                interlockDXKQty = STC_GLB.Cnvrt_Double(dr[0]["DXK_HtExchng"].ToString());
            }

            int outdrModel = 0;
            int v3Flg = 0;
            DataRow rowOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(
                new Object[] { pi_OutdrIdx, Utils._Series });
            if (rowOutdoor != null)
            {
                outdrModel = STC_GLB.Cnvrt_int(0, rowOutdoor["OutDR_Model"].ToString());
                v3Flg = this.DA.Get_V3TypeFlag(rowOutdoor["Outdr_Type"].ToString());
            }

            // Acts as no cap unless a small unit is present and the outdoor flag is neither 1 nor
            // 2.
            double dblOutdrMaxHtExchng = 9999999.0;

            int iRet = this.CM.Include_SmallIndoor(dt);

            if ((iRet & 1) == 1 && v3Flg != 1 && v3Flg != 2)
            {
                dblOutdrMaxHtExchng = this.CM.Calc_SmallUnit_MaxHeatExchgrCapa(pd_Rated_C.ToString());
            }

            double[] dblRatedCap_HC_DXKit = new double[2];
            int[] iNum = new int[2];
            double subConnectQty = 0;

            int[] smType = this.CM.Is_SingleMixture(dt, out dblRatedCap_HC_DXKit, out iNum, out subConnectQty);
            subConnectQty -= interlockDXKQty;

            int indrType = 0;
            string strKind = "S";

            // Type 2 selects the kind "M" and anything else "S". smType[1] values 0, 1 and 3
            // select a type code; any other value leaves it 0.
            if (smType[0] > 0)
            {
                if (smType[0] == 2)
                {
                    strKind = "M";
                }

                if (smType[1] == 0)
                {
                    indrType = 30001;
                }
                else if (smType[1] == 1)
                {
                    indrType = 30002;
                }
                else if (smType[1] == 3)
                {
                    indrType = 30005;
                }

                double[] dblRng2 = new double[2];

                if (outdrModel == 0)
                {
                    dblRng2 = this.CM.Get_HeatExchgrCapa_Hold(pi_OutdrIdx);
                }
                else
                {
                    dblRng2 = this.CM.Calc_Cnnect_DXKHexgrRange(
                    indrType, strKind, outdrModel, iNum, dblRatedCap_HC_DXKit);
                }

                // Swapped into [lower, upper] in the same way as in
                // Check_ConnectedOutdoorDXKits_HtExcgr.
                dblRng[0] = dblRng2[1];
                dblRng[1] = dblRng2[0];
            }

            if (dblRng[1] > dblOutdrMaxHtExchng)
            {
                dblRng[1] = dblOutdrMaxHtExchng;
            }

            // Example with a small unit: [10, 40] with 15 held by the others becomes [0, 40],
            // since only the lower bound is reduced.
            if ((iRet & 1) == 1)
            {
                dblRng[0] -= subConnectQty;

                if (dblRng[0] < 0)
                {
                    dblRng[0] = 0;
                }
            }
            else
            {
                dblRng[0] -= subConnectQty;

                if (dblRng[0] < 0)
                {
                    dblRng[0] = 0;
                }

                dblRng[1] -= subConnectQty;

                if (dblRng[1] < 0)
                {
                    dblRng[1] = 0;
                }
            }

            // With a small unit and outdoor flag 1 or 2, this fallback upper bound is 9999999.0,
            // because the cap was never set.
            if (dblRng[0] == 0 && dblRng[0] == dblRng[1])
            {
                if ((iRet & 1) == 1)
                {
                    dblRng[1] = dblOutdrMaxHtExchng;
                }
                else
                {
                    dblRng[1] = STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(strKind, iNum[1]);
                }
            }

            return dblRng;
        }

        /// <summary>
        /// Copies one outdoor unit's rows from gdt_Indoor into a new table with the same schema and
        /// primary key, so the copy can be changed without touching gdt_Indoor. It adds
        /// Cnect_Restrct and Mixed_Restrict from each row's model spec; a model with no spec row
        /// leaves both empty. An outdoor index with no rows gives an empty table.
        /// </summary>
        private DataTable Make_Datatable_Indoors(int pi_OutdrIdx)
        {
            DataTable dt = this.gdt_Indoor.Clone();
            dt.Rows.Clear();

            if (!dt.Columns.Contains("Cnect_Restrct"))
            {
                dt.Columns.Add("Cnect_Restrct", typeof(Int32));
            }

            if (!dt.Columns.Contains("Mixed_Restrict"))
            {
                dt.Columns.Add("Mixed_Restrict", typeof(Int32));
            }

            DataRow[] DRs = this.gdt_Indoor.Select(
                string.Format("Outdr_Index = {0}", pi_OutdrIdx));

            if (DRs.Length != 0)
            {
                for (int i = 0; i < DRs.Length; i++)
                {
                    DataRow NewRow = dt.NewRow();
                    NewRow.ItemArray = DRs[i].ItemArray;

                    DataTable dtbl = STC_GLB.mgo_Dba.Get_IndoorSpec(
                        STC_GLB.Cnvrt_int(0, NewRow["INDR_Model"].ToString()));

                    if (dtbl.Rows.Count > 0)
                    {
                        NewRow["Cnect_Restrct"] = dtbl.Rows[0]["Cnect_Restrct"];
                        NewRow["Mixed_Restrict"] = dtbl.Rows[0]["Mixed_Restrict"];
                    }

                    dt.Rows.Add(NewRow);
                }
            }

            return dt;
        }

        /// <summary>
        /// Converts boxes 1 and 2 together and returns only the first result.
        /// </summary>
        private double Calc_CoolingDBT_Temp()
        {
            double dblDBT_C = 0;
            double dblRHumidity = 0;

            this.UC.CnvertStdIndrCondition(
                this.NumericTextBox(1).Text, this.NumericTextBox(2).Text,
                out dblDBT_C, out dblRHumidity);

            return dblDBT_C;
        }

        /// <summary>
        /// Returns the first indoor condition value of one unit in standard units. When boxes 1 and
        /// 2 are both empty, it is the stored text as it is. Otherwise the stored pair is converted
        /// to display units, each part is replaced by its box when that box holds a number, and the
        /// pair is converted back, so a blank box is filled from the stored value in matching
        /// units.
        /// </summary>
        private double Calc_CoolingDBT_Temp(string ps_DBT, string ps_RH)
        {
            double dblDBT_C = 0;
            double dblRHumidity = 0;

            if (this.NumericTextBox(1).Text == ""
             && this.NumericTextBox(2).Text == "")
            {
                dblDBT_C = STC_GLB.Cnvrt_Double(ps_DBT);
            }
            else
            {
                string DBT = "";
                string RH = "";

                this.UC.CnvertActIndrCondition(
                    ps_DBT, ps_RH, out DBT, out RH);

                if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(1).Text))
                {
                    DBT = this.NumericTextBox(1).Text;
                }

                if (STC_GLB.Is_NumericTextBoxValue(this.NumericTextBox(2).Text))
                {
                    RH = this.NumericTextBox(2).Text;
                }

                this.UC.CnvertStdIndrCondition(DBT, RH, out dblDBT_C, out dblRHumidity);
            }

            return dblDBT_C;
        }

        /// <summary>
        /// Clears the model name and sets boxes 3 and 8 to their minimum values, mirroring them
        /// into the rated labels.
        /// </summary>
        private void Default_RatedVal()
        {
            this.textBox1.Text = "";
            this.nmTextBox3.Text = this.nmTextBox3.MinValue.ToString();
            this.nmTextBox8.Text = this.nmTextBox8.MinValue.ToString();
            this.lbl_RatedTC.Text = this.nmTextBox3.Text;
            this.lbl_RatedHC.Text = this.nmTextBox8.Text;
        }

        /// <summary>
        /// Hands the helper references to the form's controls, which it then reads and writes
        /// directly; this must happen before disp_NewDXKit. Also fills combRC for the series, type
        /// and "0", loads the picture, and moves the form relative to an Indoor_Form owner.
        /// </summary>
        private void init_Controles()
        {
            DataAccessIF_Class DACls = new DataAccessIF_Class();

            if (this.gi_Mode == 0)
            {
                this.Icon = NewVRF.Resources.ResourceGif.indoor_add_Icon;
            }
            else
            {
                this.Icon = NewVRF.Resources.ResourceGif.indoor_update_Icon;
            }

            this.ShowIcon = true;

            button4.Image = NewVRF.Resources.ResourceGif.btn_cancel;
            button4.Size = NewVRF.Resources.ResourceGif.btn_cancel.Size;

            button3.Image = NewVRF.Resources.ResourceGif.btn_add;
            button3.Size = NewVRF.Resources.ResourceGif.btn_add.Size;

            this.gCF_Indoor_New.Txt_Name = this.txt_Name;
            this.gCF_Indoor_New.Txt_Address = this.txt_Address;
            this.gCF_Indoor_New.CombRC = this.combRC;

            this.gCF_Indoor_New.NmTextBox1 = this.nmTextBox1;
            this.gCF_Indoor_New.NmTextBox2 = this.nmTextBox2;
            this.gCF_Indoor_New.NmTextBox3 = this.nmTextBox3;
            this.gCF_Indoor_New.NmTextBox4 = this.nmTextBox4;
            this.gCF_Indoor_New.NmTextBox5 = this.nmTextBox5;
            this.gCF_Indoor_New.NmTextBox6 = this.nmTextBox6;
            this.gCF_Indoor_New.NmTextBox7 = this.nmTextBox7;
            this.gCF_Indoor_New.NmTextBox8 = this.nmTextBox8;
            this.gCF_Indoor_New.NmTextBox9 = this.nmTextBox9;
            this.gCF_Indoor_New.NmTextBox10 = this.nmTextBox10;
            this.gCF_Indoor_New.NmTextBox11 = this.nmTextBox11;
            this.gCF_Indoor_New.NmTextBox12 = this.nmTextBox12;
            this.gCF_Indoor_New.NmTextBox14 = this.nmTextBox14;
            this.gCF_Indoor_New.DxModelName = this.textBox1;
            this.gCF_Indoor_New.RadioButton1 = this.radioButton1;
            this.gCF_Indoor_New.RadioButton2 = this.radioButton2;

            string[] S = new string[3];
            S[0] = Utils._Series;
            S[1] = this.gi_INDR_Type.ToString();
            S[2] = "0";
            DACls.Make_RCCombBox_DidtZone(this.combRC, S, false);

            this.pictureBox2.Image = this.DA.Get_DXKit_Picture(Utils._Series, 0, this.gi_INDR_Type, 2);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;

            // Takes effect only when Owner is set before load. The top goes 15 pixels above the
            // owner's top, clamped at 0.
            if (this.Owner != null && this.Owner.Name == "Indoor_Form")
            {
                this.Top = ((Indoor_Form)this.Owner).Top - 15;
                if (this.Top < 0)
                {
                    this.Top = 0;
                }
            }
        }

        private void CntrolText()
        {
        }

        /// <summary>
        /// Sets the digit count, decimals and limits of each numbered box from NmTxtDigit,
        /// according to the kind of value the box holds. The same nmDigit object is reused, so a
        /// box number without a case would take the last computed settings. A negative minimum
        /// allows a minus sign, and zero decimals make the box integer-only.
        /// </summary>
        public void NumericTextBoxFormat()
        {
            // Uses the group after gi_GroupNo, which is 22 with the values set on load.
            int subSysIndex = gi_GroupNo + 1;

            NmTxtDigit nmDigit = new NmTxtDigit(gi_dispNo, subSysIndex);

            int cnt = Utils.GetControlsNos(this, nmTextBox1);

            for (int i = 1; i <= cnt; i++)
            {
                switch (i)
                {
                    case 1:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, i);
                        break;

                    case 2:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, i);
                        break;

                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 11:
                    case 13:
                    case 14:
                    case 15:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, i);
                        break;

                    case 4:
                    case 5:
                    case 9:
                    case 10:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
                        break;

                    case 12:
                        nmDigit.Do_DigitFormat(enm_Preference.eum_Volume, 0, i);
                        break;

                    case 16:
                    case 17:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Airflow, -1, i);
                        break;

                    case 18:
                    case 19:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Press, -1, i);
                        break;

                    case 20:
                    case 21:
                        nmDigit.Do_DigitFormat(enm_Preference.eum_Sound, 0, i);
                        break;

                    case 22:
                        nmDigit.Do_DigitFormat(enm_Preference.eum_Amp, 0, i);
                        break;

                    case 23:
                        nmDigit.Do_DigitFormat(enm_Preference.eum_Power, 0, i);
                        break;

                    case 24:
                    case 25:
                    case 26:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Dimension, 0, i);
                        break;

                    case 27:
                        nmDigit.Do_DigitFormat(enm_Preference.enm_Weight, 0, i);
                        break;
                }

                this.NumericTextBox(i).MaxLength = nmDigit.MaxLength;
                this.NumericTextBox(i).DecimalPlace = nmDigit.decimalDigit;
                this.NumericTextBox(i).MaxValue = nmDigit.maxVal;
                this.NumericTextBox(i).MinValue = nmDigit.minVal;

                if (nmDigit.minVal < 0)
                {
                    this.NumericTextBox(i).AllowMinus = true;
                }

                this.NumericTextBox(i).UsedLimit = true;

                if (nmDigit.decimalDigit == 0)
                {
                    this.NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    this.NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                }

                this.NumericTextBox(i).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            }
        }

        /// <summary>
        /// Sets the unit kind and sub-index of every numbered unit label; each number from 1 to 22
        /// has its own case. reflesh is set last, after both values are in place.
        /// </summary>
        private void UnitLabel()
        {
            enm_Preference preference = enm_Preference.enm_IndoorCondition;
            int messageSubIndex = 0;

            int cnt = Utils.GetControlsNos(this, unitLabel1);

            for (int i = 1; i <= cnt; i++)
            {
                switch (i)
                {
                    case 1:
                        preference = enm_Preference.enm_IndoorCondition;
                        messageSubIndex = 1;
                        break;

                    case 2:
                    case 5:
                    case 6:
                    case 14:
                    case 16:
                        preference = enm_Preference.enm_Temperature;
                        messageSubIndex = 0;
                        break;

                    case 3:
                        preference = enm_Preference.enm_IndoorCondition;
                        messageSubIndex = 2;
                        break;

                    case 4:
                    case 8:
                    case 9:
                    case 10:
                    case 13:
                    case 18:
                    case 19:
                        preference = enm_Preference.enm_Capacity;
                        messageSubIndex = 0;
                        break;

                    case 7:
                        preference = enm_Preference.eum_Volume;
                        messageSubIndex = 0;
                        break;

                    case 11:
                        preference = enm_Preference.enm_Airflow;
                        messageSubIndex = 0;
                        break;

                    case 12:
                        preference = enm_Preference.enm_Weight;
                        messageSubIndex = 0;
                        break;

                    case 15:
                        preference = enm_Preference.enm_Press;
                        messageSubIndex = 0;
                        break;

                    case 21:
                        preference = enm_Preference.eum_Sound;
                        messageSubIndex = 0;
                        break;

                    case 17://amp
                        preference = enm_Preference.eum_Amp;
                        messageSubIndex = 0;
                        break;

                    case 20://power
                        preference = enm_Preference.eum_Power;
                        messageSubIndex = 0;
                        break;

                    case 22:
                        preference = enm_Preference.enm_Dimension;
                        messageSubIndex = 0;
                        break;
                }

                this.UnitLabel(i).Preference = preference;

                this.UnitLabel(i).messageSubIndex = messageSubIndex;

                this.UnitLabel(i).reflesh = 1;
            }
        }

        /// <summary>
        /// Sets each control's text from the language table. The key is built from the display
        /// number, the control kind, a group and the digits in the control's name; the window title
        /// is set last. Kind 5 and the title use the mode-dependent group, 21 for an add and 22
        /// otherwise with the load values; every other kind uses gi_GroupNo.
        /// </summary>
        protected void disp_Controls_Caption()
		{
            int subSysIndex = this.gi_GroupNo;

            if (this.gi_Mode > 0)
            {
                subSysIndex = this.gi_GroupNo + 1;
            }

			foreach (Control item in Utils.GetAllControls(this))
			{
				
				// Enum.Parse throws for a control type name that is not in enm_Control, so any new
				// kind of control on this form needs an entry there. Kinds at 50 or above, and
				// kind 2, keep their designer text.
				int ControVal = ((int)System.Enum.Parse(typeof(enm_Control), item.GetType().Name)) + 1;
				
				if(ControVal >= 50 || ControVal == 2)
				{
					continue;
				}		

				// The digits taken from the name become the key; "label23" gives 23.
				int Key_Val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils.getNumeric(item.Name));
                if (ControVal == 5)
                {
                    item.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, ControVal, subSysIndex, Key_Val);
                }
                else
                {
                    item.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, ControVal, gi_GroupNo, Key_Val);
                }
			}

            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, 0, subSysIndex, 1);
		}

        /// <summary>
        /// Finds a control by name anywhere under the form. The [0] throws IndexOutOfRangeException
        /// when nothing matches, and the cast throws when the match has another type. Each call
        /// searches the whole control tree.
        /// </summary>
        private System.Windows.Forms.Label LabelObj(int index)
        {
            return (System.Windows.Forms.Label)this.Controls.Find(string.Format("label{0}", index), true)[0];
        }

        private NewVRF.CustomTool.UnitLabel UnitLabel(int index)
        {
            return (NewVRF.CustomTool.UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }

        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        /// <summary>
        /// Only Indoor_Form and Piping_Form owners show the message; with any other owner, or none,
        /// it is dropped.
        /// </summary>
        private void disp_Owner_errMsg(string ps_Msg)
        {
            if (this.Owner != null)
            {
                if (this.Owner.Name == "Indoor_Form")
                {
                    ((Indoor_Form)this.Owner).set_stsMessage = ps_Msg;
                }
                else if (this.Owner.Name == "Piping_Form")
                {
                    ((Piping_Form)this.Owner).set_stsMessage = ps_Msg;
                }
            }
        }

        /// <summary>
        /// Lets SimpleSetting_Class place the cooling, heating and room groups, passing it an
        /// unattached GroupBox for the airflow slot. It then lays out the rest from the returned
        /// height and sets the form height to that bottom plus button2's height plus 60. Finally it
        /// hides fixed items and makes picture number 2 the default.
        /// </summary>
        private void Control_DisplayItem()
        {
            SimpleSetting_Class SSCls = new SimpleSetting_Class();

            SSCls.GropBox_Cooling = groupBox2;
            SSCls.GropBox_Heating = groupBox3;
            SSCls.GropBox_Airflow = new GroupBox();
            SSCls.GropBox_Room = groupBox6;
            SSCls.DXKitType = this.gi_INDR_Type;
            int intheight = SSCls.Control_DisplayItem(6);

            intheight = this.Change_FormHeight(intheight);

            this.Height = intheight + this.button2.Height + 60;

            this.Cntrol_IndooTempItem();
            this.Cntrol_OutsideTempItem();

            radioButton2.Checked = true;

            radioButton1.Visible = false;
            radioButton2.Visible = false;
            pictureBox1.Visible = false;
            label7.Visible = false;
            combDXkit.Visible = false;
            lbl_DXModel.Visible = false;
            lbl_DDXModel.Visible = false;
        }

        /// <summary>
        /// When pi_Height is not 0, restacks panel1's left and right columns below groups 2 and 3
        /// and sizes panel1 to the bottom of groupBox5 plus 3. It then places label20 and panel2
        /// below panel1, or hides them, and returns the y below the last item. Example with
        /// pi_Height 0 and the designer layout: 76 + 274 + 2 puts label20 at 352, 352 + 14 + 2 puts
        /// panel2 at 368, and 368 + 204 + 2 + 14 + 2 returns 590.
        /// </summary>
        private int Change_FormHeight(int pi_Height)
        {
            int intRow = this.panel1.Location.Y;

            if (pi_Height != 0)
            {
                Point point;

                point = new Point();
                int posX = groupBox2.Location.X;
                int posY = groupBox2.Location.Y + pi_Height + 2;
                point.X = posX;
                point.Y = posY;
                groupBox1.Location = point;

                posY = posY + groupBox2.Height + 2;
                point.X = posX + 2;
                point.Y = posY;
                label16.Location = point;

                point.X = posX + 75;
                point.Y = posY;
                this.combRC.Location = point;

                posY = posY + this.combRC.Height + 2;
                point.X = posX;
                point.Y = posY;
                groupBox6.Location = point;


                posX = groupBox3.Location.X;
                posY = groupBox3.Location.Y + pi_Height + 2;

                point.X = posX;
                point.Y = posY;
                this.groupBox4.Location = point;

                posY = posY + this.groupBox4.Height + 2;
                point.X = posX;
                point.Y = posY;
                this.groupBox5.Location = point;

                posY = posY + this.groupBox5.Height + 3;
                this.panel1.Height = posY;
            }

            intRow = intRow + this.panel1.Height + 2;

            SimpleSetting_Class SSCls = new SimpleSetting_Class();

            if (!SSCls.Enable_displayItem(6))
            {
                this.label20.Visible = false;
                this.panel2.Visible = false;
                this.label14.Visible = false;
            }
            else
            {
                this.label20.Location = new Point(label20.Location.X, intRow);
                intRow = intRow + label20.Height + 2;

                this.panel2.Location = new Point(panel2.Location.X, intRow);
                intRow = intRow + panel2.Height + 2;

                intRow = intRow + label4.Height + 2;
            }

            return intRow;
        }

        /// <summary>
        /// Hides the same fixed inputs in every mode.
        /// </summary>
        private void Cntrol_IndooTempItem()
        {
            this.label9.Visible = false;
            this.label17.Visible = false;
            this.label19.Visible = false;
            this.unitLabel5.Visible = false;
            this.unitLabel6.Visible = false;
            this.nmTextBox4.Visible = false;
            this.nmTextBox5.Visible = false;

            this.label13.Visible = false;
            this.unitLabel14.Visible = false;
            this.nmTextBox9.Visible = false;
        }

        /// <summary>
        /// Hides the outside-condition inputs only when the preference Mode is 1 and display item 5
        /// is off.
        /// </summary>
        private void Cntrol_OutsideTempItem()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                SimpleSetting_Class SSCls = new SimpleSetting_Class();

                if (!SSCls.Enable_displayItem(5))
                {
                    this.label5.Visible = false;
                    this.unitLabel1.Visible = false;
                    this.unitLabel2.Visible = false;
                    this.nmTextBox1.Visible = false;
                    this.unitLabel3.Visible = false;
                    this.nmTextBox2.Visible = false;

                    this.label10.Visible = false;
                    this.unitLabel16.Visible = false;
                    this.nmTextBox10.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hides the model selector when display item 6 is off.
        /// </summary>
        private void Cntrol_OthersItem()
        {
            SimpleSetting_Class SSCls = new SimpleSetting_Class();

            if (!SSCls.Enable_displayItem(6))
            {
                this.label7.Visible = false;
                this.combDXkit.Visible = false;
            }
        }

        /// <summary>
        /// Only for an add: fills box 12 with the default volume for the current mode and the texts
        /// of boxes 3 and 8. A negative result leaves box 12 as it was.
        /// </summary>
        private void Set_HeatExchanger_DafaultValume()
        {
            if (this.gi_Mode == 0)
            {
                string hxVolume = this.DA.Get_HtExchng_Defaultvolume(
                    this.gi_HCMode, this.nmTextBox3.Text, this.nmTextBox8.Text);

                if (STC_GLB.Cnvrt_Double(hxVolume) >= 0)
                {
                    this.nmTextBox12.Text = hxVolume;
                }
            }
        }

        /// <summary>
        /// Runs the same input check as button3 runs in modes 0 and 1, without showing or returning
        /// its message.
        /// </summary>
        public void Check_AHU_ImportData()
        {
            this.gCF_Indoor_New.checkInputData_DXKit(this.gi_INDR_Type, this.gi_HCMode);
        }
    }
}
