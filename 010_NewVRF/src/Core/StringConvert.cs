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
        /// The text as a double ("." or "," decimals); 0 for empty, null or unparsable text.
        /// </summary>
        public static double ConvertToDouble(this string ps_Val)
        {
            return ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
        }
    }
}
