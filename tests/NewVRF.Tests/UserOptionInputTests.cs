using System.Data;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The wiring screen's user options of an outdoor system (UserOption_InputForm, kind 2): the
    /// quantity set on an option of the shown small group is what OK stores for the system and
    /// what the report's user option list reads (Get_D_UserOption).
    /// </summary>
    public class UserOptionInputTests : System.IDisposable
    {
        public UserOptionInputTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void OKStoresTheQuantitiesSetForTheSystem()
        {
            using (UserOption_InputForm frm = new UserOption_InputForm(2, "1"))
            {
                frm.Show();
                DataGridView grid = (DataGridView)typeof(UserOption_InputForm).GetField("dtg_Option", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                DataTable options = (DataTable)grid.DataSource;
                Assert.Equal("Drain pump kit", options.Rows[0]["Option_Msg"].ToString());
                options.Rows[0]["Nos"] = 2;

                Assert.True((bool)typeof(UserOption_InputForm).GetMethod("Apply", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null));
            }

            DataTable saved = STC_GLB.mgo_Dba.Get_D_UserOption("V2", "1");
            Assert.Single(saved.Rows);
            Assert.Equal("Drain pump kit", saved.Rows[0]["Option_Msg"].ToString());
            Assert.Equal(2, System.Convert.ToInt32(saved.Rows[0]["Nos"]));
        }
    }
}
