/*
 * Named constants used across the drawing module for process steps, sheet and shape kinds,
 * colours, zoom steps, wiring kinds, tree-view items and other settings, plus one small struct
 * that carries remote-controller unit data. Most enums give explicit starting values and let later
 * members count up by one, so adding a member in the middle shifts every value after it.
 */
namespace Inst_Draw.Module
{
    /// <summary>
    /// プロセス(設置／配管／配線(Trans)／配線(Power))
    /// </summary>
    public enum enum_Process
    {
        /// <summary>
        /// The values run 0 to 3 with no gaps, so a value in that range casts straight to a member.
        /// </summary>
        Disposition = 0,
        Piping = 1,
        WiringTrans = 2,
        WiringPower = 3
    }

    /// <summary>
    /// シートプロパティ (1=描画／2=ナビ)
    /// </summary>
    public enum enum_PictureType
    {
        /// <summary>
        /// There is no member at 0, so an unset enum_PictureType field holds 0, which matches no
        /// member.
        /// </summary>
        Draw = 1,
        Navi = 2
    }

    /// <summary>
    /// 図形種類 (1=Rectangle／2=Circle／3=Round)
    /// </summary>
    public enum enum_Symbol
    {
        /// <summary>
        /// The values run from 1 to 8, with Triangle at 8, and 0 is not a member.
        /// </summary>
        Rectangle = 1,
        Circle = 2,
        Round = 3,
        Rb1 = 4,
        Rb4 = 5,
        Header6 = 6,
        Header8 = 7,
        Triangle = 8
    }

    /// <summary>
    /// プロパティ規定 (1=フィル／2=枠線)
    /// </summary>
    public enum enum_PropertyType
    {
        Fill = 1,
        Frame = 2
    }

    /// <summary>
    /// 色塗りの種類
    /// </summary>
    public enum enum_Pen_color
    {
        /// <summary>
        /// The values count up from 0 by position, ending at Transparent = 29, so Black is 20 and
        /// Piping is 21.
        /// </summary>
        Salmon = 0,
        SandyBrown,
        LightYellow,
        PaleGreen,
        Cyan,
        Pink,
        White,
        Red,
        Orange,
        Yellow,
        Lime,
        Blue,
        Magenta,
        Gray,
        Brown,
        Chocolate,
        GoldenRod,
        Green,
        Navy,
        DarkViolet,
        Black,
        Piping,
        Transmission,
        Power,
        TransPower,
        RCLine,
        Outdoor,
        Refrigerant,
        Symbol,
        Transparent
    }

    /// <summary>
    /// ステータス
    /// </summary>
    public enum enum_Status
    {
        Normal = 0,
        /// <summary>
        /// The value 1 is skipped, so casting 1 to enum_Status gives a value with no name.
        /// </summary>
        Error = 2,
        Alarm = 3
    }

    /// <summary>
    /// ズーム率
    /// </summary>
    public enum enum_Zoom_Ratio
    {
        /// <summary>
        /// The values are positions from 0 to 11, not percentages, so Ratio_100 is 5 and Ratio_500
        /// is 11.
        /// </summary>
        Ratio_10 = 0,
        Ratio_25,
        Ratio_50,
        Ratio_675,
        Ratio_75,
        Ratio_100,
        Ratio_125,
        Ratio_150,
        Ratio_200,
        Ratio_300,
        Ratio_400,
        Ratio_500
    }

    /// <summary>
    /// 分岐配管種類
    /// </summary>
    public enum enum_PipeSize
    {
        /// <summary>
        /// The values count up from 1, so Size_F is 6.
        /// </summary>
        Size_A = 1,
        Size_B,
        Size_C,
        Size_D,
        Size_E,
        Size_F
    }

    /// <summary>
    /// 配線種別
    /// </summary>
    public enum enum_WireType
    {
        type_A = 1,
        type_B,
        type_C
    }

    /// <summary>
    /// テキスト挿入基点
    /// </summary>
    public enum enum_Text_Mode
    {
        /// <summary>
        /// The values run from 1 to 9, top row first and left to right within each row, so
        /// Center_Center is 5.
        /// </summary>
        Top_Left = 1,
        Top_Center,
        Top_Right,
        Center_Left,
        Center_Center,
        Center_Right,
        Under_Left,
        Under_Center,
        Under_Right
    }

    /// <summary>
    /// シート分割
    /// </summary>
    public enum enum_Separation
    {
        Outdoor = 1,
        First_Pipes_3,
        Pipes_3,
        First_Pipes_2,
        Pipes_2
    }


    public enum eum_Amp
    {
        A = 0
    }

    public enum eum_DWBT
    {
        /// <summary>
        /// The values are implicit, so BDT is 1.
        /// </summary>
        DBT = 0,
        BDT,
    }

    public enum eum_Volume
    {
        cm3 = 0,
        in3
    }

    public enum eum_Sound
    {
        db = 0
    }
    

    /// <summary>
    /// 自動配管仕様
    /// </summary>
    public enum enum_SA_Auto
    {
        Outdoor = 0,
        CountLength
    }

    public enum enum_VRF_Image
    {
        /// <summary>
        /// The images come in groups of three in Normal, Alarm, Error order, which differs from
        /// enum_Status (Error = 2, Alarm = 3), so a direct cast between the two does not line up.
        /// </summary>
        VRF_Normal = 0,
        VRF_Alarm,
        VRF_Error,
        Outdoor_Normal,
        Outdoor_Alarm,
        Outdoor_Error,
        Indoor_Normal,
        Indoor_Alarm,
        Indoor_Error,
        Network_Normal,
        Network_Alarm,
        Network_Error,
    }

    public enum enum_TextBoxStatus
    {
        Off = 0,
        TextBox,
        Move,
        Pause,
    }
    
    public enum enum_WiringKind
    {
        /// <summary>
        /// None is 0, the default value of a field of this type, and the values count up to
        /// Multi_J4 = 27.
        /// </summary>
        None = 0,
        Transmission,        
        Power,
        TransPower,
        RC,
        Outdoor,
        OtherOutdoor,
        Network,
        Multi_A,
        Multi_B,
        Multi_C,
        Multi_D,
        Multi_E,
        Multi_F,
        Multi8_O1,
        Multi8_B1,
        Multi8_B2,
        Multi8_C1,
        Multi8_I1,
        Multi8_I2,
        Multi8_I3,
        PowerSupply_1,
        PowerSupply_2,
        Multi_J,
        Multi_J1,
        Multi_J2,
        Multi_J3,
        Multi_J4,
    }

    public enum enum_VRF_RefKey
    {
        /// <summary>
        /// None is 0, so the default value of a field of this type is None.
        /// </summary>
        None = 0,
        RadioButtonReg,
        ComboBox1st,
        ComboBox2nd,
        ComboBox3rd,
        ReferenceNC,
        SignalAmpAutoAddress,
        SignalAmpSortMode,
        SignalAmpMsgFlag
    }

    public enum enum_TreeViewItem
    {
        /// <summary>
        /// The values run from 1 (Outdoor) to 11 (Future), so 0 is not a member.
        /// </summary>
        Outdoor = 1,
        Indoor,
        RB_Unit,
        Controller,
        NW_Convertor,
        DXK_Indoor,
        DXK_EEV,
        DXK_Sep,
        DXK_Ctrl,
        AirHandUnit,
        Future,
    }

    public enum enum_wiring_format
    {
        each_power = 1,
        total_power = 2
    }

    /// <summary>
    /// Being a struct, assigning it copies all five fields, and both string fields are null until
    /// they are set.
    /// </summary>
    public struct structRCUnit
    {
        public string Text; //Unit, Zone
        public int index; //Unit: Outdoor番地, Zone: Unit番地
        public int subindex; //Unit: RBユニット番地, Zone: Indoor番地
        public int RCType; //RBユニット: RC-Power or RC-Signal, Zone: Master Rc or Slave RC
        public string RCTypeName;
    }
}
