using System;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The indoor screen's New (the dialog NewVRF, VRF_FM and VRF_J share) in °F with BTU/h and
    /// with Ton: the new unit's defaults in the chosen units, every box within its own limits, and
    /// the limits of the indoor temperature and the capacities in the shown unit (M_Digit_MaxMin 1,
    /// 2), where a unit without rows kept the box before's ("between 0 and 100", "between 0 and 40").
    /// </summary>
    public class IndoorUnitUnitsTests : IDisposable
    {
        public IndoorUnitUnitsTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            SampleProject.ReadAsStart();
            Utils._dtPrefernce.Rows[0]["Temperature"] = 1;
        }

        public void Dispose()
        {
            Base_Form._DispForm?.Dispose();
            SampleProject.Close();
        }

        /// <summary>
        /// The indoor screen's New with the capacity unit given: the boxes' texts (1 indoor
        /// temperature, 3 total, 4 sensible, 7 heating), the unit of box 3, the refusals of every
        /// box as opened, and the refusals of a typed 77 °F, 120 °F and the capacity typed.
        /// </summary>
        private static string NewUnit(int capacity, string typedCapacity)
        {
            Utils._dtPrefernce.Rows[0]["Capacity"] = capacity;
            Base_Form._DispForm = Base_Form.Indr_Instance;
            Base_Form._DispForm.Show();
            FieldInfo loading = typeof(Indoor_New_Form).GetField("gb_LoadFlg", BindingFlags.NonPublic | BindingFlags.Instance);
            string seen = null;
            Exception failed = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    if (!(dialog is Indoor_New_Form) || !dialog.Visible || (bool)loading.GetValue(dialog)) continue;
                    timer.Stop();
                    try
                    {
                        Func<int, NmTextBox> box = i => (NmTextBox)dialog.Controls.Find("nmTextBox" + i, true)[0];
                        seen = box(1).Text + " " + box(3).Text + " " + box(4).Text + " " + box(7).Text + " " + dialog.Controls.Find("unitLabel4", true)[0].Text + " |";
                        string msg;
                        for (int i = 1; i <= 8; i++)
                        {
                            if (box(i).Visible && !box(i).InputCheck(out msg)) seen += " " + i + ": " + msg;
                        }
                        foreach (string typed in new[] { "77", "120" })
                        {
                            box(1).Text = typed;
                            seen += box(1).InputCheck(out msg) ? " " + typed + " taken" : " " + typed + ": " + msg;
                        }
                        box(3).Text = typedCapacity;
                        seen += box(3).InputCheck(out msg) ? " " + typedCapacity + " taken" : " " + typedCapacity + ": " + msg;
                    }
                    catch (Exception ex)
                    {
                        failed = ex;
                    }
                    dialog.Close();
                    return;
                }
            };
            timer.Start();
            ToolStripButton add = null;
            foreach (Control c in Utils.GetAllControls(Base_Form._DispForm))
            {
                if (c is ToolStrip strip && strip.Items.ContainsKey("tsBtn_Add")) add = (ToolStripButton)strip.Items["tsBtn_Add"];
            }
            add.PerformClick();
            timer.Dispose();
            if (failed != null) throw failed;
            return seen;
        }

        [Fact]
        public void NewUnitInFahrenheitTakesItsDefaultsAndLimitsInBtuAndTon()
        {
            Assert.Equal("80.6 9.6 6.8 10.9 kBTU/h | 77 taken 120: Enter a value between 32 and 104. 5000: Enter a value between 0 and 3412.6.", NewUnit(2, "5000"));
            Assert.Equal("80.6 0.80 0.57 0.91 Ton | 77 taken 120: Enter a value between 32 and 104. 300: Enter a value between 0 and 284.38.", NewUnit(3, "300"));
        }
    }
}
