/*
 * Converts engineering values between the program's standard units, read from the first row of
 * Utils._dtStdUnit, and the user's preferred display units, read from the first row of
 * Utils._dtPrefernce, for temperature, indoor air condition, capacity and airflow. It also builds
 * the .NET number format strings used to show them. Each unit code comes from the column that
 * Utils._strPref names for an enm_Preference value, and the decimal count for a unit comes from
 * the row that Get_DigitTable returns. Methods ending in Dec, and the Std methods, return raw
 * doubles, while most display-side methods return formatted text; conversions between two non-kW
 * capacity units chain through kW. An optional WinForms progress bar can be attached and stepped
 * during long work.
 */
using NewVRF.Modure;
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class UnitConversion
    {
        private const double g_ftAllowancs = 0.002;

        //Plogress bar
        private ProgressBar g_PrgBar;
        /// <summary>
        /// Position is kept here instead of being read back from the bar, so IncreasePGB can wrap
        /// it before assigning it. InitializeProgressBar resets it to 0.
        /// </summary>
        private int g_PgbVal;
        /// <summary>
        /// Write-only. Until a bar is assigned, InitializeProgressBar and IncreasePGB return at
        /// once, so conversion work can run with no UI attached.
        /// </summary>
        public System.Windows.Forms.ProgressBar PrgBar {
            set { g_PrgBar = value; }
        }

        /// <summary>
        /// Initialize Progress Bar 
        /// </summary>
        public void InitializeProgressBar()
        {
            // A missing bar is not an error; the whole setup is skipped.
            if(g_PrgBar == null)
            {
                return;
            }
            // Fixes the scale at 0 to 100. IncreasePGB keeps its counter between 1 and 100, so the
            // Value it assigns never exceeds this Maximum.
            g_PrgBar.Step = 1;
            g_PrgBar.Maximum = 100;
            g_PrgBar.Value = 0;
            g_PrgBar.Visible = true;
            // Resets the private counter together with the bar, so the next IncreasePGB shows 2.
            g_PgbVal = 0;
        }

        /// <summary>
        /// Progress bar
        /// </summary>
        public void IncreasePGB()
        {
            if (g_PrgBar == null)
            {
                return;
            }

            // Steps by 2 and wraps anything past 100 to 1, so the bar cycles rather than filling
            // once. From a reset it shows 2, 4 up to 100, then 1, 3 up to 99, then 99 + 2 = 101
            // wraps to 1 again, and the odd sequence repeats.
            g_PgbVal += 2;
            if (g_PgbVal > 100)
            {
                g_PgbVal = 1;
            }
            g_PrgBar.Value = g_PgbVal;
            // Pumps pending window messages so the bar repaints while the caller keeps the UI
            // thread busy. Other queued UI events can also run inside this call.
            System.Windows.Forms.Application.DoEvents();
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
            // This "#" is kept only when no decimals apply, and the check below then swaps it for
            // "0".
            string frmt = "#";

            // Digit settings for this preference and unit pair. A null row gives the plain integer
            // format "0".
            System.Data.DataRow row = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["xLength"].ToString());
                int ldec = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());

                // A DecimalDigit of 2 builds "#0.00", so 3.456 shows as "3.46" and 0 shows as
                // "0.00". Zero or a negative count leaves the integer case.
                if (ldec > 0)
                {
                    frmt = "#0." + "".PadRight(ldec, '0');

                }
            }

            // In .NET a bare "#" formats zero as an empty string, so the integer case uses "0".
            // Callers of this overload therefore always receive either "0" or a "#0." pattern.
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
            string lfrmt = "#";
            // Nothing in this overload forces a leading digit. With no separator and pi_dmDn 0 the
            // result is "#", which formats 0 as an empty string, and "#.0" shows 0.5 as ".5".
            if (pb_sepa)
            {
                // Here "," and "." are .NET format placeholders, so the output uses the current
                // culture's separators. With separators and 2 decimals the format is "#,###.00".
                lfrmt = "#,###";
            }
            // Zero or negative counts add no fraction part. A positive count appends that many "0"
            // placeholders, which always print, for example trailing zeros in 2.5 shown as "2.50".
            if (pi_dmDn > 0)
            {
                lfrmt = lfrmt + "." + "".PadRight(pi_dmDn, '0');
            }
            return lfrmt;
        }

        /// <summary>
        /// To convert digit format from parameter
        /// </summary>
        /// <param name="pb_sepa">separator</param>
        /// <param name="pi_dmDn">PI</param>
        /// <returns>digit</returns>
        public string formatDegit0(bool pb_sepa, int pi_dmDn)
        {

            // Unlike formatDegit(bool, int), this overload always keeps at least one integer
            // digit, so zero prints as "0" and 0.5 as "0.5" rather than ".5".
            string lfrmt = "0";
            if (pb_sepa)
            {
                // With separators on and pi_dmDn 2 the result is "#,##0.00". Under a culture with
                // comma grouping and a period decimal point, 1234.5 renders as "1,234.50" and 0.5
                // as "0.50".
                lfrmt = "#,##0";
            }
            if (pi_dmDn > 0)
            {
                lfrmt = lfrmt + "." + "".PadRight(pi_dmDn, '0');
            }

            return lfrmt;
        }

        //Rounting Degit
        /// <summary>
        /// To convert digit from string
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>Digit</returns>
        public int decimalDegit(enm_Preference pm_prf, int pi_Unit_CD)
		{
			// Stays 0 when Get_DigitTable finds no row for the pair.
			int idmDn = 0;

            System.Data.DataRow row = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                idmDn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());
            }

			return idmDn;
		}

        /// <summary>
        /// To convert double from Standard unit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
		public double formatstdDegitDouble(enm_Preference pm_prf, double pd_Val)
		{
            // Round-trips the value through text: it is formatted with the standard unit's digit
            // pattern, then parsed back, so the result keeps only the standard number of decimals.
            // With two decimals the pattern is "#0.00", so 12.3456 becomes "12.35" and returns
            // 12.35.
            string frmtStr = formatstdDegit(pm_prf);

            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_Val.ToString(frmtStr));
		}

        /// <summary>
        /// To convert digit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <returns>digit</returns>
        public string formatstdDegit(enm_Preference pm_prf)
		{
            // Rows[0] throws if Utils._dtStdUnit is empty. The column is the one Utils._strPref
            // names for this preference.
            int iUnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) pm_prf]].ToString());
			// A length standard in ft is looked up in the digit table under code -1 instead of the
			// ft code. stddecimalDegit applies the same mapping, so the two must change together.
			if(pm_prf == enm_Preference.enm_Length && iUnitCD == (int) enm_LengthUnit.ft)
			{
				iUnitCD = -1;
			}
			return formatDegit(pm_prf, iUnitCD);
		}

        /// <summary>
        /// when decimal is rounding down 
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pd_Val">Double from parameter</param>
        /// <returns>double</returns>
        public double formatStdDegitRoundDown(enm_Preference pm_prf, double pd_Val)
        {
            // The decimal count comes from stddecimalDegit, including its ft mapping. The
            // truncation itself is done by Utils.ToRoundDown.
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
            // Same digit source as formatStdDegitRoundDown; only the Utils rounding call differs.
            int iDmDn = this.stddecimalDegit(pm_prf);
            return Utils.ToRoundUp(pd_Val, iDmDn);
        }

        /// <summary>
        /// To convert digit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <returns>digit</returns>
        public int stddecimalDegit(enm_Preference pm_prf)
		{
            // Same lookup and same ft-to--1 mapping as formatstdDegit. This keeps the count
            // returned here equal to the number of decimals in that format string.
            int iUnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) pm_prf]].ToString());
			if(pm_prf == enm_Preference.enm_Length && iUnitCD == (int) enm_LengthUnit.ft)
			{
				iUnitCD = -1;
			}
			return decimalDegit(pm_prf, iUnitCD);
		}

        /// <summary>
        /// To convert decimal degit
        /// </summary>
        /// <param name="pm_prf">preference</param>
        /// <param name="pi_Unit_CD">Unit CD</param>
        /// <returns>digit</returns>
        public int get_DecimalDigit(enm_Preference pm_prf, int pi_Unit_CD)
		{
            int idD = 0;

            // For the same arguments this gives the same result as decimalDegit: DecimalDigit from
            // the digit row, or 0 when there is no row.
            System.Data.DataRow row = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(pm_prf, pi_Unit_CD);
            if (row != null)
            {
                int ilen = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["xLength"].ToString());
                idD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["DecimalDigit"].ToString());
            }


            return idD;
		}

        /// <summary>
        /// To convert Act Temperature
        /// </summary>
        /// <param name="pd_Val">double from parameter</param>
        /// <returns>Act Temperature</returns>
        public string CnvertActTemperature(double pd_Val)
		{
            string strVal = "";
            // The standard unit is the one stored values are kept in. The code below it is the
            // user's display unit; both come from the temperature column.
            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Equal units need no conversion, only formatting with the display unit's digits.
            if (UnitCD_Std == UnitCD_Act)
            {
                string frmt = formatDegit(enm_Preference.enm_Temperature, UnitCD_Act);
                strVal = pd_Val.ToString(frmt);
            }
            else
            {
                // Only two temperature units are handled, so differing codes mean the stored value
                // is in the other unit. A degC display converts from °F; degF and any unknown
                // display code convert from °C. Each helper formats with its target unit's digits.
                switch (UnitCD_Act)
                {
                    case (int)enm_Temperature.degC:
                        strVal = degF2degC(pd_Val); // By Std F
                        break;

                    case (int)enm_Temperature.degF:
                    default:
                        strVal = degC2degF(pd_Val); // By Std C
                        break;
                }
            }


            return strVal;
		}

        /// <summary>
        /// To convert Std Temperature
        /// </summary>
        /// <param name="ps_Val">String from parameter</param>
        /// <returns>double</returns>
        public double CnvertStdTemperature(string ps_Val)
		{
            // Stays 0 when the units differ and the display code is neither degC nor degF.
            double pd_Val = 0;
            double dVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);

            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());


            // Inverse of CnvertActTemperature, but it returns the unrounded double. With a °F
            // display and a °C standard, "68" gives (459.67 + 68) / 1.8 - 273.15 = 20.
            if (UnitCD_Std == UnitCD_Act)
            {
                pd_Val = dVal;
            }
            else
            {
                // A degC display with differing codes means a °F standard, so °C input goes to °F,
                // and the reverse for degF.
                switch (UnitCD_Act)
                {
                    case (int)enm_Temperature.degC:
                        pd_Val = degC2degFDec(dVal); // By Std F
                        break;

                    case (int)enm_Temperature.degF:
                        pd_Val = degF2degCDec(dVal); // By Std C
                        break;
                }
            }
            return pd_Val;
		}

        /// <summary>
        /// Convert Into degC from string
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertTemperatureDegC(string ps_Val)
		{
            double pd_Val = 0;
            double dVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            // Only the display unit is consulted, and any code other than degC is read as °F.
            // "212" gives (459.67 + 212) / 1.8 - 273.15 = 100.
            int UnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            if (UnitCD == (int)enm_Temperature.degC)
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
        /// to convert Act Temp from degC
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Act Temp</returns>
        public string CnvertTempDegC2Act(double pd_Val)
		{
            // This initial "0" is always overwritten, because both branches assign the result.
            string strVal = "0";
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Takes a °C value whatever the standard unit is. A °F display goes through degC2degF,
            // which formats with the °F digits.
            if (UnitCD_Act == (int)enm_Temperature.degC)
            {
                string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.degC);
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
            double pd_dbgStd = 0;
            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Any standard code other than degC is treated as °F.
            if (UnitCD_Std == (int)enm_Temperature.degC)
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
            double pd_degC = 0;
            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            // Mirror of CnvertTempDegC2Std with the same rule: non-degC standard codes are read as
            // °F.
            if (UnitCD_Std == (int)enm_Temperature.degC)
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
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public string degC2degF(double pd_degC)
		{
            // Converts, then formats with the decimal count set for °F.
            double pd_degF = degC2degFDec(pd_degC);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.degF);
            return pd_degF.ToString(frmt);

        }	

        /// <summary>
        /// To convert from degC to degF
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>degF</returns>
        public double degC2degFDec(double pd_degC)
        {
            // Equal to C × 1.8 + 32, computed through absolute scales. 20 °C gives 293.15 × 1.8 -
            // 459.67 = 68.
            return (pd_degC + 273.15) * 1.8 - 459.67;
        }

        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public string degF2degC(double pd_degF)
        {
            // Converts, then formats with the decimal count set for °C.
            double pd_degC = degF2degCDec(pd_degF);
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.degC);
            return pd_degC.ToString(frmt);
        }

        /// <summary>
        /// To convert from degF to degC
        /// </summary>
        /// <param name="pd_degF">digit</param>
        /// <returns>degC</returns>
        public double degF2degCDec(double pd_degF)
        {
            // Exact inverse of degC2degFDec. 68 °F gives 527.67 / 1.8 - 273.15 = 20.
            return (459.67 + pd_degF) / 1.8 - 273.15;
        }

        /// <summary>
        /// To get display unit of Temperature
        /// </summary>
        /// <returns>unit description</returns>
        public string get_dspUnitTemp()
        {
            // The label follows the display unit, not the standard unit. The first argument to
            // getUnitDescription is passed as it stands.
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());

            return Utils.getUnitDescription(1, UnitCD_Act);
        }

        /// <summary>
        /// To round degC by degC digit
        /// </summary>
        /// <param name="pd_degC">digit</param>
        /// <returns>double</returns>
        public double roundDegC(double pd_degC)
        {
            // Rounds to the °C decimal count by formatting and parsing back, as
            // formatstdDegitDouble does; with one decimal, 21.46 becomes 21.5.
            string frmt = formatDegit(enm_Preference.enm_Temperature, (int)enm_Temperature.degC);
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_degC.ToString(frmt));
        }

        /// <summary>
        /// To round temperature by display unit digit
        /// </summary>
        /// <param name="pd_deg">digit</param>
        /// <returns>string</returns>
        public string doundDegDispUnit(double pd_deg)
        {
            // Formatting only, with no conversion, so the argument must already be in the display
            // unit.
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
            string frmt = formatDegit(enm_Preference.enm_Temperature, UnitCD_Act);
            return pd_deg.ToString(frmt);
        }

        /// <summary>
        /// To convert Std Indoor Condition
        /// </summary>
        /// <param name="ps_Val1">String</param>
        /// <param name="ps_Val2">String</param>
        /// <param name="pd_DBT">DBT</param>
        /// <param name="pd_RH">RH</param>
        public void CnvertStdIndrCondition(string ps_Val1, string ps_Val2, out double pd_DBT, out double pd_RH)
		{
			// Provides the humidity calculations used by the WBT and DP modes.
			Outdoor_Capa_Class wclsCapa = new Outdoor_Capa_Class();
            // The indoor-condition display mode decides what the two input strings hold. Outputs
            // are the dry-bulb temperature in the standard unit and the relative humidity.
            int UnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_IndoorCondition]].ToString());

            double wd_wbg = 0;

            double wdb = 0;

            switch (UnitCD)
            {
                // RH mode: Val1 is the dry bulb in the display unit and Val2 the relative
                // humidity.
                case (int)enm_IndoorCondition.RH:
                    wdb = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val1);
                    pd_RH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val2);
                    // The dry bulb goes from double to string and back through
                    // CnvertStdTemperature. The return here has the same effect as break.
                    pd_DBT = CnvertStdTemperature(wdb.ToString());
                    return;


                // WBT mode: both inputs are temperatures in the display unit. They are moved to °C
                // before relative humidity is derived from dry and wet bulb.
                case (int)enm_IndoorCondition.WBT:
                    //6766.ｺﾝﾀｲﾝ温湿度のWBTでの入力ができない
                    wdb = CnvertTemperatureDegC(ps_Val1);
                    wd_wbg = CnvertTemperatureDegC(ps_Val2);


                    // Relative humidity is derived in °C terms; the dry bulb is then moved from °C
                    // to the standard unit.
                    pd_RH = wclsCapa.calcRelativeHumidity(wdb, wd_wbg, false);
                    pd_DBT = CnvertTempDegC2Std(wdb);
                    break;
       

                // DP mode: Val1 is converted to °C and Val2 is taken as relative humidity.
                // CnvertWB2DBTemp derives the dry-bulb temperature from them.
                case (int)enm_IndoorCondition.DP:
                    wd_wbg = CnvertTemperatureDegC(ps_Val1);
                    pd_RH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val2);

                    wdb = wclsCapa.CnvertWB2DBTemp(wd_wbg, pd_RH, false);

                    pd_DBT = CnvertTempDegC2Std(wdb);

                    break;
 

                default:
                    // Unknown mode codes are handled like RH mode. This branch also makes sure
                    // both out parameters are assigned on every path, as C# requires.
                    wdb = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val1);
                    pd_RH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val2);
                    pd_DBT = CnvertStdTemperature(wdb.ToString());
 
                    break;

            }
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
            Outdoor_Capa_Class wclsCapa = new Outdoor_Capa_Class();
            // Reverse of CnvertStdIndrCondition: from a standard dry bulb and relative humidity
            // text to the two display strings for the current mode.
            int UnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_IndoorCondition]].ToString());
            switch (UnitCD)
            {
                // RH mode: the dry bulb is converted to the display unit and the humidity is
                // formatted with the RH digits.
                case (int)enm_IndoorCondition.RH:
                    ps_Val1 = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT)); 
                    ps_Val2 = humidity_format(ps_RH);
                    break;


                // WBT mode: Val1 is the dry bulb and Val2 the wet bulb, both shown in the display
                // temperature unit.
                case (int)enm_IndoorCondition.WBT:

                    double   dWBT;

                    // Working value in °C for the branches below.
                    double pd_DBT = CnvertTempStd2DegC(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT));
                    //6725.ｺﾝﾀｲﾝ温湿度のｼｰｽﾞﾗｲﾝ制限変更
                    if (Utils._DW_Series == "SN" || Utils._DW_Series == "ML")
                    {
                        // For series codes "SN" and "ML" only, the wet bulb is looked up by
                        // Get_DBTempDafaultWBT from Utils._DW_HC_Kind and the dry bulb, instead of
                        // being computed from humidity.
                        int UnitCD1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
                        if (UnitCD1 == 1)
                        {
                            pd_DBT = System.Convert.ToDouble(degC2degF(pd_DBT));
                        }
                        dWBT = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(Utils._DW_HC_Kind,pd_DBT);
                        
                        // In the same case the dry bulb is recomputed from ps_DBT to drop that
                        // rounding. The looked-up wet bulb is converted from the standard unit to
                        // °C through a string round trip.
                        if (UnitCD1 == 1)
                        {
                            pd_DBT = CnvertTempStd2DegC(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT));
                            dWBT = CnvertTempStd2DegC(ClsSTC_GLB.STC_GLB.Cnvrt_Double(System.Convert.ToString( dWBT)));
                        }
                    }
                    else
                    {
                        // Other series compute the wet bulb from the °C dry bulb and the relative
                        // humidity, without rounding.
                        dWBT = wclsCapa.CnvertDB2WBTemp(pd_DBT, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH), false);
                    }


                    // Both values are in °C at this point and are rendered in the display unit
                    // with its digits.
                    ps_Val1 = CnvertTempDegC2Act(pd_DBT);
                    ps_Val2 = CnvertTempDegC2Act(dWBT);

                    break;


                // DP mode: Val1 shows the temperature that CnvertDB2WBTemp derives from the dry
                // bulb and humidity, and Val2 the humidity.
                case (int)enm_IndoorCondition.DP:


                    double wDBT2 = CnvertTempStd2DegC(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT));
                    double dWBT2 = wclsCapa.CnvertDB2WBTemp(wDBT2, ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH), false);

                    ps_Val1 = CnvertTempDegC2Act(dWBT2);
                    ps_Val2 = humidity_format(ps_RH);
                    break;


                default:
                    // Unknown mode codes display as in RH mode.
                    ps_Val1 = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT));
                    ps_Val2 = humidity_format(ps_RH);
                    break;

            }
        }  

        /// <summary>
        /// Produces °C dry-bulb and wet-bulb temperatures from the two inputs, read according to
        /// the indoor-condition display mode. Both outputs stay 0 for a mode code that matches no
        /// case, because this switch has no default.
        /// </summary>
        public void Cnvert_DBTWBT_IndrCondition(string ps_Val1, string ps_Val2, out double pd_DBT, out double pd_WBT)
        {
            Outdoor_Capa_Class wclsCapa = new Outdoor_Capa_Class();
            int UnitCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_IndoorCondition]].ToString());


            double wd_wbg=0;
            pd_DBT = 0;
            pd_WBT = 0;


            switch (UnitCD)
            {
               // RH mode: Val1 is the dry bulb and Val2 the relative humidity; the wet bulb is
               // derived from both.
               case (int)enm_IndoorCondition.RH:

                   pd_DBT = CnvertTemperatureDegC(ps_Val1);
                   wd_wbg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val2);
                   pd_WBT = wclsCapa.CnvertDB2WBTemp(pd_DBT, wd_wbg, false);

                break;


                // WBT mode: both inputs are already temperatures and only need conversion to °C.
                case (int)enm_IndoorCondition.WBT:

                    pd_DBT = CnvertTemperatureDegC(ps_Val1);
                    pd_WBT = CnvertTemperatureDegC(ps_Val2);

                    break;
       

                // DP mode: Val1, converted to °C, becomes pd_WBT. With Val2 as humidity,
                // CnvertWB2DBTemp derives pd_DBT.
                case (int)enm_IndoorCondition.DP:
                    pd_WBT = CnvertTemperatureDegC(ps_Val1);
                    wd_wbg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val2);

                    pd_DBT = wclsCapa.CnvertWB2DBTemp(pd_WBT, wd_wbg, false);

                    break;
 
            }

            return;
        }

        /// <summary>
        /// Parses, then formats with the digits set for the RH unit under the indoor-condition
        /// preference. With one decimal, "55.26" shows as "55.3".
        /// </summary>
        public string humidity_format(string ps_RH)
        {
            double wRH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);

            string frmt = formatDegit(enm_Preference.enm_IndoorCondition, (int)enm_IndoorCondition.RH);

            return wRH.ToString(frmt);

        }


        /// <summary>
        /// Converts a capacity stored in the standard unit into display text in the preferred unit.
        /// The outer switch picks the source unit and the inner switch the target. Same-unit cells
        /// only format with the target's digits. The others call the helper named for the pair,
        /// which converts and formats with the target unit's digits. An unknown code in either
        /// table leaves "".
        /// </summary>
        public string CnvertActCapacity(double pd_Val)
        {
            string strVal = "";

            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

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
                            // The same-unit BTU cell uses BTU2strBTU, which formats with the BTU
                            // digits through add_GroupSeparatorFormat.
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

        //Initial Setting to change into Pref Unit
        public string CnvertKW2ActCapacity(double pd_Val)
        {
            // The input is always in kW, whatever the standard unit is. An unknown preference code
            // leaves "".
            string strVal = "";

            int iPref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
            switch (iPref)
            {
                case (int) enm_Capacity.KW:
					{
						// A kW display needs formatting only.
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
        /// To convert Std Capacity Kw
        /// </summary>
        /// <param name="pd_Val">digit from parameter</param>
        /// <returns>double</returns>
        public double CnvertStd2KWCapacity(double pd_Val)
        {
            // Standard unit to kW, unrounded. With a Ton standard, 2 gives 2 × 3.516 = 7.032 kW.
            // An unknown standard code returns 0.
            double dVal = 0;

            int iStd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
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
        /// To convert Standard Kw to Capacity
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>double</returns>
        public double CnvertKW2StdCapacity(double pd_Val)
        {
            // kW to the standard unit, unrounded. With a BTU_h standard, 1 kW gives 1000 / 293 ≈
            // 3.413. An unknown standard code returns 0.
            double dVal = 0;

            int iStd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int) enm_Preference.enm_Capacity]].ToString());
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
        /// To conver Std Capacity
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>double</returns>
        public double CnvertStdCapacity(string ps_Val)
        {
            double dVal = 0;

            // The text is read as being in the preferred unit, and the result is in the standard
            // unit, unrounded.
            double pd_dbg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);

            int StdCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            int PrefCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

            // The outer switch is the standard unit and the inner the preferred one, so each cell
            // converts from PrefCD to StdCD. With a kW standard and a Ton preference, "2" gives 2
            // × 3.516 = 7.032. Unknown codes leave 0.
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
        /// to convert KW from string
        /// </summary>
        /// <param name="ps_Val">String</param>
        /// <returns>KW</returns>
        public string CnvertKWCapacity(string ps_Val)
        {
            string strVal = "";
            // The parsed value is used only for conversion. For a kW preference the original text
            // is returned unchanged and unformatted, while other units are converted and formatted
            // with their digits. An unknown preference gives "".
            double pd_dbg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);

            int iPref = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            switch (iPref)
            {
                case (int)enm_Capacity.KW:
                    strVal = ps_Val;
                    break;

                case (int)enm_Capacity.KCal_h:
                    strVal = kW2Kcal(pd_dbg);
                    break;

                case (int)enm_Capacity.BTU_h:
                    strVal = kW2BTU(pd_dbg);
                    break;

                case (int)enm_Capacity.Ton:
                    strVal = kW2Ton(pd_dbg);
                    break;
            }
            return strVal;
        }

        /// <summary>
        /// To Convert kW to kCal
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>kCal</returns>
        public string kW2Kcal(double pd_Val)
		{
            // Converts, then formats with the KCal_h digits.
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
			// Divides by 1.163 and scales by 1000: 1 kW gives about 859.85. Kcal2kWDec is the
			// inverse.
			return (pd_Val / 1.163) * 1000; 
		}

        /// <summary>
        /// To convert kW to BTU
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>BTU</returns>
        public string kW2BTU(double pd_Val)
		{
            // Converts, then formats through BTU2strBTU, so the BTU digits and
            // add_GroupSeparatorFormat apply.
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
            // Factor 1000 / 293: 1 kW gives about 3.413. BTU2KWDec multiplies back by the same
            // factor.
            return (pd_Val * 1000) / 293; 
        }

        /// <summary>
        /// To convert kW to Ton
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>Ton</returns>
        public string kW2Ton(double pd_Val)
        {
            double dTon = kW2TonDec(pd_Val);

            // Formats with the Ton digits.
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.Ton);
            return dTon.ToString(frmt);

        }
        /// <summary>
        /// Inverse of Ton2KWDec: 7.032 kW gives 2.
        /// </summary>
        public double kW2TonDec(double pd_Val)
		{
			return pd_Val / 3.516;
		}

        public string Kcal2kW(double pd_Val)
		{
            // Converts, then formats with the kW digits.
            double pd_dbgKw = Kcal2kWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return pd_dbgKw.ToString(frmt);

        }
        /// <summary>
        /// Inverse of kW2KcalDec: 860 gives 860 × 1.163 / 1000 = 1.00018 kW.
        /// </summary>
        public double Kcal2kWDec(double pd_Val)
		{
			return pd_Val * 1.163 / 1000;
		}
        public string Kcal2BTU(double pd_Val)
		{
            // Chains through kW. kW2BTU then formats with the BTU digits.
            double dKw = Kcal2kWDec(pd_Val);
            return kW2BTU(dKw);
		}
        public double Kcal2BTUDec(double pd_Val)
        {
            // Unformatted form of Kcal2BTU, also through kW.
            double pd_dbstd = Kcal2kWDec(pd_Val);

            return kW2BTUDec(pd_dbstd);
        }
        public string Kcal2Ton(double pd_Val)
		{
            // Through kW; kW2Ton formats with the Ton digits.
            double dKw = Kcal2kWDec(pd_Val);
            return kW2Ton(dKw);
		}
        public double Kcal2TonDec(double pd_Val)
		{
            // Unformatted, through kW: 1000 kcal/h gives 1.163 kW, then 1.163 / 3.516 ≈ 0.331.
            double dKw = Kcal2kWDec(pd_Val);
            return kW2TonDec(dKw);
		}

		/// <summary>
		/// BTU to kw
		/// </summary>

        public string BTU2KW(double pd_Val)
        {
            // Converts, then formats with the kW digits.
            double dKw = BTU2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
        }
        /// <summary>
        /// Inverse of kW2BTUDec: 3.413 gives 3.413 / 1000 × 293 ≈ 1.000009 kW.
        /// </summary>
        public double BTU2KWDec(double pd_Val)
		{
            //Rev072 2014.6
            return (pd_Val / 1000) * 293;
		}
        public string BTU2Kcal(double pd_Val)
		{
            // Through kW; kW2Kcal formats with the KCal_h digits.
            double dKw = BTU2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}
        public double BTU2KcalDec(double pd_Val)
        {
            // Unformatted form of BTU2Kcal, through kW.
            double dKw = BTU2KWDec(pd_Val);
            return kW2KcalDec(dKw);
        }

        /// <summary>
        /// No conversion: the value is already in BTU_h and is only formatted with the BTU digits.
        /// </summary>
        public string BTU2strBTU(double pd_Val)
        {
            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.BTU_h);
            frmt = add_GroupSeparatorFormat(frmt);
            return pd_Val.ToString(frmt);
        }


        public string BTU2Ton(double pd_Val)
        {
            // Through kW; kW2Ton formats with the Ton digits.
            double dKw = BTU2KWDec(pd_Val);
            return kW2Ton(dKw);
        }

        public double BTU2TonDec(double pd_Val)
        {
            // Unformatted, through kW: 12 gives 12 × 0.293 = 3.516 kW, then exactly 1 Ton.
            double dKw = BTU2KWDec(pd_Val);
            return kW2TonDec(dKw);
        }



        public string Ton2KW(double pd_Val)
		{
            // Converts, then formats with the kW digits.
            double dKw = Ton2KWDec(pd_Val);

            string frmt = formatDegit(enm_Preference.enm_Capacity, (int)enm_Capacity.KW);
            return dKw.ToString(frmt);
		}
        public double Ton2KWDec(double pd_Val)
		{
			// 1 Ton gives 3.516 kW; kW2TonDec is the inverse.
			return pd_Val * 3.516;
		}
        public string Ton2Kcal(double pd_Val)
		{
            // Through kW; kW2Kcal formats with the KCal_h digits.
            double dKw = Ton2KWDec(pd_Val);
            return kW2Kcal(dKw);
		}
        public double Ton2KcalDec(double pd_Val)
		{
			// Unformatted, through kW: 1 Ton gives 3.516 kW, then 3516 / 1.163 ≈ 3023.2.
			double dKw = Ton2KWDec(pd_Val);
			return kW2KcalDec(dKw);
		}
        public string Ton2BTU(double pd_Val)
		{
            // Through kW; kW2BTU formats through BTU2strBTU.
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTU(dKw);
		}
        public double Ton2BTUDec(double pd_Val)
        {
            // Unformatted, through kW: 1 Ton gives 3.516 kW, then 3516 / 293 = 12.
            double dKw = Ton2KWDec(pd_Val);
            return kW2BTUDec(dKw);
        }

        public double CnvertCapacityFromStd(enm_Capacity penm_to, double pd_Val)
        {
            // The standard capacity code is read through Utils.GetPrefernceInt; its last argument
            // is passed as it stands.
            int iUnitCD_Std = Utils.GetPrefernceInt(Utils._dtStdUnit, enm_Preference.enm_Capacity, 0);
            // A code that is not a defined enm_Capacity value returns 0 instead of being cast and
            // routed.
            if(!Enum.IsDefined(typeof(enm_Capacity), iUnitCD_Std))
            {
                return 0;
            }

            return CnvertCapacity((enm_Capacity)iUnitCD_Std, penm_to, pd_Val);
        }

        /// <summary>
        /// Unrounded conversion between any two of KW, KCal_h, BTU_h and Ton. Pairs without kW
        /// chain through kW: Ton to BTU_h turns 1 into 3.516 kW, then 12.
        /// </summary>
        public double CnvertCapacity(enm_Capacity penm_from, enm_Capacity penm_to, double pd_Val)
        {
            // Checked first, so identical units, even undefined ones, return the input untouched
            // rather than 0.
            if(penm_from == penm_to)
            {
                //No convert
                return pd_Val;
            }

            switch(penm_from)
            {
                case enm_Capacity.KW:
                    switch(penm_to)
                    {
                        case enm_Capacity.KCal_h:
                            return kW2KcalDec(pd_Val);

                        case enm_Capacity.BTU_h:
                            return kW2BTUDec(pd_Val);

                        case enm_Capacity.Ton:
                            return kW2TonDec(pd_Val);
                    }
                    break;
                case enm_Capacity.KCal_h:
                    switch (penm_to)
                    {
                        case enm_Capacity.KW:
                            return Kcal2kWDec(pd_Val);

                        case enm_Capacity.BTU_h:
                            return Kcal2BTUDec(pd_Val);

                        case enm_Capacity.Ton:
                            return Kcal2TonDec(pd_Val);
                    }
                    break;
                case enm_Capacity.BTU_h:
                    switch (penm_to)
                    {
                        case enm_Capacity.KW:
                            return BTU2KWDec(pd_Val);

                        case enm_Capacity.KCal_h:
                            return BTU2KcalDec(pd_Val);

                        case enm_Capacity.Ton:
                            return BTU2TonDec(pd_Val);
                    }
                    break;
                case enm_Capacity.Ton:
                    switch (penm_to)
                    {
                        case enm_Capacity.KW:
                            return Ton2KWDec(pd_Val);

                        case enm_Capacity.KCal_h:
                            return Ton2KcalDec(pd_Val);

                        case enm_Capacity.BTU_h:
                            return Ton2BTUDec(pd_Val);
                    }
                    break;
            }

            // Reached only when either end is not one of the four handled units.
            return 0;
        }

        //Capacity 桁数取得
        public string get_dspUnitCapa()
        {
            // Label for the preferred capacity unit. The first argument to getUnitDescription is
            // passed as it stands.
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());

            return Utils.getUnitDescription(4, UnitCD_Act);
        }

        /// <summary>
        /// Called by BTU2strBTU on the pattern built by formatDegit.
        /// </summary>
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
        /// Adjust Act Capac Unit
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>string</returns>
        public string Around_ActCapaUnit(double pd_Val)
        {
            // Formatting only, with no conversion, so the value must already be in the preferred
            // unit.
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Capacity]].ToString());
            string frmt = formatDegit(enm_Preference.enm_Capacity, UnitCD_Act);
            return pd_Val.ToString(frmt);
        }

        //------Unit Convert----------------------
        /// <summary>
        /// To convert Act Flow
        /// </summary>
        /// <param name="pd_Val">digit</param>
        /// <returns>string</returns>
        public string CnvertActFlow(double pd_Val)
		{
            // Stays "" when either unit code is not one of the seven airflow units.
            string strVal = "";


            // Converts an airflow stored in the standard unit into display text in the preferred
            // unit, across m3h, m3m, m3s, Ls, cfh, cfm and cfs. The outer switch picks the source
            // unit and the inner switch the target.
            int UnitCD_Std = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());
            int UnitCD_Act = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Airflow]].ToString());

            // Cells where source and target match only format with the preferred unit's digits.
            // All other cells call the helper named source-to-target, for example m3h2cfm.
            switch (UnitCD_Std)
            {
                case (int)enm_Airflow.m3h:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3h:
                            {
                                // Same-unit cell: no conversion, only the digits of the preferred
                                // airflow unit.
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = m3h2m3m(pd_Val);

                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = m3h2m3s(pd_Val);

                            break;

                        case (int)enm_Airflow.Ls:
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


                case (int)enm_Airflow.m3m:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3h:
                            strVal = m3m2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = m3m2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.Ls:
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


                case (int)enm_Airflow.m3s:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3h:
                            strVal = m3s2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = m3s2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3s:
                            {
                                string frmt = formatDegit(enm_Preference.enm_Airflow, UnitCD_Act);
                                strVal = pd_Val.ToString(frmt);
                            }
                            break;

                        case (int)enm_Airflow.Ls:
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


                case (int)enm_Airflow.Ls:
                    switch (UnitCD_Act)
                    {
                        case (int)enm_Airflow.m3h:
                            strVal = Ls2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = Ls2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = Ls2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.Ls:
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
                        case (int)enm_Airflow.m3h:
                            strVal = cfh2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = cfh2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = cfh2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.Ls:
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
                        case (int)enm_Airflow.m3h:
                            strVal = cfm2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = cfm2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = cfm2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.Ls:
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
                        case (int)enm_Airflow.m3h:
                            strVal = cfs2m3h(pd_Val);
                            break;

                        case (int)enm_Airflow.m3m:
                            strVal = cfs2m3m(pd_Val);
                            break;

                        case (int)enm_Airflow.m3s:
                            strVal = cfs2m3s(pd_Val);
                            break;

                        case (int)enm_Airflow.Ls:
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

            // Empty text here means that one of the two airflow codes matched no case.
            return strVal;
        }
    }
}
