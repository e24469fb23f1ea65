using System;
using System.Windows.Forms;
using Inst_Draw.Module;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw
{
    /// <summary>
    /// The floor's scale: the line measured on the drawing (prop_Line, in pixels) and the real
    /// length the user gives for it (prop_Length, in metres; entered in feet when the project's
    /// length unit is feet).
    /// </summary>
    public class FormScale : DrawDialog_Form
    {
        private const int Group = 34;
        public int prop_Line;
        public double prop_Length;
        private TextBox textBox_Length;

        public FormScale()
        {
            Text = Lang(Group, 1);
            textBox_Length = new TextBox { Name = "textBox_Length" };
        }

        protected override void OnLoad(EventArgs e)
        {
            AddRow(Lang(Group, 2), new Label { Text = prop_Line.ToString() + " px", AutoSize = true });
            AddRow(Lang(Group, 3) + (Common.gi_Unit_Height == 0 ? " (m)" : " (ft)"), textBox_Length);
            base.OnLoad(e);
        }

        protected override bool Commit()
        {
            double length;
            if (!IsPositive(textBox_Length, Lang(Group, 3), out length)) return false;
            prop_Length = Common.gi_Unit_Height == 0 ? length : new UnitConversion().ft2m(textBox_Length.Text);
            return true;
        }
    }
}
