/*
 * Declares the delegate types that the custom controls use to raise drop, selection, node-removal
 * and radio-button click events.
 */
using System;

namespace Inst_Const.CustomTool
{
    public delegate void AfterDropEventHandler(object sender, EventArgs e);

    public delegate void AfterItemDropEventHandler(object sender, EventArgs e);

    public delegate void AfterItemSelectHandler(object sender, EventArgs e);

    public delegate void AfterNodeRemoveHandler(object sender, EventArgs e);

    public delegate void AfterNodeSelectHandler(object sender, EventArgs e);

    public delegate void IndrDropedEventHandlet(object sender, EventArgs e);

    public delegate void MstrRDBtnClickEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Unlike the others, this delegate carries only the new checked state and no sender or
    /// EventArgs.
    /// </summary>
    public delegate void RadioButtonClickedHandler(bool state);
}
