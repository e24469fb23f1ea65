using System;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// The drawing program's settings (menu Edit - Preference, and at the first start): the heights
    /// a new floor takes, the grid, the paper of the drawings and what they show. OK keeps them in
    /// Common, the ini file (setIniFilePreference) and the project's preference row (D_Preference).
    /// </summary>
    public class FormPreference : DrawDialog_Form
    {
        private const int Group = 30;
        private TextBox textBox_Ceiling;
        private TextBox textBox_Floor;
        private CheckBox checkBox_Grid;
        private NumericUpDown num_GridWidth;
        private ComboBox combo_Size;
        private ComboBox combo_Direction;
        private ComboBox combo_Resolution;
        private CheckBox checkBox_Model;
        private CheckBox checkBox_Actual;

        public FormPreference()
        {
            Text = Lang(Group, 1);
            string unit = Common.gi_Unit_Height == 0 ? " (m)" : " (ft)";
            textBox_Ceiling = AddRow(Lang(Group, 2) + unit, new TextBox { Text = Common.gs_Ceiling_Height, Name = "textBox_Ceiling" });
            textBox_Floor = AddRow(Lang(Group, 3) + unit, new TextBox { Text = Common.gs_Floor_Height, Name = "textBox_Floor" });
            checkBox_Grid = AddRow(Lang(Group, 4), new CheckBox { Checked = Common.gi_Grid_OnOff != 0, Name = "checkBox_Grid" });
            num_GridWidth = AddRow(Lang(Group, 5), NewNumber(5, 500, Common.gi_Grid_Width));
            combo_Size = AddRow(Lang(2, 1, 1), NewList(Common.gi_Pict_Size, Lang(1, 2, 14), Lang(1, 2, 15)));
            combo_Direction = AddRow(Lang(2, 1, 2), NewList(Common.gi_Pict_Direction, Lang(1, 2, 17), Lang(1, 2, 18)));
            combo_Resolution = AddRow(Lang(2, 1, 3), NewList(Common.gi_Pict_Resolution, Lang(1, 2, 20), Lang(1, 2, 22), Lang(1, 2, 24)));
            checkBox_Model = AddRow(Lang(2, 12, 6), new CheckBox { Checked = Common.gi_Model_Info == (int)Common.Model_Info.Draw });
            checkBox_Actual = AddRow(Lang(2, 12, 5), new CheckBox { Checked = Common.gi_Actual_Size == (int)Common.Actual_Size.Draw });
        }

        /// <summary>A text of another page of the drawing screen (Kind, group, position as FormMain reads it).</summary>
        private static string Lang(int pi_Kind, int pi_Group, int pi_Pos)
        {
            return Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, pi_Kind, pi_Group, pi_Pos);
        }

        protected override bool Commit()
        {
            double ceiling, floor;
            if (!IsPositive(textBox_Ceiling, Lang(Group, 2), out ceiling) || !IsPositive(textBox_Floor, Lang(Group, 3), out floor)) return false;

            Common.gs_Ceiling_Height = textBox_Ceiling.Text;
            Common.gs_Floor_Height = textBox_Floor.Text;
            Common.gi_Grid_OnOff = checkBox_Grid.Checked ? 1 : 0;
            Common.gi_Grid_Width = Convert.ToInt32(num_GridWidth.Value);
            Common.gi_Pict_Size = combo_Size.SelectedIndex;
            Common.gi_Pict_Direction = combo_Direction.SelectedIndex;
            Common.gi_Pict_Resolution = combo_Resolution.SelectedIndex;
            Common.gi_Model_Info = checkBox_Model.Checked ? (int)Common.Model_Info.Draw : 0;
            Common.gi_Actual_Size = checkBox_Actual.Checked ? (int)Common.Actual_Size.Draw : 0;
            Common.setIniFilePreference();

            // The project's row exists once the drawing data are loaded (not yet at the first start).
            if (Utils._dt_D_Prefernce != null && Utils._dt_D_Prefernce.Rows.Count > 0)
            {
                DataRow row = Utils._dt_D_Prefernce.Rows[0];
                row["Ceiling_Height"] = Common.gs_Ceiling_Height;
                row["Floor_Height"] = Common.gs_Floor_Height;
                row["Grid_Use"] = Common.gi_Grid_OnOff;
                row["Grid_Width"] = Common.gi_Grid_Width;
                row["Picture_Size"] = Common.gi_Pict_Size;
                row["Picture_Direction"] = Common.gi_Pict_Direction;
                row["Picture_Resolution"] = Common.gi_Pict_Resolution;
            }
            return true;
        }
    }
}
