/*
 * A modal dialog copies eight numeric entries into its own boxes, lets the user edit them, and
 * hands them back with a dialog result. The caller must set the source boxes through the
 * NmTextBoxN setters before the form loads, because Load copies each source box's limits,
 * enablement and visibility onto the matching local box. Texts and the height status move through
 * the _Text properties and Height_Status. button2 validates the shown boxes before closing, and
 * button1 closes at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.CustomTool;

namespace VRF_ML
{
    //-----------------------------------------------------------------------------------------------
    // Module      : ML_SimlPipeLength_Form.cs
    // Description : シミュレーション配管長入力
    // Opened by ML_Outdoor_New_Form's button10 "Pipeing length...": it takes the
    // outdoor form's pipe length boxes 6, 8, 10, 12, 16, 19, 20, the height box 7 and the height
    // status (1 higher, 2 same, 3 lower), lets them be edited, and on OK hands the texts back.
    //-----------------------------------------------------------------------------------------------
    public partial class ML_SimlPipeLength_Form : Form
    {
        /// <summary>
        /// Number of indoor lengths shown: boxes 0 to 3 at or beyond this index are hidden on load,
        /// so a value of 2 leaves only boxes 6 and 8.
        /// </summary>
        private int gi_connectNos;

        // The outdoor form's boxes, in the order of gi_BoxNo
        private NmTextBox[] g_SrcBox = new NmTextBox[8];

        // This form's boxes: the same numbers as the outdoor form's
        private static readonly int[] gi_BoxNo = new int[] { 6, 8, 10, 12, 16, 19, 20, 7 };

        /// <summary>
        /// These boxes are created in InitializeComponent, so the _Text properties work any time
        /// after construction.
        /// </summary>
        private NmTextBox[] g_Box = new NmTextBox[8];

        /// <summary>
        /// Each label pairs with the g_Box at the same index, and only the first four get names
        /// through Indr_Name1 to Indr_Name4.
        /// </summary>
        private Label[] g_BoxLabel = new Label[8];

        /// <summary>
        /// The three buttons are, in order, +, = and -, and all sit on the form itself, so WinForms
        /// keeps only one checked.
        /// </summary>
        private RadioButton[] g_Height = new RadioButton[3];

        private Label lbl_Unit;

        private Label lbl_OutdrName;

        private Button button1;

        private Button button2;

        public int V3Flag { get; set; }

        public List<int> INDR_Models { get; set; }

        public int INDR_Model { get; set; }

        public int Outdr_Model { get; set; }

        public int PPSize_index { get; set; }

        /// <summary>
        /// These setters only store the box, and nothing is copied until Load.
        /// </summary>
        public NmTextBox NmTextBox6 { set { g_SrcBox[0] = value; } }
        public NmTextBox NmTextBox8 { set { g_SrcBox[1] = value; } }
        public NmTextBox NmTextBox10 { set { g_SrcBox[2] = value; } }
        public NmTextBox NmTextBox12 { set { g_SrcBox[3] = value; } }
        public NmTextBox NmTextBox16 { set { g_SrcBox[4] = value; } }
        public NmTextBox NmTextBox19 { set { g_SrcBox[5] = value; } }
        public NmTextBox NmTextBox20 { set { g_SrcBox[6] = value; } }
        public NmTextBox NmTextBox7 { set { g_SrcBox[7] = value; } }

        public string NmTextBox6_Text { get { return g_Box[0].Text; } set { g_Box[0].Text = value; } }
        public string NmTextBox8_Text { get { return g_Box[1].Text; } set { g_Box[1].Text = value; } }
        public string NmTextBox10_Text { get { return g_Box[2].Text; } set { g_Box[2].Text = value; } }
        public string NmTextBox12_Text { get { return g_Box[3].Text; } set { g_Box[3].Text = value; } }
        public string NmTextBox16_Text { get { return g_Box[4].Text; } set { g_Box[4].Text = value; } }
        public string NmTextBox19_Text { get { return g_Box[5].Text; } set { g_Box[5].Text = value; } }
        public string NmTextBox20_Text { get { return g_Box[6].Text; } set { g_Box[6].Text = value; } }
        public string NmTextBox7_Text { get { return g_Box[7].Text; } set { g_Box[7].Text = value; } }

        /// <summary>
        /// 高低差の状態 (1:高 2:同 3:低)
        /// </summary>
        public int Height_Status
        {
            // The getter maps the checked button's index to a status, so the "-" button at index 2
            // gives 3.
            get
            {
                for (int i = 0; i < g_Height.Length; i++)
                {
                    if (g_Height[i].Checked)
                    {
                        return i + 1;
                    }
                }
                // With no button checked, the status falls back to 2.
                return 2;
            }
            set
            {
                // Values outside 1 to 3 are ignored and leave the current choice unchanged.
                if (value >= 1 && value <= 3)
                {
                    g_Height[value - 1].Checked = true;
                }
            }
        }

        public string Unit_label { set { lbl_Unit.Text = value; } }

        public string Indr_Name1 { set { g_BoxLabel[0].Text = value; } }
        public string Indr_Name2 { set { g_BoxLabel[1].Text = value; } }
        public string Indr_Name3 { set { g_BoxLabel[2].Text = value; } }
        public string Indr_Name4 { set { g_BoxLabel[3].Text = value; } }

        public string OutdrName { set { lbl_OutdrName.Text = value; } }

        public string Btn1_Txt { set { button1.Text = value; } }

        public string Btn2_Txt { set { button2.Text = value; } }

        public ML_SimlPipeLength_Form(int pi_connectNos)
        {
            gi_connectNos = pi_connectNos;
            // The Load handler is attached after this call has built the controls it touches.
            InitializeComponent();
            this.Load += new EventHandler(ML_SimlPipeLength_Form_Load);
        }

        private void ML_SimlPipeLength_Form_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < g_Box.Length; i++)
            {
                NmTextBox src = g_SrcBox[i];
                // A source box that was never set leaves the local box with its default settings,
                // and visible.
                if (src == null)
                {
                    continue;
                }
                // The outdoor form's box gives the input rule and whether the length is used.
                g_Box[i].CheckedKind = src.CheckedKind;
                g_Box[i].DecimalPlace = src.DecimalPlace;
                g_Box[i].MaxValue = src.MaxValue;
                g_Box[i].MinValue = src.MinValue;
                g_Box[i].UsedLimit = src.UsedLimit;
                g_Box[i].Enabled = src.Enabled;
                g_Box[i].Visible = src.Visible;
                g_BoxLabel[i].Visible = src.Visible;
            }
            // Only the first gi_connectNos indoor lengths are entered.
            for (int i = gi_connectNos; i < 4; i++)
            {
                // This runs after the copy loop, so it hides these boxes even when their source is
                // visible, and a count of 4 or more hides nothing.
                g_Box[i].Visible = false;
                g_BoxLabel[i].Visible = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string ws_Msg;
            for (int i = 0; i < g_Box.Length; i++)
            {
                // Hidden or disabled boxes are skipped, so their text goes back unchecked. The
                // first failing box shows its message, takes focus and keeps the dialog open.
                if (g_Box[i].Visible && g_Box[i].Enabled && !g_Box[i].InputCheck(out ws_Msg))
                {
                    MessageBox.Show(ws_Msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    g_Box[i].Focus();
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // This handler is also reached through Escape, because button1 is the CancelButton.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Each label and box share a row 28 pixels below the previous one, and the height buttons
        /// sit on row 7 beside box 7. Enter triggers button2.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lbl_OutdrName = new Label();
            this.lbl_OutdrName.AutoSize = true;
            this.lbl_OutdrName.Location = new Point(12, 12);
            this.lbl_OutdrName.Name = "lbl_OutdrName";
            this.Controls.Add(this.lbl_OutdrName);
            for (int i = 0; i < g_Box.Length; i++)
            {
                g_BoxLabel[i] = new Label();
                g_BoxLabel[i].Location = new Point(12, 40 + 28 * i);
                g_BoxLabel[i].Size = new Size(200, 20);
                g_BoxLabel[i].Name = "label" + gi_BoxNo[i].ToString();
                g_BoxLabel[i].Text = gi_BoxNo[i].ToString();
                g_Box[i] = new NmTextBox();
                g_Box[i].Location = new Point(220, 38 + 28 * i);
                g_Box[i].Size = new Size(80, 20);
                g_Box[i].Name = "nmTextBox" + gi_BoxNo[i].ToString();
                this.Controls.Add(g_BoxLabel[i]);
                this.Controls.Add(g_Box[i]);
            }
            this.lbl_Unit = new Label();
            this.lbl_Unit.AutoSize = true;
            this.lbl_Unit.Location = new Point(310, 40);
            this.lbl_Unit.Name = "lbl_Unit";
            this.Controls.Add(this.lbl_Unit);
            for (int i = 0; i < g_Height.Length; i++)
            {
                g_Height[i] = new RadioButton();
                g_Height[i].Location = new Point(310 + 60 * i, 38 + 28 * 7);
                g_Height[i].Size = new Size(56, 20);
                g_Height[i].Name = "radioButton" + (i + 1).ToString();
                g_Height[i].Text = new string[] { "+", "=", "-" }[i];
                this.Controls.Add(g_Height[i]);
            }
            this.button1 = new Button();
            this.button1.Location = new Point(300, 280);
            this.button1.Size = new Size(90, 28);
            this.button1.Name = "button1";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2 = new Button();
            this.button2.Location = new Point(200, 280);
            this.button2.Size = new Size(90, 28);
            this.button2.Name = "button2";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.AcceptButton = this.button2;
            this.CancelButton = this.button1;
            this.ClientSize = new Size(500, 320);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ML_SimlPipeLength_Form";
            this.Text = "Piping length";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
