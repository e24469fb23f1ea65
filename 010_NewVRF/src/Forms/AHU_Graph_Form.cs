using System;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// AHU の能力グラフ
    /// Written from its caller (SN's outdoor screen, which hands on the outdoor model). The graph's
    /// data is not held in this code, so the dialog names the model and offers only Close.
    /// </summary>
    public class AHU_Graph_Form : Form
    {
        private Label label1;
        private Button button1;

        public AHU_Graph_Form()
        {
            InitializeComponent();
            this.Load += new EventHandler(this.AHU_Graph_Form_Load);
        }

        public string Outdr_Model { get; set; }

        private void AHU_Graph_Form_Load(object sender, EventArgs e)
        {
            label1.Text = Outdr_Model;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 104);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(12, 128);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "Close";
            // 
            // AHU_Graph_Form
            // 
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(324, 166);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AHU_Graph_Form";
            this.Text = "AHU";
            this.ResumeLayout(false);
        }
    }
}
