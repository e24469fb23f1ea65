/*
 * Drives Word through COM interop to place images into a new document, merge several Word files
 * into one and export a Word file to PDF, and uses ClosedXML to write an address list to an Excel
 * sheet. Each Word method starts its own hidden Word instance and tries to quit it in a finally
 * block, so no Word process is shared between calls. Combine_WordFile reads the bit flags in
 * Utils._Output_Media: bit 2 keeps the merged Word file and bit 4 asks for a PDF. For a PDF it
 * goes on through pdfFileConv, Doc2Pdf and SaveAsPdf, and SaveAsPdf releases its COM objects
 * through FinalReleaseComObjects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClosedXML.Excel;
using WdCorners = Microsoft.Office.Interop.Word.WdCorners;
using WdLineStyle = Microsoft.Office.Interop.Word.WdLineStyle;
using WdLineWidth = Microsoft.Office.Interop.Word.WdLineWidth;
using WdParagraphAlignment = Microsoft.Office.Interop.Word.WdParagraphAlignment;
using Microsoft.Office.Interop.Word;
using ClsSTC_GLB;
using Inst_Output.Modure;

namespace Inst_Output.Lib.Modure
{
    class OfficeClass
    {
        /// <summary>
        /// Supplies file-name character removal for suffix and the installed Word version that
        /// Combine_WordFile checks.
        /// </summary>
        private CommonModule CM = new CommonModule();
        private string g_suffix = "";
        public string suffix
        {
            get { return g_suffix; }
            // The raw value is overwritten right away, so the getter only ever returns the string
            // after CM.RemoveFileNoUseChar has cleaned it.
            set 
            { 
                g_suffix = value;
                g_suffix = CM.RemoveFileNoUseChar(g_suffix);
            }
        }


        public OfficeClass()
        {
        }


        //-----------------------------------------------------
        // word ファイルを出力する
        //-----------------------------------------------------
        public void wordFileOutput(List<string> pl_ImageFilePath, string ps_wordFilepath)
        {
            // Declared outside the try so that the finally block can still quit Word if a step
            // fails after Word has started.
            Microsoft.Office.Interop.Word.Application _WordApplication = null;
            try
            {
                _WordApplication = new Microsoft.Office.Interop.Word.Application();
                _WordApplication.Visible = false;

                // ドキュメントの追加
                Microsoft.Office.Interop.Word.Documents _Documents = _WordApplication.Documents;
                Microsoft.Office.Interop.Word.Document _Document;
                // Type.Missing passed by ref leaves each optional COM parameter unset, so
                // Documents.Add creates a blank document with Word's defaults.
                object _Empty1 = System.Type.Missing;
                object _Empty2 = System.Type.Missing;
                object _Empty3 = System.Type.Missing;
                object _Empty4 = System.Type.Missing;
                _Document = _Documents.Add(ref _Empty1, ref _Empty2, ref _Empty3, ref _Empty4);

                // セレクションの作成
                // ドキュメントの先頭移動
                // 画像の挿入・移動
                for (int i = 0; i < pl_ImageFilePath.Count; i++)
                {
                    // The selection moves to the start of the whole story without extending before
                    // every insert, so each picture goes in front of the ones already there. For
                    // paths A, B, C the saved document reads C, B, A.
                    object unit1 = Microsoft.Office.Interop.Word.WdUnits.wdStory;
                    object extend = Microsoft.Office.Interop.Word.WdMovementType.wdMove;
                    _WordApplication.Selection.HomeKey(ref unit1, ref extend);

                    // 画像を挿入
                    _WordApplication.Selection.InlineShapes.AddPicture(pl_ImageFilePath[i], ref _Empty4, ref _Empty3, ref _Empty2);
                }

                // 名前を付けて保存
                object _Empty5;
                _Empty5 = ps_wordFilepath;
                // Only the file name is given; every other SaveAs argument is Type.Missing, so
                // Word uses its defaults, including the save format.
                _Document.SaveAs(ref _Empty5, ref _Empty1, ref _Empty2, ref _Empty3, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4, ref _Empty4);

                // ドキュメントを閉じる
                object _Close1 = System.Type.Missing;
                object _Close2 = System.Type.Missing;
                object _Close3 = System.Type.Missing;
                _Document.Close(ref _Close1, ref _Close2, ref _Close3);
                // Setting the references to null after Close and Quit lets the finally block tell
                // a normal finish from a failure.
                _Document = null;

                // アプリケーションを閉じる
                _WordApplication.Quit(ref _Close1, ref _Close2, ref _Close3);
                _WordApplication = null;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and swallowed, so the caller gets no exception
                // and the Word file may not exist.
                Utils.ShowExceptionMessage(ex);
            }
            finally
            {
                // Runs only if Quit above was never reached; false discards unsaved changes, and
                // the empty catch covers a Word process that has already gone.
                if (_WordApplication != null) try { _WordApplication.Quit(false, Type.Missing, Type.Missing); }
                    catch { }
            }
        }


        //--------------------------------------------------------------
        // pdfファイルの作成
        //--------------------------------------------------------------
        public void pdfFileConv(string ps_wordFilepath)
        {
            string directory = System.IO.Directory.GetCurrentDirectory();
            // The PDF gets the same folder and base name as the Word file.
            Doc2Pdf(ps_wordFilepath);
        }


        // 変換処理
        private void Doc2Pdf(string ps_DocFile)
        {
            // ファイルの存在確認
            if (File.Exists(ps_DocFile))
            {
                // Pdfファイル名
                string pars_Path = Path.GetDirectoryName(ps_DocFile);
                // For example, out\report.docx gives report.pdf, which is then joined back to the
                // out folder. A missing source file makes this method do nothing.
                string pdfName = Path.ChangeExtension(Path.GetFileName(ps_DocFile), ".pdf");
                string pdfFile = Path.Combine(pars_Path, pdfName);
                // PDFファイル作成
                SaveAsPdf(ps_DocFile, pdfFile);
            }
        }


        private void SaveAsPdf(string wordFilePathName, string saveAsPathName)
        {
            // All three start as null outside the try so the finally block can close and release
            // whatever was actually created.
            Microsoft.Office.Interop.Word.Application wordApplication = null;
            Microsoft.Office.Interop.Word.Documents wordDocuments = null;
            Microsoft.Office.Interop.Word.Document wordDocument = null;
            object m = Type.Missing;

            try
            {
                // PDFファイルを削除
                if (File.Exists(saveAsPathName)) { File.Delete(saveAsPathName); }

                // 開く
                wordApplication = new Microsoft.Office.Interop.Word.Application();
                wordDocuments = wordApplication.Documents;
                object path = wordFilePathName;
                // Only the path is given; the other fifteen Open arguments are left at Word's
                // defaults.
                wordDocument = wordDocuments.Open(ref path, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);

                // 保存
                wordDocument.ExportAsFixedFormat(saveAsPathName, WdExportFormat.wdExportFormatPDF, false, WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange.wdExportAllDocument, 0, 0, WdExportItem.wdExportDocumentWithMarkup, true, true, WdExportCreateBookmarks.wdExportCreateWordBookmarks, true, true, false, ref m);
            }
            catch (Exception ex)
            {
                // Export errors are shown and swallowed; the caller finds out only by checking
                // whether the PDF exists.
                Utils.ShowExceptionMessage(ex);
            }
            finally
            {
                // Closing the document, quitting Word and releasing COM objects each run on their
                // own, so a failure in one step does not skip the later ones.
                if (wordDocument != null) try { wordDocument.Close(ref m, ref m, ref m); }
                    catch { }
                if (wordApplication != null) try { wordApplication.Quit(ref m, ref m, ref m); }
                    catch { }

                FinalReleaseComObjects(wordDocument, wordDocuments, wordApplication);
            }
        }

        /// <summary>
        /// Skips null entries and anything that is not a COM object. FinalReleaseComObject sets the
        /// runtime wrapper's reference count to zero, and any exception is ignored so the remaining
        /// objects are still released.
        /// </summary>
        public void FinalReleaseComObjects(params object[] objects)
        {
            foreach (var anObject in objects)
            {
                try
                {
                    if (anObject == null) continue;
                    if (!Marshal.IsComObject(anObject)) continue;
                    Marshal.FinalReleaseComObject(anObject);
                }
                catch (Exception)
                {
                    // do nothing
                }
            }
        }


        #region 印刷用ファイルを作成する。

        /// <summary>
        /// ヘッダーを聳立する。
        /// </summary>
        /// <param name="document">ドキュメントオブジェクト</param>
        /// <param name="fontSize">フォントサイズ</param>
        /// <param name="color">フォントカラー</param>
        /// <param name="text">ヘッダー文字列</param>
        private static void editHeaderSample(
        ref Microsoft.Office.Interop.Word.Document document, int fontSize,
        Microsoft.Office.Interop.Word.WdColorIndex color, string text)
        {
            // Works on the primary header of every section. It adds a PAGE field, then sets centre
            // alignment, colour and size, and finally assigns the header text.
            foreach (Microsoft.Office.Interop.Word.Section sec in document.Sections)
            {
                Microsoft.Office.Interop.Word.Range headerRange =
                    sec.Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                headerRange.Fields.Add(
                    headerRange,
                    Microsoft.Office.Interop.Word.WdFieldType.wdFieldPage);
                headerRange.ParagraphFormat.Alignment =
                    Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                headerRange.Font.ColorIndex = color;
                headerRange.Font.Size = fontSize;
                headerRange.Text = text;
            }
        }


        /// <summary>
        /// フッターを聳立する。
        /// </summary>
        /// <param name="document">ドキュメントオブジェクト</param>
        /// <param name="fontSize">フォントサイズ</param>
        /// <param name="color">フォントカラー</param>
        /// <param name="text">フッター文字列</param>
        private static void editFooterSample(
        ref Microsoft.Office.Interop.Word.Document document, int fontSize,
        Microsoft.Office.Interop.Word.WdColorIndex color, string text)
        {
            // Same as the header helper but for the primary footer of every section, with no page
            // field.
            foreach (Microsoft.Office.Interop.Word.Section sec in document.Sections)
            {
                Microsoft.Office.Interop.Word.Range footerRange =
                    sec.Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                footerRange.Font.ColorIndex = color;
                footerRange.Font.Size = fontSize;
                footerRange.ParagraphFormat.Alignment =
                    Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                footerRange.Text = text;
            }
        }

        /// <summary>
        /// 見出し用段落テキストを追加する。
        /// </summary>
        /// <param name="document">ドキュメントオブジェクト</param>
        /// <param name="text">見出し用テキスト</param>
        private static void addHeadingSample(ref Microsoft.Office.Interop.Word.Document document, string text)
        {
            Microsoft.Office.Interop.Word.Paragraphs paragraphs = document.Content.Paragraphs;
            // Adds an empty paragraph at the end, styles it with the style named "見出し 1" and
            // writes the text into it. InsertParagraphAfter then leaves a new empty paragraph for
            // whatever is added next.
            paragraphs.Add();
            object style = "見出し 1";
            paragraphs.Last.Range.set_Style(ref style);
            paragraphs.Last.Range.Text = text;
            paragraphs.Last.Range.InsertParagraphAfter();
        }

        /// <summary>
        /// テキストがの最後の位置を取得する。
        /// </summary>
        /// <param name="document">ドキュメントオブジェクト</param>
        /// <returns></returns>
        private static int getLastPosition(ref Microsoft.Office.Interop.Word.Document document)
        {
            // Content.End counts the document's final paragraph mark, so subtracting 1 gives the
            // position just before it, where new text can be appended. A document holding only
            // that mark has End 1 and returns 0.
            return document.Content.End - 1;
        }

        /// <summary>
        /// テキスト用段落テキストを追加する。
        /// </summary>
        /// <param name="document">ドキュメントオブジェクト</param>
        /// <param name="color">テキストのカラーインデックス</param>
        /// <param name="text">追加用テキスト</param>
        private static void addTextSample(
        ref Microsoft.Office.Interop.Word.Document document,
        Microsoft.Office.Interop.Word.WdColorIndex color, string text)
        {
            // Takes the end position before and after appending at the collapsed range in front of
            // the final mark, so oldLast..newLast covers exactly the new text. For example, in an
            // empty document oldLast is 0; after appending "abc" newLast is 3, and Range(0,3) is
            // coloured.
            int oldLast = getLastPosition(ref document);
            document.Range(document.Content.End - 1, document.Content.End - 1).Text += text;
            int newLast = getLastPosition(ref document);
            document.Range(oldLast, newLast).Font.ColorIndex = color;
        }

        #endregion

        //--------------------------------------------------------------
        // 外部接続のファイルのコンバインを行う
        //--------------------------------------------------------------
        public void Combine_WordFile(List<string> pl_WordFileList, string ps_CombineWordFlePath)
        {
            // An empty target path stops the whole method: no merge, no deletion, no PDF.
            if (ps_CombineWordFlePath == "") { return; }

            // 出力がWordの場合、WordFileにコンバインを行い、Wordファイルを削除する
            if (((UInt32)Utils._Output_Media & 2) != 0 || ((UInt32)Utils._Output_Media & 4) != 0)
            {
                if (pl_WordFileList.Count > 0)
                {
                    Microsoft.Office.Interop.Word.Application WordApp = new Microsoft.Office.Interop.Word.Application();
                    WordApp.Visible = false;

                    object filename;
                    Microsoft.Office.Interop.Word.Document Combine_doc;
                    Microsoft.Office.Interop.Word.Selection WordSelection;

                    try
                    {

                    // 出力Wordファイルが格納されているが、その中から、一番最後のWordファイルを読み込む
                    filename = pl_WordFileList[pl_WordFileList.Count - 1];

                    // 出力Wordファイルを作成し、一番最後に作成したWordを読み込む
                    Microsoft.Office.Interop.Word.Documents docs = WordApp.Documents;

                    // The last file in the list is passed as the template, so the new document
                    // starts with its contents. The other arguments are NewTemplate false, a blank
                    // document type and Visible true.
                    Combine_doc = docs.Add(ref filename, false,
                    Microsoft.Office.Interop.Word.WdNewDocumentType.wdNewBlankDocument,
                    true);

                    // --------- Selection 変数の初期化

                    WordSelection = WordApp.Selection;

                    // Inserts every other file, from index 0 to Count-2, at the current selection;
                    // the last file is already in the document as the template.
                    for (int i = 0; i < pl_WordFileList.Count - 1; i++)
                    {
                        filename = pl_WordFileList[i];

                        if (i != pl_WordFileList.Count - 1)
                        {
                            WordSelection.InsertFile((string)filename, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing);
                        }
                    }

                    WordSelection.Collapse(Type.Missing);

                    filename = ps_CombineWordFlePath;

                    WordSelection = null;

                    // Word Fileを保存する。
                    Combine_doc.SaveAs(ref filename, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing
                    , Type.Missing, Type.Missing, Type.Missing);

                    // Word Fileを閉じる。
                    Combine_doc.Close(Type.Missing, Type.Missing, Type.Missing);
                    Combine_doc = null;

                    // WordApp運行を終了する。
                    WordApp.Quit(Type.Missing, Type.Missing, Type.Missing);
                    WordApp = null;
                    }
                    finally
                    {
                        // There is no catch here, so a Word error is not shown: Word is quit and
                        // the exception goes to the caller, and the deletion and PDF steps below
                        // are skipped.
                        if (WordApp != null) try { WordApp.Quit(false, Type.Missing, Type.Missing); }
                            catch { }
                    }


                    // 出力してあるWordファイルを削除する
                    try
                    {
                        // Deletes every input file, including the one used as the template. The
                        // catch is outside the loop, so the first file that fails to delete stops
                        // the rest from being deleted.
                        for (int i = pl_WordFileList.Count - 1; i >= 0; i--)
                        {
                            filename = pl_WordFileList[i];
                            File.Delete((string)filename);
                        }
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }

            		// PDF export is attempted only when this reports Word 2010 or later.
            		int 　li_Res = CM.GetWord_version();

                    bool lb_PdfDone = false;

                    // PDF Fileを作成する
                    if (((UInt32)Utils._Output_Media & 4) != 0 && li_Res >= 2010)
                    {
                        pdfFileConv(ps_CombineWordFlePath);
                        // This is true only if the PDF exists now; SaveAsPdf deletes any old one
                        // first, so this reflects this run.
                        lb_PdfDone = File.Exists(Path.ChangeExtension(ps_CombineWordFlePath, ".pdf"));
                    }

                    // PDFの場合、Word Fileを削除する
                    if (((UInt32)Utils._Output_Media & 2) == 0 && lb_PdfDone)
                    {
                    	// The merged Word file is deleted only when Word output is off and the PDF
                    	// was made. The thread sleeps five seconds first, and a failed delete is
                    	// ignored, leaving the Word file in place.
                    	System.Threading.Thread.Sleep(5000);
                    	
                        try
                        {
                            File.Delete(ps_CombineWordFlePath);
                        }
                        catch
                        {
                            // do nothing
                        }
                    }

                }

            }

        }

        //------------------------------------------
        //addressリストの出力を行う
        //------------------------------------------
        public void OutputAddressList(string sExcelFile)
        {
            XLWorkbook workbook = new XLWorkbook();
            IXLWorksheet ws = workbook.Worksheets.Add("Address List");

            // The title comes from language text 1974 and sits in A1, merged across A1:C1.
            ws.Cell("A1").Value = STC_GLB.mgo_Dba.Get_Language(1974);
            ws.Range("A1:C1").Merge();
            ws.Cell("A1").Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

            DataTable dt = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Output_Address", "[No]");

            // Row 3 holds the column names of D_Output_Address, and data starts at row 4 (iRow +
            // i).
            int iRow = 3;

            int iCol = 1;

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                ws.Cell(iRow, iCol + i).Value = dt.Columns[i].ToString();
            }

            iRow++;

            string sItem = String.Empty;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                // sItem keeps the last non-blank Item, so a row with a blank Item uses the group
                // of the row above when the address column is chosen below.
                if (dr["Item"].ToString().Trim() != string.Empty)
                    sItem = dr["Item"].ToString().Trim();

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // From the third column on, cells are formatted as text ("@") before the value
                    // is written, so values such as "01" keep their leading zeros.
                    if (j > 1)
                        ws.Cell(iRow + i, iCol + j).Style.NumberFormat.Format = "@";

                    ws.Cell(iRow + i, iCol + j).Value = dr[j].ToString();
                }

                string sAdd = dr["Address"].ToString();

                // A "-" address fills only the table's own columns.
                if (sAdd == "-")
                    continue;

                string[] sVal = sAdd.Split('-');

                int iCount = sVal.Count();

                if (iCount == 4 || iCount == 3)
                {
                    // Parts are written past the table columns, from sheet column 1 + newCol. For
                    // example, with 5 table columns, "1-2-3-4" goes to columns 6 to 9 and "1-2-3"
                    // goes to columns 10 to 12. Addresses with five or more parts are not split
                    // out.
                    int newCol = iCount == 4 ? dt.Columns.Count : dt.Columns.Count + 4;

                    for (int j = 0; j < iCount; j++)
                    {
                        ws.Cell(iRow + i, iCol + newCol + j).Style.NumberFormat.Format = "@";
                        ws.Cell(iRow + i, iCol + newCol + j).Value = sVal[j].ToString();
                    }
                }

                if (iCount == 2)
                {
                    // Two parts go to columns Count+8 and Count+9 when the group contains "RB",
                    // and to Count+10 and Count+11 otherwise.
                    int newCol = sItem.IndexOf("RB") >= 0 ? dt.Columns.Count + 7 : dt.Columns.Count + 9;

                    for (int j = 0; j < iCount; j++)
                    {
                        ws.Cell(iRow + i, iCol + newCol + j).Style.NumberFormat.Format = "@";
                        ws.Cell(iRow + i, iCol + newCol + j).Value = sVal[j].ToString();
                    }
                }

                if (iCount == 1)
                {
                    // A single part goes to column Count+10 by default, Count+12 for "Signal",
                    // Count+13 for "Modbus" and Count+14 only when the group is exactly "Network".
                    // "Signal" is tested first, so it wins when a group contains both words.
                    int newCol = dt.Columns.Count + 9;

                    if (sItem.IndexOf("Signal") >= 0) newCol = dt.Columns.Count + 11;

                    else if (sItem.IndexOf("Modbus") >= 0) newCol = dt.Columns.Count + 12;

                    else if (sItem == "Network") newCol = dt.Columns.Count + 13;

                    ws.Cell(iRow + i, iCol + newCol).Style.NumberFormat.Format = "@";

                    ws.Cell(iRow + i, iCol + newCol).Value = sVal[0].ToString();
                }
            }

            DataTable dt1 = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_AddressLegend", "[No]");

            // 写Addressクラス分,Column,Title

            iRow = 2;

            // The legend headings start at column Count+1, the same column where a four-part
            // address begins.
            iCol = dt.Columns.Count + 1;

            int j1 = 0;

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DataRow dr = dt1.Rows[i];

                // Only legend rows with a non-zero Head get a heading column. Each one writes
                // legend column 2 into row 2 and column 5 into row 3, then moves one column right.
                if (Convert.ToInt32(dr["Head"]) == 0)
                    continue;

                ws.Cell(iRow , iCol + j1).Value = dr[2].ToString();

                ws.Cell(iRow + 1, iCol + j1).Value = dr[5].ToString();

                j1++;
            }

            iRow = 3;
            
            // The border covers rows 3 to 3 + row count and a fixed 24 columns, whatever the table
            // width; only header row 3 is shaded.
            ws.Range(iRow, 1, iRow + dt.Rows.Count, 24).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
            ws.Range(iRow, 1, iRow + dt.Rows.Count, 24).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

            ws.Range(iRow, 1, iRow, 24).Style.Fill.BackgroundColor = XLColor.SkyBlue;

            // 写Addressクラスの各アドレス一覧

            iRow = iRow + dt.Rows.Count + 2;

            // Legend columns 2 to Count-2 become headings in sheet column i+1, with underscores
            // replaced by spaces; the last legend column gets no heading.
            for (int i = 2; i < dt1.Columns.Count - 1; i++)
            {
                string strVal = dt1.Columns[i].ToString();
                ws.Cell(iRow, i + 1).Value = strVal.Replace("_", " ");
            }

            iRow++;
            iCol = 3;

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DataRow dr = dt1.Rows[i];
                ws.Cell(iRow + i, iCol).Value = dr[2].ToString();
                ws.Cell(iRow + i, iCol + 1).Value = dr[3].ToString();
                ws.Cell(iRow + i, iCol + 2).Value = dr[4].ToString();
                // Legend columns 5 and 8 are joined into one cell.
                ws.Cell(iRow + i, iCol + 3).Value = dr[5].ToString() + dr[8].ToString();
                ws.Cell(iRow + i, iCol + 4).Value = dr[6].ToString();
                ws.Cell(iRow + i, iCol + 5).Value = dr[7].ToString();

            }

            // Steps back to the legend header row so that the border and shading below include it.
            iRow--;

            ws.Range(iRow, iCol, iRow + dt1.Rows.Count, iCol + 5).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
            ws.Range(iRow, iCol, iRow + dt1.Rows.Count, iCol + 5).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
            ws.Range(iRow, iCol, iRow , iCol + 5).Style.Fill.BackgroundColor = XLColor.SkyBlue;

            // Sets column widths after all cells are written so that every value counts toward the
            // width.
            ws.ColumnsUsed().AdjustToContents();

            workbook.SaveAs(sExcelFile);
        }
    }


}
