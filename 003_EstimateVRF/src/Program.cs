/*
 * Starts the estimate application only when launched with exactly one argument, keeps a second
 * instance from running through a named mutex, then opens Menu_Form with the parsed level.
 * UI-thread exceptions and unhandled exceptions in the domain both go to ExitUnknownError, which
 * picks by type name whether to write to the console or show a message.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Estimate_VRF.Properties;

namespace Estimate_VRF {
    static class Program {

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// 　プログラムの最初に実行する処理を記述
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // プログラム修正度
            int nModifyLevel = 0;
            // With one argument, only "0" or "1" is parsed, so "2" or "abc" leaves the level at 0.
            // Zero or several arguments show the error and return before any handler or mutex is
            // set up.
            if(1 == args.Length) {
                if("0" == args[0] || "1" == args[0]) {
                    // 引数をプログラム修正度に変換
                    nModifyLevel = int.Parse(args[0]);
                }
            } else {
                // 見積分析のメイン画面から起動するように変更
                MessageBox.Show(
                        "Please start from the DesignSimulator.",
                        Resources.APP_NAME,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);		// 例外が発生した時用に通知を受け取る処理を追加

            // 二重起動禁止設定
            bool createdNew;
            // The mutex is named after the application, so createdNew is false while another
            // process holds it. The static field keeps it referenced while the form runs.
            _mutex = new Mutex(true, Resources.APP_NAME, out createdNew);
            if(!createdNew) {
                MessageBox.Show("A multiple running is not possible.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);     // 多重起動の時にメッセージを表示
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // プログラム修正度を引数に渡して、実行
            Application.Run(new Menu_Form(nModifyLevel));
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            ExitUnknownError(e.Exception);
        }

        // 未知エラーが発生した時
        private static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        // 未知のエラーが発生した時の処理へ
        private static void ExitUnknownError(Exception ex) {
            // Only the simple type name is compared, so subclasses are not matched and go to
            // ShowExceptionMessage.
            if(ex.GetType().Name == "InvalidOperationException")
                System.Console.WriteLine(ex.GetType().Name);
            else
                NewVRF.Utils.ShowExceptionMessage(ex);
        }

        //アプリケーションの多重起動を禁止するために追加
        static Mutex _mutex = null;
    }
}
