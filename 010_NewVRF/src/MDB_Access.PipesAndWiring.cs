/*
 * Read-only lookups for MDB_Access that build SQL SELECT text and run it through
 * executeSelectQuery, covering indoor-type names, connection, piping and wiring rows, controller
 * selections, unit counts, material messages and added refrigerant amounts. Nearly every method
 * has the same shape: pick a query by whether the series or outdoor index is empty, put the values
 * into it with string.Format, run it, copy the resulting DataTable, pass the original to
 * releaseDataTable, and return the copy or a value read from its first row. The "_Report" variants
 * also inner-join D_Outdoor and drop rows whose outdoor unit has Outdr_Status 2. Exceptions never
 * leave these methods: they are logged at level 1 with a label, and the caller gets null, 0 or an
 * empty string. Numeric text goes through ToSqlNumber and series text through StringAdd before
 * being placed in a query.
 */
using System;
using System.Data;
using System.Data.OleDb;

using System.Globalization;

using System.Windows.Forms;
using NewVRF.Modure;


namespace NewVRF
{
    /// <summary>
    /// MDB へのアクセス取得クラス
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// 数値として SQL に埋め込める値だけを返す（それ以外は NULL）
        /// </summary>
        /// <param name="ps_Value">埋め込む値</param>
        /// <returns></returns>
        private static string ToSqlNumber(string ps_Value)
        {
            // Parses with the invariant culture and NumberStyles.Float, so a decimal point, a
            // sign, an exponent and surrounding spaces are accepted and thousands separators are
            // not. A null or empty input fails the parse.
            double dValue;
            if (double.TryParse(ps_Value, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                // Returns the caller's text, not the parsed double, with only the outer spaces
                // trimmed: " 3.5 " becomes "3.5", and "1e3" stays "1e3" instead of becoming
                // "1000".
                return ps_Value.Trim();
            }
            // Anything that does not parse, such as "abc" or "", becomes the SQL literal NULL. A
            // comparison like "Outdr_Index = NULL" is never true in SQL, so the query returns no
            // rows instead of failing.
            return "NULL";
        }

        /// <summary>
        /// *******************************
        ///
        ///　製品情報系
        /// 
        /// ***********************************
        /// </summary>
        /// <param name="ps_INDR_Type">室内機タイプ</param>
        /// <returns></returns>
        public string Get_PreModelOfType(string ps_INDR_Type)
        {
            string strReturn = string.Empty;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // INDR_Type is compared as a number, so the type text passes through ToSqlNumber
                // rather than StringAdd.
                SQL = " SELECT * FROM M_IndrType WHERE INDR_Type = {0}";
                // With a null type the query has no WHERE clause, and the name is then taken from
                // whichever row the table returns first.
                if (ps_INDR_Type == null) { SQL = " SELECT * FROM M_IndrType"; }
                SQL = string.Format(SQL, ps_INDR_Type == null ? null : ToSqlNumber(ps_INDR_Type));
                executeSelectQuery(SQL, ref dtdb);

                // If no row matches, Rows[0] throws, the catch logs it, and the method returns the
                // empty string.
                strReturn = dtdb.Rows[0]["INDR_TypeName_F"].ToString();
                // Uses INDR_TypeName_F when it is present and falls back to INDR_TypeName_G when
                // that column reads as empty, including a DBNull value.
                if (strReturn == string.Empty)
                {
                    strReturn = dtdb.Rows[0]["INDR_TypeName_G"].ToString();
                }

                releaseDataTable(ref dtdb);


            }
            catch (Exception ex)
            {
                // Logs through the shared ClsSTC_GLB.STC_GLB.mgo_Dba instance instead of calling
                // this instance's SubMessageOut like the other methods here.
                ClsSTC_GLB.STC_GLB.mgo_Dba.SubMessageOut(1, "Get_PreModelOfType: " + ex.Message.ToString());
            }

            return (strReturn);
        }



        /// <summary>
        /// 室内機の接続情報を取得
        /// </summary>
        /// <param name="ps_Series">対象系統</param>
        /// <returns></returns>
        public DataTable get_DanInfo(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Only the exact empty string selects every row. A null series does not equal ""
                // and takes the filtered branch.
                if (ps_Series == "")
                {
                    SQL = " SELECT *"
                        + "  FROM D_ConnectInfo";
                }
                else
                {
                    SQL = " SELECT *"
                        + "  FROM D_ConnectInfo WHERE Series = {0}";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                // DataTable.Copy copies both the schema and the rows, so the table returned to the
                // caller stays usable after releaseDataTable handles the query's own table.
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                // The name is set on the copy so callers that add the result to a DataSet, or look
                // it up by name, see the table's own name.
                dw.TableName = "D_ConnectInfo";
            }
            catch (Exception ex)
            {
                // If the query or the copy fails, dw is still null and null is returned, so
                // callers must check for null.
                SubMessageOut(1, "get_DanInfo: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// 室内機の接続情報を取得(報告書用)
        /// </summary>
        /// <param name="ps_Series">対象系統</param>
        /// <returns></returns>
        public DataTable get_DanInfo_Report(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // The inner join on both Series and Outdr_Index drops connection rows that
                    // have no matching outdoor unit. The "<> 2" test also drops units whose
                    // Outdr_Status is NULL, because a comparison with NULL is not true in SQL.
                    SQL = " SELECT D_ConnectInfo.*" 
                        + "  FROM D_ConnectInfo INNER JOIN D_Outdoor ON (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT D_ConnectInfo.*"
                        + "  FROM D_ConnectInfo INNER JOIN D_Outdoor ON (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_ConnectInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_ConnectInfo";
            }
            catch (Exception ex)
            {
                // Failures are logged under the same "get_DanInfo" label as the unfiltered method,
                // so the log text alone cannot tell which of the two failed.
                SubMessageOut(1, "get_DanInfo: " + ex.Message.ToString());
            }
            return dw;
        }


        /// <summary>
        /// 室内機の接続情報を取得(報告書用)
        /// </summary>
        /// <param name="ps_Series">対象系統</param>
        /// <returns></returns>
        public DataTable get_RbConnectInfo_Report(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Same report filter as get_DanInfo_Report, applied to D_ConnectRBInfo: only
                    // rows whose outdoor unit exists and does not have status 2 are kept.
                    SQL = " SELECT D_ConnectRBInfo.*"
                        + "  FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT D_ConnectRBInfo.*"
                        + "  FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_ConnectRBInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                // Named after its source table, D_ConnectRBInfo, not D_ConnectInfo.
                dw.TableName = "D_ConnectRBInfo";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_RbConnectInfo_Report: " + ex.Message.ToString());
            }
            return dw;
        }



        /// <summary>
        /// 室外機配管の管径、長さを計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_OutdoorPipe(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // An empty series returns the whole D_OutdoorPipe table, and any other value
                    // returns only that series.
                    SQL = " SELECT *"
                        + "  FROM D_OutdoorPipe";
                }
                else
                {
                    SQL = " SELECT *"
                        + "  FROM D_OutdoorPipe WHERE Series = {0}";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_OutdoorPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorPipe: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// 室外機配管の管径、長さを計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_OutdoorPipe_Report(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Report form of get_OutdoorPipe: it keeps only the D_OutdoorPipe columns,
                    // limited to pipes of outdoor units that exist with a status other than 2.
                    SQL = " SELECT D_OutdoorPipe.*" 
                        + "  FROM D_OutdoorPipe INNER JOIN D_Outdoor ON (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT D_OutdoorPipe.*"
                        + "  FROM D_OutdoorPipe INNER JOIN D_Outdoor ON (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_OutdoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_OutdoorPipe";
            }
            catch (Exception ex)
            {
                // Shares the "get_OutdoorPipe" log label with the non-report method.
                SubMessageOut(1, "get_OutdoorPipe: " + ex.Message.ToString());
            }
            return dw;
        }


        /// <summary>
        /// 室内機配管の管径、長さを計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorPipe(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // An empty series returns the whole D_IndoorPipe table, and any other value
                    // returns only that series.
                    SQL = " SELECT *"
                        + "  FROM D_IndoorPipe";
                }
                else
                {
                    SQL = " SELECT *"
                        + "  FROM D_IndoorPipe WHERE Series = {0}";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_IndoorPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// Narrows D_IndoorPipe to one series, outdoor index and Dan value. Unlike the one-argument
        /// overload it has no empty-series branch, so the series is always part of the filter.
        /// </summary>
        public DataTable get_IndoorPipe(string ps_Series, string ps_Outdr_Index, int pi_Dan)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";
            try
            {
                SQL = " SELECT *" 
                    + "  FROM D_IndoorPipe WHERE Series = {0} And Outdr_Index = {1} And Dan = {2}";
                // A non-numeric outdoor index turns into NULL through ToSqlNumber and matches
                // nothing. pi_Dan is an int and goes into the text as it is.
                SQL = string.Format(SQL, StringAdd(ps_Series), ToSqlNumber(ps_Outdr_Index), pi_Dan);

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                // No TableName is assigned here, so the copy keeps whatever name the query's table
                // had.
                releaseDataTable(ref dtdb);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return dw;

        }

        /// <summary>
        /// 室内機配管の管径、長さを計算(報告書用)
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorPipe_Report(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Report form: keeps indoor pipes only when their outdoor unit exists in
                    // D_Outdoor and does not have status 2.
                    SQL = " SELECT D_IndoorPipe.*" 
                    + "  FROM D_IndoorPipe INNER JOIN D_Outdoor ON (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT D_IndoorPipe.*"
                        + "  FROM D_IndoorPipe INNER JOIN D_Outdoor ON (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_IndoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_IndoorPipe";
            }
            catch (Exception ex)
            {
                // Logged under "get_IndoorPipe", the same label as both non-report overloads.
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }
            return dw;
        }


        /// <summary>
        /// 系統配線の情報を計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_DWired(string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // An empty series returns all of D_Wired, and any other value returns only
                    // that series.
                    SQL = " SELECT *"
                        + "  FROM D_Wired";
                }
                else
                {
                    SQL = " SELECT *"
                        + "  FROM D_Wired WHERE Series = {0}";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_Wired";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DWired: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// Picks the wiring rows for one connection position: series, outdoor index and connection
        /// order. The last two are numeric and pass through ToSqlNumber.
        /// </summary>
        public DataTable get_DWired(string ps_Series, string ps_Outdr_Index, string ps_CnectOrder)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                SQL = " SELECT *"
                + "  FROM D_Wired WHERE Series = {0} And Outdr_Index = {1} And CnectOrder = {2}";
                SQL = string.Format(SQL, StringAdd(ps_Series), ToSqlNumber(ps_Outdr_Index), ToSqlNumber(ps_CnectOrder));

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                dw.TableName = "D_Wired";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DWired: " + ex.Message.ToString());
            }
            return dw;
        }
        public DataTable get_DWired_GrNo(string ps_Series, string ps_Outdr_Index, int pi_RCGrNo, int pi_IndrNos)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Keeps connection orders from 1 up to pi_IndrNos inclusive. For example,
                // pi_IndrNos 4 gives CnectOrder 1, 2, 3 and 4, and 0 or less gives no rows. Rows
                // with CnectOrder 0 are always excluded.
                SQL = " SELECT * FROM D_Wired WHERE Series = {0} And Outdr_Index = {1} And RCGrNo = {2} And ( CnectOrder > 0 And CnectOrder <= {3})";
                SQL = string.Format(SQL, StringAdd(ps_Series), ToSqlNumber(ps_Outdr_Index), pi_RCGrNo, pi_IndrNos);

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
                // The table is named after the method, not after D_Wired as in the other wiring
                // queries.
                dw.TableName = "get_DWired_GrNo";
            }
            catch (Exception ex)
            {
                // Logged under "get_DWired", the label shared with both get_DWired overloads.
                SubMessageOut(1, "get_DWired: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// 取得機能追加による追加数を取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_CntrllrID"></param>
        /// <returns></returns>
        public int get_ControlerNos(int pi_CntrllrID, string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Reads the CntrllrNos stored for one controller ID within one series. The
                // controller ID comes first in the parameter list, unlike Get_D_Controllers(int,
                // string), which filters on the same pair.
                SQL = " SELECT CntrllrNos"
                    + "  FROM D_Controllers WHERE CntrllrID = {0} And Series = {1}";
                SQL = string.Format(SQL, pi_CntrllrID, StringAdd(ps_Series));

                // The return value of executeSelectQuery is used here as the row count. When it is
                // 0 the count stays 0, the same value the method returns on an exception.
                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    // Only the first matching row is read. The text is converted by Cnvrt_int with
                    // 0 as its first argument.
                    iCnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtdb.Rows[0]["CntrllrNos"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ControlerNos: " + ex.Message.ToString());
            }
            return iCnt;
        }

        /// <summary>
        /// 取得機能のリストを取得する
        /// </summary>
        /// <param name="pi_SubID">機能のサブID</param>
        /// <param name="ps_Series">対象系統</param>
        /// <returns></returns>
        public DataTable get_Controllers(int pi_SubID, string ps_Series)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // DISTINCT collapses duplicate result rows from the join. The LEFT JOIN keeps
                // controllers that have no M_Language message, and their Message column is then
                // null.
                SQL = "SELECT Distinct D_Controllers.CntrllrID, D_Controllers.CntrllrNos, M_Controller.CtrName_F, M_Controller.CtrName_G, M_Controller.CtrName_X, " 
                    + "M_Controller.SubID, M_Controller.Dimention, M_Controller.Dimention_inch, M_Controller.Weight, M_Language.Message "
                    + "FROM (D_Controllers INNER JOIN M_Controller ON D_Controllers.CntrllrID = M_Controller.CntrllrID) "
                    + "LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No "
                    + "Where SubID = {0} And D_Controllers.Series = {1}";
                // SubID is compared as a number and the series through StringAdd.
                SQL = string.Format(SQL, pi_SubID, StringAdd(ps_Series));

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Controllers: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// 信号分岐ｱﾝﾌﾟの機能IDを取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_SignalAmp_CntrllrID(string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Returns the ID of the first M_Controller row in the series whose AutoCalc is -2.
                // The method returns 0 when there is none, which the caller cannot tell apart from
                // a failure.
                SQL = " SELECT CntrllrID"
                    + "  FROM M_Controller WHERE AutoCalc = -2 And Series = {0}";
                SQL = string.Format(SQL, StringAdd(ps_Series));

                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    iCnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtdb.Rows[0]["CntrllrID"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SignalAmp_CntrllrID: " + ex.Message.ToString());
            }
            return iCnt;
        }


        /// <summary>
        /// 自動計算以外の機能の追加台数を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_SumControlerNosExc(string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Sums CntrllrNos over controllers whose AutoCalc is zero or above, or unset. The
                // "Is Null" test is needed because a null AutoCalc fails ">= 0", and entries with
                // negative AutoCalc, such as -2, are left out of the total. The join matches on
                // both CntrllrID and Series.
                SQL = "SELECT Sum(D_Controllers.CntrllrNos) AS Sum_CntrllrNos FROM D_Controllers INNER JOIN M_Controller ON (D_Controllers.CntrllrID = M_Controller.CntrllrID) AND (D_Controllers.Series = M_Controller.Series) WHERE (D_Controllers.Series = {0}) AND (M_Controller.AutoCalc >= 0 Or M_Controller.AutoCalc Is Null)";
                SQL = string.Format(SQL, StringAdd(ps_Series));

                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    // The result comes from the single Sum_CntrllrNos row that the aggregate
                    // returns.
                    iCnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtdb.Rows[0]["Sum_CntrllrNos"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SumControlerNosExc: " + ex.Message.ToString());
            }
            return iCnt;
        }

        /// <summary>
        /// 機能の一式を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Controllers()
        {

            DataTable dtTmp = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Unfiltered: every series and every controller.
                SQL = " SELECT * FROM D_Controllers";
                executeSelectQuery(SQL, ref dtTmp);

                dtdb = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            // The null check means a failed query returns null with no name set. When the query
            // succeeds, the table is named "Controllers".
            if (dtdb != null) dtdb.TableName = "Controllers";
            return dtdb;
        }
        /// <summary>
        /// 機能の一式を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Controllers(int pi_CntrllrID, string ps_Series)
        {

            DataTable dtTmp = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Narrows D_Controllers to one series and one controller ID. Unlike the
                // parameterless overload, it does not rename the result.
                SQL = " SELECT * FROM D_Controllers WHERE Series ={0} And CntrllrID = {1}";
                SQL = string.Format(SQL, StringAdd(ps_Series), pi_CntrllrID);

                executeSelectQuery(SQL, ref dtTmp);

                dtdb = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            // Null when the query or the copy fails.
            return dtdb;
        }

        /// <summary>
        /// 機能の一式を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Controllers(string ps_Series)
        {

            DataTable dtTmp = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                SQL = " SELECT * FROM D_Controllers WHERE Series ={0}";
                // Every controller row of one series. There is no empty-series shortcut, so "" is
                // passed on as a filter value.
                SQL = string.Format(SQL, StringAdd(ps_Series));

                executeSelectQuery(SQL, ref dtTmp);

                dtdb = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }
            return dtdb;
        }


        /// <summary>
        /// 概算の一式を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_Update()
        {

            DataTable dtTmp = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Returns the whole D_Update table, named "D_Update" after the copy when the query
                // succeeds, or null when it fails.
                SQL = " SELECT * FROM D_Update";
                executeSelectQuery(SQL, ref dtTmp);

                dtdb = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Update: " + ex.Message.ToString());
            }
            if (dtdb != null) dtdb.TableName = "D_Update";
            return dtdb;
        }


        /// <summary>
        /// 配管長計算に時にエラーとなった室外機の一覧を取得する
        /// </summary>
        /// <returns></returns>
        public DataTable get_PipeLengthError()
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";
            // Created before the try block, so it exists whether or not the query succeeds. It is
            // used only to supply the error icon for each row.
            ImageClass ic = new ImageClass();

            try
            {
                // Q_PipeLngthErr is read as-is. Any filtering of which outdoor units count as
                // errors is inside that object, not in this method.
                SQL = " SELECT * FROM Q_PipeLngthErr";

                executeSelectQuery(SQL, ref dtdb);
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);

                // The column is typed as System.Drawing.Bitmap so a grid bound to this table can
                // show it as an image column.
                dw.Columns.Add("xImage", typeof(System.Drawing.Bitmap));

                for (int i = 0; i < dw.Rows.Count; i++)
                {
                    // Each row receives the result of its own get_ErrIcon call.
                    dw.Rows[i]["xImage"] = ic.get_ErrIcon();
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_PipeLengthError: " + ex.Message.ToString());
            }
            return dw;
        }

        /// <summary>
        /// 室内機の数を取得する
        /// </summary>
        /// <returns></returns>
        public int get_AllIndoorNos(string ps_Series, string ws_Outdr_Index)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // There are three cases. With no series, it counts indoor units of active outdoor
                // units across all series. With a series but no outdoor index, it counts them
                // within that series. With both, it counts by series and outdoor index.
                if (ps_Series == "")
                {
                    SQL = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    if (ws_Outdr_Index == "")
                    {
                        SQL = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                    else
                    {
                        // This branch queries D_Indoor alone, without joining D_Outdoor, so indoor
                        // units of an outdoor unit with Outdr_Status 2 are still counted here.
                        SQL = " SELECT Count(INDR_Index) AS IndoorNos FROM D_Indoor WHERE Series ={0} AND Outdr_Index = {1}";
                        SQL = string.Format(SQL, StringAdd(ps_Series), ToSqlNumber(ws_Outdr_Index));
                    }
                }

                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    // Reads the COUNT result from the single aggregate row.
                    iCnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtdb.Rows[0]["IndoorNos"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllIndoorNos: " + ex.Message.ToString());
            }
            return iCnt;
        }

        /// <summary>
        /// 室内機の数を取得する
        /// </summary>
        /// <returns></returns>
        public int get_AllIndoorNos(int pi_Flg, string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // pi_Flg selects the set of indoor units. 0 uses units under the outdoor entries
                // of Q_NoWiredOutr. 2 uses units whose wiring row passes the RCGrNo test. Any
                // other value, including 1, uses units under Q_PartWiredOutr that have no wiring
                // row or an RCGrNo of 0.
                if (pi_Flg == 0)
                {
                    if (ps_Series == "")
                    {
                        // Any indoor unit whose series and outdoor index match a Q_NoWiredOutr row
                        // is selected.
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
                    if (ps_Series == "")
                    {
                        // Although D_Wired is LEFT JOINed, the WHERE test on D_Wired.RCGrNo is not
                        // true for unmatched rows, so only indoor units that have a wiring row can
                        // pass. Units of outdoor units with status 2 are excluded.
                        SQL = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Outdoor.Outdr_Status <> 2";
                    }
                    else
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                }
                else
                {
                    if (ps_Series == "")
                    {
                        // The LEFT JOIN keeps indoor units with no wiring row, where RCGrNo is
                        // null. Together with RCGrNo = 0 this selects units not yet assigned a
                        // remote-control group.
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null))";
                    }
                    else
                    {
                        SQL = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null) AND ((D_Indoor.Series)={0}))";
                        SQL = string.Format(SQL, StringAdd(ps_Series));
                    }
                }

                // Unlike the other counts, this returns the value executeSelectQuery reports for
                // the selected INDR_Index rows instead of a COUNT column.
                iCnt = executeSelectQuery(SQL, ref dtdb);
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                // Errors are logged as "get_WiredIndoorNos", not under this method's name.
                SubMessageOut(1, "get_WiredIndoorNos: " + ex.Message.ToString());
            }
            return iCnt;
        }

        /// <summary>
        /// 室外機の数を取得する
        /// </summary>
        /// <returns></returns>
        public int get_AllOutdoorNos(string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Counts outdoor units in D_Outdoor, leaving out those with Outdr_Status 2 or
                    // a NULL status.
                    SQL = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Series = {0} And Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    iCnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtdb.Rows[0]["OutdoorNos"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorNos: " + ex.Message.ToString());
            }
            return iCnt;
        }

        /// <summary>
        /// 室外機の組合せ一の数を取得する
        /// </summary>
        /// <returns></returns>
        public int get_AllOutdoorDetailNos(string ps_Series)
        {
            int iCnt = 0;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Returns one row per combination component: each active outdoor unit
                    // contributes as many rows as M_Outdr_Comb holds for its model. For example,
                    // two units whose model has 3 component rows give 6. Units whose model is
                    // missing from M_Outdoor or M_Outdr_Comb add nothing.
                    SQL = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    SQL = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Series = {0} And D_Outdoor.Outdr_Status <> 2";
                    SQL = string.Format(SQL, StringAdd(ps_Series));
                }

                // The count is the value executeSelectQuery returns for the Conpo_No rows. No
                // COUNT is done in SQL.
                iCnt = executeSelectQuery(SQL, ref dtdb);
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorDetailNos: " + ex.Message.ToString());
            }
            return iCnt;
        }


        /// <summary>
        /// 材料リストのメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public string get_MaterialListMsg(int Material_Kind, out string ps_Item)
        {
            // The out parameter is set first so it has a value on every path, including when no
            // row matches or an exception is caught.
            ps_Item = "";
            string SRet = "";
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // M_Language is joined twice under two names: once for the model text through
                // Msg_No, and once as M_Language_1 for the item text through ItemMsg_No. Both are
                // LEFT JOINs, so a missing message yields null instead of dropping the material
                // row.
                SQL = " SELECT M_MaterialList.Msg_No, M_Language.Message AS Model, M_Language_1.Message AS Item"
                    + "  FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.ItemMsg_No = M_Language_1.Msg_No"
                    + "  WHERE M_MaterialList.Material_Kind = {0}";

                SQL = string.Format(SQL, Material_Kind);

              
                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    // A Msg_No of 0 means "no model text", and the return value stays "". A null
                    // Msg_No reads as "" and passes this test, but its Model is then also "".
                    if (dtdb.Rows[0]["Msg_No"].ToString() != "0")
                    {
                        SRet = dtdb.Rows[0]["Model"].ToString();
                    }
                    // The item text is copied whether or not the model text was used.
                    ps_Item = dtdb.Rows[0]["Item"].ToString();
                }
               

                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialListMsg: " + ex.Message.ToString());
            }
            return SRet;
        }

        /// <summary>
        /// 室外機指定コードのメッセージを取得する（報告書用)RptMsg_No
        /// </summary>
        /// <param name="pi_OutDR_Type"></param>
        /// <returns></returns>
        public string get_OutdrTypeRptMsg(int pi_OutDR_Type)
        {
            string SRet = "";
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Looks up the report message for an outdoor type through RptMsg_No. The inner
                // join returns nothing, and the method returns "", when the type or its message is
                // missing.
                SQL = " SELECT M_Language.Message FROM M_OutdrType INNER JOIN M_Language ON M_OutdrType.RptMsg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0}";
                SQL = string.Format(SQL, pi_OutDR_Type);

                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                    SRet = dtdb.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref dtdb);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdrTypeRptMsg: " + ex.Message.ToString());
            }
            return SRet;
        }

        //追加冷媒量の計算（報告書用計算用）
        public double Calc_Amount_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            DataTable dtdb = null;
            string SQL = "";
            double SRet = 0;
            try
            {
                // An empty outdoor index totals the whole series. Otherwise the total is limited
                // to one outdoor unit.
                if (ps_Outdr_Index == "")
                {
                    // Sums length times the per-length addition over liquid pipes (Pipe_Kind 2).
                    // M_Refrigent is matched by series, by pipe diameter through xPipeDia =
                    // PPDia_Liquid, and by refrigerant kind. For example, 10 × 0.05 plus 5 × 0.1
                    // gives 1.0. Pipes whose diameter has no M_Refrigent row add nothing.
                    SQL = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1}";
                    SQL = string.Format(SQL, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    SQL = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2}";
                    SQL = string.Format(SQL, ToSqlNumber(ps_Outdr_Index), StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                    
                }


                if (executeSelectQuery(SQL, ref dtdb) > 0)
                {
                     // The SUM column text is converted with Cnvrt_Double. An exception leaves the
                     // result at 0.
                     SRet =  ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtdb.Rows[0]["Refgrnt"].ToString());
                }
                releaseDataTable(ref dtdb);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Amount_Refrigerant: " + ex.Message.ToString());

            }
            return SRet;
        }
        public DataTable Calc_Each_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            DataTable dw = null;
            DataTable dtdb = null;
            string SQL = "";

            try
            {
                // Row-by-row form of Calc_Amount_Refrigerant. With the same arguments it selects
                // the same joined rows, so the Refgrnt values here add up to that method's total.
                if (ps_Outdr_Index == "")
                {
                    // Val turns the PipeDia text into a number for sorting, so "9.52" sorts before
                    // "12.7". A plain text sort would put "12.7" first. Rows are grouped by
                    // outdoor index first.
                    SQL = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1} ORDER BY T_PipeLength.Outdr_Index, Val(T_PipeLength.PipeDia)";
                    SQL = string.Format(SQL,  StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    // With a single outdoor unit, only the numeric diameter order is needed.
                    SQL = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2} ORDER BY Val(T_PipeLength.PipeDia)";
                    SQL = string.Format(SQL, ToSqlNumber(ps_Outdr_Index), StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }

                  executeSelectQuery(SQL, ref dtdb);
                // The copy keeps the computed Refgrnt column next to the pipe and refrigerant
                // columns. No TableName is assigned.
                dw = dtdb.Copy();
                releaseDataTable(ref dtdb);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Each_Refrigerant: " + ex.Message.ToString());
            }
            // Null if the query or the copy failed, so callers must check before reading rows.
            return dw;
        }

    }
}
