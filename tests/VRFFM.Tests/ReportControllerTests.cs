using System;
using System.Data;
using System.IO;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// The F/M report's controllers: the counts the controller screen stores for each F/M controller
    /// (D_Controllers), listed as the report reads them (get_Controllers, joined to M_Controller by id).
    /// </summary>
    public class ReportControllerTests : IDisposable
    {
        private readonly string copy = Path.Combine(Path.GetTempPath(), "VRFFM.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");

        public ReportControllerTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
        }

        public void Dispose()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(copy);
        }

        [Fact]
        public void TheReportListsOnlyTheFMControllers()
        {
            foreach (DataRow dr in STC_GLB.mgo_Dba.Get_ControllerMS("FM").Rows)
            {
                STC_GLB.mgo_Dba.Ins_ControllerInfo(STC_GLB.Cnvrt_int(0, dr["CntrllrID"].ToString()), 2, "FM", 0);
            }

            DataTable remote = STC_GLB.mgo_Dba.get_Controllers(0, "FM");
            DataTable central = STC_GLB.mgo_Dba.get_Controllers(1, "FM");

            Assert.Equal("FM-RC-W1", ((DataRow)Assert.Single(remote.Rows))["CtrName_F"].ToString());
            Assert.Equal("FM-CC-1", ((DataRow)Assert.Single(central.Rows))["CtrName_F"].ToString());
        }
    }
}
