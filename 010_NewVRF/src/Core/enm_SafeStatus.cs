namespace NewVRF
{
    /// <summary>
    /// Safety check state of a room row (R32 room settings). The values are bits that are added
    /// to the row's Status number; Stat_na (0) is "no state" and, passed to SafeStatus, only reads.
    /// Safety_NG is the error bit that Stat_Error sets.
    /// </summary>
    public enum enm_SafeStatus
    {
        Stat_na = 0,
        Stat_OK = 0x1,
        Stat_OK_Rev = 0x2,
        Stat_Error = 0x4,
        Safety_NG = Stat_Error,
        Stat_H0 = 0x8,
        Safety_OK = 0x10,
        Safety_GASSNSR_REC = 0x20,
        Safety_GASSNSR_MIX = 0x40,
        Safety_ExistR18_MIX = 0x80,
        stat_EPS = 0x100,
    }
}
