// The F/M screens that FM_Base_Form switches between (dispCntrol 1, 2, 4, 6): each is an FM_Base_Form (the shell's
// instance properties reach its menu items) with the members the shell calls. The indoor,
// outdoor and wiring screens are NewVRF's screens of the same number, whose series branches
// (Utils._Series FM) stand in the dialogs and drawings they open: each shows in this shell's work
// area (FM_Screen.Show). The piping screen (3) is FM_Piping_Form, the controller screen (5)
// FM_Controller_Form.
using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.Modure;
using Utils = NewVRF.Utils;

namespace VRF_FM
{
    /// <summary>
    /// NewVRF's design screens shown in an F/M screen's work area (panel2): the NewVRF screen's own
    /// menu row and menu bar are hidden, as this shell's buttons and menu bar serve.
    /// </summary>
    internal static class FM_Screen
    {
        /// <summary>
        /// Hosts and shows the screen after the shell's own captions are done (the shell's
        /// caption walk knows its own control types only). NewVRF's screens place themselves
        /// after NewVRF.Forms.Base_Form._DispForm on Load.
        /// </summary>
        public static void Show(Panel p_Panel, Form p_Screen)
        {
            p_Screen.TopLevel = false;
            p_Screen.FormBorderStyle = FormBorderStyle.None;
            p_Screen.Dock = DockStyle.Fill;
            foreach (Control row in new[] { p_Screen.Controls["panel1"], p_Screen.Controls["menuBar"] })
            {
                row.Visible = false;
            }
            // The screen keeps its size as the next screen's window size (Utils._frmWidth /
            // _frmHeight): hosted, the window's size stays the one kept.
            p_Screen.Resize += delegate
            {
                Form shell = p_Panel.FindForm();
                Utils._frmWidth = shell.Width;
                Utils._frmHeight = shell.Height;
            };
            p_Panel.Controls.Add(p_Screen);
            NewVRF.Forms.Base_Form._DispForm = p_Screen;
            p_Screen.Show();
        }
    }

    /// <summary>
    /// Screen 1 (indoor units): NewVRF's indoor screen.
    /// </summary>
    public class FM_Indoor_Form : FM_Base_Form
    {
        private NewVRF.Forms.Indoor_Form gScreen = new NewVRF.Forms.Indoor_Form();

        public FM_Indoor_Form()
        {
            this.DisplayNo = 1;
            this.Name = "FM_Indoor_Form";
            // The indoor screen has File › Open (the shell's screen switch, case 1).
            ((ToolStripMenuItem)this.MainMenuStrip.Items["Menu_File"]).DropDownItems["openToolStripMenuItem"].Enabled = true;
            this.Load += new EventHandler(this.Indoor_Form_Load);
        }

        private void Indoor_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            FM_Screen.Show(this.panel2, this.gScreen);
            this.WatchDisplayStatus();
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
            this.gScreen.specialLabel();
        }
    }

    /// <summary>
    /// Screen 2 (outdoor units): NewVRF's outdoor screen. The shell raises Prefarence_Changed on
    /// this screen without a null check, so the screen holds a handler.
    /// </summary>
    public class FM_Outdoor_Form : FM_Base_Form
    {
        private NewVRF.Forms.Outdoor_Form gScreen = new NewVRF.Forms.Outdoor_Form();

        public FM_Outdoor_Form()
        {
            this.DisplayNo = 2;
            this.Name = "FM_Outdoor_Form";
            this.Load += new EventHandler(this.Outdoor_Form_Load);
            this.Prefarence_Changed += new NewVRF.Forms.PrefarenceEventHandler(this.Outdoor_Form_Prefarence_Changed);
            this.FormClosing += new FormClosingEventHandler(this.Outdoor_Form_FormClosing);
        }

        private void Outdoor_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            FM_Screen.Show(this.panel2, this.gScreen);
            this.ChangeMenuBtnBackColor(this.DisplayNo);
        }

        /// <summary>
        /// The shown screen redisplays in the new units as after NewVRF's menu bar, which this shell's
        /// menu stands in for.
        /// </summary>
        private void Outdoor_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            this.gScreen.MenuBar_Preference(sender, e, false);
            this.OutDoorSpecialLabel();
        }

        /// <summary>
        /// Leaving the screen keeps the tree's order of the outdoor units, as the design program's
        /// shell does.
        /// </summary>
        private void Outdoor_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.gScreen.FormClosingProsess();
        }

        /// <summary>
        /// The screen title, in the current language.
        /// </summary>
        public void OutDoorSpecialLabel()
        {
            this.gScreen.OutDoorSpecialLabel();
        }
    }

    /// <summary>
    /// Screen 4 (wiring): NewVRF's wiring screen (its F/M drawing is DrawWiring's FM branch).
    /// </summary>
    public class FM_Wiring_Form : FM_Base_Form
    {
        private NewVRF.Forms.Wiring_Form gScreen = new NewVRF.Forms.Wiring_Form();

        public FM_Wiring_Form()
        {
            this.DisplayNo = 4;
            this.Name = "FM_Wiring_Form";
            this.Load += new EventHandler(this.Wiring_Form_Load);
        }

        private void Wiring_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            FM_Screen.Show(this.panel2, this.gScreen);
            this.ChangeMenuBtnBackColor(this.DisplayNo);
        }

        /// <summary>
        /// Redisplays the screen after the preference changed.
        /// </summary>
        public void redispWiring()
        {
            this.gScreen.redispWiring();
        }

        /// <summary>
        /// Leaving the screen: the wiring is made into the working data, as the design program's
        /// shell does.
        /// </summary>
        public void FormClosingProsess()
        {
            this.gScreen.FormClosingProsess(false);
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
            this.Name = "FM_Report_Form";
            this.Load += new EventHandler(this.Report_Form_Load);
        }

        private void Report_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            // Added after the shell's caption walk, which knows its own control types only.
            this.panel2.Controls.Add(this.g_Report);
            this.ChangeMenuBtnBackColor(this.DisplayNo);
            this.g_Report.Disp_Report();
        }
    }
}
