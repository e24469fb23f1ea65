using System;
using System.Windows.Forms;
using System.Threading;
using NewVRF.Forms;

namespace NewVRF
{
    /// <summary>
    /// Entry point of the design program: the first argument is the working folder, the optional
    /// second one the start screen number handed to Menu_Form.
    /// </summary>
    public static class Program
    {
        private static Mutex _mutex;

        [STAThread]
        static void Main(string[] args)
        {
            Run(args, Properties.Resources.APP_NAME, null);
        }

        /// <summary>
        /// Starts the design program named ps_AppName; pa_InitSeries (a series' own program, e.g.
        /// VRF_J) sets its series after Menu_Form's constructor has set NewVRF's.
        /// </summary>
        public static void Run(string[] args, string ps_AppName, Action pa_InitSeries)
        {
            Utils._PrjKind = 0;
            Utils._argFolder = "";

            if (args.Length > 0)
            {
                Utils._argFolder = args[0];
            }
            else
            {
                MessageBox.Show("Please start from the DesignSimulator.", ps_AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            bool newInstance;
            _mutex = new Mutex(true, ps_AppName, out newInstance);

            if (!newInstance)
            {
                MessageBox.Show("A multiple running is not possible.", ps_AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Menu_Form menu = new Menu_Form(args.Length > 1 ? args[1] : "0");
            pa_InitSeries?.Invoke();
            Application.Run(menu);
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
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
                return;
            }
            Utils.ShowExceptionMessage(ex);
        }
    }
}
