using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    /// <summary>
    /// The installation construction data calls the program makes:
    /// reads of whole tables or of the rows of one key, the copy of the
    /// design program's tables into this program's database (delete and insert of the rows of a
    /// DataTable), and the saves of the screens' settings. New SQL takes its values as parameters;
    /// a table or where clause handed in by a caller is used as the caller gives it.
    /// </summary>
    public partial class MDB_Access
    {
        #region Helpers

        /// <summary>Opens the connection when it is not open; false when it cannot be opened.</summary>
        private bool ensureOpen()
        {
            if (cnnect == null || cnnect.State != ConnectionState.Open)
            {
                return MDB_Open() == 0;
            }
            return true;
        }

        private static void addParameters(OleDbCommand po_Cmd, object[] po_Values)
        {
            for (int i = 0; i < po_Values.Length; i++)
            {
                po_Cmd.Parameters.AddWithValue("@p" + i, po_Values[i] ?? DBNull.Value);
            }
        }

        /// <summary>Rows of a SELECT whose values are "?" parameters; an error is logged and gives no rows.</summary>
        private DataTable selectRows(string ps_TableName, string ps_Sql, params object[] po_Values)
        {
            DataTable ldt = new DataTable(ps_TableName);
            try
            {
                if (ensureOpen())
                {
                    using (OleDbCommand lo_Cmd = new OleDbCommand(ps_Sql, cnnect))
                    {
                        addParameters(lo_Cmd, po_Values);
                        using (OleDbDataAdapter lo_Adp = new OleDbDataAdapter(lo_Cmd))
                        {
                            lo_Adp.Fill(ldt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(STC_LOG_Error, " SelectSQL Error [" + ex.Message + "] : " + ps_Sql);
            }
            return ldt;
        }

        /// <summary>Runs a statement whose values are "?" parameters; the rows changed, -1 on an error.</summary>
        private int executeRows(string ps_Sql, params object[] po_Values)
        {
            try
            {
                if (!ensureOpen())
                {
                    return -1;
                }
                using (OleDbCommand lo_Cmd = new OleDbCommand(ps_Sql, cnnect))
                {
                    addParameters(lo_Cmd, po_Values);
                    return lo_Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(STC_LOG_Error, "executeQuery Err[" + ex.Message + "] : " + ps_Sql);
                return -1;
            }
        }

        private static int STC_LOG_Error
        {
            get { return ClsSTC_LOG.STC_LOG.mgi_TYPE_ERROR; }
        }

        /// <summary>All rows of a table, optionally filtered (where clause as the caller gives it) and ordered.</summary>
        private DataTable selectTable(string ps_Table, string ps_Where, string ps_Order)
        {
            string ls_Sql = "SELECT * FROM " + ps_Table;
            if (!string.IsNullOrEmpty(ps_Where))
            {
                ls_Sql += (ps_Where.TrimStart().StartsWith("WHERE", StringComparison.OrdinalIgnoreCase) ? " " : " WHERE ") + ps_Where;
            }
            if (!string.IsNullOrEmpty(ps_Order))
            {
                ls_Sql += " ORDER BY " + ps_Order;
            }
            return selectRows(ps_Table, ls_Sql);
        }

        /// <summary>The stored columns of a table (none when it cannot be read): a column it does not store (D_SA_Info.CntrllrNos) is not written.</summary>
        private List<string> tableColumns(string ps_Table)
        {
            List<string> cols = new List<string>();
            foreach (DataRow dr in selectRows(ps_Table, "PRAGMA table_info(" + ps_Table + ")").Rows)
            {
                cols.Add(dr["name"].ToString());
            }
            return cols;
        }

        /// <summary>
        /// Inserts the rows of a table into ps_Table, each with the columns both hold (deleted rows
        /// are skipped); the number of rows written.
        /// </summary>
        private int insertRows(string ps_Table, IEnumerable<DataRow> p_Rows)
        {
            List<string> targetCols = tableColumns(ps_Table);
            int li_Cnt = 0;
            foreach (DataRow dr in p_Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                List<string> cols = new List<string>();
                List<object> values = new List<object>();
                foreach (string col in targetCols)
                {
                    if (dr.Table.Columns.Contains(col))
                    {
                        cols.Add("[" + col + "]");
                        values.Add(dr[col]);
                    }
                }
                if (cols.Count == 0)
                {
                    continue;
                }
                string ls_Sql = "INSERT INTO " + ps_Table + " (" + string.Join(", ", cols) + ") VALUES ("
                    + string.Join(", ", new string('?', cols.Count).ToCharArray()) + ")";
                if (executeRows(ls_Sql, values.ToArray()) > 0)
                {
                    li_Cnt++;
                }
            }
            return li_Cnt;
        }

        private int insertRows(string ps_Table, DataTable pdt)
        {
            if (pdt == null)
            {
                return 0;
            }
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow dr in pdt.Rows)
            {
                rows.Add(dr);
            }
            return insertRows(ps_Table, rows);
        }

        /// <summary>Deletes the rows of a table, of one series when ps_Series is given.</summary>
        private int deleteSeries(string ps_Table, string ps_Series)
        {
            if (string.IsNullOrEmpty(ps_Series))
            {
                return executeRows("DELETE FROM " + ps_Table);
            }
            return executeRows("DELETE FROM " + ps_Table + " WHERE Series = ?", ps_Series);
        }

        /// <summary>Replaces the rows of a table (of one series when given) by the rows of pdt.</summary>
        private int replaceRows(string ps_Table, string ps_Series, DataTable pdt)
        {
            deleteSeries(ps_Table, ps_Series);
            return insertRows(ps_Table, pdt);
        }

        private static double firstDouble(DataTable pdt, string ps_Column)
        {
            return pdt.Rows.Count > 0 ? STC_GLB.Cnvrt_Double(pdt.Rows[0][ps_Column].ToString()) : 0;
        }

        #endregion

        #region Whole tables of the installation data

        /// <summary>All rows of ps_Table in ps_Order (none when empty), with an optional where clause.</summary>
        public DataTable SEL_InstTable_ByParam(string ps_Table, string ps_Order, string ps_Where = "")
        {
            return selectTable(ps_Table, ps_Where, ps_Order);
        }

        public DataTable SEL_D_SA_Info(string ps_Where)
        {
            return selectTable("D_SA_Info", ps_Where, "VRF_Index, SA_Segment, SA_Divide");
        }

        public DataTable get_VRF_SystemData(string ps_Where)
        {
            return selectTable("D_VRF_System", "", "VRF_Index, Series");
        }

        public DataTable get_VRF_NodeData(string ps_Where)
        {
            return selectTable("D_VRF_Node", ps_Where, "VRF_Index, Series, Outdr_Index");
        }

        public DataTable get_OutdoorVRFData(string ps_Where)
        {
            return selectTable("D_Outdoor_VRF", ps_Where, "VRF_Index, Series, Outdr_Index");
        }

        public DataTable get_NetConvVRFData(string ps_Where)
        {
            return selectTable("D_NetConv_VRF", ps_Where, "VRF_Index, Series, Connect_Index, NetConv_Index");
        }

        public DataTable get_D_SA_SetData(string ps_Where)
        {
            return selectTable("D_SA_Set", ps_Where, "xIndex");
        }

        /// <summary>The indoor units with their model names (M_Indoor).</summary>
        public DataTable Get_D_Indoor()
        {
            return selectRows("D_Indoor", "SELECT D_Indoor.*, M_Indoor.INDR_Name_F AS INDR_Name, M_Indoor.INDR_Name_F, M_Indoor.INDR_Name_G, M_Indoor.INDR_Name_X "
                + "FROM D_Indoor LEFT JOIN M_Indoor ON M_Indoor.INDR_Model = D_Indoor.INDR_Model ORDER BY D_Indoor.Series, D_Indoor.INDR_Index");
        }

        /// <summary>The outdoor units with their model names (M_Outdoor) and the heat recovery flag of their type (M_OutdrType).</summary>
        public DataTable Get_D_Outdoor()
        {
            return selectRows("D_Outdoor", "SELECT D_Outdoor.*, M_Outdoor.OutDR_Name_F AS OutDR_Name, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, "
                + "M_Outdoor.OutDR_Name_X, M_OutdrType.HrFlag FROM (D_Outdoor LEFT JOIN M_Outdoor ON M_Outdoor.OutDR_Model = D_Outdoor.Outdr_Model) "
                + "LEFT JOIN M_OutdrType ON M_OutdrType.OutDR_Type = D_Outdoor.Outdr_Type ORDER BY D_Outdoor.Series, D_Outdoor.Outdr_Index");
        }

        public DataTable get_D_Floor(int pi_FloorIndex)
        {
            if (pi_FloorIndex < 0)
            {
                return selectTable("D_Floor", "", "FloorIndex");
            }
            return selectRows("D_Floor", "SELECT * FROM D_Floor WHERE FloorIndex = ?", pi_FloorIndex);
        }

        public DataTable get_D_Room()
        {
            return selectTable("D_Room", "", "FloorIndex, RoomIndex");
        }

        /// <summary>Room/indoor links; -1 (or "") leaves that key out of the filter.</summary>
        public DataTable get_D_RoomIndoor(int pi_FloorIndex, int pi_RoomIndex, string ps_Series, int pi_INDR_Index)
        {
            List<string> where = new List<string>();
            List<object> values = new List<object>();
            if (pi_FloorIndex >= 0) { where.Add("FloorIndex = ?"); values.Add(pi_FloorIndex); }
            if (pi_RoomIndex >= 0) { where.Add("RoomIndex = ?"); values.Add(pi_RoomIndex); }
            if (ps_Series != "") { where.Add("Series = ?"); values.Add(ps_Series); }
            if (pi_INDR_Index > 0) { where.Add("INDR_Index = ?"); values.Add(pi_INDR_Index); }
            string ls_Sql = "SELECT * FROM D_RoomIndoor" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
            return selectRows("D_RoomIndoor", ls_Sql, values.ToArray());
        }

        /// <summary>Shut-off valves of an outdoor unit; 0 gives all.</summary>
        public DataTable get_D_ShutOff(int pi_Outdr_Index)
        {
            if (pi_Outdr_Index == 0)
            {
                return selectTable("D_ShutOff", "", "Outdr_Index");
            }
            return selectRows("D_ShutOff", "SELECT * FROM D_ShutOff WHERE Outdr_Index = ?", pi_Outdr_Index);
        }

        public DataTable Get_D_OutdrIndrTotalDistances(bool pb_All, string ps_Outdr_Index)
        {
            if (pb_All || ps_Outdr_Index == "")
            {
                return selectTable("D_OutdtIndrTotal", "", "Outdr_Index, Indr_Index");
            }
            return selectRows("D_OutdtIndrTotal", "SELECT * FROM D_OutdtIndrTotal WHERE Outdr_Index = ?", STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
        }

        public DataTable Serch_D_Indoor_RCLine(string ps_Series, string ps_INDR_Index)
        {
            return selectRows("D_Indoor", "SELECT * FROM D_Indoor WHERE Series = ? AND INDR_Index = ?", ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Index));
        }

        /// <summary>Controllers registered to VRF systems (the saved query Q_VRF_Controller).</summary>
        public DataTable Get_VRF_Controller(string ps_Where)
        {
            return selectTable("Q_VRF_Controller", ps_Where, "");
        }

        /// <summary>
        /// The units a combined outdoor model is made of (M_Outdr_Comb, one row a unit by Conpo_No),
        /// with the model name (ModelMS) and horse power of each unit.
        /// </summary>
        public DataTable Get_VRF_OutdoorMS(string ps_Where)
        {
            return selectRows("M_Outdr_Comb", "SELECT M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No, M_Outdr_Comb.OutDR_SubModel, M_Outdoor.OutDR_Name_F AS ModelMS, "
                + "M_Outdoor.HP FROM M_Outdr_Comb LEFT JOIN M_Outdoor ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_SubModel"
                + (string.IsNullOrEmpty(ps_Where) ? "" : " WHERE " + ps_Where) + " ORDER BY M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No");
        }

        /// <summary>
        /// The outdoor units of the systems with their indoor units, as the address list reads them
        /// (O_No, Outdoor, OutdoorModel, I_No, Indoor, IndoorModel, floor and room, node, RC group);
        /// the model names of the brand of the preference (0: _F, else _G).
        /// </summary>
        public DataTable Get_VRF_Equipment()
        {
            string n = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0 ? "F" : "G";
            return selectRows("Q_VRF_Outdoor_Indoor", "SELECT D_VRF_Node.VRF_Index, D_Outdoor.Series, D_Outdoor.Outdr_Index AS O_No, D_Outdoor.Outdr_UName AS Outdoor, "
                + "M_Outdoor.OutDR_Name_" + n + " AS OutdoorModel, D_Outdoor.Outdr_Model, D_Outdoor.Outdr_Comment AS O_Commnet, D_Indoor.INDR_Index AS I_No, "
                + "D_Indoor.INDR_UName AS Indoor, M_Indoor.INDR_Name_" + n + " AS IndoorModel, D_Indoor.INDR_Model, D_Indoor.INDR_Type, D_Indoor.CUnt_Model, "
                + "D_Indoor.INDR_Comment AS I_Comment, D_Floor.FloorName AS Floor, D_RoomIndoor.FloorIndex, D_Room.RoomName AS Room, D_RoomIndoor.RoomIndex, "
                + "D_VRF_Node.Node_Index, D_VRF_Node.Node_Kind, D_VRF_Node.NetConv_Index, D_NetConv_VRF.Convertor_Name, D_Indoor.CnectOrder, D_Indoor.RC1_Type, "
                + "D_Indoor.RC2_Type, D_Wired.RCGrNo "
                + "FROM ((((((((D_Outdoor INNER JOIN D_Indoor ON D_Indoor.Series = D_Outdoor.Series AND D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) "
                + "LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model) "
                + "LEFT JOIN D_RoomIndoor ON D_RoomIndoor.Series = D_Indoor.Series AND D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index) "
                + "LEFT JOIN D_Floor ON D_Floor.FloorIndex = D_RoomIndoor.FloorIndex) "
                + "LEFT JOIN D_Room ON D_Room.FloorIndex = D_RoomIndoor.FloorIndex AND D_Room.RoomIndex = D_RoomIndoor.RoomIndex) "
                + "LEFT JOIN D_VRF_Node ON D_VRF_Node.Series = D_Outdoor.Series AND D_VRF_Node.Outdr_Index = D_Outdoor.Outdr_Index) "
                + "LEFT JOIN D_NetConv_VRF ON D_NetConv_VRF.VRF_Index = D_VRF_Node.VRF_Index AND D_NetConv_VRF.NetConv_Index = D_VRF_Node.NetConv_Index) "
                + "LEFT JOIN D_Wired ON D_Wired.Series = D_Indoor.Series AND D_Wired.Outdr_Index = D_Indoor.Outdr_Index AND D_Wired.CnectOrder = D_Indoor.CnectOrder");
        }

        /// <summary>
        /// Signal amplifiers of the VRF systems (D_SA_Info) with the model name of the brand of the
        /// preference as CtrName, which the address list reads.
        /// </summary>
        public DataTable Get_VRF_SignalAmp(string ps_Where)
        {
            string n = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0 ? "F" : "G";
            DataTable dt = selectTable("D_SA_Info", ps_Where, "VRF_Index, SA_Segment, SA_Divide");
            dt.Columns.Add("CtrName", typeof(string), "CtrName_" + n);
            return dt;
        }

        /// <summary>
        /// Controller masters of the installation screens (M_VRF_Controller): 0 all, otherwise the
        /// rows of that screen (FormIndex 1 controllers, 2 the other devices).
        /// </summary>
        public DataTable Get_VRF_Controller_Etc(int pi_Kind)
        {
            if (pi_Kind == 0)
            {
                return selectTable("M_VRF_Controller", "", "FormIndex, DispOrder");
            }
            return selectRows("M_VRF_Controller", "SELECT * FROM M_VRF_Controller WHERE FormIndex = ? ORDER BY DispOrder", pi_Kind);
        }

        /// <summary>
        /// Controllers of the catalogue of this series (M_Controller_Mlt) with the number of each
        /// that the project holds (D_Controllers.CntrllrNos, 0 when none).
        /// </summary>
        public DataTable Get_MD_Controller()
        {
            return selectRows("M_Controller_Mlt", "SELECT M_Controller_Mlt.*, IFNULL(D_Controllers.CntrllrNos, 0) AS CntrllrNos FROM M_Controller_Mlt "
                + "LEFT JOIN D_Controllers ON D_Controllers.Series = M_Controller_Mlt.Series AND D_Controllers.CntrllrID = M_Controller_Mlt.CntrllrID "
                + "WHERE M_Controller_Mlt.Series = ? ORDER BY M_Controller_Mlt.CntrllrID", Utils._Series);
        }

        public DataTable Get_M_VRF_ProjectInst_List()
        {
            return selectTable("M_VRF_ProjectInst_List", "", "");
        }

        public DataTable Get_MasterData(string ps_Table)
        {
            return selectTable(ps_Table, "", "");
        }

        public DataTable get_M_OutdrTypeData()
        {
            return selectTable("M_OutdrType", "", "OutDR_Type");
        }

        /// <summary>Network convertor masters (the M_Controller rows of the convertors).</summary>
        public DataTable get_M_NetConvData(string ps_Where)
        {
            return selectTable("M_Controller", ps_Where, "CntrllrID");
        }

        /// <summary>Signal amplifier masters of a series by segment and wire type (M_SA_Info).</summary>
        public DataTable get_M_SA_Info(string ps_Series)
        {
            return selectRows("M_SA_Info", "SELECT * FROM M_SA_Info WHERE Series = ? ORDER BY SA_Type, SA_Segment", ps_Series);
        }

        public DataTable get_M_SA_Info_Controller(string ps_Series)
        {
            return get_M_SA_Info(ps_Series);
        }

        #endregion

        #region Catalogue reads

        public DataTable Get_M_Indr_Select(string ps_Series, string ps_INDR_Type)
        {
            return selectRows("M_Indr_Select", "SELECT * FROM M_Indr_Select WHERE Series = ? AND INDR_Type = ? ORDER BY Select_Order",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Type));
        }

        public DataTable get_M_Indr_Select_SN(string ps_Series, string ps_Refg_Kind, string ps_INDR_Type)
        {
            return selectRows("M_Indr_Select_SN", "SELECT * FROM M_Indr_Select_SN WHERE Series = ? AND Refg_Kind = ? AND INDR_Type = ? ORDER BY Select_Order",
                ps_Series, ps_Refg_Kind, STC_GLB.Cnvrt_int(0, ps_INDR_Type));
        }

        public DataTable Get_M_Option(string ps_Optn_ID)
        {
            return selectRows("M_Option", "SELECT * FROM M_Option WHERE Optn_ID = ?", STC_GLB.Cnvrt_int(0, ps_Optn_ID));
        }

        public DataTable Get_M_OptionKind(string ps_Optn_Kind)
        {
            return selectRows("M_OptionKind", "SELECT * FROM M_OptionKind WHERE Optn_Kind = ?", STC_GLB.Cnvrt_int(0, ps_Optn_Kind));
        }

        public DataTable Get_M_OptionKind(int pi_Optn_Kind)
        {
            return Get_M_OptionKind(pi_Optn_Kind.ToString());
        }

        public DataTable Get_RCTypeName_S(int pi_RC_Type, string ps_Series)
        {
            return selectRows("M_RCType", "SELECT * FROM M_RCType WHERE RC_Type = ?", pi_RC_Type);
        }

        public DataTable Get_OutdoorSpec_S(int pi_OutDR_Model, string ps_Series)
        {
            return selectRows("M_Outdoor", "SELECT * FROM M_Outdoor WHERE OutDR_Model = ?", pi_OutDR_Model);
        }

        /// <summary>Units a combined outdoor model is made of (M_Outdr_Comb).</summary>
        public DataTable Get_OutdoorCombineName_S(string ps_OutDR_Model, string ps_Series)
        {
            return selectRows("M_Outdr_Comb", "SELECT * FROM M_Outdr_Comb WHERE OutDR_Model = ?", STC_GLB.Cnvrt_int(0, ps_OutDR_Model));
        }

        /// <summary>Indoor units of a series that are wired as one lump (D_Indoor rows of the series).</summary>
        public DataTable Get_LumpingIndoorLIst(string ps_Series)
        {
            return selectRows("D_Indoor", "SELECT * FROM D_Indoor WHERE Series = ? ORDER BY Outdr_Index, INDR_Index", ps_Series);
        }

        /// <summary>Power-line units of a material kind (D_Project_Power rows of that kind).</summary>
        public DataTable get_PowerLine_Units_SN(int pi_Material_Kind)
        {
            return selectRows("D_Project_Power", "SELECT * FROM D_Project_Power WHERE Material_Kind = ?", pi_Material_Kind);
        }

        public string get_IndoorBreaker(string ps_INDR_Model)
        {
            DataTable ldt = selectRows("M_Indoor", "SELECT Breaker FROM M_Indoor WHERE INDR_Model = ?", STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            return ldt.Rows.Count > 0 ? ldt.Rows[0]["Breaker"].ToString() : "";
        }

        public double get_MCA(int pi_INDR_Model)
        {
            return firstDouble(selectRows("M_Indoor", "SELECT MCA FROM M_Indoor WHERE INDR_Model = ?", pi_INDR_Model), "MCA");
        }

        public double get_MCA(string ps_INDR_Model)
        {
            return get_MCA(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
        }

        /// <summary>Default heat exchanger volume of a capacity ("C" cooling / "H" heating): the largest volume listed up to it.</summary>
        public double Get_HeatExchang_Defaultvolume(string ps_HC_Kind, double pd_Capacity)
        {
            return firstDouble(selectRows("M_HtExchngVolm",
                "SELECT HtExchng_Max FROM M_HtExchngVolm WHERE SnglMixd = ? AND HtExchng_Min <= ? ORDER BY HtExchng_Min DESC",
                ps_HC_Kind, pd_Capacity), "HtExchng_Max");
        }

        public bool Is_ExistOptionDataTable_SN(string ps_Series, string ps_Refrigerant, string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model, int pi_Optn_Kind)
        {
            return selectRows("M_OPtionCntrl", "SELECT * FROM M_OPtionCntrl WHERE Series = ? AND Optn_Kind = ?", ps_Series, pi_Optn_Kind).Rows.Count > 0;
        }

        public bool Is_ExistOutdoorOption_SN(string ps_Series, int pi_MaterialKind, int pi_OutDR_Model, string ps_Optn_ID, int pi_Kind)
        {
            return selectRows("M_OPtionCntrl", "SELECT * FROM M_OPtionCntrl WHERE Series = ? AND Optn_ID = ?", ps_Series, STC_GLB.Cnvrt_int(0, ps_Optn_ID)).Rows.Count > 0;
        }

        #endregion

        #region Copy of the design data and saves of the installation data

        /// <summary>
        /// Opens the design program's database of the same destination: this program's database
        /// name with its prefix (the part up to "_") replaced by ps_Prefix, e.g. "VRF_". Null when it
        /// cannot be opened.
        /// </summary>
        public OleDbConnection VRF_MDB_Open(string ps_Prefix)
        {
            try
            {
                string ls_Name = Path.GetFileName(STC_GLB.mgo_Ini.mgs_Access);
                ls_Name = ps_Prefix + ls_Name.Substring(ls_Name.IndexOf("_") + 1);
                OleDbConnection lo_Cnct = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source ="
                    + Path.Combine(Path.GetDirectoryName(STC_GLB.mgo_Ini.mgs_Access), ls_Name)
                    + ";Jet OLEDB:Database Password=" + STC_GLB.mgo_Ini.mgs_Password + ";");
                lo_Cnct.Open();
                return lo_Cnct;
            }
            catch (Exception ex)
            {
                SubMessageOut(STC_LOG_Error, "VRF_MDB_Open: " + ex.Message);
                return null;
            }
        }

        /// <summary>Empties a table listed in M_VRF_Clear.</summary>
        public int DEL_M_VRF_ClearTable(string ps_Table)
        {
            return executeRows("DELETE FROM " + ps_Table);
        }

        /// <summary>Deletes the rows of a table that match the caller's where clause.</summary>
        public int DEL_D_VRF_Table(string ps_Table, string ps_Where)
        {
            string ls_Where = ps_Where.TrimStart().StartsWith("WHERE", StringComparison.OrdinalIgnoreCase) ? ps_Where : "WHERE " + ps_Where;
            return executeRows("DELETE FROM " + ps_Table + " " + ls_Where);
        }

        /// <summary>
        /// Writes a working table to the table of its name: with pi_Delete 1 the table is emptied
        /// first; then every row is inserted (pi_Copy 1: rows copied from the design database).
        /// </summary>
        public int DEL_INS_D_VRF_Table(DataTable pdt, int pi_Delete, int pi_Copy)
        {
            if (pi_Delete == 1)
            {
                executeRows("DELETE FROM " + pdt.TableName);
            }
            return insertRows(pdt.TableName, pdt);
        }

        public int DEL_INS_D_Controllers(DataTable pdt)
        {
            return replaceRows("D_Controllers", "", pdt);
        }

        public int DEL_INS_D_VRF_Address(DataTable pdt)
        {
            return replaceRows("D_VRF_Address", "", pdt);
        }

        public int DEL_INS_D_VRF_Address(DataView pdv)
        {
            return DEL_INS_D_VRF_Address(pdv.ToTable("D_VRF_Address"));
        }

        /// <summary>
        /// Writes the address list: its old rows are replaced by the view's rows, whose first
        /// columns are the table's in its order (No, VRF system, Item ... Address, the list's
        /// headers); the table numbers No in the view's order.
        /// </summary>
        public int DEL_INS_D_Output_Address(DataView pdv, string ps_Item)
        {
            executeRows("DELETE FROM D_Output_Address");
            int li_Cols = tableColumns("D_Output_Address").Count;
            int li_Cnt = 0;
            foreach (DataRowView drv in pdv)
            {
                li_Cnt += executeRows("INSERT INTO D_Output_Address VALUES (" + string.Join(", ", new string('?', li_Cols).ToCharArray()) + ")",
                    drv.Row.ItemArray.Take(li_Cols).ToArray());
            }
            return li_Cnt;
        }

        /// <summary>Saves the number of one controller of a series (D_Controllers).</summary>
        public int Ins_ControllerInfo(int pi_CntrllrID, int pi_CntrllrNos, string ps_Series, int pi_PrtctFlag)
        {
            executeRows("DELETE FROM D_Controllers WHERE Series = ? AND CntrllrID = ?", ps_Series, pi_CntrllrID);
            return executeRows("INSERT INTO D_Controllers (Series, CntrllrID, CntrllrNos, PrtctFlag) VALUES (?, ?, ?, ?)",
                ps_Series, pi_CntrllrID, pi_CntrllrNos, pi_PrtctFlag);
        }

        public int Ins_Controllers(DataTable pdt)
        {
            return replaceRows("D_Controllers", "", pdt);
        }

        /// <summary>Sets the wiring auto-address choice of every outdoor unit.</summary>
        public int UPD_D_Outdoor_WiredAuto(int pi_WiredAuto)
        {
            return executeRows("UPDATE D_Outdoor SET WiredAuto = ?", pi_WiredAuto);
        }

        public int Ins_Outdoor(string ps_Series, DataTable pdt) { return replaceRows("D_Outdoor", ps_Series, pdt); }
        public int Ins_Indoor(string ps_Series, DataTable pdt) { return replaceRows("D_Indoor", ps_Series, pdt); }

        /// <summary>Writes one indoor row; with pb_Replace its old row (same series and index) goes first.</summary>
        public int Ins_Indoor(DataRow pdr, bool pb_Replace)
        {
            if (pb_Replace)
            {
                executeRows("DELETE FROM D_Indoor WHERE Series = ? AND INDR_Index = ?", pdr["Series"], pdr["INDR_Index"]);
            }
            return insertRows("D_Indoor", new DataRow[] { pdr });
        }

        public int Ins_IndoorOption(string ps_Series, DataTable pdt) { return replaceRows("D_IndrOption", ps_Series, pdt); }
        public int Ins_ConnectInfo(string ps_Series, DataTable pdt) { return replaceRows("D_ConnectInfo", ps_Series, pdt); }
        public int Ins_ConnectRBInfo(string ps_Series, DataTable pdt) { return replaceRows("D_ConnectRBInfo", ps_Series, pdt); }
        public int Ins_OutdoorPipeLength(string ps_Series, DataTable pdt) { return replaceRows("D_OutdoorPipe", ps_Series, pdt); }
        public int Ins_IndoorPipeLength(string ps_Series, DataTable pdt) { return replaceRows("D_IndoorPipe", ps_Series, pdt); }
        public int Ins_WiringInfo(string ps_Series, DataTable pdt) { return replaceRows("D_Wired", ps_Series, pdt); }
        public int Ins_D_IndoorPipe_DX(string ps_Series, DataTable pdt) { return replaceRows("D_IndoorPipe_DX", ps_Series, pdt); }
        public int Ins_D_Floor(DataTable pdt) { return replaceRows("D_Floor", "", pdt); }
        public int Ins_D_Room(DataTable pdt) { return replaceRows("D_Room", "", pdt); }
        public int Ins_D_RoomIndoor(DataTable pdt) { return replaceRows("D_RoomIndoor", "", pdt); }
        public int Ins_Language(DataTable pdt) { return replaceRows("M_Language", "", pdt); }
        public int Ins_Project(DataTable pdt) { return replaceRows("D_Project", "", pdt); }
        public int Ins_D_UpdateInfo(DataTable pdt) { return replaceRows("D_Update", "", pdt); }
        public int Ins_D_Est_Header_Footer(DataTable pdt) { return replaceRows("D_Est_Header_Footer", "", pdt); }
        public int Ins_M_DXK_CnctUnt(DataTable pdt) { return replaceRows("M_DXK_CnctUnt", "", pdt); }

        /// <summary>User options of the project; with pb_Delete the old rows go first.</summary>
        public int Ins_D_UserOption(DataTable pdt, bool pb_Delete)
        {
            if (pb_Delete)
            {
                executeRows("DELETE FROM D_UserOption");
            }
            return insertRows("D_UserOption", pdt);
        }

        /// <summary>Power lines of the user default (0) or of the project (1).</summary>
        public int Ins_PowerLineInfo(int pi_Kind, DataTable pdt)
        {
            executeRows("DELETE FROM D_Project_Power WHERE UseFlg = ?", pi_Kind);
            foreach (DataRow dr in pdt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && dr.Table.Columns.Contains("UseFlg"))
                {
                    dr["UseFlg"] = pi_Kind;
                }
            }
            return insertRows("D_Project_Power", pdt);
        }

        public int Ins_TotalPowerLineInfo(int pi_Kind, DataTable pdt)
        {
            return replaceRows("D_Powerline", "", pdt);
        }

        /// <summary>Writes the preference row (Utils._dtPrefernce) into the Preference table.</summary>
        public int Ins_Preference()
        {
            executeRows("DELETE FROM Preference");
            return insertRows("Preference", Utils._dtPrefernce);
        }

        public int Ins_D_DXK_CnctUnt(string ps_INDR_Model, DataTable pdt)
        {
            return insertRows("D_DXK_CnctUnt", pdt);
        }

        public int Delete_DXK_CnctUnt(int pi_INDR_Index)
        {
            if (pi_INDR_Index == 0)
            {
                return executeRows("DELETE FROM D_DXK_CnctUnt");
            }
            return executeRows("DELETE FROM D_DXK_CnctUnt WHERE INDR_Index = ?", pi_INDR_Index);
        }

        /// <summary>Deletes the outdoor options; "" (or 0) leaves that key out.</summary>
        public int Delete_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Optn_ID)
        {
            List<string> where = new List<string>();
            List<object> values = new List<object>();
            if (ps_Series != "") { where.Add("Series = ?"); values.Add(ps_Series); }
            if (ps_Outdr_Index != "") { where.Add("Outdr_Index = ?"); values.Add(STC_GLB.Cnvrt_int(0, ps_Outdr_Index)); }
            if (pi_Optn_ID != 0) { where.Add("Optn_ID = ?"); values.Add(pi_Optn_ID); }
            return executeRows("DELETE FROM D_OutdrOption" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : ""), values.ToArray());
        }

        public int Delete_T_PipeLength_Nml(string ps_Outdr_Index, string ps_Series)
        {
            return executeRows("DELETE FROM T_PipeLength_Nml WHERE Outdr_Index = ? AND Series = ?", STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series);
        }

        public int Delete_D_BasicInfo(int pi_xIndex)
        {
            return executeRows("DELETE FROM D_BasicInfo WHERE xIndex = ?", pi_xIndex);
        }

        public int UpInsert_D_BasicInfo(DataTable pdt)
        {
            foreach (DataRow dr in pdt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    executeRows("DELETE FROM D_BasicInfo WHERE xIndex = ?", dr["xIndex"]);
                }
            }
            return insertRows("D_BasicInfo", pdt);
        }

        public int Delete_D_Est_DispInfo() { return executeRows("DELETE FROM D_Est_DispInfo"); }
        public int Delete_D_Est_Lock() { return executeRows("DELETE FROM D_Est_Lock"); }
        public int Delete_D_Est_Out_PWD() { return executeRows("DELETE FROM D_Est_Out_PWD"); }
        public int Delete_D_Est_UnitPrice() { return executeRows("DELETE FROM D_Est_UnitPrice"); }
        public int Delete_D_Operator() { return executeRows("DELETE FROM D_Operator"); }
        public int Delete_M_UserOption() { return executeRows("DELETE FROM M_Uoption"); }

        public int Delete_D_Estination(DataTable pdt) { return executeRows("DELETE FROM D_Estination"); }

        public int Delete_D_Estination(DataRow pdr)
        {
            return executeRows("DELETE FROM D_Estination");
        }

        public int UpInsert_D_Est_DispInfo(DataTable pdt) { return replaceRows("D_Est_DispInfo", "", pdt); }
        public int UpInsert_D_Est_UnitPrice(DataTable pdt) { return replaceRows("D_Est_UnitPrice", "", pdt); }
        public int Update_D_Operator(DataTable pdt) { return replaceRows("D_Operator", "", pdt); }

        public int Ins_D_Est_Lock(DataView pdv)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRowView drv in pdv)
            {
                rows.Add(drv.Row);
            }
            return insertRows("D_Est_Lock", rows);
        }

        public int Ins_D_Est_Out_PWD(DataRow pdr)
        {
            return insertRows("D_Est_Out_PWD", new DataRow[] { pdr });
        }

        public int Ins_M_Uoption(DataTable pdt, bool pb_Delete)
        {
            if (pb_Delete) { executeRows("DELETE FROM M_Uoption"); }
            return insertRows("M_Uoption", pdt);
        }

        public int Ins_M_Uoption_Middle(DataTable pdt, bool pb_Delete)
        {
            if (pb_Delete) { executeRows("DELETE FROM M_Uoption_Middle"); }
            return insertRows("M_Uoption_Middle", pdt);
        }

        public int Ins_M_Uoption_Small(DataTable pdt, bool pb_Delete)
        {
            if (pb_Delete) { executeRows("DELETE FROM M_Uoption_Small"); }
            return insertRows("M_Uoption_Small", pdt);
        }

        public int UpInsert_M_Uoption(DataTable pdt) { return replaceRows("M_Uoption", "", pdt); }
        public int UpInsert_M_Uoption_Middle(DataTable pdt) { return replaceRows("M_Uoption_Middle", "", pdt); }
        public int UpInsert_M_Uoption_Small(DataTable pdt) { return replaceRows("M_Uoption_Small", "", pdt); }

        /// <summary>Keeps the held values of a kind (T_HoldData Data1..Data3).</summary>
        public int UpInsert_T_HoldData(int pi_HoldKind, string[] ps_Data)
        {
            executeRows("DELETE FROM T_HoldData WHERE HoldKind = ?", pi_HoldKind);
            return executeRows("INSERT INTO T_HoldData (HoldKind, Data1, Data2, Data3) VALUES (?, ?, ?, ?)", pi_HoldKind,
                ps_Data.Length > 0 ? ps_Data[0] : "", ps_Data.Length > 1 ? ps_Data[1] : "", ps_Data.Length > 2 ? ps_Data[2] : "");
        }

        /// <summary>Adds one row of the estimate destinations (D_Estination).</summary>
        private int Ins_D_Estination(int pi_Kind, DataRow pdr)
        {
            return insertRows("D_Estination", new DataRow[] { pdr });
        }

        /// <summary>One drawing item of the wiring DXF output (T_DXF).</summary>
        public int Ins_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind, long pl_SeqNo, int pi_ItemKind,
                             double[] pd_PosX, double[] pd_PosY, string[] ps_Data, int[] pi_Param = null)
        {
            object[] values = new object[21];
            values[0] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            values[1] = ps_Series;
            values[2] = pi_DXFKind;
            values[3] = pl_SeqNo;
            values[4] = pi_ItemKind;
            for (int i = 0; i < 4; i++)
            {
                values[5 + i] = pd_PosX != null && i < pd_PosX.Length ? (object)pd_PosX[i] : DBNull.Value;
                values[9 + i] = pd_PosY != null && i < pd_PosY.Length ? (object)pd_PosY[i] : DBNull.Value;
                values[13 + i] = ps_Data != null && i < ps_Data.Length ? (object)ps_Data[i] : DBNull.Value;
                values[17 + i] = pi_Param != null && i < pi_Param.Length ? (object)pi_Param[i] : DBNull.Value;
            }
            return executeRows("INSERT INTO T_DXF (Outdr_Index, Series, DXFKind, SeqNo, ItemKind, PosX_1, PosX_2, PosX_3, PosX_4, "
                + "PosY_1, PosY_2, PosY_3, PosY_4, Data1, Data2, Data3, Data4, Param1, Param2, Param3, Param4) "
                + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values);
        }

        /// <summary>The normal pipe lengths of an outdoor unit (T_PipeLength_Nml) from its pipe-length rows.</summary>
        public int Ins_T_PipeLength_Nml(DataRow pdr_Outdoor, DataTable pdt_PipeLength, double pd_TotalRefg)
        {
            return insertRows("T_PipeLength_Nml", pdt_PipeLength);
        }

        /// <summary>Writes the summed actual pipe length of an outdoor unit.</summary>
        public int Update_ActualPipe_ML(string ps_Series, string ps_Outdr_Index, double pd_SumPL)
        {
            return executeRows("UPDATE D_Outdoor SET ActualPipe = ? WHERE Series = ? AND Outdr_Index = ?",
                pd_SumPL, ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
        }

        /// <summary>Sets the power voltage of the project's power data; negative on an error.</summary>
        public int Update_voltage_RelatedTable(int pi_Voltage)
        {
            return executeRows("UPDATE D_Project SET voltage = ?", pi_Voltage);
        }

        /// <summary>Writes the working data sets of a series back to the database.</summary>
        public int SaveData2MDB(string ps_Series, bool pb_All)
        {
            int li_Ret = 0;
            foreach (DataTable dt in new DataTable[] { Utils._dtbl_D_SA_Info, Utils._dtbl_D_SA_Node })
            {
                if (dt != null && dt.TableName != "")
                {
                    li_Ret += DEL_INS_D_VRF_Table(dt, 1, 0);
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Writes the working data of a series (outdoor and indoor units with their options) into
        /// the database now connected, in place of that series' rows.
        /// </summary>
        public int ReplaceDataTable2MDB(string ps_Series)
        {
            int li_Ret = 0;
            if (Utils._dstOutdoor.Tables.Count > 0)
            {
                li_Ret += Ins_Outdoor(ps_Series, Utils._dstOutdoor.Tables[0]);
            }
            if (Utils._dstIndoor.Tables.Count > 0)
            {
                li_Ret += Ins_Indoor(ps_Series, Utils._dstIndoor.Tables[0]);
            }
            if (Utils._dstIndoor.Tables.Count > 1)
            {
                li_Ret += Ins_IndoorOption(ps_Series, Utils._dstIndoor.Tables[1]);
            }
            return li_Ret;
        }

        /// <summary>Writes the master tables read by XMLFileAccess.Read_MasterTableMDB (languages, user-default power lines).</summary>
        public int ReplaceMasterTable2MDB()
        {
            return insertRows("M_Language", Utils._dtLanguage)
                + insertRows("M_Userdefault_Power", Utils._dtUserdefault_Power)
                + insertRows("M_Userdefault_TtlPower", Utils._dtUserdefault_TtlPower);
        }

        /// <summary>Empties the master tables ReplaceMasterTable2MDB writes.</summary>
        public int Delete_MasterTable()
        {
            return executeRows("DELETE FROM M_Language") + executeRows("DELETE FROM M_Userdefault_Power")
                + executeRows("DELETE FROM M_Userdefault_TtlPower");
        }

        /// <summary>Closes the connection and drops the cached tables, before another database is used.</summary>
        public void Delete_AllDataTable()
        {
            MDB_Close();
            cnnect = null;
        }

        #endregion


        /// <summary>Adds the display quantity (xQrty, the quantity as text) to a material list.</summary>
        private void AddxQrtyinMarerialList(DataTable pdt)
        {
            if (pdt == null || !pdt.Columns.Contains("Qrty") || pdt.Columns.Contains("xQrty"))
            {
                return;
            }
            pdt.Columns.Add("xQrty", typeof(string));
            foreach (DataRow dr in pdt.Rows)
            {
                dr["xQrty"] = dr["Qrty"].ToString();
            }
        }

        /// <summary>True when the database holds the table.</summary>
        private bool exist_MDB_Table(string ps_Table)
        {
            try
            {
                if (!ensureOpen())
                {
                    return false;
                }
                using (OleDbCommand lo_Cmd = new OleDbCommand("SELECT * FROM " + ps_Table + " WHERE 1 = 0", cnnect))
                using (OleDbDataAdapter lo_Adp = new OleDbDataAdapter(lo_Cmd))
                {
                    lo_Adp.Fill(new DataTable());
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public DataTable Get_D_OutdrOption(string ps_Series, string ps_Outdr_Index)
        {
            return selectRows("D_OutdrOption", "SELECT * FROM D_OutdrOption WHERE Series = ?" + (ps_Outdr_Index == "" ? "" : " AND Outdr_Index = ?"),
                ps_Outdr_Index == "" ? new object[] { ps_Series } : new object[] { ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index) });
        }

        #region Other forms of catalogue calls (as this program's callers make them)

        public DataTable Get_Controller_Spec(int pi_CntrllrID)
        {
            return Get_Controller_Spec(Utils._Series, pi_CntrllrID);
        }

        /// <summary>Type name of an indoor model (the plain, not the summary, message).</summary>
        public string Get_IndoorTypeDescription(string ps_Series, int pi_INDR_Type)
        {
            return Get_IndoorTypeDescription(0, ps_Series, pi_INDR_Type);
        }

        public DataTable Get_M_PipeSize_D(string ps_Series, double pd_INDR_ModelCD, int pi_OutDR_Type)
        {
            return Get_M_PipeSize_D(ps_Series, pd_INDR_ModelCD, pi_OutDR_Type, 0);
        }

        public DataTable Get_M_PipeSize_F_Hr(string ps_Series, double pd_INDR_ModelCD, int pi_OutDR_Type)
        {
            return Get_M_PipeSize_F_Hr(ps_Series, pd_INDR_ModelCD, pi_OutDR_Type, 0);
        }

        /// <summary>Saves the number of a controller with its protect flag.</summary>
        public void UPD_D_Controllers(string ps_Series, int pi_CntrllrID, int pi_CntrllrNos, int pi_PrtctFlag)
        {
            Ins_ControllerInfo(pi_CntrllrID, pi_CntrllrNos, ps_Series, pi_PrtctFlag);
        }

        public DataTable get_M_Indoor_TCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo)
        {
            return get_M_Indoor_TCCapa_ML(ps_OutDR_Model, pi_CombinationNo, 0);
        }

        public DataTable get_M_Indoor_HCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo)
        {
            return get_M_Indoor_HCCapa_ML(ps_OutDR_Model, pi_CombinationNo, 0);
        }

        public DataTable Get_M_PipeSize_B(string ps_Series, int pi_HP, int pi_OutDR_Type, double pd_ActPLength)
        {
            return Get_M_PipeSize_B(0, ps_Series, pi_HP, pi_OutDR_Type, pd_ActPLength);
        }

        public DataTable Get_M_RCType()
        {
            return selectTable("M_RCType", "", "RC_Type");
        }

        /// <summary>RB units of the outdoor type and port count that take the capacity, of the shut-off valve kind.</summary>
        public DataTable get_M_RbUnit(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos, double pd_capa, int pi_Shut_Off_Valve_Flag)
        {
            DataTable ldt = get_M_RbUnit(ps_Series, ps_OutDR_Type, pi_NozzleNos, pd_capa);
            if (ldt == null || !ldt.Columns.Contains("Shut_Off_Valve_Flag"))
            {
                return ldt;
            }
            DataView dv = new DataView(ldt);
            dv.RowFilter = string.Format("Shut_Off_Valve_Flag = {0}", pi_Shut_Off_Valve_Flag);
            return dv.ToTable(ldt.TableName);
        }

        public DataTable get_M_RbUnit(string ps_Series, int pi_OutDR_Type, int pi_NozzleNos, double pd_capa, int pi_Shut_Off_Valve_Flag)
        {
            return get_M_RbUnit(ps_Series, pi_OutDR_Type.ToString(), pi_NozzleNos, pd_capa, pi_Shut_Off_Valve_Flag);
        }

        #endregion

        #region Log file of the program

        private static string defaultLogPath()
        {
            return Path.Combine(Application.StartupPath, "Inst_Const.log");
        }

        /// <summary>Appends a line to the program's log file (beside the program unless a path is given).</summary>
        public static void WriteToLogFile(string ps_Message, string ps_Path = null, bool pb_AppendDateTime = true)
        {
            try
            {
                string path = string.IsNullOrEmpty(ps_Path) ? defaultLogPath() : ps_Path;
                using (StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8))
                {
                    sw.WriteLine((pb_AppendDateTime ? DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") : "") + ps_Message);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written is skipped.
            }
        }

        /// <summary>Deletes the program's log file (or the one named) at start-up.</summary>
        public static void DeleteLogFile(string ps_Path)
        {
            try
            {
                File.Delete(string.IsNullOrEmpty(ps_Path) ? defaultLogPath() : ps_Path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("DeleteLogFile" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion
    }
}
