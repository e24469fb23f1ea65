/*
 * Groups three public string fields, fileName, createDay and fileSize, with no behavior.
 */
namespace VRF_FTP
{
    class Ftp_FileInfo
    {
        public string fileName;
        public string createDay;
        public string fileSize;
    }
}
