/*
 * Computes a cooling correction factor for one outdoor unit model. RJTC2_V_Cooler loads the
 * model's coefficient row and rejects loads outside 0 to 1.5 times rated capacity. It then runs
 * three nested bisections: capacity capa for a fixed compressor power, compressor power compPower
 * for a fixed ratio a, and the ratio a until the evaporating temperature reaches 7.2. One
 * converged flag is shared by all three levels and is reset after each check. A failure to
 * converge at any level returns the param3 factor; success returns param2 when the final condT is
 * at or below param1, otherwise param3.
 */
using System;
using System.Data;

using ClosedXML.Excel;
using DataTable = System.Data.DataTable;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Cooling-mode check for an outdoor unit. It solves for capacity, compressor power and the
    /// ratio a by nested bisection, then picks one of two stored correction factors from the
    /// resulting condensing temperature condT.
    /// </summary>
    public partial class Outdoor_Capa_Class
    {
        #region "클래스 변수 및 상수"
        private int gi_OutDR_Type;          //실외기 타입 
        private double gd_Dbt_Outdr_C;      //실외기 냉방시 외기 온도 
        private double gd_Wbt_Outdr_H;      //실외기 난방시 외기 온도 
        private double gd_Dbt_Outdr_H;      //실외기 난방시 외기 온도 
        private double gd_Pw_Consumption;      //냉방 소비 전력 
        private double gd_Pw_Consumption_H;      //난방 소비 전력 
        private double gd_real_cnctPct = 0; //실외기 비율
        private int gi_HrFlag = 0; //1 default C, 2 H
        private const double gd_AirDensity = 1.2;  //공기밀도 
        private const double gd_AirSpHeat = 1.006; //공기비열 
        private DataTable gdt_Cmpare;
        private DataTable gdt_Called;
        int g_Cntr = 0;
        double gd_recPct = 0;
        double gC_PPCoeff = 0;
        double gH_PPCoeff = 0;

        // 제한 사항
        public string ConnectRestrict
        {
            // Appends a space and a percent sign to gd_recPct, so 85 gives "85 %".
            get
            {
                return gd_recPct.ToString() + " %";
            }
        }

        /// <summary>
        /// Set-only, so the stored coefficient cannot be read back through this property.
        /// </summary>
        public double PipeLength_Coeff_C
        {
            set
            {
                this.gC_PPCoeff = value;
            }
        }
        public double PipeLength_Coeff_H
        {
            set
            {
                this.gH_PPCoeff = value;
            }
        }
        #endregion

        
        /// <summary>
        /// Returns a factor, not a temperature: param2 or param3 from the model's coefficient row,
        /// or 1 when the model has no row. pd_CAPC0 divides the condensing temperature rise and
        /// pd_CPI0 scales the compressor power polynomial.
        /// </summary>
        public double RJTC2_V_Cooler(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut, double pd_C_Capa , double pd_CAPC0, double pd_CPI0)
        {
            // These defaults matter only when no coefficient row is found; otherwise param3 and
            // param2 replace both before any return.
            double retAdjustTempC;
            double retAdjustTempH;
            retAdjustTempC = 1;
            retAdjustTempH = 1.1;
            double hm_PrsMax;
            double hm_param1 = 0;
            double cp_Coeff = 0;
            double ce_Coeff = 0;
            UnitConversion uc = new UnitConversion();
            uc.roundDegC(pd_TIn);
            uc.roundDegC(pd_TOut);

            #region "실외기 계수"
            // Only the first row is read. With no row the method returns 1 before any solving.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "T");
            if (dt.Rows.Count > 0)
            {
                hm_PrsMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                retAdjustTempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["param3"].ToString());
                retAdjustTempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["param2"].ToString());
                hm_param1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["param1"].ToString());
                cp_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["bz_Coeff"].ToString());
                ce_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ez_Coeff"].ToString());
            }
            else
            {
                return retAdjustTempC;
            }
            #endregion
            double condT = 0;
            double evapT = 0;

            // Used only in minCondTByRatio, where it acts as the factor 0.75.
            double refVolume = 7.5;
            double wVolume = pd_C_Capa;
            // Example: a rated capacity of 10 rejects loads above 15, and these early exits return
            // the param3 factor without solving.
            double maxLoad = 1.5 * wVolume;
            if (pw_CInnerOpe > maxLoad)
            {
                return retAdjustTempC;
            }
            if (pw_CInnerOpe < 0)
            {
                return retAdjustTempC;
            }
            // The ratio a starts at its upper bound hm_PrsMax and is bisected between 0.01 and
            // hm_PrsMax by the outer loop, for at most 200 passes.
            double a = hm_PrsMax;
            double ratioLow = 0.01;
            double ratioHigh = hm_PrsMax;
            bool converged = false;
            for (int i = 0; i < 200; i++)
            {
                // The compressor power guess starts at a third of the load and is reset to that
                // value on every outer pass.
                double compPower = pw_CInnerOpe / 3;
                double powerLow = 0.001;
                double powerHigh = 60;
                int powerPass;

                // Middle bisection on compressor power compPower, starting at a third of the operating
                // load with bounds 0.001..60. It stops when compPower matches a * polyPower within 0.0001,
                // with at most 50 passes.
                for (powerPass = 0; powerPass < 50; powerPass++)
                {
                    double capa = pw_CInnerOpe;
                    double capaLow = 0.001;
                    double capaHigh = wVolume * 3;
                    // Inner bisection on capacity capa, within 0.001..3 × rated capacity. It
                    // stops when capa matches a * x within 0.0001; after 250 passes without a
                    // match the method returns the default factor.
                    for (int capaPass = 0; capaPass < 250; capaPass++)
                    {
                        double calcEvapT = pd_TIn;
                        if (pw_CInnerOpe != 0)
                        {
                            // Evaporating temperature drops 11.8 K at full operating load, e.g.
                            // TIn 27 with capa = pw_CInnerOpe gives 15.2.
                            calcEvapT = pd_TIn - 11.8 * capa / pw_CInnerOpe;
                        }
                        double calcCondT = pd_TOut;
                        if (pd_CAPC0 != 0)
                        {
                            // The condensing temperature rises 19 K when capa plus compPower
                            // equals pd_CAPC0, e.g. TOut 35 gives 54. With pd_CAPC0 at zero it
                            // stays at TOut.
                            calcCondT = pd_TOut + 19 * (capa + compPower) / pd_CAPC0;
                        }
                        double minCondT = 0; // 최소 토출 온도
                        double minCondTByTOut = 0;
                        double minCondTByRatio = 0;
                        // Both branches give 41.373 at TOut 10, so the floor is continuous. TOut
                        // 35 gives about 51.13.
                        if (pd_TOut > 10)
                        {
                            minCondTByTOut = 0.0098 * pd_TOut * pd_TOut - 0.0507 * pd_TOut + 40.9;
                        }
                        else
                        {
                            minCondTByTOut = 41.373;
                        }
                        // Example: a = 1 gives 27 + 0.75·0.6253 ≈ 27.47. The larger of minCondTByTOut and
                        // minCondTByRatio is the floor for the condensing temperature.
                        minCondTByRatio = 27 + (refVolume / 10) * (0.5577 * a * a + 0.0702 * a - 0.0026);
                        if (minCondTByTOut > minCondTByRatio)
                        {
                            minCondT = minCondTByTOut;
                        }
                        else
                        {
                            minCondT = minCondTByRatio;
                        }
                        // The condensing temperature is clamped from below only; no upper limit is
                        // applied.
                        if (calcCondT < minCondT)
                        {
                            calcCondT = minCondT;
                        }

                        condT = calcCondT;
                        evapT = calcEvapT;
                        double capaLinearTerm = 0;
                        double capaConstTerm = 0;
                        double x;
                        // The two polynomial branches agree at condT 50: 11.45 − 4.825 = 6.625,
                        // 1363.5 − 152.25 = 1211.25 and 34440 − 3380 = 31060.
                        if (condT <= 50)
                        {
                            double capaSquareTerm = (11.45 - 4.824999999999999 * (condT - 40) / 10) * evapT * evapT;
                            capaLinearTerm = (1363.5 - 152.25 * (condT - 40) / 10) * evapT;
                            capaConstTerm = 34440 + cp_Coeff - 3380 * (condT - 40) / 10;
                            x = (capaSquareTerm + capaLinearTerm + capaConstTerm) / 1000.0;
                            // refCapa carries the same cp_Coeff/1000 offset as the constant term,
                            // so x becomes rated capacity times the polynomial's ratio to 38.025 +
                            // cp_Coeff/1000. If refCapa is zero, x stays unscaled.
                            double refCapa = 38.025 + cp_Coeff / 1000.0;
                            if (refCapa != 0)
                            {
                                x = pd_C_Capa / refCapa * x;
                            }
                        }
                        else
                        {
                            double capaSquareTerm = (6.625 - 0.7750000000000004 * (condT - 50) / 10) * evapT * evapT;
                            capaLinearTerm = (1211.25 - 135.75 * (condT - 50) / 10) * evapT;
                            capaConstTerm = 31060 + cp_Coeff - 4230 * (condT - 50) / 10;
                            x = (capaSquareTerm + capaLinearTerm + capaConstTerm) / 1000.0;
                            double refCapa = 38.025 + cp_Coeff / 1000.0;
                            if (refCapa != 0)
                            {
                                x = pd_C_Capa / refCapa * x;
                            }
                        }
                        double ratioCapa = x * a;
                        double capaDiff = capa - ratioCapa;

                        if (Math.Abs(capaDiff) < 0.0001)
                        {
                            converged = true;
                            break;
                        }

                        // A positive difference means capa is above a·x, so capa moves halfway
                        // toward capaLow; otherwise it moves halfway toward capaHigh.
                        if (capaDiff > 0)
                        {
                            capaHigh = capa;
                            capa = (capa + capaLow) / 2;
                            continue;
                        }
                        else
                        {
                            capaLow = capa;
                            capa = (capa + capaHigh) / 2;
                            continue;
                        }
                    }
                    // Reaching here without converged means all 250 capacity passes failed.
                    if (!converged)
                    {
                        return retAdjustTempC;
                    }
                    // The flag is cleared so the power check below starts unconverged and does not
                    // inherit the capacity result.
                    converged = false;

                    double powerLinearTerm = 0;
                    double powerConstTerm = 0;
                    double polyPower = 0;

                    // These power branches also meet at condT 50: −2.875 − 0.275 = −3.15, 40.75 +
                    // 37.75 = 78.5 and 9175 + 1825 = 11000.
                    if (condT <= 50)
                    {
                        double powerSquareTerm = (-2.875 - 0.2749999999999999 * (condT - 40) / 10) * evapT * evapT;
                        // The double minus adds: the linear coefficient is 40.75 + 37.75·(condT −
                        // 40)/10.
                        powerLinearTerm = (40.75 - -37.75 * (condT - 40) / 10) * evapT;
                        powerConstTerm = 9175 + ce_Coeff - -1825 * (condT - 40) / 10;
                        polyPower = (powerSquareTerm + powerLinearTerm + powerConstTerm) / 1000.0;
                        double refPower = 12.334 + ce_Coeff / 1000.0;
                        if (refPower != 0)
                        {
                            polyPower = pd_CPI0 / refPower * polyPower;
                        }
                    }
                    else
                    {
                        double powerSquareTerm = (-3.15 - 0.375 * (condT - 50) / 10) * evapT * evapT;
                        powerLinearTerm = (78.5 - -38.75 * (condT - 50) / 10) * evapT;
                        powerConstTerm = 11000 + ce_Coeff - -2070 * (condT - 50) / 10;
                        polyPower = (powerSquareTerm + powerLinearTerm + powerConstTerm) / 1000.0;
                        double refPower = 12.334 + ce_Coeff / 1000.0;
                        if (refPower != 0)
                        {
                            polyPower = pd_CPI0 / refPower * polyPower;
                        }
                    }
                    // condT and evapT used here come from the last capacity pass, the one that
                    // converged.
                    double ratioPower = a * polyPower;
                    double powerDiff = compPower - ratioPower;
                    double absPowerDiff = Math.Abs(powerDiff);
                    if (absPowerDiff < 0.0001)
                    {
                        converged = true;
                        break;
                    }
                    // A positive difference means the guess is above a·polyPower, so compPower
                    // moves halfway toward powerLow; otherwise it moves halfway toward powerHigh.
                    if (powerDiff > 0)
                    {
                        powerHigh = ratioPower;
                        compPower = (compPower + powerLow) / 2;
                        continue;
                    }
                    else
                    {
                        powerLow = ratioPower;
                        compPower = (compPower + powerHigh) / 2;
                        continue;
                    }
                }
                // Fifty power passes without a match end the whole calculation with the param3
                // factor.
                if (!converged)
                {
                    return retAdjustTempC;
                }
                converged = false;

                // The outer target is an evaporating temperature of 7.2. A positive LvT raises the
                // lower bound of a, and a negative LvT lowers the upper bound.
                double LvT = evapT - 7.2;
                double LvT_abs = Math.Abs(LvT);
                // While a is still at its maximum, any evapT at or above 7.2 minus the tolerance
                // is accepted at once, because a cannot go higher.
                if (a == hm_PrsMax)
                {
                    if (LvT > 0.0010)
                    {
                        converged = true;
                        break;
                    }
                    if (LvT_abs <= 0.0010)
                    {
                        converged = true;
                        break;
                    }
                    if (LvT > 0)
                    {
                        ratioLow = a;
                    }
                    else
                    {
                        ratioHigh = a;
                    }
                    a = (ratioLow + ratioHigh) / 2;
                    // A ratio this small ends the search with the param3 factor.
                    if (a < 0.00011)
                    {
                        return retAdjustTempC;
                    }
                    continue;
                }

                if (LvT_abs <= 0.0010)
                {
                    converged = true;
                    break;
                }
                if (LvT > 0)
                {
                    ratioLow = a;
                }
                else
                {
                    ratioHigh = a;
                }
                a = (ratioLow + ratioHigh) / 2;
                if (a < 0.00011)
                {
                    return retAdjustTempC;
                }
            }
            // The flag is false here only when all 200 outer passes ran without a break.
            if (!converged)
            {
                return retAdjustTempC;
            }

            // The converged condensing temperature picks the factor. At or below param1 the param2
            // value is returned, for example condT 45 with param1 50.
            if (condT <= hm_param1)
            {
                return retAdjustTempH;
            }

            return retAdjustTempC;
        }
    }
}
