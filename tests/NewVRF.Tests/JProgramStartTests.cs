using System.Reflection;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The J program's start (VRF_J, 014): the series and the capacity tables it sets from its
    /// resources are those the J piping screen's recalculation reads, e.g. an indoor unit's
    /// cooling capacity (sample: 4WC-56, 5.6 kW total and 4.2 kW sensible at indoor 27 / outdoor
    /// 35 degC), also at the outdoor box's edge (52 degC: 4.93 kW, as at 46).
    /// </summary>
    public class JProgramStartTests : System.IDisposable
    {
        public JProgramStartTests()
        {
            SampleProject.Open();
        }

        public void Dispose()
        {
            SampleProject.Close();
            Utils._Indoor_TCCapa = Utils._Indoor_HCCapa = Utils._Outdoor_TCCapa = Utils._Outdoor_HCCapa = "";
            Utils._PipingScreen = Utils._WiringScreen = null;
            Utils._ScreenClosing = null;
        }

        [Fact]
        public void TheStartsTablesGiveTheIndoorUnitsCoolingCapacity()
        {
            typeof(VRF_J.Forms.J_Base_Form).Assembly.GetType("VRF_J.Program")
                .GetMethod("initVRF", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            double tc, sc;
            Assert.Equal("J", Utils._Series);
            Assert.True(new Outdoor_Capa_Class().get_IndoorCoolingActCapacity_Table("1102", 35, 27, out tc, out sc));
            Assert.Equal(5.6, tc, 2);
            Assert.Equal(4.2, sc, 2);
            Assert.True(new Outdoor_Capa_Class().get_IndoorCoolingActCapacity_Table("1102", 52, 27, out tc, out sc));
            Assert.Equal(4.93, tc, 2);
        }
    }
}
