/*
 * Reads project, building, indoor unit, outdoor unit, piping, wiring, connection and controller
 * records from the database and returns them as DataTables or single values. Almost every method
 * follows one path: build a SQL string with string.Format, let executeSelectQuery fill a table by
 * reference, copy it with DataTable.Copy, hand the original to releaseDataTable, and return the
 * copy, often renamed and given extra empty columns for callers to fill. The "_Report" variants
 * join to D_Outdoor and keep only rows whose outdoor unit has an Outdr_Status other than 2. Any
 * exception is caught and passed to SubMessageOut, and the method then returns whatever it had
 * built so far.
 */
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;
namespace Inst_Draw
{
    using System;
    using System.Data;
    using System.Drawing;
    using Inst_Draw.Module;

    public partial class MDB_Access
    {
        /// <summary>
        /// Looks up the rated static pressure and air flow for an indoor type in a series.
        /// Q_IndrMinModel supplies the model code that is joined to M_Indoor. Only the first
        /// matching row is read. The return value is the row count from executeSelectQuery, so
        /// callers can tell "found" from "not found" while both out values still hold text.
        /// </summary>
        public int Get_IndrType_RerAirFlow(string ps_Series, string ps_INDR_Type, out string Rer_StcPress, out string Rer_AirFlow)
        {
            // Both outputs start as "0". They stay "0" when the query finds no row or when it
            // throws before assignment, so callers always receive a parseable default.
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int rowCount = 0;
            DataTable dt = null;
            string sql = "";
            try
            {
                sql = " SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type, M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM (Q_IndrMinModel INNER JOIN M_Indoor ON Q_IndrMinModel.Min_INDR_ModelCD = M_Indoor.INDR_ModelCD) INNER JOIN M_Indr_Select ON (M_Indr_Select.INDR_Type = Q_IndrMinModel.INDR_Type) AND (M_Indr_Select.Series = Q_IndrMinModel.Series) AND (M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1}";
                // Only the series goes through StringAdd. ps_INDR_Type is placed into the SQL
                // exactly as the caller passes it, so it must already be in the form the WHERE
                // clause needs.
                sql = string.Format(sql, this.StringAdd(ps_Series), ps_INDR_Type);
                // rowCount keeps the value from executeSelectQuery. If an exception is thrown
                // after this line, that count is still returned even though the outputs may not
                // have been set.
                rowCount = this.executeSelectQuery(sql, ref dt);
                // If executeSelectQuery leaves dt null, this access throws. The catch block logs
                // it and the outputs keep their "0" defaults.
                if (dt.Rows.Count > 0)
                {
                    Rer_StcPress = dt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = dt.Rows[0]["Rer_AirFlow"].ToString();
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_D_Update: " + exception.Message.ToString());
            }
            return rowCount;
        }

        /// <summary>
        /// Works like Get_IndrModel_RerAirFlow's type-based sibling, but selects by a concrete
        /// indoor model instead of a type. It also requires M_IndrType.FlowFlag &gt; 0, so models
        /// whose type has a zero or negative flag return no row and leave both outputs at "0".
        /// </summary>
        public int Get_IndrModel_RerAirFlow(string ps_Series, string ps_INDR_Model, out string Rer_StcPress, out string Rer_AirFlow)
        {
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int rowCount = 0;
            DataTable dt = null;
            string sql = "";
            try
            {
                sql = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM M_Indoor INNER JOIN (M_IndrType INNER JOIN M_Indr_Select ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_IndrType.INDR_Type = M_Indr_Select.INDR_Type)) ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model WHERE M_Indr_Select.Series = {0} AND M_IndrType.FlowFlag > 0 AND M_Indoor.INDR_Model = {1}";
                // ps_INDR_Model is inserted without StringAdd, unlike the series, so the caller
                // supplies it in SQL-ready form.
                sql = string.Format(sql, this.StringAdd(ps_Series), ps_INDR_Model);
                rowCount = this.executeSelectQuery(sql, ref dt);
                if (dt.Rows.Count > 0)
                {
                    Rer_StcPress = dt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = dt.Rows[0]["Rer_AirFlow"].ToString();
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndrModel_RerAirFlow: " + exception.Message.ToString());
            }
            return rowCount;
        }

        /// <summary>
        /// Returns the single D_Project row with xIndex = 1, copied and named "Project". The result
        /// is null if the query or the copy failed.
        /// </summary>
        public DataTable Get_ProjectInfo()
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                sql = " SELECT * FROM D_Project Where xIndex = 1";
                this.executeSelectQuery(sql, ref dt);
                // The copy is what gets returned, because the queried table is passed to
                // releaseDataTable on the next line.
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_ProjectInfo: " + exception.Message.ToString());
            }
            // The name is set outside the try block, so the null check is needed for the case
            // where the query threw before tableCopy was assigned.
            if (tableCopy != null) tableCopy.TableName = "Project";
            return tableCopy;
        }

        /// <summary>
        /// Reads one building by ID together with its M_Language message. The LEFT JOIN keeps the
        /// building even when Msg_No has no language row, in which case Message is DBNull.
        /// </summary>
        public DataTable Get_BuidingInfo(string ps_Building_ID)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                sql = "SELECT M_Building.*, M_Language.Message FROM M_Building LEFT JOIN M_Language ON M_Building.Msg_No = M_Language.Msg_No Where M_Building.Building_ID = {0}";
                // ps_Building_ID is inserted without StringAdd, so it must already be a literal
                // the WHERE clause accepts.
                sql = string.Format(sql, ps_Building_ID);
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_BuidingInfo: " + exception.Message.ToString());
            }
            if (tableCopy != null) tableCopy.TableName = "Get_BuidingInfo";
            return tableCopy;
        }

        /// <summary>
        /// Builds the indoor-unit table for the editing views: every D_Indoor row (all series when
        /// ps_Series is empty, otherwise one series ordered by INDR_Index), with the owning outdoor
        /// unit's name as xOutdoor. It then adds display and calculation columns. pb_Rptflg adds
        /// six more report columns.
        /// </summary>
        public DataTable get_IndoorData(string ps_Series, bool pb_Rptflg)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                // An empty series means no WHERE and no ORDER BY, so rows come back in whatever
                // order the database returns them.
                if (ps_Series == "")
                {
                    // LEFT JOIN keeps indoor rows whose Series/Outdr_Index pair matches no outdoor
                    // unit. Their xOutdoor is null, and the filter below uses exactly that null.
                    sql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index)";
                }
                else
                {
                    sql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Indoor.Series = {0} Order By D_Indoor.INDR_Index";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
                // The view works on tableCopy itself, so changes made through it land in the
                // returned table.
                DataView view = new DataView(tableCopy);
                // IsNull swaps a null xOutdoor for the literal, and the comparison then matches
                // only those rows (and any row whose real name equals that literal). The result is
                // the set of indoor rows with no matching outdoor unit.
                view.RowFilter = "Isnull(xOutdoor, 'EVVIREN_JALNEMEX_Null_Column') = 'EVVIREN_JALNEMEX_Null_Column'";
                // Writing Outdr_Index does not touch xOutdoor, so rows stay inside the filter and
                // view.Count does not change while the loop runs. For example, three orphan rows
                // all end with Outdr_Index 0.
                for (int i = 0; i < view.Count; i++)
                {
                    view[i]["Outdr_Index"] = 0;
                }
                // The added columns start as DBNull in every row. The order of these Add calls
                // fixes their column positions, which matters to any caller that reads them by
                // index.
                tableCopy.Columns.Add("xImage", typeof(Bitmap));
                tableCopy.Columns.Add("xModel", typeof(string));
                tableCopy.Columns.Add("xTempC", typeof(string));
                tableCopy.Columns.Add("xTmp_C", typeof(string));
                tableCopy.Columns.Add("xRH_TmH", typeof(string));
                tableCopy.Columns.Add("xTempH", typeof(string));
                tableCopy.Columns.Add("xRqTC", typeof(string));
                tableCopy.Columns.Add("xTC", typeof(string));
                tableCopy.Columns.Add("xRqSC", typeof(string));
                tableCopy.Columns.Add("xSC", typeof(string));
                tableCopy.Columns.Add("xRqHC", typeof(string));
                tableCopy.Columns.Add("xHC", typeof(string));
                tableCopy.Columns.Add("xCapaC", typeof(string));
                tableCopy.Columns.Add("xCapaH", typeof(string));
                tableCopy.Columns.Add("xAirFlow", typeof(string));
                tableCopy.Columns.Add("xPressure", typeof(string));
                // Select_Order is the only added column typed int here. The rest are strings
                // except for the image columns.
                tableCopy.Columns.Add("Select_Order", typeof(int));
                tableCopy.Columns.Add("xFlow", typeof(string));
                tableCopy.Columns.Add("xInsideTmp_C", typeof(string));
                tableCopy.Columns.Add("xInsideTmp_H", typeof(string));
                tableCopy.Columns.Add("xDXK_HtExchng", typeof(string));
                tableCopy.Columns.Add("xDXKit", typeof(string));
                tableCopy.Columns.Add("xxTempC", typeof(string));
                tableCopy.Columns.Add("xxTempH", typeof(string));
                tableCopy.Columns.Add("xxRqTC", typeof(string));
                tableCopy.Columns.Add("xxTC", typeof(string));
                tableCopy.Columns.Add("xxRqSC", typeof(string));
                tableCopy.Columns.Add("xxSC", typeof(string));
                tableCopy.Columns.Add("xxRqHC", typeof(string));
                tableCopy.Columns.Add("xxHC", typeof(string));
                tableCopy.Columns.Add("xxCapaC", typeof(string));
                tableCopy.Columns.Add("xxCapaH", typeof(string));
                tableCopy.Columns.Add("PipeDia", typeof(string));
                // The report-only columns are appended after PipeDia, so a table built with
                // pb_Rptflg true has the same leading columns as one built with it false.
                if (pb_Rptflg)
                {
                    tableCopy.Columns.Add("xPicture", typeof(Image));
                    tableCopy.Columns.Add("xSp", typeof(string));
                    tableCopy.Columns.Add("xSound", typeof(string));
                    tableCopy.Columns.Add("xMCA", typeof(string));
                    tableCopy.Columns.Add("xWHD", typeof(string));
                    tableCopy.Columns.Add("xWeight", typeof(string));
                }
                // If any Add call throws (for example because a queried column already has that
                // name), the catch block runs and this line is skipped. The partly widened table
                // is then returned without the "D_Indoor" name.
                tableCopy.TableName = "D_Indoor";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorData: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Report counterpart of get_IndoorData. It always adds the report columns, plus AirFlow_H
        /// and AirFlow_L typed double, their string forms, and Rated_MCA. The column order differs
        /// from get_IndoorData, so the two tables cannot be swapped by position.
        /// </summary>
        public DataTable get_IndoorData_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    // Although this is a LEFT JOIN, the WHERE test on D_Outdoor.Outdr_Status is
                    // not true when the outdoor side is null. Indoor rows with no matching outdoor
                    // unit are therefore dropped, which is why this method has no orphan-reset
                    // loop.
                    sql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    sql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Indoor.Series = {0} And D_Outdoor.Outdr_Status <> 2 Order By D_Indoor.INDR_Index";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
                tableCopy.Columns.Add("xImage", typeof(Bitmap));
                tableCopy.Columns.Add("xModel", typeof(string));
                tableCopy.Columns.Add("xTempC", typeof(string));
                tableCopy.Columns.Add("xTmp_C", typeof(string));
                tableCopy.Columns.Add("xRH_TmH", typeof(string));
                tableCopy.Columns.Add("xTempH", typeof(string));
                tableCopy.Columns.Add("xRqTC", typeof(string));
                tableCopy.Columns.Add("xTC", typeof(string));
                tableCopy.Columns.Add("xRqSC", typeof(string));
                tableCopy.Columns.Add("xSC", typeof(string));
                tableCopy.Columns.Add("xRqHC", typeof(string));
                tableCopy.Columns.Add("xHC", typeof(string));
                tableCopy.Columns.Add("xCapaC", typeof(string));
                tableCopy.Columns.Add("xCapaH", typeof(string));
                tableCopy.Columns.Add("xAirFlow", typeof(string));
                tableCopy.Columns.Add("Select_Order", typeof(int));
                tableCopy.Columns.Add("xPicture", typeof(Image));
                tableCopy.Columns.Add("xSp", typeof(string));
                tableCopy.Columns.Add("xSound", typeof(string));
                tableCopy.Columns.Add("xMCA", typeof(string));
                tableCopy.Columns.Add("xWHD", typeof(string));
                tableCopy.Columns.Add("xWeight", typeof(string));
                // These two columns are typed double while their x-prefixed partners are strings,
                // so numeric values and formatted text are kept separately.
                tableCopy.Columns.Add("AirFlow_H", typeof(double));
                tableCopy.Columns.Add("AirFlow_L", typeof(double));
                tableCopy.Columns.Add("xAirFlow_H", typeof(string));
                tableCopy.Columns.Add("xAirFlow_L", typeof(string));
                tableCopy.Columns.Add("xPressure", typeof(string));
                tableCopy.Columns.Add("xFlow", typeof(string));
                tableCopy.Columns.Add("xInsideTmp_C", typeof(string));
                tableCopy.Columns.Add("xInsideTmp_H", typeof(string));
                tableCopy.Columns.Add("xDXK_HtExchng", typeof(string));
                tableCopy.Columns.Add("xDXKit", typeof(string));
                tableCopy.Columns.Add("xxTempC", typeof(string));
                tableCopy.Columns.Add("xxTempH", typeof(string));
                tableCopy.Columns.Add("xxRqTC", typeof(string));
                tableCopy.Columns.Add("xxTC", typeof(string));
                tableCopy.Columns.Add("xxRqSC", typeof(string));
                tableCopy.Columns.Add("xxSC", typeof(string));
                tableCopy.Columns.Add("xxRqHC", typeof(string));
                tableCopy.Columns.Add("xxHC", typeof(string));
                tableCopy.Columns.Add("xxCapaC", typeof(string));
                tableCopy.Columns.Add("xxCapaH", typeof(string));
                tableCopy.Columns.Add("PipeDia", typeof(string));
                tableCopy.Columns.Add("Rated_MCA", typeof(string));
                tableCopy.TableName = "D_Indoor";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorData: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Reads indoor option rows from D_IndrOption with empty Name and Model columns for callers
        /// to fill. An empty series returns every row whatever pi_Idx is. pi_Idx 0 returns the
        /// whole series, and any other index narrows to that one indoor unit. For example, (0, "S")
        /// gives all of series S, while (4, "") gives the whole table.
        /// </summary>
        public DataTable get_IndoorOption(int pi_Idx, string ps_Series)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    // The literal '' columns make Name and Model part of the result schema, so
                    // callers can write into them without adding columns.
                    sql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption";
                }
                else if (pi_Idx == 0)
                {
                    sql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE Series = {0}";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                else
                {
                    sql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE INDR_Index = {0} And Series = {1}";
                    sql = string.Format(sql, pi_Idx, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
                tableCopy.TableName = "D_IndrOption";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorOption: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Returns D_Outdoor rows (all rows, or one series ordered by Outdr_Index) with eighteen
        /// empty string columns added for calculated capacities, temperatures, model name, rated
        /// MCA values, pipe length and height difference. Outdoor units of every Outdr_Status are
        /// included.
        /// </summary>
        public DataTable get_OutdoorData(string ps_Series)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = "SELECT D_Outdoor.* FROM D_Outdoor";
                }
                else
                {
                    sql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} ORDER BY Outdr_Index";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
                tableCopy.Columns.Add("xTemp_C", typeof(string));
                tableCopy.Columns.Add("xTemp_H", typeof(string));
                tableCopy.Columns.Add("xActCapa_C", typeof(string));
                tableCopy.Columns.Add("xActCapa_H", typeof(string));
                tableCopy.Columns.Add("xActCapa_SC", typeof(string));
                tableCopy.Columns.Add("xRer_TC", typeof(string));
                tableCopy.Columns.Add("xRer_SC", typeof(string));
                tableCopy.Columns.Add("xRer_HC", typeof(string));
                tableCopy.Columns.Add("xIndrTemp_C", typeof(string));
                tableCopy.Columns.Add("xIndrTemp_H", typeof(string));
                tableCopy.Columns.Add("xAct_IndrTC", typeof(string));
                tableCopy.Columns.Add("xAct_IndrSC", typeof(string));
                tableCopy.Columns.Add("xAct_IndrHC", typeof(string));
                tableCopy.Columns.Add("xModelName", typeof(string));
                tableCopy.Columns.Add("Rated_CMCA", typeof(string));
                tableCopy.Columns.Add("Rated_HMCA", typeof(string));
                tableCopy.Columns.Add("xActPLength", typeof(string));
                tableCopy.Columns.Add("xHeightDiff", typeof(string));
                tableCopy.TableName = "D_Outdoor";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_OutdoorData: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Returns outdoor units of one series whose Outdr_Status is not 2, ordered by Outdr_Index.
        /// Unlike the other outdoor getters, it has no empty-series branch, adds no columns and
        /// does not rename the table. An empty ps_Series is passed through StringAdd like any other
        /// value.
        /// </summary>
        public DataTable Get_ConnectedOutdrData(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                // A row with a null Outdr_Status does not satisfy "<> 2" in SQL, so such rows are
                // left out here as well.
                sql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} AND Outdr_Status <> 2 Order By Outdr_Index";
                sql = string.Format(sql, this.StringAdd(ps_Series));
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_ConnectedOutdrData: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Same as get_OutdoorData, but it keeps only Outdr_Status other than 2 and adds sixteen
        /// columns, without xActPLength and xHeightDiff. Report code should not expect those two
        /// columns.
        /// </summary>
        public DataTable get_OutdoorData_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = "SELECT D_Outdoor.* FROM D_Outdoor Where Outdr_Status <> 2";
                }
                else
                {
                    sql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} And Outdr_Status <> 2 ORDER BY Outdr_Index";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
                tableCopy.Columns.Add("xTemp_C", typeof(string));
                tableCopy.Columns.Add("xTemp_H", typeof(string));
                tableCopy.Columns.Add("xActCapa_C", typeof(string));
                tableCopy.Columns.Add("xActCapa_H", typeof(string));
                tableCopy.Columns.Add("xActCapa_SC", typeof(string));
                tableCopy.Columns.Add("xRer_TC", typeof(string));
                tableCopy.Columns.Add("xRer_SC", typeof(string));
                tableCopy.Columns.Add("xRer_HC", typeof(string));
                tableCopy.Columns.Add("xIndrTemp_C", typeof(string));
                tableCopy.Columns.Add("xIndrTemp_H", typeof(string));
                tableCopy.Columns.Add("xAct_IndrTC", typeof(string));
                tableCopy.Columns.Add("xAct_IndrSC", typeof(string));
                tableCopy.Columns.Add("xAct_IndrHC", typeof(string));
                tableCopy.Columns.Add("xModelName", typeof(string));
                tableCopy.Columns.Add("Rated_CMCA", typeof(string));
                tableCopy.Columns.Add("Rated_HMCA", typeof(string));
                tableCopy.TableName = "D_Outdoor";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_OutdoorData: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Reads the D_Outdoor rows for one Outdr_Index in one series, unrenamed and without extra
        /// columns. ps_Outdr_Index is inserted as given, so it must be numeric text or whatever
        /// literal the column accepts.
        /// </summary>
        public DataTable get_D_Outdoor(string ps_Outdr_Index, string ps_Series)
        {
            DataTable dt = null;
            DataTable tableCopy = null;
            string sql = "";
            try
            {
                sql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Outdr_Index = {0} And Series = {1}";
                sql = string.Format(sql, ps_Outdr_Index, this.StringAdd(ps_Series));
                this.executeSelectQuery(sql, ref dt);
                tableCopy = dt.Copy();
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_D_Outdoor: " + exception.Message.ToString());
            }
            return tableCopy;
        }

        /// <summary>
        /// Returns Outdr_UName of the first row get_D_Outdoor finds, or "" when there is no row. If
        /// get_D_Outdoor failed and returned null, the Rows access throws, the error is logged here
        /// as well, and "" is still returned.
        /// </summary>
        public string get_OutdoorName(string ps_Outdr_Index, string ps_Series)
        {
            DataTable dt = null;
            string str = "";
            try
            {
                dt = this.get_D_Outdoor(ps_Outdr_Index, ps_Series);
                if (dt.Rows.Count > 0)
                {
                    str = dt.Rows[0]["Outdr_UName"].ToString();
                }
                // The table came from get_D_Outdoor as a copy this method owns, so it is released
                // here after reading.
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_OutdoorName: " + exception.Message.ToString());
            }
            return str;
        }

        /// <summary>
        /// Returns D_ConnectInfo rows for one series, or all series when ps_Series is empty, named
        /// "D_ConnectInfo" with no filter on outdoor status.
        /// </summary>
        public DataTable get_DanInfo(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT *  FROM D_ConnectInfo";
                }
                else
                {
                    sql = " SELECT *  FROM D_ConnectInfo WHERE Series = {0}";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_ConnectInfo";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_DanInfo: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Report variant of get_DanInfo. The INNER JOIN drops connection rows whose outdoor unit
        /// is missing, and the WHERE drops those whose outdoor unit has Outdr_Status 2 or null.
        /// Only D_ConnectInfo columns are selected, so the schema matches get_DanInfo.
        /// </summary>
        public DataTable get_DanInfo_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT D_ConnectInfo.*  FROM D_ConnectInfo INNER JOIN D_Outdoor ON (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    sql = " SELECT D_ConnectInfo.*  FROM D_ConnectInfo INNER JOIN D_Outdoor ON (D_ConnectInfo.Series = D_Outdoor.Series) AND (D_ConnectInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_ConnectInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_ConnectInfo";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_DanInfo: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Reads D_ConnectRBInfo with the same report filter as get_DanInfo_Report: keep rows whose
        /// Series/Outdr_Index matches an outdoor unit with Outdr_Status other than 2.
        /// </summary>
        public DataTable get_RbConnectInfo_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT D_ConnectRBInfo.*  FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    sql = " SELECT D_ConnectRBInfo.*  FROM D_ConnectRBInfo INNER JOIN D_Outdoor ON (D_ConnectRBInfo.Series = D_Outdoor.Series) AND (D_ConnectRBInfo.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_ConnectRBInfo.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_ConnectRBInfo";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_RbConnectInfo_Report: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns D_OutdoorPipe rows for one series, or all series when ps_Series is empty, named
        /// "D_OutdoorPipe" and unfiltered by outdoor status.
        /// </summary>
        public DataTable get_OutdoorPipe(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT *  FROM D_OutdoorPipe";
                }
                else
                {
                    sql = " SELECT *  FROM D_OutdoorPipe WHERE Series = {0}";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_OutdoorPipe";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_OutdoorPipe: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Report variant of get_OutdoorPipe. It uses an INNER JOIN on Series and Outdr_Index plus
        /// Outdr_Status &lt;&gt; 2, selecting only the D_OutdoorPipe columns.
        /// </summary>
        public DataTable get_OutdoorPipe_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT D_OutdoorPipe.*  FROM D_OutdoorPipe INNER JOIN D_Outdoor ON (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    sql = " SELECT D_OutdoorPipe.*  FROM D_OutdoorPipe INNER JOIN D_Outdoor ON (D_OutdoorPipe.Series = D_Outdoor.Series) AND (D_OutdoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_OutdoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_OutdoorPipe";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_OutdoorPipe: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns D_IndoorPipe rows for one series, or all series when ps_Series is empty, named
        /// "D_IndoorPipe".
        /// </summary>
        public DataTable get_IndoorPipe(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT *  FROM D_IndoorPipe";
                }
                else
                {
                    sql = " SELECT *  FROM D_IndoorPipe WHERE Series = {0}";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_IndoorPipe";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorPipe: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Narrows indoor pipes to one outdoor unit and one Dan value in a series. ps_Outdr_Index
        /// and pi_Dan are inserted directly. This overload does not set TableName, so the copy
        /// keeps whatever name executeSelectQuery gave the table.
        /// </summary>
        public DataTable get_IndoorPipe(string ps_Series, string ps_Outdr_Index, int pi_Dan)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                sql = " SELECT *  FROM D_IndoorPipe WHERE Series = {0} And Outdr_Index = {1} And Dan = {2}";
                sql = string.Format(sql, this.StringAdd(ps_Series), ps_Outdr_Index, pi_Dan);
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorPipe: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Report variant of get_IndoorPipe. It keeps only pipes whose outdoor unit exists and has
        /// Outdr_Status other than 2.
        /// </summary>
        public DataTable get_IndoorPipe_Report(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT D_IndoorPipe.*  FROM D_IndoorPipe INNER JOIN D_Outdoor ON (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    sql = " SELECT D_IndoorPipe.*  FROM D_IndoorPipe INNER JOIN D_Outdoor ON (D_IndoorPipe.Series = D_Outdoor.Series) AND (D_IndoorPipe.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_IndoorPipe.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_IndoorPipe";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_IndoorPipe: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns D_Wired rows for one series, or all series when ps_Series is empty, named
        /// "D_Wired".
        /// </summary>
        public DataTable get_DWired(string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                if (ps_Series == "")
                {
                    sql = " SELECT *  FROM D_Wired";
                }
                else
                {
                    sql = " SELECT *  FROM D_Wired WHERE Series = {0}";
                    sql = string.Format(sql, this.StringAdd(ps_Series));
                }
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_Wired";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_DWired: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Narrows wiring rows to one outdoor unit and one CnectOrder in a series. Both values are
        /// strings inserted into the SQL without StringAdd, so they must already be literals the
        /// columns accept.
        /// </summary>
        public DataTable get_DWired(string ps_Series, string ps_Outdr_Index, string ps_CnectOrder)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                sql = " SELECT *  FROM D_Wired WHERE Series = {0} And Outdr_Index = {1} And CnectOrder = {2}";
                sql = string.Format(sql, this.StringAdd(ps_Series), ps_Outdr_Index, ps_CnectOrder);
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
                dt.TableName = "D_Wired";
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_DWired: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns CntrllrNos for one controller ID in a series, or 0 when no row exists or the
        /// query fails. Only the first row is read when several match.
        /// </summary>
        public int get_ControlerNos(int pi_CntrllrID, string ps_Series)
        {
            int controllerCount = 0;
            DataTable dt = null;
            string sql = "";
            try
            {
                sql = " SELECT CntrllrNos  FROM D_Controllers WHERE CntrllrID = {0} And Series = {1}";
                sql = string.Format(sql, pi_CntrllrID, this.StringAdd(ps_Series));
                // The row count from executeSelectQuery gates the read, so an empty result never
                // touches Rows[0].
                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    // The cell is turned into text and converted with
                    // ClsSTC_GLB.STC_GLB.Cnvrt_int, passing 0 as its first argument. A DBNull cell
                    // reaches it as an empty string.
                    controllerCount = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CntrllrNos"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_ControlerNos: " + exception.Message.ToString());
            }
            return controllerCount;
        }

        /// <summary>
        /// Lists the controllers used in a series for one SubID, joined to M_Controller for names,
        /// dimensions and weight, and to M_Language for the message. Distinct collapses duplicate
        /// combined rows. The LEFT JOIN keeps controllers with no language entry, with Message as
        /// DBNull.
        /// </summary>
        public DataTable get_Controllers(int pi_SubID, string ps_Series)
        {
            DataTable dt = null;
            DataTable queryTable = null;
            string sql = "";
            try
            {
                // SubID is unqualified and exists in M_Controller. This join matches on CntrllrID
                // only, while get_SumControlerNosExc also matches on Series.
                sql = "SELECT Distinct D_Controllers.CntrllrID, D_Controllers.CntrllrNos, M_Controller.CtrName_F, M_Controller.CtrName_G, M_Controller.CtrName_X, M_Controller.SubID, M_Controller.Dimention, M_Controller.Dimention_inch, M_Controller.Weight, M_Language.Message FROM (D_Controllers INNER JOIN M_Controller ON D_Controllers.CntrllrID = M_Controller.CntrllrID) LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where SubID = {0} And D_Controllers.Series = {1}";
                sql = string.Format(sql, pi_SubID, this.StringAdd(ps_Series));
                this.executeSelectQuery(sql, ref queryTable);
                dt = queryTable.Copy();
                this.releaseDataTable(ref queryTable);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_Controllers: " + exception.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns the CntrllrID of the series' M_Controller row whose AutoCalc is -2, or 0 when
        /// there is none. If several rows match, only the first one returned is used.
        /// </summary>
        public int get_SignalAmp_CntrllrID(string ps_Series)
        {
            int controllerId = 0;
            DataTable dt = null;
            string sql = "";
            try
            {
                sql = " SELECT CntrllrID  FROM M_Controller WHERE AutoCalc = -2 And Series = {0}";
                sql = string.Format(sql, this.StringAdd(ps_Series));
                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    controllerId = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CntrllrID"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_SignalAmp_CntrllrID: " + exception.Message.ToString());
            }
            return controllerId;
        }

        /// <summary>
        /// Adds up CntrllrNos in D_Controllers for one series, counting only controllers whose
        /// M_Controller.AutoCalc is zero or more, or null. Negative AutoCalc rows, including the -2
        /// row found by get_SignalAmp_CntrllrID, are left out of the total.
        /// </summary>
        public int get_SumControlerNosExc(string ps_Series)
        {
            int controllerTotal = 0;
            DataTable dt = null;
            string sql = "";
            try
            {
                // The join matches on both CntrllrID and Series, so a controller ID defined only
                // for another series does not count. An ungrouped SUM always returns one row, even
                // when nothing matches.
                sql = "SELECT Sum(D_Controllers.CntrllrNos) AS Sum_CntrllrNos FROM D_Controllers INNER JOIN M_Controller ON (D_Controllers.CntrllrID = M_Controller.CntrllrID) AND (D_Controllers.Series = M_Controller.Series) WHERE (D_Controllers.Series = {0}) AND (M_Controller.AutoCalc >= 0 Or M_Controller.AutoCalc Is Null)";
                sql = string.Format(sql, this.StringAdd(ps_Series));
                // Because the aggregate always gives one row, this check passes on an empty match
                // too. The null sum then reaches Cnvrt_int as empty text.
                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    controllerTotal = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["Sum_CntrllrNos"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "get_SumControlerNosExc: " + exception.Message.ToString());
            }
            return controllerTotal;
        }
    }
}
