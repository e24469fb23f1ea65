// Screen 5 (controllers): FM_Base_Form shows it and calls
// redispCntrllrID; FM_Controller fills its FM_ControllerUnit panels (found by the names
// FM_ControllerUnit{DispOrder}) and gives them this form as FM_OwnerForm.
using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;

namespace VRF_FM
{
    public partial class FM_Controller_Form : FM_Base_Form
    {
        private FM_Controller gCF_Controller = new FM_Controller();

        public FM_Controller_Form()
        {
            InitializeComponent();
            this.DisplayNo = 5;
            this.Load += new EventHandler(this.Controller_Form_Load);
        }

        private void Controller_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.ChangeMenuBtnBackColor(this.DisplayNo);
            this.label1.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(this.DisplayNo, 1, 1, 1);
            this.gCF_Controller.OwnerForm = this;
            this.gCF_Controller.InitializeControl((int)enmInitKing.FM);
        }

        /// <summary>
        /// Redisplays every controller panel after the preference changed.
        /// </summary>
        public void redispCntrllrID()
        {
            this.gCF_Controller.redispCntrllrID(this);
        }
    }

    /// <summary>
    /// The kind FM_Controller.InitializeControl is called with; the F/M program's is its series
    /// number.
    /// </summary>
    public enum enmInitKing
    {
        FM = enm_Series.FM
    }
}
