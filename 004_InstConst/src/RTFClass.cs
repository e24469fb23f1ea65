/*
 * Turns report content into RTF text: a fixed header, color and font tables, text runs, bordered
 * table rows built from DataTable or DataView rows, and embedded pictures rescaled to a target
 * area. Plain strings are converted by writing them into a RichTextBox and cutting the body out of
 * the control's own Rtf output, so g_RichTxBox2 acts as a shared scratch buffer for make_FontTbl,
 * making_Table, make_TableText and every table builder. Cell text then passes through
 * get_StringText, which trims it with the gs_trgt markers, and add_textAlgin wraps it in a
 * formatting group. Finished fragments can be queued with SaveRtf, which appends them to a file
 * through StreamOut_Rtf whenever a count or size limit is crossed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Modure;

namespace Inst_Const
{
    /// <summary>
    /// All methods share the per-instance queue, its counters and the scratch box. Set textTarget
    /// before any method that converts text, because get_StringText, add_Bold and add_BoldItalic
    /// index gs_trgt[0] or gs_trgt[1]. Call make_FontTbl, or set RTF_Fonttbl, before making_Table
    /// so that the stored font table is not empty.
    /// </summary>
    class RTFClass
    {
        #region  領域
        /// <summary>
        /// Marker strings set through textTarget. Element 0 is removed by length from the start of
        /// converted text, and element 1 marks where converted text ends, so at least two entries
        /// are needed.
        /// </summary>
        string[] gs_trgt;
        /// <summary>
        /// Text loaded through Get_Language in the constructor; make_FontTbl renders it to obtain a
        /// font table that covers its characters.
        /// </summary>
        string gs_StdWord;
        /// <summary>
        /// Converted by ChneseWordCD into gs_ChinaCD.
        /// </summary>
        string gs_ChinaWord;
        /// <summary>
        /// Holds the converted RTF body of gs_ChinaWord after ChneseWordCD runs, and is null until
        /// then.
        /// </summary>
        string gs_ChinaCD;
        /// <summary>
        /// Matched against column names by Is_Refrigent, ignoring case and surrounding spaces;
        /// while it is null, no column is treated as a refrigerant column.
        /// </summary>
        List<string> g_RefrgList;          // 冷媒リスト。
        /// <summary>
        /// A complete {\fonttbl ...} group, braces included, which making_Table places right after
        /// RTF_Header.
        /// </summary>
        string gs_Fnttbl = "";
        /// <summary>
        /// Scratch box for text conversion: its Text and Rtf are overwritten on every conversion,
        /// so it must not hold content the caller still needs.
        /// </summary>
        RichTextBox g_RichTxBox2 = new RichTextBox();
        RichTextBox g_RichTxBox1 = new RichTextBox();
        RichTextBox g_RichTxBox3 = new RichTextBox();

        /// <summary>
        /// Used only for the Is_DxKit_Type check on the "@@@" column in the view-based table
        /// builders.
        /// </summary>
        CommonModule CM = new CommonModule();   // 2010/09/26

        /// <summary>
        /// Entries are written in insertion order, and either StreamOut_Rtf overload empties the
        /// list.
        /// </summary>
        List<string> gLst_rtf;        // メモリー溢れ対策のためRtf情報を蓄える領域。
        /// <summary>
        /// Number of entries queued since the last flush; SaveRtf flushes once it passes 150.
        /// </summary>
        long gl_rtfCntr;              // リスト内のレコード数をカウントする。
        /// <summary>
        /// Queued size in megabytes, counted in characters (length / 1024 / 1024) rather than in
        /// encoded bytes, and reset to 0 on each flush.
        /// </summary>
        double pd_ListCapa;           // リストの容量メーター    

        /// <summary>
        /// Zero selects the 80 MB flush limit in SaveRtf, and any other value selects 30 MB.
        /// </summary>
        int gi_event;                 // イベント設定をする。

        #endregion


        #region コンストラクター

        public RTFClass()
        {
            // Reads two strings through STC_GLB.mgo_Dba, so that global object must be ready
            // before an instance is created. The list starts with room for 512 entries, which is
            // above the 151 entries SaveRtf can queue before flushing, so it never needs to grow
            // while entries arrive through SaveRtf.
            gLst_rtf = new List<string>(512);
            gs_StdWord = STC_GLB.mgo_Dba.Get_Language(204);
            gs_ChinaWord = STC_GLB.mgo_Dba.Get_Language(122);
            gl_rtfCntr = 0;
            pd_ListCapa = 0;
        }
        #endregion

        #region メソッド編集

        /// <summary>
        /// テキスト用ボックス。
        /// </summary>
        public RichTextBox richtextbox1
        {
            set { g_RichTxBox1 = value; }
        }
        /// <summary>
        /// テーブル用ボックス。
        /// </summary>
        public RichTextBox richtextbox2
        {
            set { g_RichTxBox2 = value; }
        }

        /// <summary>
        /// 文字列の変換用ボックス。
        /// </summary>
        public RichTextBox richtextbox3
        {
            set { g_RichTxBox3 = value; }
        }

        /// <summary>
        /// 特殊文字コード。
        /// </summary>
        public string[] textTarget
        {
            set { gs_trgt = value; }
        }

        /// <summary>
        /// イベント設定時に指定する。
        /// </summary>
        public int EventMode
        {
            set { gi_event = value; }
        }

        /// <summary> RTFソース 先頭行 </summary>
        public string RTF_Header
        {
            get
            {
                // Opens an RTF document that uses the ANSI character set with code page 932 and
                // default font 0. The group is left open, so callers such as making_Table and
                // RTF_Text append the closing brace after the body.
                return "{\\rtf1\\ansi\\ansicpg932\\deff0\\deflang1033";
            }
        }

        /// <summary> フォント情報 </summary>
        public string RTF_Fonttbl
        {
            get { return gs_Fnttbl; }
            set { gs_Fnttbl = value; }
        }

        /// <summary> 色情報 </summary>
        public string RTF_Colortbl
        {
            get
            {
                // Entry 0 is empty (the automatic color) and is followed by 16 RGB entries, so
                // indices run from 1 to 16. Index 16 is the 192/192/192 gray that the table
                // builders reference with \clcbpat16 for shaded cells.
                return "{\\colortbl;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red0\\green255\\blue255;\\red0\\green255\\blue0;\\red255\\green0\\blue255;\\red255\\green0\\blue0;"
                        + "\\red255\\green255\\blue0;\\red255\\green255\\blue255;\\red0\\green0\\blue128;\\red0\\green128\\blue128;\\red0\\green128\\blue0;\\red128\\green0\\blue128;"
                        + "\\red128\\green0\\blue0;\\red128\\green128\\blue0;\\red128\\green128\\blue128;\\red192\\green192\\blue192;}";
            }
        }

        /// <summary>
        /// 冷媒リスト。
        /// </summary>
        public List<string> RefrigentList
        {
            set { g_RefrgList = value; }
        }

        public void ChneseWordCD(RichTextBox p_rtbx_Table)
        {
            // Requires gs_trgt to be set, because the conversion goes through get_StringText; the
            // Text and Rtf of p_rtbx_Table are overwritten.
            gs_ChinaCD =  get_StringText(gs_ChinaWord, p_rtbx_Table);
        }

        /// <summary> RTFヘッダー部分作成 ロゴ画像はなし</summary>
        /// <returns></returns>
        public string RTF_HeaderLogo()
        {
            // ロゴが設定されない場合はからの文字
            string ws_PathHeaderRtf = Path.Combine(Application.StartupPath, Utils._Header_Rtf);
            if (!File.Exists(ws_PathHeaderRtf))
                return "";

            // ヘッダーリッチテキストデーター
            string ws_LgText;
            // Reads the whole file with Encoding.GetEncoding(0), the default encoding, so the
            // header file must be saved in that encoding for non-ASCII text to come through.
            using (StreamReader sr = new StreamReader(ws_PathHeaderRtf, Encoding.GetEncoding(0)))
            {
                ws_LgText = sr.ReadToEnd();
            }

            // 左マージン
            int index = ws_LgText.IndexOf(@"\margl");
            // Only the first \margl is adjusted, and a match at position 0 is not handled because
            // the test is > 0.
            if (index > 0)
            {
                index += 6;
                string curr = "";
                // Collects the digits that follow the control word one character at a time, up to
                // 100. A sign or any other character stops the scan, so "\margl-10" leaves curr
                // empty and the text unchanged.
                for (int i = 0; i < 100; i++)
                {
                    if (!Utils.HasCharaMoji(ws_LgText.Substring(index + i, 1), "0-9")) break;
                    curr += ws_LgText.Substring(index + i, 1);
                }
                if (curr != "")
                {
                    // Splices out the old number: the head ends just before "\margl" (index − 6),
                    // and the tail starts after the digits. For example,
                    // "...\margl1800\margr1800..." becomes "...\margl576\margr1800...", where 576
                    // twips is 0.4 inch.
                    string ws_Hed = ws_LgText.Substring(0, index - 6);
                    string ws_Trail = ws_LgText.Substring(index + curr.Length);
                    ws_LgText = ws_Hed + @"\margl576" + ws_Trail;
                }
            }

            // 右マージン
            index = ws_LgText.IndexOf(@"\margr");
            // Applies the same replacement for the right margin to the already updated text, so
            // both margins end up at 576 twips.
            if (index > 0)
            {
                index += 6;
                string curr = "";
                for (int i = 0; i < 100; i++)
                {
                    if (!Utils.HasCharaMoji(ws_LgText.Substring(index + i, 1), "0-9")) break;
                    curr += ws_LgText.Substring(index + i, 1);
                }
                if (curr != "")
                {
                    string ws_Hed = ws_LgText.Substring(0, index - 6);
                    string ws_Trail = ws_LgText.Substring(index + curr.Length);
                    ws_LgText = ws_Hed + @"\margr576" + ws_Trail;
                }
            }

            return ws_LgText;
        }
        
        /// <summary> RTF改行 </summary>
        public string RTF_CrLf
        {
            // An empty paragraph in its own group; making_Table and RTF_Text place it after the
            // document's closing brace.
            get { return "{\\par }"; }
        }

        /// <summary> RTF改ページ </summary>
        public string RTF_Page
        {
            // A paragraph end followed by a page break, kept in one group.
            get { return "{\\par\\page }"; }
        }

        /// <summary> RTF改行 </summary>
        public string RTF_BlankLine
        {
            // Ends a paragraph in font 0 at 9 pt (\fs18 counts half-points) and switches to font 1
            // just before \par. It is not wrapped in a group, so the font change persists for the
            // text that follows.
            get { return "\\f0\\fs18  \\f1\\par"; }
        }

        /// <summary> RTF改行 </summary>
        public string RTF_BlankLine2
        {
            // Resets paragraph properties and sets language 1041 before the empty paragraph.
            get { return "\\pard\\lang1041 \\par"; }
        }

        /// <summary> RTF改行 </summary>
        public string RTF_BlankLine3
        {
            // Two paragraph marks, which leave one empty line after the current paragraph.
            get { return "\\par\\par"; }
        }

        /// <summary> RTFフォント情報作成 </summary>
        public void make_FontTbl()
        {
            // Clearing first makes the control emit RTF for gs_StdWord alone, so the extracted
            // font table lists only the fonts the control chose for that text. The body returned
            // through ws_trdt is discarded.
            g_RichTxBox2.LanguageOption = RichTextBoxLanguageOptions.AutoFontSizeAdjust;
            g_RichTxBox2.Clear();
            g_RichTxBox2.Text = gs_StdWord;
            string ws_strNG = g_RichTxBox2.Rtf;     // 確認用。
            string ws_trdt = "";
            gs_Fnttbl = get_Fonttbl(ws_strNG, out ws_trdt);
        }

        /// <summary> フォント情報テーブル情報から RTFテーブルを作成する。 </summary>
        /// <param name="pw_strX"></param>
        /// <param name="pw_Table"></param>
        /// <returns></returns>
        public string making_Table(String pw_strX, String pw_Table)
        {
            // Builds RTF_Header, then the stored font table, then the body of pw_strX as converted
            // by the control, a line break, pw_Table, the document's closing brace and RTF_CrLf.
            // The font table that get_Fonttbl returns for pw_strX is dropped, so fonts referenced
            // in the body are resolved against gs_Fnttbl.
            string ws_Strng = RTF_Header + RTF_Fonttbl;

            g_RichTxBox2.Text = pw_strX;
            string ws_trdt;
            get_Fonttbl(g_RichTxBox2.Rtf, out ws_trdt);

            ws_Strng += ws_trdt + "\r\n";
            ws_Strng += pw_Table;
            ws_Strng += "}";
            ws_Strng += RTF_CrLf;           // 追加30/01/15

            return ws_Strng;
        }

        /// <summary> 出力レコード数を確認する。</summary>
        public int ViewDataNos(DataTable pdtbl, string pw_Cndtn)
        {
            // RowFilter uses DataView expression syntax, and an empty condition counts every row.
            // Passing the same condition as RTF_Table gives the number of data rows it will write.
            DataView ldtView = new DataView(pdtbl);
            ldtView.RowFilter = pw_Cndtn;
            return ldtView.Count;
        }

        /// <summary> Table RTF 作成 </summary>
        /// <param name="pdtbl"></param>
        /// <param name="pw_Cndtn"></param>
        /// <param name="pw_Sort"></param>
        /// <param name="pw_Header"></param>
        /// <param name="pi_Lngth"></param>
        /// <param name="ws_ClmName"></param>
        /// <returns></returns>
        public string RTF_Table(DataTable pdtbl, string pw_Cndtn, string pw_Sort, string[] pw_Header, int[] pi_Lngth, string[] ws_ClmName)
        {
            // Left edge of every row in twips, written with \trleft.
            int li_Ldx = 200;
            DataView ldtView = new DataView(pdtbl);
            ldtView.RowFilter = pw_Cndtn;
            ldtView.Sort = pw_Sort;
            string ws_Strng = "";

            // The header row uses table borders 10 wide and cell borders 15 wide, shades each cell
            // with color 16, and writes the header texts centered and bold.
            if (pw_Header.Length > 0)
            {
                ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
                ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
                for (int j = 0; j < pi_Lngth.Length; j++)
                {
                    ws_Strng += @"\clbrdrt\brdrw15\brdrs \clbrdrl\brdrw15\brdrs \clbrdrb\brdrw15\brdrs \clbrdrr\brdrw15\brdrs \clcbpat16 ";
                    int li_x = 0;
                    // \cellx takes the right edge of each cell, so the widths are summed
                    // cumulatively. For example, pi_Lngth {1000, 500, 800} gives \cellx1000,
                    // \cellx1500 and \cellx2300. pi_Lngth sets the cell count, while pw_Header and
                    // ws_ClmName set how many \cell marks are written, so their lengths are
                    // expected to match.
                    for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                    ws_Strng += @"\cellx" + li_x.ToString();
                }

                ws_Strng += @"\pard\intbl ";
                for (int j = 0; j < pw_Header.Length; j++)
                {
                    string ws_trdt = pw_Header[j];
                    ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    ws_Strng += add_textAlgin(0, @"\fs18", ws_trdt + @"\cell ", 1);
                }
                ws_Strng += @"\row";
            }

            // One unshaded row definition is written here, and no \trowd is repeated between the
            // data rows that follow. If the view is empty, the string ends with this definition
            // and contains no data row.
            ws_Strng += @"\trowd\trleft" + li_Ldx.ToString();
            ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
            for (int j = 0; j < pi_Lngth.Length; j++)
            {
                ws_Strng += @"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs ";
                int li_x = 0;
                for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                ws_Strng += @"\cellx" + li_x.ToString();
            }

            for (int i = 0; i < ldtView.Count; i++)
            {
                // Only the first data row gets an explicit \intbl. Later rows keep
                // paragraph state from the row before.
                if (i == 0) ws_Strng += @"\intbl ";
                for (int j = 0; j < ws_ClmName.Length; j++)
                {
                    string ws_trdt = "";
                    int li_kd = -1;

                    // "@@@" is a placeholder column name: it produces an empty centered cell and
                    // skips the column lookup.
                    if (ws_ClmName[j] == "@@@")
                    {
                        ws_trdt = "";
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else
                    {
                        ws_trdt = ldtView[i][ws_ClmName[j]].ToString();
                        // Numeric values are centered (kind 0). Other text keeps kind −1, which
                        // add_textAlgin turns into left alignment. The numeric test runs on the
                        // raw value, before conversion.
                        if (STC_GLB.Isnumeric(ws_trdt)) li_kd = 0;

                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    }
                    ws_Strng += add_textAlgin(li_kd, @"\fs18", ws_trdt + @"\cell ", 0);
                }
                ws_Strng += @"\row";
            }
            return ws_Strng;
        }

        /// <summary> Table RTF 作成 (背景色:透明、黒)</summary>
        /// <param name="pdtbl"></param>
        /// <param name="pw_Cndtn"></param>
        /// <param name="pw_Sort"></param>
        /// <param name="pi_Lngth"></param>
        /// <param name="ws_ClmName"></param>
        /// <returns></returns>
        public string RTF_Table2(DataTable pdtbl, string pw_Cndtn, string pw_Sort, int[] pi_Lngth, string[] ws_ClmName)
        {
            // Builds a table with no header row. Even-index columns (0, 2, ...) are shaded gray
            // and written bold, and odd ones are plain. For example, four columns give shaded bold
            // cells 0 and 2 and plain cells 1 and 3.
            int li_Ldx = 200;
            DataView ldtView = new DataView(pdtbl);
            ldtView.RowFilter = pw_Cndtn;
            ldtView.Sort = pw_Sort;
            string ws_Strng = "";

            ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
            ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
            for (int j = 0; j < pi_Lngth.Length; j++)
            {
                ws_Strng += @"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs ";
                if (j % 2 == 0) ws_Strng += @"\clcbpat16";

                int li_x = 0;
                for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                ws_Strng += @"\cellx" + li_x.ToString();
            }

            for (int i = 0; i < ldtView.Count; i++)
            {
                // Unlike RTF_Table, every data row starts with its own \intbl.
                ws_Strng += @"\intbl ";
                for (int j = 0; j < ws_ClmName.Length; j++)
                {
                    string ws_trdt = "";
                    int li_kd = -1;

                    if (ws_ClmName[j] == "@@@")
                    {
                        ws_trdt = "";
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else
                    {
                        ws_trdt = ldtView[i][ws_ClmName[j]].ToString();
                        if (STC_GLB.Isnumeric(ws_trdt)) li_kd = 0;

                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    }
                    int li_bld = 0;

                    if (j % 2 == 0) li_bld = 1;

                    ws_Strng += add_textAlgin(li_kd, @"\fs18", ws_trdt + @"\cell ", li_bld);
                }
                ws_Strng += @"\row";
            }
            return ws_Strng;
        }

        /// <summary> Table RTF 作成 </summary>
        /// <returns></returns>
        public string RTF_Table_View(DataView wdtView, string[] pw_Header, int[] pi_Lngth, string[] ws_ClmName)
        {
            int li_Ldx = 200;
            string ws_Strng = "";

            // Uses the same header layout as RTF_Table, except that any "@@@" still present in a
            // header text after conversion becomes \par, which breaks the line inside the header
            // cell.
            if (pw_Header.Length > 0)
            {
                ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
                ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
                for (int j = 0; j < pi_Lngth.Length; j++)
                {
                    ws_Strng += @"\clbrdrt\brdrw15\brdrs \clbrdrl\brdrw15\brdrs \clbrdrb\brdrw15\brdrs \clbrdrr\brdrw15\brdrs \clcbpat16 ";
                    int li_x = 0;
                    for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                    ws_Strng += @"\cellx" + li_x.ToString();
                }

                ws_Strng += @"\pard\intbl ";
                for (int j = 0; j < pw_Header.Length; j++)
                {
                    string ws_trdt = pw_Header[j];
                    ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    ws_trdt = ws_trdt.Replace("@@@", @"\par");
                    ws_Strng += add_textAlgin(0, @"\fs18", ws_trdt + @"\cell ", 1);
                }
                ws_Strng += @"\row";
            }

            ws_Strng += @"\trowd\trleft" + li_Ldx.ToString();
            ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
            for (int j = 0; j < pi_Lngth.Length; j++)
            {
                ws_Strng += @"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs ";
                int li_x = 0;
                for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                ws_Strng += @"\cellx" + li_x.ToString();
            }

            // The data-row definition is followed by \pard\intbl once, and then each row adds its
            // own \intbl.
            ws_Strng += @"\pard\intbl ";
            for (int i = 0; i < wdtView.Count; i++)
            {
                ws_Strng += @"\intbl ";
                for (int j = 0; j < ws_ClmName.Length; j++)
                {
                    string ws_trdt = "";
                    int li_kd = -1;

                    // 吹出口形状図
                    if (ws_ClmName[j] == "@@@")
                    {
                        // Reads INDR_Type and INDR_Model from the row and queries the indoor spec
                        // table, so both columns must exist in the view whenever "@@@" is
                        // requested; the cell is centered.
                        ws_trdt = "";
                        ImageClass IgC = new ImageClass();
                        if (!CM.Is_DxKit_Type(wdtView[i]["INDR_Type"].ToString()) &&
                            (STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, wdtView[i]["INDR_Model"].ToString())).Rows.Count <= 0))
                        {
                            ws_trdt = "";
                        }
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else if (ws_ClmName[j] == "@@@1")
                    {
                        // "@@@1" reads Conpo_No and, when it is "0", Pict_FileName, so the view
                        // needs these columns; the cell is centered.
                        ws_trdt = "";
                        if (wdtView[i]["Conpo_No"].ToString() == "0")
                        {
                            ImageClass IgC = new ImageClass();
                            if (wdtView[i]["Pict_FileName"].ToString() == "") ws_trdt = "";
                        }
                        else
                        {
                            ws_trdt = "";
                        }
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else if (ws_ClmName[j] == "@@@2")
                    {
                        // 風量xl/s〔風量xm3〕 / 静圧yPa
                        ws_trdt = wdtView[i]["xAirFlow"].ToString();
                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                        // The first "/" in the converted text is replaced by RTF_CrLf, which puts
                        // the two values on separate lines, so "A/B" becomes "A{\par }B". A slash
                        // at index 0 is left alone because the test is > 0. A non-empty xAirFlow_H
                        // is added as a further line, and this cell keeps left alignment.
                        int li_pos = ws_trdt.IndexOf("/");
                        if (li_pos > 0)
                        {
                            ws_trdt = ws_trdt.Substring(0, li_pos) + this.RTF_CrLf + ws_trdt.Substring(li_pos + 1);
                        }
                        string ws_H_trdt = wdtView[i]["xAirFlow_H"].ToString();
                        if (ws_H_trdt != "")
                        {
                            ws_H_trdt = Convert_StringItem(ws_H_trdt, g_RichTxBox2);
                            ws_trdt = ws_trdt + this.RTF_CrLf + ws_H_trdt;
                        }
                    }
                    else if (ws_ClmName[j] == "@@@3")
                    {
                        // 風速
                        ws_trdt = wdtView[i]["xSp"].ToString();
                        // An empty xSp gives an empty cell and skips the pressure line. The
                        // pressure is appended on a new line only when INDR_Type, converted by
                        // Cnvrt_int, is below 30000.
                        if (ws_trdt != "")
                        {
                            ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                            // 静圧
                            if (STC_GLB.Cnvrt_int(0, wdtView[i]["INDR_Type"].ToString()) < 30000)
                            {
                                string ws_SP_trdt = wdtView[i]["xPressure"].ToString();
                                ws_SP_trdt = Convert_StringItem(ws_SP_trdt, g_RichTxBox2);
                                ws_trdt = ws_trdt + this.RTF_CrLf + ws_SP_trdt;
                            }
                        }
                    }
                    else
                    {
                        // Any other name is a real column, which is read and aligned as in
                        // RTF_Table.
                        ws_trdt = wdtView[i][ws_ClmName[j]].ToString();
                        if (STC_GLB.Isnumeric(ws_trdt)) li_kd = 0;

                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    }
                    ws_Strng += add_textAlgin(li_kd, @"\fs18", ws_trdt + @"\cell ", 0);
                }
                ws_Strng += @"\row";
            }

            return ws_Strng;
        }

        /// <summary> Table RTF 作成 </summary>
        /// <returns></returns>
        public string RTF_Table_ViewPipe(DataView wdtView, string[] pw_Header, int[] pi_Lngth, string[] ws_ClmName)
        {
            int li_Ldx = 200;
            string ws_Strng = "";

            if (pw_Header.Length > 0)
            {
                ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
                ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
                for (int j = 0; j < pi_Lngth.Length; j++)
                {
                    ws_Strng += @"\clbrdrt\brdrw15\brdrs \clbrdrl\brdrw15\brdrs \clbrdrb\brdrw15\brdrs \clbrdrr\brdrw15\brdrs \clcbpat16 ";
                    int li_x = 0;
                    for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                    ws_Strng += @"\cellx" + li_x.ToString();
                }

                ws_Strng += @"\pard\intbl ";
                for (int j = 0; j < pw_Header.Length; j++)
                {
                    string ws_trdt = pw_Header[j];
                    ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    ws_trdt = ws_trdt.Replace("@@@", @"\par");
                    ws_Strng += add_textAlgin(0, @"\fs18", ws_trdt + @"\cell ", 1);
                }
                ws_Strng += @"\row";
            }


            ws_Strng += @"\trowd\trleft" + li_Ldx.ToString();
            ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
            for (int j = 0; j < pi_Lngth.Length; j++)
            {
                ws_Strng += @"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs ";
                int li_x = 0;
                for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                ws_Strng += @"\cellx" + li_x.ToString();
            }

            ws_Strng += @"\pard\intbl ";


            // Writes data rows like the default branch of RTF_Table_View, with no placeholder
            // columns.
            UnitConversion Uc = new UnitConversion();

            for (int i = 0; i < wdtView.Count; i++)
            {
                ws_Strng += @"\intbl ";
                for (int j = 0; j < ws_ClmName.Length; j++)
                {
                    string ws_trdt = "";
                    int li_kd = -1;

                    {
                        ws_trdt = wdtView[i][ws_ClmName[j]].ToString();
                        // For numeric values in columns listed in RefrigentList, the number is
                        // parsed with Cnvrt_Double and replaced by the text from
                        // UnitConversion.CnvertActWeight before conversion. Non-numeric values in
                        // those columns are written unchanged.
                        if (STC_GLB.Isnumeric(ws_trdt))
                        {
                            li_kd = 0;

                            // 冷媒選択。
                            if (Is_Refrigent(ws_ClmName[j])) ws_trdt = Uc.CnvertActWeight(STC_GLB.Cnvrt_Double(ws_trdt));
                        }

                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    }
                    ws_Strng += add_textAlgin(li_kd, @"\fs18", ws_trdt + @"\cell ", 0);
                }
                ws_Strng += @"\row";
            }
            return ws_Strng;
        }


        /// <summary> Table RTF 作成（行ごとのリスト） </summary>
        /// <returns></returns>
        public List<string> Large_RTF_Table_View(DataView wdtView, string[] pw_Header, int[] pi_Lngth, string[] ws_ClmName)
        {
            // Builds the same table as RTF_Table_View but returns it in pieces. Element 0 holds
            // the header row, the data-row definition and \pard\intbl, and each later element
            // holds exactly one data row. An empty view gives a one-element list. The pieces can
            // be handed to SaveRtf one at a time, so no single string has to hold the whole table.
            int li_Ldx = 200;
            string ws_Strng = "";
            List<string> ws_LigRtf = new List<string>(1024); 

            if (pw_Header.Length > 0)
            {
                ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
                ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
                for (int j = 0; j < pi_Lngth.Length; j++)
                {
                    ws_Strng += @"\clbrdrt\brdrw15\brdrs \clbrdrl\brdrw15\brdrs \clbrdrb\brdrw15\brdrs \clbrdrr\brdrw15\brdrs \clcbpat16 ";
                    int li_x = 0;
                    for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                    ws_Strng += @"\cellx" + li_x.ToString();
                }

                ws_Strng += @"\pard\intbl ";
                for (int j = 0; j < pw_Header.Length; j++)
                {
                    string ws_trdt = pw_Header[j];
                    ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    ws_trdt = ws_trdt.Replace("@@@", @"\par");
                    ws_Strng += add_textAlgin(0, @"\fs18", ws_trdt + @"\cell ", 1);
                }
                ws_Strng += @"\row";
            }

            ws_Strng += @"\trowd\trleft" + li_Ldx.ToString();
            ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";
            for (int j = 0; j < pi_Lngth.Length; j++)
            {
                ws_Strng += @"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs ";
                int li_x = 0;
                for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                ws_Strng += @"\cellx" + li_x.ToString();
            }

            ws_Strng += @"\pard\intbl ";
            ws_LigRtf.Add(ws_Strng);

            for (int i = 0; i < wdtView.Count; i++)
            {
                // Each row starts a fresh string, so its list element contains only that row.
                ws_Strng = @"\intbl ";
                for (int j = 0; j < ws_ClmName.Length; j++)
                {
                    string ws_trdt = "";
                    int li_kd = -1;

                    if (ws_ClmName[j] == "@@@")
                    {
                        ws_trdt = "";
                        ImageClass IgC = new ImageClass();
                        if (!CM.Is_DxKit_Type(wdtView[i]["INDR_Type"].ToString()) &&
                            (STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, wdtView[i]["INDR_Model"].ToString())).Rows.Count <= 0))
                        {
                            ws_trdt = "";
                        }
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else if (ws_ClmName[j] == "@@@1")
                    {
                        ws_trdt = "";
                        if (wdtView[i]["Conpo_No"].ToString() == "0")
                        {
                            ImageClass IgC = new ImageClass();
                            if (wdtView[i]["Pict_FileName"].ToString() == "") ws_trdt = "";
                        }
                        else
                        {
                            ws_trdt = "";
                        }
                        li_kd = 0;      // 中央揃えで変換。
                    }
                    else if (ws_ClmName[j] == "@@@2")
                    {
                        // 風量xl/s〔風量xm3〕 / 静圧yPa
                        ws_trdt = wdtView[i]["xAirFlow"].ToString();
                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                        int li_pos = ws_trdt.IndexOf("/");
                        if (li_pos > 0)
                        {
                            ws_trdt = ws_trdt.Substring(0, li_pos) + this.RTF_CrLf + ws_trdt.Substring(li_pos + 1);
                        }
                        string ws_H_trdt = wdtView[i]["xAirFlow_H"].ToString();
                        if (ws_H_trdt != "")
                        {
                            ws_H_trdt = Convert_StringItem(ws_H_trdt, g_RichTxBox2);
                            ws_trdt = ws_trdt + this.RTF_CrLf + ws_H_trdt;
                        }
                    }
                    else if (ws_ClmName[j] == "@@@3")
                    {
                        // 風速
                        ws_trdt = wdtView[i]["xSp"].ToString();
                        if (ws_trdt != "")
                        {
                            ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                            // 静圧
                            if (STC_GLB.Cnvrt_int(0, wdtView[i]["INDR_Type"].ToString()) < 30000)
                            {
                                string ws_SP_trdt = wdtView[i]["xPressure"].ToString();
                                ws_SP_trdt = Convert_StringItem(ws_SP_trdt, g_RichTxBox2);
                                ws_trdt = ws_trdt + this.RTF_CrLf + ws_SP_trdt;
                            }
                        }
                    }
                    else
                    {
                        ws_trdt = wdtView[i][ws_ClmName[j]].ToString();
                        if (STC_GLB.Isnumeric(ws_trdt)) li_kd = 0;

                        ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    }
                    ws_Strng += add_textAlgin(li_kd, @"\fs18", ws_trdt + @"\cell ", 0);
                }
                ws_Strng += @"\row";
                ws_LigRtf.Add(ws_Strng);

            }
            return ws_LigRtf;
        }


        /// <summary> 冷媒用。 </summary>
        /// <returns></returns>
        public string RTF_Table_Refrigerant(string[] pw_Data, int[] pi_Lngth)
        {
            // Builds a one-row table from pw_Data in which even-index columns are shaded and every
            // cell is bold and centered. An empty pw_Data returns an empty string with no row
            // definition.
            int li_Ldx = 200;
            string ws_Strng = "";

            if (pw_Data.Length > 0)
            {
                ws_Strng = @"\trowd\trleft" + li_Ldx.ToString();
                ws_Strng += @"\trbrdrt\brdrs\brdrw10 \trbrdrl\brdrs\brdrw10 \trbrdrb\brdrs\brdrw10 \trbrdrr\brdrs\brdrw10 ";

                for (int j = 0; j < pi_Lngth.Length; j++)
                {
                    ws_Strng += @"\clbrdrt\brdrw15\brdrs \clbrdrl\brdrw15\brdrs \clbrdrb\brdrw15\brdrs \clbrdrr\brdrw15\brdrs ";
                    if (j % 2 == 0) ws_Strng += " \\clcbpat16 ";
                    int li_x = 0;
                    for (int k = 0; k <= j; k++) li_x += pi_Lngth[k];
                    ws_Strng += @"\cellx" + li_x.ToString();
                }

                ws_Strng += @"\pard\intbl ";
                for (int j = 0; j < pw_Data.Length; j++)
                {
                    string ws_trdt = pw_Data[j];
                    ws_trdt = Convert_StringItem(ws_trdt, g_RichTxBox2);
                    ws_trdt = ws_trdt.Replace("@@@", @"\par");
                    ws_Strng += add_textAlgin(0, @"\fs18", ws_trdt + @"\cell ", 1);
                }
                ws_Strng += @"\row";
            }

            return ws_Strng;
        }
        /// <summary> フォント情報テーブル情報から RTFテキストを作成する。 </summary>
        /// <param name="ps_Rft"></param>
        /// <returns></returns>
        public string RTF_Text(String ps_Rft)
        {
            // If ps_Rft has no {\fonttbl group, both parts are empty and the result is just
            // RTF_Header, "}" and RTF_CrLf.
            string ws_strTrgt = "";
            string ws_trdt = get_Fonttbl(ps_Rft, out ws_strTrgt);

            string ws_Strng = RTF_Header;
            ws_Strng += ws_trdt;                // フォント情報。             
            ws_Strng += ws_strTrgt;             // テキスト情報。
            ws_Strng += "}";
            ws_Strng += RTF_CrLf;               // 追加30/01/15

            return ws_Strng;
        }

        /// <summary> { で始まる文字列を取り出す。 </summary>
        /// <param name="ps_Val"></param>
        /// <returns>{ で始まる文字列</returns>
        private string Remove_Rtf(string ps_Val)
        {
            // Returns the text from the start of the font table up to, but not including, the last
            // "}" of ps_Val, which drops the document's closing brace. ps_Val must contain
            // "{\fonttbl".
            string trgt = "{\\fonttbl";

            int index = ps_Val.IndexOf(trgt);
            string s = ps_Val.Remove(0, index);
            index = s.LastIndexOf("}");
            return s.Remove(index);
        }


        /// <summary> フォント情報を取得。 </summary>
        /// <param name="ps_Val">リッチテキストボックスリネックス形式文字列</param>
        /// <param name="ps_strng">出力切断文字列</param>
        /// <returns>フォント情報</returns>
        public string get_Fonttbl(string ps_Val, out string ps_strng)
        {

            // The out value starts empty, so every early return leaves it defined.
            ps_strng = "";

            string trgt = "{\\fonttbl";

            int index = ps_Val.IndexOf(trgt);
            if (index < 0) return "";
            string s = ps_Val.Remove(0, index);

            // Scans brace depth from the opening brace of the font table, and the first position
            // where depth returns to 0 is its closing brace. For example, "{\fonttbl{\f0 X;}}..."
            // goes 1, 2, 1, 0 and stops at the second "}". An unbalanced table leaves fillend at
            // −1, and both results are empty.
            int filldepth = 0;
            int fillend = -1;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '{') filldepth++;
                else if (s[i] == '}') filldepth--;

                if (filldepth == 0)
                {
                    fillend = i;
                    break;
                }
            }

            string currtbl = "";
            if (fillend < 0)
            {
                currtbl = "";
                ps_strng = "";
            }
            else
            {
                // The table keeps its closing brace. The body is cut from fillend rather than
                // fillend + 1, but the search for "\f0\" below discards that leading brace.
                currtbl = s.Substring(0, fillend + 1);
                ps_strng = s.Remove(0, fillend);    // テキスト情報。
                trgt = "\\f0\\";
                // The body starts at the first "\f0\" (font 0 followed by another control word),
                // and is empty if there is none. It then ends at the last "\par", which is put
                // back, so text after the final paragraph mark, including the document's closing
                // brace, is dropped.
                int ldx = ps_strng.IndexOf(trgt);
                if (ldx < 0)
                {
                    ps_strng = "";
                }
                else
                {
                    ps_strng = ps_strng.Remove(0, ldx);
                    trgt = "\\par";
                    ldx = ps_strng.LastIndexOf(trgt);       // 文字列の最後。
                    if (ldx >= 0) ps_strng = ps_strng.Remove(ldx) + trgt;
                }
            }

            return currtbl;
        }

        /// <summary> RTF画像領域取得 </summary>
        /// <param name="pi_Kind">印刷区分1:チャートのみ</param>
        /// <param name="p_rtbx"></param>
        /// <param name="p_bitmap"></param>
        /// <returns></returns>
        public List<string> GetGraphic_Large(int pi_Kind, RichTextBox p_rtbx, Bitmap p_bitmap)
        {            
            

            // Target area for the picture: kind 0 uses 750 × 742 and any other kind 750 × 810,
            // compared with the bitmap's pixel size in Calc_SizeReduction.
            double psd_Width = 0;
            double psd_Height = 0;

            psd_Width = 750;
            psd_Height = 742;
            if (pi_Kind != 0) psd_Height = 810;

            #region 画像領域取得。
            int pi_Red = Calc_SizeReduction(p_bitmap, psd_Width, psd_Height);

            StringBuilder sb = new StringBuilder();

            // The box is cleared after its Rtf is copied, so the caller's RichTextBox is empty on
            // return.
            sb.Append(p_rtbx.Rtf);
            p_rtbx.Clear();

            // Splits the RTF into pieces of length/100 characters, with the loop running at most
            // 110 times. For example, 1005 characters give 100 pieces of 10 and a 101st piece of
            // 5, and merging the last two below leaves 100. A length of 1050 gives 105 pieces of
            // 10, merged to 104.
            int ldi_MaxByte = 100;           // 文字振り分けは１００分割。              
            int li_len = sb.Length;
            List<string> ws_List = new List<string>(128);
            int li_intv = li_len / ldi_MaxByte;
            for (int i = 0; i < ldi_MaxByte + 10; i++)
            {
                int li_Sp1 = i * li_intv;
                if (li_Sp1 >= li_len) break;
                int li_Val2 = li_intv;
                if ((li_intv) > (li_len - li_Sp1)) li_Val2 = li_len - li_Sp1;
                ws_List.Add(sb.ToString(li_Sp1, li_Val2));
            }
            // Needs at least two pieces; the short remainder is folded into the piece before it.
            ws_List[ws_List.Count - 2] = ws_List[ws_List.Count - 2] + ws_List[ws_List.Count - 1];
            ws_List.RemoveAt(ws_List.Count - 1);

            // Only the first piece is searched for the picture header and for \picwgoal/\pichgoal,
            // so trimming and resizing happen only when these lie within it. If the header is not
            // found there, the list is returned untrimmed, whereas GetGraphic returns an empty
            // string.
            int li_kn = ws_List[0].IndexOf(@"{\pict\");
            if (li_kn != -1)
            {
                ws_List[0] = ws_List[0].Remove(0, li_kn);           // 図形情報だけを取り出す。

                #region 画像を拡大縮小する。
                if (pi_Red > 0 && pi_Red < 100)
                {
                    string ls_Chk = @"\pichgoal";               // 検査文字列。
                    li_kn = ws_List[0].IndexOf(ls_Chk);
                    if (li_kn != -1)
                    {
                        // Only the first 200 characters are scanned for the end of the \pichgoal
                        // number.
                        string ws_keta = ws_List[0].Substring(0, 200);
                        int li_POs = get_IndexofStrInt(ls_Chk, ws_keta);
                        if (li_POs >= 0)
                        {
                            li_kn = ws_List[0].IndexOf(@"\picwgoal");
                            if (li_kn != -1)
                            {
                                // Pixels are converted to twips at 96 pixels per inch (1440 twips
                                // per inch) and then scaled by the percentage. For example, a 1500
                                // × 1000 bitmap in a 750 × 810 area gives 50%, so 22500 × 15000
                                // twips become \picwgoal11250\pichgoal7500.
                                int li_Hotl = (int)(Math.Round(p_bitmap.Width / 96d * 1440)) / 1;           // 印刷width
                                int li_Votl = (int)(Math.Round(p_bitmap.Height / 96d * 1440)) / 1;           // 印刷height

                                // 印刷サイズ
                                li_Hotl = Convert.ToInt32((double)li_Hotl * pi_Red / 100);           // 印刷width
                                li_Votl = Convert.ToInt32((double)li_Votl * pi_Red / 100);           // 印刷height

                                string ws_Val2 = @"\picwgoal" + li_Hotl.ToString() + @"\pichgoal" + li_Votl.ToString();

                                // Everything from \picwgoal up to the end of the \pichgoal number
                                // is replaced, which assumes \picwgoal comes before \pichgoal.
                                ws_List[0] = ws_List[0].Substring(0, li_kn) + ws_Val2 + ws_List[0].Substring(li_POs);     // 印刷サイズを変えた図形情報。
                            }
                        }
                    }
                }
                #endregion

                // Removes the last "}", the document's closing brace, and then turns a trailing
                // "\par" plus CRLF into a bare CRLF, dropping the paragraph mark after the
                // picture.
                int ws_ldx = ws_List.Count - 1;
                int li_pos = ws_List[ws_ldx].LastIndexOf('}');
                if (li_pos != -1) ws_List[ws_ldx] = ws_List[ws_ldx].Remove(li_pos);   // 最終の}を削除。

                li_pos = ws_List[ws_ldx].LastIndexOf(@"\par");     // 追加18/08/26
                if (li_pos != -1)
                {
                    if (ws_List[ws_ldx].Substring(li_pos) == @"\par" + "\r\n") ws_List[ws_ldx] = ws_List[ws_ldx].Substring(0, li_pos) + "\r\n";
                }
            }
            #endregion
            return ws_List;
        }

        /// <summary> RTF画像領域取得 </summary>
        /// <param name="pi_Kind">印刷区分1:チャートのみ</param>
        /// <param name="p_rtbx"></param>
        /// <param name="p_bitmap"></param>
        /// <returns></returns>
        public string GetGraphic(int pi_Kind, RichTextBox p_rtbx, Bitmap p_bitmap)
        {
            double psd_Width = 0;
            double psd_Height = 0;

            // Area sizes by kind are 57 × 22.5 for kind 1, 80 × 48 for kind 2 and 750 × 810 for
            // any other kind. For example, a 570 × 225 bitmap with kind 1 gives ratios of 0.1 both
            // ways, so 10%.
            psd_Width = 750;
            psd_Height = 810;
            if (pi_Kind == 1) { psd_Width = 57; psd_Height = 22.5; }
            // 通常印刷は用紙が変わるため、通常印刷に極力合せる。(051028)
            else if (pi_Kind == 2) { psd_Width = 80; psd_Height = 48; }

            #region 画像領域取得。
            int pi_Red = Calc_SizeReduction(p_bitmap, psd_Width, psd_Height);

            string ws_Val = p_rtbx.Rtf;
            p_rtbx.Clear();

            // With no picture header the result is the empty string. Otherwise everything before
            // "{\pict\" is dropped, and the same resize and trailing cleanup as in
            // GetGraphic_Large apply to the whole string.
            int li_kn = ws_Val.IndexOf(@"{\pict\");
            if (li_kn != -1)
            {
                ws_Val = ws_Val.Remove(0, li_kn);                   // 図形情報だけを取り出す。

                #region 画像を拡大縮小する。
                if (pi_Red > 0 && pi_Red < 100)
                {
                    string ls_Chk = @"\pichgoal";               // 検査文字列。
                    li_kn = ws_Val.IndexOf(ls_Chk);
                    if (li_kn != -1)
                    {
                        // Uses the same 200-character window for the \pichgoal number.
                        string ws_keta = ws_Val.Substring(0, 200);
                        int li_POs = get_IndexofStrInt(ls_Chk, ws_keta);
                        if (li_POs >= 0)
                        {
                            li_kn = ws_Val.IndexOf(@"\picwgoal");
                            if (li_kn != -1)
                            {
                                int li_Hotl = (int)(Math.Round(p_bitmap.Width / 96d * 1440)) / 1;           // 印刷width
                                int li_Votl = (int)(Math.Round(p_bitmap.Height / 96d * 1440)) / 1;           // 印刷height

                                // 印刷サイズ
                                li_Hotl = Convert.ToInt32((double)li_Hotl * pi_Red / 100);           // 印刷width
                                li_Votl = Convert.ToInt32((double)li_Votl * pi_Red / 100);           // 印刷height

                                string ws_Val2 = @"\picwgoal" + li_Hotl.ToString() + @"\pichgoal" + li_Votl.ToString();

                                ws_Val = ws_Val.Substring(0, li_kn) + ws_Val2 + ws_Val.Substring(li_POs);     // 印刷サイズを変えた図形情報。
                            }
                        }
                    }
                }
                #endregion

                int ldx = ws_Val.LastIndexOf('}');
                if (ldx != -1) ws_Val = ws_Val.Remove(ldx);   // 最終の}

                ldx = ws_Val.LastIndexOf(@"\par");     // 追加18/08/26
                if (ldx != -1)
                {
                    if (ws_Val.Substring(ldx) == @"\par" + "\r\n") ws_Val = ws_Val.Substring(0, ldx) + "\r\n";
                }
            }
            else
                ws_Val = "";
            #endregion
            return ws_Val;
        }


        /// <summary> 画像の縮小率を計算する。</summary>
        /// <param name="p_Bitmap">画像</param>
        /// <param name="psd_Width">掲載領域幅</param>
        /// <param name="psd_Height">掲載領域高さ</param>
        /// <returns>縮小率</returns>
        private int Calc_SizeReduction(Bitmap p_Bitmap, double psd_Width, double psd_Height)
        {
            // 0～100%の出力する。
            double pi_Red = 0;

            // Each ratio is area / pixels, clamped to 1 so that pictures are never enlarged, and
            // the smaller ratio wins so the picture fits both ways. For example, 1500 × 1000 in
            // 750 × 810 gives 0.5 and 0.81, hence 50. A bitmap that fits within the area on both
            // sides returns 100. Very large bitmaps can round to 0, and callers resize only for
            // values strictly between 0 and 100.
            double psd_w = psd_Width / p_Bitmap.Width;
            double psd_h = psd_Height / p_Bitmap.Height;

            if (psd_w > 1)
                psd_w = 1;
            if (psd_h > 1)
                psd_h = 1;
            if (psd_w == 1 && psd_w == psd_h) return 100;

            pi_Red = psd_w;
            if (psd_h < psd_w) pi_Red = psd_h;

            pi_Red = Utils.RoundNumber(pi_Red * 100, 0);
             
            return (int)pi_Red;
        }


        /// <summary> 左から指定文字を後の数値を取得する。</summary>
        /// <param name="ps_sel">指定文字</param>
        /// <param name="ps_Val">文字情報</param>
        /// <returns>見つけた位置情報</returns>
        private int get_IndexofStrInt(string ps_sel, string ps_Val)
        {
            int li_Pos = -1;
            // Finds ps_sel, walks over the following characters while they are digits or '-', and
            // returns the absolute index of the first other character. For example, in
            // "\picw100\pichgoal2400\picscalex" with "\pichgoal", the number starts at 17 and the
            // result is 21, the start of "\picscalex". If ps_sel is missing, or the number runs to
            // the end of ps_Val, the result is −1.
            int li_ldx = ps_Val.IndexOf(ps_sel);
            if (li_ldx != -1)
            {
                string ws_Val = ps_Val.Substring(li_ldx + ps_sel.Length);

                int li_crt = -1;
                for (int i = 0; i < ws_Val.Length; i++)
                {
                    if ((ws_Val.Substring(i, 1) != "-" && !STC_GLB.Isnumeric(ws_Val.Substring(i, 1))))
                    {
                        li_crt = i;
                        break;
                    }
                }

                if (li_crt >= 0)
                    li_Pos = (li_ldx + ps_sel.Length) + li_crt;
            }
            return li_Pos;
        }

        /// <summary> テーブル用テキスト変換</summary>
        /// <param name="pw_strX"></param>
        /// <returns></returns>
        public string make_TableText(string pw_strX)
        {
            // Returns only the body produced by get_Fonttbl, without the gs_trgt trimming that
            // get_StringText does, and overwrites g_RichTxBox2.
            g_RichTxBox2.Text = pw_strX;
            string ws_trdt;
            get_Fonttbl(g_RichTxBox2.Rtf, out ws_trdt);

            return ws_trdt;
        }

        #region リスト情報。
        /// <summary> Listにテキスト情報を蓄える。 </summary>
        /// <param name="ws_Tx"></param>
        public void SaveRtf(string ws_Tx, string ps_FlName, Boolean pb_Flg)
        {
            try
            {
                // Each call queues one fragment and may flush the whole queue to ps_FlName.
                // Entries that stay under the limits remain in memory, so a final StreamOut_Rtf
                // call is needed to write the remainder.
                gLst_rtf.Add(ws_Tx);
                gl_rtfCntr++;
                // For example, with EventMode non-zero and fragments of 524288 characters (0.5 MB
                // each), the 61st call brings the total to 30.5 and flushes. With EventMode 0 the
                // size limit is 80, but the count limit flushes first, on the 151st call at 75.5.
                pd_ListCapa += ws_Tx.Length / 1024d / 1024d;

                // メモリー溢れを防ぐため、150リクエストを超えたら、ファイル出力。
                if (gl_rtfCntr > 150)
                {
                    StreamOut_Rtf(ps_FlName);
                }
                else
                {
                    // キャパ制御30Mバイト
                    if (gi_event != 0)
                    {
                        if (pd_ListCapa > 30)
                        {
                            StreamOut_Rtf(ps_FlName);
                        }
                    }
                    else
                    {
                        // 通常ペレフトMAX100Mバイトまでしか無理
                        if (pd_ListCapa > 80)
                        {
                            StreamOut_Rtf(ps_FlName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Logs the list capacity and rethrows with throw;, so the original exception and
                // stack trace reach the caller.
                Console.WriteLine("Outof memori Capa:{0}", gLst_rtf.Capacity);
                throw;
            }
        }


        /// <summary> rtf情報を工程ストリームでファイル出力する。 </summary>
        public void StreamOut_Rtf(string ps_FlName)
        {
            // フォント情報を確認する。
            using (StreamWriter sw = new StreamWriter(ps_FlName, true, Encoding.GetEncoding(0)))
            {
                // Appends to ps_FlName (second argument true) with the default encoding, so
                // repeated flushes build one file in call order. The finally block empties the
                // queue and resets both counters even if a write throws, so queued fragments are
                // dropped on failure.
                try
                {
                    foreach (string a in gLst_rtf)
                    {
                        sw.Write(a);
                    }
                }
                finally
                {
                    sw.Close();
                    sw.Dispose();
                    gLst_rtf.Clear();
                    gl_rtfCntr = 0;
                    pd_ListCapa = 0;
                }
            }
        }

        /// <summary> rtf情報を工程ストリームでファイル出力する。 </summary>
        public void StreamOut_Rtf(string ps_FlName, List<string> ps_List)
        {
            // フォント情報を確認する。
            using (StreamWriter sw = new StreamWriter(ps_FlName, true, Encoding.GetEncoding(0)))
            {
                try
                {
                    // Writes ps_List instead of the queue but still clears gLst_rtf and resets the
                    // counters, so fragments queued by SaveRtf and not yet flushed are discarded
                    // without being written.
                    foreach (string a in ps_List)
                    {
                        sw.Write(a);
                    }
                }
                finally
                {
                    sw.Close();
                    sw.Dispose();
                    gLst_rtf.Clear();
                    gl_rtfCntr = 0;
                    pd_ListCapa = 0;
                }
            }
        }
        #endregion

        /// <summary>整数列を中央に持ってくる。 </summary>
        /// <param name="ps_Table"></param>
        /// <returns></returns>
        public string set_TableIntAlignCenter(string ps_Table)
        {
            // Walks the text from one "\cell" to the next. A run between two "\cell" marks that
            // Isnumeric accepts is rewritten as a centered group "{\qc<value>\cell}" that takes
            // the second mark with it. Text before the first mark and after the last is copied
            // unchanged. For example, "A\cell12\cellB" becomes "A\cell{\qc12\cell}B".
            string ws_trgt = @"\cell";
            string ws_Val = ps_Table;
            string ws_Str = "";
            bool lb_Msk = true;

            while (lb_Msk)
            {
                int li_kd = ws_Val.IndexOf(ws_trgt);
                if (li_kd == -1)
                {
                    lb_Msk = false;
                    ws_Str += ws_Val;
                    break;
                }

                ws_Str += ws_Val.Substring(0, li_kd + ws_trgt.Length);
                int li_kd2 = ws_Val.IndexOf(ws_trgt, li_kd + ws_trgt.Length);
                if (li_kd2 == -1)
                {
                    lb_Msk = false;
                    ws_Str += ws_Val.Substring(li_kd + ws_trgt.Length, ws_Val.Length - (li_kd + ws_trgt.Length));
                    break;
                }

                // Adjacent marks (li_stp 0) and non-numeric runs are skipped by restarting just
                // after the first mark, and the next pass then copies the run as its prefix.
                int li_stp = li_kd2 - (li_kd + ws_trgt.Length);
                if (li_stp <= 0)
                {
                    ws_Val = ws_Val.Substring(li_kd + ws_trgt.Length, ws_Val.Length - (li_kd + ws_trgt.Length));
                    continue;
                }

                string ws_Val2 = ws_Val.Substring(li_kd + ws_trgt.Length, li_stp);
                if (!STC_GLB.Isnumeric(ws_Val2))
                {
                    ws_Val = ws_Val.Substring(li_kd + ws_trgt.Length, ws_Val.Length - (li_kd + ws_trgt.Length));
                    continue;
                }

                ws_Str = ws_Str + @"{\qc" + ws_Val2 + ws_trgt + "}";
                ws_Val = ws_Val.Substring(li_kd2 + ws_trgt.Length, ws_Val.Length - (li_kd2 + ws_trgt.Length));
            }
            return ws_Str;
        }

        /// <summary>必要な文字を取り出す。pw_trarget (0)で始まり,pw_trarget(1)まで</summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public string get_StringText(string ps_Val, RichTextBox p_rtbx_Table)
        {
            string ws_trdt = "";

            // Sets the box text and takes the RTF body. If gs_trgt[1] occurs in it, the first
            // gs_trgt[0].Length characters are cut off without checking that they equal
            // gs_trgt[0], and the rest is cut at the first gs_trgt[1]. The index is searched again
            // because the removal shifts positions. For example, a body of gs_trgt[0] + "ABC" +
            // gs_trgt[1] gives "ABC". Without gs_trgt[1], the whole body is returned.
            p_rtbx_Table.Text = ps_Val;
            get_Fonttbl(p_rtbx_Table.Rtf, out ws_trdt);
            int li_pos = ws_trdt.IndexOf(gs_trgt[1]);
            if (li_pos != -1)
            {
                ws_trdt = ws_trdt.Remove(0, gs_trgt[0].Length);
                li_pos = ws_trdt.IndexOf(gs_trgt[1]);
                ws_trdt = ws_trdt.Substring(0, li_pos);
            }
            return ws_trdt;
        }

        /// <summary>テーブル情報の文字列変換</summary>
        /// <param name="ps_Val"></param>
        /// <param name="p_rtbx_Table"></param>
        /// <returns></returns>
        public string Convert_StringItem(string ps_Val, RichTextBox p_rtbx_Table)
        {
            // Behaves exactly like get_StringText, so the box passed in is overwritten.
            return get_StringText(ps_Val, p_rtbx_Table);
        }

        /// <summary>文字列の装飾　ボールドにしてしまう。</summary>
        /// <param name="ps_Size"></param>
        /// <param name="ws_string"></param>
        /// <returns></returns>
        public string add_Bold(string ps_Size, string ws_string)
        {
            // Wraps the text in a bold group with font 0, the given size and \cgrid, and closes it
            // with gs_trgt[1] before the brace.
            string ws_Language = @"\f0" + ps_Size + @"\cgrid";
            return "{" + @"\b" + ws_Language + ws_string + gs_trgt[1] + "}";
        }

        /// <summary> 文字列の装飾　ボールド、イタレック体 </summary>
        /// <param name="ps_Size"></param>
        /// <param name="ws_string"></param>
        /// <returns></returns>
        public string add_BoldItalic(string ps_Size, string ws_string)
        {
            string ws_Language = @"\f0" + ps_Size + @"\cgrid";
            // Adds italic and color 0, the automatic color, to the add_Bold form.
            return "{" + @"\b\i\cf0" + ws_Language + ws_string + gs_trgt[1] + "}";
        }

        /// <summary> 直書き改行付き本文文字をRTFにして返す </summary>
        /// <param name="ps_Size"></param>
        /// <param name="ws_strng"></param>
        /// <returns></returns>
        public string Normal_String(string ps_Size, string ws_strng)
        {
            // Builds a group with font 0 and the size, then the text and a nested RTF_CrLf
            // paragraph, followed by the closing brace and CRLF.
            string ws_Language = @"\f0" + ps_Size;
            return "{" + ws_Language + ws_strng + RTF_CrLf + "}\r\n";
        }

        /// <summary> 文字揃え及び太字 </summary>
        /// <param name="pi_kind">0:中央、1:右詰、2:左詰</param>
        /// <param name="ws_string"></param>
        /// <returns></returns> 
        public string add_textAlgin(int pi_kind, string ps_Size, string ws_string, int pi_Bold)
        {
            // Kind 0 gives \qc, 1 gives \qr and any other value \ql, and a non-zero pi_Bold adds
            // \b. Everything sits in one group, so the formatting ends at the closing brace; table
            // callers put "\cell " inside that group. For example, add_textAlgin(1, "\fs18", "
            // 5\cell ", 0) returns "{\qr\f0\fs18 5\cell }".
            string ws_Language = @"\f0" + ps_Size;
            string ws_Algin = @"\ql";
            if (pi_kind == 0) ws_Algin = @"\qc";
            if (pi_kind == 1) ws_Algin = @"\qr";
            string ws_Bld = "";
            if (pi_Bold != 0) ws_Bld = @"\b";
            
            return "{" + ws_Bld + ws_Algin + ws_Language + ws_string + @"}";
        }

        /// <summary>冷媒選択か否かを検査する。（冷媒）</summary>
        /// <param name="ps_trget"></param>
        /// <returns></returns>
        private bool Is_Refrigent(string ps_trget)
        {
            // Compares case-insensitively after trimming, stops at the first match, and returns
            // false for a null list.
            bool lb_Flg = false;
            if (g_RefrgList != null)
            {
                foreach (string lst_Val in g_RefrgList)
                {
                    if (lst_Val.ToLower().Trim() == ps_trget.ToLower().Trim())
                    {
                        lb_Flg = true;
                        break;
                    }
                }
            }
            return lb_Flg;
        }

        /// <summary>メモリーのチェック</summary>
        public void Memory_Check()
        {
            // Diagnostic only: refreshes the snapshot of the current process and prints its id,
            // name, base priority, working set and virtual memory size in bytes to the console.
            System.Diagnostics.Process ps =
                System.Diagnostics.Process.GetCurrentProcess();

            //情報を最新にする
            ps.Refresh();

            Console.WriteLine("プロセスID      : {0}", ps.Id);
            Console.WriteLine("プロセス名      : {0}", ps.ProcessName);
            Console.WriteLine("基本優先度      : {0}", ps.BasePriority);
            Console.WriteLine("物理メモリ使用量: {0}", ps.WorkingSet64);
            Console.WriteLine("仮想メモリ使用量: {0}", ps.VirtualMemorySize64);
        }


        /// <summary>
        /// StringBuilderにあるかどうか調べる。
        /// </summary>
        /// <param name="theStringBuilder">
        /// 調べたい文字列が含まれたStringBuilder
        /// </param>
        /// <param name="value">
        /// StringBuilderから探したい文字列
        /// </param>
        /// <returns>
        /// +0 : 見つかったところのインデックス番号
        /// -1 : 見つからなかった
        /// </returns>
        public int IndexOf_StringBuilder(StringBuilder theStringBuilder, string value)
        {
            // nullチェック
            if (theStringBuilder == null)
            {
                return -1;
            }
            // ""だったら探せないので-1を返す。
            if (string.IsNullOrEmpty(value))
            {
                return -1;
            }
            // Brute-force search that compares characters exactly (case-sensitive) at each of
            // maxNum = sbLength − valueLength + 1 start positions. For example, searching "abcab"
            // for "ab" gives maxNum 4 and a match at 0, while "ca" tries positions 0, 1 and 2 and
            // returns 2. A null builder, an empty value or a value longer than the builder gives
            // −1.
            int indexNum = -1;
            // StringBuilderの長さを取っておく。
            int sbLength = theStringBuilder.Length;
            // vluleの長さを取っておく。
            int valueLength = value.Length;
            // StringBuilderの長さよりvalueが長かったら絶対ある訳ないので-1。
            if (sbLength < valueLength)
            {
                return -1;
            }

            // 探す回数を決める。
            int maxNum = sbLength - valueLength + 1;

            // valueの1番目の文字がStringBuilder内部にあるかどうかを調べて、
            // あったらさらにそこから、valueと同じ文字列があるかどうか調べている。
            // 繰り返しは全部でmaxNum回行ってる。
            for (int i = 0; i < maxNum; i++)
            {
                bool isMatch = true;
                // StringBuilder内部にvalue内の文字列が含まれているか判定用。

                // 1つめの繰り返し部分
                for (int j = 0; j < valueLength; j++)
                {
                    // StringBuilder <> value だったら反復終了。
                    if (theStringBuilder[i + j] != value[j])
                    {
                        // StringBuilder内部にvalueに含まれる文字列が無いことを表す。
                        isMatch = false;
                        break;
                    }
                }

                // + isMatch == true だったらインデックス番目を返して終了。
                //=> StringBuilder内部にvalue内の文字列が含まれている
                if (isMatch)
                {
                    indexNum = i;
                    break;
                }
                // - isMatch == false だったらループ続行
                //=> StringBuilder内部にvalue内の文字列は含まれていない。
            }
            return indexNum;
        }

        #endregion
    }
}
