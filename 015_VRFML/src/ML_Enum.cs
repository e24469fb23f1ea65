namespace VRF_ML
{
    // The enums ML_ControllerUnit and ML_Controller_Form read; values from
    // their callers and from NewVRF's ControllerUnit, which counts the same controllers by ID.

    /// <summary>
    /// Controller IDs (M_Controller.CntrllrID). 21 and 22 are the two network kits that
    /// ML_Controller_Form counts up together; 3 is the group remote controller and 5 the signal
    /// amplifier as in NewVRF's ControllerUnit; 13 is the one counted per 100 indoor units; 8 the
    /// one counted per refrigerant system (7 is NewVRF's J remote controller). The catalogue joins
    /// controllers by ID alone, so the SN and F/M panels (this class) count their own remote and
    /// system controllers, 44/47 and 54/57.
    /// </summary>
    public enum EM_CTR
    {
        M_REMOTE_G = 3,
        M_REMOTE_W = 4,
        M_SIGAMP = 5,
        M_SystemNumber = 8,
        M_D3NET_KIT = 13,
        M_NETWORK_GaIF = 21,
        M_NETWORK_PAIF = 22,
        SN_REMOTE_W = 44,
        SN_SystemNumber = 47,
        FM_REMOTE_W = 54,
        FM_SystemNumber = 57,
    }

    /// <summary>
    /// The user preference "Mode": 1 is the simple (smart) mode, as NewVRF's forms read it.
    /// </summary>
    public enum PrefMode
    {
        Normal = 0,
        Smart = 1,
    }
}
