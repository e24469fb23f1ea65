/*
 * Tests of reading and laying out a project: each test seeds the sample database with the given
 * SQL inserts through OpenSample, usually starts the menu with StartMenu, and then checks shared
 * static tables such as Utils._dstOutdoor and Utils._dtbl_D_SA_Node or a form's private state.
 * Forms that have been started are disposed in finally blocks, so they are released even when an
 * assertion fails. The RC-group test drives F22_RC_Group through reflection in a fixed order: load
 * the wiring data, fill the list view, create its handle, select the initial item, then combine
 * the units group by group.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inst_Const;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using Xunit;

namespace InstConst.Tests
{
    public partial class InstConstTests
    {
        /// <summary>One outdoor unit with three indoor units, two of them on branch piping of two stages.</summary>
        private const string OneOutdoorThreeIndoorsTwoConnectionsV2 = "INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU-1', 0, 2501, 11, 0);"
            + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model) VALUES (1, 'V2', 21, 1, 1, 'IU-1', 2011), (1, 'V2', 21, 2, 2, 'IU-2', 2011), (1, 'V2', 21, 3, 3, 'IU-3', 2011);"
            + "INSERT INTO D_ConnectInfo (Series, Outdr_Index, CnectOrder, Dan, DanInfo, HdrInfo, SPInfo, Sum_INDR_ModelCD_Hor, Sum_INDR_ModelCD_Ver) VALUES"
            + " ('V2', 1, 1, 0, 1, 0, 1, 0, 0), ('V2', 1, 1, 1, 1, 0, 0, 0, 0), ('V2', 1, 2, 0, 1, 0, 1, 0, 0), ('V2', 1, 2, 1, 1, 0, 0, 0, 0)";

        [Fact]
        public void AnIndoorUnitWithoutConnectionRowGetsOneWhenTheProjectIsRead()
        {
            // The project read as the menu starts: IU-3 is added to the two connections of two stages.
            OpenSample(OneOutdoorThreeIndoorsTwoConnectionsV2);
            Menu_Form menu = StartMenu();
            try
            {
                // Filtering on Dan = 0 keeps one row per connection order. The seed has orders 1
                // and 2 at Dan 0, so the expected 1, 2, 3 means that IU-3's order 3 gained a row
                // when the project was read.
                Assert.Equal(new[] { 1, 2, 3 }, Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 1 AND Dan = 0", "CnectOrder")
                    .Select(r => Convert.ToInt32(r["CnectOrder"])).ToArray());
            }
            finally
            {
                // The static system-list instance is disposed as well as the menu, also when the
                // assertion throws.
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void TheTotalPowerTablesAreNamedAfterTheTableTheyAreReadFrom()
        {
            MDB_Access dba = OpenSample();

            // Argument 1 gives the project's table and 0 the user-default one, as the two expected
            // names show.
            Assert.Equal("Project_TtlPower", dba.Get_TotalPowerLineInfo(1).TableName);
            Assert.Equal("Userdefault_TtlPower", dba.Get_TotalPowerLineInfo(0).TableName);
        }

        [Fact]
        public void UnitsOfASegmentLaidOutAfterTheOutdoorUnitsTakeEachPlaceFromZero()
        {
            MDB_Access dba = OpenSample(OneOutdoorThreeIndoorsTwoConnectionsV2);
            Menu_Form menu = StartMenu();
            try
            {
                // F51's sort "outdoor units first" (mode 2) with a central controller on the system.
                dba.DEL_INS_D_VRF_Table(SampleController(dba, 1, 2, 1), 1, 0);
                XMLFileAccess.CalcSASegment(2, 0, 1, false);

                // Read in SA_Seqno order for segment 1, Node_Index is expected to run 0 to 4
                // without gaps: OU-1 at 0, the controller at 1, then IU-1 to IU-3.
                Assert.Equal(new[] { "0 OU-1", "1 Central controller 1", "2 IU-1", "3 IU-2", "4 IU-3" }, Utils._dtbl_D_SA_Node.Select("VRF_Index = 1 AND SA_Segment = 1", "SA_Seqno")
                    .Select(r => r["Node_Index"] + " " + r["Node_Uname"]).ToArray());
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void AGroupMixingAnOutdoorAirUnitWithIndoorUnitsIsFlaggedAfterAnEarlierGroupsError()
        {
            // OU1 with IU1 and IU2 (no remote controller) and IU3 (outdoor air unit, type 30000) and IU4.
            OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 0, 0),"
                + " (1, 'V2', 21, 2, 2, 'IU2', 2011, 0, 0), (1, 'V2', 30000, 3, 3, 'IU3', 2011, 21, 0), (1, 'V2', 21, 4, 4, 'IU4', 2011, 21, 0)");
            Menu_Form menu = StartMenu();
            // Declared outside try so that finally can dispose the form if it was created.
            F22_RC_Group f22 = null;
            try
            {
                // F22 as RcGroupOfTwoIndoorUnitsIsSavedOnOk opens it; Combine IU1 and IU2, then IU3 and IU4.
                f22 = new F22_RC_Group(1);
                // Reads a private instance field by name. A misspelled name makes GetField return
                // null, and the following GetValue then throws.
                Func<string, object> field = name => typeof(F22_RC_Group).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f22);
                ((CF_Wiring)field("gCF_Wiring")).get_WiringConditionData();
                typeof(F22_RC_Group).GetMethod("setOutdoor2ListView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f22, null);
                Evviren_ListView list = (Evviren_ListView)field("evviren_ListView1");
                // Reading Handle creates the inner ListView's window if it has none yet. The
                // assertion checks that one exists before an item is selected.
                Assert.NotEqual(IntPtr.Zero, list.Controls.OfType<ListView>().Single().Handle);
                list.selectItem = (int)field("gi_iniSelectItem");
                foreach (string[] group in new[] { new[] { "IU1", "IU2" }, new[] { "IU3", "IU4" } })
                {
                    // Each pass marks only the units of the current pair as clicked and clears the
                    // rest, so the first Combine takes IU1 and IU2 and the second takes IU3 and
                    // IU4.
                    foreach (IndoorWiredUnit unit in (IndoorWiredUnit[])field("g_IndrUnit"))
                    {
                        unit.IsClicked = group.Contains(unit.IndoorName);
                    }
                    // The private click handler gets the Combine button as sender, as a real click
                    // on it would.
                    typeof(F22_RC_Group).GetMethod("tsBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f22, new[] { field("tsBtn_Combine"), EventArgs.Empty });
                }

                // After both combines, the form's DrawWiring is expected to hold error -898. This
                // is the code for the second group, which mixes IU3 (type 30000) with IU4.
                Assert.Equal(-898, ((DrawWiring)field("_drawW")).WiringErr);
            }
            finally
            {
                // f22 stays null if the constructor threw, and ?. then skips the Dispose call.
                f22?.Dispose();
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }
    }
}
