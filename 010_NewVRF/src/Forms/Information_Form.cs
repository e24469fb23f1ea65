using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// 画面の説明
    /// Shows the screen's title and the help file the language table names for it.
    /// </summary>
    public class Information_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button button1;

        public Information_Form(int pi_DispNo)
        {
            InitializeComponent();
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_DispNo, 0, 1, 1);
            string ls_Help = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HelpFile(Utils._Series, pi_DispNo);
            string ls_Path = Utils.PathCombine(new string[] { Application.StartupPath, "Help", ls_Help });
            this.label1.Text = (ls_Help != "" && System.IO.File.Exists(ls_Path)) ? System.IO.File.ReadAllText(ls_Path) : ls_Help;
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
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 104);
            this.Controls.Add(this.label1);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(12, 128);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "OK";
            this.Controls.Add(this.button1);
            // 
            // Information_Form
            // 
            this.ClientSize = new System.Drawing.Size(324, 166);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Information_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Information";
            this.ResumeLayout(false);
        }
    }
}
