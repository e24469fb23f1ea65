namespace VRF_SN
{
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
