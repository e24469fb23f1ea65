using System.IO;

namespace DS_Information.Lib.Module
{
    /// <summary>
    /// The settings of the information file access. The FTP server's name is not here: it is read
    /// from the database (M_Config, Config_No 3).
    /// </summary>
    public static class Common
    {
        // FTPサーバ
        public static int _port = 21;
        public static string _userId_Linux = "anonymous";
        public static string _password_Linux = "";
        public static string _ftpServerBasePath_Linux = "/DS_Information";

        // FtpClientの設定（秒）
        public static int _timeOutInterval = 60;
        public static int _defaultTimeOutInterval = 60;
        public static int _listCacheValidityInterval = 60;
        public static int _fileSystemCacheValidityInterval = 60;

        // 区切り文字
        public static string _serverDirSeparator = "/";
        public static string _localDirSeparator = Path.DirectorySeparatorChar.ToString();

        // サーバ上のファイル（ファイル番号で指す）
        public static string[] _ftpServerPaths = { "Information" };
        public static string[] _serverFiles = { "Information.xml" };

        // 仕向け（District）ごとのデータベース
        public static string[] _MDBName = { "VRF_EU" };
        public static string _MdbExtension = ".mdb";

        // ApplicationData\CompanyName\ProductName に置く設定ファイル（District）
        public static string _configFileName = "Config.xml";
    }
} // End of namespace
