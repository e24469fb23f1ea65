using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Resources;

namespace NewVRF.Forms
{
    partial class AHU_New_Form
    {
        private System.ComponentModel.IContainer components;

        private TextBox txt_Address;

        private TextBox txt_Name;

        private Label label3;

        private Label label2;

        private System.Windows.Forms.Panel panel1;

        private NewVRF.CustomTool.NmTextBox nmTextBox1;

        private NewVRF.CustomTool.UnitLabel unitLabel1;

        private NewVRF.CustomTool.UnitLabel unitLabel2;

        private NewVRF.CustomTool.UnitLabel unitLabel3;

        private NewVRF.CustomTool.NmTextBox nmTextBox2;

        private NewVRF.CustomTool.NmTextBox nmTextBox3;

        private NewVRF.CustomTool.UnitLabel unitLabel6;

        private NewVRF.CustomTool.NmTextBox nmTextBox5;

        private NewVRF.CustomTool.NmTextBox nmTextBox4;

        private NewVRF.CustomTool.UnitLabel unitLabel5;

        private Label label9;

        private NewVRF.CustomTool.NmTextBox nmTextBox7;

        private NewVRF.CustomTool.NmTextBox nmTextBox6;

        private NewVRF.CustomTool.NmTextBox nmTextBox20;

        private Label label32;

        private NewVRF.CustomTool.UnitLabel unitLabel21;

        private NewVRF.CustomTool.NmTextBox nmTextBox21;

        private Label label33;

        private Label label34;

        private NewVRF.CustomTool.NmTextBox nmTextBox18;

        private NewVRF.CustomTool.UnitLabel unitLabel15;

        private NewVRF.CustomTool.NmTextBox nmTextBox19;

        private Label label30;

        private Label label31;

        private Label label29;

        private NewVRF.CustomTool.NmTextBox nmTextBox17;

        private Label label28;

        private NewVRF.CustomTool.UnitLabel unitLabel11;

        private NewVRF.CustomTool.NmTextBox nmTextBox16;

        private Label label27;

        private Label label26;

        private NewVRF.CustomTool.NmTextBox nmTextBox15;

        private Label label25;

        private NewVRF.CustomTool.UnitLabel unitLabel10;

        private NewVRF.CustomTool.UnitLabel unitLabel9;

        private NewVRF.CustomTool.NmTextBox nmTextBox14;

        private Label label24;

        private NewVRF.CustomTool.UnitLabel unitLabel8;

        private NewVRF.CustomTool.NmTextBox nmTextBox13;

        private Label label23;

        private Label lbl_ModelName;

        private Label label21;

        private Label label5;

        private Label label6;

        private Label label4;

        private Label label1;

        private Panel panel2;

        private NewVRF.CustomTool.NmTextBox nmTextBox9;

        private NewVRF.CustomTool.NmTextBox nmTextBox8;

        private NewVRF.CustomTool.NmTextBox nmTextBox11;

        private NewVRF.CustomTool.NmTextBox nmTextBox10;

        private NewVRF.CustomTool.UnitLabel unitLabel14;

        private NewVRF.CustomTool.UnitLabel unitLabel13;

        private NewVRF.CustomTool.UnitLabel unitLabel16;

        private Label label10;

        private Label label12;

        private Label label13;

        private NewVRF.CustomTool.UnitLabel unitLabel18;

        private NewVRF.CustomTool.UnitLabel unitLabel4;

        private Label label19;

        private Label label17;

        private NewVRF.CustomTool.UnitLabel unitLabel19;

        private TextBox textBox1;

        private Label label7;

        private ComboBox combDXkit;

        private NewVRF.CustomTool.NmTextBox nmTextBox27;

        private Label label41;

        private NewVRF.CustomTool.NmTextBox nmTextBox26;

        private Label label40;

        private NewVRF.CustomTool.NmTextBox nmTextBox24;

        private Label label37;

        private NewVRF.CustomTool.UnitLabel unitLabel22;

        private NewVRF.CustomTool.NmTextBox nmTextBox25;

        private Label label38;

        private Label label39;

        private NewVRF.CustomTool.UnitLabel unitLabel20;

        private NewVRF.CustomTool.NmTextBox nmTextBox23;

        private Label label36;

        private NewVRF.CustomTool.UnitLabel unitLabel17;

        private NewVRF.CustomTool.NmTextBox nmTextBox22;

        private Label label35;

        private Button button2;

        private NewVRF.CustomTool.NmTextBox nmTextBox12;

        private NewVRF.CustomTool.UnitLabel unitLabel7;

        private NewVRF.CustomTool.UnitLabel unitLabel12;

        private Label label45;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private GroupBox groupBox4;

        private Label lbl_Range;

        private Label label16;

        private ComboBox combRC;

        private GroupBox groupBox5;

        private RadioButton radioButton2;

        private RadioButton radioButton1;

        private PictureBox pictureBox2;

        private PictureBox pictureBox1;

        private GroupBox groupBox1;

        private Label lbl_DDXModel;

        private Label lbl_DXModel;

        private Label lbl_Model;

        private GroupBox groupBox6;

        private Button button1;

        private Button button3;

        private Button button4;

        private Label label14;

        private Label lbl_RatedTC;

        private Label lbl_RatedHC;

        private Label label20;

        private Label label22;

        private GroupBox groupBox7;

        private RadioButton radioButton5;

        private RadioButton radioButton4;

        private RadioButton radioButton3;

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
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.combDXkit = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.combRC = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.unitLabel7 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox12 = new NewVRF.CustomTool.NmTextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.lbl_Range = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_DDXModel = new System.Windows.Forms.Label();
            this.lbl_DXModel = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nmTextBox10 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel16 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox9 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel14 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox8 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel13 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox11 = new NewVRF.CustomTool.NmTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.unitLabel18 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel4 = new NewVRF.CustomTool.UnitLabel();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.unitLabel19 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox7 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox6 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox5 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel6 = new NewVRF.CustomTool.UnitLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel3 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_RatedHC = new System.Windows.Forms.Label();
            this.lbl_RatedTC = new System.Windows.Forms.Label();
            this.unitLabel10 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel9 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox14 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel8 = new NewVRF.CustomTool.UnitLabel();
            this.label22 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.unitLabel12 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox27 = new NewVRF.CustomTool.NmTextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.nmTextBox26 = new NewVRF.CustomTool.NmTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.nmTextBox24 = new NewVRF.CustomTool.NmTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.unitLabel22 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox25 = new NewVRF.CustomTool.NmTextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.unitLabel20 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox23 = new NewVRF.CustomTool.NmTextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.unitLabel17 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox22 = new NewVRF.CustomTool.NmTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.nmTextBox20 = new NewVRF.CustomTool.NmTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.unitLabel21 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox21 = new NewVRF.CustomTool.NmTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.nmTextBox18 = new NewVRF.CustomTool.NmTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.unitLabel15 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox19 = new NewVRF.CustomTool.NmTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.nmTextBox17 = new NewVRF.CustomTool.NmTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.unitLabel11 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox16 = new NewVRF.CustomTool.NmTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.nmTextBox15 = new NewVRF.CustomTool.NmTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.nmTextBox13 = new NewVRF.CustomTool.NmTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.lbl_ModelName = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_Address
            // 
            this.txt_Address.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Address.Location = new System.Drawing.Point(344, 2);
            this.txt_Address.MaxLength = 20;
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(134, 20);
            this.txt_Address.TabIndex = 1;
            // 
            // txt_Name
            // 
            this.txt_Name.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Name.Location = new System.Drawing.Point(98, 1);
            this.txt_Name.MaxLength = 20;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(134, 20);
            this.txt_Name.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(254, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 14);
            this.label3.TabIndex = 25;
            this.label3.Text = "home";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 14);
            this.label2.TabIndex = 24;
            this.label2.Text = "home";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.combDXkit);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.combRC);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(8, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 274);
            this.panel1.TabIndex = 26;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(349, 3);
            this.textBox1.MaxLength = 20;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(135, 20);
            this.textBox1.TabIndex = 4;
            // 
            // combDXkit
            // 
            this.combDXkit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDXkit.FormattingEnabled = true;
            this.combDXkit.Location = new System.Drawing.Point(108, 3);
            this.combDXkit.Name = "combDXkit";
            this.combDXkit.Size = new System.Drawing.Size(136, 20);
            this.combDXkit.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(8, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 14);
            this.label7.TabIndex = 30;
            this.label7.Text = "home";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(10, 204);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 14);
            this.label16.TabIndex = 40;
            this.label16.Text = "home";
            // 
            // combRC
            // 
            this.combRC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.combRC.FormattingEnabled = true;
            this.combRC.Location = new System.Drawing.Point(82, 204);
            this.combRC.Name = "combRC";
            this.combRC.Size = new System.Drawing.Size(158, 22);
            this.combRC.TabIndex = 17;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox6.Location = new System.Drawing.Point(10, 223);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(224, 43);
            this.groupBox6.TabIndex = 41;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "groupBox6";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.BackgroundImage = Properties.Resources.btn_add1;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(22, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(157, 29);
            this.button1.TabIndex = 16;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pictureBox2);
            this.groupBox5.Controls.Add(this.pictureBox1);
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox5.Location = new System.Drawing.Point(246, 178);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(228, 91);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "groupBox5";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(49, 15);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 68);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(4, 57);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 27);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(199, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 18;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(13, 15);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.unitLabel7);
            this.groupBox4.Controls.Add(this.nmTextBox12);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.lbl_Range);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox4.Location = new System.Drawing.Point(246, 122);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(229, 53);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox4";
            // 
            // unitLabel7
            // 
            this.unitLabel7.AutoSize = true;
            this.unitLabel7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel7.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel7.Location = new System.Drawing.Point(106, 14);
            this.unitLabel7.messageSubIndex = 0;
            this.unitLabel7.Name = "unitLabel7";
            this.unitLabel7.Preference = enm_Preference.enm_Language;
            this.unitLabel7.Size = new System.Drawing.Size(30, 14);
            this.unitLabel7.TabIndex = 44;
            this.unitLabel7.Text = "unitL";
            // 
            // nmTextBox12
            // 
            this.nmTextBox12.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox12.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox12.CurrencyValue = 0;
            this.nmTextBox12.DecimalPlace = 0;
            this.nmTextBox12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox12.isModified = false;
            this.nmTextBox12.Location = new System.Drawing.Point(161, 11);
            this.nmTextBox12.MaxLength = 5;
            this.nmTextBox12.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox12.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox12.Name = "nmTextBox12";
            this.nmTextBox12.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox12.TabIndex = 16;
            this.nmTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label45.Location = new System.Drawing.Point(5, 34);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(39, 14);
            this.label45.TabIndex = 46;
            this.label45.Text = "home";
            // 
            // lbl_Range
            // 
            this.lbl_Range.AutoSize = true;
            this.lbl_Range.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Range.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Range.Location = new System.Drawing.Point(124, 34);
            this.lbl_Range.Name = "lbl_Range";
            this.lbl_Range.Size = new System.Drawing.Size(33, 14);
            this.lbl_Range.TabIndex = 33;
            this.lbl_Range.Text = "home";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_DDXModel);
            this.groupBox1.Controls.Add(this.lbl_DXModel);
            this.groupBox1.Controls.Add(this.lbl_Model);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox1.Location = new System.Drawing.Point(10, 157);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 45);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // lbl_DDXModel
            // 
            this.lbl_DDXModel.AutoSize = true;
            this.lbl_DDXModel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DDXModel.ForeColor = System.Drawing.Color.Blue;
            this.lbl_DDXModel.Location = new System.Drawing.Point(114, 29);
            this.lbl_DDXModel.Name = "lbl_DDXModel";
            this.lbl_DDXModel.Size = new System.Drawing.Size(33, 14);
            this.lbl_DDXModel.TabIndex = 35;
            this.lbl_DDXModel.Text = "home";
            // 
            // lbl_DXModel
            // 
            this.lbl_DXModel.AutoSize = true;
            this.lbl_DXModel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DXModel.ForeColor = System.Drawing.Color.Blue;
            this.lbl_DXModel.Location = new System.Drawing.Point(114, 14);
            this.lbl_DXModel.Name = "lbl_DXModel";
            this.lbl_DXModel.Size = new System.Drawing.Size(33, 14);
            this.lbl_DXModel.TabIndex = 34;
            this.lbl_DXModel.Text = "home";
            // 
            // lbl_Model
            // 
            this.lbl_Model.AutoSize = true;
            this.lbl_Model.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Model.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Model.Location = new System.Drawing.Point(8, 14);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(33, 14);
            this.lbl_Model.TabIndex = 33;
            this.lbl_Model.Text = "home";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.groupBox3.Controls.Add(this.nmTextBox10);
            this.groupBox3.Controls.Add(this.unitLabel16);
            this.groupBox3.Controls.Add(this.nmTextBox9);
            this.groupBox3.Controls.Add(this.unitLabel14);
            this.groupBox3.Controls.Add(this.nmTextBox8);
            this.groupBox3.Controls.Add(this.unitLabel13);
            this.groupBox3.Controls.Add(this.nmTextBox11);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox3.Location = new System.Drawing.Point(246, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(230, 102);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Model";
            // 
            // nmTextBox10
            // 
            this.nmTextBox10.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox10.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox10.CurrencyValue = 0;
            this.nmTextBox10.DecimalPlace = 1;
            this.nmTextBox10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox10.isModified = false;
            this.nmTextBox10.Location = new System.Drawing.Point(161, 77);
            this.nmTextBox10.MaxLength = 5;
            this.nmTextBox10.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox10.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox10.Name = "nmTextBox10";
            this.nmTextBox10.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox10.TabIndex = 14;
            this.nmTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel16
            // 
            this.unitLabel16.AutoSize = true;
            this.unitLabel16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel16.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel16.Location = new System.Drawing.Point(106, 80);
            this.unitLabel16.messageSubIndex = 0;
            this.unitLabel16.Name = "unitLabel16";
            this.unitLabel16.Preference = enm_Preference.enm_Language;
            this.unitLabel16.Size = new System.Drawing.Size(30, 14);
            this.unitLabel16.TabIndex = 41;
            this.unitLabel16.Text = "unitL";
            // 
            // nmTextBox9
            // 
            this.nmTextBox9.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox9.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox9.CurrencyValue = 0;
            this.nmTextBox9.DecimalPlace = 0;
            this.nmTextBox9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox9.isModified = false;
            this.nmTextBox9.Location = new System.Drawing.Point(161, 46);
            this.nmTextBox9.MaxLength = 5;
            this.nmTextBox9.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox9.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox9.Name = "nmTextBox9";
            this.nmTextBox9.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox9.TabIndex = 13;
            this.nmTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel14
            // 
            this.unitLabel14.AutoSize = true;
            this.unitLabel14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel14.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel14.Location = new System.Drawing.Point(106, 49);
            this.unitLabel14.messageSubIndex = 0;
            this.unitLabel14.Name = "unitLabel14";
            this.unitLabel14.Preference = enm_Preference.enm_Language;
            this.unitLabel14.Size = new System.Drawing.Size(30, 14);
            this.unitLabel14.TabIndex = 35;
            this.unitLabel14.Text = "unitL";
            // 
            // nmTextBox8
            // 
            this.nmTextBox8.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox8.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox8.CurrencyValue = 0;
            this.nmTextBox8.DecimalPlace = 0;
            this.nmTextBox8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox8.isModified = false;
            this.nmTextBox8.Location = new System.Drawing.Point(161, 13);
            this.nmTextBox8.MaxLength = 5;
            this.nmTextBox8.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox8.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox8.Name = "nmTextBox8";
            this.nmTextBox8.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox8.TabIndex = 12;
            this.nmTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel13
            // 
            this.unitLabel13.AutoSize = true;
            this.unitLabel13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel13.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel13.Location = new System.Drawing.Point(105, 16);
            this.unitLabel13.messageSubIndex = 0;
            this.unitLabel13.Name = "unitLabel13";
            this.unitLabel13.Preference = enm_Preference.enm_Language;
            this.unitLabel13.Size = new System.Drawing.Size(30, 14);
            this.unitLabel13.TabIndex = 17;
            this.unitLabel13.Text = "unitL";
            // 
            // nmTextBox11
            // 
            this.nmTextBox11.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox11.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox11.CurrencyValue = 0;
            this.nmTextBox11.DecimalPlace = 0;
            this.nmTextBox11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox11.isModified = false;
            this.nmTextBox11.Location = new System.Drawing.Point(211, 13);
            this.nmTextBox11.MaxLength = 3;
            this.nmTextBox11.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox11.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox11.Name = "nmTextBox11";
            this.nmTextBox11.Size = new System.Drawing.Size(13, 20);
            this.nmTextBox11.TabIndex = 15;
            this.nmTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 33);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 14);
            this.label13.TabIndex = 36;
            this.label13.Text = "home";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 14);
            this.label10.TabIndex = 20;
            this.label10.Text = "home";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(5, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 14);
            this.label12.TabIndex = 19;
            this.label12.Text = "home";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.groupBox2.Controls.Add(this.unitLabel18);
            this.groupBox2.Controls.Add(this.unitLabel4);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.unitLabel19);
            this.groupBox2.Controls.Add(this.nmTextBox7);
            this.groupBox2.Controls.Add(this.nmTextBox6);
            this.groupBox2.Controls.Add(this.nmTextBox4);
            this.groupBox2.Controls.Add(this.unitLabel5);
            this.groupBox2.Controls.Add(this.nmTextBox5);
            this.groupBox2.Controls.Add(this.unitLabel6);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.nmTextBox3);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.nmTextBox2);
            this.groupBox2.Controls.Add(this.unitLabel3);
            this.groupBox2.Controls.Add(this.nmTextBox1);
            this.groupBox2.Controls.Add(this.unitLabel2);
            this.groupBox2.Controls.Add(this.unitLabel1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(230, 139);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "xCooling";
            // 
            // unitLabel18
            // 
            this.unitLabel18.AutoSize = true;
            this.unitLabel18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel18.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel18.Location = new System.Drawing.Point(209, 53);
            this.unitLabel18.messageSubIndex = 0;
            this.unitLabel18.Name = "unitLabel18";
            this.unitLabel18.Preference = enm_Preference.enm_Language;
            this.unitLabel18.Size = new System.Drawing.Size(15, 14);
            this.unitLabel18.TabIndex = 50;
            this.unitLabel18.Text = "ul";
            this.unitLabel18.Visible = false;
            // 
            // unitLabel4
            // 
            this.unitLabel4.AutoSize = true;
            this.unitLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel4.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel4.Location = new System.Drawing.Point(209, 34);
            this.unitLabel4.messageSubIndex = 0;
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Preference = enm_Preference.enm_Language;
            this.unitLabel4.Size = new System.Drawing.Size(15, 14);
            this.unitLabel4.TabIndex = 49;
            this.unitLabel4.Text = "ul";
            this.unitLabel4.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(36, 68);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(28, 14);
            this.label19.TabIndex = 48;
            this.label19.Text = "DDD";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(36, 47);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(28, 14);
            this.label17.TabIndex = 47;
            this.label17.Text = "DDD";
            // 
            // unitLabel19
            // 
            this.unitLabel19.AutoSize = true;
            this.unitLabel19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel19.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel19.Location = new System.Drawing.Point(87, 16);
            this.unitLabel19.messageSubIndex = 0;
            this.unitLabel19.Name = "unitLabel19";
            this.unitLabel19.Preference = enm_Preference.enm_Language;
            this.unitLabel19.Size = new System.Drawing.Size(30, 14);
            this.unitLabel19.TabIndex = 46;
            this.unitLabel19.Text = "unitL";
            // 
            // nmTextBox7
            // 
            this.nmTextBox7.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox7.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox7.CurrencyValue = 0;
            this.nmTextBox7.DecimalPlace = 0;
            this.nmTextBox7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox7.isModified = false;
            this.nmTextBox7.Location = new System.Drawing.Point(208, 96);
            this.nmTextBox7.MaxLength = 3;
            this.nmTextBox7.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox7.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox7.Name = "nmTextBox7";
            this.nmTextBox7.Size = new System.Drawing.Size(15, 20);
            this.nmTextBox7.TabIndex = 11;
            this.nmTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmTextBox6
            // 
            this.nmTextBox6.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox6.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox6.CurrencyValue = 0;
            this.nmTextBox6.DecimalPlace = 0;
            this.nmTextBox6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox6.isModified = false;
            this.nmTextBox6.Location = new System.Drawing.Point(208, 75);
            this.nmTextBox6.MaxLength = 3;
            this.nmTextBox6.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox6.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox6.Name = "nmTextBox6";
            this.nmTextBox6.Size = new System.Drawing.Size(15, 20);
            this.nmTextBox6.TabIndex = 10;
            this.nmTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmTextBox4
            // 
            this.nmTextBox4.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox4.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox4.CurrencyValue = 0;
            this.nmTextBox4.DecimalPlace = 0;
            this.nmTextBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox4.isModified = false;
            this.nmTextBox4.Location = new System.Drawing.Point(138, 65);
            this.nmTextBox4.MaxLength = 3;
            this.nmTextBox4.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox4.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox4.Name = "nmTextBox4";
            this.nmTextBox4.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox4.TabIndex = 7;
            this.nmTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel5
            // 
            this.unitLabel5.AutoSize = true;
            this.unitLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel5.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel5.Location = new System.Drawing.Point(87, 68);
            this.unitLabel5.messageSubIndex = 0;
            this.unitLabel5.Name = "unitLabel5";
            this.unitLabel5.Preference = enm_Preference.enm_Language;
            this.unitLabel5.Size = new System.Drawing.Size(30, 14);
            this.unitLabel5.TabIndex = 39;
            this.unitLabel5.Text = "unitL";
            // 
            // nmTextBox5
            // 
            this.nmTextBox5.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox5.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox5.CurrencyValue = 0;
            this.nmTextBox5.DecimalPlace = 1;
            this.nmTextBox5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox5.isModified = false;
            this.nmTextBox5.Location = new System.Drawing.Point(138, 44);
            this.nmTextBox5.MaxLength = 5;
            this.nmTextBox5.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox5.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox5.Name = "nmTextBox5";
            this.nmTextBox5.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox5.TabIndex = 6;
            this.nmTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel6
            // 
            this.unitLabel6.AutoSize = true;
            this.unitLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel6.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel6.Location = new System.Drawing.Point(87, 47);
            this.unitLabel6.messageSubIndex = 0;
            this.unitLabel6.Name = "unitLabel6";
            this.unitLabel6.Preference = enm_Preference.enm_Language;
            this.unitLabel6.Size = new System.Drawing.Size(30, 14);
            this.unitLabel6.TabIndex = 38;
            this.unitLabel6.Text = "unitL";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(4, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 14);
            this.label9.TabIndex = 34;
            this.label9.Text = "home";
            // 
            // nmTextBox3
            // 
            this.nmTextBox3.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox3.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox3.CurrencyValue = 0;
            this.nmTextBox3.DecimalPlace = 1;
            this.nmTextBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox3.isModified = false;
            this.nmTextBox3.Location = new System.Drawing.Point(138, 13);
            this.nmTextBox3.MaxLength = 5;
            this.nmTextBox3.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox3.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox3.Name = "nmTextBox3";
            this.nmTextBox3.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox3.TabIndex = 5;
            this.nmTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 14);
            this.label5.TabIndex = 31;
            this.label5.Text = "home";
            // 
            // nmTextBox2
            // 
            this.nmTextBox2.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
            this.nmTextBox2.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 0;
            this.nmTextBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new System.Drawing.Point(138, 116);
            this.nmTextBox2.MaxLength = 3;
            this.nmTextBox2.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox2.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox2.TabIndex = 9;
            this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel3
            // 
            this.unitLabel3.AutoSize = true;
            this.unitLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel3.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel3.Location = new System.Drawing.Point(87, 119);
            this.unitLabel3.messageSubIndex = 0;
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Preference = enm_Preference.enm_Language;
            this.unitLabel3.Size = new System.Drawing.Size(30, 14);
            this.unitLabel3.TabIndex = 17;
            this.unitLabel3.Text = "unitL";
            // 
            // nmTextBox1
            // 
            this.nmTextBox1.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox1.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 1;
            this.nmTextBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new System.Drawing.Point(138, 95);
            this.nmTextBox1.MaxLength = 5;
            this.nmTextBox1.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox1.TabIndex = 8;
            this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel2
            // 
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel2.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel2.Location = new System.Drawing.Point(87, 98);
            this.unitLabel2.messageSubIndex = 0;
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Preference = enm_Preference.enm_Language;
            this.unitLabel2.Size = new System.Drawing.Size(30, 14);
            this.unitLabel2.TabIndex = 15;
            this.unitLabel2.Text = "unitL";
            // 
            // unitLabel1
            // 
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unitLabel1.Location = new System.Drawing.Point(36, 98);
            this.unitLabel1.messageSubIndex = 0;
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Preference = enm_Preference.enm_IndoorCondition;
            this.unitLabel1.Size = new System.Drawing.Size(28, 14);
            this.unitLabel1.TabIndex = 14;
            this.unitLabel1.Text = "DBT";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(4, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "home";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(247, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 14);
            this.label4.TabIndex = 33;
            this.label4.Text = "home";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 14);
            this.label1.TabIndex = 26;
            this.label1.Text = "DX Kit Information";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lbl_RatedHC);
            this.panel2.Controls.Add(this.lbl_RatedTC);
            this.panel2.Controls.Add(this.unitLabel10);
            this.panel2.Controls.Add(this.unitLabel9);
            this.panel2.Controls.Add(this.nmTextBox14);
            this.panel2.Controls.Add(this.unitLabel8);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.unitLabel12);
            this.panel2.Controls.Add(this.nmTextBox27);
            this.panel2.Controls.Add(this.label41);
            this.panel2.Controls.Add(this.nmTextBox26);
            this.panel2.Controls.Add(this.label40);
            this.panel2.Controls.Add(this.nmTextBox24);
            this.panel2.Controls.Add(this.label37);
            this.panel2.Controls.Add(this.unitLabel22);
            this.panel2.Controls.Add(this.nmTextBox25);
            this.panel2.Controls.Add(this.label38);
            this.panel2.Controls.Add(this.label39);
            this.panel2.Controls.Add(this.unitLabel20);
            this.panel2.Controls.Add(this.nmTextBox23);
            this.panel2.Controls.Add(this.label36);
            this.panel2.Controls.Add(this.unitLabel17);
            this.panel2.Controls.Add(this.nmTextBox22);
            this.panel2.Controls.Add(this.label35);
            this.panel2.Controls.Add(this.nmTextBox20);
            this.panel2.Controls.Add(this.label32);
            this.panel2.Controls.Add(this.unitLabel21);
            this.panel2.Controls.Add(this.nmTextBox21);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.label34);
            this.panel2.Controls.Add(this.nmTextBox18);
            this.panel2.Controls.Add(this.label30);
            this.panel2.Controls.Add(this.unitLabel15);
            this.panel2.Controls.Add(this.nmTextBox19);
            this.panel2.Controls.Add(this.label31);
            this.panel2.Controls.Add(this.label29);
            this.panel2.Controls.Add(this.nmTextBox17);
            this.panel2.Controls.Add(this.label28);
            this.panel2.Controls.Add(this.unitLabel11);
            this.panel2.Controls.Add(this.nmTextBox16);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.nmTextBox15);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Controls.Add(this.nmTextBox13);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.lbl_ModelName);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Location = new System.Drawing.Point(8, 368);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(490, 204);
            this.panel2.TabIndex = 27;
            // 
            // lbl_RatedHC
            // 
            this.lbl_RatedHC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_RatedHC.Location = new System.Drawing.Point(179, 61);
            this.lbl_RatedHC.Name = "lbl_RatedHC";
            this.lbl_RatedHC.Size = new System.Drawing.Size(59, 14);
            this.lbl_RatedHC.TabIndex = 95;
            this.lbl_RatedHC.Text = "home";
            this.lbl_RatedHC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_RatedTC
            // 
            this.lbl_RatedTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_RatedTC.Location = new System.Drawing.Point(179, 22);
            this.lbl_RatedTC.Name = "lbl_RatedTC";
            this.lbl_RatedTC.Size = new System.Drawing.Size(59, 14);
            this.lbl_RatedTC.TabIndex = 94;
            this.lbl_RatedTC.Text = "home";
            this.lbl_RatedTC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unitLabel10
            // 
            this.unitLabel10.AutoSize = true;
            this.unitLabel10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel10.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel10.Location = new System.Drawing.Point(125, 61);
            this.unitLabel10.messageSubIndex = 0;
            this.unitLabel10.Name = "unitLabel10";
            this.unitLabel10.Preference = enm_Preference.enm_Language;
            this.unitLabel10.Size = new System.Drawing.Size(30, 14);
            this.unitLabel10.TabIndex = 55;
            this.unitLabel10.Text = "unitL";
            // 
            // unitLabel9
            // 
            this.unitLabel9.AutoSize = true;
            this.unitLabel9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel9.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel9.Location = new System.Drawing.Point(125, 42);
            this.unitLabel9.messageSubIndex = 0;
            this.unitLabel9.Name = "unitLabel9";
            this.unitLabel9.Preference = enm_Preference.enm_Language;
            this.unitLabel9.Size = new System.Drawing.Size(30, 14);
            this.unitLabel9.TabIndex = 52;
            this.unitLabel9.Text = "unitL";
            // 
            // nmTextBox14
            // 
            this.nmTextBox14.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox14.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox14.CurrencyValue = 0;
            this.nmTextBox14.DecimalPlace = 1;
            this.nmTextBox14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox14.isModified = false;
            this.nmTextBox14.Location = new System.Drawing.Point(176, 39);
            this.nmTextBox14.MaxLength = 5;
            this.nmTextBox14.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox14.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox14.Name = "nmTextBox14";
            this.nmTextBox14.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox14.TabIndex = 21;
            this.nmTextBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel8
            // 
            this.unitLabel8.AutoSize = true;
            this.unitLabel8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel8.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel8.Location = new System.Drawing.Point(125, 24);
            this.unitLabel8.messageSubIndex = 0;
            this.unitLabel8.Name = "unitLabel8";
            this.unitLabel8.Preference = enm_Preference.enm_Language;
            this.unitLabel8.Size = new System.Drawing.Size(30, 14);
            this.unitLabel8.TabIndex = 49;
            this.unitLabel8.Text = "unitL";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(304, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(39, 14);
            this.label22.TabIndex = 96;
            this.label22.Text = "home";
            this.label22.Visible = false;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(349, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(134, 24);
            this.button2.TabIndex = 35;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // unitLabel12
            // 
            this.unitLabel12.AutoSize = true;
            this.unitLabel12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel12.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel12.Location = new System.Drawing.Point(335, 172);
            this.unitLabel12.messageSubIndex = 0;
            this.unitLabel12.Name = "unitLabel12";
            this.unitLabel12.Preference = enm_Preference.enm_Language;
            this.unitLabel12.Size = new System.Drawing.Size(30, 14);
            this.unitLabel12.TabIndex = 93;
            this.unitLabel12.Text = "unitL";
            // 
            // nmTextBox27
            // 
            this.nmTextBox27.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox27.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox27.CurrencyValue = 0;
            this.nmTextBox27.DecimalPlace = 1;
            this.nmTextBox27.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox27.isModified = false;
            this.nmTextBox27.Location = new System.Drawing.Point(388, 169);
            this.nmTextBox27.MaxLength = 5;
            this.nmTextBox27.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox27.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox27.Name = "nmTextBox27";
            this.nmTextBox27.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox27.TabIndex = 34;
            this.nmTextBox27.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(247, 172);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(39, 14);
            this.label41.TabIndex = 91;
            this.label41.Text = "home";
            // 
            // nmTextBox26
            // 
            this.nmTextBox26.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox26.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox26.CurrencyValue = 0;
            this.nmTextBox26.DecimalPlace = 1;
            this.nmTextBox26.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox26.isModified = false;
            this.nmTextBox26.Location = new System.Drawing.Point(388, 140);
            this.nmTextBox26.MaxLength = 5;
            this.nmTextBox26.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox26.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox26.Name = "nmTextBox26";
            this.nmTextBox26.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox26.TabIndex = 33;
            this.nmTextBox26.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(263, 143);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(39, 14);
            this.label40.TabIndex = 89;
            this.label40.Text = "home";
            // 
            // nmTextBox24
            // 
            this.nmTextBox24.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox24.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox24.CurrencyValue = 0;
            this.nmTextBox24.DecimalPlace = 1;
            this.nmTextBox24.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox24.isModified = false;
            this.nmTextBox24.Location = new System.Drawing.Point(388, 118);
            this.nmTextBox24.MaxLength = 5;
            this.nmTextBox24.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox24.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox24.Name = "nmTextBox24";
            this.nmTextBox24.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox24.TabIndex = 32;
            this.nmTextBox24.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(263, 121);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(39, 14);
            this.label37.TabIndex = 87;
            this.label37.Text = "home";
            // 
            // unitLabel22
            // 
            this.unitLabel22.AutoSize = true;
            this.unitLabel22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel22.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel22.Location = new System.Drawing.Point(335, 100);
            this.unitLabel22.messageSubIndex = 0;
            this.unitLabel22.Name = "unitLabel22";
            this.unitLabel22.Preference = enm_Preference.enm_Language;
            this.unitLabel22.Size = new System.Drawing.Size(30, 14);
            this.unitLabel22.TabIndex = 86;
            this.unitLabel22.Text = "unitL";
            // 
            // nmTextBox25
            // 
            this.nmTextBox25.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox25.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox25.CurrencyValue = 0;
            this.nmTextBox25.DecimalPlace = 1;
            this.nmTextBox25.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox25.isModified = false;
            this.nmTextBox25.Location = new System.Drawing.Point(388, 97);
            this.nmTextBox25.MaxLength = 5;
            this.nmTextBox25.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox25.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox25.Name = "nmTextBox25";
            this.nmTextBox25.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox25.TabIndex = 31;
            this.nmTextBox25.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(263, 100);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(39, 14);
            this.label38.TabIndex = 84;
            this.label38.Text = "home";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(244, 84);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(39, 14);
            this.label39.TabIndex = 83;
            this.label39.Text = "home";
            // 
            // unitLabel20
            // 
            this.unitLabel20.AutoSize = true;
            this.unitLabel20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel20.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel20.Location = new System.Drawing.Point(335, 64);
            this.unitLabel20.messageSubIndex = 0;
            this.unitLabel20.Name = "unitLabel20";
            this.unitLabel20.Preference = enm_Preference.enm_Language;
            this.unitLabel20.Size = new System.Drawing.Size(30, 14);
            this.unitLabel20.TabIndex = 82;
            this.unitLabel20.Text = "unitL";
            // 
            // nmTextBox23
            // 
            this.nmTextBox23.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox23.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox23.CurrencyValue = 0;
            this.nmTextBox23.DecimalPlace = 1;
            this.nmTextBox23.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox23.isModified = false;
            this.nmTextBox23.Location = new System.Drawing.Point(388, 61);
            this.nmTextBox23.MaxLength = 5;
            this.nmTextBox23.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox23.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox23.Name = "nmTextBox23";
            this.nmTextBox23.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox23.TabIndex = 30;
            this.nmTextBox23.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(244, 64);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(39, 14);
            this.label36.TabIndex = 80;
            this.label36.Text = "home";
            // 
            // unitLabel17
            // 
            this.unitLabel17.AutoSize = true;
            this.unitLabel17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel17.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel17.Location = new System.Drawing.Point(335, 43);
            this.unitLabel17.messageSubIndex = 0;
            this.unitLabel17.Name = "unitLabel17";
            this.unitLabel17.Preference = enm_Preference.enm_Language;
            this.unitLabel17.Size = new System.Drawing.Size(30, 14);
            this.unitLabel17.TabIndex = 79;
            this.unitLabel17.Text = "unitL";
            // 
            // nmTextBox22
            // 
            this.nmTextBox22.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox22.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox22.CurrencyValue = 0;
            this.nmTextBox22.DecimalPlace = 1;
            this.nmTextBox22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox22.isModified = false;
            this.nmTextBox22.Location = new System.Drawing.Point(388, 40);
            this.nmTextBox22.MaxLength = 5;
            this.nmTextBox22.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox22.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox22.Name = "nmTextBox22";
            this.nmTextBox22.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox22.TabIndex = 29;
            this.nmTextBox22.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(244, 43);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(39, 14);
            this.label35.TabIndex = 77;
            this.label35.Text = "home";
            // 
            // nmTextBox20
            // 
            this.nmTextBox20.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox20.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox20.CurrencyValue = 0;
            this.nmTextBox20.DecimalPlace = 1;
            this.nmTextBox20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox20.isModified = false;
            this.nmTextBox20.Location = new System.Drawing.Point(144, 179);
            this.nmTextBox20.MaxLength = 5;
            this.nmTextBox20.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox20.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox20.Name = "nmTextBox20";
            this.nmTextBox20.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox20.TabIndex = 28;
            this.nmTextBox20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(152, 161);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(39, 14);
            this.label32.TabIndex = 74;
            this.label32.Text = "home";
            // 
            // unitLabel21
            // 
            this.unitLabel21.AutoSize = true;
            this.unitLabel21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel21.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel21.Location = new System.Drawing.Point(23, 181);
            this.unitLabel21.messageSubIndex = 0;
            this.unitLabel21.Name = "unitLabel21";
            this.unitLabel21.Preference = enm_Preference.enm_Language;
            this.unitLabel21.Size = new System.Drawing.Size(30, 14);
            this.unitLabel21.TabIndex = 73;
            this.unitLabel21.Text = "unitL";
            // 
            // nmTextBox21
            // 
            this.nmTextBox21.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox21.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox21.CurrencyValue = 0;
            this.nmTextBox21.DecimalPlace = 1;
            this.nmTextBox21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox21.isModified = false;
            this.nmTextBox21.Location = new System.Drawing.Point(74, 179);
            this.nmTextBox21.MaxLength = 5;
            this.nmTextBox21.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox21.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox21.Name = "nmTextBox21";
            this.nmTextBox21.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox21.TabIndex = 27;
            this.nmTextBox21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(86, 161);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(39, 14);
            this.label33.TabIndex = 71;
            this.label33.Text = "home";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(5, 161);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(39, 14);
            this.label34.TabIndex = 70;
            this.label34.Text = "home";
            // 
            // nmTextBox18
            // 
            this.nmTextBox18.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox18.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox18.CurrencyValue = 0;
            this.nmTextBox18.DecimalPlace = 1;
            this.nmTextBox18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox18.isModified = false;
            this.nmTextBox18.Location = new System.Drawing.Point(144, 138);
            this.nmTextBox18.MaxLength = 5;
            this.nmTextBox18.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox18.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox18.Name = "nmTextBox18";
            this.nmTextBox18.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox18.TabIndex = 26;
            this.nmTextBox18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(152, 122);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(39, 14);
            this.label30.TabIndex = 67;
            this.label30.Text = "home";
            // 
            // unitLabel15
            // 
            this.unitLabel15.AutoSize = true;
            this.unitLabel15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel15.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel15.Location = new System.Drawing.Point(23, 141);
            this.unitLabel15.messageSubIndex = 0;
            this.unitLabel15.Name = "unitLabel15";
            this.unitLabel15.Preference = enm_Preference.enm_Language;
            this.unitLabel15.Size = new System.Drawing.Size(30, 14);
            this.unitLabel15.TabIndex = 66;
            this.unitLabel15.Text = "unitL";
            // 
            // nmTextBox19
            // 
            this.nmTextBox19.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox19.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox19.CurrencyValue = 0;
            this.nmTextBox19.DecimalPlace = 1;
            this.nmTextBox19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox19.isModified = false;
            this.nmTextBox19.Location = new System.Drawing.Point(74, 138);
            this.nmTextBox19.MaxLength = 5;
            this.nmTextBox19.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox19.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox19.Name = "nmTextBox19";
            this.nmTextBox19.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox19.TabIndex = 25;
            this.nmTextBox19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(86, 122);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(39, 14);
            this.label31.TabIndex = 64;
            this.label31.Text = "home";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(5, 122);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(39, 14);
            this.label29.TabIndex = 63;
            this.label29.Text = "home";
            // 
            // nmTextBox17
            // 
            this.nmTextBox17.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox17.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox17.CurrencyValue = 0;
            this.nmTextBox17.DecimalPlace = 1;
            this.nmTextBox17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox17.isModified = false;
            this.nmTextBox17.Location = new System.Drawing.Point(144, 99);
            this.nmTextBox17.MaxLength = 5;
            this.nmTextBox17.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox17.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox17.Name = "nmTextBox17";
            this.nmTextBox17.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox17.TabIndex = 24;
            this.nmTextBox17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(152, 85);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(39, 14);
            this.label28.TabIndex = 60;
            this.label28.Text = "home";
            // 
            // unitLabel11
            // 
            this.unitLabel11.AutoSize = true;
            this.unitLabel11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel11.ForeColor = System.Drawing.Color.Blue;
            this.unitLabel11.Location = new System.Drawing.Point(23, 102);
            this.unitLabel11.messageSubIndex = 0;
            this.unitLabel11.Name = "unitLabel11";
            this.unitLabel11.Preference = enm_Preference.enm_Language;
            this.unitLabel11.Size = new System.Drawing.Size(30, 14);
            this.unitLabel11.TabIndex = 59;
            this.unitLabel11.Text = "unitL";
            // 
            // nmTextBox16
            // 
            this.nmTextBox16.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox16.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox16.CurrencyValue = 0;
            this.nmTextBox16.DecimalPlace = 1;
            this.nmTextBox16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox16.isModified = false;
            this.nmTextBox16.Location = new System.Drawing.Point(74, 99);
            this.nmTextBox16.MaxLength = 5;
            this.nmTextBox16.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox16.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox16.Name = "nmTextBox16";
            this.nmTextBox16.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox16.TabIndex = 23;
            this.nmTextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(87, 85);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(39, 14);
            this.label27.TabIndex = 57;
            this.label27.Text = "home";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(5, 83);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(39, 14);
            this.label26.TabIndex = 56;
            this.label26.Text = "home";
            // 
            // nmTextBox15
            // 
            this.nmTextBox15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nmTextBox15.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox15.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox15.CurrencyValue = 0;
            this.nmTextBox15.DecimalPlace = 1;
            this.nmTextBox15.Enabled = false;
            this.nmTextBox15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox15.isModified = false;
            this.nmTextBox15.Location = new System.Drawing.Point(279, 6);
            this.nmTextBox15.MaxLength = 5;
            this.nmTextBox15.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox15.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox15.Name = "nmTextBox15";
            this.nmTextBox15.Size = new System.Drawing.Size(19, 20);
            this.nmTextBox15.TabIndex = 22;
            this.nmTextBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(5, 61);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(39, 14);
            this.label25.TabIndex = 53;
            this.label25.Text = "home";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(5, 42);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(39, 14);
            this.label24.TabIndex = 50;
            this.label24.Text = "home";
            // 
            // nmTextBox13
            // 
            this.nmTextBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nmTextBox13.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox13.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox13.CurrencyValue = 0;
            this.nmTextBox13.DecimalPlace = 1;
            this.nmTextBox13.Enabled = false;
            this.nmTextBox13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox13.isModified = false;
            this.nmTextBox13.Location = new System.Drawing.Point(247, 5);
            this.nmTextBox13.MaxLength = 5;
            this.nmTextBox13.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox13.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox13.Name = "nmTextBox13";
            this.nmTextBox13.Size = new System.Drawing.Size(26, 20);
            this.nmTextBox13.TabIndex = 20;
            this.nmTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(5, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(39, 14);
            this.label23.TabIndex = 47;
            this.label23.Text = "home";
            // 
            // lbl_ModelName
            // 
            this.lbl_ModelName.AutoSize = true;
            this.lbl_ModelName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ModelName.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ModelName.Location = new System.Drawing.Point(93, 6);
            this.lbl_ModelName.Name = "lbl_ModelName";
            this.lbl_ModelName.Size = new System.Drawing.Size(33, 14);
            this.lbl_ModelName.TabIndex = 35;
            this.lbl_ModelName.Text = "home";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(5, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 14);
            this.label21.TabIndex = 14;
            this.label21.Text = "home";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(12, 352);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(105, 14);
            this.label20.TabIndex = 28;
            this.label20.Text = "DX Kit Information";
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(369, 610);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(99, 24);
            this.button3.TabIndex = 37;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.Color.White;
            this.button4.Location = new System.Drawing.Point(48, 610);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(99, 24);
            this.button4.TabIndex = 36;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(2, 576);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(500, 28);
            this.label14.TabIndex = 33;
            this.label14.Text = "home";
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
            this.groupBox7.Controls.Add(this.radioButton5);
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Controls.Add(this.radioButton3);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox7.Location = new System.Drawing.Point(8, 24);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(490, 34);
            this.groupBox7.TabIndex = 42;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "groupBox7";
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(356, 12);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(86, 18);
            this.radioButton5.TabIndex = 2;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "radioButton5";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(201, 12);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(86, 18);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(5, 12);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(86, 18);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // AHU_New_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            this.ClientSize = new System.Drawing.Size(504, 639);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txt_Address);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AHU_New_Form";
            this.Text = "DXK_New_Form";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
