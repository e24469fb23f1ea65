/*
 * Marks the chosen kinds of one system's drawing items as deleted, and can drop its units' power
 * lines, when Commit runs on OK. OnLoad builds one check box row per choice, with pipes and wires
 * on by default and power off, and Commit reads those boxes. Both steps in Commit share one filter
 * on layer, series and outdoor number, so only that system's rows are touched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// Clears the connections of one system (Series, OutdoorIndex) on the layout page: the kinds
    /// checked (its pipes, its wires) are marked deleted in the drawing (D_DrawItem) with their
    /// length labels, and its units' power lines (D_Powerline) go. Cancel clears nothing.
    /// </summary>
    public class FormClear : DrawDialog_Form
    {
        /// <summary>
        /// Group number for the Lang texts: entries 1 to 4 are the title and the three check box
        /// captions.
        /// </summary>
        private const int Group = 35;
        public string Series;
        public int OutdoorIndex;

        private CheckBox checkBox_Piping;
        private CheckBox checkBox_Wiring;
        private CheckBox checkBox_Power;

        protected override void OnLoad(EventArgs e)
        {
            Text = Lang(Group, 1) + " - " + Series + " " + OutdoorIndex;
            checkBox_Piping = AddRow(Lang(Group, 2), new CheckBox { Checked = true, Name = "checkBox_Piping" });
            checkBox_Wiring = AddRow(Lang(Group, 3), new CheckBox { Checked = true, Name = "checkBox_Wiring" });
            checkBox_Power = AddRow(Lang(Group, 4), new CheckBox { Checked = false, Name = "checkBox_Power" });
            base.OnLoad(e);
        }

        protected override bool Commit()
        {
            List<int> kinds = new List<int>();
            if (checkBox_Piping.Checked) kinds.Add((int)enum_Draw_Kind.Piping);
            if (checkBox_Wiring.Checked) kinds.Add((int)enum_Draw_Kind.Wiring);
            // Shared by both steps below, so a row from another series or another outdoor number
            // is never changed, even on the same layer.
            string system = string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2}", (int)ENUM_LAYER.WirePower, Utils.StringAdd(Series), OutdoorIndex);
            foreach (int kind in kinds)
            {
                // Delete=0 skips rows already deleted, so a second run changes nothing. Select
                // returns an array, so editing rows inside the loop does not disturb it.
                foreach (DataRow row in Utils._dt_D_DrawItem.Select(system + string.Format(" AND Kind={0} AND Delete=0", kind)))
                {
                    row["Delete"] = (int)ENUM_DELETE.Selected_Objects;
                    // A length label is tied to its item by Detail equal to the item's ItemIndex
                    // on the same layer and floor. It gets the same delete value, so the item and
                    // its label go together.
                    foreach (DataRow label in Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0",
                        row["Layer"], row["FloorIndex"], (int)enum_Draw_Kind.Label, row["ItemIndex"])))
                        label["Delete"] = (int)ENUM_DELETE.Selected_Objects;
                }
            }
            // This does not depend on the two boxes above: power lines go even when no pipes or
            // wires are cleared. Rows are matched for every item of the system, deleted or not,
            // and of any kind.
            if (checkBox_Power.Checked && Utils._dt_D_Powerline != null)
            {
                foreach (DataRow unit in Utils._dt_D_DrawItem.Select(system))
                {
                    // Select returns an array, so rows can be removed from the table while this
                    // loop walks it.
                    foreach (DataRow line in Utils._dt_D_Powerline.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3}",
                        unit["Layer"], unit["FloorIndex"], unit["ItemIndex"], unit["Kind"])))
                        Utils._dt_D_Powerline.Rows.Remove(line);
                }
            }
            return true;
        }
    }
}
