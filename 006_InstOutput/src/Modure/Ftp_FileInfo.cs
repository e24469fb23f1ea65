/*
 * Holds a file name, creation day and size, each kept as a string.
 */
namespace Inst_Output.Modure
{
    class Ftp_FileInfo
    {
        public string fileName;
        public string createDay;
        public string fileSize;
    }
}
