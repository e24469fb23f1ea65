// Stand-in for the TKFP FTP client library (namespace TKFP.Net), which no package registry serves.
// Written from its callers in this suite (002 FTPFileAccess, 010 and 004 FTP_Class) with only the
// members they call; the transfers are handed on to System.Net.FtpWebRequest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace TKFP.Net
{
    /// <summary>The user and password the client logs on with.</summary>
    public interface IFtpLogon
    {
        NetworkCredential Credential { get; }
    }

    public class BasicFtpLogon : IFtpLogon
    {
        public BasicFtpLogon(string userName, string password)
        {
            Credential = new NetworkCredential(userName, password);
        }

        public NetworkCredential Credential { get; private set; }
    }

    public enum ConnectionModes { Active, Passive }

    /// <summary>Unix and AutoDetect list with LIST (parsed by the ListDataLoader); NList lists names only.</summary>
    public enum ListType { AutoDetect, Unix, NList }

    /// <summary>Ssl and AUTH both log on with explicit TLS (AUTH TLS).</summary>
    public enum AuthenticationProtocols { None, Ssl, AUTH }

    public class MessageArgs : EventArgs
    {
        public MessageArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public delegate void MessageReceiveHandler(object sender, MessageArgs e);
    public delegate void MessageSendHandler(object sender, MessageArgs e);

    /// <summary>Raised for a server certificate that does not validate; Cancel = false accepts it.</summary>
    public class CertificateValidationArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void CertificateValidationHandler(object sender, CertificateValidationArgs e);

    /// <summary>One entry of a directory listing.</summary>
    internal class FtpListEntry
    {
        public string Name;
        public bool IsDirectory;
        public long Length;
        public DateTime LastWriteTime;
    }

    /// <summary>Reads the lines of a Unix "ls -l" style LIST reply.</summary>
    public class UnixListDataLoader
    {
        private static readonly string[] months = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        internal List<FtpListEntry> Load(IEnumerable<string> lines)
        {
            List<FtpListEntry> entries = new List<FtpListEntry>();
            foreach (string line in lines)
            {
                // -rw-r--r--    1 0        0             228 Dec 13 11:12 Information.xml
                string[] f = line.Split(new char[] { ' ', '\t' }, 9, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 9 || line.StartsWith("total")) continue;
                if (f[8] == "." || f[8] == "..") continue;
                FtpListEntry e = new FtpListEntry();
                e.IsDirectory = f[0][0] == 'd';
                e.Name = f[0][0] == 'l' && f[8].Contains(" -> ") ? f[8].Substring(0, f[8].IndexOf(" -> ")) : f[8];
                long.TryParse(f[4], out e.Length);
                e.LastWriteTime = ParseDate(f[5], f[6], f[7]);
                entries.Add(e);
            }
            return entries;
        }

        private static DateTime ParseDate(string month, string day, string yearOrTime)
        {
            int m = Array.IndexOf(months, month) + 1;
            int d;
            if (m <= 0 || !int.TryParse(day, out d)) return DateTime.MinValue;
            if (yearOrTime.Contains(":"))
            {
                // Within the last half year the year is left out and the time given instead.
                string[] hm = yearOrTime.Split(':');
                DateTime now = DateTime.UtcNow;
                DateTime t = new DateTime(now.Year, m, d, int.Parse(hm[0]), int.Parse(hm[1]), 0);
                return t > now.AddDays(1) ? t.AddYears(-1) : t;
            }
            return new DateTime(int.Parse(yearOrTime, CultureInfo.InvariantCulture), m, d);
        }
    }

    public class FtpClient
    {
        private readonly IFtpLogon logon;
        private readonly string serverName;
        private readonly int port;
        private readonly string connectionGroup = Guid.NewGuid().ToString();
        private readonly Dictionary<string, KeyValuePair<DateTime, List<FtpListEntry>>> listCache =
            new Dictionary<string, KeyValuePair<DateTime, List<FtpListEntry>>>();

        public FtpClient(IFtpLogon logon, string serverName, int port)
        {
            this.logon = logon;
            this.serverName = serverName;
            this.port = port;
        }

        public UnixListDataLoader ListDataLoader { get; set; }
        public ConnectionModes ConnectionMode { get; set; }
        public ListType ListType { get; set; }
        /// <summary>Seconds a directory listing is reused before it is read again.</summary>
        public int ListCacheValidityInterval { get; set; }
        /// <summary>Kept as a setting; file facts come from the cached listings.</summary>
        public int FileSystemCacheValidityInterval { get; set; }
        /// <summary>Seconds to wait for the server.</summary>
        public int TimeOutInterval { get; set; }
        /// <summary>When true, a file's time is asked for with MDTM (to the second) instead of read from the listing.</summary>
        public bool DateTimeDetails { get; set; }
        public AuthenticationProtocols AuthenticationProtocol { get; set; }
        // FtpWebRequest protects the data channel whenever TLS is on, so these two are plain settings.
        public bool IsFileTransferEncrypted { get; set; }
        public bool IsListTransferEncrypted { get; set; }

        public event MessageReceiveHandler MessageReceive;
        public event MessageSendHandler MessageSend;
        public event CertificateValidationHandler CertificateValidation;

        /// <summary>Logs on; false when the server refuses.</summary>
        public bool Connect()
        {
            if (AuthenticationProtocol != AuthenticationProtocols.None)
            {
                ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;
            }
            try
            {
                using (FtpWebResponse response = Send("/", WebRequestMethods.Ftp.PrintWorkingDirectory))
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response is FtpWebResponse) return false;
                throw;
            }
        }

        public void Close()
        {
            listCache.Clear();
            try
            {
                ServicePointManager.FindServicePoint(MakeUri("/")).CloseConnectionGroup(connectionGroup);
            }
            catch (Exception)
            {
            }
        }

        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None) return true;
            CertificateValidationArgs args = new CertificateValidationArgs();
            args.Cancel = true;
            if (CertificateValidation != null) CertificateValidation(this, args);
            return !args.Cancel;
        }

        private Uri MakeUri(string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = Uri.EscapeDataString(parts[i]);
            }
            return new Uri("ftp://" + serverName + ":" + port + "/" + string.Join("/", parts));
        }

        internal FtpWebResponse Send(string path, string method)
        {
            return Send(path, method, null);
        }

        internal FtpWebResponse Send(string path, string method, Stream upload)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(MakeUri(path));
            request.Method = method;
            request.Credentials = logon.Credential;
            request.UsePassive = ConnectionMode == ConnectionModes.Passive;
            request.EnableSsl = AuthenticationProtocol != AuthenticationProtocols.None;
            request.UseBinary = true;
            request.KeepAlive = true;
            request.ConnectionGroupName = connectionGroup;
            if (TimeOutInterval > 0)
            {
                request.Timeout = TimeOutInterval * 1000;
                request.ReadWriteTimeout = TimeOutInterval * 1000;
            }
            if (MessageSend != null) MessageSend(this, new MessageArgs(method + " " + path));
            if (upload != null)
            {
                using (Stream s = request.GetRequestStream())
                {
                    upload.CopyTo(s);
                }
            }
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            if (MessageReceive != null) MessageReceive(this, new MessageArgs(response.StatusDescription));
            return response;
        }

        /// <summary>The entries of a server directory, reused for ListCacheValidityInterval seconds.</summary>
        internal List<FtpListEntry> List(string directory)
        {
            string key = directory.TrimEnd('/') + "/";
            KeyValuePair<DateTime, List<FtpListEntry>> cached;
            if (listCache.TryGetValue(key, out cached) && cached.Key > DateTime.UtcNow)
            {
                return cached.Value;
            }
            List<FtpListEntry> entries;
            if (ListType == ListType.NList)
            {
                entries = new List<FtpListEntry>();
                foreach (string name in ReadLines(key, WebRequestMethods.Ftp.ListDirectory))
                {
                    FtpListEntry e = new FtpListEntry();
                    e.Name = name.Substring(name.TrimEnd('/').LastIndexOf('/') + 1);
                    try
                    {
                        using (FtpWebResponse r = Send(key + e.Name, WebRequestMethods.Ftp.GetFileSize))
                        {
                            e.Length = r.ContentLength;
                        }
                        using (FtpWebResponse r = Send(key + e.Name, WebRequestMethods.Ftp.GetDateTimestamp))
                        {
                            e.LastWriteTime = r.LastModified;
                        }
                    }
                    catch (WebException)
                    {
                        // SIZE is refused for a directory.
                        e.IsDirectory = true;
                    }
                    entries.Add(e);
                }
            }
            else
            {
                entries = (ListDataLoader ?? new UnixListDataLoader()).Load(ReadLines(key, WebRequestMethods.Ftp.ListDirectoryDetails));
            }
            listCache[key] = new KeyValuePair<DateTime, List<FtpListEntry>>(DateTime.UtcNow.AddSeconds(ListCacheValidityInterval), entries);
            return entries;
        }

        internal void ForgetList(string directory)
        {
            listCache.Remove(directory.TrimEnd('/') + "/");
        }

        private List<string> ReadLines(string path, string method)
        {
            List<string> lines = new List<string>();
            using (FtpWebResponse response = Send(path, method))
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0) lines.Add(line);
                }
            }
            return lines;
        }
    }
}
