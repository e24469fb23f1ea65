using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using Xunit;

namespace JetOleDb.Tests
{
    /// <summary>
    /// NewVRF's own MDB_Access on a copy of the sample database, through the Jet OLE DB stand-in.
    /// </summary>
    public class NewVrfMdbAccessTests : IDisposable
    {
        private readonly string path;
        private readonly MDB_Access dba;

        public NewVrfMdbAccessTests()
        {
            path = Path.Combine(Path.GetTempPath(), "NewVrfMdbAccessTests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), path);
            STC_GLB.mgo_Ini.mgs_Access = path;
            dba = new MDB_Access();
        }

        public void Dispose()
        {
            dba.MDB_Close();
            File.Delete(path);
        }

        [Fact]
        public void SelectQueryReturnsTheSampleCatalogue()
        {
            DataTable dt = null;

            int n = dba.executeSelectQuery("SELECT * FROM M_Outdoor ORDER BY OutDR_Model", ref dt);

            Assert.Equal(dt.Rows.Count, n);
            Assert.Equal("JV-080", dt.Rows[0]["OutDR_Name_F"]);
            Assert.Equal("Wall mounted", dba.Get_Language(2202));
        }

        [Fact]
        public void InsertThenUpdateIsReadBack()
        {
            Assert.Equal(1, dba.executeQuery("INSERT INTO D_Floor (FloorIndex, FloorName) VALUES (1, " + dba.StringAdd("1F") + ")"));
            Assert.Equal(1, dba.executeQuery("UPDATE D_Floor SET FloorName = " + dba.StringAdd("Ground's floor") + " WHERE FloorIndex = 1"));

            DataTable dt = null;
            Assert.Equal(1, dba.executeSelectQuery("SELECT FloorName FROM D_Floor WHERE FloorIndex = 1", ref dt));
            Assert.Equal("Ground's floor", dt.Rows[0]["FloorName"]);
        }

        [Fact]
        public void QueryOfAMissingTableGivesMinusOne()
        {
            DataTable dt = null;

            Assert.Equal(-1, dba.executeSelectQuery("SELECT * FROM M_NoSuchTable", ref dt));
            Assert.NotNull(dt);
        }

        [Fact]
        public void CapacityCoefficientIsReadUnderACommaCulture()
        {
            dba.executeQuery("INSERT INTO M_C1OuterCapaRevice (OutDR_Model, Outdr_Temp_C, Coeff_C1) VALUES (1, 5, 0.9)");
            dba.executeQuery("INSERT INTO M_C1OuterCapaRevice (OutDR_Model, Outdr_Temp_C, Coeff_C1) VALUES (1, 10, 0.8)");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.85, dba.get_OuterCapaRevice_C1Coeff(1, 7.5), 6);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
