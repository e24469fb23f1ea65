namespace NewVRF
{
    /// <summary>
    /// Constants the programs of the suite share.
    /// </summary>
    public class Consts
    {
        public const int ZERO = 0;
        public const int ONE = 1;
        public const int TWO = 2;
        public const int ROW_0 = 0;
        public const int OFF = 0;
        public const int ON = 1;

        /// <summary>
        /// Values Utils._PrjKind takes: which program of the suite is running.
        /// </summary>
        public static class E_PRJ_KIND
        {
            public const int DESIGN = 0;
            public const int DESIGN_SIMULATOR = 1;
        }

        /// <summary>
        /// Values Utils._Status takes: default when started without a data folder, normal when
        /// one was passed. Any value above 0 makes the design menu ask about saving on exit.
        /// </summary>
        public static class E_STATUS
        {
            public const int E_STATUS_DEFAULT = 0;
            public const int E_STATUS_NORMAL = 1;
        }
    }
}
