/*
 * Works out capacities and air states for an outdoor air-conditioning system and settles which
 * outdoor model and indoor table a calculation keeps. The outside-air unit methods take a spec
 * airflow and a discharge temperature from the database and turn them into heating or sensible
 * capacity. The psychrometric helpers convert between dry-bulb, wet-bulb and relative humidity,
 * each with two formula sets chosen by a flag. Fan spec rows give airflow limits and capacity
 * coefficients. OutdoorSystemizedCalc drives OutdoorSystemizedCalc_Main, which runs
 * OutdoorSystemizedCalc_Body on copies of the outdoor row and the indoor table, keeps one result,
 * and stores its percentage in the shared field gd_recPct.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;


namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /**
        * 
        * @param {string} Indoor.INDR_Model	
        * @param {int} Indoor.Inside_Idx	
        * @param {double} Outdoor.DBT_O
        * @return {double }Indoor.AirFlow	H 시의 Capa
        * 
        *  	 
        * <code>
        *	 SELECT A.FanAirFlow_L FROM TABLE_2 A
        *	 WHERE A.INDR_Model= ps_INDR_Model; 
        *  SELECT A.DBT_C FROM TABLE_4 A          Heating 기능사항서 .xlsx
        *	 WHERE A.Indx=  pi_InsideIdx
        *		 AND A.RunMode ='H';
        *
        *	 TC(kw) = 풍량 * 1.2(공기밀도) * 1.006(공기비열) * (토출구온도 - 0"Pg(c)" ) / 3600 * 기기계수(H) 
        * </code>	 
        * 
        */
        public double Calc_OutdoorAirUnitCapa_Heating(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT)
        {
            // Needed only to convert the spec airflow into m3/h before it goes into the capacity
            // formula.
            UnitConversion UC = new UnitConversion();

            // Stays 0 when either lookup returns no rows, so a model or index that is not found
            // gives zero capacity rather than an error.
            double ld_CapaH = 0.0;
            // The model string is turned into an int with a default of 0, and that int is the key
            // for the spec lookup.
            DataTable dtInside1 = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtInside1.Rows.Count > 0)
            {
                // Only the first row is read, and FanAirFlow_L is used even for the heating
                // figure.
                double ld_AirFlow_H = STC_GLB.Cnvrt_Double(dtInside1.Rows[0]["FanAirFlow_L"].ToString());
                ld_AirFlow_H = UC.CnvertStd2m3hAirflow(ld_AirFlow_H);

                // The "H" run mode chooses the heating discharge temperature row for this inside
                // index.
                DataTable dtInside2 = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("H", pi_InsideIdx);
                if (dtInside2.Rows.Count > 0)
                {
                    double ld_DBT_C = STC_GLB.Cnvrt_Double(dtInside2.Rows[0]["DBT_C"].ToString());

                    // Heating capacity is airflow times density times specific heat times
                    // (discharge minus outside), divided by 3600 to go from per hour to per
                    // second. If the fields hold 1.2 and 1.006, then 600 m3/h with a 30 K rise
                    // gives 600*1.2*1.006*30/3600 = 6.036.
                    ld_CapaH = ld_AirFlow_H * gd_AirDensity * gd_AirSpHeat * (ld_DBT_C - pd_OutsideDBT) / 3600;
                    // When outside air is warmer than the discharge air the difference is
                    // negative, so heating capacity is floored at 0 before the model coefficient
                    // is applied.
                    if (ld_CapaH < 0)
                    {
                        ld_CapaH = 0;
                    }
                    // The heating coefficient for the model scales the already-clamped value.
                    ld_CapaH *= STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("H", ps_INDR_Model);

                }
            }
            // A second floor, so that a negative coefficient from the lookup still cannot give a
            // negative result.
            ld_CapaH = ld_CapaH < 0 ? 0 : ld_CapaH;
            return ld_CapaH;
        }

        /**
        * 
        * @param {string} Indoor.INDR_Model	
        * @param {int} Indoor.Inside_Idx	
        * @param {double} Outdoor.DBT_O
        * @param {double}    Outdoor.WBT_O
        * @return {double} Indoor.SC	토출구셔터 실내기 SC 값  (분리 구해 합해줌 )
        * 
        *  	 
        * <code>
        *	 SELECT A.FanAirFlow_L FROM TABLE_2 A
        *	 WHERE A.INDR_Model= ps_INDR_Model; 
        *  SELECT A.DBT_C FROM TABLE_4 A          Heating 기능사항서 .xlsx
        *	 WHERE A.Indx=  pi_InsideIdx
        *		 AND A.RunMode ='C';
        *
        *	 SC(kw) = 풍량 * 1.2(공기밀도) * 1.006(공기비열) * (Pg(c),O"- 토출구온도") / 3600 * 기기계수(c)
        * </code>	 
        * 
        */
        public double Calc_OutdoorAirUnitCapa_SC(string ps_INDR_Model, int pi_InsideIdx, double pd_OutsideDBT, double pd_OutsideWBT)
        {
            // Converts the spec airflow to m3/h, the same way the heating method does.
            UnitConversion UC = new UnitConversion();
            // Stays 0 when the indoor spec or the cooling discharge row is missing.
            double ld_SC = 0.0;
            DataTable dtInside1 = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dtInside1.Rows.Count > 0)
            {
                double ld_AirFlow_C = STC_GLB.Cnvrt_Double(dtInside1.Rows[0]["FanAirFlow_L"].ToString());
                ld_AirFlow_C = UC.CnvertStd2m3hAirflow(ld_AirFlow_C);

                // The "C" run mode chooses the cooling discharge temperature for this inside
                // index.
                DataTable dtInside2 = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", pi_InsideIdx);
                if (dtInside2.Rows.Count > 0)
                {
                    double ld_DBT_C = STC_GLB.Cnvrt_Double(dtInside2.Rows[0]["DBT_C"].ToString());

                    // The sign is the reverse of the heating formula: outside minus discharge. For
                    // example, 600 m3/h cooled from 33 to 18 gives 600*1.2*1.006*15/3600 = 3.018
                    // if the fields hold 1.2 and 1.006.
                    ld_SC = ld_AirFlow_C * gd_AirDensity * gd_AirSpHeat * (pd_OutsideDBT - ld_DBT_C) / 3600;
                    // Discharge air warmer than outside air would give negative sensible capacity,
                    // so it is floored at 0.
                    if (ld_SC < 0)
                    {
                        ld_SC = 0;
                    }
                    ld_SC *= STC_GLB.mgo_Dba.Get_OAU_CapaCoeff("C", ps_INDR_Model);
                }
            }

            // Floors again after the coefficient, as in the heating method.
            ld_SC = ld_SC < 0 ? 0 : ld_SC;
            return ld_SC;
        }

        #region 기존 항목들

        /// <summary>
        /// calcRelativeHumidity
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_WB"></param>
        /// <param name="pb_former"></param>
        /// <returns></returns>
        public double calcRelativeHumidity(double pd_DB, double pd_WB, bool pb_former = false)
        {
            //Former
            double P, lambda, A, B, vP, vPb, diffTAbs;
            // pb_former picks the base-10 vapour pressure form with a fixed psychrometer constant.
            // Otherwise the exponential Magnus form is used, with a coefficient that grows with
            // the wet-bulb temperature.
            if (pb_former)
            {
                P = 1013.25;//Atmosphericpressure(hPa)
                lambda = 0.0008;
                A = 7.5;
                B = 237.3;

                // The former form uses the absolute bulb difference, so swapping DB and WB gives
                // the same depression.
                diffTAbs = Math.Abs(pd_DB - pd_WB);

                //Formula of Vaporpressure
                vP = 6.11 * Math.Pow(10, ((A * pd_DB) / (B + pd_DB)));

                // Wet-bulb saturation pressure minus the psychrometer term gives the actual vapour
                // pressure. Dividing it by the dry-bulb saturation pressure gives RH.
                vPb = 6.11 * Math.Pow(10, ((A * pd_WB) / (B + pd_WB)));
                vPb -= lambda * P * diffTAbs;
                // Guard against dividing by zero; returns 0 instead.
                if (vP == 0)
                {
                    return 0;
                }

                //Formula of RelativeHumidity
                return (vPb / vP) * 100;
            }

            //Latter

            double p0 = 1013.23876; //표준대기(기압)
            double LambdaA = 0.00066; //건습구정수1
            double LambdaB = 0.00115; //건습구정수2
            double A_ = 17.67; //Magnus공식상수A
            double B_ = 243.5; //Magnus공식상수B
            // The signed difference is used here, unlike the former branch. A wet bulb above the
            // dry bulb raises vPb_ and pushes RH above 100.
            double diffT = pd_DB - pd_WB;

            //Formula of Vaporpressure
            double vP_ = 6.112 * Math.Pow(Math.E, (A_ * pd_DB) / (B_ + pd_DB));

            // Actual vapour pressure from the wet bulb. When DB equals WB the subtraction is 0, so
            // the ratio is exactly 100.
            double vPb_ = 6.112 * Math.Pow(Math.E, (A_ * pd_WB) / (B_ + pd_WB));
            // The (1 + LambdaB * WB) factor lets the psychrometer coefficient vary with wet-bulb
            // temperature.
            vPb_ -= LambdaA * p0 * diffT * (1 + LambdaB * pd_WB);

            // Guard against dividing by zero; returns 0 instead.
            if (vP_ == 0)
            {
                return 0;
            }

            //Formula of RelativeHumidity
            return (vPb_ / vP_) * 100;
        }

        /// <summary>
        /// CnvertDB2WBTemp
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_RH"></param>
        /// <param name="pb_former"></param>
        /// <returns></returns>
        public double CnvertDB2WBTemp(double pd_DB, double pd_RH, bool pb_former = false)
        {
            // Finds the wet bulb by bisection. It searches between -273.15 and the dry bulb for
            // the temperature whose psychrometric vapour pressure equals the actual vapour
            // pressure RH% * es(DB).
            double P, lambda, A, B;
            double vP;
            double vPb = 0.0;
            double Tb = 0.0;
            // The bounds are shared by both formula branches, and each branch returns before the
            // other could reuse them.
            double offsetLower = -273.15;
            double offsetUpper = pd_DB;

            //Former
            if (pb_former)
            {
                P = 1013.25;//Atmosphericpressure(hPa)
                lambda = 0.0008;
                A = 7.5;
                B = 237.3;

                //Formula of Vaporpressure
                vP = 6.11 * Math.Pow(10, ((A * pd_DB) / (B + pd_DB)));
                // Actual vapour pressure is the saturation pressure at DB scaled by RH. At RH 100
                // it equals the target at Tb = DB, so the search closes on the dry bulb.
                vP = vP * pd_RH / 100;

                // Each pass halves the bracket. If the 1e-7 pressure tolerance is never met, the
                // loop stops after 1000 halvings and returns the last midpoint.
                for (int i = 0; i < 1000; i++)
                {
                    Tb = (offsetLower + offsetUpper) / 2;
                    vPb = 6.11 * Math.Pow(10, ((A * Tb) / (B + Tb)));
                    vPb -= lambda * P * (pd_DB - Tb);
                    // A computed pressure below the target means the wet bulb lies higher, so the
                    // lower bound moves up. Otherwise the upper bound moves down.
                    if (vP > vPb)
                    {
                        offsetLower = Tb;
                    }
                    else
                    {
                        offsetUpper = Tb;
                    }

                    // Stops early once the pressure difference is below 1e-7 hPa.
                    if (Math.Abs(vP - vPb) < 0.0000001)
                    {
                        break;
                    }
                }
                // Returns the midpoint of the final pass, not a bound.
                return Tb;
            }

            //Latter
            double p0 = 1013.23876; //표준대기(기압)
            double LambdaA = 0.00066; //건습구정수1
            double LambdaB = 0.00115; //건습구정수2
            double A_ = 17.67; //Magnus공식상수A
            double B_ = 243.5; //Magnus공식상수B

            //Formula of Vaporpressure
            double vP_ = 6.112 * Math.Pow(Math.E, (A_ * pd_DB) / (B_ + pd_DB));
            // Target vapour pressure for the Magnus branch, scaled by RH exactly as in the former
            // branch.
            vP_ = vP_ * pd_RH / 100;
            double Tb_ = 0.0;
            double vPb_ = 0.0;
            // Same bisection as above, with the Magnus saturation form and the WB-dependent
            // psychrometer coefficient evaluated at the trial temperature.
            for (int i = 0; i < 1000; i++)
            {
                Tb_ = (offsetLower + offsetUpper) / 2;
                vPb_ = 6.112 * Math.Pow(Math.E, (A_ * Tb_) / (B_ + Tb_));
                // The trial temperature Tb_ goes into both the depression and the (1 + LambdaB *
                // T) factor.
                vPb_ -= LambdaA * p0 * (pd_DB - Tb_) * ((1 + LambdaB * Tb_));
                if (vP_ > vPb_)
                {
                    offsetLower = Tb_;
                }
                else
                {
                    offsetUpper = Tb_;
                }

                if (Math.Abs(vP_ - vPb_) < 0.0000001)
                {
                    break;
                }
            }
            // Returns the last midpoint, whether the loop ended by tolerance or by the iteration
            // cap.
            return Tb_;
        }

        /// <summary>
        /// CnvertWB2DBTemp
        /// </summary>
        /// <param name="pd_WB"></param>
        /// <param name="pd_RH"></param>
        /// <param name="pb_former"></param>
        /// <returns></returns>
        public double CnvertWB2DBTemp(double pd_WB, double pd_RH, bool pb_former = false)
        {
            // Finds the dry bulb with a coarse scan and then a fine scan. Each step measures
            // |psychrometric vapour pressure - RH% * es(t)| and stops at the first local minimum
            // of that difference.
            if (pb_former)
            {
                double P = 1013.25;//Atmosphericpressure(hPa)
                double lambda = 0.0008;
                double A = 7.5;
                double B = 237.3;

                // This takes 237.3 directly rather than B; both hold the same value.
                double vPb = 6.11 * Math.Pow(10, ((A * pd_WB) / (237.3 + pd_WB)));
                // A sliding window of the last three trial temperatures and their differences. A
                // minimum counts only when the middle entry is no larger than both neighbours.
                double[] arr_t = new double[3];
                double[] arr_f = new double[3];
                int int_n = 200;
                double upPoint = pd_WB + 20;
                // 200 steps across 20 K, so the coarse scan moves 0.1 K at a time from WB up to WB
                // + 20.
                double t_stp = 20.0 / int_n;
                double t = pd_WB;
                int j = 0;

                while (true)
                {
                    // Since t starts at WB and only increases, Math.Abs(t - pd_WB) equals the
                    // plain difference here.
                    double vP = vPb - lambda * P * Math.Abs(t - pd_WB);
                    double vS = 6.11 * Math.Pow(10, ((A * t) / (B + t)));
                    double vD = (pd_RH / 100) * vS;
                    double diff = Math.Abs(vP - vD);

                    // Once three samples exist, the oldest is dropped, the new one is appended,
                    // and the middle is tested.
                    if (j >= 3)
                    {
                        for (int h = 0; h < 2; h++)
                        {
                            arr_t[h] = arr_t[h + 1];
                            arr_f[h] = arr_f[h + 1];

                        }

                        arr_t[2] = t;
                        arr_f[2] = diff;

                        if (arr_f[1] <= arr_f[0] && arr_f[1] <= arr_f[2])
                        {
                            break;
                        }
                    }
                    else
                    {
                        // The first three samples fill the window in order, and the minimum test
                        // runs once the third is stored.
                        arr_t[j] = t;
                        arr_f[j] = diff;

                        if (j == 2)
                        {
                            if (arr_f[1] <= arr_f[0] && arr_f[1] <= arr_f[2])
                            {
                                break;
                            }
                        }
                    }

                    t = t + t_stp;  // Iteration
                    j++;

                    // Stops when the scan passes WB + 20 without finding a minimum. The window
                    // then holds the last three samples.
                    if (t > upPoint)
                    {
                        break;
                    }
                }

                // If the coarse minimum is not already within 1e-7, the span between the window's
                // outer samples is rescanned. With 0.1 K coarse steps that span is 0.2 K, split
                // into 200 steps of 0.001 K.
                if (arr_f[1] >= 0.0000001)
                {
                    double downPoint_ = arr_t[0];
                    upPoint = arr_t[2];
                    t_stp = (arr_t[2] - arr_t[0]) / int_n;
                    t = downPoint_;
                    // j is reset so the window is refilled from scratch. The three slots are
                    // overwritten before the first test, so coarse values do not leak in.
                    j = 0;
                    while (true)
                    {
                        double vP = vPb - lambda * P * Math.Abs(t - pd_WB);
                        double vS = 6.11 * Math.Pow(10, ((A * t) / (B + t)));
                        double vD = (pd_RH / 100) * vS;
                        double diff = Math.Abs(vP - vD);

                        if (j >= 3)
                        {
                            for (int h = 0; h < 2; h++)
                            {
                                arr_t[h] = arr_t[h + 1];
                                arr_f[h] = arr_f[h + 1];
                            }

                            arr_t[2] = t;
                            arr_f[2] = diff;

                            if (arr_f[1] <= arr_f[0] && arr_f[1] <= arr_f[2])
                            {
                                break;
                            }
                        }
                        else
                        {
                            arr_t[j] = t;
                            arr_f[j] = diff;

                            if (j == 2)
                            {
                                if (arr_f[1] <= arr_f[0] && arr_f[1] <= arr_f[2])
                                {
                                    break;
                                }
                            }
                        }

                        t = t + t_stp;  // Iteration
                        j++;

                        if (t > upPoint)
                        {
                            break;
                        }
                    }
                }

                // Returns the newest window sample, which lies one step past the middle sample
                // that passed the minimum test.
                return arr_t[2];
            }

            //Latter
            double p0 = 1013.23876; //표준대기(기압)
            double LambdaA = 0.00066; //건습구정수1
            double LambdaB = 0.00115; //건습구정수2
            double A_ = 17.67; //Magnus공식상수A
            double B_ = 243.5; //Magnus공식상수B

            // Wet-bulb saturation pressure in the Magnus form. It does not change during either
            // scan.
            double vPb_ = 6.112 * Math.Pow(Math.E, (A_ * pd_WB) / (B_ + pd_WB));
            double[] arr_t_ = new double[3];
            double[] arr_f_ = new double[3];
            int int_n_ = 200;
            double upPoint_ = pd_WB + 20;
            double t_stp_ = 20.0 / int_n_;
            double t_ = pd_WB;
            int j_ = 0;
            while (true)
            {

                // Uses the signed difference, and the coefficient factor is evaluated at the wet
                // bulb, not at the trial temperature.
                double vP_ = vPb_ - LambdaA * p0 * (t_ - pd_WB) * ((1 + LambdaB * pd_WB));
                double vS_ = 6.112 * Math.Pow(Math.E, (A_ * t_) / (B_ + t_));
                double vD_ = (pd_RH / 100) * vS_;
                double diff_ = Math.Abs(vP_ - vD_);

                // Same three-sample sliding window and local-minimum test as the former branch.
                if (j_ >= 3)
                {
                    
                    for (int h = 0; h < 2; h++)
                    {
                        arr_t_[h] = arr_t_[h + 1];
                        arr_f_[h] = arr_f_[h + 1];
                    }

                    arr_t_[2] = t_;
                    arr_f_[2] = diff_;

                    if (arr_f_[1] <= arr_f_[0] && arr_f_[1] <= arr_f_[2])
                    {
                        break;
                    }
                }
                else
                {
                    arr_t_[j_] = t_;
                    arr_f_[j_] = diff_;

                    if (j_ == 2)
                    {
                        if (arr_f_[1] <= arr_f_[0] && arr_f_[1] <= arr_f_[2])
                        {
                            break;
                        }
                    }
                }

                t_ = t_ + t_stp_;  // Iteration
                j_ = j_ + 1;

                // The coarse scan is limited to WB + 20 K.
                if (t_ > upPoint_)
                {
                    break;
                }
            }

            // Refines between the outer samples of the coarse window at 1/200 of that span, unless
            // the coarse minimum is already within 1e-7.
            if (arr_f_[1] >= 0.0000001)
            {
                double downPoint_2_ = arr_t_[0];
                upPoint_ = arr_t_[2];
                t_stp_ = (arr_t_[2] - arr_t_[0]) / int_n_;
                t_ = downPoint_2_;
                j_ = 0;
                while (true)
                {
                    // Same residual as the coarse scan, so both passes seek the minimum of the
                    // same function.
                    double vP_ = vPb_ - LambdaA * p0 * (t_ - pd_WB) * (1 + LambdaB * pd_WB);
                    double vS_ = 6.112 * Math.Pow(Math.E, (A_ * t_) / (B_ + t_));
                    double vD_ = (pd_RH / 100) * vS_;
                    double diff_ = Math.Abs(vP_ - vD_);

                    if (j_ >= 3)
                    {
                        for (int h = 0; h < 2; h++)
                        {
                            arr_t_[h] = arr_t_[h + 1];
                            arr_f_[h] = arr_f_[h + 1];
                        }

                        arr_t_[2] = t_;
                        arr_f_[2] = diff_;

                        if (arr_f_[1] <= arr_f_[0] && arr_f_[1] <= arr_f_[2])
                        {
                            break;
                        }
                    }
                    else
                    {
                        arr_t_[j_] = t_;
                        arr_f_[j_] = diff_;

                        if (j_ == 2)
                        {
                            if (arr_f_[1] <= arr_f_[0] && arr_f_[1] <= arr_f_[2])
                            {
                                break;
                            }
                        }
                    }

                    t_ = t_ + t_stp_;  // Iteration
                    j_++;

                    if (t_ > upPoint_)
                    {
                        break;
                    }
                }
            }
            // Returns the newest sample of the last window, as in the former branch.
            return arr_t_[2];
        }

        /// <summary>
        /// get_IndoorCoolingActCapacity_Table
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <param paramOrder="#3">out pd_TC</param>
        /// <param paramOrder="#4">out pd_SC</param>
        /// <returns></returns>
        public bool get_IndoorCoolingActCapacity_Table(
            string ps_INDR_Model, double pd_OutDBT, double pd_InDBT
            , out double pd_TC, out double pd_SC)
        {
            // Both outputs start at 0 before the lookup, which assigns them through its own out
            // parameters.
            pd_TC = 0.0;
            pd_SC = 0.0;

            //Check TC
            string ls_TblName = Utils._Indoor_TCCapa;

            bool rtnValue;
            // The table name and inputs pass straight to the database lookup, and its boolean
            // result is returned unchanged.
            rtnValue = STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity(
                ls_TblName, ps_INDR_Model
                , pd_OutDBT, pd_InDBT
                , out pd_TC, out pd_SC);

            return rtnValue;
        }

        /// <summary>
        /// get_IndoorHeatingActCapacity_Table
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <param name="pd_HC"></param>
        /// <returns></returns>
        public bool get_IndoorHeatingActCapacity_Table(
            string ps_INDR_Model, double pd_OutDBT, double pd_InDBT
            , out double pd_HC)
        {
            // Starts at 0 before the lookup assigns it.
            pd_HC = 0.0;

            //Check HC
            string ls_TblName = Utils._Indoor_HCCapa;

            bool rtnValue;
            // Passes the indoor heating capacity table name and both temperatures through, and
            // returns the lookup's result as is.
            rtnValue = STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity(
                ls_TblName, ps_INDR_Model
                , pd_OutDBT, pd_InDBT, out pd_HC);

            return rtnValue;
        }

        /// <summary>
        /// get_OutdoorActCapacity_Table
        /// </summary>
        /// <param name="pi_OutDR_Type"></param>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pd_Pct"></param>
        /// <param name="pd_OutDBT"></param>
        /// <param name="pd_InDBT"></param>
        /// <param name="pd_Capa"></param>
        /// <returns></returns>
        public bool get_OutdoorActCapacity_Table(
            int pi_OutDR_Type, string ps_OutDR_Model, int pi_Kind
            , double pd_Pct, double pd_OutDBT, double pd_InDBT
            , out double pd_Capa)
        {
            // Capacity starts at 0 before the lookup assigns it.
            pd_Capa = 0.0;

            string ls_TblName = Utils._Outdoor_TCCapa;
            // Kind 0 reads the cooling capacity table and any other kind reads the heating table.
            if (pi_Kind != 0)
            {
                ls_TblName = Utils._Outdoor_HCCapa;
            }

            bool rtnValue;
            rtnValue = STC_GLB.mgo_Dba.Get_OutdoorActCapacity(
                ls_TblName, ps_OutDR_Model, pi_Kind, pd_Pct
                , pd_OutDBT, pd_InDBT, out pd_Capa);

            // Only kind 1 is scaled by a defrosting coefficient. That coefficient is found by
            // series, outdoor type and the default wet bulb derived from the outside dry bulb in
            // "H" mode. For example, 28.0 with a coefficient of 0.9 gives 25.2. The scaling does
            // not depend on the lookup's return value.
            if (pi_Kind == 1)
            {
                UnitConversion UC = new UnitConversion();
                double _lf_T1 = STC_GLB.Cnvrt_Double(UC.getDafaultDBT2WBT("H", pd_OutDBT));
                double lf_coefc = STC_GLB.mgo_Dba.Get_M_Defrosting_Coefficient(Utils._Series, pi_OutDR_Type, _lf_T1);
                pd_Capa = (pd_Capa * lf_coefc);
            }

            return rtnValue;
        }

        /// <summary>
        /// AIrFlowRestriction
        /// </summary>
        /// <param name="pdr_Indoor"></param>
        /// <param name="TblName"></param>
        /// <param name="pd_C_Coeff"></param>
        /// <param name="pd_H_Coeff"></param>
        /// <returns></returns>
        public int AIrFlowRestriction(DataRow pdr_Indoor, string TblName, out double pd_C_Coeff, out double pd_H_Coeff)
        {
            // The coefficients default to 1, so a caller that multiplies by them changes nothing
            // when the method returns 0 or -1.
            pd_C_Coeff = 1;
            pd_H_Coeff = 1;

            // Returns 0 when the restriction does not apply, -1 when it applies but the unit fails
            // the airflow check, and 1 when the unit passes and both coefficients were set.
            int rtnIndex = 0;

            //토출구 셔터제어 여부 판단
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                // Reads the first preference row, so that table must hold at least one row.
                return 0;   //Don't Use
            }
            int li_INDR_Type = STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Type"].ToString());
            if (STC_GLB.mgo_Dba.Is_dispAirFlow(li_INDR_Type, Utils._Series) == false)
            {
                return 0;   //Don't Use
            }
            if (TblName == "")
            {
                return 0;   //Don't Use
            }
            // Units marked with FutureFlag 1 are left out of the restriction.
            if (STC_GLB.Cnvrt_int(0, pdr_Indoor["FutureFlag"].ToString()) == 1)    //Reserved Pg(c),- Pg(c),“
            {
                return 0;   //Don't Use
            }

            //제품의 풍량이 범위 1차 체크
            rtnIndex = -1;
            string ls_Pressure = pdr_Indoor["Pressure"].ToString();

            
            // Rows with order 1 and order 2 for this series, table and pressure give the two
            // points whose StcPress and values are passed to LineApproximation along with the
            // unit's own pressure.
            DataTable dtBF = STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(
                Utils._Series, TblName, ls_Pressure, 1);
            if (dtBF.Rows.Count > 0)
            {
                DataTable dtAF = STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(
                    Utils._Series, TblName, ls_Pressure, 2);
                if (dtAF.Rows.Count > 0)
                {
                    double ld_StcPress = STC_GLB.Cnvrt_Double(ls_Pressure);
                    double ld_AirFlow_H = STC_GLB.Cnvrt_Double(pdr_Indoor["AirFlow"].ToString());

                    double ld_BF_StcPress = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["StcPress"].ToString());
                    double ld_BF_AirFlow_H = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["AirFlow"].ToString());

                    double ld_AF_StcPress = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["StcPress"].ToString());
                    double ld_AF_AirFlow_H = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["AirFlow"].ToString());

                    // The airflow limit at the unit's static pressure comes from the two rows'
                    // AirFlow values.
                    double ld_MaxLimit_AirFlow_H = STC_GLB.LineApproximation(ld_BF_StcPress, ld_AF_StcPress, ld_BF_AirFlow_H, ld_AF_AirFlow_H, ld_StcPress);

                    // An airflow equal to the limit still passes.
                    if (ld_AirFlow_H <= ld_MaxLimit_AirFlow_H)
                    {
                        double ld_BF_AC_Coeff = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["AC_Coeff"].ToString());
                        double ld_AF_AC_Coeff = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["AC_Coeff"].ToString());

                        // The cooling and heating coefficients come from the same two pressure
                        // points, taken from the AC_Coeff and AH_Coeff columns.
                        pd_C_Coeff = STC_GLB.LineApproximation(ld_BF_StcPress, ld_AF_StcPress, ld_BF_AC_Coeff, ld_AF_AC_Coeff, ld_StcPress);

                        double ld_BF_AH_Coeff = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["AH_Coeff"].ToString());
                        double ld_AF_AH_Coeff = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["AH_Coeff"].ToString());

                        pd_H_Coeff = STC_GLB.LineApproximation(ld_BF_StcPress, ld_AF_StcPress, ld_BF_AH_Coeff, ld_AF_AH_Coeff, ld_StcPress);

                        rtnIndex = 1;   //Selection
                    }
                }
            }

            return rtnIndex;
        }

        /// <summary>
        /// Calc_AIrFlow_HiLow
        /// </summary>
        /// <param name="pdr_Indoor"></param>
        /// <param name="TblName"></param>
        /// <param name="AirFlow_H"></param>
        /// <param name="AirFlow_L"></param>
        /// <returns></returns>
        public bool Calc_AIrFlow_HiLow(DataRow pdr_Indoor, string TblName
            , out double AirFlow_H, out double AirFlow_L)
        {
            // -999 marks that no airflow was worked out. Both outputs keep it when the fan rows
            // are missing.
            AirFlow_H = -999; //XX price
            AirFlow_L = -999; //XX price

            //토출구 셔터제어 여부 판단
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                // False is returned only for these two checks. Every other path returns true, even
                // when both outputs are still -999.
                return false;   //Don't Use
            }
            int li_INDR_Type = STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Type"].ToString());
            if (STC_GLB.mgo_Dba.Is_dispAirFlow(li_INDR_Type, Utils._Series) == false)
            {
                return false;   //Don't Use
            }

            //제품의 풍량이 범위 1차 체크
            string ls_Pressure = pdr_Indoor["Pressure"].ToString();
            DataTable dtBF = STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(
                Utils._Series, TblName, ls_Pressure, 1);
            if (dtBF.Rows.Count > 0)
            {
                DataTable dtAF = STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(
                    Utils._Series, TblName, ls_Pressure, 2);
                if (dtAF.Rows.Count > 0)
                {
                    // The unit's static pressure is the value at which both the high and the low
                    // airflow are evaluated.
                    double ld_Crt_Pressure = STC_GLB.Cnvrt_Double(ls_Pressure);

                    //Hi
                    double ld_BF_StcPress_H = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["StcPress"].ToString());
                    double ld_BF_AirFlow_H = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["AirFlow"].ToString());
                    double ld_AF_StcPress_H = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["StcPress"].ToString());
                    double ld_AF_AirFlow_H = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["AirFlow"].ToString());

                    AirFlow_H = STC_GLB.LineApproximation(
                        ld_BF_StcPress_H, ld_AF_StcPress_H, ld_BF_AirFlow_H, ld_AF_AirFlow_H, ld_Crt_Pressure);

                    //Low
                    if (dtBF.Rows[0]["AirFlow_L"].ToString() == ""
                        || dtAF.Rows[0]["AirFlow_L"].ToString() == "")
                    {
                        AirFlow_L = -999; //XX price
                    }
                    else
                    {
                        // The high-airflow locals are reused to hold the AirFlow_L values for the
                        // low result.
                        ld_BF_AirFlow_H = STC_GLB.Cnvrt_Double(dtBF.Rows[0]["AirFlow_L"].ToString());
                        ld_AF_AirFlow_H = STC_GLB.Cnvrt_Double(dtAF.Rows[0]["AirFlow_L"].ToString());

                        AirFlow_L = STC_GLB.LineApproximation(
                            ld_BF_StcPress_H, ld_AF_StcPress_H, ld_BF_AirFlow_H, ld_AF_AirFlow_H, ld_Crt_Pressure);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Set_Indoor2gdt_Indoor
        /// </summary>
        /// <param name="w_ConnectList"></param>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pdt_IndoorOriginl"></param>
        public void Set_Indoor2gdt_Indoor(List<string> w_ConnectList, DataTable pdt_Indoor, DataTable pdt_IndoorOriginl)
        {
            // Set when at least one listed indoor already exists in pdt_Indoor. Only then are the
            // saved PercialFlg values written back.
            bool existsPCFlg = false;       //PCFlag가 설정되어 있다 :true, 설정되지 않았다 :false
            string ls_xOutdoor = "";

            DataRow dr_Outdoor;

            // Entry 0 of the connection list is the outdoor index. It is matched with the series
            // on the outdoor table's two-column key to get the outdoor unit name.
            dr_Outdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { w_ConnectList[0], Utils._Series });
            if (dr_Outdoor != null)
            {
                ls_xOutdoor = dr_Outdoor["Outdr_UName"].ToString();
            }

            //기존 Outdoor 및 Indoor 조회하여 임시 저장
            //gdt_Indoor와 Indoorpdr_Outdoor의 PCFlg가 설정되어 있다면 false를 true로 변경해줌
            int[] int_PCFlgArry = new int[w_ConnectList.Count];
            for (int i = 0; i < w_ConnectList.Count; i++)
            {
                int_PCFlgArry[i] = 0; //초기화
                if (i != 0)
                {
                    // The saved flags must be read before pdt_Indoor is cleared, because
                    // afterwards only the original table remains.
                    DataRow dr_Indoor = pdt_Indoor.Rows.Find(new object[] { Convert.ToInt32(w_ConnectList[i]), Utils._Series });
                    if (dr_Indoor != null)
                    {
                        int_PCFlgArry[i] = STC_GLB.Cnvrt_int(0, dr_Indoor["PercialFlg"].ToString());
                        // Once any indoor is found, every listed indoor's flag is rewritten. For
                        // list [7, 3, 5] where only 3 is found with flag 1, indoor 3 gets 1 and
                        // indoor 5 gets 0.
                        existsPCFlg = true;
                    }
                }
            }

            //Indoor 삭제
            pdt_Indoor.Rows.Clear();

            //Outdoor Indoor 갱신
            int int_Cyl = 0;
            // int_Cyl is the position in the list, so indoors get CnectOrder 1, 2, ... in list
            // order.
            foreach (string st in w_ConnectList)
            {
                if (int_Cyl != 0)
                {
                    // Find must return a row for every listed indoor, because the assignments that
                    // follow use it directly. The fields are written on the original table's row,
                    // and a copy is then imported.
                    DataRow dr_IndoorOriginl = pdt_IndoorOriginl.Rows.Find(new object[] { Convert.ToInt32(st), Utils._Series });
                    dr_IndoorOriginl["Outdr_Index"] = Convert.ToInt32(w_ConnectList[0]);
                    dr_IndoorOriginl["CnectOrder"] = int_Cyl;
                    dr_IndoorOriginl["xOutdoor"] = ls_xOutdoor;
                    if (existsPCFlg == true)
                    {
                        dr_IndoorOriginl["PercialFlg"] = int_PCFlgArry[int_Cyl];
                    }
                    pdt_Indoor.ImportRow(dr_IndoorOriginl);
                }
                int_Cyl++;
            }
        }

        /// <summary>
        /// OutdoorSystemizedCalc
        /// </summary>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        public void OutdoorSystemizedCalc(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // The permission kind, MA flag and permission rate decide whether the main calculation
            // runs once or twice.
            int li_PermissionKind = STC_GLB.Cnvrt_int(0, pdr_Outdoor["PermissionKind"].ToString());
            int li_MA_Flag = STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            double ld_PermissionRate = STC_GLB.Cnvrt_Double(pdr_Outdoor["PermissionRate"].ToString());

            //
            // Pg(c),O=0 부등, 허용률 설정 할 수 있음, MA_Flag=0: MaxCapacity로 계산 , Pg(c),O=1 동등, 100% 설정 할 수 없음, MA_Flag=1: CurrCapacity로 계산 
            // Pg(c),O= 부등허용률 계산시에만 적용 , 2PG: 제한, 1: 허용, Outdr_Status=O 계산전 , 1: 계산후
            //
            // MA_Flag=0
            //     ┌PermissionKind=0
            //     │       ┌Y── PermissionRate=0 ──┐
            //     │ Y    ┌N      ┌MaxCapa=240  N────┤ Pg(c),
            //     └MA_Flag ─┤ Capa, Actcapa=120,... │       ├──→PermissionRate=60 → MA_Flag=1→ 허용률 Capa Actcapa 계산
            //             └ Y─────PermissionRate=60 ┘   N────┴→Pg(c), → 허용률 Capa Actcapa 계산
            //         N──→ 허용률 Capa
            //
            // MA_Flag=1
            //     ┌PermissionKind=0
            //     │       ┌Y── PermissionRate=0 ──┐
            //     │ Y    ┌N      ┌CurrCapa=210  N────┤ Pg(c),
            //     └MA_Flag ─┤ Capa, Actcapa=105,... │       ├──→PermissionRate=60 → MA_Flag=1 → 허용률 Capa, Actcapa 계산
            //             └ Y─────PermissionRate=60 ┘   N────┴→ Pg(c),계산
            //         N──→ 허용률 Capa

            if (li_PermissionKind == 0 && li_MA_Flag == 0 && ld_PermissionRate > 0)
            {
                pdr_Outdoor["PermissionRate"] = 0.0;
                // pdt_Indoor is passed by ref and may be replaced, so the second pass works on the
                // table the first pass produced.
                OutdoorSystemizedCalc_Main(pdr_Outdoor, ref pdt_Indoor);

                // Main copies the chosen result into pdr_Outdoor, so this status is the one the
                // first pass produced.
                if (STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Status"].ToString()) == 0)
                {
                    pdr_Outdoor["PermissionRate"] = ld_PermissionRate; //복원
                    pdr_Outdoor["MA_Flag"] = 1;
                    OutdoorSystemizedCalc_Main(pdr_Outdoor, ref pdt_Indoor);
                    // MA_Flag goes back to 0 after the second pass, so the stored row keeps its
                    // original flag.
                    pdr_Outdoor["MA_Flag"] = 0; //복원
                }
                else
                {
                    // The rate is restored even when no second pass runs, so the row never keeps
                    // the forced 0.
                    pdr_Outdoor["PermissionRate"] = ld_PermissionRate; //복원
                }
            }
            else
            {
                OutdoorSystemizedCalc_Main(pdr_Outdoor, ref pdt_Indoor);
            }
        }

        /// <summary>
        /// OutdoorSystemizedCalc_Main
        /// </summary>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        public void OutdoorSystemizedCalc_Main(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // With no indoors the outdoor is marked with status 2 and zero connection. The model
            // is cleared only when MA_Flag is not "1", so a row with MA_Flag "1" keeps its model.
            if (pdt_Indoor.Rows.Count == 0)
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                pdr_Outdoor["ActConnect"] = 0.0;
                if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                {
                    pdr_Outdoor["Outdr_Model"] = 0;
                    pdr_Outdoor["xModelName"] = "";
                }
                return;
            }

            //----------------------------------호환 체크----------------------------------
            if (Check_HeatingOnly_CoolingOnly_Outdoor(pdr_Outdoor, pdt_Indoor) == false)
            {
                Utils._errorMessage = "";
                Utils._errorIndex = 3080;   //※ 상호호환 불가조건
                pdr_Outdoor["Outdr_Status"] = 2;
                pdr_Outdoor["ActConnect"] = 0.0;
                if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                {
                    pdr_Outdoor["Outdr_Model"] = 0;
                    pdr_Outdoor["xModelName"] = "";
                }
                return;
            }
            // Called with the outdoor index before either body pass runs.
            CM.Delete_HeatExchgrCapa_Hold(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Index"].ToString()));
            
            //-----chon khung cua chinh no
            DataRow transit_stable_Outdoor = Utils._dstOutdoor.Tables[0].NewRow();
            DataRow transit_except_Small_Outdoor = Utils._dstOutdoor.Tables[0].NewRow();
            transit_stable_Outdoor.ItemArray = pdr_Outdoor.ItemArray;
            transit_except_Small_Outdoor.ItemArray = pdr_Outdoor.ItemArray;

            // The indoor copies get the two extra int columns the body passes use.
            // Need_ExceptSmallIndoor reads Cnect_Restrct, so the columns must exist before it
            // runs.
            System.Data.DataTable transit_stable_Indoor = pdt_Indoor.Copy();
            transit_stable_Indoor.Columns.Add("Cnect_Restrct", typeof(int));
            transit_stable_Indoor.Columns.Add("Mixed_Restrict", typeof(int));

            System.Data.DataTable transit_except_Small_Indoor = pdt_Indoor.Copy();
            transit_except_Small_Indoor.Columns.Add("Cnect_Restrct", typeof(int));
            transit_except_Small_Indoor.Columns.Add("Mixed_Restrict", typeof(int));

            double ld_recPct_Stable;
            // Mode 0 runs the stable pass. Its percentage becomes gd_recPct unless the
            // except-small result is chosen below.
            int Result_stable = OutdoorSystemizedCalc_Body(0, ref transit_stable_Outdoor, ref transit_stable_Indoor, out ld_recPct_Stable);
            gd_recPct = ld_recPct_Stable;

            int Result_Last = 0;

            // kiem tra inverter
            int Flag_V3TYPE = DA.Get_V3TypeFlag(pdr_Outdoor["Outdr_Type"].ToString());
            // The except-small pass is tried only when the value obtained for Outdr_Type is
            // neither 1 nor 2 and the stable result shows restricted indoors over the required
            // percentage.
            if (Flag_V3TYPE != 1 && Flag_V3TYPE != 2 && Need_ExceptSmallIndoor(transit_stable_Outdoor, transit_stable_Indoor, ld_recPct_Stable))
            {

 
                double ld_recPct_ExceptSmall;
                int Result_Except_Small_Indoor = OutdoorSystemizedCalc_Body(1, ref transit_except_Small_Outdoor, ref transit_except_Small_Indoor, out ld_recPct_ExceptSmall);
                
                // Both select orders are looked up with the stable result's outdoor type, and each
                // uses its own result's model.
                int ResultStableModel = STC_GLB.Cnvrt_int(0, transit_stable_Outdoor["Outdr_Type"].ToString());
                int stableMode_OrdreValue = STC_GLB.Cnvrt_int(0, transit_stable_Outdoor["Outdr_Model"].ToString());
                int ExcepSmallModel_OrdreValue = STC_GLB.Cnvrt_int(0, transit_except_Small_Outdoor["Outdr_Model"].ToString());

                int ResultStablePriceSortValue = STC_GLB.mgo_Dba.get_Outdoor_Select_Order(Utils._Series, ResultStableModel, stableMode_OrdreValue);
                int ResultExcepSmallProSortValue = STC_GLB.mgo_Dba.get_Outdoor_Select_Order(Utils._Series, ResultStableModel, ExcepSmallModel_OrdreValue);
                // The except-small result wins when its body result is 0 or more and either the
                // stable result is negative or its select order is strictly lower. With orders
                // stable 5 and except-small 3 it wins; with equal orders the stable result is
                // kept.
                if (Result_Except_Small_Indoor >= 0)
                {
                    if (Result_stable >= 0)
                    {
                        if (ResultExcepSmallProSortValue < ResultStablePriceSortValue)
                        {
                            Result_Last = 1;
                            gd_recPct = ld_recPct_ExceptSmall;
                        }

                    }
                    else
                    {
                        Result_Last = 1;
                        gd_recPct = ld_recPct_ExceptSmall;
                    }
                }

            }
            if (Result_Last == 0)
            {
                // Copying ItemArray needs both rows to share the outdoor table's column layout,
                // which holds because both scratch rows were created from that table.
                pdr_Outdoor.ItemArray = transit_stable_Outdoor.ItemArray;
                // Assigning through ref swaps in a copy for the caller's table reference, so rows
                // the caller held from the old table are no longer part of the result.
                pdt_Indoor = transit_stable_Indoor.Copy();
            }
            else
            {
                pdr_Outdoor.ItemArray = transit_except_Small_Outdoor.ItemArray;
                pdt_Indoor = transit_except_Small_Indoor.Copy();
            }
            // Whenever the chosen indoor table includes a future unit, SlmPPFlg is forced to 0.
            if (CM.IsInclude_FutureUnit(pdt_Indoor))
            {
                pdr_Outdoor["SlmPPFlg"] = 0; //비미builder로
            }
            // The helper columns are removed, so the caller gets back the indoor table's original
            // schema.
            pdt_Indoor.Columns.Remove(pdt_Indoor.Columns["Cnect_Restrct"]);
            pdt_Indoor.Columns.Remove(pdt_Indoor.Columns["Mixed_Restrict"]);


        }

        /// <summary>
        /// True only when the outdoor's Connect is above the required percentage, at least one
        /// indoor has a nonzero Cnect_Restrct, and no restricted indoor has a nonzero MA_Flag.
        /// </summary>
        private bool Need_ExceptSmallIndoor(DataRow pdr_Outdoor, System.Data.DataTable pdt_Indoor, double pd_req_Pct)
        {
            bool needExceptSmallIndoor = false;
            // Connect must be strictly above the percentage; equal values skip the scan and return
            // false.
            if (STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString()) > pd_req_Pct)
            {
                foreach (System.Data.DataRow row_Indoor in pdt_Indoor.Rows)
                {
                    if (STC_GLB.Cnvrt_int(0, row_Indoor["Cnect_Restrct"].ToString()) != 0)
                    {
                        needExceptSmallIndoor = true;
                        // A restricted indoor with MA_Flag set cancels the result and ends the
                        // scan. For flags [1, 1] with MA [0, 1], the first row sets true and the
                        // second resets it to false.
                        if (STC_GLB.Cnvrt_int(0, row_Indoor["MA_Flag"].ToString()) != 0)
                        {
                            needExceptSmallIndoor = false;
                            break;
                        }
                    }
                }
            }
            return needExceptSmallIndoor;
        }

        #endregion
    }
}
