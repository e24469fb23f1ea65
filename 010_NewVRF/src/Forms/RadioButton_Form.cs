/*
 * Asks the piping drawing how many branch units are selected, then enables only the port counts
 * (4, 8, 12) that Avalable_Rb8Multi accepts for that count and records each one's merge flag. The
 * first enabled option is pre-checked, and OK is enabled only if some option is. Apply copies the
 * checked option's port count and merge flag into PortNos and SupportedPortMerge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// 分岐ユニット ポート数選択
    /// The port counts of a multi-port branch unit (4, 8, 12) for the branch boxes clicked on
    /// the piping drawing: each is offered only when DrawPiping.Avalable_Rb8Multi finds the
    /// selected indoor units fit it. OK gives PortNos and whether that unit merges ports
    /// (SupportedPortMerge).
    /// </summary>
    public class RadioButton_Form : OKCancel_Form
    {
        private static readonly int[] gi_Ports = { 4, 8, 12 };
        private RadioButton[] g_Radio = new RadioButton[gi_Ports.Length];
        /// <summary>
        /// Same indexes as gi_Ports and g_Radio, filled at Load by the out argument of
        /// Avalable_Rb8Multi.
        /// </summary>
        private bool[] gb_Merge = new bool[gi_Ports.Length];
        private Label label1;

        public RadioButton_Form(int pi_Kind) : base(new Size(300, 170))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7030);
            label1 = AddLabel("", 12, 12, 276);
            for (int i = 0; i < gi_Ports.Length; i++)
            {
                g_Radio[i] = new RadioButton { Text = gi_Ports[i] + " ports", Location = new Point(24, 40 + i * 26), AutoSize = true, Enabled = false };
                Controls.Add(g_Radio[i]);
            }
            Load += RadioButton_Form_Load;
        }

        /// <summary>
        /// Must be set before the form loads, since Load calls it without a null check.
        /// </summary>
        public NewVRF.Modure.DrawPiping DrawPiping { get; set; }

        public int PortNos { get; set; }

        public bool SupportedPortMerge { get; set; }

        private void RadioButton_Form_Load(object sender, EventArgs e)
        {
            int li_Invalid;
            int li_RbNos = DrawPiping.Serch_selected_RbNos(out li_Invalid);
            label1.Text = li_RbNos + " indoor units";
            btn_OK.Enabled = false;
            for (int i = 0; i < gi_Ports.Length; i++)
            {
                g_Radio[i].Enabled = DrawPiping.Avalable_Rb8Multi(gi_Ports[i], li_RbNos, out gb_Merge[i]);
                // btn_OK.Enabled is still false only until the first enabled option, so that one
                // is checked: with 4 refused and 8 and 12 accepted, 8 is checked.
                if (g_Radio[i].Enabled && !btn_OK.Enabled)
                {
                    g_Radio[i].Checked = true;
                }
                btn_OK.Enabled = btn_OK.Enabled || g_Radio[i].Enabled;
            }
        }

        protected override bool Apply()
        {
            for (int i = 0; i < gi_Ports.Length; i++)
            {
                if (g_Radio[i].Checked)
                {
                    PortNos = gi_Ports[i];
                    SupportedPortMerge = gb_Merge[i];
                    return true;
                }
            }
            // Reached when no option was checked, leaving PortNos and SupportedPortMerge unset.
            return false;
        }
    }
}
