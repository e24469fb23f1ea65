/*
 * Heating-capacity, outdoor-air-unit and psychrometric calculations for outdoor units.
 * RJCapa_Heater reads one row of "H" coefficients and runs three nested bisections: an outer one
 * on the compressor rate wd_X against a condensing-temperature limit, a middle one on an
 * indoor-side power target, and an inner one on the capacity itself. It writes the last computed
 * power into gd_Pw_Consumption_H and returns capacity plus power, or a negative code. The
 * outdoor-air-unit methods turn the indoor unit's standard airflow into m³/h, multiply it by air
 * density and an enthalpy or temperature difference, and apply a per-model coefficient; their
 * results are clamped at zero. The humidity helpers convert between dry bulb, wet bulb and
 * relative humidity with a Tetens-style saturation pressure at 1013.25 hPa. The table getters pass
 * through to the database layer, and the outdoor one also applies a defrost coefficient for
 * heating.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.Data;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    public partial class Outdoor_Capa_Class
    {
        #region Methods

        /// <summary>
        /// 暖房能力(理論値)を求めるロジック(暖房能力の理論値は冷房能力の理論値と異なる)
        /// </summary>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pw_CInnerOpe"></param>
        /// <param name="pd_TIn"></param>
        /// <param name="pd_TOut"></param>
        /// <param name="pd_H_Capa"></param>
        /// <param name="pd_CAPE0"></param>
        /// <param name="pd_CPI0"></param>
        /// <returns></returns>
        public double RJCapa_Heater(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut, double pd_H_Capa, double pd_CAPE0, double pd_CPI0)
        {
            // wd_TC1, wd_FQ, wd_Capa and wd_Pw are declared at method scope so that the outer-loop
            // checks and the final return read the values left by the last inner and middle
            // iterations.
            double wd_Capa = 0;
            double wd_TC1 = 0;
            double wd_Pw = 0;
            double wd_FQ = 0;
            UnitConversion UC = new UnitConversion();

            // The rounded temperatures feed only the frequency and TC1 formulas; the high-pressure
            // curve below uses the unrounded pd_TOut.
            double pd_TOut_rnd = UC.roundDegC(pd_TOut);
            double pd_TIn_rnd = UC.roundDegC(pd_TIn);

            // M_OutdrCalcCoeffから補正値を取得
            int wi_RgnHeating = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutDR_Model(pi_OutDR_Model, Utils._Series);
            int wi_VRVTypev3 = DA.Get_V3TypeFlag_Model(pi_OutDR_Model, Utils._Series);
            // Only Rows[0] of the returned table is read from here on, for every coefficient
            // column.
            DataTable dt_coeff = STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "H");
            if (dt_coeff.Rows.Count == 0)
            {
                // A return of 0 means no "H" coefficient row exists for this model.
                return 0; //データ無し
            }

            // 室内機定格能力 x 1.5 以下をチェック
            if (pw_CInnerOpe > (pd_H_Capa * 1.5) + 0.00001)
            {
                return -999;
            }

            // 運転室内機台数
            if (pw_CInnerOpe < 0)
            {
                return -998;
            }

            string wColName = "";
            double wdBZ = 0;
            wColName = "bz_Coeff";
            // A bz_Coeff above 999900 is a marker meaning "look up by connection percentage" using
            // gd_real_cnctPct. A lookup result below -900 is treated as not found and becomes 0,
            // so the equations below add nothing for bz.
            wdBZ = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0][wColName].ToString());
            if (wdBZ > 999900)
            {
                wdBZ = STC_GLB.mgo_Dba.Get_M_RPSMAX_bzez_Coeff(wColName, pi_OutDR_Model, "H", this.gd_real_cnctPct);
                if (wdBZ < -900)
                {
                    wdBZ = 0;
                }
            }

            // ez_Coeff follows the same marker and fallback rule as bz_Coeff; it feeds the power
            // equations the way wdBZ feeds the capacity equations.
            wColName = "ez_Coeff";
            double wdEZ = 0;
            wdEZ = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0][wColName].ToString());
            if (wdEZ > 999900)
            {
                wdEZ = STC_GLB.mgo_Dba.Get_M_RPSMAX_bzez_Coeff(wColName, pi_OutDR_Model, "H", this.gd_real_cnctPct);
                if (wdEZ < -900)
                {
                    wdEZ = 0;
                }
            }

            bool resDefaultValueFlg = false;

            // 高圧カット暖房PRSMAXの取得M_RPSMAXより取得
            double wd_PrsMax = 0;
            // param4 selects one of six closed-form high-pressure curves in pd_TOut; any other
            // value, including a column that converts to 0, falls back to the PRSMAX0 column. For
            // example, case 1 at pd_TOut = 7 gives 0.0049 - 0.0406 + 1.5734 = 1.5377.
            int wi_cutPressCurve = STC_GLB.Cnvrt_int(0, dt_coeff.Rows[0]["param4"].ToString());
            switch (wi_cutPressCurve)
            {
                case 1:
                    if (pd_TOut > -16.1)
                    {
                        wd_PrsMax = 0.0001 * pd_TOut * pd_TOut - 0.0058 * pd_TOut + 1.5734;
                    }
                    else
                    {
                        wd_PrsMax = 1.6918;
                    }
                    break;

                case 2:
                    if (pd_TOut > -16.1)
                    {
                        wd_PrsMax = 0.0001 * pd_TOut * pd_TOut - 0.0054 * pd_TOut + 1.4505;
                    }
                    else
                    {
                        wd_PrsMax = 1.5625;
                    }
                    break;

                // Curve 3 is linear above -8.1 and flat below it. For example, pd_TOut = 2 gives
                // -0.004 + 1.3924 = 1.3884, and pd_TOut = -10 gives 1.4084.
                case 3:
                    if (pd_TOut > -8.1)
                    {
                        wd_PrsMax = -0.002 * pd_TOut + 1.3924;
                    }
                    else
                    {
                        wd_PrsMax = 1.4084;
                    }
                    break;

                // Curves 4 and 5 are three-piece: a flat value above 6, a cubic between -15.9 and
                // 6, and a flat value at or below -15.9.
                case 4:
                    if (pd_TOut > 6)
                    {
                        wd_PrsMax = 1.55;
                    }
                    else if (pd_TOut > -15.9)
                    {
                        wd_PrsMax = -0.0000064878 * pd_TOut * pd_TOut * pd_TOut - 0.0000567157 * pd_TOut * pd_TOut - 0.0062046366 * pd_TOut + 1.5906709501;
                    }
                    else
                    {
                        wd_PrsMax = 1.702;
                    }
                    break;

                case 5:
                    if (pd_TOut > 6)
                    {
                        wd_PrsMax = 1.43;
                    }
                    else if (pd_TOut > -15.9)
                    {
                        wd_PrsMax = 0.0000048468 * pd_TOut * pd_TOut * pd_TOut + 0.0002117352 * pd_TOut * pd_TOut - 0.0051943983 * pd_TOut + 1.4524955681;
                    }
                    else
                    {
                        wd_PrsMax = 1.57;
                    }
                    break;

                case 6:
                    if (pd_TOut > -8.1)
                    {
                        wd_PrsMax = -0.001 * pd_TOut + 1.404;
                    }
                    else
                    {
                        wd_PrsMax = 1.412;
                    }
                    break;

                default:
                    resDefaultValueFlg = true;
                    break;
            }

            if (resDefaultValueFlg)
            {
                // PRSMAX0 above 9900 is the same kind of marker as for bz and ez. The
                // percentage-based lookup replaces it, and a lookup result below -900 falls back
                // to a maximum of 1.
                wd_PrsMax = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["PRSMAX0"].ToString());
                if (wd_PrsMax > 9900)
                {
                    wd_PrsMax = STC_GLB.mgo_Dba.Get_M_RPSMAX_Pct(pi_OutDR_Model, "H", this.gd_real_cnctPct);
                    if (wd_PrsMax < -900)
                    {
                        wd_PrsMax = 1;
                    }
                }
            }

            // The outer bisection brackets the compressor rate between wd_D (0.01) and wd_U
            // (wd_PrsMax). wd_X starts at the upper bound, so the first pass tests the maximum
            // rate; at most 200 outer passes are made.
            double wd_D = 0.01;
            double wd_U = wd_PrsMax;
            double wd_X = wd_PrsMax; // 圧縮機回転数率
            bool wb_flg = false;
            for (int i2 = 0; i2 < 200; i2++)
            {
                //室内機の運転率
                double ind_st = pw_CInnerOpe / 3;
                double ind_ed = 0.001;
                double ind_end = 50;
                if (wi_RgnHeating == 1 || wi_VRVTypev3 == 1 || wi_VRVTypev3 == 2)
                {
                    ind_end = 60;
                }

                // The middle loop runs up to 50 passes; each pass first converges the capacity for
                // the current ind_st, then computes power from that state.
                for (int i3 = 0; i3 < 50; i3++)
                {
                    // The inner bisection starts at pw_CInnerOpe and searches between 0.001 and
                    // pd_H_Capa × GRL_Coeff for the input at which input equals wd_Qo × wd_X.
                    double ind_opeRateInput = pw_CInnerOpe; //室内機定格能力
                    double ind_opeRateInput_ed = 0.001;
                    double ind_opeRateInput_end = pd_H_Capa * STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["GRL_Coeff"].ToString());

                    double w_pw = 0;
                    for (int i4 = 0; i4 < 200; i4++)
                    {
                        //圧縮機実施周波数(取りうる最小周波数(BZ)を考慮)
                        double fq = pd_TOut_rnd - STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["param1"].ToString()) * ind_opeRateInput / pd_CAPE0;//圧縮機実運転周波数(Hz)
                        wd_TC1 = pd_TIn_rnd + STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["TC1_Coeff"].ToString()) * (ind_opeRateInput + ind_st) / pw_CInnerOpe;
                        wd_FQ = fq;

                        double wd_Qo1 = 0;//当該室外機の暖房能力:室内機(高圧)なし
                        double wd_Qo2 = 0;//当該室外機の暖房能力:室内機(低圧)なし
                        double wd_Qo3 = 0;//当該室外機の暖房能力:室内機(圧力)なし
                        double wd_Qo = 0;//当該室外機の暖房能力
                        // Refrige_Capa_Eqatn picks a quadratic in frequency whose three
                        // coefficients are interpolated linearly in TC1 (40 or 40.5 to 50, and 50
                        // to 60). The sum is divided by 1000 and scaled by pd_CAPE0 over a
                        // reference value. For example, at TC1 40.5 and FQ 10: 510 + 4905 + 14920
                        // = 20335, giving 20.335, which stays 20.335 when pd_CAPE0 is 13.965.
                        if (dt_coeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "1") // デフォルト (機種別に式の種類を変更できるようにする)
                        {
                            if (wd_TC1 <= 50)
                            {
                                wd_Qo1 = (5.1 - -0.4800000000000004 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (490.5 - 26 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                wd_Qo3 = 14920 - 1425 * (wd_TC1 - 40.5) / (50 - 40.5);
                            }
                            else
                            {
                                wd_Qo1 = (5.58 - -0.6139999999999999 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (464.5 - 36.69 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                wd_Qo3 = 13495 - 1352 * (wd_TC1 - 50) / (60 - 50);
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            wd_Qo = pd_CAPE0 / 13.965 * wd_Qo;
                        }
                        else if (dt_coeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "2")// 3馬力 (暖房側式番号:TH)
                        {
                            if (wd_TC1 <= 50)
                            {
                                wd_Qo1 = (6.25 - 1.4000000000000004 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (1067.5 - 107 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                                // In equations 2 and 3, wdBZ shifts the constant term and also the
                                // divisor bx_Coeff + wdBZ/1000. A zero divisor leaves wd_Qo
                                // unscaled instead of dividing.
                                wd_Qo3 = 27610 + wdBZ - 2970 * (wd_TC1 - 40) / (50 - 40);
                            }
                            else
                            {
                                wd_Qo1 = (4.85 - -0.4500000000000002 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (960.5 - 111.5 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                wd_Qo3 = 24640 + wdBZ - 3410 * (wd_TC1 - 50) / (60 - 50);
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            double w_ax_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["bx_Coeff"].ToString());
                            w_ax_Coeff = w_ax_Coeff + wdBZ / 1000;
                            if (w_ax_Coeff != 0)
                            {
                                wd_Qo = pd_CAPE0 / w_ax_Coeff * wd_Qo;
                            }
                        }
                        else if (dt_coeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "3") // 4馬力 (暖房側式番号:CH)
                        {
                            if (wd_TC1 <= 50)
                            {
                                wd_Qo1 = (11.45 - 4.824999999999999 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (1363.5 - 152.25 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                                wd_Qo3 = 34440 + wdBZ - 3380 * (wd_TC1 - 40) / (50 - 40);
                            }
                            else
                            {
                                wd_Qo1 = (6.625 - 0.7750000000000004 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (1211.25 - 135.75 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                wd_Qo3 = 31060 + wdBZ - 4230 * (wd_TC1 - 50) / (60 - 50);
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            double w_ax_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["bx_Coeff"].ToString());
                            w_ax_Coeff = w_ax_Coeff + wdBZ / 1000;
                            if (w_ax_Coeff != 0)
                            {
                                wd_Qo = pd_CAPE0 / w_ax_Coeff * wd_Qo;
                            }
                        }
                        else if (dt_coeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "4") // 3馬力(RAS-3) (暖房側式番号:THR)
                        {
                            if (wd_TC1 <= 50)
                            {
                                wd_Qo1 = (6.8825 - 1.2134 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (493.59 - 55.02999999999997 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                wd_Qo3 = 13610 - 1628 * (wd_TC1 - 40.5) / (50 - 40.5);
                            }
                            else
                            {
                                wd_Qo1 = (5.6691 - 0.8116000000000003 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (438.56 - 59.55000000000001 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                wd_Qo3 = 11982 - 1774 * (wd_TC1 - 50) / (60 - 50);
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            wd_Qo = pd_CAPE0 / 12.426 * wd_Qo;
                        }
                        else if (dt_coeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "5") // 4馬力(RAS-4) (暖房側式番号:CHR)
                        {
                            // Equation 5 uses bx_Coeff directly as the constant offset, and its
                            // divisor is 17.244 + bx_Coeff/1000.
                            double w_ax_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["bx_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                wd_Qo1 = (9.625 - 0.5350000000000001 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (743.85 - 79.95000000000005 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                                wd_Qo3 = 19784 + w_ax_Coeff - 2837 * (wd_TC1 - 40) / (50 - 40);
                            }
                            else
                            {
                                wd_Qo1 = (9.09 - 0.5299999999999994 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                wd_Qo2 = (663.9 - 92.60000000000002 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                wd_Qo3 = 16947 + w_ax_Coeff - 3123 * (wd_TC1 - 50) / (60 - 50);
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            wd_Qo = pd_CAPE0 / (17.244 + w_ax_Coeff / 1000) * wd_Qo;
                        }
                        else
                        {
                            // Every Refrige_Capa_Eqatn value other than 1 to 5 lands here.
                            // Destination is read from the first preference row, and the value 1
                            // picks the first of the two coefficient sets.
                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 1) // EUR
                            {
                                if (wd_TC1 <= 50)
                                {
                                    wd_Qo1 = (6.2793928 - 0.9635932 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                    wd_Qo2 = (839.9390386 - 79.21044270000004 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                    wd_Qo3 = 24061.1120749 - 2506.385803199999 * (wd_TC1 - 40.5) / (50 - 40.5);
                                }
                                else
                                {
                                    wd_Qo1 = (5.3157996 - -0.24142669999999988 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                    wd_Qo2 = (760.7285959 - 72.6658071999999 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                    wd_Qo3 = 21554.7262717 - 2653.8598936000017 * (wd_TC1 - 50) / (60 - 50);
                                }
                            }
                            else
                            {
                                if (wd_TC1 <= 50)
                                {
                                    wd_Qo1 = (6.2793928 - 0.9635932 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                    wd_Qo2 = (839.9390386 - 79.21044270000004 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                    wd_Qo3 = 24061.1120749 - 2506.385803199999 * (wd_TC1 - 40.5) / (50 - 40.5);
                                }
                                else
                                {
                                    wd_Qo1 = (5.3157996 - -0.24142669999999988 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                    wd_Qo2 = (760.7285959 - 72.6658071999999 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                    wd_Qo3 = 21554.7262717 - 2653.8598936000017 * (wd_TC1 - 50) / (60 - 50);
                                }
                            }
                            wd_Qo = (wd_Qo1 + wd_Qo2 + wd_Qo3) / 1000;
                            wd_Qo = pd_CAPE0 / 22.321 * wd_Qo;
                        }
                        // The capacity at the current compressor rate is the per-unit capacity
                        // wd_Qo scaled linearly by wd_X.
                        wd_Capa = wd_Qo * wd_X;

                        // The residual is input minus capacity, and it converges when below
                        // 0.0001. When positive, the upper bound moves down to the input and the
                        // input halves toward the lower bound. For example, bounds 0.001 and 15,
                        // input 8 and capacity 6 give end = 8 and input = 4.0005.
                        double w_ip = ind_opeRateInput - wd_Capa;
                        if (Math.Abs(w_ip) < 0.0001)
                        {
                            wb_flg = true;
                            break;
                        }
                        else
                        {
                            if (w_ip > 0)
                            {
                                ind_opeRateInput_end = ind_opeRateInput;
                                ind_opeRateInput = (ind_opeRateInput + ind_opeRateInput_ed) / 2;
                            }
                            else
                            {
                                ind_opeRateInput_ed = ind_opeRateInput;
                                ind_opeRateInput = (ind_opeRateInput + ind_opeRateInput_end) / 2;
                            }
                        }
                    }

                    // -997 means the inner search used all 200 steps. Otherwise the flag is
                    // cleared so that it can signal convergence of the middle loop.
                    if (!wb_flg)
                    {
                        return -997;
                    }
                    else
                    {
                        wb_flg = false;
                    }

                    // Power_Consumpt_Eqatn mirrors the capacity selection and uses the wd_TC1 and
                    // wd_FQ left by the converged inner loop. For example, equation 1 at TC1 40.5
                    // and FQ 10 gives -0.61 + 258.26 + 3843.3 = 4100.95, which becomes 4.10095 and
                    // is then scaled by pd_CPI0 / 4.608.
                    double w_Pw_now = 0;
                    double w_Pw_before = 0;
                    double w_Pw_diff = 0;

                    if (dt_coeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "1") // デフォルト
                    {
                        if (wd_TC1 <= 50)
                        {
                            w_Pw_now = (-0.0061 - 0.33390000000000003 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                            w_Pw_before = (25.826 - -2.6739999999999995 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                            w_Pw_diff = 3843.3 - -736.6999999999998 * (wd_TC1 - 40.5) / (50 - 40.5);
                        }
                        else
                        {
                            w_Pw_now = (-0.34 - 0.6439999999999999 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                            w_Pw_before = (28.5 - -18.491999999999997 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                            w_Pw_diff = 4580 - -837.1999999999998 * (wd_TC1 - 50) / (60 - 50);
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        w_pw = pd_CPI0 / 4.608 * w_pw;
                    }
                    else if (dt_coeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "2") // 3馬力 (暖房側式番号:TH)
                    {
                        if (wd_TC1 <= 50)
                        {
                            w_Pw_now = (-2.325 - 0.22499999999999964 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                            w_Pw_before = (26.25 - -25.25 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                            // wdEZ is added to the constant term, and ex_Coeff + wdEZ/1000 is the
                            // divisor. A zero divisor skips the pd_CPI0 scaling.
                            w_Pw_diff = 7145 + wdEZ - -1385 * (wd_TC1 - 40) / (50 - 40);
                        }
                        else
                        {
                            w_Pw_now = (-2.55 - -0.2749999999999999 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                            w_Pw_before = (51.5 - -29.75 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                            w_Pw_diff = 8530 + wdEZ - -1520 * (wd_TC1 - 50) / (60 - 50);
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        double w_ex_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["ex_Coeff"].ToString());
                        w_ex_Coeff = w_ex_Coeff + wdEZ / 1000;
                        if (w_ex_Coeff != 0)
                            w_pw = pd_CPI0 / w_ex_Coeff * w_pw;
                    }
                    else if (dt_coeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "3") // 4馬力 (暖房側式番号:CH)
                    {
                        if (wd_TC1 <= 50)
                        {
                            w_Pw_now = (-2.875 - 0.2749999999999999 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                            w_Pw_before = (40.75 - -37.75 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                            w_Pw_diff = 9175 + wdEZ - -1825 * (wd_TC1 - 40) / (50 - 40);
                        }
                        else
                        {
                            w_Pw_now = (-3.15 - 0.375 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                            w_Pw_before = (78.5 - -38.75 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                            w_Pw_diff = 11000 + wdEZ - -2070 * (wd_TC1 - 50) / (60 - 50);
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        double w_ex_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["ex_Coeff"].ToString());
                        w_ex_Coeff = w_ex_Coeff + wdEZ / 1000;
                        if (w_ex_Coeff != 0)
                            w_pw = pd_CPI0 / w_ex_Coeff * w_pw;
                    }
                    else if (dt_coeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "4") // 3馬力(RAS-3)  (暖房側式番号:THR)
                    {
                        if (wd_TC1 <= 50)
                        {
                            w_Pw_now = (-0.7699 - -0.18190000000000006 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                            w_Pw_before = (15.266 - -14.290999999999999 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                            w_Pw_diff = 3628.4 - -673.0999999999999 * (wd_TC1 - 40.5) / (50 - 40.5);
                        }
                        else
                        {
                            w_Pw_now = (-0.588 - -0.13589999999999997 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                            w_Pw_before = (29.557 - -16.653000000000002 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                            w_Pw_diff = 4301.5 - -769.6999999999998 * (wd_TC1 - 50) / (60 - 50);
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        w_pw = pd_CPI0 / 4.330 * w_pw;
                    }
                    else if (dt_coeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "5") // 4馬力(RAS-4) (暖房側式番号:CHR)
                    {
                        // Equation 5 adds ex_Coeff itself to the constant term and divides by
                        // 5.737 + ex_Coeff/1000.
                        double w_ex_Coeff = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["ex_Coeff"].ToString());
                        if (wd_TC1 <= 50)
                        {
                            w_Pw_now = (-0.925 - -0.38 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ * wd_FQ;
                            w_Pw_before = (0.55 - -8.399999999999999 * (wd_TC1 - 40) / (50 - 40)) * wd_FQ;
                            w_Pw_diff = 4832 + w_ex_Coeff - -1135 * (wd_TC1 - 40) / (50 - 40);
                        }
                        else
                        {
                            w_Pw_now = (-0.545 - -0.37000000000000005 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                            w_Pw_before = (8.95 - -4.9 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                            w_Pw_diff = 5967 + w_ex_Coeff - -1378 * (wd_TC1 - 50) / (60 - 50);
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        w_pw = pd_CPI0 / (5.737 + w_ex_Coeff / 1000) * w_pw;
                    }
                    else
                    {
                        // Every Power_Consumpt_Eqatn value other than 1 to 5 lands here, with the
                        // same Destination test as the capacity fallback.
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 1) // EUR
                        {
                            if (wd_TC1 <= 50)
                            {
                                w_Pw_now = (-0.6431211 - -0.0997112 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                w_Pw_before = (16.3358672 - -11.228471500000001 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                w_Pw_diff = 6522.7581665 - -1134.9637403000006 * (wd_TC1 - 40.5) / (50 - 40.5);
                            }
                            else
                            {
                                w_Pw_now = (-0.5434099 - 0.26095500000000005 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                w_Pw_before = (27.5643387 - -12.462966799999997 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                w_Pw_diff = 7657.7219068 - -1594.376780399999 * (wd_TC1 - 50) / (60 - 50);
                            }
                        }
                        else
                        {
                            if (wd_TC1 <= 50)
                            {
                                w_Pw_now = (-0.6431211 - -0.0997112 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ * wd_FQ;
                                w_Pw_before = (16.3358672 - -11.228471500000001 * (wd_TC1 - 40.5) / (50 - 40.5)) * wd_FQ;
                                w_Pw_diff = 6522.7581665 - -1134.9637403000006 * (wd_TC1 - 40.5) / (50 - 40.5);
                            }
                            else
                            {
                                w_Pw_now = (-0.5434099 - 0.26095500000000005 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ * wd_FQ;
                                w_Pw_before = (27.5643387 - -12.462966799999997 * (wd_TC1 - 50) / (60 - 50)) * wd_FQ;
                                w_Pw_diff = 7657.7219068 - -1594.376780399999 * (wd_TC1 - 50) / (60 - 50);
                            }
                        }
                        w_pw = (w_Pw_now + w_Pw_before + w_Pw_diff) / 1000;
                        w_pw = pd_CPI0 / 7.685 * w_pw;
                    }
                    // Power scales with wd_X just as capacity does. The field gd_Pw_Consumption_H
                    // is overwritten every middle pass, so after any early return it holds the
                    // last power computed.
                    wd_Pw = wd_X * w_pw;

                    // 定義実排出モード時の消費電力
                    this.gd_Pw_Consumption_H = wd_Pw;

                    // The middle residual compares the target ind_st with the computed power. When
                    // the target is larger, ind_end becomes the computed power and ind_st halves
                    // toward ind_ed; otherwise ind_ed takes the power and ind_st moves toward
                    // ind_end.
                    double w_jd = ind_st - wd_Pw;
                    if (Math.Abs(w_jd) < 0.0001)
                    {
                        wb_flg = true;
                        break;
                    }
                    else
                    {
                        if (w_jd > 0)
                        {
                            ind_end = wd_Pw;
                            ind_st = (ind_st + ind_ed) / 2;
                        }
                        else
                        {
                            ind_ed = wd_Pw;
                            ind_st = (ind_st + ind_end) / 2;
                        }
                    }
                }

                // -996 means the middle search did not converge within 50 passes.
                if (!wb_flg)
                {
                    return -996;
                }
                else
                {
                    wb_flg = false;
                }

                // 圧比@条件外チェック
                double gc_Max_Temp = 50;
                if (wi_RgnHeating == 1 || wi_VRVTypev3 == 1 || wi_VRVTypev3 == 2)
                {
                    gc_Max_Temp = 48;
                }

                double w_hiritu_now = gc_Max_Temp - wd_TC1;
                double w_hiritu_soutai = Math.Abs(w_hiritu_now);
                // 式制度
                double w_convergence = STC_GLB.Cnvrt_Double(dt_coeff.Rows[0]["convergence"].ToString());
                // A convergence column that converts to 0 is replaced by the default tolerance
                // 0.00019.
                if (w_convergence == 0)
                    w_convergence = 0.00019;

                // For example, on the first pass wd_X = wd_PrsMax. A TC1 of 45 leaves a gap of 5,
                // so the search stops at the maximum rate. A TC1 of 52 sets wd_U = wd_PrsMax and
                // the next rate to (0.01 + wd_PrsMax) / 2.
                if (wd_X == wd_PrsMax && w_hiritu_now > 0.0001)
                {
                    wb_flg = true;
                }
                else if (Utils.RoundNumber(w_hiritu_soutai, 5) <= w_convergence)
                {
                    wb_flg = true;
                }
                else if (w_hiritu_now > 0)
                {
                    wd_D = wd_X;
                }
                else
                {
                    wd_U = wd_X;
                }
                if (wb_flg)
                {
                    break;
                }

                wd_X = (wd_D + wd_U) / 2;
                // -995 is returned once the midpoint falls below 0.011, that is, when the rate has
                // been driven to the 0.01 lower bound.
                if (wd_X < 0.011)
                {
                    return -995;
                }
            }
            // When all 200 outer passes end without a stop, capacity is set to -999. The return
            // then adds the last wd_Pw to that value.
            if (!wb_flg)
            {
                wd_Capa = -999;
            }

            // 除霜処理はなし
            return wd_Capa + wd_Pw;
        }

        /// <summary>
        /// 指定した室内機型番、OAU吹出空気条件、OAU取り込み外気条件で、冷房能力を計算する
        /// 空調資料 1.5-13(2-27)の（2-28)より求める
        ///   ※ OAU取り込み外気の状態で計算する
        /// </summary>
        /// <param name="ps_INDR_Model">室内機型番</param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <param name="pd_OutsideWBT"></param>
        /// <returns>冷房能力[Kcal/hr]</returns>
        public bool Calc_OutdoorAirUnitCapa_Cooling(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, double pd_OutsideWBT, out double wd_CoolingCapa, out double pd_InHmdty)
        {
            // UnitConversion Class生成
            UnitConversion UC = new UnitConversion();
            // result stays true and the capacity stays 0 when the indoor spec lookup returns no
            // rows.
            bool result = true;
            wd_CoolingCapa = 0;
            pd_InHmdty = 0;

            // 室内機スペック情報取得
            DataTable dtIndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtIndoorSpec.Rows.Count > 0)
            {
                // 標準風量(L)
                double ltrAirFlow_Std = STC_GLB.Cnvrt_Double(dtIndoorSpec.Rows[0]["FanAirFlow_L"].ToString());
                // 風量をCMH値に変換
                ltrAirFlow_Std = UC.CnvertStd2m3hAirflow(ltrAirFlow_Std);

                double tmpIn_now = 0;               // TH_CELS1-取り込み外気状態(それぞれの吹出温度時のエンタルピー)
                double tmpIn_before = 0;            // TC_CELS2-取り込み外気状態(室内機吹出)
                double tmpIn_diff = 0;              // WET_BULB_CELS2-取り込み外気状態(室内機吹出)
                double tmp_out = 0;                 // OUTDOOR_WET_BULB_CELS-外気状態
                // airflow_idx is fixed at 2, so the lookup is tried with count 0 and then count 1.
                // The second attempt happens only when the first succeeds but yields a negative
                // capacity.
                for (int airflow_idx = 2, count = 0; count < airflow_idx; count++)
                {
                    //20170301 EUR追加
                    result = STC_GLB.mgo_Dba.Get_OAU_InOutsideBlw_Enthalpy(pd_OutsideDBT, pd_OutsideWBT, pi_InsideIdx, count, out tmpIn_now, out tmpIn_before, out tmpIn_diff, out tmp_out);
                    // 冷房時の顕熱比が1.5~2.0の場合（吹出入り口interpolation補正機能を生かす場合は、比較式の補正と制御が必要、今は</=にする）
                    if (result)
                    {
                        // A tmp_out of 0.003 or less is treated as a failed lookup. Capacity keeps
                        // its earlier value and the loop exits.
                        if (tmp_out > 0.003)// 20150112
                        {
                            // Capacity is volume flow × gd_AirDensity × enthalpy drop / 3600. For
                            // example, 1000 m³/h, density 1.2 and a drop of 10 give 3.333, which
                            // is then multiplied by the cooling coefficient for the model.
                            wd_CoolingCapa = ltrAirFlow_Std * gd_AirDensity * (tmpIn_now - tmpIn_before) / 3600;//#368 20130917 modify
                            wd_CoolingCapa = wd_CoolingCapa * STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                            // The intake humidity reported to the caller is the third value
                            // returned by the lookup.
                            pd_InHmdty = tmpIn_diff;
                        }
                        else
                            result = false;
                    }

                    // 得られた値がマイナスの場合や解が見つからなかった場合は、もう一度違う温度でループ計算する
                    if (!result || wd_CoolingCapa >= 0)
                        break;
                }
            }
            // Negative capacities from both attempts are clamped to 0, but result still reports
            // whether the last lookup succeeded.
            wd_CoolingCapa = wd_CoolingCapa < 0 ? 0 : wd_CoolingCapa;
            return result;
        }

        /// <summary>
        /// 指定した室内機型番、OAU吹出空気条件、OAU取り込み外気条件で、冷房開始の場合の計算する
        /// 空調資料 1.5-13(2-27)の（2-28)より求める
        ///   ※ OAU取り込み外気の状態で計算する
        /// </summary>
        /// <param name="ps_INDR_Model">室内機型番</param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <param name="pd_OutsideWBT"></param>
        /// <returns>冷房能力[Kcal/hr]</returns>
        public double Calc_OutdoorAirUnitCapa_Cooling_Old(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, double pd_OutsideWBT)
        {
            // UnitConversion Class生成
            UnitConversion UC = new UnitConversion();

            // This variant does a single enthalpy lookup and returns 0 when the spec, the baseline
            // row or the outside lookup is missing.
            double wd_CoolingCapa = 0;

            // 室内機スペック情報取得
            DataTable dtIndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtIndoorSpec.Rows.Count > 0)
            {
                // 標準風量(L)
                double ltrAirFlow_Std = STC_GLB.Cnvrt_Double(dtIndoorSpec.Rows[0]["FanAirFlow_L"].ToString());
                // 風量をCMH値に変換
                ltrAirFlow_Std = UC.CnvertStd2m3hAirflow(ltrAirFlow_Std);

                // 計算基準エンタルピー取得 (OAU吹出空気条件)
                DataTable dtBaseline_Enthalpy = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", pi_InsideIdx);
                if (dtBaseline_Enthalpy.Rows.Count > 0)
                {
                    // 計算基準エンタルピー
                    double basedEnthalpy = STC_GLB.Cnvrt_Double(dtBaseline_Enthalpy.Rows[0]["Enthalpy"].ToString());

                    // OAU取り込み空気条件の取得 外気WETBULB温度でOAU取り込みエンタルピーを取得する
                    double wd_OAU_Take_In_WBT = 0;
                    if (STC_GLB.mgo_Dba.Get_OAU_OutsideBlw_Enthalpy(pd_OutsideDBT, pd_OutsideWBT, out wd_OAU_Take_In_WBT))
                    {
                        // 冷房能力計算
                        wd_CoolingCapa = ltrAirFlow_Std * gd_AirDensity * (wd_OAU_Take_In_WBT - basedEnthalpy) / 3600;
                        if (wd_CoolingCapa < 0)
                            wd_CoolingCapa = 0;
                        // 係数補正[2018/7/18](EUR用) 20170301 EUR追加
                        wd_CoolingCapa *= STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                    }
                }
            }
            // The clamp is repeated after the coefficient multiplication so that a negative
            // coefficient cannot produce a negative result.
            wd_CoolingCapa = wd_CoolingCapa < 0 ? 0 : wd_CoolingCapa;
            return wd_CoolingCapa;
        }

        /// <summary>
        /// 指定した室内機型番、OAU吹出空気条件、OAU取り込み外気条件で、暖房能力を計算する
        /// 空調資料 1.5-13(2-28)
        ///   ※ OAU取り込み外気の状態で計算する
        /// </summary>
        /// <param name="ps_INDR_Model">室内機型番</param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <returns></returns>
        public double Calc_OutdoorAirUnitCapa_Heating(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT)
        {
            // UnitConversion Class生成
            UnitConversion UC = new UnitConversion();

            // Heating capacity is sensible only: the baseline "H" row supplies a discharge dry
            // bulb DBT_C, and no enthalpy is used.
            double wd_HeatingCapa = 0;
            // 室内機スペック情報取得
            DataTable dtIndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtIndoorSpec.Rows.Count > 0)
            {
                // 標準風量(L)
                double ltrAirFlow_Std = STC_GLB.Cnvrt_Double(dtIndoorSpec.Rows[0]["FanAirFlow_L"].ToString());
                // 風量をCMH値に変換
                ltrAirFlow_Std = UC.CnvertStd2m3hAirflow(ltrAirFlow_Std);

                // 計算基準DBT取得 (OAU吹出空気条件)
                DataTable dtBaseline_DBT = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("H", pi_InsideIdx);
                if (dtBaseline_DBT.Rows.Count > 0)
                {
                    // 計算基準DBT
                    double basedEnthalpy = STC_GLB.Cnvrt_Double(dtBaseline_DBT.Rows[0]["DBT_C"].ToString());

                    // 暖房能力計算
                    // Oct07優先B組 風量値を見直し学割り係数 1.006を掛ける
                    wd_HeatingCapa = ltrAirFlow_Std * gd_AirDensity * gd_AirSpHeat * (basedEnthalpy - pd_OutsideDBT) / 3600;
                    if (wd_HeatingCapa < 0)
                        wd_HeatingCapa = 0;
                    // 係数補正[2018/7/18](EUR用) 20170301 EUR追加
                    wd_HeatingCapa *= STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("H", ps_INDR_Model);
                }
            }
            wd_HeatingCapa = wd_HeatingCapa < 0 ? 0 : wd_HeatingCapa;
            return wd_HeatingCapa;
        }

        /// <summary>
        /// 指定した室内機型番、OAU吹出空気条件、OAU取り込み外気条件で、暖房開始を計算する
        /// 空調資料 1.5-13(2-28)
        ///   ※ OAU取り込み外気の状態で計算する
        /// </summary>
        /// <param name="ps_INDR_Model">室内機型番</param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <returns></returns>
        public double Calc_OutdoorAirUnitCapa_SC(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, double pd_OutsideWBT) //2018/9/27追加
        {
            // UnitConversion Class生成
            UnitConversion UC = new UnitConversion();

            // The form matches the heating method, but it reads the "C" baseline, reverses the
            // difference to outside minus baseline, and applies the cooling coefficient.
            double wd_HeatingCapa = 0;
            // 室内機スペック情報取得
            DataTable dtIndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtIndoorSpec.Rows.Count > 0)
            {
                // 標準風量(L)
                double ltrAirFlow_Std = STC_GLB.Cnvrt_Double(dtIndoorSpec.Rows[0]["FanAirFlow_L"].ToString());
                // 風量をCMH値に変換
                ltrAirFlow_Std = UC.CnvertStd2m3hAirflow(ltrAirFlow_Std);

                // 計算基準DBT取得 (OAU吹出空気条件)
                DataTable dtBaseline_DBT = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", pi_InsideIdx);
                if (dtBaseline_DBT.Rows.Count > 0)
                {
                    // 計算基準DBT
                    double basedEnthalpy = STC_GLB.Cnvrt_Double(dtBaseline_DBT.Rows[0]["DBT_C"].ToString());

                    // 暖房能力計算
                    // Oct07優先B組 風量値を見直し学割り係数 1.006を掛ける
                    wd_HeatingCapa = ltrAirFlow_Std * gd_AirDensity * gd_AirSpHeat * (pd_OutsideDBT - basedEnthalpy) / 3600;
                    if (wd_HeatingCapa < 0)
                        wd_HeatingCapa = 0;
                    // 係数補正[2018/7/18](EUR用) 20170301 EUR追加
                    wd_HeatingCapa *= STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                }
            }
            wd_HeatingCapa = wd_HeatingCapa < 0 ? 0 : wd_HeatingCapa;
            return wd_HeatingCapa;
        }

        /// <summary>
        /// 相対湿度計算(乾湿球から検索)
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_WB"></param>
        /// <returns></returns>
        public double calcRelativeHumidity(double pd_DB, double pd_WB)
        {
            // Relative humidity comes from the psychrometer relation: vapour pressure = es(WB) -
            // 0.0008 × P × |DB - WB|, divided by es(DB). For example, DB 25 and WB 20 give about
            // (23.39 - 4.05) / 31.69 ≈ 61 %, and DB = WB gives 100 %.
            double pd_Pa = 1013.25; // hPa(1気圧標準)

            double wb = 0.0008;
            double GASCOEF = 7.5;
            double a = 237.3;
            double wd_Pv;
            double dtdf = Math.Abs(pd_DB - pd_WB);
            // The saturation pressures are in hPa, with 6.11 × 10^(7.5T / (237.3 + T)) evaluated
            // at each bulb temperature.
            double wd_Pd = 6.11 * Math.Pow(10, (GASCOEF * pd_DB / (a + pd_DB)));
            double wd_Pw = 6.11 * Math.Pow(10, (GASCOEF * pd_WB / (a + pd_WB))) - (wb * pd_Pa * dtdf);

            // The ratio is guarded against a zero dry-bulb saturation pressure.
            if (wd_Pd == 0)
                return 0;

            wd_Pv = (wd_Pw / wd_Pd) * 100;

            return wd_Pv;
        }

        /// <summary>
        /// 相対湿度計算(乾球から)
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_Pv"></param>
        /// <returns></returns>
        public double CnvertDB2WBTemp(double pd_DB, double pd_RH)
        {
            double pd_Pa = 1013.25; // hPa(1気圧標準)
            double wb = 0.0008;
            double GASCOEF = 7.5;
            double a = 237.3;

            // The target vapour pressure is es(DB) scaled by RH. The wet bulb is the temperature
            // whose psychrometer-corrected pressure matches this target.
            double wd_Pv = (6.11 * Math.Pow(10, (7.5 * pd_DB / (237.3 + pd_DB)))) * pd_RH / 100;
            double wd_Wb = 0;
            double wd_Pw = 0;
            // maxrng holds the lower end (-273.15) and minrng the upper end (the dry bulb).
            // Bisection moves one of them each step for up to 1000 steps.
            double maxrng = -273.15;//20190927追加 マイナス側の可聴範囲を-273.15とする
            double minrng = pd_DB; //20190927追加 プラス側は乾球温度

            for (int i = 0; i <= 999; i++)
            {
                wd_Wb = (maxrng + minrng) / 2;
                // DB - WB needs no absolute value here, because every midpoint lies at or below
                // the dry bulb.
                wd_Pw = 6.11 * Math.Pow(10, (GASCOEF * wd_Wb / (a + wd_Wb))) - (wb * pd_Pa * (pd_DB - wd_Wb));

                // A target above the computed pressure means the wet bulb is too low, so the lower
                // end rises; otherwise the upper end falls. The loop stops once the pressures
                // agree within 1e-7.
                if (wd_Pv > wd_Pw) maxrng = wd_Wb; else minrng = wd_Wb;

                if (Math.Abs(wd_Pv - wd_Pw) < 0.0000001) break;
            }

            return wd_Wb;
        }

        /// <summary>
        /// 相対湿度計算(湿球から)
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_Pv"></param>
        /// <returns></returns>
        public double CnvertWB2DBTemp(double pd_WB, double pd_RH)
        {
            double pd_Pa = 1013.25; // hPa(1気圧標準)
            double wb = 0.0008;
            double GASCOEF = 7.5;
            double a = 237.3;

            // The inverse search looks for the dry bulb T at which |es(WB) - 0.0008 × P × |T - WB|
            // - RH/100 × es(T)| reaches its minimum.
            double wd_Pw = 6.11 * Math.Pow(10, (GASCOEF * pd_WB / (a + pd_WB)));
            double[] wd_T = new double[3];
            double[] wd_Pv = new double[3];

            // The first pass scans from WB to WB + 20 in steps of 20 / 200 = 0.1 °C.
            int DIV = 200;  //分割数
            double wd_rngWidth = 20;

            // 探索範囲の設定：探索開始と終了はwd_WBから+20℃とする
            double wd_rngMin = pd_WB;
            double wd_rngMax = pd_WB + wd_rngWidth;        //最高温度20℃　←　WB-DB15度の気候では23.4度の例あり
            double wd_rng = wd_rngWidth / DIV;

            // ここから探索
            double wd_T_tmp = wd_rngMin;
            // j counts points in the current pass and k counts passes; the loop makes at most two
            // passes, a coarse one and a fine one.
            int j = 0, k = 0;
            while (k < 2)     //粗探しと細探しの2回
            {
                for (; wd_T_tmp <= wd_rngMax; wd_T_tmp += wd_rng)        //探索
                {
                    // 探索
                    double addpower = wb * pd_Pa * Math.Abs(wd_T_tmp - pd_WB);
                    double wd_Pv_tmp = 6.11 * Math.Pow(10, (GASCOEF * wd_T_tmp / (a + wd_T_tmp)));
                    double wd_Pv_in = (pd_RH / 100) * wd_Pv_tmp;
                    double wd_Pv_out = Math.Abs(wd_Pw - addpower - wd_Pv_in);

                    // The last three sampled points are kept in wd_T and wd_Pv, shifting left once
                    // three are held. The scan stops at the first point whose middle residual is
                    // no larger than both neighbours.
                    if (j < 3)
                    {
                        wd_T[j] = wd_T_tmp;
                        wd_Pv[j] = wd_Pv_out;

                        if (j == 2)//３点になったら比較
                        {
                            if (wd_Pv[1] <= wd_Pv[0] && wd_Pv[1] <= wd_Pv[2]) break;
                        }
                    }
                    else        //４点になったら配列をずらして代入
                    {
                        for (int i = 0; i <= 1; i++)
                        {
                            wd_T[i] = wd_T[i + 1];
                            wd_Pv[i] = wd_Pv[i + 1];
                        }
                        wd_T[2] = wd_T_tmp;
                        wd_Pv[2] = wd_Pv_out;

                        if (wd_Pv[1] <= wd_Pv[0] && wd_Pv[1] <= wd_Pv[2]) break;
                    }
                    j++;
                }

                // A middle residual below 1e-7 ends the search after the first pass.
                if (wd_Pv[1] < 0.0000001) break;            //収束してたらループ終了

                // The second pass rescans only between the outer points of the window in 200
                // steps. For example, a window 0.2 °C wide gives a step of 0.001 °C.
                wd_rngMin = wd_T[0];            //ここまで来たらさらに細かい２回目の探索へ
                wd_rngMax = wd_T[2];
                wd_rng = (wd_rngMax - wd_rngMin) / DIV;

                wd_T_tmp = wd_rngMin;
                j = 0;
                k++;
            }
            // The returned temperature is the right-hand point of the final three-point window,
            // not the middle point.
            return wd_T[2];
        }

        /// <summary>
        /// 室内機の冷房能力運転率帯データ取得
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <returns></returns>
        public bool get_IndoorCoolingActCapacity_Table(string ps_INDR_Model, double pd_OutDBT, double pd_InDBT, out double pd_TC, out double pd_SC)
        {
            pd_TC = 0;
            pd_SC = 0;
            // The table name comes from Utils._Indoor_TCCapa; the database lookup fills both the
            // total and sensible capacity and returns its success flag.
            string ls_TableName = Utils._Indoor_TCCapa;

            return STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity(ls_TableName, ps_INDR_Model, pd_OutDBT, pd_InDBT, out pd_TC, out pd_SC);
        }

        /// <summary>
        /// 室内機の暖房能力運転率帯データ取得
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <returns></returns>
        public bool get_IndoorHeatingActCapacity_Table(string ps_INDR_Model, double pd_OutDBT, double pd_InDBT, out double pd_HC)
        {
            pd_HC = 0;
            // This is the heating counterpart of the cooling getter: it reads Utils._Indoor_HCCapa
            // and fills only pd_HC.
            string ls_TableName = Utils._Indoor_HCCapa;

            return STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity(ls_TableName, ps_INDR_Model, pd_OutDBT, pd_InDBT, out pd_HC);
        }

        /// <summary>
        /// 室外機の冷暖房能力運転率帯データ取得 PIで取得した冷暖房能力はこの能力を補正しているため、
        /// 補正しない場合PIと冷暖房能力と不一致になってしまう。
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <returns></returns>
        public bool get_OutdoorActCapacity_Table(int pi_OutDR_Type, string ps_OutDR_Model, int pi_Kind, double pd_Pct, double pd_OutDBT, double pd_InDBT, out double pd_Capa)
        {
            pd_Capa = 0;
            // Only the enmRFG_TC kind reads the cooling table; every other kind reads the heating
            // table.
            string ls_TableName = Utils._Outdoor_TCCapa;
            if (pi_Kind != (int)STC_RFG.enmRFG_TC)
                ls_TableName = Utils._Outdoor_HCCapa;

            bool result = STC_GLB.mgo_Dba.Get_OutdoorActCapacity(ls_TableName, ps_OutDR_Model, pi_Kind, pd_Pct, pd_OutDBT, pd_InDBT, out pd_Capa);

            // For the heating kind, the outdoor dry bulb is first turned into a default heating
            // wet bulb. The defrost coefficient for the series, outdoor type and that wet bulb
            // then scales the capacity. This happens whether or not the capacity lookup succeeded.
            if (pi_Kind == (int)STC_RFG.enmRFG_HC)
            {
                UnitConversion UC = new UnitConversion();
                // 外気WBT取得に変更する
                double wd_OutWBT = 0;
                wd_OutWBT = STC_GLB.Cnvrt_Double(UC.getDafaultDBT2WBT("H", pd_OutDBT));
                double Res = STC_GLB.mgo_Dba.Get_M_Defrosting_Coefficient(Utils._Series, pi_OutDR_Type, wd_OutWBT);
                pd_Capa = pd_Capa * Res;
            }
            // The returned flag reflects only the capacity lookup, not the defrost coefficient
            // lookup.
            return result;
        }

        #endregion Methods
    }
}
