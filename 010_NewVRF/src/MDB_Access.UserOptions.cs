/*
 * Reads user-option, default-setting, remote-controller and indoor/outdoor lookup data from the
 * database behind this partial class, mostly returning DataTables built from SQL text assembled
 * with string.Format. Nearly every method follows one pattern: build the query, fill a working
 * table through executeSelectQuery, take a DataTable.Copy of it, hand the working table to
 * releaseDataTable, and return the copy, so callers keep data that outlives the released table.
 * Failures are not thrown to the caller; they are logged through SubMessageOut with the method
 * name prefixed, and the method then returns null, "0" or 0 depending on its return type. The
 * integer-returning methods use the value executeSelectQuery returns as their answer instead of
 * reading rows. The option tables nest by key: M_Uoption_Middle by Uoption_LNo and Uoption_MNo,
 * M_Uoption_Small adds Uoption_SNo, and M_Uoption adds Uoption_No below that.
 */
using System;
using System.Data;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns xIndex and Message pairs from M_Language joined to M_Language_Map on Msg_No,
        /// limited to map rows with DispNo 11, Kind 1 and GroupNO 1. Both bounds are exclusive:
        /// pi_frm 100 and pi_to 200 yield xIndex 101 through 199 in ascending order, and equal or
        /// adjacent bounds give no rows.
        /// </summary>
        public DataTable get_OptionLanguage(Int32 pi_frm, Int32 pi_to)
        {
            DataTable lw_Dt = null;
            DataTable ldT = null;
            String ls_sql = "";
            try
            {
                ls_sql = "SELECT M_Language_Map.xIndex, M_Language.Message "
                        + "FROM M_Language INNER JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No "
                        + "WHERE M_Language_Map.DispNo = 11 AND M_Language_Map.Kind = 1 AND M_Language_Map.GroupNO = 1 "
                        + "AND M_Language_Map.xIndex > {0} And M_Language_Map.xIndex < {1} ORDER BY M_Language_Map.xIndex"; 
                ls_sql = string.Format(ls_sql, pi_frm, pi_to);
                executeSelectQuery(ls_sql, ref lw_Dt);
                // Copy builds an independent table with the same schema and rows, so releasing
                // lw_Dt on the next step leaves the returned table intact; a null lw_Dt here
                // throws, and the catch then makes the method return null.
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                // If the exception comes from releaseDataTable, ldT already holds the copy and is
                // still returned; otherwise it stays null.
                SubMessageOut(1, "get_OptionLanguage: " + ex.Message.ToString());
            }
            return ldT;
        }

        /// <summary>
        /// Counts indoor units per outdoor unit of one series, joining on both Series and
        /// Outdr_Index and skipping outdoor units whose Outdr_Status is 2. Outdoor units with no
        /// indoor unit do not appear because of the inner join, and each row also carries a DoFlg
        /// column fixed at 0.
        /// </summary>
        public DataTable get_ConnectIndoorNos(String ps_Series)
        {
            DataTable lw_Dt = null;
            DataTable ldT = null;
            String ls_sql = "";
            try
            {
                ls_sql = "SELECT D_Outdoor.Outdr_Index, Count(D_Indoor.INDR_Index) AS INDR_IndexNos, 0 AS DoFlg "
                        + "FROM D_Indoor INNER JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) "
                        + "WHERE D_Outdoor.Series = {0} AND D_Outdoor.Outdr_Status <> 2 "
                        + "GROUP BY D_Outdoor.Outdr_Index";
                // The series text goes into the query through StringAdd, while numeric arguments
                // elsewhere in this class are formatted in directly.
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series));
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ConnectIndoorNos: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Reads the single M_Default_Preference row keyed by xIndex = 1; if that row is absent the
        /// copy simply has no rows.
        /// </summary>
        public DataTable Get_Default_Preference()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Default_Preference WHERE xIndex = 1";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Preference: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Reads indoor defaults for one series, or for several series when ps_Series is empty.
        /// </summary>
        public DataTable Get_Default_Indoor(String ps_Series)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try {
                // An empty series selects every row except those whose Series is 'ATW'; a null
                // ps_Series is not equal to "" and takes the else branch like a named series.
                if (ps_Series == "") {
                    ls_sql = "SELECT * FROM M_Default_Indoor WHERE Series <> 'ATW'";
                } else {
                    ls_sql = "SELECT * FROM M_Default_Indoor WHERE Series = {0}";
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series));
                }
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Indoor: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Same shape as Get_Default_Indoor, but an empty series returns every M_Default_Outdoor
        /// row with no exclusion.
        /// </summary>
        public DataTable Get_Default_Outdoor(String ps_Series)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                if(ps_Series == "") {
                    ls_sql = "SELECT * FROM M_Default_Outdoor";
                } else {
                    ls_sql = "SELECT * FROM M_Default_Outdoor WHERE Series = {0}";
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series));
                }
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Outdoor: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Reads the M_IndrType rows for one indoor type within a series, then passes the result
        /// through InternalUpdate with false before returning.
        /// </summary>
        public DataTable Get_M_IndrType(String ps_Series, Int32 pi_INDR_Type)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                ls_sql = string.Format(ls_sql, pi_INDR_Type, StringAdd(ps_Series));
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_IndrType: " + ex.Message.ToString());
            }
            // This call sits outside the try, so it runs after both success and failure, its
            // return value replaces ldT, and any exception it raises reaches the caller.
            ldT = InternalUpdate(ldT, false);

            return ldT;
        }
        /// <summary>
        /// Reads M_RCType rows: a negative pi_RC_Type returns the whole table, while zero or any
        /// positive value filters on RC_Type equal to it.
        /// </summary>
        public DataTable Get_M_RCType(Int32 pi_RC_Type)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                if (pi_RC_Type < 0)
                {
                    ls_sql = "SELECT * FROM M_RCType";
                }
                else
                {
                    ls_sql = "SELECT * FROM M_RCType WHERE RC_Type = {0}";
                    ls_sql = string.Format(ls_sql, pi_RC_Type);
                }
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();

                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RCType: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns the whole M_Uoption table with no ORDER BY, so row order is whatever the
        /// database yields.
        /// </summary>
        public DataTable Get_M_Uoption()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption";
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns the M_Uoption rows under one large, middle and small number, ordered by
        /// Uoption_No, optionally followed by blank rows.
        /// </summary>
        public DataTable Get_M_Uoption(
                Int32 pi_Uoption_LNo,
                Int32 pi_Uoption_MNo,
                Int32 pi_Uoption_SNo,
                Boolean pb_AddFlg)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";
            Int32 li_X;
            Int32 li_Uoption_No;
            try
            {
                ls_sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} Order By Uoption_No";
                ls_sql = string.Format(ls_sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);

                // When pb_AddFlg is true, Utils._AddRow extra rows are appended with the same
                // three keys, an empty Option_Msg and Uoption_No values continuing after the
                // highest existing one. For existing numbers 1, 2, 5 and _AddRow 3 the new rows
                // get 6, 7 and 8; with no rows they get 1, 2 and 3. They exist only in the
                // returned DataTable, as nothing here writes them back.
                if (true == pb_AddFlg)
                {
                    li_Uoption_No = 0;
                    if (ldT.Rows.Count > 0)
                    {
                        // The query orders by Uoption_No, so the last row holds the highest
                        // number; its text is turned back into an integer through Cnvrt_int.
                        li_Uoption_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldT.Rows[ldT.Rows.Count - 1]["Uoption_No"].ToString());
                    }
                    for (li_X = 0; li_X < Utils._AddRow; li_X++)
                    {
                        li_Uoption_No += 1;
                        // Only the four key columns and Option_Msg are set; every other column
                        // keeps its column default.
                        DataRow ldrwLocal = ldT.NewRow();
                        ldrwLocal["Uoption_LNo"] = pi_Uoption_LNo;
                        ldrwLocal["Uoption_MNo"] = pi_Uoption_MNo;
                        ldrwLocal["Uoption_SNo"] = pi_Uoption_SNo;
                        ldrwLocal["Uoption_No"] = li_Uoption_No;
                        ldrwLocal["Option_Msg"] = "";
                        ldT.Rows.Add(ldrwLocal);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Looks up M_Uoption by its full four-part key, returning the rows that match all four
        /// values.
        /// </summary>
        public DataTable Get_M_Uoption(
                Int32 pi_Uoption_LNo,
                Int32 pi_Uoption_MNo,
                Int32 pi_Uoption_SNo,
                Int32 pi_Uoption_No)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} And Uoption_No = {3}";
                ls_sql = string.Format(ls_sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo, pi_Uoption_No);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns M_Uoption rows whose Uoption_LNo lies in the inclusive block pi_Cumpany to
        /// pi_Cumpany + 9, sorted by the four key columns. For pi_Cumpany 20 the block is 20
        /// through 29, so one call reads a block of ten large numbers.
        /// </summary>
        public DataTable Get_M_Uoption_Cumpany(Int32 pi_Cumpany)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                ls_sql = string.Format(ls_sql, pi_Cumpany, pi_Cumpany + 9);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Cumpany: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns the rows of one large number whose Mondatory column is 1 and whose Discon_Flg is
        /// 0 or null, so rows with any other Discon_Flg value are left out, sorted by all four
        /// keys.
        /// </summary>
        public DataTable Get_M_Uoption_Mandatory(Int32 Uoption_LNo)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Mondatory = 1 And (Discon_Flg = 0 or Discon_Flg Is Null) Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                ls_sql = string.Format(ls_sql, Uoption_LNo);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Mandatory: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns every M_Uoption_Middle row with no ordering.
        /// </summary>
        public DataTable Get_M_Uoption_Middle()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Middle";
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Middle-level counterpart of the add-row Get_M_Uoption: rows of one large number ordered
        /// by Uoption_MNo, with Utils._AddRow blank rows appended when pb_AddFlg is true.
        /// </summary>
        public DataTable Get_M_Uoption_Middle(
                Int32 pi_Uoption_LNo,
                Boolean pb_AddFlg)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";
            Int32 li_X;
            Int32 li_Uoption_MNo;
            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo = {0} Order By Uoption_MNo";
                ls_sql = string.Format(ls_sql, pi_Uoption_LNo);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);

                if (true == pb_AddFlg)
                {
                    // Numbering resumes after the last, and therefore highest, Uoption_MNo; for
                    // existing 1 and 2 with _AddRow 2 the new rows are 3 and 4. Each new row sets
                    // only Uoption_LNo, Uoption_MNo and an empty Option_MMsg.
                    li_Uoption_MNo = 0;
                    if (ldT.Rows.Count > 0)
                    {
                        li_Uoption_MNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldT.Rows[ldT.Rows.Count - 1]["Uoption_MNo"].ToString());
                    }
                    for (li_X = 0; li_X < Utils._AddRow; li_X++)
                    {
                        li_Uoption_MNo += 1;
                        DataRow ldrwLocal = ldT.NewRow();
                        ldrwLocal["Uoption_LNo"] = pi_Uoption_LNo;
                        ldrwLocal["Uoption_MNo"] = li_Uoption_MNo;
                        ldrwLocal["Option_MMsg"] = "";
                        ldT.Rows.Add(ldrwLocal);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Same ten-number block as Get_M_Uoption_Cumpany, read from M_Uoption_Middle and sorted by
        /// large then middle number.
        /// </summary>
        public DataTable Get_M_Uoption_Middle_Cumpany(Int32 pi_Cumpany)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo";
                ls_sql = string.Format(ls_sql, pi_Cumpany, pi_Cumpany + 9);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle_Cumpany: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns every M_Uoption_Small row with no ordering.
        /// </summary>
        public DataTable Get_M_Uoption_Small()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Small";
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Small-level add-row overload: rows under one large and middle number ordered by
        /// Uoption_SNo, plus blank rows when pb_AddFlg is true.
        /// </summary>
        public DataTable Get_M_Uoption_Small(
                Int32 pi_Uoption_LNo,
                Int32 pi_Uoption_MNo,
                Boolean pb_AddFlg)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";
            Int32 li_X;
            Int32 li_Uoption_SNo;
            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo = {0} And Uoption_MNo = {1} Order By Uoption_SNo";
                ls_sql = string.Format(ls_sql, pi_Uoption_LNo, pi_Uoption_MNo);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);

                if (true == pb_AddFlg)
                {
                    // New Uoption_SNo values continue from the last row's value, and an empty
                    // result starts them at 1; the appended rows carry an empty Option_SMsg and
                    // stay in the returned table only.
                    li_Uoption_SNo = 0;
                    if (ldT.Rows.Count > 0)
                    {
                        li_Uoption_SNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldT.Rows[ldT.Rows.Count - 1]["Uoption_SNo"].ToString());
                    }
                    for (li_X = 0; li_X < Utils._AddRow; li_X++)
                    {
                        li_Uoption_SNo += 1;
                        DataRow ldrwLocal = ldT.NewRow();
                        ldrwLocal["Uoption_LNo"] = pi_Uoption_LNo;
                        ldrwLocal["Uoption_MNo"] = pi_Uoption_MNo;
                        ldrwLocal["Uoption_SNo"] = li_Uoption_SNo;
                        ldrwLocal["Option_SMsg"] = "";
                        ldT.Rows.Add(ldrwLocal);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Ten-number block of M_Uoption_Small rows: pi_Cumpany 30 reads Uoption_LNo 30 through 39,
        /// sorted by all three keys.
        /// </summary>
        public DataTable Get_M_Uoption_Small_Cumpany(Int32 pi_Cumpany)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo";
                ls_sql = string.Format(ls_sql, pi_Cumpany, pi_Cumpany + 9);
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small_Cumpany: " + ex.Message.ToString());
            }
            return ldT;
        }

        /// <summary>
        /// Returns all D_UserOption rows in a table named D_UserOption.
        /// </summary>
        public DataTable Get_D_UserOption()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = " SELECT * FROM D_UserOption";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_UserOption: " + ex.Message.ToString());
            }
            // The name is set only when a table was produced, so a failed read still returns null
            // instead of throwing here.
            if (ldT != null) ldT.TableName = "D_UserOption";
            return ldT;
        }
        /// <summary>
        /// Returns the D_UserOption rows of one series and outdoor index, each joined to M_Uoption
        /// on all four key columns to add its Option_Msg text. Selections whose key has no
        /// M_Uoption row are dropped by the inner join.
        /// </summary>
        public DataTable Get_D_UserOption(
                string ps_Series,
                string ps_Outdr_Index)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = " SELECT D_UserOption.*, M_Uoption.Option_Msg FROM D_UserOption "
                        + "INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) "
                        + "AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) "
                        + "AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) "
                        + "AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo) "
                        + "WHERE D_UserOption.Series = {0} AND D_UserOption.Outdr_Index = {1}";
                // Int32.Parse throws on text that is not an integer, such as an empty string; the
                // catch then logs it and the method returns null.
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ps_Outdr_Index));
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_UserOption: " + ex.Message.ToString());
            }
            if (ldT != null) ldT.TableName = "D_UserOption";
            return ldT;
        }
        /// <summary>
        /// Builds one report row per D_UserOption selection with its Nos value and the option,
        /// small and middle message texts, through three nested inner joins. A selection is missing
        /// from the result if its M_Uoption, M_Uoption_Small or M_Uoption_Middle parent is absent,
        /// and no filter or ordering is applied.
        /// </summary>
        public DataTable Get_D_UserOption_Report()
        {

            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";
            try
            {
                ls_sql = "SELECT D_UserOption.Series, D_UserOption.Outdr_Index, D_UserOption.Uoption_LNo, D_UserOption.Uoption_MNo, D_UserOption.Uoption_SNo, "
                    + "D_UserOption.Uoption_No, D_UserOption.Nos, M_Uoption.Option_Msg, M_Uoption_Small.Option_SMsg, M_Uoption_Middle.Option_MMsg "
                    + "FROM ((D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) "
                    + "AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) "
                    + "AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo)) INNER JOIN M_Uoption_Small "
                    + "ON (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) AND (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) "
                    + "AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo)) INNER JOIN M_Uoption_Middle "
                    + "ON (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) "
                    + "AND (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo)";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_UserOption_Report: " + ex.Message.ToString());
            }
            return ldT;
        }

        /// <summary>
        /// Groups T_IndoorInfo by xModel and counts INDR_Model per group in xModel order; SQL COUNT
        /// on a column skips nulls, so rows with a null INDR_Model add nothing to their group's
        /// count.
        /// </summary>
        public DataTable Get_Summary_T_IndoorInfo()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = " SELECT xModel, Count(INDR_Model) AS IndrNos FROM T_IndoorInfo GROUP BY xModel Order By xModel";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Summary_T_IndoorInfo: " + ex.Message.ToString());
            }
            // The table is named after the method only when the read produced one.
            if (ldT != null) ldT.TableName = "Get_Summary_T_IndoorInfo";
            return ldT;
        }
        /// <summary>
        /// Returns all T_IndoorInfo rows sorted by CnectOrder in a table named Get_T_IndoorInfo.
        /// </summary>
        public DataTable Get_T_IndoorInfo()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = " SELECT * FROM T_IndoorInfo Order By CnectOrder";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_T_IndoorInfo: " + ex.Message.ToString());
            }
            if (ldT != null) ldT.TableName = "Get_T_IndoorInfo";
            return ldT;
        }
        /// <summary>
        /// Returns the M_RCType rows reached from M_IndrType through RC_Type for one series and
        /// indoor type; an indoor type whose RC_Type has no M_RCType row yields no rows.
        /// </summary>
        public DataTable Get_Indispensable_RCType(
                String ps_Series,
                Int32 pi_INDR_Type)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT M_RCType.* "
                        + "FROM M_IndrType INNER JOIN M_RCType ON M_IndrType.RC_Type = M_RCType.RC_Type "
                        + "WHERE M_IndrType.Series = {0} AND M_IndrType.INDR_Type = {1}";
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series), pi_INDR_Type);
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Indispensable_RCType: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Finds M_Uoption_Small rows with no M_Uoption_Middle parent: the left join on large and
        /// middle numbers leaves the middle columns null for such rows, and the WHERE keeps only
        /// those.
        /// </summary>
        public DataTable Get_noMatch_Uoption_Smale()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT M_Uoption_Small.* FROM M_Uoption_Small "
                        + "LEFT JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo) "
                        + "AND (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) "
                        + "WHERE (((M_Uoption_Middle.Uoption_MNo) Is Null))";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_noMatch_Uoption_Smale: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Finds M_Uoption rows whose large, middle and small numbers match no M_Uoption_Small row,
        /// using the same left-join-and-null test one level lower.
        /// </summary>
        public DataTable Get_noMatch_Uoption()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT M_Uoption.* "
                        + "FROM M_Uoption LEFT JOIN M_Uoption_Small ON (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) "
                        + "AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo) "
                        + "AND (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) "
                        + "WHERE (((M_Uoption_Small.Uoption_SNo) Is Null))";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_noMatch_Uoption: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns ps_RC_Type unchanged when M_RCTypeCntrl holds a row for this series, indoor type
        /// and RC type, and "0" in every other case.
        /// </summary>
        public String IsAttachableRC(String ps_Series, String ps_IndrType, String ps_RC_Type)
        {
            String lw_RC_Type = "0";
            DataTable ldT = null;
            String ls_sql = "";

            // Only a Cnvrt_int result above 0 leads to a lookup, so "0" and negative values return
            // "0" without a query.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    ls_sql = "SELECT M_RCTypeCntrl.* FROM M_RCTypeCntrl WHERE Series = {0} AND INDR_Type = {1} AND RC_Type = {2}";
                    // Int32.Parse on the indoor or RC type text throws on non-integer input; the
                    // catch logs it and the "0" set at the start is returned.
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ps_IndrType), Int32.Parse(ps_RC_Type));
                    // Any result above zero from executeSelectQuery counts as attachable; the
                    // table itself is not read, only released.
                    if(executeSelectQuery(ls_sql, ref ldT) > 0) {
                        lw_RC_Type = ps_RC_Type;
                    }
                    releaseDataTable(ref ldT);
                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "IsAttachableRC: " + ex.Message.ToString());
                }
            }
            return lw_RC_Type;
        }
        /// <summary>
        /// Adds a per-model exclusion check against M_RCNoCnctType on top of the three-argument
        /// IsAttachableRC. The result is ps_RC_Type when the control table allows it and no
        /// exclusion row exists for this model, otherwise "0".
        /// </summary>
        public String IsAttachableRC(
                String ps_Series, 
                String ps_IndrType, 
                String ps_IndrModel, 
                String ps_RC_Type)
        {
            String lw_RC_Type = "0";
            DataTable ldT = null;
            String ls_sql = "";
            Int32 li_RC_Type = 0;

            // Text that is not an integer, or a negative number, becomes "0" first; other text
            // such as "0" is kept, and for values not above 0 that is the final result.
            lw_RC_Type = ps_RC_Type;
            if (!Int32.TryParse(lw_RC_Type, out li_RC_Type))
            {
                lw_RC_Type = "0";
            }
            else if (li_RC_Type < 0)
            {
                lw_RC_Type = "0";
            }
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    // The three-argument overload yields "0" or ps_RC_Type, so the exclusion query
                    // below runs only for a type already allowed.
                    lw_RC_Type = IsAttachableRC(ps_Series, ps_IndrType, ps_RC_Type);
                    // An indoor model of "0" skips the exclusion check. For RC type "3" allowed in
                    // M_RCTypeCntrl, the result stays "3" unless M_RCNoCnctType has a row for the
                    // same series, indoor type, model and RC type, which turns it into "0".
                    if (lw_RC_Type != "0" && ps_IndrModel != "0")
                    {
                        ls_sql = "SELECT * FROM M_RCNoCnctType WHERE Series = {0} "
                                + "AND INDR_Type = {1} AND INDR_Model = {2} AND RC_Type = {3}";
                        ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ps_IndrType), Int32.Parse(ps_IndrModel), Int32.Parse(ps_RC_Type));
                        if (executeSelectQuery(ls_sql, ref ldT) > 0)
                        {
                            lw_RC_Type = "0";
                        }
                        releaseDataTable(ref ldT);
                    }

                }
                catch (Exception ex)
                {
                    SubMessageOut(1, "IsAttachableRC: " + ex.Message.ToString());
                    // Any failure, including non-integer model or type text, makes the answer "0"
                    // rather than keeping a partly checked value.
                    lw_RC_Type = "0";
                }
            }
            return lw_RC_Type;
        }
        /// <summary>
        /// Reads the M_MDBDistrict rows for one District value.
        /// </summary>
        public DataTable Get_M_MDBDistrict(Int32 pi_District)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_MDBDistrict WHERE District = {0}";
                ls_sql = string.Format(ls_sql, pi_District);
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns all M_MDBDistrict rows ordered by District.
        /// </summary>
        public DataTable Get_M_MDBDistrict()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_MDBDistrict Order By District";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Returns how many outdoor units of a series have indoor units attached, leaving out
        /// outdoor units with Outdr_Status 2. The GROUP BY yields one row per Outdr_Index, the
        /// value executeSelectQuery returns is used as the count, and the table is released unread.
        /// </summary>
        public Int32 Get_RefrigerantSystem_Nos(String ps_Series)
        {
            Int32 li_Nos = 0;
            DataTable ldT = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT D_Indoor.Outdr_Index FROM D_Indoor INNER JOIN D_Outdoor "
                        + "ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) "
                        + "AND (D_Indoor.Series = D_Outdoor.Series) WHERE D_Indoor.Series = {0} AND D_Outdoor.Outdr_Status <>2 GROUP BY D_Indoor.Outdr_Index";
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series));
                li_Nos = executeSelectQuery(ls_sql, ref ldT);
                releaseDataTable(ref ldT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_RefrigerantSystem_Nos: " + ex.Message.ToString());
                // A failed read reports zero rather than any partial value.
                li_Nos = 0;
            }

            return li_Nos;
        }
        /// <summary>
        /// Returns the value executeSelectQuery gives for indoor units of one outdoor unit, with
        /// the query chosen by pi_Flg, or 0 on failure.
        /// </summary>
        public Int32 get_IndoorNos(
                Int32 pi_Flg, 
                String ps_Series, 
                String ws_Outdr_Index)
        {
            Int32 li_Result = 0;
            DataTable ldT = null;
            String ls_sql = "";

            try
            {
                // Flag 0 reads the indoor units listed through Q_NoWiredOutr for this series and
                // outdoor index.
                if (pi_Flg == 0)
                {
                    ls_sql = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr "
                            + "INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) "
                            + "AND (Q_NoWiredOutr.Series = D_Indoor.Series) "
                            + "WHERE Q_NoWiredOutr.Series = {0} And Q_NoWiredOutr.Outdr_Index = {1}";
                    // Int32.Parse on ws_Outdr_Index throws for non-integer text; the catch logs it
                    // and 0 is returned.
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ws_Outdr_Index));
                }
                else if (pi_Flg == 2)
                {
                    // Flag 2 joins outdoor, indoor and D_Wired rows by series, outdoor index and
                    // connection order, applies the RCGrNo condition and skips outdoor units with
                    // Outdr_Status 2.
                    ls_sql = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor "
                            + "INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) "
                            + " AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index)) "
                            + " LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series) "
                            + " AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) "
                            + " AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) "
                            + "WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Index = {1} AND D_Outdoor.Outdr_Status <> 2";
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ws_Outdr_Index));
                }
                else
                {
                    // Every other flag, including 1 and any negative value, reads Q_PartWiredOutr
                    // indoor units whose D_Wired.RCGrNo is 0 or null; the left join leaves RCGrNo
                    // null for indoor units with no D_Wired row, so those are counted too.
                    ls_sql = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN "
                            + "(D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) "
                            + "AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) "
                            + "ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) "
                            + "WHERE (D_Wired.RCGrNo = 0 Or D_Wired.RCGrNo Is Null) AND D_Indoor.Series = {0} AND D_Indoor.Outdr_Index = {1}";
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series), Int32.Parse(ws_Outdr_Index));
                }
                li_Result = executeSelectQuery(ls_sql, ref ldT);
                releaseDataTable(ref ldT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorNos: " + ex.Message.ToString());
            }
            return li_Result;
        }
        /// <summary>
        /// Reads M_Default_BranchBox rows for a series and an exact IndoorNos value.
        /// </summary>
        public DataTable Get_M_Default_BranchBox(String ps_Series, Int32 pi_IndoorNos)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";
            try
            {
                ls_sql = " SELECT * FROM M_Default_BranchBox WHERE Series = {0} And IndoorNos = {1}";
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series), pi_IndoorNos);
                executeSelectQuery(ls_sql, ref lw_Dt);

                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Default_BranchBox: " + ex.Message.ToString());
            }
            return ldT;
        }

        /// <summary>
        /// Reads the M_Userdefault row with id 1 and names the copy Userdefault.
        /// </summary>
        public DataTable Get_M_Userdefault()
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Userdefault Where id = 1";
                executeSelectQuery(ls_sql, ref lw_Dt);
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
                // Unlike the other methods here, the name is set inside the try, so it is applied
                // only after the copy and release both succeed.
                ldT.TableName = "Userdefault";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Userdefault: " + ex.Message.ToString());
            }
            return ldT;
        }
        /// <summary>
        /// Reads M_Default_OutdoorType rows for a series and outdoor type, falling back to the same
        /// series' OutDR_Type 0 rows when the specific type gives no result.
        /// </summary>
        public DataTable Get_Default_Outdoor_Type(String ps_Series, Int32 pi_OutDR_Type)
        {
            DataTable ldT = null;
            DataTable lw_Dt = null;
            String ls_sql = "";

            try
            {
                ls_sql = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = {1}";
                ls_sql = string.Format(ls_sql, StringAdd(ps_Series), pi_OutDR_Type);
                // A zero result triggers the fallback: for OutDR_Type 5 with no matching row, the
                // type 0 rows of the same series are read into lw_Dt instead, and whatever that
                // second read produces is what gets copied and returned.
                if (executeSelectQuery(ls_sql, ref lw_Dt) == 0)
                {
                    ls_sql = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = 0";
                    ls_sql = string.Format(ls_sql, StringAdd(ps_Series));
                    executeSelectQuery(ls_sql, ref lw_Dt);
                }
                ldT = lw_Dt.Copy();
                releaseDataTable(ref lw_Dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Outdoor_Type: " + ex.Message.ToString());
            }
            return ldT;
        }
    }
}
