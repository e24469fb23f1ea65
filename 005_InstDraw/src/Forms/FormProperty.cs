/*
 * Shows one dialog for either the fill or the line settings, chosen by intPropertyType, and fills
 * its controls from the picked drawing item or, when none is picked, from the Common.gi_*
 * settings. Commit reads the controls back and, with intCommonSet 1, stores them as the setting
 * for new figures. It then reads the item again, changes only the fields of the chosen kind and
 * writes it back through DrawClass.Set_D_DrawItem. The three public fields must be set before the
 * form loads, because both OnLoad and Commit read them.
 */
using System;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// The fill (intPropertyType 1) or the line and frame (2) of the drawing's figures: the colour,
    /// with the fill whether the figure is filled and how opaque, with the line its width and
    /// kind. OK writes them to the picked item (intDrawItemIdx, -1 none) of the current layer and
    /// floor, a text item's frame for a text, and with intCommonSet 1 to the setting new figures
    /// take (Common.gi_*).
    /// </summary>
    public class FormProperty : DrawDialog_Form
    {
        /// <summary>
        /// Lang group for the captions: items 1 and 2 are the two titles, 3 to 7 are the row
        /// labels, and 10 onward hold one name per line style.
        /// </summary>
        private const int Group = 31;
        public int intPropertyType;
        public int intDrawItemIdx = -1;
        /// <summary>
        /// With 1, OK also stores the values in Common.gi_*; any other value leaves that setting
        /// untouched.
        /// </summary>
        public int intCommonSet;

        private ComboBox combo_Color;
        private CheckBox checkBox_Fill;
        private NumericUpDown num_Value;
        private ComboBox combo_Style;

        protected override void OnLoad(EventArgs e)
        {
            Common._DrawItem item = ReadItem();
            // Kind 0 counts as nothing picked, and every control then starts from the Common.gi_*
            // setting.
            bool hasItem = item.Kind != 0;
            if (intPropertyType == 1)
            {
                Text = Lang(Group, 1);
                combo_Color = AddRow(Lang(Group, 3), NewColorCombo(hasItem ? item.FillColorIdx : Common.gi_FillColorIdx));
                // The box is ticked unless the style index is -1. Commit maps it back to 0 for
                // ticked and -1 for unticked, so any other stored fill style becomes 0 once saved.
                checkBox_Fill = AddRow(Lang(Group, 4), new CheckBox { Checked = (hasItem ? item.FillStyleIdx : Common.gi_FillStyleIdx) != -1 });
                num_Value = AddRow(Lang(Group, 5), NewNumber(0, 255, hasItem ? item.Transparency : Common.gi_Transparency));
            }
            else
            {
                // Kind 9 is a text item: its line settings are its frame, with colour and style in
                // _TextInfo and no line width of its own.
                bool isTextItem = item.Kind == 9;
                Text = Lang(Group, 2);
                combo_Color = AddRow(Lang(Group, 3), NewColorCombo(isTextItem ? item._TextInfo.Text_FrameColor : hasItem ? item.LineColorIdx : Common.gi_LineColorIdx));
                // A text item shows the common line width because it has none of its own; the
                // width runs from 0 to 9.
                num_Value = AddRow(Lang(Group, 6), NewNumber(0, 9, hasItem && !isTextItem ? item.LineWidthIdx : Common.gi_LineWidthIdx));
                // Builds one style name for each entry of Common._lineStyleItems from Lang items
                // 10, 11 and on, so a list index is the stored style index.
                string[] styles = new string[Common._lineStyleItems.Length];
                for (int i = 0; i < styles.Length; i++) styles[i] = Lang(Group, 10 + i);
                combo_Style = AddRow(Lang(Group, 7), NewList(isTextItem ? item._TextInfo.Text_FrameStyle : hasItem ? item.LineStyleIdx : Common.gi_LineStyleIdx, styles));
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Reads the picked item of the current layer, floor and room. With intDrawItemIdx -1
        /// nothing is read and a fresh item comes back. Commit calls this again, so the write-back
        /// starts from the item as it is then stored.
        /// </summary>
        private Common._DrawItem ReadItem()
        {
            Common._DrawItem item = new Common._DrawItem();
            if (intDrawItemIdx != -1)
                DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, intDrawItemIdx, out item);
            return item;
        }

        protected override bool Commit()
        {
            // Both dialog kinds build combo_Color and num_Value. The controls that only one kind
            // builds are null in the other, and the values read from them are then not used.
            int color = combo_Color.SelectedIndex;
            int value = Convert.ToInt32(num_Value.Value);
            int fill = checkBox_Fill != null && checkBox_Fill.Checked ? 0 : -1;
            int style = combo_Style != null ? combo_Style.SelectedIndex : 0;
            // The setting for new figures is stored whether or not an item is picked. For lines,
            // the chosen style also becomes the text frame style.
            if (intCommonSet == 1)
            {
                if (intPropertyType == 1) { Common.gi_FillColorIdx = color; Common.gi_FillStyleIdx = fill; Common.gi_Transparency = value; }
                else { Common.gi_LineColorIdx = color; Common.gi_LineWidthIdx = value; Common.gi_LineStyleIdx = style; Common.gi_TextFrameStyle = style; }
            }
            Common._DrawItem item = ReadItem();
            // With no picked item there is nothing to write, and OK still succeeds.
            if (item.Kind == 0) return true;
            if (intPropertyType == 1)
            {
                item.FillColorIdx = color;
                item.FillStyleIdx = fill;
                item.Transparency = value;
            }
            else if (item.Kind == 9)
            {
                // A text frame takes only colour and style; the width entry is not written to the
                // item.
                item._TextInfo.Text_FrameColor = color;
                item._TextInfo.Text_FrameStyle = style;
            }
            else
            {
                item.LineColorIdx = color;
                item.LineWidthIdx = value;
                item.LineStyleIdx = style;
            }
            // Writes the item back. Fields this dialog does not show keep the values read above.
            DrawClass.Set_D_DrawItem(item, true);
            return true;
        }
    }
}
