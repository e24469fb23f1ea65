namespace NewVRF.Forms
{
    partial class Piping_Form
    {
        /// <summary>
        /// The controls the form's code uses: the unit list and settings on the left (panel3),
        /// the drawing (panel4/pictureBox1), the error list (panel5) and the four tool strips.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_TtalPLength = new System.Windows.Forms.Label();
            this.lbl_ActPLength = new System.Windows.Forms.Label();
            this.lbl_ActPLengthAct = new System.Windows.Forms.Label();
            this.lbl_HeightDiff = new System.Windows.Forms.Label();
            this.lbl_Refrigirant = new System.Windows.Forms.Label();
            this.lbl_RefrigirantMass = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn2 = new System.Windows.Forms.ToolStrip();
            this.tsBtn3 = new System.Windows.Forms.ToolStrip();
            this.tsBtn4 = new System.Windows.Forms.ToolStrip();
            this.dg_Error = new NewVRF.CustomTool.DataGridViewEx();
            this.evviren_ListView1 = new NewVRF.CustomTool.Evviren_ListView();
            this.tsBtn_Combine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Header = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Release = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_UpDwn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Unit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_CoolOnly = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_DelInsrt = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Do = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Reset = new System.Windows.Forms.ToolStripButton();
            this.tsBtn3_RB1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn3_RB4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn3_Edit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn3_Joint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn3_Release = new System.Windows.Forms.ToolStripButton();
            this.tsBtn4_CombineS = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn4_ReleaseS = new System.Windows.Forms.ToolStripButton();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.tsBtn2.SuspendLayout();
            this.tsBtn3.SuspendLayout();
            this.tsBtn4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(5, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(179, 570);
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.Font = new System.Drawing.Font("Arial", 9F);
            this.panel3.Controls.Add(this.evviren_ListView1);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.button2);
            // 
            // evviren_ListView1
            // 
            this.evviren_ListView1.Location = new System.Drawing.Point(1, 3);
            this.evviren_ListView1.Name = "evviren_ListView1";
            this.evviren_ListView1.Size = new System.Drawing.Size(174, 138);
            this.evviren_ListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.evviren_ListView1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.evviren_ListView1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(5, 144);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 58);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.checkBox2);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(8, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(156, 18);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(8, 36);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(156, 18);
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(5, 204);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 40);
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.checkBox3);
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(8, 16);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(156, 18);
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(5, 246);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(170, 186);
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.lbl_TtalPLength);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lbl_ActPLength);
            this.groupBox3.Controls.Add(this.lbl_ActPLengthAct);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.lbl_HeightDiff);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lbl_Refrigirant);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lbl_RefrigirantMass);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 16);
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_TtalPLength
            // 
            this.lbl_TtalPLength.Location = new System.Drawing.Point(90, 16);
            this.lbl_TtalPLength.Name = "lbl_TtalPLength";
            this.lbl_TtalPLength.Size = new System.Drawing.Size(74, 16);
            this.lbl_TtalPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 16);
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_ActPLength
            // 
            this.lbl_ActPLength.Location = new System.Drawing.Point(90, 34);
            this.lbl_ActPLength.Name = "lbl_ActPLength";
            this.lbl_ActPLength.Size = new System.Drawing.Size(74, 16);
            this.lbl_ActPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ActPLengthAct
            // 
            this.lbl_ActPLengthAct.Location = new System.Drawing.Point(90, 52);
            this.lbl_ActPLengthAct.Name = "lbl_ActPLengthAct";
            this.lbl_ActPLengthAct.Size = new System.Drawing.Size(74, 16);
            this.lbl_ActPLengthAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9 (the caption of the length worked out from the piping, lbl_ActPLengthAct)
            // 
            this.label9.Location = new System.Drawing.Point(6, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 16);
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 16);
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_HeightDiff
            // 
            this.lbl_HeightDiff.Location = new System.Drawing.Point(90, 70);
            this.lbl_HeightDiff.Name = "lbl_HeightDiff";
            this.lbl_HeightDiff.Size = new System.Drawing.Size(74, 16);
            this.lbl_HeightDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(158, 16);
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_Refrigirant
            // 
            this.lbl_Refrigirant.Location = new System.Drawing.Point(6, 104);
            this.lbl_Refrigirant.Name = "lbl_Refrigirant";
            this.lbl_Refrigirant.Size = new System.Drawing.Size(158, 30);
            this.lbl_Refrigirant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 136);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(158, 16);
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_RefrigirantMass
            // 
            this.lbl_RefrigirantMass.Location = new System.Drawing.Point(6, 152);
            this.lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
            this.lbl_RefrigirantMass.Size = new System.Drawing.Size(158, 30);
            this.lbl_RefrigirantMass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(5, 434);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(170, 60);
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.checkBox4);
            this.groupBox4.Controls.Add(this.button3);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(6, 36);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(110, 18);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(122, 14);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 40);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 496);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 16);
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 512);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 16);
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(11, 534);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(78, 28);
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(95, 534);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 28);
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(186, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(810, 570);
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.pictureBox1);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(800, 560);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.PictureBox_MouseEnter);
            this.pictureBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PictureBox_MouseWheel);
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(186, 476);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(810, 0);
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.dg_Error);
            this.panel5.Visible = false;
            // 
            // dg_Error
            // 
            this.dg_Error.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Error.Name = "dg_Error";
            this.dg_Error.ReadOnly = true;
            this.dg_Error.SelectionChanged += new System.EventHandler(this.dg_Error_SelectionChanged);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Combine,
            this.toolStripSeparator1,
            this.tsBtn_Header,
            this.toolStripSeparator2,
            this.tsBtn_Release,
            this.toolStripSeparator3,
            this.tsBtn_UpDwn,
            this.toolStripSeparator4,
            this.tsBtn_Unit,
            this.toolStripSeparator10,
            this.tsBtn_CoolOnly,
            this.toolStripSeparator12,
            this.tsBtn_DelInsrt});
            this.tsBtn.Location = new System.Drawing.Point(120, 62);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn_Combine.Name = "tsBtn_Combine";
            this.tsBtn_Combine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Combine.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Combine.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.tsBtn_Header.Name = "tsBtn_Header";
            this.tsBtn_Header.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Header.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Header.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.tsBtn_Release.Name = "tsBtn_Release";
            this.tsBtn_Release.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Release.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Release.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.tsBtn_UpDwn.Name = "tsBtn_UpDwn";
            this.tsBtn_UpDwn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_UpDwn.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_UpDwn.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.tsBtn_Unit.Name = "tsBtn_Unit";
            this.tsBtn_Unit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Unit.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Unit.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.tsBtn_CoolOnly.Name = "tsBtn_CoolOnly";
            this.tsBtn_CoolOnly.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_CoolOnly.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_CoolOnly.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.tsBtn_DelInsrt.Name = "tsBtn_DelInsrt";
            this.tsBtn_DelInsrt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_DelInsrt.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_DelInsrt.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // tsBtn2
            // 
            this.tsBtn2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBtn2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Undo,
            this.toolStripSeparator5,
            this.tsBtn_Do,
            this.toolStripSeparator6,
            this.tsBtn_Reset});
            this.tsBtn2.Location = new System.Drawing.Point(9, 62);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn_Undo.Name = "tsBtn_Undo";
            this.tsBtn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Undo.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Undo.Click += new System.EventHandler(this.tsBtn2_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.tsBtn_Do.Name = "tsBtn_Do";
            this.tsBtn_Do.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Do.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Do.Click += new System.EventHandler(this.tsBtn2_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.tsBtn_Reset.Name = "tsBtn_Reset";
            this.tsBtn_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Reset.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Reset.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // tsBtn3
            // 
            this.tsBtn3.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBtn3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn3_RB1,
            this.toolStripSeparator7,
            this.tsBtn3_RB4,
            this.toolStripSeparator8,
            this.tsBtn3_Edit,
            this.toolStripSeparator9,
            this.tsBtn3_Joint,
            this.toolStripSeparator11,
            this.tsBtn3_Release});
            this.tsBtn3.Location = new System.Drawing.Point(420, 62);
            this.tsBtn3.Name = "tsBtn3";
            this.tsBtn3_RB1.Name = "tsBtn3_RB1";
            this.tsBtn3_RB1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn3_RB1.Size = new System.Drawing.Size(23, 22);
            this.tsBtn3_RB1.Click += new System.EventHandler(this.tsBtn3_Click);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.tsBtn3_RB4.Name = "tsBtn3_RB4";
            this.tsBtn3_RB4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn3_RB4.Size = new System.Drawing.Size(23, 22);
            this.tsBtn3_RB4.Click += new System.EventHandler(this.tsBtn3_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.tsBtn3_Edit.Name = "tsBtn3_Edit";
            this.tsBtn3_Edit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn3_Edit.Size = new System.Drawing.Size(23, 22);
            this.tsBtn3_Edit.Click += new System.EventHandler(this.tsBtn3_Click);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.tsBtn3_Joint.Name = "tsBtn3_Joint";
            this.tsBtn3_Joint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn3_Joint.Size = new System.Drawing.Size(23, 22);
            this.tsBtn3_Joint.Click += new System.EventHandler(this.tsBtn3_Click);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.tsBtn3_Release.Name = "tsBtn3_Release";
            this.tsBtn3_Release.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn3_Release.Size = new System.Drawing.Size(23, 22);
            this.tsBtn3_Release.Click += new System.EventHandler(this.tsBtn3_Click);
            // 
            // tsBtn4
            // 
            this.tsBtn4.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBtn4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn4_CombineS,
            this.toolStripSeparator13,
            this.tsBtn4_ReleaseS});
            this.tsBtn4.Location = new System.Drawing.Point(660, 62);
            this.tsBtn4.Name = "tsBtn4";
            this.tsBtn4_CombineS.Name = "tsBtn4_CombineS";
            this.tsBtn4_CombineS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn4_CombineS.Size = new System.Drawing.Size(23, 22);
            this.tsBtn4_CombineS.Click += new System.EventHandler(this.tsBtn_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.tsBtn4_ReleaseS.Name = "tsBtn4_ReleaseS";
            this.tsBtn4_ReleaseS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn4_ReleaseS.Size = new System.Drawing.Size(23, 22);
            this.tsBtn4_ReleaseS.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // Piping_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Controls.Add(this.tsBtn);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.tsBtn3);
            this.Controls.Add(this.tsBtn4);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "Piping_Form";
            this.Text = "Piping";
            this.Load += new System.EventHandler(this.Piping_Form_Load);
            this.Activated += new System.EventHandler(this.Piping_Form_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Piping_Form_FormClosing);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.tsBtn2, 0);
            this.Controls.SetChildIndex(this.tsBtn3, 0);
            this.Controls.SetChildIndex(this.tsBtn4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).EndInit();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn3.ResumeLayout(false);
            this.tsBtn3.PerformLayout();
            this.tsBtn4.ResumeLayout(false);
            this.tsBtn4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label9;
    }
}
