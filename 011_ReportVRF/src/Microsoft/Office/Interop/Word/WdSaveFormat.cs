using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Stand-in (added: the code names it). File formats for Document.SaveAs/SaveAs2, Word's values.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveFormat")]
	public enum WdSaveFormat
	{
		wdFormatDocument = 0,
		wdFormatRTF = 6,
		wdFormatXMLDocument = 12,
		wdFormatPDF = 17,
	}
}
