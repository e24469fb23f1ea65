namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Multi-select tree of one signal-amplifier segment (or of the unassigned units). It carries
    /// the transmission-line options of the screen: serial wiring and division by transmission.
    /// </summary>
    public class MultiSelectTreeviewSeg : MultiSelectTreeview
    {
        public bool bSerial { get; set; }

        public bool bTransDivide { get; set; }
    }
}
