/*
 * Picks an outdoor unit model for a group of indoor units and works out the real cooling and
 * heating capacity after piping losses. The results go back into the outdoor DataRow and the
 * indoor DataTable. OutdoorSystemizedCalc_FM_Main walks the candidate models and checks each one's
 * connection percentage against a lower and an upper limit. It then looks up the outdoor capacity
 * and scales it by the coefficient from Calc_PipeLengthCoeffient_FM; when that capacity falls
 * short, it keeps redistributing indoor units until they fit or the candidate is dropped. The pipe
 * helpers read lengths from tables 1 and 3 of the shared Utils._dstOutdoor data set and switch to
 * Calc_DefaultPipeLengthCoeffient_FM when any length is missing. OutdoorSystemizedCalc_SN keeps
 * the model already stored in the row, selects the indoor units, sets the model name and applies a
 * capacity drop to rows that pass the PTAC flag check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ClosedXML.Excel;
using ClosedXML;
using System.Windows.Forms.DataVisualization.Charting;

using NewVRF.ClsSTC_GLB;







namespace NewVRF.Modure
{
   public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Tries each outdoor spec row in the order Get_OutdoorSpecInfoOrderBy returns them and
        /// stops at the first one whose cooling check, and heating check when it applies, leaves
        /// bCalc at 0. Results are written into pdr_Outdoor, and pdt_Indoor is replaced through ref
        /// with the working indoor table. Outdr_Status ends at 0 on success and 2 when selection
        /// fails.
        /// </summary>
        public void OutdoorSystemizedCalc_FM_Main(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            // With no indoor units there is nothing to size, so neither the row nor the table is
            // touched.
            if (pdt_Indoor.Rows.Count == 0) return;

            DataAccessIF_Class da_IF = new DataAccessIF_Class();

            // The outdoor type goes into the shared Utils._ArgOutdrType before anything else runs,
            // so code that reads that field during this calculation sees this unit's type.
            Utils._ArgOutdrType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);

            Set_Alternative_OutdrType(ref pdr_Outdoor);

            double dPipeLength = 0;
            int intModelno = 0;

            UnitConversion unitCnvrt = new UnitConversion();
            // Index map as written back at the end: 0 rated total cooling, 1 rated heating, 2
            // rated sensible, 3 actual total cooling, 4 actual heating, 5 actual sensible, 6
            // indoor cooling temperature, 7 indoor heating temperature.
            List<Double> listIndoor = new List<double>();
            
            // Set when a connection ratio drops below the minimum limit; the search then stops and
            // the indoor table saved in dt_Indoor_100 is the one returned.
            bool b_exceed100 = false;
            DataTable dt_Indoor_100 = null;


            double dHeightDiff = STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());

            double dPipeLengthPos = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            double dPLCoeff = 1;
            double dPLCoeffH = 1;

            string sDansIndrPos1 = pdr_Outdoor["Position"].ToString();

            // If temporary indoor selection fails, the method marks the unit as undecided and
            // returns before computing capacities, pipe values or unit conversion.
            if (!IndoorTemporarySelection_Table(pdr_Outdoor, pdt_Indoor))
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                return;
            }


            double d_ConnectPct = STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
            double dIndoorTemp_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double dIndoorTemp_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            int nMA_Flag = STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            int nOutdr_Model = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());



            double dCapacityChngRatio_SC = 0;

            double pOutdrConnectCapa_C = 0;
            double pOutdrConnectCapa_H = 0;
            double dConnectPct = 0;
            double dTablePct = 0;

            // Working copy of the indoor table. Redistribution changes this copy, and the caller's
            // table is only replaced at the end.
            DataTable dt_Indoor_ori = pdt_Indoor.Copy();

            double dMinLimit = get_MinLimitPct_OuterType(Utils._Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));

            // A zero from the type lookup falls back to an 80 percent minimum connection ratio.
            if (dMinLimit == 0) dMinLimit = 80;

            double nMinLimit = dMinLimit;
            // bCalc is 0 when the current candidate passed and -1 otherwise. Since a 0 ends the
            // loop at its bottom, every new candidate starts with a non-zero value.
            int bCalc = -1;
            int nOutDRType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());

            DataTable dtStandard = STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, nOutDRType);
            da_IF.UnitSpecs_DidtZone(Utils._Series, 4, ref dtStandard);


            // Detached row that receives the accepted candidate's values. If no candidate is
            // accepted it stays empty, which the status handling after the loop accounts for.
            DataRow drSelected = dtStandard.NewRow();
            foreach (DataRow drData in dtStandard.Rows)
            {
                b_exceed100 = false;

                // Skips models whose indoor-unit limit is lower than the number of indoor units in
                // the group.
                if (STC_GLB.Cnvrt_int(0, drData["Lmt_IndrNos"].ToString()) < pdt_Indoor.Rows.Count) continue;
                else
                {
                    int nOutdoorModel = STC_GLB.Cnvrt_int(0, drData["Outdr_Model"].ToString());
                    // With MA_Flag 1 the outdoor model is fixed, so only the spec row for that
                    // model is evaluated.
                    if (nMA_Flag == 1 && nOutdr_Model != nOutdoorModel) continue;

                    intModelno = nOutdoorModel;
                    // dt_Indoor_100 keeps the table left by the previous candidate, or the
                    // starting copy on the first pass. dt_Indoor_ori is then reset from the
                    // caller's table so redistribution from a rejected model does not carry over.
                    dt_Indoor_100 = dt_Indoor_ori.Copy();
                    dt_Indoor_ori = pdt_Indoor.Copy();

                    // Totals come from the caller's table, not from a redistributed one, so each
                    // candidate is first judged on the original indoor set.
                    listIndoor = CalcTotalCapacity_DBT(pdt_Indoor);

                    nMinLimit = STC_GLB.Cnvrt_Double(drData["Connect_Low"].ToString());
                    if (nMinLimit == 0) nMinLimit = dMinLimit;

                    // Connection percentage is the rated indoor cooling total over the model's
                    // rated cooling, rounded to one decimal. Example: 45 over 50 gives 90.0.
                    dConnectPct = (listIndoor[0] / STC_GLB.Cnvrt_Double(drData["C_Capa"].ToString())) * 100;
                    dConnectPct = Utils.RoundNumber(dConnectPct, 1);

                    // A ratio under the model's Connect_Low, or under the type minimum when
                    // Connect_Low is 0, ends the whole search instead of moving to the next model.
                    if (dConnectPct < nMinLimit)
                    {
                        b_exceed100 = true;
                        break;
                    }

                    // A lone indoor unit whose model IsOneUnitAllow rejects also ends the search,
                    // with bCalc left non-zero.
                    if(dt_Indoor_ori.Rows.Count ==1 && !IsOneUnitAllow(dt_Indoor_ori.Rows[0]["INDR_Model"].ToString())) 
                    {
                        break;
                    }


                    // The cooling check only runs when the ratio is within the allowed connection
                    // percentage. Otherwise bCalc stays non-zero and the next model is tried.
                    if (dConnectPct <= d_ConnectPct)
                    {


                        // Both temperatures are passed through doundDegDispUnit and converted back
                        // to double before being used as lookup keys.
                        dIndoorTemp_C = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(dIndoorTemp_C));
                        dIndoorTemp_H = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(dIndoorTemp_H));

                        listIndoor[6] = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(listIndoor[6]));
                        listIndoor[7] = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(listIndoor[7]));


                        // The capacity table is never read below 100 percent. Example: 85.0 looks
                        // up the 100 row, while 112.5 looks up 112.5.
                        dTablePct = dConnectPct >= 100 ? dConnectPct : 100;


                        // Mode 0 returns the outdoor cooling capacity at this percentage and these
                        // temperatures, which is then scaled by the cooling pipe-length
                        // coefficient.
                        get_OutdoorActCapacity_Table(nOutDRType, nOutdoorModel.ToString(), 0, dTablePct, dIndoorTemp_C, listIndoor[6], out pOutdrConnectCapa_C);

                        // The returned pipe length is kept only from this first cooling call and
                        // is written to ActPLength at the end.
                        dPipeLength = Calc_PipeLengthCoeffient_FM("C", pdr_Outdoor, dt_Indoor_ori, pb_default, out dPLCoeff);
                        pOutdrConnectCapa_C = pOutdrConnectCapa_C * dPLCoeff;


                        // When the outdoor capacity after piping is below the indoor units' actual
                        // cooling total, indoor units are redistributed until the two fit.
                        if (pOutdrConnectCapa_C < listIndoor[3])
                        {
                            if (pOutdrConnectCapa_C > 0)
                            {
                                bool bLoopDone = false;
                                while (true)
                                {
                                    // Snapshot taken before redistribution, so
                                    // IndoorReDistributionSC can compare the table before and
                                    // after.
                                    DataTable dt_Indoor_Bef = dt_Indoor_ori.Copy();

                                    // A result of 0 is followed by the SC variant, where 0 means
                                    // the cooling fit is accepted. A result of 1 means the table
                                    // changed and must be re-rated, and a negative result leaves
                                    // the loop without acceptance.
                                    int bSuccessSR = IndoorReDistribution(dt_Indoor_ori, pOutdrConnectCapa_C, listIndoor[3], 0, 100, 1);
                                    if (bSuccessSR == 0)
                                    {
                                        bSuccessSR = IndoorReDistributionSC(dt_Indoor_ori, dt_Indoor_Bef);
                                        if (bSuccessSR == 0) { bCalc = 0; bLoopDone = true; break; }

                                    }

                                    if (bSuccessSR == 1)
                                    {

                                        // After a change, every indoor unit's actual capacity is
                                        // recalculated for this model, and the totals and
                                        // connection ratio are rebuilt from the changed table.
                                        Calc_AllIndoor_Actual_Capacity_Table(drData, dIndoorTemp_C, dIndoorTemp_H, ref dt_Indoor_ori);
                                        listIndoor = CalcTotalCapacity_DBT(dt_Indoor_ori);

                                        dConnectPct = (listIndoor[0] / STC_GLB.Cnvrt_Double(drData["C_Capa"].ToString())) * 100;
                                        // If redistribution pushes the connection ratio over the
                                        // allowed percentage, the loop ends with bCalc still
                                        // non-zero and the candidate is rejected without a
                                        // message.
                                        if (dConnectPct > d_ConnectPct) { bLoopDone = true; break; }

                                        dIndoorTemp_C = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(dIndoorTemp_C));
                                        listIndoor[6] = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(listIndoor[6]));

                                        dTablePct = dConnectPct >= 100 ? dConnectPct : 100;

                                        get_OutdoorActCapacity_Table(nOutDRType, nOutdoorModel.ToString(), 0, dTablePct, dIndoorTemp_C, listIndoor[6], out pOutdrConnectCapa_C);
                                        Calc_PipeLengthCoeffient_FM("C", pdr_Outdoor, dt_Indoor_ori, pb_default, out dPLCoeff);

                                        pOutdrConnectCapa_C = pOutdrConnectCapa_C * dPLCoeff;

                                        // Below 100 percent connection, the outdoor capacity is
                                        // capped at the indoor actual cooling total so it never
                                        // reports more than the indoor units use.
                                        if (dConnectPct < 100)
                                            if (pOutdrConnectCapa_C > listIndoor[3])
                                                pOutdrConnectCapa_C = listIndoor[3];

                                    }
                                    else if (bSuccessSR < 0) break;

                                }

                                // Reached only through a negative redistribution result, which
                                // logs a message and rejects this candidate.
                                if (!bLoopDone)
                                {
                                    SubMessageOut(3, "There is no large any further indoor unit. ");
                                    bCalc = -1;
                                }
                            }
                            else bCalc = -1;
                        }
                        else
                        {
                            // Outdoor capacity already covers the indoor load, so the cooling
                            // check passes; the same below-100 cap is applied.
                            bCalc = 0;
                            if (dConnectPct < 100 && pOutdrConnectCapa_C > listIndoor[3])
                                pOutdrConnectCapa_C = listIndoor[3];
                        }
                    }

                    // The heating check runs only after cooling passed and only for models with a
                    // positive rated heating capacity. Models rated 0 for heating are accepted on
                    // cooling alone.
                    if (bCalc == 0 && STC_GLB.Cnvrt_Double(drData["H_Capa"].ToString()) > 0)
                    {
                        // Heating ratio is the rated indoor heating total over the model's rated
                        // heating, rounded to one decimal, then floored at 100 for the table
                        // lookup as in cooling.
                        double dRatio = (listIndoor[1] / STC_GLB.Cnvrt_Double(drData["H_Capa"].ToString())) * 100;
                        dRatio = Utils.RoundNumber(dRatio, 1);
                        dTablePct = dRatio;
                        dTablePct = dTablePct >= 100 ? dTablePct : 100;

                        // If the mode 1 lookup returns false, the block is skipped and bCalc stays
                        // 0, so the candidate is accepted on cooling alone.
                        if (get_OutdoorActCapacity_Table(nOutDRType, nOutdoorModel.ToString(), 1, dTablePct, dIndoorTemp_H, listIndoor[7], out pOutdrConnectCapa_H))
                        {
                            // A heating ratio under the minimum ends the search the same way as in
                            // cooling.
                            if (dRatio < nMinLimit)
                            {
                                b_exceed100 = true;
                                break;
                            }
                            if (dRatio > d_ConnectPct) bCalc = -1;
                            if (dRatio <= d_ConnectPct)
                            {
                                Calc_PipeLengthCoeffient_FM("H", pdr_Outdoor, dt_Indoor_ori, pb_default, out dPLCoeffH);
                                // bCalc is reset to -1 here so the heating outcome below alone
                                // decides whether the candidate is accepted.
                                bCalc = -1;

                                pOutdrConnectCapa_H = pOutdrConnectCapa_H * dPLCoeffH;

                                // Same fit test as cooling, using the indoor actual heating total
                                // at index 4 against the pipe-scaled outdoor heating capacity.
                                if (pOutdrConnectCapa_H < listIndoor[4])
                                {
                                    if (pOutdrConnectCapa_H > 0)
                                    {
                                        bool bLoopDoneH = false;
                                        while (true)
                                        {
                                            // The heating redistribution returns 0 when the fit is
                                            // accepted, 1 when the table changed and must be
                                            // re-rated, and a negative value to give up.
                                            int bSuccessHR = IndoorReDistributionHC(dt_Indoor_ori, pOutdrConnectCapa_H, listIndoor[4], 0, 100);

                                            if (bSuccessHR == 0)
                                            {
                                                bCalc = 0;
                                                bLoopDoneH = true;
                                                break;
                                            }
                                            else if (bSuccessHR == 1)
                                            {
                                                Calc_AllIndoor_Actual_Capacity_Table(drData, dIndoorTemp_C, dIndoorTemp_H, ref dt_Indoor_ori);
                                                listIndoor = CalcTotalCapacity_DBT(dt_Indoor_ori);

                                                // This recomputed ratio is not rounded, unlike the
                                                // first heating ratio.
                                                dRatio = (listIndoor[1] / STC_GLB.Cnvrt_Double(drData["H_Capa"].ToString())) * 100;

                                                // Exceeding the allowed percentage after
                                                // redistribution rejects this candidate, and the
                                                // next model is tried.
                                                if (dRatio > d_ConnectPct)
                                                {
                                                    bCalc = -1;
                                                    bLoopDoneH = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    dIndoorTemp_H = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(dIndoorTemp_H));
                                                    listIndoor[7] = STC_GLB.Cnvrt_Double(unitCnvrt.doundDegDispUnit(listIndoor[7]));

                                                    dTablePct = dRatio;
                                                    dTablePct = dTablePct >= 100 ? dTablePct : 100;

                                                    get_OutdoorActCapacity_Table(nOutDRType, nOutdoorModel.ToString(), 1, dTablePct, dIndoorTemp_H, listIndoor[7], out pOutdrConnectCapa_H);
                                                    Calc_PipeLengthCoeffient_FM("H", pdr_Outdoor, dt_Indoor_ori, pb_default, out dPLCoeffH);

                                                    pOutdrConnectCapa_H = pOutdrConnectCapa_H * dPLCoeffH;

                                                    // Below 100 percent heating ratio, the outdoor
                                                    // heating capacity is capped at the indoor actual
                                                    // heating total.
                                                    if (dRatio < 100)
                                                        if (pOutdrConnectCapa_H > listIndoor[4])
                                                            pOutdrConnectCapa_H = listIndoor[4];
                                                }
                                            }
                                            else if (bSuccessHR < 0) break;
                                        }

                                        // Only a negative result from the heating redistribution
                                        // gets here; it logs a message and rejects the candidate.
                                        if (!bLoopDoneH)
                                        {
                                            SubMessageOut(3, "There is no large any further indoor unit. ");
                                            bCalc = -1;
                                        }
                                    }
                                    else bCalc = -1;
                                }
                                else
                                {
                                    // Outdoor heating capacity already covers the indoor heating
                                    // load, so the candidate is accepted.
                                    bCalc = 0;

                                    if (dRatio < 100 && pOutdrConnectCapa_H > listIndoor[4])
                                        pOutdrConnectCapa_H = listIndoor[4];

                                }
                            }
                        }
                    }

                    if (bCalc == 0)
                    {
                        // Copies the accepted spec row's values into drSelected; its C_Capa and
                        // H_Capa become the rated outdoor capacities below.
                        drSelected.ItemArray = drData.ItemArray;
                        break;
                    }
                }
            }
  
            // A non-zero bCalc here means no model was accepted; the message names the last model
            // that passed the count and MA_Flag filters.
            if (bCalc != 0)
            {
                SubMessageOut(3, string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}", intModelno.ToString()));
            }
      
            // After an early stop on the minimum limit, the table from before the last candidate
            // is returned when one was saved. Otherwise the current working table is returned.
            if (b_exceed100 == true)
            {
                if (dt_Indoor_100 == null)
                    pdt_Indoor = dt_Indoor_ori.Copy();
                else
                    pdt_Indoor = dt_Indoor_100.Copy();
            }
            else pdt_Indoor = dt_Indoor_ori.Copy();


            pdr_Outdoor["Outdr_Status"] = 0;

            // A fixed model (MA_Flag 1) is left unchanged. Otherwise the accepted model is
            // written, or the empty value from the blank drSelected when nothing was accepted.
            if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                pdr_Outdoor["Outdr_Model"] = drSelected["Outdr_Model"];


            // The display name is looked up only for numeric model values, using the Brand from
            // the first preferences row.
            if (STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()))
            {
                pdr_Outdoor["xModelName"] = STC_GLB.mgo_Dba.Get_OutdoorModelName(pdr_Outdoor["Outdr_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            }

            // This is the ratio of the last candidate evaluated, accepted or not.
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(dConnectPct, 1);

            pdr_Outdoor["ActCapa_C"] = pOutdrConnectCapa_C;
            pdr_Outdoor["ActCapa_H"] = pOutdrConnectCapa_H;
            pdr_Outdoor["ActCapa_SC"] = dCapacityChngRatio_SC;

            pdr_Outdoor["Rer_TC"] = drSelected["C_Capa"];
            pdr_Outdoor["Rer_HC"] = drSelected["H_Capa"];

            // listIndoor is empty only when no candidate reached the totals step, and then every
            // indoor total is written as zero.
            if (listIndoor.Count > 0)
            {
                pdr_Outdoor["IndrTemp_C"] = listIndoor[6];
                pdr_Outdoor["IndrTemp_H"] = listIndoor[7];
                pdr_Outdoor["Act_IndrTC"] = listIndoor[3];
                pdr_Outdoor["Act_IndrSC"] = listIndoor[5];
                pdr_Outdoor["Act_IndrHC"] = listIndoor[4];

                pdr_Outdoor["Rer_IndrTC"] = listIndoor[0];
                pdr_Outdoor["Rer_IndrSC"] = listIndoor[2];
                pdr_Outdoor["Rer_IndrHC"] = listIndoor[1];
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


            // Both coefficients stay at 1 when no pipe calculation ran for them.
            pdr_Outdoor["PC_Coeff"] = dPLCoeff;
            pdr_Outdoor["PH_Coeff"] = dPLCoeffH;

            pdr_Outdoor["stopNos"] = 0;

            // Unit conversion runs after all actual values are written and before the failure
            // handling below.
            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);

            if (bCalc != 0)
            {
                pdr_Outdoor["Outdr_Status"] = 2;

                // A zero ratio means no candidate got as far as the ratio step, so a non-fixed
                // model and its name are cleared.
                if (dConnectPct == 0)
                {
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
                else
                {
                    // Clears the model when it is blank or 0, which covers the empty drSelected
                    // case.
                    if (pdr_Outdoor["Outdr_Model"].ToString() == "" || pdr_Outdoor["Outdr_Model"].ToString() == "0")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
            }

            // ActPLength and its feet value are only overwritten when the cooling pipe calculation
            // produced a non-zero length.
            if (dPipeLength != 0)
            {
                pdr_Outdoor["ActPLength"] = dPipeLength;
                pdr_Outdoor["ActPLength_ft"] = unitCnvrt.CnvertStd2ftLemgth(dPipeLength);
            }

        }

       /// <summary>
       /// Uses the outdoor model already stored in the row instead of searching. It selects indoor
       /// units, sets the model name, fixes ActConnect at 100 and applies capacity drops.
       /// </summary>
       public void OutdoorSystemizedCalc_SN(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            if (pdt_Indoor.Rows.Count == 0) return;

            Utils._ArgOutdrType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);

            Set_Alternative_OutdrType(ref pdr_Outdoor);

            UnitConversion unitCnvrt = new UnitConversion();
            List<Double> listIndoor = new List<double>();

            bool bSelected = true;
            // When the first indoor row's type is 30005 the AHU selection runs and its result is
            // not checked, so bSelected stays true on that path.
            if (STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[0]["INDR_Type"].ToString()) == 30005)
            {
                SelectedIndoor_SN_AHU(pdr_Outdoor, pdt_Indoor);
            }
            else
            {
                bSelected = IndoorSelection_SN(pdr_Outdoor, pdt_Indoor);
            }

            // On failed selection the status is set to 2 and the current values are still
            // converted to the display unit before returning.
            if (!bSelected)
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);
                return;
            }

            string outdr_modell = pdr_Outdoor["Outdr_Model"].ToString();

            // The code after this needs at least one spec row for the stored model, since it reads
            // Rows[0] directly.
            DataTable dtOutdr = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, outdr_modell));

            pdr_Outdoor["Outdr_Status"] = 0;

            // Brand "1" takes the OutDR_Name_G column and any other brand takes OutDR_Name_F.
            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == 1.ToString())
            {
                pdr_Outdoor["xModelName"] = dtOutdr.Rows[0]["OutDR_Name_G"].ToString();
            }
            else
            {
                pdr_Outdoor["xModelName"] = dtOutdr.Rows[0]["OutDR_Name_F"].ToString();
            }

            pdr_Outdoor["ActConnect"] = 100;
            // The drop is applied before the unit conversion so the converted values already
            // include it.
            calc_Capacity_Drop_PTACSN(pdt_Indoor);

            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);

        }

        /// <summary>
        /// For each indoor row that passes the PTAC flag check, scales total and sensible cooling
        /// by the cooling drop ratio and heating by the heating drop ratio. Both ratios are
        /// percentages looked up by model and Aperture_Ratio. Example: Act_TC 5.0 with a ratio of
        /// 90 becomes 4.5.
        /// </summary>
        private void calc_Capacity_Drop_PTACSN(DataTable pdt_Indoor)
        {
            DataAccessIF_Class DAIF = new DataAccessIF_Class();
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                if (DA.Get_IndrType_PTAC_Flg(Utils._Series, dr["INDR_Type"].ToString()) == 1)
                {
                    double dDropRatioC = DAIF.Get_PTAC_CapacityDrop_Ratio(Utils._Series, dr["INDR_Model"].ToString(), "C", dr["Aperture_Ratio"].ToString());
                    double dDropRatioH = DAIF.Get_PTAC_CapacityDrop_Ratio(Utils._Series, dr["INDR_Model"].ToString(), "H", dr["Aperture_Ratio"].ToString());
                    dr["Act_TC"] = STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString()) * dDropRatioC / 100;
                    dr["Act_SC"] = STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString()) * dDropRatioC / 100;
                    dr["Act_HC"] = STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString()) * dDropRatioH / 100;
                }
            }
        }

      
        /// <summary>
        /// Returns the pipe length used for rating and sets pd_Coeff, the fraction the outdoor
        /// capacity is multiplied by. HC_Kind "C" or "H" picks the cooling or heating coefficient
        /// tables. Actual piping is used only when PipeInFlg is "1", pb_default is false and every
        /// connected branch has both a main and a branch length. Otherwise the default estimate
        /// from ActPLength is used.
        /// </summary>
        public double Calc_PipeLengthCoeffient_FM(string HC_Kind, DataRow pdr_Outdoor, DataTable pdt_Indoor, bool pb_default, out double pd_Coeff)
        {
            double dPipeLength = 0;
            pd_Coeff = 1;
            List<_PPLength> listPPLength = new List<_PPLength>();
            UnitConversion unitCnvrt = new UnitConversion();

            // A standard-unit setting of 1 makes every length below come from the Plength_ft
            // column through fraction2decimal, and from Plength otherwise.
            int b_UnitCHK = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)SP_SN_POS.M_UNIT]].ToString());

            string s_Outdr_Index = pdr_Outdoor["Outdr_Index"].ToString();

            if (pdr_Outdoor["PipeInFlg"].ToString() == "1" && !pb_default)
            {
                bool allpipe = true;

                DataView dv_for = CM.MakeDtView_Connect(s_Outdr_Index);

                string s_CnectOrder_pre = "";

                double dMainPP = 0;

                _PPLength _ppLength;

                bool bPP = false;


                // Connection rows are grouped by CnectOrder. Main-pipe length builds up in dMainPP
                // while the order stays the same and is flushed into listPPLength when the order
                // changes.
                foreach (DataRowView dr in dv_for)
                {
                    string s_CnectOrder = dr["CnectOrder"].ToString();

                    // Connection orders with no indoor unit in pdt_Indoor are skipped, so they
                    // don't start or close a group.
                    if (new DataView(pdt_Indoor) { RowFilter = "CnectOrder =" + s_CnectOrder + "" }.Count <= 0) continue;

                    if (s_CnectOrder_pre != "" && s_CnectOrder_pre != dr["CnectOrder"].ToString())
                    {
                        // Closes the previous group: its main length is the running sum, and its
                        // branch length is the pipe row with Dan -1 for that order.
                        _ppLength = new _PPLength();
                        _ppLength.Order = STC_GLB.Cnvrt_int(0, s_CnectOrder_pre);
                        _ppLength.MainPP = dMainPP;
                        _ppLength.CrntPP = Get_PipeLength_FM(s_Outdr_Index, s_CnectOrder_pre, "-1");
                        listPPLength.Add(_ppLength);
                        bPP = false;
                        dMainPP = 0;

                        // A zero main or branch length stops the walk and sends the method to the
                        // default estimate.
                        if (_ppLength.CrntPP == 0 || _ppLength.MainPP == 0)
                        {
                            allpipe = false;
                            break;
                        }
                    }

                    DataView dvPP = new DataView(Utils._dstOutdoor.Tables[3]);
                    // The main-pipe segment for this row is the pipe entry whose CnectOrder equals
                    // the row's DanInfo at the same Dan.
                    dvPP.RowFilter = "Outdr_Index = " + s_Outdr_Index + " And CnectOrder = " + dr["DanInfo"].ToString() + " And Dan = " + dr["Dan"].ToString() + "";

                    if (dvPP.Count > 0)
                    {
                        if (b_UnitCHK == 1) dMainPP += unitCnvrt.fraction2decimal(dvPP[0]["Plength_ft"].ToString());
                        else dMainPP += STC_GLB.Cnvrt_Double(dvPP[0]["Plength"].ToString());
                    }

                    // Adds the length from get_SameDanInfoLength for an earlier connection on the
                    // same Dan and DanInfo, or 0 when there is none.
                    dMainPP = dMainPP + get_SameDanInfoLength(s_Outdr_Index, dr["CnectOrder"].ToString(), dr["Dan"].ToString(), dr["DanInfo"].ToString());

                    s_CnectOrder_pre = dr["CnectOrder"].ToString();
                    bPP = true;

                }

                // Flushes the last group, which no later order change would close.
                if (bPP)
                {
                    _ppLength = new _PPLength();
                    _ppLength.Order = STC_GLB.Cnvrt_int(0, s_CnectOrder_pre);
                    _ppLength.MainPP = dMainPP;
                    _ppLength.CrntPP = Get_PipeLength_FM(s_Outdr_Index, s_CnectOrder_pre, "-1");
                    listPPLength.Add(_ppLength);

                    if (_ppLength.CrntPP == 0 || _ppLength.MainPP == 0)
                    {
                        allpipe = false;
                    }

                }


                if (allpipe)
                {
                    double maxPPLength = 0;
                   
                    double CoeffTmp = 1;

                    // For each branch, the coefficient is the branch-pipe percentage for its
                    // indoor model times the main-pipe percentage, each divided by 100. The
                    // smallest product is kept, starting from 1, so pd_Coeff never exceeds 1.
                    // Example: 0.98 and 0.95 give 0.931.
                    foreach (_PPLength PPitm in listPPLength)
                    {
                        string mdlno = get_IndoorModel(s_Outdr_Index, pdt_Indoor, PPitm.Order);
                        string modelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(mdlno).ToString();
                        double PPLengthCoeff = 0;
                        STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, modelCD, PPitm.CrntPP, out PPLengthCoeff);
                        PPLengthCoeff = PPLengthCoeff / 100;

                        double PPMainCoeff = 0;
                        STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, PPitm.MainPP, out PPMainCoeff);
                        PPMainCoeff = PPMainCoeff / 100;

                        if(CoeffTmp > PPLengthCoeff * PPMainCoeff)
                        {
                            CoeffTmp = PPLengthCoeff * PPMainCoeff;
                        }

                        // The reported length is the longest main-plus-branch run among the
                        // branches.
                        double dPipeLengthTemp = PPitm.MainPP + PPitm.CrntPP;
                        if (dPipeLengthTemp > maxPPLength) maxPPLength = dPipeLengthTemp;

                    }

                    pd_Coeff = CoeffTmp;

                    dPipeLength = maxPPLength;
                }
                else
                {
                    dPipeLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                    pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, dPipeLength, pdt_Indoor);
                }
            }
            else
            {
                dPipeLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, dPipeLength, pdt_Indoor);
            }

            return dPipeLength;

        }


        /// <summary>
        /// Variant with the same inputs and fallback. It uses only branches whose main length
        /// equals the longest one, takes the lowest branch coefficient among them with ties going
        /// to the longer branch, and multiplies it by the main-pipe percentage for that longest
        /// main length. The length returned is the longest main plus the chosen branch.
        /// </summary>
        public double Calc_PipeLengthCoeffient_FM_Old(string HC_Kind, DataRow pdr_Outdoor, DataTable pdt_Indoor, bool pb_default, out double pd_Coeff)
        {
            double dPipeLength = 0;
            pd_Coeff = 1;
            List<_PPLength> listPPLength = new List<_PPLength>();
            string s_Outdr_Index = pdr_Outdoor["Outdr_Index"].ToString();

            if (pdr_Outdoor["PipeInFlg"].ToString() == "1" && !pb_default)
            {
                bool allpipe = true;

                DataView dv_for = CM.MakeDtView_Connect(s_Outdr_Index);

                string s_CnectOrder_pre = "";

                double dMainPP = 0;

                double pipeMax = 0;

                _PPLength _ppLength;

                bool bPP = false;


                foreach (DataRowView dr in dv_for)
                {
                    string s_CnectOrder = dr["CnectOrder"].ToString();

                    if (new DataView(pdt_Indoor) { RowFilter = "CnectOrder =" + s_CnectOrder + "" }.Count <= 0) continue;

                    if (s_CnectOrder_pre != "" && s_CnectOrder_pre != dr["CnectOrder"].ToString())
                    {
                        _ppLength = new _PPLength();
                        _ppLength.Order = STC_GLB.Cnvrt_int(0, s_CnectOrder_pre);
                        _ppLength.MainPP = dMainPP;
                        _ppLength.CrntPP = Get_PipeLength_FM(s_Outdr_Index, s_CnectOrder_pre, "-1");
                        listPPLength.Add(_ppLength);

                        // pipeMax tracks the longest main length over all flushed groups and is
                        // the only main length used in the coefficient.
                        if (pipeMax < dMainPP) pipeMax = dMainPP;
                        bPP = false;
                        dMainPP = 0;

                        if (_ppLength.CrntPP == 0 || _ppLength.MainPP == 0)
                        {
                            allpipe = false;
                            break;
                        }
                    }

                    DataView dvPP = new DataView(Utils._dstOutdoor.Tables[3]);
                    dvPP.RowFilter = "Outdr_Index = " + s_Outdr_Index + " And CnectOrder = " + dr["DanInfo"].ToString() + " And Dan = " + dr["Dan"].ToString() + "";

                    if (dvPP.Count > 0)
                    {
                        // Reads the Plength column through Cnvrt_int whatever the unit setting.
                        dMainPP += STC_GLB.Cnvrt_int(0,dvPP[0]["Plength"].ToString());
                    }

                    dMainPP = dMainPP + get_SameDanInfoLength(s_Outdr_Index, dr["CnectOrder"].ToString(), dr["Dan"].ToString(), dr["DanInfo"].ToString());

                    s_CnectOrder_pre = dr["CnectOrder"].ToString();
                    bPP = true;

                }

                if (bPP)
                {
                    _ppLength = new _PPLength();
                    _ppLength.Order = STC_GLB.Cnvrt_int(0, s_CnectOrder_pre);
                    _ppLength.MainPP = dMainPP;
                    _ppLength.CrntPP = Get_PipeLength_FM(s_Outdr_Index, s_CnectOrder_pre, "-1");
                    listPPLength.Add(_ppLength);
                    if (pipeMax < dMainPP) pipeMax = dMainPP;

                    if (_ppLength.CrntPP == 0 || _ppLength.MainPP == 0)
                    {
                        allpipe = false;
                    }

                }


                if (allpipe)
                {
                    double brPipeLength = 0;
                    double PPLengthCoeff = 1;

                    foreach (_PPLength PPitm in listPPLength)
                    {
                        // The exact equality means only groups whose main length matches pipeMax
                        // are considered.
                        if (pipeMax == PPitm.MainPP)
                        {
                            string mdlno = get_IndoorModel(s_Outdr_Index, pdt_Indoor, PPitm.Order);
                            string modelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(mdlno).ToString();
                            double pp = 0;
                            STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, modelCD, PPitm.CrntPP, out pp);
                            pp = pp / 100;
                            if (PPLengthCoeff > pp)
                            {
                                PPLengthCoeff = pp;
                                brPipeLength = PPitm.CrntPP;
                            }
                            else if (PPLengthCoeff == pp && brPipeLength < PPitm.CrntPP)
                            {
                                brPipeLength = PPitm.CrntPP;
                            }
                        }
                    }

                    double mainpp = 0;
                    STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, pipeMax, out mainpp);



                    // The branch coefficient is already a fraction, while mainpp is still a
                    // percentage, hence the single division by 100.
                    pd_Coeff = PPLengthCoeff * mainpp / 100;

                    dPipeLength = pipeMax + brPipeLength;
                }
                else
                {
                    dPipeLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                    pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, dPipeLength, pdt_Indoor);
                }
            }
            else
            {
                dPipeLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, dPipeLength, pdt_Indoor);
            }

            return dPipeLength;

        }

        /// <summary>
        /// Estimates the coefficient from the total length alone by trying two splits between main
        /// and branch pipe and keeping the worse one, capped at 1. The first split gives the branch
        /// 3 m and the main the rest. The second split, for totals up to 20 m, gives the main 5 m
        /// and the branch the rest; above 20 m it gives the branch 15 m and the main the rest.
        /// Example: a total of 30 m compares main 27 with branch 3 against branch 15 with main 15.
        /// </summary>
        private double Calc_DefaultPipeLengthCoeffient_FM(string HC_Kind, double pd_ActPPLength, DataTable pdt_Indoor)
        {
            UnitConversion unitCnvrt = new UnitConversion();

            double dPLCoeff = 1;
            double dBranchPLCoeff = unitCnvrt.Cnvertm2StdLemgth("3.0");

            double dMainPPCoeff = 0;
            // The main-pipe lookup returns a percentage, which is why each product below is
            // divided by 100.
            STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, pd_ActPPLength - dBranchPLCoeff, out dMainPPCoeff);

            double dPLCoeff1 = 0;
            // Calc_Default_MinCoeff already returns a fraction: the lowest branch coefficient over
            // all indoor models at that length.
            dPLCoeff1 = Calc_Default_MinCoeff(HC_Kind, dBranchPLCoeff, pdt_Indoor);
            dPLCoeff1 = dPLCoeff1 * dMainPPCoeff / 100;

            double dPLCoeff2 = 0;

            if (pd_ActPPLength <= unitCnvrt.Cnvertm2StdLemgth("20.0"))
            {
                STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, unitCnvrt.Cnvertm2StdLemgth("5.0"), out dMainPPCoeff);
                dPLCoeff2 = Calc_Default_MinCoeff(HC_Kind, pd_ActPPLength - unitCnvrt.Cnvertm2StdLemgth("5.0"), pdt_Indoor);
                dPLCoeff2 = dPLCoeff2 * dMainPPCoeff / 100;
            }
            else
            {
                dPLCoeff2 = Calc_Default_MinCoeff(HC_Kind, unitCnvrt.Cnvertm2StdLemgth("15.0"), pdt_Indoor);

                STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, pd_ActPPLength - unitCnvrt.Cnvertm2StdLemgth("15.0"), out dMainPPCoeff);
                dPLCoeff2 = dPLCoeff2 * dMainPPCoeff / 100;
            }

            if (dPLCoeff1 < dPLCoeff2)
                dPLCoeff = dPLCoeff1;
            else
                dPLCoeff = dPLCoeff2;

            // The cap keeps the estimate from raising capacity above the table value.
            if (dPLCoeff > 1)
                dPLCoeff = 1;

            return dPLCoeff;
        }

        /// <summary>
        /// Returns the smallest branch-pipe coefficient, as a fraction, over all indoor rows at the
        /// given branch length. It starts from 1, so an empty table gives 1 and no result is ever
        /// above 1.
        /// </summary>
        private double Calc_Default_MinCoeff(string HC_Kind, double pd_PPLength, DataTable pdt_Indoor)
        {
            double dPLCoeff = 1;
            foreach (DataRow drIndr in pdt_Indoor.Rows)
            {
                string modelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(drIndr["INDR_Model"].ToString()).ToString();
                double d_tmpCoeff = 0;
                STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, modelCD, pd_PPLength, out d_tmpCoeff);
                d_tmpCoeff = d_tmpCoeff / 100;
                if (dPLCoeff > d_tmpCoeff)
                    dPLCoeff = d_tmpCoeff;
            }

            return dPLCoeff;
        }

        /// <summary>
        /// Finds a connection on the same outdoor unit, Dan and DanInfo with CnectOrder up to the
        /// given one, not order 1, SPInfo 1 and CnectOrder different from DanInfo. It returns the
        /// first match's pipe length, or 0 when none matches.
        /// </summary>
        private double get_SameDanInfoLength(string ps_OtdrIdx, string ps_CnectOrder, string ps_Dan, string ps_Daninfo)
        {
            double dPipeLength = 0;

            DataView dv = new DataView(Utils._dstOutdoor.Tables[1]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder <= " + ps_CnectOrder + " And CnectOrder <> 1 And Dan = " + ps_Dan + " And DanInfo = " + ps_Daninfo + " And SPInfo = 1 And CnectOrder <> DanInfo";
            if (dv.Count > 0)
            {
                dPipeLength = Get_PipeLength_FM(ps_OtdrIdx, dv[0]["CnectOrder"].ToString(), dv[0]["Dan"].ToString());
            }

            return dPipeLength;
        }

        private double Get_PipeLength_FM(string ps_OtdrIdx, string ps_CnectOrder, string ps_Dan)
        {
            // An empty order returns 0 before it can be put into the RowFilter expression below.
            if (ps_CnectOrder == "") return 0;

            UnitConversion unitCnvrt = new UnitConversion();
            double dPipeLength = 0;

            DataView dv = new DataView(Utils._dstOutdoor.Tables[3]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + ps_CnectOrder + " And Dan = " + ps_Dan + "";

            if (dv.Count > 0)
            {
                // Uses the same unit rule as Calc_PipeLengthCoeffient_FM: the feet column when the
                // unit setting is 1, Plength otherwise. A missing row gives 0, which callers treat
                // as no pipe data.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)SP_SN_POS.M_UNIT]].ToString()) == 1)
                    dPipeLength = unitCnvrt.fraction2decimal(dv[0]["Plength_ft"].ToString());
                else
                    dPipeLength = STC_GLB.Cnvrt_Double(dv[0]["Plength"].ToString());
            }

            return dPipeLength;
        }

        /// <summary>
        /// Returns the INDR_Model of the first indoor row on this outdoor unit at the given
        /// connection order, or an empty string when none matches.
        /// </summary>
        private string get_IndoorModel(string ps_OtdrIdx, DataTable pdt_Indoor, int pi_CnectOrder)
        {
            string outdr_model = "";

            DataView dv = new DataView(pdt_Indoor);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + pi_CnectOrder.ToString() + "";
            if (dv.Count > 0)
            {
                outdr_model = dv[0]["INDR_Model"].ToString();
            }

            return outdr_model;
        }

    }
}
