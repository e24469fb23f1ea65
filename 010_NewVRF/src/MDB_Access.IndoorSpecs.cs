/*
 * Reads indoor-unit catalogue data from an OLE DB database for the MDB_Access class. It covers
 * option kinds and names, indoor type and model specifications, required items, RC type names, and
 * capacities at given indoor and outdoor temperatures. Each method builds a SQL string with
 * string.Format, runs it through executeSelectQuery into a scratch DataTable, reads or copies the
 * result, and then passes the scratch table to releaseDataTable. Numeric keys that arrive as
 * strings go through NumericLiteral, so a malformed key throws inside the try block. No exception
 * leaves a method: each catch reports through SubMessageOut with the method name and returns null,
 * an empty string, zero or false. The capacity methods fetch four rows around the requested
 * temperatures and combine them with LineApproximation, first along indoor temperature and then
 * along outdoor temperature.
 */
using ClosedXML.Excel;

using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace NewVRF
{
    #region === MDB_Access ===
    public partial class MDB_Access
    {
        #region === OPTION ===
        /// <summary>
        /// OPTION:
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Type"></param>
        /// <param name="pi_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_OptionDataTable(string ps_Series, string ps_INDR_Type, int pi_INDR_Model)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // The inner query gathers each option kind available to the series, with its
                // display order and language message, by chaining indoor selection rows to option
                // control, option, option kind and message tables. The outer query keeps only
                // Optn_Kind and Message and sorts them by display order.
                strQry = "select op.Optn_Kind, op.Message from " +
                "(SELECT distinct M_OptionKind.Optn_Kind, M_OptionKind.DispOrder, M_Language.Message " +
               "FROM (((M_Indr_Select INNER JOIN M_OPtionCntrl ON (M_Indr_Select.INDR_Model = M_OPtionCntrl.INDR_Model) AND (M_Indr_Select.Series = M_OPtionCntrl.Series)) " +
               "INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) " +
               "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_Indr_Select.Series = {0}";

                // A model of 0 means no specific model. The filter then falls back to every model
                // of the given indoor type, so ps_INDR_Type must parse as a number; otherwise
                // NumericLiteral throws and the method returns null.
                if(pi_INDR_Model != 0)
                {
                    // The GROUP BY is left open here and completed after formatting, so the final
                    // text reads GROUP BY Optn_ID, Optn_Kind, Message, DispOrder.
                    strQry += " AND M_Indr_Select.INDR_Model = {1} GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    strQry = string.Format(strQry, StringAdd(ps_Series), pi_INDR_Model);
                }
                else
                {
                    strQry += " AND M_Indr_Select.INDR_Type = {1} GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    strQry = string.Format(strQry, StringAdd(ps_Series), NumericLiteral(ps_INDR_Type));
                }
                // This is appended after string.Format and contains no placeholders. It adds
                // DispOrder to the GROUP BY list, which the inner select needs because it returns
                // DispOrder. It also closes the subquery aliased op, so the outer ORDER BY can
                // refer to op.DispOrder.
                strQry += " ,M_OptionKind.DispOrder) op order by op.DispOrder";
                this.executeSelectQuery(strQry, ref tempdt);
                // The returned table is a DataTable.Copy with its own rows, because the scratch
                // table goes to releaseDataTable on the next line. The same copy-then-release
                // pattern recurs in every table-returning method here.
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                // On any exception dt stays null, so callers need a null check as well as an
                // empty-table check.
                this.SubMessageOut(1, "Get_OptionDataTable: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Numeric key value as an invariant SQL numeric literal.
        /// </summary>
        private static string NumericLiteral(string ps_Value)
        {
            // NumberStyles.Number accepts surrounding whitespace, a leading or trailing sign,
            // thousands separators and a period as decimal point, but not exponents or currency
            // symbols. The invariant round trip yields only digits, an optional minus and an
            // optional period: for example " 1,234.50 " becomes 1234.50, with decimal keeping the
            // trailing zero. Null or non-numeric input throws, and each caller's catch turns that
            // into its failure result.
            return decimal.Parse(ps_Value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// OPTION KIND NAME:
        /// </summary>
        /// <param name="pi_Optn_Kind"></param>
        /// <returns></returns>
        public string Get_OptionKindName(int pi_Optn_Kind)
        {
            // The empty string is both the no-row result and the error result, so callers cannot
            // tell the two apart.
            string strName = "";
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // Looks up the display message of one option kind through its Msg_No; if several
                // rows match, only the first is read.
                strQry = " SELECT M_Language.Message FROM M_OptionKind INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_OptionKind.Optn_Kind = {0}";
                strQry = string.Format(strQry, pi_Optn_Kind);
                // A count above zero is taken to mean row 0 exists; otherwise the initial empty
                // string is returned.
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    strName = tempdt.Rows[0]["Message"].ToString();
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_OptionKindName: " + ex.Message.ToString());
            }
            return strName;
        }

        /// <summary>
        /// Returns the option name of one kind fitted to a series and model, choosing the name
        /// column by brand. An empty string comes back when no row matches, on error, or for any
        /// brand other than Pelvitia or General.
        /// </summary>
        public string Get_IndoorOptionName(string ps_Series, int pi_INDR_Model, int pi_Optn_Kind, enm_Brand emb)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                // Only the first matching row is read, so if a model has more than one option of
                // this kind, the others do not affect the result.
                strQry = " SELECT OPnName_F, OPnName_G FROM M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID WHERE M_OPtionCntrl.Series = {0} AND M_OPtionCntrl.INDR_Model = {1} AND M_Option.Optn_Kind = {2}";
                strQry = string.Format(strQry, StringAdd(ps_Series), pi_INDR_Model, pi_Optn_Kind);
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    // Pelvitia reads the F name column and General reads the G name column; no
                    // other brand assigns strName.
                    if (emb == enm_Brand.Pelvitia)
                    {
                        strName = tempdt.Rows[0]["OPnName_F"].ToString();
                    }
                    else if (emb == enm_Brand.General)
                    {
                        strName = tempdt.Rows[0]["OPnName_G"].ToString();
                    }
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorOptionName: " + ex.Message.ToString());
            }
            return strName;
        }
        #endregion

        #region === Indoor Spec ===
        /// <summary>
        /// Indoor Type Spec:
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Type"></param>
        /// <returns></returns>
        public DataTable Get_IndoorTypeSpec(string ps_Series, int pi_INDR_Type)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // Summarises one indoor type across the models selected for it. The result holds
                // the type message and three picture file names, plus the minimum and maximum of
                // C_Capa, H_Capa and Power, the largest FanAirFlow_H and Sound_H, and the smallest
                // FanAirFlow_L and Sound_L.
                strQry = " SELECT M_Language.Message, M_IndrType.Pict1_FileName, M_IndrType.Pict2_FileName, M_IndrType.Pict3_FileName, "
                       + "Min(M_Indoor.C_Capa) AS Min_C_Capa, Max(M_Indoor.C_Capa) AS Max_C_Capa, Min(M_Indoor.H_Capa) AS Min_H_Capa, Max(M_Indoor.H_Capa) AS Max_H_Capa, "
                       + "Max(M_Indoor.FanAirFlow_H) AS Max_FanAirFlow_H, Min(M_Indoor.FanAirFlow_L) AS Min_FanAirFlow_L, Max(M_Indoor.Sound_H) AS Max_Sound_H, Min(M_Indoor.Sound_L) AS Min_Sound_L, Max(M_Indoor.Power) AS Max_Power, Min(M_Indoor.Power) AS Min_Power "
                       + "FROM ((M_Indr_Select LEFT JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) RIGHT JOIN M_IndrType ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type)) "
                       + "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No "
                       + "WHERE M_Indr_Select.Series = {0} AND M_IndrType.INDR_Type = {1} "
                       + "GROUP BY M_Language.Message, M_IndrType.Pict1_FileName, M_IndrType.Pict2_FileName, M_IndrType.Pict3_FileName";
                // The RIGHT JOIN to M_IndrType is narrowed again by the WHERE on
                // M_Indr_Select.Series, so a type with no selection rows yields no row. The LEFT
                // JOIN to M_Indoor lets a selected model missing from M_Indoor contribute nulls,
                // which MIN and MAX skip. Grouping by message and picture names normally gives one
                // row per type.
                strQry = string.Format(strQry, StringAdd(ps_Series), pi_INDR_Type);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorTypeSpec: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor type
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Type"></param>
        /// <returns></returns>
        public DataTable Get_IndoorTypeMS(string ps_Series, string ps_INDR_Type)
        {
            string strQry = "";
            DataTable tempdt = null;
            DataTable dt = null;
            try
            {
                // Returns every column of the M_IndrType row for this type and series;
                // ps_INDR_Type must be numeric or the method returns null.
                strQry = " SELECT * FROM M_IndrType WHERE INDR_Type = {0} AND Series = {1}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Type), StringAdd(ps_Series));
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorTypeMS: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor Type Name:
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Type"></param>
        /// <returns></returns>
        public string Get_IndoorTypeName(string ps_Series, string ps_INDR_Type)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                // The LEFT JOIN keeps the type row even without a language message. Message is
                // then DBNull, whose ToString gives an empty string, the same result as no row at
                // all.
                strQry = " SELECT M_IndrType.INDR_Type, M_Language.Message FROM M_IndrType LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Type), StringAdd(ps_Series));
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    strName = tempdt.Rows[0]["Message"].ToString();
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorTypeName: " + ex.Message.ToString());
            }
            return strName;
        }

        /// <summary>
        /// INDR Model Type
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Model"></param>
        /// <returns></returns>
        public string Get_IndoorModelType(string ps_Series, int pi_INDR_Model)
        {
            DataTable tempdt = null;

            string strType = "";
            string strQry = "";
            try
            {
                // Reads the type number as text from the first selection row of the model in the
                // series. The result is empty when the model is not selected in that series.
                strQry = " SELECT INDR_Type FROM M_Indr_Select WHERE Series = {0} AND INDR_Model = {1}";
                strQry = string.Format(strQry, StringAdd(ps_Series), pi_INDR_Model);
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    strType = tempdt.Rows[0]["INDR_Type"].ToString();
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelType: " + ex.Message.ToString());
            }
            return strType;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="pi_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpec(int pi_INDR_Model)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // pi_INDR_Model is an int, so it is formatted directly without NumericLiteral.
                strQry = " SELECT * FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, pi_INDR_Model);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor Specs:
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Type"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpecs(string ps_Series, string ps_INDR_Type)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                string strIndrName = "M_Indoor.INDR_Name_F";
                // The brand comes from row 0 of the shared preference table. The text 1 selects
                // the G name column and every other value selects the F name column. The chosen
                // column name is inserted as query text, not as a value.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                {
                    strIndrName = "M_Indoor.INDR_Name_G";
                }
                // Lists models of one series and type whose Discon_Flg is 0 or null and whose name
                // for the chosen brand is non-empty, in Select_Order order. Placeholder {2}
                // appears twice, and both occurrences take the column name.
                strQry = " SELECT M_Indoor.*, M_Indr_Select.Select_Order FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model WHERE(((M_Indr_Select.Series) = {0}) AND((M_Indr_Select.INDR_Type) = {1}) AND((M_Indoor.Discon_Flg) = 0 Or(M_Indoor.Discon_Flg) Is Null)) AND ({2} <> '' And {2} Is Not Null) Order By M_Indr_Select.Select_Order";
                strQry = string.Format(strQry, StringAdd(ps_Series), NumericLiteral(ps_INDR_Type), strIndrName);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="ps_CntrllrID"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpec_ControllerID(string ps_CntrllrID)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // Matches M_Indoor rows by controller ID, and more than one row may come back; a
                // non-numeric ID makes NumericLiteral throw and the method return null.
                strQry = " SELECT * FROM M_Indoor WHERE CntrllrID = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_CntrllrID));
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec_ControllerID: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="ps_INDR_Name"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpec_Model(string ps_INDR_Name)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // The brand text from the preference table is converted with Cnvrt_int and
                // compared with enm_Brand values. A brand matching neither Pelvitia nor General
                // searches the X name column.
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case (int)enm_Brand.Pelvitia:
                        strQry = " SELECT * FROM M_Indoor WHERE INDR_Name_F = {0}";
                        break;
                    case (int)enm_Brand.General:
                        strQry = " SELECT * FROM M_Indoor WHERE INDR_Name_G = {0}";
                        break;
                    default:
                        strQry = " SELECT * FROM M_Indoor WHERE INDR_Name_X = {0}";
                        break;
                }
                // The model name is inserted through StringAdd, while the numeric keys elsewhere
                // go through NumericLiteral.
                strQry = string.Format(strQry, StringAdd(ps_INDR_Name));
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec_Model: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor Model Name:
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public string Get_IndoorModelName(string ps_INDR_Model, int pi_Brand)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                // All three name columns are fetched, and the one returned is chosen in code by
                // pi_Brand.
                strQry = " SELECT INDR_Name_F, INDR_Name_G, INDR_Name_X FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model));
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    // The mapping uses raw integers: 0 gives the F name, 1 gives the G name, and
                    // any other number, including negatives, gives the X name.
                    if (pi_Brand == 0)
                    {
                        strName = tempdt.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else if (pi_Brand == 1)
                    {
                        strName = tempdt.Rows[0]["INDR_Name_G"].ToString();
                    }
                    else
                    {
                        strName = tempdt.Rows[0]["INDR_Name_X"].ToString();
                    }
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelName: " + ex.Message.ToString());
            }
            return strName;
        }

        /// <summary>
        /// Indoor CD:
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_IndoorModelCD(string ps_INDR_Model)
        {
            DataTable tempdt = null;

            double dCD = 0;
            string strQry = "";
            try
            {
                // INDR_ModelCD from the first matching row is converted by Cnvrt_Double. The
                // method returns 0 when the model is absent, the key is non-numeric, or an error
                // occurs.
                strQry = " SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model));
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    dCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_ModelCD"].ToString());
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelCD: " + ex.Message.ToString());
            }
            return dCD;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_IndoorModelRC(string ps_INDR_Model)
        {
            DataTable tempdt = null;

            double dCD = 0;
            string strQry = "";
            try
            {
                // Returns C_Capa of the first matching indoor model as a double, or 0 when there
                // is no row or an error occurs.
                strQry = " SELECT C_Capa, SC_Capa, H_Capa FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model));
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    dCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["C_Capa"].ToString());
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelRC: " + ex.Message.ToString());
            }
            return dCD;
        }

        /// <summary>
        /// Outdoor Spec:
        /// </summary>
        /// <param name="ps_Outdr_Model"></param>
        /// <returns></returns>
        public double Get_OutdoorModelRC(string ps_Outdr_Model)
        {
            DataTable tempdt = null;

            double dCD = 0;
            string strQry = "";
            try
            {
                // Performs the same lookup as Get_IndoorModelRC but against M_Outdoor keyed by
                // Outdr_Model, returning 0 on no row or error.
                strQry = " SELECT C_Capa, H_Capa FROM M_Outdoor WHERE Outdr_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_Outdr_Model));
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    dCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["C_Capa"].ToString());
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_OutdoorModelRC: " + ex.Message.ToString());
            }
            return dCD;
        }
        #endregion

        #region === Indoor Capacity ===
        /// <summary>
        /// 냉방 실동능력 계산을 위한 표준실동능력 값 추출
        /// </summary>
        /// <param name="ps_TblName"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="TC_Capa"></param>
        /// <param name="SC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            // Starts true and is cleared as soon as any of the four corner lookups finds no row,
            // or when an exception occurs.
            bool bRtn = true;

            DataTable tempdt = null;
            // The slots hold the corners around the requested point: 0 is lower indoor with lower
            // outdoor temperature, 1 is higher indoor with lower outdoor, 2 is lower indoor with
            // higher outdoor, and 3 is higher indoor with higher outdoor.
            double[] dTCCapa = new double[4];
            double[] dSCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            // Both outputs are set to 0 first, so the out parameters are assigned on every path,
            // including failure.
            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    // ps_TblName is placed directly as the table name. That table must have
                    // INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa and INDR_Model columns.
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        // Each case filters on one side of each temperature and sorts toward the
                        // requested point, so row 0 is the nearest grid point in that quadrant.
                        // Example with indoor grid 19 and 22, outdoor grid 30 and 35, asked for
                        // 20.5 and 33: case 0 gets (19,30), case 1 (22,30), case 2 (19,35), case 3
                        // (22,35). A temperature equal to a grid value satisfies both <= and >=,
                        // so paired corners then share it.
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    // Temperatures pass through Utils.ConvertDecimalSeparator before insertion,
                    // and the model key passes through NumericLiteral. The same tempdt is refilled
                    // on each pass and released once after the loop.
                    strQry = string.Format(strQry, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dTCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["TC_Capa"].ToString());
                        dSCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // A missing corner means the request lies outside the temperatures the
                        // table covers for this model, or the model has no rows. The loop stops,
                        // the method returns false, and both outputs stay 0.
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // The first two calls combine corners 0 and 1 at the requested indoor
                    // temperature, and the next two combine corners 2 and 3. Corners 2 and 3 are
                    // placed using the indoor temperatures of corners 0 and 1, so the table is
                    // expected to list the same indoor temperatures at each outdoor temperature.
                    double dTC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[0], dTCCapa[1], pd_InTmp);
                    double dSC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[0], dSCCapa[1], pd_InTmp);
                    double dTC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[2], dTCCapa[3], pd_InTmp);
                    double dSC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[2], dSCCapa[3], pd_InTmp);
                    // The two indoor-temperature results are then combined along outdoor
                    // temperature, using the outdoor temperatures of corners 0 and 2 and the
                    // requested pd_OutTmp.
                    TC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dTC1, dTC2, pd_OutTmp);
                    SC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dSC1, dSC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity: " + ex.Message.ToString());
                // An exception also yields false, and the out values keep whatever was assigned
                // before it was thrown.
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 냉방 실동능력 계산을 위한 표준실동능력 값 추출.(mcml전용)
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="TC_Capa"></param>
        /// <param name="SC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dTCCapa = new double[4];
            double[] dSCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            // The table is fixed here instead of passed in, and its rows are keyed by both indoor
            // and outdoor model.
            string strTable = "M_Indoor_TCCapa_MCML";
            string strOutdrModel = ps_OutDR_Model;
            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // This probe for the lower-lower corner with the requested outdoor model decides
                // which outdoor-model rows the loop uses. The decision rests on this corner alone,
                // so a later missing corner still ends with false.
                strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(ps_OutDR_Model));
                // With no row for the caller's outdoor model, all four corner queries fall back to
                // rows stored under outdoor model 0.
                if(this.executeSelectQuery(strQry, ref tempdt) == 0)
                {
                    strOutdrModel = "0";
                }

                // Runs the same four-corner search as Get_IndoorCoolingActCapacity, with the extra
                // OutDR_Model filter.
                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    // strOutdrModel holds either the caller's outdoor model or 0 from the probe,
                    // and passes through NumericLiteral on every pass.
                    strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dTCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["TC_Capa"].ToString());
                        dSCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // Any missing corner, even after the fallback to model 0, ends the search
                        // with false and outputs of 0.
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // Uses the same two-stage combination as the non-MCML cooling method: along
                    // indoor temperature for corner pairs 0-1 and 2-3, then along outdoor
                    // temperature.
                    double dTC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[0], dTCCapa[1], pd_InTmp);
                    double dSC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[0], dSCCapa[1], pd_InTmp);
                    double dTC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[2], dTCCapa[3], pd_InTmp);
                    double dSC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[2], dSCCapa[3], pd_InTmp);
                    TC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dTC1, dTC2, pd_OutTmp);
                    SC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dSC1, dSC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity_MCML: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 난방 실동능력 계산을 위한 표준실동능력 값 추출
        /// </summary>
        /// <param name="ps_TblName"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="HC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            // This is the heating counterpart of Get_IndoorCoolingActCapacity and uses the same
            // four-corner search, but reads the single HC_Capa column.
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dHCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            HC_Capa = 0;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    // Only HC_Capa is read besides the temperatures, so three arrays suffice
                    // instead of four.
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    strQry = string.Format(strQry, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dHCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        // A missing corner stops the loop, leaving HC_Capa at 0 and the result
                        // false.
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // Combines corners 0 and 1, then corners 2 and 3, at the requested indoor
                    // temperature, and merges the two along outdoor temperature using corners 0
                    // and 2.
                    double dHC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[0], dHCCapa[1], pd_InTmp);
                    double dHC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[2], dHCCapa[3], pd_InTmp);
                    HC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dHC1, dHC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 난방 실동능력 계산을 위한 표준실동능력 값 추출.(mcml전용)
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="HC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dHCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";            
            // This fixed heating table is also keyed by both indoor and outdoor model.
            string strTable = "M_Indoor_HCCapa_MCML";
            string strOutdrModel = ps_OutDR_Model;
            HC_Capa = 0;

            try
            {
                // The probe has no ORDER BY, because only whether any row exists decides the
                // outdoor model.
                strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4}";
                strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                // With no lower-lower row for the caller's outdoor model, every corner query uses
                // rows stored under outdoor model 0.
                if (this.executeSelectQuery(strQry, ref tempdt) == 0)
                {
                    strOutdrModel = "0";
                }

                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    // The outdoor model key is either the caller's value or the fallback 0,
                    // formatted through NumericLiteral.
                    strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dHCCapa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tempdt.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    double dHC1 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[0], dHCCapa[1], pd_InTmp);
                    double dHC2 = ClsSTC_GLB.STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[2], dHCCapa[3], pd_InTmp);
                    // The final value is the outdoor-temperature combination of the two
                    // indoor-temperature results, as in the non-MCML heating method.
                    HC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dHC1, dHC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity_MCML: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }
        #endregion

        #region === Indoor Required Item ===
        /// <summary>
        /// Indoor required item
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_IndrRequiredItem(string ps_INDR_Model, int pi_RC_Type)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // Returns item rows plus their message for items linked to the model and RC type
                // through M_IndrItemCntrl. The inner join to M_Language drops items without a
                // language message.
                strQry = " SELECT M_IndrItem.*, M_Language.Message FROM (M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No) INNER JOIN M_IndrItemCntrl ON M_IndrItem.ItemNO = M_IndrItemCntrl.ItemNO WHERE M_IndrItemCntrl.INDR_Model = {0} AND M_IndrItemCntrl.RC_Type = {1}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model), pi_RC_Type);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndrRequiredItem: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Indoor required item type
        /// </summary>
        /// <param name="pi_ItemNO"></param>
        /// <returns></returns>
        public string Get_IndrRequiredItemTypeName(int pi_ItemNO)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                strQry = " SELECT M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No WHERE M_IndrItem.ItemNO = {0}";
                // Returns the first message for the item number, or an empty string when none
                // exists or an error occurs.
                strQry = string.Format(strQry, pi_ItemNO);
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    strName = tempdt.Rows[0]["Message"].ToString();
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndrRequiredItemTypeName: " + ex.Message.ToString());
            }
            return strName;
        }
        #endregion

        #region === RC Type ===
        /// <summary>
        /// RC type name
        /// </summary>
        /// <param name="pi_RC_Type"></param>
        /// <returns></returns>
        public DataTable Get_RCTypeName(int pi_RC_Type)
        {
            DataTable tempdt = null;
            DataTable dt = null;

            string strQry = "";
            try
            {
                // M_Language is joined twice, the second time under the alias M_Language_1. This
                // lets one row carry both the Msg_No message as RCTypeName and the StMsg_No
                // message as RCTypeStName. The LEFT JOINs keep the RC type even when either
                // message is missing.
                strQry = " SELECT M_RCType.RCName_F, M_RCType.RCName_G, M_RCType.RCName_X, M_Language.Message As RCTypeName, M_Language_1.Message As RCTypeStName "
                       + "FROM (M_RCType LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_RCType.StMsg_No = M_Language_1.Msg_No "
                       + "WHERE M_RCType.RC_Type = {0}";
                strQry = string.Format(strQry, pi_RC_Type);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_RCTypeName: " + ex.Message.ToString());
            }
            return dt;
        }
        #endregion
    }
    #endregion
}
