namespace Inst_Draw.Module
{
    // Names the check modules (CheckPipingWiring*, CheckPipingWork) read the drawing tables with.
    // Layer: the drawing items of the layout (units, pipes, wiring, labels) stand on layer 3, the
    // copies of faulty items on layer 9 (CheckPipingWiring.DrawingInfo). Kind: the numbers of enum_Draw_Kind.

    /// <summary>Layer of the layout's drawing items.</summary>
    public enum Layer { Drawing = 3 }
    public enum enum_LayerInfo { Douga = 3 }
    public enum enm_LayerDiv { Layer_Piping = 3 }
    public enum enum_Layer { Unit = 3 }
    public enum enum_Designdoc { UNITINFO = 3 }
    public enum Enum_Draw_Layer { Connect = 3, Warning = 9 }

    /// <summary>Kind of a drawing item (numbers of enum_Draw_Kind).</summary>
    public enum enm_Draw_Kind
    {
        Label = enum_Draw_Kind.Label,
        Unit = enum_Draw_Kind.Outdoor,
        Indoor = enum_Draw_Kind.Indoor,
        RBunit = enum_Draw_Kind.RBunit,
        JointBox = enum_Draw_Kind.JunctionBox,
        OtherFloor = enum_Draw_Kind.OtherFloor,
        Wiring = enum_Draw_Kind.Wiring,
    }

    /// <summary>
    /// DrawStatus column of D_DrawItem: 0 normal, 1 tree-link line to be redrawn (Common._DrawItem),
    /// 2 error and 3 alarm (enum_Status).
    /// </summary>
    public enum Enum_Draw_Status { Normal = enum_Status.Normal, ReDrawing = 1, Error = enum_Status.Error }
    public enum enm_DrawStatus { New = enum_Status.Normal, Error = enum_Status.Error, Warning = enum_Status.Alarm, ZW_Header = 10 }
    public enum enum_Draw_Status { GL_Circuit = 6 }

    /// <summary>Error level written to sValue2 of a check item.</summary>
    public enum enm_ErrorLevel { Error_Layer2 = 2 }
    public enum enum_sValue2 { CalcError = 1 }

    /// <summary>"No value" of the check items' number columns.</summary>
    public static class ConstValue
    {
        public const int INT_NONE = -1;
        public const double DOUBLE_NONE = -1;
    }

    /// <summary>How a DX kit's pipe length is judged (CheckPipingWiring.Check.method).</summary>
    public static class CheckCriteriaMethod
    {
        public const int I105_DXK_Len = 0x500;
        public const int I105_DXK_LenFromSep = 0x501;
        public const int I105_DXK_LenAmon = 0x502;
    }

    /// <summary>Category of a check label.</summary>
    public static class labelMngKind
    {
        public enum CheckCategory { P = 1, W = 2 }
    }

    public enum enum_CheckCategory { WiringCheck = 2 }
    public enum enum_WiringCheck { PipingWiring = 1 }
    public enum enum_SegmentPart { Wiring = 1 }
    public enum enum_PipingWiring { CheckSegmentLimit = 1 }
    public enum enum_Check_Piping { OutdrPoint = 1 }
    public enum enum_Check_OtherResult { PointOut = 1 }
    public enum enum_Check_Total { LengthValue = 1, CountEquipmentValue = 2 }
    public enum enum_Check_EquipmentValue { MaxValue = 1, Segment = 2 }
    public enum enum_Check_PointNoMem { PipeContinuous = 1 }
    public enum enm_CheckKind { Pipe = 1, Height = 2 }
    public enum enm_PipeCheckNo_SN { OutdoorUnit_Pipe = 1, OutdoorUnit_Pipe_Total = 2, OutdoorUnit_Pipe_Min = 3, OutdoorUnit_Pipe_Min_Total = 4 }
    public enum enm_HeightCheckNo_SN { Max_OutdoorUnit_Pipe_Height = 1, Min_OutdoorUnit_Pipe_Height = 2 }
    public enum enm_Terminal_Kind1 { Other = 0 }
    public enum enm_Terminal_Kind2 { Select_Heat_Cool = 1 }
}

namespace Inst_Draw
{
    using System;
    using System.Data;
    using Inst_Draw.Module;

    /// <summary>Kinds and statuses of the check results (imported by CheckPipingWiring.WiringConnection).</summary>
    public static class EnumInfo
    {
        public static class enum_Check_Kind
        {
            public enum 配管系統 { 工場形態並列分岐ミスチェック = 1 }
        }

        public static class enum_CheckError
        {
            public enum 冷媒システム { その他の検査１p = 1 }
        }

        public enum enum_DrawStatus { OK = 0, NGandOK = 5 }

        /// <summary>Kind of a drawing item row (None when the row is missing).</summary>
        public static enum_Draw_Kind GetKind(DataRow item)
        {
            return item == null ? enum_Draw_Kind.None : (enum_Draw_Kind)Convert.ToInt32(item["Kind"]);
        }
    }
}

namespace Inst_Draw.Module
{
    /// <summary>Controller models by the number stored in UnitInfo1 of a controller item.</summary>
    public enum enm_CtrlNo
    {
        PAC_IG50ECA = 50,
        PAC_YG60ECA3 = 60,
    }
}
