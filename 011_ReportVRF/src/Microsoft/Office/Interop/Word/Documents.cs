/*
 * Declares the part of Word's Documents collection that the program calls through COM: creating a
 * new document and opening an existing file, each returning a Document interface. The runtime
 * supplies every method body, so each call is forwarded to the running Word instance through its
 * runtime callable wrapper. The collection is reached from _Application.Documents, and IEnumerable
 * lets foreach walk the open documents. Type equivalence is matched by the GUID, not by the
 * assembly that declares the type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections;
namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[Guid("0002096C-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Item")]
	public interface Documents : IEnumerable
	{
		/// <summary>
		/// All four arguments are optional VARIANTs passed by reference; an argument left at
		/// Missing.Value counts as omitted, so Word applies its own default for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(14)]
		Microsoft.Office.Interop.Word.Document Add([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Template, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object NewTemplate, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object DocumentType, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Visible);

		/// <summary>
		/// Only FileName is required; the other fifteen VARIANT arguments are optional and behave
		/// as omitted when given Missing.Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(19)]
		Microsoft.Office.Interop.Word.Document Open([MarshalAs(UnmanagedType.Struct)][In] ref object FileName, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object ConfirmConversions, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object ReadOnly, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object AddToRecentFiles, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object PasswordDocument, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object PasswordTemplate, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Revert, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object WritePasswordDocument, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object WritePasswordTemplate, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Format, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Encoding, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Visible, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object OpenAndRepair, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object DocumentDirection, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object NoEncodingDialog, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object XMLTransform);
	}
}
