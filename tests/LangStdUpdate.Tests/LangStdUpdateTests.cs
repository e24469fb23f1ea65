/*
 * Runs Lang_Std_Update.exe in a copied output folder and then reads Language/StdLanguage.xml. Its
 * arguments are a day stamp, a folder and a difference file name. A merge writes the message with
 * that day and update kind 1. A standard file that cannot be read is left byte for byte as it was.
 * A first argument other than Language writes nothing.
 */
using System;
using System.Data;
using System.IO;
using VRF.Tests;
using Xunit;

namespace LangStdUpdate.Tests
{
    public class LangStdUpdateTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own copy of the output folder, and Dispose deletes it.
        /// </summary>
        private readonly string folder = ProgramRun.CopyOutput();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheDifferenceFileIsMergedIntoTheStandardFileWithTheDate()
        {
            ProgramRun.Start(folder, "Lang_Std_Update.exe", "20261213 Language StdLanguageDiff.xml");

            DataSet std = new DataSet();
            std.ReadXml(Path.Combine(folder, "Language", "StdLanguage.xml"));
            DataRow[] rows = std.Tables[0].Select("Msg_No = '2'");
            Assert.Single(rows);
            Assert.Equal("Outdoor Unit", rows[0]["Message"]);
            Assert.Equal("20261213", rows[0]["UpdDay"]);
            Assert.Equal("1", rows[0]["UpdKind"].ToString());
        }

        [Fact]
        public void AStandardFileThatFailsToReadIsLeftAsItIs()
        {
            string std = Path.Combine(folder, "Language", "StdLanguage.xml");
            // The XML is cut off with its elements left unclosed, so reading it as a DataSet
            // fails.
            string partly = "<DocumentElement><Language><Msg_No>7</Msg_No><Message>Wiring</Message>";
            File.WriteAllText(std, partly);

            ProgramRun.Start(folder, "Lang_Std_Update.exe", "20261213 Language StdLanguageDiff.xml");

            Assert.Equal(partly, File.ReadAllText(std));
        }

        [Fact]
        public void AFirstPathPartOtherThanLanguageChangesNothing()
        {
            ProgramRun.Start(folder, "Lang_Std_Update.exe", "20261213 Lang StdLanguageDiff.xml");

            // The copied folder has no StdLanguage.xml of its own, so the first test's file was
            // created by the merge, and here nothing is created.
            Assert.False(File.Exists(Path.Combine(folder, "Language", "StdLanguage.xml")));
        }
    }
}
