/*
 * Edits one outdoor unit and its connected indoor slots on a dialog. It loads values into the
 * controls, either from the shared row Utils._dtRowOutdoor and the indoor tables or from user and
 * type defaults. It writes the controls back into that row and dispatches the dialog's buttons.
 * disp_NewOutdoor fills the screen. It branches on whether the row already has an Outdr_Index, and
 * on pi_Mode/gi_Mode, where 0 means a new unit. It then hands off to set_default_value or
 * set_modifyData. SetOurdoorInfo is its reverse: it copies display text into x-prefixed columns
 * and converted values into the plain columns. Captions, unit labels and numeric-box limits are
 * set by separate loops that address controls by number.
 */
using NewVRF;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_ML
{
    public partial class ML_Outdoor_New_Form: Form
    {
        /// <summary>
        /// Runs three discontinuance checks in a fixed order. The first one that matches shows the
        /// same info message and returns, so at most one message appears. Nothing happens when none
        /// matches.
        /// </summary>
        private void treat_Outdoor_Discon()
        {
            int li_NewIndex = CM.get_Alt_OutDR_Type_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());

            // A non-zero result is treated as a replacement type. It is selected in combType and
            // also written into the row's Outdr_Type, so the row and the combo agree.
            if (li_NewIndex != 0)
            {
                combType.SelectedValue = li_NewIndex;
                
                Utils.ShowInfoMessage(517);
                Utils._dtRowOutdoor["Outdr_Type"] = li_NewIndex;
                return;
            }
            // Only a negative result counts here. Zero or positive falls through to the indoor
            // check.
            if (CM.Is_M_OutdoorModel_Sales_discon(Utils._dtRowOutdoor["Outdr_Model"].ToString()) < 0)
            {///모델값이 discon
                ///콤보 Discon값 선택.
                combType_SelectedIndexChanged(combType, null);
                
                Utils.ShowInfoMessage(517);
                return;
            }
            // The type handler is called directly with a null EventArgs, so that handler must not
            // read e.
            if (isAvarableIndoor_Discon() == true)
            {///콤보 Discon값 선택.
                combType_SelectedIndexChanged(combType, null);
                
                Utils.ShowInfoMessage(517);
                return;
            }
        }

        bool isAvarableIndoor_Discon()
        {
            // Returns true at the first indoor row whose check result is negative and stops
            // scanning. An empty gdt_Indoor gives false.
            bool lb_Chk = false;
            foreach (DataRow dr in gdt_Indoor.Rows)
            {
                if (CM.Is_Sales_discontinuance(Utils._Series, dr["INDR_Type"].ToString(), dr["INDR_Model"].ToString()) < 0)
                {
                    lb_Chk = true;
                    break;
                }
            }
            return lb_Chk;
        }

        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // Int32.Parse throws on a non-numeric index before any table is touched. That also
            // guarantees the filter strings below are plain numbers.
            int li_OutdrIndex = Int32.Parse(ps_OtdrIdx);
            // Find with two values requires gdt's primary key to be (index, series) in that order.
            // If no row matches, the shared row keeps its old values, but the indoor rows below
            // are still copied.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { li_OutdrIndex, Utils._Series });

            if (dr != null)
            {
                // Assigning ItemArray copies the values into the existing shared row instead of
                // replacing the row object, so other holders of Utils._dtRowOutdoor see the
                // change.
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
            }

            // For "3" the filter is "Outdr_Index = 3", sorted by CnectOrder. Each match is
            // appended to both gdt_Indoor and gdt_IndoorClone, on top of whatever those tables
            // already hold.
            DataRow[] drs = gdt_IndoorCopy.Select("Outdr_Index = " + ps_OtdrIdx, "CnectOrder");
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow newdr = gdt_Indoor.NewRow();
                newdr.ItemArray = drs[i].ItemArray;
                gdt_Indoor.Rows.Add(newdr);

                DataRow cpdr = gdt_IndoorClone.NewRow();
                cpdr.ItemArray = drs[i].ItemArray;
                gdt_IndoorClone.Rows.Add(cpdr);
            }

            // Rows for the same outdoor index are appended to gdt_IndoorPP without a sort order.
            DataRow[] handdrs = gdt_IndoorPPCopy.Select("Outdr_Index = " + ps_OtdrIdx);
            for (int i = 0; i < handdrs.Length; i++)
            {
                DataRow handdr = gdt_IndoorPP.NewRow();
                handdr.ItemArray = handdrs[i].ItemArray;
                gdt_IndoorPP.Rows.Add(handdr);
            }
        }

        /// <summary>
        /// 아웃도어 실용량 표시
        /// </summary>
        private void DispActualOutdoorData()
        {
            // The x-prefixed columns are shown as stored, with no unit conversion here.
            lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
            lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
        }

        /// <summary>
        /// new 일때 초기화 modify 일때 현재 아웃도어 정보 화면 표시.
        /// </summary>
        private void disp_NewOutdoor(int pi_Mode)
        {
            // New mode takes the next index after the current maximum. For example, a maximum of 4
            // gives index 5 and a name of the OutdoorName preference followed by "5". The index is
            // not written to Outdr_Index here, only to DispOrder.
            if (pi_Mode == 0)
            {
                gi_OutdrIdx = Utils.get_MaxOutdrIndex() + 1;
                txt_Name.Text = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + gi_OutdrIdx.ToString();
                txt_Address.Text = "";
                Utils._dtRowOutdoor["PrtectFlag"] = "0";
                Utils._dtRowOutdoor["DispOrder"] = gi_OutdrIdx;
                disp_new_IndoorName();
            }
            else
            {
                // Modify mode reads the index, name and comment back from the shared row.
                gi_OutdrIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                txt_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                txt_Address.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            }
            // This test is separate from pi_Mode. A row without a stored Outdr_Index is filled
            // from the user defaults. Otherwise the row's own temperatures are shown, even in new
            // mode.
            if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value)
            {
                // A Temperature preference of "1" selects the Outdr_Temp_CF/HF columns, otherwise
                // Outdr_Temp_C/H. The text is shown without passing through CnvertActTemperature.
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString();
                    nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString();
                }
                else
                {
                    nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString();
                    nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString();
                }

                #region INDR DEFAULT TEMP
                string ls_TDif = "";
                string ls_RHumidity = "";

                string ls_IndrTempH = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                string ls_IndrTempC = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();

                // The indoor columns are chosen by a different setting, the _dtStdUnit column
                // named by _strPref[3], not by the Temperature preference above.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    ls_IndrTempC = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                    ls_IndrTempH = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                }

                // The humidity calculation and the conversion into boxes 3 and 4 run between
                // set_DryWet_Para and reset_DryWet_Para for this series and model. Any similar
                // call added here belongs inside that pair.
                CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
                string ls_CalcHumidity = uc.CalcDafaultRelativeHumidity_DBT("C", 0, STC_GLB.Cnvrt_Double(ls_IndrTempC));
                uc.CnvertActIndrCondition(ls_IndrTempC, ls_CalcHumidity, out ls_TDif, out ls_RHumidity);
                CM.reset_DryWet_Para();

                // Boxes 3 and 4 receive the two outputs of CnvertActIndrCondition. Box 5 receives
                // the heating indoor temperature, passed through CnvertActTemperature.
                NumericTextBox(3).Text = ls_TDif;
                NumericTextBox(4).Text = ls_RHumidity;
                NumericTextBox(5).Text = uc.CnvertActTemperature(STC_GLB.Cnvrt_Double(ls_IndrTempH));
                #endregion
                // Defaults are applied before the labels are blanked. In modify mode without a
                // stored index, the PS and capacity labels keep whatever they showed.
                set_default_value();
                if (pi_Mode == 0)
                {
                    lbl_PS.Text = "---";
                    lbl_ACapa_C.Text = "---";
                    lbl_ACapa_H.Text = "---";
                }
            }
            else
            {
                // Model and type indices become 0 when the stored text does not convert. A model
                // of 0 later blanks the PS label.
                int li_ModelIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                int li_TypeIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());

                // Stored temperatures are converted for display here, unlike the default branch,
                // which shows the default text as is.
                nmTextBox1.Text = uc.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()));
                nmTextBox2.Text = uc.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_H"].ToString()));

                #region INDR PERFORMANCE TERMINAL TEMPERATURE
                string ls_Tdif = "";
                string ls_Humid = "";

                CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");

                string ls_CalcHumidity = uc.CalcDafaultRelativeHumidity_DBT("C", 0, STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["IndrTemp_C"].ToString()));
                uc.CnvertActIndrCondition(Utils._dtRowOutdoor["IndrTemp_C"].ToString(), ls_CalcHumidity, out ls_Tdif, out ls_Humid);

                CM.reset_DryWet_Para();

                NumericTextBox(3).Text = ls_Tdif;
                NumericTextBox(4).Text = ls_Humid;
                NumericTextBox(5).Text = uc.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["IndrTemp_H"].ToString()));
                #endregion

                // Only lbl_PS is filled from the spec, and Rows[0] needs the spec lookup to return
                // a row for the model. The two capacity labels are left untouched in the else
                // case.
                if (li_ModelIdx == 0 ||  pi_Mode == 0)
                {
                    lbl_PS.Text = "---";
                    lbl_ACapa_C.Text = "---";
                    lbl_ACapa_H.Text = "---";
                }
                else
                {
                    DataTable dtOutr = STC_GLB.mgo_Dba.Get_OutdoorSpec(li_ModelIdx);
                    lbl_PS.Text = dtOutr.Rows[0]["PS"].ToString();
                }

                // New mode applies type defaults to the indoor slots. Modify mode restores the
                // combos and existing indoors from the row instead.
                if (pi_Mode == 0)
                {
                    set_default_value();
                }
                else
                {
                    set_modifyData();
                }
            }
            // Runs on every path, after all other fields are shown.
            Disp_Refrigerant();
        }

        private void set_modifyData()
        {
            // Type is set before model. Values come from the row through Cnvrt_int with a 0
            // default.
            combType.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
            combModel.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
            disp_ExistingIndoor();

            // Only when gi_SmMLFlag is 6 is the MCA combo restored. Its handler is then called
            // directly, so it runs even when the value equals the current selection and no change
            // event would fire.
            if (gi_SmMLFlag == 6)
            {
                combMCA.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString());
                combMCA_SelectedIndexChanged(combMCA, EventArgs.Empty);
            }
        }

        private void set_default_value()
        {
            string ls_Temp = "";
            string ls_TempDif = "";
            int li_HoS = 1;
            string ls_OtBPLength = "";

            // Nothing is done when no type is selected. When a type is selected but has no default
            // row, the outputs stay "" and 0, so every slot takes the middle radio with a disabled
            // "0" difference.
            if (get_IndrDefaultByOutrType(out ls_Temp, out ls_TempDif, out li_HoS, out ls_OtBPLength) == true)
            {
                for (int i = 0; i < gi_MxIndooNos; i++)
                {
                    int li_Index = 0;
                    // Slots from index 5 on shift their box numbers by one to step over box 16,
                    // the outdoor branch-pipe length. For example, i=4 uses boxes 14 and 15, while
                    // i=5 uses 6+10+1=17 and 18.
                    if (i > 4)
                    {
                        li_Index = 1;
                    }

                    // A new form overwrites every slot. Otherwise only slots whose length box is
                    // blank are filled, so values already entered survive.
                    if (gi_Mode == 0)
                    {
                        NumericTextBox(6 + 2 * i + li_Index).Text = ls_Temp;
                        NumericTextBox(7 + 2 * i + li_Index).Text = ls_TempDif;
                        NumericTextBox(7 + 2 * i + li_Index).Enabled = true;
                        
                        // Each slot owns three radios, 1+3i to 3+3i. A code of 1 checks the first
                        // and 3 the third. Any other code, including 2 and 0, checks the middle
                        // one and forces the difference box to "0" and disabled.
                        if (li_HoS == 1)
                            RadioButton(1 + 3 * i).Checked = true;                        
                        else if (li_HoS == 3)
                            RadioButton(3 + 3 * i).Checked = true;
                        else
                        {
                            RadioButton(2 + 3 * i).Checked = true;
                            NumericTextBox(7 + 2 * i + li_Index).Text = "0";
                            NumericTextBox(7 + 2 * i + li_Index).Enabled = false;
                        }

                        // This block does not depend on i, yet it runs once per slot. With flag 2
                        // or 3, box 16 is filled only if it is empty. The outdoor pipe inputs are
                        // shown only from 4 connections up.
                        if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                        {
                            if (NumericTextBox(16).Text == "")
                            {
                                NumericTextBox(16).Text = ls_OtBPLength;
                            }
                            NumericTextBox(16).Visible = true;
                            lbl_OutdrPP.Visible = true;
                            lbl_OutdrName.Visible = true;
                            UnitLabel(8).Visible = true;
                            button10.Visible = true;
                            Grbox(18).Visible = true;
                            CombPipe_Visible();

                            if (gi_connectNos < 4)
                                OutdoorPP_Visible(false, "");
                            else
                                OutdoorPP_Visible(true, ls_OtBPLength);
                        }
                        else
                        {
                            // For other flags, box 16 is cleared and hidden together with its
                            // label, button10 and group box 18.
                            NumericTextBox(16).Text = "";
                            NumericTextBox(16).Visible = false;
                            lbl_OutdrPP.Visible = false;
                            lbl_OutdrName.Visible = false;
                            UnitLabel(8).Visible = false;
                            button10.Visible = false;
                            Grbox(18).Visible = false;
                            OutdoorPP_Visible(false, "");
                        }
                    }
                    else
                    {
                        // Blankness is judged on the trimmed length box only. A slot whose length
                        // is filled keeps its difference and radio even if they are empty.
                        if (NumericTextBox(6 + 2 * i + li_Index).Text.Trim() == "")
                        {
                            NumericTextBox(6 + 2 * i + li_Index).Text = ls_Temp;
                            NumericTextBox(7 + 2 * i + li_Index).Text = ls_TempDif;
                            NumericTextBox(7 + 2 * i + li_Index).Enabled = true;

                            if (li_HoS == 1)
                                RadioButton(1 + 3 * i).Checked = true;
                            else  if (li_HoS == 3)
                                RadioButton(3 + 3 * i).Checked = true;
                            else
                            {
                                RadioButton(2 + 3 * i).Checked = true;
                                NumericTextBox(7 + 2 * i + li_Index).Text = "0";
                                NumericTextBox(7 + 2 * i + li_Index).Enabled = false;
                            }
                        }

                        if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                        {
                            if (NumericTextBox(16).Text == "")
                            {
                                NumericTextBox(16).Text = ls_OtBPLength;
                            }
                            NumericTextBox(16).Visible = true;
                            lbl_OutdrPP.Visible = true;
                            lbl_OutdrName.Visible = true;
                            UnitLabel(8).Visible = true;
                            button10.Visible = true;
                            Grbox(18).Visible = true;
                            CombPipe_Visible();

                            if (gi_connectNos < 4)
                                OutdoorPP_Visible(false, "");
                            else
                                OutdoorPP_Visible(true, ls_OtBPLength);
                        }
                        else
                        {
                            NumericTextBox(16).Text = "";
                            NumericTextBox(16).Visible = false;
                            lbl_OutdrPP.Visible = false;
                            lbl_OutdrName.Visible = false;
                            UnitLabel(8).Visible = false;
                            button10.Visible = false;
                            Grbox(18).Visible = false;
                            OutdoorPP_Visible(false, "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whenever a type is selected, even if the default lookup finds no rows. The
        /// value member of the selected item must convert to an int, otherwise 0 is used.
        /// </summary>
        bool get_IndrDefaultByOutrType(out string ps_lngth, out string ps_diff, out int pi_HSL, out string ps_OtBPLength)
        {
            ps_lngth = "";
            ps_diff = "";
            pi_HSL = 0;
            ps_OtBPLength = "";
            bool _bIsSelect = false;

            if (combType.SelectedItem != null)
            {
                _bIsSelect = true;
                int li_type = STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());

                DataTable dt = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, li_type);
                if (dt.Rows.Count > 0)
                {
                    // Lengths are rounded with round_Baselength first, then converted for display.
                    ps_lngth = uc.CnvertActLemgth(uc.round_Baselength(STC_GLB.Cnvrt_Double(dt.Rows[0]["ActPLength"].ToString())),false);
                    pi_HSL = 1;

                    // The sign test runs on the rounded value, so a difference that rounds to 0
                    // counts as level. For example, -5 gives code 3 and shows 5 converted, while 0
                    // gives code 2 and "0".
                    double ldbl_HeightDiff = uc.round_Baselength(STC_GLB.Cnvrt_Double(dt.Rows[0]["HeightDiff"].ToString()));
                    
                    ps_diff = uc.CnvertActLemgth(ldbl_HeightDiff, false);
                    if (ldbl_HeightDiff == 0)
                    {
                        ps_diff = "0";
                        pi_HSL = 2;
                    }
                    else if (ldbl_HeightDiff < 0)
                    {
                        pi_HSL = 3;
                        ps_diff = uc.CnvertActLemgth(-ldbl_HeightDiff, false);
                    }

                    ps_OtBPLength = uc.CnvertActLemgth(uc.round_Baselength(STC_GLB.Cnvrt_Double(dt.Rows[0]["OtBPLength"].ToString())), false);
                }
            }
            return _bIsSelect;
        }
        private void disp_new_IndoorName()
        {
            // Names every slot 1 to gi_MxIndooNos as the IndoorName preference plus the slot
            // number. Existing names are overwritten.
            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                textBox_Name(i + 1).Text = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() + (i + 1).ToString();
            }
        }

        private void SetOurdoorInfo()
        {
            // Writes the control state back into the shared row. Outdr_Status and MA_Flag are
            // reset to 0 on every call.
            Utils._dtRowOutdoor["Outdr_Index"] = gi_OutdrIdx;
            Utils._dtRowOutdoor["Series"] = Utils._Series;

            Utils._dtRowOutdoor["Outdr_UName"] = txt_Name.Text;
            Utils._dtRowOutdoor["Outdr_Comment"] = txt_Address.Text;
            Utils._dtRowOutdoor["Refrigerant"] = lbl_Refrigerant.Text;

            // With no selection, type and model are stored as "0".
            string ls_OutdrType = "0";
            if (combType.SelectedItem != null)
                ls_OutdrType = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();

            Utils._dtRowOutdoor["Outdr_Type"] = ls_OutdrType;
            Utils._dtRowOutdoor["Outdr_Status"] = 0;
            Utils._dtRowOutdoor["MA_Flag"] = 0;

            string ls_OutdoorType = "0";
            if (combModel.SelectedItem != null)
                ls_OutdoorType = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            Utils._dtRowOutdoor["Outdr_Model"] = ls_OutdoorType;

            // The x-prefixed columns keep the text as typed. The plain columns hold the value
            // converted through CnvertStdTemperature.
            Utils._dtRowOutdoor["xTemp_C"] = nmTextBox1.Text;
            Utils._dtRowOutdoor["Temp_C"] = uc.CnvertStdTemperature(nmTextBox1.Text);

            Utils._dtRowOutdoor["xTemp_H"] = nmTextBox2.Text;
            Utils._dtRowOutdoor["Temp_H"] = uc.CnvertStdTemperature(nmTextBox2.Text);

            double ldbl_Indr_C_dbt = 0, ldbl_TDifhgt = 0;
            // Boxes 3 and 4 are turned back into the indoor cooling dry-bulb temperature and the
            // relative humidity, which the outdoor row has no column for (HeightDiff, the height
            // difference the outdoor screen shows, is not it).
            uc.CnvertStdIndrCondition(NumericTextBox(3).Text, NumericTextBox(4).Text, out ldbl_Indr_C_dbt, out ldbl_TDifhgt);

            // Only the dry-bulb output is stored. ldbl_TDifhgt is not written to the row.
            Utils._dtRowOutdoor["IndrTemp_C"] = ldbl_Indr_C_dbt;

            Utils._dtRowOutdoor["IndrTemp_H"] = uc.CnvertStdTemperature(NumericTextBox(5).Text);

            Utils._dtRowOutdoor["xIndrTemp_C"] = NumericTextBox(3).Text;
            Utils._dtRowOutdoor["xIndrTemp_H"] = NumericTextBox(5).Text;

            // xModelName is only updated when a model is selected, so otherwise it keeps its
            // previous value.
            if (combModel.SelectedItem != null)
                Utils._dtRowOutdoor["xModelName"] = ((DataRowView)combModel.SelectedItem)["DisplayMember"].ToString();

            // PercialFlg comes from combMCA only when it has items, is visible and the flag is 6.
            // Every other case stores 0.
            if (0 < combMCA.Items.Count && combMCA.Visible == true && gi_SmMLFlag == 6)
            {
                Utils._dtRowOutdoor["PercialFlg"] = ((DataRowView)combMCA.SelectedItem)["ValueMember"].ToString();
            }
            else
            {
                Utils._dtRowOutdoor["PercialFlg"] = 0;
            }
        }

        private void init_Controles()
        {
            // The window icon depends on gi_Mode, 0 meaning add. Both buttons are resized to their
            // image sizes, so their layout follows the bitmaps.
            if (gi_Mode == 0)
                this.Icon = global::VRF_ML.Resources.ResourceGifML.outdoor_add_Icon;
            else
                this.Icon = global::VRF_ML.Resources.ResourceGifML.outdoor_update_Icon;

            this.ShowIcon = true;

            button1.Image = global::VRF_ML.Resources.ResourceGifML.btn_cancel;
            button1.Size = global::VRF_ML.Resources.ResourceGifML.btn_cancel.Size;

            button2.Image = global::VRF_ML.Resources.ResourceGifML.btn_add;
            button2.Size = global::VRF_ML.Resources.ResourceGifML.btn_add.Size;
        }

        protected void disp_Controls_Caption()
        {
            // Each control's kind is its type name's enm_Control value plus 1. Enum.Parse throws
            // if a control's type name has no member in enm_Control.
            foreach (Control sub in Utils.GetAllControls(this))
            {
                int nKind = (int)Enum.Parse(typeof(enm_Control), sub.GetType().Name) + 1;
                // Only kinds below 50 other than 2, whose name number is below 100, get a language
                // text. Other controls keep their designer captions.
                if (nKind < 50 && nKind != 2)
                {
                    int ni = STC_GLB.Cnvrt_int(0, Utils.getNumeric(sub.Name));
                    if (ni < 100)
                    {
                        sub.Text = STC_GLB.mgo_Dba.Get_Language(32, nKind, 2, ni);
                    }
                }
            }

            // The title text index is gi_Mode + 2, so new and modify mode get different titles.
            this.Text = STC_GLB.mgo_Dba.Get_Language(2, 0, gi_Mode + 2, 1);

            // Copies the eight captions of the first slot, labels 13 to 20, to each further slot
            // at an offset of 8 per slot. From the fifth copy on, the base moves from 13 to 26.
            // For example, i=0 fills 21-28, i=3 fills 45-52, and i=4 fills 66-73 instead of 53-60.
            for (int i = 0; i < gi_MxIndooNos - 1; i++)
            {
                int ni_0 = 8, ni_1 = (i + 1) * ni_0;
                for (int j = 0; j < ni_0; j++)
                {
                    if (i > 3)
                        LalObj(26 + j + ni_1).Text = LalObj(13 + j).Text;
                    else
                        LalObj(13 + j + ni_1).Text = LalObj(13 + j).Text;
                }

                // Check boxes 2 to gi_MxIndooNos take the caption of check box 1.
                chkBox(i + 2).Text = chkBox(1).Text;
            }
        }
        private void UnitLabel()
        {
            enm_Preference lenmPreference = enm_Preference.enm_Temperature;
            int li_MessageIndex = 0;
            int li_Idx = 37;
            // Sets preference and message sub-index on unit labels 1 to 37, then sets reflesh to 1
            // on each one found. Missing labels are skipped.
            for (int i = 1; i <= li_Idx; i++)
            {
                // Numbers with no case, namely 18, 19, 23, 24, 28 and 29, keep the values from the
                // previous pass. For example, 18 reuses 17's Temperature and 0.
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 5:
                        lenmPreference = enm_Preference.enm_Temperature;
                        li_MessageIndex = 0;
                        break;
                    case 4:
                        lenmPreference = enm_Preference.enm_IndoorCondition;
                        li_MessageIndex = 2;
                        break;
                    case 8:
                    case 9:
                    case 13:
                    case 14:
                        lenmPreference = enm_Preference.enm_Length;
                        li_MessageIndex = 0;
                        break;
                    case 6:
                    case 7:
                    case 10:
                    case 11:
                    case 12:
                    case 15:
                    case 16:
                    case 17:
                    case 20:
                    case 21:
                    case 22:
                    case 25:
                    case 26:
                    case 27:
                    case 30:
                    case 31:
                    case 32:
                    case 35:
                    case 36:
                    case 37:
                        lenmPreference = enm_Preference.enm_Temperature;
                        li_MessageIndex = 0;
                        break;
                    case 33:
                    case 34:
                        lenmPreference = enm_Preference.enm_Capacity;
                        li_MessageIndex = 1;
                        break;
                }
                NewVRF.CustomTool.UnitLabel lblUnit = UnitLabel(i);
                if (lblUnit != null)
                {
                    lblUnit.Preference = lenmPreference;
                    lblUnit.messageSubIndex = li_MessageIndex;
                    lblUnit.reflesh = 1;
                }
            }
        }

        private void UnitLabel_Lngth()
        {
            enm_Preference lenmPreference = enm_Preference.enm_Length;
            int li_MessageIndex = 0;
            // The bound is inclusive, so gi_MxIndooNos + 1 labels are visited. For example, 6
            // visits 101 to 107. Both length and height labels get the length preference with
            // sub-index 0.
            for (int i = 101; i <= (101 + gi_MxIndooNos); i++)
            {
                lenmPreference = enm_Preference.enm_Length;
                li_MessageIndex = 0;
                NewVRF.CustomTool.UnitLabel lblLength = UnitLabel_lng(i);
                if (lblLength != null)
                {
                    lblLength.Preference = lenmPreference;
                    lblLength.messageSubIndex = li_MessageIndex;
                    lblLength.reflesh = 1;
                }
                NewVRF.CustomTool.UnitLabel lblHeight = UnitLabel_Hi(i);
                if (lblHeight != null)
                {
                    lblHeight.Preference = lenmPreference;
                    lblHeight.messageSubIndex = li_MessageIndex;
                    lblHeight.reflesh = 1;
                }
            }
        }
        private void NumericTextBoxFormat()
        {
            // One NmTxtDigit is reused for all boxes. A box number with no case, such as 19 or 20,
            // takes the limits left by the previous Do_DigitFormat call.
            NmTxtDigit lclsNmTxtD = new NmTxtDigit(32, 2);
            int lenmCounts = Utils.GetControlsNos(this, nmTextBox1);
            for (int i = 1; i <= lenmCounts; i++)
            {
                switch (i)
                {
                    case 1:
                    case 2:
                    case 5:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
                        break;
                    case 3:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, i);
                        break;
                    case 4:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, i);
                        break;
                    // Slot length boxes, even 6-14 plus 17, and difference boxes, odd 7-15 plus
                    // 18, use format codes 101 and 102. This follows the skip over box 16 made in
                    // set_default_value.
                    case 6:
                    case 8:
                    case 10:
                    case 12:
                    case 14:
                    case 17:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Length, 0, 101);
                        break;
                    case 7:
                    case 9:
                    case 11:
                    case 13:
                    case 15:
                    case 18:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Length, 0, 102);
                        break;
                    case 16:
                    case 30:
                    case 31:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Length, 14, 103);
                        break;
                }

                // With a Length preference of 1, boxes 6 to 16 accept any double in range.
                // Otherwise a box with 0 decimals takes whole numbers only, and one with decimals
                // also allows a minus sign.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1 && (i >= 6 && i <= 16))
                {
                    NumericTextBox(i).CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.RangeDouble;
                    NumericTextBox(i).MaxLength = lclsNmTxtD.MaxLength;
                    NumericTextBox(i).DecimalPlace = lclsNmTxtD.decimalDigit;
                    NumericTextBox(i).MaxValue = lclsNmTxtD.maxVal;
                    NumericTextBox(i).MinValue = lclsNmTxtD.minVal;
                    NumericTextBox(i).UsedLimit = true;
                }
                else
                {
                    NumericTextBox(i).MaxLength = lclsNmTxtD.MaxLength;
                    NumericTextBox(i).DecimalPlace = lclsNmTxtD.decimalDigit;
                    NumericTextBox(i).MaxValue = lclsNmTxtD.maxVal;
                    NumericTextBox(i).MinValue = lclsNmTxtD.minVal;
                    NumericTextBox(i).UsedLimit = true;
                    if (lclsNmTxtD.decimalDigit == 0)
                        NumericTextBox(i).CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.WholeNumber;
                    else
                    {
                        NumericTextBox(i).CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.IntegerPluse;
                        NumericTextBox(i).AllowMinus = true;
                    }
                }
                // Checks run when focus leaves the box, not on each keystroke.
                NumericTextBox(i).CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.ByLeave;
            }
        }

        /// <summary>
        /// Dispatches on the sender's Name, so a renamed button falls through and does nothing.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (btn.Name == "button1")
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (btn.Name == "button2")
            {
                // Nothing is saved and the dialog stays open when the input check fails.
                if (checkInputData() == false)
                    return;

                Save_MLData();
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (btn.Name == "button3")// simulation
            {
                // The order of tests decides the simulation. For example, kind 1 with flag 2 goes
                // to System_Simuration because the flag test comes first, while 5 connections with
                // flag 2 go to System_Simuration_56Room.
                if (gi_Outdoor_KindCapa == 2)
                {
                    System_Simuration_56Room(gi_Outdoor_KindCapa);
                    return;
                }

                if (gi_connectNos > 4)
                {
                    System_Simuration_56Room(gi_Outdoor_KindCapa);
                    return;
                }

                if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                {
                    System_Simuration();
                    return;
                }

                if (gi_Outdoor_KindCapa == 1)
                {
                    System_Simuration_56Room(gi_Outdoor_KindCapa);
                    return;
                }

                System_Simuration();
            }
            else if (btn.Name == "button4" || btn.Name == "button5" || btn.Name == "button6" || btn.Name == "button7" || btn.Name == "button8" || btn.Name == "button9")
            {
                // Buttons 4 to 9 map to room indices 0 to 5, so gdt_RoomIndoors needs at least six
                // entries.
                int li_ButtonIndex = 0;
                if (btn.Name == "button5")
                    li_ButtonIndex = 1;
                else if (btn.Name == "button6")
                    li_ButtonIndex = 2;
                else if (btn.Name == "button7")
                    li_ButtonIndex = 3;
                else if (btn.Name == "button8")
                    li_ButtonIndex = 4;
                else if (btn.Name == "button9")
                    li_ButtonIndex = 5;

                int i_return = 0;
                int li_RoomGubun = whatisMode(li_ButtonIndex, out i_return);
                Room_Setting_Form frm = new Room_Setting_Form();

                frm.Series = Utils._Series;
                frm.tempChkBx = false;
                // A mode of 0 opens the room form at index 0 and is the only case whose OK result
                // is stored back. Otherwise the room form starts at the index returned by
                // whatisMode, and its result is not kept.
                if (li_RoomGubun == 0)
                    frm.IndoorIndex = 0;
                else
                    frm.IndoorIndex = i_return;

                frm.RoomIndoor = gdt_RoomIndoors[li_ButtonIndex];
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (li_RoomGubun == 0)
                        gdt_RoomIndoors[li_ButtonIndex] = frm.RoomIndoor;
                }
            }
            else if (btn.Name == "button10") // Pipeing length...
            {
                // The pipe form is built for the current connection count and filled from this
                // form. Its values come back only on OK.
                ML_SimlPipeLength_Form frm = new ML_SimlPipeLength_Form(gi_connectNos);

                Set_ML_SimlPipeLength(frm);

                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Set_ML_SimlPipeLength_Value(frm);
                }
            }
        }

        private void Set_ML_SimlPipeLength_Value(ML_SimlPipeLength_Form p_frm)
        {
            // Copies the pipe form's lengths into boxes 6 to 20 and checks the radio numbered by
            // Height_Status. Box 7 is set after that radio, so it ends with the form's value.
            nmTextBox6.Text = p_frm.NmTextBox6_Text;
            nmTextBox8.Text = p_frm.NmTextBox8_Text;
            nmTextBox10.Text = p_frm.NmTextBox10_Text;
            nmTextBox12.Text = p_frm.NmTextBox12_Text;
            nmTextBox16.Text = p_frm.NmTextBox16_Text;
            nmTextBox19.Text = p_frm.NmTextBox19_Text;
            nmTextBox20.Text = p_frm.NmTextBox20_Text;
            RadioButton(p_frm.Height_Status).Checked = true;
            nmTextBox7.Text = p_frm.NmTextBox7_Text;
            // The height copy and the total pipe length run only after every value above is in
            // place.
            Copy_SimulHeight();
            disp_totalPipelength();
        }
    }
}
