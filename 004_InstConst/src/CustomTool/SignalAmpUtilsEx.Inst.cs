namespace Inst_Const.CustomTool
{
    public partial class SignalAmpUtilsEx
    {
        /// <summary>Kind of signal amplifier AddSaInfo adds (its sa_type, as enm_SA_Type): both are amplifiers.</summary>
        public enum ADD_SA_INFO
        {
            SERIAL = 1,
            SIGNAL_AMP = 1
        }
    }
}
