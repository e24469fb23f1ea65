/*
 * Pairs an indoor-unit capacity with the number of units of that capacity.
 */
namespace NewVRF
{
	public struct RealUnitsNos
	{
		public double INDR_ModelCD;			// 室内機容量
		public int Nos;						// 室内機台数
	}
}
