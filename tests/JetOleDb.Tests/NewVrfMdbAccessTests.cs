/*
 * Runs NewVRF's MDB_Access against a fresh copy of VRF.mdb for each test. The constructor sets the
 * global path to the copy before creating the access object, and Dispose closes the connection
 * before deleting the file. The tests cover the row count a select returns, a round trip of quoted
 * strings, the -1 result of a failing query, a coefficient read under a comma culture, and the
 * filters of the DX kit queries.
 */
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
            // This must come before new MDB_Access, so that the object works on the copy and not
            // on the shipped file.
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

            // The call returns the row count and fills dt through the ref parameter. ORDER BY
            // fixes which model is row 0.
            int n = dba.executeSelectQuery("SELECT * FROM M_Outdoor ORDER BY OutDR_Model", ref dt);

            Assert.Equal(dt.Rows.Count, n);
            Assert.Equal("JV-080", dt.Rows[0]["OutDR_Name_F"]);
            Assert.Equal("Wall mounted", dba.Get_Language(2202));
        }

        [Fact]
        public void InsertThenUpdateIsReadBack()
        {
            // StringAdd quotes the value. Reading back "Ground's floor" intact shows that the
            // apostrophe inside the text survives the update. executeQuery returns the number of
            // rows affected, here 1.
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

            // A failing query returns -1, yet dt is still a table and not null, so a caller can
            // read its Rows without a check.
            Assert.Equal(-1, dba.executeSelectQuery("SELECT * FROM M_NoSuchTable", ref dt));
            Assert.NotNull(dt);
        }

        [Fact]
        public void CapacityCoefficientIsReadUnderACommaCulture()
        {
            // This sets two coefficient points for model 1: 0.9 at 5 degrees and 0.8 at 10
            // degrees.
            dba.executeQuery("INSERT INTO M_C1OuterCapaRevice (OutDR_Model, Outdr_Temp_C, Coeff_C1) VALUES (1, 5, 0.9)");
            dba.executeQuery("INSERT INTO M_C1OuterCapaRevice (OutDR_Model, Outdr_Temp_C, Coeff_C1) VALUES (1, 10, 0.8)");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // 7.5 lies halfway between 5 and 10, so the expected 0.85 is the straight-line
                // value between 0.9 and 0.8. de-DE writes decimals with a comma, so text parsed
                // with the current culture would read these values wrongly.
                Assert.Equal(0.85, dba.get_OuterCapaRevice_C1Coeff(1, 7.5), 6);
            }
            finally
            {
                // The culture is restored in finally, so a failed assertion does not leave later
                // tests running under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DxKitQueriesKeepToTheirFilter()
        {
            // The table is emptied first, so the minimum comes only from the two rows inserted
            // here.
            dba.executeQuery("DELETE FROM M_HtExchngVolm");
            dba.executeQuery("INSERT INTO M_HtExchngVolm (OutDR_Model, SnglMixd, Tmp_DBT) VALUES (1, 0, -5)");
            dba.executeQuery("INSERT INTO M_HtExchngVolm (OutDR_Model, SnglMixd, Tmp_DBT) VALUES (1, 1, -10)");
            // "0" matches SnglMixd 0, so the -10 row, which has SnglMixd 1, is left out and -5 is
            // the minimum.
            Assert.Equal(-5, dba.Get_DXK_ExchgVlm_MinTemp("0"));

            // Two indoor units in the cooling range, one of each series: only the asked series comes back.
            dba.executeQuery("INSERT INTO M_Controller (CntrllrID, Series) VALUES (9901, 'V2')");
            dba.executeQuery("INSERT INTO M_Controller (CntrllrID, Series) VALUES (9902, 'ML')");
            dba.executeQuery("INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, CntrllrID, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H) VALUES (99901, 1, 9901, 12000, 13000, 0, 0)");
            dba.executeQuery("INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, CntrllrID, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H) VALUES (99902, 2, 9902, 12000, 13000, 0, 0)");
            // 12345 lies inside the 12000–13000 cooling range of both units. Only 99901 comes
            // back, because its controller 9901 is the V2 one.
            DataTable dt = dba.Get_M_DXK_Indoor("V2", 12345, -1);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(99901, Convert.ToInt32(dt.Rows[0]["INDR_Model"]));
        }
    }
}
