namespace Inst_Const.Forms
{
    public partial class F21_Controller_Set
    {
        /// <summary>
        /// The dialog as the installation drawing opens it for a controller on its layout: the
        /// same four values and the controller's display name (the brand's name column), added to
        /// the window's title once Load has set it.
        /// </summary>
        public static string ShowMiniForm(string pFormID, string pCtrlNo, string pType, string pModel, string pName)
        {
            F21_Controller_Set miniForm = new F21_Controller_Set(pFormID, pCtrlNo, pType, pModel);
            if (!string.IsNullOrEmpty(pName)) miniForm.Shown += (s, e) => miniForm.Text += " - " + pName;
            miniForm.ShowDialog();
            string ret = miniForm.ReturnValue;
            miniForm.Dispose();
            return ret;
        }
    }
}
