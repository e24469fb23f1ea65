namespace NewVRF.Forms
{
    partial class Outdoor_New_Form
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

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button7 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pcbx_ArrwRight = new System.Windows.Forms.PictureBox();
            this.pcbx_ArrwLeft = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel4 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel3 = new NewVRF.CustomTool.UnitLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.unitLabel6 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
            this.lbl_ACapa_H = new System.Windows.Forms.Label();
            this.lbl_ACapa_C = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.evviren_TreeView1 = new NewVRF.CustomTool.Evviren_TreeView();
            this.evviren_ListView1 = new NewVRF.CustomTool.Evviren_ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.nmTextBox5 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel7 = new NewVRF.CustomTool.UnitLabel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.combModel = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lbl_prtlH = new System.Windows.Forms.Label();
            this.lbl_prtlC = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_PS = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.combPct = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.combType = new System.Windows.Forms.ComboBox();
            this.lbl_Refrigerant = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwLeft)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.stsStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(221)))));
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.pcbx_ArrwRight);
            this.panel1.Controls.Add(this.pcbx_ArrwLeft);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.evviren_TreeView1);
            this.panel1.Controls.Add(this.evviren_ListView1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lbl_Refrigerant);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txt_Address);
            this.panel1.Controls.Add(this.txt_Name);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(3, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1003, 574);
            this.panel1.TabIndex = 0;
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button7.BackColor = System.Drawing.Color.Teal;
            this.button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.ForeColor = System.Drawing.Color.White;
            this.button7.Location = new System.Drawing.Point(399, 521);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(246, 35);
            this.button7.TabIndex = 39;
            this.button7.Text = "parcial load operation";
            this.button7.UseVisualStyleBackColor = false;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(650, 521);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(99, 24);
            this.button3.TabIndex = 37;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // pcbx_ArrwRight
            // 
            this.pcbx_ArrwRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbx_ArrwRight.Location = new System.Drawing.Point(734, 221);
            this.pcbx_ArrwRight.Name = "pcbx_ArrwRight";
            this.pcbx_ArrwRight.Size = new System.Drawing.Size(17, 22);
            this.pcbx_ArrwRight.TabIndex = 36;
            this.pcbx_ArrwRight.TabStop = false;
            // 
            // pcbx_ArrwLeft
            // 
            this.pcbx_ArrwLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbx_ArrwLeft.Location = new System.Drawing.Point(734, 182);
            this.pcbx_ArrwLeft.Name = "pcbx_ArrwLeft";
            this.pcbx_ArrwLeft.Size = new System.Drawing.Size(17, 22);
            this.pcbx_ArrwLeft.TabIndex = 35;
            this.pcbx_ArrwLeft.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(892, 521);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(99, 24);
            this.button2.TabIndex = 17;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(767, 521);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 24);
            this.button1.TabIndex = 16;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.nmTextBox4);
            this.groupBox4.Controls.Add(this.unitLabel4);
            this.groupBox4.Controls.Add(this.nmTextBox3);
            this.groupBox4.Controls.Add(this.unitLabel3);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(6, 352);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(386, 209);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "gBox4";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Location = new System.Drawing.Point(10, 125);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(153, 14);
            this.label19.TabIndex = 26;
            this.label19.Text = "home APP PS 230A 2Phase";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button5);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.button4);
            this.groupBox6.Controls.Add(this.checkBox2);
            this.groupBox6.Location = new System.Drawing.Point(7, 143);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(368, 62);
            this.groupBox6.TabIndex = 25;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "groupBox6";
            this.groupBox6.Visible = false;
            // 
            // button5
            // 
            this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button5.BackColor = System.Drawing.Color.Teal;
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.ForeColor = System.Drawing.Color.White;
            this.button5.Location = new System.Drawing.Point(6, 33);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(60, 24);
            this.button5.TabIndex = 38;
            this.button5.Text = "Downsizing";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(248, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 27;
            this.label1.Text = "heating";
            this.label1.Visible = false;
            // 
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(209, 26);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(100, 24);
            this.button4.TabIndex = 26;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(90, 28);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(58, 18);
            this.checkBox2.TabIndex = 25;
            this.checkBox2.Text = "Apple";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton3);
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(7, 62);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(369, 41);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "groupBox5";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3.Location = new System.Drawing.Point(245, 16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(95, 18);
            this.radioButton3.TabIndex = 11;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton2.Location = new System.Drawing.Point(125, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 18);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton1.Location = new System.Drawing.Point(5, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 18);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // nmTextBox4
            // 
            this.nmTextBox4.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox4.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox4.CurrencyValue = 0;
            this.nmTextBox4.DecimalPlace = 1;
            this.nmTextBox4.isModified = false;
            this.nmTextBox4.Location = new System.Drawing.Point(279, 121);
            this.nmTextBox4.MaxLength = 9;
            this.nmTextBox4.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox4.Name = "nmTextBox4";
            this.nmTextBox4.Size = new System.Drawing.Size(84, 20);
            this.nmTextBox4.TabIndex = 12;
            this.nmTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel4
            // 
            this.unitLabel4.AutoSize = true;
            this.unitLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel4.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel4.Location = new System.Drawing.Point(255, 124);
            this.unitLabel4.messageSubIndex = 0;
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Preference = enm_Preference.enm_Language;
            this.unitLabel4.Size = new System.Drawing.Size(19, 14);
            this.unitLabel4.TabIndex = 23;
            this.unitLabel4.Text = "uL";
            // 
            // nmTextBox3
            // 
            this.nmTextBox3.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox3.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox3.CurrencyValue = 0;
            this.nmTextBox3.DecimalPlace = 1;
            this.nmTextBox3.isModified = false;
            this.nmTextBox3.Location = new System.Drawing.Point(279, 35);
            this.nmTextBox3.MaxLength = 9;
            this.nmTextBox3.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox3.Name = "nmTextBox3";
            this.nmTextBox3.Size = new System.Drawing.Size(84, 20);
            this.nmTextBox3.TabIndex = 6;
            this.nmTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel3
            // 
            this.unitLabel3.AutoSize = true;
            this.unitLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel3.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel3.Location = new System.Drawing.Point(255, 38);
            this.unitLabel3.messageSubIndex = 0;
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Preference = enm_Preference.enm_Language;
            this.unitLabel3.Size = new System.Drawing.Size(19, 14);
            this.unitLabel3.TabIndex = 20;
            this.unitLabel3.Text = "uL";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 105);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(280, 14);
            this.label14.TabIndex = 10;
            this.label14.Text = "hight difference between outdoor and indoor unit";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 14);
            this.label13.TabIndex = 9;
            this.label13.Text = "home";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox3.Controls.Add(this.unitLabel6);
            this.groupBox3.Controls.Add(this.unitLabel5);
            this.groupBox3.Controls.Add(this.lbl_ACapa_H);
            this.groupBox3.Controls.Add(this.lbl_ACapa_C);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(6, 315);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(386, 36);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "gBox3";
            // 
            // unitLabel6
            // 
            this.unitLabel6.AutoSize = true;
            this.unitLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel6.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel6.Location = new System.Drawing.Point(345, 17);
            this.unitLabel6.messageSubIndex = 0;
            this.unitLabel6.Name = "unitLabel6";
            this.unitLabel6.Preference = enm_Preference.enm_Language;
            this.unitLabel6.Size = new System.Drawing.Size(37, 14);
            this.unitLabel6.TabIndex = 27;
            this.unitLabel6.Text = "Kcal/h";
            this.unitLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unitLabel5
            // 
            this.unitLabel5.AutoSize = true;
            this.unitLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel5.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel5.Location = new System.Drawing.Point(158, 17);
            this.unitLabel5.messageSubIndex = 0;
            this.unitLabel5.Name = "unitLabel5";
            this.unitLabel5.Preference = enm_Preference.enm_Language;
            this.unitLabel5.Size = new System.Drawing.Size(37, 14);
            this.unitLabel5.TabIndex = 26;
            this.unitLabel5.Text = "Kcal/h";
            this.unitLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ACapa_H
            // 
            this.lbl_ACapa_H.AutoSize = true;
            this.lbl_ACapa_H.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ACapa_H.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ACapa_H.Location = new System.Drawing.Point(299, 17);
            this.lbl_ACapa_H.Name = "lbl_ACapa_H";
            this.lbl_ACapa_H.Size = new System.Drawing.Size(46, 14);
            this.lbl_ACapa_H.TabIndex = 25;
            this.lbl_ACapa_H.Text = "99999.9";
            this.lbl_ACapa_H.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ACapa_C
            // 
            this.lbl_ACapa_C.AutoSize = true;
            this.lbl_ACapa_C.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ACapa_C.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ACapa_C.Location = new System.Drawing.Point(110, 17);
            this.lbl_ACapa_C.Name = "lbl_ACapa_C";
            this.lbl_ACapa_C.Size = new System.Drawing.Size(46, 14);
            this.lbl_ACapa_C.TabIndex = 24;
            this.lbl_ACapa_C.Text = "99999.9";
            this.lbl_ACapa_C.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(213, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 14);
            this.label12.TabIndex = 23;
            this.label12.Text = "heating";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 14);
            this.label11.TabIndex = 20;
            this.label11.Text = "cooling";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.nmTextBox2);
            this.groupBox2.Controls.Add(this.unitLabel2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.nmTextBox1);
            this.groupBox2.Controls.Add(this.unitLabel1);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 272);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(386, 42);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "gBox2";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(213, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 14);
            this.label10.TabIndex = 22;
            this.label10.Text = "heating";
            // 
            // nmTextBox2
            // 
            this.nmTextBox2.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox2.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 1;
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new System.Drawing.Point(310, 15);
            this.nmTextBox2.MaxLength = 5;
            this.nmTextBox2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox2.TabIndex = 7;
            this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel2
            // 
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel2.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel2.Location = new System.Drawing.Point(289, 18);
            this.unitLabel2.messageSubIndex = 0;
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Preference = enm_Preference.enm_Language;
            this.unitLabel2.Size = new System.Drawing.Size(19, 14);
            this.unitLabel2.TabIndex = 21;
            this.unitLabel2.Text = "uL";
            this.unitLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(6, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 14);
            this.label9.TabIndex = 19;
            this.label9.Text = "cooling";
            // 
            // nmTextBox1
            // 
            this.nmTextBox1.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox1.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 1;
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new System.Drawing.Point(132, 15);
            this.nmTextBox1.MaxLength = 5;
            this.nmTextBox1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox1.TabIndex = 6;
            this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel1
            // 
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel1.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel1.Location = new System.Drawing.Point(112, 18);
            this.unitLabel1.messageSubIndex = 0;
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Preference = enm_Preference.enm_Language;
            this.unitLabel1.Size = new System.Drawing.Size(19, 14);
            this.unitLabel1.TabIndex = 18;
            this.unitLabel1.Text = "uL";
            this.unitLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(763, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 14);
            this.label15.TabIndex = 31;
            this.label15.Text = "home";
            // 
            // evviren_TreeView1
            // 
            this.evviren_TreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.evviren_TreeView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.evviren_TreeView1.Location = new System.Drawing.Point(391, -1);
            this.evviren_TreeView1.Name = "evviren_TreeView1";
            this.evviren_TreeView1.NodeDragDropEvent = true;
            this.evviren_TreeView1.NodeDragEvent = true;
            this.evviren_TreeView1.NodeRemoveEvent = false;
            this.evviren_TreeView1.NodeSelectEvent = false;
            this.evviren_TreeView1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 100);
            this.evviren_TreeView1.selectedNode = null;
            this.evviren_TreeView1.Size = new System.Drawing.Size(337, 505);
            this.evviren_TreeView1.TabIndex = 30;
            // 
            // evviren_ListView1
            // 
            this.evviren_ListView1.AddcheckBox = false;
            this.evviren_ListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.evviren_ListView1.DataSourse = null;
            this.evviren_ListView1.ExceptIndoor = 0;
            this.evviren_ListView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.evviren_ListView1.ItemSelectEvent = false;
            this.evviren_ListView1.Location = new System.Drawing.Point(754, 18);
            this.evviren_ListView1.MultiSelect = false;
            this.evviren_ListView1.Name = "evviren_ListView1";
            this.evviren_ListView1.Size = new System.Drawing.Size(243, 488);
            this.evviren_ListView1.TabIndex = 29;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.nmTextBox5);
            this.groupBox1.Controls.Add(this.unitLabel7);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.button8);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.combModel);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.lbl_PS);
            this.groupBox1.Controls.Add(this.lbl_Model);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.combPct);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.combType);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 206);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "gBox1";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox4.Location = new System.Drawing.Point(20, 182);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(115, 18);
            this.checkBox4.TabIndex = 34;
            this.checkBox4.Text = "permission rate";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // nmTextBox5
            // 
            this.nmTextBox5.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox5.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox5.CurrencyValue = 0;
            this.nmTextBox5.DecimalPlace = 1;
            this.nmTextBox5.isModified = false;
            this.nmTextBox5.Location = new System.Drawing.Point(130, 161);
            this.nmTextBox5.MaxLength = 5;
            this.nmTextBox5.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox5.Name = "nmTextBox5";
            this.nmTextBox5.Size = new System.Drawing.Size(49, 20);
            this.nmTextBox5.TabIndex = 32;
            this.nmTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel7
            // 
            this.unitLabel7.AutoSize = true;
            this.unitLabel7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel7.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel7.Location = new System.Drawing.Point(109, 164);
            this.unitLabel7.messageSubIndex = 0;
            this.unitLabel7.Name = "unitLabel7";
            this.unitLabel7.Preference = enm_Preference.enm_Language;
            this.unitLabel7.Size = new System.Drawing.Size(17, 14);
            this.unitLabel7.TabIndex = 33;
            this.unitLabel7.Text = "%";
            this.unitLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox3.Location = new System.Drawing.Point(5, 144);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(115, 18);
            this.checkBox3.TabIndex = 30;
            this.checkBox3.Text = "permission rate";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.BackgroundImage = global::NewVRF.Properties.Resources.btn_advice;
            this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button8.Location = new System.Drawing.Point(319, 37);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(60, 55);
            this.button8.TabIndex = 26;
            this.button8.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(5, 129);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 14);
            this.label18.TabIndex = 25;
            this.label18.Text = "Combination";
            // 
            // combModel
            // 
            this.combModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combModel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combModel.FormattingEnabled = true;
            this.combModel.Location = new System.Drawing.Point(74, 58);
            this.combModel.Name = "combModel";
            this.combModel.Size = new System.Drawing.Size(157, 22);
            this.combModel.TabIndex = 4;
            this.combModel.Visible = false;
            this.combModel.SelectedIndexChanged += new System.EventHandler(this.combModel_SelectedIndexChanged);
            // 
            // button6
            // 
            this.button6.BackgroundImage = global::NewVRF.Properties.Resources.btn_advice;
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button6.Location = new System.Drawing.Point(247, 55);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 29);
            this.button6.TabIndex = 23;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lbl_prtlH);
            this.groupBox7.Controls.Add(this.lbl_prtlC);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.radioButton5);
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Location = new System.Drawing.Point(181, 97);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(203, 108);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.TabStop = false;
            // 
            // lbl_prtlH
            // 
            this.lbl_prtlH.AutoSize = true;
            this.lbl_prtlH.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_prtlH.ForeColor = System.Drawing.Color.Blue;
            this.lbl_prtlH.Location = new System.Drawing.Point(161, 92);
            this.lbl_prtlH.Name = "lbl_prtlH";
            this.lbl_prtlH.Size = new System.Drawing.Size(35, 14);
            this.lbl_prtlH.TabIndex = 29;
            this.lbl_prtlH.Text = "100%";
            // 
            // lbl_prtlC
            // 
            this.lbl_prtlC.AutoSize = true;
            this.lbl_prtlC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_prtlC.ForeColor = System.Drawing.Color.Blue;
            this.lbl_prtlC.Location = new System.Drawing.Point(160, 64);
            this.lbl_prtlC.Name = "lbl_prtlC";
            this.lbl_prtlC.Size = new System.Drawing.Size(35, 14);
            this.lbl_prtlC.TabIndex = 28;
            this.lbl_prtlC.Text = "100%";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(6, 77);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(224, 14);
            this.label17.TabIndex = 23;
            this.label17.Text = "CombinationOperating ratio Coolingww";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(6, 49);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(234, 14);
            this.label16.TabIndex = 22;
            this.label16.Text = "Operating ratio Coolingwwwwwwwwww";
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton5.Location = new System.Drawing.Point(5, 28);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(95, 18);
            this.radioButton5.TabIndex = 11;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "radioButton5";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton4.Location = new System.Drawing.Point(5, 9);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(95, 18);
            this.radioButton4.TabIndex = 10;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(133, 129);
            this.textBox1.MaxLength = 20;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(39, 13);
            this.textBox1.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 106);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 14);
            this.label8.TabIndex = 21;
            this.label8.Text = "Combination";
            // 
            // lbl_PS
            // 
            this.lbl_PS.AutoSize = true;
            this.lbl_PS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PS.ForeColor = System.Drawing.Color.Blue;
            this.lbl_PS.Location = new System.Drawing.Point(76, 83);
            this.lbl_PS.Name = "lbl_PS";
            this.lbl_PS.Size = new System.Drawing.Size(138, 14);
            this.lbl_PS.TabIndex = 19;
            this.lbl_PS.Text = "home APP PS 230A 2Phase";
            // 
            // lbl_Model
            // 
            this.lbl_Model.AutoSize = true;
            this.lbl_Model.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Model.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Model.Location = new System.Drawing.Point(76, 59);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(39, 15);
            this.lbl_Model.TabIndex = 18;
            this.lbl_Model.Text = "home";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 14);
            this.label7.TabIndex = 17;
            this.label7.Text = "ps";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 14);
            this.label6.TabIndex = 16;
            this.label6.Text = "model";
            // 
            // combPct
            // 
            this.combPct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combPct.FormattingEnabled = true;
            this.combPct.Location = new System.Drawing.Point(98, 103);
            this.combPct.Name = "combPct";
            this.combPct.Size = new System.Drawing.Size(77, 22);
            this.combPct.TabIndex = 5;
            this.combPct.SelectedIndexChanged += new System.EventHandler(this.combPct_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "home";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(77, 40);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // combType
            // 
            this.combType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combType.FormattingEnabled = true;
            this.combType.Location = new System.Drawing.Point(74, 15);
            this.combType.Name = "combType";
            this.combType.Size = new System.Drawing.Size(281, 22);
            this.combType.TabIndex = 2;
            this.combType.SelectedIndexChanged += new System.EventHandler(this.combType_SelectedIndexChanged);
            // 
            // lbl_Refrigerant
            // 
            this.lbl_Refrigerant.AutoSize = true;
            this.lbl_Refrigerant.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Refrigerant.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Refrigerant.Location = new System.Drawing.Point(97, 48);
            this.lbl_Refrigerant.Name = "lbl_Refrigerant";
            this.lbl_Refrigerant.Size = new System.Drawing.Size(33, 14);
            this.lbl_Refrigerant.TabIndex = 27;
            this.lbl_Refrigerant.Text = "home";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 14);
            this.label4.TabIndex = 26;
            this.label4.Text = "home";
            // 
            // txt_Address
            // 
            this.txt_Address.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Address.Location = new System.Drawing.Point(97, 25);
            this.txt_Address.MaxLength = 20;
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(190, 20);
            this.txt_Address.TabIndex = 1;
            // 
            // txt_Name
            // 
            this.txt_Name.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Name.Location = new System.Drawing.Point(97, 4);
            this.txt_Name.MaxLength = 20;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(190, 20);
            this.txt_Name.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 14);
            this.label3.TabIndex = 25;
            this.label3.Text = "home";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 14);
            this.label2.TabIndex = 24;
            this.label2.Text = "home";
            // 
            // stsStrip
            // 
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.stsStrip.Location = new System.Drawing.Point(0, 569);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(1012, 22);
            this.stsStrip.TabIndex = 4;
            this.stsStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(258, 10);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(45, 14);
            this.label20.TabIndex = 27;
            this.label20.Text = "label20";
            this.label20.Visible = false;
            // 
            // Outdoor_New_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(83)))), ((int)(((byte)(146)))));
            this.ClientSize = new System.Drawing.Size(1012, 591);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Outdoor_New_Form";
            this.Text = "Outdoor_New_Form";
            this.Load += new System.EventHandler(this.Outdoor_New_Form_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwLeft)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_Refrigerant;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox combPct;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox combType;
        private System.Windows.Forms.Label label15;
        private NewVRF.CustomTool.Evviren_TreeView evviren_TreeView1;
        private NewVRF.CustomTool.Evviren_ListView evviren_ListView1;
        private System.Windows.Forms.Label lbl_PS;
        private System.Windows.Forms.Label lbl_Model;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combModel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label9;
        private NewVRF.CustomTool.NmTextBox nmTextBox1;
        private NewVRF.CustomTool.UnitLabel unitLabel1;
        private System.Windows.Forms.Label lbl_ACapa_H;
        private System.Windows.Forms.Label lbl_ACapa_C;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private NewVRF.CustomTool.NmTextBox nmTextBox2;
        private NewVRF.CustomTool.UnitLabel unitLabel2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private NewVRF.CustomTool.NmTextBox nmTextBox3;
        private NewVRF.CustomTool.UnitLabel unitLabel3;
        private System.Windows.Forms.GroupBox groupBox5;
        private NewVRF.CustomTool.NmTextBox nmTextBox4;
        private NewVRF.CustomTool.UnitLabel unitLabel4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private NewVRF.CustomTool.UnitLabel unitLabel6;
        private NewVRF.CustomTool.UnitLabel unitLabel5;
        private System.Windows.Forms.PictureBox pcbx_ArrwRight;
        private System.Windows.Forms.PictureBox pcbx_ArrwLeft;
        private System.Windows.Forms.Button button3;
        protected System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label lbl_prtlH;
        private System.Windows.Forms.Label lbl_prtlC;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private NewVRF.CustomTool.NmTextBox nmTextBox5;
        private NewVRF.CustomTool.UnitLabel unitLabel7;
        private System.Windows.Forms.Label label20;
    }
}
