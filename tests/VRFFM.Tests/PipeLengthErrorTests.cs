using System.Data;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using VRF_FM;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// The F/M piping screen on the FM sample (OU1 FM-040, main pipe at least 3 m): Enter pipe
    /// lengths, 1 m typed and the main pipe clicked, 10 m on each unit's pipe, OK: the error list
    /// names the outdoor unit.
    /// </summary>
    public class PipeLengthErrorTests : FmSampleDatabase
    {
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void AShortMainPipeIsListedOnTheOutdoorUnit()
        {
            STC_GLB.mgo_Dba.Ins_ConnectInfo("", SampleTable("D_ConnectInfo"));
            LoadSampleUnits(true);
            FM_Base_Form._DispForm = FM_Base_Form.Piping_Instance;
            using (FM_Piping_Form form = (FM_Piping_Form)FM_Base_Form._DispForm)
            {
                form.Show();
                ((CheckBox)Field(form, "checkBox3")).Checked = true;
                PipeLength_Form box = (PipeLength_Form)Field(form, "_PLfrm");
                MethodInfo mouseUp = typeof(FM_Piping_Form).GetMethod("pictureBox1_MouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                // The pipes where the screen draws them: the main pipe, then IU2's and IU1's.
                foreach (object[] click in new[] { new object[] { "1", 321, 50 }, new object[] { "10", 488, 50 }, new object[] { "10", 509, 100 } })
                {
                    ((NmTextBox)Field(box, "nmTextBox1")).Text = (string)click[0];
                    mouseUp.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, (int)click[1], (int)click[2], 0) });
                }
                ((Button)Field(box, "button1")).PerformClick();

                DataTable errors = (DataTable)((DataGridView)Field(form, "dg_Error")).DataSource;
                Assert.Single(errors.Rows);
                Assert.Equal("The main pipe is shorter than the limit [3.0m].", errors.Rows[0]["Message"].ToString());
                Assert.Equal("Outdoor unit", errors.Rows[0]["UnitName"].ToString());
            }
        }

        /// <summary>
        /// Both units on a box of three ports (BB-103): a length typed on the empty third port is
        /// given to no unit, and IU1 above it keeps its 10 m.
        /// </summary>
        [Fact]
        public void ALengthOnAnEmptyPortOfTheBoxGoesToNoUnit()
        {
            DataTable connect = SampleTable("D_ConnectInfo");
            foreach (DataRow row in connect.Rows)
            {
                if (row["HdrInfo"].ToString() == "102") row["HdrInfo"] = 103;
            }
            STC_GLB.mgo_Dba.Ins_ConnectInfo("", connect);
            LoadSampleUnits(true);
            FM_Base_Form._DispForm = FM_Base_Form.Piping_Instance;
            using (FM_Piping_Form form = (FM_Piping_Form)FM_Base_Form._DispForm)
            {
                form.Show();
                ((CheckBox)Field(form, "checkBox3")).Checked = true;
                PipeLength_Form box = (PipeLength_Form)Field(form, "_PLfrm");
                MethodInfo mouseUp = typeof(FM_Piping_Form).GetMethod("pictureBox1_MouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                // IU1's pipe (second port), then the empty third port below it.
                foreach (object[] click in new[] { new object[] { "10", 509, 100 }, new object[] { "20", 509, 150 } })
                {
                    ((NmTextBox)Field(box, "nmTextBox1")).Text = (string)click[0];
                    mouseUp.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, (int)click[1], (int)click[2], 0) });
                }

                IndoorPipeUnit[] units = (IndoorPipeUnit[])Field(form, "g_IndrUnit");
                Assert.Equal("IU1", units[1].IndoorName);
                Assert.Equal("10.0", units[1].PipeDLngth);
            }
        }
    }
}
