using System.Windows.Forms;

namespace NewVRF.Forms
{
    partial class Options_Form
    {
        /// <summary>
        /// The controls the form's code uses: the unit tabs (indoor, outdoor, others) on the left,
        /// the remote controller choice, the option list and the chosen options' quantities, the
        /// R32 message line and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_Indoor = new System.Windows.Forms.Label();
            this.combRC1 = new System.Windows.Forms.ComboBox();
            this.combRC2 = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lvOption = new System.Windows.Forms.ListView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.tbx_R32 = new System.Windows.Forms.TextBox();
            this.pbx_R32 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.dtGV_Indoor = new NewVRF.CustomTool.DataGridViewEx();
            this.dtGV_Outdoor = new NewVRF.CustomTool.DataGridViewEx();
            this.dtGV_Others = new NewVRF.CustomTool.DataGridViewEx();
            this.dtGV_Option = new NewVRF.CustomTool.DataGridViewEx();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(990, 570);
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lbl_Indoor);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            // 
            // lbl_Indoor
            // 
            this.lbl_Indoor.Location = new System.Drawing.Point(4, 4);
            this.lbl_Indoor.Name = "lbl_Indoor";
            this.lbl_Indoor.Size = new System.Drawing.Size(560, 18);
            this.lbl_Indoor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(4, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(560, 540);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dtGV_Indoor);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "tabPage1";
            // 
            // dtGV_Indoor
            // 
            this.dtGV_Indoor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtGV_Indoor.Name = "dtGV_Indoor";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dtGV_Outdoor);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "tabPage2";
            // 
            // dtGV_Outdoor
            // 
            this.dtGV_Outdoor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtGV_Outdoor.Name = "dtGV_Outdoor";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dtGV_Others);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "tabPage3";
            // 
            // dtGV_Others
            // 
            this.dtGV_Others.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtGV_Others.Name = "dtGV_Others";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(570, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 74);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.combRC1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.combRC2);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 18);
            // 
            // combRC1
            // 
            this.combRC1.Location = new System.Drawing.Point(110, 18);
            this.combRC1.Name = "combRC1";
            this.combRC1.Size = new System.Drawing.Size(296, 22);
            this.combRC1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 18);
            // 
            // combRC2
            // 
            this.combRC2.Location = new System.Drawing.Point(110, 44);
            this.combRC2.Name = "combRC2";
            this.combRC2.Size = new System.Drawing.Size(296, 22);
            this.combRC2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(570, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(416, 220);
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lvOption);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(398, 18);
            // 
            // lvOption
            // 
            this.lvOption.Location = new System.Drawing.Point(8, 38);
            this.lvOption.Name = "lvOption";
            this.lvOption.Size = new System.Drawing.Size(398, 174);
            this.lvOption.CheckBoxes = true;
            this.lvOption.FullRowSelect = true;
            this.lvOption.UseCompatibleStateImageBehavior = false;
            this.lvOption.View = System.Windows.Forms.View.Details;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(570, 328);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(416, 150);
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.dtGV_Option);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(398, 18);
            // 
            // dtGV_Option
            // 
            this.dtGV_Option.Location = new System.Drawing.Point(8, 38);
            this.dtGV_Option.Name = "dtGV_Option";
            this.dtGV_Option.Size = new System.Drawing.Size(398, 104);
            this.dtGV_Option.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(570, 482);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(416, 84);
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.pictureBox1);
            this.groupBox4.Controls.Add(this.pictureBox2);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(216, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(190, 60);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pbx_R32
            // 
            this.pbx_R32.Location = new System.Drawing.Point(5, 577);
            this.pbx_R32.Name = "pbx_R32";
            this.pbx_R32.Size = new System.Drawing.Size(24, 40);
            this.pbx_R32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbx_R32.Visible = false;
            // 
            // tbx_R32
            // 
            this.tbx_R32.Location = new System.Drawing.Point(30, 577);
            this.tbx_R32.Name = "tbx_R32";
            this.tbx_R32.Size = new System.Drawing.Size(965, 40);
            this.tbx_R32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbx_R32.ForeColor = System.Drawing.Color.Red;
            this.tbx_R32.Multiline = true;
            this.tbx_R32.ReadOnly = true;
            this.tbx_R32.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(640, 626);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 30);
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(758, 626);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 30);
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(876, 626);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(110, 30);
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // stsStrip
            // 
            this.stsStrip.Name = "stsStrip";
            // 
            // Options_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1000, 690);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbx_R32);
            this.Controls.Add(this.tbx_R32);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.stsStrip);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.MinimizeBox = false;
            this.Name = "Options_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Option_Form_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
