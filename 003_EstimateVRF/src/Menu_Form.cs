using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Estimate_VRF.Properties;

namespace Estimate_VRF
{
    /// <summary>
    /// 見積分析のメニュー画面: opens the estimate screen with the program's modification level and
    /// closes when it closes, starting the suite's launcher again (the program is started from it).
    /// </summary>
    public class Menu_Form : System.Windows.Forms.Form
    {
        /// <summary>プログラム修正度</summary>
        private int gi_ModifyLevel;

        public Menu_Form(int pi_ModifyLevel)
        {
            gi_ModifyLevel = pi_ModifyLevel;
            this.Text = Resources.APP_NAME;

            //----- ユーザーイベント登録 -----
            this.Load += new EventHandler(Menu_Form_Load);
        }

        /// <summary>
        /// 見積画面を開く
        /// </summary>
        void Menu_Form_Load(object sender, EventArgs e)
        {
            using (Estm_Form frm = new Estm_Form(gi_ModifyLevel))
            {
                frm.ShowDialog(this);
            }
            exec_DesignSimulator();
            Close();
        }

        /// <summary>
        /// DesignSimulator.exe beside this program, as the installation drawing starts it on exit.
        /// </summary>
        private void exec_DesignSimulator()
        {
            string path = Path.Combine(Application.StartupPath, "DesignSimulator.exe");
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }
    }
}
