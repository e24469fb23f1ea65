/*
 * Which part of a document is exported, numbered 0 to 3 in declaration order, from the whole
 * document to a page span.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[Guid("20D65698-7CDC-3A68-A83D-D52A76FEA1A4"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdExportRange")]
	public enum WdExportRange
	{
		wdExportAllDocument,
		wdExportSelection,
		wdExportCurrentPage,
		wdExportFromTo,
	}
}
