/*
 * Picks an outdoor unit model for a group of indoor units and works out the actual cooling and
 * heating capacities, the connection ratio and the pipe-length correction for that pairing.
 * Solve_ConnectNG_FM_More builds indoor model combinations by stepping units up one at a time. It
 * runs OutdoorSystemizedCalc_FM_Main once for each combination that gdt_Cmpare has not seen, and
 * collects the results in g_FMList. OutdoorSystemizedCalc_FM_Main tries outdoor spec rows in turn,
 * cooling first and then heating, and writes its results back into the outdoor row. The
 * pipe-length methods supply the coefficient it multiplies capacities by. That coefficient comes
 * from the entered pipe layout in Utils._dstOutdoor tables 1 and 3, or from a default layout when
 * that data is missing or incomplete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static Inst_Const.ClsSTC_GLB;

using System.Windows.Forms;
using System.Linq;

namespace Inst_Const.Modure
{
   public partial class Outdoor_Capa_Class
   {
        #region "Systemized Fuction"

              /// <summary>
        /// SolveConnectNG_FM_More
        /// </summary>
        /// <param name="pdr_Outdoor">pdr_Outdoor</param>
        /// <param name="pdt_Indoor">INDR_Model</param>
        private   void Solve_ConnectNG_FM_More(DataRow pdr_Outdoor, bool pb_default, DataTable pdt_Indoor)
        {
            // Each indoor row is tried in turn as the one to step up. A fresh outdoor row and
            // indoor table are made for every index, so a change made for one candidate never
            // reaches the next candidate or the caller's table.
            for (int idx = 0; idx < pdt_Indoor.Rows.Count; idx++)
            {
                // NewRow gives a detached row with the schema of table 0 and is never added to it.
                // Copying ItemArray gives the candidate its own values, so the calculation can
                // overwrite status and capacity fields without touching pdr_Outdoor.
                DataRow dr_Outdoor = Utils._dstOutdoor.Tables[0].NewRow();
                dr_Outdoor.ItemArray = pdr_Outdoor.ItemArray;

                // The copy is what IndoorOrderOneUp changes, while pdt_Indoor keeps the values the
                // combination started from. The MA_Flag restore further down depends on that.
                DataTable dt_Indoor = pdt_Indoor.Copy();

                // A row whose MA_Flag is "1" in the caller's table is never stepped up, so it is
                // skipped as a candidate.
                if (pdt_Indoor.Rows[idx]["MA_Flag"].ToString() != "1")
                {
                    // Nothing else is tried for this index unless IndoorOrderOneUp returns true
                    // for the copied row.
                    if (IndoorOrderOneUp(dt_Indoor.Rows[idx], 0))
                    {
                        //　コンビで台数が合っているか
                        if (Check_ConnectNG_FM(dr_Outdoor,  dt_Indoor))
                        {
                         
                       
                            // Kind 0 registers the first three indoor models in gdt_Cmpare and
                            // returns true only the first time that triple appears, so each
                            // combination is calculated once. The indoor table must therefore have
                            // at least three rows.
                            if (Set_CompareTable(0, dt_Indoor.Rows[0]["INDR_Model"].ToString(), dt_Indoor.Rows[1]["INDR_Model"].ToString(), dt_Indoor.Rows[2]["INDR_Model"].ToString()))
                            {
                                // Rows 0 to 2 carry MA_Flag 1 only while
                                // OutdoorSystemizedCalc_FM_Main runs. The three assignments after
                                // the call put back the caller's values, so the stored snapshot
                                // and any recursion see the original flags.
                                dt_Indoor.Rows[0]["MA_Flag"] = 1;
                                dt_Indoor.Rows[1]["MA_Flag"] = 1;
                                dt_Indoor.Rows[2]["MA_Flag"] = 1;
                                // The status is cleared before the calculation because the
                                // calculation sets 2 when no model is accepted. The check on the
                                // sum below reads that result.
                                dr_Outdoor["Outdr_Status"]= 0;
                                // dt_Indoor is passed by ref and the calculation always ends by
                                // assigning a new copy to it. From here on, dt_Indoor is that new
                                // table, not the one made above.
                                OutdoorSystemizedCalc_FM_Main(dr_Outdoor, pb_default, ref dt_Indoor);
                                dt_Indoor.Rows[0]["MA_Flag"] = pdt_Indoor.Rows[0]["MA_Flag"];
                                dt_Indoor.Rows[1]["MA_Flag"] = pdt_Indoor.Rows[1]["MA_Flag"];
                                dt_Indoor.Rows[2]["MA_Flag"] = pdt_Indoor.Rows[2]["MA_Flag"];
                                // The stored entry holds a copy of the indoor table but the
                                // outdoor row itself. That row is not changed again, because the
                                // recursion below works on its own copy.
                                OutrInnrTbl Otdr_FM;
                                Otdr_FM = new OutrInnrTbl();
                                Otdr_FM.dtbl_Indoor = dt_Indoor.Copy();
                                Otdr_FM.dtR_Outdoor = dr_Outdoor;
                                g_FMList.Add(Otdr_FM);
                                // The sum stays a total of indoor model CD values only while every
                                // indoor unit has Indr_Status 0. One nonzero status turns it into
                                // -1, for example CDs 2.5, 3.6 and 4.0 with status 0 give 10.1.
                                double db_sum = 0.0;
                                if (dr_Outdoor["Outdr_Status"].ToString() == "0")
                                {
                                    for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                                    {
                                        if (STC_GLB.Cnvrt_int(0, dt_Indoor.Rows[i]["Indr_Status"].ToString()) == 0)
                                        {
                                            db_sum = db_sum + STC_GLB.mgo_Dba.Get_IndoorModelCD(dt_Indoor.Rows[i]["INDR_Model"].ToString());
                                        }
                                        else
                                        {
                                            db_sum = -1;
                                            break;
                                        }
                                    }
                                    // The new list count is used as the Nbr key into gdt_Cmpare.
                                    // If no row has that key, set_SumIndoorModelCD changes
                                    // nothing.
                                    set_SumIndoorModelCD(g_FMList.Count, db_sum);
                                }
                               
                            }
                        }

                        // Kind 1 uses gdt_Called and runs whether or not the calculation above
                        // ran. A triple is therefore expanded further only once. The recursion
                        // ends when no unseen triple remains or when IndoorOrderOneUp returns
                        // false for every row.
                        if (Set_CompareTable(1, dt_Indoor.Rows[0]["INDR_Model"].ToString(), dt_Indoor.Rows[1]["INDR_Model"].ToString(), dt_Indoor.Rows[2]["INDR_Model"].ToString()))
                        {
                            // The recursive call gets its own outdoor row and indoor table,
                            // because it copies again and changes what it is handed.
                            DataRow dr_Outdoor1 = Utils._dstOutdoor.Tables[0].NewRow();
                            dr_Outdoor1.ItemArray = dr_Outdoor.ItemArray;

                            DataTable dt_Indoor1 = dt_Indoor.Copy();

                            Solve_ConnectNG_FM_More(dr_Outdoor1, pb_default, dt_Indoor1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the empty schema used for gdt_Cmpare and gdt_Called. Nbr is the primary key so
        /// that set_SumIndoorModelCD can reach a row with Rows.Find. The three model columns are
        /// integers, which is why Set_CompareTable can compare them in an unquoted filter.
        /// </summary>
        private DataTable Make_CompareTable()
        {
            DataTable dt_Cmpare = new DataTable();
            dt_Cmpare.Columns.Add("Nbr", typeof(int));
            dt_Cmpare.Columns.Add("INDR_Model1", typeof(int));
            dt_Cmpare.Columns.Add("INDR_Model2", typeof(int));
            dt_Cmpare.Columns.Add("INDR_Model3", typeof(int));
            dt_Cmpare.Columns.Add("INDR_ModelCD", typeof(double));
            dt_Cmpare.PrimaryKey = new DataColumn[] { dt_Cmpare.Columns["Nbr"] };

            return dt_Cmpare;
        }
        /// <summary>
        /// Returns true and appends the triple when it is new, and returns false when a row with
        /// the same three models already exists. The table is changed only in the true case.
        /// </summary>
        private bool Set_CompareTable(int pi_kind, string ps_INDR_Model1, string ps_INDR_Model2, string ps_INDR_Model3)
        {
            bool b_exit = false;
            DataTable dt_Compare = null;

            // Kind 0 selects gdt_Cmpare. Any other value selects gdt_Called.
            if (pi_kind == 0)
            {
                dt_Compare = gdt_Cmpare;
            }
            else
            {
                dt_Compare = gdt_Called;
            }


            // The model strings go into the expression unquoted, so they must be numeric text. For
            // example "12", "15" and "15" give "INDR_Model1 = 12 And INDR_Model2 = 15 And
            // INDR_Model3 = 15".
            string s_filter = string.Format("INDR_Model1 = {0} And INDR_Model2 = {1} And INDR_Model3 = {2}", ps_INDR_Model1, ps_INDR_Model2, ps_INDR_Model3);
            DataRow[] dtr = dt_Compare.Select(s_filter);
            if (dtr.Length == 0)
            {
                // Nbr is the row count plus one, so with 4 rows the new row gets 5. Keys stay
                // unique only while rows are appended and never removed.
                int i_cnt = dt_Compare.Rows.Count + 1;
                DataRow dr = dt_Compare.NewRow();
                dr["Nbr"] = i_cnt;
                dr["INDR_Model1"] = STC_GLB.Cnvrt_int(0, ps_INDR_Model1);
                dr["INDR_Model2"] = STC_GLB.Cnvrt_int(0, ps_INDR_Model2);
                dr["INDR_Model3"] = STC_GLB.Cnvrt_int(0, ps_INDR_Model3);
                // -1 marks the combination as not yet summed. set_SumIndoorModelCD replaces it
                // once a calculation succeeds.
                dr["INDR_ModelCD"] = -1;
                dt_Compare.Rows.Add(dr);
                b_exit = true;
            }

            return b_exit;
        }
        private void set_SumIndoorModelCD(int pi_Nbr, double pd_val)
        {

            // The lookup goes through the Nbr primary key set in Make_CompareTable. A key with no
            // matching row is ignored.
            DataRow dr = gdt_Cmpare.Rows.Find(new object[] { pi_Nbr });

            if (dr != null)
            {
                dr["INDR_ModelCD"] = pd_val;
            }
        }

        /// <summary>
        /// OutdoorSystemizedCalc_FM
        /// </summary>
        /// <param name="pdr_Outdoor">pdr_Outdoor</param>
        /// <param name="pdt_Indoor">pdt_Indoor</param>
        public void OutdoorSystemizedCalc_FM_Main(DataRow pdr_Outdoor, bool pb_default, ref DataTable pdt_Indoor)
        {
            // With no indoor units the outdoor row is left exactly as passed in, with no status
            // written.
            if (pdt_Indoor.Rows.Count == 0)
            {
                return;
            }
        
            // 外機タイプ指定セット
            Utils._ArgOutdrType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());

            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);
            Set_Alternative_OutdrType(ref pdr_Outdoor);

            // f_Rtn keeps the pipe length from the first cooling pipe-length call. It is written
            // to ActPLength at the end only when it is nonzero.
            double f_Rtn = 0;

            UnitConversion cnv = new UnitConversion();

            List<double> dlst_Rtn = new List<double>();
            bool b_Decided = false;

            double HeightDiff = STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
            // Max ActPPLength
            double ActPPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            // Both coefficients start at 1, so a capacity passes through unchanged when no
            // pipe-length call overwrites them.
            double Coeff = 1;
            double SCCoeff = 1;

            string Position = pdr_Outdoor["Position"].ToString();

            // If temporary indoor selection fails, the row is marked status 2 and none of the
            // capacity or model fields are written.
            if (IndoorTemporarySelection_Table(pdr_Outdoor, pdt_Indoor) == false)
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                return;
            }

            // エラーなしで選択されたアウトドアユニットの実Actual計算
            double Ratio = STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
            double LoadTemp_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double LoadTemp_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            // When the outdoor MA_Flag is 1 and the model is pinned, only the spec row with that
            // exact model number is evaluated.
            int        ma_flg = STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());
            int        ao_mdel = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());

            double AO_ActCapa_TC = 0;
            double AO_ActCapa_HC = 0;
            double AO_ActCapa_SC = 0;
            double Outdr_DRatio = 0 ;
            double Outdr_ARatio = 0; ;
            // -1 means no model is accepted yet and 0 means the current model passed. A 0 ends the
            // search at the bottom of the loop, so each model's pass starts at -1.
            int Allow_OrderUP = -1;
            DataTable old_Indoor =  null;
            // This is a snapshot taken before any model is tried. Each candidate model restarts
            // from it, so a redistribution done for a rejected model does not carry over to the
            // next one.
            DataTable Zero_Indoor = pdt_Indoor.Copy();

                // The lower limit comes per series and outdoor type. A lookup result of 0 falls
                // back to 80.
                double dbMinLimitPct_OuterType = get_MinLimitPct_OuterType(Utils._Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));
                if (dbMinLimitPct_OuterType == 0) {
                    dbMinLimitPct_OuterType = 80;
                }
                double DispLimit = dbMinLimitPct_OuterType;
                int outdrtype = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());

                // Models are tried in the order this query returns them, and the first one that
                // passes is taken.
                DataTable dt_OutSpecInfo = STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, outdrtype);
                int CurrrentModel = 0;
                // This detached row only gets values when a model is accepted. Otherwise the spec
                // fields written to the outdoor row at the end come from a row that was never
                // filled.
                DataRow dr_OutSpecInfo = dt_OutSpecInfo.NewRow();
                foreach (DataRow _dr in dt_OutSpecInfo.Rows)
                {
                    b_Decided = false;
                    // A model whose indoor-unit limit is below the number of indoor rows is
                    // skipped. For example, a limit of 8 with 9 indoor units is passed over.
                    if (STC_GLB.Cnvrt_int(0, _dr["Lmt_IndrNos"].ToString()) >= pdt_Indoor.Rows.Count)
                    {
                        int _ActualModel = STC_GLB.Cnvrt_int(0, _dr["Outdr_Model"].ToString());

                        if (ma_flg == 1 && ao_mdel != _ActualModel)
                            continue;

                            CurrrentModel = _ActualModel;
                            // old_Indoor keeps the indoor table as it stood before this model's
                            // reset. It is restored at the end when the search stops on a too-low
                            // ratio.
                            old_Indoor = pdt_Indoor.Copy();
                            pdt_Indoor = Zero_Indoor.Copy();

                            // The totals list is read by index. [0] and [1] are divided by C_Capa
                            // and H_Capa, [3] and [4] are compared with the cooling and heating
                            // actual capacities, and [6] and [7] are the indoor temperatures.
                            dlst_Rtn = CalcTotalCapacity_DBT(pdt_Indoor);
                            // A model's own Connect_Low overrides the type-level lower limit
                            // unless it is 0.
                            DispLimit = STC_GLB.Cnvrt_Double(_dr["Connect_Low"].ToString());
                            if(DispLimit == 0)
                            {
                                DispLimit = dbMinLimitPct_OuterType;
                            }
                            // The connection ratio is the indoor total as a percentage of the
                            // model's rated cooling capacity. For example, 28.0 / 25.0 × 100 =
                            // 112.0, rounded to one decimal place.
                            Outdr_DRatio = dlst_Rtn[0] / STC_GLB.Cnvrt_Double(_dr["C_Capa"].ToString()) * 100;
                            Outdr_DRatio = Utils.RoundNumber(Outdr_DRatio, 1);

                            // A ratio under the lower limit ends the whole search, not just this
                            // model. Allow_OrderUP is still -1, so the outdoor is reported as not
                            // decided.
                            if (Outdr_DRatio < DispLimit)
                            {
                                b_Decided = true;
                                break;
                            }

                            // A single indoor unit whose model is not allowed alone stops the
                            // search outright rather than moving on to the next model.
                            if (pdt_Indoor.Rows.Count == 1 && IsOneUnitAllow(pdt_Indoor.Rows[0]["INDR_Model"].ToString()) == false)
                            {
                                break;
                            }
                            // When the ratio is above the upper limit nothing is computed.
                            // Allow_OrderUP stays -1, heating is skipped and the next model is
                            // tried.
                            if (Outdr_DRatio <= Ratio)
                            {
                                LoadTemp_C = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(LoadTemp_C));
                                LoadTemp_H = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(LoadTemp_H));
                                dlst_Rtn[6] = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(dlst_Rtn[6]));
                                dlst_Rtn[7] = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(dlst_Rtn[7]));

                                // The ratio is used as the load percentage for the capacity table
                                // and is floored at 100. For example, 87.5 becomes 100, while
                                // 112.0 stays 112.0.
                                AO_ActCapa_TC = Outdr_DRatio;
                                if (AO_ActCapa_TC < 100)
                                {
                                    AO_ActCapa_TC = 100;
                                }

                                // The out argument replaces the load percentage with the table's
                                // actual capacity. The success flag is not checked on the cooling
                                // side.
                                get_OutdoorActCapacity_Table(outdrtype, CurrrentModel.ToString(), 0, AO_ActCapa_TC, LoadTemp_C, dlst_Rtn[6], out AO_ActCapa_TC);

                                // パイプ長さの計算
                                f_Rtn = Calc_PipeLengthCoeffient_FM("C", pdr_Outdoor, pdt_Indoor, pb_default, out Coeff);

                                // The pipe-length coefficient scales the capacity down. For
                                // example, 28.0 × 0.95 gives 26.6.
                                AO_ActCapa_TC *= Coeff;
                                // When the outdoor capacity cannot cover the indoor actual total,
                                // the loop below redistributes the indoor units. Otherwise cooling
                                // passes directly.
                                if (AO_ActCapa_TC < dlst_Rtn[3])
                                {
                                    // A capacity of zero or less skips redistribution and rejects
                                    // the model.
                                    if (AO_ActCapa_TC > 0)
                                    {
                                        bool b_Exit = false;
                                        do
                                        {
                                            DataTable old_Indoor1 = pdt_Indoor.Copy();
                                            // A return of 0 means the ordinary redistribution made
                                            // no change, and the SC variant is then tried against
                                            // the pre-pass copy. If both return 0, cooling is
                                            // accepted. A return of 1 triggers a full
                                            // recalculation, and a negative return ends the loop.
                                            int Allow_DOWN = IndoorReDistribution(pdt_Indoor, AO_ActCapa_TC, dlst_Rtn[3], 0, 100);

                                            if (Allow_DOWN == 0)
                                            {
                                                Allow_DOWN = IndoorReDistributionSC(pdt_Indoor, old_Indoor1);

                                                if (Allow_DOWN == 0)
                                                {
                                                    Allow_OrderUP = 0;
                                                    b_Exit = true;
                                                    break;
                                                }
                                            }

                                            if (Allow_DOWN == 1)
                                            {
                                                // After a change, indoor actual capacities are
                                                // recalculated for this spec row and the
                                                // temperatures, and the totals are rebuilt before
                                                // the ratio is checked again.
                                                Calc_AllIndoor_Actual_Capacity_Table(_dr, LoadTemp_C, LoadTemp_H, ref pdt_Indoor);
                                                dlst_Rtn = CalcTotalCapacity_DBT(pdt_Indoor);

                                                // Unlike the first ratio, this one is not rounded.
                                                // If it now exceeds the upper limit the loop exits
                                                // with Allow_OrderUP still -1, which rejects the
                                                // model.
                                                Outdr_DRatio = dlst_Rtn[0] / STC_GLB.Cnvrt_Double(_dr["C_Capa"].ToString()) * 100;
                                                if (Outdr_DRatio > Ratio)
                                                {
                                                    b_Exit = true;
                                                    break;
                                                }

                                                // 温度を表示単位に変換
                                                LoadTemp_C = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(LoadTemp_C));
                                                dlst_Rtn[6] = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(dlst_Rtn[6]));
                                                AO_ActCapa_TC = Outdr_DRatio;
                                                if (AO_ActCapa_TC < 100)
                                                {
                                                    AO_ActCapa_TC = 100;
                                                }

                                                get_OutdoorActCapacity_Table(outdrtype, CurrrentModel.ToString(), 0, AO_ActCapa_TC, LoadTemp_C, dlst_Rtn[6], out AO_ActCapa_TC);

                                                // パイプ長さの計算
                                                Calc_PipeLengthCoeffient_FM("C", pdr_Outdoor, pdt_Indoor, pb_default, out Coeff);

                                                AO_ActCapa_TC *= Coeff;
                                                // Below 100 percent load, the outdoor capacity is
                                                // capped at the indoor actual total.
                                                if (Outdr_DRatio < 100)
                                                {
                                                    //'====能変値が負荷値を超えている場合は上限を表示　2011/12/21
                                                    //≪Proto32対策 2012/04/19≫
                                                    if (AO_ActCapa_TC > dlst_Rtn[3])
                                                    {
                                                        AO_ActCapa_TC = dlst_Rtn[3];
                                                    }
                                                    //≪Proto32対策 2012/04/19≫
                                                }
                                            }
                                            else if (Allow_DOWN < 0)
                                            {
                                                break; 
                                            }
                                        } while (true);
                                        // b_Exit is false only after a negative redistribution
                                        // result. In that case the message is logged and the model
                                        // is rejected.
                                        if (!b_Exit)
                                        {
                                            SubMessageOut(3, "There is no large any further indoor unit. ");

                                            Allow_OrderUP = -1;
                                        }
                                    }
                                    else
                                    {
                                        Allow_OrderUP = -1;
                                    }
                                }
                                else
                                {
                                    // The outdoor capacity already covers the indoor total, so
                                    // cooling passes without redistribution. The same below-100
                                    // cap is then applied.
                                    Allow_OrderUP = 0;

                                        //'====能変値が負荷値を超えている場合は上限を表示　2011/12/21
                                        if (Outdr_DRatio < 100 && AO_ActCapa_TC > dlst_Rtn[3])
                                        {
                                            AO_ActCapa_TC = dlst_Rtn[3];
                                        }
                                }
                            }
                        
                        // Heating is checked only after cooling passed. A model with H_Capa 0 is
                        // accepted on cooling alone.
                        if (Allow_OrderUP == 0 && STC_GLB.Cnvrt_Double(_dr["H_Capa"].ToString()) > 0)
                        {
                            // The heating ratio uses the indoor heating total against rated
                            // H_Capa. For example, 30.0 / 28.0 × 100 gives 107.1.
                            Outdr_ARatio = dlst_Rtn[1] / STC_GLB.Cnvrt_Double(_dr["H_Capa"].ToString()) * 100;
                            Outdr_ARatio = Utils.RoundNumber(Outdr_ARatio, 1);
                            AO_ActCapa_HC = Outdr_ARatio;
                            if (AO_ActCapa_HC < 100)
                            {
                                AO_ActCapa_HC = 100;
                            }
                            // When the heating table lookup fails, none of the heating checks run
                            // and the model stays accepted from cooling.
                            if (get_OutdoorActCapacity_Table(outdrtype, CurrrentModel.ToString(), 1, AO_ActCapa_HC, LoadTemp_H, dlst_Rtn[7], out AO_ActCapa_HC))
                            {
                                // A heating ratio under the lower limit ends the search in the
                                // same way as for cooling.
                                if (Outdr_ARatio < DispLimit)
                                {
                                    b_Decided = true;
                                    break;
                                }
                                if (Outdr_ARatio <= Ratio)
                                {
                                    // Allow_OrderUP is set back to -1, so the model is accepted
                                    // only if the heating checks below pass.
                                    Calc_PipeLengthCoeffient_FM("H", pdr_Outdoor, pdt_Indoor, pb_default, out SCCoeff);

                                    Allow_OrderUP = -1;
                                    AO_ActCapa_HC *= SCCoeff;

                                    if (AO_ActCapa_HC < dlst_Rtn[4])
                                    {
                                        if (AO_ActCapa_HC > 0)
                                        {
                                            bool b_Exit = false;
                                            do
                                            {
                                                // Unlike cooling there is no SC fallback here. A 0
                                                // result accepts the model immediately.
                                                int Allow_DOWN = IndoorReDistributionHC(pdt_Indoor, AO_ActCapa_HC, dlst_Rtn[4], 0, 100);

                                                if (Allow_DOWN == 0)
                                                {
                                                    Allow_OrderUP = 0;
                                                    b_Exit = true;
                                                    break;
                                                }
                                                if (Allow_DOWN == 1)
                                                {
                                                    Calc_AllIndoor_Actual_Capacity_Table(_dr, LoadTemp_C, LoadTemp_H, ref pdt_Indoor);
                                                    dlst_Rtn = CalcTotalCapacity_DBT(pdt_Indoor);
                                                    Outdr_ARatio = dlst_Rtn[1] / STC_GLB.Cnvrt_Double(_dr["H_Capa"].ToString()) * 100;

                                                    // After redistribution, a heating ratio above the
                                                    // upper limit rejects the model.
                                                    if (Outdr_ARatio > Ratio)
                                                    {
                                                        Allow_OrderUP = -1;
                                                        b_Exit = true;
                                                        break;
                                                    }
                                                    LoadTemp_H = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(LoadTemp_H));

                                                    dlst_Rtn[7] = STC_GLB.Cnvrt_Double(cnv.doundDegDispUnit(dlst_Rtn[7]));
                                                    AO_ActCapa_HC = Outdr_ARatio;
                                                    if (AO_ActCapa_HC < 100)
                                                    {
                                                        AO_ActCapa_HC = 100;
                                                    }
                                                    get_OutdoorActCapacity_Table(outdrtype, CurrrentModel.ToString(), 1, AO_ActCapa_HC, LoadTemp_H, dlst_Rtn[7], out AO_ActCapa_HC);

                                                    Calc_PipeLengthCoeffient_FM("H", pdr_Outdoor, pdt_Indoor, pb_default, out SCCoeff);
                                                    AO_ActCapa_HC *= SCCoeff;

                                                    // Below 100 percent load, heating capacity is capped
                                                    // at the indoor heating total.
                                                    if (Outdr_ARatio < 100)
                                                    {
                                                        if (AO_ActCapa_HC > dlst_Rtn[4])
                                                        {
                                                            AO_ActCapa_HC = dlst_Rtn[4];
                                                        }
                                                    }
                                                }
                                                else if (Allow_DOWN < 0)
                                                {
                                                    break;
                                                }
                                            } while (true);

                                            if (!b_Exit)
                                            {
                                                SubMessageOut(3, "There is no large any further indoor unit. ");
                                                Allow_OrderUP = -1;
                                            }
                                        }
                                        else
                                        {
                                            Allow_OrderUP = -1;
                                        }
                                    }
                                    else
                                    {
                                        Allow_OrderUP = 0;
                                        if (Outdr_ARatio < 100 && AO_ActCapa_HC > dlst_Rtn[4])
                                        {
                                            AO_ActCapa_HC = dlst_Rtn[4];
                                        }
                                    }
                                }
                            }
                        }
                            // This is the only place a model is accepted. Its spec values are
                            // copied, which stops the search.
                            if (Allow_OrderUP == 0) {
                                dr_OutSpecInfo.ItemArray = _dr.ItemArray;
                                break;
                            }
                        
                    }
                }


            // The message names the last model that passed the indoor-count filter. It shows 0 if
            // none did.
            if(Allow_OrderUP != 0)
            {
                SubMessageOut(3, string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}", CurrrentModel.ToString()));
            }
            // When the search stopped on a too-low ratio, the indoor table from before that
            // model's reset is restored. In every case the caller's ref ends up pointing at a new
            // copy.
            if (b_Decided)
            {
                if (old_Indoor == null)
                {
                    pdt_Indoor = pdt_Indoor.Copy();
                }
                else
                {
                    pdt_Indoor = old_Indoor.Copy();
                }
            }
            else
            {
                pdt_Indoor = pdt_Indoor.Copy();
            }

            // The status is provisionally 0 and is overwritten with 2 further down when no model
            // was accepted.
            pdr_Outdoor["Outdr_Status"] = 0;
            // A pinned model number is never replaced by the spec lookup.
            if (pdr_Outdoor["MA_Flag"].ToString()!="1")
            {
                pdr_Outdoor["Outdr_Model"] = dr_OutSpecInfo["Outdr_Model"];
            }
            // The display name is looked up only when the model is numeric text, using the brand
            // from the first preferences row.
            if(STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()))
            {
                pdr_Outdoor["xModelName"] = STC_GLB.mgo_Dba.Get_OutdoorModelName(pdr_Outdoor["Outdr_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            }
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(Outdr_DRatio, 1);
            pdr_Outdoor["ActCapa_C"] = AO_ActCapa_TC;
            pdr_Outdoor["ActCapa_H"] = AO_ActCapa_HC;
            pdr_Outdoor["ActCapa_SC"] = AO_ActCapa_SC;
            pdr_Outdoor["Rer_TC"] = dr_OutSpecInfo["C_Capa"];
            pdr_Outdoor["Rer_HC"] = dr_OutSpecInfo["H_Capa"];

            // The totals list is empty only when no model got as far as CalcTotalCapacity_DBT, so
            // every total is then written as 0.
            if(dlst_Rtn.Count > 0)
            {
                pdr_Outdoor["IndrTemp_C"] = dlst_Rtn[6];
                pdr_Outdoor["IndrTemp_H"] = dlst_Rtn[7];
                pdr_Outdoor["Act_IndrTC"] = dlst_Rtn[3];
                pdr_Outdoor["Act_IndrSC"] = dlst_Rtn[5];
                pdr_Outdoor["Act_IndrHC"] = dlst_Rtn[4];
                pdr_Outdoor["Rer_IndrTC"] = dlst_Rtn[0];
                pdr_Outdoor["Rer_IndrSC"] = dlst_Rtn[2];
                pdr_Outdoor["Rer_IndrHC"] = dlst_Rtn[1];
            }
            else
            {
                pdr_Outdoor["IndrTemp_C"] = 0;
                pdr_Outdoor["IndrTemp_H"] = 0;
                pdr_Outdoor["Act_IndrTC"] = 0;
                pdr_Outdoor["Act_IndrSC"] = 0;
                pdr_Outdoor["Act_IndrHC"] = 0;
                pdr_Outdoor["Rer_IndrTC"] = 0;
                pdr_Outdoor["Rer_IndrSC"] = 0;
                pdr_Outdoor["Rer_IndrHC"] = 0;
            }


            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);
            // For a failure with ratio 0, meaning no model was evaluated, an unpinned model and
            // its name are cleared. Otherwise they are cleared only when the model is already
            // empty or "0", so a pinned model stays.
            if (Allow_OrderUP!=0)
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                if (Outdr_DRatio == 0)
                {
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
                else if (pdr_Outdoor["Outdr_Model"].ToString() == "" || pdr_Outdoor["Outdr_Model"].ToString() == "0")
                {
                    pdr_Outdoor["Outdr_Model"] = 0;
                    pdr_Outdoor["xModelName"] = "";
                }
            }

            // ActPLength and its feet value are overwritten only when the first cooling
            // pipe-length call ran and returned a nonzero length.
            if (f_Rtn != 0)
            {
                pdr_Outdoor["ActPLength"] = f_Rtn;
                pdr_Outdoor["ActPLength_ft"] = cnv.CnvertStd2ftLemgth(f_Rtn);
            }

            return;
        }

        /// <summary>
        /// OutdoorSystemizedCalc_SN
        /// </summary>
        /// <param name="pdr_Outdoor">pdr_Outdoor</param>
        /// <param name="pdt_Indoor">pdt_Indoor</param>
        public void OutdoorSystemizedCalc_SN(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // With no indoor units the row is returned untouched.
            if (pdt_Indoor.Rows.Count == 0)
            {
                return;
            }

            // 外機タイプ指定セット
            Utils._ArgOutdrType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);
            Set_Alternative_OutdrType(ref pdr_Outdoor);

            UnitConversion cnv = new UnitConversion();

            // Add 07/16/2015  外機選択ロジック変更
            if (IndoorSelection_SN(pdr_Outdoor, pdt_Indoor) == false)
            {
                pdr_Outdoor["Outdr_Status"] = 2;
                CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);
                return;
            }

            // The model number is read from the row after selection. The spec lookup must return
            // at least one row, because row 0 is read without a check.
            string ps_RtnModel = pdr_Outdoor["Outdr_Model"].ToString();
            DataTable dt_OutSpecInfo = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ps_RtnModel));

            pdr_Outdoor["Outdr_Status"] = 0;
            // Brand "1" takes the OutDR_Name_G column and every other brand takes OutDR_Name_F.
            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == 1.ToString())
            {
                pdr_Outdoor["xModelName"] = dt_OutSpecInfo.Rows[0]["OutDR_Name_G"].ToString();
            }
            else
            {
                pdr_Outdoor["xModelName"] = dt_OutSpecInfo.Rows[0]["OutDR_Name_F"].ToString();
            }
            // This path always reports a connection ratio of 100, without computing one.
            pdr_Outdoor["ActConnect"] = 100;

            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);
        }

        /// <summary>
        /// Calc_PipeLengthCoeffient_FM (Begin)
        /// </summary>
        /// <param name="HC_Kind"></param>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pd_Coeff"></param>
        /// <returns></returns>
        public double Calc_PipeLengthCoeffient_FM(string HC_Kind, DataRow pdr_Outdoor, DataTable pdt_Indoor, bool pb_default, out double pd_Coeff)
        {
            // Returns the pipe length and sets the correction coefficient through pd_Coeff. The
            // coefficient starts at 1, so that value comes back if nothing lowers it.
            double d_ActPPLength = 0;  
            pd_Coeff = 1;

            List<_PPLength> dlst_PPLength = new List<_PPLength>();
            UnitConversion cnv = new UnitConversion();

            // A unit setting of 1 means the pipe layout is read from the feet column. Any other
            // value reads the standard length column.
            int i_UnitSystem = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());        // 単位設定

            string ps_OutdrIndex = pdr_Outdoor["Outdr_Index"].ToString();

            // The entered layout is used only when pipe input is flagged "1" and the default mode
            // is off. Otherwise the stored length and the default-layout coefficient are used.
            if (pdr_Outdoor["PipeInFlg"].ToString() == "1" && !pb_default)
            {
                bool b_Sccessed = true;

                // Consecutive connection rows with the same CnectOrder add their lengths into
                // dbl_MainPP. When the order changes, the finished group becomes one entry with
                // its branch length from Get_PipeLength_FM.
                DataView dv_con = CM.MakeDtView_Connect(ps_OutdrIndex);
                string prvCnctOrder = "";
                double dbl_MainPP = 0;
                _PPLength _lst;
                bool b_exist = false;
                foreach (DataRowView dr in dv_con)
                {
                    string ps_CnctOrder = dr["CnectOrder"].ToString();

                    DataView dv = new DataView(pdt_Indoor);
                    dv.RowFilter = "CnectOrder =" + ps_CnctOrder;

                    // Connection orders that have no matching indoor row are ignored entirely.
                    if (dv.Count > 0)
                    {
                        if (prvCnctOrder != "")
                        {
                            if (prvCnctOrder != dr["CnectOrder"].ToString())
                            {
                                _lst = new _PPLength();
                                _lst.Order = STC_GLB.Cnvrt_int(0, prvCnctOrder);
                                _lst.MainPP = dbl_MainPP;
                                _lst.CrntPP = Get_PipeLength_FM(ps_OutdrIndex, prvCnctOrder, "-1");

                                dlst_PPLength.Add(_lst);

                                b_exist = false;
                                dbl_MainPP = 0;

                                // A zero branch or main length abandons the entered layout, and
                                // the else branch below falls back to defaults.
                                if (_lst.CrntPP == 0 || _lst.MainPP == 0)
                                {
                                    b_Sccessed = false;
                                    break;
                                }
                            }
                        }

                        DataView dv_Dan = new DataView(Utils._dstOutdoor.Tables[3]);
                        // Table 3 supplies the length of the branch point named by DanInfo and Dan
                        // for this outdoor unit. For example, 5.0 here plus 2.0 from the same-dan
                        // lookup makes 7.0.
                        dv_Dan.RowFilter = "Outdr_Index = " + ps_OutdrIndex + " And CnectOrder = " + dr["DanInfo"].ToString() + " And Dan = " + dr["Dan"].ToString();

                        if (dv_Dan.Count > 0)
                        {
                            if (i_UnitSystem == 1)
                            {
                                // Pipe Length ft -> Foot
                                double feet = cnv.fraction2decimal(dv_Dan[0]["Plength_ft"].ToString());
                                dbl_MainPP += feet;
                            }
                            else
                            {
                                dbl_MainPP += STC_GLB.Cnvrt_Double(dv_Dan[0]["Plength"].ToString());
                            }
                        }
                        dbl_MainPP += get_SameDanInfoLength(ps_OutdrIndex, dr["CnectOrder"].ToString(), dr["Dan"].ToString(), dr["DanInfo"].ToString());

                        prvCnctOrder = dr["CnectOrder"].ToString();
                        b_exist = true;
                    }

                }

                // The last group has no following order change to close it, so it is stored here.
                if (b_exist)
                {
                    _lst = new _PPLength();
                    _lst.Order = STC_GLB.Cnvrt_int(0, prvCnctOrder);
                    _lst.MainPP = dbl_MainPP;
                    _lst.CrntPP = Get_PipeLength_FM(ps_OutdrIndex, prvCnctOrder, "-1");

                    dlst_PPLength.Add(_lst);

                    if (_lst.CrntPP == 0 || _lst.MainPP == 0)
                    {
                        b_Sccessed = false;
                    }
                }

                if (b_Sccessed)
                {
                    double dbCrntPP = 0;
                    double dbl_HPos = 1;
                    double dbmaxActPPLength = 0;

                    foreach (_PPLength item in dlst_PPLength)
                    {
                        string i_model = get_IndoorModel(ps_OutdrIndex, pdt_Indoor, item.Order);
                        string i_CD = STC_GLB.mgo_Dba.Get_IndoorModelCD(i_model).ToString();
                        double Wk_Coeff = 0;

                        // Both lookups return percentages. For example, 98 and 95 become 0.98 and
                        // 0.95, and their product is 0.931.
                        STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, i_CD, item.CrntPP, out Wk_Coeff);
                        Wk_Coeff = Wk_Coeff / 100;

                        // 立上り長さに対する補正係数の取得
                        double Wk_Coeff_H = 0;
                        STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, item.MainPP, out Wk_Coeff_H);
                        Wk_Coeff_H = Wk_Coeff_H / 100;

                        // The coefficient is the smallest product over all entries. It starts at
                        // 1, so it never exceeds 1.
                        if (dbl_HPos > Wk_Coeff * Wk_Coeff_H)
                        {
                            dbl_HPos = Wk_Coeff * Wk_Coeff_H;
                        }

                        // The reported length is the longest main-plus-branch total. For example,
                        // entries of 7 + 4 and 3 + 10 give 13.
                        dbCrntPP = item.MainPP + item.CrntPP;
                        if (dbCrntPP > dbmaxActPPLength)
                        {
                            dbmaxActPPLength = dbCrntPP;
                        }
                    }

                    pd_Coeff = dbl_HPos;
                    d_ActPPLength = dbmaxActPPLength;

                }
                else
                {
                    // A layout with a zero length falls back to the stored length and the
                    // default-layout coefficient.
                    d_ActPPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                    // Add07/14/2020: デフォルト以外の外機配管長さの場合は配管長計算を見直し
                    pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, d_ActPPLength, pdt_Indoor);
                }

            }
            else
            {
                d_ActPPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, d_ActPPLength, pdt_Indoor);

            }            
            return d_ActPPLength;
        }

        /// <summary>
        /// Calc_PipeLengthCoeffient_FM 
        /// [Ver51]Calc_PipeLengthCoeffient_FM_Old (Begin)
        /// </summary>
        /// <param name="HC_Kind"></param>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pd_Coeff"></param>
        /// <returns></returns>
        public double Calc_PipeLengthCoeffient_FM_Old(string HC_Kind, DataRow pdr_Outdoor, DataTable pdt_Indoor, bool pb_default, out double pd_Coeff)
        {
            // Earlier form of the pipe-length calculation. Only entries whose main length equals
            // the longest main length contribute a branch coefficient, and main lengths are read
            // as integers with no feet handling.
            double d_ActPPLength = 0;
            pd_Coeff = 1;

            List<_PPLength> dlst_PPLength = new List<_PPLength>();

            string ps_OutdrIndex = pdr_Outdoor["Outdr_Index"].ToString();

            
            if (pdr_Outdoor["PipeInFlg"].ToString() == "1" && !pb_default)
            {
                bool b_Sccessed = true;

                DataView dv_con = CM.MakeDtView_Connect(ps_OutdrIndex);
                string prvCnctOrder = "";
                double dbl_MainPP = 0;
                double dbmaxActPPLength = 0;

                _PPLength _lst;
                bool b_exist = false;
                foreach (DataRowView dr in dv_con)
                {
                    string ps_CnctOrder = dr["CnectOrder"].ToString();

                    DataView dv = new DataView(pdt_Indoor);
                    dv.RowFilter = "CnectOrder =" + ps_CnctOrder;

                    if (dv.Count > 0)
                    {
                        if (prvCnctOrder != "")
                        {
                            if (prvCnctOrder != dr["CnectOrder"].ToString())
                            {
                                _lst = new _PPLength();
                                _lst.Order = STC_GLB.Cnvrt_int(0, prvCnctOrder);
                                _lst.MainPP = dbl_MainPP;
                                _lst.CrntPP = Get_PipeLength_FM(ps_OutdrIndex, prvCnctOrder, "-1");

                                dlst_PPLength.Add(_lst);
                                // The longest main length is tracked while the groups are built,
                                // so the second pass can pick only the entries that reach it.
                                if (dbmaxActPPLength < dbl_MainPP)
                                {
                                    dbmaxActPPLength = dbl_MainPP;
                                }
                                b_exist = false;
                                dbl_MainPP = 0;

                                if (_lst.CrntPP == 0 || _lst.MainPP == 0)
                                {
                                    b_Sccessed = false;
                                    break;
                                }
                            }
                        }

                        DataView dv_Dan = new DataView(Utils._dstOutdoor.Tables[3]);
                        dv_Dan.RowFilter = "Outdr_Index = " + ps_OutdrIndex + " And CnectOrder = " + dr["DanInfo"].ToString() + " And Dan = " + dr["Dan"].ToString();

                        if (dv_Dan.Count > 0)
                        {
                            dbl_MainPP += STC_GLB.Cnvrt_int(0, dv_Dan[0]["Plength"].ToString());
                        }

                        dbl_MainPP += get_SameDanInfoLength(ps_OutdrIndex, dr["CnectOrder"].ToString(), dr["Dan"].ToString(), dr["DanInfo"].ToString());

                        prvCnctOrder = dr["CnectOrder"].ToString();
                        b_exist = true;
                    }

                }

                if (b_exist)
                {

                    _lst = new _PPLength();
                    _lst.Order = STC_GLB.Cnvrt_int(0, prvCnctOrder);
                    _lst.MainPP = dbl_MainPP;
                    _lst.CrntPP = Get_PipeLength_FM(ps_OutdrIndex, prvCnctOrder, "-1");

                    dlst_PPLength.Add(_lst);
                    if (dbmaxActPPLength < dbl_MainPP)
                    {
                        dbmaxActPPLength = dbl_MainPP;
                    }
                    if (_lst.CrntPP == 0 || _lst.MainPP == 0)
                    {
                        b_Sccessed = false;
                    }
                }

                if (b_Sccessed)
                {
                    double dbl_CrntPP = 0;
                    double dbl_HPos = 1;
                  
                    foreach (_PPLength item in dlst_PPLength)
                    {
                        // Among entries with the longest main length, the smallest branch
                        // coefficient wins. A tie keeps the longer branch, which is then added to
                        // the reported length.
                        if (dbmaxActPPLength == item.MainPP)
                        {
                            // キャピラリ
                            // 機型の取得
                            string i_model = get_IndoorModel(ps_OutdrIndex, pdt_Indoor, item.Order);
                            // 機型の能変値取得
                            string i_CD = STC_GLB.mgo_Dba.Get_IndoorModelCD(i_model).ToString();
                            // 冷媒配管長さ補正
                            double Wk_Coeff = 0;

                            STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, i_CD, item.CrntPP, out Wk_Coeff);
                            Wk_Coeff = Wk_Coeff / 100;
                             
                            if (dbl_HPos > Wk_Coeff )
                            {
                                dbl_HPos = Wk_Coeff;
                                dbl_CrntPP = item.CrntPP;
                            }
                            else if (dbl_HPos == Wk_Coeff && dbl_CrntPP < item.CrntPP)
                            {
                                dbl_CrntPP = item.CrntPP;
                            }

                        }
                    }
                    double dbl_MainCoeff = 0;
                    STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, dbmaxActPPLength, out dbl_MainCoeff);


                    // The coefficient is the branch coefficient times the main coefficient for the
                    // longest main length. For example, 0.98 × 95 / 100 = 0.931.
                    pd_Coeff = dbl_HPos * dbl_MainCoeff / 100;
                    // The reported length is the longest main length plus the chosen branch. For
                    // example, 12 + 6 gives 18.
                    d_ActPPLength = dbmaxActPPLength + dbl_CrntPP;

                }
                else
                {
                    // 配管長を取得
                    d_ActPPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                    // Add07/14/2020: デフォルト以外の外機配管長さの場合は配管長計算を見直し
                    pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, d_ActPPLength, pdt_Indoor);
                }

            }
            else
            {
                d_ActPPLength = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
                pd_Coeff = Calc_DefaultPipeLengthCoeffient_FM(HC_Kind, d_ActPPLength, pdt_Indoor);
               
            }
            return d_ActPPLength;
        }

      

        /// <summary>
        /// Calc_DefaultPipeLengthCoeffient_FM
        /// デフォルト初期配管長(基本パイプが立ち上がり長さ+3m、  20m以下は5m-合計、20m以上は15m -立ち上がり)
        /// </summary>
        /// <param name="HC_Kind"></param>
        /// <param name="pd_ActPPLength"></param>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        private double Calc_DefaultPipeLengthCoeffient_FM(string HC_Kind, double pd_ActPPLength, DataTable pdt_Indoor)
        {
            UnitConversion cnv = new UnitConversion();
            // Two layouts of the same total length are compared and the smaller coefficient is
            // used, capped at 1.
            double d_Coeff = 1;
            
                // Layout one puts 3 m on the branch and the rest on the main run. Lengths are
                // converted from metres to the standard unit first.
                double dbl_defaultPipeLength = cnv.Cnvertm2StdLemgth("3.0");
                double dbl_MainCoeff = 0;
                STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, (pd_ActPPLength - dbl_defaultPipeLength), out dbl_MainCoeff);

                double d_Coeff1 = 0;
                // Start 06/15/2015         ＜室内機での冷媒配管長に関する係数’余裕を追なう処理＞修正
                d_Coeff1 = Calc_Default_MinCoeff(HC_Kind, dbl_defaultPipeLength, pdt_Indoor);

                d_Coeff1 = d_Coeff1 * dbl_MainCoeff / 100;
                double d_Coeff2 = 0;
                // Layout two, for 20 m or less, puts 5 m on the main run and the rest on the
                // branch. Above 20 m it puts 15 m on the branch and the rest on the main run. For
                // example, 30 m gives a 15 m main run and a 15 m branch.
                if (pd_ActPPLength <= cnv.Cnvertm2StdLemgth("20.0"))
                {
                    STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, cnv.Cnvertm2StdLemgth("5.0"), out dbl_MainCoeff);
                    d_Coeff2 = Calc_Default_MinCoeff(HC_Kind, (pd_ActPPLength - cnv.Cnvertm2StdLemgth("5.0")), pdt_Indoor);
                    d_Coeff2 = d_Coeff2 * dbl_MainCoeff / 100;
                }
                else
                {
                    d_Coeff2 = Calc_Default_MinCoeff(HC_Kind, cnv.Cnvertm2StdLemgth("15.0"), pdt_Indoor);
                    STC_GLB.mgo_Dba.Get_MainPPLengthCoeff(HC_Kind, (pd_ActPPLength - cnv.Cnvertm2StdLemgth("15.0")), out dbl_MainCoeff);
                    d_Coeff2 = d_Coeff2 * dbl_MainCoeff / 100;
                }

                // For example, coefficients of 0.90 from layout one and 0.9215 from layout two
                // give 0.90.
                if (d_Coeff1 < d_Coeff2)
                {
                    d_Coeff = d_Coeff1;
                }
                else
                {
                    d_Coeff = d_Coeff2;
                }

                if (d_Coeff > 1)
                {
                    d_Coeff = 1;
                }
            
            return d_Coeff;
        }

        /// <summary>
        /// Calc_Default_MinCoeff
        /// Get Min Coeff by Indoor Model and PP Length
        /// </summary>
        /// <param name="HC_Kind"></param>
        /// <param name="pd_PPLength"></param>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        private double Calc_Default_MinCoeff(string HC_Kind, double pd_PPLength, DataTable pdt_Indoor)
        {
            // Returns the smallest branch coefficient across all indoor units as a fraction. It
            // starts at 1, so an empty table gives 1 and the result never exceeds 1.
            double d_Rtn = 1;

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                // 室内機冷媒配管長さ補正
                string i_CD = STC_GLB.mgo_Dba.Get_IndoorModelCD(dr_Indoor["INDR_Model"].ToString()).ToString();
                double Wk_Coeff = 0;

                // The coefficient depends on each unit's model CD and the given branch length. The
                // minimum therefore follows the unit that loses the most.
                STC_GLB.mgo_Dba.Get_BrnchPPLengthCoeff(HC_Kind, i_CD, pd_PPLength, out Wk_Coeff);

                Wk_Coeff = Wk_Coeff / 100;

                if (d_Rtn > Wk_Coeff)
                {
                    d_Rtn = Wk_Coeff;
                }
            }

            return d_Rtn;
        }

        /// <summary>
        /// get_SameDanInfoLength
        /// (SPConnection)
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="ps_CnectOrder"></param>
        /// <param name="ps_Dan"></param>
        /// <param name="ps_Daninfo"></param>
        /// <returns></returns>
        private double get_SameDanInfoLength(string ps_OtdrIdx, string ps_CnectOrder, string ps_Dan, string ps_Daninfo)
        {
            double d_rtnLength = 0;
            DataView dv_DanInfo = new DataView(Utils._dstOutdoor.Tables[1]);
            // The filter matches rows for the same outdoor unit and Dan and DanInfo with SPInfo 1.
            // It excludes CnectOrder 1 and rows whose CnectOrder equals their DanInfo, and allows
            // CnectOrder values up to the given one.
            dv_DanInfo.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder <= " + ps_CnectOrder + " And CnectOrder <> 1 And Dan = " + ps_Dan + " And DanInfo = " + ps_Daninfo + " And SPInfo = 1 And CnectOrder <> DanInfo";
            if (dv_DanInfo.Count > 0)
            {
                // Only the first matching row, in table order, is used. With no match the added
                // length is 0.
                d_rtnLength = Get_PipeLength_FM(ps_OtdrIdx, dv_DanInfo[0]["CnectOrder"].ToString(), dv_DanInfo[0]["Dan"].ToString());
            }
            return d_rtnLength;
            
        }

        #endregion

    }
}
