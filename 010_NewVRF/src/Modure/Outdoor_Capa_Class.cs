/*
 * Computes a cooling correction coefficient for an outdoor unit model. RJTC2_V_Cooler reads that
 * model's coefficient row from the database. It then runs three nested bisection searches: an
 * inner one balancing PI against F·PR, a middle one balancing QI against PR·PP, and an outer one
 * adjusting the ratio PR until TF reaches 7.2. When all three settle, the final TT decides whether
 * the row's param2 or param3 value is returned, while every early exit returns param3 or the 1.0
 * default. The class also keeps a percentage shown as text by ConnectRestrict and pipe length
 * coefficients that can only be written.
 */
using System;
using System.Data;

namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {
        private int gi_OutDR_Type = 0;
        private double gd_Dbt_Outdr_C = 0;
        private double gd_Wbt_Outdr_H = 0;
        private double gd_Dbt_Outdr_H = 0;
        private double gd_Pw_Consumption = 0;
        private double gd_Pw_Consumption_H = 0;

        private double gd_real_cnctPct = 0;
        private int gi_HrFlag = 0;
        /// <summary>
        /// Percentage reported by ConnectRestrict; the getter appends " %" to the number's default
        /// text, so 50 reads "50 %".
        /// </summary>
        private double gd_recPct = 0;

        private const double gd_AirDensity = 1.2;
        private const double gd_AirSpHeat = 1.006;

        private DataTable gdt_Cmpare;
        private DataTable gdt_Called;

        private int g_Cntr = 0;

        /// <summary>
        /// Cooling and heating pipe length coefficients, filled only through the write-only
        /// PipeLength_Coeff_C and PipeLength_Coeff_H setters.
        /// </summary>
        private double gC_PPCoeff = 0;
        private double gH_PPCoeff = 0;


        public string ConnectRestrict
        {
            get {
                return gd_recPct.ToString() + " %";
            }
        }


        public double PipeLength_Coeff_C
        {
            set { gC_PPCoeff = value; }
        }

        public double PipeLength_Coeff_H
        {
            set { gH_PPCoeff = value; }
        }


        /* 실외기 상능력 보정계수 계산 */
        /* pi_OutDR_Model : Outdoor Model 코드, pw_CInnerOpe : 각 냉방 운전 용량의 합, pd_TIn : 설치지 흡입온도 , pd_TOut : 설치지 토출온도 
         * pd_C_Capa : Outdoor 냉방용량, pd_CAPC0 : 실내기 정격냉방능력 합계 , pd_CPI0 : Outodoor 정격 input power*/
        public double RJTC2_V_Cooler(int pi_OutDR_Model, double pw_CInnerOpe, 
            double pd_TIn, double pd_TOut, double pd_C_Capa, double pd_CAPC0, double pd_CPI0)
        {
            // Defaults used when no coefficient row is found: AA is returned from every failure
            // path and B only when the final TT check passes, so without a row the result is 1.0.
            double AA = 1.0;
            double B = 1.1;
            double A = 0.0;
            double BZ = 0.0;
            double EZ = 0.0;
            double P00 = 0.0;
            double TT = 0.0;
            double TF = 0.0;

            UnitConversion UC = new UnitConversion();

            //Call the round function
            UC.roundDegC(pd_TIn);
            UC.roundDegC(pd_TOut);

            /* Step 21 : f_Get_M_Outdr_CalcCoeff */
            DataTable ldt_Called = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "T", pd_TIn);
            // Only the first matching row is read; with no row the method returns the 1.0 default
            // before any search starts.
            if (ldt_Called.Rows.Count > 0)
            {
                P00 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["PRSMAX0"].ToString());
                AA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param3"].ToString());
                B = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param2"].ToString());
                A = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param1"].ToString()); //냉방시 최대부하 유지온도           
                BZ = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["bz_Coeff"].ToString()); // 냉난방 공용일때 필요 Parameter
                EZ = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["ez_Coeff"].ToString()); // 냉난방 공용일때 필요 Parameter
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Called.Rows[0]["TI_Class"].ToString());
            }
            else
            {
                return AA;
            }

            // Coil size term used in TP, the pressure-dependent floor on the outlet temperature.
            double l_Coil_Area = 7.5;   //Coil Size
            double L_FC = pd_C_Capa;
            // Load cap of 1.5 times the outdoor capacity; for pd_C_Capa = 10, a load above 15
            // skips the search and returns AA, as does a negative load.
            double LRAT1 = 1.5 * L_FC;

            if (pw_CInnerOpe > LRAT1)
            {
                return AA;
            }

            if (pw_CInnerOpe < 0)
            {
                return AA;
            }

            /* Start of Main Loop */
            double PR = P00;
            // Outer bisection bounds for PR: it starts at the table value P00 and can only move
            // down toward 0.01. fl_norun records that the loop just left broke on convergence; it
            // is reset after each check so the next loop starts false.
            double PMIN = 0.01;
            double PMAX = P00;
            bool fl_norun = false;

            // Outer search, up to 200 passes; running out without a break leaves fl_norun false
            // and the method returns AA.
            for (int kkkk = 0; kkkk < 200; kkkk++)
            {
                // QI restarts at a third of the load on each outer pass, and PI restarts at the
                // full load on each middle pass, so no search reuses an earlier guess.
                double QI = pw_CInnerOpe / 3.0;

                // QI Convergence Loop
                double QMIN = 0.001;
                double QMAX = 60.0;
                // Middle search, up to 50 passes, narrows QI until it matches PW = PR·PP within
                // 0.0001.
                for (int j = 0; j < 50; j++)
                {
                    //Calc. PI
                    double PI = pw_CInnerOpe;

                    // PI Convergence Loop
                    double PXMIN = 0.001;
                    double PXMAX = L_FC * 3.0;
                    // Inner search, up to 250 passes, narrows PI between 0.001 and 3·L_FC until it
                    // matches W = F·PR within 0.0001.
                    for (int i = 0; i < 250; i++)
                    {
                        double TI = pd_TIn;
                        // TI drops with PI relative to the load, e.g. pd_TIn = 27 and PI equal to
                        // the load gives 27 − 11.8 = 15.2; a zero load or zero pd_CAPC0 keeps the
                        // raw temperature and avoids division by zero.
                        if (pw_CInnerOpe != 0)
                        {
                            TI = pd_TIn - 11.8 * PI / pw_CInnerOpe;
                        }
                        double TOO = pd_TOut;
                        if (pd_CAPC0 != 0)
                        {
                            TOO = pd_TOut + 19.0 * (PI + QI) / pd_CAPC0;
                        }

                        double TOMIN = 0.0;
                        double TC = 0.0;
                        double TP = 0.0;

                        // TOO is floored at the larger of TC and TP. With pd_TOut = 35, TC =
                        // 12.005 − 1.7745 + 40.9 ≈ 51.13; with PR = 1, TP = 27 + 0.75·0.6253 ≈
                        // 27.47, so TT is at least 51.13 and the branch above 50 is taken.
                        if (pd_TOut > 10.0)
                        {
                            TC = 0.0098 * pd_TOut * pd_TOut - (0.0507 * pd_TOut) + 40.9;
                        }
                        else
                        {
                            TC = 41.373;
                        }
                        TP = 27.0 + l_Coil_Area / 10.0 * (0.5577 * PR * PR + 0.0702 * PR - 0.0026);
                        if (TC > TP)
                        {
                            TOMIN = TC;
                        }
                        else
                        {
                            TOMIN = TP;
                        }

                        if (TOO < TOMIN)
                        {
                            TOO = TOMIN;
                        }

                        TT = TOO;
                        TF = TI;

                        double FC = 0.0;
                        double ZZ = 0.0;
                        double F = 0.0;

                        // Two bands of TT, up to 50 and above, each quadratic in TF; the sum is
                        // rescaled by pd_C_Capa over 38.025 + BZ/1000, and the rescale is skipped
                        // when that divisor is zero.
                        if (TT <= 50.0)
                        {
                            FC = (11.45 - 4.825 * (TT - 40.0) / 10.0) * TF * TF;
                            ZZ = (1363.5 - 152.25 * (TT - 40.0) / 10.0) * TF;
                            F = 34440.0 + BZ - (3380.0) * (TT - 40.0) / 10.0;

                            F = (FC + ZZ + F) / 1000.0;

                            if ((38.025 + BZ / 1000.0) != 0)
                            {
                                F = pd_C_Capa / (38.025 + BZ / 1000.0) * F;
                            }
                        }
                        else
                        {
                            FC = (6.625 - 0.775 * (TT - 50.0) / 10.0) * TF * TF;
                            ZZ = (1211.25 - 135.75 * (TT - 50.0) / 10.0) * TF;
                            F = 31060.0 + BZ - (4230.0) * (TT - 50.0) / 10.0;

                            F = (FC + ZZ + F) / 1000.0;

                            if ((38.025 + BZ / 1000.0) != 0)
                            {
                                F = pd_C_Capa / (38.025 + BZ / 1000.0) * F;
                            }
                        }
                        double W = F * PR;
                        double DELP = PI - W;

                        double ZXX = Math.Abs(DELP);
                        if (ZXX < 0.0001)
                        {
                            fl_norun = true;
                            break;
                        }
                        // A PI that is too large lowers the upper bound and moves halfway toward
                        // PXMIN; one too small raises the lower bound and moves halfway toward
                        // PXMAX.
                        if (DELP > 0.0)
                        {
                            PXMAX = PI;
                            PI = (PI + PXMIN) / 2.0;
                        }
                        else
                        {
                            PXMIN = PI;
                            PI = (PI + PXMAX) / 2.0;
                        }
                    }
                    // No inner convergence within 250 passes returns AA at once.
                    if (!fl_norun)
                    {
                        return AA;
                    }
                    fl_norun = false;

                    double F1 = 0.0;
                    double Z1 = 0.0;
                    double PP = 0.0;
                    // Same TT bands as above, giving PP scaled by pd_CPI0 over 12.334 + EZ/1000;
                    // TT and TF are the values left by the last inner pass.
                    if (TT <= 50.0)
                    {
                        F1 = (-2.875 - 0.275 * (TT - 40.0) / 10.0) * TF * TF;

                        Z1 = (40.75 - (-37.75) * (TT - 40.0) / 10.0) * TF;
                        PP = 9175.0 + EZ - (-1825.0) * (TT - 40.0) / 10.0;

                        PP = (F1 + Z1 + PP) / 1000.0;
                        if ((12.334 + EZ / 1000.0) != 0)
                        {
                            PP = pd_CPI0 / (12.334 + EZ / 1000.0) * PP;
                        }
                    }
                    else
                    {
                        F1 = (-3.15 - 0.375 * (TT - 50.0) / 10.0) * TF * TF;

                        Z1 = (78.5 - (-38.75) * (TT - 50.0) / 10.0) * TF;
                        PP = 11000.0 + EZ - (-2070.0) * (TT - 50.0) / 10.0;

                        PP = (F1 + Z1 + PP) / 1000.0;

                        if ((12.334 + EZ / 1000.0) != 0)
                        {
                            PP = pd_CPI0 / (12.334 + EZ / 1000.0) * PP;
                        }
                    }

                    double PW = PR * PP;
                    double DELQ = QI - PW;
                    double ZXXQ = Math.Abs(DELQ);

                    if (ZXXQ < 0.0001)
                    {
                        fl_norun = true;
                        break;
                    }

                    // The new QMAX or QMIN is set to PW, the computed value, while QI moves
                    // halfway toward the opposite bound.
                    if (DELQ > 0.0)
                    {
                        QMAX = PW;
                        QI = (QI + QMIN) / 2.0;
                    }
                    else
                    {
                        QMIN = PW;
                        QI = (QI + QMAX) / 2.0;
                    }
                }
                if (!fl_norun)
                {
                    return AA;
                }
                fl_norun = false;

                // Outer target: TF must reach 7.2 within 0.001.
                double DELT = TF - 7.2;
                double ZXT = Math.Abs(DELT);

                // On the first outer pass PR is still P00; if TF is already above 7.2 there, the
                // search accepts that result and stops without lowering PR.
                if (PR == P00)
                {
                    if (DELT > 0.001)
                    {
                        fl_norun = true;
                        break;
                    }
                    if (ZXT <= 0.001)
                    {
                        fl_norun = true;
                        break;
                    }
                    if (DELT > 0.0)
                    {
                        PMIN = PR;
                    }
                    else
                    {
                        PMAX = PR;
                    }
                    PR = (PMIN + PMAX) / 2.0;
                    // PR halved below 0.00011 counts as failure and returns AA.
                    if (PR < 0.00011)
                    {
                        return AA;
                    }
                }
                else
                {
                    if (ZXT <= 0.001)
                    {
                        fl_norun = true;
                        break;
                    }

                    if (DELT > 0.0)
                    {
                        PMIN = PR;
                    }
                    else
                    {
                        PMAX = PR;
                    }

                    PR = (PMIN + PMAX) / 2.0;
                    if (PR < 0.00011)
                    {
                        return AA;
                    }
                }
            }

            // Reached with fl_norun false only when all 200 outer passes ran without converging.
            if (!fl_norun)
            {
                return AA;
            }

            // Final choice: B (param2) when TT is at or below A (param1), otherwise AA (param3).
            if (TT <= A)
            {
                return B;
            }
            else
            {
                return AA;
            }
        }

    }
}
