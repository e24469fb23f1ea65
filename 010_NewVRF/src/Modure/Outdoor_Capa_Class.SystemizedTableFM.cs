/*
 * Chooses an outdoor unit model for a group of indoor units and stores the resulting capacities on
 * the outdoor row. OutdoorSystemizedCalc_Table walks the outdoor specs of one type and scores each
 * model by connect ratio and by cooling and then heating capacity, which is corrected for pipe
 * length. Where the outdoor capacity falls short, it shares that capacity out again among the
 * indoor units until the result settles. OutdoorSystemizedCalc_FM runs the FM calculation and, if
 * the connect check fails, steps indoor models up a size to find a combination that passes. For
 * the three-row FM case that search first tries single step-ups and then does a recursive search.
 * Two comparison tables and g_FMList record every combination tried, so each one is scored and
 * expanded only once.
 */
using ClosedXML.Excel;
using GalraTra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Tries each outdoor model in spec order until one passes the connect-ratio limits and
        /// covers the indoor cooling and heating demand. It writes that model, or the last model's
        /// figures with Outdr_Status 2, into pdr_Outdoor and replaces pdt_Indoor with the indoor
        /// selection that matches the result.
        /// </summary>
        public void OutdoorSystemizedCalc_Table(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // With no indoor units the outdoor row is returned untouched; no status or capacity is
            // written.
            if(pdt_Indoor.Rows.Count == 0)
            {
                return;
            }

            DataAccessIF_Class dac = new DataAccessIF_Class();

            Utils._ArgOutdrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);

            Set_Alternative_OutdrType(ref pdr_Outdoor);

            int outdrModel = 0;
            UnitConversion uc = new UnitConversion();
            List<double> plist_IndoorCapa = new List<double>();

            bool flg_LimitPluse = false;
            DataTable dtbl_UpAdvanceIndrTable = null;
            double d_HeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
            double d_PLengthx = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            double d_CoolLenCoeffx = 1;
            double d_HeatLenCoeffx = 1;

            // Position "0" takes the cooling length coefficient from the height difference and the
            // pipe length. Any other position takes it from the "minus" lookup with code "C". The
            // heating coefficient below always comes from that lookup with code "H".
            if (pdr_Outdoor["Position"].ToString() == "0")
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CoolingPipeLengthCoeff_Plus(Utils._Series,
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), d_HeightDiff, d_PLengthx, out d_CoolLenCoeffx);
            }
            else
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series,
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "C", d_PLengthx, out d_CoolLenCoeffx);
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series,
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "H", d_PLengthx, out d_HeatLenCoeffx);

            // If the temporary indoor selection fails, only Outdr_Status is set (to 2) and no
            // capacity fields are written.
            if (!IndoorTemporarySelection_Table(pdr_Outdoor, pdt_Indoor))
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                return;
            }

            double d_LmtCon = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
            double d_OutdrTempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double d_OutdrTempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());

            int li_MaFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            int li_OudrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());

            double retTC = 0;
            double retHC = 0;
            double connectRatio = 0;
            double retCpctC_ShaiIndr = 0;

            // 50 is the fallback lower connect limit, used when the type-level lookup below
            // returns 0.
            double minCnctRtoDb = 50;
            double minCnctRto = minCnctRtoDb;
            // -1 means the current model is not yet accepted and 0 means it is accepted. Any 0
            // ends the loop at the bottom, so each new candidate starts at -1.
            const int jigen_SoleX1 = -1;
            int retOutdoorKasokuNG = jigen_SoleX1;

            // indrT_KeepPrv is the working indoor table that the redistribution steps change for
            // the current candidate.
            DataTable indrT_KeepPrv = pdt_Indoor.Copy();
            double minLimitPctOut = get_MinLimitPct_OuterType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));

            if (minLimitPctOut == 0) minLimitPctOut = minCnctRtoDb;

            double minLimitPctOutModel = minLimitPctOut;

            string outdoorType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString()).ToString();
            DataTable tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorType));

            dac.UnitSpecs_DidtZone(Utils._Series, 4, ref tbl);

            // A blank row with the spec table's schema. It receives the accepted model's values,
            // so if no model is accepted its columns stay DBNull, and the Isnumeric check below
            // guards against that.
            DataRow nullOuterModelSpec = tbl.NewRow();


            foreach (DataRow dr in tbl.Rows)
            {
                flg_LimitPluse = false;

                // Skips models that allow fewer indoor units than are connected.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Lmt_IndrNos"].ToString()) >= pdt_Indoor.Rows.Count)
                {
                    int li_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Model"].ToString());
                    // When MA_Flag is 1 the outdoor model is fixed, so only the spec row for the
                    // stored Outdr_Model is scored.
                    if (li_MaFlg != 1 || li_OudrModel == li_Model)
                    {
                        outdrModel = li_Model;
                        // The previous candidate's adjusted indoor table is kept, then the working
                        // table is reset to the caller's original selection, so each model starts
                        // from the same indoor choice.
                        dtbl_UpAdvanceIndrTable = indrT_KeepPrv.Copy();
                        indrT_KeepPrv = pdt_Indoor.Copy();

                        // Index 0 is the indoor cooling total used for the connect ratio; 1 is the
                        // heating total; 3 and 4 are the cooling and heating demands compared with
                        // the outdoor capacity; 6 and 7 are indoor temperatures. The other indices
                        // are only copied to the output row.
                        plist_IndoorCapa = CalcTotalCapacity_DBT(pdt_Indoor);

                        // Priority of the lower connect limit: the model's own Connect_Low, else
                        // the type-level value (else 50), and a non-zero value from
                        // CM.get_LowLimitPct_OuterModel overrides both.
                        minLimitPctOut = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Connect_Low"].ToString());
                        if (minLimitPctOut == 0) minLimitPctOut = minLimitPctOutModel;

                        double lowLimitPct = CM.get_LowLimitPct_OuterModel(Utils._Series, li_Model, pdt_Indoor);
                        if (lowLimitPct != 0)
                            minLimitPctOut = lowLimitPct;

                        // Example: indoor total 22.4 against a C_Capa of 28.0 gives 80.0 after
                        // rounding to one decimal.
                        connectRatio = (plist_IndoorCapa[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString())) * 100;
                        connectRatio = Utils.RoundNumber(connectRatio, 1);

                        // A ratio under the lower limit stops the search. The indoor table from
                        // the previous candidate (dtbl_UpAdvanceIndrTable) then becomes the output
                        // selection.
                        if (connectRatio < minLimitPctOut)
                        {
                            flg_LimitPluse = true;
                            break;
                        }

                        // A single indoor unit that is not allowed alone ends the search with the
                        // model not accepted.
                        if (indrT_KeepPrv.Rows.Count == 1 && !IsOneUnitAllow(indrT_KeepPrv.Rows[0]["INDR_Model"].ToString()))
                        {
                            break;
                        }

                        // A ratio above the upper connect limit skips the cooling check. The
                        // result flag stays -1, so this model is rejected and the next one is
                        // tried.
                        if (connectRatio <= d_LmtCon)
                        {
                            d_OutdrTempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(d_OutdrTempC));
                            d_OutdrTempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(d_OutdrTempH));
                            plist_IndoorCapa[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(plist_IndoorCapa[6]));
                            plist_IndoorCapa[7] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(plist_IndoorCapa[7]));

                            // The capacity lookup never uses a ratio below 100. Example: a ratio
                            // of 80 is looked up at 100, while a ratio of 120 is looked up at 120.
                            minCnctRto = connectRatio;
                            if (minCnctRto < 100) minCnctRto = 100;

                            get_OutdoorActCapacity_Table(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorType), li_Model.ToString(), 0, minCnctRto, d_OutdrTempC, plist_IndoorCapa[6], out retTC);
                            // The table capacity is scaled by the pipe-length coefficient.
                            // Example: 28.0 × 0.95 = 26.6.
                            retTC *= d_CoolLenCoeffx;

                            // Outdoor cooling capacity is below the indoor cooling demand, so the
                            // indoor units must be rebalanced. A zero or negative capacity rejects
                            // the model outright.
                            if (retTC < plist_IndoorCapa[3])
                            {
                                if (retTC > 0)
                                {
                                    bool flg_CoolSettled = false;
                                    while (true)
                                    {
                                        // Snapshot of the indoor table before this pass, which
                                        // IndoorReDistributionSC compares with the redistributed
                                        // one.
                                        DataTable indrT_OutdrDwn = indrT_KeepPrv.Copy();

                                        // Result codes as handled here: 0 means settled (then the
                                        // SC step must also return 0), 1 means the indoor
                                        // selection changed and totals must be recomputed, and
                                        // negative means give up. Any other value repeats the
                                        // pass.
                                        int ret = IndoorReDistribution(indrT_KeepPrv, retTC, plist_IndoorCapa[3], 0, 100, 1);

                                        if (ret == 0)
                                        {
                                            ret = IndoorReDistributionSC(indrT_KeepPrv, indrT_OutdrDwn);

                                            if (ret == 0)
                                            {
                                                retOutdoorKasokuNG = 0;
                                                flg_CoolSettled = true;
                                                break;
                                            }
                                        }

                                        if (ret == 1)
                                        {
                                            // Recomputes every indoor unit's actual capacity
                                            // against this candidate's spec row, then rebuilds the
                                            // totals and the unrounded ratio.
                                            Calc_AllIndoor_Actual_Capacity_Table(dr, d_OutdrTempC, d_OutdrTempH, ref indrT_KeepPrv);

                                            plist_IndoorCapa = CalcTotalCapacity_DBT(indrT_KeepPrv);
                                            connectRatio = (plist_IndoorCapa[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString())) * 100;

                                            // A changed selection that pushes the ratio over the
                                            // limit rejects the model. The flag is set only to
                                            // suppress the "no larger unit" message, and the
                                            // result stays -1.
                                            if (connectRatio > d_LmtCon)
                                            {
                                                flg_CoolSettled = true;
                                                break;
                                            }

                                            d_OutdrTempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(d_OutdrTempC));
                                            plist_IndoorCapa[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(plist_IndoorCapa[6]));

                                            minCnctRto = connectRatio;
                                            if (minCnctRto < 100) minCnctRto = 100;

                                            get_OutdoorActCapacity_Table(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorType), li_Model.ToString(), 0, minCnctRto, d_OutdrTempC, plist_IndoorCapa[6], out retTC);
                                            retTC *= d_CoolLenCoeffx;

                                            // Below 100 % connection, the outdoor capacity
                                            // reported is capped at the indoor demand. Example:
                                            // retTC 30.0 with demand 25.0 becomes 25.0.
                                            if (connectRatio < 100)
                                            {
                                                if (retTC > plist_IndoorCapa[3]) retTC = plist_IndoorCapa[3];
                                            }
                                        }
                                        else if (ret < 0) break;
                                    }

                                    // Leaving the loop through a negative code means no indoor
                                    // unit could be enlarged further, so the model is rejected.
                                    if (!flg_CoolSettled)
                                    {
                                        SubMessageOut(Utils.COMMON_MSG.DETAIL, "There is no large any further indoor unit. ");
                                        retOutdoorKasokuNG = jigen_SoleX1;
                                    }
                                }
                                else
                                {
                                    retOutdoorKasokuNG = jigen_SoleX1;
                                }
                            }
                            else
                            {
                                // Outdoor capacity already covers the cooling demand, so the model
                                // passes cooling without any redistribution.
                                retOutdoorKasokuNG = 0;
                                if (connectRatio < 100)
                                    if (retTC > plist_IndoorCapa[3]) retTC = plist_IndoorCapa[3];
                            }
                        }

                        if (retOutdoorKasokuNG == 0)
                        {
                            // A model with no heating capacity is accepted on cooling alone,
                            // because the result flag stays 0.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["H_Capa"].ToString()) > 0)
                            {
                                double connectRatioH = ((plist_IndoorCapa[1] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["H_Capa"].ToString())) * 100);
                                connectRatioH = Utils.RoundNumber(connectRatioH, 1);

                                minCnctRto = connectRatioH;
                                if (minCnctRto < 100) minCnctRto = 100;

                                // The heating ratio must also be within the connect limit. A failed
                                // lookup or a ratio that is too high rejects the model.
                                bool lb_HeatTable = get_OutdoorActCapacity_Table(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorType), li_Model.ToString(), 1,
                                    minCnctRto, d_OutdrTempH, plist_IndoorCapa[7], out retHC);
                                if (!lb_HeatTable || connectRatioH > d_LmtCon)
                                {
                                    retOutdoorKasokuNG = jigen_SoleX1;
                                }
                                else
                                {
                                    // The flag is reset first, so only the sufficient-capacity
                                    // branch or a settled redistribution can accept the model.
                                    retOutdoorKasokuNG = jigen_SoleX1;
                                    retHC *= d_HeatLenCoeffx;

                                    if (retHC < plist_IndoorCapa[4])
                                    {
                                        if (retHC > 0)
                                        {
                                            bool flg_HeatSettled = false;
                                            while (true)
                                            {
                                                // The heating rebalance has no SC follow-up step and
                                                // takes no snapshot. It uses the same 0 / 1 /
                                                // negative codes as the cooling loop.
                                                int ret = IndoorReDistributionHC(indrT_KeepPrv, retHC, plist_IndoorCapa[4], 0, 100);

                                                if (ret == 0)
                                                {
                                                    retOutdoorKasokuNG = 0;
                                                    flg_HeatSettled = true;
                                                    break;
                                                }

                                                if (ret == 1)
                                                {
                                                    // The rebalance recomputes with both outdoor
                                                    // temperatures even though only heating is being
                                                    // rebalanced, so index 3 may also change.
                                                    Calc_AllIndoor_Actual_Capacity_Table(dr, d_OutdrTempC, d_OutdrTempH, ref indrT_KeepPrv);

                                                    plist_IndoorCapa = CalcTotalCapacity_DBT(indrT_KeepPrv);
                                                    connectRatioH = ((plist_IndoorCapa[1] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["H_Capa"].ToString())) * 100);

                                                    if (connectRatioH > d_LmtCon)
                                                    {
                                                        retOutdoorKasokuNG = jigen_SoleX1;
                                                        flg_HeatSettled = true;
                                                        break;
                                                    }

                                                    d_OutdrTempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(d_OutdrTempH));
                                                    plist_IndoorCapa[7] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(uc.doundDegDispUnit(plist_IndoorCapa[7]));

                                                    minCnctRto = connectRatioH;
                                                    if (minCnctRto < 100) minCnctRto = 100;

                                                    get_OutdoorActCapacity_Table(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorType), li_Model.ToString(), 1,
                                                        minCnctRto, d_OutdrTempH, plist_IndoorCapa[7], out retHC);
                                                    retHC *= d_HeatLenCoeffx;

                                                    if (connectRatioH < 100)
                                                    {
                                                        // Same cap as for cooling. Example: retHC 32.0
                                                        // against a heating demand 30.0 at a ratio of 95 is
                                                        // reported as 30.0.
                                                        if (retHC > plist_IndoorCapa[4]) retHC = plist_IndoorCapa[4];
                                                    }
                                                }
                                                else if (ret < 0) break;
                                            }
                                            if (!flg_HeatSettled)
                                            {
                                                SubMessageOut(Utils.COMMON_MSG.DETAIL, "There is no large any further indoor unit. ");
                                                retOutdoorKasokuNG = jigen_SoleX1;
                                            }
                                        }
                                        else
                                            retOutdoorKasokuNG = jigen_SoleX1;
                                    }
                                    else
                                    {
                                        // Heating capacity covers the demand. The ratio here is
                                        // the rounded heating ratio.
                                        retOutdoorKasokuNG = 0;
                                        if (connectRatioH < 100)
                                            if (retHC > plist_IndoorCapa[4]) retHC = plist_IndoorCapa[4];
                                    }
                                }
                            }
                        }

                        if (retOutdoorKasokuNG == 0)
                        {
                            // Copies the accepted spec row's values into the result row. The break
                            // means later, larger candidates are never scored.
                            nullOuterModelSpec.ItemArray = dr.ItemArray;

                            break;
                        }
                    }
                }
            }

            if (retOutdoorKasokuNG != 0)
            {
                SubMessageOut(Utils.COMMON_MSG.DETAIL, string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}", outdrModel.ToString()));
            }

            // If the search stopped on the lower limit, the previous candidate's adjusted table is
            // returned; otherwise the last working table is returned.
            if (flg_LimitPluse)
            {
                if (dtbl_UpAdvanceIndrTable == null)
                {
                    pdt_Indoor = indrT_KeepPrv.Copy();
                }
                else
                {
                    pdt_Indoor = dtbl_UpAdvanceIndrTable.Copy();
                }
            }
            else
            {
                pdt_Indoor = indrT_KeepPrv.Copy();
            }

            // Status is set to 0 here and overwritten with 2 at the end if no model was accepted.
            // A fixed (MA_Flag "1") model is never replaced.
            pdr_Outdoor["Outdr_Status"] = 0;
            if (pdr_Outdoor["MA_Flag"].ToString() != "1")
            {
                pdr_Outdoor["Outdr_Model"] = nullOuterModelSpec["Outdr_Model"];
            }

            // The name lookup runs only for a numeric model. This skips the DBNull left in the
            // result row when no model was accepted.
            if (ClsSTC_GLB.STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()))
                pdr_Outdoor["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(pdr_Outdoor["Outdr_Model"].ToString(),
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

            // connectRatio is the cooling ratio of the last candidate scored, whether or not it
            // was accepted.
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(connectRatio, 1);
            pdr_Outdoor["ActCapa_C"] = retTC;
            pdr_Outdoor["ActCapa_H"] = retHC;
            pdr_Outdoor["ActCapa_SC"] = retCpctC_ShaiIndr;

            pdr_Outdoor["Rer_TC"] = nullOuterModelSpec["C_Capa"];
            pdr_Outdoor["Rer_HC"] = nullOuterModelSpec["H_Capa"];

            // The list is still empty when no spec row passed the unit-count and model filters, so
            // zeros are written instead.
            if (plist_IndoorCapa.Count > 0)
            {
                pdr_Outdoor["IndrTemp_C"] = plist_IndoorCapa[6];
                pdr_Outdoor["IndrTemp_H"] = plist_IndoorCapa[7];

                pdr_Outdoor["Act_IndrTC"] = plist_IndoorCapa[3];
                pdr_Outdoor["Act_IndrSC"] = plist_IndoorCapa[5];
                pdr_Outdoor["Act_IndrHC"] = plist_IndoorCapa[4];

                pdr_Outdoor["Rer_IndrTC"] = plist_IndoorCapa[0];
                pdr_Outdoor["Rer_IndrSC"] = plist_IndoorCapa[2];
                pdr_Outdoor["Rer_IndrHC"] = plist_IndoorCapa[1];
            }
            else
            {
                pdr_Outdoor["IndrTemp_C"] = 0d;
                pdr_Outdoor["IndrTemp_H"] = 0d;

                pdr_Outdoor["Act_IndrTC"] = 0d;
                pdr_Outdoor["Act_IndrSC"] = 0d;
                pdr_Outdoor["Act_IndrHC"] = 0d;

                pdr_Outdoor["Rer_IndrTC"] = 0d;
                pdr_Outdoor["Rer_IndrSC"] = 0d;
                pdr_Outdoor["Rer_IndrHC"] = 0d;
            }

            pdr_Outdoor["PC_Coeff"] = d_CoolLenCoeffx;
            pdr_Outdoor["PH_Coeff"] = d_HeatLenCoeffx;

            pdr_Outdoor["stopNos"] = 0;
            // Unit conversion runs before the failure handling below, so a failed row keeps the
            // converted figures of the last candidate.
            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);

            if (retOutdoorKasokuNG != 0)
            {
                pdr_Outdoor["Outdr_Status"] = 2;

                // A ratio of 0 means no candidate was scored, so a non-fixed model is cleared.
                // Otherwise the model is cleared only when it is empty or "0".
                if (connectRatio == 0)
                {
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1")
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
        }

        /// <summary>
        /// Runs the FM calculation and, when the connect check then fails, searches for larger
        /// indoor models that pass. It writes the chosen outdoor values back into the caller's row
        /// and table.
        /// </summary>
        public void OutdoorSystemizedCalc_FM(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            OutdoorSystemizedCalc_FM_Main(pdr_Outdoor, pb_default, ref pdt_Indoor);

            if (!Check_ConnectNG_FM(pdr_Outdoor, pdt_Indoor))
            {
                // The search works on copies: a row made from the shared outdoor schema and a
                // copied indoor table. The results are copied back only after the search returns.
                DataTable dtbl_Indoor = pdt_Indoor.Copy();

                DataRow dtR_Outdoor = Utils._dstOutdoor.Tables[0].NewRow();
                dtR_Outdoor.ItemArray = pdr_Outdoor.ItemArray;

                Solve_ConnectNG_FM(dtR_Outdoor, pb_default, ref dtbl_Indoor);
                pdr_Outdoor.ItemArray = dtR_Outdoor.ItemArray;

                pdt_Indoor = dtbl_Indoor.Copy();
            }
        }

        /// <summary>
        /// Looks for the cheapest larger indoor selection that passes the connect check. It first
        /// tries enlarging each of the first three indoor units by up to two steps. If none of
        /// those gives Outdr_Status "0", it falls back to the recursive search. It expects at least
        /// three indoor rows and returns true when it finds a selection.
        /// </summary>
        private bool Solve_ConnectNG_FM(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            ImageClass img = new ImageClass();
            bool blnRet = false;

            // One slot per indoor row 0–2, holding whether that row's step-up gave a candidate,
            // plus its outdoor row and indoor table.
            bool[] blnChcCal = { true, true, true };
            DataRow[] dtR_OutdrX = new DataRow[3];
            DataTable[] dtbl_IndrX = new DataTable[3];

            for (int i = 0; i <= 2; i++)
            {
                dtR_OutdrX[i] = Utils._dstOutdoor.Tables[0].NewRow();
                dtR_OutdrX[i].ItemArray = pdr_Outdoor.ItemArray;

                dtbl_IndrX[i] = pdt_Indoor.Copy();

                // A row with MA_Flag "1" is fixed and is never enlarged.
                if (pdt_Indoor.Rows[i]["MA_Flag"].ToString() != "1")
                {
                    // Up to two one-step enlargements of row i are tried, with the connect check
                    // after each. A failed step or a second failed check drops the candidate.
                    if (IndoorOrderOneUp(dtbl_IndrX[i].Rows[i], 0))
                    {
                        if (!Check_ConnectNG_FM(dtR_OutdrX[i], dtbl_IndrX[i]))
                        {
                            if (IndoorOrderOneUp(dtbl_IndrX[i].Rows[i], 0))
                            {
                                if (!Check_ConnectNG_FM(dtR_OutdrX[i], dtbl_IndrX[i]))
                                {
                                    blnChcCal[i] = false;
                                    continue;
                                }
                            }
                            else
                            {
                                blnChcCal[i] = false;
                                continue;
                            }
                        }

                        // All three rows are marked MA_Flag 1 before the FM calculation runs on
                        // the candidate. The original flags are restored only on the selected
                        // result.
                        if (blnChcCal[i])
                        {
                            dtbl_IndrX[i].Rows[0]["MA_Flag"] = 1;
                            dtbl_IndrX[i].Rows[1]["MA_Flag"] = 1;
                            dtbl_IndrX[i].Rows[2]["MA_Flag"] = 1;
                            OutdoorSystemizedCalc_FM_Main(dtR_OutdrX[i], pb_default, ref dtbl_IndrX[i]);
                        }
                    }
                    else
                    {
                        blnChcCal[i] = false;
                    }
                }
                else
                {
                    blnChcCal[i] = false;
                }
            }

            int selX = -1;
            // A large starting value so the first passing candidate always becomes the best one.
            double astIndr = 99999999;

            for (int itoA = 0; itoA <= 2; itoA++)
            {
                if (blnChcCal[itoA] && dtR_OutdrX[itoA]["Outdr_Status"].ToString() == "0")
                {
                    double sumIndrMdlCD = 0;
                    for (int ito = 0; ito <= 2; ito++)
                    {
                        sumIndrMdlCD += (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(dtbl_IndrX[itoA].Rows[ito]["INDR_Model"].ToString()));
                    }

                    // The lowest sum of indoor model codes wins. The strict comparison keeps the
                    // earlier row on ties. Example: sums 30, 28 and 28 select index 1.
                    if (astIndr > sumIndrMdlCD)
                    {
                        astIndr = sumIndrMdlCD;
                        selX = itoA;
                    }
                }
            }

            if (selX >= 0)
            {
                // Restores the caller's MA_Flag values and then rebuilds each row's icon from its
                // final status and flag.
                dtbl_IndrX[selX].Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                dtbl_IndrX[selX].Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                dtbl_IndrX[selX].Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];

                int li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[0]["Indr_Status"].ToString());
                int li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[0]["MA_Flag"].ToString());
                dtbl_IndrX[selX].Rows[0]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, dtbl_IndrX[selX].Rows[0]);

                li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[1]["Indr_Status"].ToString());
                li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[1]["MA_Flag"].ToString());
                dtbl_IndrX[selX].Rows[1]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, dtbl_IndrX[selX].Rows[1]);

                li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[2]["Indr_Status"].ToString());
                li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX[selX].Rows[2]["MA_Flag"].ToString());
                dtbl_IndrX[selX].Rows[2]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, dtbl_IndrX[selX].Rows[2]);

                pdt_Indoor = dtbl_IndrX[selX].Copy();
                pdr_Outdoor.ItemArray = dtR_OutdrX[selX].ItemArray;
                blnRet = true;
            }
            else
            {
                // Resets both comparison tables and g_Cntr before the recursive search fills them
                // again.
                gdt_Cmpare = Make_CompareTable();
                gdt_Called = Make_CompareTable();

                g_Cntr = 0;

                DataRow dtR_OutdrX2 = Utils._dstOutdoor.Tables[0].NewRow();
                dtR_OutdrX2.ItemArray = pdr_Outdoor.ItemArray;

                DataTable dtbl_IndrX2 = pdt_Indoor.Copy();

                Solve_ConnectNG_FM_More(dtR_OutdrX2, pb_default, dtbl_IndrX2);

                // Only combinations with a positive code sum take part. Combinations that were
                // never scored or that failed carry -1 and are filtered out. The ascending sort
                // puts the cheapest first.
                DataView dvw_IndoorModelCD = new DataView(gdt_Cmpare);
                dvw_IndoorModelCD.RowFilter = "INDR_ModelCD > 0";
                dvw_IndoorModelCD.Sort = "INDR_ModelCD";

                if (dvw_IndoorModelCD.Count > 0)
                {
                    // Nbr is assigned in step with each g_FMList.Add, so Nbr - 1 is the matching
                    // list index as long as g_FMList starts the search empty.
                    selX = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvw_IndoorModelCD[0]["Nbr"].ToString()) - 1;

                    // If the index is out of range nothing is changed and the method returns
                    // false.
                    if (g_FMList.Count > selX)
                    {
                        g_FMList[selX].dtbl_Indoor.Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                        g_FMList[selX].dtbl_Indoor.Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                        g_FMList[selX].dtbl_Indoor.Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];

                        int li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[0]["Indr_Status"].ToString());
                        int li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[0]["MA_Flag"].ToString());
                        g_FMList[selX].dtbl_Indoor.Rows[0]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, g_FMList[selX].dtbl_Indoor.Rows[0]);

                        li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[1]["Indr_Status"].ToString());
                        li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[1]["MA_Flag"].ToString());
                        g_FMList[selX].dtbl_Indoor.Rows[1]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, g_FMList[selX].dtbl_Indoor.Rows[1]);

                        li_Stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[2]["Indr_Status"].ToString());
                        li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[selX].dtbl_Indoor.Rows[2]["MA_Flag"].ToString());
                        g_FMList[selX].dtbl_Indoor.Rows[2]["xImage"] = img.Get_IndoorImageIcon(li_Stat, li_MAStat, g_FMList[selX].dtbl_Indoor.Rows[2]);

                        pdt_Indoor = g_FMList[selX].dtbl_Indoor.Copy();
                        pdr_Outdoor.ItemArray = g_FMList[selX].dtR_Outdoor.ItemArray;
                        blnRet = true;
                    }
                }
                else
                {
                    // No passing combination was found, so every indoor row and the outdoor row
                    // are marked with status 2, and the indoor icons are refreshed.
                    for (int idx = 0; idx < pdt_Indoor.Rows.Count; idx++)
                    {
                        pdt_Indoor.Rows[idx]["Indr_Status"] = 2;
                        int li_MAStat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[idx]["MA_Flag"].ToString());
                        pdt_Indoor.Rows[idx]["xImage"] = img.Get_IndoorImageIcon(2, li_MAStat, pdt_Indoor.Rows[idx]);
                    }

                    pdr_Outdoor["Outdr_Status"] = 2;
                }
            }

            return blnRet;
        }

        /// <summary>
        /// Depth-first search that enlarges one non-fixed indoor row at a time. Each new passing
        /// combination of the first three models is scored through the FM calculation and saved to
        /// g_FMList and gdt_Cmpare. Every new combination, passing or not, is then searched further
        /// from. The recursion ends when no row can be enlarged or every reachable combination is
        /// already in gdt_Called.
        /// </summary>
        private void Solve_ConnectNG_FM_More(DataRow pdr_Outdoor, bool pb_default, DataTable pdt_Indoor)
        {
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                DataRow dtR_OutdrX = Utils._dstOutdoor.Tables[0].NewRow();
                dtR_OutdrX.ItemArray = pdr_Outdoor.ItemArray;

                DataTable dtbl_IndrX = pdt_Indoor.Copy();

                // Fixed rows (MA_Flag "1") are never enlarged.
                if (pdt_Indoor.Rows[i]["MA_Flag"].ToString() != "1")
                {
                    if (IndoorOrderOneUp(dtbl_IndrX.Rows[i], 0))
                    {
                        if (Check_ConnectNG_FM(dtR_OutdrX, dtbl_IndrX))
                        {
                            // Kind 0 adds to gdt_Cmpare, so each passing combination is calculated
                            // and stored at most once.
                            if (Set_CompareTable(0, dtbl_IndrX.Rows[0]["INDR_Model"].ToString(), dtbl_IndrX.Rows[1]["INDR_Model"].ToString(), dtbl_IndrX.Rows[2]["INDR_Model"].ToString()))
                            {
                                dtbl_IndrX.Rows[0]["MA_Flag"] = 1;
                                dtbl_IndrX.Rows[1]["MA_Flag"] = 1;
                                dtbl_IndrX.Rows[2]["MA_Flag"] = 1;

                                // Status is reset to 0 so that the FM calculation's own result
                                // decides whether this entry can be selected.
                                dtR_OutdrX["Outdr_Status"] = 0;

                                OutdoorSystemizedCalc_FM_Main(dtR_OutdrX, pb_default, ref dtbl_IndrX);

                                dtbl_IndrX.Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                                dtbl_IndrX.Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                                dtbl_IndrX.Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];

                                OutrInnrTbl astFMTblOrg = new OutrInnrTbl();
                                astFMTblOrg.dtbl_Indoor = dtbl_IndrX.Copy();
                                astFMTblOrg.dtR_Outdoor = dtR_OutdrX;

                                g_FMList.Add(astFMTblOrg);

                                double sumIndrMdlCD = 0.0;
                                // The sum is recorded only when the outdoor result is "0". If any
                                // indoor row has a non-zero Indr_Status the sum becomes -1, which
                                // the selection filter then excludes.
                                if (dtR_OutdrX["Outdr_Status"].ToString() == "0")
                                {
                                    for (int ito = 0; ito <= pdt_Indoor.Rows.Count - 1; ito++)
                                    {
                                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl_IndrX.Rows[ito]["Indr_Status"].ToString()) == 0)
                                        {
                                            sumIndrMdlCD += (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(dtbl_IndrX.Rows[ito]["INDR_Model"].ToString()));
                                        }
                                        else
                                        {
                                            sumIndrMdlCD = -1;
                                            break;
                                        }
                                    }

                                    set_SumIndoorModelCD(g_FMList.Count, sumIndrMdlCD);
                                }
                            }
                        }

                        // Kind 1 adds to gdt_Called, so each combination is searched further from
                        // only once. This is what keeps the recursion from repeating paths.
                        if (Set_CompareTable(1, dtbl_IndrX.Rows[0]["INDR_Model"].ToString(), dtbl_IndrX.Rows[1]["INDR_Model"].ToString(), dtbl_IndrX.Rows[2]["INDR_Model"].ToString()))
                        {
                            DataRow dtR_OutdrXX = Utils._dstOutdoor.Tables[0].NewRow();
                            dtR_OutdrXX.ItemArray = dtR_OutdrX.ItemArray;

                            DataTable dtbl_IndrXX = dtbl_IndrX.Copy();

                            Solve_ConnectNG_FM_More(dtR_OutdrXX, pb_default, dtbl_IndrXX);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Builds the schema shared by gdt_Cmpare and gdt_Called: a running number, the first three
        /// indoor model numbers, and the model code sum.
        /// </summary>
        private DataTable Make_CompareTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Nbr", typeof(int));
            dt.Columns.Add("INDR_Model1", typeof(int));
            dt.Columns.Add("INDR_Model2", typeof(int));
            dt.Columns.Add("INDR_Model3", typeof(int));
            dt.Columns.Add("INDR_ModelCD", typeof(double));

            // Making Nbr the primary key is what lets set_SumIndoorModelCD find a row with
            // Rows.Find.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["Nbr"] };

            return dt;
        }

        /// <summary>
        /// Adds the three-model combination to the chosen table and returns true only if it was not
        /// there before. kind 0 selects gdt_Cmpare and any other value selects gdt_Called.
        /// </summary>
        private bool Set_CompareTable(int pi_kind, string ps_INDR_Model1, string ps_INDR_Model2, string ps_INDR_Model3)
        {
            bool blnRet = false;
            DataTable dt = null;

            if (pi_kind == 0)
            {
                dt = gdt_Cmpare;
            }
            else
            {
                dt = gdt_Called;
            }

            // The model strings are put into the filter unquoted, so they must be numeric text.
            // Example: "12", "15", "18" give "INDR_Model1 = 12 And INDR_Model2 = 15 And
            // INDR_Model3 = 18".
            if (dt.Select(string.Format("INDR_Model1 = {0} And INDR_Model2 = {1} And INDR_Model3 = {2}", ps_INDR_Model1, ps_INDR_Model2, ps_INDR_Model3)).Length == 0)
            {
                // Nbr counts rows from 1, so the first combination added gets 1.
                int li_Cntr = dt.Rows.Count + 1;

                DataRow dr = dt.NewRow();
                dr["Nbr"] = li_Cntr;
                dr["INDR_Model1"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model1);
                dr["INDR_Model2"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model2);
                dr["INDR_Model3"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model3);
                // -1 marks a combination that has not been scored. The selection filter (> 0)
                // skips it.
                dr["INDR_ModelCD"] = -1;
                dt.Rows.Add(dr);

                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>
        /// Stores the model code sum on the gdt_Cmpare row with the given Nbr. An unknown Nbr is
        /// ignored.
        /// </summary>
        private void set_SumIndoorModelCD(int pi_Nbr, double pd_val)
        {
            DataRow dr = gdt_Cmpare.Rows.Find(pi_Nbr);

            if (dr != null)
            {
                dr["INDR_ModelCD"] = pd_val;
            }
        }
    }
}
