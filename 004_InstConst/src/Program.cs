/*
 * Starts the program's menu form only when it was launched by some process other than Explorer or
 * a command prompt, and only while no other instance holds the named mutex. Main sets shared Utils
 * values, clears the log file, and looks up the parent process name through a WMI query. It then
 * hooks both unhandled-exception events, takes the mutex and runs Menu_Form. Both handlers share
 * one exit path: it ignores InvalidOperationException; any other exception sets a flag, shows a
 * message, writes the log and closes the shown form.
 */
using Inst_Const.Forms;
using Inst_Const.Properties;
using System;
using System.Linq;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex, owned by this instance, stays reachable for as long
        /// as the program runs.
        /// </summary>
        private static Mutex _mutex;

        /// <summary>
        ///  起動
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = 0;
            // This default folder is kept when no command-line argument is given.
            Utils._argFolder = "Evviren";
            // The launcher hands on the project's folder, as it does to the design programs.
            if (args.Length > 0) Utils._argFolder = args[0];
            MDB_Access.DeleteLogFile(null);

            // 親プロセスがDesignSimulatorかどうかを判定する処理を追加
            // エクスプローラーから起動したときは、起動できない。
            // MessageBoxが表示されます。
            string parent = "";
            // If the lookup throws, its message becomes the parent name, so it matches neither
            // refused name and startup goes on.
            try { parent = GetParentModuleName(); } catch (Exception e) { parent = e.Message; }

            // Only these two exact process names are refused; any other parent is accepted.
            if (parent == "explorer" || parent == "cmd") {
                MessageBox.Show("Please start from the DesignSimulator.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            System.Threading.Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            bool state;
            //複数起動確認
            _mutex = new Mutex(true, Properties.Resources.APP_NAME, out state);
            // state is false when the named mutex already existed, so this instance does not own
            // it.
            if (!state)
            {
                MessageBox.Show("A multiple running is not possible.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Configure the visual styles for this Application.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 起動フォーム実行
            Application.Run(new Menu_Form());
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
            // The exact type name is compared, so subclasses such as ObjectDisposedException do
            // not match and fall through to the error message.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            ExExceptionMessage(ex);
        }

        #region - 親プロセスのモジュール名を取得 -

        /// <summary>呼び出し元のプロセス名を取得</summary>
        private static string GetParentModuleName()
        {
            return Process.GetProcessById((int)GetParentProcessId()).ProcessName;
        }

        /// <summary>呼び出し元のプロセスIDを取得</summary>
        /// <remarks>WMIクラス(マネージフレームワーク)を使っています。参照の追加-アセンブリ-フレームワークで、システム.マネージメントにチェックを追加</remarks>
        private static uint GetParentProcessId()
        {
            int myPID = Process.GetCurrentProcess().Id;
            // For example, a current process id of 4120 yields "...WHERE ProcessId = 4120".
            string wql = string.Format("SELECT ParentProcessId FROM Win32_Process WHERE ProcessId = {0}", myPID);

            using (ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\CIMV2", wql))
            using (ManagementObjectCollection.ManagementObjectEnumerator moe = mos.Get().GetEnumerator())
            {
                if (moe.MoveNext())
                {
                    // The property is unboxed directly to uint, the type WMI reports for
                    // ParentProcessId.
                    return (uint)moe.Current[@"ParentProcessId"];
                }
                // Reached when no row matched; Main catches this and keeps its message.
                throw new ApplicationException("Couldn't Get ParrentProcessId.");
            }
        }
        #endregion

        #region - 例外発生したら表示し終了 -
        /// <summary>
        /// The flag is set before the message and the log write, and the displayed form is closed
        /// last.
        /// </summary>
        private static void ExExceptionMessage(Exception ex)
        {
            //例外フラグを設定
            Utils._ExceptionFlag = 1;

            //エラーメッセージを表示する
            MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(1975)
                            + System.Environment.NewLine + STC_GLB.mgo_Dba.Get_Language(1976)
                            , Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.None);

            //エラーログファイルを出力する
            MDB_Access.WriteToLogFile(String.Format("{0}{1}{2}{3}", Environment.NewLine, ex.Message.ToString(), Environment.NewLine, ex.StackTrace.ToString()), null, true);

            Base_Form._DispForm.Close();
        }
        #endregion
    }
}
