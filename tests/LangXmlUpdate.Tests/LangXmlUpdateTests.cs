/*
 * Writes a standard file with four messages, runs Lang_Xml_Update.exe with one day stamp, and
 * reads English.XML back. Only messages marked with update kind 1 and that same day (2 and 4) take
 * the text of the new file. Message 1 (kind 0) and message 3 (another day) keep their English
 * text, which differs from the standard wording.
 */
using System;
using System.Data;
using System.IO;
using VRF.Tests;
using Xunit;

namespace LangXmlUpdate.Tests
{
    public class LangXmlUpdateTests : IDisposable
    {
        private readonly string folder = ProgramRun.CopyOutput();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OnlyMessagesMarkedInTheStandardFileAreUpdatedTakingTheTextOfTheNewFile()
        {
            File.WriteAllText(Path.Combine(folder, "Language", "StdLanguage.xml"),
                "<DocumentElement>" +
                "<Language><Msg_No>1</Msg_No><Message>Indoor Unit</Message><UpdDay></UpdDay><UpdKind>0</UpdKind></Language>" +
                "<Language><Msg_No>2</Msg_No><Message>Outdoor Unit</Message><UpdDay>20261213</UpdDay><UpdKind>1</UpdKind></Language>" +
                "<Language><Msg_No>3</Msg_No><Message>Piping work</Message><UpdDay>20261101</UpdDay><UpdKind>1</UpdKind></Language>" +
                "<Language><Msg_No>4</Msg_No><Message>Wiring</Message><UpdDay>20261213</UpdDay><UpdKind>1</UpdKind></Language>" +
                "</DocumentElement>");

            // The single argument is the day that UpdDay is compared with.
            ProgramRun.Start(folder, "Lang_Xml_Update.exe", "20261213");

            DataSet english = new DataSet();
            english.ReadXml(Path.Combine(folder, "Language", "English.XML"));
            DataTable table = english.Tables[0];
            Assert.Equal("Indoor", table.Select("Msg_No = '1'")[0]["Message"]);
            Assert.Equal("Outdoor Unit (corrected)", table.Select("Msg_No = '2'")[0]["Message"]);
            Assert.Equal("Piping", table.Select("Msg_No = '3'")[0]["Message"]);
            Assert.Equal("Wiring", table.Select("Msg_No = '4'")[0]["Message"]);
        }
    }
}
