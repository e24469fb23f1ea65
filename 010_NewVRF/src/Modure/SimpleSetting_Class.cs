/*
 * Supplies the simple-mode screens of the NewVRF application with three kinds of help. It reads
 * user-default temperatures, capacities, airflows and pipe lengths from the shared Utils tables
 * and returns them either as display strings or as standard-unit numbers. It shows, hides and
 * repositions the group boxes and labels that the form hands in, following the display-item table,
 * and returns the bottom Y of the resulting layout. It recalculates the capacities of indoor units
 * connected to each outdoor unit for each series and writes the results back into the shared
 * datasets and the database. The form must set the control setters before the layout methods run.
 * Utils._Series, the database connection and the buffer rows Utils._dtRowOutdoor and
 * Utils._dtRowIndoor are global state, so the recalculation methods depend on the order of their
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ClosedXML.Excel;

namespace NewVRF.Modure
{
    public class SimpleSetting_Class
    {
        /// <summary>
        /// Converter shared by the instance methods. It turns stored values into display strings
        /// such as capacity, length and temperature/humidity pairs.
        /// </summary>
        UnitConversion UC = new UnitConversion();
        /// <summary>
        /// Group boxes in the order the layout helpers index them. Slots 0–3 are cooling, heating,
        /// airflow and room, and 4–6 are only used by Outdoor_SingleSystem. Every slot a layout
        /// helper touches must be assigned through its setter first, or the access throws.
        /// </summary>
        private System.Windows.Forms.GroupBox[] g_GrBoxs = new System.Windows.Forms.GroupBox[7];
        /// <summary>
        /// Two outer frames that only Outdoor_SingleSystem resizes. Slot 1 wraps the upper boxes,
        /// and slot 0 wraps that frame plus box 4 and the button.
        /// </summary>
        private System.Windows.Forms.GroupBox[] g_BigGrBoxs = new System.Windows.Forms.GroupBox[2];
        /// <summary>
        /// Labels used in pairs by OutdoorUnit_System. Slots 0 and 3 follow flag 0, and slots 1 and
        /// 4 follow flag 1. Slots 2 and 5 replace 0 and 3 when both flags are off.
        /// </summary>
        private System.Windows.Forms.Label[] g_labels = new System.Windows.Forms.Label[6];
        /// <summary>
        /// Starts as a fresh Button, so Outdoor_SingleSystem can read its Height even when the form
        /// never calls the Btn setter.
        /// </summary>
        private System.Windows.Forms.Button g_Btn = new System.Windows.Forms.Button();
        /// <summary>
        /// Indoor type code consulted only by case 3 of Control_DisplayItem. The value 30001 there
        /// changes which display items drive the two top boxes.
        /// </summary>
        private int gi_DXKit = 0;

        /// <summary>
        /// Write-only setters. The form injects its controls here before calling
        /// Control_DisplayItem or Control_OutdoorDisplayItem, and the layout code then moves and
        /// hides these same control instances.
        /// </summary>
        public GroupBox GropBox_Cooling { set { g_GrBoxs[0] = value; } }
        public GroupBox GropBox_Heating { set { g_GrBoxs[1] = value; } }
        public GroupBox GropBox_Airflow { set { g_GrBoxs[2] = value; } }
        public GroupBox GropBox_Room { set { g_GrBoxs[3] = value; } }
        public GroupBox GropBox_4 { set { g_GrBoxs[4] = value; } }
        public GroupBox GropBox_5 { set { g_GrBoxs[5] = value; } }
        public GroupBox GropBox_6 { set { g_GrBoxs[6] = value; } }
        public GroupBox GroupBox_Big1 { set { g_BigGrBoxs[0] = value; } }
        public GroupBox GroupBox_Big2 { set { g_BigGrBoxs[1] = value; } }

        public Label Label_1 { set { g_labels[0] = value; } }
        public Label Label_2 { set { g_labels[1] = value; } }
        public Label Label_3 { set { g_labels[2] = value; } }
        public Label Label_4 { set { g_labels[3] = value; } }
        public Label Label_5 { set { g_labels[4] = value; } }
        public Label Label_6 { set { g_labels[5] = value; } }
        /// <summary>
        /// Must be set before Control_DisplayItem(3) for the 30001 rule to apply. Otherwise the
        /// default 0 is used.
        /// </summary>
        public int DXKitType { set { gi_DXKit = value; } }
        public Button Btn { set { g_Btn = value; } }

        /// <summary>
        /// 入力欄の表示をコントロールする
        /// </summary>
        /// <param name="pi_idx">表示コントロールテーブルのインデックス番号</param>
        /// <returns>true表示可能、false表示不可</returns>
        public bool Enable_displayItem(int pi_idx)
        {
            // Returns false unless a row of Utils._dtDispItem has this xIndex and its DispMode
            // converts to 1. A missing row therefore hides the item, and when several rows match
            // only the first is read.
            bool bRet = false;
            DataView dtView = new DataView(Utils._dtDispItem);
            // pi_idx is an int, so the filter text is always a plain numeric comparison, for
            // example "xIndex = 5".
            dtView.RowFilter = string.Format("xIndex = {0}", pi_idx);
            if (dtView.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[0]["DispMode"].ToString()) == 1)
                {
                    bRet = true;
                }
            }
            
            return bRet;
        }
        /// <summary>
        /// user Defaultの室内機入り口温度
        /// </summary>
        public string[] get_Default_IndoorTemp_VRF()
        {
            // Result order is the two cooling values produced by CnvertActIndrCondition, then the
            // heating temperature. Each slot starts as "0".
            string[] datas = new string[3] {"0", "0", "0"};
            string str1 = "";
            string str2 = "";
            string ls_tmp = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
            // The cooling temperature column is chosen by the standard-unit table at key
            // Utils._strPref[3]. A value of 1 selects the CF column, and anything else keeps the C
            // column.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
            {
                ls_tmp = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
            }
            // Relative humidity is not stored for the indoor default. It is computed from the
            // chosen dry-bulb temperature and then converted together with it into display
            // strings.
            string tmpH = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_tmp));
            UC.CnvertActIndrCondition(ls_tmp, tmpH, out str1, out str2);
            datas[0] = str1;
            datas[1] = str2;
            // The heating temperature column follows the display preference "Temperature", not the
            // standard-unit table used for cooling above. The two choices can therefore differ.
            if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
            {
                datas[2] = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
            }
            else
            {
                datas[2] = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
            }
            return datas;
        }
        /// <summary>
        /// 標準単位系テータ
        /// </summary>
        public double[] get_Default_IndoorTemp_VRF_StdUnit()
        {
            // Numeric twin of get_Default_IndoorTemp_VRF. It returns [cooling dry bulb, computed
            // humidity, heating temperature] with no display conversion.
            double[] datas = new double[3];
            string ls_tmpT = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
            // Here a single standard-unit flag picks both the cooling and the heating column. A
            // value of 1 selects the F-suffixed columns.
            int li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
            if (li_Unit == 1)
            {
                ls_tmpT = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
            }
            
            string tmpH = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_tmpT));
            datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_tmpT);
            datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tmpH);
            // Same unit flag as the cooling column, so cooling and heating values are always in
            // the same unit in this array.
            if (li_Unit == 1)
            {
                datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString());
            }
            else
            {
                datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString());
            }
            return datas;
        }
        public string[] get_Default_RequiredCapa_VRF()
        {
            // Result order is TC, SC, HC. The "Capacity" display preference decides the source
            // columns and the formatting.
            string[] datas = new string[3] { "0", "0", "0" };
            // Preference "2" reads the BTU columns and formats them with BTU2strBTU, and "0"
            // returns the stored kW strings as they are. Every other value converts the kW columns
            // through CnvertKW2ActCapacity.
            if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "2")
            {
                datas[0] = UC.BTU2strBTU(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString()));
                datas[1] = UC.BTU2strBTU(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString()));
                datas[2] = UC.BTU2strBTU(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString()));
            }
            else if (Utils._dtPrefernce.Rows[0]["Capacity"].ToString() == "0")
            {
                datas[0] = Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString();
                datas[1] = Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString();
                datas[2] = Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString();
            }
            else
            {
                // Fallback branch for any Capacity preference other than 0 or 2. Each of the three
                // kW values is converted separately, reusing tmp.
                double tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                datas[0] = UC.CnvertKW2ActCapacity(tmp);
                tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                datas[1] = UC.CnvertKW2ActCapacity(tmp);
                tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
                datas[2] = UC.CnvertKW2ActCapacity(tmp);
            }
            return datas;
        }
        public double[] get_Default_RequiredCapa_VRF_StdUnit()
        {
            double[] datas = new double[3];
            // Same branching as the string version, but keyed on the standard-unit table at
            // Utils._strPref[6]. Values stay numeric, and non-0/2 units go through
            // CnvertKW2StdCapacity.
            int li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[6]].ToString());
            if (li_Unit == 2)
            {
                datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString());
                datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString());
                datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString());
            }
            else if (li_Unit == 0)
            {
                datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
            }
            else
            {
                double tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                datas[0] = UC.CnvertKW2StdCapacity(tmp);
                tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                datas[1] = UC.CnvertKW2StdCapacity(tmp);
                tmp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
                datas[2] = UC.CnvertKW2StdCapacity(tmp);
            }
            return datas;
        }

        /// <summary>
        /// user Defaultの屋外取入れ温度
        /// </summary>
        public string[] get_Default_IndoorTemp_OAT()
        {
            // Five slots: the two converted cooling values, the heating temperature, and the raw
            // Idx_Inside_C and Idx_Inside_H strings.
            string[] datas = new string[5] {"0", "0", "0", "0", "0"};
            string str1 = "";
            string str2 = "";
            string ls_tmp = Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
            {
                ls_tmp = Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString();
            }
            // For the outdoor-air unit the cooling humidity is read from the stored OAU_RH_C
            // column, unlike the indoor variant, which computes it.
            string tmpH = Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString();
            UC.CnvertActIndrCondition(ls_tmp, tmpH, out str1, out str2);
            datas[0] = str1;
            datas[1] = str2;
            if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
            {
                datas[2] = Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString();
            }
            else
            {
                datas[2] = Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString();
            }
            // The inside-blow indexes are passed through untouched.
            // Get_DXUnit_Discharge_DafaultTemp uses the same columns to look up discharge
            // conditions.
            datas[3] = Utils._dtUserDefault.Rows[0]["Idx_Inside_C"].ToString();
            datas[4] = Utils._dtUserDefault.Rows[0]["Idx_Inside_H"].ToString();
            return datas;
        }

        /// <summary>
        /// 標準単位系テータ
        /// </summary>
        public double[] get_Default_IndoorTemp_OAT_StdUnit(int pi_INDR_Type, out int[] pi_Idxes)
        {
            // datas holds [cooling dry bulb, humidity, heating temperature] as numbers. pi_Idxes
            // always receives both inside-blow indexes, whichever branch runs.
            double[] datas = new double[3];
            pi_Idxes = new int[2];
            string tmpT1 = "";
            string tmpH1 = "";
            string tmpT2 = "";
            // Only type 30002 takes the OAU columns here, and it picks the heating column by the
            // standard-unit flag. Any other type uses the indoor cooling defaults with computed
            // humidity, but takes the OAU heating column chosen by the display preference.
            if (pi_INDR_Type == 30002)
            {
                tmpT1 = Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString();
                int li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
                if(li_Unit == 1)
                {
                    tmpT1 = Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString();
                }
                tmpH1 = Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString();
                if(li_Unit == 1)
                {
                    tmpT2 = Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString();
                }
                else
                {
                    tmpT2 = Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString();
                }
            }
            else
            {
                tmpT1 = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    tmpT1 = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                }
                tmpH1 = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(tmpT1));
                // In this branch the heating OAU column follows the display preference
                // "Temperature", not li_Unit as in the 30002 branch.
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    tmpT2 = Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString();
                }
                else
                {
                    tmpT2 = Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString();
                }
            }
            datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tmpT1);
            datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tmpH1);
            datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tmpT2);

            // The indexes are converted to int after the temperatures and do not depend on
            // pi_INDR_Type.
            pi_Idxes[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_C"].ToString());
            pi_Idxes[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_H"].ToString());
            return datas;
        }
        /// <summary>
        /// user Default OAT屋外の冷房温度
        /// </summary>
        public string[] get_Default_OutsideTempC_OAT(int pi_INDR_Type)
        {
            // Returns only the two cooling strings from CnvertActIndrCondition. The source values
            // depend on the indoor type.
            string[] datas = new string[2] { "0", "0"};
            string str1 = "";
            string str2 = "";
            string ls_tmpT = "";
            string tmpH = "";
            // Types 30002 and 30005 use the outdoor-air defaults with stored humidity. Every other
            // type uses the indoor defaults with humidity computed from the temperature.
            if (pi_INDR_Type == 30002 || pi_INDR_Type == 30005)
            {
                ls_tmpT = Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    ls_tmpT = Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString();
                }
                tmpH = Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString();
            }
            else
            {
                ls_tmpT = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 1)
                {
                    ls_tmpT = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                }
                // Humidity is derived from the selected temperature string, so the call must come
                // after the CF/C column choice.
                tmpH = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_tmpT));
            }
            UC.CnvertActIndrCondition(ls_tmpT, tmpH, out str1, out str2);
            datas[0] = str1;
            datas[1] = str2;
            return datas;
        }

        /// <summary>
        /// user Default OAT室内の暖房温度
        /// </summary>
        public string DxKit_UserDefault_HeatingTemp(int pi_INDR_Type)
        {
            // Returns the raw stored string. An empty string is returned only if the chosen column
            // is empty, since every branch assigns.
            string datas = "";
            // Same type split as get_Default_OutsideTempC_OAT. In both branches the F or C column
            // is chosen by the display preference "Temperature".
            if (pi_INDR_Type == 30002 || pi_INDR_Type == 30005)
            {
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    datas = Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString();
                }
                else
                {
                    datas = Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString();
                }
            }
            else
            {
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    datas = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                }
                else
                {
                    datas = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                }
            }
            return datas;
        }

        /// <summary>
        /// 単位系
        /// </summary>
        public void Set_CmbBox_DropDwnList(System.Windows.Forms.ComboBox p_CombBox)
        {
            // Only Mode 1 locks the combo box to DropDownList. Other modes leave its current
            // style, and this method never resets it.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                p_CombBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// UserDefaultで設定してある室内側の吹き出し温度を返す。
        /// </summary>
        public string[] Get_DXUnit_Discharge_DafaultTemp()
        {
            // Slots are cooling dry bulb, cooling wet bulb and heating dry bulb. Each stays ""
            // when its lookup returns no rows.
            string[] datas = new string[3] {"", "", ""};
            
            // UserDefaultで設定してある室内側の吹き出し温度を取得
            int li_AirFlowC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_C"].ToString());
            // The user-default Idx_Inside_C value selects the row of the cooling discharge table.
            // The heating lookup below does the same with Idx_Inside_H.
            DataTable dtTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", li_AirFlowC);
            if (dtTemp.Rows.Count > 0)
            {
                datas[0] = dtTemp.Rows[0]["DBT_C"].ToString();
                datas[1] = dtTemp.Rows[0]["WBT_C"].ToString();
                // Any nonzero display-unit value, not just 1, switches to the F columns.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString()) != 0)
                {
                    datas[0] = dtTemp.Rows[0]["DBT_F"].ToString();
                    datas[1] = dtTemp.Rows[0]["WBT_F"].ToString();
                }
            }
            int li_AirFlowH = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_H"].ToString());
            // dtTemp is reused for the heating lookup. Only the dry bulb is taken for heating, so
            // there is no wet-bulb slot for it.
            dtTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("H", li_AirFlowH);
            if (dtTemp.Rows.Count > 0)
            {
                datas[2] = dtTemp.Rows[0]["DBT_C"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString()) != 0)
                {
                    datas[2] = dtTemp.Rows[0]["DBT_F"].ToString();
                }
            }
            return datas;
        }
        public double[] Get_DXUnit_Discharge_DafaultTemp_StdUnit()
        {
            // Numeric twin of Get_DXUnit_Discharge_DafaultTemp. Slots stay 0 when a lookup finds
            // no row, and the unit comes from the standard-unit table instead of the display
            // preference.
            double[] datas = new double[3] { 0, 0, 0 };
            // Read once and applied to both the cooling and the heating lookup.
            int li_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
            // UserDefaultで設定してある室内側の吹き出し温度を取得
            int li_AirFlowC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_C"].ToString());
            DataTable dtTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", li_AirFlowC);
            if (dtTemp.Rows.Count > 0)
            {
                datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double( dtTemp.Rows[0]["DBT_C"].ToString());
                datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTemp.Rows[0]["WBT_C"].ToString());
                if (li_Unit != 0)
                {
                    datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTemp.Rows[0]["DBT_F"].ToString());
                    datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTemp.Rows[0]["WBT_F"].ToString());
                }
            }
            int li_AirFlowH = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["Idx_Inside_H"].ToString());
            dtTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("H", li_AirFlowH);
            if (dtTemp.Rows.Count > 0)
            {
                datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTemp.Rows[0]["DBT_C"].ToString());
                if (li_Unit != 0)
                {
                    datas[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTemp.Rows[0]["DBT_F"].ToString());
                }
            }
            return datas;
        }

        /// <summary>
        /// UserDefaultの室外側の気温を返す。pi_Kind 0:室内側で計算、それ以外：室外側で計算
        /// </summary>
        public double[] Get_ML_Outside_DafaultTemp_StdUnit(int pi_Kind)
        {
            // Returns [cooling dry bulb, heating dry bulb] of the outdoor defaults.
            double[] datas = new double[2];
            int unit_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
            // Kind 0 reads the unit from the standard-unit table. Any other kind reads it from the
            // display preference at the same key, so the same stored defaults can come back in
            // different units.
            if (pi_Kind != 0)
            {
                unit_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());
            }
            if (unit_Type == 1)
            {
                // 冷房時乾球温度（℃F）
                datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString());
                // 暖房時 乾球温度（℃F）
                datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString());

            }
            else
            {
                // 冷房時乾球温度（℃C）
                datas[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString());
                // 暖房時 乾球温度（℃C）
                datas[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString());
            }

            return datas;
        }
        // Unitによって定格風量をDefaultにセットする。
        public double[] Get_AirFlowDefault_StdUnit(string ps_Series, string ps_INDR_Type)
        {
            // Both values come from one lookup by series and indoor type. Each is parsed
            // separately.
            double[] datas = new double[2] { 0, 0 };
            string str_AirFlow = "0";
            string str_Pressure = "0";
            ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow(ps_Series, ps_INDR_Type, out str_AirFlow, out str_Pressure);

            double tmpAirFlow = 0;
            // A string that does not parse as a double becomes 0 rather than raising an error.
            if (double.TryParse(str_Pressure, out tmpAirFlow) == false)
            {
                tmpAirFlow = 0;
            }
            datas[0] = tmpAirFlow;

            double tmpPress = 0;
            if (double.TryParse(str_AirFlow, out tmpPress) == false)
            {
                tmpPress = 0;
            }
            datas[1] = tmpPress;
            return datas;
        }
        public double[] Get_AirFlowDefault_StdUnit_SN(string ps_INDR_Model)
        {
            // SN variant keyed by indoor model instead of series and type. Parsing and the 0
            // fallback are the same as in Get_AirFlowDefault_StdUnit.
            double[] datas = new double[2] { 0, 0 };
            string str_AirFlow = "0";
            string str_Pressure = "0";
            ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrModel_RerAirFlow_SN( ps_INDR_Model, out str_AirFlow, out str_Pressure);

            double tmpAirFlow = 0;
            if (double.TryParse(str_Pressure, out tmpAirFlow) == false)
            {
                tmpAirFlow = 0;
            }
            datas[0] = tmpAirFlow;

            double tmpPress = 0;
            if (double.TryParse(str_AirFlow, out tmpPress) == false)
            {
                tmpPress = 0;
            }
            datas[1] = tmpPress;
            return datas;
        }
        // 代表現地配管長を返す
        public double[] Get_default_ActualPipeLength_StdUnit(string ps_Series, string pw_OutDR_Type, out int pi_HiLow)
        {
            // Defaults when the outdoor type has no row: HiLow 1 and all three lengths 0.
            pi_HiLow = 1;
            double[] datas = new double[3] { 0, 0, 0 };
            int li_OutDRType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_OutDR_Type);
            // pw_OutDR_Type is converted to int before the lookup, so the caller can pass the type
            // as text.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(ps_Series, li_OutDRType);
            if (dt.Rows.Count > 0)
            {
                // 実長
                datas[0] = UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ActPLength"].ToString()));
                // 配管落差
                double tmpNumD = UC.round_Baselength( ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["HeightDiff"].ToString()));
                // The sign of the rounded height difference becomes the HiLow code: 0 gives 1,
                // negative gives 2 with the magnitude kept, positive gives 0. For example, −3.0
                // yields HiLow 2 and datas[1] = 3.0.
                if (tmpNumD == 0)
                {
                    pi_HiLow = 1;
                }
                else if (tmpNumD < 0)
                {
                    pi_HiLow = 2;
                    tmpNumD = -tmpNumD;
                }
                else
                {
                    pi_HiLow = 0;
                }
                // Always non-negative after the sign handling above.
                datas[1] = tmpNumD;
                // 屋外ユニット設置口高さ
                datas[2] = UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["OtBPLength"].ToString()));
            }
            return datas;
        }

        public int Control_DisplayItem(int pi_Kind)
        {
            // Stays 0 for any kind not handled by the switch, so the caller gets no Y offset.
            int li_MoveY = 0;
            bool[] bFlg = new bool[4] { false, false, false, false };
            // bFlg[i] is the visibility wish for group-box slot i (0–3). Each case fills the flags
            // from display items and passes them to one layout helper, which returns the bottom Y.
            switch(pi_Kind)
            {
                // Kinds 1 and 5 share one layout. Display items 1–4 drive the four slots directly.
                case 1:     // VRF Indoor
                case 5:     // VRF Indoor copy 
                    bFlg[1] = false;
                    bFlg[2] = false;
                    bFlg[3] = false;
                    bFlg[0] = Enable_displayItem(1);     // indoor  % Airflow Pressure
                    bFlg[1] = Enable_displayItem(2);     // Cooling
                    bFlg[2] = Enable_displayItem(3);     // Heating
                    bFlg[3] = Enable_displayItem(4);     // hight diff len
                    li_MoveY = Indoor_VRFSystem(bFlg);
                    break;
                // The outdoor-unit layout reads flags 0 and 1 for the label pairs and flag 3 for
                // the room box. Flag 2 is not used by that helper.
                case 2:     // OutdoorUnit
                    bFlg[0] = false;     // Airflow Static presser
                    bFlg[1] = false;     // Room temp
                    bFlg[0] = Enable_displayItem(1);     // indoor  % Airflow Pressure
                    bFlg[1] = Enable_displayItem(5);     // Main
                    bFlg[2] = false;
                    bFlg[3] = Enable_displayItem(4);     // hight diff len
                    li_MoveY = OutdoorUnit_System(bFlg);
                    break;
                case 3:     // DXKit
                    bFlg[0] = false;     // Airflow Static presser
                    bFlg[1] = false;     // Room temp
                    
                    bFlg[0] = Enable_displayItem(1);     // indoor  % Airflow Pressure
                    bFlg[1] = Enable_displayItem(5);     // Main
                    // For DX-kit type 30001, display item 1 drives flag 1 instead of flag 0, and
                    // flag 0 is forced off. If item 1 is also disabled, both flags are false and
                    // DXKit_System collapses the two boxes.
                    if (gi_DXKit == 30001)
                    {
                        bFlg[0] = false;
                        bFlg[1] = Enable_displayItem(1);
                    }
                    bFlg[2] = false;
                    bFlg[3] = Enable_displayItem(4);     // hight diff len
                    li_MoveY = DXKit_System(bFlg);
                    break;
                // Only the first two flags can be true here, so Indoor_VRFSystem always hides
                // boxes 2 and 3 for this kind.
                case 4:     // Protoecol Indoor
                    bFlg[0] = false;     // Room temp
                    bFlg[1] = false;
                    bFlg[2] = false;
                    bFlg[3] = false;
                    bFlg[0] = Enable_displayItem(1);     // indoor  % Airflow Pressure
                    bFlg[1] = Enable_displayItem(2);     // Cooling
                    li_MoveY = Indoor_VRFSystem(bFlg);
                    break;
                // Same flags as case 3 but without the 30001 rule.
                case 6:     // DXKit
                    bFlg[0] = false;     // Airflow Static presser
                    bFlg[1] = false;     // Room temp
                    bFlg[0] = Enable_displayItem(1);     // indoor  % Airflow Pressure
                    bFlg[1] = Enable_displayItem(5);     // Main
                    bFlg[2] = false;
                    bFlg[3] = Enable_displayItem(4);     // hight diff len
                    li_MoveY = DXKit_System(bFlg);
                    break;
                default:
                    break;
            }

            // Bottom Y of the last placed box, as returned by the chosen helper.
            return li_MoveY;
        }
        private int Indoor_VRFSystem(bool[] pb_BoxVsbl)
        {
            // Box 0's current position is the origin for the stacked layout. Callers must not have
            // moved box 0 away from where the stack should start.
            int li_X = g_GrBoxs[0].Location.X;
            int li_Y = g_GrBoxs[0].Location.Y;
            int li_Max_Y = 0;

            int li_GB_X = li_X;
            int li_GB_Y = li_Y;
            System.Drawing.Point tmpPnt = new System.Drawing.Point();
            // Flags 0 and 1 both control the cooling/heating pair, so the pair is placed once if
            // either is set. Flags 2 and 3 stack their own boxes below it.
            for (int ii = 0; ii < pb_BoxVsbl.Length; ii++)
            {
                if (pb_BoxVsbl[ii])
                {
                    li_GB_X = li_X;
                    // The pair is placed as a unit: box 0 at the origin, box 1 two pixels below
                    // it.
                    if (ii == 0)
                    {
                        // C/H
                        g_GrBoxs[0].Visible = true;
                        tmpPnt.X = li_GB_X;
                        tmpPnt.Y = li_GB_Y;
                        g_GrBoxs[0].Location = tmpPnt;
                        g_GrBoxs[1].Visible = true;
                        // Example: origin Y 10 and box 0 height 100 put box 1 at Y 112. If box 1
                        // is 80 high, the next Y becomes 10 + 100 + 80 + 2 = 192.
                        li_GB_Y += g_GrBoxs[0].Height + 2;
                        tmpPnt.X = li_GB_X;
                        tmpPnt.Y = li_GB_Y;
                        g_GrBoxs[1].Location = tmpPnt;
                        // The next Y is recomputed from the origin instead of adding to li_GB_Y,
                        // so it equals the bottom edge of box 1.
                        li_GB_Y = li_Y + g_GrBoxs[0].Height + g_GrBoxs[1].Height + 2;
                    }
                    else if (ii == 1)
                    {
                        // Flag 1 places the pair only when flag 0 did not, so the pair is never
                        // positioned twice.
                        if (!pb_BoxVsbl[0])
                        {
                            g_GrBoxs[0].Visible = true;
                            tmpPnt.X = li_GB_X;
                            tmpPnt.Y = li_GB_Y;
                            g_GrBoxs[0].Location = tmpPnt;
                            g_GrBoxs[1].Visible = true;
                            li_GB_Y += g_GrBoxs[0].Height + 2;
                            tmpPnt.X = li_GB_X;
                            tmpPnt.Y = li_GB_Y;
                            g_GrBoxs[1].Location = tmpPnt;
                            li_GB_Y = li_Y + g_GrBoxs[0].Height + g_GrBoxs[1].Height + 2;
                        }
                    }
                    else
                    {
                        // Slots 2 and 3 stack one after another with a 2-pixel gap.
                        g_GrBoxs[ii].Visible = true;
                        tmpPnt.X = li_GB_X;
                        tmpPnt.Y = li_GB_Y;
                        g_GrBoxs[ii].Location = tmpPnt;
                        li_GB_Y += g_GrBoxs[ii].Height + 2;
                    }
                }
                else
                {
                    // Box 1 is hidden only when both pair flags are off. If flag 0 placed the
                    // pair, a false flag 1 leaves box 1 visible.
                    if(ii == 1)
                    {
                        // C/H
                        if (!pb_BoxVsbl[0])
                        {
                            g_GrBoxs[ii].Visible = false;
                        }
                    }
                    else
                    {
                        g_GrBoxs[ii].Visible = false;
                    }
                }
            }

            // When no flag is set, li_GB_Y is still the origin Y, so the returned bottom equals
            // box 0's top.
            li_Max_Y = li_GB_Y;
            return li_Max_Y;
        }
        private int OutdoorUnit_System(bool[] pb_BoxVsbl)
        {
            // Boxes 0 and 1 keep their visibility here. This helper switches labels inside them,
            // shrinks them when both flags are off, and restacks box 1 and room box 3.
            int li_X = g_GrBoxs[0].Location.X;
            int li_Y = g_GrBoxs[0].Location.Y;
            int li_Max_Y = 0;
            int li_GB_Y = li_Y;

            System.Drawing.Point tmpPnt = new System.Drawing.Point();

            // With both flags off, labels 2 and 5 take the places of labels 0 and 3. Boxes 0 and 1
            // shrink to 50 pixels.
            if (pb_BoxVsbl[0] == false && pb_BoxVsbl[1] == false)
            {
                g_labels[0].Visible = false;
                g_labels[1].Visible = false;
                tmpPnt.X = g_labels[0].Location.X;
                tmpPnt.Y = g_labels[0].Location.Y;
                g_labels[2].Location = tmpPnt;
                g_labels[2].Visible = true;
                g_GrBoxs[0].Height = 50;

                g_labels[3].Visible = false;
                g_labels[4].Visible = false;
                tmpPnt.X = g_labels[3].Location.X;
                tmpPnt.Y = g_labels[3].Location.Y;
                g_labels[5].Location = tmpPnt;
                g_labels[5].Visible = true;
                g_GrBoxs[1].Height = 50;
            }
            else
            {
                // Otherwise each flag shows or hides one label pair: flag 0 controls labels 0 and
                // 3, and flag 1 controls labels 1 and 4.
                if (!pb_BoxVsbl[0])
                {
                    g_labels[0].Visible = false;
                    g_labels[3].Visible = false;
                }
                else
                {
                    g_labels[0].Visible = true;
                    g_labels[3].Visible = true;
                }
                if (!pb_BoxVsbl[1])
                {
                    g_labels[1].Visible = false;
                    g_labels[4].Visible = false;
                }
                else
                {
                    g_labels[1].Visible = true;
                    g_labels[4].Visible = true;
                }
            }

            // Box 1 is re-anchored 2 pixels below box 0 using box 0's possibly reduced height.
            // Example: Y 10 with heights 50 and 50 gives box 1 at Y 62 and the next Y at 112.
            tmpPnt.X = g_GrBoxs[0].Location.X;
            tmpPnt.Y = g_GrBoxs[0].Location.Y + g_GrBoxs[0].Height + 2;
            g_GrBoxs[1].Location = tmpPnt;
            li_GB_Y = li_Y + g_GrBoxs[0].Height + g_GrBoxs[1].Height + 2;

            // Box 3 is hidden or stacked below box 1. When shown, its own Visible state is left
            // unchanged, and only its location moves.
            if (!pb_BoxVsbl[3])
            {
                g_GrBoxs[3].Visible = false;
            }
            else if (pb_BoxVsbl[3])
            {
                tmpPnt.X = g_GrBoxs[0].Location.X;
                tmpPnt.Y = li_GB_Y;
                g_GrBoxs[3].Location = tmpPnt;
                li_GB_Y += g_GrBoxs[3].Height + 2;
            }
            li_Max_Y = li_GB_Y;

            return li_Max_Y;
        }
        private int DXKit_System(bool[] pb_BoxVsbl)
        {
            // Returns 0 unless both top flags are off. In that case both boxes shrink to 50 pixels
            // and the returned value is that height, not an absolute Y.
            int li_Max_Y = 0;

            if (pb_BoxVsbl[0] == false && pb_BoxVsbl[1] == false)
            {
                g_GrBoxs[0].Height = 50;
                g_GrBoxs[1].Height = 50;
                li_Max_Y = 50;
            }

            // Only the room box's visibility is handled. Box positions are not changed in this
            // layout.
            if (!pb_BoxVsbl[3])
            {
                g_GrBoxs[3].Visible = false;
            }
            return li_Max_Y;
        }

        /// <summary>
        /// 室外側の入力欄の表示をコントロールして、入力欄の座標値を再計算する
        /// </summary>
        public int Control_OutdoorDisplayItem(int pi_Kind)
        {
            // Same contract as Control_DisplayItem, for the outdoor input panel. Kinds other than
            // 1–4 return 0 and change nothing.
            int li_MoveY = 0;
            bool[] bFlg = new bool[4] { false, false, false, false };
            switch (pi_Kind)
            {
                // For kinds 1 and 2, slot 1 (pipe length and heights) is always shown. Slot 3 is
                // ignored because Outdoor_VRFSystem only walks slots 0–2.
                case 1:     // VRF Outdoor SI
                case 2:     // VRF Outdoor Ft
                    bFlg[0] = Enable_displayItem(5);    // Colincident Outdoor temp
                    bFlg[1] = true;    // Actual Pipe Length, hight differencen, Outdoor unit installation height
                    bFlg[2] = Enable_displayItem(8);    // Refrigerant piping auto-sizing
                    bFlg[3] = false;
                    li_MoveY = Outdoor_VRFSystem(bFlg);
                    break;
                // For this kind the always-shown pipe-length group sits in slot 2, and slot 1
                // follows display item 1.
                case 3:     // VRF Outdoor SN/MT/ML
                    bFlg[0] = Enable_displayItem(5);    // Colincident Outdoor temp
                    bFlg[1] = Enable_displayItem(1);    // Conform Exdegree 
                    bFlg[2] = true;    // Actual Pipe Length, hight differencen, Outdoor unit installation height
                    bFlg[3] = false;    // Main
                    li_MoveY = Outdoor_VRFSystem(bFlg);
                    break;
                // The single-unit layout uses all four flags and also positions boxes 4–6 and both
                // frames.
                case 4:     // SingleUnit
                    bFlg[0] = Enable_displayItem(2);    // Pipe length correciton factor 
                    bFlg[1] = Enable_displayItem(1);    // Maximum pipe length H.P.
                    bFlg[2] = Enable_displayItem(5);    // Colincident Outdoor temp
                    bFlg[3] = Enable_displayItem(3);    // Room temp
                    li_MoveY = Outdoor_SingleSystem(bFlg);
                    break;
                default:
                    break;
            }

            return li_MoveY;
        }
        private int Outdoor_VRFSystem(bool[] pb_BoxVsbl)
        {
            // Stacks slots 0–2 from box 0's position with 1-pixel gaps, skipping hidden ones.
            // Example: origin Y 10, box 0 of height 60 shown, box 1 hidden, box 2 of height 40
            // shown; box 2 goes to Y 71 and 112 is returned.
            int li_X = g_GrBoxs[0].Location.X;
            int li_Y = g_GrBoxs[0].Location.Y;
            int li_Max_Y = 0;

            int li_GB_X = li_X;
            int li_GB_Y = li_Y;
            System.Drawing.Point tmpPnt = new System.Drawing.Point();
            // Fixed bound of 3, so pb_BoxVsbl[3] is never read here.
            for (int ii = 0; ii < 3; ii++)
            {
                if (pb_BoxVsbl[ii])
                {
                    g_GrBoxs[ii].Visible = true;
                    tmpPnt.X = li_GB_X;
                    tmpPnt.Y = li_GB_Y;
                    g_GrBoxs[ii].Location = tmpPnt;
                    // Only visible boxes advance the Y, so hidden boxes leave no gaps.
                    li_GB_Y += g_GrBoxs[ii].Height + 1;
                }
                else
                {
                    g_GrBoxs[ii].Visible = false;
                }
            }
            li_Max_Y = li_GB_Y;

            return li_Max_Y;
        }
        private int Outdoor_SingleSystem(bool[] pb_BoxVsbl)
        {
            int li_Max_Y = 0;
            int li_X = g_GrBoxs[0].Location.X;
            int li_Y = g_GrBoxs[0].Location.Y;
            int li_V2_OffsetY = g_GrBoxs[2].Location.Y;
            int li_GB_X = li_X;
            int li_GB_Y = li_Y;

            System.Drawing.Point tmpPnt = new System.Drawing.Point();

            // Box 0 keeps its position. Only its visibility and its height's share of the next Y
            // are decided here.
            if (pb_BoxVsbl[0])
            {
                g_GrBoxs[0].Visible = true;
                li_GB_Y += g_GrBoxs[0].Height + 1;
            }
            else
            {
                g_GrBoxs[0].Visible = false;
            }

            // Boxes 1 and 2 share one row, with box 2 placed 2 pixels to the right of box 1. The
            // row is skipped entirely when both are off.
            if (!pb_BoxVsbl[1] && !pb_BoxVsbl[2])
            {
                g_GrBoxs[1].Visible = false;
                g_GrBoxs[2].Visible = false;
            }
            else
            {
                tmpPnt.X = li_GB_X;
                tmpPnt.Y = li_GB_Y;
                // Box 1 is moved only when shown. A hidden box 1 keeps its old location, which box
                // 2 still uses for its X below.
                if (pb_BoxVsbl[1])
                {
                    g_GrBoxs[1].Visible = true;
                    g_GrBoxs[1].Location = tmpPnt;
                }
                else
                {
                    g_GrBoxs[1].Visible = false;
                }

                if (pb_BoxVsbl[2])
                {
                    // X comes from box 1's location and width even when box 1 is hidden, so box 2
                    // keeps a fixed column.
                    tmpPnt.X = g_GrBoxs[1].Location.X + g_GrBoxs[1].Width + 2;
                    g_GrBoxs[2].Visible = true;
                    g_GrBoxs[2].Location = tmpPnt;
                }
                else
                {
                    g_GrBoxs[2].Visible = false;
                }
                // The shared row always advances by box 1's height, even when only box 2 is shown.
                li_GB_Y += g_GrBoxs[1].Height + 1;
            }
            if (pb_BoxVsbl[3])
            {
                tmpPnt.X = li_GB_X;
                tmpPnt.Y = li_GB_Y;
                g_GrBoxs[3].Visible = true;
                g_GrBoxs[3].Location = tmpPnt;
                li_GB_Y += g_GrBoxs[3].Height + 1;
            }
            else
            {
                g_GrBoxs[3].Visible = false;
            }
           
            // li_Max_Y is an absolute Y measured from box 0's top, and it becomes the height of
            // inner frame 1. Inner content positions are therefore relative to that frame.
            g_BigGrBoxs[1].Visible = true;
            li_Max_Y = li_GB_Y;
            g_BigGrBoxs[1].Height = li_Max_Y;

            // Box 4 goes 1 pixel below inner frame 1, using the frame's new height.
            li_GB_Y = g_BigGrBoxs[1].Location.Y + g_BigGrBoxs[1].Height + 1;
            tmpPnt.X = li_GB_X;
            tmpPnt.Y = li_GB_Y;
            g_GrBoxs[4].Visible = true;
            g_GrBoxs[4].Location = tmpPnt;
            li_GB_Y += g_GrBoxs[4].Height + 4;
            li_GB_Y += g_Btn.Height + 2;

            // The outer frame height adds the inner frame's top, box 4, the button and fixed gaps
            // to the inner height. Example: inner height 200, frame Y 20, box 4 height 60, button
            // 30: 200 + 20 + 60 + 2 + 30 + 5 = 317.
            li_Max_Y += g_BigGrBoxs[1].Location.Y + g_GrBoxs[4].Height + 2 + g_Btn.Height + 5;
            g_BigGrBoxs[0].Visible = true;
            g_BigGrBoxs[0].Height = li_Max_Y;
            li_GB_Y = g_BigGrBoxs[0].Location.Y + g_BigGrBoxs[0].Height + 1;

            // Boxes 5 and 6 keep their own X and stack below outer frame 0 with 1-pixel and
            // 2-pixel gaps.
            tmpPnt.X = g_GrBoxs[5].Location.X;
            tmpPnt.Y = li_GB_Y;
            g_GrBoxs[5].Visible = true;
            g_GrBoxs[5].Location = tmpPnt;
            li_GB_Y += g_GrBoxs[5].Height + 1;

            tmpPnt.X = g_GrBoxs[6].Location.X;
            tmpPnt.Y = li_GB_Y;
            g_GrBoxs[6].Visible = true;
            g_GrBoxs[6].Location = tmpPnt;
            li_GB_Y += g_GrBoxs[6].Height + 2;

            // Unlike the other helpers, the result is the bottom Y below box 6, measured from
            // outer frame 0's position.
            return li_GB_Y;
        }

        /// <summary>
        /// 指定した室外機に接続された室内機の能力を再計算する
        /// </summary>
        /// <param name="pi_Kind">0:V2、2:FM、それ以外：テーブル計算</param>
        /// <param name="OutdrIdx">室外機インデックス</param>
        public void Recalc_ConnectedUnit(int pi_Kind, string OutdrIdx)
        {
            // The calculators are created before the empty-index check. An empty index returns
            // without touching any data.
            Outdoor_Capa_Class Outdoor_Capa = new Outdoor_Capa_Class(); 
            CommonModule objCM = new CommonModule();
            if (OutdrIdx == "")
            {
                return;
            }
            DataTable indoorTable = Utils._dstIndoor.Tables[0];// Indoorデータテーブル
            // Outdoor rows are keyed by (Outdr_Index, Series). An index not present for the
            // current Utils._Series leaves everything unchanged.
            DataRow outdoorRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { OutdrIdx, Utils._Series });
            if (outdoorRow != null)
            {
                // The calculators work on the shared buffer row, so the outdoor row is copied in
                // before the calculation and copied back afterwards.
                Utils._dtRowOutdoor.ItemArray = outdoorRow.ItemArray;
                // IndoorデータとOutdoorデータが一致するレコードを選択
                DataRow[] indoors = indoorTable.Select("Outdr_Index = " + OutdrIdx);
                // Outdr_Index is concatenated unquoted into the filter, so it must be numeric
                // text. When it matches no indoor units, no recalculation happens and the outdoor
                // row is not rewritten.
                if (indoors.Length != 0)// 該当するIndoorデータがあれば
                {
                    // The calculation works on a detached copy with the same schema and key. The
                    // original rows are only overwritten once the results exist.
                    DataTable myDT = indoorTable.Clone();   // Indoorデータのテーブルフォーマットコピー
                    myDT.Rows.Clear();                       // コピーしたIndoorデータテーブルのレコードをクリア
                    for (int ii = 0; ii < indoors.Length; ii++) // 該当するIndoorデータ数分ループ
                    {
                        DataRow dtr = myDT.NewRow();          // 新規レコードを作成
                        dtr.ItemArray = indoors[ii].ItemArray;// DataRowのコピー
                        myDT.Rows.Add(dtr);                  // 新規レコード追加
                    }
                    // Kind 0 uses the systemized calculation, and kind 2 first swaps in the FM
                    // capacity resources. Every other kind uses the table calculation.
                    if (pi_Kind == 0)
                    {
                        Outdoor_Capa.OutdoorSystemizedCalc(Utils._dtRowOutdoor, ref myDT);
                    }
                    else if (pi_Kind == 2)
                    {
                        initVRF_FM();
                        Outdoor_Capa.OutdoorSystemizedCalc_FM(Utils._dtRowOutdoor, true, ref myDT);
                    }
                    else
                    {
                        Outdoor_Capa.OutdoorSystemizedCalc_Table(Utils._dtRowOutdoor, ref myDT);
                    }

                    // Utils._dtRow_Outdoor->Capacity Dataset
                    outdoorRow.ItemArray = Utils._dtRowOutdoor.ItemArray;
                    // Results are matched back by (INDR_Index, Series). A copy row that is not
                    // found leaves its original row unchanged.
                    for (int ii = 0; ii < indoors.Length; ii++)
                    {
                        DataRow dtr = myDT.Rows.Find(new object[]{indoors[ii]["INDR_Index"].ToString(), Utils._Series });
                        if (dtr != null)
                        {
                            indoors[ii].ItemArray = dtr.ItemArray;
                            // Replace Outdoor Remocon
                            string li_Remocon1 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, indoors[ii]["INDR_Type"].ToString(), indoors[ii]["INDR_Model"].ToString(),indoors[ii]["RC1_Type"].ToString());
                            string li_Remocon2 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, indoors[ii]["INDR_Type"].ToString(), indoors[ii]["INDR_Model"].ToString(), indoors[ii]["RC2_Type"].ToString());
                            // The attachability result for each remote-controller slot is passed
                            // to ReplaceRC as a pair, and both may be rewritten.
                            objCM.ReplaceRC(ref li_Remocon1, ref li_Remocon2);
                            
                            indoors[ii]["RC1_Type"] = li_Remocon1;
                            indoors[ii]["RC2_Type"] = li_Remocon2;
                            // RC1_Type is finally taken from Add_Indispensable_Remocn, which
                            // receives the row with both replaced types already stored in it.
                            indoors[ii]["RC1_Type"] = objCM.Add_Indispensable_Remocn(indoors[ii]); 
                        }
                    }
                }
            }
        }

        private bool set_dtRowOutdoorInfo_SN(string Outdr_Index)
        {
            // Result reflects only the indoor side. A missing outdoor row leaves the outdoor
            // buffer as it was but can still return true.
            bool bRet = true;
            // Loads the outdoor buffer row first, because Recalc_ConnectedUnit_SN passes that
            // buffer to the SN calculation.
            DataRow outdoorRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { Outdr_Index, Utils._Series });
            if (outdoorRow != null)
            {
                Utils._dtRowOutdoor.ItemArray = outdoorRow.ItemArray;
            }
            
            // Only the first connected indoor unit is loaded. The SN path treats each outdoor unit
            // as having one indoor unit.
            DataRow[] indoors = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", Outdr_Index));
            if (indoors.Length != 0)
            {
                string ls_INDR_Index = indoors[0]["INDR_Index"].ToString();
                // outdoorRow is reused here to hold the indoor row found by (INDR_Index, Series).
                outdoorRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ls_INDR_Index, Utils._Series });
                if (outdoorRow != null)
                {
                    Utils._dtRowIndoor.ItemArray = outdoorRow.ItemArray;
                }
                else
                {
                    bRet = false;
                }
            }
            else
            {
                // No connected indoor unit means false, and the SN recalculation returns early.
                bRet = false;
            }
            return bRet;
        }
        // Set_UintData2Static_SN
        private void Set_UintData2Static_SN(DataRow pdtRow_Outdoor, DataRow pdtRowIndoor)
        {
            // The outdoor actual capacities are copied from the recalculated indoor unit's Act_TC,
            // Act_SC and Act_HC.
            pdtRow_Outdoor["ActCapa_C"] = pdtRowIndoor["Act_TC"];
            pdtRow_Outdoor["ActCapa_SC"] = pdtRowIndoor["Act_SC"];
            pdtRow_Outdoor["ActCapa_H"] = pdtRowIndoor["Act_HC"];

            // Writes the buffer back into the outdoor table row with the same key. Nothing is
            // written if the key is not found.
            DataRow dtr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRow_Outdoor["Outdr_Index"].ToString(), Utils._Series });
            if (dtr != null)
            {
                dtr.ItemArray = pdtRow_Outdoor.ItemArray;
            }

            if (pdtRowIndoor != null)
            {
                // Same first-row selection as set_dtRowOutdoorInfo_SN, so the indoor row read
                // earlier is the one overwritten here.
                DataRow[] indoors = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", pdtRowIndoor["Outdr_Index"].ToString()));
                if (indoors.Length != 0)
                {
                    string ls_INDR_Index = indoors[0]["INDR_Index"].ToString();
                    dtr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ls_INDR_Index, Utils._Series });
                    if (dtr != null)
                    {
                        dtr.ItemArray = pdtRowIndoor.ItemArray;
                    }
                }
            }
        }
        public void Recalc_ConnectedUnit_SN(string ps_Outdr_Index)
        {
            // Shows the wait cursor during the single-unit calculation and restores it at the end.
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
            Outdoor_Capa_Class Outdoor_Capa = new Outdoor_Capa_Class();
            // Fills both buffer rows. Returns with no change when the outdoor unit has no
            // connected indoor row.
            if (set_dtRowOutdoorInfo_SN(ps_Outdr_Index) == false)
                return;

            // The SN calculator takes a table, so the indoor buffer row is wrapped as the only row
            // of a schema copy.
            DataTable wdt_myDT = Utils._dstIndoor.Tables[0].Clone();   // Indoorデータのテーブルフォーマットコピー
            wdt_myDT.Clear();                       // コピーしたIndoorデータテーブルのレコードをクリア
            DataRow dtr = wdt_myDT.NewRow();          // 新規レコードを作成
            dtr.ItemArray = Utils._dtRowIndoor.ItemArray;// DataRowのコピー
            wdt_myDT.Rows.Add(dtr);                  // 新規レコード追加
            
            // The SN indoor capacity resources must be installed before the calculation reads
            // them. The outdoor resources are left as they were.
            initVRF_SN();
            Outdoor_Capa.OutdoorSystemizedCalc_SN(Utils._dtRowOutdoor, ref wdt_myDT);
            
            // The result comes back through the table and is copied into the buffer before being
            // stored in the datasets.
            Utils._dtRowIndoor.ItemArray = wdt_myDT.Rows[0].ItemArray;
            // Persists both buffers into Utils._dstOutdoor and Utils._dstIndoor.
            Set_UintData2Static_SN(Utils._dtRowOutdoor, Utils._dtRowIndoor);
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);

        }

        // ML室外コード
        public void Recalc_ConnectedUnit_ML(string ps_Outdr_Index)
        {
            // An empty index returns immediately. An index not found for the current series also
            // changes nothing.
            if (ps_Outdr_Index == "")
            {
                return;
            }
            DataTable indoorTable = Utils._dstIndoor.Tables[0];// Indoorデータテーブル
            DataRow outdoorRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (outdoorRow != null)
            {
                Utils._dtRowOutdoor.ItemArray = outdoorRow.ItemArray;
                // IndoorデータとOutdoorデータが一致するレコードを選択
                DataView dtView = new DataView(indoorTable);
                // Only current (FutureFlag = 0) units of this outdoor index and series are
                // recalculated. The series value passes through Utils.StringAdd before it goes
                // into the filter.
                dtView.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0", ps_Outdr_Index, Utils.StringAdd(Utils._Series));
                // The rows are ordered by connection position, matching the CnectOrder-keyed pipe
                // rows read by Get_PipeLength_Coeff.
                dtView.Sort = "CnectOrder";
                if (dtView.Count > 0)// 該当するIndoorデータがあれば
                {
                    // ToTable creates a detached copy, so the recalculation edits the copy and
                    // Set_UintData2Static_ML copies the results back.
                    DataTable myDT = dtView.ToTable();
                    // Also writes the outdoor actual capacities into Utils._dtRowOutdoor through
                    // Get_Outdoor_Capa_ML. That buffer is not copied back into the outdoor table
                    // here.
                    Recalc_Indoor_Capa_ML(Utils._dtRowOutdoor, myDT);
                    Set_UintData2Static_ML(ps_Outdr_Index, myDT);
                }
            }
        }
        private void Set_UintData2Static_ML(string ps_Outdr_Index,  DataTable pdt_Indoor)
        {
            // Each recalculated row replaces the dataset row with the same (INDR_Index, Series).
            // Rows that are not found are skipped.
            for (int ii = 0; ii < pdt_Indoor.Rows.Count; ii++)
            {
                // li_Remocon2 holds the indoor index used as part of the lookup key here.
                string li_Remocon2 = pdt_Indoor.Rows[ii]["INDR_Index"].ToString();
                DataRow dtr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_Remocon2, Utils._Series });
                if (dtr != null)
                {
                    dtr.ItemArray = pdt_Indoor.Rows[ii].ItemArray;
                }
            }
        }
        

        private void Recalc_Indoor_Capa_ML(DataRow pdtRowOutdoor, DataTable pdt_Indoors)
        {
            // Computes the outdoor unit's actual capacities and then shares them among the
            // connected indoor units in pdt_Indoors. It reads capacity shares by rank and applies
            // pipe-length coefficients, changing Act_TC, Act_SC and Act_HC in place.
            DataAccess_Class objDA = new DataAccess_Class();
            // Number of share columns summed by Calc_Total_IndoorCapa_ML (R1 to R6).
            int li_Limited_Cnct = 6;
            string ls_OutdrType = pdtRowOutdoor["Outdr_Type"].ToString();
            double[] dbTempData;
            string li_Model = pdtRowOutdoor["Outdr_Model"].ToString();
            int li_INDR_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["Position"].ToString());
            int li_CnctType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ML_Connectin_Nos(pdtRowOutdoor["Outdr_Model"].ToString());
            // Kind_Capa of the outdoor model, 0 when the model has no spec row.
            int li_KindCapa = get_Kind_Capa(li_Model);

            List<decimal> li_List_MbxINDR = new List<decimal>();
            int li_INDR_CD = 0;
            // Collects each indoor unit's model code, both as a sum that serves as a combination
            // number and as a list for ranking. Units whose model has no spec row add nothing to
            // either.
            for (int ii = 0; ii < pdt_Indoors.Rows.Count; ii++)
            {
                int wli_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[ii]["INDR_Model"].ToString());
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wli_INDR_Model);
                if (dt.Rows.Count > 0)
                {
                    int li_WK = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["INDR_ModelCD"].ToString());
                    li_INDR_CD += li_WK;
                    li_List_MbxINDR.Add(li_WK);
                }
            }
            // Sorted ascending, so an indoor unit's rank is the 1-based position of its code. For
            // example, codes [40, 25, 20] sort to [20, 25, 40], and a code of 25 has rank 2.
            li_List_MbxINDR.Sort();

            // Outdoor Maximum Capacity
            if (li_CnctType > 4)
            {
                // Connection counts above 4 take priority over Kind_Capa and use combination kind
                // 1 with the code sum. Kind_Capa 1 also uses the code sum, Kind_Capa 2 uses the
                // position, and every other case uses kind 0 with the position.
                dbTempData = Get_Outdoor_Capa_ML(1, li_INDR_CD, pdtRowOutdoor);
            }
            else if (li_KindCapa == 1)
            {
                dbTempData = Get_Outdoor_Capa_ML(li_KindCapa, li_INDR_CD, pdtRowOutdoor);
            }
            else if (li_KindCapa == 2)
            {
                dbTempData = Get_Outdoor_Capa_ML(li_KindCapa, li_INDR_Position, pdtRowOutdoor);
            }
            else
            {
                dbTempData = Get_Outdoor_Capa_ML(0, li_INDR_Position, pdtRowOutdoor);
            }
            // When pdtRowOutdoor is Utils._dtRowOutdoor, as in Recalc_ConnectedUnit_ML, these
            // reads see the capacities that Get_Outdoor_Capa_ML has just stored.
            double li_Act_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
            double li_Act_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_H"].ToString());
            double li_Act_SC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_SC"].ToString());
            // Each flag decides whether the outdoor capacity for that mode is shared out by rank.
            // A false flag keeps the per-unit values already in the rows.
            bool bFlgTC = true;
            bool bFlgHC = true;
            // For multi-connection or Kind_Capa 1 and 2 outdoor units, every indoor unit first
            // gets its own capacity, which also sets the rows' Act values.
            if (li_CnctType > 4 || li_KindCapa == 1 || li_KindCapa == 2)
            {
                double[] tmpRet = Calc_IndoorCapa_McML(Utils._Series, li_Model, pdt_Indoors, dbTempData, null);
                // A negative outdoor cooling capacity, or one at least as large as the indoor
                // total, keeps each unit's own capacity. Sharing happens only when the outdoor
                // unit is the limit.
                if(li_Act_TC < 0)
                {
                    bFlgTC = false;
                }
                else if(li_Act_TC >= tmpRet[0])
                {
                    bFlgTC = false;
                }
                if (li_Act_HC < 0)
                {
                    bFlgHC = false;
                }
                else if (li_Act_HC >= tmpRet[2])
                {
                    bFlgHC = false;
                }
            }
            
            if(bFlgTC)
            { 
                // 冷房能力
                int li_PatNo = objDA.Get_PatternNo_ML(0, li_Model,pdt_Indoors);
                // Share row chosen by model, position and the cooling pattern number. Only row 0
                // is read.
                DataTable dt_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(li_Model, li_INDR_Position, li_PatNo);
                // Returns -99 when the pattern lookup has no rows. No share is then read, and the
                // units keep their Act_TC and Act_SC.
                double dbSumTCCapa = Calc_Total_IndoorCapa_ML(0, dt_Indoor, li_Limited_Cnct);

                // Rows with rank 0 are not written in this loop and keep their current Act_TC and
                // Act_SC.
                for (int ii = 0; ii < pdt_Indoors.Rows.Count; ii++)
                {
                    double dbTC = 0;
                    double dbSC = 0;
                    string ls_INDR_Model = pdt_Indoors.Rows[ii]["INDR_Model"].ToString();
                    // The model code is looked up again by model name and matched to the sorted
                    // list as text. It must print the same way as the list's decimal value, for
                    // example 25 and "25".
                    double li_INDR_ModelCD = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(ls_INDR_Model);
                    // Two units with the same model code get the same rank and so read the same
                    // share column.
                    int li_INDR_Drawing = get_whatListOrder(li_List_MbxINDR, li_INDR_ModelCD.ToString());
                    if(li_INDR_Drawing > 0 && dt_Indoor.Rows.Count > 0)
                    {
                        string ls_field = "TC_Capa_R" + li_INDR_Drawing.ToString();
                        double li_INDExCap = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Indoor.Rows[0][ls_field].ToString());
                        // When the shares sum to 0, the row is written as TC 0 and SC 0 without
                        // applying the pipe coefficient.
                        if(dbSumTCCapa != 0)
                        {
                            // Proportional share. Example: outdoor TC 10, this rank's share 3,
                            // total share 5, gives 10 × 3 / 5 = 6 before the pipe coefficient.
                            dbTC = li_Act_TC * li_INDExCap / dbSumTCCapa;
                            // For these outdoor kinds, SC keeps the unit's own SC/TC ratio.
                            // Example: earlier Act_TC 4 and Act_SC 3 with new TC 6 gives SC 3 × 6
                            // / 4 = 4.5. A unit with Act_TC 0 gets SC 0.
                            if (li_CnctType > 4 || li_KindCapa == 1 || li_KindCapa == 2)
                            {
                                double li_wkA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Indoors.Rows[ii]["Act_TC"].ToString());
                                double li_wkB = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Indoors.Rows[ii]["Act_SC"].ToString());
                                if (li_wkA != 0)
                                {
                                    dbSC = li_wkB * dbTC /li_wkA;
                                }
                            }
                            else
                            {
                                // For the remaining kinds, SC is the same share of the outdoor SC
                                // capacity.
                                dbSC = li_Act_SC * li_INDExCap / dbSumTCCapa;
                            }

                            int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[ii]["CnectOrder"].ToString());
                            // Both TC and SC are scaled by the cooling pipe-length coefficient for
                            // this connection position.
                            double rtn = Get_PipeLength_Coeff(0, pdtRowOutdoor, li_INDR_ModelCD.ToString(), li_CnectOrder);
                            dbTC = dbTC * rtn;
                            dbSC = dbSC * rtn;
                        }
                        pdt_Indoors.Rows[ii]["Act_TC"] = dbTC;
                        pdt_Indoors.Rows[ii]["Act_SC"] = dbSC;
                    }
                }
            }
            if(bFlgHC)
            {
                // 暖房能力計算
                int li_PatNo = objDA.Get_PatternNo_ML(1, li_Model, pdt_Indoors);
                // Heating uses its own pattern number and share table, computed independently of
                // the cooling branch.
                DataTable dt_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(li_Model, li_INDR_Position, li_PatNo);
                double dbSumHCCapa = Calc_Total_IndoorCapa_ML(1, dt_Indoor, li_Limited_Cnct);

                for (int ii = 0; ii < pdt_Indoors.Rows.Count; ii++)
                {
                    double dbHC = 0;
                    {
                        string ls_INDR_Model = pdt_Indoors.Rows[ii]["INDR_Model"].ToString();
                        double li_INDR_ModelCD = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(ls_INDR_Model);
                        int li_INDR_Drawing = get_whatListOrder(li_List_MbxINDR, li_INDR_ModelCD.ToString());

                        if (li_INDR_Drawing > 0 && dt_Indoor.Rows.Count > 0)
                        {
                            string field = "HC_Capa_R" + li_INDR_Drawing.ToString();
                            double li_INDExCap = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Indoor.Rows[0][field].ToString());
                            if (dbSumHCCapa != 0)
                            {
                                // Same proportional rule as cooling. A zero share sum leaves dbHC
                                // at 0, and the coefficient is still applied to that 0.
                                dbHC = li_Act_HC * li_INDExCap / dbSumHCCapa;
                            }
                            int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[ii]["CnectOrder"].ToString());
                            // The heating pipe coefficient uses the same connection position as
                            // cooling.
                            double rtn = Get_PipeLength_Coeff(1, pdtRowOutdoor, li_INDR_ModelCD.ToString(), li_CnectOrder);
                            dbHC = dbHC * rtn;
                        }
                    }
                    // Set for every row. Rows whose model code has no rank, or with no pattern
                    // row, get 0.
                    pdt_Indoors.Rows[ii]["Act_HC"] = dbHC;
                }
            }

        }

        // ML Pair室内機配管長補正係数Pairを取得する。
        // pi_Kind 0:C,1:H
        private double Get_PipeLength_Coeff(int pi_Kind, DataRow pdtRowOutdoor, string ps_INDR_ModelCD, int pi_CnectOrder)
        {
            // The coefficient depends on the outdoor type's HrFlag, the outdoor model, the indoor
            // model code, the mode letter ("C" or "H"), and two lengths taken from the pipe table.
            DataAccess_Class uDA = new DataAccess_Class();
            // HrFlag 2 or 3 switches the actual-length source to the outdoor row's ActPLength.
            int li_TypeK = uDA.get_HrFlag_M_OutdrType(pdtRowOutdoor["Outdr_Type"].ToString());

            string ls_Model = pdtRowOutdoor["Outdr_Model"].ToString();
            // Pipe rows are keyed by (Outdr_Index, Series, CnectOrder, branch). Branch -1 supplies
            // the actual length and branch 0 the other length. Both rows must exist, because a
            // null Find result would throw on the Plength read.
            DataRow dtr_Pipe = Utils._dstOutdoor.Tables[3].Rows.Find(
                new object[]{pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series, pi_CnectOrder, -1});
            DataRow dtr_Pipe2 = Utils._dstOutdoor.Tables[3].Rows.Find(
                new object[] { pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series, pi_CnectOrder, 0 });
            
            double rtn = 0;
            // Pipe_Length always comes from the branch-0 row.
            double Pipe_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtr_Pipe2["Plength"].ToString());
            double Actual_PLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtr_Pipe["Plength"].ToString());
            if (li_TypeK == 2 || li_TypeK == 3)
            {
                Actual_PLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString());
            }
            // Kind 0 asks for the cooling coefficient, and any other value asks for heating.
            if (pi_Kind == 0)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PLengthCoeff_ML( Utils._Series, ls_Model, ps_INDR_ModelCD, "C", Pipe_Length, Actual_PLength, out rtn);
            }
            else
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PLengthCoeff_ML( Utils._Series, ls_Model, ps_INDR_ModelCD, "H", Pipe_Length, Actual_PLength, out rtn);
            }
            return rtn;
        }


        // 指定した値が何番目のインデックスかをチェックする
        private int get_whatListOrder(List<decimal> pd_List, string ps_val)
        {
            // Returns 0 when the value is not in the list, which the callers treat as "no share
            // column".
            int li_Ret = 0;
            for (int ii = 0; ii < pd_List.Count; ii++)
            {
                // Compares printed forms, so a decimal 25 matches the string "25". The first match
                // wins, so duplicates share the lowest rank.
                if (pd_List[ii].ToString() == ps_val)
                {
                    li_Ret = ii + 1;
                    break;
                }
            }

            return li_Ret;
        }

        private void initVRF_FM()
        {
            // Replaces the global capacity resource tables with the FM set. Any calculation that
            // runs later reads these tables until another init swaps them.
            Utils._Indoor_TCCapa = NewVRF.Properties.Resources.Indoor_TCCapa_FM;
            Utils._Indoor_HCCapa = NewVRF.Properties.Resources.Indoor_HCCapa_FM;
            Utils._Outdoor_TCCapa = NewVRF.Properties.Resources.Outdoor_TCCapa_FM;
            Utils._Outdoor_HCCapa = NewVRF.Properties.Resources.Outdoor_HCCapa_FM;
        }

        private void initVRF_ML()
        {
            // ML counterpart that sets all four indoor and outdoor tables.
            Utils._Indoor_TCCapa = NewVRF.Properties.Resources.Indoor_TCCapa_ML;
            Utils._Indoor_HCCapa = NewVRF.Properties.Resources.Indoor_HCCapa_ML;
            Utils._Outdoor_TCCapa = NewVRF.Properties.Resources.Outdoor_TCCapa_ML;
            Utils._Outdoor_HCCapa = NewVRF.Properties.Resources.Outdoor_HCCapa_ML;
        }

        private void initVRF_SN()
        {
            // The SN set replaces only the two indoor tables. The outdoor tables keep whatever
            // series was loaded last.
            Utils._Indoor_TCCapa = NewVRF.Properties.Resources.Indoor_TCCapa_SN;
            Utils._Indoor_HCCapa = NewVRF.Properties.Resources.Indoor_HCCapa_SN;
        }

        /// <summary>
        /// 各シリーズの室内機に定格風量を設定する処理。実行結果は室内機テーブルに設定される。
        /// </summary>
        public void Set_Default_AirFlow()
        {
            // Walks every series in enm_Series, switching the database connection and
            // Utils._Series for each. Afterwards both stay on the last enum value.
            CommonModule objCm = new CommonModule();

            // シリーズ＿ループ_開始.
            foreach (enm_Series cnm_Series in System.Enum.GetValues(typeof(enm_Series)))
            {
                // シリーズコード（変換後）.
                string wstrSeries = cnm_Series.ToString();
                // The enum's integer value indexes Utils._MdbKind and selects the case below.
                int li_Kind = (int)cnm_Series;
                // The connection is switched before the series-specific reads in
                // Set_Default_AirFlow_V2FMSN.
                objCm.ChangeConnectMDB(Utils._MdbKind[li_Kind]);
                // グローバル：選択シリーズ変更.
                Utils._Series = wstrSeries;
                // Only kinds 0, 2 and 4 get default airflows. Other series are connected to but
                // left unchanged.
                switch (li_Kind)
                {
                    case 0:     // V2
                        Set_Default_AirFlow_V2FMSN();
                        break;
                    case 2:     // FM
                        Set_Default_AirFlow_V2FMSN();
                        break;
                    case 4:     // SN
                        Set_Default_AirFlow_V2FMSN();
                        break;
                }
            }
        }   // 終了［ Function　Set_Default_AirFlow() ］.

        // V2/FM/SNの処理
        private void Set_Default_AirFlow_V2FMSN()
        {
            // Default airflow pair written into each qualifying indoor row. It is reassigned for
            // every row before use.
            double[] airFlows = new double[2];
            // Indoor rows of the current series from the database. The rows are changed and
            // written back one by one.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, false);
            for (int ii = 0; ii < dt.Rows.Count; ii++)
            {
                int li_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[ii]["INDR_Type"].ToString());
                // Only indoor types whose airflow is displayed for this series get defaults. The
                // other rows are not written.
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(li_Type, Utils._Series))
                {
                    // SN looks up defaults by indoor model, while the other series look them up by
                    // series and indoor type.
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        airFlows = Get_AirFlowDefault_StdUnit_SN(dt.Rows[ii]["INDR_Model"].ToString());
                    }
                    else
                    { 
                        airFlows = Get_AirFlowDefault_StdUnit(Utils._Series, dt.Rows[ii]["INDR_Type"].ToString());
                    }
                    dt.Rows[ii]["AirFlow"] = airFlows[0];
                    dt.Rows[ii]["Pressure"] = airFlows[1];
                    // Each updated row is written back individually as soon as its values are set.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Indoor(dt.Rows[ii], true);
                }
            }
        }

        /// <summary>
        /// 選択した室外機の代表冷媒配管長と室外機設置口高さ情報を返す
        /// </summary>
        public string[] get_IndrDefault_ByOutrType(int pi_OutDR_Type)
        {
            // Slot 2 is a position code: "1" for above, "2" for level, "3" for below. With no
            // outdoor-type row, the result stays {"", "", "0"}.
            string[] datas = new string[3] { "", "", "0" };
            // Uses the current Utils._Series, so the caller's series must already be selected.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, pi_OutDR_Type);
            if (dt.Rows.Count > 0)
            {
                datas[0] = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ActPLength"].ToString())), false);
                datas[2] = "1";
                // The height difference is rounded before the sign test, so a tiny value can round
                // to 0 and count as level.
                double tmpNumD = UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["HeightDiff"].ToString()));
                datas[1] = UC.CnvertActLemgth(tmpNumD, false);
                // Level gives "0" and code 2. These codes differ from
                // Get_default_ActualPipeLength_StdUnit, where zero maps to 1.
                if (tmpNumD == 0)
                {
                    datas[1] = "0";
                    datas[2] = "2";
                }
                else if (tmpNumD < 0)
                {
                    // A negative difference is shown as its magnitude with code "3". For example,
                    // −2.5 gives datas[1] from CnvertActLemgth(2.5) and datas[2] = "3".
                    datas[2] = "3";
                    datas[1] = UC.CnvertActLemgth(-tmpNumD, false);
                }
            }

            return datas;
        }

        public void Re_Calcrate_Capacity_SimpleMode()
        {
            // Recalculates every outdoor unit of every series, then persists the in-memory
            // datasets per series. The series and connection are left on the last enum value.
            CommonModule objCm = new CommonModule();
            XMLFileAccess objXML = new XMLFileAccess();
            // シリーズ＿ループ_開始.
            foreach (enm_Series cnm_Series in System.Enum.GetValues(typeof(enm_Series)))
            {
                // シリーズコード（変換後）.
                string wstrSeries = cnm_Series.ToString();
                int li_Kind = (int)cnm_Series;
                // Each series needs its own connection and Utils._Series before the static data
                // are initialised and the outdoor units listed.
                objCm.ChangeConnectMDB(Utils._MdbKind[li_Kind]);
                // グローバル：選択シリーズ変更.
                Utils._Series = wstrSeries;
                // Initialised with false before the recalculations. FM and SN call it again with
                // true after their data are stored.
                objXML.initStaticValue(false);
                // The recalculation methods look up the same indexes in Utils._dstOutdoor, so the
                // in-memory dataset must hold these outdoor units for any change to happen.
                DataTable dtOutdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series);
                for (int ii = 0; ii < dtOutdoor.Rows.Count; ii++)
                {
                    // V2 and FM go through Recalc_ConnectedUnit with kinds 0 and 2, while ML and
                    // SN have their own routines. Series 1 and any others are not recalculated.
                    switch (li_Kind)
                    {
                        case 0:     // V2
                            Recalc_ConnectedUnit(0, dtOutdoor.Rows[ii]["Outdr_Index"].ToString());
                            break;
                        case 2:     // FM
                            Recalc_ConnectedUnit(2, dtOutdoor.Rows[ii]["Outdr_Index"].ToString());
                            break;
                        case 3:     // ML
                            Recalc_ConnectedUnit_ML(dtOutdoor.Rows[ii]["Outdr_Index"].ToString());
                            break;
                        case 4:     // SN
                            Recalc_ConnectedUnit_SN(dtOutdoor.Rows[ii]["Outdr_Index"].ToString());
                            break;
                    }
                }
                // Storage after the recalculation: V2 writes its tables only. FM and SN write
                // them, reinitialise and copy into connection 0. ML only copies into connection 0.
                switch (li_Kind)
                {
                    case 0:     // V2
                        Set_IndoorOutdoor2MltMDB();
                        break;
                    case 2:     // FM
                    case 4:     // SN
                        Set_IndoorOutdoor2MltMDB();

                        // Runs after the tables are stored, and before switching to connection 0
                        // for the copy.
                        objXML.initStaticValue(true);
                        objCm.ChangeConnectMDB(0);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
                        break;
                    case 3:     // ML
                        // ML does not call Set_IndoorOutdoor2MltMDB first. Its results reach the
                        // database only through ReplaceDataTable2MDB.
                        objCm.ChangeConnectMDB(0);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
                        break;
                }
            }
        }
        private void Set_IndoorOutdoor2MltMDB()
        {
            // AcceptChanges marks every row as Unchanged before the whole table is passed to the
            // insert, and the same is done for indoor rows below.
            Utils._dstOutdoor.Tables[0].AcceptChanges();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Outdoor(Utils._Series, Utils._dstOutdoor.Tables[0]);
            Utils._dstIndoor.Tables[0].AcceptChanges();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Indoor(Utils._Series, Utils._dstIndoor.Tables[0]);
        }


        /// <summary>
        /// ユーザーオプションダイアログの表示制御１
        /// </summary>
        public void UserOptionItem_Report(RadioButton rdb1, RadioButton rdb2)
        {
            // Outside Mode 1 the radio buttons keep their current visibility. In Mode 1, display
            // item 10 shows or hides both together.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                bool tmp1 = Enable_displayItem(10);
                rdb1.Visible = tmp1;    // Contact manufacturer
                rdb2.Visible = tmp1;    // Estimate from components
            }
        }

        /// <summary>
        /// 一括で運転台数過剰の計算
        /// </summary>
        public void Set_Manual_SimpleMode(int pi_Mode, CheckBox p_chkBox)
        {
            // The box is only ever checked here, never unchecked. This happens in Mode 1 when
            // display item 2 is disabled and pi_Mode is 0.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                bool tmp2 = Enable_displayItem(2);  // Maniable List
                if (!tmp2 && pi_Mode == 0)
                { 
                    p_chkBox.Checked = true;
                }
            }
        }

        // ML室内機能力の合計
        public double Calc_Total_IndoorCapa_ML(int Kind, DataTable wdt_Indoor_THCCapa, int pi_MaxNos)
        {
            // −99 signals an empty share table. Otherwise the result is the sum of the first row's
            // share columns.
            double dbRet = -99;
            if (wdt_Indoor_THCCapa.Rows.Count > 0)
            {
                dbRet = 0;
                // pi_MaxNos sets how many numbered columns are read, and each must exist. Example:
                // Kind 1 with 6 sums HC_Capa_R1 to HC_Capa_R6.
                for (int ii = 0; ii < pi_MaxNos; ii++)
                {
                    string li_Remocon2 = "TC_Capa_R";
                    if (Kind == 1)
                    {
                        li_Remocon2 = "HC_Capa_R";
                    }
                    // Column names are 1-based. Any Kind other than 1 reads the TC columns.
                    li_Remocon2 += (ii + 1);
                    dbRet += ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Indoor_THCCapa.Rows[0][li_Remocon2].ToString());
                }
            }
            return dbRet;
        }

        // ML室外機の最大能力
        public double[] Get_Outdoor_Capa_ML(int Kind, int pi_combiNo, DataRow pdtRow)
        {
            // The return value holds [cooling outdoor temp, cooling indoor temp, heating outdoor
            // temp, heating indoor temp]. Calc_IndoorCapa_McML expects this order as pd_Temp.
            double[] ret = new double[4];
            string OutModel = pdtRow["Outdr_Model"].ToString();
            UnitConversion UC = new UnitConversion();

            // 室外機TEMP
            double Outdr_temC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["Temp_C"].ToString());
            double Indr_temC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["IndrTemp_C"].ToString());
            double li_HtLm = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["HeightDiff"].ToString());
            double Indr_temH = Indr_temC; 

            // Cooling uses Temp_C and IndrTemp_C. Indr_temH holds the cooling indoor temperature
            // until it is reassigned for heating.
            ret[0] = Outdr_temC;
            ret[1] = Indr_temH;
            // The second argument selects the value: 0 cooling (TC), 2 SC, 1 heating (HC). All
            // three use the same combination number.
            double dbTC = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind, 0, OutModel, pi_combiNo, Outdr_temC, Indr_temH);
            double dbSC = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind, 2, OutModel, pi_combiNo, Outdr_temC, Indr_temH);


            // Heating reads the H temperature columns, and slots 2 and 3 record them.
            Outdr_temC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["Temp_H"].ToString());
            Indr_temH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["IndrTemp_H"].ToString());
            ret[2] = Outdr_temC;
            ret[3] = Indr_temH;
            double dbHC = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind, 1, OutModel, pi_combiNo, Outdr_temC, Indr_temH);

            // Side effect: the raw capacities are written into the passed outdoor row.
            // Recalc_Indoor_Capa_ML reads them back from Utils._dtRowOutdoor.
            pdtRow["ActCapa_C"] = dbTC;
            pdtRow["ActCapa_H"] = dbHC;
            pdtRow["ActCapa_SC"] = dbSC;

            // Display-converted copies are stored next to the raw values in the x-prefixed
            // columns.
            pdtRow["xActCapa_C"] = UC.CnvertActCapacity(dbTC);
            pdtRow["xActCapa_H"] = UC.CnvertActCapacity(dbHC);
            pdtRow["xActCapa_SC"] = UC.CnvertActCapacity(dbSC);

            return ret;
        }


        /// <summary>
        /// MultiMl室内機の連結計算
        /// </summary>
        public double[] Calc_IndoorCapa_McML(string ps_Series, string ps_OutDR_Model, DataTable pdt_Indoor, double[] pd_Temp, DataRow wdtR_Sim)
        {
            // Computes each indoor unit's own capacity at the given temperatures, stores it in the
            // row and returns the totals [TC, SC, HC].
            DataAccess_Class objDA = new DataAccess_Class();
            int li_KindCapa = get_Kind_Capa(ps_OutDR_Model);
            int li_CnctType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ML_Connectin_Nos(ps_OutDR_Model);

            double[] rtn = new double[3];
            for (int ii = 0; ii < pdt_Indoor.Rows.Count; ii++)
            {
                // Each row is zeroed first, so a row skipped by the simulation flag ends with
                // zeros and adds nothing to the totals.
                pdt_Indoor.Rows[ii]["Act_TC"] = 0;
                pdt_Indoor.Rows[ii]["Act_SC"] = 0;
                pdt_Indoor.Rows[ii]["Act_HC"] = 0;

                bool bFlgSeason = true;
                // With no simulation row every indoor unit counts. Otherwise row i counts only
                // when column "Indoor{i+1}" is "1".
                if (wdtR_Sim != null)
                {
                    bFlgSeason = amISimulated(wdtR_Sim, (ii + 1));
                }
                if (bFlgSeason)
                {
                    // 入力された温度でそれぞれの室内機の能力を求める。
                    double dbTC = 0;
                    double dbSC = 0;
                    double dbHC = 0;
                    // 室内機の型名

                    string ls_INDR_Model = pdt_Indoor.Rows[ii]["INDR_Model"].ToString();
                    double li_INDR_ModelCD = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(ls_INDR_Model);
                    // Cooling TC and SC use pd_Temp[0] and [1], and heating uses pd_Temp[2] and
                    // [3].
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_MCML( ps_OutDR_Model, ls_INDR_Model, pd_Temp[0], pd_Temp[1], out dbTC, out dbSC);

                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_MCML( ps_OutDR_Model, ls_INDR_Model, pd_Temp[2], pd_Temp[3], out dbHC);

                    // Coefficient pair for this model, connection count and Kind_Capa: [0] scales
                    // TC and SC, [1] scales HC.
                    double[] dblRet = objDA.Get_THCoeff_MLPz(ps_Series, ls_INDR_Model, li_CnctType, li_KindCapa);
                    dbTC = dbTC * dblRet[0];
                    dbSC = dbSC * dblRet[0];
                    dbHC = dbHC * dblRet[1];

                    pdt_Indoor.Rows[ii]["Act_TC"] = dbTC;
                    pdt_Indoor.Rows[ii]["Act_SC"] = dbSC;
                    pdt_Indoor.Rows[ii]["Act_HC"] = dbHC;
                    // The totals are what Recalc_Indoor_Capa_ML compares with the outdoor
                    // capacity.
                    rtn[0] += dbTC;
                    rtn[1] += dbSC;
                    rtn[2] += dbHC;
                }
            }
            return rtn;
        }

        private bool amISimulated(DataRow wdtR_Sim, int pi_Nbr)
        {
            // True only for the exact string "1", so any other value, or DBNull, counts as not
            // simulated.
            bool blRet = false;
            // pi_Nbr is 1-based. Row index 1 checks column "Indoor2".
            string wstr = "Indoor" + pi_Nbr;
            if (wdtR_Sim[wstr].ToString() == "1")
            {
                blRet = true;
            }
            return blRet;
        }

        // 機種変更時に値がセットされていなければデフォルト値を返す
        public string Get_ChangedHiLow_DefaultHeight(string ps_Poskind)
        {
            // "0.0" is returned when the position code converts to 1, the same code
            // Get_default_ActualPipeLength_StdUnit gives for zero height difference.
            string rtnVal = "0.0";
            // Any other position gets a default height of 1 metre, formatted by UC.mDec2m.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(1, ps_Poskind) != 1)
            {
                double dblHeight = 1;
                rtnVal = UC.mDec2m( dblHeight);
                // When the Length preference is 1, the same 1-metre value is converted with
                // UC.m2ft instead.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    rtnVal = UC.m2ft(dblHeight);
                }
            }
            return rtnVal;
        }

        // Modelより分類区分をとってくる。
        private int get_Kind_Capa(string ps_OutDR_Model)
        {
            // Stays 0 when the model has no spec row.
            int rtn = 0;
            int li_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable dtOutSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(li_Model);
            // The model text is converted to int before the spec lookup, so non-numeric text takes
            // whatever value Cnvrt_int gives with default 0.
            if (dtOutSpec.Rows.Count > 0)
            {
                rtn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtOutSpec.Rows[0]["Kind_Capa"].ToString());
            }
            return rtn;
        }

    }
}
