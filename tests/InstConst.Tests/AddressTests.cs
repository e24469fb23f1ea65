/*
 * Checks the order of the output address list once one system number is far above the others. Two
 * outdoor units, each with one indoor unit, are seeded and the menu is started. OU-1's node is
 * then moved to system 10 directly in the database, and the automatic addresses are set again.
 * Afterwards the system list form and the menu are disposed.
 */
using System.Data;
using System.Linq;
using Inst_Const;
using Inst_Const.Forms;
using Inst_Const.Modure;
using Mono.Data.Sqlite;
using Xunit;

namespace InstConst.Tests
{
    public partial class InstConstTests
    {
        [Fact]
        public void TheAddressListKeepsSystemOneBeforeSystemTen()
        {
            // Two V2 outdoor units, each with one indoor unit on connection order 1.
            MDB_Access dba = OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU-1', 0, 2501, 11, 0), (2, 'V2', 'OU-2', 0, 2502, 11, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model) VALUES (1, 'V2', 21, 1, 1, 'IU-1', 2011), (2, 'V2', 21, 2, 1, 'IU-2', 2011)");
            Menu_Form menu = StartMenu();
            try
            {
                // OU-1 moved to system 10, then the automatic address set again.
                using (SqliteConnection cn = new SqliteConnection("Data Source=" + ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access))
                using (SqliteCommand cmd = new SqliteCommand("UPDATE D_VRF_Node SET VRF_Index = 10 WHERE Outdr_Index = 1", cn))
                {
                    // The update goes to the database file named in the ini settings through its
                    // own connection and is run before setAutoAddress reads the nodes.
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                new DataAccess_Class().setAutoAddress(1);

                // Rows come back in No order and are joined as name and system, so the expected
                // array fixes both the order and each unit's system number.
                Assert.Equal(new[] { "OU-2 1", "IU-2 1", "OU-1 10", "IU-1 10" }, dba.SEL_InstTable_ByParam("D_Output_Address", "No", "").Rows.Cast<DataRow>()
                    .Select(r => r["Name"] + " " + r["VRF system"]).ToArray());
            }
            finally
            {
                // The system list form instance made during the run is disposed before the menu.
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }
    }
}
