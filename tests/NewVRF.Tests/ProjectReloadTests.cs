/*
 * Loads two projects in a row through the same insert calls a file load uses and reads back which
 * series each table then holds. Rows builds tables with the database's own columns, Load writes
 * one project's tables, and Series lists the distinct series found. The constructor and Dispose
 * give each test its own database copy.
 */
using System.Data;
using NewVRF.ClsSTC_GLB;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// A project loaded after another (XMLFileAccess.ReadXML_File writes each table of the file
    /// as below): the controllers, the estimate and a table the file lacks then hold the second
    /// project's rows only (the first project's went into the estimate and the saved project).
    /// </summary>
    public class ProjectReloadTests : System.IDisposable
    {
        public ProjectReloadTests()
        {
            SampleProject.Open();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        private static DataTable Rows(string ps_Table, params object[][] po_Rows)
        {
            DataTable ldt = null;
            // WHERE 1 = 0 returns no rows but the table's full column set, so added rows take the
            // database's column types.
            STC_GLB.mgo_Dba.executeSelectQuery("SELECT * FROM " + ps_Table + " WHERE 1 = 0", ref ldt);
            foreach (object[] lo_Row in po_Rows)
            {
                DataRow dr = ldt.NewRow();
                // Each row array alternates column name and value, so its length must be even: {
                // "Series", "V2", "Outdr_Index", 1 } sets two columns.
                for (int i = 0; i < lo_Row.Length; i += 2)
                {
                    dr[(string)lo_Row[i]] = lo_Row[i + 1];
                }
                ldt.Rows.Add(dr);
            }
            return ldt;
        }

        /// <summary>As ReadXML_File writes a project's controllers, RB connections and estimate.</summary>
        private static void Load(DataTable p_Controllers, DataTable p_RbConnect, DataTable p_Estimate)
        {
            STC_GLB.mgo_Dba.Ins_Controllers(p_Controllers);
            STC_GLB.mgo_Dba.Ins_ConnectRBInfo("", p_RbConnect);
            STC_GLB.mgo_Dba.Delete_D_Estination((DataTable)null);
            STC_GLB.mgo_Dba.UpInsert_D_Estination(0, 0, p_Estimate);
        }

        private static string Series(string ps_Table)
        {
            DataTable ldt = null;
            // GROUP BY yields each series once, so one series reads "ML;" and an empty table reads
            // "".
            STC_GLB.mgo_Dba.executeSelectQuery("SELECT Series FROM " + ps_Table + " GROUP BY Series", ref ldt);
            string ls = "";
            foreach (DataRow dr in ldt.Rows)
            {
                ls += dr["Series"] + ";";
            }
            return ls;
        }

        [Fact]
        public void TheSecondProjectReplacesTheFirstOnesControllersEstimateAndRBConnections()
        {
            Load(Rows("D_Controllers", new object[] { "Series", "V2", "CntrllrID", 2, "CntrllrNos", 1 }),
                 Rows("D_ConnectRBInfo", new object[] { "Series", "V2", "Outdr_Index", 1 }),
                 Rows("D_Estination", new object[] { "Series", "V2", "MDB_Kind", 0, "Material_Kind", 1, "Unit_ID", "2501", "Outdr_Index", 1 }));

            // The second project passes null for RB connections, as a file without that table
            // would, and D_ConnectRBInfo is then expected to be empty.
            Load(Rows("D_Controllers", new object[] { "Series", "ML", "CntrllrID", 4, "CntrllrNos", 1 }),
                 null,
                 Rows("D_Estination", new object[] { "Series", "J", "MDB_Kind", 0, "Material_Kind", 1, "Unit_ID", "OU1", "Outdr_Index", 1 }));

            Assert.Equal("ML;", Series("D_Controllers"));
            Assert.Equal("J;", Series("D_Estination"));
            Assert.Equal("", Series("D_ConnectRBInfo"));
        }
    }
}
