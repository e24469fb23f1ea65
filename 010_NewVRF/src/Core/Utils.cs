using System;
using System.Collections.Generic;
using System.Data;

namespace NewVRF
{
    /// <summary>
    /// The design program's shared state (the project's tables and the current rows, the
    /// arguments the program was started with, file names) and the helpers every screen uses.
    /// All members are static; NewVRF.Modure.Utils reaches the same members.
    /// </summary>
    public partial class Utils
    {
        #region 起動・状態
        /// <summary>Which program of the suite runs (Consts.E_PRJ_KIND).</summary>
        public static int _PrjKind = 0;
        /// <summary>Start state (Consts.E_STATUS); above 0 the menu asks about saving on exit.</summary>
        public static int _Status = 0;
        /// <summary>How the menu was left: 1 back to the launcher, 2 on to the output program.</summary>
        public static int _Exit = 0;
        /// <summary>The data folder handed on from the launcher.</summary>
        public static string _argFolder = "";
        /// <summary>The series being designed (enm_Series name).</summary>
        public static string _Series = "";
        public static string _Refrigerant = "";
        public static string _RefrigR32 = "R32";
        public static bool _CntrlrOnly = false;
        public static bool _ChangePreference = false;
        public static bool _DoingFlg = false;
        public static bool _CloseFlg = false;
        public static int _NewPrjct = 0;
        public static string _DataVersion = "";
        public static string _PrjFullPath = "";
        public static int _ArgOutdrType = 0;
        /// <summary>State of the menu buttons (0: not available yet, 1: available).</summary>
        public static int[] _displayStatus = new int[10];
        public static int _frmWidth = 1280;
        public static int _frmHeight = 1024;
        /// <summary>Ticks of the base form's countdown timer.</summary>
        public static int _tmrBsCntr = 60;
        public static int _whichClicked = 0;
        public static int _RiseFlag = 0;
        public static int _tmpIntVal = 0;
        /// <summary>
        /// The piping (3) and wiring (4) screens of a series whose program has its own, shown by Base_Form
        /// for those screens, and what Base_Form runs on leaving a screen (VRF_J's start sets
        /// them); null: NewVRF's screens.
        /// </summary>
        public static Func<System.Windows.Forms.Form> _PipingScreen, _WiringScreen;
        public static Action<System.Windows.Forms.Form> _ScreenClosing;
        #endregion

        #region エラー
        public static int _errorIndex = 0;
        public static string _errorMessage = "";
        public static int _RbvcntPortLimit = 0;
        public static bool _SlmSuccess = false;
        #endregion

        #region プロジェクトデータ
        public static DataTable _dtPrefernce = null;
        public static DataTable _dtStdUnit = null;
        public static DataTable _dtUserDefault = null;
        public static DataTable _dtUserdefault_Power = null;
        public static DataTable _dtUserdefault_TtlPower = null;
        public static DataTable _dtUserOption = null;
        public static DataTable _dtProject = null;
        public static DataTable _dtProject_Power = null;
        public static DataTable _dtProject_TtlPower = null;
        public static DataTable _dtControllers = null;
        public static DataTable _dtLanguage = null;
        public static DataTable _dtNetwork = null;
        public static DataTable _dtNetworkDetail = null;
        public static DataTable _dtDispItem = null;
        public static DataTable _dtIndrOption = null;
        public static DataTable _dtOutdrOption = null;
        public static DataTable _dtIndrPipeDX = null;
        /// <summary>Outdoor units (Tables[0]) and their connections (Tables[1]).</summary>
        public static DataSet _dstOutdoor = new DataSet();
        /// <summary>Indoor units (Tables[0]) and their options (Tables[1]).</summary>
        public static DataSet _dstIndoor = new DataSet();
        public static DataRow _dtRowOutdoor = null;
        public static DataRow _dtRowIndoor = null;
        /// <summary>The outdoor row's B pipe sizes (branch to the first separation tube).</summary>
        public static DataRow _dtR_PipeB = null;
        public static List<_HexCapa> _HtExchCapa = new List<_HexCapa>();
        #endregion

        #region 元に戻す(Indoor_DelInsrt_Form)
        public static DataRow _undodtr_OutDoor = null;
        public static DataTable _undodt_Indoor = null;
        public static DataTable _undodt_Connect = null;
        public static DataTable _undodt_RbConnect = null;
        public static DataTable _undodt_OutdoorPP = null;
        public static DataTable _undodt_IndoorPP = null;
        public static DataTable _undodt_IndoorPPDx = null;
        public static DataTable _undodt_RcGroup = null;
        #endregion

        #region 乾湿球(ML,SN)
        public static string _DW_Series = "";
        public static string _DW_OutDR_Model = "";
        public static string _DW_HC_Kind = "";
        #endregion

        #region 能力テーブル名
        public static string _Indoor_TCCapa = "";
        public static string _Indoor_HCCapa = "";
        public static string _Outdoor_TCCapa = "";
        public static string _Outdoor_HCCapa = "";
        #endregion

        #region 配管
        /// <summary>Pipe length from the outdoor unit to the first separation tube.</summary>
        public static double _First_Lngth = 0;
        /// <summary>Length unit the pipe lengths were entered in (enm_Length).</summary>
        public static int _LngthUnitChange = 0;
        /// <summary>Sample text to measure the width of a pipe length label: the widest label of the length unit set (300.0m, 979-15/16ft).</summary>
        public static string _ppLngth => ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dtPrefernce.Rows[0]["Length"].ToString()) == 0 ? "000.0m" : "000-00/00ft";
        /// <summary>Distance outdoor to indoor per "model:index" (J5L rule).</summary>
        public static Dictionary<string, double> OutdrAndIndrDistances_J5L = new Dictionary<string, double>();
        public static double pd_PipeBGas = 0;
        public static double pd_PipeBLiquid = 0;
        public static double pd_PipeBDsc = 0;
        public static double pd_PipeB_Th_Magnification = 0;
        public static string ps_PipeBGas = "";
        public static string ps_PipeBLiquid = "";
        public static string ps_PipeBDsc = "";
        public static string ps_PipeBGas_ft = "";
        public static string ps_PipeBLiquid_ft = "";
        public static string ps_PipeBDsc_ft = "";
        #endregion

        #region 固定値
        /// <summary>Database file names (without .mdb), indexed by the preference Destination.</summary>
        public static string[] _MDBName = { "VRF_EU", "VRF_CN", "VRF_US", "VRF_AU", "VRF_BR", "VRF_AS", "VRF_ME" };
        public static string _Mltmdb_Prefix = "MLT_";
        public static string _Instmdb_Prefix = "INST_";
        /// <summary>Database kind per series, in enm_Series order (0: VRF, 1: Mlt).</summary>
        public static int[] _MdbKind = { 0, 0, 1, 1, 1 };
        /// <summary>Preference column names, indexed by enm_Preference.</summary>
        public static string[] _strPref = {
            "Language", "Destination", "Brand", "Temperature", "Airflow", "Length", "Capacity",
            "Dimension", "IndoorCondition", "Piping", "Weight", "FlowPress", "Press", "Sound",
            "Amp", "Pct", "Nos", "DWBT", "Power", "Volume", "Altitude", "AshraeUse" };
        /// <summary>Temperature unit texts, indexed by the preference Temperature.</summary>
        public static string[] _Unit_temp = { "°C", "°F" };
        /// <summary>File extensions of the data files, indexed by enm_Extension.</summary>
        public static string[] _extension = { "eee", "mmm", "ddd", "zzz" };
        /// <summary>Auto backup interval in minutes, indexed by the preference AutoBackup (0: off).</summary>
        public static int[] _BkupIntrval = { 0, 5, 10, 15, 30, 60 };
        /// <summary>Display items left out of the lumping list (added as ItemNo + 1000).</summary>
        public static int[] _ExcptItms = { };
        /// <summary>Indoor models (name prefix) that use R18.</summary>
        public static string[] _IndrR18 = { };
        public static string _FglExtention = "fgl";
        public static string _BasicInfo = "BasicInfo";
        public static string _BackUpFile = "Backup.fgl";
        public static string _HistoryXML = "History.xml";
        public static string _LocalHistoryXML = "LocalHistory.xml";
        public static string _LatestHistoryXML = "LatestHistory.xml";
        public static string _StdLanguageXml = "StdLanguage.xml";
        public static string _StdLangDiffXml = "StdLanguageDiff.xml";
        public static string _StdLangDiffCntryXml = "StdLanguageDiffCountry.xml";
        public static string _UOptionFile = "UserOption.xml";
        public static string _MenteFile = "Maintenance.xml";
        public static string _HikakuName = "Hikaku";
        public static string _HikakuHostFile = "Hikaku.xml";
        public static string _TmpMdb = "TmpMdb";
        public static string _InstFldr = "Inst";
        public static string _VRF_FTP = "VRF_FTP.exe";
        public static string _FTPArg = "FTP_Arg.xml";
        public static string _FAQ_file = "FAQ.pdf";
        public static string _Header_Rtf = "Header.rtf";
        public static string _HeaderBlank_Rtf = "Header_Blank.rtf";
        public static string _HdrGeneral_Rtf = "Header_General.rtf";
        public static string _HdrPelvitia_Rtf = "Header_Pelvitia.rtf";
        public static string _HostPath = "/";
        public static string _Userid = "";
        public static string _Pass = "";
        public static bool _ssl = false;
        public static string _NA = "N/A";
        public static string _NO = "-";
        /// <summary>Rows added at a time to an input list.</summary>
        public static int _AddRow = 10;
        /// <summary>First image index of the indoor icons in the tree's image list.</summary>
        public static int _IndrImgStrtIdx = 10;
        #endregion

        #region 列挙
        public enum BRAND { BRILANIX = 0, DRARIVIA }
        public enum BrandKind { Pelvitia = 0, XP }
        public enum enmBrandID { Pelvitia = 0, GeneralXPUMY }
        public enum PIPING { MM = 0, INCH }
        /// <summary>Log levels of the messages (as ClsSTC_LOG.STC_LOG takes them).</summary>
        public static class COMMON_MSG
        {
            public const int ERROR = 1;
            public const int WARNING = 2;
            public const int MESSAGE = 3;
            public const int DETAIL = 4;
        }
        public enum enmMDB_Kind { VRF = 0, MLT, INST }
        public enum enmPadLen { UnitCode = 2 }
        /// <summary>Which list an estimate line comes from.</summary>
        public enum EnmEstimateKind { MaterialCode = 0, OutdoorUnit, Controller, IndoorUnit }
        /// <summary>Material_Kind of T_MaterialDetail (1 to 3 as enm_MaterialKind, 6 and 7 the
        /// options, 14 the RB unit as enm_MaterialKind.RbUnit).</summary>
        public enum EnmMaterialID
        {
            Outdoor = 1,
            Indoor = 2,
            Controller = 3,
            Unit = 4,
            OutdoorUnit = 5,
            Option = 6,
            OutdoorOption = 7,
            Header = 8,
            Refrig = 9,
            DECAnchor = 10,
            OutdoorTubeModel = 11,
            MultiAddD = 12,
            BranchBox = 13,
            RBUnit = 14,
            RBOption = 15,
            MultiAddP = 16,
        }
        public enum CodeNmInformation { ValueMember = 0, DisplayMember }
        public enum MsgNo { ROOM_SETTINGS_NAME = 3101 }
        /// <summary>Lists of MDB_Access.Make_CombBox the SN screens ask for: 14 the SN indoor
        /// models (series, refrigerant, outdoor type, indoor type), 15 the outdoor models that take
        /// the indoor model (series, indoor model).</summary>
        public static class enm_COMB
        {
            public const int SNInModelCombBox = 14;
            public const int SNOtModelCombBox = 15;
        }
        #endregion
    }
}
