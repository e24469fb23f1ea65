// Stand-in for the TKFP FTP client library (namespace TKFP.IO: files and directories on the FTP
// server), which no package registry serves. Written from its callers in this suite (002
// FTPFileAccess, 010 and 004 FTP_Class) with only the members they call; the transfers are handed
// on to System.Net.FtpWebRequest through TKFP.Net.FtpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using TKFP.Net;

namespace TKFP.IO
{
    /// <summary>A file on the FTP server, named by its full server path.</summary>
    public class FileInfo
    {
        private readonly FtpClient ftpClient;
        private readonly string path;

        public FileInfo(FtpClient ftpClient, string path)
        {
            this.ftpClient = ftpClient;
            this.path = path;
        }

        public string FullName { get { return path; } }

        public string Name { get { return path.Substring(path.LastIndexOf('/') + 1); } }

        private string ParentPath { get { return path.Substring(0, path.LastIndexOf('/') + 1); } }

        private FtpListEntry Entry
        {
            get
            {
                foreach (FtpListEntry e in ftpClient.List(ParentPath))
                {
                    if (!e.IsDirectory && e.Name == Name) return e;
                }
                throw new FileNotFoundException("Not on the FTP server: " + path, path);
            }
        }

        public bool Exists
        {
            get
            {
                try
                {
                    return Entry != null;
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
                catch (WebException ex)
                {
                    // The folder itself is not there.
                    if (ex.Response is FtpWebResponse) return false;
                    throw;
                }
            }
        }

        public long Length { get { return Entry.Length; } }

        public DateTime LastWriteTime
        {
            get
            {
                if (!ftpClient.DateTimeDetails) return Entry.LastWriteTime;
                using (FtpWebResponse response = ftpClient.Send(path, WebRequestMethods.Ftp.GetDateTimestamp))
                {
                    return response.LastModified;
                }
            }
        }

        /// <summary>Downloads the file to a local path.</summary>
        public void CopyTo(string localPath, bool overwrite)
        {
            if (!overwrite && File.Exists(localPath))
            {
                throw new IOException("The file already exists: " + localPath);
            }
            using (FtpWebResponse response = ftpClient.Send(path, WebRequestMethods.Ftp.DownloadFile))
            using (Stream source = response.GetResponseStream())
            using (FileStream target = new FileStream(localPath, FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
        }

        /// <summary>Uploads a local file to this server path.</summary>
        public void ReadFrom(string localPath)
        {
            using (FileStream source = new FileStream(localPath, FileMode.Open, FileAccess.Read))
            using (FtpWebResponse response = ftpClient.Send(path, WebRequestMethods.Ftp.UploadFile, source))
            {
            }
            ftpClient.ForgetList(ParentPath);
        }
    }

    /// <summary>A directory on the FTP server, named by its full server path.</summary>
    public class DirectoryInfo
    {
        private readonly FtpClient ftpClient;
        private readonly string path;

        public DirectoryInfo(FtpClient ftpClient, string path)
        {
            this.ftpClient = ftpClient;
            this.path = path;
        }

        public FtpClient FtpClient { get { return ftpClient; } }

        /// <summary>The path as given; a listed subdirectory's ends with '/'.</summary>
        public string FullName { get { return path; } }

        public bool Exists
        {
            get
            {
                try
                {
                    ftpClient.List(path);
                    return true;
                }
                catch (WebException ex)
                {
                    if (ex.Response is FtpWebResponse) return false;
                    throw;
                }
            }
        }

        public FileInfo[] GetFiles()
        {
            List<FileInfo> files = new List<FileInfo>();
            foreach (FtpListEntry e in ftpClient.List(path))
            {
                if (!e.IsDirectory) files.Add(new FileInfo(ftpClient, path.TrimEnd('/') + "/" + e.Name));
            }
            return files.ToArray();
        }

        public DirectoryInfo[] GetDirectories()
        {
            List<DirectoryInfo> directories = new List<DirectoryInfo>();
            foreach (FtpListEntry e in ftpClient.List(path))
            {
                if (e.IsDirectory) directories.Add(new DirectoryInfo(ftpClient, path.TrimEnd('/') + "/" + e.Name + "/"));
            }
            return directories.ToArray();
        }

        /// <summary>Forgets the cached listing so the next read asks the server again.</summary>
        public void Refresh()
        {
            ftpClient.ForgetList(path);
        }
    }
}
