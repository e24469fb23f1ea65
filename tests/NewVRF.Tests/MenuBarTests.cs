/*
 * Opens the indoor screen for one V2 indoor unit of 5.6 kW and clicks Preferences in its menu bar.
 * The dialog is modal, so the click does not return while it is open. Instead, a handler on
 * Application.Idle, which runs inside the modal loop, chooses kcal/h and presses OK. The grid then
 * shows 5.6 × 859.845 ≈ 4815.1 as 4815.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The design window's menu bar: on the indoor screen, Preferences with the capacity in kcal/h
    /// shows an indoor unit's total cooling capacity 5.6 kW as 4815 kcal/h.
    /// </summary>
    public class MenuBarTests : IDisposable
    {
        /// <summary>
        /// This is read before the test runs, so Dispose deletes the config file only if this test
        /// created it.
        /// </summary>
        private readonly bool gb_Config = File.Exists(Utils.getConfigPath());

        public MenuBarTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            // The handler is added for this test only and removed in Dispose, so it cannot act on
            // dialogs opened in other tests.
            Application.Idle += ChooseKcalPerHour;
        }

        public void Dispose()
        {
            Application.Idle -= ChooseKcalPerHour;
            Base_Form._DispForm?.Dispose();
            SampleProject.Close();
            // Preferences' OK writes the preference row beside the test host.
            if (!gb_Config)
            {
                File.Delete(Utils.getConfigPath());
            }
        }

        private static void ChooseKcalPerHour(object sender, EventArgs e)
        {
            // Only a visible dialog is used, so the handler does nothing on idle ticks before
            // Preferences is shown.
            Preference_Form pref = Application.OpenForms.OfType<Preference_Form>().FirstOrDefault(f => f.Visible);
            if (pref != null)
            {
                // The combo box is found by its kcal/h item, because its name is not used.
                Utils.GetAllControls(pref).OfType<ComboBox>().First(c => c.Items.Contains("kcal/h")).SelectedItem = "kcal/h";
                ((Button)pref.AcceptButton).PerformClick();
            }
        }

        [Fact]
        public void PreferencesShowsTheIndoorScreenInKcalPerHour()
        {
            DataTable indoor = new DataTable("D_Indoor");
            indoor.Columns.Add("INDR_Index", typeof(int));
            indoor.Columns.Add("Series", typeof(string));
            indoor.Columns.Add("INDR_Name", typeof(string));
            indoor.Columns.Add("INDR_Type", typeof(int));
            indoor.Columns.Add("FutureFlag", typeof(int));
            indoor.Columns.Add("Act_TC", typeof(double));
            indoor.Rows.Add(1, "V2", "IU1", 21, 0, 5.6);
            STC_GLB.mgo_Dba.Ins_Indoor("", indoor);
            SampleProject.ReadAsStart();
            Base_Form._DispForm = Base_Form.Indr_Instance;
            Base_Form._DispForm.Show();
            DataGridView grid = (DataGridView)Base_Form._DispForm.Controls.Find("dtg_Indr", true)[0];
            // The cell is found by the data property xTC rather than by position, and its column
            // index is reused after the change.
            DataGridViewCell capacity = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == "xTC");
            Assert.Equal("5.6", capacity.FormattedValue);

            ((ToolStripMenuItem)((MenuStrip)Base_Form._DispForm.Controls["menuBar"]).Items["Menu_preference"]).DropDownItems["preferenceToolStripMenuItem"].PerformClick();

            Assert.Equal("4815", grid.Rows[0].Cells[capacity.ColumnIndex].FormattedValue);
        }
    }
}
