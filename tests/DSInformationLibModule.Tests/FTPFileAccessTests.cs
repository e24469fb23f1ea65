/*
 * Runs FTPFileAccess against the FTP server of the shared LocalFtpServer fixture. xUnit makes one
 * fixture for the whole class but builds this class anew for each test, so every test gets its own
 * download folder and access object, and Dispose closes and deletes them. Some tests change static
 * values in Common or the fixture's District. They put them back in finally blocks, because those
 * values outlive the test and would otherwise break the tests that follow.
 */
using System;
using System.IO;
using DS_Information.Lib.Module;
using Xunit;

namespace DSInformationLibModule.Tests
{
    public class FTPFileAccessTests : IClassFixture<LocalFtpServer>, IDisposable
    {
        private readonly LocalFtpServer server;
        private readonly string localDir = Path.Combine(Path.GetTempPath(), "dsinfo-get-" + Guid.NewGuid().ToString("N"));
        private readonly FTPFileAccess access = new FTPFileAccess();

        public FTPFileAccessTests(LocalFtpServer server)
        {
            this.server = server;
            Directory.CreateDirectory(localDir);
        }

        public void Dispose()
        {
            access.Close();
            Directory.Delete(localDir, true);
        }

        private string Sample(string name)
        {
            // This is the copy under ftp-root that the server hands out, so a download can be
            // compared with the file it came from.
            return Path.Combine(server.SourceDir, "ftp-root", "DS_Information", "Information", name);
        }

        [Fact]
        public void GetFile_DownloadsTheInformationFileFromTheServer()
        {
            Assert.True(access.Open());

            Assert.True(access.GetFile(0, localDir));

            Assert.Equal(File.ReadAllText(Sample("Information.xml")), File.ReadAllText(Path.Combine(localDir, "Information.xml")));
        }

        [Fact]
        public void GetFileInformation_GivesTheServerPathAndSize()
        {
            Assert.True(access.Open());

            FileInformation info = access.GetFileInformation(0);

            // Index 0 is Information.xml, and the information holds its full server path, not only
            // the file name.
            Assert.Equal("/DS_Information/Information/Information.xml", info.name);
            Assert.Equal(new FileInfo(Sample("Information.xml")).Length, info.size);
        }

        [Fact]
        public void GetFile_FalseForAFileNotOnTheServer()
        {
            string kept = Common._serverFiles[0];
            // Index 0 is pointed at a name the server does not have. IsFileExist and GetFile then
            // both give false, and no local file is left behind.
            Common._serverFiles[0] = "Missing.xml";
            try
            {
                Assert.True(access.Open());
                Assert.False(access.IsFileExist(0));
                Assert.False(access.GetFile(0, localDir));
                Assert.False(File.Exists(Path.Combine(localDir, "Missing.xml")));
            }
            finally
            {
                Common._serverFiles[0] = kept;
            }
        }

        [Fact]
        public void Open_FalseWhenNoServerAnswers()
        {
            int kept = Common._port;
            // Nothing answers on port 1, and Open gives false each time rather than throwing. Once
            // the port is put back, the same object opens and downloads, so a failed Open does not
            // block later ones.
            Common._port = 1;
            try
            {
                Assert.False(access.Open());
                Assert.False(access.Open());
            }
            finally
            {
                Common._port = kept;
            }
            Assert.True(access.Open());
            Assert.True(access.GetFile(0, localDir));
        }

        [Fact]
        public void Open_FailsForADistrictWithoutDatabase_AndGetFileThenGivesFalse()
        {
            // District 9 has no database, so Open gives false and a GetFile after it does too.
            // District 0, which the fixture wrote at start, is put back afterwards.
            server.WriteDistrict("9");
            try
            {
                Assert.False(access.Open());
                Assert.False(access.GetFile(0, localDir));
            }
            finally
            {
                server.WriteDistrict("0");
            }
        }
    }
}
