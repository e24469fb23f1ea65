/*
 * Drives the launcher forms in-process against a private copy of VRF.mdb and a fresh project
 * folder. Both are made in the constructor and removed in Dispose, so no test changes the files
 * beside the test host. The forms get their settings from static fields (the preference table, the
 * database path, the project path), which the tests set before making a form. Two tests put a
 * small shell script where the launcher looks for the program it starts, then read back the
 * arguments it was started with.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DesignSimulator;
using Xunit;

namespace DesignSimulator.Tests
{
    /// <summary>
    /// The launcher's project list (Project_Management_Form) over a folder the test makes: the
    /// form opens at the folder last used, lists its project files with the details read from
    /// each file, and Load hands the chosen project back. The opening screen (Opening_Form)
    /// starts the estimate program.
    /// </summary>
    public class ProjectListTests : IDisposable
    {
        private readonly string dbPath;
        private readonly string folder;

        public ProjectListTests()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            dbPath = Path.Combine(Path.GetTempPath(), "DesignSimulatorTests_" + Guid.NewGuid().ToString("N") + ".mdb");
            // The shipped database is copied because a test writes T_HoldData into it.
            File.Copy(Path.Combine(baseDir, "VRF.mdb"), dbPath);
            folder = Path.Combine(Path.GetTempPath(), "DesignSimulatorTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            // The preference row the programs start with (what Utils.ReadConfig loads), logging to
            // the temporary folder.
            DataSet ds = new DataSet();
            ds.ReadXml(Path.Combine(baseDir, "Preference.xml"));
            // Copy gives the static preference table its own structure and rows, apart from the
            // DataSet read here.
            NewVRF.Utils._dtPrefernce = ds.Tables[0].Copy();
            NewVRF.Utils._dtPrefernce.Rows[0]["Log_Fldr"] = Path.GetTempPath();

            // Every test's forms reach the database through this static path, so they all use the
            // private copy.
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = dbPath;
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
        }

        public void Dispose()
        {
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(dbPath);
            Directory.Delete(folder, true);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search is depth first in control order: a control's children are tried before
            // its next sibling, and the first Name match wins. It gives null when nothing matches,
            // and a match of another type throws InvalidCastException on the cast.
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name) return (T)c;
                T found = Find<T>(c, name);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void TheProjectListShowsTheFolderProjectsAndLoadHandsTheChosenOneBack()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample_Project.fgl"), Path.Combine(folder, "Sample_Project.fgl"));
            // notes.txt shares the folder so the file list (2 items) and the project grid (1 row)
            // can be told apart.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a project");
            NewVRF.Utils._PrjFullPath = folder;

            Exception shown = null;
            // With a handler attached, Windows Forms raises ThreadException for an unhandled
            // exception on its thread. The handler keeps that exception so Assert.Null reports it.
            Application.ThreadException += (o, e) => shown = e.Exception;
            using (Project_Management_Form frm = new Project_Management_Form())
            {
                frm.Show();
                Assert.Null(shown);
                // The button texts come from the language table (screen 10, group 12).
                Assert.Equal("Project list", Find<Button>(frm, "button12").Text);
                // The folder's files are listed (both), then the project list is built from them.
                Assert.Equal(2, Find<ListView>(frm, "listView1").Items.Count);
                Find<Button>(frm, "button12").PerformClick();

                DataGridView dtg = Find<DataGridView>(frm, "dtg_files");
                Assert.True(dtg.Visible);
                Assert.Single(dtg.Rows);
                DataGridViewRow row = dtg.Rows[0];
                Assert.Equal("Sample Project", row.Cells["PRJ_Name"].Value);
                Assert.Equal("S-0001", row.Cells["ManageNo"].Value);
                Assert.Equal("Customer A", row.Cells["Customer"].Value);
                Assert.Equal("Sample_Project", row.Cells["fileName"].Value);

                // Load (button11) acts on the selected row. The name comes back without .fgl, and
                // FullPath plus the name and extension gives the file on disk.
                row.Selected = true;
                Find<Button>(frm, "button11").PerformClick();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("Sample_Project", frm.Selected_FileName);
                Assert.True(File.Exists(Path.Combine(frm.FullPath, frm.Selected_FileName + ".fgl")));
            }
        }

        [Fact]
        public void TheEstimateButtonStartsEstimateVRFWithLevel0AndTheLauncherEnds()
        {
            // In Estimate_VRF's place beside the program (the test host's folder), a program that
            // writes the arguments it is started with beside itself.
            string program = Path.Combine(Application.StartupPath, "Estimate_VRF.exe");
            string given = program + ".args";
            // The script writes its arguments to "$0.args", which is the path in given. It needs
            // chmod +x before the form can start it.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
            try
            {
                Opening_Form frm = new Opening_Form();
                frm.Show();
                Find<Button>(frm, "button3").PerformClick();
                // Starting the estimate program also closes and disposes the opening screen.
                Assert.True(frm.IsDisposed);

                // The loop polls at most 100 times 100 ms, 10 s, then waits 200 ms more, because
                // the shell creates the file before echo has written into it.
                for (int i = 0; i < 100 && !File.Exists(given); i++) System.Threading.Thread.Sleep(100);
                System.Threading.Thread.Sleep(200);
                Assert.Equal("0", File.ReadAllText(given).Trim());
            }
            finally
            {
                File.Delete(program);
                File.Delete(given);
            }
        }

        [Fact]
        public void TheLauncherOpensAtTheHeldProjectAndHandsItsFolderToInstConst()
        {
            // The design programs hold the last project file in the database (T_HoldData kind 1).
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample_Project.fgl"), Path.Combine(folder, "Sample_Project.fgl"));
            // With no project path set, the folder can only come from the held project file
            // written below.
            NewVRF.Utils._PrjFullPath = "";
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_T_HoldData(1, new[] { Path.Combine(folder, "Sample_Project.fgl") });
            string program = Path.Combine(Application.StartupPath, "Inst_Const.exe");
            string given = program + ".args";
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
            try
            {
                Opening_Form frm = new Opening_Form();
                frm.Show();
                using (Project_Management_Form list = new Project_Management_Form())
                {
                    list.Show();
                    // The list shows one item because only Sample_Project.fgl is in that folder,
                    // which shows the form opened at the held project's folder.
                    Assert.Single(Find<ListView>(list, "listView1").Items);
                }
                Find<Button>(frm, "button4").PerformClick();

                for (int i = 0; i < 100 && !File.Exists(given); i++) System.Threading.Thread.Sleep(100);
                System.Threading.Thread.Sleep(200);
                // Inst_Const is handed the folder of the held file, not the file itself.
                Assert.Equal(folder, File.ReadAllText(given).Trim());
            }
            finally
            {
                File.Delete(program);
                File.Delete(given);
            }
        }

        [Fact]
        public void AFileThatIsNotAProjectIsLeftOutAndLoadKeepsTheListOpen()
        {
            // The file has the .fgl extension but holds only one line, so it is left out of the
            // grid.
            File.WriteAllText(Path.Combine(folder, "Broken.fgl"), "Project.XML\r\n");
            NewVRF.Utils._PrjFullPath = folder;

            using (Project_Management_Form frm = new Project_Management_Form())
            {
                frm.Show();
                Find<Button>(frm, "button12").PerformClick();
                Assert.Empty(Find<DataGridView>(frm, "dtg_files").Rows);

                // With no row to choose, Load must leave DialogResult other than OK, so the form
                // stays open.
                Find<Button>(frm, "button11").PerformClick();
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
            }
        }
    }
}
