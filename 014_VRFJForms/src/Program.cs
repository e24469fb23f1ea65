using System;
using System.Threading;
using System.Windows.Forms;
using NewVRF;
using NewVRF.Forms;
using VRF_J.Forms;
using VRF_J.Properties;

namespace VRF_J
{
    /// <summary>
    /// The design program of series J: NewVRF's Menu_Form and screens on the series J, with the J
    /// piping and wiring screens (J_Piping_Form, J_Wiring_Form). The first argument is the working
    /// folder, the optional second one the start screen number handed to Menu_Form.
    /// </summary>
    static class Program
    {
        private static Mutex _mutex;

        private static J_Piping_Form _instance_Piping;

        private static J_Wiring_Form _instance_Wiring;

        [STAThread]
        static void Main(string[] args)
        {
            Utils._PrjKind = 0;
            Utils._argFolder = "";

            if (args.Length > 0)
            {
                Utils._argFolder = args[0];
            }
            else
            {
                MessageBox.Show("Please start from the DesignSimulator.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            bool newInstance;
            _mutex = new Mutex(true, Resources.APP_NAME, out newInstance);

            if (!newInstance)
            {
                MessageBox.Show("A multiple running is not possible.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Menu_Form's constructor sets NewVRF's series; the J values follow it.
            Menu_Form menu = new Menu_Form(args.Length > 1 ? args[1] : "0");
            initVRF();
            Application.Run(menu);
        }

        /// <summary>
        /// The series, its refrigerant and capacity tables from this program's resources, and its
        /// piping and wiring screens.
        /// </summary>
        internal static void initVRF()
        {
            Utils._Series = Resources.Series;
            Utils._Refrigerant = Resources.Refrigerant;
            Utils._Indoor_TCCapa = Resources.Indoor_TCCapa;
            Utils._Indoor_HCCapa = Resources.Indoor_HCCapa;
            Utils._Outdoor_TCCapa = Resources.Outdoor_TCCapa;
            Utils._Outdoor_HCCapa = Resources.Outdoor_HCCapa;

            // One form each until Base_Form disposes it on leaving, as Base_Form keeps NewVRF's.
            Utils._PipingScreen = () => _instance_Piping == null || _instance_Piping.IsDisposed ? _instance_Piping = new J_Piping_Form() : _instance_Piping;
            Utils._WiringScreen = () => _instance_Wiring == null || _instance_Wiring.IsDisposed ? _instance_Wiring = new J_Wiring_Form() : _instance_Wiring;
            // As Base_Form closes NewVRF's piping screen (the wiring screen does it on its own closing).
            Utils._ScreenClosing = f => (f as J_Piping_Form)?.FormClosingProsess();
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
