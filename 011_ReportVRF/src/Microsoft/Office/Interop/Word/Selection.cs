/*
 * Declares the Selection members used to build a document at the insertion point: writing text,
 * placing the cursor with SetRange or HomeKey, collapsing it, inserting breaks and whole files,
 * and reaching inline shapes. These calls move Word's single visible insertion point, so each one
 * changes where the next insertion lands and the order of calls shapes the layout. The object
 * comes from _Application.Selection.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("00020975-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Text")]
	public interface Selection
	{
		[DispId(0)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0)]
			set;
		}

		/// <summary>
		/// Start and End are character positions; equal values give an empty insertion point, so
		/// SetRange(0, 0) places the cursor at the very start.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(100)]
		void SetRange([In] int Start, [In] int End);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(122)]
		void InsertBreak([Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Type);

		/// <summary>
		/// Inserts the named file's contents at the selection; FileName is a required BSTR while
		/// the remaining arguments are optional VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(123)]
		void InsertFile([MarshalAs(UnmanagedType.BStr)][In] string FileName, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Range, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Link, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Attachment);

		/// <summary>
		/// Unit wdStory moves the selection to the start of the document.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int HomeKey([Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Unit, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Extend);

		/// <summary>
		/// Collapsing turns the selection into an insertion point at its start or end, so a
		/// following insert adds text instead of replacing what was selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Collapse([Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Direction);

		Microsoft.Office.Interop.Word.InlineShapes InlineShapes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
