using NewVRF.Forms;

namespace VRF_J.Forms
{
    /// <summary>
    /// Shell of the J screens: the design program's Base_Form (menu buttons, work panel panel2,
    /// status strip, _ModifyFlg, DisplayNo, Prefarence_Changed), taken by reference from NewVRF as
    /// the J forms call its members.
    /// </summary>
    public class J_Base_Form : Base_Form
    {
    }
}
