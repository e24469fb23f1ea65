/*
 * Inserts one J outdoor unit and two indoor units of model 1102 by SQL, loads the project datasets
 * and converts their units. It then runs OutdoorSystemizedCalc and checks each indoor unit's
 * actual total and sensible capacity and the outdoor status.
 */
using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The outdoor dialog's selection on the J catalogue (data/VRF.sql): the J sample's two 4WC-56
    /// asking 5 kW at 27 degC / 49.2 % get their sensible capacity from the model's airflow (m3/h)
    /// and bypass factor (Outdoor_Capa_Class.CalcSensibleCapacity), 4.2 kW as the catalogue gives it.
    /// </summary>
    public class JSensibleCapacityTests : System.IDisposable
    {
        public JSensibleCapacityTests()
        {
            SampleProject.Open();
            // The preference table is loaded here because the unit conversions read it.
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void TheSelectionGivesTheCataloguesSensibleCapacity()
        {
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, Refrigerant, MA_Flag, PercialFlg, PermissionRate, PermissionKind,"
                + " Connect, Temp_C, Temp_H, ActPLength, HeightDiff, Position) VALUES (1, 'J', 'OU1', 0, 0, 1, 'R410A', 0, 0, 0, 0, 100, 35, 7, 25, 0, 1)");
            for (int i = 1; i <= 2; i++)
            {
                STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, FutureFlag, MA_Flag, CHFlag,"
                    + " Temp_C, RHumidity, Temp_H, Req_TC, Req_SC, Req_HC, Level_ID) VALUES (1, 'J', 1, " + i + ", " + i + ", 'IU" + i + "', 1102, 0, 1, 0, 27, 49.2, 20, 5, 3.8, 5.6, 0)");
            }
            // The rows inserted above reach Utils' datasets only through this load. The two
            // conversions must then run before the calculation.
            SampleProject.LoadDataSets();
            new UnitConversion().indoorDatatableUnitChange();
            new UnitConversion().OutdoorDatatableUnitChange();
            // The indoor table is a copy, because the calculation takes it by ref. The outdoor row
            // is the dataset's own row, so its status is read back from it.
            DataTable ldt_Indoor = Utils._dstIndoor.Tables[0].Copy();
            DataRow ldr_Outdoor = Utils._dstOutdoor.Tables[0].Rows[0];

            new Outdoor_Capa_Class().OutdoorSystemizedCalc(ldr_Outdoor, ref ldt_Indoor);

            Assert.Equal("0", ldr_Outdoor["Outdr_Status"].ToString());
            foreach (DataRow dr in ldt_Indoor.Rows)
            {
                // Both values are compared to one decimal place: 5.6 kW total and 4.2 kW sensible.
                Assert.Equal(5.6, STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString()), 1);
                Assert.Equal(4.2, STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString()), 1);
            }
        }
    }
}
