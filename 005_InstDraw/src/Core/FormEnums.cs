namespace Inst_Draw.Module
{
    // Kinds, modes and states FormMain*.cs and FormMain.ObjectEditing name. Where the code compares a
    // member with a number or a column it takes that number: tab pages of tabControl_Category
    // (0 base, 1 room, 2 drawing, 3 layout), layer 3 of the layout's units, pipes and wiring, the
    // Kind numbers of enum_Draw_Kind / enum_DrawItemKind (1 line, 3 circle, 5 polyline,
    // 6 polygon, 9 text, 10 label, 20 outdoor, 30 indoor, 50 piping, 60 wiring, 71 header,
    // 95 image), the Delete column (0 live, 1 deleted, 2 left out of undo), gb_TextBox_Status
    // (enum_TextBoxStatus), the wiring kinds (enum_WiringKind), district 2 (feet, Fahrenheit).
    // Kinds the code gives no number for are numbered apart from those, in the order the code
    // lists them; where the code uses a member as an int without a cast it is a constant.

    /// <summary>Item kinds of the undo/redo and power-line code (Kind column).</summary>
    public static class DrawKind
    {
        public const int NonKind = 0;
        public const int Outdoor = (int)enum_Draw_Kind.Outdoor;
        public const int IndUnit1 = (int)enum_Draw_Kind.Indoor;
        public const int PIC_BaseImage = (int)enum_DrawItemKind.圖片;
        public const int Outdoor_H = 141;
        public const int Outdoor_H_LowTemp = 142;
        public const int IndUnit2 = 143;
        public const int Bunch = 144;
        public const int PIC = 145;
        public const int PIC_Piping = 146;
        public const int PIC_ExL = 147;
        public const int PIC_ExD = 148;
        public const int PIC_ExG = 149;
        public const int PIC_InL = 150;
        public const int PIC_Wiring = 151;
        public const int PIC_LineTestDrain = 152;
        public const int PIC_LineTestGas = 153;
        public const int PIC_Size = 154;
        public const int TXT_WiringType = 155;
        public const int TXT_AccSize = 156;
        public const int TXT_AccSize2 = 157;
        public const int TXT_MiniHeight = 158;
        public const int TXT_MiniWidth = 159;
        public const int TXT_LINECONNECT = 160;
    }

    /// <summary>Kind numbers FormMain.ObjectEditing names (the drawing's kinds where it has one, else apart).</summary>
    public static partial class enm_DrawKind
    {
        public const int Label = (int)enum_Draw_Kind.Label;
        public const int GasPiping = (int)enum_Draw_Kind.Piping;
        public const int Header = (int)enum_Draw_Kind.Header2P;
        public const int Picture = (int)enum_DrawItemKind.圖片;
        public const int WaterPiping = 101;
        public const int Drain = 102;
        public const int EquipPipingWiring = 103;
        public const int equipment = 104;
        public const int symbol = 105;
        public const int blockobj = 106;
        public const int Caster = 107;
        public const int Stair = 108;
        public const int Beam = 109;
        public const int Column_Elevation = 110;
        public const int Elevation = 111;
        public const int calcWiring = 112;
        public const int calcText = 113;
        public const int construct = 114;
        public const int Room = 115;
        public const int neon = 116;
        public const int HWN1_Pattern = 117;
        public const int HWN2_Pattern = 118;
        public const int HWN3_Pattern = 119;
        public const int HWN4_Pattern = 120;
        public const int HWN5_Pattern = 190;
        public const int DrawPolygon_CHK = 191;
        public const int DrawPolygon_NUM = 192;
        public const int Label_Text = 193;
    }

    /// <summary>Drawing kinds and modes of the room and power-line tools (Kind column, gi_DrawMode).</summary>
    public enum ENUM_DRAW_MODE
    {
        None = 0,
        NONE = 0,
        RefriLabel = enum_Draw_Kind.Label,
        Unit = enum_Draw_Kind.Outdoor,
        WireLINE = enum_Draw_Kind.Wiring,
        room = 161,
        door = 162,
        hollow = 163,
        general = 164,
        simpleLine = 165,
        SpecialLine = 166,
        // The modes of placing power boards and of drawing power lines are the draw modes 20 and
        // 21 the board list and the breaker list compare; a placed board is an item of Kind 66.
        powerboard = 20,
        powerLINE = 21,
        DispositionBoard = 66,
        electricMeter = 170,
        Powerboard = 171,
        SECEquipment = 172,
        PowerRefridge = 173,
        DispositionBreaker = 174,
        OACLabel = 175,
        SEARCH = 176,
    }

    /// <summary>Kinds of the power-line branches (Kind column).</summary>
    public enum ENUM_WIRING_POWER_BRANCH
    {
        WiringLINE = enum_Draw_Kind.Wiring,
        PowerRefridge = ENUM_DRAW_MODE.PowerRefridge,
        ControllerPower = 181,
        WiredController = 182,
        Power = 183,
        PowerProcess = 184,
        WaterPipe = 185,
    }

    /// <summary>The power board mode of gi_DrawMode.</summary>
    public enum ENUM_WIRING_POWER_BOARD { Board = ENUM_DRAW_MODE.powerboard }

    /// <summary>Kinds of the figures and texts of the drawing tools (Kind column, gi_DrawKind).</summary>
    public enum enm_Kind
    {
        Kind_Line = enum_DrawItemKind.直線,
        Kind_Cir = enum_DrawItemKind.橢圓,
        Kind_PolyLine = enum_DrawItemKind.連續線,
        Kind_Polygon = enum_DrawItemKind.多邊形,
        Kind_Text = enum_DrawItemKind.標題文字,
        Kind_Pipe = enum_Draw_Kind.Piping,
        Kind_Pipe_Old = 121,
        KIND_SUPPORT_TEXT = 122,
        KIND_PIPESUPORT_TEXT = 123,
        KIND_PIPESUPORT_L_TEXT = 124,
        KIND_PIPESUPORT_VH = 125,
        KIND_SERVICE_KUKI = 126,
        KIND_CHANGE_SIZE = 127,
        Kind_Mark = 128,
        KIND_PIPESUPORT_ARROW = 129,
        Kind_Memo = 130,
        Kind_Device = 131,
        Kind_Symbol = 132,
        Kind_Library = 133,
        Kind_Consent_Symbol = 134,
        Kind_Consent_Text = 135,
        Kind_Material = 136,
        Kind_Box = 137,
        Kind_CirBox = 138,
        Kind_Line_Yoko = 139,
        KIND_SERVICE_TEXT = 140,
        KIND_SCEPTIONALSERVICE_TEXT = 186,
        KIND_SEPARATION = 187,
        KIND_PIPESUPORT_LH = 188,
        Kind_Hatch = 189,
    }

    /// <summary>
    /// Wiring kind of a terminal label (get_WiringKind): the kinds of enum_WiringKind whose
    /// terminal letters they stand for (T transmission, P power, R1/R2 remote controller, A–F,
    /// O1, B1, B2, C1, I1–I3, J–J4 the multi kinds, P1/P2 the power supplies).
    /// </summary>
    public enum enm_Wiring
    {
        SignalNW = enum_WiringKind.Transmission,
        SignalPP = enum_WiringKind.Power,
        SignalADin = enum_WiringKind.TransPower,
        SignalWired = enum_WiringKind.RC,
        SignalADout = enum_WiringKind.Network,
        PowerLow = enum_WiringKind.Multi_A,
        PowerHigh = enum_WiringKind.Multi_B,
        PowerCompe = enum_WiringKind.Multi_C,
        PowerOrig = enum_WiringKind.Multi_D,
        PowerNA = enum_WiringKind.Multi_E,
        PowerField = enum_WiringKind.Multi_F,
        SW = enum_WiringKind.Multi8_O1,
        SignalPreWiredAdapter = enum_WiringKind.Multi8_B1,
        SignalPreWiredAdapter2 = enum_WiringKind.Multi8_B2,
        SignalADAdapter = enum_WiringKind.Multi8_C1,
        Avotherme_ControlBox_Al = enum_WiringKind.Multi8_I1,
        Avotherme_ControlBox_Zn = enum_WiringKind.Multi8_I2,
        RotationValuePulse = enum_WiringKind.Multi8_I3,
        SignalAdapter = enum_WiringKind.PowerSupply_1,
        SignalAdapter2 = enum_WiringKind.PowerSupply_2,
        Adapter_Plan = enum_WiringKind.Multi_J,
        Adapter_Transfer = enum_WiringKind.Multi_J1,
        Shutdown_Valve = enum_WiringKind.Multi_J2,
        DIG_AIGControl = enum_WiringKind.Multi_J3,
        Relay_Box = enum_WiringKind.Multi_J4,
        SignalSC = 28,
    }

    /// <summary>Layers of the drawing tables (Layer column).</summary>
    public enum DrawLayer { Powerline = LayerNo.WiringLayer }
    public enum ENUM_LAYER { Room = 1, WirePower = LayerNo.WiringLayer }

    /// <summary>Pages of tabControl_Category.</summary>
    public enum ENUM_MP { Room = 1, Layout = 3, WirePower = 3 }
    public enum ENUM_CATEGORY { Piping = 1 }

    /// <summary>Radio buttons of the layout page (RBtn_SelectedIndex).</summary>
    public enum enm_System_Type { symbol = 0, construct = 1, calc = 2, report = 3 }

    /// <summary>Delete column of D_DrawItem.</summary>
    public enum enm_Delete { Non = 0, Remove = 1 }
    public enum ENUM_DELETE { all = 1, Selected_Objects = 1, SingleObjects = 1 }
    public enum enDelType { NomalData = 0, UndoData = 1, Blank = 2 }
    public static class DrawItemDelete
    {
        public const int Non = 0;
        public const int Delete_Wiring_Line_Text_Move = (int)enum_DrawItemDelete.一併移除;
    }

    /// <summary>The flag of DEL_INS_D_DRW_Table (delete the stored rows, then insert).</summary>
    public enum enDelFlag { AlreadyDelteExistsInsert = DA_Base.enm_TAB_AREA.enmTA_DRW }

    /// <summary>Select column of D_DrawItem.</summary>
    public enum enm_Select { Non = 0 }
    public static class SelectKind { public const int Selected = 1; }
    public enum ENUM_DRAW_SELECT { disable = 0 }

    /// <summary>gb_TextBox_Status (enum_TextBoxStatus).</summary>
    public enum TextBox_Status_Kind
    {
        StringBrank = enum_TextBoxStatus.Off,
        StringInput = enum_TextBoxStatus.TextBox,
        StringInput2 = enum_TextBoxStatus.Move,
    }
    public enum enm_ObjStatus { Status_Non = enum_TextBoxStatus.Off, ef_New = enum_TextBoxStatus.TextBox }
    public enum enmTextBox_Status { Object_Move = enum_TextBoxStatus.Move }
    public enum enTextBoxStatus { select = enum_TextBoxStatus.Move }

    /// <summary>Mouse operation (_iStat, _iMove; Common._Move) and context menu (gi_ContextMenu).</summary>
    public enum enm_MoveStatus { Move_None = 0, Move_Done = 0 }
    public enum ENUM_DRAW_STAT { moving = 2 }
    public enum ENUM_ENABLE { Enabled = Common._Move.DStart }
    public enum ENUM_FRM_MAINMENU { Move = 1, Resize = 3 }
    public enum enm_ContextMenu { none = 0, Ctx_ModifyFrame = 2, Ctx_ModifyPoint = 4 }
    public enum enm_FrameMode { Non_FLAME = 0, RESIZE_FLAME = 1 }

    /// <summary>Points of the selection rectangle (_rectPoints) and their lock (_lockPt).</summary>
    public enum ENUM_REC_POINT { StPosi = 0, NotPosi = 1, Slop = 2, EndPosi = 3 }
    public enum ENUM_LOCK_POINT { None = 0, Lock = 1 }
    public enum ENUM_SET_RECT { Clear = -1 }
    public enum ENUM_NoData { No_Section = -1, No_Zahyo = -1 }
    public enum ENUM_DRAW_RESIZE { Image = enum_DrawItemKind.圖片 }

    /// <summary>Edit modes of gi_DrawMode (cut/copy/paste, the piping save).</summary>
    public enum enm_DrawMode { DrawMode_Cut = 11, DrawMode_Copy = 12, DrawMode_Paste = 13 }
    public static class enPictureBoxDrawMode
    {
        public const int PictureBoxDrawMode_None = 0;
        public const int PictureBoxDrawMode_PIPE_SAVE = 20;
    }

    /// <summary>Tool kinds of gi_ToolBoxDrawKind.</summary>
    public enum ToolBoxDrawKind { Powerline = 70 }

    /// <summary>Refrigerant system (HrFlag: 1 heat recovery).</summary>
    public enum enm_HrFlag { Hr = 1 }
    public enum ENUM_REFRIGERANT_TYPE { Hr = enm_HrFlag.Hr }

    /// <summary>Preference Brand (Common.BRAND).</summary>
    public enum enmSystemBrand { Conventional = Common.BRAND.PELVITIA }

    /// <summary>District 2: feet and Fahrenheit.</summary>
    public enum ENUM_Season_FH { cold = 2 }

    public enum enm_Fill { FILL_ON = 0 }
    public enum enm_Label { PipeBoard = 1 }
    public enum enmBoard_Breaker { PowerBoard = 0, PowerBreak = 1 }
    public enum ENUM_POWERLINE_SETTING { Set_View = 1 }
    public enum ENUM_WIRING_MODE { Wiring_Mode = 0, Power_Mode = 1 }
    public enum enOPType { DSP = 0 }

    /// <summary>ImageType of an item's picture (1 a placed picture, 2 a toolbox symbol).</summary>
    public static class DrawItem_ImageInfo
    {
        public static class enm_ImageType
        {
            public const int Inst = 1;
        }
    }

    public partial class Common
    {
        /// <summary>Layers of the drawing tables (Layer column): 0 the base mat.</summary>
        public enum stLayer { Mat = 0 }
    }
}

namespace Inst_Draw
{
    /// <summary>
    /// Edit modes of Common.gi_DrawMode that FormMain names (it stands in Inst_Draw so that it
    /// comes before WinForms' DrawMode, which FormMain's usings also bring in).
    /// </summary>
    public static class DrawMode
    {
        public const int InOutdoorDelete = 21;
        public const int Input = 22;
        public const int Trim = 23;
    }
}
