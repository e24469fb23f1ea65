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
    /// resulting condensing temperature num.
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
            get
            {
                return gd_recPct.ToString() + " %";
            }
        }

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

        
        public double RJTC2_V_Cooler(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut, double pd_C_Capa , double pd_CAPC0, double pd_CPI0)
        {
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
                // No coefficient row means the initial factor of 1 is returned.
                return retAdjustTempC;
            }
            #endregion
            double num = 0;
            double evapT = 0;

            double refVolume = 7.5;
            double wVolume = pd_C_Capa;
            // Loads above 1.5 × rated capacity or below zero are not solved. The returned factor
            // is then the loaded param3.
            double num4 = 1.5 * wVolume;
            if (pw_CInnerOpe > num4)
            {
                return retAdjustTempC;
            }
            if (pw_CInnerOpe < 0)
            {
                return retAdjustTempC;
            }
            double a = hm_PrsMax;
            double num5 = 0.01;
            double num6 = hm_PrsMax;
            bool converged = false;
            // Outer bisection on a, within [0.01, hm_PrsMax] and starting at hm_PrsMax, so that
            // evapT settles at 7.2 within 0.001. It gives up after 200 passes.
            for (int i = 0; i < 200; i++)
            {
                double num7 = pw_CInnerOpe / 3;
                double num8 = 0.001;
                double num9 = 60;
                int num10;

                // Middle bisection on compressor power num7, starting at a third of the operating
                // load with bounds 0.001..60. It stops when num7 matches a * num36 within 0.0001,
                // with at most 50 passes.
                for (num10 = 0; num10 < 50; num10++)
                {
                    double num11 = pw_CInnerOpe;
                    double num12 = 0.001;
                    double num13 = wVolume * 3;
                    // Inner bisection on capacity num11, within 0.001..3 × rated capacity. It
                    // stops when num11 matches a * x within 0.0001; after 250 passes without a
                    // match the method returns the default factor.
                    for (int num15 = 0; num15 < 250; num15++)
                    {
                        double num16 = pd_TIn;
                        if (pw_CInnerOpe != 0)
                        {
                            // Evaporating temperature drops 11.8 K at full operating load, e.g.
                            // TIn 27 with num11 = pw_CInnerOpe gives 15.2.
                            num16 = pd_TIn - 11.8 * num11 / pw_CInnerOpe;
                        }
                        double num17 = pd_TOut;
                        if (pd_CAPC0 != 0)
                        {
                            // Condensing temperature rises with rejected heat (capacity + power)
                            // relative to pd_CAPC0. The zero check avoids division by zero.
                            num17 = pd_TOut + 19 * (num11 + num7) / pd_CAPC0;
                        }
                        double num18 = 0; // 최소 토출 온도
                        double num19 = 0;
                        double num20 = 0;
                        if (pd_TOut > 10)
                        {
                            // Example: TOut 35 gives 0.0098·1225 - 0.0507·35 + 40.9 ≈ 51.13.
                            num19 = 0.0098 * pd_TOut * pd_TOut - 0.0507 * pd_TOut + 40.9;
                        }
                        else
                        {
                            num19 = 41.373;
                        }
                        // Example: a = 1 gives 27 + 0.75·0.6253 ≈ 27.47. The larger of num19 and
                        // num20 is the floor for the condensing temperature.
                        num20 = 27 + (refVolume / 10) * (0.5577 * a * a + 0.0702 * a - 0.0026);
                        if (num19 > num20)
                        {
                            num18 = num19;
                        }
                        else
                        {
                            num18 = num20;
                        }
                        if (num17 < num18)
                        {
                            num17 = num18;
                        }

                        num = num17;
                        evapT = num16;
                        double num21 = 0;
                        double num22 = 0;
                        double x;
                        // The capacity polynomial changes coefficients at a condensing temperature
                        // of 50. Within each band they are interpolated per 10 K.
                        if (num <= 50)
                        {
                            double num24 = (11.45 - 4.824999999999999 * (num - 40) / 10) * evapT * evapT;
                            num21 = (1363.5 - 152.25 * (num - 40) / 10) * evapT;
                            num22 = 34440 + cp_Coeff - 3380 * (num - 40) / 10;
                            x = (num24 + num21 + num22) / 1000.0;
                            // Normalises the polynomial so its reference value maps onto the rated
                            // pd_C_Capa. The check guards against a zero divisor when cp_Coeff is
                            // -38025.
                            double num25 = 38.025 + cp_Coeff / 1000.0;
                            if (num25 != 0)
                            {
                                x = pd_C_Capa / num25 * x;
                            }
                        }
                        else
                        {
                            double num27 = (6.625 - 0.7750000000000004 * (num - 50) / 10) * evapT * evapT;
                            num21 = (1211.25 - 135.75 * (num - 50) / 10) * evapT;
                            num22 = 31060 + cp_Coeff - 4230 * (num - 50) / 10;
                            x = (num27 + num21 + num22) / 1000.0;
                            double num31 = 38.025 + cp_Coeff / 1000.0;
                            if (num31 != 0)
                            {
                                x = pd_C_Capa / num31 * x;
                            }
                        }
                        double num28 = x * a;
                        double num33 = num11 - num28;

                        if (Math.Abs(num33) < 0.0001)
                        {
                            converged = true;
                            break;
                        }

                        // Assumed capacity is above the model's, so it becomes the new upper
                        // bound.
                        if (num33 > 0)
                        {
                            num13 = num11;
                            num11 = (num11 + num12) / 2;
                            continue;
                        }
                        else
                        {
                            num12 = num11;
                            num11 = (num11 + num13) / 2;
                            continue;
                        }
                    }
                    if (!converged)
                    {
                        return retAdjustTempC;
                    }
                    // Reset so the middle loop's test cannot be satisfied by the inner loop's
                    // success.
                    converged = false;

                    double num34 = 0;
                    double num35 = 0;
                    double num36 = 0;

                    // The power polynomial also switches bands at 50 and is scaled to pd_CPI0 in
                    // the same way.
                    if (num <= 50)
                    {
                        double num37 = (-2.875 - 0.2749999999999999 * (num - 40) / 10) * evapT * evapT;
                        num34 = (40.75 - -37.75 * (num - 40) / 10) * evapT;
                        num35 = 9175 + ce_Coeff - -1825 * (num - 40) / 10;
                        num36 = (num37 + num34 + num35) / 1000.0;
                        double num38 = 12.334 + ce_Coeff / 1000.0;
                        if (num38 != 0)
                        {
                            num36 = pd_CPI0 / num38 * num36;
                        }
                    }
                    else
                    {
                        double num40 = (-3.15 - 0.375 * (num - 50) / 10) * evapT * evapT;
                        num34 = (78.5 - -38.75 * (num - 50) / 10) * evapT;
                        num35 = 11000 + ce_Coeff - -2070 * (num - 50) / 10;
                        num36 = (num40 + num34 + num35) / 1000.0;
                        double num41 = 12.334 + ce_Coeff / 1000.0;
                        if (num41 != 0)
                        {
                            num36 = pd_CPI0 / num41 * num36;
                        }
                    }
                    double num42 = a * num36;
                    double num43 = num7 - num42;
                    double num44 = Math.Abs(num43);
                    if (num44 < 0.0001)
                    {
                        converged = true;
                        break;
                    }
                    if (num43 > 0)
                    {
                        num9 = num42;
                        num7 = (num7 + num8) / 2;
                        continue;
                    }
                    else
                    {
                        num8 = num42;
                        num7 = (num7 + num9) / 2;
                        continue;
                    }
                }
                if (!converged)
                {
                    return retAdjustTempC;
                }
                // Reset for the same reason before the outer test.
                converged = false;

                double LvT = evapT - 7.2;
                double LvT_abs = Math.Abs(LvT);
                // At the first pass (a still at its maximum), any evapT above 7.2 - 0.001 is
                // accepted at once. So a is only lowered when full a leaves evapT below target.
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
                        num5 = a;
                    }
                    else
                    {
                        num6 = a;
                    }
                    a = (num5 + num6) / 2;
                    // A vanishing ratio means no balance exists, so the default factor is
                    // returned.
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
                    num5 = a;
                }
                else
                {
                    num6 = a;
                }
                a = (num5 + num6) / 2;
                if (a < 0.00011)
                {
                    return retAdjustTempC;
                }
            }
            if (!converged)
            {
                return retAdjustTempC;
            }

            // A condensing temperature at or below param1 selects the param2 factor, otherwise
            // param3.
            if (num <= hm_param1)
            {
                return retAdjustTempH;
            }

            return retAdjustTempC;
        }
    }
}
