/*
 * Merges updated translation messages into per-language XML files in the Language folder beside
 * the executable, then ends without opening a window. Main reads an optional date argument, hooks
 * global exception handlers, sets up logging and then runs the merge. The merge loads the standard
 * language file and picks its rows whose UpdDay equals the date, or any row with a non-empty
 * UpdDay when no date is given. For each XML in Language\New whose name matches an enm_Language
 * name, those rows' messages are written into the same-named Language file, keyed by Msg_No, and
 * the New file's text wins. A New file with no existing counterpart is moved into Language
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NewVRF;
using ClsSTC_GLB = NewVRF.ClsSTC_GLB;
using ClsSTC_LOG = NewVRF.ClsSTC_LOG;
using System.Threading;
using System.Data;
using System.IO;

namespace Lang_Xml_Update
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // An empty value makes the merge take every row with a non-empty UpdDay; a first
            // argument narrows it to rows whose UpdDay equals that text exactly.
            string ls_updDate = "";

            if (args.Length > 0)
            {
                ls_updDate = args[0];
            }

            // Application.ThreadException only sees exceptions raised during Windows Forms message
            // processing; since no form is run, a failure thrown from Main reaches the AppDomain
            // UnhandledException handler registered next.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Logging is set up before the merge, so configuration is read before any language
            // file is touched.
            Connect_Log();
            Update_Language_XML(ls_updDate);

            // No message loop was started, so this simply follows the finished merge.
            Application.Exit();
        }

        /// <summary>
        /// Connect_Log : Log 서버에 접속한다.
        /// </summary>
        private static void Connect_Log()
        {
            // Log 서버에 연결 시도
            Utils.ReadConfig();
            // ReadConfig is called just before this so that the four mgo_Ini values passed here
            // are read after configuration is loaded.
            ClsSTC_LOG.STC_LOG.LogSetting(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogPath,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogFname,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogKeepDay,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogLevel);
        }

        /// <summary>
        /// Update_Language_XML : New 폴더에서 언어원본파일을 찾아서, 기존 파일 내에 변경된 Message를 Update한다.
        /// </summary>
        /// <param name="ps_updDate"></param>
        private static void Update_Language_XML(string ps_updDate)
        {
            string ls_AppPath = Application.StartupPath;
            // If this file is missing, has no table, or its first table has no rows, nothing in
            // Language is changed.
            string ls_stdLangFile = Utils.PathCombine(ls_AppPath, "Language", Utils._StdLanguageXml);

            // 원본 파일 체크
            if (File.Exists(ls_stdLangFile))
            {
                // 원본 파일 Load
                DataSet lo_tmpDs = new DataSet();
                DataTable lo_stdLangDt;

                lo_tmpDs.ReadXml(ls_stdLangFile);

                if (lo_tmpDs.Tables.Count > 0)
                {
                    // Only the first table of each XML is used; Copy gives a table independent of
                    // lo_tmpDs, which is reassigned for every later file.
                    lo_stdLangDt = lo_tmpDs.Tables[0].Copy();

                    if (lo_stdLangDt.Rows.Count > 0)
                    {
                        string isDir_NewLang_FullPath = Utils.PathCombine(ls_AppPath, "Language", "New");  // 수정된 XML 파일 보관 폴더 Full Path

                        // 1. 수정된 XML 파일 보관 폴더 체크
                        if (Directory.Exists(isDir_NewLang_FullPath))
                        {
                            // GetFiles returns full paths, which Is_LanguageXML relies on because
                            // it cuts everything up to the last directory separator.
                            string[] ls_Files = Directory.GetFiles(isDir_NewLang_FullPath, "*.XML");

                            if (ls_Files.Length > 0)
                            {
                                string ls_tmpFlName;

                                // 2. 수정된 XML 파일 컨버팅
                                for (int i = 0; i < ls_Files.Length; i++)
                                {
                                    // 수정된 xml 파일명 추출 및 Language 목록에 있는지 체크
                                    if (Is_LanguageXML(ls_Files[i], out ls_tmpFlName))
                                    {
                                        // 수정된 xml 파일 load
                                        lo_tmpDs = new DataSet();
                                        lo_tmpDs.ReadXml(ls_Files[i]);

                                        if (lo_tmpDs.Tables.Count > 0)
                                        {
                                            DataTable lo_modLangDt = lo_tmpDs.Tables[0].Copy();

                                            // Rows.Find needs a primary key; setting it throws if
                                            // this file has repeated or null Msg_No values.
                                            lo_modLangDt.PrimaryKey = new DataColumn[] { lo_modLangDt.Columns["Msg_No"] };

                                            // 수정된 파일에 매칭되는 현재 파일
                                            ls_tmpFlName = Utils.PathCombine(ls_AppPath, "Language", ls_tmpFlName);

                                            // If the target exists, the selected rows are merged
                                            // into it and the whole table is written back over it,
                                            // leaving the New file where it is; otherwise the New
                                            // file itself is moved into Language under the matched
                                            // name with no merge.
                                            if (File.Exists(ls_tmpFlName))
                                            {
                                                // 기존 언어 파일 load
                                                lo_tmpDs = new DataSet();
                                                lo_tmpDs.ReadXml(ls_tmpFlName);

                                                if (lo_tmpDs.Tables.Count > 0)
                                                {
                                                    DataTable lo_curLangDt = lo_tmpDs.Tables[0].Copy();

                                                    lo_curLangDt.PrimaryKey = new DataColumn[] { lo_curLangDt.Columns["Msg_No"] };

                                                    // 업데이트된 Message 확인
                                                    string ls_filter = string.IsNullOrEmpty(ps_updDate) ? "UpdDay <> ''" : "UpdDay = '" + ps_updDate.Replace("'", "''") + "'";
                                                    // Example: with the argument O'K the filter becomes
                                                    // UpdDay = 'O''K'; the quote is doubled so the
                                                    // DataTable expression parses.
                                                    DataRow[] drs = lo_stdLangDt.Select(ls_filter);

                                                    for (int j = 0; j < drs.Length; j++)
                                                    {
                                                        // Update될 메시지 추출
                                                        string ls_message = drs[j]["Message"].ToString();
                                                        DataRow lo_tmp_dr;

                                                        // 수정된 파일 수정 원본(영문) 확인
                                                        lo_tmp_dr = lo_modLangDt.Rows.Find( new object[] { drs[j]["Msg_No"].ToString() } );

                                                        // Message priority: the New file's text for this
                                                        // Msg_No if it has that row, otherwise the standard
                                                        // file's text.
                                                        if ( lo_tmp_dr != null )
                                                        {
                                                            ls_message = lo_tmp_dr["Message"].ToString();
                                                        }

                                                        // 오류여부 체크를 위해 예외된 lo_tmp_dr 재사용
                                                        lo_tmp_dr = lo_curLangDt.Rows.Find(new object[] {drs[j]["Msg_No"].ToString()} );

                                                        // Example: a Msg_No 100 absent from the current file
                                                        // gets a new row with only Msg_No and Message set;
                                                        // its other columns keep their defaults.
                                                        if (lo_tmp_dr == null)
                                                        {
                                                            // 없으면 새로 Row를 만들어서 삽입
                                                            lo_tmp_dr = lo_curLangDt.NewRow();

                                                            // Primary Column인 Msg_No는 Value 가 없으면 바로 Add 오류 발생
                                                            lo_tmp_dr["Msg_No"] = drs[j]["Msg_No"].ToString();
                                                            lo_tmp_dr["Message"] = ls_message;

                                                            lo_curLangDt.Rows.Add(lo_tmp_dr);
                                                        }
                                                        else
                                                        {
                                                            // 있으면 기존 Row의 Message 부분만 업데이트
                                                            lo_tmp_dr["Message"] = ls_message;
                                                        }
                                                    }

                                                    // Update된 언어 파일 생성
                                                    lo_curLangDt.WriteXml(ls_tmpFlName);
                                                }
                                            }
                                            else
                                            {
                                                // 현재 Language Library에 저장될 파일명 생성 후 xml 파일 이동
                                                File.Move(ls_Files[i], ls_tmpFlName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Is_LanguageXML : 수정된 XML 파일명이 Language 타입인지 체크
        /// </summary>
        /// <param name="ps_XMLFile"></param>
        /// <returns></returns>
        private static bool Is_LanguageXML(string ps_XMLFile, out string ps_FlName)
        {
            ps_FlName = "";

            bool ibo_Rtn = false;
            // Upper-casing makes .xml and .XML, and file names in any case, compare equal to the
            // upper-cased enum names.
            string ls_tmpFlName = ps_XMLFile.ToUpper();

            // Folder Path 삭제하고 파일명만 비교
            int li_chk = ls_tmpFlName.LastIndexOf(Path.DirectorySeparatorChar);
            // A path with no separator never matches and returns false.
            if (li_chk >= 0)
            {
                // The substring still starts with the separator, which the Replace below removes;
                // e.g. C:\APP\LANGUAGE\NEW\ABC.XML becomes ABC.XML.
                ls_tmpFlName = ls_tmpFlName.Substring(li_chk);

                ls_tmpFlName = ls_tmpFlName.Replace(Path.DirectorySeparatorChar.ToString(), "");

                // Language 목록만 비교           
                string[] names = Enum.GetNames(typeof(enm_Language));

                for (int i = 0; i < names.Length; i++)
                {
                    // The base name is the text before the last .XML, so ABC.XML gives ABC; a name
                    // without .XML matches no enum name.
                    int lastIdx = ls_tmpFlName.LastIndexOf(".XML");

                    // 목록이 포함되 있으면 목록폴더 xml로 업데이트 한다.
                    if (lastIdx >= 0 && ls_tmpFlName.Substring(0, lastIdx).ToUpper() == names[i].ToUpper())
                    {
                        // The result keeps the enum name's own casing plus .XML, e.g. an enum name
                        // Abc gives Abc.XML, which the caller joins to the Language folder.
                        ps_FlName = (names[i] + ".XML");

                        ibo_Rtn = true;
                        break;
                    }
                }
            }

            // On false, ps_FlName stays empty.
            return ibo_Rtn;
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast to Exception, so both event sources end in the same
            // handling.
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        static void ExitUnknownError(Exception ex)
        {
            // The exact type name is compared, so subclasses such as ObjectDisposedException go to
            // ShowExceptionMessage, while a plain InvalidOperationException only has its type name
            // written to the console.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
            }
            else
            {
                NewVRF.Utils.ShowExceptionMessage(ex);
            }
        }      
    }
}
