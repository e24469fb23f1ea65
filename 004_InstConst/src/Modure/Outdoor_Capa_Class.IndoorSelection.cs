/*
 * Tentatively assigns an indoor model to every row of an indoor table against one outdoor-unit
 * row, in three variants: one corrects catalogue ratings with ratio, airflow and flow-level
 * coefficients, one reads capacities from lookup tables, and the _SN variant also chooses an
 * outdoor model per indoor candidate and applies pipe-length coefficients. Each variant reads the
 * outdoor conditions once and then handles each indoor row on its own. For each row it writes the
 * shared g-prefixed fields, walks candidate models in the order the database query returns them
 * and skips those that fail the MA-flag, connectability or airflow filters. It then compares
 * corrected capacities with the row's required values. The first candidate that satisfies them is
 * written back with status 0 and an icon; otherwise the row gets status 2 and a failure icon, and
 * the method returns false. Smaller helpers check pipe-length limits, test for plain indoor units
 * and recompute actual capacities for a whole table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    using static ClsSTC_GLB;

    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// 室内機　仮選定用
        /// </summary>
        /// <param name="pi_times">1回目はサイズは１ランク上から</param>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public bool IndoorTemporarySelection(int pi_times, DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            // bRet starts true and only turns false when some row finds no acceptable model. Rows
            // do not affect each other, so an empty indoor table returns true with nothing
            // changed.
            bool bRet = true;
            UnitConversion wclsUnit = new UnitConversion();
            ImageClass wclsImg = new ImageClass();

            // Outdoor dry-bulb temperatures and the outdoor type are read once, before the row
            // loop. The heating wet bulb is not stored on the row; it is derived from the heating
            // dry bulb through the default "H" conversion.
            double dOUT_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double dOUT_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            double dOUT_Wbt_Outdr_H = STC_GLB.Cnvrt_Double(wclsUnit.getDafaultDBT2WBT("H", dOUT_Dbt_Outdr_H));
            int iOutDR_Type = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            // Every indoor row is processed independently, and results are written straight into
            // the caller's DataRow objects, so the table changes in place.
            foreach (DataRow wdr in pdt_Indoor.Rows)
            {
                // With MA_Flag 1 the row's current INDR_Model is fixed: only the candidate with
                // that exact model number may be chosen.
                int iMA_Flag = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                int iSeletIndrModel = STC_GLB.Cnvrt_int(0, wdr["INDR_Model"].ToString());
                // A required capacity of zero or less switches its check off below, so a row may
                // constrain cooling, sensible or heating capacity in any combination.
                double dReq_TC = STC_GLB.Cnvrt_Double(wdr["Req_TC"].ToString());
                double dReq_SC = STC_GLB.Cnvrt_Double(wdr["Req_SC"].ToString());
                double dReq_HC = STC_GLB.Cnvrt_Double(wdr["Req_HC"].ToString());


                double dIN_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(wdr["Temp_C"].ToString());
                double dIN_RHumidity = STC_GLB.Cnvrt_Double(wdr["RHumidity"].ToString());

                // The indoor cooling wet bulb is found by converting the stored dry bulb to
                // Celsius, deriving the wet bulb from the relative humidity, and converting the
                // result back to the standard unit.
                double dIN_Dbt_Outdr_C_DegC = wclsUnit.CnvertTempStd2DegC(dIN_Dbt_Outdr_C);
                double dIN_Wbt_Outdr_C_DegC = CnvertDB2WBTemp(dIN_Dbt_Outdr_C_DegC, dIN_RHumidity);
                double dIN_Wbt_Outdr_C = wclsUnit.CnvertTempDegC2Std(dIN_Wbt_Outdr_C_DegC);
                double dIN_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(wdr["Temp_H"].ToString());

                // Both wet bulbs are rounded to display precision before use. dOUT_Wbt_Outdr_H is
                // declared outside the loop, so each row overwrites the same variable with its
                // rounded value.
                dOUT_Wbt_Outdr_H = STC_GLB.Cnvrt_Double(wclsUnit.doundDegDispUnit(dOUT_Wbt_Outdr_H));
                dIN_Wbt_Outdr_C = STC_GLB.Cnvrt_Double(wclsUnit.doundDegDispUnit(dIN_Wbt_Outdr_C));

                // The current outdoor type and conditions are placed in the shared g-prefixed
                // fields at the start of every row, before any helper in this loop runs.
                gi_OutDR_Type = iOutDR_Type;
                gd_Dbt_Outdr_C = dOUT_Dbt_Outdr_C;
                gd_Wbt_Outdr_H = dOUT_Wbt_Outdr_H;

                double dIndrC_Ratio, dIndrH_Ratio;
                int iINDR_Type = STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString());
                // Types below 30000 are plain indoor units whose ratings are corrected for actual
                // conditions. Types 30000 and above skip the ratio calculation.
                if (iINDR_Type < 30000)
                {
                    CalcIndoorActualCapaRatio(iOutDR_Type, dOUT_Dbt_Outdr_C, dOUT_Wbt_Outdr_H,
                                                                iINDR_Type, dIN_Wbt_Outdr_C, dIN_Dbt_Outdr_H,
                                                                out dIndrC_Ratio, out dIndrH_Ratio);
                }
                else
                {
                    // Neutral ratios for types 30000 and above. Their capacities are later taken
                    // from the row's own requirements, so these ratios are never multiplied in.
                    dIndrC_Ratio = 1;
                    dIndrH_Ratio = 1;
                }

                // After the candidate loop, iRet is 0 only when a model was accepted and the loop
                // broke. It stays -1 when there are no candidates or when every one was skipped or
                // rejected.
                int iRet = -1;
                DataTable wdt_E;
                // The two calls differ only in the query behind them. A first pass uses the list
                // that excludes the small sizes; any other value of pi_times uses the full ordered
                // list.
                if (pi_times == 1)
                {
                    wdt_E = STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder_ExceptSmall(Utils._Series, iINDR_Type);
                }
                else
                {
                    wdt_E = STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy(Utils._Series, iINDR_Type);
                }
                foreach (DataRow wdr_E in wdt_E.Rows)
                {
                    int iMS_IndrModel = STC_GLB.Cnvrt_int(0, wdr_E["INDR_Model"].ToString());
                    // A manually fixed row ignores every candidate except its current model. If
                    // that model is missing from the list, the row fails.
                    if (iMA_Flag == 1 && iSeletIndrModel != iMS_IndrModel)
                    {
                        continue;
                    }
                    // Candidates that the series does not allow with this outdoor type and indoor
                    // type are skipped before any capacity work.
                    if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, iOutDR_Type, iINDR_Type, iMS_IndrModel) == false)
                    {
                        continue;
                    }
                    double dFanTable_Coeff = 1;
                    double dFanTable_CoeffH = 1;
                    string strFTbl = wdr_E["Fan_Table"].ToString();
                    // The airflow restriction supplies the cooling and heating fan-table
                    // coefficients. A negative result rejects this candidate and leaves iRet
                    // negative for the post-loop test.
                    iRet = AIrFlowRestriction(wdr, strFTbl, out dFanTable_Coeff, out dFanTable_CoeffH);
                    if (iRet < 0)
                    {
                        continue;
                    }

                    // iRet is reset to 0 so that only the capacity checks below can reject a
                    // candidate that passed the filters.
                    iRet = 0;
                    double dIndr_C = 0;
                    double dIndr_H = 0;
                    double dIndr_SC = 0;
                    // For types 30000 and above the actual capacities equal the requested ones and
                    // no comparison is made. The first candidate that passes the filters is
                    // therefore accepted.
                    if (iINDR_Type >= 30000)
                    {
                        dIndr_C = STC_GLB.Cnvrt_Double(wdr["Req_TC"].ToString());
                        dIndr_H = STC_GLB.Cnvrt_Double(wdr["Req_HC"].ToString());
                        dIndr_SC = STC_GLB.Cnvrt_Double(wdr["Req_SC"].ToString());
                    }
                    else
                    {
                        // Example: C_Capa 5.6, dIndrC_Ratio 0.95 and fan coefficient 1.0 give
                        // 5.32. A flow-level coefficient of 0.98 then gives about 5.21.
                        dIndr_C = STC_GLB.Cnvrt_Double(wdr_E["C_Capa"].ToString()) * dIndrC_Ratio * dFanTable_Coeff;     //実運転補正係数を掛けた冷房能力
                        dIndr_H = STC_GLB.Cnvrt_Double(wdr_E["H_Capa"].ToString()) * dIndrH_Ratio * dFanTable_CoeffH;     //実運転補正係数を掛けた暖房能力
                        // The flow-level coefficients come as an array: index 0 scales cooling and
                        // index 1 scales heating.
                        double[] wdArr = DA.Get_FlowLevel_Coeff(wdr, iMS_IndrModel);
                        dIndr_C *= wdArr[0];
                        dIndr_H *= wdArr[1];

                        // When the spec row has no BF_Para, the sensible capacity is cooling
                        // capacity times a ratio looked up by model and indoor dry bulb. Otherwise
                        // it is calculated from the corrected cooling capacity and the indoor dry
                        // and wet bulbs.
                        if (wdr_E["BF_Para"] == DBNull.Value)
                        {
                            double dSML_SCHRatio = STC_GLB.mgo_Dba.Get_SML_INDR_SHC_Ratio(iMS_IndrModel, dIN_Dbt_Outdr_C);
                            dIndr_SC = dIndr_C * dSML_SCHRatio; //小形４方向カセット用
                        }
                        else
                        {
                            dIndr_SC = CalcSensibleCapacity(dIndr_C, dIndrC_Ratio, dIN_Dbt_Outdr_C, dIN_Wbt_Outdr_C, wdr_E);
                        }
                        // Only the comparisons use values rounded to the capacity precision. With
                        // one decimal, 5.21 becomes 5.2, so a requirement of 5.3 rejects the model
                        // and the next candidate is tried.
                        int iDecimal = wclsUnit.stddecimalDegit(enm_Preference.enm_Capacity);
                        double dc = Utils.RoundNumber(dIndr_C, iDecimal);
                        double dh = Utils.RoundNumber(dIndr_H, iDecimal);
                        double ds = Utils.RoundNumber(dIndr_SC, iDecimal);

                        // Checks run in the order total, sensible, heating, and the first failure
                        // decides. Equal values pass, because a model is rejected only when the
                        // requirement is strictly greater.
                        if (dReq_TC > 0 && dReq_TC > dc) { iRet = -1; }
                        if (iRet == 0 && dReq_SC > 0 && dReq_SC > ds) { iRet = -1; }
                        if (iRet == 0 && dReq_HC > 0 && dReq_HC > dh) { iRet = -1; }
                    }

                    if (iRet == 0)
                    {
                        // The stored actual capacities are the unrounded corrected values, not the
                        // rounded ones used in the comparison.
                        wdr["Act_TC"] = dIndr_C;
                        wdr["Act_SC"] = dIndr_SC;
                        wdr["Act_HC"] = dIndr_H;

                        // Select_Order and the model number are copied from the accepted spec row
                        // and overwrite the row's previous choice.
                        wdr["Select_Order"] = wdr_E["Select_Order"];
                        wdr["INDR_Model"] = wdr_E["INDR_Model"];
                        // Only plain indoor units and type 30000 receive the catalogue ratings and
                        // display name; types 30001 and 30002 keep whatever Rer_ and xModel values
                        // the row already holds.
                        if (iINDR_Type < 30001)
                        {
                            wdr["Rer_TC"] = wdr_E["C_Capa"];
                            wdr["Rer_SC"] = wdr_E["SC_Capa"];
                            wdr["Rer_HC"] = wdr_E["H_Capa"];

                            wdr["xModel"] = STC_GLB.mgo_Dba.Get_IndoorModelName(wdr_E["INDR_Model"].ToString(),
                                                                               STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                        }

                        // The status is set to 0 first and then read back as the icon colour. The
                        // icon is chosen as the generic indoor icon, replaced by a type-specific
                        // icon for 30000, 30001 and 30002, and replaced again when FutureFlag is
                        // 1.
                        wdr["Indr_Status"] = 0;
                        int icolor = STC_GLB.Cnvrt_int(0, wdr["Indr_Status"].ToString());
                        int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                        wdr["xImage"] = wclsImg.get_IndrIcon(icolor, imansftPipe);
                        if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                        {
                            wdr["xImage"] = wclsImg.get_OAUIcon(icolor, imansftPipe);
                        }
                        else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                        {
                            wdr["xImage"] = wclsImg.get_DXKIcon(icolor, imansftPipe);
                        }
                        else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                        {
                            wdr["xImage"] = wclsImg.get_DXKOAUIcon(icolor, imansftPipe);
                        }

                        if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                        {
                            wdr["xImage"] = wclsImg.get_FtrIndrIcon(icolor, iMA_Flag);
                        }
                        // The connection and mixing restriction flags of the accepted model are
                        // copied onto the row as integers, with missing values read as 0.
                        wdr["Cnect_Restrct"] = STC_GLB.Cnvrt_int(0, wdr_E["Cnect_Restrct"].ToString()); //'冷暖切替ユニットと室内機の選定漏れの対策
                        wdr["Mixed_Restrict"] = STC_GLB.Cnvrt_int(0, wdr_E["Mixed_Restrict"].ToString());

                        // Selection stops at the first acceptable candidate in query order; later
                        // candidates are never examined.
                        break;
                    }
                }

                // On failure only the status and icon change. The row keeps its earlier
                // INDR_Model, Act_ and Rer_ values.
                if (iRet < 0)
                {
                    wdr["Indr_Status"] = 2;
                    int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                    wdr["xImage"] = wclsImg.get_IndrIcon(2, imansftPipe);
                    if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                    {
                        wdr["xImage"] = wclsImg.get_OAUIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                    {
                        wdr["xImage"] = wclsImg.get_DXKIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                    {
                        wdr["xImage"] = wclsImg.get_DXKOAUIcon(2, imansftPipe);
                    }

                    if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                    {
                        wdr["xImage"] = wclsImg.get_FtrIndrIcon(2, 0);
                    }

                    // One failing row makes the whole call return false, but the remaining rows
                    // are still processed.
                    bRet = false;
                    continue;
                }
            }

            // bRet is true only when every row received a model.
            return bRet;
        }

        /// <summary>
        /// 室内機　仮選定用
        /// </summary>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public bool IndoorTemporarySelection_Table(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            // Unlike the ratio-based variant, an empty indoor table returns false here.
            if (pdt_Indoor.Rows.Count == 0)
            {
                return false;
            }
            bool bRet = true;
            UnitConversion wclsUnit = new UnitConversion();
            ImageClass wclsImg = new ImageClass();

            double dOUT_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double dOUT_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            double dOUT_Wbt_Outdr_H = STC_GLB.Cnvrt_Double(wclsUnit.getDafaultDBT2WBT("H", dOUT_Dbt_Outdr_H));
            int iOutDR_Type = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            // Each row is handled independently and written back in place, as in the ratio-based
            // variant.
            foreach (DataRow wdr in pdt_Indoor.Rows)
            {
                int iMA_Flag = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                int iSeletIndrModel = STC_GLB.Cnvrt_int(0, wdr["INDR_Model"].ToString());
                double dReq_TC = STC_GLB.Cnvrt_Double(wdr["Req_TC"].ToString());
                double dReq_SC = STC_GLB.Cnvrt_Double(wdr["Req_SC"].ToString());
                double dReq_HC = STC_GLB.Cnvrt_Double(wdr["Req_HC"].ToString());

                double dIN_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(wdr["Temp_C"].ToString());
                double dIN_RHumidity = STC_GLB.Cnvrt_Double(wdr["RHumidity"].ToString());

                double dIN_Dbt_Outdr_C_DegC = wclsUnit.CnvertTempStd2DegC(dIN_Dbt_Outdr_C);
                double dIN_Wbt_Outdr_C_DegC = CnvertDB2WBTemp(dIN_Dbt_Outdr_C_DegC, dIN_RHumidity);
                double dIN_Wbt_Outdr_C = wclsUnit.CnvertTempDegC2Std(dIN_Wbt_Outdr_C_DegC);
                double dIN_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(wdr["Temp_H"].ToString());

                // Outdoor and indoor dry bulbs are rounded to the temperature precision so that
                // the table lookups receive values at display precision. The outdoor variables are
                // re-rounded on every row.
                int idec = wclsUnit.stddecimalDegit(enm_Preference.enm_Temperature);
                dOUT_Dbt_Outdr_C = Utils.RoundNumber(dOUT_Dbt_Outdr_C, idec);
                dOUT_Dbt_Outdr_H = Utils.RoundNumber(dOUT_Dbt_Outdr_H, idec);
                dIN_Dbt_Outdr_C = Utils.RoundNumber(dIN_Dbt_Outdr_C, idec);
                dIN_Dbt_Outdr_H = Utils.RoundNumber(dIN_Dbt_Outdr_H, idec);

                // Here the shared fields receive the heating dry bulb rather than a heating wet
                // bulb. The wet bulb computed above is not used in this variant.
                gi_OutDR_Type = iOutDR_Type;
                gd_Dbt_Outdr_C = dOUT_Dbt_Outdr_C;
                gd_Dbt_Outdr_H = dOUT_Dbt_Outdr_H;

                int iRet = -1;
                int iINDR_Type = STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString());
                // The full ordered candidate list is always used; there is no first-pass variant
                // here.
                DataTable wdt_E = STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy(Utils._Series, iINDR_Type);
                foreach (DataRow wdr_E in wdt_E.Rows)
				{
                    int iMS_IndrModel = STC_GLB.Cnvrt_int(0, wdr_E["INDR_Model"].ToString());
                    if (iMA_Flag == 1 && iSeletIndrModel != iMS_IndrModel)
                    {
                        continue;
                    }


                    if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, iOutDR_Type, iINDR_Type, iMS_IndrModel) == false)
                    {
                        continue;
                    }
                    double dFanTable_Coeff = 1;
                    double dFanTable_CoeffH = 1;
                    string strFTbl = wdr_E["Fan_Table"].ToString();
                    // As in the ratio-based variant, a negative airflow-restriction result skips
                    // this candidate, and its coefficients scale the table capacities.
                    iRet = AIrFlowRestriction(wdr, strFTbl, out dFanTable_Coeff, out dFanTable_CoeffH);
                    if (iRet < 0)
                    {
                        continue;
                    }

                    iRet = 0;
                    double dIndr_C = 0;
                    double dIndr_H = 0;
                    double dIndr_SC = 0;
                    // Both the cooling and heating table lookups have to succeed. If either one
                    // fails, the model is marked as failing and the next model is tried.
                    if (get_IndoorCoolingActCapacity_Table(iMS_IndrModel.ToString(), dOUT_Dbt_Outdr_C, dIN_Dbt_Outdr_C, out dIndr_C, out dIndr_SC) &&
                        get_IndoorHeatingActCapacity_Table(iMS_IndrModel.ToString(), dOUT_Dbt_Outdr_H, dIN_Dbt_Outdr_H, out dIndr_H))
                    {
                        // The sensible capacity is scaled by the cooling fan coefficient, because
                        // no separate sensible coefficient exists.
                        dIndr_C = dIndr_C * dFanTable_Coeff;
                        dIndr_H = dIndr_H * dFanTable_CoeffH;
                        dIndr_SC = dIndr_SC * dFanTable_Coeff;
                        // The capacities are rounded to the capacity precision before both the
                        // comparison and the write-back, so the stored values match what was
                        // compared.
                        idec = wclsUnit.stddecimalDegit(enm_Preference.enm_Capacity);
                        dIndr_C = Utils.RoundNumber(dIndr_C, idec);
                        dIndr_H = Utils.RoundNumber(dIndr_H, idec);
                        dIndr_SC = Utils.RoundNumber(dIndr_SC, idec);
                        // If the series has no cooling capacity data for this outdoor type,
                        // cooling and sensible capacities are set to 0 and their requirements are
                        // not checked.
                        if (STC_GLB.mgo_Dba.IsExist_Outdoor_TCCapa_J(Utils._Series, iOutDR_Type.ToString()) == true)
                        {
                            if (dReq_TC > 0 && dReq_TC > dIndr_C) { iRet = -1; }
                            if (iRet == 0 && dReq_SC > 0 && dReq_SC > dIndr_SC) { iRet = -1; }
                        }
                        else
                        {
                            dIndr_C = 0;
                            dIndr_SC = 0;
                        }
                        if (iRet == 0)
                        {
                            // Heating follows the same rule. It is checked only when cooling
                            // passed and the outdoor type has heating capacity data; otherwise the
                            // heating capacity is set to 0.
                            if (STC_GLB.mgo_Dba.IsExist_Outdoor_HCCapa_J(Utils._Series, iOutDR_Type.ToString()) == true)
                            {
                                if (dReq_HC > 0 && dReq_HC > dIndr_H) { iRet = -1; }
                            }
                            else
                            {
                                dIndr_H = 0;
                            }
                        }

                        if (iRet == 0)
                        {
                            // Unlike the ratio-based variant, the catalogue ratings and display
                            // name are copied for every indoor type, including 30001 and 30002.
                            wdr["Act_TC"] = dIndr_C;
                            wdr["Act_SC"] = dIndr_SC;
                            wdr["Act_HC"] = dIndr_H;

                            wdr["Select_Order"] = wdr_E["Select_Order"];
                            wdr["INDR_Model"] = wdr_E["INDR_Model"];
                            wdr["Rer_TC"] = wdr_E["C_Capa"];
                            wdr["Rer_SC"] = wdr_E["SC_Capa"];
                            wdr["Rer_HC"] = wdr_E["H_Capa"];

                            wdr["xModel"] = STC_GLB.mgo_Dba.Get_IndoorModelName(wdr_E["INDR_Model"].ToString(),
                                                                               STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                            wdr["Indr_Status"] = 0;
                            int icolor = STC_GLB.Cnvrt_int(0, wdr["Indr_Status"].ToString());
                            int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                            wdr["xImage"] = wclsImg.get_IndrIcon(icolor, imansftPipe);
                            if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                            {
                                wdr["xImage"] = wclsImg.get_OAUIcon(icolor, imansftPipe);
                            }
                            else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                            {
                                wdr["xImage"] = wclsImg.get_DXKIcon(icolor, imansftPipe);
                            }
                            else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                            {
                                wdr["xImage"] = wclsImg.get_DXKOAUIcon(icolor, imansftPipe);
                            }

                            if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                            {
                                wdr["xImage"] = wclsImg.get_FtrIndrIcon(icolor, 0);
                            }
                            break;
                        }
                    }
                    else
                    {
                        // A failed table lookup counts as a rejected candidate, so running out of
                        // candidates after this marks the row as failed.
                        iRet = -1;
                    }
                }

                // Failure handling matches the ratio-based variant: only the status and icon
                // change, and bRet turns false.
                if (iRet < 0)
                {
                    wdr["Indr_Status"] = 2;
                    int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                    wdr["xImage"] = wclsImg.get_IndrIcon(2, imansftPipe);
                    if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                    {
                        wdr["xImage"] = wclsImg.get_OAUIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                    {
                        wdr["xImage"] = wclsImg.get_DXKIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                    {
                        wdr["xImage"] = wclsImg.get_DXKOAUIcon(2, imansftPipe);
                    }

                    if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                    {
                        wdr["xImage"] = wclsImg.get_FtrIndrIcon(2, 0);
                    }
                    bRet = false;
                    continue;
                }
            }

            return bRet;
        }

        /// <summary>
		/// 室内機　選定用
		/// </summary>
		/// <param name="pdr_Outdoor"></param>
		/// <param name="pdt_Indoor"></param>
		/// <returns></returns>
		public bool IndoorSelection_SN(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            // wtdIndrModel is reassigned for each row with that row's candidate list.
            DataTable wtdIndrModel = null;
            // An empty indoor table returns false.
            if (pdt_Indoor.Rows.Count == 0)
            {
                return false;
            }
            bool bRet = true;
            UnitConversion wclsUnit = new UnitConversion();
            ImageClass wclsImg = new ImageClass();

            double dOUT_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double dOUT_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            double dOUT_Wbt_Outdr_H = STC_GLB.Cnvrt_Double(wclsUnit.getDafaultDBT2WBT("H", dOUT_Dbt_Outdr_H));
            int iOutDR_Type = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            foreach (DataRow wdr in pdt_Indoor.Rows)
            {
                int iMA_Flag = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                int iSeletIndrModel = STC_GLB.Cnvrt_int(0, wdr["INDR_Model"].ToString());
                double dReq_TC = STC_GLB.Cnvrt_Double(wdr["Req_TC"].ToString());
                double dReq_SC = STC_GLB.Cnvrt_Double(wdr["Req_SC"].ToString());
                double dReq_HC = STC_GLB.Cnvrt_Double(wdr["Req_HC"].ToString());

                double dIN_Dbt_Outdr_C = STC_GLB.Cnvrt_Double(wdr["Temp_C"].ToString());
                double dIN_RHumidity = STC_GLB.Cnvrt_Double(wdr["RHumidity"].ToString());

                double dIN_Dbt_Outdr_C_DegC = wclsUnit.CnvertTempStd2DegC(dIN_Dbt_Outdr_C);
                double dIN_Wbt_Outdr_C_DegC = CnvertDB2WBTemp(dIN_Dbt_Outdr_C_DegC, dIN_RHumidity);
                double dIN_Wbt_Outdr_C = wclsUnit.CnvertTempDegC2Std(dIN_Wbt_Outdr_C_DegC);
                double dIN_Dbt_Outdr_H = STC_GLB.Cnvrt_Double(wdr["Temp_H"].ToString());

                // Temperatures are rounded to display precision before they are passed to the _SN
                // capacity lookups.
                int idec = wclsUnit.stddecimalDegit(enm_Preference.enm_Temperature);
                dOUT_Dbt_Outdr_C = Utils.RoundNumber(dOUT_Dbt_Outdr_C, idec);
                dOUT_Dbt_Outdr_H = Utils.RoundNumber(dOUT_Dbt_Outdr_H, idec);
                dIN_Dbt_Outdr_C = Utils.RoundNumber(dIN_Dbt_Outdr_C, idec);
                dIN_Dbt_Outdr_H = Utils.RoundNumber(dIN_Dbt_Outdr_H, idec);

                // The shared fields receive the outdoor type and both outdoor dry bulbs, as in the
                // table-based variant.
                gi_OutDR_Type = iOutDR_Type;
                gd_Dbt_Outdr_C = dOUT_Dbt_Outdr_C;
                gd_Dbt_Outdr_H = dOUT_Dbt_Outdr_H;

                // These hold the last computed capacities. They are written to the row even on
                // failure, and 0 remains when no outdoor model got as far as the capacity lookups.
                double dCoolingCapacity = 0;
                double dSC_Capacity = 0;
                double dHeatingCapacity = 0;
                int iRet = -1;
                int iINDR_Type = STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString());
                // The candidate list depends on the outdoor row's refrigerant and outdoor type. No
                // separate connectability check is made in this variant.
                wtdIndrModel = STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy_SN(Utils._Series, pdr_Outdoor["Refrigerant"].ToString(), pdr_Outdoor["Outdr_Type"].ToString(), iINDR_Type);
                foreach (DataRow wdr_E in wtdIndrModel.Rows)
                {
                    int iMS_IndrModel = STC_GLB.Cnvrt_int(0, wdr_E["INDR_Model"].ToString());
                    if (iMA_Flag == 1 && iSeletIndrModel != iMS_IndrModel)
                    {
                        continue;
                    }
                    double dFanTable_Coeff = 1;
                    double dFanTable_CoeffH = 1;
                    string strFTbl = wdr_E["Fan_Table"].ToString();
                    iRet = AIrFlowRestriction(wdr, strFTbl, out dFanTable_Coeff, out dFanTable_CoeffH);
                    if (iRet < 0)
                    {
                        continue;
                    }

                    // iRet goes back to -1 so that the candidate is rejected unless at least one
                    // of its outdoor models reaches a passing state.
                    iRet = -1;
                    dCoolingCapacity = 0;
                    dHeatingCapacity = 0;
                    dSC_Capacity = 0;
                    // Each candidate indoor model is paired with every outdoor model that the _SN
                    // table lists for it, and these are tried in turn.
                    foreach (DataRow wdr_M in STC_GLB.mgo_Dba.Get_OutDRModel_SN(Utils._Series, iMS_IndrModel.ToString()).Rows)
                    {
                        string strOutDR_Model = wdr_M["OutDR_Model"].ToString();
                        // A manually fixed row may only use the outdoor model already on the
                        // outdoor row.
                        if (iMA_Flag == 1 && pdr_Outdoor["OutDR_Model"].ToString() != strOutDR_Model)
                        {
                            continue;
                        }
                        iRet = 0;
                        // dActPLength holds the HeightDiff column and dVertPLength holds the
                        // ActPLength column. They are passed to Check_HiLowLimit_SN in swapped
                        // order, so its total-length checks use ActPLength and its height check
                        // uses HeightDiff.
                        double dActPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
                        double dVertPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                        // An outdoor model that breaks the pipe limits is rejected. For rows not
                        // fixed by MA_Flag it is still written to the outdoor row, so the outdoor
                        // row can hold a model that was rejected.
                        if (Check_HiLowLimit_SN(STC_GLB.Cnvrt_int(0, strOutDR_Model), dVertPLength, dActPLength) == false)
                        {
                            if (iMA_Flag != 1)
                            {
                                pdr_Outdoor["OutDR_Model"] = strOutDR_Model;
                            }
                            iRet = -1;
                            continue;
                        }
                        // A failed cooling lookup is fatal only when cooling or sensible capacity
                        // is required. Otherwise evaluation continues with whatever the lookup
                        // returned.
                        if (STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_SN(strOutDR_Model, iMS_IndrModel.ToString(), dOUT_Dbt_Outdr_C, dIN_Dbt_Outdr_C, out dCoolingCapacity, out dSC_Capacity) == false)
                        {
                            if (dReq_TC > 0 || dReq_SC > 0)
                            {
                                iRet = -1;
                                continue;
                            }
                        }
                        // A failed heating lookup rejects the pair only when heating is required.
                        // Any other result goes on to the coefficient and requirement steps.
                        if (STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_SN(strOutDR_Model, iMS_IndrModel.ToString(), dOUT_Dbt_Outdr_H, dIN_Dbt_Outdr_H, out dHeatingCapacity) == false && dReq_HC > 0)
                        {
                            iRet = -1;
                        }
                        else
                        {
                            dCoolingCapacity = dCoolingCapacity * dFanTable_Coeff;
                            dHeatingCapacity = dHeatingCapacity * dFanTable_CoeffH;
                            dSC_Capacity = dSC_Capacity * dFanTable_Coeff;
                            double dPCCoeff = 0;
                            double dPHCoeff = 0;
                            double dDirectionCoeff = 1;
                            // When Position is "2", the HeightDiff value is negated before the
                            // coefficient lookup. The earlier limit check saw the unsigned value.
                            if (pdr_Outdoor["Position"].ToString() == "2")
                            {
                                dDirectionCoeff = -1;
                            }
                            dActPLength = dActPLength * dDirectionCoeff;
                            // The pipe-length coefficients are looked up separately for cooling
                            // ("C") and heating ("H"). Cooling and sensible capacities share the
                            // "C" coefficient.
                            STC_GLB.mgo_Dba.Get_PLengthCoeff_SN(Utils._Series, strOutDR_Model, "C", dActPLength, dVertPLength, out dPCCoeff
                            );
                            dCoolingCapacity = dCoolingCapacity * dPCCoeff;
                            dSC_Capacity = dSC_Capacity * dPCCoeff;
                            STC_GLB.mgo_Dba.Get_PLengthCoeff_SN(Utils._Series, strOutDR_Model, "H", dActPLength, dVertPLength, out dPHCoeff
                            );
                            dHeatingCapacity = dHeatingCapacity * dPHCoeff;
                            // The capacities are rounded to the capacity precision before both the
                            // comparison and the write-back.
                            idec = wclsUnit.stddecimalDegit(enm_Preference.enm_Capacity);
                            dCoolingCapacity = Utils.RoundNumber(dCoolingCapacity, idec);
                            dSC_Capacity = Utils.RoundNumber(dSC_Capacity, idec);
                            dHeatingCapacity = Utils.RoundNumber(dHeatingCapacity, idec);
                            // Requirements are checked in the order total, sensible, heating. A
                            // requirement of zero or less is skipped, and equal values pass.
                            if (dReq_TC > 0 && dReq_TC > dCoolingCapacity)
                            {
                                iRet = -1;
                            }
                            if (iRet == 0 && dReq_SC > 0 && dReq_SC > dSC_Capacity)
                            {
                                iRet = -1;
                            }
                            if (iRet == 0 && dReq_HC > 0 && dReq_HC > dHeatingCapacity)
                            {
                                iRet = -1;
                            }
                            // Actual capacities and the outdoor model's ratings are written even
                            // when the checks fail, so a failed row shows the figures of the last
                            // pair tried.
                            wdr["Act_TC"] = dCoolingCapacity;
                            wdr["Act_SC"] = dSC_Capacity;
                            wdr["Act_HC"] = dHeatingCapacity;
                            wdr["Rer_TC"] = wdr_M["C_Capa"];
                            wdr["Rer_SC"] = wdr_M["SC_Capa"];
                            wdr["Rer_HC"] = wdr_M["H_Capa"];
                            // For rows not fixed by MA_Flag, the tried outdoor model is recorded
                            // on the outdoor row before the result is known.
                            if (iMA_Flag != 1)
                            {
                                pdr_Outdoor["OutDR_Model"] = strOutDR_Model;
                            }
                            // On success the model, order, name, status and icon are filled in.
                            // The row's Act_ and Rer_ values are written again with the same
                            // values.
                            if (iRet == 0)
                            {
                                wdr["Act_TC"] = dCoolingCapacity;
                                wdr["Act_SC"] = dSC_Capacity;
                                wdr["Act_HC"] = dHeatingCapacity;
                                wdr["Select_Order"] = wdr_E["Select_Order"];
                                wdr["INDR_Model"] = wdr_E["INDR_Model"];
                                wdr["Rer_TC"] = wdr_M["C_Capa"];
                                wdr["Rer_SC"] = wdr_M["SC_Capa"];
                                wdr["Rer_HC"] = wdr_M["H_Capa"];

                                wdr["xModel"] = STC_GLB.mgo_Dba.Get_IndoorModelName(wdr_E["INDR_Model"].ToString(),
                                                                                    STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

                                wdr["Indr_Status"] = 0;
                                int icolor = STC_GLB.Cnvrt_int(0, wdr["Indr_Status"].ToString());
                                int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                                wdr["xImage"] = wclsImg.get_IndrIcon(icolor, imansftPipe);
                                if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                                {
                                    wdr["xImage"] = wclsImg.get_OAUIcon(icolor, imansftPipe);
                                }
                                else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                                {
                                    wdr["xImage"] = wclsImg.get_DXKIcon(icolor, imansftPipe);
                                }
                                else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                                {
                                    wdr["xImage"] = wclsImg.get_DXKOAUIcon(icolor, imansftPipe);
                                }

                                if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                                {
                                    wdr["xImage"] = wclsImg.get_FtrIndrIcon(icolor, 0);
                                }
                                // Both branches leave the outdoor-model loop. Only rows not fixed
                                // by MA_Flag write the accepted outdoor model onto the outdoor
                                // row.
                                if (iMA_Flag == 1)
                                {
                                    break;
                                }
                                pdr_Outdoor["OutDR_Model"] = strOutDR_Model;
                                break;
                            }
                        }
                    }
                    // The inner loop left iRet at 0 only on acceptance, so the first accepted
                    // indoor and outdoor pair ends the search for this row.
                    if (iRet == 0)
                    {
                        break;
                    }
                }

                // The failure path also overwrites Act_ with the last computed capacities, or with
                // 0 if no outdoor model reached the capacity step.
                if (iRet < 0)
                {
                    wdr["Act_TC"] = dCoolingCapacity;
                    wdr["Act_SC"] = dSC_Capacity;
                    wdr["Act_HC"] = dHeatingCapacity;
                    wdr["Indr_Status"] = 2;
                    int imansftPipe = STC_GLB.Cnvrt_int(0, wdr["MA_Flag"].ToString());
                    wdr["xImage"] = wclsImg.get_IndrIcon(2, imansftPipe);
                    if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30000)
                    {
                        wdr["xImage"] = wclsImg.get_OAUIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30001)
                    {
                        wdr["xImage"] = wclsImg.get_DXKIcon(2, imansftPipe);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) == 30002)
                    {
                        wdr["xImage"] = wclsImg.get_DXKOAUIcon(2, imansftPipe);
                    }

                    if (STC_GLB.Cnvrt_int(0, wdr["FutureFlag"].ToString()) == 1)    //'何も操作しなかった場合は、未来機に戻す
                    {
                        wdr["xImage"] = wclsImg.get_FtrIndrIcon(2, 0);
                    }

                    bRet = false;
                }
            }

            // bRet is true only when every row in a non-empty table found an indoor and outdoor
            // pair.
            return bRet;

        }

        /// <summary>
        /// Returns false when the outdoor model's limits are exceeded. A limit of zero or less is
        /// not checked, and a model with no spec rows passes.
        /// </summary>
        private bool Check_HiLowLimit_SN(int pi_OutDR_Model, double pd_ActPLength, double pd_VertPLength)
		{
			UnitConversion wclsUnit = new UnitConversion();
			DataTable wdt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);

			// Each length is rounded in the direction that favours passing before it is compared
			// with the limit, which is formatted to the same length precision.
			if (wdt.Rows.Count > 0)
			{
				double dblimit = STC_GLB.Cnvrt_Double(wdt.Rows[0]["Lmt_PipeLength_Total"].ToString());
				// Maximum total length: the actual length is rounded down. For example, with one
				// decimal a limit of 100 and a length of 100.04 compare as 100.0 against 100, so
				// the model passes.
				if (dblimit > 0 && wclsUnit.formatStdDegitRoundDown(enm_Preference.enm_Length, pd_ActPLength) >
								   wclsUnit.formatstdDegitDouble(enm_Preference.enm_Length, dblimit))
				{
					return false;
				}
				dblimit = STC_GLB.Cnvrt_Double(wdt.Rows[0]["Lmt_PipeLength_Min"].ToString());
				// Minimum total length: the actual length is rounded up, so with one decimal a
				// length of 2.96 against a minimum of 3 becomes 3.0 and passes.
				if (dblimit > 0 && wclsUnit.formatStdDegitRoundUp(enm_Preference.enm_Length, pd_ActPLength) <
								   wclsUnit.formatstdDegitDouble(enm_Preference.enm_Length, dblimit))
				{
					return false;
				}
				dblimit = STC_GLB.Cnvrt_Double(wdt.Rows[0]["Lmt_PipeHL"].ToString());
				// The height limit is compared the same way as the maximum length, rounding the
				// height value down.
				if (dblimit > 0 &&
					wclsUnit.formatStdDegitRoundDown(enm_Preference.enm_Length, pd_VertPLength) >
					wclsUnit.formatstdDegitDouble(enm_Preference.enm_Length, dblimit))
				{
					return false;
				}
			}
			return true;
		}


        /// <summary>
        /// 室内との接続を許可できない室外機かチェック
        /// </summary>
        /// <returns></returns>
        private bool Not_ConnectIndoor(DataTable wdt_Indoor)
        {
            // Returns true as soon as one row has an INDR_Type below 30000. An empty table, or one
            // whose rows are all 30000 or above, returns false.
            bool bRet = false;
            foreach (DataRow wdr in wdt_Indoor.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, wdr["INDR_Type"].ToString()) < 30000)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 全室内能力の計算
        /// </summary>
        private void Calc_AllIndoor_Actual_Capacity(ref DataTable wdt_Indoor)
        {
            // For each row, the spec of its current INDR_Model is fetched and its first spec row
            // is passed with the DataRow to Calc_Indoor_Actual_Capacity. Every model in the table
            // must therefore have at least one spec row, or indexing Rows[0] throws.
            for (int i = 0; i < wdt_Indoor.Rows.Count; i++)
            {
                DataRow wdr = wdt_Indoor.Rows[i];
                int iINDR_Model = STC_GLB.Cnvrt_int(0, wdr["INDR_Model"].ToString());
				DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(iINDR_Model);
                Calc_Indoor_Actual_Capacity(dt.Rows[0], ref wdr);
            }
        }
        private void Calc_AllIndoor_Actual_Capacity_Table(DataRow wdtRowMS, double Dbt_Outdr_C, double Dbt_Outdr_H, ref DataTable wdt_Indoor)
        {
            for (int i = 0; i < wdt_Indoor.Rows.Count; i++)
            {
                DataRow wdr = wdt_Indoor.Rows[i];
                int iINDR_Model = STC_GLB.Cnvrt_int(0, wdr["INDR_Model"].ToString());
                // Only the Fan_Table name is taken from the indoor spec; it drives both capacity
                // helpers.
                string strFtable = STC_GLB.mgo_Dba.Get_IndoorSpec(iINDR_Model).Rows[0]["Fan_Table"].ToString();

                Calc_Indoor_Actual_TCCapacity_Table(Dbt_Outdr_C, strFtable, ref wdr);
                // The cooling helper always runs first. If the given outdoor row has a zero
                // cooling rating, the row's cooling and sensible results are then overwritten with
                // 0.
                if (STC_GLB.Cnvrt_Double(wdtRowMS["C_Capa"].ToString()) == 0)
                {
                    wdr["Act_TC"] = 0;
				    wdr["Act_SC"] = 0;
                }
                // Heating is handled the same way: it is computed first and reset to 0 when the
                // outdoor row's heating rating is zero.
                Calc_Indoor_Actual_HCCapacity_Table(Dbt_Outdr_H, strFtable, ref wdr);
                if (STC_GLB.Cnvrt_Double(wdtRowMS["H_Capa"].ToString()) == 0)
                {
                    wdr["Act_HC"] = 0;
                }
            }
        }


    }
}
