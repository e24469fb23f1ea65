using System;
using System.ComponentModel;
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
using VRF_SN;
using Xunit;

namespace VRFSN.Tests
{
    /// <summary>
    /// The SN selection (SN_Outdoor_New_Form, its calculation after the entered capacities) on the sample catalogue: a
    /// 4-way cassette room needing 3 kW cooling and heating gets the smallest pair whose actual
    /// capacity at the entered temperatures covers both (SN-4WC-28 gives 2.8 kW rated and falls
    /// short, so SN-4WC-36 with SN-080).
    /// </summary>
    public class OutdoorSelectionTests : IDisposable
    {
        private readonly string copy;

        public OutdoorSelectionTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(dir, "Preference.xml"));
            Utils._dtPrefernce = pref.Tables[0].Copy();
            copy = Path.Combine(Path.GetTempPath(), "VRFSN.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(dir, "MLT_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
            Utils._Series = "SN";
            Utils._Refrigerant = "R410A";
            Utils._Indoor_TCCapa = "M_Indoor_TCCapa_SN";
            Utils._Indoor_HCCapa = "M_Indoor_HCCapa_SN";
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            // As VRF_SN's start (SN_Menu_Form) reads them, the user defaults from the catalogue.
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

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheSmallestPairCoveringTheRoomIsSelected()
        {
            using (SN_Outdoor_New_Form form = new SN_Outdoor_New_Form(0))
            {
                form.Show();
                Find(form, "nmTextBox1").Text = "3";
                Find(form, "nmTextBox3").Text = "3";
                // As the screen does after a changed value (nmTextBox_AfterInput).
                typeof(SN_Outdoor_New_Form).GetMethod("button_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Find(form, "button3"), null });

                Assert.Equal("SN-4WC-36", Find(form, "lbl_IndrModel").Text);
                Assert.Equal("SN-080", Find(form, "lbl_OutdrModel").Text);
                Assert.True(((Button)Find(form, "button2")).Enabled);
            }
        }

        /// <summary>The SN sample's units in the project tables, and VRF_SN's outdoor screen on them with OU1 selected.</summary>
        private static SN_Outdoor_Form SampleScreen()
        {
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleProject.Table("SN_Sample_Project.fgl", "D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleProject.Table("SN_Sample_Project.fgl", "D_Indoor"));
            new XMLFileAccess().initStaticValue(false);
            SN_Base_Form._DispForm = SN_Base_Form.Outdr_Instance;
            SN_Outdoor_Form screen = SN_Base_Form.Outdr_Instance;
            screen.Show();
            ((ListView)Find(screen, "listView1")).Items[0].Selected = true;
            return screen;
        }

        /// <summary>Clicks the screen's button (button1 Add, button2 Modify) and runs the step on the dialog it opens.</summary>
        private static void OnDialog(Form screen, string button, Action<Form> step)
        {
            FieldInfo loading = typeof(SN_Outdoor_New_Form).GetField("gb_LoadFlg", BindingFlags.NonPublic | BindingFlags.Instance);
            Exception failed = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    // Once its Load has run: a message pumped inside Load runs the timer too.
                    if (!(dialog is SN_Outdoor_New_Form) || Find(dialog, "txt_Name").Text == "" || (bool)loading.GetValue(dialog)) continue;
                    timer.Stop();
                    try
                    {
                        step(dialog);
                    }
                    catch (Exception ex)
                    {
                        failed = ex;
                    }
                    if (dialog.DialogResult == DialogResult.None) dialog.Close();
                    return;
                }
            };
            timer.Start();
            ((Button)Find(screen, button)).PerformClick();
            timer.Dispose();
            if (failed != null) throw failed;
        }

        /// <summary>
        /// OU1, Modify, Cancel, then Add: the new pair opens with a new unit's defaults (the
        /// catalogue's 2.8 kW cooling, the next name), not with OU1's 3.0 kW.
        /// </summary>
        [Fact]
        public void AddAfterModifyOpensWithANewUnitsDefaults()
        {
            SN_Outdoor_Form screen = SampleScreen();
            OnDialog(screen, "button2", dialog => ((Button)Find(dialog, "button1")).PerformClick());
            string name = null, cooling = null;
            OnDialog(screen, "button1", dialog =>
            {
                name = Find(dialog, "txt_Name").Text;
                cooling = Find(dialog, "nmTextBox1").Text;
                ((Button)Find(dialog, "button1")).PerformClick();
            });
            Utils._CloseFlg = true;
            screen.Close();

            Assert.Equal("OU2", name);
            Assert.Equal("2.8", cooling);
        }

        /// <summary>
        /// Lengths in ft, OU1, Modify: its 8 m reads "26-1/4" and passes the box's check as leaving
        /// the box runs it; 30 typed, the selection and OK store 30 ft as 9.144 m.
        /// </summary>
        [Fact]
        public void ModifyInFeetTakesTheShownAndTheTypedLength()
        {
            Utils._dtPrefernce.Rows[0]["Length"] = 1;
            SN_Outdoor_Form screen = SampleScreen();
            MethodInfo leave = typeof(NmTextBox).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance);
            string shown = null;
            OnDialog(screen, "button2", dialog =>
            {
                Control length = Find(dialog, "nmTextBox11");
                leave.Invoke(length, new object[] { new CancelEventArgs() });
                shown = length.Text;
                length.Text = "30";
                leave.Invoke(length, new object[] { new CancelEventArgs() });
                typeof(SN_Outdoor_New_Form).GetMethod("button_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { Find(dialog, "button3"), null });
                ((Button)Find(dialog, "button2")).PerformClick();
            });
            Utils._CloseFlg = true;
            screen.Close();

            DataRow ou1 = Utils._dstOutdoor.Tables[0].Rows[0];
            Assert.Equal("26-1/4", shown);
            Assert.Equal("30", ou1["ActPLength_ft"].ToString());
            Assert.Equal(9.144, STC_GLB.Cnvrt_Double(ou1["ActPLength"].ToString()), 3);
        }

        /// <summary>
        /// OU1, Modify: a heating outdoor -5.5 °C passes the box's check as leaving the box runs it (a box
        /// with decimals takes a sign, as NewVRF's outdoor dialog), and the selection and OK save it.
        /// </summary>
        [Fact]
        public void ModifyTakesATemperatureBelowZero()
        {
            SN_Outdoor_Form screen = SampleScreen();
            string shown = null;
            OnDialog(screen, "button2", dialog =>
            {
                Control heating = Find(dialog, "nmTextBox8");
                heating.Text = "-5.5";
                typeof(NmTextBox).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(heating, new object[] { new CancelEventArgs() });
                shown = heating.Text;
                typeof(SN_Outdoor_New_Form).GetMethod("button_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { Find(dialog, "button3"), null });
                ((Button)Find(dialog, "button2")).PerformClick();
            });
            Utils._CloseFlg = true;
            screen.Close();

            Assert.Equal("-5.5", shown);
            Assert.Equal(-5.5, STC_GLB.Cnvrt_Double(Utils._dstOutdoor.Tables[0].Rows[0]["Temp_H"].ToString()), 1);
        }

        /// <summary>
        /// Temperatures in °F and capacities in BTU/h (2) or Ton (3), OU1, Modify: the capacity and temperature
        /// boxes hold their shown values within their own limits (Cancel checks them), where a unit
        /// without limit rows took the limits of the box before it, down to "between 0 and 0".
        /// </summary>
        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void ModifyInFahrenheitAndBtuKeepsTheBoxesWithinTheirLimits(int capacity)
        {
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
            Utils._dtPrefernce.Rows[0]["Capacity"] = capacity;
            SN_Outdoor_Form screen = SampleScreen();
            string refused = "";
            OnDialog(screen, "button2", dialog =>
            {
                for (int i = 1; i <= 8; i++)
                {
                    string msg;
                    if (!((NmTextBox)Find(dialog, "nmTextBox" + i)).InputCheck(out msg)) refused += i + ": " + msg + " ";
                }
                ((Button)Find(dialog, "button1")).PerformClick();
            });
            Utils._CloseFlg = true;
            screen.Close();

            Assert.Equal("", refused);
        }

        /// <summary>
        /// °F, OU1, Modify: an outdoor 130 °F is refused as leaving the box checks it, the box goes
        /// back to 95.0 with the limits shown, and OK saves the shown, calculated values. Leaving the
        /// next box unchanged, as a click on OK does, keeps the message (clearing it pumped the events
        /// and lost that click).
        /// </summary>
        [Fact]
        public void ModifyOkSavesAfterARefusedValue()
        {
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
            SN_Outdoor_Form screen = SampleScreen();
            string shown = null, message = null;
            DialogResult result = DialogResult.None;
            OnDialog(screen, "button2", dialog =>
            {
                MethodInfo enter = typeof(NmTextBox).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo leave = typeof(NmTextBox).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance);
                Control outdoor = Find(dialog, "nmTextBox7");
                enter.Invoke(outdoor, new object[] { EventArgs.Empty });
                outdoor.Text = "130";
                leave.Invoke(outdoor, new object[] { new CancelEventArgs() });
                shown = outdoor.Text;
                enter.Invoke(Find(dialog, "nmTextBox8"), new object[] { EventArgs.Empty });
                leave.Invoke(Find(dialog, "nmTextBox8"), new object[] { new CancelEventArgs() });
                message = ((StatusStrip)Find(dialog, "stsStrip")).Items[0].Text;
                ((Button)Find(dialog, "button2")).PerformClick();
                result = dialog.DialogResult;
            });
            Utils._CloseFlg = true;
            screen.Close();

            Assert.Equal("95.0", shown);
            Assert.Equal("Enter a value between -13 and 125.", message);
            Assert.Equal(DialogResult.OK, result);
        }
    }
}
