using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The design program's V2 jobs on the sample catalogue (data/VRF_V2.sql): the outdoor unit
    /// selected for connected indoor units with its capacity from the catalogue's tables, and the
    /// lists the outdoor and option screens read.
    /// </summary>
    public class V2CatalogueTests : System.IDisposable
    {
        public V2CatalogueTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        /// <summary>
        /// The V2 sample project's system: two 4-way cassettes asking 5 and 3.5 kW on one outdoor
        /// unit of type 11, as the outdoor screen hands them to the selection; or the outdoor
        /// temperatures and indoor units given (Temp_C, RHumidity, Temp_H, Req_TC, Req_SC, Req_HC).
        /// </summary>
        private static DataRow SampleSystem(out DataTable pdt_Indoor, string ps_OutdoorTemps = "35, 7", params string[] ps_Indoors)
        {
            if (ps_Indoors.Length == 0) ps_Indoors = new[] { "27, 49.2, 20, 5, 0, 5", "27, 49.2, 20, 3.5, 0, 3.5" };
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, Refrigerant, MA_Flag, PercialFlg, PermissionRate, PermissionKind,"
                + " Connect, Temp_C, Temp_H, ActPLength, HeightDiff, Position) VALUES (1, 'V2', 'OU1', 0, 0, 11, 'R410A', 0, 0, 0, 0, 100, " + ps_OutdoorTemps + ", 8, 0, 1)");
            for (int i = 1; i <= ps_Indoors.Length; i++)
            {
                STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, FutureFlag, MA_Flag, CHFlag,"
                    + " Temp_C, RHumidity, Temp_H, Req_TC, Req_SC, Req_HC, Level_ID) VALUES (1, 'V2', 21, " + i + ", " + i + ", 'IU" + i + "', 0, 0, 0, 0, " + ps_Indoors[i - 1] + ", 0)");
            }
            SampleProject.LoadDataSets();
            UnitConversion uc = new UnitConversion();
            uc.indoorDatatableUnitChange();
            uc.OutdoorDatatableUnitChange();
            pdt_Indoor = Utils._dstIndoor.Tables[0].Copy();
            return Utils._dstOutdoor.Tables[0].Rows[0];
        }

        [Fact]
        public void TheSmallestOutdoorUnitCarryingTheIndoorUnitsIsSelectedWithItsTableCapacity()
        {
            DataTable ldt_Indoor;
            DataRow ldr_Outdoor = SampleSystem(out ldt_Indoor);

            new Outdoor_Capa_Class().OutdoorSystemizedCalc(ldr_Outdoor, ref ldt_Indoor);

            // Both cassettes become V2-4WC-56 (5.6 kW), 11.2 kW on V2-040 (11.2 kW rated): 100 %.
            Assert.Equal("0", ldr_Outdoor["Outdr_Status"].ToString());
            Assert.Equal(2501, STC_GLB.Cnvrt_int(0, ldr_Outdoor["Outdr_Model"].ToString()));
            Assert.Equal(100.0, STC_GLB.Cnvrt_Double(ldr_Outdoor["ActConnect"].ToString()), 1);
            foreach (DataRow dr in ldt_Indoor.Rows)
            {
                Assert.Equal(2012, STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
            }
            // M_Outdoor_TCCapa at 100 %, indoor 19.5 °C WB, outdoor 35 °C DB, times the pipe factor.
            Assert.InRange(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_C"].ToString()), 11.0, 11.6);
            Assert.InRange(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_H"].ToString()), 11.8, 12.6);
        }

        /// <summary>
        /// The dialogs' edges find their table rows (data/VRF_V2.sql): indoor units at 20 °C / 50 %
        /// (13.9 °C WB, below the rated 14), outdoor 47 °C cooling and -25 °C heating (-26 °C WB),
        /// where V2-060 gives about 2.9 kW heating to each unit, more than the 2 kW asked.
        /// </summary>
        [Fact]
        public void AnOutdoorUnitIsSelectedAtTheEdgesOfTheTemperaturesTheDialogsTake()
        {
            DataTable ldt_Indoor;
            DataRow ldr_Outdoor = SampleSystem(out ldt_Indoor, "47, -25", "20, 50, 20, 5, 0, 2", "20, 50, 20, 5, 0, 2");

            new Outdoor_Capa_Class().OutdoorSystemizedCalc(ldr_Outdoor, ref ldt_Indoor);

            Assert.Equal("0", ldr_Outdoor["Outdr_Status"].ToString());
            Assert.Equal(2502, STC_GLB.Cnvrt_int(0, ldr_Outdoor["Outdr_Model"].ToString()));
            Assert.True(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_C"].ToString()) > 0);
            Assert.True(STC_GLB.Cnvrt_Double(ldr_Outdoor["ActCapa_H"].ToString()) > 0);
        }

        /// <summary>
        /// A header on V2-040's pipe (the recalculation lists its discharge size unless it is empty):
        /// the header's own size row and the main pipe's, which a header at the outdoor unit takes.
        /// </summary>
        [Fact]
        public void AHeaderPipeOfV2HasNoDischargeSize()
        {
            DataTable ldt_Indoor;
            Utils._dtRowOutdoor = SampleSystem(out ldt_Indoor);
            new CommonModule().get_PipeDiaOfPipeB("V2", "2501", 0);
            DrawPiping draw = new DrawPiping();
            draw.Series = "V2";

            _PipeDia header = draw.Make_Header_PipeDia(1, 84);

            Assert.Equal("V2-HD-4", header.SP_Model);
            Assert.Equal("", header.Dia_Discharge);
            Assert.Equal("", Utils.ps_PipeBDsc);
        }

        /// <summary>
        /// The shut-off valve check's refrigerant limit (DrawPiping.MaxRef) is taken from the
        /// smallest room that has an area: IU1's room with no area entered (0) does not hide IU2's
        /// 20 m² room.
        /// </summary>
        [Fact]
        public void TheRefrigerantLimitIsTakenFromTheSmallestRoomWithAnArea()
        {
            DataTable ldt_Indoor;
            Utils._dtRowOutdoor = SampleSystem(out ldt_Indoor);
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Room (FloorIndex, RoomIndex, RoomName, Area, Height, H0, ShutoffDeviceHeight) VALUES (1, 1, 'Room 1', 20, 2.7, 2.2, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Room (FloorIndex, RoomIndex, RoomName, Area, Height, H0, ShutoffDeviceHeight) VALUES (1, 2, 'Room 2', 0, 2.7, 2.2, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_RoomIndoor (INDR_Index, Series, FloorIndex, RoomIndex) VALUES (1, 'V2', 1, 2)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_RoomIndoor (INDR_Index, Series, FloorIndex, RoomIndex) VALUES (2, 'V2', 1, 1)");
            DrawPiping draw = new DrawPiping();
            IndoorPipeUnit iu1 = new IndoorPipeUnit(0, false);
            iu1.INDR_Index = "1";
            iu1.INDR_Type = "21";
            IndoorPipeUnit iu2 = new IndoorPipeUnit(0, false);
            iu2.INDR_Index = "2";
            iu2.INDR_Type = "21";

            double limit = draw.MaxRef(new System.Collections.Generic.List<IndoorPipeUnit> { iu2 });

            Assert.True(limit > 0);
            Assert.Equal(limit, draw.MaxRef(new System.Collections.Generic.List<IndoorPipeUnit> { iu1, iu2 }), 6);
        }

        /// <summary>
        /// The indoor screen's Specification for a unit of one model: Air flow reads its fan level's
        /// name before the level's airflow (M_AirFlow_Level, M_AirFlow_Coeff).
        /// </summary>
        [Fact]
        public void AModelsAirFlowReadsItsLevelNameAndAirflow()
        {
            DataTable ldt_Indoor;
            SampleSystem(out ldt_Indoor);

            string[] spec = new DataAccess_Class().Get_Airflow_Sound_Type(21, "1", "2012", ldt_Indoor, true);

            Assert.Equal("High / 1140 m³/h", spec[0]);
        }

        [Fact]
        public void TheOutdoorScreenSelectsTheSeriesDefaultConnectionRatio()
        {
            // The ratio list as the outdoor screen builds it: whole numbers 50..130 %.
            DataTable ldt = new DataTable();
            ldt.Columns.Add("ValueMember", typeof(int));
            ldt.Columns.Add("DisplayMember", typeof(string));
            for (int i = 50; i <= 130; i += 10)
            {
                ldt.Rows.Add(i, i + "%");
            }
            using (System.Windows.Forms.Form frm = new System.Windows.Forms.Form())
            {
                System.Windows.Forms.ComboBox cmb = new System.Windows.Forms.ComboBox();
                frm.Controls.Add(cmb);
                STC_GLB.mgo_Dba.ConbBoxData(cmb, ldt);
                CF_Outdoor_New cf = new CF_Outdoor_New();
                cf.CombPct = cmb;

                cf.set_default_percent();

                // M_Default_Outdoor.Connect of V2.
                Assert.Equal(100, cmb.SelectedValue);
            }
        }

        /// <summary>
        /// The network screen's remote controller list for a network of one line: the controllers
        /// of one line (a one-line V2-RC-W0 beside the sample's two-line V2-RC-W1).
        /// </summary>
        [Fact]
        public void TheNetworkScreenListsTheRemoteControllersOfAOneLineNetwork()
        {
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO M_RCType (RC_Type, Msg_No, RCName_F, DispOrder, Discon_Flg, LineNos) VALUES (22, 8541, 'V2-RC-W0', 3, 0, 1)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('V2', 22, 21, 0)");

            DataTable ldt = STC_GLB.mgo_Dba.Make_RCCombBox(new System.Windows.Forms.ComboBox(), new[] { "V2", "21", "1", "dummy" }, false);

            Assert.NotNull(ldt);
            Assert.Single(ldt.Rows);
            Assert.Equal(22, System.Convert.ToInt32(ldt.Rows[0]["ValueMember"]));
        }

        [Fact]
        public void TheOptionListReadsTheIndoorTypesModelNames()
        {
            DataTable ldt = new DataAccessIF_Class().Get_IndoorTypeList(Utils._Series);

            DataRow[] ldr = ldt.Select("INDR_Type = 21");
            Assert.Single(ldr);
            Assert.Equal("4-way cassette", ldr[0]["ModelName_F"].ToString());
        }
    }
}
