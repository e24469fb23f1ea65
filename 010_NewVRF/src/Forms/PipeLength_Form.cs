/*
 * A small always-on-top pop-up that takes one pipe length and opens just below and to the right of
 * a point the caller gives. The caller sets ParentsTopLeft, calls init_others to load the
 * captions, the unit label and the input box's limits for the chosen length unit, then reads
 * txt_Length. The user cannot close the window: every close is cancelled, so the instance stays
 * alive. Only the add button hides it, clears FormStatus and raises AfterFormHide. Messages from
 * the box's input check are copied into the red label under the panel.
 */
#region

using NewVRF.Modure;
using System;
using System.Windows.Forms;

#endregion

namespace NewVRF.Forms
{
    public partial class PipeLength_Form : Form
    {
        /// <summary>
        /// The parent's screen point as {x, y}; init_DisplayPos adds 10 to each value to place the
        /// window.
        /// </summary>
        private int[] gi_pos = new int[2];


        /// <summary>
        /// Backing field of FormStatus; in this class only button1_Click writes it, setting it to
        /// false.
        /// </summary>
        private bool g_OpnSts;

        public event AfterFormHideEventHandler AfterFormHide;

        public PipeLength_Form()
        {
            InitializeComponent();
            nmTextBox1.AfterInput += nmTextBox1_AfterInput;
            FormClosing += PipeLength_Form_FormClosing;
        }

        public int[] ParentsTopLeft
        {
            set
            {
                gi_pos = value;
                // The setter moves the window at once, so a new point also takes effect while it
                // is shown; Load places it again from the same point.
                init_DisplayPos();
            }
        }


        private void PipeLength_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling every close keeps the instance for later use; button1_Click hides it
            // instead.
            e.Cancel = true;
        }

        private void nmTextBox1_AfterInput(object sender, EventArgs e)
        {
            // The shared error text is copied after each input, so it also blanks the label when
            // that text is empty.
            lbl_Err.Text = Utils._errorMessage;
        }

        public string txt_Length
        {
            get { return PipeLengthFormat(); }
        }

        private string PipeLengthFormat()
        {
            var gy_UntCnv = new UnitConversion();
            var o_Length = "";

            // A Length preference of 1 is the imperial unit. That text goes back as typed. Any
            // other unit is parsed to a double and written with the length format, so the output
            // follows the preference's digits.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                // 英制
                o_Length = nmTextBox1.Text;
            }
            else
            {
                var d_Length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox1.Text);

                var s_Format = gy_UntCnv.formatDegit(enm_Preference.enm_Length, 0);
                o_Length = d_Length.ToString(s_Format);
            }

            return o_Length;
        }


        /// <summary>
        /// The press sensor kit check is shown only when the kit is needed.
        /// </summary>
        public bool PressSensorKit
        {
            set { PssKitCkBox.Visible = value; }
        }

        public bool FormStatus
        {
            get { return g_OpnSts; }
            set { g_OpnSts = value; }
        }

        private void PipeLength_Form_Load(object sender, EventArgs e)
        {
            init_DisplayPos();

            init_Controles();
        }


        private void init_DisplayPos()
        {
            // For example, a point of (200, 150) puts the window at (210, 160).
            Location = new System.Drawing.Point(gi_pos[0] + 10, gi_pos[1] + 10);
        }

        private void init_Controles()
        {
            TopMost = true;
            Icon = Resources.ResourceGif.pen;

            button1.Image = Resources.ResourceGif.btn_add;
            button1.Size = Resources.ResourceGif.btn_add.Size;
        }


        /// <summary>
        ///     初期表示
        /// </summary>
        /// <param name="pi_DisplyNo"></param>
        public void init_others(int pi_DisplyNo)
        {
            disp_Controls_Caption();

            UnitLabel();

            NumericTextBoxFormat(pi_DisplyNo);
        }

        protected void disp_Controls_Caption()
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, 0, 2, 1);
            label1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, 1, 2, 1);
            button1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, 5, 2, 1);
        }

        private void UnitLabel()
        {
            unitLabel1.Preference = enm_Preference.enm_Length;
            unitLabel1.messageSubIndex = 0;
            unitLabel1.reflesh = 1;
        }

        private void NumericTextBoxFormat(int pi_DisplyNo)
        {
            var gy_NmTxt = new NmTxtDigit(pi_DisplyNo, 2);

            gy_NmTxt.Do_DigitFormat(enm_Preference.enm_Length, 0, 1);

            // 英制か公制か
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                // 英制 文字型（1/100F）
                nmTextBox1.MaxLength = gy_NmTxt.MaxLength;
                // UsedLimit is switched off while the check kind, length, digits and bounds
                // change, and is switched on again only after all of them are set.
                nmTextBox1.UsedLimit = false;
                nmTextBox1.CheckedKind = CustomTool.NmTextBox.InputCheckedKind.ftfraction;
                nmTextBox1.MaxLength = gy_NmTxt.MaxLength;
                nmTextBox1.DecimalPlace = gy_NmTxt.decimalDigit;
                nmTextBox1.MaxValue = gy_NmTxt.maxVal;
                nmTextBox1.MinValue = gy_NmTxt.minVal;
                nmTextBox1.UsedLimit = true;
            }
            else
            {
                nmTextBox1.MaxLength = gy_NmTxt.MaxLength;
                nmTextBox1.DecimalPlace = gy_NmTxt.decimalDigit;
                nmTextBox1.MaxValue = gy_NmTxt.maxVal;
                nmTextBox1.MinValue = gy_NmTxt.minVal;
                nmTextBox1.UsedLimit = true;

                // 公制 文字型（10^-2）
                nmTextBox1.CheckedKind = CustomTool.NmTextBox.InputCheckedKind.Decimal;
                // Only the metric branch sets AllowMinus; the imperial branch leaves it as it was.
                nmTextBox1.AllowMinus = true;
            }

            // Both units check the input in Validating, that is, when the box is left.
            nmTextBox1.CheckedTiming = CustomTool.NmTextBox.InputCheckedTiming.Validating;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            g_OpnSts = false;
            Hide();
            // The event is raised after Hide and after FormStatus is set to false, so handlers see
            // the window already hidden.
            AfterFormHide(sender, e);
        }
    }
}
