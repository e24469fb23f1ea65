namespace Inst_Draw.Module
{
    /// <summary>Series of the outdoor units (the name is what the tables hold).</summary>
    public enum enm_Series
    {
        V2 = 0,
        J,
        FM,
        ML,
        SN,
    }

    /// <summary>Series as used by the output and the checks (the name is what the tables hold).</summary>
    public enum enum_Output_Series
    {
        V2 = 0x01,
        FM = 0x02,
        ML = 0x04,
    }

    /// <summary>Kind column of D_DrawItem by its number (DK20 = Kind 20).</summary>
    public enum enm_DK
    {
        DK20 = 20,
        DK30 = 30,
        DK31 = 31,
        DK32 = 32,
        DK33 = 33,
        DK35 = 35,
        DK40 = 40,
        DK50 = 50,
        DK70 = 70,
        DK71 = 71,
        DK72 = 72,
        DK73 = 73,
        DK74 = 74,
        DK83 = 83,
        DK84 = 84,
        DK85 = 85,
    }

    /// <summary>Layer column of D_DrawItem by its number (DL3 = Layer 3).</summary>
    public enum enm_DL
    {
        DL0 = 0,
        DL1 = 1,
        DL2 = 2,
        DL3 = 3,
    }

    /// <summary>Columns of D_DrawItem named by ToString().</summary>
    public enum enm_DI
    {
        FloorIndex,
        sValue1,
        sValue2,
        fValue1,
    }
}

namespace Inst_Draw.Module
{
    /// <summary>
    /// Kind column of D_DrawItem by name, as the checks read it. The numbers agree with enm_DK
    /// where CheckPipingWork names the same item (20 outdoor, 30 indoor, 40 RB unit, 50 pipe,
    /// 85 other floor); the others are the remaining kinds the checks name.
    /// </summary>
    public enum enum_Draw_Kind
    {
        None = 0,
        Drawing = 1,
        Label = 2,
        Corner = 3,
        Outdoor = 20,
        OutdoorUnit_Spec = 21,
        Indoor = 30,
        Indoor_AHU = 31,
        ML_Unit = 32,
        FM_BBox = 33,
        DXK_Indoor = 34,
        AirHandUnit = 35,
        DXK_EEV = 36,
        DXK_Ctrl = 37,
        DXK_Sep = 38,
        RBunit = 40,
        RB = 41,
        Piping = 50,
        Pipe = 51,
        Separation = 70,
        Header2P = 71,
        Separation2P = 72,
        Separation3P = 73,
        PSK = 74,
        SeparationOUB = 75,
        BranchFitting = 76,
        T2_P = 77,
        Header3P = 83,
        JunctionBox = 84,
        OtherFloor = 85,
        Wiring = 90,
        Wiring_spec = 91,
        Connect = 92,
        Controller = 93,
        Remote_Controller = 94,
        Signal_Amplifire = 95,
        SA_MotherLayer = 96,
        SA_TextArea = 97,
        OffRecordSwitch = 98,
        Convertor = 99,
        NW_Convertor = 100,
    }

    /// <summary>Layer column of D_DrawItem by name.</summary>
    public enum LayerNo
    {
        WiringLayer = 3,
    }
}
