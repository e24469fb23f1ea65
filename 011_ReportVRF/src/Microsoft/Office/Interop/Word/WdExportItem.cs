/*
 * Export item choices: document content is 0 and content with markup is 7, as Word numbers them.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[Guid("D67854FC-9A45-33F6-A4D3-DC0002A53CE9"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdExportItem")]
	public enum WdExportItem
	{
		wdExportDocumentContent,
		wdExportDocumentWithMarkup = 7,
	}
}
