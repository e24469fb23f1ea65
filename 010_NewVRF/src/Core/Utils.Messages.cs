/*
 * Builds the texts of the program's message boxes and unit labels, and shows the boxes.
 * get_ErrorMessage picks an error template by type and fills its placeholders; get_Message gives
 * the text of a question or notice. The Show methods pass these texts to MessageBox with the
 * executable's name as caption, and ShowExceptionMessage writes the full exception to the log
 * first. Get_stringUnit reads unit labels from a read-only table, using the preference's position
 * as row and the setting as column; getUnitDescription first maps a preference group to a row. The
 * unit table is the only state, and nothing writes to it.
 */
using System;
using System.Windows.Forms;
using NewVRF.ClsSTC_LOG;

namespace NewVRF
{
    public partial class Utils
    {
        #region メッセージ
        /// <summary>
        /// The caption of every dialog here is the executable's file name without folder or
        /// extension. It is read again on each call, not cached.
        /// </summary>
        private static string AppName
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath); }
        }

        /// <summary>
        /// The text of an input or run error; {0}, {1} ... take the arguments (the item's name,
        /// the limits, the program's name).
        /// </summary>
        public static string get_ErrorMessage(ErrorMessageType pe_Type, params string[] ps_Args)
        {
            string ls_Msg;
            // Templates use at most three placeholders, {0} to {2}. A type without a case gets
            // "{0}", so its first argument becomes the whole text, and with no arguments the text
            // is empty.
            switch (pe_Type)
            {
                case ErrorMessageType.MultiRunError: ls_Msg = "A multiple running is not possible."; break;
                case ErrorMessageType.Exception: ls_Msg = "An error occurred while running. {0}"; break;
                case ErrorMessageType.DBConnectError: ls_Msg = "The database cannot be connected. {0}"; break;
                case ErrorMessageType.NotIntegerError: ls_Msg = "{0}: enter a whole number."; break;
                case ErrorMessageType.DecimalPointError: ls_Msg = "{0}: too many decimal places."; break;
                case ErrorMessageType.HiLowLimitError: ls_Msg = "Enter a value between {0} and {1}."; break;
                case ErrorMessageType.HiLowLimitErrorTemp: ls_Msg = "{0}: enter a value between {1} and {2}."; break;
                case ErrorMessageType.CompulsoryError: ls_Msg = "{0} is required."; break;
                case ErrorMessageType.CapaCompulsoryError: ls_Msg = "Enter the capacity."; break;
                case ErrorMessageType.FormatError: ls_Msg = "{0}: the format is not correct."; break;
                case ErrorMessageType.noInputError: ls_Msg = "{0}: there is no input data."; break;
                case ErrorMessageType.ReadFileError: ls_Msg = "The file cannot be read. {0}"; break;
                case ErrorMessageType.NotExistProgram: ls_Msg = "The program does not exist. ({0})"; break;
                case ErrorMessageType.OutputFail: ls_Msg = "The output failed. {0}"; break;
                case ErrorMessageType.NoFileName: ls_Msg = "Enter the output file name."; break;
                case ErrorMessageType.NoPathName: ls_Msg = "Enter the output folder."; break;
                case ErrorMessageType.NoWordProgram: ls_Msg = "Microsoft Word is not installed."; break;
                case ErrorMessageType.OutdrCapaInsufficient: ls_Msg = "The outdoor unit capacity is insufficient."; break;
                case ErrorMessageType.PipeLengthNotInput: ls_Msg = "The pipe length has not been entered."; break;
                case ErrorMessageType.IndrCapaInsufficient: ls_Msg = "The indoor unit capacity is insufficient."; break;
                case ErrorMessageType.OuterHeatingTempLower: ls_Msg = "The outdoor temperature for heating is too low."; break;
                case ErrorMessageType.EmptyInputValue: ls_Msg = "{0} is empty."; break;
                case ErrorMessageType.FormatNotCorrect: ls_Msg = "{0}: the input format is not correct."; break;
                case ErrorMessageType.tooLargeInputdigits: ls_Msg = "{0}: too many digits."; break;
                case ErrorMessageType.ReadFileInvalid: ls_Msg = "The file could not be read correctly. {0}"; break;
                case ErrorMessageType.NotExistFile: ls_Msg = "The file was not found. ({0})"; break;
                case ErrorMessageType.ReadDataVersion: ls_Msg = "The data version of the file is not supported. {0}"; break;
                case ErrorMessageType.NoCopyIncDiscon: ls_Msg = "Units that are no longer sold cannot be copied."; break;
                case ErrorMessageType.noSelectError: ls_Msg = "{0} is not selected."; break;
                case ErrorMessageType.notHeaderFile: ls_Msg = "There is no header file."; break;
                case ErrorMessageType.noOutputdata: ls_Msg = "There is no data to output."; break;
                case ErrorMessageType.notselectType: ls_Msg = "Select the type."; break;
                case ErrorMessageType.notselectModel: ls_Msg = "Select the model."; break;
                case ErrorMessageType.PipingError: ls_Msg = "The piping input has an error. {0}"; break;
                case ErrorMessageType.XMLFileFormatNGMSG: ls_Msg = "The format of the project file is not correct."; break;
                case ErrorMessageType.XMLFileVersionNGMSG: ls_Msg = "The version of the project file does not match the database. ({0})"; break;
                case ErrorMessageType.FailureReadingInXML: ls_Msg = "The project file could not be read."; break;
                case ErrorMessageType.LowOutdoorTConnected: ls_Msg = "The outdoor temperature is too low for this connection."; break;
                case ErrorMessageType.OutdoorTypesConnectedToMaster: ls_Msg = "This outdoor unit cannot be connected to the master unit."; break;
                case ErrorMessageType.AdjustIndoorTemperatureInSMModel: ls_Msg = "Adjust the indoor temperature of this model."; break;
                case ErrorMessageType.OutdoorTypesConnectedToIndoorUnits: ls_Msg = "The indoor unit cannot be connected to this outdoor unit."; break;
                case ErrorMessageType.ReCheckCooling: ls_Msg = "Cooling and heating cannot both be 0."; break;
                case ErrorMessageType.BiggerThenZero1: ls_Msg = "{0} must be greater than 0."; break;
                default: ls_Msg = "{0}"; break;
            }
            // The argument array always has at least three entries, and missing ones are padded
            // with "". A template with up to three placeholders therefore never throws
            // FormatException, even with fewer arguments or a null params array. Example:
            // HiLowLimitErrorTemp with ("Length", "0") gives "Length: enter a value between 0 and
            // ." string.Format ignores arguments the template has no placeholder for.
            object[] lo_Args = new object[Math.Max(ps_Args == null ? 0 : ps_Args.Length, 3)];
            for (int i = 0; i < lo_Args.Length; i++)
            {
                lo_Args[i] = (ps_Args != null && i < ps_Args.Length) ? ps_Args[i] : "";
            }
            // Trim drops the space left when a template ending in " {0}" gets an empty argument.
            // Example: Exception with no arguments gives "An error occurred while running." rather
            // than a text ending in a space.
            return string.Format(ls_Msg, lo_Args).Trim();
        }

        /// <summary>
        /// The question or notice of a program message.
        /// </summary>
        public static string get_Message(MessageType pe_Type)
        {
            // An unlisted type falls to the default, which shows the enum member's own name as the
            // text.
            switch (pe_Type)
            {
                case MessageType.FileRewritten: return "The file already exists. Overwrite it?";
                case MessageType.SaveProcessing: return "Save the changes?";
                case MessageType.ResetPipeLength: return "There are errors. Reset the pipe lengths?";
                case MessageType.MakePath: return "The folder was not found. Create it?";
                case MessageType.AreYouSure: return "Are you sure?";
                case MessageType.IndrDisconDoConntinue: return "Units that are no longer sold are included. Continue copying?";
                case MessageType.OntdrDiscon: return "The outdoor units are no longer sold.";
                case MessageType.OntdrDisconDefault: return "The outdoor and indoor units are no longer sold.";
                case MessageType.ChangeUserPos: return "Change the user position?";
                case MessageType.ChangeInputType: return "Change the input method?";
                case MessageType.PrjDataChange: return "The items of the project file have changed.";
                case MessageType.ShiftPiping: return "Move the piping drawing to the other level?";
                case MessageType.XMLFileCancel: return "The project has changed. Save it to the project file?";
                default: return pe_Type.ToString();
            }
        }

        public static void ShowErrorMessage(string ps_Message)
        {
            // The box is modal: the caller waits here until OK or Escape closes it.
            MessageBox.Show(ps_Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowErrorMessage(ErrorMessageType pe_Type, params string[] ps_Args)
        {
            // The type and arguments go through get_ErrorMessage, so the same padding and trimming
            // rules apply.
            ShowErrorMessage(get_ErrorMessage(pe_Type, ps_Args));
        }

        /// <summary>
        /// Shows a run-time error and writes it to the log.
        /// </summary>
        public static void ShowExceptionMessage(Exception ex)
        {
            // The log gets ex.ToString(), which holds the type, message and stack trace, before
            // the box blocks. The user sees only ex.Message, inserted into the Exception template.
            STC_LOG.SubMessageOut(STC_LOG.ABNORMAL, ex.ToString());
            ShowErrorMessage(get_ErrorMessage(ErrorMessageType.Exception, ex.Message));
        }

        /// <summary>
        /// Shows the text of the language table's item as a notice.
        /// </summary>
        public static void ShowInfoMessage(int pi_LangNo)
        {
            // The text is looked up by number through STC_GLB.mgo_Dba.Get_Language at the time of
            // the call, so the global object must already be set up.
            MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_LangNo), AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only an OK button is offered, so the returned result never tells the caller about a
        /// choice.
        /// </summary>
        public static DialogResult ShowOKDialog(string ps_Message)
        {
            return MessageBox.Show(ps_Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowOKDialog(MessageType pe_Type)
        {
            return ShowOKDialog(get_Message(pe_Type));
        }

        /// <summary>
        /// Yes / No question; Yes or No comes back.
        /// </summary>
        public static DialogResult ShowYesDialog(MessageType pe_Type)
        {
            // A YesNo MessageBox cannot be closed with Escape or the window's close button, so the
            // caller only ever gets Yes or No.
            return MessageBox.Show(get_Message(pe_Type), AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Yes / No / Cancel question; Yes, No or Cancel comes back.
        /// </summary>
        public static DialogResult ShowYesNoCancrlDialog(MessageType pe_Type)
        {
            // Cancel also comes back when the user presses Escape or closes the box.
            return MessageBox.Show(get_Message(pe_Type), AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        #endregion

        #region 単位表記
        /// <summary>
        /// Unit texts per enm_Preference item, indexed by the preference's value.
        /// </summary>
        private static readonly string[][] gs_UnitText = new string[][]
        {
            new string[] { },                                   // enm_Language
            new string[] { },                                   // enm_Destination
            new string[] { },                                   // enm_Brand
            new string[] { "°C", "°F" },                        // enm_Temperature
            new string[] { "m³/h", "CFM", "m³/min", "L/s" },    // enm_Airflow
            new string[] { "m", "ft" },                         // enm_Length
            new string[] { "kW", "kcal/h", "kBTU/h", "Ton" },   // enm_Capacity (BTU/h in thousands, as UnitConversion shows them)
            new string[] { "mm", "inch" },                      // enm_Dimension
            new string[] { "DBT/RH", "DBT/WBT", "WBT/RH" },     // enm_IndoorCondition
            new string[] { "mm", "inch" },                      // enm_Piping
            new string[] { "kg", "lbs" },                       // enm_Weight
            new string[] { },                                   // enm_FlowPress
            new string[] { "Pa", "in.WG" },                     // enm_Press
            new string[] { "dB(A)" },                           // eum_Sound
            new string[] { "A" },                               // eum_Amp
            new string[] { "%" },                               // eum_Pct
            new string[] { "" },                                // eum_Nos
            new string[] { "DBT", "WBT" },                      // eum_DWBT
            new string[] { "kW" },                              // eum_Power
            new string[] { "m³", "ft³" },                       // eum_Volume
            new string[] { "m", "ft" },                         // enm_Altitude
            new string[] { },                                   // enm_AshraeUse
        };

        /// <summary>
        /// The unit text of a preference item (enm_Preference) at the given setting. With
        /// pi_subIdx 2 the indoor condition gives its humidity part only (after "/"); a unit such as
        /// "kBTU/h" stays whole.
        /// </summary>
        public static string Get_stringUnit(int pi_Pref, int pi_Val, int pi_subIdx = 0)
        {
            // pi_Pref indexes the table directly, so the table's rows must stay in the order of
            // the enm_Preference values. An index outside the table gives "".
            if (pi_Pref < 0 || pi_Pref >= gs_UnitText.Length)
            {
                return "";
            }
            string[] ls_Units = gs_UnitText[pi_Pref];
            // Preferences whose row is empty give "": language, destination, brand, flow press and
            // AshraeUse.
            if (ls_Units.Length == 0)
            {
                return "";
            }
            // A setting outside the row falls back to the first unit. Example: the temperature row
            // (index 3) with setting 5 gives "°C".
            string ls_Unit = ls_Units[(pi_Val >= 0 && pi_Val < ls_Units.Length) ? pi_Val : 0];
            // Only the indoor condition row is split, and only when pi_subIdx is above 0 and the
            // text has a "/". This keeps units such as "kBTU/h" whole. Example: setting 0 "DBT/RH"
            // with pi_subIdx 2 splits into ["DBT","RH"], takes index min(1, 1) = 1 and gives "RH",
            // which becomes "%". With pi_subIdx 1 it gives "DBT". A sub-index past the last part
            // is clamped to the last part.
            if (pi_subIdx > 0 && pi_Pref == (int)enm_Preference.enm_IndoorCondition && ls_Unit.Contains("/"))
            {
                string[] ls_Part = ls_Unit.Split('/');
                ls_Unit = ls_Part[Math.Min(pi_subIdx - 1, ls_Part.Length - 1)];
                // Relative humidity is shown with the percent sign instead of its abbreviation.
                if (ls_Unit == "RH")
                {
                    ls_Unit = "%";
                }
            }
            return ls_Unit;
        }

        /// <summary>
        /// The unit text of a preference group (enm_PrefGroup: 1 temperature, 2 air flow, 3
        /// length, 4 capacity, 5 dimension, 6 indoor condition, 7 piping, 8 weight, 18 press; the
        /// room grid's area and volume) at the given setting.
        /// </summary>
        public static string getUnitDescription(int pi_Group, int pi_Val)
        {
            enm_Preference le_Pref;
            // The group number is cast, not checked, so any unknown number reaches the default and
            // gives "".
            switch ((enm_PrefGroup)pi_Group)
            {
                case enm_PrefGroup.Temperature: le_Pref = enm_Preference.enm_Temperature; break;
                case enm_PrefGroup.Airflow: le_Pref = enm_Preference.enm_Airflow; break;
                case enm_PrefGroup.Length: le_Pref = enm_Preference.enm_Length; break;
                case enm_PrefGroup.Capacity: le_Pref = enm_Preference.enm_Capacity; break;
                case enm_PrefGroup.Dimension: le_Pref = enm_Preference.enm_Dimension; break;
                case enm_PrefGroup.IndoorCondition: le_Pref = enm_Preference.enm_IndoorCondition; break;
                case enm_PrefGroup.Piping: le_Pref = enm_Preference.enm_Piping; break;
                case enm_PrefGroup.Weight: le_Pref = enm_Preference.enm_Weight; break;
                case enm_PrefGroup.Press: le_Pref = enm_Preference.enm_Press; break;
                // The room grid's floor area and room volume (CF_RoomSetting), by the length setting.
                case (enm_PrefGroup)enm_pref.HighDensityCapLimit: return pi_Val == 1 ? "ft²" : "m²";
                // The numeric value of enm_pref.AltitudeUnderSeaLevel selects the eum_Volume row:
                // setting 1 gives "ft³", and 0 or an out-of-range setting gives "m³". The compiler
                // rejects a case value that repeats another, so this value can't overlap the
                // enm_PrefGroup cases.
                case (enm_PrefGroup)enm_pref.AltitudeUnderSeaLevel: le_Pref = enm_Preference.eum_Volume; break;
                // Groups without a mapping return "" without touching the unit table.
                default: return "";
            }
            // The sub-index is 0, so the indoor condition group always gets its whole pair, such
            // as "DBT/WBT", and never the split humidity part.
            return Get_stringUnit((int)le_Pref, pi_Val, 0);
        }
        #endregion
    }
}
