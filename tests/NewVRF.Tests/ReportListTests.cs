/*
 * Puts three material lines and one indoor unit into a V2 project, builds T_Option from them, and
 * shows report 4 for system "1" in a DataGridViewEx. A second test checks that get_Controllers
 * returns a single row for one inserted controller.
 */
using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The report screen's lists of a V2 system on the sample catalogue: the options of an outdoor
    /// unit (T_Option, as make_T_Option fills it from the material lines) and the controllers the
    /// recalculation counts (get_Controllers).
    /// </summary>
    public class ReportListTests : System.IDisposable
    {
        public ReportListTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void TheOptionsListShowsTheOutdoorUnitsOptionsPerIndoorUnit()
        {
            // The lines are inserted for indoor indexes in the order 2, 9999, 1, and the view
            // returns them in ascending order.
            STC_GLB.mgo_Dba.Ins_T_MaterialDetail("1", "V2", "2", 4, "21", "V2-RC-W1", 1, "21", 0);
            STC_GLB.mgo_Dba.Ins_T_MaterialDetail("1", "V2", "9999", 6, "V2-BK-1", "V2-BK-1", 1, "0", 0);
            STC_GLB.mgo_Dba.Ins_T_MaterialDetail("1", "V2", "1", 4, "21", "V2-RC-W1", 1, "21", 0);
            DataTable ldt_Indoor = new DataTable("D_Indoor");
            ldt_Indoor.Columns.Add("INDR_Index", typeof(int));
            ldt_Indoor.Columns.Add("Series", typeof(string));
            ldt_Indoor.Columns.Add("INDR_UName", typeof(string));
            ldt_Indoor.Rows.Add(1, "V2", "IU1");
            // Only index 1 has an indoor row, and it supplies the Indoor name shown on the view's
            // first row.
            STC_GLB.mgo_Dba.Ins_Indoor("", ldt_Indoor);
            STC_GLB.mgo_Dba.make_T_Option("V2");

            CF_Report rpt = new CF_Report();
            DataGridViewEx grid = new DataGridViewEx();
            rpt.DataGridViewEX = grid;
            rpt.DT_Option = STC_GLB.mgo_Dba.get_Report_Option1();
            rpt.ReportNo = 4;
            rpt.SelectItem = new ListViewItemEx { ItemKey = "1", ItemValue = "V2" };
            // disp_Dataview binds the grid to a DataView, which is read back below.
            rpt.disp_Dataview();

            DataView ldv = (DataView)grid.DataSource;
            Assert.Equal(3, ldv.Count);
            Assert.Equal(new[] { "1", "2", "9999" }, new[] { ldv[0]["INDR_Index"].ToString(), ldv[1]["INDR_Index"].ToString(), ldv[2]["INDR_Index"].ToString() });
            Assert.Equal("IU1", ldv[0]["Indoor"].ToString());
        }

        [Fact]
        public void TheCentralControllerOfTheSystemIsCountedOnce()
        {
            STC_GLB.mgo_Dba.Ins_ControllerInfo(2, 1, "V2", 0);

            // Exactly one row comes back for system 1 of V2, carrying the central controller's
            // name.
            DataTable ldt = STC_GLB.mgo_Dba.get_Controllers(1, "V2");

            Assert.Single(ldt.Rows);
            Assert.Equal("V2-CC-1", ldt.Rows[0]["CtrName_F"].ToString());
        }
    }
}
