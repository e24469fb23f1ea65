/*
 * Shows two check boxes for basic-info options and stores them as 0/1 flags. On Load, captions are
 * filled from language lookups, and get_check replaces gdt_Basic with the table from
 * get_D_BasicInfo(1), ticking a box when its column reads "1". Either button closes the form.
 * button1 first writes the flags into row 0, passes the table to UpInsert_D_BasicInfo and writes
 * it as XML to Utils.getBasicInfoPath.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    public class UserOptionBasicInfo_Form : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Button button2;
        private Button button1;
        /// <summary>
        /// Starts empty and is replaced on Load; until then save_userOption_basicInfo writes
        /// nothing, because it needs at least one row.
        /// </summary>
        private DataTable gdt_Basic = new DataTable();
        public UserOptionBasicInfo_Form()
        {
            InitializeComponent();
            button1.Image = NewVRF.Resources.ResourceGif.btn_ok;
            button1.Size = NewVRF.Resources.ResourceGif.btn_cancel.Size;
            button2.Image = NewVRF.Resources.ResourceGif.btn_cancel;
            button2.Size = NewVRF.Resources.ResourceGif.btn_ok.Size;
            button1.Click += button_Click;
            button2.Click += button_Click;
            Load += UserOptionBasicInfo_Form_Load;
        }

        private void UserOptionBasicInfo_Form_Load(object sender, System.EventArgs e)
        {

            disp_Controls_Caption();
            get_check();
        }

        /// <summary>
        /// Dispatch is by control Name. button2 saves nothing, and Close runs after either case.
        /// </summary>
        private void button_Click(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            switch (button.Name)
            {
                case "button1":
                    save_userOption_basicInfo();
                    break;
                case "button2":
                    break;
            }

            Close();
        }

        private void save_userOption_basicInfo()
        {

            // With no rows, neither the database call nor the XML write happens.
            if (gdt_Basic.Rows.Count > 0)
            {
                if (checkBox1.Checked)
                {
                    gdt_Basic.Rows[0]["Use_OtherCmpny_Data"] = 1;
                }
                else
                {
                    gdt_Basic.Rows[0]["Use_OtherCmpny_Data"] = 0;
                }

                if (checkBox2.Checked)
                {
                    gdt_Basic.Rows[0]["Use_OtherCmpny_Sim"] = 1;
                }
                else
                {
                    gdt_Basic.Rows[0]["Use_OtherCmpny_Sim"] = 0;
                }

                // The database update runs before the XML file is written.
                ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(gdt_Basic);
                gdt_Basic.WriteXml(Utils.getBasicInfoPath());
            }
        }

        private void get_check()
        {
            gdt_Basic = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_BasicInfo(1);
            // Rows.Find searches by primary key value 1 and throws if the table has no primary
            // key. If no row matches, both boxes stay unchecked.
            DataRow dr = gdt_Basic.Rows.Find(1);

            if (dr != null)
            {
                // Only the exact text "1" ticks a box; any other value leaves the designer
                // default, unchecked.
                if (dr["Use_OtherCmpny_Data"].ToString() == "1")
                {
                    checkBox1.Checked = true;
                }
                if (dr["Use_OtherCmpny_Sim"].ToString() == "1")
                {
                    checkBox2.Checked = true;
                }
            }
        }

        /// <summary>
        /// Uses lookup ids 90 and 8 with the control's enm_Control number plus one. Every control
        /// whose number is below 50 and not 2 gets its Text replaced, whatever number its name
        /// yields.
        /// </summary>
        protected void disp_Controls_Caption()
        {

            foreach (Control ctrl in Utils.GetAllControls(this))
            {
                int ctrolNo = (int)System.Enum.Parse(typeof(enm_Control), ctrl.GetType().Name) + 1;

                if (ctrolNo < 50)
                {
                    if (ctrolNo != 2)//PictureBoxだけ変更しない。
                    {
                        int Sub_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(ctrl.Name));
                        ctrl.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(
                            90,
                            ctrolNo,
                            8,
                            Sub_No
                            );
                    }
                }
            }
            // Form itself
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(
                90,
                0,    // Control No is 0 since "Form itself" is Form itself.
                8,
                1
                );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupBox1 = new GroupBox();
            this.checkBox2 = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(197, 211, 221);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new Point(2, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(356, 175);
            this.panel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(248, 141);
            this.button2.Name = "button2";
            this.button2.Size = new Size(99, 28);
            this.button2.TabIndex = 34;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(28, 141);
            this.button1.Name = "button1";
            this.button1.Size = new Size(99, 28);
            this.button1.TabIndex = 33;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new Point(10, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(336, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(5, 61);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(278, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "The data of the other company is used by design.";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(5, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(80, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // UserOptionBasicInfo_Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(31, 103, 199);
            this.ClientSize = new Size(363, 182);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserOptionBasicInfo_Form";
            this.Text = "UserOptionBasicInfo_Form";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
