using System;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Forms
{
    /// <summary>
    /// Base of the screens of the installation construction program: keeps the form on display
    /// (_DispForm), the one system list form, and the status strip that each screen reports to.
    /// </summary>
    public partial class Base_Form : Form
    {
        /// <summary>
        /// The screen now on display; Program closes it on an unknown error.
        /// </summary>
        public static Form _DispForm;

        private static F10_VRF_System_List g_F10_VRF_System_List;

        /// <summary>
        /// The one system list form; made again once it has been disposed.
        /// </summary>
        public static F10_VRF_System_List F10_VRF_System_List_Instance
        {
            get
            {
                if (g_F10_VRF_System_List == null || g_F10_VRF_System_List.IsDisposed)
                {
                    g_F10_VRF_System_List = new F10_VRF_System_List();
                }
                return g_F10_VRF_System_List;
            }
        }

        protected StatusStrip stsStrip;

        /// <summary>Screen number of the language table (M_Language_Map.DispNo) of this screen.</summary>
        protected int DisplayNo;

        /// <summary>Help page number of this screen (enum_HelpDispNo).</summary>
        public int HelpDisplayNo;

        /// <summary>The menu buttons at the top of every screen, by screen number (enum_InstDispNo).</summary>
        private MnuBtnEx[] g_MenuBtn;

        /// <summary>The output button beside Exit: ends the program for the output program.</summary>
        private MnuBtnEx btnOutput;

        private Panel panel1;

        /// <summary>
        /// The content area of a screen, below its menu buttons; each screen adds its controls
        /// here.
        /// </summary>
        protected Panel panel2;

        public Base_Form()
        {
            InitializeComponent();
        }

        //Status line display
        public string set_stsMessage
        {
            // An empty string clears the status strip; any other text is shown as an error.
            set
            {
                if (value == "")
                {
                    STC_GLB.initStsStrp(stsStrip);
                }
                else
                {
                    STC_GLB.StsStrp_NG(stsStrip, value);
                }
            }
        }

        /// <summary>Marks the menu button of the screen on display.</summary>
        protected void ChangeMenuBtnBackColor(int pi_DispNo)
        {
            for (int i = 1; i < g_MenuBtn.Length; i++)
            {
                g_MenuBtn[i].BackColor = i == pi_DispNo ? Color.LightSkyBlue : SystemColors.Control;
            }
        }

        /// <summary>Texts of the menu buttons, from the language table of the menu (screen 101).</summary>
        protected void disp_Controls_Caption()
        {
            for (int i = 1; i < g_MenuBtn.Length; i++)
            {
                string caption = STC_GLB.mgo_Dba.Get_Language((int)enum_LangDispNo.Base, 1, 1, i);
                if (caption != "")
                {
                    g_MenuBtn[i].Text = caption;
                }
            }
            string output = STC_GLB.mgo_Dba.Get_Language((int)enum_LangDispNo.Base, 1, 1, g_MenuBtn.Length);
            if (output != "")
            {
                btnOutput.Text = output;
            }
        }

        /// <summary>Shows another screen in place of this one.</summary>
        private static void showScreen(Form p_Next)
        {
            if (_DispForm == p_Next)
            {
                return;
            }
            Form before = _DispForm;
            _DispForm = p_Next;
            p_Next.Show();
            Utils._CloseFlg = true;
            before?.Close();
        }

        private void menuBtn_Click(object sender, EventArgs e)
        {
            switch ((int)((Control)sender).Tag)
            {
                case (int)enum_InstDispNo.VRF_System:
                    showScreen(F10_VRF_System_List_Instance);
                    break;
                case (int)enum_InstDispNo.Controller:
                    showControllerSet((Control)sender, (int)enum_FormIndex.Controller, 1);
                    break;
                case (int)enum_InstDispNo.Etc:
                    showControllerSet((Control)sender, (int)enum_FormIndex.Etc, 2);
                    break;
                case (int)enum_InstDispNo.View:
                    showScreen(new F50_TransmissionLine());
                    break;
                case (int)enum_InstDispNo.Address:
                    showScreen(new Controller_Form());
                    break;
            }
        }

        /// <summary>
        /// Lists the controllers of a kind (1 controllers, 2 others: the M_VRF_Controller rows of that
        /// FormIndex) under the button; the one chosen opens its setting with the arguments
        /// F21_Controller_Set takes: screen index, controller ID, type and model.
        /// </summary>
        private static void showControllerSet(Control p_Button, int pi_FormIndex, int pi_Kind)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (System.Data.DataRow dr in STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(pi_Kind).Rows)
            {
                string id = dr["CntrllrID"].ToString();
                string type = dr["Abbreviation"].ToString();
                menu.Items.Add(type + " " + dr["ControllerName"], null, (s, e) =>
                {
                    if (pi_FormIndex == (int)enum_FormIndex.Etc)
                    {
                        F31_Etc_Set.ShowMiniForm(pi_FormIndex.ToString(), id, type, "");
                    }
                    else
                    {
                        F21_Controller_Set.ShowMiniForm(pi_FormIndex.ToString(), id, type, "");
                    }
                });
            }
            menu.Show(p_Button, new Point(0, p_Button.Height));
        }

        /// <summary>Ends the program and goes back to the launcher (Utils._Exit 1).</summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Utils._Exit = 1;
            Utils._CloseFlg = true;
            ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
        }

        /// <summary>Ends the program and starts the output program on the project (Utils._Exit 2).</summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            Utils._Exit = 2;
            Utils._CloseFlg = true;
            ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
        }

        /// <summary>
        /// The user's close of the window (_CloseFlg false) ends the program through the menu with
        /// Utils._Exit 0, as the design program's Base_Form does.
        /// </summary>
        private void Base_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Utils._CloseFlg)
            {
                Utils._Exit = 0;
                ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
            }
            Utils._CloseFlg = false;
        }

        private void InitializeComponent()
        {
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1: the menu buttons
            // 
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1005, 65);
            string[] menuText = { "", "VRF system", "Controller", "Etc", "Transmission line", "Controllers" };
            this.g_MenuBtn = new MnuBtnEx[menuText.Length];
            for (int i = 1; i < menuText.Length; i++)
            {
                this.g_MenuBtn[i] = new MnuBtnEx();
                this.g_MenuBtn[i].Name = "MenuBtn" + i;
                this.g_MenuBtn[i].Tag = i;
                this.g_MenuBtn[i].Text = menuText[i];
                this.g_MenuBtn[i].Location = new System.Drawing.Point(5 + (i - 1) * 160, 12);
                this.g_MenuBtn[i].Size = new System.Drawing.Size(150, 40);
                this.g_MenuBtn[i].Click += new EventHandler(menuBtn_Click);
                this.panel1.Controls.Add(this.g_MenuBtn[i]);
            }
            this.btnOutput = new MnuBtnEx();
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Text = "Output";
            this.btnOutput.Location = new System.Drawing.Point(805, 12);
            this.btnOutput.Size = new System.Drawing.Size(95, 40);
            this.btnOutput.Click += new EventHandler(btnOutput_Click);
            this.panel1.Controls.Add(this.btnOutput);
            MnuBtnEx btnExit = new MnuBtnEx();
            btnExit.Name = "btnExit";
            btnExit.Text = "Exit";
            btnExit.Location = new System.Drawing.Point(905, 12);
            btnExit.Size = new System.Drawing.Size(95, 40);
            btnExit.Click += new EventHandler(btnExit_Click);
            this.panel1.Controls.Add(btnExit);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 75);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1005, 605);
            this.panel2.TabIndex = 1;
            // 
            // stsStrip
            // 
            this.stsStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.TabIndex = 0;
            // 
            // Base_Form
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.stsStrip);
            this.Name = "Base_Form";
            this.FormClosing += new FormClosingEventHandler(this.Base_Form_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
