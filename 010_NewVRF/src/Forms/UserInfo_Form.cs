/*
 * Edits one stored user record, held in row 0 of the shared table Utils._dtUserDefault, with three
 * text fields and a check box for each. On Load, captions come from language lookups, the row is
 * copied into the controls, and Cancel is disabled if the stored row is incomplete. OK rejects
 * blank fields, checks the mail format, writes the controls back into row 0 and calls
 * Utils.WriteUserDefault before closing with DialogResult.OK. The title-bar box is hidden, so
 * Cancel is the only button exit when the stored row already holds all three values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    public class UserInfo_Form : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button btn_Pref2;
        private Button btn_Pref1;
        private TextBox textBox1;
        private TextBox textBox2;
        private CheckBox checkBox3;
        private TextBox textBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label label1;
        private ErrorProvider errorProvider1;

        public UserInfo_Form()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so it replaces the CenterScreen value set
            // there.
            StartPosition = FormStartPosition.CenterParent;

            btn_Pref1.Image = NewVRF.Resources.ResourceGif.btn_cancel;
            btn_Pref1.Size = NewVRF.Resources.ResourceGif.btn_cancel.Size;
            btn_Pref2.Image = NewVRF.Resources.ResourceGif.btn_ok;
            btn_Pref2.Size = NewVRF.Resources.ResourceGif.btn_ok.Size;

            // Both buttons share one handler, which tells them apart by Name, so renaming a button
            // in the designer silently drops its case.
            btn_Pref1.Click += btn_Pref_Click;
            btn_Pref2.Click += btn_Pref_Click;
            this.Load += UserInfo_Form_Load;
        }

        private void UserInfo_Form_Load(object sender, EventArgs e)
        {
            // 画面の表示
            disp_Controls_Caption();
            disp_UserInfoData();
            // This checks the stored row, not the text boxes, so a user with an empty or missing
            // row cannot cancel out.
            if (!IsnotBlankUserInfo())
            {
                btn_Pref1.Enabled = false;
            }
        }

        private void disp_UserInfoData()
        {
            if (Utils._dtUserDefault.Rows.Count>0){
                textBox1.Text = Utils._dtUserDefault.Rows[0]["Staff"].ToString();
                textBox2.Text = Utils._dtUserDefault.Rows[0]["Company"].ToString();
                textBox3.Text = Utils._dtUserDefault.Rows[0]["your_mail"].ToString();
                // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case and
                // surrounding spaces; any other stored text throws FormatException.
                checkBox1.Checked =Convert.ToBoolean(Utils._dtUserDefault.Rows[0]["check_Staff"].ToString());
                checkBox2.Checked = Convert.ToBoolean(Utils._dtUserDefault.Rows[0]["check_Company"].ToString());
               checkBox3.Checked = Convert.ToBoolean(Utils._dtUserDefault.Rows[0]["check_yourMail"].ToString());
            }
        }

        private void btn_Pref_Click(object sender, EventArgs e)
        {
            // Clicked
            //常に誰の設計か表示 OK Cancel 
            switch (((Button)sender).Name)
            {
                //Cancel //
                case "btn_Pref1":
                    //　必須条件を満たしていない場合はスルーさせない
                    if (IsnotBlankUserInfo())
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                   
                    break;
                //OK //Enterと同じ
                case "btn_Pref2":
                    // If the mail address is bad, save_userInfo returns false and the form stays
                    // open with the error shown.
                    if (check_blankData())
                    {
                    if(save_userInfo()){
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Walks indexes 1 to 3, pairing textBoxN with checkBoxN so the check box caption names the
        /// field in the message. Whitespace-only text counts as blank. Example: if textBox2 holds "
        /// ", only textBox2 is marked and textBox3 is not examined.
        /// </summary>
        private bool check_blankData()
        {
            errorProvider1.Clear();

            // msg_1 "{0}を入力して下さい"
            string msg_1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(116);
            bool flag_return = true;
            for (int ii = 1; ii < 3+1; ii++)
            {
                TextBox textBox = textObject(ii);
                if (textBox.Text.Trim() == "")
                {
                    CheckBox CheckBox = checkBoxObj(ii);
                    string errpMsg = string.Format(msg_1, CheckBox.Text);
                    errorProvider1.SetError(textBox, errpMsg);
                    flag_return = false;
                    break; //ちょっとずるして手抜きしようと思ったけど。。これなら未入力はOKにできないようになる。ので要注意
                }
            }
            return flag_return;
        }

        /// <summary>
        /// Returns true only when row 0 exists and Staff, Company and your_mail are all non-empty.
        /// A table with zero rows returns false, and the check flags are ignored.
        /// </summary>
        private bool IsnotBlankUserInfo()
        {
            bool flag_return = true;
            if(Utils._dtUserDefault.Rows.Count >0)
            {
                if (Utils._dtUserDefault.Rows[0]["Staff"].ToString() == "")
                {
                    flag_return = false;
                }
                else if (Utils._dtUserDefault.Rows[0]["Company"].ToString() == "")
                {
                    flag_return = false;
                }
                else if (Utils._dtUserDefault.Rows[0]["your_mail"].ToString() == "")
                {
                    flag_return = false;
                }
            }else
            {
                flag_return = false;
            }
            return flag_return;
        }
        private bool save_userInfo()
        {

            // The mail check comes before any write, so a bad address leaves row 0 untouched.
            bool flag_return = Utils.IsMailAddressFormat(textBox3.Text);
            if (!flag_return)
            {
                errorProvider1.SetError(textBox3, ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(385));
                return flag_return;
            }

            // Called when the table is empty, before row 0 is indexed below.
            if (Utils._dtUserDefault.Rows.Count == 0)
            {
                Utils.initUserDefault();
            }

            Utils._dtUserDefault.Rows[0]["Staff"] = textBox1.Text.ToString();
            Utils._dtUserDefault.Rows[0]["Company"] = textBox2.Text.ToString();
            Utils._dtUserDefault.Rows[0]["your_mail"] = textBox3.Text.ToString();
            Utils._dtUserDefault.Rows[0]["check_Staff"] = checkBox1.Checked;
            Utils._dtUserDefault.Rows[0]["check_Company"] = checkBox2.Checked;
            Utils._dtUserDefault.Rows[0]["check_yourMail"] = checkBox3.Checked;
            Utils.WriteUserDefault();
            
            return flag_return;
        }

        /// <summary>
        /// Controls.Find searches child controls because the text boxes sit inside panel1. Indexing
        /// [0] throws if no control has that name.
        /// </summary>
        private TextBox textObject(int index)
        {
            return (TextBox)this.Controls.Find(string.Format("textBox{0}", index), true)[0];
        }
        private CheckBox checkBoxObj(int index)
        {
            return (CheckBox)this.Controls.Find(string.Format("checkBox{0}", index), true)[0];
        }

        /// <summary>
        /// Sets each control's Text from a language lookup keyed by 8, 2, the control's enm_Control
        /// number plus one, and a number taken from its name. Enum.Parse throws if a control's type
        /// name is not in enm_Control. Controls numbered 50 or above, numbered 2, or with no
        /// positive name number keep their designer text.
        /// </summary>
        private void disp_Controls_Caption()
        {
            int id_button = 8;
            int c_button = 2;

            foreach (Control c in Utils.GetAllControls(this))
            {
                int Control_No = (int)Enum.Parse(typeof(enm_Control), c.GetType().Name) + 1;
                if (Control_No < 50)
                {
                    if (Control_No != 2)//PictureBoxだけ変更しない。
                    {
                        int Sub_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(c.Name));
                        if (Sub_No > 0)
                        {
                            c.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(id_button, Control_No, c_button, Sub_No);
                        }
                    }
                }
            }
            // Form itself
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(id_button, 0, c_button, 1);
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.checkBox3 = new CheckBox();
            this.textBox3 = new TextBox();
            this.checkBox2 = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.btn_Pref2 = new Button();
            this.btn_Pref1 = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(222, 229, 235);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkBox3);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new Point(7, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(510, 246);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(34, 173);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "label1";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new Point(25, 113);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new Size(52, 16);
            this.checkBox3.TabIndex = 34;
            this.checkBox3.Text = "メール";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // textBox3
            // 
            this.textBox3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.Location = new Point(59, 131);
            this.textBox3.MaxLength = 80;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(343, 20);
            this.textBox3.TabIndex = 33;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(25, 70);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(60, 16);
            this.checkBox2.TabIndex = 32;
            this.checkBox2.Text = "会社名";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(25, 28);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(48, 16);
            this.checkBox1.TabIndex = 31;
            this.checkBox1.Text = "氏名";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new Point(59, 89);
            this.textBox2.MaxLength = 24;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(343, 20);
            this.textBox2.TabIndex = 30;
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(59, 46);
            this.textBox1.MaxLength = 24;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(343, 20);
            this.textBox1.TabIndex = 28;
            // 
            // btn_Pref2
            // 
            this.btn_Pref2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Pref2.ForeColor = Color.White;
            this.btn_Pref2.Location = new Point(257, 270);
            this.btn_Pref2.Name = "btn_Pref2";
            this.btn_Pref2.Size = new Size(105, 40);
            this.btn_Pref2.TabIndex = 16;
            this.btn_Pref2.Text = "OK";
            this.btn_Pref2.UseVisualStyleBackColor = true;
            // 
            // btn_Pref1
            // 
            this.btn_Pref1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_Pref1.ForeColor = Color.White;
            this.btn_Pref1.Location = new Point(412, 270);
            this.btn_Pref1.Name = "btn_Pref1";
            this.btn_Pref1.Size = new Size(105, 40);
            this.btn_Pref1.TabIndex = 17;
            this.btn_Pref1.Text = "Cancel";
            this.btn_Pref1.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UserInfo_Form
            // 
            this.BackColor = Color.FromArgb(197, 211, 221);
            this.ClientSize = new Size(528, 323);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Pref2);
            this.Controls.Add(this.btn_Pref1);
            this.Controls.Add(this.panel1);
            this.Name = "UserInfo_Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User Info";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
