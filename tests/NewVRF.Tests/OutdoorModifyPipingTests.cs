using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The outdoor dialog's Modify of the V2 sample's OU1 (launcher Load of V2_Sample_Project.fgl)
    /// after its pipe lengths were entered (15 m main, 10 m to each indoor unit, the rows the piping
    /// screen writes): OK with the type unchanged keeps the unit in its type group
    /// (M_OutdrType.SameGroup), so its pipe rows and lengths stay.
    /// </summary>
    public class OutdoorModifyPipingTests : System.IDisposable
    {
        public OutdoorModifyPipingTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
        }

        public void Dispose()
        {
            Base_Form.Outdr_Instance.Dispose();
            SampleProject.Close();
        }

        private static string Lengths()
        {
            return string.Join(" ", Utils._dstOutdoor.Tables[3].Select("", "CnectOrder, Dan").Select(r => r["CnectOrder"] + "/" + r["Dan"] + ":" + STC_GLB.Cnvrt_Double(r["Plength"].ToString())))
                + " | " + Utils._dstOutdoor.Tables[2].Rows.Count;
        }

        [Fact]
        public void OkWithTheSameTypeKeepsThePipeLengths()
        {
            // The sample's units, as the launcher's Load writes them, then read as NewVRF starts.
            STC_GLB.mgo_Dba.Ins_Outdoor("", VRF.Tests.SampleProject.Table("V2_Sample_Project.fgl", "D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_ConnectInfo("", VRF.Tests.SampleProject.Table("V2_Sample_Project.fgl", "D_ConnectInfo"));
            STC_GLB.mgo_Dba.Ins_Indoor("", VRF.Tests.SampleProject.Table("V2_Sample_Project.fgl", "D_Indoor"));
            SampleProject.ReadAsStart();
            // The pipe rows as the piping screen's OK leaves them (D_OutdoorPipe, D_IndoorPipe).
            DataRow op = Utils._dstOutdoor.Tables[2].NewRow();
            op["Series"] = "V2";
            op["Outdr_Index"] = 1;
            op["CnectOrder"] = 1;
            Utils._dstOutdoor.Tables[2].Rows.Add(op);
            foreach (int[] pipe in new[] { new[] { 1, -1, 10 }, new[] { 1, 0, 15 }, new[] { 2, -1, 10 }, new[] { 2, 0, 0 } })
            {
                DataRow dr = Utils._dstOutdoor.Tables[3].NewRow();
                dr["Series"] = "V2";
                dr["Outdr_Index"] = 1;
                dr["CnectOrder"] = pipe[0];
                dr["Dan"] = pipe[1];
                dr["Plength"] = pipe[2];
                Utils._dstOutdoor.Tables[3].Rows.Add(dr);
            }
            Utils._dstOutdoor.Tables[0].Rows[0]["PipeInFlg"] = 1;

            // As the outdoor screen's Modify hands on OU1's tree node: the unit, then its indoor units.
            List<string> nodes = new List<string> { "1" };
            nodes.AddRange(Utils._dstIndoor.Tables[0].Select("Outdr_Index = 1", "CnectOrder").Select(r => r["INDR_Index"].ToString()));
            using (Outdoor_New_Form form = new Outdoor_New_Form(1, 0) { treeViewNodesList = nodes, Owner = Base_Form.Outdr_Instance })
            {
                form.Show();
                ((Button)form.Controls.Find("button2", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal("1/-1:10 1/0:15 2/-1:10 2/0:0 | 1", Lengths());
        }
    }
}
