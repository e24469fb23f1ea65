using System;
using System.Data;
using System.Data.OleDb;

namespace VRF_FTP
{
    /// <summary>
    /// The updater's own access to the VRF MDB: only what NewAutoUpdateLogHandler reads.
    /// </summary>
    class MDBHandler
    {
        public string mgs_Access;
        public string mgs_Password = "";
        private OleDbConnection cnnect;

        /// <summary>
        /// DB Open; returns 0 when open and -1 on failure.
        /// </summary>
        public int MDB_Open()
        {
            try
            {
                cnnect = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + mgs_Access
                    + ";Jet OLEDB:Database Password=" + mgs_Password + ";");
                cnnect.Open();
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        public void MDB_Close()
        {
            if (cnnect != null)
            {
                cnnect.Close();
            }
        }

        public DataTable Get_M_MDBDistrict(int pi_District)
        {
            return Select("SELECT * FROM M_MDBDistrict WHERE District = ?", pi_District);
        }

        /// <summary>
        /// The category values come quoted for SQL text (NewAutoUpdateLogHandler.StringAdd); they
        /// are unquoted and passed as parameters.
        /// </summary>
        public DataTable Get_M_Category(string ps_Category, string ps_SubCategory, string ps_FurtherSubcategory)
        {
            return Select("SELECT * FROM M_Category WHERE Category = ? AND SubCategory = ? AND FurtherSubcategory = ? ORDER BY Code",
                Unquote(ps_Category), Unquote(ps_SubCategory), Unquote(ps_FurtherSubcategory));
        }

        public DataTable Get_TotalizationUnit()
        {
            return Select("SELECT * FROM T_TotalizationUnit");
        }

        private static string Unquote(string ps_Data)
        {
            return ps_Data.Substring(1, ps_Data.Length - 2).Replace("''", "'");
        }

        private DataTable Select(string ps_Sql, params object[] po_Values)
        {
            DataTable ldT = new DataTable();
            using (OleDbCommand cmdAccess = new OleDbCommand(ps_Sql, cnnect))
            {
                foreach (object value in po_Values)
                {
                    cmdAccess.Parameters.AddWithValue("?", value);
                }
                new OleDbDataAdapter(cmdAccess).Fill(ldT);
            }
            return ldT;
        }
    }
}
