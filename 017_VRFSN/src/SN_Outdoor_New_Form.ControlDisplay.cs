/*
 * Manages what the outdoor selection form shows and checks. It fills the required-capacity labels,
 * checks the pipe length and height against the outdoor spec, and shows or hides groups of
 * controls. Which groups appear depends on the "Mode" preference and on the indoor type code. In
 * manual mode (checkBox1) the models and pipe size come from the combo boxes; otherwise they come
 * from Utils._dtRowOutdoor. Control_DisplayItem saves groupBox10's visibility in
 * gb_vsblgroupBox10, and DispCntrol_atAHUnit later uses it to restore the capacity group, so the
 * first must run before the second.
 */
namespace VRF_SN
{
    using NewVRF;
    using NewVRF.ClsSTC_GLB;
    using NewVRF.CustomTool;
    using NewVRF.Forms;
    using NewVRF.Modure;
    using Utils = NewVRF.Utils;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SN_Outdoor_New_Form : Form
    {
        private void disp_LabelReqTC()
        {
            // Each label joins a numeric box's text and its unit label with a space, so 12.5 and
            // "kW" become "12.5 kW".
            this.lbl_recTC.Text = this.NumericTextBox(1).Text + " " + this.UnitLabel(1).Text;
            this.lbl_recSC.Text = this.NumericTextBox(2).Text + " " + this.UnitLabel(2).Text;
            this.lbl_recHC.Text = this.NumericTextBox(3).Text + " " + this.UnitLabel(3).Text;
        }

        private bool Check_HiLowLimit(bool pb_focus)
        {
            // When loading with a nonzero mode, the check is skipped and the values count as
            // valid.
            if (this.gb_LoadFlg && (this.gi_Mode != 0))
            {
                return true;
            }
            string msg = "";
            DataTable table = STC_GLB.mgo_Dba.Get_OutdoorSpec(this.gi_OutDR_Model);
            // With no spec row for the outdoor model, nothing is checked and the method returns
            // true.
            if (table.Rows.Count > 0)
            {
                // Both entries are converted to the standard length unit so they can be compared
                // with the spec and pipe-size limits.
                double enteredLength = this.UC.CnvertStdLemgth(this.NumericTextBox(11).Text);
                double enteredHeight = this.UC.CnvertStdLemgth(this.NumericTextBox(12).Text);
                // The maximum depends on the selected pipe size, and 0 means no maximum is known.
                double maxLength = this.Get_PipeLength_Limit(0);
                double minLength = STC_GLB.Cnvrt_Double(table.Rows[0]["Lmt_PipeLength_Min"].ToString());
                // The entry is rounded down before it is compared with the maximum. With one shown
                // decimal, 50.04 against a maximum of 50 compares 50.0 with 50.0 and passes.
                if ((maxLength > 0.0) && (this.UC.formatStdDegitRoundDown(enm_Preference.enm_Length, enteredLength) > this.UC.formatstdDegitDouble(enm_Preference.enm_Length, maxLength)))
                {
                    // Each error message gives the allowed range converted back to the user's
                    // length unit.
                    msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { 
                        this.UC.CnvertActLemgth(minLength, false), this.UC.CnvertActLemgth(maxLength, false)
                     });
                    this.NumericTextBox(11).set_errorProvider = msg;
                    STC_GLB.StsStrp_NG(this.stsStrip, msg);
                    // Focus only moves to the failing box when the caller asks. The error provider
                    // and the status strip are set either way.
                    if (pb_focus)
                    {
                        this.NumericTextBox(11).Focus();
                    }
                    return false;
                }
                // The minimum is rounded the other way, up. Because of the maxLength > 0 test, the
                // minimum is only checked when a maximum is known.
                if ((maxLength > 0.0) && (this.UC.formatStdDegitRoundUp(enm_Preference.enm_Length, enteredLength) < this.UC.formatstdDegitDouble(enm_Preference.enm_Length, minLength)))
                {
                    msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { 
                        this.UC.CnvertActLemgth(minLength, false), this.UC.CnvertActLemgth(maxLength, false)
                     });
                    this.NumericTextBox(11).set_errorProvider = msg;
                    STC_GLB.StsStrp_NG(this.stsStrip, msg);
                    if (pb_focus)
                    {
                        this.NumericTextBox(11).Focus();
                    }
                    return false;
                }
                double heightLimit = STC_GLB.Cnvrt_Double(table.Rows[0]["Lmt_PipeHL"].ToString());
                // The height has only an upper limit. The message shows "0" as its lower bound,
                // and a limit of 0 or less turns the check off.
                if ((heightLimit > 0.0) && (this.UC.formatStdDegitRoundDown(enm_Preference.enm_Length, enteredHeight) > this.UC.formatstdDegitDouble(enm_Preference.enm_Length, heightLimit)))
                {
                    msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { "0", this.UC.CnvertActLemgth(heightLimit, false) });
                    this.NumericTextBox(12).set_errorProvider = msg;
                    STC_GLB.StsStrp_NG(this.stsStrip, msg);
                    if (pb_focus)
                    {
                        this.NumericTextBox(12).Focus();
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes every indoor row of this series and outdoor index except the current indoor one.
        /// Nothing is removed when one row or none matches, even if that row is not the current
        /// one.
        /// </summary>
        private void delete_Indoor_Garbage()
        {
            DataRow[] rowArray = Utils._dstIndoor.Tables[0].Select(string.Format("Series = {0} And Outdr_Index = {1}", Utils.StringAdd(Utils._Series), this.gi_OutdrIdx));
            if (rowArray.Length > 1)
            {
                // The loop runs backward over the array that Select returned, and each non-current
                // row is marked deleted through DataRow.Delete.
                for (int i = rowArray.Length - 1; i >= 0; i--)
                {
                    if (rowArray[i]["INDR_Index"].ToString() != this.gi_IndrIdx.ToString())
                    {
                        rowArray[i].Delete();
                    }
                }
            }
        }

        private void delete_Indoor_Garbage(int pi_INDR_Index)
        {
            // Rows.Find needs a primary key of INDR_Index then Series, in that order. A missing
            // row is ignored.
            DataRow row = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { pi_INDR_Index, Utils._Series });
            if (row != null)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// The ranges are only filled while groupBox13 and groupBox4 are both visible. Otherwise
        /// the labels keep their last text.
        /// </summary>
        private void Disp_AirFlow_StcPress_Range()
        {
            if (this.groupBox13.Visible)
            {
                if (this.groupBox4.Visible)
                {
                    // The label of the quantity chosen as the basis turns red and the other blue.
                    // Index 0 of the result is the airflow range and index 1 the static pressure
                    // range.
                    if (this.radioButton8.Checked)
                    {
                        this.lbl_range_Flow.ForeColor = Color.Red;
                        this.lbl_range_Press.ForeColor = Color.Blue;
                        string[] strArray = this.gCF_Indoor_New.Get_AirFlow_StcPress_Range_AirFlowBase(this.nmTextBox9, this.nmTextBox10, this.gs_Refg_Kind);
                        this.lbl_range_Flow.Text = strArray[0];
                        this.lbl_range_Press.Text = strArray[1];
                    }
                    else if (this.radioButton9.Checked)
                    {
                        this.lbl_range_Flow.ForeColor = Color.Blue;
                        this.lbl_range_Press.ForeColor = Color.Red;
                        string[] strArray2 = null;
                        // When basing on static pressure, manual mode (checkBox1) uses the plain
                        // range call, and otherwise the _Auto variant is used.
                        if (this.checkBox1.Checked)
                        {
                            strArray2 = this.gCF_Indoor_New.Get_AirFlow_StcPress_Range_StcPressBase(this.nmTextBox9, this.nmTextBox10, this.gs_Refg_Kind);
                        }
                        else
                        {
                            strArray2 = this.gCF_Indoor_New.Get_AirFlow_StcPress_Range_StcPressBase_Auto(this.nmTextBox9, this.nmTextBox10, this.gs_Refg_Kind);
                        }
                        this.lbl_range_Flow.Text = strArray2[0];
                        this.lbl_range_Press.Text = strArray2[1];
                    }
                    else
                    {
                        // With neither basis selected, both ranges are cleared.
                        this.lbl_range_Flow.Text = "";
                        this.lbl_range_Press.Text = "";
                    }
                }
            }
        }

        private void Control_DisplayItem()
        {
            // Mode 1 in the preferences gates every simple-setting layout change in this file.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                SimpleSetting_Class class2 = new SimpleSetting_Class {
                    GropBox_Cooling = this.groupBox10,
                    GropBox_Heating = this.groupBox8,
                    GropBox_Airflow = this.groupBox9,
                    GropBox_Room = this.groupBox13,
                    GropBox_4 = this.groupBox11,
                    GropBox_5 = this.groupBox6,
                    GropBox_6 = this.groupBox12,
                    GroupBox_Big1 = this.groupBox5,
                    GroupBox_Big2 = this.groupBox7,
                    Btn = this.button5
                };
                // Control_OutdoorDisplayItem returns the height the shown groups need. The form
                // height adds button2's height and 80 pixels, so 400 with a 23-pixel button gives
                // 503.
                int contentHeight = class2.Control_OutdoorDisplayItem(4);
                base.Height = ((contentHeight + this.button2.Height) + 50) + 30;
                this.button5.Visible = class2.Enable_displayItem(4);
                this.Cntrol_PipingItem();
                this.Cntrol_ReqCapaItem();
            }
            // This is recorded after the layout change, so it holds the visibility set by the
            // simple setting. DispCntrol_atAHUnit only shows groupBox10 again when this is true.
            this.gb_vsblgroupBox10 = this.groupBox10.Visible;
        }

        private void Cntrol_PipingItem()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                // Display item 8 governs the piping controls. These only hide them and never show
                // them again.
                bool pipingEnabled = new SimpleSetting_Class().Enable_displayItem(8);
                if (!pipingEnabled)
                {
                    this.nmTextBox11.Visible = pipingEnabled;
                    this.unitLabel11.Visible = pipingEnabled;
                    this.lbl_Psize.Visible = pipingEnabled;
                    this.nmTextBox12.Visible = pipingEnabled;
                    this.unitLabel12.Visible = pipingEnabled;
                    this.radioButton5.Visible = pipingEnabled;
                    this.radioButton6.Visible = pipingEnabled;
                    this.radioButton7.Visible = pipingEnabled;
                    this.pictureBox_high_in1.Visible = pipingEnabled;
                    this.pictureBox_same_in1.Visible = pipingEnabled;
                    this.pictureBox_low_in1.Visible = pipingEnabled;
                    this.label20.Visible = pipingEnabled;
                    this.lbl_RefrigirantMass.Visible = pipingEnabled;
                    this.label11.Visible = pipingEnabled;
                    this.nmTextBox12.Visible = pipingEnabled;
                    this.unitLabel12.Visible = pipingEnabled;
                    this.panel1.Visible = pipingEnabled;
                }
            }
        }

        private void Cntrol_ReqCapaItem()
        {
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                // Display item 2 governs the required-capacity labels. As with piping, these only
                // hide them.
                bool reqCapaEnabled = new SimpleSetting_Class().Enable_displayItem(2);
                if (!reqCapaEnabled)
                {
                    this.label21.Visible = reqCapaEnabled;
                    this.lbl_recTC.Visible = reqCapaEnabled;
                    this.lbl_recSC.Visible = reqCapaEnabled;
                    this.lbl_recHC.Visible = reqCapaEnabled;
                }
            }
        }

        private void set_HiLowHeight_Default()
        {
            // Only the exact text "0" is replaced. The default of 1 is converted when the Length
            // preference is 1, which uses m2ft.
            if (this.NumericTextBox(12).Text == "0")
            {
                double defaultHeight = 1.0;
                this.NumericTextBox(12).Text = defaultHeight.ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    this.NumericTextBox(12).Text = this.UC.m2ft(defaultHeight);
                }
            }
        }

        private void Disp_InOutdoor_ModelList()
        {
            // The list form opens in mode 3 and gets the current outdoor type, indoor type,
            // refrigerant, outdoor row and indoor table.
            Indoor_List_Form form = new Indoor_List_Form(3) {
                OutdrType = this.gs_OutdrType,
                INDR_Type = this.gi_INDR_Type.ToString(),
                Refg_Kind = this.gs_Refg_Kind,
                dtRowOutdoor = Utils._dtRowOutdoor,
                Ddbl_Indoor = this.gdt_Indoor,
                Manual = this.checkBox1.Checked
            };
            // In manual mode the current combo selections are passed so the list can start from
            // them. Otherwise the indoor model is 0 and no outdoor model is given.
            if (this.checkBox1.Checked)
            {
                form.INDR_Model = STC_GLB.Cnvrt_int(0, this.comb_IndrModel.SelectedValue.ToString());
                form.OutDR_Model = STC_GLB.Cnvrt_int(0, this.comb_OutdrModel.SelectedValue.ToString());
            }
            else
            {
                form.INDR_Model = 0;
            }
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Picking from the list always leads to manual mode. The click handler runs as if
                // the user had ticked the box, and only then are the chosen models put into the
                // combo boxes.
                if (!this.checkBox1.Checked)
                {
                    this.checkBox1.Checked = true;
                    this.ManualcheckBox_Click(this.checkBox1, null);
                }
                this.comb_IndrModel.SelectedValue = form.INDR_Model;
                this.comb_OutdrModel.SelectedValue = form.OutDR_Model;
            }
        }

        private void Disp_AHU_Graph()
        {
            new AHU_Graph_Form { Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString() }.ShowDialog();
        }

        private void Make_WiringRcInfo_Datatable_NewSN()
        {
            this.Make_WiringGrInfo_NewSN();
        }

        private DataTable Make_WiringGrInfo_NewSN()
        {
            // Clone copies the schema of table 4 but not its rows. The new table gets one group
            // row with connect order 1 and group number 0 for the current outdoor unit.
            DataTable table = Utils._dstOutdoor.Tables[4].Clone();
            table.Clear();
            string outdrIndexText = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            DataRow row = table.NewRow();
            row["Outdr_Index"] = outdrIndexText;
            row["Series"] = Utils._Series;
            row["CnectOrder"] = 1;
            row["RCGrNo"] = 0;
            table.Rows.Add(row);
            return table;
        }

        private void Make_CombPPSize()
        {
            // The arguments are series, outdoor model and "-1". In manual mode the model comes
            // from the combo's ValueMember instead of gi_OutDR_Model.
            string[] strArray = new string[] { Utils._Series, this.gi_OutDR_Model.ToString(), "-1" };
            if (this.checkBox1.Checked)
            {
                strArray[1] = ((DataRowView)this.comb_OutdrModel.SelectedItem)["ValueMember"].ToString();
            }
            // With fewer than two pipe sizes there is no choice to make, so the panel is hidden.
            if (this.DIF.Make_CombBox_PPSize(this.combPipe, strArray) < 2)
            {
                this.panel1.Visible = false;
            }
            else
            {
                this.panel1.Visible = true;
                // Even with a choice, simple mode hides the panel when display item 8 is off,
                // which matches Cntrol_PipingItem.
                if ((STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1) && !new SimpleSetting_Class().Enable_displayItem(8))
                {
                    this.panel1.Visible = false;
                }
            }
        }

        private void Diable_CombPPSize()
        {
            this.panel1.Visible = false;
        }

        /// <summary>
        /// pi_kind is passed through to DataAccess_Class.Get_PipeLength_Limit. In manual mode the
        /// limit needs a selected pipe size and returns 0 without one, which Check_HiLowLimit
        /// treats as no limit.
        /// </summary>
        private double Get_PipeLength_Limit(int pi_kind)
        {
            DataAccess_Class class2 = new DataAccess_Class();
            double pd_Length = 0.0;
            string pstr_OutdrModel = "";
            if (this.checkBox1.Checked)
            {
                // With no outdoor model selected, the lookup still runs with an empty model
                // string.
                if (this.comb_OutdrModel.SelectedIndex >= 0)
                {
                    pstr_OutdrModel = ((DataRowView)this.comb_OutdrModel.SelectedItem)["ValueMember"].ToString();
                }
                if (this.combPipe.SelectedIndex >= 0)
                {
                    int pi_PPSize = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combPipe.SelectedItem)["ValueMember"].ToString());
                    pd_Length = class2.Get_PipeLength_Limit(pi_kind, Utils._Series, pstr_OutdrModel, pi_PPSize);
                }
                return pd_Length;
            }
            // In automatic mode the model comes from the current outdoor row, and pipe size 0 is
            // passed.
            pstr_OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            return class2.Get_PipeLength_Limit(pi_kind, Utils._Series, pstr_OutdrModel, 0);
        }

        private void IndrSelectList_FormControl(bool pb_Flg)
        {
            // FormStatus records whether the selection list is meant to be open, and it is set
            // before the list is shown or hidden.
            this.gfrm_IndrSNSelct.FormStatus = pb_Flg;
            if (pb_Flg)
            {
                // The list is hidden first, then given this form as owner and fresh data for the
                // current refrigerant and outdoor type. It is shown again next to this form's
                // location.
                this.gfrm_IndrSNSelct.Hide();
                this.gfrm_IndrSNSelct.Owner = this;
                this.gfrm_IndrSNSelct.Refrigent_Kind = this.gs_Refg_Kind;
                this.gfrm_IndrSNSelct.OutdrType = this.gs_OutdrType;
                this.gfrm_IndrSNSelct.Make_Single_SelListData();
                this.gfrm_IndrSNSelct.PararentLocation = base.Location;
                this.gfrm_IndrSNSelct.Show(this);
                this.gfrm_IndrSNSelct.Focus();
            }
            else
            {
                this.gfrm_IndrSNSelct.Hide();
            }
        }

        private void DispCntrol_atAHUnit()
        {
            // Every call starts from the default state, with the lamp-button controls shown and
            // the temperature boxes enabled. Each type branch then changes it from there.
            this.Visible_Controle_LampButton(true);
            this.Enable_Control_nmTextBox(true);
            // For indoor type 0x7535 the temperatures are filled from user defaults and locked,
            // and the capacity display is hidden. Manual mode is forced on with AutoCheck false so
            // the user cannot clear it.
            if (this.gi_INDR_Type == 0x7535)
            {
                this.Enable_Control_nmTextBox(false);
                this.set_AHU_Tempreture();
                this.groupBox10.Visible = false;
                this.label21.Visible = false;
                this.lbl_recTC.Visible = false;
                this.lbl_recSC.Visible = false;
                this.lbl_recHC.Visible = false;
                this.label4.Visible = false;
                this.label22.Visible = false;
                this.label34.Visible = true;
                this.label35.Visible = true;
                this.checkBox1.Checked = true;
                this.checkBox1.AutoCheck = false;
                // The handler runs because setting Checked in code does not raise Click, so manual
                // mode is applied as if the box were clicked.
                this.ManualcheckBox_Click(this.checkBox1, null);
                this.checkBox2.Checked = false;
                this.checkBox2.Visible = true;
                this.label44.Visible = true;
                this.label45.Visible = true;
                this.button8.Visible = true;
            }
            else if (this.gi_INDR_Type == 0x7538)
            {
                // Type 0x7538 hides the whole lamp-button set and lets the user toggle manual mode
                // again.
                this.Visible_Controle_LampButton(false);
                this.checkBox1.AutoCheck = true;
                this.checkBox2.Checked = false;
                this.checkBox2.Visible = false;
                this.button8.Visible = false;
            }
            else
            {
                // For other types the capacity group only comes back if Control_DisplayItem left
                // it visible.
                if (this.gb_vsblgroupBox10)
                {
                    this.groupBox10.Visible = true;
                    this.label21.Visible = true;
                    this.lbl_recTC.Visible = true;
                    this.lbl_recSC.Visible = true;
                    this.lbl_recHC.Visible = true;
                }
                this.label4.Visible = true;
                this.label22.Visible = true;
                this.label34.Visible = false;
                this.label35.Visible = false;
                this.checkBox1.AutoCheck = true;
                this.checkBox2.Checked = false;
                this.checkBox2.Visible = false;
                this.label44.Visible = false;
                this.label45.Visible = false;
                this.button8.Visible = false;
            }
        }

        private void Enable_Control_nmTextBox(bool pb_actFlg)
        {
            this.nmTextBox4.Enabled = pb_actFlg;
            this.nmTextBox6.Enabled = pb_actFlg;
            this.nmTextBox7.Enabled = pb_actFlg;
            this.nmTextBox8.Enabled = pb_actFlg;
        }

        /// <summary>
        /// Does nothing unless the indoor type is 0x7535.
        /// </summary>
        private void set_AHU_Tempreture()
        {
            if (this.gi_INDR_Type == 0x7535)
            {
                string dblDB_Temp = "";
                string dblWB_Temp = "";
                string indrTempH = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                string indrTempC = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                // The indoor defaults switch to Fahrenheit columns when the standard-unit
                // preference at _strPref[3] is 1.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    indrTempC = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                    indrTempH = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                }
                // The dry/wet parameters are set for this series and model only while the default
                // relative humidity is computed, then reset. Later calculations do not see them.
                this.CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
                string defaultRH = this.UC.CalcDafaultRelativeHumidity_DBT("C", 0, STC_GLB.Cnvrt_Double(indrTempC));
                this.CM.reset_DryWet_Para();
                // The cooling indoor temperature and its default humidity are converted to
                // dry-bulb and wet-bulb values for boxes 4 and 5.
                this.UC.CnvertActIndrCondition(indrTempC, defaultRH, out dblDB_Temp, out dblWB_Temp);
                this.NumericTextBox(4).Text = dblDB_Temp;
                this.NumericTextBox(5).Text = dblWB_Temp;
                this.NumericTextBox(6).Text = this.UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(indrTempH));
                // Outdoor defaults use the Fahrenheit columns when the "Temperature" preference is
                // "1".
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    this.NumericTextBox(7).Text = this.UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString()));
                    this.NumericTextBox(8).Text = this.UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString()));
                }
                else
                {
                    this.NumericTextBox(7).Text = this.UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString()));
                    this.NumericTextBox(8).Text = this.UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString()));
                }
            }
        }

        /// <summary>
        /// true shows the indoor-unit controls and false hides them. groupBox14 and label42 always
        /// take the opposite state.
        /// </summary>
        private void Visible_Controle_LampButton(bool pb_actFlg)
        {
            this.button6.Visible = pb_actFlg;
            this.button7.Visible = pb_actFlg;
            // label34 is only hidden here, never shown. Its showing is left to
            // DispCntrol_atAHUnit.
            if (pb_actFlg)
            {
                this.label4.Visible = pb_actFlg;
            }
            else
            {
                this.label34.Visible = pb_actFlg;
                this.label4.Visible = pb_actFlg;
            }
            this.lbl_IndrModel.Visible = pb_actFlg;
            this.label8.Visible = pb_actFlg;
            this.nmTextBox2.Visible = pb_actFlg;
            this.unitLabel2.Visible = pb_actFlg;
            this.unitLabel13.Visible = pb_actFlg;
            this.nmTextBox5.Visible = pb_actFlg;
            this.unitLabel5.Visible = pb_actFlg;
            this.radioButton5.Visible = pb_actFlg;
            this.radioButton6.Visible = pb_actFlg;
            this.radioButton7.Visible = pb_actFlg;
            this.pictureBox_high_in1.Visible = pb_actFlg;
            this.pictureBox_same_in1.Visible = pb_actFlg;
            this.pictureBox_low_in1.Visible = pb_actFlg;
            this.label11.Visible = pb_actFlg;
            this.nmTextBox12.Visible = pb_actFlg;
            this.unitLabel12.Visible = pb_actFlg;
            this.nmTextBox11.Visible = pb_actFlg;
            this.unitLabel11.Visible = pb_actFlg;
            this.lbl_Psize.Visible = pb_actFlg;
            // groupBox8's caption switches between the indoor-temperature caption and label36's
            // text.
            if (pb_actFlg)
            {
                this.groupBox8.Text = this.gs_IndrTemp;
            }
            else
            {
                this.groupBox8.Text = this.label36.Text;
            }
            this.label24.Visible = pb_actFlg;
            this.lbl_recSC.Visible = pb_actFlg;
            this.lbl_ActSC.Visible = pb_actFlg;
            this.groupBox14.Visible = !pb_actFlg;
            this.label42.Visible = !pb_actFlg;
            this.label20.Visible = pb_actFlg;
            this.lbl_RefrigirantMass.Visible = pb_actFlg;
        }

        private void draw_InxerterChiller_Pipe()
        {
            // For type 0x7538 a prepared image is shown instead of drawing the pipe layout.
            if (this.gi_INDR_Type == 0x7538)
            {
                this.pictureBox_Pipe.Image = this._image;
            }
            else
            {
                this.draw_Pipe();
            }
        }

        private void Outdoor_LowPosition_Disp_Cntrol()
        {
            // A PTAC flag of 1 for this series and indoor type removes the low outdoor position
            // and shows the aperture-ratio panel.
            int ptacFlag = new DataAccess_Class().Get_IndrType_PTAC_Flg(Utils._Series, this.gi_INDR_Type.ToString());
            bool lowPositionShown = true;
            if (ptacFlag == 1)
            {
                lowPositionShown = false;
            }
            this.radioButton7.Visible = lowPositionShown;
            this.pictureBox_low_in1.Visible = lowPositionShown;
            // radioButton7 has just been set from lowPositionShown, so this runs when the low position is not
            // offered. The selection moves to button 5, and its click handler runs so the height
            // state follows.
            if (!lowPositionShown && !this.radioButton7.Visible)
            {
                this.RdoBtn(5).Checked = true;
                this.radioButton_hiLow_Click(this.RdoBtn(5), null);
            }
            // panel2 is visible exactly when the low position is hidden.
            this.panel2.Visible = !lowPositionShown;
            if (this.panel2.Visible)
            {
                // A non-numeric or zero aperture ratio is replaced by the box's MaxValue.
                if (!STC_GLB.Isnumeric(this.NumericTextBox(13).Text))
                {
                    this.NumericTextBox(13).Text = this.NumericTextBox(13).MaxValue.ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, this.NumericTextBox(13).Text) == 0)
                {
                    this.NumericTextBox(13).Text = this.NumericTextBox(13).MaxValue.ToString();
                }
            }
        }

        private bool Check_PTAC_Aperture_Ratio()
        {
            bool ratioValid = true;
            // The ratio is only checked while panel2 is shown, and it passes otherwise.
            if (this.panel2.Visible)
            {
                ratioValid = STC_GLB.Isnumeric(this.NumericTextBox(13).Text);
                if (!ratioValid)
                {
                    // The message is built from language entry 0x628 passed to the format-error
                    // template. Unlike Check_HiLowLimit, focus always moves to the box.
                    string[] messageArgs = new string[1];
                    string ratioMessage = STC_GLB.mgo_Dba.Get_Language(0x628);
                    messageArgs[0] = ratioMessage;
                    ratioMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, messageArgs);
                    STC_GLB.StsStrp_NG(this.stsStrip, ratioMessage);
                    this.NumericTextBox(13).set_errorProvider = ratioMessage;
                    this.NumericTextBox(13).Focus();
                    ratioValid = false;
                    return ratioValid;
                }
                string msg = "";
                // After the numeric test, the box's own InputCheck decides and supplies the
                // message.
                if (!this.NumericTextBox(13).InputCheck(out msg))
                {
                    STC_GLB.StsStrp_NG(this.stsStrip, msg);
                    this.NumericTextBox(13).set_errorProvider = msg;
                    this.NumericTextBox(13).Focus();
                    ratioValid = false;
                }
            }
            return ratioValid;
        }

        private void set_Default_Refrigent(string pw_District, string pw_Dst_Zone)
        {
            // Button 1 is the fallback whenever the zone is unknown or its refrigerant cannot be
            // matched.
            int buttonNo = 1;
            int pi_Code = STC_GLB.Cnvrt_int(0, pw_District);
            int pi_Code2 = STC_GLB.Cnvrt_int(0, pw_Dst_Zone);
            DataTable table = new DataAccessIF_Class().get_Distnation_Zone(pi_Code, pi_Code2);
            if (table.Rows.Count > 0)
            {
                string gs_OutdrRefg_Kind = table.Rows[0]["SN_Ref"].ToString();
                int foundPosition = 0;
                DataTable table2 = STC_GLB.mgo_Dba.Get_Refrigent_SN(Utils._Series);
                // foundPosition is the 1-based row of the zone's refrigerant in the series list,
                // and stays 0 if it is not found.
                for (int i = 0; i < table2.Rows.Count; i++)
                {
                    if (table2.Rows[i]["Refg_Kind"].ToString() == gs_OutdrRefg_Kind)
                    {
                        foundPosition = i + 1;
                        break;
                    }
                }
                // Only positions 1 and 2 are used, and only if that button is visible. A match at
                // row index 1 selects button 2. A match at index 2 gives position 3, which falls
                // back to button 1, as does an invisible button 2.
                if ((foundPosition > 0) && (foundPosition < 3))
                {
                    if (this.RdoBtn(foundPosition).Visible)
                    {
                        buttonNo = foundPosition;
                    }
                }
                else
                {
                    buttonNo = 1;
                }
            }
            this.RdoBtn(buttonNo).Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing, then lets Form release the
            // rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
