using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Stand-in (added: the code names it). Break kinds for Selection.InsertBreak, Word's values.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdBreakType")]
	public enum WdBreakType
	{
		wdSectionBreakNextPage = 2,
		wdPageBreak = 7,
	}
}
