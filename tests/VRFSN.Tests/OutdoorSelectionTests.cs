using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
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
    }
}
