using NewVRF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VRF_SN {
    public partial class SN_Outdoor_New_Form : Form {
        /// <summary>
        /// Layout stays suspended until every control is set, then resumes once.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SN_Outdoor_New_Form));
            this.groupBox1 = new GroupBox();
            this.groupBox12 = new GroupBox();
            this.lbl_RC = new Label();
            this.button4 = new Button();
            this.label19 = new Label();
            this.comb_RC = new ComboBox();
            this.groupBox6 = new GroupBox();
            this.label35 = new Label();
            this.lbl_ActHC = new Label();
            this.lbl_ActSC = new Label();
            this.lbl_ActTC = new Label();
            this.lbl_recHC = new Label();
            this.lbl_recSC = new Label();
            this.lbl_recTC = new Label();
            this.label25 = new Label();
            this.label24 = new Label();
            this.label23 = new Label();
            this.label22 = new Label();
            this.label21 = new Label();
            this.groupBox5 = new GroupBox();
            this.button8 = new Button();
            this.panel2 = new Panel();
            this.label43 = new Label();
            this.nmTextBox13 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel15 = new NewVRF.CustomTool.UnitLabel();
            this.label34 = new Label();
            this.button7 = new Button();
            this.panel1 = new Panel();
            this.label33 = new Label();
            this.combPipe = new ComboBox();
            this.button6 = new Button();
            this.button5 = new Button();
            this.button3 = new Button();
            this.label29 = new Label();
            this.groupBox11 = new GroupBox();
            this.label42 = new Label();
            this.groupBox14 = new GroupBox();
            this.label41 = new Label();
            this.label40 = new Label();
            this.label39 = new Label();
            this.label38 = new Label();
            this.label37 = new Label();
            this.pictBox_Indoor = new PictureBox();
            this.label11 = new Label();
            this.nmTextBox12 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox11 = new NewVRF.CustomTool.NmTextBox();
            this.lbl_Psize = new Label();
            this.unitLabel11 = new NewVRF.CustomTool.UnitLabel();
            this.pictureBox_Pipe = new PictureBox();
            this.label20 = new Label();
            this.lbl_RefrigirantMass = new Label();
            this.unitLabel12 = new NewVRF.CustomTool.UnitLabel();
            this.pictureBox_low_in1 = new PictureBox();
            this.pictureBox_same_in1 = new PictureBox();
            this.pictureBox_high_in1 = new PictureBox();
            this.radioButton5 = new RadioButton();
            this.radioButton6 = new RadioButton();
            this.radioButton7 = new RadioButton();
            this.pictureBox_Indr = new PictureBox();
            this.pictureBox_Outdr = new PictureBox();
            this.comb_OutdrModel = new ComboBox();
            this.lbl_OutdrModel = new Label();
            this.label5 = new Label();
            this.comb_IndrModel = new ComboBox();
            this.lbl_IndrModel = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.checkBox1 = new CheckBox();
            this.combType = new ComboBox();
            this.groupBox7 = new GroupBox();
            this.groupBox13 = new GroupBox();
            this.label30 = new Label();
            this.lbl_range_Press = new Label();
            this.label32 = new Label();
            this.lbl_range_Flow = new Label();
            this.label31 = new Label();
            this.radioButton9 = new RadioButton();
            this.radioButton8 = new RadioButton();
            this.nmTextBox10 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel10 = new NewVRF.CustomTool.UnitLabel();
            this.label18 = new Label();
            this.nmTextBox9 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel9 = new NewVRF.CustomTool.UnitLabel();
            this.label17 = new Label();
            this.groupBox10 = new GroupBox();
            this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel3 = new NewVRF.CustomTool.UnitLabel();
            this.label9 = new Label();
            this.label10 = new Label();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
            this.label8 = new Label();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
            this.label7 = new Label();
            this.label6 = new Label();
            this.groupBox9 = new GroupBox();
            this.unitLabel14 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox8 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel8 = new NewVRF.CustomTool.UnitLabel();
            this.label16 = new Label();
            this.nmTextBox7 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel7 = new NewVRF.CustomTool.UnitLabel();
            this.label15 = new Label();
            this.groupBox8 = new GroupBox();
            this.label36 = new Label();
            this.unitLabel13 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox6 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel6 = new NewVRF.CustomTool.UnitLabel();
            this.label13 = new Label();
            this.nmTextBox5 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel4 = new NewVRF.CustomTool.UnitLabel();
            this.label12 = new Label();
            this.groupBox4 = new GroupBox();
            this.radioButton10 = new RadioButton();
            this.radioButton4 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.label28 = new Label();
            this.label27 = new Label();
            this.txt_Comment_Indr = new TextBox();
            this.txt_Name_Indr = new TextBox();
            this.label14 = new Label();
            this.label26 = new Label();
            this.lbl_IndrName = new Label();
            this.txt_Comment = new TextBox();
            this.txt_Name = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.button2 = new Button();
            this.button1 = new Button();
            this.stsStrip = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.checkBox2 = new CheckBox();
            this.label45 = new Label();
            this.label44 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((ISupportInitialize)(this.pictBox_Indoor)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_Pipe)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_low_in1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_same_in1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_high_in1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_Indr)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_Outdr)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.stsStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.BackColor = Color.FromArgb(203, 208, 226);
            this.groupBox1.Controls.Add(this.groupBox12);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(806, 604);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            //
            // groupBox12
            //
            this.groupBox12.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox12.Controls.Add(this.lbl_RC);
            this.groupBox12.Controls.Add(this.button4);
            this.groupBox12.Controls.Add(this.label19);
            this.groupBox12.Controls.Add(this.comb_RC);
            this.groupBox12.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox12.Location = new Point(4, 559);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(795, 41);
            this.groupBox12.TabIndex = 27;
            this.groupBox12.TabStop = false;
            //
            // lbl_RC
            //
            this.lbl_RC.AutoSize = true;
            this.lbl_RC.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_RC.ForeColor = Color.Blue;
            this.lbl_RC.Location = new Point(208, 16);
            this.lbl_RC.Name = "lbl_RC";
            this.lbl_RC.Size = new Size(39, 14);
            this.lbl_RC.TabIndex = 33;
            this.lbl_RC.Text = "home";
            //
            // button4
            //
            this.button4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button4.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button4.ForeColor = Color.White;
            this.button4.Location = new Point(649, 9);
            this.button4.Name = "button4";
            this.button4.Size = new Size(102, 29);
            this.button4.TabIndex = 28;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label19.Location = new Point(9, 16);
            this.label19.Name = "label19";
            this.label19.Size = new Size(39, 14);
            this.label19.TabIndex = 12;
            this.label19.Text = "home";
            //
            // comb_RC
            //
            this.comb_RC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comb_RC.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.comb_RC.FormattingEnabled = true;
            this.comb_RC.Location = new Point(481, 13);
            this.comb_RC.Name = "comb_RC";
            this.comb_RC.Size = new Size(145, 22);
            this.comb_RC.TabIndex = 24;
            //
            // groupBox6
            //
            this.groupBox6.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox6.Controls.Add(this.label35);
            this.groupBox6.Controls.Add(this.lbl_ActHC);
            this.groupBox6.Controls.Add(this.lbl_ActSC);
            this.groupBox6.Controls.Add(this.lbl_ActTC);
            this.groupBox6.Controls.Add(this.lbl_recHC);
            this.groupBox6.Controls.Add(this.lbl_recSC);
            this.groupBox6.Controls.Add(this.lbl_recTC);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox6.Location = new Point(3, 502);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(796, 57);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "RC";
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label35.Location = new Point(73, 20);
            this.label35.Name = "label35";
            this.label35.Size = new Size(39, 14);
            this.label35.TabIndex = 93;
            this.label35.Text = "home";
            this.label35.Visible = false;
            //
            // lbl_ActHC
            //
            this.lbl_ActHC.AutoSize = true;
            this.lbl_ActHC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_ActHC.ForeColor = Color.Blue;
            this.lbl_ActHC.Location = new Point(551, 40);
            this.lbl_ActHC.Name = "lbl_ActHC";
            this.lbl_ActHC.Size = new Size(31, 11);
            this.lbl_ActHC.TabIndex = 92;
            this.lbl_ActHC.Text = "home";
            //
            // lbl_ActSC
            //
            this.lbl_ActSC.AutoSize = true;
            this.lbl_ActSC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_ActSC.ForeColor = Color.Blue;
            this.lbl_ActSC.Location = new Point(370, 40);
            this.lbl_ActSC.Name = "lbl_ActSC";
            this.lbl_ActSC.Size = new Size(31, 11);
            this.lbl_ActSC.TabIndex = 91;
            this.lbl_ActSC.Text = "home";
            //
            // lbl_ActTC
            //
            this.lbl_ActTC.AutoSize = true;
            this.lbl_ActTC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_ActTC.ForeColor = Color.Blue;
            this.lbl_ActTC.Location = new Point(205, 40);
            this.lbl_ActTC.Name = "lbl_ActTC";
            this.lbl_ActTC.Size = new Size(31, 11);
            this.lbl_ActTC.TabIndex = 90;
            this.lbl_ActTC.Text = "home";
            //
            // lbl_recHC
            //
            this.lbl_recHC.AutoSize = true;
            this.lbl_recHC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_recHC.ForeColor = Color.Blue;
            this.lbl_recHC.Location = new Point(551, 25);
            this.lbl_recHC.Name = "lbl_recHC";
            this.lbl_recHC.Size = new Size(31, 11);
            this.lbl_recHC.TabIndex = 89;
            this.lbl_recHC.Text = "home";
            //
            // lbl_recSC
            //
            this.lbl_recSC.AutoSize = true;
            this.lbl_recSC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_recSC.ForeColor = Color.Blue;
            this.lbl_recSC.Location = new Point(370, 25);
            this.lbl_recSC.Name = "lbl_recSC";
            this.lbl_recSC.Size = new Size(31, 11);
            this.lbl_recSC.TabIndex = 88;
            this.lbl_recSC.Text = "home";
            //
            // lbl_recTC
            //
            this.lbl_recTC.AutoSize = true;
            this.lbl_recTC.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_recTC.ForeColor = Color.Blue;
            this.lbl_recTC.Location = new Point(205, 25);
            this.lbl_recTC.Name = "lbl_recTC";
            this.lbl_recTC.Size = new Size(31, 11);
            this.lbl_recTC.TabIndex = 87;
            this.lbl_recTC.Text = "home";
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label25.Location = new Point(551, 10);
            this.label25.Name = "label25";
            this.label25.Size = new Size(39, 14);
            this.label25.TabIndex = 32;
            this.label25.Text = "home";
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label24.Location = new Point(370, 10);
            this.label24.Name = "label24";
            this.label24.Size = new Size(39, 14);
            this.label24.TabIndex = 31;
            this.label24.Text = "home";
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label23.Location = new Point(205, 10);
            this.label23.Name = "label23";
            this.label23.Size = new Size(39, 14);
            this.label23.TabIndex = 30;
            this.label23.Text = "home";
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label22.Location = new Point(12, 39);
            this.label22.Name = "label22";
            this.label22.Size = new Size(39, 14);
            this.label22.TabIndex = 29;
            this.label22.Text = "home";
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label21.Location = new Point(12, 24);
            this.label21.Name = "label21";
            this.label21.Size = new Size(39, 14);
            this.label21.TabIndex = 28;
            this.label21.Text = "home";
            //
            // groupBox5
            //
            this.groupBox5.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox5.Controls.Add(this.button8);
            this.groupBox5.Controls.Add(this.panel2);
            this.groupBox5.Controls.Add(this.label34);
            this.groupBox5.Controls.Add(this.button7);
            this.groupBox5.Controls.Add(this.panel1);
            this.groupBox5.Controls.Add(this.button6);
            this.groupBox5.Controls.Add(this.button5);
            this.groupBox5.Controls.Add(this.button3);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.groupBox11);
            this.groupBox5.Controls.Add(this.comb_OutdrModel);
            this.groupBox5.Controls.Add(this.lbl_OutdrModel);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.comb_IndrModel);
            this.groupBox5.Controls.Add(this.lbl_IndrModel);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.checkBox1);
            this.groupBox5.Controls.Add(this.combType);
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox5.Location = new Point(4, 94);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(795, 406);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Tag = "";
            this.groupBox5.Text = "model";
            //
            // button8
            //
            this.button8.BackgroundImageLayout = ImageLayout.Stretch;
            this.button8.Location = new Point(722, 6);
            this.button8.Name = "button8";
            this.button8.Size = new Size(45, 45);
            this.button8.TabIndex = 262;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Visible = false;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.label43);
            this.panel2.Controls.Add(this.nmTextBox13);
            this.panel2.Controls.Add(this.unitLabel15);
            this.panel2.Location = new Point(5, 369);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(263, 36);
            this.panel2.TabIndex = 261;
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label43.Location = new Point(5, 11);
            this.label43.Name = "label43";
            this.label43.Size = new Size(39, 14);
            this.label43.TabIndex = 38;
            this.label43.Text = "home";
            //
            // nmTextBox13
            //
            this.nmTextBox13.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox13.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox13.CurrencyValue = 0;
            this.nmTextBox13.DecimalPlace = 1;
            this.nmTextBox13.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox13.isModified = false;
            this.nmTextBox13.Location = new Point(160, 8);
            this.nmTextBox13.MaxLength = 5;
            this.nmTextBox13.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox13.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox13.Name = "nmTextBox13";
            this.nmTextBox13.Size = new Size(64, 20);
            this.nmTextBox13.TabIndex = 36;
            this.nmTextBox13.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel15
            //
            this.unitLabel15.AutoSize = true;
            this.unitLabel15.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel15.ForeColor = Color.Blue;
            this.unitLabel15.Location = new Point(227, 11);
            this.unitLabel15.messageSubIndex = 0;
            this.unitLabel15.Name = "unitLabel15";
            this.unitLabel15.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel15.Size = new Size(30, 14);
            this.unitLabel15.TabIndex = 37;
            this.unitLabel15.Text = "unitL";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label34.Location = new Point(5, 49);
            this.label34.Name = "label34";
            this.label34.Size = new Size(80, 14);
            this.label34.TabIndex = 260;
            this.label34.Text = "Indoor Model";
            this.label34.Visible = false;
            //
            // button7
            //
            this.button7.BackgroundImageLayout = ImageLayout.Stretch;
            this.button7.Location = new Point(480, 50);
            this.button7.Name = "button7";
            this.button7.Size = new Size(30, 30);
            this.button7.TabIndex = 259;
            this.button7.UseVisualStyleBackColor = true;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.combPipe);
            this.panel1.Location = new Point(427, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(236, 40);
            this.panel1.TabIndex = 257;
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label33.Location = new Point(9, 1);
            this.label33.Name = "label33";
            this.label33.Size = new Size(39, 14);
            this.label33.TabIndex = 258;
            this.label33.Text = "home";
            //
            // combPipe
            //
            this.combPipe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combPipe.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.combPipe.FormattingEnabled = true;
            this.combPipe.Location = new Point(8, 16);
            this.combPipe.Name = "combPipe";
            this.combPipe.Size = new Size(210, 22);
            this.combPipe.TabIndex = 257;
            this.combPipe.TabStop = false;
            //
            // button6
            //
            this.button6.BackgroundImageLayout = ImageLayout.Stretch;
            this.button6.Location = new Point(517, 10);
            this.button6.Name = "button6";
            this.button6.Size = new Size(60, 55);
            this.button6.TabIndex = 37;
            this.button6.UseVisualStyleBackColor = true;
            //
            // button5
            //
            this.button5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button5.BackgroundImage = VRF_SN.Properties.Resources.btn_add1;
            this.button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.button5.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button5.ForeColor = Color.White;
            this.button5.Location = new Point(272, 372);
            this.button5.Name = "button5";
            this.button5.Size = new Size(127, 28);
            this.button5.TabIndex = 36;
            this.button5.Text = "button5";
            this.button5.UseVisualStyleBackColor = true;
            //
            // button3
            //
            this.button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button3.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(751, 372);
            this.button3.Name = "button3";
            this.button3.Size = new Size(33, 29);
            this.button3.TabIndex = 35;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label29.Location = new Point(15, 430);
            this.label29.Name = "label29";
            this.label29.Size = new Size(39, 14);
            this.label29.TabIndex = 34;
            this.label29.Text = "home";
            //
            // groupBox11
            //
            this.groupBox11.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox11.Controls.Add(this.label42);
            this.groupBox11.Controls.Add(this.groupBox14);
            this.groupBox11.Controls.Add(this.pictBox_Indoor);
            this.groupBox11.Controls.Add(this.label11);
            this.groupBox11.Controls.Add(this.nmTextBox12);
            this.groupBox11.Controls.Add(this.nmTextBox11);
            this.groupBox11.Controls.Add(this.lbl_Psize);
            this.groupBox11.Controls.Add(this.unitLabel11);
            this.groupBox11.Controls.Add(this.pictureBox_Pipe);
            this.groupBox11.Controls.Add(this.label20);
            this.groupBox11.Controls.Add(this.lbl_RefrigirantMass);
            this.groupBox11.Controls.Add(this.unitLabel12);
            this.groupBox11.Controls.Add(this.radioButton5);
            this.groupBox11.Controls.Add(this.radioButton6);
            this.groupBox11.Controls.Add(this.radioButton7);
            this.groupBox11.Controls.Add(this.pictureBox_low_in1);
            this.groupBox11.Controls.Add(this.pictureBox_same_in1);
            this.groupBox11.Controls.Add(this.pictureBox_high_in1);
            this.groupBox11.Controls.Add(this.pictureBox_Indr);
            this.groupBox11.Controls.Add(this.pictureBox_Outdr);
            this.groupBox11.Location = new Point(7, 267);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(785, 97);
            this.groupBox11.TabIndex = 21;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "RC";
            //
            // label42
            //
            this.label42.AutoSize = true;
            this.label42.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label42.Location = new Point(301, 22);
            this.label42.Name = "label42";
            this.label42.Size = new Size(33, 14);
            this.label42.TabIndex = 96;
            this.label42.Text = "home";
            this.label42.Visible = false;
            //
            // groupBox14
            //
            this.groupBox14.Controls.Add(this.label41);
            this.groupBox14.Controls.Add(this.label40);
            this.groupBox14.Controls.Add(this.label39);
            this.groupBox14.Controls.Add(this.label38);
            this.groupBox14.Controls.Add(this.label37);
            this.groupBox14.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox14.Location = new Point(562, 11);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new Size(200, 81);
            this.groupBox14.TabIndex = 95;
            this.groupBox14.TabStop = false;
            this.groupBox14.Visible = false;
            //
            // label41
            //
            this.label41.AutoSize = true;
            this.label41.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label41.Location = new Point(6, 61);
            this.label41.Name = "label41";
            this.label41.Size = new Size(39, 14);
            this.label41.TabIndex = 36;
            this.label41.Text = "home";
            //
            // label40
            //
            this.label40.AutoSize = true;
            this.label40.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label40.Location = new Point(6, 47);
            this.label40.Name = "label40";
            this.label40.Size = new Size(39, 14);
            this.label40.TabIndex = 35;
            this.label40.Text = "home";
            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label39.Location = new Point(6, 33);
            this.label39.Name = "label39";
            this.label39.Size = new Size(39, 14);
            this.label39.TabIndex = 34;
            this.label39.Text = "home";
            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label38.Location = new Point(6, 19);
            this.label38.Name = "label38";
            this.label38.Size = new Size(39, 14);
            this.label38.TabIndex = 33;
            this.label38.Text = "home";
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label37.Location = new Point(6, 5);
            this.label37.Name = "label37";
            this.label37.Size = new Size(39, 14);
            this.label37.TabIndex = 32;
            this.label37.Text = "home";
            //
            // pictBox_Indoor
            //
            this.pictBox_Indoor.Location = new Point(529, 13);
            this.pictBox_Indoor.Name = "pictBox_Indoor";
            this.pictBox_Indoor.Size = new Size(31, 30);
            this.pictBox_Indoor.TabIndex = 94;
            this.pictBox_Indoor.TabStop = false;
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(386, 78);
            this.label11.Name = "label11";
            this.label11.Size = new Size(95, 14);
            this.label11.TabIndex = 93;
            this.label11.Text = "hight difference";
            //
            // nmTextBox12
            //
            this.nmTextBox12.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox12.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox12.CurrencyValue = 0;
            this.nmTextBox12.DecimalPlace = 1;
            this.nmTextBox12.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox12.isModified = false;
            this.nmTextBox12.Location = new Point(569, 76);
            this.nmTextBox12.MaxLength = 5;
            this.nmTextBox12.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox12.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox12.Name = "nmTextBox12";
            this.nmTextBox12.Size = new Size(64, 20);
            this.nmTextBox12.TabIndex = 22;
            this.nmTextBox12.TextAlign = HorizontalAlignment.Right;
            //
            // nmTextBox11
            //
            this.nmTextBox11.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox11.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox11.CurrencyValue = 0;
            this.nmTextBox11.DecimalPlace = 1;
            this.nmTextBox11.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox11.isModified = false;
            this.nmTextBox11.Location = new Point(180, 9);
            this.nmTextBox11.MaxLength = 5;
            this.nmTextBox11.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox11.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox11.Name = "nmTextBox11";
            this.nmTextBox11.Size = new Size(64, 20);
            this.nmTextBox11.TabIndex = 21;
            this.nmTextBox11.TextAlign = HorizontalAlignment.Right;
            //
            // lbl_Psize
            //
            this.lbl_Psize.AutoSize = true;
            this.lbl_Psize.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_Psize.Location = new Point(333, 11);
            this.lbl_Psize.Name = "lbl_Psize";
            this.lbl_Psize.Size = new Size(33, 14);
            this.lbl_Psize.TabIndex = 77;
            this.lbl_Psize.Text = "";
            //
            // unitLabel11
            //
            this.unitLabel11.AutoSize = true;
            this.unitLabel11.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel11.ForeColor = Color.Blue;
            this.unitLabel11.Location = new Point(248, 11);
            this.unitLabel11.messageSubIndex = 0;
            this.unitLabel11.Name = "unitLabel11";
            this.unitLabel11.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel11.Size = new Size(30, 14);
            this.unitLabel11.TabIndex = 76;
            this.unitLabel11.Text = "unitL";
            //
            // pictureBox_Pipe
            //
            this.pictureBox_Pipe.BackColor = Color.FromArgb(233, 240, 248);
            this.pictureBox_Pipe.Location = new Point(137, 30);
            this.pictureBox_Pipe.Name = "pictureBox_Pipe";
            this.pictureBox_Pipe.Size = new Size(315, 41);
            this.pictureBox_Pipe.TabIndex = 88;
            this.pictureBox_Pipe.TabStop = false;
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label20.Location = new Point(10, 12);
            this.label20.Name = "label20";
            this.label20.Size = new Size(116, 14);
            this.label20.TabIndex = 87;
            this.label20.Text = "Actual piping length";
            //
            // lbl_RefrigirantMass
            //
            this.lbl_RefrigirantMass.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.lbl_RefrigirantMass.ForeColor = Color.Blue;
            this.lbl_RefrigirantMass.Location = new Point(261, 84);
            this.lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
            this.lbl_RefrigirantMass.Size = new Size(48, 13);
            this.lbl_RefrigirantMass.TabIndex = 86;
            this.lbl_RefrigirantMass.Text = "home";
            //
            // unitLabel12
            //
            this.unitLabel12.AutoSize = true;
            this.unitLabel12.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel12.ForeColor = Color.Blue;
            this.unitLabel12.Location = new Point(635, 82);
            this.unitLabel12.messageSubIndex = 0;
            this.unitLabel12.Name = "unitLabel12";
            this.unitLabel12.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel12.Size = new Size(30, 14);
            this.unitLabel12.TabIndex = 85;
            this.unitLabel12.Text = "unitL";
            //
            // pictureBox_low_in1
            //
            this.pictureBox_low_in1.Image = VRF_SN.Properties.Resources.Pipe_Lower_SN;
            this.pictureBox_low_in1.Location = new Point(706, 66);
            this.pictureBox_low_in1.Name = "pictureBox_low_in1";
            this.pictureBox_low_in1.Size = new Size(72, 26);
            this.pictureBox_low_in1.TabIndex = 83;
            this.pictureBox_low_in1.TabStop = false;
            //
            // pictureBox_same_in1
            //
            this.pictureBox_same_in1.Image = VRF_SN.Properties.Resources.Pipe_Same_SN;
            this.pictureBox_same_in1.Location = new Point(706, 39);
            this.pictureBox_same_in1.Name = "pictureBox_same_in1";
            this.pictureBox_same_in1.Size = new Size(72, 26);
            this.pictureBox_same_in1.TabIndex = 82;
            this.pictureBox_same_in1.TabStop = false;
            //
            // pictureBox_high_in1
            //
            this.pictureBox_high_in1.Image = VRF_SN.Properties.Resources.Pipe_Higher_SN;
            this.pictureBox_high_in1.Location = new Point(706, 12);
            this.pictureBox_high_in1.Name = "pictureBox_high_in1";
            this.pictureBox_high_in1.Size = new Size(72, 26);
            this.pictureBox_high_in1.TabIndex = 81;
            this.pictureBox_high_in1.TabStop = false;
            //
            // radioButton5
            //
            this.radioButton5.AutoSize = true;
            this.radioButton5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.radioButton5.ForeColor = SystemColors.ControlText;
            this.radioButton5.Location = new Point(691, 18);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new Size(14, 13);
            this.radioButton5.TabIndex = 23;
            this.radioButton5.Tag = "";
            this.radioButton5.UseVisualStyleBackColor = true;
            //
            // radioButton6
            //
            this.radioButton6.AutoSize = true;
            this.radioButton6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.radioButton6.ForeColor = SystemColors.ControlText;
            this.radioButton6.Location = new Point(691, 45);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new Size(14, 13);
            this.radioButton6.TabIndex = 24;
            this.radioButton6.UseVisualStyleBackColor = true;
            //
            // radioButton7
            //
            this.radioButton7.AutoSize = true;
            this.radioButton7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.radioButton7.ForeColor = SystemColors.ControlText;
            this.radioButton7.Location = new Point(691, 72);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new Size(14, 13);
            this.radioButton7.TabIndex = 25;
            this.radioButton7.UseVisualStyleBackColor = true;
            //
            // pictureBox_Indr
            //
            this.pictureBox_Indr.Image = (Image)resources.GetObject("pictureBox_Indr.Image");
            this.pictureBox_Indr.Location = new Point(451, 20);
            this.pictureBox_Indr.Name = "pictureBox_Indr";
            this.pictureBox_Indr.Size = new Size(76, 55);
            this.pictureBox_Indr.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox_Indr.TabIndex = 74;
            this.pictureBox_Indr.TabStop = false;
            //
            // pictureBox_Outdr
            //
            this.pictureBox_Outdr.Image = (Image)resources.GetObject("pictureBox_Outdr.Image");
            this.pictureBox_Outdr.Location = new Point(62, 20);
            this.pictureBox_Outdr.Name = "pictureBox_Outdr";
            this.pictureBox_Outdr.Size = new Size(76, 59);
            this.pictureBox_Outdr.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox_Outdr.TabIndex = 73;
            this.pictureBox_Outdr.TabStop = false;
            //
            // comb_OutdrModel
            //
            this.comb_OutdrModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comb_OutdrModel.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.comb_OutdrModel.FormattingEnabled = true;
            this.comb_OutdrModel.Location = new Point(592, 53);
            this.comb_OutdrModel.Name = "comb_OutdrModel";
            this.comb_OutdrModel.Size = new Size(160, 22);
            this.comb_OutdrModel.TabIndex = 11;
            //
            // lbl_OutdrModel
            //
            this.lbl_OutdrModel.AutoSize = true;
            this.lbl_OutdrModel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_OutdrModel.ForeColor = Color.Blue;
            this.lbl_OutdrModel.Location = new Point(589, 60);
            this.lbl_OutdrModel.Name = "lbl_OutdrModel";
            this.lbl_OutdrModel.Size = new Size(80, 14);
            this.lbl_OutdrModel.TabIndex = 15;
            this.lbl_OutdrModel.Text = "Indoor Model";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(594, 31);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 14);
            this.label5.TabIndex = 14;
            this.label5.Text = "Indoor Model";
            //
            // comb_IndrModel
            //
            this.comb_IndrModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comb_IndrModel.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.comb_IndrModel.FormattingEnabled = true;
            this.comb_IndrModel.Location = new Point(165, 54);
            this.comb_IndrModel.Name = "comb_IndrModel";
            this.comb_IndrModel.Size = new Size(310, 22);
            this.comb_IndrModel.TabIndex = 10;
            //
            // lbl_IndrModel
            //
            this.lbl_IndrModel.AutoSize = true;
            this.lbl_IndrModel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_IndrModel.ForeColor = Color.Blue;
            this.lbl_IndrModel.Location = new Point(172, 62);
            this.lbl_IndrModel.Name = "lbl_IndrModel";
            this.lbl_IndrModel.Size = new Size(39, 14);
            this.lbl_IndrModel.TabIndex = 12;
            this.lbl_IndrModel.Text = "home";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(5, 58);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 14);
            this.label4.TabIndex = 11;
            this.label4.Text = "Indoor Model";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(5, 33);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "home";
            //
            // checkBox1
            //
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(35, 15);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(90, 19);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            //
            // combType
            //
            this.combType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combType.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.combType.FormattingEnabled = true;
            this.combType.Location = new Point(164, 28);
            this.combType.Name = "combType";
            this.combType.Size = new Size(317, 22);
            this.combType.TabIndex = 9;
            //
            // groupBox7
            //
            this.groupBox7.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox7.Controls.Add(this.groupBox13);
            this.groupBox7.Controls.Add(this.groupBox10);
            this.groupBox7.Controls.Add(this.groupBox9);
            this.groupBox7.Controls.Add(this.groupBox8);
            this.groupBox7.Location = new Point(6, 75);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(785, 195);
            this.groupBox7.TabIndex = 10;
            this.groupBox7.TabStop = false;
            this.groupBox7.Tag = "";
            this.groupBox7.Text = "WWWWW";
            //
            // groupBox13
            //
            this.groupBox13.Controls.Add(this.label30);
            this.groupBox13.Controls.Add(this.lbl_range_Press);
            this.groupBox13.Controls.Add(this.label32);
            this.groupBox13.Controls.Add(this.lbl_range_Flow);
            this.groupBox13.Controls.Add(this.label31);
            this.groupBox13.Controls.Add(this.radioButton9);
            this.groupBox13.Controls.Add(this.radioButton8);
            this.groupBox13.Controls.Add(this.nmTextBox10);
            this.groupBox13.Controls.Add(this.unitLabel10);
            this.groupBox13.Controls.Add(this.label18);
            this.groupBox13.Controls.Add(this.nmTextBox9);
            this.groupBox13.Controls.Add(this.unitLabel9);
            this.groupBox13.Controls.Add(this.label17);
            this.groupBox13.Location = new Point(7, 118);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new Size(772, 75);
            this.groupBox13.TabIndex = 19;
            this.groupBox13.TabStop = false;
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label30.Location = new Point(4, 11);
            this.label30.Name = "label30";
            this.label30.Size = new Size(92, 14);
            this.label30.TabIndex = 39;
            this.label30.Text = "primary setting";
            //
            // lbl_range_Press
            //
            this.lbl_range_Press.AutoSize = true;
            this.lbl_range_Press.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_range_Press.Location = new Point(565, 56);
            this.lbl_range_Press.Name = "lbl_range_Press";
            this.lbl_range_Press.Size = new Size(39, 14);
            this.lbl_range_Press.TabIndex = 45;
            this.lbl_range_Press.Text = "home";
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label32.Location = new Point(467, 56);
            this.label32.Name = "label32";
            this.label32.Size = new Size(39, 14);
            this.label32.TabIndex = 44;
            this.label32.Text = "home";
            //
            // lbl_range_Flow
            //
            this.lbl_range_Flow.AutoSize = true;
            this.lbl_range_Flow.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbl_range_Flow.Location = new Point(277, 56);
            this.lbl_range_Flow.Name = "lbl_range_Flow";
            this.lbl_range_Flow.Size = new Size(39, 14);
            this.lbl_range_Flow.TabIndex = 43;
            this.lbl_range_Flow.Text = "home";
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label31.Location = new Point(162, 56);
            this.label31.Name = "label31";
            this.label31.Size = new Size(39, 14);
            this.label31.TabIndex = 42;
            this.label31.Text = "home";
            //
            // radioButton9
            //
            this.radioButton9.AutoSize = true;
            this.radioButton9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.radioButton9.ForeColor = Color.Black;
            this.radioButton9.Location = new Point(15, 43);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new Size(86, 18);
            this.radioButton9.TabIndex = 41;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "radioButton9";
            this.radioButton9.UseVisualStyleBackColor = true;
            //
            // radioButton8
            //
            this.radioButton8.AutoSize = true;
            this.radioButton8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.radioButton8.ForeColor = Color.Black;
            this.radioButton8.Location = new Point(15, 26);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new Size(86, 18);
            this.radioButton8.TabIndex = 40;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "radioButton8";
            this.radioButton8.UseVisualStyleBackColor = true;
            //
            // nmTextBox10
            //
            this.nmTextBox10.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox10.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox10.CurrencyValue = 0;
            this.nmTextBox10.DecimalPlace = 1;
            this.nmTextBox10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox10.isModified = false;
            this.nmTextBox10.Location = new Point(591, 33);
            this.nmTextBox10.MaxLength = 5;
            this.nmTextBox10.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox10.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox10.Name = "nmTextBox10";
            this.nmTextBox10.Size = new Size(64, 20);
            this.nmTextBox10.TabIndex = 20;
            this.nmTextBox10.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel10
            //
            this.unitLabel10.AutoSize = true;
            this.unitLabel10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel10.ForeColor = Color.Blue;
            this.unitLabel10.Location = new Point(658, 36);
            this.unitLabel10.messageSubIndex = 0;
            this.unitLabel10.Name = "unitLabel10";
            this.unitLabel10.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel10.Size = new Size(30, 14);
            this.unitLabel10.TabIndex = 38;
            this.unitLabel10.Text = "unitL";
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label18.Location = new Point(467, 13);
            this.label18.Name = "label18";
            this.label18.Size = new Size(39, 14);
            this.label18.TabIndex = 36;
            this.label18.Text = "home";
            //
            // nmTextBox9
            //
            this.nmTextBox9.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox9.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox9.CurrencyValue = 0;
            this.nmTextBox9.DecimalPlace = 1;
            this.nmTextBox9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox9.isModified = false;
            this.nmTextBox9.Location = new Point(272, 33);
            this.nmTextBox9.MaxLength = 5;
            this.nmTextBox9.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox9.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox9.Name = "nmTextBox9";
            this.nmTextBox9.Size = new Size(64, 20);
            this.nmTextBox9.TabIndex = 19;
            this.nmTextBox9.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel9
            //
            this.unitLabel9.AutoSize = true;
            this.unitLabel9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel9.ForeColor = Color.Blue;
            this.unitLabel9.Location = new Point(339, 36);
            this.unitLabel9.messageSubIndex = 0;
            this.unitLabel9.Name = "unitLabel9";
            this.unitLabel9.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel9.Size = new Size(30, 14);
            this.unitLabel9.TabIndex = 35;
            this.unitLabel9.Text = "unitL";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label17.Location = new Point(186, 13);
            this.label17.Name = "label17";
            this.label17.Size = new Size(39, 14);
            this.label17.TabIndex = 33;
            this.label17.Text = "home";
            //
            // groupBox10
            //
            this.groupBox10.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox10.Controls.Add(this.nmTextBox3);
            this.groupBox10.Controls.Add(this.unitLabel3);
            this.groupBox10.Controls.Add(this.label9);
            this.groupBox10.Controls.Add(this.label10);
            this.groupBox10.Controls.Add(this.nmTextBox2);
            this.groupBox10.Controls.Add(this.unitLabel2);
            this.groupBox10.Controls.Add(this.label8);
            this.groupBox10.Controls.Add(this.nmTextBox1);
            this.groupBox10.Controls.Add(this.unitLabel1);
            this.groupBox10.Controls.Add(this.label7);
            this.groupBox10.Controls.Add(this.label6);
            this.groupBox10.Location = new Point(7, 15);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(774, 42);
            this.groupBox10.TabIndex = 12;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Refrige";
            //
            // nmTextBox3
            //
            this.nmTextBox3.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox3.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox3.CurrencyValue = 0;
            this.nmTextBox3.DecimalPlace = 1;
            this.nmTextBox3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox3.isModified = false;
            this.nmTextBox3.Location = new Point(590, 15);
            this.nmTextBox3.MaxLength = 5;
            this.nmTextBox3.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.Name = "nmTextBox3";
            this.nmTextBox3.Size = new Size(64, 20);
            this.nmTextBox3.TabIndex = 14;
            this.nmTextBox3.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel3
            //
            this.unitLabel3.AutoSize = true;
            this.unitLabel3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel3.ForeColor = Color.Blue;
            this.unitLabel3.Location = new Point(657, 18);
            this.unitLabel3.messageSubIndex = 0;
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel3.Size = new Size(30, 14);
            this.unitLabel3.TabIndex = 24;
            this.unitLabel3.Text = "unitL";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label9.Location = new Point(539, 18);
            this.label9.Name = "label9";
            this.label9.Size = new Size(22, 14);
            this.label9.TabIndex = 22;
            this.label9.Text = "TC";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label10.Location = new Point(466, 18);
            this.label10.Name = "label10";
            this.label10.Size = new Size(39, 14);
            this.label10.TabIndex = 21;
            this.label10.Text = "home";
            //
            // nmTextBox2
            //
            this.nmTextBox2.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox2.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 1;
            this.nmTextBox2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new Point(285, 15);
            this.nmTextBox2.MaxLength = 5;
            this.nmTextBox2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new Size(64, 20);
            this.nmTextBox2.TabIndex = 13;
            this.nmTextBox2.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel2
            //
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel2.ForeColor = Color.Blue;
            this.unitLabel2.Location = new Point(352, 18);
            this.unitLabel2.messageSubIndex = 0;
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel2.Size = new Size(30, 14);
            this.unitLabel2.TabIndex = 20;
            this.unitLabel2.Text = "unitL";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label8.Location = new Point(224, 18);
            this.label8.Name = "label8";
            this.label8.Size = new Size(22, 14);
            this.label8.TabIndex = 18;
            this.label8.Text = "TC";
            //
            // nmTextBox1
            //
            this.nmTextBox1.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox1.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 1;
            this.nmTextBox1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new Point(117, 15);
            this.nmTextBox1.MaxLength = 5;
            this.nmTextBox1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new Size(64, 20);
            this.nmTextBox1.TabIndex = 12;
            this.nmTextBox1.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel1
            //
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel1.ForeColor = Color.Blue;
            this.unitLabel1.Location = new Point(184, 18);
            this.unitLabel1.messageSubIndex = 0;
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel1.Size = new Size(30, 14);
            this.unitLabel1.TabIndex = 17;
            this.unitLabel1.Text = "unitL";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label7.Location = new Point(67, 18);
            this.label7.Name = "label7";
            this.label7.Size = new Size(22, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "TC";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label6.Location = new Point(4, 18);
            this.label6.Name = "label6";
            this.label6.Size = new Size(39, 14);
            this.label6.TabIndex = 11;
            this.label6.Text = "home";
            //
            // groupBox9
            //
            this.groupBox9.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox9.Controls.Add(this.unitLabel14);
            this.groupBox9.Controls.Add(this.nmTextBox8);
            this.groupBox9.Controls.Add(this.unitLabel8);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.nmTextBox7);
            this.groupBox9.Controls.Add(this.unitLabel7);
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Location = new Point(461, 59);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(319, 58);
            this.groupBox9.TabIndex = 17;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Refrige";
            //
            // unitLabel14
            //
            this.unitLabel14.AutoSize = true;
            this.unitLabel14.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.unitLabel14.ForeColor = SystemColors.ControlText;
            this.unitLabel14.Location = new Point(109, 15);
            this.unitLabel14.messageSubIndex = 0;
            this.unitLabel14.Name = "unitLabel14";
            this.unitLabel14.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel14.Size = new Size(35, 14);
            this.unitLabel14.TabIndex = 30;
            this.unitLabel14.Text = "unitL";
            //
            // nmTextBox8
            //
            this.nmTextBox8.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox8.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox8.CurrencyValue = 0;
            this.nmTextBox8.DecimalPlace = 1;
            this.nmTextBox8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox8.isModified = false;
            this.nmTextBox8.Location = new Point(194, 33);
            this.nmTextBox8.MaxLength = 5;
            this.nmTextBox8.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox8.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox8.Name = "nmTextBox8";
            this.nmTextBox8.Size = new Size(64, 20);
            this.nmTextBox8.TabIndex = 18;
            this.nmTextBox8.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel8
            //
            this.unitLabel8.AutoSize = true;
            this.unitLabel8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel8.ForeColor = Color.Blue;
            this.unitLabel8.Location = new Point(261, 36);
            this.unitLabel8.messageSubIndex = 0;
            this.unitLabel8.Name = "unitLabel8";
            this.unitLabel8.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel8.Size = new Size(30, 14);
            this.unitLabel8.TabIndex = 29;
            this.unitLabel8.Text = "unitL";
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label16.Location = new Point(12, 36);
            this.label16.Name = "label16";
            this.label16.Size = new Size(39, 14);
            this.label16.TabIndex = 27;
            this.label16.Text = "home";
            //
            // nmTextBox7
            //
            this.nmTextBox7.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox7.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox7.CurrencyValue = 0;
            this.nmTextBox7.DecimalPlace = 1;
            this.nmTextBox7.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox7.isModified = false;
            this.nmTextBox7.Location = new Point(194, 12);
            this.nmTextBox7.MaxLength = 5;
            this.nmTextBox7.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox7.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox7.Name = "nmTextBox7";
            this.nmTextBox7.Size = new Size(64, 20);
            this.nmTextBox7.TabIndex = 17;
            this.nmTextBox7.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel7
            //
            this.unitLabel7.AutoSize = true;
            this.unitLabel7.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel7.ForeColor = Color.Blue;
            this.unitLabel7.Location = new Point(261, 15);
            this.unitLabel7.messageSubIndex = 0;
            this.unitLabel7.Name = "unitLabel7";
            this.unitLabel7.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel7.Size = new Size(30, 14);
            this.unitLabel7.TabIndex = 25;
            this.unitLabel7.Text = "unitL";
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label15.Location = new Point(12, 15);
            this.label15.Name = "label15";
            this.label15.Size = new Size(39, 14);
            this.label15.TabIndex = 22;
            this.label15.Text = "home";
            //
            // groupBox8
            //
            this.groupBox8.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Controls.Add(this.unitLabel13);
            this.groupBox8.Controls.Add(this.nmTextBox6);
            this.groupBox8.Controls.Add(this.unitLabel6);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.nmTextBox5);
            this.groupBox8.Controls.Add(this.unitLabel5);
            this.groupBox8.Controls.Add(this.nmTextBox4);
            this.groupBox8.Controls.Add(this.unitLabel4);
            this.groupBox8.Controls.Add(this.label12);
            this.groupBox8.Location = new Point(7, 59);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(450, 58);
            this.groupBox8.TabIndex = 15;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Refrige";
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label36.Location = new Point(339, 39);
            this.label36.Name = "label36";
            this.label36.Size = new Size(39, 14);
            this.label36.TabIndex = 31;
            this.label36.Text = "home";
            this.label36.Visible = false;
            //
            // unitLabel13
            //
            this.unitLabel13.AutoSize = true;
            this.unitLabel13.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.unitLabel13.ForeColor = SystemColors.ControlText;
            this.unitLabel13.Location = new Point(83, 15);
            this.unitLabel13.messageSubIndex = 0;
            this.unitLabel13.Name = "unitLabel13";
            this.unitLabel13.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel13.Size = new Size(35, 14);
            this.unitLabel13.TabIndex = 27;
            this.unitLabel13.Text = "unitL";
            //
            // nmTextBox6
            //
            this.nmTextBox6.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox6.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox6.CurrencyValue = 0;
            this.nmTextBox6.DecimalPlace = 1;
            this.nmTextBox6.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox6.isModified = false;
            this.nmTextBox6.Location = new Point(204, 36);
            this.nmTextBox6.MaxLength = 5;
            this.nmTextBox6.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox6.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox6.Name = "nmTextBox6";
            this.nmTextBox6.Size = new Size(64, 20);
            this.nmTextBox6.TabIndex = 16;
            this.nmTextBox6.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel6
            //
            this.unitLabel6.AutoSize = true;
            this.unitLabel6.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel6.ForeColor = Color.Blue;
            this.unitLabel6.Location = new Point(271, 39);
            this.unitLabel6.messageSubIndex = 0;
            this.unitLabel6.Name = "unitLabel6";
            this.unitLabel6.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel6.Size = new Size(30, 14);
            this.unitLabel6.TabIndex = 26;
            this.unitLabel6.Text = "unitL";
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(4, 39);
            this.label13.Name = "label13";
            this.label13.Size = new Size(39, 14);
            this.label13.TabIndex = 24;
            this.label13.Text = "home";
            //
            // nmTextBox5
            //
            this.nmTextBox5.BackColor = Color.FromArgb(233, 240, 248);
            this.nmTextBox5.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox5.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox5.CurrencyValue = 0;
            this.nmTextBox5.DecimalPlace = 1;
            this.nmTextBox5.Enabled = false;
            this.nmTextBox5.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox5.isModified = false;
            this.nmTextBox5.Location = new Point(342, 12);
            this.nmTextBox5.MaxLength = 5;
            this.nmTextBox5.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.Name = "nmTextBox5";
            this.nmTextBox5.Size = new Size(64, 20);
            this.nmTextBox5.TabIndex = 22;
            this.nmTextBox5.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel5
            //
            this.unitLabel5.AutoSize = true;
            this.unitLabel5.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel5.ForeColor = Color.Blue;
            this.unitLabel5.Location = new Point(409, 15);
            this.unitLabel5.messageSubIndex = 0;
            this.unitLabel5.Name = "unitLabel5";
            this.unitLabel5.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel5.Size = new Size(30, 14);
            this.unitLabel5.TabIndex = 23;
            this.unitLabel5.Text = "unitL";
            //
            // nmTextBox4
            //
            this.nmTextBox4.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox4.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox4.CurrencyValue = 0;
            this.nmTextBox4.DecimalPlace = 1;
            this.nmTextBox4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nmTextBox4.isModified = false;
            this.nmTextBox4.Location = new Point(204, 12);
            this.nmTextBox4.MaxLength = 5;
            this.nmTextBox4.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.Name = "nmTextBox4";
            this.nmTextBox4.Size = new Size(64, 20);
            this.nmTextBox4.TabIndex = 15;
            this.nmTextBox4.TextAlign = HorizontalAlignment.Right;
            //
            // unitLabel4
            //
            this.unitLabel4.AutoSize = true;
            this.unitLabel4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitLabel4.ForeColor = Color.Blue;
            this.unitLabel4.Location = new Point(271, 15);
            this.unitLabel4.messageSubIndex = 0;
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Preference = NewVRF.enm_Preference.enm_Language;
            this.unitLabel4.Size = new Size(30, 14);
            this.unitLabel4.TabIndex = 21;
            this.unitLabel4.Text = "unitL";
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label12.Location = new Point(4, 15);
            this.label12.Name = "label12";
            this.label12.Size = new Size(39, 14);
            this.label12.TabIndex = 18;
            this.label12.Text = "home";
            //
            // groupBox4
            //
            this.groupBox4.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox4.Controls.Add(this.radioButton10);
            this.groupBox4.Controls.Add(this.radioButton4);
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox4.Location = new Point(312, 52);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(490, 41);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Refrige";
            //
            // radioButton10
            //
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new Point(326, 16);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new Size(105, 19);
            this.radioButton10.TabIndex = 8;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "radioButton10";
            this.radioButton10.UseVisualStyleBackColor = true;
            //
            // radioButton4
            //
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(160, 16);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new Size(98, 19);
            this.radioButton4.TabIndex = 7;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            //
            // radioButton3
            //
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(7, 16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(98, 19);
            this.radioButton3.TabIndex = 6;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            //
            // groupBox3
            //
            this.groupBox3.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox3.Location = new Point(4, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(305, 41);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Refrige";
            //
            // radioButton2
            //
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(170, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(98, 19);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            //
            // radioButton1
            //
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(7, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(98, 19);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            this.groupBox2.BackColor = Color.FromArgb(233, 240, 248);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.txt_Comment_Indr);
            this.groupBox2.Controls.Add(this.txt_Name_Indr);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.lbl_IndrName);
            this.groupBox2.Controls.Add(this.txt_Comment);
            this.groupBox2.Controls.Add(this.txt_Name);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox2.Location = new Point(4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(795, 48);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label28.Location = new Point(401, 29);
            this.label28.Name = "label28";
            this.label28.Size = new Size(39, 14);
            this.label28.TabIndex = 84;
            this.label28.Text = "home";
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label27.Location = new Point(6, 29);
            this.label27.Name = "label27";
            this.label27.Size = new Size(39, 14);
            this.label27.TabIndex = 83;
            this.label27.Text = "home";
            //
            // txt_Comment_Indr
            //
            this.txt_Comment_Indr.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_Comment_Indr.Location = new Point(251, 26);
            this.txt_Comment_Indr.MaxLength = 20;
            this.txt_Comment_Indr.Name = "txt_Comment_Indr";
            this.txt_Comment_Indr.Size = new Size(140, 20);
            this.txt_Comment_Indr.TabIndex = 1;
            //
            // txt_Name_Indr
            //
            this.txt_Name_Indr.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_Name_Indr.Location = new Point(111, 26);
            this.txt_Name_Indr.MaxLength = 20;
            this.txt_Name_Indr.Name = "txt_Name_Indr";
            this.txt_Name_Indr.Size = new Size(140, 20);
            this.txt_Name_Indr.TabIndex = 0;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(677, 10);
            this.label14.Name = "label14";
            this.label14.Size = new Size(39, 14);
            this.label14.TabIndex = 82;
            this.label14.Text = "home";
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label26.Location = new Point(543, 10);
            this.label26.Name = "label26";
            this.label26.Size = new Size(39, 14);
            this.label26.TabIndex = 81;
            this.label26.Text = "home";
            //
            // lbl_IndrName
            //
            this.lbl_IndrName.AutoSize = true;
            this.lbl_IndrName.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_IndrName.Location = new Point(9, 11);
            this.lbl_IndrName.Name = "lbl_IndrName";
            this.lbl_IndrName.Size = new Size(33, 14);
            this.lbl_IndrName.TabIndex = 78;
            this.lbl_IndrName.Text = "home";
            this.lbl_IndrName.Visible = false;
            //
            // txt_Comment
            //
            this.txt_Comment.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_Comment.Location = new Point(647, 26);
            this.txt_Comment.MaxLength = 20;
            this.txt_Comment.Name = "txt_Comment";
            this.txt_Comment.Size = new Size(140, 20);
            this.txt_Comment.TabIndex = 3;
            //
            // txt_Name
            //
            this.txt_Name.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_Name.Location = new Point(507, 26);
            this.txt_Name.MaxLength = 20;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new Size(140, 20);
            this.txt_Name.TabIndex = 2;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(292, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(39, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "home";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(142, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "home";
            //
            // button2
            //
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(655, 611);
            this.button2.Name = "button2";
            this.button2.Size = new Size(121, 29);
            this.button2.TabIndex = 27;
            this.button2.Text = "button3";
            this.button2.UseVisualStyleBackColor = true;
            //
            // button1
            //
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(488, 611);
            this.button1.Name = "button1";
            this.button1.Size = new Size(121, 29);
            this.button1.TabIndex = 26;
            this.button1.Text = "button2";
            this.button1.UseVisualStyleBackColor = true;
            //
            // stsStrip
            //
            this.stsStrip.ImageScalingSize = new Size(20, 20);
            this.stsStrip.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            this.stsStrip.Location = new Point(0, 642);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new Size(811, 22);
            this.stsStrip.TabIndex = 32;
            this.stsStrip.Text = "statusStrip1";
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.BackColor = Color.FromArgb(192, 255, 255);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            //
            // checkBox2
            //
            this.checkBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.checkBox2.Location = new Point(5, 618);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(90, 19);
            this.checkBox2.TabIndex = 33;
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.BackColor = Color.FromArgb(233, 240, 248);
            this.label45.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label45.ForeColor = Color.Red;
            this.label45.Location = new Point(20, 329);
            this.label45.Name = "label45";
            this.label45.Size = new Size(450, 14);
            this.label45.TabIndex = 265;
            this.label45.Text = "The temperature ranges and actual performance can be set only to the nominal. ";
            this.label45.Visible = false;
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.BackColor = Color.FromArgb(233, 240, 248);
            this.label44.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label44.ForeColor = Color.Red;
            this.label44.Location = new Point(19, 309);
            this.label44.Name = "label44";
            this.label44.Size = new Size(450, 14);
            this.label44.TabIndex = 264;
            this.label44.Text = "The temperature ranges and actual performance can be set only to the nominal. ";
            this.label44.Visible = false;
            //
            // SN_Outdoor_New_Form
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(153, 153, 255);
            this.ClientSize = new Size(811, 664);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("MS UI Gothic", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SN_Outdoor_New_Form";
            this.Text = "SN_Outdoor_New_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((ISupportInitialize)(this.pictBox_Indoor)).EndInit();
            ((ISupportInitialize)(this.pictureBox_Pipe)).EndInit();
            ((ISupportInitialize)(this.pictureBox_low_in1)).EndInit();
            ((ISupportInitialize)(this.pictureBox_same_in1)).EndInit();
            ((ISupportInitialize)(this.pictureBox_high_in1)).EndInit();
            ((ISupportInitialize)(this.pictureBox_Indr)).EndInit();
            ((ISupportInitialize)(this.pictureBox_Outdr)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
