namespace VRF_SN {
	/// <summary>
	/// The event SN_ControllerUnit raises when its controller count changes (SN's own copy of
	/// the ML program's delegate). Only the sender is passed.
	/// </summary>
	public delegate void NetCntllerNosEventHandler(object sender);
}
