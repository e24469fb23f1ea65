namespace Inst_Output.Forms
{
    using Inst_Output;
    using System;
    using System.Windows.Forms;

    public partial class Menu_Form : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            progressBar1 = new System.Windows.Forms.ProgressBar();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(4, 25);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(547, 26);
            progressBar1.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            label1.Location = new System.Drawing.Point(4, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(49, 15);
            label1.TabIndex = 1;
            label1.Text = "label1";
            // 
            // Menu_Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            ClientSize = new System.Drawing.Size(560, 65);
            ControlBox = false;
            Controls.Add(progressBar1);
            Controls.Add(label1);
            Name = "Menu_Form";
            Load += new System.EventHandler(Menu_Form_Load);
            Activated += new System.EventHandler(Menu_Form_Activated);
            // Mono raises no Activated for this first form when no window manager gives it the focus;
            // Shown runs the same start once (gb_InitFlg); Activated then finds it done.
            Shown += new System.EventHandler(Menu_Form_Activated);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(Menu_Form_FormClosed);
            ResumeLayout(false);
            PerformLayout();
        }

        private ProgressBar progressBar1;
        private Label label1;
    }
}
