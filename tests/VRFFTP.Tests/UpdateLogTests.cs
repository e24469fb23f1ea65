using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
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
    }
}
