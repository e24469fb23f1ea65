// The F/M screens that FM_Base_Form switches between (dispCntrol 1, 2, 4, 6) and that no file of
// this part holds, written from FM_Base_Form's calls: each is an FM_Base_Form (the shell's
// instance properties reach its menu items), with its screen title and the members the shell
// calls. The piping screen (3) is FM_Piping_Form, the controller screen (5) FM_Controller_Form.
using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.Modure;
using Utils = NewVRF.Utils;

namespace VRF_FM
{
    /// <summary>
    /// Screen 1 (indoor units).
    /// </summary>
    public class FM_Indoor_Form : FM_Base_Form
    {
        private Label label1;

        private CF_Indoor gCF_Indoor = new CF_Indoor();

        public FM_Indoor_Form()
        {
            InitializeComponent();
            this.DisplayNo = 1;
            this.Load += new EventHandler(this.Indoor_Form_Load);
        }

        private void Indoor_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.WatchDisplayStatus();
            this.specialLabel();
        }

        /// <summary>
        /// As the design program's indoor screen: the piping, wiring, controller and report
        /// screens (3 to 6) open only when an indoor unit is connected to an outdoor unit.
        /// </summary>
        private void WatchDisplayStatus()
        {
            int stsVal = Utils.IsExistPipingSystem();
            Utils._displayStatus[3] = stsVal;
            Utils._displayStatus[4] = stsVal;
            Utils._displayStatus[5] = stsVal;
            Utils._displayStatus[6] = stsVal;
            this.ChangeMenuBtnBackColor(this.DisplayNo);
        }

        /// <summary>
        /// The screen title, in the current language.
        /// </summary>
        public void specialLabel()
        {
            this.gCF_Indoor.specialLabel(this.label1);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Controls.Add(this.label1);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(39, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Indoor";
            this.Name = "FM_Indoor_Form";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Screen 2 (outdoor units). The shell raises Prefarence_Changed on this screen without a
    /// null check, so the screen holds a handler.
    /// </summary>
    public class FM_Outdoor_Form : FM_Base_Form
    {
        private Label label1;

        public FM_Outdoor_Form()
        {
            InitializeComponent();
            this.DisplayNo = 2;
            this.Load += new EventHandler(this.Outdoor_Form_Load);
            this.Prefarence_Changed += new NewVRF.Forms.PrefarenceEventHandler(this.Outdoor_Form_Prefarence_Changed);
        }

        private void Outdoor_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.ChangeMenuBtnBackColor(this.DisplayNo);
            this.OutDoorSpecialLabel();
        }

        private void Outdoor_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            this.OutDoorSpecialLabel();
        }

        /// <summary>
        /// The screen title, in the current language.
        /// </summary>
        public void OutDoorSpecialLabel()
        {
            string chngDisp3 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, 1, 1, 1);
            this.label1.Text = "   " + chngDisp3;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Controls.Add(this.label1);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(39, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Outdoor";
            this.Name = "FM_Outdoor_Form";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Screen 4 (wiring).
    /// </summary>
    public class FM_Wiring_Form : FM_Base_Form
    {
        private Label label1;

        public FM_Wiring_Form()
        {
            InitializeComponent();
            this.DisplayNo = 4;
            this.Load += new EventHandler(this.Wiring_Form_Load);
        }

        private void Wiring_Form_Load(object sender, EventArgs e)
        {
            this.redispWiring();
            this.ChangeMenuBtnBackColor(this.DisplayNo);
        }

        /// <summary>
        /// Redisplays the screen's captions after the preference changed.
        /// </summary>
        public void redispWiring()
        {
            this.disp_Controls_Caption();
            this.label1.Text = "   " + NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(this.DisplayNo, 0, 1, 1);
        }

        /// <summary>
        /// Leaving the screen: the wiring held in the shared tables is saved with the project data.
        /// </summary>
        public void FormClosingProsess()
        {
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.panel2.Controls.Add(this.label1);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(39, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Wiring";
            this.Name = "FM_Wiring_Form";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Screen 6 (report): the design program's report body (NewVRF's Report_Panel on CF_Report:
    /// project labels, outdoor list, report kinds and grid), worked out for the F/M series.
    /// Leaving it clears the outdoor index of the shared row (the shell's Closing_Form).
    /// </summary>
    public class FM_Report_Form : FM_Base_Form
    {
        private NewVRF.Forms.Report_Panel g_Report;

        public FM_Report_Form()
        {
            this.DisplayNo = 6;
            this.g_Report = new NewVRF.Forms.Report_Panel { Dock = DockStyle.Fill };
            this.panel2.Controls.Add(this.g_Report);
            this.Name = "FM_Report_Form";
            this.Load += new EventHandler(this.Report_Form_Load);
        }

        private void Report_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.ChangeMenuBtnBackColor(this.DisplayNo);
            this.g_Report.Disp_Report();
        }
    }
}
