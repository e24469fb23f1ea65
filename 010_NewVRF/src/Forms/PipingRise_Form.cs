/*
 * Shows a fixed-size dialog holding only a label and a Close button. Both the button and Escape
 * return DialogResult.Cancel, and the form neither reads nor writes any data.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Forms.Modeless_Form
{
    /// <summary>
    /// 配管立上り
    /// What the dialog edits is not held in this code, so it offers
    /// only Close (Cancel) and the callers' OK branch does not run.
    /// </summary>
    public class PipingRise_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button button1;

        public PipingRise_Form()
        {
            InitializeComponent();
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
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(12, 128);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "Close";
            this.Controls.Add(this.button1);
            // 
            // PipingRise_Form
            // 
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(324, 166);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PipingRise_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PipingRise";
            this.ResumeLayout(false);
        }
    }
}
