using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using TKFP.Net;
using TKFP.IO;
using System.Security.Cryptography;
using System.Management;
using System.Diagnostics;
using static Inst_Const.ClsSTC_GLB;
using FileInfo = TKFP.IO.FileInfo;
using DirectoryInfo = TKFP.IO.DirectoryInfo;

namespace Inst_Const.Modure
{
    //SSLv3接続がサポートされなくなたためTKFPのFTPクラスに切り替え
    public class FTP_Class
    {

        /// <summary>
        /// Separator used when building server paths; server paths always use forward slashes,
        /// whatever the local separator is.
        /// </summary>
        private string gs_DirSepa = "/";                        //FTPのディレクトリ区切りは「/」でフォワードスラッシュ
        /// <summary>
        /// Char form of the separator, which get_CreateDay uses to turn local backslashes into
        /// forward slashes so local and server names can be compared as text.
        /// </summary>
        private char gc_DirSepa = '/';                          //FTPのディレクトリ区切りは「/」でフォワードスラッシュ
        /// <summary>
        /// Server root, copied from Utils._HostPath when the object is built. Every ServerPath_*
        /// property starts with this copy, so a later change to Utils._HostPath is not seen here,
        /// though it is seen by Get_ServerPath(string[]) and the DXF methods that read
        /// Utils._HostPath directly.
        /// </summary>
        private string gs_hostPath = Utils._HostPath;
        private CommonModule CM = new CommonModule();

        public string ServerPath
        {
            get { return gs_hostPath; }
        }
        public string DirSepa
        {
            get { return gs_DirSepa; }
        }

        //PRG
        private string gs_pathPRG = "PRG";
        public string pathPRG
        {
            get { return gs_pathPRG; }
        }

        //BDバスMDBパス
        private string gs_pathMDB = "MDB";
        public string pathDXF
        {
            get { return gs_pathDXF; }
        }
        //DXFバス
        private string gs_pathDXF = "DXF";

        //dll配下Tmpフォルダ
        private string gs_pathDll = "DllTmp";

        //見積依頼アドレス帳配下パス
        private string gs_MlAddress = "MlAddress";

        //PRG/MDFV　バス
        public string ServerPath_MDFV
        {
            // Every ServerPath_* property ends with a separator so a file name can be appended
            // directly; this one gives root + "PRG/MDFV/", the folder from which the downloadable
            // fingerprint files are fetched.
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDFV + gs_DirSepa; }
        }

        //PRG/DLL_1　バス
        public string ServerPath_DLL
        {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathDLL + gs_DirSepa; }
        }
        public string pathDLL
        {
            get { return gs_pathDLL; }
        }

        //PRG/HELP　バス
        public string ServerPath_HELP
        {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathHELP + gs_DirSepa; }
        }
        public string pathHELP
        {
            get { return gs_pathHELP; }
        }

        //PRG/MDB　バス
        public string ServerPath_MDB
        {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDB + gs_DirSepa; }
        }

        public string pathMDB
        {
            get { return gs_pathMDB; }
        }
        //PRG/Image　バス
        public string ServerPath_Image
        {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathImage + gs_DirSepa; }
        }
        public string pathImage
        {
            get { return gs_pathImage; }
        }



        /// <summary>
        /// The ServerPath_* properties above read these folder names only when called, and field
        /// initializers run first, so declaring them further down does not change the results.
        /// </summary>
        private string gs_pathImage = "Image";
        private string gs_pathDLL = "DLL_1";
        private string gs_pathMDFV = "MDFV";
        private string gs_pathHELP = "HELP";

        //日付チェック用書式
        private string gs_DTfrm = "yyyyMMddHHmmss";

        //FtpClientオブジェクトを作成 
        IFtpLogon g_logon;
        /// <summary>
        /// Shared client, where null means no session. connect_FTP sets it, and close_FTP and a
        /// failed connect reset it. Nearly every server method hands it to TKFP
        /// FileInfo/DirectoryInfo without checking it first.
        /// </summary>
        FtpClient g_ftp;
        /// <summary>
        /// Handle on the server root, made only on a successful connect; SendFile takes its client
        /// for uploads.
        /// </summary>
        DirectoryInfo g_CurrentDirectory;


        //FTPにログインする
        public bool connect_FTP()
        {
            // An existing client counts as an open session, so callers such as Dll_DXF_MD5InfoFile
            // can call this repeatedly without reconnecting; whether that session is still alive
            // is not rechecked.
            if (g_ftp != null)
            {
                return true;
            }
            bool rs = true;

            // Credentials come from Utils and are kept in g_logon for the client built below.
            g_logon = new BasicFtpLogon(Utils._Userid, Utils._Pass);


            string urlAdr = "";
            // The host address is the first element of config set 3; when that element is empty,
            // the client is given an empty host string.
            string[] seKeys = STC_GLB.mgo_Dba.Get_DBConfig(3);
            if (seKeys[0] != "")
            {
                urlAdr = seKeys[0];
            }

            // Port 21 is fixed. The connection mode, listing type, cache intervals, timeout and
            // Unix list parser are all applied before Connect, so every later request uses them.
            g_ftp = new FtpClient(g_logon, urlAdr, 21);
            g_ftp.ConnectionMode = ConnectionModes.Passive;
            g_ftp.ListType = ListType.NList;
            g_ftp.ListCacheValidityInterval = 60;
            g_ftp.FileSystemCacheValidityInterval = 60;
            g_ftp.TimeOutInterval = 60;
            g_ftp.ListDataLoader = new UnixListDataLoader();
            try
            {
                // Connect may return false or throw; both cases end with rs set to false.
                if (g_ftp.Connect())
                {
                    rs = true;
                    // Set only here on success, so SendFile works only after a successful connect.
                    g_CurrentDirectory = new DirectoryInfo(g_ftp, gs_hostPath);
                }
                else
                {
                    rs = false;
                }
            }
            catch
            {
                rs = false;
            }
            // Dropping the client on failure makes the next connect_FTP call try again, instead of
            // returning true at the null check.
            if (!rs)
            {
                g_ftp = null;
            }
            return rs;
        }
        //終了
        public void close_FTP()
        {
            if (g_ftp == null)
            {
                return;
            }
            // The timeout is cut from the 60 set at connect down to 1 before Close, so closing
            // against an unresponsive server waits far less.
            g_ftp.TimeOutInterval = 1;
            g_ftp.Close();
            // Resetting to null lets a later connect_FTP open a fresh session.
            g_ftp = null;
        }


        /**
         * サーバ上のファイルの存在チェック
         */
        public bool IsFileExist(string serverPath)
        {
            bool rs = true;
            FileInfo p_fileinfo;

            // The FileInfo is built outside the try, so an exception there reaches the caller;
            // only the Exists query is caught, and its failure is read as not found.
            p_fileinfo = new FileInfo(g_ftp, serverPath);
            try
            {
                if (!p_fileinfo.Exists)
                {
                    rs = false;
                }
            }
            catch
            {
                rs = false;
            }
            return rs;
        }

        /**
         * FTPを使用してファイルをダウンロードする
         * （サーバにファイルがあればローカルのファイルを上書きする）
         */
        public bool ReceiveFile(string serverPath, string localPath)
        {
            bool rs = true;
            FileInfo p_fileinfo;

            try
            {
                // Existence is checked first, so a missing server file returns false without any
                // copy attempt and leaves the local file untouched.
                if (IsFileExist(serverPath))
                {
                    p_fileinfo = new FileInfo(g_ftp, serverPath);
                    // Overwrite true replaces any local file of the same name.
                    p_fileinfo.CopyTo(localPath, true);
                }
                else
                {
                    rs = false;
                    return rs;
                }
            }
            catch
            {
                rs = false;
            }
            return rs;
        }



        /**
         * FTPを使用してファイルをダウンロードする
         * （ローカルのファイルを上書きする）
         */
        public bool ReceiveFile_ExistNoCheck(string serverPath, string localPath)
        {
            bool rs = true;
            FileInfo p_fileinfo;

            try
            {
                // There is no existence check here, so a missing server file shows up as an
                // exception from CopyTo and becomes false. Dll_DXFFiles uses this method because
                // its rows already come from a server listing.
                p_fileinfo = new FileInfo(g_ftp, serverPath);
                p_fileinfo.CopyTo(localPath, true);
            }
            catch
            {
                rs = false;
            }
            return rs;
        }




        /**
         * MDBとDLLを更新する
         */
        public bool Server_MDB_DLL(DataTable wdtPrefernce)
        {
            bool rs = true;

            // Row 0's Destination value is the index into Utils._MDBName. The preference table
            // therefore needs at least one row, and the value must be a valid index into that
            // array.
            int li = STC_GLB.Cnvrt_int(0, wdtPrefernce.Rows[0]["Destination"].ToString());

            // The server file name is the configured name with "VRF_" removed, plus the name of
            // enm_Extension.mmm as its extension; a configured name VRF_A gives A.mmm.
            string ls_mdbFile = Utils._MDBName[li].Replace("VRF_", "") + "." + enm_Extension.mmm.ToString();
            try
            {
                string serverPath = "";
                string localPath = "";

                // The temp folder is wiped and recreated first, so fingerprint tables and earlier
                // downloads that Get_Local_DLLPath placed there are lost.
                localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
                if (Directory.Exists(localPath))
                {
                    Directory.Delete(localPath, true);
                }
                Utils.CreateFoler(localPath);
                if (ls_mdbFile != "")
                {
                    // The server path is root + PRG/MDB/ + the file name, the same folder that
                    // ServerPath_MDB names.
                    serverPath = gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDB + gs_DirSepa + ls_mdbFile;
                    localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, ls_mdbFile);
                    if (!ReceiveFile(serverPath, localPath))
                    {
                        rs = false;
                    }
                }
                // The Image download runs only after the MDB download has succeeded.
                if (rs)
                {
                    rs = DLL_ImageFolderFiles();

                }

            }
            catch
            {
                rs = false;
            }
            finally
            {
                //FTP接続を解除する
                close_FTP();
            }
            // close_FTP has already run in the finally block, so any further server call after
            // this method needs connect_FTP again.
            return rs;
        }








        /**
         * IMAGEフォルダ配下を更新する
         */
        private bool DLL_ImageFolderFiles()
        {
            bool rs = true;
            //ＤＬＬフォルダ配下を生成する
            string[] lPath_dll = new string[] { gs_pathImage, "", "", "" };
            // The image archive is named after the current district code with the zzz enum name as
            // its extension. District D gives D.zzz, fetched from root + PRG/Image/ into the top
            // of the temp folder.
            string lFil_Image = CM.get_currentDistrictCD() + "." + enm_Extension.zzz.ToString();

            string serverPath = Get_ServerPath(lPath_dll) + lFil_Image;
            string localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, lFil_Image);
            ReceiveFile(serverPath, localPath);
            return rs;
        }
        /// <summary>
        /// Joins the non-blank parts with "/" after root + "PRG/", skipping blanks wherever they
        /// appear, and always ends with a separator; {"Image","","",""} gives root + "PRG/Image/".
        /// It reads Utils._HostPath directly rather than the root copied at construction.
        /// </summary>
        private string Get_ServerPath(string[] ps_Path)
        {
            string serverPath = "";
            for (int i = 0; i < ps_Path.Length; i++)
            {
                if (ps_Path[i].Trim() != "")
                {
                    serverPath += ps_Path[i] + gs_DirSepa;
                }
            }
            return (Utils._HostPath + gs_pathPRG + gs_DirSepa + serverPath);
        }

        /// <summary>
        /// Maps a kind code to a server folder: 1 is MDB, 2 is Image, 3 is HELP, 4 is DLL_1, and
        /// any other value gives an empty string. Get_MD5Info_FileName uses the same codes to pick
        /// the fingerprint file, so the two must stay in step.
        /// </summary>
        public string Get_ServerPath(int pi_kind)
        {
            string serverPath = "";
            switch (pi_kind)
            {
                case 1:
                    serverPath = ServerPath_MDB;
                    break;
                case 2:
                    serverPath = ServerPath_Image;
                    break;
                case 3:
                    serverPath = ServerPath_HELP;
                    break;
                case 4:
                    serverPath = ServerPath_DLL;
                    break;
                default:
                    break;
            }
            return serverPath;
        }


        /**
         * サーバ上の  引数フォルダ配下の フォルダ一覧を取得
         * */
        private DataTable getHostFTP_Folder(string ps_Path)
        {
            DataTable dt = new DataTable();
            // A single column, xDir, holds each subfolder's full server name.
            dt.Columns.Add("xDir", System.Type.GetType("System.String"));
            try
            {
                FtpClient lFtp = g_ftp;
                string curPath = ps_Path;

                DataRow row;
                DirectoryInfo dirInfo = new DirectoryInfo(lFtp, curPath);
                foreach (DirectoryInfo cc1 in dirInfo.GetDirectories())
                {
                    row = dt.NewRow();
                    row["xDir"] = cc1.FullName;
                    dt.Rows.Add(row);
                }

            }
            catch
            {
                // On any failure the rows gathered so far are cleared. The caller then gets an
                // empty table that still has its column, and cannot tell an error apart from a
                // folder with no subfolders.
                dt.Clear();
            }
            return dt;

        }

        /**
         * サーバのフォルダ配下のファイルを取得
         * */
        private DataTable get_HostFolderFiles(DirectoryInfo pf_CurrentDirectory)
        {
            DataTable dt = new DataTable();
            DataRow row;
            dt.Columns.Add("xFile", System.Type.GetType("System.String"));

            // There is no try here, so a listing error propagates to the caller; in FTP_FolderCopy
            // it becomes false.
            foreach (FileInfo cc1 in pf_CurrentDirectory.GetFiles())
            {
                row = dt.NewRow();
                row["xFile"] = cc1.FullName;
                dt.Rows.Add(row);

            }
            return dt;
        }

        /**
         * 特定フォルダーのデータをServerからフォルダごとコピー
         * */
        private bool FTP_FolderCopy(string[] ps_Path)
        {
            bool rs = true;
            // Get_LocalPath also creates the local folder, before the server is contacted.
            string localPath = Get_LocalPath(ps_Path);
            string serverPath_DLL = "";

            try
            {

                //ｻｰﾊﾞのDLL配下の全部の配列を取得
                serverPath_DLL = Get_ServerPath(ps_Path);

                // Only files directly inside the folder are copied; subfolders are not visited.
                foreach (DataRow xd1 in get_HostFolderFiles(new DirectoryInfo(g_ftp, serverPath_DLL)).Rows)
                {
                    // Once the listing has been taken, the path variable is reused to hold each
                    // file's full server name.
                    serverPath_DLL = xd1["xFile"].ToString();

                    string lDL_file = System.IO.Path.GetFileName(serverPath_DLL);
                    // The comparison is exact and case-sensitive, so only the lower-case name
                    // thumbs.db is skipped.
                    if (lDL_file != "thumbs.db")   //サムネールファイル除外
                    {
                        string localFile = Utils.PathCombine(localPath, lDL_file);
                        if (!ReceiveFile(serverPath_DLL, localFile))
                        {
                            // The first failed download stops the loop, and files already copied
                            // stay on disk.
                            rs = false;
                            break;
                        }
                    }
                }

            }
            catch
            {
                rs = false;
            }
            return rs;
        }




        /**
         * ローカルパスの作成
         * */
        private string Get_LocalPath(string[] ps_Path)
        {
            // Reads exactly four entries, so a shorter array throws IndexOutOfRangeException
            // before any folder is created.
            string localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, ps_Path[0], ps_Path[1], ps_Path[2], ps_Path[3]);
            Utils.CreateFoler(localPath);

            return localPath;
        }

        /**
         * ローカルDLLバスの作成
         * */
        private string Get_Local_DLLPath(string ps_File)
        {
            // Every downloaded info file and fingerprint table lives directly in this temp folder.
            // Creating the folder here gives later File.Delete, ReadXml and WriteXml calls a
            // folder to work in.
            string localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            Utils.CreateFoler(localPath);
            localPath = Utils.PathCombine(localPath, ps_File);

            return localPath;
        }




        /**
         *ローカルの臨時ファルダを削除
         * */
        public void Delete_DLLTempFolder()
        {
            // Removes the whole temp tree, including the fingerprint tables that the compare
            // methods read.
            string localPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            if (Directory.Exists(localPath))
            {
                Directory.Delete(localPath, true);
            }
        }

        /// <summary>
        /// Returns -1 when the connection fails and 0 for a supervisor or when no maintenance file
        /// is on the server. Returns 1 when the maintenance file was downloaded next to the
        /// program, and 2 when it exists but the download failed. The session stays open for the
        /// caller.
        /// </summary>
        public int Connect_FTPServer()
        {
            int ln_ans = 0;
            //FTP接続
            if (!connect_FTP())
            {
                return -1;
            }
            bool lb_HL = CM.IsSuperviser();
            if (!lb_HL)
            {
                //サーバメンテナスファイルチェック
                string serverMDB = ServerPath + Utils._MenteFile;
                // The maintenance file goes into the program folder itself rather than the temp
                // folder, so Delete_DLLTempFolder and Server_MDB_DLL do not remove it.
                string localMDB = Path.Combine(Application.StartupPath, Utils._MenteFile);
                if (IsFileExist(serverMDB))
                {
                    if (ReceiveFile(serverMDB, localMDB))
                    {
                        ln_ans = 1;
                    }
                    else
                    {
                        ln_ans = 2;
                    }
                }
            }
            return ln_ans;
        }

        /**
         * DXFの比較用ファイルを取得する
         * */

        public int Dll_DXF_MD5InfoFile(string ps_District_CD)
        {
            // Returns 0 on success, -1 when the connection fails and -2 when the download fails;
            // the session stays open afterwards.
            int li_ans = 0;
            if (connect_FTP())
            {
                // The name is DXF_ + the district code + .xxx, so district D gives DXF_D.xxx,
                // which is the host-side name Compare_DXFMD5File reads.
                string hikakuServerFile = gs_pathDXF + "_" + ps_District_CD + "." + "xxx";
                string lhostPath = ServerPath_MDFV + hikakuServerFile;
                string lLocalPath = Get_Local_DLLPath(hikakuServerFile);
                // Any old local copy is removed first, so a failed download cannot leave a stale
                // table behind to be compared. File.Delete does not throw for a missing file, and
                // Get_Local_DLLPath has already created the folder.
                File.Delete(lLocalPath);
                if (ReceiveFile(lhostPath, lLocalPath))
                {
                    li_ans = 0;
                }
                else
                {
                    li_ans = -2;
                }
            }
            else
            {
                li_ans = -1;
            }
            return li_ans;
        }

        /// <summary>
        /// Follows the same flow as Dll_DXF_MD5InfoFile, with the same 0, -1 and -2 results, for
        /// the kind-specific file named by Get_MD5Info_FileName fetched from root + PRG/MDFV/. An
        /// unknown kind gives an empty file name.
        /// </summary>
        public int DLL_MD5InfoFile(int pi_kind)
        {
            string localFile = Get_MD5Info_FileName(pi_kind);
            string hostPath = ServerPath_MDFV + localFile;
            string lLocalPath = Get_Local_DLLPath(localFile);
            int li_ans = 0;

            if (connect_FTP())
            {
                File.Delete(lLocalPath);
                if (ReceiveFile(hostPath, lLocalPath))
                {
                    li_ans = 0;
                }
                else
                {
                    li_ans = -2;
                }
            }
            else
            {
                li_ans = -1;
            }
            return li_ans;
        }

        /// <summary>
        /// The kind codes match Get_ServerPath(int). The downloaded host table uses this name,
        /// while the table built from the server listing adds the prefix LC_; kind 4 gives
        /// DLL_1.xxx and LC_DLL_1.xxx.
        /// </summary>
        public string Get_MD5Info_FileName(int pi_kind)
        {
            string localFile = "";
            switch (pi_kind)
            {
                case 1:
                    localFile = "MDB_1" + "." + "xxx";
                    break;
                case 2:
                    localFile = "IMAGE" + "." + "xxx";
                    break;
                case 3:
                    localFile = "HELP" + "." + "xxx";
                    break;
                case 4:
                    localFile = "DLL_1" + "." + "xxx";
                    break;
            }
            return localFile;

        }

        /// <summary>
        /// Bit 1 of pi_kind selects 2D and bit 2 selects 3D, so 3 selects both. For each selected
        /// kind, files directly in DXF/district/kind are deleted only when that kind's DllTmp
        /// staging folder exists and holds files, so nothing is removed unless a new set has been
        /// staged.
        /// </summary>
        public void delete_DXF_AllFiles_Local(int pi_kind)
        {

            //2014/5/26　Ⅰ－１－②　地域別フォルダに変更
            string lspath = CM.get_currentDistrictCD();

            string lskind = "2D";
            for (int i = 0; i < 2; i++)
            {
                if ((pi_kind & (i + 1)) == (i + 1))
                {
                    lskind = "2D";
                    // The bit value i + 1 is compared with DXF_DIM.DX3D to choose the 3D folder
                    // name; any other selected bit keeps 2D.
                    if (i + 1 == (int)DXF_DIM.DX3D)
                    {
                        lskind = "3D";
                    }
                    string localPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, lspath, lskind, gs_pathDll);
                    if (Directory.Exists(localPath))
                    {
                        if (Directory.GetFiles(localPath).Length > 0)
                        {
                            localPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, lspath, lskind);
                            if (Directory.Exists(localPath))
                            {
                                // Only top-level files are deleted; subfolders, DllTmp among them,
                                // are left as they are.
                                string[] lsFiles = Directory.GetFiles(localPath);

                                foreach (string lsfile in lsFiles)
                                {
                                    try
                                    {
                                        File.Delete(lsfile);
                                    }
                                    catch
                                    {
                                        //ロックされていてファイルが消せない可能性は放置する
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Downloads server DXF files into the DllTmp staging folder of each selected kind.
        /// pdt_hostFiles is the table from Calc_DXFFileNos: bit 1 (2D) takes rows with kind 2, and
        /// bit 2 (3D) takes rows with kind 3. When pi_onlyNew is non-zero, only rows with newFlag 1
        /// are fetched. The method always returns 0 and closes the session at the end.
        /// </summary>
        public int Dll_DXFFiles(UnitConversion p_UC, int pi_kind, int pi_onlyNew, StatusStrip pststp, DataTable pdt_hostFiles)
        {
            int ln_ans = 0;
            string lsMessage = "";
            string lsHensou = "";
            //2014/5/26　Ⅰ－１－②　地域別フォルダに変更
            string lspath = CM.get_currentDistrictCD();

            for (int i = 1; i <= 2; i++)
            {
                if ((pi_kind & i) == i)
                {
                    string lskind = "2D";
                    if (i == 1)
                    {
                        // lsHensou records the kinds handled, sent in the mail record below: 2D
                        // alone gives "2D,", 3D alone gives "3D", and both give "2D,3D".
                        lsHensou = lskind + ",";
                    }
                    else
                    {
                        lskind = "3D";
                        lsHensou += lskind;
                    }
                    string localDllPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, lspath, lskind, gs_pathDll);
                    // The staging folder is emptied and recreated, so Copy_DXF_temp2real later
                    // moves only this run's downloads.
                    if (Directory.Exists(localDllPath))
                        Directory.Delete(localDllPath, true);
                    Directory.CreateDirectory(localDllPath);      //作成

                    foreach (DataRow xr2 in pdt_hostFiles.Rows)
                    {
                        // Loop value 1 matches kind "2" and loop value 2 matches kind "3",
                        // mirroring the ki_b + 2 mapping in Calc_DXFFileNos.
                        if (xr2["kind"].ToString() == (i + 1).ToString())
                        {
                            bool lb_Hensou = true;
                            if (pi_onlyNew != 0)
                            {
                                if (xr2["newFlag"].ToString() != "1")
                                {
                                    lb_Hensou = false;
                                }
                            }
                            if (lb_Hensou)
                            {
                                // Path_ID is the full server path from the listing, but only its
                                // file name is kept locally. Two server files with the same name
                                // in different subfolders therefore land on the same local file,
                                // and the later download wins.
                                string hostPath = xr2["Path_ID"].ToString();
                                string lhostFile = System.IO.Path.GetFileName(xr2["Path_ID"].ToString());

                                string localLocalPath = Utils.PathCombine(localDllPath, lhostFile);
                                if (ReceiveFile_ExistNoCheck(hostPath, localLocalPath))
                                {
                                    // The progress bar and the success message advance only when a
                                    // download succeeds; a failure posts only the other message.
                                    p_UC.IncreasePGB();
                                    lsMessage = STC_GLB.mgo_Dba.Get_Language(795) + ": " + lhostFile;
                                    STC_GLB.StsStrp_OK(pststp, lsMessage);

                                    if (File.Exists(localLocalPath))
                                    {
                                        // The server stamp in the row is parsed with the same
                                        // yyyyMMddHHmmss format it was written in, and a
                                        // DateTime.MinValue result leaves the file's time
                                        // unchanged.
                                        DateTime ld_dtime = Utils.Cnvrt_DateType(xr2["LastWrite"].ToString(), gs_DTfrm);
                                        if (ld_dtime != DateTime.MinValue)
                                        {
                                            try
                                            {
                                                // Giving the local copy the server's last-write
                                                // time, rather than the download time, makes it the
                                                // stamp Calc_DXFFileNos later compares against the
                                                // server.
                                                File.SetLastWriteTime(localLocalPath, ld_dtime);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                else
                                {
                                    lsMessage = STC_GLB.mgo_Dba.Get_Language(802) + ": " + lhostFile;
                                    STC_GLB.StsStrp_OK(pststp, lsMessage);
                                }
                            }
                        }
                    }
                }
            }
            // The mail record is written whenever at least one kind was selected, however many
            // files were actually downloaded.
            if (lsHensou != "")
            {
                Send_MailAddress(lsHensou);
            }

            // Closes the shared session, so a later server call needs connect_FTP.
            close_FTP();

            return ln_ans;
        }

        /// <summary>
        /// Installs staged DXF files. For 2D and 3D, every file under DllTmp, searched recursively,
        /// is copied one folder up under its real extension, and then the staging folder is
        /// deleted. get_AllLocalFiles creates a missing staging folder, so a kind with nothing
        /// staged ends with no copies and no folder.
        /// </summary>
        public void Copy_DXF_temp2real()
        {
            //2014/5/26　Ⅰ－１－②　地域別フォルダに変更
            string lspath = CM.get_currentDistrictCD();
            for (int i = 2; i <= 3; i++)
            {
                // Loop values 2 and 3 give "2D" and "3D".
                string lsKind = i.ToString() + "D";
                string localPath_DLL = Utils.PathCombine(Application.StartupPath, gs_pathDXF, lspath, lsKind, gs_pathDll);
                List<Ftp_FileInfo> hostFileInfo = new List<Ftp_FileInfo>();
                get_AllLocalFiles(localPath_DLL, ref hostFileInfo);

                for (int li = 0; li < hostFileInfo.Count; li++)
                {
                    // A file in a folder nested under DllTmp goes up one level from its own
                    // folder, not to the kind folder.
                    Move_parentFolder(hostFileInfo[li].fileName);
                }
                if (Directory.Exists(localPath_DLL))
                {
                    Directory.Delete(localPath_DLL, true);
                }
            }

        }

        /// <summary>
        /// Lists every file below root + PRG recursively and hashes each one. The table goes into
        /// aaaa.xxx in the temp folder when pb_makeXML is true. Any error, a repeated Path_ID
        /// included, returns false.
        /// </summary>
        public bool make_Hikaku_File(bool pb_makeXML, UnitConversion p_CU)
        {
            bool rs = true;
            try
            {
                string lInfo_Path = Utils._HostPath + gs_pathPRG;

                DirectoryInfo p_Directory = new DirectoryInfo(g_ftp, lInfo_Path);

                List<Ftp_FileInfo> p_FileList = new List<Ftp_FileInfo>();
                get_AllFiles(p_CU, p_Directory, ref p_FileList);
                Create_KakuninFile(pb_makeXML, "aaaa.xxx", p_FileList);
            }
            catch
            {
                rs = false;
            }

            return rs;
        }

        /**
         * DXFの比較用ファイルを作成する
         * */
        public bool Make_DXF_MD5File(string ps_District_CD, bool pb_makeXML, UnitConversion p_CU)
        {
            // The server folder is root + PRG/DXF/district/, listed recursively. The table goes to
            // LC_DXF_district.xxx, the local-side table Compare_DXFMD5File reads. Exceptions from
            // listing or writing reach the caller; otherwise the result is true.
            string lInfo_Path = Utils._HostPath + @"PRG/DXF/" + ps_District_CD + gs_DirSepa;                    //ftpｻｰﾊﾞのファルダ

            string lsHikaku = "LC_" + gs_pathDXF + "_" + ps_District_CD + "." + "xxx";

            DirectoryInfo p_Directory = new DirectoryInfo(g_ftp, lInfo_Path);

            List<Ftp_FileInfo> p_FileList = new List<Ftp_FileInfo>();
            get_AllFiles(p_CU, p_Directory, ref p_FileList);
            Create_KakuninFile(pb_makeXML, lsHikaku, p_FileList);
            return true;
        }

        /**
         * サーバ上のタイムスタンプチェックファイル更新
         * */
        public void Make_Host_MD5InfoFile(bool pb_makeXML, int pi_kind, UnitConversion p_CU)
        {
            // Only files directly in the kind's folder are hashed, and the table is saved as LC_
            // plus the kind's file name; an unknown kind gives an empty server path.
            string lInfo_Path = Get_ServerPath(pi_kind);

            DirectoryInfo p_Directory = new DirectoryInfo(g_ftp, lInfo_Path);
            List<Ftp_FileInfo> p_FileList = new List<Ftp_FileInfo>();
            get_FilesInfo(p_CU, p_Directory, ref p_FileList);
            string localFile = "LC_" + this.Get_MD5Info_FileName(pi_kind);
            Create_KakuninFile(pb_makeXML, localFile, p_FileList);
        }


        /**
           * サーバ上のフォルダごと全ファイルの取得
           * */
        private void get_AllFiles(UnitConversion p_CU, DirectoryInfo p_Directory, ref List<Ftp_FileInfo> pl_FileList)
        {

            // A folder that does not exist adds nothing. When p_CU is given, progress advances
            // once per file and once per subfolder; Calc_DXFFileNos passes null.
            if (p_Directory.Exists)
            {
                foreach (FileInfo file in p_Directory.GetFiles())
                {
                    if (p_CU != null) p_CU.IncreasePGB();
                    Ftp_FileInfo p_Info = new Ftp_FileInfo();
                    p_Info.fileName = file.FullName;
                    // Stamps use gs_DTfrm so that Make_MD5SourceID can cut them at fixed positions
                    // and Calc_DXFFileNos can read them as numbers.
                    p_Info.createDay = file.LastWriteTime.ToString(gs_DTfrm);
                    p_Info.fileSize = file.Length.ToString();
                    pl_FileList.Add(p_Info);
                }
                foreach (DirectoryInfo directory in p_Directory.GetDirectories())
                {
                    if (p_CU != null) p_CU.IncreasePGB();
                    // System.IO.FileInfo only parses the server path here, and its Directory.Name
                    // is the name of the folder that contains the subfolder. Subfolders found
                    // inside a folder named MlAddress are therefore not descended into, while that
                    // folder's own files are still listed.
                    System.IO.FileInfo lfi = new System.IO.FileInfo(directory.FullName);
                    if (lfi.Directory.Name != gs_MlAddress)  //メールパス除外
                    {
                        get_AllFiles(p_CU, directory, ref pl_FileList);
                    }
                }
            }
        }
        /**
         * サーバ上のフォルダ直下のファイルの取得
         * */
        private void get_FilesInfo(UnitConversion p_CU, DirectoryInfo p_Directory, ref List<Ftp_FileInfo> pl_FileList)
        {

            // Unlike get_AllFiles, there is no Exists check and no recursion; the literal format
            // equals gs_DTfrm.
            foreach (FileInfo file in p_Directory.GetFiles())
            {
                if (p_CU != null) p_CU.IncreasePGB();
                Ftp_FileInfo p_Info = new Ftp_FileInfo();
                p_Info.fileName = file.FullName;
                p_Info.createDay = file.LastWriteTime.ToString("yyyyMMddHHmmss");
                p_Info.fileSize = file.Length.ToString();
                pl_FileList.Add(p_Info);
            }
        }

        /**
         * ローカルのフォルダごと全ファイルの取得
         * */
        private void get_AllLocalFiles(string p_Directory, ref List<Ftp_FileInfo> pl_FileList)
        {

            // A missing folder is created, so the folder always exists once this method has run.
            if (!Directory.Exists(p_Directory))
            {
                Directory.CreateDirectory(p_Directory);
            }
            foreach (string file in Directory.GetFiles(p_Directory))
            {
                Ftp_FileInfo p_Info = new Ftp_FileInfo();
                p_Info.fileName = file;
                p_Info.createDay = File.GetLastWriteTime(file).ToString(gs_DTfrm);
                // fileSize holds the file name here; the callers of this method read only fileName
                // and createDay.
                p_Info.fileSize = Path.GetFileName(file);
                pl_FileList.Add(p_Info);
            }
            // Recursion adds files from every nested folder to the same list.
            foreach (string directory in Directory.GetDirectories(p_Directory))
            {
                get_AllLocalFiles(directory, ref pl_FileList);
            }
        }

        /**
         * サーバ上のファイルの比較用情報取得→ＸＭＬ保存
         * */

        private void Create_KakuninFile(bool pb_makeXml, string ps_LCFlName, List<Ftp_FileInfo> pl_FileList)
        {
            //　　送信データ確認用リストを
            DataTable lDT = this.Make_Datatable_Hikaku();

            // Each entry becomes one row, with the full name as Path_ID and the MD5 of the
            // Make_MD5SourceID string as Hikaku_ID. Path_ID is the primary key, so a repeated name
            // throws ConstraintException.
            foreach (Ftp_FileInfo xw1 in pl_FileList)
            {
                string lssId = Make_MD5SourceID(xw1);
                string lsHikakuId = Make_MD5(lssId);
                DataRow lw_dr = lDT.NewRow();
                lw_dr["Path_ID"] = xw1.fileName;
                lw_dr["Hikaku_ID"] = lsHikakuId;
                lDT.Rows.Add(lw_dr);
            }
            if (pb_makeXml)
            {
                // The old file is deleted first, then the table is written as XML into the temp
                // folder. When pb_makeXml is false, the table is only built and then dropped.
                string lWriteFilename = Get_Local_DLLPath(ps_LCFlName);
                File.Delete(lWriteFilename);
                lDT.WriteXml(lWriteFilename); //送信ファイル内容で確認用ファイル生成
            }
        }

        /**
         * 比較用テーブルの作成
         * */
        public DataTable Make_Datatable_Hikaku()
        {
            // WriteXml uses the table name Utils._HikakuName, and ReadXml into a table of this
            // same shape needs that name to load the rows. The Path_ID key is what lets the
            // compare methods look rows up with Rows.Find.
            DataTable dt = new DataTable(Utils._HikakuName);

            dt.Columns.Add("Path_ID", System.Type.GetType("System.String"));
            dt.Columns.Add("Hikaku_ID", System.Type.GetType("System.String"));
            dt.PrimaryKey = new DataColumn[] { dt.Columns["Path_ID"] };
            return dt;
        }

        /**
         * DXF用テーブルの作成
         * */
        private DataTable Make_Datatable_DXF()
        {
            //図面タイプ
            DataTable dt = new DataTable();
            // kind is 2 for 2D and 3 for 3D, and newFlag is 1 when the server copy is newer.
            // LastWrite keeps the server stamp as yyyyMMddHHmmss text for Dll_DXFFiles to apply.
            dt.Columns.Add("Path_ID", System.Type.GetType("System.String"));
            dt.Columns.Add("kind", System.Type.GetType("System.Int32"));
            dt.Columns.Add("newFlag", System.Type.GetType("System.Int32"));
            dt.Columns.Add("LastWrite", System.Type.GetType("System.String"));
            dt.PrimaryKey = new DataColumn[] { dt.Columns["Path_ID"] };
            return dt;
        }


        /// <summary>
        /// Mixes the name, size and stamp into one string. With createDay laid out as
        /// yyyyMMddHHmmss, the pieces are: seconds (12,2), full name, F, two-digit year and month
        /// (2,4), M, minutes (10,2), G, size, A, day (6,2), G&lt;, file name, &gt;, hour (8,2), C.
        /// A stamp shorter than 14 characters throws, and any change to this layout changes every
        /// hash, so all stored tables stop matching.
        /// </summary>
        private string Make_MD5SourceID(Ftp_FileInfo w_Info)
        {
            return (w_Info.createDay.Substring(12, 2) + w_Info.fileName +
                  "F" + w_Info.createDay.Substring(2, 4) + "M" + w_Info.createDay.Substring(10, 2) + "G" +
                   w_Info.fileSize + "A" + w_Info.createDay.Substring(6, 2) + "G<" + Path.GetFileName(w_Info.fileName) + ">" +
                                          w_Info.createDay.Substring(8, 2) + "C");
        }

        /// <summary>
        /// Encodes the string as UTF-8, hashes it with MD5, and returns the 16 bytes as 32
        /// lower-case hex characters using "x2", so a byte of 10 becomes "0a".
        /// </summary>
        private string Make_MD5(string ws_ID)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(ws_ID);
            MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();
            //ハッシュ値を求める
            byte[] bs = csp.ComputeHash(data);
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (byte b in bs)
            {
                result.Append(b.ToString("x2"));
            }
            return result.ToString();
        }

        /**
        * ローカルとサーバ上の比較用ファイルと比較
        * */
        public int Compare_MD5File(int pi_kind)
        {
            // Returns 0 when every host row has a local row with the same Hikaku_ID, and also when
            // either table is empty or its file is missing. Returns -2 at the first host path that
            // is absent locally, and -1 at the first differing hash. Local rows that are missing
            // from the host table are not counted.
            int li_Ans = 0;

            //　サーバ上の比較用ＤＢフィアル
            DataTable ld_dt_HL = Read_HikakuHostMD5(pi_kind);
            // The host table is the downloaded file without the LC_ prefix; the local table is the
            // LC_ file written by Make_Host_MD5InfoFile.
            if (ld_dt_HL.Rows.Count > 0)
            {
                //　ローカルの比較用ＤＢフィアル
                DataTable ld_dt_LC = this.Read_HikakuLocalMD5(pi_kind);
                if (ld_dt_LC.Rows.Count > 0)
                {
                    foreach (DataRow dr in ld_dt_HL.Rows)
                    {
                        DataRow DataRow = ld_dt_LC.Rows.Find(dr["Path_ID"].ToString());
                        if (DataRow == null) { li_Ans = -2; break; }
                        if (dr["Hikaku_ID"].ToString() != DataRow["Hikaku_ID"].ToString()) { li_Ans = -1; break; }
                    }
                }
            }
            return li_Ans;
        }
        /**
         * DXFの比較用ファイルと比較
         * */
        public int Compare_DXFMD5File(string ps_District_CD)
        {
            // Uses the same rules and codes as Compare_MD5File to compare DXF_district.xxx with
            // LC_DXF_district.xxx, except that host rows whose file name IsCompareFile rejects are
            // skipped.
            int li_Ans = 0;
            DataTable ld_dt_HL = Make_Datatable_Hikaku();

            string lsHikaku = gs_pathDXF + "_" + ps_District_CD + "." + "xxx";
            string lLocalPath = Get_Local_DLLPath(lsHikaku);
            if (File.Exists(lLocalPath))
            {
                ld_dt_HL.ReadXml(lLocalPath);
            }

            if (ld_dt_HL.Rows.Count > 0)
            {
                string lsHikaku_lc = "LC_" + gs_pathDXF + "_" + ps_District_CD + "." + "xxx";
                string lLocalPath_LC = Get_Local_DLLPath(lsHikaku_lc);
                if (File.Exists(lLocalPath_LC))
                {
                    DataTable ld_dt_LC = Make_Datatable_Hikaku();
                    ld_dt_LC.ReadXml(lLocalPath_LC);

                    if (ld_dt_LC.Rows.Count > 0)
                    {
                        foreach (DataRow dr in ld_dt_HL.Rows)
                        {
                            if (IsCompareFile(System.IO.Path.GetFileName(dr["Path_ID"].ToString())))
                            {
                                DataRow DataRow = ld_dt_LC.Rows.Find(dr["Path_ID"].ToString());
                                if (DataRow == null)
                                {
                                    li_Ans = -2;
                                    break;
                                }
                                if (dr["Hikaku_ID"].ToString() != DataRow["Hikaku_ID"].ToString())
                                {
                                    li_Ans = -1;
                                    break;
                                }

                            }
                        }
                    }
                }
            }

            return li_Ans;
        }


        /// <summary>
        /// Returns an empty table, with its key and name already set, when the file has not been
        /// downloaded.
        /// </summary>
        public DataTable Read_HikakuHostMD5(int pi_Kind)
        {
            DataTable ld_dt_HL = Make_Datatable_Hikaku();

            string localFile = this.Get_MD5Info_FileName(pi_Kind);
            string lLocalPath = Get_Local_DLLPath(localFile);
            if (File.Exists(lLocalPath))
            {
                ld_dt_HL.ReadXml(lLocalPath);
            }
            return ld_dt_HL;
        }
        public DataTable Read_HikakuLocalMD5(int pi_Kind)
        {
            DataTable ld_dt_LC = Make_Datatable_Hikaku();

            string localFile = "LC_" + this.Get_MD5Info_FileName(pi_Kind);
            string lLocalPath = Get_Local_DLLPath(localFile);
            if (File.Exists(lLocalPath))
            {
                ld_dt_LC.ReadXml(lLocalPath);
            }
            return ld_dt_LC;
        }

        /// <summary>
        /// Returns false for the host fingerprint file name and the maintenance file name, which
        /// leaves them out of DXF comparisons; the match is exact and case-sensitive on the bare
        /// file name.
        /// </summary>
        public bool IsCompareFile(string ps_Cmpfile)
        {
            string[] lsComp = new string[] { Utils._HikakuHostFile, Utils._MenteFile };
            bool lb_bl = true;
            foreach (string xs in lsComp)
            {
                if (ps_Cmpfile == xs)
                {
                    lb_bl = false;
                    break;
                }
            }
            return lb_bl;
        }

        /**
         * 2D,3Dファイル数を計算する
         * ***/
        public List<int[]> Calc_DXFFileNos(out DataTable pdt_DllDXF)
        {

            // Lists the server and local DXF files for 2D and 3D in the current district. It
            // returns two arrays, each indexed 0 for 2D and 1 for 3D: the server file counts, and
            // the counts of files that are newer on the server. pdt_DllDXF receives one row per
            // server file for Dll_DXFFiles.
            pdt_DllDXF = this.Make_Datatable_DXF();
            //2014/5/26　Ⅰ－１－②　地域別フォルダに変更
            string lspath = CM.get_currentDistrictCD();


            //サーバからリストを取得
            List<Ftp_FileInfo> hostFileInfo = new List<Ftp_FileInfo>();
            List<Ftp_FileInfo> pl_FileInfo = new List<Ftp_FileInfo>();

            string tmpKind = "2D";
            for (int i = 0; i < 2; i++)
            {
                if (i != 0)
                {
                    tmpKind = "3D";
                }
                // The server folder is root + PRG/DXF/district/ + 2D or 3D, and both kinds collect
                // into the same two lists.
                string hostPath = Utils._HostPath + gs_pathPRG + gs_DirSepa + gs_pathDXF + gs_DirSepa + lspath + gs_DirSepa + tmpKind;
                DirectoryInfo p_Directory = new DirectoryInfo(g_ftp, hostPath);
                get_AllFiles(null, p_Directory, ref hostFileInfo);

                //ローカル情報取得
                hostPath =
    Utils.PathCombine(Application.StartupPath, gs_pathDXF, lspath, tmpKind);
                get_AllLocalFiles(hostPath, ref pl_FileInfo);
            }

            int[] li_Ans = new int[2];
            int[] li_kousinAns = new int[2];

            foreach (Ftp_FileInfo xx in hostFileInfo)
            {
                //サーバファイルをDMDBに反映
                DataRow lw_dr = pdt_DllDXF.NewRow();
                lw_dr["Path_ID"] = xx.fileName;
                int ki_b = 0;
                //種類分け
                string ls1 = gs_pathDXF + gs_DirSepa + lspath + gs_DirSepa + "2D";
                // A file whose name does not contain DXF/district/2D is counted as 3D.
                if (xx.fileName.IndexOf(ls1) < 0)
                {
                    ki_b = 1;
                }
                li_Ans[ki_b]++;
                // The stored kind is 2 for 2D and 3 for 3D.
                lw_dr["kind"] = ki_b + 2;

                //存在チェック
                lw_dr["newFlag"] = 0;
                lw_dr["LastWrite"] = xx.createDay;
                //ファイルの作成日付比較
                long li_hostdatetime = STC_GLB.Cnvrt_long(0, xx.createDay);
                // get_CreateDay returns -1 when no matching local file exists.
                long li_localdatetime = get_CreateDay(pl_FileInfo, xx);
                {
                    // Dividing by 10000 drops minutes and seconds, turning yyyyMMddHHmmss into
                    // yyyyMMddHH, so only a difference of at least one hour counts. A missing
                    // local file gives -1 / 10000 = 0, which any valid host stamp exceeds, so that
                    // file is flagged as new.
                    li_hostdatetime = li_hostdatetime / 10000;
                    li_localdatetime = li_localdatetime / 10000;
                    if (li_hostdatetime > li_localdatetime) //サーバーが新しい
                    {
                        li_kousinAns[ki_b]++;
                        lw_dr["newFlag"] = 1;
                    }
                }
                // A repeated server path would break the Path_ID key and throw.
                pdt_DllDXF.Rows.Add(lw_dr);
            }
            return new List<int[]> { li_Ans, li_kousinAns };
        }
        /// <summary>
        /// Finds the local stamp for a server file by comparing the part of each name from DXF
        /// onward. The server part gets the real extension for zzz and is upper-cased. The local
        /// part has backslashes turned into slashes and is upper-cased too, so DXF/D/2D/A.zzz on
        /// the server matches DXF\D\2D\A.real locally. Returns the local stamp as a number, or -1
        /// when nothing matches. Both names must contain DXF, or Substring receives -1 and throws.
        /// </summary>
        private long get_CreateDay(List<Ftp_FileInfo> pl_LocalFileList, Ftp_FileInfo p_HostInfo)
        {
            long ln_datetime = -1;
            foreach (Ftp_FileInfo ld_drx1 in pl_LocalFileList)
            {
                //DXF配下までの名前
                int li_HL_infoFile_PathIndex = p_HostInfo.fileName.IndexOf(gs_pathDXF);
                string lswkHKName = p_HostInfo.fileName.Substring(li_HL_infoFile_PathIndex);
                //比較できるように拡張子変える
                string lswkExtension = this.serch_real_Extension(enm_Extension.zzz.ToString());
                lswkHKName = System.IO.Path.ChangeExtension(lswkHKName, "." + lswkExtension);

                //ローカルと比較できるように「\」の向きを「/」に書き換える
                string lswkHLName = ld_drx1.fileName.Substring(ld_drx1.fileName.IndexOf(gs_pathDXF)).Replace(Path.DirectorySeparatorChar, gc_DirSepa).ToUpper();
                if (lswkHLName == lswkHKName.ToUpper())
                {
                    ln_datetime = STC_GLB.Cnvrt_long(0, ld_drx1.createDay);
                    break;
                }
            }
            return ln_datetime;
        }

        /// <summary>
        /// Returns only the file name, without its folder, with the extension swapped by
        /// serch_real_Extension; C:\x\A.zzz becomes A with the Utils._extension entry for zzz. An
        /// extension that is not an enum name is kept.
        /// </summary>
        public string Change_realExtension(string ps_baseName)
        {
            System.IO.FileInfo lFileInfo = new System.IO.FileInfo(ps_baseName);
            string lsExtension = lFileInfo.Extension;
            string lsrealExtension = serch_real_Extension(lsExtension);
            return Path.ChangeExtension(lFileInfo.Name, "." + lsrealExtension);
        }

        /// <summary>
        /// Accepts an extension with or without a leading dot and compares it, lower-cased, against
        /// the enm_Extension names carrying the same dot. The matched enum's integer value indexes
        /// Utils._extension. When nothing matches, or the index falls outside that array, the input
        /// comes back unchanged.
        /// </summary>
        private string serch_real_Extension(string ps_bExtension)
        {
            string lsAns = ps_bExtension;
            int li_enIndex = -1;
            string lssDot = ".";
            if (ps_bExtension.IndexOf(lssDot) < 0)
            {
                lssDot = "";
            }
            foreach (enm_Extension xe1 in System.Enum.GetValues(typeof(enm_Extension)))
            {
                string lsExtension = System.Enum.GetName(typeof(enm_Extension), xe1);

                if (ps_bExtension.ToLower() == lssDot + lsExtension)
                {
                    li_enIndex = (int)xe1;
                    break;
                }
            }
            if (li_enIndex >= 0 && li_enIndex < Utils._extension.Length)
            {
                lsAns = Utils._extension[li_enIndex];
            }
            return lsAns;
        }

        //１つ上のフォルダにある同じ名前のファイルと入れ替える
        private void Move_parentFolder(string ps_fileName)
        {
            // The target is the parent of the staged file's folder, which is the kind folder when
            // the file sits directly in DllTmp, under the name with the real extension.
            string wsFilename = Change_realExtension(ps_fileName);
            System.IO.DirectoryInfo ldInfo = Directory.GetParent(ps_fileName);
            string wrPath = Utils.PathCombine(ldInfo.Parent.FullName, wsFilename);
            // Any existing target is deleted before the overwriting copy. The staged file stays
            // until Copy_DXF_temp2real deletes the staging folder.
            if (File.Exists(wrPath))
            {
                File.Delete(wrPath);
            }
            File.Copy(ps_fileName, wrPath, true);
        }

        /**
        * メールサーバに地域別DXFの見積依頼を送信
        * */
        private bool Send_MailAddress(string ps_DXF)
        {
            // Fields are tab-separated on a single line ending in CRLF. They are written in UTF-8
            // to a file named MAC address + current yyyyMMddHHmmss + .txt in the program folder.
            string ls_Esc = "\t";
            string ls_Ret = "\r\n";
            //現在日時と時間をYYYYMMDDhhmmss形式で取得
            string lsMac = Get_MacAdress();
            string lsfilename = lsMac + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            string lstmp = Utils.PathCombine(Application.StartupPath, lsfilename);
            StreamWriter lswFile = new System.IO.StreamWriter(lstmp, false, System.Text.Encoding.GetEncoding("utf-8"));

            lswFile.Write("Date : " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + ls_Esc);
            // Row 0 is read here before the row-count check further down, so _dtUserDefault must
            // already hold a row.
            string lsAddr = Utils._dtUserDefault.Rows[0]["your_mail"].ToString();
            lswFile.Write("Mail : " + lsAddr + ls_Esc);
            lswFile.Write("Mac address : " + lsMac + ls_Esc);
            lswFile.Write("VRF Version : " + GetVRFVersion() + ls_Esc);
            if (Utils._dtPrefernce.Rows.Count > 0)
            {
                lswFile.Write("Language : " + Utils._dtPrefernce.Rows[0]["Language"].ToString() + ls_Esc);
                string ter = "?";
                // District is written as ? when the preference table has no District column.
                if (Utils._dtPrefernce.Columns.Contains("District"))
                {
                    ter = Utils._dtPrefernce.Rows[0]["District"].ToString();
                }
                lswFile.Write("District : " + ter + ls_Esc);
                // Only the Culture entry of the OS information is included in the record.
                string[] lsInfo = get_OSVersion();
                if (lsInfo.Length > 2)
                {
                    lswFile.Write(lsInfo[2] + ls_Esc);
                }
            }
            if (Utils._dtUserDefault.Rows.Count > 0)
            {
                lswFile.Write("Company : " + Utils._dtUserDefault.Rows[0]["Company"].ToString() + ls_Esc);
                lswFile.Write("Name : " + Utils._dtUserDefault.Rows[0]["Staff"].ToString() + ls_Esc);
            }
            lswFile.Write("DXF : " + ps_DXF + ls_Ret);
            lswFile.Close();  //書き込むファイルを閉じる
            lswFile.Dispose();

            //アドレス帳に書き込む
            string lshost = Utils._HostPath + gs_MlAddress + gs_DirSepa + gs_pathDXF + gs_DirSepa + lsfilename;
            // Uploads to root + MlAddress/DXF/ + the file name over the current session, then
            // deletes the local file while ignoring a failed delete, and returns the upload
            // result.
            bool rt = SendFile(lshost, lstmp);

            try
            {
                File.Delete(lstmp);
            }
            catch { }
            return rt;
        }

        /**
         * FTPを使用してファイルをアップロードする
         */
        public bool SendFile(string ServerFile, string localPath)
        {
            // Needs a successful connect_FTP first, because the client comes from
            // g_CurrentDirectory; any error returns false.
            bool rs = true;
            try
            {
                System.IO.FileInfo p_FileInfo = new System.IO.FileInfo(localPath);
                FileInfo ftpFile = new FileInfo(g_CurrentDirectory.FtpClient, ServerFile);
                ftpFile.ReadFrom(p_FileInfo.FullName);
                g_CurrentDirectory.Refresh();
            }
            catch
            {
                rs = false;
            }

            return rs;
        }
        /** 
       * MACアドレスの取得
       *  複数のネットワークU接続のときはSYSTEMに一番近いアドレス
       */
        public string Get_MacAdress()
        {
            // Returns the MAC address of the first IP-enabled adapter that WMI
            // Win32_NetworkAdapterConfiguration reports, with colons and hyphens removed, so
            // 00:11:22:33:44:55 becomes 001122334455. Returns an empty string when no adapter is
            // enabled.
            string ls_MAC = "";
            ManagementObjectSearcher query = new ManagementObjectSearcher
            ("SELECT * FROM Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in query.Get())
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    ls_MAC = mo["MacAddress"].ToString();
                    ls_MAC = ls_MAC.Replace(":", string.Empty);
                    ls_MAC = ls_MAC.Replace("-", string.Empty);
                    break;
                }
            }
            return ls_MAC;
        }
        /// <summary>
        /// Reads the FileVersion of DesignSimulator.exe in the program folder, and returns an empty
        /// string when the file is absent.
        /// </summary>
        public static string GetVRFVersion()
        {

            string lsversion = "";
            string InstDrvName = "DesignSimulator.exe";
            string tmp = Path.Combine(Application.StartupPath, InstDrvName);
            if (File.Exists(tmp))
            {
                // 指定したファイル(ドライバ)から、バージョン情報を取得
                FileVersionInfo ver = FileVersionInfo.GetVersionInfo(tmp);
                if (ver != null) lsversion = ver.FileVersion;
            }
            return lsversion;
        }
        /// <summary>
        /// Returns four labelled strings: OS name with bitness, service pack, culture name, and a
        /// sample number in the current culture; group "," and decimal "." give Number: 123,456.00.
        /// Win32Windows leaves the OS name empty, and so do Win32NT versions not listed below.
        /// </summary>
        private string[] get_OSVersion()
        {
            #region  ＯＳバージョン
            string tmp = "";
            string retValue = "32bit";

            OperatingSystem osInfo = System.Environment.OSVersion;
            switch (osInfo.Platform)
            {
                case PlatformID.Win32NT:
                    switch (osInfo.Version.Major)
                    {
                        case 3:
                            switch (osInfo.Version.Minor)
                            {
                                case 0:
                                    tmp = "Windows NT 3";
                                    break;
                                case 1:
                                    tmp = "Windows NT 3.1";
                                    break;
                                case 5:
                                    tmp = "Windows NT 3.5";
                                    break;
                                case 51:
                                    tmp = "Windows NT 3.51";
                                    break;
                            }
                            break;
                        case 4:
                            switch (osInfo.Version.Minor)
                            {
                                case 0:
                                    tmp = "Windows NT 4.0";
                                    break;
                            }
                            break;
                        case 5:
                            switch (osInfo.Version.Minor)
                            {
                                case 0:
                                    tmp = "Windows 2000";
                                    break;
                                case 1:
                                    tmp = "Windows XP";
                                    break;
                                case 2:
                                    tmp = "Windows Server 2003";
                                    break;
                            }
                            break;
                        case 6:
                            switch (osInfo.Version.Minor)
                            {
                                case 0:
                                    tmp = "Windows Vista Or Windows Server 2008";
                                    break;
                                case 1:
                                    tmp = "Windows 7 Or Windows Server 2008 R2";
                                    break;
                                case 2:
                                    tmp = "Windows 8";
                                    break;
                            }
                            break;
                    }
                    break;
                case PlatformID.Win32S:
                    tmp = "Win32s";
                    break;
                case PlatformID.WinCE:
                    tmp = "Windows CE";
                    break;
                case PlatformID.Unix:
                    tmp = "Unix";
                    break;
                case PlatformID.Xbox:
                    tmp = "Xbox 360";
                    break;
                case PlatformID.MacOSX:
                    tmp = "Macintosh";
                    break;
                case PlatformID.Win32Windows:
                    break;
                default:
                    tmp = "（?????）";
                    break;
            }
            string pa = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            // A 32-bit process reports x86 here even on 64-bit Windows, where
            // PROCESSOR_ARCHITEW6432 is then set, so that second variable decides; any other first
            // value means a 64-bit OS.
            if (pa == null || pa == "x86")
            {
                string pa2 = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                //32bitOSと判定
                if (pa2 == null || pa2 == "x86")
                    retValue = "32Bit OS";
                else
                    retValue = "64Bit OS";
            }
            else
            {
                //64bitOSと判定
                retValue = "64Bit OS";
            }
            #endregion

            System.Globalization.CultureInfo lcInfo = System.Globalization.CultureInfo.CurrentCulture;
            string ls_ds = lcInfo.NumberFormat.NumberDecimalSeparator;
            string ls_gs = lcInfo.NumberFormat.NumberGroupSeparator;
            string[] LstrInfo = { "", "", "", "" };

            LstrInfo[0] = "OS: " + tmp + ",  " + retValue;
            LstrInfo[1] = "SP: " + System.Environment.OSVersion.ServicePack;
            LstrInfo[2] = "Culture: " + System.Globalization.CultureInfo.CurrentCulture.Name;
            LstrInfo[3] = "Number: 123" + ls_gs + "456" + ls_ds + "00";

            return LstrInfo;
        }
    }
}
