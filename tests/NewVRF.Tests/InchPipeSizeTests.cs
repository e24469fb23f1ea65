using NewVRF.CustomTool;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The piping screen's pipe to an indoor unit with Preferences' Piping in inch (IndoorPipeUnit's
    /// size lookup reads M_PipeSize_D's ft columns): V2-4WC-56 on the V2-040 takes 3/8x5/8.
    /// The same unit sizes its last stage's second pipe by the vertical capacity and drops a removed
    /// stage's own entries.
    /// </summary>
    public class InchPipeSizeTests : System.IDisposable
    {
        public InchPipeSizeTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            SampleProject.LoadDataSets();
            SampleProject.AddOutdoor(1, 2501, "R410A");
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].Rows[0];
            Utils._dtRowOutdoor["OutDR_Type"] = 11;
            Utils._dtPrefernce.Rows[0]["Piping"] = 1;
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void ThePipeToAnIndoorUnitReadsInInch()
        {
            IndoorPipeUnit unit = new IndoorPipeUnit(0, false);
            unit.Series = Utils._Series;
            unit.InsertNewDanGrNo(0, 1);
            unit.IndoorTotalModelCode(0, new _TtlIndrModelCD { Hol = 56 });
            Assert.Equal("3/8x5/8", unit.PipeDiameter[0][0].Dia_Liquid + "x" + unit.PipeDiameter[0][0].Dia_Gas);
        }

        [Fact]
        public void TheLastStagesSecondPipeIsSizedByTheVerticalCapacity()
        {
            IndoorPipeUnit unit = new IndoorPipeUnit(0, false);
            unit.Series = Utils._Series;
            unit.InsertNewDanGrNo(0, 1);
            unit.IndoorTotalModelCode(0, new _TtlIndrModelCD { Hol = 56, Ver = 28 });
            Assert.Equal("1/4x1/2", unit.PipeDiameter[0][1].Dia_Liquid + "x" + unit.PipeDiameter[0][1].Dia_Gas);
        }

        [Fact]
        public void RemovingAStageDropsThatStagesLength()
        {
            IndoorPipeUnit unit = new IndoorPipeUnit(0, false);
            unit.PipeCLength = new System.Collections.Generic.List<string> { "5", "3", "5" };
            unit.removeDanGrNo(2);
            Assert.Equal(new[] { "5", "3" }, unit.PipeCLength);
        }
    }
}
