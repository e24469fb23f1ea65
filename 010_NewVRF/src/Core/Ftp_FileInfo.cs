namespace NewVRF.Modure
{
    /// <summary>
    /// One file of an FTP or local listing as FTP_Class compares them: the full name, the last
    /// write time as text (FTP_Class's date format) and the size as text.
    /// </summary>
    public class Ftp_FileInfo
    {
        public string fileName;
        public string createDay;
        public string fileSize;
    }
}
