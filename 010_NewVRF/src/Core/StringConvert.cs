namespace NewVRF
{
    /// <summary>
    /// Text to number the way STC_GLB converts it, as extension methods on the cell text.
    /// </summary>
    public static class StringConvert
    {
        /// <summary>
        /// The text as an int; pi_Default for empty, null or unparsable text.
        /// </summary>
        public static int ConvertToInt(this string ps_Val, int pi_Default)
        {
            return ClsSTC_GLB.STC_GLB.Cnvrt_int(pi_Default, ps_Val);
        }

        /// <summary>
        /// The text as a double ("." or "," decimals); pd_Default (0 unless given) for empty, null
        /// or unparsable text.
        /// </summary>
        public static double ConvertToDouble(this string ps_Val, double pd_Default = 0)
        {
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_Default, ps_Val);
        }
    }
}
