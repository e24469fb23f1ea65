using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// Table-wide reads and writes of the drawing tables (D_xxx, M_xxx) that the modules call by
    /// table name.
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// All rows of a table, ordered by the given column list ("" = no order). The table name of
        /// the result is the table's name, so DEL_INS_D_DRW_Table can write it back.
        /// </summary>
        public DataTable SEL_InstTable_ByParam(string ps_Table, string ps_OrderBy)
        {
            DataTable dt = null;
            try
            {
                string strQR = "SELECT * FROM [" + ps_Table.Trim() + "]";
                if (!string.IsNullOrEmpty(ps_OrderBy)) strQR += " ORDER BY " + ps_OrderBy;
                executeSelectQuery(strQR, ref dt);
                dt.TableName = ps_Table;
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "SEL_InstTable_ByParam" + ": " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Replaces the rows of the table named by pdt_Table.TableName with the table's current
        /// rows (deleted rows are left out). Returns the number of rows written, -1 on failure.
        /// pi_Flag is the table area the callers name (DA_Base.enm_TAB_AREA, enDelFlag); every call
        /// replaces the whole table.
        /// </summary>
        public int DEL_INS_D_DRW_Table(DataTable pdt_Table, int pi_Flag = 0)
        {
            if (pdt_Table == null || string.IsNullOrEmpty(pdt_Table.TableName)) return -1;
            return ReplaceTableRows(pdt_Table.TableName, pdt_Table);
        }

        /// <summary>Replaces the rows of a table with the current rows of pdt_Rows (values as parameters).</summary>
        private int ReplaceTableRows(string ps_Table, DataTable pdt_Rows)
        {
            int rtn = 0;
            try
            {
                if (executeQuery("DELETE FROM [" + ps_Table + "]") < 0) return -1;

                List<string> cols = new List<string>();
                List<string> marks = new List<string>();
                foreach (DataColumn col in pdt_Rows.Columns)
                {
                    cols.Add("[" + col.ColumnName + "]");
                    marks.Add("?");
                }
                string strQR = "INSERT INTO [" + ps_Table + "] (" + string.Join(", ", cols.ToArray()) + ") VALUES (" + string.Join(", ", marks.ToArray()) + ")";

                foreach (DataRow row in pdt_Rows.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    OleDbCommand cmd = new OleDbCommand(strQR, cnnect);
                    foreach (DataColumn col in pdt_Rows.Columns)
                    {
                        cmd.Parameters.AddWithValue("@" + col.ColumnName, row[col]);
                    }
                    cmd.ExecuteNonQuery();
                    rtn++;
                }
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "ReplaceTableRows(" + ps_Table + "): " + e.Message.ToString());
                rtn = -1;
            }
            return rtn;
        }

        /// <summary>
        /// Writes the power line settings: pi_kind 1 the project's (D_Project_Power), 2 the user's
        /// changes (M_User_ModfyPower), otherwise the user defaults (M_Userdefault_Power), the tables
        /// Get_PowerLineInfo reads.
        /// </summary>
        public int Ins_PowerLineInfo(int pi_kind, DataTable pdt_Power)
        {
            string ls_Table = pi_kind == 1 ? "D_Project_Power" : pi_kind == 2 ? "M_User_ModfyPower" : "M_Userdefault_Power";
            return ReplaceTableRows(ls_Table, pdt_Power);
        }

        /// <summary>Writes the trunk power line settings into the table Get_TotalPowerLineInfo reads for pi_kind.</summary>
        public int Ins_TotalPowerLineInfo(int pi_kind, DataTable pdt_Power)
        {
            string ls_Table = pi_kind == 1 ? "D_Project_TtlPower" : pi_kind == 2 ? "M_User_ModfyTtlPower" : "M_Userdefault_TtlPower";
            return ReplaceTableRows(ls_Table, pdt_Power);
        }

        /// <summary>The project's outdoor units (D_Outdoor) by series and outdoor number.</summary>
        public DataTable Get_D_Outdoor()
        {
            // With its outdoor type's heat recovery and V3 flags and message number, which the layout check reads.
            DataTable dt = null;
            executeSelectQuery("SELECT D_Outdoor.*, M_OutdrType.HrFlag, M_OutdrType.V3Flag, M_OutdrType.Msg_No FROM D_Outdoor LEFT JOIN M_OutdrType"
                + " ON M_OutdrType.OutDR_Type = D_Outdoor.Outdr_Type ORDER BY D_Outdoor.Series, D_Outdoor.Outdr_Index", ref dt);
            dt.TableName = "D_Outdoor";
            return dt;
        }

        /// <summary>The project's indoor units (D_Indoor) by series, outdoor number and indoor number.</summary>
        public DataTable Get_D_Indoor()
        {
            return SEL_InstTable_ByParam("D_Indoor", "Series, Outdr_Index, INDR_Index");
        }

        /// <summary>Writes the floors' drawing settings held in Utils._dt_D_FloorDraw to D_FloorDraw.</summary>
        public int Ins_D_FloorDraw()
        {
            if (string.IsNullOrEmpty(Utils._dt_D_FloorDraw.TableName)) Utils._dt_D_FloorDraw.TableName = "D_FloorDraw";
            return DEL_INS_D_DRW_Table(Utils._dt_D_FloorDraw);
        }

        /// <summary>
        /// Rows of a table whose key columns equal the given values; an empty value leaves that
        /// column unfiltered. The values go in as parameters.
        /// </summary>
        private DataTable SEL_InstTable_ByKeys(string ps_Table, string[] ps_Columns, string[] ps_Values, string ps_OrderBy)
        {
            DataTable dt = new DataTable(ps_Table);
            try
            {
                if (cnnect == null || cnnect.State.ToString() != "Open")
                {
                    if (MDB_Open() != 0) return dt;
                }
                List<string> where = new List<string>();
                OleDbCommand cmd = new OleDbCommand("", cnnect);
                for (int i = 0; i < ps_Columns.Length; i++)
                {
                    if (string.IsNullOrEmpty(ps_Values[i])) continue;
                    where.Add("[" + ps_Columns[i] + "] = ?");
                    cmd.Parameters.AddWithValue("@" + ps_Columns[i], ps_Values[i]);
                }
                string strQR = "SELECT * FROM [" + ps_Table.Trim() + "]";
                if (where.Count > 0) strQR += " WHERE " + string.Join(" AND ", where.ToArray());
                if (!string.IsNullOrEmpty(ps_OrderBy)) strQR += " ORDER BY " + ps_OrderBy;
                cmd.CommandText = strQR;
                new OleDbDataAdapter(cmd).Fill(dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "SEL_InstTable_ByKeys(" + ps_Table + "): " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>Drawing items (D_DrawItem) of a layer / floor / item ("" = all).</summary>
        public DataTable get_D_DrawItem(string ps_Layer, string ps_FloorIndex, string ps_ItemIndex)
        {
            return SEL_InstTable_ByKeys("D_DrawItem", new string[] { "Layer", "FloorIndex", "ItemIndex" }, new string[] { ps_Layer, ps_FloorIndex, ps_ItemIndex }, "Layer, FloorIndex, ItemIndex");
        }

        /// <summary>Texts of the drawing items (D_DrawText) of a layer / floor / item ("" = all).</summary>
        public DataTable get_D_DrawText(string ps_Layer, string ps_FloorIndex, string ps_ItemIndex)
        {
            return SEL_InstTable_ByKeys("D_DrawText", new string[] { "Layer", "FloorIndex", "ItemIndex" }, new string[] { ps_Layer, ps_FloorIndex, ps_ItemIndex }, "Layer, FloorIndex, ItemIndex");
        }

        /// <summary>Polygon points of the drawing items (D_DrawPolygon) of a layer / floor / item ("" = all).</summary>
        public DataTable get_D_DrawPolygon(string ps_Layer, string ps_FloorIndex, string ps_ItemIndex)
        {
            return SEL_InstTable_ByKeys("D_DrawPolygon", new string[] { "Layer", "FloorIndex", "ItemIndex" }, new string[] { ps_Layer, ps_FloorIndex, ps_ItemIndex }, "Layer, FloorIndex, ItemIndex");
        }

        /// <summary>Images of the drawing items (D_DrawImage) of a layer / floor / item ("" = all).</summary>
        public DataTable get_D_DrawImage(string ps_Layer, string ps_FloorIndex, string ps_ItemIndex)
        {
            return SEL_InstTable_ByKeys("D_DrawImage", new string[] { "Layer", "FloorIndex", "ItemIndex" }, new string[] { ps_Layer, ps_FloorIndex, ps_ItemIndex }, "Layer, FloorIndex, ItemIndex");
        }

        /// <summary>Drawing settings of a floor (D_FloorDraw) ("" = all floors).</summary>
        public DataTable get_D_FloorDraw(string ps_FloorIndex)
        {
            return SEL_InstTable_ByKeys("D_FloorDraw", new string[] { "FloorIndex" }, new string[] { ps_FloorIndex }, "FloorIndex");
        }

        /// <summary>Drawing of the rooms of a floor (D_RoomDraw) ("" = all).</summary>
        public DataTable get_D_RoomDraw(string ps_FloorIndex, string ps_RoomIndex)
        {
            return SEL_InstTable_ByKeys("D_RoomDraw", new string[] { "FloorIndex", "RoomIndex" }, new string[] { ps_FloorIndex, ps_RoomIndex }, "FloorIndex, RoomIndex");
        }

        /// <summary>The drawing preference of the project (D_Preference).</summary>
        public DataTable get_D_Preference()
        {
            return SEL_InstTable_ByKeys("D_Preference", new string[0], new string[0], "");
        }

        /// <summary>The VRF systems of the project (D_VRF_System) of a series ("" = all).</summary>
        public DataTable get_VRF_SystemData(string ps_Series)
        {
            return SEL_InstTable_ByKeys("D_VRF_System", new string[] { "Series" }, new string[] { ps_Series }, "");
        }

        /// <summary>The nodes of the VRF systems (D_VRF_Node) of a series ("" = all).</summary>
        public DataTable get_VRF_NodeData(string ps_Series)
        {
            return SEL_InstTable_ByKeys("D_VRF_Node", new string[] { "Series" }, new string[] { ps_Series }, "");
        }

        /// <summary>The outdoor units of the VRF systems (D_Outdoor_VRF) of a series ("" = all).</summary>
        public DataTable get_OutdoorVRFData(string ps_Series)
        {
            return SEL_InstTable_ByKeys("D_Outdoor_VRF", new string[] { "Series" }, new string[] { ps_Series }, "");
        }

        /// <summary>The network converters of the VRF systems (D_NetConv_VRF) of a series ("" = all).</summary>
        public DataTable get_NetConvVRFData(string ps_Series)
        {
            return SEL_InstTable_ByKeys("D_NetConv_VRF", new string[] { "Series" }, new string[] { ps_Series }, "");
        }

        /// <summary>The signal amplifier information (D_SA_Info) of a series ("" = all).</summary>
        public DataTable get_D_SA_InfoData(string ps_Series)
        {
            return SEL_InstTable_ByKeys("D_SA_Info", new string[] { "Series" }, new string[] { ps_Series }, "");
        }

        /// <summary>The project files the installation drawing imports (M_DRW_ProjectInst_List: FileName, ImportFlag).</summary>
        public DataTable Get_M_DRW_ProjectInst_List()
        {
            return SEL_InstTable_ByKeys("M_DRW_ProjectInst_List", new string[0], new string[0], "");
        }

        /// <summary>Empties a table (the tables M_DRW_Clear lists).</summary>
        public int DEL_M_VRF_ClearTable(string ps_Table)
        {
            return executeQuery("DELETE FROM [" + ps_Table + "]");
        }

        /// <summary>
        /// The catalogue row of an indoor model (M_Indoor) for a series. The sample catalogue keeps
        /// every series in one database, so the series names no other table.
        /// </summary>
        public DataTable Get_IndoorSpec_S(int pi_INDR_Model, string ps_Series)
        {
            return SEL_InstTable_ByKeys("M_Indoor", new string[] { "INDR_Model" }, new string[] { pi_INDR_Model.ToString() }, "");
        }

        /// <summary>The picture file name of an indoor model (M_Indoor.Pict_FileName) for a series; "" when not found.</summary>
        public string Get_IndoorPict_FileName_S(string ps_INDR_Model, string ps_Series)
        {
            DataTable dt = SEL_InstTable_ByKeys("M_Indoor", new string[] { "INDR_Model" }, new string[] { ps_INDR_Model }, "");
            return dt.Rows.Count > 0 && dt.Columns.Contains("Pict_FileName") ? dt.Rows[0]["Pict_FileName"].ToString() : "";
        }

        /// <summary>Writes the drawing preference held in Utils._dt_D_Prefernce to D_Preference.</summary>
        public int Ins_D_Preference()
        {
            return ReplaceTableRows("D_Preference", Utils._dt_D_Prefernce);
        }

        /// <summary>
        /// Appends a message with the time to a log file: ps_FilePath, or Inst_Draw.log beside the
        /// program when it is null or empty.
        /// </summary>
        public static void WriteToLogFile(string ps_Message, string ps_FilePath)
        {
            string path = string.IsNullOrEmpty(ps_FilePath)
                ? System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Inst_Draw.Properties.Resources.APP_NAME + ".log")
                : ps_FilePath;
            System.IO.File.AppendAllText(path, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + ps_Message + Environment.NewLine);
        }
    }
}
