using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Shared state of Inst_Draw (the project's tables loaded at start, the settings of the ini file)
    /// and the small helpers the modules call as Utils.xxx: paths of the project's files, number
    /// text in the local notation, SQL quoting and the message boxes.
    /// </summary>
    public class Utils
    {
        #region << settings (ini) >>
        /// <summary>Display number of this program's language texts (M_Language_Map.DispNo), its own (data/VRF_drawc.sql).</summary>
        public static int _Lang_DispNo = 150;
        /// <summary>Display number and series of the help file.</summary>
        public static int _Help_DispNo = 1;
        public static string _Help_Series = "";
        /// <summary>Series of the project's outdoor units.</summary>
        public static string _Series = "";
        public static string _Serie = "";
        /// <summary>Folder of the project being drawn (the design program's project folder).</summary>
        public static string _argFolder = "";

        /// <summary>Where data files are opened from and saved to: the preference's data folder, else _argFolder.</summary>
        public static string _DataFolder
        {
            get
            {
                if (_dtPrefernce != null && _dtPrefernce.Rows.Count > 0 && _dtPrefernce.Columns.Contains("DataFldr")
                    && _dtPrefernce.Rows[0]["DataFldr"].ToString() != "")
                {
                    return _dtPrefernce.Rows[0]["DataFldr"].ToString();
                }
                return _argFolder;
            }
        }
        public static string _DataVersion = string.Empty;
        /// <summary>Database names by destination; the first is the single (non multi) database.</summary>
        public static string[] _MDBName = new string[] { "VRF_EU", "VRF_CN", "VRF_US", "VRF_AU", "VRF_BR", "VRF_AS", "VRF_ME" };
        /// <summary>File name prefix of the multi databases (four characters).</summary>
        public static string _Mltmdb_Prefix = "MLT_";
        public static string _FglExtention = "fgl";
        public static string _UOptionFile = "UserOption.xml";
        public static string _BasicInfo = "BasicInfo";
        /// <summary>Number of blank rows added to a list.</summary>
        public static int _AddRow = 10;
        /// <summary>Item numbers left out of the check (shown as 1000 + n).</summary>
        public static int[] _ExcptItms = new int[] { };
        /// <summary>Temperature unit labels by the preference value.</summary>
        public static string[] _Unit_temp = new string[] { "°C", "°F" };
        /// <summary>Column names of the preference table in enm_Preference order.</summary>
        public static string[] _strPref = new string[] {
            "Language", "Destination", "Brand", "Temperature", "Airflow", "Length", "Capacity", "Dimension",
            "IndoorCondition", "Piping", "Weight", "FlowPress", "Press", "Sound", "Amp", "Pct", "Nos", "DWBT",
            "Power", "Volume", "Altitude", "AshraeUse" };
        public static int _NewPrjct = 0;
        public static int _tmpIntVal = 0;
        public static bool _SlmSuccess = false;
        public static bool gb_8Room = false;
        public static bool gb_CheckExcept = false;
        #endregion

        #region << tables of the project >>
        public static DataTable _dtProject;
        public static DataTable _dtPrefernce;
        public static DataTable _dt_Preference;
        public static DataTable _dtStdUnit;
        public static DataTable _dtLanguage;
        public static DataTable _dtUserDefault;
        public static DataTable _dtUserOption;
        public static DataTable _dtProject_Power;
        public static DataTable _dtProject_TtlPower;
        public static DataTable _dtUserdefault_Power;
        public static DataTable _dtUserdefault_TtlPower;
        public static DataTable _dtControllers;
        public static DataTable _dtIndrOption;
        public static DataTable _dtOutdrOption;
        public static DataTable _dtIndrPipeDX;
        public static DataRow _dtRowIndoor;
        public static DataRow _dtRowOutdoor;
        public static DataRow _dtR_PipeB;

        public static DataTable _dt_D_DrawItem;
        public static DataTable _dt_D_DrawItem_Work;
        public static DataTable _dt_D_DrawText;
        public static DataTable _dt_D_DrawImage;
        public static DataTable _dt_D_DrawPolygon;
        public static DataTable _dt_D_Floor;
        public static DataTable _dt_D_FloorDraw;
        public static DataTable _dt_D_RoomDraw;
        public static DataTable _dt_D_Prefernce;
        public static DataTable _dt_D_Powerboard;
        public static DataTable _dt_D_Powerbreaker;
        public static DataTable _dt_D_Powerline;
        public static DataTable _dt_M_Dry_WetTemp;
        public static DataTable _dt_M_FtCnvrtM;

        public static DataTable _M_Outdoor;
        public static DataTable _M_Outdoor_Mlt;
        public static DataTable _M_Outdr_Comb;
        public static DataTable _M_PipeSize_A;
        public static DataTable _M_PipeSize_B;
        public static DataTable _M_PipeSize_B_up;
        public static DataTable _M_PipeSize_C;
        public static DataTable _M_PipeSize_D;
        public static DataTable _M_PipeSize_DX;
        public static DataTable _M_PipeSize_D_Hr;
        public static DataTable _M_PipeSize_D_ML;
        public static DataTable _M_PipeSize_D_SN;
        public static DataTable _M_PipeSize_E_Hr;
        public static DataTable _M_PipeSize_F_Hr;
        public static DataTable _M_PipeSize_L;
        public static DataTable _M_RbUnit;
        public static DataTable _M_Refrigent;
        public static DataTable _M_Refrigent_ML;
        public static DataTable _M_Refrigent_SN;

        public static DataSet _dstIndoor = new DataSet("Indoor");
        public static DataSet _dstOutdoor = new DataSet("Outdoor");
        public static DataSet _dstOutdoorVRF = new DataSet("OutdoorVRF");
        public static DataSet _dstNetConvVRF = new DataSet("NetConvVRF");
        public static DataSet _dstVRFsystem = new DataSet("VRFsystem");
        public static DataSet _dstVRFNode = new DataSet("VRFNode");
        public static DataSet _dstSA_Node = new DataSet("SA_Node");
        public static DataSet _dstD_SA_Info = new DataSet("D_SA_Info");
        public static DataSet _dstD_SA_Set = new DataSet("D_SA_Set");
        public static DataSet _dstM_SA_Info = new DataSet("M_SA_Info");
        public static DataSet _dstM_Preference = new DataSet("M_Preference");
        public static DataSet _dstM_OutdrType = new DataSet("M_OutdrType");
        public static DataSet _dstM_RbUnit = new DataSet("M_RbUnit");
        public static DataSet _dstD_ConnectRBInfo = new DataSet("D_ConnectRBInfo");
        public static DataSet _dstQ_VRF_Controller = new DataSet("Q_VRF_Controller");
        #endregion

        #region << pipe size of the branch (set by get_OutdrPipeDia) >>
        public static double pd_PipeB;
        public static double pd_PipeBLiquid;
        public static double pd_PipeBGas;
        public static double pd_PipeBDsc;
        public static double pd_PipeB_Th_Magnification;
        public static string ps_PipeBLiquid = "";
        public static string ps_PipeBGas = "";
        public static string ps_PipeBDsc = "";
        public static string ps_PipeBLiquid_ft = "";
        public static string ps_PipeBGas_ft = "";
        public static string ps_PipeBDsc_ft = "";
        #endregion

        #region << preference file >>
        /// <summary>The suite's preference file (written by the design program, read by every program).</summary>
        public static string _ConfigFile = "Preference.xml";

        public static string getConfigPath()
        {
            return Path.Combine(Application.StartupPath, _ConfigFile);
        }

        /// <summary>Loads the preference row into _dtPrefernce; a missing or empty file leaves it as it was.</summary>
        public static bool ReadConfig()
        {
            string ls_Path = getConfigPath();
            if (!File.Exists(ls_Path)) return false;
            DataSet lds = new DataSet();
            lds.ReadXml(ls_Path);
            if (lds.Tables.Count == 0 || lds.Tables[0].Rows.Count == 0) return false;
            _dtPrefernce = lds.Tables[0].Copy();
            return true;
        }

        /// <summary>Writes _dtPrefernce back to the preference file.</summary>
        public static void WriteConfig()
        {
            if (_dtPrefernce == null) return;
            if (string.IsNullOrEmpty(_dtPrefernce.TableName)) _dtPrefernce.TableName = "Preference";
            _dtPrefernce.WriteXml(getConfigPath());
        }
        #endregion

        #region << paths >>
        /// <summary>Folder of the user's own files of the suite (beside the programs, as the design program keeps them).</summary>
        public static string UserAppDataPath
        {
            get { return Application.StartupPath; }
        }

        public static string PathCombine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        private static string ProjectFolder
        {
            get { return string.IsNullOrEmpty(_DataFolder) ? Application.StartupPath : _DataFolder; }
        }

        /// <summary>Folder of the installation drawing files of the project.</summary>
        public static string getProjectInstFolderPath() { return Path.Combine(ProjectFolder, "Inst"); }
        /// <summary>Folder of the images of the installation drawing.</summary>
        public static string getProjectInstImagePath() { return Path.Combine(getProjectInstFolderPath(), "image"); }
        /// <summary>Folder of the unit pictures.</summary>
        public static string getImageFolderPath() { return Path.Combine(Application.StartupPath, "Image"); }
        public static string getBasicInfoPath() { return Path.Combine(UserAppDataPath, "BasicInfo.xml"); }
        public static string getDefaultPass() { return Path.Combine(UserAppDataPath, "UserDefault.xml"); }
        public static string getDefaultPowerPass() { return Path.Combine(UserAppDataPath, "UserDefault_Power.xml"); }
        public static string getDefaultTotalPowerPass() { return Path.Combine(UserAppDataPath, "UserDefault_TotalPower.xml"); }
        public static string getUnitPricePath() { return Path.Combine(UserAppDataPath, "UnitPrice.xml"); }
        public static string getEstDispInfoPath() { return Path.Combine(UserAppDataPath, "EstDispInfo.xml"); }
        public static string getEstLockInfoPath() { return Path.Combine(UserAppDataPath, "EstLockInfo.xml"); }
        public static string getEstPasswordPath() { return Path.Combine(UserAppDataPath, "EstPassword.xml"); }
        public static string getOperatorsPath() { return Path.Combine(UserAppDataPath, "Operators.xml"); }
        public static string getFloorItemVisiblePath() { return Path.Combine(UserAppDataPath, "FloorItemVisible.xml"); }
        public static string getDXKitMasterPath() { return Path.Combine(UserAppDataPath, "DXKitMaster.xml"); }

        /// <summary>Version of the running program.</summary>
        public static string getAplVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion

        #region << user default >>
        /// <summary>Makes sure the user default table holds one row.</summary>
        public static void initUserDefault()
        {
            if (_dtUserDefault == null) _dtUserDefault = new DataTable("M_Userdefault");
            if (_dtUserDefault.Rows.Count == 0) _dtUserDefault.Rows.Add(_dtUserDefault.NewRow());
        }

        public static void WriteUserDefault()
        {
            if (_dtUserDefault == null) return;
            if (string.IsNullOrEmpty(_dtUserDefault.TableName)) _dtUserDefault.TableName = "M_Userdefault";
            _dtUserDefault.WriteXml(getDefaultPass(), XmlWriteMode.WriteSchema);
        }

        public static void WriteUserDefaultTotalPower(DataTable dttbl)
        {
            if (string.IsNullOrEmpty(dttbl.TableName)) dttbl.TableName = "TotalPower";
            dttbl.WriteXml(getDefaultTotalPowerPass(), XmlWriteMode.WriteSchema);
        }
        #endregion

        #region << numbers and text >>
        /// <summary>Decimal separator of the current culture.</summary>
        public static string DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>Number as text with "." as decimal separator (for SQL).</summary>
        public static string ConvertDecimalSeparator(double pd_Value)
        {
            return pd_Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Number text with the decimal separator of the current culture turned into "." (for SQL).</summary>
        public static string ConvertDecimalSeparator(string ps_Value)
        {
            return Convert_Decial_Separator(ps_Value);
        }

        /// <summary>Number text with "." or "," turned into the decimal separator of the current culture.</summary>
        public static string ConvertLocalDecimalSeparator(string ps_Value)
        {
            if (ps_Value == null) return ps_Value;
            string sep = DecimalSeparator();
            return ps_Value.Replace(".", sep).Replace(",", sep);
        }

        /// <summary>List separator text (", ") in the notation of the current culture.</summary>
        public static string ConvertLocalGroupSeparator(string ps_Value)
        {
            if (DecimalSeparator() == ",") return ps_Value.Replace(",", ";");
            return ps_Value;
        }

        /// <summary>Number text with the decimal separator of the current culture turned into ".".</summary>
        public static string Convert_Decial_Separator(string ps_Value)
        {
            if (ps_Value == null) return ps_Value;
            return ps_Value.Replace(DecimalSeparator(), ".");
        }

        public static double RoundNumber(double pd_Value, int pi_Digits)
        {
            return Math.Round(pd_Value, pi_Digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Quotes a text for SQL ('' inside).</summary>
        public static string StringAdd(string ps_Value)
        {
            return "'" + (ps_Value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>Splits by a separator text; removeEmpty drops empty parts.</summary>
        public static string[] Split(string ps_Value, string ps_Separator, bool pb_RemoveEmpty)
        {
            return ps_Value.Split(new string[] { ps_Separator }, pb_RemoveEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }

        /// <summary>Kind of database of a series: 1 = multi, 0 = single.</summary>
        public static int Get_MDBKindOfSeries(string ps_Series)
        {
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(ps_Series, "0");
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("MDB_Kind"))
                return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["MDB_Kind"].ToString());
            return 0;
        }
        #endregion

        #region << messages >>
        public static void ShowErrorMessage(string ps_Message)
        {
            MessageBox.Show(ps_Message, Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowExceptionMessage(Exception ex)
        {
            ClsSTC_LOG.STC_LOG.SubMessageOut(1, ex.ToString());
            MessageBox.Show(ex.Message, Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Yes/No question of the given kind.</summary>
        public static DialogResult ShowYesDialog(NewVRF.MessageType pe_Type)
        {
            string msg;
            switch (pe_Type)
            {
                case NewVRF.MessageType.FileRewritten: msg = "The file already exists. Do you want to overwrite it?"; break;
                default: msg = pe_Type.ToString(); break;
            }
            return MessageBox.Show(msg, Properties.Resources.APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion
    }
}
