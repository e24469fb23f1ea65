/*
 * Shows a fixed Yes/No dialog; No and the Escape key (through CancelButton) both return
 * DialogResult.No.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// 更新確認
    /// Asks before the update; the callers stop on No.
    /// </summary>
    public class Update_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button button1;
        private Button button2;

        public Update_Form(int pi_Kind)
        {
            InitializeComponent();
            // pi_Kind 0 takes one language row for the message, and any other value takes the
            // other.
            label1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(pi_Kind == 0 ? 7081 : 7082);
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
            this.button2 = new System.Windows.Forms.Button();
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
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button1.Location = new System.Drawing.Point(12, 128);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "Yes";
            this.Controls.Add(this.button1);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.No;
            this.button2.Location = new System.Drawing.Point(112, 128);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.Text = "No";
            this.Controls.Add(this.button2);
            // 
            // Update_Form
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(324, 166);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Update_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update";
            this.ResumeLayout(false);
        }
    }
}
