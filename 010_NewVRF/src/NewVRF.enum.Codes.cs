namespace NewVRF
{
    /// <summary>Material_Kind of T_MaterialList / T_MaterialDetail, as 006's copy of PipingRecalc_Form writes them in numbers.</summary>
    public enum enm_Material_Kind
    {
        enm_outdoor = 1,
        enm_indoor = 2,
        enm_controller = 3,
        enm_remocon = 4,
        enm_expansionKitAdaptor = 5,
        enm_spKit = 6,
        enm_pipe = 7,
        enm_Dualflow = 8,
        enm_indoorItem = 9,
        enm_indoorOption = 10,
        enm_AddRefrigerantPipeSize = 11,
        enm_network = 12,
        enm_Reducer = 17,
        enm_Tee2 = 18
    }

    /// <summary>Field numbers as get_NumericTextBoxMaxMin_DxKIn / _DxKOut format them (1, 2 condition, 3, 8 capacity, 4, 5, 9, 10 temperature).</summary>
    public enum enm_Ref_Chlr
    {
        enm_DefaultData = 0,
        enm_TrTemp = 1,
        enm_TrRh = 2,
        enm_CoolR10 = 3,
        enm_DiscgWetBulb = 4,
        enm_DiscgDryBulb = 5,
        enm_HeatR10 = 8,
        enm_DischgDryBulbHea = 9,
        enm_DefrostSP = 10,
        enm_DataLoop = 11
    }

    /// <summary>Field numbers as get_NumericTextBoxMaxMin_Indoor formats them (1, 2 condition, 3, 4, 7 capacity, 5 press, 6 airflow, 8 temperature);
    /// the check loops from enm_DefaultData, the first field, to enm_DataLoop.</summary>
    public enum enm_Ref_Indoor
    {
        enm_DefaultData = 1,
        enm_TrTemp = 1,
        enm_TrRh,
        enm_CoolR10,
        enm_SHR,
        enm_ESPress,
        enm_AirFl,
        enm_HeatR10,
        enm_DefrostSP,
        enm_DataLoop
    }

    /// <summary>Field numbers as get_NumericTextBoxMaxMin_Singl formats them.</summary>
    public enum enm_Ref_Mlsn
    {
        enm_DefaultData,
        enm_CoolR10,
        enm_SHR,
        enm_HeatR10,
        enm_TrTemp,
        enm_TrRh,
        enm_OTemp,
        enm_DBTemp,
        enm_DefrostSP,
        enm_AirFl,
        enm_ESPress,
        enm_PipeLength,
        enm_HeightDiff,
        enm_DataLoop
    }

    /// <summary>Field numbers as get_NumericTextBoxMaxMin_Outdoor formats them (5 unused); the check loops from
    /// enm_DefaultData, the first field, to enm_DataLoop.</summary>
    public enum enm_Ref_Outdoor
    {
        enm_DefaultData = 1,
        enm_DBTemp = 1,
        enm_DefrostSP,
        enm_PipeLength,
        enm_HeightDiff,
        enm_OPERATINGSOUND,
        enm_DataLoop
    }

    public enum ENM_display { none }

    /// <summary>RBPipeUnit.RBinfo: -1 no box, 0 single RB, 1 none (cooling only), 2 RB-Multi 4, 3 RB-Multi 8, 4 RB-Multi 8 half.</summary>
    public enum _RbInfo
    {
        Nothing = -1,
        Cooling = 0,
        CoolingOnly = 1,
        RBinfo1 = 0,
        RBinfo4 = 2,
        RBinfo3 = 3,
        RBinfo5 = 4
    }

    /// <summary>Relese_Rb_Connection takes the mode minus one as the new _RbInfo (1 to Cooling, 2 to CoolingOnly).</summary>
    public enum _RelaseMode
    {
        ComfirmAnotherRbRange = 1,
        ComfirmAnotherCoolRange,
        ComfirmRbSlaveUnitIsSingle,
        ComfirmRbSlaveUnit,
        ComfirmNritherAnotherRange
    }

    /// <summary>0 as Relese_Rb_Connection resets HdrInfo.</summary>
    public enum _HeaderInfo { Nothing = 0 }

    public enum _RbMultiConnect { Nothing = 0 }

    /// <summary>Message level of SubMessageOut (1: error).</summary>
    public enum AplException { appErr = 1 }

    /// <summary>Msg_No of M_Language; add/modify/copy/delete are 150/152/153/154 as Outdoor_Form's toolbar reads them.</summary>
    /// <summary>Message numbers of the indoor screen's tool tips and unit kind labels: BTN026-029 as 006's
    /// numeric copy names them; the OAU, DX kit and future unit ones and the SUB001 labels have rows of their own
    /// from 61001 (data/VRF_Language.sql).</summary>
    public enum ENM_Language
    {
        BTN026 = 150,
        BTN027 = 152,
        BTN028 = 153,
        BTN029 = 154,
        BTN054 = 61001,
        BTN053,
        BTN055,
        BTN056,
        BTN084,
        BTN083,
        BTN085,
        BTN086,
        BTN138,
        BTN139,
        BTN140,
        BTN141,
        SUB001_2,
        SUB001_3,
        SUB001_4,
        SUB001_10
    }

    /// <summary>Tables of Utils._dstOutdoor (0 outdoor, 2 outdoor pipe length, 3 indoor pipe length as CF_Outdoor copies them).</summary>
    public enum ENM_OUTDR
    {
        Outdoor = 0,
        OutdrPLength = 2,
        IndrPLength = 3
    }

    public enum ENM_INDR { indoor = 0 }

    /// <summary>I_pipe: PipeDiameter[dan][2] holds the SP model.</summary>
    public static class ConstCs
    {
        public const string S_Empty = "";
        public const string Brace_StLeft = "(";
        public const string Brace_StRit = ")";
        public const int I_dan = 0;
        public const int I_pipe = 2;
        public const int G_RB0 = 0;
    }

    public static class AngleConst
    {
        public const int Zero = 0;
    }

    /// <summary>Indexes of Utils._strPref / Get_stringUnit: Length 5 (Area, DimLength), Weight 10 (CapTotal), IndoorCondition 8
    /// (the one "/"-separated unit list), Altitude 20; HighDensityCapLimit has no column (guessed past them).</summary>
    public enum enm_pref
    {
        DimLength = 5,
        Area = 5,
        PreferenceCnfgPressLiquid = 8,
        CapTotal = 10,
        AltitudeUnderSeaLevel = 20,
        HighDensityCapLimit = 22
    }

    /// <summary>HrFlag of the outdoor (1: heat recovery).</summary>
    public enum enm_OutDR_Type
    {
        HR = 1,
        同時_２,
        HFInverter
    }

    /// <summary>Check_R32Option's codes, -88 ... -80 as its comment gives them (0 is no error).</summary>
    public enum enmErrorCheckSpecial
    {
        Option_Init = -88,
        AE_Err_NoSupport,
        ExpantionValue_Init,
        ShutValue_Sensor,
        ShutValue_Charger,
        MuitipleSensor_1Unit,
        NoMachineSensor_Unit,
        OverSensor_All,
        LeakSensorDependOnBP,
        ShutValveSetIndr_Init,
        ShutValveSetMstr_Init
    }

    public enum enm_PPDiameter_Standard { enm_mm, enm_inch }

    /// <summary>Read against the Length preference (0 m, 1 ft): UnitConversion shows the length as metres
    /// where the setting is enm_en_ft_in (and a base_force_m length is taken as metres).</summary>
    public enum enm_Length_Standard { enm_ch_m = 1, enm_en_ft_in = 0 }

    /// <summary>enm_ch_m_w_decimal is -1 as its caller notes.</summary>
    public enum enm_Length_unit
    {
        enm_ch_m_w_decimal = -1,
        enm_ch_m = 0
    }

    public enum enm_Weight_Standard { enm_kg, enm_lbs }

    /// <summary>Kinds of get_CheckErrorTable (1 outdoor, 2 DX kit in, 3 DX kit out, others indoor).</summary>
    public enum enm_Chk_ErrType
    {
        enm_IdrList = 0,
        enm_OutdrList = 1,
        enm_DxKInList = 2,
        enm_DxKOutList = 3
    }

    /// <summary>INDR_Type values (30000 OA unit, 30001 DX kit, 30002 outdoor-air DX kit, 30010 future unit, as enm_IndrType
    /// and 005's icon choice); HeatroyMulti is the RB-Multi port count (4) get_M_RbUnit takes.</summary>
    public enum enm_IndoorType
    {
        HeatroyMulti = 4,
        Indoor_OA = 30000,
        Indoor_DX = 30001,
        enm_DX_OA = 30002,
        ExternalDxkit = 30002,
        enm_OA_Duct = 30003,
        FTU = 30010
    }

    /// <summary>INDR_Type values: 30001 AHU DX kit, 30002 outdoor-air DX kit.</summary>
    public enum enm_Indoor_Type
    {
        DXK_BC = 30001,
        DXK_ASHP = 30002,
        DXK_Ex_ASHP = 30003
    }

    /// <summary>Numbers of DXK_New_Form's label{N} / unitLabel{N}, by their rows in the designer's panel2 (TC, SC, HC).</summary>
    public enum enm_ControlsIndexOf_ReqR
    {
        LBL_TC = 23,
        UnitLbl_TC = 8,
        LBL_SC = 24,
        UnitLbl_SC = 9,
        LBL_Height = 25,
        Unitbl_Height = 10
    }

    /// <summary>INDR_Type values of the special units (the guide number follows 30000, 30001, 30002, 30005); form modes 1
    /// modify; DEF_* the piping draw modes as Piping_Form.ClicksAndErrors counts its two boxes (2 + 1).</summary>
    public static class enmExecptionUnit
    {
        public const int INDR_Type_AHU = 30000;
        public const int INDR_Type_DXK_1 = 30001;
        public const int INDR_Type_DXK_2 = 30002;
        public const int INDR_Type_AHU_ex = 30005;
        public const int Modify = 1;
        public const int NewSet_Modify = 1;
        public const int Type_Indoor = 1;
        public const int InDel = 1;
        public const int InEdt = 3;
        public const int DEF_UpAndDwn = 3;
        public const int DEF_UpOnly = 2;
        public const int DEF_DwnOnly = 1;
        public const int DEF_Combin = 0;
    }

    public enum enm_OptnExist
    {
        Sts_NA = -1,
        Sts_Off = 0,
        Sts_On = 1,
        Sts_inCondition = 2
    }

    /// <summary>Preference column "Brand": 0 reads the _F names, 1 the _G names, others _X (as Outdoor_Form does).</summary>
    public enum enm_BrandNo
    {
        Dorritor = 0,
        JALBERIO,
        ER
    }

    public enum enm_NewFormMode { New, Model, Up }

    /// <summary>T_DXF ItemKind, in the numbering of 006's enum_DXF_ItemKind (0 size, 2 indoor, 3 line, 4 SP, 5 header,
    /// 6 rectangle, 7 text, 11 indoor dash, 17 ellipse, 18 polygon) as 004's DXF_Indoor / DXF_MLTEXT / DXF_Size write
    /// them; the unit shapes and the X mark, which no list names, follow after 19.</summary>
    public enum enm_DxfKind
    {
        Size = 0,
        IndorTableLine = 2,
        Line = 3,
        Snorkeru = 4,
        Header = 5,
        EVDXKit = 6,
        Mltext = 7,
        IndorTableDash = 11,
        Circle = 17,
        SlantingLine = 18,
        UnitLine = 20,
        UnitRectangle,
        UnitCircle,
        Xmark
    }

    /// <summary>INDR_Type / RBinfo values: 30001 high-cool and 30002 mid-cool DX kits, 2 the 4-port RB multi.</summary>
    public enum ModelType
    {
        RBHeaderCool = 1,
        RBMulti2 = 2,
        IDU_DXKIT = 30001,
        IDU_SUBCOOL = 30002
    }

    /// <summary>Unit kinds of Utils.Get_stringUnit (indexes of enm_Preference); 13 is handled apart.</summary>
    public enum enm_Unit
    {
        Heat = 3,
        AirFlow = 4,
        LongLength = 5,
        Capacity = 6,
        Dimension = 7,
        WetBulb = 8,
        Weight = 10,
        Press = 12,
        Percent = 15,
        AbsHmd = 16,
        Temperature = 17,
        Hexc_Volume = 19
    }

    public enum enm_SelectType { IndoorType, IndoorUnit }

    /// <summary>Numbers of DXK_New_Form's nmTextBox{N}, as its save code reads the same columns back from them.</summary>
    public enum enm_ControlsNoOfRatedData
    {
        NmTxt_SC = 14,
        NmTxt_InnerFanAirflowH = 16,
        NmTxt_InnerFanAirflowL = 17,
        NmTxt_ExPressure_Max = 18,
        NmTxt_ExPressure_Min = 19,
        NmTxt_SoundPressure_Max = 20,
        NmTxt_SoundPressure_Min = 21,
        NmTxt_MCA = 22,
        NmTxt_InputPower = 23,
        NmTxt_Width = 24,
        NmTxt_Height = 25,
        NmTxt_Depth = 26,
        NmTxt_Weighr = 27
    }

    /// <summary>FUTURE is FutureFlag 1; ADDEDINFO the status digit 5 (partial) as Outdoor_Form sets it; the others are
    /// INDR_Type values (30000 OA unit, 30001 and 30002 DX kits, 30005 AHU).</summary>
    public enum ClassUnits_Flag
    {
        ADDEDINFO = 5,
        FUTURE = 1,
        OAU = 30000,
        DXKIT = 30001,
        DXUNIT = 30002,
        AHU = 30005
    }

    /// <summary>None: Outdr_Status 0; C0H0/C0H1/H0H1: CHFlag 0 cool+heat, 1 cool only, 2 heat only; HR/HRV: HrFlag 1 and 2.</summary>
    public enum enm_OutdoorType
    {
        None = 0,
        C0H0 = 0,
        C0H1 = 1,
        H0H1 = 2,
        HR = 1,
        HRV = 2
    }

    public enum enm_Flag_OnOff { OFF, ON }

    /// <summary>Column names of the pipe size rows, read by ToString().</summary>
    public enum enm_Pipe
    {
        SP_UpModelCD,
        SP_UpModel_G,
        SP3_UpModel_G,
        SP_UpModel_F,
        SP3_UpModel_F,
        PPDia_Liquid,
        Th_PPDia_Liquid
    }

    /// <summary>SPInfo values as enm_SPInfo (1 SP, 100 DX kit, 200 EV kit).</summary>
    public enum enm_Kit_Flag
    {
        DIRECT = 1,
        KI_ECKIT = 100,
        KI_EVKIT = 200
    }

    /// <summary>Slots of RemoconUnit._RCicon (5 icons; 4 discontinued, as 004's RemoconUnit returns it).</summary>
    public enum drawRC
    {
        Used,
        UsedOld,
        UsedNew,
        ErrCentral,
        Discon
    }

    /// <summary>Preference "Brand" (0 the _F, 1 the _G models); Fraction the inch setting of "Piping" (enm_Piping.inch).</summary>
    public static class ENG
    {
        public const int BRAND_LG = 0;
        public const int BRAND_GHE = 1;
        public const int Fraction = 1;
    }

    /// <summary>Index of CF_RoomSetting.gs_SM (initSM: 2 and 3 the US-dependent texts, 4 the US text of 2).</summary>
    public enum enm_SM_Note
    {
        Impossible = 0,
        Connect = 1,
        Noadd = 2,
        KeepCharge = 3,
        NoKmon = 4
    }

    public enum enm_DanInfo { Hor, Ver }

    /// <summary>Column names of the outdoor rows, read by ToString().</summary>
    public enum DO_
    {
        OutDR_Type,
        Outdr_Type,
        PipeInFlg,
        Outdr_Status,
        SlmPPFlg
    }

    public static class CU
    {
        public enum CNCT_CLICKED { INDOOR }
        /// <summary>Unit status as an image slot (0 normal, 1 manual/MA, 4 discontinued).</summary>
        public enum enm_Stat { AVAILABLE = 0, PROTOTYPE = 1, DISCONTINUED = 4 }
        /// <summary>getMaxMinDan kind 0: the deepest dan.</summary>
        public enum IndoorDanType { MAX = 0 }
        public enum VrfPipingMode { AddOutdr, CopyOutdr, ModOutdr }
    }

    /// <summary>Kinds of Serch_Cliceked_SingleRb (0 any single box, 1 cooling boxes, 2 cooling-only boxes).</summary>
    public enum SelectedRbState
    {
        Cooling,
        SelectedCoolingOnly,
        SelectedCooling
    }

    /// <summary>INDR_Type values (30001, 30002 the DX kits as 006's copy tests them; 30008 the inverter chiller).</summary>
    public enum enm_indoor_type
    {
        DX系９馬力未満 = 30001,
        DX系９馬力以上 = 30002,
        InvertChillerKitPipe = 30008
    }

    public enum enm_WrngErr
    {
        No_UnitRC = -2,
        Not_SameRB_Group = -3,
        RCConnect_And_SameRB_Group = -4,
        RcConnectedDifferent_KindRb = -5,
        Mixtured_AndRB_Group = -6,
        OAU_And_Normal_IDU_Mixing = -7
    }

    /// <summary>The outdoor's simultaneous-branch flag (2 and 3 branches, as DrawWiring tests gi_SmlMLFlag).</summary>
    public enum enm_Simul_Branch { SIMUL_NONE, SIMUL_MODE2 = 2, SIMUL_MODE3 }

    /// <summary>RBinfo values 2 to 4 (CommonModule.Get_RbMulti_PortNos: 4, 8 and 12 ports).</summary>
    public enum enm_SeriesRbInfo { Indr6or8 = 2, Indr8, Indr10 }

    /// <summary>INDR_Type 30008 (the inverter chiller named by Get_InverterChiller_Uname(37)).</summary>
    public enum enm_RoomAC { enm_doas = 30008 }

    public enum enm_RefLoc { DanNo_1 = -1, DanNo0 = 0, DanNo1 = 1 }

    /// <summary>Unit status as an enm_ImageIcon slot (0 undefined, 1 manual, 4 discontinued, 5 partial), as 004's list sets it.</summary>
    public enum enm_Product_State
    {
        Not_Defined = 0,
        MA_Flag = 1,
        Sales_Discontinue = 4,
        Percial_Flag = 5
    }

    /// <summary>Tab order of Options_Form.tabControl1 (0 indoor, 1 outdoor, 2 others, as its load selects them).</summary>
    public enum enm_OptionTabIndex { Indoor = 0, Outdoor = 1, Others = 2 }

    public enum enm_Nos { No_0, No_1 }

/// <summary>MDB kinds of CommonModule.Get_MDBName (0 the main VRF database, 1 the Mlt one).</summary>
    public enum enm_MDB { VRF = 0, Master = 0, Multi = 1 }

    /// <summary>INDR_Type values: 30001 and 30002 take the controller picture, as 004's IndoorWiredUnit tests them.</summary>
    public enum enm_Indoor
    {
        Contr = 30001,
        LMContr = 30002,
        DXKit = 30005
    }

    public enum enm_Err { ErrFlg = 1, Err_inConditon }

    public enum RATEDTHTYPE { COOLING, HEATING }

    /// <summary>SPInfo values (1 SP, 10 the upper-left point); P_InchOfMt indexes Utils._strPref (Piping).</summary>
    public static class POINT
    {
        public const int _SP = 1;
        public const int _SP_Up = 10;
        public const int P_InchOfMt = 9;
    }

    /// <summary>INDR_Type values of the DX kit modes (30001 high-cool, 30002 mid-cool, 30005 max).</summary>
    public enum MINMAXTYPE
    {
        HIGHCOOL = 30001,
        MIDERECOOL = 30002,
        MAX_ = 30005
    }

    /// <summary>Msg_No of M_Language (msgNN is NN; name 9 and outside temperature 45 as 015 reads them).</summary>
    public enum enm_language
    {
        Cooling,
        Heating,
        Indoor_Temp,
        flrnm,
        rmNm,
        indr_Model,
        indr_UName,
        indr_Name = 9,
        Outdoor_Temp = 45,
        msg69 = 69,
        msg70 = 70,
        msg464 = 464
    }

    /// <summary>V3Flag of M_OutdrType: the three types CommonModule.PipeDiaChanges groups as 5, 6 and 8.</summary>
    public enum enm_V3TypeFlag
    {
        AirToWater = 5,
        CoolOnly = 6,
        CHSeparate = 8
    }

    /// <summary>UnitKind of the pipe length errors as Piping_Form's check writes them (2 an outdoor run,
    /// 20 an indoor unit's R32 shut-off rows, 30 a branch unit);
    /// enm_actWeight the weight group (enm_PrefGroup.Weight) of getUnitDescription.</summary>
    public enum enm_UnitKind
    {
        OutdoorUnit = 2,
        IndoorUnit = 1,
        GTU = 20,
        REFNET = 30,
        enm_actWeight = 8
    }

    /// <summary>INDR_Posion as enm_INDR_Pos (2 floor, 3 multi).</summary>
    public enum enm_Indr_Posion { Indr_ModelF = 2, Indr_ModelM = 3 }

    public enum enm_INDRType
    {
        vN_Ondol,
        vN_AHU = 30005,
        vN_DXK_InCool = 30001,
        vN_DXK_InHeat = 30002
    }

    /// <summary>Kinds of CommonModule.ProjectFiles's file time lookup, as its doc numbers them (1 created, 2 accessed, 3 written).</summary>
    public enum enm_FileAttribute { CreationTime = 1, LastAccessTime, LastWriteTime }

    /// <summary>V3Flag values of the outdoor connection kinds that need the pressure sensor kit (none of the code's
    /// values 1-10 is named so; placed after them).</summary>
    public enum enm_Connect
    {
        Header = 11,
        Column,
        Eachother,
        HeaderEach
    }

    /// <summary>RBinfo values (0 single RB, 2 RB-Multi 4).</summary>
    public static class REFRIGERANT_BRANCH
    {
        public const int type_X0 = 0;
        public const int type_4 = 2;
    }

    /// <summary>Index of get_RbMaxCapa's result (0 Max_Capa, 1 Max_Nozzle_Capa).</summary>
    public static class ClsRBConst
    {
        public static class PermitRB_
        {
            public enum e { PR_, PRcapa }
        }
    }

    /// <summary>PRNos_: nozzle count 4 (PR4).</summary>
    public static class CZ_OTYPE
    {
        public const int PRNos_ = 4;
    }

    public enum enm_outd_status { Select = 0 }

    public enum enm_indr_status { Select = 0 }

    /// <summary>INDR_Type 30001 and 30002, as the same V2 display in src/UnitConversion.cs tests them (V2DXCon, V2DXStd).</summary>
    public enum enm_indrType { OAU_AHU = 30001, Fresh_4WAY = 30002 }

    /// <summary>Index of M_SlmPP_Cndtn, as 004's copies of the same checks (SlimPiping_AB 1, _C 2, _D 3, _Liquid 4) read it.</summary>
    public enum enm_SlimPipeCondition
    {
        MainPipingTotatal = 1,
        JussiGoIndrMultiJyrayu = 2,
        IndoorAttappenedPepe = 3,
        Height = 4
    }

    /// <summary>xIndex of the simple-setting items (5 outside temperature, 6 others, as AHU_New_Form reads them).</summary>
    public enum enm_SimpleControlItem { _IndoorTemp = 2, Latent = 5, Others = 6 }

    public enum enm_MatlKind_PplKind { 本管, 本管CH }

    /// <summary>Kinds of FTP_Class.Get_MD5Info_FileName (1 and 2, the two files CommonModule fetches first).</summary>
    public enum enm_LngMDB { EN = 1, JP = 2 }

    /// <summary>FutureFlag 1: future unit.</summary>
    public enum enm_Indoor_Future { Future = 1 }

    public enum enm_HCkind { C, H }

    public enum enm_ArrType { DX = 30001, DXExternal = 30002 }

    public enum enmYesNo { No, Yes }

    /// <summary>Index of M_SlmPP_Cndtn: 9 and 10 as CommonModule.PipeDiaChanges's like checks of the actual and the beyond-branch length.</summary>
    public enum enmSetPpCondition
    {
        SP_Shutoff150 = 9,
        SP_Indr_Max = 10,
        BK150_CoolOnlySetting = 13,
        BK_IndrMax = 14
    }

    /// <summary>Kinds of CF_Piping.ActualPipeLengthModified (the FM form passes 2, the V2 form 0).</summary>
    public enum enmOperateMode { OM_Calc = 0, OM_FM = 2 }

    /// <summary>g_Engine codes (0 combine, 1 release, as DrawPiping's engines write them).</summary>
    public enum engine { Bind = 0, Modi = 1 }

    /// <summary>The DX kit INDR_Type values (30001, 30002), as TypeNo of T_Option and INDR_Type of M_Indr_Select.</summary>
    public static class TKpblGLB
    {
        public enum enm_MaterialKind { M_DXKIT_MAIN = 30001, M_DXKIT_DECO = 30002 }
        public enum enm_IndrKind { M_DXKIT_MAIN = 30001, M_DXKIT_DECO = 30002 }
    }

    /// <summary>Preference "Mode" (1: simple, as the forms test it); Prg_UnitRelation the start mode past the two modes.</summary>
    public enum PrefFlowPress { Simple = 1, Prg_UnitRelation = 2 }

    /// <summary>Outdr_Status (3 as 004's Change_Outdr_Status_Orange sets it).</summary>
    public enum Out_status { Blank = 0, Update = 3 }

    /// <summary>FutureFlag 1: future unit.</summary>
    public static class OTPUT_TYPE
    {
        public const int Matching_Future = 1;
    }

    /// <summary>pi_ppIdx of CommonModule.DoesChangeVU5_PipeD_PipeF_Dia (0 none, 2 the height case that enlarges the liquid pipe).</summary>
    public enum AdditinalPipeSize { DoesNotChange = 0, LiquidPipe = 2 }

    /// <summary>getMaxMinDan kind 0 finds the deepest dan; IndoorTotalModelCode dan 0 (as 006 calls both).</summary>
    public enum enm_posisionFlg { MAX = 0, ANY = 0 }

    public enum enm_Unit_ft_Inch { ft単位 = 1 }

    public enum enm_StuctDevisionId { Line = 1, Rectangle, Circle }

    public enum enm_Operation_Mode { Cooling, Heating, Idle }

    /// <summary>As enm_ChBi: M the combined-port kit (CH), S the split-port kit (CH_Split).</summary>
    public enum enm_OccPortFlag { OccPortM = 0, OccPortS = 1 }

    /// <summary>Status digit / image index (0 initial, 4 discontinued, 5 partial) as Outdoor_Form and Piping_Form set it.</summary>
    public enum enm_NmlPrc { flg_Init = 0, flg_Lvl5 = 4, flg_Lvl6 = 5 }

    public enum enm_IndrSeg { Indr }

    public enum enm_IndrPosition { No3 = 3 }

    public enum enm_INDR_Type { BC_Controller = 30001, CR_Controller = 30002 }

    public enum enm_ExtPSU { No0, No1 }

/// <summary>Item kinds of D_CurrentInfo as enm_D_CurrentInfo (the file index row and the start-stamp row).</summary>
    public enum enm_CrntInfo { FileNm_GET = 0, EdtTm_GET = 1 }

    /// <summary>First tag digit of an outdoor node is its PrtectFlag (1: protected, no drop).</summary>
    public enum enm_ControlItem { opcd_OAU = 0, opcd_OUTDR = 1 }

    public enum enm_ColumnChange { Remove, Add }

    /// <summary>Numbers of AHU_New_Form's nmTextBox{N}, as Excel_Class fills them (xTmp_C 1, xRH_TmH 2, xRqTC 3).</summary>
    public enum enm_AHU_TC { XTMP_C = 1, XRH_TMH = 2, XRQTC = 3 }

    /// <summary>Numbers of AHU_New_Form's nmTextBox{N}, as Excel_Class fills them (xRqHC 8, xTempH 10, xDXK_HtExchng 12).</summary>
    public enum enm_AHU_HC { XRQHC = 8, XTEMPH = 10, XDXK_HTEXCHNG = 12 }

    /// <summary>INDR_Type values: 30001 and 30002 take their power by controller ID, as 005's copy of CF_Wiring tests them.</summary>
    public enum enmIndoor
    {
        ChangedOutdoor = 30001,
        ChangedHPOutdoor = 30002,
        AHU = 30005
    }

    /// <summary>Piping draw modes: 0 draws every label (model captions); the two others are guessed as the horizontal ones.</summary>
    public enum draw_Mode { MODEL = 0, PIPING = 1, WIRING = 3 }

    /// <summary>Values as noted beside their use (1, 4, 9).</summary>
    public enum DispItemList
    {
        Capacity = 1,
        VOC_VentOverRate = 4,
        RefPiping = 9
    }

    /// <summary>Numbers of Options_Form's button{N} (1 cancel, 2 OK, 3 reset images, as CM.button_Image gives them).</summary>
    public enum Button_State { Cancel = 1, Assign = 2, Reset = 3 }

    /// <summary>M_DataStatus kinds, as the launcher's project list reads them (1 status, 2 priority).</summary>
    public enum enm_xText { DataStatus = 1, Priorityl }

    public enum enm_brand { UtHotWatar = 1 }

    /// <summary>Preference column "Brand" (0: _F names, 1: _G names).</summary>
    public static class Brand
    {
        public const int DORRITOR = 0;
        public const int VELVORIO = 1;
    }

    /// <summary>Preference column "Brand", as ClsSTC_GLB.STC_GLB.enmBrand.</summary>
    public enum enmBrand { Pelvitia = 0 }

    /// <summary>RemoconUnit.RCType 0: no remote controller.</summary>
    public static class enmRemocon
    {
        public const int None = 0;
    }

    /// <summary>RemoconUnit.RCType 0: no remote controller.</summary>
    public enum RemoconType { None = 0 }

    public static class DrawPipeUnit
    {
        /// <summary>g_DrawMode (0 and 2 draw alike, as DrawPiping's own checks read).</summary>
        public enum DrawPipeMode { DrawNormal = 0, DrawTwoModule = 2 }
    }

    /// <summary>Tube_Type of the refrigerant table, taken as Pipe_Kind's numbering.</summary>
    public enum enm_Tube_Type { Gas = 1, Liquid = 2 }

    /// <summary>Pipe_Kind of T_PipeLength (1 gas, 2 liquid, as Ins_T_PipeLength is called).</summary>
    public enum enm_PipeKind { Gas = 1, Liquid = 2 }

    /// <summary>SlmPPFlg 1: slim piping (as noted at the use).</summary>
    public enum enm_SlimePp_S { Slme_E = 1 }

    /// <summary>Bit 0 of SlmConFlg: the D length is limited (as 004's slim piping check reads it).</summary>
    public enum enm_SlimPipingConnectable { OCenablePD = 0x01 }

    public enum enm_SldrWdw { OUTDOORCMDApp, INDOORApp }

    /// <summary>INDR_Index 0: the outdoor valve (as DrawPiping labels it with id 0).</summary>
    public enum enm_ShutOff { ShutOffO = 0 }

    /// <summary>GroupNO of M_Digit_MaxMin_Severe (2 is the length group the other lookups use).</summary>
    public enum enm_SevereTable { OutdoorTemp = 3 }

    /// <summary>Same bits as enm_R32SOErr.</summary>
    public enum enm_SOErr
    {
        Unsupported = 0x8,
        Conflict = 0x10
    }

    public enum enm_Refrigerant { R32 }

    public enum enm_Ref { R32 }

    public enum enm_System { R32 }

    /// <summary>RBinfo of the next real unit (-1 none, 2 an RB-Multi head).</summary>
    public enum enm_RBKind { None = -1, Murti = 2 }

    /// <summary>PipeInFlg 1: pipe length considered (as noted at the use).</summary>
    public enum enm_PipeIn_S { PipeInFlg_check = 1 }

    public enum enm_OutDrOptionKind { オイル回収ユニット用温度センサ, RBM残湯キット }

    /// <summary>Material_Kind 16: remote controllers (as 005 reads the kind), read here with their RC type names.</summary>
    public enum enm_Material { FMM_LSN = 16 }

    /// <summary>Length setting 1: feet (enm_Length.ft).</summary>
    public enum enm_LengthUnit { ft = 1 }

    /// <summary>Length setting 1: feet (enm_Length.ft).</summary>
    public enum enm_UnitSystem { ft = 1 }

    /// <summary>HdrInfo 1 (0 is none, as Relese_Rb_Connection resets it).</summary>
    public enum enm_HdrInfo { Header = 1 }

    public enum eSerch_Cliceked_SingleRb { Header = 0 }

    public enum Connect_Info { Header = 1 }

    /// <summary>HrFlag 2 and 3, the types that keep their own RC1 (as CF_Wiring's like test of its flag).</summary>
    public enum enm_HRFlag { HrOnly = 2, HpCool = 3 }

    public enum enm_FileVersion { Version, Revision }

    public enum enm_FileSts { Default }

    public enum enm_D_CurrentInfo { ProjectIDX = 0, ProjectDate = 1 }

    /// <summary>Get_DXKitKind 2: the kit with DX lengths (as 006 reads it).</summary>
    public enum enm_DXKitKind { Lネッグ指定遠方 = 2 }

    public enum enm_ChBi { CH, CH_Split }

    public enum enm_CH_Flag { CoolOnly = 1, HeatOnly }

    public enum enm_CHFlag { COOL_ONLY = 1, HEAT_ONLY }

    /// <summary>Outdoor position keys of M_Digit_MaxMin_Severe (1 high, 3 low, as Outdoor_New_Form numbers them).</summary>
    public enum enm_BaseRow { ConnectIndoor = 1, LowPosition = 3 }

    /// <summary>Preference "Mode" 0 (the normal, drawn calculation; 1 is simple).</summary>
    public enum enm_Autorun { Autorun = 0 }

    /// <summary>CF_Wiring.gi_SmlMLFlag (set by SimulMult) values 2 and 3, as enm_Simul_Branch.</summary>
    public enum enm_Automatic_Type { Combine_Use_New = 2, Combine_Upgrade = 3 }

    public static class enmMaterial
    {
        public const int Outdoor = 1;
        public enum Material_Class { OUTDR = 1, INDR }
    }

    /// <summary>INDR_Type values of the Lossnay units, taken from the names (no list holds them).</summary>
    public enum _IndoorType { Lossnay20 = 20, Lossnay40 = 40 }

    public static class VRF_Stnd
    {
        public enum Outdoor_Type { Slim_PIk = 1 }
    }

    public static class TstrtP
    {
        public enum PIPE_USE_TYPE { UnitBetween }
    }

    public enum StartUpModeItem { CompletRead }

    /// <summary>M_UNIT indexes Utils._strPref (Length).</summary>
    public enum SP_SN_POS { M_UNIT = 5 }

    /// <summary>mw_SetTemperature indexes Utils._strPref (Temperature).</summary>
    public enum eSetUnit { mw_SetTemperature = 3 }

    /// <summary>ErrKind of the pipe length errors as Piping_Form's check writes them: 7 the refrigerant
    /// charge over its limit (a weight), 20 the refrigerant that can leak over what the room allows
    /// (no limit written); the other kinds write a length.</summary>
    public enum ErrKind { LimitWeightLacked = 20, RefrigerantAmountAdd = 7 }

    /// <summary>Indr_Status: 2 capacity insufficient (as Outdoor_Form reads it); the other guessed as the next icon slot.</summary>
    public enum ENM_Sel_Stts { NotEnough_Capa = 2, NotSel_Outdr_Cnct = 3 }

    public static class DXKIT_TYPE
    {
        public const int LOWER = 1;
    }

    /// <summary>PercialFlg: 2 the outdoor's kept partial-control mode; the indoor's 1 (commercial) as noted at the use.</summary>
    public enum ClassOutdoorControl_Type_ADDR_Flag { CENTRAL = 1, PRL_CONTROL = 2 }

    public static class Base_Const
    {
        /// <summary>Utils._whichClicked (1: the branch units, as Piping_Form tests it).</summary>
        public enum WHICH_CLICKED { WHICH_UNITS = 0, WHICH_RBUNITS = 1 }
    }

    /// <summary>Outdr_Status 3: piping included (as CommonModule.DxKitSlimPipe sets it when PipeInFlg is 1).</summary>
    public enum enum_OutSpec { LinePipg = 3 }

    /// <summary>Config_No 3 of M_Config: the FTP server, as FTP_Class reads it.</summary>
    public enum enm_mdbExt { vms = 3 }

    /// <summary>Table kind of DataAccessIF_Class.UnitSpecs_DidtZone (3 indoor and 4 outdoor specs are the others).</summary>
    public enum enm_UnitTable { M_AirFlow_Coeff = 5 }

    public enum enm_UM_Flag { Y = 1 }

    /// <summary>Kind of MDB_Access.Make_CombBox: 17 lists D_Floor.</summary>
    public enum enm_Table { DATA_FLOOR = 17 }

    /// <summary>Index 2 of M_SlmPP_Cndtn, as 004's Check_SlimLmitLength reads it.</summary>
    public enum enm_SlmPP_Kind { real_ActualPLength = 2 }

    public enum enm_SPIF { VoltageOver = 1 }

    public enum enm_RbmOutdrLocate { RBM前 = -1 }

    /// <summary>RBinfo -1: no RB.</summary>
    public enum enm_RBInfo { NoRB = -1 }

    public enum enm_R32ErrMsg { ExternalPower = -1 }

    /// <summary>Outdoor type CHFlag 1 (cooling only), for which the heating values are cleared.</summary>
    public enum enm_OutdoorCapa_CHFlag { H = 1 }

    public enum enm_Options { Parts }

    /// <summary>Kind of Utils._dtOutdrOption: 1 the outdoor side, as Options_Form stores it.</summary>
    public enum enm_OptionCategory { VA = 1 }

    /// <summary>enm_PrefGroup.District.</summary>
    public enum enm_OprPrtns { District = 16 }

    public enum enm_OnlyOne2 { UART = 2 }

    public enum enm_ModelType { VRF }

    /// <summary>Kind 0 of Get_M_HtExchngVolm_LmtTmp (the winter limit the capacity check reads).</summary>
    public enum enm_MinMax { MINIMUM = 0 }

    public enum enm_Menu { Options }

    /// <summary>HrFlag 2, one of the ML types whose currents come from the indoor units (UnitConversion.LanguageReport: 2 or 3).</summary>
    public enum enm_MemberHrFlag { MD = 2 }

    /// <summary>Kind of Utils._dtOutdrOption: 2 the indoor side, as Options_Form stores it.</summary>
    public enum enm_MaterialOption { InDRMatrUnit = 2 }

    /// <summary>Preference column "Brand" (enm_Brand.General).</summary>
    public enum enm_Line { General = 1 }

    /// <summary>Indr_Status 2: no working combination (the Error icon), as Outdoor_Capa_Class sets it.</summary>
    public enum enm_IndrStatus { Error = 2 }

    /// <summary>Indr_Status 2: no working combination (the Error icon), as Outdoor_Capa_Class sets it.</summary>
    public enum enm_EnableIndr { Error = 2 }

    public enum enm_IndrDrainMotarAuto { Automatic = 1 }

    /// <summary>WifiAdp flag of M_OptionKind (1: a Wi-Fi adapter option).</summary>
    public enum enm_IOption { W_Adpt = 1 }

    /// <summary>HrFlag 3: cooling only (ML/SN clear the heating fields for it, as UnitConversion does).</summary>
    public enum enm_HR_Flagm { Cool = 3 }

    public enum enm_HFInverse { Default }

    /// <summary>PercialFlg 0 (no partial use), as the like checks read PercialFlg != 0.</summary>
    public enum enm_FreqAreaUse { Jdg_Actv = 0 }

    public enum enm_DrawMode { DM_NORMAL }

    public enum enm_DimensionFlg { sizeSystem }

    public enum enm_DecimalSignal { Period }

    /// <summary>Get_DXKitKind 2: the kit with DX lengths.</summary>
    public enum enm_DX_Kind { PI = 2 }

    /// <summary>Kind 3 (DX kit) of SimpleSetting_Class.Control_DisplayItem.</summary>
    public enum enm_DX_CoolingMode { SC = 3 }

    /// <summary>Outdoor_BK_Condition result 1: the condition holds.</summary>
    public enum enm_BkCndtn { Condition1 = 1 }

    public enum enm_Binary { Yes = 1 }

    /// <summary>R32Safe value of the central-controller option, after enm_R32Safe's 1 to 4.</summary>
    public enum enmR32Opion { Central = 5 }

    /// <summary>Preference column "Piping" as enm_Piping.</summary>
    public enum enmPPdia { mm, inch }

    /// <summary>Shut-off valve kind: on the indoor unit (enm_SovImplementation.OptionIndoorUnit).</summary>
    public enum enmMaxReleasableCnt { IndrBoard = 1 }

/// <summary>MDB kind 0 (the main database) of CommonModule.Get_MDBName.</summary>
    public enum enmMDB { Std = 0 }

    /// <summary>0 as 006's PipingRecalc_Form sets DrawMode for output.</summary>
    public enum _DrawMode { Output = 0 }

    /// <summary>SPInfo 10: the point at the upper left (as Indoor_Delete_Class reads SPInfo = 10).</summary>
    public enum _ConnectInfo { HeaderHoriConnect = 10 }

    public enum _ChkHrFlg { Checked = 1 }

    public enum V3_Type_Flg { Confirm = 1 }

    /// <summary>0 and above is no error (as noted at the use).</summary>
    public enum SpareteErrMsg { Normal = 0 }

    /// <summary>Third key of Make_RCCombBox_DidtZone: model 0 (AHU_New_Form passes "0" there).</summary>
    public enum RBtype { being_IU = 0 }

    /// <summary>Preference column "Dimension" as enm_Dimension.</summary>
    public enum Enum_DefOfPref_Of_Unit { Dimension_mm = 0 }

    /// <summary>Preference "Mode" 1: simple.</summary>
    public enum EnmMode { SimpleMode = 1 }

    public enum EnmBrand { Other = 1 }

    /// <summary>Get_DXKitKind 2: the kit with DX lengths.</summary>
    public enum E_DXKIT_KIND { CAPACITY_UPDOWN = 2 }

    /// <summary>Kind 2 of M_Language_Map for grid headers, as the other Get_DataGridViewIndoor callers pass it.</summary>
    public enum ENM_DataGridView { KIND_HEADER = 2 }

    /// <summary>WiredAuto 1, the value 004 gives a new outdoor row.</summary>
    public enum ENM_Control { wired_set = 1 }
}

namespace NewVRF.Modure
{
    /// <summary>INDR_Type values: V2DXCon 30001, V2DXStd 30002 (the DX kits, as the neighbouring literal 30001 checks);
    /// Heat_Pump 30005 and SNAD_COL 30008 as UnitConversion.IndoorTable treats the same rows.</summary>
    public static class enmIndoorType
    {
        public const int Heat_Pump = 30005;
        public const int SNAD_COL = 30008;
        public const int V2DXCon = 30001;
        public const int V2DXStd = 30002;
    }
}

namespace NewVRF.CustomTool
{
    public enum enmRBType { Cool }
}
