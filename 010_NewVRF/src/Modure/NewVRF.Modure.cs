/*
 * Declares three plain value structs: a group of five int fields, a start/end index pair, and an
 * entry with text, two indexes and a type code with its name.
 */
using NewVRF.Estimate;
using NewVRF.Forms;
using NewVRF.Modure;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public struct WireGroup
    {
        public int RCGr;
        public int FstIdx;
        public int LstIdx;
        public int WireDan;
        public int btweenNos;
    }

    public struct _StEdIndx
    {
        public int strtIdx;
        public int endIdx;
    }

    public struct structRCUnit
    {
        public string Text;
        public int index;
        public int subindex;
        public int RCType;
        public string RCTypeName;
    }
}
