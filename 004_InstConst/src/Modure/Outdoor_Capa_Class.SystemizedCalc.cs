/*
 * Picks an outdoor unit model for the indoor units connected to it, and writes the chosen model,
 * connection ratios and capacities back into the outdoor row. OutdoorSystemizedCalc is the entry
 * point. It runs OutdoorSystemizedCalc_Body on copies of the outdoor row and indoor table, and for
 * non-V3 types may run it a second time. It then keeps whichever result Need_ExceptSmallIndoor and
 * the selection order favour. The body walks outdoor spec rows in turn, checking each for
 * low-temperature limits, connection-ratio limits and actual capacity, and redistributes indoor
 * units in loops until a model is accepted or dropped. The remaining methods interpolate fan spec
 * rows over static pressure, or rebuild an indoor table in connection order; shared state lives in
 * Utils._Series, Utils._ArgOutdrType, Utils._errorIndex, Utils._errorMessage and gd_recPct.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Inst_Const.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// 風量制限値を取得する
        /// </summary>
        /// <param name="pdr_Indoor"></param>
        /// <param name="TblName"></param>
        /// <param name="pd_C_Coeff"></param>
        /// <param name="pd_H_Coeff"></param>
        /// <returns></returns>
        public int AIrFlowRestriction(DataRow pdr_Indoor, string TblName, 
            out double pd_C_Coeff, out double pd_H_Coeff)
        {
            // Coefficients start at 1 so that callers can multiply by them even when no
            // restriction applies.
            pd_C_Coeff = 1;
            pd_H_Coeff = 1;
            // Return code 0 is what each of the three early exits below reports: no restriction
            // check was made, and both coefficients stay at 1.
            int out_RtnCd = 0;

            // オプション選定をしているか
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                // オプション選定をしていない
                return out_RtnCd;
            }

            // The indoor type number read from the row is the key for the airflow-display check
            // that follows.
            int intIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Type"].ToString());
            // Is_dispAirFlow decides, from the indoor type and the current series, whether airflow
            // applies to this unit at all; if not, no fan lookup is made.
            if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(intIndrType, Utils._Series))
            {
                return out_RtnCd;
            }

            // The fan spec queries need a table name, so an empty one ends the check here with
            // code 0 instead of -1.
            if (TblName == "")
            {
                return out_RtnCd;
            }

            // From here -1 means no fan spec row was found for this static pressure; 1 means
            // airflow is restricted and the coefficients were interpolated.
            out_RtnCd = -1;	// ファン仕様が取得できない場合、-1を返す
            // The static pressure stays a string for the two queries and is only converted to a
            // number after both spec rows are found.
            string pStcPress = pdr_Indoor["Pressure"].ToString();

            // Order 1 and 2 fetch the spec rows below and above the pressure, so values between
            // them are interpolated linearly.
            DataTable dt_Fan_Min = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, TblName, pStcPress, 1);

            // Both the lower and the upper spec row must exist; if either query comes back empty,
            // the method returns the -1 set above and the coefficients stay 1.
            if (dt_Fan_Min.Rows.Count > 0)
            {
                DataTable dt_Fan_Max = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, TblName, pStcPress, 2);

                if (dt_Fan_Max.Rows.Count > 0)
                {
                    #region "1br defined V3"
                    // Every value is read through Cnvrt_Double from its string form, so the spec
                    // columns and the indoor row may hold text or numbers.
                    double pdStcPress = 0;
                    double pdAirFlow = 0;
                    double p_StcPress_L = 0;
                    double p_AirFlow_L = 0;
                    double p_StcPress_H = 0;
                    double p_AirFlow_H = 0;
                    double p_AirFlow_n = 0;

                    pdStcPress = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pStcPress);
                    pdAirFlow = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Indoor["AirFlow"].ToString());
                    p_StcPress_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["StcPress"].ToString());
                    p_AirFlow_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["AirFlow"].ToString());
                    p_StcPress_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["StcPress"].ToString());
                    p_AirFlow_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["AirFlow"].ToString());
                    // LineApproximation takes the low pressure, the high pressure, the value at
                    // each of them, and finally the unit's own pressure; the result is the fan's
                    // airflow at this pressure.
                    p_AirFlow_n = ClsSTC_GLB.STC_GLB.LineApproximation(p_StcPress_L, p_StcPress_H, p_AirFlow_L, p_AirFlow_H, pdStcPress);
                    // 求めた候補以下の場合は、風量制限あり
                    if (pdAirFlow <= p_AirFlow_n)
                    {
                        double p_AC_Coeff_L = 0;
                        double p_AC_Coeff_H = 0;
                        p_AC_Coeff_L = 0;
                        p_AC_Coeff_H = 0;
                        // The cooling coefficient comes from the AC_Coeff column of the two spec
                        // rows, interpolated on the same pressure points as the airflow.
                        p_AC_Coeff_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["AC_Coeff"].ToString());
                        p_AC_Coeff_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["AC_Coeff"].ToString());
                        pd_C_Coeff = ClsSTC_GLB.STC_GLB.LineApproximation(p_StcPress_L, p_StcPress_H, p_AC_Coeff_L, p_AC_Coeff_H, pdStcPress);
                        // The same two locals are reused for the heating coefficient, now filled
                        // from the AH_Coeff columns.
                        p_AC_Coeff_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["AH_Coeff"].ToString());
                        p_AC_Coeff_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["AH_Coeff"].ToString());
                        pd_H_Coeff = ClsSTC_GLB.STC_GLB.LineApproximation(p_StcPress_L, p_StcPress_H, p_AC_Coeff_L, p_AC_Coeff_H, pdStcPress);
                        // Code 1 tells the caller that both out parameters now hold interpolated
                        // coefficients instead of 1.
                        out_RtnCd = 1;
                    }
                    #endregion
                }
            }
            // At this point the code is 0 from an early exit, -1 when a spec row was missing or
            // the airflow lies above the curve, or 1 when restricted.
            return out_RtnCd;
        }

        /// <summary>
        /// Air Flow 処理
        /// </summary>
        /// <param name="pdr_Indoor"></param>
        /// <param name="TblName"></param>
        /// <param name="AirFlow_H"></param>
        /// <param name="AirFlow_L"></param>
        /// <returns></returns>
        public bool Calc_AIrFlow_HiLow(DataRow pdr_Indoor, string TblName, out double AirFlow_H, out double AirFlow_L)
        {
            // -999 marks a value that was not calculated; AirFlow_L stays -999 when either spec
            // row has no AirFlow_L.
            AirFlow_H = -999;
            AirFlow_L = -999;

            // オプション選定をしているか
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                // When the option is not selected, false is returned and both airflow outputs keep
                // -999.
                return false;
            }

            // ### 008 VAM-V対応
            int intIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Type"].ToString());
            // This is the same indoor-type airflow check as in AIrFlowRestriction. Unlike there,
            // an empty TblName is not tested first but goes straight into the queries.
            if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(intIndrType, Utils._Series))
            {
                // Air Flow 表示しないもの
                return false;
            }

            // The pressure string drives both order lookups; order 1 gives the lower spec row and
            // order 2 the upper one.
            string pStcPress = pdr_Indoor["Pressure"].ToString();
            DataTable dt_Fan_Min = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, TblName, pStcPress, 1);
            if (dt_Fan_Min.Rows.Count > 0)
            {
                DataTable dt_Fan_Max = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, TblName, pStcPress, 2);
                // If either spec row is missing, the method skips the calculation but still
                // returns true.
                if (dt_Fan_Max.Rows.Count > 0)
                {
                    double pdStcPress;
                    double p_StcPress_L;
                    double p_AirFlow_L;
                    double p_StcPress_H;
                    double p_AirFlow_H;

                    // The p_StcPress_L and _H locals are the pressures of the lower and upper spec
                    // rows, not low and high airflow values.
                    pdStcPress = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pStcPress);
                    p_StcPress_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["StcPress"].ToString());
                    p_AirFlow_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["AirFlow"].ToString());
                    p_StcPress_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["StcPress"].ToString());
                    p_AirFlow_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["AirFlow"].ToString());
                    // AirFlow_H is the AirFlow column interpolated at the unit's static pressure.
                    AirFlow_H = ClsSTC_GLB.STC_GLB.LineApproximation(p_StcPress_L, p_StcPress_H, p_AirFlow_L, p_AirFlow_H, pdStcPress);

                    // DBNull.ToString() returns an empty string, so a null AirFlow_L cell in
                    // either row also takes this branch.
                    if (dt_Fan_Min.Rows[0]["AirFlow_L"].ToString() == "" || dt_Fan_Max.Rows[0]["AirFlow_L"].ToString() == "")
                    {
                        AirFlow_L = -999;
                    }
                    else
                    {
                        // The two airflow locals are reused for the AirFlow_L column, and the same
                        // pressure points give the low-mode value.
                        p_AirFlow_L = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Min.Rows[0]["AirFlow_L"].ToString());
                        p_AirFlow_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Fan_Max.Rows[0]["AirFlow_L"].ToString());
                        AirFlow_L = ClsSTC_GLB.STC_GLB.LineApproximation(p_StcPress_L, p_StcPress_H, p_AirFlow_L, p_AirFlow_H, pdStcPress);
                    }
                }
            }
            // Returns true even when no spec row matched, in which case both outputs stay -999.
            return true;
        }

        /// <summary>
        /// 室内ユニット情報を指定順（一番最初が室外ユニット）へ整理
        /// </summary>
        /// <param name="w_ConnectList"></param>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pdt_IndoorOriginl"></param>
        public void Set_Indoor2gdt_Indoor(List<string> w_ConnectList, DataTable pdt_Indoor, DataTable pdt_IndoorOriginl)
        {
            // for PC indoor
            Boolean PC_flg = false;
            // Index 0 of w_ConnectList is the outdoor unit, so PC_flgs[0] is never used; indoor
            // flags are stored by connection position.
            int[] PC_flgs = new int[w_ConnectList.Count];
            // If the outdoor row cannot be found, the name stays empty and an empty xOutdoor is
            // written to every imported row.
            string s_Outdr_UName = "";

            // Outdoor状態の取得
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { w_ConnectList[0], Utils._Series });
            // Rows.Find with a two-part key needs the outdoor table's primary key to be the index
            // and the series, in that order.
            if (dr != null)
            {
                // 名称
                s_Outdr_UName = dr["Outdr_UName"].ToString();
            }

            //PC の設定を退避
            for (int j = 0; j < w_ConnectList.Count; j++)
            {
                // Every slot starts at 0, so an indoor unit missing from pdt_Indoor gets
                // PercialFlg 0 later.
                PC_flgs[j] = 0;

                // Position 0 holds the outdoor unit's index, so only positions 1 and up are looked
                // up as indoor units.
                if (j != 0)
                {
                    // The indoor key is the numeric index plus the series, so each list entry from
                    // position 1 on must be an integer string for Convert.ToInt32.
                    DataRow dr_Ind = pdt_Indoor.Rows.Find(new object[] { Convert.ToInt32(w_ConnectList[j]), Utils._Series });
                    if (dr_Ind != null)
                    {
                        // The flags are saved here because the rows holding them are removed by
                        // the Clear call below.
                        PC_flgs[j] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ind["PercialFlg"].ToString());
                        // PC_flg records that at least one indoor row was found, and only then are
                        // PercialFlg values written back.
                        PC_flg = true;
                    }
                }
            }

            // 既存データを削除して、接続順に取り込み直す。
            pdt_Indoor.Rows.Clear();

            // CNT is both the position in w_ConnectList and the CnectOrder value written to each
            // row, so the first indoor unit gets order 1.
            int CNT = 0;
            foreach (string wstrConnectNo in w_ConnectList)
            {
                // 0:室外情報なのでスキップ
                if (CNT != 0)
                {
                    // Rows come from the original table, and their order in the connection list
                    // becomes CnectOrder 1..n.
                    DataRow dr_Src = pdt_IndoorOriginl.Rows.Find(new object[] { Convert.ToInt32(wstrConnectNo), Utils._Series });
                    // These assignments go to the row of pdt_IndoorOriginl, so the source table is
                    // changed as well as the rebuilt one.
                    dr_Src["Outdr_Index"] = Convert.ToInt32(w_ConnectList[0]);    // 室外ユニットの管理番号をセット
                    // For example, the list [outdoor 3, indoor 12, indoor 7] makes indoor 12 order
                    // 1 and indoor 7 order 2, both with Outdr_Index 3.
                    dr_Src["CnectOrder"] = CNT;                 //方向指定
                    dr_Src["xOutdoor"] = s_Outdr_UName;         // 室外ユニット名称
                    // PercialFlg is overwritten only if at least one indoor row was found before
                    // the clear.
                    if (PC_flg)
                    {
                        // PC_flgs is indexed by the same position CNT, so each unit gets back the
                        // flag it had before the clear.
                        dr_Src["PercialFlg"] = PC_flgs[CNT];    // PC flg
                    }
                    // ImportRow copies the row's values and row state into pdt_Indoor; the source
                    // row stays in pdt_IndoorOriginl.
                    pdt_Indoor.ImportRow(dr_Src);
                }
                CNT++;
            }
        }

        /// <summary>
        /// 室外機セレクト
        /// </summary>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        public void OutdoorSystemizedCalc(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
        {
            // 室外機未選定 ------------
            // 室内機が接続されていなければ 
            if (pdt_Indoor.Rows.Count == 0)
            {
                // With no indoor units there is nothing to select, so only the status and the
                // actual ratio are reset and the body is not run.
                pdr_Outdoor["Outdr_Status"] = 2;    // 室外機未決定
                pdr_Outdoor["ActConnect"] = 0d;     // 実容量比率
                // When MA_Flag is "1", the model chosen on the row is kept, and only the status
                // and ratio are cleared.
                if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                {
                    pdr_Outdoor["Outdr_Model"] = 0; // 室外機型式
                    pdr_Outdoor["xModelName"] = ""; // 機種名
                }
                return;
            }

            // 室外機を決定 前に前回データの削除
            // 室外機を決定する前に、工事仕様データだけは削除しなくてはいけない。
            CM.Delete_HeatExchgrCapa_Hold(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Index"].ToString()));

            // Both working rows are created from the shared outdoor table, so they have its
            // columns and can take the caller's ItemArray.
            DataRow wdr_Outdoor_C = Utils._dstOutdoor.Tables[0].NewRow();     // 室外ユニット　冷房用
            DataRow wdr_Outdoor_H = Utils._dstOutdoor.Tables[0].NewRow();     // 室外ユニット　暖房用
            // Cooling and heating work on separate copies so that the two selection runs do not
            // interfere with each other.
            wdr_Outdoor_C.ItemArray = pdr_Outdoor.ItemArray;
            // After these copies, neither run changes pdr_Outdoor directly; the caller's row is
            // overwritten only once a result is chosen.
            wdr_Outdoor_H.ItemArray = pdr_Outdoor.ItemArray;

            // The two indoor copies start out the same; they differ only through the pi_times
            // value (0 or 1) that each body run gets.
            DataTable wdt_Indoor_OmitSmallIndoor = pdt_Indoor.Copy();      // 要求接続率をオーバーする場合に使うため
            // The restriction columns are added only to the working copies and are removed from
            // the result before it is returned.
            wdt_Indoor_OmitSmallIndoor.Columns.Add("Cnect_Restrct", typeof(Int32));
            // The body and Need_ExceptSmallIndoor read Cnect_Restrct and Mixed_Restrict, so both
            // copies need the columns before the first run.
            wdt_Indoor_OmitSmallIndoor.Columns.Add("Mixed_Restrict", typeof(Int32));

            DataTable wdt_Indoor_Original = pdt_Indoor.Copy();
            wdt_Indoor_Original.Columns.Add("Cnect_Restrct", typeof(Int32));
            wdt_Indoor_Original.Columns.Add("Mixed_Restrict", typeof(Int32));

            double pReqPct;    // 要求接続率 
            double pReqPct_2;  // 要求接続率 

            // The first run always happens and uses the cooling-row copy with pi_times 0; its
            // return value decides later whether a rerun can replace it.
            int iRet = OutdoorSystemizedCalc_Body(0, ref wdr_Outdoor_C, ref wdt_Indoor_OmitSmallIndoor, out pReqPct);       // 小型室内機を除いたレコードでセレクト
            // gd_recPct holds the required connection ratio of whichever run is finally kept, and
            // is overwritten below if the rerun wins.
            gd_recPct = pReqPct;        // 要求接続率を退避

            // intReSlct 0 keeps the first run's row and table, and 1 takes the second run's.
            int intReSlct = 0;

            // Get_V3TypeFlag is read from the caller's row, not from a working copy, so the body's
            // changes to the type do not affect it.
            int intV3Type = DA.Get_V3TypeFlag(pdr_Outdoor["Outdr_Type"].ToString());
            // The full-indoor rerun happens only for types other than V3 (flag 1 or 2), and only
            // when Need_ExceptSmallIndoor asks for it.
            if (intV3Type != 1 && intV3Type != 2)
            {
                // Need_ExceptSmallIndoor looks at the first run's outdoor row and the indoor table
                // it returned, including its Cnect_Restrct values.
                if (Need_ExceptSmallIndoor(wdr_Outdoor_C, wdt_Indoor_OmitSmallIndoor, pReqPct))
                {
                    // The second run uses pi_times 1, the heating-row copy and the untouched full
                    // indoor copy, so it cannot see the first run's changes.
                    int retRoopOriginal = OutdoorSystemizedCalc_Body(1, ref wdr_Outdoor_H, ref wdt_Indoor_Original, out pReqPct_2);   // 全室内機型の計算
                    // Both models are looked up under the first run's outdoor type, so their
                    // selection orders can be compared directly.
                    int intOutdr_Type_C = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Outdoor_C["Outdr_Type"].ToString());
                    int intModel_C = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Outdoor_C["Outdr_Model"].ToString());
                    int intModel_H = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdr_Outdoor_H["Outdr_Model"].ToString());

                    // A smaller order comes earlier in the selection list. For example, first-run
                    // order 5 and rerun order 3 gives 3 < 5, so the rerun is taken.
                    int oo_idx1 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_Select_Order(Utils._Series, intOutdr_Type_C, intModel_C);
                    int oo_idx2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_Select_Order(Utils._Series, intOutdr_Type_C, intModel_H);

                    // The body returns 0 or -2 from its final return and -1 from its early exit,
                    // so >= 0 means a model was accepted.
                    if (retRoopOriginal >= 0) // 改め計算成功
                    {
                        // When both runs succeeded, the result depends only on the selection
                        // order; a tie keeps the first run.
                        if (iRet >= 0)
                        {
                            // 前の計算も成功した場合
                            // 機種の選定順を比較し、改めて計算の方が前なら改めて計算を採用する
                            if (oo_idx2 < oo_idx1)     // 機種の進化確認
                            {
                                // Taking the rerun also replaces the saved required ratio with the
                                // one from the second run.
                                intReSlct = 1;
                                gd_recPct = pReqPct_2;
                            }
                        }
                        else
                        {
                            // 前の計算で失敗した場合は改めて計算を採用する
                            intReSlct = 1;
                            // A failed first run followed by a successful rerun always switches to
                            // the rerun, whatever the selection order.
                            gd_recPct = pReqPct_2;
                        }
                    }
                }
            }

            // When the rerun was skipped or lost, the first run's copies go back to the caller;
            // this covers every V3 type.
            if (intReSlct == 0)
            {
                // Assigning ItemArray copies values into the caller's row, while the ref parameter
                // pdt_Indoor is pointed at a new table.
                pdr_Outdoor.ItemArray = wdr_Outdoor_C.ItemArray;
                pdt_Indoor = wdt_Indoor_OmitSmallIndoor.Copy();
            }
            else
            {
                // The rerun's row and full indoor table replace the caller's data in the same way.
                pdr_Outdoor.ItemArray = wdr_Outdoor_H.ItemArray;
                pdt_Indoor = wdt_Indoor_Original.Copy();
            }

            // フリー結線PC対応
            if (CM.IsInclude_FutureUnit(pdt_Indoor))
            {
                // When the chosen indoor table contains a future unit, SlmPPFlg is cleared on the
                // outdoor row.
                pdr_Outdoor["SlmPPFlg"] = 0;
            }

            //小型ユニット制限しない場合に追加した列を削除して返す。
            pdt_Indoor.Columns.Remove(pdt_Indoor.Columns["Cnect_Restrct"]);
            // After both removals the returned table has the same columns it had on entry.
            pdt_Indoor.Columns.Remove(pdt_Indoor.Columns["Mixed_Restrict"]);
        }

        /// <summary>
        /// 実容量にした時点で要求接続率をORしていれば小型室内機対象外を返す
        /// </summary>
        /// <param name="wdr_Outdoor"></param>
        /// <param name="wdt_Indoor"></param>
        /// <param name="pReqPct"></param>
        /// <returns>Is_Caliculation_Over_Needed : 小型室内機を省略したレコードで計算した実容量が要求能力を超えた</returns>
        private bool Need_ExceptSmallIndoor(DataRow wdr_Outdoor, DataTable wdt_Indoor, double pReqPct)
        {
            // The result stays false when Connect does not exceed the required ratio, when no row
            // has Cnect_Restrct set, or when an MA_Flag row ends the scan.
            var Is_Caliculation_Over_Needed = false;
            // A rerun is needed only when the requested ratio exceeds the required one and some
            // unit has Cnect_Restrct set. Any such unit that also has MA_Flag set cancels the
            // rerun.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdr_Outdoor["Connect"].ToString()) > pReqPct)
            {
                // 一度小型室内機を除いて、計算して、
                // 実容量が要求能力を超えれば改めて計算するので、
                foreach (DataRow dr in wdt_Indoor.Rows)
                {
                    // 小型室内機対象の場合のみ再チェック
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Cnect_Restrct"].ToString()) != 0)
                    {
                        // 小型室内機を含んで計算すれば実容量が要求能力を超える
                        Is_Caliculation_Over_Needed = true;
                        // 小型室内機を含めた上限型室内機がある場合は小型室内機を含んで計算すると、
                        // できなくなる可能性があるため除外
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) != 0)
                        {
                            // 小型室内機を除いて計算するとできなくなる問題を防ぐため除外
                            Is_Caliculation_Over_Needed = false;
                            // The break stops the scan, so a later restricted row cannot set the
                            // result back to true. For example, rows (Cnect_Restrct 1, MA_Flag 0)
                            // then (1, 1) give false.
                            break;
                        }
                    }
                }
            }
            // A row with MA_Flag set but Cnect_Restrct 0 never reaches the inner test, so it
            // cannot cancel the rerun.
            return Is_Caliculation_Over_Needed;
        }


        /// <summary>
        /// 室外機本体セレクト
        /// </summary>
        /// <param name="pi_times"></param>
        /// <param name="pdr_Outdoor"></param>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pd_req_Pct"></param>
        /// <returns></returns>
        public int OutdoorSystemizedCalc_Body(int pi_times, ref DataRow pdr_Outdoor, ref DataTable pdt_Indoor, out double pd_req_Pct)
        {
            // iRet holds the result for the candidate now being checked, and is -1 until a
            // candidate passes.
            int iRet = -1;
            // PercialFlg on the outdoor row decides both whether the SC redistribution runs and
            // whether partial-load percentages are written back at the end.
            int iPercialFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["PercialFlg"].ToString());
            // The -100 sentinel stays unless some candidate reports a capacity restriction, and
            // the final OAU_CntPct write depends on it.
            double dRestriction = -100;     // 室内機容量制限がある場合の、接続率ＭＡＸ値保存用
            // iRetSrch becomes -2 only when no model was accepted; otherwise it stays 0.
            int iRetSrch = 0;

            // pd_req_Pct is 0 on the early exit and ReqCnt at the normal end.
            pd_req_Pct = 0;

            // Utils._ArgOutdrType is shared state, and CalcTotalCapacity is given it later, so it
            // must be set before the indoor totals are calculated.
            Utils._ArgOutdrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            // The local copy of the type is passed to get_Outdoor_HrFlag_OutdrType inside the
            // candidate loop.
            int intArg_OutdrType = Utils._ArgOutdrType;

            // 代替型式の上書き
            Set_Alternative_IndrType(Utils._Series, ref pdt_Indoor);
            Set_Alternative_OutdrType(ref pdr_Outdoor);

            // This is the last model that passed the low-temperature checks, and it is used only
            // in the failure message.
            int wi_LastOutdrModel = 0;      // 最後に検討した室外機型式
            // One converter instance handles every temperature and length conversion and display
            // rounding in this method.
            UnitConversion VC = new UnitConversion();

            // 再表示配管算出機能 
            List<double> arySC = new List<double>();             // 下限値仮決め検索結果返し用

            // The flag is reset for each candidate and decides which saved indoor table is
            // returned after the loop.
            bool IsOmitSmallIndoorUnit = false;                 // 接続率小型室内機が含まれず計算した場合TRUE
            // This holds the indoor table as it was before the current candidate's snapshot; it
            // stays null if no candidate got that far.
            DataTable MemTbl_Indoor_OmitSmallIndoor = null;     // 接続率小型室内機をチェックしない番地計算テーブル

            //変数を宣言
            double ad_HeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
            // The height difference and the actual pipe length drive the pipe-length coefficient
            // lookups and the low-temperature position check.
            double ad_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());

            // Both coefficients default to 1, so a table or calculation that returns nothing
            // leaves the capacities unscaled.
            double gd_Cooling_coeff = 1;  // 前バージョン冷房用配管長係数(室外機吸込温度) 20090528
            double gd_Heating_coeff = 1;  // 前バージョン暖房用配管長係数(室外機吸込温度) 20090528
            string Pos = pdr_Outdoor["Position"].ToString();
            // 臨時データのような、Prepp, gPPCoeffが指定されていれば設置条件より優先する
            // 配管係数取得
            if (gC_PPCoeff > 0)
            {
                //室外機吸込温度・配管長係数
                gd_Cooling_coeff = gC_PPCoeff;
                // When gC_PPCoeff is positive, both given coefficients are used and none of the
                // lookups below run.
                gd_Heating_coeff = gH_PPCoeff;
            }
            else
            {
                // gb_F reports whether the cooling table lookup found a value; it is reused for
                // the heating lookup.
                bool gb_F = false;

                // Position "0" uses the height-plus-length cooling table; other positions use the
                // length-only "C" lookup. If the lookup fails, the coefficient is calculated.
                if (Pos == "0")
                {
                    // The cooling table is read with both the height difference and the pipe
                    // length.
                    gb_F = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_CoolingPipeLengthCoeff_Plus(Utils._Series,
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                        ad_HeightDiff, ad_Length, out gd_Cooling_coeff);
                }
                else
                {
                    // Despite its name, this call with kind "C" fills the cooling coefficient, and
                    // it uses the pipe length only.
                    gb_F = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series,
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                        "C",
                        ad_Length, out gd_Cooling_coeff);
                }

                // When the table lookup fails, the cooling coefficient is calculated from the
                // numeric position, the height difference and the length.
                if (!gb_F)
                {
                    // The position string is converted with a default of 0, so a non-numeric
                    // position is treated like position 0 in the calculation.
                    int Outdr_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Pos);
                    gd_Cooling_coeff = Calc_CoolingPipeLengthCoeff(Outdr_Position, ad_HeightDiff, ad_Length);
                }

                // 20090528 前バージョン暖房用配管長係数(室外機吸込温度)
                gb_F = false;
                // The heating lookup does not depend on position; it always uses kind "H" and the
                // pipe length.
                gb_F = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HeatingPipeLengthCoeff_Minus(Utils._Series,
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                    "H",
                    ad_Length, out gd_Heating_coeff);

                if (!gb_F)
                {
                    // Heating falls back to a calculation from pipe length only.
                    gd_Heating_coeff = Calc_HeatingPipeLengthCoeff(ad_Length);
                }
            }

            // 室内機セレクト（アドレスチェック～再表示まで
            if (!IndoorTemporarySelection(pi_times, pdr_Outdoor, pdt_Indoor))
            {
                // A failed indoor selection ends the method before any candidate is checked; only
                // the status is written, and the method returns -1 instead of -2.
                pdr_Outdoor["Outdr_Status"] = 2;
                return -1;
            }

            // Connect is the requested connection ratio, and ReqCnt starts from it before each
            // candidate narrows it.
            double dConnect = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
            double ReqCnt = dConnect;   // 要求接続率
            //目標能力
            double srcTempC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double srcTempH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            // The heating default wet-bulb is derived from the heating dry-bulb, and is rounded to
            // the display unit before each capacity calculation.
            double DefltWB2H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.getDafaultDBT2WBT("H", srcTempH));
            // With MA_Flag 1 only the model already on the row can be selected, as the candidate
            // filter below shows.
            int iMA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString());      // 小型室内機が含まれているか
            // This is the model on the row before selection, and the MA_Flag filter compares each
            // candidate against it.
            int iOutdrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());

            // These hold the actual cooling and heating capacities of the last candidate
            // calculated, and are written to the row whether or not selection succeeded.
            double wC_Add_Cool = 0;
            double wC_Add_Heat = 0;
            double wC_Add_SC = 0;
            double ConnectionRatio = 0;
            // dCapaRatio differs from ConnectionRatio only when the ratio is below 100, in which
            // case it is raised to 100.
            double dCapaRatio = 0;      // 実容量算出用の接続率（100％未満は100％）

            // This snapshot is taken after the alternative types are set and the indoor units are
            // pre-selected, and it is what redistribution works on.
            DataTable M_dt_Indoor_Original = pdt_Indoor.Copy();                  // 戻し用

            //接続率下限値取得
            double dSlct_ConnUppLowLimit = get_MinLimitPct_OuterType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));
            // A lower limit of 0 from the type table falls back to 50 %. A model's own Connect_Low
            // of 0 falls back to this value in turn.
            if (dSlct_ConnUppLowLimit == 0)
            {
                // For example, a type with no lower limit in the table gets 50, so a model whose
                // Connect_Low is also 0 ends up with 50 as well.
                dSlct_ConnUppLowLimit = 50;
            }
            // The type-level limit is kept here because dSlct_ConnUppLowLimit is overwritten by
            // each candidate's own Connect_Low.
            double dConnectDefault = dSlct_ConnUppLowLimit;  //接続率ＭＩＮ初期値
            // 室外機選定
            int iOutdrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());

            //## V7改造
            DataTable dt_Spec_All = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series, iOutdrType);

            // 決定した室外機
            DataRow drOutdr_Model_All = dt_Spec_All.NewRow();

            // Outdoor情報を１レコードずつ、適合するか調べてゆく
            foreach (DataRow dr in dt_Spec_All.Rows)
            {
                // Each candidate starts with the flag clear, so only the last candidate handled
                // decides which indoor table is returned.
                IsOmitSmallIndoorUnit = false;

                // 接続室内機の1室内機最大使用可能台数越え対策
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Lmt_IndrNos"].ToString()) >= pdt_Indoor.Rows.Count)
                {
                    // 小型室内機の機種チェック
                    int iOutdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Model"].ToString());
                    // With MA_Flag == 1 the outdoor model is fixed, so every candidate except the
                    // current Outdr_Model is skipped.
                    if (!(iMA_Flag == 1 && iOutdrModel != iOutdr_Model))
                    {
                        // The V3 flag depends only on the outdoor row, so every candidate gets the
                        // same value.
                        int intV3Type = DA.Get_V3TypeFlag(pdr_Outdoor["Outdr_Type"].ToString());
                        
                        // This flag comes from the type. When it equals 1, a multi-row combination
                        // is not refused at low temperature.
                        int intNoneConnect = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType("" + intArg_OutdrType);

                        // -5℃以下&&並設モデルのチェック 
                        if (srcTempC < VC.CnvertTempDegC2Std(-5))
                        {
                            // The OutDR_Model column is read here, while Outdr_Model was read
                            // above for the numeric model.
                            string OutDR_Model = dr["OutDR_Model"].ToString();
                            // The number of rows in this combination result decides both
                            // low-temperature refusals.
                            DataTable combineModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(OutDR_Model);
                            // A combination with more than one row is refused below -5 °C unless
                            // the flag is 1, and the next candidate is tried.
                            if (combineModel.Rows.Count > 1 && intNoneConnect != 1)
                            {
                                // Error 361 carries -5 °C converted to the display unit, and iRet
                                // -2 marks a refusal that continue skips over.
                                iRet = -2;
                                Utils._errorIndex = 361;
                                Utils._errorMessage = VC.CnvertTempDegC2Act(-5).ToString();
                                continue;
                            }

                            // Position "2" with a height difference over 5 m is refused at low
                            // temperature when only one outdoor unit is connected.
                            if (Pos == "2" && ad_HeightDiff > VC.Cnvertm2StdLemgth("5"))
                            {
                                // 被接続室外機が1台であること
                                if (combineModel.Rows.Count == 1)
                                {
                                    // This second refusal uses the same error code and message as
                                    // the first.
                                    iRet = -2;
                                    Utils._errorIndex = 361;
                                    Utils._errorMessage = VC.CnvertTempDegC2Act(-5).ToString();
                                    continue;
                                }
                            }
                        }

                        // This is set only after both low-temperature checks pass, so a model
                        // refused at low temperature is not reported as the last one checked.
                        wi_LastOutdrModel = iOutdr_Model;

                        //前回の室内機情報を保持
                        MemTbl_Indoor_OmitSmallIndoor = M_dt_Indoor_Original.Copy();
                        // The rotation means MemTbl_Indoor_OmitSmallIndoor holds the previous
                        // snapshot. On the first candidate that is the table copied before the
                        // loop.
                        M_dt_Indoor_Original = pdt_Indoor.Copy();

                        //室内機目標能力算出：暫定値
                        arySC = CalcTotalCapacity(pdt_Indoor, Utils._ArgOutdrType, pdr_Outdoor);
                        // arySC is a fixed-position list of totals; this method reads positions 0
                        // to 10, 12 to 14, 21 and 22.
                        double maxTempC = arySC[12];
                        //室内吸込み温度が室外機のTempMAx超える場合エラー
                        if (srcTempC > maxTempC)
                        {
                            // Going over the maximum intake temperature stops the whole search
                            // with error 895, because break ends the loop instead of trying the
                            // next model.
                            IsOmitSmallIndoorUnit = true;
                            Utils._errorIndex = 895;
                            Utils._errorMessage = VC.CnvertTempDegC2Act(maxTempC) + VC.get_dspUnitTemp();
                            // Because of this break, ConnectionRatio keeps the previous
                            // candidate's value, which is 0 if this is the first candidate.
                            break;
                        }
                        //機種ごとの接続率下限値
                        dSlct_ConnUppLowLimit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Connect_Low"].ToString());

                        // A model with Connect_Low 0 falls back to the type-level limit saved
                        // before the loop.
                        if (dSlct_ConnUppLowLimit == 0)
                        {
                            dSlct_ConnUppLowLimit = dConnectDefault;
                        }
                        // ConnectRestrictPcnt combines the requested ratio, the lower limit,
                        // arySC[8] and the V3 flag into this candidate's required ratio.
                        ReqCnt = ConnectRestrictPcnt(dConnect, dSlct_ConnUppLowLimit, arySC[8], intV3Type);
                        // arySC[13] < 1000 flags an active capacity restriction. dRestriction is
                        // arySC[14] as a percentage of this model's C_Capa, e.g. 28 / 40 * 100 =
                        // 70, and the model is rejected if arySC[13] is below it.
                        if (arySC[13] < 1000)
                        {
                            // dRestriction is overwritten for each restricted candidate, so the
                            // value written to OAU_CntPct comes from the last one checked.
                            dRestriction = arySC[14] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString()) * 100;
                            if (arySC[13] < dRestriction)
                            {
                                // A capacity-restriction failure tries the next model with
                                // continue; it does not stop the search.
                                IsOmitSmallIndoorUnit = true;
                                Utils._errorIndex = 894;        // 室内総容量オーバーエラーNG
                                Utils._errorMessage = arySC[13].ToString();
                                // The message is the arySC[13] value that failed, and it stays set
                                // unless a later candidate clears it.
                                continue;
                            }
                            else
                            {
                                // Passing the restriction check clears any error left by an
                                // earlier candidate.
                                IsOmitSmallIndoorUnit = false;
                                Utils._errorIndex = 0;
                                Utils._errorMessage = "";
                            }
                        }
                        //公称能力から接続率算出
                        ConnectionRatio = arySC[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString()) * 100;
                        // The ratio is based on rated capacity and rounded to one decimal; for
                        // example, 36 / 40 * 100 = 90.0.
                        ConnectionRatio = Utils.RoundNumber(ConnectionRatio, 1);

                        // <<　異常対策
                        if (ConnectionRatio < dSlct_ConnUppLowLimit)
                        {
                            // A ratio below the lower limit stops the search; no error index is
                            // set here, and the index from an earlier check stays.
                            IsOmitSmallIndoorUnit = true;
                            break;
                        }
                        // Reaching this line means both the restriction check and the lower limit
                        // passed, so any stale error is cleared.
                        Utils._errorIndex = 0;
                        // >> 異常対策

                        // 写し番地の室内総能力から接続率を求める
                        double Total_Ind_Cap = 0;
                        // Real_IndoorUnit returns the connected indoor total through the out
                        // parameter, and a result of 1 makes the single-indoor compatibility
                        // checks below run.
                        int w_Series = CM.Real_IndoorUnit(pdt_Indoor, out Total_Ind_Cap);       // 接続ユニットが適合室内機か、一応チェック

                        // Second lower-limit check, using the total from CM.Real_IndoorUnit
                        // instead of arySC[0]; if it fails the search stops with error 1127.
                        double chk_RatioC = Utils.RoundNumber(Total_Ind_Cap / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString()) * 100, 1);
                        // For example, a total of 18 against a C_Capa of 40 gives 45.0, which is
                        // below a 50 limit, so the search stops with error 1127.
                        if (chk_RatioC < dSlct_ConnUppLowLimit)
                        {
                            IsOmitSmallIndoorUnit = true;
                            Utils._errorIndex = 1127;
                            break;
                        }

                        // 許可していない室内機組み合わせの排除
                        if (w_Series == 1)
                        {
                            // 未適合型判別
                            DataRow dr_Ind_Spec = Get_RealIndoor(M_dt_Indoor_Original);
                            // The V2 series uses the outdoor-type allow table first, and calls
                            // DA.Allow_ConnecteOneIndoorUnit only when that table has no row for
                            // the indoor model.
                            if (Utils._Series == enm_Series.V2.ToString())
                            {
                                // 適合室内機か、一応チェック
                                if (dr_Ind_Spec != null)
                                {
                                    // 機種と形式の関係はOKか
                                    if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OutdrType_OneAllow(
                                        Utils._Series, pdr_Outdoor["OutDR_Type"].ToString(), dr_Ind_Spec["INDR_Model"].ToString()).Rows.Count == 0)
                                    {
                                        // 対象外型式判定
                                        int iRtn = DA.Allow_ConnecteOneIndoorUnit(
                                            Utils._Series, dr_Ind_Spec["INDR_Model"].ToString(),
                                            iOutdr_Model.ToString());

                                        // A result of -1 stops the whole search, while -2 rejects
                                        // only this model and goes on to the next; both set error
                                        // 909.
                                        if (iRtn == -1)
                                        {
                                            Utils._errorIndex = 909;
                                            break;
                                        }
                                        else if (iRtn == -2)
                                        {
                                            Utils._errorIndex = 909;
                                            continue;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (dr_Ind_Spec != null)
                                {
                                    // Series other than V2 use IsOneUnitAllow, and a refusal there
                                    // stops the search.
                                    if (!IsOneUnitAllow(dr_Ind_Spec["INDR_Model"].ToString()))
                                    {
                                        Utils._errorIndex = 909;
                                        break;
                                    }
                                }
                            }
                        }

                        // 接続率上限値
                        double MaxLmtCap = DA.Get_ConnectMaxLimit(iOutdr_Model, dConnect);
                        // The required ratio is capped at the model's maximum connection limit, so
                        // the smaller of the two applies.
                        if (MaxLmtCap < ReqCnt) // 要求接続率より小さければ
                        {
                            // For example, a required ratio of 130 and a model maximum of 120
                            // leave ReqCnt at 120.
                            ReqCnt = MaxLmtCap;
                        }

                        // 能力未達チェック
                        if (ConnectionRatio <= ReqCnt)
                        {
                            // 表示形式に合致させる
                            DefltWB2H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(DefltWB2H));
                            // Both temperatures are rounded to the display unit before the
                            // capacity calculation, so the calculation uses the values the user
                            // sees.
                            arySC[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(arySC[6]));
                            // For example, a ratio of 80 gives a capacity ratio of 100 below,
                            // while 80 itself is still passed as the real ratio.
                            dCapaRatio = ConnectionRatio;
                            // Actual capacity is computed with at least 100 %, so an undersized
                            // connection such as 80 is treated as 100, while the true ratio is
                            // passed on as well.
                            if (dCapaRatio < 100)
                            {
                                dCapaRatio = 100;
                            }
                            // The actual cooling and heating capacities come out through the two
                            // out parameters and are then scaled by the pipe-length coefficients.
                            CalcOutdoorActualCapa(
                                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                dr,
                                dCapaRatio,
                                ConnectionRatio,
                                srcTempC,
                                DefltWB2H,
                                arySC[6],
                                arySC[7],
                                out wC_Add_Cool,
                                out wC_Add_Heat
                                );
                            // 配管長係数
                            wC_Add_Cool *= gd_Cooling_coeff;
                            // Both capacities are scaled before any comparison, so the pipe-length
                            // loss counts in every check that follows.
                            wC_Add_Heat *= gd_Heating_coeff;

                            // Required cooling after partial load: arySC[3] scaled by the
                            // arySC[21] percentage, e.g. 50 * 80 / 100 = 40.
                            double dDenominator = arySC[3] * arySC[21] / 100;

                            // 室内総容量超過指摘された場合
                            if (wC_Add_Cool < dDenominator)     // 部分負荷補正
                            {
                                // A zero or negative actual capacity gives no redistribution
                                // target, so the model is dropped at once.
                                if (wC_Add_Cool > 0)
                                {
                                    // bLoopEnd is set to true only on the exits that decide iRet
                                    // themselves; the negative-result break leaves it false.
                                    bool bLoopEnd = false;
                                    // This repeats until IndoorReDistribution reports 0 (accept)
                                    // or a negative value (no larger unit left), or the
                                    // recalculated ratio exceeds ReqCnt. Each pass recalculates
                                    // all actual capacities and totals from the redistributed
                                    // table.
                                    while (true)
                                    {
                                        // Each pass redistributes against the current cooling
                                        // capacity, the actual total in arySC[3], arySC[9] and the
                                        // partial-load percentage arySC[21].
                                        int IndoorRedistribution = 0;

                                        // 室内機再分配
                                        IndoorRedistribution = IndoorReDistribution(M_dt_Indoor_Original, wC_Add_Cool, arySC[3], arySC[9], arySC[21]);

                                        // 表示可、再分配不要
                                        if (IndoorRedistribution == 0)
                                        {
                                            // The SC redistribution runs only when partial load is
                                            // off; if it still reports changes, the loop goes
                                            // round again instead of accepting.
                                            if (iPercialFlg == 0)
                                            {
                                                // 再分配
                                                IndoorRedistribution = IndoorReDistributionSC(ref M_dt_Indoor_Original);
                                            }
                                            // Only a zero result from both redistributions leads
                                            // to the heat-exchanger check; a 1 from the SC step
                                            // falls through to the recalculation branch.
                                            if (IndoorRedistribution == 0)
                                            {
                                                // The heat-exchanger check looks at the
                                                // redistributed table, not at pdt_Indoor.
                                                if (Check_HeatExcngr_Capa(M_dt_Indoor_Original, iOutdr_Model, 
                                                    pdr_Outdoor["Outdr_Index"].ToString(), intV3Type))
                                                {
                                                    iRet = 0;   // 機種容量剛表示
                                                }
                                                else
                                                {
                                                    iRet = -1;  // 熱交容量不足
                                                }
                                                // Accept and heat-exchanger failure both end the
                                                // loop this way, so neither produces the "no larger
                                                // unit" message.
                                                bLoopEnd = true;
                                                break;
                                            }
                                        }
                                        // 室内機再分配実施
                                        if (IndoorRedistribution == 1)
                                        {
                                            // 再分配実施
                                            Calc_AllIndoor_Actual_Capacity(ref M_dt_Indoor_Original);
                                            // arySC is replaced here, so the capacities written to
                                            // the row later describe the redistributed units.
                                            arySC = CalcTotalCapacity(M_dt_Indoor_Original, Utils._ArgOutdrType, pdr_Outdoor);

                                            // 接続率を再計算
                                            ReqCnt = ConnectRestrictPcnt(dConnect, dSlct_ConnUppLowLimit, arySC[8], intV3Type);
                                            
                                            // The maximum limit is looked up again with the same
                                            // arguments, and ReqCnt is capped again after it is
                                            // recalculated.
                                            MaxLmtCap = DA.Get_ConnectMaxLimit(iOutdr_Model, dConnect);
                                            
                                            if (MaxLmtCap < ReqCnt) // 要求接続率より小さければ
                                            {
                                                ReqCnt = MaxLmtCap;
                                            }

                                            // This recalculated ratio is not rounded, unlike the
                                            // first one, and it is the value later written to
                                            // ActConnect.
                                            ConnectionRatio = arySC[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString()) * 100;

                                            // 機種を候補に無し 表示してもらえない 抜ける
                                            if (ConnectionRatio > ReqCnt)
                                            {
                                                // A redistributed total that pushes the ratio above
                                                // the requirement rejects this model.
                                                iRet = -1;  // 機種外れる                                              
                                                bLoopEnd = true;
                                                break;      // 抜ける
                                            }

                                            // Rounding is applied again to arySC[6], which has
                                            // just been replaced by the new totals.
                                            DefltWB2H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(DefltWB2H));
                                            arySC[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(arySC[6]));
                                            dCapaRatio = ConnectionRatio;
                                            if (dCapaRatio < 100)
                                            {
                                                dCapaRatio = 100;
                                            }
                                            CalcOutdoorActualCapa(
                                                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                                dr,
                                                dCapaRatio,
                                                ConnectionRatio,
                                                srcTempC,
                                                DefltWB2H,
                                                arySC[6],
                                                arySC[7],
                                                out wC_Add_Cool,
                                                out wC_Add_Heat
                                                );
                                            // The recalculated capacities are scaled by the same
                                            // coefficients as the first calculation.
                                            wC_Add_Cool *= gd_Cooling_coeff;
                                            wC_Add_Heat *= gd_Heating_coeff;

                                            // Below 100 % connection the outdoor actual capacity
                                            // is capped at the indoor actual total, so it is never
                                            // shown as larger than what the indoor side can use.
                                            if (ConnectionRatio < 100)
                                            {
                                                // For example, an outdoor capacity of 45 with an
                                                // indoor total of 42 at a 90 % ratio is cut to 42.
                                                if (wC_Add_Cool > arySC[3])
                                                {
                                                    wC_Add_Cool = arySC[3];
                                                }
                                            }
                                        }
                                        // 機種外れる
                                        else if (IndoorRedistribution < 0)
                                        {
                                            // A negative redistribution result leaves bLoopEnd
                                            // false, and the check after the loop rejects the
                                            // model.
                                            break;
                                        }
                                    }
                                    // bLoopEnd is false only after a negative redistribution
                                    // result, meaning no larger indoor unit can take up the
                                    // shortfall.
                                    if (!bLoopEnd)
                                    {
                                        // The message is written and the model is rejected; the
                                        // loop goes on to the next spec row.
                                        SubMessageOut(3, "There is no large any further indoor unit. ");
                                        iRet = -1;  // 機種外れる
                                    }
                                }
                                else
                                {
                                    // A non-positive cooling capacity rejects the model without
                                    // any redistribution.
                                    iRet = -1;  // 再分配不要(機種外れる)
                                }
                            }
                            // 低温などの異常要因はない
                            else
                            {
                                // On this path no redistribution happened, so pdt_Indoor has the
                                // same contents as the snapshot taken for this candidate.
                                if (Check_HeatExcngr_Capa(pdt_Indoor, iOutdr_Model, pdr_Outdoor["Outdr_Index"].ToString(), intV3Type))
                                {
                                    iRet = 0;   // 機種容量剛表示

                                    // The cooling capacity is capped at the indoor actual total
                                    // only after the heat-exchanger check passes.
                                    if (ConnectionRatio < 100)
                                    {
                                        if (wC_Add_Cool > arySC[3])
                                        {
                                            wC_Add_Cool = arySC[3];
                                        }
                                    }
                                }
                                else
                                {
                                    // Heat-exchanger failure rejects the model, and the heating
                                    // check is skipped because iRet is not 0.
                                    iRet = -1;  // 熱交容量不足
                                }
                            }

                            // 暖房
                            if (iRet == 0)
                            {
                                // The heating check starts from failure, and iRet becomes 0 again
                                // only on one of the success paths below.
                                iRet = -1;  // 部分負荷補正で再分配か、機種はずれる場合最大能力を修正

                                // Same partial-load scaling as in cooling, using the heating total
                                // arySC[4] and the percentage arySC[22].
                                dDenominator = arySC[4] * arySC[22] / 100;

                                // 室内総容量超過指摘された場合
                                if (wC_Add_Heat < dDenominator)
                                {
                                    // A non-positive heating capacity rejects the model, as in
                                    // cooling.
                                    if (wC_Add_Heat > 0)
                                    {
                                        // Heating runs its own loop on the same table that cooling
                                        // may already have redistributed; no SC step or
                                        // heat-exchanger check is made here.
                                        bool bLoopEnd = false;
                                        while (true)
                                        {
                                            // The heating redistribution uses the heating total
                                            // arySC[4], arySC[10] and the heating percentage
                                            // arySC[22].
                                            int IndoorRedistribution = IndoorReDistributionHC(M_dt_Indoor_Original, wC_Add_Heat, arySC[4], arySC[10], arySC[22]);

                                            // OK
                                            if (IndoorRedistribution == 0)
                                            {
                                                // Heating acceptance sets iRet back to 0, and the
                                                // check after the loop then takes this model.
                                                iRet = 0;
                                                bLoopEnd = true;
                                                break;
                                            }
                                            // Retry
                                            else if (IndoorRedistribution == 1)
                                            {
                                                // 再分配実施
                                                Calc_AllIndoor_Actual_Capacity(ref M_dt_Indoor_Original);
                                                // Recalculating after a heating redistribution also
                                                // replaces the cooling totals, because arySC holds
                                                // both.
                                                arySC = CalcTotalCapacity(M_dt_Indoor_Original, Utils._ArgOutdrType, pdr_Outdoor);

                                                // 接続率を再計算
                                                ReqCnt = ConnectRestrictPcnt(dConnect, dSlct_ConnUppLowLimit,
                                                            arySC[8], intV3Type);
                                                // The maximum ratio is applied again so that the
                                                // acceptance test matches the cooling path.
                                                MaxLmtCap = DA.Get_ConnectMaxLimit(iOutdr_Model, dConnect);
                                                if (MaxLmtCap < ReqCnt) // 要求接続率より小さければ
                                                {
                                                    ReqCnt = MaxLmtCap;
                                                }
                                                // The ratio is recalculated from the new rated
                                                // total, again without rounding.
                                                ConnectionRatio = arySC[0] / ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString()) * 100;

                                                // 機種を候補に無し 表示してもらえない 抜ける
                                                if (ConnectionRatio > ReqCnt)
                                                {
                                                    // A ratio above the requirement after heating
                                                    // redistribution rejects the model, even though
                                                    // cooling had accepted it.
                                                    iRet = -1;
                                                    bLoopEnd = true;
                                                    break;
                                                }

                                                // Rounding and the capacity calculation repeat so
                                                // that the next redistribution pass uses current
                                                // capacities.
                                                DefltWB2H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(DefltWB2H));
                                                arySC[6] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(VC.doundDegDispUnit(arySC[6]));
                                                dCapaRatio = ConnectionRatio;
                                                if (dCapaRatio < 100)
                                                {
                                                    dCapaRatio = 100;
                                                }
                                                CalcOutdoorActualCapa(
                                                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()),
                                                    dr,
                                                    dCapaRatio,
                                                    ConnectionRatio,
                                                    srcTempC,
                                                    DefltWB2H,
                                                    arySC[6],
                                                    arySC[7],
                                                    out wC_Add_Cool,
                                                    out wC_Add_Heat
                                                    );
                                                // The recalculation gives a new cooling capacity
                                                // too, and that value, not the one from the cooling
                                                // check, is written to ActCapa_C.
                                                wC_Add_Cool *= gd_Cooling_coeff;
                                                wC_Add_Heat *= gd_Heating_coeff;

                                                // Below 100 % connection the heating capacity is
                                                // capped at the indoor heating total, as cooling is.
                                                if (ConnectionRatio < 100)
                                                {
                                                    if (wC_Add_Heat > arySC[4])
                                                    {
                                                        wC_Add_Heat = arySC[4];
                                                    }
                                                }
                                            }
                                            // NG
                                            else if (IndoorRedistribution < 0)
                                            {
                                                // A negative heating result leaves bLoopEnd false
                                                // and leads to the rejection below.
                                                break;
                                            }
                                        }
                                        if (!bLoopEnd)
                                        {
                                            // This is the same message as in cooling, now for the
                                            // heating shortfall.
                                            SubMessageOut(3, "There is no large any further indoor unit. ");
                                            iRet = -1;  // 機種外れる
                                        }
                                    }
                                    else
                                    {
                                        // A heating capacity of 0 or less rejects the model
                                        // outright.
                                        iRet = -1;  // 再分配不要(機種外れる)
                                    }
                                }
                                else
                                {
                                    // Heating capacity that already covers the scaled requirement
                                    // accepts the model without redistribution.
                                    iRet = 0;
                                    // For example, at a 90 % ratio a heating capacity of 50 with
                                    // an indoor total of 46 is written as 46.
                                    if (ConnectionRatio < 100 && wC_Add_Heat > arySC[4])
                                    {
                                        wC_Add_Heat = arySC[4];
                                    }
                                }
                            }
                        }
                        // 小型室内機対象室内機が接続されて、能力を超える場合のエラーとする
                        else if (iRet == 0 && !Not_ConnectIndoor(M_dt_Indoor_Original))
                        {
                            // 冷房能力側の能力が不足すればエラーとする
                            if (arySC[3] > ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["C_Capa"].ToString())) { iRet = -1; }
                            // 暖房能力側の能力が不足すればエラーとする
                            else if (arySC[4] > ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["H_Capa"].ToString())) { iRet = -1; }
                        }
                        // The first candidate that passes is taken; the remaining rows are not
                        // checked.
                        if (iRet == 0)
                        {
                            // drOutdr_Model_All was created from dt_Spec_All, so it has the same
                            // columns and takes the accepted spec row's values whole.
                            drOutdr_Model_All.ItemArray = dr.ItemArray;
                            break;
                        }
                    }
                }
            }
            // iRet is still non-zero here when the loop ran out of candidates, when it stopped at
            // a hard break, or when no row passed the Lmt_IndrNos filter at all (iRet keeps its
            // initial -1).
            if (iRet != 0)  // どう頑張ってももう使えない時は、戻す
            {
                // The message names the last model that passed the low-temperature checks, or 0 if
                // none did.
                SubMessageOut(3, string.Format("Outdoor is not decided. Last Outdoor ModelNo:{0}", wi_LastOutdrModel.ToString()));
                // Only iRetSrch is returned, so any negative iRet from the candidates becomes -2
                // for the caller.
                iRetSrch = -2;
            }

            // ## 062 室外機が止まった場合、室内機割当を整理するように修正
            // ### 003室外機決定前に保持した室内機情報の引継ぎ
            if (IsOmitSmallIndoorUnit)
            {
                // The flag is true when the last candidate stopped on a temperature, restriction
                // or lower-limit failure.
                if (MemTbl_Indoor_OmitSmallIndoor == null)
                {
                    // The previous snapshot is null only when no candidate reached the rotation,
                    // and then the table saved before the loop is returned.
                    pdt_Indoor = M_dt_Indoor_Original.Copy();
                }
                else
                {
                    // The snapshot from before the failing candidate is returned, so
                    // redistribution from that attempt is dropped.
                    pdt_Indoor = MemTbl_Indoor_OmitSmallIndoor.Copy();
                }
            }
            else
            {
                // Otherwise the current snapshot is returned, including any redistribution by the
                // accepted candidate.
                pdt_Indoor = M_dt_Indoor_Original.Copy();
            }
            // 室外結線室内ユニット形名変換（工事仕様違反からの脱却）
            DA.Change_Indoor_FutureUnit_Model_Name(ref pdt_Indoor);

            // Status is set to 0 before the result fields are written and is put back to 2 further
            // down if iRet != 0, so a failed selection still gets its ratio and capacity fields
            // filled in.
            pdr_Outdoor["Outdr_Status"] = 0;

            // MA_Flag "1" keeps the model already set on the row, whatever the selection result.
            if (pdr_Outdoor["MA_Flag"].ToString() != "1")
            {
                // drOutdr_Model_All is a fresh NewRow and is filled only on success, so on failure
                // this writes that empty row's Outdr_Model; the check near the end turns "" or "0"
                // back into model 0.
                pdr_Outdoor["Outdr_Model"] = drOutdr_Model_All["Outdr_Model"];
            }

            //'名称からモデル検索
            if (ClsSTC_GLB.STC_GLB.Isnumeric(pdr_Outdoor["Outdr_Model"].ToString()))
            {
                // The display name is looked up from the numeric model and the Brand preference,
                // and only when the model value is numeric.
                pdr_Outdoor["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(
                    pdr_Outdoor["Outdr_Model"].ToString(),
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            }

            //' ### 003 実接続（S3
            pdr_Outdoor["ActConnect"] = Utils.RoundNumber(ConnectionRatio, 1);

            // dRestriction keeps its -100 sentinel unless some candidate had arySC[13] < 1000, so
            // a negative value means no capacity restriction applied and OAU_CntPct is left blank.
            if (dRestriction >= 0)
            {
                // The restriction ratio is rounded to one decimal and stored as a string; for
                // example, 70.04 is written as "70".
                pdr_Outdoor["OAU_CntPct"] = Utils.RoundNumber(dRestriction, 1).ToString();
            }
            else
            {
                // An empty string, not 0, marks that no candidate had a capacity restriction.
                pdr_Outdoor["OAU_CntPct"] = "";
            }
            // These are the last calculated capacities, written even when no model was accepted.
            pdr_Outdoor["ActCapa_C"] = wC_Add_Cool;
            pdr_Outdoor["ActCapa_H"] = wC_Add_Heat;
            pdr_Outdoor["ActCapa_SC"] = wC_Add_SC;
            // The rated capacities come from the accepted spec row, or from the unfilled row when
            // selection failed.
            pdr_Outdoor["Rer_TC"] = drOutdr_Model_All["C_Capa"];
            pdr_Outdoor["Rer_HC"] = drOutdr_Model_All["H_Capa"];
            //' 暫定値も室外ユニットに書き込んでおく
            if (arySC.Count > 0)
            {
                // arySC is still the empty list created before the loop only when
                // CalcTotalCapacity was never reached, because it indexes position 12 right after
                // each call.
                pdr_Outdoor["IndrTemp_C"] = arySC[6];
                pdr_Outdoor["IndrTemp_H"] = arySC[7];
                pdr_Outdoor["Act_IndrTC"] = arySC[3];
                // Positions 3, 5 and 4 hold the actual cooling, SC and heating totals, and
                // positions 0, 2 and 1 hold the rated ones, in that order.
                pdr_Outdoor["Act_IndrSC"] = arySC[5];
                pdr_Outdoor["Act_IndrHC"] = arySC[4];
                pdr_Outdoor["Rer_IndrTC"] = arySC[0];
                pdr_Outdoor["Rer_IndrSC"] = arySC[2];
                pdr_Outdoor["Rer_IndrHC"] = arySC[1];
                // Partial-load percentages are written back only when PercialFlg is set on the
                // outdoor row; they are cast from arySC[21] and [22] to int, which drops the
                // fraction.
                if (iPercialFlg != 0)
                {
                    // For example, 82.7 is written as 82.
                    pdr_Outdoor["Parcial_C"] = (int)arySC[21];
                    pdr_Outdoor["Parcial_H"] = (int)arySC[22];
                }
            }
            else
            {
                //## 073 致し方なしのエラー表示の室外機が止まる場合、吸込み温度はDisableにする
                pdr_Outdoor["IndrTemp_C"] = 0d;
                // With no totals calculated, every indoor total and temperature field is set to 0.
                pdr_Outdoor["IndrTemp_H"] = 0d;
                pdr_Outdoor["Act_IndrTC"] = 0d;
                pdr_Outdoor["Act_IndrSC"] = 0d;
                pdr_Outdoor["Act_IndrHC"] = 0d;
                pdr_Outdoor["Rer_IndrTC"] = 0d;
                pdr_Outdoor["Rer_IndrSC"] = 0d;
                pdr_Outdoor["Rer_IndrHC"] = 0d;
            }

            //'## V7単位切替え反映
            CnvertActualData2CurrentUnit(pdr_Outdoor, pdt_Indoor);          // 室外ユニットを現単位に再計算する

            if (iRet != 0)
            {
                // Failure puts status 2 back after the 0 written above, so the result fields stay
                // filled while the row shows as undecided.
                pdr_Outdoor["Outdr_Status"] = 2;
                // 致し方なしのエラー表示の室外機が止まる場合、
                if (ConnectionRatio == 0)
                {
                    // A ratio of 0 means no candidate got as far as the ratio calculation, and the
                    // model is cleared unless MA_Flag is "1".
                    if (pdr_Outdoor["MA_Flag"].ToString() != "1")
                    {
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
                else
                {
                    // Otherwise the model is cleared only when it is empty or zero, so a model the
                    // user fixed earlier survives a failed recalculation.
                    if (pdr_Outdoor["Outdr_Model"].ToString() == "" ||
                        pdr_Outdoor["Outdr_Model"].ToString() == "0")
                    {
                        // Outdr_Model is set to 0 even when it was "" and xModelName is cleared
                        // with it.
                        pdr_Outdoor["Outdr_Model"] = 0;
                        pdr_Outdoor["xModelName"] = "";
                    }
                }
            }
            else
            {
                // Success clears any error that a rejected candidate left in the shared error
                // fields.
                Utils._errorMessage = "";
                Utils._errorIndex = 0;
            }

            // 要求
            pd_req_Pct = ReqCnt;

            // Returns iRetSrch, not iRet: 0 when a model was accepted and -2 when none was, so a
            // caller never sees the -1 that iRet holds on failure.
            return iRetSrch;
        }
    }
}
