namespace VRF_FM
{
    partial class FM_Controller_Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private FM_ControllerUnit FM_ControllerUnit3;
        private FM_ControllerUnit FM_ControllerUnit2;
        private FM_ControllerUnit FM_ControllerUnit1;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.FM_ControllerUnit1 = new FM_ControllerUnit();
            this.FM_ControllerUnit2 = new FM_ControllerUnit();
            this.FM_ControllerUnit3 = new FM_ControllerUnit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.panel3);
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(39, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Control";
            this.panel3.BackColor = System.Drawing.Color.FromArgb(206, 221, 218);
            this.panel3.Controls.Add(this.FM_ControllerUnit3);
            this.panel3.Controls.Add(this.FM_ControllerUnit2);
            this.panel3.Controls.Add(this.FM_ControllerUnit1);
            this.panel3.Location = new System.Drawing.Point(36, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(930, 240);
            this.panel3.TabIndex = 7;
            this.FM_ControllerUnit1.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.FM_ControllerUnit1.Location = new System.Drawing.Point(16, 4);
            this.FM_ControllerUnit1.Name = "FM_ControllerUnit1";
            this.FM_ControllerUnit1.Size = new System.Drawing.Size(283, 232);
            this.FM_ControllerUnit1.TabIndex = 0;
            this.FM_ControllerUnit1.Visible = false;
            this.FM_ControllerUnit2.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.FM_ControllerUnit2.Location = new System.Drawing.Point(324, 4);
            this.FM_ControllerUnit2.Name = "FM_ControllerUnit2";
            this.FM_ControllerUnit2.Size = new System.Drawing.Size(283, 232);
            this.FM_ControllerUnit2.TabIndex = 1;
            this.FM_ControllerUnit2.Visible = false;
            this.FM_ControllerUnit3.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.FM_ControllerUnit3.Location = new System.Drawing.Point(632, 4);
            this.FM_ControllerUnit3.Name = "FM_ControllerUnit3";
            this.FM_ControllerUnit3.Size = new System.Drawing.Size(283, 232);
            this.FM_ControllerUnit3.TabIndex = 2;
            this.FM_ControllerUnit3.Visible = false;
            this.Name = "FM_Controller_Form";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
