using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DS_Information.Lib.Module
{
    /// <summary>
    /// Reads the settings table M_Config of the database kept beside the programs (the
    /// application's base folder: the programs' folder).
    /// </summary>
    internal class DBAccess
    {
        private string mdbPath;

        public DBAccess(string mdbName)
        {
            mdbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mdbName);
        }

        /// <summary>
        /// The three values (Conf_Val1..3) of a Config_No; empty strings when there is no row or
        /// the database can not be read.
        /// </summary>
        public string[] Get_DBConfig(int pi_Config_No)
        {
            string[] returnstrArr = new string[3] { "", "", "" };
            try
            {
                using (OleDbConnection cnnect = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + mdbPath + ";"))
                using (OleDbCommand cmdAccess = new OleDbCommand("SELECT * FROM M_Config WHERE Config_No = ?", cnnect))
                {
                    cnnect.Open();
                    cmdAccess.Parameters.AddWithValue("?", pi_Config_No);
                    DataTable dtSelect = new DataTable();
                    if (new OleDbDataAdapter(cmdAccess).Fill(dtSelect) > 0)
                    {
                        returnstrArr[0] = dtSelect.Rows[0]["Conf_Val1"].ToString();
                        returnstrArr[1] = dtSelect.Rows[0]["Conf_Val2"].ToString();
                        returnstrArr[2] = dtSelect.Rows[0]["Conf_Val3"].ToString();
                    }
                    cnnect.Close();
                }
            }
            catch (Exception)
            {
            }
            return returnstrArr;
        }
    }
} // End of namespace
