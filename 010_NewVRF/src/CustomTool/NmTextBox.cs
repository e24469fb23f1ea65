using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// 数値入力テキストボックス
    /// Checks the typed text by CheckedKind when CheckedTiming comes, within MinValue..MaxValue
    /// when UsedLimit is on; the result is left in Utils._errorMessage ("" when the text is good)
    /// and AfterInput is raised. A text that fails gives way to the last good one, so the caller
    /// never reads it; a text the user typed is checked at the latest when the box loses the focus
    /// (also to another window, where no Validating comes).
    /// </summary>
    public class NmTextBox : TextBox
    {
        public enum InputCheckedKind
        {
            Integer,
            Decimal,
            ftfraction,
            Mod2,
            WholeNumber,
            IntegerPluse,
            RangeDouble,
            Float,
            Num,
        }

        public enum InputCheckedTiming
        {
            Validating,
            LostFocus,
            ByLeave,
        }

        private InputCheckedKind g_Kind = InputCheckedKind.Integer;
        private InputCheckedTiming g_Timing = InputCheckedTiming.Validating;
        private decimal g_MaxValue = 0;
        private decimal g_MinValue = 0;
        private int g_DecimalPlace = 0;
        private bool g_UsedLimit = false;
        private bool g_AllowMinus = false;
        private bool g_isModified = false;
        private decimal g_CurrencyValue = 0;
        private string g_EnterText = "";
        private string g_GoodText = "";
        private bool g_Checked = true;
        private ErrorProvider g_errProvider = new ErrorProvider();

        public event EventHandler AfterInput;

        public NmTextBox()
        {
            g_errProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        [Browsable(true)]
        public InputCheckedKind CheckedKind
        {
            get { return g_Kind; }
            set { g_Kind = value; }
        }

        [Browsable(true)]
        public InputCheckedTiming CheckedTiming
        {
            get { return g_Timing; }
            set { g_Timing = value; }
        }

        [Browsable(true)]
        public decimal MaxValue
        {
            get { return g_MaxValue; }
            set { g_MaxValue = value; }
        }

        [Browsable(true)]
        public decimal MinValue
        {
            get { return g_MinValue; }
            set { g_MinValue = value; }
        }

        [Browsable(true)]
        public int DecimalPlace
        {
            get { return g_DecimalPlace; }
            set { g_DecimalPlace = value; }
        }

        [Browsable(true)]
        public bool UsedLimit
        {
            get { return g_UsedLimit; }
            set { g_UsedLimit = value; }
        }

        [Browsable(true)]
        public bool AllowMinus
        {
            get { return g_AllowMinus; }
            set { g_AllowMinus = value; }
        }

        /// <summary>
        /// True when the text was changed since the box was entered.
        /// </summary>
        [Browsable(true)]
        public bool isModified
        {
            get { return g_isModified; }
            set { g_isModified = value; }
        }

        /// <summary>
        /// The value of the last text that passed the check.
        /// </summary>
        [Browsable(true)]
        public decimal CurrencyValue
        {
            get { return g_CurrencyValue; }
            set { g_CurrencyValue = value; }
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        [Browsable(false)]
        public string set_errorProvider
        {
            set { g_errProvider.SetError(this, value); }
        }

        /// <summary>
        /// エラー表示クリア
        /// </summary>
        [Browsable(false)]
        public int Clear_ErrProvider
        {
            set { g_errProvider.SetError(this, ""); }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool InputCheck(out string ps_Msg)
        {
            ps_Msg = "";
            string ws_Text = this.Text.Trim();
            decimal wd_Val = 0;

            if (ws_Text == "")
            {
                return true;
            }

            bool wb_Ok;
            switch (g_Kind)
            {
                case InputCheckedKind.ftfraction:
                    wb_Ok = FtFraction2Decimal(ws_Text, out wd_Val);
                    break;
                case InputCheckedKind.Integer:
                case InputCheckedKind.WholeNumber:
                case InputCheckedKind.Mod2:
                case InputCheckedKind.Num:
                    wb_Ok = Regex.IsMatch(ws_Text, (g_AllowMinus && g_Kind == InputCheckedKind.Integer) ? @"^-?[0-9]+$" : @"^[0-9]+$")
                            && decimal.TryParse(ws_Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out wd_Val);
                    if (!wb_Ok)
                    {
                        ps_Msg = Utils.get_ErrorMessage(ErrorMessageType.NotIntegerError, new string[] { ws_Text });
                        return false;
                    }
                    break;
                case InputCheckedKind.RangeDouble:
                case InputCheckedKind.Float:
                    // The lengths in ft as CnvertActLemgth gives them ("26-1/4"), else decimals as below.
                    wb_Ok = FtFraction2Decimal(ws_Text, out wd_Val);
                    if (wb_Ok) break;
                    goto default;
                default:
                    // IntegerPluse too: up to DecimalPlace decimals, signed when AllowMinus.
                    wb_Ok = Regex.IsMatch(ws_Text, g_AllowMinus ? @"^-?[0-9]*\.?[0-9]*$" : @"^[0-9]*\.?[0-9]*$")
                            && decimal.TryParse(ws_Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out wd_Val);
                    if (wb_Ok && ws_Text.Contains(".") && ws_Text.Length - ws_Text.IndexOf('.') - 1 > g_DecimalPlace)
                    {
                        ps_Msg = Utils.get_ErrorMessage(ErrorMessageType.DecimalPointError, new string[] { ws_Text });
                        return false;
                    }
                    break;
            }

            if (!wb_Ok)
            {
                ps_Msg = Utils.get_ErrorMessage(ErrorMessageType.FormatNotCorrect, new string[] { ws_Text });
                return false;
            }

            if (this.MaxLength > 0 && ws_Text.Length > this.MaxLength)
            {
                ps_Msg = Utils.get_ErrorMessage(ErrorMessageType.tooLargeInputdigits, new string[] { ws_Text });
                return false;
            }

            if (g_UsedLimit && (wd_Val < g_MinValue || wd_Val > g_MaxValue))
            {
                ps_Msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new string[] { g_MinValue.ToString(), g_MaxValue.ToString() });
                return false;
            }

            g_CurrencyValue = wd_Val;
            return true;
        }

        /// <summary>
        /// "12", "12-3/8" or "3/8" to its value
        /// </summary>
        private static bool FtFraction2Decimal(string ps_Text, out decimal pd_Val)
        {
            pd_Val = 0;
            Match m = Regex.Match(ps_Text, @"^([0-9]+)?(?:(?:^|-)([0-9]+)/([0-9]+))?$");
            if (!m.Success || ps_Text == "")
            {
                return false;
            }
            if (m.Groups[1].Success)
            {
                pd_Val = decimal.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            if (m.Groups[2].Success)
            {
                decimal wd_Den = decimal.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
                if (wd_Den == 0)
                {
                    return false;
                }
                pd_Val += decimal.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) / wd_Den;
            }
            return true;
        }

        private void Do_InputCheck()
        {
            string ws_Msg;
            if (InputCheck(out ws_Msg))
            {
                g_GoodText = this.Text;
            }
            else
            {
                this.Text = g_GoodText;
                g_isModified = this.Text != g_EnterText;
            }
            g_Checked = true;
            Utils._errorMessage = ws_Msg;
            g_errProvider.SetError(this, ws_Msg);
            if (AfterInput != null)
            {
                AfterInput(this, EventArgs.Empty);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            g_EnterText = this.Text;
            g_GoodText = this.Text;
            g_isModified = false;
            base.OnEnter(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.Focused && this.Text != g_EnterText)
            {
                g_isModified = true;
            }
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            g_Checked = false;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                g_Checked = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (g_Timing == InputCheckedTiming.Validating)
            {
                Do_InputCheck();
            }
            base.OnValidating(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (g_Timing == InputCheckedTiming.LostFocus || !g_Checked)
            {
                Do_InputCheck();
            }
            base.OnLostFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (g_Timing == InputCheckedTiming.ByLeave)
            {
                Do_InputCheck();
            }
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                g_errProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
