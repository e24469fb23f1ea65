/*
 * Checks two start-up behaviours of the drawing program. The first test puts design floors 2 and 3
 * and layout floors 1 to 3 into a copy of the sample database. It then calls the private static
 * link_D_Floor and expects the layout to keep only floors 2 and 3, under the design's names. The
 * second test builds FormMain without its constructor and gives it the buttons the handler
 * touches. It checks that entering the multi-select button while multi-select is on turns it off.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Inst_Draw;
using Inst_Draw.Module;
using Xunit;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace InstDraw.Tests
{
    /// <summary>What the program's start makes of the design data it is handed.</summary>
    public class InstDrawStartTests : IDisposable
    {
        /// <summary>
        /// A new directory for each test instance, deleted with its contents by Dispose.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instdraw-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheLayoutsFloorsTakeTheDesignsFloorNamesAndDropTheFloorsItNoLongerHas()
        {
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            STC_GLB.mgo_Ini.mgs_Access = db;
            STC_GLB.mgo_Dba.MDB_Close();
            Common.gi_District = 0;
            MDB_Access dba = STC_GLB.mgo_Dba;
            // The design now has floors 2 and 3; the layout still holds floor 1 before them.
            DataTable design = dba.SEL_InstTable_ByParam("D_Floor", "");
            foreach (int f in new[] { 2, 3 })
            {
                DataRow r = design.NewRow();
                r["FloorIndex"] = f; r["FloorName"] = f + "F"; r["Ceilling_Height"] = 2.7; r["Floor_Height"] = 3.0;
                design.Rows.Add(r);
            }
            dba.DEL_INS_D_DRW_Table(design);
            DataTable layout = dba.SEL_InstTable_ByParam("D_FloorDraw", "");
            foreach (int f in new[] { 1, 2, 3 })
            {
                DataRow r = layout.NewRow();
                // Every layout floor is named old, so a name that survives was not taken from the
                // design.
                r["FloorIndex"] = f; r["FloorName"] = "old"; r["Floor_Scale"] = 0; r["Floor_Zoom"] = 1;
                layout.Rows.Add(r);
            }
            dba.DEL_INS_D_DRW_Table(layout);

            typeof(DrawData_Class).Assembly.GetType("Inst_Draw.Program")
                .GetMethod("link_D_Floor", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            DataTable floors = dba.SEL_InstTable_ByParam("D_FloorDraw", "FloorIndex");
            // Floor 1 is gone, and floors 2 and 3, read in FloorIndex order, carry the names 2F
            // and 3F.
            Assert.Equal(new[] { "2F", "3F" }, floors.Rows.Cast<DataRow>().Select(r => r["FloorName"].ToString()).ToArray());
        }
    }

    /// <summary>The drawing page's tool buttons.</summary>
    public class InstDrawToolButtonTests
    {
        [Fact]
        public void TheSecondClickOnTheMultiSelectButtonEndsMultiSelect()
        {
            FormMain form = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
            // The finalizer is suppressed because no constructor ever set up the form's fields.
            GC.SuppressFinalize(form);
            // Only the five buttons the handler reaches are created; every other field stays null.
            foreach (string name in new[] { "button_Draw_Multi", "button_Room_Multi", "button_Draw_Cut", "button_Draw_Copy", "button_Draw_Paste" })
                typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new Button());
            // Multi-select is on, begun at item 5.
            Common.gi_MultSelect = 5;
            // A fresh Button is passed as sender; with gi_MultSelect at 5, the handler must reset
            // it to -1.
            typeof(FormMain).GetMethod("Multi_Button_MouseEnter", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new Button(), EventArgs.Empty });
            Assert.Equal(-1, Common.gi_MultSelect);
        }
    }
}
