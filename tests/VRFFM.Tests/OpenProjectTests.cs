using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF_FM;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// File › Open on the F/M indoor screen, the file dialog answered as a user does, with a copy of
    /// the FM sample whose IU2 is named IU9: the indoor screen then lists IU1 and IU9. The programs'
    /// databases (VRF_EU, which the project is read into, and MLT_EU, which VRF_FM works on) are
    /// copies of the sample catalogue in the test's folder, named by Utils._MDBName, and so is the
    /// installation folder (Utils._InstFldr) that the read fills.
    /// </summary>
    public class OpenProjectTests : FmSampleDatabase, IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "OpenProjectTests_" + Guid.NewGuid().ToString("N"));
        private readonly string mdbName = Utils._MDBName[0];
        private readonly string instFolder = Utils._InstFldr;
        private readonly bool config = File.Exists(Utils.getConfigPath());
        private readonly string project;

        public OpenProjectTests()
        {
            Directory.CreateDirectory(folder);
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, Path.Combine(folder, "VRF_EU.mdb"));
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, Path.Combine(folder, "MLT_EU.mdb"));
            Utils._MDBName[0] = Path.Combine(folder, "VRF_EU");
            Utils._InstFldr = Directory.CreateDirectory(Path.Combine(folder, "Inst")).FullName;
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = Path.Combine(folder, "MLT_EU.mdb");

            // VRF_FM's start with the FM sample's units (IU1, IU2) in its working database.
            LoadSampleUnits(true);

            project = Path.Combine(folder, "FM_IU9.fgl");
            File.WriteAllText(project, File.ReadAllText(SampleFile()).Replace("<INDR_UName>IU2<", "<INDR_UName>IU9<"));
            Application.Idle += AnswerTheFileDialog;
        }

        public new void Dispose()
        {
            Application.Idle -= AnswerTheFileDialog;
            FM_Base_Form._DispForm?.Dispose();
            STC_GLB.mgo_Dba.MDB_Close();
            Utils._MDBName[0] = mdbName;
            Utils._InstFldr = instFolder;
            Directory.Delete(folder, true);
            // The read writes the preference row beside the test host.
            if (!config)
            {
                File.Delete(Utils.getConfigPath());
            }
            base.Dispose();
        }

        private void AnswerTheFileDialog(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == STC_GLB.mgo_Dba.Get_Language(40));
            if (dialog != null)
            {
                Utils.GetAllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = project;
                ((Button)dialog.AcceptButton).PerformClick();
            }
        }

        [Fact]
        public void OpenShowsTheUnitsOfTheChosenProject()
        {
            FM_Base_Form._DispForm = FM_Base_Form.Indr_Instance;
            FM_Base_Form._DispForm.Show();

            ((ToolStripMenuItem)FM_Base_Form._DispForm.MainMenuStrip.Items["Menu_File"]).DropDownItems["openToolStripMenuItem"].PerformClick();

            DataGridView grid = (DataGridView)FM_Base_Form._DispForm.Controls.Find("dtg_Indr", true)[0];
            Assert.Equal(new[] { "IU1", "IU9" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == "INDR_UName").FormattedValue.ToString()));
        }
    }
}
