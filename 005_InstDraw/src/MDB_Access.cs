/*
 * Wraps a password-protected Access database opened through the Jet OLE DB provider and reads the
 * message, language-map and preference tables that the UI needs. One shared connection is opened
 * lazily and left open: executeSelectQuery, executeQuery and get_AllTableNames each reopen it
 * whenever it is missing or not in the Open state, and MDB_Close ends it. The Get_ methods build
 * SQL with string.Format, run it through executeSelectQuery, then return a copy of the filled
 * table or the first Message value and release the working table. Errors are never thrown to
 * callers; they are logged through SubMessageOut and show up as -1, null or an empty string.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Inst_Draw.Module.ClsSTC_LOG;
using Inst_Draw.Module.ClsSTC_GLB;
using Inst_Draw.Module;



namespace Inst_Draw
{
    public partial class MDB_Access
    {
        /// <summary>
        /// The shared connection used by every query method. It stays open between calls until
        /// MDB_Close, and MDB_Open replaces it with a new object each time a reopen is needed.
        /// </summary>
        public OleDbConnection cnnect;

        //＜＜＜ Open Data Base execute Start ＞＞＞
        private int MDB_Open()
        {
            // Returns 0 when the connection opened and -1 when building or opening it failed; the
            // error text is logged rather than thrown.
            int mi_rtn = 0;

            try
            {
                // The data source path and the database password both come from the settings held
                // in STC_GLB.mgo_Ini, so those settings must be loaded before the first query.
                string CONECT_STR =
                    "Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source =" + STC_GLB.mgo_Ini.mgs_Access + ";" +
                    "Jet OLEDB:Database Password=" + STC_GLB.mgo_Ini.mgs_Password + ";";
                cnnect = new OleDbConnection(CONECT_STR);
                cnnect.Open();
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, e.Message.ToString());
                mi_rtn = -1;
            }
            return mi_rtn;
        }
        //＜＜＜ Open Data Base execute End ＞＞＞

        //＜＜＜ Close Data Base execute Start ＞＞＞
        public void MDB_Close()
        {
            try
            {
                // If nothing has opened the connection yet, cnnect is null here; the resulting
                // exception is caught and logged the same way as a failed close.
                this.cnnect.Close();
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Access Close Error " + e.Message);
            }
        }
        //＜＜＜ Close Data Base execute End ＞＞＞

        //＜＜＜ Access SQL Select execute Start ＞＞＞
        public int executeSelectQuery(string ps_Sql,
                                                ref DataTable po_DtTbl)
        {
            // Ends as the number of rows filled, or -1 when the open or the query failed, so
            // callers can test for a result with "> 0".
            int mi_rtn = 0;
            OleDbDataAdapter objOleDbDataAdapter = null;
            OleDbCommand objOleDbCommand = null;

            //＜DataTable初期化＞
            if (po_DtTbl == null)
            {
                // A null table is created here, before any query runs, so callers that passed null
                // always get a table back through the ref parameter, even if the query then fails.
                po_DtTbl = new DataTable();
            }
            else
            {
                try
                {
                    // An existing table is emptied of both columns and rows so that Fill builds
                    // its schema only from this query and no columns left from an earlier query
                    // remain.
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                    po_DtTbl.Clear();
                    po_DtTbl.Dispose();

                    //＜確認コード＞
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                }
                catch (System.Exception e)
                {
                    // If clearing the passed table throws, the caller's reference is replaced with
                    // a fresh empty table so that Fill still has a target.
                    SubMessageOut(1, "DataTable initialize error[" + e.Message + "]");
                    po_DtTbl = null;
                    po_DtTbl = new DataTable();
                }
            }

            try
            {
                if (cnnect == null)
                {
                    mi_rtn = MDB_Open();
                }
                else
                {
                    // Any state other than Open, such as Closed or Broken, leads to a full reopen,
                    // which replaces cnnect with a new connection.
                    if (cnnect.State.ToString() != "Open")
                    {
                        mi_rtn = MDB_Open();
                    }
                }

                if (mi_rtn == 0)
                {
                    objOleDbCommand = new OleDbCommand(ps_Sql, cnnect);
                    objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
                    // ＤＢ全データ～Tableへ
                    objOleDbDataAdapter.Fill(po_DtTbl);
                    // The row count is returned as the result, so an empty result gives 0 and a
                    // failure gives -1.
                    mi_rtn = po_DtTbl.Rows.Count;
                }
                else
                {
                    mi_rtn = -1;
                }
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, " SelectSQL Error [" + e.Message + "]");
                mi_rtn = -1;
            }

            // Runs after both success and failure; the command and adapter are disposed here,
            // while the filled table stays with the caller.
            releaseResource(ref objOleDbCommand, ref objOleDbDataAdapter);
            return mi_rtn;
        }
        //＜＜＜ Access SQL Select execute End ＞＞＞

        //＜＜＜ Access SQL execute Start ＞＞＞
        public int executeQuery(string ps_Sql)
        {
            // Keeps the -1 from MDB_Open when the connection cannot be opened, since
            // ExecuteNonQuery is then skipped.
            int mi_rtn = 0;
            try
            {
                if (cnnect == null)
                {
                    mi_rtn = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        mi_rtn = MDB_Open();
                    }
                }
                if (mi_rtn == 0)
                {
                    // Returns the number of rows that the statement affected. The SQL text is run
                    // exactly as given, so any quoting of values must already be done, for example
                    // with StringAdd.
                    mi_rtn = new OleDbCommand(ps_Sql, cnnect).ExecuteNonQuery();
                }
            }
            catch (System.Exception e)
            {
                // The failing SQL is appended to the log line to show which statement raised the
                // error.
                SubMessageOut(1, "executeQuery Err[" + e.Message + "] : " + ps_Sql);
                mi_rtn = -1;
            }
            return mi_rtn;
        }
        //＜＜＜ Access SQL execute End ＞＞＞

        //＜＜＜ OleDbオブジェクト解放実行 Start ＞＞＞
        private void releaseResource(ref OleDbCommand po_Cmd,
            ref OleDbDataAdapter po_Adp)
        {
            //コマンドオブジェクト解放
            if (po_Cmd != null)
            {
                // The parameters are passed by ref, so a successful dispose also sets the caller's
                // own variables to null.
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (System.Exception e)
                {
                    SubMessageOut(1, "Command Object release Error[" + e.Message + "]");
                }
            }
            //アダプターオブジェクト解放
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (System.Exception e)
                {
                    SubMessageOut(1, "Adaptor Object release Error[" + e.Message + "]");
                }
            }
        }

        /// <summary>
        /// Same pattern as the two-object overload, with a command builder released last; each
        /// object has its own try block so that one failure does not stop the others from being
        /// released.
        /// </summary>
        private void releaseResource(ref OleDbCommand po_Cmd,
            ref OleDbDataAdapter po_Adp, ref OleDbCommandBuilder po_Bld)
        {
            //コマンドオブジェクト解放
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (System.Exception e)
                {
                    SubMessageOut(1, "Command Object release Error[" + e.Message + "]");
                }
            }
            //アダプターオブジェクト解放
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (System.Exception e)
                {
                    SubMessageOut(1, "Adptor Object release Error[" + e.Message + "]");
                }
            }
            //コマンドビルドオブジェクト解放
            if (po_Bld != null)
            {
                try
                {
                    po_Bld.Dispose();
                    po_Bld = null;
                }
                catch (System.Exception e)
                {
                    SubMessageOut(1, "Command Build Object release Error[" + e.Message + "]");
                }
            }
        }
        //＜＜＜ OleDbオブジェクト解放実行 End ＞＞＞

        //＜＜＜ Access 全テーブル名取得 Start ＞＞＞
        public DataTable get_AllTableNames()
        {
            // Returns null when the connection cannot be opened or when the schema read fails.
            int mi_rtn = 0;
            DataTable dt = null;
            try
            {
                if (this.cnnect == null)
                {
                    mi_rtn = MDB_Open();
                }
                else
                {
                    if (this.cnnect.State.ToString() != "Open")
                    {
                        mi_rtn = MDB_Open();
                    }
                }

                if (mi_rtn == 0)
                {
                    // The four restrictions map to catalog, schema, table name and table type;
                    // only the type is fixed, to "TABLE", so every user table is listed and views
                    // and system tables are left out. Each row of the result describes one table,
                    // and its name is in the TABLE_NAME column.
                    dt = this.cnnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                                 new object[] { null, null, null, "TABLE" });
                }
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "get_AllTableNames Err[" + e.Message + "]");
                dt = null;
            }
            return dt;
        }
        //＜＜＜ Access 全テーブル名取得 End ＞＞＞

        //＜＜＜ ＳＱＬ用文字列追加制御 Start ＞＞＞
        public string StringAdd(string ps_Data)
        {
            // Null and empty input both give two single quotes, an empty SQL string literal, never
            // the SQL keyword NULL.
            string ls_Ret = "''";

            if (ps_Data != null)
            {
                if (ps_Data != "")
                {
                    // Each single quote is doubled so the text can sit inside a SQL literal; for
                    // example O'Neil becomes 'O''Neil'.
                    ps_Data = ps_Data.Replace("'", "''");
                    ls_Ret = "'" + ps_Data + "'";
                }
            }
            return ls_Ret;
        }
        //＜＜＜ ＳＱＬ用文字列追加制御 End ＞＞＞

        //＜＜＜ データテーブル開放 Start ＞＞＞
        public void releaseDataTable(ref DataTable po_Tbl)
        {
            try
            {
                // Passed by ref so that the caller's variable ends up null; a null table is
                // skipped without any error.
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    po_Tbl = null;
                }
            }
            catch (System.Exception e)
            {
                // The Japanese text in this message says that initializing the data table failed.
                SubMessageOut(1, "データテーブル初期化異常[" + e.Message + "]");
            }
        }
        //＜＜＜ データテーブル開放 End ＞＞＞
        //＜＜＜ メッセージ出力 Start ＞＞＞
        private void SubMessageOut(int pi_Type, string ps_Message)
        {
            try
            {
                // Prefixes every message with "[DB_Access]" so that log lines from this class can
                // be told apart from others.
                string MSG_BUF = "[DB_Access]：" + ps_Message;
                STC_LOG.SubMessageOut(pi_Type, MSG_BUF);
            }
            catch
            {
            }
        }
        //＜＜＜ メッセージ出力 End ＞＞＞

        #region コンボボックス操作
        /// <summary>
        /// コンボボックスにTableデータを設定
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="dt"></param>
        public void ConbBoxData(ComboBox cmb, DataTable dt)
        {
            // The table must have columns named DisplayMember and ValueMember, because those names
            // are bound as the combo box's display and value members.
            cmb.DataSource = dt;
            cmb.DisplayMember = "DisplayMember";
            cmb.ValueMember = "ValueMember";
        }
        #endregion

        #region Get_Preference：「Preference」テーブルから参照
        /// <summary>
        /// 「Preference」テーブルから参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Preference()
        {
            // Stays null only if an exception is thrown; a failed query still leaves dt as an
            // empty table, so an empty copy is returned.
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM Preference";
                this.executeSelectQuery(sql, ref dt);

                // The caller gets a copy, so the working table can be released on the next line
                // without affecting the returned data.
                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Preference: " + e.Message.ToString());
            }
            return dt_Rtn;
        }
        #endregion

        #region Get_Language：「M_Language」テーブルを参照し、テーブルを返す
        /// <summary>
        /// 「M_Language」テーブルを参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Language()
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                // Rows come back sorted by Msg_No, so the order of rows follows message numbers.
                sql = "SELECT * FROM M_Language Order By Msg_No";
                this.executeSelectQuery(sql, ref dt);

                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
                // The copy is renamed to "Language", so any code that looks the table up by name
                // must use this name rather than the database table name.
                dt_Rtn.TableName = "Language";
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return dt_Rtn;
        }
        /// <summary>
        /// 「M_Language」テーブルを参照し、メッセージを返す
        /// </summary>
        /// <returns></returns>
        public string Get_Language(int pi_Msg_No)
        {
            // Stays empty when no row matches the number, when the query fails or when an
            // exception is thrown.
            string ps_Rtn = "";
            DataTable dt = null;
            string sql = "";

            try
            {
                sql = "SELECT Message FROM M_Language WHERE Msg_No = {0}";
                // The number is inserted into the SQL as plain digits, so no quoting is needed;
                // for example 12 gives "WHERE Msg_No = 12".
                sql = string.Format(sql, pi_Msg_No);

                // A result of -1 (failure) and a result of 0 (no match) both fail this test, so
                // dt.Rows[0] is read only when at least one row exists.
                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    ps_Rtn = dt.Rows[0]["Message"].ToString();
                }

                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
                ps_Rtn = "";
            }
            return ps_Rtn;
        }

        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、メッセージを返す
        /// </summary>
        /// <returns></returns>
        public string Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            string ps_Rtn = "";
            DataTable dt = null;
            string sql = "";

            try
            {
                // The LEFT JOIN keeps map rows that have no matching message; their Message value
                // is DBNull, which ToString turns into an empty string.
                sql = "SELECT Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} AND M_Language_Map.xIndex = {3}";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);

                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    // Only the first matching row is used if several map rows share the same four
                    // keys.
                    ps_Rtn = dt.Rows[0]["Message"].ToString();
                }

                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
                ps_Rtn = "";
            }
            return ps_Rtn;
        }

        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                // Returns one row per xIndex in the group, in ascending xIndex order, each with
                // its message text or DBNull.
                sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO);
                this.executeSelectQuery(sql, ref dt);

                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return dt_Rtn;
        }

        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Language2(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                // Selects the same columns as the three-key Get_Language, but sorts by UnitNo1
                // instead of xIndex, so the row order can differ even though the columns are the
                // same.
                sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GroupNO);
                this.executeSelectQuery(sql, ref dt);

                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return dt_Rtn;
        }

        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、英語略語のテーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Abbreviations(int pi_DispNo)
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            { 
                // Joins M_Language four times under different aliases to resolve four message
                // numbers per map row: xIndex, Msg_No, UnitNo1 and UnitNo2 become Message0 to
                // Message3. Kind is fixed at 0, and rows are sorted by GroupNO.
                sql = "SELECT M_Language_Map.GroupNO, M_Language.Message AS Message0, M_Language_1.Message AS Message1, M_Language_2.Message AS Message2, M_Language_3.Message AS Message3 FROM (((M_Language_Map LEFT JOIN M_Language ON M_Language_Map.xIndex = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_Language_Map.Msg_No = M_Language_1.Msg_No) LEFT JOIN M_Language AS M_Language_2 ON M_Language_Map.UnitNo1 = M_Language_2.Msg_No) LEFT JOIN M_Language AS M_Language_3 ON M_Language_Map.UnitNo2 = M_Language_3.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = 0 ORDER BY M_Language_Map.GroupNO";
                // Only the display number is filled in, so every group under that display number
                // with Kind 0 is returned.
                sql = string.Format(sql, pi_DispNo);
                this.executeSelectQuery(sql, ref dt);

                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Abbreviations: " + e.Message.ToString());
            }
            return dt_Rtn;
        }
        #endregion

        #region Get_LanguageDataTable：「M_Language_Map」テーブルを参照し、テーブルを返す
        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo)
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                // No ORDER BY is given here, so the row order is whatever the provider returns;
                // callers that need an order must sort the rows themselves.
                sql = "SELECT Kind, GroupNO, xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0}";
                sql = string.Format(sql, pi_DispNo);

                // Unlike the other table-returning methods, this one returns null both when no
                // rows match and when the query fails, never an empty table.
                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    dt_Rtn = dt.Copy();
                }

                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return dt_Rtn;
        }

        /// <summary>
        /// 「M_Language_Map」テーブルを参照し、テーブルを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo, int pi_Kind, int pi_GrNO)
        {
            DataTable dt_Rtn = null;
            DataTable dt = null;
            string sql = "";

            try
            {
                // Kind and GroupNO are written without a table prefix; they resolve to
                // M_Language_Map because only that table is expected to hold those column names.
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} And Kind = {1} And GroupNO = {2} Order By xIndex";
                sql = string.Format(sql, pi_DispNo, pi_Kind, pi_GrNO);

                this.executeSelectQuery(sql, ref dt);

                // If the query fails, dt is still the empty table that executeSelectQuery created,
                // so an empty copy is returned instead of null.
                dt_Rtn = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_Language: " + e.Message.ToString());
            }
            return dt_Rtn;
        }
        #endregion

        #region Get_DataGridViewIndoor：DataGridViewにデータを設定
        /// <summary>
        /// Gives the same columns and order as the three-key Get_LanguageDataTable, but joins from
        /// M_Language; the WHERE conditions on M_Language_Map columns then drop rows that have no
        /// map match, so only mapped messages are returned.
        /// </summary>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo)
        {
            DataTable dt = null;
            DataTable dt_Rtn = null;
            string sql = "";

            try
            {
                // データ取出し
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By xIndex";
                // The three integers fill placeholders {0} to {2} in order: display number, kind
                // and group number.
                sql = string.Format(sql, pi_dispNo, pi_Kind, pi_GrNo);

                this.executeSelectQuery(sql, ref dt);

                //＜Get data Copy＞
                dt_Rtn = dt.Copy();

                // DataTableを解放
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                // If an exception is thrown before the copy, null is returned; a query failure
                // alone still yields an empty copy.
                SubMessageOut(1, "Get_DataGridViewIndoor: " + e.Message.ToString());
            }
            return dt_Rtn;
        }

        /// <summary>
        /// Narrows the three-key version to a single xIndex, so normally zero or one row comes
        /// back, and no ORDER BY is needed.
        /// </summary>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            DataTable dt = null;
            DataTable dt_Rtn = null;
            string sql = "";

            try
            {
                // データ取出し
                sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} And M_Language_Map.xIndex = {3}";
                // The fourth value, pi_Index, is compared with M_Language_Map.xIndex.
                sql = string.Format(sql, pi_dispNo, pi_Kind, pi_GrNo, pi_Index);

                this.executeSelectQuery(sql, ref dt);

                //＜Get data Copy＞
                dt_Rtn = dt.Copy();

                // DataTableを解放
                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                // The copy is only skipped if an exception is thrown, in which case this method
                // returns null instead of a table.
                SubMessageOut(1, "Get_DataGridViewIndoor: " + e.Message.ToString());
            }
            return dt_Rtn;
        }
        #endregion

    }
}
