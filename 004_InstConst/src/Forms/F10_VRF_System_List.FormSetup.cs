using System;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List
    {
        /// <summary>
        /// Last part of the designer code of the system list: the form itself and its events
        /// (Load and Activated handlers, the panels laid out by the other parts).
        /// </summary>
        private void InitializeComponentPart5()
        {
            // The list of units in no system, below its title (label1), beside the system groups.
            this.dgv_SystemList.Location = new Point(551, 103);
            this.dgv_SystemList.Size = new Size(430, 452);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1015, 710);
            this.Name = "F10_VRF_System_List";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.F10_VRF_System_List_Load);
            this.Activated += new EventHandler(this.F10_VRF_System_List_Activated);
            this.tableLayoutPanelVRF.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
