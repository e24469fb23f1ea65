/*
 * Reads master tables and saved design data through executeSelectQuery and returns them as
 * DataTables or single strings. Nearly every method follows one pattern: build SQL text with
 * string.Format, run it into a working table, copy that table, release the working table and
 * return the copy. Any exception is passed to SubMessageOut with the method name and leaves a null
 * table or an empty string, so callers must check the result. Several lookups repeat their query
 * with a type value of 0 when the first call returns 0. The design-result readers append empty
 * columns to the rows they read.
 */
using Ionic.Zip;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace NewVRF
{
    public partial class MDB_Access
    {
        #region 배관 마스터

        /// <summary>
        /// 액체관 배관 마스터 조회(Series, Capacity)
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="pi_OutDR_Type">히트펌프류 여부</param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_E_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type)
        {
            // Liquid pipe lookup. The <= filter plus the descending sort put the largest
            // INDR_ModelCD not above the request in row 0. For example, with rows at 2.2, 2.8 and
            // 3.6 and a request of 3.2, the table holds 2.8 then 2.2, so a caller reading row 0
            // gets 2.8. The table stays null if anything throws before the copy.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                // The three SP3_Model columns are selected as empty literals, so every returned
                // row already has them.
                execSql = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X ";
                execSql += " FROM M_PipeSize_E_Hr ";
                execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} ";
                execSql += " Order By INDR_ModelCD Desc ";

                // The series goes through StringAdd. The capacity goes through Utils.RoundNumber
                // with 1 and then Utils.ConvertDecimalSeparator. OutDR_Type is written as a bare
                // integer.
                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                // If the first query returns 0, the same query runs again with OutDR_Type fixed to
                // 0, keeping the series and capacity filters. A series with no rows for the
                // requested type therefore falls back to its type-0 rows.
                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X ";
                    execSql += " FROM M_PipeSize_E_Hr ";
                    execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} ";
                    execSql += " Order By INDR_ModelCD Desc ";

                    execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);

                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                // Copying before the release keeps the returned table independent of whatever
                // releaseDataTable does to SelectDT.
                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                // On failure returnDt was never assigned, so the caller receives null after the
                // message is passed to SubMessageOut.
                this.SubMessageOut(1, "Get_M_PipeSize_E_Hr: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 가스관 배관 마스터 조회(Series, Capacity)
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="pi_OutDR_Type">히트펌프류 여부</param>
        /// <param name="pi_Kind">위치</param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_F_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type, int pi_Kind)
        {
            // Gas pipe lookup. It works like Get_M_PipeSize_E_Hr but also filters on Kind, and its
            // extra empty columns are named SP_Model rather than SP3_Model.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X ";
                execSql += " FROM M_PipeSize_F_Hr ";
                execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} ";
                execSql += " Order By INDR_ModelCD Desc ";

                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type, pi_Kind);

                // Only a 0 result from the first call triggers the fallback. The second call's
                // result is not checked, so the fallback's table is copied whatever it holds.
                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X ";
                    execSql += " FROM M_PipeSize_F_Hr ";
                    execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} ";
                    execSql += " Order By INDR_ModelCD Desc ";

                    // Kind is kept on the fallback and only OutDR_Type drops to 0. A call with
                    // OutDR_Type 1 and Kind 2 that finds nothing is retried as OutDR_Type 0 and
                    // Kind 2.
                    execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0, pi_Kind);

                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_PipeSize_F_Hr: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 배관 직경 변경 유무 확인
        /// </summary>
        /// <param name="pi_Kind">위치</param>
        /// <param name="ps_PPDia">배관 직경</param>
        /// <returns></returns>
        public string ChangePipeDiaUnit(int pi_Kind, string ps_PPDia)
        {
            // Converts a pipe diameter between units through M_PipeDiaUnit. Kind 1 looks the value
            // up in PPDia_inch and returns PPDia_mm; any other Kind looks it up in PPDia_mm and
            // returns PPDia_inch. An empty string comes back when no row matches or an error
            // occurs.
            string returnStr = "";
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM M_PipeDiaUnit";

                if (pi_Kind == 1)
                {
                    execSql += " WHERE PPDia_inch = {0}";
                }
                else
                {
                    execSql += " WHERE PPDia_mm = {0}";
                    // Only the millimetre text has the locale decimal separator replaced with a
                    // period. On a system that uses a comma, "12,7" is searched as "12.7", while
                    // inch text is used as passed.
                    ps_PPDia = ps_PPDia.Replace(Utils.DecimalSeparator(), ".");
                }

                execSql = string.Format(execSql, StringAdd(ps_PPDia));

                executeSelectQuery(execSql, ref SelectDT);

                // When several rows match, only the first is read.
                if (SelectDT.Rows.Count > 0)
                {
                    if (pi_Kind == 1)
                    {
                        returnStr = SelectDT.Rows[0]["PPDia_mm"].ToString();
                    }
                    else
                    {
                        returnStr = SelectDT.Rows[0]["PPDia_inch"].ToString();
                    }
                }
                // The working table is released whether or not a row matched. An exception before
                // this point skips the release and leaves returnStr empty.
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "ChangePipeDiaUnit : " + e.Message.ToString());
            }
            return returnStr;
        }

        #endregion

        #region Header

        /// <summary>
        /// 헤더 정보 가져오기
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="HdrInfo">타입</param>
        /// <returns></returns>
        public DataTable Get_M_Header(string ps_Series, double INDR_ModelCD, int HdrInfo)
        {
            // Header lookup. It uses a strict < on INDR_ModelCD, unlike the pipe lookups, so an
            // exact capacity match is excluded: with rows at 2.2 and 2.8, a request of 2.8 returns
            // only 2.2. There is no fallback on HdrInfo.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM M_Header ";
                execSql += " WHERE Series = {0} And INDR_ModelCD < {1} And HdrInfo = {2} ";
                execSql += " Order By INDR_ModelCD Desc ";

                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), HdrInfo);

                this.executeSelectQuery(execSql, ref SelectDT);

                // The query's return value is not checked, so whatever table it produced is copied
                // as is.
                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Header: " + e.Message.ToString());
            }
            return returnDt;
        }

        #endregion

        #region 2. Model Configration

        /// <summary>
        /// 접속 주소
        /// </summary>
        /// <returns></returns>
        public string Get_TCUrl()
        {
            // Reads the row with Config_No 10 from M_Config and uses only Conf_Val1 of the first
            // row. A missing row, a blank or whitespace value, or an error all leave the result as
            // an empty string, never null.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";
            string TCUrl = "";

            try
            {
                execSql = " SELECT * FROM M_Config WHERE Config_No = 10";

                executeSelectQuery(execSql, ref SelectDT);

                // The value is read from the local copy after the working table has already been
                // released.
                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                if (returnDt.Rows.Count != 0)
                {
                    if (!string.IsNullOrWhiteSpace(returnDt.Rows[0]["Conf_Val1"].ToString()))
                    {
                        TCUrl = returnDt.Rows[0]["Conf_Val1"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_TCUrl: " + e.Message.ToString());
            }

            return TCUrl;
        }

        /// <summary>
        /// 기종 리스트 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_Series()
        {
            // Lists only series whose Outdr_Type is 0, in DispOrder.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Where Outdr_Type = 0 Order By DispOrder";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                // The table is named M_Series only after the copy succeeds; on any error the
                // method returns null.
                returnDt.TableName = "M_Series";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 기종 정보 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="ps_Outdr_Type">Outdr_Type</param>
        /// <returns></returns>
        public DataTable Get_M_Series(string ps_Series, string ps_Outdr_Type)
        {
            // Same retry pattern as the pipe lookups. ps_Outdr_Type is written without StringAdd,
            // and a first result of 0 repeats the query with Outdr_Type "0". A series queried with
            // type "1" that has only a type-0 row returns that type-0 row.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                execSql = string.Format(execSql, StringAdd(ps_Series), ps_Outdr_Type);
                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                    execSql = string.Format(execSql, StringAdd(ps_Series), "0");
                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.TableName = "M_Series";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 기종 리스트 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_Series_Name()
        {
            // The LEFT JOIN keeps every type-0 series even when no M_Language row matches its
            // MsgNo; such rows carry a null Message.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT M_Series.*, M_Language.Message FROM M_Series LEFT JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No Where Outdr_Type = 0 Order By M_Series.DispOrder";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Series_Name: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 기종 리스트 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_All_Series()
        {
            // Returns every series whatever its Outdr_Type, ordered by DispOrder, and sets no
            // table name.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Order By DispOrder";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_All_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 리스트 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <returns></returns>
        public DataTable Get_ControllerMS(string ps_Series)
        {
            // An empty series lists controllers of all series; otherwise only that series is
            // listed. Both queries use an INNER JOIN, so a controller whose Msg_No has no
            // M_Language row is left out. DispOrder > 0 drops rows with a zero or negative order.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                // Only the exact empty string selects the unfiltered query.
                if (ps_Series == "")
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where DispOrder > 0 Order By DispOrder";
                }
                else
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE Series = {0} And DispOrder > 0 Order By DispOrder";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ControllerMS: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 리스트 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="pi_CntrllrID">ID</param>
        /// <returns></returns>
        public DataTable Get_ControllerMS(string ps_Series, int pi_CntrllrID)
        {
            // Fetches controllers by CntrllrID, limited to a series when ps_Series is not empty.
            // M_Language is joined twice: through Msg_No as Message1, and under the alias
            // M_Language_1 through btnMsg_No as Message2. Both are LEFT JOINs, so a missing
            // message comes back as null instead of dropping the controller.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2";
                    // Access SQL needs the first join in parentheses when a second join follows in
                    // the same FROM clause.
                    execSql += " FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No) "; 
                    execSql += " LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No";
                    execSql += " WHERE CntrllrID = {0}";

                    // Without a series, rows with this CntrllrID from every series are returned.
                    execSql = string.Format(execSql, pi_CntrllrID);
                }
                else
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2";
                    execSql += " FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No) ";
                    execSql += " LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No";
                    execSql += " WHERE Series = {0} And CntrllrID = {1}";

                    execSql = string.Format(execSql, StringAdd(ps_Series), pi_CntrllrID);
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ControllerMS: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 정보 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="pi_CntrllrID">ID</param>
        /// <returns></returns>
        public DataTable Get_Controller_Spec(string ps_Series, int pi_CntrllrID)
        {
            // Returns a one-column table of M_Language messages for the controller's spec rows, in
            // M_Controller_Spec.DispOrder. The INNER JOIN drops spec rows without a matching
            // message.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT M_Language.Message ";
                execSql += " FROM M_Controller_Spec INNER JOIN M_Language ON M_Controller_Spec.Msg_No = M_Language.Msg_No ";
                execSql += " WHERE M_Controller_Spec.CntrllrID = {0} And M_Controller_Spec.Series = {1} ";
                execSql += " ORDER BY M_Controller_Spec.DispOrder";

                // The format arguments come in the order ID then series, matching {0} for
                // CntrllrID and {1} for Series.
                execSql = string.Format(execSql, pi_CntrllrID, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_Controller_Spec: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 브랜드 정보 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_BrandControl()
        {
            // Returns the whole M_BrandControl table with no filter or ordering.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM M_BrandControl";
                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_BrandControl: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 실내기 모델의 정적압/풍량 조회
        /// </summary>
        /// <param name="ps_Series">기종 정보</param>
        /// <param name="ps_INDR_Type">실내기 정보</param>
        /// <param name="Rer_StcPress">External Static Pressure</param>
        /// <param name="Rer_AirFlow">풍량</param>
        /// <returns></returns>
        public int Get_IndrType_RerAirFlow(string ps_Series, string ps_INDR_Type, out string Rer_StcPress, out string Rer_AirFlow)
        {
            // The out values start as "0", so the caller gets a string even when no row matches or
            // the query throws. The int returned is the raw result of executeSelectQuery, the same
            // value other methods here test against 0. It stays 0 if the exception comes from the
            // query call itself.
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int result = 0;

            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type, M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow ";
                // Q_IndrMinModel gives a Min_INDR_ModelCD per series and indoor type. Joining it
                // to M_Indoor on that code, then to M_Indr_Select on series, type and model name,
                // limits the result to models whose code equals that entry.
                execSql += " FROM (Q_IndrMinModel INNER JOIN M_Indoor ON Q_IndrMinModel.Min_INDR_ModelCD = M_Indoor.INDR_ModelCD) INNER JOIN M_Indr_Select ";
                execSql += " ON (M_Indr_Select.INDR_Type = Q_IndrMinModel.INDR_Type) AND (M_Indr_Select.Series = Q_IndrMinModel.Series) ";
                execSql += " AND (M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) ";
                execSql += " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ";

                // ps_INDR_Type is written into the SQL without StringAdd, so it is placed exactly
                // as passed.
                execSql = string.Format(execSql, StringAdd(ps_Series), ps_INDR_Type);

                result = this.executeSelectQuery(execSql, ref SelectDT);

                // Only the first row is read. Values pass through ToString, so a null column
                // yields an empty string rather than "0".
                if (SelectDT.Rows.Count > 0)
                {
                    Rer_StcPress = SelectDT.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = SelectDT.Rows[0]["Rer_AirFlow"].ToString();
                }

                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_D_Update: " + e.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// 실내기 모델의 정적압/풍량 조회
        /// </summary>
        /// <param name="ps_Series">기종 정보</param>
        /// <param name="ps_INDR_Model">실내기 모델</param>
        /// <param name="Rer_StcPress">External Static Pressure</param>
        /// <param name="Rer_AirFlow">풍량</param>
        /// <returns></returns>
        public int Get_IndrModel_RerAirFlow(string ps_Series, string ps_INDR_Model, out string Rer_StcPress, out string Rer_AirFlow)
        {
            // Same out-parameter and return behaviour as Get_IndrType_RerAirFlow, but the model is
            // given directly. The join through M_IndrType keeps only models whose type has
            // FlowFlag greater than 0 in that series. A model of a type with FlowFlag 0 therefore
            // leaves both outputs at "0".
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int result = 0;

            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow ";
                execSql += " FROM M_Indoor INNER JOIN (M_IndrType INNER JOIN M_Indr_Select ";
                execSql += "   ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_IndrType.INDR_Type = M_Indr_Select.INDR_Type)) ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model ";
                execSql += " WHERE M_Indr_Select.Series = {0} AND M_IndrType.FlowFlag > 0 AND M_Indoor.INDR_Model = {1}";

                // ps_INDR_Model goes in without StringAdd, unlike the series.
                execSql = string.Format(execSql, StringAdd(ps_Series), ps_INDR_Model);

                result = this.executeSelectQuery(execSql, ref SelectDT);

                if (SelectDT.Rows.Count > 0)
                {
                    Rer_StcPress = SelectDT.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = SelectDT.Rows[0]["Rer_AirFlow"].ToString();
                }

                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_IndrModel_RerAirFlow: " + e.Message.ToString());
            }
            return result;
        }

        #endregion

        #region 3. Auto Design

        /// <summary>
        /// 프로젝트 정보 가져오기
        /// </summary>
        /// <returns></returns>
        public DataTable Get_ProjectInfo()
        {
            // Reads the project row whose xIndex is 1 from D_Project; other rows are not read. The
            // table name is set after the try block and only when the copy exists, so a failed
            // query returns null instead of throwing on the name.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM D_Project Where xIndex = 1";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ProjectInfo: " + e.Message.ToString());
            }

            if (returnDt != null) returnDt.TableName = "Project";
            return returnDt;
        }

        /// <summary>
        /// 프로젝트 빌딩 정보 가져오기
        /// </summary>
        /// <returns></returns>
        public DataTable Get_BuidingInfo(string ps_Building_ID)
        {
            // ps_Building_ID is inserted as given, without StringAdd. The LEFT JOIN keeps the
            // building even when its message is missing. The table is named Get_BuidingInfo only
            // when the copy exists.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT M_Building.*, M_Language.Message FROM M_Building LEFT JOIN M_Language ON M_Building.Msg_No = M_Language.Msg_No Where M_Building.Building_ID = {0}";

                execSql = string.Format(execSql, ps_Building_ID);

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_BuidingInfo: " + e.Message.ToString());
            }

            if (returnDt != null) returnDt.TableName = "Get_BuidingInfo";
            return returnDt;
        }

        /// <summary>
        /// 실내기선정결과
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pb_Rptflg"></param>
        /// <returns></returns>
        public DataTable get_IndoorData(string ps_Series, bool pb_Rptflg)
        {
            // Reads saved indoor units together with the Outdr_UName of their connected outdoor
            // unit as xOutdoor. With an empty series, every indoor unit is read with no ORDER BY,
            // so row order is whatever the database returns. Otherwise rows are limited to the
            // series and sorted by INDR_Index.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index)";
                }
                else
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Indoor.Series = {0} Order By D_Indoor.INDR_Index";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                // The DataView over the copy lets the loop reach only the unmatched rows while
                // writing straight into returnDt's rows.
                DataView noOutdr = new DataView(returnDt);
                // Rows whose LEFT JOIN found no outdoor unit have a null xOutdoor. Isnull swaps
                // that null for a marker string that is then compared back, which selects exactly
                // those rows.
                noOutdr.RowFilter = "Isnull(xOutdoor, 'EVVIREN_JALNEMEX_Null_Column') = 'EVVIREN_JALNEMEX_Null_Column'";

                for (int i = 0; i < noOutdr.Count; i++)
                {
                    // Unmatched units get Outdr_Index 0 in the returned table; nothing is written
                    // back to the database. The filter looks at xOutdoor, not Outdr_Index, so the
                    // edit keeps each row in the view and the index loop neither skips nor repeats
                    // rows.
                    noOutdr[i]["Outdr_Index"] = 0;
                }
                

                // Every column added from here on starts as DBNull in every row and is not filled
                // in this method. A name that the query already returned would make Columns.Add
                // throw. The catch then logs the error and the method returns the table with only
                // the columns added before it.
                returnDt.Columns.Add("xImage", typeof(Bitmap));
                returnDt.Columns.Add("xModel", typeof(String));
                returnDt.Columns.Add("xTempC", typeof(String));
                returnDt.Columns.Add("xTmp_C", typeof(String));
                returnDt.Columns.Add("xRH_TmH", typeof(String));
                returnDt.Columns.Add("xTempH", typeof(String));
                returnDt.Columns.Add("xRqTC", typeof(String));
                returnDt.Columns.Add("xTC", typeof(String));
                returnDt.Columns.Add("xRqSC", typeof(String));
                returnDt.Columns.Add("xSC", typeof(String));
                returnDt.Columns.Add("xRqHC", typeof(String));
                returnDt.Columns.Add("xHC", typeof(String));

                returnDt.Columns.Add("xCapaC", typeof(String));
                returnDt.Columns.Add("xCapaH", typeof(String));

                returnDt.Columns.Add("xAirFlow", typeof(String));
                returnDt.Columns.Add("xPressure", typeof(String));
                // Select_Order is typed int and xImage Bitmap; every other column added in this
                // block is a string.
                returnDt.Columns.Add("Select_Order", typeof(int));
                returnDt.Columns.Add("xFlow", typeof(String));
                returnDt.Columns.Add("xInsideTmp_C", typeof(String));
                returnDt.Columns.Add("xInsideTmp_H", typeof(String));
                returnDt.Columns.Add("xDXK_HtExchng", typeof(String));
                returnDt.Columns.Add("xDXKit", typeof(String));

                returnDt.Columns.Add("xxTempC", typeof(String));
                returnDt.Columns.Add("xxTempH", typeof(String));
                returnDt.Columns.Add("xxRqTC", typeof(String));
                returnDt.Columns.Add("xxTC", typeof(String));
                returnDt.Columns.Add("xxRqSC", typeof(String));
                returnDt.Columns.Add("xxSC", typeof(String));
                returnDt.Columns.Add("xxRqHC", typeof(String));
                returnDt.Columns.Add("xxHC", typeof(String));

                returnDt.Columns.Add("xxCapaC", typeof(String));
                returnDt.Columns.Add("xxCapaH", typeof(String));
                returnDt.Columns.Add("PipeDia", typeof(String));

                // The report flag adds six more columns, with xPicture typed as Image rather than
                // Bitmap. Without the flag these columns are absent from the table.
                if (pb_Rptflg)
                {
                    returnDt.Columns.Add("xPicture", typeof(Image));
                    returnDt.Columns.Add("xSp", typeof(String));
                    returnDt.Columns.Add("xSound", typeof(String));
                    returnDt.Columns.Add("xMCA", typeof(String));
                    returnDt.Columns.Add("xWHD", typeof(String));
                    returnDt.Columns.Add("xWeight", typeof(String));
                }

                // The name is assigned last, so a failure while adding columns leaves the name the
                // copy already had.
                returnDt.TableName = "D_Indoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorData: " + e.Message.ToString());
            }

            return returnDt;
        }


        public DataTable get_IndoorData_Report(string ps_Series)
        {
            // Report variant of get_IndoorData with a fixed, larger column set. The Outdr_Status
            // <> 2 filter runs after the LEFT JOIN. For an indoor unit with no matching outdoor
            // unit, Outdr_Status is null, which never satisfies <>. Such units are dropped here
            // instead of being kept with Outdr_Index 0.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Indoor.Series = {0} And D_Outdoor.Outdr_Status <> 2 Order By D_Indoor.INDR_Index";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.Columns.Add("xImage", typeof(Bitmap));
                returnDt.Columns.Add("xModel", typeof(String));
                returnDt.Columns.Add("xTempC", typeof(String));
                returnDt.Columns.Add("xTmp_C", typeof(String));
                returnDt.Columns.Add("xRH_TmH", typeof(String));
                returnDt.Columns.Add("xTempH", typeof(String));
                returnDt.Columns.Add("xRqTC", typeof(String));
                returnDt.Columns.Add("xTC", typeof(String));
                returnDt.Columns.Add("xRqSC", typeof(String));
                returnDt.Columns.Add("xSC", typeof(String));
                returnDt.Columns.Add("xRqHC", typeof(String));
                returnDt.Columns.Add("xHC", typeof(String));

                returnDt.Columns.Add("xCapaC", typeof(String));
                returnDt.Columns.Add("xCapaH", typeof(String));

                returnDt.Columns.Add("xAirFlow", typeof(String));
                returnDt.Columns.Add("Select_Order", typeof(int));
                returnDt.Columns.Add("xPicture", typeof(Image));
                returnDt.Columns.Add("xSp", typeof(String));
                returnDt.Columns.Add("xSound", typeof(String));
                returnDt.Columns.Add("xMCA", typeof(String));
                returnDt.Columns.Add("xWHD", typeof(String));
                returnDt.Columns.Add("xWeight", typeof(String));

                // AirFlow_H and AirFlow_L are typed double, the only numeric columns added here
                // besides the int Select_Order.
                returnDt.Columns.Add("AirFlow_H", typeof(double));
                returnDt.Columns.Add("AirFlow_L", typeof(double));
                returnDt.Columns.Add("xAirFlow_H", typeof(String));
                returnDt.Columns.Add("xAirFlow_L", typeof(String));
                returnDt.Columns.Add("xPressure", typeof(String));
                returnDt.Columns.Add("xFlow", typeof(String));
                returnDt.Columns.Add("xInsideTmp_C", typeof(String));
                returnDt.Columns.Add("xInsideTmp_H", typeof(String));
                returnDt.Columns.Add("xDXK_HtExchng", typeof(String));
                returnDt.Columns.Add("xDXKit", typeof(String));

                returnDt.Columns.Add("xxTempC", typeof(String));
                returnDt.Columns.Add("xxTempH", typeof(String));
                returnDt.Columns.Add("xxRqTC", typeof(String));
                returnDt.Columns.Add("xxTC", typeof(String));
                returnDt.Columns.Add("xxRqSC", typeof(String));
                returnDt.Columns.Add("xxSC", typeof(String));
                returnDt.Columns.Add("xxRqHC", typeof(String));
                returnDt.Columns.Add("xxHC", typeof(String));

                returnDt.Columns.Add("xxCapaC", typeof(String));
                returnDt.Columns.Add("xxCapaH", typeof(String));
                returnDt.Columns.Add("PipeDia", typeof(String));
                // Rated_MCA and xxPressure exist only in this report variant, which also always
                // carries the six columns that get_IndoorData adds only under its report flag.
                returnDt.Columns.Add("Rated_MCA", typeof(String));
                returnDt.Columns.Add("xxPressure", typeof(String));


                returnDt.TableName = "D_Indoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorData: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실내기 옵션 정보
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorOption(int pi_Idx, string ps_Series)
        {
            // Chooses one of three filters. An empty series reads every option row and ignores
            // pi_Idx. A pi_Idx of 0 reads all options of the series. Any other value reads only
            // that indoor unit's options within the series.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    // Name and Model are selected as empty literals so the table has them
                    // alongside INDR_Index, Series, Optn_Kind and Nos.
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption";
                }
                else if (pi_Idx == 0)
                {
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE Series = {0}";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }
                else
                {
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE INDR_Index = {0} And Series = {1}";
                    execSql = string.Format(execSql, pi_Idx, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                // Only this overload names its table D_IndrOption.
                returnDt.TableName = "D_IndrOption";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorOption: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실내기 옵션 정보
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorOption(string ps_Series, string ps_INDR_Index, string ps_Optn_Kind)
        {
            // Looks up one option kind for one indoor unit. The index and kind strings are placed
            // as given, without StringAdd. Unlike the other overload, all columns are returned and
            // no table name is set.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM D_IndrOption WHERE INDR_Index = {0} And Series = {1} And Optn_Kind = {2}";
                execSql = string.Format(execSql, ps_INDR_Index, StringAdd(ps_Series), ps_Optn_Kind);

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorOption: " + e.Message.ToString());
            }

            return returnDt;
        }
        

        /// <summary>
        /// 실외기 선정 결과
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_OutdoorData(string ps_Series)
        {
            // Reads saved outdoor units: all of them with no ORDER BY when the series is empty,
            // otherwise one series in Outdr_Index order. It then appends eighteen empty string
            // columns and names the table D_Outdoor.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor";
                }
                else
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} ORDER BY Outdr_Index";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                // As in the indoor readers, these columns start empty in every row and are not
                // filled here.
                returnDt.Columns.Add("xTemp_C", typeof(String));
                returnDt.Columns.Add("xTemp_H", typeof(String));
                returnDt.Columns.Add("xActCapa_C", typeof(String));
                returnDt.Columns.Add("xActCapa_H", typeof(String));
                returnDt.Columns.Add("xActCapa_SC", typeof(String));
                returnDt.Columns.Add("xRer_TC", typeof(String));
                returnDt.Columns.Add("xRer_SC", typeof(String));
                returnDt.Columns.Add("xRer_HC", typeof(String));
                returnDt.Columns.Add("xIndrTemp_C", typeof(String));
                returnDt.Columns.Add("xIndrTemp_H", typeof(String));
                returnDt.Columns.Add("xAct_IndrTC", typeof(String));
                returnDt.Columns.Add("xAct_IndrSC", typeof(String));
                returnDt.Columns.Add("xAct_IndrHC", typeof(String));
                returnDt.Columns.Add("xModelName", typeof(String));

                returnDt.Columns.Add("Rated_CMCA", typeof(String));
                returnDt.Columns.Add("Rated_HMCA", typeof(String));

                // xActPLength and xHeightDiff are added only here, not in get_OutdoorData_Report.
                returnDt.Columns.Add("xActPLength", typeof(String));
                returnDt.Columns.Add("xHeightDiff", typeof(String));
                returnDt.TableName = "D_Outdoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OutdoorData: " + e.Message.ToString());
            }

            return returnDt;
        }

        public DataTable Get_ConnectedOutdrData(string ps_Series)
        {
            // Returns the outdoor units of one series whose Outdr_Status is not 2, in Outdr_Index
            // order, without extra columns or a table name. A null Outdr_Status also fails the <>
            // 2 test, so those rows are left out too.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} AND Outdr_Status <> 2 Order By Outdr_Index";
                execSql = string.Format(execSql, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ConnectedOutdrData: " + e.Message.ToString());
            }

            return returnDt;
        }

        public DataTable get_OutdoorData_Report(string ps_Series)
        {
            // Report variant. It skips units whose Outdr_Status is 2 or null and sorts a single
            // series by DispOrder rather than Outdr_Index. It adds sixteen columns: those of
            // get_OutdoorData without xActPLength and xHeightDiff. With an empty series there is
            // no ORDER BY.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor Where Outdr_Status <> 2";
                }
                else
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} And Outdr_Status <> 2 ORDER BY DispOrder";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.Columns.Add("xTemp_C", typeof(String));
                returnDt.Columns.Add("xTemp_H", typeof(String));
                returnDt.Columns.Add("xActCapa_C", typeof(String));
                returnDt.Columns.Add("xActCapa_H", typeof(String));
                returnDt.Columns.Add("xActCapa_SC", typeof(String));
                returnDt.Columns.Add("xRer_TC", typeof(String));
                returnDt.Columns.Add("xRer_SC", typeof(String));
                returnDt.Columns.Add("xRer_HC", typeof(String));
                returnDt.Columns.Add("xIndrTemp_C", typeof(String));
                returnDt.Columns.Add("xIndrTemp_H", typeof(String));
                returnDt.Columns.Add("xAct_IndrTC", typeof(String));
                returnDt.Columns.Add("xAct_IndrSC", typeof(String));
                returnDt.Columns.Add("xAct_IndrHC", typeof(String));
                returnDt.Columns.Add("xModelName", typeof(String));
                returnDt.Columns.Add("Rated_CMCA", typeof(String));
                returnDt.Columns.Add("Rated_HMCA", typeof(String));
                returnDt.TableName = "D_Outdoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OutdoorData: " + e.Message.ToString());
            }

            return returnDt;
        }
        /// <summary>
        /// 실외기 선정 결과
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_D_Outdoor(string ps_Outdr_Index, string ps_Series)
        {
            // Reads one outdoor unit by index and series, inserting ps_Outdr_Index as given.
            // get_OutdoorName relies on this lookup.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Outdr_Index = {0} And Series = {1}";
                execSql = string.Format(execSql, ps_Outdr_Index, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_D_Outdoor: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실외기 선정 결과
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_D_OutdoorIndex(string ps_Series)
        {
            // Returns full rows: the outdoor units of the series whose refrigerant column equals
            // the fixed literal 'R32', ordered by disporder. Access treats table and column names
            // case-insensitively, so the lowercase names refer to the same D_Outdoor table used
            // elsewhere.
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                // The series is the only value formatted in; the refrigerant filter is fixed in
                // the SQL text.
                execSql = "select * from d_outdoor where series = {0} and refrigerant = 'R32' order by disporder";
                execSql = string.Format(execSql, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_D_OutdoorIndex: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실외기명 가져오기
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public string get_OutdoorName(string ps_Outdr_Index, string ps_Series)
        {
            // Returns the Outdr_UName of the first row found by get_D_Outdoor, or an empty string
            // when nothing matches. If get_D_Outdoor returns null after its own error, reading
            // Rows throws here and the catch logs it. The result is still an empty string.
            DataTable SelectDT = null;
            string strResult = "";

            try
            {
                // get_D_Outdoor already copies, releases and reports errors on its own working
                // table.
                SelectDT = get_D_Outdoor(ps_Outdr_Index, ps_Series);

                if (SelectDT.Rows.Count > 0)
                {
                    strResult = SelectDT.Rows[0]["Outdr_UName"].ToString();
                }

                // The table from get_D_Outdoor is a fresh copy made for this call, so releasing it
                // here affects no other caller.
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OutdoorName: " + e.Message.ToString());
            }

            return strResult;
        }

        #endregion

    }
}
