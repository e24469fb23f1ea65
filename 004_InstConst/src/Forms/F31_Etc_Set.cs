/*
 * Opens a different form, F21_Controller_Set, as a modal dialog with the four arguments and
 * returns the string it leaves in ReturnValue.
 */
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public class F31_Etc_Set : Form
    {
        public F31_Etc_Set()
        {
        }

        #region[Mini Form 실행]
        public static string ShowMiniForm(string pFormID, string pCtrlNo, string pType, string pModel)
        {
            F21_Controller_Set f = new F21_Controller_Set(new string[] { pFormID, pCtrlNo, pType, pModel });
            // ShowDialog blocks until the dialog closes, so ReturnValue is read only after the
            // user finishes.
            f.ShowDialog();
            string ReturnValue = f.ReturnValue;
            f.Dispose();
            return ReturnValue;
        }
        #endregion
        //============================================================================================
    }
}
