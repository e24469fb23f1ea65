/*
 * Estimates an outdoor unit's heating capacity and power input by nested bisection, and estimates
 * an outdoor-air unit's cooling capacity from airflow and an enthalpy difference. RJCapa_Heater
 * reads one coefficient row for the model and picks an outdoor-temperature correction factor from
 * a built-in curve or from the table. It then solves capacity for an assumed power and power for
 * that capacity, and lowers the factor until the condensing temperature meets its limit. It reads
 * the field gd_real_cnctPct for its ratio-based lookups and writes the field gd_Pw_Consumption_H.
 * The two cooling methods convert the indoor model's airflow and multiply it by gd_AirDensity, an
 * enthalpy difference and a capacity coefficient.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    /// <summary>
    /// 실외기 용량 클래스
    /// </summary>
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// 실외기 난방 용량 계산
        /// 외기기준
        /// </summary>
        /// <param name="pi_OutDR_Model">대상 모델</param>
        /// <param name="pw_CInnerOpe">실내기 운전 용량</param>
        /// <param name="pd_TIn">실내온도</param>
        /// <param name="pd_TOut">외기온도</param>
        /// <param name="pd_H_Capa">기준온도 용량</param>
        /// <param name="pd_CAPE0">기준 용량</param>
        /// <param name="pd_CPI0">기준 소비전력</param>
        /// <returns></returns>
        public double RJCapa_Heater(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut, double pd_H_Capa, double pd_CAPE0, double pd_CPI0)
        {
            // Besides the normal result, the method returns fixed codes. It returns 0 when there
            // is no coefficient row, -999 when the load is too large and -998 when it is negative.
            // It returns -997, -996 and -995 when the capacity search, the power search or the
            // correction-factor search fails. Callers must check for these values before using the
            // result as a capacity.
            double wd_CAPE = 0, wd_TC1 = 0, wd_TC2 = 0, wd_G;
            double wd_CPI = 0;

            // The converter is used here only to round the two temperatures.
            UnitConversion o_UnitMethod = new UnitConversion();

            // The rounded temperatures feed the capacity iteration, but the correction curves
            // below use the raw pd_TOut.
            double wd_TOut = o_UnitMethod.roundDegC(pd_TOut);
            double wd_TIn = o_UnitMethod.roundDegC(pd_TIn);

            int wi_HrFlag, wi_V3Type;
            int wi_Destination;

            // The HR flag and the V3 type together set the power search's upper bound and the
            // default condensing limit further down. Both are read for the current Utils._Series.
            wi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutDR_Model(pi_OutDR_Model, Modure.Utils._Series);
            wi_V3Type = DA.Get_V3TypeFlag_Model(pi_OutDR_Model, Modure.Utils._Series); //V2.11=기준(Plus,New,HT), V3.0=신규(Smart Heat,Y-1Way), V3.0DTU=신규(Y-2Way)

            // Destination is read from the first preferences row. It throws if the preferences
            // table is empty.
            wi_Destination = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()); //0== China, 1== Korea

            // The row is looked up for heating mode "H" at the unrounded indoor temperature. Only
            // Rows[0] is ever read, so any further rows are ignored.
            System.Data.DataTable dtCoeff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "H", pd_TIn);

            if (dtCoeff.Rows.Count == 0)
            {
                return 0;
            }
            else if (pw_CInnerOpe > (1.5 * pd_H_Capa) + 0.00001)
            {
                // The limit has a small tolerance added. With pd_H_Capa 20, a load of 30 passes
                // and 30.001 returns -999.
                return -999;
            }
            else if (pw_CInnerOpe < 0)
            {
                return -998;
            }
            else
            {
                int wi_TI_Class;
                string ws_Cmp_Item;
                double wd_Calc_Val;

                // TI_Class is used only in the connection-ratio PRSMAX lookup further down.
                wi_TI_Class = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtCoeff.Rows[0]["TI_Class"].ToString());

                // 냉매배관 보정
                ws_Cmp_Item = "bz_Coeff";
                // bz_Coeff is added to the constant term and to the divisor of capacity curves 1
                // to 4. Curves 5 to 8 add bx_Coeff instead, and the last branch adds neither.
                var bz_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0][ws_Cmp_Item].ToString());

                // Values above 999900 mark that the coefficient must be looked up by connection
                // ratio gd_real_cnctPct. A lookup result below -900 means not found and falls back
                // to 0, so no piping correction is applied.
                if (bz_Coeff > 999900)
                {
                    bz_Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RPSMAX_bzez_Coeff(ws_Cmp_Item, pi_OutDR_Model, "H", gd_real_cnctPct);
                    if (bz_Coeff < -900)
                    {
                        bz_Coeff = 0;
                    }
                }

                //소비전력 배관보정
                ws_Cmp_Item = "ez_Coeff";
                // ez_Coeff works the same way for power curves 1 to 4. Power curves 5 to 9 add
                // ex_Coeff instead, and the last branch adds neither.
                var ez_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0][ws_Cmp_Item].ToString());
                if (ez_Coeff > 999900)
                {
                    ez_Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RPSMAX_bzez_Coeff(ws_Cmp_Item, pi_OutDR_Model, "H", gd_real_cnctPct);
                    if (ez_Coeff < -900)
                    {
                        ez_Coeff = 0;
                    }
                }

                // The flag only marks that no built-in curve matched and the table value must be
                // read. It is not an error.
                bool wb_WrongPRSMAX = false;
                wd_Calc_Val = 0;

                // param4 selects the built-in correction curve for outdoor temperature. Any other
                // value reads PRSMAX0 from the table instead.
                int wi_RPSMaxCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtCoeff.Rows[0]["param4"].ToString());

                // In cases 1 to 6 the formula switches to a constant at a temperature breakpoint.
                // The constant lies within about 0.001 of the formula's value at that point, so
                // the factor barely jumps across the switch.
                switch (wi_RPSMaxCoeff)
                {
                    case 1: // = 2006 기본
                        // The quadratic is used only above -16.1 °C, with a constant floor below
                        // that. At -16.1 the curve gives about 1.6911, close to the constant
                        // 1.6918. The raw pd_TOut is used, not the rounded wd_TOut.
                        if (pd_TOut > -16.1)
                        {
                            // Worked value: at 7 °C this gives 0.0049 - 0.0406 + 1.5734 = 1.5377.
                            // At 0 °C it gives 1.5734.
                            wd_Calc_Val = (0.0001 * pd_TOut * pd_TOut - 0.0058 * pd_TOut + 1.5734);
                        }
                        else
                        {
                            wd_Calc_Val = 1.6918;
                        }
                        break;
                    case 2: // = 2011 기본
                        if (pd_TOut > -16.1)
                        {
                            // At 7 °C this gives 0.0049 - 0.0378 + 1.4505 = 1.4176. At -16.1 °C it
                            // gives about 1.5634, just above the floor of 1.5625.
                            wd_Calc_Val = (0.0001 * pd_TOut * pd_TOut - 0.0054 * pd_TOut + 1.4505);
                        }
                        else
                        {
                            wd_Calc_Val = 1.5625;
                        }
                        break;
                    case 3: // = 2011 by+
                        if (pd_TOut > -8.1)
                        {
                            // At 0 °C this gives 1.3924. At -8.1 °C it gives 1.4086, next to the
                            // constant 1.4084 used below that.
                            wd_Calc_Val = (-0.002 * pd_TOut + 1.3924);
                        }
                        else
                        {
                            wd_Calc_Val = 1.4084;
                        }
                        break;
                    case 4: //대만 RPSMAXby
                        if (pd_TOut > 6)
                        {
                            // The cubic below evaluates to about 1.5500 at 6 °C, so this constant
                            // continues it above 6.
                            wd_Calc_Val = 1.55;
                        }
                        else if (pd_TOut > -15.9)
                        {
                            // At -15.9 °C the cubic gives about 1.701, against the constant 1.702
                            // used below that.
                            wd_Calc_Val = (-0.0000064878 * pd_TOut * pd_TOut * pd_TOut
                                - 0.0000567157 * pd_TOut * pd_TOut - 0.0062046366 * pd_TOut
                                + 1.5906709501);
                        }
                        else
                        {
                            wd_Calc_Val = 1.702;
                        }
                        break;
                    case 5:// = 2011 RPSMAX by
                        if (pd_TOut > 6)
                        {
                            // At 6 °C the cubic below gives about 1.4300, which matches this
                            // constant.
                            wd_Calc_Val = 1.43;
                        }
                        else if (pd_TOut > -15.9)
                        {
                            // At -15.9 °C this gives about 1.569, next to the constant 1.57 used
                            // below.
                            wd_Calc_Val = (0.0000048468 * pd_TOut * pd_TOut * pd_TOut
                                + 0.0002117352 * pd_TOut * pd_TOut - 0.0051943983 * pd_TOut
                                + 1.4524955681);
                        }
                        else
                        {
                            wd_Calc_Val = 1.57;
                        }
                        break;
                    case 6:// = 신 by+
                        if (pd_TOut > -8.1)
                        {
                            // At 0 °C this gives 1.404. At -8.1 °C it gives 1.4121, against the
                            // constant 1.412.
                            wd_Calc_Val = (-0.001 * pd_TOut + 1.404);
                        }
                        else
                        {
                            wd_Calc_Val = 1.412;
                        }
                        break;

                    case 7: //= Steady  중국기준           AJR565
                        // The ±6 band is degenerate. For 10.6 < T ≤ 15 the line gives about 1.32
                        // to 1.28, and the clamp holds it at 1.30837 up to about 12.04.
                        if (pd_TOut <= 10.6)
                        {
                            wd_Calc_Val = 1.30837;
                        }
                        else if (pd_TOut <= 15)
                        {
                            // At 11 °C the line gives 1.3181, which the clamp lowers to 1.30837.
                            // At 12 °C it gives 1.30806, which is kept.
                            wd_Calc_Val = -0.01006 * pd_TOut + 1.428776;
                            if (wd_Calc_Val > 1.30837)
                            {
                                wd_Calc_Val = 1.30837;
                            }
                        }
                        else
                        {
                            wd_Calc_Val = 1.30837;
                        }
                        break;
                    case 8://= Steady  대만기준           AJR565
                        if (pd_TOut <= 10.6)
                        {
                            wd_Calc_Val = 1.1179;
                        }
                        else if (pd_TOut <= 15)
                        {
                            // In this band the line gives about 1.007 at 10.6 and 0.988 at 15. It
                            // is always below 1.1179, so the clamp never triggers here.
                            wd_Calc_Val = -0.0043929 * pd_TOut + 1.0538036;
                            if (wd_Calc_Val > 1.1179)
                            {
                                wd_Calc_Val = 1.1179;
                            }
                        }
                        else
                        {
                            wd_Calc_Val = 1.1179;
                        }
                        break;
                    default: // Table 참조
                        wb_WrongPRSMAX = true;
                        break;
                }

                if (wb_WrongPRSMAX)
                {
                    // A table value of 9900 or less is used directly as the upper bound. For
                    // example, 1.45 becomes the starting correction factor.
                    wd_Calc_Val = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["PRSMAX0"].ToString()); // Table 참조
                    // Values above 9900 mean the table is looked up by connection ratio and
                    // TI_Class. A failed lookup (below -900) falls back to a factor of 1.
                    if (wd_Calc_Val > 9900)
                    {
                        // The ratio lookup gets the same model and mode as the coefficient row,
                        // plus TI_Class from that row.
                        wd_Calc_Val = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RPSMAX_Pct(pi_OutDR_Model, "H"
                                                                                            , gd_real_cnctPct, wi_TI_Class);
                        if (wd_Calc_Val < -900)
                        {
                            wd_Calc_Val = 1;
                        }
                    }
                }

                //============================ (변동비 시작)========================


                double wd_Cal_H_Capa;
                // The factor starts at its upper bound, so the first outer round tests the full
                // correction. If the condensing temperature is already below the limit, the search
                // ends right away.
                double wd_CPout = wd_Calc_Val;
                bool wb_Converged = false;
                // rs_CapaCoolingHigh holds the lower end of the factor bracket, starting at 0.01.
                double rs_CapaCoolingHigh = 0.01;
                // rs_CapaCoolingLow holds the upper end, starting at the correction value from
                // above.
                double rs_CapaCoolingLow = wd_Calc_Val; //== prsmax

                // Outer bisection on the refrigerant correction factor wd_CPout. It starts at the
                // table or formula value (the upper bound) and is narrowed toward 0.01 until the
                // condensing temperature wd_TC1 meets md_T_Limit, giving up after 200 rounds.
                for (int MLoop = 0; MLoop < 200; MLoop++)
                {
                    // The first guess for power input is one third of the indoor operating
                    // capacity. For example, 30 gives 10.
                    double md_Pw_Consumption_H = pw_CInnerOpe / 3;

                    // The power bracket is also rebuilt every outer round, so bounds narrowed
                    // under one factor never carry over to the next.
                    double md_PwMin = 0.001;
                    double md_PwMax = 50;
                    // The upper bound for the power bisection depends on the series: 60 for HR or
                    // V3 types 1 and 2, 30 for types 3 and 4 (50 when Destination is 2), and 50
                    // otherwise.
                    if (wi_HrFlag == 1
                        || wi_V3Type == 1  //V2.11=기준(Plus,New,HT), V3.0=신규(Smart Heat,Y-1Way), V3.0DTU=신규(Y-2Way)
                        || wi_V3Type == 2)
                    {
                        md_PwMax = 60;
                    }
                    else if (wi_V3Type == 3 || wi_V3Type == 4)
                    {
                        md_PwMax = 30;
                        // Destination is used as read from the preferences row. Only the value 2
                        // changes the bound here.
                        if (wi_Destination == 2)
                        {
                            md_PwMax = 50;
                        }
                    }

                    // The sign of each error picks which bracket end moves. The capacity error is
                    // assumed minus curve, and the power error is assumed minus computed.
                    double md_Fx_CorrVal;
                    double md_Dif_CPout;

                    // Middle loop: power input is bisected up to 50 times between md_PwMin and
                    // md_PwMax. Each pass solves the capacity again, because wd_TC1 depends on the
                    // assumed power md_Pw_Consumption_H.
                    for (int PLoop = 0; PLoop < 50; PLoop++)
                    {
                        //용량 (최대)
                        wd_Cal_H_Capa = pw_CInnerOpe;

//===================== 용량계산 ===============

                        double md_PwMin_Inner = 0.001;
                        // The upper capacity bound is rebuilt on every middle pass from pd_H_Capa
                        // times GRL_Coeff. For example, 20 × 1.3 gives 26.
                        double md_PwMax_Inner = pd_H_Capa * ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["GRL_Coeff"].ToString());

                        // Each pass recomputes the outdoor-side and condensing temperatures from
                        // the current capacity guess. The curve below therefore sees a new point
                        // each time.
                        for (int T_Loop = 0; T_Loop < 200; T_Loop++)
                        {
                            //전력산출용 목표값 설정
                            wd_G = wd_TOut - (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["param1"].ToString()) * wd_Cal_H_Capa / pd_CAPE0);
                            // The condensing temperature rises with (capacity + power) / indoor
                            // operating capacity. If pw_CInnerOpe is zero, this divides by zero,
                            // because the guard above only rejects negative values.
                            wd_TC1 = wd_TIn + ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["TC1_Coeff"].ToString()) * (wd_Cal_H_Capa + md_Pw_Consumption_H) / pw_CInnerOpe;



                            // wd_TC2 falls as capacity rises. With param1 5, capacity 20, pd_CAPE0
                            // 25 and outdoor 7 °C, it is 7 - 4 = 3.
                            wd_TC2 = wd_G;
                            // The terms are cleared every pass, so a branch that sets only some of
                            // them cannot mix in values from an earlier pass.
                            double tempCAPE = 0, tempCAPE2 = 0, tempCAPE3 = 0, tempCAPE4 = 0;

                            // Refrige_Capa_Eqatn selects the capacity curve. Each curve is
                            // quadratic in wd_TC2, with coefficients interpolated linearly in
                            // wd_TC1 over two segments that meet at 50. Any unlisted value falls
                            // to the last branch.
                            if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "1")  //증발온제어    XQ-RK
                            {
                                // The two segments meet at 50. The first segment evaluated at 50
                                // gives 5.1 + 0.48 = 5.58, 490.5 - 26 = 464.5 and 14920 - 1425 =
                                // 13495, which are the second segment's base values. The curve is
                                // therefore continuous.
                                if (wd_TC1 <= 50)
                                {
                                    // The repeated "- -" constants subtract a negative number, so
                                    // the slope term is added. Keep the signs as written when
                                    // editing the coefficients.
                                    tempCAPE = (5.1 - -0.4800000000000004 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (490.5 - 26 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                    // Adding bz_Coeff to the constant term shifts the whole curve
                                    // by bz_Coeff/1000 after the division below.
                                    tempCAPE3 = 14920 + bz_Coeff - 1425 * (wd_TC1 - 40.5) / 9.5;
                                }
                                else
                                {
                                    tempCAPE = (5.58 - -0.6139999999999999 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (464.5 - 36.69 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 13495 + bz_Coeff - 1352 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                // The rated-point divisor is shifted by bz_Coeff/1000 to match the
                                // shift applied to tempCAPE3. The divide is skipped when the
                                // divisor is zero, which leaves the result unnormalised.
                                if (13.965 + bz_Coeff / 1000 != 0)
                                {
                                    // Scaling by pd_CAPE0 over the fixed divisor expresses the
                                    // curve in the model's own capacity units.
                                    tempCAPE4 = pd_CAPE0 / (13.965 + bz_Coeff / 1000) * tempCAPE4;
                                }
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "2")
                            {
                                // Continuity at 50: 6.25 - 1.4 = 4.85, 1067.5 - 107 = 960.5 and
                                // 27610 - 2970 = 24640. These match the second segment.
                                if (wd_TC1 <= 50)
                                {
                                    tempCAPE = (6.25 - 1.4000000000000004 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (1067.5 - 107 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 27610 + bz_Coeff - 2970 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (4.85 - -0.4500000000000002 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (960.5 - 111.5 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 24640 + bz_Coeff - 3410 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                // Curves 2 and 3 take their divisor from the row's bx_Coeff
                                // instead of a fixed number, shifted by bz_Coeff/1000 like the
                                // constant term.
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                bx_Coeff += bz_Coeff / 1000;
                                if (bx_Coeff != 0)
                                {
                                    tempCAPE4 = pd_CAPE0 / bx_Coeff * tempCAPE4;
                                }
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "3")
                            {
                                // Continuity at 50: 11.45 - 4.825 = 6.625, 1363.5 - 152.25 =
                                // 1211.25 and 34440 - 3380 = 31060.
                                if (wd_TC1 <= 50)
                                {
                                    tempCAPE = (11.45 - 4.824999999999999 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (1363.5 - 152.25 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 34440 + bz_Coeff - 3380 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (6.625 - 0.7750000000000004 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (1211.25 - 135.75 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 31060 + bz_Coeff - 4230 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                bx_Coeff += bz_Coeff / 1000;
                                if (bx_Coeff != 0)
                                {
                                    tempCAPE4 = pd_CAPE0 / bx_Coeff * tempCAPE4;
                                }
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "4")
                            {
                                if (wd_TC1 <= 50)
                                {
                                    // Continuity at 50: 6.8825 - 1.2134 = 5.6691, 493.59 - 55.03 =
                                    // 438.56 and 13610 - 1628 = 11982.
                                    tempCAPE = (6.8825 - 1.2134 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (493.59 - 55.02999999999997 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                    tempCAPE3 = 13610 + bz_Coeff - 1628 * (wd_TC1 - 40.5) / 9.5;
                                }
                                else
                                {
                                    tempCAPE = (5.6691 - 0.8116000000000003 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (438.56 - 59.55000000000001 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 11982 + bz_Coeff - 1774 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                if (12.426 + bz_Coeff / 1000 != 0)
                                {
                                    tempCAPE4 = pd_CAPE0 / (12.426 + bz_Coeff / 1000) * tempCAPE4;
                                }
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "5")
                            {
                                // In curves 5 to 8, bx_Coeff takes the place bz_Coeff has in
                                // curves 1 to 4, in both the constant term and the divisor. A
                                // piping coefficient found by connection ratio therefore does not
                                // change these curves.
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                if (wd_TC1 <= 50)
                                {
                                    // Continuity at 50: 9.625 - 0.535 = 9.09, 743.85 - 79.95 =
                                    // 663.9 and 19784 - 2837 = 16947.
                                    tempCAPE = (9.625 - 0.5350000000000001 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (743.85 - 79.95000000000005 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 19784 + bx_Coeff - 2837 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (9.09 - 0.5299999999999994 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (663.9 - 92.60000000000002 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 16947 + bx_Coeff - 3123 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                // Unlike equations 1–4, there is no zero-divisor guard here or in
                                // branches 6–8. A bx_Coeff of -17244 would give an infinite
                                // result.
                                tempCAPE4 = pd_CAPE0 / (17.244 + bx_Coeff / 1000) * tempCAPE4;
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "6")
                            {
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                if (wd_TC1 <= 50)
                                {
                                    // Continuity at 50: 12.587 - 0.699 = 11.888, 972.69 - 104.49 =
                                    // 868.2 and 25871 - 3709 = 22162. The second segment reuses
                                    // the same x² slope.
                                    tempCAPE = (12.587 - 0.6989999999999998 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (972.69 - 104.49000000000001 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 25871 + bx_Coeff - 3709 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (11.888 - 0.6989999999999998 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (868.2 - 121.1400000000001 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 22162 + bx_Coeff - 4084 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                tempCAPE4 = pd_CAPE0 / (22.55 + bx_Coeff / 1000) * tempCAPE4;
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "7")
                            {
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                if (wd_TC1 <= 50)
                                {
                                    // Continuity at 50: 9.905 - 0.575 = 9.33, 716.95 - 75.45 =
                                    // 641.5 and 19205 - 2761 = 16444.
                                    tempCAPE = (9.905 - 0.5749999999999993 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (716.95 - 75.45000000000005 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 19205 + bx_Coeff - 2761 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (9.33 - 0.5649999999999995 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (641.5 - 91.95000000000005 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 16444 + bx_Coeff - 3026 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                tempCAPE4 = pd_CAPE0 / (16.735 + bx_Coeff / 1000) * tempCAPE4;
                            }
                            else if (dtCoeff.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "8")
                            {
                                double bx_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["bx_Coeff"].ToString());
                                if (wd_TC1 <= 50)
                                {
                                    // Continuity at 50: 13.01 - 0.74 = 12.27, 941.6 - 99 = 842.6
                                    // and 25224 - 3627 = 21597.
                                    tempCAPE = (13.01 - 0.7400000000000002 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (941.6 - 99 * (wd_TC1 - 40) / 10) * wd_TC2;
                                    tempCAPE3 = 25224 + bx_Coeff - 3627 * (wd_TC1 - 40) / 10;
                                }
                                else
                                {
                                    tempCAPE = (12.27 - 0.75 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    tempCAPE2 = (842.6 - 120.80000000000007 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    tempCAPE3 = 21597 + bx_Coeff - 3974 * (wd_TC1 - 50) / 10;
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                tempCAPE4 = pd_CAPE0 / (21.979 + bx_Coeff / 1000) * tempCAPE4;
                            }
                            else
                            {
                                // Both Destination branches use identical coefficients, so the
                                // result does not depend on Destination.
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 1) //0== China, 1== Korea
                                {
                                    if (wd_TC1 <= 50)
                                    {
                                        // Continuity at 50: 6.2793928 - 0.9635932 = 5.3157996 and
                                        // 839.9390386 - 79.2104427 = 760.7285959, which match the
                                        // second segment's base values.
                                        tempCAPE = (6.2793928 - 0.9635932 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                        tempCAPE2 = (839.9390386 - 79.21044270000004 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                        tempCAPE3 = 24061.1120749 - 2506.385803199999 * (wd_TC1 - 40.5) / 9.5;
                                    }
                                    else
                                    {
                                        tempCAPE = (5.3157996 - -0.24142669999999988 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                        tempCAPE2 = (760.7285959 - 72.6658071999999 * (wd_TC1 - 50) / 10) * wd_TC2;
                                        tempCAPE3 = 21554.7262717 - 2653.8598936000017 * (wd_TC1 - 50) / 10;
                                    }
                                }
                                else
                                {
                                    if (wd_TC1 <= 50)
                                    {
                                        tempCAPE = (6.2793928 - 0.9635932 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                        tempCAPE2 = (839.9390386 - 79.21044270000004 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                        tempCAPE3 = 24061.1120749 - 2506.385803199999 * (wd_TC1 - 40.5) / 9.5;
                                    }
                                    else
                                    {
                                        tempCAPE = (5.3157996 - -0.24142669999999988 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                        tempCAPE2 = (760.7285959 - 72.6658071999999 * (wd_TC1 - 50) / 10) * wd_TC2;
                                        tempCAPE3 = 21554.7262717 - 2653.8598936000017 * (wd_TC1 - 50) / 10;
                                    }
                                }
                                tempCAPE4 = (tempCAPE + tempCAPE2 + tempCAPE3) / 1000;
                                // The fixed divisor has no row coefficient added, so neither
                                // bz_Coeff nor bx_Coeff affects this curve.
                                tempCAPE4 = pd_CAPE0 / 22.321 * tempCAPE4;
                            }

                            // The capacity from the selected curve is scaled by the current outer
                            // correction factor, so every inner solve depends on the outer
                            // bisection's present value.
                            wd_CAPE = tempCAPE4 * wd_CPout;
                           

                            // Example: a guess of 20 against a curve result of 18 gives an error
                            // of +2.
                            md_Fx_CorrVal = wd_Cal_H_Capa - wd_CAPE;
                            

                            // The inner loop looks for the capacity where the assumed value
                            // wd_Cal_H_Capa equals the curve result wd_CAPE, to within 0.0001. If
                            // it has not converged after 200 halvings, the method returns -997.
                            if (Math.Abs(md_Fx_CorrVal) < 0.0001)
                            {
                                wb_Converged = true;
                                break;
                            }
                            else
                            {
                                // Positive error means the assumption is too high, so it becomes
                                // the new upper bound and the next guess moves halfway toward the
                                // lower bound. The bounds start at 0.001 and pd_H_Capa ×
                                // GRL_Coeff.
                                if (md_Fx_CorrVal > 0)
                                {
                                    // Tracing the example: the upper bound becomes 20 and the next
                                    // guess is (20 + 0.001) / 2 = 10.0005, so every step halves
                                    // the distance to the lower bound.
                                    md_PwMax_Inner = wd_Cal_H_Capa;
                                    wd_Cal_H_Capa = (wd_Cal_H_Capa + md_PwMin_Inner) / 2;
                                }
                                else
                                {
                                    // Example: a guess of 10 against a curve result of 12 gives
                                    // -2. The lower bound becomes 10 and the next guess is halfway
                                    // to the upper bound.
                                    md_PwMin_Inner = wd_Cal_H_Capa;
                                    wd_Cal_H_Capa = (wd_Cal_H_Capa + md_PwMax_Inner) / 2;
                                }
                            }
                        }

                        // The flag is still false here only if all 200 passes ran out. It was
                        // false on entry because each stage clears it after use.
                        if (!wb_Converged)
                        {
                            return -997;
                        }
                        else
                        {
                            // The flag is reset so the next stage's check starts from false. Each
                            // later stage also reuses this single flag.
                            wb_Converged = false;
                        }


//========================== 소비전력 계산

                        double soLoop_Ex_Value = 0;
                        // soLoop_Fx_Value first holds the linear term and is then overwritten with
                        // the normalised total.
                        double soLoop_Fx_Value = 0;
                        double soLoop_Fx_CorrVal = 0;

                        // Power_Consumpt_Eqatn selects the power-input curve, with the same
                        // two-segment form as the capacity curves, normalised by pd_CPI0. The
                        // result is evaluated at the wd_TC1 and wd_TC2 left by the last inner
                        // iteration.
                        if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "1") //XQ-Rk
                        {
                            // Continuity at 50: -0.0061 - 0.3339 = -0.34, 25.826 + 2.674 = 28.5
                            // and 3843.3 + 736.7 = 4580. The "- -" constants add their slopes.
                            if (wd_TC1 <= 50)
                            {
                                soLoop_Ex_Value = (-0.0061 - 0.33390000000000003 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (25.826 - -2.6739999999999995 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                soLoop_Fx_CorrVal = 3843.3 + ez_Coeff - -736.6999999999998 * (wd_TC1 - 40.5) / 9.5;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.34 - 0.6439999999999999 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (28.5 - -18.491999999999997 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 4580 + ez_Coeff - -837.1999999999998 * (wd_TC1 - 50) / 10;
                            }
                            // The quadratic, linear and constant terms are summed and divided by
                            // 1000. The divisor below then scales the result to pd_CPI0.
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            if (4.608 + ez_Coeff / 1000 != 0)
                            {
                                soLoop_Fx_Value = pd_CPI0 / (4.608 + ez_Coeff / 1000) * soLoop_Fx_Value;
                            }
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "2") //XQ-RK(H)
                        {
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -2.325 - 0.225 = -2.55, 26.25 + 25.25 = 51.5
                                // and 7145 + 1385 = 8530.
                                soLoop_Ex_Value = (-2.325 - 0.22499999999999964 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (26.25 - -25.25 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 7145 + ez_Coeff - -1385 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-2.55 - -0.2749999999999999 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (51.5 - -29.75 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 8530 + ez_Coeff - -1520 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            // As in capacity curves 2 and 3, the divisor comes from the row, here
                            // ex_Coeff, shifted by ez_Coeff/1000.
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            ex_Coeff += ez_Coeff / 1000;
                            if (ex_Coeff != 0)
                            {
                                soLoop_Fx_Value = pd_CPI0 / ex_Coeff * soLoop_Fx_Value;
                            }
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "3") //XQ-RK(YH)
                        {
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -2.875 - 0.275 = -3.15, 40.75 + 37.75 = 78.5
                                // and 9175 + 1825 = 11000.
                                soLoop_Ex_Value = (-2.875 - 0.2749999999999999 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (40.75 - -37.75 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 9175 + ez_Coeff - -1825 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-3.15 - 0.375 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (78.5 - -38.75 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 11000 + ez_Coeff - -2070 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            ex_Coeff += ez_Coeff / 1000;
                            if (ex_Coeff != 0)
                            {
                                soLoop_Fx_Value = pd_CPI0 / ex_Coeff * soLoop_Fx_Value;
                            }
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "4")//XQ-RK       대만
                        {
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -0.7699 + 0.1819 = -0.588, 15.266 + 14.291 =
                                // 29.557 and 3628.4 + 673.1 = 4301.5.
                                soLoop_Ex_Value = (-0.7699 - -0.18190000000000006 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (15.266 - -14.290999999999999 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                soLoop_Fx_CorrVal = 3628.4 + ez_Coeff - -673.0999999999999 * (wd_TC1 - 40.5) / 9.5;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.588 - -0.13589999999999997 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (29.557 - -16.653000000000002 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 4301.5 + ez_Coeff - -769.6999999999998 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            if (4.33 + ez_Coeff / 1000 != 0)
                            {
                                soLoop_Fx_Value = pd_CPI0 / (4.33 + ez_Coeff / 1000) * soLoop_Fx_Value;
                            }
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "5")//XQ-RK 열펌프      대륙
                        {
                            // Power curves 5 to 9 add ex_Coeff to both the constant term and the
                            // divisor in place of ez_Coeff. Continuity at 50: -0.925 + 0.38 =
                            // -0.545, 0.55 + 8.4 = 8.95 and 4832 + 1135 = 5967.
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                soLoop_Ex_Value = (-0.925 - -0.38 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (0.55 - -8.399999999999999 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 4832 + ex_Coeff - -1135 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.545 - -0.37000000000000005 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (8.95 - -4.9 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 5967 + ex_Coeff - -1378 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            soLoop_Fx_Value = pd_CPI0 / (5.737 + ex_Coeff / 1000) * soLoop_Fx_Value;
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "6")//XQ-RK(열펌프)(YH)  대륙
                        {
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -1.1924 + 0.4835 = -0.7089, 0.6736 + 10.9134 =
                                // 11.587 and 6240.6 + 1466.4 = 7707.
                                soLoop_Ex_Value = (-1.1924 - -0.48349999999999993 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (0.6736 - -10.9134 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 6240.6 + ex_Coeff - -1466.3999999999996 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.7089 - -0.4836 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (11.587 - -6.292000000000002 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 7707 + ex_Coeff - -1779.3999999999996 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            soLoop_Fx_Value = pd_CPI0 / (7.41 + ex_Coeff / 1000) * soLoop_Fx_Value;
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "7")//XQ-RK](YH)             AJR565
                        {
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -1.179 + 0.478 = -0.701, 0.67 + 10.79 = 11.46
                                // and 6172 + 1450 = 7622.
                                soLoop_Ex_Value = (-1.179 - -0.4780000000000001 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (0.67 - -10.790000000000001 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 6172 + ex_Coeff - -1450 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.701 - -0.478 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (11.46 - -6.219999999999999 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 7622 + ex_Coeff - -1760 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            soLoop_Fx_Value = pd_CPI0 / (7.328 + ex_Coeff / 1000) * soLoop_Fx_Value;
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "8")//XQ-RK[T1,T2,R] 열펌프   대만     AJR565
                        {
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -0.85 + 0.285 = -0.565, 0.6 + 8.15 = 8.75 and
                                // 4898 + 1158 = 6056.
                                soLoop_Ex_Value = (-0.85 - -0.28500000000000003 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (0.6 - -8.15 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 4898 + ex_Coeff - -1158 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.565 - -0.27999999999999997 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (8.75 - -5.9 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 6056 + ex_Coeff - -1399 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            soLoop_Fx_Value = pd_CPI0 / (5.8215 + ex_Coeff / 1000) * soLoop_Fx_Value;
                        }
                        else if (dtCoeff.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "9")//XQ-RK열펌프(YH)            AJR565
                        {
                            double ex_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["ex_Coeff"].ToString());
                            if (wd_TC1 <= 50)
                            {
                                // Continuity at 50: -1.08 + 0.355 = -0.725, 0.7 + 10.45 = 11.15
                                // and 7712 = 6237 + 1475.
                                soLoop_Ex_Value = (-1.08 - -0.3550000000000001 * (wd_TC1 - 40) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (0.7 - -10.450000000000001 * (wd_TC1 - 40) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 6237 + ex_Coeff - -1475 * (wd_TC1 - 40) / 10;
                            }
                            else
                            {
                                soLoop_Ex_Value = (-0.725 - -0.355 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                soLoop_Fx_Value = (11.15 - -7.549999999999999 * (wd_TC1 - 50) / 10) * wd_TC2;
                                soLoop_Fx_CorrVal = 7712 + ex_Coeff - -1782 * (wd_TC1 - 50) / 10;
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;
                            soLoop_Fx_Value = pd_CPI0 / (7.413 + ex_Coeff / 1000) * soLoop_Fx_Value;
                        }
                        else//XQ-Rk(H)                           대만     AJR565
                        {
                            // As in the capacity fallback, both Destination branches here carry
                            // the same coefficients.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 1) //0== China, 1== Korea
                            {
                                if (wd_TC1 <= 50)
                                {
                                    soLoop_Ex_Value = (-0.6431211 - -0.0997112 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                    soLoop_Fx_Value = (16.3358672 - -11.228471500000001 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                    soLoop_Fx_CorrVal = 6522.7581665 - -1134.9637403000006 * (wd_TC1 - 40.5) / 9.5;
                                }
                                else
                                {
                                    soLoop_Ex_Value = (-0.5434099 - 0.26095500000000005 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    soLoop_Fx_Value = (27.5643387 - -12.462966799999997 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    soLoop_Fx_CorrVal = 7657.7219068 - -1594.376780399999 * (wd_TC1 - 50) / 10;
                                }
                            }
                            else
                            {
                                if (wd_TC1 <= 50)
                                {
                                    soLoop_Ex_Value = (-0.6431211 - -0.0997112 * (wd_TC1 - 40.5) / 9.5) * wd_TC2 * wd_TC2;
                                    soLoop_Fx_Value = (16.3358672 - -11.228471500000001 * (wd_TC1 - 40.5) / 9.5) * wd_TC2;
                                    soLoop_Fx_CorrVal = 6522.7581665 - -1134.9637403000006 * (wd_TC1 - 40.5) / 9.5;
                                }
                                else
                                {
                                    soLoop_Ex_Value = (-0.5434099 - 0.26095500000000005 * (wd_TC1 - 50) / 10) * wd_TC2 * wd_TC2;
                                    soLoop_Fx_Value = (27.5643387 - -12.462966799999997 * (wd_TC1 - 50) / 10) * wd_TC2;
                                    soLoop_Fx_CorrVal = 7657.7219068 - -1594.376780399999 * (wd_TC1 - 50) / 10;
                                }
                            }
                            soLoop_Fx_Value = (soLoop_Ex_Value + soLoop_Fx_Value + soLoop_Fx_CorrVal) / 1000;

                            // The fixed divisor 7.685 takes no row coefficient, so neither
                            // ez_Coeff nor ex_Coeff affects this curve.
                            soLoop_Fx_Value = pd_CPI0 / 7.685 * soLoop_Fx_Value;
                        }
                    

                        // Power is scaled by the same correction factor as capacity. Lowering
                        // wd_CPout lowers both.
                        wd_CPI = wd_CPout * soLoop_Fx_Value;
                        // The field is written on every pass, so after an early error return it
                        // holds the last partial power value.
                        gd_Pw_Consumption_H = wd_CPI;
                        // Positive difference means the assumed power is too high, so it becomes
                        // the upper bound. If the middle loop does not settle within 0.0001 in 50
                        // passes, the method returns -996.
                        md_Dif_CPout = md_Pw_Consumption_H - wd_CPI;

                        // The tolerance is absolute. A difference of 0.00009 ends the search,
                        // while 0.0002 moves a bound.
                        if (Math.Abs(md_Dif_CPout) < 0.0001)
                        {
                            wb_Converged = true;
                            break;
                        }
                        else if (md_Dif_CPout > 0)
                        {
                            // Example: an assumed 10 against a computed 8 sets md_PwMax to 8, not
                            // 10. The next guess is (10 + 0.001) / 2 = 5.0005.
                            md_PwMax = wd_CPI;
                            md_Pw_Consumption_H = (md_Pw_Consumption_H + md_PwMin) / 2;
                        }
                        else
                        {
                            // Example: an assumed 5 against a computed 6 sets md_PwMin to 6. The
                            // next guess is halfway from 5 to md_PwMax.
                            md_PwMin = wd_CPI;
                            md_Pw_Consumption_H = (md_Pw_Consumption_H + md_PwMax) / 2;
                        }
                    }

                    if (!wb_Converged)
                    {
                        return -996;
                    }
                    else
                    {
                        wb_Converged = false;
                    }

//=============================================================================================

                    /*체크2 ->냉매유량 적정화 Check*/
                    double md_T_Limit = 50;

                    // The condensing limit defaults to 50, drops to 48 for HR or V3 types 1 and 2,
                    // and is replaced by SY1_Coeff whenever that column is not blank.
                    if (wi_HrFlag == 1
                        || wi_V3Type == 1  //V2.11=기준(Plus,New,HT), V3.0=신규(Smart Heat,Y-1Way), V3.0DTU=신규(Y-2Way)
                        || wi_V3Type == 2)
                    {
                        md_T_Limit = 48;
                    }

                    // Trim makes a whitespace-only cell count as blank, so the default limit is
                    // kept in that case.
                    if (dtCoeff.Rows[0]["SY1_Coeff"].ToString().Trim() != "")
                    {
                        md_T_Limit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["SY1_Coeff"].ToString());
                    }

                    // The margin is positive while the condensing temperature is below the limit.
                    // For example, a limit of 48 and wd_TC1 of 46.5 give +1.5.
                    double md_Pw_CapaInfo = md_T_Limit - wd_TC1;
                    double md_Pw_UDiff = Math.Abs(md_Pw_CapaInfo);

                    // The convergence tolerance is read again on every outer round from the same
                    // row.
                    double md_LSvT_Adjusting = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtCoeff.Rows[0]["convergence"].ToString());
                    // A convergence tolerance of zero or unparseable in the table falls back to
                    // 0.00019 °C.
                    if (md_LSvT_Adjusting == 0)
                    {
                        md_LSvT_Adjusting = 0.00019;
                    }

                    // 중단조건(완전일치하지 않을때/ 허용오차 범위 미달->체크1)---------
                    if (wd_Calc_Val == wd_CPout && md_Pw_CapaInfo > 0.0001)  // Low에서는 0, 초기값일때 minus일때 체크
                    {
                        // This branch can succeed only in the first round, while the factor still
                        // equals its starting value. The unit then meets the limit without any
                        // reduction.
                        wb_Converged = true;
                    }
                    else if (Utils.RoundNumber(md_Pw_UDiff, 5) <= md_LSvT_Adjusting)
                    {
                        // With the default tolerance of 0.00019, a margin of 0.00015 counts as
                        // met, while 0.0003 continues the search.
                        wb_Converged = true;
                    }
                    else if (md_Pw_CapaInfo > 0)
                    {
                        // The temperature is below the limit, so a larger factor is allowed and
                        // the lower end of the bracket rises to the current factor.
                        rs_CapaCoolingHigh = wd_CPout;
                    }
                    else
                    {
                        // The temperature is at or above the limit, so the factor must fall and
                        // the upper end of the bracket drops to the current factor.
                        rs_CapaCoolingLow = wd_CPout;
                    }  // <-- 관련 코드 중단조건------------------------------------------

                    if (wb_Converged)
                    {
                        break;
                    }

                    // Example: with a bracket of 0.01 to 1.5 the next factor is 0.755. If the
                    // temperature is still too high, the next is (0.01 + 0.755) / 2 = 0.3825.
                    wd_CPout = (rs_CapaCoolingHigh + rs_CapaCoolingLow) / 2;

                    // If bisection drives the factor to the 0.01 floor, no factor meets the limit,
                    // and the method returns -995.
                    if (wd_CPout < 0.011)
                    {
                        // The lower end starts at 0.01, so repeated moves of only the upper end
                        // bring the midpoint toward 0.01 until it drops below 0.011.
                        return -995;
                    }
                }

                // The flag is false here only after all 200 outer rounds, because every earlier
                // failure has already returned. On success the result is capacity plus power, for
                // example 18 + 5 = 23.
                if (!wb_Converged)
                {
                    // After 200 outer rounds without meeting the limit, -999 is added to the last
                    // power value, so the result is not exactly -999.
                    wd_CAPE = -999;
                }


                //============================ (변동비 끝)========================


                return wd_CAPE + wd_CPI;
            }
        }

        /// <summary>
        /// 외기냉방기 냉방 용량 계산
        /// 실내유입건구온도 EWB 및 유입절대습도 는 별도로 구해서 리턴 (현열비 계산)
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <param name="pd_OutsideWBT"></param>
        /// <returns></returns>
        public bool Calc_OutdoorAirUnitCapa_Cooling (string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, 
                                                                  double pd_OutsideWBT, out double wd_CoolingCapa, out double pd_InHmdty)
        {
            // The converter is used only to turn the spec airflow into the unit expected by the
            // division by 3600 below.
            UnitConversion o_UnitMethod = new UnitConversion();
            // wb_OK starts true. With no indoor spec row, the method returns true with capacity 0.
            bool wb_OK = true;
            double inside_DBT;
            double inside_WBT;
            // Both outputs are set before any lookup, so every path leaves them defined.
            wd_CoolingCapa = 0;
            pd_InHmdty = 0;
            double wd_H;
            System.Data.DataTable dtTable;

            // 기본 실내기 풍량 기준으로 계산
            dtTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            // Only the first spec row is read.
            if (dtTable.Rows.Count > 0)
            {
                // FanAirFlow_L is converted with CnvertStd2m3hAirflow before it enters the
                // capacity formula.
                double wd_Airflow = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTable.Rows[0]["FanAirFlow_L"].ToString());
                wd_Airflow = o_UnitMethod.CnvertStd2m3hAirflow(wd_Airflow);

                // The loop tries index 0 and 1 of the enthalpy lookup. It stops at the first
                // failure or the first non-negative capacity, so index 1 is used only when index 0
                // gives negative capacity.
                for (int i = 0, loopTo = 2 - 1; i <= loopTo; i++)
                {
                    // The loop index is passed as the fourth argument, so each try asks the lookup
                    // for a different entry for the same outdoor and indoor conditions.
                    wb_OK = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InOutsideBlw_Enthalpy(pd_OutsideDBT, pd_OutsideWBT, pi_InsideIdx, i, out wd_H, out double wd_OutH, out inside_DBT, out inside_WBT);
                    if (wb_OK)
                    {
                        // 유입습도제한 확인 0.003 이하이면 오류
                        if(inside_WBT > 0.003)
                        {
                            // CapaCoeff : 35'C W/protoDB(기준, 냉방기준) 용량보정계수
                            wd_CoolingCapa = wd_Airflow * gd_AirDensity * (wd_H - wd_OutH) / 3600;
                            // Example: airflow 1000, density 1.2 and an enthalpy difference of 20
                            // give 1000 × 1.2 × 20 / 3600 = 6.667 before the capacity coefficient
                            // for mode "C".
                            wd_CoolingCapa = wd_CoolingCapa * ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                            // The out parameter receives inside_DBT from the lookup, not the
                            // humidity value checked above.
                            pd_InHmdty = inside_DBT;
                        }
                        else
                        {
                            // When the check above fails, wb_OK is set false, which ends the loop
                            // and makes the method report failure.
                            wb_OK = false;
                        }
                    }
                    // Example: if index 0 gives -1.2, the loop tries index 1. If index 1 is also
                    // negative, that value stays and is set to 0 below.
                    if (!wb_OK || wd_CoolingCapa >= 0) break;
                }
            }


            // A negative capacity left after both tries is reported as 0, while the return value
            // stays true.
            wd_CoolingCapa = wd_CoolingCapa < 0 ? 0 : wd_CoolingCapa;
            return wb_OK;
        }
        /// <summary>
        /// Old 외기냉방기 냉방 용량 계산 기존 방법 (엔탈피 차 를 이용한 계산)
        /// 현열비 부분 어렵움
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pi_InsideIdx"></param>
        /// <param name="pd_OutsideDBT"></param>
        /// <param name="pd_OutsideWBT"></param>
        /// <returns></returns>
        public double Calc_OutdoorAirUnitCapa_Cooling_Old(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, double pd_OutsideWBT)
        {
            // The converter is used only for the airflow conversion.
            UnitConversion o_UnitMethod = new UnitConversion();
            double wd_CoolingCapa = 0, wd_H;
            System.Data.DataTable dtTable;

            // 기본 실내기 풍량
            dtTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            // With no spec row, the method returns 0.
            if (dtTable.Rows.Count > 0)
            {
                double wd_Airflow = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTable.Rows[0]["FanAirFlow_L"].ToString());
                wd_Airflow = o_UnitMethod.CnvertStd2m3hAirflow(wd_Airflow);

                // 실내기 방향제시
                dtTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", pi_InsideIdx);
                // dtTable is reused for the indoor enthalpy lookup in mode "C" at pi_InsideIdx. If
                // there is no row, the result stays 0.
                if (dtTable.Rows.Count > 0)
                {
                    // Only the first row's Enthalpy is used.
                    wd_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTable.Rows[0]["Enthalpy"].ToString());

                    // 옥외 엔탈피
                    if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_OutsideBlw_Enthalpy(pd_OutsideDBT, pd_OutsideWBT, out double wd_OutH))
                    {
                        // This older version uses outdoor minus indoor enthalpy, the opposite
                        // order from the method above. Negative results are set to 0 before the
                        // capacity coefficient is applied.
                        wd_CoolingCapa = wd_Airflow * gd_AirDensity * (wd_OutH - wd_H) / 3600;
                        // Clamping here, before the coefficient, keeps a negative difference from
                        // being scaled. The final clamp below then matters only if the coefficient
                        // itself is negative.
                        if (wd_CoolingCapa < 0)
                        {
                            wd_CoolingCapa = 0;
                        }
                        // CapaCoeff : 35'C W/protoDB(기준, 냉방기준) 용량보정계수
                        wd_CoolingCapa *= ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                    }
                }
            }
            // The same clamp runs on every path, including those where no lookup succeeded and the
            // value is already 0.
            wd_CoolingCapa = wd_CoolingCapa < 0 ? 0 : wd_CoolingCapa;
            return wd_CoolingCapa;
        }

    }
}
