namespace Inst_Const
{
    /// <summary>
    /// Small constants the code reads by name: indexes, the first row, on/off flags and the
    /// DX-kit indoor types.
    /// </summary>
    public static class Consts
    {
        public const int ZERO = 0;
        public const int ONE = 1;
        public const int TWO = 2;
        public const int ROW_0 = 0;
        public const int OFF = 0;
        public const int ON = 1;
        public const int VAL_IDX_30001 = 30001;
        public const int VAL_IDX_30002 = 30002;
    }
}
