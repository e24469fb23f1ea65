/*
 * Reads lookup and data tables from the database behind MDB_Access and hands each result back to
 * callers as a DataTable. Nearly every method builds its SQL text with String.Format, fills a work
 * table through executeSelectQuery, returns a Copy of it after releaseDataTable, and on any
 * exception logs through SubMessageOut and returns whatever it already held, usually null. Three
 * methods find the table rows just below and just above an input value, fall back to OutDR_Model 0
 * when the given model has none, and pass both bounds to LineApproximation. CondDiscon and
 * InternalUpdate work as a pair: the SQL filter first lets released-but-flagged rows through, then
 * the in-memory pass unflags the released ones and drops the rest. get_D_Operator calls
 * make_5Operators first so that operator rows 1 to 5 exist before they are read.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns the M_MultiRbNG rows for one NG_id, ordered by Capacity. ps_id is placed into
        /// the SQL unquoted and without StringAdd, so it must already be text that is valid in the
        /// query as written, such as a number.
        /// </summary>
        public DataTable get_M_MultiRbNG(string ps_id)
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT * FROM M_MultiRbNG Where NG_id = {0} Order by Capacity";
                SQL = String.Format(SQL, ps_id);

                // The row count that executeSelectQuery returns is ignored here. If Wrk is still
                // null afterwards, Wrk.Copy throws, the catch logs the error, and null is
                // returned.
                executeSelectQuery(SQL, ref Wrk);

                // Copy builds a separate table with the same schema and rows, so the caller's
                // result does not depend on Wrk after releaseDataTable.
                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_MultiRbNG: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        // 受熱不足率から加算倍率を取得
        public double Get_M_RPSMAX_Pct(int pi_OutDR_Model, string HC_Kind, double pd_pct, int pi_TI_Class)
        {
            // kousu receives the interpolated PRSMAX0 value, or one of two sentinels: -9999 when
            // no bounding row exists, -999.0 when an exception occurs. Example: with Connect_Pct
            // rows at 100, 120 and 130 and pd_pct 110, the lower query picks 100 and the upper
            // query picks 120.
            double kousu = 0.0;
            DataTable Wrk = null;
            string SQL = "";

            // 現在の接続率の上下幅を取得
            double[] DblCnct = { 0.0, 0.0 };
            // Index 0 holds the lower bound (largest Connect_Pct not above pd_pct) and index 1 the
            // upper bound. DblPRSMAX[i] is the PRSMAX0 value read from the same row as DblCnct[i].
            double[] DblPRSMAX = { 0.0, 0.0 };

            try
            {
                // The descending order puts the closest row at or below pd_pct into Rows[0]. If
                // pd_pct equals a table value exactly, this query and the upper one return the
                // same row, so both bounds are equal.
                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct desc";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind), pi_TI_Class);
                int lRecords = executeSelectQuery(SQL, ref Wrk);
                // With no row for this model, the same query is retried with OutDR_Model 0. The
                // fallback is decided separately for each bound, so the lower bound can come from
                // the given model while the upper bound comes from model 0.
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct desc";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind), pi_TI_Class);
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    DblPRSMAX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // No row at or below pd_pct for either model means pd_pct lies below the
                    // table's smallest Connect_Pct, or the table has no row for this HC_Kind and
                    // TI_Class.
                    return -9999;
                }

                // The ascending order puts the closest row at or above pd_pct first. The same Wrk
                // is reused and refilled by executeSelectQuery.
                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind), pi_TI_Class);
                lRecords = executeSelectQuery(SQL, ref Wrk);
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind), pi_TI_Class);
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    DblPRSMAX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // No upper row means pd_pct is above the largest Connect_Pct available for
                    // this combination.
                    return -9999;
                }

                // This release is reached only when both bounds were found; the -9999 returns
                // leave the method before it.
                releaseDataTable(ref Wrk);

                // Both bounds, their PRSMAX0 values and pd_pct go to LineApproximation in the
                // order x0, x1, y0, y1, x. What happens when x0 equals x1 depends on that method.
                kousu = ClsSTC_GLB.STC_GLB.LineApproximation(DblCnct[0], DblCnct[1], DblPRSMAX[0], DblPRSMAX[1], pd_pct);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_RPSMAX_Pct: " + e.Message.ToString());
                // -999.0 separates a failure such as a missing column or a bad query from the
                // -9999 "out of range" result.
                kousu = -999.0;
            }

            return kousu;
        }

        /// <summary>
        /// 分岐ユニットの型式名一覧を取得する
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>型式テーブル</returns>
        public DataTable get_AllRb_Modelname(string ps_Series)
        {
            // Lists the distinct branch-unit model codes of one series. The model column read
            // depends on the Brand preference, but every branch names the result ModelCD, so
            // callers read a single column name.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // Brand is read from row 0 of Utils._dtPrefernce, so that preference table must
                // already be loaded with at least one row. Otherwise Rows[0] throws, the catch
                // logs it, and null is returned.
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case Brand.DORRITOR:
                        // The filter always tests Rb_Model_F against {0}, even in the branches
                        // that select and group by Rb_Model_G or Rb_Model_X. GROUP BY makes each
                        // model code appear once.
                        SQL = "SELECT Rb_Model_F As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_F ORDER BY Rb_Model_F";
                        break;
                    case Brand.VELVORIO:
                        SQL = "SELECT Rb_Model_G As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_G ORDER BY Rb_Model_G";
                        break;
                    default:
                        SQL = "SELECT Rb_Model_X As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_X ORDER BY Rb_Model_X";
                        break;
                }
                // {0} becomes the "@@@" literal through StringAdd, so rows whose Rb_Model_F equals
                // it are left out. {1} is the series.
                SQL = String.Format(SQL, StringAdd("@@@"), StringAdd(ps_Series));

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_AllRb_Modelname: " + e.Message.ToString());
            }

            return pRecordSet;
        }


        // 受熱不足率から加算倍率を取得
        public double Get_M_RPSMAX_bzez_Coeff(string ps_Item, int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            // Works like Get_M_RPSMAX_Pct with two differences: it does not filter on TI_Class,
            // and it interpolates the column named by ps_Item instead of PRSMAX0. It returns -9999
            // when a bound is missing and -999.0 on an exception.
            double kousu = 0.0;
            DataTable Wrk = null;
            string SQL = "";

            // 現在の接続率の上下幅を取得
            double[] DblCnct = { 0.0, 0.0 };
            double[] DblPRSMAX = { 0.0, 0.0 };

            try
            {
                // Without a TI_Class condition, rows of every TI_Class share the ordering, so
                // Rows[0] can come from any class whose Connect_Pct is closest.
                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                int lRecords = executeSelectQuery(SQL, ref Wrk);
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    // ps_Item must name a column of M_RPSMAX_Pct. An unknown name makes the
                    // indexer throw, which the catch turns into -999.0.
                    DblPRSMAX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0][ps_Item].ToString());
                }
                else
                {
                    // As in Get_M_RPSMAX_Pct, this means pd_pct is below every Connect_Pct for
                    // this model (and for the model-0 fallback) and HC_Kind.
                    return -9999;
                }

                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                lRecords = executeSelectQuery(SQL, ref Wrk);
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    DblPRSMAX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0][ps_Item].ToString());
                }
                else
                {
                    return -9999;
                }

                releaseDataTable(ref Wrk);

                // The interpolation runs only after both bounds were read successfully. With
                // bounds 100 and 120, pd_pct 110 lies midway between them.
                kousu = ClsSTC_GLB.STC_GLB.LineApproximation(DblCnct[0], DblCnct[1], DblPRSMAX[0], DblPRSMAX[1], pd_pct);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_RPSMAX_bzez_Coeff: " + e.Message.ToString());
                kousu = -999.0;
            }

            return kousu;
        }

        #region D_BasicInfoテーブル

        /// <summary>
        /// セットレコード情報を取得する
        /// </summary>
        /// <param name="pi_idx">セットの通し番号。-1の場合は全てのレコードを取得する。</param>
        /// <returns>レコードセット</returns>
        public DataTable get_D_BasicInfo(int pi_idx)
        {
            // Returns one D_BasicInfo set by xIndex, or all sets when pi_idx is negative. Zero
            // counts as a real index and is queried with Where xIndex = 0.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                if (pi_idx < 0)
                {
                    SQL = "SELECT * FROM D_BasicInfo";
                }
                else
                {
                    SQL = "SELECT * FROM D_BasicInfo Where xIndex = {0}";
                    SQL = String.Format(SQL, pi_idx);
                }

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                // The xIndex key lets callers use Rows.Find. If duplicate xIndex values make this
                // assignment throw, the copied table is still returned, but without a key or
                // TableName.
                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["xIndex"] };
                pRecordSet.TableName = Utils._BasicInfo;
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_BasicInfo: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        #endregion

        #region M_OutdrType
        /// <summary>
        /// 接続率計算で使用を取得
        /// </summary>
        /// <param name="ps_OutDR_Type">外機種別文字</param>
        /// <returns>レコードセット</returns>
        public DataTable get_M_OutdrType(string ps_OutDR_Type)
        {
            // ps_OutDR_Type is placed into the SQL as-is, without StringAdd, so the caller must
            // pass text that is already a valid literal for OutDR_Type.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT * FROM M_OutdrType WHERE OutDR_Type = {0}";
                // The result is returned without the Discon_Flg filtering and InternalUpdate pass
                // that the overload without parameters applies.
                SQL = String.Format(SQL, ps_OutDR_Type);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_OutdrType: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// Returns the outdoor types that are listed in Q_OutdrTypeGr and pass the discontinuation
        /// filter, ordered by DispOrder, each with its language message as TypeMsg.
        /// </summary>
        public DataTable get_M_OutdrType()
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // The inner join drops types that are missing from Q_OutdrTypeGr. The left join
                // keeps types that have no M_Language message, and their TypeMsg is null.
                SQL = " SELECT M_OutdrType.*, M_Language.Message As TypeMsg FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) " +
                                               " LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No " +
                                               " WHERE " + CondDiscon("M_OutdrType") +
                                               " ORDER BY M_OutdrType.DispOrder";
                // The text has no placeholders, so Format returns it unchanged as long as
                // CondDiscon adds no braces.
                SQL = String.Format(SQL);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_OutdrType: " + e.Message.ToString());
            }

            // InternalUpdate runs outside the try block, so it also runs after a failed query. It
            // returns a null table unchanged.
            pRecordSet = InternalUpdate(pRecordSet);

            return pRecordSet;
        }

        /// <summary>
        /// 外機リストを冷媒で絞り込んで取得する
        /// </summary>
        /// <param name="ps_Refg_Kind">冷媒</param>
        /// <returns>外機テーブル</returns>
        public DataTable get_M_OutdrTypeFromRef(string ps_Refg_Kind)
        {
            // Returns the non-discontinued outdoor types for one refrigerant, then applies
            // InternalUpdate like the other filtered type lists.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT * FROM M_OutdrType WHERE Refg_Kind = {0} AND " + CondDiscon("M_OutdrType");
                SQL = String.Format(SQL, StringAdd(ps_Refg_Kind));
                // Any "= ''" in the finished SQL becomes "is null". If StringAdd renders an empty
                // refrigerant as '', rows with a null Refg_Kind are matched instead of rows
                // holding an empty string.
                SQL = SQL.Replace("= ''", "is null");

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_OutdrType: " + e.Message.ToString());
            }

            pRecordSet = InternalUpdate(pRecordSet);

            return pRecordSet;
        }

        /// <summary>
        /// 室内機リストを冷媒で絞り込んで取得する
        /// </summary>
        /// <param name="ps_Refg_Kind">冷媒</param>
        /// <returns>室内機テーブル</returns>
        public DataTable get_M_IndrTypeFFromRef(string ps_Refg_Kind, int[] pi_Pos = null)
        {
            // Returns the indoor types whose Refg_Kind contains the given refrigerant and whose
            // INDR_Posion is 2 or any value in pi_Pos, after the discontinuation filtering.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            // Position 2 is always part of the condition. pi_Pos only adds more positions, so
            // passing null or an empty array gives a filter on position 2 alone.
            int pi_Pos2 = 2;
            string s_Pos = "";

            // Example: pi_Pos {3, 5} produces s_Pos " OR INDR_Posion = 3 OR INDR_Posion = 5", and
            // the condition becomes (INDR_Posion = 2 OR INDR_Posion = 3 OR INDR_Posion = 5).
            if (pi_Pos != null)
            {
                foreach (int i in pi_Pos)
                {
                    s_Pos += String.Format(" OR INDR_Posion = {0}", i);
                }
            }

            // Wrapping the value in % makes the LIKE test a substring match: R32 becomes %R32%,
            // which matches any Refg_Kind containing R32. An empty argument becomes %%.
            ps_Refg_Kind = String.Format("%{0}%", ps_Refg_Kind);

            try
            {
                SQL = "SELECT * FROM M_IndrType WHERE Refg_Kind LIKE {0} AND (INDR_Posion = {1}" + s_Pos + ") AND " + CondDiscon("M_IndrType");
                SQL = String.Format(SQL, StringAdd(ps_Refg_Kind), pi_Pos2);
                SQL = SQL.Replace("= ''", "is null");

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_IndrType: " + e.Message.ToString());
            }

            pRecordSet = InternalUpdate(pRecordSet);

            return pRecordSet;
        }

        /// <summary>
        /// Builds the WHERE condition on Discon_Flg for ps_table. With no InternalReleases, only
        /// rows whose flag is 0 or null pass. With releases present, flagged rows that carry an
        /// InternalUpdates value also pass, so InternalUpdate can decide about them in memory.
        /// </summary>
        private string CondDiscon(string ps_table)
        {
            string s_cond = String.Format("({0}.Discon_Flg = 0 or {0}.Discon_Flg Is Null)", ps_table);
            // This test matches the first guard in InternalUpdate, so the wider SQL filter is used
            // only when InternalUpdate will later remove rows that stay flagged.
            if (InternalReleases == null || InternalReleases.Length == 0) { return s_cond; }

            // The queried table must have an InternalUpdates column in this branch, or the query
            // fails and the caller gets null.
            return String.Format("((({0}.Discon_Flg <> 0 and {0}.Discon_Flg Is Not Null) and {0}.InternalUpdates Is Not Null) Or {1})", ps_table, s_cond);
        }

        /// <summary>
        /// Clears Discon_Flg on rows released for the current Destination and, when pb_del is true,
        /// removes every row still flagged. Each InternalReleases entry is read as a pair: element
        /// 0 is a destination and element 1 an InternalUpdates value.
        /// </summary>
        private DataTable InternalUpdate(DataTable _dt, bool pb_del = true)
        {
            // With no releases or no InternalUpdates column the table is returned untouched. In
            // that case the SQL filter alone decided which rows were kept.
            if (InternalReleases == null || InternalReleases.Length == 0) { return _dt; }
            if (_dt == null || !_dt.Columns.Contains("InternalUpdates")) { return _dt; }

            // The destination comes from row 0 of Utils._dtPrefernce. Only release entries whose
            // first element equals it take effect.
            string ps_key = Utils._dtPrefernce.Rows[0]["Destination"].ToString();
            // 禁則解除
            DataRow[] _rs = _dt.Select("InternalUpdates Is Not Null");
            foreach (string[] vk in InternalReleases)
            {
                foreach (DataRow dr in _rs)
                {
                    // Example: with Destination A and an entry {A, X1}, a flagged row whose
                    // InternalUpdates is X1 has its flag set to DBNull and survives the removal
                    // below. A flagged row with X2 stays flagged.
                    if (vk[0] == ps_key && vk[1] == dr["InternalUpdates"].ToString())
                    {
                        dr["Discon_Flg"] = DBNull.Value;
                    }
                }
            }
            // With pb_del false the caller keeps the rows that are still flagged and can tell them
            // apart by Discon_Flg.
            if (!pb_del) { return _dt; }
            // 禁則外物削除
            _rs = _dt.Select("Discon_Flg <> 0 and Discon_Flg Is Not Null");
            foreach (DataRow dr in _rs)
            {
                _dt.Rows.Remove(dr);
            }
            return _dt;
        }

        #endregion

        #region M_RefgPipeC用

        /// <summary>
        /// Returns the Coeff of M_HCCapaCoeff2 interpolated at outdoor wet-bulb temperature
        /// pd_OutDR_Wbt for a series and model. The result is 1.0 whenever no bounding rows exist
        /// or an exception occurs.
        /// </summary>
        public double get_Outdr_HcCoefficient(string ps_Series, int pi_OutDR_Model, double pd_OutDR_Wbt)
        {
            DataTable Wrk = null;
            string SQL = "";

            // 前後の湿球温度を取得
            double[] d_WbtW = { 0.0, 0.0 };
            double[] d_CoeffW = { 0.0, 0.0 };

            // i_Model starts as the requested model and becomes 0 when the series has no row for
            // that model. Unlike the RPSMAX lookups, one choice is made here and used for both
            // bounds.
            int i_Model = pi_OutDR_Model;
            // 1.0 is the value returned on every early exit and on failure, so callers can always
            // multiply by the result.
            double rtnVal = 1.0;
            try
            {
                // This query only checks whether any rows exist. Its rows are overwritten by the
                // next query.
                SQL = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1}";
                SQL = String.Format(SQL, StringAdd(ps_Series), pi_OutDR_Model);
                if (executeSelectQuery(SQL, ref Wrk) == 0)
                {
                    i_Model = 0;
                }

                // Descending order makes Rows[0] the row with the highest OutDR_Wbt not above the
                // input. Example: with rows at 15 and 20 and an input of 18, this picks 15 and the
                // next query picks 20.
                SQL = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt <= {2} Order By OutDR_Wbt desc";
                SQL = String.Format(SQL, StringAdd(ps_Series), i_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));
                if (executeSelectQuery(SQL, ref Wrk) > 0)
                {
                    d_WbtW[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["OutDR_Wbt"].ToString());
                    d_CoeffW[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    // A temperature below the smallest table value, or no rows at all, ends the
                    // lookup with 1.0 and no interpolation.
                    return rtnVal;
                }

                // An exact match returns the same row as the lower query, so both bounds are
                // equal.
                SQL = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt >= {2} Order By OutDR_Wbt";
                SQL = String.Format(SQL, StringAdd(ps_Series), i_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));
                if (executeSelectQuery(SQL, ref Wrk) > 0)
                {
                    d_WbtW[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["OutDR_Wbt"].ToString());
                    d_CoeffW[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    return rtnVal;
                }

                releaseDataTable(ref Wrk);
                // Arguments follow the same x0, x1, y0, y1, x order as in the RPSMAX lookups.
                rtnVal = ClsSTC_GLB.STC_GLB.LineApproximation(d_WbtW[0], d_WbtW[1], d_CoeffW[0], d_CoeffW[1], pd_OutDR_Wbt);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_Outdr_HcCoefficient: " + e.Message.ToString());
            }

            return rtnVal;
        }

        #endregion

        #region パスワード保管テーブル

        /// <summary>
        /// パスワードを取得する
        /// </summary>
        /// <returns>レコードセット</returns>
        public DataTable get_D_Est_Out_PWD()
        {
            // Returns every D_Est_Out_PWD row ordered by User_Index, under the table name
            // EstPassword and keyed on User_Index for Rows.Find.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_Out_PWD Order By User_Index";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                // If setting the name or key throws, the copied table is still returned, without
                // them.
                pRecordSet.TableName = "EstPassword";
                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["User_Index"] };
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_Out_PWD: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        #endregion

        #region オペレータ保管テーブル

        /// <summary>
        /// オペレータを取得する（保存分の最大値を５で固定する）
        /// </summary>
        public DataTable get_D_Operator()
        {
            // Returns operator slots up to xIndex 5 under the table name Operators, after making
            // sure slots 1 to 5 exist.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // make_5Operators catches and logs its own errors, so the select below still runs
                // if creating rows fails.
                make_5Operators();

                // The upper limit of 5 matches the slots created. Any rows with a higher xIndex
                // stay in the table but are not returned.
                SQL = "SELECT * FROM D_Operator Where xIndex <= 5 Order By xIndex";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                pRecordSet.TableName = "Operators";
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Operator: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// For each xIndex from 1 to 5, inserts a row with an empty Operator and Estimation false
        /// when that index is missing. Existing rows are left as they are, so repeated calls add
        /// nothing.
        /// </summary>
        public void make_5Operators()
        {
            string SQL = "";
            DataTable Wrk = null;

            try
            {
                int i;
                // Each index needs its own select, so five lookups run on every call, plus one
                // insert for each missing index.
                for (i = 1; i <= 5; i++)
                {
                    SQL = "SELECT * FROM D_Operator Where xIndex = {0}";
                    SQL = String.Format(SQL, i);

                    // executeQuery runs the insert right away, so a later index in the loop or the
                    // select in get_D_Operator sees it.
                    if (executeSelectQuery(SQL, ref Wrk) == 0)
                    {
                        SQL = "Insert Into D_Operator (  xIndex, Operator, Estimation ) Values (  {0}, '', {1})";
                        // The boolean false is formatted as the text False in the SQL.
                        SQL = String.Format(SQL, i, false);

                        executeQuery(SQL);
                    }
                }

                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Operator: " + e.Message.ToString());
            }
        }


        #endregion

        #region 見積もり用テーブル
        /// <summary>
        /// Returns all unit prices with a five-column primary key, so Rows.Find needs Currency_No,
        /// Material_Kind, Series, MDB_Kind and Unit_ID in that order.
        /// </summary>
        public DataTable get_D_Est_UnitPrice()
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_UnitPrice Order by Currency_No, Material_Kind, Series, MDB_Kind, Unit_ID";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                // Setting the key throws if two rows share all five values. The table is then
                // returned without a key.
                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["Currency_No"], pRecordSet.Columns["Material_Kind"], pRecordSet.Columns["Series"], pRecordSet.Columns["MDB_Kind"], pRecordSet.Columns["Unit_ID"] };
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 見積もり単価データを取得する(製品別)
        /// </summary>
        /// <param name="pi_Material_Kind">製品区分</param>
        public DataTable get_D_Est_UnitPrice(int pi_Material_Kind)
        {
            // Filters by product kind only. All currencies are returned, and no key is set.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_UnitPrice WHERE Material_Kind = {0} Order By Series, MDB_Kind, Unit_ID";
                SQL = String.Format(SQL, pi_Material_Kind);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 見積もり単価データを取得する(単価)
        /// </summary>
        public DataTable get_D_Est_UnitPrice(int pi_Currency_No, int pi_Material_Kind, string ps_Series, int pi_MDB_Kind, string ps_Unit_ID)
        {
            // Looks up the price rows for one full key. The result has no key of its own and is
            // usually one row or empty.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                // The placeholders are numbered out of order: Currency_No uses {4}, which is the
                // last Format argument, while {0} to {3} follow the order of the parameters after
                // it.
                SQL = "SELECT * FROM D_Est_UnitPrice WHERE Currency_No = {4} And Material_Kind = {0} And Series = {1} And MDB_Kind = {2} And Unit_ID = {3}";
                SQL = String.Format(SQL, pi_Material_Kind, StringAdd(ps_Series), pi_MDB_Kind, StringAdd(ps_Unit_ID), pi_Currency_No);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 見積単価データを取得する(Excelエクスポート用)
        /// </summary>
        public DataTable get_D_Est_UnitPrice_Export(int pi_User_Index, int pi_Currency_No)
        {
            // Reads the columns of one user by name and renames them to fixed names for export.
            // Example: pi_User_Index 2 selects Unit_Price2, Discount_Rate2, Discount_amount2 and
            // Price2 as Unit_Price, Discount_Rate, Discount_amount and Price.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                // If no columns exist for the given index, the query fails and the method returns
                // null.
                String tempSt1 = " Unit_Price" + pi_User_Index.ToString() + " As Unit_Price,";
                String tempSt2 = " Discount_Rate" + pi_User_Index.ToString() + " As Discount_Rate,";
                String tempSt3 = " Discount_amount" + pi_User_Index.ToString() + " As Discount_amount,";
                String tempSt4 = " Price" + pi_User_Index.ToString() + " As Price";

                // The descriptive columns are fixed. Only the four price columns change with
                // pi_User_Index, and rows are limited to a single currency.
                SQL = "SELECT Material_Kind, Series, MDB_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks," + tempSt1 + tempSt2 + tempSt3 + tempSt4 + " FROM D_Est_UnitPrice Where Currency_No = {0}";
                SQL = String.Format(SQL, pi_Currency_No);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice_Export: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        #endregion

        /// <summary>
        /// Returns every lock row under the name EstLock, keyed on User_Index and ItemNo.
        /// </summary>
        public DataTable get_D_Est_Lock()
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_Lock";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                pRecordSet.TableName = "EstLock";
                // The two-column key means each user can hold one lock row per ItemNo. Duplicates
                // make this assignment throw, and the table is then returned without the key.
                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["User_Index"], pRecordSet.Columns["ItemNo"] };
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_Lock: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 見積もりロック情報を取得(ユーザー別)
        /// </summary>
        public DataTable get_D_Est_Lock(int pi_User_Index)
        {
            // Same key as the overload without parameters, but limited to one user and without a
            // TableName.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_Lock Where User_Index = {0}";
                SQL = String.Format(SQL, pi_User_Index);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["User_Index"], pRecordSet.Columns["ItemNo"] };
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_Lock: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        /// <summary>
        /// Returns all display-info rows keyed on ItemNo under the table name DispInfo.
        /// </summary>
        public DataTable get_D_Est_DispInfo()
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_DispInfo";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

                pRecordSet.PrimaryKey = new DataColumn[] { pRecordSet.Columns["ItemNo"] };
                pRecordSet.TableName = "DispInfo";
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        /// <summary>
        /// ps_ItemNo goes into the SQL as-is, without StringAdd, so it must be literal text valid
        /// for the ItemNo column. No key is set on the result.
        /// </summary>
        public DataTable get_D_Est_DispInfo(string ps_ItemNo)
        {
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            String SQL = "";

            try
            {
                SQL = "SELECT * FROM D_Est_DispInfo Where ItemNo = {0}";
                SQL = String.Format(SQL, ps_ItemNo);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + e.Message.ToString());
            }

            return pRecordSet;
        }


        /// <summary>
        /// メインフォームの右メニュー表示用の外機リストを取得する
        /// </summary>
        /// <returns>室外機テーブル</returns>
        public DataTable get_MaterialList_Outdoor()
        {
            // Lists outdoor models with the series they are selectable in, for the main form's
            // right-hand menu.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // The join can give one row per model and series. DISTINCT removes exact
                // duplicates, and series SN is left out.
                SQL = "SELECT DISTINCT M_Outdoor.*, M_Outdr_Select.Series AS Series FROM M_Outdoor " +
                      "INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model " +
                      "WHERE M_Outdr_Select.Series <> 'SN'";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_Outdoor: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// メインフォームの右メニュー表示用の内機リストを取得する
        /// </summary>
        /// <returns>室内機テーブル</returns>
        public DataTable get_MaterialList_Indoor()
        {
            // Lists indoor models with series, indoor type and language message for the right-hand
            // menu.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // All three joins are inner joins, so a model appears only if its type exists in
                // M_IndrType for that series and that type has an M_Language message.
                SQL = "SELECT distinct M_Indoor.*, M_Indr_Select.Series, M_Language.Message, M_Indr_Select.INDR_Type FROM ((M_Indoor " +
                      "INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) " +
                      "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series)) " +
                      "INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_Indoor: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// メインフォームの右メニュー表示用のリモコンリストを取得する
        /// </summary>
        /// <returns>リモコンテーブル</returns>
        public DataTable get_MaterialList_RC()
        {
            // Lists remote-controller types with the series that may use them and their message.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // RC_Type 0 is excluded. Types without a control row or a language message are
                // dropped by the inner joins.
                SQL = "SELECT DISTINCT M_RCType.*, M_RCTypeCntrl.Series, M_Language.Message FROM (M_RCType " +
                      "INNER JOIN M_RCTypeCntrl ON M_RCType.RC_Type = M_RCTypeCntrl.RC_Type) " +
                      "INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No " +
                      "WHERE M_RCType.RC_Type <> 0";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);

            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_RC: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 口径・NAによる接続可能最大長さを求めるためのパイプ径を取得する
        /// </summary>
        /// <returns>パイプ径テーブル(1行しかない)</returns>
        public DataTable get_MaterialList_Pipe()
        {
            // Returns M_PipeDiaUnit unfiltered.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = " SELECT * FROM M_PipeDiaUnit";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_Pipe : " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 口径レコードでのSP検索（床置き形以外）
        /// </summary>
        /// <returns>室内枝管テーブル</returns>
        public DataTable get_MaterialList_SP_PipeC()
        {
            // Returns the distinct combinations of the six SP model columns found in M_PipeSize_C.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // DISTINCT applies to the whole six-column row, so one model value can appear in
                // several rows.
                SQL = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X FROM M_PipeSize_C;";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeC: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        /// <summary>
        /// NA毎の口径レコードの表示用SP取得
        /// </summary>
        /// <returns>室内枝管テーブル</returns>
        public DataTable get_MaterialList_SP_PipeEHr()
        {
            // Starting from an empty DataTable instead of null means that a missing
            // M_PipeSize_E_Hr table gives callers an empty table with no columns.
            DataTable pRecordSet = new DataTable();
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // The query runs only when exist_MDB_Table reports that the table exists, so
                // databases without it do not go through the catch.
                if (exist_MDB_Table("M_PipeSize_E_Hr"))
                {
                    SQL = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_E_Hr;";

                    executeSelectQuery(SQL, ref Wrk);

                    pRecordSet = Wrk.Copy();
                    releaseDataTable(ref Wrk);
                }
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeEHr: " + e.Message.ToString());
            }

            return pRecordSet;

        }

        /// <summary>
        /// 室外から室内へ延長可能なSPを検索
        /// </summary>
        public DataTable get_MaterialList_SP_Outdoor()
        {
            // Returns the distinct SP model combinations from M_PipeSize_A.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_A;";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + e.Message.ToString());
            }
            return pRecordSet;
        }

        /// <summary>
        /// メインフォームの右メニュー表示用のヘッダリストを取得する
        /// </summary>
        /// <param name="pb_flg">同シリーズか適用外シリーズか</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>ヘッダテーブル</returns>
        public DataTable get_MaterialList_Header(bool pb_flg, string ps_Series)
        {
            // Returns header models of either the given series or all other series, depending on
            // pb_flg.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT distinct Series, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X FROM M_Header";

                // true keeps rows of ps_Series. false keeps every other series, and with an
                // equality test rows with a null Series match neither case.
                if (pb_flg)
                {
                    SQL += " WHERE Series = {0}";
                }
                else
                {
                    SQL += " WHERE Series <> {0}";
                }

                // The single {0} is filled the same way in both branches, so only the operator
                // differs.
                SQL = String.Format(SQL, StringAdd(ps_Series));

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        /// <summary>
        /// メインフォームのメニュー表示用の室内アイテムリスト（ファンアイテム等）を取得する
        /// </summary>
        /// <returns>室内機アイテムテーブル</returns>
        public DataTable get_MaterialList_IndrItem()
        {
            // Returns every indoor item with its language message. The inner join drops items
            // whose Msg_No has no message.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT M_IndrItem.*, M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_IndrItem: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 指定したアイテムNOに紐づく室内機アイテム情報を取得する
        /// </summary>
        /// <returns>室内機アイテムテーブル</returns>
        public DataTable get_MaterialList_IndrItem(int pi_ItemNO)
        {
            // Same join as the overload without parameters, limited to one ItemNO.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                SQL = "SELECT M_IndrItem.*, M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No WHERE M_IndrItem.ItemNO = {0}";
                SQL = string.Format(SQL, pi_ItemNO);

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_IndrItem: " + e.Message.ToString());
            }

            return pRecordSet;
        }
        /// <summary>
        /// メインフォームのメニュー表示用のオプションリストを取得する
        /// </summary>
        /// <returns>オプションアイテムテーブル</returns>
        public DataTable get_MaterialList_Option()
        {
            // Returns options with the message of their option kind. Options whose kind or message
            // is missing are dropped by the inner joins.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // The message comes from M_OptionKind, so all options of one kind share the same
                // Message.
                SQL = "SELECT distinct M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) " +
                      "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_Option: " + e.Message.ToString());
            }

            return pRecordSet;
        }

        /// <summary>
        /// 冷媒順のリストを取得(プルダウン用)
        /// </summary>
        public DataTable get_MaterialList_Refrigent()
        {
            // Returns each refrigerant kind once, for a drop-down.
            DataTable pRecordSet = null;
            DataTable Wrk = null;
            string SQL = "";

            try
            {
                // DISTINCT and GROUP BY both remove duplicates here. No ORDER BY is given, so row
                // order is whatever the database returns.
                SQL = "SELECT DISTINCT Refg_Kind FROM M_Refrigent Group by Refg_Kind";

                executeSelectQuery(SQL, ref Wrk);

                pRecordSet = Wrk.Copy();
                releaseDataTable(ref Wrk);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_MaterialList_Refrigent: " + e.Message.ToString());
            }

            return pRecordSet;
        }

    }
}
