/*
 * A TextBox that checks its text after an edit, when the control is validated. The text is checked
 * as an integer and, when UsedLimit is on, against a range. The outcome is stored in the shared
 * Utils._errorMessage, and AfterInput is raised so listeners can read it. OnTextChanged marks the
 * box as edited, and OnValidating checks only edited text and then clears the mark.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Text box for numeric input. When the check runs (CheckedTiming) the text is checked as a
    /// number of CheckedKind and, with UsedLimit, against MinValue..MaxValue; the result is left
    /// in Utils._errorMessage ("" when the input is good) and AfterInput is raised.
    /// </summary>
    public class NmTextBox : TextBox
    {
        public enum InputCheckedKind
        {
            Integer = 0
        }

        public enum InputCheckedTiming
        {
            Validating = 0
        }

        public event EventHandler AfterInput;

        [DefaultValue(0)]
        public int CurrencyValue { get; set; }

        [DefaultValue(0)]
        public int DecimalPlace { get; set; }

        [DefaultValue(false)]
        public bool isModified { get; set; }

        public decimal MaxValue { get; set; }

        public decimal MinValue { get; set; }

        public InputCheckedKind CheckedKind { get; set; }

        public InputCheckedTiming CheckedTiming { get; set; }

        public bool UsedLimit { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            // Any change, including one made in code, marks the text for the next check.
            isModified = true;
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Validating again without an edit since the last check neither rechecks the text nor
            // raises AfterInput.
            if (CheckedTiming == InputCheckedTiming.Validating && isModified)
            {
                CheckInput();
                isModified = false;
                // Raised whether the check passed or failed; listeners tell the two apart by
                // whether Utils._errorMessage is empty.
                AfterInput?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CheckInput()
        {
            // Cleared first, so a good value removes the message left by an earlier failure.
            Utils._errorMessage = "";
            decimal value;
            if (CheckedKind == InputCheckedKind.Integer)
            {
                int intValue;
                // Empty text or a decimal such as "1.5" fails here, and the range test is then
                // skipped.
                if (!int.TryParse(this.Text, out intValue))
                {
                    Utils._errorMessage = Utils.GetErrorMessage(ErrorMessageType.NotIntegerError);
                    return;
                }
                value = intValue;
            }
            else
            {
                value = 0;
            }
            // Both bounds are inclusive: with MinValue 1 and MaxValue 10, "10" passes, while "11"
            // sets HiLowLimitError with "1" and "10".
            if (UsedLimit && (value < MinValue || value > MaxValue))
            {
                Utils._errorMessage = Utils.GetErrorMessage(ErrorMessageType.HiLowLimitError, MinValue.ToString(), MaxValue.ToString());
            }
        }
    }
}
