/*
 * Runs the drawing program's layout and report flow end to end on a copy of the sample database.
 * OpenSample points the global data access at a fresh copy in this test's temporary folder.
 * SampleProject then writes one outdoor row and one indoor row through that access, and seeds the
 * draw-item and floor tables in Utils and Common that DrawUnit, OutputReport and the check read.
 * Each test calls OpenSample before SampleProject, because SampleProject writes through the path
 * that OpenSample sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ClosedXML.Excel;
using Inst_Draw;
using Inst_Draw.Module;
using Xunit;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace InstDraw.Tests
{
    public class InstDrawTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder. Dispose
        /// deletes that folder recursively, together with the database copy and any report files.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instdraw-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>The program's data access on a copy of the sample database, in a temporary folder.</summary>
        private string OpenSample()
        {
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            // The path is set before MDB_Close, so the next connection that is opened is made with
            // the copy's path.
            STC_GLB.mgo_Ini.mgs_Access = db;
            STC_GLB.mgo_Dba.MDB_Close();
            return dir;
        }

        /// <summary>One J system of the design (outdoor JV-080 "OU-1" with indoor 4WC-28 "IU-1") on the floor "1F".</summary>
        private static void SampleProject()
        {
            MDB_Access dba = STC_GLB.mgo_Dba;
            // An empty parameter is passed here, and the returned table supplies the columns for
            // NewRow. DEL_INS_D_DRW_Table then writes the table back.
            DataTable outdoor = dba.SEL_InstTable_ByParam("D_Outdoor", "");
            DataRow o = outdoor.NewRow();
            o["Series"] = "J"; o["Outdr_Index"] = 1; o["Outdr_UName"] = "OU-1"; o["Outdr_Model"] = 101;
            outdoor.Rows.Add(o);
            dba.DEL_INS_D_DRW_Table(outdoor);
            DataTable indoor = dba.Get_D_Indoor();
            DataRow i = indoor.NewRow();
            i["Series"] = "J"; i["Outdr_Index"] = 1; i["INDR_Index"] = 1; i["INDR_UName"] = "IU-1"; i["INDR_Model"] = 1101; i["FutureFlag"] = 0;
            indoor.Rows.Add(i);
            dba.DEL_INS_D_DRW_Table(indoor);

            // The later assertion of exactly two draw items assumes this table starts with no rows
            // in the copied database.
            Utils._dt_D_DrawItem = dba.get_D_DrawItem("", "", "");
            Utils._dt_D_DrawItem.TableName = "D_DrawItem";
            Utils._dt_D_FloorDraw = dba.SEL_InstTable_ByParam("D_FloorDraw", "FloorIndex");
            DataRow f = Utils._dt_D_FloorDraw.NewRow();
            f["FloorIndex"] = 1; f["FloorName"] = "1F"; f["FloorImageFile"] = ""; f["Picture_Size"] = 1; f["Picture_Direction"] = 1;
            f["Picture_Resolution"] = 2; f["Floor_Scale"] = 0; f["Floor_Zoom"] = 1;
            Utils._dt_D_FloorDraw.Rows.Add(f);
            // Floor 1 is selected so that the drops below land on the 1F row added just above.
            Common.Floor_SelectedIndex = 1;
            Common.gd_Zoom = 1;
            // The floor holds no drawn figures: only the units are drawn.
            for (int layer = 0; layer < Common.gi_DisplayLayer.Length; layer++) Common.gi_DisplayLayer[layer] = 0;
        }

        [Fact]
        public void UnitsPlacedOnAFloorAreOutputToExcelAndPdf()
        {
            // This local shadows the field and holds the same folder, the one OpenSample returns.
            string dir = OpenSample();
            SampleProject();
            ImageList images = new ImageList();
            Dictionary<string, int> dictUnitImage = new Dictionary<string, int>();
            TabControl tabs = new TabControl();
            TreeView tree = new TreeView();

            // The layout page lists the J system; its tree holds the outdoor unit and its indoor unit,
            // which are dropped on the floor.
            DrawUnit drawUnit = new DrawUnit();
            // One tab is built per series in the project, and the only rows are J rows, so tab 0
            // is J.
            drawUnit.initialize_tabControl_Layout(tabs, images, dictUnitImage);
            tabs.SelectedIndex = 0;
            Assert.Equal("J", tabs.TabPages[0].Text);
            drawUnit.change_listView_Outdoor(drawUnit.get_Active_ListView(tabs), tree, dictUnitImage);
            // change_listView_Outdoor has filled the tree. Node 0 is the outdoor unit and its
            // first child is the indoor unit.
            drawUnit.TreeViewItem2DrawItem(new Point(100, 100), tree.Nodes[0], 32, new Dictionary<string, Image>());
            drawUnit.TreeViewItem2DrawItem(new Point(100, 200), tree.Nodes[0].Nodes[0], 32, new Dictionary<string, Image>());
            // A unit already placed is not placed twice.
            drawUnit.TreeViewItem2DrawItem(new Point(300, 200), tree.Nodes[0].Nodes[0], 32, new Dictionary<string, Image>());
            // Only two rows exist, because the repeat drop at (300, 200) added nothing.
            Assert.Equal(2, Utils._dt_D_DrawItem.Rows.Count);

            // The report is written into the same folder. The all-floor and all-refrigerant flags
            // cover the single floor and the single system, and Do returns whether the output
            // succeeded.
            bool done = new OutputReport(null, dir)
            {
                isOutputExcel = true,
                isOutputPDF = true,
                isCheckAllFloor = true,
                isCheckAllRefrigerant = true,
                isWriteFrame = true,
                isWriteModelInfo = true,
                dictUnitImage = dictUnitImage,
                tabControl_Layout = tabs,
                imageListDraw = images,
            }.Do();

            Assert.True(done);
            // The sheet is named after the floor. Row 2 holds the outdoor unit and row 3 the
            // indoor unit, with the name in column 3 and the catalogue model name in column 4,
            // resolved from model numbers 101 and 1101. The sheet holds one picture.
            using (XLWorkbook book = new XLWorkbook(Path.Combine(dir, OutputReport.ExcelFileName)))
            {
                IXLWorksheet sheet = book.Worksheet("1F");
                Assert.Equal("OU-1", sheet.Cell(2, 3).GetString());
                Assert.Equal("JV-080", sheet.Cell(2, 4).GetString());
                Assert.Equal("IU-1", sheet.Cell(3, 3).GetString());
                Assert.Equal("4WC-28", sheet.Cell(3, 4).GetString());
                Assert.Single(sheet.Pictures);
            }
            iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader(Path.Combine(dir, OutputReport.PdfFileName));
            // One floor gives one PDF page.
            Assert.Equal(1, pdf.NumberOfPages);
            pdf.Close();
        }

        [Fact]
        public void TheLayoutListTellsTheCheckWhenASystemsUnitsAreAllPlaced()
        {
            OpenSample();
            SampleProject();
            TabControl tabs = new TabControl();
            TreeView tree = new TreeView();
            Dictionary<string, int> dictUnitImage = new Dictionary<string, int>();
            DrawUnit drawUnit = new DrawUnit();
            drawUnit.initialize_tabControl_Layout(tabs, new ImageList(), dictUnitImage);
            tabs.SelectedIndex = 0;
            ListViewItem system = drawUnit.get_Active_ListView(tabs).Items[0];
            // The check reads the item's text as "series|outdoor index" and runs only on a system whose units are all placed.
            Assert.Equal("J|1", system.Text);
            // GetUninitializedObject builds the checker without running its constructor. The
            // private method is then called on an instance whose fields are all at their defaults.
            object check = FormatterServices.GetUninitializedObject(typeof(Inst_Draw.Module.CheckPipingWiring));
            MethodInfo allPlaced = check.GetType().GetMethod("IsDispositionCompleted", BindingFlags.NonPublic | BindingFlags.Instance);
            // No unit has been placed yet, so the check says false.
            Assert.False((bool)allPlaced.Invoke(check, new object[] { system }));

            drawUnit.change_listView_Outdoor(drawUnit.get_Active_ListView(tabs), tree, dictUnitImage);
            drawUnit.TreeViewItem2DrawItem(new Point(100, 100), tree.Nodes[0], 32, new Dictionary<string, Image>());
            drawUnit.TreeViewItem2DrawItem(new Point(100, 200), tree.Nodes[0].Nodes[0], 32, new Dictionary<string, Image>());
            // The ListViewItem held in system was taken before this refresh, and the second check
            // runs on that same object.
            drawUnit.refreah_tabControl_Layout(tabs, tree, new TabControl(), dictUnitImage);
            Assert.True((bool)allPlaced.Invoke(check, new object[] { system }));
        }
    }
}
