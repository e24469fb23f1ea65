using System.IO;
using System.Reflection;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using VRF_J.Forms;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The J wiring screen (J_Wiring_Form) on the J sample's OU1 JV-080 with IU1 and IU2 (4WC-56):
    /// under the preference Mode 1 too, each indoor unit of the selected outdoor unit gets its
    /// wired unit.
    /// </summary>
    public class JWiringScreenTests : System.IDisposable
    {
        public JWiringScreenTests()
        {
            SampleProject.Open();
            // The copy under the name the screen connects to (ChangeConnectMDB compares names).
            string db = Path.Combine(Path.GetTempPath(), "NewVRF.Tests_" + System.Guid.NewGuid().ToString("N"), "VRF_EU.mdb");
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            File.Move(STC_GLB.mgo_Ini.mgs_Access, db);
            STC_GLB.mgo_Ini.mgs_Access = db;
        }

        public void Dispose()
        {
            Base_Form._DispForm?.Dispose();
            Base_Form._DispForm = null;
            SampleProject.Close();
            Directory.Delete(Path.GetDirectoryName(STC_GLB.mgo_Ini.mgs_Access));
        }

        [Fact]
        public void InMode1EachIndoorUnitGetsItsWiredUnit()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", VRF.Tests.SampleProject.Table("Sample_Project.fgl", "D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", VRF.Tests.SampleProject.Table("Sample_Project.fgl", "D_Indoor"));
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            new CommonModule().make_VacantProject_PowerData();
            SampleProject.ReadAsStart();
            Utils._dtPrefernce.Rows[0]["Mode"] = 1;

            Base_Form._DispForm = new J_Wiring_Form();
            Base_Form._DispForm.Show();

            IndoorWiredUnit[] units = (IndoorWiredUnit[])typeof(J_Wiring_Form).GetField("g_IndrUnit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Base_Form._DispForm);
            Assert.Equal(2, units.Length);
            Assert.DoesNotContain(null, units);
        }
    }
}
