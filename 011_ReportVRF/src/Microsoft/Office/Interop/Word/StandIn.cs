// STAND-IN for Microsoft Word (outside code): what `new Application()` and `new Document()` make where no Word is
// installed (Mono). It keeps each document as text in memory (paragraph marks \r, page and section breaks \f,
// pictures and page-number fields as marks) and writes it itself: SaveAs/SaveAs2 an RTF document (a file opened
// from RTF and left unchanged is written back as it was), ExportAsFixedFormat a PDF of the text and pictures.
// Word's layout, styles, fonts and colours are not rebuilt; a picture is kept as its PNG data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>Word: its documents and the selection in the last one added or opened.</summary>
	public class ApplicationClass : Application
	{
		/// <summary>
		/// All documents added or opened through this application, in that order; Quit empties the
		/// list.
		/// </summary>
		internal readonly DocumentsClass docs;
		/// <summary>
		/// The one selection for the whole application; it works on Active, so adding or opening a
		/// document moves it to that document.
		/// </summary>
		internal readonly SelectionClass sel;

		public ApplicationClass()
		{
			docs = new DocumentsClass(this);
			sel = new SelectionClass(this);
		}

		/// <summary>
		/// The document that Selection edits: Take sets it to the last document added or opened,
		/// and Quit clears it. While it is null, each insert through Selection throws
		/// InvalidOperationException.
		/// </summary>
		internal DocumentClass Active;

		public string Name { get { return "Microsoft Word"; } }
		/// <summary>The stand-in saves, merges and exports PDF as Word 2010 and later do.</summary>
		public string Version { get { return "16.0"; } }
		public Documents Documents { get { return docs; } }
		public Selection Selection { get { return sel; } }
		/// <summary>
		/// Callers can set it, but nothing in these classes reads it.
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>
		/// Drops all documents without writing them, since none of the three arguments is read;
		/// changes not yet written with SaveAs are lost.
		/// </summary>
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			docs.list.Clear();
			Active = null;
		}
	}

	public class DocumentsClass : Documents
	{
		readonly ApplicationClass app;
		internal readonly List<DocumentClass> list = new List<DocumentClass>();

		internal DocumentsClass(ApplicationClass p_app) { app = p_app; }

		/// <summary>A new document; with a Template file it starts with that file's content.</summary>
		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
		{
			DocumentClass doc = new DocumentClass();
			// A Template that is not a string, or names no existing file, gives an empty document.
			string tpl = Template as string;
			if (!string.IsNullOrEmpty(tpl) && File.Exists(tpl))
			{
				doc.Load(tpl);
				// Clearing original makes Save write this document through ToRtf even when its
				// text is untouched, so a new document never writes the template's own bytes under
				// its name.
				doc.original = null;
			}
			return Take(doc);
		}

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			// The cast throws InvalidCastException when FileName is not a string.
			string path = (string)FileName;
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("Word stand-in: file not found", path);
			}
			DocumentClass doc = new DocumentClass();
			// Load picks RTF, DOCX or plain text from the file's first bytes.
			doc.Load(path);
			return Take(doc);
		}

		/// <summary>
		/// Each document added or opened becomes Active, and the insertion point moves to 0, so
		/// Selection calls after Add or Open write at the start of the new document.
		/// </summary>
		DocumentClass Take(DocumentClass doc)
		{
			list.Add(doc);
			app.Active = doc;
			app.sel.pos = 0;
			return doc;
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>A piece of text (the main story, a header or a footer) with its format.</summary>
	public class StoryText
	{
		/// <summary>
		/// Holds paragraph marks as \r, page breaks as \f, and the PictureMark and PageFieldMark
		/// characters.
		/// </summary>
		internal readonly StringBuilder Text = new StringBuilder();
		/// <summary>
		/// Alignment and Size belong to the whole story: every RangeClass over it reads and writes
		/// these same fields.
		/// </summary>
		internal WdParagraphAlignment Alignment;
		internal float Size;
		/// <summary>
		/// Set by edits through RangeClass and SelectionClass, and cleared by Load; Save writes
		/// loaded RTF bytes back only while all three stories are unchanged.
		/// </summary>
		internal bool Changed;
	}

	public class DocumentClass : Document
	{
		/// <summary>
		/// Control characters used as marks in the text. The n-th PictureMark in body belongs to
		/// pictures[n]; AddPicture and InsertFile count the marks before the insertion point to
		/// keep that order.
		/// </summary>
		internal const char PictureMark = '\u0001';
		internal const char PageFieldMark = '\u0002';

		internal readonly StoryText body = new StoryText();
		internal readonly StoryText header = new StoryText();
		internal readonly StoryText footer = new StoryText();
		/// <summary>The PNG data of the pictures, in the order of their marks.</summary>
		internal readonly List<byte[]> pictures = new List<byte[]>();
		/// <summary>The RTF file the document was opened from, written back as it was while the text is unchanged.</summary>
		internal byte[] original;

		public DocumentClass() { }

		/// <summary>
		/// The first five bytes choose the reader. "{\rtf" means RTF; "PK" (a ZIP archive, as a
		/// .docx is) goes to DocxText; anything else is read as text with CRLF and LF turned into
		/// \r. Load appends to body, so it expects a new DocumentClass.
		/// </summary>
		internal void Load(string path)
		{
			byte[] bytes = File.ReadAllBytes(path);
			string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(5, bytes.Length));
			if (head == "{\\rtf")
			{
				// Only an RTF file keeps its bytes for writing back unchanged.
				original = bytes;
				// Code page 28591 maps each byte to the char of the same value, so RtfText sees
				// the file byte for byte.
				body.Text.Append(RtfText.ToText(Encoding.GetEncoding(28591).GetString(bytes), pictures));
			}
			else if (head.StartsWith("PK"))
			{
				body.Text.Append(DocxText(bytes));
			}
			else
			{
				body.Text.Append(File.ReadAllText(path).Replace("\r\n", "\r").Replace('\n', '\r'));
			}
			// Appending does not set Changed; resetting it here makes a freshly loaded document
			// count as unchanged.
			body.Changed = false;
		}

		static string DocxText(byte[] bytes)
		{
			using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes)))
			{
				// Only word/document.xml is read; without it the text is empty.
				ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
				if (entry == null) return "";
				string xml = new StreamReader(entry.Open(), Encoding.UTF8).ReadToEnd();
				// These replacements must run before the tags are stripped, which would otherwise
				// remove the paragraph ends and page breaks with every other tag. Only a break
				// written exactly as <w:br w:type="page"/> becomes \f. Entities such as &amp; are
				// decoded last.
				xml = xml.Replace("</w:p>", "\r").Replace("<w:br w:type=\"page\"/>", "\f").Replace("<w:tab/>", "\t");
				return System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(xml, "<[^>]+>", ""));
			}
		}

		/// <summary>Word counts the final paragraph mark, so End is one past the text.</summary>
		public Range Content { get { return new RangeClass(this, body, 0, body.Text.Length + 1); } }

		/// <summary>
		/// Each call builds a new one-section view over the same header and footer.
		/// </summary>
		public Sections Sections { get { return new SectionsClass(this); } }

		/// <summary>
		/// A Start or End that is not an int, such as Type.Missing, counts as 0 and as the text
		/// length. RangeClass then clamps both. Example: Start 5 and End 100 on a 20-char body give
		/// characters 5 to 20, whose End reads 21.
		/// </summary>
		public Range Range(ref object Start, ref object End)
		{
			int s = Start is int ? (int)Start : 0;
			int e = End is int ? (int)End : body.Text.Length;
			return new RangeClass(this, body, s, e);
		}

		public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
		{
			// Only FileName and FileFormat are used; the other options are accepted and ignored.
			Save(FileName, FileFormat);
		}

		public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks, ref object CompatibilityMode)
		{
			Save(FileName, FileFormat);
		}

		/// <summary>
		/// As Word, a name without extension gets the one of the format (.doc, .rtf or .docx); the content is RTF.
		/// </summary>
		void Save(object p_FileName, object p_Format)
		{
			string path = (string)p_FileName;
			// A format given as WdSaveFormat or int is used; anything else, such as Type.Missing,
			// means wdFormatDocument.
			int format = p_Format is WdSaveFormat || p_Format is int ? Convert.ToInt32(p_Format) : (int)WdSaveFormat.wdFormatDocument;
			// An extension is added only when the path has none, and the content is RTF whatever
			// the extension. Example: "out" with wdFormatXMLDocument becomes "out.docx", while
			// "out.pdf" keeps its name.
			if (Path.GetExtension(path) == "")
			{
				path += format == (int)WdSaveFormat.wdFormatXMLDocument ? ".docx" : (format == (int)WdSaveFormat.wdFormatRTF ? ".rtf" : ".doc");
			}
			if (original != null && !body.Changed && !header.Changed && !footer.Changed)
			{
				File.WriteAllBytes(path, original);
			}
			else
			{
				File.WriteAllText(path, ToRtf(), System.Text.Encoding.ASCII);
			}
		}

		/// <summary>
		/// Writes nothing, leaves the document in Documents, and does not read SaveChanges.
		/// </summary>
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

		public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr)
		{
			// Every export option is ignored: the output is always a PDF of header, body and
			// footer, made by PdfText.
			PdfText.Write(OutputFileName, header.Text.ToString(), body.Text.ToString(), footer.Text.ToString(), pictures);
		}

		/// <summary>
		/// Uses one Arial font and code page 1252. Header and footer become \header and \footer
		/// groups with their alignment, and the body is 10-point text, because \fs20 counts
		/// half-points.
		/// </summary>
		internal string ToRtf()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\r\n");
			if (header.Text.Length > 0) sb.Append("{\\header\\pard").Append(Align(header)).Append(' ').Append(RtfBody(header.Text.ToString())).Append("\\par}\r\n");
			if (footer.Text.Length > 0) sb.Append("{\\footer\\pard").Append(Align(footer)).Append(' ').Append(RtfBody(footer.Text.ToString())).Append("\\par}\r\n");
			// The closing \par ends the last paragraph, matching the final mark Word counts.
			sb.Append("\\pard\\fs20 ").Append(RtfBody(body.Text.ToString())).Append("\\par\r\n}");
			return sb.ToString();
		}

		static string Align(StoryText p_Story)
		{
			// Left and justified alignment write no control word, leaving RTF's left default.
			return p_Story.Alignment == WdParagraphAlignment.wdAlignParagraphCenter ? "\\qc" : (p_Story.Alignment == WdParagraphAlignment.wdAlignParagraphRight ? "\\qr" : "");
		}

		/// <summary>
		/// Turns the marks back into RTF: \r becomes \par and \f becomes \page. The page mark
		/// becomes a PAGE field showing 1, and each PictureMark becomes the next entry of pictures.
		/// Braces and backslashes are escaped so the text cannot open or close groups.
		/// </summary>
		string RtfBody(string text)
		{
			StringBuilder sb = new StringBuilder();
			// pic counts marks in this text from zero, so the n-th mark takes pictures[n]. A mark
			// beyond the list writes nothing but still advances the count.
			int pic = 0;
			foreach (char c in text)
			{
				switch (c)
				{
					case '\r': sb.Append("\\par\r\n"); break;
					case '\f': sb.Append("\\page\r\n"); break;
					case '\t': sb.Append("\\tab "); break;
					case '\\': sb.Append("\\\\"); break;
					case '{': sb.Append("\\{"); break;
					case '}': sb.Append("\\}"); break;
					case PageFieldMark: sb.Append("{\\field{\\*\\fldinst PAGE}{\\fldrslt 1}}"); break;
					case PictureMark:
						if (pic < pictures.Count) sb.Append(RtfPicture(pictures[pic]));
						pic++;
						break;
					default:
						if (c < 0x80) sb.Append(c);
						else sb.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>A picture file as PNG data (Word keeps the picture in the document).</summary>
		internal static byte[] PngData(string path)
		{
			// Any format Image.FromFile can read is re-encoded as PNG, the form RtfPicture writes.
			using (Image img = Image.FromFile(path))
			using (MemoryStream ms = new MemoryStream())
			{
				img.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
		}

		static string RtfPicture(byte[] png)
		{
			// Decoding gives the pixel size. Example: 200 x 100 pixels give
			// \picw200\pich100\picwgoal3000\pichgoal1500.
			using (Image img = Image.FromStream(new MemoryStream(png)))
			{
				StringBuilder sb = new StringBuilder();
				// Size in twips at 96 dpi (15 twips a pixel).
				sb.AppendFormat(CultureInfo.InvariantCulture, "{{\\pict\\pngblip\\picw{0}\\pich{1}\\picwgoal{2}\\pichgoal{3}\r\n", img.Width, img.Height, img.Width * 15, img.Height * 15);
				byte[] b = png;
				// Two hex digits per byte, with a line break after every 64 bytes (128 digits);
				// RtfText skips line breaks, so they do not change the data.
				for (int i = 0; i < b.Length; i++)
				{
					sb.Append(b[i].ToString("x2"));
					if (i % 64 == 63) sb.Append("\r\n");
				}
				sb.Append("}");
				return sb.ToString();
			}
		}
	}

	public class SectionsClass : Sections
	{
		readonly DocumentClass doc;
		/// <summary>
		/// Always one section, so code looping over Sections reaches the document's single header
		/// and footer exactly once.
		/// </summary>
		internal SectionsClass(DocumentClass p_doc) { doc = p_doc; }
		/// <summary>One section: headers and footers are the document's.</summary>
		public IEnumerator GetEnumerator() { return new Section[] { new SectionClass(doc) }.GetEnumerator(); }
	}

	public class SectionClass : Section
	{
		readonly DocumentClass doc;
		internal SectionClass(DocumentClass p_doc) { doc = p_doc; }
		/// <summary>
		/// Each wraps one story; text set through them goes into doc.header or doc.footer, which
		/// ToRtf and PdfText write.
		/// </summary>
		public HeadersFooters Headers { get { return new HeadersFootersClass(doc, doc.header); } }
		public HeadersFooters Footers { get { return new HeadersFootersClass(doc, doc.footer); } }
	}

	public class HeadersFootersClass : HeadersFooters, HeaderFooter
	{
		readonly DocumentClass doc;
		readonly StoryText story;
		internal HeadersFootersClass(DocumentClass p_doc, StoryText p_story) { doc = p_doc; story = p_story; }
		/// <summary>
		/// Index is not read: first-page, even and primary all give the same single header or
		/// footer.
		/// </summary>
		public HeaderFooter this[WdHeaderFooterIndex Index] { get { return this; } }
		/// <summary>
		/// Built when read, spanning the whole story as it is at that moment.
		/// </summary>
		public Range Range { get { return new RangeClass(doc, story, 0, story.Text.Length); } }
	}

	/// <summary>Characters Start up to End of one story; setting Text puts the text in their place.</summary>
	public class RangeClass : Range, Paragraphs, Paragraph, Fields, Field, Font, ParagraphFormat
	{
		readonly DocumentClass doc;
		readonly StoryText story;
		int start;
		int end;

		/// <summary>
		/// start is clamped to [0, length] and end to [start, length], while endRaw keeps the
		/// requested end so End can report one past the text. Example: on "AB", Start -3 and End 9
		/// give start 0, end 2 and End 3.
		/// </summary>
		internal RangeClass(DocumentClass p_doc, StoryText p_story, int p_start, int p_end)
		{
			doc = p_doc;
			story = p_story;
			start = Math.Max(0, Math.Min(p_start, story.Text.Length));
			end = Math.Max(start, Math.Min(p_end, story.Text.Length));
			endRaw = p_end;
		}

		readonly int endRaw;

		public string Text
		{
			get { return story.Text.ToString(start, end - start); }
			set
			{
				// Replaces characters start to end with the value, treating null as empty, and
				// then covers exactly the new text. Example: on "Hello", range 1 to 3 set to "XYZ"
				// gives "HXYZlo" with range 1 to 4.
				story.Text.Remove(start, end - start);
				story.Text.Insert(start, value ?? "");
				end = start + (value ?? "").Length;
				story.Changed = true;
			}
		}

		public int End
		{
			// A range asked to end past the text reports length + 1, like Word's position after
			// the final paragraph mark; any other range reports its clamped end.
			get { return endRaw > story.Text.Length ? story.Text.Length + 1 : end; }
			// A set End is clamped into [start, length]; endRaw keeps its value.
			set { end = Math.Max(start, Math.Min(value, story.Text.Length)); }
		}

		/// <summary>
		/// The range serves as its own Paragraphs, Fields, Font and ParagraphFormat, so calls
		/// through these views act on the same story.
		/// </summary>
		public Paragraphs Paragraphs { get { return this; } }
		public Fields Fields { get { return this; } }
		public Font Font { get { return this; } }
		public ParagraphFormat ParagraphFormat { get { return this; } }

		/// <summary>
		/// Styles are accepted and ignored.
		/// </summary>
		public void set_Style(ref object prop) { }

		public void InsertParagraphAfter()
		{
			// The \r goes at the range end, and the range widens to take it in.
			story.Text.Insert(end, "\r");
			end++;
			story.Changed = true;
		}

		// Paragraphs: the last one is the text after the last paragraph mark.
		public Paragraph Last
		{
			get
			{
				string t = story.Text.ToString();
				// Example: "A\rB" gives the range over "B" (2 to 3). With no \r the range is the
				// whole story; after a trailing \r it is empty at the end, where a Text set
				// appends.
				int s = t.LastIndexOf('\r') + 1;
				return new RangeClass(doc, story, s, t.Length);
			}
		}

		public Paragraph Add(ref object Range)
		{
			// The Range argument is not read: the mark always goes at the story's end, and Last
			// then returns the empty paragraph after it.
			story.Text.Append('\r');
			story.Changed = true;
			return Last;
		}

		/// <summary>
		/// A paragraph's Range is the same object, so Paragraphs.Last.Range.Text writes into that
		/// last paragraph.
		/// </summary>
		Range Paragraph.Range { get { return this; } }

		// Fields: only the page number is kept (as a mark).
		public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
		{
			// Only wdFieldPage changes the text: the given range, which must be a RangeClass,
			// becomes one PageFieldMark. RtfBody writes that mark as a PAGE field, and PdfText
			// replaces it with the page number in the footer. Other field types change nothing.
			if (Type is WdFieldType && (WdFieldType)Type == WdFieldType.wdFieldPage)
			{
				((RangeClass)Range).Text = DocumentClass.PageFieldMark.ToString();
			}
			return this;
		}

		// Font and paragraph format: the size and alignment of a header or footer go into the output.
		public float Size { get { return story.Size; } set { story.Size = value; } }
		/// <summary>
		/// Kept only on this range object; neither ToRtf nor PdfText reads it.
		/// </summary>
		public WdColorIndex ColorIndex { get; set; }
		public WdParagraphAlignment Alignment { get { return story.Alignment; } set { story.Alignment = value; } }
	}

	/// <summary>The insertion point in the application's active document.</summary>
	public class SelectionClass : Selection, InlineShapes, InlineShape
	{
		readonly ApplicationClass app;
		/// <summary>
		/// Insertion point, as an index into the active document's body. It is clamped only when
		/// text is inserted, so until then it may lie past the end.
		/// </summary>
		internal int pos;

		internal SelectionClass(ApplicationClass p_app) { app = p_app; }

		DocumentClass Doc
		{
			get
			{
				if (app.Active == null) throw new InvalidOperationException("Word stand-in: no document is open");
				return app.Active;
			}
		}

		void Insert(string s)
		{
			StoryText body = Doc.body;
			// Example: pos 10 on a 4-char body inserts "ab" at 4 and leaves pos at 6.
			pos = Math.Max(0, Math.Min(pos, body.Text.Length));
			body.Text.Insert(pos, s);
			pos += s.Length;
			body.Changed = true;
		}

		public string Text
		{
			// Reading gives nothing; only setting Text does anything, and it inserts.
			get { return ""; }
			set { Insert(value ?? ""); }
		}

		/// <summary>
		/// End is not read: the selection is only an insertion point, never a span.
		/// </summary>
		public void SetRange(int Start, int End) { pos = Start; }

		/// <summary>
		/// Every break is a page break \f, whatever Type says.
		/// </summary>
		public void InsertBreak(ref object Type) { Insert("\f"); }

		/// <summary>Puts the content of another file (RTF, Word's XML or text) at the insertion point.</summary>
		public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment)
		{
			DocumentClass part = new DocumentClass();
			part.Load(FileName);
			// Counting picture marks before the insertion point gives the index where the file's
			// pictures go. Example: with 2 marks before pos and 3 pictures in the file, these
			// become pictures[2] to pictures[4], and the older ones from index 2 move up by 3.
			int first = CountPictures(Doc.body.Text.ToString(0, Math.Max(0, Math.Min(pos, Doc.body.Text.Length))));
			Doc.pictures.InsertRange(first, part.pictures);
			Insert(part.body.Text.ToString());
		}

		public int HomeKey(ref object Unit, ref object Extend)
		{
			// Unit and Extend are not read: every HomeKey goes to the start of the body.
			pos = 0;
			return 0;
		}

		/// <summary>
		/// There is nothing to do, as the selection never holds a span.
		/// </summary>
		public void Collapse(ref object Direction) { }

		public InlineShapes InlineShapes { get { return this; } }

		public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
		{
			// The picture's index is the number of marks before the insertion point, so a mark
			// inserted with 1 mark before it gets pictures[1].
			int first = CountPictures(Doc.body.Text.ToString(0, Math.Max(0, Math.Min(pos, Doc.body.Text.Length))));
			Doc.pictures.Insert(first, DocumentClass.PngData(FileName));
			Insert(DocumentClass.PictureMark.ToString());
			return this;
		}

		static int CountPictures(string s)
		{
			int n = 0;
			foreach (char c in s) if (c == DocumentClass.PictureMark) n++;
			return n;
		}
	}

	/// <summary>
	/// The text of an RTF file: groups of fonts, colours, styles and information are left out; a PNG or
	/// JPEG picture becomes a picture mark, its data added to pictures (when given).
	/// </summary>
	public static class RtfText
	{
		/// <summary>
		/// Reads the RTF once, char by char. For each open group, the skip stack holds the skipping
		/// state outside it, so a group can switch skipping on and its closing brace restores the
		/// state. Output uses DocumentClass's marks: \r for paragraphs, rows and line breaks, \t
		/// for tabs and cells, \f for page and section breaks.
		/// </summary>
		public static string ToText(string rtf, List<byte[]> pictures = null)
		{
			StringBuilder sb = new StringBuilder();
			Stack<bool> skip = new Stack<bool>();
			bool skipping = false;
			// The picture group being read: its depth, its hex data and whether it is PNG or JPEG.
			int pictDepth = -1;
			// Hex digits count only at exactly pictDepth, so data in groups nested inside \pict is
			// not taken as picture bytes.
			StringBuilder pictHex = new StringBuilder();
			bool pictKept = false;
			int uc = 1;
			int dropNext = 0;
			// The code page for \'hh escapes: 1252 until \ansicpg names another.
			Encoding cp = Encoding.GetEncoding(1252);
			for (int i = 0; i < rtf.Length; i++)
			{
				char c = rtf[i];
				if (c == '{') { skip.Push(skipping); continue; }
				if (c == '}')
				{
					// This is the closing brace of the picture group. It is tested before the pop,
					// while skip.Count still equals the depth recorded at \pict.
					if (pictDepth == skip.Count)
					{
						// A picture in a skipped group (another form of one shown elsewhere) is left out.
						if (pictKept && pictures != null && !(skip.Count > 0 && skip.Peek()))
						{
							// Two hex digits make one byte, and an odd last digit falls away in
							// the division. Example: "a1b2c3" gives 0xA1, 0xB2 and 0xC3.
							byte[] data = new byte[pictHex.Length / 2];
							for (int h = 0; h < data.Length; h++) data[h] = Convert.ToByte(pictHex.ToString(h * 2, 2), 16);
							pictures.Add(data);
							sb.Append(DocumentClass.PictureMark);
						}
						pictDepth = -1;
					}
					// An unmatched closing brace turns skipping off instead of failing.
					skipping = skip.Count > 0 ? skip.Pop() : false;
					continue;
				}
				// Line breaks in RTF source are layout only; paragraphs come from \par.
				if (c == '\r' || c == '\n') continue;
				if (c != '\\')
				{
					// Hex digits are gathered before the skip test, because the picture group
					// itself is skipped.
					if (pictDepth == skip.Count && Uri.IsHexDigit(c)) pictHex.Append(c);
					if (dropNext > 0) { dropNext--; continue; }
					if (!skipping) sb.Append(c);
					continue;
				}
				// A backslash as the last char ends the reading.
				if (i + 1 >= rtf.Length) break;
				char n = rtf[i + 1];
				// \\, \{ and \} are literal text.
				if (n == '\\' || n == '{' || n == '}') { if (!skipping) sb.Append(n); i++; continue; }
				// \* marks a destination a reader may ignore, so the rest of its group is skipped.
				if (n == '*') { skipping = true; i++; continue; }
				if (n == '\'')
				{
					// \'hh is one byte in code page cp. i moves to the second hex digit, and the
					// loop step passes it.
					if (i + 3 < rtf.Length)
					{
						int b = int.Parse(rtf.Substring(i + 2, 2), NumberStyles.HexNumber);
						if (dropNext > 0) dropNext--;
						else if (!skipping) sb.Append(cp.GetString(new byte[] { (byte)b }));
					}
					i += 3;
					continue;
				}
				// A control word is its letters, then an optional '-' and digits as the argument;
				// one space after it belongs to the word. Example: "\fs20 Hi" gives word "fs" and
				// arg "20". Setting i to k - 1 lets the loop step land on "H".
				int j = i + 1;
				while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
				string word = rtf.Substring(i + 1, j - i - 1);
				int k = j;
				if (k < rtf.Length && (rtf[k] == '-' || char.IsDigit(rtf[k]))) { k++; while (k < rtf.Length && char.IsDigit(rtf[k])) k++; }
				string arg = rtf.Substring(j, k - j);
				if (k < rtf.Length && rtf[k] == ' ') k++;
				i = k - 1;
				if (word.Length == 0) continue;
				switch (word)
				{
					// \pict skips the group's text and records its depth. pictKept stays false
					// unless \pngblip or \jpegblip follows, so pictures in other formats are left
					// out.
					case "pict":
						skipping = true;
						pictDepth = skip.Count;
						pictHex.Length = 0;
						pictKept = false;
						break;
					case "pngblip": case "jpegblip":
						pictKept = true;
						break;
					// These destinations hold no body text, so header and footer text is not read
					// into the body.
					case "fonttbl": case "colortbl": case "stylesheet": case "info": case "header": case "footer":
					case "headerl": case "headerr": case "footerl": case "footerr": case "object":
						skipping = true; break;
					case "par": case "line": case "row": if (!skipping) sb.Append('\r'); break;
					case "cell": if (!skipping) sb.Append('\t'); break;
					case "tab": if (!skipping) sb.Append('\t'); break;
					case "page": case "sect": if (!skipping) sb.Append('\f'); break;
					case "uc": uc = arg.Length > 0 ? int.Parse(arg) : 1; break;
					case "u":
						if (!skipping && arg.Length > 0) sb.Append((char)(short)int.Parse(arg));
						dropNext = uc;
						break;
					case "ansicpg":
						// An unknown code page number keeps the previous code page.
						try { cp = Encoding.GetEncoding(int.Parse(arg)); } catch (Exception) { }
						break;
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// A PDF of text and pictures: A4 pages of Helvetica lines, a new page at each page break; a picture
	/// (as JPEG) fits the page width, on the next page when the rest of the page is too short.
	/// </summary>
	public static class PdfText
	{
		/// <summary>
		/// Sizes are in points on an A4 page (595 x 842). Text starts at x 50, and Width 495 leaves
		/// 50 points on each side. Lines hold at most 95 chars, 11 points apart, from y 800 down to
		/// 50.
		/// </summary>
		const int CharsPerLine = 95;
		const int Top = 800;
		const int Bottom = 50;
		const int LineHeight = 11;
		const int Width = 495;

		/// <summary>A line of text or a picture on a page: its text or picture number, its lower edge, its size.</summary>
		class Item { public string Text; public int Picture = -1; public float Y, W, H; }

		/// <summary>
		/// First lays out the body as Items on pages, then builds the PDF objects and writes them
		/// with a cross-reference table. Header and footer are each flattened to one line and
		/// repeated on every page.
		/// </summary>
		public static void Write(string path, string header, string body, string footer, List<byte[]> pictures = null)
		{
			string head = Strip(header).Trim();
			// A header takes two lines off the top: top becomes 778, the header is drawn at 789,
			// and a page holds (778 - 50) / 11 = 66 lines, rounded down; without a header a page
			// holds 68.
			int top = head.Length > 0 ? Top - 2 * LineHeight : Top;
			List<Size> sizes = new List<Size>();
			if (pictures != null)
			{
				foreach (byte[] png in pictures)
				{
					using (Image img = Image.FromStream(new MemoryStream(png))) sizes.Add(img.Size);
				}
			}
			List<List<Item>> pages = new List<List<Item>>();
			List<Item> page = new List<Item>();
			pages.Add(page);
			float y = top;
			int pic = 0;
			// Tabs become four spaces, and each \r ends a line.
			foreach (string para in body.Replace("\t", "    ").Split('\r'))
			{
				string[] parts = para.Split('\f');
				for (int p = 0; p < parts.Length; p++)
				{
					// Each part after a \f starts a new page at the top.
					if (p > 0) { page = new List<Item>(); pages.Add(page); y = top; }
					// Page field marks in the body are dropped. Splitting at picture marks makes
					// each run after the first follow picture pic.
					string[] runs = parts[p].Replace(DocumentClass.PageFieldMark.ToString(), "").Split(DocumentClass.PictureMark);
					for (int r = 0; r < runs.Length; r++)
					{
						// Example with a header: 800 x 600 pixels give a scale of min(0.75,
						// 495/800, 728/600) = 0.61875, so the picture is 495 x 371.25 points.
						if (r > 0 && pic < sizes.Count)
						{
							// A picture at 96 dpi (0.75 point a pixel), smaller to fit the page.
							float scale = Math.Min(0.75f, Math.Min((float)Width / sizes[pic].Width, (float)(top - Bottom) / sizes[pic].Height));
							float w = sizes[pic].Width * scale, h = sizes[pic].Height * scale;
							// A picture too tall for the rest of the page moves to a new page,
							// unless the page is still empty; the scale keeps h within top -
							// Bottom, so it fits there.
							if (y - h < Bottom && page.Count > 0) { page = new List<Item>(); pages.Add(page); y = top; }
							y -= h;
							page.Add(new Item { Picture = pic, Y = y, W = w, H = h });
						}
						// pic advances at every mark, even when no size is left.
						if (r > 0) pic++;
						string rest = runs[r];
						// Empty runs next to a picture make no blank line, but a paragraph without
						// pictures makes at least one line, even when it is empty.
						if (rest.Length == 0 && runs.Length > 1) continue;
						do
						{
							// Lines are cut every 95 chars with no word wrapping: 200 chars give
							// lines of 95, 95 and 10.
							if (y - LineHeight < Bottom) { page = new List<Item>(); pages.Add(page); y = top; }
							y -= LineHeight;
							page.Add(new Item { Text = rest.Length > CharsPerLine ? rest.Substring(0, CharsPerLine) : rest, Y = y });
							rest = rest.Length > CharsPerLine ? rest.Substring(CharsPerLine) : "";
						} while (rest.Length > 0);
					}
				}
			}
			// Bytes in code page 1252 match the font's /WinAnsiEncoding.
			Encoding enc = Encoding.GetEncoding(1252);
			List<byte[]> objs = new List<byte[]>();
			// 1 catalog, 2 pages, 3 font, then page and content pairs, then one image a picture.
			int firstImage = 4 + pages.Count * 2;
			StringBuilder kids = new StringBuilder();
			for (int i = 0; i < pages.Count; i++) kids.Append(4 + i * 2).Append(" 0 R ");
			StringBuilder images = new StringBuilder();
			// Every page lists all images as /Im0, /Im1 and so on, whatever it shows.
			for (int i = 0; i < sizes.Count; i++) images.Append("/Im").Append(i).Append(' ').Append(firstImage + i).Append(" 0 R ");
			objs.Add(enc.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
			objs.Add(enc.GetBytes("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>"));
			objs.Add(enc.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
			for (int i = 0; i < pages.Count; i++)
			{
				StringBuilder s = new StringBuilder();
				if (head.Length > 0) s.Append("BT /F1 9 Tf 50 " + (Top - LineHeight) + " Td (").Append(Esc(head)).Append(") Tj ET\n");
				foreach (Item item in pages[i])
				{
					if (item.Picture >= 0)
					{
						// The cm matrix scales the unit image to W x H at x 50 with its lower edge
						// at Y; q and Q keep that matrix away from the text.
						s.Append(string.Format(CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} 50 {2:0.##} cm /Im{3} Do Q\n", item.W, item.H, item.Y, item.Picture));
					}
					else
					{
						s.Append(string.Format(CultureInfo.InvariantCulture, "BT /F1 9 Tf 50 {0:0.##} Td (", item.Y)).Append(Esc(item.Text)).Append(") Tj ET\n");
					}
				}
				// The footer's page mark becomes the 1-based page number, drawn from x 280, y 30.
				string foot = Strip(footer).Replace(DocumentClass.PageFieldMark.ToString(), (i + 1).ToString(CultureInfo.InvariantCulture)).Trim();
				if (foot.Length > 0) s.Append("BT /F1 9 Tf 280 30 Td (").Append(Esc(foot)).Append(") Tj ET\n");
				string content = s.ToString();
				objs.Add(enc.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> /XObject << " + images + ">> >> /Contents " + (5 + i * 2) + " 0 R >>"));
				// /Length is the byte count of the content in the same encoding used to write it.
				objs.Add(enc.GetBytes("<< /Length " + enc.GetByteCount(content) + " >>\nstream\n" + content + "endstream"));
			}
			for (int i = 0; i < sizes.Count; i++)
			{
				byte[] jpeg;
				// JPEG has no transparency, so each picture is drawn onto white first; /DCTDecode
				// then lets the PDF hold the JPEG bytes unchanged.
				using (Image img = Image.FromStream(new MemoryStream(pictures[i])))
				using (Bitmap rgb = new Bitmap(img.Width, img.Height))
				using (MemoryStream ms = new MemoryStream())
				{
					using (Graphics g = Graphics.FromImage(rgb))
					{
						g.Clear(Color.White);
						g.DrawImage(img, 0, 0, img.Width, img.Height);
					}
					rgb.Save(ms, ImageFormat.Jpeg);
					jpeg = ms.ToArray();
				}
				MemoryStream obj = new MemoryStream();
				byte[] b = enc.GetBytes("<< /Type /XObject /Subtype /Image /Width " + sizes[i].Width + " /Height " + sizes[i].Height
					+ " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n");
				obj.Write(b, 0, b.Length);
				obj.Write(jpeg, 0, jpeg.Length);
				b = enc.GetBytes("\nendstream");
				obj.Write(b, 0, b.Length);
				objs.Add(obj.ToArray());
			}
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				// offsets records the byte position of each "N 0 obj" line for the xref table.
				List<long> offsets = new List<long>();
				byte[] b = enc.GetBytes("%PDF-1.4\n");
				fs.Write(b, 0, b.Length);
				for (int i = 0; i < objs.Count; i++)
				{
					offsets.Add(fs.Position);
					b = enc.GetBytes((i + 1) + " 0 obj\n");
					fs.Write(b, 0, b.Length);
					fs.Write(objs[i], 0, objs[i].Length);
					b = enc.GetBytes("\nendobj\n");
					fs.Write(b, 0, b.Length);
				}
				long xref = fs.Position;
				// Each xref entry is exactly 20 bytes: a 10-digit offset, the generation, the
				// type, then a space and \n. Entry 0 is the required free head, so Size counts
				// objs + 1.
				StringBuilder x = new StringBuilder("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long o in offsets) x.Append(o.ToString("D10")).Append(" 00000 n \n");
				x.Append("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
				b = enc.GetBytes(x.ToString());
				fs.Write(b, 0, b.Length);
			}
		}

		/// <summary>
		/// Joins the lines of a header or footer into one line.
		/// </summary>
		static string Strip(string s) { return s.Replace("\r", " ").Replace("\f", " "); }

		static string Esc(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				// Parentheses and backslashes are escaped for PDF string literals. Control chars,
				// marks included, become spaces, and chars above 255 become '?', since WinAnsi has
				// one byte per char.
				if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
				else if (c < 32) sb.Append(' ');
				else if (c < 256) sb.Append(c);
				else sb.Append('?');
			}
			return sb.ToString();
		}
	}
}
