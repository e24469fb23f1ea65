using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Microsoft.Office.Interop.Word
{
	// Word's smaller collection and format interfaces that the code calls (added: the first commit did not hold
	// them), each with only the members called. The stand-in classes of StandIn.cs implement them; the Guids are
	// this stand-in's own.

	[ComImport, Guid("0D7DD932-31E8-4549-9DAF-9915D03BA607")]
	public interface Sections : IEnumerable
	{
	}

	[ComImport, Guid("E4F45521-1E37-49F3-A16F-D67E326AA459")]
	public interface Section
	{
		HeadersFooters Headers { get; }
		HeadersFooters Footers { get; }
	}

	[ComImport, Guid("F18E1F10-EADE-47A0-B5BB-570B4BAEB66E")]
	public interface HeadersFooters
	{
		HeaderFooter this[WdHeaderFooterIndex Index] { get; }
	}

	[ComImport, Guid("69F9B73F-D3B0-4E4F-B17B-E8982A479495")]
	public interface HeaderFooter
	{
		Range Range { get; }
	}

	[ComImport, Guid("B8903E75-D302-494A-9FDB-57BD43A3A68A")]
	public interface Paragraphs
	{
		Paragraph Last { get; }

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Paragraph Add([Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Range);
	}

	[ComImport, Guid("68E12FF9-7BEB-4853-AF9F-B4401D83239E")]
	public interface Paragraph
	{
		Range Range { get; }
	}

	[ComImport, Guid("0D26FC44-C953-4AB9-85CB-3C9C51881AE3")]
	public interface Fields
	{
		/// <summary>
		/// Puts a field of kind Type (wdFieldPage: the page number) in place of Range.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Field Add([In] Range Range, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Type, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Text, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object PreserveFormatting);
	}

	[ComImport, Guid("366DA749-A2A7-4A59-8A6A-90570B1DDC59")]
	public interface Field
	{
	}

	[ComImport, Guid("11DEC765-BBE4-4166-9EC5-ED6DFA98D405")]
	public interface Font
	{
		float Size { get; set; }
		WdColorIndex ColorIndex { get; set; }
	}

	[ComImport, Guid("9C945D43-3338-4361-B1B5-7E8F549D7ADE")]
	public interface ParagraphFormat
	{
		WdParagraphAlignment Alignment { get; set; }
	}

	[ComImport, Guid("62FF6A03-6C43-4119-B38F-314AD6D6FF79")]
	public interface InlineShapes
	{
		/// <summary>
		/// Puts the picture of FileName at the selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		InlineShape AddPicture([MarshalAs(UnmanagedType.BStr)][In] string FileName, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object LinkToFile, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object SaveWithDocument, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Range);
	}

	[ComImport, Guid("4195E168-2D30-4ACC-9B2F-C2E619557034")]
	public interface InlineShape
	{
	}
}
