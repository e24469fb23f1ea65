/*
 * Reads a per-series installation database (outdoor units, connection info, indoor and outdoor
 * pipes, control wiring, controllers, material lists and refrigerant pipe lengths) and returns
 * tables, counts, messages or refrigerant totals. Nearly every method follows the same path: build
 * SQL text with string.Format, run it through executeSelectQuery into a work table, then either
 * copy that table and hand the copy back or read Rows[0], and finally pass the work table to
 * releaseDataTable. An empty series string usually means all series, and the "_Report" variants
 * inner join D_Outdoor so that rows for outdoor units whose Outdr_Status is 2 are dropped.
 * Exceptions are never rethrown: they are logged through SubMessageOut with level 1 and the method
 * returns its default of null, 0 or an empty string.
 */
using System;
using System.Windows.Forms;
using System.Data;
using GalraTra;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        #region 室内機情報の抽出
        /// <summary>
        /// D_Outdoor_VRFテーブルから記録されたソフト名・バージョン・FT/Ｒ２／ＢＡＣ等で設定したモードの情報を取得
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_D_Outdoor_VRF(string ps_Outdr_Index, string ps_Series, string strNetConv_Index)
        {

            // m_DtRef is the work table that executeSelectQuery fills; m_DtRtn stays null unless
            // the copy succeeds, so a failed query returns null to the caller.
            DataTable m_DtRef = null;
            DataTable m_DtRtn = null;
            string m_DtRef_SQL = "";
            try
            {
                //2-3-4.D_Outdoor_VRFテーブルの範囲取得
                m_DtRef_SQL = "SELECT * FROM D_Outdoor_VRF WHERE Outdr_Index = {0} And Series = {1} AND NetConv_Index = {2}";
                // Series passes through StringAdd before it is inserted, while Outdr_Index and
                // NetConv_Index are inserted exactly as given, so callers must supply them in a
                // form the SQL can use directly. All three filters are always applied, and no
                // empty-string "all" case exists here.
                m_DtRef_SQL = string.Format(m_DtRef_SQL, ps_Outdr_Index, StringAdd(ps_Series), strNetConv_Index);
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                // The copy is what the caller receives. It is taken before releaseDataTable runs
                // on the work table. If the query left m_DtRef null, Copy throws, the catch logs
                // it, and null is returned.
                m_DtRtn = m_DtRef.Copy();

                // Unlike most table getters in this file, no TableName is assigned, so the
                // returned copy keeps whatever name the query helper gave it.
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                // Any failure, from formatting to copying, ends here. The caller only sees a null
                // result, so it must check for null before using the table.
                SubMessageOut(1, "get_D_Outdoor_VRF: " + ex.Message.ToString());
            }
            return m_DtRtn;
        }
        #endregion

        #region 室外機情報の取得
        /// <summary>
        /// Returns the Outdr_UName of the first row that get_D_Outdoor yields for this outdoor
        /// index and series, or "" when there is no row.
        /// </summary>
        public string get_OutdoorName(string ps_Outdr_Index, string ps_Series)
        {
            DataTable m_DtRef = null;
            string m_Rtn = "";

            try
            {
                // The lookup is delegated to get_D_Outdoor, so the filter rules are whatever that
                // method applies. If it returns null, the Rows access throws and the catch leaves
                // the result as "".
                m_DtRef = get_D_Outdoor(ps_Outdr_Index, ps_Series);
                // When several rows match, only the first is used. DBNull in Outdr_UName converts
                // to "".
                if (m_DtRef.Rows.Count > 0)
                {
                    m_Rtn = m_DtRef.Rows[0]["Outdr_UName"].ToString();
                }

                // The table from get_D_Outdoor is released here once the name has been read, so
                // callers get only the string.
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorName: " + ex.Message.ToString());
            }
            return m_Rtn;
        }
        #endregion

        #region 室内機情報の抽出
        /// <summary>
        /// D_ConnectInfoテーブルのレコードを全て抽出
        /// </summary>
        /// <returns></returns>
        public DataTable get_DanInfo(string ps_Series)
        {
            // Returns every D_ConnectInfo row, or only those of one series, as a copy named
            // "D_ConnectInfo". It does not filter on outdoor status; get_DanInfo_Report does.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                // Only the exact empty string selects all series. A null ps_Series fails this test
                // and takes the filtered branch instead.
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT *  FROM D_ConnectInfo";
                }
                else
                {
                    m_DtRef_SQL = " SELECT *  FROM D_ConnectInfo WHERE Series = {0}";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                // The table is copied before release and named after it. If the query failed and
                // m_DtRef is null, Copy throws and null is returned, so the TableName line never
                // runs.
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                // Callers that gather several returned tables into one set can tell them apart by
                // this name.
                m_DtReturn.TableName = "D_ConnectInfo";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DanInfo: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// Same rows as get_DanInfo, but the inner join on Series and Outdr_Index keeps only
        /// connection rows whose outdoor unit exists in D_Outdoor and has Outdr_Status other than
        /// 2.
        /// </summary>
        public DataTable get_DanInfo_Report(string ps_Series)
        {
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                // With an empty series the join and status filter still apply; only the Series
                // condition is left out.
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT D_ConnectInfo.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_ConnectInfo INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    m_DtRef_SQL = " SELECT D_ConnectInfo.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_ConnectInfo INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index)";
                    // The series filter is on D_ConnectInfo.Series, which the join makes equal to
                    // D_Outdoor.Series, so either column would select the same rows.
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_ConnectInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                // The table is given the same name as get_DanInfo's result, so report and
                // non-report tables are interchangeable by name.
                m_DtReturn.TableName = "D_ConnectInfo";
            }
            catch (Exception ex)
            {
                // The log text reuses the get_DanInfo label, so a logged failure from this method
                // reads the same as one from the non-report version.
                SubMessageOut(1, "get_DanInfo: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// Report query for D_ConnectRBInfo. It uses the same join on Series and Outdr_Index and
        /// the same exclusion of outdoor units with Outdr_Status 2 as the other report getters.
        /// </summary>
        public DataTable get_RbConnectInfo_Report(string ps_Series)
        {
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT D_ConnectRBInfo.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    // The SQL text is built by concatenating pieces, and each piece begins with a
                    // space so that adjacent keywords never run together.
                    m_DtRef_SQL = " SELECT D_ConnectRBInfo.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_ConnectRBInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                // The returned copy is named after its source table, "D_ConnectRBInfo".
                m_DtReturn.TableName = "D_ConnectRBInfo";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_RbConnectInfo_Report: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }
        #endregion

        #region 配管抽出
        /// <summary>
        /// D_OutdoorPipeテーブルのレコードを全て抽出
        /// </summary>
        /// <returns></returns>
        public DataTable get_OutdoorPipe(string ps_Series)
        {
            // Returns all D_OutdoorPipe rows, or one series' rows, as a copy named
            // "D_OutdoorPipe". Outdoor units with status 2 are not excluded here.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT *  FROM D_OutdoorPipe";
                }
                else
                {
                    m_DtRef_SQL = " SELECT *  FROM D_OutdoorPipe WHERE Series = {0}";
                    // The series value passes through StringAdd, as every Series value in this
                    // file does before it enters the SQL text.
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                m_DtReturn.TableName = "D_OutdoorPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorPipe: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// Outdoor-pipe rows restricted by the inner join to outdoor units that exist in D_Outdoor
        /// with Outdr_Status other than 2. A pipe row whose outdoor index has no D_Outdoor row is
        /// dropped as well.
        /// </summary>
        public DataTable get_OutdoorPipe_Report(string ps_Series)
        {
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT D_OutdoorPipe.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_OutdoorPipe INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    m_DtRef_SQL = " SELECT D_OutdoorPipe.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_OutdoorPipe INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_OutdoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                m_DtReturn.TableName = "D_OutdoorPipe";
            }
            catch (Exception ex)
            {
                // The log label is the same as get_OutdoorPipe's, so the two methods cannot be
                // told apart in the log.
                SubMessageOut(1, "get_OutdoorPipe: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// D_DindoorPipeテーブルのレコードを全て抽出
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorPipe(string ps_Series)
        {
            // Returns all D_IndoorPipe rows, or one series' rows, as a copy named "D_IndoorPipe".
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT *  FROM D_IndoorPipe";
                }
                else
                {
                    m_DtRef_SQL = " SELECT *  FROM D_IndoorPipe WHERE Series = {0}";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }
                
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                m_DtReturn.TableName = "D_IndoorPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// Overload that narrows D_IndoorPipe to one series, one outdoor index and one Dan value.
        /// All three filters always apply, so an empty string here is not treated as "all".
        /// </summary>
        public DataTable get_IndoorPipe(string ps_Series, string ps_Outdr_Index, int pi_Dan)
        {
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                m_DtRef_SQL = " SELECT *  FROM D_IndoorPipe WHERE Series = {0} And Outdr_Index = {1} And Dan = {2}";
                // pi_Dan is an int and formats as a plain number, while ps_Outdr_Index is inserted
                // as raw text, with no StringAdd.
                m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series), ps_Outdr_Index, pi_Dan);
                
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                // This overload sets no TableName on the copy, unlike the single-argument version.
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// Indoor-pipe rows kept only when their outdoor unit exists and its Outdr_Status is not 2.
        /// The table is named "D_IndoorPipe", as in the non-report version.
        /// </summary>
        public DataTable get_IndoorPipe_Report(string ps_Series)
        {
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT D_IndoorPipe.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_IndoorPipe INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    m_DtRef_SQL = " SELECT D_IndoorPipe.*";
                    m_DtRef_SQL = m_DtRef_SQL + " FROM D_IndoorPipe INNER JOIN D_Outdoor ON";
                    m_DtRef_SQL = m_DtRef_SQL + " (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index)";
                    m_DtRef_SQL = m_DtRef_SQL + " WHERE D_IndoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                m_DtReturn.TableName = "D_IndoorPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }
        #endregion

        #region 制御線配線抽出
        /// <summary>
        /// D_Wiredテーブルのレコードを全て抽出
        /// </summary>
        /// <returns></returns>
        public DataTable get_DWired(string ps_Series)
        {
            // Returns control-wiring rows from D_Wired for all series or one series. The copy is
            // named "D_Wired".
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    m_DtRef_SQL = " SELECT *  FROM D_Wired";
                }
                else
                {
                    m_DtRef_SQL = " SELECT *  FROM D_Wired WHERE Series = {0}";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();

                releaseDataTable(ref m_DtRef);
                // The name is set after release because only the copy is returned. If Copy threw,
                // this line is skipped and null is returned.
                m_DtReturn.TableName = "D_Wired";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DWired: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }


        /// <summary>
        /// D_Wiredテーブルのレコードを抽出
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_CnectOrder"></param>
        /// <returns></returns>
        public DataTable get_DWired(string ps_Series, string ps_Outdr_Index, string ps_CnectOrder)
        {
            // Overload that returns the D_Wired rows for one series, outdoor index and CnectOrder.
            // The last two values are inserted as raw text.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                m_DtRef_SQL = " SELECT *  FROM D_Wired WHERE Series = {0} And Outdr_Index = {1} And CnectOrder = {2}";
                // CnectOrder arrives as a string but is written into the SQL unquoted, so it must
                // already be a literal the database accepts, for example "3".
                m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series), ps_Outdr_Index, ps_CnectOrder);

                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
                m_DtReturn.TableName = "D_Wired";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DWired: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }
        #endregion



        #region 制御器情報取得
        /// <summary>
        /// 制御器台数の取得
        /// </summary>
        /// <param name="pi_CntrllrID"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_ControlerNos(int pi_CntrllrID, string ps_Series)
        {
            // Reads CntrllrNos for one controller ID in one series. It returns 0 when no row
            // matches or when the query fails.
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                SQL = " SELECT CntrllrNos  FROM D_Controllers WHERE CntrllrID = {0} And Series = {1}";
                SQL = string.Format(SQL, pi_CntrllrID, StringAdd(ps_Series));
                // The return value of executeSelectQuery is used throughout this file as the
                // number of rows. Rows[0] is read only when it is above 0.
                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                        // When several rows share the ID and series, only the first row's count is
                        // returned.
                        m_rtn = STC_GLB.Cnvrt_int(0,WorkData.Rows[0]["CntrllrNos"].ToString());
                }
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ControlerNos: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        /// <summary>
        /// 制御器情報の取得
        /// </summary>
        /// <param name="pi_SubID"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_Controllers(int pi_SubID, string ps_Series)
        {
            // Returns controller usage rows joined with their master data and a language message.
            // The table is filtered by SubID and series.
            DataTable m_DtReturn = null;
            DataTable WorkData_Tmp = null;
            string m_DtRef_SQL = "";

            try
            {
                // The inner join to M_Controller is on CntrllrID only, not on series. The LEFT
                // JOIN to M_Language keeps controllers whose Msg_No has no message, with Message
                // left null. SubID is unqualified and resolves to M_Controller's column.
                m_DtRef_SQL = "SELECT D_Controllers.CntrllrID, D_Controllers.CntrllrNos, M_Controller.CtrName_F, M_Controller.CtrName_G, M_Controller.CtrName_X, M_Controller.SubID, M_Controller.Dimention, M_Controller.Dimention_inch, M_Controller.Weight, M_Language.Message FROM (D_Controllers INNER JOIN M_Controller ON D_Controllers.CntrllrID = M_Controller.CntrllrID) LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where SubID = {0} And D_Controllers.Series = {1}";
                m_DtRef_SQL = string.Format(m_DtRef_SQL, pi_SubID, StringAdd(ps_Series));

                executeSelectQuery(m_DtRef_SQL, ref WorkData_Tmp);
                m_DtReturn = WorkData_Tmp.Copy();
                releaseDataTable(ref WorkData_Tmp);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Controllers: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// M_Controller:外部入力端子制御ユニット（低分岐比メインユニット）Series毎にひとつ。その物のCntrllrIDを記憶する。
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_SignalAmp_CntrllrID(string ps_Series)
        {
            // Finds the CntrllrID of the M_Controller row marked AutoCalc = -2 for the series. It
            // returns 0 when none exists.
            int CntrllrID = 0; //■外部入力端子制御ユニット（低分岐比メインユニット）のCntrllrID格納変数
            DataTable WorkData = null;
            string SQL;
            try
            {
                // Only the master table is read, so the ID is found even when D_Controllers
                // records no usage of that controller.
                SQL = " SELECT CntrllrID  FROM M_Controller WHERE AutoCalc = -2 And Series = {0}";
                SQL = string.Format(SQL, StringAdd(ps_Series));

                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                    // If more than one row has AutoCalc -2 in the series, the first one returned
                    // wins.
                    CntrllrID = STC_GLB.Cnvrt_int(0, WorkData.Rows[0]["CntrllrID"].ToString());
                }
                releaseDataTable(ref WorkData);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SignalAmp_CntrllrID: " + ex.Message.ToString());
            }
            return CntrllrID;
        }

        /// <summary>
        /// 手配対象のみの制御器台数
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_SumControlerNosExc(string ps_Series)
        {
            // Sums CntrllrNos over the series' controllers whose master AutoCalc is zero or above
            // or is null. Rows with a negative AutoCalc, such as the -2 controller above, are left
            // out of the total.
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                // The join matches on both CntrllrID and Series. A usage row with no master row in
                // the same series therefore does not count. The null test is needed because a
                // comparison with null is never true, so AutoCalc >= 0 alone would drop master
                // rows without a value.
                SQL = "SELECT Sum(D_Controllers.CntrllrNos) AS Sum_CntrllrNos FROM D_Controllers INNER JOIN M_Controller ON (D_Controllers.CntrllrID = M_Controller.CntrllrID) AND (D_Controllers.Series = M_Controller.Series) WHERE (D_Controllers.Series = {0}) AND (M_Controller.AutoCalc >= 0 Or M_Controller.AutoCalc Is Null)";
                SQL = string.Format(SQL, StringAdd(ps_Series));
                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                    // An aggregate without GROUP BY returns one row even when nothing matches. In
                    // that case Sum_CntrllrNos is null and converts to "" before it reaches
                    // Cnvrt_int.
                    m_rtn = STC_GLB.Cnvrt_int(0, WorkData.Rows[0]["Sum_CntrllrNos"].ToString());
                }
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SumControlerNosExc: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        /// <summary>
        /// 制御器使用台数抽出
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Controllers()
        {
            // Returns every D_Controllers row across all series.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                m_DtRef_SQL = " SELECT * FROM D_Controllers";
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            // The name is set outside the try and guarded by a null check, so a failed query still
            // returns null without a second exception. Note that the name is "Controllers", not
            // the source table name.
            if (m_DtReturn != null) m_DtReturn.TableName = "Controllers";
            return m_DtReturn;
        }

        /// <summary>
        /// 制御器使用台数抽出
        /// </summary>
        /// <param name="pi_CntrllrID"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable Get_D_Controllers(int pi_CntrllrID, string ps_Series)
        {
            // Returns the D_Controllers rows for one series and one controller ID, with no
            // TableName set.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";

            try
            {
                m_DtRef_SQL = " SELECT * FROM D_Controllers WHERE Series ={0} And CntrllrID = {1}";
                // The placeholder order is swapped compared with get_ControlerNos: here {0} is the
                // series and {1} is the ID, matching the WHERE clause order.
                m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series), pi_CntrllrID);
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }

        /// <summary>
        /// 制御器使用台数抽出
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable Get_D_Controllers(string ps_Series)
        {
            // Returns all D_Controllers rows for one series. There is no empty-string "all"
            // branch, so an empty series is passed to StringAdd like any other value.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL   = "";

            try
            {
                m_DtRef_SQL = " SELECT * FROM D_Controllers WHERE Series ={0}";
                m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series));
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }


        /// <summary>
        /// ソフト名称等の取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Update()
        {
            // Returns every D_Update row, named "D_Update". As in the parameterless
            // Get_D_Controllers, the name is applied outside the try and only when the copy
            // exists.
            DataTable m_DtReturn = null;
            DataTable m_DtRef = null;
            string m_DtRef_SQL = "";

            try
            {
                m_DtRef_SQL = " SELECT * FROM D_Update";
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Update: " + ex.Message.ToString());
            }
            if (m_DtReturn != null) m_DtReturn.TableName = "D_Update";
            return m_DtReturn;
        }
        #endregion

        #region 配管長さ違反抽出

        // <summary>
        /// 配管長さ違反抽出
        /// </summary>
        /// <returns></returns>
        public DataTable get_PipeLengthError()
        {
            // Returns the rows of the saved query Q_PipeLngthErr, with an extra column holding an
            // error icon for each row.
            DataTable m_DtReturn = null;
            DataTable m_DtRef    = null;
            string m_DtRef_SQL = "";
            // The image helper is created before the try, so a failure in its constructor is not
            // caught here.
            ImageClass objW = new ImageClass();

            try
            {
                // Q_PipeLngthErr is read like a table, so the conditions that make a row appear
                // are defined inside the database, not in this method.
                m_DtRef_SQL = " SELECT * FROM Q_PipeLngthErr";
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);

                //2-3-4.全シート毎行で
                m_DtReturn.Columns.Add("xImage", typeof(System.Drawing.Bitmap));
                // The xImage column is typed Bitmap so grid controls can show it as a picture.
                // Each row gets the result of its own get_ErrIcon call. An empty result simply
                // gets the column with no rows.
                for (int i = 0; i < m_DtReturn.Rows.Count; i++)
                {
                    m_DtReturn.Rows[i]["xImage"] = objW.get_ErrIcon();
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_PipeLengthError: " + ex.Message.ToString());
            }

            // If adding the column or an icon fails after the copy, the catch logs the error and
            // the partly filled copy is still returned, not null.
            return m_DtReturn;
        }
        #endregion

        #region 集計結果抽出
        /// <summary>
        /// 室内機台数をカウント
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_AllIndoorNos(string ps_Series, string ws_Outdr_Index)
        {
            // Counts indoor units three ways: across all series, across one series, or under one
            // outdoor index within a series. The first two exclude outdoor units with Outdr_Status
            // 2.
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                // With an empty series, ws_Outdr_Index is ignored completely and every indoor unit
                // of a non-status-2 outdoor unit is counted.
                if (ps_Series == "")
                {
                    SQL = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    // A series with no outdoor index counts through the D_Outdoor join, so indoor
                    // units of status-2 outdoor units and units without a D_Outdoor row are left
                    // out.
                    if (ws_Outdr_Index == "")
                    {
                        SQL = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                    else
                    {
                        // With a specific outdoor index the query reads D_Indoor alone, so there
                        // is no status filter. For example, an outdoor unit with status 2 and 4
                        // indoor units still gives 4.
                        SQL = " SELECT Count(INDR_Index) AS IndoorNos FROM D_Indoor WHERE Series ={0} AND Outdr_Index = {1}";
                        SQL = string.Format(SQL, StringAdd(ps_Series), ws_Outdr_Index);
                    }
                }
                // Count() always returns exactly one row, so this branch normally runs, and 0
                // comes back when no indoor unit matches.
                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                        m_rtn = STC_GLB.Cnvrt_int(0, WorkData.Rows[0]["IndoorNos"].ToString());
                }
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllIndoorNos: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        /// <summary>
        /// 未配線室内機台数カウント
        /// </summary>
        /// <param name="pi_Flg"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_AllIndoorNos(int pi_Flg, string ps_Series)
        {
            // Returns the number of indoor-unit rows in one of three groups chosen by pi_Flg. The
            // count is the row count from executeSelectQuery, not a SQL Count().
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                // pi_Flg 0 selects indoor units under the outdoor units listed by the saved query
                // Q_NoWiredOutr. That query's rules are defined in the database.
                if (pi_Flg == 0) //全室外機に配線なし
                {
                    if (ps_Series == "")
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series)";
                    }
                    else
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series) WHERE Q_NoWiredOutr.Series = {0}";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                }
                else if (pi_Flg == 2)
                {
                    // pi_Flg 2 keeps an indoor unit only when its D_Wired row has RCGrNo equal to
                    // the CnectOrder reference. An indoor unit with no D_Wired match has a null
                    // RCGrNo, fails the test, and is not counted.
                    if (ps_Series == "")
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)";
                        SQL = SQL + "  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))";
                        SQL = SQL + "  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)";
                        SQL = SQL + "  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)";
                        SQL = SQL + "  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index)";
                        SQL = SQL + " WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Outdoor.Outdr_Status <> 2";
                    }
                    else
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)";
                        SQL = SQL + "  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))";
                        SQL = SQL + "  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)";
                        SQL = SQL + "  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)";
                        SQL = SQL + "  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index)";
                        SQL = SQL + " WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                }
                else
                {
                    // Any other pi_Flg value, such as 1 or -1, takes this branch. It reads indoor
                    // units under Q_PartWiredOutr outdoor units whose wiring RCGrNo is 0 or
                    // missing, and the null test is what lets unmatched indoor units through.
                    if (ps_Series == "")
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null))";
                    }
                    else
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null) AND ((D_Indoor.Series)={0}))";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                }
                // Because these queries return one row per matching D_Wired or D_Indoor pairing,
                // an indoor unit with two matching wiring rows is counted twice.
                m_rtn = executeSelectQuery(SQL, ref WorkData);
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_WiredIndoorNos: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        /// <summary> 
        /// 室外機総数を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_AllOutdoorNos(string ps_Series)
        {
            // Counts outdoor units whose Outdr_Status is not 2, for all series or one series.
            // Returns 0 on failure.
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                if (ps_Series == "")
                {
                    // Count(Outdr_Index) skips rows where Outdr_Index is null, so such rows are
                    // not included.
                    SQL = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Series = {0} And Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }
                // Count() always yields one row, so the value read here is the count itself, and 0
                // means no matching unit.
                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                        m_rtn = STC_GLB.Cnvrt_int(0, WorkData.Rows[0]["OutdoorNos"].ToString());
                }
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorNos: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        /// <summary>
        /// 室外機構成機器総数を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_AllOutdoorDetailNos(string ps_Series)
        {
            // Returns the number of component rows that make up the non-status-2 outdoor units.
            // Each unit contributes one row per M_Outdr_Comb entry of its model.
            int m_rtn = 0;
            DataTable WorkData = null;
            string SQL;

            try
            {
                if (ps_Series == "")
                {
                    // Two inner joins link each unit to its model and then to its combination
                    // entries. For example, 2 units whose model has 3 entries give 6. A unit whose
                    // model is missing from M_Outdoor or M_Outdr_Comb contributes 0.
                    SQL = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Series = {0} And D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }
                // The row count itself is the result; the Conpo_No values are never read.
                m_rtn = executeSelectQuery(SQL, ref WorkData);
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorDetailNos: " + ex.Message.ToString());
            }
            return m_rtn;
        }

        #endregion

        #region 集計表付属資料
        /// <summary>
        /// 部材コードから集計対象品名を取得する
        /// </summary>
        /// <param name="Material_Kind"></param>
        /// <param name="ps_Item"></param>
        /// <returns></returns>
        public string get_MaterialListMsg(int Material_Kind, out string ps_Item)
        {
            // The out parameter is cleared first, so it is "" on every path that does not reach
            // the assignment below.
            ps_Item = "";
            string Rtn_Msg = "";
            DataTable WorkData = null;
            string SQL;

            try
            {
                // Both LEFT JOINs keep the material row when a message is missing. The two aliases
                // of M_Language let one query fetch two different messages, Model through Msg_No
                // and Item through ItemMsg_No.
                SQL = " SELECT M_MaterialList.Msg_No, M_Language.Message AS Model, M_Language_1.Message AS Item FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.ItemMsg_No = M_Language_1.Msg_No WHERE M_MaterialList.Material_Kind = {0}";
                SQL = string.Format(SQL, Material_Kind);
                if (executeSelectQuery(SQL, ref WorkData)>0)
                {
                    // A Msg_No of 0 means no model text is returned and Rtn_Msg stays "". A null
                    // Msg_No converts to "", which is not "0", so Model is still read and gives
                    // "".
                    if (WorkData.Rows[0]["Msg_No"].ToString() != "0")
                    {
                                Rtn_Msg = WorkData.Rows[0]["Model"].ToString();
                    }
                    // The Item text is taken from the first row regardless of Msg_No, so a caller
                    // can receive an item name with an empty model text.
                    ps_Item = WorkData.Rows[0]["Item"].ToString();
                }
                releaseDataTable(ref WorkData);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialListMsg: " + ex.Message.ToString());
            }
            return Rtn_Msg;
        }
        #endregion

        #region 集計表帳票用

        public string get_OutdrTypeRptMsg(int pi_OutDR_Type)
        {
            // Returns the report message for an outdoor type code, looked up through
            // M_OutdrType.RptMsg_No in M_Language. It returns "" when no row matches.
            string m_Ret = "";
            DataTable DtRef = null;
            string m_DtRef_SQL = "";

            try
            {
                // This is an inner join, so a type whose RptMsg_No has no language row yields no
                // row and the result is "".
                m_DtRef_SQL = " SELECT M_Language.Message FROM M_OutdrType INNER JOIN M_Language ON M_OutdrType.RptMsg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0}";
                m_DtRef_SQL = string.Format(m_DtRef_SQL, pi_OutDR_Type);
                if (executeSelectQuery(m_DtRef_SQL, ref DtRef)>0)
                {
                    m_Ret = DtRef.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdrTypeRptMsg: " + ex.Message.ToString());
            }
            return m_Ret;
        }
        #endregion

        #region 冷媒量計算
        /// <summary>
        /// 冷媒量を計算
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Refrigerant"></param>
        /// <returns></returns>
        public double Calc_Amount_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            // Computes the added refrigerant amount for the liquid pipes (Pipe_Kind 2) of one
            // refrigerant kind, as the sum of pipe length times the per-length factor.
            DataTable Refgrnt_DtRef = null;
            string Refgrnt_DtRef_SQL;
            double my_Refgrnt = 0;

            try
            {
                //追加冷媒量の取得
                if (ps_Outdr_Index == "")
                {
                    // With an empty outdoor index, the sum covers every outdoor unit in the
                    // series. Pipe rows are matched to factors by xPipeDia against PPDia_Liquid,
                    // so a diameter with no factor row adds nothing.
                    Refgrnt_DtRef_SQL = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1}";
                    Refgrnt_DtRef_SQL = string.Format(Refgrnt_DtRef_SQL, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    // Same sum restricted to one outdoor index. For example, lengths 10 and 5 with
                    // factors 0.054 and 0.022 give 0.54 + 0.11 = 0.65.
                    Refgrnt_DtRef_SQL = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2}";
                    Refgrnt_DtRef_SQL = string.Format(Refgrnt_DtRef_SQL, ps_Outdr_Index, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                // The aggregate always returns one row. When no pipe matches, Refgrnt is null and
                // its text is "", so the result depends on how Cnvrt_Double handles an empty
                // string.
                if (executeSelectQuery(Refgrnt_DtRef_SQL, ref Refgrnt_DtRef)>0)
                {
                        my_Refgrnt = STC_GLB.Cnvrt_Double(Refgrnt_DtRef.Rows[0]["Refgrnt"].ToString());
                }
                releaseDataTable(ref Refgrnt_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Amount_Refrigerant: " + ex.Message.ToString());
            }
            return my_Refgrnt;
        }

        /// <summary>
        /// 冷媒量をPipe毎の小計を出す
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Refrigerant"></param>
        /// <returns></returns>
        public DataTable Calc_Each_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            // Returns the per-pipe rows behind Calc_Amount_Refrigerant, each carrying its own
            // Plength times Refrg_Add as Refgrnt. The Refgrnt values add up to that method's total
            // for the same arguments.
            DataTable m_DtReturn = null;
            DataTable m_DtRef = null;
            string m_DtRef_SQL = "";
            try
            {
                if (ps_Outdr_Index == "")
                {
                    // Across all outdoor units, rows are ordered by Outdr_Index first and then by
                    // the numeric value of PipeDia. Val puts "9.52" before "12.7", whereas plain
                    // text order would put "12.7" first.
                    m_DtRef_SQL = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1} ORDER BY T_PipeLength.Outdr_Index, Val(T_PipeLength.PipeDia)";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    // For a single outdoor index, only the numeric diameter order is needed. The
                    // selected PipeDia column is the one shown, while the join still matches on
                    // xPipeDia.
                    m_DtRef_SQL = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2} ORDER BY Val(T_PipeLength.PipeDia)";
                    m_DtRef_SQL = string.Format(m_DtRef_SQL, ps_Outdr_Index, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                // No TableName is set on the returned copy. If the query fails, the Copy call
                // throws and null is returned after logging.
                executeSelectQuery(m_DtRef_SQL, ref m_DtRef);
                m_DtReturn = m_DtRef.Copy();
                releaseDataTable(ref m_DtRef);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Each_Refrigerant: " + ex.Message.ToString());
            }
            return m_DtReturn;
        }
        #endregion
    }
}
