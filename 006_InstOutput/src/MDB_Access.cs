/*
 * Reads an Access database through the inherited executeSelectQuery and returns the results as
 * detached DataTables or plain strings for screen code to use. Each reader builds a SELECT, lets
 * the query fill a scratch table passed by ref, copies it, and then frees the scratch table with
 * releaseDataTable. The caller therefore only ever holds the copy. Exceptions are caught and
 * passed to SubMessageOut, which tags them and forwards them to STC_LOG; table readers then return
 * null and string readers return "". Most language lookups join M_Language_Map to M_Language on
 * Msg_No and filter by DispNo, Kind, GroupNO and xIndex.
 */
using ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Inst_Output
{
    /// <summary>
    /// Wraps one shared OleDb connection to the Access file: the connection and its query core
    /// (cnnect, MDB_Open/MDB_Close, executeSelectQuery, executeQuery) are the suite's MDB_Access in
    /// NewVRF, which this class extends, so the output program and NewVRF's classes share one
    /// connection. Every public method logs its errors and reports them through its return value
    /// instead of throwing.
    /// </summary>
    public partial class MDB_Access : NewVRF.MDB_Access
    {

        #region MDBへのアクセス系


        /// <summary>
        /// 文字のIDリプレイス
        /// </summary>
        /// <param name="ps_Data">変換のデータ</param>
        /// <returns></returns>
        public string StringAdd(string ps_Data)
        {
            // Null or empty input yields the two-character literal '' (an empty SQL string), so
            // callers always get a quoted value they can splice into a statement.
            string ls_Data = "''";
            if (ps_Data != null && ps_Data != "")
            {
                // Doubling each single quote escapes it inside an SQL string literal; for example
                // it's becomes 'it''s' once it is wrapped on the next line.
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
                // A null table is skipped without error, so this can be called on a variable that
                // a failed query never filled.
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    // Because the parameter is ref, this also sets the caller's variable to null,
                    // so the caller must not read it again without refilling it.
                    po_Tbl = null;
                }
            }

            catch (Exception ex)
            {
                // Level 1 is the level every error in this class is logged at.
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
            // Any exception thrown by the logger itself is swallowed, so a logging failure can
            // never turn a data read into an exception.
            try
            {
                // The prefix marks every message from this class so it can be picked out of the
                // log.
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
            // The bound table must have columns literally named DisplayMember and ValueMember,
            // because the next two lines look them up by those names.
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
                // Reads every column and row of Preference, with no filter or ordering.
                _Sql = "SELECT * FROM Preference";
                executeSelectQuery(_Sql, ref _tbl);
                // Copy detaches the result before releaseDataTable clears, disposes and nulls the
                // scratch table. If the query left _tbl null, Copy throws, the catch logs it, and
                // null is returned.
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
                // Here the roles are swapped compared with the other readers: the query fills
                // LanguageTable and the copy goes into _tbl, which is the variable that gets
                // returned.
                executeSelectQuery(_Sql, ref LanguageTable);
                _tbl = LanguageTable.Copy();
                releaseDataTable(ref LanguageTable);
                // The name is set on the copy after the scratch table has been released. If the
                // copy failed, _tbl is still null and the method returns null.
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
                // The int is formatted directly into the text, so no quoting is needed; for
                // example 25 gives WHERE Msg_No = 25.
                _Sql = string.Format(_Sql, pi_Msg_No);
                // Only the first row is read, so the first of any duplicate Msg_No rows wins. When
                // the call returns zero or less, the result stays "".
                if(executeSelectQuery(_Sql, ref _tbl) > 0)
                    ls_message = _tbl.Rows[0]["Message"].ToString();
                releaseDataTable(ref _tbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Language: " + ex.Message.ToString());
                // This is reset in the catch so that a failure always returns "" and never a value
                // set before the exception.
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
                // The four values fill the placeholders in order; for example (3, 1, 2, 0) gives
                // DispNo = 3 AND Kind = 1 AND GroupNO = 2 AND xIndex = 0.
                _Sql = string.Format(_Sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);
                // With LEFT JOIN, a map row with no matching message still comes back, but its
                // Message is DBNull and ToString turns it into "".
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
            DataTable Ttl = null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";
                // Returns xIndex and Message for every xIndex in the group, sorted by xIndex, so a
                // row's position follows its index rather than its message number.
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
            DataTable Ttl = null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, Message FROM M_Language_Map LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";
                // Same filter and columns as the three-argument Get_Language, but the rows are
                // ordered by UnitNo1. UnitNo1 itself is not returned, so callers see only the
                // resulting order.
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
            DataTable Ttl = null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT M_Language_Map.GroupNO, M_Language.Message AS Message0, M_Language_1.Message AS Message1, M_Language_2.Message AS Message2, M_Language_3.Message AS Message3 FROM (((M_Language_Map LEFT JOIN M_Language ON M_Language_Map.xIndex = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_Language_Map.Msg_No = M_Language_1.Msg_No) LEFT JOIN M_Language AS M_Language_2 ON M_Language_Map.UnitNo1 = M_Language_2.Msg_No) LEFT JOIN M_Language AS M_Language_3 ON M_Language_Map.UnitNo2 = M_Language_3.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = 0 ORDER BY M_Language_Map.GroupNO";
                // M_Language is joined four times under aliases, treating xIndex, Msg_No, UnitNo1
                // and UnitNo2 each as a message number. This gives Message0 to Message3 per map
                // row. Kind is fixed at 0, and the rows are ordered by GroupNO.
                _Sql = string.Format(_Sql, pi_DispNo);
                executeSelectQuery(_Sql, ref _tbl);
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
                // No Kind or GroupNO filter is applied, so every map row for the screen number is
                // returned, with those columns included for the caller to split on.
                _Sql = string.Format(_Sql, pi_DispNo);
                // Unlike the other table readers, nothing is copied when the call returns zero or
                // less. Null then means either no match or an error.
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
                // Returns the same four columns as Get_DataGridViewIndoor, sorted by xIndex.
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
            DataTable Ttl = null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} Order By xIndex";
                // M_Language is the left table here, but the WHERE clause tests map columns, so a
                // message with no map row gets null map fields and is filtered out. The result
                // therefore holds only matched rows.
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
        /// This overload adds pi_Index, which is matched against xIndex to narrow the result to a
        /// single index within the group.
        /// </summary>
        public DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            DataTable Ttl = null;
            var _tbl = (DataTable)null;
            string _Sql = "";

            try
            {
                //言語テーブルから名称を取得する
                _Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message FROM M_Language LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = {1} AND M_Language_Map.GroupNO = {2} And M_Language_Map.xIndex = {3}";
                // The extra placeholder {3} receives pi_Index. There is no ORDER BY because the
                // xIndex filter already restricts the rows to one index.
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
