using System;

namespace DS_Information.Lib.Module
{
    /// <summary>
    /// Access to the information files kept on the server; FTPFileAccess reaches them over FTP.
    /// A file is named by its number, an index into Common._ftpServerPaths and Common._serverFiles.
    /// </summary>
    public abstract class FileAccess
    {
        public abstract bool Open();

        public abstract void Close();

        public abstract bool GetFile(int fileNo, string localPath);

        public abstract FileInformation GetFileInformation(int fileNo);

        public abstract bool IsFileExist(int fileNo);

        public abstract string getServerFileWPath(string file);
    } // End of FileAccess

    /// <summary>
    /// Name, time and size of one file on the server.
    /// </summary>
    public class FileInformation
    {
        public string name;
        public DateTime datetime;
        public long size;
    } // End of FileInformation
} // End of namespace
