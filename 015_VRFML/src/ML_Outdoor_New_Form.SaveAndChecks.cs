/*
 * Saves and validates what the multi-link outdoor unit screen holds. Set_ML_SimlPipeLength copies
 * the current selections, text boxes and labels into a pipe-length simulation form. Save_MLData
 * writes the screen's values into the shared working row Utils._dtRowOutdoor and, when
 * gi_ImportMode is 0, adds or updates the matching row of Utils._dstOutdoor. It then refreshes the
 * indoor rows in gdt_Indoor, the connection ratio and the remote-controller columns.
 * checkInputData runs before saving: it checks inputs in a fixed order, posts the first failure to
 * stsStrip and returns false. Check_Indoor_Group_Nos and its helpers report indoor type-group
 * limits as 0 or a negative code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.CustomTool;

namespace VRF_ML
{
    public partial class ML_Outdoor_New_Form : Form
    {
        /// <summary>
        /// Fills the given simulation form from the controls. When gi_V3Flag is 10 it sends models
        /// for every connected indoor slot; otherwise it sends only slot 1's model. Values whose
        /// source control has no selection are not assigned.
        /// </summary>
        private void Set_ML_SimlPipeLength(ML_SimlPipeLength_Form p_frm)
        {
            p_frm.V3Flag = gi_V3Flag;
            if (gi_V3Flag == 10)
            {
                // Holds only the slots that have a selection, so the list can be shorter than
                // gi_connectNos. For example, if slots 1 and 3 are chosen and slot 2 is empty, the
                // list has two entries and its positions no longer match slot numbers.
                List<int> indrModels= new List<int>();
                for (int i = 0; i < gi_connectNos; i++)
                {
                    ComboBox dr = IndrModelcombBox(i + 1);
                    if (dr.SelectedItem != null)
                    {
                        // Each combo row carries the model code in its ValueMember column. The
                        // same pattern is used for every combo read in this file.
                        indrModels.Add(STC_GLB.Cnvrt_int(0, ((DataRowView)dr.SelectedItem)["ValueMember"].ToString()));
                    }
                }
                p_frm.INDR_Models = indrModels;
            }
            else
            {
                // Only the first indoor slot counts in this mode, and INDR_Model keeps its earlier
                // value when nothing is selected.
                ComboBox dr = IndrModelcombBox(1);
                if (dr.SelectedItem != null)
                {
                    p_frm.INDR_Model = STC_GLB.Cnvrt_int(0,
                        ((DataRowView)dr.SelectedItem)["ValueMember"].ToString());
                }
            }
            if (combModel.SelectedItem != null)
            {
                p_frm.Outdr_Model = STC_GLB.Cnvrt_int(0,
                    ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());
            }
            // The form gets both the text box objects and, separately, a snapshot of their current
            // Text values taken at this moment.
            p_frm.NmTextBox6 = nmTextBox6;
            p_frm.NmTextBox8 = nmTextBox8;
            p_frm.NmTextBox10 = nmTextBox10;
            p_frm.NmTextBox12 = nmTextBox12;
            p_frm.NmTextBox16 = nmTextBox16;
            p_frm.NmTextBox19 = nmTextBox19;
            p_frm.NmTextBox20 = nmTextBox20;
            p_frm.NmTextBox7 = nmTextBox7;
            p_frm.NmTextBox6_Text = nmTextBox6.Text;
            p_frm.NmTextBox8_Text = nmTextBox8.Text;
            p_frm.NmTextBox10_Text = nmTextBox10.Text;
            p_frm.NmTextBox12_Text = nmTextBox12.Text;
            p_frm.NmTextBox16_Text = nmTextBox16.Text;
            p_frm.NmTextBox19_Text = nmTextBox19.Text;
            p_frm.NmTextBox20_Text = nmTextBox20.Text;

            // Height_Status becomes the number of the first checked radio button among 1 to 3. If
            // none is checked, the form's own value stays as it was.
            for (int i = 1; i <= 3; i++)
            {
                if (RadioButton(i).Checked)
                {
                    p_frm.Height_Status = i;
                    break;
                }
            }
            p_frm.NmTextBox7_Text = nmTextBox7.Text;
            p_frm.Unit_label = ulb_lng_101.Text;
            p_frm.Indr_Name1 = textBox_Name(1).Text;
            p_frm.Indr_Name2 = textBox_Name(2).Text;
            p_frm.Indr_Name3 = textBox_Name(3).Text;
            p_frm.Indr_Name4 = textBox_Name(4).Text;
            p_frm.OutdrName = txt_Name.Text;
            p_frm.Btn1_Txt = button1.Text;
            p_frm.Btn2_Txt = button2.Text;
            // Reset to 0 first so that 0 stands for "no pipe chosen". When a row is selected, the
            // field is given that row's ValueMember, not its list index.
            p_frm.PPSize_index = 0;
            if (combPipe.SelectedIndex >= 0)
            {
                p_frm.PPSize_index = STC_GLB.Cnvrt_int(0, ((DataRowView)combPipe.SelectedItem)["ValueMember"].ToString());
            }
        }

        #region "Save DB" ***********************************************************
        /// <summary>
        /// Moves the screen's values into the working row and the outdoor dataset, then recomputes
        /// dependent indoor data. The order matters: the dataset row is written before
        /// Set_ConnectRatio_ML, which copies the working row over it again once the ratio columns
        /// are filled.
        /// </summary>
        public void Save_MLData()
        {
            // Read before SetOurdoorInfo and the assignments below, so the edit branch can pass
            // this earlier model together with the newly chosen one to Delete_partOutdoorOption.
            string orgModel = CM.get_OutdrModel(Utils._Series,gi_OutdrIdx.ToString());
            SetOurdoorInfo();
            Utils._dtRowOutdoor["Outdr_UName"] = txt_Name.Text;
            Utils._dtRowOutdoor["Outdr_Comment"] = txt_Address.Text;
            Utils._dtRowOutdoor["Position"] = gi_CombinationNo;
            Utils._dtRowOutdoor["ActPLength"] = gd_TtlPPLength;
            Utils._dtRowOutdoor["PipeInFlg"] = 1;        // 配管図出力固定
            // ML
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                Utils._dtRowOutdoor["SlmPPFlg"] = 0;
                if (combPipe.SelectedIndex >= 0)
                {
                    int iLngType = STC_GLB.Cnvrt_int(0,
                        ((DataRowView)combPipe.SelectedItem)["ValueMember"].ToString());
                    Utils._dtRowOutdoor["SlmPPFlg"] = iLngType;
                }
            }

            // Only import mode 0 touches the dataset. Mode 0 appends a new row and creates
            // mandatory options. Any other mode overwrites the stored row and clears options that
            // no longer fit.
            if (gi_ImportMode == 0)
            {
                int iOutdr_Index = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                if (gi_Mode == 0)
                {
                    // A row created by the target table and filled through ItemArray carries that
                    // table's schema. The values are assigned column by column in order, so both
                    // tables must have the same column layout.
                    DataRow dr = Utils._dstOutdoor.Tables[0].NewRow();
                    dr.ItemArray = Utils._dtRowOutdoor.ItemArray;
                    dr["PipeInFlg"] = 1;       // V4配管図UI開発　配管図固定
                    Utils._dstOutdoor.Tables[0].Rows.Add(dr);
                    CM.Mandatry_UserOption(Utils._Series, iOutdr_Index.ToString());
                }
                else
                {
                    // Rows.Find needs the table's primary key to be the outdoor index followed by
                    // the series. If no row matches, nothing is overwritten, but the option
                    // cleanup below still runs.
                    DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { iOutdr_Index,Utils._Series });
                    if (dr != null)
                    {
                        dr.ItemArray = Utils._dtRowOutdoor.ItemArray;
                    }

                    STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series,iOutdr_Index.ToString());
                    string newModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                    CM.Delete_partOutdoorOption(gi_OutdrIdx.ToString(), orgModel, newModel);
                }
            }
            // Set_Indoor2gdt_Indoor_ML must run before Set_ConnectRatio_ML, because the ratio sums
            // the Req_TC, Act_TC and Act_HC columns of gdt_Indoor.
            disp_totalPipelength();
            Set_Indoor2gdt_Indoor_ML();
            Set_ConnectRatio_ML();
            // ML
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                Set_StdRemocon_SmlML();
                // Control_RemoConNos is called with 1 when adding a unit and 2 when editing one.
                // It changes gdt_Indoor through the ref argument.
                NewVRF.Modure.ML_PipeWireClass CM_ML = new NewVRF.Modure.ML_PipeWireClass();
                if (gi_Mode == 0)
                {
                    CM_ML.Control_RemoConNos(1, ref gdt_Indoor);
                }
                else
                {
                    CM_ML.Control_RemoConNos(2, ref gdt_Indoor);
                }
                // DelFlag is cleared to "0" only for refrigerants other than Utils._RefrigR32; for
                // that refrigerant the column keeps its value.
                if (gs_Refrigerant != Utils._RefrigR32)
                {
                    Utils._dtRowOutdoor["DelFlag"] = "0";
                }
            }
            else
            {
                Set_StdRemocon();
            }

            // Uses the same import-mode condition as the dataset write above, so indoor rows are
            // pushed out only when the outdoor row was stored.
            if (gi_ImportMode == 0)
            {
                set_gdtIndoor2Gloval();
            }
            Reset_NetworkDetail();
            CM.Check_OnlyOneOptionNos(gi_OutdrIdx.ToString());
        }

        /// <summary>
        /// The values the outdoor screen shows for the unit: the connection ratio (the connected
        /// models' rated cooling over the outdoor model's, as Outdoor_Capa_Class works it out),
        /// its maximum (the series' default) and the connected capacity (the simulation's shares
        /// that Set_Indoor2gdt_Indoor_ML gave the indoor rows), also into the saved row.
        /// </summary>
        private void Set_ConnectRatio_ML()
        {
            // Totals run over every row of gdt_Indoor, including rows that have no model.
            double ld_ReqTC = 0, ld_ActTC = 0, ld_ActHC = 0;
            foreach (DataRow dr in gdt_Indoor.Rows)
            {
                ld_ReqTC += STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                ld_ActTC += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                ld_ActHC += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
            }
            DataTable ldt_Outdr = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString()));
            // If the outdoor spec lookup returns no row, capacity is 0 and ActConnect is set to 0
            // instead of dividing. Example: Req_TC totalling 33.6 against a C_Capa of 28.0 gives
            // 33.6 / 28.0 * 100 = 120 before rounding.
            double ld_Capa = ldt_Outdr.Rows.Count > 0 ? STC_GLB.Cnvrt_Double(ldt_Outdr.Rows[0]["C_Capa"].ToString()) : 0;
            Utils._dtRowOutdoor["ActConnect"] = ld_Capa > 0 ? Utils.RoundNumber(ld_ReqTC / ld_Capa * 100, 1) : 0;
            DataTable ldt_Default = STC_GLB.mgo_Dba.Get_Default_Outdoor(Utils._Series);
            if (ldt_Default.Rows.Count > 0)
            {
                // If the series has no default row, Connect keeps whatever the working row already
                // held.
                Utils._dtRowOutdoor["Connect"] = ldt_Default.Rows[0]["Connect"];
            }
            Utils._dtRowOutdoor["Act_IndrTC"] = ld_ActTC;
            Utils._dtRowOutdoor["Act_IndrHC"] = ld_ActHC;
            Utils._dtRowOutdoor["xAct_IndrTC"] = uc.CnvertActCapacity(ld_ActTC);
            Utils._dtRowOutdoor["xAct_IndrHC"] = uc.CnvertActCapacity(ld_ActHC);
            // The stored row is looked up by gi_OutdrIdx and the series. In import mode 0 it
            // receives the working row again so the ratio and capacity columns reach the dataset.
            // If no row matches, only the working row changes.
            DataRow ldr_Saved = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { gi_OutdrIdx, Utils._Series });
            if (gi_ImportMode == 0 && ldr_Saved != null)
            {
                ldr_Saved.ItemArray = Utils._dtRowOutdoor.ItemArray;
            }
        }

        /// <summary>
        /// Acts only in import mode 3; in any other mode it leaves gdt_Indoor untouched. Rows with
        /// an empty RC1_Type get the series default for their indoor type. Other rows have both
        /// controller slots checked by Check_AtatchedRC.
        /// </summary>
        private void Set_StdRemocon()
        {
            if (gi_ImportMode == 3)
            {
                for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
                {
                    if (gdt_Indoor.Rows[i]["RC1_Type"].ToString() == "")
                    {
                        gdt_Indoor.Rows[i]["RC1_Type"] = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series,
                            STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["INDR_Type"].ToString()));
                    }
                    else
                    {
                        Check_AtatchedRC(gdt_Indoor.Rows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Checks RC1_Type and then RC2_Type. A slot whose value converts to a positive number is
        /// replaced by the series default for the indoor type when IsAttachableRC answers "0".
        /// Slots that do not convert to a positive number are left as they are.
        /// </summary>
        private void Check_AtatchedRC(DataRow pdtR_Indr)
        {
            for (int j = 0; j < 2; j++)
            {
                string strRc = "RC" + (j + 1) + "_Type";
                if (STC_GLB.Cnvrt_int(0, pdtR_Indr[strRc].ToString()) > 0)
                {
                    if (STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, pdtR_Indr["INDR_Type"].ToString(), pdtR_Indr["INDR_Model"].ToString(),
                        pdtR_Indr[strRc].ToString()) == "0")
                    {
                        pdtR_Indr[strRc] = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series,
                            STC_GLB.Cnvrt_int(0, pdtR_Indr["INDR_Type"].ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Used for flags 2 and 3, and only acts in edit mode (gi_Mode 1). Both controller columns
        /// of every row are replaced by IsAttachableRC's answers after CM.ReplaceRC may swap or
        /// change them through ref. iRC counts slots that end up with a positive code.
        /// </summary>
        private void Set_StdRemocon_SmlML()
        {
            if (gi_Mode == 1)
            {
                int iRC = 0;
                for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
                {
                    string strRc1 = STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, gdt_Indoor.Rows[i]["INDR_Type"].ToString(),
                        gdt_Indoor.Rows[i]["INDR_Model"].ToString(), gdt_Indoor.Rows[i]["RC1_Type"].ToString());
                    string strRc2 = STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, gdt_Indoor.Rows[i]["INDR_Type"].ToString(),
                        gdt_Indoor.Rows[i]["INDR_Model"].ToString(), gdt_Indoor.Rows[i]["RC2_Type"].ToString());
                    CM.ReplaceRC(ref strRc1, ref strRc2);
                    gdt_Indoor.Rows[i]["RC1_Type"] = strRc1;
                    gdt_Indoor.Rows[i]["RC2_Type"] = strRc2;
                    if (STC_GLB.Cnvrt_int(0, strRc1) > 0)
                    {
                        iRC++;
                    }
                    if (STC_GLB.Cnvrt_int(0, strRc2) > 0)
                    {
                        iRC++;
                    }
                }
                // If no row kept any controller, the first indoor row gets the series default as
                // RC1. This reads Rows[0], so gdt_Indoor is expected to hold at least one row
                // here.
                if (iRC == 0)
                {
                    gdt_Indoor.Rows[0]["RC1_Type"] = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series,
                        STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[0]["INDR_Type"].ToString()));
                }
            }
        }
        #endregion "Save DB" *********************************************************

        #region "Set Output value" ***************************************************
        // S***** Set Output value *******************************************************
        private void Set_IndoorTemp(string[] ps_val)
        {
            // Fills nmTextBox3 to nmTextBox5 from ps_val[0] to ps_val[2] and skips empty strings.
            // The array needs at least three entries. Each filled box takes focus in turn, so the
            // last non-empty one ends up focused.
            if (ps_val[0] != "")
            {
                nmTextBox3.Text = ps_val[0];
                nmTextBox3.Focus();
            }
            if (ps_val[1] != "")
            {
                nmTextBox4.Text = ps_val[1];
                nmTextBox4.Focus();
            }
            if (ps_val[2] != "")
            {
                nmTextBox5.Text = ps_val[2];
                nmTextBox5.Focus();
            }
        }
        #endregion "Set Output value" ************************************************

        #region "Data Check" *********************************************************

        /// <summary>
        /// Runs the checks in sequence and stops at the first failure, posting its message through
        /// StsStrp_NG and returning false. Besides validating, it sets gi_CombinationNo and may
        /// rewrite lbl_TtalPLength.
        /// </summary>
        private bool checkInputData()
        {
            NewVRF.Modure.DataAccessIF_Class clsDt = new NewVRF.Modure.DataAccessIF_Class();
            string errMsg = "";
            bool b_RC = true;
            if (txt_Name.Text.Trim() == "")
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(9);      //名称
                errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }

            // Numeric boxes 1 to 5 must all hold numbers. Any failure is reported under the same
            // label, 45.
            for (int i = 0; i < 5; i++)
            {
                b_RC = STC_GLB.Isnumeric(NumericTextBox(i + 1).Text);
                if (b_RC == false)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(45);      // 外気温
                    errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                    return false;
                }
            }

            // combType
            if (combType.SelectedItem == null || combModel.SelectedItem == null)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(642);      // With this combination of models, proper refrigerant piping cannot be connected. Select another models.
                errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            // The outdoor model code is read only after the null check above, and every limit
            // lookup below uses it.
            string sMdl = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            // 室外機外気温
            double base_Temp = uc.CnvertStdTemperature(nmTextBox1.Text);
            double[] dRtn = clsDt.Get_OutdoorTempLimit_ML(0, sMdl);
            // Both bounds are inclusive and are compared after conversion to standard units. For
            // example, with limits of -20 and 43, an entry of 43 passes and 43.5 fails because
            // dRtn[1] < base_Temp.
            if (dRtn[0] > base_Temp || dRtn[1] < base_Temp)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(2223);      // 外気温が設定範囲外です。({0} ～ {1} の間で設定してください)
                string str1 = uc.CnvertActTemperature(dRtn[0]) + " " + uc.get_dspUnitTemp();
                string str2 = uc.CnvertActTemperature(dRtn[1]) + " " + uc.get_dspUnitTemp();
                errMsg = string.Format(errMsg, str1, str2);
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            // 室外機外気温（中間）
            if (nmTextBox2.Visible)
            {
                // The second temperature is checked only while its box is visible, against limit
                // set 1 instead of 0.
                base_Temp = uc.CnvertStdTemperature(nmTextBox2.Text);
                dRtn = clsDt.Get_OutdoorTempLimit_ML(1, sMdl);
                if (dRtn[0] > base_Temp || dRtn[1] < base_Temp)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(2224);      // 外気温（中間）が設定範囲外です。({0} ～ {1} の間で設定してください)
                    string str1 = uc.CnvertActTemperature(dRtn[0]) + " " + uc.get_dspUnitTemp();
                    string str2 = uc.CnvertActTemperature(dRtn[1]) + " " + uc.get_dspUnitTemp();
                    errMsg = string.Format(errMsg, str1, str2);
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                    return false;
                }
            }
            // The simulation runs before the limits are fetched because the pipe-length limits
            // depend on the combination number. The result is also what Save_MLData stores as
            // Position.
            gi_CombinationNo = AllIndor_simulation();
            double[] pdLmt;
            // The array is read as follows: [0] is the maximum and [1] the minimum for each main
            // pipe, [2] the maximum and [3] the minimum for the total. A value of 0 or less
            // disables that bound.
            pdLmt = DA.Get_PipeLength_Limit_ML(sMdl,  gi_CombinationNo);

            double dPPMaxL = 5000;
            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                // Slot i uses numeric boxes 6+2i+ii (main pipe) and 7+2i+ii (after branch), with
                // ii becoming 1 from the sixth slot on. For example, i=0 uses 6 and 7, i=4 uses 14
                // and 15, and i=5 uses 17 and 18, so box 16 is skipped by this mapping.
                int ii = 0;
                if (i > 4)
                {
                    ii = 1;
                }
                // Indoor group boxes are numbered from 11, and only visible slots are checked.
                if (Grbox(i + 11).Visible)
                {
                    if (IndrTypecombBox(i + 1).SelectedItem == null)
                    {
                        errMsg = STC_GLB.mgo_Dba.Get_Language(642);      // 選択されていない機種があります。
                        STC_GLB.StsStrp_NG(stsStrip, errMsg);
                        return false;
                    }
                    ComboBox dr = IndrModelcombBox(i + 1);
                    if (dr.SelectedItem != null)
                    {
                        string sIndrModel = ((DataRowView)dr.SelectedItem)["ValueMember"].ToString();
                        // A slot is checked in full only when its model converts to a positive
                        // number. A slot whose selected model is 0 passes without any name or
                        // length checks.
                        if (STC_GLB.Cnvrt_int(0, sIndrModel) > 0)
                        {
                            if (textBox_Name(i + 1).Text == "")
                            {
                                errMsg = STC_GLB.mgo_Dba.Get_Language(9);      // 機器名称
                                errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                return false;
                            }
                            double dPVAL = 0;
                            double dLEVAL = 0;
                            // With the Length preference set to 1, the main-pipe field must be
                            // non-empty and both lengths must not be negative. With any other
                            // setting, both fields only have to be numeric.
                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                            {
                                if (NumericTextBox(6 + 2 * i + ii).Text.Trim() == "")
                                {
                                    errMsg = STC_GLB.mgo_Dba.Get_Language(176);      // 主管分岐前 ?????????????
                                    errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                    return false;
                                }
                                else
                                {
                                    dPVAL = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * i + ii).Text);
                                    if (dPVAL < 0)
                                    {
                                        errMsg = STC_GLB.mgo_Dba.Get_Language(176);      // 主管分岐前
                                        errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                        STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                        return false;
                                    }
                                }
                                dLEVAL = uc.CnvertStdLemgth(NumericTextBox(7 + 2 * i + ii).Text);
                                if (dLEVAL < 0)
                                {
                                    errMsg = STC_GLB.mgo_Dba.Get_Language(130);      // 分岐後
                                    errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                    return false;
                                }
                            }
                            else
                            {
                                b_RC = STC_GLB.Isnumeric(NumericTextBox(6 + 2 * i + ii).Text);
                                if (b_RC == false)
                                {
                                    errMsg = STC_GLB.mgo_Dba.Get_Language(176);      // 主管分岐前
                                    errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                    return false;
                                }
                                b_RC = STC_GLB.Isnumeric(NumericTextBox(7 + 2 * i + ii).Text);
                                if (b_RC == false)
                                {
                                    errMsg = STC_GLB.mgo_Dba.Get_Language(130);      // 分岐後
                                    errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { errMsg });
                                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                    return false;
                                }
                            }
                            dPVAL = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * i + ii).Text);
                            dLEVAL = uc.CnvertStdLemgth(NumericTextBox(7 + 2 * i + ii).Text);

                            // Outside flags 2 and 3, the main-pipe length must not be shorter than
                            // the after-branch length. For example, 10 before and 12 after fails,
                            // while 12 and 12 passes.
                            if (gi_SmMLFlag != 2 && gi_SmMLFlag != 3)
                            {
                                if (dPVAL < dLEVAL)
                                {
                                    errMsg = STC_GLB.mgo_Dba.Get_Language(537);      // 配管長の前後関係はありえません。
                                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                    return false;
                                }
                            }
                            if (dPVAL < dPPMaxL)
                            {
                                dPPMaxL = dPVAL;
                            }
                            // Each main-pipe length is compared alone against the per-pipe bounds,
                            // and the first slot outside them ends the check.
                            if (pdLmt[0] > 0 && pdLmt[0] < dPVAL)
                            {
                                errMsg = STC_GLB.mgo_Dba.Get_Language(2221);      // 主管管路長は ### が設定範囲外です。
                                string str1 = uc.CnvertActLemgth(pdLmt[0], false);
                                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                return false;
                            }
                            if (pdLmt[1] > 0 && pdLmt[1] > dPVAL)
                            {
                                errMsg = STC_GLB.mgo_Dba.Get_Language(2222);      // 主管管路長は ### を超えています。
                                string str1 = uc.CnvertActLemgth(pdLmt[1], false);
                                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A visible slot with no model selection is an error only for flags 2 and
                        // 3; other variants let it pass.
                        if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                        {
                            errMsg = STC_GLB.mgo_Dba.Get_Language(643);      // with this selected pattern, there is no proper indoor unit model.
                            STC_GLB.StsStrp_NG(stsStrip, errMsg);
                            return false;
                        }
                    }
                }
            }
            // The total-length maximum comes from the outdoor master row, but flags 2 and 3 take
            // it from Get_PipeLength_Limit(0) instead. gd_TtlPPLength must already be up to date,
            // since it is only compared here.
            double dSLImax = STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Total"].ToString());
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                dSLImax = Get_PipeLength_Limit(0);
            }
            if (gd_TtlPPLength > dSLImax)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(180);      // 管路合計がリミット[]を超えています。
                string str1 = uc.CnvertActLemgth(dSLImax, false);
                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            double dSLIMin = STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Min"].ToString());
            if (gd_TtlPPLength < dSLIMin)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(1312);      // 管路合計
                string str1 = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Min"].ToString()), false);
                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            // Before failing, the label is rewritten to show the total and its unit followed, in
            // parentheses, by label 123 directly joined to the limit and its unit.
            if (pdLmt[2] > 0 && pdLmt[2] < gd_TtlPPLength)
            {
                string errLab = STC_GLB.mgo_Dba.Get_Language(123);      // Drop制限
                string sUnit = uc.get_dspUnitLength();
                string nMsg = uc.CnvertActLemgth(gd_TtlPPLength, false); ;
                nMsg = nMsg + " " + sUnit;
                nMsg = nMsg + " (" + errLab;
                nMsg = nMsg + uc.CnvertActLemgth(pdLmt[2], false); ;
                nMsg = nMsg + " " + sUnit + ")";
                lbl_TtalPLength.Text = nMsg;
                errMsg = STC_GLB.mgo_Dba.Get_Language(180);      // 管路合計がリミット[]を超えています。
                string str1 = uc.CnvertActLemgth(pdLmt[2], false);
                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            if (pdLmt[3] > 0 && pdLmt[3] > gd_TtlPPLength)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(1312);      // 管路合計
                string str1 = uc.CnvertActLemgth(pdLmt[3], false);
                errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            // A master height-difference limit of 0 turns this check off.
            double dHLi = STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeHL"].ToString());
            if (dHLi != 0)
            {
                double dHL = get_maxHiLowDiff();
                if (dHLi < dHL)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(1159);      // 最大高低差の限界が[]
                    string str1 = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeHL"].ToString()), false);
                    errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                    return false;
                }
            }
            double dPL;
            // Add for 4way ML
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                // For flags 2 and 3, every pair of main-pipe lengths among the first gi_connectNos
                // slots must differ by no more than Lmt_PipeLength_Diff, whether or not the slot
                // is visible. For example, 30 and 12 with a limit of 15 fails, since 18 > 15.
                dPL = STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Diff"].ToString());
                for (int i = 0; i < gi_connectNos; i++)
                {
                    double x1 = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * i + ((i > 4) ? 1 : 0)).Text);
                    for (int j = 0; j < gi_connectNos; j++)
                    {
                        double x2 = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * j + ((j > 4) ? 1 : 0)).Text);
                        if (Math.Abs(x1 - x2) > dPL)
                        {
                            errMsg = STC_GLB.mgo_Dba.Get_Language(1313);      // 同一分配の最大配管長差が許容範囲外です。
                            string str1 = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Diff"].ToString()), false);
                            errMsg = string.Format(errMsg, str1) + uc.get_dspUnitLength();
                            STC_GLB.StsStrp_NG(stsStrip, errMsg);
                            return false;
                        }
                    }
                }
            }
            //Connection pattern check
            b_RC = check_ConnectionPattern_NG(gi_CombinationNo);
            // Like the next check, this one works on the combination number produced by the
            // simulation above.
            if (b_RC == false)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(540);      // 内観機器接続パターンが間違っています。
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            //Indoor unit NG check
            b_RC = check_NGCombination(gi_CombinationNo);
            if (b_RC == false)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(538);      // Indoor unit Comination NG. ({0})
                string strIndrType = get_AllIndrModel();
                errMsg = string.Format(errMsg, strIndrType);
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            //Indoor unit type limit check
            string sDaughter = "";
            // On failure, sDaughter receives the name inserted into message 1457.
            b_RC = check_NG_Indr_NoCnct_Outdr(out sDaughter);
            if (b_RC == false)
            {
                errMsg = STC_GLB.mgo_Dba.Get_Language(1457);      //The combination of [{0}] and [ML} does not work.
                errMsg = string.Format(errMsg, sDaughter);
                STC_GLB.StsStrp_NG(stsStrip, errMsg);
                return false;
            }
            //Multi System(Indoor unit type Group) limit check
            int iGrNos = Check_Indoor_Group_Nos(sMdl);
            // 0 passes. -1 posts message 3230, while -2 and -3 share message 3231. Any non-zero
            // code returns false.
            if (iGrNos != 0)
            {
                if (iGrNos == -1)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(3230);      // Sorry.  
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                }
                else if (iGrNos == -2)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(3231);      // Sorry.  
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                }
                else if (iGrNos == -3)
                {
                    errMsg = STC_GLB.mgo_Dba.Get_Language(3231);      // Sorry.  
                    STC_GLB.StsStrp_NG(stsStrip, errMsg);
                }
                return false;
            }
            // Reaching this line means the last check returned true, so b_RC is true.
            return b_RC;
        }

        /// <summary>
        /// Collects the selected types of visible slots among the first gi_connectNos. A negative
        /// first limit gives -1. A positive first limit runs the group-count check and, only if
        /// that passes, the connected-count check. A first limit of 0 returns 0 without further
        /// checks.
        /// </summary>
        private int Check_Indoor_Group_Nos(string ps_OutDR_Model)
        {
            int iRtn = 0;
            List<string> sIndrTypes = new List<string>();
            for (int i = 0; i < gi_connectNos; i++)
            {
                if (Grbox(i + 11).Visible)
                {
                    ComboBox dr = IndrTypecombBox(i + 1);
                    if (dr.SelectedItem != null)
                    {
                        string sType = ((DataRowView)dr.SelectedItem)["ValueMember"].ToString();
                        sIndrTypes.Add(sType);
                    }
                }
            }
            int[] iLimitNos = DA.Check_IndrTypeGr_LimitNos(Utils._Series, ps_OutDR_Model, sIndrTypes);
            if (iLimitNos[0] < 0)
            {
                iRtn = -1;
            }
            else if (iLimitNos[0] > 0)
            {
                iRtn = Check_Indoor_GrNos_Over(Utils._Series, ps_OutDR_Model, iLimitNos);
                if (iRtn == 0)
                {
                    iRtn = Check_Indoor_CnnectNos_Over(Utils._Series, ps_OutDR_Model, iLimitNos);
                }
            }
            return iRtn;
        }

        private int Check_Indoor_GrNos_Over(string ps_Series, string ps_OutDR_Model, int[] pi_Nos)
        {
            NewVRF.Modure.DataAccessIF_Class clsDt = new NewVRF.Modure.DataAccessIF_Class();
            int iRtn = 0;
            // Returns -2 when the group count in pi_Nos[0] exceeds the maximum looked up with
            // pi_Nos[1]. For example, 3 groups against a maximum of 2 fails, while 2 passes.
            int iMax = clsDt.Get_Indoor_MaxLimitNos(ps_Series, ps_OutDR_Model, pi_Nos[1]);
            if (pi_Nos[0] > iMax)
            {
                iRtn = -2;
            }
            return iRtn;
        }

        private int Check_Indoor_CnnectNos_Over(string ps_Series, string ps_OutDR_Model, int[] pi_Nos)
        {
            NewVRF.Modure.DataAccessIF_Class clsDt = new NewVRF.Modure.DataAccessIF_Class();
            int iRtn = 0;
            // Returns -3 when the connected count exceeds MAxNos from the first row returned. If
            // no row is returned, there is no limit and the result is 0.
            DataTable dtR = clsDt.Get_Indoor_LimitNos_ML(ps_Series, ps_OutDR_Model, pi_Nos);
            if (dtR.Rows.Count > 0)
            {
                int iNos = get_Connect_Nos();
                int imax = STC_GLB.Cnvrt_int(0,dtR.Rows[0]["MAxNos"].ToString());
                if (iNos > imax)
                {
                    iRtn = -3;
                }
            }
            return iRtn;
        }

        /// <summary>
        /// Counts visible slots whose selected type converts to a positive number. Slots with type
        /// 0 are not counted here, even though Check_Indoor_Group_Nos includes them in its type
        /// list.
        /// </summary>
        private int get_Connect_Nos()
        {
            int iRtn = 0;
            for (int i = 0; i < gi_connectNos; i++)
            {
                if (Grbox(i + 11).Visible)
                {
                    ComboBox dr = IndrTypecombBox(i + 1);
                    if (dr.SelectedItem != null)
                    {
                        string sType = ((DataRowView)dr.SelectedItem)["ValueMember"].ToString();
                        if (STC_GLB.Cnvrt_int(0, sType) > 0)
                        {
                            iRtn=iRtn + 1;
                        }
                    }
                }
            }
            return iRtn;
        }

        #endregion "Data Check" ******************************************************
    }
}
