/*
 * Bookmark choices for fixed-format export; with no explicit values they run 0, 1 and 2, matching
 * Word's numbering.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[Guid("42A64EC8-BC68-3DBC-8BF0-58A8CBA4AB3E"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdExportCreateBookmarks")]
	public enum WdExportCreateBookmarks
	{
		wdExportCreateNoBookmarks,
		wdExportCreateHeadingBookmarks,
		wdExportCreateWordBookmarks,
	}
}
