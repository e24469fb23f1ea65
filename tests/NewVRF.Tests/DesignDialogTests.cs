using System.Data;
using System.Reflection;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The rules the design menu and its dialogs rest on: whether a loaded project has a piping
    /// system (which opens the piping to report screens), and the DX kit registered as a master.
    /// </summary>
    public class DesignDialogTests : System.IDisposable
    {
        public DesignDialogTests()
        {
            SampleProject.Open();
            SampleProject.LoadDataSets();
            // The standard units, as the program's start reads them.
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        private static void AddIndoor(int index, int outdoor)
        {
            DataRow dr = Utils._dstIndoor.Tables[0].NewRow();
            dr["INDR_Index"] = index;
            dr["Series"] = Utils._Series;
            dr["Outdr_Index"] = outdoor;
            Utils._dstIndoor.Tables[0].Rows.Add(dr);
        }

        /// <summary>
        /// A project load asks before its outdoor tables are read: a unit connected to an outdoor
        /// unit is a piping system, units on no outdoor unit are not.
        /// </summary>
        [Fact]
        public void APipingSystemIsAnIndoorUnitOnAnOutdoorUnitBeforeTheOutdoorTablesAreRead()
        {
            Utils._dstOutdoor = new DataSet("Outdoor");
            AddIndoor(1, 0);
            Assert.Equal(0, Utils.IsExistPipingSystem());
            AddIndoor(2, 1);
            Assert.Equal(1, Utils.IsExistPipingSystem());
        }

        /// <summary>OK of the master confirmation stores the kit under the next IndexID, capacities in kW.</summary>
        [Fact]
        public void TheConfirmedKitIsAMasterRowTheKitListReads()
        {
            DXK_MstrCnfrm_Form frm = new DXK_MstrCnfrm_Form { ModelName = "KIT-A" };
            frm.set_DXKind(30001);
            frm.set_NmriText(13, "5.6");
            frm.set_NmriText(15, "6.3");
            frm.set_NmriText((int)enm_ControlsNoOfRatedData.NmTxt_Weighr, "40");
            bool ok = (bool)typeof(DXK_MstrCnfrm_Form).GetMethod("Apply", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);

            Assert.True(ok);
            DataTable dt = STC_GLB.mgo_Dba.Get_M_DXK_CnctUnt();
            DataRow[] rows = dt.Select("DXK_ModelName = 'KIT-A'");
            Assert.Single(rows);
            Assert.Equal(30001, System.Convert.ToInt32(rows[0]["INDR_Type"]));
            Assert.Equal(5.6, System.Convert.ToDouble(rows[0]["C_Capa"]), 3);
            Assert.True(dt.Columns.Contains("xC_Capa"));
        }
    }
}
