/*
 * Declares public static counters and selection indexes on the form class that any code can read
 * or change; each starts at zero except the segment, which starts at 1.
 */
using static Inst_Const.ClsSTC_GLB;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace Inst_Const.Forms
{
    public partial class F51_TransmissionLine_Set : Form
    {
        public static int g_SA_NowCount = 0;
        public static int g_selectedVRFIndex = 0;
        public static int g_selectedSAIndex = 0;

        public static int g_selectedSegment = 1;
    }
}
