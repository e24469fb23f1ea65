/*
 * Shows the ports of one branch unit as a column of combos, one per connected indoor unit, and on
 * OK checks them all together before storing any. The caller must set IndoorUnits and RbUnits
 * before the form is shown, because Load reads both from g_RbUnit.index onward while the
 * constructor receives only the count. Combo positions are zero-based ports, while NozzleNo holds
 * them one-based. The protected constructor lets a derived form choose the port count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 分岐ユニット配管設定
    /// The ports of a multi-port branch unit (4 ports here, more in RB_PipingSetting8_Form): one
    /// line for each of the pi_ConnectedIndrNumber indoor units from the branch unit's index, with
    /// the port (RBPipeUnit.NozzleNo) it is piped to. OK, when no two units share a port (a large
    /// unit takes the ports CommonModule.Get_Occupacy_Ports gives), writes the ports into RbUnits;
    /// the callers then take IndoorUnits and RbUnits back.
    /// </summary>
    public class RB_PipingSetting_Form : OKCancel_Form
    {
        private int gi_PortNos;
        private RBPipeUnit g_RbUnit;
        private int gi_IndrNos;
        private ComboBox[] comb_Port;
        private Label lbl_Message;

        public RB_PipingSetting_Form(int pi_Kind, NewVRF.CustomTool.RBPipeUnit p_RbUnit, int pi_ConnectedIndrNumber)
            : this(pi_Kind, 4, p_RbUnit, pi_ConnectedIndrNumber)
        {
        }

        /// <summary>
        /// The height grows by 28 for each unit line, with room for at least one.
        /// </summary>
        protected RB_PipingSetting_Form(int pi_Kind, int pi_PortNos, RBPipeUnit p_RbUnit, int pi_ConnectedIndrNumber)
            : base(new Size(360, 80 + 28 * Math.Max(1, pi_ConnectedIndrNumber)))
        {
            Text = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7037), pi_PortNos);
            gi_PortNos = pi_PortNos;
            g_RbUnit = p_RbUnit;
            // A negative count gives no lines; Load later trims the count to the rows RbUnits has.
            gi_IndrNos = Math.Max(0, pi_ConnectedIndrNumber);
            lbl_Message = AddLabel("", 12, 16 + 28 * gi_IndrNos, 330);
            lbl_Message.ForeColor = Color.Red;
            Load += RB_PipingSetting_Form_Load;
        }

        public NewVRF.CustomTool.IndoorPipeUnit[] IndoorUnits { get; set; }

        public NewVRF.CustomTool.RBPipeUnit[] RbUnits { get; set; }

        public int VcntPort { get; set; }

        public int[] VctPorts { get; set; }

        public int CallerForm { get; set; }

        private void RB_PipingSetting_Form_Load(object sender, EventArgs e)
        {
            // Keeps index + i inside RbUnits; e.g. 10 entries, index 8 and 4 connected units leave
            // 2 lines.
            gi_IndrNos = Math.Min(gi_IndrNos, RbUnits.Length - g_RbUnit.index);
            comb_Port = new ComboBox[gi_IndrNos];
            for (int i = 0; i < gi_IndrNos; i++)
            {
                int li_Idx = g_RbUnit.index + i;
                AddLabel(IndoorUnits[li_Idx].IndoorName + "  " + IndoorUnits[li_Idx].INDR_ModelCD, 12, 12 + 28 * i, 220);
                comb_Port[i] = new ComboBox { Location = new Point(240, 12 + 28 * i), Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
                for (int p = 1; p <= gi_PortNos; p++)
                {
                    comb_Port[i].Items.Add(p);
                }
                int li_Nozzle = RbUnits[li_Idx].NozzleNo;
                comb_Port[i].SelectedIndex = li_Nozzle >= 1 && li_Nozzle <= gi_PortNos ? li_Nozzle - 1 : Math.Min(i, gi_PortNos - 1);
                Controls.Add(comb_Port[i]);
            }
        }

        protected override bool Apply()
        {
            CommonModule CM = new CommonModule();
            int[] li_Used = new int[gi_PortNos];
            for (int i = 0; i < gi_IndrNos; i++)
            {
                // The loop below takes the two returned values as the first and last zero-based
                // ports the unit occupies, from its chosen port and model.
                int[] li_Occupy = CM.Get_Occupacy_Ports(gi_PortNos, comb_Port[i].SelectedIndex, IndoorUnits[g_RbUnit.index + i].INDR_ModelCD,
                    Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                for (int p = li_Occupy[0]; p <= li_Occupy[1]; p++)
                {
                    // A port outside the unit, or one already counted, stops OK and shows its
                    // one-based number; the count is raised only for ports in range, since the
                    // test stops at the first true part. E.g. one unit on ports 0-1 and another on
                    // port 1 report port 2.
                    if (p < 0 || p >= gi_PortNos || li_Used[p]++ > 0)
                    {
                        lbl_Message.Text = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7038), p + 1);
                        return false;
                    }
                }
            }
            // Ports are written only after every line has passed, so a refused OK leaves RbUnits
            // as it was.
            for (int i = 0; i < gi_IndrNos; i++)
            {
                RbUnits[g_RbUnit.index + i].NozzleNo = comb_Port[i].SelectedIndex + 1;
            }
            return true;
        }
    }
}
