/*
 * Reads master and project tables through executeSelectQuery and turns the rows into capacities,
 * correction coefficients, enthalpies, heat-exchange limits and plain lookup tables for the unit
 * selection code. The numeric lookups share one pattern. Four queries fetch the nearest stored
 * grid points below and above a requested pair of temperatures. LineApproximation is then applied
 * first along one temperature axis and then along the other, and Get_CmpHCoeff adds a third pass
 * across load percent. The table getters run one query, return a Copy of the result and release
 * the working table with releaseDataTable. Each method catches exceptions, logs them through
 * SubMessageOut(1, ...) with its name as prefix, and returns false, null or its starting default.
 */
using System;
using System.Data;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        #region ..M_Indoor_XCCapa_SN: Cooling/Heating Capacity 테이블 자료의 보간법.

        // 2013.02.28 : S/N Indoor
        /// <summary>
        /// 지정한 조건에 맞는 냉방능력 자료를 M_Indoor_TCCapa_SN 테이블에서 추출하여 보간법에 이용합니다.
        /// </summary>
        /// <param name="ps_OutDR_Model">Model Name of outdoor part</param>
        /// <param name="ps_INDR_Model">Model Name of indoor part</param>
        /// <param name="pd_OutTmp">Tmp. of Outdoor parts</param>
        /// <param name="pd_InTmp">Tmp. of indoor parts</param>
        /// <param name="TC_Capa">Total cooling capacity</param>
        /// <param name="SC_Capa">Sensible cooling capacity</param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            // Returns true only when all four corner rows are found; a missing corner or an
            // exception gives false with both outputs left at 0.
            bool vb_result = true;

            // One DataTable is reused by every query in the loop and released once after it.
            DataTable vdt_Select = null;
            string vs_SqlSelect = "", vs_SqlSelect_temp = "";
            // Slots 0..3 hold the corners in this order: indoor low/outdoor low, indoor
            // high/outdoor low, indoor low/outdoor high, indoor high/outdoor high.
            double[] vd_TCCapa = new double[4];
            double[] vd_SCCapa = new double[4];
            double[] vd_InTmp = new double[4];
            double[] vd_OutTmp = new double[4];
            int vi_Result = 0;

            // out parameters must be assigned on every path, so they start at 0 and keep that
            // value whenever the method returns false.
            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // Example: with stored rows at indoor 19 and 22 and outdoor 30 and 35, a request
                // for indoor 20 and outdoor 33 gives corners (19,30), (22,30), (19,35) and
                // (22,35). When a requested temperature equals a stored one, the <= and >= queries
                // both land on that value.
                for (int i = 0; i < 4; i++)
                {
                    #region ..Step: SQL 문장 조립

                    // The base text keeps the {0}..{3} placeholders so the same template can be
                    // formatted twice, once with the real outdoor model and once with 0.
                    vs_SqlSelect_temp = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_SN";


                    switch (i)
                    {
                        case 0:
                            // Rows at or below both temperatures, sorted descending so the first
                            // row is the closest lower corner, ranked by indoor temperature first
                            // and outdoor second.
                            vs_SqlSelect_temp += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            // Temperatures pass through ConvertDecimalSeparator before going into
                            // the SQL text; both model strings are inserted as given.
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            // When nothing matches the given outdoor model, the outdoor-model slot
                            // is refilled with 0 so rows stored under outdoor model 0 are searched
                            // instead.
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            // Whichever query text is now in vs_SqlSelect is run, and its result
                            // decides whether this corner counts as found.
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 1:
                            // Indoor at or above, outdoor at or below; ascending indoor order puts
                            // the nearest higher indoor value first.
                            vs_SqlSelect_temp += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 2:
                            // Indoor at or below, outdoor at or above; the sort puts the nearest
                            // lower indoor and nearest higher outdoor first.
                            vs_SqlSelect_temp += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 3:
                            // Both temperatures at or above the request, ascending so the first
                            // row is the nearest upper corner.
                            vs_SqlSelect_temp += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        default: break;
                    }

                    #endregion

                    // A positive result is taken to mean at least one row. Only the first row, the
                    // nearest corner under the ORDER BY, is read.
                    if (vi_Result > 0)
                    {
                        // Each field is read as text and parsed with Cnvrt_Double rather than cast
                        // from the column type.
                        vd_InTmp[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["INDR_Tmp"].ToString());
                        vd_OutTmp[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["OutDR_Tmp"].ToString());
                        vd_TCCapa[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["TC_Capa"].ToString());
                        vd_SCCapa[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // The first missing corner ends the loop, so the remaining corners are not
                        // queried.
                        vb_result = false;
                        break;
                    }
                }
                releaseDataTable(ref vdt_Select);

                if (vb_result)
                {
                    // First pass along indoor temperature. temp1 and temp2 blend the two
                    // low-outdoor corners for total and sensible capacity, and temp3 and temp4
                    // blend the two high-outdoor corners.
                    double vd_temp1 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_TCCapa[0], vd_TCCapa[1], pd_InTmp);
                    double vd_temp2 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_SCCapa[0], vd_SCCapa[1], pd_InTmp);
                    double vd_temp3 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_TCCapa[2], vd_TCCapa[3], pd_InTmp);
                    double vd_temp4 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_SCCapa[2], vd_SCCapa[3], pd_InTmp);

                    // Second pass along outdoor temperature, between the low-outdoor and
                    // high-outdoor results, with corners 0 and 2 supplying the outdoor x values.
                    TC_Capa = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp1, vd_temp3, pd_OutTmp);
                    SC_Capa = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp2, vd_temp4, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                // Only the log receives the exception text; the caller just gets false.
                SubMessageOut(1, "Get_IndoorCoolingActCapacity_SN: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }

        /// <summary>
        /// 지정한 조건에 맞는 난방능력 자료를 M_Indoor_HCCapa_SN 테이블에서 추출하여 보간법에 이용합니다.
        /// </summary>
        /// <param name="ps_OutDR_Model">Model Name of outdoor part</param>
        /// <param name="ps_INDR_Model">Model Name of indoor part</param>
        /// <param name="pd_OutTmp">Tmp. of Outdoor parts</param>
        /// <param name="pd_InTmp">Tmp. of indoor parts</param>
        /// <param name="HC_Capa">Heating capacity</param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            // Uses the same four-corner search, outdoor-model-0 fallback and two-stage
            // interpolation as the cooling lookup, applied to M_Indoor_HCCapa_SN and its single
            // heating capacity column. Returns false with HC_Capa at 0 when any corner is missing.
            bool vb_result = true;

            DataTable vdt_Select = null;
            string vs_SqlText = "";
            string vs_SqlSelect = "";
            double[] vd_HCCapa = new double[4];
            double[] vd_InTmp = new double[4];
            double[] vd_OutTmp = new double[4];
            int vi_Result = 0;

            HC_Capa = 0;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    #region ..Step: SQL 문장

                    // The text is rebuilt on every pass because the WHERE clause is appended with
                    // +=, and a reused string would carry the previous clause.
                    vs_SqlText = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_SN";

                    switch (i)
                    {
                        case 0:
                            vs_SqlText += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            // With no match for the given outdoor model, the search is repeated on
                            // rows stored under outdoor model 0.
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 1:
                            vs_SqlText += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 2:
                            vs_SqlText += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 3:
                            vs_SqlText += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        default: break;
                    }

                    #endregion

                    // Only the first row is read, which is the nearest corner under this pass's
                    // ORDER BY.
                    if (vi_Result > 0)
                    {
                        vd_InTmp[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["INDR_Tmp"].ToString());
                        vd_OutTmp[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["OutDR_Tmp"].ToString());
                        vd_HCCapa[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        // A missing corner stops the loop and leaves HC_Capa at 0.
                        vb_result = false;
                        break;
                    }
                }
                releaseDataTable(ref vdt_Select);

                if (vb_result)
                {
                    // temp1 blends the two low-outdoor corners along indoor temperature, and temp2
                    // blends the two high-outdoor corners.
                    double vd_temp1 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_HCCapa[0], vd_HCCapa[1], pd_InTmp);
                    double vd_temp2 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_HCCapa[2], vd_HCCapa[3], pd_InTmp);

                    // Final pass along outdoor temperature between temp1 and temp2.
                    HC_Capa = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp1, vd_temp2, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorHeatingActCapacity_SN: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }
        #endregion

        #region ..M_Connectin_NG: 연결 불가 조합 조회

        /// <summary>
        /// M_Connectin_NG 테이블에서 조회조건에 맞는 자료를 조회한다.
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Models"></param>
        /// <returns></returns>
        public DataTable get_M_ConnectinNG_FM(string ps_Series, int[] pi_INDR_Models)
        {
            // Returns null when anything throws; otherwise it returns a detached copy of the
            // matching rows.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = "SELECT * FROM M_Connectin_NG " +
                    "WHERE Series = {0} And INDR_Model_R1 = {1} And INDR_Model_R2 = {2} And INDR_Model_R3 = {3}";

                // pi_INDR_Models must hold at least three values, for the R1, R2 and R3 columns. A
                // shorter array throws, the exception is logged and null is returned. Only the
                // series passes through StringAdd; the model numbers are inserted as integers.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), pi_INDR_Models[0], pi_INDR_Models[1], pi_INDR_Models[2]);

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                // Copy gives the caller its own table, so releasing vdt_Select on the next step
                // leaves the returned rows intact.
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ConnectinNG_FM: " + ex.Message.ToString());
            }

            return vdt_Return;
        }
        #endregion

        #region S/N Indoor를 위한 Material List 관리

        /// <summary>
        /// Outdoor의 Material을 조회한다.
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_Outdoor_SN()
        {
            // One query with no parameters; the result is null on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                // The LEFT JOIN keeps every connection row even when no M_Outdoor row has that
                // outdoor model, and in that case the outdoor columns are null. DISTINCT drops
                // repeated combinations of outdoor data, series and indoor model.
                vs_SqlSelect = "SELECT DISTINCT M_Outdoor.*, M_Indr_Connect_SN.Series AS Series, M_Indr_Connect_SN.INDR_Model " +
                    "FROM M_Indr_Connect_SN LEFT JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model";

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Outdoor_SN: " + ex.Message.ToString());
            }

            return vdt_Return;
        }
        /// <summary>
        /// Indoor Material을 조회한다.
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_Indoor_SN()
        {
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                // The inner joins keep only indoor models that have a select row, a type row
                // matching on both type and series, and a language row for that type's Msg_No. A
                // model missing any of these links is left out of the list.
                vs_SqlSelect = "SELECT distinct M_Indoor.*, M_Indr_Select_SN.Series, M_Language.Message, M_Indr_Select_SN.INDR_Type " +
                                "FROM ((M_Indoor INNER JOIN M_Indr_Select_SN ON M_Indoor.INDR_Model = M_Indr_Select_SN.INDR_Model) INNER JOIN M_IndrType ON " +
                                "(M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select_SN.Series = M_IndrType.Series)) INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Indoor: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        /// <summary>
        /// 지정한 Series / Option_ID에 대한 Material Kind를 찾아 낸다.
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Optn_ID"></param>
        /// <returns>자료가 없으면 공백 리턴</returns>
        public string Get_Material_Kind_SN(string ps_Series, string ps_Optn_ID)
        {
            // The empty string is the result when no row comes back or the query throws.
            string vs_return = "";

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";

            try
            {
                // GROUP BY reduces the result to one row per distinct Material_Kind. When several
                // kinds exist, only the first returned row is used.
                vs_SqlSelect = "SELECT Material_Kind FROM M_OPtionCntrl_excIndr WHERE Series = {0} AND Optn_ID = {1} GROUP BY Material_Kind";
                // Optn_ID is inserted as given, while the series passes through StringAdd.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), ps_Optn_ID);

                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    vs_return = vdt_Select.Rows[0]["Material_Kind"].ToString();
                }
                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Material_Kind_SN: " + ex.Message.ToString());
            }

            return vs_return;
        }
        #endregion

        /// <summary>
        /// M_CultureInfo 테이블 자료를 표시 순서대로 조회한다.
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_CultureInfo()
        {
            // Returns the whole table or null on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                // Rows come back sorted by DispOrder, so callers can show them in the order
                // returned.
                vs_SqlSelect = "SELECT * FROM M_CultureInfo Order BY DispOrder";

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_CultureInfo: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        // 2014.02.06
        /// <summary>
        /// 냉방 또는 난방에 대한 보정계수 자료를 구한다.
        /// </summary>
        /// <param name="ps_HC"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pd_Pct"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="pd_Capa"></param>
        /// <returns></returns>
        public bool Get_CmpHCCoeff(string ps_HC, string ps_Series, int pi_OutDR_Model, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // 2015.06.22 : 환경팀 요청: 난방시에도 난방보정계수 테이블을 따로 두어 운영하도록 수정하여야 한다.
            string vs_CmpHCoeff = "M_CmpHCoeff";
            string vs_INDR = "INDR_Dbt";
            string vs_OutDR = "OutDR_Wbt";
            // "C" selects the cooling table, with indoor wet bulb and outdoor dry bulb as the
            // axes. Any other value keeps the heating table, with indoor dry bulb and outdoor wet
            // bulb. These column names are later placed into the SQL through {5} and {6}.
            if (ps_HC == "C") { vs_CmpHCoeff = "M_CmpCCoeff"; vs_INDR = "INDR_Wbt"; vs_OutDR = "OutDR_Dbt"; };

            bool vb_result = true;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";
            // Per-percent corner data, indexed like the capacity lookups: 0 both low, 1 indoor
            // high, 2 outdoor high, 3 both high. The values are overwritten on the second percent
            // pass.
            double[] vd_Coeff = new double[4];
            double[] vd_INDR = new double[4];
            double[] vd_OutDR = new double[4];
            // Holds the stored percent values actually found, kept as text because they go back
            // into the SQL and are parsed again for the final interpolation.
            string[] arr_Pct = new string[2] { "", "" };
            double[] vdArray_Capa = new double[2];
            int[] arr_Pcts = new int[2];

            // Example: pd_Pct 72.4 gives search bounds 72 and 73. If the table stores 70 and 80,
            // arr_Pct becomes "70" and "80". A whole number such as 70 gives 70 for both bounds.
            arr_Pcts[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            arr_Pcts[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            // pd_Capa starts at 1, so a failed lookup leaves a coefficient of 1 rather than 0.
            pd_Capa = 1;

            try
            {
                #region ..Step: Percent 지정

                for (int i = 0; i < 2; i++)
                {
                    vs_SqlSelect = "SELECT ABL_Pct From {0}";

                    switch (i)
                    {
                        // Largest stored percent at or below the lower bound for this series and
                        // outdoor model.
                        case 0: vs_SqlSelect += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct desc"; break;
                        // Smallest stored percent at or above the upper bound.
                        case 1: vs_SqlSelect += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct"; break;
                    }

                    vs_SqlSelect = string.Format(vs_SqlSelect, vs_CmpHCoeff, arr_Pcts[i], StringAdd(ps_Series), pi_OutDR_Model);

                    if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                    {
                        arr_Pct[i] = vdt_Select.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        vb_result = false;
                        break;
                    }
                }

                #endregion

                // Without both bounding percents the method returns false here, before any
                // coefficient query, with pd_Capa still 1.
                if (!vb_result) { return vb_result; }

				#region ..Step: Capa보간법으로 Capacity 계산

				// For each bounding percent, the four temperature corners are fetched and reduced
				// to one coefficient in vdArray_Capa.
				for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // {5} and {6} are column names, so one template serves both the cooling
                        // and the heating axes. This query filters on percent and outdoor model.
                        vs_SqlSelect = " SELECT * FROM {0} Where ABL_Pct = {3} And OutDR_Model = {4}";

                        switch (j)
                        {
                            case 0: vs_SqlSelect += " And {5} <= {1} And {6} <= {2} Order By {5} desc, {6} desc"; break;
                            case 1: vs_SqlSelect += " And {5} >= {1} And {6} <= {2} Order By {5}, {6} desc"; break;
                            case 2: vs_SqlSelect += " And {5} <= {1} And {6} >= {2} Order By {5} desc, {6}"; break;
                            case 3: vs_SqlSelect += " And {5} >= {1} And {6} >= {2} Order By {5}, {6}"; break;
                        }

                        vs_SqlSelect = string.Format(vs_SqlSelect, vs_CmpHCoeff, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), arr_Pct[i], pi_OutDR_Model, vs_INDR, vs_OutDR);

                        if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                        {
                            // The axis columns are read by the chosen names, so cooling rows yield
                            // wet/dry-bulb values and heating rows yield dry/wet-bulb values.
                            vd_INDR[j] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0][vs_INDR].ToString());
                            vd_OutDR[j] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0][vs_OutDR].ToString());
                            vd_Coeff[j] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // A missing corner sets the result to false. After that no value is
                            // written to vdArray_Capa or pd_Capa, because vb_result is never set
                            // back to true.
                            vb_result = false;
                            break;
                        }
                    }
                    releaseDataTable(ref vdt_Select);

                    if (vb_result)
                    {
                        // Blends along the indoor axis: temp1 covers the low-outdoor pair and
                        // temp2 the high-outdoor pair.
                        double vd_temp1 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_INDR[0], vd_INDR[1], vd_Coeff[0], vd_Coeff[1], pd_InTmp);
                        double vd_temp2 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_INDR[0], vd_INDR[1], vd_Coeff[2], vd_Coeff[3], pd_InTmp);

                        // Blends along the outdoor axis between temp1 and temp2, giving the
                        // coefficient for percent arr_Pct[i].
                        vdArray_Capa[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_OutDR[0], vd_OutDR[2], vd_temp1, vd_temp2, pd_OutTmp);

                    }
                }

                #endregion

                if (vb_result)
                {
                    // Final pass across load percent. The two stored percent values are parsed
                    // back from text and paired with their coefficients, and the result is
                    // evaluated at the requested pd_Pct.
                    pd_Capa = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(arr_Pct[0]), Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(arr_Pct[1]), vdArray_Capa[0], vdArray_Capa[1], pd_Pct);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_CmpHCoeff: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }



        #region WHD_INWALL START
        //=================================================
        // OAU 선정 관련
        // 2012.09.06 : новый

        /// <summary>
        /// OAU 인출/인입덕트 엔탈피 데이터를 구한다.
        /// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="pi_InsideIdx"></param>
        /// <returns></returns>
        public DataTable Get_OAU_InsideBlow_Enthalpy(string ps_HC_Kind, int pi_InsideIdx)
        {
            // Returns every M_OAU_InsEntpy column for one heating/cooling kind and index, or null
            // on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = " SELECT * FROM M_OAU_InsEntpy WHERE HC_Kind = {0} And Idx = {1}";

                // HC_Kind passes through StringAdd; the index is inserted as an integer.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_HC_Kind), pi_InsideIdx);

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OAU_InsideBlow_Entropy: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        /// <summary>
        /// M_OAU_OutsEntpy 테이블에서 자료를 구한다.
        /// </summary>
        /// <param name="pd_Enthalpy">Outside 출력자료: enthalpy</param>
        /// <returns>성공 여부</returns>
        public bool Get_OAU_OutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, out double pd_Enthalpy)
        {
            // Uses the same four-corner search as the capacity lookups, but over the whole
            // M_OAU_OutsEntpy table with no model filter, with dry bulb and wet bulb as the axes.
            // Returns false and 0 when a corner is missing.
            bool vb_result = true;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";
            double[] vd_Enthalpy = new double[4];
            double[] vd_Dbt = new double[4];
            double[] vd_Wbt = new double[4];
            string vs_Tname = "M_OAU_OutsEntpy";

            pd_Enthalpy = 0;

            try
            {
                // Corner order matches the other lookups: 0 both low, 1 dry-bulb high, 2 wet-bulb
                // high, 3 both high.
                for (int i = 0; i < 4; i++)
                {
                    vs_SqlSelect = " SELECT DBT_degC, WBT_degC, Enthalpy FROM {0}";

                    switch (i)
                    {
                        case 0:
                            vs_SqlSelect += " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc";
                            break;
                        case 1:
                            vs_SqlSelect += " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc";
                            break;
                        case 2:
                            vs_SqlSelect += " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC";
                            break;
                        case 3:
                            vs_SqlSelect += " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC";
                            break;
                    }

                    // The table name fills {0}, and both temperatures pass through
                    // ConvertDecimalSeparator.
                    vs_SqlSelect = string.Format(vs_SqlSelect, vs_Tname, Inst_Draw.Module.Utils.ConvertDecimalSeparator(DBT_degC), Inst_Draw.Module.Utils.ConvertDecimalSeparator(WBT_degC));

                    if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                    {
                        vd_Dbt[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["DBT_degC"].ToString());
                        vd_Wbt[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["WBT_degC"].ToString());
                        vd_Enthalpy[i] = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        // The first missing corner ends the search and leaves pd_Enthalpy at 0.
                        vb_result = false;
                        break;
                    }
                }
                releaseDataTable(ref vdt_Select);

                if (vb_result)
                {
                    // First pass along dry bulb, once for the low wet-bulb pair and once for the
                    // high wet-bulb pair.
                    double vd_temp1 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_Dbt[0], vd_Dbt[1], vd_Enthalpy[0], vd_Enthalpy[1], DBT_degC);
                    double vd_temp2 = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_Dbt[0], vd_Dbt[1], vd_Enthalpy[2], vd_Enthalpy[3], DBT_degC);

                    // Second pass along wet bulb between those two results.
                    pd_Enthalpy = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.LineApproximation(vd_Wbt[0], vd_Wbt[2], vd_temp1, vd_temp2, WBT_degC);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OAU_OutsideBlw_Enthalpy: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }

        // 2012.09.06 : 새로운

        /// <summary>
        /// 용량 보정계수를 M_OAU_CapaCoeff 테이블에서 조회한다.
        /// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_OAU_CapaCoeff(string ps_HC_Kind, string ps_INDR_Model)
        {
            // Starting at 1 means a missing row or an exception yields a neutral multiplier.
            double vd_Coeff = 1;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = " SELECT * FROM M_OAU_CapaCoeff WHERE HC_Kind = {0} And INDR_Model = {1}";

                // The indoor model is inserted as given; only HC_Kind passes through StringAdd.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_HC_Kind), ps_INDR_Model);

                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    // Only the first row's Coeff is used when several rows match.
                    vd_Coeff = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["Coeff"].ToString());
                }
                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {

                SubMessageOut(1, "Get_OAU_CapaCoeff: " + ex.Message.ToString());
            }

            return vd_Coeff;
        }
        #endregion WHD_INWALL END

        #region StdPrgrm START
        //###############################################
        //=============================================
        // StdPrgrm : 스탠다드 프로그램

        /// <summary>
        /// 조건에 맞는 M_OutdrType_OneAllow 테이블 자료를 구한다.
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_M_OutdrType_OneAllow(string ps_Series, string ps_OutDR_Type, string ps_INDR_Model)
        {
            // Runs one filtered SELECT *, or returns null on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = " SELECT * FROM M_OutdrType_OneAllow WHERE Series = {0} And OutDR_Type = {1} And INDR_Model = {2}";

                // Series passes through StringAdd, while the outdoor type and indoor model are
                // inserted as given.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), ps_OutDR_Type, ps_INDR_Model);
                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_OutdrType_OneAllow: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        // 2012.09.06

        /// <summary>
        /// OAU 연결된 실외기가 보호타입인지 판단한다. :  타입 배열로 Indoor Type을 넘김
        /// </summary>
        /// <param name="p_enums"></param>
        /// <returns></returns>
        public bool Is_Connected_Protect_Outdoor_OAU(NewVRF.enm_IndrType[] p_enums)
        {
            // Returns true when any project indoor unit of one of the given types sits on an
            // outdoor unit with PrtectFlag = 1. Returns false when none does or on exception.
            bool vb_result = false;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";
            string vs_type = "";

            try
            {
                // The enum values are joined as integers into a comma list for the IN clause. For
                // example, two types with values 3 and 7 give "3,7".
                for (int i = 0; i < p_enums.Length; i++)
                {
                    if (i == 0) { vs_type = ((int)p_enums[0]).ToString(); }
                    else { vs_type += "," + ((int)p_enums[i]).ToString(); }
                }

                // The join goes through Outdr_Index only. Since the WHERE already requires the
                // flag, any returned row means a protected outdoor unit.
                vs_SqlSelect = "SELECT PrtectFlag FROM D_Indoor INNER JOIN D_Outdoor ON D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index WHERE INDR_Type in ({0}) AND PrtectFlag = 1";
                vs_SqlSelect = string.Format(vs_SqlSelect, vs_type);

                // Only whether rows came back matters; the row contents are not read.
                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    vb_result = true;
                }
                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Is_Connected_Protect_Outdoor_OAU: " + ex.Message.ToString());
            }

            return vb_result;
        }

        // 2012.09.06

        /// <summary>
        /// OAU 연결된 실외기 정보
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_Connected_Outdoor_OAU(string ps_Series, NewVRF.enm_IndrType p_enum)
        {
            // Returns a detached copy of the outdoor rows, or null on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                // Indoor and outdoor rows must share both Outdr_Index and Series. Without
                // DISTINCT, an outdoor unit appears once for each matching indoor unit of that
                // type.
                vs_SqlSelect = "SELECT D_Outdoor.* FROM D_Outdoor INNER JOIN D_Indoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) " +
                    "AND (D_Outdoor.Series = D_Indoor.Series) WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Type = {1}";

                // The enum is inserted as its integer value.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), (int)p_enum);

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Connected_Outdoor_OAU: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        // 2012.09.06

        /// <summary>
        /// OAU 연결된 실내기 정보
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_IndoorInfo_OAU(string ps_Series, NewVRF.enm_IndrType p_enum)
        {
            // Returns all project indoor rows of one series and type, or null on exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = "SELECT * FROM D_Indoor WHERE Series = {0} And INDR_Type = {1}";

                // The series passes through StringAdd, and the enum is inserted as its integer
                // value.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), (int)p_enum);
                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorInfo_OAU: " + ex.Message.ToString());
            }

            return vdt_Return;
        }
        #endregion StdPrgrm END

        #region D-Cas
        // 2014.05.13
        /// <summary>
        /// D-Cas 면적 한계 계산용 M_HtExchngVolm 테이블의 자료를 구한다.
        /// </summary>
        /// <param name="ps_HCKind"></param>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <param name="ps_Capa"></param>
        /// <returns>자료가 없으면 -10 리턴</returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_HCKind, string ps_SnglMix, int pi_TempDBT, double ps_Capa)
        {
            // -10 is returned when no outdoor model qualifies or the query throws.
            double vd_lmt = -10;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";

            try
            {
                // "H" reads heating capacity; any other value reads cooling capacity.
                string vs_Capa = "C_Capa";
                if (ps_HCKind == "H") { vs_Capa = "H_Capa"; }

                // Keeps outdoor models whose chosen capacity lies between ps_Capa and twice
                // ps_Capa, at the given dry-bulb temperature and single/mixed setting. For
                // example, ps_Capa 10 accepts capacities from 10 to 20. Descending order makes the
                // first row the largest HtExchng_Max.
                vs_SqlSelect = "SELECT M_HtExchngVolm.HtExchng_Max FROM M_Outdoor INNER JOIN M_HtExchngVolm ON M_Outdoor.OutDR_Model = M_HtExchngVolm.OutDR_Model WHERE ({0}>= {1} AND {0}/2 <= {1} AND M_HtExchngVolm.Tmp_DBT = {2} AND M_HtExchngVolm.SnglMixd = {3}) ORDER BY M_HtExchngVolm.HtExchng_Max DESC";

                vs_SqlSelect = string.Format(vs_SqlSelect, vs_Capa, Inst_Draw.Module.Utils.ConvertDecimalSeparator(ps_Capa), pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    // Only the first row, the largest limit among the accepted models, is
                    // returned.
                    vd_lmt = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["HtExchng_Max"].ToString());
                }

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_Lmt: " + ex.Message.ToString());
            }

            return vd_lmt;
        }


        // 2014.05.16
        /// <summary>
        /// M_HtExchngVolm 테이블에서 지정한 온도/방식의 최소 한계값을 구한다.
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_SnglMix, int pi_TempDBT)
        {
            // The default here is 0, unlike -10 in the four-argument overload.
            double vd_lmt = 0;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";

            try
            {
                // 제한값
                vs_SqlSelect = "SELECT MIN(HtExchng_Max) As LmtVal FROM M_HtExchngVolm WHERE Tmp_DBT = {0} AND SnglMixd = {1}";

                // MIN across all outdoor models gives the smallest HtExchng_Max for this
                // temperature and setting, returned under the alias LmtVal that is read below.
                vs_SqlSelect = string.Format(vs_SqlSelect, pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    vd_lmt = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["LmtVal"].ToString());
                }

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_Lmt: " + ex.Message.ToString());
            }

            return vd_lmt;
        }

        // 2014.05.16

        /// <summary>
        /// M_HtExchngVolm 테이블에 지정한 조건에 맞는 자료를 조회한다.
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public DataTable Get_M_HtExchngVolm(string ps_SnglMix, int pi_OutDR_Model, int pi_TempDBT)
        {
            // Returns every row for one outdoor model, setting and temperature, or null on
            // exception.
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = "SELECT * FROM M_HtExchngVolm WHERE OutDR_Model = {0} AND SnglMixd = {1} AND Tmp_DBT = {2}";

                // The outdoor model and temperature are inserted as integers, and the setting
                // passes through StringAdd.
                vs_SqlSelect = string.Format(vs_SqlSelect, pi_OutDR_Model, StringAdd(ps_SnglMix), pi_TempDBT);

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_HtExchngVolm: " + ex.Message.ToString());
            }

            return vdt_Return;
        }
        /// <summary>
        /// Returns the lowest Tmp_DBT stored in M_HtExchngVolm for the given single/mixed setting,
        /// or 0 when no row is read or the query throws.
        /// </summary>
        public int Get_DXK_ExchgVlm_MinTemp(string ps_SnglMix)
        {
            int vd_lmt = 0;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = "SELECT Min(Tmp_DBT) AS Min_Tmp_DBT FROM M_HtExchngVolm WHERE SnglMixd = {0}";
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_SnglMix));

                if (executeSelectQuery(vs_SqlSelect, ref vdt_Select) > 0)
                {
                    // Reads the aliased MIN value through Cnvrt_int, with 0 passed as its first
                    // argument.
                    vd_lmt = Inst_Draw.Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vdt_Select.Rows[0]["Min_Tmp_DBT"].ToString());
                }

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_MinTemp: " + ex.Message.ToString());
            }

            return vd_lmt;
        }
        #endregion
    }
}
