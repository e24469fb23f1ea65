using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The piping screen's refrigerant charge (Piping_Form: gCF_Piping.Calc_RefrigerantCharge()):
    /// the running units' Refrg_Add plus, for each liquid pipe of the system, its length times the
    /// M_Refrigent amount of its diameter (sample: R410A J 9.52 mm 0.059, 6.35 mm 0.022 kg/m).
    /// </summary>
    public class RefrigerantChargeTests : System.IDisposable
    {
        private readonly CF_Piping piping;

        public void Dispose()
        {
            SampleProject.Close();
        }

        public RefrigerantChargeTests()
        {
            SampleProject.Open();
            DataTable dt = null;
            if (STC_GLB.mgo_Dba.executeSelectQuery("SELECT * FROM M_Outdoor WHERE OutDR_Model = 102", ref dt) > 0 && !dt.Columns.Contains("Refrg_Add"))
            {
                STC_GLB.mgo_Dba.executeQuery("ALTER TABLE M_Outdoor ADD COLUMN Refrg_Add DOUBLE");
            }
            STC_GLB.mgo_Dba.executeQuery("UPDATE M_Outdoor SET Refrg_Add = 0.5 WHERE OutDR_Model = 102");
            SampleProject.LoadDataSets();
            SampleProject.AddOutdoor(1, 102, "R410A");
            Utils._Refrigerant = "R410A";
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].Rows[0];
            Utils._dtRowOutdoor["stopNos"] = 0;
            piping = new CF_Piping();
            piping.Outdr_Index = 1;

            // The pipe lengths as the piping screen writes them: 2 liquid, 1 gas.
            STC_GLB.mgo_Dba.Ins_T_PipeLength("1", "J", 2, "9.52", 10);
            STC_GLB.mgo_Dba.Ins_T_PipeLength("1", "J", 2, "6.35", 5);
            STC_GLB.mgo_Dba.Ins_T_PipeLength("1", "J", 1, "19.05", 10);
        }

        [Fact]
        public void ChargeIsTheUnitsAmountPlusTheLiquidPipesAmount()
        {
            Assert.Equal(0.5 + 10 * 0.059 + 5 * 0.022, piping.Calc_RefrigerantCharge(), 6);
        }

        [Fact]
        public void AStoppedUnitAddsNothingOfItsOwn()
        {
            Assert.Equal(10 * 0.059 + 5 * 0.022, piping.Calc_RefrigerantCharge("1", "102", 1), 6);
        }

        [Fact]
        public void PipesOfAnotherSystemAreNotCounted()
        {
            STC_GLB.mgo_Dba.Ins_T_PipeLength("2", "J", 2, "9.52", 100);
            Assert.Equal(0.5 + 10 * 0.059 + 5 * 0.022, piping.Calc_RefrigerantCharge(), 6);
        }
    }
}
