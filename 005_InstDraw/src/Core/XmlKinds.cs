namespace Inst_Draw.Module
{
    /// <summary>Parts of the basic information table D_BasicInfo (Delete_D_BasicInfo / get_D_BasicInfo).</summary>
    public enum enm_Est_Basic_Info
    {
        enmEB_MstrInfo = 0,
        enmEB_Preference = 1,
        enmEB_Printing = 2,
    }

    /// <summary>Table areas of the database access.</summary>
    public static class DA_Base
    {
        /// <summary>The drawing tables (the flag DEL_INS_D_DRW_Table is called with, 1).</summary>
        public enum enm_TAB_AREA
        {
            enmTA_DRW = 1,
        }
    }

    /// <summary>Wiring of the VRF system drawing.</summary>
    public static class DA_DrawSystem
    {
        /// <summary>Transmission wiring type of a system (pi_Wire_Type).</summary>
        public enum WIRE_TYPE
        {
            SingleTransmission = 0,
        }
    }
}
