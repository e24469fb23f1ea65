/*
 * Callback signature that carries only the sender, with no event arguments.
 */
namespace VRF_ML {
	public delegate void NetCntllerNosEventHandler(object sender);
}
