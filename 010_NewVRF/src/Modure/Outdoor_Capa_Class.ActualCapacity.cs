/*
 * Computes actual cooling, heating and sensible capacities and writes them to data rows or out
 * parameters. Indoor rows take one of two routes. In the formula route, a ratio from
 * CalcIndoorActualCapaRatio scales the row's base capacity and CalcSensibleCapacity derives the
 * sensible part. In the table route, capacities are read per model. CalcOutdoorActualCapa sums
 * capacity over the modules of a combination and corrects each module through lookups, IsC2One and
 * After_HeatingCapaCalc_Eqsn2. Calc_SHCRatio solves the sensible ratio by bisection over AIRDEN1,
 * AIRENTA1 and AIRWTA1, while the ratio and outdoor methods set the class fields gd_real_cnctPct
 * and gi_HrFlag.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {

        #region 2013löN7ŚÄď˙
        /// <summary>
        /// Fills Act_TC, Act_HC and Act_SC of one indoor row, rounded to one decimal. Types of
        /// 30000 and above skip every correction and copy Req_TC, Req_HC and Req_SC. Other types
        /// start from Rer_TC and Rer_HC and multiply by the capacity ratio, the airflow restriction
        /// coefficient of the fan table named in wdtRowMS, and the flow-level coefficients.
        /// HC_Coeff is applied to cooling only. Example: Rer_TC 5.6, ratio 0.95, airflow 1, flow
        /// level 0.9 and HC_Coeff 1 give 4.788, stored as 4.8.
        /// </summary>
        private void Calc_Indoor_Actual_Capacity(DataRow wdtRowMS, ref  DataRow wdtRow, double HC_Coeff = 1.0)
        {
            UnitConversion uc = new UnitConversion();

            int wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());

            if (wi_Indr_Type >= 30000)
            {
                wdtRow["Act_TC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_TC"].ToString()), 1);
                wdtRow["Act_HC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_HC"].ToString()), 1);
                wdtRow["Act_SC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_SC"].ToString()), 1);
                return;
            }

            int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            // Temp_C is read in the standard unit and RHumidity is paired with it to produce the
            // value passed on as the indoor wet-bulb temperature.
            double wd_Temp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());
            double wd_Temp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["RHumidity"].ToString());

            // CnvertDB2WBTemp is given degrees Celsius, so the value is converted before the call
            // and the result is converted back to the standard unit.
            double wd_TDB0_C = uc.CnvertTempStd2DegC(wd_Temp_C);
            double wd_Rh_Indr_C = wd_Temp_H;

            double wd_Wbt_Indr_C = CnvertDB2WBTemp(wd_TDB0_C, wd_Rh_Indr_C, false);
            wd_Wbt_Indr_C = uc.CnvertTempDegC2Std(wd_Wbt_Indr_C);
            double wd_Dbt_Indr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());
            // Rounding through doundDegDispUnit and parsing back means the ratio calculation sees
            // the wet-bulb value at display precision rather than full precision.
            wd_Wbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(wd_Wbt_Indr_C));

            double wd_TC_Ratio;
            double wd_HC_Ratio;

            // blImprove is left at its default of true, so the outdoor temperatures passed here
            // are replaced inside the call by the default outdoor conditions; only the types and
            // indoor temperatures change the ratios.
            CalcIndoorActualCapaRatio(gi_OutDR_Type, gd_Dbt_Outdr_C, gd_Wbt_Outdr_H,
                                 wi_Indr_Type, wd_Wbt_Indr_C, wd_Dbt_Indr_H, out wd_TC_Ratio, out wd_HC_Ratio);


            double wd_AirFlowCoeff_C = 1;
            double wd_AirFlowCoeff_H = 1;
            string ps_TblName = wdtRowMS["Fan_Table"].ToString();

            AIrFlowRestriction(wdtRow, ps_TblName, out wd_AirFlowCoeff_C, out wd_AirFlowCoeff_H);


            // Base capacities come from the Rer_TC and Rer_HC columns, not from the Req_TC and
            // Req_HC columns used by the early return above.
            double IndrAct_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Rer_TC"].ToString()) * wd_TC_Ratio * wd_AirFlowCoeff_C;
            double IndrAct_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Rer_HC"].ToString()) * wd_HC_Ratio * wd_AirFlowCoeff_H;

            //ň»ěďŃˇńłĽÓżěÄŁĘ˝ąýÂË

            double[] flowlevel_coeff = DA.Get_FlowLevel_Coeff(wdtRow, 0);

            IndrAct_TC *= flowlevel_coeff[0];
            IndrAct_HC *= flowlevel_coeff[1];

            //łýČ·ąýÂËÖĐŁ¬ČýąłĽÓżěÄŁĘ˝ąýÂË

            IndrAct_TC *= HC_Coeff;

            // Sensible capacity is derived after all cooling multipliers, so it scales with them;
            // a negative error code from Calc_SHCRatio reaches Act_SC as it is.
            double IndrAct_SC = CalcSensibleCapacity(IndrAct_TC, wd_TC_Ratio, wd_Temp_C, wd_Wbt_Indr_C, wdtRowMS);

            wdtRow["Act_TC"] = Utils.RoundNumber(IndrAct_TC, 1);
            wdtRow["Act_HC"] = Utils.RoundNumber(IndrAct_HC, 1);
            wdtRow["Act_SC"] = Utils.RoundNumber(IndrAct_SC, 1);
        }

        /// <summary>
        /// Recomputes only Act_SC from the Act_TC already stored in the row; types of 30000 and
        /// above are left untouched. The temperature steps repeat those of
        /// Calc_Indoor_Actual_Capacity, so both methods feed the same ratio and wet-bulb value into
        /// CalcSensibleCapacity.
        /// </summary>
        private void Calc_Indoor_Actual_SC(DataRow wdtRowMS, ref  DataRow wdtRow)
        {
            UnitConversion uc = new UnitConversion();

            int wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());

            if (wi_Indr_Type < 30000)
            {

                int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

                double wd_Temp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());
                double wd_Temp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["RHumidity"].ToString());

                double wd_TDB0_C = uc.CnvertTempStd2DegC(wd_Temp_C);
                double wd_Rh_Indr_C = wd_Temp_H;

                double wd_Wbt_Indr_C = CnvertDB2WBTemp(wd_TDB0_C, wd_Rh_Indr_C, false);
                wd_Wbt_Indr_C = uc.CnvertTempDegC2Std(wd_Wbt_Indr_C);
                double wd_Dbt_Indr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());
                wd_Wbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(wd_Wbt_Indr_C));

                double wd_TC_Ratio;
                double wd_HC_Ratio;

                CalcIndoorActualCapaRatio(gi_OutDR_Type, gd_Dbt_Outdr_C, gd_Wbt_Outdr_H,
                                     wi_Indr_Type, wd_Wbt_Indr_C, wd_Dbt_Indr_H, out wd_TC_Ratio, out wd_HC_Ratio);

                // If Act_TC was written by Calc_Indoor_Actual_Capacity it is already rounded to
                // one decimal, so this sensible result can differ slightly from the one computed
                // there.
                double IndrAct_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Act_TC"].ToString());

                double IndrAct_SC = CalcSensibleCapacity(IndrAct_TC, wd_TC_Ratio, wd_Temp_C, wd_Wbt_Indr_C, wdtRowMS);

                wdtRow["Act_SC"] = Utils.RoundNumber(IndrAct_SC, 1);

            }

        }

        #region 2015löN7ŔýżâÄŁĐÍ
        /// <summary>
        /// Table-based cooling route. It reads total and sensible capacity for the model at the
        /// given outdoor temperature and the row's Temp_C, then scales both by the cooling airflow
        /// coefficient. Results are rounded to two decimals, unlike the one decimal of the formula
        /// route. The fan table name comes from the caller rather than from wdtRowMS.
        /// </summary>
        private void Calc_Indoor_Actual_TCCapacity_Table(double Dbt_Outdr_C, string ps_TblName, ref  DataRow wdtRow)
        {


            int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            double wd_Temp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());

            double wd_AirFlowCoeff_C = 1;
            double wd_AirFlowCoeff_H = 1;

            AIrFlowRestriction(wdtRow, ps_TblName, out wd_AirFlowCoeff_C, out wd_AirFlowCoeff_H);


            double IndrAct_TC = 0;
            double IndrAct_SC = 0;
            // Temperatures are passed in the standard unit, with no conversion to Celsius as in
            // the formula route.
            get_IndoorCoolingActCapacity_Table(wi_Indr_Model.ToString(), Dbt_Outdr_C, wd_Temp_C, out IndrAct_TC, out IndrAct_SC);

            IndrAct_TC *= wd_AirFlowCoeff_C;
            IndrAct_SC *= wd_AirFlowCoeff_C;

            wdtRow["Act_TC"] = Utils.RoundNumber(IndrAct_TC, 2);
            wdtRow["Act_SC"] = Utils.RoundNumber(IndrAct_SC, 2);
        }

        /// <summary>
        /// Heating counterpart of the table route. Only Act_HC is written, scaled by the heating
        /// airflow coefficient and rounded to two decimals; Act_TC and Act_SC keep their values.
        /// </summary>
        private void Calc_Indoor_Actual_HCCapacity_Table(double Dbt_Outdr_H, string ps_TblName, ref  DataRow wdtRow)
        {
            int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            double wd_Temp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());

            double wd_AirFlowCoeff_C = 1;
            double wd_AirFlowCoeff_H = 1;

            AIrFlowRestriction(wdtRow, ps_TblName, out wd_AirFlowCoeff_C, out wd_AirFlowCoeff_H);


            double IndrAct_HC = 0;
            get_IndoorHeatingActCapacity_Table(wi_Indr_Model.ToString(), Dbt_Outdr_H, wd_Temp_H, out IndrAct_HC);

            IndrAct_HC *= wd_AirFlowCoeff_H;

            wdtRow["Act_HC"] = Utils.RoundNumber(IndrAct_HC, 2);
        }
        #endregion
        #endregion 2013löN7ü}Ś“

        #region ŃŁńÚ»účřöĐÄÜĽĆËă
        /// <summary>
        /// Returns ratios of computed to rated capacity for the outdoor model that backs an indoor
        /// type. Both ratios start at 1 and stay 1 when no base outdoor row or no spec row is
        /// found. With blImprove true, the outdoor temperatures given are overwritten by the first
        /// default outdoor row, so a caller that needs its own outdoor temperatures must pass
        /// false. Rated values are converted to kW and temperatures to Celsius before RJCapa_Cooler
        /// and RJCapa_Heater run.
        /// </summary>
        public void CalcIndoorActualCapaRatio(int pi_OutDR_Type, double Dbt_Outdr_C, double Wbt_Outdr_H,
                                      int pi_INDR_Type, double Wbt_Indr_C, double Dbt_Indr_H,
                                      out double TC_Ratio, out double HC_Ratio, bool blImprove = true)
        {
            UnitConversion uc = new UnitConversion();

            // Ăż¸öÄŁĐÍ¶ÔÓ¦µÄÓĐ¶¨ÖĆ·ç»úŁ¬ĽĹŁ¬Ë®±Ă
            DataTable dt_M_Indr_Base_Outdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Indr_Base_Outdr(Utils._Series, pi_OutDR_Type, pi_INDR_Type);

            // Sets class fields: the connection percentage is fixed at 100 here, while
            // CalcOutdoorActualCapa stores the caller's value, so the field holds whatever the
            // last of the two methods wrote.
            gd_real_cnctPct = 100;
            gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pi_OutDR_Type.ToString());

            TC_Ratio = 1;
            HC_Ratio = 1;

            if (blImprove)
            {
                DataTable dt_outdoorDefaultCond = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor("");

                int li_TempUnit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)eSetUnit.mw_SetTemperature]].ToString());
                Dbt_Outdr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_outdoorDefaultCond.Rows[0]["Temp_C"].ToString());
                Wbt_Outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_outdoorDefaultCond.Rows[0]["Temp_H"].ToString());
            }

            // When several base rows match, only the first one is used.
            if (dt_M_Indr_Base_Outdr.Rows.Count > 0)
            {
                int pi_OutDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_M_Indr_Base_Outdr.Rows[0]["OutDR_Model"].ToString());

                DataTable dt_OutdoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);

                if (dt_OutdoorSpec.Rows.Count > 0)
                {
                    double pd_C_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_OutdoorSpec.Rows[0]["C_Capa"].ToString());
                    pd_C_Capa = uc.CnvertStd2KWCapacity(pd_C_Capa);//ĽÓ×˘ÍęÄÜÁ¦.stdunit =21070.8 kw =18213.548

                    double WINC = pd_C_Capa;
                    double pd_CAPC0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_OutdoorSpec.Rows[0]["C_CPI0"].ToString());
                    pd_CAPC0 = uc.CnvertStd2KWCapacity(pd_CAPC0);


                    // WKWER is the rated capacity plus the C_CPI0 value, both in kW, and is passed
                    // to RJCapa_Cooler next to them.
                    double WKWER = pd_C_Capa + pd_CAPC0;




                    double pd_H_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_OutdoorSpec.Rows[0]["H_Capa"].ToString());
                    pd_H_Capa = uc.CnvertStd2KWCapacity(pd_H_Capa);


                    double WINH = pd_H_Capa;

                    double pd_CPI0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_OutdoorSpec.Rows[0]["H_CPI0"].ToString());
                    pd_CPI0 = uc.CnvertStd2KWCapacity(pd_CPI0);


                    double WPH = pd_CPI0;

                    double pd_fan1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_OutdoorSpec.Rows[0]["H_CAPE0"].ToString());
                    pd_fan1 = uc.CnvertStd2KWCapacity(pd_fan1);

                    double TCapacity = RJCapa_Cooler(pi_OutDR_Model, WINC,
                                              uc.CnvertTempStd2DegC(Wbt_Indr_C), uc.CnvertTempStd2DegC(Dbt_Outdr_C), pd_C_Capa, WKWER, pd_CAPC0);
                    // Example: a rated 28 kW and a computed 26.6 kW give a TC_Ratio of 0.95.
                    TC_Ratio = TCapacity / pd_C_Capa;




                    double THCapacity = RJCapa_Heater(pi_OutDR_Model, WINH,
                        uc.CnvertTempStd2DegC(Dbt_Indr_H), uc.CnvertTempStd2DegC(Wbt_Outdr_H), pd_H_Capa, pd_fan1, WPH);

                    double HCCoeff=0;
                    // The coefficient lookup uses outdoor type 0, 100 percent connection and
                    // temperatures in the standard unit; when it finds nothing the coefficient
                    // falls back to 1.
                    if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CapacityCoefficient("M_HCCapaCoeff", 0, Utils._Series, 100,
                        Wbt_Outdr_H, Dbt_Indr_H, out HCCoeff))
                    {
                        HCCoeff = 1;
                    }




                    // Example: 30 kW computed, a coefficient of 0.9 and 32 kW rated give 0.84375.
                    HC_Ratio = (THCapacity * HCCoeff / pd_H_Capa);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sums actual cooling and heating capacity over the module rows of the outdoor
        /// combination, in the standard capacity unit, then applies the TC_Coeff and HC_Coeff of
        /// wdtRowMS to the totals. pi_MaxCntr limits how many rows are summed, and 0 means all;
        /// with 3 rows and pi_MaxCntr 2, only the first two count. cnctPct scales the capacity
        /// passed to the formulas and selects coefficients, while this method only stores
        /// real_cnctPct in gd_real_cnctPct. The table flag of the outdoor type chooses between
        /// lookup tables and the RJCapa formulas.
        /// </summary>
        public void CalcOutdoorActualCapa(int pi_OutDR_Type, DataRow wdtRowMS,
                                      double cnctPct, double real_cnctPct, double Dbt_Outdr_C, double Wbt_Outdr_H,
                                      double Wbt_Indr_C, double Dbt_Indr_H, out double Act_TC, out double Act_HC, int pi_MaxCntr = 0)
        {
            UnitConversion uc = new UnitConversion();

            gd_real_cnctPct = real_cnctPct;
            gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pi_OutDR_Type.ToString());
            int wi_Table_Flag = DA.Get_Table_Flag(pi_OutDR_Type.ToString());

            string Outdoor = wdtRowMS["OutDR_Model"].ToString();

            Act_TC = 0;
            Act_HC = 0;
            int wiExeCnt = 0;

            DataTable dt_OutdoorComb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombSpec(Outdoor);
            // With the table flag set, a multi-module combination may be replaced by a single row
            // for the whole model.
            dt_OutdoorComb = Change_OneOutdoorModel(Outdoor, dt_OutdoorComb, wi_Table_Flag);

            foreach (DataRow wdtRowComb in dt_OutdoorComb.Rows)
            {
                wiExeCnt++;

                if (pi_MaxCntr != 0 && wiExeCnt > pi_MaxCntr)
                    break;

                double pd_C_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["C_Capa"].ToString());
                pd_C_Capa = uc.CnvertStd2KWCapacity(pd_C_Capa);

                // The rated capacity is scaled by the connection percentage: 28 kW at 130 gives
                // 36.4 kW.
                double WINC = pd_C_Capa * cnctPct / 100;

                double pd_CAPC0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["C_CPI0"].ToString());
                pd_CAPC0 = uc.CnvertStd2KWCapacity(pd_CAPC0);


                double WKWER = pd_C_Capa + pd_CAPC0;

                double pd_H_Capa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["H_Capa"].ToString());

                pd_H_Capa = uc.CnvertStd2KWCapacity(pd_H_Capa);
                double WINH = pd_H_Capa * cnctPct / 100;

                double pd_CPI0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["H_CPI0"].ToString());
                pd_CPI0 = uc.CnvertStd2KWCapacity(pd_CPI0);


                double pd_fan1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["H_CAPE0"].ToString());
                pd_fan1 = uc.CnvertStd2KWCapacity(pd_fan1);



                int pi_OutDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRowComb["OutDR_Model"].ToString());

                //żŐµ÷µÄŔäÁż(Ă»ÓĐ¶¨ŔÖ¶Č)
                double TCapacity = 0D;

                if (wi_Table_Flag == 1)
                {
                    // The table route takes temperatures in the standard unit and its result is
                    // not converted; the formula route works in kW and Celsius and converts its
                    // result back.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorActCapacity("M_Outdoor_TCCapa", wdtRowComb["OutDR_Model"].ToString(), 0, cnctPct, Dbt_Outdr_C, Wbt_Indr_C, out TCapacity);
                }
                else
                {
                    TCapacity = RJCapa_Cooler(pi_OutDR_Model, WINC, uc.CnvertTempStd2DegC(Wbt_Indr_C), uc.CnvertTempStd2DegC(Dbt_Outdr_C),
                                                     pd_C_Capa, WKWER, pd_CAPC0);
                    TCapacity = uc.CnvertKW2StdCapacity(TCapacity);
                }

                //ČČÁż¸řşóĽĆËă
                int wiNeedIHrCoeff = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed2Calc_afterOutdrCapaCalc(pi_OutDR_Model, "C");

                // The mode from IsNeed2Calc_afterOutdrCapaCalc selects the cooling correction.
                // Mode 1 applies the consumption compensation with the C1 and C2 coefficients,
                // mode 2 multiplies by a rate from Get_CmpHCCoeff, and any other value leaves the
                // capacity as computed.
                if (wiNeedIHrCoeff > 0)
                {
                    double dFan1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["Fan1"].ToString());
                    // Consumption is the class field gd_Pw_Consumption, converted from kW, plus
                    // this module's Fan1 value; the field is read as it stands at this point for
                    // every module.
                    double dPw_ConsumptionSum = uc.CnvertKW2StdCapacity(gd_Pw_Consumption) + dFan1;

                    if (wiNeedIHrCoeff == 1)   //ŔÔŔäżŐ˝řÓĐ˛ąłĄ
                    {
                        double dChangeVal = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed_OutdooeCapaCompensation(pi_OutDR_Model, uc.CnvertTempStd2DegC(Dbt_Outdr_C), dPw_ConsumptionSum);

                        // A positive dChangeVal means compensation applies; zero or below keeps
                        // TCapacity unchanged.
                        if (dChangeVal > 0)
                        {
                            double dC1Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C1Coeff(pi_OutDR_Model, uc.CnvertTempStd2DegC(Dbt_Outdr_C));
                            double dC2Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C2Coeff(pi_OutDR_Model, uc.CnvertTempStd2DegC(Dbt_Outdr_C), cnctPct);


                            // Example: TCapacity 100, a consumption sum of 12, dChangeVal 10 and
                            // C1 2 give dTCapacity2 = 100 - (12 - 10) × 2 = 96.
                            double dTCapacity2 = TCapacity - (dPw_ConsumptionSum - dChangeVal) * dC1Coeff;

                            // A C2 of 1 or less scales the reduced capacity directly, for example
                            // 96 × 0.95 = 91.2.
                            if (dC2Coeff <= 1)
                            {
                                TCapacity = dTCapacity2 * dC2Coeff;
                            }
                            else
                            {
                                // A C2 above 1 may not lift the result above the uncorrected
                                // capacity: with C2 1.1, 96 × 1.1 = 105.6 exceeds 100, so 96 is
                                // kept. Otherwise IsC2One decides whether C2 is dropped.
                                if (TCapacity < dTCapacity2 * dC2Coeff)
                                {
                                    TCapacity = dTCapacity2;
                                }
                                else if (IsC2One(pi_OutDR_Model, WINC, uc.CnvertTempStd2DegC(Wbt_Indr_C), uc.CnvertTempStd2DegC(Dbt_Outdr_C), pd_C_Capa, WKWER, pd_CAPC0, cnctPct, dFan1))
                                {
                                    TCapacity = dTCapacity2;
                                }
                                else
                                {
                                    TCapacity = dTCapacity2 * dC2Coeff;
                                }
                            }
                        }
                    }
                    else if (wiNeedIHrCoeff == 2)  //ĘčÇţÖÜÎ§ąýŔä(ŃůżŞ70Ł­)
                    {

                        double dCalcRate2 = 1.0;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CmpHCCoeff("C", Utils._Series, pi_OutDR_Model, cnctPct,
                            Dbt_Outdr_C, Wbt_Indr_C, out dCalcRate2);
                        // The rate from Get_CmpHCCoeff, looked up with standard-unit temperatures,
                        // multiplies the capacity directly.
                        TCapacity *= dCalcRate2;
                    }
                }

                // Cooling is summed after the per-module correction and before the TC_Coeff
                // scaling of the total.
                Act_TC += TCapacity;

                //ČČÁż˛»ÓĐâÉáĐ(żŐµ÷ĆľµÄ)â•×ó
                double THCapacity = 0D;

                if (wi_Table_Flag == 1)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorActCapacity("M_Outdoor_HCCapa", wdtRowComb["OutDR_Model"].ToString(), 1, cnctPct, Wbt_Outdr_H, Dbt_Indr_H, out THCapacity);
                }
                else
                {
                    THCapacity = RJCapa_Heater(pi_OutDR_Model, WINH,
                        uc.CnvertTempStd2DegC(Dbt_Indr_H), uc.CnvertTempStd2DegC(Wbt_Outdr_H), pd_H_Capa, pd_fan1, pd_CPI0);
                    THCapacity = uc.CnvertKW2StdCapacity(THCapacity);
                }
                //ČČÁż¸řşóĽĆËă

                double dFan2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowComb["Fan1"].ToString());
                // Heating consumption uses gd_Pw_Consumption_H plus the module's Fan1 value, built
                // the same way as for cooling.
                double dPw_ConsumptionSum_H = uc.CnvertKW2StdCapacity(gd_Pw_Consumption_H) + dFan2;

                wiNeedIHrCoeff = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed2Calc_afterOutdrCapaCalc(pi_OutDR_Model, "H");

                // Heating mode 1 applies the series coefficient at the outdoor temperature. It
                // then caps the result at the capacity computed for a fixed outdoor temperature of
                // 13.5 °C with that temperature's own coefficient, so the module keeps the smaller
                // of the two values.
                if (wiNeedIHrCoeff == 1) //ŔŔË®ČČÁż˛»ÓĐ˛ąłĄŁ¬ÓÉÓÚżŐµ÷ÄŁĐÍÖ÷ŇŞÓĐ˛ąłĄ
                {
                    double dHCCoeff1 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdr_HcCoefficient(Utils._Series, pi_OutDR_Model, Wbt_Outdr_H);

                    THCapacity *= dHCCoeff1;

                    double dOutDTemp = 13.5;

                    double dTmpHCapacity = RJCapa_Heater(pi_OutDR_Model, WINH,
                        uc.CnvertTempStd2DegC(Dbt_Indr_H), dOutDTemp, pd_H_Capa, pd_fan1, pd_CPI0);
                    double dHCCoeff2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdr_HcCoefficient(Utils._Series, pi_OutDR_Model, uc.CnvertTempDegC2Std(dOutDTemp));
                    dTmpHCapacity *= dHCCoeff2;
                    dTmpHCapacity = uc.CnvertKW2StdCapacity(dTmpHCapacity);

                    // Example: 40 after the coefficient against a cap of 36 leaves 36.
                    if (THCapacity > dTmpHCapacity)
                        THCapacity = dTmpHCapacity;

                }
                else if (wiNeedIHrCoeff == 2)  //ŔäČČ˛»ÓĐ˛ăłĄŁ¬ÓÉÓÚżŐµ÷żÉÄÜÖ÷ŇŞÓĐ˛ăłĄ
                {
                    // Mode 2 multiplies by the consumption limit factor of
                    // After_HeatingCapaCalc_Eqsn2, which depends on the HP column, and by the
                    // Get_CmpHCCoeff rate.
                    double dChangeVal = After_HeatingCapaCalc_Eqsn2(uc.CnvertTempStd2DegC(Wbt_Outdr_H), dPw_ConsumptionSum_H, wdtRowComb["HP"].ToString());

                    double dCalcRate2 = 1.0;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CmpHCCoeff("H", Utils._Series, pi_OutDR_Model, cnctPct,
                        Wbt_Outdr_H, Dbt_Indr_H, out dCalcRate2);
                    THCapacity = THCapacity * dChangeVal * dCalcRate2;
                }

                // Every module, whatever its mode, is scaled by the defrosting coefficient for the
                // outdoor type and by the HC capacity coefficient; the latter falls back to 1 when
                // the lookup fails.
                double dCalcRate = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Defrosting_Coefficient(Utils._Series, pi_OutDR_Type, Wbt_Outdr_H);
                double dHCCoeff = 0;
                string ls_TableName = "M_HCCapaCoeff";
                if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CapacityCoefficient(ls_TableName, pi_OutDR_Type, Utils._Series, cnctPct,
                    Wbt_Outdr_H, Dbt_Indr_H, out dHCCoeff))
                {
                    dHCCoeff = 1;
                }


                Act_HC = Act_HC + THCapacity * dHCCoeff * dCalcRate;
            }

            // A TC_Coeff or HC_Coeff of zero is treated as 1, so the total is left unscaled.
            double HCRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["TC_Coeff"].ToString());
            if (HCRate == 0)
                HCRate = 1;

            Act_TC = Act_TC * HCRate;

            HCRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["HC_Coeff"].ToString());
            if (HCRate == 0)
                HCRate = 1;

            Act_HC = Act_HC * HCRate;

        }

        /// <summary>
        /// Returns a copy of the combination table, so the caller's table is not modified. When the
        /// table flag is 1, the combination has more than one row and the two-argument
        /// Get_OutdoorActCapacity returns true for the model, the rows are replaced by the model's
        /// single spec row. The capacity is then looked up once for the whole unit. The spec values
        /// are assigned by position through ItemArray, so the spec table must match the combination
        /// table's column layout.
        /// </summary>
        private DataTable Change_OneOutdoorModel(string ps_OutDR_Model, DataTable pdt_OutdoorComb, int pi_TableFlag)
        {
            DataTable dt_OutdoorComb = pdt_OutdoorComb.Copy();

            if (pi_TableFlag == 1 && pdt_OutdoorComb.Rows.Count > 1)
            {
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorActCapacity("M_Outdoor_TCCapa", ps_OutDR_Model))
                {
                    int wi_OutDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
                    DataTable wdt_OutdoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(wi_OutDR_Model);

                    if (wdt_OutdoorSpec.Rows.Count > 0)
                    {
                        // Clear removes rows but keeps the columns, so the new row takes the
                        // combination table's schema.
                        dt_OutdoorComb.Clear();
                        DataRow wdtRow = dt_OutdoorComb.NewRow();
                        wdtRow.ItemArray = wdt_OutdoorSpec.Rows[0].ItemArray;
                        dt_OutdoorComb.Rows.Add(wdtRow);
                    }
                }
            }

            return dt_OutdoorComb;
        }

        /// <summary>
        /// Returns a factor of 1 or less that limits capacity when consumption exceeds a cap. HP 4
        /// or 5 use a cap of 5.28 kW below a temperature of 40 and 4.84 kW from 40 up; HP 6 uses
        /// 5.72 kW and 4.84 kW; any other HP returns 1. Pw_Consumption must be in the standard
        /// capacity unit, because the caps are converted into it before comparing.
        /// </summary>
        private double After_CoolingCapaCalc_Eqsn2(double Dbt_OutDry_C, double Pw_Consumption, string ps_HP)
        {
            UnitConversion uc = new UnitConversion();
            double dConvert1 = 40;//ąéşýgoTW.cs1341ĐĐ
            double dCAPC = 0;
            double dChangeVal = 1.0;
            int wi_HP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_HP);

            if (wi_HP == 4 || wi_HP == 5)
            {
                if (Dbt_OutDry_C < dConvert1)
                {
                    dCAPC = uc.CnvertKW2StdCapacity(5.28);
                }
                else
                {
                    dCAPC = uc.CnvertKW2StdCapacity(4.84);
                }
                if (Pw_Consumption > dCAPC)
                {
                    dChangeVal = dCAPC / Pw_Consumption;
                }
            }
            else if (wi_HP == 6)
            {
                if (Dbt_OutDry_C < dConvert1)
                {
                    dCAPC = uc.CnvertKW2StdCapacity(5.72);
                }
                else
                {
                    dCAPC = uc.CnvertKW2StdCapacity(4.84);
                }
                if (Pw_Consumption > dCAPC)
                {
                    dChangeVal = dCAPC / (Pw_Consumption);
                }
            }

            return dChangeVal;
        }

        /// <summary>
        /// Heating counterpart with the same caps and HP rules, but a threshold of 21 on the
        /// outdoor temperature, which CalcOutdoorActualCapa passes in Celsius. Example: HP 5 at 18
        /// uses the 5.28 kW cap, and a consumption equal to 6.0 kW in the same unit gives 5.28 /
        /// 6.0 = 0.88.
        /// </summary>
        private double After_HeatingCapaCalc_Eqsn2(double Dbt_OutWet_H, double Pw_Consumption, string ps_HP)
        {
            UnitConversion uc = new UnitConversion();
            double dConvert1 = 21;//ąéşýgoTW.cs1399ĐĐ
            double dCAPH = 0;
            double dChangeVal = 1.0;

            int wi_HP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_HP);

            if (wi_HP == 4 || wi_HP == 5)
            {
                if (Dbt_OutWet_H < dConvert1)
                {
                    dCAPH = uc.CnvertKW2StdCapacity(5.28);
                }
                else
                {
                    dCAPH = uc.CnvertKW2StdCapacity(4.84);
                }
                if (Pw_Consumption > dCAPH)
                {
                    dChangeVal = dCAPH / Pw_Consumption;
                }
            }
            else if (wi_HP == 6)
            {
                if (Dbt_OutWet_H < dConvert1)
                {
                    dCAPH = uc.CnvertKW2StdCapacity(5.72);
                }
                else
                {
                    dCAPH = uc.CnvertKW2StdCapacity(4.84);
                }
                if (Pw_Consumption > dCAPH)
                {
                    dChangeVal = dCAPH / Pw_Consumption;
                }
            }

            return dChangeVal;
        }

        /// <summary>
        /// Decides for CalcOutdoorActualCapa whether C2 is dropped. It walks the outdoor
        /// temperature down from pd_TOut in steps of 0.1 while the temperature stays above the
        /// model's special temperature zone. It returns true at the first step where the
        /// compensated capacity times C2 exceeds the uncompensated capacity, and false when no step
        /// does or the zone value is 0 or below. Example: pd_TOut 43 and zone 42.5 test about 42.9,
        /// 42.8, 42.7 and 42.6; repeated subtraction of 0.1 can add or drop a step at the edge.
        /// </summary>
        private bool IsC2One(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut,
            double pd_C_Capa, double pd_CAPC0, double pd_CPI0, double cnctPct, double pd_fan1)
        {
            UnitConversion uc = new UnitConversion();
            bool returnVal = false;

            double tmpOutdTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_SpecialTempZone(pi_OutDR_Model);

            if (tmpOutdTemp > 0)
            {
                for (double i = pd_TOut - 0.1; i > tmpOutdTemp; i -= 0.1)
                {
                    double dTCapacity = RJCapa_Cooler(pi_OutDR_Model, pw_CInnerOpe, pd_TIn, i,
             pd_C_Capa, pd_CAPC0, pd_CPI0);

                    dTCapacity = uc.CnvertKW2StdCapacity(dTCapacity);

                    // The same consumption field is used at every step; only the temperature
                    // changes.
                    double dPw_ConsumptionSum = uc.CnvertKW2StdCapacity(gd_Pw_Consumption) + pd_fan1; ;

                    double dChangeVal = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed_OutdooeCapaCompensation(pi_OutDR_Model, i, dPw_ConsumptionSum);

                    if (dChangeVal > 0)
                    {
                        double dC1Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C1Coeff(pi_OutDR_Model, i);
                        double dC2Coeff = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C2Coeff(pi_OutDR_Model, i, cnctPct);

                        // Unlike in the caller, C2 is applied here before the comparison
                        // regardless of its size.
                        double dTCapacity2 = (dTCapacity - (dPw_ConsumptionSum - dChangeVal) * dC1Coeff) * dC2Coeff;

                        if (dTCapacity2 > dTCapacity)
                        {
                            returnVal = true;
                            break;
                        }
                    }

                }
            }
            return returnVal;
        }

        /// <summary>
        /// Calculate the sensible capacity from the indoor actual total capacity
        /// </summary>
        /// <param name="IndrAct_TC">Current indoor actual total capacity</param>
        public double CalcSensibleCapacity(double IndrAct_TC, double TC_Ratio, double Dbt_Indr_C, double Wbt_Indr_C
                , System.Data.DataRow wdtRowMS
               )
        {

            UnitConversion uc = new UnitConversion();

            // Airflow, rated capacity and the BF_Para value come from the passed row and are
            // converted to m3/h and kW; both temperatures are converted to Celsius for
            // Calc_SHCRatio.
            double FAN0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["FanAirFlow_H"].ToString());
            double CAP0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["C_Capa"].ToString());
            double BF = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["BF_Para"].ToString());


            Dbt_Indr_C = uc.CnvertTempStd2DegC(Dbt_Indr_C);
            Wbt_Indr_C = uc.CnvertTempStd2DegC(Wbt_Indr_C);

            FAN0 = uc.CnvertStd2m3hAirflow(FAN0);

            CAP0 = uc.CnvertStd2KWCapacity(CAP0);

            double SHC_Ratio = Calc_SHCRatio(Dbt_Indr_C, Wbt_Indr_C,
                                             FAN0, CAP0, TC_Ratio, BF);


            // A negative ratio is an error code of Calc_SHCRatio and is returned as it is. The
            // ratio is capped at 1 so sensible capacity never exceeds total.
            if (SHC_Ratio < 0)
                return SHC_Ratio;
            if (SHC_Ratio > 1)
                SHC_Ratio = 1;

            // Example: a total of 4.8 and a ratio of 0.75 give 3.6.
            return IndrAct_TC * SHC_Ratio;
        }

        /// <summary>
        /// Derives the sensible heat ratio with three bisection searches, each capped at 200 steps.
        /// If a search fails to converge it returns -999.9, -888.8 or -777.7, one per stage, so a
        /// caller can tell which stage failed. CalcSensibleCapacity returns them as they are.
        /// </summary>
        public double Calc_SHCRatio(double TDB0, double TWB0, double FAN0, double CAP0, double RATIO, double BF)
        {
            double TBF, Q, Density, C, T, B1, B, B1_Delta, B_Delta, T_Delta, sTBF, sQ,
                   V, VD, V_Delta, VD_Delta, PSAT, P_Delta;
            double TBF2;
            double AirMass;
            double TWB_Out;
            int Itr = 200;
            PSAT = 0;

            // Density at the inlet condition; FAN0 times this gives the air mass flow.
            Density = AIRDEN1(TDB0, TWB0);

            if (Density != 0)
                V = 1 / Density;

            AirMass = FAN0 * Density;
            if (AirMass == 0)
            {
                Q = CAP0 * RATIO;
            }
            else
            {
                // Q is the capacity share given by RATIO, scaled by 3600 and divided by the mass
                // flow, and is subtracted from the inlet AIRENTA1 value C to give the target B1.
                // With zero mass flow the unscaled capacity share is used instead.
                Q = CAP0 * RATIO * 3600 / AirMass;
            }
            C = AIRENTA1(TDB0, TWB0);
            B1 = C - Q;
            V = AIRWTA1(TDB0, TWB0);

            // First search: bisection for the temperature where air with equal dry and wet bulb
            // has an AIRENTA1 value equal to TBF2, which is B1 after removing the share BF of
            // inlet air. TBF and T bound the search, starting at 0 and TDB0, and the first guess
            // is 5. A BF of exactly 1 makes TBF2 zero.
            TBF = 0;
            T = TDB0;
            T_Delta = 5;
            bool bReturn = false;
            for (int iii = 1; iii <= Itr; iii++)
            {
                B_Delta = AIRENTA1(T_Delta, T_Delta);
                if (1 - BF == 0)
                    TBF2 = 0;
                else
                    TBF2 = (B1 - C * BF) / (1 - BF);
                B1_Delta = B_Delta - TBF2;

                if (Math.Abs(B1_Delta) < 0.0000001)
                {
                    bReturn = true;
                    break;
                }
                if (B1_Delta > 0)
                {
                    T = T_Delta;
                    T_Delta = (T_Delta + TBF) / 2;
                }
                else
                {
                    TBF = T_Delta;
                    T_Delta = (T_Delta + T) / 2;
                }
            }
            if (!bReturn)
            {
                return -999.9;
            }

            // The outlet dry bulb B mixes the found temperature with the inlet by BF: 10 and 27
            // with BF 0.1 give 11.7.
            B = (T_Delta * (1 - BF)) + (TDB0 * BF);
            sQ = 0;
            // Second search: the wet bulb at dry bulb B whose AIRENTA1 value matches B1, bracketed
            // by 0 and B and starting midway.
            TWB_Out = B / 2;
            sTBF = B;

            bReturn = false;
            for (int iii = 0; iii < Itr; iii++)
            {
                PSAT = AIRENTA1(B, TWB_Out);
                VD = B1 - PSAT;
                if (Math.Abs(VD) < 0.0000001)
                {
                    bReturn = true;
                    break;
                }
                if (VD > 0)
                {
                    sQ = TWB_Out;
                    TWB_Out = (TWB_Out + sTBF) / 2;
                }
                else
                {
                    sTBF = TWB_Out;
                    TWB_Out = (TWB_Out + sQ) / 2;
                }
            }
            if (!bReturn)
            {
                return -888.8;
            }

            // Third search: with the outlet humidity ratio V_Delta fixed, find the wet bulb at
            // inlet dry bulb TDB0 that gives the same ratio, bracketed by TWB_Out and TDB0, with a
            // tighter tolerance of 1e-9.
            V_Delta = AIRWTA1(B, TWB_Out);
            sQ = TWB_Out;
            sTBF = TDB0;
            PSAT = TWB_Out;
            bReturn = false;

            for (int ii = 1; ii <= Itr; ii++)
            {
                P_Delta = AIRWTA1(TDB0, PSAT);
                V = V_Delta - P_Delta;
                if (Math.Abs(V) < 0.000000001)
                {
                    bReturn = true;
                    break;
                }
                if (V > 0)
                {
                    sQ = PSAT;
                    PSAT = (PSAT + sTBF) / 2;
                }
                else
                {
                    sTBF = PSAT;
                    PSAT = (PSAT + sQ) / 2;
                }
            }
            if (!bReturn)
            {
                return -777.7;
            }

            // AIRENTA1 at the inlet dry bulb with the outlet moisture; its excess over B1 divided
            // by Q gives the ratio. Example: B1 40, VD_Delta 47.5 and Q 10 give 0.75. A Q of 0
            // returns 0 before the division.
            VD_Delta = AIRENTA1(TDB0, PSAT);


            if (Q == 0)
                return 0;

            return (VD_Delta - B1) / Q;


        }

        /// <summary>
        /// Density from dry and wet bulb in Celsius at a fixed pressure of 101325. The first half
        /// is shared word for word with AIRENTA1 and AIRWTA1. It converts to kelvin and computes
        /// PSAT as the exponential of a fitted function of the absolute wet-bulb temperature. It
        /// then derives V1 using the class field gd_AirSpHeat and HG, and turns V1 into the
        /// humidity ratio W. Zero denominators give 0 instead of a division result.
        /// </summary>
        private double AIRDEN1(double Dbt_Indr, double Wbt_Indr)
        {
            double PSAT;
            double TDB0 = Dbt_Indr + 273.15;
            double TSAT = Wbt_Indr + 273.15;

            if (TSAT == 0)
                PSAT = 21.2409642;
            else
                PSAT = -6096.9385 / TSAT + 21.2409642;
            PSAT = PSAT - 0.027111930000000003D * TSAT + 0.000016739520000000003D * TSAT * TSAT;
            PSAT += 2.4335 * Math.Log(TSAT);
            PSAT = Math.Exp(PSAT);
            double HG = -0.0017 * (TSAT - 273.15) * (TSAT - 273.15) - 2.2708D * (TSAT - 273.15) + 2500.9D;
            double CP = gd_AirSpHeat;
            double P = 101325;
            double V1;

            if (HG == 0)
                V1 = 0;
            else
                V1 = PSAT - CP * (TDB0 - TSAT) * P / .622D / HG;

            double W;
            if (P - V1 == 0)
                W = 0;
            else
                W = 0.622D * V1 / (P - V1);

            if (TDB0 == 0 || 0.287D + W * 0.4615D == 0)
                return 0;

            double erlang;

            // Density = 101.325 / T / (0.287 + 0.4615 W) with T in kelvin; the zero return above
            // makes Calc_SHCRatio treat the mass flow as zero.
            erlang = (101.325D / TDB0) / (0.287D + W * 0.4615D);

            return erlang;

        }

        /// <summary>
        /// Same first half as AIRDEN1, then returns (0.24 t + W (597.5 + 0.431 t)) × 4.1868, with t
        /// the dry bulb in Celsius; a W of 0 leaves only the first term.
        /// </summary>
        public double AIRENTA1(double Dbt_Indr, double Wbt_Indr)
        {
            double PSAT;
            double TDB0 = Dbt_Indr + 273.15;
            double TSAT = Wbt_Indr + 273.15;

            if (TSAT == 0)
                PSAT = 21.2409642;
            else
                PSAT = -6096.9385 / TSAT + 21.2409642;
            PSAT = PSAT - 0.027111930000000003D * TSAT + 0.000016739520000000003D * TSAT * TSAT;
            PSAT += 2.4335 * Math.Log(TSAT);
            PSAT = Math.Exp(PSAT);
            double HG = -0.0017D * (TSAT - 273.15) * (TSAT - 273.15) - 2.2708D * (TSAT - 273.15) + 2500.9D;
            double CP = gd_AirSpHeat;
            double P = 101325;
            double V1;

            if (HG == 0D)
                V1 = 0;
            else
                V1 = PSAT - CP * (TDB0 - TSAT) * P / .622D / HG;

            double W;
            if (P - V1 == 0)
                W = 0;
            else
                W = 0.622D * V1 / (P - V1);

            double erlang;


            erlang = (0.24d * (TDB0 - 273.15) + W * (597.5d + 0.431d * (TDB0 - 273.15))) * 4.1868d;



            return erlang;

        }

        /// <summary>
        /// Same first half again, returning only the humidity ratio W, or 0 when P equals V1. A
        /// change to the shared constants has to be made in all three methods, or the three
        /// searches in Calc_SHCRatio stop agreeing.
        /// </summary>
        public double AIRWTA1(double Dbt_Indr, double Wbt_Indr)
        {
            double PSAT;
            double TDB0 = Dbt_Indr + 273.15;
            double TSAT = Wbt_Indr + 273.15;

            if (TSAT == 0)
                PSAT = 21.2409642;
            else
                PSAT = -6096.9385 / TSAT + 21.2409642;
            PSAT = PSAT - 0.027111930000000003D * TSAT + 0.000016739520000000003D * TSAT * TSAT;
            PSAT += 2.4335 * Math.Log(TSAT);
            PSAT = Math.Exp(PSAT);
            double HG = -0.0017 * (TSAT - 273.15) * (TSAT - 273.15) - 2.2708D * (TSAT - 273.15) + 2500.9D;
            double CP = gd_AirSpHeat;
            double P = 101325;
            double V1;

            if (HG == 0)
                V1 = 0;
            else
                V1 = PSAT - CP * (TDB0 - TSAT) * P / .622D / HG;

            double W;
            if (P - V1 == 0)
                return 0;

            W = 0.622D * V1 / (P - V1);

            return W;

        }


        /// <summary>
        /// True only when the indoor spec row exists and its OneUnitAllow text is exactly "1"; a
        /// missing row gives false.
        /// </summary>
        private bool IsOneUnitAllow(string pw_INDR_Model)
        {
            bool wi_isOnlyOne = false;

            int wi2_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_INDR_Model);
            DataTable wdt2_IndoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi2_INDR_Model);

            if (wdt2_IndoorSpec.Rows.Count > 0 &&
                wdt2_IndoorSpec.Rows[0]["OneUnitAllow"].ToString() == "1")
            {
                wi_isOnlyOne = true;
            }

            return wi_isOnlyOne;
        }

        /// <summary>
        /// Returns -1 when no indoor spec row is found; otherwise returns the OneUnitAllow value as
        /// converted by Cnvrt_int with -1 as its first argument.
        /// </summary>
        private int OnlyOneOutdoor(string pw_INDR_Model)
        {
            int wi_isOnlyOne = -1;

            int wi2_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_INDR_Model);
            DataTable wdt2_IndoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi2_INDR_Model);

            if (wdt2_IndoorSpec.Rows.Count > 0)
            {
                wi_isOnlyOne = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, wdt2_IndoorSpec.Rows[0]["OneUnitAllow"].ToString());
            }

            return wi_isOnlyOne;
        }


        /// <summary>
        /// For each indoor row whose type and model Is_Alternative_Type reports as negative, the
        /// row's MA_Flag and INDR_Model are reset to 0. For -1 only, INDR_Type is also replaced by
        /// the alternative type. Display values and actual capacities are then cleared; rows with a
        /// non-negative flag are not changed.
        /// </summary>
        private void Set_Alternative_IndrType(string pw_Series, ref DataTable pdt_Indoor)
        {
            ImageClass ic = new ImageClass();

            for (int r = 0; r < pdt_Indoor.Rows.Count; r++)
            {
                int MA_Flag = CM.Is_Alternative_Type(pw_Series, pdt_Indoor.Rows[r]["INDR_Type"].ToString(), pdt_Indoor.Rows[r]["INDR_Model"].ToString());

                if (MA_Flag < 0)
                {
                    pdt_Indoor.Rows[r]["MA_Flag"] = 0;
                    pdt_Indoor.Rows[r]["INDR_Model"] = 0;
                    if (MA_Flag == -1)
                    {
                        // xModel is looked up after INDR_Type is overwritten, so it names the
                        // alternative type and not the old one.
                        pdt_Indoor.Rows[r]["INDR_Type"] = CM.Get_Alternative_Type(pw_Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[r]["INDR_Type"].ToString()));
                        pdt_Indoor.Rows[r]["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(pw_Series, pdt_Indoor.Rows[r]["INDR_Type"].ToString());
                    }

                    // Clearing the display and actual capacity columns leaves no value that
                    // belonged to the replaced model.
                    pdt_Indoor.Rows[r]["xTC"] = null;
                    pdt_Indoor.Rows[r]["xSC"] = null;
                    pdt_Indoor.Rows[r]["xHC"] = null;
                    pdt_Indoor.Rows[r]["xCapaC"] = null;
                    pdt_Indoor.Rows[r]["xCapaH"] = null;

                    pdt_Indoor.Rows[r]["Act_TC"] = DBNull.Value;
                    pdt_Indoor.Rows[r]["Act_SC"] = DBNull.Value;
                    pdt_Indoor.Rows[r]["Act_HC"] = DBNull.Value;
                }


            }
        }



    }
}
