/*
 * Declares the enumerations shared across the output program: column indexes, form and output
 * kinds, DXF drawing items and colours, transmission states, device prefixes, preference groups,
 * languages, units and material kinds. Many members take implicit values that count up by one from
 * the previous value. Inserting or reordering such a member therefore shifts every later number,
 * which matters wherever the numbers are stored or compared. enum_Output_Media and
 * enum_Output_Series use powers of two, so their values can be OR-ed into one mask.
 */
using System;
using System.Collections.Generic;

namespace Inst_Output
{
    /// <summary>
    /// Values run from 0 to 5 without gaps, and ALL = 6 equals the number of members before it.
    /// </summary>
    public enum enum_CtrlColIndex
    {
        RadioButton = 0,
        Item = 1,
        Abbreviation = 2,
        Model = 3,
        Done = 4,
        Caution = 5,
        ALL = 6
    }

    // 2020-02-14 added
    public enum enum_EtcSetPattern
    {
        None = 0,
        BACnet = 1,
        Modbus = 2,
        Undefine = 3,
    }

    /// <summary>
    /// VRF_System is 0, so Controller, Etc and Address are 1, 2 and 3.
    /// </summary>
    public enum enum_FormIndex
    {
        VRF_System = 0, 
        Controller, 
        Etc, 
        Address
    }


    /// <summary>
    /// The values skip 1 (Normal is 0, Error 2, Alarm 3), so a cast from 1 gives a value with no
    /// name.
    /// </summary>
    public enum enum_Status
    {
        Normal = (0x0000),
        Error = (0x02),
        Alarm = (0x03),
    }

    // 220623 Future Mask - Unit Kind for Address Setting
    public enum enum_AddressSetClass
    {
        /// <summary>
        /// ALL is 0, which is also the default of an uninitialised field of this type. Outdoor
        /// through SignalAmp follow as 1 to 6.
        /// </summary>
        ALL = 0,        // default
        Outdoor,
        Indoor,
        RB_Unit,
        NetworkConvertor,
        ControllerEtc,
        SignalAmp,
    }

    // 220623 Future Mask - Build Output Mode
    public enum enum_Output_Kind
    {
        /// <summary>
        /// Values run from 1 to 7 and no member has the value 0, so a default-initialised field of
        /// this type holds no named kind.
        /// </summary>
        Line = 1,       // (0x01),
        List = 2,       // (0x02),
        List2 = 3,      // (0x03),
        Image_1 = 4,    // (0x04),
        Image_2 = 5,    // (0x05),
        Image_3 = 6,    // (0x06),
        Image_4 = 7,    // (0x07),
    }

    // 220730 media info for pdf
    public enum enum_Output_Media
    {
        /// <summary>
        /// Each value is a distinct bit, so media can be combined. For example, Excel | PDF is 5,
        /// and AND-ing that with PDF (4) gives 4, showing PDF is set.
        /// </summary>
        Excel = 1,     // 2^0
        Word = 2,      // 2^1
        PDF = 4,       // 2^2
        DXF = 8,       // 2^3
    }

    public enum enum_Output_Node
    {
        /// <summary>
        /// Values are spaced in tens by group, with related entries numbered consecutively inside a
        /// group: the wiring variants take 50 to 54 and the two lists take 60 and 61.
        /// </summary>
        VRF_system = 10, 
        Material_list = 20,
        Address_list = 30,
        Wiring = 50,
        RefriTrans = 51,
        RefriPower = 52,
        RefriTransPower = 53,
        WiringVRF = 54,        // 12device
        RC_List = 60,
        UnitList = 61,
        VRF_Network = 70,
    }

    // 220623 Future Mask - Product LineUp
    public enum enum_Output_Series
    {
        /// <summary>
        /// Each value is a single bit from 0x01 to 0x10, so several series fit in one mask.
        /// </summary>
        V2 = (0x01),
        FM = (0x02),
        ML = (0x04),
        SN = (0x08),
        J  = (0x10),
    }

    public enum enum_VRF_RefKey
    {
        /// <summary>
        /// Every key is given an explicit value, so adding a key elsewhere in the list does not
        /// renumber the others.
        /// </summary>
        None                        = 0,
        RadioButtonReg              = 1,
        ComboBox1st                 = 2,
        ComboBox2nd                 = 3,
        ComboBox3rd                 = 4,
        ReferenceNC                 = 5,             // 220623 Future Mask - reference NC address

        SignalAmpAutoAddress        = 6,             // option information of SignalAmpAutoAddressing
        SignalAmpSortMode           = 7,             // option information of SignalAmpAutoAddressing
        SignalAmpMsgFlag            = 8,             // option information of SignalAmpAutoAddressing
        SignalAmpNotAdd             = 9,             // option information of SignalAmpAutoAddressing
    }

    // 2020-02-14 added
    public enum enum_CtrlSetPattern
    {
        /// <summary>
        /// None is 0, and System, TouchCentral and GroupRC follow as 1, 2 and 3.
        /// </summary>
        None = 0,

        System,                     // VRF SYSTEM
        TouchCentral,               // Touch + CENTRAL
        GroupRC,                    // GROUP RC
    }

    // 2020-02-18 created
    // - For DXF
    public enum enum_DXF_Kind
    {
        /// <summary>
        /// Values start at 1, so the default value 0 is not a named kind.
        /// </summary>
        no_CRC   = 1,
        with_CRC = 2,
    };

    public enum enum_DXF_ItemKind
    {
        /// <summary>
        /// Members count up implicitly from 0, and the trailing comments mark positions 0, 7, 14
        /// and 19. Any insertion moves every later number and leaves those marks stale.
        /// </summary>
        Bitmap,         // 0  
        Outdoor,
        Indoor,
        PipeLine,
        SP,
        Header,
        Rectangle,
        Text,           // 7
        Transmission,
        Power,
        PipeDash,
        IndoorDash,
        Controller,
        WideLine,
        ColorText,              // 14
        NetConv, 
        Arc, 
        Ellipse,
        Polygon,
        Outdr_UName,            // 19 
    };

    public enum enum_DXF_color 
    {
        /// <summary>
        /// Every number is set explicitly rather than counted by position, including the jump from
        /// 10 to 40 for orange.
        /// </summary>
        red     = 1,
        yellow  = 2,
        green   = 3,  
        cyan    = 4,
        blue    = 5,
        magenta = 6,
        white   = 7,
        dark_gray   = 8,
        light_gray  = 9,
        black   = 10,
        orange  = 40,
    };

    //  - enum : enum_TransMissoin
    public enum enum_TransMission
    {
        //0x00, 0x01 : Normal(0) - Outdoor, Indoor
        Outdoor_Normal = 0,             // 0
        /// <summary>
        /// Members come in Normal/Error pairs starting at 0, so each Normal value is even and its
        /// Error partner is one higher. Value / 2 gives the pair index and value % 2 gives 1 for
        /// errors. For example, Syscon_Error is 13, and 13 / 2 = 6, the same as Syscon_Normal (12 /
        /// 2).
        /// </summary>
        Outdoor_Error,                  // 1

        Indoor_Normal,                  // 2
        Indoor_Error,                   // 3

        //0x04, 0x05, 0x06, 0x07 : Normal(1) - Room Boudary 1, 4
        RB1_Normal,                     // 4
        RB1_Error,                      // 5

        RB4_Normal,                     // 6
        RB4_Error,                      // 7 

        // Net Converter, Signal Amplifier
        Network_Normal,                 // 8
        Network_Error,                  // 9

        SigAmp_Normal,                  // 10
        SigAmp_Error,                   // 11

        // Controllers, Syscon, SysconL ...
        Syscon_Normal,                  // 12
        Syscon_Error,                    // 13 

        SysconL_Normal,                 // 14
        SysconL_Error,                  // 15
        
        GroupRC_Normal,                 // 16
        GroupRC_Error,                  // 17

        Touch_Normal,                   // 18
        Touch_Error,                    // 19 

        Central_Normal,                 // 20
        Central_Error,                  // 21

        Modbus_Normal,                  // 22
        Modbus_Error,                   // 23

        BACnet_Normal,                  // 24
        BACnet_Error,                   // 25
    };

    public enum enm_Piping            { mm, inch };

    public enum enum_Dev_Prefix 
    {
        /// <summary>
        /// VRF is 1 and the rest count up from there: Sc is 2, Tp is 4, Nc is 7, Mdbs is 11 and SF
        /// is 13.
        /// </summary>
        VRF= 1,
        Sc, Scl, Tp, 
        Cet, Grp, 
        Nc, Ncv, 
        Lon, Bac, Mdbs,
        SA, SF,
    };

    // 2020-01-10 구역별 Preference
    // 2020-04-03 Image Folder Path 항목 추가
    public enum enm_PrefGroup
    {
        /// <summary>
        /// Temperature starts at 1, and the implicit members count up to OAU at 19. The explicit
        /// values 21, 22 and 24 for Hexc_Volume, FutureUnit and AutoBackup leave 20 and 23 unused.
        /// </summary>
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
        District,       // 16
        InOut_Folder,
        Press, 
        OAU,    
        Hexc_Volume = 21,
        FutureUnit = 22,
        AutoBackup = 24,
    }

    public enum enm_Language
    {
        /// <summary>
        /// Every value is explicit and they run from 0 to 29 without gaps, with reserve3 and
        /// reserve4 holding 28 and 29.
        /// </summary>
        English = 0,
        German = 1,
        Spanish = 2,
        French = 3,
        Chinese = 4,
        Poland = 5,
        Russia = 6,
        Italy = 7,
        Portugal = 8, 
        Greece = 9,
        Hungary = 10,
        Turkey = 11,
        Dutch = 12, 
        Japanese = 13, 
        Czech = 14,
        Croatian = 15,
        Estonian = 16,
        Hebro = 17, 
        Swedish = 18,
        Finish = 19, 
        Norwegian = 20, 
        Slovenian = 21,
        Slovakian = 22, 
        Romania = 23,
        Serbia = 24, 
        Bulgarian = 25, 
        English_US = 26,
        Taiwan = 27, 
        reserve3 = 28, 
        reserve4 = 29,
    }
    /// <summary>
    /// Each of these small unit enums starts at 0, so the first unit listed is the default of an
    /// unset field.
    /// </summary>
    public enum enm_Temperature         { C, F };
    public enum enm_Length              { m, ft };
    public enum enm_Weight              { kg, lbs };
    public enum enm_Press               { Pa, WG };
    public enum eum_Amp                 { A };
    public enum eum_Sound               { db };
    public enum eum_Volume              { cm3, in3 };
    public enum eum_DWBT                { DBT, BDT };

    public enum enm_MaterialKind
    {
        /// <summary>
        /// Values are explicit and not contiguous: 1, 2 and 3, then 13 (0x0D) and 14 (0x0E).
        /// </summary>
        Outdoor     = 0x01,
        Indoor      = 0x02,
        Controller  = 0x03,
        BranchBox   = 0x0D,
        RbUnit      = 0x0E,
    }

    // 2020-04-24 added
    public enum enum_wiring_format
    {
        /// <summary>
        /// Values start at 1, so 0 is not a named format.
        /// </summary>
        each_power = 1, 
        total_power, 
    }

    // 2020-04-24 added
    public enum enum_WireType
    {
        /// <summary>
        /// type_A is 1, so type_B is 2 and type_C is 3, and 0 has no name.
        /// </summary>
        type_A = 1, 
        type_B, 
        type_C, 
    }

    // 2020-04-24 added
    public enum enm_RbType
    {
        /// <summary>
        /// non is -1, so the default value 0 is single, and a field left unset reads as single
        /// rather than as no type.
        /// </summary>
        non = -1, 
        single = 0,
        cooling,
        multi,
    };

    // 2020-04-24 added
    public enum enm_SPInfo
    {
        /// <summary>
        /// Values grow by factors of ten (1, 10 and 100) rather than by one.
        /// </summary>
        SP = 1,
        RB_Unit = 10,
        DX_Kit = 100,
    };

    // 2020-05-29 created
    public enum enm_Series
    {
        /// <summary>
        /// These are positions from 0, not the bit values enum_Output_Series gives the same names.
        /// A cast between the two enums changes the member: J is 1 here, and 1 cast to
        /// enum_Output_Series is V2.
        /// </summary>
        V2 = 0, 
        J, 
        FM, 
        ML, 
        SN, 
    };

}
