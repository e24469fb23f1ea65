/*
 * Declares two sender/EventArgs delegate types and a struct that ties an indoor unit's index, name
 * and model code to the ListView and ListViewItem it is shown in.
 */
using System;
using System.Windows.Forms;

namespace Inst_Output.Forms
{
    // 2020-01-30 created 
    public delegate void AfterFormHideEventHandler(object sender, System.EventArgs e);
    public delegate void PrefarenceEventHandler(object sender, System.EventArgs e);
    public struct RB_IndoorUnit
    {
        public int index;
        public string name;
        public string model_code;
        public ListView list_in;
        public ListViewItem item_in;
    };
}
