/*
 * Reads capacity, default, remote-controller, user-option and language data through
 * executeSelectQuery, building each SQL string with string.Format and passing text values through
 * StringAdd, SqlNumber or SqlTableName before they go into the query. Most DataTable getters share
 * one path: the query fills a working table, a Copy of it is taken, the working table is handed to
 * releaseDataTable, and the copy is returned. Exceptions are logged through SubMessageOut with the
 * method name as prefix, and the method falls back to null, false, 0 or "0".
 * Get_CapacityCoefficient is the one calculation: it brackets a percentage and two temperatures
 * with stored rows below and above them, then combines the bracketing coefficients with
 * STC_GLB.LineApproximation. The user-option getters come in matched sets for the middle, small
 * and item tables, and some can append blank numbered rows.
 */
namespace Inst_Output
{
    using System;
    using System.Data;
    using ClsSTC_GLB;

    public partial class MDB_Access
    {
        /// <summary>
        /// Returns true and sets pd_Capa only when every bracketing query finds a row; otherwise it
        /// returns false and pd_Capa stays 0.0. Note the parameter order: pd_OutTmp comes before
        /// pd_InTmp. pd_InTmp is matched against the INDR_Dbt column and pd_OutTmp against
        /// OutDR_Wbt. ps_TblName is the table holding ABL_Pct, Series, OutDR_Type, INDR_Dbt,
        /// OutDR_Wbt and Coeff rows.
        /// </summary>
        public bool Get_CapacityCoefficient(
            string ps_TblName, int pi_OutDR_Type,
            string ps_Series, double pd_Pct, double pd_OutTmp, double pd_InTmp,
            out double pd_Capa
            )
        {
            bool flg = true;
            System.Data.DataTable dt = null;
            string qry = "";

            // The three four-slot arrays hold the four corner rows found for one ABL_Pct value,
            // indexed 0..3 in the order the corner queries below run.
            double[] Coeff = new double[4];
            double[] INDR_Dbt = new double[4];
            double[] OutDR_Wbt = new double[4];

            // AblFixed holds the ABL_Pct found below and above pd_Pct as the raw strings read from
            // the row. AblCapa holds the capacity value worked out at each of those two
            // percentages.
            string[] AblFixed = new string[2] { "", "" };
            double[] AblCapa = new double[2];

            int[] Abl_Pct = { 0, 0 };

            // Floor and ceiling give the search starts for the two brackets. For example, 72.4
            // gives 72 and 73. A whole value such as 70 gives 70 for both, so both queries can
            // return the same row and AblFixed[0] equals AblFixed[1].
            Abl_Pct[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            Abl_Pct[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            pd_Capa = 0.0;
            try
            {
                // An empty name or one containing a bracket throws here, before any query runs.
                // The catch below turns that into a false result.
                string wkTblName = SqlTableName(ps_TblName);
                for (int a = 0; a < 2; a++)
                {
                    // ABL固定値決定
                    qry = "SELECT ABL_Pct From {0}";
                    // Pass 0 looks for the largest ABL_Pct at or below the floor. Pass 1 looks for
                    // the smallest at or above the ceiling. The sort order puts the nearest value
                    // in row 0, which is the only row read.
                    switch (a)
                    {
                        case 0:
                            qry += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            qry += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct";
                            break;
                    }
                    string wkQry = string.Format(qry, wkTblName, Abl_Pct[a], StringAdd(ps_Series), pi_OutDR_Type);
                    // The return value is the number of rows found; dt is reused and overwritten
                    // on each call.
                    int cnt = this.executeSelectQuery(wkQry, ref dt);
                    // If no row exists for the requested outdoor type, the same query is retried
                    // with OutDR_Type 0. For example, type 3 with no rows falls back to the type 0
                    // rows.
                    if (cnt == 0)
                    {
                        wkQry = string.Format(qry, wkTblName, Abl_Pct[a], StringAdd(ps_Series), 0);
                        cnt = this.executeSelectQuery(wkQry, ref dt);
                    }
                    if (cnt > 0)
                    {
                        AblFixed[a] = dt.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // When a percentage cannot be bracketed, the loop stops. Nothing later
                        // resets flg, so the combining steps are skipped and the method returns
                        // false.
                        flg = false;
                        break;
                    }
                }

                // Each of the two ABL_Pct bracket values gets its own four-corner search at that
                // exact ABL_Pct.
                for (int ii = 0; ii < 2; ii++)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        qry = " SELECT INDR_Dbt, OutDR_Wbt, Coeff FROM {0} Where ABL_Pct = {3} And OutDR_Type = {4} And Series = {5}";
                        // Corner 0 has indoor and outdoor both at or below the targets. Corner 1
                        // has indoor at or above and outdoor at or below. Corner 2 has indoor at
                        // or below and outdoor at or above. Corner 3 has both at or above. The
                        // descending or ascending sort on each side puts the nearest row first.
                        switch (i)
                        {
                            case 0:
                                qry += " And INDR_Dbt <= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt desc, OutDR_Wbt desc";
                                break;
                            case 1:
                                qry += " And INDR_Dbt >= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt, OutDR_Wbt desc";
                                break;
                            case 2:
                                qry += " And INDR_Dbt <= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt desc, OutDR_Wbt";
                                break;
                            case 3:
                                qry += " And INDR_Dbt >= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt, OutDR_Wbt";
                                break;
                        }
                        // The placeholders are filled as follows: {1} indoor temperature, {2}
                        // outdoor temperature, {3} the ABL_Pct string found above, {4} outdoor
                        // type, {5} series. Both temperatures pass through
                        // Utils.ConvertDecimalSeparator before being embedded.
                        string wkQry = string.Format(qry, wkTblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), AblFixed[ii], pi_OutDR_Type, StringAdd(ps_Series));
                        int cnt = this.executeSelectQuery(wkQry, ref dt);
                        // This is the same fallback to OutDR_Type 0 as in the percentage search.
                        if (cnt == 0)
                        {
                            wkQry = string.Format(qry, wkTblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), AblFixed[ii], 0, StringAdd(ps_Series));
                            cnt = this.executeSelectQuery(wkQry, ref dt);
                        }
                        if (cnt > 0)
                        {
                            INDR_Dbt[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Dbt"].ToString());
                            OutDR_Wbt[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Wbt"].ToString());
                            Coeff[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // A missing corner leaves the later slots holding values from the
                            // previous bracket or zeros. Because flg is now false, none of them
                            // are used.
                            flg = false;
                            break;
                        }

                    }
                    // The table is released once per bracket, after its four corner queries.
                    releaseDataTable(ref dt);
                    if (flg)
                    {
                        // The combination runs along the indoor axis first. Corners 0 and 1 give a
                        // value at the lower outdoor point, and corners 2 and 3 give a value at
                        // the upper outdoor point. Both calls use the indoor positions taken from
                        // corners 0 and 1. The two results are then combined along the outdoor
                        // axis between OutDR_Wbt[0] and OutDR_Wbt[2] at pd_OutTmp.
                        double wkCoeff1 = STC_GLB.LineApproximation(INDR_Dbt[0], INDR_Dbt[1], Coeff[0], Coeff[1], pd_InTmp);
                        double wkCoeff2 = STC_GLB.LineApproximation(INDR_Dbt[0], INDR_Dbt[1], Coeff[2], Coeff[3], pd_InTmp);
                        AblCapa[ii] = STC_GLB.LineApproximation(OutDR_Wbt[0], OutDR_Wbt[2], wkCoeff1, wkCoeff2, pd_OutTmp);
                    }
                }
                // The last step combines the two per-percentage capacities across the bracketing
                // ABL_Pct values at pd_Pct. The ABL_Pct strings are converted back to numbers for
                // this.
                if (flg)
                {
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(AblFixed[0]), STC_GLB.Cnvrt_Double(AblFixed[1]), AblCapa[0], AblCapa[1], pd_Pct);
                }
            }
            catch (Exception ex)
            {
                // pd_Capa is assigned only by the last statement in the try block, so it stays 0.0
                // on any exception.
                SubMessageOut(1, "Get_CapacityCoefficient: " + ex.Message.ToString());
                flg = false;
            }
            return flg;
        }

        /// <summary>
        /// Rejects a null or empty name, or any name containing '[' or ']', with ArgumentException.
        /// Otherwise it wraps the name in brackets, so M_Capa becomes [M_Capa].
        /// </summary>
        private static string SqlTableName(string ps_Name)
        {
            if (string.IsNullOrEmpty(ps_Name) || ps_Name.IndexOf('[') >= 0 || ps_Name.IndexOf(']') >= 0)
            {
                throw new ArgumentException("Invalid table name: " + ps_Name);
            }
            return "[" + ps_Name + "]";
        }

        /// <summary>
        /// Parses the text as a decimal with invariant culture and NumberStyles.Number, then writes
        /// it back in invariant form. For example, "1,234.50" becomes "1234.50". Non-numeric text
        /// throws a FormatException, which each caller's catch logs. Only the re-formatted number
        /// reaches the query.
        /// </summary>
        private static string SqlNumber(string ps_Value)
        {
            decimal wkValue = decimal.Parse(ps_Value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
            return wkValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the RC_Type of the row marked Default = 1 for the series and indoor type. It
        /// returns 0 when no row matches or an exception is logged.
        /// </summary>
        public int get_DafaultRCType(string ps_Series, int pi_IndrType)
        {
            int ret = 0;
            System.Data.DataTable dt = null;
            string qry = "";
            try
            {
                // Only the first returned row is read; any further default rows are ignored.
                qry = " SELECT RC_Type FROM M_RCTypeCntrl WHERE Series = {0} And INDR_Type = {1} AND Default = 1";
                qry = string.Format(qry, StringAdd(ps_Series), pi_IndrType);
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["RC_Type"].ToString());
                }
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "get_DafaultRCType: " + exception.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Reports whether at least one M_Outdoor_HCCapa_J model is joined to an M_Outdr_Select row
        /// with the given series and outdoor type. It returns false on no rows or on error.
        /// </summary>
        public bool IsExist_Outdoor_HCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool res = false;
            DataTable dt = null;
            string qry = "";

            // Any series other than J passes without a database query.
            if (ps_Series != enm_Series.J.ToString())
            {
                // J以外は判定しない
                return true;
            }

            try
            {
                qry = " SELECT M_Outdoor_HCCapa_J.OutDR_Model ";
                qry += "FROM M_Outdr_Select INNER JOIN M_Outdoor_HCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_HCCapa_J.OutDR_Model ";
                qry += "WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} ";
                // GROUP BY collapses repeated models. Only whether the count is above zero
                // matters.
                qry += "GROUP BY M_Outdoor_HCCapa_J.OutDR_Model";
                // A non-numeric ps_Outdr_Type makes SqlNumber throw, and the method then returns
                // false.
                qry = string.Format(qry, StringAdd(ps_Series), SqlNumber(ps_Outdr_Type));

                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    res = true;
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_HCCapa_J: " + ex.Message.ToString());
            }

            return res;
        }

        /// <summary>
        /// Same check as IsExist_Outdoor_HCCapa_J, but against M_Outdoor_TCCapa_J. A non-J series
        /// returns true and an error returns false.
        /// </summary>
        public bool IsExist_Outdoor_TCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool res = false;
            DataTable dt = null;
            string qry = "";

            if (ps_Series != enm_Series.J.ToString())
            {
                // J以外は判定しない
                return true;
            }

            try
            {
                qry = " SELECT M_Outdoor_TCCapa_J.OutDR_Model ";
                qry += "FROM M_Outdr_Select INNER JOIN M_Outdoor_TCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_TCCapa_J.OutDR_Model ";
                qry += "WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} ";
                qry += "GROUP BY M_Outdoor_TCCapa_J.OutDR_Model";
                qry = string.Format(qry, StringAdd(ps_Series), SqlNumber(ps_Outdr_Type));

                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    res = true;
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_TCCapa_J: " + ex.Message.ToString());
            }

            return res;
        }

        /// <summary>
        /// Returns xIndex and Message pairs for one fixed screen group (DispNo 11, Kind 1, GroupNO
        /// 1), joined to M_Language on Msg_No and sorted by xIndex.
        /// </summary>
        public System.Data.DataTable get_OptionLanguage(int pi_frm, int pi_to)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT M_Language_Map.xIndex, M_Language.Message ";
                qry += "FROM M_Language INNER JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No ";
                qry += "WHERE M_Language_Map.DispNo = 11 AND M_Language_Map.Kind = 1 AND M_Language_Map.GroupNO = 1 ";
                // Both bounds are exclusive. For example, pi_frm 10 and pi_to 20 return xIndex 11
                // through 19.
                qry += "AND M_Language_Map.xIndex > {0} ";
                qry += "And M_Language_Map.xIndex < {1} ";
                qry += "ORDER BY M_Language_Map.xIndex";
                qry = string.Format(qry, pi_frm, pi_to);
                // The row count is ignored, so no matches gives an empty copy. If the table comes
                // back null, Copy throws, and the catch logs it and returns null.
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "get_OptionLanguage: " + exception.Message.ToString());
            }
            return dt;
        }
        /// <summary>
        /// Returns one row per outdoor unit of the series, with the number of its indoor rows in
        /// INDR_IndexNos and a constant DoFlg of 0.
        /// </summary>
        public System.Data.DataTable get_ConnectIndoorNos(string ps_Series)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT D_Outdoor.Outdr_Index, Count(D_Indoor.INDR_Index) AS INDR_IndexNos, 0 AS DoFlg ";
                // The inner join means an outdoor unit with no indoor rows does not appear at all,
                // rather than showing a count of 0.
                qry += "FROM D_Indoor INNER JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) ";
                qry += "WHERE D_Outdoor.Series = {0} ";
                // Outdoor units with Outdr_Status 2 are left out of the counts.
                qry += "AND D_Outdoor.Outdr_Status <> 2 ";
                qry += "GROUP BY D_Outdoor.Outdr_Index";
                qry = string.Format(qry, StringAdd(ps_Series));
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "get_ConnectIndoorNos: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns the single preference row with xIndex 1, or null if the query or copy throws.
        /// </summary>
        public System.Data.DataTable Get_Default_Preference()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Default_Preference ";
                qry += "WHERE xIndex = 1 ";
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_Default_Preference: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// An empty series returns every row of M_Default_Indoor. Any other value filters on
        /// Series.
        /// </summary>
        public System.Data.DataTable Get_Default_Indoor(string ps_Series)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                if (ps_Series == "")
                {
                    qry = "SELECT * ";
                    qry += "FROM M_Default_Indoor ";
                }
                else
                {
                    qry = "SELECT * ";
                    qry += "FROM M_Default_Indoor ";
                    qry += "WHERE Series = {0} ";
                    qry = string.Format(qry, StringAdd(ps_Series));
                }

                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_Default_Indoor: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Same selection as Get_Default_Indoor, but over M_Default_Outdoor.
        /// </summary>
        public System.Data.DataTable Get_Default_Outdoor(string ps_Series)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                if (ps_Series == "")
                {
                    qry = "SELECT * ";
                    qry += "FROM M_Default_Outdoor ";
                }
                else
                {
                    qry = "SELECT * ";
                    qry += "FROM M_Default_Outdoor ";
                    qry += "WHERE Series = {0} ";
                    qry = string.Format(qry, StringAdd(ps_Series));
                }

                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_Default_Outdoor: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the M_IndrType rows matching both the indoor type number and the series.
        /// </summary>
        public System.Data.DataTable Get_M_IndrType(string ps_Series, int pi_INDR_Type)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_IndrType ";
                qry += "WHERE INDR_Type = {0} ";
                qry += "And Series = {1}";
                qry = string.Format(qry, pi_INDR_Type, StringAdd(ps_Series));
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_IndrType: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the M_RCType rows for one RC_Type number.
        /// </summary>
        public System.Data.DataTable Get_M_RCType(int pi_RC_Type)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_RCType ";
                qry += "WHERE RC_Type = {0} ";
                qry = string.Format(qry, pi_RC_Type);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_RCType: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns every M_Uoption row, unfiltered and unsorted.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption ";
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the items under one large, middle and small group key, sorted by Uoption_No.
        /// When pb_AddFlg is true, Utils._AddRow blank rows are appended to the result.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, bool pb_AddFlg)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption ";
                qry += "WHERE Uoption_LNo = {0} ";
                qry += "And Uoption_MNo = {1} ";
                qry += "And Uoption_SNo = {2} ";
                qry += "Order By Uoption_No";
                qry = string.Format(qry, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
                // Each appended row carries the same three group numbers, the next Uoption_No and
                // an empty Option_Msg.
                if (pb_AddFlg)
                {
                    int wkno = 0;
                    // Numbering continues from the last row's Uoption_No. For example, a last
                    // number of 5 with _AddRow 3 gives 6, 7 and 8. An empty result starts at 1.
                    if (wkRslt.Rows.Count > 0) { wkno = STC_GLB.Cnvrt_int(0, wkRslt.Rows[wkRslt.Rows.Count - 1]["Uoption_No"].ToString()); }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        wkno += 1;
                        System.Data.DataRow row = wkRslt.NewRow();
                        row["Uoption_LNo"] = pi_Uoption_LNo;
                        row["Uoption_MNo"] = pi_Uoption_MNo;
                        row["Uoption_SNo"] = pi_Uoption_SNo;
                        row["Uoption_No"] = wkno;
                        row["Option_Msg"] = "";
                        // The rows are added only to the returned copy; nothing is written back to
                        // M_Uoption.
                        wkRslt.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Looks up the single item identified by all four key numbers.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, int pi_Uoption_No)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption ";
                qry += "WHERE Uoption_LNo = {0} ";
                qry += "And Uoption_MNo = {1} ";
                qry += "And Uoption_SNo = {2} ";
                qry += "And Uoption_No = {3}";
                qry = string.Format(qry, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo, pi_Uoption_No);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption: " + exception.Message.ToString());
            }
            return wkRslt;
        }



        /// <summary>
        /// Returns items whose Uoption_LNo falls within a span of ten starting at pi_Cumpany,
        /// sorted by the full key.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Cumpany(int pi_Cumpany)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption ";
                qry += "WHERE Uoption_LNo >= {0} ";
                qry += "And Uoption_LNo <= {1} ";
                qry += "Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                // Both ends are inclusive. For example, 10 selects Uoption_LNo 10 through 19.
                qry = string.Format(qry, pi_Cumpany, pi_Cumpany + 9);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Cumpany: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the items of one large group that have Mondatory = 1 and are not flagged as
        /// discontinued.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Mandatory(int Uoption_LNo)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption ";
                qry += "WHERE Uoption_LNo = {0} ";
                qry += "And Mondatory = 1 ";
                // A null Discon_Flg counts as not discontinued, the same as 0.
                qry += "And (Discon_Flg = 0 or Discon_Flg Is Null) ";
                qry += "Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                qry = string.Format(qry, Uoption_LNo);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Mandatory: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns every M_Uoption_Middle row.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Middle()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Middle";
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the middle groups of one large group, sorted by Uoption_MNo. When pb_AddFlg is
        /// true, blank rows are appended.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Middle(int pi_Uoption_LNo, bool pb_AddFlg)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Middle ";
                qry += "WHERE Uoption_LNo = {0} ";
                qry += "Order By Uoption_MNo";
                qry = string.Format(qry, pi_Uoption_LNo);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
                if (pb_AddFlg)
                {
                    int wkno = 0;
                    // New Uoption_MNo values continue from the last sorted row, or start at 1 when
                    // there are none. Option_MMsg is set empty, and the rows exist only in the
                    // returned copy.
                    if (wkRslt.Rows.Count > 0) { wkno = STC_GLB.Cnvrt_int(0, wkRslt.Rows[wkRslt.Rows.Count - 1]["Uoption_MNo"].ToString()); }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        wkno += 1;
                        System.Data.DataRow row = wkRslt.NewRow();
                        row["Uoption_LNo"] = pi_Uoption_LNo;
                        row["Uoption_MNo"] = wkno;
                        row["Option_MMsg"] = "";
                        wkRslt.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Same ten-wide inclusive Uoption_LNo span as Get_M_Uoption_Cumpany, applied to
        /// M_Uoption_Middle.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Middle_Cumpany(int pi_Cumpany)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Middle ";
                qry += "WHERE Uoption_LNo >= {0} ";
                qry += "And Uoption_LNo <= {1} ";
                qry += "Order By Uoption_LNo, Uoption_MNo";
                qry = string.Format(qry, pi_Cumpany, pi_Cumpany + 9);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle_Cumpany: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns every M_Uoption_Small row.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Small()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Small";
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the small groups under one large and middle group, sorted by Uoption_SNo. When
        /// pb_AddFlg is true, it appends blank rows numbered on from the last Uoption_SNo.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Small(int pi_Uoption_LNo, int pi_Uoption_MNo, bool pb_AddFlg)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Small ";
                qry += "WHERE Uoption_LNo = {0} ";
                qry += "And Uoption_MNo = {1} ";
                qry += "Order By Uoption_SNo";
                qry = string.Format(qry, pi_Uoption_LNo, pi_Uoption_MNo);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
                if (pb_AddFlg)
                {
                    int wkno = 0;
                    if (wkRslt.Rows.Count > 0) { wkno = STC_GLB.Cnvrt_int(0, wkRslt.Rows[wkRslt.Rows.Count-1]["Uoption_SNo"].ToString()); }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        wkno += 1;
                        System.Data.DataRow row = wkRslt.NewRow();
                        row["Uoption_LNo"] = pi_Uoption_LNo;
                        row["Uoption_MNo"] = pi_Uoption_MNo;
                        row["Uoption_SNo"] = wkno;
                        row["Option_SMsg"] = "";
                        wkRslt.Rows.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Same ten-wide inclusive Uoption_LNo span, applied to M_Uoption_Small and sorted by
        /// large, middle and small number.
        /// </summary>
        public System.Data.DataTable Get_M_Uoption_Small_Cumpany(int pi_Cumpany)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_Uoption_Small ";
                qry += "WHERE Uoption_LNo >= {0} ";
                qry += "And Uoption_LNo <= {1} ";
                qry += "Order By Uoption_LNo, Uoption_MNo, Uoption_SNo";
                qry = string.Format(qry, pi_Cumpany, pi_Cumpany + 9);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_Uoption_Small_Cumpany: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns every D_UserOption row, with the copy named D_UserOption.
        /// </summary>
        public System.Data.DataTable Get_D_UserOption()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = " SELECT * FROM D_UserOption";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_D_UserOption: " + exception.Message.ToString());
            }
            // The name is set only when a copy exists; after a logged error the method returns
            // null.
            if (dt != null)
            {
                dt.TableName = "D_UserOption";
            }
            return dt;
        }

        /// <summary>
        /// Returns the user options of one outdoor unit in a series, each with its Option_Msg from
        /// M_Uoption.
        /// </summary>
        public System.Data.DataTable Get_D_UserOption(string ps_Series, string ps_Outdr_Index)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = " SELECT D_UserOption.*, M_Uoption.Option_Msg ";
                // The join matches on all four key numbers, so a user option with no master item
                // row is dropped from the result.
                qry += "FROM D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo) ";
                qry += "WHERE D_UserOption.Series = {0} AND D_UserOption.Outdr_Index = {1}";
                // A non-numeric ps_Outdr_Index makes SqlNumber throw, and the method returns null.
                qry = string.Format(qry, StringAdd(ps_Series), SqlNumber(ps_Outdr_Index));
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_D_UserOption: " + exception.Message.ToString());
            }
            if (dt != null)
            {
                dt.TableName = "D_UserOption";
            }
            return dt;
        }

        /// <summary>
        /// Returns every user option with the item, small-group and middle-group message texts
        /// beside it.
        /// </summary>
        public System.Data.DataTable Get_D_UserOption_Report()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT D_UserOption.Series, D_UserOption.Outdr_Index, D_UserOption.Uoption_LNo, D_UserOption.Uoption_MNo, D_UserOption.Uoption_SNo, D_UserOption.Uoption_No, D_UserOption.Nos, M_Uoption.Option_Msg, M_Uoption_Small.Option_SMsg, M_Uoption_Middle.Option_MMsg ";
                // The join chain is D_UserOption to M_Uoption on four keys, then M_Uoption_Small
                // on three, then M_Uoption_Middle on two. All joins are inner, so a row missing at
                // any level is left out.
                qry += "FROM ((D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo)) INNER JOIN M_Uoption_Small ON (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) AND (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo)) INNER JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) AND (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo)";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_D_UserOption_Report: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns how many T_IndoorInfo rows each xModel has, sorted by xModel.
        /// </summary>
        public System.Data.DataTable Get_Summary_T_IndoorInfo()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                // Count(INDR_Model) skips rows whose INDR_Model is null, so such rows are not
                // counted.
                qry = " SELECT xModel, Count(INDR_Model) AS IndrNos FROM T_IndoorInfo GROUP BY xModel Order By xModel";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_Summary_T_IndoorInfo: " + exception.Message.ToString());
            }
            if (dt != null)
            {
                dt.TableName = "Get_Summary_T_IndoorInfo";
            }
            return dt;
        }

        /// <summary>
        /// Returns all T_IndoorInfo rows sorted by CnectOrder, with the copy renamed after this
        /// method.
        /// </summary>
        public System.Data.DataTable Get_T_IndoorInfo()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = " SELECT * FROM T_IndoorInfo Order By CnectOrder";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_T_IndoorInfo: " + exception.Message.ToString());
            }
            if (dt != null)
            {
                dt.TableName = "Get_T_IndoorInfo";
            }
            return dt;
        }

        /// <summary>
        /// Returns the M_RCType rows whose RC_Type is referenced by the M_IndrType rows for the
        /// series and indoor type.
        /// </summary>
        public System.Data.DataTable Get_Indispensable_RCType(string ps_Series, int pi_INDR_Type)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT M_RCType.* ";
                qry += "FROM M_IndrType INNER JOIN M_RCType ON M_IndrType.RC_Type = M_RCType.RC_Type ";
                qry += "WHERE M_IndrType.Series = {0} AND M_IndrType.INDR_Type = {1}";
                qry = string.Format(qry, StringAdd(ps_Series), pi_INDR_Type);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_Indispensable_RCType: " + exception.Message.ToString());
            }
            return wkRslt;
        }

        /// <summary>
        /// Returns the small-group rows that have no matching middle group (same large and middle
        /// number).
        /// </summary>
        public System.Data.DataTable Get_noMatch_Uoption_Smale()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT M_Uoption_Small.* ";
                qry += "FROM M_Uoption_Small LEFT JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo) AND (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) ";
                // After the LEFT JOIN, a null Uoption_MNo on the middle side marks a small-group
                // row with no parent.
                qry += "WHERE (((M_Uoption_Middle.Uoption_MNo) Is Null))";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_noMatch_Uoption_Smale: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns the item rows whose large, middle and small numbers match no M_Uoption_Small
        /// row.
        /// </summary>
        public System.Data.DataTable Get_noMatch_Uoption()
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT M_Uoption.* ";
                qry += "FROM M_Uoption LEFT JOIN M_Uoption_Small ON (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo) AND (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) ";
                qry += "WHERE (((M_Uoption_Small.Uoption_SNo) Is Null))";
                this.executeSelectQuery(qry, ref wkRslt);
                dt = wkRslt.Copy();
                releaseDataTable(ref wkRslt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_noMatch_Uoption: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns ps_RC_Type unchanged when M_RCTypeCntrl has a row for the series, indoor type
        /// and RC type. Otherwise it returns "0".
        /// </summary>
        public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_RC_Type)
        {
            string wkRslt = "0";
            DataTable dt = null;
            string qry = "";

            // RC types that STC_GLB.Cnvrt_int reads as 0 or less skip the query and give "0".
            if (STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    qry = "SELECT M_RCTypeCntrl.* ";
                    qry += "FROM M_RCTypeCntrl ";
                    qry += "WHERE Series = {0} AND INDR_Type = {1} AND RC_Type = {2}";
                    // The indoor and RC types pass through SqlNumber. Non-numeric text throws into
                    // the catch, which logs it and leaves the result at "0".
                    qry = string.Format(qry, StringAdd(ps_Series), SqlNumber(ps_IndrType), SqlNumber(ps_RC_Type));
                    if (this.executeSelectQuery(qry, ref dt) > 0)
                    {
                        // The caller's own string is returned, so "5" comes back as "5".
                        wkRslt = ps_RC_Type;
                    }
                    releaseDataTable(ref dt);
                }
                catch (Exception exception)
                {
                    SubMessageOut(1, "IsAttachableRC: " + exception.Message.ToString());
                }
            }

            return wkRslt;
        }

        /// <summary>
        /// Adds a per-model exclusion check on top of the three-argument overload. The result is
        /// the RC type string when the type is allowed, and "0" when it is not.
        /// </summary>
        public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_IndrModel, string ps_RC_Type)
        {
            string wkRslt = ps_RC_Type;
            DataTable dt = null;
            string qry = "";

            int wkCheck = 0;
            // First the input is normalised. For example, "abc" or "-3" become "0", while "0" and
            // "5" are kept as given.
            if (!int.TryParse(wkRslt, out wkCheck))
            {
                wkRslt = "0";
            }
            else
            {
                if (wkCheck < 0)
                {
                    wkRslt = "0";
                }
            }

            // Positive RC types are checked against the database; any other value returns the
            // normalised string from above.
            if (STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    // The three-argument overload decides the base answer, "0" or the RC type.
                    wkRslt = IsAttachableRC(ps_Series, ps_IndrType, ps_RC_Type);

                    // An indoor model of "0" skips the exclusion table, so only the control-table
                    // result counts.
                    if (wkRslt != "0" && ps_IndrModel != "0")
                    {
                        qry = "SELECT * ";
                        qry += "FROM M_RCNoCnctType ";
                        qry += "WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2} AND RC_Type = {3}";
                        qry = string.Format(qry, StringAdd(ps_Series), SqlNumber(ps_IndrType), SqlNumber(ps_IndrModel), SqlNumber(ps_RC_Type));
                        // A row in M_RCNoCnctType for this series, indoor type, model and RC type
                        // blocks the pairing. For example, RC type "5" allowed by M_RCTypeCntrl
                        // but listed here returns "0".
                        if (this.executeSelectQuery(qry, ref dt) > 0)
                        {
                            wkRslt = "0";
                        }
                        releaseDataTable(ref dt);
                    }
                }
                catch (Exception exception)
                {
                    SubMessageOut(1, "IsAttachableRC: " + exception.Message.ToString());
                    // Any exception in either check returns "0".
                    wkRslt = "0";
                }
            }

            return wkRslt;
        }

        /// <summary>
        /// Returns the M_MDBDistrict rows for one district number, or null if the query or copy
        /// throws.
        /// </summary>
        public System.Data.DataTable Get_M_MDBDistrict(int pi_District)
        {
            DataTable wkRslt = null;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * ";
                qry += "FROM M_MDBDistrict ";
                qry += "WHERE District = {0}";
                qry = string.Format(qry, pi_District);
                this.executeSelectQuery(qry, ref dt);
                wkRslt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + exception.Message.ToString());
            }
            return wkRslt;
        }
    }
}
