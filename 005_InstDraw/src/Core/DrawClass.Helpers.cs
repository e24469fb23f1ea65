using System;
using System.Data;
using System.Drawing;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    using static Common;

    public partial class DrawClass
    {
        /// <summary>Unit conversion of the drawing's numbers (decimal places of the length unit).</summary>
        private static UnitConversion uc = new UnitConversion();

        /// <summary>Font of a drawing text from its name, size and styles.</summary>
        public static Font get_FontStyle(string ps_FontName, int pi_Size, bool pb_Bold, bool pb_Italic, bool pb_Underline)
        {
            FontStyle style = FontStyle.Regular;
            if (pb_Bold) style |= FontStyle.Bold;
            if (pb_Italic) style |= FontStyle.Italic;
            if (pb_Underline) style |= FontStyle.Underline;
            return new Font(ps_FontName, pi_Size, style);
        }

        /// <summary>
        /// Sets the item counter of the layer on the current floor to one past the highest
        /// ItemIndex the layer holds there, so the next item gets a free number.
        /// </summary>
        public static void Renew_ItemIndex(int pi_LayerIdx)
        {
            object max = Utils._dt_D_DrawItem.Compute("MAX(ItemIndex)", string.Format("Layer={0} AND FloorIndex={1}", pi_LayerIdx, Floor_SelectedIndex));
            gi_ItemIndex[pi_LayerIdx, Floor_SelectedIndex] = (max == null || max == DBNull.Value) ? 0 : Convert.ToInt32(max) + 1;
        }
    }
}
