/*
 * Lets the user pick between the outdoor-percentage mode and the indoor-flag mode, and edit both
 * pairs of _C and _H percentages. Load fills the four spin boxes from OutdoordtRow, falling back
 * to preference values where a column is zero, and fills the checklist from Indoors. The radio
 * buttons switch which controls are enabled. Apply, the OKCancel_Form override, writes the mode
 * and all four percentages back and resets each listed indoor's flag. OutdoordtRow and Indoors
 * must both be set before the form loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// 室外機分割 (partial load)
    /// How the outdoor unit's capacity is shared (Outdoor_Capa_Class: PercialFlg 1 takes the
    /// outdoor unit's own Parcial_C / Parcial_H percentages; 2 counts the indoor units flagged
    /// PercialFlg at IndoorParcial_C / IndoorParcial_H percent). OK writes the choice into
    /// OutdoordtRow and the flags into Indoors, which the caller copies back.
    /// </summary>
    public class Parcial_Form : OKCancel_Form
    {
        private RadioButton rdo_Outdoor = new RadioButton { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28), Location = new Point(12, 12), AutoSize = true };
        private RadioButton rdo_Indoor = new RadioButton { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60188), Location = new Point(12, 72), AutoSize = true };
        private NumericUpDown num_C = new NumericUpDown { Location = new Point(140, 40), Width = 60, Maximum = 100 };
        private NumericUpDown num_H = new NumericUpDown { Location = new Point(300, 40), Width = 60, Maximum = 100 };
        private NumericUpDown num_IndrC = new NumericUpDown { Location = new Point(140, 100), Width = 60, Maximum = 100 };
        private NumericUpDown num_IndrH = new NumericUpDown { Location = new Point(300, 100), Width = 60, Maximum = 100 };
        /// <summary>
        /// CheckOnClick ticks or clears an item with a single click.
        /// </summary>
        private CheckedListBox lst_Indoor = new CheckedListBox { Location = new Point(12, 132), Size = new Size(456, 200), CheckOnClick = true };

        public Parcial_Form() : base(new Size(480, 380))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60145);
            Controls.AddRange(new Control[] { rdo_Outdoor, rdo_Indoor, num_C, num_H, num_IndrC, num_IndrH, lst_Indoor });
            // The same unit text is reused for all four percentage labels.
            string ls_Pct = Utils.Get_stringUnit(15, 0, 0);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(6), 70, 40);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7), 230, 40);
            AddLabel(ls_Pct, 204, 40);
            AddLabel(ls_Pct, 364, 40);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(6), 70, 100);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7), 230, 100);
            AddLabel(ls_Pct, 204, 100);
            AddLabel(ls_Pct, 364, 100);
            // Only rdo_Outdoor is hooked, because both radios sit on the same form and checking
            // one clears the other, so every mode switch changes rdo_Outdoor.Checked.
            rdo_Outdoor.CheckedChanged += (s, e) => Enable_Controls();
            Load += Parcial_Form_Load;
        }

        public DataRow OutdoordtRow { get; set; }

        public DataTable Indoors { get; set; }

        /// <summary>
        /// Reads an int from the row and treats 0 as unset, replacing it with the preference
        /// column. For example, a stored 0 with a preference of 80 gives 80, a stored 120 gives
        /// 100, and -5 gives 0.
        /// </summary>
        private decimal Pct(object po_Val, string ps_PrefColumn)
        {
            int li_Val = STC_GLB.Cnvrt_int(0, po_Val.ToString());
            if (li_Val == 0)
            {
                // The indoor percentages fall back to the same Parcial_C and Parcial_H preference
                // columns as the outdoor ones. _dtPrefernce needs at least one row.
                li_Val = STC_GLB.Cnvrt_int(100, Utils._dtPrefernce.Rows[0][ps_PrefColumn].ToString());
            }
            // The clamp keeps the value within the spin boxes' 0 to 100 range, so assigning Value
            // cannot throw.
            return Math.Min(100, Math.Max(0, li_Val));
        }

        private void Parcial_Form_Load(object sender, EventArgs e)
        {
            num_C.Value = Pct(OutdoordtRow["Parcial_C"], "Parcial_C");
            num_H.Value = Pct(OutdoordtRow["Parcial_H"], "Parcial_H");
            num_IndrC.Value = Pct(OutdoordtRow["IndoorParcial_C"], "Parcial_C");
            num_IndrH.Value = Pct(OutdoordtRow["IndoorParcial_H"], "Parcial_H");
            foreach (DataRow dr in Indoors.Rows)
            {
                // A deleted row's current values cannot be read, so such rows are neither listed
                // nor changed by Apply.
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // Each item wraps its DataRow so Apply can write straight back into it.
                int li = lst_Indoor.Items.Add(new IndoorItem(dr));
                lst_Indoor.SetItemChecked(li, STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) != 0);
            }
            // Any PercialFlg other than 2, including 0 or empty, shows as outdoor mode.
            rdo_Indoor.Checked = STC_GLB.Cnvrt_int(0, OutdoordtRow["PercialFlg"].ToString()) == 2;
            rdo_Outdoor.Checked = !rdo_Indoor.Checked;
            // Called directly because CheckedChanged does not fire when rdo_Outdoor stays
            // unchecked, as it does when the loaded mode is 2.
            Enable_Controls();
        }

        private void Enable_Controls()
        {
            num_C.Enabled = num_H.Enabled = rdo_Outdoor.Checked;
            num_IndrC.Enabled = num_IndrH.Enabled = lst_Indoor.Enabled = !rdo_Outdoor.Checked;
        }

        /// <summary>
        /// All four percentages are written whatever the mode, so the pair that is not in use keeps
        /// its edits.
        /// </summary>
        protected override bool Apply()
        {
            OutdoordtRow["PercialFlg"] = rdo_Indoor.Checked ? 2 : 1;
            OutdoordtRow["Parcial_C"] = NumValue(num_C);
            OutdoordtRow["Parcial_H"] = NumValue(num_H);
            OutdoordtRow["IndoorParcial_C"] = NumValue(num_IndrC);
            OutdoordtRow["IndoorParcial_H"] = NumValue(num_IndrH);
            // In outdoor mode every listed indoor's flag is cleared to 0, even if it is ticked. In
            // indoor mode a ticked item gets 1 and an unticked one gets 0.
            for (int i = 0; i < lst_Indoor.Items.Count; i++)
            {
                ((IndoorItem)lst_Indoor.Items[i]).Row["PercialFlg"] = rdo_Indoor.Checked && lst_Indoor.GetItemChecked(i) ? 1 : 0;
            }
            return true;
        }

        /// <summary>An indoor unit of the list, shown by its name.</summary>
        private class IndoorItem
        {
            public DataRow Row;

            public IndoorItem(DataRow pdr)
            {
                Row = pdr;
            }

            /// <summary>
            /// CheckedListBox shows each item's ToString, so the list displays INDR_UName.
            /// </summary>
            public override string ToString()
            {
                return Row["INDR_UName"].ToString();
            }
        }
    }
}
