using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Mono.Data.Sqlite;
using VRF.Tests;
using Xunit;

namespace VRFFTP.Tests
{
    public class UpdateLogTests : IDisposable
    {
        private readonly string folder = ProgramRun.CopyOutput();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Runs the README example (built into this test assembly as its entry point) from a copy of
        /// the output folder, as the library reads VRF.mdb and Update.xml beside the program.
        /// </summary>
        [Fact]
        public void TheLogCountsTheSampleOutputAndAFlaggedDistrictIsNotLogged()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "VRFFTP.Tests.exe");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            string output;
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }

            Assert.Contains("district 0 wants a log: False", output);
            string[] logs = Directory.GetFiles(folder, "SAMPLE0001_*.xml");
            Assert.Single(logs);
            XmlDocument document = new XmlDocument();
            document.Load(logs[0]);
            XmlNode series = document.SelectSingleNode("//OutputElement/BRANDLIST/BRAND[BRANDNAME='Pelvitia']/SERIESLIST/SERIES[SERIESNAME='J']");
            Assert.Equal("3", series.SelectSingleNode("INDR_LIST/INDR[MDL='1101']/QTY").InnerText);
        }

        /// <summary>
        /// The sample output with its outdoor unit once more under another brand, after the J series,
        /// which ends with its indoor unit: the indoor unit is still logged under its own series.
        /// </summary>
        [Fact]
        public void IndoorUnitsBeforeAnotherBrandAreLogged()
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + Path.Combine(folder, "VRF.mdb")))
            {
                cn.Open();
                SqliteCommand insert = new SqliteCommand("INSERT INTO T_TotalizationUnit (OutDay, OutCnt, OutID, brand, Series, Material_kind, model_id, qty, proinfo, unit) SELECT OutDay, OutCnt, OutID, @brand, Series, Material_kind, model_id, qty, proinfo, unit FROM T_TotalizationUnit WHERE OutID = 100 AND Material_kind = 1", cn);
                insert.Parameters.AddWithValue("@brand", 1);
                insert.ExecuteNonQuery();
            }
            ProcessStartInfo info = new ProcessStartInfo("mono", "VRFFTP.Tests.exe");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }

            XmlDocument document = new XmlDocument();
            document.Load(Directory.GetFiles(folder, "SAMPLE0001_*.xml")[0]);
            XmlNode series = document.SelectSingleNode("//OutputElement/BRANDLIST/BRAND[BRANDNAME='Pelvitia']/SERIESLIST/SERIES[SERIESNAME='J']");
            Assert.Equal("3", series.SelectSingleNode("INDR_LIST/INDR[MDL='1101']/QTY").InnerText);
        }
    }
}
