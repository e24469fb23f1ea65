/*
 * Builds its controls in the constructor from the current text font and text colour, using the
 * system default font when Common.g_Font is null. On OK it replaces Common.g_Font with a font made
 * from the chosen family, size and bold flag, stores the colour index and sets ret_Value.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// The font, size, weight and colour of the drawing's texts. OK makes them the texts' setting
    /// (Common.g_Font, gi_TextColor) and sets ret_Value; the caller writes them to the picked text
    /// (intDrawItemIdx) and its input box.
    /// </summary>
    public class FormTextProperty : DrawDialog_Form
    {
        private const int Group = 32;
        public int intPropertyType;
        public int intDrawItemIdx = -1;
        public int intCommonSet;
        public bool ret_Value;

        private ComboBox combo_Font;
        private NumericUpDown num_Size;
        private CheckBox checkBox_Bold;
        private ComboBox combo_Color;

        public FormTextProperty()
        {
            Font current = Common.g_Font ?? SystemFonts.DefaultFont;
            Text = Lang(Group, 1);
            combo_Font = AddRow(Lang(Group, 2), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 });
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families) combo_Font.Items.Add(family.Name);
            }
            // A current font that is not installed is put first in the list, so it can still be
            // selected and kept.
            if (!combo_Font.Items.Contains(current.Name)) combo_Font.Items.Insert(0, current.Name);
            combo_Font.SelectedItem = current.Name;
            // The size runs from 4 to 200 points.
            num_Size = AddRow(Lang(Group, 3), NewNumber(4, 200, (decimal)current.Size));
            checkBox_Bold = AddRow(Lang(Group, 4), new CheckBox { Checked = current.Bold });
            combo_Color = AddRow(Lang(Group, 5), NewColorCombo(Common.gi_TextColor));
        }

        protected override bool Commit()
        {
            // Only Bold or Regular is built, so any other style of the previous font is not
            // carried over.
            Common.g_Font = new Font(combo_Font.SelectedItem.ToString(), (float)num_Size.Value, checkBox_Bold.Checked ? FontStyle.Bold : FontStyle.Regular);
            Common.gi_TextColor = combo_Color.SelectedIndex;
            ret_Value = true;
            return true;
        }
    }
}
