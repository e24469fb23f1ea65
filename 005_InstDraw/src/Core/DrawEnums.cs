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
    /// Kind column of D_DrawItem by name, as the checks read it. The numbers are those the code
    /// names elsewhere: 10 label (Detail = the owner's ItemIndex), 20 outdoor unit, 30 indoor
    /// unit, 40 RB unit, 50 piping, 60 wiring, 71-73 and 83-84 branch fittings and headers
    /// (FormMain.MLPipingWiring), 74 ML unit, 85 other floor, 86 pressure sensor kit (FormMain.Figures). The other
    /// kinds the checks name have numbers of their own, apart from those.
    /// </summary>
    public enum enum_Draw_Kind
    {
        None = 0,
        Drawing = 1,
        Corner = 3,
        Label = 10,
        Outdoor = 20,
        OutdoorUnit_Spec = 21,
        Indoor = 30,
        Indoor_AHU = 31,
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
        Wiring = 60,
        Wiring_spec = 61,
        Connect = 62,
        Controller = 63,
        Remote_Controller = 64,
        Convertor = 65,
        NW_Convertor = 67,
        Separation = 70,
        Header2P = 71,
        Separation2P = 72,
        Separation3P = 73,
        ML_Unit = 74,
        SeparationOUB = 75,
        BranchFitting = 76,
        T2_P = 77,
        Signal_Amplifire = 88,
        SA_MotherLayer = 89,
        SA_TextArea = 90,
        OffRecordSwitch = 91,
        Header3P = 83,
        JunctionBox = 84,
        OtherFloor = 85,
        PSK = 86,
    }

    /// <summary>Layer column of D_DrawItem by name.</summary>
    public enum LayerNo
    {
        WiringLayer = 3,
    }
}
