using System;
using System.Data;
using System.IO;
using Inst_Const;
using Inst_Const.CustomTool;
using Xunit;

namespace InstConst.Tests
{
    public class InstConstTests
    {
        /// <summary>The program's data access on a copy of the sample database, with its log in a temporary folder.</summary>
        private static MDB_Access OpenSample()
        {
            string dir = Path.Combine(Path.GetTempPath(), "instconst-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "INST_EU.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "INST_EU.mdb"), db);
            ClsSTC_LOG.STC_LOG.LogSetting(dir, "InstConst", 1, ClsLogOutput.DEBUG);
            ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = db;
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            return ClsSTC_GLB.STC_GLB.mgo_Dba;
        }

        [Fact]
        public void ControllerCountIsSavedAndReadBack()
        {
            MDB_Access dba = OpenSample();

            // The controller screen saves a count, and saves it again when it is changed.
            dba.Ins_ControllerInfo(5, 3, "J", 0);
            dba.Ins_ControllerInfo(5, 4, "J", 0);

            Assert.Equal(4, dba.get_ControlerNos(5, "J"));
            Assert.Equal(0, dba.get_ControlerNos(5, "V2"));
        }

        [Fact]
        public void SegmentRowsAreThoseOfTheVrfInSegmentAndDivideOrder()
        {
            DataTable info = new DataTable("D_SA_Info");
            info.Columns.Add("VRF_Index", typeof(int));
            info.Columns.Add("SA_Segment", typeof(int));
            info.Columns.Add("SA_Divide", typeof(int));
            info.Rows.Add(1, 2, 1);
            info.Rows.Add(1, 1, 0);
            info.Rows.Add(2, 1, 0);
            info.Rows.Add(1, 2, 0);
            Utils._dtbl_D_SA_Info = info;

            DataRow[] all = SignalAmpUtilsEx.GetSaInfoSegment(1);
            Assert.Equal(new[] { "1-0", "2-0", "2-1" }, Array.ConvertAll(all, r => r["SA_Segment"] + "-" + r["SA_Divide"]));

            // Divide 0 asks for the whole segment, a divide above 0 for that part only.
            Assert.Equal(2, SignalAmpUtilsEx.GetSaInfoSegment(1, 2, 0).Length);
            Assert.Single(SignalAmpUtilsEx.GetSaInfoSegment(1, 2, 1));
        }
    }
}
