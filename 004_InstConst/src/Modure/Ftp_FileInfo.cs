namespace Inst_Const.Modure
{
    /// <summary>
    /// One file entry of a listing (local or FTP host); all fields are kept as text.
    /// </summary>
    class Ftp_FileInfo
    {
        public string fileName;
        public string createDay;
        public string fileSize;
    }
}
