using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF.Tests;
using VRF_ML;
using Xunit;

namespace VRFML.Tests
{
    /// <summary>
    /// The ML outdoor selection (ML_Outdoor_New_Form, its Simulation button) on the sample
    /// catalogue: ML-050 opens with its default connection (ML-WM-22 and ML-WM-28, combination 4),
    /// and the outdoor capacity at the entered temperatures is shared to the rooms by the
    /// combination's shares (2.2 : 2.8).
    /// </summary>
    public class OutdoorSimulationTests : IDisposable
    {
        private readonly string copy;

        public OutdoorSimulationTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(dir, "Preference.xml"));
            Utils._dtPrefernce = pref.Tables[0].Copy();
            copy = Path.Combine(Path.GetTempPath(), "VRFML.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(dir, "MLT_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
            Utils._Series = "ML";
            Utils._Refrigerant = "R410A";
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            // As VRF_ML's start (ML_Menu_Form) reads them, the user defaults from the catalogue.
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            Utils.initUserDefault();
            XMLFileAccess xml = new XMLFileAccess();
            Utils._dtDispItem = xml.ReadDispItem();
            xml.initStaticValue(false);
        }

        public void Dispose()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(copy);
        }

        private static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        [Fact]
        public void TheOutdoorCapacityIsSharedToTheRoomsOfItsCombination()
        {
            using (ML_Outdoor_New_Form form = new ML_Outdoor_New_Form(0, new List<string>()))
            {
                form.Show();
                ((Button)form.Controls.Find("button3", true)[0]).PerformClick();

                double outdoor = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
                double room1 = STC_GLB.Cnvrt_Double(Text(form, "lbl_TC_101"));
                double room2 = STC_GLB.Cnvrt_Double(Text(form, "lbl_TC_102"));
                Assert.InRange(outdoor, 4.0, 5.75);
                Assert.Equal(2.2 / 2.8, room1 / room2, 1);
                Assert.Equal("--", Text(form, "lbl_TC_103"));
            }
        }

        /// <summary>The table of the ML sample project.</summary>
        private static DataTable SampleTable(string name)
        {
            return SampleProject.Table("ML_Sample_Project.fgl", name);
        }

        /// <summary>
        /// Modify of the ML sample's OU1 (001_DesignSimulator/sample/ML_Sample_Project.fgl, its
        /// units and pipes in the project tables): its ports show the saved units.
        /// </summary>
        [Fact]
        public void ModifyShowsTheSavedUnitsInTheirPorts()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);

            using (ML_Outdoor_New_Form form = new ML_Outdoor_New_Form(1, new List<string> { "1" }))
            {
                form.Show();

                Assert.Equal("ML-050", Text(form, "combModel"));
                Assert.Equal("ML-WM-22", Text(form, "comboBox_model_in1"));
                Assert.Equal("ML-WM-28", Text(form, "comboBox_model_in2"));
            }
        }

        /// <summary>The box's own check of a text, as the box runs it when the user leaves it.</summary>
        private static string Check(Form form, string name, string text)
        {
            NmTextBox box = (NmTextBox)form.Controls.Find(name, true)[0];
            box.Text = text;
            string msg;
            box.InputCheck(out msg);
            return msg;
        }

        /// <summary>
        /// Modify of the ML sample's OU1 under the given units: the dialog's temperature boxes take
        /// their own decimals and signs, its lengths in ft the fractions they show,
        /// and the cooling indoor temperature, of the indoor condition pair, its decimals and
        /// limits in the shown temperature unit with any capacity unit.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 0, "nmTextBox1", "35.0", "33.5", "")]
        [InlineData(0, 0, 0, "nmTextBox2", "7.0", "-5", "")]
        [InlineData(0, 1, 0, "nmTextBox6", "26-1/4", "30-1/2", "")]
        [InlineData(0, 1, 0, "nmTextBox6", "26-1/4", "90", "Enter a value between 0 and 82.")]
        [InlineData(1, 0, 0, "nmTextBox3", "80.6", "100", "Enter a value between 57.2 and 95.")]
        [InlineData(0, 0, 1, "nmTextBox3", "27.0", "40", "Enter a value between 14 and 35.")]
        public void ModifyTakesTheBoxesOwnValuesInTheirUnits(int temperature, int length, int capacity, string box, string shown, string typed, string message)
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);
            Utils._dtPrefernce.Rows[0]["Temperature"] = temperature;
            Utils._dtPrefernce.Rows[0]["Length"] = length;
            Utils._dtPrefernce.Rows[0]["Capacity"] = capacity;

            using (ML_Outdoor_New_Form form = new ML_Outdoor_New_Form(1, new List<string> { "1" }))
            {
                form.Show();

                Assert.Equal(shown, Text(form, box));
                Assert.Equal("", Check(form, box, shown));
                Assert.Equal(message, Check(form, box, typed));
            }
        }

        /// <summary>
        /// Modify of the ML sample's OU1 under the indoor condition WBT/RH (2): leaving the wet bulb box
        /// 19.5 shows its humidity (the series' own dry/wet bulb rows), and Simulation gives the capacity
        /// that DBT/RH (0) gives for the same air (27.0 °C), to the humidity's rounding. A typed wet bulb
        /// of 33 (the box takes 14 to 35) also shows its humidity and gives a capacity.
        /// </summary>
        [Fact]
        public void UnderWbtRhLeavingTheWetBulbKeepsTheHumidityAndTheCapacity()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);
            List<double> capacity = new List<double>();
            List<string> humidity = new List<string>();
            foreach (string[] run in new[] { new[] { "0", null }, new[] { "2", null }, new[] { "2", "33" } })
            {
                Utils._dtPrefernce.Rows[0]["IndoorCondition"] = int.Parse(run[0]);
                // The outdoor screen owns the dialog: leaving a box shows its message there.
                using (ML_Outdoor_New_Form form = new ML_Outdoor_New_Form(1, new List<string> { "1" }) { Owner = ML_Base_Form.Outdr_Instance })
                {
                    form.Show();
                    if (run[1] != null) form.Controls.Find("nmTextBox3", true)[0].Text = run[1];
                    typeof(NmTextBox).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls.Find("nmTextBox3", true)[0], new object[] { EventArgs.Empty });
                    humidity.Add(Text(form, "nmTextBox4"));
                    ((Button)form.Controls.Find("button3", true)[0]).PerformClick();
                    capacity.Add(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString()));
                }
            }

            Assert.Equal("49.2", humidity[1]);
            Assert.Equal(capacity[0], capacity[1], 2);
            Assert.Equal("43.6", humidity[2]);
            Assert.InRange(capacity[2], 4.0, 5.75);
        }

        /// <summary>
        /// Modify of OU1 under the indoor condition DBT/WBT (1): the cooling box 4 holds the wet bulb,
        /// and its unit label reads WBT.
        /// </summary>
        [Fact]
        public void UnderDbtWbtTheSecondCoolingBoxReadsWbt()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            Utils._dtPrefernce.Rows[0]["IndoorCondition"] = 1;
            using (ML_Outdoor_New_Form form = new ML_Outdoor_New_Form(1, new List<string> { "1" }))
            {
                form.Show();

                Assert.Equal("19.5", Text(form, "nmTextBox4"));
                Assert.Equal("WBT", Text(form, "unitLabel4"));
            }
        }

        /// <summary>
        /// The outdoor screen, OU1, Modify: ML-WM-28 on port 1, Simulation, OK. The screen then
        /// shows OU1's new connection ratio and its two indoor units.
        /// </summary>
        [Fact]
        public void TheOutdoorScreenShowsTheModifiedUnitAfterOK()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);
            ML_Base_Form._DispForm = ML_Base_Form.Outdr_Instance;
            ML_Outdoor_Form screen = ML_Base_Form.Outdr_Instance;
            screen.Show();
            TreeView tree = (TreeView)screen.Controls.Find("treeView", true)[0];
            tree.SelectedNode = tree.Nodes[0];

            Timer modify = new Timer { Interval = 100 };
            modify.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    if (!(dialog is ML_Outdoor_New_Form) || !dialog.Visible) continue;
                    modify.Stop();
                    ComboBox port1 = (ComboBox)dialog.Controls.Find("comboBox_model_in1", true)[0];
                    port1.SelectedIndex = port1.FindStringExact("ML-WM-28");
                    ((Button)dialog.Controls.Find("button3", true)[0]).PerformClick();
                    ((Button)dialog.Controls.Find("button2", true)[0]).PerformClick();
                    return;
                }
            };
            modify.Start();
            ((Button)screen.Controls.Find("button1", true)[0]).PerformClick();
            modify.Dispose();

            Assert.Equal("112%", Text(screen, "lbl_Comb_act"));
            Assert.Equal("2", Text(screen, "lbl_IndrNos"));
            Utils._CloseFlg = true;
            screen.Close();
        }

        /// <summary>
        /// The piping screen of the ML sample whose OU1 has status 2 (not connectable, no drawing):
        /// Preferences' OK redisplays the screen instead of failing on the indoor units it never made.
        /// </summary>
        [Fact]
        public void PreferencesRedisplayThePipingScreenOfAStatus2OutdoorUnit()
        {
            DataTable outdoor = SampleTable("D_Outdoor");
            outdoor.Rows[0]["Outdr_Status"] = "2";
            STC_GLB.mgo_Dba.Ins_Outdoor("", outdoor);
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);
            ML_Base_Form._DispForm = ML_Base_Form.Piping_Instance;
            ML_Piping_Form screen = ML_Base_Form.Piping_Instance;
            screen.Show();

            typeof(ML_Base_Form).GetMethod("MenuBar_Preference", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { screen, EventArgs.Empty, false });

            Assert.Equal("16.0 m (Limit 300.0 m)", Text(screen, "lbl_TtalPLength"));
            Utils._CloseFlg = true;
            screen.Close();
        }

        /// <summary>
        /// The ML sample's units as the recalculation of all series finds them
        /// (SimpleSetting_Class.Recalc_ConnectedUnit_ML, run when a project's air flow setting differs
        /// from the user's): OU1, with its port combination from Position.
        /// </summary>
        private static void LoadSampleUnits(string position)
        {
            DataTable outdoor = SampleTable("D_Outdoor");
            outdoor.Rows[0]["Position"] = position;
            STC_GLB.mgo_Dba.Ins_Outdoor("", outdoor);
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", SampleTable("D_IndoorPipe"));
            new XMLFileAccess().initStaticValue(false);
        }

        /// <summary>
        /// In kBTU/h the recalculated OU1 shows its actual capacities in kBTU/h (4.0 to 5.75 kW).
        /// </summary>
        [Fact]
        public void TheRecalculatedOutdoorUnitShowsItsCapacitiesInTheCapacityUnit()
        {
            LoadSampleUnits("4");
            Utils._dtPrefernce.Rows[0]["Capacity"] = (int)enm_Capacity.BTU_h;

            new SimpleSetting_Class().Recalc_ConnectedUnit_ML("1");

            Assert.InRange(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["xActCapa_C"].ToString()), 13.6, 19.7);
            Assert.InRange(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["xActCapa_H"].ToString()), 13.6, 19.7);
        }

        /// <summary>
        /// OU1 on a port combination that has no capacity share rows (8; the catalogue holds 1 to 7):
        /// the recalculation ends, and the indoor units keep their cooling capacities.
        /// </summary>
        [Fact]
        public void TheRecalculationOfACombinationWithoutShareRowsKeepsTheUnits()
        {
            LoadSampleUnits("8");
            string cooling = Utils._dstIndoor.Tables[0].Rows[0]["Act_TC"].ToString();

            new SimpleSetting_Class().Recalc_ConnectedUnit_ML("1");

            Assert.Equal(cooling, Utils._dstIndoor.Tables[0].Rows[0]["Act_TC"].ToString());
        }

        /// <summary>
        /// The units connected to an outdoor unit, whose pattern gives the rated capacity on the
        /// outdoor screen and the report: OU1's two, and none for an outdoor unit 2 that has no
        /// indoor unit yet.
        /// </summary>
        [Fact]
        public void AnOutdoorUnitWithoutIndoorUnitsHasNoConnectedUnits()
        {
            LoadSampleUnits("4");

            Assert.Equal(2, new DataAccess_Class().Get_Connected_IndoorUnit(0, "1").Rows.Count);
            Assert.Equal(0, new DataAccess_Class().Get_Connected_IndoorUnit(0, "2").Rows.Count);
        }

        /// <summary>
        /// The ML sample's preference row, as Load takes it from the project file, with Length ft
        /// (Preferences sets the column by name): OU1's actual pipe length 16 m reads in ft, as the
        /// outdoor screen shows it (UnitConversion reads the length at the row's position 5).
        /// </summary>
        [Fact]
        public void TheSamplePipeLengthReadsInFeet()
        {
            Utils._dtPrefernce = SampleTable("Preference");
            Utils._dtPrefernce.Rows[0]["Length"] = 1;

            Assert.StartsWith("52", new UnitConversion().CnvertActLemgth(16));
        }
    }
}
