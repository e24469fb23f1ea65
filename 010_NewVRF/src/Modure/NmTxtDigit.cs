/*
 * Looks up input formatting rules for a numeric field: maximum text length, decimal digits, and
 * the allowed maximum and minimum. The constructor loads two keyed tables, a shared digit table
 * and a range table for one display and group. Each Do_ method works out lookup keys from the unit
 * preference and its arguments, then stores what it finds in fields that the four properties
 * expose. Callers must run a Do_ method before reading the properties, and a failed lookup leaves
 * the previous values in place.
 */
using System;
using System.Data;
namespace NewVRF.Modure
{
    public class NmTxtDigit
    {
        private int g_MaxLength;
        private int g_decimalDigit;
        private decimal g_maxVal;
        private decimal g_minVal;

        /// <summary>
        /// Keyed by PrefKind and Unit_CD; supplies the field length and decimal digits.
        /// </summary>
        private DataTable g_dtDigit;
        /// <summary>
        /// Keyed by xIndex, Unit_CD and SubUnit_CD for the given display and group; supplies the
        /// allowed maximum and minimum.
        /// </summary>
        private DataTable g_dtMaxMin;

        public NmTxtDigit(int DispNo, int GroupNO)
        {
            g_dtDigit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable();
            g_dtDigit.PrimaryKey = new DataColumn[2] { g_dtDigit.Columns["PrefKind"],  g_dtDigit.Columns["Unit_CD"]};

            g_dtMaxMin = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(DispNo, GroupNO);
            g_dtMaxMin.PrimaryKey = new DataColumn[3] { g_dtMaxMin.Columns["xIndex"], g_dtMaxMin.Columns["Unit_CD"], g_dtMaxMin.Columns["SubUnit_CD"]};
        }

        /// <summary>
        /// Chooses a unit code from the saved preference, then a sub-unit code by kind. It then
        /// reads length and decimals, and reads the value range with a fallback to sub-unit -1.
        /// </summary>
        public void Do_DigitFormat(enm_Preference pm_prf, int pi_Subprf, int pi_Idx)
        {
            /*
            -----------------------------------
            Digit Format : 별도의 설정 View Area 없음. 지역별 실무자와 협의후 제품별 Unit Conversion Data 산출
            ----------------------------------
            */

            int wi_PrefKind = (int)pm_prf;
            // wi_PrefKind was taken before this remap, so altitude still looks up its own digit
            // row but reads its unit from the length preference.
            if (pm_prf == enm_Preference.enm_Altitude)
            {
                pm_prf = enm_Preference.enm_Length;// Length (0: Meter, 1: Feet)
            }

            int wi_PrefUnit_CD = 0;
            // If the preference row has no column for this kind, unit code 0 is used.
            if (Utils._dtPrefernce.Columns.Contains(Utils._strPref[(int)pm_prf]))
            {
                wi_PrefUnit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)pm_prf]].ToString());
            }

            // The range lookup's unit code is fixed here, so the later changes to wi_PrefUnit_CD
            // for indoor condition and percent affect only the digit lookup.
            int wi_CntxUnit_CD = wi_PrefUnit_CD;
            int wi_CntxSubUnit_CD = -1;

            if (pm_prf == enm_Preference.enm_Press)
            {
                wi_CntxSubUnit_CD = pi_Subprf;

            }
            else if (pm_prf == enm_Preference.enm_Airflow)
            {
                wi_CntxSubUnit_CD = pi_Subprf;

            }
            else if (pm_prf == enm_Preference.enm_IndoorCondition)
            {
                // Sub-kind 1 switches both keys to temperature, reading the preference row by
                // column position. Otherwise the temperature unit becomes the sub-unit, and the
                // digit lookup moves to temperature only when the indoor condition unit is 1; any
                // other unit uses 0.
                if (pi_Subprf == 1)
                {
                    wi_PrefKind = (int)enm_Preference.enm_Temperature;
                    wi_PrefUnit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][wi_PrefKind].ToString());
                    wi_CntxSubUnit_CD = wi_PrefUnit_CD;
                }
                else
                {
                    wi_CntxSubUnit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.enm_Temperature]].ToString());
                    if (wi_PrefUnit_CD == 1)
                    {
                        wi_PrefKind = (int)enm_Preference.enm_Temperature;
                        wi_PrefUnit_CD = wi_CntxSubUnit_CD;
                    }
                    else
                    {
                        wi_PrefUnit_CD = 0;
                    }
                }

            }
            else if (pm_prf == enm_Preference.enm_Length)
            {
                if (pi_Subprf > 0)
                {
                    wi_CntxSubUnit_CD = pi_Subprf;
                }
            }
            else if (pm_prf == enm_Preference.enm_Temperature)
            {
                if (pi_Subprf > 0)
                {
                    wi_CntxSubUnit_CD = pi_Subprf;
                }
            }
            else if (pm_prf == enm_Preference.eum_Pct)
            {
                // A positive sub-kind replaces only the digit table's unit code.
                if (pi_Subprf > 0)
                {
                    wi_PrefUnit_CD = pi_Subprf;
                }
            }

            DataRow wDtR;
            wDtR = g_dtDigit.Rows.Find(new object[] { wi_PrefKind, wi_PrefUnit_CD });
            if (wDtR != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["DecimalDigit"].ToString());
            }


            // If there is no exact range row, the row with sub-unit -1 is tried; if neither
            // exists, max and min keep their earlier values.
            wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_CntxUnit_CD, wi_CntxSubUnit_CD });
            if (wDtR != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
            }
            else
            {
                wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_CntxUnit_CD, -1 });
                if (wDtR != null)
                {
                    g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                    g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
                }


            }


        }


        /// <summary>
        /// Ignores the preferences and uses unit 0 and sub-unit -1 for both lookups.
        /// </summary>
        public void Do_DigitFormat_etc(enm_Preference pm_prf, int pi_Idx)
        {
            /*
            -----------------------------------
            Digit Format : 별도의 설정 View Area 없음. 지역별 실무자와 협의후 제품별 Unit Conversion Data 산출
            ----------------------------------
            */

            int wi_PrefKind = (int)pm_prf;
            int wi_PrefUnit_CD = 0;
            int wi_CntxUnit_CD = 0;
            int wi_CntxSubUnit_CD = -1;

            DataRow wDtR;
            wDtR = g_dtDigit.Rows.Find(new object[] { wi_PrefKind, wi_PrefUnit_CD });
            if (wDtR != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["DecimalDigit"].ToString());
            }


            wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_CntxUnit_CD, wi_CntxSubUnit_CD });
            if (wDtR != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
            }
            else
            {
                wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_CntxUnit_CD, -1 });
                if (wDtR != null)
                {
                    g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                    g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
                }


            }


        }

        /// <summary>
        /// Sets only the range, not length or decimals. For indoor condition, the unit key combines
        /// both preferences as (unit + 1) * 100 + temperature unit: unit 0 with temperature 1 gives
        /// 101, and unit 1 with temperature 0 gives 200. The indoor type is the third key, with -1
        /// as the fallback.
        /// </summary>
        public void Do_DigitMaxMin_Indr_Type(enm_Preference pm_prf, int pi_Idx, int pi_INDR_Type)
        {
            /*
            -----------------------------------
            Digit Format : 별도의 설정 View Area 없음. 지역별 실무자와 협의후 제품별 Unit Conversion Data 산출
            ----------------------------------
            */

            int wi_PrefKind = (int)pm_prf;
            // The preference row is indexed here by the column position equal to the kind value,
            // not by column name.
            int wi_PrefUnit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][wi_PrefKind].ToString());

            int wiIndrType_C = pi_INDR_Type;

            if (pm_prf == enm_Preference.enm_IndoorCondition)
            {
                wi_PrefKind = (int)enm_Preference.enm_Temperature;
                int wi_IndrCondi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][wi_PrefKind].ToString());
                wi_PrefUnit_CD = (wi_PrefUnit_CD + 1) * 100 + wi_IndrCondi;
            }
            DataRow wDtR;
            wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_PrefUnit_CD, wiIndrType_C });
            if (wDtR != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
            }
            else
            {
                wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_PrefUnit_CD, -1 });
                if (wDtR != null)
                {
                    g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                    g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
                }
            }


        }



        /// <summary>
        /// Uses the caller's unit code for both lookups and, unlike the other methods, has no
        /// fallback to sub-unit -1 for the range.
        /// </summary>
        public void Do_DigitFormatUserDefault(enm_Preference pm_prf, int wi_Unit_CD, int pi_Idx)
        {
            /*
            -----------------------------------
            Digit Format : 별도의 설정 View Area 없음. 지역별 실무자와 협의후 제품별 Unit Conversion Data 산출
            ----------------------------------
            */

            int wi_PrefKind = (int)pm_prf;
            int wi_CntxUnit_CD = wi_Unit_CD;
            int wi_CntxSubUnit_CD = -1;

            DataRow wDtR;
            wDtR = g_dtDigit.Rows.Find(new object[] { wi_PrefKind, wi_Unit_CD });
            if (wDtR != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wDtR["DecimalDigit"].ToString());
            }


            wDtR = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wi_CntxUnit_CD, wi_CntxSubUnit_CD });
            if (wDtR != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDtR["MinValue"].ToString());
            }

        }



        /// <summary>
        /// These return whatever the last Do_ call found, and they stay 0 until a lookup succeeds.
        /// </summary>
        public int MaxLength
        {
            get { return g_MaxLength; }
        }
        public int decimalDigit
        {
            get { return g_decimalDigit; }
        }
        public decimal maxVal
        {
            get { return g_maxVal; }
        }
        public decimal minVal
        {
            get { return g_minVal; }
        }
    }



}
