namespace VRF_FM
{
    partial class FM_Piping_Form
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsBtn2 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Modify = new System.Windows.Forms.ToolStripButton();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Combine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Header = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Release = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Up = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Dpwn = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.evviren_ListView1 = new NewVRF.CustomTool.Evviren_ListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_RefrigirantMass = new System.Windows.Forms.Label();
            this.lbl_ActPLengthAct = new System.Windows.Forms.Label();
            this.lbl_Refrigirant = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_TtalPLength = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_ActPLength = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_HeightDiff = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dg_Error = new NewVRF.CustomTool.DataGridViewEx();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.tsBtn2.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            // 
            // tsBtn2
            // 
            this.tsBtn2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Modify});
            this.tsBtn2.Location = new System.Drawing.Point(8, 61);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn2.Size = new System.Drawing.Size(35, 25);
            this.tsBtn2.TabIndex = 11;
            // 
            // tsBtn_Modify
            // 
            this.tsBtn_Modify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Modify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Modify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Modify.Name = "tsBtn_Modify";
            this.tsBtn_Modify.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Modify.Text = "modify";
            this.tsBtn_Modify.ToolTipText = "Modify Indoor";
            this.tsBtn_Modify.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Combine,
            this.toolStripSeparator1,
            this.tsBtn_Header,
            this.toolStripSeparator2,
            this.tsBtn_Release,
            this.toolStripSeparator3,
            this.tsBtn_Up,
            this.toolStripSeparator4,
            this.tsBtn_Dpwn});
            this.tsBtn.Location = new System.Drawing.Point(295, 61);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(151, 25);
            this.tsBtn.TabIndex = 10;
            // 
            // tsBtn_Combine
            // 
            this.tsBtn_Combine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Combine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Combine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Combine.Name = "tsBtn_Combine";
            this.tsBtn_Combine.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Combine.Text = "Combine";
            this.tsBtn_Combine.ToolTipText = "Add indoor";
            this.tsBtn_Combine.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Header
            // 
            this.tsBtn_Header.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Header.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Header.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Header.Name = "tsBtn_Header";
            this.tsBtn_Header.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Header.Text = "Add header";
            this.tsBtn_Header.ToolTipText = "Modify Indoor";
            this.tsBtn_Header.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Release
            // 
            this.tsBtn_Release.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Release.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Release.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Release.Name = "tsBtn_Release";
            this.tsBtn_Release.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Release.Text = "Release combine";
            this.tsBtn_Release.ToolTipText = "Copy Indoor";
            this.tsBtn_Release.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Up
            // 
            this.tsBtn_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Up.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Up.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Up.Name = "tsBtn_Up";
            this.tsBtn_Up.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Up.Text = "Up indoor order";
            this.tsBtn_Up.ToolTipText = "Delete indoor";
            this.tsBtn_Up.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Dpwn
            // 
            this.tsBtn_Dpwn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Dpwn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Dpwn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Dpwn.Name = "tsBtn_Dpwn";
            this.tsBtn_Dpwn.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Dpwn.Text = "Down indoor order";
            this.tsBtn_Dpwn.ToolTipText = "Question";
            this.tsBtn_Dpwn.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(221)))), ((int)(((byte)(218)))));
            this.panel3.Controls.Add(this.evviren_ListView1);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Location = new System.Drawing.Point(4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(179, 578);
            this.panel3.TabIndex = 1;
            // 
            // evviren_ListView1
            // 
            this.evviren_ListView1.AddcheckBox = false;
            this.evviren_ListView1.DataSourse = null;
            this.evviren_ListView1.ExceptIndoor = 0;
            this.evviren_ListView1.ItemSelectEvent = false;
            this.evviren_ListView1.Location = new System.Drawing.Point(1, 3);
            this.evviren_ListView1.MultiSelect = false;
            this.evviren_ListView1.Name = "evviren_ListView1";
            this.evviren_ListView1.Size = new System.Drawing.Size(174, 228);
            this.evviren_ListView1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lbl_RefrigirantMass);
            this.groupBox3.Controls.Add(this.lbl_ActPLengthAct);
            this.groupBox3.Controls.Add(this.lbl_Refrigirant);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lbl_TtalPLength);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lbl_ActPLength);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.lbl_HeightDiff);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(4, 289);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(170, 191);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // lbl_RefrigirantMass
            // 
            this.lbl_RefrigirantMass.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_RefrigirantMass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_RefrigirantMass.Location = new System.Drawing.Point(8, 172);
            this.lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
            this.lbl_RefrigirantMass.Size = new System.Drawing.Size(130, 14);
            this.lbl_RefrigirantMass.TabIndex = 20;
            this.lbl_RefrigirantMass.Text = "home";
            this.lbl_RefrigirantMass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ActPLengthAct
            // 
            this.lbl_ActPLengthAct.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLengthAct.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ActPLengthAct.Location = new System.Drawing.Point(30, 81);
            this.lbl_ActPLengthAct.Name = "lbl_ActPLengthAct";
            this.lbl_ActPLengthAct.Size = new System.Drawing.Size(108, 14);
            this.lbl_ActPLengthAct.TabIndex = 19;
            this.lbl_ActPLengthAct.Text = "home";
            this.lbl_ActPLengthAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Refrigirant
            // 
            this.lbl_Refrigirant.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Refrigirant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_Refrigirant.Location = new System.Drawing.Point(9, 140);
            this.lbl_Refrigirant.Name = "lbl_Refrigirant";
            this.lbl_Refrigirant.Size = new System.Drawing.Size(130, 14);
            this.lbl_Refrigirant.TabIndex = 18;
            this.lbl_Refrigirant.Text = "home";
            this.lbl_Refrigirant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(5, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "Actual piping length";
            // 
            // lbl_TtalPLength
            // 
            this.lbl_TtalPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_TtalPLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_TtalPLength.Location = new System.Drawing.Point(29, 111);
            this.lbl_TtalPLength.Name = "lbl_TtalPLength";
            this.lbl_TtalPLength.Size = new System.Drawing.Size(108, 14);
            this.lbl_TtalPLength.TabIndex = 16;
            this.lbl_TtalPLength.Text = "home";
            this.lbl_TtalPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(5, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "Actual piping length";
            // 
            // lbl_ActPLength
            // 
            this.lbl_ActPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_ActPLength.Location = new System.Drawing.Point(29, 67);
            this.lbl_ActPLength.Name = "lbl_ActPLength";
            this.lbl_ActPLength.Size = new System.Drawing.Size(108, 14);
            this.lbl_ActPLength.TabIndex = 14;
            this.lbl_ActPLength.Text = "home";
            this.lbl_ActPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ActPLength.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Actual piping length";
            // 
            // lbl_HeightDiff
            // 
            this.lbl_HeightDiff.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_HeightDiff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_HeightDiff.Location = new System.Drawing.Point(29, 51);
            this.lbl_HeightDiff.Name = "lbl_HeightDiff";
            this.lbl_HeightDiff.Size = new System.Drawing.Size(108, 14);
            this.lbl_HeightDiff.TabIndex = 12;
            this.lbl_HeightDiff.Text = "home";
            this.lbl_HeightDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 43);
            this.label3.TabIndex = 8;
            this.label3.Text = "Height differenc";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Location = new System.Drawing.Point(4, 481);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 92);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(33, 59);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 24);
            this.button2.TabIndex = 18;
            this.button2.Text = "button3";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(33, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 24);
            this.button1.TabIndex = 17;
            this.button1.Text = "button2";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.Location = new System.Drawing.Point(5, 11);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(44, 18);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Text = "ddd";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 59);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(79, 35);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(74, 18);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Horizontal";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(79, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(51, 18);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Small";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Ver/Hor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "home";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(190, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(810, 440);
            this.panel4.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(811, 452);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
            this.panel5.Controls.Add(this.dg_Error);
            this.panel5.Location = new System.Drawing.Point(190, 447);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(811, 133);
            this.panel5.TabIndex = 3;
            // 
            // dg_Error
            // 
            this.dg_Error.AllowUserToAddRows = false;
            this.dg_Error.AllowUserToDeleteRows = false;
            this.dg_Error.AllowUserToResizeColumns = false;
            this.dg_Error.AllowUserToResizeRows = false;
            this.dg_Error.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Error.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Error.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Error.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dg_Error.IsSetColor = true;
            this.dg_Error.Location = new System.Drawing.Point(0, 0);
            this.dg_Error.Name = "dg_Error";
            this.dg_Error.RowHeadersVisible = false;
            this.dg_Error.RowTemplate.Height = 21;
            this.dg_Error.Size = new System.Drawing.Size(811, 133);
            this.dg_Error.TabIndex = 0;
            this.dg_Error.SelectionChanged += new System.EventHandler(this.dg_Error_SelectionChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(5, 156);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(116, 14);
            this.label7.TabIndex = 21;
            this.label7.Text = "Actual piping length";
            // 
            // FM_Piping_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.tsBtn);
            this.Name = "FM_Piping_Form";
            this.Load += new System.EventHandler(this.Piping_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Piping_Form_FormClosing);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.tsBtn2, 0);
            this.panel2.ResumeLayout(false);
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsBtn2;
        private System.Windows.Forms.ToolStripButton tsBtn_Modify;
        private System.Windows.Forms.ToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tsBtn_Combine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsBtn_Header;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsBtn_Release;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsBtn_Up;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsBtn_Dpwn;
        private System.Windows.Forms.Panel panel3;
        private NewVRF.CustomTool.Evviren_ListView evviren_ListView1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbl_RefrigirantMass;
        private System.Windows.Forms.Label lbl_ActPLengthAct;
        private System.Windows.Forms.Label lbl_Refrigirant;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_TtalPLength;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_ActPLength;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_HeightDiff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel5;
        private NewVRF.CustomTool.DataGridViewEx dg_Error;
        private System.Windows.Forms.Label label7;
    }
}
