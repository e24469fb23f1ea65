using System;

namespace NewVRF.Forms
{
    /// <summary>
    /// 分岐ユニット（8ポート）配管設定
    /// The port setting of a branch unit with pi_PortNos ports (8, 12, or 4 with merged ports),
    /// as RB_PipingSetting_Form does it for 4.
    /// </summary>
    public class RB_PipingSetting8_Form : RB_PipingSetting_Form
    {
        public RB_PipingSetting8_Form(int pi_Kind, int pi_PortNos, NewVRF.CustomTool.RBPipeUnit p_RbUnit, int pi_SelectRbNos)
            : base(pi_Kind, pi_PortNos, p_RbUnit, pi_SelectRbNos)
        {
        }
    }
}
