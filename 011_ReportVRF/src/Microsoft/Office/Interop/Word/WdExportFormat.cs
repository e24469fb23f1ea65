/*
 * Export target formats; only PDF (17) and XPS (18) are declared, using Word's own numeric values.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[Guid("5D7E6F43-3E57-353C-95E1-52E9783BE2BE"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdExportFormat")]
	public enum WdExportFormat
	{
		wdExportFormatPDF = 17,
		wdExportFormatXPS = 18,
	}
}
