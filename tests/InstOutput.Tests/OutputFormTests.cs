using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using Inst_Output;
using Inst_Output.Forms;
using Xunit;

namespace InstOutput.Tests
{
    /// <summary>
    /// The output screen (F50_Output_Form) run on the address list item: the screen takes the
    /// chosen item, medium and folder into the output settings and writes the list there.
    /// </summary>
    [Collection("The output program's database")]
    public class OutputFormTests : IDisposable
    {
        private readonly string outDir;
        private readonly string[] dbPaths;

        public OutputFormTests()
        {
            outDir = Path.Combine(Path.GetTempPath(), "InstOutputForm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outDir);

            // The screen works on the program's own databases beside it (VRF_EU for V2 and J,
            // MLT_EU for the other series), as CommonModule.ChangeConnectMDB names them.
            dbPaths = new[] { Path.Combine(Application.StartupPath, "VRF_EU.mdb"), Path.Combine(Application.StartupPath, "MLT_EU.mdb") };
            foreach (string path in dbPaths)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), path, true);
            }

            DataTable pref = new DataTable("Preference");
            foreach (string col in new[] { "Destination", "Log_Fldr", "Log_PrFix", "Log_KpDays", "Log_Level", "Brand" })
            {
                pref.Columns.Add(col);
            }
            pref.Rows.Add("0", Path.GetTempPath(), "InstOutputTests", "1", "1", "0");
            NewVRF.Utils._dtPrefernce = pref;
            NewVRF.Utils._dtProject = null;
            NewVRF.Utils._argFolder = outDir;

            ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = dbPaths[0];
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            ClsSTC_GLB.STC_GLB.mgf_mForm = new Form();
        }

        public void Dispose()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            foreach (string path in dbPaths)
            {
                File.Delete(path);
            }
            Directory.Delete(outDir, true);
        }

        [Fact]
        public void TheAddressListItemWritesTheProjectsAddressesIntoTheChosenFolder()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Output_Address ([Item], [Address], [No]) VALUES ('Outdoor', '1-02-3-04', 1)");

            using (F50_Output_Form form = new F50_Output_Form())
            {
                form.Show();
                form.SetItemChecked(enum_Output_Node.Address_list, true);
                Assert.True(form.set_OutputSetting());
                form.Output_Run();
            }

            Assert.Equal(outDir, NewVRF.Utils._Output_Folder_Path);
            using (XLWorkbook wb = new XLWorkbook(Path.Combine(outDir, "AddressList_.xlsx")))
            {
                IXLWorksheet ws = wb.Worksheet("Address List");
                Assert.Equal("Outdoor", ws.Cell(4, 1).GetString());
                Assert.Equal("1-02-3-04", ws.Cell(4, 10).GetString());
            }
        }
    }
}
