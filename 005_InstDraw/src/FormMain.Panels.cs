using System;
using System.Windows.Forms;
using Inst_Draw.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>The drawing screen's tool windows (the f_* panels) and their menu items.</summary>
    public partial class FormMain
    {
        private FormCategory f_Category;
        private FormNavigation f_Navigation;
        private FormRefrigerant f_Refrigerant;
        private FormOption f_Option;
        private FormLegend f_Legend;
        private FormPiping f_Piping;
        private FormWiring f_Wiring;
        private FormPowerline f_Powerline;

        /// <summary>
        /// Makes the tool windows, owned by the drawing screen. The View and Edit menu items show
        /// and hide their window by their check, which follows the window (the navigator's
        /// only when the user closes it, as the drawing hides it while there is nothing to scroll).
        /// The power line window closed gives the lists it locked back; the power wiring's
        /// buttons show with the power line process.
        /// </summary>
        private void initializePanels()
        {
            f_Category = new FormCategory(tabControl_Category);
            f_Navigation = new FormNavigation();
            f_Refrigerant = new FormRefrigerant();
            f_Option = new FormOption();
            f_Legend = new FormLegend(imageListView, dictUnitImage);
            f_Piping = new FormPiping();
            f_Wiring = new FormWiring();
            f_Powerline = new FormPowerline();
            Form[] panels = { f_Category, f_Navigation, f_Refrigerant, f_Option, f_Legend, f_Piping, f_Wiring, f_Powerline };
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].Owner = this;
                panels[i].Location = new System.Drawing.Point(Right - panels[i].Width - 40 - 30 * i, Top + 120 + 30 * i);
            }
            ToolStripMenuItem[] items = { categoryToolStripMenuItem, naviStripMenuItem, refrigerantToolStripMenuItem, optionToolStripMenuItem, legendToolStripMenuItem };
            for (int i = 0; i < items.Length; i++)
            {
                Form panel = panels[i];
                ToolStripMenuItem item = items[i];
                item.CheckOnClick = true;
                panel.VisibleChanged += (s, e) => { if (panel != f_Navigation) item.Checked = panel.Visible; };
                panel.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) item.Checked = false; };
            }
            // The power wiring's buttons stand on the layout page while power lines are drawn.
            radioButton_W_Power.CheckedChanged += (s, e) =>
            {
                foreach (Button button in new Button[] { button_Layout_PowerBoard, button_Layout_Breaker, button_Layout_DispositionBoard, button_Layout_PowerLine, button_Layout_SettingView })
                    button.Visible = radioButton_W_Power.Checked;
            };
            f_Powerline.VisibleChanged += (s, e) =>
            {
                if (!f_Powerline.Visible && f_Powerline.Set_View != (int)ENUM_POWERLINE_SETTING.Set_View) hide_f_Powerline(true);
            };
        }
    }
}
