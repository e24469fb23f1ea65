/*
 * Merges a language difference XML file into the standard language XML under the application's
 * Language folder, stamping each merged row with an update date passed on the command line. Main
 * checks the arguments, hooks the exception handlers and sets up logging through Connect_Log, then
 * runs Update_StdLanguage_XML. That method shows a progress form, reads both files, clears stale
 * update dates, then inserts or updates rows keyed by Msg_No and writes the standard file back.
 * WhichStdDiff tells the plain difference file from the country one, and that choice decides
 * whether message text is copied and which UpdKind is stored.
 */
using System;
using System.Windows.Forms;
using NewVRF;
using ClsSTC_GLB = NewVRF.ClsSTC_GLB;
using ClsSTC_LOG = NewVRF.ClsSTC_LOG;
using System.Data;
using System.Threading;
using System.IO;
using NewVRF.Forms;

namespace Lang_Std_Update
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string lsUpdDate = "";
            string[] PathStr = new string[] {"", "", "", ""};
            // Three to five arguments are accepted: the update date, then up to four path parts,
            // with unused slots left as "". For example, args {"D", "Language", "sub", "f.xml"}
            // gives lsUpdDate "D" and PathStr {"Language", "sub", "f.xml", ""}.
            if (args.Length > 2 && args.Length < 6)
            {
                lsUpdDate = args[0];
                for (var i=1;i < args.Length;i++)
                {
                    PathStr[i - 1] = args[i];
                }
                // The first path part must be exactly "Language" and the second must be non-empty,
                // or the program exits silently.
                if(PathStr[0] != "Language" || PathStr[1] == "")
                {
                    return;
                }
            }
            else
            {
                return;
            }
            if(lsUpdDate == "")
            {
                return;
            }
            // The handlers are registered before any form or file work, so failures in the update
            // reach ExitUnknownError.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Logging is configured here, before the update, so that SubMessageOut calls made
            // during the merge have log settings.
            Connect_Log();
            Update_StdLanguage_XML(lsUpdDate, PathStr);

            Application.Exit();
        }

        private static void Update_StdLanguage_XML(string ps_updDate, string[] ps_Path)
        {
            ProgressBar_Form frm = new ProgressBar_Form();
            frm.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(345) + Utils._StdLanguageXml;
            frm.TopMost = true;
            frm.Show();
            frm.IncreasePGB();
            string sAppPath = Application.StartupPath;
            // The result is 0 for the plain difference file and 1 for the country file; it drives
            // UpdKind and message copying below.
            int liStdDiffer = WhichStdDiff(ps_Path);            
            string lsStdDiffer = Utils.PathCombine(new string[] { sAppPath, ps_Path[0], ps_Path[1], ps_Path[2], ps_Path[3] });       
            if (File.Exists(lsStdDiffer))
            {
                DataSet lods_StdDiffer = new DataSet();
                lods_StdDiffer.ReadXml(lsStdDiffer);
                if(lods_StdDiffer.Tables.Count > 0)
                {
                    // The table is copied because lods_StdDiffer is reassigned to a new DataSet
                    // before the standard file is read.
                    DataTable ldt_StdDiffer = lods_StdDiffer.Tables[0].Copy();
                    DataTable ldt_Std = new DataTable("Language");
                    string lsPathStd = Utils.PathCombine(new string[] { sAppPath, "Language", Utils._StdLanguageXml });
                    if(File.Exists(lsPathStd))
                    {
                        lods_StdDiffer = new DataSet();
                        try
                        {
                            lods_StdDiffer.ReadXml(lsPathStd);
                            if (lods_StdDiffer.Tables.Count > 0)
                            {
                                ldt_Std = lods_StdDiffer.Tables[0].Copy();
                            }
                            else
                            {
                                Datatable_Language_Std_Definition(ldt_Std);
                            }
                        }
                        catch (Exception Ex)
                        {
                            Console.WriteLine(Ex.Message.ToString());
                            Datatable_Language_Std_Definition(ldt_Std);
                            SubMessageOut(1, Ex.Message.ToString());
                            frm.Close();
                            frm.Dispose();
                            return;
                        }
                    }
                    else
                    {
                        Datatable_Language_Std_Definition(ldt_Std);
                    }
                    // The key on Msg_No is what lets Rows.Find work below; a loaded file with
                    // duplicate Msg_No values fails at this point.
                    ldt_Std.PrimaryKey = new DataColumn[] { ldt_Std.Columns["Msg_No"] };
                    // An empty difference table leaves the standard file unwritten.
                    if(ldt_StdDiffer.Rows.Count > 0)
                    {
                        // Any row whose UpdDay differs from this run's date has it cleared, so
                        // afterwards only rows stamped with this date keep one.
                        for(int i = 0;i < ldt_Std.Rows.Count;i++)
                        {
                            if(ldt_Std.Rows[i]["UpdDay"].ToString() != ps_updDate)
                            {
                                ldt_Std.Rows[i]["UpdDay"] = "";
                            }
                            frm.IncreasePGB();
                        }
                        ldt_Std.AcceptChanges();
                        for (int j = 0; j < ldt_StdDiffer.Rows.Count; j++)
                        {
                            // A Msg_No missing from the standard table gets a new row; otherwise
                            // the existing row is updated in place.
                            DataRow dr = ldt_Std.Rows.Find(new object[] { ldt_StdDiffer.Rows[j]["Msg_No"].ToString() });
                            if(dr == null)
                            {
                                dr = ldt_Std.NewRow();
                                dr["Msg_No"] = ldt_StdDiffer.Rows[j]["Msg_No"];
                                dr["UpdDay"] = ps_updDate;
                                // New rows get UpdKind 1 from the plain file or 2 from the country
                                // file; only the plain file supplies Message.
                                dr["UpdKind"] = liStdDiffer + 1;
                                if(liStdDiffer == 0)
                                    dr["Message"] = ldt_StdDiffer.Rows[j]["Message"];
                                    
                                ldt_Std.Rows.Add(dr);
                            }
                            else
                            {
                                dr["UpdDay"] = ps_updDate;
                                // The plain file overwrites the text and forces UpdKind 1. The
                                // country file only raises UpdKind from 0 to 2, so a row already
                                // at 1 stays at 1.
                                if(liStdDiffer == 0)
                                {
                                    dr["Message"] = ldt_StdDiffer.Rows[j]["Message"];
                                    dr["UpdKind"] = 1;
                                }                                
                                else if(dr["UpdKind"].ToString() == "0")
                                {
                                    dr["UpdKind"] = 2;
                                }
                            }
                            frm.IncreasePGB();
                        }
                        ldt_Std.AcceptChanges();
                        // The standard file is overwritten whole, with the cleared dates and
                        // merged rows.
                        ldt_Std.WriteXml(lsPathStd);
                    }
                }
            }
            else
            {
                // When the difference file is missing, the localized message is formatted with the
                // difference file name and logged.
                string lsMssg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(99, 99, 1, 25);
                lsMssg = string.Format(lsMssg, Utils._StdLangDiffXml);
                SubMessageOut(1, lsMssg);
            }
            frm.Close();
            frm.Dispose();

        }

        private static int WhichStdDiff(string[] ps_Path)
        {
            int li_StdDiff = 0;  // 0 mean Lang_Std_diff.xml  , 1 mean Lang_Std_diff_Cntry.xml
            // Every path part is checked, so the country file name sets the result to 1 in any
            // slot.
            for (int i = 0;i < ps_Path.Length; i++)
            {
                if(ps_Path[i] == Utils._StdLangDiffCntryXml)
                {
                    li_StdDiff = 1;
                    break;
                }
            }
            return li_StdDiff;
        }

        private static void Connect_Log()
        {
            // ReadConfig must run first because LogSetting takes its path, file name, keep days
            // and level from the loaded ini values.
            Utils.ReadConfig();
            ClsSTC_LOG.STC_LOG.LogSetting(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogPath,
                                            ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogFname,
                                            ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogKeepDay,
                                            ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogLevel);
        }

        /// <summary>
        /// Builds an empty standard table when the file is missing or has no tables,
        /// so the merge still gets its four columns.
        /// </summary>
        private static void Datatable_Language_Std_Definition(DataTable pdt_Std)
        {
            pdt_Std.Columns.Add("Msg_No", typeof(Int32));
            pdt_Std.Columns.Add("Message", typeof(String));
            pdt_Std.Columns.Add("UpdDay", typeof(String));
            pdt_Std.Columns.Add("UpdKind", typeof(Int32));
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        private static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        private static void ExitUnknownError(Exception ex)
        {
            // An InvalidOperationException is only written to the console and swallowed; any other
            // exception goes to Utils.ShowExceptionMessage.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            Utils.ShowExceptionMessage(ex);
        }

        private static void SubMessageOut(int pi_Type, string ps_Message)
        {
            // Each message is prefixed with the program tag. Logging failures are swallowed so
            // that reporting an error never throws from inside the error paths.
            try
            {
                string lsFunName = "[Lang_Std_Update]：" + ps_Message;
                ClsSTC_LOG.STC_LOG.SubMessageOut(pi_Type, lsFunName);
            }
            catch
            {
            }
        }
    }
}
