namespace VRF_SN
{
    // The enums SN_ControllerUnit reads that no file held; values from
    // their callers and from NewVRF's ControllerUnit, which counts the same controllers by ID.

    /// <summary>
    /// Controller IDs (M_Controller.CntrllrID). 21 and 22 are the two network kits that
    /// SN_Controller_Form counts up together; 3 is the group remote controller and 5 the signal
    /// amplifier as in NewVRF's ControllerUnit; 13 is the one counted per 100 indoor units; 7 the
    /// one counted per refrigerant system.
    /// </summary>
    public enum EM_CTR
    {
        M_REMOTE_G = 3,
        M_REMOTE_W = 4,
        M_SIGAMP = 5,
        M_SystemNumber = 7,
        M_D3NET_KIT = 13,
        M_NETWORK_GaIF = 21,
        M_NETWORK_PAIF = 22,
    }

    /// <summary>
    /// The SN screens, numbered as the menu buttons Mnubtn{n} and the language table's screen
    /// numbers: 2 the outdoor screen, 5 the controller screen.
    /// </summary>
    public enum enm_MenuNo
    {
        SN_Outdoor = 2,
        SN_Controller = 5,
    }
}
