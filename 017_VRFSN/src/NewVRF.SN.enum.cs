namespace NewVRF
{
    // The values SN_Menu_Form reads under NewVRF's names, as the values the ML program's
    // ML_Menu_Form / ML_Base_Form use for the same steps.

    /// <summary>
    /// Utils._Exit: 1 back to the menu program (the return button), 2 on to the output program.
    /// </summary>
    public enum Exit
    {
        End_ClsMenu = 1,
        End_ClsOutput = 2,
    }

    /// <summary>
    /// Utils._Status: above Normal the menu asks about saving on exit; 3 while the start-up loads.
    /// </summary>
    public enum Status
    {
        Normal = 0,
        ProcOutdoor = 3,
    }

    /// <summary>
    /// The screen numbers of the language table: 2 the outdoor screen.
    /// </summary>
    public enum DisplayWindowType
    {
        DisplayOutdoor = 2,
    }
}
