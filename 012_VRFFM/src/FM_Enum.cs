namespace VRF_FM
{
    // The controller IDs FM_ControllerUnit (FM's copy of ML's ML_ControllerUnit) reads; as the ML
    // program's EM_CTR (015_VRFML/src/ML_Enum.cs), the separate program's own copy.

    /// <summary>
    /// Controller IDs (M_Controller.CntrllrID). 21 and 22 are the two network kits; 3 is the
    /// group remote controller and 5 the signal amplifier as in NewVRF's ControllerUnit; 13 is
    /// the one counted per 100 indoor units; 7 the one counted per refrigerant system.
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
}
