/*
 * Starts the desktop application by setting shared state in Utils and Common_Class, optionally
 * taking a data folder from the first argument, routing unhandled exceptions to
 * Utils.ShowExceptionMessage, and using a named mutex to block a second instance before running
 * Opening_Form.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using NewVRF;

namespace DesignSimulator
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the named mutex stays referenced while the application runs.
        /// </summary>
        static private System.Threading.Mutex _mutex;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = Consts.E_PRJ_KIND.DESIGN_SIMULATOR;

            Utils._Status = Consts.E_STATUS.E_STATUS_DEFAULT;

            Common_Class._DataFolder = "";

            Common_Class._DataPath = "";

            if (args.Length != 0)
            {
                // フォルダが指定されていた場合（拡張子がfgl以外） 
                if (args[0].ToUpper().LastIndexOf("." + Utils._FglExtention.ToUpper()) < 0)
                {
                    Common_Class._DataFolder = args[0];
                    Utils._Status = Consts.E_STATUS.E_STATUS_NORMAL;
                }
            }

            Application.ThreadException += Application_ThreadException;

            System.Threading.Thread.GetDomain().UnhandledException += Program_UnhandledException;

            bool b;
            // b is false when another process already owns a mutex of this name, so this instance
            // shows a message and exits.
            _mutex = new System.Threading.Mutex(true, Properties.Resources.APP_NAME, out b);
            if (!b)
            {
                MessageBox.Show("A multiple running is not possible.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Opening_Form());
        }

        private static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        private static void ExitUnknownError(Exception ex)
        {
            Utils.ShowExceptionMessage(ex);
        }
    }
}
