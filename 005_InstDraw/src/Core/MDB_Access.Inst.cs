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
                string strQR = "SELECT * FROM [" + ps_Table + "]";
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
        /// </summary>
        public int DEL_INS_D_DRW_Table(DataTable pdt_Table, int pi_Flag = 0)
        {
            int rtn = 0;
            try
            {
                if (pdt_Table == null || string.IsNullOrEmpty(pdt_Table.TableName)) return -1;
                if (executeQuery("DELETE FROM [" + pdt_Table.TableName + "]") < 0) return -1;

                List<string> cols = new List<string>();
                List<string> marks = new List<string>();
                foreach (DataColumn col in pdt_Table.Columns)
                {
                    cols.Add("[" + col.ColumnName + "]");
                    marks.Add("?");
                }
                string strQR = "INSERT INTO [" + pdt_Table.TableName + "] (" + string.Join(", ", cols.ToArray()) + ") VALUES (" + string.Join(", ", marks.ToArray()) + ")";

                foreach (DataRow row in pdt_Table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    OleDbCommand cmd = new OleDbCommand(strQR, cnnect);
                    foreach (DataColumn col in pdt_Table.Columns)
                    {
                        cmd.Parameters.AddWithValue("@" + col.ColumnName, row[col]);
                    }
                    cmd.ExecuteNonQuery();
                    rtn++;
                }
            }
            catch (System.Exception e)
            {
                SubMessageOut(1, "DEL_INS_D_DRW_Table" + ": " + e.Message.ToString());
                rtn = -1;
            }
            return rtn;
        }

        /// <summary>The project's outdoor units (D_Outdoor) by series and outdoor number.</summary>
        public DataTable Get_D_Outdoor()
        {
            return SEL_InstTable_ByParam("D_Outdoor", "Series, Outdr_Index");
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
    }
}
