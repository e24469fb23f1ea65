using System.Collections.Generic;
using System.Data;
using Inst_Output.Modure;
using NewVRF;
using Xunit;

namespace InstOutput.Tests
{
    /// <summary>
    /// The F/M connection info turned into branch groups (FM_BranchInfo), as the F/M wiring
    /// drawing reads them.
    /// </summary>
    public class BranchInfoTests
    {
        [Fact]
        public void ABranchAfterTheFirstHoldsMoreThanThreeIndoorUnits()
        {
            // Branch 1 (the master, two ports) holds indoor units 1 and 2; branch 2 (four ports)
            // holds units 3 to 6.
            DataTable indoor = new DataTable();
            foreach (string col in new[] { "CnectOrder", "INDR_Index", "xModel", "INDR_UName", "INDR_Comment", "INDR_Model" })
            {
                indoor.Columns.Add(col);
            }
            DataTable connect = new DataTable();
            foreach (string col in new[] { "CnectOrder", "HdrInfo", "DanInfo", "dan" })
            {
                connect.Columns.Add(col);
            }
            for (int i = 1; i <= 6; i++)
            {
                indoor.Rows.Add(i, i, "", "IU" + i, "", "2011");
                connect.Rows.Add(i, i <= 2 ? 102 : 4, i <= 2 ? 1 : 3, 1);
            }
            FM_BranchInfo info = new FM_BranchInfo { dtViwIndoor = new DataView(indoor), dtViwConnect = new DataView(connect) };

            int master = info.Make_FMConectInfo2BranchInfo(out int[] types, out List<_IndrInfo[]> groups);

            Assert.Equal(1, master);
            Assert.Equal(new[] { 2, 4, 0 }, types);
            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { "IU3", "IU4", "IU5", "IU6" }, new[] { groups[1][0].IndoorName, groups[1][1].IndoorName, groups[1][2].IndoorName, groups[1][3].IndoorName });
        }
    }
}
