/*
 * Converts airflow, length, pipe-diameter and weight values between the program's standard unit
 * and the user's preferred unit, as part of the UnitConversion partial class. Every unit-aware
 * entry point reads an integer unit code from row 0 of Utils._dtStdUnit (the standard) and of
 * Utils._dtPrefernce (the user setting), so both tables must hold a first row before any of these
 * calls. The column is chosen through Utils._strPref, and the entry point dispatches on the pair
 * of codes with nested switches. Airflow conversions between unit families pivot through m3/h: a
 * *Dec helper yields an unrounded double, and the matching string variant ends in FlowRounddown,
 * so truncation happens once, in the target unit. Lengths are handled as decimal numbers and shown
 * either as whole-plus-64ths fraction text (ftDec2ft, read back by fraction2decimal) or as
 * formatted metres. The feet-to-metre factor comes from the data-access object on each call.
 */
using System;


namespace NewVRF.Modure
{
    /// <summary>
    /// UnitConversion 的摘要描述
    /// </summary>
    public partial class UnitConversion
    {

        #region 單位換算(風量)

        /// <summary>
        /// 單位換算(風量)
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public Double CnvertStdFlow(string ps_Val)
        {
            // Stays 0 when either unit code matches none of the seven airflow cases, so an unset
            // or unknown preference yields 0 instead of the input value.
            Double setValue = 0;//返回風量
            // Standard airflow unit code, taken from the first row of the standard-unit table in
            // the column named by Utils._strPref[4].
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[4]].ToString());//標準屬性(風量)
            // The input text is in the user's unit, and it is parsed once here so that every
            // branch below works on the same number.
            Double DorValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);//原值
            // User's preferred airflow code, read from the same column of the preference row; it
            // names the unit that ps_Val is written in.
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[4]].ToString());

            // The outer switch picks the target (standard) unit and the inner switch picks the
            // source (user) unit, so each branch converts user to standard. Example: standard
            // m3/h, user L/s, ps_Val "10" → Ls2m3hDec(10) = 36.
            switch (std_unit)
            {
                case (int)enm_Airflow.enm_airflow_m3h:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            // Same unit on both sides: the parsed value passes through unconverted
                            // and unrounded.
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2m3hDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2m3hDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2m3hDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            // cfh to m3/h divides by 35.3147 cubic feet per cubic metre, so
                            // 353.147 cfh becomes 10 m3/h.
                            setValue = cfh2m3hDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2m3hDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2m3hDec(DorValue);
                            break;
                    }
                    break;

                // Standard m3/min: user m3/h 120 → m3h2m3mDec → 2; other sources reach m3/min
                // through helpers, most of which pivot on m3/h.
                case (int)enm_Airflow.enm_airflow_m3m:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2m3mDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2m3mDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2m3mDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = cfh2m3mDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2m3mDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2m3mDec(DorValue);
                            break;
                    }
                    break;

                // Standard m3/s: user m3/h 3600 → 1, user L/s 1000 → 3600 m3/h → 1 m3/s.
                case (int)enm_Airflow.enm_airflow_m3s:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2m3sDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2m3sDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2m3sDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = cfh2m3sDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2m3sDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2m3sDec(DorValue);
                            break;
                    }
                    break;

                // Standard L/s: user m3/h 36 → 36 × 1000/3600 = 10 L/s.
                case (int)enm_Airflow.enm_airflow_Ls:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2LsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2LsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2LsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = cfh2LsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2LsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2LsDec(DorValue);
                            break;
                    }
                    break;

                // Standard cfh: the cubic-foot units convert among themselves by factors of 60 and
                // 3600, without passing through m3/h.
                case (int)enm_Airflow.enm_airflow_cfh:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2cfhDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2cfhDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2cfhDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2cfhDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2cfhDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2cfhDec(DorValue);
                            break;
                    }
                    break;

                // Standard cfm: user m3/h 100 → 100 × 35.3147 / 60 ≈ 58.86 cfm.
                case (int)enm_Airflow.enm_airflow_cfm:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2cfmDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2cfmDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2cfmDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2cfmDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = cfh2cfmDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = DorValue;
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = cfs2cfmDec(DorValue);
                            break;
                    }
                    break;

                // Standard cfs: user cfm 60 → 1 cfs, user cfh 3600 → 1 cfs.
                case (int)enm_Airflow.enm_airflow_cfs:
                    switch (setting_unit)
                    {
                        case (int)enm_Airflow.enm_airflow_m3h:
                            setValue = m3h2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3m:
                            setValue = m3m2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_m3s:
                            setValue = m3s2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_Ls:
                            setValue = Ls2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfh:
                            setValue = cfh2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfm:
                            setValue = cfm2cfsDec(DorValue);
                            break;
                        case (int)enm_Airflow.enm_airflow_cfs:
                            setValue = DorValue;
                            break;
                    }
                    break;
            }
            // Returned unrounded; callers that need display text must round or format it
            // themselves.
            return setValue;
        }//CnvertStdFlow()

        /// <summary>
        /// 單位換算標準(風量)->(m3/h)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double CnvertStd2m3hAirflow(Double pd_Val)
        {
            // Stays 0 for an unknown standard code.
            Double setValue = 0;//返回風量
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[4]].ToString());//標準屬性(風量)

            // Only the standard code matters here: pd_Val is assumed to be in the standard unit
            // already. Example: standard cfm, 100 → 100 / 35.3147 × 60 ≈ 169.90 m3/h.
            switch (std_unit)
            {
                case (int)enm_Airflow.enm_airflow_m3h:
                    setValue = pd_Val;
                    break;

                case (int)enm_Airflow.enm_airflow_m3m:
                    setValue = m3m2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.enm_airflow_m3s:
                    setValue = m3s2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.enm_airflow_Ls:
                    setValue = Ls2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.enm_airflow_cfh:
                    setValue = cfh2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.enm_airflow_cfm:
                    setValue = cfm2m3hDec(pd_Val);
                    break;

                case (int)enm_Airflow.enm_airflow_cfs:
                    setValue = cfs2m3hDec(pd_Val);
                    break;
            }
            return setValue;
        }//CnvertStd2m3hAirflow()

        #region m3h2XXX

        /// <summary>
        /// 單位換算(m3/h->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3m(Double pd_Val)
        {
            // String variant: converts first, then truncates to the digit count that FlowRounddown
            // looks up for m3/min; the Dec sibling returns the raw quotient.
            Double val = m3h2m3mDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3m);
        }//m3h2m3m()

        /// <summary>
        /// 單位換算(m3/h->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3mDec(Double pd_Val)
        {
            // 60 minutes per hour: 120 m3/h → 2 m3/min.
            return pd_Val / 60d;
        }//m3h2m3mDec()

        /// <summary>
        /// 單位換算(m3/h->m3/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2m3s(Double pd_Val)
        {
            Double val = m3h2m3sDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3s);
        }//m3h2m3s()

        /// <summary>
        /// 單位換算(m3/h->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2m3sDec(Double pd_Val)
        {
            // 3600 seconds per hour: 7200 m3/h → 2 m3/s.
            return pd_Val / 3600d;
        }//m3h2m3sDec()

        /// <summary>
        /// 單位換算(m3/h->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2Ls(Double pd_Val)
        {
            Double val = m3h2LsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_Ls);
        }//m3h2Ls()

        /// <summary>
        /// 單位換算(m3/h->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2LsDec(Double pd_Val)
        {
            // 1000 litres per cubic metre over 3600 seconds per hour, about 0.2778; 3600 m3/h →
            // 1000 L/s. m3h2LsDec and Ls2m3hDec (factor 3.6) are inverses up to floating error.
            return pd_Val * (1000d / 3600d);
        }//m3h2LsDec()

        /// <summary>
        /// 單位換算(m3/h->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfh(Double pd_Val)
        {
            Double val = m3h2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfh);
        }//m3h2cfh()

        /// <summary>
        /// 單位換算(m3/h->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfhDec(Double pd_Val)
        {
            // 35.3147 cubic feet per cubic metre: 10 m3/h → 353.147 cfh. Dividing by the same
            // constant in cfh2m3hDec undoes it.
            return (pd_Val * 35.3147);
        }//m3h2cfhDec()

        /// <summary>
        /// 單位換算(m3/h->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfm(Double pd_Val)
        {
            Double val = m3h2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfm);
        }//m3h2cfm()

        /// <summary>
        /// 單位換算(m3/h->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfmDec(Double pd_Val)
        {
            // Cubic feet per hour divided by 60 minutes: 100 m3/h → 3531.47 / 60 ≈ 58.858 cfm.
            return ((pd_Val * 35.3147) / 60d);
        }//m3h2cfmDec()

        /// <summary>
        /// 單位換算(m3/h->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3h2cfs(Double pd_Val)
        {
            Double val = m3h2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfs);
        }//m3h2cfs()

        /// <summary>
        /// 單位換算(m3/h->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3h2cfsDec(Double pd_Val)
        {
            // 60 * 60 is evaluated as the integer 3600, then the division is done in double; 3600
            // m3/h → 35.3147 cfs.
            return ((pd_Val * 35.3147) / (60 * 60));
        }//m3h2cfsDec()

        #endregion//m3h2XXX

        #region m3m2XXX

        /// <summary>
        /// 單位換算(m3/m->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2m3h(Double pd_Val)
        {
            // Truncation uses the m3/h digit count, because that is the target unit of this
            // conversion.
            Double val = m3m2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//m3m2m3h()

        /// <summary>
        /// 單位換算(m3/m->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3hDec(Double pd_Val)
        {
            // 2 m3/min → 120 m3/h.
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
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3s);
        }//m3m2m3s()

        /// <summary>
        /// 單位換算(m3/m->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2m3sDec(Double pd_Val)
        {
            // 60 seconds per minute: 3 m3/min → 0.05 m3/s.
            return pd_Val / 60d;
        }//m3m2m3sDec()

        /// <summary>
        /// 單位換算(m3/m->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2Ls(Double pd_Val)
        {
            // Converts to m3/h without rounding, then lets m3h2Ls convert and truncate, so
            // rounding is applied once, in L/s.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3m2Ls()

        /// <summary>
        /// 單位換算(m3/m->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2LsDec(Double pd_Val)
        {
            // Two-step pivot: 1 m3/min → 60 m3/h → 60 × 1000/3600 ≈ 16.667 L/s.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2LsDec(val);
        }//m3m2LsDec()

        /// <summary>
        /// 單位換算(m3/m->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3m2cfh(Double pd_Val)
        {
            // Same pivot pattern as the L/s case, with the final truncation done by m3h2cfh.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfh(val);
        }//m3m2cfh()

        /// <summary>
        /// 單位換算(m3/m->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2cfhDec(Double pd_Val)
        {
            // 1 m3/min → 60 m3/h → 2118.88 cfh.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfhDec(val);
        }//m3m2cfhDec()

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
        /// 單位換算(m3/m->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2cfmDec(Double pd_Val)
        {
            // 1 m3/min → 60 m3/h → 60 × 35.3147 / 60 = 35.3147 cfm.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfmDec(val);
        }//m3m2cfmDec()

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
        /// 單位換算(m3/m->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3m2cfsDec(Double pd_Val)
        {
            // 1 m3/min → 60 m3/h → 0.5886 cfs.
            Double val = m3m2m3hDec(pd_Val);
            return m3h2cfsDec(val);
        }//m3m2cfsDec()
        #endregion

        #region m3s2XXX

        /// <summary>
        /// 單位換算(m3/s->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2m3h(Double pd_Val)
        {
            // Truncated to the m3/h digit count after the multiplication.
            Double val = m3s2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//m3s2m3h()

        /// <summary>
        /// 單位換算(m3/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3hDec(Double pd_Val)
        {
            // 60 * 60 is the integer 3600, and the multiplication is done in double: 1 m3/s → 3600
            // m3/h.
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
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3m);
        }//m3s2m3m()

        /// <summary>
        /// 單位換算(m3/s->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2m3mDec(Double pd_Val)
        {
            // 1 m3/s → 60 m3/min.
            return pd_Val * 60d;
        }//m3s2m3mDec()

        /// <summary>
        /// 單位換算(m3/s->L/s)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m3s2Ls(Double pd_Val)
        {
            // Pivots through m3/h so that only the final L/s step truncates.
            Double val = m3s2m3hDec(pd_Val);
            return m3h2Ls(val);
        }//m3s2Ls()

        /// <summary>
        /// 單位換算(m3/s->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2LsDec(Double pd_Val)
        {
            // 0.5 m3/s → 1800 m3/h → 500 L/s.
            Double val = m3s2m3hDec(pd_Val);
            return m3h2LsDec(val);
        }//m3s2LsDec()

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
        /// 單位換算(m3/s->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2cfhDec(Double pd_Val)
        {
            // 1 m3/s → 3600 m3/h → about 127132.9 cfh.
            Double val = m3s2m3hDec(pd_Val);
            return m3h2cfhDec(val);
        }//m3s2cfhDec()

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
        /// 單位換算(m3/s->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2cfmDec(Double pd_Val)
        {
            // 1 m3/s → 3600 m3/h → about 2118.88 cfm.
            Double val = m3s2m3hDec(pd_Val);
            return m3h2cfmDec(val);
        }//m3s2cfmDec()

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
        /// 單位換算(m3/s->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double m3s2cfsDec(Double pd_Val)
        {
            Double val = m3s2m3hDec(pd_Val);
            // 1 m3/s → 3600 m3/h → 35.3147 cfs, the same value as the cubic-feet-per-cubic-metre
            // constant.
            return m3h2cfsDec(val);
        }//m3s2cfsDec()
        #endregion

        #region Ls2XXX

        /// <summary>
        /// 單位換算(L/s->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3h(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//Ls2m3h()

        /// <summary>
        /// 單位換算(L/s->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2m3hDec(Double pd_Val)
        {
            // 3.6 is 3600 seconds per hour over 1000 litres per cubic metre: 10 L/s → 36 m3/h.
            return pd_Val * 3.6;
        }//Ls2m3hDec()

        /// <summary>
        /// 單位換算(L/s->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String Ls2m3m(Double pd_Val)
        {
            // L/s conversions all start with Ls2m3hDec and then reuse the m3/h helpers, truncating
            // only in the target unit.
            Double val = Ls2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//Ls2m3m()

        /// <summary>
        /// 單位換算(L/s->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2m3mDec(Double pd_Val)
        {
            // 10 L/s → 36 m3/h → 0.6 m3/min.
            Double val = Ls2m3hDec(pd_Val);
            return m3h2m3mDec(val);
        }//Ls2m3mDec()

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

        /// <summary>
        /// 單位換算(L/s->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2m3sDec(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            // 10 L/s → 36 m3/h → 0.01 m3/s.
            return m3h2m3sDec(val);
        }//Ls2m3sDec()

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

        /// <summary>
        /// 單位換算(L/s->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2cfhDec(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            // 10 L/s → 36 m3/h → about 1271.33 cfh.
            return m3h2cfhDec(val);
        }//Ls2cfhDec()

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
        /// 單位換算(L/s->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2cfmDec(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            // 10 L/s → 36 m3/h → about 21.189 cfm.
            return m3h2cfmDec(val);
        }//Ls2cfmDec()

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
        /// 單位換算(L/s->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double Ls2cfsDec(Double pd_Val)
        {
            Double val = Ls2m3hDec(pd_Val);
            // 10 L/s → 36 m3/h → about 0.3531 cfs.
            return m3h2cfsDec(val);
        }//Ls2cfsDec()
        #endregion

        #region cfh2XXX
        /// <summary>
        /// 單位換算(cfh->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2m3h(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//cfh2m3h()

        /// <summary>
        /// 單位換算(cfh->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2m3hDec(Double pd_Val)
        {
            // Inverse of m3h2cfhDec: 353.147 cfh → 10 m3/h.
            return pd_Val / 35.3147;
        }//cfh2m3hDec()

        /// <summary>
        /// 單位換算(cfh->m3/m)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2m3m(Double pd_Val)
        {
            // cfh conversions to metric units pivot through m3/h before the final conversion and
            // truncation.
            Double val = cfh2m3hDec(pd_Val);
            return m3h2m3m(val);
        }//cfh2m3m()

        /// <summary>
        /// 單位換算(cfh->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2m3mDec(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            // 353.147 cfh → 10 m3/h → 0.1667 m3/min.
            return m3h2m3mDec(val);
        }//cfh2m3mDec()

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
        /// 單位換算(cfh->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2m3sDec(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            return m3h2m3sDec(val);
        }//cfh2m3sDec()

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

        /// <summary>
        /// 單位換算(cfh->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2LsDec(Double pd_Val)
        {
            Double val = cfh2m3hDec(pd_Val);
            // 353.147 cfh → 10 m3/h → about 2.778 L/s.
            return m3h2LsDec(val);
        }//cfh2LsDec()

        /// <summary>
        /// 單位換算(cfh->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfm(Double pd_Val)
        {
            // A direct conversion within the cubic-foot family, with no pivot through m3/h.
            Double val = cfh2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfm);
        }//cfh2cfm()

        /// <summary>
        /// 單位換算(cfh->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfmDec(Double pd_Val)
        {
            // 600 cfh → 10 cfm.
            return pd_Val / 60d;
        }//cfh2cfmDec()

        /// <summary>
        /// 單位換算(cfh->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfh2cfs(Double pd_Val)
        {
            Double val = cfh2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfs);
        }//cfh2cfs()

        /// <summary>
        /// 單位換算(cfh->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfh2cfsDec(Double pd_Val)
        {
            // 3600 cfh → 1 cfs.
            return pd_Val / 3600d;
        }//cfh2cfsDec()
        #endregion

        #region cfm2XXX
        /// <summary>
        /// 單位換算(cfm->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2m3h(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//cfm2m3h()

        /// <summary>
        /// 單位換算(cfm->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2m3hDec(Double pd_Val)
        {
            // Divides by 35.3147 before multiplying by 60: 100 cfm → 2.8317 × 60 ≈ 169.90 m3/h.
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
        /// 單位換算(cfm->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2m3mDec(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            // 100 cfm → 169.90 m3/h → 2.8317 m3/min.
            return m3h2m3mDec(val);
        }//cfm2m3mDec()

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
        /// 單位換算(cfm->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2m3sDec(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            return m3h2m3sDec(val);
        }//cfm2m3sDec()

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

        /// <summary>
        /// 單位換算(cfm->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2LsDec(Double pd_Val)
        {
            Double val = cfm2m3hDec(pd_Val);
            // 100 cfm → 169.90 m3/h → about 47.19 L/s.
            return m3h2LsDec(val);
        }//cfm2LsDec()

        /// <summary>
        /// 單位換算(cfm->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2cfh(Double pd_Val)
        {
            Double val = cfm2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfh);
        }//cfm2cfh()

        /// <summary>
        /// 單位換算(cfm->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfhDec(Double pd_Val)
        {
            // 10 cfm → 600 cfh.
            return pd_Val * 60d;
        }//cfm2cfhDec()

        /// <summary>
        /// 單位換算(cfm->cfs)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfm2cfs(Double pd_Val)
        {
            Double val = cfm2cfsDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfs);
        }//cfm2cfs()

        /// <summary>
        /// 單位換算(cfm->cfs)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfm2cfsDec(Double pd_Val)
        {
            // The integer literal 60 still gives double division because pd_Val is a double: 30
            // cfm → 0.5 cfs.
            return pd_Val / 60;
        }//cfm2cfsDec()
        #endregion

        #region cfs2XXX
        /// <summary>
        /// 單位換算(cfs->m3/h)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2m3h(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_m3h);
        }//cfs2m3h()

        /// <summary>
        /// 單位換算(cfs->m3/h)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2m3hDec(Double pd_Val)
        {
            // 1 cfs → 1 / 35.3147 × 3600 ≈ 101.94 m3/h.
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
        /// 單位換算(cfs->m3/m)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2m3mDec(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return m3h2m3mDec(val);
        }//cfs2m3mDec()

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
        /// 單位換算(cfs->m3/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2m3sDec(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            return m3h2m3sDec(val);
        }//cfs2m3sDec()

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

        /// <summary>
        /// 單位換算(cfs->L/s)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2LsDec(Double pd_Val)
        {
            Double val = cfs2m3hDec(pd_Val);
            // 1 cfs → 101.94 m3/h → about 28.32 L/s.
            return m3h2LsDec(val);
        }//cfs2LsDec()

        /// <summary>
        /// 單位換算(cfs->cfh)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2cfh(Double pd_Val)
        {
            Double val = cfs2cfhDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfh);
        }//cfs2cfh()

        /// <summary>
        /// 單位換算(cfs->cfh)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfhDec(Double pd_Val)
        {
            // 1 cfs → 3600 cfh.
            return pd_Val * (60 * 60);
        }//cfs2cfhDec()

        /// <summary>
        /// 單位換算(cfs->cfm)(string)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String cfs2cfm(Double pd_Val)
        {
            Double val = cfs2cfmDec(pd_Val);
            return FlowRounddown(val, (int)enm_Airflow.enm_airflow_cfm);
        }//cfs2cfm()

        /// <summary>
        /// 單位換算(cfs->cfm)(double)
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double cfs2cfmDec(Double pd_Val)
        {
            // 1 cfs → 60 cfm.
            return pd_Val * 60d;
        }//cfs2cfmDec()
        #endregion

        /// <summary>
        /// 單位列印
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitFlow()
        {
            // Reads the user's airflow code from the same preference column that CnvertStdFlow
            // uses, so the label matches the unit of the converted values.
            int user_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[4]].ToString());
            return Utils.getUnitDescription((int)enm_PrefGroup.Airflow, user_unit);
        }


        /// <summary>
        /// 無條件捨去
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pi_Unit_CD"></param>
        /// <returns></returns>
        public string FlowRounddown(Double pd_val, int pi_Unit_CD)
        {
            // Number of decimals configured for the target unit, looked up through decimalDegit.
            int digit = decimalDegit(enm_Preference.enm_Airflow, pi_Unit_CD);
            // Rounds to one digit beyond the target before truncating, so floating-point error
            // does not drop a digit. Example with 1 decimal: 2.9999999 → 3.00 → 3.0, not 2.9.
            Double val = Utils.RoundNumber(pd_val, digit + 1);//程式確保4,5捨棄
            // Then cuts to the configured digits: with 1 decimal, 12.3456 → 12.35 → 12.3.
            val = Utils.ToRoundDown(val, digit);
            // Double.ToString() uses the current culture and drops trailing zeros, so 3.0 becomes
            // "3" and the decimal separator follows the thread culture.
            return val.ToString();
        }//FlowRounddown()


        #endregion

        #region 單位換算(Length)

        /// <summary>
        /// Convert standard actual length to user's setting
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <param name="base_force_m"></param>
        /// <returns></returns>
        public string CnvertActLemgth(Double pd_Val, bool base_force_m = false)
        {
            string setValue = "";
            // Standard length code from the column named by Utils._strPref[5].
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            // The user's length code is read from column position 5 of the preference row
            // directly, not through Utils._strPref.
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
            // When set, this forces the standard code to enm_en_ft_in before the comparison below,
            // which changes which branch runs.
            if (base_force_m) std_unit = (int)enm_Length_Standard.enm_en_ft_in;

            // Four outcomes: equal codes give either a plain formatted number (ft_in) or ftDec2ft
            // fraction text; different codes give either ftDec2m metre text (user ft_in) or m2ft
            // fraction text.
            if (std_unit == setting_unit)
            {
                if (setting_unit == (int)enm_Length_Standard.enm_en_ft_in)
                {
                    // Same unit and ft_in: no conversion, only the number format string that
                    // formatDegit returns for that unit.
                    string tmp = formatDegit(enm_Preference.enm_Length, setting_unit);
                    setValue = pd_Val.ToString(tmp);
                }
                else
                {
                    // Same unit other than ft_in: the value is written as whole-plus-64ths text,
                    // e.g. 2.5 → "2-1/2".
                    setValue = ftDec2ft(pd_Val);
                }
            }
            else
            {
                if (setting_unit == (int)enm_Length_Standard.enm_en_ft_in)
                {
                    // Multiplies by the feet-to-metre factor and formats with the metre format.
                    setValue = ftDec2m(pd_Val);
                }
                else
                {
                    // Divides by the feet-to-metre factor and renders the result as fraction text.
                    setValue = m2ft(pd_Val);
                }
            }
            return setValue;
        }//CnvertActLemgth()

        /// <summary>
        /// 標準長度單位換算
        /// ps_Val為數字
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public Double CnvertStdLemgth(string ps_Val)
        {
            // Stays 0 for unknown unit codes.
            Double setValue = 0;
            Double DorValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());

            // The outer switch is the standard unit and the inner switch is the user's unit of
            // ps_Val, so each branch converts user input to the standard.
            switch (std_unit)
            {
                case (int)enm_Length_Standard.enm_en_ft_in:
                    switch (setting_unit)
                    {
                        case (int)enm_Length_Standard.enm_en_ft_in:
                            // Uses the plain Cnvrt_Double parse, so fraction text such as "3-1/2"
                            // is not read here the way fraction2decimal reads it in the other
                            // branches.
                            setValue = DorValue;
                            break;

                        case (int)enm_Length_Standard.enm_ch_m:
                            // Passes the raw string, so ft2m can parse whole-hyphen-fraction input
                            // before multiplying by the factor.
                            setValue = ft2m(ps_Val);
                            break;
                    }
                    break;

                case (int)enm_Length_Standard.enm_ch_m:
                    switch (setting_unit)
                    {
                        case (int)enm_Length_Standard.enm_en_ft_in:
                            // Divides the parsed number by the feet-to-metre factor; a zero factor
                            // gives 0.
                            setValue = m2ftDec(DorValue);
                            break;

                        case (int)enm_Length_Standard.enm_ch_m:
                            // Parses fraction text: "3-1/2" → 3.5; text that fails isFtlength
                            // gives 0.
                            setValue = fraction2decimal(ps_Val);
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertStdLemgth()

        /// <summary>
        /// 標準長度單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String CnvertStd2ftLemgth(Double pd_Val)
        {
            string setValue = "";
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            // By this code, a standard code of enm_ch_m means the stored value is handled as
            // decimal feet and only formatted by ftDec2ft; any other code means it is converted
            // with m2ft. The sibling methods below read the standard code the same way.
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
        /// 標準長度單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double CnvertStd2mLemgth(Double pd_Val)
        {
            Double setValue = 0;
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                // Under enm_ch_m the value is multiplied by the feet-to-metre factor; otherwise it
                // is returned unchanged.
                setValue = ftDec2mDec(pd_Val);
            }
            else
            {
                setValue = pd_Val;
            }
            return setValue;
        }//CnvertStd2mLemgth()

        /// <summary>
        /// 標準長度單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String CnvertStd2mRoundup(Double pd_Val)
        {
            string setValue = "";
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                // Both branches format with the metre format from formatDegit, so the output
                // precision is the same whichever branch runs.
                setValue = ftDec2m(pd_Val);
            }
            else
            {
                setValue = mDec2m(pd_Val);
            }
            return setValue;
        }//CnvertStd2mRoundup()

        /// <summary>
        /// Parses metre text and, when the standard code is enm_ch_m, divides it by the
        /// feet-to-metre factor; for any other standard code it returns the parsed number
        /// unchanged.
        /// </summary>
        public Double Cnvertm2StdLemgth(string ps_Val)
        {
            Double setValue = 0;
            Double DorValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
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

        /// <summary>
        /// Text form of Cnvertm2StdLemgth: the enm_ch_m standard yields ftDec2ft fraction text, any
        /// other standard yields the parsed number's default ToString; both branches replace the
        /// "0.0" default.
        /// </summary>
        public string Cnvertm2StdLemgthString(string ps_Val)
        {
            string setValue = "0.0";
            Double DorValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                setValue = ftDec2ft(m2ftDec(DorValue));
            }
            else
            {
                setValue = DorValue.ToString();
            }

            return setValue;
        }


        /// <summary>
        /// Reads feet text: under the enm_ch_m standard it keeps decimal feet through
        /// fraction2decimal; otherwise it converts to metres with ft2m. Both branches parse the raw
        /// string, so hyphen-fraction input is accepted.
        /// </summary>
        public Double Cnvertft2StdLemgth(string ps_Val)
        {
            Double setValue = 0;
            Double DorValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)
            {
                setValue = fraction2decimal(ps_Val);
            }
            else
            {
                setValue = ft2m(ps_Val);
            }

            return setValue;
        }


        /// <summary>
        /// 公尺->英尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String m2ft(Double pd_Val)
        {
            Double setValue = 0;
            // Divides by the feet-to-metre factor, then renders the result with ftDec2ft; a metre
            // value equal to 2.5 times the factor becomes "2-1/2".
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
            // The factor is obtained on each call by converting "1" through Convert_Length_Ft2m;
            // the zero check returns 0 instead of dividing by zero.
            Double coe = ClsSTC_GLB.STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            if (coe != 0)
                setValue = pd_Val / coe;
            return setValue;
        }//m2ftDec()

        /// <summary>
        /// 公尺->公尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string mDec2m(Double pd_Val)
        {
            // No conversion at all: the value is only formatted with the metre format string.
            string setValue = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return pd_Val.ToString(setValue);
        }//mDec2m()




        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double ft2m(string ps_ftVal)
        {
            // Unparseable text gives 0 from fraction2decimal, and so 0 metres.
            Double tmpVal = fraction2decimal(ps_ftVal);
            return ftDec2mDec(tmpVal);
        }//ft2m()


        /// <summary>
        /// 英尺->公尺
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public String ftDec2m(Double pd_Val)
        {
            Double setValue = ftDec2mDec(pd_Val);

            // Metre format string from formatDegit, shared with mDec2m and strft2mRound.
            string tmp = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return setValue.ToString(tmp);
        }//ftDec2m()

        public Double ftDec2mDec(Double pd_Val)
        {
            Double setValue = 0;
            // Fetched on each call; a multiplication needs no zero check.
            Double coe = ClsSTC_GLB.STC_GLB.mgo_Dba.Convert_Length_Ft2m("1");
            setValue = pd_Val * coe;
            return setValue;
        }//ftDec2mDec()

        /// <summary>
        /// display 0 decimal
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public string strft2mRound(string ps_ftVal)
        {
            // Parses fraction text, converts it to metres, then formats it with the metre format.
            Double setValue = ft2m(ps_ftVal);

            string tmp = formatDegit(enm_Preference.enm_Length, (int)enm_Length_unit.enm_ch_m);
            return setValue.ToString(tmp);
        }//strft2mRound()

        /// <summary>
        /// 針對以都是公尺或是英呎為單位的計算值，然後ched round0,1
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public Double round_Baselength(Double pd_Val)
        {
            //m -1 switch
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            // A metres standard switches to the enm_ch_m_w_decimal format code; any other standard
            // code goes to formatDegit unchanged.
            if (std_unit == (int)enm_Length_Standard.enm_ch_m)//公尺
            {
                std_unit = (int)enm_Length_unit.enm_ch_m_w_decimal;//-1;本來是公尺則按照單位自己的小數點呈現。
            }
            
            string tmp = formatDegit(enm_Preference.enm_Length, std_unit);
            // The rounding is done by the format string, and the resulting text is parsed back
            // with Cnvrt_Double to return a number.
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_Val.ToString(tmp));
        }


        /// <summary>
        /// fraction from decimal
        /// copy small fraction mechanism
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        public String ftDec2ft(Double pd_val)
        {
            // Zero input returns "0" without building any fraction.
            String fraction = "0";

            if (pd_val != 0)
            {
                // The (int) cast truncates toward zero, so this is the fractional part: 2.5 → 0.5.
                Double decimals = pd_val - (int)pd_val;
                if (decimals == 0)
                {
                    // A whole value prints with no fraction: 3.0 → "3".
                    fraction = ((int)pd_val).ToString();
                }
                else
                {
                    // Fractional part expressed in reduced 64ths, or "0" or "1" as markers.
                    string strfraction = ftCnvrt64Fraction(decimals);
                    if (strfraction == "1")
                    {
                        // The fraction rounded to 64/64, so it is carried into the whole part:
                        // 2.999 → 0.999 × 64 ≈ 63.94 → 64 → "3".
                        fraction = ((int)pd_val + 1).ToString();//R4.7 Major 40, 0.875->1
                    }
                    else if (strfraction == "0")
                    {
                        // Under half a 64th: 2.005 → 0.32 → 0 → "2".
                        fraction = ((int)pd_val).ToString();
                    }
                    else
                    {
                        if ((int)pd_val == 0)
                        {
                            // Below one there is no leading "0-": 0.75 → "3/4".
                            fraction = strfraction;
                        }
                        else
                        {
                            // Whole part and fraction are joined by a hyphen, e.g. "2-1/2", which
                            // is the form sepalateFt splits and fraction2decimal reads back.
                            fraction = ((int)pd_val).ToString() + "-" + strfraction;
                        }
                    }
                }
            }
            return fraction;
        }//ftDec2ft()

        /// <summary>
        /// convert inch/ft based value to decimal
        /// </summary>
        /// <param name="ps_ftVal"></param>
        /// <returns></returns>
        public Double fraction2decimal(string ps_ftVal)
        {
            // Returns 0 when the input fails the isFtlength check inside sepalateFt.
            Double setValue = 0;
            string part1 = "";
            string part2 = "";
            // Splits "whole-fraction" text into part1 (whole) and part2 (fraction); false means
            // the format was rejected.
            if (sepalateFt(ps_ftVal, ref part1, ref part2))
            {
                // Where the slash sits decides how part2 is parsed.
                int index = part2.IndexOf("/");
                Double tpmPart2 = 0;
                // A slash first or last, e.g. "/4" or "3/", is read as digits with the slash
                // dropped. An empty part2 (input like "3") also lands here, because IndexOf
                // returns -1 and Length - 1 is -1.
                if (index == 0 || index == part2.Length - 1)
                {
                    if (isFtlength(part2)) tpmPart2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(RemoveString(part2));
                }
                else if (index > 0)
                {
                    string left = part2.Substring(0, index);
                    string right = part2.Substring(index + 1);
                    // "1/2" → 1 / 2 = 0.5; a zero denominator leaves the fraction at 0 instead of
                    // dividing by zero.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(right) != 0) tpmPart2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(left) / ClsSTC_GLB.STC_GLB.Cnvrt_Double(right);
                }
                else
                {
                    // No slash: part2 is taken as a plain number, so "3-6" → 3 + 6 = 9.
                    tpmPart2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(part2);
                }
                // "3-1/2" → 3 + 0.5 = 3.5.
                setValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(part1) + tpmPart2;
            }
            return setValue;
        }//fraction2decimal()

        /// <summary>
        /// 單位換算
        /// convert inch to millimeter
        /// </summary>
        /// <param name="ps_inch"></param>
        /// <returns></returns>
        public Double Cnvert_inch2mm(string ps_inch)
        {
            // Feeds the inch text into the feet-to-metre conversion, scales by 1000 and divides by
            // 12, then rounds the result to 2 decimals.
            return Utils.RoundNumber(ClsSTC_GLB.STC_GLB.mgo_Dba.Convert_Length_Ft2m(ps_inch) * 1000 / 12, 2);
        }//Cnvert_inch2mm()
        /// <summary>
        /// ft-inch格式字串判定
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <returns></returns>
        public bool isFtlength(string ws_ftVal)
        {
            bool chk = false;
            // The count of '-' is the length minus the length without '-'; more than one hyphen
            // fails the check.
            int strNums = getRemoveStringNos(ws_ftVal, "-");
            if ((ws_ftVal.Length - strNums) <= 1)
            {
                // Likewise, at most one '/' is allowed.
                strNums = getRemoveStringNos(ws_ftVal, "/");
                if ((ws_ftVal.Length - strNums) <= 1)
                {
                    // With the separators removed, the rest must be numeric: "3-1/2" → "312"
                    // passes, "3-a" fails.
                    string tmpStr = RemoveString(ws_ftVal);
                    if (ClsSTC_GLB.STC_GLB.Isnumeric(tmpStr)) chk = true;
                }
            }
            return chk;
        }
        /// <summary>
        /// 特定字串數
        /// </summary>
        /// <param name="ws_ftVal"></param>
        /// <param name="ps_Char"></param>
        /// <returns></returns>
        private int getRemoveStringNos(string ws_ftVal, string ps_Char)
        {
            // Null counts as length 0.
            if (ws_ftVal == null) return 0;
            return ws_ftVal.Replace(ps_Char, "").Length;
        }

        private string RemoveString(string ps_Val)
        {
            // Null becomes "".
            if (ps_Val == null) return "";
            return ps_Val.Replace("-", "").Replace("/", "");
        }

        private bool sepalateFt(string ps_Val, ref string part1, ref string part2)
        {
            // part2 is preset to the raw input, so a rejected string still leaves it there for the
            // caller.
            part1 = "";
            part2 = ps_Val;
            bool chkFlag = isFtlength(ps_Val);
            if (chkFlag)
            {
                // One hyphen gives two pieces: "3-1/2" → "3" and "1/2"; "-1/2" → "" and "1/2".
                string[] tmpArray = ps_Val.Split('-');
                if (tmpArray.Length == 1)
                {
                    // No hyphen: text with a slash is a pure fraction and goes to part2, otherwise
                    // it is a whole number and goes to part1.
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
        /// 64分之N
        /// </summary>
        /// <param name="pd_val"></param>
        /// <returns></returns>
        private string ftCnvrt64Fraction(double pd_val)
        {
            string fraction;
            // Count of 64ths after rounding: 0.5 → 32. A count of 0 means the fraction is too
            // small to show.
            int covlen = (int)Utils.RoundNumber(pd_val * 64, 0);
            int numerator = covlen;
            int denominator = 64;
            if (covlen == 0) return "0";
            //64 32 16 8 4 2
            for (int i = 1; i <= 6; i++)//64 32 16 8 4 2
            {
                // Divides the original count by 2, 4, … 64 while both it and 64 divide evenly,
                // keeping the last success. 48 → 24/32, 12/16, 6/8, 3/4, then 48 % 32 ≠ 0 stops
                // the loop → "3/4". An odd count such as 5 stops at once → "5/64".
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
            // 64/64 reduces to 1/1; ftDec2ft treats "1" as a carry into the whole part.
            if (numerator == denominator)
                return "1";//整數
            fraction = numerator.ToString() + "/" + denominator.ToString();


            return fraction;
        }//ftCnvrt64Fraction()

        /// <summary>
        /// 將ft&ft及ft&英尾格式加總秀/英尾格式
        /// </summary>
        /// <param name="ps_ActLngths"></param>
        /// <returns></returns>
        public string ActLengthAdd(string[] ps_ActLngths)
        {
            // An empty array sums to 0 and returns CnvertActLemgth(0); a null array throws
            // NullReferenceException at Length.
            double dou = 0;
            for (int i = 0; i < ps_ActLngths.Length; i++)
            {
                // Each entry is read as user-unit text and brought to the standard unit; an entry
                // that cannot be parsed adds 0.
                dou += CnvertStdLemgth(ps_ActLngths[i]);
            }
            // Converts the total back to the user's display form, with base_force_m left false.
            return CnvertActLemgth(dou);
        }//ActLengthAdd()


        public string get_dspUnitLength()
        {
            // The user's length code, read through Utils._strPref[5], mapped to its label.
            int user_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            return Utils.getUnitDescription((int)enm_PrefGroup.Length, user_unit);
        }


        #endregion

        #region PP Dia

        /// <summary>
        ///  單位換算
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public string CnvertActPPDia(string ps_Val)
        {
            //200(8")
            string setValue = "";
            // Pipe-diameter codes come from the column named by Utils._strPref[9].
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[9]].ToString());
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            // Converts a standard-unit value to the user's unit: standard mm with user inch calls
            // mm2inch. Unknown code pairs return "".
            switch (std_unit)
            {

                case (int)enm_PPDiameter_Standard.enm_mm:
                    switch (setting_unit)
                    {
                        case (int)enm_PPDiameter_Standard.enm_mm:
                            // Same unit: the input text is returned unchanged, with no
                            // reformatting.
                            setValue = ps_Val;
                            break;

                        case (int)enm_PPDiameter_Standard.enm_inch:
                            setValue = mm2inch(ps_Val);
                            break;
                    }
                    break;

                case (int)enm_PPDiameter_Standard.enm_inch:
                    switch (setting_unit)
                    {
                        case (int)enm_PPDiameter_Standard.enm_mm:
                            setValue = inch2mm(ps_Val);
                            break;

                        case (int)enm_PPDiameter_Standard.enm_inch:
                            setValue = ps_Val;
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertActPPDia()


        /// <summary>
        ///  單位換算
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public string CnvertStdPPDia(string ps_Val)
        {
            //200(8")
            string setValue = "";
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[9]].ToString());
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            // The reverse direction of CnvertActPPDia: the input is in the user's unit, so
            // standard mm with user inch calls inch2mm.
            switch (std_unit)
            {

                case (int)enm_PPDiameter_Standard.enm_mm:
                    switch (setting_unit)
                    {
                        case (int)enm_PPDiameter_Standard.enm_mm:
                            setValue = ps_Val;
                            break;

                        case (int)enm_PPDiameter_Standard.enm_inch:
                            setValue = inch2mm(ps_Val);
                            break;
                    }
                    break;

                case (int)enm_PPDiameter_Standard.enm_inch:
                    switch (setting_unit)
                    {
                        case (int)enm_PPDiameter_Standard.enm_mm:
                            setValue = mm2inch(ps_Val);
                            break;

                        case (int)enm_PPDiameter_Standard.enm_inch:
                            setValue = ps_Val;
                            break;
                    }
                    break;
            }
            return setValue;
        }//CnvertStdPPDia()


        public string mm2inch(string ps_Val)
        {
            // Conversion is a lookup by the data-access object, given the mm code as the source
            // unit.
            return ClsSTC_GLB.STC_GLB.mgo_Dba.ChangePipeDiaUnit((int)enm_PPDiameter_Standard.enm_mm, ps_Val);
        }//mm2inch()
        public Double mm2inchDec(string ps_Val)
        {
            string tmpVal = ClsSTC_GLB.STC_GLB.mgo_Dba.ChangePipeDiaUnit((int)enm_PPDiameter_Standard.enm_mm, ps_Val);
            // The returned text is parsed with fraction2decimal, so whole-hyphen-fraction text is
            // accepted; text failing isFtlength gives 0.
            return fraction2decimal(tmpVal);
        }//mm2inchDec()

        public string inch2mm(string ps_Val)
        {
            // Same lookup, with the inch code as the source unit.
            return ClsSTC_GLB.STC_GLB.mgo_Dba.ChangePipeDiaUnit((int)enm_PPDiameter_Standard.enm_inch, ps_Val);
        }//inch2mm()

        public Double inch2mmDec(string ps_Val)
        {
            // The returned text is parsed with Cnvrt_Double, not fraction2decimal.
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(ClsSTC_GLB.STC_GLB.mgo_Dba.ChangePipeDiaUnit((int)enm_PPDiameter_Standard.enm_inch, ps_Val));
        }


        public string ConvertDecimalSeparator_PPDia(string ps_Val)
        {
            string tmp = ps_Val;
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            // Only the mm setting passes through Utils.ConvertDecimalSeparator; inch text, and any
            // unknown code, return the input unchanged.
            switch (setting_unit)
            {
                case (int)enm_PPDiameter_Standard.enm_mm:
                    tmp = Utils.ConvertDecimalSeparator(tmp);
                    break;

                case (int)enm_PPDiameter_Standard.enm_inch:

                    break;
            }
            return tmp;
        }//ConvertDecimalSeparator_PPDia()



        public string ConvertLocalDecimalSeparator_PPDia(string ps_Val)
        {
            string tmp = ps_Val;
            // Reads the user's setting from the preference row, the same source as
            // ConvertDecimalSeparator_PPDia, despite the variable name.
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            switch (std_unit)
            {
                case (int)enm_PPDiameter_Standard.enm_mm:
                    tmp = Utils.ConvertLocalDecimalSeparator(tmp);
                    break;

                case (int)enm_PPDiameter_Standard.enm_inch:

                    break;
            }
            return tmp;
        }//ConvertLocalDecimalSeparator_PPDia()

        public string get_dspUnitDia()
        {
            int user_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            // Label lookup uses the Piping preference group with the user's diameter code.
            return Utils.getUnitDescription((int)enm_PrefGroup.Piping, user_unit);
        }


        #endregion

        #region kg lbs
        /// <summary>
        /// 重量單位換算
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertActWeight(Double pd_Val)
        {
            string setValue = "";
            // Weight codes come from the column named by Utils._strPref[10]; unknown code pairs
            // return "".
            int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[10]].ToString());
            int setting_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            switch (std_unit)
            {
                case (int)enm_Weight_Standard.enm_kg:
                    switch (setting_unit)
                    {
                        case (int)enm_Weight_Standard.enm_kg:
                            // Same unit: no conversion, only the weight format string from
                            // formatDegit.
                            string tmp = formatDegit(enm_Preference.enm_Weight, setting_unit);
                            setValue = pd_Val.ToString(tmp);
                            break;

                        case (int)enm_Weight_Standard.enm_lbs:
                            // Standard kg shown to a lbs user: converted and formatted by kg2lbs.
                            setValue = kg2lbs(pd_Val);
                            break;
                    }
                    break;

                case (int)enm_Weight_Standard.enm_lbs:
                    switch (setting_unit)
                    {
                        case (int)enm_Weight_Standard.enm_kg:
                            // Standard lbs shown to a kg user: converted and formatted by lbs2kg.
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

        #endregion
    }
}
