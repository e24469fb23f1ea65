/*
 * Starts the program only when a folder argument is passed, keeping it in Utils._argFolder after
 * setting the project kind in Utils. It then sends unhandled UI-thread and domain exceptions to
 * one error routine, allows a single instance through a named mutex, and runs the menu form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using NewVRF;
using VRF_SN.Properties;

namespace VRF_SN
{
    static class Program
    {
        private static Mutex _mutex;
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = Consts.E_PRJ_KIND.DESIGN;
            Utils._argFolder = "";

            if (args.Length > 0)
            {
                Utils._argFolder = args[0];
            }
            else
            {
                MessageBox.Show("Please start from the DesignSimulator.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Without an argument the program stops here, before any handler or mutex is set
                // up.
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            bool newInstance;
            // The mutex is created already owned under the application name, and newInstance is
            // false when that name is taken; the static field keeps the object referenced for the
            // whole run.
            _mutex = new Mutex(true, Resources.APP_NAME, out newInstance);

            if (!newInstance)
            {
                MessageBox.Show("A multiple running is not possible.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SN_Menu_Form());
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
            // The match is on the exact type name, so an InvalidOperationException is only written
            // to the console and the program goes on, while derived types and all other exceptions
            // go to Utils.ShowExceptionMessage.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            Utils.ShowExceptionMessage(ex);
        }
    }
}
