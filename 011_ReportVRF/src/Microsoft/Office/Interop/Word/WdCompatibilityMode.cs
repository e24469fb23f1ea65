/*
 * Word compatibility-mode values; the numbers must match Word's own and must not be renumbered.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdCompatibilityMode")]
	public enum WdCompatibilityMode
	{
		wdWord2003 = 11,
		wdWord2007 = 12,
		wdWord2010 = 14,
		wdWord2013 = 15,
		wdCurrent = 65535,
	}
}
