using System.Collections.Generic;
using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The wiring screen's power line: a project without power rows of its own (the V2 sample)
    /// takes the user's defaults (make_VacantProject_PowerData, as Load does; initStaticValue reads
    /// them), and the wiring finds its outdoor unit's row there (get_Wiring_Outdoors, read by the power line drawing).
    /// </summary>
    public class PowerLineTests : System.IDisposable
    {
        public PowerLineTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void TheOutdoorUnitsPowerRowIsFoundWithItsMFA()
        {
            new CommonModule().make_VacantProject_PowerData();
            Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);

            List<DataRow> rows = new CF_Wiring().get_Wiring_Outdoors("V2", "11", "2501");
            Assert.NotNull(rows[0]);
            Assert.Equal(20, STC_GLB.Cnvrt_Double(rows[0]["MFA"].ToString()));
        }
    }
}
