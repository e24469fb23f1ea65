/*
 * Keeps indoor option rows in the shared Utils._dstIndoor data set consistent with the series and
 * models, and checks whether indoor capacities can be spread over the four nozzles of a multi Rb.
 * The option methods read the indoor rows under an outdoor index and look up master data through
 * STC_GLB.mgo_Dba. They then lower quantities or remove rows in Tables[1], calling AcceptChanges
 * after each change. The allocation methods round every capacity with UC.formatstdDegitDouble and
 * try a fixed chain of greedy placements, stopping at the first that leaves no unit unplaced. The
 * future-unit checks first test the totals, then pin each ordered set of distinct real units onto
 * nozzles and try to fit the listed units around them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        #region フィールド

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// Runs only for the SN series and a positive outdoor index. For each indoor unit under the
        /// outdoor, it drops all of that unit's options when IsExist_notAttachedIndoorOption_SN
        /// reports a mismatch, then does the same for outdoor material options of entry 1.
        /// </summary>
        public void Delete_notAttachedOption_SN(string ps_OtdrIdx)
        {
            // Cnvrt_int falls back to 0 on text that will not parse, so an empty or non-numeric
            // index skips the whole method.
            if (Utils._Series == enm_Series.SN.ToString() &&
                STC_GLB.Cnvrt_int(0, ps_OtdrIdx) > 0)
            {
                DataView wDV_Outdoor = MakeDtView_Outdoor(ps_OtdrIdx);
                if (wDV_Outdoor.Count > 0)
                {
                    // Every check below reads row 0 of the outdoor view for refrigerant, type and
                    // model, so only the first outdoor row is taken into account.
                    DataView wDV_Indoor = MakeDtView_Indoor(ps_OtdrIdx);
                    for (int i = 0; i < wDV_Indoor.Count; i++)
                    {
                        int wi_INDRIdx = STC_GLB.Cnvrt_int(0, wDV_Indoor[i]["INDR_Index"].ToString());
                        // The check is made per indoor unit, so options are removed only from
                        // units that fail it, and the other units keep theirs.
                        if (IsExist_notAttachedIndoorOption_SN(wi_INDRIdx,
                                wDV_Outdoor[0]["Refrigerant"].ToString(),
                                wDV_Outdoor[0]["Outdr_Type"].ToString(),
                                wDV_Indoor[i]["INDR_Type"].ToString(),
                                STC_GLB.Cnvrt_int(0, wDV_Indoor[i]["INDR_Model"].ToString()))
                            )
                        {
                            Delete_AllIndoorOption(wi_INDRIdx);
                        }
                    }

                    // This outdoor check runs after the indoor loop whatever the indoor results
                    // were, and it only touches material options stored under entry 1.
                    if (IsExist_notAttachedOutdoorOption_SN(ps_OtdrIdx, 1 /* MAIN */, STC_GLB.Cnvrt_int(0, wDV_Outdoor[0]["Outdr_Model"].ToString())))
                    {
                        Delete_MaterialOption(ps_OtdrIdx, 1);
                    }
                }
            }
        }

        /// <summary>
        /// For each indoor unit under the outdoor that has an option view, this first trims
        /// only-one options and then, outside the SN series, removes options the model does not
        /// support. The order matters because delete_noMatch_Option also removes rows whose
        /// quantity has already reached 0.
        /// </summary>
        public void Check_OnlyOneOptionNos(string ps_OtdrIdx)
        {
            if (STC_GLB.Cnvrt_int(0, ps_OtdrIdx) > 0)
            {
                DataView wDV_Indoor = MakeDtView_Indoor(ps_OtdrIdx);
                for (int i = 0; i < wDV_Indoor.Count; i++)
                {
                    // A null view means the unit has no options, so both steps are skipped for it.
                    if (MakeDtView_IndoorOption(wDV_Indoor[i]["INDR_Index"].ToString()) != null)
                    {
                        declease_OnlyOneOptionNos(wDV_Indoor[i]["INDR_Index"].ToString(), wDV_Indoor[i]["INDR_Type"].ToString());

                        if (Utils._Series != enm_Series.SN.ToString())
                        {
                            delete_noMatch_Option(Utils._Series,
                                                wDV_Indoor[i]["INDR_Type"].ToString(),
                                                wDV_Indoor[i]["INDR_Model"].ToString(),
                                                wDV_Indoor[i]["INDR_Index"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reduces the only-one options of one indoor unit when their combined quantity is above 1
        /// and the series and indoor type do not allow more than one. Each call removes a single
        /// unit of quantity through declease_OnlyOneOptionNos_Table. For example, a total of 3
        /// becomes 2 after one call.
        /// </summary>
        public void declease_OnlyOneOptionNos(string ps_INDR_Index, string ps_INDR_Type)
        {
            DataAccess_Class wDBA = new DataAccess_Class();

            // オプション有りの室内機参照する。
            DataView wDV_OP = MakeDtView_IndoorOption(ps_INDR_Index);
            if (wDV_OP != null)
            {
                int wi_INDR_Index = STC_GLB.Cnvrt_int(0, ps_INDR_Index);
                // A total of 0 or 1 already meets the rule, so nothing is changed.
                if (Get_Option_OnlyOne_Nos(wi_INDR_Index, wDV_OP) > 1)
                {
                    // [p] 20090630 20090630 イタリア室内機モデル判別対応 参照条件使用シリーズ追加
                    if (!wDBA.Is_Allow_OnlyOne_Optinos(Utils._Series, ps_INDR_Type))
                    {
                        // [p] 20090630 20090630 共通オリジナルコード ここまで
                        declease_OnlyOneOptionNos_Table(ps_INDR_Index);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first only-one option row for this indoor index whose Nos is positive, lowers
        /// Nos by one, and removes the row when Nos reaches 0. It returns right after that single
        /// change. If Tables[1] is missing or no row matches, it does nothing.
        /// </summary>
        public void declease_OnlyOneOptionNos_Table(string ps_INDR_Index)
        {
            if (Utils._dstIndoor.Tables.Count > 1)
            {
                DataRow[] wDR;
                // The index is formatted straight into the filter text, so it must be numeric for
                // Select to parse it.
                wDR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", ps_INDR_Index));
                for (int i = 0; i <wDR.Length; i++)
                {
                    // Rows of any other option kind are skipped and keep their quantity.
                    if (Is_OnlyOneOption(wDR[i]["Optn_Kind"].ToString()))
                    {
                        int wi_Nos = STC_GLB.Cnvrt_int(0, wDR[i]["Nos"].ToString());
                        // A row with Nos of 0 or text that will not parse is passed over, and the
                        // next matching row is tried.
                        if (wi_Nos > 0)
                        {
                            wi_Nos--;
                            wDR[i]["Nos"] = wi_Nos;

                            // For example, a row with Nos 1 becomes 0 here and is taken out of the
                            // table, not left at zero.
                            if (wi_Nos == 0)
                            {
                                //（D_IndrOptnから該当オプションが削除される。）
                                Utils._dstIndoor.Tables[1].Rows.Remove(wDR[i]);
                            }

                            // AcceptChanges follows both the update and the removal, so the table
                            // holds no pending changes afterwards.
                            Utils._dstIndoor.Tables[1].AcceptChanges();
                            return;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds up Nos over every only-one option row of the given indoor index in the view. For
        /// example, rows with Nos 1 and 2 give 3. A null view gives 0.
        /// </summary>
        public int Get_Option_OnlyOne_Nos(int pi_INDR_Index, DataView pdtV_IndrOption)
        {
            int wi_Result = 0;
            if (pdtV_IndrOption != null)
            {
                // ToTable copies the rows the view exposes, so Select filters that copy and the
                // view's own filter still applies.
                DataRow[] wDR = pdtV_IndrOption.ToTable().Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
                for (int i = 0; i < wDR.Length; i++)
                {
                    if (Is_OnlyOneOption(wDR[i]["Optn_Kind"].ToString()))
                    {
                        wi_Result += STC_GLB.Cnvrt_int(0, wDR[i]["Nos"].ToString());
                    }
                }
            }

            return wi_Result;
        }

        /// <summary>
        /// True only when the kind parses to a positive number, the option-kind master returns at
        /// least one row, and that first row's Only_One parses to 1. Every other case, including an
        /// empty master result, gives false.
        /// </summary>
        public bool Is_OnlyOneOption(string ps_Optn_Kind)
        {
            bool wb_Result = false;
            // Non-numeric or zero kinds never reach the master lookup.
            if (STC_GLB.Cnvrt_int(0, ps_Optn_Kind) > 0)
            {
                DataTable wDT = STC_GLB.mgo_Dba.Get_M_OptionKind(ps_Optn_Kind);
                if (wDT.Rows.Count > 0)
                {
                    // Only the first master row is read if the lookup returns several.
                    if (STC_GLB.Cnvrt_int(0, wDT.Rows[0]["Only_One"].ToString()) == 1)
                    {
                        wb_Result = true;
                    }
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Removes option rows of one indoor index whose kind is absent from the option list for
        /// the current series, indoor type and model. It also removes rows whose Nos is 0 or will
        /// not parse.
        /// </summary>
        public void delete_noMatch_Option(string ps_Series, string ps_INDR_Type, string ps_INDR_Model, string ps_INDR_Index)
        {
            if (Utils._dstIndoor.Tables.Count > 1)
            {
                List<DataRow> wLst_Opt = new List<DataRow>();

                int wi_Ext_Mdl_Cd = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
                // The option list is fetched for Utils._Series. The model text is converted to an
                // int, so a model that will not parse looks up model 0.
                DataTable wDT = STC_GLB.mgo_Dba.Get_OptionDataTable(Utils._Series, ps_INDR_Type, wi_Ext_Mdl_Cd);

                DataRow[] wDR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", ps_INDR_Index));
                for (int i = 0; i < wDR.Length; i++)
                {
                    // Only rows with a positive quantity are tested against the option list. The
                    // others are queued for removal in the else branch.
                    if (STC_GLB.Cnvrt_int(0, wDR[i]["Nos"].ToString()) > 0)
                    {
                        int wi_Optn_Kind = STC_GLB.Cnvrt_int(0, wDR[i]["Optn_Kind"].ToString());
                        // The kind goes through Cnvrt_int before formatting, so a kind that will
                        // not parse is searched as 0.
                        if (wDT.Select(string.Format("Optn_Kind = {0}",wi_Optn_Kind)).Length == 0)
                        {
                            //（該当機種室内機情報にないオプションコードが含まれる場合は削除）
                            wLst_Opt.Add(wDR[i]);
                        }
                    }
                    else
                    {
                        // Rows with zero or unreadable quantity are removed even when their kind
                        // is valid.
                        wLst_Opt.Add(wDR[i]);
                    }
                }

                // Rows are gathered first and removed afterwards, and AcceptChanges runs only when
                // something was actually removed.
                if (wLst_Opt.Count > 0)
                {
                    for (int i = 0; i < wLst_Opt.Count; i++)
                    {
                        Utils._dstIndoor.Tables[1].Rows.Remove(wLst_Opt[i]);
                    }
                    Utils._dstIndoor.Tables[1].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Inserts the mandatory user options for an outdoor unit, each tagged with the series, the
        /// outdoor index and a quantity of 1. It reads one option group, or two groups when basic
        /// info row 1 has Use_OtherCmpny_Sim set to "1".
        /// </summary>
        public void Mandatry_UserOption(string ps_Series, string ws_Outdr_Index)
        {
            int wi_NoCharge = 1; // 無電圧接点間(室外機）UserOption
            // The base code is 1 only for the series text "@@@". Every other series uses 2.
            if (ps_Series != "@@@")
            {
                wi_NoCharge = 2; // 無電圧接点間(他社システム室外機)UserOption
            }

            int wi_UseOtherCmpnySim = 1; //他社システムシミュ利用しない
            // When basic info has no row with key 1, the count stays at 1 and only the first group
            // is read.
            DataRow wDRB = STC_GLB.mgo_Dba.get_D_BasicInfo(1).Rows.Find(1);
            if (wDRB != null && wDRB["Use_OtherCmpny_Sim"].ToString() == "1")
            {
                wi_UseOtherCmpnySim = 2; //他社システムシミュ利用する
            }

            // The loop runs once or twice, and each pass reads a different code from
            // Get_M_Uoption_Mandatory.
            for (int i = 0; i < wi_UseOtherCmpnySim; i++)
            {
                // For example, a series other than "@@@" with the setting on gives codes 2 and
                // then 12. With the setting off it gives only 2.
                int wi_Uoption = i * 10 + wi_NoCharge;
                DataTable wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Mandatory(wi_Uoption);
                if (wdt.Rows.Count > 0)
                {
                    // These columns are added to the table returned by the lookup, so it takes the
                    // shape Ins_D_UserOption receives.
                    wdt.Columns.Add("Series", typeof(string));
                    wdt.Columns.Add("Outdr_Index", typeof(int));
                    wdt.Columns.Add("Nos", typeof(int));

                    foreach (DataRow wRsocRow in wdt.Rows)
                    {
                        wRsocRow["Series"] = ps_Series;
                        wRsocRow["Outdr_Index"] = ws_Outdr_Index;
                        wRsocRow["Nos"] = 1;
                    }

                    // A group is inserted only when it returned rows, and an empty result leaves
                    // the target table unchanged.
                    STC_GLB.mgo_Dba.Ins_D_UserOption(wdt, false);
                }
            }
        }

        /// <summary>
        /// Returns whether the indoor capacities can be laid out on a four-nozzle multi Rb. Limits
        /// come from the series, the outdoor type and the shut-off valve flag. It tries methods A,
        /// C and D in that order, and the first success decides the result. The assigned tables
        /// they build are dropped, so only the bool reaches the caller.
        /// </summary>
        public bool Can_Allocate_Indoors2MultiRb(string ps_Series, string ps_OutDR_Type, List<double> pd_IndrCapa, DataTable pdt_Rb4Indoors, int pi_Shut_Off_Valve_Flag)
        {
            int wi_PortNos = 4;
            bool wb_Result = false;
            int wi_maxIndrNos = STC_GLB.mgo_Dba.get_RbMaxIndoor(ps_Series, ps_OutDR_Type, wi_PortNos, pi_Shut_Off_Valve_Flag);
            double[] wd_MaxCapa = STC_GLB.mgo_Dba.get_RbMaxCapa(ps_Series, ps_OutDR_Type, wi_PortNos, pi_Shut_Off_Valve_Flag);
            // Index 1 is the limit the methods below use per nozzle. Index 0 is rounded too but is
            // not used further in this method.
            wd_MaxCapa[0] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[0]);
            wd_MaxCapa[1] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[1]);
            // The caller's list is rounded in place, so the caller sees the rounded capacities
            // after the call.
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                pd_IndrCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_IndrCapa[i]);
            }

            DataTable wdt_AssignedRb4;
            // A, which fills nozzles in descending order, is tried first. C and D run only when an
            // earlier method leaves a unit unplaced.
            wb_Result = Can_Allocate_Indoors2MultiRb_Method_A(wi_PortNos,
                                                            wi_maxIndrNos,
                                                            wd_MaxCapa[1],
                                                            pd_IndrCapa,
                                                            out wdt_AssignedRb4);
            if (!wb_Result)
            {
                List<double> wLst_Indoor;
                // The remaining list that C returns is not used here, and only its bool result
                // counts.
                wb_Result = Can_Allocate_Indoors2MultiRb_Method_C(wi_PortNos,
                                                            wi_maxIndrNos,
                                                            wd_MaxCapa[1],
                                                            pd_IndrCapa,
                                                            out wLst_Indoor,
                                                            out wdt_AssignedRb4);
                if (!wb_Result)
                {
                    // D gets the original rounded list again, not what C left over.
                    wb_Result = Can_Allocate_Indoors2MultiRb_Method_D(wi_PortNos,
                                                            wi_maxIndrNos,
                                                            wd_MaxCapa[1],
                                                            pd_IndrCapa,
                                                            out wdt_AssignedRb4);
                }
            }

            return wb_Result;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// First-fit decreasing: it sorts a copy of the capacities from largest to smallest, then
        /// fills nozzle 0, 1, 2 and 3 in turn, taking every unplaced unit that still fits. Placed
        /// entries are set to 0. Success means every entry ended at 0, so a capacity of 0 or less
        /// counts as already placed.
        /// </summary>
        private bool Can_Allocate_Indoors2MultiRb_Method_A(int pi_PortNos, int pi_maxIndrNos, double pd_MaxCapa, List<double> pd_IndrCapa, out DataTable pdt_AssignedRb4)
        {
            pdt_AssignedRb4 = Make_AssignedRb4Indoors();
            bool wb_Result = false;

            // The copy keeps the caller's list in its own order, because only the copy is sorted
            // and zeroed.
            List<double> wLst_Indoor = new List<double>(pd_IndrCapa);
            wLst_Indoor.Sort();
            wLst_Indoor.Reverse();

            double[] wd_PortCapa = new double[pi_PortNos];
            int[] wi_Nos = new int[pi_PortNos];
            int[] wi_AssignNo = new int[pi_PortNos];
            for (int i = 0; i < wi_AssignNo.Length; i++)
            {
                wi_AssignNo[i] = 0;
            }

            for (int i = 0; i < pi_PortNos; i++)
            {
                wd_PortCapa[i] = pd_MaxCapa;
                wi_Nos[i] = pi_maxIndrNos;
            }

            // Example with nozzle capacity 10 and units 6, 5, 4, 3: nozzle 0 takes 6 and then 4,
            // reaches 0 and stops. Nozzle 1 then takes 5 and 3, so every unit is placed.
            for (int i = 0; i < pi_PortNos; i++)
            {
                for (int j = 0; j < pd_IndrCapa.Count; j++)
                {
                    // A unit that does not fit is skipped, and the scan goes on to smaller units
                    // for the same nozzle.
                    if (wLst_Indoor[j] > 0 && wd_PortCapa[i] - wLst_Indoor[j] >= 0)
                    {
                        wi_Nos[i]--;
                        wd_PortCapa[i] -= wLst_Indoor[j];
                        wd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_PortCapa[i]);
                        wi_AssignNo[i]++;
                        DataRow wDR = pdt_AssignedRb4.NewRow();
                        wDR["NozzleNbr"] = i;
                        wDR["NzExtention"] = wi_AssignNo[i];
                        wDR["INDR_ModelCD"] = wLst_Indoor[j];
                        wDR["INDR_Index"] = 0;
                        wDR["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(wDR);
                        wLst_Indoor[j] = 0;
                    }

                    // The limit is checked after each candidate, so the nozzle is closed once its
                    // count or capacity is used up.
                    if (wi_Nos[i] <= 0 || wd_PortCapa[i] <= 0)
                    {
                        break;
                    }
                }
            }

            // Every entry must have been zeroed, and a single leftover positive value means
            // failure.
            wb_Result = true;
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                if (wLst_Indoor[i] > 0)
                {
                    wb_Result = false;
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Round-robin placement over pi_PortNos nozzles, appending rows to the table it is given.
        /// Units are taken from largest to smallest. Each unit tries nozzles in a cycle, starting
        /// just after the nozzle the previous unit went to, until one has room for both its
        /// capacity and its count. The first unit that fits nowhere ends the method with false.
        /// </summary>
        private bool Can_Allocate_Indoors2MultiRb_Method_B(int pi_PortNos, int pi_maxIndrNos, double pd_MaxCapa, List<double> pd_IndrCapa, ref DataTable pdt_AssignedRb4)
        {
            // The offset numbers the nozzles from the top, so with 3 nozzles the rows get
            // NozzleNbr 1 to 3 and nozzle 0 is left free.
            int wi_StartIdx = 4 - pi_PortNos;
            if (wi_StartIdx < 0) wi_StartIdx = 0;
            bool wb_Result = false;

            List<double> wLst_Indoor = new List<double>(pd_IndrCapa);
            wLst_Indoor.Sort();
            wLst_Indoor.Reverse();

            double[] wd_PortCapa = new double[pi_PortNos];
            int[] wi_Nos = new int[pi_PortNos];
            int[] wi_AssignNo = new int[pi_PortNos];
            for (int i = 0; i < wi_AssignNo.Length; i++)
            {
                wi_AssignNo[i] = 0;
            }

            for (int i = 0; i < pi_PortNos; i++)
            {
                wd_PortCapa[i] = pd_MaxCapa;
                wi_Nos[i] = pi_maxIndrNos;
            }

            // wi_PortIdx carries over between units, which spreads consecutive units over
            // different nozzles instead of filling one first.
            int wi_PortIdx = 0, wi_startNzlNo = 0;
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                wi_startNzlNo = wi_PortIdx;
                // For example, with 3 nozzles of capacity 6 and units 5, 4 and 3, unit 5 goes to
                // nozzle 1, unit 4 to nozzle 2 and unit 3 to nozzle 3. Zeros sorted to the end
                // skip this loop.
                while (wLst_Indoor[i] > 0)
                {
                    if (wLst_Indoor[i] > 0 && wd_PortCapa[wi_PortIdx] - wLst_Indoor[i] >= 0 && wi_Nos[wi_PortIdx] > 0)
                    {
                        wi_Nos[wi_PortIdx]--;
                        wd_PortCapa[wi_PortIdx] -= wLst_Indoor[i];
                        wd_PortCapa[wi_PortIdx] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_PortCapa[wi_PortIdx]);
                        wi_AssignNo[wi_PortIdx]++;
                        DataRow wDR = pdt_AssignedRb4.NewRow();
                        wDR["NozzleNbr"] = wi_PortIdx + wi_StartIdx;
                        wDR["NzExtention"] = wi_AssignNo[wi_PortIdx];
                        wDR["INDR_ModelCD"] = wLst_Indoor[i];
                        wDR["INDR_Index"] = 0;
                        wDR["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(wDR);
                        wLst_Indoor[i] = 0;
                    }

                    // The index moves on after a success as well, which is what starts the next
                    // unit on the following nozzle.
                    wi_PortIdx++;
                    if (wi_PortIdx >= pi_PortNos)
                    {
                        wi_PortIdx = 0;
                    }

                    // Coming back to the starting nozzle means every nozzle has been tried once
                    // for this unit.
                    if (wi_startNzlNo == wi_PortIdx)
                    {
                        break;
                    }
                }

                // One unit that cannot be placed makes the whole layout fail, so the units after
                // it are not tried.
                if (wLst_Indoor[i] > 0)
                {
                    break;
                }
            }

            wb_Result = true;
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                if (wLst_Indoor[i] > 0)
                {
                    wb_Result = false;
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Places units one nozzle at a time. Each nozzle first gets the largest unplaced unit that
        /// fits, then is topped up with the smallest units that still fit. The partly zeroed list
        /// goes out through wLst_Indoor, so Method_D can pass the units still unplaced on to
        /// Method_B.
        /// </summary>
        private bool Can_Allocate_Indoors2MultiRb_Method_C(int pi_PortNos, int pi_maxIndrNos, double pd_MaxCapa, List<double> pd_IndrCapa, out List<double> wLst_Indoor, out DataTable pdt_AssignedRb4)
        {
            pdt_AssignedRb4 = Make_AssignedRb4Indoors();
            bool wb_Result = false;

            // This copy is handed to the caller and sorted over and over below, so its final order
            // is not the input order.
            wLst_Indoor = new List<double>(pd_IndrCapa);

            double[] wd_PortCapa = new double[pi_PortNos];
            int[] wi_Nos = new int[pi_PortNos];
            int[] wi_AssignNo = new int[pi_PortNos];
            for (int i = 0; i < wi_AssignNo.Length; i++)
            {
                wi_AssignNo[i] = 0;
            }

            for (int i = 0; i < pi_PortNos; i++)
            {
                wd_PortCapa[i] = pd_MaxCapa;
                wi_Nos[i] = pi_maxIndrNos;
            }

            // Example with capacity 10 and units 7, 5, 3, 2: nozzle 0 takes 7 and then 2, leaving
            // 1. Nozzle 1 takes 5 and then 3, leaving 2, so every unit is placed.
            for (int i = 0; i < pi_PortNos; i++)
            {
                bool wb_NowNzl_Assigned = false;
                // The list is sorted again for each nozzle because zeroing placed entries upsets
                // the order left by the previous pass.
                wLst_Indoor.Sort();
                wLst_Indoor.Reverse();
                for (int j = 0; j < pd_IndrCapa.Count; j++)
                {
                    if (wLst_Indoor[j] > 0 && wd_PortCapa[i] - wLst_Indoor[j] >= 0)
                    {
                        wi_Nos[i]--;
                        wd_PortCapa[i] -= wLst_Indoor[j];
                        wd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_PortCapa[i]);
                        wi_AssignNo[i]++;
                        DataRow wDR = pdt_AssignedRb4.NewRow();
                        wDR["NozzleNbr"] = i;
                        wDR["NzExtention"] = wi_AssignNo[i];
                        wDR["INDR_ModelCD"] = wLst_Indoor[j];
                        wDR["INDR_Index"] = 0;
                        wDR["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(wDR);
                        wLst_Indoor[j] = 0;
                        wb_NowNzl_Assigned = true;
                    }

                    // Only one unit, the first that fits, is placed in this largest-first pass.
                    if (wb_NowNzl_Assigned)
                    {
                        break;
                    }
                }

                //二回目(1ノズル)
                wLst_Indoor.Sort();
                // In ascending order the zeros come first and are skipped by the positive check,
                // so filling starts from the smallest unplaced unit.
                for (int j = 0; j < pd_IndrCapa.Count; j++)
                {
                    if (wLst_Indoor[j] > 0 && wd_PortCapa[i] - wLst_Indoor[j] >= 0)
                    {
                        wi_Nos[i]--;
                        wd_PortCapa[i] -= wLst_Indoor[j];
                        wd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_PortCapa[i]);
                        wi_AssignNo[i]++;
                        DataRow wDR = pdt_AssignedRb4.NewRow();
                        wDR["NozzleNbr"] = i;
                        wDR["NzExtention"] = wi_AssignNo[i];
                        wDR["INDR_ModelCD"] = wLst_Indoor[j];
                        wDR["INDR_Index"] = 0;
                        wDR["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(wDR);
                        wLst_Indoor[j] = 0;

                    }

                    // The count tested here already includes the unit placed in the first pass.
                    if (wi_Nos[i] <= 0 || wd_PortCapa[i] <= 0)
                    {
                        break;
                    }
                }
            }

            wb_Result = true;
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                if (wLst_Indoor[i] > 0)
                {
                    wb_Result = false;
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Fills nozzle 0 with Method_C run on a single nozzle. If units are left over, it spreads
        /// them round-robin over nozzles 1 to 3 with Method_B, which adds its rows to the same
        /// table.
        /// </summary>
        private bool Can_Allocate_Indoors2MultiRb_Method_D(int pi_PortNos, int pi_maxIndrNos, double pd_MaxCapa, List<double> pd_IndrCapa, out DataTable pdt_AssigedRb4)
        {
            bool wb_Result = false;

            //C.4→1＋B.3-1 or C.4→1＋B.4-2
            List<double> wLst_Indoor;
            // With one nozzle, Method_C numbers its rows from nozzle 0, and wLst_Indoor returns
            // with the placed units set to 0.
            wb_Result = Can_Allocate_Indoors2MultiRb_Method_C(1, //1
                                                            pi_maxIndrNos,
                                                            pd_MaxCapa,
                                                            pd_IndrCapa,
                                                            out wLst_Indoor,
                                                            out pdt_AssigedRb4);
            if (!wb_Result)
            {
                // Method_B gets the leftover list, not the original one. With 3 nozzles its offset
                // of 1 stops its rows from clashing with nozzle 0.
                wb_Result = Can_Allocate_Indoors2MultiRb_Method_B(3, //3
                                                                pi_maxIndrNos,
                                                                pd_MaxCapa,
                                                                wLst_Indoor,
                                                                ref pdt_AssigedRb4);
            }

            return wb_Result;
        }

        /// <summary>
        /// Checks whether the units in pdt_Rb4Indoors still fit on a multi Rb when real units are
        /// pinned to its nozzles. It first tests each unit against the per-unit limit and the total
        /// against the overall limit, then tries layouts for a nozzle count of 3 or 4. For any
        /// other nozzle count, the result of the limit test is returned as it stands.
        /// </summary>
        public bool Can_Allocate_FutureUnit2MultiRb(string ps_Series, string ps_OutDR_Type, DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors, int pi_NzlNos, int pi_Shut_Off_Valve_Flag)
        {
            int wi_PortNos = 4;
            bool wb_Result = false;
            int wi_maxIndrNos = STC_GLB.mgo_Dba.get_RbMaxIndoor(ps_Series, ps_OutDR_Type, wi_PortNos, pi_Shut_Off_Valve_Flag);
            double[] wd_MaxCapa = STC_GLB.mgo_Dba.get_RbMaxCapa(ps_Series, ps_OutDR_Type, wi_PortNos, pi_Shut_Off_Valve_Flag);
            wd_MaxCapa[0] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[0]);
            wd_MaxCapa[1] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[1]);

            // The wait cursor is shown because the combination search below can loop many times.
            // It is reset after the search, before the method returns.
            Cursor.Current = Utils.WaitCursol(true);

            wb_Result = Check_Rb4NozzleCapa(pdt_Rb4Indoors, wd_MaxCapa);

            if (wb_Result)
            {
                // The combination search runs only when the limit test passed, so an overloaded
                // list returns false without searching.
                if (pi_NzlNos == 3)
                {
                    wb_Result = Can_Allocate_FutureUnit2MultiRb_3Port(pdt_RealUnits,
                                                                pdt_Rb4Indoors,
                                                                wd_MaxCapa[1],
                                                                wi_maxIndrNos);
                }
                else if (pi_NzlNos == 4)
                {
                    wb_Result = Can_Allocate_FutureUnit2MultiRb_4Port(pdt_RealUnits,
                                                                pdt_Rb4Indoors,
                                                                wd_MaxCapa[1],
                                                                wi_maxIndrNos);
                }
            }

            // Both the success path and the failure path reach this reset, because the method has
            // no early return.
            Cursor.Current = Utils.WaitCursol(false);

            return wb_Result;
        }
        /// <summary>
        /// Returns false when any unit's capacity is above pd_Mcapa[1], or when their sum is above
        /// pd_Mcapa[0]. For example, with limits [20, 8], units 5, 7 and 6 pass with a sum of 18,
        /// and adding a 9 fails the per-unit test.
        /// </summary>
        public bool Check_Rb4NozzleCapa(DataTable pdt_Rb4Indoors, double[] pd_Mcapa)
        {
            bool wb_Result = true;
            double wd_NodeCapa = 0;

            foreach (DataRow wDR in pdt_Rb4Indoors.Rows)
            {
                double wd_MCapa = STC_GLB.Cnvrt_Double(wDR["INDR_ModelCD"].ToString());
                // The sum is built only while every unit stays under the per-unit limit, and the
                // loop stops at the first that does not.
                if (wd_MCapa > pd_Mcapa[1])
                {
                    wb_Result = false;
                    break;
                }
                else
                {
                    wd_NodeCapa += wd_MCapa;
                }
            }

            if (wb_Result)
            {
                // The total test is skipped once a single unit has already failed.
                if (wd_NodeCapa > pd_Mcapa[0])
                {
                    wb_Result = false;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Tries every ordered choice of three distinct real units, by INDR_Index, pinned one to a
        /// nozzle. For each choice it tries up to five layouts in a fixed order and stops all loops
        /// at the first that succeeds. Each layout rebuilds the pinned table and the remaining
        /// nozzle capacities and counts from scratch.
        /// </summary>
        private bool Can_Allocate_FutureUnit2MultiRb_3Port(DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors, double pd_MaxCapa, int pi_maxIndrNos)
        {
            bool wb_Result = false;

            // Separate copies give each nested loop its own rows to enumerate, and the caller's
            // table is never changed.
            DataTable wdt_Rb1 = pdt_RealUnits.Copy();
            DataTable wdt_Rb2 = pdt_RealUnits.Copy();
            DataTable wdt_Rb3 = pdt_RealUnits.Copy();

            // This table is passed by ref to Check_DoneRealIndoor for each capacity set, and a set
            // is tried only when that call returns false.
            DataTable wdt_RealIndrTbl = make_RealIndrTbl(3);
            double[] wd_PortCapa = new double[4];
            int[] wi_Nos = new int[4];

            int[] INDR_Idx = new int[3];

            foreach (DataRow wDR1 in wdt_Rb1.Rows)
            {
                INDR_Idx[0] = STC_GLB.Cnvrt_int(0, wDR1["INDR_Index"].ToString());
                foreach (DataRow wDR2 in wdt_Rb2.Rows)
                {
                    INDR_Idx[1] = STC_GLB.Cnvrt_int(0, wDR2["INDR_Index"].ToString());
                    // Choosing the same unit twice is ruled out by its index, but choices that
                    // differ only in order are still visited separately.
                    if (INDR_Idx[0] != INDR_Idx[1])
                    {
                        foreach (DataRow wDR3 in wdt_Rb3.Rows)
                        {
                            INDR_Idx[2] = STC_GLB.Cnvrt_int(0, wDR3["INDR_Index"].ToString());

                            if (INDR_Idx[0] != INDR_Idx[2] && INDR_Idx[1] != INDR_Idx[2])
                            {
                                double[] wd_RealCapa = new double[3];
                                wd_RealCapa[0] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR1["INDR_ModelCD"].ToString()));
                                wd_RealCapa[1] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR2["INDR_ModelCD"].ToString()));
                                wd_RealCapa[2] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR3["INDR_ModelCD"].ToString()));
                                // Capacities are rounded before this check and before pinning, so
                                // all later comparisons use the rounded values.
                                if (!Check_DoneRealIndoor(ref wdt_RealIndrTbl, wd_RealCapa))
                                {
                                    // With three units, kinds 0 to 3 all pin them to nozzles 1 to
                                    // 3. Kind 4 pins them to nozzles 0 to 2.
                                    DataTable wdt_Rb4 = Make_RealUnitPort(INDR_Idx.Length, 0, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                    // A real unit larger than its nozzle leaves a negative
                                    // remainder, and that layout is dropped before any placement.
                                    wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                    if (wb_Result)
                                    {
                                        //A.3-1
                                        wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_A(wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4);
                                    }

                                    if (!wb_Result)
                                    {
                                        //B.4-1

                                        wdt_Rb4 = Make_RealUnitPort(INDR_Idx.Length, 1, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                        wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                        if (wb_Result)
                                        {
                                            // The same real layout as kind 0 is rebuilt, because
                                            // Method_A may have changed the arrays and the table
                                            // in place.
                                            wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_B(4, 1, wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4);
                                        }

                                        if (!wb_Result)
                                        {
                                            //B.4-3

                                            wdt_Rb4 = Make_RealUnitPort(INDR_Idx.Length, 4, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                            wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                            if (wb_Result)
                                            {
                                                // Here nozzle 3 is the one left free of real units,
                                                // the opposite of the layouts above.
                                                wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_B(4, 4, wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4);
                                            }

                                            if (!wb_Result)
                                            {
                                                //C.4-1

                                                wdt_Rb4 = Make_RealUnitPort(INDR_Idx.Length, 2, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                                wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                                if (wb_Result)
                                                {
                                                    // Only one successful layout is needed, so each
                                                    // later attempt runs only after all earlier ones
                                                    // have failed.
                                                    wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_C(4, wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4);
                                                }

                                                if (!wb_Result)
                                                {
                                                    //C.4-2

                                                    wdt_Rb4 = Make_RealUnitPort(INDR_Idx.Length, 3, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                                    wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                                    if (wb_Result)
                                                    {
                                                        wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_D(wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // On success the outcome passes outward through each enclosing
                                    // loop's break.
                                    if (wb_Result)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (wb_Result)
                        {
                            break;
                        }
                    }
                }

                if (wb_Result)
                {
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Returns false when any nozzle has a negative remainder. A remainder of exactly 0 is
        /// accepted. For example, [10, 6, 4, -1] fails because of the last nozzle.
        /// </summary>
        private bool Check_RestNozzleCapa(double[] pd_PortCapa)
        {
            bool wb_Result = true;
            for (int i = 0; i < pd_PortCapa.Length; i++)
            {
                if (pd_PortCapa[i] < 0)
                {
                    wb_Result = false;
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// The four-nozzle version: it tries every ordered choice of four distinct real units, pins
        /// one to each of nozzles 0 to 3, and checks that they fit. It then runs Method_A alone to
        /// place the listed units into the remaining room.
        /// </summary>
        private bool Can_Allocate_FutureUnit2MultiRb_4Port(DataTable pdt_RealUnits, DataTable pdt_Rb4Indoors, double pd_MaxCapa, int pi_maxIndrNos)
        {
            bool wb_Result = false;

            DataTable wdt_Rb1 = pdt_RealUnits.Copy();
            DataTable wdt_Rb2 = pdt_RealUnits.Copy();
            DataTable wdt_Rb3 = pdt_RealUnits.Copy();
            DataTable wdt_Rb4 = pdt_RealUnits.Copy();

            DataTable wdt_RealIndrTbl = make_RealIndrTbl(4);
            double[] wd_PortCapa = new double[4];
            int[] wi_Nos = new int[4];

            int[] INDR_Idx = new int[4];

            foreach (DataRow wDR1 in wdt_Rb1.Rows)
            {
                INDR_Idx[0] = STC_GLB.Cnvrt_int(0, wDR1["INDR_Index"].ToString());
                foreach (DataRow wDR2 in wdt_Rb2.Rows)
                {
                    INDR_Idx[1] = STC_GLB.Cnvrt_int(0, wDR2["INDR_Index"].ToString());
                    if (INDR_Idx[0] != INDR_Idx[1])
                    {
                        foreach (DataRow wDR3 in wdt_Rb3.Rows)
                        {
                            INDR_Idx[2] = STC_GLB.Cnvrt_int(0, wDR3["INDR_Index"].ToString());

                            if (INDR_Idx[0] != INDR_Idx[2] && INDR_Idx[1] != INDR_Idx[2])
                            {
                                foreach (DataRow wDR4 in wdt_Rb4.Rows)
                                {
                                    INDR_Idx[3] = STC_GLB.Cnvrt_int(0, wDR4["INDR_Index"].ToString());

                                    // All four indices must differ from one another, so a choice
                                    // reaches the inner code only when no real unit is chosen
                                    // twice.
                                    if (INDR_Idx[0] != INDR_Idx[3] && INDR_Idx[1] != INDR_Idx[3] && INDR_Idx[2] != INDR_Idx[3])
                                    {
                                        double[] wd_RealCapa = new double[4];
                                        wd_RealCapa[0] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR1["INDR_ModelCD"].ToString()));
                                        wd_RealCapa[1] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR2["INDR_ModelCD"].ToString()));
                                        wd_RealCapa[2] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR3["INDR_ModelCD"].ToString()));
                                        wd_RealCapa[3] = this.UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDR4["INDR_ModelCD"].ToString()));

                                        // As in the three-nozzle search, a capacity set is tried
                                        // only when Check_DoneRealIndoor returns false for it.
                                        if (!Check_DoneRealIndoor(ref wdt_RealIndrTbl, wd_RealCapa))
                                        {
                                            // With four units this starts at nozzle 0 and ends at
                                            // nozzle 3, so the kind value does not change the
                                            // layout.
                                            DataTable wdt_Rb4_4 = Make_RealUnitPort(INDR_Idx.Length, 0, INDR_Idx, wd_RealCapa, pd_MaxCapa, pi_maxIndrNos, out wd_PortCapa, out wi_Nos);

                                            wb_Result = Check_RestNozzleCapa(wd_PortCapa);

                                            if (wb_Result)
                                            {
                                                //A.4-1
                                                wb_Result = Can_Allocate_FutureUnit2MultiRb_Method_A(wd_PortCapa, wi_Nos, pdt_Rb4Indoors, ref wdt_Rb4_4);
                                            }

                                            if (wb_Result)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (wb_Result)
                                {
                                    break;
                                }
                            }
                        }

                        if (wb_Result)
                        {
                            break;
                        }
                    }
                }

                if (wb_Result)
                {
                    break;
                }
            }

            return wb_Result;
        }

        /// <summary>
        /// Builds the table of pinned real units and sets every nozzle's remaining capacity and
        /// count to the limits. Each real unit, in order, is then placed as extension 1 on its
        /// nozzle, taking away its capacity and one from the count. The output arrays always have
        /// four entries, whatever the number of units.
        /// </summary>
        private DataTable Make_RealUnitPort(int pi_NzlNos, int pi_Kind, int[] pi_INDR_Index, double[] pd_RealCapa, double pd_MaxCapa, int pi_maxIndrNos, out double[] pd_PortCapa, out int[] pi_Nos)
        {
            pd_PortCapa = new double[4];
            pi_Nos = new int[4];
            DataTable wdt_AssignedRb4 = Make_AssignedRb4Indoors();

            // The default range covers nozzles 1 to 3, which fits exactly three units.
            int wi_start = 1;
            int wi_end = pd_PortCapa.Length;
            // Four units fill nozzles 0 to 3. Only kind 4 moves three units down to nozzles 0 to
            // 2.
            if (pi_NzlNos == 4)
            {
                wi_start = 0;
            }
            else if (pi_Kind == 4)
            {
                wi_start = 0;
                wi_end = pd_PortCapa.Length - 1;
            }

            for (int i = 0; i < pd_PortCapa.Length; i++)
            {
                pd_PortCapa[i] = pd_MaxCapa;
                pi_Nos[i] = pi_maxIndrNos;
            }

            int wi_RealIdx = 0;
            // For example, with a limit of 10 and units 4, 6 and 11 on nozzles 1 to 3, the
            // remainders are [10, 6, 4, -1]. Nothing stops a negative value here, which
            // Check_RestNozzleCapa later rejects.
            for (int i = wi_start; i < wi_end; i++)
            {
                double wd_realcapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_RealCapa[wi_RealIdx]);
                pd_PortCapa[i] -= wd_realcapa;
                DataRow wDR = wdt_AssignedRb4.NewRow();
                wDR["NozzleNbr"] = i;
                wDR["NzExtention"] = 1;
                wDR["INDR_ModelCD"] = wd_realcapa;
                wDR["INDR_Index"] = pi_INDR_Index[wi_RealIdx];
                wDR["FutureFlag"] = 0;
                wdt_AssignedRb4.Rows.Add(wDR);
                pi_Nos[i]--;
                wi_RealIdx++;
            }

            return wdt_AssignedRb4;
        }

        /// <summary>
        /// Places the units of pdt_Rb4Indoors, from largest to smallest, onto the nozzles in order.
        /// Each nozzle takes units until one does not fit, and that unit then moves on to the next
        /// nozzle. Units whose index already appears among the pinned rows are skipped. Rows are
        /// appended to pdt_AssignedRb4, and the method returns false when any unit after the last
        /// one placed was never assigned.
        /// </summary>
        private bool Can_Allocate_FutureUnit2MultiRb_Method_A(double[] pd_PortCapa, int[] pi_Nos, DataTable pdt_Rb4Indoors, ref DataTable pdt_AssignedRb4)
        {
            // The snapshot keeps only the rows present on entry, so the skip test below sees the
            // pinned real units but not the units this method adds.
            DataTable wdt_AssignedRb4 = pdt_AssignedRb4.Copy();
            DataTable wdt_Rb4Indoors = pdt_Rb4Indoors.Copy();
            bool wb_Result = true;
            DataView wDV_Indoor = new DataView(wdt_Rb4Indoors);
            // Sorting a copied view keeps the caller's table in its own order.
            wDV_Indoor.Sort = "INDR_ModelCD Desc";

            int[] wi_AssignNo = new int[4];
            // The extension counters are filled from the existing rows first, so new extensions on
            // a nozzle continue after any pinned unit.
            Get_NzExtention(ref wi_AssignNo, wdt_AssignedRb4);
            int wi_Last_Assined = -1;
            int wi_NextStart = 0;
            for (int i = 0; i < pd_PortCapa.Length; i++)
            {
                for (int j = wi_NextStart; j < wDV_Indoor.Count; j++)
                {
                    int wi_INDR_Index = STC_GLB.Cnvrt_int(0, wDV_Indoor[j]["INDR_Index"].ToString());
                    // Only units found in the snapshot are skipped here. Units placed by this
                    // method are passed over through wi_NextStart.
                    if (!AlreadySupply(wi_INDR_Index, wdt_AssignedRb4))
                    {
                        double wd_mCapa = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(wDV_Indoor[j]["INDR_ModelCD"].ToString()));

                        // Example with remainders [10, 4, 4, 4] and units 5, 4, 3: nozzle 0 takes
                        // 5 and 4, leaving 1. Then 3 does not fit, so nozzle 1 starts at 3 and
                        // takes it.
                        if (pd_PortCapa[i] - wd_mCapa >= 0 && pi_Nos[i] > 0)
                        {
                            pi_Nos[i]--;
                            pd_PortCapa[i] -= wd_mCapa;
                            pd_PortCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_PortCapa[i]);
                            wi_AssignNo[i]++;
                            DataRow wDR = pdt_AssignedRb4.NewRow();
                            wDR["NozzleNbr"] = i;
                            wDR["NzExtention"] = wi_AssignNo[i];
                            wDR["INDR_ModelCD"] = wd_mCapa;
                            wDR["INDR_Index"] = wDV_Indoor[j]["INDR_Index"];
                            wDR["FutureFlag"] = wDV_Indoor[j]["FutureFlag"];
                            pdt_AssignedRb4.Rows.Add(wDR);
                            wi_Last_Assined = j;
                            wi_NextStart = wi_Last_Assined + 1;

                            // Once a nozzle runs out of count or capacity, the next nozzle starts
                            // at the unit after the last one placed.
                            if (pi_Nos[i] <= 0)
                            {
                                wi_NextStart = wi_Last_Assined + 1;
                                break;
                            }
                            else if (pd_PortCapa[i] <= 0)
                            {
                                wi_NextStart = wi_Last_Assined + 1;
                                break;
                            }
                        }
                        else
                        {
                            // The unit that did not fit is retried first on the next nozzle,
                            // because it follows the last unit placed. When nothing has been
                            // placed yet, the next nozzle starts again from index 0.
                            wi_NextStart = wi_Last_Assined + 1;
                            break;
                        }
                    }
                }

            }

            // This check uses the updated table, so any unit after the last one placed that
            // appears in neither the pinned rows nor the new rows makes the result false.
            if (wi_Last_Assined < wDV_Indoor.Count)
            {
                for (int j = wi_Last_Assined + 1; j < wDV_Indoor.Count; j++)
                {
                    int wi_INDR_Index = STC_GLB.Cnvrt_int(0, wDV_Indoor[j]["INDR_Index"].ToString());
                    if (!AlreadySupply(wi_INDR_Index, pdt_AssignedRb4))
                    {
                        wb_Result = false;
                        break;
                    }
                }

            }

            return wb_Result;
        }

        #endregion
    }
}
