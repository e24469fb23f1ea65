using System;
using NewVRF;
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
        private static J_Piping_Form _instance_Piping;

        private static J_Wiring_Form _instance_Wiring;

        [STAThread]
        static void Main(string[] args)
        {
            NewVRF.Program.Run(args, Resources.APP_NAME, initVRF);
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
    }
}
