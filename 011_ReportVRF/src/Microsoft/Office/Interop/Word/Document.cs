using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Word's Document interface (added: the code names it and the first commit did not hold it),
	/// with only the members that the code calls. `new Document()` makes the stand-in DocumentClass
	/// (StandIn.cs).
	/// </summary>
	[ComImport]
	[Guid("904B9967-8846-4D2D-9543-2D2D560B85BF")]
	[CoClass(typeof(DocumentClass))]
	public interface Document
	{
		/// <summary>
		/// The whole main story; Content.End is the position after the last paragraph mark.
		/// </summary>
		Microsoft.Office.Interop.Word.Range Content
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		Microsoft.Office.Interop.Word.Sections Sections
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The part of the main story from character position Start up to End.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Microsoft.Office.Interop.Word.Range Range([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Start, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object End);

		/// <summary>
		/// Saves under FileName in FileFormat (a WdSaveFormat); every argument is a ref variable
		/// and Type.Missing keeps Word's default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SaveAs([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object FileName, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object FileFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object LockComments, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Password, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AddToRecentFiles, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object WritePassword, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object ReadOnlyRecommended, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object EmbedTrueTypeFonts, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveNativePictureFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveFormsData, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveAsAOCELetter, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Encoding, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object InsertLineBreaks, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AllowSubstitutions, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object LineEnding, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AddBiDiMarks);

		/// <summary>
		/// As SaveAs, with CompatibilityMode (a WdCompatibilityMode) last.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SaveAs2([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object FileName, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object FileFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object LockComments, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Password, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AddToRecentFiles, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object WritePassword, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object ReadOnlyRecommended, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object EmbedTrueTypeFonts, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveNativePictureFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveFormsData, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveAsAOCELetter, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Encoding, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object InsertLineBreaks, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AllowSubstitutions, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object LineEnding, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AddBiDiMarks, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object CompatibilityMode);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Close([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveChanges, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object OriginalFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object RouteDocument);

		/// <summary>
		/// Writes the document as PDF or XPS (ExportFormat) to OutputFileName.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ExportAsFixedFormat([MarshalAs(UnmanagedType.BStr)][In] string OutputFileName, [In] WdExportFormat ExportFormat, [In] bool OpenAfterExport, [In] WdExportOptimizeFor OptimizeFor, [In] WdExportRange Range, [In] int From, [In] int To, [In] WdExportItem Item, [In] bool IncludeDocProps, [In] bool KeepIRM, [In] WdExportCreateBookmarks CreateBookmarks, [In] bool DocStructureTags, [In] bool BitmapMissingFonts, [In] bool UseISO19005_1, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object FixedFormatExtClassPtr);
	}
}
