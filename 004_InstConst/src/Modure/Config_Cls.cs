namespace Inst_Const.Modure
{
    /// <summary>
    /// Values of the preference settings and of the language text columns that the copied
    /// design-program code compares with (as that program's callers give them).
    /// </summary>
    public static class Config_Cls
    {
        public static class enm_Preference
        {
            public enum Device { Indoor = 0, Outdoor = 1 }
        }

        public enum enm_LanguageText { Text = 0, Message = 1 }
    }
}
