using System;
using System.Collections.Generic;
using System.Data;
using static Inst_Const.ClsSTC_GLB;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Áî®ËÄêÁÜ±‰∏ÄËà¨‰∫ãÂãô   2016/7/22 Ê©üÁ®Æ„Å®„É¢„Éá„É´ÔºãÊó¢ÁïôÂÆ§ÂÜÖÊ©ü„ÅÆÊØîËºÉ „É≠„Ç∏„ÉÉ„ÇØÂ§âÊõ¥ for SV608
    /// Ë®àÁÆóÊ©üÁ®ÆÈÅ∏ÂÆö„ÇíÂÖ®ÈÉ®Â≠òÂú®„Åó„Åü„É¢„Éá„É´ÊØî„Åπ„Å´Â§âÊõ¥„Åô„Çã
    /// </summary>
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Êé•Á∂öÊØîÔºìÔºê‚ÑÉ‰ª•‰∏äÊôÇ„ÅÆÂÆ§Â§ñÊ©üÈÅ∏ÂÆö„É≠„Ç∏„ÉÉ„ÇØ
        /// </summary>
        /// <param name="pdr_Outdoor">Ë®àÁÆóÂØæË±°ÂÆ§Â§ñÊ©ü„Éá„Éº„ÇøË°å</param>
        /// <param name="pdt_Indoor">Ë®àÁÆóÂØæË±°ÂÆ§ÂÜÖÊ©ü„ÉÜ„Éº„Éñ„É´</param>
        public void OutdoorSystemizedCalc_Table(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // An empty indoor table returns before Utils._ArgOutdrType is set and before the
            // outdoor row is touched, so its status and capacity columns keep their previous
            // values.
            if (pdt_Indoor.Rows.Count == 0) return;

            //=========
            //ÂàùÂõûÂà§ÂÆÅ
            Utils._ArgOutdrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            //‰ª£ÊõøÊ©üÁ®ÆË®≠ÂÆö
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);
            //‰ª£ÊõøÊ©üÁ®ÆË®≠ÂÆö with ÂÆ§Â§ñÊ©ü
            Set_Alternative_OutdrType(ref pdr_Outdoor);
            //=========

            int liOutDRno = 0;
            UnitConversion lo_UC = new UnitConversion();
            // Stays empty until a candidate passes the unit-count and MA filters; the Count check
            // near the end writes zeros in that case. Indexes 0, 1 and 2 end in Rer_IndrTC,
            // Rer_IndrHC and Rer_IndrSC, indexes 3, 4 and 5 in Act_IndrTC, Act_IndrHC and
            // Act_IndrSC, and indexes 6 and 7 in IndrTemp_C and IndrTemp_H.
            List<double> lst_temp = new List<double>();

            // Set only when a candidate's cooling ratio falls under its lower limit, which also
            // ends the scan; after the loop it makes ldt_IndrBackup the indoor result.
            bool lb_IndrOver = false;
            // Holds the working indoor table as it stood before the current candidate reset it,
            // which is the previous candidate's redistribution, or a plain copy of the input on
            // the first candidate.
            DataTable ldt_IndrBackup = null;

            double ldbl_HeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
            double ldbl_PipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            // These 1.0 starting values are always replaced, because the lookups below take them
            // as out arguments, which the callee must assign.
            double ldbl_OutdrCoeff_C = 1.0;
            double ldbl_OutdrCoeff_H = 1.0;
            //[Add]2016/10/28
            if (pdr_Outdoor["Position"].ToString() == "0")
            {
                // Position "0" takes the cooling coefficient from the cooling lookup, which also
                // receives the height difference; any other position reads it from the heating
                // lookup with the "C" selector and the pipe length only.
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CoolingPipeLengthCoeff_Plus(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), ldbl_HeightDiff, ldbl_PipeLength, out ldbl_OutdrCoeff_C);
            }
            else
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "C", ldbl_PipeLength, out ldbl_OutdrCoeff_C);
            }
            // The heating coefficient comes from the same lookup with "H" whatever the position;
            // each coefficient multiplies every outdoor capacity of its mode read from
            // get_OutdoorActCapacity_Table below.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), "H", ldbl_PipeLength, out ldbl_OutdrCoeff_H);


            //MutualConnect„ÅÆÂÆ§ÂÜÖÊ©üTÂãïÈÅ∏ÂÆöÔºöÊåáÂÆöÊ©üÁ®Æ„ÅåÈÅ∏Êäû„Åß„Åç„Å™„ÅÑ(Êé•Á∂öÊØîË∂ÖÈÅé)„Åü„ÇÅ„ÄÅnote:MAÊô∫ÂäõÂúÉ ÂÆ§ÂÜÖÊ©üÂè∞Êï∞‰∏çË∂≥„ÅÆÁ∫ÖÂÅ∂ÁÑ°„ÇÅ„Å∞Â§ete„Åë
            if (!IndoorTemporarySelection_Table(pdr_Outdoor, pdt_Indoor))
            {
                // A failed temporary indoor selection marks the row for reselection and returns at
                // once, skipping the model scan and leaving the outdoor model and capacity columns
                // as they were.
                pdr_Outdoor["Outdr_Status"] = 2;    //ÂÜçÈÅ∏ÂÆöÊôÇ
                return;
            }




            // Upper limit that a candidate's cooling ratio, and later its heating ratio, must not
            // exceed for the candidate to be accepted.
            double ldbl_ConnectBase = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
            double ldbl_BaseTemp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double ldbl_BaseTemp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            // With MA_Flag 1 only spec rows whose Outdr_Model equals li_OutDR_Model are tried, and
            // the outdoor row's model is not rewritten at the end.
            int li_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            int li_OutDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());
            double ldbl_ActCapa_C = 0;
            double ldbl_ActCapa_H = 0;
            double ldbl_ActCapa_SC = 0;

            double ldbl_ConnectActual = 0;

            // Working copy that each candidate resets from pdt_Indoor and then redistributes; it
            // becomes the indoor result unless the scan stops on the lower limit.
            DataTable ldt_IndoorTMP1 = pdt_Indoor.Copy();
        
            //2016/08/24  ÁáÅÁïävcn„ÉÜ„Éº„Éñ„É´ÊÉÖÂ†±„Å´ÂØæÂøú „Éª„Éª„Éª
            double ldbl_ConnectLowBase = get_MinLimitPct_OuterType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));
            // A zero from the series and type lookup falls back to 50 percent; each spec row may
            // override it with its own Connect_Low, and a zero there falls back to this value.
            if (ldbl_ConnectLowBase == 0)
            {
                ldbl_ConnectLowBase = 50.0;
            }

            double ldbl_ConnectLow = ldbl_ConnectLowBase;

            // li_status is -1 at the top of every iteration, since any pass that ends with 0
            // breaks out of the loop; 0 means the candidate passed both cooling and heating.
            int li_status = -1;   //‰ªÆ
            // This type selects the spec rows scanned below and is the first argument of every
            // capacity lookup, with the candidate model number as the second.
            int li_OutDRno_Cur = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            //Â§ñÂé†Ê©ü„Çπ„Éö„ÉÉ„ÇØÊÉÖÂ†± 2016/8/8 Ê©üÁ®ÆÊØé
            DataTable ldt_OutDRSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series , li_OutDRno_Cur);
            // Detached row that receives a copy of the accepted spec row; if none is accepted its
            // fields keep new-row defaults, which then feed Outdr_Model, Rer_TC and Rer_HC at the
            // end.
            DataRow ldr_dstWork = ldt_OutDRSpec.NewRow();
            
            // Candidates are tried in the order Get_OutdoorSpecInfoOrderBy returns them, and the
            // first that reaches status 0 wins.
            foreach (DataRow ldr_OutDR in ldt_OutDRSpec.Rows)
            {
                // Cleared per candidate, so after the loop it reflects only the candidate the loop
                // ended on. A row whose Lmt_IndrNos is below the indoor row count is skipped with
                // li_status still -1.
                lb_IndrOver = false;
                //Êé•Á∂öÂè∞Êï∞„ÉÅ„Çß„ÉÉ„ÇØÔºöÊé•Á∂öÂè∞Êï∞ >= ÂÆ§ÂÜÖÊ©üÂè∞Êï∞
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_OutDR["Lmt_IndrNos"].ToString()) >= pdt_Indoor.Rows.Count)
                {
                    //Á¢∫ÂÆö„É¢„Éá„É´‰øùÂ≠ò
                    int li_OutDRno = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_OutDR["Outdr_Model"].ToString());
                    // MA rows keep their fixed model, so every other spec row is skipped without
                    // touching the working tables.
                    if (li_MA_Flag == 1 && li_OutDR_Model != li_OutDRno)
                    {
                        continue;
                    }

                    // Recorded before any check, so the failure message after the loop names the
                    // last model that was actually tried.
                    liOutDRno = li_OutDRno;

                    // Order matters: the backup must take the previous candidate's working table
                    // before that table is replaced with a fresh copy of the input.
                    ldt_IndrBackup = ldt_IndoorTMP1.Copy();
                    ldt_IndoorTMP1 = pdt_Indoor.Copy();

                    //	‚óÜ‰ªÆÈÅ∏ÂÆö„ÅÆÊé•Á∂öÊØî„ÅåÂ§ñÂé†Ê©üÊúÄÂ∞è‰øùÈöúÊé•Á∂öÊØî„ÇíÊ∫Ä„Åü„Åó„Å¶„ÅÑ„Çã„Åã
                    //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØî
                    lst_temp = CalcTotalCapacity_DBT(pdt_Indoor);
                    ldbl_ConnectLow = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["Connect_Low"].ToString());
                    if (ldbl_ConnectLow == 0)
                    {
                        ldbl_ConnectLow = ldbl_ConnectLowBase;
                    }
                    // Totals come from the input table, not the working copy. Example: an indoor
                    // total of 22.4 against C_Capa 28.0 gives 22.4 / 28.0 * 100 = 80.0 percent. A
                    // C_Capa of 0 gives an infinite ratio, or NaN when the total is also 0.
                    // Neither value passes the limit tests, so such a row is passed over.
                    ldbl_ConnectActual = lst_temp[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["C_Capa"].ToString()) * 100;    //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØî
                    ldbl_ConnectActual = Utils.RoundNumber(ldbl_ConnectActual, 1);
                    // Falling under the lower limit ends the whole scan, not only this candidate,
                    // with li_status still -1; lb_IndrOver then makes the previous working table
                    // the result.
                    if (ldbl_ConnectActual < ldbl_ConnectLow)  //Â§ñÂé†Æê°?∞ÊúÄÂÆ‰ΩÊé•Á∂öÊØî
                    {
                        lb_IndrOver = true;
                        break;
                    }
               
                    
                    //ÂÆ§ÂÜÖÊ©üÂè∞Êï∞1Âè∞.Â§ñÂé†Ê©ü„Éñ„Çµ„É≥‰ª•‰∏ãÈÅ∏ÂÆöÂèØÔ∏è
                    if (pdt_Indoor.Rows.Count == 1 && IsOneUnitAllow(pdt_Indoor.Rows[0]["INDR_Model"].ToString()) == false)
                    {
                        // A single indoor unit whose model IsOneUnitAllow rejects also ends the
                        // scan undecided; this test runs only after the lower-limit test has
                        // passed.
                        break;
                    }


                    //Êé•Á∂öÊØîNGÁÑ°Ôºü
                    if (ldbl_ConnectActual <= ldbl_ConnectBase)
                    {
                        // Reached only when the cooling ratio is within Connect; a higher ratio
                        // leaves li_status at -1 and the loop moves on. The base temperatures are
                        // converted in place, so the converted values carry into later candidates
                        // and into the heating step.
                        ldbl_BaseTemp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(ldbl_BaseTemp_C));
                        ldbl_BaseTemp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(ldbl_BaseTemp_H));
                        // The indoor temperatures are converted as well, because they go to the
                        // capacity lookup and are later written to IndrTemp_C and IndrTemp_H.
                        lst_temp[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(lst_temp[6]));
                        lst_temp[7] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(lst_temp[7]));

                        // The ratio passed to the lookup is floored at 100: 80.0 is looked up as
                        // 100, while 115.0 stays 115.0. The unfloored ratio is kept for the later
                        // checks.
                        double ldbl_ConnectActual_Limited = ldbl_ConnectActual;    //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØîÔºà100%‰ª•‰∏ãÂà∂ÈôêÔºâ
                        if (ldbl_ConnectActual_Limited < 100)
                        {
                            ldbl_ConnectActual_Limited = 100;
                        }

                        //ÂÜ∑ÊàøËÉΩÂäõÁÆóÂá∫
                        get_OutdoorActCapacity_Table(li_OutDRno_Cur, li_OutDRno.ToString(), 0, ldbl_ConnectActual_Limited, ldbl_BaseTemp_C, lst_temp[6], out ldbl_ActCapa_C);
                        ldbl_ActCapa_C = ldbl_ActCapa_C * ldbl_OutdrCoeff_C;     //Â§ñÂé†Á∂öÊôÇÈñìÂ§âÊõ¥‰øÇÊï∞ÊéõÁÆó[Add]2016/08/10
                        
                        // Compares the corrected outdoor cooling capacity with the indoor actual
                        // cooling total; falling short starts redistribution, otherwise the
                        // candidate passes cooling directly.
                        if (ldbl_ActCapa_C < lst_temp[3])
                        {
                            //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØî < Â§ñÂé†Ê©üÊ•ΩÂÆ‰ΩèËÉΩ
                            //‰ªÆÊ©üÂè∞ÂÜçÈÅ∏ÂÆö
                            if (ldbl_ActCapa_C > 0)
                            {
                                bool lb_NoLargerIndoor = false;
                                // This loop ends only when IndoorReDistribution and then
                                // IndoorReDistributionSC both return 0, when either returns a
                                // negative value, or when a recomputed cooling ratio exceeds
                                // Connect.
                                while (true)
                                {
                                    // Snapshot taken before each pass; it is handed to
                                    // IndoorReDistributionSC together with the working table when
                                    // the plain redistribution returns 0.
                                    DataTable ldtIndrBackup = ldt_IndoorTMP1.Copy();

                                    //ÂÜÖÊ©ü‰ª•‰∏ãË®àÁÆóÊôÇ„Å®ÂêåÊßò„Å´ÂÜçÈÅ∏ÂÆö
                                    int li_res = IndoorReDistribution(ldt_IndoorTMP1, ldbl_ActCapa_C, lst_temp[3], 0.0, 100.0);
                                    if (li_res == 0)
                                    {
                                        //Êó¢Â≠òÊ©üÁ®Æ„ÅÆ‰∏≠„ÅßÂÜçÈÅ∏ÊäûÂ§±Êïó ‚Üí „Çà„ÇäÂ§ßÁÇé„ÅÆÊ©üÁ®Æ„ÅßÁ∑èÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅåÂÖÖÂ≠ò„Åô„ÇãÊ©üÁ®ÆÈÅ∏ÂÆö
                                        li_res = IndoorReDistributionSC(ldt_IndoorTMP1, ldtIndrBackup);
                                        if (li_res == 0)
                                        {
                                            // The only place in the cooling loop that sets
                                            // li_status to 0.
                                            li_status = 0;
                                            break;
                                        }
                                    }

                                    // On result 1 the actual indoor capacities are recomputed
                                    // against this spec row, the totals and cooling ratio are
                                    // rebuilt, and the outdoor capacity is looked up again for the
                                    // next pass.
                                    if (li_res == 1)
                                    {
                                        //Êé•Á∂öË®àÁÆó
                                        Calc_AllIndoor_Actual_Capacity_Table(ldr_OutDR, ldbl_BaseTemp_C, ldbl_BaseTemp_H, ref ldt_IndoorTMP1);
                                        lst_temp = CalcTotalCapacity_DBT(ldt_IndoorTMP1);
                                        // Unlike the first ratio, this one is not rounded before
                                        // comparing with Connect, so 100.04 fails a Connect of
                                        // 100.0 here.
                                        ldbl_ConnectActual = lst_temp[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["C_Capa"].ToString()) * 100;

                                        if (ldbl_ConnectActual > ldbl_ConnectBase)//ÈÅ∏ÂÆöÔºÜÂÜçÈÅ∏ÂÆöÊ©üÁ®Æ „Åß„ÅØÊé•Á∂öÊØîNG „ÅÆÂ†¥Âêà,ÂÆ§ÂÜÖÊ©üÂè∞Êï∞Âàù„ÅØ‰∏úok
                                        {
                                            // Leaves with li_status still -1, so the heating step
                                            // is skipped and the next spec row is tried.
                                            break;
                                        }

                                        // Only the cooling temperatures are converted here; the
                                        // heating ones are converted in the heating loop.
                                        ldbl_BaseTemp_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(ldbl_BaseTemp_C));
                                        lst_temp[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(lst_temp[6]));

                                        ldbl_ConnectActual_Limited = ldbl_ConnectActual;    //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØîÔºà100%‰ª•‰∏ãÂà∂ÈôêÔºâ
                                        if (ldbl_ConnectActual_Limited < 100)
                                        {
                                            ldbl_ConnectActual_Limited = 100;
                                        }

                                        //ÂÜ∑ÊàøËÉΩÂäõÁÆóÂá∫
                                        get_OutdoorActCapacity_Table(li_OutDRno_Cur, li_OutDRno.ToString(), 0, ldbl_ConnectActual_Limited, ldbl_BaseTemp_C, lst_temp[6], out ldbl_ActCapa_C);
                                        ldbl_ActCapa_C = ldbl_ActCapa_C * ldbl_OutdrCoeff_C;     //Â§ñÂé†Á∂öÊôÇÈñìÂ§âÊõ¥‰øÇÊï∞ÊéõÁÆó[Add]2016/08/10

                                        #region _2016.08.01_Update ÁáÅÁïä1597: Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ>ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ
                                        //Á¢∫ÂÆöÊ©üÁ®ÆÊúÄÂ§ßËÉΩÂäõ„Åobsolute„Å´Ê∫Ä„Åü„Å™„ÅÑÊôÇ„ÄÅ„Åù„ÅÆÊ®°„ÅßÊé•Á∂öÊØî100%„Åæ„Åß„ÅÆÈÅ∏ÂÆöÂæåÂÆ§ÂÜÖÊ©üÈÖçÂàÜ
                                        //Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ < ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ„Å´ÂÆ§ÂÜÖÊ©üEx.Èõª„É¢„Éº„Çø„Éº„Åå100ÔºÖÊä•„ÄÅ99ÔºÖÊä•„Åè„Åï„Çå„Çã‰∏ç„Å∞ÂÖÖ Â§ñÂ†ÇËÉΩÂäõÊñâ
                                        if (ldbl_ConnectActual < 100.0)
                                        {
                                            // Below 100 percent the outdoor cooling capacity is
                                            // capped at the indoor actual total: an outdoor 30.0
                                            // against an indoor 27.5 is recorded as 27.5.
                                            if (ldbl_ActCapa_C > lst_temp[3])
                                            {
                                                ldbl_ActCapa_C = lst_temp[3];
                                            }
                                        }
                                        #endregion
                                    }
                                    else if (li_res < 0)
                                    {
                                        // A negative result turns into a message and li_status -1
                                        // after the loop, and the scan moves to the next spec row.
                                        lb_NoLargerIndoor = true;
                                        break;
                                    }
                                }

                                if (lb_NoLargerIndoor)
                                {
                                    SubMessageOut(3, "There is no large any further indoor unit. ");
                                    li_status = -1;
                                }
                            }
                            else
                            {
                                // An outdoor capacity of 0 or less fails the candidate without any
                                // redistribution.
                                li_status = -1;
                            }
                        }
                        else
                        {
                            // Enough outdoor capacity on the first lookup passes cooling directly;
                            // the cap below still applies when the ratio is under 100.
                            li_status = 0;

                            #region _2016.08.01_Update ÁáÅÁïä1597: Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ>ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ
                            //Á¢∫ÂÆöÊ©üÁ®ÆÊúÄÂ§ßËÉΩÂäõ„Åobsolute„Å´Ê∫Ä„Åü„Å™„ÅÑÊôÇ„ÄÅ„Åù„ÅÆÊ®°„ÅßÊé•Á∂öÊØî100%„Åæ„Åß„ÅÆÈÅ∏ÂÆöÂæåÂÆ§ÂÜÖÊ©üÈÖçÂàÜ
                            //Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ < ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ„Å´ÂÆ§ÂÜÖÊ©üEx.Èõª„É¢„Éº„Çø„Éº„Åå100ÔºÖÊä•„ÄÅ99ÔºÖÊä•„Åè„Åï„Çå„Çã‰∏ç„Å∞ÂÖÖ Â§ñÂ†ÇËÉΩÂäõÊîª
                            if (ldbl_ConnectActual < 100.0)
                            {
                                if (ldbl_ActCapa_C > lst_temp[3])
                                {
                                    ldbl_ActCapa_C = lst_temp[3];
                                }
                            }
                            #endregion
                        }
                    }
                }

                // Heating runs only for a candidate that passed cooling, on the lst_temp and
                // working table as cooling left them; an H_Capa of 0 or less skips heating and
                // accepts the candidate on cooling alone.
                if (li_status == 0)
                {
                    //ÊöñÊàøÂá¶ÁêÜ
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["H_Capa"].ToString()) > 0)
                    {
                        // Example: an indoor heating total of 25.0 against H_Capa 31.5 gives 79.4
                        // percent after rounding, which the floor below looks up as 100.
                        double ldbl_ConnectActual_H = lst_temp[1] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["H_Capa"].ToString()) * 100;
                        ldbl_ConnectActual_H = Utils.RoundNumber(ldbl_ConnectActual_H, 1);

                        double ldbl_ConnectActual_H_Limited = ldbl_ConnectActual_H;

                        if (ldbl_ConnectActual_H_Limited < 100)
                        {
                            ldbl_ConnectActual_H_Limited = 100;
                        }

                        // The heating check runs only when the table lookup reports success.
                        // Otherwise the candidate is not accepted.
                        if (get_OutdoorActCapacity_Table(li_OutDRno_Cur, liOutDRno.ToString(), 1, ldbl_ConnectActual_H_Limited, ldbl_BaseTemp_H, lst_temp[7], out ldbl_ActCapa_H))
                        {
                            //Êé•Á∂öÂè∞Êï∞„ÉÅ„Çß„ÉÉ„ÇØÔºö‰ªÆÈÅ∏ÂÆöÊ™üÅËÉΩ <= Ë®±ÂÆπÊé•Á∂öÂè∞Êï∞
                            // Reset to -1 first, so only the paths below that set 0 can accept
                            // the candidate; a heating ratio over the base is not accepted.
                            li_status = -1;
                            if (ldbl_ConnectActual_H <= ldbl_ConnectBase)
                            {

                                // The heating coefficient is applied only here, after the heating
                                // ratio check has passed.
                                ldbl_ActCapa_H = ldbl_ActCapa_H * ldbl_OutdrCoeff_H;     //Â§ñÂéÇÊ©üÈÖçÁÆ°‰øÇÊï∞Ë£úÊ≠£

                                //‰ªÆÈÅ∏ÂÆöÊôÇÊé•Á∂öÊØîÔºúÂ§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ
                                if (ldbl_ActCapa_H < lst_temp[4])
                                {
                                    // As in cooling, an outdoor heating capacity of 0 or less
                                    // rejects the candidate without redistribution.
                                    if (ldbl_ActCapa_H > 0)
                                    {
                                        bool lb_NoLargerIndoor_H = false;
                                        //ÂÜÖÊ©ü‰ª•‰∏ãË®àÁÆóÊôÇ„Å®ÂêåÊßò„Å´ÂÜçÈÅ∏ÂÆö
                                        while (true)
                                        {
                                            // Works on the working table as the cooling step left
                                            // it. Unlike cooling, a 0 here accepts the candidate
                                            // at once, with no second fallback call.
                                            int lst_res = IndoorReDistributionHC(ldt_IndoorTMP1, ldbl_ActCapa_H, lst_temp[4], 0.0, 100.0);
                                            if (lst_res == 0)
                                            {
                                                li_status = 0;
                                                break;
                                            }
                                            else if (lst_res == 1)
                                            {
                                                //ÂÜçÈÅ∏ÂÆöÊôÇ„ÅÆÂÆ§ÂÜÖÊ©üÂÆπÈáè ‚Üê obsolute„ÅÆÂÆ§ÂÜÖÊ©üÂÆπÈáè
                                                Calc_AllIndoor_Actual_Capacity_Table(ldr_OutDR, ldbl_BaseTemp_C, ldbl_BaseTemp_H, ref ldt_IndoorTMP1);
                                                lst_temp = CalcTotalCapacity_DBT(ldt_IndoorTMP1);
                                                // As in the cooling loop, this recomputed ratio is
                                                // not rounded before the comparison.
                                                ldbl_ConnectActual_H = lst_temp[1] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_OutDR["H_Capa"].ToString()) * 100;

                                                if (ldbl_ConnectActual_H > ldbl_ConnectBase)//ÈÅ∏ÂÆöÔºÜÂÜçÈÅ∏ÂÆöÊ©üÁ®Æ „Åß„ÅØÊé•Á∂öÊØîNG „ÅÆÂ†¥Âêà,ÂÆ§ÂÜÖÊ©üÂè∞Êï∞Âàù„ÅØ‰∏úok
                                                {
                                                    li_status = -1;
                                                    break;
                                                }

                                                ldbl_BaseTemp_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(ldbl_BaseTemp_H));
                                                lst_temp[7] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lo_UC.doundDegDispUnit(lst_temp[7]));

                                                ldbl_ConnectActual_H_Limited = ldbl_ConnectActual_H;

                                                if (ldbl_ConnectActual_H_Limited < 100)
                                                {
                                                    ldbl_ConnectActual_H_Limited = 100;
                                                }
           
                                                get_OutdoorActCapacity_Table(li_OutDRno_Cur, liOutDRno.ToString(), 1, ldbl_ConnectActual_H_Limited, ldbl_BaseTemp_H, lst_temp[7], out ldbl_ActCapa_H);
                                                ldbl_ActCapa_H = ldbl_ActCapa_H * ldbl_OutdrCoeff_H;     //Â§ñÂéÇÊ©üÈÖçÁÆ°‰øÇÊï∞Ë£úÊ≠£

                                                #region _2016.08.19_Update REDMINEÁáÅÏäè1619: Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ>ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„Åß„ÅÇ„ÄÅÊØîÂÆö‰ΩçÊõ¥„Åã
                                                //Á¢∫ÂÆöÊ©üÁ®ÆÊúÄÂ§ßËÉΩÂäõ„Åobsolute„Å´Ê∫Ä„Åü„Å™„ÅÑÊôÇ„ÄÅ„Åù„ÅÆÊ®°„ÅßÊé•Á∂öÊØî100%„Åæ„Åß„ÅÆÈÅ∏ÂÆöÂæåÂÆ§ÂÜÖÊ©üÈÖçÂàÜ
                                                //Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ < ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ„Å´ÂÆ§ÂÜÖÊ©üEx.Èõª„É¢„Éº„Çø„Éº„Åå100ÔºÖÊä•„ÄÅ99ÔºÖÊä•„Åè„Åï„Çå„Çã‰∏ç„Å∞ÂÖÖ Â§ñÂ†ÇËÉΩÂäõÊñâ
                                                if (ldbl_ConnectActual_H < 100.0 && ldbl_ActCapa_H > lst_temp[4])
                                                {
                                                        // With a ratio of 95.0, an outdoor 33.0 and an
                                                        // indoor actual heating total of 31.0, the recorded
                                                        // outdoor heating capacity becomes 31.0.
                                                        ldbl_ActCapa_H = lst_temp[4];
                                                }
                                                #endregion
                                            }
                                            else if (lst_res < 0)
                                            {
                                                lb_NoLargerIndoor_H = true;
                                                break;
                                            }
                                        }

                                        if (lb_NoLargerIndoor_H)
                                        {
                                            SubMessageOut(3, "There is no large any further indoor unit. ");
                                            li_status = -1;
                                        }
                                    }
                                    else
                                    {
                                        li_status = -1;
                                    }
                                }
                                else
                                {
                                    // Sufficient outdoor heating capacity accepts the candidate;
                                    // the cap still applies under 100 percent.
                                    li_status = 0;

                                    #region _2016.08.19_Update REDMINEÁáÅÏäè1619: Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ>ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„Åß„ÅÇ„ÄÅÊØîÂÆö‰ΩçÊõ¥„Åã
                                    //Á¢∫ÂÆöÊ©üÁ®ÆÊúÄÂ§ßËÉΩÂäõ„Åobsolute„Å´Ê∫Ä„Åü„Å™„ÅÑÊôÇ„ÄÅ„Åù„ÅÆÊ®°„ÅßÊé•Á∂öÊØî100%„Åæ„Åß„ÅÆÈÅ∏ÂÆöÂæåÂÆ§ÂÜÖÊ©üÈÖçÂàÜ
                                    //Â§ñÂ†ÇÊ•ΩÂÆ‰ΩèËÉΩ < ÂÆ§ÂÜÖÂâ≤ÂΩìÊ•ΩÂÆ‰ΩèËÉΩ„ÅÆÊôÇ„Å´ÂÆ§ÂÜÖÊ©üEx.Èõª„É¢„Éº„Çø„Éº„Åå100ÔºÖÊä•„ÄÅ99ÔºÖÊä•„Åè„Åï„Çå„Çã‰∏ç„Å∞ÂÖÖ Â§ñÂ†ÇËÉΩÂäõÊîª
                                    if (ldbl_ConnectActual_H < 100.0 && ldbl_ActCapa_H > lst_temp[4])
                                    {
                                            ldbl_ActCapa_H = lst_temp[4];
                                    }
                                    #endregion
                                }
                            }
                        }
                        else
                        {
                            li_status = -1;
                        }
                    }
                }

                //ÊöñÊàøÂáÄÁêÜÂÆå‰∫ÜÔºü
                if (li_status == 0)
                {
                    // Copies the accepted spec row so its Outdr_Model, C_Capa and H_Capa can be
                    // written to the outdoor row after the loop.
                    ldr_dstWork.ItemArray = ldr_OutDR.ItemArray;
                    break;
                }
                          
            }

            // li_status is -1 here when the rows ran out, the lower limit stopped the scan, or the
            // single-unit test failed; liOutDRno is then the last model tried, or 0 if none passed
            // the filters.
            if (li_status != 0)
            {
                SubMessageOut(3, string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}", liOutDRno.ToString()));
            }

            //Á®éËæºÊôÇ„ÅÆÊ©üÁ®Æ‰øùÊîΩ „Éª„Éª„Éª
            if (lb_IndrOver == true)
            {
                // After a lower-limit stop, the indoor result is the table left by the previous
                // candidate rather than the fresh copy made for the stopping one.
                if (ldt_IndrBackup == null)
                {
                    pdt_Indoor = ldt_IndoorTMP1.Copy();
                }
                else
                {
                    pdt_Indoor = ldt_IndrBackup.Copy();
                }
            }
            else
            {
                // The working table is returned even after an undecided scan, so the caller sees
                // the last candidate's redistribution.
                pdt_Indoor = ldt_IndoorTMP1.Copy();
            }



            // Set to 0 here and overwritten with 2 near the end if no candidate was accepted, so
            // the status is final only after CnvertActualData2CurrentUnit has run.
            pdr_Outdoor["Outdr_Status"] = 0;

            if (pdr_Outdoor["MA_Flag"].ToString() != "1")   //MA„Åß„ÅØÊ©üÁ®Æ„É¢„Éá„É´„ÇíÂ§âÊõ¥„Åó„Å™„ÅÑ
            {
                 // When nothing was accepted this writes the new-row default from ldr_dstWork; the
                 // cleanup at the end turns an empty or zero model into 0.
                 pdr_Outdoor["Outdr_Model"] = ldr_dstWork["Outdr_Model"];     //Ê©üÁ®Æ„É¢„Éá„É´Â§âÊõ¥
                
            }
            // The display name is looked up only for a numeric model, with the Brand taken from
            // the first preference row.
            if (ClsSTC_GLB.STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()))
            {
                pdr_Outdoor["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(pdr_Outdoor["Outdr_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            }
            // ActConnect holds the cooling ratio, rounded to one decimal; the heating ratio is not
            // stored on the row.
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(ldbl_ConnectActual, 1);
            pdr_Outdoor["ActCapa_C"] = ldbl_ActCapa_C;
            pdr_Outdoor["ActCapa_H"] = ldbl_ActCapa_H;
            pdr_Outdoor["ActCapa_SC"] = ldbl_ActCapa_SC;

            // These come from the accepted spec row, so they hold new-row defaults when nothing
            // was accepted.
            pdr_Outdoor["Rer_TC"] = ldr_dstWork["C_Capa"];
            pdr_Outdoor["Rer_HC"] = ldr_dstWork["H_Capa"];

            // An empty list means no candidate reached CalcTotalCapacity_DBT, so every indoor
            // total is written as 0.0.
            if (lst_temp.Count > 0)
            {
                pdr_Outdoor["IndrTemp_C"] = lst_temp[6];
                pdr_Outdoor["IndrTemp_H"] = lst_temp[7];
                pdr_Outdoor["Act_IndrTC"] = lst_temp[3];
                pdr_Outdoor["Act_IndrSC"] = lst_temp[5];
                pdr_Outdoor["Act_IndrHC"] = lst_temp[4];
                pdr_Outdoor["Rer_IndrTC"] = lst_temp[0];
                pdr_Outdoor["Rer_IndrSC"] = lst_temp[2];
                pdr_Outdoor["Rer_IndrHC"] = lst_temp[1];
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

            // Runs on the values just written and on the indoor table just assigned to pdt_Indoor,
            // before the failure cleanup below.
            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);


            // On failure, a cooling ratio of exactly 0, as when no candidate got past the filters,
            // clears the model of non-MA rows. Otherwise only an empty or zero model is normalised
            // to 0 with an empty name.
            if (li_status != 0)
            {
                pdr_Outdoor["Outdr_Status"] = 2;    //ÂÜçÈÅ∏ÂÆöÊôÇ
                if (ldbl_ConnectActual == 0)
                {
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
                else
                {
                    // An unaccepted non-MA row holds the default written from ldr_dstWork, which
                    // reads as "" when it is DBNull, and so is reset here.
                    if (pdr_Outdoor["Outdr_Model"].ToString() == "" || pdr_Outdoor["Outdr_Model"].ToString() == "0")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Â§ñÂé†Ê©ü„Ç∑„Çπ„ÉÜ„É†ÂåñË®àÁÆóÔºö„Éï„É™„Éº„Éû„ÉÉ„ÉÅ„É≥„Ç∞„É≠„Ç∏„ÉÉ„ÇØËøΩÂä†
        /// </summary>
        /// <param name="pdr_Outdoor">Ë®àÁÆóÂØæË±°ÂÆ§Â§ñÊ©ü„Éá„Éº„ÇøË°å</param>
        /// <param name="pdt_Indoor">Ë®àÁÆóÂØæË±°ÂÆ§ÂÜÖÊ©ü„ÉÜ„Éº„Éñ„É´</param>
        public void OutdoorSystemizedCalc_FM(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            // The main calculation always runs first; the connection check afterwards decides
            // whether recovery is needed.
            OutdoorSystemizedCalc_FM_Main(pdr_Outdoor, pb_default, ref pdt_Indoor);

            if (!Check_ConnectNG_FM(pdr_Outdoor, pdt_Indoor))
            {
                // Recovery works on a copy of the table and on a detached row created from
                // Utils._dstOutdoor.Tables[0]. Both are copied back whatever Solve_ConnectNG_FM
                // returns, so status 2 marks set on failure also reach the caller.
                DataTable ldt_Indoor = pdt_Indoor.Copy();
                DataRow ldr_Outdoor = Utils._dstOutdoor.Tables[0].NewRow();
                // The ItemArray copy is positional, so the row's table and
                // Utils._dstOutdoor.Tables[0] need the same column order.
                ldr_Outdoor.ItemArray = pdr_Outdoor.ItemArray;
                Solve_ConnectNG_FM(ldr_Outdoor, pb_default, ref ldt_Indoor);
                pdr_Outdoor.ItemArray = ldr_Outdoor.ItemArray;
                pdt_Indoor = ldt_Indoor.Copy();
            }
        }

        /// <summary>
        /// Returns true only when a chosen result replaced pdt_Indoor and pdr_Outdoor. Rows 0, 1
        /// and 2 are indexed directly, so the indoor table must hold at least three rows.
        /// </summary>
        private bool Solve_ConnectNG_FM(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            ImageClass clsImg = new ImageClass();

            bool lb_ret = false;

            // arrFlg[i] stays true only if variant i could change its indoor row and then pass
            // Check_ConnectNG_FM.
            bool[] arrFlg = { true, true, true };
            //##################
            DataRow[] ldr_ORes = new DataRow[3];
            DataTable[] ldb_Res = new DataTable[3];
            // Each variant works on its own copies and changes only indoor row i, so rows 0, 1 and
            // 2 are each tried in a separate variant.
            for (int i = 0; i < 3; i++)
            {

                ldr_ORes[i] = Utils._dstOutdoor.Tables[0].NewRow();
                ldr_ORes[i].ItemArray = pdr_Outdoor.ItemArray;
                ldb_Res[i] = pdt_Indoor.Copy();
                
                // A row whose MA_Flag is already 1 in the input is not varied, and its variant is
                // dropped.
                if (pdt_Indoor.Rows[i]["MA_Flag"].ToString() != "1")
                {
                    
                // IndoorOrderOneUp may be called twice on the same row: if the first step still
                // fails the connection check, a second step is tried. A failed step or a failed
                // second check drops the variant.
                if (IndoorOrderOneUp(ldb_Res[i].Rows[i], 0) == true)
                {
                    if (Check_ConnectNG_FM(ldr_ORes[i], ldb_Res[i]) == false)
                    {
                        //NGÔºü‰∏ä‰Ωç„Çµ„Ç§„Ç∫?∂‰Ωç„Éç„Çπ
                       if (IndoorOrderOneUp(ldb_Res[i].Rows[i], 0) == true)
                       {
                            if (Check_ConnectNG_FM(ldr_ORes[i], ldb_Res[i]) == false)
                            {
                                arrFlg[i] = false;
                                continue;
                            }
                        }
                        else
                        {
                            arrFlg[i] = false;
                            continue;
                        }
                    }
                    // A passing variant has MA_Flag forced to 1 on all three rows before the main
                    // calculation is rerun; the original flags are restored only on the variant
                    // finally chosen.
                    if (arrFlg[i] == true)
                    {
                        //MATIMEË®≠ÂÆö
                        ldb_Res[i].Rows[0]["MA_Flag"] = 1;
                        ldb_Res[i].Rows[1]["MA_Flag"] = 1;
                        ldb_Res[i].Rows[2]["MA_Flag"] = 1;

                        OutdoorSystemizedCalc_FM_Main(ldr_ORes[i], pb_default, ref ldb_Res[i]);
                    }
                }
                else
                {
                    arrFlg[i] = false;
                }
                }
                else
                {
                    arrFlg[i] = false;
                }
            }

            //arrFlg[i]„ÅåÁ´ã„Å£„Å¶„ÅÑ„Å¶Â§ñÂé†Æê°?∞‰ΩôË£ïÊòü„ÅåÁ®éÂûãÁÆãÂºΩ„Éå
            //FM smaller unit choose
            int iLastVal = -1;
            // Start value for the minimum search. The strict comparison keeps the earliest variant
            // on ties, so totals 5.6, 4.5 and 4.5 pick variant 1.
            double dblOutMAEst = 99999999.9;
            for (int i = 0; i < 3; i++)
            {
                // Only variants whose rerun set Outdr_Status to 0 compete, and the score sums
                // Get_IndoorModelCD over rows 0 to 2 only.
                if (arrFlg[i] && ldr_ORes[i]["Outdr_Status"].ToString() == "0")
                {
                    double dblTotal = 0.0;
                    for (int j = 0; j < 3; j++)
                    {
                        dblTotal += ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(ldb_Res[i].Rows[j]["INDR_Model"].ToString());
                    }
                    if (dblOutMAEst > dblTotal)
                    {
                        dblOutMAEst = dblTotal;
                        iLastVal = i;
                    }
                }
            }
            //##################

            if (iLastVal >= 0)
            {
 
                // Restores the caller's MA_Flag values on the chosen rows, since they were set to
                // 1 only to drive the rerun.
                ldb_Res[iLastVal].Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                ldb_Res[iLastVal].Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                ldb_Res[iLastVal].Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];
 
                int li_stat;
                    int li_ma;

                    // Each row's icon is rebuilt from its status and restored MA flag. The plain
                    // indoor icon comes first, is replaced by a type-specific icon for INDR_Type
                    // 30000, 30001 or 30002, and finally by the future icon with MA 0 when
                    // FutureFlag is 1.
                    li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["Indr_Status"].ToString());
                    li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["MA_Flag"].ToString());

                    ldb_Res[iLastVal].Rows[0]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["INDR_Type"].ToString()) == 30000)
                    {
                        ldb_Res[iLastVal].Rows[0]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["INDR_Type"].ToString()) == 30001)
                    {
                        ldb_Res[iLastVal].Rows[0]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["INDR_Type"].ToString()) == 30002)
                    {
                        ldb_Res[iLastVal].Rows[0]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                }


                 if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[0]["FutureFlag"].ToString()) == 1)
                    {
                    ldb_Res[iLastVal].Rows[0]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                    }
                

                    // Same icon rule for row 1.
                    li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["Indr_Status"].ToString());
                    li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["MA_Flag"].ToString());
                   
                    ldb_Res[iLastVal].Rows[1]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["INDR_Type"].ToString()) == 30000)
                    {
                        ldb_Res[iLastVal].Rows[1]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["INDR_Type"].ToString()) == 30001)
                    {
                        ldb_Res[iLastVal].Rows[1]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["INDR_Type"].ToString()) == 30002)
                    {
                        ldb_Res[iLastVal].Rows[1]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                    }

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[1]["FutureFlag"].ToString()) == 1)
                    {
                        ldb_Res[iLastVal].Rows[1]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                    }
                 
                    // Same icon rule for row 2.
                    li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["Indr_Status"].ToString());
                    li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["MA_Flag"].ToString());

                    ldb_Res[iLastVal].Rows[2]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["INDR_Type"].ToString()) == 30000)
                    {
                        ldb_Res[iLastVal].Rows[2]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["INDR_Type"].ToString()) == 30001)
                    {
                        ldb_Res[iLastVal].Rows[2]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["INDR_Type"].ToString()) == 30002)
                    {
                        ldb_Res[iLastVal].Rows[2]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                    }


                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldb_Res[iLastVal].Rows[2]["FutureFlag"].ToString()) == 1)
                    {
                        ldb_Res[iLastVal].Rows[2]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                    }
                
                // The chosen variant replaces the caller's table by reassigning the ref parameter,
                // and replaces the outdoor row's values by ItemArray copy.
                pdt_Indoor = ldb_Res[iLastVal].Copy();
                pdr_Outdoor.ItemArray = ldr_ORes[iLastVal].ItemArray;
                lb_ret = true;
            }
            else
            {
                // The fallback uses shared state: the compare tables and counter are reset before
                // Solve_ConnectNG_FM_More runs, and gdt_Cmpare and g_FMList are read after it
                // returns.
                gdt_Cmpare = Make_CompareTable();
                gdt_Called = Make_CompareTable();
                g_Cntr = 0;


                // The fallback gets its own copies, so pdr_Outdoor and pdt_Indoor change only if a
                // result is chosen below.
                DataRow ldr_ORes2 = Utils._dstOutdoor.Tables[0].NewRow();
                ldr_ORes2.ItemArray = pdr_Outdoor.ItemArray;
                DataTable ldb_Res2 = pdt_Indoor.Copy();


                Solve_ConnectNG_FM_More(ldr_ORes2, pb_default, ldb_Res2);

                DataView view = new DataView(gdt_Cmpare);
                // Rows with INDR_ModelCD of 0 or less are excluded and the rest sorted ascending,
                // so view[0] has the smallest positive INDR_ModelCD.
                view.RowFilter = "INDR_ModelCD > 0.0";
                view.Sort = "INDR_ModelCD";              //‚ÄªÁ†îÁÇòÁà?ØªÆÏõ∏Î¶¨Ê°?????ÌçêÌüªÌ∑†?ñÜê≥ÊÑøÏÜÇÚçÆΩÂÄº

                if (view.Count > 0)
                {
                    // Nbr is 1-based: an Nbr of 3 selects g_FMList[2].
                    iLastVal = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, view[0]["Nbr"].ToString()) - 1;

                    // If the index is beyond g_FMList, nothing is copied and the method returns
                    // false with its inputs unchanged.
                    if (g_FMList.Count > iLastVal)
                    {
                        // As with the variants, the caller's MA_Flag values are restored before
                        // the icons are rebuilt.
                        g_FMList[iLastVal].dtbl_Indoor.Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                        g_FMList[iLastVal].dtbl_Indoor.Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                        g_FMList[iLastVal].dtbl_Indoor.Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];
                        
                        int li_stat;
                        int li_ma;
                        // The same icon rule as above, written as separate ifs. The result is the
                        // same because a type matches at most one of the three values.
                        li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["Indr_Status"].ToString());
                        li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["MA_Flag"].ToString());
                        g_FMList[iLastVal].dtbl_Indoor.Rows[0]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["INDR_Type"].ToString()) == 30000)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[0]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["INDR_Type"].ToString()) == 30001)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[0]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["INDR_Type"].ToString()) == 30002)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[0]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[0]["FutureFlag"].ToString()) == 1)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[0]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                        }
                        li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["Indr_Status"].ToString());
                        li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["MA_Flag"].ToString());
                        g_FMList[iLastVal].dtbl_Indoor.Rows[1]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["INDR_Type"].ToString()) == 30000)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[1]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["INDR_Type"].ToString()) == 30001)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[1]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["INDR_Type"].ToString()) == 30002)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[1]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[1]["FutureFlag"].ToString()) == 1)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[1]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                        }
                        li_stat = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["Indr_Status"].ToString());
                        li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["MA_Flag"].ToString());

                        g_FMList[iLastVal].dtbl_Indoor.Rows[2]["xImage"] = clsImg.get_IndrIcon(li_stat, li_ma);

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["INDR_Type"].ToString()) == 30000)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[2]["xImage"] = clsImg.get_OAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["INDR_Type"].ToString()) == 30001)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[2]["xImage"] = clsImg.get_DXKIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["INDR_Type"].ToString()) == 30002)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[2]["xImage"] = clsImg.get_DXKOAUIcon(li_stat, li_ma);
                        }
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_FMList[iLastVal].dtbl_Indoor.Rows[2]["FutureFlag"].ToString()) == 1)
                        {
                            g_FMList[iLastVal].dtbl_Indoor.Rows[2]["xImage"] = clsImg.get_FtrIndrIcon(li_stat, 0);
                        }
                        


                        // Takes the stored indoor table and outdoor row of the chosen g_FMList
                        // entry.
                        pdt_Indoor = g_FMList[iLastVal].dtbl_Indoor.Copy();
                        pdr_Outdoor.ItemArray = g_FMList[iLastVal].dtR_Outdoor.ItemArray;
                        lb_ret = true;
                    }
                }
                else
                {
                    // With no candidate at all, every indoor row, not only the first three, is
                    // marked status 2 with its icon rebuilt for that status. The outdoor row is
                    // marked 2 and the method still returns false.
                    for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                    {
                        pdt_Indoor.Rows[i]["Indr_Status"] = 2;
                        int li_ma = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["MA_Flag"].ToString());
                        pdt_Indoor.Rows[i]["xImage"] = clsImg.get_IndrIcon(2, li_ma);

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString()) == 30000)
                        {
                            pdt_Indoor.Rows[i]["xImage"] = clsImg.get_OAUIcon(2, li_ma);
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString()) == 30001)
                        {
                            pdt_Indoor.Rows[i]["xImage"] = clsImg.get_DXKIcon(2, li_ma);
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString()) == 30002)
                        {
                            pdt_Indoor.Rows[i]["xImage"] = clsImg.get_DXKOAUIcon(2, li_ma);
                        }

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString()) == 1)
                        {
                        pdt_Indoor.Rows[i]["xImage"] = clsImg.get_FtrIndrIcon(2, 0);
                        }
                 }
                    pdr_Outdoor["Outdr_Status"] = 2;
                }
            }

            // OutdoorSystemizedCalc_FM copies the rows back whatever this value is.
            return lb_ret;
        }
    }
}
