/*
 * Declares twelve delegate types for events in NewVRF.CustomTool, each with the (object sender,
 * EventArgs e) shape of System.EventHandler, so handlers get no data beyond the sender and a plain
 * EventArgs.
 */
using System;

namespace NewVRF.CustomTool
{
    public delegate void AfterDropEventHandler(object sender, EventArgs e);
    public delegate void AfterItemDropEventHandler(object sender, EventArgs e);
    public delegate void AfterItemSelectHandler(object sender, EventArgs e);
    public delegate void AfterNodeRemoveHandler(object sender, EventArgs e);
    public delegate void AfterNodeSelectHandler(object sender, EventArgs e);
    public delegate void IndrDropedEventHandlet(object sender, EventArgs e);
    public delegate void MstrRDBtnClickEventHandler(object sender, EventArgs e);
    /// <summary>
    /// The five NetW_ delegates have the same names and signature as five earlier ones. They are
    /// still distinct types, so an instance of one cannot be stored in a variable of the other,
    /// though one method can be attached to both.
    /// </summary>
    public delegate void NetW_AfterDropEventHandler(object sender, EventArgs e);
    public delegate void NetW_AfterItemDropEventHandler(object sender, EventArgs e);
    public delegate void NetW_AfterItemSelectHandler(object sender, EventArgs e);
    public delegate void NetW_AfterNodeRemoveHandler(object sender, EventArgs e);
    public delegate void NetW_AfterNodeSelectHandler(object sender, EventArgs e);
}
