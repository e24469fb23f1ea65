// The README example of the update log library: run beside VRF_FTP.dll, the sample databases and
// Preference.xml / Update.xml (bin/); prints whether district 0 wants a log and the log file written.
using System;
using System.Data;
using VRF_FTP;

class UpdateLogExample
{
    static void Main()
    {
        // The caller hands on its preference row; the log reads the language and agreement days from CSVFldr / DXT1Fldr.
        DataSet preference = new DataSet();
        preference.ReadXml("Preference.xml");
        FTP_Util._dtPrefernce = preference.Tables[0];
        FTP_Util._dtPrefernce.Rows[0]["CSVFldr"] = FTP_Util._dtPrefernce.Rows[0]["DXT1Fldr"] = "2026/12/01";
        NewAutoUpdateLogHandler handler = new NewAutoUpdateLogHandler();
        Console.WriteLine("district 0 wants a log: " + handler.CheckNewAutoUpdateLogRequired(0));
        Console.WriteLine("log written: " + handler.ProcessNewAutoUpdateLog(0));
    }
}
