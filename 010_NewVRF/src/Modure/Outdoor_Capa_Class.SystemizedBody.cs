/*
 * Chooses an outdoor unit model for one system and fills that system's outdoor row with the
 * result. Pipe-length coefficients come first, then a temporary indoor selection. The outdoor spec
 * rows are then tried in table order until one passes all checks: indoor count, low-temperature
 * combination rules, outdoor-air limits, connection-rate limits, one-unit allowance, and cooling
 * and heating capacity. A shortfall can trigger indoor redistribution on a working copy of the
 * indoor table. After the loop, the working indoor table replaces the caller's, results go into
 * pdr_Outdoor, and indoor-count and multi-tenant checks run. Shared state such as
 * Utils._errorIndex, Utils._errorMessage, Utils._ArgOutdrType and gd_Permission is written along
 * the way.
 */
using System;
using ClosedXML.Excel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Forms;

using Button = System.Windows.Forms.Button;
using Color = System.Drawing.Color;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;
using Point = System.Drawing.Point;
using TextBox = System.Windows.Forms.TextBox;

using NewVRF.ClsSTC_GLB;
using static NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF.Modure
{
    // 室外機選定
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Returns -1 when the temporary indoor selection fails, -2 when no spec row ends with
        /// li_rtn 0, and 0 otherwise. Failures found after the loop (indoor limit count,
        /// multi-tenant) only set Outdr_Status to 2 and leave the return value unchanged.
        /// pd_req_Pct receives the last connection restriction rate. pdt_Indoor is replaced by a
        /// new table at the end.
        /// </summary>
        public int OutdoorSystemizedCalc_Body(int pi_times, ref DataRow pdr_Outdoor, ref DataTable pdt_Indoor, out double pd_req_Pct)
        {
            DataAccessIF_Class DAIF = new DataAccessIF_Class();
            int li_PercialFlg;
            // Despite its name, this holds the indoor demand as a percentage of the candidate's
            // cooling capacity (set in the OAPC check). It stays at the -100 sentinel when that
            // check never runs. The `>= 0` test near the end uses it to choose between a number
            // and an empty string for OAU_CntPct.
            double ld_errorMessage = -100;

            // A value of 1 turns on the per-indoor clamping pass after capacity checks and the
            // Parcial_C/Parcial_H output. A value of 0 selects the ref overload of
            // IndoorReDistributionSC.
            li_PercialFlg = Cnvrt_int(0, pdr_Outdoor["PercialFlg"].ToString());
            // Stored in a shared field for other calls; nothing later in this method reads it.
            gd_Permission = CM.Calc_Permission_Rate(pdr_Outdoor);

            int li_result = 0;
            pd_req_Pct = 0;

            // The shared outdoor type is passed to every CalcTotalCapacity call below, so it must
            // be set before the loop.
            Utils._ArgOutdrType = Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            int li_argOutHPFlag = Utils._ArgOutdrType;      //0814 add
            // When this flag is 1, heating capacity is forced to 0 and the heating shortfall
            // checks and redistribution are skipped.
            int li_argOutCHPFlag = DA.Get_OutdoorType_CHFlag(pdr_Outdoor["Outdr_Type"].ToString()); //0814 add

            // 選択対象Outdoorタイプ設定
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);
            Set_Alternative_OutdrType(ref pdr_Outdoor);

            int li_outdoorModelNo = 0;

            UnitConversion cUtil = new UnitConversion();
            List<double> tmpArray = new List<double>();
            bool lb_NotChk_OneAllow = false;
            // Holds the working indoor table left by the previously evaluated candidate; on the
            // first candidate it is the initial copy. It is restored into pdt_Indoor when a
            // constraint break sets lb_NotChk_OneAllow.
            DataTable table = null;

            // 暖房配管 CIF → 室外機補正計数カーブで算出
            double ld_PPHeight = Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());

            // 配管補正値取得
            double ld_PPCoeffC = 1;
            // A coefficient of 1 means no pipe derating; the database lookups or the Calc_*
            // fallbacks replace it.
            double ld_PPCoeffH = 1;

            string ls_position = pdr_Outdoor["Position"].ToString();
            double ld_Temp_PHCoeffC = 1;
            bool lb_Rtn = false;

            // For position "0", the plain cooling coefficient and a height-adjusted one are both
            // looked up. `&&` short-circuits, so the height lookup runs only if the first
            // succeeds. Other positions take no height effect: the adjusted value simply equals
            // the plain one.
            if (ls_position == "0")
            {
                lb_Rtn = STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series, Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "C", Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()), out ld_PPCoeffC)
                       && STC_GLB.mgo_Dba.Get_CoolingPipeLengthCoeff_Plus(Utils._Series, Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), ld_PPHeight, Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()), out ld_Temp_PHCoeffC);
            }
            else
            {
                lb_Rtn = STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series, Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "C", Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()), out ld_PPCoeffC);
                ld_Temp_PHCoeffC = ld_PPCoeffC;
            }
            // If any lookup failed, both values are recomputed. The plain one uses position 0 and
            // height 0; the adjusted one uses the real position and height difference.
            if (lb_Rtn == false)
            {
                ld_PPCoeffC = Calc_CoolingPipeLengthCoeff(0, 0, Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()));
                ld_Temp_PHCoeffC = Calc_CoolingPipeLengthCoeff(Cnvrt_int(0, ls_position), ld_PPHeight, Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()));
            }

            // Worked example: plain 0.95 and height-adjusted 0.92 give 1 - 0.03 = 0.97. When the
            // adjusted value equals the plain one (a non-zero position with a successful lookup),
            // the result is exactly 1. Later code divides indoor totals by this value.
            ld_Temp_PHCoeffC = 1 - (ld_PPCoeffC - ld_Temp_PHCoeffC);   // 1- 付加冷媒 = 暖房能力計数

            lb_Rtn = false;
            // The heating coefficient uses the same lookup with "H" and does not depend on height.
            // Resetting lb_Rtn first keeps the cooling result from leaking in.
            lb_Rtn = STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series, Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "H", Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()),out ld_PPCoeffH);

            if (lb_Rtn == false)
            {
                ld_PPCoeffH = Calc_HeatingPipeLengthCoeff(Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString()));
            }
            //0710 cIFのCTで計算
            if (gC_PPCoeff > 0)
            {
                ld_PPCoeffC = gC_PPCoeff;
                ld_PPCoeffH = gH_PPCoeff;
            }

            // 接続率ごとに室内機 仮設定
            if (IndoorTemporarySelection(pi_times, pdr_Outdoor, pdt_Indoor, ld_Temp_PHCoeffC) == false)
            {
                pdr_Outdoor["Outdr_Status"] = 2;    //2009.8.6 add なけーれば NG select を返す
                return -1;
            }

            // This is the requested connection limit. Each candidate starts its restriction
            // calculation from it.
            double ld_cnctRstctCnct = Cnvrt_Double(pdr_Outdoor["Connect"].ToString());      // 接続率取得 20130220

            double ld_coolTmp = Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double ld_heatTmp = Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            // The heating wet-bulb value is derived from the heating dry-bulb temperature. It is
            // later rounded to display units before capacity calculations.
            double ld_heatTmpWB = Cnvrt_Double(cUtil.getDafaultDBT2WBT("H", ld_heatTmp));
            // A value of 1 limits the loop to the model already stored in Outdr_Model. It also
            // stops the end of the method from overwriting or clearing that model.
            int li_MA_Flg = Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            int li_preModelNo = Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());

            double ld_outdrAct_CapaC = 0;
            double ld_outdrAct_CapaH = 0;
            double ld_outdrAct_CapaSC = 0;
            double ld_RealConnRate = 0;
            // This starts as the requested limit. It becomes pd_req_Pct unchanged if no candidate
            // recalculates it.
            double ld_rtnConnectRate = ld_cnctRstctCnct;

            // The working indoor copy is modified by redistribution and clamping. pdt_Indoor stays
            // the baseline each candidate is reset from.
            DataTable dt_temp_IndoorPLC = pdt_Indoor.Copy();
            double ld_MinLimitPct = get_MinLimitPct_OuterType(Utils._Series, Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));
            // A zero from the type lookup is treated as unset and replaced by 50.
            if (ld_MinLimitPct == 0)
            {
                ld_MinLimitPct = 50;
            }
            // Kept so that a row with Connect_Low 0 falls back to the type default, not to the
            // previous row's value.
            double ld_MinLimitPct_temp = ld_MinLimitPct;
            int li_rtn = -1;
            // 室外機特性
            int li_Outdr_Type = Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            // The loop accepts the first row that passes, so the row order of this table decides
            // which model wins.
            DataTable table_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, li_Outdr_Type);
            DAIF.UnitSpecs_DidtZone(Utils._Series, 4, ref table_Spec);        //0624 add

            // This row is never added to the table. It only receives a copy of the accepted row's
            // values. If no row is accepted, its fields keep their defaults, and those defaults
            // are what gets written to Outdr_Model, Rer_TC and Rer_HC later.
            DataRow row_Outdoor_Selected_Temp = table_Spec.NewRow();            //0625 add

            // 室外機特性と室内機の容量をチェックし室外機を選定する
            foreach (DataRow dr in table_Spec.Rows)
            {
                // Reset per candidate, so only the flag from the last candidate evaluated reaches
                // the restore step after the loop.
                lb_NotChk_OneAllow = false;

                // Rows whose indoor-count limit is below the number of indoor rows are skipped
                // without touching li_rtn or the error fields.
                if (Cnvrt_int(0, dr["Lmt_IndrNos"].ToString()) >= pdt_Indoor.Rows.Count)
                {
                    int li_Outdr_Model = Cnvrt_int(0, dr["Outdr_Model"].ToString()); //0718
                    if (li_MA_Flg == 1 && li_preModelNo != li_Outdr_Model)//0718
                    {
                        continue;
                    }

                    int li_V3Type = DA.Get_V3TypeFlag(pdr_Outdoor["Outdr_Type"].ToString());    //0702
                    int li_Outdr_HrFlag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(li_argOutHPFlag.ToString());   //0814 add

                    // Below -5 °C cooling outdoor temperature (converted to standard units), a
                    // candidate is rejected in two cases. The first is a model made of more than
                    // one combined unit when the type's HR flag is not 1. The second is a
                    // single-unit model at position "2" with a height difference over 5 m. Both
                    // set li_rtn to -2 and error 361 with -5 shown in the active unit, then try
                    // the next row.
                    if (ld_coolTmp < cUtil.CnvertTempDegC2Std(-5))     //2011407
                    {
                        string ls_dr_OutDrModel = dr["OutDR_Model"].ToString();
                        DataTable dt_drComb = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_dr_OutDrModel);
                        if (dt_drComb.Rows.Count > 1 && li_Outdr_HrFlag != 1)
                        {
                            li_rtn = -2;
                            Utils._errorIndex = 361;
                            Utils._errorMessage = cUtil.CnvertTempDegC2Act(-5);
                            continue;
                        }
                        else if (ls_position == "2")
                        {
                            if (ld_PPHeight > cUtil.Cnvertm2StdLemgth("5") && dt_drComb.Rows.Count == 1)
                            {
                                li_rtn = -2;
                                Utils._errorIndex = 361;
                                Utils._errorMessage = cUtil.CnvertTempDegC2Act(-5);
                                continue;
                            }
                        }
                    }


                    // 室外機確定
                    li_outdoorModelNo = li_Outdr_Model;//0718
                    // The snapshot is taken before the reset, so table keeps whatever the previous
                    // candidate's redistribution produced.
                    table = dt_temp_IndoorPLC.Copy();
                    dt_temp_IndoorPLC = pdt_Indoor.Copy();

                    // Indices used below: [0],[1],[2] are required indoor cooling, heating and
                    // sensible totals; [3],[4],[5] are actual cooling, heating and sensible;
                    // [6],[7] are indoor temperatures; [12] and [13] feed the OATC/OAPC checks;
                    // [21],[22] are the partial-load percentages. The totals come from pdt_Indoor,
                    // not the working copy.
                    tmpArray = CalcTotalCapacity(pdt_Indoor, Utils._ArgOutdrType, pdr_Outdoor);

                    // 外気制約チェック
                    if (ld_coolTmp > tmpArray[12]) // OATC
                    {
                        lb_NotChk_OneAllow = true;
                        Utils._errorIndex = 895;
                        Utils._errorMessage = cUtil.CnvertTempDegC2Act(tmpArray[12]) + cUtil.get_dspUnitTemp();
                        break;
                    }

                    // The row's own lower limit applies first. 0 falls back to the type default,
                    // and a non-zero per-model limit computed from the indoor set overrides both.
                    ld_MinLimitPct = Cnvrt_Double(dr["Connect_Low"].ToString());

                    if (ld_MinLimitPct == 0)
                    {
                        ld_MinLimitPct = ld_MinLimitPct_temp;
                    }

                    double ld_limitTmp = CM.get_LowLimitPct_OuterModel(Utils._Series, li_Outdr_Model, pdt_Indoor);
                    if (ld_limitTmp != 0)
                    {
                        ld_MinLimitPct = ld_limitTmp;
                    }

                    ld_rtnConnectRate = ConnectRestrictPcnt(ld_cnctRstctCnct, ld_MinLimitPct, tmpArray[8], li_V3Type);     // 接続率取得 20130220

                    // The OAPC check applies only when [13] is under 1000. Example: [14] = 30 and
                    // C_Capa = 100 give 30; with [13] = 25 the row is rejected with error 894 and
                    // the next row is tried. Passing clears the error fields.
                    if (tmpArray[13] < 1000)    // OAPC
                    {
                        ld_errorMessage = tmpArray[14] / Cnvrt_Double(dr["C_Capa"].ToString()) * 100; //室外能力に対しての室内要求合計
                        if (tmpArray[13] < ld_errorMessage)
                        {
                            lb_NotChk_OneAllow = true;
                            Utils._errorIndex = 894;
                            double d_OAPC = tmpArray[13];
                            Utils._errorMessage = d_OAPC.ToString();
                            continue;
                        }
                        else
                        {
                            lb_NotChk_OneAllow = false;
                            Utils._errorIndex = 0;
                            Utils._errorMessage = "";
                        }
                    }

                    // Worked example: [0] = 56 and C_Capa = 50 give 112, rounded to one decimal by
                    // RoundNumber.
                    ld_RealConnRate = tmpArray[0] / Cnvrt_Double(dr["C_Capa"].ToString()) * 100;
                                                    ld_RealConnRate = Utils.RoundNumber(ld_RealConnRate,1);   //20161011

                    double ld_limitTmp_RC = 0;              //0710
                    // 実接続率
                    int li_flgRC = CM.Real_IndoorUnit(pdt_Indoor, out ld_limitTmp_RC);  //0710
                    // Same formula, but using the total returned by Real_IndoorUnit instead of
                    // [0]. li_flgRC decides whether the one-unit allowance check below runs.
                    double ld_RealConnRate_RC = ld_limitTmp_RC / Cnvrt_Double(dr["C_Capa"].ToString()) * 100; //室外能力に対しての室内要求合計
                                                                                                ld_RealConnRate_RC = Utils.RoundNumber(ld_RealConnRate_RC,1);   //20161011
                    // In < Out
                    if (ld_RealConnRate < ld_MinLimitPct)
                    {
                        lb_NotChk_OneAllow = true;
                        break;
                    }
                    Utils._errorIndex = 0;//2012316

                    // This ends the search with error 1127 only when three things hold: the
                    // real-indoor rate is below the overall rate, the row's RLConnect_Low rounds
                    // to 0, and the real-indoor rate is also under the lower limit.
                    if (ld_RealConnRate_RC < ld_RealConnRate && Utils.RoundNumber(Cnvrt_Double(dr["RLConnect_Low"].ToString()), 1) == 0 
                        && ld_RealConnRate_RC < ld_MinLimitPct)  //0710
                    {
                        lb_NotChk_OneAllow = true;
                        Utils._errorIndex = 1127;
                        break;
                    }

                    // When Real_IndoorUnit returns 1, the indoor from Get_RealIndoor must be
                    // allowed as a single connection. For V2 with no OneAllow row, -1 from
                    // Allow_ConnecteOneIndoorUnit ends the search and -2 tries the next row. Other
                    // series end the search when IsOneUnitAllow is false. All of these set error
                    // 909 but not lb_NotChk_OneAllow.
                    if (li_flgRC == 1)                      //0710
                    {
                        DataRow row_IndoorSpec_RA = Get_RealIndoor(dt_temp_IndoorPLC);
                        if (Utils._Series == enm_Series.V2.ToString())       //0710
                        {
                            if (row_IndoorSpec_RA != null)
                            {
                                DataTable dt_oneAllow = STC_GLB.mgo_Dba.Get_M_OutdrType_OneAllow(Utils._Series, pdr_Outdoor["OutDR_Type"].ToString(), row_IndoorSpec_RA["INDR_Model"].ToString());
                                if (dt_oneAllow.Rows.Count == 0)
                                {
                                    int li_RcRtn = DA.Allow_ConnecteOneIndoorUnit(Utils._Series, row_IndoorSpec_RA["INDR_Model"].ToString(), li_Outdr_Model.ToString());
                                    if (li_RcRtn == -1)
                                    {
                                        Utils._errorIndex = 909;
                                        break;
                                    }
                                    else if (li_RcRtn == -2)
                                    {
                                        Utils._errorIndex = 909;
                                        continue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (row_IndoorSpec_RA != null)
                            {
                                if (IsOneUnitAllow(row_IndoorSpec_RA["INDR_Model"].ToString()) == false)
                                {
                                    Utils._errorIndex = 909;
                                    break;
                                }
                            }
                        }
                    }

                    // The restriction rate is capped by the model's maximum and then adjusted for
                    // outdoor temperature. The same three steps repeat inside each redistribution
                    // loop.
                    double ld_limitConnect = DA.Get_ConnectMaxLimit(li_Outdr_Model, ld_cnctRstctCnct);
                    if (ld_limitConnect < ld_rtnConnectRate)
                    {
                        ld_rtnConnectRate = ld_limitConnect;
                    }

                    // 20170921外気温度条件
                    ld_rtnConnectRate = DA.Get_CnnctRstrct_OutTemp(Utils._Series, li_argOutHPFlag, ld_coolTmp, ld_rtnConnectRate);
                    //0628
                    if (ld_RealConnRate <= ld_rtnConnectRate)           // 接続率制約取得 20130220
                    {
                        // ld_heatTmpWB persists across candidates, so each pass rounds an already
                        // rounded value.
                        ld_heatTmpWB = Cnvrt_Double(cUtil.doundDegDispUnit(ld_heatTmpWB));
                        tmpArray[6] = Cnvrt_Double(cUtil.doundDegDispUnit(tmpArray[6]));
                        // The rate passed as the working percentage is floored at 100 (85 becomes
                        // 100, 112.4 stays). The real rate is passed separately.
                        double ld_WRatePct = ld_RealConnRate; 
                        if (ld_WRatePct < 100) ld_WRatePct = 100;

                        CalcOutdoorActualCapa(Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                                dr,
                                                ld_WRatePct, ld_RealConnRate,
                                                ld_coolTmp, ld_heatTmpWB, tmpArray[6], tmpArray[7],
                                                 out ld_outdrAct_CapaC, out ld_outdrAct_CapaH, 0);

                        ld_outdrAct_CapaC = ld_outdrAct_CapaC * ld_PPCoeffC;
                        ld_outdrAct_CapaH = ld_outdrAct_CapaH * ld_PPCoeffH;
                        // Required cooling is the actual indoor total scaled by the partial
                        // percentage, compared after dividing by the derived coefficient. Example:
                        // [3] = 50 and [21] = 80 give 40; with a coefficient of 0.97 the threshold
                        // is about 41.24, so an outdoor capacity of 40 triggers redistribution.
                        double ld_iwork = tmpArray[3] * tmpArray[21] / 100;
                        if (ld_outdrAct_CapaC < ld_iwork / ld_Temp_PHCoeffC)
                        {
                            // Zero or negative outdoor cooling capacity rejects the row without
                            // attempting redistribution.
                            if(ld_outdrAct_CapaC>0)     //0415
                            {
                                bool lb_ReDistDone = false;
                                // IndoorReDistribution returning 0 means nothing more to change,
                                // so the sensible-heat pass runs. If that also returns 0, the heat
                                // exchanger check decides li_rtn. A return of 1 means units
                                // changed and everything is recomputed. A negative return gives
                                // up. Any other value, including a non-zero result from the
                                // sensible pass, goes through the same 1 and negative tests and
                                // otherwise loops again.
                                while (true) //室内が有効でない場合 室内を選択し直す
                                {
                                    // The pre-redistribution snapshot is what the partial-load
                                    // overload of IndoorReDistributionSC compares against.
                                    DataTable dtTemp_IndrBefor = dt_temp_IndoorPLC.Copy();
                                    int li_IndrReDist = 0;
                                    li_IndrReDist = IndoorReDistribution(dt_temp_IndoorPLC, ld_outdrAct_CapaC, tmpArray[3], tmpArray[9], tmpArray[21], ld_Temp_PHCoeffC);
                                    if (li_IndrReDist == 0)
                                    {
                                        if (li_PercialFlg == 0)
                                        {
                                            li_IndrReDist = IndoorReDistributionSC(ref dt_temp_IndoorPLC);
                                        }
                                        else
                                        {
                                            li_IndrReDist = IndoorReDistributionSC(dt_temp_IndoorPLC, dtTemp_IndrBefor);
                                        }

                                        if (li_IndrReDist == 0)
                                        {
                                            if (Check_HeatExcngr_Capa(dt_temp_IndoorPLC, li_Outdr_Model, pdr_Outdoor["Outdr_Index"].ToString(), li_V3Type) == false)
                                            {
                                                li_IndrReDist = -1;
                                                li_rtn = -1;
                                            }
                                            else
                                            {
                                                li_rtn = 0;
                                            }

                                            lb_ReDistDone = true;
                                            break;
                                        }
                                    }

                                    // After a change, actual capacities, totals, the restriction
                                    // rate and the real rate are rebuilt from the working copy. If
                                    // the new real rate exceeds the limit, the row fails.
                                    if (li_IndrReDist == 1)
                                    {
                                        Calc_AllIndoor_Actual_Capacity(ref dt_temp_IndoorPLC, ld_Temp_PHCoeffC);
                                        tmpArray = CalcTotalCapacity(dt_temp_IndoorPLC, Utils._ArgOutdrType, pdr_Outdoor);
                                        ld_rtnConnectRate = ConnectRestrictPcnt(ld_cnctRstctCnct, ld_MinLimitPct, tmpArray[8], li_V3Type);     // 接続率取得 20130220

                                        double ld_limitConnect_1 = DA.Get_ConnectMaxLimit(li_Outdr_Model, ld_cnctRstctCnct);
                                        if (ld_limitConnect_1 < ld_rtnConnectRate)
                                        {
                                            ld_rtnConnectRate = ld_limitConnect_1;
                                        }

                                        // 20170921外気温度条件
                                        ld_rtnConnectRate = DA.Get_CnnctRstrct_OutTemp(Utils._Series, li_argOutHPFlag, ld_coolTmp, ld_rtnConnectRate);
                                        ld_RealConnRate = tmpArray[0] / Cnvrt_Double(dr["C_Capa"].ToString()) * 100;
                                        ld_RealConnRate = Utils.RoundNumber(ld_RealConnRate, 1);   //20161011
                                        if (ld_RealConnRate > ld_rtnConnectRate)
                                        {
                                            li_rtn = -1;
                                            lb_ReDistDone = true;
                                            break;
                                        }

                                        ld_heatTmpWB = Cnvrt_Double(cUtil.doundDegDispUnit(ld_heatTmpWB));
                                        tmpArray[6] = Cnvrt_Double(cUtil.doundDegDispUnit(tmpArray[6]));
                                        ld_WRatePct = ld_RealConnRate;
                                        if (ld_WRatePct < 100) ld_WRatePct = 100;

                                        CalcOutdoorActualCapa(Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                                               dr, ld_WRatePct, ld_RealConnRate,
                                                               ld_coolTmp, ld_heatTmpWB, tmpArray[6], tmpArray[7],
                                                               out ld_outdrAct_CapaC, out ld_outdrAct_CapaH, 0);

                                        ld_outdrAct_CapaC = ld_outdrAct_CapaC * ld_PPCoeffC;
                                        ld_outdrAct_CapaH = ld_outdrAct_CapaH * ld_PPCoeffH;

                                        //100%室外機の場合
                                        if (ld_RealConnRate < 100)
                                        {
                                            if (ld_outdrAct_CapaC > tmpArray[3] / ld_Temp_PHCoeffC)
                                            {
                                                ld_outdrAct_CapaC = tmpArray[3] / ld_Temp_PHCoeffC;
                                            }
                                        }
                                    }
                                    else if (li_IndrReDist < 0)
                                    {
                                        break;
                                    }
                                }
                                // Reaching here without lb_ReDistDone means the loop left through
                                // a negative return, so the row is rejected.
                                if (lb_ReDistDone == false)
                                {
                                    SubMessageOut(3, "There is no large any further indoor unit. ");

                                    li_rtn = -1;
                                }
                            }
                            else
                            {
                                li_rtn = -1;
                            }
                        }
                        else // 室内機基本構成 = 20140207
                        {
                            // With no cooling shortfall, the heat exchanger check runs on
                            // pdt_Indoor rather than on the working copy.
                            if (Check_HeatExcngr_Capa(pdt_Indoor, li_Outdr_Model, pdr_Outdoor["Outdr_Index"].ToString(), li_V3Type) == true)
                            {

                                li_rtn = 0;
                                if(ld_RealConnRate < 100)
                                {
                                    if (ld_outdrAct_CapaC > tmpArray[3] / ld_Temp_PHCoeffC)
                                    {
                                        ld_outdrAct_CapaC = tmpArray[3] / ld_Temp_PHCoeffC;
                                    }
                                }
                            }
                            else
                            {
                                li_rtn = -1;
                            }
                        }

                        // Heating is evaluated only after cooling succeeds.
                        if (li_rtn == 0)
                        {
                            if (li_argOutCHPFlag == 1)
                            {
                                ld_outdrAct_CapaH = 0;
                            }
                            else
                            {
                                // li_rtn is preset to -1, so only the explicit success paths below
                                // can accept the row.
                                li_rtn = -1;
                                // Unlike the cooling threshold, the heating threshold is not
                                // divided by the derived coefficient. Example: [4] = 60 and [22] =
                                // 90 give 54.
                                double ld_C_work = tmpArray[4] * tmpArray[22] / 100;
                                if (ld_outdrAct_CapaH < ld_C_work)
                                {
                                    if (ld_outdrAct_CapaH > 0)
                                    {
                                        bool lb_ReDistDone = false;
                                        while (true) //室内が有効でない場合 室内を選択し直す
                                        {
                                            // The heating loop follows the same contract as
                                            // cooling: 0 is success, 1 means recompute, and a
                                            // negative return gives up. There is no sensible-heat
                                            // or heat exchanger step here.
                                            int li_IndrReDist = IndoorReDistributionHC(dt_temp_IndoorPLC, ld_outdrAct_CapaH, tmpArray[4], tmpArray[10], tmpArray[22]);
                                            if (li_IndrReDist == 0)
                                            {
                                                li_rtn = 0;
                                                lb_ReDistDone = true;
                                                break;
                                            }
                                            else if (li_IndrReDist == 1)
                                            {
                                                Calc_AllIndoor_Actual_Capacity(ref dt_temp_IndoorPLC, ld_Temp_PHCoeffC);
                                                tmpArray = CalcTotalCapacity(dt_temp_IndoorPLC, Utils._ArgOutdrType, pdr_Outdoor);
                                                ld_rtnConnectRate = ConnectRestrictPcnt(ld_cnctRstctCnct, ld_MinLimitPct, tmpArray[8], li_V3Type);     // 接続率取得 20130220

                                                double ld_limitConnect_1 = DA.Get_ConnectMaxLimit(li_Outdr_Model, ld_cnctRstctCnct);
                                                if (ld_limitConnect_1 < ld_rtnConnectRate)
                                                {
                                                    ld_rtnConnectRate = ld_limitConnect_1;
                                                }
                                                // 20170921外気温度条件
                                                ld_rtnConnectRate = DA.Get_CnnctRstrct_OutTemp(Utils._Series, li_argOutHPFlag, ld_coolTmp, ld_rtnConnectRate);
                                                // The real rate is compared here without the
                                                // one-decimal rounding the cooling loop applies.
                                                ld_RealConnRate = tmpArray[0] / Cnvrt_Double(dr["C_Capa"].ToString()) * 100;

                                                if (ld_RealConnRate > ld_rtnConnectRate)
                                                {
                                                    li_rtn = -1;
                                                    lb_ReDistDone = true;
                                                    break;
                                                }

                                                ld_heatTmpWB = Cnvrt_Double(cUtil.doundDegDispUnit(ld_heatTmpWB));
                                                tmpArray[6] = Cnvrt_Double(cUtil.doundDegDispUnit(tmpArray[6]));
                                                ld_WRatePct = ld_RealConnRate;
                                                if (ld_WRatePct < 100) ld_WRatePct = 100;

                                                CalcOutdoorActualCapa(Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                                                       dr, ld_WRatePct, ld_RealConnRate,
                                                                       ld_coolTmp, ld_heatTmpWB, tmpArray[6], tmpArray[7],
                                                                       out ld_outdrAct_CapaC, out ld_outdrAct_CapaH, 0);
                                                ld_outdrAct_CapaC = ld_outdrAct_CapaC * ld_PPCoeffC;
                                                ld_outdrAct_CapaH = ld_outdrAct_CapaH * ld_PPCoeffH;

                                                //100%室外機の場合
                                                if (ld_RealConnRate < 100)
                                                {
                                                    // Below a 100% real rate, heating capacity is capped
                                                    // at the indoor actual heating total, with no
                                                    // coefficient division.
                                                    if (ld_outdrAct_CapaH > tmpArray[4])
                                                    {
                                                        ld_outdrAct_CapaH = tmpArray[4];
                                                    }
                                                }
                                            }
                                            else if (li_IndrReDist < 0)
                                            {
                                                break;
                                            }
                                        }
                                        if (lb_ReDistDone == false)
                                        {
                                            SubMessageOut(3, "There is no large any further indoor unit. ");

                                            li_rtn = -1;
                                        }
                                    }
                                    else
                                    {
                                        li_rtn = -1;
                                    }
                                }
                                else // 室内機基本構成 = 20140207
                                {
                                    li_rtn = 0;
                                    if (ld_RealConnRate < 100)
                                    {
                                        if (ld_outdrAct_CapaH > tmpArray[4])                //2012316  
                                        {
                                            ld_outdrAct_CapaH = tmpArray[4];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else    //WR add 2011122
                    {
                        // Nothing in this branch sets li_rtn to 0, so a row whose real rate
                        // exceeds the restriction is never accepted. The inner capacity
                        // comparisons can only lower li_rtn to -1.
                        if (li_rtn == 0 && Not_ConnectIndoor(dt_temp_IndoorPLC) == false)  // 20170915
                        {
                            if (tmpArray[3] > Cnvrt_Double(dr["C_Capa"].ToString()))
                            {
                                li_rtn = -1;
                            }
                            else if (tmpArray[4] > Cnvrt_Double(dr["H_Capa"].ToString()))
                            {
                                li_rtn = -1;
                            }
                        }
                    }

                    // 単位の打ち返し
                    if (li_PercialFlg == 1)
                    {
                        // 室内の選択可能単位を見ていく
                        for (int i_TNos = 0; i_TNos < dt_temp_IndoorPLC.Rows.Count; i_TNos++)
                        {
                            // The outer for repeats this pass once per indoor row. After the first
                            // pass, clamped values equal the outdoor capacity, so later passes
                            // change nothing and only repeat the checks.
                            foreach (DataRow DR_IRowT in dt_temp_IndoorPLC.Rows)
                            {
                                // Rows of these listed types are never clamped. They fail the row
                                // if the outdoor capacity is below their Req_TC or Req_HC.
                                if (Cnvrt_int(0, DR_IRowT["INDR_Type"].ToString()) == 30000 ||      //0710 全冷機種は単位要求なし
                                    Cnvrt_int(0, DR_IRowT["INDR_Type"].ToString()) == 30001 ||
                                    Cnvrt_int(0, DR_IRowT["INDR_Type"].ToString()) == 30002 ||  // V3マルチエアコン
                                    Cnvrt_int(0, DR_IRowT["INDR_Type"].ToString()) == 30005)    // V3マルチエアコン
                                {
                                    if (ld_outdrAct_CapaC < Cnvrt_Double(DR_IRowT["Req_TC"].ToString()))  // 能力不足発生
                                    {
                                        li_rtn = -1;
                                    }
                                    if (ld_outdrAct_CapaH < Cnvrt_Double(DR_IRowT["Req_HC"].ToString()))  // 能力不足発生
                                    {
                                        li_rtn = -1;
                                    }
                                }
                                else
                                {

                                    // 冷房は改定
                                    if (ld_outdrAct_CapaC < Cnvrt_Double(DR_IRowT["Act_TC"].ToString()))  // 能力不足発生
                                    {
                                        // Example: Act_TC 8 with outdoor capacity 6 lowers [3] by
                                        // 2, and Act_TC becomes 6.
                                        tmpArray[3] = tmpArray[3] + (ld_outdrAct_CapaC - Cnvrt_Double(DR_IRowT["Act_TC"].ToString()));  // 能力不足分の室内機能力要求を追加

                                        DR_IRowT["Act_TC"] = ld_outdrAct_CapaC;   // 室内機の実能力確定
                                        // A detached copy is used to recompute sensible capacity
                                        // from the model's spec (first row of the lookup). The
                                        // difference is added to [5] before the new value is
                                        // stored.
                                        DataRow row_temp = dt_temp_IndoorPLC.NewRow();
                                        row_temp.ItemArray = DR_IRowT.ItemArray;
                                        //2009.7.24 添え字変更
                                        DataTable table_sole = STC_GLB.mgo_Dba.Get_IndoorSpec(Cnvrt_int(0, row_temp["INDR_Model"].ToString()));

                                        Calc_Indoor_Actual_SC(table_sole.Rows[0], ref row_temp);           // 室内機顕熱を改めて計算
                                        tmpArray[5] = tmpArray[5] +
                                               (Cnvrt_Double(row_temp["Act_SC"].ToString()) - Cnvrt_Double(DR_IRowT["Act_SC"].ToString()));
                                        DR_IRowT["Act_SC"] = row_temp["Act_SC"];


                                        // A clamped unit that falls below its required total or
                                        // sensible cooling makes the row fail, but clamping of the
                                        // other rows still proceeds.
                                        if (Cnvrt_Double(DR_IRowT["Act_TC"].ToString()) < Cnvrt_Double(DR_IRowT["Req_TC"].ToString()) ||
                                            Cnvrt_Double(DR_IRowT["Act_SC"].ToString()) < Cnvrt_Double(DR_IRowT["Req_SC"].ToString()))
                                        {
                                            li_rtn = -1;
                                        }
                                    }

                                    // 暖房
                                    if (li_argOutCHPFlag == 1)
                                    {
                                        // With the flag set, each indoor's heating is zeroed
                                        // instead of checked.
                                        DR_IRowT["Act_HC"] = 0.0;
                                    }
                                    else
                                    {
                                        if (ld_outdrAct_CapaH < Cnvrt_Double(DR_IRowT["Act_HC"].ToString()))  // 能力不足発生
                                        {
                                            // [4] is reduced by the heating shortfall in the same
                                            // way as [3] is for cooling.
                                            tmpArray[4] = tmpArray[4] +
                                                          (ld_outdrAct_CapaH - Cnvrt_Double(DR_IRowT["Act_HC"].ToString()));  // 能力不足分の室内機能力要求を追加

                                            DR_IRowT["Act_HC"] = ld_outdrAct_CapaH;   // 室内機の実能力確定

                                            if (Cnvrt_Double(DR_IRowT["Act_HC"].ToString()) < Cnvrt_Double(DR_IRowT["Req_HC"].ToString()))
                                            {
                                                li_rtn = -1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // ユニット確定
                    if (li_rtn == 0)
                    {
                        // The first row to reach this point wins, and the loop stops.
                        row_Outdoor_Selected_Temp.ItemArray = dr.ItemArray;
                        break;
                    }
                }
            }


            if (li_rtn != 0)
            {
                // The message reports the last model that got past the early checks, or 0 if none
                // did.
                SubMessageOut(3,string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}",li_outdoorModelNo.ToString()));
                li_result = -2;
            }

            // After a constraint break, the table from the previous candidate is restored when one
            // exists. Otherwise the current working copy is used.
            if (lb_NotChk_OneAllow)     // 単品が見つからない場合
            {
                if (table == null)
                {
                    pdt_Indoor = dt_temp_IndoorPLC.Copy();
                }
                else
                {
                    pdt_Indoor = table.Copy();
                }
            }
            else
            {
                pdt_Indoor = dt_temp_IndoorPLC.Copy();
            }

            DA.Change_Indoor_FutureUnit_Model_Name(ref pdt_Indoor);

            // 内容設定
            pdr_Outdoor["Outdr_Status"] = 0;
            // With MA_Flag "1" the stored model is kept. Otherwise the accepted row's model is
            // written, which is the placeholder row's default if none was accepted.
            if (pdr_Outdoor["MA_Flag"].ToString() != "1") //2009.11.9 name flag non-care add
            {
                pdr_Outdoor["Outdr_Model"] = row_Outdoor_Selected_Temp["Outdr_Model"];
            }

            // The model name is looked up only for numeric model values, using the brand from the
            // first preference row.
            if (STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()) == true)
            {
                pdr_Outdoor["xModelName"] = STC_GLB.mgo_Dba.Get_OutdoorModelName(pdr_Outdoor["Outdr_Model"].ToString(), Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            }

            // This is the real rate of the last candidate evaluated, written even when selection
            // failed.
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(ld_RealConnRate, 1);
                    if (ld_errorMessage >= 0)
            {
                // The OAPC percentage is written rounded to one decimal as text only when that
                // check ran.
                pdr_Outdoor["OAU_CntPct"] = Utils.RoundNumber(ld_errorMessage, 1).ToString();
            }
            else
            {
                pdr_Outdoor["OAU_CntPct"] = "";
            }

            pdr_Outdoor["ActCapa_C"] = ld_outdrAct_CapaC;
            pdr_Outdoor["ActCapa_H"] = ld_outdrAct_CapaH;
            // ld_outdrAct_CapaSC is never assigned after initialisation in this method, so this
            // writes 0.
            pdr_Outdoor["ActCapa_SC"] = ld_outdrAct_CapaSC;
            pdr_Outdoor["Rer_TC"] = row_Outdoor_Selected_Temp["C_Capa"];
            pdr_Outdoor["Rer_HC"] = row_Outdoor_Selected_Temp["H_Capa"];

            // tmpArray is empty when no candidate reached CalcTotalCapacity. In that case all
            // indoor totals are written as 0.
            if (tmpArray.Count > 0)
            {
                pdr_Outdoor["IndrTemp_C"] = tmpArray[6];
                pdr_Outdoor["IndrTemp_H"] = tmpArray[7];
                pdr_Outdoor["Act_IndrTC"] = tmpArray[3];
                pdr_Outdoor["Act_IndrSC"] = tmpArray[5];
                pdr_Outdoor["Act_IndrHC"] = tmpArray[4];
                pdr_Outdoor["Rer_IndrTC"] = tmpArray[0];
                pdr_Outdoor["Rer_IndrSC"] = tmpArray[2];
                pdr_Outdoor["Rer_IndrHC"] = tmpArray[1];

                if (li_PercialFlg != 0) // 部分負荷
                {
                    // The cast truncates, so 80.7 becomes 80.
                    pdr_Outdoor["Parcial_C"] = (int)tmpArray[21];
                    pdr_Outdoor["Parcial_H"] = (int)tmpArray[22];
                }
            }
            else
            {
                pdr_Outdoor["IndrTemp_C"] = 0.0;
                pdr_Outdoor["IndrTemp_H"] = 0.0;
                pdr_Outdoor["Act_IndrTC"] = 0.0;
                pdr_Outdoor["Act_IndrSC"] = 0.0;
                pdr_Outdoor["Act_IndrHC"] = 0.0;
                pdr_Outdoor["Rer_IndrTC"] = 0.0;
                pdr_Outdoor["Rer_IndrSC"] = 0.0;
                pdr_Outdoor["Rer_IndrHC"] = 0.0;
            }
            pdr_Outdoor["PC_Coeff"] = ld_PPCoeffC;
            pdr_Outdoor["PH_Coeff"] = ld_PPCoeffH;
            pdr_Outdoor["stopNos"] = 0;                 //0804 add

            //20130316小数点表示桁数揃え--------->
            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);

            //WR different
            if (li_rtn == 0)
            {
                // The indoor limit count is checked only when selection succeeded. A failure here
                // changes li_rtn but not the return value.
                li_rtn = Check_Indoor_LimitNos(pdr_Outdoor, pdt_Indoor);
            }

            //マルチテナント  ---------室内機保護機能--------
            if (li_rtn == 0)
            {
                int li_rtn_MT = 0;
                int li_errorDetail;
                // A failure takes its error index from li_errorDetail. On success, the returned
                // count is stored as stopNos.
                if(Check_MultiTenant(pdr_Outdoor, pdt_Indoor, ld_PPCoeffC, ld_PPCoeffH, ld_rtnConnectRate, out li_rtn_MT,out li_errorDetail) == false)
                {
                    li_rtn = -1;
                    Utils._errorIndex = li_errorDetail;
                }
                else
                {
                    pdr_Outdoor["stopNos"] = li_rtn_MT;
                }
            }

            // Status が1またはNGの場合はModelNoをクリアする
            if (li_rtn != 0)
            {
                // Any failure, including the checks after the loop, marks the row as NG, even when
                // the method returns 0.
                pdr_Outdoor["Outdr_Status"] = 2;    //2009.8.6 add なけーれば NG select を返す

                // A zero real rate means no candidate reached the rate calculation, so the model
                // is cleared unless MA_Flag is "1". Otherwise only an empty or "0" model is
                // normalised to 0 with an empty name.
                if (ld_RealConnRate == 0)
                {
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1") //2009.11.9 name flag non-care add
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
                else
                {
                    if (pdr_Outdoor["Outdr_Model"].ToString() == "" || pdr_Outdoor["Outdr_Model"].ToString() == "0")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
            }
            else
            {
                            // Success clears the shared error state left by rejected candidates.
                            Utils._errorMessage = "";           //0523-2 
                            Utils._errorIndex = 0;
            }
            // This is the restriction rate of the last candidate or redistribution pass, or the
            // requested limit if none recalculated it.
            pd_req_Pct = ld_rtnConnectRate;
            return li_result;
        }
    }
}
