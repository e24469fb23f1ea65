namespace Inst_Const.Forms
{
    partial class F50_TransmissionLine
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelConv = new System.Windows.Forms.Label();
            this.labelCtrl = new System.Windows.Forms.Label();
            this.dataGridViewEx2 = new Inst_Const.CustomTool.DataGridViewEx();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButton_Trans = new System.Windows.Forms.RadioButton();
            this.buttonTransmission = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx2)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(5, 75);
            this.panel2.Size = new System.Drawing.Size(1005, 605);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(231)))));
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.labelConv);
            this.panel3.Controls.Add(this.labelCtrl);
            this.panel3.Controls.Add(this.dataGridViewEx2);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.buttonTransmission);
            this.panel3.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(14, 13);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(972, 569);
            this.panel3.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(556, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(393, 22);
            this.label1.TabIndex = 55;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelConv
            // 
            this.labelConv.AutoSize = true;
            this.labelConv.BackColor = System.Drawing.Color.White;
            this.labelConv.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConv.Location = new System.Drawing.Point(625, 108);
            this.labelConv.Name = "labelConv";
            this.labelConv.Size = new System.Drawing.Size(80, 19);
            this.labelConv.TabIndex = 54;
            this.labelConv.Text = "Convertor";
            // 
            // labelCtrl
            // 
            this.labelCtrl.AutoSize = true;
            this.labelCtrl.BackColor = System.Drawing.Color.White;
            this.labelCtrl.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCtrl.Location = new System.Drawing.Point(434, 108);
            this.labelCtrl.Name = "labelCtrl";
            this.labelCtrl.Size = new System.Drawing.Size(79, 19);
            this.labelCtrl.TabIndex = 53;
            this.labelCtrl.Text = "Controller";
            // 
            // dataGridViewEx2
            // 
            this.dataGridViewEx2.AllowUserToAddRows = false;
            this.dataGridViewEx2.AllowUserToDeleteRows = false;
            this.dataGridViewEx2.AllowUserToResizeColumns = false;
            this.dataGridViewEx2.AllowUserToResizeRows = false;
            this.dataGridViewEx2.AutoFocusOut = true;
            this.dataGridViewEx2.BackgroundColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8});
            this.dataGridViewEx2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEx2.IsSetColor = true;
            this.dataGridViewEx2.Location = new System.Drawing.Point(39, 108);
            this.dataGridViewEx2.MultiSelect = false;
            this.dataGridViewEx2.Name = "dataGridViewEx2";
            this.dataGridViewEx2.RowHeadersVisible = false;
            this.dataGridViewEx2.RowTemplate.Height = 21;
            this.dataGridViewEx2.Size = new System.Drawing.Size(914, 419);
            this.dataGridViewEx2.TabIndex = 52;
            this.dataGridViewEx2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewEx2_Scroll);
            // 
            // Column1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "VRF System";
            this.Column1.Name = "Column1";
            this.Column1.Width = 70;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Connect";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "SC";
            this.Column3.Name = "Column3";
            this.Column3.Width = 27;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "SL";
            this.Column4.Name = "Column4";
            this.Column4.Width = 26;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "TP";
            this.Column5.Name = "Column5";
            this.Column5.Width = 25;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "TPZ";
            this.Column6.Name = "Column6";
            this.Column6.Width = 32;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "CR";
            this.Column7.Name = "Column7";
            this.Column7.Width = 27;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "GR";
            this.Column8.Name = "Column8";
            this.Column8.Width = 28;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.radioButton_Trans);
            this.panel4.Location = new System.Drawing.Point(39, 26);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(350, 38);
            this.panel4.TabIndex = 51;
            // 
            // radioButton_Trans
            // 
            this.radioButton_Trans.AutoSize = true;
            this.radioButton_Trans.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.radioButton_Trans.Location = new System.Drawing.Point(14, 10);
            this.radioButton_Trans.Name = "radioButton_Trans";
            this.radioButton_Trans.Size = new System.Drawing.Size(153, 22);
            this.radioButton_Trans.TabIndex = 0;
            this.radioButton_Trans.TabStop = true;
            this.radioButton_Trans.Text = "Transmission line";
            this.radioButton_Trans.UseVisualStyleBackColor = true;
            // 
            // buttonTransmission
            // 
            this.buttonTransmission.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTransmission.Location = new System.Drawing.Point(808, 24);
            this.buttonTransmission.Name = "buttonTransmission";
            this.buttonTransmission.Size = new System.Drawing.Size(141, 40);
            this.buttonTransmission.TabIndex = 2;
            this.buttonTransmission.Text = "button1";
            this.buttonTransmission.UseVisualStyleBackColor = true;
            this.buttonTransmission.Click += new System.EventHandler(this.button1_Click);
            // 
            // F50_TransmissionLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Name = "F50_TransmissionLine";
            this.Text = "F50_TransmissionLine";
            this.Load += new System.EventHandler(this.F50_TransmissionLine_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonTransmission;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton radioButton_Trans;
        private CustomTool.DataGridViewEx dataGridViewEx2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.Label labelConv;
        private System.Windows.Forms.Label labelCtrl;
        private System.Windows.Forms.Label label1;

    }
}
