using System;
using System.Windows.Forms;
using System.Data.SqlClient;


using System.Resources;
using Inst_Const.Modure;
using System.Drawing;


namespace Inst_Const
{
    /// <summary>
    /// This is a value type, so copies do not share changes. The string fields start as null, not
    /// as empty strings.
    /// </summary>
    public struct _IndrInfo
    {
        /// <summary>
        /// INDR 表示番号
        /// </summary>
        public int index;

        /// <summary>
        /// INDR 制御器機能 indrindex
        /// </summary>
        public string INDR_Index;

        /// <summary>
        /// 表示名
        /// </summary>
        public string text;

        /// <summary>
        /// INDR ユニット名称
        /// </summary>
        public string IndoorName;

        /// <summary>
        /// 備考エリア
        /// </summary>
        public String Commen;

        /// <summary>
        /// Indoor Machine Model
        /// </summary>
        public String INDR_Model;
    }

    /// <summary>
    /// アイコンの表示位置大きさ情報
    /// </summary>
    public struct _HeaderPosInfo
    {
        public System.Drawing.Image HdrImg;

        public float X;

        public float Y;

        public float width;

        public float height;
    }

    /// <summary>
    /// 冷媒配管長算出式対応 屋内機情報
    /// </summary>
    public struct _TtlIndrModelCD
    {
        /// <summary>
        ///  冷媒配管長算出式用屋内機Index情報
        /// </summary>
        public double Ver;

        /// <summary>
        /// 冷媒配管長算出式用屋内機総表現用型格情報
        /// </summary>
        public double Hol;

        /// <summary>
        /// リモコン高低差出力配管
        /// 垂直配管 冷え根算出式用屋内機Index情報および冷媒配管長算出式用屋内機Index情報
        /// 0:屋内機等価配管、リモコン高低差なし		
        /// 1:屋内機等価配管、　　　　　リモコン高低差あり	
        /// 
        /// </summary>
        public int Ver_piping;

        /// <summary>
        /// リモコン高低差出力配管
        /// 水平配管 冷え根算出式用屋内機Index情報および冷媒配管長算出式用屋内機Index情報
        ///  0:屋内機等価配管、リモコン高低差なし		
        ///  1:屋内機等価配管、　　　　　リモコン高低差あり	
        /// </summary>
        public int Hol_piping;
    }

    /// <summary>
    /// 名称規約用パイプ径
    /// </summary>
    public struct _PipeDia
    {
        /// <summary>
        /// 名称規約用親機型格      SP
        /// </summary>
        public string SP_Model;

        /// <summary>
        ///                         L
        /// </summary>
        public string Dia_Liquid;

        /// <summary>
        ///                         G
        /// </summary>
        public string Dia_Gas;

        /// <summary>
        ///                         XL
        /// </summary>
        public string Dia_Discharge;

        /// <summary>
        ///                         パイプサイズ出力時Ｘ位置
        /// </summary>
        public int X;

        /// <summary>
        ///                         パイプサイズ出力時Ｙ位置
        /// </summary>
        public int Y;

        /// <summary>
        ///                         パイプサイズ出力時配管タイプ
        /// </summary>
        public string PpType;

        /// <summary>
        /// 倍率
        /// </summary>
        public double Th_Magnification;
    }

    /// <summary>
    /// kit用管径情報
    /// </summary>
    public struct _DxKitInfo
    {
        /// <summary>
        /// 対象室内機情報
        /// </summary>
        public int IndrIdx;

        /// <summary>
        /// 親機情報
        /// SP or kit or RBユニット
        /// </summary>
        public int SPInfo;

        /// <summary>
        /// 管径
        /// </summary>
        public _PipeDia[] PipeDia;

        /// <summary>
        /// 総型格情報
        /// </summary>
        public _TtlIndrModelCD TtlModelCD;

        /// <summary>
        /// 配管長
        /// </summary>
        public string PCLength;       // 配管長
    }

    /// <summary>
    /// 配管図ビットマップ
    /// </summary>
    /// <remarks>
    /// （参考）
    /// 接続不良など用 MainForm & CtrlForm
    /// 配管CADデータ用   HouselForm & 配管CADデータ作成工程
    /// </remarks>
    public struct _PipingBitMap
    {
        /// <summary>
        /// 対象室外機情報
        /// </summary>
        public int Outdr_Index;

        /// <summary>
        /// System名
        /// </summary>
        public string Series;

        /// <summary>
        /// 配管CADデータ文字列:System名解析用
        /// </summary>
        public string Outdr_UName;

        /// <summary>
        /// パイピング図ファイル名
        /// </summary>
        public string FileName;

        /// <summary>
        /// 配管CADデータ作成状態
        /// 0 配管CADデータ未作成
        /// 1 配管CADデータ作成中
        /// 2 配管CADデータ完了
        /// 3 NGコード表示
        /// </summary>
        public int Status;

        /// <summary>
        /// 配管CADデータ作成成功判定フラグ 
        /// </summary>
        /// <remarks>
        /// 配管データ作成管理情報
        /// 配管CADデータ作成状態と配管CADデータ作成判定はすべてこちらの値を利用すること。
        /// </remarks>
        public bool SlmSuccess;

        /// <summary>
        /// 表示文字列
        /// </summary>
        public string Msg;
    }

    #region Outputベース

    /// <summary>
    /// HEXCOL素子規制情報
    /// </summary>
    public struct _HexCapa
    {
        /// <summary>
        /// 対象室外機情報
        /// </summary>
        public int Outdr_Index;

        /// <summary>
        /// 制御器下³限値
        /// </summary>
        public double HtExchng_Min;

        /// <summary>
        /// 制御器上³限値
        /// </summary>
        public double HtExchng_Max;
    }

    #endregion

    /// <summary>
    /// The numbering starts at 1, so a default value of 0 matches no named type.
    /// </summary>
    public enum enum_WireType
    {
        type_A = 1,
        type_B = 2,
        type_C = 3
    }

    /// <summary>
    /// Language列挙体
    /// </summary>
    public enum enm_Language
    {
        English = 0,
        German = 1,
        Spanish = 2,
        French = 3,
        Chinese = 4,
        Poland = 5,
        Russia  = 6,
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
        reserve4 = 29
    }

    /// <summary>
    /// Destination列挙体
    /// </summary>
    public enum enm_Destination
    {
        EuropeModel = 0,
        ChinneModel = 1,
        USAModel = 2,
        AustModel = 3,
        BrasilModel = 4,
        AsiaModel = 5,
        MdlEstModel = 6
    }

    /// <summary>
    /// Brand列挙体
    /// </summary>
    public enum enm_Brand
    {
        Pelvitia = 0,
        General = 1
    }

    /// <summary>
    /// Temperature列挙体
    /// </summary>
    public enum enm_Temperature
    {
        C = 0,
        F = 1
    }

    /// <summary>
    /// Airflow列挙体
    /// </summary>
    public enum enm_Airflow
    {
        m3_h = 0,
        m3_min = 1,
        m3_s = 2,
        l_s = 3,
        cfh = 4,
        cfm = 5,
        cfs = 6
    }

    /// <summary>
    /// Length列挙体
    /// </summary>
    public enum enm_Length
    {
        m = 0,
        ft = 1
    }

    /// <summary>
    /// Capacity列挙体
    /// </summary>
    public enum enm_Capacity
    {
        KW = 0,
        KCal_h = 1,
        BTU_h = 2,
        Ton = 3
    }

    /// <summary>
    /// Dimension列挙体
    /// </summary>
    public enum enm_Dimension
    {
        mm = 0,
        inch = 1
    }

    /// <summary>
    /// IndoorCondition列挙体
    /// 「条件定数」室内機条件	屋内機冷却能力/加熱能力規制ﾁｪｯｸで使用
    /// </summary>
    public enum enm_IndoorCondition
    {
        DBT_RH = 0,
        DBT_WBT = 1,
        WBT_RH = 2
    }

    /// <summary>
    /// Piping列挙体
    /// </summary>
    public enum enm_Piping
    {
        mm = 0,
        inch = 1
    }

    /// <summary>
    /// Weight列挙体
    /// </summary>
    public enum enm_Weight
    {
        kg = 0,
        lbs = 1
    }

    /// <summary>
    /// FlowPress列挙体
    /// </summary>
    public enum enm_FlowPress
    {
        Enable=0,
        notEnable=1
    }

    /// <summary>
    /// Press列挙体
    /// </summary>
    public enum enm_Press
    {
        Pa = 0,
        WG = 1
    }

    public enum eum_Sound
    {
        db = 0
    }

    public enum eum_Amp
    {
        A = 0
    }

    public enum enm_AFLevel
    {
        Disable = 0,
        Enable = 1
    }

    public enum eum_DWBT
    {
        DBT = 0,
        BDT = 1
    }

    public enum eum_Volume
    {
        cm3 = 0,
        in3 = 1
    }

    /// <summary>
    /// 単位設定項目
    /// </summary>
    public enum enm_Preference
    {
        enm_Language = 0,
        enm_Destination = 1,
        enm_Brand = 2,
        enm_Temperature = 3,
        enm_Airflow = 4,
        enm_Length = 5,
        enm_Capacity = 6,
        enm_Dimension = 7,
        enm_IndoorCondition = 8,
        enm_Piping = 9,
        enm_Weight = 10,
        enm_FlowPress = 11,
        enm_Press = 12,
        eum_Sound = 13,
        eum_Amp = 14,
        eum_Pct = 15,
        eum_Nos = 16,
        eum_DWBT = 17,
        eum_Power = 18,
        eum_Volume = 19
    }

    /// <summary>
    /// 設定グループ
    /// </summary>
    public enum enm_PrefGroup
    {
        Temperature = 1,
        Airflow = 2,
        Length = 3,
        Capacity = 4,
        Dimension = 5,
        IndoorCondition = 6,
        Piping = 7,
        Weight = 8,
        FlowPress = 9,
        Language = 10,
        Destination = 11,
        Brand = 12,
        OutDrInDr_Name = 13,
        Out_Folder = 14,
        e_Mail = 15,
        District = 16,
        InOut_Folder = 17,
        Press = 18,
        OAU = 19,
        Hexc_Volume = 21,
        FutureUnit = 22,
        AutoBackup = 24
    }

    /// <summary>
    /// コントロール種別
    /// </summary>
    public enum enm_Control
    {
        Label = 0,
        DataGridViewEx = 1,
        TabControl = 2,
        RadioButton = 3,
        Button = 4,
        GroupBox = 5,
        CheckBox = 6,
        Panel = 7,
        UnitLabel = 8,
        MnuBtnEx = 9,
        TabPage = 10,
        LinkLabel = 11,
        DateTimePicker = 12,
        TextBox = 50,
        NmTextBox = 51,
        ComboBox = 52,
        StatusStrip = 60,
        MenuStrip = 61,
        HScrollBar = 62,
        VScrollBar = 63,
        ToolStrip = 64,
        PictureBox = 65,
        ListView = 66,
        Evviren_ListView = 67,
        TreeView = 68,
        Evviren_TreeView = 69,
        RichTextBox = 70,
        ControllerUnit = 71,
        SplitContainer = 72,
        SplitterPanel = 73,
        ProgressBar = 74,
        IndoorPipeUnit = 75,
        IndoorWiredUnit = 76,
        RemoconUnit = 77,
        DataGridView = 78,
        BranchEquipment = 79,
        FM_ControllerUnit = 80,
        BranchBox = 81,
        TableLayoutPanel = 82,
        RBPipeUnit = 83,
        Toolbar = 84,
        Viewer = 85,
        Splitter = 86,
        ToolStripComboBoxControl = 87,
        ToolStripTextBoxControl = 88,
        TableOfContents = 89,
        TOCTree = 90,
        ToolStripContainer = 91,
        ToolStripContentPanel = 92,
        TouchSplitContainer = 93,
        SidebarView = 94,
        ThumbnailsView = 95,
        ThumbnailViewer = 96,
        TocView = 97,
        SearchPaneView = 98,
        ParametersPaneView = 99,
        SinglePageView = 100,
        MultiPageView = 101,
        ErrorPanel = 102,
        ToolStripPanel = 103,
        TouchModeToolstrip = 104,
        MainToolstrip = 105
    }

    /// <summary>
    /// 屋内機種別
    /// </summary>
    public enum enm_IndrType
    {
        /// <summary>
        /// OAUs
        /// </summary>
        OA_Unit  = 30000,

        /// <summary>
        /// kit
        /// </summary>
        DX_Kit   = 30001,

        /// <summary>
        /// kit_AOU
        /// </summary>
        DX_kit_AOU = 30002,

        /// <summary>
        /// AHU
        /// </summary>
        AH_Unit  = 30005,

        /// <summary>
        /// Future Unit
        /// </summary>
        Future_Unit = 30010
    }

    /// <summary>
    /// 屋内機マテリアル環境定数
    /// </summary>
    public enum enm_MaterialKind
    {
        /// <summary>
        /// Outdoor
        /// </summary>
        Outdoor = 1,

        /// <summary>
        /// Indoor
        /// </summary>
        Indoor = 2,

        /// <summary>
        /// Controller
        /// </summary>
        Controller = 3,

        /// <summary>
        /// BranchBox(万能分岐)
        /// </summary>
        BranchBox = 13,
                
        /// <summary>
        /// RbUnit
        /// </summary>
        RbUnit = 14

    }

    /// <summary>
    /// リモコン個数算出用構造体
    /// tagRealUnitsNos
    /// </summary>
    public struct RealUnitsNos
    {
        public double INDR_ModelCD;
        public int Nos;
    }

    /// <summary>
    /// 屋内機のパイピング図データ情報
    /// </summary>
    /// <remarks>
    /// 屋内機方向をスピードアップするため、必要な情報を取得し、保持する
    /// </remarks>
    public struct _PPLength
    {
        /// <summary>
        /// リモコン間配管長最大値
        /// </summary>
        public int Order;

        /// <summary>
        /// 親機間配管長最大値
        /// </summary>
        public double MainPP;

        /// <summary>
        /// 内外経路パイピング取出（汎用リモコン用）
        /// </summary>
        public double CrntPP;

        /// <summary>
        /// 屋内機の最大値
        /// </summary>
        public double INDR_ModelCD;
    }

    /// <summary>
    /// コントローラ結線状態出力イメージファイルパス
    /// </summary>
    public struct _CnnctNG
    {
        /// <summary>
        /// 制限NG種別
        /// </summary>
        public int NG_Kind;

        /// <summary>
        /// 屋内機Index
        /// </summary>
        public int NG_INDR_Index;

        /// <summary>
        /// リモコン間配管長NO
        /// </summary>
        public int NG_Order;

        /// <summary>
        /// リモコン間配管長NO:枝数
        /// </summary>
        public int NG_Dan;

        /// <summary>
        /// リモコン接続数
        /// </summary>
        public int NG_Nos;
    }

    /// <summary>
    /// コントローラ結線状態出力イメージファイルパス
    /// </summary>
    public struct _ArgumentInfo
    {
        /// <summary>
        /// 引数
        /// Index情報
        /// Line情報
        /// BC or File情報
        /// </summary>
        public int ArgNo;

        /// <summary>
        /// コントローラ結線状態出力イメージファイルパス
        /// </summary>
        public string Argument;
    }

    /// <summary>
    /// 室内機・室外機ファイル押下処理
    /// この時、実際は屋内機だが、汎用のため判別ができない
    /// </summary>
    public enum enm_SPInfo
    {
        /// <summary>
        /// SP
        /// </summary>
        SP = 1,

        //10で区切ることは条件定数エディタでも使用しているため
        //LoadFileDispatchで10を分離している。

        /// <summary>
        /// Remocon
        /// </summary>
        RB_Unit  = 10,

        /// <summary>
        /// kit
        /// </summary>
        DX_Kit   = 100
    }

    /// <summary>
    /// 屋内機配管タイプ
    /// </summary>
    public enum enm_RbType
    {
        /// <summary>
        /// 未接続
        /// </summary>
        non = -1,

        /// <summary>
        /// 単一
        /// </summary>
        single = 0,

        /// <summary>
        /// 冷房
        /// </summary>
        cooling = 1,

        /// <summary>
        /// 同時2分岐
        /// </summary>
        multi = 2
    }

    /// <summary>
    /// 型格表示方式定義
    /// </summary>
    public enum enm_DispNo
    {
        /// <summary>
        /// MenuForm
        /// </summary>
        Menu_Form       = 0,

        /// <summary>
        /// 屋内機
        /// </summary>
        Indoor_Form     = 1,
        /// <summary>
        /// 屋外機
        /// </summary>
        Outdoor_Form    = 2,

        /// <summary>
        /// 配管図
        /// </summary>
        Piping_Form     = 3,

        /// <summary>
        /// 結線図
        /// </summary>
        Wiring_Form     = 4,

        /// <summary>
        /// コントローラ結線図
        /// </summary>
        Controllers_Form = 5,

        /// <summary>
        /// 帳票出力
        /// </summary>
        Report_Form     = 6,

        /// <summary>
        /// ソフト情報
        /// </summary>
        About_Form      = 7,

        /// <summary>
        /// MenuFormデフォルト
        /// </summary>
        Default_Form    = 8,

        /// <summary>
        /// CADデータ出力
        /// </summary>
        DXF_Form        = 9,

        /// <summary>
        /// 数値入力フォーム
        /// </summary>
        Input_NmricForm = 10,

        /// <summary>
        /// プロジェクトフォーム
        /// </summary>
        project_Form    = 11,

        /// <summary>
        /// 出力（Excel)ボタン処理用
        /// </summary>
        /// <remarks>
        /// BooKファイル入力の出力ボタンから、Excelへのリントップ出力専用
        /// DispLis使用
        /// </remarks>
        Output_Form = 20,

        /// <summary>
        /// DxfFileModule.cs使用
        /// </summary>
        DXFFile_Form = 25,

        /// <summary>
        /// パイピング図 グルーピング対応
        /// </summary>
        ML_Outdoor_NewForm = 32,
        /// <summary>
        /// This pairs with ML_Outdoor_NewForm: one value per series, for grouped piping diagrams.
        /// </summary>
        SN_Outdoor_NewForm = 33,

        /// <summary>
        /// Porject常設ボタンからの出力
        /// </summary>
        UnitPrice_Form = 40,

        /// <summary>
        /// 見積画面
        /// </summary>
        Estimate_Form = 41,

        /// <summary>
        /// 電源線出力画面
        /// </summary>
        PowerLine_Form = 42,

        Common = 90

    }

    /// <summary>
    /// Discon is 4, which matches the discontinued slot in RemoconUnit._RCicon.
    /// </summary>
    public enum enm_ImageIcon
    {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// マニュアル
        /// </summary>
        Manual = 1,

        /// <summary>
        /// エラー情報
        /// </summary>
        Error = 2,

        /// <summary>
        /// アラーム
        /// </summary>
        Alarm = 3,

        /// <summary>
        /// 廃止
        /// </summary>
        Discon = 4,

        /// <summary>
        /// 一部処理内包
        /// </summary>
        Parcial = 5
    }

    /// <summary>
    /// ファイル名選択ダイアグラム拡張
    /// </summary>
    public enum enm_Extension
    {
        eee,
        mmm,
        ddd,
        zzz
    }

    public enum enm_Series
    {
        /// <summary>
        /// 20代
        /// </summary>
        V2 = 0,
        /// <summary>
        /// J&Kシリーズの屋外機
        /// </summary>
        J = 1,
        /// <summary>
        /// FMシリーズの屋外機
        /// </summary>
        FM = 2,

        /// <summary>
        /// MLシリーズの屋外機
        /// </summary>
        ML = 3,

        /// <summary>
        /// SNシリーズの屋外機
        /// </summary>
        SN = 4
    }

    //25/08/29 Inst Constへ報告対応 ここから
    /// <summary>
    /// 表示番号やフォルダ名を定義
    /// </summary>
    public enum enum_InstDispNo
    {
        /// <summary>
        /// Menuフォーム
        /// </summary>
        Menu_Form = 0,

        /// <summary>
        /// RC_ｼｽﾃﾑ結線図
        /// </summary>
        VRF_System = 1,

        /// <summary>
        /// SYSCON
        /// </summary>
        Controller = 2,

        /// <summary>
        /// ｽｲｯﾁﾎﾞｯｸｽ/M-NET管理機器取付図
        /// </summary>
        Etc = 3,

        View = 4,

        /// <summary>
        /// アドレス
        /// </summary>
        Address = 5,

        /// <summary>
        /// This member is marked Obsolete, so any use of it produces a compiler warning.
        /// </summary>
        [System.Obsolete("#2 未定義となるので使わない#")]
        Output = 6
    };

    /// <summary>
    /// 表示番号やフォルダ名を定義
    /// </summary>
    public enum enum_LangDispNo
    {
        /// <summary>
        /// 説明
        /// </summary>
        Base = 101,

        /// <summary>
        /// RC_ｼｽﾃﾑ結線図:単一冷房(1台)画面
        /// </summary>
        VRF_List = 110,

        /// <summary>
        /// RC_ｼｽﾃﾑ結線図:主配線系統(同時使用)画面
        /// </summary>
        VRF_Regist = 111,

        Ctrl_List = 120,

        Ctrl_Regist = 121,

        Etc_List = 130,

        Etc_Regist = 131,

        Signal_Amp = 132,

        Signal_Amp_Order = 133,

        Signal_Amp_Divide = 134,

        Address_List = 140,
        Address_Regist = 141,

        Inst_Message = 199
    };

    /// <summary>
    /// ヘルプ表示番号
    /// </summary>
    public enum enum_HelpDispNo
    {
        VRF_System = 301,
        Controller = 302,
        Etc = 303,
        Transmission = 304,
        Address = 305
    };

    /// <summary>
    /// This enum is marked as flags, but VRF_System is 0 and Address is 3, which equals Controller
    /// combined with Etc. So values cannot be combined with bitwise OR.
    /// </summary>
    [Flags]
    public enum enum_FormIndex
    {
        VRF_System = 0,

        Controller = 1,

        Etc = 2,

        Address = 3
    }

    /// <summary>
    /// VRFのﾗｼﾞｵﾎﾞﾀﾝ等の項目
    /// </summary>
    public enum enum_CtrlSetPattern
    {
        /// <summary>
        /// ラジオボタン無
        /// </summary>
        None = 0,

        /// <summary>
        /// ラジオボタン 個別設定
        /// </summary>
        SysCon = 1,

        /// <summary>
        /// ラジオボタン 一括設定
        /// </summary>
        TouchCentral = 2,

        /// <summary>
        /// ラジオボタン 無操作
        /// </summary>
        GroupRC = 3,
        
        BACnetGwH = 4
    };

    /// <summary>
    /// Grid列の番号
    /// </summary>
    public enum enum_CtrlColIndex
    {
        /// <summary>
        /// RadioButton免
        /// </summary>
        RadioButton = 0,

        /// <summary>
        /// 名称列
        /// </summary>
        Item = 1,

        /// <summary>
        /// 記号列
        /// </summary>
        Abbreviation = 2,

        /// <summary>
        /// 型格列
        /// </summary>
        Model = 3,

        /// <summary>
        /// 完了列
        /// </summary>
        Done = 4,

        /// <summary>
        /// 注意
        /// </summary>
        Caution = 5,

        /// <summary>
        /// ALL is one past the last column, so it can serve as the column count.
        /// </summary>
        ALL = 6
    };


    /// <summary>
    /// インデックス
    /// </summary>
    public enum enum_Dev_Prefix
    {
        /// <summary>
        /// 室外機
        /// </summary>
        VRF = 1,

        /// <summary>
        /// L-NET/Centralized RC
        /// </summary>
        Sc = 2,

        /// <summary>
        /// ScL
        /// </summary>
        Scl = 3,

        /// <summary>
        /// Touch Panel
        /// </summary>
        Tp = 4,

        /// <summary>
        /// Central
        /// </summary>
        Cet = 5,

        /// <summary>
        /// GroupRC
        /// </summary>
        Grp = 6,

        /// <summary>
        /// NetworkConvertor
        /// </summary>
        Nc  = 7,

        /// <summary>
        /// VRF:NetworkConvertor
        /// </summary>
        Ncv = 8,

        Lon = 9,
        Bac = 10,
        Mdbs = 11,

        /// <summary>
        /// SignalAmplifer
        /// </summary>
        SA  = 12,

        SF  = 13
    };

    /// <summary>
    /// アドレス設定対象
    /// </summary>
    public enum enum_AddressSetClass
    {
        ALL = 0,
        Outdoor = 1,
        Indoor = 2,
        RB_Unit = 3,
        NetworkConvertor = 4,
        ControllerEtc = 5,
        SignalAmp = 6
    }

    /// <summary>
    /// アドレス設定モード
    /// </summary>
    public enum enum_AddressSetMode
    {
        Clear = 0,
        Auto = 1,
        Merge = 2
    }

    /// <summary>
    /// VRF参照キー
    /// </summary>
    public enum enum_VRF_RefKey
    {
        None = 0,
        RadioButtonReg = 1,
        ComboBox1st = 2,
        ComboBox2nd = 3,
        ComboBox3rd = 4,
        ReferenceNC = 5,
        SignalAmpAutoAddress = 6,
        SignalAmpSortMode = 7,
        SignalAmpMsgFlag = 8,
        SignalAmpNotAdd = 9
    }

    /// <summary>
    /// Each device has an even value for Normal and the next odd value for Error. Error is always
    /// Normal plus 1.
    /// </summary>
    public enum enum_TransMission
    {
        Outdoor_Normal   = 0,
        Outdoor_Error    = 1,
        Indoor_Normal    = 2,
        Indoor_Error     = 3,
        RB1_Normal       = 4,
        RB1_Error        = 5,
        RB4_Normal       = 6,
        RB4_Error        = 7,
        Network_Normal   = 8,
        Network_Error    = 9,
        Signal_Normal    = 10,
        Signal_Error     = 11,
        Syscon_Normal    = 12,
        Syscon_Error     = 13,
        SysconL_Normal   = 14,
        SysconL_Error    = 15,
        GroupRC_Normal   = 16,
        GroupRC_Error    = 17,
        Touch_Normal     = 18,
        Touch_Error      = 19,
        Central_Normal   = 20,
        Central_Error    = 21,
        Modbus_Normal    = 22,
        Modbus_Error     = 23,
        BACnet_Normal    = 24,
        BACnet_Error     = 25
    }

    /// <summary>
    /// 状態
    /// </summary>
    public enum enum_Status
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal  =   0,    // 通常

        /// <summary>
        /// エラー
        /// </summary>
        Error   =   2,    // エラー
        Alarm   =   3     // 警告
    }

    /// <summary>
    /// 列挙体コントローラ用表示アイコン
    /// </summary>
    public enum enum_CtrlImage
    {
        /// <summary>
        /// 追加矢印
        /// </summary>
        Add_Button   = 0,   // Add矢印

        /// <summary>
        /// 通常イメージ
        /// </summary>
        Ctrl_Normal  = 1,  // 通常Image

        /// <summary>
        /// 廃止イメージ
        /// </summary>
        Ctrl_DisCon  = 2,  // 廃止Image

        /// <summary>
        /// 警告イメージ
        /// </summary>
        Ctrl_Alarm   = 3,   // 警告Image

        /// <summary>
        /// エラーイメージ
        /// </summary>
        Ctrl_Error   = 4,   // エラーImage

        /// <summary>
        /// リモコン通常イメージ
        /// </summary>
        RC_Normal    = 5,   // リモコン通常

        /// <summary>
        /// リモコン廃止イメージ
        /// </summary>
        RC_DisCon    = 6,   // リモコン廃止

        /// <summary>
        /// リモコン警告イメージ
        /// </summary>
        RC_Alarm     = 7,   // リモコン警告

        /// <summary>
        /// リモコンエラーイメージ
        /// </summary>
        RC_Error     = 8,   // リモコンエラー

        /// <summary>
        /// From here on, the comments in this enum give each image's state. The Error images come
        /// right after the Normal ones, with no Alarm value between them.
        /// </summary>
        VRF_Normal   = 9,   // VRF通常
        VRF_Error    = 10,   // VRFエラーImage
        Outdoor_Normal = 11,   // 室外機通常Image
        Outdoor_Error  = 12,   // 室外機エラーImage
        Indoor_Normal  = 13,   // 室内機通常Image
        Indoor_Error   = 14,   // 室内機エラーImage
        Network_Normal = 15,   // ネットワーク通常Image
        Remote_Ctrl    = 16   // リモコン登録
    }

    /// <summary>
    /// These are grouped in threes per device: Normal, Alarm, Error. Normal is always a multiple of
    /// 3.
    /// </summary>
    public enum enum_VRF_Image
    {
        VRF_Normal = 0,    // VRF通常
        VRF_Alarm = 1,    //VRF警告
        VRF_Error = 2,    // VRFエラーImage
        Outdoor_Normal = 3,    // 室外機通常Image
        Outdoor_Alarm = 4,    // 室外機警告Image
        Outdoor_Error = 5,    // 室外機エラーImage
        Indoor_Normal = 6,    // 室内機通常Image
        Indoor_Alarm = 7,    // 室内機警告Image
        Indoor_Error = 8,    // 室内機エラーImage
        Network_Normal = 9,    // ネットワーク通常Image
        Network_Alarm = 10,    // ネットワーク警告Image
        Network_Error = 11,    // ネットワークエラーImage
    }

    public enum enum_NGCtrlKind
    {
        /// <summary>
        /// None takes the implicit value 0. The rest are numbered in declaration order, so new
        /// members should go at the end.
        /// </summary>
        None,
        /// <summary>
        /// リモコン 一覧表示Gird
        /// </summary>
        IndoorType,

        /// <summary>
        /// コントローラNaG確認 共通定数値
        /// </summary>
        OutdoorType,


        IndoorModel,
        OutdoorModel,

        /// <summary>
        /// W.Bのヘッダ
        /// </summary>
        Option,

        Remote_Ctrl,
        Controller
    }

    /// <summary>
    /// エラーメッセージ種別
    /// </summary>
    public enum ErrorMessageType
    {
        MultiRunError = 0,
        Exception = 1,
        DBConnectError = 2,
        NotIntegerError = 3,
        DecimalPointError = 4,
        HiLowLimitError = 5,
        CompulsoryError = 6,
        CapaCompulsoryError = 7,
        FormatError = 8,
        noInputError = 9,
        ReadFileError = 10,
        NotExistProgram = 11,
        OutputFail = 12,
        NoFileName = 13,
        NoPathName = 14,
        NoWordProgram = 15,
        OutdrCapaInsufficient = 16,
        PipeLengthNotInput = 17,
        IndrCapaInsufficient = 18,
        OuterHeatingTempLower = 19,
        EmptyInputValue = 20,
        FormatNotCorrect = 21,
        tooLargeInputdigits = 22,
        ReadFileInvalid = 23,
        NotExistFile = 24,
        ReadDataVersion = 25,
        NoCopyIncDiscon = 26,
        noSelectError = 27,
        notHeaderFile = 28,
        noOutputdata = 29,
        notselectType = 30,
        notselectModel = 31,
        PipingError = 32,
        HiLowLimitErrorTemp = 33
    }

    /// <summary>
    /// 確認メッセージ種別
    /// </summary>
    public enum MessageType
    {
        FileRewritten = 0,
        SaveProcessing = 1,
        ResetPipeLength = 2,
        MakePath = 3,
        AreYouSure = 4,
        IndrDisconDoConntinue = 5,
        OntdrDiscon = 6,
        OntdrDisconDefault = 7,
        ChangeUserPos = 8,
        ChangeInputType = 9,
        PrjDataChange = 10,
        ShiftPiping = 11
    }



    //25/08/29 Inst Constへ報告対応 ここまで
}
