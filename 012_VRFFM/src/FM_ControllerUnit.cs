using NewVRF.CustomTool;
using Utils = NewVRF.Utils;

namespace VRF_FM
{
    /// <summary>
    /// The F/M controller panel: the ML program's ML_ControllerUnit (015_VRFML), under the name that
    /// FM_Controller finds it by (FM_ControllerUnit{DispOrder}, enm_Control.FM_ControllerUnit), with the
    /// F/M controller screen as its owner: the owner's status line shows the input message, as
    /// ML_ControllerUnit shows it on its ML_OwnerForm.
    /// </summary>
    public class FM_ControllerUnit : VRF_ML.ML_ControllerUnit
    {
        private FM_Base_Form gf_FM_Owner;

        public FM_ControllerUnit()
        {
            foreach (string ls_Name in new string[] { "nmTextBox1", "nmTextBox2" })
            {
                ((NmTextBox)Controls.Find(ls_Name, true)[0]).AfterInput += (sender, e) =>
                {
                    if (gf_FM_Owner != null)
                    {
                        gf_FM_Owner.set_stsMessage = Utils._errorMessage;
                    }
                };
            }
        }

        public FM_Base_Form FM_OwnerForm
        {
            set { gf_FM_Owner = value; }
        }
    }
}
