/*
 * Builds a report's CSV exports. For each output item that isOutputItem enables, it filters the
 * shared tables (g_wdtSeries, g_wdtMaterial, g_wdtInnr, g_wdtOutr, g_wdtTOutdoor, g_wdtUserOption,
 * g_wdtProject) with DataViews or queries STC_GLB.mgo_Dba, then writes delimiter-joined lines to
 * files under ps_Path. Most files hold one titled block per available series, while indoor, option
 * and user-option files are written per outdoor unit. g_suffix names every file and the per-unit
 * sections overwrite it with a timestamp, so section order decides later file names. gi_CrntMdb is
 * switched to each series' database before that series is queried.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text;
using NewVRF.ClsSTC_GLB;
using NewVRF;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Linq;

namespace ReportVRF
{
    partial class WordClass
    {

        /// <summary>
        /// Writes one CSV per enabled output item into ps_Path. Each shared file gets one block per
        /// series whose Avlflg is "1", and each block starts with a Get_Language(372) title line.
        /// Several per-outdoor-unit files are also written. A series or unit with no matching rows
        /// writes no block, but a shared file is still created empty when its item is enabled.
        /// </summary>
        public void creCSV(string ps_Path)
        {
            // Every section reuses this one view variable, but each first replaces it with a new
            // DataView over its own table before setting RowFilter and Sort, so no filter carries
            // over between sections.
            DataView dv = new DataView();
            // Holds the line being built. Each section clears or overwrites it before building the
            // next line, so no text carries over from the previous line.
            string strBuf = "";
            // Field separator for every line comes from Utils.CSV_delimiter. Every line is built
            // by concatenation, so a value that contains the delimiter shifts later columns.
            string strBlank = Utils.CSV_delimiter();
            // A leading apostrophe is put in front of model names and quantities in the pipe and
            // piping tables. The intent is that a spreadsheet keeps them as text rather than
            // converting them to numbers or dates.
            string strPut = "'"; 

            // Reassigned for each shared file; every file opened on it is closed at the end of its
            // own block.
            StreamWriter fsCSV;

            //***********************************************
            //              Material_*.CSV
            //***********************************************
            if (isOutputItem(10))  //資材リストが選択されているか
            {
                // Sub-items 11 to 14 are only checked inside group 10. With group 10 off, none of
                // the four material files is created even when their own items are on.
                if (isOutputItem(11))//Material_*.CSV
                {
                    // Encoding.GetEncoding(0) is the system default ANSI code page, so the bytes
                    // written depend on the machine's regional settings. Passing false overwrites
                    // any earlier file with the same name.
                    fsCSV = new StreamWriter(Path.Combine(ps_Path, "Material_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    // Series blocks follow the row order of g_wdtSeries, because the loop walks
                    // Rows by index and nothing sorts them first.
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        // Only series flagged available are written. Every per-series loop below
                        // applies this same filter.
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            // The Series code drives the filter, while the Message column of the
                            // same row supplies the readable title of the block.
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            //参照用DataViewの作成
                            dv = new DataView(g_wdtMaterial);
                            // Kinds 5, 11 and 16 are excluded here because each has its own file:
                            // pipe, refrigerant and reducer.
                            dv.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(pstrSeries) + " And Material_Kind <> 5 And Material_Kind <> 11 And Material_Kind <> 16";
                            // Sort keys run from material order to type order to display order,
                            // and ModelCD breaks ties, so rows with equal orders still appear in a
                            // fixed sequence.
                            dv.Sort = "MaterialOrder, TypeOrder, DispOrder, ModelCD";

                            // An empty view writes nothing for this series, not even the title
                            // line.
                            if (dv.Count != 0)
                            {
                                // The title joins the translated label and the series message with
                                // a colon rather than the delimiter, so it reads as one field
                                // unless the message itself holds the delimiter.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);
                                // One extra pass writes the header line first, so the data row
                                // index is i - 1.
                                int liTcnt = dv.Count + 1;

                                // For example, 3 matching rows give liTcnt 4: i = 0 writes the
                                // header, and i = 1, 2 and 3 write dv[0], dv[1] and dv[2].
                                for (int i = 0; i < liTcnt; i++)
                                {
                                    // Cleared at the start of every pass, so a header or data line
                                    // never inherits text from the previous line.
                                    strBuf = "";
                                    if (i == 0)
                                    {
                                        // Header texts come from Get_Language, so they follow the
                                        // current language table while the column order stays
                                        // fixed.
                                        strBuf = STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                        strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(97) + strBlank;  //台数
                                        strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(12);           //型番
                                    }
                                    else
                                    {
                                        // Data lines keep the header's column order. Unlike the
                                        // pipe table, no apostrophe prefix is added here.
                                        strBuf = dv[i - 1]["xModel"].ToString() + strBlank;           //型式
                                        strBuf = strBuf + dv[i - 1]["xQty"].ToString() + strBlank;    //台数
                                        strBuf = strBuf + dv[i - 1]["Type"].ToString();               //型番
                                    }
                                    // Header and data lines both end without a trailing delimiter,
                                    // so every line of this table has exactly three fields.
                                    fsCSV.WriteLine(strBuf);
                                    // One progress step per written table line, header included.
                                    // The title line above does not advance it.
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closing flushes and releases the file. The file exists even when no series
                    // wrote a block, because the writer was created before the loop.
                    fsCSV.Close();
                }

                //***********************************************
                //              Material_Pipe_*.CSV
                //***********************************************

                if (isOutputItem(12))//Material_Pipe_*.CSV
                {

                    // Same per-series loop as the material file, but each block here is a
                    // transposed table built only from pipe rows.
                    fsCSV = new StreamWriter(Path.Combine(ps_Path, "Material_Pipe_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            //参照用DataViewの作成
                            dv = new DataView(g_wdtMaterial);
                            // Pipe materials only. They are sorted by diameter so the columns
                            // appear in diameter order.
                            dv.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(pstrSeries) + " And Material_Kind = 5";
                            dv.Sort = "xPpDia";

                            if (dv.Count != 0)
                            {
                                // Title line in the same colon-joined form as every other
                                // shared-file block.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);
                                // The pipe table is transposed. Each pipe becomes a column, and
                                // the two rows hold model and quantity. For example, 3 pipes give
                                // a 4-column model row and a 4-column quantity row.
                                int liTcnt = 2;             //出力行 型式 + 台数
                                // liKcnt is the number of pipe columns after the label column. The
                                // count check above skips an empty view, so at least one pipe
                                // column is always written.
                                int liKcnt = dv.Count;      //出力列 0～

                                //型式
                                strBuf = STC_GLB.mgo_Dba.Get_Language(176);
                                // The length unit label is chosen from the first preferences row.
                                // int.Parse throws if Length is not an integer.
                                strBuf = strBuf + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
                                // The caption with the length unit is written as a line of its
                                // own, with no delimiter, above the two data rows.
                                fsCSV.WriteLine(strBuf);
                                // Row 0 writes model names and row 1 writes quantities. Both rows
                                // start with a leading label cell so the columns line up.
                                for (int liTmpCcnt = 0; liTmpCcnt < liTcnt; liTmpCcnt++)
                                {
                                    // Each pass builds one whole row: the leading cell is chosen
                                    // first, then every pipe's value is appended across the row.
                                    strBuf = "";
                                    if (liTmpCcnt == 0)
                                    {
                                        // 型式名行出力
                                        strBuf = strBlank;
                                    }
                                    else
                                    {
                                        //台数を出力       
                                        strBuf = STC_GLB.mgo_Dba.Get_Language(71) + strBlank;
                                    }

                                    //出力
                                    for (int liTmpKcnt = 0; liTmpKcnt < liKcnt; liTmpKcnt++)
                                    {
                                        if (liTmpCcnt == 0)
                                        {
                                            // Columns are read in the view's xPpDia order, so
                                            // column k of the model row and column k of the
                                            // quantity row describe the same pipe.
                                            strBuf = strBuf + strPut + dv[liTmpKcnt]["xModel"].ToString() + strBlank;
                                        }
                                        else
                                        {
                                            strBuf = strBuf + strPut + dv[liTmpKcnt]["xQty"].ToString() + strBlank;
                                        }
                                    }
                                    // Every cell, the last one included, is followed by the
                                    // delimiter. A row for 3 pipes therefore holds the label cell,
                                    // 3 values and an empty trailing field.
                                    fsCSV.WriteLine(strBuf);
                                    // Only two progress steps are taken per series here, one per
                                    // row, however many pipes there are.
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no available series has
                    // pipe rows.
                    fsCSV.Close();
                }

                //***********************************************
                //              Material_Refri_*.CSV
                //***********************************************
                if (isOutputItem(13))
                {
                    // One block per available series that has kind-11 rows: a header line, then
                    // one model-and-quantity line per row.
                    fsCSV = new StreamWriter(Path.Combine(ps_Path, "Material_Refri_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            //参照用DataViewの作成
                            dv = new DataView(g_wdtMaterial);
                            // Refrigerant materials only, written as model and quantity pairs
                            // under a header that carries the weight unit.
                            dv.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(pstrSeries) + " And Material_Kind = 11";
                            dv.Sort = "ModelCD";

                            if (dv.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);
                                // No extra row is counted for the header, because the header is
                                // written once before the loop. The loop index therefore reads the
                                // view directly, with no offset.
                                int liTcnt = dv.Count;      //出力行  0～

                                //型式
                                strBuf = STC_GLB.mgo_Dba.Get_Language(119) + strBlank;  
                                // int.Parse throws if the Weight preference is not an integer.
                                strBuf = strBuf + Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
                                // The header is the translated label, a delimiter, then the weight
                                // unit text, so the unit sits above the quantity column.
                                fsCSV.WriteLine(strBuf);
                                for (int liTmpTcnt = 0; liTmpTcnt < liTcnt; liTmpTcnt++)
                                {
                                    strBuf = dv[liTmpTcnt]["xModel"].ToString() + strBlank;//strBlank   型式名の後のブランク列追加
                                    strBuf = strBuf + dv[liTmpTcnt]["xQty"].ToString();//出力
                                    // Each data line is model then quantity, with no trailing
                                    // delimiter, matching the two fields of the header.
                                    fsCSV.WriteLine(strBuf);
                                    // One progress step per data line. The two header lines do not
                                    // advance it.
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has
                    // refrigerant rows.
                    fsCSV.Close();
                }

                //***********************************************
                //              Material_Reducer_*.CSV
                //***********************************************
                if (isOutputItem(14))  
                {
                    // Same three-field layout as the general material file, but the header is
                    // written before the loop instead of as loop pass 0.
                    fsCSV = new StreamWriter(Path.Combine(ps_Path, "Material_Reducer_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            //参照用DataViewの作成
                            dv = new DataView(g_wdtMaterial);
                            // Reducer materials only. The layout matches Material_*.csv: model,
                            // quantity, type.
                            dv.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(pstrSeries) + " And Material_Kind = 16";
                            dv.Sort = "ModelCD";

                            if (dv.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);
                                int liTcnt = dv.Count;      //出力行  0～

                                strBuf = STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(97) + strBlank;  //台数
                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(12);           //型番
                                // The header is written once per series block, and the loop below
                                // indexes the view from 0.
                                fsCSV.WriteLine(strBuf);

                                for (int liTmpTcnt = 0; liTmpTcnt < liTcnt; liTmpTcnt++)
                                {
                                    strBuf = dv[liTmpTcnt]["xModel"].ToString() + strBlank;    //型式
                                    strBuf = strBuf + dv[liTmpTcnt]["xQty"].ToString() + strBlank;   //台数
                                    strBuf = strBuf + dv[liTmpTcnt]["Type"].ToString();                          //型番
                                    // Three fields per line with no trailing delimiter, matching
                                    // the header.
                                    fsCSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has reducer
                    // rows.
                    fsCSV.Close();
                }
            }

            //***********************************************
            //              Indoor
            //***********************************************

            if (isOutputItem(20))//室内データが選択されているか
            {
                // The indoor abbreviation file is named with the g_suffix in effect before the
                // per-unit indoor files below overwrite it.
                if (isOutputItem(21))//Indoor_abbr_*.CSV
                {
                    StreamWriter fsCSVAbbr = new StreamWriter(Path.Combine(ps_Path, "Indoor_abbr_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    // Abbreviation rows are written as is in four message columns. This does not
                    // depend on series and has no header line.
                    DataTable dt = STC_GLB.mgo_Dba.Get_Abbreviations(21, 0);
                    // Every row of the abbreviation table becomes one line. An empty table leaves
                    // an empty file.
                    int liCnt = dt.Rows.Count;
                    for (int pIx = 0; pIx < liCnt; pIx++)
                    {
                        // The four message columns are joined in fixed order, Message0 to
                        // Message3, and the last has no trailing delimiter.
                        strBuf = dt.Rows[pIx]["Message0"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message1"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message2"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message3"].ToString();
                        fsCSVAbbr.WriteLine(strBuf);
                        IncreasePGB();
                    }
                    // Closed right after its rows. This file has no series blocks and no title.
                    fsCSVAbbr.Close();

                }

                // Indoor_*.CSV

                if (isOutputItem(22))
                {
                    List<string> eHeaderLst = new List<string>();
                    List<string> eOutDXHeaderLst = new List<string>();
                    // Both header lists are fetched once for all outdoor units. The first serves
                    // the normal indoor table and the second serves the table with DX kit and OA
                    // columns, chosen per unit below.
                    eHeaderLst = Get_RptHeader(2, 0);
                    eOutDXHeaderLst = Get_RptHeader(2, 4);

                    // DataTable.Select returns a sorted array, and that result is discarded here.
                    // The loop below walks Rows in table order, not DispOrder.
                    g_wdtOutr.Select(null, "DispOrder");

                    // Outdoor units are visited in table row order. A unit whose series
                    // IsAbarableSeries rejects produces no file.
                    foreach (DataRow oRow in g_wdtOutr.Rows)
                    {
                        // For example, a unit named ODU1 with model M gives the title "ODU1 - M",
                        // which later becomes part of its file name.
                        string eTitle = oRow["Outdr_UName"].ToString() + " - " + oRow["xModelName"].ToString();

                        string eOutdr_Index = oRow["Outdr_Index"].ToString();
                        string eSeries = oRow["Series"].ToString();

                        // Only series accepted by IsAbarableSeries get a file; other outdoor units
                        // are skipped.
                        if (IsAbarableSeries(eSeries) == true)
                        {
                            // The indoor units of this outdoor unit are selected from g_wdtInnr by
                            // its index and its series.
                            dv = new DataView(g_wdtInnr);
                            // Outdr_Index is put into the filter without quotes, so it is expected
                            // to be numeric. FutureFlag = 0 leaves out indoor units with a nonzero
                            // FutureFlag.
                            dv.RowFilter = "Outdr_Index = " + eOutdr_Index + " And Series = " + Utils.StringAdd(eSeries) + " And FutureFlag = 0";
                            // Rows are ordered by CnectOrder, so indoor units appear in the file
                            // in that order.
                            dv.Sort = "CnectOrder";

                            // 室内名称からにーだれ禁止文字を除去する。
                            eTitle = CM.RemoveFileNoUseChar(eTitle);

                            // g_suffix is rebuilt from the clock down to milliseconds for each
                            // outdoor file so their names differ. This also changes g_suffix for
                            // every file written later in this method.
                            g_suffix = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                            // The timestamp passes through RemoveFileNoUseChar like the title. Two
                            // units handled within the same millisecond get the same suffix, so
                            // their names then differ only by series and title.
                            g_suffix = CM.RemoveFileNoUseChar(g_suffix);

                            // One file per outdoor unit, named series_title_suffix. The title
                            // comes first with characters stripped by RemoveFileNoUseChar so it
                            // can be used in a path.
                            StreamWriter fsCSVAbbr = new StreamWriter(Path.Combine(ps_Path, eSeries + "_" + eTitle + "_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)
                            // The header line takes index 0, so the indoor row index is i - 1.
                            // With no matching indoor units, only the header is written.
                            int nRowkCnt = dv.Count + 1;   //出力行 ※項目名行 0～
                            // nColCnt counts only the normal header. The DX branch below loops
                            // over eOutDXHeaderLst.Count instead.
                            int nColCnt = eHeaderLst.Count;           //出力列 ※0～

                            // HasDXKitType_OAUnit decides which header list and column set the
                            // whole file uses. Every line of one file follows the same branch.
                            if (HasDXKitType_OAUnit(dv) == true)
                            {
                                // nDXOA = 1 means there is no DX kit type, so the heat-exchanger
                                // column is dropped. nDXOA = 2 means there is no OA unit, so the
                                // two inside-temperature columns are dropped. 0 keeps both. Header
                                // and data rows must drop the same columns or the columns shift.
                                int nDXOA = 0;
                                // HasDXKitType is tested first, so when it is false nDXOA is 1
                                // whatever HasOAUnit returns. nDXOA becomes 2 only when DX kits
                                // exist but OA units do not.
                                if (HasDXKitType(dv) == false) { nDXOA = 1; }
                                else if (HasOAUnit(dv) == false) { nDXOA = 2; }
                                // 室内機でDXKIT形式、OAUNIT型式が存在する場合、DXKIT形式用のヘッダーを使う
                                for (int i = 0; i < nRowkCnt; i++)
                                {
                                    strBuf = "";
                                    // i = 0 writes the header from eOutDXHeaderLst. The header
                                    // ends with a delimiter after its last kept entry.
                                    if (i == 0)
                                    {
                                        //項目名を出力
                                        for (int pCnt = 0; pCnt < eOutDXHeaderLst.Count; pCnt++)
                                        {
                                            // Header positions 12 and 13 match the xInsideTmp_C
                                            // and xInsideTmp_H data columns. Reordering
                                            // eOutDXHeaderLst breaks this mapping.
                                            if (pCnt >= 12 && pCnt <= 13)
                                            {
                                                // OAUnitの行は出さない
                                                if (nDXOA != 2)
                                                {
                                                    strBuf = strBuf + eOutDXHeaderLst[pCnt] + strBlank;
                                                }
                                            }
                                            else if (pCnt == 21)
                                            {
                                                // Header position 21 is kept unless nDXOA is 1,
                                                // which matches the xDXK_HtExchng data column
                                                // written last.
                                                if (nDXOA != 1)
                                                {
                                                    strBuf = strBuf + eOutDXHeaderLst[pCnt] + strBlank;
                                                }
                                            }
                                            else
                                            {
                                                // All other header positions are copied
                                                // unconditionally, so positions 0 to 11 and 14 to 20
                                                // must line up with the fixed data columns below.
                                                strBuf = strBuf + eOutDXHeaderLst[pCnt] + strBlank;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //機種選択のリストを出力
                                        strBuf = dv[i - 1]["INDR_UName"].ToString() + strBlank;
                                        // INDR_UName through xHC fill positions 0 to 11, so the DX
                                        // header list must keep those twelve entries first.
                                        strBuf = strBuf + dv[i - 1]["xModel"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCapaC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCapaH"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTempC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqTC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqSC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTempH"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqHC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xHC"].ToString() + strBlank;
                                        // With nDXOA 0 a data line has all 22 fields. With nDXOA 1
                                        // it has 21, without the heat exchanger. With nDXOA 2 it
                                        // has 20, without the two inside temperatures.
                                        if (nDXOA != 2)
                                        {
                                            strBuf = strBuf + dv[i - 1]["xInsideTmp_C"].ToString() + strBlank;
                                            strBuf = strBuf + dv[i - 1]["xInsideTmp_H"].ToString() + strBlank;
                                        }
                                        // xAirFlow through xWeight fill header positions 14 to 20,
                                        // whatever columns were dropped before them.
                                        strBuf = strBuf + dv[i - 1]["xAirFlow"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSp"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSound"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["Rated_MCA"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xMCA"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xWHD"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xWeight"].ToString() + strBlank;
                                        // Last column, so no trailing delimiter follows it, unlike
                                        // the header line, which ends with one.
                                        if (nDXOA != 1) strBuf = strBuf + dv[i - 1]["xDXK_HtExchng"].ToString();
                                    }
                                    //出力
                                    fsCSVAbbr.WriteLine(strBuf);
                                    // One progress step per line, header included.
                                    IncreasePGB();
                                }
                            }
                            else
                            {
                                // 室内機でDXKIT形式、OAUNIT型式が存在しない場合、通常用のヘッダーを使う
                                for (int i = 0; i < nRowkCnt; i++)
                                {
                                    strBuf = "";
                                    // In the normal layout, the header comes from eHeaderLst and
                                    // each indoor unit gets 19 fixed data fields, with no
                                    // inside-temperature or heat-exchanger columns.
                                    if (i == 0)
                                    {
                                        //項目名を出力
                                        for (int pCnt = 0; pCnt < nColCnt; pCnt++)
                                        {
                                            // The header line ends with a delimiter while data
                                            // lines do not, so the header has one extra empty
                                            // field.
                                            strBuf = strBuf + eHeaderLst[pCnt] + strBlank;
                                        }
                                    }
                                    else
                                    {
                                        //機種選択のリストを出力
                                        strBuf = dv[i - 1]["INDR_UName"].ToString() + strBlank;
                                        // The data order must match eHeaderLst from position 1 on,
                                        // because header and data lines are built by separate
                                        // code.
                                        strBuf = strBuf + dv[i - 1]["xModel"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCapaC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCapaH"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTempC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqTC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqSC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xTempH"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xRqHC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xHC"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xAirFlow"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSp"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xSound"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["Rated_MCA"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xMCA"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xWHD"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xWeight"].ToString();
                                    }
                                    //出力
                                    fsCSVAbbr.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                            // Each unit's file is closed before the next unit is visited, so only
                            // one indoor file is open at a time.
                            fsCSVAbbr.Close();
                        }
                    }
                }

            }


            //***********************************************
            //              Outdoor
            //***********************************************

            //外部機届出が選択されているか
            if (isOutputItem(30))
            {
                //Outdoor_abbr_*.CSV
                if (isOutputItem(31))
                {
                    // The name uses whatever g_suffix holds now. That is the last timestamp the
                    // indoor section set, if that section wrote any per-unit files.
                    StreamWriter fsCSVAbbr = new StreamWriter(Path.Combine(ps_Path, "Outdoor_abbr_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)

                    // Abbreviation group 22 is read here, where the indoor file reads group 21.
                    // The line layout is the same four message columns.
                    DataTable dt = STC_GLB.mgo_Dba.Get_Abbreviations(22, 0);
                    int liCnt = dt.Rows.Count;
                    for (int pIx = 0; pIx < liCnt; pIx++)
                    {
                        strBuf = dt.Rows[pIx]["Message0"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message1"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message2"].ToString() + strBlank;
                        strBuf = strBuf + dt.Rows[pIx]["Message3"].ToString();
                        fsCSVAbbr.WriteLine(strBuf);
                        IncreasePGB();
                    }
                    // Closed right after its rows, before the shared outdoor file is opened.
                    fsCSVAbbr.Close();
                    
                }

                // Outdoor_*.CSV
                
                if (isOutputItem(32))
                {
                    List<string> eHeaderLst = new List<string>();
                    // One header list serves every series block of the shared outdoor file.
                    eHeaderLst = Get_RptHeader(3, 0);

                    fsCSV = new StreamWriter(Path.Combine(ps_Path,"Outdoor_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();

                            // Outdoor rows come from g_wdtTOutdoor. g_wdtOutr is only consulted
                            // below to look up unit names.
                            dv = new DataView(g_wdtTOutdoor);
                            // This StringAdd comes from mgo_Dba, while the indoor filter uses
                            // Utils.StringAdd. Both wrap the series value for the filter
                            // expression.
                            dv.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(pstrSeries);
                            // Series is constant within the filter, so the effective order is
                            // DispOrder, then Conpo_No.
                            dv.Sort = "Series, DispOrder, Conpo_No";

                            if (dv.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);
                                // For example, 2 outdoor rows give nRowkCnt 3: the header at i =
                                // 0, then dv[0] and dv[1].
                                int nRowkCnt = dv.Count + 1;  //出力行 ※項目名行 0～
                                // After the table, printCSV_Difference_MFA is given eHeaderLst[12]
                                // and the same view. The header list therefore needs at least 13
                                // entries, or indexing it throws.
                                int nColCnt = eHeaderLst.Count;           //出力列 ※0～

                                for (int i = 0; i < nRowkCnt; i++)
                                {
                                    strBuf = "";
                                    if (i == 0)
                                    {
                                        //項目名を出力
                                        for (int pCnt = 0; pCnt < nColCnt; pCnt++)
                                        {
                                            strBuf = strBuf + eHeaderLst[pCnt] + strBlank;
                                        }
                                    }
                                    else
                                    {
                                        //機種選択のリストを出力
                                        if (dv[i - 1]["Conpo_No"].ToString() == "0")
                                        {
                                            // Only rows whose Conpo_No is the string "0" get a
                                            // unit name in the first column, looked up in
                                            // g_wdtOutr by index and series. Other rows start with
                                            // an empty cell so they sit under that name.
                                            string eOutdr_Index = dv[i - 1]["Outdr_Index"].ToString();
                                            DataView eDv = new DataView(g_wdtOutr);
                                            // Series is quoted directly here rather than through
                                            // StringAdd, so a quote inside the series value breaks
                                            // the filter.
                                            eDv.RowFilter = "Outdr_Index = " + eOutdr_Index + " And Series = '" + pstrSeries + "'";

                                            // When no unit matches, the literal text "Outdoor
                                            // Name" is written. When several match, only the first
                                            // is used.
                                            if (eDv.Count > 0) { strBuf = eDv[0]["Outdr_UName"].ToString() + strBlank; }
                                            else { strBuf = "Outdoor Name" + strBlank; }
                                        }
                                        else
                                        {
                                            // Rows that are not the named first row begin with the
                                            // delimiter alone, which keeps their remaining columns
                                            // aligned.
                                            strBuf = strBlank;
                                        }
                                        // The following columns must keep the order of eHeaderLst
                                        // from position 1 on.
                                        strBuf = strBuf + dv[i - 1]["ModelName"].ToString() + strBlank;   //型式
                                        strBuf = strBuf + dv[i - 1]["xEER"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xEER2"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCOP"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xCOP2"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["ActConnect"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["RptC_Capa"].ToString() + strBlank; //定格状態67の11
                                        strBuf = strBuf + dv[i - 1]["RptH_Capa"].ToString() + strBlank; //定格状態68の11
                                        strBuf = strBuf + dv[i - 1]["Temp_C"].ToString() + strBlank;        //69
                                        strBuf = strBuf + dv[i - 1]["ActCapa_C"].ToString() + strBlank;     //70
                                        strBuf = strBuf + dv[i - 1]["Temp_H"].ToString() + strBlank;        //71
                                        strBuf = strBuf + dv[i - 1]["ActCapa_H"].ToString() + strBlank;     //72
                                        strBuf = strBuf + dv[i - 1]["Rated_CMCA"].ToString() + strBlank;     //73
                                        strBuf = strBuf + dv[i - 1]["Rated_HMCA"].ToString() + strBlank;     //74
                                        strBuf = strBuf + dv[i - 1]["xMCA"].ToString() + strBlank;
                                        strBuf = strBuf + dv[i - 1]["xMFA"].ToString() + strBlank;
                                        // WHD is wrapped in double quotes because it may contain
                                        // the delimiter.
                                        strBuf = strBuf + "\"" + dv[i - 1]["xWHD"].ToString() + "\"" + strBlank;     //WHD
                                        strBuf = strBuf + dv[i - 1]["xWeight"].ToString() + strBlank;     //質量
                                        // This is the last column and has no trailing delimiter,
                                        // while the header line ends with one.
                                        strBuf = strBuf + dv[i - 1]["xRefrig"].ToString();                 //中国冷媒使用量
                                    }
                                    //出力
                                    fsCSV.WriteLine(strBuf);
                                    // One progress step per table line, header included.
                                    IncreasePGB();
                                }

                                // 差込むDiffenrent項目を出力する
                                printCSV_Difference_MFA(fsCSV, eHeaderLst[12], dv);
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has outdoor
                    // rows.
                    fsCSV.Close();
                }

            }


            //***********************************************
            //              Option
            //***********************************************

            //Option_*.CSV
            
            if (isOutputItem(80))
            {
                // Option files are grouped by series in g_wdtSeries order, and within a series by
                // the row order of g_wdtOutr.
                for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                {
                    if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                    {
                        string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                        g_wdtOutr.Select(null, "DispOrder");

                        // Every outdoor unit is compared with the current series, so each unit is
                        // visited once per available series but handled only under its own.
                        foreach (DataRow oRow in g_wdtOutr.Rows)
                        {
                            if (pstrSeries == oRow["Series"].ToString())
                            {
                                // "_Option" is appended before character removal, so it stays in
                                // the file name.
                                string eTitle = oRow["Outdr_UName"].ToString() + " - " + oRow["xModelName"].ToString() + "_Option";

                                // 室内名称からにーだれ禁止文字を除去する。
                                eTitle = CM.RemoveFileNoUseChar(eTitle);
                                // A new timestamp suffix for each option file, taken the same way
                                // as for the indoor files, so names differ by time.
                                g_suffix = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                // g_suffix is replaced even for units that turn out to have no
                                // option rows and so get no file.
                                g_suffix = CM.RemoveFileNoUseChar(g_suffix);
                                // Only the path is built here. The file itself is created below,
                                // once rows are known to exist.
                                String ws_File = Path.Combine(ps_Path, "" + pstrSeries + "_" + eTitle + "_" + g_suffix + ".csv");

                                //接続先MDBの変更
                                int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                                // The option query runs against the database chosen for this
                                // series. gi_CrntMdb stays switched after the loop.
                                gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                                // Options are fetched for this series and outdoor index from the
                                // database selected just above.
                                DataTable oDt = STC_GLB.mgo_Dba.get_Output_Option_New(pstrSeries, oRow["Outdr_Index"].ToString());
                                // Outdoor units with no option rows produce no file at all.
                                if (oDt.Rows.Count > 0)
                                {
                                    // The header has four entries, matching the four fields
                                    // written per option row below.
                                    string[] sHeader = new string[4];
                                    sHeader[0] = STC_GLB.mgo_Dba.Get_Language(9);                                      //項目
                                    sHeader[1] = STC_GLB.mgo_Dba.Get_Language(5);                                      //型式
                                    sHeader[2] = STC_GLB.mgo_Dba.Get_Language(12);                                     //型番
                                    sHeader[3] = STC_GLB.mgo_Dba.Get_Language(376);                                    //数量

                                    StreamWriter Output_Setting_CSV = new StreamWriter(ws_File, false, Encoding.GetEncoding(0));

                                    //見出し行出力
                                    strBuf = "";
                                    // Every header entry is followed by the delimiter, the last
                                    // one included.
                                    for (int i0 = 0; i0 < 4; i0++) { strBuf = strBuf + sHeader[i0] + strBlank; }
                                    Output_Setting_CSV.WriteLine(strBuf);
                                    IncreasePGB();  // ヘッダ行の出力完成

                                    // Rows are written in the order get_Output_Option_New returns
                                    // them. No sort is applied here.
                                    for (int j = 0; j < oDt.Rows.Count; j++)
                                    {
                                        strBuf = oDt.Rows[j]["INDR_UName"].ToString() + strBlank;
                                        strBuf = strBuf + oDt.Rows[j]["ModelCD"].ToString() + strBlank;
                                        strBuf = strBuf + oDt.Rows[j]["Type"].ToString() + strBlank;
                                        // This line ends with a trailing delimiter, which matches
                                        // the four-column header that also ends with one.
                                        strBuf = strBuf + oDt.Rows[j]["Sum_Quantity"].ToString() + strBlank;
                                        Output_Setting_CSV.WriteLine(strBuf);
                                        IncreasePGB();
                                    }
                                    // Each option file is closed before the next outdoor unit is
                                    // checked.
                                    Output_Setting_CSV.Close();
                                }
                            }
                        }
                    }
                }
            }

            //***********************************************
            //              Branchkit.CSV
            //***********************************************

            if (isOutputItem(60))
            {
                //Branchkit.CSV
                if (isOutputItem(61))
                {
                    // Per available series, a grid of outdoor units (rows) against branch kit
                    // models (columns) holding counts.
                    fsCSV = new StreamWriter(Path.Combine(ps_Path,"BranchKit_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched before any query of this series, so the kit
                            // kinds, the outdoor list and the results all come from the series'
                            // database.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // The kinds table fixes the columns, and its row order becomes the
                            // column order of both the header row and the unit rows.
                            DataTable dtBKK = STC_GLB.mgo_Dba.get_BranchiKitKinds(0, pstrSeries);       // 全ブランチキットを取得する 
                            // The name caps the lookup at 10 outdoor units. The rows become the
                            // table's data lines after the header line.
                            DataTable dtSumOutdoor = get_HasBranchiKitOuter(10, pstrSeries);            // 最大10台の室外機を取得
                            // When a display order column is added, the outdoor units are
                            // re-sorted by it. Otherwise they keep their returned order.
                            if (Add_DataOrder2Datatable(dtSumOutdoor))
                            {
                                // ToTable copies the rows into a new table in DispOrder, and the
                                // sorted copy replaces the variable.
                                dtSumOutdoor = new DataView(dtSumOutdoor) { Sort = "DispOrder" }.ToTable();
                            }
                            // Selector 0 returns branch kits only. The other values, as the
                            // trailing comment lists, pick header, piping, box and RB results.
                            DataTable dtResult = STC_GLB.mgo_Dba.get_Output_BranchiKit(0, pstrSeries);  //0:Branchkit のみ抽出、1:Header、2:配管、4:ボックス、5:RB

                            // One header row plus one row per outdoor unit. Columns are name,
                            // model, then one column per kit model. For example, 3 units and 4
                            // kits give 4 rows of 6 columns.
                            int liNoW = 1 + dtSumOutdoor.Rows.Count;
                            // Two leading columns (name and model) plus one column per kit kind.
                            int liNoL = 2 + dtBKK.Rows.Count;     // ブランチキットリスト欄数

                            // A series with no branch kit results writes no block, not even its
                            // title.
                            if (dtResult.Rows.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                fsCSV.WriteLine(strBuf);

                                string eOutdoorIndex = "";
                                string eOutdrName = "";
                                string eOutdrModel = "";

                                // i0 = 0 is the header row. Each i0 of 1 or more reads outdoor
                                // unit i0 - 1.
                                for (int i0 = 0; i0 < liNoW; i0++)
                                {
                                    if (i0 > 0)
                                    {
                                        // These three values are loaded once per unit row and
                                        // reused for every column of that row.
                                        eOutdoorIndex = dtSumOutdoor.Rows[i0 - 1]["Outdr_Index"].ToString();
                                        eOutdrName = dtSumOutdoor.Rows[i0 - 1]["Outdr_UName"].ToString();
                                        eOutdrModel = get_OutdrModellName(dtSumOutdoor.Rows[i0 - 1]);
                                    }

                                    strBuf = "";
                                    // Every cell, in header and data rows alike, is followed by
                                    // the delimiter, so each line ends with an empty trailing
                                    // field.
                                    for (int i1 = 0; i1 < liNoL; i1++)
                                    {
                                        if (i0 == 0)
                                        {
                                            if (i1 == 0) 
                                            { 
                                                // The first header cell assigns rather than appends,
                                                // which starts the line afresh.
                                                strBuf = STC_GLB.mgo_Dba.Get_Language(9) + strBlank; //項目
                                            }
                                            else if (i1 == 1) 
                                            { 
                                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                            }
                                            else
                                            {
                                                // Kit column headings show ModelCD as is, with no
                                                // apostrophe prefix.
                                                string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                                strBuf = strBuf + eComMaterlModel + strBlank; 
                                            }
                                        }
                                        else if (i1 == 0) { strBuf = strBuf + eOutdrName + strBlank; }
                                        else if (i1 == 1) { strBuf = strBuf + eOutdrModel + strBlank; }
                                        else
                                        {
                                            // ModelCD from the same dtBKK row as the heading is
                                            // the lookup key, so each count falls under its own
                                            // heading.
                                            string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                            // The cell holds the count of this kit model for this
                                            // outdoor unit. Columns follow dtBKK row order, so the
                                            // header and the cells must use the same table.
                                            strBuf = strBuf + get_BranchKitNos(dtResult, pstrSeries, eOutdoorIndex, eComMaterlModel) + strBlank;
                                        }
                                    }
                                    // One line per grid row. The title line is written separately
                                    // above.
                                    fsCSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has branch
                    // kit results.
                    fsCSV.Close();
                }

                //Header_*.CSV
                if (isOutputItem(62))
                {
                    // Same grid as the branch kit file, with header kinds as columns and result
                    // selector 1.
                    StreamWriter Output_Setting_CSV = new StreamWriter(Path.Combine(ps_Path,"Header_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched per series, as in the branch kit block.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);
     
                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // Header kinds come from get_HeaderAllKinds, not get_BranchiKitKinds.
                            // The layout is otherwise the same as BranchKit_*.csv.
                            DataTable dtBKK = STC_GLB.mgo_Dba.get_HeaderAllKinds(pstrSeries);           // 全ブランチキットを取得する  
                            // Same outdoor unit source and sort as the branch kit block, so both
                            // files list units in the same order.
                            DataTable dtSumOutdoor = get_HasBranchiKitOuter(10, pstrSeries);            // 最大10台の室外機を取得
                            if (Add_DataOrder2Datatable(dtSumOutdoor))
                            {
                                dtSumOutdoor = new DataView(dtSumOutdoor) { Sort = "DispOrder" }.ToTable();
                            }
                            // Selector 1 fetches header results, and the counts below are looked
                            // up in them by unit and model.
                            DataTable dtResult = STC_GLB.mgo_Dba.get_Output_BranchiKit(1, pstrSeries);  //0:Branchkit のみ抽出、1:Header、2:配管、4:ボックス、5:RB

                            // For example, 4 units and 2 header kinds give 5 lines of 4 cells
                            // each, every cell followed by a delimiter.
                            int liNoW = 1 + dtSumOutdoor.Rows.Count;
                            int liNoL = 2 + dtBKK.Rows.Count;     // ブランチキットリスト欄数

                            // A series with no header results writes neither a title nor a grid.
                            if (dtResult.Rows.Count != 0)
                            {
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                // Title line in the shared colon-joined form.
                                Output_Setting_CSV.WriteLine(strBuf);

                                string eOutdoorIndex = "";
                                string eOutdrName = "";
                                string eOutdrModel = "";

                                for (int i0 = 0; i0 < liNoW; i0++)
                                {
                                    if (i0 > 0)
                                    {
                                        // Unit index, name and model are read once per unit row.
                                        eOutdoorIndex = dtSumOutdoor.Rows[i0 - 1]["Outdr_Index"].ToString();
                                        eOutdrName = dtSumOutdoor.Rows[i0 - 1]["Outdr_UName"].ToString();
                                        eOutdrModel = get_OutdrModellName(dtSumOutdoor.Rows[i0 - 1]);
                                    }

                                    strBuf = "";
                                    for (int i1 = 0; i1 < liNoL; i1++)
                                    {
                                        if (i0 == 0)
                                        {
                                            if (i1 == 0) 
                                            { 
                                                strBuf = STC_GLB.mgo_Dba.Get_Language(9) + strBlank; //項目
                                            }
                                            else if (i1 == 1) 
                                            { 
                                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                            }
                                            else
                                            {
                                                // Column headings are the ModelCD values in dtBKK
                                                // row order.
                                                string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                                strBuf = strBuf + eComMaterlModel + strBlank; 
                                            }
                                        }
                                        else if (i1 == 0) { strBuf = strBuf + eOutdrName + strBlank; }
                                        else if (i1 == 1) { strBuf = strBuf + eOutdrModel + strBlank; }
                                        else
                                        {
                                            string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                            // Series, outdoor index and model are passed to
                                            // get_BranchKitNos against the selector-1 results.
                                            strBuf = strBuf + get_BranchKitNos(dtResult, pstrSeries, eOutdoorIndex, eComMaterlModel) + strBlank;
                                        }
                                    }
                                    Output_Setting_CSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has header
                    // results.
                    Output_Setting_CSV.Close();
                }

                //Piping_*.CSV
                if (isOutputItem(64))
                {
                    // Per series: a caption row, a heading row and one row per outdoor unit,
                    // followed by the rows appended by printCSV_NrmalPipeLength and
                    // Output_CSV_refrigerant.
                    StreamWriter Output_Setting_CSV = new StreamWriter(Path.Combine(ps_Path,"Piping_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched before the piping queries of this series.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // Kinds selector 2 gives the piping material columns, which are
                            // re-sorted by diameter below before use.
                            DataTable dtBKK = STC_GLB.mgo_Dba.get_BranchiKitKinds(2, pstrSeries);    // 全ブランチキットを取得する 
                            DataTable dtSumOutdoor = get_HasBranchiKitOuter(10, pstrSeries);            // 最大10台の室外機を取得
                            if (Add_DataOrder2Datatable(dtSumOutdoor))
                            {
                                dtSumOutdoor = new DataView(dtSumOutdoor) { Sort = "DispOrder" }.ToTable();
                            }
                            // Selector 2 fetches piping results, which get_TotalPipeNos reads per
                            // unit, model and material kind.
                            DataTable dtResult = STC_GLB.mgo_Dba.get_Output_BranchiKit(2, pstrSeries);  //0:Branchkit のみ抽出、1:Header、2:配管、4:ボックス、5:RB

                            // Piping uses two leading rows: row 0 holds the unit caption and row 1
                            // holds the column headers. Outdoor units start at i0 = 2, so they are
                            // read with i0 - 2.
                            int liNoW = 2 + dtSumOutdoor.Rows.Count;
                            // For example, 2 units and 3 materials give liNoW 4 and liNoL 5: a
                            // one-cell caption row, a heading row and two unit rows of 5 cells
                            // each.
                            int liNoL = 2 + dtBKK.Rows.Count;     // 配管リスト欄数

                            if (dtResult.Rows.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                Output_Setting_CSV.WriteLine(strBuf);

                                string eOutdoorIndex = "";
                                string eOutdrName = "";
                                string eOutdrModel = "";

                                // The column order comes from this diameter-sorted view, not from
                                // dtBKK's own order. The header row and the value rows both index
                                // dv, so they stay aligned.
                                dv = new DataView(dtBKK);
                                // dtBKK itself keeps its returned order. Only dv is sorted, and
                                // every column read below goes through dv.
                                dv.Sort = "xPpDia";

                                for (int i0 = 0; i0 < liNoW; i0++)
                                {
                                    // Unit values are read only from i0 = 2 on, so the caption and
                                    // heading rows never look at dtSumOutdoor.
                                    if (i0 > 1)
                                    {
                                        eOutdoorIndex = dtSumOutdoor.Rows[i0 - 2]["Outdr_Index"].ToString();
                                        eOutdrName = dtSumOutdoor.Rows[i0 - 2]["Outdr_UName"].ToString();
                                        eOutdrModel = get_OutdrModellName(dtSumOutdoor.Rows[i0 - 2]);
                                    }

                                    strBuf = "";
                                    for (int i1 = 0; i1 < liNoL; i1++)
                                    {
                                        if (i0 == 0)
                                        {
                                            // Row 0 writes only its first cell and no further
                                            // delimiters, so it is shorter than the other rows.
                                            if (i1 == 0)
                                            {
                                                // The caption is the translated pipe label plus the
                                                // length unit taken from the first preferences row.
                                                // int.Parse throws when that Length value is not an
                                                // integer.
                                                string eRItem = STC_GLB.mgo_Dba.Get_Language(176);
                                                eRItem = eRItem + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";

                                                strBuf = strBuf + eRItem + strBlank; 
                                            }
                                        }
                                        else if(i0 == 1)
                                        {
                                            // Heading row: item and model labels, then one heading
                                            // per material column in diameter order.
                                            if (i1 == 0) { strBuf = STC_GLB.mgo_Dba.Get_Language(9) + strBlank; }               //項目
                                            else if (i1 == 1) { strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(5) + strBlank; }    //型式名
                                            else 
                                            {
                                                // Refrigerant columns (kind 11) show ModelCD with
                                                // the weight unit. Every other column shows xModelCD
                                                // with the text prefix.
                                                if(STC_GLB.Cnvrt_int(0, dv[i1 - 2]["Material_Kind"].ToString()) == 11)
                                                {
                                                    // Refrigerant headings add the weight unit in
                                                    // parentheses after ModelCD. int.Parse throws if the
                                                    // Weight preference is not an integer.
                                                    string chkResult=dv[i1 - 2]["ModelCD"].ToString();
                                                    chkResult = chkResult + "(" +  Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString())) + ")";
                                                    strBuf = strBuf + chkResult + strBlank; 
                                                }
                                                else { strBuf = strBuf + strPut + dv[i1 - 2]["xModelCD"].ToString() + strBlank; }
                                            }    //型番名
                                        }
                                        else if (i1 == 0) { strBuf = strBuf + eOutdrName + strBlank; }    //型番名
                                        else if (i1 == 1) { strBuf = strBuf + eOutdrModel + strBlank; }    //型番名
                                        else
                                        {
                                            // The lookup key is ModelCD even though
                                            // non-refrigerant headings show xModelCD.
                                            string eComMaterlModel = dv[i1 - 2]["ModelCD"].ToString();
                                            // The material kind is passed along so the total can
                                            // be computed per kind.
                                            strBuf = strBuf + strPut + get_TotalPipeNos(dtResult, pstrSeries, eOutdoorIndex, eComMaterlModel, dv[i1 - 2]["Material_Kind"].ToString()) + strBlank;
                                        }
                                    }
                                    // One progress step per grid line, caption and heading rows
                                    // included.
                                    Output_Setting_CSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                                // The normal pipe length rows and the refrigerant rows are
                                // appended under each series table, in this order.
                                printCSV_NrmalPipeLength(Output_Setting_CSV, pstrSeries);
                                // The refrigerant helper also gets the delimiter, the apostrophe
                                // prefix and g_wdtTOutdoor, so its rows are formatted the same way
                                // as this table.
                                Output_CSV_refrigerant(Output_Setting_CSV, strBlank, strPut, pstrSeries, g_wdtTOutdoor);
                            }
                            // A single-space line separates series blocks. It is written for every
                            // available series, even one with no piping results.
                            strBuf = " ";
                            Output_Setting_CSV.WriteLine(strBuf);
                        }
                    }
                    // Closed after all series, including their separator lines.
                    Output_Setting_CSV.Close();
                }

                //Branchbox_*.CSV
                if (isOutputItem(65))
                {
                    // Same grid as the branch kit file, with kinds selector 3 and results selector
                    // 4.
                    StreamWriter Output_Setting_CSV = new StreamWriter(Path.Combine(ps_Path,"BranchBox_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched before the branch box queries of this
                            // series.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // Kinds selector 3 gives the branch box columns in their returned
                            // order.
                            DataTable dtBKK = STC_GLB.mgo_Dba.get_BranchiKitKinds(3, pstrSeries);       // 全ブランチキットを取得する 
                            DataTable dtSumOutdoor = get_HasBranchiKitOuter(10, pstrSeries);            // 最大10台の室外機を取得
                            if (Add_DataOrder2Datatable(dtSumOutdoor))
                            {
                                dtSumOutdoor = new DataView(dtSumOutdoor) { Sort = "DispOrder" }.ToTable();
                            }
                            // Selector 4 selects branch box results. The comment lists 3 as the
                            // outdoor shared pipe selector, which is not used here.
                            DataTable dtResult = STC_GLB.mgo_Dba.get_Output_BranchiKit(4, pstrSeries);  //0:Branchkit のみ抽出、1:Header、2:配管、3:室外共用管4:ボックス、5:RB

                            // One header row plus one row per outdoor unit, as in the branch kit
                            // grid.
                            int liNoW = 1 + dtSumOutdoor.Rows.Count;
                            int liNoL = 2 + dtBKK.Rows.Count;     // ブランチキットリスト欄数

                            // A series with no branch box results writes no title and no grid.
                            if (dtResult.Rows.Count != 0)
                            {
                                // Title line in the shared colon-joined form.
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                Output_Setting_CSV.WriteLine(strBuf);

                                string eOutdoorIndex = "";
                                string eOutdrName = "";
                                string eOutdrModel = "";

                                for (int i0 = 0; i0 < liNoW; i0++)
                                {
                                    if (i0 > 0)
                                    {
                                        // Unit index, name and model are read once per unit row.
                                        eOutdoorIndex = dtSumOutdoor.Rows[i0 - 1]["Outdr_Index"].ToString();
                                        eOutdrName = dtSumOutdoor.Rows[i0 - 1]["Outdr_UName"].ToString();
                                        eOutdrModel = get_OutdrModellName(dtSumOutdoor.Rows[i0 - 1]);
                                    }

                                    strBuf = "";
                                    for (int i1 = 0; i1 < liNoL; i1++)
                                    {
                                        if (i0 == 0)
                                        {
                                            if (i1 == 0) 
                                            { 
                                                strBuf = STC_GLB.mgo_Dba.Get_Language(9) + strBlank; //項目
                                            }
                                            else if (i1 == 1) 
                                            { 
                                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                            }
                                            else
                                            {
                                                string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                                strBuf = strBuf + eComMaterlModel + strBlank; 
                                            }
                                        }
                                        else if (i1 == 0) { strBuf = strBuf + eOutdrName + strBlank; }
                                        else if (i1 == 1) { strBuf = strBuf + eOutdrModel + strBlank; }
                                        else
                                        {
                                            string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                            // Counts are looked up by series, outdoor index and
                                            // model in the selector-4 results.
                                            strBuf = strBuf + get_BranchKitNos(dtResult, pstrSeries, eOutdoorIndex, eComMaterlModel) + strBlank;
                                        }
                                    }
                                    Output_Setting_CSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has branch
                    // box results.
                    Output_Setting_CSV.Close();
                }

                // RB.csv
                if (isOutputItem(66))
                {
                    // Same grid again, with materials from get_AllRb_Modelname as columns and
                    // results from selector 5.
                    StreamWriter Output_Setting_CSV = new StreamWriter(Path.Combine(ps_Path, "Rb_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched before the RB queries of this series.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // RB columns are the materials found by get_AllRb_Modelname for this
                            // series, not kit kinds.
                            DataTable dtBKK = STC_GLB.mgo_Dba.get_AllRb_Modelname(pstrSeries);              // RBが存在する資材を検索する
                            // Same outdoor unit source and order as the other grids.
                            DataTable dtSumOutdoor = get_HasBranchiKitOuter(10, pstrSeries);                // 最大10台の室外機を取得
                            if (Add_DataOrder2Datatable(dtSumOutdoor))
                            {
                                dtSumOutdoor = new DataView(dtSumOutdoor) { Sort = "DispOrder" }.ToTable();
                            }
                            // Selector 5 returns RB rows whose extension piping is not zero.
                            DataTable dtResult = STC_GLB.mgo_Dba.get_Output_BranchiKit(5, pstrSeries);      // RBで延長配管が０でないもの取得

                            // For example, 3 units and 2 RB materials give 4 lines of 4 cells
                            // each.
                            int liNoW = 1 + dtSumOutdoor.Rows.Count;
                            int liNoL = 2 + dtBKK.Rows.Count;     // 資材リスト欄数

                            // A series whose selector-5 query returns nothing writes no block.
                            if (dtResult.Rows.Count != 0)
                            {
                                strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[ix]["Message"].ToString();
                                Output_Setting_CSV.WriteLine(strBuf);

                                string eOutdoorIndex = "";
                                string eOutdrName = "";
                                string eOutdrModel = "";

                                for (int i0 = 0; i0 < liNoW; i0++)
                                {
                                    if (i0 > 0)
                                    {
                                        // Unit index, name and model are read once per unit row.
                                        eOutdoorIndex = dtSumOutdoor.Rows[i0 - 1]["Outdr_Index"].ToString();
                                        eOutdrName = dtSumOutdoor.Rows[i0 - 1]["Outdr_UName"].ToString();
                                        eOutdrModel = get_OutdrModellName(dtSumOutdoor.Rows[i0 - 1]);
                                    }

                                    strBuf = "";
                                    for (int i1 = 0; i1 < liNoL; i1++)
                                    {
                                        if (i0 == 0)
                                        {
                                            if (i1 == 0) 
                                            { 
                                                strBuf = STC_GLB.mgo_Dba.Get_Language(9) + strBlank; //項目
                                            }
                                            else if (i1 == 1) 
                                            { 
                                                strBuf = strBuf + STC_GLB.mgo_Dba.Get_Language(5) + strBlank; //型式
                                            }
                                            else
                                            {
                                                string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                                strBuf = strBuf + eComMaterlModel + strBlank; 
                                            }
                                        }
                                        else if (i1 == 0) { strBuf = strBuf + eOutdrName + strBlank; }
                                        else if (i1 == 1) { strBuf = strBuf + eOutdrModel + strBlank; }
                                        else
                                        {
                                            string eComMaterlModel = dtBKK.Rows[i1-2]["ModelCD"].ToString();
                                            // Counts are looked up by series, outdoor index and
                                            // model in the selector-5 results.
                                            strBuf = strBuf + get_BranchKitNos(dtResult, pstrSeries, eOutdoorIndex, eComMaterlModel) + strBlank;
                                        }
                                    }
                                    Output_Setting_CSV.WriteLine(strBuf);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                    // Closed after all series. The file is left empty when no series has RB
                    // results.
                    Output_Setting_CSV.Close();
                }

                // DXK.csv
                if (isOutputItem(67))
                {
                    // Per series: a title, then, for each outdoor unit with DX kit rows, a name
                    // line, a header line and one line per kit.
                    StreamWriter Output_Setting_CSV = new StreamWriter(Path.Combine(ps_Path, "DXK_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));
                    for (int ix = 0; ix < g_wdtSeries.Rows.Count; ix++)
                    {
                        if (g_wdtSeries.Rows[ix]["Avlflg"].ToString() == "1")
                        {
                            //接続先MDBの変更
                            int liMDBKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[ix]["Series"].ToString());
                            // The database is switched before the DX kit queries of this series.
                            gi_CrntMdb = CM.ChangeConnectMDB(liMDBKind);

                            string pstrSeries = g_wdtSeries.Rows[ix]["Series"].ToString();
                            // Reassigned for each outdoor unit of the series, and only read after
                            // a query has filled it.
                            DataTable dt = null;

                            // Unlike the other blocks, this title uses the series code rather than
                            // its Message text. It is written even when no DX kit rows follow.
                            strBuf = STC_GLB.mgo_Dba.Get_Language(372) + ":" + pstrSeries;
                            Output_Setting_CSV.WriteLine(strBuf);

                            // 室外機名称
                            g_wdtOutr.Select(null, "DispOrder");
                            // Outdoor units are matched to the series by comparing Series text,
                            // and visited in table row order.
                            foreach (DataRow eRow in g_wdtOutr.Rows)
                            {
                                if (pstrSeries == eRow["Series"].ToString())
                                {
                                    // DX kit rows for one outdoor unit, fetched from the database
                                    // selected for this series.
                                    dt = STC_GLB.mgo_Dba.get_DXKit_Details_Report(pstrSeries, eRow["Outdr_Index"].ToString());
                                    // A unit with no DX kit rows writes nothing, not even its name
                                    // line.
                                    if (dt.Rows.Count > 0)
                                    {
                                        // 室外機名称
                                        strBuf = eRow["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[ix]["Message"].ToString() + ") - " + eRow["xModelName"].ToString();
                                        // For example, unit ODU1 in a series with message S and
                                        // model M gives "ODU1 (S) - M".
                                        Output_Setting_CSV.WriteLine(strBuf);

                                        // DX Kit
                                        string[] eHeaderMsgString = new string[4];
                                        eHeaderMsgString[0] = STC_GLB.mgo_Dba.Get_Language(9);                                      //項目
                                        eHeaderMsgString[1] = STC_GLB.mgo_Dba.Get_Language(948);                                    //DX KIT TYPE
                                        eHeaderMsgString[2] = STC_GLB.mgo_Dba.Get_Language(949);                                    // 機器型式
                                        eHeaderMsgString[3] = STC_GLB.mgo_Dba.Get_Language(376);                                    //数量

                                        // 見出し行出力
                                        strBuf = "";
                                        // Each header entry ends with a delimiter, the last
                                        // included, while the detail lines below do not.
                                        for (int i0 = 0; i0 < eHeaderMsgString.Length; i0++) { strBuf = strBuf + eHeaderMsgString[i0] + strBlank; }
                                        Output_Setting_CSV.WriteLine(strBuf);

                                        // ヘッダ行の出力完成
                                        // 明細行の出力
                                        strBuf = "";
                                        // eValue persists across rows. Slots 0 and 1 carry the
                                        // group's name and model into its later rows, while slots
                                        // 2 and 3 are refilled for each kit row.
                                        string[] eValue = { "", "", "", "" };
                                        // -1 can never match a parsed INDR_Index, so the first row
                                        // always starts a new indoor group. Rows are expected to
                                        // be grouped by INDR_Index, because a change of index is
                                        // what starts a new group.
                                        int eLastHedadimun = -1;
                                        for (int ndlp = 0; ndlp < dt.Rows.Count; ndlp++)
                                        {
                                            // For example, rows (1, kind 3, A), (1, kind 15, K1,
                                            // qty 2), (2, kind 3, B), (2, kind 15, K2, qty 1)
                                            // write two lines: A, A's model, K1, 2 and B, B's
                                            // model, K2, 1, with the delimiter between fields.
                                            int eINDR_Index = STC_GLB.Cnvrt_int(0, dt.Rows[ndlp]["INDR_Index"].ToString());

                                            // The first row of an indoor group sets the name and
                                            // model columns, but only when it is material kind 3;
                                            // otherwise they stay blank. That first row itself is
                                            // never written.
                                            if (eINDR_Index != eLastHedadimun)
                                            {
                                                // Reset at each group start, so a group whose first
                                                // row is not kind 3 does not reuse the previous
                                                // group's name and model.
                                                eValue[0] = "";
                                                eValue[1] = "";

                                                if (STC_GLB.Cnvrt_int(0, dt.Rows[ndlp]["Material_Kind"].ToString()) == 3) 
                                                {
                                                    eValue[0] = dt.Rows[ndlp]["INDR_UName"].ToString();
                                                    eValue[1] = dt.Rows[ndlp]["ModelCD"].ToString();
                                                }
                                            }
                                            else
                                            {
                                                // Cleared for every later row, so a skipped row
                                                // never leaves a kit model or quantity behind.
                                                eValue[2] = "";
                                                eValue[3] = "";
                                                // Following rows of the same group write one line
                                                // each for kind-15 kit materials, repeating the
                                                // group's name and model. Rows of any other kind are
                                                // skipped.
                                                if (STC_GLB.Cnvrt_int(0, dt.Rows[ndlp]["Material_Kind"].ToString()) == 15) 
                                                {
                                                    eValue[2] = dt.Rows[ndlp]["ModelCD"].ToString();
                                                    eValue[3] = dt.Rows[ndlp]["Sum_Quantity"].ToString();

                                                    // Four fields joined with no trailing delimiter.
                                                    strBuf = eValue[0] + strBlank + eValue[1] + strBlank + eValue[2] + strBlank + eValue[3];
                                                    Output_Setting_CSV.WriteLine(strBuf);
                                                }
                                            }

                                            // Updated after every row. Consecutive rows with the
                                            // same index stay in one group, and an index that
                                            // reappears after a different one starts a new group.
                                            eLastHedadimun = eINDR_Index;
                                        }
                                        // The progress bar advances once per outdoor unit here,
                                        // not once per written line.
                                        IncreasePGB();
                                    }
                                }
                            }
                        }
                    }
                    // Closed after all series, including series that wrote only their title.
                    Output_Setting_CSV.Close();
                }
            }

  
        //***********************************************
        //  サービス機の情報をCSVにて出力  
        //  UserOption_*.csv
        //***********************************************
        if (isOutputItem(90))
        {
            // サービス機種CSV
            if (isOutputItem(91))
            {
                // User option header kind 4. The per-unit section below fetches the same kind, so
                // both file types share their columns.
                List<string> eHeaderLst = new List<string>();
                eHeaderLst = Get_RptHeader(4, 0);

                // 室外機名称からにーだれ禁止文字を除去する。
                if (g_wdtProject.Rows.Count > 0)
                {
                    // The project name is used in the file name after unusable characters are
                    // removed. With no project row, no file is written.
                    string eTitle = g_wdtProject.Rows[0]["PRJ_Name"].ToString();
                    // The file name becomes "UserOption_", the project name and then g_suffix,
                    // after RemoveFileNoUseChar.
                    eTitle = "UserOption_" + eTitle;

                    // ユーザーオプション     
                    dv = new DataView(g_wdtUserOption);
                    // Project-level user options are the rows stored with Outdr_Index 0 and the
                    // placeholder series '@@@'.
                    dv.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
                    dv.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

                    // Character removal runs on the whole prefixed title, so unusable characters
                    // in the project name are dropped.
                    eTitle = CM.RemoveFileNoUseChar(eTitle);
                    // Named with the g_suffix current at this point, which may be a timestamp set
                    // by an earlier per-unit section.
                    StreamWriter fsCSVAbbr = new StreamWriter(Path.Combine(ps_Path, eTitle + "_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)
                    // The header takes i = 0, so option rows are read with i - 1. With no project
                    // options, only the header is written.
                    int nRowkCnt = dv.Count + 1;                                                                   //出力行 ※項目名行 0～
                    int nColCnt = eHeaderLst.Count;                                                                //出力列 ※0～
                    for (int i = 0; i < nRowkCnt; i++)
                    {
                        strBuf = "";
                        if (i == 0)
                        {
                            //項目名を出力
                            for (int pCnt = 0; pCnt < nColCnt; pCnt++)
                            {
                                // Each header entry ends with a delimiter.
                                strBuf = strBuf + eHeaderLst[pCnt] + strBlank;
                            }
                        }
                        else
                        {
                            //機種選択のリストを出力
                            strBuf = dv[i - 1]["Option_MMsg"].ToString() + strBlank;
                            // Four data fields, with Nos last and no trailing delimiter.
                            strBuf = strBuf + dv[i - 1]["Option_SMsg"].ToString() + strBlank;
                            strBuf = strBuf + dv[i - 1]["Option_Msg"].ToString() + strBlank;
                            strBuf = strBuf + dv[i - 1]["Nos"].ToString();
                        }
                        //出力
                        fsCSVAbbr.WriteLine(strBuf);
                        // One progress step per line, header included.
                        IncreasePGB();
                    }
                    // Only one project file is written, from the first project row.
                    fsCSVAbbr.Close();
                }
            }

            // 室外機用CSV
            if (isOutputItem(92))
            {
                // Per-unit user option files use the same header kind as the project file.
                List<string> eHeaderLst = new List<string>();
                eHeaderLst = Get_RptHeader(4, 0);

                g_wdtOutr.Select(null, "DispOrder");

                // Each outdoor unit of an accepted series gets its own file even with no user
                // options, in which case the file holds only the header.
                foreach (DataRow oRow in g_wdtOutr.Rows)
                {
                    string eTitle = oRow["Outdr_UName"].ToString() + " - " + oRow["xModelName"].ToString();
                    string eOutdr_Index = oRow["Outdr_Index"].ToString();
                    string eSeries = oRow["Series"].ToString();

                    if (IsAbarableSeries(eSeries) == true)
                    {
                        // This unit's options are selected by its Outdr_Index and its series.
                        dv = new DataView(g_wdtUserOption);
                        // Series is quoted directly. A quote inside the series value breaks this
                        // filter.
                        dv.RowFilter = "Outdr_Index = " + eOutdr_Index + " And Series = '" + eSeries + "'";
                        // Same four-column sort as the project file, so options appear in the same
                        // relative order.
                        dv.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

                        // 室内名称からにーだれ禁止文字を除去する。
                        eTitle = CM.RemoveFileNoUseChar(eTitle);

                        // This keeps the g_suffix current at this point, which may be the last
                        // timestamp set in the indoor or option sections.
                        StreamWriter fsCSVAbbr = new StreamWriter(Path.Combine(ps_Path, eSeries + "_UserOption_" + eTitle + "_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));//文字コード設定(システムデフォルトに設定)
                        // The header line is index 0, so option rows use i - 1.
                        int nRowkCnt = dv.Count + 1;   //出力行 ※項目名行 0～
                        int nColCnt = eHeaderLst.Count;//出力列 ※0～

                        for (int i = 0; i < nRowkCnt; i++)
                        {
                            strBuf = "";
                            if (i == 0)
                            {
                                //項目名を出力
                                for (int pCnt = 0; pCnt < nColCnt; pCnt++)
                                {
                                    strBuf = strBuf + eHeaderLst[pCnt] + strBlank;
                                }
                            }
                            else
                            {
                                //機種選択のリストを出力
                                strBuf = dv[i - 1]["Option_MMsg"].ToString() + strBlank;
                                strBuf = strBuf + dv[i - 1]["Option_SMsg"].ToString() + strBlank;
                                strBuf = strBuf + dv[i - 1]["Option_Msg"].ToString() + strBlank;
                                // Nos is the last field and has no trailing delimiter, unlike the
                                // header.
                                strBuf = strBuf + dv[i - 1]["Nos"].ToString();
                            }

                            //出力
                            fsCSVAbbr.WriteLine(strBuf);
                            // One progress step per line, header included.
                            IncreasePGB();
                        }
                        // Each unit's file is closed before the next unit is visited.
                        fsCSVAbbr.Close();
                    }
                }
            }
        }

        //***********************************************
        //  配置リスト情報をCSVにて出力  
        //***********************************************
        if (isOutputItem(100))
        {
            //接続先MDBの変更
            gi_CrntMdb = CM.ChangeConnectMDB(0);      //固定データベースに変更

            // 配置リスト
            if (isOutputItem(101))
            {
                // Both room list helpers run after the connection above has been switched to
                // database kind 0. Each gets the output path and the delimiter and writes its own
                // file.
                OutCsv_RoomList(ps_Path, strBlank);
            }

            // 配置リストと機器リスト
            if (isOutputItem(102))
            {
                // Runs after the room list when both items are enabled, with the connection still
                // on kind 0.
                OutCsv_RoomIndoorList(ps_Path, strBlank);
            }
        }



    }
    }
}
