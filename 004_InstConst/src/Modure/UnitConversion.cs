using System;
using System.Data;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Unit conversion between the standard units of the catalogue and the display units of the
    /// preferences (the members this program calls).
    /// </summary>
    public partial class UnitConversion
    {
// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1201
        public string BTU2KW(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1208
        public double BTU2KWDec(double pd_Val)
		{
            //Rev072 2014.6
            return (pd_Val / 1000) * 293;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1213
        public string BTU2Kcal(double pd_Val)
		{
            double dKw = BTU2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1218
        public double BTU2KcalDec(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2KcalDec(dKw);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1233
        public string BTU2Ton(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2Ton(dKw);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1239
        public double BTU2TonDec(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2TonDec(dKw);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1224
        public string BTU2strBTU(double pd_Val)
        {
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.BTU_h);
            // BTU values get the group-separator rewrite, unlike the other capacity units.
            frmt = add_GroupSeparatorFormat(frmt);
            return pd_Val.ToString(frmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:737
        public string CnvertActCapacity(double pd_Val)
        {
            string strVal = "";

            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

            // Rows are the standard unit and columns the display unit. The diagonal only formats,
            // with the display unit's digits. An unknown code on either side leaves an empty
            // string.
            switch (UnitCD_Std)
            {
                case (int)enm_Capacity.KW:

                    switch (UnitCD_Act)
                    {
                        case (int)enm_Capacity.KW:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Capacity, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Capacity.KCal_h:
                            strVal = kW2Kcal(pd_Val);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            strVal = kW2BTU(pd_Val);
                            break;

                        case (int)enm_Capacity.Ton:
                            strVal = kW2Ton(pd_Val);
                            break;

                    }
                    break;

                case (int)enm_Capacity.KCal_h:

                    switch (UnitCD_Act)
                    {
                        case (int)enm_Capacity.KW:
                            strVal = Kcal2kW(pd_Val);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Capacity, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Capacity.BTU_h:
                            strVal = Kcal2BTU(pd_Val);
                            break;

                        case (int)enm_Capacity.Ton:
                            strVal = Kcal2Ton(pd_Val);
                            break;

                    }
                    break;

                case (int)enm_Capacity.BTU_h:

                    switch (UnitCD_Act)
                    {
                        case (int)enm_Capacity.KW:
                            strVal = BTU2KW(pd_Val);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            strVal = BTU2Kcal(pd_Val);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            strVal = BTU2strBTU(pd_Val);
                            break;

                        case (int)enm_Capacity.Ton:
                            strVal = BTU2Ton(pd_Val);
                            break;

                    }
                    break;


                case (int)enm_Capacity.Ton:

                    switch (UnitCD_Act)
                    {
                        case (int)enm_Capacity.KW:
                            strVal = Ton2KW(pd_Val);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            strVal = Ton2Kcal(pd_Val);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            strVal = Ton2BTU(pd_Val);
                            break;

                        case (int)enm_Capacity.Ton:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Capacity, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                    }
                    break;

            }
            return strVal;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1402
        //------Unit Convert----------------------
        /// <summary>
        /// To convert Act Flow
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>string</returns>
        public string CnvertActFlow(double pd_Val)
		{
            string strVal = "";


            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());

            // Same layout as CnvertActCapacity: the diagonal only formats with the display unit's
            // digits, and unknown codes give an empty string.
            switch (UnitCD_Std)
            {
                case (int)enm_Airflow.m3_h:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = m3h2m3m(pd_Val);

                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = m3h2m3s(pd_Val);

                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = m3h2Ls(pd_Val);

                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = m3h2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = m3h2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = m3h2cfs(pd_Val);
                            break;
                    }
                    break;


                case (int)enm_Airflow.m3_min:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = m3m2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = m3m2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = m3m2Ls(pd_Val);
                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = m3m2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = m3m2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = m3m2cfs(pd_Val);
                            break;

                    }
                    break;


                case (int)enm_Airflow.m3_s:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = m3s2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = m3s2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_s:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = m3s2Ls(pd_Val);
                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = m3s2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = m3s2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = m3s2cfs(pd_Val);
                            break;
                    }
                    break;


                case (int)enm_Airflow.l_s:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = Ls2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = Ls2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = Ls2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.l_s:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = Ls2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = Ls2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = Ls2cfs(pd_Val);
                            break;
                    }
                    break;


                case (int)enm_Airflow.cfh:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = cfh2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = cfh2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = cfh2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = cfh2Ls(pd_Val);
                            break;

                        case (int)enm_Airflow.cfh:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = cfh2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = cfh2cfs(pd_Val);
                            break;
                    }
                    break;


                case (int)enm_Airflow.cfm:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = cfm2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = cfm2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = cfm2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = cfm2Ls(pd_Val);
                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = cfm2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.cfs:
                            strVal = cfm2cfs(pd_Val);
                            break;
                    }
                    break;


                case (int)enm_Airflow.cfs:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3_h:
                            strVal = cfs2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_min:
                            strVal = cfs2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3_s:
                            strVal = cfs2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.l_s:
                            strVal = cfs2Ls(pd_Val);
                            break;

                        case (int)enm_Airflow.cfh:
                            strVal = cfs2cfh(pd_Val);
                            break;

                        case (int)enm_Airflow.cfm:
                            strVal = cfs2cfm(pd_Val);
                            break;

                        case (int)enm_Airflow.cfs:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;
                    }
                    break;
            }

            return strVal;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1262
        /// <summary>
        /// Convert standard actual length to user's setting
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <param name="base_force_m"></param>
        /// <returns></returns>
        public string CnvertActLemgth(Double pd_Val, bool base_force_m = false)
        {
            string setValue = "";
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int setting_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
            // base_force_m replaces the stored standard code with enm_en_ft_in for this call only.
            if (base_force_m) std_unit = (int)enm_Length_Standard.enm_en_ft_in;

            // Same unit on both sides: enm_en_ft_in is printed as a decimal with the length format
            // string, and the other unit as 64ths text from ftDec2ft.
            if (std_unit == setting_unit)
            {
                if (setting_unit == (int)enm_Length_Standard.enm_en_ft_in)
                {
                    string tmp = formatDegit(enm_Preference.enm_Length, setting_unit);
                    setValue = pd_Val.ToString(tmp);
                }
                else
                {
                    setValue = ftDec2ft(pd_Val);
                }
            }
            else
            {
                // Different units: a user on enm_en_ft_in gets the value multiplied by the Ft2m
                // coefficient as decimal text. Otherwise the value is divided by that coefficient
                // and printed as 64ths text.
                if (setting_unit == (int)enm_Length_Standard.enm_en_ft_in)
                {
                    setValue = ftDec2m(pd_Val);
                }
                else
                {
                    setValue = m2ft(pd_Val);
                }
            }
            return setValue;
        }//CnvertActLemgth()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:274
        /// <summary>
        /// To convert Act Temperature
        /// </summary>
        /// <param name="pd_Val">double from parameter</param>
        /// <returns>Act Temperature</returns>
        public string CnvertActTemperature(double pd_Val)
		{
            string strVal = "";
            // The standard and preference tables must each hold at least one row; Rows[0] throws
            // otherwise.
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // When both units match, the value is only formatted, with the display unit's digits.
            if (UnitCD_Std == UnitCD_Act)
            {
                string frmt = formatDegit(enm_Preference.enm_Temperature, UnitCD_Act);
                strVal = pd_Val.ToString(frmt);
            }
            else
            {
                switch (UnitCD_Act)
                {
                    case (int)enm_Temperature.C:
                        strVal = degF2degC(pd_Val); // By Std F
                        break;

                    case (int)enm_Temperature.F:
                    // Any display code other than degC is treated as degF, so the value is assumed
                    // to be stored in degC.
                    default:
                        strVal = degC2degF(pd_Val); // By Std C
                        break;
                }
            }


            return strVal;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:556
        /// <summary>
        /// 体積情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="ps_Val">体積</param>
        /// <returns></returns>
        public string CnvertActVolume(string ps_Val)
        {
            string ls_Val = "";
            // Volume codes here: 0 is cm3 and 1 is in3. This is a different preference column from
            // the m3/ft3 methods.
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            // Same unit on both sides, so the value is only formatted.
                            ls_Val = cm3tocm3(ps_Val);
                            break;
                        case 1:
                            // Stored in cm3 and shown in in3. For example, 100 cm3 shows as about
                            // 6.1024 in3.
                            ls_Val = cm3toin3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            // Stored in in3 and shown in cm3. For example, 10 in3 shows as about
                            // 163.87 cm3.
                            ls_Val = in3tocm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = in3toin3(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:2025
        /// <summary>
        /// 重量單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertActWeight(Double pd_Val)
        {
            string setValue = "";
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[9]].ToString());
            int setting_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            // Same unit on both sides: the number is printed with the weight format string for
            // that unit. Different units use kg2lbs or lbs2kg, and unknown codes return "".
            switch (std_unit)
            {
                case (int)enm_Weight_Standard.enm_kg:
                    switch (setting_unit)
                    {
                        case (int)enm_Weight_Standard.enm_kg:
                            string tmp = formatDegit(enm_Preference.enm_Weight, setting_unit);
                            setValue = pd_Val.ToString(tmp);
                            break;

                        case (int)enm_Weight_Standard.enm_lbs:
                            setValue = kg2lbs(pd_Val);
                            break;
                    }
                    break;

                case (int)enm_Weight_Standard.enm_lbs:
                    switch (setting_unit)
                    {
                        case (int)enm_Weight_Standard.enm_kg:
                            setValue = lbs2kg(pd_Val);
                            break;

                        case (int)enm_Weight_Standard.enm_lbs:
                            string tmp = formatDegit(enm_Preference.enm_Weight, setting_unit);
                            setValue = pd_Val.ToString(tmp);
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertActWeight()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:921
        /// <summary>
        /// To convert Standard Kw to Capacity
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>double</returns>
        public double CnvertKW2StdCapacity(double pd_Val)
        {
            double dVal = 0;

            int iStd = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
            switch (iStd)
            {
                case (int) enm_Capacity.KW:
                    dVal = pd_Val;
                    break;

                case (int) enm_Capacity.KCal_h:
                    dVal = kW2KcalDec(pd_Val);
                    break;

                case (int) enm_Capacity.BTU_h:
					dVal = kW2BTUDec(pd_Val);
                    break;

                case (int) enm_Capacity.Ton:
                    dVal = kW2TonDec(pd_Val);
                    break;
            }
            return dVal;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:890
        /// <summary>
        /// To convert Std Capacity Kw
        /// </summary>
        /// <param name="pd_Val">digit from parameter</param>
        /// <returns>double</returns>
        public double CnvertStd2KWCapacity(double pd_Val)
        {
            double dVal = 0;

            int iStd = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
            switch (iStd)
            {
                case (int) enm_Capacity.KW:
                    dVal = pd_Val;
                    break;

                case (int) enm_Capacity.KCal_h:
                    dVal = Kcal2kWDec(pd_Val);
                    break;

                case (int) enm_Capacity.BTU_h:
                    dVal = BTU2KWDec(pd_Val);
                    break;

                case (int) enm_Capacity.Ton:
                    dVal = Ton2KWDec(pd_Val);
                    break;
            }
            return dVal;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:232
        /// <summary>
        /// 單位換算標準(風量)->(m3/h)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double CnvertStd2m3hAirflow(Double pd_Val)
        {
            Double setValue = 0;//返回風量
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[4]].ToString());//標準屬性(風量)

            // Converts a value held in the standard unit to m3/h. An unknown standard code returns
            // 0.
            switch (std_unit)
            {
                case (int)enm_Airflow.m3_h:
                    setValue = pd_Val;
                    break;

                case (int)enm_Airflow.m3_min:
                    setValue = m3m2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.m3_s:
                    setValue = m3s2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.l_s:
                    setValue = Ls2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.cfh:
                    setValue = cfh2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.cfm:
                    setValue = cfm2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.cfs:
                    setValue = cfs2m3hDec(pd_Val);
                    break;
            }
            return setValue;
        }//CnvertStd2m3hAirflow()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:952
        /// <summary>
        /// To conver Std Capacity
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertStdCapacity(string ps_Val)
        {
            double dVal = 0;

            double pd_dbg = STC_GLB.Cnvrt_Double(ps_Val);

            int StdCD = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int PrefCD = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

            // The outer switch is the standard unit and the inner one the unit the user typed in,
            // so each call converts from the preference to the standard. Unknown codes return 0.
            switch (StdCD)
            {
                case (int)enm_Capacity.KW:

                    switch (PrefCD)
                    {
                        case (int)enm_Capacity.KW:
                            dVal = pd_dbg;
                            break;

                        case (int)enm_Capacity.KCal_h:
                            dVal = Kcal2kWDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            dVal = BTU2KWDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.Ton:
                            dVal = Ton2KWDec(pd_dbg);
                            break;
                    }
                    break;

                case (int)enm_Capacity.KCal_h:

                    switch (PrefCD)
                    {
                        case (int)enm_Capacity.KW:
                            dVal = kW2KcalDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            dVal = pd_dbg;
                            break;

                        case (int)enm_Capacity.BTU_h:
                            dVal = BTU2KcalDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.Ton:
                            dVal = Ton2KcalDec(pd_dbg);
                            break;
                    }
                    break;

                case (int)enm_Capacity.BTU_h:

                    switch (PrefCD)
                    {
                        case (int)enm_Capacity.KW:
                            dVal = kW2BTUDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            dVal = Kcal2BTUDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            dVal = pd_dbg;
                            break;

                        case (int)enm_Capacity.Ton:
                            dVal = Ton2BTUDec(pd_dbg);
                            break;
                    }
                    break;

                case (int)enm_Capacity.Ton:

                    switch (PrefCD)
                    {
                        case (int)enm_Capacity.KW:
                            dVal = kW2TonDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.KCal_h:
                            dVal = Kcal2TonDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.BTU_h:
                            dVal = BTU2TonDec(pd_dbg);
                            break;

                        case (int)enm_Capacity.Ton:
                            dVal = pd_dbg;
                            break;
                    }
                    break;



            }

            return dVal;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1307
        /// <summary>
        /// 標準長度單位換算
        /// ps_Val為數字
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public Double CnvertStdLemgth(string ps_Val)
        {
            // Opposite direction to CnvertActLemgth: text typed in the user's unit becomes a
            // standard value. Unknown codes return 0.
            Double setValue = 0;
            Double DorValue = STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int setting_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());

            switch (std_unit)
            {
                case (int)enm_Length_Standard.enm_en_ft_in:
                    switch (setting_unit)
                    {
                        case (int)enm_Length_Standard.enm_en_ft_in:
                            setValue = DorValue;
                            break;

                        case (int)enm_Length_Standard.enm_ch_m:
                            // ft2m takes the raw text, so a fractional entry such as "2-3/8" is
                            // accepted here.
                            setValue = ft2m(ps_Val);
                            break;
                    }
                    break;

                case (int)enm_Length_Standard.enm_ch_m:
                    switch (setting_unit)
                    {
                        case (int)enm_Length_Standard.enm_en_ft_in:
                            // Only a plain number is read here, because DorValue came from
                            // Cnvrt_Double.
                            setValue = m2ftDec(DorValue);
                            break;

                        case (int)enm_Length_Standard.enm_ch_m:
                            // Same-unit entries for enm_ch_m are read as fraction text, so "2-3/8"
                            // gives 2.375. The enm_en_ft_in same-unit branch reads plain numbers
                            // only.
                            setValue = fraction2decimal(ps_Val);
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertStdLemgth()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:372
        /// <summary>
        /// to convert Act Temp from degC
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Act Temp</returns>
        public string CnvertTempDegC2Act(double pd_Val)
		{
            string strVal = "0";
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // The input must already be in degC. Only the display side is converted.
            if (UnitCD_Act == (int)enm_Temperature.C)
            {
                string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.C);
                strVal = pd_Val.ToString(frmt);
            }
            else
            {
                strVal = degC2degF(pd_Val);
            }


            return strVal;

        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:398
        /// <summary>
        /// To convert Std Temp from degC
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Std temp</returns>
        public double CnvertTempDegC2Std(double pd_Val)
		{
            double pd_dbgStd = 0;
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Every standard code other than degC is treated as degF.
            if (UnitCD_Std == (int)enm_Temperature.C)
            {
                pd_dbgStd = pd_Val;
            }
            else
            {
                pd_dbgStd = degC2degFDec(pd_Val);
            }


            return pd_dbgStd;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:422
        /// <summary>
        /// To convert degC from Std
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>degC</returns>
        public double CnvertTempStd2DegC(double pd_Val)
		{
            double pd_degC = 0;
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Every standard code other than degC is treated as degF.
            if (UnitCD_Std == (int)enm_Temperature.C)
            {
                pd_degC = pd_Val;
            }
            else
            {
                pd_degC = degF2degCDec(pd_Val);
            }

            return pd_degC;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:350
        /// <summary>
        /// Convert Into degC from string
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertTemperatureDegC(string ps_Val)
		{
            double pd_Val = 0;
            double dVal = STC_GLB.Cnvrt_Double(ps_Val);
            int UnitCD = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            // Every preference code other than degC is read as degF input.
            if (UnitCD == (int)enm_Temperature.C)
            {
                pd_Val = dVal;
            }
            else
            {
                pd_Val = degF2degCDec(dVal);
            }
            return pd_Val;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1692
        /// <summary>
        /// 單位換算
        /// convert inch to millimeter
        /// </summary>
        /// <param name="ps_inch"></param>
        /// <returns></returns>
        public Double Cnvert_inch2mm(string ps_inch)
        {
            // Passes the inch text through the Ft2m lookup, multiplies by 1000 for mm, divides by
            // 12 inches per foot and rounds to 2 places. With a coefficient of 0.3048 for "1", one
            // inch gives 304.8 / 12 = 25.40 mm.
            return Utils.RoundNumber(STC_GLB.mgo_Dba.Convert_Length_Ft2m(ps_inch) * 1000 / 12, 2);
        }//Cnvert_inch2mm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:649
        /// <summary>
        ///cm3を標準単位にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double Cnvertcm3toStdVolume(double pd_Val)
        {
            double ld_Val = 0;
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    ld_Val = pd_Val;
                    break;
                case 1:
                    // The value is taken as cm3 and only the stored unit decides the result. For
                    // example, 100 becomes about 6.1024 when the stored unit is in3.
                    ld_Val = cm3toin3Dec(pd_Val);
                    break;
            }
            return ld_Val;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1419
        public Double Cnvertm2StdLemgth(string ps_Val)
        {
            Double setValue = 0;
            Double DorValue = STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            // Reverse of CnvertStd2mLemgth: the value is divided by the coefficient only when the
            // standard is enm_ch_m.
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                setValue = m2ftDec(DorValue);
            }
            else
            {
                setValue = DorValue;
            }
            return setValue;
        }//Cnvertm2StdLemgth()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1237
        /// <summary>
        /// 無條件捨去
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pi_Unit_CD"></param>
        /// <returns></returns>
        public string FlowRounddown(Double pd_val, int pi_Unit_CD)
        {
            // digit is the number of display decimals for this airflow unit code.
            int digit = decimalDegit(enm_Preference.enm_Airflow, pi_Unit_CD);
            // The value is first taken to one place more than the display needs, then cut to the
            // display places. Floating-point tails are settled before the cut: with digit 1,
            // 2.9999999 becomes 3.00 and then 3.0, where cutting directly would give 2.9.
            Double val = Utils.RoundNumber(pd_val, digit + 1);//程式確保4,5捨棄
            val = Utils.ToRoundDown(val, digit);
            // Double.ToString uses the current culture, so the decimal separator follows the
            // machine settings.
            return val.ToString();
        }//FlowRounddown()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1173
        public string Kcal2BTU(double pd_Val)
		{
            // Cross-unit conversions go through kW. The Dec forms keep full precision, and the
            // string forms round once, at the end, to the target unit's digits.
            double dKw = Kcal2kWDec(pd_Val);
            return kW2BTU(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1180
        public double Kcal2BTUDec(double pd_Val)
        {
            double pd_dbstd = Kcal2kWDec(pd_Val);

            return kW2BTUDec(pd_dbstd);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1186
        public string Kcal2Ton(double pd_Val)
		{
            double dKw = Kcal2kWDec(pd_Val);
            return kW2Ton(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1191
        public double Kcal2TonDec(double pd_Val)
		{
            double dKw = Kcal2kWDec(pd_Val);
            return kW2TonDec(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1161
        public string Kcal2kW(double pd_Val)
		{
            double pd_dbgKw = Kcal2kWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return pd_dbgKw.ToString(frmt);

        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1169
        public double Kcal2kWDec(double pd_Val)
		{
			return pd_Val * 1.163 / 1000;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:755
        /// <summary>
        /// 單位換算(L/s->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2cfh(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return m3h2cfh(val);
        }//Ls2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:777
        /// <summary>
        /// 單位換算(L/s->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2cfm(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return m3h2cfm(val);
        }//Ls2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:799
        /// <summary>
        /// 單位換算(L/s->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2cfs(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return m3h2cfs(val);
        }//Ls2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:689
        /// <summary>
        /// 單位換算(L/s->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3h(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//Ls2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:700
        /// <summary>
        /// 單位換算(L/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2m3hDec(Double pd_Val)
        {
            // 3.6 is 3600 s per hour over 1000 L per m3: 10 L/s is 36 m3/h.
            return pd_Val * 3.6;
        }//Ls2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:711
        /// <summary>
        /// 單位換算(L/s->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3m(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//Ls2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:733
        /// <summary>
        /// 單位換算(L/s->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3s(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return m3h2m3s(val);
        }//Ls2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1734
        private string RemoveString(string ps_Val)
        {
            // Only hyphens and slashes are removed, so any other character stays for Isnumeric to
            // judge. A null text becomes an empty string.
            if (ps_Val == null) return "";
            return ps_Val.Replace("-", "").Replace("/", "");
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1268
        public string Ton2BTU(double pd_Val)
		{
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTU(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1273
        public double Ton2BTUDec(double pd_Val)
        {
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTUDec(dKw);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1247
        public string Ton2KW(double pd_Val)
		{
            double dKw = Ton2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1254
        public double Ton2KWDec(double pd_Val)
		{
			return pd_Val * 3.516;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1258
        public string Ton2Kcal(double pd_Val)
		{
            double dKw = Ton2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1263
        public double Ton2KcalDec(double pd_Val)
		{
			double dKw = Ton2KWDec(pd_Val);
			return kW2KcalDec(dKw);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1368
        public string add_GroupSeparatorFormat(string ps_frmt)
        {
            string lfrmt = ps_frmt;

            // Only a bare "#" is rewritten, to "#" + group separator + "0". Every other format
            // passes through unchanged.
            if (ps_frmt == "#")
            {
                lfrmt = "#" + Utils.GroupSeparator() + "0";
            }

            return lfrmt;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:889
        /// <summary>
        /// 單位換算(cfh->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2Ls(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfh2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:911
        /// <summary>
        /// 單位換算(cfh->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfm(Double pd_Val)
        {
            Double val = cfh2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfm);
        }//cfh2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:922
        /// <summary>
        /// 單位換算(cfh->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfmDec(Double pd_Val)
        {
            // cfh and cfm differ in time only, so no volume factor applies: 120 cfh is 2 cfm.
            return pd_Val / 60d;
        }//cfh2cfmDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:933
        /// <summary>
        /// 單位換算(cfh->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfs(Double pd_Val)
        {
            Double val = cfh2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfs);
        }//cfh2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:944
        /// <summary>
        /// 單位換算(cfh->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfsDec(Double pd_Val)
        {
            return pd_Val / 3600d;
        }//cfh2cfsDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:823
        /// <summary>
        /// 單位換算(cfh->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2m3h(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//cfh2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:834
        /// <summary>
        /// 單位換算(cfh->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2m3hDec(Double pd_Val)
        {
            // Inverse of m3h2cfhDec: 3531.47 cfh gives 100 m3/h.
            return pd_Val / 35.3147;
        }//cfh2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:845
        /// <summary>
        /// 單位換算(cfh->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2m3m(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//cfh2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:867
        /// <summary>
        /// 單位換算(cfh->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2m3s(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return m3h2m3s(val);
        }//cfh2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1023
        /// <summary>
        /// 單位換算(cfm->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2Ls(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfm2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1045
        /// <summary>
        /// 單位換算(cfm->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2cfh(Double pd_Val)
        {
            Double val = cfm2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//cfm2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1056
        /// <summary>
        /// 單位換算(cfm->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfhDec(Double pd_Val)
        {
            // 1 cfm is 60 cfh.
            return pd_Val * 60d;
        }//cfm2cfhDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1067
        /// <summary>
        /// 單位換算(cfm->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2cfs(Double pd_Val)
        {
            Double val = cfm2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfs);
        }//cfm2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1078
        /// <summary>
        /// 單位換算(cfm->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfsDec(Double pd_Val)
        {
            // The int literal 60 is promoted because pd_Val is double, so no integer division
            // happens.
            return pd_Val / 60;
        }//cfm2cfsDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:956
        /// <summary>
        /// 單位換算(cfm->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2m3h(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//cfm2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:967
        /// <summary>
        /// 單位換算(cfm->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2m3hDec(Double pd_Val)
        {
            // Divides by 35.3147 to get m3 per minute, then multiplies by 60 to get per hour: 100
            // cfm is about 169.9 m3/h.
            return pd_Val / 35.3147 * 60d;
        }//cfm2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:979
        /// <summary>
        /// 單位換算(cfm->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2m3m(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//cfm2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1001
        /// <summary>
        /// 單位換算(cfm->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2m3s(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return m3h2m3s(val);
        }//cfm2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1158
        /// <summary>
        /// 單位換算(cfs->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2Ls(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfs2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1180
        /// <summary>
        /// 單位換算(cfs->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2cfh(Double pd_Val)
        {
            Double val = cfs2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//cfs2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1191
        /// <summary>
        /// 單位換算(cfs->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfhDec(Double pd_Val)
        {
            // 1 cfs is 3600 cfh.
            return pd_Val * (60 * 60);
        }//cfs2cfhDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1202
        /// <summary>
        /// 單位換算(cfs->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2cfm(Double pd_Val)
        {
            Double val = cfs2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfm);
        }//cfs2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1213
        /// <summary>
        /// 單位換算(cfs->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfmDec(Double pd_Val)
        {
            return pd_Val * 60d;
        }//cfs2cfmDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1092
        /// <summary>
        /// 單位換算(cfs->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2m3h(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//cfs2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1103
        /// <summary>
        /// 單位換算(cfs->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2m3hDec(Double pd_Val)
        {
            // 1 cfs is about 101.94 m3/h.
            return pd_Val / 35.3147 * 60d * 60d;
        }//cfs2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1114
        /// <summary>
        /// 單位換算(cfs->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2m3m(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//cfs2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1136
        /// <summary>
        /// 單位換算(cfs->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2m3s(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return m3h2m3s(val);
        }//cfs2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:733
        /// <summary>
        /// cm3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string cm3tocm3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:674
        /// <summary>
        /// cm3をin3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string cm3toin3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = cm3toin3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);

            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:689
        /// <summary>
        /// cm3をin3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double cm3toin3Dec(double pd_Val)
        {
            // 16.387046 cm3 per cubic inch. Dividing converts cm3 to in3.
            double ld_tmp = 16.387046;
            return pd_Val / ld_tmp;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:157
        //Rounting Degit
        /// <summary>
        /// To convert digit from string
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>Digit</returns>
        public int decimalDegit(enm_Preference pm_prf, int pi_Unit_CD)
		{
			int idmDn = 0;

            System.Data.DataRow row = STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                // A missing digit row gives 0 decimals.
                idmDn = STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());
            }

			return idmDn;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:445
        /// <summary>
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public string degC2degF(double pd_degC)
		{
            double pd_degF = degC2degFDec(pd_degC);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.F);
            return pd_degF.ToString(frmt);

        }	

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:458
        /// <summary>
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public double degC2degFDec(double pd_degC)
        {
            // The conversion goes through the absolute scales and reduces to 1.8 × C + 32. For
            // example 20 degC gives (293.15 × 1.8) − 459.67 = 68 degF, up to floating-point error.
            return (pd_degC + 273.15) * 1.8 - 459.67;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:470
        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public string degF2degC(double pd_degF)
        {
            double pd_degC = degF2degCDec(pd_degF);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.C);
            return pd_degC.ToString(frmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:482
        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public double degF2degCDec(double pd_degF)
        {
            // This is the inverse of degC2degFDec. For example 68 degF gives 527.67 / 1.8 − 273.15
            // = 20 degC.
            return (459.67 + pd_degF) / 1.8 - 273.15;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:517
        /// <summary>
        /// To round temperature by display unit digit
        /// </summary>
        /// <param name="pd_deg">digit</param>
        /// <returns>string</returns>
        public string doundDegDispUnit(double pd_deg)
        {
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            // No conversion happens here. The value must already be in the display unit, and only
            // the digit count comes from that unit.
            string frmt = formatDegit(enm_Preference.enm_Temperature, UnitCD_Act);
            return pd_deg.ToString(frmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:69
        //Rounting Degit
        /// <summary>
        /// To convert digit format from string
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>digit format</returns>
        public string formatDegit(enm_Preference pm_prf, int pi_Unit_CD)
		{
            string frmt = "#";

            System.Data.DataRow row = STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                STC_GLB.Cnvrt_int(0, row["xLength"].ToString());
                int ldec = STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());

                if (ldec > 0)
                {
                    // Each decimal adds one zero placeholder, for example DecimalDigit 2 gives
                    // "#0.00". Then 3.14159 shows as "3.14" and 0.5 as "0.50".
                    frmt = "#0." + "".PadRight(ldec, '0');

                }
            }

            if (frmt == "#")
            {
                // A bare "#" renders zero as an empty string. Falling back to "0" makes zero show
                // as "0" whenever the digit row is missing or has no decimals.
                frmt = "0";
            }


            return frmt;
        }
// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:105
        /// <summary>
        /// To convert digit format from parameter
        /// </summary>
        /// <param name="pb_sepa">separator</param>
        /// <param name="pi_dmDn">PI</param>
        /// <returns>digit</returns>
        public string formatDegit(bool pb_sepa, int pi_dmDn)
        {
            string lfrmt = "#";
            if (pb_sepa)
            {
                // The separators are the ones Utils returns, not the invariant "," and ".". With
                // separators and 2 decimals the format is "#" + group + "###" + decimal + "00".
                lfrmt = "#" + Utils.GroupSeparator() + "###";
            }
            if (pi_dmDn > 0)
            {
                lfrmt = lfrmt + Utils.DecimalSeparator() + "".PadRight(pi_dmDn, '0');
            }
            // With no separator and no decimals the format stays "#", which renders zero as an
            // empty string.
            return lfrmt;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:192
        /// <summary>
        /// To convert digit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <returns>digit</returns>
        public string formatstdDegit(enm_Preference pm_prf)
		{
            int iUnitCD = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) pm_prf]].ToString());
			if(pm_prf == enm_Preference.enm_Length && iUnitCD == (int) enm_LengthUnit.ft)
			{
				// A length preference stored in ft takes its digits from the digit-table row keyed
				// by unit code -1, not the ft code itself.
				iUnitCD = -1;
			}
			return formatDegit(pm_prf, iUnitCD);
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:177
        /// <summary>
        /// To convert double from Standard unit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
		public double formatstdDegitDouble(enm_Preference pm_prf, double pd_Val)
		{
            string frmtStr = formatstdDegit(pm_prf);

            // Rounding works by formatting to text and parsing it back. For example with 2 digits,
            // 21.456 becomes "21.46" and then 21.46. The digits are those of the standard unit,
            // not the display unit.
            return STC_GLB.Cnvrt_Double(pd_Val.ToString(frmtStr));
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1649
        /// <summary>
        /// convert inch/ft based value to decimal
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double fraction2decimal(string ps_ftVal)
        {
            // Reads text such as "2-3/8" (2.375), "3/8" (0.375) or "5" (5). Text that fails
            // isFtlength returns 0.
            Double setValue = 0;
            string part1 = "";
            string part2 = "";
            if (sepalateFt(ps_ftVal, ref part1, ref part2))
            {
                // A slash in the middle splits numerator from denominator, so "3/8" gives 3
                // divided by 8.
                int index = part2.IndexOf("/");
                Double tpmPart2 = 0;
                // A slash at either end leaves no numerator or denominator. Both separators are
                // stripped and the remaining digits are read as a plain number, so "3/" gives 3.
                if (index == 0 || index == part2.Length - 1)
                {
                    if (isFtlength(part2)) tpmPart2 = STC_GLB.Cnvrt_Double(RemoveString(part2));
                }
                else if (index > 0)
                {
                    string left = part2.Substring(0, index);
                    string right = part2.Substring(index + 1);
                    // A denominator that converts to 0 leaves the fraction part at 0 instead of
                    // dividing by zero.
                    if (STC_GLB.Cnvrt_Double(right) != 0) tpmPart2 = STC_GLB.Cnvrt_Double(left) / STC_GLB.Cnvrt_Double(right);
                }
                else
                {
                    // Without a slash the second part is read as a plain number.
                    tpmPart2 = STC_GLB.Cnvrt_Double(part2);
                }
                setValue = STC_GLB.Cnvrt_Double(part1) + tpmPart2;
            }
            return setValue;
        }//fraction2decimal()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1524
        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double ft2m(string ps_ftVal)
        {
            // Accepts fraction text such as "2-3/8", read as 2.375 before scaling.
            Double tmpVal = fraction2decimal(ps_ftVal);
            return ftDec2mDec(tmpVal);
        }//ft2m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1783
        /// <summary>
        /// 64分之N
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        private string ftCnvrt64Fraction(double pd_val)
        {
            // Rounds the fractional part to a count of 64ths with RoundNumber at zero places, then
            // reduces it by halving numerator and denominator while both stay even. Example: 0.375
            // gives 24/64, then 12/32, 6/16 and 3/8. 0.3 gives 19.2, rounded to 19/64, which stays
            // as it is.
            string fraction;
            int covlen = (int)Utils.RoundNumber(pd_val * 64, 0);
            int numerator = covlen;
            int denominator = 64;
            // A fraction that rounds to no 64ths comes back as "0", and ftDec2ft then prints only
            // the whole part.
            if (covlen == 0) return "0";
            //64 32 16 8 4 2
            for (int i = 1; i <= 6; i++)//64 32 16 8 4 2
            {
                int power = (int)Math.Pow(2, i);
                if (64 % power == 0 && covlen % power == 0)
                {
                    numerator = covlen / power;
                    denominator = 64 / power;
                }
                else
                {
                    break;
                }
            }
            // Only 64/64 reduces to 1/1, which happens when the fraction rounds up to a whole
            // unit. "1" tells ftDec2ft to carry into the whole part.
            if (numerator == denominator)
                return "1";//整數
            fraction = numerator.ToString() + "/" + denominator.ToString();


            return fraction;
        }//ftCnvrt64Fraction()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1598
        /// <summary>
        /// fraction from decimal
        /// copy small fraction mechanism
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        public String ftDec2ft(Double pd_val)
        {
            // Zero and exact whole numbers are written without any fraction.
            String fraction = "0";

            if (pd_val != 0)
            {
                // The integer cast truncates toward zero, so 2.375 splits into 2 and 0.375 without
                // any rounding.
                Double decimals = pd_val - (int)pd_val;
                if (decimals == 0)
                {
                    fraction = ((int)pd_val).ToString();
                }
                else
                {
                    string strfraction = ftCnvrt64Fraction(decimals);
                    // A fraction that rounds to 64/64 carries into the whole part. 2.995 gives
                    // 63.68, rounded to 64/64, and prints as "3".
                    if (strfraction == "1")
                    {
                        fraction = ((int)pd_val + 1).ToString();//R4.7 Major 40, 0.875->1
                    }
                    else if (strfraction == "0")
                    {
                        fraction = ((int)pd_val).ToString();
                    }
                    else
                    {
                        // With no whole part only the fraction is written, so 0.5 shows as "1/2"
                        // rather than "0-1/2". Otherwise the text is whole part, hyphen, fraction,
                        // such as "2-3/8", which is the form fraction2decimal reads back.
                        if ((int)pd_val == 0)
                        {
                            fraction = strfraction;
                        }
                        else
                        {
                            fraction = ((int)pd_val).ToString() + "-" + strfraction;
                        }
                    }
                }
            }
            return fraction;
        }//ftDec2ft()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1537
        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String ftDec2m(Double pd_Val)
        {
            Double setValue = ftDec2mDec(pd_Val);

            string tmp = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return setValue.ToString(tmp);
        }//ftDec2m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1545
        public Double ftDec2mDec(Double pd_Val)
        {
            Double setValue = 0;
            // Multiplies by the same coefficient that m2ftDec divides by, so the two are inverses:
            // m2ftDec(ftDec2mDec(x)) gives back x when the coefficient is not zero.
            Double coe = STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            setValue = pd_Val * coe;
            return setValue;
        }//ftDec2mDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.5.cs:755
        /// <summary>
        /// Returns the default wet-bulb for a dry-bulb, formatted with the temperature preference's
        /// digits. Unlike the humidity method, there is no check for a not-found result.
        /// </summary>
        public string getDafaultDBT2WBT(string HC_Kind, double pd_Temp)
        {
            double wdouble = STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(HC_Kind, pd_Temp);

            return formatstdDegitDouble(enm_Preference.enm_Temperature, wdouble).ToString();

        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1728
        /// <summary>
        /// 特定字串數
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <param name="ps_Char"></param>
        /// <returns></returns>
        private int getRemoveStringNos(string ws_ftVal, string ps_Char)
        {
            if (ws_ftVal == null) return 0;
            return ws_ftVal.Replace(ps_Char, "").Length;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1223
        /// <summary>
        /// 單位列印
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitFlow()
        {
            // The label follows the user's preferred unit, not the standard unit.
            int user_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[4]].ToString());
            return Utils.getUnitDescription((int)enm_Preference.enm_Airflow, user_unit);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:493
        /// <summary>
        /// To get display unit of Temperature
        /// </summary>
        /// <returns>unit description</returns>
        public string get_dspUnitTemp()
        {
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            return Utils.getUnitDescription(1, UnitCD_Act);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:704
        /// <summary>
        /// in3をcm3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string in3tocm3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = inch3tocm3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:748
        /// <summary>
        /// in3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string in3toin3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:720
        /// <summary>
        /// in3をcm3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double inch3tocm3Dec(double pd_Val)
        {
            double ld_tmp = 16.387046;
            return pd_Val * ld_tmp;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1704
        /// <summary>
        /// ft-inch格式字串判定
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <returns></returns>
        public bool isFtlength(string ws_ftVal)
        {
            bool chk = false;
            // The number of times a character occurs is the text length minus the length with that
            // character removed. The text passes only with at most one hyphen, at most one slash,
            // and a remainder that Isnumeric accepts.
            int strNums = getRemoveStringNos(ws_ftVal, "-");
            if ((ws_ftVal.Length - strNums) <= 1)
            {
                strNums = getRemoveStringNos(ws_ftVal, "/");
                if ((ws_ftVal.Length - strNums) <= 1)
                {
                    string tmpStr = RemoveString(ws_ftVal);
                    if (STC_GLB.Isnumeric(tmpStr)) chk = true;
                }
            }
            return chk;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1123
        /// <summary>
        /// To convert kW to BTU
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>BTU</returns>
        public string kW2BTU(double pd_Val)
		{
            double dBTU = kW2BTUDec(pd_Val);
			return BTU2strBTU(dBTU);

		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1135
        /// <summary>
        /// To convert KW to BTU
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>BTU</returns>
        public double kW2BTUDec(double pd_Val)
        {
            // 293 divides kW × 1000, so 1 kW gives 3.413. This is the inverse of BTU2KWDec, and a
            // round trip through both returns the input up to floating-point error.
            return (pd_Val * 1000) / 293; 
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1099
        /// <summary>
        /// To Convert kW to kCal
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>kCal</returns>
        public string kW2Kcal(double pd_Val)
		{
            double pd_Kcal = kW2KcalDec(pd_Val);
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KCal_h);
            return pd_Kcal.ToString(frmt);

        }	

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1112
        /// <summary>
        /// To Convert kW to kCal
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>kCal</returns>
        public double kW2KcalDec(double pd_Val)
		{
			// 1.163 W per kcal/h, so 1 kW gives 1000 / 1.163 ≈ 859.85 kcal/h.
			return (pd_Val / 1.163) * 1000; 
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1147
        /// <summary>
        /// To convert kW to Ton
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Ton</returns>
        public string kW2Ton(double pd_Val)
        {
            double dTon = kW2TonDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.Ton);
            return dTon.ToString(frmt);

        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:1155
        public double kW2TonDec(double pd_Val)
		{
			// 3.516 kW per ton. For example 10 kW gives about 2.844 ton.
			return pd_Val / 3.516;
		}

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:146
        /// <summary>
        /// Weight 情報を指定KGをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string kg2lbs(double pd_Val)
        {
            double ld_Val = kg2lbsDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 1);
            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:160
        /// <summary>
        /// Weight 情報を指定kgをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double kg2lbsDec(double pd_Val)
        {
            // This is not the exact reciprocal of 0.4536. The two factors multiply to about
            // 1.00001.
            return pd_Val * 2.2046;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:118
        /// <summary>
        /// Weight 情報を指定をLBSをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string lbs2kg(double pd_Val)
        {
            double ld_Val = lbs2kgDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 0);
            return ld_Val.ToString(ls_fmt);
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.3.cs:132
        /// <summary>
        /// Weight 情報を指定をlbをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double lbs2kgDec(double pd_Val)
        {
            // The factor is rounded to four digits, so a round trip drifts slightly. For example,
            // 10 kg becomes 22.046 lb, which comes back as 10.0001 kg.
            return pd_Val * 0.4536;
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1482
        /// <summary>
        /// 公尺->英尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m2ft(Double pd_Val)
        {
            Double setValue = 0;
            setValue = m2ftDec(pd_Val);
            return ftDec2ft(setValue);
        }//m2ft()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1493
        /// <summary>
        /// 公尺->英尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m2ftDec(Double pd_Val)
        {
            Double setValue = 0;
            // The coefficient is the Ft2m conversion of "1". A zero coefficient returns 0 instead
            // of dividing by zero.
            Double coe = STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            if (coe != 0)
                setValue = pd_Val / coe;
            return setValue;
        }//m2ftDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:325
        /// <summary>
        /// 單位換算(m3/h->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2Ls(Double pd_Val)
        {
            Double val = m3h2LsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.l_s);
        }//m3h2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:336
        /// <summary>
        /// 單位換算(m3/h->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2LsDec(Double pd_Val)
        {
            // 1000 L per m3 over 3600 s per hour, about 0.2778: 100 m3/h is 27.78 L/s.
            return pd_Val * (1000d / 3600d);
        }//m3h2LsDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:347
        /// <summary>
        /// 單位換算(m3/h->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfh(Double pd_Val)
        {
            Double val = m3h2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//m3h2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:358
        /// <summary>
        /// 單位換算(m3/h->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfhDec(Double pd_Val)
        {
            // 35.3147 cubic feet per cubic metre: 100 m3/h is 3531.47 cfh.
            return (pd_Val * 35.3147);
        }//m3h2cfhDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:369
        /// <summary>
        /// 單位換算(m3/h->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfm(Double pd_Val)
        {
            Double val = m3h2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfm);
        }//m3h2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:380
        /// <summary>
        /// 單位換算(m3/h->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfmDec(Double pd_Val)
        {
            // Volume factor, then per minute: 100 m3/h is 3531.47 cfh, or 58.86 cfm.
            return ((pd_Val * 35.3147) / 60d);
        }//m3h2cfmDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:391
        /// <summary>
        /// 單位換算(m3/h->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfs(Double pd_Val)
        {
            Double val = m3h2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfs);
        }//m3h2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:402
        /// <summary>
        /// 單位換算(m3/h->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfsDec(Double pd_Val)
        {
            // 60 * 60 is integer 3600, and the division is still done in double because the
            // numerator is double. 100 m3/h is about 0.981 cfs.
            return ((pd_Val * 35.3147) / (60 * 60));
        }//m3h2cfsDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:279
        /// <summary>
        /// 單位換算(m3/h->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3m(Double pd_Val)
        {
            // Each string form converts first and rounds once, using the decimals of the target
            // unit.
            Double val = m3h2m3mDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_min);
        }//m3h2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:292
        /// <summary>
        /// 單位換算(m3/h->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3mDec(Double pd_Val)
        {
            // 60 minutes per hour: 120 m3/h is 2 m3/min.
            return pd_Val / 60d;
        }//m3h2m3mDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:303
        /// <summary>
        /// 單位換算(m3/h->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3s(Double pd_Val)
        {
            Double val = m3h2m3sDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_s);
        }//m3h2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:314
        /// <summary>
        /// 單位換算(m3/h->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3sDec(Double pd_Val)
        {
            // 3600 seconds per hour: 7200 m3/h is 2 m3/s.
            return pd_Val / 3600d;
        }//m3h2m3sDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:460
        /// <summary>
        /// 單位換算(m3/m->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2Ls(Double pd_Val)
        {
            // Cross conversions go through m3/h. The string form rounds only once, inside the
            // final m3h2XXX call, so no intermediate rounding builds up.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3m2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:486
        /// <summary>
        /// 單位換算(m3/m->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2cfh(Double pd_Val)
        {
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfh(val);
        }//m3m2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:508
        /// <summary>
        /// 單位換算(m3/m->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2cfm(Double pd_Val)
        {
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfm(val);
        }//m3m2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:530
        /// <summary>
        /// 單位換算(m3/m->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2cfs(Double pd_Val)
        {
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfs(val);
        }//m3m2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:418
        /// <summary>
        /// 單位換算(m3/m->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2m3h(Double pd_Val)
        {
            Double val = m3m2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//m3m2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:429
        /// <summary>
        /// 單位換算(m3/m->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3hDec(Double pd_Val)
        {
            return pd_Val * 60d;
        }//m3m2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:439
        /// <summary>
        /// 單位換算(m3/m->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2m3s(Double pd_Val)
        {
            Double val = m3m2m3sDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_s);
        }//m3m2m3s()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:450
        /// <summary>
        /// 單位換算(m3/m->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3sDec(Double pd_Val)
        {
            return pd_Val / 60d;
        }//m3m2m3sDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:598
        /// <summary>
        /// 單位換算(m3/s->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2Ls(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3s2Ls()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:620
        /// <summary>
        /// 單位換算(m3/s->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2cfh(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            return m3h2cfh(val);
        }//m3s2cfh()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:642
        /// <summary>
        /// 單位換算(m3/s->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2cfm(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            return m3h2cfm(val);
        }//m3s2cfm()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:664
        /// <summary>
        /// 單位換算(m3/s->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2cfs(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            return m3h2cfs(val);
        }//m3s2cfs()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:555
        /// <summary>
        /// 單位換算(m3/s->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2m3h(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//m3s2m3h()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:566
        /// <summary>
        /// 單位換算(m3/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3hDec(Double pd_Val)
        {
            // 1 m3/s is 3600 m3/h.
            return pd_Val * (60 * 60);
        }//m3s2m3hDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:577
        /// <summary>
        /// 單位換算(m3/s->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2m3m(Double pd_Val)
        {
            Double val = m3s2m3mDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.m3_min);
        }//m3s2m3m()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:588
        /// <summary>
        /// 單位換算(m3/s->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3mDec(Double pd_Val)
        {
            return pd_Val * 60d;
        }//m3s2m3mDec()

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.6.cs:493
    public String make_Future_ModelName(String ps_ModelName,String FutureFlag,int pi_MA_Flag)
    {
      string ls_model_name = ps_ModelName;

      if(STC_GLB.Cnvrt_int(0,FutureFlag) == 1 &&
        pi_MA_Flag == 0)
      {
        // For future models (flag 1, pi_MA_Flag 0), everything after the last character that
        // parses as a number is cut off. For example, "AB12XY" becomes "AB12". A name with no
        // digit is left unchanged.
        for(int ii = ps_ModelName.Length - 1;ii >= 0;ii--)
        {
          string wss_Val = ps_ModelName.Substring(ii,1);

          if((STC_GLB.Cnvrt_int((int)STC_GLB.enm_ErrDefine.Common_Error,wss_Val)) >= 0)
          {
            ls_model_name = ps_ModelName.Substring(0,ii + 1);
            break;
          }
        }
      }

      return ls_model_name;
    }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.cs:505
        /// <summary>
        /// To round degC by degC digit
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>double</returns>
        public double roundDegC(double pd_degC)
        {
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.C);
            // Rounds by format and parse, to the degC digit setting, whatever the display unit.
            return STC_GLB.Cnvrt_Double(pd_degC.ToString(frmt));
        }

// from /tmp/w4/orig/010_NewVRF/src/Modure/UnitConversion.2.cs:1742
        private bool sepalateFt(string ps_Val, ref string part1, ref string part2)
        {
            // These defaults put the whole text in part2 when the check fails. The caller ignores
            // both parts in that case.
            part1 = "";
            part2 = ps_Val;
            bool chkFlag = isFtlength(ps_Val);
            if (chkFlag)
            {
                // isFtlength allows at most one hyphen, so the split yields one or two parts: the
                // whole number on the left and the fraction on the right.
                string[] tmpArray = ps_Val.Split('-');
                if (tmpArray.Length == 1)
                {
                    // Without a hyphen, a slash marks the text as a bare fraction and anything
                    // else as a bare whole number.
                    if (Utils.HasCharaMoji(ps_Val, "/"))
                    {
                        part1 = "";
                        part2 = ps_Val;
                    }
                    else
                    {
                        part1 = ps_Val;
                        part2 = "";
                    }
                }
                else
                {
                    part1 = tmpArray[0];
                    part2 = tmpArray[1];
                }

            }
            return chkFlag;
        }

    }
}
