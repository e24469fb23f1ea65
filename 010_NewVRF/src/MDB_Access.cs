/*
 * Wraps a single Jet OLE DB connection to an Access database and uses it to run SQL and read
 * language and display tables. The database path and password come from
 * ClsSTC_GLB.STC_GLB.mgo_Ini. The connection is opened lazily: each of executeSelectQuery,
 * executeQuery and get_AllTableNames reopens it whenever it is missing or not in the Open state,
 * so callers never need to call MDB_Open first. The Get_ methods build SQL with string.Format,
 * fill a scratch DataTable through executeSelectQuery, return a copy of it and release the scratch
 * table. Errors are not thrown to callers; they are logged through SubMessageOut with a
 * "[DB_Access]" prefix and reported as -1, null or an empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Shared connection reused by every query method; MDB_Open replaces it with a new instance
        /// each time it runs.
        /// </summary>
        public OleDbConnection cnnect;
        public string[][] InternalReleases;

        //----------------------------------------
        // DB Open 
        /// <summary>
        /// DB Open 
        /// </summary>
        private int MDB_Open()
        {
            // Returns 0 when the connection opened and -1 when building or opening it threw; the
            // callers below go on to run SQL only on 0.
            int li_Ret = 0;
            try
            {
                // Jet 4.0 provider string: the Access file path and its database password are
                // spliced in as they are, without quoting.
                string Str = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access
                    + ";Jet OLEDB:Database Password=" + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Password + ";";
                cnnect = new OleDbConnection();
                cnnect.ConnectionString = Str;
                cnnect.Open();

            }
            catch (Exception ex)
            {
                // The failure is only logged, so the caller learns of it solely through the -1
                // return.
                SubMessageOut(1, ex.Message.ToString());
                li_Ret = -1;
            }

            return li_Ret;
        }
        /// <summary>
        /// DB Close
        /// </summary>
        public void MDB_Close()
        {
            // Close errors are logged and swallowed; the next query method sees a non-Open state
            // and reopens.
            try
            {
                cnnect.Close();
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Access Close Error " + ex.Message);
            }
        }

        /// <summary>
        /// Select SLQ を実駆動します。
        /// Select 結果をDataTableオブジェクトに格納します。
        /// ヘッダー(TABLE名)は含まれません。
        /// </summary>
        /// <param name="ps_Sql">SQL文</param>
        /// <param name="po_DtTbl">DataTable オブジェクト</param>
        /// <returns>li_Ret; -1 : Error, n : 件数</returns>
        public int executeSelectQuery(string ps_Sql, ref DataTable po_DtTbl)
        {
            // Result codes: -1 on any failure, otherwise the number of rows filled, which may be 0
            // for an empty result.
            int li_Ret = 0;
            OleDbDataAdapter cmdAdaptor = null;
            OleDbCommand cmdAccess = null;

            // po_DtTbl is passed by ref, so when the caller passes null it receives the table
            // created here.
            if (po_DtTbl == null)
            {
                po_DtTbl = new DataTable();
            }
            else
            {
                try
                {
                    // Columns as well as rows are removed so that Fill rebuilds the schema from
                    // this query instead of merging into columns left by an earlier query.
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                    po_DtTbl.Clear();
                    po_DtTbl.Dispose();
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "DataTable initialize error[" + ex.Message + "]");

                    // If clearing throws, the caller's variable is pointed at a brand-new empty
                    // table, so Fill below always gets a usable target.
                    po_DtTbl = null;
                    po_DtTbl = new DataTable();
                }

            }
            try
            {
                if (cnnect == null)
                {
                    li_Ret = MDB_Open();
                }
                else
                {
                    // Any state other than Open, for example Closed or Broken, triggers a fresh
                    // open.
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Ret = MDB_Open();
                    }
                }

                if (li_Ret == 0)
                {
                    cmdAccess = new OleDbCommand(ps_Sql, cnnect);
                    cmdAdaptor = new OleDbDataAdapter(cmdAccess);
                    // Fill creates the columns from the query result and appends the rows; on
                    // failure the catch below turns the result into -1.
                    cmdAdaptor.Fill(po_DtTbl);
                    li_Ret = po_DtTbl.Rows.Count;
                }
                else
                {
                    li_Ret = -1;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, " SelectSQL Error [" + ex.Message + "]");
                li_Ret = -1;
            }

            // Runs on success and on failure alike, because the catch above does not return early.
            releaseResource(ref cmdAccess, ref cmdAdaptor);

            return li_Ret;
        }

        /// <summary>
        /// 更新系 SQL を実行します。
        /// </summary>
        /// <param name="ps_Sql">SQL文</param>
        /// <returns>li_Ret; -1 : Error, n : 件数</returns>
        public int executeQuery(string ps_Sql)
        {
            // Returns the affected-row count from ExecuteNonQuery, 0 when nothing matched, or -1
            // when opening or executing failed.
            int li_Ret = 0;
            try
            {
                if (cnnect == null)
                {
                    li_Ret = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Ret = MDB_Open();
                    }
                }

                // When MDB_Open failed, li_Ret is already -1 and is returned without running the
                // SQL.
                if (li_Ret == 0)
                {
                    OleDbCommand cmd = new OleDbCommand(ps_Sql, cnnect);
                    li_Ret = cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // The full SQL text is appended to the log so the failing statement can be
                // identified.
                SubMessageOut(1, "executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                li_Ret = -1;
            }
            return li_Ret;
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="po_Cmd">Command Object</param>
        /// <param name="po_Adp">Adaptor Object</param>
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp)
        {
            // Each object is released in its own try, so a failure disposing the command still
            // lets the adapter be disposed. Setting the ref parameters to null clears the caller's
            // variables.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Command Object release Error[" + ex.Message + "]");

                }
            }
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Adaptor Object release Error[" + ex.Message + "]");

                }
            }

        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="po_Cmd">Command Object</param>
        /// <param name="po_Adp">Adaptor Object</param>
        /// <param name="po_Bld">Build Object</param>
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp, ref OleDbCommandBuilder po_Bld)
        {
            // Same as the two-argument overload, extended to a command builder; each of the three
            // objects is disposed and nulled independently.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Command Object release Error[" + ex.Message + "]");
                }
            }
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Adptor Object release Error[" + ex.Message + "]");

                }
            }
            if (po_Bld != null)
            {
                try
                {
                    po_Bld.Dispose();
                    po_Bld = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Command Build Object release Error[" + ex.Message + "]");


                }

            }

        }
        /// <summary>
        /// スキーマテーブルの取得
        /// </summary>
        /// <returns></returns>
        public DataTable get_AllTableNames()
        {
            // Returns null when the connection cannot be opened or the schema query throws;
            // callers must check for null.
            int li_Ret = 0;
            DataTable lo_TblSm = null;

            try
            {
                if (cnnect == null)
                {
                    li_Ret = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Ret = MDB_Open();
                    }
                }

                if (li_Ret == 0)
                {
                    // The four restriction slots are catalog, schema, table name and table type.
                    // Only the type is restricted, to "TABLE", so views and system tables are left
                    // out.
                    lo_TblSm = cnnect.GetOleDbSchemaTable(
                                                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllTableNames Err[" + ex.Message + "]");
                lo_TblSm = null;
            }
            return lo_TblSm;
        }

        //----------------------------------------
        // 文字単独追加（ ' を除く ）
        /// <summary>
        /// 文字単独追加（ ' を除く ）
        /// </summary>
        public string StringAdd(string ps_Data)
        {
            // Null and empty input both become the SQL empty literal '' (two quote characters).
            string ls_Data = "''";

            if (ps_Data != null && ps_Data != "")
            {
                // Each single quote is doubled before wrapping, so the value stays a single
                // literal. For example O'Neil becomes 'O''Neil'.
                ps_Data = ps_Data.Replace("'", "''");

                ls_Data = "'" + ps_Data + "'";
            }

            return ls_Data;
        }
        /// <summary>
        /// データテーブル解放
        /// </summary>
        /// <param name="po_Tbl">解放対象のDataTable型データ</param>
        public void releaseDataTable(ref DataTable po_Tbl)
        {
            // The ref parameter lets this method set the caller's variable to null after disposing
            // the table. Errors are logged, not thrown.
            try
            {
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    po_Tbl = null;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "データテーブル初期化異常[" + ex.Message + "]");
            }

        }

        /// <summary>
        /// 共通メッセージ出力
        /// </summary>
        /// <param name="pi_Type">ステータス</param>
        /// <param name="ps_Message">メッセージ</param>
        private void SubMessageOut(int pi_Type, string ps_Message)
        {
            // Adds the class prefix and forwards to ClsSTC_LOG.STC_LOG.SubMessageOut. Every call
            // in this file passes type 1.
            try
            {
                string tls_Buff = "[DB_Access]：";

                tls_Buff = tls_Buff + ps_Message;

                ClsSTC_LOG.STC_LOG.SubMessageOut(pi_Type, tls_Buff);
            }
            catch
            {
                // Not do any thing.
            }
        }

        //------------------------------------------------
        // 概要 : Init SettingTabにあるコンボボックスにデータを格納します
        // 引数 : cmb =  ComboBox, dt= リスト用DataTable
        // 戻り値 : ＮＯＮＥ
        //------------------------------------------------
        public void ConbBoxData(System.Windows.Forms.ComboBox cmb, DataTable dt)
        {
            // The table must have columns named DisplayMember and ValueMember; the Get_ query
            // results in this file use other column names, so their tables do not match these
            // names unless reshaped first.
            cmb.DataSource = dt;
            cmb.DisplayMember = "DisplayMember";
            cmb.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Preference取得
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Get_Preference()
        {
            // Pattern shared by most Get_ methods: executeSelectQuery fills a scratch table, Copy
            // makes an independent table with the same schema and rows, and the scratch table is
            // then released. When the query fails, the scratch table is empty, so an empty copy is
            // returned rather than null.
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM Preference";
                // The row count returned here is ignored; an empty table is the only sign of no
                // rows or an error.
                executeSelectQuery(sql, ref dt1);
                dt2 = dt1.Copy();

                releaseDataTable(ref dt1);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Preference: " + e.Message.ToString());
            }
            return (dt2);
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Get_Language()
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Returns every language row sorted by Msg_No.
                sql = "SELECT * FROM M_Language Order By Msg_No";
                executeSelectQuery(sql, ref dt2);
                dt1 = dt2.Copy();

                releaseDataTable(ref dt2);

                // The copy is named "Language" so it can be identified by that name once it is
                // returned to the caller.
                dt1.TableName = "Language";
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return (dt1);
        }
        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_Msg_No">Msg_No</param>
        /// <returns>Message</returns>
        public string Get_Language(int pi_Msg_No)
        {
            // Returns the Message of the first matching row, or "" when there is no row or the
            // query fails.
            string retStr = "";
            DataTable dt = null;
            string sql = "";

            try
            {
                sql = "SELECT Message FROM M_Language WHERE Msg_No = {0}";
                // pi_Msg_No is an int, so the formatted value is always a plain number; for 12 the
                // SQL ends in "WHERE Msg_No = 12".
                sql = string.Format(sql, pi_Msg_No);

                if (executeSelectQuery(sql, ref dt) > 0)
                {
                    // A NULL Message in the database is a DBNull value, whose ToString gives "",
                    // so that case also yields an empty string.
                    retStr = dt.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
                retStr = "";
            }

            return retStr;
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <param name="pi_Kind">Kind</param>
        /// <param name="pi_GroupNO">GroupNO</param>
        /// <param name="pi_xIndex">xIndex</param>
        /// <returns>Message</returns>
        public string Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            string retStr = "";
            DataTable dt = null;
            string sql = "";

            try
            {
                // The map row selects the message through Msg_No. Because of the LEFT JOIN, a map
                // row with no matching language row still returns one row whose Message is NULL,
                // which becomes "".
                sql = "SELECT Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} AND M_Language_Map.xIndex = {3}";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);

                if (executeSelectQuery(sql, ref dt) > 0)
                {
                    // Only the first row is used; if several map rows share the four keys, the
                    // others are ignored.
                    retStr = dt.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
                retStr = "";
            }
            return retStr;
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <param name="pi_Kind">Kind</param>
        /// <param name="pi_GroupNO">GroupNO</param>
        /// <returns>Message</returns>
        public DataTable Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Returns xIndex and Message for every map entry in one screen, kind and group,
                // sorted by xIndex. Unmatched Msg_No values give rows with a NULL Message.
                sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO);
                executeSelectQuery(sql, ref dt2);
                dt1 = dt2.Copy();

                releaseDataTable(ref dt2);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return (dt1);
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <param name="pi_Kind">Kind</param>
        /// <param name="pi_GroupNO">GroupNO</param>
        /// <returns>Message</returns>
        public DataTable Get_Language2(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Same query as Get_Language with three arguments except that rows are sorted by
                // UnitNo1 instead of xIndex; xIndex and Message are still the columns returned.
                sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO);
                executeSelectQuery(sql, ref dt2);
                dt1 = dt2.Copy();

                releaseDataTable(ref dt2);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return (dt1);
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <returns>略称ID + Message1 + Message2 + Message3</returns>
        public DataTable Get_Abbreviations(int pi_DispNo, int pi_Kind = 0)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // M_Language is joined four times under different aliases. xIndex gives Message0,
                // Msg_No gives Message1, UnitNo1 gives Message2 and UnitNo2 gives Message3. Each
                // join is a LEFT JOIN, so a missing message leaves only that column NULL. Access
                // SQL needs the nested parentheses to chain several joins. When pi_Kind is
                // omitted, Kind 0 is used.
                sql = "SELECT M_Language_Map.GroupNO, M_Language.Message AS Message0, M_Language_1.Message AS Message1, M_Language_2.Message AS Message2, M_Language_3.Message AS Message3" +
                    " FROM (((M_Language_Map LEFT JOIN M_Language ON M_Language_Map.xIndex = M_Language.Msg_No)" +
                    " LEFT JOIN M_Language AS M_Language_1 ON M_Language_Map.Msg_No = M_Language_1.Msg_No) LEFT JOIN M_Language AS M_Language_2 ON M_Language_Map.UnitNo1 = M_Language_2.Msg_No)" +
                    " LEFT JOIN M_Language AS M_Language_3 ON M_Language_Map.UnitNo2 = M_Language_3.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} ORDER BY M_Language_Map.GroupNO";
                sql = string.Format(sql, pi_DispNo, pi_Kind);
                executeSelectQuery(sql, ref dt2);
                dt1 = dt2.Copy();

                releaseDataTable(ref dt2);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Abbreviations: " + e.Message.ToString());
            }
            return (dt1);
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <returns>DataTable</returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Covers every kind and group of one screen, with no ORDER BY, so callers cannot
                // rely on the row order.
                sql = "SELECT Kind, GroupNO, xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0}";
                sql = string.Format(sql, pi_DispNo);

                // Unlike the other Get_ methods, the copy is made only when rows came back, so
                // this overload returns null both for zero rows and for a failed query.
                if (executeSelectQuery(sql, ref dt2) > 0)
                {
                    dt1 = dt2.Copy();
                }
                releaseDataTable(ref dt2);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return (dt1);
        }

        /// <summary>
        /// Language取得
        /// </summary>
        /// <param name="pi_DispNo">DispNo</param>
        /// <returns>DataTable</returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo, int pi_Kind, int pi_GrNO)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Kind and GroupNO are written without a table prefix; the query only works while
                // M_Language does not also contain columns with those names.
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} And Kind = {1} And GroupNO = {2} Order By xIndex";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GrNO);
                executeSelectQuery(sql, ref dt2);
                dt1 = dt2.Copy();

                releaseDataTable(ref dt2);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return (dt1);
        }

        /// <summary>
        /// DataGridViewにテーブルから取得した情報を設定する
        /// </summary>
        /// <param name="pi_dispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GrNo"></param>
        /// <returns></returns>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // The join runs from M_Language to the map, but the WHERE filter on map columns
                // drops language rows without a map entry. The result therefore holds only rows
                // present in both tables, sorted by xIndex.
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By xIndex";
                sql = string.Format(sql, pi_dispNo, pi_Kind, pi_GrNo);

                executeSelectQuery(sql, ref dt1);

                dt2 = dt1.Copy();

                releaseDataTable(ref dt1);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_DataGridViewIndoor: " + e.Message.ToString());
            }
            return (dt2);
        }

        /// <summary>
        /// DataGridViewにテーブルから取得した情報を設定する
        /// </summary>
        /// <param name="pi_dispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GrNo"></param>
        /// <param name="pi_Index"></param>
        /// <returns></returns>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string sql = "";

            try
            {
                // Narrows the lookup to one xIndex. The table can still hold several rows if
                // several map entries share the four keys.
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No" +
                    " WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} And M_Language_Map.xIndex = {3}";
                sql = string.Format(sql, pi_dispNo, pi_Kind, pi_GrNo, pi_Index);

                executeSelectQuery(sql, ref dt1);

                // On a failed query dt1 is the empty table created by executeSelectQuery, so an
                // empty copy is returned, not null.
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_DataGridViewIndoor: " + e.Message.ToString());
            }

            return (dt2);
        }
    }
}
