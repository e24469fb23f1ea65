using System;

namespace NewVRF
{
    public enum enm_AFLevel { Disable = 0, Enable }

    public enum enm_Airflow
    {
        m3_h, m3_min, m3_s, l_s, cfh, cfm, cfs,

        // The same units under the names UnitConversion reads.
        m3h = m3_h, m3m = m3_min, m3s = m3_s, Ls = l_s,
        enm_airflow_m3h = m3_h, enm_airflow_m3m = m3_min, enm_airflow_m3s = m3_s, enm_airflow_Ls = l_s,
        enm_airflow_cfh = cfh, enm_airflow_cfm = cfm, enm_airflow_cfs = cfs
    }

    public enum enm_AshraeUse { None = 0, AshraeStd15 = 1, AshraeStd152 = 2}

    public enum enm_Brand
    {
        Pelvitia = 0, General,

        // The brand letter of the master name columns (_F, _G): F is read for brand 0, G for 1.
        F = Pelvitia, G = General,

        // Other names of brand 1 under which callers pick the _G name columns.
        Global = General, LG = General, GRAND = General, Zentaria = General
    }

    public enum enm_Capacity
    {
        KW, KCal_h, BTU_h, Ton,
        // M_Outdoor Kind_Capa of the 18 and 20 ton outdoor units (1, 2: SimpleSetting_Class tests the same
        // "more than four units or Kind_Capa 1 or 2" before Get_THCoeff_MLPz).
        C18ton = 1,
        C20ton = 2
    }

    public enum enm_Destination
    {
        EuropeModel,
        ChinneModel,
        USAModel,
        AustModel,
        Austlia = AustModel,
        BrasilModel,
        AsiaModel,
        MdlEstModel
    }

    public enum enm_Dimension { mm, inch }

    /// <summary>
    /// Values are explicit and out of order. Dummy_Form is 0, so default(enm_DispNo) is Dummy_Form
    /// even though it is listed last.
    /// </summary>
    public enum enm_DispNo
    {
        Common = 90,

        Indoor_Form = 1,
        Outdoor_Form = 2,
        Piping_Form = 3,
        Wiring_Form = 4,
        Controllers_Form = 5,
        Report_Form = 6,
        About_Form = 7,
        Default_Form = 8,
        DXF_Form = 9,
        Menu_Form = 10,
        project_Form = 11,
        Output_Form = 20,

        DXFFile_Form = 25,
        PartRep_From = 26,

        ML_Outdoor_NewForm = 32,
        SN_Outdoor_NewForm = 33,      

        UnitPrice_Form = 40,
        Estimate_Form = 41,
        PowerLine_Form = 42,

        Dummy_Form = 0,
    }

    public enum enm_Extension { eee, mmm, ddd, zzz }

    public enum enm_FlowPress { Enable, notEnable }

    public enum enm_Function
    {
        Language = 1,
        VRFPrgm = 2,
        Help = 3,
        Licence = 4,
        Others = 5,
        Licence_FAQ =6,
        DeleteHist =7,
        Faq = 8,    // FAQフォルダ名 (VRF_FM)
    }

    /// <summary>
    /// None is 0, so HasFlag(None) is always true; test for None with equality instead.
    /// </summary>
    [Flags]
    public enum enm_GasSensorImplementation
    {
        None = 0,
        OptionIndoorUnit = 0x01,
        BuiltInIndoorUnit = 0x02,
    }

    public enum enm_INDR_Pos
    { Ceil = 1, Floor, Multi }
    
    public enum enm_ImageIcon
    {
        Normal, Manual, Error, Alarm, Discon, Parcial,

        // No status: ImageClass then picks the icon by the auto/manual flag (0 Normal, 1 Manual).
        IMG_NON = Normal
    }

    public enum enm_IndoorCondition
    {
        DBT_RH, DBT_WBT, WBT_RH,

        // The same settings named by the second value UnitConversion reads in each (dew point
        // mode takes the wet bulb with RH).
        RH = DBT_RH, WBT = DBT_WBT, DP = WBT_RH
    }

    public enum enm_IndrType
    {
        OA_Unit = 30000,
        DX_Kit = 30001,
        DX_kit_AOU = 30002,
        AH_Unit = 30005,
        IvtrChilr = 30008,
        Future_Unit = 30010,
        // Utility evaporators: the DX kits, whose dan gets SPInfo 100 (005's CommonModule marks 30001/30002 so).
        UE = DX_Kit,
        UE_Mini = DX_kit_AOU,
        // The zone unit with a single RC line; no caller gives its number, so it follows Future_Unit.
        DIDT_ZONE = 30011
    }

    public enum enm_Language
    {
        English,
        German,
        Spanish,
        French,
        Chinese,
        Poland,
        Russia,
        Italy,
        Portugal,
        Greece,
        Hungary,
        Turkey,
        Dutch,
        Japanese,
        Czech,
        Croatian,
        Estonian,
        Hebro,
        Swedish,
        Finish,
        Norwegian,
        Slovenian,
        Slovakian,
        Romania,
        Serbia,
        Bulgarian,
        English_US,
        Taiwan,
        Dutch_BE,
        French_BE
    }

    public enum enm_Length { m, ft, M = m, FT = ft }    

    /// <summary>
    /// Controller is 3, then BranchBox jumps to 13 and RbUnit follows as 14.
    /// </summary>
    public enum enm_MaterialKind
    {
        Outdoor = 1,
        Indoor,
        Controller,
        BranchBox = 13,
        RbUnit,

        // The power line rows' kinds of outdoor and indoor units (D_Project_Power: 1, 2).
        MDS_OUTDR = Outdoor,
        MDS_INDR = Indoor,
        // get_PowerLine_Units reads kind 13 from M_Header ("Hdr"); kind 14 (M_RbUnit) is the other unit kind
        // make_PowerLineItem_Unit is given, whose rows bring no cable size/PS for the series table to fill.
        MDS_HEADER = BranchBox,
        MDS_SUB = RbUnit,
        // The network units Network_Form counts as controllers 21 and 22 (converter, LAN adapter).
        RC_MNET_CONVERTERTOTALC = 21,
        RC_LAN_ADAPTER = 22
    }

    /// <summary>
    /// Values come from position (enm_Language 0 up to enm_AshraeUse 21), so inserting or
    /// reordering members changes every later number.
    /// </summary>
    public enum enm_Preference
    {
        enm_Language,
        enm_Destination,
        enm_Brand,
        enm_Temperature,
        enm_Airflow,
        enm_Length,
        enm_Capacity,
        enm_Dimension,
        enm_IndoorCondition,
        enm_Piping,
        enm_Weight,
        enm_FlowPress,
        enm_Press,
        eum_Sound,
        eum_Amp,
        eum_Pct,
        eum_Nos,
        eum_DWBT,
        eum_Power,
        eum_Volume,
        enm_Altitude,
        enm_AshraeUse,
    }

    public enum enm_Press { Pa, WG }

    /// <summary>
    /// Starts at 1 and skips 20, 23 and 25. OAU is 19 by counting, and default 0 has no name.
    /// </summary>
    public enum enm_PrefGroup
    {
        Temperature = 1,
        Airflow,
        Length,
        Capacity,
        Dimension,
        IndoorCondition,
        Piping,
        Weight,
        FlowPress,
        Language,
        Destination,
        Brand,
        OutDrInDr_Name,
        Out_Folder,
        e_Mail,
        District,
        InOut_Folder,
        Press,
        OAU,
        Hexc_Volume = 21,
        FutureUnit,
        AutoBackup = 24,
        Dst_Zone = 26,
        ASHRAE_Use,
    }

    /// <summary>
    /// Bit values without [Flags]: | and &amp; still combine them, but ToString prints a
    /// combination as a number. With no zero member, default(enm_R32SOErr) has no name.
    /// </summary>
    public enum enm_R32SOErr
    {
        Leak = 0x1,
        ExpNos = 0x2,
        NG = 0x4,
        Unsupported = 0x8,
        Conflict = 0x10
    }

    /// <summary>
    /// None is -1 and the rest start at 1, so default(enm_R32Safe) is 0, which matches no named
    /// member.
    /// </summary>
    public enum enm_R32Safe
    {
        ExpKit = 1,
        LeakSensor,
        ShutValve,
        ShutValveForOutdoor,
        None = -1
    }

    /// <summary>
    /// Also bits without [Flags]. No is 0, meaning no bit set, and 0x20 to 0x80 are skipped before
    /// ShutValveOutOver at 0x100.
    /// </summary>
    public enum enm_R32SafeErr
    {
        No = 0,
        ExpKit = 0x1,
        LeakSensor = 0x2,
        LeakSensorU = 0x4,
        ShutValveIn = 0x8,
        ShutValveOut = 0x10,
        /// <summary>One outdoor valve entry with a count above 1.</summary>
        ShutValveOut2 = 0x20,
        ShutValveOutOver = 0x100,
    }

    /// <summary>
    /// Powers of two with no zero member, so default(enm_R32SafeStatus) is 0 and unnamed.
    /// </summary>
    public enum enm_R32SafeStatus
    {
        NoMeasure = 1,
        Measure = 2,
        H0_Under = 4,
        No_GasS = 8,
        Auto_GasS = 16,
    }

    /// <summary>
    /// non is -1 and single falls on 0, so an uninitialised value reads as single, not non.
    /// </summary>
    public enum enm_RbType
    {
        non = -1,
        single,
        cooling,
        multi,
        Rb8,
        Rb12
    }

    public enum enm_SODStyle { hor, ver, head, s_ver }

    /// <summary>
    /// Spaced values, not bits: RB_Unit | DX_Kit gives 110, which is no member.
    /// </summary>
    public enum enm_SPInfo
    {
        SP = 1,
        RB_Unit = 10,
        DX_Kit = 100,
        EV_Kit = 200,
        NoSP = 0,
        EVKit = EV_Kit
    }

    public enum enm_Series { V2, J, FM, ML, SN }

    [Flags]
    public enum enm_SovImplementation
    {
        None = 0,
        OptionIndoorUnit = 0x01,
        OptionOutdoorUnit = 0x02,
        BuiltInRbUnit = 0x04,
        BuiltInOutdoorUnit = 0x08,
    }

    public enum enm_SovUsageState
    {
        None = 0,
        /// <summary>Disabled</summary>
        Disabled,
        /// <summary>Unavailable</summary>
        Unavailable,
        /// <summary>Enabled</summary>
        Enabled
    }
    
    public enum enm_Temperature { C, F, degC = C, degF = F }

    public enum enm_Weight { kg, lbs }

    public enum enum_IEC
    {
        NoSafety = 0,
        Safty = NoSafety,
        LFL_Z1 = 1,
        LFL_Z2 = 2,
        LFL_Z3 = 3,
        Forbid = 4
    }

    public enum eum_Amp { A }
   
    public enum eum_DWBT {DBT = 0, BDT}

    public enum eum_Sound { db }

    public enum eum_Volume { cm3, in3 }
}
