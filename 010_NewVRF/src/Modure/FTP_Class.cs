/*
 * Wraps one FTP client connection that downloads program data (database, image, help, DLL and DXF
 * drawing files) from a host tree under PRG into a local temp folder, and uploads small text
 * files. connect_FTP opens the shared g_ftp client and g_CurrentDirectory, and the receive, list,
 * upload and hash-listing methods all use that shared state, so connect_FTP must succeed first and
 * close_FTP must run before reconnecting with other settings. Up-to-date checks build an MD5 per
 * file from its path, size and timestamp, store the rows as keyed XML tables in the temp folder,
 * and compare a downloaded table against one built from a live host listing. DXF updates go
 * through a DllTmp subfolder: Calc_DXFFileNos flags newer host files, Dll_DXFFiles downloads them,
 * and Copy_DXF_temp2real moves them into place under their mapped extensions.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using NewVRF.ClsSTC_GLB;
using System.Collections.Generic;
using TKFP.IO;
using TKFP.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;
using FileInfo = TKFP.IO.FileInfo;
using DirectoryInfo = TKFP.IO.DirectoryInfo;

namespace NewVRF.Modure {

    ///---------------------------------------------------------------------
    /// <summary>
    ///     FTP_Class を表すクラス</summary>
    ///---------------------------------------------------------------------
    public class FTP_Class {
        //FTP_Class 定数定義        
        private string gs_hostPath = Utils._HostPath;
        /// <summary>
        /// Separator used when building FTP paths. The host root is joined with no separator added,
        /// so any trailing separator has to be part of Utils._HostPath itself.
        /// </summary>
        private string gs_DirSepa = "/";
        /// <summary>
        /// Char form of the same separator, used in get_CreateDay to turn local backslash paths
        /// into host-style paths before comparing them.
        /// </summary>
        private char gc_DirSepa = '/';
        private CommonModule CM = new CommonModule();

        /// <summary>
        /// Folder names under the host root. The ServerPath_* properties and Get_ServerPath join
        /// them as root + PRG + / + folder + /, so ServerPath_MDB gives root + "PRG/MDB_1/".
        /// </summary>
        private string gs_pathPRG = "PRG";
        private string gs_pathMDB = "MDB_1";
        private string gs_pathDXF = "DXF";
        private string gs_pathDll = "DllTmp";
        /// <summary>
        /// Name of the folder that get_AllFiles does not descend into, and the upload root that
        /// Send_MailAddress writes under.
        /// </summary>
        private string gs_MlAddress = "MlAddress2";
        private string gs_pathImage = "Image";
        private string gs_pathDLL = "DLL_1";
        private string gs_pathMDFV = "MDFV";
        private string gs_pathHELP = "HELP";
        private string gs_pathPDF = "PDF";
        /// <summary>
        /// Fourteen-digit format that Make_MD5SourceID and Calc_DXFFileNos cut by fixed digit
        /// positions, so changing it breaks both.
        /// </summary>
        private string gs_DTfrm = "yyyyMMddHHmmss";    // FTPから取得するファイルの作成日は「20023121201048」の判定

        //外で操作するプロパティ群
        public string ServerPath {
            get { return gs_hostPath; }
        }
        public string DirSepa {
            get { return gs_DirSepa; }
        }
        public string pathPRG {
            get { return gs_pathPRG; }
        }
        public string pathDXF {
            get { return gs_pathDXF; }
        }

        public string ServerPath_MDFV {
            // Folder holding the MD5 info files that Dll_DXF_MD5InfoFile and DLL_MD5InfoFile
            // download.
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDFV + gs_DirSepa; }
        }
        public string ServerPath_DLL {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathDLL + gs_DirSepa; }
        }
        public string pathDLL {
            get { return gs_pathDLL; }
        }
        public string ServerPath_HELP {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathHELP + gs_DirSepa; }
        }
        public string pathHELP {
            get { return gs_pathHELP; }
        }
        public string ServerPath_MDB {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDB + gs_DirSepa; }
        }
        public string pathMDB {
            get { return gs_pathMDB; }
        }

        public string ServerPath_Image {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathImage + gs_DirSepa; }
        }
        public string pathImage {
            get { return gs_pathImage; }
        }
        private bool gb_ssl = false;                                    // FTP SSL暗号化 TRUE:する　False:しない
        /// <summary>
        /// Only connect_FTP reads this flag, so a change takes effect only after close_FTP has
        /// cleared the current client and a new connection is made.
        /// </summary>
        public bool ssl { get { return gb_ssl; } set { gb_ssl = value; } }

        public string ServerPath_PDF {
            get { return gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathPDF + gs_DirSepa; }
        }

        // FTP接続変数
        private IFtpLogon g_logon;
        /// <summary>
        /// Shared client, where null means not connected. connect_FTP sets it, and both close_FTP
        /// and a failed connect reset it to null.
        /// </summary>
        private FtpClient g_ftp;
        /// <summary>
        /// Set only after a successful Connect. SendFile reaches the FTP client through this object
        /// instead of through g_ftp.
        /// </summary>
        private DirectoryInfo g_CurrentDirectory;

        /// <summary>
        /// FTPクラス初期化
        /// </summary>
        /// <returns>bool</returns>
        public bool connect_FTP()
        {
            // A live client is reused as is, without re-testing the link. A change to SSL or to
            // the server therefore needs close_FTP first.
            if (g_ftp != null) {
                // FTP起動中は処理を行わない。
                // 共通FTP処理を行う前には、close_FTP() を実施すること。
                return true;
            }

            bool bReturn = true;

            // Stays empty unless the first entry of database config set 3 is non-empty. An empty
            // name is passed to FtpClient unchanged, and the Connect below then decides the
            // result.
            string serverName = "";
            // FTPサーバの取得（データベースから取得)
            string[] wsFTP = STC_GLB.mgo_Dba.Get_DBConfig(3);
            if (wsFTP[0] != "") {
                serverName = wsFTP[0];
            }

            // ftp接続インスタンス生成
            g_logon = new BasicFtpLogon(Utils._Userid, Utils._Pass);
            // Control port 21, passive mode and Unix-style list parsing. The three 60 values set
            // the list cache, file-system cache and timeout intervals in the library's own units.
            g_ftp = new FtpClient(g_logon, serverName, 21);
            g_ftp.ConnectionMode = ConnectionModes.Passive;
            g_ftp.ListType = ListType.Unix;
            g_ftp.ListCacheValidityInterval = 60;
            g_ftp.FileSystemCacheValidityInterval = 60;
            g_ftp.TimeOutInterval = 60;
            // Unixファイルシステム用のリスト解析オブジェクトを指定する。 
            g_ftp.ListDataLoader = new UnixListDataLoader();

            // SSL通信を行う場合
            if (gb_ssl) {
                // Applies only when ssl was set before this call: AUTH negotiation, plus
                // encryption of both file transfers and list transfers.
                g_ftp.AuthenticationProtocol = AuthenticationProtocols.AUTH;
                g_ftp.IsFileTransferEncrypted = true;
                g_ftp.IsListTransferEncrypted = true;
            }

            try {
                bReturn = true;
                // データベースに登録されたPassWord,UserNameでSERVERに接続する。
                if (g_ftp.Connect()) {
                    // ftpで接続成功したらディレクトリ情報を取得する。
                    bReturn = true;
                    // Root directory object used later by SendFile. It is created only when
                    // Connect returns true.
                    g_CurrentDirectory = new DirectoryInfo(g_ftp, gs_hostPath);
                }
                else {
                    bReturn = false;
                }
            }
            catch {
                bReturn = false;
            }
            // Dropping the client on any failure lets the next connect_FTP try again, instead of
            // returning the early true at the top.
            if (!bReturn) {
                g_ftp = null;
            }
            return bReturn;
        }

        private void ftp_CertificateValidation(object sender, CertificateValidationArgs e) {
            e.Cancel = false;
        }

        /// <summary>
        /// FTPクラス破棄
        /// </summary>
        public void close_FTP() {
            if (g_ftp == null) {
                return;
            }
            // Shortens the timeout to 1 before Close, down from the 60 set at connect, so closing
            // is not held by the longer interval.
            g_ftp.TimeOutInterval = 1;
            g_ftp.Close();
            // Nulling the field is what lets connect_FTP build a fresh client next time.
            g_ftp = null;
        }

        //FTPで指定したファイルが存在するかどうかを調べる。
        public bool IsFileExist(string serverPath) {
            // Returns false both when the file is absent and when querying it throws, so callers
            // cannot tell a missing file from a failed query.
            bool bReturn = true;
            FileInfo testFile = new FileInfo(g_ftp, serverPath);
            try {
                //対象のファイルが存在しなかったらエラーを返す。
                if (testFile.Exists == false) {
                    bReturn = false;
                }
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Queries existence first, then downloads through a new FileInfo and overwrites localPath.
        /// False means the file is missing or the transfer failed. This costs one more server query
        /// than ReceiveFile_ExistNoCheck.
        /// </summary>
        public bool ReceiveFile(string serverPath, string localPath) {
            bool bReturn = true;
            try {
                //対象のファイルが存在すると処理を行う。
                if (IsFileExist(serverPath)) {
                    FileInfo testFile = new FileInfo(g_ftp, serverPath);
                    testFile.CopyTo(localPath, true);
                }
                else {
                    bReturn = false;
                }
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Same download without the existence query; a failed transfer surfaces as an exception
        /// that is caught into false. Dll_DXFFiles uses this because its paths come from a host
        /// listing made just before.
        /// </summary>
        public bool ReceiveFile_ExistNoCheck(string serverPath, string localPath) {
            bool bReturn = true;
            try {
                FileInfo testFile = new FileInfo(g_ftp, serverPath);
                testFile.CopyTo(localPath, true);
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// MDBファイルの受信
        /// </summary>
        /// <param name="wdtPrefernce">[Prefernce]の空間格納場所</param>
        /// <returns></returns>
        public bool Server_MDB_DLL(DataTable wdtPrefernce) {
            bool bReturn = true;
            // The Destination value of the first preference row picks the database name. These
            // lookups run before the try, so an empty table or an index outside Utils._MDBName
            // throws to the caller. For example, a name "VRF_X" becomes "X" + "." + the mmm enum
            // name.
            int wi = STC_GLB.Cnvrt_int(0, wdtPrefernce.Rows[0]["Destination"].ToString());
            string gstMdbFileName = Utils._MDBName[wi].Replace("VRF_", "") + "." + (enm_Extension.mmm.ToString());
            try {
                string serverFile = "";
                string clientPath = "";
                //２．１０３　ＭＤＢのコピーとオープンが同時に起動しているのでここで防ぐ為に　Deleteが理解しない
                clientPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
                if (Directory.Exists(clientPath)) {
                    Directory.Delete(clientPath, true);
                }
                //ローカルフォルダの作成
                Utils.CreateFoler(clientPath);

                if (gstMdbFileName != "") {
                    //Ftpサーバのファイル名の作成
                    serverFile = gs_hostPath + gs_pathPRG + gs_DirSepa + gs_pathMDB + gs_DirSepa + gstMdbFileName;
                    //クライアントファイル名作成
                    clientPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, gstMdbFileName);
                    if (ReceiveFile(serverFile, clientPath) == false) {
                        bReturn = false;
                    }
                }
                //DLLフォルダのリストを受け取る。
                if (bReturn) {
                    // Runs only after the database download worked. DLL_ImageFolderFiles yields
                    // true in both of its outcomes, so a failed image download does not fail this
                    // method.
                    bReturn = DLL_ImageFolderFiles();
                }
            }
            catch {
                bReturn = false;
            }
            finally {
                //FTPのクローズ
                close_FTP();
            }

            // close_FTP has already run in the finally block, so callers must call connect_FTP
            // again before any further transfer.
            return bReturn;
        }
        /// <summary>
        /// DLLフォルダ内部のファイル一覧のダウンロード
        /// </summary>
        /// <returns>丘比プログラムでは不要なので、常にTrue</returns>
        private bool DLL_ImageFolderFiles() {
            // Downloads <district code>.<zzz enum name> from PRG/Image/ into the temp folder. A
            // failed download also leaves the flag true.
            bool b_DLLImage_ReturnCode = true;

            // ServerPath to TEMP
            string[] clientFolder = new string[] { gs_pathImage, "", "", "" };
            string hikaku_clientfilename = CM.get_currentDistrictCD() + "." + (enm_Extension.zzz.ToString());

            // With {Image, "", "", ""} the blank segments are skipped, which gives root +
            // "PRG/Image/".
            string hikaku_serverFilename = Get_ServerPath(clientFolder) + hikaku_clientfilename;
            //ローカルフォルダの作成
            string hikaku_localFilename = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, hikaku_clientfilename);
            if (ReceiveFile(hikaku_serverFilename, hikaku_localFilename) == false) {
                b_DLLImage_ReturnCode = true;
            }

            return b_DLLImage_ReturnCode;
        }
        /// <summary>
        /// Joins the non-blank segments, each followed by the separator, under root + PRG/. For
        /// example, {"DXF", "13", "", "2D"} gives root + "PRG/DXF/13/2D/". Segments that are only
        /// whitespace count as blank.
        /// </summary>
        private string Get_ServerPath(string[] ps_Path) {
            string ls_CLientPath = "";
            for (int i = 0; i < ps_Path.Length; i++) {
                if (ps_Path[i].Trim() != "") {
                    ls_CLientPath += ps_Path[i] + gs_DirSepa;
                }
            }

            return Utils._HostPath + gs_pathPRG + gs_DirSepa + ls_CLientPath;
        }

        /// <summary>
        /// Kinds 1 to 4 map to the MDB, Image, HELP and DLL folders, the same numbering
        /// Get_MD5Info_FileName uses. Any other value returns an empty string.
        /// </summary>
        public string Get_ServerPath(int pi_kind) {
            string ls_path = "";
            switch (pi_kind) {
                case 1:
                    ls_path = ServerPath_MDB;
                    break;
                case 2:
                    ls_path = ServerPath_Image;
                    break;
                case 3:
                    ls_path = ServerPath_HELP;
                    break;
                case 4:
                    ls_path = ServerPath_DLL;
                    break;
            }
            return ls_path;
        }

        /// <summary>
        /// Lists only the immediate subdirectories of ps_Path, as full names in column xDir. Any
        /// error leaves the table empty but with its column, so callers see zero rows rather than
        /// an exception.
        /// </summary>
        private DataTable getHostFTP_Folder(string ps_Path) {
            DataTable dt_HostFolder = new DataTable();
            dt_HostFolder.Columns.Add("xDir", typeof(string));

            try {
                string ws_path = ps_Path;
                //Ftpサーバの情報をDirectoryInfo変数に格納する。
                DirectoryInfo ll_CurrentDirectory = new DirectoryInfo(g_ftp, ws_path);

                foreach (DirectoryInfo ll_Directory in ll_CurrentDirectory.GetDirectories()) {
                    DataRow dr = dt_HostFolder.NewRow();
                    dr["xDir"] = ll_Directory.FullName;
                    dt_HostFolder.Rows.Add(dr);
                }
            }
            catch {
                dt_HostFolder.Clear();
            }
            return dt_HostFolder;
        }

        /// <summary>
        /// Lists the immediate files only, with no recursion. Unlike getHostFTP_Folder, listing
        /// errors propagate to the caller.
        /// </summary>
        private DataTable get_HostFolderFiles(DirectoryInfo pf_CurrentDirectory) {
            DataTable dt = new DataTable();
            dt.Columns.Add("xFile", typeof(string));

            foreach (FileInfo fi in pf_CurrentDirectory.GetFiles()) {
                DataRow dr = dt.NewRow();
                dr["xFile"] = fi.FullName;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Mirrors one host folder into temp: the same segments name both the host path and the
        /// local folder, which Get_LocalPath creates. Files named exactly thumbs.db (case-sensitive
        /// compare) are skipped. The first failed download ends the loop with false, and files
        /// already copied stay in place.
        /// </summary>
        private bool FTP_FolderCopy(string[] ps_Path) {
            bool bReturn = true;
            string ServerPath = "";
            // Runs outside the try, so an array with fewer than four segments throws to the
            // caller.
            string LocalPath = Get_LocalPath(ps_Path);

            try {
                ServerPath = Get_ServerPath(ps_Path);
                DirectoryInfo ll_CurrentDirectory = new DirectoryInfo(g_ftp, ServerPath);

                foreach (DataRow dr in get_HostFolderFiles(ll_CurrentDirectory).Rows) {
                    ServerPath = dr["xFile"].ToString();
                    string fileName = Path.GetFileName(ServerPath);
                    if (fileName != "thumbs.db") {
                        string localPath = Utils.PathCombine(LocalPath, fileName);
                        if (ReceiveFile(ServerPath, localPath) == false) {
                            bReturn = false;
                            break;
                        }
                    }
                }
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// Clientフォルダを構築する
        /// </summary>
        /// <param name="ps_Path"></param>
        /// <returns></returns>
        private string Get_LocalPath(string[] ps_Path) {
            // Needs at least four segments. Blank segments are passed to Utils.PathCombine as they
            // are, and the resulting folder is created on every call.
            string ls_CLientPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb, ps_Path[0], ps_Path[1], ps_Path[2], ps_Path[3]);
            Utils.CreateFoler(ls_CLientPath);
            return ls_CLientPath;
        }

        /// <summary>
        /// DllImagesの更新に入る
        /// </summary>
        /// <returns></returns>
        private string Get_Local_DLLPath(string ps_File) {

            // Every MD5 info file and hash table lives directly in the temp folder. The folder is
            // created on demand, so readers and writers need no separate setup.
            string ls_ClientPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            Utils.CreateFoler(ls_ClientPath);
            ls_ClientPath = Utils.PathCombine(ls_ClientPath, ps_File);
            return ls_ClientPath;
        }
        /// <summary>
        /// 強制終了していた場合temp領域が不要になるので、削除する。
        /// </summary>
        public void Delete_DLLTempFolder() {

            // Removes the temp folder with everything in it, including downloaded databases and
            // MD5 info files. A missing folder leaves nothing to do.
            string ls_ClientPath = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            if (Directory.Exists(ls_ClientPath)) {
                Directory.Delete(ls_ClientPath, true);
            }
        }

        /// <summary>
        /// FTPサーバに接続しているかどうか
        /// </summary>
        /// <returns>
        /// 0 : FTP接続中
        /// -1：FTP未接続
        /// 1 : FTP接続中からのメンテナンス完了通知
        /// 2 : FTP接続中からのメンテナンス移動時、システムエラー
        /// 3 : 接続失敗の為、管理者よりパスコードを受け取る必要がある。
        /// </returns>
        public int Connect_FTPServer() {
            // 0 is also the result for a supervisor, who skips every maintenance-file check, and
            // for others when the underscore-prefixed file exists. The connection stays open in
            // every case except a failed connect.
            int li_returnCode = 0;
            if (connect_FTP()) {
                bool bSuperviserID = CM.IsSuperviser();
                //メンテンファイルを受信する。
                string ws_servverFile = ServerPath + Utils._MenteFile;
                if (bSuperviserID == false) {
                    //指定したフォルダにパスコードファイルが存在するかどうか
                    if (IsFileExist(ws_servverFile)) {
                        // Saved into the startup folder rather than the temp folder, so
                        // Delete_DLLTempFolder and Server_MDB_DLL do not remove it.
                        string ws_Dir = Path.Combine(Application.StartupPath, Utils._MenteFile);
                        if (ReceiveFile(ws_servverFile, ws_Dir)) {
                            //メンテンファイルは存在するので　メンテンスステップ１
                            li_returnCode = 1;
                        }
                        else {
                            // メンテンスステップ２ファイルが異常
                            li_returnCode = 2;
                        }
                    }
                    else {
                        // The fallback puts an underscore between the root and the same file name.
                        // 3 is returned only when neither file exists.
                        ws_servverFile = ServerPath + "_" + Utils._MenteFile;
                        if (IsFileExist(ws_servverFile) == false) {
                            li_returnCode = 3;
                        }
                    }
                }
            }
            else {
                //接続失敗
                li_returnCode = -1;
            }
            return li_returnCode;
        }

        /// <summary>
        /// ・でDLLが最新かどうかを調べる時に使用する
        /// </summary>
        /// <returns></returns>
        public int Dll_DXF_MD5InfoFile(string ps_District_CD) {
            // Downloads DXF_<district>.xxx from the MDFV folder into temp for Compare_DXFMD5File.
            // Returns 0 on success, -2 when the download failed and -1 when there is no
            // connection. The connection stays open afterwards.
            int bReturn = 0;
            if (connect_FTP()) {

                string ws_hostFile = gs_pathDXF + "_" + ps_District_CD + ".xxx";
                string ws_serverFile = ServerPath_MDFV + ws_hostFile;
                string ws_localFile = Get_Local_DLLPath(ws_hostFile);
                // Deleting first means a failed download leaves no older copy behind.
                // Compare_DXFMD5File then reads an empty table and reports 0.
                File.Delete(ws_localFile);

                if (ReceiveFile(ws_serverFile, ws_localFile)) {
                    bReturn = 0;
                }
                else {
                    bReturn = -2;
                }
            }
            else {
                //接続失敗
                bReturn = -1;
            }
            return bReturn;
        }

        /// <summary>
        /// ・でDLLが最新かどうかを調べる時に使用する
        /// </summary>
        /// <returns></returns>
        public int DLL_MD5InfoFile(int pi_kind) {
            // Same flow as Dll_DXF_MD5InfoFile, for kinds 1 to 4. The paths are built before
            // connecting, and the downloaded file is the one Read_HikakuHostMD5 reads later.
            string ws_hostFile = Get_MD5Info_FileName(pi_kind);
            string ws_serverFile = ServerPath_MDFV + ws_hostFile;
            string ws_localFile = Get_Local_DLLPath(ws_hostFile);
            int bReturn = 0;
            if (connect_FTP()) {
                // Removing the old copy first keeps a failed download from leaving stale rows for
                // Compare_MD5File.
                File.Delete(ws_localFile);
                if (ReceiveFile(ws_serverFile, ws_localFile)) {
                    bReturn = 0;
                }
                else {
                    bReturn = -2;
                }
            }
            else {
                //接続失敗
                bReturn = -1;
            }
            return bReturn;
        }

        /// <summary>
        /// Base names of the per-kind MD5 info files. The downloaded copy uses this name and the
        /// locally built one adds an LC_ prefix. Kinds outside 1 to 4 give an empty string.
        /// </summary>
        public string Get_MD5Info_FileName(int pi_kind) {
            string ls_return = "";
            switch (pi_kind) {
                case 1:
                    ls_return = "MDB_1.xxx";
                    break;
                case 2:
                    ls_return = "IMAGE.xxx";
                    break;
                case 3:
                    ls_return = "HELP.xxx";
                    break;
                case 4:
                    ls_return = "DLL_1.xxx";
                    break;
            }

            return ls_return;
        }

        /// <summary>
        /// CLIENT側DLL_DXFの2D,3Dのすべてを削除する。
        /// </summary>
        /// <param name="pi_kind">処理すべき、２D,３D区分　２D：１　３D：２</param>
        public void delete_DXF_AllFiles_Local(int pi_kind) {

            // Loop index 0 tests bit 1 (2D) and index 1 tests bit 2 (3D), so pi_kind 3 handles
            // both. Only files directly in DXF/<district>/<2D|3D> are deleted; subfolders, DllTmp
            // included, are left alone. Files that fail to delete are skipped silently.
            string ws_district = CM.get_currentDistrictCD();
            string ws_direct = "2D";
            //データによる処理
            for (int i = 0; i < 2; i++) {
                // 2D : bit0 & 1 ,3D : bit2 & 2
                if ((pi_kind & (i + 1)) == (i + 1)) {
                    ws_direct = "2D";
                    if ((i + 1) == 2) {
                        ws_direct = "3D";
                    }

                    // DllTmp空判定
                    string ws_serverPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, ws_district, ws_direct, gs_pathDll);

                    // A DllTmp that holds files is taken as the sign that downloads are waiting.
                    // Only then are the current files of that folder cleared.
                    if (Directory.Exists(ws_serverPath) && Directory.GetFiles(ws_serverPath).Length != 0) {
                        //ローカルフォルダの作成
                        ws_serverPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, ws_district, ws_direct);

                        if (Directory.Exists(ws_serverPath)) {
                            foreach (string seriveFile in Directory.GetFiles(ws_serverPath)) {
                                try {
                                    File.Delete(seriveFile);
                                }
                                catch {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CLIENT側の更新したいDXFファイルのRECEIVE処理
        /// </summary>
        /// <param name="p_UC"></param>
        /// <param name="pi_kind">処理すべき、２D,３D区分　２D：１　３D：２</param>
        /// <param name="pi_onlyNew">全件取得：０　新規のみ取得：１</param>
        /// <returns></returns>
        public int Dll_DXFFiles(UnitConversion p_UC, int pi_kind, int pi_onlyNew, StatusStrip pststp, DataTable pdt_hostFiles) {

            // Returns 0 in every path shown; progress and per-file results go to p_UC and the
            // status strip instead. pdt_hostFiles comes from Calc_DXFFileNos, whose kind column
            // holds 2 for 2D and 3 for 3D, hence the i + 1 match below.
            int iReturn = 0;
            string ws_info = "";
            string ws_sendDXF = "";
            string ws_district = CM.get_currentDistrictCD();
            //データによる処理 
            for (int i = 1; i <= 2; i++) {
                // Bit 1 selects 2D and bit 2 selects 3D. ws_sendDXF records what was processed:
                // pi_kind 1 gives "2D,", 2 gives "3D" and 3 gives "2D,3D".
                if ((pi_kind & i) == i) {
                    string ws_direct = "2D";
                    if (i == 1) {
                        ws_sendDXF = ws_direct + ",";
                    }
                    else {
                        ws_direct = "3D";
                        ws_sendDXF += ws_direct;
                    }
                    // 強制の為、LOCAL領域削除
                    string ws_localPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, ws_district, ws_direct, gs_pathDll);
                    // DllTmp is wiped and recreated on every run, so it holds only this run's
                    // downloads when Copy_DXF_temp2real later moves them.
                    if (Directory.Exists(ws_localPath)) {
                        Directory.Delete(ws_localPath, true);
                    }
                    // ローカルフォルダ作成
                    Directory.CreateDirectory(ws_localPath);

                    // pathName格納
                    foreach (DataRow dr in pdt_hostFiles.Rows) {
                        // Compared as strings, so the int kind 2 or 3 matches "2" or "3".
                        if (dr["kind"].ToString() == ((i + 1).ToString())) {
                            bool bCheck = true;
                            // With pi_onlyNew non-zero, only rows that Calc_DXFFileNos flagged new
                            // are fetched; with 0, every row of the kind is fetched.
                            if (pi_onlyNew != 0 && dr["newFlag"].ToString() != "1") {
                                bCheck = false;
                            }
                            if (bCheck) {
                                // Path_ID is the full host path; only its file name is used inside
                                // DllTmp.
                                string ws_serverFile = dr["Path_ID"].ToString();
                                string ws_filename = Path.GetFileName(dr["Path_ID"].ToString());
                                string ws_loadPath = Utils.PathCombine(ws_localPath, ws_filename);

                                if (ReceiveFile_ExistNoCheck(ws_serverFile, ws_loadPath)) {
                                    p_UC.IncreasePGB();
                                    ws_info = (STC_GLB.mgo_Dba.Get_Language(795) + ": " + ws_filename);
                                    STC_GLB.StsStrp_OK(pststp, ws_info);
                                    if (File.Exists(ws_loadPath)) {
                                        // The host timestamp is parsed with the 14-digit format
                                        // and copied onto the downloaded file, which is the time
                                        // get_CreateDay later compares. A MinValue result leaves
                                        // the file time unchanged, and a failing set is ignored.
                                        DateTime dt = Utils.Cnvrt_DateType(dr["LastWrite"].ToString(), gs_DTfrm);
                                        //クライアント側でサーバの日付に朝合わせ  
                                        if (dt != DateTime.MinValue) {
                                            try {
                                                File.SetLastWriteTime(ws_loadPath, dt);
                                            }
                                            catch {
                                            }
                                        }
                                    }
                                }
                                else {
                                    ws_info = (STC_GLB.mgo_Dba.Get_Language(802) + ": " + ws_filename);
                                    STC_GLB.StsStrp_OK(pststp, ws_info);
                                }
                            }
                        }
                    }
                }
            }
            // A notice file is uploaded only when at least one kind was selected. The connection
            // is closed afterwards, so callers must reconnect before further transfers.
            if (ws_sendDXF != "") {
                Send_MailAddress(ws_sendDXF);
            }

            //FTPのクローズ
            close_FTP();

            return iReturn;
        }

        /// <summary>
        /// 通常DXFフォルダへの反映（２DLLフォルダから適切なフォルダへ） 
        /// </summary>
        public void Copy_DXF_temp2real() {
            //メモリに格納した一覧から、格納
            string ws_district = CM.get_currentDistrictCD();

            // i of 2 and 3 gives the folder names 2D and 3D. Each file found under DllTmp is
            // copied one level up under its mapped extension, and then DllTmp is deleted.
            // get_AllLocalFiles creates DllTmp if it is missing.
            for (int i = 2; i <= 3; i++) {
                string ld_dir = i.ToString() + "D";
                string ws_clientPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, ws_district, ld_dir, gs_pathDll);
                List<Ftp_FileInfo> fil_localFileList = new List<Ftp_FileInfo>();
                get_AllLocalFiles(ws_clientPath, ref fil_localFileList);
                for (int j = 0; j < fil_localFileList.Count; j++) {
                    Move_parentFolder(fil_localFileList[j].fileName);
                }
                //DllTmpフォルダを削除
                if (Directory.Exists(ws_clientPath)) {
                    Directory.Delete(ws_clientPath, true);
                }
            }
        }


        /// <summary>
        /// 管理者サーバ側のファイル名と入力時間、ファイルサイズ、拡張子情報から 整合確認用ファイル作成
        /// </summary>
        /// <param name="pb_makeXML">TRUE:XMLファイルを作成する</param>
        /// <param name="p_CU"></param>
        /// <returns></returns>
        public bool make_Hikaku_File(bool pb_makeXML, UnitConversion p_CU) {
            // Walks the whole host PRG tree, except folders that get_AllFiles skips. When
            // pb_makeXML is true, it writes the hash table to aaaa.xxx in temp. Any listing error
            // returns false.
            bool bReturn = true;
            try {
                string ws_serverPath = Utils._HostPath + gs_pathPRG;
                DirectoryInfo ll_Directory = new DirectoryInfo(g_ftp, ws_serverPath);
                List<Ftp_FileInfo> fil_HostFileList = new List<Ftp_FileInfo>();
                get_AllFiles(p_CU, ll_Directory, ref fil_HostFileList);

                Create_KakuninFile(pb_makeXML, "aaaa.xxx", fil_HostFileList);
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// 指定地区のMD5確認情報ファイルを作成する
        /// </summary>
        /// <param name="ps_District_CD"></param>
        /// <param name="pb_makeXML"></param>
        /// <param name="p_CU"></param>
        /// <returns></returns>
        public bool Make_DXF_MD5File(string ps_District_CD, bool pb_makeXML, UnitConversion p_CU) {
            // Builds LC_DXF_<district>.xxx from a recursive host listing of PRG/DXF/<district>/.
            // This is the local side that Compare_DXFMD5File matches against the downloaded
            // DXF_<district>.xxx. Errors propagate; otherwise true is returned.
            string ws_serverPath = Utils._HostPath + "PRG/DXF/" + ps_District_CD + gs_DirSepa;
            string ws_hostFile = "LC_" + gs_pathDXF + "_" + ps_District_CD + ".xxx";
            DirectoryInfo ll_Directory = new DirectoryInfo(g_ftp, ws_serverPath);
            List<Ftp_FileInfo> fil_HostFileList = new List<Ftp_FileInfo>();
            get_AllFiles(p_CU, ll_Directory, ref fil_HostFileList);
            Create_KakuninFile(pb_makeXML, ws_hostFile, fil_HostFileList);
            return true;
        }

        /// <summary>
        /// 指定区分のMD5確認情報ファイルを作成する
        /// </summary>
        /// <param name="pb_makeXML"></param>
        /// <param name="pi_kind"></param>
        /// <param name="p_CU"></param>
        public void Make_Host_MD5InfoFile(bool pb_makeXML, int pi_kind, UnitConversion p_CU) {
            // Lists the kind's folder without recursion and writes the result to LC_ plus the
            // kind's info name, which Read_HikakuLocalMD5 reads.
            string ws_path = Get_ServerPath(pi_kind);
            DirectoryInfo ll_Directory = new DirectoryInfo(g_ftp, ws_path);
            List<Ftp_FileInfo> fil_HostFileList = new List<Ftp_FileInfo>();
            get_FilesInfo(p_CU, ll_Directory, ref fil_HostFileList);

            string ws_hostFile = "LC_" + Get_MD5Info_FileName(pi_kind);
            Create_KakuninFile(pb_makeXML, ws_hostFile, fil_HostFileList);
        }

        /// <summary>
        /// p_CUはPRGに対しては呼ばない処理だが、はずすと怖いので。
        /// </summary>
        /// <param name="p_CU"></param>
        /// <param name="p_Directory"></param>
        /// <param name="pl_FileList"></param>
        private void get_AllFiles(UnitConversion p_CU, DirectoryInfo p_Directory, ref List<Ftp_FileInfo> pl_FileList) {
            // サブフォルダ含めたファイル一覧の作成
            if (p_Directory.Exists == true) {
                //登録ファイル情報よる処理
                foreach (FileInfo fil_InfoFTP in p_Directory.GetFiles()) {
                    // Recursive host listing: each folder's files first, then its subfolders. When
                    // p_CU is given, the progress bar advances once per file and once per
                    // subfolder.
                    if (p_CU != null) {
                        p_CU.IncreasePGB();
                    }
                    // The timestamp uses the 14-digit format so that Make_MD5SourceID and
                    // Calc_DXFFileNos can cut it by position. fileSize holds the byte length as
                    // text.
                    Ftp_FileInfo ll_Info = new Ftp_FileInfo {
                        fileName = fil_InfoFTP.FullName,
                        createDay = fil_InfoFTP.LastWriteTime.ToString(gs_DTfrm),
                        fileSize = fil_InfoFTP.Length.ToString()
                    };
                    pl_FileList.Add(ll_Info);
                }

                //配下ディレクトリの取得から再帰呼出し
                foreach (DirectoryInfo ll_Directory in p_Directory.GetDirectories()) {
                    if (p_CU != null) {
                        p_CU.IncreasePGB();
                    }
                    // The name compared with gs_MlAddress is whatever System.IO derives from the
                    // subfolder's full path string. On a match, the recursion does not descend
                    // into that subfolder.
                    System.IO.FileInfo file = new System.IO.FileInfo(ll_Directory.FullName);
                    if (file.Directory.Name != gs_MlAddress) {
                        get_AllFiles(p_CU, ll_Directory, ref pl_FileList);
                    }
                }
            }
        }
        /// <summary>
        /// Single-level variant of get_AllFiles, with the same 14-digit format written out
        /// literally.
        /// </summary>
        private void get_FilesInfo(UnitConversion p_CU, DirectoryInfo p_Directory, ref List<Ftp_FileInfo> pl_FileList) {
            //登録ファイル情報よる処理
            foreach (FileInfo fil_InfoFTP in p_Directory.GetFiles()) {
                if (p_CU != null) {
                    p_CU.IncreasePGB();
                }
                Ftp_FileInfo ll_Info = new Ftp_FileInfo {
                    fileName = fil_InfoFTP.FullName,
                    createDay = fil_InfoFTP.LastWriteTime.ToString("yyyyMMddHHmmss"),
                    fileSize = fil_InfoFTP.Length.ToString()
                };
                pl_FileList.Add(ll_Info);
            }
        }

        /// <summary>
        /// Reads one file's details. DateTimeDetails is switched on for the shared client and stays
        /// on for later calls. Any error returns null, which Create_MD5Info turns into an empty
        /// string.
        /// </summary>
        private Ftp_FileInfo get_FilesInfo(string serverPath) {
            Ftp_FileInfo fFile = new Ftp_FileInfo();
            FileInfo testFile = new FileInfo(g_ftp, serverPath);
            try {
                g_ftp.DateTimeDetails = true;
                fFile.fileName = testFile.FullName;
                fFile.createDay = testFile.LastWriteTime.ToString("yyyyMMddHHmmss");
                fFile.fileSize = testFile.Length.ToString();
            }
            catch {
                fFile = null;
            }
            return fFile;
        }

        /// <summary>
        /// Produces the same hash a table row would hold for this path, so one file can be checked
        /// against Path_ID/Hikaku_ID rows. Returns an empty string when the file details cannot be
        /// read.
        /// </summary>
        public string Create_MD5Info(string ServerFile) {
            string ws_MD5 = "";
            Ftp_FileInfo ll_Info = get_FilesInfo(ServerFile);
            if (ll_Info != null) {
                string ws_iB = Make_MD5SourceID(ll_Info);
                ws_MD5 = Make_MD5(ws_iB);
            }
            return ws_MD5;
        }

        /// <summary>
        /// ローカルフォルダ配下のファイル一覧を取得する
        /// </summary>
        /// <param name="p_Directory"></param>
        /// <param name="pl_FileList"></param>
        private void get_AllLocalFiles(string p_Directory, ref List<Ftp_FileInfo> pl_FileList) {
            // A missing folder is created, so callers get an empty list rather than an exception.
            // Lists files and then recurses into every subfolder, recording full local paths with
            // the 14-digit last-write time.
            if (Directory.Exists(p_Directory) == false) {
                //フォルダの作成
                Directory.CreateDirectory(p_Directory);
            }

            //登録ファイル情報よる処理
            string[] ls_Files = Directory.GetFiles(p_Directory);
            for (int j = 0; j < ls_Files.Length; j++) {
                Ftp_FileInfo ll_Info = new Ftp_FileInfo {
                    fileName = ls_Files[j],
                    createDay = File.GetLastWriteTime(ls_Files[j]).ToString(gs_DTfrm),
                    fileSize = Path.GetFileName(ls_Files[j])
                };
                pl_FileList.Add(ll_Info);
            }

            //配下ディレクトリの取得から再帰呼出し
            string[] ls_Folder = Directory.GetDirectories(p_Directory);
            for (int i = 0; i < ls_Folder.Length; i++) {
                get_AllLocalFiles(ls_Folder[i], ref pl_FileList);
            }

        }

        /// <summary>
        /// MD5情報ファイル管理ファイルの作成
        /// </summary>
        /// <param name="pb_makeXml"></param>
        /// <param name="ps_LCFlName"></param>
        /// <param name="pl_FileList"></param>
        private void Create_KakuninFile(bool pb_makeXml, string ps_LCFlName, List<Ftp_FileInfo> pl_FileList) {
            // Each row keys the full path to its MD5. Path_ID is the primary key, so a path listed
            // twice makes Rows.Add throw. When pb_makeXml is false, the table is built and then
            // dropped.
            DataTable dtHikaku = Make_Datatable_Hikaku();
            for (int i = 0; i < pl_FileList.Count; i++) {
                Ftp_FileInfo ll_Info = pl_FileList[i];

                //MD5確認用情報
                string ws_iB = Make_MD5SourceID(ll_Info);

                // MD5情報作成
                string ws_MD5 = Make_MD5(ws_iB);

                // 管理ファイルを格納データドー作成
                DataRow dr = dtHikaku.NewRow();
                dr["Path_ID"] = ll_Info.fileName;
                dr["Hikaku_ID"] = ws_MD5;
                dtHikaku.Rows.Add(dr);
            }

            //台帳概要用設計交換データ管理ファイルの作成
            if (pb_makeXml) {
                string ws_FilePath = Get_Local_DLLPath(ps_LCFlName);
                // The old file is removed before WriteXml; File.Delete does nothing for a missing
                // file.
                File.Delete(ws_FilePath);
                dtHikaku.WriteXml(ws_FilePath);
            }
        }

        /// <summary>
        /// MD5情報格納のデータテーブル
        /// </summary>
        /// <returns></returns>
        public DataTable Make_Datatable_Hikaku() {
            // The writer and the readers all build their tables here, so the table name and
            // columns that WriteXml emits match what ReadXml expects. The Path_ID key is also what
            // makes Rows.Find work in the compare methods.
            DataTable ll_dt = new DataTable(Utils._HikakuName);
            //データテーブルを構築
            ll_dt.Columns.Add("Path_ID", typeof(string));
            ll_dt.Columns.Add("Hikaku_ID", typeof(string));
            ll_dt.PrimaryKey = new DataColumn[] { ll_dt.Columns["Path_ID"] };

            return ll_dt;
        }

        /// <summary>
        /// DXFファイル情報格納のデータテーブル
        /// </summary>
        /// <returns></returns>
        private DataTable Make_Datatable_DXF() {
            // One row per host DXF file, filled by Calc_DXFFileNos: kind 2 or 3, newFlag 0 or 1,
            // and LastWrite as the 14-digit string.
            DataTable ll_dt = new DataTable();
            //データテーブルを構築
            ll_dt.Columns.Add("Path_ID", typeof(string));
            ll_dt.Columns.Add("kind", typeof(int));     // DXF:2or3
            ll_dt.Columns.Add("newFlag", typeof(int));
            ll_dt.Columns.Add("LastWrite", typeof(string));
            ll_dt.PrimaryKey = new DataColumn[] { ll_dt.Columns["Path_ID"] };

            return ll_dt;
        }

        /// <summary>
        /// MD5のSOURCEIDを作成
        /// </summary>
        /// <param name="w_Info"></param>
        /// <returns></returns>
        private string Make_MD5SourceID(Ftp_FileInfo w_Info) {
            // Interleaves pieces of yyyyMMddHHmmss with the path, size and name: seconds (12,2),
            // full path, F, two-digit year plus month (2,4), M, minutes (10,2), G, size, A, day
            // (6,2), G<name>, hour (8,2), C. The century digits are unused, and a createDay
            // shorter than 14 characters throws. Both info files being compared must come from
            // this same layout.
            string return_sBefore = w_Info.createDay.Substring(12, 2) + w_Info.fileName + "F" + w_Info.createDay.Substring(2, 4) + "M" + w_Info.createDay.Substring(10, 2) + "G" + w_Info.fileSize + "A" + w_Info.createDay.Substring(6, 2) + "G<" + Path.GetFileName(w_Info.fileName) + ">" + w_Info.createDay.Substring(8, 2) + "C";
            return return_sBefore;
        }

        /// <summary>
        /// MACアドレスによるMD5管理ファイルの作成
        /// </summary>
        /// <param name="ps_MacAddress"></param>
        /// <returns></returns>
        public string Make_MD5Source_Macaddress(string ps_MacAddress) {
            // Needs at least 9 characters. A 12-character input is split into parts of 3, 4, 2 and
            // 3 characters, placed between fixed markers.
            return "F" + ps_MacAddress.Substring(0, 3) + ">" + ps_MacAddress.Substring(3, 4) + "<m" + ps_MacAddress.Substring(7, 2) + "g%" + ps_MacAddress.Substring(9) + "c!";
        }
        /// <summary>
        /// MD5情報の作成
        /// </summary>
        /// <param name="ws_ID"></param>
        /// <returns></returns>
        public string Make_MD5(string ws_ID) {

            // Takes the UTF-8 bytes, computes MD5 and writes two lowercase hex digits per byte,
            // giving 32 characters. Equal inputs always give equal output, which the table
            // comparisons rely on.
            byte[] cb_Info = System.Text.Encoding.UTF8.GetBytes(ws_ID);
            System.Security.Cryptography.MD5CryptoServiceProvider w_Program = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //ハッシュ値を計算する              
            byte[] bs = w_Program.ComputeHash(cb_Info);
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (byte b in bs) {
                result.Append(b.ToString("x2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// ・で台帳概要用設計交換最新かどうかを調べる時に使用する
        /// </summary>
        /// <returns>
        ///  0 ：最新
        /// -1 ：最新ではない
        /// -2 ：プログラム上、又は、通信上のエラー
        /// </returns>
        public int Compare_MD5File(int pi_kind) {
            // The host side is the downloaded info file and the local side is the LC_ file. If
            // either table is empty, the result stays 0. The loop stops at the first host row that
            // fails: -1 for a different hash, -2 for a path absent locally. Local rows with no
            // host row are never checked.
            DataTable dtHostHikaku = Read_HikakuHostMD5(pi_kind);
            int iReturn = 0;

            if (dtHostHikaku.Rows.Count > 0) {
                DataTable dtLocalHikaku = Read_HikakuLocalMD5(pi_kind);

                //管理者リストのサイズと実際のサイズを比較するのでData数チェックは行わない。
                if (dtLocalHikaku.Rows.Count > 0) {
                    //サーバ上の確認用ファイルをもとに、クライアント側との照合を行う。
                    foreach (DataRow dr in dtHostHikaku.Rows) {
                        DataRow wdr = dtLocalHikaku.Rows.Find(dr["Path_ID"].ToString());
                        if (wdr != null) {
                            if (dr["Hikaku_ID"].ToString() == wdr["Hikaku_ID"].ToString()) {
                                continue;
                            }
                            else {
                                iReturn = -1;
                                break;
                            }
                        }
                        else {
                            iReturn = -2;
                            break;
                        }
                    }
                }
            }
            // 0 : 最新　 '-1 最新ではない　 '-2 プログラム上、又は、通信上のエラー
            return iReturn;
        }

        /// <summary>
        /// 指定地区のMD5確認情報の照合
        /// </summary>
        /// <returns>
        ///  0 : 最新
        /// -1 : 最新ではない
        /// -2 : プログラム上、又は、通信上のエラー
        /// </returns>
        public int Compare_DXFMD5File(string ps_District_CD) {
            // Same rules as Compare_MD5File, for DXF_<district>.xxx (downloaded) against
            // LC_DXF_<district>.xxx (built by Make_DXF_MD5File), except that rows rejected by
            // IsCompareFile are skipped. A missing or empty file on either side yields 0.
            DataTable dtHikaku = Make_Datatable_Hikaku();
            string hostMD5Info = gs_pathDXF + "_" + ps_District_CD + ".xxx";
            string localpath = Get_Local_DLLPath(hostMD5Info);
            if (File.Exists(localpath)) {
                dtHikaku.ReadXml(localpath);
            }

            // dictionaryに格納されていない確認
            int li_Return = 0;

            //情報がひとつもない＝取得不能は作成不可
            if (dtHikaku.Rows.Count > 0) {
                //地区情報存在しない、作成不可
                string ws_hostFile = "LC_" + gs_pathDXF + "_" + ps_District_CD + ".xxx";
                string wsLocalFile = Get_Local_DLLPath(ws_hostFile);

                if (File.Exists(wsLocalFile)) {
                    DataTable dtDXF_Local = Make_Datatable_Hikaku();
                    dtDXF_Local.ReadXml(wsLocalFile);

                    //管理者リストのサイズと実際のサイズを比較するのでData数チェックは行わない。
                    if (dtDXF_Local.Rows.Count > 0) {
                        //サーバ上の確認用ファイルをもとに、クライアント側との照合を行う。
                        foreach (DataRow drHost in dtHikaku.Rows) {
                            // The exclusion test uses only the file name, while the lookup uses
                            // the full Path_ID.
                            if (IsCompareFile(Path.GetFileName(drHost["Path_ID"].ToString()))) {
                                DataRow dr = dtDXF_Local.Rows.Find(drHost["Path_ID"].ToString());
                                if (dr != null) {
                                    if (drHost["Hikaku_ID"].ToString() == dr["Hikaku_ID"].ToString()) {
                                        continue;
                                    }
                                    else {
                                        li_Return = -1;
                                        break;
                                    }
                                }
                                else {
                                    li_Return = -2;
                                    break;
                                }
                            }
                        }
                    }

                }
            }
            // 0 : 最新　 '-1 最新ではない　 '-2 プログラム上、又は、通信上のエラー
            return li_Return;
        }

        /// <summary>
        /// MD5情報のHOSTファイル情報の読み込みを行う。
        /// </summary>
        /// <param name="pi_Kind">DLL区分</param>
        /// <returns></returns>
        public DataTable Read_HikakuHostMD5(int pi_Kind) {

            // Returns an empty keyed table when the downloaded file is absent, which
            // Compare_MD5File treats as up to date.
            DataTable dtHikaku = Make_Datatable_Hikaku();

            string hostMD5Info = Get_MD5Info_FileName(pi_Kind);
            string localpath = Get_Local_DLLPath(hostMD5Info);
            // DLLフォルダに保存する。
            if (File.Exists(localpath)) {
                dtHikaku.ReadXml(localpath);
            }
            return dtHikaku;
        }
        /// <summary>
        /// MD5情報のLocalファイル情報を読み込みを行う
        /// </summary>
        /// <param name="pi_Kind">DLL区分</param>
        /// <returns></returns>
        public DataTable Read_HikakuLocalMD5(int pi_Kind) {

            // Reads the LC_ table written by Make_Host_MD5InfoFile. A missing file gives an empty
            // table, which also leads Compare_MD5File to 0.
            DataTable dtHikaku = Make_Datatable_Hikaku();

            string hostMD5Info = "LC_" + Get_MD5Info_FileName(pi_Kind);
            string localpath = Get_Local_DLLPath(hostMD5Info);

            if (File.Exists(localpath)) {
                //ローカル情報の読み込み
                dtHikaku.ReadXml(localpath);
            }

            return dtHikaku;
        }

        /// <summary>
        /// フォルダ内の比較する必要のないファイルか
        /// </summary>
        /// <param name="ps_Cmpfile"></param>
        /// <returns></returns>
        public bool IsCompareFile(string ps_Cmpfile) {
            // Exact, case-sensitive name match. true means the file should be compared; the two
            // names listed here give false.
            string[] ls_NotComparStaticList = { Utils._HikakuHostFile, Utils._MenteFile };
            bool bReturn = true;
            for (int i = 0; i < ls_NotComparStaticList.Length; i++) {
                if (ps_Cmpfile == ls_NotComparStaticList[i]) {
                    bReturn = false;
                    break;
                }
            }
            return bReturn;
        }

        /// <summary>
        /// DXFのファイル数を計算する。
        /// </summary>
        /// <param name="pdt_DllDXF"></param>
        public List<int[]> Calc_DXFFileNos(out DataTable pdt_DllDXF) {
            // Lists host files under PRG/DXF/<district>/2D and /3D recursively, and local files
            // under DXF/<district>/2D and 3D beside the program. It then writes one row per host
            // file. Returns two arrays, total host files per kind and new files per kind, with
            // index 0 for 2D and 1 for 3D. The shared connection must already be open.
            pdt_DllDXF = Make_Datatable_DXF();
            List<int[]> pl_Count;
            string ws_district = CM.get_currentDistrictCD();
            List<Ftp_FileInfo> fil_DXF2DList = new List<Ftp_FileInfo>();
            List<Ftp_FileInfo> fil_DXF2DLocalList = new List<Ftp_FileInfo>();
            string ws_direct = "2D";
            //データによる処理
            for (int i = 0; i < 2; i++) {
                if (i != 0) {
                    ws_direct = "3D";
                }
                string ws_serverPath = Utils._HostPath + gs_pathPRG + gs_DirSepa + gs_pathDXF + gs_DirSepa + ws_district + gs_DirSepa + ws_direct;

                DirectoryInfo ll_Directory = new DirectoryInfo(g_ftp, ws_serverPath);
                get_AllFiles(null, ll_Directory, ref fil_DXF2DList);

                ws_serverPath = Utils.PathCombine(Application.StartupPath, gs_pathDXF, ws_district, ws_direct);
                get_AllLocalFiles(ws_serverPath, ref fil_DXF2DLocalList);
            }

            int[] wiFs = new int[2];
            int[] wiNew = new int[2];
            foreach (Ftp_FileInfo wft in fil_DXF2DList) {
                DataRow dr = pdt_DllDXF.NewRow();
                dr["Path_ID"] = wft.fileName;
                int li_ext = 0;

                // A host path that does not contain DXF/<district>/2D counts as 3D. For example,
                // .../PRG/DXF/13/3D/a.zzz gives li_ext 1 and kind 3.
                if (wft.fileName.IndexOf(gs_pathDXF + gs_DirSepa + ws_district + gs_DirSepa + "2D") < 0) {
                    li_ext = 1;
                }

                wiFs[li_ext]++;
                dr["kind"] = (li_ext + 2);
                dr["newFlag"] = 0;
                dr["LastWrite"] = wft.createDay;

                // Dividing by 10000 drops minutes and seconds, turning yyyyMMddHHmmss into
                // yyyyMMddHH, so a file is new only when the host time is later at hour level or
                // above. With no local match, -1 becomes 0 under integer division, so any valid
                // host time flags the file new.
                long li_hostDay = STC_GLB.Cnvrt_long(0, wft.createDay);
                long li_localDay = get_CreateDay(fil_DXF2DLocalList, wft);
                li_hostDay /= 10000;
                li_localDay /= 10000;

                if (li_hostDay > li_localDay) {
                    wiNew[li_ext]++;
                    dr["newFlag"] = 1;
                }
                pdt_DllDXF.Rows.Add(dr);
            }
            //データによる処理
            pl_Count = new List<int[]> { wiFs, wiNew };
            return pl_Count;
        }

        /// <summary>
        /// クライアント側の作成日を返却する。
        /// </summary>
        /// <param name="pl_LocalFileList"></param>
        /// <param name="p_HostInfo"></param>
        /// <returns></returns>
        private long get_CreateDay(List<Ftp_FileInfo> pl_LocalFileList, Ftp_FileInfo p_HostInfo) {
            //デフォルトは、サーバ取得日より、最低まで落とす
            long li_LocalDay = -1;

            foreach (Ftp_FileInfo wft in pl_LocalFileList) {
                // Both paths are cut from their first "DXF" occurrence. Every host path is given
                // the real extension mapped from the zzz name, whatever its own extension. The
                // local path gets '/' separators, and the two are compared case-insensitively. The
                // first match wins; no match returns -1.
                string ws_Host = p_HostInfo.fileName.Substring(p_HostInfo.fileName.IndexOf(gs_pathDXF));
                string ws_extHost = serch_real_Extension(enm_Extension.zzz.ToString());

                ws_Host = Path.ChangeExtension(ws_Host, "." + ws_extHost);
                string ws_Local = wft.fileName.Substring(wft.fileName.IndexOf(gs_pathDXF)).Replace(Path.DirectorySeparatorChar, gc_DirSepa);

                if (ws_Local.ToUpper() == ws_Host.ToUpper()) {
                    li_LocalDay = STC_GLB.Cnvrt_long(0, wft.createDay);
                    break;
                }
            }
            return li_LocalDay;
        }
        /// <summary>
        /// real_extentionへの対応
        /// </summary>
        /// <param name="ps_baseName"></param>
        /// <returns></returns>
        public string Change_realExtension(string ps_baseName) {
            // Returns only the file name, without its folder, with the extension replaced through
            // serch_real_Extension. Move_parentFolder adds the folder back.
            System.IO.FileInfo testFile = new System.IO.FileInfo(ps_baseName);
            string ws_extension = testFile.Extension;
            string ws_returnExt = serch_real_Extension(ws_extension);
            return Path.ChangeExtension(testFile.Name, "." + ws_returnExt);
        }

        /// <summary>
        /// base拡張子からreal拡張子への置換を行う
        /// </summary>
        /// <param name="ps_bExtension"></param>
        /// <returns></returns>
        private string serch_real_Extension(string ps_bExtension) {
            // Accepts the extension with or without a leading dot. The lowercased input is
            // compared with each enum name as written, using the same dot handling. A match whose
            // value indexes Utils._extension returns that entry; otherwise the input comes back
            // unchanged.
            string ws_returnExt = ps_bExtension;
            int li_No = -1;
            //ない場合は"."をつけない
            string ws_point = ".";

            if (ps_bExtension.IndexOf(ws_point) < 0) {
                ws_point = "";
            }
            foreach (enm_Extension wff in Enum.GetValues(typeof(enm_Extension))) {
                string ws_risval = Enum.GetName(typeof(enm_Extension), wff);
                if (ps_bExtension.ToLower() == ws_point + ws_risval) {
                    li_No = (int)wff;
                    break;
                }
            }

            // The range check keeps enum values that have no matching array entry from indexing
            // past Utils._extension.
            if (li_No >= 0 && li_No < Utils._extension.Length) {
                ws_returnExt = Utils._extension[li_No];
            }
            return ws_returnExt;
        }

        private void Move_parentFolder(string ps_fileName) {
            // fullpath取得の場合
            // fileNameの拡張子から実際の拡張子を求める。
            string ws_filename = Change_realExtension(ps_fileName);
            // GetParent gives the DllTmp folder and its Parent gives the 2D or 3D folder. A file
            // in a deeper subfolder lands in its own grandparent instead.
            System.IO.DirectoryInfo wdi_DirectInfo = Directory.GetParent(ps_fileName);
            string oya = wdi_DirectInfo.Parent.FullName;

            // An existing target is deleted and then overwritten. The DllTmp source stays until
            // Copy_DXF_temp2real removes the folder.
            string oyaName = Utils.PathCombine(oya, ws_filename);
            if (File.Exists(oyaName)) {
                File.Delete(oyaName);
            }
            File.Copy(ps_fileName, oyaName, true);
        }

        /// <summary>
        /// FTPサーバ側にアドレスファイルを生成し、メールを送信する。
        /// </summary>
        /// <returns></returns>
        private bool Send_MailAddress(string ps_DXF) {
            // Writes one tab-separated line ending in CRLF into a UTF-8 file in the startup
            // folder, uploads it, deletes the local copy and returns the upload result. The name
            // adds a millisecond timestamp after get_Calture(3), so repeated uploads get distinct
            // names.
            string ct = "\t";
            string ed = "\r\n";
            string mac = Get_MacAdress();

            //メール送信用ファイル生成
            string newfile = Utils.get_Calture(3) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
            //ローカルのAddressファイルの作成　-100
            string ws_LocalFile = Utils.PathCombine(Application.StartupPath, newfile);

            //UTF8の条件を書き込む。
            StreamWriter sb = new StreamWriter(ws_LocalFile, false, System.Text.Encoding.GetEncoding("utf-8"));
            sb.Write("Date : " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + ct);
            sb.Write("VRF Version : " + GetVRFVersion() + ct);

            //_dtPrefernceが空になることもある。
            //紐付けを直した等がおきています。
            //ここでも対応
            if (Utils._dtPrefernce.Rows.Count > 0) {
                sb.Write("Language : " + Utils._dtPrefernce.Rows[0]["Language"].ToString() + ct);
                // Columns may be missing from the preference table; a missing District or Dst_Zone
                // column is written as ?.
                string ls_text = "?";
                if (Utils._dtPrefernce.Columns.Contains("District")) {
                    ls_text = Utils._dtPrefernce.Rows[0]["District"].ToString();
                }
                sb.Write("District : " + ls_text + ct);
                ls_text = "?";
                if (Utils._dtPrefernce.Columns.Contains("Dst_Zone")) {
                    ls_text = Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString();
                }
                sb.Write("Zone : " + ls_text + ct);

                string[] softWare = get_OSVersion();
                // Only the culture entry of get_OSVersion goes into the file.
                if (softWare.Length > 2) {
                    sb.Write(softWare[2] + ct);
                }
            }

            sb.Write("DXF : " + ps_DXF + ed);
            sb.Close();
            sb.Dispose();
            // The target sits outside PRG, under the host root's gs_MlAddress folder and its DXF
            // subfolder.
            string serverPath = Utils._HostPath + gs_MlAddress + gs_DirSepa + gs_pathDXF + gs_DirSepa + newfile;
            bool bs = SendFile(serverPath, ws_LocalFile);
            // A failed local delete is ignored; only the upload result is returned.
            try {
                //クライアント側のファイルの削除
                File.Delete(ws_LocalFile);
            }
            catch { }
            return bs;
        }

        /// <summary>
        /// localFile   :アップロードファイルのフルパス
        /// ServerFile  :サーバのフルパス
        /// </summary>
        public bool SendFile(string ServerFile, string localPath) {
            // Uploads through the client held by g_CurrentDirectory, so connect_FTP must have
            // succeeded first. Otherwise the null reference is caught and false is returned.
            bool bReturn = true;
            try {
                System.IO.FileInfo cf = new System.IO.FileInfo(localPath);
                //ファイルの送信
                FileInfo testFile = new FileInfo(g_CurrentDirectory.FtpClient, ServerFile);
                testFile.ReadFrom(cf.FullName);
                //ファイル一覧の再取得
                g_CurrentDirectory.Refresh();
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// MacAddressを取得する
        /// </summary>
        /// <returns></returns>
        public string Get_MacAdress() {
            // Takes the first interface that is up and has a non-empty physical address, as the
            // platform's unseparated hex string. The 12-character prefix is prepended and the last
            // 12 characters are kept: a 12-character address comes back unchanged, a shorter one
            // is padded on the left, and with no address the prefix alone is returned.
            string ls_MACAddress = "";
            int li_Access;
            try {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces()) {
                    if (n.OperationalStatus == OperationalStatus.Up) {
                        string ws_Mac = n.GetPhysicalAddress().ToString();
                        if (ws_Mac != "") {
                            ls_MACAddress = ws_Mac;
                            break;
                        }
                    }
                }
            }
            catch {
                ls_MACAddress = "";
            }
            ls_MACAddress = "a1c2364b7fg0" + ls_MACAddress;
            li_Access = ls_MACAddress.Length - 12;
            ls_MACAddress = ls_MACAddress.Substring(li_Access);
            return ls_MACAddress;
        }

        /// <summary>
        /// MD5化したハッシュを返却する。
        /// </summary>
        /// <returns></returns>
        public string Get_UniqueNumber() {
            // Chains Get_MacAdress, Make_MD5Source_Macaddress and Make_MD5 into 32 lowercase hex
            // characters. The result changes if a different interface is the first one up.
            string ls_uniquenumber = Get_MacAdress();
            ls_uniquenumber = Make_MD5Source_Macaddress(ls_uniquenumber);
            ls_uniquenumber = Make_MD5(ls_uniquenumber);
            return ls_uniquenumber;
        }

        /// <summary>
        /// Static: reads the file version of the executable named here from the startup folder.
        /// Returns an empty string when the file is absent.
        /// </summary>
        public static string GetVRFVersion() {
            string ls_ret = "";
            string name = "DesignSimulator.exe";
            string path = Path.Combine(Application.StartupPath, name);
            //実際にバージョンを取得してみる
            if (File.Exists(path)) {
                FileVersionInfo ver = FileVersionInfo.GetVersionInfo(path);
                if (ver != null) {
                    ls_ret = ver.FileVersion;
                }
            }
            return ls_ret;
        }

        private string[] get_OSVersion() {
            string ls_text = "";
            // OSの配置　32bit or 64bit
            string ls_32 = "32bit";
            //OSバージョンの取得
            OperatingSystem os = Environment.OSVersion;
            //プラットフォーム ID
            PlatformID pid = os.Platform;
            // Maps the platform and major/minor version to a display name. NT versions not listed,
            // such as major 10, and Win32Windows leave the name empty.
            switch (pid) {
                case PlatformID.Win32NT:
                    //NT
                    //バージョン情報(メジャー番号・マイナー番号の取得
                    switch (os.Version.Major) {
                        case 3:
                            switch (os.Version.Minor) {
                                case 0:
                                    //Windows NT 3 
                                    ls_text = "Windows NT 3";
                                    break;
                                case 1:
                                    //Windows NT 3.1 
                                    ls_text = "Windows NT 3.1";
                                    break;
                                case 5:
                                    //Windows NT 3.5 
                                    ls_text = "Windows NT 3.5";
                                    break;
                                case 51:
                                    //Windows NT 3.51 
                                    ls_text = "Windows NT 3.51";
                                    break;
                            }
                            break;
                        case 4:
                            switch (os.Version.Minor) {
                                case 0:
                                    //Windows NT 4.0 
                                    ls_text = "Windows NT 4.0";
                                    break;
                            }
                            break;
                        case 5:
                            switch (os.Version.Minor) {
                                case 0:
                                    //Windows 2000 
                                    ls_text = "Windows 2000";
                                    break;
                                case 1:
                                    //Windows XP 
                                    ls_text = "Windows XP";
                                    break;
                                case 2:
                                    //Windows Server 2003 
                                    ls_text = "Windows Server 2003";
                                    break;
                            }
                            break;
                        case 6:
                            switch (os.Version.Minor) {
                                case 0:
                                    //Windows Vista Or Windows Server 2008 
                                    ls_text = "Windows Vista Or Windows Server 2008";
                                    break;
                                case 1:
                                    //Windows 7 Or Windows Server 2008 R2 
                                    ls_text = "Windows 7 Or Windows Server 2008 R2";
                                    break;
                                case 2:
                                    //Windows 8 
                                    ls_text = "Windows 8";
                                    break;
                            }
                            break;
                    }

                    break;
                case PlatformID.Win32S:
                    //Win32s 
                    ls_text = "Win32s";
                    break;
                case PlatformID.WinCE:
                    //Windows CE 
                    ls_text = "Windows CE";
                    break;
                case PlatformID.Unix:
                    //Unix 
                    ls_text = "Unix";
                    break;
                case PlatformID.Xbox:
                    //Xbox 360 
                    ls_text = "Xbox 360";
                    break;
                case PlatformID.MacOSX:
                    //Macintosh 
                    ls_text = "Macintosh";
                    break;
                case PlatformID.Win32Windows:
                    break;
                default:
                    //上記以外の OS の場合 
                    ls_text = "（?????）";
                    break;
            }
            string ws_32State = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // PROCESSOR_ARCHITECTURE reads x86 both on 32-bit Windows and for a 32-bit process on
            // 64-bit Windows. PROCESSOR_ARCHITEW6432 is set only in the second case, so checking
            // it tells the two apart.
            if (ws_32State == null || ws_32State == "x86") {
                // null　はXP
                string ws_x64State = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                
                    if (ws_x64State == null || ws_x64State == "x86") {
                    // プロセッサー　NULL or 32
                    ls_32 = "32Bit OS";
                }
                else {
                    // プロセッサー　６４bit
                    ls_32 = "64Bit OS";
                }
            }
            else {
                ls_32 = "64Bit OS";
            }

            // 言語等格納場所庫呼び出し
            System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.CurrentCulture;
            // 少数点記号の取得
            string deci = cul.NumberFormat.NumberDecimalSeparator;
            // 桁区切り記号の取得
            string group = cul.NumberFormat.NumberGroupSeparator;

            // Four entries: OS and bitness, service pack, culture name and a number sample. With
            // group "," and decimal ".", entry 3 reads "Number: 123,456.00".
            string[] ls_returnstring = new string[4];
            ls_returnstring[0] = "OS: " + ls_text + ",  " + ls_32;
            ls_returnstring[1] = "SP: " + Environment.OSVersion.ServicePack;
            ls_returnstring[2] = "Culture: " + System.Globalization.CultureInfo.CurrentCulture.Name;
            ls_returnstring[3] = "Number: 123" + group + "456" + deci + "00";

            return ls_returnstring;
        }
    }
}
