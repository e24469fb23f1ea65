namespace VRF_SN
{
    partial class SN_Controller_Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private SN_ControllerUnit SN_ControllerUnit3;
        private SN_ControllerUnit SN_ControllerUnit2;
        private SN_ControllerUnit SN_ControllerUnit1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SN_ControllerUnit1 = new SN_ControllerUnit();
            this.SN_ControllerUnit2 = new SN_ControllerUnit();
            this.SN_ControllerUnit3 = new SN_ControllerUnit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.panel3);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(39, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Control";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(221)))), ((int)(((byte)(218)))));
            this.panel3.Controls.Add(this.SN_ControllerUnit3);
            this.panel3.Controls.Add(this.SN_ControllerUnit2);
            this.panel3.Controls.Add(this.SN_ControllerUnit1);
            this.panel3.Location = new System.Drawing.Point(36, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(930, 240);
            this.panel3.TabIndex = 7;
            // 
            // SN_ControllerUnit1
            // 
            this.SN_ControllerUnit1.AccessoryID = 0;
            this.SN_ControllerUnit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.SN_ControllerUnit1.CntrllrID = 0;
            this.SN_ControllerUnit1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SN_ControllerUnit1.IndoorNos = 0;
            this.SN_ControllerUnit1.Location = new System.Drawing.Point(16, 4);
            this.SN_ControllerUnit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SN_ControllerUnit1.ModelName1 = "lbl_ModelName1";
            this.SN_ControllerUnit1.ModelName2 = "lbl_ModelName2";
            this.SN_ControllerUnit1.Name = "SN_ControllerUnit1";
            this.SN_ControllerUnit1.OutdoorNos = 0;
            this.SN_ControllerUnit1.Size = new System.Drawing.Size(283, 232);
            this.SN_ControllerUnit1.TabIndex = 0;
            this.SN_ControllerUnit1.TitleText = "System Controller";
            // 
            // SN_ControllerUnit2
            // 
            this.SN_ControllerUnit2.AccessoryID = 0;
            this.SN_ControllerUnit2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.SN_ControllerUnit2.CntrllrID = 0;
            this.SN_ControllerUnit2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SN_ControllerUnit2.IndoorNos = 0;
            this.SN_ControllerUnit2.Location = new System.Drawing.Point(324, 4);
            this.SN_ControllerUnit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SN_ControllerUnit2.ModelName1 = "lbl_ModelName1";
            this.SN_ControllerUnit2.ModelName2 = "lbl_ModelName2";
            this.SN_ControllerUnit2.Name = "SN_ControllerUnit2";
            this.SN_ControllerUnit2.OutdoorNos = 0;
            this.SN_ControllerUnit2.Size = new System.Drawing.Size(283, 232);
            this.SN_ControllerUnit2.TabIndex = 1;
            this.SN_ControllerUnit2.TitleText = "System Controller";
            // 
            // SN_ControllerUnit3
            // 
            this.SN_ControllerUnit3.AccessoryID = 0;
            this.SN_ControllerUnit3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.SN_ControllerUnit3.CntrllrID = 0;
            this.SN_ControllerUnit3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SN_ControllerUnit3.IndoorNos = 0;
            this.SN_ControllerUnit3.Location = new System.Drawing.Point(632, 4);
            this.SN_ControllerUnit3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SN_ControllerUnit3.ModelName1 = "lbl_ModelName1";
            this.SN_ControllerUnit3.ModelName2 = "lbl_ModelName2";
            this.SN_ControllerUnit3.Name = "SN_ControllerUnit3";
            this.SN_ControllerUnit3.OutdoorNos = 0;
            this.SN_ControllerUnit3.Size = new System.Drawing.Size(283, 232);
            this.SN_ControllerUnit3.TabIndex = 2;
            this.SN_ControllerUnit3.TitleText = "System Controller";
            // 
            // SN_Controller_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Name = "SN_Controller_Form";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
