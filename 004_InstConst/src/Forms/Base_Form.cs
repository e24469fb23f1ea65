using System.Windows.Forms;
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

        private void InitializeComponent()
        {
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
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
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.stsStrip);
            this.Name = "Base_Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
