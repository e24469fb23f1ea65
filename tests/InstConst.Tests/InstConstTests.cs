using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inst_Const;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using Mono.Data.Sqlite;
using Xunit;

namespace InstConst.Tests
{
    public partial class InstConstTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instconst-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A V2 project of one outdoor unit with one indoor unit.</summary>
        private const string OneOutdoorOneIndoorV2 = "INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU-1', 0, 2501, 11, 0);"
            + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model) VALUES (1, 'V2', 21, 1, 1, 'IU-1', 2011)";

        /// <summary>
        /// The program's data access on a copy of the sample database, with its log in a temporary
        /// folder; the design program's database (VRF_EU.mdb) beside it holds the SQL given.
        /// </summary>
        private MDB_Access OpenSample(string ps_DesignSql = "")
        {
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            string design = Path.Combine(dir, "VRF_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF_EU.mdb"), design);
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + design))
            using (SqliteCommand cmd = new SqliteCommand(ps_DesignSql + ";", cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            Utils._argFolder = dir;
            ClsSTC_LOG.STC_LOG.LogSetting(dir, "InstConst", 1, ClsLogOutput.DEBUG);
            ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = db;
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            return ClsSTC_GLB.STC_GLB.mgo_Dba;
        }

        /// <summary>
        /// The menu as the program starts it, with the user's settings (Config.xml of the user's
        /// application data, here under the test's folder): it copies the project when made, and
        /// builds the systems and shows their list when activated.
        /// </summary>
        private static Menu_Form StartMenu()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetDirectoryName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Inst_Const.Config.xml"), Path.Combine(Utils.UserAppDataPath, "Config.xml"), true);
            Menu_Form menu = new Menu_Form();
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
            return menu;
        }

        [Fact]
        public void DesignProjectIsCopiedAndItsOutdoorUnitsMakeTheSystemListed()
        {
            // A V2 project as the design program leaves it in its database: two outdoor units, three indoor units.
            OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU-1', 0, 2501, 11, 0), (2, 'V2', 'OU-2', 0, 2502, 11, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model) VALUES (1, 'V2', 21, 1, 1, 'IU-1', 2011), (1, 'V2', 21, 2, 2, 'IU-2', 2012), (2, 'V2', 22, 3, 1, 'IU-3', 2021)");
            Menu_Form menu = StartMenu();
            try
            {
                DataRow system = Assert.Single(Utils._dstVRFsystem.Tables[0].Rows.Cast<DataRow>());
                Assert.Equal("V2", system["Series"]);
                Assert.Equal(new[] { "OU-1 V2-040", "OU-2 V2-060" }, Utils._dstVRFNode.Tables[0].Rows.Cast<DataRow>()
                    .Where(r => r["Node_Kind"].ToString() == "Outdoor").Select(r => r["Outdr_UName"] + " " + r["OutDR_Name_F"]).ToArray());
                Assert.True(Base_Form.F10_VRF_System_List_Instance.Visible);
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void SignalAmplifierInfoOfANewSystemIsSaved()
        {
            // The project made into its system as the menu starts.
            MDB_Access dba = OpenSample(OneOutdoorOneIndoorV2);
            Menu_Form menu = StartMenu();
            try
            {
                // The segment calculation's amplifier rows are written (the in-memory table has the one column more that the table does not store).
                DataRow info = Assert.Single(dba.SEL_InstTable_ByParam("D_SA_Info", "", "").Rows.Cast<DataRow>());
                Assert.Equal(1, Convert.ToInt32(info["VRF_Index"]));
                Assert.Equal("V2-SA-1", info["CtrName_F"]);
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void AnAmplifierAddedInSerialTakesTheNextNameAndIsSaved()
        {
            MDB_Access dba = OpenSample(OneOutdoorOneIndoorV2);
            Menu_Form menu = StartMenu();
            try
            {
                // F51's "Add a signal amplifier" in Serial, then its OK saving the amplifiers.
                SignalAmpUtilsEx.AddSaInfo((int)SignalAmpUtilsEx.ADD_SA_INFO.SERIAL, 1);
                dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);

                Assert.Equal(new[] { "1 SA1 V2-SA-1", "2 SA2 V2-SA-1" }, dba.SEL_InstTable_ByParam("D_SA_Info", "", "").Rows.Cast<DataRow>()
                    .Select(r => r["SA_Segment"] + " " + r["SA_Uname"] + " " + r["CtrName_F"]).ToArray());
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void TheSystemListShowsTheAmplifiersOfTheTransmissionLineWhenShownAgain()
        {
            MDB_Access dba = OpenSample(OneOutdoorOneIndoorV2);
            Menu_Form menu = StartMenu();
            Action<Form, string> click = (form, button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            try
            {
                // The list shows SA1 (Serial: the project's units are wired by hand). Transmission line, where F51's
                // OK saves the amplifier added (SA2), then VRF system.
                click(Base_Form._DispForm, "MenuBtn4");
                SignalAmpUtilsEx.AddSaInfo((int)SignalAmpUtilsEx.ADD_SA_INFO.SERIAL, 1);
                dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);
                click(Base_Form._DispForm, "MenuBtn1");

                Assert.Equal("2", Base_Form._DispForm.Controls.Find("lblDtlSA_cnt_1", true)[0].Text);
            }
            finally
            {
                Base_Form._DispForm.Dispose();
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void RcGroupOfTwoIndoorUnitsIsSavedOnOk()
        {
            // The V2 sample: OU1 with IU1 and IU2, each with its wired remote controller (RC type 21).
            MDB_Access dba = OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 21, 0), (1, 'V2', 21, 2, 2, 'IU2', 2011, 21, 0)");
            Menu_Form menu = StartMenu();
            F22_RC_Group f22 = null;
            try
            {
                // F22's Load after its first line, which places it at the active window (Mono has none
                // without a window manager): the outdoor list, its first outdoor unit selected.
                f22 = new F22_RC_Group(1);
                Func<string, object> field = name => typeof(F22_RC_Group).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f22);
                Action<string, object> click = (name, button) => typeof(F22_RC_Group).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f22, new[] { button, EventArgs.Empty });
                ((CF_Wiring)field("gCF_Wiring")).get_WiringConditionData();
                typeof(F22_RC_Group).GetMethod("setOutdoor2ListView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f22, null);
                // The list keeps a selection, and raises it, once it has its window.
                Evviren_ListView list = (Evviren_ListView)field("evviren_ListView1");
                Assert.NotEqual(IntPtr.Zero, list.Controls.OfType<ListView>().Single().Handle);
                list.selectItem = (int)field("gi_iniSelectItem");

                // Click IU1 and IU2, Combine, OK.
                foreach (IndoorWiredUnit unit in (IndoorWiredUnit[])field("g_IndrUnit"))
                {
                    unit.IsClicked = true;
                }
                click("tsBtn_Click", field("tsBtn_Combine"));
                click("button_Click", field("button2"));

                Assert.Equal("OK", f22.ReturnValue);
                Assert.Equal(new[] { "V2/1/1/1", "V2/2/1/1" }, dba.SEL_InstTable_ByParam("D_Wired", "", "").Rows.Cast<DataRow>()
                    .Select(r => r["Series"] + "/" + r["CnectOrder"] + "/" + r["Outdr_Index"] + "/" + r["RCGrNo"]).OrderBy(x => x).ToArray());
            }
            finally
            {
                f22?.Dispose();
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void ANewlyLoadedProjectStartsWithoutTheLastGroupAndTheSameKeepsItsOwn()
        {
            // The V2 sample loaded anew: its design holds no group, while the database still holds the
            // group F22 made of IU1 and IU2 for the project before.
            MDB_Access dba = OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2011, 21, 0), (1, 'V2', 21, 2, 2, 'IU2', 2011, 21, 0)");
            DataTable group = dba.SEL_InstTable_ByParam("D_Wired", "", "");
            group.Rows.Add("V2", 1, 1, 1);
            group.Rows.Add("V2", 2, 1, 1);
            dba.Ins_WiringInfo("V2", group);
            Func<string[]> groups = () => Utils._dstOutdoor.Tables[4].Select("RCGrNo > 0").Select(r => r["Series"] + "/" + r["CnectOrder"] + "/" + r["Outdr_Index"] + "/" + r["RCGrNo"])
                .Concat(dba.SEL_InstTable_ByParam("D_Wired", "", "").Select("RCGrNo > 0").Select(r => "saved " + r["CnectOrder"])).OrderBy(x => x, StringComparer.Ordinal).ToArray();
            string instFolder = Utils.getProjectInstFolderPath();
            Menu_Form menu = StartMenu();
            try
            {
                // F22 (its working table) and F21 (the database) find no group.
                Assert.Empty(groups());

                // F22 saves the group again, Exit writes the settings; Construction again (update mode) shows it.
                dba.Ins_WiringInfo("V2", group);
                new XMLFileAccess().Write_ProjectInst_XMl(instFolder);
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
                menu = StartMenu();

                Assert.Equal(new[] { "V2/1/1/1", "V2/2/1/1", "saved 1", "saved 2" }, groups());
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
                if (Directory.Exists(instFolder)) Directory.Delete(instFolder, true);
            }
        }

        [Fact]
        public void AProjectSavedOnClosingBringsItsConstructionBackThroughTheLaunchersLoad()
        {
            // The indoor unit with its wired remote controller (RC type 21), the project's row, its power line
            // and preferences, as the design program gives them.
            MDB_Access dba = OpenSample(OneOutdoorOneIndoorV2 + ";UPDATE D_Indoor SET RC1_Type = 21, RC2_Type = 0"
                + ";INSERT INTO D_Project (xIndex, PRJ_Name, ManageNo) VALUES (1, 'Tower', 'S-9');INSERT INTO D_Project_Power (UseFlg, Material_Kind, Series, Type_No, Model_No) VALUES (0, 2, 'V2', 21, '2011')"
                + ";INSERT INTO Preference (Destination, District, Log_PrFix) VALUES (0, 0, 'NewVRF')");
            string instFolder = Utils.getProjectInstFolderPath();
            string project = Path.Combine(dir, "Saved.fgl");
            Func<string[]> saved = () => dba.SEL_InstTable_ByParam("D_Output_Address", "No", "").Rows.Cast<DataRow>().Select(r => r["Name"] + " " + r["Address"])
                .Concat(Utils._dstOutdoor.Tables[4].Select("RCGrNo > 0").Select(r => "group " + r["CnectOrder"] + "/" + r["RCGrNo"])).ToArray();
            Menu_Form menu = StartMenu();
            try
            {
                // Automatic address set again and a remote controller group; closing writes the settings
                // (FormClosed), Yes the project file.
                new DataAccess_Class().setAutoAddress(1);
                DataTable group = dba.SEL_InstTable_ByParam("D_Wired", "", "");
                group.Rows.Add("V2", 1, 1, 1);
                dba.Ins_WiringInfo("V2", group);
                new XMLFileAccess().Write_ProjectInst_XMl(instFolder);
                new XMLFileAccess().Write_ProjectData_XMl(null, dir, project);

                // bin/Inst without them (as another project leaves it), then the launcher's Load of the one
                // saved: the file's parts into its folder, its installation parts into bin/Inst
                // (XMLFileAccess.ReadXML_File, whose rest reads the databases beside the program).
                Directory.Delete(instFolder, true);
                Directory.CreateDirectory(instFolder);
                NewVRF.Modure.XMLFileAccess load = new NewVRF.Modure.XMLFileAccess();
                Assert.Equal(0, load.Separete_XMLFile(-1, project, out string work, out _));
                load.Move_InstXML2Work(1, work);
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
                menu = StartMenu();

                Assert.Equal(new[] { "OU-1 00-0-0-1", "IU-1 00-00-0", "group 1/1" }, saved());
                DataRow row = Assert.Single(load.Read_ProjectXML(work).Rows.Cast<DataRow>());
                Assert.Equal("Tower S-9", row["PRJ_Name"] + " " + row["ManageNo"]);
                DataSet power = new DataSet();
                power.ReadXml(Path.Combine(work, "Project_Power.XML"));
                Assert.Equal("2011", Assert.Single(power.Tables[0].Rows.Cast<DataRow>())["Model_No"]);
                Assert.Equal("NewVRF", load.Read_Preference_XML(work).Rows[0]["Log_PrFix"]);
            }
            finally
            {
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
                if (Directory.Exists(instFolder)) Directory.Delete(instFolder, true);
            }
        }

        [Fact]
        public void UnitsInNoSystemStayOutOfTheControllerTree()
        {
            // The J sample: OU1 with IU1, units of a series that Inst_Const (V2) puts in no system.
            MDB_Access dba = OpenSample("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'J', 'OU1', 0, 101, 1, 0);"
                + "INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model) VALUES (1, 'J', 21, 1, 1, 'IU1', 1102)");
            Menu_Form menu = StartMenu();
            F21_Controller_Set f21 = new F21_Controller_Set("1", "2", "CC", "");
            try
            {
                // The tree of units that F21 (CC) offers, from the units of the systems.
                typeof(F21_Controller_Set).GetField("dView_VRF_OutIn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f21, new DataView(dba.Get_VRF_Outdoor_Indoor()));
                TreeView tree = (TreeView)typeof(F21_Controller_Set).GetMethod("createTreeViewNode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f21, new object[] { 0 });

                Assert.Empty(tree.Nodes);
            }
            finally
            {
                f21.Dispose();
                Base_Form.F10_VRF_System_List_Instance.Dispose();
                menu.Dispose();
            }
        }

        [Fact]
        public void ControllerNodeOfATransmissionLineIsNamedByItsMaster()
        {
            MDB_Access dba = OpenSample();
            dba.DEL_INS_D_VRF_Table(SampleController(dba, 1, 2, 1), 1, 0);
            Utils._Series = "V2";
            Utils._dtbl_D_SA_Node = dba.SEL_InstTable_ByParam("D_SA_Node", "", "");

            // The line's key holds the system and the controller ID * 10 + its number.
            int seqNo = 1;
            XMLFileAccess.setCtrl2SA_Node(new KeyValuePair<string, int>("C-1-21", 0), new DataView(dba.Get_VRF_Controller("")), ref seqNo, 1);

            DataRow node = Assert.Single(Utils._dtbl_D_SA_Node.Rows.Cast<DataRow>());
            Assert.Equal("CC", node["Node_Kind"]);
            Assert.Equal("Central controller 1", node["Node_Uname"]);
            Assert.Equal("V2-CC-1", node["Node_Name_F"]);
            Assert.Equal(2, seqNo);
        }

        [Fact]
        public void AControllerOnTheLineIsAnotherUnitOfItsSegment()
        {
            MDB_Access dba = OpenSample();
            Utils._dstD_ConnectRBInfo = new DataSet();
            Utils._dstD_ConnectRBInfo.Tables.Add(dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "", ""));
            Utils._dtbl_D_SA_Info = dba.SEL_InstTable_ByParam("D_SA_Info", "", "");
            DataRow info = Utils._dtbl_D_SA_Info.Rows.Add();
            info["VRF_Index"] = 1; info["SA_Segment"] = 1; info["SA_Divide"] = 0; info["SA_Type"] = 2; info["SA_Status"] = 0;
            // The line of system 1 as F51 lays it out: the outdoor unit, its two indoor units and
            // a central controller (no outdoor unit of its own).
            Utils._dtbl_D_SA_Node = dba.SEL_InstTable_ByParam("D_SA_Node", "", "");
            string[,] nodes = { { "1", "0", "Outdoor", "OU1" }, { "1", "1", "Indoor", "IU1" }, { "1", "2", "Indoor", "IU2" }, { "0", "0", "CC", "Central controller 1" } };
            for (int i = 0; i < nodes.GetLength(0); i++)
            {
                DataRow node = Utils._dtbl_D_SA_Node.Rows.Add();
                node["VRF_Index"] = 1; node["SA_Segment"] = 1; node["SA_Divide"] = 0; node["Node_Index"] = i + 1; node["Unit_Count"] = 1; node["Node_Status"] = 0;
                node["Outdr_Index"] = nodes[i, 0]; node["CnectOrder"] = nodes[i, 1]; node["Node_Kind"] = nodes[i, 2]; node["Node_Uname"] = node["Node_Name_G"] = nodes[i, 3];
            }

            SignalAmpSegmentUnitEx segment = new SignalAmpSegmentUnitEx { bSerial = true };
            SignalAmpUtilsEx.DispSegmentUnit(segment, info);

            Assert.Equal(1, segment.OutdoorCount);
            Assert.Equal(2, segment.IndoorCount);
            Assert.Equal(1, segment.EtcCount);
            Assert.Equal(4, segment.SumCount);
        }

        /// <summary>A controller instance (D_VRF_Controller row) placed on a system.</summary>
        private static DataTable SampleController(MDB_Access dba, int pi_VRF_Index, int pi_ControllerID, int pi_ControllerX)
        {
            DataTable dt = dba.SEL_InstTable_ByParam("D_VRF_Controller", "", "");
            DataRow dr = dt.NewRow();
            dr["FormIndex"] = 1;
            dr["ControllerNo"] = 1;
            dr["ControllerID"] = pi_ControllerID;
            dr["ControllerX"] = pi_ControllerX;
            dr["VRF_Index"] = pi_VRF_Index;
            dr["Series"] = "V2";
            dt.Rows.Add(dr);
            return dt;
        }

        [Fact]
        public void ControllerCountIsSavedAndReadBack()
        {
            MDB_Access dba = OpenSample();

            // The controller screen saves a count, and saves it again when it is changed.
            dba.Ins_ControllerInfo(5, 3, "J", 0);
            dba.Ins_ControllerInfo(5, 4, "J", 0);

            Assert.Equal(4, dba.get_ControlerNos(5, "J"));
            Assert.Equal(0, dba.get_ControlerNos(5, "V2"));
        }

        [Fact]
        public void SegmentRowsAreThoseOfTheVrfInSegmentAndDivideOrder()
        {
            DataTable info = new DataTable("D_SA_Info");
            info.Columns.Add("VRF_Index", typeof(int));
            info.Columns.Add("SA_Segment", typeof(int));
            info.Columns.Add("SA_Divide", typeof(int));
            info.Rows.Add(1, 2, 1);
            info.Rows.Add(1, 1, 0);
            info.Rows.Add(2, 1, 0);
            info.Rows.Add(1, 2, 0);
            Utils._dtbl_D_SA_Info = info;

            DataRow[] all = SignalAmpUtilsEx.GetSaInfoSegment(1);
            Assert.Equal(new[] { "1-0", "2-0", "2-1" }, Array.ConvertAll(all, r => r["SA_Segment"] + "-" + r["SA_Divide"]));

            // Divide 0 asks for the whole segment, a divide above 0 for that part only.
            Assert.Equal(2, SignalAmpUtilsEx.GetSaInfoSegment(1, 2, 0).Length);
            Assert.Single(SignalAmpUtilsEx.GetSaInfoSegment(1, 2, 1));
        }
    }
}
