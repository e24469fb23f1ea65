using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Work on the drawing tables held in memory (Utils._dt_D_xxx): removing and updating the rows
    /// a filter selects, and reading the project's XML files into the database.
    /// </summary>
    public partial class DrawData_Class
    {
        /// <summary>Removes the rows the filter selects.</summary>
        public void DeleteSelectRows(DataTable pdt_Table, string ps_Filter)
        {
            DataRow[] rows = pdt_Table.Select(ps_Filter);
            foreach (DataRow row in rows)
            {
                pdt_Table.Rows.Remove(row);
            }
        }

        /// <summary>Sets an int column of the rows the filter selects.</summary>
        public void UpdateValSelectRows(DataTable pdt_Table, string ps_Column, int pi_Value, string ps_Filter)
        {
            foreach (DataRow row in pdt_Table.Select(ps_Filter))
            {
                row[ps_Column] = pi_Value;
            }
        }

        /// <summary>Sets a text column of the rows the filter selects.</summary>
        public void UpdateStrSelectRows(DataTable pdt_Table, string ps_Column, string ps_Value, string ps_Filter)
        {
            foreach (DataRow row in pdt_Table.Select(ps_Filter))
            {
                row[ps_Column] = ps_Value;
            }
        }

        /// <summary>Sets a number column of the rows the filter selects.</summary>
        public void UpdateDblSelectRows(DataTable pdt_Table, string ps_Column, double pd_Value, string ps_Filter)
        {
            foreach (DataRow row in pdt_Table.Select(ps_Filter))
            {
                row[ps_Column] = pd_Value;
            }
        }

        /// <summary>True when the indoor row is an air handling unit (INDR_Type of AH_Unit).</summary>
        public bool IsAirHandlingUnit(DataRowView pdr_Indoor)
        {
            return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Type"].ToString()) == (int)NewVRF.enm_IndrType.AH_Unit;
        }

        /// <summary>Writes a table read from the project's XML into the database table of the same name.</summary>
        public void XML_Table2MDB(DataTable pdt_Table)
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(pdt_Table);
        }

        /// <summary>
        /// Rewrites the XML file so that numbers written with a decimal comma read in the current
        /// culture: in element text that is a number with one comma, the comma becomes the
        /// separator of the current culture.
        /// </summary>
        public void replaceXmlDecimal(string ps_FilePath)
        {
            string sep = Utils.DecimalSeparator();
            if (sep == ",") return;
            string text = File.ReadAllText(ps_FilePath);
            string replaced = System.Text.RegularExpressions.Regex.Replace(text, @">(-?\d+),(\d+)<", ">$1" + sep + "$2<");
            if (replaced != text) File.WriteAllText(ps_FilePath, replaced);
        }

        /// <summary>Length text of the current unit to a number (the decimal separator normalised).</summary>
        public double convertInputLength(string ps_Length)
        {
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Length);
        }

        /// <summary>Starts the suite's launcher (DesignSimulator.exe beside this program) when the drawing closes.</summary>
        public void exec_DesignSimulator()
        {
            string path = Path.Combine(System.Windows.Forms.Application.StartupPath, "DesignSimulator.exe");
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }
    }
}
