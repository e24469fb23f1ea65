namespace Inst_Const.Modure
{
    /// <summary>
    /// One remote controller of the wiring drawing, as kept in the undo history.
    /// </summary>
    public struct structRCUnit
    {
        public string Text;
        public int index;
        public int subindex;
        public int RCType;
        public string RCTypeName;
    }
}
