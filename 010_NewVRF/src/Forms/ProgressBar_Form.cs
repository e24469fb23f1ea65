using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// 処理中表示
    /// Each IncreasePGB moves the bar one step; past the end it starts again from zero, since the
    /// callers do not know their step count beforehand.
    /// </summary>
    public class ProgressBar_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBar1;
        private Label label1;

        public ProgressBar_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 処理名 and the number of steps the bar runs to (the installation drawing's callers:
        /// null leaves the title empty).
        /// </summary>
        public ProgressBar_Form(string ps_Title, int pi_Maximum) : this()
        {
            if (ps_Title != null) this.Title = ps_Title;
            this.progressBar1.Maximum = Math.Max(1, pi_Maximum);
        }

        /// <summary>
        /// 進捗を pi_Steps 進める (the name the installation drawing's checks call it by)
        /// </summary>
        public void PerformStep(int pi_Steps)
        {
            for (int i = 0; i < pi_Steps; i++) IncreasePGB();
        }

        /// <summary>
        /// 処理名
        /// </summary>
        public string Title
        {
            set
            {
                this.label1.Text = value;
                this.Text = value;
            }
        }

        /// <summary>
        /// 進捗を１つ進める
        /// </summary>
        public void IncreasePGB()
        {
            if (this.progressBar1.Value >= this.progressBar1.Maximum)
            {
                this.progressBar1.Value = this.progressBar1.Minimum;
            }
            this.progressBar1.PerformStep();
            this.Refresh();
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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 25);
            this.progressBar1.Maximum = 100;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(547, 26);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 1;
            // 
            // ProgressBar_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            this.ClientSize = new System.Drawing.Size(560, 65);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProgressBar_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
