namespace Inst_Const
{
    // Kinds the code of this program reads by name.
    // Those of the code copied from the design program (unit conversion, wiring drawing) carry
    // the values the design program's code gives them.

    /// <summary>Node status of a signal-amplifier node (D_SA_Node.Node_Status); 2 is an error.</summary>
    public enum enm_StatusFrag { Normal = 0, Warning = 1, Error = 2 }

    /// <summary>Status of a signal amplifier (D_SA_Info.SA_Status); 2 is an error.</summary>
    public enum SA_STATUS { Normal = 0, NodeNull = 1, Error = 2 }

    /// <summary>Status filter of the signal-amplifier screen: Normal rows, Init the unassigned list.</summary>
    public enum enm_SA_Status { Normal = 0, Init = 1 }

    /// <summary>RB kinds by their port count.</summary>
    public enum RB_INFO { RB4 = 4, RB8 = 8, RB12 = 12 }

    /// <summary>Language screens (M_Language_Map.DispNo) of the system list.</summary>
    public enum scrLanguage { SCR_F10_VRF_SYSTEM_LIST = 110, MESSAGE = 199 }

    /// <summary>
    /// Transmission wiring of the signal amplifiers, the SA_Type of D_SA_Info and M_SA_Info: 1 with
    /// the automatic address's control unit, 3 the SF amplifiers; 0 stands for "not given".
    /// </summary>
    public enum enm_SAConfig { NewWire = 1, LegacyWire = 2, UniversalWire = 3 }

    /// <summary>Address classes of the address table (as enum_AddressSetClass).</summary>
    public enum enum_Table_Class { Address_Outdoor = 1, Address_Indoor = 2, Address_Rb = 3 }

    /// <summary>Columns of the VRF list of the transmission-line screen.</summary>
    public enum enm_VRFlist { Status = 0, Name, MinUnitCount, NowRegistUnitCount, MaximumSA, MaximumSF }

    /// <summary>User option files (gs_UoptnF order: middle, small, the whole list).</summary>
    public enum enm_UoptnF { middle = 0, small = 1, compact = 2 }

    /// <summary>Signal amplifier kinds: amplifier (serial wiring) or signal flow.</summary>
    public enum enm_SA_Type { SA = 1, SF = 2, SIGNAL_AMP = 1, SIGNAL_FLOW = 2 }

    /// <summary>Status of a VRF system (D_VRF_System.VRF_Status).</summary>
    public enum enm_VRF_Status { Normal = 0, Error = 1 }

    /// <summary>Node kinds written to D_SA_Node.Node_Kind by name.</summary>
    public enum enm_NodeKind { Outdoor, Indoor }

    /// <summary>Controller ID of an outdoor node and the unit count of one RB step.</summary>
    public enum enm_ID { OutdoorID = 0, RBUnitID = 1 }

    /// <summary>Moves of the signal amplifier list (direction 0 up, 1 down).</summary>
    public enum enm_SA_MoveType { Up = 0, Down = 1 }

    /// <summary>Device kinds (M_Preference.Dev_Index) of the amplifiers (as enum_Dev_Prefix).</summary>
    public enum enm_Dev_kind { SA = 12, SF = 13 }

    /// <summary>RBInfo of a connection that is an indoor unit.</summary>
    public enum enmRBInfo { INDOOR = 0 }

    /// <summary>Material kinds of the breaker rows of the FM and V2 series.</summary>
    public enum enm_Material_Kind { MATERIAL_KIND_FM_CIRCUIT_BREAKER = 6, MATERIAL_KIND_MERSION = 7 }

    /// <summary>INDR_Type values compared as numbers in the unit lists.</summary>
    public static class enm_Indr_Type
    {
        public const int enm_OAUnit = 30000;
        public const int enm_DXDiffuser = 30001;
        public const int enm_GroupRemocon = 30004;
    }

    /// <summary>Log level of the data access errors.</summary>
    public enum AplException { appErr = 1 }

    /// <summary>Read against the Length preference (0 m, 1 ft): UnitConversion shows the length as metres
    /// where the setting is enm_en_ft_in (and a base_force_m length is taken as metres).</summary>
    public enum enm_Length_Standard { enm_ch_m = 1, enm_en_ft_in = 0 }

    public enum enm_Weight_Standard { enm_kg, enm_lbs }

    /// <summary>enm_ch_m_w_decimal is -1 as its caller notes.</summary>
    public enum enm_Length_unit { enm_ch_m_w_decimal = -1, enm_ch_m = 0 }

    /// <summary>Length setting 1: feet.</summary>
    public enum enm_LengthUnit { ft = 1 }

    public enum enm_HCkind { C, H }

    /// <summary>RBinfo values 2 to 4 (4, 8 and 12 ports).</summary>
    public enum enm_SeriesRbInfo { Indr6or8 = 2, Indr8, Indr10 }

    /// <summary>RemoconUnit.RCType 0: no remote controller.</summary>
    public static class enmRemocon
    {
        public const int None = 0;
    }

    /// <summary>RBinfo of the next real unit (-1 none, 2 an RB-Multi head).</summary>
    public enum enm_RBKind { None = -1, Murti = 2 }

    /// <summary>Wiring errors of a wiring group (negative: kept apart from group numbers).</summary>
    public enum enm_WrngErr
    {
        No_UnitRC = -2,
        Not_SameRB_Group = -3,
        RCConnect_And_SameRB_Group = -4,
        RcConnectedDifferent_KindRb = -5,
        Mixtured_AndRB_Group = -6,
        OAU_And_Normal_IDU_Mixing = -7
    }

    /// <summary>INDR_Type values of the special indoor units.</summary>
    public enum enm_IndoorType
    {
        Indoor_OA = 30000,
        Indoor_DX = 30001,
        enm_DX_OA = 30002,
        enm_OA_Duct = 30003,
        RBUnit = 30005,
        FTU = 30010
    }

    /// <summary>Material kinds of the power data (as Utils.enumMaterial_Kind_CC).</summary>
    public enum enm_Material { Outdoor = 1, Indoor = 2, BranchBox = 3, Controller = 6 }

    /// <summary>Brand of the preference row (Preference.Brand).</summary>
    public enum BRAND { PELVITIA = 0, GENERAL = 1 }

    /// <summary>Power data kinds of Get_PowerLineInfo: 0 user default, 1 the project.</summary>
    public enum DBKIND { USERDEFAULT = 0, FORESIG = 1 }

    /// <summary>Database kinds of CommonModule.ChangeConnectMDB (0 this destination's database).</summary>
    public static class stcLibrary
    {
        public enum MDB_KIND { CNTRYDB = 0, MLTDB = 1 }
    }

    /// <summary>Largest number of signal amplifiers of a VRF system.</summary>
    public enum enm_SA_MaximumUnit { Outdoor = 32 }

    /// <summary>Signal-flow count not set yet (shown as "-").</summary>
    public enum enm_SA_SignalFlow { Init = -1 }

    /// <summary>Kinds of the VRF systems list (D_VRF_System.VRF_Status of a VRF system).</summary>
    public static class EnumCollection
    {
        public enum VRFSystem { VRF = 0 }
    }

    /// <summary>Which pipe of an RB changes size (RB unit copy of the design program).</summary>
    public enum AdditinalPipeSize { DoesNotChange = 0, LiquidPipe = 2 }

    /// <summary>Move mode of the signal amplifier list: SYSTEM moves whole segments.</summary>
    public enum enm_Mode { SYSTEM = 0, SEGMENT = 1 }

    /// <summary>Brands of the remote-controller names (Preference.Brand).</summary>
    public static class modBrandName
    {
        public enum enBrand { Brilanix = 0, Drarivia = 1 }
    }

    /// <summary>RBinfo of the RB kinds (4-port and 1-port units).</summary>
    public enum RBType { Rb1_Unit = 1, Rb4_Unit = 2 }

    /// <summary>Port count of the 4-port RB.</summary>
    public enum RBPort { Rb4_4Port = 4 }

    /// <summary>Material kind of the outdoor options.</summary>
    public enum MaterialKind { MATERIAL_KIND_OUTDOOR = 1 }

    /// <summary>Rows of D_BasicInfo (xIndex).</summary>
    public enum enm_D_Basic { PRNumber = 1 }

    /// <summary>Capacity kinds of the refrigerant capacity tables: cooling, heating.</summary>
    public enum STC_RFG { enmRFG_TC = 0, enmRFG_HC = 1 }

    /// <summary>DXF output kinds; DX3D is the third drawing.</summary>
    public enum DXF_DIM { DX3D = 3 }

    // The kinds below are read by the code copied from the design program, with the values its
    // callers give them there.
    public enum enm_indrType { OAU_AHU = 30001, Fresh_4WAY = 30002 }

    public enum enm_CrntInfo { FileNm_GET = 0, EdtTm_GET = 1 }

    public enum enm_UnitSystem { ft = 1 }

    public enum enm_OptionCategory { VA = 1 }

    public enum enm_IndrStatus { Error = 2 }

    public enum DispItemList { Capacity = 1, VOC_VentOverRate = 4, RefPiping = 9 }

    public enum enm_ErrDefine { Common_Error = -1 }

    /// <summary>Only_One mark of the UART option kind.</summary>
    public enum enm_OnlyOne2 { UART = 2 }
}
