/*
 * Declares the few Word enumerations that the report code passes to Word, or reads from it,
 * through COM. Each is a local type marked with TypeIdentifier so the runtime can treat it as
 * equivalent to Word's type of the same name. Each enum holds only the members the code uses, with
 * Word's numeric values.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	// Word's kinds that the code names (added: the first commit did not hold them), Word's values.

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdUnits")]
	public enum WdUnits { wdCharacter = 1, wdWord = 2, wdSentence = 3, wdParagraph = 4, wdLine = 5, wdStory = 6 }

	/// <summary>
	/// The two TypeIdentifier arguments are the type library scope and the full Word type name. The
	/// name must match Word's type exactly for the equivalence to hold, and every enum here repeats
	/// the same scope.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdMovementType")]
	public enum WdMovementType { wdMove = 0, wdExtend = 1 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdHeaderFooterIndex")]
	public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }

	/// <summary>
	/// Member values are not consecutive and one is negative. Each must equal Word's own constant,
	/// because Word receives the number, not the name.
	/// </summary>
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdFieldType")]
	public enum WdFieldType { wdFieldEmpty = -1, wdFieldPage = 33, wdFieldNumPages = 26 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdParagraphAlignment")]
	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdColorIndex")]
	public enum WdColorIndex { wdAuto = 0, wdBlack = 1, wdBlue = 2, wdRed = 6, wdGray50 = 15, wdGray25 = 16 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdNewDocumentType")]
	public enum WdNewDocumentType { wdNewBlankDocument = 0 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdCorners")]
	public enum WdCorners { wdCornersNone = 0 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdLineStyle")]
	public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdLineWidth")]
	public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth100pt = 8 }
}
