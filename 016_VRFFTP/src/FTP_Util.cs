using System.Data;
using System.IO;
using System.Windows.Forms;

namespace VRF_FTP
{
    /// <summary>
    /// What the updater shares: the MDB's file name beside the programs, and the preference row
    /// that the caller hands on.
    /// </summary>
    public class FTP_Util
    {
        public static string _VRF_MDB = "VRF.mdb";
        public static DataTable _dtPrefernce;

        public static string GetVRFVersion()
        {
            return Application.ProductVersion;
        }

        /// <summary>
        /// The update settings (DSStart, PUID, AutoUpdate) kept beside the programs.
        /// </summary>
        public static string getUpdatePass()
        {
            return Path.Combine(Application.StartupPath, "Update.xml");
        }
    }
}
