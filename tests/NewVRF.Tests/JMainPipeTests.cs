using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The J piping screen's main pipe (J_Piping_Form: CommonModule.get_PipeDiaOfPipeB, which reads
    /// M_PipeSize_B by the outdoor unit's HP and actual pipe length): the J sample's JV-080 (8 HP)
    /// at 25 m takes 9.52 / 19.05 mm.
    /// </summary>
    public class JMainPipeTests : System.IDisposable
    {
        public JMainPipeTests()
        {
            SampleProject.Open();
            SampleProject.LoadDataSets();
            SampleProject.AddOutdoor(1, 101, "R410A");
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].Rows[0];
            Utils._dtRowOutdoor["Outdr_Type"] = 1;
            Utils._dtRowOutdoor["ActPLength"] = 25;
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void TheMainPipeHasTheSizeOfTheOutdoorUnitsHP()
        {
            new CommonModule().get_PipeDiaOfPipeB("J", "101", 0);

            Assert.Equal("9.52", Utils.ps_PipeBLiquid);
            Assert.Equal("19.05", Utils.ps_PipeBGas);
        }
    }
}
