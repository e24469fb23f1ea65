/*
 * Declares the Range members the report code uses: reading and writing its text, moving its end
 * position, and reaching its paragraphs, fields, font and paragraph format. Each member forwards
 * to Word through COM. A Range edits the document's characters directly without moving Word's
 * visible selection.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002095E-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Text")]
	public interface Range
	{
		/// <summary>
		/// DispId 0 makes Text the default value property of the COM object; setting it replaces
		/// the whole range's content with the new string.
		/// </summary>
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
		/// End is the character offset just past the range's last character, so a range starting at
		/// 10 with End 15 covers five characters.
		/// </summary>
		[DispId(4)]
		int End
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(4)]
			set;
		}

		Microsoft.Office.Interop.Word.Paragraphs Paragraphs
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		Microsoft.Office.Interop.Word.Fields Fields
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		Microsoft.Office.Interop.Word.Font Font
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		Microsoft.Office.Interop.Word.ParagraphFormat ParagraphFormat
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The style is passed by reference as a VARIANT, so either a style name string or a
		/// built-in style value can be given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_Style([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object prop);

		/// <summary>
		/// Adds a paragraph mark after the range.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void InsertParagraphAfter();
	}
}
