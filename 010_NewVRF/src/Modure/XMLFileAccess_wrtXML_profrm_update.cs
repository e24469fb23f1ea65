/*
 * Saves the current project as one combined project file, and opens a project file for reading.
 * WriteXML_File asks for a target path and shows a progress form. It then calls
 * Write_ProjectData_XMl, which writes each data table to its own XML part in the chosen folder,
 * named from gs_fs and gs_UoptnF. File_Combine merges those parts into the chosen file, and
 * Delete_EachXML removes the parts only when the merge left gb_XmlErr false. ReadXML_File asks for
 * a file and passes its path to ReadXML_File(string). Both entry points call ChangeConnectMDB(0)
 * before anything else.
 */
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using GalraTra;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using static NewVRF.Utils;
using static NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF.Modure
{
    public partial class XMLFileAccess
    {
        #region ■ Private Memeber Variables ■

        private bool gb_PowerDvd = false;        // 2017-01-03, DVD 전력 파일 저장/읽기
        /// <summary>
        /// Set to true by File_Combine when merging throws, and reset to false just before each
        /// merge; it decides whether the separate XML parts are deleted afterwards.
        /// </summary>
        private bool gb_XmlErr = false;

        #endregion

        #region ▶ PROPERTIES ◀

        /// <summary>
        /// Lets a caller check, after a save, whether the last merge failed and the separate parts
        /// were left in the folder.
        /// </summary>
        public bool XmlError
        {
            get { return gb_XmlErr; }
        }

        #endregion

        #region ◈ Write Function.

        /// <summary>
        /// Returns false only when the user declines to rewrite an existing part. A cancelled
        /// dialog, a path without a directory separator and a finished save all return true, so
        /// callers cannot tell a save from a cancel by the result.
        /// </summary>
        public bool WriteXML_File()
        {
            CommonModule _cm = new CommonModule();
            _cm.ChangeConnectMDB(0);        //2019-11-29, Error Correction.... gpf_IndoorPower(), 옵션이 추가되어 기존 프로젝트에서는 오류가 발생한다.

            System.Data.DataTable dt = new System.Data.DataTable("outTable");
            bool rtp_b = true;        //Default Setting Value.

            SaveFileDialog fdlg = new SaveFileDialog();
            fdlg.Filter = gs_Filter;
            fdlg.Title = mgo_Dba.Get_Language(41); // "프로젝트 파일로 저장";
            fdlg.InitialDirectory = _DataFolder;
            fdlg.RestoreDirectory = true;
            fdlg.OverwritePrompt = true;
            fdlg.CheckPathExists = true;

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The form is shown before any part is written so that the IncreasePGB calls made
                // while writing and merging advance it; it is closed and disposed on both the
                // decline path and the finished path.
                ProgressBar_Form pgfrm = new ProgressBar_Form();
                pgfrm.Title = mgo_Dba.Get_Language(2291) + mgo_Dba.Get_Language(98);
                pgfrm.TopMost = true;
                pgfrm.Show();

                string fpath = fdlg.FileName;
                // Splits off the folder, e.g. "D:\Work\P1.prj" gives "D:\Work". The parts are
                // written into this folder before being merged.
                int idx = fpath.LastIndexOf(Path.DirectorySeparatorChar);
                if (idx >= 0)
                {
                    // 폴더경로만 구한다.
                    string fldrpath = fpath.Substring(0, idx);

                    Utils._argFolder = fldrpath;
                    // The dialog's own overwrite prompt covers only the chosen file, so this extra
                    // check looks for the first part file (gs_fs[0]) already in the folder and
                    // asks before it is overwritten.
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

                    // Takes the full file path, not the folder, as in ReadXML_File.
                    DA.Set_ProjectFolder(fpath);
                    // 프로젝트 관련 XML 파일을 저장한다.
                    Write_ProjectData_XMl(pgfrm, fldrpath, fpath);

                    pgfrm.Close();
                    pgfrm.Dispose();
                }
            }
            else
            {
                rtp_b = true;
            }

            return rtp_b;
        }

        // Project 파일 생성 1
        public void Write_ProjectData_XMl(ProgressBar_Form PGBfrm, string ps_Fldrpath, string ps_FileName)
        {
            // Writes every part in a fixed order: gs_fs[0] through gs_fs[27], each followed by one
            // progress step, with the three user-option files placed in between and given no
            // progress step. It then merges the parts in ConbineXMLFileName order.
            int i = 0;

            DataAccessIF_Class if_Dll = new DataAccessIF_Class();
            CommonModule _cm = new CommonModule();        //2012/05/02

            // The folder normally exists because the dialog required it, but it is created if it
            // is missing so that the WriteXml calls below do not fail on the path.
            if (Directory.Exists(ps_Fldrpath) == false)
                Directory.CreateDirectory(ps_Fldrpath);
            // Reused as the holder for whichever table each loop case selects before it is
            // written.
            System.Data.DataTable dt = new System.Data.DataTable("outTable");

            // 1) Set Preference File.
            string rtpFile = Path.Combine(ps_Fldrpath, gs_fs[0]);
            Utils._dtPrefernce.WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 2) Set Outdoor & Indoor File.
            for (i = 0; i < 5; i++)
            {
                rtpFile = Path.Combine(ps_Fldrpath, gs_fs[i + 1]);
                // The part name is offset by one from the loop index, e.g. i = 2 writes the
                // outdoor pipe table to gs_fs[3]; this loop fills gs_fs[1] to gs_fs[5].
                switch (i)
                {
                    case 0: dt = mgo_Dba.get_OutdoorData(""); break;
                    case 1: dt = mgo_Dba.get_DanInfo(""); break;
                    case 2: dt = mgo_Dba.get_OutdoorPipe(""); break;
                    case 3: dt = mgo_Dba.get_IndoorPipe(""); break;
                    case 4: dt = mgo_Dba.get_DWired(""); break;
                }

                dt.WriteXml(rtpFile);

                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            // 3-1) Set Indoor File.
            // 3-2) Set Option File.
            for (i = 0; i < 2; i++)
            {
                // The offset of 6 puts the indoor table in gs_fs[6] and the indoor options in
                // gs_fs[7], continuing straight after the previous loop.
                rtpFile = Path.Combine(ps_Fldrpath, gs_fs[i + 6]);
                switch (i)
                {
                    case 0: dt = mgo_Dba.get_IndoorData("", false); break;
                    case 1: dt = mgo_Dba.get_IndoorOption(0, ""); break;
                }
                dt.WriteXml(rtpFile);
                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            // 4) Project File.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[8]);
            // The project table is stored in the shared Utils._dtProject before AddSystemVersion
            // and Set_EditTime_QuotationPrice run, and is written only after them. Anything those
            // two calls place in that table is therefore saved.
            Utils._dtProject = mgo_Dba.Get_ProjectInfo();

            // 2012/05/30
            AddSystemVersion();
            _cm.Set_EditTime_QuotationPrice();
            Utils._dtProject.WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 5) Controller 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[9]);
            mgo_Dba.Get_D_Controllers().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 6) 업체정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[10]);
            mgo_Dba.Get_D_Update().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 7) 업체선택 설정정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[11]);
            mgo_Dba.Get_D_UserOption().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 8) User Option
            for (i = 0; i < gs_UoptnF.Length; i++)
            {
                rtpFile = Path.Combine(ps_Fldrpath, gs_UoptnF[i]);
                switch (i)
                {
                    case 0: dt = mgo_Dba.Get_M_Uoption_Middle(); break;
                    case 1: dt = mgo_Dba.Get_M_Uoption_Small(); break;
                    case 2: dt = mgo_Dba.Get_M_Uoption(); break;
                }
                // All three user-option tables get the same table name, so WriteXml uses the same
                // element name in each of the three files.
                dt.TableName = "UserOption";
                dt.WriteXml(rtpFile);
            }

            // 9) RNet 연결정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[12]);
            mgo_Dba.get_RbConnectInfo("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 10) 내역서 Header, Footer-Note
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[13]);
            mgo_Dba.get_D_Est_Header_Footer().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 11) 내역서
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[14]);
            mgo_Dba.get_D_Estination().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 12) 프로젝트 기본정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[15]);
            mgo_Dba.get_D_BasicInfo(2).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 13) 옵션(외부구조설정)
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[16]);
            mgo_Dba.Get_D_OutdrOption("", "", 1, 0, 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 14) 프로젝트의 전원 선정 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[17]);
            mgo_Dba.Get_Used_D_Project_Power().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 15) 전원선 계산정보 - 계산서.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[18]);
            mgo_Dba.Get_TotalPowerLineInfo(1).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 16) 냉매배관 흐름도 Shape
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[19]);
            mgo_Dba.Get_D_IndoorPipe_DX("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 17) 냉매배관 흐름도 FLOOR
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[20]);
            mgo_Dba.get_D_Floor(-1).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 18) 냉매배관 명칭
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[21]);
            mgo_Dba.get_D_Room().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 19) 냉매배관 실 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[22]);
            mgo_Dba.get_D_RoomIndoor(-1, -1, "", 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 21) 디스플레이 항목 표시 순서 설정 파일.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[23]);
            // The display-order table comes from this class's ReadDispItem rather than from
            // mgo_Dba.
            ReadDispItem().WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 22) 네트워크 흐름도 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[24]);
            // The two network tables come from the DataAccessIF_Class instance created above, not
            // from mgo_Dba.
            if_Dll.Get_NetworkData("", 0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 23) 네트워크 흐름도 상세 정보.
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[25]);
            if_Dll.Get_NetworkDetailData("").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 24) Shutoff 밸브 도면기입 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[26]);
            mgo_Dba.get_D_ShutOff(0).WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // 25) 냉매배관도 옥외기-실내기 연장거리 정보
            rtpFile = Path.Combine(ps_Fldrpath, gs_fs[27]);
            mgo_Dba.Get_D_OutdrIndrTotalDistances(true, "").WriteXml(rtpFile);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // These two steps run after all table parts are written and before the list of part
            // names is built for the merge.
            Make_InstPrg_IFData();        // 설치 SW 버전 정보.

            Move_InstXML2Work(0, ps_Fldrpath);        // -- PathConfig.xml 파일을 작업용 폴더로 이동.

            // The index order of the combined file is every gs_fs name first, followed by every
            // gs_UoptnF name.
            string[] rtpStt = ConbineXMLFileName();

            // Cleared here so that only an exception raised by this merge can stop the parts from
            // being deleted.
            gb_XmlErr = false;
            File_Combine(PGBfrm, ps_Fldrpath, ps_FileName, rtpStt);

            // This runs only when File_Combine succeeded, so a failed merge keeps the individual
            // XML parts.
            if (gb_XmlErr == false)
                Delete_EachXML(ps_Fldrpath, rtpStt);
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
                // Append mode starts from an empty file here because the target was deleted on the
                // line before.
                StreamWriter sw = new StreamWriter(ps_FileName, true, Encoding.GetEncoding("utf-8"));

                // 먼저, 각 파일의 위치 정보를 차례로 기록한다.
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    // With, for example, 28 gs_fs names and 3 user-option names, the first 31
                    // lines of the file are the part names.
                    sw.Write(ps_Files[i] + "\r\n");
                }

                // 각 파일의 내용을 읽어서 파일에 Wirte(Append) 한다.
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    if (PGBfrm != null) PGBfrm.IncreasePGB();
                    // Each part is read from the folder by the same name it was listed under. A
                    // missing part throws, which goes to the catch and leaves the parts in place.
                    StreamReader sr = new StreamReader(Path.Combine(ps_Fldrpath, ps_Files[i]), Encoding.GetEncoding("utf-8"));

                    string content = sr.ReadToEnd();
                    sw.Write(content);
                    sr.Close();
                    sw.Write("\r\n");
                }

                sw.Close();
            }
            catch (Exception e)
            {
                // Reported to the user here and not rethrown; the caller learns of the failure
                // only through this flag.
                gb_XmlErr = true;
                Utils.ShowErrorMessage(e.Message.ToString() + "\r\n" + mgo_Dba.Get_Language(623));        // Error:휴면 파일 첨가시
            }
        }

        /// <summary>
        /// Deletes each named part relative to the folder; File.Delete does not throw for a file
        /// that does not exist.
        /// </summary>
        public void Delete_EachXML(string ps_Fldrpath, string[] ps_Files)
        {
            for (int i = 0; i < ps_Files.Length; i++)
            {
                File.Delete(Path.Combine(ps_Fldrpath, ps_Files[i]));
            }
        }

        private string[] ConbineXMLFileName()
        {
            // Concatenates the two name arrays. For example, with 28 gs_fs names and 3 gs_UoptnF
            // names, indices 0 to 27 copy gs_fs and indices 28 to 30 take gs_UoptnF[0] to
            // gs_UoptnF[2].
            string[] rtpStt = new string[(gs_fs.Length + gs_UoptnF.Length)];

            for (int i = 0; i < (gs_fs.Length + gs_UoptnF.Length); i++)
            {
                if (i < gs_fs.Length)
                    rtpStt[i] = gs_fs[i];
                else
                    rtpStt[i] = gs_UoptnF[i - (gs_fs.Length)];
            }
            return rtpStt;
        }

        #endregion

        #region ◈ READ Function.

        #region ■ NODATA -> EQUIP -> REFRIGERANT -> DUCT -> WIRED -> DONE

        /// <summary>
        /// Returns -99 when the dialog is cancelled; otherwise it returns whatever
        /// ReadXML_File(string) returns for the chosen path.
        /// </summary>
        public int ReadXML_File()
        {
            CommonModule _cm = new CommonModule();
            _cm.ChangeConnectMDB(0);        //2019-11-29, Error Correction.... gpf_IndoorPower(), 옵션이 추가되어 기존 프로젝트에서는 오류가 발생한다.

            int rtp = 0;

            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = gs_Filter;
            fdlg.Title = mgo_Dba.Get_Language(40);// "XML 파일 읽기";
            fdlg.InitialDirectory = _DataFolder;
            fdlg.RestoreDirectory = true;
            fdlg.CheckFileExists = true;
            fdlg.CheckPathExists = true;

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // 폴더경로를 구한다.
                string fpath = fdlg.FileName;
                // The dialog requires an existing file, so the path is normally non-empty; the
                // project folder is set before the file is read.
                if (fpath != "")
                {
                    DA.Set_ProjectFolder(fpath);
                }

                // 다른 컴퓨터에서 저장된 Consult 프로젝트의 XML 파일을 읽어올 수 있으므로
                // Reference 에 대하여 제외하고 읽기 시작한다.
                rtp = ReadXML_File(fpath);
            }
            else
            {
                rtp = -99;
            }
            return rtp;
        }

        #endregion
        #endregion
    }
}
