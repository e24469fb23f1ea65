/*
 * Checks Logging against a temporary folder made for each test instance and deleted in Dispose.
 * AddLog only queues a message and says whether it was taken: FATAL is taken, DEBUG is refused at
 * the level used here, and nothing is taken when the folder is missing. Write then appends the
 * queue to a file named by the prefix, the date as yyyyMMdd and ".log".
 */
using System;
using System.IO;
using GalraTra;
using Xunit;

namespace GalraTra.Tests
{
    public class LoggingTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "galratra-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Write_AppendsQueuedMessagesAtOrBelowTheLevelToTheDaysFile()
        {
            Logging log = new Logging(dir, "Test");

            Assert.True(log.AddLog(LogLevel.FATAL, "stopped"));
            Assert.False(log.AddLog(LogLevel.DEBUG, "detail"));
            log.Write();

            string[] lines = File.ReadAllLines(Path.Combine(dir, "Test" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Single(lines);
            Assert.EndsWith(",FATAL,stopped", lines[0]);
        }

        [Fact]
        public void AddLog_IsRefusedWhenTheFolderDoesNotExist()
        {
            Logging log = new Logging(Path.Combine(Path.GetTempPath(), "no-such-" + Guid.NewGuid().ToString("N")), "Test");

            Assert.False(log.AddLog(LogLevel.FATAL, "lost"));
        }

        [Fact]
        public void PurgeFiles_DoesNothingWhenTheFolderDoesNotExist()
        {
            Logging log = new Logging(Path.Combine(Path.GetTempPath(), "no-such-" + Guid.NewGuid().ToString("N")), "Test");

            // The test passes as long as PurgeFiles does not throw for the missing folder.
            log.PurgeFiles();
        }
    }
}
