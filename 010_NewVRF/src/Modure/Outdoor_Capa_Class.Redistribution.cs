/*
 * Redistributes outdoor-unit capacity over the indoor rows of a system, checks each indoor unit
 * against its required capacity and computes the totals and limits used for selection.
 * IndoorReDistribution, IndoorReDistributionHC and the backup-based IndoorReDistributionSC rescale
 * each row's actual cooling, heating or sensible capacity. Each of them then passes the row to
 * CompareReqActVal, which may step the row up one model through IndoorOrderOneUp or mark it
 * failed. Check_HeatExcngr_Capa validates DX kit heat-exchanger volumes and keeps the accepted
 * ranges per outdoor index in the shared Utils._HtExchCapa list. Failures are reported through
 * Utils._errorMessage and Utils._errorIndex. CalcTotalCapacity fills a fixed 23-slot result list,
 * and CnvertActualData2CurrentUnit writes the display-unit "x" columns from the raw values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Writes converted copies into the x-prefixed columns of the outdoor row and every indoor
        /// row; the raw capacity and temperature columns are only read, so this can run again after
        /// any recalculation.
        /// </summary>
        private void CnvertActualData2CurrentUnit(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            UnitConversion unitConv = new UnitConversion();
            pdr_Outdoor["xActCapa_C"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_C"].ToString()));
            pdr_Outdoor["xActCapa_H"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_H"].ToString()));
            pdr_Outdoor["xActCapa_SC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_SC"].ToString()));

            pdr_Outdoor["xRer_TC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_TC"].ToString()));
            pdr_Outdoor["xRer_SC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_SC"].ToString()));
            pdr_Outdoor["xRer_HC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_HC"].ToString()));

            pdr_Outdoor["xIndrTemp_C"] = unitConv.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdr_Outdoor["IndrTemp_C"].ToString()));
            pdr_Outdoor["xIndrTemp_H"] = unitConv.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdr_Outdoor["IndrTemp_H"].ToString()));

            pdr_Outdoor["xAct_IndrTC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrTC"].ToString()));
            pdr_Outdoor["xAct_IndrSC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrSC"].ToString()));
            pdr_Outdoor["xAct_IndrHC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrHC"].ToString()));

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                dr_Indoor["xTC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString()));
                dr_Indoor["xSC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString()));
                dr_Indoor["xHC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString()));
                // An indoor row whose actual heating capacity is zero shows an empty heating cell
                // rather than a converted zero.
                if (STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString()) == 0)
                {
                    dr_Indoor["xHC"] = DBNull.Value;
                }
                dr_Indoor["xCapaC"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr_Indoor["Rer_TC"].ToString()));
                dr_Indoor["xCapaH"] = unitConv.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr_Indoor["Rer_HC"].ToString()));
                dr_Indoor["xOutdoor"] = pdr_Outdoor["Outdr_UName"].ToString();

                // For DX kit rows, CHFlag 1 clears the heating display columns and CHFlag 2 clears
                // the cooling and sensible ones, so only the mode the kit runs in is shown.
                if (CM.Is_DxKit_Type(dr_Indoor["INDR_Type"].ToString()))
                {
                    int pi_Chflag = STC_GLB.Cnvrt_int(0, dr_Indoor["CHFlag"].ToString());
                    if (pi_Chflag == 1)
                    {
                        dr_Indoor["xHC"] = null;
                        dr_Indoor["xCapaH"] = null;
                    }
                    else if (pi_Chflag == 2)
                    {
                        dr_Indoor["xTC"] = null;
                        dr_Indoor["xSC"] = null;
                        dr_Indoor["xCapaC"] = null;
                    }
                }

                // PipeDia is written only when the first returned diameter is non-empty; in that
                // case a second element is read as well, giving text such as "a x b".
                string[] ArrPipeDia = DA.Get_Indoor_PipeDis(STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString()));
                if (ArrPipeDia[0] != "")
                {
                    dr_Indoor["PipeDia"] = ArrPipeDia[0] + " x " + ArrPipeDia[1];
                }
            }
        }

        /// <summary>
        /// Scales each indoor row (INDR_Type below 30000) so that its share of the outdoor actual
        /// cooling capacity matches its share of the total, then checks it against its requirement.
        /// The result is -1 if any checked row failed or no row was counted, otherwise 1 if any row
        /// was stepped up, otherwise 0.
        /// </summary>
        private int IndoorReDistribution(DataTable wdt_Indoor, double Act_TC, double TtlCapaC, double pd_OAU_Capa, double pd_Parcial_C, double HC_Coeff = 1)
        {
            int rs = 0;
            double Actual_TC = Act_TC;
            double TotalCapaC = TtlCapaC;
            // The fresh-air unit's partial share is removed from both the actual and the total
            // before the ratio is taken. Example: Act_TC 100, TtlCapaC 110, OAU 10 at 50% gives 95
            // and 105.
            if (pd_OAU_Capa > 0)
            {
                Actual_TC = Actual_TC - (pd_OAU_Capa * pd_Parcial_C / 100);
                TotalCapaC = TotalCapaC - (pd_OAU_Capa * pd_Parcial_C / 100);
            }
            int i_IndrCnt = 0;
            for (int j = 0; j < wdt_Indoor.Rows.Count; j++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[j];
                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) < 30000)
                {
                    i_IndrCnt = i_IndrCnt + 1;

                    double actualTC = STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString()); // 실용량[i]
                    if (pd_Parcial_C != 0)
                    {
                        // Continuing the example, a row with Act_TC 20, HC_Coeff 1 and
                        // pd_Parcial_C 50 becomes 95/105*20*1*100/50, about 36.2. With
                        // pd_Parcial_C zero the row keeps its old value.
                        dr_Indoor["Act_TC"] = Actual_TC / TotalCapaC * actualTC * HC_Coeff * 100 / pd_Parcial_C;
                    }

                    double pd_Required_C = STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                    // The requirement is multiplied by a per-product margin derived from
                    // gd_Permission before it is compared with the new actual value.
                    double UnitPermission = IndoorType_permissionUnit(dr_Indoor, gd_Permission); //제품별 허용여유율
                    pd_Required_C = pd_Required_C * UnitPermission;

                    // Act_TC is read again so the comparison uses the value just written, not the
                    // one read before scaling.
                    actualTC = STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());
                    // CompareReqActVal may change the row's model, rated capacities, status and
                    // icon through the ref row.
                    int li_Success = CompareReqActVal(pd_Required_C, actualTC, ref dr_Indoor, 0);
                    // -1 overrides any earlier result, while 0 can be replaced by 1 or -1, so a
                    // later success never hides an earlier failure.
                    if (rs == 0)
                    {
                        rs = li_Success;
                    }
                    else if (li_Success == -1)
                    {
                        rs = li_Success;
                    }
                }
            }

            // With no row below type 30000 the redistribution counts as failed.
            if (i_IndrCnt == 0)
            {
                rs = -1;
            }

            return rs;
        }

        /// <summary>
        /// Heating counterpart of IndoorReDistribution with the same OAU deduction, row filter and
        /// result combining, but without a coefficient. Example: Act_HC 80, TtlCapaH 100, no OAU,
        /// pd_Parcial_H 100, row Act_HC 25 gives 80/100*25 = 20.
        /// </summary>
        private int IndoorReDistributionHC(DataTable wdt_Indoor, double Act_HC, double TtlCapaH, double pd_OAU_HCapa, double pd_Parcial_H)
        {
            int rs = 0;
            double Actual_HC = Act_HC;
            double TotalCapaH = TtlCapaH;
            if (pd_OAU_HCapa > 0)
            {
                Actual_HC = Actual_HC - (pd_OAU_HCapa * pd_Parcial_H / 100);
                TotalCapaH = TotalCapaH - (pd_OAU_HCapa * pd_Parcial_H / 100);
            }
            int i_IndrCnt = 0;
            for (int j = 0; j < wdt_Indoor.Rows.Count; j++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[j];
                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) < 30000)
                {
                    i_IndrCnt = i_IndrCnt + 1;

                    double actualHC = STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString()); // 실용량[i]
                    if (pd_Parcial_H != 0)
                    {
                        // If pd_Parcial_H is zero the row's Act_HC is left as it was, but it is
                        // still checked against its requirement.
                        dr_Indoor["Act_HC"] = Actual_HC / TotalCapaH * actualHC * 100 / pd_Parcial_H;
                    }

                    double pd_Required_H = STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());
                    double UnitPermission = IndoorType_permissionUnit(dr_Indoor, gd_Permission); //제품별 허용여유율
                    pd_Required_H = pd_Required_H * UnitPermission;

                    actualHC = STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());
                    int li_Success = CompareReqActVal(pd_Required_H, actualHC, ref dr_Indoor, 0);
                    if (rs == 0)
                    {
                        rs = li_Success;
                    }
                    else if (li_Success == -1)
                    {
                        rs = li_Success;
                    }
                }
            }

            if (i_IndrCnt == 0)
            {
                rs = -1;
            }

            return rs;
        }

        /// <summary>
        /// Recomputes sensible capacity in proportion to the change in total cooling capacity, so
        /// Act_TC must already hold the redistributed value. wdt_Indoor_Back must hold the rows as
        /// they were before that change. Unlike the cooling and heating versions, an empty set of
        /// countable rows returns 0, not -1.
        /// </summary>
        private int IndoorReDistributionSC(DataTable wdt_Indoor, DataTable wdt_Indoor_Back)
        {
            int rs = 0;

            for (int j = 0; j < wdt_Indoor.Rows.Count; j++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[j];
                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) < 30000)
                {
                    //1.Before실용량 (변경전실용량)
                    DataRow[] ldr_Before = wdt_Indoor_Back.Select(string.Format("INDR_Index = {0} And Series = {1}", dr_Indoor["INDR_Index"].ToString(), Utils.StringAdd(Utils._Series)));
                    // When no backup row matches INDR_Index and series, or its Act_TC is zero,
                    // Act_SC is kept and only the requirement check runs.
                    if (ldr_Before.Length > 0)
                    {
                        //2.After실용량 (변경후실용량)
                        //실용현열 = (변경후실용량 / 변경전실용량) X 변경전실용현열
                        double BeforeActTemp = STC_GLB.Cnvrt_Double(ldr_Before[0]["Act_TC"].ToString());
                        double AfterTemp = STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());       //Act_TC_New
                        if (BeforeActTemp != 0)
                        {
                            double Act_SC = STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());
                            // Example: backup Act_TC 20, new Act_TC 18 and Act_SC 14 give 18/20*14
                            // = 12.6.
                            dr_Indoor["Act_SC"] = (AfterTemp / BeforeActTemp) * Act_SC;
                        }
                    }

                    double pd_Required_Sen = STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                    double UnitPermission = IndoorType_permissionUnit(dr_Indoor, gd_Permission); //제품별 허용여유율
                    pd_Required_Sen = pd_Required_Sen * UnitPermission;

                    double actualSen = STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());
                    int li_Success = CompareReqActVal(pd_Required_Sen, actualSen, ref dr_Indoor, 0);
                    if (rs == 0)
                    {
                        rs = li_Success;
                    }
                    else if (li_Success == -1)
                    {
                        rs = li_Success;
                    }
                }
            }

            return rs;
        }

        /// <summary>
        /// Variant that rebuilds Act_SC from the model's spec data through Calc_Indoor_Actual_SC
        /// instead of from a backup ratio, then applies the same margin check and result combining.
        /// </summary>
        private int IndoorReDistributionSC(ref DataTable wdt_Indoor)
        {
            int rs = 0;

            for (int j = 0; j < wdt_Indoor.Rows.Count; j++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[j];
                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) < 30000)
                {
                    int Idu_Model = STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());
                    DataTable IduSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(Idu_Model);

                    // Only the first spec row is used, so the lookup must return at least one row
                    // for the model.
                    Calc_Indoor_Actual_SC(IduSpec.Rows[0], ref dr_Indoor);

                    double pd_Required_Sen = STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                    double UnitPermission = IndoorType_permissionUnit(dr_Indoor, gd_Permission); //제품별 허용여유율
                    pd_Required_Sen = pd_Required_Sen * UnitPermission;

                    double actualSen = STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());
                    int li_Success = CompareReqActVal(pd_Required_Sen, actualSen, ref dr_Indoor, 0);
                    if (rs == 0)
                    {
                        rs = li_Success;
                    }
                    else if (li_Success == -1)
                    {
                        rs = li_Success;
                    }
                }
            }

            return rs;
        }

        /// <summary>
        /// Returns 0 when the requirement is not positive or the actual value covers it. On a
        /// shortfall a manually set row (MA_Flag "1") is marked status 2 and returns -1. Otherwise
        /// the row is moved one model up and returns 1, or, if no larger model exists, it is marked
        /// status 2 and returns -1.
        /// </summary>
        private int CompareReqActVal(double req_Val, double Act_Val, ref DataRow wdtRow, int pi_ExceptSmall)
        {
            int ri_Success = 0;     //구성 가능 Index
            ImageClass IMG = new ImageClass();

            // Only the model and rated columns change on step-up; the actual value is not
            // rechecked here, so the caller's next redistribution pass decides whether the larger
            // model suffices.
            if (req_Val > 0 && req_Val > Act_Val)
            {
                if (wdtRow["MA_Flag"].ToString() == "1")   //수동설정일때에는 한단계상 옵션 X
                {
                    // Status 2 and the icon built for status 2 mark the row as excluded from the
                    // configuration.
                    wdtRow["Indr_Status"] = 2;
                    int li_Ma_Flag = STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
                    wdtRow["xImage"] = IMG.Get_IndoorImageIcon(2, li_Ma_Flag, wdtRow);
                    ri_Success = -1;
                }
                else if (IndoorOrderOneUp(wdtRow, pi_ExceptSmall) == true)
                {
                    if (ri_Success == 0)
                    {
                        ri_Success = 1;	//구성조합은 가능함
                    }
                }
                else  //구성가능범위를 넘어섬
                {    //구성 제외
                    wdtRow["Indr_Status"] = 2;
                    int li_Ma_Flag = STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
                    wdtRow["xImage"] = IMG.Get_IndoorImageIcon(2, li_Ma_Flag, wdtRow);
                    ri_Success = -1;
                }
            }

            return ri_Success;
        }

        /// <summary>
        /// Replaces the row's model with the first connectable model of the same indoor type at
        /// Select_Order + 1. pi_ExceptSmall 1 uses the lookup that excludes small units. The
        /// candidates are filtered by UnitSpecs_DidtZone for the current series before
        /// connectability is tested against Utils._ArgOutdrType.
        /// </summary>
        private bool IndoorOrderOneUp(DataRow wdtRow, int pi_ExceptSmall)
        {
            DataAccessIF_Class DaIF = new DataAccessIF_Class();
            bool rs = false;
            // wdt_Indoor리스트를 Sorting 하여 현재값 보다 1큰 것의 INDR_Model 로 변경함.
            int li_IndrType = STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());
            int li_Order = STC_GLB.Cnvrt_int(0, wdtRow["Select_Order"].ToString()) + 1; //한단계상으로 1 UP한 순위
            DataTable dt_spec = null;
            if (pi_ExceptSmall == 1)
            {
                dt_spec = STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder_ExceptSmall(Utils._Series, li_IndrType, li_Order);
            }
            else
            {
                dt_spec = STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder(Utils._Series, li_IndrType, li_Order);
            }
            DaIF.UnitSpecs_DidtZone(Utils._Series, 3, ref dt_spec);
            // Candidates are tried in table order and the loop stops at the first connectable one;
            // if none is connectable the row is untouched and false is returned.
            for (int j = 0; j < dt_spec.Rows.Count; j++)
            {
                if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, li_IndrType, STC_GLB.Cnvrt_int(0, dt_spec.Rows[j]["INDR_Model"].ToString())))
                {
                    wdtRow["INDR_Model"] = dt_spec.Rows[j]["INDR_Model"];
                    wdtRow["xModel"] = dt_spec.Rows[j]["INDR_Name_F"];
                    // Brand 1 in the preference table shows the INDR_Name_G name instead of
                    // INDR_Name_F.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        wdtRow["xModel"] = dt_spec.Rows[j]["INDR_Name_G"];
                    }
                    wdtRow["Select_Order"] = li_Order;
                    // Rated cooling, sensible and heating capacities follow the new model; actual
                    // capacities are left for the redistribution to recompute.
                    wdtRow["Rer_TC"] = dt_spec.Rows[j]["C_Capa"];
                    wdtRow["Rer_SC"] = dt_spec.Rows[j]["SC_Capa"];
                    wdtRow["Rer_HC"] = dt_spec.Rows[j]["H_Capa"];
                    // Restriction columns are copied only when the indoor table defines them, so
                    // tables without those columns still work.
                    if (wdtRow.Table.Columns.Contains("Cnect_Restrct"))
                    {
                        wdtRow["Cnect_Restrct"] = STC_GLB.Cnvrt_int(0, dt_spec.Rows[j]["Cnect_Restrct"].ToString());
                    }
                    if (wdtRow.Table.Columns.Contains("Mixed_Restrict"))
                    {
                        wdtRow["Mixed_Restrict"] = STC_GLB.Cnvrt_int(0, dt_spec.Rows[j]["Mixed_Restrict"].ToString());
                    }
                    rs = true;
                    break;
                }
            }
            return rs;
        }

        /// <summary>
        /// Returns true without checks unless Include_SmallIndoor sets bit 2. Bit 1 adds the
        /// per-unit small check, skipped when pi_V3Flag is 1 or 2. Then the combined heat-exchanger
        /// volume must lie inside the range returned for the connection type. On failure the
        /// message and the negative language index are stored in Utils and false is returned.
        /// </summary>
        private bool Check_HeatExcngr_Capa(DataTable pdt_Indoor, int pi_OutDR_Model, string ps_Outdr_Index, int pi_V3Flag)
        {
            UnitConversion UC = new UnitConversion();
            bool Success = true;
            int li_GrupInfo1 = CM.Include_SmallIndoor(pdt_Indoor);                                               //용량성분의 암시방 & 일반실내기 유무 확인
            if ((li_GrupInfo1 & 2) != 2)
            {
                return Success;
            }

            if ((li_GrupInfo1 & 1) == 1 && pi_V3Flag != 1 && pi_V3Flag != 2)     //소용량(20013)을 포함할때 - V3플러스(V2인것만검사)
            {
                Success = Check_Small_HeatExcngrCapa(pdt_Indoor);
            }

            if (Success == true)
            {
                double[] wd_MaxMin = new double[2];
                int[] wi_SingleMixture = new int[2];
                double wd_HexgCapa = 0;

                int[] wi_SingleMixSuccess = CM.Is_SingleMixture(pdt_Indoor, out wd_MaxMin, out wi_SingleMixture, out wd_HexgCapa);
                int wi_CnectType = 0;
                string ColType = "S";
                // Nothing further is checked when the first element of the single/mixture result
                // is zero or negative. A value of 2 selects the "M" column type, anything else
                // keeps "S".
                if (wi_SingleMixSuccess[0] > 0)     //단독이면서 Row가 있을때(단독설치, DX를 제외한 Group)
                {
                    if (wi_SingleMixSuccess[0] == 2)  //Mixture(Mixture는 Multiple이 항상 True) & Group조합의 검사
                    {
                        ColType = "M";
                    }
                    // Second element 0, 1 and 3 map to connection types 30001, 30002 and 30005;
                    // any other value leaves 0 for the range lookup.
                    if (wi_SingleMixSuccess[1] == 0)
                    {
                        wi_CnectType = 30001;
                    }
                    else if (wi_SingleMixSuccess[1] == 1)
                    {
                        wi_CnectType = 30002;
                    }
                    else if (wi_SingleMixSuccess[1] == 3)
                    {
                        wi_CnectType = 30005;
                    }

                    double[] dHeatExchgrCpaVal;
                    dHeatExchgrCpaVal = CM.Calc_Cnnect_DXKHexgrRange(wi_CnectType, ColType, pi_OutDR_Model, wi_SingleMixture, wd_MaxMin);

                    // A range of zero for both bounds means no allowed volume; the message then
                    // quotes the temperature limit in display units.
                    if (dHeatExchgrCpaVal[0] == 0 && dHeatExchgrCpaVal[1] == 0)
                    {
                        double TempValue = STC_GLB.mgo_Dba.Get_M_HtExchngVolm_LmtTmp(0, ColType, pi_OutDR_Model);                        
                        string li_Temp = UC.CnvertActTemperature(TempValue) + UC.get_dspUnitTemp();
                        Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(1780), li_Temp); //// 동절기최대냉방열교환용량(20HP GP) 이하만 선택 가능합니다.
                        Utils._errorIndex = -1780;
                        Success = false;
                    }
                    else
                    {
                        // The range is recorded before the bounds check, so it is kept even when
                        // this configuration fails.
                        HeatExchgrCapa_Hold(ps_Outdr_Index, dHeatExchgrCpaVal);
                        // Element 0 is the maximum and element 1 the minimum. Example: range 20.0
                        // to 22.4 rejects a volume of 19.5 or 23.0, and the message lists min then
                        // max.
                        if (wd_HexgCapa < dHeatExchgrCpaVal[1] || wd_HexgCapa > dHeatExchgrCpaVal[0])
                        {
                            string[] ls_Words = new string[2];
                            ls_Words[0] = UC.CnvertActVolume(dHeatExchgrCpaVal[0].ToString());
                            ls_Words[1] = UC.CnvertActVolume(dHeatExchgrCpaVal[1].ToString());
                            Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(945), ls_Words[1], ls_Words[0]);  //실내기 연결용량(20.0~22.4)을 이내로 구성해주세요.
                            Utils._errorIndex = -945;
                            Success = false;
                        }
                    }
                }
            }
            return Success;
        }

        /// <summary>
        /// Keeps one range per outdoor index in Utils._HtExchCapa and widens it on later calls.
        /// Example: stored 20 to 22.4 and new 19 to 22 give 19 to 22.4. An index that parses to
        /// zero or less is ignored.
        /// </summary>
        private void HeatExchgrCapa_Hold(string ps_Outdr_Index, double[] pwd_MaxMin)
        {
            int Outdr_Index = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            if (Outdr_Index > 0)
            {
                bool IsExist = false;
                for (int i = 0; i < Utils._HtExchCapa.Count; i++)
                {
                    if (Outdr_Index == Utils._HtExchCapa[i].Outdr_Index)
                    {
                        IsExist = true;
                        // The entry is copied, edited and written back into the list at the same
                        // position.
                        _HexCapa _LastHe = Utils._HtExchCapa[i];
                        if (Utils._HtExchCapa[i].HtExchng_Min > pwd_MaxMin[1])
                        {
                            _LastHe.HtExchng_Min = pwd_MaxMin[1];
                        }
                        if (Utils._HtExchCapa[i].HtExchng_Max < pwd_MaxMin[0])
                        {
                            _LastHe.HtExchng_Max = pwd_MaxMin[0];
                        }
                        Utils._HtExchCapa[i] = _LastHe;
                        break;
                    }
                }
                if (IsExist == false)
                {
                    _HexCapa _NewHe = new _HexCapa();
                    _NewHe.Outdr_Index = Outdr_Index;
                    _NewHe.HtExchng_Max = pwd_MaxMin[0];
                    _NewHe.HtExchng_Min = pwd_MaxMin[1];
                    Utils._HtExchCapa.Add(_NewHe);
                }
            }
        }

        /// <summary>
        /// Checks every DX kit row's DXK_HtExchng against a limit derived from its Req_TC. It stops
        /// at the first row over the limit, sets error 946 with that limit in volume units and
        /// returns false.
        /// </summary>
        private bool Check_Small_HeatExcngrCapa(DataTable pdt_Indoor)
        {
            bool Success = true;
            UnitConversion UC = new UnitConversion();
            foreach (DataRow wdr_Indoor in pdt_Indoor.Rows)
            {
                if (CM.Is_DxKit_Type(wdr_Indoor["INDR_Type"].ToString()))
                {
                    double td_Limit = CM.Calc_SmallUnit_MaxHeatExchgrCapa(wdr_Indoor["Req_TC"].ToString());
                    if (STC_GLB.Cnvrt_Double(wdr_Indoor["DXK_HtExchng"].ToString()) > td_Limit)
                    {
                        string li_Volm = UC.CnvertActVolume(td_Limit.ToString());
                        Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(946), li_Volm); // 암시방유닛 연결가능용량({0}) 이내로 구성해주세요.
                        Utils._errorIndex = -946;
                        Success = false;
                        break;
                    }
                }
            }
            return Success;
        }

        /// <summary>
        /// Returns 23 values: 0 to 2 selected cooling, heating and sensible totals; 3 to 5 actual
        /// sums; 6 and 7 capacity-weighted cooling wet-bulb and heating temperature averages; 8, 12
        /// and 13 limits; 9 to 11 and 14 the same sums for types from 30000 up. 15 and 16 hold
        /// requirements of the largest units, 17 to 20 actual sums of rows with partial flag 0, and
        /// 21 and 22 partial percentages.
        /// </summary>
        public List<double> CalcTotalCapacity(DataTable pdt_Indoor, int pi_OutdrType, DataRow pdr_Outdoor)
        {
            UnitConversion UC = new UnitConversion();
            List<double> ld_ResltVal = new List<double>();
            for (int i = 0; i < 23; i++)
            {
                ld_ResltVal.Add(0.0);
            }
            double ldt_AftActSumTmp = 0.0, ldt_AftActSumHum = 0.0, ld_MaxTmp = 0.0, ld_MaxHum = 0.0;
            double ld_HeatReqHum = 0.0, ld_CoolMaxHum = 0.0, ld_MaxCoolSen = 0.0, ld_MaxHeatSen = 0.0;

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                int pi_CHFlag = STC_GLB.Cnvrt_int(0, dr_Indoor["CHFlag"].ToString());
                int[] pi_Parcial = CM.Separate_ParcialFlag(dr_Indoor["PercialFlg"].ToString());
                double ld_RerCapa = STC_GLB.Cnvrt_Double(dr_Indoor["Rer_TC"].ToString());
                // DX kit rows contribute their required capacity, other rows their rated capacity.
                if (CM.Is_DxKit_Type(dr_Indoor["INDR_Type"].ToString()))  // DX Kit의 경우에는 총용량 계산시, 추천용량이 아닌 선정용량으로 계산
                {
                    ld_RerCapa = STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                }
                ld_ResltVal[0] = ld_ResltVal[0] + ld_RerCapa;  //총용량

                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) >= 30000)
                {
                    ld_ResltVal[14] = ld_ResltVal[14] + ld_RerCapa;  //소용량총용량
                }
                double pd_Act_TC = STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());
                double pd_Act_RH = STC_GLB.Cnvrt_Double(dr_Indoor["RHumidity"].ToString());
                // Dry bulb is converted to degrees Celsius, turned into wet bulb with the row's
                // humidity, then converted back to the standard unit before weighting.
                double pd_DB = UC.CnvertTempStd2DegC(pd_Act_TC);
                double pd_WB = CnvertDB2WBTemp(pd_DB, pd_Act_RH, false);
                pd_WB = UC.CnvertTempDegC2Std(pd_WB);
                // Rows with CHFlag 2 are left out of the cooling average and rows with CHFlag 1
                // out of the heating average. Example: 5 at wet bulb 19 and 10 at 16 give
                // (95+160)/15 = 17.
                if (pi_CHFlag != 2)           // 운전모드가 난방전용이 아닌 경우 냉방 Avg. Temp 에 포함
                {
                    ld_HeatReqHum = ld_HeatReqHum + ld_RerCapa;
                    ldt_AftActSumTmp = ldt_AftActSumTmp + (ld_RerCapa * pd_WB);
                }
                                                                                            // Cooling OA 증가치 산출
                if (ld_MaxCoolSen < ld_RerCapa)
                {
                    // The strict comparison keeps the first row among equal largest capacities;
                    // slot 15 takes that row's Req_TC, and slot 16 gets Req_HC the same way for
                    // heating.
                    ld_MaxCoolSen = ld_RerCapa;
                    ld_MaxTmp = STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                }
                double ld_SelectCapacityH = STC_GLB.Cnvrt_Double(dr_Indoor["Rer_HC"].ToString());
                if (CM.Is_DxKit_Type(dr_Indoor["INDR_Type"].ToString()))  // DX Kit의 경우에는 총용량 계산시, 추천용량이 아닌 선정용량으로 계산
                {
                    ld_SelectCapacityH = STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());
                }
                ld_ResltVal[1] = ld_ResltVal[1] + ld_SelectCapacityH;     // 난방 총용량 산출

                if (pi_CHFlag != 1)           // 운전모드가 냉방전용이 아닌 경우 난방 Avg. Temp 에 포함
                {
                    ld_CoolMaxHum = ld_CoolMaxHum + ld_SelectCapacityH;
                    ldt_AftActSumHum = ldt_AftActSumHum + (ld_SelectCapacityH * STC_GLB.Cnvrt_Double(dr_Indoor["Temp_H"].ToString()));
                }
                                                                                            // Heating OA 증가치 산출
                if (ld_MaxHeatSen < ld_SelectCapacityH)
                {
                    ld_MaxHeatSen = ld_SelectCapacityH;
                    ld_MaxHum = STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());
                }
                           
                if (CM.Is_DxKit_Type(dr_Indoor["INDR_Type"].ToString()))  // DX Kit의 경우에는 총용량 계산시, 추천용량이 아닌 선정용량으로 계산
                {
                    ld_ResltVal[2] += STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());   // 현열 총용량 산출
                }
                else
                {
                    ld_ResltVal[2] += STC_GLB.Cnvrt_Double(dr_Indoor["Rer_SC"].ToString());   // 현열 총용량 산출
                }
                ld_ResltVal[3] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());   // 실내기 냉방 용량 합
                ld_ResltVal[4] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());   // 실내기 난방 용량 합
                ld_ResltVal[5] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());   // 실내기 현열 용량 합

                if (pi_Parcial[0] == 0)
                {
                    ld_ResltVal[17] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());
                }
                if (pi_Parcial[1] == 0)
                {
                    ld_ResltVal[18] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());
                }
                if (STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString()) >= 30000)
                {
                    ld_ResltVal[9] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());   // 실내기 냉방 용량 합(암시방)
                    ld_ResltVal[10] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());   // 실내기 난방 용량 합(암시방)
                    ld_ResltVal[11] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());   // 실내기 현열 용량 합(암시방)
                    if (pi_Parcial[0] == 0)
                    {
                        ld_ResltVal[19] +=  STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());
                    }
                    if (pi_Parcial[1] == 0)
                    {
                        ld_ResltVal[20] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());
                    }
                }
            }
            if (ld_HeatReqHum != 0)                                          // 가중치 적용 평균값 산출 
            {
                // Without any counted row the averages stay 0 instead of dividing by zero.
                ld_ResltVal[6] = ldt_AftActSumTmp / ld_HeatReqHum;
            }
            if (ld_CoolMaxHum != 0)
            {
                ld_ResltVal[7] = ldt_AftActSumHum / ld_CoolMaxHum;
            }
            ld_ResltVal[15] = ld_MaxTmp;
            ld_ResltVal[16] = ld_MaxHum;

            // Connection-restricted group lists for both group kinds are passed on to get the
            // limit values used below.
            List<int> ls_GroupGy0 = get_Indoor_GroupGy_Restrict(0, pdt_Indoor);
            List<int> ls_GroupGy1 = get_Indoor_GroupGy_Restrict(1, pdt_Indoor);

            double[] wd_Ranges = get_ConnectRestrict_MinLimit(pi_OutdrType, ls_GroupGy0, ls_GroupGy1);
            /**********
             *          1.Connectable Restricted 그룹조합 별 제한점 찾기.(ls_GroupGy0, ls_GroupGy1)
             *          
             * 	        2.적용할 그룹교합 제한점의 설정 룰.(Return:wd_Ranges)
             *         
             *       1)조건: 제한점 모듈이 포함됨 & 운전모드(CH, C, H) 체크
             *          
             * 		    a.절대값/증가값 존재 시, 조건에 해당되는 '최소 절대값 찾기'
             * 		    b.절대타임을 적용하하지 않는 모듈 -> 제한 게이티 없음, 
             * 			        상시제한값이 1개라도 있지 않는 한 cooling/heating의제한 절대값, 모듀히고유값이 있어도 적용한다. 
             *          
             * 	    2) '총용량계산'과 '비교점', '적용 절대값' 계산*절대값 적용 시 특이사항 
             * 		    : 상시 절대값을 '비교점(==Max to Max, Min to Min)'으로 끌어올리지 않는다.
             * 		    : 상시제한값이 있을 시, 각 모듈의 합산이 아닌 운전모드 별 최소값을 이용하여 판단한다.
             *******/

            //2항 적용
            if (ld_ResltVal[6] > wd_Ranges[2])             // 냉방 절대값 제한
            {
                // The cooling average is capped at the cooling limit (index 2) and the heating
                // average raised to the heating limit (index 3).
                ld_ResltVal[6] = wd_Ranges[2];
            }
            if (ld_ResltVal[7] < wd_Ranges[3])             // 난방 절대값 제한
            {
                ld_ResltVal[7] = wd_Ranges[3];
            }
            
            //1항 적용
            //range의 값
            //  ld_Ranges[0]: coolingMax 값
            //	ld_Ranges[1]: coolingMin 값
            //	ld_Ranges[2]: coolingLimitMin 값
            //	ld_Ranges[3]: heatingLimitMin 값
            //	ld_Ranges[4]: modeMin 값

            ld_ResltVal[8] = wd_Ranges[0];
            // ld_ResltVal[8]: 냉방 Max
            ld_ResltVal[12] = wd_Ranges[1];

            // ld_ResltVal[12]: 냉방 Min
            ld_ResltVal[13] = wd_Ranges[4];
          // ld_ResltVal[13]: CH/C/H 3가지 경우의 최소값. 상시제한값이 없는경우 0

       

            int pi_PercialFlg = STC_GLB.Cnvrt_int(0, pdr_Outdoor["PercialFlg"].ToString());
            // PercialFlg 2 computes the percentage from the indoor rows, 1 copies the outdoor
            // row's stored values, and anything else means 100%.
            if (pi_PercialFlg == 2)
            {
                double Parcial_Coeff_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["IndoorParcial_C"].ToString()) / 100;
                double Parcial_Coeff_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["IndoorParcial_H"].ToString()) / 100;

                // Example: actual cooling sum 100, of which rows with partial flag 0 give 40, at
                // IndoorParcial_C 50 gives (60 + 20)/100*100 = 80.
                ld_ResltVal[21] = ((ld_ResltVal[3] - ld_ResltVal[17]) + (ld_ResltVal[17] * Parcial_Coeff_C)) / ld_ResltVal[3] * 100;
                ld_ResltVal[22] = ((ld_ResltVal[4] - ld_ResltVal[18]) + (ld_ResltVal[18] * Parcial_Coeff_H)) / ld_ResltVal[4] * 100;

                ld_ResltVal[21] = (int)ld_ResltVal[21];  // 소수점 아래 버림
                ld_ResltVal[22] = (int)ld_ResltVal[22];

                double td_MinVal = 50;
                // The minimum is applied only when the digit table returns a row; the initial 50
                // is never used on its own.
                DataTable td_LmtMin = STC_GLB.mgo_Dba.Get_DigitTable(98, 1, 1, 0, -1);
                if (td_LmtMin.Rows.Count > 0)
                {
                    td_MinVal = STC_GLB.Cnvrt_Double(td_LmtMin.Rows[0]["MinValue"].ToString());
                    if(ld_ResltVal[21] < td_MinVal)
                    {
                        ld_ResltVal[21] = td_MinVal;
                    }
                }
                td_LmtMin = STC_GLB.mgo_Dba.Get_DigitTable(98, 1, 2, 0, -1);
                if (td_LmtMin.Rows.Count > 0)
                {
                    td_MinVal = STC_GLB.Cnvrt_Double(td_LmtMin.Rows[0]["MinValue"].ToString());
                    if (ld_ResltVal[22] < td_MinVal)
                    {
                        ld_ResltVal[22] = td_MinVal;
                    }
                }
            }
            else if (pi_PercialFlg == 1)
            {
                ld_ResltVal[21] = STC_GLB.Cnvrt_Double(pdr_Outdoor["Parcial_C"].ToString());
                ld_ResltVal[22] = STC_GLB.Cnvrt_Double(pdr_Outdoor["Parcial_H"].ToString());
            }
            else
            {
                ld_ResltVal[21] = 100;
                ld_ResltVal[22] = 100;
            }
            return ld_ResltVal;
        }

        /// <summary>
        /// Simpler totals over all rows: 8 slots laid out like slots 0 to 7 of CalcTotalCapacity.
        /// No DX kit, type or mode distinctions apply, and Temp_C is weighted directly without
        /// wet-bulb conversion.
        /// </summary>
        private List<double> CalcTotalCapacity_DBT(DataTable pdt_Indoor)
        {
            List<double> ld_ResltVal = new List<double>();
            for (int i = 0; i < 8; i++)
            {
                ld_ResltVal.Add(0.0);
            }
            double ldt_AftActSumTmp = 0.0, ldt_AftActSumHum = 0.0;

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                double ld_RerCapa = STC_GLB.Cnvrt_Double(dr_Indoor["Rer_TC"].ToString());
                ld_ResltVal[0] = ld_ResltVal[0] + ld_RerCapa;  //총용량
                double pd_Act_TC = STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());
                ldt_AftActSumTmp = ldt_AftActSumTmp + (ld_RerCapa * pd_Act_TC);

                double ld_SelectCapacityH = STC_GLB.Cnvrt_Double(dr_Indoor["Rer_HC"].ToString());
                ld_ResltVal[1] = ld_ResltVal[1] + ld_SelectCapacityH;     // 난방 총용량 산출
                ldt_AftActSumHum = ldt_AftActSumHum + (ld_SelectCapacityH * STC_GLB.Cnvrt_Double(dr_Indoor["Temp_H"].ToString()));
                ld_ResltVal[2] += STC_GLB.Cnvrt_Double(dr_Indoor["Rer_SC"].ToString());   // 현열 총용량 산출
                ld_ResltVal[3] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_TC"].ToString());   // 실내기 냉방 용량 합
                ld_ResltVal[4] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_HC"].ToString());   // 실내기 난방 용량 합
                ld_ResltVal[5] += STC_GLB.Cnvrt_Double(dr_Indoor["Act_SC"].ToString());   // 실내기 현열 용량 합
            }

            if (ld_ResltVal[0] != 0)                                          // 가중치 적용 평균값 산출 
            {
                // Averages are weighted by rated capacity and divided by the full totals in slots
                // 0 and 1, which stay 0 when those totals are 0.
                ld_ResltVal[6] = ldt_AftActSumTmp / ld_ResltVal[0];
            }
            if (ld_ResltVal[1] != 0)
            {
                ld_ResltVal[7] = ldt_AftActSumHum / ld_ResltVal[1];
            }

            return ld_ResltVal;
        }
    }
}
