using Inst_Const.Modure;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Inst_Const.Forms
{
    /// <summary>
    /// Controller 설치 로직 구현 Form
    /// </summary>
    public partial class Controller_Form : Base_Form
    {
        CF_Controller gCF_Controller = new CF_Controller();

        public Controller_Form()
        {
            this.InitializeComponent();

            // Screen number used both as the language-table key and for the menu button marked on
            // load.
            DisplayNo = 5;

            //패널 스크롤바
            Panel_Scroll();
        }

        private void Panel_Scroll()
        {
            //패널 스크롤바
            panel2.AutoScroll = true;
            panel2.AutoScrollMargin = new System.Drawing.Size(10, 10);
            panel2.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            // AutoScrollPosition takes positive values and applies the negative of them, so the
            // -50 here is not a scroll to the left.
            panel2.AutoScrollPosition = new System.Drawing.Point(-50, 50);
        }

        /// <summary>
        /// 외부에서 컨트롤러 ID 상태가 변경되었을때 컨트롤과 비교하여 스왑자동 컨트롤러 ID 상태 재디스플레이
        /// </summary>
        public void redispCntrllrID()
        {
            this.gCF_Controller.redispCntrllrID(Base_Form._DispForm);
        }

        private void Controller_Form_Load(object sender, EventArgs e)
        {
            disp_Controls_Caption();
            disp_Label_Caption();

            ChangeMenuBtnBackColor(5);

            // The owner must be set before InitializeControl, which runs with this form as owner.
            gCF_Controller.OwnerForm = this;//Owner폼 확보
            this.gCF_Controller.InitializeControl(0);

            Object_Position();
        }

        //#1 위치등 동적변경해야하는 사항 여기서 해줌
        private void Object_Position()
        {
            this.label1.Location = new System.Drawing.Point(35, 2);
            this.label2.Location = new System.Drawing.Point(35, 261);
            label3.Location = new Point(35, 527);
            label4.Location = new Point(35, 789);

            this.panel3.Location = new System.Drawing.Point(33, 20);
            this.panel4.Location = new System.Drawing.Point(33, 279);
            panel5.Location = new Point(33, 520);
            panel6.Location = new Point(33, 770);
            // Rows are 250 pixels apart from 20 down to 1270, the second 9 lower below its title;
            // the designer locations are overridden here.
            panel7.Location = new Point(33, 1020);
            panel8.Location = new Point(33, 1270);

            label1.Visible = true;
            label2.Visible = true;
            label3.Visible = false;
            label4.Visible = false;
            panel3.Visible = true;
            panel4.Visible = true;
            panel5.Visible = true;
            panel6.Visible = true;
            panel7.Visible = true;
            // Only five rows (panel3 to panel7) are shown and only the first two titles; label3
            // and label4 stay hidden.
            panel8.Visible = false;
        }

        /// <summary>
        /// Label 캡션 Display
        /// </summary>
        private void disp_Label_Caption()
        {
            this.label1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(DisplayNo, 1, 1, 1);
            this.label2.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(DisplayNo, 1, 1, 2);
        }

        /// <summary>
        /// Looks a card up by its designer name "controllerUnit{index}", searching nested panels;
        /// designer cards run 1 to 18, and an index with no match makes [0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private CustomTool.ControllerUnit ContrlrObj(int index) => (CustomTool.ControllerUnit)Controls.Find(string.Format("controllerUnit{0}", index), true)[0];
    }
}
