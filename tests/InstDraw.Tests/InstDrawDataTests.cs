/*
 * Runs the drawing program's file exchange on a throwaway project folder. Each test copies the
 * sample database into a fresh temporary directory and writes tables as XML files into its Inst
 * folder. It then reads them through the private update-mode start method. The first test checks
 * the system counts per outdoor unit and the floor scale. The second sets a scale, a power line
 * and an image, saves on close, clears the tables, and checks that the next start brings them
 * back. State lives in static STC_GLB and Utils fields, so OpenProject resets them for every run.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Inst_Draw.Module;
using Xunit;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace InstDraw.Tests
{
    /// <summary>The installation files of a project as the program reads them at start and writes them on close.</summary>
    public class InstDrawDataTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory named by a new GUID; Dispose deletes it with
        /// everything inside.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instdraw-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A project folder with its Inst folder and a copy of the sample database.</summary>
        private string OpenProject()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Inst"));
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            // The program's globals are pointed at the copy, the database is closed so no earlier
            // connection stays open, and the cached preference table is cleared.
            STC_GLB.mgo_Ini.mgs_Access = db;
            STC_GLB.mgo_Dba.MDB_Close();
            Utils._dtPrefernce = null;
            Utils._argFolder = dir;
            return dir;
        }

        /// <summary>A table of the database with the given rows, written as the design program writes the file.</summary>
        private static void WriteInstFile(string dir, string table, string file, params object[][] rows)
        {
            // The table is fetched only for its columns and then emptied, so the XML carries the
            // database's schema.
            DataTable dt = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(table, "");
            dt.Clear();
            foreach (object[] values in rows)
            {
                DataRow row = dt.NewRow();
                // values alternates column name and value, so it must have even length; columns
                // that are not named keep the new row's defaults.
                for (int i = 0; i < values.Length; i += 2) row[(string)values[i]] = values[i + 1];
                dt.Rows.Add(row);
            }
            // WriteXml needs a table name, so the database table's name is set.
            dt.TableName = table;
            // The file is the given name plus .XML in the Inst folder, for example
            // Inst/Inst_D_VRF_System.XML.
            dt.WriteXml(Path.Combine(dir, "Inst", file + ".XML"));
        }

        /// <summary>The program's update-mode start (Program.UpdateMode_InstDraw): the listed files into their tables.</summary>
        private static void ReadLikeTheStart()
        {
            // VRF_xx2DRW_xx runs first, then the private static start method by reflection, and
            // finally the floor draw table is cached in Utils.
            new DrawData_Class().VRF_xx2DRW_xx();
            typeof(DrawData_Class).Assembly.GetType("Inst_Draw.Program")
                .GetMethod("UpdateMode_InstDraw", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Utils._dt_D_FloorDraw = STC_GLB.mgo_Dba.get_D_FloorDraw("");
        }

        [Fact]
        public void TheProjectsInstallationFilesGiveTheSystemsAndTheFloorScale()
        {
            string dir = OpenProject();
            // The construction settings put outdoor unit 1 of J into two systems; the drawing's
            // floor 1 was measured at 2.5 m per 100 points.
            WriteInstFile(dir, "D_VRF_System", "Inst_D_VRF_System",
                new object[] { "VRF_Index", 1, "Series", "J", "VRF_Name", "VRF 1" },
                new object[] { "VRF_Index", 2, "Series", "J", "VRF_Name", "VRF 2" });
            WriteInstFile(dir, "D_VRF_Node", "Inst_D_VRF_Node",
                new object[] { "VRF_Index", 1, "Series", "J", "Node_Index", 0, "Node_Kind", "Outdoor", "Outdr_Index", 1 },
                new object[] { "VRF_Index", 2, "Series", "J", "Node_Index", 0, "Node_Kind", "Outdoor", "Outdr_Index", 1 },
                new object[] { "VRF_Index", 2, "Series", "J", "Node_Index", 1, "Node_Kind", "Outdoor", "Outdr_Index", 2 });
            WriteInstFile(dir, "D_FloorDraw", "Draw_D_FloorDraw",
                new object[] { "FloorIndex", 1, "FloorName", "1F", "Floor_Scale", 2.5, "Floor_Zoom", 2.0 });

            ReadLikeTheStart();

            DrawData_Class data = new DrawData_Class();
            Assert.Equal(2, Utils._dstVRFsystem.Tables[0].Rows.Count);
            // Outdoor unit 1 of J appears in systems 1 and 2, unit 2 only in system 2 and unit 3
            // in none, so the counts are 2, 1 and 0.
            Assert.Equal(2, data.get_CountVRF("J", 1));
            Assert.Equal(1, data.get_CountVRF("J", 2));
            Assert.Equal(0, data.get_CountVRF("J", 3));
            // Floor position 0 is the one floor row, FloorIndex 1.
            Assert.Equal(2.5, data.getFloorScale(0));
            Assert.Equal(2.0, data.getFloorZoom(0));
            // gi_Unit_Height is set to 0 before conversion; the expected text is 2.5 / 2.0 = 1.25
            // with two decimals, formatted in the current culture.
            Common.gi_Unit_Height = 0;
            Assert.Equal((1.25).ToString("0.00"), data.convertLengthUnit(data.getFloorScale(0), data.getFloorZoom(0)));
        }

        [Fact]
        public void TheSavedDrawingIsReadAtTheNextStart()
        {
            string dir = OpenProject();
            WriteInstFile(dir, "D_FloorDraw", "Draw_D_FloorDraw",
                new object[] { "FloorIndex", 1, "FloorName", "1F", "Floor_Scale", 0.0, "Floor_Zoom", 1.0 });
            ReadLikeTheStart();
            DrawData_Class data = new DrawData_Class();
            // Scale 4.0 replaces the written 0.0 in memory only; the save below has to carry it to
            // the file.
            data.setFloorScale(0, 4.0);
            Utils._dt_D_RoomDraw = STC_GLB.mgo_Dba.get_D_RoomDraw("", "");
            Utils._dt_D_Powerboard = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerboard", "BoardIndex");
            Utils._dt_D_Powerbreaker = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerbreaker", "BoardIndex, BreakerIndex");
            Utils._dt_D_Powerline = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerline", "");
            DataRow line = Utils._dt_D_Powerline.NewRow();
            // A power line for item 7 on breaker 2 of board 1.
            line["Layer"] = 3; line["FloorIndex"] = 1; line["RoomIndex"] = 0; line["ItemIndex"] = 7; line["Kind"] = 30; line["BoardIndex"] = 1; line["BreakerIndex"] = 2;
            Utils._dt_D_Powerline.Rows.Add(line);
            Directory.CreateDirectory(Path.Combine(dir, "Inst", "image"));
            // Three bytes in the image folder check that image files are kept through the save and
            // the next start.
            File.WriteAllBytes(Path.Combine(dir, "Inst", "image", "base1.png"), new byte[] { 1, 2, 3 });

            // Close: the floors and the drawing are written, then the files are what is kept.
            data.update_Floor_Room();
            STC_GLB.mgo_Dba.Ins_D_FloorDraw();
            data.Save_Inst_Draw();
            // The database tables and the image are then removed, so only the saved files can
            // bring them back.
            foreach (string table in new[] { "D_FloorDraw", "D_Powerline" }) STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable(table);
            File.Delete(Path.Combine(dir, "Inst", "image", "base1.png"));

            // The second start must rebuild the scale, the one power line and the image from what
            // was saved.
            ReadLikeTheStart();

            Assert.Equal(4.0, new DrawData_Class().getFloorScale(0));
            DataTable lines = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerline", "");
            Assert.Single(lines.Rows);
            Assert.Equal(2, Convert.ToInt32(lines.Rows[0]["BreakerIndex"]));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(dir, "Inst", "image", "base1.png")));
        }
    }
}
