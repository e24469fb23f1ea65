/*
 * Declares the delegate types used for custom-control events. One passes only a bool state. The
 * other seven share the (object sender, EventArgs e) signature, so a single method with that
 * signature can be attached to any of them.
 */
using System;

namespace Inst_Output.CustomTool
{
    /// <summary>
    /// The only bool argument is the new state, so a handler cannot tell from its arguments which
    /// control raised the event.
    /// </summary>
    public delegate void RadioButtonClickedHandler(bool state);
    public delegate void MstrRDBtnClickEventHandler(object sender, System.EventArgs e);
    public delegate void AfterItemSelectHandler(object sender, System.EventArgs e);
    public delegate void AfterNodeSelectHandler(object sender, System.EventArgs e);
    public delegate void IndrDropedEventHandlet(object sender, System.EventArgs e);
    public delegate void AfterNodeRemoveHandler(object sender, System.EventArgs e);
    public delegate void AfterDropEventHandler(object sender, System.EventArgs e);
    public delegate void AfterItemDropEventHandler(object sender, System.EventArgs e);
}
