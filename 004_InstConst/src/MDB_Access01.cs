/*
 * Reads estimate, outdoor-unit, option, connection-restriction and drawing data from the database
 * tables for the MDB_Access class, and builds the key that identifies an estimate line. Most
 * readers follow the same steps: build SQL with string.Format, pass string values through
 * StringAdd, run it with executeSelectQuery, copy the result, and hand the original to
 * releaseDataTable. An exception is reported through SubMessageOut(1, ...), and the method then
 * returns its initial value, which for the table readers is null. Cnvert_D_Estination_Key turns a
 * source row into eight key fields. The D_Estination readers then group the rows by those same
 * columns.
 */
using System;
using System.Data;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Modure;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Builds the eight key fields of an estimate line from a row whose shape depends on
        /// pi_Kind. Kind 3 is an option row keyed by its four Uoption numbers. Kind 2 is an
        /// outdoor-model row. Kind 1 is a material row with no outdoor or indoor index. Any other
        /// value reads a full detail row, in which Material_Kind selects where Unit_ID comes from.
        /// The key is filled only when the resulting quantity is positive. Otherwise every slot
        /// stays an empty string, so callers can treat an empty ret[0] as "no line".
        /// </summary>
        public string[] Cnvert_D_Estination_Key(int pi_Kind, DataRow p_dtRow)
        {
            UnitConversion UCvt = new UnitConversion();
            // The slot order is fixed: Outdr_Index, Series, MDB_Kind, INDR_Index, Material_Kind,
            // Unit_ID, Quantity, ModelCd. The initial empty strings are what the caller receives
            // when the row is null, when the quantity is not positive, or when an error occurs.
            string[] ret = { "", "", "", "", "", "", "", "" };
            if (p_dtRow == null)
            {
                return ret;
            }

            try
            {
                int Outdr_Index = 0;
                string Series = p_dtRow["Series"].ToString();
                // MDB_Kind is derived from the row's series for every kind. The piping and kind-11
                // branches below override both values, so those lines do not belong to any series.
                int MDB_Kind = Utils.Get_MDBKindOfSeries(Series);
                int INDR_Index = 0;
                int Matetial_kind = 0;
                string Unit_ID = "";
                double Quantity = 0;
                string ModelCd = "";
                // Option rows use a fixed material kind of 100 and read their count from "Nos"
                // rather than "Quantity".
                if (pi_Kind == 3)
                {
                    Outdr_Index = STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    Matetial_kind = 100;
                    Quantity = STC_GLB.Cnvrt_Double(p_dtRow["Nos"].ToString());
                    // Each of the four option numbers is left-padded with '0' to five characters
                    // after an "@" prefix. For example, L=12, M=3, S=0, No=45 gives
                    // "@00012000030000000045". Numbers longer than five digits are not truncated,
                    // so the key then grows longer than 21 characters.
                    Unit_ID = "@";
                    Unit_ID = Unit_ID + p_dtRow["Uoption_LNo"].ToString().PadLeft(5, '0');
                    Unit_ID = Unit_ID + p_dtRow["Uoption_MNo"].ToString().PadLeft(5, '0');
                    Unit_ID = Unit_ID + p_dtRow["Uoption_SNo"].ToString().PadLeft(5, '0');
                    Unit_ID = Unit_ID + p_dtRow["Uoption_No"].ToString().PadLeft(5, '0');
                }
                else if (pi_Kind == 2)
                {
                    // Outdoor-model rows always count as one unit of material kind 1, so this
                    // branch never falls under the quantity check.
                    Outdr_Index = STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    Unit_ID = p_dtRow["Outdr_Model"].ToString();
                    Matetial_kind = 1;
                    Quantity = 1;
                }
                else if (pi_Kind == 1)
                {
                    // Kind 1 leaves both indexes at 0. Such lines are therefore picked up by the
                    // Outdr_Index = 0 query in get_D_Estination_Material_Material2.
                    Unit_ID = p_dtRow["UnitCD"].ToString();
                    Matetial_kind = STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                    Quantity = STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                }
                else
                {
                    Outdr_Index = (STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString()));
                    INDR_Index = (STC_GLB.Cnvrt_int(0, p_dtRow["INDR_Index"].ToString()));
                    ModelCd = p_dtRow["ModelCD"].ToString();
                    // An indoor index of 9999 is stored in the key as 0. The same 9999 boundary is
                    // used for indoor-independent options in get_Output_Option_New.
                    if (INDR_Index == 9999)
                    {
                        INDR_Index = 0;
                    }

                    Quantity = STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                    // When the quantity is zero or negative, Material_Kind and Unit_ID are never
                    // read, and the final check leaves the key empty.
                    if (Quantity > 0)
                    {
                        ModelCd = p_dtRow["ModelCD"].ToString();
                        Matetial_kind = STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                        // Kinds 2 and 4 take the unit code unchanged. The | operator here
                        // evaluates both comparisons, which has no side effect on these integers.
                        if ((Matetial_kind == 2) | (Matetial_kind == 4))
                        {
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else if (Matetial_kind == 9)
                        {
                            // Kind 9 takes its identifier from the TypeNo column instead of
                            // UnitCD.
                            Unit_ID = p_dtRow["TypeNo"].ToString();
                        }
                        else if (Matetial_kind == 5) // Piping
                        {
                            // Piping lines are detached from any outdoor or indoor unit and
                            // series. Outdr_Index becomes 0 and Series becomes "@@@", so the
                            // material queries list them under Outdr_Index = 0 with an empty
                            // disp_Series, summed per pipe size.
                            Outdr_Index = 0;
                            INDR_Index = 0;
                            MDB_Kind = 0;
                            Series = "@@@";
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                            // The preference table must have at least one row. If it has none,
                            // Rows[0] throws, the catch below logs it, and the key is returned
                            // empty. When Piping is "1", the inch size text is converted to
                            // millimetres so that both unit settings share one key.
                            if (Utils._dtPrefernce.Rows[0]["Piping"].ToString() == "1")
                            {
                                Unit_ID = UCvt.Cnvert_inch2mm(Unit_ID).ToString();
                            }
                        }
                        else if (Matetial_kind == 11)
                        {
                            // Kind 11 is detached the same way as piping but keeps UnitCD without
                            // any unit conversion.
                            Outdr_Index = 0;
                            INDR_Index = 0;
                            MDB_Kind = 0;
                            Series = "@@@";
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else
                        {
                            // All remaining kinds start from UnitCD. When Brand is "1", the code
                            // is replaced by the brand-specific identifier chosen by material
                            // kind. Kinds without a case keep UnitCD.
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                            {
                                switch (Matetial_kind)
                                {
                                    case 6:
                                        Unit_ID = Convert_SP_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;

                                    case 7:
                                        Unit_ID = Convert_OutdoorSP_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                    // Kinds 8 and 13 share the same header/Rb conversion.
                                    case 8:
                                    case 13:
                                        Unit_ID = Convert_Hdr_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;

                                    case 10:
                                        Unit_ID = Convert_Option_Model2ID(1, Unit_ID);
                                        break;
                                    case 14:
                                        Unit_ID = Convert_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // With any Brand setting other than "1", only kind 10 is
                                // converted. It uses mode 0 instead of the mode 1 used in the
                                // branded path.
                                if (Matetial_kind == 10)
                                {
                                    Unit_ID = Convert_Option_Model2ID(0, Unit_ID);
                                }
                            }
                        }
                    }
                }
                // This single check covers all four source shapes. For kind 2, Quantity is always
                // 1, so the check always passes.
                if (Quantity > 0)
                {
                    ret[0] = Outdr_Index.ToString();
                    ret[1] = Series;
                    ret[2] = MDB_Kind.ToString();
                    ret[3] = INDR_Index.ToString();
                    ret[4] = Matetial_kind.ToString();
                    ret[5] = Unit_ID;
                    ret[6] = Quantity.ToString();
                    ret[7] = ModelCd;
                }
            }
            catch (Exception Ex)
            {
                // Only ret[0] is cleared, so ret[0] is the field callers should test to detect
                // failure.
                this.SubMessageOut(1, "Cnvert_D_Estination_Key: " + Ex.Message.ToString());
                ret[0] = "";
            }
            return ret;
        }

        /// <summary>
        /// Returns the T_MaterialList rows whose Material_Kind is 3 or 12. The result is a copy
        /// that the caller owns, independent of the table passed to releaseDataTable. It is null if
        /// the query fails.
        /// </summary>
        public DataTable get_Estmt_MaterialList()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM T_MaterialList Where (Material_Kind = 3 or Material_Kind = 12)";
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_Estmt_MaterialList: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Returns the T_Outdoor base rows, those with Conpo_No = 0. When pi_Mode is non-zero, it
        /// also merges each base row's component rows. The first component row found for a base row
        /// overwrites that row's Outdr_Model and Conpo_No. Any further components are appended as
        /// extra rows at the end. For example, an outdoor index with components 1, 2 and 3 becomes
        /// one row showing component 1, plus two appended rows for 2 and 3.
        /// </summary>
        public DataTable get_Est_T_Outdoor(int pi_Mode)
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            String sql = "";
            try
            {
                sql = "SELECT * FROM T_Outdoor Where Conpo_No = 0";
                executeSelectQuery(sql, ref dtReturn);
                pDB_Table = dtReturn.Copy();
                releaseDataTable(ref dtReturn);

                // With pi_Mode 0, the base rows are returned as read, and Conpo_No stays 0 in
                // every row.
                if (pi_Mode != 0)
                {
                    // Extra component rows are staged in this table rather than added to pDB_Table
                    // directly. The loop below re-reads pDB_Table.Rows.Count on each pass, so rows
                    // added during it would themselves be queried as base rows.
                    DataTable dtT_Granch = new DataTable();
                    dtT_Granch.Columns.Add("Outdr_Index", typeof(int));
                    dtT_Granch.Columns.Add("Series", typeof(string));
                    dtT_Granch.Columns.Add("Outdr_Model", typeof(int));
                    dtT_Granch.Columns.Add("Conpo_No", typeof(int));

                    for (int ni = 0; ni < pDB_Table.Rows.Count; ni++)
                    {
                        // Components are matched to their base row by both Outdr_Index and Series,
                        // because the same index can appear in more than one series.
                        sql = "SELECT Outdr_Index, Series, Outdr_Model, Conpo_No FROM T_Outdoor WHERE Outdr_Index = {0} AND Series = {1} AND Conpo_No <> 0";
                        sql = String.Format(sql, pDB_Table.Rows[ni]["Outdr_Index"].ToString(), StringAdd(pDB_Table.Rows[ni]["Series"].ToString()));
                        executeSelectQuery(sql, ref dtReturn);
                        for (int nj = 0; nj < dtReturn.Rows.Count; nj++)
                        {
                            // The component order is whatever the query returns, since it has no
                            // ORDER BY. Which component lands in the base row therefore depends on
                            // that order.
                            if (nj == 0)
                            {
                                pDB_Table.Rows[ni]["Outdr_Model"] = dtReturn.Rows[nj]["Outdr_Model"];
                                pDB_Table.Rows[ni]["Conpo_No"] = dtReturn.Rows[nj]["Conpo_No"];
                            }
                            else
                            {
                                DataRow dRow = dtT_Granch.NewRow();
                                dRow["Outdr_Index"] = dtReturn.Rows[nj]["Outdr_Index"];
                                dRow["Series"] = dtReturn.Rows[nj]["Series"];
                                dRow["Outdr_Model"] = dtReturn.Rows[nj]["Outdr_Model"];
                                dRow["Conpo_No"] = dtReturn.Rows[nj]["Conpo_No"];
                                dtT_Granch.Rows.Add(dRow);
                            }
                        }
                    }
                    // Appended rows set only these four columns, and every other T_Outdoor column
                    // stays at its default.
                    foreach (DataRow dRow in dtT_Granch.Rows)
                    {
                        DataRow pRow = pDB_Table.NewRow();
                        pRow["Outdr_Index"] = dRow["Outdr_Index"];
                        pRow["Series"] = dRow["Series"];
                        pRow["Outdr_Model"] = dRow["Outdr_Model"];
                        pRow["Conpo_No"] = dRow["Conpo_No"];
                        pDB_Table.Rows.Add(pRow);
                    }
                }
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_Est_T_Outdoor: " + Ex.Message.ToString());
            }
            return pDB_Table;
        }

        /// <summary>
        /// Returns every D_Estination row as a copy. The copy is renamed "D_Estimation", which
        /// differs from the database table's spelling, so callers that look it up by name must use
        /// that name.
        /// </summary>
        public DataTable get_D_Estination()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM D_Estination";
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
                dtReturn.TableName = "D_Estimation";
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Finds estimate lines that share one grouping key: series, MDB kind, material kind and
        /// unit ID. The two numeric keys arrive as strings and go through STC_GLB.Cnvrt_int before
        /// formatting. Rows are ordered by Outdr_Index, so Rows[0] is the line with the lowest
        /// outdoor index, which get_D_Estination_Material_Refrg_Material1 relies on.
        /// </summary>
        public DataTable get_D_Estination(string ps_Series, string ps_MDB_Kind, string ps_Material_Kind, string ps_Unit_ID)
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM D_Estination Where Series = {0} And MDB_Kind = {1} And Material_Kind = {2} And Unit_ID = {3} Order By Outdr_Index";
                sql = string.Format(sql, StringAdd(ps_Series), STC_GLB.Cnvrt_int(0, ps_MDB_Kind), STC_GLB.Cnvrt_int(0, ps_Material_Kind), StringAdd(ps_Unit_ID));
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Returns the estimate lines that belong to any outdoor index other than pi_excOutr,
        /// skipping rows whose Material_Kind is zero or negative.
        /// </summary>
        public DataTable get_D_Estination_Exc(int pi_excOutr)
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM D_Estination Where Outdr_Index <> {0} And Material_Kind > 0";
                sql = string.Format(sql, pi_excOutr);
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination_Exc: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Totals the estimate lines that are tied to an outdoor unit (Outdr_Index &lt;&gt; 0) and
        /// have a positive material kind. Quantity, Price and Discount_amount are summed over all
        /// matching rows. Lines that differ in any descriptive column, including Unit_Price,
        /// Discount_Rate or Remarks, stay in separate groups.
        /// </summary>
        public DataTable get_D_Estination_Material_Material1()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, " +
                    "Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, " +
                    "Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, " +
                    "Unit_Price, Discount_Rate FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 " +
                    "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";

                // "@@@" is the series that Cnvert_D_Estination_Key gives to piping and kind-11
                // lines. Such rows get an empty disp_Series so that no series is displayed for
                // them.
                sql = string.Format(sql, StringAdd("@@@"));

                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination_Material: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Totals the estimate lines with Outdr_Index = 0 in the same grouping as
        /// get_D_Estination_Material_Material1. It then rewrites piping (kind 5) and kind-11 groups
        /// that have no unit price and no remarks: their summed amount becomes a formatted length
        /// or weight text in Remarks, and the quantity column is set to 1.
        /// </summary>
        public DataTable get_D_Estination_Material_Material2()
        {
            UnitConversion UCvt = new UnitConversion();
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, " +
                    "Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, " +
                    "Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, " +
                    "Unit_Price, Discount_Rate FROM D_Estination Where Outdr_Index = 0 And Material_Kind > 0 " +
                    "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";

                sql = string.Format(sql, StringAdd("@@@"));
                executeSelectQuery(sql, ref pDB_Table);
                foreach (DataRow pRow in pDB_Table.Rows)
                {
                    // Material_Kind is compared as text, so only values whose string form is
                    // exactly "5" or "11" are rewritten.
                    if ((pRow["Material_Kind"].ToString() == "5") || (pRow["Material_Kind"].ToString() == "11"))
                    {
                        // Groups that already carry a price or a remark keep their summed quantity
                        // untouched.
                        if ((STC_GLB.Cnvrt_Double(pRow["Unit_Price"].ToString()) == 0) && (pRow["Remarks"].ToString() == ""))
                        {
                            double DGT = 0;
                            int Degit = 0;
                            string str_Lenght = "";
                            // Piping totals are formatted as a length using the Length preference,
                            // and kind-11 totals as a weight using the Weight preference. Both
                            // read their digit count from fixed column positions of the first
                            // preference row.
                            if ((pRow["Material_Kind"].ToString() == "5"))
                            {
                                Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
                                Degit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
                                UCvt.formatDegit(enm_Preference.enm_Length, Degit);
                                DGT = STC_GLB.Cnvrt_Double(pRow["Sum_Quantity"].ToString());
                                str_Lenght = UCvt.CnvertActLemgth(DGT);
                            }
                            else
                            {
                                Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
                                Degit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][10].ToString());
                                UCvt.formatDegit(enm_Preference.enm_Length, Degit);
                                DGT = STC_GLB.Cnvrt_Double(pRow["Sum_Quantity"].ToString());
                                str_Lenght = UCvt.CnvertActWeight(DGT);
                            }
                            // The measured total moves into Remarks, and Sum_Quantity becomes 1.
                            // For example, 12.5 summed over several piping lines becomes one line
                            // showing the formatted 12.5 in Remarks and quantity 1.
                            pRow["Remarks"] = str_Lenght;
                            pRow["Sum_Quantity"] = 1;
                        }
                    }
                }
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination_Material: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Returns the estimate lines with a negative material kind above -3. For integer kinds
        /// this means -1 and -2. These are exactly the rows that the Material_Kind &gt; 0 queries
        /// leave out.
        /// </summary>
        public DataTable get_D_Estination_tag3()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM D_Estination Where Material_Kind < 0 And Material_Kind > -3";
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination_tag3: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Totals the tied-to-outdoor lines grouped only by series, MDB kind, material kind, unit
        /// ID and names. Lines that differ only in price or remarks are therefore merged. Price
        /// fields are returned as 0.0, and the three text fields start empty. Each text field is
        /// then filled from the lowest-Outdr_Index line carrying the same key.
        /// </summary>
        public DataTable get_D_Estination_Material_Refrg_Material1()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            DataTable refTable = new DataTable();
            try
            {
                sql = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, " +
                    "Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, " +
                    "Model_Name, Type_Name, '' AS Custun_Code, '' AS Family_Name, '' AS Remarks, iif( Series = {0}, '', Series) AS disp_Series, " +
                    "0.0 As Unit_Price, 0.0 As Discount_Rate FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 " +
                    "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name";

                sql = string.Format(sql, StringAdd("@@@"));

                executeSelectQuery(sql, ref pDB_Table);
                foreach (DataRow pRow in pDB_Table.Rows)
                {
                    // This runs one extra query per group, using the same four key values the
                    // group was built from.
                    refTable = get_D_Estination(pRow["Series"].ToString(), pRow["MDB_Kind"].ToString(), pRow["Material_Kind"].ToString(), pRow["Unit_ID"].ToString());
                    // A group with no matching line keeps its empty Custun_Code, Family_Name and
                    // Remarks.
                    if (refTable.Rows.Count > 0)
                    {
                        pRow["Custun_Code"] = refTable.Rows[0]["Custun_Code"].ToString();
                        pRow["Family_Name"] = refTable.Rows[0]["Family_Name"].ToString();
                        pRow["Remarks"] = refTable.Rows[0]["Remarks"].ToString();
                    }
                }
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Estination_Material: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// D_Est_Header_Footer内容テーブルを返す
        /// </summary>
        public DataTable get_D_Est_Header_Footer()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM D_Est_Header_Footer";

                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);

                // The returned copy is renamed "Est_Header_Footer", without the "D_" prefix of the
                // source table.
                dtReturn.TableName = "Est_Header_Footer";
            }

            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_D_Est_Header_Footer: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Looks up the SHC ratio for an indoor model at a given Dbt value. The first query takes
        /// the nearest table entry at or below the value, and the second takes the nearest entry at
        /// or above it. Both points and the requested value are then passed to
        /// STC_GLB.LineApproximation. For example, with entries at 20, 30 and 40 and an input of
        /// 25, the points at 20 and 30 are used. The method returns 1 when either side has no entry
        /// or an error occurs.
        /// </summary>
        public double Get_SML_INDR_SHC_Ratio(int pi_INDR_Model, double pd_INDR_Dbt)
        {
            DataTable pDB_Table = null;
            string sql = "";
            double[] dLimt = new double[2];
            double[] dRato = new double[2];
            double pd_dRato = 1;

            try
            {
                // Descending order puts the closest lower entry in Rows[0]. The Dbt value goes
                // through Utils.ConvertDecimalSeparator before it is placed in the SQL text.
                sql = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt <= {1} Order By INDR_Dbt desc";
                sql = string.Format(sql, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
                if (executeSelectQuery(sql, ref pDB_Table) > 0)
                {
                    dLimt[0] = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["INDR_Dbt"].ToString());
                    dRato[0] = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["SHC_Ratio"].ToString());
                }
                else
                {
                    return pd_dRato;
                }

                // Ascending order puts the closest upper entry in Rows[0]. When the input equals a
                // table entry exactly, both queries return that same entry, so the two points
                // coincide.
                sql = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt >= {1} Order By INDR_Dbt";
                sql = string.Format(sql, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
                if (executeSelectQuery(sql, ref pDB_Table) > 0)
                {
                    dLimt[1] = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["INDR_Dbt"].ToString());
                    dRato[1] = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["SHC_Ratio"].ToString());
                }
                else
                {
                    return pd_dRato;
                }

                releaseDataTable(ref pDB_Table);

                // This result is returned only when both bracketing entries exist.
                pd_dRato = STC_GLB.LineApproximation(dLimt[0], dLimt[1], dRato[0], dRato[1], pd_INDR_Dbt);
            }
            catch (Exception Ex)
            {
                this.SubMessageOut(1, "Get_SML_INDR_SHC_Ratio: " + Ex.Message.ToString());
            }
            return pd_dRato;
        }

        /// <summary>
        /// M_ExcptEstimate内容テーブルを返す
        /// </summary>
        public DataTable get_M_ExcptEstimate()
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";

            try
            {
                // Returns every M_ExcptEstimate row as a copy, or null if the query fails.
                sql = "SELECT * FROM M_ExcptEstimate";

                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }

            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_M_ExcptEstimate: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Reads the connection limit and the outdoor high-temperature limit for one
        /// series/type/restriction combination from the first matching M_ConnectRestrict row. Both
        /// outputs use 9000 when no row matches and when the stored value converts to 0. Callers
        /// therefore see 9000 instead of 0 for "not set".
        /// </summary>
        public double get_M_ConnectRestrictPct(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict,
                                               out double pd_Outdr_TmpHiLmt_C)
        {
            double pd_ConnectRestrictPct = 9000;
            // The out value is assigned before the try block, so it has a value on every path,
            // including when an exception is caught.
            pd_Outdr_TmpHiLmt_C = 9000;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                sql = string.Format(sql, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                if (executeSelectQuery(sql, ref pDB_Table) > 0)
                {
                    pd_ConnectRestrictPct = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["Connect"].ToString());
                    if (pd_ConnectRestrictPct == 0)
                    {
                        pd_ConnectRestrictPct = 9000;
                    }

                    pd_Outdr_TmpHiLmt_C = STC_GLB.Cnvrt_Double(pDB_Table.Rows[0]["Outdr_TmpHiLmt_C"].ToString());
                    if (pd_Outdr_TmpHiLmt_C == 0)
                    {
                        pd_Outdr_TmpHiLmt_C = 9000;
                    }
                }

                releaseDataTable(ref pDB_Table);
            }
            catch (Exception Ex)
            {
                this.SubMessageOut(1, "get_M_ConnectRestrictPct: " + Ex.Message.ToString());
            }
            return pd_ConnectRestrictPct;
        }

        /// <summary>
        /// Uses the same filter as get_M_ConnectRestrictPct but returns all matching rows as a
        /// copy, without the 9000 substitution for zero values.
        /// </summary>
        public DataTable get_M_ConnectRestrict(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict)
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";
            try
            {
                sql = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                sql = string.Format(sql, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);
            }
            catch (Exception Ex)
            {
                this.SubMessageOut(1, "get_M_ConnectRestrictPct: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// Returns the options for a series whose control row has INDR_Model = -1, together with
        /// the message text of each option's kind.
        /// </summary>
        public DataTable Get_FM_Option4BranchBox(string ps_Series)
        {
            DataTable Ret_Dt = null;
            DataTable DT = null;
            string sql = "";

            try
            {
                sql = " SELECT M_Option.*, M_Language.Message FROM ((M_Option LEFT JOIN M_OPtionCntrl";
                sql += " ON M_Option.Optn_ID = M_OPtionCntrl.Optn_ID) LEFT JOIN M_OptionKind ON M_Option.Optn_Kind";
                sql += " = M_OptionKind.Optn_Kind) LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";
                // This condition on the left-joined M_OPtionCntrl table drops every option without
                // a matching control row, so only controlled options remain.
                sql += " WHERE M_OPtionCntrl.Series = {0}";
                sql += " AND M_OPtionCntrl.INDR_Model = -1 ";

                sql = string.Format(sql, StringAdd(ps_Series));

                executeSelectQuery(sql, ref DT);
                Ret_Dt = DT.Copy();
                releaseDataTable(ref DT);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "Get_FM_Option4BranchBox: " + Ex.Message.ToString());
            }
            return Ret_Dt;
        }

        /// <summary>
        /// D_OutdrOptioniンデータを返す
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID)
        {
            DataTable dtReturn = null;
            DataTable pDB_Table = null;
            string sql = "";

            try
            {
                // The filters are chosen by the first parameter that is empty or zero. An empty
                // series returns every row. An empty index filters by series only. Kind 0 filters
                // by series and index. Otherwise all five keys are used. pi_SeqNo and pi_Optn_ID
                // are ignored unless pi_Kind is non-zero.
                if (ps_Series == "")
                {
                    sql = "Select * From D_OutdrOption";
                }
                else if (ps_Outdr_Index == "")
                {
                    sql = "Select * From D_OutdrOption Where Series = {0}";
                    sql = string.Format(sql, StringAdd(ps_Series));
                }
                else if (pi_Kind == 0)
                {
                    sql = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1}";
                    sql = string.Format(sql, StringAdd(ps_Series), STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
                }
                else
                {
                    sql = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1} And Kind = {2} And SeqNo = {3} And Optn_ID = {4}";
                    sql = string.Format(sql, StringAdd(ps_Series), STC_GLB.Cnvrt_int(0, ps_Outdr_Index), pi_Kind, pi_SeqNo, pi_Optn_ID);
                }
                executeSelectQuery(sql, ref pDB_Table);
                dtReturn = pDB_Table.Copy();
                releaseDataTable(ref pDB_Table);

                // The copy is given the table's own name so callers can reference it as
                // "D_OutdrOption".
                dtReturn.TableName = "D_OutdrOption";
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "Get_D_OutdrOption: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        public DataTable get_OutdoorOption_Report(string ps_Series)
        {
            DataTable dtReturn = null;
            DataTable dtTable = null;
            string sql = "";
            try
            {
                // Sums Nos per option entry of one series, joined to the option names and kind.
                // The HAVING condition on Series filters the groups after grouping. Material_Kind
                // is selected as an empty placeholder column and filled in below.
                sql = "SELECT D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, Sum(D_OutdrOption.Nos) AS Sum_Nos, " +
                    "M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID, '' As Material_Kind " +
                    "FROM (D_OutdrOption LEFT JOIN M_Option ON D_OutdrOption.Optn_ID = M_Option.Optn_ID) LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind " +
                    "GROUP BY D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, " +
                    "M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID " +
                    "HAVING D_OutdrOption.Series ={0}";
                sql = string.Format(sql, StringAdd(ps_Series));

                executeSelectQuery(sql, ref dtTable);
                dtReturn = dtTable.Copy();
                releaseDataTable(ref dtTable);
                // Each row's material kind comes from a separate Get_Material_Kind_SN call, so
                // this costs one lookup per returned row.
                for (int ni = 0; ni < dtReturn.Rows.Count; ni++)
                {
                    dtReturn.Rows[ni]["Material_Kind"] = Get_Material_Kind_SN(ps_Series, dtReturn.Rows[ni]["Optn_ID"].ToString());
                }
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "get_OutdoorOption_Report: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// 室外ユニットオプション品テーブルを返す
        /// </summary>
        /// <param name="ws_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        public DataTable get_Output_Option_New(string ws_Series, string ps_Outdr_Index)
        {
            DataTable dtReturn = null;
            DataTable dtTable = null;
            String sql;

            try
            {
                // Combines two option lists for one series and outdoor index. The first part
                // covers kinds 4, 9 and 10 linked to an indoor unit, with the unit name taken from
                // D_Indoor. Its inner join drops options without a matching indoor row. The second
                // part covers kind-10 options with INDR_Index of 9999 or more, named from
                // T_Option.Indoor. UNION also removes rows that are identical in both parts.
                sql = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, " +
                      "Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName " +
                      "FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) " +
                      "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} " +
                      "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName " +
                      "HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) " +
                      "Union " +
                      "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, " +
                      "Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, T_Option.Indoor AS INDR_UName " +
                      "FROM T_Option WHERE T_Option.Series = {0} AND T_Option.Outdr_Index = {1} " +
                      "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, T_Option.Indoor " +
                      "HAVING (((T_Option.INDR_Index) >= 9999) AND ((T_Option.Material_Kind)=10)) " +
                      "ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";

                // The series is passed through StringAdd. The index text is converted with
                // STC_GLB.Cnvrt_int, and both values fill both parts of the union.
                sql = String.Format(sql, StringAdd(ws_Series), STC_GLB.Cnvrt_int(0, ps_Outdr_Index));

                executeSelectQuery(sql, ref dtTable);
                dtReturn = dtTable.Copy();
                releaseDataTable(ref dtTable);
            }

            catch (Exception Ex)
            {
                this.SubMessageOut(1, "get_Output_Option: " + Ex.Message.ToString());
            }
            return dtReturn;
        }

        /// <summary>
        /// DXF図面情報を返す
        /// </summary>
        /// <param name="pi_kind"></param>
        /// <returns></returns>
        public DataTable Get_DXFFilesInfo(int pi_kind)
        {
            DataTable dtReturn = null;
            DataTable DT = null;
            string sql = "";

            try
            {
                // Kinds 0 to 3 select outdoor, indoor, header and Rb-unit models that have a
                // drawing file name. Each kind aliases its name columns to ModelName_F/G/X and
                // DXL_FLName so callers can read any kind the same way. Kinds 0 and 1 also return
                // TypeNo, TypeName and ModelNo. Kind 2 adds HdrInfo and kind 3 adds NozzleNos.
                if (pi_kind == 0)
                {
                    sql = " SELECT M_Outdr_Select.Series As Series, M_Outdr_Select.OutDR_Type As TypeNo, M_Language.Message As TypeName, ";
                    sql += " M_Outdr_Select.OutDR_Model As ModelNo, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, ";
                    sql += " M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.DXL_FLName As DXL_FLName ";
                    sql += " FROM ((M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) ";
                    sql += " INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) ";
                    sql += " INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model ";
                    sql += " WHERE M_Outdoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == 1)
                {
                    sql = " SELECT M_Indr_Select.Series As Series, M_Indr_Select.INDR_Type As TypeNo, M_Language.Message As TypeName, ";
                    sql += " M_Indr_Select.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, ";
                    sql += " M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.DXL_FLName As DXL_FLName ";
                    sql += " FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) ";
                    sql += " INNER JOIN (M_IndrType INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No) ";
                    sql += " ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) ";
                    sql += " WHERE M_Indoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == 2)
                {
                    // Header and Rb-unit rows have no type or model number columns. Code that
                    // reads TypeNo or ModelNo must therefore only do so for kinds 0 and 1.
                    sql = "SELECT Series, HdrInfo, Hdr_Model_F AS ModelName_F, Hdr_Model_G AS ModelName_G, Hdr_Model_X AS ModelName_X, DXL_FLName ";
                    sql += " FROM M_Header WHERE DXL_FLName Is Not Null";
                }
                else if (pi_kind == 3)
                {
                    sql = "SELECT Series, NozzleNos, Rb_Model_F AS ModelName_F, Rb_Model_G AS ModelName_G, Rb_Model_X AS ModelName_X, DXL_FLName ";
                    sql += " FROM M_RbUnit WHERE DXL_FLName Is Not Null";
                }

                // Any other kind reaches this call with an empty SQL string.
                executeSelectQuery(sql, ref DT);
                dtReturn = DT.Copy();
                releaseDataTable(ref DT);
            }
            catch(Exception Ex)
            {
                this.SubMessageOut(1, "Get_DXFFilesInfo: " + Ex.Message.ToString());
            }
            return dtReturn;
        }
    }
}
