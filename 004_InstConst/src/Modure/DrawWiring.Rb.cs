/*
 * Gives the drawing height of an Rb block: gi_Rbheight normally, or three heights with 5-unit gaps
 * when pi_Rbinfo is 2 (10 gives 40).
 */
namespace Inst_Const.Modure
{
    public partial class DrawWiring
    {
        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.get_RbHeight), the
        // form draw_RbMurti_Transmission_Line calls.
        private int get_RbHeight(int pi_Rbinfo)
        {
            int ret = gi_Rbheight;
            if (pi_Rbinfo == 2)
                ret = (gi_Rbheight + 5) * 3 - 5;
            return ret;
        }
    }
}
