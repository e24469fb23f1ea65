/*
 * Runs a windowless maintenance pass. It reads configuration, clears language data from each
 * database file found beside the executable, and then handles the final-function rows of the
 * destination database. Rows with function number 1 name a user XML file, which is removed if it
 * was created before that row's day. Database calls act on whichever database ChangeMDB selected
 * last, so each data step selects its database first.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;

namespace VRF_FTP_FinalFunction
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Thread.GetDomain() is the current AppDomain, so this catches exceptions from other
            // threads, while ThreadException above covers the Windows Forms message loop.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException); 

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Connect_Log();

            FTP_FinallFunction();

            Application.Exit();
        }

        private static void FTP_FinallFunction()
        {
            // Delete_LanguageTable leaves the last existing database selected. Do_FinalFunction
            // therefore re-selects the destination database before reading.
            Delete_LanguageTable();
            Do_FinalFunction();
        }

        /// <summary>
        /// 刪除Language資料表相關內容
        /// </summary>
        private static void Delete_LanguageTable()
        {
            // The index j is both the position in _MDBName and the number passed to ChangeMDB, so
            // the name order must match that numbering. Names with no .mdb file are skipped.
            for (int j = 0; j < Utils._MDBName.Length; j++)
            {
                if (File.Exists(Utils.PathCombine(Application.StartupPath, Utils._MDBName[j] + ".mdb")))
                {
                    STC_GLB.mgo_Ini.ChangeMDB(j);
                    STC_GLB.mgo_Dba.Delete_M_Language();
                }
            }
        }

        private static void Do_FinalFunction()
        {
            int li_Dest_Area = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            STC_GLB.mgo_Ini.ChangeMDB(li_Dest_Area);

            DataTable ldt_List = STC_GLB.mgo_Dba.Get_M_FinalFunction();
            if (ldt_List != null)
            {
                foreach (DataRow dtr in ldt_List.Rows)
                {
                    int li_Func_Nbr = STC_GLB.Cnvrt_int(0, dtr["FuncNbr"].ToString());
                    // Only function number 1 has an action; rows with other numbers are read and
                    // ignored.
                    if (li_Func_Nbr == 1)
                    {
                        Delete_UserXMLFile(dtr);
                    }
                }

                //等待十五秒
                if (ldt_List.Rows.Count > 0)
                {
                    // The pause runs whenever any rows exist, even if no file was deleted.
                    Thread.Sleep(15000);
                }
            }
        }

        /// <summary>
        /// Delete User xml file by renaming it to Evviren_*.xml and removing it.
        /// </summary>
        private static void Delete_UserXMLFile(DataRow p_dtr)
        {
            string file = Path.Combine(Utils.UserAppDataPath, p_dtr["File_Name"].ToString());
            // The renamed path stays in the same folder and adds the prefix to the same file name.
            string macFile = Path.Combine(Utils.UserAppDataPath, "Evviren_" + p_dtr["File_Name"].ToString());

            if (File.Exists(file))
            {
                //Compare Create Day is before to delete day.
                DateTime createDate = File.GetCreationTime(file);
                string s_CreateDate = createDate.ToString("yyyyMMdd");
                int i_CreateDate = STC_GLB.Cnvrt_int(0, s_CreateDate);

                // Both dates are compared as yyyyMMdd integers, so numeric order matches calendar
                // order. The test is strictly greater, so a file created on the Create_Day itself
                // is kept.
                if (STC_GLB.Cnvrt_int(0, p_dtr["Create_Day"].ToString()) > i_CreateDate)
                {
                    try
                    {
                        // Moving to the Evviren_ name before deleting means a failure at either step
                        // lands in the empty catch. The user file is then left in place or under
                        // the new name, and the next row still runs.
                        File.Move(file, macFile);
                        File.Delete(macFile);   
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static void Connect_Log()
        {
            Utils.ReadConfig();
        }

        //ExceptionHandler
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        private static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object, so it is cast here before being passed on.
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        private static void ExitUnknownError(Exception ex)
        {
            // Only the simple type name is compared. InvalidOperationException is written to the
            // console and not shown, while a subclass has a different name and reaches
            // ShowExceptionMessage.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
                return;
            }

            Utils.ShowExceptionMessage(ex);
        }

        private static void SubMessageOut(int pi_Type, string ps_Message)
        {
            try
            {
                // The tag is prefixed to every message. Any logging failure is swallowed so it
                // cannot raise a new exception.
                string s_Message = "[Lang_Std_Update]：" + ps_Message;
                STC_LOG.SubMessageOut(pi_Type, s_Message);
            }
            catch
            {
            }
        }
    }
}
