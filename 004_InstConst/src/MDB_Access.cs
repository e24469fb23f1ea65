/**********************************************************************
ファイル名： MDB_Access
作成日　:　2011.05.26
クラス概要：　データベースのデータをアクセスし、取得するとか書き込みをする
**********************************************************************/

using System;
using System.Windows.Forms;
using System.Reflection;      // リフレクション告知
using System.IO;              // ファイル操作告知
using System.Data;
using System.Data.OleDb;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        /// <summary>
        /// The single connection shared by every query method in this class. MDB_Open creates it
        /// when a query finds it null or not in the Open state, and it then stays open between
        /// calls until MDB_Close is called.
        /// </summary>
        public OleDbConnection cnnect;
        /// <summary>
        /// Builds a Jet OLE DB connection string from the database path and password held in
        /// ClsSTC_GLB.STC_GLB.mgo_Ini, then assigns a new connection to cnnect and opens it.
        /// Returns 0 on success, or -1 after logging the exception message; every caller tests for
        /// 0 before running SQL.
        /// </summary>
        private int MDB_Open()
        {
            int li_Ret = 0;
            try
            {
                string ls_ConnectString;
                // The parts are joined in the order provider, data source, password. Each
                // key=value pair ends with a semicolon, and the final semicolon closes the
                // password pair.
                ls_ConnectString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source ="
                                    + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access;

                ls_ConnectString = ls_ConnectString + ";Jet OLEDB:Database Password=";
                ls_ConnectString = ls_ConnectString + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Password;
                ls_ConnectString = ls_ConnectString + ";";

                // A new connection object is assigned on every call, so whatever cnnect referred
                // to before is replaced rather than reopened.
                cnnect = new OleDbConnection(ls_ConnectString);

                // If Open throws, cnnect still holds the unopened connection, so the next query
                // sees a state other than Open and calls MDB_Open again.
                cnnect.Open();
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, ex.Message.ToString());
                li_Ret = -1;
            }
            return li_Ret;
        }
        /// <summary>
        /// Closes the shared connection; the next query method reopens it through MDB_Open because
        /// its state is no longer Open. If cnnect was never created, the resulting exception is
        /// caught and logged, not thrown to the caller.
        /// </summary>
        public void MDB_Close()
        {
            try
            {
                cnnect.Close();
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Access Close Error " + ex.Message);
 			}  
        }
        /// <summary>
        /// Runs a SELECT on the shared connection and fills po_DtTbl with the result. Returns the
        /// row count, or -1 if the connection cannot be opened or the query fails. The table is
        /// passed by ref so that a null argument can be replaced by a new DataTable the caller then
        /// holds. An existing table is emptied of columns and rows first, so the new result's
        /// schema does not merge with an old one.
        /// </summary>
        public int executeSelectQuery(string ps_Sql, ref System.Data.DataTable po_DtTbl)
        {
            int li_Ret = 0;
            OleDbDataAdapter po_Adp = null;
            OleDbCommand po_Cmd = null;
            if (po_DtTbl == null)
            {
                po_DtTbl = new System.Data.DataTable();
            }
            else
            {
                try
                {
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();

                    po_DtTbl.Clear();                   //中身のレコードをクリアする・・・ToSet
                    po_DtTbl.Dispose();                 //データテーブルを開放する・・・ToSet
                    po_DtTbl.Columns.Clear();           //カラムを開放する・・・ToSet
                    po_DtTbl.Rows.Clear();
                }
                catch (Exception ex)
                {
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"DataTable initialize error[" + ex.Message + "]");
                    // If any clearing step throws, a fresh DataTable replaces the caller's table.
                    // Either way, Fill receives an empty target.
                    po_DtTbl = null;
                    po_DtTbl = new System.Data.DataTable();
                }
            }

            try
            {
                // Connection state is checked by comparing the enum's text with Open. A closed,
                // broken or still-connecting connection is rebuilt by MDB_Open; an open one leaves
                // li_Ret at 0 and is reused.
                if (cnnect == null)
                {
                    li_Ret = this.MDB_Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_Ret = this.MDB_Open();
                }
                if (li_Ret == 0)
                {
                    po_Cmd = new OleDbCommand(ps_Sql, this.cnnect);
                    po_Adp = new OleDbDataAdapter(po_Cmd);
                    // Because cnnect is already open, Fill leaves it open afterwards for the next
                    // call, and it builds the columns from the result set. Example: a query
                    // matching 3 rows returns 3, and one matching nothing returns 0.
                    po_Adp.Fill(po_DtTbl);
                    li_Ret = po_DtTbl.Rows.Count;
                }
                else
                {
                    li_Ret = -1;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, " SelectSQL Error [" + ex.Message + "]");
                // The cleanup below sits outside the try, so the command and adapter are released
                // on both success and failure. po_DtTbl is not released, because it belongs to the
                // caller.
                li_Ret = -1;
            }

            //リソース解放
            this.releaseResource(ref po_Cmd, ref po_Adp);
            return li_Ret;
        }
        /// <summary>
        /// Runs a statement that returns no rows on the shared connection and returns
        /// ExecuteNonQuery's count, or -1 on failure. When MDB_Open fails, li_Ret already holds its
        /// -1, so the statement is skipped and -1 is returned.
        /// </summary>
        public int executeQuery(string ps_Sql)
        {
            int li_Ret = 0;
            try
            {
                if (cnnect == null)
                {
                    li_Ret = this.MDB_Open();

                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_Ret = this.MDB_Open();
                }
                if (li_Ret == 0)
                {
                    OleDbCommand myDelCommand = new OleDbCommand(ps_Sql, this.cnnect);
                    // Example: an UPDATE that changes 2 rows returns 2, and one that matches
                    // nothing returns 0, which callers can tell apart from the -1 error value.
                    li_Ret = myDelCommand.ExecuteNonQuery();
                }
             }
             catch (Exception ex)
             {
                // The failing SQL text is appended after the error message, so the log shows the
                // statement together with its error.
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                li_Ret = -1;
            }
                return li_Ret;  
       }

        //-------------------------------------------------------
        //　リソース領域の解放
        //-------------------------------------------------------
        private void releaseResource(ref  OleDbCommand po_Cmd, ref  OleDbDataAdapter po_Adp)
        {
            // Each object is disposed in its own try, so a failure on the command still lets the
            // adapter be disposed. Setting each ref to null leaves the caller's variables pointing
            // at nothing rather than at disposed objects.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"Command Object release Error[" + ex.Message + "]");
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
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"Adaptor Object release Error[" + ex.Message + "]");
                }
            }
        }

        //-------------------------------------------------------
        //　リソース領域の解放
        //-------------------------------------------------------
        private void releaseResource(ref  OleDbCommand po_Cmd, ref  OleDbDataAdapter po_Adp
                                        , ref  OleDbCommandBuilder po_Bld)
        {
            // Same sequence as the two-argument overload, extended with a command builder. Each of
            // the three is disposed and nulled in its own try, so one failure does not stop the
            // others.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception ex)
                {
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"Command Object release Error[" + ex.Message + "]");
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
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"Adptor Object release Error[" + ex.Message + "]");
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
                    SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,"Command Build Object release Error[" + ex.Message + "]");
                }
            }
        }
        //-------------------------------------------------------
        //　アクセスデータベースのテーブル一覧を取得
        //-------------------------------------------------------
        public DataTable get_AllTableNames()
        {
            // Returns the schema table of user tables, or null when the connection cannot be
            // opened or the schema call throws, so callers must check for null before reading
            // rows.
            int li_Ret = 0;
            DataTable dtTable = null;
            try
            {
                if (cnnect == null)
                {
                    li_Ret = this.MDB_Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    li_Ret = this.MDB_Open();
                }
                if (li_Ret == 0)
                {
                    // The restriction array follows the Tables schema order of catalog, schema,
                    // table name and table type. Only the type is set, so "TABLE" keeps ordinary
                    // tables and leaves out views and system tables; each row gives one table,
                    // with its name in the TABLE_NAME column.
                    dtTable = cnnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "get_AllTableNames Err[" + ex.Message + "]");
                dtTable = null;
            }
            return dtTable;
        }

        /// <summary>
        /// Turns text into a quoted SQL string literal by doubling each single quote and wrapping
        /// the result in quotes. Null and empty input both give '' (two single quotes), an empty
        /// literal. Example: it's becomes 'it''s'.
        /// </summary>
        public string StringAdd(string ps_Data)
        {
            string Ret = "''";
            if (ps_Data != null && ps_Data != "")
            {
                ps_Data = ps_Data.Replace("'", "''");
                Ret = "'" + ps_Data + "'";
            }
            return Ret;
        }

        /// <summary>
        /// DataTableの開放を行う
        /// </summary>
        /// <param name="po_Tbl"></param>
        public void releaseDataTable(ref System.Data.DataTable po_Tbl)
        {
            try
            {
                // A null argument is skipped. Otherwise the table is cleared, disposed and the
                // caller's variable is set to null through the ref.
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    po_Tbl = null;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR,
                                                    "データテーブル初期化異常[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// サーバメッセージ出力
        /// </summary>
        /// <param name="pi_Type">0:エディタ 1:エラー 2:エディタ+ログ 3:エラー+ログ 4:ダイアログ 5:強制終了ログ 6:音</param>
        /// <param name="ps_Message">出力メッセージ</param>
        private void SubMessageOut(int pi_Type, string ps_Message)
        {
            try
            {
                // Every message from this class is prefixed with [DB_Access] and passed to
                // ClsSTC_LOG.STC_LOG.SubMessageOut with the caller's type code. Any exception from
                // logging is swallowed, so a logging failure never escapes a data-access method.
                string ls_Message = "[DB_Access]：" + ps_Message;
                ClsSTC_LOG.STC_LOG.SubMessageOut(pi_Type, ls_Message);
            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// Binds a DataTable to a combo box. The table must contain columns literally named
        /// DisplayMember and ValueMember, which supply the shown text and the selected value.
        /// </summary>
        public void ConbBoxData(System.Windows.Forms.ComboBox cmb, System.Data.DataTable dt)
        {
            cmb.DataSource = dt;
            cmb.DisplayMember = "DisplayMember";
            cmb.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Returns a copy of every row in Preference, so the working table can be released at once.
        /// If the query fails, executeSelectQuery has still created an empty Tmp_dt, so an empty
        /// copy is returned rather than null; the same holds for the other loaders below that copy
        /// without checking the count.
        /// </summary>
        public System.Data.DataTable Get_Preference()
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                ls_Sql = "SELECT * "
                        + "FROM Preference";
                this.executeSelectQuery(ls_Sql, ref Tmp_dt);
                dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Preference: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Loads the whole M_Language table ordered by Msg_No and returns it as a copy.
        /// </summary>
        public System.Data.DataTable Get_Language()
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                ls_Sql = "SELECT * "
                        +"FROM M_Language Order By Msg_No";
                this.executeSelectQuery(ls_Sql, ref Tmp_dt);
                dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
                // The name is set on the copy, not on the released working table, so it travels
                // with the returned object.
                dtb.TableName = "Language";
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Looks up one message text by number. Returns Message from the first row, or an empty
        /// string when nothing matches, the query fails or an exception is thrown.
        /// </summary>
        public string Get_Language(int pi_Msg_No)
        {
            string Ret = "";
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;


            try
            {
                ls_Sql = "SELECT Message "
                        + "FROM M_Language "
                        + "WHERE Msg_No = {0}";

                // string.Format puts the integer's text in place of {0}. Example: 12 gives WHERE
                // Msg_No = 12.
                ls_Sql = string.Format(ls_Sql, pi_Msg_No);

                // Testing > 0 sends both the no-row result 0 and the error result -1 to the
                // empty-string default.
                if (this.executeSelectQuery(ls_Sql, ref Tmp_dt) > 0)
                {
                    Ret = Tmp_dt.Rows[0]["Message"].ToString();

                }

                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
                Ret = "";
            }
            return Ret;
        }

        /// <summary>
        /// Finds the message for one screen slot by joining M_Language_Map to M_Language on Msg_No
        /// and filtering on DispNo, Kind, GroupNO and xIndex. Because of the LEFT JOIN, a map row
        /// whose Msg_No has no text still matches. Its Message is then DBNull, which ToString turns
        /// into an empty string.
        /// </summary>
        public string Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO, int pi_xIndex)
        {
            string Ret = "";
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;


            try
            {
                ls_Sql = "SELECT Message "
                        + "FROM M_Language_Map "
                        + "LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                        +"WHERE M_Language_Map.DispNo = {0} "
                        +"AND M_Language_Map.Kind = {1} "
                        +"AND M_Language_Map.GroupNO = {2} "
                        +"AND M_Language_Map.xIndex = {3}";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO, pi_xIndex);

                if (this.executeSelectQuery(ls_Sql, ref Tmp_dt) > 0)
                {
                    Ret = Tmp_dt.Rows[0]["Message"].ToString();
                }

                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
                Ret = "";
            }
            return Ret;
        }

        /// <summary>
        /// Returns xIndex and Message for every slot in one DispNo, Kind and GroupNO group, ordered
        /// by xIndex so that row order follows slot order.
        /// </summary>
        public System.Data.DataTable Get_Language(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                ls_Sql = "SELECT xIndex, Message "
                        + "FROM M_Language_Map "
                        + "LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                        +"WHERE M_Language_Map.DispNo = {0} "
                        +"AND M_Language_Map.Kind = {1} "
                        +"AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.xIndex";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO);

                this.executeSelectQuery(ls_Sql, ref Tmp_dt);
                dtb = Tmp_dt.Copy();

                this.releaseDataTable(ref Tmp_dt);

 
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
            }
            return dtb;
        }
        /// <summary>
        /// Same filter and columns as the three-key Get_Language, but rows are sorted by
        /// M_Language_Map.UnitNo1 instead of xIndex. UnitNo1 is used only for sorting and is not
        /// among the returned columns.
        /// </summary>
        public System.Data.DataTable Get_Language2(int pi_DispNo, int pi_Kind, int pi_GroupNO)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                ls_Sql = "SELECT xIndex, Message "
                        + "FROM M_Language_Map "
                        + "LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                        + "WHERE M_Language_Map.DispNo = {0} "
                        + "AND M_Language_Map.Kind = {1} "
                        + "AND M_Language_Map.GroupNO = {2} Order By M_Language_Map.UnitNo1";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GroupNO);

                this.executeSelectQuery(ls_Sql, ref Tmp_dt);
                dtb = Tmp_dt.Copy();

                this.releaseDataTable(ref Tmp_dt);


            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Joins M_Language four times under different aliases, so each map row yields up to four
        /// texts. Message0 comes from the text whose Msg_No equals the map's xIndex, Message1 from
        /// the map's Msg_No, Message2 from UnitNo1 and Message3 from UnitNo2. Only Kind 0 rows of
        /// the given screen are read, ordered by GroupNO.
        /// </summary>
        public System.Data.DataTable Get_Abbreviations(int pi_DispNo)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                // Jet SQL requires each extra join to be nested in parentheses, which is why the
                // FROM clause opens three brackets for four joins. A key with no matching text
                // gives a null in that column rather than dropping the row.
                ls_Sql = "SELECT M_Language_Map.GroupNO, M_Language.Message AS Message0, M_Language_1.Message AS Message1, M_Language_2.Message AS Message2, M_Language_3.Message AS Message3 "
                            + "FROM (((M_Language_Map "
                            + "LEFT JOIN M_Language ON M_Language_Map.xIndex = M_Language.Msg_No) "
                            + "LEFT JOIN M_Language AS M_Language_1 ON M_Language_Map.Msg_No = M_Language_1.Msg_No) "
                            + "LEFT JOIN M_Language AS M_Language_2 ON M_Language_Map.UnitNo1 = M_Language_2.Msg_No) "
                            + "LEFT JOIN M_Language AS M_Language_3 ON M_Language_Map.UnitNo2 = M_Language_3.Msg_No "
                            + "WHERE M_Language_Map.DispNo = {0} AND M_Language_Map.Kind = 0 "
                            + "ORDER BY M_Language_Map.GroupNO";

                ls_Sql = string.Format(ls_Sql, pi_DispNo);

                this.executeSelectQuery(ls_Sql, ref Tmp_dt);

                dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Abbreviations: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Returns Kind, GroupNO, xIndex, UnitNo1, UnitNo2 and Message for every mapped slot of one
        /// screen, in no set order.
        /// </summary>
        public System.Data.DataTable Get_LanguageDataTable(int pi_DispNo)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                // 2014/08/21 メッセージ書式改訂
                ls_Sql = "SELECT Kind, GroupNO, xIndex, UnitNo1, UnitNo2, Message "
                            + "FROM M_Language_Map "
                            + "LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                            + "WHERE M_Language_Map.DispNo = {0}";

                ls_Sql = string.Format(ls_Sql, pi_DispNo);

                // Unlike the other loaders, this one copies only when at least one row came back.
                // A screen with no mapped rows, or a failed query, therefore returns null instead
                // of an empty table.
                if (this.executeSelectQuery(ls_Sql, ref Tmp_dt) > 0)
                {
                    dtb = Tmp_dt.Copy();
                }

                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Like the three-key Get_Language, ordered by xIndex, but it also returns UnitNo1 and
        /// UnitNo2 for each slot.
        /// </summary>
        public System.Data.DataTable Get_LanguageDataTable(int pi_DispNo, int pi_Kind, int pi_GrNO)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable dtb = null;

            try
            {
                // 2014/08/21 メッセージ書式改訂
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message "
                            + "FROM M_Language_Map "
                            + "LEFT JOIN M_Language ON M_Language_Map.Msg_No = M_Language.Msg_No "
                            + "WHERE M_Language_Map.DispNo = {0} "
                            + "And Kind = {1} "
                            + "And GroupNO = {2} Order By xIndex";

                ls_Sql = string.Format(ls_Sql, pi_DispNo, pi_Kind, pi_GrNO);

                this.executeSelectQuery(ls_Sql, ref Tmp_dt);

                dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_Language: " + ex.Message.ToString());
            }
            return dtb;
        }

        /// <summary>
        /// Returns the same columns as the three-key Get_LanguageDataTable but starts from
        /// M_Language and left-joins the map. Because the WHERE clause tests map columns, texts
        /// without a map entry fail the equality tests and drop out, so the rows match the
        /// map-first form.
        /// </summary>
        public System.Data.DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable Rtn_dtb = null;

            try
            {
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message "
                            + "FROM M_Language "
                            + "LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No "
                            + "WHERE M_Language_Map.DispNo = {0} "
                            + "AND M_Language_Map.Kind = {1} "
                            + "AND M_Language_Map.GroupNO = {2} Order By xIndex";

                ls_Sql = string.Format(ls_Sql, pi_dispNo, pi_Kind, pi_GrNo);
                this.executeSelectQuery(ls_Sql, ref Tmp_dt);

                Rtn_dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_DataGridViewIndoor: " + ex.Message.ToString());
            }
            return Rtn_dtb;
        }

        /// <summary>
        /// Narrows the previous query to a single xIndex. With no ORDER BY, matching rows come back
        /// in whatever order the database returns them.
        /// </summary>
        public System.Data.DataTable Get_DataGridViewIndoor(int pi_dispNo, int pi_Kind, int pi_GrNo, int pi_Index)
        {
            string ls_Sql = "";
            System.Data.DataTable Tmp_dt = null;
            System.Data.DataTable Rtn_dtb = null;

            try
            {
                ls_Sql = "SELECT xIndex, UnitNo1, UnitNo2, Message "
                            + "FROM M_Language "
                            + "LEFT JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No "
                            + "WHERE M_Language_Map.DispNo = {0} "
                            + "AND M_Language_Map.Kind = {1} "
                            + "AND M_Language_Map.GroupNO = {2} "
                            + "And M_Language_Map.xIndex = {3}";

                ls_Sql = string.Format(ls_Sql, pi_dispNo, pi_Kind, pi_GrNo, pi_Index);
                this.executeSelectQuery(ls_Sql, ref Tmp_dt);

                Rtn_dtb = Tmp_dt.Copy();
                this.releaseDataTable(ref Tmp_dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR, "Get_DataGridViewIndoor: " + ex.Message.ToString());
            }
            return Rtn_dtb;
        }

    }    
}
