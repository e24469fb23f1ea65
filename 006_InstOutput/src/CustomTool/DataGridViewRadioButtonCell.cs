using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Inst_Output.CustomTool
{
    /// <summary>
    /// The cell template of DataGridViewRadioButtonColumn: a check box cell whose true/false value
    /// is shown as a selected or cleared radio button.
    /// </summary>
    class DataGridViewRadioButtonCell : DataGridViewCheckBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            bool selected = value is bool && (bool)value;
            Size glyph = RadioButtonRenderer.GetGlyphSize(graphics, RadioButtonState.UncheckedNormal);
            Point pt = new Point(cellBounds.X + (cellBounds.Width - glyph.Width) / 2,
                                 cellBounds.Y + (cellBounds.Height - glyph.Height) / 2);
            RadioButtonRenderer.DrawRadioButton(graphics, pt,
                selected ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal);
        }
    }
}
