/*
 * Saves a project by writing each of its database tables to a separate XML part in the chosen
 * folder, then merging those parts into one file whose header lists their names. WriteXML_File
 * asks for the target path and confirms any overwrite. It then calls Write_ProjectData_XMl, which
 * writes the gs_fs and gs_UoptnF parts, copies the Inst_D_/Draw_D_ installation files in, and
 * calls File_Combine. The shared gb_XmlErr field is cleared before the merge and set by
 * File_Combine on failure; it decides whether the parts are deleted afterwards.
 * Make_InstPrg_IFData and Make_ForcedInstPrg_IFData prepare the installation folder, and
 * ReadDispItem falls back to building and saving a default display table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Project XML file helpers as the design program holds them (own copy, only what this program calls).
    /// </summary>
    public partial class XMLFileAccess
    {
        /// <summary>
        /// Builds the part list in the order File_Combine writes it: every gs_fs name first, then
        /// every gs_UoptnF name.
        /// </summary>
        private string[] ConbineXMLFileName()
        {
            string[] rtpStt = new string[(gs_fs.Length + gs_UoptnF.Length)];

            for (int i = 0; i < (gs_fs.Length + gs_UoptnF.Length); i++)
            {
                // Indexes below gs_fs.Length copy straight across, and later ones are offset by
                // gs_fs.Length; with two gs_fs names and one gs_UoptnF name, i = 2 takes
                // gs_UoptnF[0].
                if (i < gs_fs.Length)
                    rtpStt[i] = gs_fs[i];
                else
                    rtpStt[i] = gs_UoptnF[i - (gs_fs.Length)];
            }
            return rtpStt;
        }

        /// <summary>
        /// Each name is joined to the folder and deleted; File.Delete does nothing for a file that
        /// is already missing.
        /// </summary>
        public void Delete_EachXML(string ps_Fldrpath, string[] ps_Files)
        {
            for (int i = 0; i < ps_Files.Length; i++)
            {
                File.Delete(Path.Combine(ps_Fldrpath, ps_Files[i]));
            }
        }

        /// <summary>
        /// The combined file is an index followed by the data: first one part name per line, in
        /// ps_Files order, then each part's full text followed by a blank line, in the same order.
        /// Reading it back depends on that order matching the index. Any exception is shown to the
        /// user and recorded in the XML error flag, so the caller keeps the parts.
        /// </summary>
        public void File_Combine(ProgressBar_Form PGBfrm, string ps_Fldrpath, string ps_FileName, string[] ps_Files)
        {
            try
            {
                //파일을 새로 생성한다.
                File.Delete(ps_FileName);
                // Opening in append mode still starts from an empty file, because the Delete just
                // above removed any earlier file of that name.
                StreamWriter sw = new StreamWriter(ps_FileName, true, Encoding.GetEncoding("utf-8"));

                // 먼저, 각 파일의 위치 정보를 차례로 기록한다.
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    // Index lines hold the bare part names, not paths, each ending in CRLF.
                    sw.Write(ps_Files[i] + "\r\n");
                }

                // 각 파일의 내용을 읽어서 파일에 Wirte(Append) 한다.
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    // The progress bar advances once per part merged, on top of the steps taken
                    // while the parts were written.
                    if (PGBfrm != null) PGBfrm.IncreasePGB();
                    // A missing or unreadable part throws into the catch, so gb_XmlErr is set and
                    // the caller keeps the separate parts.
                    StreamReader sr = new StreamReader(Path.Combine(ps_Fldrpath, ps_Files[i]), Encoding.GetEncoding("utf-8"));

                    string content = sr.ReadToEnd();
                    sw.Write(content);
                    sr.Close();
                    // Ends each part with its own CRLF so the next part starts on a fresh line.
                    sw.Write("\r\n");
                }

                sw.Close();
            }
            catch (Exception e)
            {
                // Write_ProjectData_XMl reads this flag right after the call to decide whether to
                // delete the parts.
                gb_XmlErr = true;
                Utils.ShowErrorMessage(e.Message.ToString() + "\r\n" + STC_GLB.mgo_Dba.Get_Language(623));        // Error:휴면 파일 첨가시
            }
        }

        /// <summary>
        /// Returns false only when the user refuses to overwrite an existing project. A cancelled
        /// dialog and a finished save both return true.
        /// </summary>
        public bool WriteXML_File()
        {
            CommonModule _cm = new CommonModule();
            _cm.ChangeConnectMDB(0);        //2019-11-29, Error Correction.... gpf_IndoorPower(), 옵션이 추가되어 기존 프로젝트에서는 오류가 발생한다.

            bool rtp_b = true;        //Default Setting Value.

            SaveFileDialog fdlg = new SaveFileDialog();
            fdlg.Filter = gs_Filter;
            fdlg.Title = STC_GLB.mgo_Dba.Get_Language(41); // "프로젝트 파일로 저장";
            fdlg.InitialDirectory = Utils._argFolder;
            fdlg.RestoreDirectory = true;
            fdlg.OverwritePrompt = true;
            fdlg.CheckPathExists = true;

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                ProgressBar_Form pgfrm = new ProgressBar_Form();
                pgfrm.Title = STC_GLB.mgo_Dba.Get_Language(2291) + STC_GLB.mgo_Dba.Get_Language(98);
                pgfrm.TopMost = true;
                pgfrm.Show();

                string fpath = fdlg.FileName;
                // The folder is everything before the last separator; if no separator is found,
                // idx is -1, nothing is written, and the method still returns true.
                int idx = fpath.LastIndexOf(Path.DirectorySeparatorChar);
                if (idx >= 0)
                {
                    // 폴더경로만 구한다.
                    string fldrpath = fpath.Substring(0, idx);

                    Utils._argFolder = fldrpath;
                    // A Preference part (gs_fs[0]) already in the folder is taken as the sign of
                    // an earlier project there.
                    if (File.Exists(Path.Combine(fldrpath, gs_fs[0])) == true)
                    {
                        // 동일한 파일명이 있으면 Rewrite한다는 메시지를 확인해야 한다.
                        if (Utils.ShowYesDialog(MessageType.FileRewritten) == DialogResult.No)
                        {
                            pgfrm.Close();
                            pgfrm.Dispose();

                            return false;
                        }
                    }

                    // The project folder is recorded before any part is written.
                    DA.Set_ProjectFolder(fpath);
                    // 프로젝트 관련 XML 파일을 저장한다.
                    Write_ProjectData_XMl(pgfrm, fldrpath, fpath);

                    pgfrm.Close();
                    pgfrm.Dispose();
                }
            }
            else
            {
                // A cancelled dialog also returns true.
                rtp_b = true;
            }

            return rtp_b;
        }

        /// <summary>
        /// Writes the construction settings into the project's installation folder: each table of
        /// the list of the program's files (M_VRF_ProjectInst_List) whose ExportFlag is set, as
        /// FileName.XML, which this program's update mode, the design program's project file and
        /// Inst_Output read back.
        /// </summary>
        public void Write_ProjectInst_XMl(string ps_Fldrpath)
        {
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(ps_Fldrpath);
            DataView DTviw = new DataView(STC_GLB.mgo_Dba.Get_M_VRF_ProjectInst_List());
            for (int i = 0; i < DTviw.Count; i++)
            {
                // A row with ExportFlag 0 is skipped, and any nonzero value exports the table.
                if (Convert.ToInt32(DTviw[i]["ExportFlag"]) != 0)
                {
                    DataTable DTbl = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(DTviw[i]["TableName"].ToString(), DTviw[i]["Order"].ToString());
                    // Each export overwrites FileName.XML in the folder.
                    DTbl.WriteXml(Path.Combine(ps_Fldrpath, DTviw[i]["FileName"] + ".XML"));
                }
            }
        }

        private bool gb_PowerDvd = false;        // 2017-01-03, DVD 전력 파일 저장/읽기

        /// <summary>
        /// Set by File_Combine when the merge throws, and cleared by Write_ProjectData_XMl just
        /// before each merge.
        /// </summary>
        private bool gb_XmlErr = false;

        // Project 파일 생성 1
        public void Write_ProjectData_XMl(ProgressBar_Form PGBfrm, string ps_Fldrpath, string ps_FileName)
        {
            // Each numbered step writes one table to a fixed gs_fs slot; reading the project back
            // depends on every slot holding the same table each time. The parts are then merged
            // into ps_FileName.
            int i = 0;

            DataAccessIF_Class if_Dll = new DataAccessIF_Class();
            CommonModule _cm = new CommonModule();        //2012/05/02

            if (Directory.Exists(ps_Fldrpath) == false)
                Directory.CreateDirectory(ps_Fldrpath);
            System.Data.DataTable dt = new System.Data.DataTable("outTable");

            // 1) Set Preference File: the project's row as the design program left it in its database
            // (Utils._dtPrefernce is this program's own).
            string rtpFile = Path.Combine(ps_Fldrpath, gs_fs[0]);
            // Preference comes straight from the "VRF_" database through OleDb, and the using
            // block closes the connection after the fill.
            using (OleDbConnection lo_VRF = STC_GLB.mgo_Dba.VRF_MDB_Open("VRF_"))
            {
                dt = new System.Data.DataTable("Preference");
                new OleDbDataAdapter(new OleDbCommand("SELECT * FROM Preference", lo_VRF)).Fill(dt);
                dt.WriteXml(rtpFile);
            }
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 2) Set Outdoor & Indoor File.
            for (i = 0; i < 5; i++)
            {
                rtpFile = Path.Combine(ps_Fldrpath, gs_fs[i + 1]);
                switch (i)
                {
                    case 0: dt = STC_GLB.mgo_Dba.get_OutdoorData(""); break;
                    case 1: dt = STC_GLB.mgo_Dba.get_DanInfo(""); break;
                    case 2: dt = STC_GLB.mgo_Dba.get_OutdoorPipe(""); break;
                    case 3: dt = STC_GLB.mgo_Dba.get_IndoorPipe(""); break;
                    case 4: dt = STC_GLB.mgo_Dba.get_DWired(""); break;
                }

                dt.WriteXml(rtpFile);

                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            // 3-1) Set Indoor File.
            // 3-2) Set Option File.
            for (i = 0; i < 2; i++)
            {
                rtpFile = Path.Combine(ps_Fldrpath, gs_fs[i + 6]);
                switch (i)
                {
                    case 0: dt = STC_GLB.mgo_Dba.get_IndoorData("", false); break;
                    case 1: dt = STC_GLB.mgo_Dba.get_IndoorOption(0, ""); break;
                }
                dt.WriteXml(rtpFile);
                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            // 4) Project File.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[8]);
            // The order matters here: the project table is fetched into Utils._dtProject first,
            // then AddSystemVersion and Set_EditTime_QuotationPrice run, and only then is the
            // table written.
            Utils._dtProject = STC_GLB.mgo_Dba.Get_ProjectInfo();

            // 2012/05/30
            AddSystemVersion();
            _cm.Set_EditTime_QuotationPrice();
            Utils._dtProject.WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 5) Controller 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[9]);
            STC_GLB.mgo_Dba.Get_D_Controllers().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 6) 업체정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[10]);
            STC_GLB.mgo_Dba.Get_D_Update().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 7) 업체선택 설정정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[11]);
            STC_GLB.mgo_Dba.Get_D_UserOption().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 8) User Option
            for (i = 0; i < gs_UoptnF.Length; i++)
            {
                rtpFile = Path.Combine(ps_Fldrpath, gs_UoptnF[i]);
                switch (i)
                {
                    case 0: dt = STC_GLB.mgo_Dba.Get_M_Uoption_Middle(); break;
                    case 1: dt = STC_GLB.mgo_Dba.Get_M_Uoption_Small(); break;
                    case 2: dt = STC_GLB.mgo_Dba.Get_M_Uoption(); break;
                }
                dt.TableName = "UserOption";
                dt.WriteXml(rtpFile);
            }

            // 9) RNet 연결정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[12]);
            STC_GLB.mgo_Dba.get_RbConnectInfo("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 10) 내역서 Header, Footer-Note
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[13]);
            STC_GLB.mgo_Dba.get_D_Est_Header_Footer().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 11) 내역서
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[14]);
            STC_GLB.mgo_Dba.get_D_Estination().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 12) 프로젝트 기본정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[15]);
            STC_GLB.mgo_Dba.get_D_BasicInfo(2).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 13) 옵션(외부구조설정)
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[16]);
            STC_GLB.mgo_Dba.Get_D_OutdrOption("", "", 1, 0, 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 14) 프로젝트의 전원 선정 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[17]);
            STC_GLB.mgo_Dba.Get_Used_D_Project_Power().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 15) 전원선 계산정보 - 계산서.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[18]);
            STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 16) 냉매배관 흐름도 Shape
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[19]);
            STC_GLB.mgo_Dba.Get_D_IndoorPipe_DX("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 17) 냉매배관 흐름도 FLOOR
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[20]);
            STC_GLB.mgo_Dba.get_D_Floor(-1).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 18) 냉매배관 명칭
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[21]);
            STC_GLB.mgo_Dba.get_D_Room().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 19) 냉매배관 실 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[22]);
            STC_GLB.mgo_Dba.get_D_RoomIndoor(-1, -1, "", 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 21) 디스플레이 항목 표시 순서 설정 파일.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[23]);
            // Writes either the saved display-item table or a newly built default.
            ReadDispItem().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 22) 네트워크 흐름도 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[24]);
            if_Dll.Get_NetworkData("", 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 23) 네트워크 흐름도 상세 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[25]);
            if_Dll.Get_NetworkDetailData("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 24) Shutoff 밸브 도면기입 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[26]);
            STC_GLB.mgo_Dba.get_D_ShutOff(0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 25) 냉매배관도 옥외기-실내기 연장거리 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[27]);
            STC_GLB.mgo_Dba.Get_D_OutdrIndrTotalDistances(true, "").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Makes sure the installation folder holds its Inst_D_/Draw_D_ files, so the copy
            // below has something to bring into the project folder.
            Make_InstPrg_IFData();        // 설치 SW 버전 정보.

            // Those copied files are gs_fs names, so File_Combine reads them from the project
            // folder along with the parts written above.
            Move_InstXML2Work(0, ps_Fldrpath);        // -- PathConfig.xml 파일을 작업용 폴더로 이동.

            string[] rtpStt = ConbineXMLFileName();

            // Cleared first so that an earlier failed save cannot stop this save's parts from
            // being deleted.
            gb_XmlErr = false;
            File_Combine(PGBfrm, ps_Fldrpath, ps_FileName, rtpStt);

            // This runs only when File_Combine succeeded, so a failed merge keeps the individual
            // XML parts.
            if (gb_XmlErr == false)
                Delete_EachXML(ps_Fldrpath, rtpStt);
        }

        /// <summary>
        /// If the installation folder exists, an emptied D_Update table is written for each
        /// Inst_D_/Draw_D_ name in gs_fs that has no file yet, and existing files are kept.
        /// Otherwise the folder is rebuilt through Make_ForcedInstPrg_IFData(true).
        /// </summary>
        public void Make_InstPrg_IFData()   //　初回のみインストールのXMLファイル
        {
            CommonModule ws_cmnmd = new CommonModule();
            string ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr });
            if (Directory.Exists(ws_fldr))   //　初回のみインストールファイル作成
            {
                DataTable wdt = STC_GLB.mgo_Dba.Get_D_Update();
                // Clear removes the rows but keeps the columns, so each file written holds only
                // the schema.
                wdt.Clear();

                foreach (string wst in gs_fs)
                {
                    // Inst_D、Draw_Dの場合のみ対象とする。
                    if (wst.Substring(0, 7) == "Inst_D_"
                        || wst.Substring(0, 7) == "Draw_D_")
                    {
                        ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                        if (!File.Exists(ws_fldr))
                            wdt.WriteXml(ws_fldr);
                    }
                }
            }
            else
                Make_ForcedInstPrg_IFData(true);    // 強制インストールファイル生成
        }

        /// <summary>
        /// With pi_Kind 0, files are copied from the installation folder into ps_FilePath; any
        /// other value copies them back. Copies overwrite the target, and a missing source is
        /// skipped.
        /// </summary>
        public void Move_InstXML2Work(int pi_Kind, string ps_FilePath)
        {
            foreach (string wst in gs_fs)
            {
                // Inst_D、Draw_Dの場合のみ対象とする。
                if (wst.Substring(0, 7) == "Inst_D_"
                    || wst.Substring(0, 7) == "Draw_D_")
                {
                    string wfn1 = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                    string wfn2 = Utils.PathCombine(new string[] { ps_FilePath, wst });

                    if (pi_Kind == 0)
                    {
                        if (System.IO.File.Exists(wfn1))
                            File.Copy(wfn1, wfn2, true);
                    }
                    else
                    {
                        if (System.IO.File.Exists(wfn2))
                            File.Copy(wfn2, wfn1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the saved display-item file if it exists and returns a copy of its first table,
        /// detached from the DataSet. If the file is missing, a default table is built and saved
        /// instead.
        /// </summary>
        public DataTable ReadDispItem()
        {

            string wfile = Utils.getDispItemPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                // A file with no tables would make Tables[0] throw.
                wdt = wds.Tables[0].Copy();
            }
            else
            {
                wdt = Make_DispItem_Datatable();
            }

            return wdt;
        }

        /// <summary>
        /// Builds ten rows with xIndex 1 to 10 and DispMode 0, except at the zero-based positions
        /// of three enum members, which get DispMode 1. If Capacity is 1, the row with xIndex 2 is
        /// switched on.
        /// </summary>
        public DataTable Make_DispItem_Datatable()
        {
            string wfile = Utils.getDispItemPath();

            DataTable wdt = new DataTable("DispItem");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("DispMode", typeof(int));

            for (int i = 0; i < 10; i++)
            {
                DataRow wdr = wdt.NewRow();
                wdr["xIndex"] = i + 1;
                wdr["DispMode"] = 0;
                if (i == (int)DispItemList.Capacity  //1
                    || i == (int)DispItemList.VOC_VentOverRate    //4
                    || i == (int)DispItemList.RefPiping) //9
                    wdr["DispMode"] = 1;

                wdt.Rows.Add(wdr);
            }
            // Saving the default here means the next ReadDispItem finds the file instead of
            // building the table again.
            wdt.WriteXml(wfile);

            return wdt;
        }

        /// <summary>
        /// Deletes the installation folder, pauses, and recreates it, trying up to five times 100
        /// ms apart and stopping once it exists. When pb_mkFile is true, an empty D_Update table is
        /// then written for every Inst_D_/Draw_D_ name, whether or not a file was there.
        /// </summary>
        public void Make_ForcedInstPrg_IFData(bool pb_mkFile)// 通常の他　強制インストール
        {
            CommonModule ws_cmnmd = new CommonModule();
            
            string ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr });
            //初期化
            if(Directory.Exists(ws_fldr))
                ws_cmnmd.ForcedDeleteDirectory(ws_fldr);
            // Half a second passes between the delete and the first attempt to recreate the
            // folder.
            Thread.Sleep(500);
            for (int i = 0; i < 5; i++)
            {
                System.IO.Directory.CreateDirectory(ws_fldr);
                if (System.IO.Directory.Exists(ws_fldr))
                    break;
                Thread.Sleep(100);
            }

            if(pb_mkFile)   //強制インストールに必要なデータ作成
            {
                DataTable wdt = STC_GLB.mgo_Dba.Get_D_Update();
                wdt.Clear();

                foreach (string wst in gs_fs)
                {
                    // As in Make_InstPrg_IFData, every gs_fs name must be at least seven
                    // characters long for Substring(0, 7).
                    if (wst.Substring(0, 7) == "Inst_D_"
                        || wst.Substring(0, 7) == "Draw_D_")
                    {
                        ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                        wdt.WriteXml(ws_fldr);
                    }
                }
            }
        }

    }
}
