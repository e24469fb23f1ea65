/*
 * Export optimization target: print is 0 and on-screen is 1, the values Word expects.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[Guid("147553BC-4DC5-3681-A445-D1C4BEA414AD"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdExportOptimizeFor")]
	public enum WdExportOptimizeFor
	{
		wdExportOptimizeForPrint,
		wdExportOptimizeForOnScreen,
	}
}
