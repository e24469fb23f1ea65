/*
 * Starts the application only when launched with a folder argument and when no other instance
 * holds the named mutex, then runs the menu form. Exception handlers are registered before the
 * mutex check, so errors from then on are routed to one shared reporting method.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NewVRF;
using VRF_FM.Properties;

namespace VRF_FM
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and therefore owned, for the whole
        /// run.
        /// </summary>
        static System.Threading.Mutex _mutex = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = 0;

            Utils._argFolder = "";
            // Only args[0] is used and extra arguments are ignored; with none, the program exits
            // before registering handlers or taking the mutex.
            if (args.Length == 0)
            {
                MessageBox.Show("Please start from the DesignSimulator.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                Utils._argFolder = args[0];
            }

            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            System.Threading.Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);


            bool newmutex;
            // The resource string names the mutex, so a second process gets newmutex false and
            // exits without opening a form.
            _mutex = new System.Threading.Mutex(true, Properties.Resources.APP_NAME, out newmutex);
            if (newmutex == false)
            {
                MessageBox.Show("A multiple running is not possible.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);                

                return;
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FM_Menu_Form());            
        }
        /// <summary>
		/// Exception Even 처리 부분
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        /// <summary>
		/// Unhandle Exception 부분
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        /// <summary>
		/// 예외 처리 메시지를 출력 한다.
		/// </summary>
		/// <param name="ex"></param>
		private static void ExitUnknownError(Exception ex)
        {
            // Compares only the runtime type name, so an exception named exactly
            // InvalidOperationException is written to the console instead of being shown; every
            // other type, including subclasses, goes to Utils.
            if (ex.GetType().Name != "InvalidOperationException")
            {
                Utils.ShowExceptionMessage(ex);
                return;
            }

            Console.WriteLine(ex.GetType().Name);
        }
    }

    public delegate void NetCntllerNosEventHandler(object sender);
}
