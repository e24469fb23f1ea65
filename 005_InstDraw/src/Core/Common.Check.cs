namespace Inst_Draw.Module
{
    public partial class Common
    {
        /// <summary>Layer of the drawing items of a floor's layout (see Layer).</summary>
        public enum LOOP_TYPE { FLOOR_BASE = 3 }
        public enum _eLayer { eUNT = 3 }

        /// <summary>Kind of a drawing item (numbers of enum_Draw_Kind; the rest are the kinds only the wiring check names).</summary>
        public enum DRAW_KIND
        {
            Label = enum_Draw_Kind.Label,
            Outdoor = enum_Draw_Kind.Outdoor,
            Indoor = enum_Draw_Kind.Indoor,
            Wiring = enum_Draw_Kind.Wiring,
            OutdoorLine = 101,
            Key_Box = 102,
            TimerAdapter = 103,
        }

        /// <summary>DrawStatus of a checked item.</summary>
        public enum _eDrawStatus { eNG = enum_Status.Error, eExc = 4, eExceeptOKNG = 5 }
        public enum _eCheckResult { eOK = 0, eNG = 1 }
    }
}
