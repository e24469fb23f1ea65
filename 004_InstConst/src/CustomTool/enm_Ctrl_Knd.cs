namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Node kinds of the signal-amplifier nodes, cut or padded to four characters (the first four
    /// of D_SA_Node.Node_Kind: "Outdoor", "Indoor", "Network", RB kinds "R1".."R12" and the
    /// controller prefixes).
    /// </summary>
    public static class enm_Ctrl_Knd
    {
        public const string enm_Outd = "Outd";
        public const string enm_Indo = "Indo";
        public const string enm_Netw = "Netw";
        public const string enm_Lon = "Lon ";
        public const string enm_SC = "SC  ";
        public const string enm_scn = "scn ";
        public const string enm_scnz = "scnz";
        public const string enm_SL = "SL  ";
        public const string enm_scnl = "scnl";
        public const string enm_GR = "GR  ";
        public const string enm_grp = "grp ";
        public const string enm_GRU = "GRU ";
        public const string enm_grpu = "grpu";
        public const string enm_TP = "TP  ";
        public const string enm_tch = "tch ";
        public const string enm_tchz = "tchz";
        public const string enm_CR = "CR  ";
        public const string enm_ctrl = "ctrl";
        public const string enm_R1 = "R1  ";
        public const string enm_R4 = "R4  ";
        public const string enm_R8 = "R8  ";
        public const string enm_R12 = "R12 ";
        public const string enm_mdbs = "mdbs";
        public const string enm_bac = "bac ";
        public const string enm_bacz = "bacz";
        public const string enm_bach = "bach";
        public const string enm_knx = "knx ";
    }
}
