using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Inst_Const
{
    /// <summary>
    /// Shared state and helpers that the code this program copies from the design program reads
    /// (wet-bulb lookups of the SN/ML series, the installation folder, the display items, the
    /// separators of the culture).
    /// </summary>
    public static partial class Utils
    {
        /// <summary>Series, outdoor model and cooling/heating kind of the dry/wet-bulb lookups of SN/ML.</summary>
        public static string _DW_Series = "";
        public static string _DW_OutDR_Model = "";
        public static string _DW_HC_Kind = "";

        /// <summary>Folder of the installation files, under the program folder.</summary>
        public static string _InstFldr = "Inst";

        /// <summary>Full path of the project file that was read last.</summary>
        public static string _PrjFullPath = "";

        /// <summary>Scratch value handed between a caller and the method it runs.</summary>
        public static int _tmpIntVal = 0;

        /// <summary>Items shown in the lists (read from getDispItemPath).</summary>
        public static DataTable _dtDispItem = null;

        public enum BRAND { BRILANIX = 0, DRARIVIA }

        public enum PIPING { MM = 0, INCH }

        public static string DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public static string GroupSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
        }

        public static string getDispItemPath()
        {
            return Path.Combine(UserAppDataPath, "DispItem.xml");
        }

        /// <summary>Writes a line to the program's log file.</summary>
        public static void WriteLog(string ps_Message, bool pb_AppendDateTime)
        {
            MDB_Access.WriteToLogFile(ps_Message, null, pb_AppendDateTime);
        }

        /// <summary>1 when the outdoor unit has shut-off valves at its RB units.</summary>
        public static int GetRbUnitShutOffValveFlag(DataRow pdr_Outdoor)
        {
            if (pdr_Outdoor == null || !pdr_Outdoor.Table.Columns.Contains("Shut_Off_Valve_Kind"))
            {
                return 0;
            }
            return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Shut_Off_Valve_Kind"].ToString()) > 0 ? 1 : 0;
        }

        public static DialogResult ShowYesDialog(MessageType pe_Type)
        {
            string messageText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)enum_LangDispNo.Inst_Message, 2, 1, (int)pe_Type);
            if (messageText == "")
            {
                messageText = pe_Type.ToString();
            }
            return MessageBox.Show(messageText, Properties.Resources.APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private static string gs_IndoorCondition_DXKit = null;

        /// <summary>
        /// DX kits take their indoor condition as dry/wet bulb: the preference is switched for them
        /// and RestoreIndoorCondition_DXKit puts the user's setting back.
        /// </summary>
        public static void ChangeIndoorCondition_DXKit()
        {
            if (_dtPrefernce == null || _dtPrefernce.Rows.Count == 0)
            {
                return;
            }
            string ls_Col = _strPref[(int)enm_Preference.enm_IndoorCondition];
            if (gs_IndoorCondition_DXKit == null)
            {
                gs_IndoorCondition_DXKit = _dtPrefernce.Rows[0][ls_Col].ToString();
            }
            _dtPrefernce.Rows[0][ls_Col] = (int)enm_IndoorCondition.DBT_WBT;
        }

        public static void RestoreIndoorCondition_DXKit()
        {
            if (gs_IndoorCondition_DXKit == null || _dtPrefernce == null || _dtPrefernce.Rows.Count == 0)
            {
                return;
            }
            _dtPrefernce.Rows[0][_strPref[(int)enm_Preference.enm_IndoorCondition]] = gs_IndoorCondition_DXKit;
            gs_IndoorCondition_DXKit = null;
        }
    }
}
