/*
 * Declares the members of the Word application object that the report code needs: its name and
 * version, the Documents collection for adding or opening files, the active Selection, window
 * visibility and shutdown. Document work starts here and passes from Documents to a Document, or
 * from Selection to the text being written. Quit ends the Word process, and objects taken from it
 * can't be used after that.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Name")]
	public interface _Application
	{
		[DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
		}

		[DispId(6)]
		Microsoft.Office.Interop.Word.Documents Documents
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(6)]
			get;
		}

		[DispId(5)]
		Microsoft.Office.Interop.Word.Selection Selection
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(5)]
			get;
		}

		/// <summary>Word's version number ("14.0" for Word 2010).</summary>
		[DispId(24)]
		string Version
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(24)]
			get;
		}

		/// <summary>
		/// A Word instance started through COM automation begins hidden, so its window stays
		/// invisible until this is set to true.
		/// </summary>
		[DispId(23)]
		bool Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(23)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(23)]
			set;
		}

		/// <summary>
		/// All three arguments are optional VARIANTs; SaveChanges decides whether documents with
		/// unsaved edits are saved, discarded or prompted for.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1105)]
		void Quit([Optional][In][MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
	}
}
