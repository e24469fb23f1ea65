using System;
using System.Data;
using System.Reflection;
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
    public class OutdoorPreferenceTests : FmSampleDatabase
    {
        public OutdoorPreferenceTests()
        {
            LoadSampleUnits(false);
            new UnitConversion().indoorDatatableUnitChange();
            new UnitConversion().OutdoorDatatableUnitChange();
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
