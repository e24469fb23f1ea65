/*
 * Declares a grid column that builds its cells from DataGridViewRadioButtonCell and starts
 * read-only.
 */
using System.Windows.Forms;

namespace Inst_Output.CustomTool
{
    class DataGridViewRadioButtonColumn : DataGridViewColumn
    {
        public DataGridViewRadioButtonColumn()
            : base(new DataGridViewRadioButtonCell())
        {
            this.ReadOnly = true;
        }
    }
}
