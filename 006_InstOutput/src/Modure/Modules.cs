/*
 * Declares plain value-type records in pairs with identical fields: remote-controller unit
 * entries, start/end index ranges and wire groups. Each ...New type has the same layout as its
 * partner but is a distinct type, so values must be copied field by field to move between them.
 */
using System.Windows.Forms;

namespace Inst_Output.Modure
{
    public struct structRCUnit
    {
        public string Text;
        public int index, subindex;
        public int RCType;
        public string RCTypeName;
    }

    public struct structRCUnitNew
    {
        public string Text;
        public int index, subindex;
        public int RCType;
        public string RCTypeName;
    }

    public struct _StEdIndx
    {
        /// <summary>
        /// Nothing here enforces strtIdx &lt;= endIdx, and a default-initialised range has both set
        /// to 0.
        /// </summary>
        public int strtIdx, endIdx;
    }

    public struct _StEdIndxNew
    {
        public int strtIdx, endIdx;
    }

    public struct WireGroup
    {
        public int RCGr;
        public int FstIdx, LstIdx;
        public int WireDan;
        public int btweenNos;
    }

    public struct WireGroupNew
    {
        public int RCGr;
        public int FstIdx, LstIdx;
        public int WireDan;
        public int btweenNos;
    }
}
