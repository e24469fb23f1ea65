using ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Inst_Output
{
    /// <summary>
    /// Wraps one shared OleDb connection to the Access file. Each query method opens it on first
    /// use and reopens it whenever it is not open. Only MDB_Close closes it. Every public method
    /// logs its errors and reports them through its return value instead of throwing.
    /// </summary>
    public partial class MDB_Access : NewVRF.MDB_Access
    {
        public OleDbConnection cnnect;

        // MDBにコネクトする
        private int MDB_Open()
        {
            var li_Return = 0;

            try
            {
                // The file path and password come from the ini settings. The Jet 4.0 provider only
                // loads in a 32-bit process.
                var access = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + STC_GLB.mgo_Ini.mgs_Access + ";Jet OLEDB:Database Password=" + STC_GLB.mgo_Ini.mgs_Password + ";";
                // The field is assigned before Open, so if Open fails it holds a closed connection
                // and the next query tries to open again.
                cnnect = new OleDbConnection(access);
                cnnect.Open();
            }
            catch (Exception ex)
            {
                SubMessageOut(1, ex.Message.ToString());
                // Returns 0 when the connection opened and -1 after logging a failure.
                li_Return = -1;
            }

            return li_Return;
        }

        // MDBからダイスネクトする
        public void MDB_Close()
        {
            try
            {
                // If no query has run yet, the connection is null. The resulting exception is
                // caught and logged here.
                cnnect.Close();
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Access Close Error " + ex.Message);
            }
        }
        #region MDBへのアクセス系
        /// <summary>
        /// MDBにSQL文を実行する
        /// </summary>
        /// <param name="ps_Sql">SQL文</param>
        /// <param name="po_DtTbl">ADOデータテーブル（Select文で使う）</param>
        /// <returns></returns>
        public int executeSelectQuery(string ps_Sql, ref DataTable po_DtTbl)
        {
            // MDBからデータテーブルを取得する
            int li_Return = 0;
            OleDbDataAdapter da = null;
            OleDbCommand cmd = null;

            // The caller always gets a non-null table back, so it can call Copy on the result even
            // after a failure.
            if (po_DtTbl == null)
            {
                po_DtTbl = new DataTable();
            }
            else
            {

                try
                {
                    // Columns are removed as well as rows, so Fill builds the schema from this
                    // query alone rather than merging it into the columns of an earlier one.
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
                    // If the table could not be emptied, it is replaced with a fresh one and the
                    // query still runs.
                    po_DtTbl = null;
                    po_DtTbl = new DataTable();
                }
            }

            try
            {
                if (cnnect == null)
                {
                    li_Return = MDB_Open();
                }
                else
                {
                    // Closed and Broken states both lead to a reopen here.
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Return = MDB_Open();
                    }
                }

                if (li_Return == 0)
                {
                    cmd = new OleDbCommand(ps_Sql, cnnect);
                    da = new OleDbDataAdapter(cmd);

                    da.Fill(po_DtTbl);

                    // The result is the row count, so 0 means the query ran and returned no rows.
                    // -1 means the open or the query failed.
                    li_Return = po_DtTbl.Rows.Count;
                }
                else
                {
                    li_Return = -1;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, " SelectSQL Error [" + ex.Message + "]");
                li_Return = -1;
            }

            // 領域開放
            releaseResource(ref cmd, ref da);

            return li_Return;
        }

        /// <summary>
        /// MDBにSQL文を実行する
        /// (Table Create文、Insert文、Update文、Delete文用)
        /// </summary>
        /// <param name="ps_Sql">SQL文</param>
        /// <returns></returns>
        public int executeQuery(string ps_Sql)
        {
            int li_Return = 0;

            try
            {
                if (cnnect == null)
                {
                    li_Return = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Return = MDB_Open();
                    }
                }

                if (li_Return == 0)
                {
                    // Returns the ExecuteNonQuery count, or the -1 from MDB_Open when the
                    // connection could not be opened.
                    li_Return = new OleDbCommand(ps_Sql, cnnect).ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The SQL text is logged with the error so the failing statement can be
                // identified.
                SubMessageOut(1, "executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                li_Return = -1;
            }

            return li_Return;
        }

        /// <summary>
        /// MDBリソース開放
        /// </summary>
        /// <param name="po_Cmd"></param>
        /// <param name="po_Adp"></param>
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp)
        {
            // OleDbCommand開放
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    // The variable is passed by ref, so nulling it here also clears the caller's
                    // variable.
                    po_Cmd = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "Command Object release Error[" + ex.Message + "]");
                }
            }

            // OleDbDataAdapter開放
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
        /// MDBリソース開放（オーバーロード）
        /// </summary>
        /// <param name="po_Cmd"></param>
        /// <param name="po_Adp"></param>
        private void releaseResource(ref OleDbCommand po_Cmd, ref OleDbDataAdapter po_Adp, ref OleDbCommandBuilder po_Bld)
        {
            // OleDbCommand開放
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

            // OleDbDataAdapter開放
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

            // OleDbCommandBuilder開放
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
        /// 全テーブル名を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable get_AllTableNames()
        {
            //Check MDBConnect
            int li_Return = 0;
            DataTable oDataTable = null;
            try
            {

                if (cnnect == null)
                {
                    li_Return = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Return = MDB_Open();
                    }
                }

                if (li_Return == 0)
                {
                    //取得条件指定
                    Object[] oRestrictions = new Object[] { null, null, null, "TABLE" };
                    oDataTable = cnnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, oRestrictions);
                }
            }
            catch (Exception ex)
            {

                SubMessageOut(1, "get_AllTableNames Err[" + ex.Message + "]");
                oDataTable = null;
            }

            // Returns null if the connection could not be opened or the schema read failed.
            // Otherwise there is one row per table, with the name in TABLE_NAME.
            return oDataTable;
        }


        /// <summary>
        /// 文字のIDリプレイス
        /// </summary>
        /// <param name="ps_Data">変換のデータ</param>
        /// <returns></returns>
        public string StringAdd(string ps_Data)
        {
            // Null and empty input both give the same empty quoted literal, not SQL NULL.
            string ls_Data = "''";
            if (ps_Data != null && ps_Data != "")
            {
                // Doubling the quote keeps it inside the literal. For example, it's becomes
                // 'it''s'.
                ps_Data = ps_Data.Replace("'", "''");
                ls_Data = "'" + ps_Data + "'";
            }
            return ls_Data;
        }
        /// <summary>
        /// DataTableの初期化
        /// </summary>
        /// <param name="po_Tbl">DataTable</param>
        public void releaseDataTable(ref DataTable po_Tbl)
        {

            try
            {
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    // Nulling the ref parameter clears the caller's variable as well.
                    po_Tbl = null;
                }
            }

            catch (Exception ex)
            {
                SubMessageOut(1, "データテーブル初期化異常[" + ex.Message + "]");
            }
        }
        #endregion

        /// <summary>
        /// ログ情報の出力
        /// </summary>
        /// <param name="pi_Type">ログ状態（例：Log.VIEW = 1）</param>
        /// <param name="ps_Message">ログ情報</param>
        private void SubMessageOut(int pi_Type, string ps_Message)
        {
            try
            {
                // The prefix marks which class the entry came from.
                var ls_message = "[DB_Access]：" + ps_Message;
                STC_LOG.SubMessageOut(pi_Type, ls_message);
            }
            catch
            {

            }
        }

        /// <summary>
        /// ComboBoxにデータを入れる
        /// </summary>
        /// <param name="cmb">入れる先ComboBox</param>
        /// <param name="dt">データテーブル</param>
        public void ConbBoxData(ComboBox cmb, DataTable dt)
        {
            // DataSource is set first so that both member names are looked up in dt. dt must have
            // columns named DisplayMember and ValueMember.
            cmb.DataSource = dt;
            cmb.DisplayMember = "DisplayMember";
            cmb.ValueMember = "ValueMember";

        }

        /// <summary>
        /// Preferenceのデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Preference() 
        {
            var _tbl = (DataTable)null;
            var PrefTable = (DataTable)null;
            string _Sql = "";
            try
            {
                _Sql = "SELECT * FROM Preference";
                // executeSelectQuery always leaves _tbl non-null. On failure this method returns
                // an empty table, not null.
                executeSelectQuery(_Sql, ref _tbl);
                // The copy is returned because the queried table is disposed on the next line.
                PrefTable = _tbl.Copy();
                releaseDataTable(ref _tbl);
                
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Preference: " + ex.Message.ToString());
            }
            return PrefTable;
        }


        /// <summary>
        /// 言語テーブルを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Language()
        {
            var _tbl = (DataTable)null;
            DataTable LanguageTable = null;
            string _Sql = "";
            try
            {
                _Sql = "SELECT * FROM M_Language Order By Msg_No";
                executeSelectQuery(_Sql, ref LanguageTable);
                _tbl = LanguageTable.Copy();
                releaseDataTable(ref LanguageTable);
                // The name is set on the copy, since the original has been released.
                _tbl.TableName = "Language";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
            }
            return _tbl;
        }

        /// <summary>
        /// Get_Language
        /// </summary>
        /// <param name="pi_Msg_No"></param>
        /// <returns></returns>
        public string Get_Language(int pi_Msg_No)
        {
            string ls_message = "";
            DataTable _tbl = null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT Message FROM M_Language WHERE Msg_No = {0}";
                // Only integers are formatted into the SQL, so no quoting is needed.
                _Sql = string.Format(_Sql, pi_Msg_No);
                // Only the first match is read. The method returns an empty string when no row
                // matches or the query fails.
                if(executeSelectQuery(_Sql, ref _tbl) > 0)
                    ls_message = _tbl.Rows[0]["Message"].ToString();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
                ls_message = "";
            }

            return ls_message;
        }

        /// <summary>
        /// Get_Language
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GroupNO"></param>
        /// <param name="pi_xIndex"></param>
        /// <returns></returns>
        public string Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            string ls_message = "";
            DataTable _tbl = null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} AND M_Language_Map.xIndex = {3}";
                _Sql = string.Format(_Sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);
                if (executeSelectQuery(_Sql, ref _tbl) > 0)
                    ls_message = _tbl.Rows[0]["Message"].ToString();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
                ls_message = "";
            }

            return ls_message;
        }

        /// <summary>
        /// Get_Language
        /// </summary>
        /// <param name="pi_dispNO">システムno</param>
        /// <param name="pi_Kind">データ分け</param>
        /// <param name="pi_GroupNO">ユールブーグループ名</param>
        /// <returns></returns>
        public DataTable Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable Ttl = (DataTable)null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";
                _Sql = string.Format(_Sql, pi_DispNo, pi_Kind, pi_GroupNO);
                executeSelectQuery(_Sql, ref _tbl);
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
            }

            return Ttl;
        }
        /// <summary>
        /// Get_Language
        /// </summary>
        /// <param name="pi_dispNO">システムno</param>
        /// <param name="pi_Kind">データ分け</param>
        /// <param name="pi_GroupNO">ユールブーグループ名</param>
        /// <returns></returns>
        public DataTable Get_Language2(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            DataTable Ttl = (DataTable)null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";
                _Sql = string.Format(_Sql, pi_DispNo, pi_Kind, pi_GroupNO);
                executeSelectQuery(_Sql, ref _tbl);
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
            }

            return Ttl;
        }

        /// <summary>
        /// Get_Abbreviations
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <returns></returns>
        public DataTable Get_Abbreviations(int pi_DispNo)
        {
            DataTable Ttl = (DataTable)null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT M_Language_Map.GroupNO, M_Language.Message AS Message0, M_Language_1.Message AS Message1, M_Language_2.Message AS Message2, M_Language_3.Message AS Message3 FROM (((M_Language_Map LEFT JOIN M_Language ON M_Language_Map.xIndex = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_Language_Map.Msg_No = M_Language_1.Msg_No) LEFT JOIN M_Language AS M_Language_2 ON M_Language_Map.UnitNo1 = M_Language_2.Msg_No) LEFT JOIN M_Language AS M_Language_3 ON M_Language_Map.UnitNo2 = M_Language_3.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = 0 ORDER BY M_Language_Map.GroupNO";
                _Sql = string.Format(_Sql, pi_DispNo);
                executeSelectQuery(_Sql, ref _tbl);
                // On failure this is an empty copy with no columns, so callers that read Message0
                // by name will throw.
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Abbreviations: " + ex.Message.ToString());
            }

            return Ttl;
        }

        /// <summary>
        /// Get_LanguageDataTable
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <returns></returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo)
        {
            DataTable Ttl = null;
            DataTable _tbl = null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT Kind, GroupNO, xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0}";
                _Sql = string.Format(_Sql, pi_DispNo);
                // Unlike the other lookups, this one returns null when nothing matches or the
                // query fails, not an empty table.
                if (executeSelectQuery(_Sql, ref _tbl) > 0)
                    Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
            }

            return Ttl;
        }

        /// <summary>
        /// Get_LanguageDataTable
        /// </summary>
        /// <param name="pi_DispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GrNO"></param>
        /// <returns></returns>
        public DataTable Get_LanguageDataTable(int pi_DispNo, int pi_Kind, int pi_GrNO)
        {
            DataTable Ttl = null;
            DataTable _tbl = null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} And Kind = {1} And GroupNO = {2} Order By xIndex";
                _Sql = string.Format(_Sql, pi_DispNo, pi_Kind, pi_GrNO);
                executeSelectQuery(_Sql, ref _tbl);
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
            }

            return Ttl;
        }


        /// <summary>
        /// Get_DataGridViewIndoor
        /// </summary>
        /// <param name="pi_dispNo"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pi_GrNo"></param>
        /// <returns></returns>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo)
        {
            DataTable Ttl = (DataTable)null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By xIndex";
                _Sql = string.Format(_Sql, pi_dispNo, pi_Kind, pi_GrNo);
                executeSelectQuery(_Sql, ref _tbl);
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DataGridViewIndoor: " + ex.Message.ToString());
            }

            return Ttl;
        }

        /// <summary>
        /// Same lookup as the overload above, narrowed to a single xIndex and without ORDER BY.
        /// Several rows can still come back when the map repeats the key.
        /// </summary>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            DataTable Ttl = (DataTable)null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} And M_Language_Map.xIndex = {3}";
                _Sql = string.Format(_Sql, pi_dispNo, pi_Kind, pi_GrNo,pi_Index);
                executeSelectQuery(_Sql, ref _tbl);
                Ttl = _tbl.Copy();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DataGridViewIndoor: " + ex.Message.ToString());
            }

            return Ttl;
        }
    }
}
