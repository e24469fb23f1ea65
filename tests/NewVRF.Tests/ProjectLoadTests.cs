using System.Data;
using NewVRF.ClsSTC_GLB;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// Loading a project file (XMLFileAccess.ReadXML_File) writes each of its tables with
    /// Ins_*("", table): the table then holds the file's rows, also when a project was loaded
    /// before (a second load that kept the first one's rows made the indoor key fail).
    /// </summary>
    public class ProjectLoadTests : System.IDisposable
    {
        public ProjectLoadTests()
        {
            SampleProject.Open();
        }

        public void Dispose()
        {
            SampleProject.Close();
        }

        [Fact]
        public void ASecondLoadReplacesTheUnitsOfTheFirst()
        {
            DataTable ldt = new DataTable("D_Indoor");
            ldt.Columns.Add("INDR_Index", typeof(int));
            ldt.Columns.Add("Series", typeof(string));
            ldt.Rows.Add(1, "V2");
            ldt.Rows.Add(2, "V2");

            STC_GLB.mgo_Dba.Ins_Indoor("", ldt);
            STC_GLB.mgo_Dba.Ins_Indoor("", ldt);

            Assert.Equal(2, STC_GLB.mgo_Dba.get_IndoorData("V2", false).Rows.Count);
        }
    }
}
