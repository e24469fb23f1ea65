namespace Inst_Draw.Module
{
    // Kinds, modes and flags the drawing code (DrawClass, Common) names. Where the code tells a
    // number it is used: the rubber-band switch of FormMain.Figures (1 line, 3 circle, 4 triangle,
    // 5 direct line, 6 polygon, 7 arrow, 9 text), the Kind numbers named in FormMain and the checks
    // (10 label, 20 outdoor, 30 indoor, 50 piping, 60 wiring/area, 71-73 and 83-84 fittings,
    // 85 other floor, 86 pressure kit, 95 image), the piping/wiring radio buttons that gate the line
    // kinds in DrawClass.RedrawItem, and the Delete column (0 live, 1 deleted, 2 left out of undo).
    // Kinds the code gives no number for are numbered apart from those.

    /// <summary>Kind of a drawing item as DrawClass draws it.</summary>
    public enum enum_DrawItemKind
    {
        ALLKIND = -1,
        直線 = 1,
        複線 = 2,
        橢圓 = 3,
        三角形 = 4,
        連續線 = 5,
        多邊形 = 6,
        直線箭頭線 = 7,
        標題文字 = 9,
        Label = 10,
        配管說明 = 11,
        室外機 = 20,
        室內機 = 30,
        室內機橫向管 = 50,
        室內機配管 = 60,
        室外機配管 = 65,
        分歧集管 = 71,
        室外機分歧管 = 72,
        室外機分歧管組 = 73,
        轉接件_Outdoor = 78,
        轉接件_Indoor = 79,
        室外機集管 = 83,
        接線盒 = 84,
        跨樓層 = 85,
        壓力計 = 86,
        訊號放大板 = 88,
        圖片 = 95,
    }

    /// <summary>Delete column value of an item removed together with its owner.</summary>
    public enum enum_DrawItemDelete
    {
        一併移除 = 2,
    }

    /// <summary>Edit mode of the drawing (Common.gi_DrawMode; 0 none, 1 the editing default).</summary>
    public static class _DrawMode
    {
        public const int MODE_NORMAL = 1;
        public const int ITEM_MOVE = 2;
        public const int ITEM_RESIZE = 3;
    }

    /// <summary>ImageType of an item's picture (2: a toolbox symbol, the one kind that rotates).</summary>
    public static class ENUM_ImageType
    {
        public const int Symbol = 2;
    }

    /// <summary>Kind numbers the item picking and the pipe-length labels of DrawClass switch on (0: no kind chosen).</summary>
    public static partial class enm_DrawKind
    {
        public const int DefKind = 0;
        public const int Line = 1;
        public const int D_Value = 12;
        public const int FigureName = 13;
        public const int WaterLevelDimension = 14;
        public const int Pipe_Length = 15;
        public const int FloorPreview = 16;
        public const int Cutoff = 17;
        public const int WaterMeter = 18;
        public const int Valve = 19;
        public const int FlowtValve = 23;
    }

    public partial class Common
    {
        public enum _enLineColorIdx { gray = enum_Pen_color.Gray }
        public enum _enFillStyleIdx { solidline = 0 }
        public enum _eDeleteKbn { eDelPut = 1 }
        public enum _DeleteFlag { NULL = 0, SelectDel = 1 }
        /// <summary>Kind of the refrigerant piping line.</summary>
        public enum KIND { PDPIPE = 50 }
        public enum DRAW_COLOR_KIND { Standard_Color = enum_Status.Normal }
        /// <summary>Kind of an outdoor option row (13: branch box, as the design program's material kinds).</summary>
        public enum DB_OutdrOption { enBranchBOX = 13 }
        public enum DB_Layer { dbLAYER_POWERLINE = 3 }
        /// <summary>Mouse operation (FormMain._iMove).</summary>
        public enum _Move { DStart = 1, Move = 2, Rotate = 3, Zoom = 4 }
        /// <summary>The piping (50) and wiring (60) kinds of the basic files.</summary>
        public enum enm_BasicFileKind { MulPip = 50, MulWir = 60 }
        public enum DrawModeKind { Nomal = 1, Kaku_ZUKEI = 4, MoveMainLayer = 5, Kaku_MojiHariElement = 6 }
        public enum Model_Info { Not_Draw = 0, Draw = 1 }
        public enum Actual_Size { Not_Draw = 0, Draw = 1 }
        /// <summary>Tool kind of the base and room layers (Common.gi_DrawKind).</summary>
        public enum _DrawKind
        {
            DrawKind_NULL = 0,
            DrawKind_Polyline = 5,
            DrawKind_textbox = 9,
            DrawKind_AREA = 60,
            DrawKind_Image = 95,
            DrawKind_LPick = 201,
            DrawKind_Delete = 202,
            DrawKind_ScrZoom = 203,
        }
    }
}
