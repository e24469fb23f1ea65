using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TKFP.Net;
using TKFP.IO;
using FileInfo = TKFP.IO.FileInfo;
using DirectoryInfo = TKFP.IO.DirectoryInfo;

namespace DS_Information.Lib.Module
{
    public class FTPFileAccess : FileAccess
    {
        private IFtpLogon logon = null;
        private FtpClient ftpClient = null;
        private DirectoryInfo currentDirectory = null;

        public override void Close()
        {
            if (ftpClient == null) return;

            ftpClient.TimeOutInterval = Common._defaultTimeOutInterval;
            ftpClient.Close();
            ftpClient = null;
        } // End of Close

        public override bool GetFile(int fileNo, string localPath)
        {
            if (ftpClient == null)
            {
                return false;
            }

            bool bRet = true;

            string serverFileNameWPath = getServerFileWPath(Common._ftpServerPaths[fileNo] + Common._serverDirSeparator + Common._serverFiles[fileNo]);
            string localFileNameWPath = localPath + Common._localDirSeparator + Common._serverFiles[fileNo];

            try
            {
                if (IsFileExist(serverFileNameWPath) == true)
                {
                    FileInfo downloadFile = new FileInfo(ftpClient, serverFileNameWPath);
                    downloadFile.CopyTo(localFileNameWPath, true);
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception)
            {
                // FileSysteException（FileNotFoundExceptionなど）を含むSystemException型が発生した場合
                Close();
                ftpClient = null;
                bRet = false;
            }

            return bRet;

        } // End of GetFile

        public override FileInformation GetFileInformation(int fileNo)
        {
            FileInformation fileInfo = null;

            if (ftpClient == null)
            {
                return fileInfo;
            }

            fileInfo = new FileInformation();

            try
            {
                currentDirectory = new DirectoryInfo(ftpClient, getServerFileWPath(Common._ftpServerPaths[fileNo]));

                foreach (FileInfo f in currentDirectory.GetFiles())
                {
                    if (Common._serverFiles[fileNo].Equals(f.Name) == true)
                    {
                        fileInfo.name = f.FullName;
                        fileInfo.datetime = f.LastWriteTime;
                        fileInfo.size = f.Length;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // ディレクトリがサーバ上に存在しないとき
                Close();
                ftpClient = null;
                fileInfo = null;
            }

            return fileInfo;

        } // End of GetFileInformation

        public override bool IsFileExist(int fileNo)
        {
            string serverFileNameWPath = getServerFileWPath(Common._ftpServerPaths[fileNo] + Common._serverDirSeparator + Common._serverFiles[fileNo]);

            return IsFileExist(serverFileNameWPath);
        } // End of IsFileExist

        private bool IsFileExist(string serverFileNameWPath)
        {
            bool fileIsExist = true;

            if (ftpClient == null)
            {
                return false;
            }

            FileInfo file = new FileInfo(ftpClient, serverFileNameWPath);

            try
            {
                if (file.Exists == false)
                    fileIsExist = false;
            }
            catch (Exception)
            {
                fileIsExist = false;
            }

            return fileIsExist;

        } // End of IsFileExist

        public override bool Open()
        {
            bool bRet = true;

            Util util = new Util();

            if (util.ReadConfig() == false)
            {
                Close();
                return false;
            }

            string mdbName = util.GetDBName();

            if (string.IsNullOrEmpty(mdbName))
            {
                Close();
                return false;
            }

            DBAccess dbCon = new DBAccess(mdbName);
            string serverName = "";

            string[] DBConfig = dbCon.Get_DBConfig(3);
            if (!"".Equals(DBConfig[0]))
            {
                serverName = DBConfig[0];
            }

            if (ftpClient != null)
            {
                return bRet;
            }

            logon = new BasicFtpLogon(Common._userId_Linux, Common._password_Linux);

            ftpClient = new FtpClient(logon, serverName, Common._port);

            ftpClient.ListDataLoader = new UnixListDataLoader();
            ftpClient.ConnectionMode = ConnectionModes.Active;
            ftpClient.ListType = ListType.AutoDetect;
            ftpClient.ListCacheValidityInterval = Common._listCacheValidityInterval;
            ftpClient.FileSystemCacheValidityInterval = Common._fileSystemCacheValidityInterval;
            ftpClient.TimeOutInterval = Common._timeOutInterval;
            ftpClient.MessageReceive += new MessageReceiveHandler(FtpClient_MessageReceive);
            ftpClient.MessageSend += new MessageSendHandler(FtpClient_MessageSend);

            if (DS_Information.Properties.Resources.FTP_PROTOCOL.Equals("FTPS"))
            {
                ftpClient.AuthenticationProtocol = AuthenticationProtocols.Ssl;
#if(DEBUG)
                ftpClient.CertificateValidation += new CertificateValidationHandler(FtpCertificateValidation);
#endif
                ftpClient.IsFileTransferEncrypted = true;
                ftpClient.IsListTransferEncrypted = true;
            }

            try
            {
                if (ftpClient.Connect() == true)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception)
            {
                // サーバの回答がタイムアウトした場合
                bRet = false;
            }

            if (bRet == false) Close();

            return bRet;
        } // End of Open

        private void FtpCertificateValidation(object sender, CertificateValidationArgs certificateValidationArgs)
        {
#if(DEBUG)
            // デモはサブジェクト名がサーバ名と異なるために、
            // Cancel=falseとしなければ接続できない
            certificateValidationArgs.Cancel = false;
#endif

        } // End of FtpCertificateValidation

        public override string getServerFileWPath(string file)
        {
            return Common._ftpServerBasePath_Linux + Common._serverDirSeparator + file;
        } // End of getServerFileWPath

        private void FtpClient_MessageReceive(object sender, MessageArgs e)
        {
        } // End of FtpClient_MessageReceive

        private void FtpClient_MessageSend(object sender, MessageArgs e)
        {
        } // End of FtpClient_MessageSend
    }
} // End of namespace
