using System;
using System.Data;
using System.Data.OleDb;

namespace NewVRF
{
    /// <summary>
    /// More of MDB_Access: the inserts and deletes of the project tables that its callers use.
    /// Values go to the SQL as ? parameters. An
    /// empty Series or index argument puts no condition on that column.
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// 更新系 SQL を ? パラメータ付きで実行します。
        /// </summary>
        /// <returns>-1 : Error, n : 件数</returns>
        protected int executeQuery(string ps_Sql, params object[] po_Values)
        {
            int li_Ret = 0;
            try
            {
                if (cnnect == null || cnnect.State.ToString() != "Open")
                {
                    li_Ret = MDB_Open();
                }

                if (li_Ret == 0)
                {
                    OleDbCommand cmd = new OleDbCommand(ps_Sql, cnnect);
                    foreach (object lo_Value in po_Values)
                    {
                        cmd.Parameters.AddWithValue("?", lo_Value ?? DBNull.Value);
                    }
                    li_Ret = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                li_Ret = -1;
            }
            return li_Ret;
        }

        /// <summary>
        /// Deletes the rows of ps_Table, narrowed by each column whose value is not "".
        /// </summary>
        private int deleteRows(string ps_Table, string[] ps_Columns, params string[] ps_Values)
        {
            string ls_Sql = "DELETE FROM " + ps_Table;
            System.Collections.Generic.List<object> lo_Values = new System.Collections.Generic.List<object>();
            for (int i = 0; i < ps_Columns.Length && i < ps_Values.Length; i++)
            {
                if (ps_Values[i] == null || ps_Values[i] == "")
                {
                    continue;
                }
                ls_Sql += (lo_Values.Count == 0 ? " WHERE " : " And ") + ps_Columns[i] + " = ?";
                lo_Values.Add(ps_Values[i]);
            }
            return executeQuery(ls_Sql, lo_Values.ToArray());
        }

        /// <summary>
        /// Inserts one row into ps_Table with the values of the row's columns that the table has.
        /// Deleted rows are skipped.
        /// </summary>
        private int insertRow(string ps_Table, DataRow p_Row)
        {
            if (p_Row == null || p_Row.RowState == DataRowState.Deleted)
            {
                return 0;
            }

            DataTable ldt_Cols = null;
            if (executeSelectQuery("SELECT * FROM " + ps_Table + " WHERE 1 = 0", ref ldt_Cols) < 0)
            {
                return -1;
            }

            string ls_Cols = "";
            string ls_Marks = "";
            System.Collections.Generic.List<object> lo_Values = new System.Collections.Generic.List<object>();
            foreach (DataColumn col in ldt_Cols.Columns)
            {
                if (!p_Row.Table.Columns.Contains(col.ColumnName))
                {
                    continue;
                }
                ls_Cols += (ls_Cols == "" ? "" : ", ") + "[" + col.ColumnName + "]";
                ls_Marks += (ls_Marks == "" ? "" : ", ") + "?";
                lo_Values.Add(p_Row[col.ColumnName]);
            }
            releaseDataTable(ref ldt_Cols);

            if (lo_Values.Count == 0)
            {
                return 0;
            }
            return executeQuery("INSERT INTO " + ps_Table + " (" + ls_Cols + ") VALUES (" + ls_Marks + ")", lo_Values.ToArray());
        }

        /// <summary>
        /// Inserts every row of p_Tbl into ps_Table. With a Series, that series' rows are removed
        /// from ps_Table first, so the table then holds the given rows for it (none when p_Tbl is
        /// null); an empty Series (a whole project read from its file) removes the rows of every
        /// series, null none.
        /// </summary>
        private int insertRows(string ps_Table, string ps_Series, DataTable p_Tbl)
        {
            int li_Ret = 0;
            if (ps_Series != null)
            {
                if (deleteRows(ps_Table, new string[] { "Series" }, ps_Series) < 0)
                {
                    return -1;
                }
            }
            if (p_Tbl == null)
            {
                return 0;
            }
            foreach (DataRow dr in p_Tbl.Rows)
            {
                if (insertRow(ps_Table, dr) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        public int Ins_Outdoor(string ps_Series, DataTable p_dtTbl) { return insertRows("D_Outdoor", ps_Series, p_dtTbl); }

        public int Ins_Indoor(string ps_Series, DataTable p_dtTbl) { return insertRows("D_Indoor", ps_Series, p_dtTbl); }

        public int Ins_Indoor(DataRow p_dtRow, bool pb_Ins) { return insertRow("D_Indoor", p_dtRow); }

        public int Ins_IndoorOption(string ps_Series, DataTable p_dtTbl) { return insertRows("D_IndrOption", ps_Series, p_dtTbl); }

        public int Ins_IndoorOption(DataRow p_dtRow, bool pb_Ins) { return insertRow("D_IndrOption", p_dtRow); }

        public int Ins_ConnectInfo(string ps_Series, DataTable p_dtTbl) { return insertRows("D_ConnectInfo", ps_Series, p_dtTbl); }

        public int Ins_ConnectRBInfo(string ps_Series, DataTable p_dtTbl) { return insertRows("D_ConnectRBInfo", ps_Series, p_dtTbl); }

        public int Ins_OutdoorPipeLength(string ps_Series, DataTable p_dtTbl) { return insertRows("D_OutdoorPipe", ps_Series, p_dtTbl); }

        public int Ins_IndoorPipeLength(string ps_Series, DataTable p_dtTbl) { return insertRows("D_IndoorPipe", ps_Series, p_dtTbl); }

        public int Ins_D_IndoorPipe_DX(string ps_Series, DataTable p_dtTbl) { return insertRows("D_IndoorPipe_DX", ps_Series, p_dtTbl); }

        public int Ins_WiringInfo(string ps_Series, DataTable p_dtTbl) { return insertRows("D_Wired", ps_Series, p_dtTbl); }

        public int Ins_D_DXK_CnctUnt(string ps_Series, DataTable p_dtTbl) { return insertRows("D_DXK_CnctUnt", ps_Series, p_dtTbl); }

        public int Ins_Controllers(DataTable p_dtTbl) { return insertRows("D_Controllers", "", p_dtTbl); }

        public int Ins_D_Est_Header_Footer(DataTable p_dtTbl) { return insertRows("D_Est_Header_Footer", "", p_dtTbl); }

        public int Ins_D_Floor(DataTable p_dtTbl) { return insertRows("D_Floor", "", p_dtTbl); }

        public int Ins_D_Room(DataTable p_dtTbl) { return insertRows("D_Room", "", p_dtTbl); }

        public int Ins_D_RoomIndoor(DataTable p_dtTbl) { return insertRows("D_RoomIndoor", "", p_dtTbl); }

        public int Ins_D_RoomIndoor_Indoor(DataTable p_dtTbl) { return insertRows("D_RoomIndoor", null, p_dtTbl); }

        public int Ins_D_UpdateInfo(DataTable p_dtTbl) { return insertRows("D_Update", "", p_dtTbl); }

        public int Ins_Project(DataTable p_dtTbl) { return insertRows("D_Project", "", p_dtTbl); }

        public int Ins_Language(DataTable p_dtTbl) { return insertRows("M_Language", null, p_dtTbl); }

        public int Ins_M_DXK_CnctUnt(DataTable p_dtTbl) { return insertRows("M_DXK_CnctUnt", null, p_dtTbl); }

        public int Ins_D_Est_Out_PWD(DataRow p_dtRow) { return insertRow("D_Est_Out_PWD", p_dtRow); }

        public int Ins_T_TotalizationUnit(DataRow p_dtRow) { return insertRow("T_TotalizationUnit", p_dtRow); }

        /// <summary>
        /// Inserts the rows that the view shows (its row filter applies).
        /// </summary>
        public int Ins_D_Est_Lock(DataView p_dv)
        {
            int li_Ret = 0;
            foreach (DataRowView drv in p_dv)
            {
                if (insertRow("D_Est_Lock", drv.Row) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        public int Delete_mdbTable(string ps_Table) { return executeQuery("DELETE FROM " + ps_Table); }

        public int Delete_D_Est_DispInfo() { return executeQuery("DELETE FROM D_Est_DispInfo"); }

        public int Delete_D_Est_Lock() { return executeQuery("DELETE FROM D_Est_Lock"); }

        public int Delete_D_Est_Out_PWD() { return executeQuery("DELETE FROM D_Est_Out_PWD"); }

        public int Delete_D_Est_UnitPrice() { return executeQuery("DELETE FROM D_Est_UnitPrice"); }

        public int Delete_D_Operator() { return executeQuery("DELETE FROM D_Operator"); }

        public int Delete_T_MaterialList() { return executeQuery("DELETE FROM T_MaterialList"); }

        public int Delete_T_Option() { return executeQuery("DELETE FROM T_Option"); }

        public int Delete_D_Network(string ps_Series) { return deleteRows("D_Network", new string[] { "Series" }, ps_Series); }

        public int Delete_T_Outdoor() { return Delete_T_Outdoor(""); }

        public int Delete_T_Outdoor(string ps_Series) { return deleteRows("T_Outdoor", new string[] { "Series" }, ps_Series); }

        public int Delete_D_ConnectInfo(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_ConnectInfo", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_ConnectRBInfo(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_ConnectRBInfo", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_IndoorPipe(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_IndoorPipe", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_OutdoorPipe(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_OutdoorPipe", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_UserOption_Discon(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_UserOption", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index) { return deleteRows("D_DXK_CnctUnt", new string[] { "Series", "INDR_Index" }, ps_Series, ps_INDR_Index); }

        public int Delete_D_RoomIndoor_Indoor(string ps_Series, string ps_INDR_Index) { return deleteRows("D_RoomIndoor", new string[] { "Series", "INDR_Index" }, ps_Series, ps_INDR_Index); }

        public int Delete_D_NetworkDetail(string ps_Series, string ps_INDR_Index) { return deleteRows("D_NetworkDetail", new string[] { "Series", "INDR_Index" }, ps_Series, ps_INDR_Index); }

        public int Delete_D_NetworkDetail(DataRow p_dtRow) { return Delete_D_NetworkDetail(p_dtRow["Series"].ToString(), p_dtRow["INDR_Index"].ToString()); }

        public int Delete_T_PipeLength() { return Delete_T_PipeLength("", ""); }

        public int Delete_T_PipeLength(string ps_Outdr_Index, string ps_Series) { return deleteRows("T_PipeLength", new string[] { "Outdr_Index", "Series" }, ps_Outdr_Index, ps_Series); }

        public int Delete_T_PipeLength_Nml(string ps_Outdr_Index, string ps_Series) { return deleteRows("T_PipeLength_Nml", new string[] { "Outdr_Index", "Series" }, ps_Outdr_Index, ps_Series); }

        public int Delete_T_MaterialDetail() { return Delete_T_MaterialDetail("", ""); }

        public int Delete_T_MaterialDetail(string ps_Outdr_Index, string ps_Series) { return deleteRows("T_MaterialDetail", new string[] { "Outdr_Index", "Series" }, ps_Outdr_Index, ps_Series); }

        public int Delete_T_PipeDiaLength() { return Delete_T_PipeDiaLength("", ""); }

        public int Delete_T_PipeDiaLength(string ps_Outdr_Index, string ps_Series) { return deleteRows("T_PipeDiaLength", new string[] { "Outdr_Index", "Series" }, ps_Outdr_Index, ps_Series); }

        public int Delete_D_OutdrOption(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_OutdrOption", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        /// <summary>
        /// A Kind (and SeqNo) of 0 puts no condition on it.
        /// </summary>
        public int Delete_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo = 0)
        {
            return deleteRows("D_OutdrOption", new string[] { "Series", "Outdr_Index", "Kind", "SeqNo" }, ps_Series, ps_Outdr_Index,
                              pi_Kind == 0 ? "" : pi_Kind.ToString(), pi_SeqNo == 0 ? "" : pi_SeqNo.ToString());
        }

        public int Delete_D_UserOption(string ps_Series, string ps_Outdr_Index) { return deleteRows("D_UserOption", new string[] { "Series", "Outdr_Index" }, ps_Series, ps_Outdr_Index); }

        public int Delete_D_UserOption(string ps_Series, string ps_Outdr_Index, int pi_Kind) { return Delete_D_UserOption(ps_Series, ps_Outdr_Index); }

        /// <summary>
        /// Deletes each estimate line of the table from D_Estination by its key; null deletes
        /// them all (a project being loaded replaces the estimate).
        /// </summary>
        public int Delete_D_Estination(DataTable p_dttbl)
        {
            int li_Ret = 0;
            if (p_dttbl == null)
            {
                return executeQuery("DELETE FROM D_Estination");
            }
            foreach (DataRow dtRow in p_dttbl.Rows)
            {
                if (dtRow.RowState != DataRowState.Deleted && Delete_D_Estination(dtRow) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Deletes one estimate line, found by Outdr_Index, Series, MDB_Kind, Material_Kind and
        /// Unit_ID.
        /// </summary>
        public int Delete_D_Estination(DataRow pdtRow)
        {
            if (pdtRow == null)
            {
                return 0;
            }
            return executeQuery("DELETE FROM D_Estination WHERE Outdr_Index = ? And Series = ? And MDB_Kind = ? And Material_Kind = ? And Unit_ID = ?",
                                pdtRow["Outdr_Index"], pdtRow["Series"].ToString(), pdtRow["MDB_Kind"], pdtRow["Material_Kind"], pdtRow["Unit_ID"].ToString());
        }

        /// <summary>
        /// Adds one estimate line with the columns Update_D_Estination writes. pi_kind 1 takes the
        /// summed columns (Sum_Quantity, Sum_Price, Sum_Discount_amount).
        /// </summary>
        public int Ins_D_Estination(int pi_kind, DataRow pdtRow)
        {
            if (pdtRow == null)
            {
                return 0;
            }

            string sDiscount = "Discount_amount";
            string sQty = "Quantity";
            string sPrice = "Price";

            if (pi_kind == 1)
            {
                sDiscount = "Sum_Discount_amount";
                sQty = "Sum_Quantity";
                sPrice = "Sum_Price";
            }

            return executeQuery(
                "INSERT INTO D_Estination (Outdr_Index, Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, " +
                "Remarks, Unit_Price, Discount_Rate, Discount_amount, Quantity, Price, Tax, disp_Series) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                pdtRow["Outdr_Index"], pdtRow["Series"].ToString(), pdtRow["MDB_Kind"], pdtRow["Material_Kind"], pdtRow["Unit_ID"].ToString(),
                pdtRow["Model_Name"].ToString(), pdtRow["Type_Name"].ToString(), pdtRow["Custun_Code"].ToString(), pdtRow["Family_Name"].ToString(),
                pdtRow["Remarks"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["Unit_Price"].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate"].ToString()),
                ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow[sDiscount].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow[sQty].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow[sPrice].ToString()),
                ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["Tax"].ToString()), pdtRow["disp_Series"].ToString());
        }

        /// <summary>
        /// Whether the database file holds a table of that name.
        /// </summary>
        public bool exist_MDB_Table(string ps_TableName)
        {
            DataTable ldt_Tbls = get_AllTableNames();
            if (ldt_Tbls == null)
            {
                return false;
            }
            foreach (DataRow dr in ldt_Tbls.Rows)
            {
                if (string.Equals(dr["TABLE_NAME"].ToString(), ps_TableName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The display columns of a material or option list as the report reads them: xQty (the
        /// quantity as text), xModel (the model name kept in ModelCD), Item (the kind's name of
        /// M_MaterialList), xWHD and xWeight (a material line's dimension and weight, as
        /// PipingRecalc_Form stores them for the controllers) and xPpDia (a pipe's diameter, read
        /// as get_BranchiKitKinds reads it, so pipes sort by size; other kinds 100000, after the
        /// pipes).
        /// </summary>
        public void AddxQrtyinMarerialList(DataTable p_dtTbl)
        {
            if (p_dtTbl == null || !p_dtTbl.Columns.Contains("Quantity"))
            {
                return;
            }
            foreach (string ls_Col in new string[] { "xQty", "xModel", "Item", "xWHD", "xWeight" })
            {
                if (!p_dtTbl.Columns.Contains(ls_Col))
                {
                    p_dtTbl.Columns.Add(ls_Col, typeof(string));
                }
            }
            if (!p_dtTbl.Columns.Contains("xPpDia"))
            {
                p_dtTbl.Columns.Add("xPpDia", typeof(double));
            }
            NewVRF.Modure.UnitConversion lo_UC = new NewVRF.Modure.UnitConversion();
            foreach (DataRow dr in p_dtTbl.Rows)
            {
                dr["xQty"] = dr["Quantity"].ToString();
                dr["xModel"] = dr["ModelCD"].ToString();
                string ls_Item;
                get_MaterialListMsg(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Material_Kind"].ToString()), out ls_Item);
                dr["Item"] = ls_Item;
                if (p_dtTbl.Columns.Contains("Dimention"))
                {
                    dr["xWHD"] = dr["Dimention"].ToString();
                    dr["xWeight"] = dr["Weight"].ToString();
                }
                double ld_Dia = 100000d;
                if (dr["Material_Kind"].ToString() == "5")
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) != 0)
                    {
                        ld_Dia = lo_UC.fraction2decimal(dr["ModelCD"].ToString());
                    }
                    else if (!double.TryParse(dr["ModelCD"].ToString(), out ld_Dia))
                    {
                        ld_Dia = 0;
                    }
                }
                dr["xPpDia"] = ld_Dia;
            }
        }

        /// <summary>
        /// Adds one drawing item to T_DXF: its four points, four data strings and four
        /// parameters go to PosX_1..4, PosY_1..4, Data1..4 and Param1..4 (as the DXF output
        /// reads them).
        /// </summary>
        public int Ins_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind, long pi_SeqNo, int pi_ItemKind,
                             double[] pd_PosX, double[] pd_PosY, string[] ps_Data, int[] pi_Param)
        {
            object[] lo_Values = new object[5 + 16];
            lo_Values[0] = ps_Outdr_Index;
            lo_Values[1] = ps_Series;
            lo_Values[2] = pi_DXFKind;
            lo_Values[3] = pi_SeqNo;
            lo_Values[4] = pi_ItemKind;
            for (int i = 0; i < 4; i++)
            {
                lo_Values[5 + i] = pd_PosX[i];
                lo_Values[9 + i] = pd_PosY[i];
                lo_Values[13 + i] = ps_Data[i];
                lo_Values[17 + i] = pi_Param[i];
            }
            return executeQuery("INSERT INTO T_DXF (Outdr_Index, Series, DXFKind, SeqNo, ItemKind, PosX_1, PosX_2, PosX_3, PosX_4, " +
                                "PosY_1, PosY_2, PosY_3, PosY_4, Data1, Data2, Data3, Data4, Param1, Param2, Param3, Param4) " +
                                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", lo_Values);
        }

        public int Delete_T_DXF(int pi_DXFKind) { return deleteRows("T_DXF", new string[] { "DXFKind" }, pi_DXFKind.ToString()); }

        /// <summary>
        /// Runs a SELECT with its values as ? parameters and returns a copy named ps_TableName
        /// (an empty table when the query fails).
        /// </summary>
        protected DataTable selectRows(string ps_Sql, string ps_TableName, params object[] po_Values)
        {
            DataTable ldt_Ret = new DataTable(ps_TableName);
            try
            {
                int li_Ret = 0;
                if (cnnect == null || cnnect.State.ToString() != "Open")
                {
                    li_Ret = MDB_Open();
                }
                if (li_Ret == 0)
                {
                    OleDbCommand cmd = new OleDbCommand(ps_Sql, cnnect);
                    foreach (object lo_Value in po_Values)
                    {
                        cmd.Parameters.AddWithValue("?", lo_Value ?? DBNull.Value);
                    }
                    OleDbDataAdapter adp = new OleDbDataAdapter(cmd);
                    adp.Fill(ldt_Ret);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "selectRows Err[" + ex.Message + "] : " + ps_Sql);
            }
            return ldt_Ret;
        }

        /// <summary>
        /// Writes each row of p_Tbl to ps_Table in place of the row with the same key values.
        /// </summary>
        private int upInsertRows(string ps_Table, string[] ps_Keys, DataTable p_Tbl)
        {
            int li_Ret = 0;
            if (p_Tbl == null)
            {
                return 0;
            }
            foreach (DataRow dr in p_Tbl.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                string[] ls_Values = new string[ps_Keys.Length];
                for (int i = 0; i < ps_Keys.Length; i++)
                {
                    ls_Values[i] = dr[ps_Keys[i]].ToString();
                }
                if (deleteRows(ps_Table, ps_Keys, ls_Values) < 0 || insertRow(ps_Table, dr) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        // ---- unit and pipe-length error lists (read back by get_UnitError and Q_PipeLngthErr) ----

        public int Delete_T_UnitErr() { return executeQuery("DELETE FROM T_UnitErr"); }

        /// <summary>
        /// Records that unit pi_UnitIndex of kind pi_UnitKind has the error whose text is message
        /// pi_Msg_No.
        /// </summary>
        public int Ins_T_UnitErr(int pi_Msg_No, int pi_UnitKind, int pi_UnitIndex)
        {
            return executeQuery("INSERT INTO T_UnitErr (Msg_No, UnitKind, UnitIndex) VALUES (?, ?, ?)", pi_Msg_No, pi_UnitKind, pi_UnitIndex);
        }

        /// <summary>
        /// The recorded unit errors with their message text; UnitName and Unit_Msg are left empty
        /// for the caller to fill.
        /// </summary>
        public DataTable get_UnitError()
        {
            return selectRows("SELECT '' AS Unit_Msg, '' AS UnitName, M_Language.Message, T_UnitErr.UnitKind, T_UnitErr.UnitIndex, T_UnitErr.Msg_No " +
                              "FROM T_UnitErr LEFT JOIN M_Language ON T_UnitErr.Msg_No = M_Language.Msg_No ORDER BY T_UnitErr.UnitIndex", "T_UnitErr");
        }

        public int Delete_T_PpLengthErr() { return executeQuery("DELETE FROM T_PpLengthErr"); }

        public int Delete_T_PpLengthErr(int pi_ErrKind) { return executeQuery("DELETE FROM T_PpLengthErr WHERE ErrKind = ?", pi_ErrKind); }

        /// <summary>
        /// Records a pipe-length error of kind pi_ErrKind on unit pi_UnitIndex of kind pi_UnitKind;
        /// ps_PPLimit is the limit the message shows.
        /// </summary>
        public int Ins_PpLengthErr(int pi_ErrKind, int pi_UnitKind, int pi_UnitIndex, string ps_PPLimit)
        {
            return executeQuery("INSERT INTO T_PpLengthErr (ErrKind, UnitKind, UnitIndex, PPLimit) VALUES (?, ?, ?, ?)", pi_ErrKind, pi_UnitKind, pi_UnitIndex, ps_PPLimit);
        }

        // ---- masters ----

        public DataTable Get_M_OptionKind() { return selectRows("SELECT * FROM M_OptionKind", "M_OptionKind"); }

        public DataTable Get_M_OptionKind(string ps_Optn_Kind) { return selectRows("SELECT * FROM M_OptionKind WHERE Optn_Kind = ?", "M_OptionKind", ps_Optn_Kind); }

        public DataTable Get_M_Option() { return selectRows("SELECT * FROM M_Option", "M_Option"); }

        public DataTable Get_M_Option(string ps_Optn_ID) { return selectRows("SELECT * FROM M_Option WHERE Optn_ID = ?", "M_Option", ps_Optn_ID); }

        public DataTable Get_M_Indr_Select(string ps_Series, string ps_INDR_Type)
        {
            return selectRows("SELECT * FROM M_Indr_Select WHERE Series = ? And INDR_Type = ? ORDER BY Select_Order", "M_Indr_Select", ps_Series, ps_INDR_Type);
        }

        public DataTable get_M_Indr_Select_SN(string ps_Series, string ps_Refg_Kind, string ps_INDR_Type)
        {
            return selectRows("SELECT * FROM M_Indr_Select_SN WHERE Series = ? And Refg_Kind = ? And INDR_Type = ? ORDER BY Select_Order", "M_Indr_Select_SN", ps_Series, ps_Refg_Kind, ps_INDR_Type);
        }

        /// <summary>
        /// The fan performance rows of one fan table, in order of static pressure.
        /// </summary>
        public DataTable Get_M_FanPfm_OrderPress(string ps_Series, string ps_Fun_ID)
        {
            return selectRows("SELECT * FROM M_FanPfm WHERE Series = ? And Fun_ID = ? ORDER BY StcPress", "M_FanPfm", ps_Series, ps_Fun_ID);
        }

        /// <summary>
        /// The air flow of a fan table at static pressure pd_StcPress, on the line between the two
        /// table rows around it. False when the table has no such pair.
        /// </summary>
        public bool Get_FunAirFlow(string ps_Series, string ps_Fun_ID, double pd_StcPress, out double pd_Flow)
        {
            pd_Flow = 0;
            DataTable dt1 = Get_FanSpecInfoByOrder(ps_Series, ps_Fun_ID, pd_StcPress.ToString(), 1);
            DataTable dt2 = Get_FanSpecInfoByOrder(ps_Series, ps_Fun_ID, pd_StcPress.ToString(), 2);
            if (dt1 == null || dt2 == null || dt1.Rows.Count == 0 || dt2.Rows.Count == 0)
            {
                return false;
            }
            double ESP1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt1.Rows[0]["StcPress"].ToString());
            double ARL1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt1.Rows[0]["AirFlow"].ToString());
            double ESP2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt2.Rows[0]["StcPress"].ToString());
            double ARL2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt2.Rows[0]["AirFlow"].ToString());
            pd_Flow = ClsSTC_GLB.STC_GLB.LineApproximation(ESP1, ESP2, ARL1, ARL2, pd_StcPress);
            return true;
        }

        public DataTable Get_M_TotalizationConv() { return selectRows("SELECT * FROM M_TotalizationConv", "M_TotalizationConv"); }

        /// <summary>
        /// The latest OutDay and OutCnt stored in T_TotalizationUnit (first row).
        /// </summary>
        public DataTable Get_OutCnt_T_TotalizationUnit()
        {
            return selectRows("SELECT OutDay, OutCnt FROM T_TotalizationUnit ORDER BY OutDay DESC, OutCnt DESC", "T_TotalizationUnit");
        }

        // ---- user option masters ----

        /// <summary>
        /// Empties the user option masters (large, middle, small and the options).
        /// </summary>
        public int Delete_M_UserOption()
        {
            int li_Ret = 0;
            foreach (string ls_Table in new string[] { "M_Uoption", "M_Uoption_Small", "M_Uoption_Middle" })
            {
                if (executeQuery("DELETE FROM " + ls_Table) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        public int Ins_M_Uoption(DataTable p_dtTbl, bool pb_Flg) { return insertRows("M_Uoption", null, p_dtTbl); }

        public int Ins_M_Uoption_Middle(DataTable p_dtTbl, bool pb_Flg) { return insertRows("M_Uoption_Middle", null, p_dtTbl); }

        public int Ins_M_Uoption_Small(DataTable p_dtTbl, bool pb_Flg) { return insertRows("M_Uoption_Small", null, p_dtTbl); }

        public int UpInsert_M_Uoption(DataTable p_dtTbl) { return upInsertRows("M_Uoption", new string[] { "Uoption_LNo", "Uoption_MNo", "Uoption_SNo", "Uoption_No" }, p_dtTbl); }

        public int UpInsert_M_Uoption_Middle(DataTable p_dtTbl) { return upInsertRows("M_Uoption_Middle", new string[] { "Uoption_LNo", "Uoption_MNo" }, p_dtTbl); }

        public int UpInsert_M_Uoption_Small(DataTable p_dtTbl) { return upInsertRows("M_Uoption_Small", new string[] { "Uoption_LNo", "Uoption_MNo", "Uoption_SNo" }, p_dtTbl); }

        // ---- basic info ----

        public int Delete_D_BasicInfo(int pi_xIndex) { return executeQuery("DELETE FROM D_BasicInfo WHERE xIndex = ?", pi_xIndex); }

        public int UpInsert_D_BasicInfo(DataTable p_dtTbl) { return upInsertRows("D_BasicInfo", new string[] { "xIndex" }, p_dtTbl); }

        // ---- DX kit connections ----

        /// <summary>
        /// Removes the DX kit connection master rows of one IndexID; 0 removes them all.
        /// </summary>
        public int Delete_DXK_CnctUnt(int pi_IndexID)
        {
            if (pi_IndexID == 0)
            {
                return executeQuery("DELETE FROM M_DXK_CnctUnt");
            }
            return executeQuery("DELETE FROM M_DXK_CnctUnt WHERE IndexID = ?", pi_IndexID);
        }

        // ---- rooms ----

        /// <summary>
        /// Writes the room grid's table to D_Room: rows deleted in the grid are removed, the others
        /// replace the stored row of the same floor and room.
        /// </summary>
        public int UpInsert_D_Room(DataTable p_dtTbl)
        {
            int li_Ret = 0;
            if (p_dtTbl == null)
            {
                return 0;
            }
            DataTable ldt_Del = p_dtTbl.GetChanges(DataRowState.Deleted);
            if (ldt_Del != null)
            {
                ldt_Del.RejectChanges();
                foreach (DataRow dr in ldt_Del.Rows)
                {
                    if (executeQuery("DELETE FROM D_Room WHERE FloorIndex = ? And RoomIndex = ?", dr["FloorIndex"], dr["RoomIndex"]) < 0)
                    {
                        li_Ret = -1;
                    }
                }
            }
            if (upInsertRows("D_Room", new string[] { "FloorIndex", "RoomIndex" }, p_dtTbl) < 0)
            {
                li_Ret = -1;
            }
            return li_Ret;
        }

        /// <summary>
        /// Takes the indoor units out of the rooms that were deleted in the room grid's table.
        /// </summary>
        public int Delete_D_RoomIndoor_Room(DataTable p_dtTbl)
        {
            int li_Ret = 0;
            DataTable ldt_Del = p_dtTbl == null ? null : p_dtTbl.GetChanges(DataRowState.Deleted);
            if (ldt_Del == null)
            {
                return 0;
            }
            ldt_Del.RejectChanges();
            foreach (DataRow dr in ldt_Del.Rows)
            {
                if (executeQuery("DELETE FROM D_RoomIndoor WHERE FloorIndex = ? And RoomIndex = ?", dr["FloorIndex"], dr["RoomIndex"]) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Fills p_Has with each outdoor unit (Outdr_Index) of the series and whether it holds a
        /// future unit (INDR_Type 30010).
        /// </summary>
        public void Check_Has_D_IndoorFuture(string ps_Series, ref System.Collections.Generic.Dictionary<int, bool> p_Has)
        {
            p_Has.Clear();
            DataTable dt = selectRows("SELECT Outdr_Index, INDR_Type FROM D_Indoor WHERE Series = ?", "D_Indoor", ps_Series);
            foreach (DataRow dr in dt.Rows)
            {
                int li_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                bool lb_Future = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)enm_IndrType.Future_Unit;
                p_Has[li_Outdr_Index] = (p_Has.ContainsKey(li_Outdr_Index) && p_Has[li_Outdr_Index]) || lb_Future;
            }
        }

        /// <summary>
        /// The indoor units placed in rooms of outdoor units with refrigerant ps_Ref, with the
        /// unit type's position (M_IndrType.INDR_Posion), the model's HasGasSensor and the room's
        /// Area and SafetyZone. With
        /// pi_INDR_Index only that unit's rows.
        /// </summary>
        public DataTable get_D_RoomIndoorModel(string ps_Series, string ps_Ref, int pi_INDR_Index = 0)
        {
            string ls_Sql = "SELECT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Indoor.INDR_Index, D_Indoor.Outdr_Index, "
                          + "D_Indoor.INDR_Model, D_Indoor.INDR_Type, D_Indoor.FutureFlag, M_IndrType.INDR_Posion, M_Indoor.HasGasSensor, D_Room.Area, D_Room.SafetyZone "
                          + "FROM (((D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) "
                          + "ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index)) "
                          + "LEFT JOIN M_IndrType ON (D_Indoor.Series = M_IndrType.Series) AND (D_Indoor.INDR_Type = M_IndrType.INDR_Type)) "
                          + "LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model) "
                          + "LEFT JOIN D_Room ON (D_RoomIndoor.FloorIndex = D_Room.FloorIndex) AND (D_RoomIndoor.RoomIndex = D_Room.RoomIndex) "
                          + "WHERE D_RoomIndoor.Series = ? AND D_Outdoor.Refrigerant = ?";
            if (pi_INDR_Index > 0)
            {
                return selectRows(ls_Sql + " AND D_Indoor.INDR_Index = ?", "RoomIndoorModel", ps_Series, ps_Ref, pi_INDR_Index);
            }
            return selectRows(ls_Sql, "RoomIndoorModel", ps_Series, ps_Ref);
        }

        /// <summary>
        /// The position kind (INDR_Posion) of an indoor unit type; 0 when the type is not found.
        /// </summary>
        public int Get_M_IndrTypeIndrPotion(string ps_Series, string ps_INDR_Type)
        {
            DataTable dt = selectRows("SELECT INDR_Posion FROM M_IndrType WHERE Series = ? And INDR_Type = ?", "M_IndrType", ps_Series, ps_INDR_Type);
            return dt.Rows.Count == 0 ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["INDR_Posion"].ToString());
        }

        // ---- shut-off valves and outdoor-to-indoor totals (Outdr_Index 0 / pb_All: every outdoor unit) ----

        public DataTable get_D_ShutOff(int pi_Outdr_Index)
        {
            if (pi_Outdr_Index == 0)
            {
                return selectRows("SELECT * FROM D_ShutOff", "D_ShutOff");
            }
            return selectRows("SELECT * FROM D_ShutOff WHERE Outdr_Index = ?", "D_ShutOff", pi_Outdr_Index);
        }

        /// <summary>
        /// Stores the valve table of one outdoor unit in place of its earlier rows.
        /// </summary>
        public int Ins_D_ShutOff(DataTable p_dtTbl, int pi_Outdr_Index)
        {
            if (pi_Outdr_Index == 0)
            {
                executeQuery("DELETE FROM D_ShutOff");
            }
            else
            {
                executeQuery("DELETE FROM D_ShutOff WHERE Outdr_Index = ?", pi_Outdr_Index);
            }
            return insertRows("D_ShutOff", null, p_dtTbl);
        }

        public DataTable Get_D_OutdrIndrTotalDistances(bool pb_All, string ps_Outdr_Index)
        {
            if (pb_All)
            {
                return selectRows("SELECT * FROM D_OutdtIndrTotal", "D_OutdtIndrTotal");
            }
            return selectRows("SELECT * FROM D_OutdtIndrTotal WHERE Outdr_Index = ?", "D_OutdtIndrTotal", ps_Outdr_Index);
        }

        public int Del_D_OutdtIndrTotal(string ps_Outdr_Index) { return deleteRows("D_OutdtIndrTotal", new string[] { "Outdr_Index" }, ps_Outdr_Index); }

        /// <summary>
        /// The total pipe length from the outdoor unit to one indoor unit, in m and ft.
        /// </summary>
        public int Ins_D_OutdtIndrTotal(string ps_Outdr_Index, string ps_INDR_Index, string ps_INDR_Model, double pd_Plength, double pd_Plength_ft)
        {
            return executeQuery("INSERT INTO D_OutdtIndrTotal (Outdr_Index, Indr_Index, Indr_Model, Plength, Plength_ft) VALUES (?, ?, ?, ?, ?)",
                                ps_Outdr_Index, ps_INDR_Index, ps_INDR_Model, pd_Plength, pd_Plength_ft);
        }

        public int Ins_D_OutdtIndrTotal(bool pb_All, DataTable p_dtTbl)
        {
            if (pb_All)
            {
                executeQuery("DELETE FROM D_OutdtIndrTotal");
            }
            return insertRows("D_OutdtIndrTotal", null, p_dtTbl);
        }

        // ---- pipe lengths and indoor models ----

        /// <summary>
        /// Adds pd_Plength of pipe of diameter ps_PipeDia; pi_Pipe_Kind 1 is gas, 2 liquid and 3
        /// discharge.
        /// </summary>
        public int Ins_T_PipeLength(string ps_Outdr_Index, string ps_Series, int pi_Pipe_Kind, string ps_PipeDia, double pd_Plength)
        {
            return executeQuery("INSERT INTO T_PipeLength (Outdr_Index, Series, Pipe_Kind, PipeDia, xPipeDia, Plength) VALUES (?, ?, ?, ?, ?, ?)",
                                ps_Outdr_Index, ps_Series, pi_Pipe_Kind, ps_PipeDia, StdPipeDia(ps_PipeDia), pd_Plength);
        }

        /// <summary>
        /// The MCA of an indoor model (0 when the model is not found).
        /// </summary>
        public double get_MCA(string ps_INDR_Model)
        {
            DataTable dt = selectRows("SELECT MCA FROM M_Indoor WHERE INDR_Model = ?", "M_Indoor", ps_INDR_Model);
            return dt.Rows.Count == 0 ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MCA"].ToString());
        }

        /// <summary>
        /// The breaker of an indoor model ("" when the model is not found).
        /// </summary>
        public string get_IndoorBreaker(string ps_INDR_Model)
        {
            DataTable dt = selectRows("SELECT Breaker FROM M_Indoor WHERE INDR_Model = ?", "M_Indoor", ps_INDR_Model);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0]["Breaker"].ToString();
        }

        /// <summary>
        /// How many of the given indoor models have a built-in gas sensor.
        /// </summary>
        public int GetIndoorWithGasSensorCount(System.Collections.Generic.List<string> p_Models)
        {
            if (p_Models == null || p_Models.Count == 0)
            {
                return 0;
            }
            string ls_Marks = string.Join(", ", System.Linq.Enumerable.Repeat("?", p_Models.Count));
            DataTable dt = selectRows("SELECT INDR_Model FROM M_Indoor WHERE HasGasSensor = 1 And INDR_Model IN (" + ls_Marks + ")", "M_Indoor", p_Models.ToArray());
            return dt.Rows.Count;
        }

        // ---- altitude ----

        public DataTable Get_M_Altitude() { return selectRows("SELECT * FROM M_Altitude", "M_Altitude"); }

        /// <summary>
        /// The altitude factor for refrigerant ps_Refg_Kind at altitude pd_Halt: that of the
        /// lowest table altitude at or above it; 1 when there is none.
        /// </summary>
        public double Get_AltitudeAF(string ps_Refg_Kind, double pd_Halt)
        {
            DataTable dt = selectRows("SELECT AF FROM M_Altitude WHERE Refg_Kind = ? And Halt >= ? ORDER BY Halt", "M_Altitude", ps_Refg_Kind, pd_Halt);
            return dt.Rows.Count == 0 ? 1 : ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["AF"].ToString());
        }

        // ---- user options, temporary outdoor table ----

        /// <summary>
        /// Inserts the user option rows; with pb_All the table is emptied first (a project being
        /// loaded replaces every outdoor unit's options).
        /// </summary>
        public int Ins_D_UserOption(DataTable p_dtTbl, bool pb_All)
        {
            if (pb_All)
            {
                executeQuery("DELETE FROM D_UserOption");
            }
            return insertRows("D_UserOption", null, p_dtTbl);
        }

        public int Ins_T_Outdoor(DataTable p_dtTbl, string ps_Series) { return insertRows("T_Outdoor", null, p_dtTbl); }

        // ---- estimate tables, operators, networks ----

        /// <summary>
        /// Each unit price row updates the stored row with the same key (Material_Kind, Series,
        /// MDB_Kind, Unit_ID, SrchKy1..3, Currency_No) or is added when there is none.
        /// </summary>
        public int UpInsert_D_Est_UnitPrice(DataTable p_dtTbl)
        {
            int li_Ret = 0;
            if (p_dtTbl == null)
            {
                return 0;
            }
            foreach (DataRow dr in p_dtTbl.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                DataTable dt = selectRows("SELECT Unit_ID FROM D_Est_UnitPrice WHERE Material_Kind = ? And Series = ? And MDB_Kind = ? And Unit_ID = ? " +
                                          "And SrchKy1 = ? And SrchKy2 = ? And SrchKy3 = ? And Currency_No = ?", "D_Est_UnitPrice",
                                          dr["Material_Kind"], dr["Series"].ToString(), dr["MDB_Kind"], dr["Unit_ID"].ToString(),
                                          dr["SrchKy1"].ToString(), dr["SrchKy2"].ToString(), dr["SrchKy3"].ToString(), dr["Currency_No"]);
                int li_Res = dt.Rows.Count > 0 ? Update_D_Est_UnitPrice(dr) : insertRow("D_Est_UnitPrice", dr);
                if (li_Res < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        public int UpInsert_D_Est_DispInfo(DataTable p_dtTbl) { return upInsertRows("D_Est_DispInfo", new string[] { "ItemNo" }, p_dtTbl); }

        /// <summary>
        /// The operator rows (by xIndex) are replaced by those of the table.
        /// </summary>
        public int Update_D_Operator(DataTable p_dtTbl) { return upInsertRows("D_Operator", new string[] { "xIndex" }, p_dtTbl); }

        /// <summary>
        /// Adds one network row. The callers clear the series' (or every) network rows first.
        /// </summary>
        public int UpInsert_D_Network(DataRow p_dtRow) { return insertRow("D_Network", p_dtRow); }

        /// <summary>
        /// Adds one network detail row. The callers clear the series' (or every) rows first.
        /// </summary>
        public int UpInsert_D_NetworkDetail(DataRow p_dtRow) { return insertRow("D_NetworkDetail", p_dtRow); }

        // ---- preference, current info, masters ----

        /// <summary>
        /// Stores the preference row in use (Utils._dtPrefernce) as the Preference table that
        /// Get_Preference reads.
        /// </summary>
        public int Ins_Preference()
        {
            if (executeQuery("DELETE FROM Preference") < 0)
            {
                return -1;
            }
            return insertRows("Preference", null, Utils._dtPrefernce);
        }

        /// <summary>
        /// Stores one D_CurrentInfo item (integer, text and number) in place of the earlier one of
        /// the same Item_Kind.
        /// </summary>
        public int UpInsert_D_CurrentInfo(int pi_Item_Kind, int pi_Int_Item, string ps_Str_Item, double pd_Dbl_Item)
        {
            if (executeQuery("DELETE FROM D_CurrentInfo WHERE Item_Kind = ?", pi_Item_Kind) < 0)
            {
                return -1;
            }
            return executeQuery("INSERT INTO D_CurrentInfo (Item_Kind, Int_Item, Str_Item, Dbl_Item) VALUES (?, ?, ?, ?)", pi_Item_Kind, pi_Int_Item, ps_Str_Item, pd_Dbl_Item);
        }

        /// <summary>
        /// Every row of the master table ps_TableName.
        /// </summary>
        public DataTable Get_MasterData(string ps_TableName) { return selectRows("SELECT * FROM " + ps_TableName, ps_TableName); }

        /// <summary>
        /// The M_Outdoor spec row of an outdoor model of series ps_Series (model codes do not
        /// repeat across series, so the model alone finds it, as in Get_OutdoorSpec).
        /// </summary>
        public DataTable Get_OutdoorSpec_S(int pi_OutDR_Model, string ps_Series)
        {
            return selectRows("SELECT * FROM M_Outdoor WHERE OutDR_Model = ?", "M_Outdoor", pi_OutDR_Model);
        }

        // ---- shut-off valve checks, rooms, connections ----

        /// <summary>
        /// The sum of the capacities (INDR_ModelCD) of the given indoor models; a model listed
        /// twice counts twice.
        /// </summary>
        public double GetIndoorTotalCapacity(string[] ps_Models)
        {
            double ld_Capa = 0;
            if (ps_Models == null)
            {
                return 0;
            }
            foreach (string ls_Model in ps_Models)
            {
                DataTable dt = selectRows("SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = ?", "M_Indoor", ls_Model);
                if (dt.Rows.Count > 0)
                {
                    ld_Capa += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_ModelCD"].ToString());
                }
            }
            return ld_Capa;
        }

        /// <summary>
        /// The shut-off valve check parameters of an outdoor type (M_OutdrType): the indoor-unit
        /// leak coefficient (RefCoefIU, pd_Default when the table has none) and whether the
        /// indoor units are checked (ChkOnIndr). False when the type is not in the table.
        /// </summary>
        public bool GetShutOffCheckParameter(int pi_OutDR_Type, double pd_Default, out double pd_RefCoefIU, out int pi_ChkOnIndr)
        {
            pd_RefCoefIU = pd_Default;
            pi_ChkOnIndr = 0;
            DataTable dt = selectRows("SELECT * FROM M_OutdrType WHERE OutDR_Type = ?", "M_OutdrType", pi_OutDR_Type);
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            if (dt.Columns.Contains("RefCoefIU") && dt.Rows[0]["RefCoefIU"] != DBNull.Value)
            {
                pd_RefCoefIU = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["RefCoefIU"].ToString());
            }
            if (dt.Columns.Contains("ChkOnIndr"))
            {
                pi_ChkOnIndr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["ChkOnIndr"].ToString());
            }
            return true;
        }

        /// <summary>
        /// The room of an indoor unit for the valve height check: its area, height, the unit's
        /// installation height (H0) and the valve's height (ShutoffDeviceHeight). Exist is false
        /// when the unit is in no room.
        /// </summary>
        public Modure.DrawPiping.SafetyHeight RoomArea2(string ps_Series, string ps_INDR_Index)
        {
            Modure.DrawPiping.SafetyHeight sh = new Modure.DrawPiping.SafetyHeight();
            DataTable dt = selectRows("SELECT D_Room.Area, D_Room.Height, D_Room.H0, D_Room.ShutoffDeviceHeight FROM D_RoomIndoor INNER JOIN D_Room " +
                                      "ON (D_RoomIndoor.FloorIndex = D_Room.FloorIndex) AND (D_RoomIndoor.RoomIndex = D_Room.RoomIndex) " +
                                      "WHERE D_RoomIndoor.Series = ? AND D_RoomIndoor.INDR_Index = ?", "D_Room", ps_Series, ps_INDR_Index);
            if (dt.Rows.Count > 0)
            {
                sh.Exist = true;
                sh.Area = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Area"].ToString());
                sh.Room_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Height"].ToString());
                sh.Indr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["H0"].ToString());
                sh.Shutoff_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ShutoffDeviceHeight"].ToString());
            }
            return sh;
        }

        /// <summary>
        /// The option kind of the indoor model whose M_OptionKind.R32Safe is pe_R32Safe (0 when
        /// the model has none).
        /// </summary>
        public int Get_OptnKind_R32Safe(string ps_Series, string ps_INDR_Model, enm_R32Safe pe_R32Safe)
        {
            DataTable dt = selectRows("SELECT M_Option.Optn_Kind FROM (M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID) " +
                                      "INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind " +
                                      "WHERE M_OPtionCntrl.Series = ? AND M_OPtionCntrl.INDR_Model = ? AND M_OptionKind.R32Safe = ?", "M_Option",
                                      ps_Series, ps_INDR_Model, (int)pe_R32Safe);
            return dt.Rows.Count == 0 ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["Optn_Kind"].ToString());
        }

        /// <summary>
        /// The low connection limits (INDR_Type, LowLimit) of a switching outdoor model.
        /// </summary>
        public DataTable Get_M_Connect_Low(string ps_Series, int pi_OutDR_Model)
        {
            return selectRows("SELECT * FROM M_Connect_Low WHERE Series = ? And OutDR_Model = ?", "M_Connect_Low", ps_Series, pi_OutDR_Model);
        }

        /// <summary>
        /// Stores an outdoor unit's actual pipe length (ActPLength).
        /// </summary>
        public int Update_ActualPipe_ML(string ps_Series, string ps_Outdr_Index, double pd_Length)
        {
            return executeQuery("UPDATE D_Outdoor SET ActPLength = ? WHERE Series = ? And Outdr_Index = ?", pd_Length, ps_Series, ps_Outdr_Index);
        }

        // ---- material lists of the recalculation ----

        /// <summary>
        /// One material line of an outdoor system: the unit it belongs to ("9999" for the system
        /// itself), its kind, unit/model codes, quantity, type and sort key.
        /// </summary>
        public int Ins_T_MaterialDetail(string ps_Outdr_Index, string ps_Series, string ps_INDR_Index, int pi_Material_Kind,
                                        string ps_UnitCD, string ps_ModelCD, double pd_Quantity, string ps_TypeNo, double pd_SortSingle)
        {
            return executeQuery("INSERT INTO T_MaterialDetail (Outdr_Index, Series, INDR_Index, Material_Kind, UnitCD, ModelCD, Quantity, TypeNo, SortSingle) " +
                                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                                ps_Outdr_Index, ps_Series, ps_INDR_Index, pi_Material_Kind, ps_UnitCD, ps_ModelCD, pd_Quantity, ps_TypeNo, pd_SortSingle);
        }

        /// <summary>
        /// One line of the summed material list, with its type name, type number and sort order.
        /// </summary>
        public int Ins_T_MaterialList(string ps_Series, int pi_Material_Kind, string ps_UnitCD, string ps_ModelCD, double pd_Quantity,
                                      string ps_Type, int pi_TypeNo, string ps_DispOrder)
        {
            return executeQuery("INSERT INTO T_MaterialList (Series, Material_Kind, UnitCD, ModelCD, Quantity, Type, TypeNo, DispOrder) " +
                                "VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                                ps_Series, pi_Material_Kind, ps_UnitCD, ps_ModelCD, pd_Quantity, ps_Type, pi_TypeNo, ps_DispOrder);
        }

        /// <summary>
        /// One controller line of the material list, with its message, dimension and weight.
        /// </summary>
        public int Ins_T_MaterialList(string ps_Series, int pi_Material_Kind, string ps_UnitCD, string ps_ModelCD, double pd_Quantity,
                                      string ps_Type, string ps_Dimention, string ps_Weight)
        {
            return executeQuery("INSERT INTO T_MaterialList (Series, Material_Kind, UnitCD, ModelCD, Quantity, Type, Dimention, Weight) " +
                                "VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                                ps_Series, pi_Material_Kind, ps_UnitCD, ps_ModelCD, pd_Quantity, ps_Type, ps_Dimention, ps_Weight);
        }

        /// <summary>
        /// The diameter of one pipe (kind 1 gas, 2 liquid) of unit pi_CnectOrder at stage pi_Dan
        /// (-1: the run to the unit), with the length of its pipe row (0 without one).
        /// </summary>
        public int Ins_T_PipeDiaLength(string ps_Outdr_Index, string ps_Series, int pi_CnectOrder, int pi_Dan, int pi_Pipe_Kind,
                                       string ps_PipeDia, DataRow p_PipeRow)
        {
            double ld_Plength = 0;
            if (p_PipeRow != null && p_PipeRow.Table.Columns.Contains("Plength"))
            {
                ld_Plength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_PipeRow["Plength"].ToString());
            }
            return executeQuery("INSERT INTO T_PipeDiaLength (Outdr_Index, Series, CnectOrder, Dan, Pipe_Kind, PipeDia, Plength) VALUES (?, ?, ?, ?, ?, ?, ?)",
                                ps_Outdr_Index, ps_Series, pi_CnectOrder, pi_Dan, pi_Pipe_Kind, ps_PipeDia, ld_Plength);
        }

        /// <summary>
        /// Stores the number of controllers pi_CntrllrID of the series and its protect flag, in
        /// place of the earlier row.
        /// </summary>
        public int Ins_ControllerInfo(int pi_CntrllrID, int pi_CntrllrNos, string ps_Series, int pi_PrtctFlag)
        {
            if (executeQuery("DELETE FROM D_Controllers WHERE CntrllrID = ? And Series = ?", pi_CntrllrID, ps_Series) < 0)
            {
                return -1;
            }
            return executeQuery("INSERT INTO D_Controllers (CntrllrID, Series, CntrllrNos, PrtctFlag) VALUES (?, ?, ?, ?)",
                                pi_CntrllrID, ps_Series, pi_CntrllrNos, pi_PrtctFlag);
        }

        /// <summary>
        /// Writes the values of p_Row into the row of ps_Table found by its key columns: every
        /// column of p_Row that ps_Table has, other than the keys and those in ps_Skip.
        /// </summary>
        private int updateRow(string ps_Table, string[] ps_Keys, DataRow p_Row, params string[] ps_Skip)
        {
            DataTable ldt_Cols = null;
            if (executeSelectQuery("SELECT * FROM " + ps_Table + " WHERE 1 = 0", ref ldt_Cols) < 0)
            {
                return -1;
            }
            string ls_Set = "";
            System.Collections.Generic.List<object> lo_Values = new System.Collections.Generic.List<object>();
            foreach (DataColumn col in ldt_Cols.Columns)
            {
                if (!p_Row.Table.Columns.Contains(col.ColumnName)
                    || Array.IndexOf(ps_Keys, col.ColumnName) >= 0 || Array.IndexOf(ps_Skip, col.ColumnName) >= 0)
                {
                    continue;
                }
                ls_Set += (ls_Set == "" ? "" : ", ") + "[" + col.ColumnName + "] = ?";
                lo_Values.Add(p_Row[col.ColumnName]);
            }
            releaseDataTable(ref ldt_Cols);
            if (ls_Set == "")
            {
                return 0;
            }
            string ls_Where = "";
            foreach (string ls_Key in ps_Keys)
            {
                ls_Where += (ls_Where == "" ? " WHERE " : " And ") + "[" + ls_Key + "] = ?";
                lo_Values.Add(p_Row[ls_Key]);
            }
            return executeQuery("UPDATE " + ps_Table + " SET " + ls_Set + ls_Where, lo_Values.ToArray());
        }

        /// <summary>
        /// Switches the masters to working voltage pi_voltage: the rows of M_Indoor_change,
        /// M_Outdoor_change, M_Series_change and M_Header_change for that voltage are written into
        /// M_Indoor, M_Outdoor, M_Series and M_Header. -1 when a write fails.
        /// </summary>
        public int Update_voltage_RelatedTable(int pi_voltage)
        {
            int li_Ret = 0;
            object[][] lo_Tables = new object[][]
            {
                new object[] { get_M_Indoor_change(pi_voltage), "M_Indoor", new string[] { "INDR_Model" } },
                new object[] { get_M_Outdoor_change(pi_voltage), "M_Outdoor", new string[] { "OutDR_Model" } },
                new object[] { get_M_Series_change(pi_voltage), "M_Series", new string[] { "Series", "Outdr_Type" } },
                new object[] { get_M_Header_change(pi_voltage), "M_Header", new string[] { "Series", "INDR_ModelCD", "HdrInfo" } },
            };
            foreach (object[] lo_Table in lo_Tables)
            {
                DataTable ldt = (DataTable)lo_Table[0];
                if (ldt == null)
                {
                    return -1;
                }
                foreach (DataRow dr in ldt.Rows)
                {
                    int li_Res = updateRow((string)lo_Table[1], (string[])lo_Table[2], dr, "voltage");
                    if (li_Res < 0)
                    {
                        return -1;
                    }
                    li_Ret += li_Res;
                }
            }
            return li_Ret;
        }

        // ---- power line settings, saving the working data ----

        /// <summary>
        /// Replaces the power line settings of kind pi_kind (0 user default, 1 project, 2 user;
        /// the tables Get_PowerLineInfo reads) with the rows of p_dtTbl.
        /// </summary>
        public int Ins_PowerLineInfo(int pi_kind, DataTable p_dtTbl)
        {
            string ls_Tbl = pi_kind == 1 ? "D_Project_Power" : (pi_kind == 2 ? "M_User_ModfyPower" : "M_Userdefault_Power");
            if (executeQuery("DELETE FROM " + ls_Tbl) < 0)
            {
                return -1;
            }
            return insertRows(ls_Tbl, null, p_dtTbl);
        }

        /// <summary>
        /// Replaces the total power line settings of kind pi_kind (the tables
        /// Get_TotalPowerLineInfo reads) with the rows of p_dtTbl.
        /// </summary>
        public int Ins_TotalPowerLineInfo(int pi_kind, DataTable p_dtTbl)
        {
            string ls_Tbl = pi_kind == 1 ? "D_Project_TtlPower" : (pi_kind == 2 ? "M_User_ModfyTtlPower" : "M_Userdefault_TtlPower");
            if (executeQuery("DELETE FROM " + ls_Tbl) < 0)
            {
                return -1;
            }
            return insertRows(ls_Tbl, null, p_dtTbl);
        }

        /// <summary>
        /// The tables of a series' working data, in the order of Utils._dstOutdoor's tables
        /// (outdoor units, connections, outdoor pipes, indoor pipes, wiring, RB connections) and
        /// of Utils._dstIndoor's (indoor units, indoor options).
        /// </summary>
        private static readonly string[] gs_OutdoorTables = { "D_Outdoor", "D_ConnectInfo", "D_OutdoorPipe", "D_IndoorPipe", "D_Wired", "D_ConnectRBInfo" };
        private static readonly string[] gs_IndoorTables = { "D_Indoor", "D_IndrOption" };

        /// <summary>
        /// Stores the series' working data (Utils._dstOutdoor and Utils._dstIndoor) in place of
        /// the series' stored rows; with pb_All the project row (Utils._dtProject) too.
        /// </summary>
        public int SaveData2MDB(string ps_Series, bool pb_All)
        {
            int li_Ret = 0;
            for (int i = 0; i < gs_OutdoorTables.Length && i < Utils._dstOutdoor.Tables.Count; i++)
            {
                if (insertRows(gs_OutdoorTables[i], ps_Series, Utils._dstOutdoor.Tables[i]) < 0)
                {
                    li_Ret = -1;
                }
            }
            for (int i = 0; i < gs_IndoorTables.Length && i < Utils._dstIndoor.Tables.Count; i++)
            {
                if (insertRows(gs_IndoorTables[i], ps_Series, Utils._dstIndoor.Tables[i]) < 0)
                {
                    li_Ret = -1;
                }
            }
            if (pb_All && Utils._dtProject != null)
            {
                if (executeQuery("DELETE FROM D_Project") < 0 || insertRows("D_Project", null, Utils._dtProject) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Writes the series' working data into the connected database (the multi database
        /// when copying), in place of the series' rows there, with the series' controller counts
        /// (Utils._dtControllers) that the controller screen keeps in the database.
        /// </summary>
        public int ReplaceDataTable2MDB(string ps_Series)
        {
            int li_Ret = SaveData2MDB(ps_Series, false);
            if (insertRows("D_Controllers", ps_Series, Utils._dtControllers) < 0)
            {
                li_Ret = -1;
            }
            return li_Ret;
        }

        /// <summary>
        /// Empties the working-data tables of every series.
        /// </summary>
        public int Delete_AllDataTable()
        {
            int li_Ret = 0;
            foreach (string ls_Tbl in gs_OutdoorTables)
            {
                if (executeQuery("DELETE FROM " + ls_Tbl) < 0)
                {
                    li_Ret = -1;
                }
            }
            foreach (string ls_Tbl in gs_IndoorTables)
            {
                if (executeQuery("DELETE FROM " + ls_Tbl) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Empties the masters that Read_MasterTableMDB reads: the language and the user default
        /// power line settings.
        /// </summary>
        public int Delete_MasterTable()
        {
            int li_Ret = 0;
            foreach (string ls_Tbl in new string[] { "M_Language", "M_Userdefault_Power", "M_Userdefault_TtlPower" })
            {
                if (executeQuery("DELETE FROM " + ls_Tbl) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Writes the masters read by Read_MasterTableMDB (Utils._dtLanguage,
        /// _dtUserdefault_Power, _dtUserdefault_TtlPower) into the connected database.
        /// </summary>
        public int ReplaceMasterTable2MDB()
        {
            int li_Ret = 0;
            if (insertRows("M_Language", null, Utils._dtLanguage) < 0) li_Ret = -1;
            if (insertRows("M_Userdefault_Power", null, Utils._dtUserdefault_Power) < 0) li_Ret = -1;
            if (insertRows("M_Userdefault_TtlPower", null, Utils._dtUserdefault_TtlPower) < 0) li_Ret = -1;
            return li_Ret;
        }

        /// <summary>
        /// The shut-off valve flags (a missing flag counts as 0) of the RB units of the series
        /// and outdoor type with pi_NozzleNos nozzles, each once.
        /// </summary>
        public System.Collections.Generic.List<int> Get_Shut_Off_Valve_Flags(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos)
        {
            System.Collections.Generic.List<int> li_Flags = new System.Collections.Generic.List<int>();
            DataTable dt = selectRows("SELECT Shut_Off_Valve_Flag FROM M_RbUnit WHERE Series = ? And OutDR_Type = ? And NozzleNos = ?", "M_RbUnit",
                                      ps_Series, ps_OutDR_Type, pi_NozzleNos);
            foreach (DataRow dr in dt.Rows)
            {
                int li_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Shut_Off_Valve_Flag"].ToString());
                if (!li_Flags.Contains(li_Flag))
                {
                    li_Flags.Add(li_Flag);
                }
            }
            return li_Flags;
        }

        /// <summary>
        /// The outdoor model's own liquid and gas pipe sizes, in the unit of the Piping
        /// preference (the _ft columns for inch); null when the model or its sizes are not found.
        /// </summary>
        public string[] OutdrPPDia(string ps_OutDR_Model)
        {
            DataTable dt = selectRows("SELECT * FROM M_Outdoor WHERE OutDR_Model = ?", "M_Outdoor", ps_OutDR_Model);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            string ls_ft = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1 ? "_ft" : "";
            string[] ls_Cols = { "PPDia_Liquid" + ls_ft, "PPDia_Gas" + ls_ft };
            string[] ls_Ret = new string[2];
            for (int i = 0; i < ls_Cols.Length; i++)
            {
                if (!dt.Columns.Contains(ls_Cols[i]))
                {
                    return null;
                }
                ls_Ret[i] = dt.Rows[0][ls_Cols[i]].ToString();
            }
            return ls_Ret;
        }

        public DataTable Get_T_TotalizationUnit()
        {
            DataTable ldt_Wrk = null;
            DataTable ldt_Ret = null;
            try
            {
                executeSelectQuery("SELECT * FROM T_TotalizationUnit", ref ldt_Wrk);
                ldt_Ret = ldt_Wrk.Copy();
                releaseDataTable(ref ldt_Wrk);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_T_TotalizationUnit: " + ex.Message.ToString());
            }
            return ldt_Ret;
        }

        /// <summary>
        /// The standard-piping (ASHRAE) result of one outdoor unit: a row per diameter of
        /// pdt_PipeLength (PipeDia, Sum_Plength as Get_Sum_T_PipeLength returns it). The total
        /// refrigerant goes with each row into TotalRefg where the table has that column.
        /// </summary>
        public int Ins_T_PipeLength_Nml(DataRow pdtRowOutr, DataTable pdt_PipeLength, double pd_CalcTotalRefg)
        {
            if (pdtRowOutr == null || pdt_PipeLength == null)
            {
                return 0;
            }
            DataTable ldt = new DataTable("T_PipeLength_Nml");
            ldt.Columns.Add("Outdr_Index", typeof(int));
            ldt.Columns.Add("Series", typeof(string));
            ldt.Columns.Add("PipeDia", typeof(string));
            ldt.Columns.Add("xPipeDia", typeof(double));
            ldt.Columns.Add("Plength", typeof(double));
            ldt.Columns.Add("TotalRefg", typeof(double));
            foreach (DataRow dr in pdt_PipeLength.Rows)
            {
                ldt.Rows.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString()), pdtRowOutr["Series"].ToString(),
                             dr["PipeDia"].ToString(), StdPipeDia(dr["PipeDia"].ToString()),
                             ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Sum_Plength"].ToString()), pd_CalcTotalRefg);
            }
            return insertRows("T_PipeLength_Nml", null, ldt);
        }

        /// <summary>
        /// The line counts (M_RCType.LineNos) of the two remote controllers of an indoor unit, as
        /// Line1 and Line2.
        /// </summary>
        public DataTable Serch_D_Indoor_RCLine(string ps_Series, string ps_INDR_Index)
        {
            return selectRows("SELECT D_Indoor.INDR_Index, D_Indoor.RC1_Type, D_Indoor.RC2_Type, R1.LineNos AS Line1, R2.LineNos AS Line2"
                              + " FROM (D_Indoor LEFT JOIN M_RCType AS R1 ON D_Indoor.RC1_Type = R1.RC_Type)"
                              + " LEFT JOIN M_RCType AS R2 ON D_Indoor.RC2_Type = R2.RC_Type"
                              + " WHERE D_Indoor.Series = ? AND D_Indoor.INDR_Index = ?", "D_Indoor",
                              ps_Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Index));
        }

        /// <summary>
        /// The indoor models of the series that lumping lists: the M_Indoor spec with the type,
        /// in type and selection order, without discontinued models.
        /// </summary>
        public DataTable Get_LumpingIndoorLIst(string ps_Series)
        {
            return selectRows("SELECT M_Indoor.*, M_Indr_Select.INDR_Type, M_Indr_Select.Select_Order"
                              + " FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model"
                              + " WHERE M_Indr_Select.Series = ? AND (M_Indoor.Discon_Flg = 0 OR M_Indoor.Discon_Flg Is Null)"
                              + " ORDER BY M_Indr_Select.INDR_Type, M_Indr_Select.Select_Order", "M_Indoor", ps_Series);
        }

        /// <summary>
        /// Per outdoor unit of the series, the sums over its component units (T_Outdoor rows with
        /// Conpo_No other than 0) of the factory charge (Refrg_FuctOfSum) and the refrigerant
        /// check value (RefgValOfSum).
        /// </summary>
        public DataTable get_T_Outdoor_RefA(string ps_Series)
        {
            return selectRows("SELECT T_Outdoor.Outdr_Index, Sum(M_Outdoor.Refrg_Fuct) AS Refrg_FuctOfSum, Sum(M_Outdoor.RefgVal) AS RefgValOfSum"
                              + " FROM T_Outdoor INNER JOIN M_Outdoor ON T_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model"
                              + " WHERE T_Outdoor.Series = ? AND T_Outdoor.Conpo_No <> 0 GROUP BY T_Outdoor.Outdr_Index", "T_Outdoor", ps_Series);
        }

        /// <summary>
        /// The additional refrigerant of each outdoor unit of the series (piping, stopped modules
        /// and shut-off valves), as PipingRecalc_Form writes it to T_MaterialDetail under
        /// Material_Kind 11 (enm_AddRefrigerantPipeSize).
        /// </summary>
        public DataTable get_RefA_MaterialList(string ps_Series)
        {
            return selectRows("SELECT Outdr_Index, Quantity FROM T_MaterialDetail WHERE Series = ? AND Material_Kind = ?", "T_MaterialDetail",
                              ps_Series, (int)enm_Material_Kind.enm_AddRefrigerantPipeSize);
        }

        /// <summary>
        /// Keeps the values of one kind (1: the project path) in T_HoldData, replacing what that
        /// kind held.
        /// </summary>
        public int UpInsert_T_HoldData(int pi_Kind, string[] ps_Data)
        {
            object[] lo_Data = { "", "", "" };
            for (int i = 0; ps_Data != null && i < ps_Data.Length && i < lo_Data.Length; i++)
            {
                lo_Data[i] = ps_Data[i] ?? "";
            }
            if (deleteRows("T_HoldData", new string[] { "HoldKind" }, pi_Kind.ToString()) < 0)
            {
                return -1;
            }
            return executeQuery("INSERT INTO T_HoldData (HoldKind, Data1, Data2, Data3) VALUES (?, ?, ?, ?)", pi_Kind, lo_Data[0], lo_Data[1], lo_Data[2]);
        }
        /// <summary>
        /// Whether the option kind is an external power supply unit that may go with R32 safety
        /// options: M_OptionKind.ExtPSU above No1 (the rule of DataAccess_Class.CanUseExtPSUWithR32).
        /// </summary>
        public bool CanUseExternalPowerSupplyUnitWithR32(string ps_Optn_Kind)
        {
            DataTable ldt = Get_M_OptionKind(ps_Optn_Kind);
            if (ldt.Rows.Count == 0 || !ldt.Columns.Contains("ExtPSU"))
            {
                return false;
            }
            return (int)enm_ExtPSU.No1 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt.Rows[0]["ExtPSU"].ToString());
        }

        /// <summary>
        /// The part list of the series (T_Option, which the option and branch kit reports read by
        /// Material_Kind): the unit-by-unit rows of T_MaterialDetail, each with its indoor unit's
        /// name (Indoor, the Options list's first column) and connection order.
        /// </summary>
        public int make_T_Option(string ps_Series)
        {
            DataTable ldt = selectRows("SELECT T_MaterialDetail.Material_Kind, T_MaterialDetail.ModelCD, T_MaterialDetail.Series, T_MaterialDetail.Outdr_Index, "
                                       + "T_MaterialDetail.Quantity, T_MaterialDetail.INDR_Index, T_MaterialDetail.TypeNo, D_Indoor.INDR_UName AS Indoor, D_Indoor.CnectOrder "
                                       + "FROM T_MaterialDetail LEFT JOIN D_Indoor ON T_MaterialDetail.INDR_Index = D_Indoor.INDR_Index AND T_MaterialDetail.Series = D_Indoor.Series "
                                       + "WHERE T_MaterialDetail.Series = ?",
                                       "T_Option", ps_Series);
            return insertRows("T_Option", ps_Series, ldt);
        }

        /// <summary>
        /// Adds the pipes of the series to the material list: one pipe line per diameter of
        /// T_PipeLength with its summed length, in order of diameter, as kind 5 (the pipe lengths
        /// that get_BranchiKitKinds and the output's pipe list read; 7 is the outdoor joint part).
        /// </summary>
        public int Ins_SumPipeLength2MaterialList(string ps_Series)
        {
            int li_Ret = 0;
            DataTable ldt = selectRows("SELECT xPipeDia, Sum(Plength) AS Sum_Plength FROM T_PipeLength WHERE Series = ? GROUP BY xPipeDia ORDER BY xPipeDia",
                                       "T_PipeLength", ps_Series);
            for (int i = 0; i < ldt.Rows.Count; i++)
            {
                double ld_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt.Rows[i]["Sum_Plength"].ToString());
                if (ld_Length <= 0)
                {
                    continue;
                }
                if (Ins_T_MaterialList(ps_Series, 5, "0", ldt.Rows[i]["xPipeDia"].ToString(), ld_Length,
                                       "", 0, (i + 1).ToString()) < 0)
                {
                    li_Ret = -1;
                }
            }
            return li_Ret;
        }
        /// <summary>
        /// Replaces the rows of T_Outdoor_Parcial (the outdoor units of the partial-use report)
        /// with the rows of pdt_Parcial; null leaves the table empty.
        /// </summary>
        public int Ins_T_Outdoor_Parcial(DataTable pdt_Parcial)
        {
            if (executeQuery("DELETE FROM T_Outdoor_Parcial") < 0)
            {
                return -1;
            }
            return insertRows("T_Outdoor_Parcial", null, pdt_Parcial);
        }
        /// <summary>
        /// The diameter in the standard unit (mm) as a number, from the text in the user's
        /// piping unit (inch texts such as "3/8" through M_PipeDiaUnit). xPipeDia holds this, so
        /// the joins with M_Refrigent.PPDia_Liquid and the sorts by diameter see mm.
        /// </summary>
        private double StdPipeDia(string ps_PipeDia)
        {
            if (Utils._dtStdUnit == null || Utils._dtStdUnit.Rows.Count == 0 || Utils._dtPrefernce == null || Utils._dtPrefernce.Rows.Count == 0)
            {
                return ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_PipeDia);
            }
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(new NewVRF.Modure.UnitConversion().CnvertStdPPDia(ps_PipeDia));
        }

        /// <summary>
        /// Sets xPipeDia of the pipe tables of the report run (T_PipeLength, T_PipeLength_Nml) to
        /// the standard (mm) value of each row's PipeDia text.
        /// </summary>
        public int Update_PipeDia_TTable()
        {
            int li_Ret = 0;
            foreach (string ls_Table in new string[] { "T_PipeLength", "T_PipeLength_Nml" })
            {
                DataTable ldt = selectRows("SELECT PipeDia FROM " + ls_Table + " GROUP BY PipeDia", ls_Table);
                foreach (DataRow dr in ldt.Rows)
                {
                    if (executeQuery("UPDATE " + ls_Table + " SET xPipeDia = ? WHERE PipeDia = ?", StdPipeDia(dr["PipeDia"].ToString()), dr["PipeDia"].ToString()) < 0)
                    {
                        li_Ret = -1;
                    }
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Stores the SN series' indoor pipe lengths held in memory (Utils._dstOutdoor table 3,
        /// the D_IndoorPipe rows) in place of that series' rows, so the report's
        /// get_IndoorPipe_Report reads the lengths of this run also when the run saves nothing.
        /// </summary>
        public int Ins_D_IndoorPipe_SN(string ps_Series)
        {
            if (Utils._dstOutdoor == null || Utils._dstOutdoor.Tables.Count < 4)
            {
                return 0;
            }
            DataTable ldt = Utils._dstOutdoor.Tables[3].Clone();
            foreach (DataRow dr in Utils._dstOutdoor.Tables[3].Rows)
            {
                if (dr.RowState != DataRowState.Deleted && dr["Series"].ToString() == ps_Series)
                {
                    ldt.ImportRow(dr);
                }
            }
            return insertRows("D_IndoorPipe", ps_Series, ldt);
        }

        /// <summary>
        /// The refrigerant per metre of a pipe of the diameter (text in the user's piping unit) for
        /// the refrigerant and outdoor type, from M_LeakPLen (0 when the master has no row).
        /// </summary>
        public double LeakPLen(string ps_Refrigerant, string ps_PipeDia, int pi_OutDR_Type)
        {
            if (string.IsNullOrEmpty(ps_PipeDia))
            {
                return 0;
            }
            DataTable ldt = selectRows("SELECT LeakPLen FROM M_LeakPLen WHERE Refg_Kind = ? AND OutDR_Type = ? AND PPDia = ?", "M_LeakPLen",
                                       ps_Refrigerant, pi_OutDR_Type, StdPipeDia(ps_PipeDia));
            return ldt.Rows.Count == 0 ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt.Rows[0]["LeakPLen"].ToString());
        }

        /// <summary>
        /// The default heat-exchanger volume for a cooling ("C") or heating ("H") capacity in the
        /// standard unit, from the M_HtExchngDefVolm row whose capacity range holds it (0 when
        /// none does).
        /// </summary>
        public double Get_HeatExchang_Defaultvolume(string ps_CHKind, double pd_Capa)
        {
            DataTable ldt = selectRows("SELECT DefVolume FROM M_HtExchngDefVolm WHERE CH_Kind = ? AND Capa_Min <= ? AND ? <= Capa_Max ORDER BY Capa_Min DESC",
                                       "M_HtExchngDefVolm", ps_CHKind, pd_Capa, pd_Capa);
            return ldt.Rows.Count == 0 ? 0 : ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt.Rows[0]["DefVolume"].ToString());
        }

        /// <summary>
        /// The estimate's display items and header/footer as the estimate screen holds them for
        /// its preview (Estimate_VRF reads them).
        /// </summary>
        public DataTable D_Est_DispInfo;
        public DataTable D_Est_Header_Footer;

        /// <summary>
        /// The work table of the ML indoor choices: emptied, then filled with one model code a row.
        /// </summary>
        public int Delete_T_MLConnect()
        {
            return executeQuery("DELETE FROM T_MLConnect");
        }

        public int Ins_T_MLConnect(decimal pd_INDR_ModelCD)
        {
            return executeQuery("INSERT INTO T_MLConnect (INDR_ModelCD) VALUES (?)", pd_INDR_ModelCD);
        }

        /// <summary>
        /// Empties the language table of the open MDB (the updater then reloads it from the
        /// language files).
        /// </summary>
        public int Delete_M_Language()
        {
            return executeQuery("DELETE FROM M_Language");
        }

        /// <summary>
        /// The final functions the updater runs after an update (FuncNbr, File_Name, Create_Day).
        /// </summary>
        public DataTable Get_M_FinalFunction()
        {
            return selectRows("SELECT * FROM M_FinalFunction ORDER BY FuncNbr", "M_FinalFunction");
        }
    }
}
