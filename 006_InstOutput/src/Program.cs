/*
 * Starts the Windows Forms menu only when no other copy holds the application's named mutex, and
 * keeps the first argument as the working folder. Exceptions from the UI thread and from the app
 * domain go through one routine. That routine writes an InvalidOperationException's type name to
 * the console and otherwise carries on. Any other exception shows a two-part message from the
 * language table, logs the message and stack trace, and closes the output form.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Inst_Output.Properties;
using ClsSTC_GLB;

namespace Inst_Output
{
    /// <summary>
    /// アプリケーションのメインエントリ
    /// <para></para>
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Kept in a static field for the whole run, so this process owns the named mutex while the
        /// menu form is open.
        /// </summary>
        static Mutex _mutex;

        /// <summary>
        ///  このアプリケーションの主エントリ ポイントです
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = 0;     // この作業のプロジェクト番号を指定
            // The design program starts this one with the project folder (and its series): the
            // folder is what Menu_Form hands back to the program it starts on closing.
            if (args.Length > 0) Utils._argFolder = args[0];
            // バグトラップ用
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Covers exceptions raised outside the UI message loop; both handlers pass the
            // exception to ExitUnknownError.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);
            // 多重起動禁止
            bool app_start;
            // The mutex is named after the application name resource, so a second launch gets
            // app_start false.
            _mutex = new System.Threading.Mutex(true, Properties.Resources.APP_NAME, out app_start);

            if (!app_start)
            {
                // A second instance shows this fixed message and returns without opening any form.
                MessageBox.Show("A multiple running is not possible.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until Menu_Form closes.
            Application.Run(new Forms.Menu_Form());
        }
        //----------------------------error catch---------------------------------------------------------------
        //-- NOTE 例外補足箇所 ---------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------------
        //--画面エラーのエラー補足
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        //--スレッドエラーでのエラー補足
        static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so it is cast to reach the same routine as
            // UI-thread errors.
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        //--未知のエラー
        static void ExitUnknownError(Exception ex)
        {
            //--内容が存在しないインデックスに出力した場合
            if (ex.GetType().Name == "InvalidOperationException")
            {
                // The match is on the exact type name, so a subclass of InvalidOperationException
                // still takes the message-and-log path; this case only writes the name and the
                // program goes on.
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            //--その他の例外一律
            ExExceptionMessage(ex);
        }

        //--例外処理共通メッセージ定義
        static void ExExceptionMessage(Exception ex)
        {
            // The flag is set first, before the message box or the log write runs.
            Utils._ExceptionFlag = 1;
            // The text is language entries 1975 and 1976 joined by a newline.
            MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(1975) + System.Environment.NewLine +
                   STC_GLB.mgo_Dba.Get_Language(1976), Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.None);

            // The exception message and the stack trace each start on a new line.
            MDB_Access.WriteToLogFile(
                System.Environment.NewLine + ex.Message.ToString()
                +  System.Environment.NewLine + ex.StackTrace.ToString(),
                null,
                true
                );

            // Closes the output form through the static instance kept on Menu_Form.
            Forms.Menu_Form.F50_Output_Form_Instance.Close();
        }
    }
}
