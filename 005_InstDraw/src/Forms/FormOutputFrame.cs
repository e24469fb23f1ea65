/*
 * Shows one row per floor with three drop-down lists for the floor's paper size, orientation and
 * resolution, and writes the chosen positions back into the floor rows on OK. The floor rows are
 * taken once when the form is made. The combo triples are kept in the same order, so index i in
 * choices always belongs to floors[i].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// The sheet each floor's drawing is output on: its paper size, orientation and resolution
    /// (D_FloorDraw Picture_Size, Picture_Direction, Picture_Resolution, which the output reads).
    /// OK takes the entries into the floors.
    /// </summary>
    public class FormOutputFrame : DrawDialog_Form
    {
        private const int Group = 39;
        /// <summary>
        /// Order matters: Value and Commit use the position in this array, so combo c of a floor is
        /// stored in Columns[c].
        /// </summary>
        private static readonly string[] Columns = { "Picture_Size", "Picture_Direction", "Picture_Resolution" };
        /// <summary>
        /// Four columns hold the floor name and its three lists, so controls added one after
        /// another wrap into one row per floor, after the header row.
        /// </summary>
        private TableLayoutPanel table_Floor = new TableLayoutPanel { AutoSize = true, ColumnCount = 4, Name = "table_Floor" };
        private DataRow[] floors = Utils._dt_D_FloorDraw.Select();
        private List<ComboBox[]> choices = new List<ComboBox[]>();

        public FormOutputFrame()
        {
            Text = Lang(Group, 1);
            foreach (string header in new string[] { Lang(Group, 2), Text_(2, 1, 1), Text_(2, 1, 2), Text_(2, 1, 3) })
                table_Floor.Controls.Add(new Label { Text = header, AutoSize = true });
            foreach (DataRow floor in floors)
            {
                // The order of the entries is the stored number. Commit saves SelectedIndex, so
                // choosing the second resolution entry writes 1 to Picture_Resolution.
                ComboBox[] combos = {
                    NewList(Value(floor, 0), Text_(1, 2, 14), Text_(1, 2, 15)),
                    NewList(Value(floor, 1), Text_(1, 2, 17), Text_(1, 2, 18)),
                    NewList(Value(floor, 2), Text_(1, 2, 20), Text_(1, 2, 22), Text_(1, 2, 24)) };
                table_Floor.Controls.Add(new Label { Text = floor["FloorName"].ToString(), AutoSize = true, Anchor = AnchorStyles.Left });
                foreach (ComboBox combo in combos) table_Floor.Controls.Add(combo);
                choices.Add(combos);
            }
            AddWide(table_Floor);
        }

        private static int Value(DataRow floor, int pi_Column)
        {
            // An empty column counts as 0, which is the first entry of the list.
            return floor[Columns[pi_Column]] == DBNull.Value ? 0 : Convert.ToInt32(floor[Columns[pi_Column]]);
        }

        private static string Text_(int pi_Kind, int pi_Group, int pi_Pos)
        {
            return STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, pi_Kind, pi_Group, pi_Pos);
        }

        protected override bool Commit()
        {
            for (int i = 0; i < floors.Length; i++)
                for (int c = 0; c < Columns.Length; c++)
                    floors[i][Columns[c]] = choices[i][c].SelectedIndex;
            return true;
        }
    }
}
