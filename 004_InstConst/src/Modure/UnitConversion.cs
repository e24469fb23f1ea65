/*
 * Converts quantities between the standard units stored in row 0 of Utils._dtStdUnit and the
 * user's display units in row 0 of Utils._dtPrefernce, for capacity, airflow, length, temperature,
 * weight, volume and pressure, and fills the x-prefixed display columns of the indoor and outdoor
 * tables. The Cnvert* methods read the unit code for their quantity from one or both tables and
 * pick a pair-specific helper. That helper does the arithmetic in a *Dec method and formats the
 * result with a digit pattern from the digit table (formatDegit), or for airflow with
 * FlowRounddown. Pairs between two non-hub units usually go through a hub unit: kW for capacity,
 * m³/h for many airflow pairs, and °C for the psychrometric steps. The table-filling methods
 * depend on shared Utils state, the Utils._DW_* dry/wet globals and the progress-bar counter, so
 * the order of steps inside each row matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Unit conversion between the catalogue's standard units and the preference's display units (own copy of the design program's members this program calls).
    /// </summary>
    public partial class UnitConversion
    {
        /// <summary>
        /// Turns a capacity held in the standard unit into the display string for the user's unit.
        /// The outer switch picks the standard code and the inner switch the display code. Equal
        /// codes are only formatted with that unit's digit pattern. Different codes go to a helper
        /// that converts through kW and formats with the target unit's digits. Example, standard KW
        /// and display Ton: 35.16 goes to kW2Ton, 35.16 / 3.516 = 10, then formatted with the Ton
        /// digits. A code outside the four capacity cases leaves the result as an empty string.
        /// </summary>
        public string CnvertActCapacity(double pd_Val)
        {
            string strVal = "";

            // Both codes come from row 0 of their table, in the column named by the capacity entry
            // of Utils._strPref, and are read with 0 as Cnvrt_int's first argument. The unit
            // tables must therefore hold at least one row before any call, or the Rows[0] access
            // throws.
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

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

                        // Same-unit BTU still goes through BTU2strBTU instead of a plain format,
                        // so it is printed with the same pattern as BTU values converted from the
                        // other units.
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

        //------Unit Convert----------------------
        /// <summary>
        /// To convert Act Flow
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>string</returns>
        public string CnvertActFlow(double pd_Val)
		{
            // Uses the same two-level choice as CnvertActCapacity, over seven airflow codes. Equal
            // codes are formatted with the display unit's digit pattern, so their decimals are
            // padded. Converted values come from FlowRounddown, which returns a plain ToString()
            // with no padding or group separators. Many pairs first move the value into m³/h with
            // a *Dec method and then call the m3h2* string helper for the target, so truncation
            // happens once, at the end. Example, standard L/s and display cfm: 100 → 360 m³/h →
            // 360 × 35.3147 / 60 ≈ 211.89 cfm, then cut to the cfm digit count.
            string strVal = "";


            // The standard and display codes are read from the airflow column of each table's
            // first row; an unknown code in either one falls through every case and returns an
            // empty string.
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());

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

                        // From m³/h the m3h2* helpers are called directly, because the value is
                        // already in the hub unit and no pivot step is needed.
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


                // From m³/min, the targets L/s and the three imperial units scale by 60 into m³/h
                // first, while m³/s is reached by a direct ÷60 in m3m2m3s.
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


                // From m³/s, the value goes through m³/h (×3600) for L/s and the imperial units,
                // while m³/min is a direct ×60.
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


                // From L/s, every target other than m³/h is reached through Ls2m3hDec (×3.6) and
                // then the matching m3h2* helper.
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


                // From cfh, the metric targets go through cfh2m3hDec (÷35.3147), while cfm and cfs
                // use only time ratios and never touch the volume factor.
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


                // From cfm, the metric targets use cfm2m3hDec (÷35.3147 × 60). cfh and cfs are ×60
                // and ÷60 of the cfm value.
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


                // From cfs, the metric targets use cfs2m3hDec (÷35.3147 × 3600). cfh and cfm are
                // ×3600 and ×60 of the cfs value.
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

        /// <summary>
        /// Convert standard actual length to user's setting
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <param name="base_force_m"></param>
        /// <returns></returns>
        public string CnvertActLemgth(Double pd_Val, bool base_force_m = false)
        {
            string setValue = "";
            // The standard code is read through the Utils._strPref[5] column name, but the display
            // code reads column index 5 of the preference row directly, so both must address the
            // same length column for the comparison below to mean anything.
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int setting_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
            // With base_force_m set, the table's standard code is ignored and enm_en_ft_in is used
            // instead, so the caller must pass a value that is already in that unit.
            if (base_force_m) std_unit = (int)enm_Length_Standard.enm_en_ft_in;

            // Equal codes: enm_en_ft_in is printed as a plain number with that code's digits. The
            // other code is printed as whole units plus 64ths by ftDec2ft, e.g. 2.5 → "2-1/2".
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
                // Different codes: a display code of enm_en_ft_in multiplies by the
                // Convert_Length_Ft2m("1") factor and formats (ftDec2m). Any other display code
                // divides by that factor and writes a fraction string (m2ft).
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

        /// <summary>
        /// To convert Act Temperature
        /// </summary>
        /// <param name="pd_Val">double from parameter</param>
        /// <returns>Act Temperature</returns>
        public string CnvertActTemperature(double pd_Val)
		{
            // With equal codes the value is only formatted. Otherwise the display code alone picks
            // the direction. Display C assumes the stored value is F. Any other display code,
            // unknown ones included, takes the value as C and shows F. Example, standard C and
            // display F: 20 → (20 + 273.15) × 1.8 − 459.67 = 68, formatted with the F digits.
            string strVal = "";
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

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
                    default:
                        strVal = degC2degF(pd_Val); // By Std C
                        break;
                }
            }


            return strVal;
		}

        /// <summary>
        /// 体積情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="ps_Val">体積</param>
        /// <returns></returns>
        public string CnvertActVolume(string ps_Val)
        {
            // Takes the value as text. Both codes are read from the Utils._strPref[19] column.
            // Code 0 pairs with the cm3 helpers and code 1 with the in3 helpers, and each helper
            // parses with STC_GLB.Cnvrt_Double and formats with the eum_Volume digit row of the
            // target code. A code other than 0 or 1 on either side returns an empty string.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = cm3tocm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = cm3toin3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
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

        /// <summary>
        /// 重量單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertActWeight(Double pd_Val)
        {
            // Both codes come from the Utils._strPref[10] column. Equal codes are formatted with
            // that code's weight digits. Different codes go through kg2lbs or lbs2kg, which look
            // up their patterns with the literal unit codes 1 and 0. Example, standard kg and
            // display lbs: 10 → 22.046 before formatting. Any other pair of codes returns an empty
            // string.
            string setValue = "";
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[10]].ToString());
            int setting_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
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

        /// <summary>
        /// To convert Standard Kw to Capacity
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>double</returns>
        public double CnvertKW2StdCapacity(double pd_Val)
        {
            // Turns a kW value into the standard capacity unit as an unrounded double, for further
            // calculation rather than display; it is the reverse of CnvertStd2KWCapacity. Example,
            // standard Ton: 35.16 / 3.516 = 10. An unknown standard code returns 0, not the input.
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

        /// <summary>
        /// To convert Std Capacity Kw
        /// </summary>
        /// <param name="pd_Val">digit from parameter</param>
        /// <returns>double</returns>
        public double CnvertStd2KWCapacity(double pd_Val)
        {
            // Reads only the standard code, never the display preference, since both sides of this
            // conversion are internal values. Example, standard KCal_h: 1000 × 1.163 / 1000 =
            // 1.163 kW. An unknown code yields 0.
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

        /// <summary>
        /// 單位換算標準(風量)->(m3/h)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double CnvertStd2m3hAirflow(Double pd_Val)
        {
            // Brings a standard-unit airflow to m³/h as a raw double, using the same *Dec factors
            // as the display path, so nothing is truncated here. Example, standard cfm: 100 /
            // 35.3147 × 60 ≈ 169.90 m³/h. An unknown standard code gives 0, not the input.
            Double setValue = 0;//返回風量
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[4]].ToString());//標準屬性(風量)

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

        /// <summary>
        /// To conver Std Capacity
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertStdCapacity(string ps_Val)
        {
            // Reverse of CnvertActCapacity: typed text in the display unit is parsed and turned
            // into the standard unit as an unrounded double. The outer switch is the standard code
            // and the inner one the display code, so each inner case names the helper that goes
            // from display to standard. Example, standard KW and display Ton: Ton2KWDec turns "10"
            // into 35.16. Codes outside the four cases leave 0.
            double dVal = 0;

            double pd_dbg = STC_GLB.Cnvrt_Double(ps_Val);

            int StdCD = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int PrefCD = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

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

        /// <summary>
        /// 標準長度單位換算
        /// ps_Val為數字
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public Double CnvertStdLemgth(string ps_Val)
        {
            // Parses the user's length entry into the standard unit. Only the paths that run
            // fraction2decimal, directly or through ft2m, accept whole-and-fraction text such as
            // "2-1/2"; the other two use the plain number from STC_GLB.Cnvrt_Double. Example with
            // both codes enm_ch_m: "2-1/2" → 2.5. Unknown codes on either side return 0.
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
                            // ft2m parses the fraction text first and then multiplies by the
                            // Convert_Length_Ft2m("1") factor. Text that fraction2decimal rejects
                            // becomes 0.
                            setValue = ft2m(ps_Val);
                            break;
                    }
                    break;

                case (int)enm_Length_Standard.enm_ch_m:
                    switch (setting_unit)
                    {
                        case (int)enm_Length_Standard.enm_en_ft_in:
                            // Only a plain number is read here, because DorValue came from
                            // STC_GLB.Cnvrt_Double.
                            setValue = m2ftDec(DorValue);
                            break;

                        case (int)enm_Length_Standard.enm_ch_m:
                            setValue = fraction2decimal(ps_Val);
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertStdLemgth()

        /// <summary>
        /// to convert Act Temp from degC
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Act Temp</returns>
        public string CnvertTempDegC2Act(double pd_Val)
		{
            // Expects a value already in °C, not in the standard unit, and reads only the display
            // code. Any display code other than C produces °F. CnvertActIndrCondition uses it
            // after wet-bulb calculations that work in °C.
            string strVal = "0";
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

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

        /// <summary>
        /// To convert Std Temp from degC
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Std temp</returns>
        public double CnvertTempDegC2Std(double pd_Val)
		{
            // Takes °C into the standard temperature unit as an unrounded double. A standard code
            // other than C is treated as F. Example with standard F: 25 → (298.15 × 1.8) − 459.67
            // = 77.
            double pd_dbgStd = 0;
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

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

        /// <summary>
        /// To convert degC from Std
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>degC</returns>
        public double CnvertTempStd2DegC(double pd_Val)
		{
            // Reverse of CnvertTempDegC2Std: a standard-unit value goes to °C, so calculations
            // that expect °C can take table values whatever the standard unit is. Example with
            // standard F: 77 → (459.67 + 77) / 1.8 − 273.15 = 25.
            double pd_degC = 0;
            int UnitCD_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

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

        /// <summary>
        /// Convert Into degC from string
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertTemperatureDegC(string ps_Val)
		{
            // Parses a temperature typed in the display unit and returns °C without consulting the
            // standard unit, so the caller gets °C even when the tables store F.
            double pd_Val = 0;
            double dVal = STC_GLB.Cnvrt_Double(ps_Val);
            int UnitCD = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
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

        /// <summary>
        /// 單位換算
        /// convert inch to millimeter
        /// </summary>
        /// <param name="ps_inch"></param>
        /// <returns></returns>
        public Double Cnvert_inch2mm(string ps_inch)
        {
            // The inch text is passed to Convert_Length_Ft2m as if it were feet. The result times
            // 1000 is in millimetres for that many feet, and dividing by 12 scales it to inches.
            // If that method gives 0.3048 for "1", the result is 304.8 / 12 = 25.4.
            // Utils.RoundNumber then rounds to two places.
            return Utils.RoundNumber(STC_GLB.mgo_Dba.Convert_Length_Ft2m(ps_inch) * 1000 / 12, 2);
        }//Cnvert_inch2mm()

        /// <summary>
        ///cm3を標準単位にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double Cnvertcm3toStdVolume(double pd_Val)
        {
            // Standard code 0 keeps the value, code 1 divides by 16.387046, and any other standard
            // code returns 0.
            double ld_Val = 0;
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    ld_Val = pd_Val;
                    break;
                case 1:
                    ld_Val = cm3toin3Dec(pd_Val);
                    break;
            }
            return ld_Val;
        }

        public Double Cnvertm2StdLemgth(string ps_Val)
        {
            // Only a standard code of enm_ch_m divides by the one-foot factor, through m2ftDec,
            // which returns 0 when that factor is 0. Every other standard code returns the parsed
            // number unchanged.
            Double setValue = 0;
            Double DorValue = STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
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

        //Rounting Degit
        /// <summary>
        /// To convert digit from string
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>Digit</returns>
        public int decimalDegit(enm_Preference pm_prf, int pi_Unit_CD)
		{
			// Returns the DecimalDigit column of the digit-table row for this preference and unit
			// code. A missing row gives 0, which the formatting and truncating callers treat as no
			// decimals.
			int idmDn = 0;

            System.Data.DataRow row = STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                idmDn = STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());
            }

			return idmDn;
		}

        /// <summary>
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public string degC2degF(double pd_degC)
		{
            // Always formats with the F digit row, whatever the preference, so a caller that
            // parses the string back, as CnvertActIndrCondition does, gets a value rounded to
            // those digits.
            double pd_degF = degC2degFDec(pd_degC);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.F);
            return pd_degF.ToString(frmt);

        }	

        /// <summary>
        /// To round temperature by display unit digit
        /// </summary>
        /// <param name="pd_deg">digit</param>
        /// <returns>string</returns>
        public string doundDegDispUnit(double pd_deg)
        {
            // Does no conversion. The value must already be in the display unit; only that unit's
            // digit pattern is applied.
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            string frmt = formatDegit(enm_Preference.enm_Temperature, UnitCD_Act);
            return pd_deg.ToString(frmt);
        }

        //Rounting Degit
        /// <summary>
        /// To convert digit format from string
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>digit format</returns>
        public string formatDegit(enm_Preference pm_prf, int pi_Unit_CD)
		{
            // Builds a .NET custom numeric format from the digit-table row for the preference and
            // unit code. A positive DecimalDigit n gives "#0." followed by n zeros, e.g. 2 →
            // "#0.00", so 12.3456 prints as "12.35" and 0.5 as "0.50". A missing row, or zero or
            // negative digits, leaves "#".
            string frmt = "#";

            System.Data.DataRow row = STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                STC_GLB.Cnvrt_int(0, row["xLength"].ToString());
                int ldec = STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());

                if (ldec > 0)
                {
                    frmt = "#0." + "".PadRight(ldec, '0');

                }
            }

            // The bare "#" is replaced by "0" so that a zero value prints as "0" instead of an
            // empty string. With "0", 3.6 prints as "4".
            if (frmt == "#")
            {
                frmt = "0";
            }


            return frmt;
        }

        /// <summary>
        /// To convert digit format from parameter
        /// </summary>
        /// <param name="pb_sepa">separator</param>
        /// <param name="pi_dmDn">PI</param>
        /// <returns>digit</returns>
        public string formatDegit(bool pb_sepa, int pi_dmDn)
        {
            // Unlike the table-driven overload, this one keeps the bare "#" when pb_sepa is false
            // and pi_dmDn is 0, and under that format zero prints as an empty string. None of its
            // patterns has a leading zero: pb_sepa false and pi_dmDn 1 gives "#.0", so 0.4 prints
            // as ".4".
            string lfrmt = "#";
            if (pb_sepa)
            {
                // Here "," and "." are .NET format placeholders, so the output uses the current
                // culture's separators. With separators and 2 decimals the format is "#,###.00".
                lfrmt = "#,###";
            }
            if (pi_dmDn > 0)
            {
                lfrmt = lfrmt + "." + "".PadRight(pi_dmDn, '0');
            }
            return lfrmt;
        }

        /// <summary>
        /// To convert double from Standard unit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
		public double formatstdDegitDouble(enm_Preference pm_prf, double pd_Val)
		{
            // Rounds by printing with the standard unit's digit pattern and parsing the text back,
            // so the result carries exactly those decimals. Example with 1 digit: 23.456 → "23.5"
            // → 23.5.
            string frmtStr = formatstdDegit(pm_prf);

            return STC_GLB.Cnvrt_Double(pd_Val.ToString(frmtStr));
		}

        /// <summary>
        /// convert inch/ft based value to decimal
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double fraction2decimal(string ps_ftVal)
        {
            // Reads whole-and-fraction text, with the whole part, a hyphen and then the fraction,
            // into a decimal. sepalateFt checks the text with isFtlength and splits it, and text
            // that fails the check returns 0. Examples: "2-1/2" → 2 + 0.5 = 2.5, "3/8" → 0.375.
            Double setValue = 0;
            string part1 = "";
            string part2 = "";
            if (sepalateFt(ps_ftVal, ref part1, ref part2))
            {
                int index = part2.IndexOf("/");
                Double tpmPart2 = 0;
                // A slash at the very start or end is not read as a fraction: slashes and hyphens
                // are stripped and the rest is parsed, so "/2" gives 2. An empty part2, as for
                // whole units like "3", also lands here, because -1 equals Length − 1 when Length
                // is 0.
                if (index == 0 || index == part2.Length - 1)
                {
                    if (isFtlength(part2)) tpmPart2 = STC_GLB.Cnvrt_Double(RemoveString(part2));
                }
                else if (index > 0)
                {
                    string left = part2.Substring(0, index);
                    string right = part2.Substring(index + 1);
                    // A zero denominator leaves the fraction part at 0, so "2-1/0" reads as 2
                    // instead of producing infinity from the double division.
                    if (STC_GLB.Cnvrt_Double(right) != 0) tpmPart2 = STC_GLB.Cnvrt_Double(left) / STC_GLB.Cnvrt_Double(right);
                }
                else
                {
                    tpmPart2 = STC_GLB.Cnvrt_Double(part2);
                }
                // The whole part is added to the fraction, and an empty part1, as for "3/8",
                // contributes only what STC_GLB.Cnvrt_Double returns for an empty string.
                setValue = STC_GLB.Cnvrt_Double(part1) + tpmPart2;
            }
            return setValue;
        }//fraction2decimal()

        public string getDafaultDBT2WBT(string HC_Kind, double pd_Temp)
        {
            // Looks up the default wet-bulb temperature for the given HC_Kind and dry-bulb value
            // through STC_GLB.mgo_Dba, then rounds it to the standard temperature digits. The
            // final ToString() has no format, so trailing zeros are dropped: 19.0 prints as "19".
            double wdouble = STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(HC_Kind, pd_Temp);

            return formatstdDegitDouble(enm_Preference.enm_Temperature, wdouble).ToString();

        }

        /// <summary>
        /// 單位列印
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitFlow()
        {
            // Returns the unit label text for the user's airflow unit. The code comes from the
            // preference column named by Utils._strPref[4].
            int user_unit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[4]].ToString());
            return Utils.getUnitDescription((int)enm_Preference.enm_Airflow, user_unit);
        }

        /// <summary>
        /// To get display unit of Temperature
        /// </summary>
        /// <returns>unit description</returns>
        public string get_dspUnitTemp()
        {
            // Passes the literal index 1, together with the display temperature code, to
            // Utils.getUnitDescription, whereas get_dspUnitFlow passes the enum value.
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            return Utils.getUnitDescription(1, UnitCD_Act);
        }

    public String make_Future_ModelName(String ps_ModelName,String FutureFlag,int pi_MA_Flag)
    {
      // The name is shortened only when FutureFlag parses to 1 and pi_MA_Flag is 0; otherwise it
      // is returned unchanged.
      string ls_model_name = ps_ModelName;

      if(STC_GLB.Cnvrt_int(0,FutureFlag) == 1 &&
        pi_MA_Flag == 0)
      {
        // Walks back from the last character and stops at the first one, counted from the end, for
        // which Cnvrt_int with enm_ErrDefine.Common_Error as its first argument returns 0 or more.
        // Everything after that character is dropped, and if no character passes, the whole name
        // is kept.
        for(int ii = ps_ModelName.Length - 1;ii >= 0;ii--)
        {
          string wss_Val = ps_ModelName.Substring(ii,1);

          if((STC_GLB.Cnvrt_int((int)enm_ErrDefine.Common_Error,wss_Val)) >= 0)
          {
            ls_model_name = ps_ModelName.Substring(0,ii + 1);
            break;
          }
        }
      }

      return ls_model_name;
    }

        /// <summary>
        /// To round degC by degC digit
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>double</returns>
        public double roundDegC(double pd_degC)
        {
            // Rounds a °C value to the C digit count by the same format-and-parse round trip as
            // formatstdDegitDouble, fixed to C whatever the standard or display unit.
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.C);
            return STC_GLB.Cnvrt_Double(pd_degC.ToString(frmt));
        }

        public string BTU2KW(double pd_Val)
        {
            // The capacity helpers come in pairs: the *Dec method does the arithmetic on a double
            // and the string method formats it with the target unit's digit row. BTU↔kcal, BTU↔Ton
            // and kcal↔Ton go through kW in the *Dec form, so only the final step rounds.
            double dKw = BTU2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
        }

        /// <summary>
        /// Divides by 1000 and multiplies by 293, and kW2BTUDec does exactly the reverse, so the
        /// pair round-trips: 12000 → 3516 → 12000.
        /// </summary>
        public double BTU2KWDec(double pd_Val)
		{
            //Rev072 2014.6
            return (pd_Val / 1000) * 293;
		}

        /// <summary>
        /// BTU goes to kW as a raw double, then kW2Kcal formats with the KCal_h digits, with no
        /// rounding in between.
        /// </summary>
        public string BTU2Kcal(double pd_Val)
		{
            double dKw = BTU2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}

        public double BTU2KcalDec(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2KcalDec(dKw);
        }

        public string BTU2Ton(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2Ton(dKw);
        }

        public double BTU2TonDec(double pd_Val)
        {
            double dKw = BTU2KWDec(pd_Val);
            return kW2TonDec(dKw);
        }

        public string BTU2strBTU(double pd_Val)
        {
            // Formats an already-BTU value with the BTU digit row after passing the pattern
            // through add_GroupSeparatorFormat. kW2BTU and the same-unit BTU case both end here,
            // so all BTU strings produced in this class share one pattern.
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.BTU_h);
            frmt = add_GroupSeparatorFormat(frmt);
            return pd_Val.ToString(frmt);
        }

        public string Kcal2BTU(double pd_Val)
		{
            double dKw = Kcal2kWDec(pd_Val);
            return kW2BTU(dKw);
		}

        public double Kcal2BTUDec(double pd_Val)
        {
            // kcal/h goes to kW and then to BTU, both in the *Dec form, so this returns an
            // unrounded double for the standard-unit paths.
            double pd_dbstd = Kcal2kWDec(pd_Val);

            return kW2BTUDec(pd_dbstd);
        }

        public string Kcal2Ton(double pd_Val)
		{
            double dKw = Kcal2kWDec(pd_Val);
            return kW2Ton(dKw);
		}

        public double Kcal2TonDec(double pd_Val)
		{
            double dKw = Kcal2kWDec(pd_Val);
            return kW2TonDec(dKw);
		}

        public string Kcal2kW(double pd_Val)
		{
            double pd_dbgKw = Kcal2kWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return pd_dbgKw.ToString(frmt);

        }

        /// <summary>
        /// Multiplies by 1.163 and divides by 1000: 1000 → 1.163. kW2KcalDec uses the same two
        /// constants in reverse, so the pair round-trips.
        /// </summary>
        public double Kcal2kWDec(double pd_Val)
		{
			return pd_Val * 1.163 / 1000;
		}

        /// <summary>
        /// 單位換算(L/s->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2cfh(Double pd_Val)
        {
            // The L/s string helpers other than Ls2m3h first scale into m³/h with Ls2m3hDec and
            // then hand off to the matching m3h2* helper, which applies FlowRounddown with the
            // target code.
            Double val = Ls2m3hDec(pd_Val);
            return m3h2cfh(val);
        }//Ls2cfh()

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

        /// <summary>
        /// 單位換算(L/s->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3h(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            // Truncated with the m³/h digit count, so the output has no padded decimals: 100 L/s →
            // 360 → "360".
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//Ls2m3h()

        /// <summary>
        /// 單位換算(L/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2m3hDec(Double pd_Val)
        {
            // Multiplies by 3.6, that is 1000 litres per m³ times 3600 seconds per hour: 100 →
            // 360.
            return pd_Val * 3.6;
        }//Ls2m3hDec()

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

        private string RemoveString(string ps_Val)
        {
            // Strips every hyphen and slash, so the digits of a whole-and-fraction text can be
            // tested as a number, e.g. "2-1/2" → "212". Null yields an empty string.
            if (ps_Val == null) return "";
            return ps_Val.Replace("-", "").Replace("/", "");
        }

        public string Ton2BTU(double pd_Val)
		{
            // Ton goes to kW as a raw double, then kW2BTU formats through BTU2strBTU.
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTU(dKw);
		}

        public double Ton2BTUDec(double pd_Val)
        {
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTUDec(dKw);
        }

        public string Ton2KW(double pd_Val)
		{
            double dKw = Ton2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
		}

        public double Ton2KWDec(double pd_Val)
		{
			// Multiplies by 3.516: 10 → 35.16. kW2TonDec divides by the same constant, so the pair
			// round-trips.
			return pd_Val * 3.516;
		}

        public string Ton2Kcal(double pd_Val)
		{
            double dKw = Ton2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}

        public double Ton2KcalDec(double pd_Val)
		{
			double dKw = Ton2KWDec(pd_Val);
			return kW2KcalDec(dKw);
		}

        /// <summary>
        /// 單位換算(cfh->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2Ls(Double pd_Val)
        {
            // cfh goes to m³/h by dividing by 35.3147, then m3h2Ls truncates with the L/s digits:
            // 3531.47 → 100 m³/h → 27.77… before truncation.
            Double val = cfh2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfh2Ls()

        /// <summary>
        /// 單位換算(cfh->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfm(Double pd_Val)
        {
            // Converted directly by time (÷60) instead of through m³/h, then cut to the cfm digit
            // count: 120 cfh → 2 cfm.
            Double val = cfh2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfm);
        }//cfh2cfm()

        /// <summary>
        /// 單位換算(cfh->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfs(Double pd_Val)
        {
            Double val = cfh2cfsDec(pd_Val);
            // Divided by 3600 directly: 7200 cfh → 2 cfs.
            return FlowRounddown(val, (int)enm_Airflow.cfs);
        }//cfh2cfs()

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

        /// <summary>
        /// 單位換算(cfh->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2m3hDec(Double pd_Val)
        {
            // Divides by 35.3147: 3531.47 → 100. cfm2m3hDec and cfs2m3hDec add the ×60 and ×3600
            // time factors to this same division.
            return pd_Val / 35.3147;
        }//cfh2m3hDec()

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

        /// <summary>
        /// 單位換算(cfm->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2Ls(Double pd_Val)
        {
            // cfm goes to m³/h with cfm2m3hDec and then to L/s in m3h2Ls: 100 cfm ≈ 169.90 m³/h ≈
            // 47.19 L/s before truncation.
            Double val = cfm2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfm2Ls()

        /// <summary>
        /// 單位換算(cfm->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2cfh(Double pd_Val)
        {
            Double val = cfm2cfhDec(pd_Val);
            // ×60 directly: 2 cfm → 120 cfh, cut to the cfh digits.
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//cfm2cfh()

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

        /// <summary>
        /// 單位換算(cfm->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2m3hDec(Double pd_Val)
        {
            // Divides by 35.3147 and multiplies by 60: 100 → ≈169.90.
            return pd_Val / 35.3147 * 60d;
        }//cfm2m3hDec()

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

        /// <summary>
        /// 單位換算(cfs->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2Ls(Double pd_Val)
        {
            // cfs goes to m³/h with cfs2m3hDec and then to L/s: 1 cfs ≈ 101.94 m³/h ≈ 28.32 L/s
            // before truncation.
            Double val = cfs2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//cfs2Ls()

        /// <summary>
        /// 單位換算(cfs->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2cfh(Double pd_Val)
        {
            Double val = cfs2cfhDec(pd_Val);
            // ×3600 through cfs2cfhDec: 1 cfs → 3600 cfh.
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//cfs2cfh()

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

        /// <summary>
        /// 單位換算(cfs->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2m3hDec(Double pd_Val)
        {
            // Divides by 35.3147 and multiplies by 3600: 1 → ≈101.94.
            return pd_Val / 35.3147 * 60d * 60d;
        }//cfs2m3hDec()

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

        /// <summary>
        /// cm3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string cm3tocm3(string ps_Val)
        {
            // Does no conversion: the text is parsed and formatted with the eum_Volume digit row
            // for code 0.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// cm3をin3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string cm3toin3(string ps_Val)
        {
            // Parses, divides by 16.387046 and formats with the code-1 volume digits: 163.87046 →
            // 10.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = cm3toin3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);

            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// cm3をin3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double cm3toin3Dec(double pd_Val)
        {
            // Divides by 16.387046, and inch3tocm3Dec multiplies by the same constant, so the two
            // are exact inverses.
            double ld_tmp = 16.387046;
            return pd_Val / ld_tmp;
        }

        /// <summary>
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public double degC2degFDec(double pd_degC)
        {
            // Goes through kelvin: (°C + 273.15) × 1.8 − 459.67, which equals °C × 1.8 + 32.
            // Example: 100 → 671.67 − 459.67 = 212.
            return (pd_degC + 273.15) * 1.8 - 459.67;
        }

        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public string degF2degC(double pd_degF)
        {
            // Always formatted with the C digit row, whatever the preference.
            double pd_degC = degF2degCDec(pd_degF);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.C);
            return pd_degC.ToString(frmt);
        }

        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public double degF2degCDec(double pd_degF)
        {
            // Exact inverse of degC2degFDec: 212 → 671.67 / 1.8 − 273.15 = 100.
            return (459.67 + pd_degF) / 1.8 - 273.15;
        }

        /// <summary>
        /// To convert digit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <returns>digit</returns>
        public string formatstdDegit(enm_Preference pm_prf)
		{
            // Uses the digit pattern of the standard unit, not the display unit. For length, a
            // standard code equal to enm_LengthUnit.ft is replaced by -1 before the lookup, so
            // that case reads the digit-table row stored under code -1. stddecimalDegit makes the
            // same substitution.
            int iUnitCD = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) pm_prf]].ToString());
			if(pm_prf == enm_Preference.enm_Length && iUnitCD == (int) enm_LengthUnit.ft)
			{
				iUnitCD = -1;
			}
			return formatDegit(pm_prf, iUnitCD);
		}

        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double ft2m(string ps_ftVal)
        {
            // Accepts whole-and-fraction text, and anything fraction2decimal rejects becomes 0
            // before the multiplication.
            Double tmpVal = fraction2decimal(ps_ftVal);
            return ftDec2mDec(tmpVal);
        }//ft2m()

        /// <summary>
        /// fraction from decimal
        /// copy small fraction mechanism
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        public String ftDec2ft(Double pd_val)
        {
            // Writes a decimal value as whole units plus the nearest 64th, reduced: 2.5 → "2-1/2",
            // 0.25 → "1/4", 3.0 → "3". The whole part comes from an (int) cast, which truncates
            // toward zero. A zero input returns "0" at once.
            String fraction = "0";

            if (pd_val != 0)
            {
                Double decimals = pd_val - (int)pd_val;
                if (decimals == 0)
                {
                    fraction = ((int)pd_val).ToString();
                }
                else
                {
                    string strfraction = ftCnvrt64Fraction(decimals);
                    // A fraction that rounds up to 64/64 is carried into the whole part: 3.999 →
                    // 63.94 sixty-fourths → 64 → "4". One that rounds to 0/64 shows only the whole
                    // part: 3.001 → "3".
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
                        // With a zero whole part only the fraction is shown, so 0.75 gives "3/4"
                        // rather than "0-3/4".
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

        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String ftDec2m(Double pd_Val)
        {
            // Multiplies by the one-foot factor from STC_GLB.mgo_Dba and formats with the enm_ch_m
            // digit row of enm_Length_unit.
            Double setValue = ftDec2mDec(pd_Val);

            string tmp = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return setValue.ToString(tmp);
        }//ftDec2m()

        /// <summary>
        /// in3をcm3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string in3tocm3(string ps_Val)
        {
            // Parses, multiplies by 16.387046 and formats with the code-0 volume digits: 10 →
            // 163.87046 before formatting.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = inch3tocm3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// in3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string in3toin3(string ps_Val)
        {
            // Does no conversion: the text is parsed and formatted with the code-1 volume digits.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// ft-inch格式字串判定
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <returns></returns>
        public bool isFtlength(string ws_ftVal)
        {
            // Accepts text with at most one hyphen and at most one slash whose remaining
            // characters pass STC_GLB.Isnumeric. Each count is the full length minus the length
            // after removing that character. "2-1/2" has one of each and "212" is numeric, so it
            // passes; "1-2-3" has two hyphens and fails.
            bool chk = false;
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

        /// <summary>
        /// To convert kW to BTU
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>BTU</returns>
        public string kW2BTU(double pd_Val)
		{
            // kW goes to BTU as a raw double and is then formatted by BTU2strBTU, which every BTU
            // display path shares.
            double dBTU = kW2BTUDec(pd_Val);
			return BTU2strBTU(dBTU);

		}

        /// <summary>
        /// To convert KW to BTU
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>BTU</returns>
        public double kW2BTUDec(double pd_Val)
        {
            // Multiplies by 1000 and divides by 293: 3.516 → 12.
            return (pd_Val * 1000) / 293; 
        }

        /// <summary>
        /// To Convert kW to kCal
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>kCal</returns>
        public string kW2Kcal(double pd_Val)
		{
            // kW goes to kcal/h and is formatted with the KCal_h digit row; Kcal2BTU, BTU2Kcal and
            // Ton2Kcal all end here.
            double pd_Kcal = kW2KcalDec(pd_Val);
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KCal_h);
            return pd_Kcal.ToString(frmt);

        }	

        /// <summary>
        /// To Convert kW to kCal
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>kCal</returns>
        public double kW2KcalDec(double pd_Val)
		{
			// Divides by 1.163 and multiplies by 1000: 1.163 → 1000.
			return (pd_Val / 1.163) * 1000; 
		}

        /// <summary>
        /// To convert kW to Ton
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Ton</returns>
        public string kW2Ton(double pd_Val)
        {
            double dTon = kW2TonDec(pd_Val);

            // Formats with the Ton digit row, the same lookup the same-unit Ton case uses, so
            // converted and unconverted Ton values print alike.
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.Ton);
            return dTon.ToString(frmt);

        }

        public double kW2TonDec(double pd_Val)
		{
			return pd_Val / 3.516;
		}

        /// <summary>
        /// Weight 情報を指定KGをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string kg2lbs(double pd_Val)
        {
            // Multiplies by 2.2046 through kg2lbsDec, and the pattern comes from the weight digit
            // row for unit code 1: 10 → 22.046 before formatting.
            double ld_Val = kg2lbsDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 1);
            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// Weight 情報を指定をLBSをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string lbs2kg(double pd_Val)
        {
            // Multiplies by 0.4536 through lbs2kgDec and formats with the weight digit row for
            // unit code 0: 22.046 → about 10.0.
            double ld_Val = lbs2kgDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 0);
            return ld_Val.ToString(ls_fmt);
        }

        /// <summary>
        /// 公尺->英尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m2ft(Double pd_Val)
        {
            // Divides by the one-foot factor and writes the result as a whole-and-fraction string.
            // A zero factor makes m2ftDec return 0, which ftDec2ft prints as "0".
            Double setValue = 0;
            setValue = m2ftDec(pd_Val);
            return ftDec2ft(setValue);
        }//m2ft()

        /// <summary>
        /// 公尺->英尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m2ftDec(Double pd_Val)
        {
            Double setValue = 0;
            // The factor is fetched from STC_GLB.mgo_Dba on every call as the value for "1". The
            // zero check keeps the division from producing infinity.
            Double coe = STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            if (coe != 0)
                setValue = pd_Val / coe;
            return setValue;
        }//m2ftDec()

        /// <summary>
        /// 單位換算(m3/h->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2Ls(Double pd_Val)
        {
            // Multiplies by 1000/3600 and truncates with the L/s digit count: 360 → 100.
            Double val = m3h2LsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.l_s);
        }//m3h2Ls()

        /// <summary>
        /// 單位換算(m3/h->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfh(Double pd_Val)
        {
            // The m3h2* string helpers all apply their *Dec factor and then FlowRounddown with the
            // target code, so each converted airflow string is truncated exactly once.
            Double val = m3h2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.cfh);
        }//m3h2cfh()

        /// <summary>
        /// 單位換算(m3/h->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfm(Double pd_Val)
        {
            Double val = m3h2cfmDec(pd_Val);
            // Example: 169.90 m³/h × 35.3147 / 60 ≈ 100.0 cfm, then cut to the cfm digits.
            return FlowRounddown(val, (int)enm_Airflow.cfm);
        }//m3h2cfm()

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

        /// <summary>
        /// 單位換算(m3/h->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3m(Double pd_Val)
        {
            Double val = m3h2m3mDec(pd_Val);
            // Divides by 60: 120 m³/h → 2 m³/min.
            return FlowRounddown(val, (int)enm_Airflow.m3_min);
        }//m3h2m3m()

        /// <summary>
        /// 單位換算(m3/h->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3s(Double pd_Val)
        {
            Double val = m3h2m3sDec(pd_Val);
            // Divides by 3600: 7200 m³/h → 2 m³/s.
            return FlowRounddown(val, (int)enm_Airflow.m3_s);
        }//m3h2m3s()

        /// <summary>
        /// 單位換算(m3/m->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2Ls(Double pd_Val)
        {
            // The m³/min helpers scale by 60 into m³/h and reuse the m3h2* helpers, except
            // m3m2m3s, which divides by 60 directly.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3m2Ls()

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

        /// <summary>
        /// 單位換算(m3/m->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2m3h(Double pd_Val)
        {
            Double val = m3m2m3hDec(pd_Val);
            // Truncated with the m³/h digits: 2 m³/min → "120".
            return FlowRounddown(val, (int)enm_Airflow.m3_h);
        }//m3m2m3h()

        /// <summary>
        /// 單位換算(m3/m->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3hDec(Double pd_Val)
        {
            // Multiplies by 60: 2 → 120.
            return pd_Val * 60d;
        }//m3m2m3hDec()

        /// <summary>
        /// 單位換算(m3/m->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2m3s(Double pd_Val)
        {
            Double val = m3m2m3sDec(pd_Val);
            // Divides by 60 directly: 120 m³/min → 2 m³/s.
            return FlowRounddown(val, (int)enm_Airflow.m3_s);
        }//m3m2m3s()

        /// <summary>
        /// 單位換算(m3/s->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2Ls(Double pd_Val)
        {
            // The m³/s helpers go through m³/h (×3600) before the m3h2* step, except m3s2m3m,
            // which multiplies by 60 directly.
            Double val = m3s2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3s2Ls()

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

        /// <summary>
        /// 單位換算(m3/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3hDec(Double pd_Val)
        {
            // Multiplies by 3600. The integer product 60 * 60 is computed first and then widened
            // for the double multiplication.
            return pd_Val * (60 * 60);
        }//m3s2m3hDec()

        /// <summary>
        /// 單位換算(m3/s->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2m3m(Double pd_Val)
        {
            Double val = m3s2m3mDec(pd_Val);
            // Multiplies by 60 directly: 2 m³/s → 120 m³/min, cut to the m³/min digits.
            return FlowRounddown(val, (int)enm_Airflow.m3_min);
        }//m3s2m3m()

        private bool sepalateFt(string ps_Val, ref string part1, ref string part2)
        {
            // part1 is set empty and part2 to the whole input before the check, so a rejected
            // string still leaves both ref arguments assigned.
            part1 = "";
            part2 = ps_Val;
            bool chkFlag = isFtlength(ps_Val);
            if (chkFlag)
            {
                // A valid string is split on the hyphen: "2-1/2" gives "2" and "1/2". Without a
                // hyphen, text with a slash is all fraction (part1 empty) and text without one is
                // all whole part (part2 empty).
                string[] tmpArray = ps_Val.Split('-');
                if (tmpArray.Length == 1)
                {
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

        /// <summary>
        /// 無條件捨去
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pi_Unit_CD"></param>
        /// <returns></returns>
        public string FlowRounddown(Double pd_val, int pi_Unit_CD)
        {
            // The digit count comes from the airflow digit row of the target code, and a missing
            // row gives 0 places.
            int digit = decimalDegit(enm_Preference.enm_Airflow, pi_Unit_CD);
            // The value first goes through Utils.RoundNumber at one place more than the table
            // count, and then through Utils.ToRoundDown at the table count.
            Double val = Utils.RoundNumber(pd_val, digit + 1);//程式確保4,5捨棄
            val = Utils.ToRoundDown(val, digit);
            // Plain ToString() without a pattern, so trailing zeros are not padded and no group
            // separator is added: a result of 212.0 prints as "212".
            return val.ToString();
        }//FlowRounddown()

        public string add_GroupSeparatorFormat(string ps_frmt)
        {
            string lfrmt = ps_frmt;

            // Only a bare "#" is rewritten, to "#,0", where "," is the .NET group placeholder, so
            // the output uses the current culture's group separator. Every other format passes
            // through unchanged.
            if (ps_frmt == "#")
            {
                lfrmt = "#,0";
            }

            return lfrmt;
        }

        /// <summary>
        /// 單位換算(cfh->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfmDec(Double pd_Val)
        {
            // The imperial-only factors are pure time ratios: ÷60 and ÷3600 from cfh, ×60 and ÷60
            // from cfm, ×3600 and ×60 from cfs. None of them uses 35.3147.
            return pd_Val / 60d;
        }//cfh2cfmDec()

        /// <summary>
        /// 單位換算(cfh->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfsDec(Double pd_Val)
        {
            return pd_Val / 3600d;
        }//cfh2cfsDec()

        /// <summary>
        /// 單位換算(cfm->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfhDec(Double pd_Val)
        {
            return pd_Val * 60d;
        }//cfm2cfhDec()

        /// <summary>
        /// 單位換算(cfm->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfsDec(Double pd_Val)
        {
            return pd_Val / 60;
        }//cfm2cfsDec()

        /// <summary>
        /// 單位換算(cfs->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfhDec(Double pd_Val)
        {
            return pd_Val * (60 * 60);
        }//cfs2cfhDec()

        /// <summary>
        /// 單位換算(cfs->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfmDec(Double pd_Val)
        {
            return pd_Val * 60d;
        }//cfs2cfmDec()

        /// <summary>
        /// 64分之N
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        private string ftCnvrt64Fraction(double pd_val)
        {
            string fraction;
            // Rounds the fractional part to whole 64ths with Utils.RoundNumber at 0 places, then
            // reduces by trying 2, 4, …, 64 in turn, stopping at the first power that does not
            // divide the count. Each step divides the original count by a larger power, so the
            // last passing power gives the reduced fraction. Example 0.375: 24/64 → 12/32 → 6/16 →
            // 3/8, then 16 fails, giving "3/8".
            int covlen = (int)Utils.RoundNumber(pd_val * 64, 0);
            int numerator = covlen;
            int denominator = 64;
            // Zero sixty-fourths returns "0" before the loop, and ftDec2ft then shows only the
            // whole part.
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
            // A count of 64 reduces to 1/1 and is returned as "1", which ftDec2ft turns into a
            // carry to the next whole number.
            if (numerator == denominator)
                return "1";//整數
            fraction = numerator.ToString() + "/" + denominator.ToString();


            return fraction;
        }//ftCnvrt64Fraction()

        public Double ftDec2mDec(Double pd_Val)
        {
            // Multiplies by the one-foot factor from STC_GLB.mgo_Dba. A product cannot divide by
            // zero, so unlike m2ftDec there is no guard.
            Double coe = STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            return pd_Val * coe;
        }//ftDec2mDec()

        /// <summary>
        /// 特定字串數
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <param name="ps_Char"></param>
        /// <returns></returns>
        private int getRemoveStringNos(string ws_ftVal, string ps_Char)
        {
            // Returns the length left after removing every occurrence of ps_Char, not a count.
            // isFtlength subtracts it from the full length to get the number of occurrences. Null
            // gives 0.
            if (ws_ftVal == null) return 0;
            return ws_ftVal.Replace(ps_Char, "").Length;
        }

        /// <summary>
        /// in3をcm3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double inch3tocm3Dec(double pd_Val)
        {
            // Multiplies by 16.387046: 10 → 163.87046.
            double ld_tmp = 16.387046;
            return pd_Val * ld_tmp;
        }

        /// <summary>
        /// Weight 情報を指定kgをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double kg2lbsDec(double pd_Val)
        {
            // Multiplies by 2.2046. lbs2kgDec uses its own constant 0.4536 instead of the
            // reciprocal.
            return pd_Val * 2.2046;
        }

        /// <summary>
        /// Weight 情報を指定をlbをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double lbs2kgDec(double pd_Val)
        {
            return pd_Val * 0.4536;
        }

        /// <summary>
        /// 單位換算(m3/h->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2LsDec(Double pd_Val)
        {
            // Multiplies by 1000/3600, about 0.2778: 360 → 100.
            return pd_Val * (1000d / 3600d);
        }//m3h2LsDec()

        /// <summary>
        /// 單位換算(m3/h->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfhDec(Double pd_Val)
        {
            // Multiplies only by the volume factor; both units are per hour, so no time factor is
            // needed: 100 → 3531.47.
            return (pd_Val * 35.3147);
        }//m3h2cfhDec()

        /// <summary>
        /// 單位換算(m3/h->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfmDec(Double pd_Val)
        {
            // Volume factor, then ÷60 minutes: 100 m³/h → ≈58.86 cfm.
            return ((pd_Val * 35.3147) / 60d);
        }//m3h2cfmDec()

        /// <summary>
        /// 單位換算(m3/h->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfsDec(Double pd_Val)
        {
            // Volume factor, then ÷3600 seconds: 100 m³/h → ≈0.981 cfs.
            return ((pd_Val * 35.3147) / (60 * 60));
        }//m3h2cfsDec()

        /// <summary>
        /// 單位換算(m3/h->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3mDec(Double pd_Val)
        {
            // Divides by 60: 120 → 2.
            return pd_Val / 60d;
        }//m3h2m3mDec()

        /// <summary>
        /// 單位換算(m3/h->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3sDec(Double pd_Val)
        {
            // Divides by 3600: 7200 → 2.
            return pd_Val / 3600d;
        }//m3h2m3sDec()

        /// <summary>
        /// 單位換算(m3/m->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3sDec(Double pd_Val)
        {
            // Divides by 60: 120 → 2.
            return pd_Val / 60d;
        }//m3m2m3sDec()

        /// <summary>
        /// 單位換算(m3/s->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3mDec(Double pd_Val)
        {
            // Multiplies by 60: 2 → 120.
            return pd_Val * 60d;
        }//m3s2m3mDec()

        public string CalcDafaultRelativeHumidity_DBT(string HC_Kind, int DWKind, double pd_Temp)
        {
            //0 DB
            //1 WB
            double DBTempStd = 0.0;
            double WBTempStd = 0.0;

            // DWKind 0 takes pd_Temp as dry-bulb and looks up the default wet-bulb; any other
            // value takes it as wet-bulb and looks up the default dry-bulb. Both lookups are keyed
            // by HC_Kind.
            if (DWKind == 0)
            {
                DBTempStd = pd_Temp;
                WBTempStd = STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(HC_Kind, pd_Temp);
                // A lookup result below -900 is taken as no entry, and the method returns an empty
                // string instead of a humidity.
                if (WBTempStd < -900) return "";
            }
            else
            {
                WBTempStd = pd_Temp;
                DBTempStd = STC_GLB.mgo_Dba.Get_WBTempDafaultDBT(HC_Kind, pd_Temp);
                if (DBTempStd < -900) return "";
            }

            Outdoor_Capa_Class wOC = new Outdoor_Capa_Class();

            // Both temperatures are brought from the standard unit to °C first, because
            // calcRelativeHumidity is given °C values here.
            double DBTempC = CnvertTempStd2DegC(DBTempStd);
            double WBTempC = CnvertTempStd2DegC(WBTempStd);



            double w_DefaultHumidity = wOC.calcRelativeHumidity(DBTempC, WBTempC, false);
            // Rounded to one decimal and printed with a plain ToString(), so 55.0 prints as "55".
            w_DefaultHumidity = Utils.RoundNumber(w_DefaultHumidity, 1);

            return w_DefaultHumidity.ToString();
        }

    public bool ChangeLangage()
    {
      // Loads the language XML named by XMLFileAccess and writes its first table into both
      // connection kinds, 0 and 1, through Ins_Language. A missing file or a file with no tables
      // does nothing and still returns true; any exception returns false.
      bool wb_Res = true;

      try
      {
        XMLFileAccess clsXml = new XMLFileAccess();
        string ls_LanguageFileName = clsXml.LanguageXMLFileName();

        if(File.Exists(ls_LanguageFileName) == true)
        {
          DataSet wds_Lang = new DataSet();
          wds_Lang.ReadXml(ls_LanguageFileName);

          if(wds_Lang.Tables.Count > 0)
          {
            CommonModule clsCmn = new CommonModule();

            // The active connection kind is saved before the loop, because the loop leaves kind 1
            // selected and the saved kind is switched back in afterwards.
            int wi_Kind = clsCmn.Get_ConnectMDBKind();

            for(int ii = 0;ii < 2;ii++)
            {
              clsCmn.ChangeConnectMDB(ii);
              STC_GLB.mgo_Dba.Ins_Language(wds_Lang.Tables[0]);
            }

            clsCmn.ChangeConnectMDB(wi_Kind);
          }
        }
      }
      catch
      {
        wb_Res = false;
      }

      return wb_Res;
    }

        /// <summary>
        /// To convert Act Indoor Condition
        /// </summary>
        /// <param name="ps_DBT">String</param>
        /// <param name="ps_RH">String</param>
        /// <param name="ps_Val1">String</param>
        /// <param name="ps_Val2">string</param>
		public void CnvertActIndrCondition(string ps_DBT, string ps_RH, out string ps_Val1, out string ps_Val2)
        {
            // Turns a stored indoor condition, a dry-bulb in the standard unit plus a relative
            // humidity, into two display strings whose meaning depends on the indoor-condition
            // preference. DBT_RH and unknown codes give temperature and humidity, DBT_WBT gives
            // dry-bulb and wet-bulb, and WBT_RH gives wet-bulb and humidity. Wet-bulb values are
            // worked out in °C and shown through CnvertTempDegC2Act.
            Outdoor_Capa_Class wclsCapa = new Outdoor_Capa_Class();
            int UnitCD = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_IndoorCondition]].ToString());
            switch (UnitCD)
            {
                case (int)enm_IndoorCondition.DBT_RH:
                    ps_Val1 = CnvertActTemperature(STC_GLB.Cnvrt_Double(ps_DBT)); 
                    ps_Val2 = humidity_format(ps_RH);
                    break;


                case (int)enm_IndoorCondition.DBT_WBT:

                    double   dWBT;

                    // DBT_WBT: for the SN and ML series the wet-bulb comes from a database default
                    // table keyed by Utils._DW_HC_Kind, so the caller must set Utils._DW_Series
                    // and Utils._DW_HC_Kind beforehand. Other series compute it from dry-bulb and
                    // RH with CnvertDB2WBTemp.
                    double pd_DBT = CnvertTempStd2DegC(STC_GLB.Cnvrt_Double(ps_DBT));
                    //6725.ｺﾝﾀｲﾝ温湿度のｼｰｽﾞﾗｲﾝ制限変更
                    if (Utils._DW_Series == "SN" || Utils._DW_Series == "ML")
                    {
                        int UnitCD1 = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
                        // With standard code 1 the °C dry-bulb is turned back into an F string by
                        // degC2degF, rounded to the F digits, and parsed, so the lookup gets a
                        // standard-unit value. Example with 0 F digits: 24.3 °C → 75.74 → "76" →
                        // 76.
                        if (UnitCD1 == 1)
                        {
                            pd_DBT = System.Convert.ToDouble(degC2degF(pd_DBT));
                        }
                        dWBT = STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(Utils._DW_HC_Kind,pd_DBT);
                        
                        // After the lookup the dry-bulb is recomputed from the original text and
                        // the looked-up wet-bulb is turned from the standard unit to °C, so both
                        // outputs below start from °C.
                        if (UnitCD1 == 1)
                        {
                            pd_DBT = CnvertTempStd2DegC(STC_GLB.Cnvrt_Double(ps_DBT));
                            dWBT = CnvertTempStd2DegC(STC_GLB.Cnvrt_Double(System.Convert.ToString( dWBT)));
                        }
                    }
                    else
                    {
                        dWBT = wclsCapa.CnvertDB2WBTemp(pd_DBT, STC_GLB.Cnvrt_Double(ps_RH), false);
                    }


                    ps_Val1 = CnvertTempDegC2Act(pd_DBT);
                    ps_Val2 = CnvertTempDegC2Act(dWBT);

                    break;


                case (int)enm_IndoorCondition.WBT_RH:


                    // WBT_RH: the dry-bulb serves only to compute the wet-bulb shown first; the
                    // second string stays the humidity.
                    double wDBT2 = CnvertTempStd2DegC(STC_GLB.Cnvrt_Double(ps_DBT));
                    double dWBT2 = wclsCapa.CnvertDB2WBTemp(wDBT2, STC_GLB.Cnvrt_Double(ps_RH), false);

                    ps_Val1 = CnvertTempDegC2Act(dWBT2);
                    ps_Val2 = humidity_format(ps_RH);
                    break;


                default:
                    ps_Val1 = CnvertActTemperature(STC_GLB.Cnvrt_Double(ps_DBT));
                    ps_Val2 = humidity_format(ps_RH);
                    break;

            }
        }  

        //Initial Setting to change into Pref Unit
        public string CnvertKW2ActCapacity(double pd_Val)
        {
            // Takes a kW value straight to the display unit, ignoring the standard unit. Example,
            // display Ton with 0 digits: 35.16 → 10 → "10". An unknown display code returns an
            // empty string.
            string strVal = "";

            int iPref = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
            switch (iPref)
            {
                case (int) enm_Capacity.KW:
					{
						string frmt = formatDegit(enm_Preference.enm_Capacity, iPref);
						strVal = pd_Val.ToString(frmt);
					}
					break;

                case (int) enm_Capacity.KCal_h:
                    strVal = kW2Kcal(pd_Val);
                    break;

                case (int) enm_Capacity.BTU_h:
                    strVal = kW2BTU(pd_Val);
                    break;

                case (int) enm_Capacity.Ton:
                    strVal = kW2Ton(pd_Val);
                    break;
            }
            return strVal;
        }

        /// <summary>
        /// 標準長度單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String CnvertStd2ftLemgth(Double pd_Val)
        {
            // Always returns a whole-and-fraction string. With a standard code of enm_ch_m the
            // value goes to ftDec2ft as it is; any other code divides by the one-foot factor first
            // (m2ft).
            string setValue = "";
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                setValue = ftDec2ft(pd_Val);
            }
            else
            {
                setValue = m2ft(pd_Val);
            }
            return setValue;
        }//CnvertStd2ftLemgth()

        /// <summary>
        /// Progress bar
        /// </summary>
        public void IncreasePGB()
        {
            // Steps the shared progress bar by 2 on each call and pumps the message loop so the
            // bar repaints during long table passes. Returns at once when no bar is attached.
            if (g_PrgBar == null)
            {
                return;
            }

            g_PgbVal += 2;
            // Past 100 the value restarts at 1, keeping it within 1..100; from then on it runs
            // through the odd values 1, 3, …, 99 and then 1 again.
            if (g_PgbVal > 100)
            {
                g_PgbVal = 1;
            }
            g_PrgBar.Value = g_PgbVal;
            // Application.DoEvents also handles other queued input, so user actions can be
            // processed partway through a conversion pass.
            System.Windows.Forms.Application.DoEvents();
        }

        public void OutdoorDatatableUnitChange()
        {
            // Refreshes the outdoor display columns after a unit change. For each row of the first
            // table in Utils._dstOutdoor, each standard column (Temp_*, ActCapa_*, Rer_*,
            // IndrTemp_*, Act_Indr*) is written to its x-prefixed twin as a display string.
            // Returns early when the DataSet has no tables.
            if (Utils._dstOutdoor.Tables.Count == 0) return;

            Cursor.Current = Utils.WaitCursol(true);

            DataTable wDt = Utils._dstOutdoor.Tables[0];

            for (int i = 0; i < wDt.Rows.Count; i++)
            {
                // One progress step per row, so a long table advances the bar and repaints the
                // window as it goes.
                IncreasePGB();

                double wdouble = 0;

                // double.TryParse with the current culture decides between a converted string and
                // DBNull, so an empty or non-numeric cell shows as blank rather than as a
                // converted 0.
                if (double.TryParse(wDt.Rows[i]["Temp_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wDt.Rows[i]["xTemp_C"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Temp_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wDt.Rows[i]["xTemp_H"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["ActCapa_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_C"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_C"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["ActCapa_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_H"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_H"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["ActCapa_SC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_SC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_SC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Rer_TC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_TC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_TC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Rer_SC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_SC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_SC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Rer_HC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_HC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_HC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["IndrTemp_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xIndrTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wDt.Rows[i]["xIndrTemp_C"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["IndrTemp_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xIndrTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wDt.Rows[i]["xIndrTemp_H"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Act_IndrTC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrTC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrTC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Act_IndrSC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrSC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrSC"] = DBNull.Value;

                if (double.TryParse(wDt.Rows[i]["Act_IndrHC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrHC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrHC"] = DBNull.Value;



                // The model name is resolved with the Brand column of the preference row, and this
                // runs for every row whether or not its numeric columns parsed.
                wDt.Rows[i]["xModelName"] = STC_GLB.mgo_Dba.Get_OutdoorModelName(wDt.Rows[i]["Outdr_Model"].ToString(),
                                            STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));


            }
            // Utils._dtRowOutdoor, when set, gets the same column conversions as the table rows
            // but not the model-name lookup.
            if (Utils._dtRowOutdoor != null)
            {
                IncreasePGB();

                double wdouble = 0;

                if (double.TryParse(Utils._dtRowOutdoor["Temp_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    Utils._dtRowOutdoor["xTemp_C"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Temp_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xTemp_H"] = CnvertActTemperature(wdouble);
                }
                else Utils._dtRowOutdoor["xTemp_H"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_C"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_C"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_H"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_H"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_SC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_SC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_SC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_TC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_TC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_TC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_SC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_SC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_SC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_HC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_HC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_HC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["IndrTemp_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xIndrTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    Utils._dtRowOutdoor["xIndrTemp_C"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["IndrTemp_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xIndrTemp_H"] = CnvertActTemperature(wdouble);
                }
                else Utils._dtRowOutdoor["xIndrTemp_H"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrTC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrTC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrTC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrSC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrSC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrSC"] = DBNull.Value;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrHC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrHC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrHC"] = DBNull.Value;
            }

            Cursor.Current = Utils.WaitCursol(false);
        }

        //우선 냉각만 처리
        //단위에 따라 입력한 dbt로 wbt 표시...
        public void Set_DischargeTemp(ref DataTable pdt_Indoor)
        {
            // Fills missing cooling discharge temperatures of OAU_AHU rows from the inside-blow
            // enthalpy table, looked up with kind "C" and the row's Idx_Inside_C. Returns at once
            // for a null table.
            if (pdt_Indoor == null) return;

            int wInt = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());

            for (int j = 0; j < pdt_Indoor.Rows.Count; j++)
            {
                if ((int)enm_indrType.OAU_AHU == STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[j]["INDR_Type"].ToString()))
                {
                    // A row counts as missing only when both Discg_DBT_C and Discg_WBT_C parse to
                    // 0, so a row with any stored value is left alone.
                    if ((STC_GLB.Cnvrt_Double(pdt_Indoor.Rows[j]["Discg_DBT_C"].ToString()) == 0) &&
                        (STC_GLB.Cnvrt_Double(pdt_Indoor.Rows[j]["Discg_WBT_C"].ToString()) == 0))
                    {
                        int wInumInsideIdx = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[j]["Idx_Inside_C"].ToString());
                        // An index of 0 skips the lookup, and the row keeps its 0/0 values.
                        if (wInumInsideIdx > 0)
                        {
                            DataTable wDt = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", wInumInsideIdx);
                            if (wDt.Rows.Count > 0)
                            {
                                string wField1 = "DBT_";
                                string wField2 = "WBT_";
                                if (wInt == (int)enm_Temperature.F)
                                {
                                    wField1 += enm_Temperature.F.ToString();
                                    wField2 += enm_Temperature.F.ToString();
                                }
                                else
                                {
                                    wField1 += enm_Temperature.C.ToString();
                                    wField2 += enm_Temperature.C.ToString();
                                }
                                // The stored values always come from the Celsius columns, so the
                                // row's discharge values stay in the standard unit whatever the
                                // user's current unit is.
                                pdt_Indoor.Rows[j]["Discg_DBT_C"] = wDt.Rows[0]["DBT_" + enm_Temperature.C.ToString()];
                                pdt_Indoor.Rows[j]["Discg_WBT_C"] = wDt.Rows[0]["WBT_" + enm_Temperature.C.ToString()];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// when decimal is rounding down 
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
        public double formatStdDegitRoundDown(enm_Preference pm_prf, double pd_Val)
        {
            // Takes the digit count of the standard unit, with the length ft → -1 substitution of
            // stddecimalDegit, and passes it to Utils.ToRoundDown. Unlike formatstdDegitDouble
            // there is no text round trip.
            int iDmDn = this.stddecimalDegit(pm_prf);
            return Utils.ToRoundDown(pd_Val, iDmDn);
        }

        /// <summary>
        /// when decimal is rounding up 
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
        public double formatStdDegitRoundUp(enm_Preference pm_prf, double pd_Val)
        {
            // Same digit lookup as formatStdDegitRoundDown, passed to Utils.ToRoundUp instead.
            int iDmDn = this.stddecimalDegit(pm_prf);
            return Utils.ToRoundUp(pd_Val, iDmDn);
        }

        public void indoorDatatableUnitChange()
        {
            // Refreshes every display column of the indoor table, the first table of
            // Utils._dstIndoor, and then of Utils._dtRowIndoor. Per row it sets the dry/wet
            // globals, converts the indoor condition, capacities, airflow and pressure, fills
            // model name, pipe size and status icon, and for the V2 series adds volume, fan flow
            // and inside temperatures. Any exception ends the pass silently, leaving earlier rows
            // converted and later ones unchanged.
            ImageClass imageClass = new ImageClass();
            CommonModule commonModule = new CommonModule();
            // The second UnitConversion instance is used only for the SN model label. It reads the
            // same Utils tables, so it yields the same strings as this instance.
            UnitConversion unitConversion = new UnitConversion();
            DataAccessIF_Class dif = new DataAccessIF_Class();
            DataAccess_Class dac = new DataAccess_Class();



            try
            {
                DataTable dt = Utils._dstIndoor.Tables[0];

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IncreasePGB();

                    string temp_C = dt.Rows[i]["Temp_C"].ToString();
                    string rh = dt.Rows[i]["RHumidity"].ToString();

                    string tmp_C = "";
                    string rh_tmH = "";

                    //wet Bulb(Dry-wet) 설정 : SN/ML 시리즈일 경우에만
                    string series = dt.Rows[i]["Series"].ToString();
                    // For SN and ML rows the dry/wet globals must be set before
                    // CnvertActIndrCondition, which reads them to choose the database wet-bulb
                    // path. Other series clear them so that a previous row's values do not carry
                    // over. An empty outdoor model from get_Outdoor_Model_DOutdoor also clears
                    // them.
                    if (series == enm_Series.SN.ToString() || series == enm_Series.ML.ToString())
                    {
                        string outdrIndex = dt.Rows[i]["Outdr_Index"].ToString();
                        Utils._DW_OutDR_Model = dac.get_Outdoor_Model_DOutdoor(series, outdrIndex);
                        Utils._DW_HC_Kind = enm_HCkind.C.ToString();
                        Utils._DW_Series = series;
                        //DH Model 이 수도 Type 이라고 판단되면 강제 해제
                        if (Utils._DW_OutDR_Model == "")
                        {
                            commonModule.reset_DryWet_Para();
                        }
                    }
                    else
                    {
                        commonModule.reset_DryWet_Para();
                    }

                    int nType = STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString());
                    // INDR_Type 30001 and 30002 call Utils.ChangeIndoorCondition_DXKit before the
                    // conversion, and Utils.RestoreIndoorCondition_DXKit runs after it for every
                    // row.
                    if (nType == 30001 || nType == 30002)
                    {
                        Utils.ChangeIndoorCondition_DXKit();
                    }

                    CnvertActIndrCondition(temp_C, rh, out tmp_C, out rh_tmH);
                    Utils.RestoreIndoorCondition_DXKit();

                    // The dry/wet globals are cleared after every row, so each row starts from a
                    // reset state.
                    commonModule.reset_DryWet_Para();

                    dt.Rows[i]["xTmp_C"] = tmp_C;
                    dt.Rows[i]["xRH_TmH"] = rh_tmH;
                    // xTempC joins both parts as "first/second", e.g. "27.0/50". For the two
                    // DX-kit types it is then replaced by the first part alone.
                    dt.Rows[i]["xTempC"] = tmp_C + "/" + rh_tmH;

                    //DxKit 일경우 RH_Tm_H 값 오류 수정
                    if (nType == 30001 || nType == 30002)
                    {
                        dt.Rows[i]["xTempC"] = tmp_C;
                    }

                    //CassetteFreshMain 습구온도적용
                    if (Utils._Series == enm_Series.SN.ToString() && STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30008)
                    {
                        // When the global Utils._Series is SN and the row's type is 30008, xTempC
                        // shows only the converted Temp_C, replacing the joined text.
                        dt.Rows[i]["xTempC"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(temp_C));
                    }



                    // Temp_H is always converted, empty cells included, through Cnvrt_Double,
                    // whereas the capacities below become DBNull when TryParse fails.
                    double value = STC_GLB.Cnvrt_Double(dt.Rows[i]["Temp_H"].ToString());
                    dt.Rows[i]["xTempH"] = CnvertActTemperature(value);

                    if (double.TryParse(dt.Rows[i]["Req_TC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xRqTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xRqTC"] = DBNull.Value;
                    }
                    if (double.TryParse(dt.Rows[i]["Act_TC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xTC"] = DBNull.Value;
                    }
                    // For type 30005, xRqSC and xSC are always blank.
                    if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005)
                    {
                        dt.Rows[i]["xRqSC"] = System.DBNull.Value;
                        dt.Rows[i]["xSC"] = System.DBNull.Value;
                    }
                    else
                    {
                        if (double.TryParse(dt.Rows[i]["Req_SC"].ToString(), out value) == true)
                        {
                            dt.Rows[i]["xRqSC"] = CnvertActCapacity(value);
                        }
                        else
                        {
                            dt.Rows[i]["xRqSC"] = DBNull.Value;
                        }
                        if (double.TryParse(dt.Rows[i]["Act_SC"].ToString(), out value) == true)
                        {
                            dt.Rows[i]["xSC"] = CnvertActCapacity(value);
                        }
                        else
                        {
                            dt.Rows[i]["xSC"] = DBNull.Value;
                        }
                    }
                    if (double.TryParse(dt.Rows[i]["Req_HC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xRqHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xRqHC"] = DBNull.Value;
                    }
                    if (double.TryParse(dt.Rows[i]["Act_HC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xHC"] = DBNull.Value;
                    }
                    // Rated capacities start as DBNull. They are filled only for DX-kit rows
                    // (Rer_TC and Rer_HC) or for rows with a known indoor model (C_Capa and H_Capa
                    // from the spec).
                    dt.Rows[i]["xCapaC"] = DBNull.Value;
                    dt.Rows[i]["xCapaH"] = DBNull.Value;
                    if (commonModule.Is_DxKit_Type(dt.Rows[i]["INDR_Type"].ToString()))
                    {
                        // STC_GLB.Cnvrt_Double is given 0 as its default in the int calls here, so an
                        // unparsable rated capacity is expected to show as a converted zero, not
                        // as blank.
                        value = STC_GLB.Cnvrt_Double(dt.Rows[i]["Rer_TC"].ToString());
                        dt.Rows[i]["xCapaC"] = CnvertActCapacity(value);
                        value = STC_GLB.Cnvrt_Double(dt.Rows[i]["Rer_HC"].ToString());
                        dt.Rows[i]["xCapaH"] = CnvertActCapacity(value);

                        string cCapa = "0";
                        DataTable dtIndoorInfo = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Model"].ToString()));
                        if (dtIndoorInfo.Rows.Count > 0)
                        {
                            // The F name column is the default, and the G column replaces it when
                            // the preference Brand equals enm_Brand.General.
                            dt.Rows[i]["xDXKit"] = dtIndoorInfo.Rows[0]["INDR_Name_F"];

                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.General)
                                dt.Rows[i]["xDXKit"] = dtIndoorInfo.Rows[0]["INDR_Name_G"];

                            cCapa = dtIndoorInfo.Rows[0]["C_Capa"].ToString();
                        }
                        dt.Rows[i]["xModel"] = dt.Rows[i]["CUnt_Model"].ToString();
                        if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005)
                        {
                            if (Utils._Series == enm_Series.SN.ToString())
                            {
                                // For type 30005 with the global series SN, xModel becomes the
                                // spec's C_Capa converted to the display unit with its unit label
                                // appended, e.g. "10" plus the Ton label.
                                dt.Rows[i]["xModel"] = unitConversion.CnvertActCapacity(STC_GLB.Cnvrt_Double(cCapa)) + unitConversion.get_dspUnitCapa();
                            }
                        }

                        if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005) dt.Rows[i]["xDXKit"] = dt.Rows[i]["CUnt_Model"].ToString();

                        // The xx columns are copied before the CHFlag blanking below, so they keep
                        // both the cooling and the heating values while the x columns hide one
                        // side. CHFlag 1 blanks heating; CHFlag 2 blanks cooling and sensible.
                        dt.Rows[i]["xxTempH"] = dt.Rows[i]["xTempH"];
                        dt.Rows[i]["xxRqHC"] = dt.Rows[i]["xRqHC"];
                        dt.Rows[i]["xxHC"] = dt.Rows[i]["xHC"];
                        dt.Rows[i]["xxCapaH"] = dt.Rows[i]["xCapaH"];
                        dt.Rows[i]["xxTempC"] = dt.Rows[i]["xTempC"];
                        dt.Rows[i]["xxRqTC"] = dt.Rows[i]["xRqTC"];
                        dt.Rows[i]["xxTC"] = dt.Rows[i]["xTC"];
                        dt.Rows[i]["xxCapaC"] = dt.Rows[i]["xCapaC"];
                        dt.Rows[i]["xxRqSC"] = dt.Rows[i]["xRqSC"];
                        dt.Rows[i]["xxSC"] = dt.Rows[i]["xSC"];

                        if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 1)
                        {
                            dt.Rows[i]["xTempH"] = DBNull.Value;
                            dt.Rows[i]["xRqHC"] = DBNull.Value;
                            dt.Rows[i]["xHC"] = DBNull.Value;
                            dt.Rows[i]["xCapaH"] = DBNull.Value;
                        }
                        else if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 2)
                        {
                            dt.Rows[i]["xTempC"] = DBNull.Value;
                            dt.Rows[i]["xRqTC"] = DBNull.Value;
                            dt.Rows[i]["xTC"] = DBNull.Value;
                            dt.Rows[i]["xCapaC"] = DBNull.Value;
                            dt.Rows[i]["xRqSC"] = DBNull.Value;
                            dt.Rows[i]["xSC"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        // An INDR_Model of "0" gets a type name only when xModel is still null,
                        // and its pipe size is blank.
                        if (dt.Rows[i]["INDR_Model"].ToString() == "0")
                        {
                            if (dt.Rows[i].IsNull("xModel") == true)
                                dt.Rows[i]["xModel"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, dt.Rows[i]["INDR_Type"].ToString());
                            dt.Rows[i]["PipeDia"] = "";
                        }
                        else
                        {
                            DataTable dtIndoorInfo = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Model"].ToString()));
                            if (dtIndoorInfo.Rows.Count > 0)
                            {
                                value = STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["C_Capa"].ToString());
                                dt.Rows[i]["xCapaC"] = CnvertActCapacity(value);
                                value = STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["H_Capa"].ToString());
                                dt.Rows[i]["xCapaH"] = CnvertActCapacity(value);
                                dt.Rows[i]["xModel"] = dtIndoorInfo.Rows[0]["INDR_Name_F"];

                                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.General)
                                    dt.Rows[i]["xModel"] = dtIndoorInfo.Rows[0]["INDR_Name_G"];

                                // make_Future_ModelName may shorten the display name when
                                // FutureFlag is 1 and MA_Flag is 0.
                                int nMA = STC_GLB.Cnvrt_int(0, dt.Rows[i]["MA_Flag"].ToString());
                                dt.Rows[i]["xModel"] = make_Future_ModelName(dt.Rows[i]["xModel"].ToString(), dt.Rows[i]["FutureFlag"].ToString(), nMA);

                                // Pipe size is shown as "gas x liquid". When column 9 of the
                                // preference row equals enm_UnitSystem.ft, the _ft columns are
                                // used instead.
                                dt.Rows[i]["PipeDia"] = dtIndoorInfo.Rows[0]["PPDia_Gas"].ToString() + "x" + dtIndoorInfo.Rows[0]["PPDia_Liquid"].ToString();
                                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == (int)enm_UnitSystem.ft)
                                    dt.Rows[i]["PipeDia"] = dtIndoorInfo.Rows[0]["PPDia_Gas_ft"].ToString() + "x" + dtIndoorInfo.Rows[0]["PPDia_Liquid_ft"].ToString();

                                if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30008)
                                {
                                    if (Utils._Series == enm_Series.SN.ToString())
                                    {
                                        dt.Rows[i]["xModel"] = commonModule.Get_InverterChiller_Uname(37);
                                    }
                                }
                            }
                        }
                    }
                    //ConnectedOutdoor_CHFlag
                    if (dif.get_ConnectedOutdoor_CHFlag(dt.Rows[i]["Series"].ToString(), dt.Rows[i]["Outdr_Index"].ToString()) == 1)
                    {
                        // When the connected outdoor unit's CHFlag is 1, the heating columns are
                        // blanked again after the row's own CHFlag handling, so this rule decides
                        // those three x columns.
                        dt.Rows[i]["xTempH"] = DBNull.Value;
                        dt.Rows[i]["xRqHC"] = DBNull.Value;
                        dt.Rows[i]["xHC"] = DBNull.Value;
                    }

                    if (double.TryParse(dt.Rows[i]["AirFlow"].ToString(), out value) == true)
                    {
                        // Airflow goes through CnvertActFlow, so same-unit values keep padded
                        // decimals while converted ones come truncated and unpadded.
                        dt.Rows[i]["xAirFlow"] = CnvertActFlow(value);
                    }
                    else
                    {
                        dt.Rows[i]["xAirFlow"] = DBNull.Value;
                    }

                    // The icon is set only while xImage is still null. Error status comes first.
                    // Otherwise Is_Sales_discontinuance returning 0 gives the normal status icon,
                    // and any other value gives the discontinued icon.
                    if (dt.Rows[i].IsNull("xImage") == true)
                    {
                        //DC-Kit Scroll계열 Error표시
                        int indoorStatus = STC_GLB.Cnvrt_int(0, dt.Rows[i]["Indr_Status"].ToString());
                        if (indoorStatus == (int)enm_IndrStatus.Error)
                        {
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon_Enm(dt.Rows[i], enm_ImageIcon.Error);
                        }
                        else if (commonModule.Is_Sales_discontinuance(dt.Rows[i]["Series"].ToString(), dt.Rows[i]["INDR_Type"].ToString(), dt.Rows[i]["INDR_Model"].ToString()) == 0)
                        {
                            int nMA = STC_GLB.Cnvrt_int(0, dt.Rows[i]["MA_Flag"].ToString());
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon(indoorStatus, nMA, dt.Rows[i]);
                        }
                        else
                        {
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon_Enm(dt.Rows[i], enm_ImageIcon.Discon);
                        }
                    }

                    if (double.TryParse(dt.Rows[i]["Pressure"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xPressure"] = CnvertActPressure(value);
                    }
                    else
                    {
                        dt.Rows[i]["xPressure"] = DBNull.Value;
                    }

                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // V2-series extras: heat-exchanger volume, fan flow as "flow/Sp", and
                        // inside-blow temperatures for types 30000 and 30002. Other types get
                        // empty strings.
                        dt.Rows[i]["xDXK_HtExchng"] = CnvertActVolume(dt.Rows[i]["DXK_HtExchng"].ToString());

                        dt.Rows[i]["xFlow"] = Make_Flowrate_SPRange(dt.Rows[i]["INDR_Model"].ToString(), false);

                        if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30000)
                        {
                            dt.Rows[i]["xInsideTmp_H"] = Make_Inside_Temp(enm_HCkind.H.ToString(), dt.Rows[i]["Idx_Inside_H"].ToString());
                            dt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_C"].ToString())) + "/" + CnvertActTemperature(STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_WBT_C"].ToString()));
                        }
                        else if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30002)
                        {
                            dt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_C"].ToString()));
                            dt.Rows[i]["xInsideTmp_H"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_H"].ToString()));
                            // For type 30002, CHFlag 1 blanks the heating inside temperature and
                            // CHFlag 2 blanks the cooling one, matching the DX-kit capacity
                            // blanking.
                            if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 1)
                            {
                                dt.Rows[i]["xInsideTmp_H"] = DBNull.Value;
                            }
                            else if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 2)
                            {
                                dt.Rows[i]["xInsideTmp_C"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            dt.Rows[i]["xInsideTmp_C"] = "";
                            dt.Rows[i]["xInsideTmp_H"] = "";
                        }
                    }

                }


                // The single selected row gets the same treatment, but it skips the DX-kit
                // condition switch, the model name, the pipe size and the icon.
                if (Utils._dtRowIndoor != null)
                {
                    // When Temp_C, RHumidity and Temp_H are all null the method returns, so the
                    // row's other display columns stay as they were.
                    if (Utils._dtRowIndoor.IsNull("Temp_C") && Utils._dtRowIndoor.IsNull("RHumidity") && Utils._dtRowIndoor.IsNull("Temp_H")) return;

                    IncreasePGB();

                    string temp_C = Utils._dtRowIndoor["Temp_C"].ToString();
                    string rh = Utils._dtRowIndoor["RHumidity"].ToString();

                    string tmp_C = "";
                    string rh_tmH = "";

                    string series = Utils._dtRowIndoor["Series"].ToString();
                    if (series == enm_Series.SN.ToString() || series == enm_Series.ML.ToString())
                    {
                        string outdrIndex = Utils._dtRowIndoor["Outdr_Index"].ToString();
                        Utils._DW_OutDR_Model = dac.get_Outdoor_Model_DOutdoor(series, outdrIndex);
                        Utils._DW_HC_Kind = enm_HCkind.C.ToString();
                        Utils._DW_Series = series;
                        //DH Model 이 수도 Type 이라고 판단되면 강제 해제
                        if (Utils._DW_OutDR_Model == "")
                        {
                            commonModule.reset_DryWet_Para();
                        }
                    }
                    else
                    {
                        commonModule.reset_DryWet_Para();
                    }
                    CnvertActIndrCondition(temp_C, rh, out tmp_C, out rh_tmH);

                    //DW
                    commonModule.reset_DryWet_Para();

                    Utils._dtRowIndoor["xTmp_C"] = tmp_C;
                    Utils._dtRowIndoor["xRH_TmH"] = rh_tmH;
                    Utils._dtRowIndoor["xTempC"] = tmp_C + "/" + rh_tmH;
                    double value = 0;

                    value = STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Temp_H"].ToString());
                    Utils._dtRowIndoor["xTempH"] = CnvertActTemperature(value);



                    if (double.TryParse(Utils._dtRowIndoor["Req_TC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqTC"] = DBNull.Value;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_TC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xTC"] = DBNull.Value;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Req_SC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqSC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqSC"] = DBNull.Value;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_SC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xSC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xSC"] = DBNull.Value;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Req_HC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqHC"] = DBNull.Value;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_HC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xHC"] = DBNull.Value;
                    }
                    Utils._dtRowIndoor["xCapaC"] = DBNull.Value;
                    Utils._dtRowIndoor["xCapaH"] = DBNull.Value;

                    if (commonModule.Is_DxKit_Type(Utils._dtRowIndoor["INDR_Type"].ToString()))
                    {
                        value = STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_TC"].ToString());
                        Utils._dtRowIndoor["xCapaC"] = CnvertActCapacity(value);
                        value = STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_HC"].ToString());
                        Utils._dtRowIndoor["xCapaH"] = CnvertActCapacity(value);
                    }
                    else if (Utils._dtRowIndoor["INDR_Model"].ToString() != "0")
                    {
                        DataTable dtIndoorInfo = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString()));
                        if (dtIndoorInfo.Rows.Count > 0)
                        {
                            value = STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["C_Capa"].ToString());
                            Utils._dtRowIndoor["xCapaC"] = CnvertActCapacity(value);
                            value = STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["H_Capa"].ToString());
                            Utils._dtRowIndoor["xCapaH"] = CnvertActCapacity(value);
                        }
                    }

                    //ConnectedOutdoor_CHFlag 겹치로 다시한번적용
                    if (dif.get_ConnectedOutdoor_CHFlag(Utils._dtRowIndoor["Series"].ToString(), Utils._dtRowIndoor["Outdr_Index"].ToString()) == 1)
                    {
                        Utils._dtRowIndoor["xTempH"] = DBNull.Value;
                        Utils._dtRowIndoor["xRqHC"] = DBNull.Value;
                        Utils._dtRowIndoor["xHC"] = DBNull.Value;
                    }

                    if (double.TryParse(Utils._dtRowIndoor["AirFlow"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xAirFlow"] = CnvertActFlow(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xAirFlow"] = DBNull.Value;
                    }

                    if (double.TryParse(Utils._dtRowIndoor["Pressure"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xPressure"] = CnvertActPressure(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xPressure"] = DBNull.Value;
                    }

                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        Utils._dtRowIndoor["xDXK_HtExchng"] = CnvertActVolume(Utils._dtRowIndoor["DXK_HtExchng"].ToString());

                        Utils._dtRowIndoor["xFlow"] = Make_Flowrate_SPRange(Utils._dtRowIndoor["INDR_Model"].ToString(), false);

                        if (STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString()) == 30000)
                        {
                            Utils._dtRowIndoor["xInsideTmp_H"] = Make_Inside_Temp(enm_HCkind.H.ToString(), Utils._dtRowIndoor["Idx_Inside_H"].ToString());
                            Utils._dtRowIndoor["xInsideTmp_C"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString())) + "/" + CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_WBT_C"].ToString()));
                        }
                        else if (STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString()) == 30002)
                        {
                            Utils._dtRowIndoor["xInsideTmp_C"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString()));
                            Utils._dtRowIndoor["xInsideTmp_H"] = CnvertActTemperature(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_H"].ToString()));
                        }
                        else
                        {
                            Utils._dtRowIndoor["xInsideTmp_C"] = "";
                            Utils._dtRowIndoor["xInsideTmp_H"] = "";
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 公尺->公尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string mDec2m(Double pd_Val)
        {
            // Does no conversion. The value is formatted with the enm_ch_m length digits.
            string setValue = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return pd_Val.ToString(setValue);
        }//mDec2m()

        /// <summary>
        /// 針對以都是公尺或是英呎為單位的計算值，然後ched round0,1
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double round_Baselength(Double pd_Val)
        {
            //m -1 switch
            int std_unit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            // Rounds a standard-unit length to that unit's digits by the text round trip. A
            // standard code of enm_ch_m is swapped for enm_ch_m_w_decimal before the lookup, so
            // that case reads a different digit-table row; other codes are looked up as they are.
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)//公尺
            {
                std_unit = (int)enm_Length_unit.enm_ch_m_w_decimal;//-1;本來是公尺則按照單位自己的小數點呈現。
            }
            
            string tmp = formatDegit(enm_Preference.enm_Length, std_unit);
            return STC_GLB.Cnvrt_Double(pd_Val.ToString(tmp));
        }

        /// <summary>
        /// To convert digit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <returns>digit</returns>
        public int stddecimalDegit(enm_Preference pm_prf)
		{
            // Same substitution as formatstdDegit, but returns the decimal count instead of a
            // pattern; formatStdDegitRoundDown and formatStdDegitRoundUp use it.
            int iUnitCD = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) pm_prf]].ToString());
			if(pm_prf == enm_Preference.enm_Length && iUnitCD == (int) enm_LengthUnit.ft)
			{
				iUnitCD = -1;
			}
			return decimalDegit(pm_prf, iUnitCD);
		}

        /// <summary>
        /// 標準圧力単位 情報を指定を画面表示単体変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertActPressure(double pd_Val)
        {
            // Both codes come from the Utils._strPref[12] column. Equal codes are only formatted,
            // 0 → 1 uses pressPa2WG, 1 → 0 uses pressWG2Pa, and any code outside 0 and 1 returns
            // an empty string.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[12]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[12]].ToString());
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            string ls_fmt1 = formatDegit(enm_Preference.enm_Press, li_DisplayUnit);
                            ls_Val = pd_Val.ToString(ls_fmt1);
                            break;
                        case 1:
                            ls_Val = pressPa2WG(pd_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = pressWG2Pa(pd_Val);
                            break;
                        case 1:
                            string ls_fmt2 = formatDegit(enm_Preference.enm_Press, li_DisplayUnit);
                            ls_Val = pd_Val.ToString(ls_fmt2);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }

        public string Make_Flowrate_SPRange(string ps_INDR_Model, bool pb_UnitAdd)
        {
            // Builds fan-flow text from the spec's FanAirFlow_L, converted by CnvertActFlow, plus
            // the Sp column as stored. With pb_UnitAdd the result is the flow, the airflow label,
            // a space, Sp and the pressure label, with each label read from UnitLabel.Text after
            // setting Preference, messageSubIndex and reflesh. Without it the form is "flow/Sp".
            // No spec row gives an empty string.
            UnitLabel wUnitLabel = new UnitLabel();
            string w_out = "";
            DataTable wDt = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (wDt.Rows.Count > 0)
            {
                double wFlow = STC_GLB.Cnvrt_Double(wDt.Rows[0]["FanAirFlow_L"].ToString());
                w_out = CnvertActFlow(wFlow);
                if (pb_UnitAdd)
                {
                    wUnitLabel.Preference = enm_Preference.enm_Airflow;
                    wUnitLabel.reflesh = 1;
                    wUnitLabel.messageSubIndex = 0;
                    w_out += wUnitLabel.Text;

                    w_out += " " + wDt.Rows[0]["Sp"].ToString();
                    wUnitLabel.Preference = enm_Preference.enm_Press;
                    wUnitLabel.messageSubIndex = 0;
                    wUnitLabel.reflesh = 1;
                    w_out += wUnitLabel.Text;
                }
                else
                {
                    w_out += "/" + wDt.Rows[0]["Sp"].ToString();
                }
            }
            return w_out;
        }

        public string Make_Inside_Temp(string ps_HC_Kind, string ps_InsideIdx)
        {
            string w_out = "";
            // Reads inside-blow temperatures already stored per unit. The display temperature code
            // picks the _F or the _C columns, so nothing is converted or formatted here.
            int wInt = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());

            DataTable wDt = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy(ps_HC_Kind, STC_GLB.Cnvrt_int(0, ps_InsideIdx));
            if (wDt.Rows.Count > 0)
            {
                string wField1 = "DBT_";
                string wField2 = "WBT_";
                if (wInt == (int)enm_Temperature.F)
                {
                    wField1 += enm_Temperature.F.ToString();
                    wField2 += enm_Temperature.F.ToString();
                }
                else
                {
                    wField1 += enm_Temperature.C.ToString();
                    wField2 += enm_Temperature.C.ToString();
                }
                // Kind "C" returns "DBT / WBT" and any other kind the dry-bulb alone. No row gives
                // an empty string.
                if (ps_HC_Kind == "C")
                {
                    w_out = wDt.Rows[0][wField1].ToString() + " / " + wDt.Rows[0][wField2].ToString();
                }
                else
                {
                    w_out = wDt.Rows[0][wField1].ToString();
                }
            }
            return w_out;
        }

        /// <summary>
        /// The counter and the progress bar below are shared by IncreasePGB. The counter keeps its
        /// value between calls, so each pass continues from where the last one stopped.
        /// </summary>
        private int g_PgbVal;

        //Plogress bar
        private ProgressBar g_PrgBar;

        //Capacity 桁数取得
        public string get_dspUnitCapa()
        {
            // Passes the literal index 4, together with the display capacity code, to
            // Utils.getUnitDescription. indoorDatatableUnitChange appends this label to a
            // converted capacity for the SN model text.
            int UnitCD_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

            return Utils.getUnitDescription(4, UnitCD_Act);
        }

        public string humidity_format(string ps_RH)
        {
            // Parses the humidity and formats it with the IndoorCondition digit row for DBT_RH;
            // humidity needs no unit conversion.
            double wRH = STC_GLB.Cnvrt_Double(ps_RH);

            string frmt = formatDegit(enm_Preference.enm_IndoorCondition, (int)enm_IndoorCondition.DBT_RH);

            return wRH.ToString(frmt);

        }

        /// <summary>
        /// Pa->WCの変換
        /// </summary>
        /// <param name="pd_Pa">Pa</param>
        /// <returns></returns>
        public string pressPa2WG(double pd_Pa)
        {
            // Multiplies by 0.004 and formats with the code-1 pressure digits: 250 → 1.
            double ld_Val = pressPa2WGDec(pd_Pa);
            string ls_Fmt = formatDegit(enm_Preference.enm_Press, 1);
            string ls_Val = ld_Val.ToString(ls_Fmt);
            if (pd_Pa == 0 && ls_Val == "")
            {
                ls_Val = "0";
            }
            return ls_Val;
        }

        /// <summary>
        /// WC->Paの変換
        /// </summary>
        /// <param name="pd_WC">WC</param>
        /// <returns></returns>
        public string pressWG2Pa(double pd_WC)
        {
            // Multiplies by 250 and formats with the code-0 pressure digits: 0.4 → 100.
            double ld_Val = pressWG2PaDec(pd_WC);
            string ls_Fmt = formatDegit(enm_Preference.enm_Press, 0);
            string ls_Val = ld_Val.ToString(ls_Fmt);
            if (pd_WC == 0 && ls_Val == "")
            {
                ls_Val = "0";
            }
            return ls_Val;
        }

        /// <summary>
        /// Pa->WCの変換
        /// </summary>
        /// <param name="pd_Pa">Pa</param>
        /// <returns></returns>
        public double pressPa2WGDec(double pd_Pa)
        {
            // Multiplies by 0.004, the exact reciprocal of the 250 used by pressWG2PaDec, so the
            // pair round-trips.
            return pd_Pa * 0.004;
        }

        /// <summary>
        /// WC->Paの変換
        /// </summary>
        /// <param name="pd_WC">WC</param>
        /// <returns></returns>
        public double pressWG2PaDec(double pd_WC)
        {
            return pd_WC * 250;
        }

    }
}
