using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// DXキット マスター登録確認
    /// Lists the kit's items as "label  value unit" lines by item number. How the kit is then
    /// registered as a master is not held in this code, so the dialog offers only Close (Cancel).
    /// </summary>
    public class DXK_MstrCnfrm_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox1;
        private Button button1;
        private SortedDictionary<int, string[]> g_Items = new SortedDictionary<int, string[]>();
        private int gi_DXKind;

        public DXK_MstrCnfrm_Form()
        {
            InitializeComponent();
            this.Load += new EventHandler(this.DXK_MstrCnfrm_Form_Load);
        }

        public string ModelName { get; set; }

        public void set_DXKind(int pi_Kind)
        {
            gi_DXKind = pi_Kind;
        }

        private string[] Item(int pi_Idx)
        {
            if (!g_Items.ContainsKey(pi_Idx))
            {
                g_Items[pi_Idx] = new string[] { "", "", "" };
            }
            return g_Items[pi_Idx];
        }

        public void set_LabelText(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[0] = ps_Text;
        }

        public void set_NmriText(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[1] = ps_Text;
        }

        public void set_UnitLabel(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[2] = ps_Text;
        }

        private void DXK_MstrCnfrm_Form_Load(object sender, EventArgs e)
        {
            this.Text = ModelName;
            List<string> ll_Lines = new List<string>();
            foreach (KeyValuePair<int, string[]> kv in g_Items)
            {
                ll_Lines.Add(string.Format("{0}  {1} {2}", kv.Value[0], kv.Value[1], kv.Value[2]).Trim());
            }
            textBox1.Lines = ll_Lines.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(8, 8);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(360, 300);
            this.textBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(8, 316);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close";
            // 
            // DXK_MstrCnfrm_Form
            // 
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(376, 350);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DXK_MstrCnfrm_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
