/*
 * Sets up what FTPFileAccess needs before any test runs, and Dispose removes it again. The
 * constructor's order matters. The script is found first. Then XDG_CONFIG_HOME is set before
 * ApplicationData is read, so the config file lands in a temporary folder and not in the user's
 * own. Only then is the database written.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using DS_Information.Lib.Module;
using Mono.Data.Sqlite;

namespace DSInformationLibModule.Tests
{
    /// <summary>
    /// The local FTP server (ftp-server.sh: vsftpd on 127.0.0.1:21 serving ftp-root/), started here
    /// unless one already answers, and the two settings the library reads: the config file with the
    /// District, and the database whose M_Config row 3 names the server.
    /// </summary>
    public sealed class LocalFtpServer : IDisposable
    {
        public readonly string SourceDir;
        public readonly string ConfigFile;
        private readonly string configHome;
        private readonly string mdbFile;
        private readonly bool started;

        public LocalFtpServer()
        {
            SourceDir = AppDomain.CurrentDomain.BaseDirectory;
            // The loop walks up from the test host's folder until it meets the script, so
            // ftp-server.sh must lie in that folder or one of its parents.
            while (!File.Exists(Path.Combine(SourceDir, "ftp-server.sh")))
            {
                // BaseDirectory ends with a slash, and GetDirectoryName of "/src/bin/Debug/" is
                // "/src/bin/Debug" itself. Trimming first makes each pass step up one level, to
                // "/src/bin".
                SourceDir = Path.GetDirectoryName(SourceDir.TrimEnd('/'));
            }
            if (!Answers())
            {
                Run("bash", Path.Combine(SourceDir, "ftp-server.sh"));
                // Dispose stops only a server this fixture started; one that already answered is
                // left running.
                started = true;
            }

            // Mono reads ApplicationData from XDG_CONFIG_HOME.
            configHome = Path.Combine(Path.GetTempPath(), "dsinfo-tests-" + Guid.NewGuid().ToString("N"));
            // This must be set before GetFolderPath below reads ApplicationData.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            ConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + Application.CompanyName
                + "/" + Application.ProductName + "/" + Common._configFileName;
            WriteDistrict("0");

            mdbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Common._MDBName[0] + Common._MdbExtension);
            // An earlier run's file is removed first, because CREATE TABLE fails when M_Config
            // already exists.
            File.Delete(mdbFile);
            using (SqliteConnection con = new SqliteConnection("Data Source=" + mdbFile + ";Version=3"))
            {
                con.Open();
                using (SqliteCommand cmd = new SqliteCommand(
                    "CREATE TABLE M_Config (Config_No INTEGER, Conf_Val1 TEXT, Conf_Val2 TEXT, Conf_Val3 TEXT);" +
                    "INSERT INTO M_Config VALUES (3, @server, '', '')", con))
                {
                    // The server name goes into Conf_Val1 of row 3, and the other two values stay
                    // empty.
                    cmd.Parameters.AddWithValue("@server", "127.0.0.1");
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void WriteDistrict(string district)
        {
            // Each call overwrites the whole file with one Config row that holds only District.
            // The folder is made first because the temporary config home starts out empty.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            DataTable table = new DataTable("Config");
            table.Columns.Add("District");
            table.Rows.Add(district);
            table.WriteXml(ConfigFile);
        }

        private static bool Answers()
        {
            try
            {
                // Any listener on port 21 counts. A refused connection ends in SocketException and
                // false.
                using (TcpClient client = new TcpClient("127.0.0.1", 21))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            using (Process p = Process.Start(info))
            {
                // The wait lasts at most 120000 ms, two minutes, and the script's exit code is not
                // checked.
                p.WaitForExit(120000);
            }
        }

        public void Dispose()
        {
            if (started)
            {
                Run("bash", Path.Combine(SourceDir, "ftp-server.sh") + " stop");
            }
            // The database and the config folder are always removed, whoever started the server.
            File.Delete(mdbFile);
            Directory.Delete(configHome, true);
        }
    }
}
