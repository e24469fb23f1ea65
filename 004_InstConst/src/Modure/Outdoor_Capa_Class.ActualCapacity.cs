/*
 * Works out actual cooling, heating and sensible capacities for indoor and outdoor units from
 * catalogue ratings, temperatures and coefficient tables, and writes the results back into DataRow
 * columns. On the indoor side, a wet bulb is derived from dry bulb and humidity.
 * CalcIndoorActualCapaRatio turns corrected-versus-rated capacity into ratios, which scale the
 * row's capacities together with airflow and flow-level factors. CalcSensibleCapacity then splits
 * off the sensible part through Calc_SHCRatio, which bisects the psychrometric helpers AIRDEN1,
 * AIRENTA1 and AIRWTA1. The outdoor path sums corrected capacity over every combination record.
 * Both paths assign the shared fields gd_real_cnctPct and gi_HrFlag before calling RJCapa_Cooler
 * and RJCapa_Heater, and the remaining helpers query spec tables for substitute types and
 * connection limits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace Inst_Const.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// 室内実能力演算（外気温度補正を行う）
        /// </summary>
        /// <param name="wdtRowMS"></param>
        /// <param name="wdtRow"></param>
        private void Calc_Indoor_Actual_Capacity(DataRow wdtRowMS, ref DataRow wdtRow)
        {
            // li_MultiMaxKW is filled from the INDR_Type column, not from a capacity column, and
            // it is also passed on as the indoor type to CalcIndoorActualCapaRatio.
            int li_MultiMaxKW;
            double ld_Wbt_Indr_C;
            double ld_Dbt_Indr_H;

            UnitConversion UC = new UnitConversion();

            li_MultiMaxKW = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());
            // Types of 30000 and above get no temperature or airflow correction: the Req_TC,
            // Req_HC and Req_SC values are copied to the Act_ columns, rounded to one digit, and
            // the method returns early.
            if (li_MultiMaxKW >= 30000)
            {
                wdtRow["Act_TC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_TC"].ToString()), 1);
                wdtRow["Act_HC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_HC"].ToString()), 1);
                wdtRow["Act_SC"] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Req_SC"].ToString()), 1);

                return;
            }

            int intIndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            double ld_Dbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());
            double ld_RHumidity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["RHumidity"].ToString());
          
            // The wet-bulb derivation works in degrees Celsius: Temp_C is converted from the Std
            // unit, CnvertDB2WBTemp combines it with RHumidity, and the result is converted back
            // to the Std unit before further use.
            double ld_Dbt_Indr_C_DegC = UC.CnvertTempStd2DegC(ld_Dbt_Indr_C);
            ld_Wbt_Indr_C = CnvertDB2WBTemp(ld_Dbt_Indr_C_DegC, ld_RHumidity);

            ld_Wbt_Indr_C = UC.CnvertTempDegC2Std(ld_Wbt_Indr_C);

            ld_Dbt_Indr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());

            // The wet bulb goes through doundDegDispUnit as a string and is parsed again, so both
            // the ratio calculation and the sensible calculation use that rounded value rather
            // than the unrounded one.
            ld_Wbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.doundDegDispUnit(ld_Wbt_Indr_C));

            double TC_Ratio;
            double HC_Ratio;
            // Ratios are taken at the outdoor conditions held in the shared fields gi_OutDR_Type,
            // gd_Dbt_Outdr_C and gd_Wbt_Outdr_H, so those fields must be set first; as a side
            // effect the call sets gd_real_cnctPct to 100 and reloads gi_HrFlag.
            CalcIndoorActualCapaRatio(gi_OutDR_Type, gd_Dbt_Outdr_C, gd_Wbt_Outdr_H, li_MultiMaxKW, ld_Wbt_Indr_C, ld_Dbt_Indr_H, out TC_Ratio, out HC_Ratio);

            // These 1.0 starting values never reach the multiplication, because AIrFlowRestriction
            // must assign both out parameters; the Fan_Table name comes from the master row
            // wdtRowMS.
            double Fan_TC_Ratio = 1.0d;
            double Fan_HC_Ratio = 1.0d;
            string ls_Fan_Table = wdtRowMS["Fan_Table"].ToString();
            AIrFlowRestriction(wdtRow, ls_Fan_Table, out Fan_TC_Ratio, out Fan_HC_Ratio);

            double Act_TC;
            double Act_HC;
            // Actual capacity is the Rer_ column times the temperature ratio times the airflow
            // ratio; for example, Rer_TC 5.6 with TC_Ratio 0.9 and Fan_TC_Ratio 1.0 gives 5.04
            // before the flow-level coefficient is applied.
            Act_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Rer_TC"].ToString()) * TC_Ratio * Fan_TC_Ratio;
            Act_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Rer_HC"].ToString()) * HC_Ratio * Fan_HC_Ratio;

            //流量レベル係数
            double[] seisuu = DA.Get_FlowLevel_Coeff(wdtRow, 0);
            // Element 0 of the flow-level array scales cooling and element 1 scales heating.
            Act_TC *= seisuu[0];
            Act_HC *= seisuu[1];

            //顕熱
            double indrAct_SensCap=0;

            // The sensible value is derived from the already scaled Act_TC. If Calc_SHCRatio
            // fails, CalcSensibleCapacity passes its negative code straight through, and Act_SC is
            // then written as that negative number, for example -999.9.
            indrAct_SensCap = CalcSensibleCapacity(Act_TC, TC_Ratio, ld_Dbt_Indr_C, ld_Wbt_Indr_C, wdtRowMS);

            //能力
            wdtRow["Act_TC"] = Utils.RoundNumber(Act_TC, 1);
            wdtRow["Act_HC"] = Utils.RoundNumber(Act_HC, 1);

            //顕熱
            wdtRow["Act_SC"] = Utils.RoundNumber(indrAct_SensCap, 1);
        }
        /// <summary>
        /// 室内実能力（外気温度の影響は無し）
        /// </summary>
        /// <param name="wdtRowMS"></param>
        /// <param name="wdtRow"></param>
        private void Calc_Indoor_Actual_SC(DataRow wdtRowMS, ref DataRow wdtRow)
        {
            // Recomputes only Act_SC from the Act_TC already stored in the row. Types of 30000 and
            // above leave the row untouched, and no airflow or flow-level factor is applied here.
            UnitConversion UC = new UnitConversion();

            int li_MultiMaxKW = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());
            if (li_MultiMaxKW < 30000)
            {
                int intIndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

                double ld_Dbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());
                double ld_RHumidity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["RHumidity"].ToString());

                double ld_Dbt_Indr_C_DegC = UC.CnvertTempStd2DegC(ld_Dbt_Indr_C);
                double ld_Wbt_Indr_C = CnvertDB2WBTemp(ld_Dbt_Indr_C_DegC, ld_RHumidity);

                ld_Wbt_Indr_C = UC.CnvertTempDegC2Std(ld_Wbt_Indr_C);

                double ld_Dbt_Indr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());

                ld_Wbt_Indr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.doundDegDispUnit(ld_Wbt_Indr_C));

                double TC_Ratio;
                double HC_Ratio;
                // Only TC_Ratio is used after this call; it feeds the sensible-heat ratio just as
                // in Calc_Indoor_Actual_Capacity.
                CalcIndoorActualCapaRatio(gi_OutDR_Type, gd_Dbt_Outdr_C, gd_Wbt_Outdr_H, li_MultiMaxKW, ld_Wbt_Indr_C, ld_Dbt_Indr_H, out TC_Ratio, out HC_Ratio);

                double Act_TC;
                // Act_TC is read from the row instead of being recalculated, so this method gives
                // a meaningful result only after Act_TC has been filled.
                Act_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Act_TC"].ToString());

                //顕熱
                double indrAct_SensCap = CalcSensibleCapacity(Act_TC, TC_Ratio, ld_Dbt_Indr_C, ld_Wbt_Indr_C, wdtRowMS);

                //能力
                wdtRow["Act_SC"] = Utils.RoundNumber(indrAct_SensCap, 1);
            }
        }

        /// <summary>
        /// 室内実能力演算（外気温度補正を行う）
        ///（テーブル値参照）
        /// </summary>
        /// <param name="Dbt_Outdr_C"></param>
        /// <param name="ps_TblName"></param>
        /// <param name="wdtRow"></param>
        private void Calc_Indoor_Actual_TCCapacity_Table(double Dbt_Outdr_C, string ps_TblName, ref DataRow wdtRow)
        {
            //室内機器 型名
            int intIndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            //Temp_C
            double ld_TempC;
            // In this table-based path Temp_C goes to the lookup without any unit conversion,
            // unlike the calculated path above.
            ld_TempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_C"].ToString());

            //流量係数
            double TC_Ratio = 1.0d;
            double HC_Ratio = 1.0d;
            // Both out ratios are assigned from the named table, but the cooling path uses only
            // TC_Ratio.
            AIrFlowRestriction(wdtRow, ps_TblName, out TC_Ratio, out HC_Ratio);

            //能力取得
            double Act_TC = 0;
            double Act_SC = 0;
            // The table lookup is keyed by the model number as a string, the outdoor dry bulb and
            // the indoor Temp_C, and it returns total and sensible cooling capacity.
            get_IndoorCoolingActCapacity_Table(intIndrModel.ToString(), Dbt_Outdr_C, ld_TempC, out Act_TC, out Act_SC);

            //外気温度能力 × 流量係数
            Act_TC = Act_TC * TC_Ratio;
            // Total and sensible are scaled by the same cooling airflow ratio; for example, table
            // values 4.0 and 3.0 with a ratio of 0.95 become 3.8 and 2.85. Results are kept to two
            // digits here, while the calculated path keeps one.
            Act_SC = Act_SC * TC_Ratio;

            //能力
            wdtRow["Act_TC"] = Utils.RoundNumber(Act_TC, 2);
            wdtRow["Act_SC"] = Utils.RoundNumber(Act_SC, 2);
        }
        /// <summary>
        /// 室内実能力演算（外気温度補正を行う）
        ///（テーブル値参照）
        /// </summary>
        /// <param name="wdtRow"></param>
        /// <param name="Dbt_Outdr_H"></param>
        private void Calc_Indoor_Actual_HCCapacity_Table(double Dbt_Outdr_H, string ps_TblName, ref DataRow wdtRow)
        {
            //室内機器 型名
            int intIndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRow["INDR_Model"].ToString());

            //Temp_H
            double ld_TempH;
            // Temp_H is used unconverted as the indoor key for the heating table.
            ld_TempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["Temp_H"].ToString());

            //流量係数
            double TC_Ratio = 1.0d;
            double HC_Ratio = 1.0d;
            // Only HC_Ratio is applied in the heating path.
            AIrFlowRestriction(wdtRow, ps_TblName, out TC_Ratio, out HC_Ratio);

            //能力取得
            double Act_HC = 0;
            // The heating lookup returns a single capacity, which is multiplied by the heating
            // airflow ratio and rounded to two digits.
            get_IndoorHeatingActCapacity_Table(intIndrModel.ToString(), Dbt_Outdr_H, ld_TempH, out Act_HC);

            //外気温度能力 × 流量係数
            Act_HC = Act_HC * HC_Ratio;

            //能力
            wdtRow["Act_HC"] = Utils.RoundNumber(Act_HC, 2);
        }

        /// <summary>
        /// Finds the outdoor model paired with the given indoor type and reads its rated cooling
        /// and heating figures. It then gets corrected capacities at the given temperatures through
        /// RJCapa_Cooler and RJCapa_Heater and divides each by its rating. If no pairing row or no
        /// spec row is found, both ratios stay at 1.0. Temperatures arrive in the Std unit and are
        /// converted to °C only for the RJCapa calls.
        /// </summary>
        public void CalcIndoorActualCapaRatio(int pi_OutDR_Type, double Dbt_Outdr_C, double Wbt_Outdr_H,
                                               int pi_INDR_Type, double Wbt_Indr_C, double Dbt_Indr_H,
                                               out double TC_Ratio, out double HC_Ratio)
        {
            UnitConversion UC = new UnitConversion();

            DataTable dtOutdoor;

            double RatedCapa_TC;
            double CompressorPower_TC;
            double TotalPower_TC;
            double RatedCapa_HC;
            double CompressorPower_HC;
            double RatedEfficiency_C;

            double JCapa_TC;
            double JCapa_HC;

            //正しいモデル名を取得
            DataTable dtIndrModel;
            // The first row's OutDR_Model is what later selects the spec row; any further rows are
            // ignored.
            dtIndrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Indr_Base_Outdr(Utils._Series, pi_OutDR_Type, pi_INDR_Type);

            //実負荷率　必ずここでは100%設定した実能力を取得するため代入
            gd_real_cnctPct = 100.0d;

            gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pi_OutDR_Type.ToString());

            // Neutral defaults returned when either table lookup finds no rows.
            TC_Ratio = 1.0d;
            HC_Ratio = 1.0d;
            if (dtIndrModel.Rows.Count > 0)
            {
                int li_IndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtIndrModel.Rows[0]["OutDR_Model"].ToString());

                dtOutdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(li_IndrModel);
                if (dtOutdoor.Rows.Count > 0)
                {
                    // 冷房定格能力(100%で処理)
                    RatedCapa_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutdoor.Rows[0]["C_Capa"].ToString());
                    // Capacity, compressor input and H_CAPE0 are all passed through
                    // CnvertStd2KWCapacity before reaching the RJCapa functions.
                    RatedCapa_TC = UC.CnvertStd2KWCapacity(RatedCapa_TC);

                    CompressorPower_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutdoor.Rows[0]["C_CPI0"].ToString());
                    CompressorPower_TC = UC.CnvertStd2KWCapacity(CompressorPower_TC);
                    TotalPower_TC = RatedCapa_TC + CompressorPower_TC;  //冷房定格全入力

                    // 暖房定格能力(100%で処理)
                    RatedCapa_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutdoor.Rows[0]["H_Capa"].ToString());
                    RatedCapa_HC = UC.CnvertStd2KWCapacity(RatedCapa_HC);

                    CompressorPower_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutdoor.Rows[0]["H_CPI0"].ToString());
                    CompressorPower_HC = UC.CnvertStd2KWCapacity(CompressorPower_HC);

                    RatedEfficiency_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutdoor.Rows[0]["H_CAPE0"].ToString());
                    RatedEfficiency_C = UC.CnvertStd2KWCapacity(RatedEfficiency_C);

                    //冷房時室内実能力
                    JCapa_TC = RJCapa_Cooler(li_IndrModel, RatedCapa_TC, UC.CnvertTempStd2DegC(Wbt_Indr_C), UC.CnvertTempStd2DegC(Dbt_Outdr_C), RatedCapa_TC, TotalPower_TC, CompressorPower_TC);
                    TC_Ratio = JCapa_TC / RatedCapa_TC;

                    //暖房時室内実能力
                    JCapa_HC = RJCapa_Heater(li_IndrModel, RatedCapa_HC, UC.CnvertTempStd2DegC(Dbt_Indr_H), UC.CnvertTempStd2DegC(Wbt_Outdr_H), RatedCapa_HC, RatedEfficiency_C, CompressorPower_HC);

                    // 低外気霜取り式、ヒーター付霜取り式の補正係数を掛ける
                    double HF_Rate = 0.0d;

                    // The coefficient is looked up with type 0 and a 100% connection. If the
                    // lookup reports failure, 1.0 is used, so the heating capacity stays as
                    // computed.
                    string getTbl = "M_HCCapaCoeff";
                    if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CapacityCoefficient(getTbl, 0, Utils._Series,
                                                                100.0d,
                                                                Wbt_Outdr_H,
                                                                Dbt_Indr_H,
                                                                out HF_Rate))
                    {
                        HF_Rate = 1.0d;
                    }
                    // For example, JCapa_HC 6.0 times HF_Rate 0.9 gives 5.4, and with RatedCapa_HC
                    // 6.0 that yields HC_Ratio 0.9.
                    JCapa_HC = JCapa_HC * HF_Rate;

                    // 比率算出
                    HC_Ratio = JCapa_HC / RatedCapa_HC;
                }
            }

        }


        /// <summary>
        /// Totals the actual outdoor capacity over all combination records of the master row's
        /// OutDR_Model. For each record, rated capacity is scaled to the connection percentage and
        /// corrected for outdoor temperature. Fan-power or table corrections are then applied
        /// according to a per-model mode, and heating additionally gets capacity and defrost
        /// coefficients. Finally the sums are multiplied by the master row's TC_Coeff and HC_Coeff.
        /// Temperatures come in the Std unit.
        /// </summary>
        private void CalcOutdoorActualCapa(int pi_OutDR_Type, DataRow wdtRowMS,
                                            double cnctPct, double real_cnctPct,
                                          double Dbt_Outdr_C, double Wbt_Outdr_H,
                                          double Wbt_Indr_C, double Dbt_Indr_H,
                                          out double Act_TC, out double Act_HC)
        {
            UnitConversion UC = new UnitConversion();

            double RatedCapa_TC;
            double RatedCapa_TC100_TC;
            double CompressorPower_TC;
            double TotalPower_TC;
            double RatedCapa_HC;
            double RatedCapa_HC100_HC;
            double CompressorPower_HC;
            double RatedEfficiency_C;
            double K_TC;
            double K_HC;

            // Sets the shared load percentage before any RJCapa call in this method, replacing the
            // 100 that CalcIndoorActualCapaRatio stores.
            gd_real_cnctPct = real_cnctPct;

            gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pi_OutDR_Type.ToString());

            string li_OutdrModel = wdtRowMS["OutDR_Model"].ToString();

            Act_TC = 0.0d;
            Act_HC = 0.0d;

            // 取得してきた個々のレコードごとに計算して足し算を行う。

            DataTable dt_Combinatoins = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombSpec(li_OutdrModel);
            // With no combination rows both totals stay 0, and they remain 0 after the model
            // coefficients.
            foreach (DataRow prd_Outdoor in dt_Combinatoins.Rows)
            {
                RatedCapa_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["C_Capa"].ToString()); //機器定格能力
                RatedCapa_TC = UC.CnvertStd2KWCapacity(RatedCapa_TC);

                // Operating capacity at the connection ratio; for example, a 10.0 kW rating at
                // cnctPct 80 gives 8.0 kW, while the full rating is still passed separately.
                RatedCapa_TC100_TC = RatedCapa_TC * cnctPct / 100.0d;
                CompressorPower_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["C_CPI0"].ToString());
                CompressorPower_TC = UC.CnvertStd2KWCapacity(CompressorPower_TC);

                TotalPower_TC = RatedCapa_TC + CompressorPower_TC;  //冷房定格全入力

                RatedCapa_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["H_Capa"].ToString());
                RatedCapa_HC = UC.CnvertStd2KWCapacity(RatedCapa_HC);

                RatedCapa_HC100_HC = RatedCapa_HC * cnctPct / 100.0d;
                CompressorPower_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["H_CPI0"].ToString());
                CompressorPower_HC = UC.CnvertStd2KWCapacity(CompressorPower_HC);

                RatedEfficiency_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["H_CAPE0"].ToString()); //定格暖房COP
                RatedEfficiency_C = UC.CnvertStd2KWCapacity(RatedEfficiency_C);

                int OutDR_Model_prd_Outdoor = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prd_Outdoor["OutDR_Model"].ToString());

                //*** 新たに冷房能力計算
                //   冷房能力補正:外気温度
                K_TC = RJCapa_Cooler(OutDR_Model_prd_Outdoor, RatedCapa_TC100_TC, UC.CnvertTempStd2DegC(Wbt_Indr_C), UC.CnvertTempStd2DegC(Dbt_Outdr_C), RatedCapa_TC, TotalPower_TC, CompressorPower_TC);
                K_TC = UC.CnvertKW2StdCapacity(K_TC);

                //   冷房能力補正:送風機消費電力補正
                int line_Num_C = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed2Calc_afterOutdrCapaCalc(OutDR_Model_prd_Outdoor, "C");
                if (line_Num_C > 0)
                {
                    double fan1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["Fan1"].ToString());

                    // The fan load is the shared gd_Pw_Consumption, converted to the Std unit,
                    // plus this record's Fan1 value.
                    double Fan_tmp_TC = UC.CnvertKW2StdCapacity(gd_Pw_Consumption) + fan1;

                    if (line_Num_C == 1)
                    {
                        double Level1_Value = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed_OutdooeCapaCompensation(OutDR_Model_prd_Outdoor, UC.CnvertTempStd2DegC(Dbt_Outdr_C), Fan_tmp_TC);
                        // A positive Level1_Value means the fan load calls for compensation at
                        // this outdoor temperature; otherwise K_TC is left unchanged.
                        if (Level1_Value > 0)
                        {
                            double rate1 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C1Coeff(OutDR_Model_prd_Outdoor, UC.CnvertTempStd2DegC(Dbt_Outdr_C));
                            double rate2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C2Coeff(OutDR_Model_prd_Outdoor, UC.CnvertTempStd2DegC(Dbt_Outdr_C), cnctPct);
                            // The excess of fan load over Level1_Value, weighted by rate1, is
                            // subtracted; for example, K_TC 10, fan load 1.5, Level1 1.0 and rate1
                            // 2 give tmpC 9.0.
                            double tmpC = K_TC - (Fan_tmp_TC - Level1_Value) * rate1;
                            // A rate2 of 1 or less is applied directly, so 9.0 times 0.95 gives
                            // 8.55. A rate2 above 1 is applied only when the boosted value does
                            // not exceed the uncorrected K_TC and IsC2One finds no lower
                            // temperature where the boost would exceed it.
                            if (rate2 <= 1.0d)
                            {
                                K_TC = tmpC * rate2;
                            }
                            else
                            {
                                // For example, K_TC 10, tmpC 9 and rate2 1.2 give 10.8, which
                                // exceeds 10, so K_TC becomes 9 with no boost.
                                if (K_TC < tmpC * rate2)
                                {
                                    K_TC = tmpC;
                                }
                                else
                                {
                                    // IsC2One steps down through lower outdoor temperatures. If
                                    // the boosted compensated capacity exceeds the uncompensated
                                    // one at any of them, the boost is dropped here too.
                                    if (IsC2One(OutDR_Model_prd_Outdoor, RatedCapa_TC100_TC,
                                                UC.CnvertTempStd2DegC(Wbt_Indr_C),
                                                UC.CnvertTempStd2DegC(Dbt_Outdr_C),
                                                RatedCapa_TC, TotalPower_TC,
                                                CompressorPower_TC,
                                                cnctPct, fan1))
                                    {
                                        K_TC = tmpC;
                                    }
                                    else
                                    {
                                        K_TC = tmpC * rate2;
                                    }
                                }
                            }
                        }
                    }
                    else if (line_Num_C == 2)
                    {
                        double CoeffC = 1.0d;
                        // Here the temperatures go to the coefficient lookup in the Std unit,
                        // without the °C conversion used for RJCapa_Cooler; the out parameter
                        // replaces the 1.0 start value.
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CmpHCCoeff("C", Utils._Series, OutDR_Model_prd_Outdoor, cnctPct,
                                        Dbt_Outdr_C, Wbt_Indr_C, out CoeffC);

                        K_TC = K_TC * CoeffC;
                    }
                }

                // Each record's corrected cooling value is added to the running total.
                Act_TC = Act_TC + K_TC;

                //**** 新たに暖房能力計算 ****
                //   暖房能力補正:外気温度
                K_HC = RJCapa_Heater(OutDR_Model_prd_Outdoor, RatedCapa_HC100_HC, UC.CnvertTempStd2DegC(Dbt_Indr_H), UC.CnvertTempStd2DegC(Wbt_Outdr_H), RatedCapa_HC, RatedEfficiency_C, CompressorPower_HC);
                K_HC = UC.CnvertKW2StdCapacity(K_HC);

                //   暖房能力補正:送風機消費電力補正
                double fan2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(prd_Outdoor["Fan1"].ToString());
                double Fan_tmp_HC = UC.CnvertKW2StdCapacity(gd_Pw_Consumption_H) + fan2;

                int line_Num_H = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed2Calc_afterOutdrCapaCalc(OutDR_Model_prd_Outdoor, "H");
                // Mode 1 multiplies by the outdoor heating coefficient at the current wet bulb,
                // then caps the result at the capacity computed the same way at a 13.5 °C outdoor
                // temperature. Heating capacity therefore never exceeds that 13.5 °C value.
                if (line_Num_H == 1)
                {
                    double rt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdr_HcCoefficient(Utils._Series, OutDR_Model_prd_Outdoor, Wbt_Outdr_H);
                    K_HC = K_HC * rt;

                    // This limit is already in °C, so it goes to RJCapa_Heater directly, and for
                    // the coefficient lookup it is converted to the Std unit, the unit in which
                    // Wbt_Outdr_H is passed.
                    double OutTemp_OutdoorHC_LimMAX = 13.5d;
                    double Tmp_KHC = RJCapa_Heater(OutDR_Model_prd_Outdoor, RatedCapa_HC100_HC, UC.CnvertTempStd2DegC(Dbt_Indr_H),
                                                    OutTemp_OutdoorHC_LimMAX, RatedCapa_HC, RatedEfficiency_C, CompressorPower_HC);

                    double rt_inner2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdr_HcCoefficient(Utils._Series,
                                                        OutDR_Model_prd_Outdoor,
                                                        UC.CnvertTempDegC2Std(OutTemp_OutdoorHC_LimMAX));

                    Tmp_KHC = Tmp_KHC * rt_inner2;
                    Tmp_KHC = UC.CnvertKW2StdCapacity(Tmp_KHC);

                    // For example, a corrected K_HC of 12 against a limit of 11 is reduced to 11.
                    if (K_HC > Tmp_KHC)
                    {
                        K_HC = Tmp_KHC;
                    }

                }
                else if (line_Num_H == 2)
                {
                    // Mode 2 multiplies by the fan-power rate from After_HeatingCapaCalc_Eqsn2,
                    // which uses the °C wet bulb and the record's HP column, and by the heating
                    // table coefficient.
                    double rate_Cap_H = After_HeatingCapaCalc_Eqsn2(UC.CnvertTempStd2DegC(Wbt_Outdr_H), Fan_tmp_HC, prd_Outdoor["HP"].ToString());
                    double CoeffH = 1.0d;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CmpHCCoeff("H", Utils._Series, OutDR_Model_prd_Outdoor, cnctPct,
                                    Wbt_Outdr_H, Dbt_Indr_H, out CoeffH);

                    K_HC = K_HC * rate_Cap_H * CoeffH;

                }

                // The defrost coefficient and the M_HCCapaCoeff rate apply to every record
                // whatever the mode. Unlike the indoor ratio calculation, they use pi_OutDR_Type
                // and the real cnctPct, and the rate falls back to 1.0 when the lookup fails.
                double rate_Deforsting = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Defrosting_Coefficient(Utils._Series, pi_OutDR_Type, Wbt_Outdr_H);

                double rate = 0.0d;
                string getTbl = "M_HCCapaCoeff";
                if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CapacityCoefficient(getTbl, pi_OutDR_Type, Utils._Series,
                                                            cnctPct,
                                                            Wbt_Outdr_H,
                                                            Dbt_Indr_H,
                                                            out rate))
                {
                    rate = 1.0d;
                }

                // For example, K_HC 10 times rate 0.95 times a defrost factor of 0.9 adds 8.55 to
                // the heating total.
                Act_HC = Act_HC + (K_HC * rate * rate_Deforsting);
            }

            //機種ごとの能力係数
            double ld_Coeff;
            // A TC_Coeff that reads as 0 is treated as 1, so a blank coefficient does not wipe out
            // the cooling total.
            ld_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["TC_Coeff"].ToString());
            if (ld_Coeff == 0.0d)
            {
                ld_Coeff = 1.0d;
            }
            Act_TC = Act_TC * ld_Coeff;

            // The same zero-means-one rule applies to the heating coefficient.
            ld_Coeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["HC_Coeff"].ToString());
            if (ld_Coeff == 0.0d)
            {
                ld_Coeff = 1.0d;
            }
            Act_HC = Act_HC * ld_Coeff;
        }

        /// <summary>
        /// Returns a reduction rate for excess fan power. HP values 4 and 5 use a limit of 5.28,
        /// and HP 6 uses 5.72, when the outdoor dry bulb is below 40; at 40 or above all three use
        /// 4.84. Each limit is converted to the Std unit. When the consumption exceeds the limit,
        /// the rate is limit divided by consumption; any other HP value, or a consumption at or
        /// under the limit, gives 1.0.
        /// </summary>
        private double After_CoolingCapaCalc_Eqsn2(double Dbt_OutDry_C, double Pw_Consumption, string ps_HP)
        {
            UnitConversion UC = new UnitConversion();

            double OutDbt_OutdoorC_LimMIN = 40.0d;
            double tempa = 0.0d;
            double tempRate = 1.0d;
            int temp;

            temp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_HP);
            if (temp == 4 || temp == 5)
            {
                if (Dbt_OutDry_C < OutDbt_OutdoorC_LimMIN)
                {
                    tempa = UC.CnvertKW2StdCapacity(5.28);
                }
                else
                {
                    tempa = UC.CnvertKW2StdCapacity(4.84);
                }

                // For example, a limit of 4.84 and a consumption of 6.05 in the same unit give a
                // rate of 0.8.
                if (Pw_Consumption > tempa)
                {
                    tempRate = tempa / Pw_Consumption;
                }
            }
            else if (temp == 6)
            {
                if (Dbt_OutDry_C < OutDbt_OutdoorC_LimMIN)
                {
                    tempa = UC.CnvertKW2StdCapacity(5.72);
                }
                else
                {
                    tempa = UC.CnvertKW2StdCapacity(4.84);
                }

                if (Pw_Consumption > tempa)
                {
                    tempRate = tempa / Pw_Consumption;
                }
            }

            return tempRate;
        }

        /// <summary>
        /// Heating counterpart of the rate above, with 21 as the threshold on the outdoor wet bulb
        /// passed in °C and the same 5.28, 5.72 and 4.84 limits per HP value.
        /// </summary>
        private double After_HeatingCapaCalc_Eqsn2(double Dbt_OutWet_H, double Pw_Consumption, string ps_HP)
        {
            UnitConversion UC = new UnitConversion();

            double OutDbt_OutdoorH_LimMIN = 21.0d;
            double tempa = 0.0d;
            double tempRate = 1.0d;
            int temp;

            temp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_HP);
            if (temp == 4 || temp == 5)
            {
                if (Dbt_OutWet_H < OutDbt_OutdoorH_LimMIN)
                {
                    tempa = UC.CnvertKW2StdCapacity(5.28);
                }
                else
                {
                    tempa = UC.CnvertKW2StdCapacity(4.84);
                }

                // Only consumption above the limit lowers the rate, so 4.0 against a 4.84 limit
                // leaves it at 1.0.
                if (Pw_Consumption > tempa)
                {
                    tempRate = tempa / Pw_Consumption;
                }
            }
            else if (temp == 6)
            {
                if (Dbt_OutWet_H < OutDbt_OutdoorH_LimMIN)
                {
                    tempa = UC.CnvertKW2StdCapacity(5.72);
                }
                else
                {
                    tempa = UC.CnvertKW2StdCapacity(4.84);
                }

                if (Pw_Consumption > tempa)
                {
                    tempRate = tempa / Pw_Consumption;
                }
            }
            return tempRate;
        }


        /// <summary>
        /// Decides whether the rate2 boost should be dropped. Starting 0.1 below pd_TOut, it steps
        /// downward by 0.1 while the temperature stays above the model's special-zone minimum. At
        /// each step it recomputes capacity and compensation and returns true at the first
        /// temperature where the boosted compensated capacity exceeds the uncompensated one. A
        /// minimum of 0 or below returns false without scanning.
        /// </summary>
        private bool IsC2One(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut,
                                            double pd_C_Capa, double pd_CAPC0, double pd_CPI0,
                                            double cnctPct, double pd_fan1)
        {
            UnitConversion UC = new UnitConversion();

            bool b_ret = false;
            double OutTemp_MIN = ClsSTC_GLB.STC_GLB.mgo_Dba.get_SpecialTempZone(pi_OutDR_Model);

            if (OutTemp_MIN > 0.0d)
            {
                double kc2tmp;
                double o_Cond;
                double fan_tmp_TC;
                double Level1_Value;
                double rate1_C2, rate2_C2;
                // For example, pd_TOut 43 with a minimum of 40 checks from 42.9 down to about
                // 40.1, roughly 29 steps, each of which calls RJCapa_Cooler and several table
                // lookups.
                for (double outDbt_OutdoorC = pd_TOut - 0.1d; outDbt_OutdoorC > OutTemp_MIN; outDbt_OutdoorC -= 0.1d)
                {
                    kc2tmp = RJCapa_Cooler(pi_OutDR_Model, pw_CInnerOpe, pd_TIn, outDbt_OutdoorC, pd_C_Capa, pd_CAPC0, pd_CPI0);
                    kc2tmp = UC.CnvertKW2StdCapacity(kc2tmp);

                    // The fan load uses the shared gd_Pw_Consumption and is the same at every
                    // step; only the temperature-dependent capacity and coefficients change.
                    o_Cond = UC.CnvertKW2StdCapacity(gd_Pw_Consumption);
                    fan_tmp_TC = o_Cond + pd_fan1;

                    Level1_Value = ClsSTC_GLB.STC_GLB.mgo_Dba.IsNeed_OutdooeCapaCompensation(pi_OutDR_Model, outDbt_OutdoorC, fan_tmp_TC);
                    if (Level1_Value > 0.0d)
                    {
                        rate1_C2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C1Coeff(pi_OutDR_Model, outDbt_OutdoorC);
                        rate2_C2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OuterCapaRevice_C2Coeff(pi_OutDR_Model, outDbt_OutdoorC, cnctPct);

                        // This repeats the caller's test at a lower temperature: the compensated
                        // value times rate2 is compared with the uncompensated capacity.
                        if ((kc2tmp - (fan_tmp_TC - Level1_Value) * rate1_C2) * rate2_C2 > kc2tmp)
                        {
                            b_ret = true;
                            break;
                        }
                    }
                }
            }

            return b_ret;
        }

        /// <summary>
        /// Reads nominal airflow FanAirFlow_H, rated C_Capa and bypass factor BF_Para from the
        /// master row and converts them along with the indoor temperatures. It gets the sensible
        /// heat ratio from Calc_SHCRatio and multiplies the total capacity by it. A negative ratio
        /// is an error code from Calc_SHCRatio and is returned unchanged instead of a capacity.
        /// </summary>
        public double CalcSensibleCapacity(double IndrAct_TC, double TC_Ratio, double Dbt_Indr_C, double Wbt_Indr_C, DataRow wdtRowMS)
        {
            UnitConversion UC = new UnitConversion();

            //エアフロ（nominal_m3)
            double pd_FAN0 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["FanAirFlow_H"].ToString());
            double cap_st = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["C_Capa"].ToString());

            double BF2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["BF_Para"].ToString());

            //      データコピー
            double TDB0;
            TDB0 = Dbt_Indr_C;
            double TWB0;
            TWB0 = Wbt_Indr_C;
            TDB0 = UC.CnvertTempStd2DegC(TDB0);
            TWB0 = UC.CnvertTempStd2DegC(TWB0);

            double FAN0;
            FAN0 = pd_FAN0;
            FAN0 = UC.CnvertStd2m3hAirflow(FAN0);

            double CAP0;
            CAP0 = cap_st;
            CAP0 = UC.CnvertStd2KWCapacity(CAP0);

            double RATIO;
            RATIO = TC_Ratio;

            double BF;
            BF = BF2;

            // RATIO is the temperature ratio, so CAP0 times RATIO inside Calc_SHCRatio is the
            // total capacity under actual conditions rather than the rated one.
            double SHCRatio = Calc_SHCRatio(TDB0, TWB0, FAN0, CAP0, RATIO, BF);
            if (SHCRatio < 0)
            {
                return SHCRatio;
            }
            if (SHCRatio >= 1)
            {
                // Ratios of 1 or more are capped at 1, so the sensible capacity never exceeds the
                // total; for example, 5.0 times 0.75 gives 3.75.
                SHCRatio = 1;
            }

            double indrAct_SensCap = IndrAct_TC * SHCRatio;

            return indrAct_SensCap;
        }

        /// <summary>
        /// Finds the sensible heat ratio of a coil with bypass factor BF. It first gets the total
        /// enthalpy drop per unit air mass, then bisects for the apparatus dew point, the outlet
        /// wet bulb and the wet bulb at the inlet dry bulb with outlet moisture. Sensible heat is
        /// the enthalpy change at constant moisture. Failed searches return -999.9, -888.8 or
        /// -777.7 respectively, and a zero enthalpy drop returns 0.
        /// </summary>
        public double Calc_SHCRatio(double TDB0, double TWB0, double FAN0, double CAP0, double RATIO, double BF)
        {
            double den1;   //密度
            double airMass; //質量風量
            double tbft;   //全熱量差
            double enta0;  //入口全熱
            double entpc;  //出口全熱
            double myADP;  //装置露点温度
            double atcoef;
            double cnpc;   //偏差
            double atdb;   //出口乾球温度
            double atwb;   //出口湿球温度
            double wtat;   //出口絶対湿度
            double totcat;
            double tempw;
            double sensWb; //入口乾球温度・出口絶対湿度の湿球温度
            double wtaSens;
            double tempwt;
            double entSens;
            bool error_with_check_flag;
            int i;

            double A;
            double B;
            double C;
            double F;

            den1 = AIRDEN1(TDB0, TWB0);

            // The 3600 factor puts the capacity on the same per-hour basis as the airflow. With
            // zero mass flow the division is skipped and the drop is just CAP0 times RATIO.
            airMass = FAN0 * den1;
            if (airMass == 0)
            {
                tbft = CAP0 * RATIO;
            }
            else
            {
                tbft = CAP0 * RATIO * 3600 / airMass;
            }

            enta0 = AIRENTA1(TDB0, TWB0);

            // Outlet enthalpy is the inlet enthalpy minus the drop per unit mass.
            entpc = enta0 - tbft;

            //装置露点温度の探索
            A = 0.0d;
            F = TDB0;
            myADP = 5.0d;
            error_with_check_flag = false;

            for (i = 1; i <= 200; i++)
            {
                double enta2 = AIRENTA1(myADP, myADP);

                // When BF is exactly 1 the target is set to 0 instead of dividing by zero.
                if ((1.0d - BF) == 0)
                {
                    atcoef = 0.0d;
                }
                else
                {
                    atcoef = ((entpc - enta0 * BF) / (1.0d - BF));
                }

                cnpc = enta2 - atcoef;
                // Convergence means agreement within 1e-7. If this is not reached in 200 halvings,
                // the flag stays false and -999.9 is returned.
                if (Math.Abs(cnpc) < 0.0000001)
                {
                    //　break指定と、判定した旨のフラグを立てておく
                    error_with_check_flag = true;
                    break;
                }

                // A positive gap means the saturated enthalpy at the guess is too high, so the
                // guess becomes the new upper bound and the next guess is halfway toward A.
                if (cnpc > 0)
                {
                    F = myADP;
                    myADP = (myADP + A) / 2.0d;
                }
                else
                {
                    A = myADP;
                    myADP = (myADP + F) / 2.0d;
                }
            }

            if (!error_with_check_flag)
            {
                return -999.9d;
            }

            // Outlet dry bulb mixes the dew point and the inlet by the bypass factor; for example,
            // ADP 10, TDB0 27 and BF 0.1 give 9 + 2.7 = 11.7.
            atdb = (myADP * (1 - BF) + TDB0 * BF);

            //出口湿球温度の探索
            B = 0.0d;
            atwb = atdb / 2.0d;
            C = atdb;
            error_with_check_flag = false;

            for (i = 1; i <= 200; i++)
            {
                totcat = AIRENTA1(atdb, atwb);
                tempw = (entpc - totcat);
                if (Math.Abs(tempw) < 0.0000001)
                {
                    error_with_check_flag = true;
                    break;
                }
                if (tempw > 0)
                {
                    B = atwb;
                    atwb = (atwb + C) / 2.0d;
                }
                else
                {
                    C = atwb;
                    atwb = (atwb + B) / 2.0d;
                }
            }

            if (!error_with_check_flag)
            {
                return -888.8d;
            }

            // Outlet moisture content comes from the outlet dry and wet bulbs.
            wtat = AIRWTA1(atdb, atwb);

            //入口乾球温度で出口絶対湿度となる湿球温度の探索
            B = atwb;
            C = TDB0;
            sensWb = atwb;
            error_with_check_flag = false;

            for (i = 1; i <= 200; i++)
            {
                wtaSens = AIRWTA1(TDB0, sensWb);
                tempwt = wtat - wtaSens;
                if (Math.Abs(tempwt) < 0.000000001)
                {
                    error_with_check_flag = true;
                    break;
                }
                if (tempwt > 0)
                {
                    B = sensWb;
                    sensWb = (sensWb + C) / 2.0d;
                }
                else
                {
                    C = sensWb;
                    sensWb = (sensWb + B) / 2.0d;
                }
            }

            if (!error_with_check_flag)
            {
                return -777.7d;
            }

            entSens = AIRENTA1(TDB0, sensWb);

            if (tbft == 0)
            {
                return 0.0d;
            }

            // The sensible share is the enthalpy difference at outlet moisture between the inlet
            // and outlet dry bulbs, over the total drop; for example, (50 − 40) / 14 is about
            // 0.714.
            return (entSens - entpc) / tbft;
        }

        /// <summary>
        /// Returns air density from dry and wet bulb in °C. Both are shifted to kelvin, and
        /// saturation vapour pressure at the wet bulb is the exponential of an expression in that
        /// absolute temperature and its logarithm. A wet-bulb relation with gd_AirSpHeat, latent
        /// heat ht and pressure 101325 Pa then gives the vapour pressure tc and the moisture ratio
        /// xs = 0.622 tc / (101325 − tc). Any zero divisor returns 0 or uses a fallback instead of
        /// dividing.
        /// </summary>
        private double AIRDEN1(double Dbt_Indr, double Wbt_Indr)
        {
            double Pws;

            double tn;
            double tw;

            double vs;
            double tc;
            double ht;
            double hs;

            double xs;

            double dense;

            tn = Dbt_Indr + 273.15d;
            tw = Wbt_Indr + 273.15d;

            if (tw == 0)
            {
                Pws = 21.2409642d;
            }
            else
            {
                Pws = (-6096.9385d) / tw + 21.2409642d;
            }

            Pws = Pws - 0.0271119300000d * tw + 0.0000167395200000d * (tw * tw);

            Pws = Pws + 2.4335 * System.Math.Log(tw);
            Pws = System.Math.Exp(Pws);

            ht = -0.0017d * (tw - 273.15d) * (tw - 273.15d) - 2.2708d * (tw - 273.15d) + 2500.9d;
            hs = gd_AirSpHeat;
            vs = 101325;

            if (ht == 0)
            {
                tc = 0.0d;
            }
            else
            {
                // ht is a quadratic in wet-bulb °C starting at 2500.9; the correction grows with
                // the dry-bulb minus wet-bulb difference.
                tc = Pws - hs * (tn - tw) * vs / 0.622 / ht;
            }

            if ((vs - tc) == 0)
            {
                xs = 0;
            }
            else
            {
                xs = 0.622 * tc / (vs - tc);
            }

            if (tn == 0 || (0.287 + xs * 0.4615) == 0)
            {
                dense = 0.0d;
                return dense;
            }
            else

                dense = 101.325 / tn / (0.287 + xs * 0.4615);
            return dense;

        }

        /// <summary>
        /// Returns moist-air enthalpy using the same vapour-pressure and moisture-ratio steps as
        /// AIRDEN1. It computes 0.24 t + xs (597.5 + 0.431 t) at dry-bulb t in °C, then multiplies
        /// by 4.1868 to go from kcal to kJ. For example, t 25 and xs 0.01 give (6 + 6.083) ×
        /// 4.1868, about 50.6.
        /// </summary>
        public double AIRENTA1(double Dbt_Indr, double Wbt_Indr)
        {
            double Pws;
            double tn;
            double tw;
            double vs;
            double tc;
            double ht;
            double hs;
            double xs;

            tn = Dbt_Indr + 273.15;
            tw = Wbt_Indr + 273.15;

            if (tw == 0)
            {
                Pws = 21.2409642;
            }
            else
            {
                Pws = (-6096.9385) / tw + 21.2409642;
            }

            Pws = Pws - 0.0271119300000 * tw + 0.0000167395200000 * (tw * tw);


            Pws = Pws + 2.4335 * System.Math.Log(tw);
            Pws = System.Math.Exp(Pws);

            ht = -0.0017 * (tw - 273.15) * (tw - 273.15) - 2.2708 * (tw - 273.15) + 2500.9;
            hs = gd_AirSpHeat;
            vs = 101325;

            if (ht == 0)
            {
                tc = 0.0d;
            }
            else
            {
                tc = Pws - hs * (tn - tw) * vs / 0.622 / ht;
            }

            if ((vs - tc) == 0)
            {
                xs = 0;
            }
            else
            {
                xs = (0.622 * tc) / (vs - tc);
            }

            double t1;
            double t2;
            double t3;
            t1 = (0.24 * (tn - 273.15));
            t2 = (xs * (597.5 + 0.431 * (tn - 273.15)));
            t3 = (t1 + t2) * 4.1868;

            return t3;
        }

        /// <summary>
        /// Returns only the moisture ratio xs from dry and wet bulb, computed as in the other two
        /// helpers; 0 is returned when the vapour pressure equals the 101325 total pressure.
        /// </summary>
        public double AIRWTA1(double Dbt_Indr, double Wbt_Indr)
        {
            double Pws;

            double tn;
            double tw;

            double vs;
            double tc;
            double ht;
            double hs;

            double dense;

            tn = Dbt_Indr + 273.15;
            tw = Wbt_Indr + 273.15;

            if (tw == 0)
            {
                Pws = 21.2409642d;
            }
            else
            {
                Pws = (-6096.9385d) / tw + 21.2409642d;
            }

            Pws = Pws - 0.0271119300000d * tw + 0.0000167395200000d * (tw * tw);


            Pws = Pws + 2.4335 * System.Math.Log(tw);
            Pws = System.Math.Exp(Pws);


            ht = -0.0017d * (tw - 273.15d) * (tw - 273.15d) - 2.2708d * (tw - 273.15d) + 2500.9;
            hs = gd_AirSpHeat;
            vs = 101325;

            if (ht == 0)
            {
                tc = 0.0d;
            }
            else
            {
                tc = Pws - hs * (tn - tw) * vs / 0.622 / ht;
            }

            if ((vs - tc) == 0)
            {
                return 0;
            }
            else
            {
                dense = (0.622 * tc) / (vs - tc);
                return dense;
            }
        }
        /// <summary>
        /// True only when the first indoor spec row's OneUnitAllow text is exactly "1"; no matching
        /// row, or any other text, gives false.
        /// </summary>
        private bool IsOneUnitAllow(string pw_INDR_Model)
        {
            bool b_ret = false;

            int li_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_INDR_Model);
            DataTable dtInSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(li_INDR_Model);
            if (dtInSpec.Rows.Count > 0)
            {
                if (dtInSpec.Rows[0]["OneUnitAllow"].ToString() == "1")
                {
                    b_ret = true;
                }
            }

            return b_ret;
        }

        /// <summary>
        /// Returns the OneUnitAllow value of the first spec row, read through Cnvrt_int with -1 as
        /// its first argument, and returns -1 when no spec row exists.
        /// </summary>
        private int OnlyOneOutdoor(string pw_INDR_Model)
        {
            int i_ret = -1;

            int li_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_INDR_Model);
            DataTable dtInSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(li_INDR_Model);
            if (dtInSpec.Rows.Count > 0)
            {
                i_ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, dtInSpec.Rows[0]["OneUnitAllow"].ToString());
            }

            return i_ret;
        }

        /// <summary>
        /// Visits every indoor row and asks CM.Is_Alternative_Type about its type and model. A
        /// negative result clears MA_Flag, the model and the x display columns, and sets the Act_
        /// values to DBNull. Only -1 also replaces INDR_Type with the substitute type and refreshes
        /// xModel. Rows with zero or a positive result are left untouched.
        /// </summary>
        private void Set_Alternative_IndrType(string pw_Series, ref DataTable pdt_Indoor)
        {
            ImageClass IC = new ImageClass();
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                int i_Ret;
                i_Ret = CM.Is_Alternative_Type(pw_Series, pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString());
                if (i_Ret < 0)
                {
                    pdt_Indoor.Rows[i]["MA_Flag"] = 0;
                    pdt_Indoor.Rows[i]["INDR_Model"] = 0;

                    if (i_Ret == -1)
                    {
                        // INDR_Type is replaced before xModel is looked up, so the name that is
                        // read belongs to the substitute type.
                        pdt_Indoor.Rows[i]["INDR_Type"] = CM.Get_Alternative_Type(pw_Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString()));
                        pdt_Indoor.Rows[i]["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(pw_Series, pdt_Indoor.Rows[i]["INDR_Type"].ToString());
                    }
                    pdt_Indoor.Rows[i]["xTC"] = null;
                    pdt_Indoor.Rows[i]["xSC"] = null;
                    pdt_Indoor.Rows[i]["xHC"] = null;
                    pdt_Indoor.Rows[i]["xCapaC"] = null;
                    pdt_Indoor.Rows[i]["xCapaH"] = null;
                    pdt_Indoor.Rows[i]["Act_TC"] = DBNull.Value;
                    pdt_Indoor.Rows[i]["Act_SC"] = DBNull.Value;
                    pdt_Indoor.Rows[i]["Act_HC"] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Clears MA_Flag and Outdr_Model when either a substitute outdoor type exists (non-zero)
        /// or the sales check returns -1. Outdr_Type is overwritten only when a substitute type
        /// exists, so a model flagged by the sales check alone keeps its type.
        /// </summary>
        private void Set_Alternative_OutdrType(ref DataRow pdr_Outdoor)
        {
            int li_Outdr_Type = CM.get_Alt_OutDR_Type_M_OutdrType(pdr_Outdoor["Outdr_Type"].ToString());
            int i_Is_Sales_Discon = CM.Is_M_OutdoorModel_Sales_discon(pdr_Outdoor["Outdr_Model"].ToString());
            if (li_Outdr_Type != 0 || i_Is_Sales_Discon == -1)
            {
                pdr_Outdoor["MA_Flag"] = 0;
                pdr_Outdoor["Outdr_Model"] = 0;

                if (li_Outdr_Type != 0)
                {
                    pdr_Outdoor["Outdr_Type"] = li_Outdr_Type;
                }
            }
        }

        /// <summary>
        /// Returns the Connect_From value of the first default outdoor type row, or 0 when there is
        /// none.
        /// </summary>
        private double get_MinLimitPct_OuterType(string ps_Series, int pi_OutDR_Type)
        {
            double ld_ret = 0.0d;

            DataTable dtOutDr_Type;
            dtOutDr_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(ps_Series, pi_OutDR_Type);
            if (dtOutDr_Type.Rows.Count > 0)
            {
                ld_ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtOutDr_Type.Rows[0]["Connect_From"].ToString());
            }

            return ld_ret;
        }

        /// <summary>
        /// Collects the distinct restriction codes in the indoor table: Mixed_Restrict when pi_kind
        /// is 1, otherwise Cnect_Restrct. For kind 0 only positive codes are kept, while every
        /// other kind keeps all codes, including 0. For example, Cnect_Restrct values 0, 2, 2, 3
        /// with kind 0 give [2, 3].
        /// </summary>
        private List<int> get_Indoor_GroupGy_Restrict(int pi_kind, DataTable pdt_indoor)
        {
            List<int> w_intList = new List<int>();

            string tmp_clmName = "Cnect_Restrct";
            if (pi_kind == 1)
            {
                tmp_clmName = "Mixed_Restrict";
            }

            DataView distView = new DataView(pdt_indoor);
            // ToTable with distinct set to true keeps one row per value of the single chosen
            // column.
            DataTable distTable = distView.ToTable("DistinctTable", true, new string[] { tmp_clmName });
            foreach (DataRow w_Dr in distTable.Rows)
            {
                int w_Restrict;
                w_Restrict = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, w_Dr[tmp_clmName].ToString());
                if(pi_kind==0)
                {
                    if (w_Restrict > 0)
                    {
                        w_intList.Add(w_Restrict);
                    }
                }else
                {
                    w_intList.Add(w_Restrict);
                }
            }

            return w_intList;
        }

        /// <summary>
        /// Returns the smallest percentage that get_M_ConnectRestrictPct reports for any pairing of
        /// a connection code with a mixed code. For example, pairs giving 60 and 50 return 50. If
        /// either list is empty, no lookup runs and the 9000 start value is returned, so callers
        /// see 9000 when there is nothing to compare.
        /// </summary>
        private double get_ConnectRestrict_MinPct(int pi_Outdr_Type,List<int> pl_Cnect_Restrcts,              List<int> pl_Mixed_Restrict)
        {
            double ld_Max_Temp_MinPct;
            ld_Max_Temp_MinPct = 9000.0d;

            double w_relusTemp;
            for (int i = 0; i < pl_Cnect_Restrcts.Count; i++)
            {
                for (int j = 0; j < pl_Mixed_Restrict.Count; j++)
                {
                    double w_LimitTemp;
                    w_LimitTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_ConnectRestrictPct(Utils._Series,
                                    pi_Outdr_Type,
                                    pl_Cnect_Restrcts[i],
                                    pl_Mixed_Restrict[j],
                                    out w_relusTemp);

                    if (w_LimitTemp < ld_Max_Temp_MinPct)
                    {
                        ld_Max_Temp_MinPct = w_LimitTemp;
                    }
                }
            }

            return ld_Max_Temp_MinPct;
        }
    }

}
