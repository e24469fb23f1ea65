using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The wiring screen's transmission line (the V2 sample: OU1 with IU1 and IU2, each with its
    /// wired remote controller, RC type 21 of 2 lines): each indoor unit reads its wire count,
    /// "2 W", not "- W".
    /// </summary>
    public class WiringLineCountTests : System.IDisposable
    {
        public WiringLineCountTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            // The copy under the name the screen connects to (ChangeConnectMDB compares names).
            string db = Path.Combine(Path.GetTempPath(), "NewVRF.Tests_" + System.Guid.NewGuid().ToString("N"), "VRF_EU.mdb");
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            File.Move(STC_GLB.mgo_Ini.mgs_Access, db);
            STC_GLB.mgo_Ini.mgs_Access = db;
        }

        public void Dispose()
        {
            Base_Form._DispForm?.Dispose();
            SampleProject.Close();
            Directory.Delete(Path.GetDirectoryName(STC_GLB.mgo_Ini.mgs_Access));
        }

        [Fact]
        public void EachIndoorUnitReadsTheLinesOfItsRemoteController()
        {
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 21, 0), (1, 'V2', 21, 2, 2, 'IU2', 2011, 21, 0)");
            // As the launcher's Load: the project's power rows from the user's defaults.
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            new CommonModule().make_VacantProject_PowerData();
            SampleProject.ReadAsStart();

            Base_Form._DispForm = Base_Form.Wiring_Instance;
            Base_Form._DispForm.Show();

            IndoorWiredUnit[] units = (IndoorWiredUnit[])typeof(Wiring_Form).GetField("g_IndrUnit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Base_Form._DispForm);
            Assert.Equal(new[] { 2, 2 }, units.Select(u => u.LineNos).ToArray());
        }

        [Fact]
        public void AGroupMixingAnOutdoorAirUnitWithIndoorUnitsIsFlaggedAfterAnEarlierGroupsError()
        {
            // OU1 with IU1 and IU2 (no remote controller) and IU3 (outdoor air unit, type 30000) and IU4.
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 0, 0),"
                + " (1, 'V2', 21, 2, 2, 'IU2', 2011, 0, 0), (1, 'V2', 30000, 3, 3, 'IU3', 2011, 21, 0), (1, 'V2', 21, 4, 4, 'IU4', 2011, 21, 0)");
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            new CommonModule().make_VacantProject_PowerData();
            SampleProject.ReadAsStart();
            Base_Form._DispForm = Base_Form.Wiring_Instance;
            Base_Form._DispForm.Show();

            // Combine IU1 and IU2, then IU3 and IU4.
            Func<string, object> field = name => typeof(Wiring_Form).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Base_Form._DispForm);
            foreach (string[] group in new[] { new[] { "IU1", "IU2" }, new[] { "IU3", "IU4" } })
            {
                foreach (IndoorWiredUnit unit in (IndoorWiredUnit[])field("g_IndrUnit"))
                {
                    unit.IsClicked = group.Contains(unit.IndoorName);
                }
                typeof(Wiring_Form).GetMethod("tsBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Base_Form._DispForm, new[] { field("tsBtn_Combine"), EventArgs.Empty });
            }

            Assert.Equal(-898, ((DrawWiring)field("_drawW")).WiringErr);
        }
    }
}
