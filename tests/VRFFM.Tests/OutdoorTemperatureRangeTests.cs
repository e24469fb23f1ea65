using System.Data;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// The FM sample's OU1 with its two wall mounted units, as the outdoor dialog (Modify) calculates it
    /// after a changed outdoor temperature (Outdoor_Capa_Class.OutdoorSystemizedCalc): at the edges of the
    /// boxes' range, cooling -25, 51 and 52 °C and heating 28 and 52 °C give FM-040 and its capacities
    /// (heating by V2's dry/wet bulb rows), heating -25 °C a capacity.
    /// </summary>
    public class OutdoorTemperatureRangeTests : FmSampleDatabase
    {
        public OutdoorTemperatureRangeTests()
        {
            LoadSampleUnits(false);
            new UnitConversion().indoorDatatableUnitChange();
            new UnitConversion().OutdoorDatatableUnitChange();
        }

        private static DataRow Calculate(double pd_Cooling, double pd_Heating)
        {
            DataRow ldr_Outdoor = Utils._dstOutdoor.Tables[0].Copy().Rows[0];
            DataTable ldt_Indoor = Utils._dstIndoor.Tables[0].Copy();
            ldr_Outdoor["Temp_C"] = pd_Cooling;
            ldr_Outdoor["Temp_H"] = pd_Heating;
            new Outdoor_Capa_Class().OutdoorSystemizedCalc(ldr_Outdoor, ref ldt_Indoor);
            return ldr_Outdoor;
        }

        [Fact]
        public void TheEdgesOfTheOutdoorBoxesGiveACapacity()
        {
            foreach (double[] temperatures in new[] { new[] { -25.0, 7 }, new[] { 51.0, 7 }, new[] { 52.0, 7 }, new[] { 35.0, 28 }, new[] { 35.0, 52 } })
            {
                DataRow ldr_Outdoor = Calculate(temperatures[0], temperatures[1]);
                string at = " at " + temperatures[0] + " / " + temperatures[1];
                Assert.True("FM-040" == ldr_Outdoor["xModelName"].ToString(), "model" + at);
                Assert.True(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_C"].ToString()) > 0, "cooling" + at);
                Assert.True(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_H"].ToString()) > 0, "heating" + at);
            }
            // FM-040 falls short of the two units' heating below 0 °C (as at -19 °C), but gives its capacity.
            Assert.True(STC_GLB.Cnvrt_Double(Calculate(35, -25)["ActCapa_H"].ToString()) > 0, "heating at -25");
        }

        /// <summary>
        /// The table selection (OutdoorSystemizedCalc_Table, on the FM tables) for the two units
        /// asking 2 kW, with a catalogue that has FM-040's cooling rows but no heating rows: its
        /// heating cannot be looked up, so no model is decided.
        /// </summary>
        [Fact]
        public void TheTableSelectionTakesNoModelWhoseHeatingIsNotInTheTable()
        {
            Utils._Indoor_TCCapa = "M_Indoor_TCCapa_FM";
            Utils._Indoor_HCCapa = "M_Indoor_HCCapa_FM";
            Utils._Outdoor_TCCapa = "M_Outdoor_TCCapa_FM";
            Utils._Outdoor_HCCapa = "M_Outdoor_HCCapa_FM";
            try
            {
                STC_GLB.mgo_Dba.executeQuery("DELETE FROM M_Outdoor_HCCapa_FM WHERE OutDR_Model = 5501");
                DataRow ldr_Outdoor = Utils._dstOutdoor.Tables[0].Copy().Rows[0];
                DataTable ldt_Indoor = Utils._dstIndoor.Tables[0].Copy();
                foreach (DataRow dr in ldt_Indoor.Rows)
                {
                    dr["Req_TC"] = dr["Req_HC"] = 2.0;
                    dr["Req_SC"] = 1.0;
                }

                new Outdoor_Capa_Class().OutdoorSystemizedCalc_Table(ldr_Outdoor, ref ldt_Indoor);

                Assert.NotEqual("0", ldr_Outdoor["Outdr_Status"].ToString());
            }
            finally
            {
                Utils._Indoor_TCCapa = Utils._Indoor_HCCapa = Utils._Outdoor_TCCapa = Utils._Outdoor_HCCapa = "";
            }
        }
    }
}
