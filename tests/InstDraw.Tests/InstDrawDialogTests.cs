/*
 * Drives two dialogs of the drawing screen on a fresh copy of the sample database: the clear
 * dialog and the power line dialog. OpenSample points the globals at the copy and loads the empty
 * draw item and power line tables into Utils. Item adds a draw item row with the fields the
 * dialogs filter on. Each dialog is shown, a button is clicked by name, and the rows left in the
 * Utils tables are checked.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Inst_Draw;
using Inst_Draw.Forms;
using Inst_Draw.Module;
using Xunit;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace InstDraw.Tests
{
    /// <summary>The drawing screen's dialogs as the layout page opens them, on a copy of the sample database.</summary>
    public class InstDrawDialogTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instdraw-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private void OpenSample()
        {
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            STC_GLB.mgo_Ini.mgs_Access = db;
            STC_GLB.mgo_Dba.MDB_Close();
            Utils._dt_D_DrawItem = STC_GLB.mgo_Dba.get_D_DrawItem("", "", "");
            Utils._dt_D_Powerline = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerline", "");
        }

        /// <summary>
        /// Every item is put on layer 3, floor 1, room 0 of series J, with Delete at 0 and empty
        /// text values, so the checks see only what the dialog changes.
        /// </summary>
        private static DataRow Item(DataTable table, int item, int kind, int outdoor, int objectID = 0, int detail = 0)
        {
            DataRow row = table.NewRow();
            row["Layer"] = 3; row["FloorIndex"] = 1; row["RoomIndex"] = 0; row["ItemIndex"] = item; row["Kind"] = kind;
            row["Series"] = "J"; row["Outdoor_Index"] = outdoor; row["ObjectID"] = objectID; row["Detail"] = detail; row["Delete"] = 0;
            row["sValue2"] = ""; row["sValue3"] = "";
            table.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Finds the button by name anywhere in the form's control tree. PerformClick acts only on
        /// a button that can be selected, which is why each form is shown before its click.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void ClearTakesTheSystemsPipesWiresAndLabelsOnly()
        {
            OpenSample();
            DataTable items = Utils._dt_D_DrawItem;
            // Outdoor unit 1 gets a unit, a pipe, a label and a wire, while the pipe of outdoor
            // unit 2 must be left alone.
            DataRow unit = Item(items, 1, 20, 1, 1);
            DataRow pipe = Item(items, 3, 50, 1);
            DataRow label = Item(items, 4, 10, 1, 0, 3);
            DataRow wire = Item(items, 5, 60, 1);
            DataRow otherPipe = Item(items, 6, 50, 2);

            using (FormClear form = new FormClear { Series = "J", OutdoorIndex = 1 })
            {
                form.Show();
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal(1, Convert.ToInt32(pipe["Delete"]));
            Assert.Equal(1, Convert.ToInt32(label["Delete"]));
            Assert.Equal(1, Convert.ToInt32(wire["Delete"]));
            // The unit itself and the other system's pipe keep Delete at 0.
            Assert.Equal(0, Convert.ToInt32(unit["Delete"]));
            Assert.Equal(0, Convert.ToInt32(otherPipe["Delete"]));
        }

        [Fact]
        public void ABreakersCircuitAddsItsUnitsMcaAndIsSavedAsItsPowerLines()
        {
            OpenSample();
            MDB_Access dba = STC_GLB.mgo_Dba;
            DataTable outdoor = dba.SEL_InstTable_ByParam("D_Outdoor", "");
            DataRow o = outdoor.NewRow();
            o["Series"] = "J"; o["Outdr_Index"] = 1; o["Outdr_Model"] = 101;
            outdoor.Rows.Add(o);
            // The outdoor row is written to the database, and the indoor row below is written the
            // same way.
            dba.DEL_INS_D_DRW_Table(outdoor);
            DataTable indoor = dba.Get_D_Indoor();
            DataRow i = indoor.NewRow();
            i["Series"] = "J"; i["Outdr_Index"] = 1; i["INDR_Index"] = 1; i["INDR_Model"] = 1101;
            indoor.Rows.Add(i);
            dba.DEL_INS_D_DRW_Table(indoor);
            // Breaker 1 of board 1 held another item before; breaker 2 keeps its line.
            Utils._dt_D_Powerline.Rows.Add(3, 1, 0, 9, 30, 1, 1);
            Utils._dt_D_Powerline.Rows.Add(3, 1, 0, 8, 30, 1, 2);
            // The work table is an empty copy of the draw item schema, filled with an outdoor
            // unit, an indoor unit and item 7.
            Utils._dt_D_DrawItem_Work = Utils._dt_D_DrawItem.Clone();
            Item(Utils._dt_D_DrawItem_Work, 1, 20, 1, 1);
            Item(Utils._dt_D_DrawItem_Work, 2, 30, 1, 1);
            Item(Utils._dt_D_DrawItem_Work, 7, 66, 0, 1);
            // An MCA limit of 15 A and a breaker of 30 A are set before the dialog computes its
            // total.
            Common.gd_LimitMCA = 15.0;
            Common.gd_Breaker = 30.0;

            using (FormPowerline form = new FormPowerline { Set_View = 0 })
            {
                // The grid is loaded with 1, 1 for the circuit that the save below writes, board 1
                // breaker 1.
                form.RefreshDataGrid(1, 1);
                form.Show();
                // JV-080 25.0 A and 4WC-28 0.3 A: over the MCA limit of 15 A.
                Label total = (Label)form.Controls.Find("label_Total", true)[0];
                // 25.0 + 0.3 = 25.3 A, over the 15 A limit, so the total shows in red; the number
                // is formatted with the current culture's decimal sign.
                Assert.Contains((25.3).ToString("0.0"), total.Text);
                Assert.Equal(System.Drawing.Color.Red, total.ForeColor);
                Click(form, "button_Save");
            }

            // After saving, breaker 1 holds lines for items 1 and 2, with kinds 20 and 30, instead
            // of the old item 9 line, and breaker 2 keeps its single line.
            DataRow[] lines = Utils._dt_D_Powerline.Select("BoardIndex=1 AND BreakerIndex=1", "ItemIndex");
            Assert.Equal(2, lines.Length);
            Assert.Equal(20, Convert.ToInt32(lines[0]["Kind"]));
            Assert.Equal(30, Convert.ToInt32(lines[1]["Kind"]));
            Assert.Single(Utils._dt_D_Powerline.Select("BoardIndex=1 AND BreakerIndex=2"));
        }
    }
}
