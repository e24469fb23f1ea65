/*
 * Starts the ML application. It needs a folder argument from the caller, installs handlers for
 * exceptions on the UI thread and other threads, blocks a second copy with a named mutex, then
 * runs ML_Menu_Form as the main window. Both handlers pass to ExitUnknownError, which drops
 * InvalidOperationException and shows a message for anything else.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using NewVRF;

namespace VRF_ML
{
    //-----------------------------------------------------------------------------------------------
    // Module      : Program.cs
    // Description : メイン
    //-----------------------------------------------------------------------------------------------
    static class Program
    {
        /// <summary>
        /// Kept in a static field, so the mutex object stays reachable for the whole time
        /// Application.Run is active.
        /// </summary>
        private static System.Threading.Mutex _mutex;

        //-----------------------------------------------------------------------------------------------
        // エントリ ポイント
        //
        // ML_BASEはGXIIIのフォルダからのみ動くよう修正するための
        // 受渡し項目２個
        //
        // GXIIIからは実行引数としてdocsは必ず付いてくる
        // -> GLOBALで受けて、WindowsPathの方で読んでいる
        //-----------------------------------------------------------------------------------------------
        [STAThread]
        static void Main(string[] args)
        {
            // プロジェクト種別初期値セット
            // 0:ML,1:MRなど
            Utils._PrjKind = 0;
            Utils._argFolder = "";
            // With no argument, the program shows the message and returns before any handler or
            // mutex is set up.
            if (args.Length != 0)
            {
                // 起動時に引数で使用フォルダ名を積んでもらう
                Utils._argFolder = args[0];
            }
            else
            {
                MessageBox.Show(@"Please start from the DesignSimulator.", VRF_ML.Properties.Resources.APP_NAME,
         MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //EXITで戻るときにignoreするとアプリケーションが落ちるため
            //こちらにした
            Application.ThreadException += Application_ThreadException;
            // Both handlers are registered before the mutex and Run, so failures from then on
            // reach ExitUnknownError.
            System.Threading.Thread.GetDomain().UnhandledException += GXIII_UnhandledException;

            bool aIsNewInstance;
            // The mutex is named by APP_NAME, so every instance opens the same one. initiallyOwned
            // true lets the first process take it, and any later process gets aIsNewInstance
            // false.
            _mutex = new System.Threading.Mutex(true, Properties.Resources.APP_NAME, out aIsNewInstance);
            if (!aIsNewInstance)
            {
                // 多重起動のとき
                MessageBox.Show(@"A multiple running is not possible.", Properties.Resources.APP_NAME,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // These must run before the first window is created, so they come after the checks and
            // just before Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ML_Menu_Form());

        }

        //-----------------------------------------------------------------------------------------------
        // [例外]通知:UIスレッドにコンロールのメッセージ仕込んだ時点に呼び出し
        //-----------------------------------------------------------------------------------------------
        private static void Application_ThreadException(Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        //-----------------------------------------------------------------------------------------------
        // 通知:未処理例外が発生した時点に呼び出し
        //-----------------------------------------------------------------------------------------------
        private static void GXIII_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        //-----------------------------------------------------------------------------------------------
        // 終了処理メッセージ
        //-----------------------------------------------------------------------------------------------
        private static void ExitUnknownError(Exception ex)
        {
            // The exact type name is compared, so derived types such as ObjectDisposedException
            // fall through to the message.
            if (ex.GetType().Name == @"InvalidOperationException")
            {
                // スレッドエラー対策
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            // Every other exception reaches Utils.ShowExceptionMessage.
            NewVRF.Utils.ShowExceptionMessage(ex);
        }
    }
}
