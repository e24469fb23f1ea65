using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NewVRF.ClsSTC_LOG;

namespace NewVRF
{
    public partial class Utils
    {
        #region 数値・区切り文字
        /// <summary>
        /// The decimal separator of the user's culture.
        /// </summary>
        public static string DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// The group (thousands) separator of the user's culture.
        /// </summary>
        public static string GroupSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
        }

        /// <summary>
        /// The list separator of the user's culture, used between CSV fields.
        /// </summary>
        public static string CSV_delimiter()
        {
            return CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }

        /// <summary>
        /// A number as SQL (and the stored data) writes it: with "." whatever the user's culture.
        /// </summary>
        public static string ConvertDecimalSeparator(double pd_Val)
        {
            return pd_Val.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Number text in the user's culture turned into the "." form SQL takes.
        /// </summary>
        public static string ConvertDecimalSeparator(string ps_Val)
        {
            if (ps_Val == null)
            {
                return "";
            }
            string ls_Sep = DecimalSeparator();
            if (ls_Sep == ".")
            {
                return ps_Val;
            }
            return ps_Val.Replace(GroupSeparator(), "").Replace(ls_Sep, ".");
        }

        /// <summary>
        /// Stored number text (with ".") turned into the user's culture, ready for parsing or
        /// display.
        /// </summary>
        public static string ConvertLocalDecimalSeparator(string ps_Val)
        {
            if (ps_Val == null)
            {
                return "";
            }
            string ls_Sep = DecimalSeparator();
            if (ls_Sep == ".")
            {
                return ps_Val;
            }
            return ps_Val.Replace(".", ls_Sep);
        }

        /// <summary>
        /// A list separator (",") written between values: where the culture writes decimals
        /// with ",", the list takes ";" instead so the values stay apart.
        /// </summary>
        public static string ConvertLocalGroupSeparator(string ps_Val)
        {
            if (ps_Val == null)
            {
                return "";
            }
            if (DecimalSeparator() == ",")
            {
                return ps_Val.Replace(",", ";");
            }
            return ps_Val;
        }

        /// <summary>
        /// Number text with either "." or "," as decimal separator turned into the user's
        /// culture, so that double.TryParse reads both.
        /// </summary>
        public static string Convert_Decial_Separator(string ps_Val)
        {
            if (ps_Val == null)
            {
                return "";
            }
            string ls_Sep = DecimalSeparator();
            return ps_Val.Replace(",", ls_Sep).Replace(".", ls_Sep);
        }

        /// <summary>
        /// Rounds half away from zero at pi_Digit decimals (RoundNumber(2.345, 2) = 2.35).
        /// </summary>
        public static double RoundNumber(double pd_Val, int pi_Digit)
        {
            return Math.Round(pd_Val, pi_Digit, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds up (away from zero) at pi_Digit decimals (ToRoundUp(2.341, 2) = 2.35).
        /// </summary>
        public static double ToRoundUp(double pd_Val, int pi_Digit)
        {
            double ld_Pow = Math.Pow(10, pi_Digit);
            double ld_Val = Math.Round(pd_Val * ld_Pow, 6);
            return (pd_Val < 0 ? Math.Floor(ld_Val) : Math.Ceiling(ld_Val)) / ld_Pow;
        }

        /// <summary>
        /// Rounds down (toward zero) at pi_Digit decimals (ToRoundDown(2.349, 2) = 2.34).
        /// </summary>
        public static double ToRoundDown(double pd_Val, int pi_Digit)
        {
            double ld_Pow = Math.Pow(10, pi_Digit);
            double ld_Val = Math.Round(pd_Val * ld_Pow, 6);
            return (pd_Val < 0 ? Math.Ceiling(ld_Val) : Math.Floor(ld_Val)) / ld_Pow;
        }

        /// <summary>
        /// Rounds down to a multiple of 5 in the last of pi_Digit decimals
        /// (ToRoundDownFive(12.37, 1) = 12.0, ToRoundDownFive(12.57, 1) = 12.5).
        /// </summary>
        public static double ToRoundDownFive(double pd_Val, int pi_Digit)
        {
            double ld_Pow = Math.Pow(10, pi_Digit);
            double ld_Val = Math.Round(pd_Val * ld_Pow, 6);
            return Math.Floor(ld_Val / 5) * 5 / ld_Pow;
        }

        /// <summary>
        /// The digits of a text, in order ("nmTextBox12" gives "12").
        /// </summary>
        public static string getNumeric(string ps_Val)
        {
            if (ps_Val == null)
            {
                return "";
            }
            return new string(ps_Val.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// True when the text holds the character.
        /// </summary>
        public static bool fetch_Char(string ps_Val, char pc_Char)
        {
            return ps_Val != null && ps_Val.IndexOf(pc_Char) >= 0;
        }

        /// <summary>
        /// True when the text holds a character of the set (regular expression class, e.g. "0-9"
        /// or "/").
        /// </summary>
        public static bool HasCharaMoji(string ps_Val, string ps_Chara)
        {
            if (string.IsNullOrEmpty(ps_Val))
            {
                return false;
            }
            return Regex.IsMatch(ps_Val, "[" + ps_Chara + "]");
        }

        /// <summary>
        /// True for a length written in feet and inches: digits with an optional fraction
        /// (e.g. "12", "12 3/4", "3/8", "12' 6\"").
        /// </summary>
        public static bool IsFtText(string ps_Val)
        {
            if (string.IsNullOrWhiteSpace(ps_Val))
            {
                return false;
            }
            return Regex.IsMatch(ps_Val.Trim(), "^[0-9]+('|ft)?(\\s*[0-9]+(\\s+[0-9]+/[0-9]+)?(\"|in)?)?$|^([0-9]+\\s+)?[0-9]+/[0-9]+(\"|in)?$");
        }

        /// <summary>
        /// True for a mail address of the form name@domain.tld; an empty text is allowed.
        /// </summary>
        public static bool IsMailAddressFormat(string ps_Mail)
        {
            if (string.IsNullOrEmpty(ps_Mail))
            {
                return true;
            }
            return Regex.IsMatch(ps_Mail, "^[\\w!#$%&'*+/=?^`{|}~.-]+@[\\w-]+(\\.[\\w-]+)+$");
        }

        /// <summary>
        /// Splits at every separator string; with pb_RemoveEmpty empty pieces are dropped.
        /// </summary>
        public static string[] Split(string ps_Val, string ps_Separator, bool pb_RemoveEmpty)
        {
            return ps_Val.Split(new string[] { ps_Separator },
                pb_RemoveEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }

        /// <summary>
        /// Quotes a text as an SQL string literal ('' for null or empty, quotes doubled).
        /// </summary>
        public static string StringAdd(string ps_Data)
        {
            string ls_Data = "''";

            if (ps_Data != null && ps_Data != "")
            {
                ps_Data = ps_Data.Replace("'", "''");

                ls_Data = "'" + ps_Data + "'";
            }

            return ls_Data;
        }

        /// <summary>
        /// Adds the value to the list when it is not in it yet.
        /// </summary>
        public static List<int> set_intListData(List<int> pl_List, int pi_Val)
        {
            if (pl_List == null)
            {
                pl_List = new List<int>();
            }
            if (!pl_List.Contains(pi_Val))
            {
                pl_List.Add(pi_Val);
            }
            return pl_List;
        }

        /// <summary>
        /// The unit written after a column header: " (unit)".
        /// </summary>
        public static string HeaderUnitF(string ps_Unit)
        {
            return " (" + ps_Unit + ")";
        }

        /// <summary>
        /// The culture's name: pi_Kind 2 the two-letter, 3 the three-letter language name, else
        /// the full name (e.g. "en-US").
        /// </summary>
        public static string get_Calture(int pi_Kind)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            switch (pi_Kind)
            {
                case 2:
                    return ci.TwoLetterISOLanguageName;
                case 3:
                    return ci.ThreeLetterISOLanguageName;
                default:
                    return ci.Name;
            }
        }

        /// <summary>
        /// Text in the given format (e.g. "yyyy/MM/dd HH:mm:ss") as a date; DateTime.MinValue when
        /// it does not match.
        /// </summary>
        public static DateTime Cnvrt_DateType(string ps_Date, string ps_Format)
        {
            DateTime ldt;
            if (!DateTime.TryParseExact(ps_Date, ps_Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out ldt))
            {
                if (!DateTime.TryParse(ps_Date, out ldt))
                {
                    ldt = DateTime.MinValue;
                }
            }
            return ldt;
        }
        #endregion

        /// <summary>
        /// The database kind of a series (enmMDB_Kind: 0 the VRF database, 1 the Mlt one), from
        /// _MdbKind in enm_Series order; an unknown series gives 0.
        /// </summary>
        public static int Get_MDBKindOfSeries(string ps_Series)
        {
            int idx = 0;
            foreach (string ls_Item in Enum.GetNames(typeof(enm_Series)))
            {
                if (ls_Item == ps_Series)
                {
                    return _MdbKind[idx];
                }
                idx++;
            }
            return 0;
        }

        #region DataRow
        public static int GetInt(DataRow pdr, string ps_Column, int pi_Default)
        {
            if (pdr == null || !pdr.Table.Columns.Contains(ps_Column))
            {
                return pi_Default;
            }
            return ClsSTC_GLB.STC_GLB.Cnvrt_int(pi_Default, pdr[ps_Column].ToString());
        }

        public static double GetDouble(DataRow pdr, string ps_Column, double pd_Default)
        {
            if (pdr == null || !pdr.Table.Columns.Contains(ps_Column) || pdr[ps_Column] == DBNull.Value)
            {
                return pd_Default;
            }
            double ld_Val;
            if (!double.TryParse(ConvertLocalDecimalSeparator(pdr[ps_Column].ToString()), out ld_Val))
            {
                ld_Val = pd_Default;
            }
            return ld_Val;
        }

        public static string GetString(DataRow pdr, string ps_Column, string ps_Default)
        {
            if (pdr == null || !pdr.Table.Columns.Contains(ps_Column) || pdr[ps_Column] == DBNull.Value)
            {
                return ps_Default;
            }
            return pdr[ps_Column].ToString();
        }
        #endregion

        #region 環境設定(Preference)
        /// <summary>
        /// The preference column that holds the setting.
        /// </summary>
        public static string GetPrefernceColumnName(enm_Preference pe_Pref)
        {
            return _strPref[(int)pe_Pref];
        }

        public static string GetPrefernceString(DataTable pdt_Pref, enm_Preference pe_Pref, string ps_Default)
        {
            if (pdt_Pref == null || pdt_Pref.Rows.Count == 0)
            {
                return ps_Default;
            }
            return GetString(pdt_Pref.Rows[0], GetPrefernceColumnName(pe_Pref), ps_Default);
        }

        public static int GetPrefernceInt(DataTable pdt_Pref, enm_Preference pe_Pref, int pi_Default = 0)
        {
            if (pdt_Pref == null || pdt_Pref.Rows.Count == 0)
            {
                return pi_Default;
            }
            return GetInt(pdt_Pref.Rows[0], GetPrefernceColumnName(pe_Pref), pi_Default);
        }

        /// <summary>
        /// The maximum releasable charge (ASHRAE 15) can be set when the preference holds the
        /// ASHRAE setting at all.
        /// </summary>
        public static bool IsMaximumReleasableChargeSettingAvailable(DataTable pdt_Pref)
        {
            return pdt_Pref != null && pdt_Pref.Rows.Count > 0
                && pdt_Pref.Columns.Contains(GetPrefernceColumnName(enm_Preference.enm_AshraeUse));
        }

        /// <summary>
        /// ASHRAE use applies to the USA model (the preference Destination) only.
        /// </summary>
        public static bool IsAshraeUseEnabledForUnit(DataTable pdt_Pref)
        {
            if (pdt_Pref == null || pdt_Pref.Rows.Count == 0)
            {
                return false;
            }
            return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Pref.Rows[0]["Destination"].ToString()) == (int)enm_Destination.USAModel;
        }

        private static string gs_IndoorCondition_DXKit = null;

        /// <summary>
        /// DX kits take their indoor condition as DBT/WBT: the preference is switched for them and
        /// RestoreIndoorCondition_DXKit puts the user's setting back.
        /// </summary>
        public static void ChangeIndoorCondition_DXKit()
        {
            if (_dtPrefernce == null || _dtPrefernce.Rows.Count == 0)
            {
                return;
            }
            string ls_Col = GetPrefernceColumnName(enm_Preference.enm_IndoorCondition);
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
            _dtPrefernce.Rows[0][GetPrefernceColumnName(enm_Preference.enm_IndoorCondition)] = gs_IndoorCondition_DXKit;
            gs_IndoorCondition_DXKit = null;
        }
        #endregion

        #region 室内機・室外機
        /// <summary>
        /// The largest INDR_Index of the project's indoor units (0 when there is none).
        /// </summary>
        public static int get_MaxIndrIndex()
        {
            return MaxOfColumn(_dstIndoor, "INDR_Index", null);
        }

        /// <summary>
        /// The largest Outdr_Index of the project's outdoor units (0 when there is none).
        /// </summary>
        public static int get_MaxOutdrIndex()
        {
            return MaxOfColumn(_dstOutdoor, "Outdr_Index", null);
        }

        /// <summary>
        /// The largest Name_Index among the units of one kind: 0 indoor, 1 OAU, 2 DX kit, 3 future
        /// unit, 4 AHU.
        /// </summary>
        public static int get_MaxIndoorNameIndex(int pi_Kind)
        {
            Func<DataRow, bool> lf_Kind = dr =>
            {
                int li_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString());
                int li_Future = dr.Table.Columns.Contains("FutureFlag") ? ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) : 0;
                switch (pi_Kind)
                {
                    case 0: return li_Type < 30000 && li_Future == 0;
                    case 1: return li_Type == 30000;
                    case 2: return li_Type == 30001 || li_Type == 30002;
                    case 3: return li_Type < 30000 && li_Future == 1;
                    case 4: return li_Type == 30005;
                    default: return false;
                }
            };
            return MaxOfColumn(_dstIndoor, "Name_Index", lf_Kind);
        }

        private static int MaxOfColumn(DataSet pds, string ps_Column, Func<DataRow, bool> pf_Where)
        {
            int li_Max = 0;
            if (pds == null || pds.Tables.Count == 0 || !pds.Tables[0].Columns.Contains(ps_Column))
            {
                return li_Max;
            }
            foreach (DataRow dr in pds.Tables[0].Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (pf_Where != null && !pf_Where(dr))
                {
                    continue;
                }
                int li_Val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[ps_Column].ToString());
                if (li_Val > li_Max)
                {
                    li_Max = li_Val;
                }
            }
            return li_Max;
        }

        /// <summary>
        /// 1 when the project has an outdoor unit with indoor units connected (a piping system),
        /// else 0.
        /// </summary>
        public static int IsExistPipingSystem()
        {
            if (_dstIndoor == null || _dstIndoor.Tables.Count == 0)
            {
                return 0;
            }
            foreach (DataRow dr in _dstIndoor.Tables[0].Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) > 0)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the indoor unit off its outdoor unit: no outdoor, no connection order. With
        /// pb_Clear the capacities worked out for that connection are cleared as well.
        /// </summary>
        public static void releaseConnectIndoor(DataRow pdr_Indoor, bool pb_Clear = true)
        {
            if (pdr_Indoor == null)
            {
                return;
            }
            pdr_Indoor["Outdr_Index"] = 0;
            pdr_Indoor["CnectOrder"] = 0;
            if (pb_Clear)
            {
                foreach (string ls_Col in new string[] { "xOutdoor", "xTC", "xSC", "xHC" })
                {
                    if (pdr_Indoor.Table.Columns.Contains(ls_Col))
                    {
                        pdr_Indoor[ls_Col] = pdr_Indoor.Table.Columns[ls_Col].DataType == typeof(string) ? (object)"" : 0;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the pending changes of the project's outdoor and indoor tables.
        /// </summary>
        public static void TableAcceptChanges()
        {
            if (_dstOutdoor != null)
            {
                _dstOutdoor.AcceptChanges();
            }
            if (_dstIndoor != null)
            {
                _dstIndoor.AcceptChanges();
            }
        }

        /// <summary>
        /// Keeps the piping length from the outdoor unit to the indoor unit (J5L rule), keyed
        /// "model:index".
        /// </summary>
        public static void SetTotalLengthOutdrAndIndr(string ps_INDR_Model, string ps_INDR_Index, double pd_Length)
        {
            OutdrAndIndrDistances_J5L[string.Format("{0}:{1}", ps_INDR_Model, ps_INDR_Index)] = pd_Length;
        }

        /// <summary>
        /// Shut-off valve flag for the RB units of an outdoor unit: 1 when its Shut_Off_Valve_Kind
        /// says the valves are fitted, else 0.
        /// </summary>
        public static int GetRbUnitShutOffValveFlag(int pi_Shut_Off_Valve_Kind)
        {
            return pi_Shut_Off_Valve_Kind > 0 ? 1 : 0;
        }

        public static int GetRbUnitShutOffValveFlag(DataRow pdr_Outdoor)
        {
            return GetRbUnitShutOffValveFlag(GetInt(pdr_Outdoor, "Shut_Off_Valve_Kind", 0));
        }
        #endregion

        #region コントロール
        /// <summary>
        /// Every control on the control, its children's children included.
        /// </summary>
        public static Control[] GetAllControls(Control p_Top)
        {
            List<Control> ll_Controls = new List<Control>();
            foreach (Control c in p_Top.Controls)
            {
                ll_Controls.Add(c);
                ll_Controls.AddRange(GetAllControls(c));
            }
            return ll_Controls.ToArray();
        }

        /// <summary>
        /// How many controls of the form are numbered like the given one (nmTextBox1,
        /// nmTextBox2, ...): the name without its digits is the stem.
        /// </summary>
        public static int GetControlsNos(Control p_Form, Control p_Control)
        {
            string ls_Stem = Regex.Replace(p_Control.Name, "[0-9]+$", "");
            int li_Cnt = 0;
            foreach (Control c in GetAllControls(p_Form))
            {
                if (Regex.IsMatch(c.Name, "^" + Regex.Escape(ls_Stem) + "[0-9]+$"))
                {
                    li_Cnt++;
                }
            }
            return li_Cnt;
        }

        /// <summary>
        /// The wait cursor, or the default one.
        /// </summary>
        public static Cursor WaitCursol(bool wait = true)
        {
            return wait ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Lets the window process its pending messages during a long calculation.
        /// </summary>
        public static void ProcessAttach()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Writes a trace line to the log (debug level); with pb_Console also to the console.
        /// </summary>
        public static void WriteLog(string ps_Message, bool pb_Console)
        {
            STC_LOG.SubMessageOut(STC_LOG.DEBUG, ps_Message);
            if (pb_Console)
            {
                Console.WriteLine(ps_Message);
            }
        }

        public static string getAplVersion()
        {
            return Application.ProductVersion;
        }
        #endregion
    }
}
