using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF_FM;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// Preferences on the F/M outdoor screen (FM_Outdoor_Form showing NewVRF's outdoor screen) with
    /// the FM sample's OU1 FM-040: after the capacity unit turns to kcal/h (Preference_Form's OK
    /// converts the tables, the shell raises Prefarence_Changed), the screen shows kcal/h.
    /// </summary>
    public class OutdoorPreferenceTests : IDisposable
    {
        private readonly string copy;

        public OutdoorPreferenceTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(dir, "Preference.xml"));
            Utils._dtPrefernce = pref.Tables[0].Copy();
            copy = Path.Combine(Path.GetTempPath(), "VRFFM.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(dir, "VRF_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
            Utils._Series = "FM";
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            Utils.initUserDefault();
            XMLFileAccess xml = new XMLFileAccess();
            Utils._dtDispItem = xml.ReadDispItem();
            // The sample's units in the project tables, read as VRF_FM's start reads them.
            while (!Directory.Exists(Path.Combine(dir, "001_DesignSimulator")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            string text = File.ReadAllText(Path.Combine(dir, "001_DesignSimulator", "sample", "FM_Sample_Project.fgl"));
            foreach (string part in Regex.Split(text, @"(?=<\?xml )"))
            {
                DataSet ds = new DataSet();
                if (part.Contains("<D_Outdoor>")) { ds.ReadXml(new StringReader(part)); STC_GLB.mgo_Dba.Ins_Outdoor("", ds.Tables[0]); }
                if (part.Contains("<D_Indoor>")) { ds.ReadXml(new StringReader(part)); STC_GLB.mgo_Dba.Ins_Indoor("", ds.Tables[0]); }
            }
            xml.initStaticValue(false);
            new UnitConversion().indoorDatatableUnitChange();
            new UnitConversion().OutdoorDatatableUnitChange();
        }

        public void Dispose()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(copy);
        }

        [Fact]
        public void TheOutdoorScreenShowsKcalAfterThePreferenceChange()
        {
            using (FM_Outdoor_Form form = new FM_Outdoor_Form())
            {
                FM_Base_Form._DispForm = form;
                form.Show();
                Assert.EndsWith(" kW", form.Controls.Find("lbl_Capa_C", true)[0].Text);

                Utils._dtPrefernce.Rows[0]["Capacity"] = 1;
                new UnitConversion().indoorDatatableUnitChange();
                new UnitConversion().OutdoorDatatableUnitChange();
                ((Delegate)typeof(FM_Base_Form).GetField("Prefarence_Changed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).DynamicInvoke(form, EventArgs.Empty);

                Assert.EndsWith(" kcal/h", form.Controls.Find("lbl_Capa_C", true)[0].Text);
            }
        }
    }
}
