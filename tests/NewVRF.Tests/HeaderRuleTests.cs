/*
 * Each test builds one header system on outdoor unit 1 and runs the connection check over it. The
 * test then reads back the header type left on each connect row. The constructor prepares the
 * shared state: the sample database, an "@@@" row in M_Header, the project's data sets, any
 * connect-table columns the rows need, and the outdoor unit. HeaderSystem adds matching indoor and
 * connect rows. HdrInfos reads the result in connection order, and an empty result means no
 * connect rows of that outdoor unit remain.
 */
using System.Data;
using System.Linq;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// ConnectionClass's header rule (AbleAddHeader, through ConnectionControl as a project load
    /// runs it): a header group needs at least 3 units, more than 6 take the super header (type 2),
    /// and a group whose capacity no header model of the sample M_Header fits ("@@@") loses it.
    /// </summary>
    public class HeaderRuleTests : System.IDisposable
    {
        public void Dispose()
        {
            SampleProject.Close();
        }

        public HeaderRuleTests()
        {
            SampleProject.Open();
            // No type-1 J header fits above 30 (the catalogue's "@@@" marker row).
            DataTable dt = null;
            // The row goes in only when the query finds none, since the constructor runs again for
            // every test and must not add it twice.
            if (STC_GLB.mgo_Dba.executeSelectQuery("SELECT * FROM M_Header WHERE Series = 'J' AND Hdr_Model_F = '@@@'", ref dt) <= 0)
            {
                STC_GLB.mgo_Dba.executeQuery("INSERT INTO M_Header (Series, HdrInfo, INDR_ModelCD, Brand, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X) VALUES ('J', 1, 30, 0, '@@@', '@@@', '@@@')");
            }
            SampleProject.LoadDataSets();
            DataTable connect = Utils._dstOutdoor.Tables[1];
            // HeaderSystem writes these columns, so any the loaded connect table lacks is added
            // with its type.
            foreach (string col in new[] { "DanInfo", "HdrInfo", "SPInfo" })
            {
                if (!connect.Columns.Contains(col)) connect.Columns.Add(col, typeof(int));
            }
            if (!connect.Columns.Contains("Sum_INDR_ModelCD_Ver")) connect.Columns.Add("Sum_INDR_ModelCD_Ver", typeof(double));
            // Outdoor index 1 is the one HeaderSystem attaches units to and HdrInfos filters on.
            SampleProject.AddOutdoor(1, 102, "R410A");
        }

        /// <summary>Units joined on one header from the outdoor unit: one connect row each, stage 0.</summary>
        private static void HeaderSystem(int units, int hdrInfo, double capacityEach)
        {
            for (int i = 1; i <= units; i++)
            {
                DataRow indr = Utils._dstIndoor.Tables[0].NewRow();
                indr["INDR_Index"] = i;
                indr["Series"] = Utils._Series;
                indr["Outdr_Index"] = 1;
                indr["CnectOrder"] = i;
                indr["Rer_TC"] = capacityEach;
                Utils._dstIndoor.Tables[0].Rows.Add(indr);

                DataRow cn = Utils._dstOutdoor.Tables[1].NewRow();
                cn["Outdr_Index"] = 1;
                cn["Series"] = Utils._Series;
                cn["CnectOrder"] = i;
                cn["Dan"] = 0;
                cn["DanInfo"] = 1;
                cn["HdrInfo"] = hdrInfo;
                // Every row but the last is marked 1. For 3 units this gives 1, 1, 0.
                cn["SPInfo"] = i == units ? 0 : 1;
                cn["Sum_INDR_ModelCD_Hor"] = capacityEach;
                cn["Sum_INDR_ModelCD_Ver"] = 0d;
                Utils._dstOutdoor.Tables[1].Rows.Add(cn);
            }
        }

        private static int[] HdrInfos()
        {
            // Sorting by CnectOrder lines the array up with the order HeaderSystem added the units
            // in.
            return Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 1", "CnectOrder")
                .Select(r => System.Convert.ToInt32(r["HdrInfo"])).ToArray();
        }

        [Fact]
        public void SevenUnitsTakeTheSuperHeaderAndThreeTheFirstType()
        {
            // Seven units are one more than the six a plain header takes. Their total of 7 × 2.8 =
            // 19.6 stays below 30.
            HeaderSystem(7, 1, 2.8);
            new ConnectionClass().ConnectionControl();
            Assert.Equal(Enumerable.Repeat(2, 7), HdrInfos());
        }

        [Fact]
        public void ThreeUnitsOnASuperHeaderGoBackToTheFirstType()
        {
            // Three units is the smallest group that keeps a header, so type 2 falls back to type
            // 1.
            HeaderSystem(3, 2, 2.8);
            new ConnectionClass().EachConnectionControl("1");
            Assert.Equal(new[] { 1, 1, 1 }, HdrInfos());
        }

        [Fact]
        public void TwoUnitsLoseTheirHeader()
        {
            HeaderSystem(2, 1, 2.8);
            new ConnectionClass().EachConnectionControl("1");
            Assert.Empty(HdrInfos());
        }

        [Fact]
        public void TwoUnitsLoseTheirHeaderOnAProjectLoad()
        {
            // XMLFileAccess.reReadStaticValue runs ConnectionControl when only the unit and
            // connection tables are loaded.
            while (Utils._dstOutdoor.Tables.Count > 2) Utils._dstOutdoor.Tables.RemoveAt(2);
            HeaderSystem(2, 1, 2.8);
            new ConnectionClass().ConnectionControl();
            Assert.Empty(HdrInfos());
        }

        [Fact]
        public void AGroupNoHeaderModelFitsLosesItsHeader()
        {
            // Four units of 11.2 give 44.8, above 30, so only the "@@@" marker row would match.
            HeaderSystem(4, 1, 11.2);
            new ConnectionClass().EachConnectionControl("1");
            Assert.Empty(HdrInfos());
        }
    }
}
