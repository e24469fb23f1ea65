namespace VRF_FM
{
    partial class FM_PipingSetting_Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Mstrlbl3 = new System.Windows.Forms.Label();
            this.branchEquipment3 = new NewVRF.CustomTool.BranchEquipment();
            this.Mstrlbl2 = new System.Windows.Forms.Label();
            this.branchEquipment2 = new NewVRF.CustomTool.BranchEquipment();
            this.BrnchButton = new System.Windows.Forms.Button();
            this.Mstrlbl1 = new System.Windows.Forms.Label();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.PP_pictureBox = new System.Windows.Forms.PictureBox();
            this.ArrwBtnRight = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btn_Pref6 = new System.Windows.Forms.Button();
            this.btn_Pref5 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.branchEquipment1 = new NewVRF.CustomTool.BranchEquipment();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.stsStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PP_pictureBox)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(206, 221, 218);
            this.panel1.Controls.Add(this.Mstrlbl3);
            this.panel1.Controls.Add(this.branchEquipment3);
            this.panel1.Controls.Add(this.Mstrlbl2);
            this.panel1.Controls.Add(this.branchEquipment2);
            this.panel1.Controls.Add(this.BrnchButton);
            this.panel1.Controls.Add(this.Mstrlbl1);
            this.panel1.Controls.Add(this.stsStrip);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.PP_pictureBox);
            this.panel1.Controls.Add(this.ArrwBtnRight);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btn_Pref6);
            this.panel1.Controls.Add(this.btn_Pref5);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.branchEquipment1);
            this.panel1.Location = new System.Drawing.Point(0, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 665);
            this.panel1.TabIndex = 0;
            // 
            // Mstrlbl3
            // 
            this.Mstrlbl3.AutoSize = true;
            this.Mstrlbl3.BackColor = System.Drawing.Color.White;
            this.Mstrlbl3.Font = new System.Drawing.Font("Arial", 9F);
            this.Mstrlbl3.Location = new System.Drawing.Point(213, 591);
            this.Mstrlbl3.Name = "Mstrlbl3";
            this.Mstrlbl3.Size = new System.Drawing.Size(41, 15);
            this.Mstrlbl3.TabIndex = 30;
            this.Mstrlbl3.Text = "label2";
            // 
            // branchEquipment3
            // 
            this.branchEquipment3.BackColor = System.Drawing.Color.FromArgb(238, 243, 243);
            this.branchEquipment3.Font = new System.Drawing.Font("Arial", 9F);
            this.branchEquipment3.Is_Checked_BBOption = false;
            this.branchEquipment3.Location = new System.Drawing.Point(216, 429);
            this.branchEquipment3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.branchEquipment3.Name = "branchEquipment3";
            this.branchEquipment3.Size = new System.Drawing.Size(260, 210);
            this.branchEquipment3.TabIndex = 33;
            // 
            // Mstrlbl2
            // 
            this.Mstrlbl2.AutoSize = true;
            this.Mstrlbl2.BackColor = System.Drawing.Color.White;
            this.Mstrlbl2.Font = new System.Drawing.Font("Arial", 9F);
            this.Mstrlbl2.Location = new System.Drawing.Point(213, 380);
            this.Mstrlbl2.Name = "Mstrlbl2";
            this.Mstrlbl2.Size = new System.Drawing.Size(41, 15);
            this.Mstrlbl2.TabIndex = 29;
            this.Mstrlbl2.Text = "label2";
            // 
            // branchEquipment2
            // 
            this.branchEquipment2.BackColor = System.Drawing.Color.FromArgb(238, 243, 243);
            this.branchEquipment2.Font = new System.Drawing.Font("Arial", 9F);
            this.branchEquipment2.Is_Checked_BBOption = false;
            this.branchEquipment2.Location = new System.Drawing.Point(215, 217);
            this.branchEquipment2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.branchEquipment2.Name = "branchEquipment2";
            this.branchEquipment2.Size = new System.Drawing.Size(260, 210);
            this.branchEquipment2.TabIndex = 32;
            // 
            // BrnchButton
            // 
            this.BrnchButton.Location = new System.Drawing.Point(77, 580);
            this.BrnchButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BrnchButton.Name = "BrnchButton";
            this.BrnchButton.Size = new System.Drawing.Size(71, 51);
            this.BrnchButton.TabIndex = 31;
            this.BrnchButton.UseVisualStyleBackColor = true;
            // 
            // Mstrlbl1
            // 
            this.Mstrlbl1.AutoSize = true;
            this.Mstrlbl1.BackColor = System.Drawing.Color.White;
            this.Mstrlbl1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Mstrlbl1.Location = new System.Drawing.Point(213, 169);
            this.Mstrlbl1.Name = "Mstrlbl1";
            this.Mstrlbl1.Size = new System.Drawing.Size(41, 15);
            this.Mstrlbl1.TabIndex = 28;
            this.Mstrlbl1.Text = "label2";
            // 
            // stsStrip
            // 
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.stsStrip.Location = new System.Drawing.Point(0, 643);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.stsStrip.Size = new System.Drawing.Size(744, 22);
            this.stsStrip.TabIndex = 27;
            this.stsStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(125, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 614);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 26;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // PP_pictureBox
            // 
            this.PP_pictureBox.BackColor = System.Drawing.Color.White;
            this.PP_pictureBox.Location = new System.Drawing.Point(5, 5);
            this.PP_pictureBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PP_pictureBox.Name = "PP_pictureBox";
            this.PP_pictureBox.Size = new System.Drawing.Size(209, 634);
            this.PP_pictureBox.TabIndex = 25;
            this.PP_pictureBox.TabStop = false;
            // 
            // ArrwBtnRight
            // 
            this.ArrwBtnRight.Location = new System.Drawing.Point(481, 260);
            this.ArrwBtnRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ArrwBtnRight.Name = "ArrwBtnRight";
            this.ArrwBtnRight.Size = new System.Drawing.Size(37, 39);
            this.ArrwBtnRight.TabIndex = 24;
            this.ArrwBtnRight.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(238, 243, 243);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Location = new System.Drawing.Point(488, 483);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(28, 110);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(7, 70);
            this.radioButton3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(14, 13);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(7, 42);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(7, 19);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // btn_Pref6
            // 
            this.btn_Pref6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Pref6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Pref6.ForeColor = System.Drawing.Color.White;
            this.btn_Pref6.Location = new System.Drawing.Point(484, 598);
            this.btn_Pref6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Pref6.Name = "btn_Pref6";
            this.btn_Pref6.Size = new System.Drawing.Size(122, 42);
            this.btn_Pref6.TabIndex = 22;
            this.btn_Pref6.Text = "OK";
            this.btn_Pref6.UseVisualStyleBackColor = true;
            // 
            // btn_Pref5
            // 
            this.btn_Pref5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Pref5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Pref5.ForeColor = System.Drawing.Color.White;
            this.btn_Pref5.Location = new System.Drawing.Point(611, 598);
            this.btn_Pref5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Pref5.Name = "btn_Pref5";
            this.btn_Pref5.Size = new System.Drawing.Size(122, 42);
            this.btn_Pref5.TabIndex = 21;
            this.btn_Pref5.Text = "Cancel";
            this.btn_Pref5.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(238, 243, 243);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Location = new System.Drawing.Point(520, -3);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(218, 593);
            this.panel2.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "Not assigned indoor unit";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(1, 32);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(215, 557);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // branchEquipment1
            // 
            this.branchEquipment1.BackColor = System.Drawing.Color.FromArgb(238, 243, 243);
            this.branchEquipment1.Font = new System.Drawing.Font("Arial", 9F);
            this.branchEquipment1.Is_Checked_BBOption = false;
            this.branchEquipment1.Location = new System.Drawing.Point(216, 5);
            this.branchEquipment1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.branchEquipment1.Name = "branchEquipment1";
            this.branchEquipment1.Size = new System.Drawing.Size(260, 210);
            this.branchEquipment1.TabIndex = 2;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FM_PipingSetting_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(35, 86, 97);
            this.ClientSize = new System.Drawing.Size(744, 668);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FM_PipingSetting_Form";
            this.ShowInTaskbar = false;
            this.Text = "FM_PipingSetting_Form";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PP_pictureBox)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private NewVRF.CustomTool.BranchEquipment branchEquipment1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_Pref6;
        private System.Windows.Forms.Button btn_Pref5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button ArrwBtnRight;
        private System.Windows.Forms.PictureBox PP_pictureBox;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label Mstrlbl3;
        private System.Windows.Forms.Label Mstrlbl2;
        private System.Windows.Forms.Label Mstrlbl1;
        private System.Windows.Forms.Button BrnchButton;
        private NewVRF.CustomTool.BranchEquipment branchEquipment3;
        private NewVRF.CustomTool.BranchEquipment branchEquipment2;
    }
}
