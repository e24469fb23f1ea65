namespace Inst_Const.Modure
{
    /// <summary>
    /// One wiring group: its remote-controller group, the first and last indoor index, its wiring
    /// level and the number of units between.
    /// </summary>
    public struct WireGroup
    {
        public int RCGr;
        public int FstIdx, LstIdx;
        public int WireDan;
        public int btweenNos;
    }
}
