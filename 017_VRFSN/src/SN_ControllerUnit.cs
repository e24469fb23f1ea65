using NewVRF.CustomTool;
using Utils = NewVRF.Utils;

namespace VRF_SN
{
    /// <summary>
    /// The SN controller panel: the ML program's ML_ControllerUnit (015_VRFML), under the name that
    /// SN_Controller_Form finds it by (SN_ControllerUnit{DispOrder}), with the
    /// SN controller screen as its owner: the owner's status line shows the input message, as
    /// ML_ControllerUnit shows it on its ML_OwnerForm.
    /// </summary>
    public class SN_ControllerUnit : VRF_ML.ML_ControllerUnit
    {
        private SN_Base_Form gf_SN_Owner;

        public SN_ControllerUnit()
        {
            foreach (string ls_Name in new string[] { "nmTextBox1", "nmTextBox2" })
            {
                ((NmTextBox)Controls.Find(ls_Name, true)[0]).AfterInput += (sender, e) =>
                {
                    if (gf_SN_Owner != null)
                    {
                        gf_SN_Owner.set_stsMessage = Utils._errorMessage;
                    }
                };
            }
        }

        public SN_Base_Form SN_OwnerForm
        {
            set { gf_SN_Owner = value; }
        }
    }
}
