using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Menu button of the system list screen.
    /// </summary>
    public class MnuBtnEx : Button
    {
    }
}
