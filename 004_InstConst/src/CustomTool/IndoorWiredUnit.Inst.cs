using Inst_Const.Modure;

namespace Inst_Const.CustomTool
{
    public partial class IndoorWiredUnit
    {
        /// <summary>True when the indoor model of this unit can be connected over UART.</summary>
        public bool Can_Cnnect_UART
        {
            get { return new DataAccess_Class().Can_Connect_UART(Utils._Series, INDR_Model); }
        }
    }
}
