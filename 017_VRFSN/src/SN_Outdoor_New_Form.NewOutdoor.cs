/*
 * Fills and maintains the outdoor/indoor pairing form from the shared rows Utils._dtRowOutdoor and
 * Utils._dtRowIndoor, and writes back or rolls back those rows. disp_NewOutdoor_SN sets names and
 * indices first. If the outdoor index or indoor model is still DBNull, it seeds the form from the
 * preference and user-default tables. Otherwise it restores radio buttons, combos and text boxes
 * from the stored rows. The combo builders read gs_Refg_Kind, gs_OutdrType, gi_INDR_Type and
 * gi_INDR_Model, so those fields must be set before the builders run. save_SNIndrOutDr_Data sets
 * gb_save, and Cancel_Option only undoes changes while gb_save is still false.
 */
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VRF_SN
{
    public partial class SN_Outdoor_New_Form : Form
    {
        /// <summary>
        /// pi_Mode 0 creates fresh indices and names; any other value reads them from the shared
        /// rows. The later seed-or-restore choice does not depend on pi_Mode, only on whether
        /// Outdr_Index or INDR_Model is DBNull.
        /// </summary>
        private void disp_NewOutdoor_SN(int pi_Mode)
        {
            if (pi_Mode == 0)
            {
                // The new index is one past the current maximum, and the name is the preference
                // prefix plus that index. For example, a maximum of 4 gives index 5 and the name
                // OutdoorName + "5".
                gi_OutdrIdx = Utils.get_MaxOutdrIndex() + 1;
                txt_Name.Text = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + gi_OutdrIdx.ToString();
                txt_Comment.Text = "";
                gi_IndrIdx = Utils.get_MaxIndrIndex() + 1;
                txt_Name_Indr.Text = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() + gi_IndrIdx.ToString();
                txt_Comment_Indr.Text = "";
   
           
                // A new record starts unprotected, and its display order equals its new outdoor
                // index.
                Utils._dtRowOutdoor["PrtectFlag"]= "0";
                Utils._dtRowOutdoor["DispOrder"] = gi_OutdrIdx;

                // With MA_Flag "1" the models already in the rows are kept in the fields.
                // Otherwise both rows and both fields are reset to model 0.
                if (Utils._dtRowOutdoor["MA_Flag"].ToString() == "1")
                {
                    gi_OutDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                    gi_INDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                }
                else
                {
                    Utils._dtRowOutdoor["Outdr_Model"] = 0;
                    Utils._dtRowIndoor["INDR_Model"] = 0;
                    gi_OutDR_Model = 0;
                    gi_INDR_Model = 0;
                }
               gi_IndrIdx = Utils.get_MaxIndrIndex() + 1;
            }
            else
            {
                // Edit path: indices, user names and comments come straight from the stored rows.
                gi_OutdrIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                txt_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                txt_Comment.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                txt_Name_Indr.Text = Utils._dtRowIndoor["INDR_UName"].ToString();
                txt_Comment_Indr.Text = Utils._dtRowIndoor["INDR_Comment"].ToString();

                gi_IndrIdx = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Index"].ToString());

                gi_OutDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                gi_INDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
            }
            // Seed branch: the record has no outdoor index or indoor model yet. Both rows receive
            // their indices and the current series before any defaults are derived.
            if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value || Utils._dtRowIndoor["INDR_Model"] == DBNull.Value)
            {
                Utils._dtRowOutdoor["Outdr_Index"] = gi_OutdrIdx;
                Utils._dtRowOutdoor["Series"] = Utils._Series;

                Utils._dtRowIndoor["INDR_Index"] = gi_IndrIdx;
                // Name_Index is given the same value as the indoor index.
                Utils._dtRowIndoor["Name_Index"] = gi_IndrIdx;
                Utils._dtRowIndoor["Series"] = Utils._Series;

                // The default refrigerant is picked from the preference District and Dst_Zone.
                set_Default_Refrigent(Utils._dtPrefernce.Rows[0]["District"].ToString(), Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());

                // When neither RdoBtn(4) nor RdoBtn(10) is visible, RdoBtn(3) is used. Its click
                // handler is called directly so the dependent state is applied without a user
                // click.
                if(!RdoBtn(4).Visible && !RdoBtn(10).Visible)
                {
                    RdoBtn(3).Checked = true;
                    radioButton_Click( RdoBtn(3), null);
                }
                else
                {
                    DataAccessIF_Class dacf = new DataAccessIF_Class();
                    int ti_Rdo = 3;
                    // Looks up the outdoor type with display order one for the series. A result of
                    // 0 or less keeps the fallback button 3.
                    int ti_pdf = dacf.Get_OutDR_Type_Dispoder_One(Utils._Series);
                    if (ti_pdf > 0)
                    {
                        // Maps the gs_OutdrTypes position i to a button number: i+3, except
                        // position 2, which maps to 10. For example, i=0 gives 3, i=1 gives 4 and
                        // i=2 gives 10. With no match, ti_Rdo stays 3.
                        for (int i = 0; i < gs_OutdrTypes.Length; i++)
                        {
                            if (STC_GLB.Cnvrt_int(0, gs_OutdrTypes[i]) == ti_pdf)
                            {
                                ti_Rdo = i + 3;
                                if(i==2)
                                {
                                    ti_Rdo = 10;
                                }
                                break;
                            }
                        }
                    }
                    // Only buttons 3, 4 and 10 are accepted. A match at position 3 or later
                    // (button 6 and up) changes no selection.
                    if((ti_Rdo > 2 && ti_Rdo < 5) || ti_Rdo == 10)
                    {
                        RdoBtn(ti_Rdo).Checked = true;
                        radioButton_Click(RdoBtn(ti_Rdo), null);
                    }
                }
            
                // A preference Temperature of "1" reads the _CF/_HF default columns. Any other
                // value reads _C/_H. Both are passed through doundDegDispUnit for display.
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    NumericTextBox(7).Text = UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString()));
                    NumericTextBox(8).Text = UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString()));
                }
                else
                {
                    NumericTextBox(7).Text = UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString()));
                    NumericTextBox(8).Text = UC.doundDegDispUnit(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString()));
                }

                string t_Temp = "";
                string t_Rate = "";

                string t_WT;
                string t_DT;
                string t_Tdew;

                // Indoor wet temperature comes from the heating column and dry temperature from
                // the cooling column. Both switch to the F columns when the standard-unit entry
                // for _strPref[3] is 1.
                t_WT = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                t_DT = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                if(STC_GLB.Cnvrt_int(0,Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    t_DT = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                    t_WT = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                }

                // The humidity calculation runs between set_DryWet_Para and reset_DryWet_Para. It
                // therefore uses the series and outdoor-model parameters, and the shared
                // parameters are reset right after.
                CM.set_DryWet_Para(Utils._Series,Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
                t_Tdew = UC.CalcDafaultRelativeHumidity_DBT("C", 0, STC_GLB.Cnvrt_Double(t_DT));
                CM.reset_DryWet_Para();

                // Turns the dry-bulb value and the computed dew value into the displayed
                // temperature (box 4) and rate (box 5).
                UC.CnvertActIndrCondition(t_DT, t_Tdew, out t_Temp, out t_Rate);
                NumericTextBox(4).Text = t_Temp;
                NumericTextBox(5).Text = t_Rate;
                NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(t_WT));

                // Capacity preference "2" reads the BTU default columns; any other value reads the
                // kW columns and converts them. In both cases heating capacity (box 3) is left
                // blank while radioButton4 is checked.
                if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "2")
                {
                    NumericTextBox(1).Text = UC.BTU2strBTU(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString()));
                    NumericTextBox(2).Text = UC.BTU2strBTU(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString()));
                    if (radioButton4.Checked)
                    {
                        NumericTextBox(3).Text = "";
                    }
                    else
                    {
                        NumericTextBox(3).Text = UC.BTU2strBTU(STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString()));
                    }
                }
                else
                {
                    double td_V = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                    NumericTextBox(1).Text = UC.CnvertKW2ActCapacity(td_V);
                    td_V = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                    NumericTextBox(2).Text = UC.CnvertKW2ActCapacity(td_V);
                    if (radioButton4.Checked)
                    {
                        NumericTextBox(3).Text = "";
                    }
                    else
                    {
                        td_V = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
                        NumericTextBox(3).Text = UC.CnvertKW2ActCapacity(td_V);
                    }
                }
                // Runs after all seeded values are in place: the label refreshes, the
                // length/height defaults apply, and the manual-model checkbox handler syncs the
                // controls.
                disp_LabelReqTC();
                set_default_value();
                ManualcheckBox_Click(checkBox1, null);
            }
            else
            {
                // Restore branch: the refrigerant button is the 1-based position of the stored
                // kind in the series refrigerant table. Only positions 1 and 2 select a button; a
                // match at row 3 or later, or no match, changes nothing.
                int ti_Rdo = 0;
                gs_Refg_Kind = Utils._dtRowOutdoor["Refrigerant"].ToString();
                DataTable dtb_SN = STC_GLB.mgo_Dba.Get_Refrigent_SN(Utils._Series);
                for(int i=0;i<dtb_SN.Rows.Count;i++)
                {
                    if (dtb_SN.Rows[i]["Refg_Kind"].ToString() == gs_Refg_Kind)
                    {
                        ti_Rdo = i + 1;
                        break;
                    }
                }
                if (ti_Rdo > 0 && ti_Rdo < 3)
                {
                    RdoBtn(ti_Rdo).Checked = true;
                }

                // Uses the same position-to-button mapping as the seed branch (i+3, position 2
                // becomes 10). Both sides are compared as integers, so the stored type and list
                // entry only need equal numeric values.
                gs_OutdrType = Utils._dtRowOutdoor["Outdr_Type"].ToString();
                ti_Rdo = 0;
                for (int i = 0; i < gs_OutdrTypes.Length; i++)
                {
                    if (STC_GLB.Cnvrt_int(0, gs_OutdrTypes[i]) == STC_GLB.Cnvrt_int(0, gs_OutdrType))
                    {
                        ti_Rdo = i + 3;
                        if(i==2)
                        {
                            ti_Rdo = 10;
                        }
                        break;
                    }
                }
                if ((ti_Rdo > 2 && ti_Rdo < 5) || ti_Rdo == 10)
                {
                    RdoBtn(ti_Rdo).Checked = true;
                    radioButton_Click(RdoBtn(ti_Rdo), null);
                }

                // The models are read before combType is set, so the fields hold the stored values
                // when the type and checkbox logic below runs.
                gi_OutDR_Model    = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                gi_INDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                
                gi_INDR_Type = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString());
                combType.SelectedValue = gi_INDR_Type;

                // Manual mode: the checkbox handler runs first, then the stored models are
                // selected in the combos. In non-manual mode the labels get model names looked up
                // by brand, but only when gi_Mode is not 0.
                if (Utils._dtRowOutdoor["MA_Flag"].ToString() == "1")
                {
                    checkBox1.Checked = true;
                    ManualcheckBox_Click(checkBox1, null);
                    comb_IndrModel.SelectedValue = Utils._dtRowIndoor["INDR_Model"].ToString();
                    comb_OutdrModel.SelectedValue = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                }
                else
                {
                    checkBox1.Checked = false;
                    ManualcheckBox_Click(checkBox1, null);
                    if(gi_Mode!=0)
                    {
                        lbl_IndrModel.Text = STC_GLB.mgo_Dba.Get_IndoorModelName(Utils._dtRowIndoor["INDR_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                        lbl_OutdrModel.Text = STC_GLB.mgo_Dba.Get_OutdoorModelName(Utils._dtRowOutdoor["Outdr_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                    }
                }
                // Outdoor temperatures are stored in base units and converted for display.
                NumericTextBox(7).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()));
                NumericTextBox(8).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_H"].ToString()));
                // Length preference 1 shows the stored _ft columns as-is. Otherwise the base
                // columns are rounded, then converted.
                if (STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    NumericTextBox(11).Text = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                    NumericTextBox(12).Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();
                }
                else
                {
                    NumericTextBox(11).Text = UC.CnvertActLemgth(UC.round_Baselength(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString())), false);
                    NumericTextBox(12).Text = UC.CnvertActLemgth(UC.round_Baselength(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())), false);
                }
                
                // Position 0, 1 and 2 select buttons 5, 6 and 7, each with its click handler. Any
                // other stored value leaves the buttons as they are.
                gi_pstion = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
                switch(gi_pstion)
                {
                    case 0:
                        RdoBtn(5).Checked = true;
                        radioButton_hiLow_Click(RdoBtn(5), null);
                        break;
                    case 1:
                        RdoBtn(6).Checked = true;
                        radioButton_hiLow_Click(RdoBtn(6), null);
                        break;
                    case 2:
                        RdoBtn(7).Checked = true;
                        radioButton_hiLow_Click(RdoBtn(7), null);
                        break;
                }

                NumericTextBox(1).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Req_TC"].ToString()));
                NumericTextBox(2).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Req_SC"].ToString()));
                NumericTextBox(3).Text = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Req_HC"].ToString()));
                disp_LabelReqTC();

                // Outside mode 0, the pipe-size combo is disabled unless manual mode is on. The
                // stored pipe choice is then loaded and the actual capacity shown.
                if(gi_Mode != 0)
                {
                    if(!checkBox1.Checked)
                    {
                        Diable_CombPPSize();
                    }
                    Select_PPindex_Load();
                    disp_ActualCapacity();
                }

                

                string t_Temp = "";
                string t_Rate = "";
                string t_Tdew;
                // The same dry/wet parameter bracket as the seed branch, but the dry-bulb value
                // comes from the indoor row's Temp_C.
                CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
                t_Tdew = UC.CalcDafaultRelativeHumidity_DBT("C", 0, STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Temp_C"].ToString()));
                CM.reset_DryWet_Para();
                UC.CnvertActIndrCondition(Utils._dtRowIndoor["Temp_C"].ToString(), t_Tdew, out t_Temp, out t_Rate);

                NumericTextBox(4).Text = t_Temp;
                NumericTextBox(5).Text = t_Rate;
                NumericTextBox(6).Text = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Temp_H"].ToString()));
                // The airflow control is set up before the stored airflow and pressure values are
                // written into boxes 9 and 10.
                disp_AirFlow_Control();
                NumericTextBox(9).Text = UC.CnvertActFlow(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["AirFlow"].ToString()));
                NumericTextBox(10).Text = UC.CnvertActPressure(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Pressure"].ToString()));

                // The aperture ratio is shown with the percentage format at 2 digits.
                string format = UC.formatDegit(enm_Preference.eum_Pct,2);

                string t_v = STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Aperture_Ratio"].ToString()).ToString(format);
                NumericTextBox(13).Text = t_v;
                gi_RC1 = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
                comb_RC.SelectedValue = gi_RC1;

                // Runs the button3 click handler as if the user had pressed it.
                button_Click(button3, null);

                // Re-reads both models from the rows after the handlers above have run. The spec
                // pictures therefore reflect the stored models, whatever those handlers left in
                // the fields.
                gi_OutDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                gi_INDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString());
                
                disp_OutdoorSpec(gi_OutDR_Model);
                disp_Indoor_Spec(gi_INDR_Model);
            }
        }

        /// <summary>
        /// The stored SlmPPFlg pipe choice is applied only in mode 1, and only while panel1 is
        /// visible.
        /// </summary>
        private void Select_PPindex_Load()
        {
            if (gi_Mode == 1 && panel1.Visible)
            {
                combPipe.SelectedValue = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
            }
        }

        /// <summary>
        /// get_IndrDefaultByOutrType always returns true, so its defaults are always considered.
        /// Mode 0 always overwrites boxes 11 and 12; other modes fill them only when the length box
        /// is empty.
        /// </summary>
        private void set_default_value()
        {
            string ps_lngth = "";
            string ps_diff = "";
            int pi_HSL = 1;
            if( get_IndrDefaultByOutrType(out ps_lngth,out ps_diff, out pi_HSL))
            {
                if (gi_Mode == 0)
                {
                    NumericTextBox(11).Text = ps_lngth;
                    NumericTextBox(12).Text = ps_diff;
                    NumericTextBox(12).Enabled = true;

                    // pi_HSL 1 selects button 5 and 3 selects button 7. Any other value, including
                    // the 0 returned when no default row exists, selects button 6 and locks the
                    // height difference at "0".
                    if(pi_HSL == 1)
                    {
                        RdoBtn(5).Checked = true;
                    }
                    else if (pi_HSL == 3)
                    {
                        RdoBtn(7).Checked = true;
                    }
                    else
                    {
                        RdoBtn(6).Checked = true;
                        NumericTextBox(12).Text = "0";
                        NumericTextBox(12).Enabled = false;
                    }
                     
                }
                else
                {
                    if (NumericTextBox(11).Text.Trim() == "")
                    {
                        NumericTextBox(11).Text = ps_lngth;
                        NumericTextBox(12).Text = ps_diff;
                        NumericTextBox(12).Enabled = true;

                        if (pi_HSL == 1)
                        {
                            RdoBtn(5).Checked = true;
                        }
                        else if (pi_HSL == 3)
                        {
                            RdoBtn(7).Checked = true;
                        }
                        else
                        {
                            RdoBtn(6).Checked = true;
                            NumericTextBox(12).Text = "0";
                            NumericTextBox(12).Enabled = false;

                        }
                    }
                }
                // Always calls the hi/low handler with RdoBtn(5) as sender, whichever button was
                // checked above.
                radioButton_hiLow_Click(RdoBtn(5), null);
            }
        }
        /// <summary>
        /// Reads the default length and height difference for the series and outdoor type. The sign
        /// of the rounded height decides pi_HSL: positive gives 1, zero gives 2 (text "0"),
        /// negative gives 3. For example, -2.5 yields 3 and the text for 2.5. With no default row,
        /// both strings are empty and pi_HSL is 0.
        /// </summary>
        private bool get_IndrDefaultByOutrType(out string ps_lngth, out string ps_diff, out int pi_HSL)
        {
            ps_lngth = "";
            ps_diff = "";
            pi_HSL = 0;
            
           bool b_Omit = true;

            int ti_OutType = STC_GLB.Cnvrt_int(0, gs_OutdrType);
            DataTable dtb = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, ti_OutType);
            if(dtb.Rows.Count > 0)
            {
                ps_lngth = UC.CnvertActLemgth( UC.round_Baselength(STC_GLB.Cnvrt_Double(dtb.Rows[0]["ActPLength"].ToString())),false);
                pi_HSL =  1;

                // The zero and sign tests use the rounded value, so the rounding decides whether a
                // value counts as zero.
                double td_v = UC.round_Baselength(STC_GLB.Cnvrt_Double(dtb.Rows[0]["HeightDiff"].ToString()));
                ps_diff = UC.CnvertActLemgth(td_v, false);
                if (td_v == 0)
                {
                    ps_diff = "0";
                    pi_HSL = 2;
                    return b_Omit;
                }
                if(td_v<0)
                {
                    pi_HSL = 3;
                    ps_diff = UC.CnvertActLemgth(-td_v, false);
                }
            }
            return b_Omit;
        }

        /// <summary>
        /// Clears every result label and both pictures.
        /// </summary>
        private void init_labelValu()
        {
            lbl_Psize.Text = "";
            lbl_IndrModel.Text = "";
            lbl_OutdrModel.Text = "";
            lbl_RefrigirantMass.Text = "";

            lbl_ActTC.Text = "";
            lbl_ActSC.Text = "";
            lbl_ActHC.Text = "";

            pictureBox_Outdr.Image = null;
            pictureBox_Indr.Image = null;
        }

        /// <summary>
        /// Manual mode shows the model combos and hides the labels, except that indoor type 30008
        /// keeps the indoor combo hidden. Non-manual mode does the reverse and, in mode 0, also
        /// blanks the labels.
        /// </summary>
        private void IndoorModel_CombBox_visible()
        {
            if(checkBox1.Checked)
            {
                lbl_IndrModel.Visible = false;
                lbl_OutdrModel.Visible = false;
                if(gi_INDR_Type == 30008)
                {
                    comb_IndrModel.Visible = false;
                }
                else
                {
                    comb_IndrModel.Visible = true;
                }
                
                comb_OutdrModel.Visible = true;
            }
            else
            {
                comb_IndrModel.Visible = false;
                comb_OutdrModel.Visible = false;

                lbl_IndrModel.Visible = true;
                lbl_OutdrModel.Visible = true;

                if (gi_Mode == 0)
                {
                    lbl_IndrModel.Text = "";
                    lbl_OutdrModel.Text = ""; 
                }
            }
        }
        /// <summary>
        /// The RC list is filtered by series, refrigerant, outdoor type, indoor type and indoor
        /// model. The series default RC type is then selected if it is positive.
        /// </summary>
        private void Make_RC_CombBox()
        {
            DataAccessIF_Class dacf = new DataAccessIF_Class();

            string[] st_Param = new string[] { Utils._Series, gs_Refg_Kind, gs_OutdrType.ToString(),gi_INDR_Type.ToString(),gi_INDR_Model.ToString() };

            dacf.Make_RCCombBox_DidtZone(comb_RC, st_Param, false);
            int ti_SelectValue = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, gi_INDR_Type);
            if (ti_SelectValue > 0)
            {
                comb_RC.SelectedValue = ti_SelectValue;
            }
            // lbl_RC shows the DisplayMember of the selected list row, or is blank when nothing is
            // selected.
            if (comb_RC.SelectedIndex >= 0)
            {
                lbl_RC.Text =  ((DataRowView)comb_RC.SelectedItem)["DisplayMember"].ToString();
            }
            else
            {
                lbl_RC.Text = "";
            }
        }
        private void Make_Comb_IndoorModel()
        {
            // With no type selected, the type is set to -1 and manual mode is unchecked. The build
            // condition below then fails, so the indoor model list is not rebuilt.
            if(combType.SelectedIndex == -1)
            {
                gi_INDR_Type = -1;
                checkBox1.Checked = false;
            }

            if (checkBox1.Checked && gi_INDR_Type > 0)
            {
                DataAccessIF_Class dacf = new DataAccessIF_Class();

                string[] st_Param = new string[] { Utils._Series, gs_Refg_Kind, gs_OutdrType, gi_INDR_Type.ToString() };

                // Indoor type 30005 uses the AHU-specific list builder; every other type uses the
                // generic SN indoor-model list.
                if(gi_INDR_Type == 30005)
                {
                    dacf.Make_SN_IndoorModel_AHU_Comb(comb_IndrModel, st_Param);
                }
                else
                {
                    dacf.Make_CombBox_DidtZone(comb_IndrModel, Utils.enm_COMB.SNInModelCombBox, st_Param);
                }
                if (gi_INDR_Type == 30008)
                {
                    comb_IndrModel.Visible = false;
                }
                else
                {
                    comb_IndrModel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Needs manual mode, a positive indoor type and a positive indoor model. Any missing
        /// selection turns manual mode off, and no outdoor list is built.
        /// </summary>
        private void Make_Comb_OntdoorModel()
        {
            if (combType.SelectedIndex == -1)
            {
                gi_INDR_Type = -1;
                checkBox1.Checked = false;
            }
            if (comb_IndrModel.SelectedIndex == -1)
            {
                gi_INDR_Model = -1;
                checkBox1.Checked = false;
            }
            if (checkBox1.Checked && gi_INDR_Type > 0 && gi_INDR_Model > 0)
            {
                DataAccessIF_Class dacf = new DataAccessIF_Class();

                // The outdoor model list depends only on the series and the chosen indoor model.
                string[] st_Param = new string[] { Utils._Series, gi_INDR_Model.ToString() };

                dacf.Make_CombBox_DidtZone(comb_OutdrModel, Utils.enm_COMB.SNOtModelCombBox, st_Param);

                if (gi_INDR_Type == 30008)
                {
                    comb_IndrModel.Visible = false;
                }
                else
                {
                    comb_IndrModel.Visible = true;
                }

                // When the built outdoor list has no rows, the button3 click handler is run. This
                // relies on the combo's DataSource being a DataTable.
                if (((DataTable)comb_OutdrModel.DataSource).Rows.Count == 0)
                {
                    button_Click(button3, null);
                }
             }
        }

        /// <summary>
        /// The picture is cleared first so a previous image does not stay when no spec row exists.
        /// Zoom is set only if an image loaded. The pipe size is refreshed only in non-manual mode.
        /// </summary>
        private void disp_Indoor_Spec(int pi_INDR_Model)
        {
            pictureBox_Indr.Image = null;
            DataTable dtb = STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
            if (dtb.Rows.Count > 0)
            {
                pictureBox_Indr.Image = CM.get_IndoorBigPictureImage(dtb.Rows[0]["Pict_FileName"].ToString());
                if (pictureBox_Indr.Image != null)
                {
                    pictureBox_Indr.SizeMode = PictureBoxSizeMode.Zoom;
                }
                if (!checkBox1.Checked)
                {
                    Disp_SimlML_Pipe_Size();
                }
             }
        }
        /// <summary>
        /// Same pattern as the indoor spec: clear, load from the spec row if one exists, then zoom
        /// only if an image loaded.
        /// </summary>
        private void disp_OutdoorSpec(int pi_OutDR_Model)
        {
            pictureBox_Outdr.Image = null;
            DataTable dtb = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (dtb.Rows.Count > 0)
            {
                pictureBox_Outdr.Image = CM.get_OutdoorPictureImage(dtb.Rows[0]["Pict_FileName"].ToString());
                if (pictureBox_Outdr.Image != null)
                {
                    pictureBox_Outdr.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
        }
        /// <summary>
        /// In manual mode the current values are kept unless a type change is under way.
        /// </summary>
        private void set_AirFlowDefault()
        {
            string ps_Flow = "0";
            string ps_Pressure = "0";

            if(checkBox1.Checked && !gb_TypeInChange)
            {
                return;
            }
            if (gi_INDR_Model > 0)
            {
                // Model-level airflow is tried first. A return of 0 falls back to the type-level
                // default, which is also used when no model is set.
                if (STC_GLB.mgo_Dba.Get_IndrModel_RerAirFlow_SN(gi_INDR_Model.ToString(), out ps_Pressure, out ps_Flow) == 0)
                {
                    STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow_SN(Utils._Series, gs_Refg_Kind, gs_OutdrType, gi_INDR_Type, out ps_Pressure, out ps_Flow);
                }
            }
            else
            {
                STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow_SN(Utils._Series, gs_Refg_Kind, gs_OutdrType, gi_INDR_Type, out ps_Pressure, out ps_Flow);
            }

            double td_FlowV = 0;
            // An unparsable flow is treated as 0. An empty converted string leaves box 9 unchanged
            // rather than clearing it.
            if (double.TryParse(ps_Flow, out td_FlowV) == false)
            {
                td_FlowV = 0;
            }

            ps_Flow = UC.CnvertActFlow(td_FlowV);
            if (ps_Flow != "")
            {
                NumericTextBox(9).Text = ps_Flow;
            }

            double td_PreV = 0;
            if (double.TryParse(ps_Pressure, out td_PreV) == false)
            {
                td_PreV = 0;
            }
            // Pressure follows the same rule as flow: parse failure gives 0, and an empty result
            // leaves box 10 unchanged.
            ps_Pressure = UC.CnvertActPressure(td_PreV);
            if (ps_Pressure != "")
            {
                NumericTextBox(10).Text = ps_Pressure;
            }
        }

        /// <summary>
        /// Reference and util data are written first. Then the options for this outdoor index are
        /// cleaned up and garbage indoor rows removed before the room-indoor table is saved.
        /// </summary>
        private void save_SNIndrOutDr_Data()
        {
            set_RererenceData();
            set_UtilData();

            CM.Delete_notAttachedOption_SN(gi_OutdrIdx.ToString());
            CM.Check_OnlyOneOptionNos(gi_OutdrIdx.ToString());

            delete_Indoor_Garbage();

            // Setting gb_save here makes Cancel_Option skip its rollback.
            gb_save = true;

            gCF_Indoor_New.Save_RoomIndoor_NewIndoor(Utils._Series, gi_IndrIdx, gdt_RoomIndoor);
            // The room-indoor rows are cleared after saving so they are not saved again.
            gdt_RoomIndoor.Rows.Clear();
        }
        /// <summary>
        /// Does nothing once saved. Mode 0 deletes the options and info created under the new
        /// indices. Other modes restore the g_ snapshots.
        /// </summary>
        private void Cancel_Option()
        {
            if (!gb_save)
            {
                if (gi_Mode == 0)
                {
                    CM.Delete_AllIndoorOption(gi_IndrIdx);
                    CM.Delete_AllOutdoorOption(gi_OutdrIdx.ToString());
                    CM.Delete_OntdoorInfo(gi_OutdrIdx.ToString());
                    CM.Delete_IndoorInfo(gi_OutdrIdx.ToString());

                    delete_Indoor_Garbage(gi_IndrIdx);

                    // Resetting Outdr_Index to DBNull makes the next disp_NewOutdoor_SN call take
                    // the seed branch again.
                    Utils._dtRowOutdoor["Outdr_Index"] = DBNull.Value;
                    Utils._dtRowOutdoor["Outdr_Model"] = 0;
                    Utils._dtRowIndoor["INDR_Model"] = 0;
                }
                else
                {
                    // The option tables are replaced with copies of the snapshots, so later edits
                    // do not change the snapshots themselves.
                    Utils._dtIndrOption = g_dtbIndrOption.Copy();
                    CM.setModifyIndoorOption(gi_IndrIdx.ToString());

                    Utils._dtOutdrOption = g_dtbOutdrOption.Copy();
                    Utils._dtRowOutdoor.ItemArray = g_dtRowOutdoor.ItemArray;
                    // The dataset row keyed by (index text, series) is overwritten too, so the
                    // table matches the restored shared row. If no row is found, nothing is
                    // changed.
                    DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_dtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
                    if (dr != null)
                    {
                        dr.ItemArray = g_dtRowOutdoor.ItemArray;
                    }

                    Utils._dtRowIndoor.ItemArray = g_dtRowIndoor.ItemArray;
                    // The indoor row is restored the same way, looked up by Indr_Index and series.
                    dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { g_dtRowIndoor["Indr_Index"].ToString(), Utils._Series });
                    if (dr != null)
                    {
                        dr.ItemArray = g_dtRowIndoor.ItemArray;
                    }
                }
            }
        }
    }
}
