using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Inst_Output;
using Inst_Output.Forms;
using Mono.Data.Sqlite;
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
        public void TheTotalPowerTablesAreNamedAfterTheTableTheyAreReadFrom()
        {
            Assert.Equal("Project_TtlPower", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1).TableName);
            Assert.Equal("Userdefault_TtlPower", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0).TableName);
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
                Assert.Equal("Outdoor", ws.Cell(4, 3).GetString());
                Assert.Equal("1-02-3-04", ws.Cell(4, 10).GetString());
            }
        }

        [Fact]
        public void TheSettingsInstConstSavesAreWhatTheOutputScreenReads()
        {
            // Inst_Const's database (the sample's schema) holding a transmission line node and an address.
            string instDb = Path.Combine(outDir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), instDb);
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + instDb))
            using (SqliteCommand cmd = new SqliteCommand("INSERT INTO D_SA_Node (VRF_Index, Series, SA_Segment, SA_Seqno, Node_Kind, Node_Uname) VALUES (1, 'V2', 1, 1, 'Outdoor', 'OU1');"
                + "INSERT INTO D_Output_Address ([Item], [Name], [Model], [Address]) VALUES ('Outdoor(V2)', 'OU1', 'V2-040', '00-0-0-1')", cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            Inst_Const.ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = instDb;
            Inst_Const.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();

            // Inst_Const leaves them in the installation folder beside the programs when it closes;
            // the output screen reads them when it opens.
            string instFolder = Inst_Const.Utils.getProjectInstFolderPath();
            try
            {
                new Inst_Const.Modure.XMLFileAccess().Write_ProjectInst_XMl(instFolder);
                using (F50_Output_Form form = new F50_Output_Form())
                {
                    form.Show();
                    form.SetItemChecked(enum_Output_Node.Address_list, true);
                    Assert.True(form.set_OutputSetting());
                    form.Output_Run();
                }
            }
            finally
            {
                Directory.Delete(instFolder, true);
            }

            DataRow node = Assert.Single(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "").Rows.Cast<DataRow>());
            Assert.Equal("OU1", node["Node_Uname"]);
            using (XLWorkbook wb = new XLWorkbook(Path.Combine(outDir, "AddressList_.xlsx")))
            {
                IXLWorksheet ws = wb.Worksheet("Address List");
                Assert.Equal("OU1", ws.Cell(4, 4).GetString());
                Assert.Equal("00-0-0-1", ws.Cell(4, 10).GetString());
            }
        }

        [Fact]
        public void TheRemoteControllerGroupInstConstSavesIsWhatTheWiringReads()
        {
            // The V2 sample in the design database: OU1 with IU1 and IU2, no group of its own; in
            // Inst_Const's, the group of IU1 and IU2 as F22 saves it.
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0)");
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 21, 0), (1, 'V2', 21, 2, 2, 'IU2', 2011, 21, 0)");
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            string instDb = Path.Combine(outDir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), instDb);
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + instDb))
            using (SqliteCommand cmd = new SqliteCommand("INSERT INTO D_Wired (Series, CnectOrder, Outdr_Index, RCGrNo) VALUES ('V2', 1, 1, 1), ('V2', 2, 1, 1)", cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            Inst_Const.ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = instDb;
            Inst_Const.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            // The design program's preferences, whose units the wiring's recalculation reads.
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Preference.xml"));
            NewVRF.Utils._dtPrefernce = pref.Tables[0];
            NewVRF.Utils._dtPrefernce.Rows[0]["Log_Fldr"] = Path.GetTempPath();

            // Inst_Const's Exit writes its settings; Inst_Output starts (its menu reads the project
            // into memory and opens the output screen) and outputs the wiring.
            string instFolder = Inst_Const.Utils.getProjectInstFolderPath();
            Menu_Form menu = new Menu_Form();
            try
            {
                new Inst_Const.Modure.XMLFileAccess().Write_ProjectInst_XMl(instFolder);
                // The standard units its Load reads (without the user dialog that Load opens on a first start).
                NewVRF.Utils._dtStdUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
                F50_Output_Form form = Menu_Form.F50_Output_Form_Instance;
                form.SetItemChecked(enum_Output_Node.WiringVRF, true);
                ((CheckBox)form.Controls.Find("checkBox3", true)[0]).Checked = true;
                Assert.True(form.set_OutputSetting());
                form.Output_Run();
            }
            finally
            {
                Directory.Delete(instFolder, true);
                Menu_Form.F50_Output_Form_Instance?.Dispose();
                menu.Dispose();
            }

            Assert.Equal(new[] { "V2/1/1/1", "V2/2/1/1" }, ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Wired", "").Rows.Cast<DataRow>()
                .Select(r => r["Series"] + "/" + r["CnectOrder"] + "/" + r["Outdr_Index"] + "/" + r["RCGrNo"]).OrderBy(x => x).ToArray());
            // The recalculation sizes the outdoor unit's pipes and lists it with its indoor units.
            Assert.NotEmpty(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("T_PipeLength", "").Rows);
            string[] models = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("T_MaterialList", "").Rows.Cast<DataRow>().Select(r => r["ModelCD"].ToString()).ToArray();
            Assert.Contains("V2-040", models);
            Assert.Contains("V2-4WC-28", models);
        }
    }
}
