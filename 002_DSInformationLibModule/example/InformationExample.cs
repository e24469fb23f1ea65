// The README example of the information file library: run in bin/ beside DS_Information.dll and the
// sample database VRF_EU.mdb (its M_Config 3 names the FTP server, 127.0.0.1) while the sample server
// of tests/DSInformationLibModule.Tests/ftp-server.sh runs; prints the server file and its contents.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DS_Information.Lib.Module;

class InformationExample
{
    static void Main()
    {
        // The library reads the user's district from its config file (district 0: VRF_EU.mdb).
        string config = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Common._localDirSeparator + Application.CompanyName
            + Common._localDirSeparator + Application.ProductName + Common._localDirSeparator + Common._configFileName;
        Directory.CreateDirectory(Path.GetDirectoryName(config));
        DataTable table = new DataTable("Config");
        table.Columns.Add("District");
        table.Rows.Add("0");
        table.WriteXml(config);

        FTPFileAccess access = new FTPFileAccess();
        Console.WriteLine("connected: " + access.Open());
        FileInformation info = access.GetFileInformation(0);
        Console.WriteLine("server file: " + info.name + ", " + info.size + " bytes");
        Console.WriteLine("fetched: " + access.GetFile(0, Environment.CurrentDirectory));
        access.Close();
        Console.WriteLine(File.ReadAllText(Common._serverFiles[0]));
    }
}
