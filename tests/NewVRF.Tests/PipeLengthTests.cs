using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The piping screen's pipe length box (PipeLength_Form, limits 0 to 300 m of the sample's
    /// display 3 group 2): a length over the limit is refused and the box keeps its last good one;
    /// a pipe left without a length is listed with its message in the piping error list.
    /// </summary>
    public class PipeLengthTests : System.IDisposable
    {
        public PipeLengthTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        private static void Enter(NmTextBox box, string ps_Text)
        {
            typeof(NmTextBox).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { System.EventArgs.Empty });
            box.Text = ps_Text;
            typeof(NmTextBox).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new CancelEventArgs() });
        }

        [Fact]
        public void ALengthOverTheLimitIsNotHandedOn()
        {
            using (PipeLength_Form frm = new PipeLength_Form())
            {
                frm.init_others(3);
                NmTextBox box = (NmTextBox)typeof(PipeLength_Form).GetField("nmTextBox1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                Label err = (Label)typeof(PipeLength_Form).GetField("lbl_Err", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);

                Enter(box, "15");
                Assert.Equal("15.0", frm.txt_Length);
                Assert.Equal("", err.Text);

                Enter(box, "400");
                Assert.Equal("15.0", frm.txt_Length);
                Assert.Contains("300", err.Text);
            }
        }

        [Fact]
        public void ALengthNotEnteredIsListedAsAnError()
        {
            // As the piping check records the pipe to the second indoor unit left without a length.
            STC_GLB.mgo_Dba.Ins_PpLengthErr(1, 1, 1, "");
            DataTable dt = STC_GLB.mgo_Dba.get_PipeLengthError();
            Assert.Single(dt.Rows);
            Assert.Equal("Enter the pipe length.", dt.Rows[0]["Message"].ToString());
        }

        [Fact]
        public void AnErrorRowReadsItsTextWithTheLimitAsALength()
        {
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            // As the piping check records the third indoor unit past Lmt_PipeLength_abc (V2-060: 35 m).
            STC_GLB.mgo_Dba.Ins_PpLengthErr(3, 1, 2, "35");
            DataTable dt = STC_GLB.mgo_Dba.get_PipeLengthError();
            new CF_Piping().Set_PPErrorGrid(dt, new IndoorPipeUnit[0]);
            Assert.Equal("The pipe length from the outdoor unit to the indoor unit exceeds the limit [35.0m].", dt.Rows[0]["Message"].ToString());
        }
    }
}
