/*
 * Carries one read-only Checked flag, fixed when the event arguments are constructed, to whatever
 * handler receives this event.
 */
using System;
using System.Windows.Forms;

namespace Inst_Output.CustomTool
{
    public class DataGridViewRadioButtonCellEventArgs : EventArgs
    {
        private bool _bChecked;
        public DataGridViewRadioButtonCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        public bool Checked
        {
            get
            {
                return _bChecked;
            }
        }
    }
}
