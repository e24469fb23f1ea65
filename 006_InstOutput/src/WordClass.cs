/*
 * Writes a numbered report as a chain of RTF files for the project in g_wdtProject, then can turn
 * them into Word and PDF output. creRTF opens the first file with Make_rtfHeader and writes the
 * project and user lines. It then writes each top-level section whose isOutputItem code is on,
 * numbering headings through main_Item and sub_Item. Each fragment is built by _RTF and appended
 * with SaveRtf to crnt_Fname, which changes only at the rtfSeparate and rtfSeparate_Diagram calls.
 * Before touching series data, every per-series loop calls CM.ChangeConnectMDB if the kind differs
 * from gi_CrntMdb, and Make_rftEnd closes the last file before conversion, move and cleanup.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClosedXML.Excel;
using System.IO;
using System.Threading;
using ClsSTC_GLB;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;

namespace Inst_Output
{
    partial class WordClass
    {
        /// <summary>
        /// Takes the base RTF file name, which is kept in gs_rtfName and in the converter's
        /// RtfFileName and is passed again to Delete_UnnecessaryFiles at the end. Everything runs
        /// on the calling thread: the Thread.Sleep pauses, the clipboard pastes and the Word
        /// conversion. The caller therefore waits until every file is written, converted and moved,
        /// and progress shows only through the IncreasePGB calls spread through the sections.
        /// </summary>
        public void creRTF(string ws_rtfFlName)
        {
            // EventMode changes per section: 0 here and for the table sections, 1 for the piping
            // diagram section and 2 for the wiring diagram section, so _RTF holds a different mode
            // while each kind of content is written.
            _RTF.EventMode = 0;
            gs_rtfName = ws_rtfFlName;

            // C_Rtf handles file naming and the final steps. It makes the first name here, is
            // passed to rtfSeparate and rtfSeparate_Diagram when output may move to another file,
            // and at the end runs Rtfs2Docs, DocsToDoc and Move_Rtf2OutputFolder.
            WordCnvrt_Class C_Rtf = new WordCnvrt_Class();
            C_Rtf.RtfFileName = gs_rtfName;

            DataView OD_Source;
            DataTable ODT_Temp;
            // Most table column widths are written as a count times bytePt: 90 * bytePt gives
            // 1620, 38 * bytePt gives 684 and 65 * bytePt gives 1170. Fixed name columns use plain
            // values such as 2000 or 1600 instead.
            int bytePt = 18;  // １バイトのポイント数

            // main_Item numbers top-level headings and only ever goes up, so numbers run 1, 2, 3
            // across the enabled sections. sub_Item numbers the second level and is set back to 0
            // before each top-level section, giving headings such as 2.1 and 2.2.
            int main_Item = 0;
            int sub_Item = 0;

            string Msg = "";
            string Msg2;

            // Gwhere holds the RTF fragment about to be saved and is reused for every write.
            // Filter holds a DataView row filter that the material parts also pass unchanged into
            // the table builder.
            string Gwhere = "";
            string Filter = "";
            // crnt_Fname is the file every SaveRtf call appends to. wi_FileExtNo and wi_DevFileCnt
            // drive the diagram sections: the first is passed by ref to rtfSeparate_Diagram, and
            // the second counts diagrams placed in the current file.
            string crnt_Fname;
            int wi_FileExtNo;
            int wi_DevFileCnt;

            gb_devided = Is_Devide();       // ファイル分割要求を操作し、ファイル分割状態であることをgb_devidedに戻す

            // gi_fNameExtNo starts at 0, so make_DevidedFilaName yields the first name of the
            // sequence. fNameBackUp later holds the name in use before each separation call, so
            // the code can tell whether that call switched files.
            gi_fNameExtNo = 0;
            string fNameBackUp = "";
            crnt_Fname = C_Rtf.make_DevidedFilaName(gi_fNameExtNo); //最初のファイル名

            // Connection kind 0 is selected first and its result kept in gi_CrntMdb. Each later
            // series loop compares against gi_CrntMdb and calls ChangeConnectMDB only when the
            // kind differs, so consecutive series of the same kind cause no further call.
            gi_CrntMdb = CM.ChangeConnectMDB(0);

            // The thread blocks for one second here and again before the first project line is
            // saved. Make_rtfHeader must write the header before any SaveRtf appends to the same
            // file.
            Thread.Sleep(1000);
            Make_rtfHeader(crnt_Fname);
            IncreasePGB();

            // The three project lines are written only when a project row exists, and every value
            // comes from row 0, so any further rows are ignored. With no row this block writes
            // nothing and the report goes straight to the user lines.
            if (g_wdtProject.Rows.Count > 0)
            {
                Gwhere = "";

                // Each heading rebuilds the font table with make_FontTbl, passes the text through
                // Convert_StringItem with g_RichTxBox2, and then wraps it. add_BoldItalic with
                // \fs22 asks for 11 points, because RTF \fs counts half-points.
                _RTF.make_FontTbl();
                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(248) + " : " + g_wdtProject.Rows[0]["PRJ_Name"].ToString();
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_BoldItalic("\\fs22", Msg);
                Gwhere = Msg + "\r\n";
                Thread.Sleep(1000);
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                Gwhere = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(249) + " : " + g_wdtProject.Rows[0]["ManageNo"].ToString();
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_BoldItalic("\\fs22", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                Gwhere = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                Msg2 = "";
                // The building text comes from the first row returned by Get_BuidingInfo. When
                // that lookup returns no rows, Msg2 stays empty and the line is still written,
                // showing just the label and colon.
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_BuidingInfo(g_wdtProject.Rows[0]["Building_ID"].ToString());
                if (dt.Rows.Count > 0)
                {
                    Msg2 = dt.Rows[0]["Message"].ToString();
                }
                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(453) + " : " + Msg2;
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_BoldItalic("\\fs22", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();
            }

            // Item 70 adds optional project details. Each Ldt row gives a label, and its xIndex
            // picks one project column; for example, a row with xIndex 6 prints its Message, a
            // colon and the trimmed Tel value. An xIndex outside 4 to 14, or a column that is
            // empty after trimming, leaves prj_Msg empty, and no line is written for it.
            if (isOutputItem(70))
            {
                string prj_Msg = "";
                DataTable Ldt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OptionLanguage(3, 15);
                if (g_wdtProject.Rows.Count > 0)
                {
                    for (int j = 0; j < Ldt.Rows.Count; j++)
                    {
                        int xInd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Ldt.Rows[j]["xIndex"].ToString());
                        prj_Msg = "";
                        switch (xInd)
                        {
                            case 4: prj_Msg = g_wdtProject.Rows[0]["ClientName"].ToString().Trim(); break;
                            case 5: prj_Msg = g_wdtProject.Rows[0]["Address"].ToString().Trim(); break;
                            case 6: prj_Msg = g_wdtProject.Rows[0]["Tel"].ToString().Trim(); break;
                            case 7: prj_Msg = g_wdtProject.Rows[0]["Fax"].ToString().Trim(); break;
                            case 8: prj_Msg = g_wdtProject.Rows[0]["e_mail"].ToString().Trim(); break;
                            case 9: prj_Msg = g_wdtProject.Rows[0]["Customer"].ToString().Trim(); break;
                            case 10: prj_Msg = g_wdtProject.Rows[0]["Installer"].ToString().Trim(); break;
                            case 11: prj_Msg = g_wdtProject.Rows[0]["Consultant"].ToString().Trim(); break;
                            case 12: prj_Msg = g_wdtProject.Rows[0]["Construct"].ToString().Trim(); break;
                            case 13: prj_Msg = g_wdtProject.Rows[0]["instllation_Date"].ToString().Trim(); break;
                            case 14: prj_Msg = g_wdtProject.Rows[0]["Commission_Start"].ToString().Trim(); break;
                        }
                        if (prj_Msg.Length > 0)
                        {
                            Msg = Ldt.Rows[j]["Message"].ToString() + ": " + prj_Msg;
                            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                            // Detail lines use Normal_String with \fs20, a 10-point size, rather
                            // than the bold heading wrappers. After the loop one blank line closes
                            // the block, even when every value was empty.
                            Gwhere = _RTF.Normal_String("\\fs20", Msg);
                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                        }
                    }
                    Gwhere = _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                }
            }

            // 選択ユーザー情報
            Gwhere = _RTF.RTF_BlankLine2;
            _RTF.make_FontTbl();
            // The three user lines are always written. When g_wdtProject has no rows, the
            // conditional supplies an empty value, so the label still appears followed by a colon.
            Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(515) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["Staff"].ToString() : "");
            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
            Gwhere = _RTF.Normal_String("\\fs20", Msg);
            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
            IncreasePGB();

            _RTF.make_FontTbl();
            Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(516) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["Company"].ToString() : "");
            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
            Gwhere = _RTF.Normal_String("\\fs20", Msg);
            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
            IncreasePGB();

            _RTF.make_FontTbl();
            Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(517) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["your_mail"].ToString() : "");
            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
            Gwhere = _RTF.Normal_String("\\fs20", Msg);
            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
            // The blank line after the third user line separates the user block from the first
            // numbered heading.
            Gwhere = _RTF.RTF_BlankLine2;
            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
            IncreasePGB();

            // Section 10 and its parts 11 to 13. Child codes are tested only inside the parent's
            // block, so turning on 11, 12 or 13 does nothing while 10 is off. As the first
            // numbered section, it writes no page break before its heading.
            if (isOutputItem(10))
            {
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                // main_Item goes up before use, so the first enabled section is numbered 1. The
                // heading is bold at \fs20, as are all later section and part headings.
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(212);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                // Part 11 lists materials per available series. Its subheading uses the same
                // language text as the section heading, so the pair reads as 1 and 1.1 with the
                // same title.
                if (isOutputItem(11))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(212);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    // Only series whose Avlflg column is the string "1" are processed. The same
                    // test gates every per-series loop in this method, and each loop repeats the
                    // connection check before reading series data.
                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            // The three material parts split rows by Material_Kind: kind 5 goes to
                            // the pipe table of part 12, kind 11 to part 13, and every other kind
                            // is listed here. The series value passes through StringAdd before
                            // being placed in the expression.
                            Filter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ws_Series)
                                            + " And Material_Kind <> 5 And Material_Kind <> 11";
                            // ViewDataNos serves as a row count. When the filter matches nothing,
                            // neither the series caption nor the table is written, so a series
                            // without such materials leaves nothing in this part.
                            if (_RTF.ViewDataNos(g_wdtMaterial, Filter) > 0)
                            {
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                // Hd, So and Fd are parallel arrays for the table builder, giving
                                // the header text, width and source column for each column
                                // position. Here three columns show ModelCD, Quantity and Type at
                                // widths 3000, 1200 and 4500. RTF_Table gets the same Filter and
                                // an empty sort.
                                string[] Hd = new string[3];
                                int[] So = new int[3];
                                string[] Fd = new string[3];

                                Hd[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                                Hd[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(97);
                                Hd[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(12);

                                So[0] = 3000;
                                So[1] = 1200;
                                So[2] = 4500;

                                Fd[0] = "ModelCD";
                                Fd[1] = "Quantity";
                                Fd[2] = "Type";
                                Gwhere = _RTF.RTF_Table(g_wdtMaterial, Filter, "", Hd, So, Fd);
                                // Every table is followed by RTF_BlankLine2 inside the same
                                // fragment, so the spacing is saved together with the table in a
                                // single SaveRtf call.
                                Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                IncreasePGB();
                            }
                        }
                    }
                }
                if (isOutputItem(12))   // データ指定に対応
                {
                    // pWi holds the two widths, 1200 and 800. Both MakePipeHeader and
                    // MakePipeTable get them, so the header and the body use the same column
                    // widths.
                    int[] pWi = { 1200, 800 };
                    int pQ;

                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(275);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            OD_Source = new DataView(g_wdtMaterial);
                            // Only kind 5 rows of the current series are kept, sorted by xPpDia.
                            // pQ is the number of matching rows and is passed to MakePipeHeader.
                            // With zero rows the series is skipped entirely.
                            OD_Source.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ws_Series) + " And Material_Kind = 5";
                            OD_Source.Sort = "xPpDia";
                            pQ = OD_Source.Count;

                            if (pQ > 0)
                            {
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372)
                                                + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                // The header label adds the length unit text: row 0 of
                                // Utils._dtPrefernce, column Length, is parsed with int.Parse and
                                // passed to getUnitDescription with 3. int.Parse throws a
                                // FormatException if that cell does not hold an integer.
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(176) + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
                                Gwhere = MakePipeHeader(Msg, pWi[0], pWi[1], pQ);
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                IncreasePGB();

                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(71);
                                // MakePipeTable gets the view already filtered and sorted, so the
                                // pipe rows appear in xPpDia order under the header built just
                                // above.
                                Gwhere = MakePipeTable(OD_Source, Msg, pWi[0], pWi[1]);
                                Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                IncreasePGB();
                            }
                        }
                    }
                }

                // Part 13 lists kind 11 material rows sorted by ModelCD. The second column's
                // header is the weight unit text, built the same way from the Weight preference
                // with getUnitDescription and 8.
                if (isOutputItem(13))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(276);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            Filter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ws_Series) + " And Material_Kind = 11";
                            string Base_Sort = "ModelCD";
                            if (_RTF.ViewDataNos(g_wdtMaterial, Filter) > 0)
                            {
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd = new string[2];
                                int[] So = new int[2];
                                string[] Fd = new string[2];

                                Hd[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(119);
                                Hd[1] = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));

                                So[0] = 2200;
                                So[1] = 1000;

                                Fd[0] = "ModelCD";
                                // The second column reads xQty, not Quantity as in part 11.
                                Fd[1] = "xQty";
                                Gwhere = _RTF.RTF_Table(g_wdtMaterial, Filter, Base_Sort, Hd, So, Fd);

                                Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                IncreasePGB();
                            }
                        }
                    }
                }

                // One more progress step closes section 10, whether or not any of its parts wrote
                // output.
                IncreasePGB();
            }

            // sub_Item goes back to 0 before every top-level section, so each one starts its part
            // numbering at 1.
            sub_Item = 0;

            // Section 20 covers indoor data. A page break comes first only when main_Item is above
            // 0, that is, when an earlier section already wrote a numbered heading. If section 10
            // was off, section 20 starts on the current page and is numbered 1.
            if (isOutputItem(20))
            {
                Gwhere = "";
                if (main_Item > 0)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(277);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                if (isOutputItem(21))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(278);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    // The abbreviation list is read with connection kind 0, so the connection is
                    // switched back if an earlier series loop left another kind selected.
                    if (gi_CrntMdb != 0)
                    {
                        gi_CrntMdb = CM.ChangeConnectMDB(0);
                    }
                    // Get_Abbreviations(21) supplies four text columns, Message0 to Message3, laid
                    // out at widths 1200, 3500, 1200 and 3800. RTF_Table2 gets the empty Gwhere
                    // and an empty sort as its second and third arguments.
                    ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Abbreviations(21);
                    Gwhere = "";
                    string Base_Sort = "";
                    int[] Pw_Ix = { 1200, 3500, 1200, 3800 };
                    string[] Fds_Ix = { "Message0", "Message1", "Message2", "Message3" };

                    Gwhere = _RTF.RTF_Table2(ODT_Temp, Gwhere, Base_Sort, Pw_Ix, Fds_Ix);
                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                    IncreasePGB();
                }
                // 室内機
                if (isOutputItem(22))
                {
                    // Part 22 writes one block per outdoor unit. For every available series, each
                    // g_wdtOutr row with the same Series gets its own numbered subheading, an
                    // indoor table, and a second table whose layout depends on the indoor rows.
                    // sub_Item here counts outdoor units and carries on after part 21 if that part
                    // was written.
                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            foreach (DataRow dr in g_wdtOutr.Rows)
                            {
                                if (ws_Series == dr["Series"].ToString())
                                {
                                    sub_Item++;
                                    _RTF.make_FontTbl();
                                    Msg = "";
                                    // The text is the unit name, then the series caption in
                                    // parentheses, then the model name. The numbers are put in
                                    // front, giving something like 2.3. followed by that text.
                                    Msg = dr["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ") - " + dr["xModelName"].ToString();
                                    Msg = main_Item.ToString() + "." + sub_Item + "." + Msg;
                                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                    Msg = _RTF.add_Bold("\\fs20", Msg);
                                    Gwhere = Msg + "\r\n";
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    string OA_Number = dr["Outdr_Index"].ToString();
                                    OD_Source = new DataView(g_wdtInnr);
                                    // Kept rows belong to this outdoor unit and series, have
                                    // FutureFlag 0, and are ordered by CnectOrder. OA_Number goes
                                    // into the expression without quotes, so the Outdr_Index text
                                    // must be numeric for the filter to parse.
                                    OD_Source.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0"
                                                        , OA_Number, Utils.StringAdd(ws_Series));
                                    OD_Source.Sort = "CnectOrder";

                                    // Header texts come from Get_RptHeaderWithoutN(2, 1). The
                                    // length of that list sets how many columns the table has, and
                                    // the two switches below assign width and source column by
                                    // position.
                                    List<string> headerStr = Get_RptHeaderWithoutN(2, 1);    // 2 - 1
                                    string[] Hd = new string[headerStr.Count];
                                    int[] So = new int[headerStr.Count];
                                    string[] Fd = new string[headerStr.Count];
                                    for (int j = 0; j < headerStr.Count; j++)
                                    {
                                        Hd[j] = headerStr[j];
                                    }

                                    // Widths for layout 2-1: column 0 is 2000, column 1 is 90 * 18
                                    // = 1620, column 4 is 50 * 18 = 900, columns 6, 8 and 11 are
                                    // 32 * 18 = 576, and every other column is 684.
                                    int Pg = 0;
                                    for (int j = 0; j < headerStr.Count; j++)
                                    {
                                        switch (j)
                                        {
                                            case 0: Pg = 2000; break;
                                            case 1: Pg = 90 * bytePt; break;
                                            case 4: Pg = 50 * bytePt; break;
                                            case 6: case 8: case 11: Pg = 32 * bytePt; break;
                                            default: Pg = 38 * bytePt; break;
                                        }
                                        So[j] = Pg;
                                    }
                                    string Ss_Nm = "";
                                    // Positions 0 to 11 map to fixed column names, running from
                                    // INDR_UName and xModel through xCapaC and xCapaH, the xTempC
                                    // group, and the xTempH group ending in xHC.
                                    for (int j = 0; j < headerStr.Count; j++)
                                    {
                                        switch (j)
                                        {
                                            case 0: Ss_Nm = "INDR_UName"; break;
                                            case 1: Ss_Nm = "xModel"; break;
                                            case 2: Ss_Nm = "xCapaC"; break;
                                            case 3: Ss_Nm = "xCapaH"; break;
                                            case 4: Ss_Nm = "xTempC"; break;     //温度
                                            case 5: Ss_Nm = "xRqTC"; break;
                                            case 6: Ss_Nm = "xTC"; break;
                                            case 7: Ss_Nm = "xRqSC"; break;
                                            case 8: Ss_Nm = "xSC"; break;
                                            case 9: Ss_Nm = "xTempH"; break;
                                            case 10: Ss_Nm = "xRqHC"; break;
                                            case 11: Ss_Nm = "xHC"; break;
                                        }
                                        Fd[j] = Ss_Nm;
                                    }
                                    // The first table is saved before the second layout is chosen.
                                    // OD_Source is reused, so both tables show the same filtered
                                    // and ordered indoor rows.
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd, So, Fd);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                    IncreasePGB();

                                    // Two tests on the indoor rows choose among four layouts for
                                    // the second table. HasOAUnit picks header sets 2-6 or 2-2
                                    // over 2-5 or 2-3. HasDXKitType then picks the variant with
                                    // the extra xDXK_HtExchng column. For example, rows with an OA
                                    // unit and no DX kit use header set 2-2 with eleven mapped
                                    // positions.
                                    if (HasOAUnit(OD_Source))
                                    {
                                        //  2 - 6:OA
                                        if (HasDXKitType(OD_Source))
                                        {
                                            // With an OA unit and a DX kit, the name column
                                            // narrows to 1600. Positions 1 and 2 show xInsideTmp_C
                                            // and xInsideTmp_H where the other layouts show the
                                            // model, and position 10 holds xDXK_HtExchng before
                                            // the final @@@ column at 11.
                                            headerStr = Get_RptHeaderWithoutN(2, 6);
                                            Hd = new string[headerStr.Count];
                                            So = new int[headerStr.Count];
                                            Fd = new string[headerStr.Count];
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                Hd[j] = headerStr[j];
                                            }
                                            // Widths for 2-6: 1600 for the name, 990 for positions
                                            // 1 to 3, 720 for position 4, 1260 for xWHD at 8, 720
                                            // for position 10, 1170 for position 11, and 684
                                            // everywhere else.
                                            Pg = 0;
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Pg = 1600; break;
                                                    case 1: case 2: case 3: Pg = 55 * bytePt; break;
                                                    case 4: Pg = 40 * bytePt; break;
                                                    case 8: Pg = 70 * bytePt; break;
                                                    case 10: Pg = 40 * bytePt; break;
                                                    case 11: Pg = 65 * bytePt; break;
                                                    default: Pg = 38 * bytePt; break;
                                                }
                                                So[j] = Pg;
                                            }
                                            Ss_Nm = "";
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Ss_Nm = "INDR_UName"; break;    //名称
                                                    case 1: Ss_Nm = "xInsideTmp_C"; break;//室内温度 冷房
                                                    case 2: Ss_Nm = "xInsideTmp_H"; break;//室内温度 暖房
                                                    case 3: Ss_Nm = "@@@2"; break;        // 23.3/15.5℃WB 
                                                    case 4: Ss_Nm = "@@@3"; break;        // -2.4/4.1℃WB
                                                    case 5: Ss_Nm = "xSound"; break;        //騒音
                                                    case 6: Ss_Nm = "Rated_MCA"; break;   //容量
                                                    case 7: Ss_Nm = "xMCA"; break;        //容量
                                                    case 8: Ss_Nm = "xWHD"; break;            //寸法(W×H×D)
                                                    case 9: Ss_Nm = "xWeight"; break;           //質量
                                                    case 10: Ss_Nm = "xDXK_HtExchng"; break;// DXKIT熱交換器
                                                    case 11: Ss_Nm = "@@@"; break;           //関連
                                                }
                                                Fd[j] = Ss_Nm;
                                            }
                                        }
                                        else
                                        {
                                            // With an OA unit and no DX kit, the layout matches
                                            // 2-6 without the heat exchanger column. @@@ moves to
                                            // position 10 and takes the 1170 width, and the name
                                            // column stays at 2000.
                                            headerStr = Get_RptHeaderWithoutN(2, 2);    // 2 - 2
                                            Hd = new string[headerStr.Count];
                                            So = new int[headerStr.Count];
                                            Fd = new string[headerStr.Count];
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                Hd[j] = headerStr[j];
                                            }
                                            Pg = 0;
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Pg = 2000; break;
                                                    case 1: case 2: case 3: Pg = 55 * bytePt; break;
                                                    case 4: Pg = 40 * bytePt; break;
                                                    case 8: Pg = 70 * bytePt; break;
                                                    case 10: Pg = 65 * bytePt; break;
                                                    default: Pg = 38 * bytePt; break;
                                                }
                                                So[j] = Pg;
                                            }
                                            Ss_Nm = "";
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Ss_Nm = "INDR_UName"; break;    //名称
                                                    case 1: Ss_Nm = "xInsideTmp_C"; break;//室内温度 冷房
                                                    case 2: Ss_Nm = "xInsideTmp_H"; break;//室内温度 暖房
                                                    case 3: Ss_Nm = "@@@2"; break;        // 23.3/15.5℃WB 
                                                    case 4: Ss_Nm = "@@@3"; break;        // -2.4/4.1℃WB
                                                    case 5: Ss_Nm = "xSound"; break;        //騒音
                                                    case 6: Ss_Nm = "Rated_MCA"; break;   //容量
                                                    case 7: Ss_Nm = "xMCA"; break;        //容量
                                                    case 8: Ss_Nm = "xWHD"; break;            //寸法(W×H×D)
                                                    case 9: Ss_Nm = "xWeight"; break;           //質量
                                                    case 10: Ss_Nm = "@@@"; break;           //関連
                                                }
                                                Fd[j] = Ss_Nm;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without an OA unit, position 1 shows xModel instead of
                                        // the two inside temperatures, so each later field sits
                                        // one position earlier than in the OA layouts. With a DX
                                        // kit, xDXK_HtExchng is at 9 and @@@ at 10.
                                        if (HasDXKitType(OD_Source))
                                        {
                                            // 2 - 5
                                            headerStr = Get_RptHeaderWithoutN(2, 5);
                                            Hd = new string[headerStr.Count];
                                            So = new int[headerStr.Count];
                                            Fd = new string[headerStr.Count];
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                Hd[j] = headerStr[j];
                                            }
                                            // Widths for 2-5: 1600, 1620, 990 and 720 for
                                            // positions 0 to 3, then 1260 for xWHD at 7, 720 at 9,
                                            // 1170 at 10, and 684 for the rest.
                                            Pg = 0;
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Pg = 1600; break;
                                                    case 1: Pg = 90 * bytePt; break;
                                                    case 2: Pg = 55 * bytePt; break;
                                                    case 3: Pg = 40 * bytePt; break;
                                                    case 7: Pg = 70 * bytePt; break;
                                                    case 9: Pg = 40 * bytePt; break;
                                                    case 10: Pg = 65 * bytePt; break;
                                                    default: Pg = 38 * bytePt; break;
                                                }
                                                So[j] = Pg;
                                            }
                                            Ss_Nm = "";
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Ss_Nm = "INDR_UName"; break;    //名称
                                                    case 1: Ss_Nm = "xModel"; break;        //型式
                                                    case 2: Ss_Nm = "@@@2"; break;        //容量
                                                    case 3: Ss_Nm = "@@@3"; break;        //容量
                                                    case 4: Ss_Nm = "xSound"; break;        //騒音
                                                    case 5: Ss_Nm = "Rated_MCA"; break;   //容量
                                                    case 6: Ss_Nm = "xMCA"; break;        //容量
                                                    case 7: Ss_Nm = "xWHD"; break;            //寸法(W×H×D)
                                                    case 8: Ss_Nm = "xWeight"; break;           //質量
                                                    case 9: Ss_Nm = "xDXK_HtExchng"; break;// DXKIT熱交換器
                                                    case 10: Ss_Nm = "@@@"; break;           //関連
                                                }
                                                Fd[j] = Ss_Nm;
                                            }
                                        }
                                        else
                                        {
                                            // 2 - 3
                                            headerStr = Get_RptHeaderWithoutN(2, 3);
                                            Hd = new string[headerStr.Count];
                                            So = new int[headerStr.Count];
                                            Fd = new string[headerStr.Count];
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                Hd[j] = headerStr[j];
                                            }
                                            Pg = 0;
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Pg = 2000; break;
                                                    case 1: Pg = 90 * bytePt; break;
                                                    case 2: Pg = 55 * bytePt; break;
                                                    case 3: Pg = 40 * bytePt; break;
                                                    case 7: Pg = 70 * bytePt; break;
                                                    case 9: Pg = 65 * bytePt; break;
                                                    default: Pg = 38 * bytePt; break;
                                                }
                                                So[j] = Pg;
                                            }
                                            Ss_Nm = "";
                                            for (int j = 0; j < headerStr.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: Ss_Nm = "INDR_UName"; break;    //名称
                                                    case 1: Ss_Nm = "xModel"; break;        //型式
                                                    case 2: Ss_Nm = "@@@2"; break;        //容量
                                                    case 3: Ss_Nm = "@@@3"; break;        //容量
                                                    case 4: Ss_Nm = "xSound"; break;        //騒音
                                                    case 5: Ss_Nm = "Rated_MCA"; break;   //容量
                                                    case 6: Ss_Nm = "xMCA"; break;        //容量
                                                    case 7: Ss_Nm = "xWHD"; break;            //寸法(W×H×D)
                                                    case 8: Ss_Nm = "xWeight"; break;           //質量
                                                    case 9: Ss_Nm = "@@@"; break;           //関連
                                                }
                                                Fd[j] = Ss_Nm;
                                            }
                                        }
                                    }
                                    // Whichever layout was chosen, the second table is built from
                                    // the same OD_Source as the first and saved with its blank
                                    // line.
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd, So, Fd);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                    IncreasePGB();
                                }
                            }
                        }
                    }

                    // make_Parcial_rtfTable runs once, after every series and outdoor unit of part
                    // 22 has been written, not once per unit.
                    make_Parcial_rtfTable(crnt_Fname);
                }
            }

            sub_Item = 0;

            // Section 30 covers outdoor data in parts 31 and 32. Like section 20, it starts with a
            // page break when an earlier section already wrote a number.
            if (isOutputItem(30))
            {
                Gwhere = "";
                if (main_Item > 0)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(280);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                if (isOutputItem(31))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(278);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    // Part 31 reads abbreviation list 22 on connection kind 0 and lays out its
                    // four columns with widths 1500, 3300, 1500 and 3300.
                    if (gi_CrntMdb != 0)
                    {
                        gi_CrntMdb = CM.ChangeConnectMDB(0);
                    }
                    ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Abbreviations(22);
                    Gwhere = "";
                    string Base_Sort = "";
                    int[] Pw_Ix = { 1500, 3300, 1500, 3300 };
                    string[] Fds_Ix = { "Message0", "Message1", "Message2", "Message3" };

                    Gwhere = _RTF.RTF_Table2(ODT_Temp, Gwhere, Base_Sort, Pw_Ix, Fds_Ix);
                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                #region 指定された技術諸元仕様
                // Part 32 reuses the section title text as its subheading. For each available
                // series it writes two tables over the same g_wdtTOutdoor view, then passes that
                // view to print_Difference_MFA.
                if (isOutputItem(32))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(280);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            OD_Source = new DataView(g_wdtTOutdoor);
                            // Rows of the current series are sorted by Series, Outdr_Index and
                            // Conpo_No, so the rows of one outdoor unit stay together. With no
                            // rows the series caption is not written either.
                            OD_Source.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ws_Series);
                            OD_Source.Sort = "Series, Outdr_Index, Conpo_No";
                            if (OD_Source.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372)
                                                + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                List<string> hd1Items = Get_RptHeaderWithoutN(3, 1);
                                string[] Hd1 = new string[hd1Items.Count];
                                int[] So1 = new int[hd1Items.Count];
                                string[] Fd1 = new string[hd1Items.Count];
                                for (int j = 0; j < hd1Items.Count; j++)
                                {
                                    Hd1[j] = hd1Items[j];
                                }
                                // Widths for header set 3-1: 2000 for the name, 1620 for the
                                // model, 900 for position 7, and 684 for all other positions.
                                int Pg = 0;
                                for (int j = 0; j < hd1Items.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: Pg = 2000; break;
                                        case 1: Pg = 90 * bytePt; break;
                                        case 7: Pg = 50 * bytePt; break;
                                        default: Pg = 38 * bytePt; break;
                                    }
                                    So1[j] = Pg;
                                }
                                string Ss_Nm = "";
                                // Positions 0 to 10 map from xOutdoorName and ModelName through
                                // xEER, xCOP, ActConnect and the two Rer fields, to Temp_C,
                                // ActCapa_C, Temp_H and ActCapa_H.
                                for (int j = 0; j < hd1Items.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: Ss_Nm = "xOutdoorName"; break;  //名称
                                        case 1: Ss_Nm = "ModelName"; break;     //型式
                                        case 2: Ss_Nm = "xEER"; break;          //効率
                                        case 3: Ss_Nm = "xCOP"; break;          //効率
                                        case 4: Ss_Nm = "ActConnect"; break;        //容量
                                        case 5: Ss_Nm = "Rer_TC"; break;        //容量
                                        case 6: Ss_Nm = "Rer_HC"; break;        //容量
                                        case 7: Ss_Nm = "Temp_C"; break;        //温度
                                        case 8: Ss_Nm = "ActCapa_C"; break;
                                        case 9: Ss_Nm = "Temp_H"; break;        //温度
                                        case 10: Ss_Nm = "ActCapa_H"; break;
                                    }
                                    Fd1[j] = Ss_Nm;
                                }

                                // A view of more than 200 rows takes a separate path.
                                // StreamOut_Rtf is first called with just the file name.
                                // Large_RTF_Table_View then builds the table as a list of strings,
                                // the blank line is added as one more entry, and the list goes to
                                // StreamOut_Rtf. Views of 200 rows or fewer go through
                                // RTF_Table_View and SaveRtf as elsewhere; for example, 201 rows
                                // take the list path and 200 do not.
                                if (OD_Source.Count > 200)
                                {
                                    _RTF.StreamOut_Rtf(crnt_Fname);

                                    List<string> rt_Data = _RTF.Large_RTF_Table_View(OD_Source, Hd1, So1, Fd1);
                                    rt_Data.Add(_RTF.RTF_BlankLine2);

                                    _RTF.StreamOut_Rtf(crnt_Fname, rt_Data);
                                    rt_Data.Clear();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd1, So1, Fd1);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                }

                                IncreasePGB();

                                List<string> hd2Items = Get_RptHeaderWithoutN(3, 2);
                                string[] Hd2 = new string[hd2Items.Count];
                                int[] So2 = new int[hd2Items.Count];
                                string[] Fd2 = new string[hd2Items.Count];
                                for (int j = 0; j < hd2Items.Count; j++)
                                {
                                    Hd2[j] = hd2Items[j];
                                }
                                // Widths for header set 3-2: 1600 for the name, 1440 for the
                                // model, 990 for position 2, 810 for positions 3 and 4, 1260 for
                                // positions 7 and 10, and 720 for the rest.
                                Pg = 0;
                                for (int j = 0; j < hd2Items.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: Pg = 1600; break;
                                        case 1: Pg = 80 * bytePt; break;
                                        case 2: Pg = 55 * bytePt; break;
                                        case 3: case 4: Pg = 45 * bytePt; break;
                                        case 7: Pg = 70 * bytePt; break;
                                        case 10: Pg = 70 * bytePt; break;
                                        default: Pg = 40 * bytePt; break;
                                    }
                                    So2[j] = Pg;
                                }
                                Ss_Nm = "";
                                for (int j = 0; j < hd2Items.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: Ss_Nm = "xOutdoorName"; break;  //名称
                                        case 1: Ss_Nm = "ModelName"; break;     //型式
                                        case 2: Ss_Nm = "PS"; break;
                                        case 3: Ss_Nm = "Rated_CMCA"; break;     //容量
                                        case 4: Ss_Nm = "Rated_HMCA"; break;   //容量
                                        case 5: Ss_Nm = "xMCA"; break;        //容量
                                        case 6: Ss_Nm = "xMFA"; break;        //容量
                                        case 7: Ss_Nm = "xWHD"; break;            //寸法(W×H×D)
                                        case 8: Ss_Nm = "xWeight"; break;           //質量
                                        case 9: Ss_Nm = "xRefrig"; break;       //冷媒
                                        case 10: Ss_Nm = "@@@1"; break;           //関連
                                    }
                                    Fd2[j] = Ss_Nm;
                                }
                                // The second table chooses between the list path and SaveRtf with
                                // the same 200-row limit, based on the same view count.
                                if (OD_Source.Count > 200)
                                {
                                    _RTF.StreamOut_Rtf(crnt_Fname);

                                    List<string> rt_Data = _RTF.Large_RTF_Table_View(OD_Source, Hd2, So2, Fd2);
                                    rt_Data.Add(_RTF.RTF_BlankLine2);

                                    _RTF.StreamOut_Rtf(crnt_Fname, rt_Data);
                                    rt_Data.Clear();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd2, So2, Fd2);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                }

                                // Next, print_Difference_MFA gets the current file, the header
                                // text at position 4 (the column mapped to Rated_HMCA) and the
                                // same view, so header set 3-2 must have at least five entries.
                                IncreasePGB();
                                //最大運転電流 ／ 最大ブレーカ容量 表出力
                                print_Difference_MFA(crnt_Fname, Hd2[4], OD_Source);
                            }
                        }
                    }
                }
                #endregion
            }

            // The name in use is kept in fNameBackUp before rtfSeparate may return a new one, and
            // the diagram code compares the two to learn whether the file just changed. The
            // separation happens whether or not section 40 is on, and the extension counter and
            // diagram count start again at 0.
            fNameBackUp = crnt_Fname;
            crnt_Fname = rtfSeparate(C_Rtf);
            wi_FileExtNo = 0;
            wi_DevFileCnt = 0;

            sub_Item = 0;

            // Section 40 places piping diagrams from g_bitMaps. main_Item goes up without a page
            // break. The section heading is written only before the first diagram that matches an
            // available series, as tracked by my_title.
            if (isOutputItem(40))
            {
                _RTF.EventMode = 1;
                main_Item++;

                int my_title = 0;
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {

                        int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        if (gi_CrntMdb != mk)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(mk);
                        }
                        string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                        // wi_DevFileCnt restarts at 0 for each series, so a pair of diagrams
                        // sharing a file never spans two series.
                        wi_DevFileCnt = 0;

                        foreach (_PipingBitMap Bm_Rt in g_bitMaps)
                        {
                            if (ws_Series == Bm_Rt.Series)
                            {
                                // Series SN puts two diagrams in each file. When the count reaches
                                // 2 it wraps to 0, and a count of 0 starts a new file; otherwise a
                                // blank line separates the second diagram from the first. For
                                // three SN diagrams, counts 0, 1 and 2 give a new file, a blank
                                // line, then a new file. Every other series starts a new file for
                                // each diagram.
                                if (Bm_Rt.Series == enm_Series.SN.ToString())
                                {
                                    if (wi_DevFileCnt == 2)     // ファイル単位で２列に設定
                                    {
                                        wi_DevFileCnt = 0;
                                    }
                                    if (wi_DevFileCnt == 0)
                                    {
                                        // A page break is saved only when crnt_Fname still equals
                                        // fNameBackUp and IsNextFnameChng(wi_FileExtNo) returns
                                        // false. Otherwise the switch happens without one.
                                        if (fNameBackUp == crnt_Fname)
                                        {
                                            if (!IsNextFnameChng(wi_FileExtNo))
                                            {
                                                Gwhere = _RTF.RTF_Page;
                                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                                IncreasePGB();
                                            }
                                        }
                                        fNameBackUp = crnt_Fname;
                                        // rtfSeparate_Diagram gets wi_FileExtNo by ref and may
                                        // change it. The name it returns becomes crnt_Fname for
                                        // every following write, while fNameBackUp keeps the
                                        // previous name.
                                        crnt_Fname = rtfSeparate_Diagram(C_Rtf, ref wi_FileExtNo);  //新ファイル名
                                        IncreasePGB();
                                    }
                                    else
                                    {
                                        Gwhere = _RTF.RTF_BlankLine2;
                                        Gwhere += "\r\n";
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    }
                                }
                                else
                                {
                                    if (fNameBackUp == crnt_Fname)
                                    {
                                        if (!IsNextFnameChng(wi_FileExtNo))
                                        {
                                            Gwhere = _RTF.RTF_Page;
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                            IncreasePGB();
                                        }
                                    }

                                    fNameBackUp = crnt_Fname;
                                    crnt_Fname = rtfSeparate_Diagram(C_Rtf, ref wi_FileExtNo); //新ファイル名
                                    IncreasePGB();
                                }
                                // my_title stays 1 for the rest of the section, so the section
                                // heading appears once, in whichever file holds the first matching
                                // diagram.
                                if (my_title == 0)
                                {
                                    _RTF.make_FontTbl();
                                    Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(282);
                                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                    Msg = _RTF.add_Bold("\\fs20", Msg);
                                    Gwhere = Msg + "\r\n";
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                my_title = 1;
                                sub_Item++;
                                _RTF.make_FontTbl();
                                Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(31)
                                                    + " " + Bm_Rt.Outdr_UName + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")";
                                // Status 3 adds a language text between asterisks to the heading
                                // and skips the image and every note below it.
                                if (Bm_Rt.Status == 3)
                                {
                                    Msg = Msg + "     *** " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(520) + " ***";
                                }
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                IncreasePGB();
                                if (Bm_Rt.Status != 3)
                                {
                                    // 冷媒配管系統図　－　出力
                                    if (File.Exists(Bm_Rt.FileName))
                                    {
                                        // g_RichTxBox3 is cleared, undo buffer included, before
                                        // each paste, so it holds only the current diagram when
                                        // GetGraphic_Large reads it.
                                        g_RichTxBox3.Clear();
                                        g_RichTxBox3.ClearUndo();

                                        Bitmap MyBmp = new Bitmap(Bm_Rt.FileName);
                                        string Dia_NM = Bm_Rt.FileName;
                                        try
                                        {
                                            // The bitmap goes onto the clipboard with the copy
                                            // flag false. It is pasted into g_RichTxBox3 only if
                                            // the box accepts the bitmap format, and then the
                                            // clipboard is cleared. WinForms clipboard calls need
                                            // the thread to run in single-threaded apartment mode.
                                            Clipboard.SetDataObject(MyBmp, false);
                                            DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                            if (g_RichTxBox3.CanPaste(format))
                                            {
                                                g_RichTxBox3.Paste();
                                            }
                                            Clipboard.Clear();

                                            // GetGraphic_Large is called with 0 for piping and
                                            // returns the picture as a list of RTF strings, each
                                            // saved in order. The wiring section calls it with 1.
                                            List<string> oldGwhere = _RTF.GetGraphic_Large(0, g_RichTxBox3, MyBmp);
                                            foreach (string MS in oldGwhere)
                                            {
                                                _RTF.SaveRtf(MS, crnt_Fname, true);
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure in the paste or conversion is reported
                                            // through SubMessageOut with the diagram file name and
                                            // the exception message. Writing then carries on with
                                            // the blank line and the refrigerant text.
                                            string errList = "Piping Dia : " + Dia_NM + ",  " + ex.Message;
                                            SubMessageOut(1, errList);
                                        }
                                        // MyBmp is disposed after the try whether or not the paste
                                        // worked, which under GDI+ also frees the lock on the
                                        // image file.
                                        MyBmp.Dispose();

                                        Gwhere = _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        // Output_Refgerant_rtf builds the refrigerant text for
                                        // this series and outdoor index from g_wdtTOutdoor. It is
                                        // saved under the diagram with a blank line after it.
                                        Gwhere = Output_Refgerant_rtf(ws_Series, Bm_Rt.Outdr_Index.ToString(), g_wdtTOutdoor);
                                        Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                        // Two optional notes follow, each after a blank line: a
                                        // fixed language text when SlmSuccess is true, and the
                                        // diagram's own Msg when it is not empty. Neither note
                                        // gets the bold or size wrapper.
                                        if (Bm_Rt.SlmSuccess == true)
                                        {
                                            Gwhere = _RTF.RTF_BlankLine2;
                                            Gwhere += "\r\n";
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                            _RTF.make_FontTbl();
                                            Msg = " *** " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(986) + " ***";
                                            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                            Gwhere = Msg;
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        }
                                        if (Bm_Rt.Msg != @"")
                                        {
                                            Gwhere = _RTF.RTF_BlankLine2;
                                            Gwhere += "\r\n";
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                            _RTF.make_FontTbl();
                                            Msg = Bm_Rt.Msg;
                                            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                            Gwhere = Msg;
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        }
                                    }

                                    IncreasePGB();
                                    // The count goes up only inside the status check, so an SN
                                    // pair is made of two diagrams that were actually drawn.
                                    wi_DevFileCnt++;
                                }
                            }
                        }
                    }
                }

            }
            // Another separation follows the piping section, again whether or not that section
            // ran. wi_DevFileCnt is reset for wiring, while the same C_Rtf continues the name
            // sequence.
            fNameBackUp = crnt_Fname;
            crnt_Fname = rtfSeparate(C_Rtf);
            wi_FileExtNo = 0;
            wi_DevFileCnt = 0;

            sub_Item = 0;

            // Section 50 places wiring diagrams from g_bitMapsW with the same file grouping as
            // section 40, using EventMode 2. Here every matching entry adds to wi_DevFileCnt, and
            // there is no status 3 case.
            if (isOutputItem(50))
            {
                _RTF.EventMode = 2;
                main_Item++;

                int my_title = 0;
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {

                        int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        if (gi_CrntMdb != mk)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(mk);
                        }
                        string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                        wi_DevFileCnt = 0;

                        foreach (_PipingBitMap Bm_Wr in g_bitMapsW)
                        {
                            if (ws_Series == Bm_Wr.Series)
                            {
                                if (Bm_Wr.Series == enm_Series.SN.ToString())
                                {
                                    if (wi_DevFileCnt == 2)     // ファイル単位で２列に設定
                                    {
                                        wi_DevFileCnt = 0;
                                    }
                                    if (wi_DevFileCnt == 0)
                                    {
                                        if (fNameBackUp == crnt_Fname)
                                        {
                                            if (!IsNextFnameChng(wi_FileExtNo))
                                            {
                                                Gwhere = _RTF.RTF_Page;
                                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                                IncreasePGB();
                                            }
                                        }

                                        fNameBackUp = crnt_Fname;
                                        crnt_Fname = rtfSeparate_Diagram(C_Rtf, ref wi_FileExtNo); //新ファイル名
                                        IncreasePGB();
                                    }
                                    else
                                    {
                                        Gwhere = _RTF.RTF_BlankLine2;
                                        Gwhere += "\r\n";
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    }
                                }
                                else
                                {
                                    if (fNameBackUp == crnt_Fname)
                                    {
                                        if (!IsNextFnameChng(wi_FileExtNo))
                                        {
                                            Gwhere = _RTF.RTF_Page;
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                            IncreasePGB();
                                        }
                                    }

                                    fNameBackUp = crnt_Fname;
                                    crnt_Fname = rtfSeparate_Diagram(C_Rtf, ref wi_FileExtNo); //新ファイル名
                                    IncreasePGB();
                                }
                                if (my_title == 0)
                                {
                                    _RTF.make_FontTbl();
                                    Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(283);
                                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                    Msg = _RTF.add_Bold("\\fs20", Msg);
                                    Gwhere = Msg + "\r\n";
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                my_title = 1;
                                sub_Item++;
                                _RTF.make_FontTbl();
                                Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32)
                                            + " " + Bm_Wr.Outdr_UName + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")";
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                IncreasePGB();
                                // When the image file is missing and Status is not -1, a language
                                // text line is written where the picture would go. With Status -1,
                                // only the heading remains.
                                if (File.Exists(Bm_Wr.FileName))
                                {
                                    // The name is checked for two characters after the series name
                                    // and one separator; for series SN and a name beginning SN_WI,
                                    // Substring(3, 2) yields WI. Only then is the outdoor record
                                    // read, and a DelFlag of "1" in its row 0 adds a language text
                                    // line above the picture.
                                    if (Path.GetFileNameWithoutExtension(Bm_Wr.FileName).Substring(Bm_Wr.Series.Length + 1, 2) == "WI")
                                    {
                                        if (ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Outdoor(Bm_Wr.Outdr_Index.ToString(), Bm_Wr.Series).Rows[0]["DelFlag"].ToString() == "1")
                                        {
                                            Gwhere = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(847) + @"   " + "\r\n";
                                            _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        }
                                    }

                                    g_RichTxBox3.Clear();
                                    g_RichTxBox3.ClearUndo();

                                    Bitmap MyBmp = new Bitmap(Bm_Wr.FileName);
                                    string Dia_NM = Bm_Wr.FileName;
                                    try
                                    {
                                        Clipboard.SetDataObject(MyBmp, false);
                                        DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
                                        if (g_RichTxBox3.CanPaste(format))
                                        {
                                            g_RichTxBox3.Paste();
                                        }
                                        Clipboard.Clear();

                                        // GetGraphic_Large gets mode 1 for wiring, and the strings
                                        // it returns are saved in order, as for piping.
                                        List<string> HeavyMsg = _RTF.GetGraphic_Large(1, g_RichTxBox3, MyBmp);
                                        foreach (string MS in HeavyMsg)
                                        {
                                            _RTF.SaveRtf(MS, crnt_Fname, true);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        string errList = "Wiring : " + Dia_NM + ",  " + ex.Message;
                                        SubMessageOut(1, errList);
                                    }
                                    MyBmp.Dispose();
                                    // The diagram's own Msg is written after a blank line when it
                                    // is not empty. Wiring has no SlmSuccess note.
                                    if (Bm_Wr.Msg != @"")
                                    {
                                        Gwhere = _RTF.RTF_BlankLine2;
                                        Gwhere += "\r\n";
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                        _RTF.make_FontTbl();
                                        Msg = Bm_Wr.Msg;
                                        Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                        Gwhere = Msg;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    }
                                }
                                else if (Bm_Wr.Status != -1)
                                {
                                    string ErrMsg = @"";
                                    ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(786);
                                    Msg = "\r\n" + ErrMsg;
                                    _RTF.make_FontTbl();
                                    Gwhere = Msg + "\r\n";
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                }
                                IncreasePGB();
                                wi_DevFileCnt++;
                            }
                        }
                    }
                }

            }
            // A third separation closes the diagram sections and resets wi_FileExtNo. Section 80
            // then compares the names to decide on its page break.
            fNameBackUp = crnt_Fname;
            crnt_Fname = rtfSeparate(C_Rtf);
            wi_FileExtNo = 0;

            sub_Item = 0;

            if (isOutputItem(80))
            {
                _RTF.EventMode = 0;
                // Section 80 lists options per outdoor unit. A page break is written only if
                // something was numbered before and rtfSeparate kept the same file name; when the
                // name changed, the section starts the new file without one. Section 80 comes
                // before section 60 in the output and takes the next number.
                if (main_Item > 0 && crnt_Fname == fNameBackUp)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(38);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        if (gi_CrntMdb != mk)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(mk);
                        }
                        string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                        foreach (DataRow dr in g_wdtOutr.Rows)
                        {
                            if (ws_Series == dr["Series"].ToString())
                            {
                                // get_Output_Option_New returns the option rows for this series
                                // and outdoor index. A unit with no rows gets no heading. These
                                // headings carry no part number, unlike those of part 22.
                                ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_Option_New(ws_Series, dr["Outdr_Index"].ToString());
                                if (ODT_Temp.Rows.Count > 0)
                                {
                                    _RTF.make_FontTbl();
                                    Msg = "";
                                    Msg = dr["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ") - " + dr["xModelName"].ToString(); 
                                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                    Msg = _RTF.add_Bold("\\fs20", Msg);
                                    Gwhere = Msg + "\r\n";
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    // Seven columns show two option sets side by side: Name, then
                                    // Model1, Type1 and Qty1, then Model2, Type2 and Qty2. Columns
                                    // 4 to 6 copy the headers and the 1600, 2250 and 400 widths of
                                    // columns 1 to 3. Make_OptionDataView gets the field list and
                                    // the raw rows, and its table is wrapped in a DataView.
                                    string[] Hd_2 = new string[7];
                                    int[] So_2 = new int[7];
                                    string[] Fd_2 = new string[7];

                                    Hd_2[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                    Hd_2[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                                    Hd_2[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(12);
                                    Hd_2[3] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(376);
                                    Hd_2[4] = Hd_2[1];
                                    Hd_2[5] = Hd_2[2];
                                    Hd_2[6] = Hd_2[3];

                                    So_2[0] = 2000;
                                    So_2[1] = 1600;
                                    So_2[2] = 2250;
                                    So_2[3] = 400;
                                    So_2[4] = So_2[1];
                                    So_2[5] = So_2[2];
                                    So_2[6] = So_2[3];

                                    Fd_2[0] = "Name";
                                    Fd_2[1] = "Model1";
                                    Fd_2[2] = "Type1";
                                    Fd_2[3] = "Qty1";
                                    Fd_2[4] = "Model2";
                                    Fd_2[5] = "Type2";
                                    Fd_2[6] = "Qty2";

                                    OD_Source = new DataView(Make_OptionDataView(Fd_2, ODT_Temp));

                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_2, So_2, Fd_2);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }
            }

            sub_Item = 0;

            // Section 60 holds the branch kit parts 61 to 66. Ao_Wk is the kind passed to
            // get_Output_BranchiKit and Make_BranchKitDataView: 0 for part 61, 1 for 62, 2 for 63,
            // 4 for 64 and 5 for 65. Part 66 does not use it.
            if (isOutputItem(60))
            {
                _RTF.EventMode = 0;
                int Ao_Wk = 0;
                if (main_Item > 0)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(284);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                if (isOutputItem(61))
                {
                    // Hd_Iems is the largest number of kit columns one table may show; above it,
                    // the table is printed in two parts. Part 61 allows 5.
                    int Hd_Iems = 5;
                    Ao_Wk = 0;
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(285);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            // Three lookups run per series. OD_Column supplies the column models
                            // through its ModelCD values, HasBranchKit goes to
                            // Make_BranchKitDataView, and ODT_Temp holds the report rows. Only a
                            // non-empty ODT_Temp produces output for the series.
                            DataTable OD_Column = ClsSTC_GLB.STC_GLB.mgo_Dba.get_BranchiKitKinds(0, ws_Series);
                            DataTable HasBranchKit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HasBranchiKitOuter(10, ws_Series);
                            ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_BranchiKit(Ao_Wk, ws_Series);
                            if (ODT_Temp.Rows.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372)
                                                + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd_3 = new string[3];
                                int[] So_3 = new int[3];
                                string[] Fd_3 = new string[3];

                                Hd_3[0] = "";
                                Hd_3[1] = "";
                                Hd_3[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(320);

                                int Col_Cnt = OD_Column.Rows.Count;
                                if (Col_Cnt == 0)
                                {
                                    Col_Cnt = 1;
                                }
                                So_3[0] = 2000;
                                So_3[1] = 90 * bytePt;
                                So_3[2] = 65 * bytePt * Col_Cnt;
                                if (Col_Cnt == 1)
                                {
                                    So_3[2] = 65 * bytePt * 2;
                                }

                                Hd_3 = null;
                                So_3 = null;
                                Fd_3 = null;
                                // The final arrays hold two fixed columns plus one per kit model.
                                // With no models, a single "-" column of width 2340 (65 * 18 * 2)
                                // is used. With one model, that column also gets 2340; with
                                // several, each gets 1170.
                                Hd_3 = new string[2 + Col_Cnt];
                                So_3 = new int[2 + Col_Cnt];
                                Fd_3 = new string[2 + Col_Cnt];

                                Hd_3[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                Hd_3[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                                So_3[0] = 2000;
                                So_3[1] = 90 * bytePt;

                                if (OD_Column.Rows.Count == 0)
                                {
                                    Hd_3[2] = "-";
                                    So_3[2] = 65 * bytePt * 2;
                                }
                                else
                                {
                                    for (int j = 0; j < OD_Column.Rows.Count; j++)
                                    {
                                        Hd_3[j + 2] = OD_Column.Rows[j]["ModelCD"].ToString();
                                    }
                                    for (int j = 0; j < OD_Column.Rows.Count; j++)
                                    {
                                        if (OD_Column.Rows.Count == 1)
                                        {
                                            So_3[j + 2] = 65 * bytePt * 2;
                                        }
                                        else
                                        {
                                            So_3[j + 2] = 65 * bytePt;
                                        }
                                    }
                                }
                                // Fd_3 is the same array as Hd_3, so the header texts double as
                                // field names. Positions 0 and 1 hold language texts and the rest
                                // hold ModelCD values, and Make_BranchKitDataView gets them as its
                                // field list.
                                Fd_3 = Hd_3;

                                OD_Source = new DataView(Make_BranchKitDataView(Ao_Wk, Fd_3, HasBranchKit, ODT_Temp));

                                // When the kit columns exceed Hd_Iems, the first table takes the
                                // two fixed columns plus the first Hd_Iems kit columns, and the
                                // second takes the two fixed columns plus the rest. With 8 models
                                // and Hd_Iems 5, Hd_3 has 10 entries: part a gets positions 0 to
                                // 6, and part b gets 0, 1, 7, 8 and 9, a size of 10 - 7 + 2 = 5.
                                if ((Hd_3.Length - 2) > Hd_Iems)
                                {
                                    string[] Hd_3_a = new string[Hd_Iems + 2];
                                    string[] Hd_3_b = new string[Hd_3.Length - (Hd_Iems + 2) + 2];
                                    string[] Fd_3_a = new string[Hd_Iems + 2];
                                    string[] Fd_3_b = new string[Hd_3.Length - (Hd_Iems + 2) + 2];
                                    int[] So_3_a = new int[Hd_Iems + 2];
                                    int[] So_3_b = new int[Hd_3.Length - (Hd_Iems + 2) + 2];
                                    for (int j = 0; j < Hd_3_a.Length; j++)
                                    {
                                        Hd_3_a[j] = Hd_3[j];
                                        Fd_3_a[j] = Fd_3[j];
                                        So_3_a[j] = So_3[j];
                                    }
                                    int ix = 0;
                                    for (int j = 0; j < Hd_3.Length; j++)
                                    {
                                        // Positions 0 and 1 are repeated in the second part, so
                                        // each table carries its own name and model columns.
                                        if (j < 2 || j >= Hd_Iems + 2)
                                        {
                                            Hd_3_b[ix] = Hd_3[j];
                                            Fd_3_b[ix] = Fd_3[j];
                                            So_3_b[ix] = So_3[j];
                                            ix++;
                                        }
                                    }
                                    // Both parts read the same OD_Source, so the second table
                                    // lists the same rows in the same order as the first.
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_3_a, So_3_a, Fd_3_a);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_3_b, So_3_b, Fd_3_b);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_3, So_3, Fd_3);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }
                // Part 62 uses Ao_Wk 1 and takes its columns from get_HeaderAllKinds, with each
                // kit column 1260 wide (70 * 18). There is no special case for one column or none,
                // so with no models the table has only the two fixed columns.
                if (isOutputItem(62))
                {
                    int Hd_Iems = 5;
                    Ao_Wk = 1;
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(286);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            DataTable OD_Column = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HeaderAllKinds(ws_Series);
                            DataTable HasBranchKit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HasBranchiKitOuter(10, ws_Series);
                            ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_BranchiKit(Ao_Wk, ws_Series);
                            if (ODT_Temp.Rows.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd_4 = new string[3];
                                int[] So_4 = new int[3];
                                string[] Fd_4 = new string[3];

                                Hd_4[0] = "";
                                Hd_4[1] = "";
                                Hd_4[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(321);

                                So_4[0] = 2000;
                                So_4[1] = 90 * bytePt;
                                So_4[2] = 70 * bytePt * OD_Column.Rows.Count;

                                Hd_4 = null;
                                So_4 = null;
                                Fd_4 = null;
                                Hd_4 = new string[2 + OD_Column.Rows.Count];
                                So_4 = new int[2 + OD_Column.Rows.Count];
                                Fd_4 = new string[2 + OD_Column.Rows.Count];

                                Hd_4[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                Hd_4[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);

                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    Hd_4[j + 2] = OD_Column.Rows[j]["ModelCD"].ToString();
                                }
                                So_4[0] = 2000;
                                So_4[1] = 90 * bytePt;
                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    So_4[j + 2] = 70 * bytePt;
                                }
                                Fd_4 = Hd_4;

                                OD_Source = new DataView(Make_BranchKitDataView(Ao_Wk, Fd_4, HasBranchKit, ODT_Temp));

                                if ((Hd_4.Length - 2) > Hd_Iems)
                                {
                                    string[] Hd_4_a = new string[Hd_Iems + 2];
                                    string[] Hd_4_b = new string[Hd_4.Length - (Hd_Iems + 2) + 2];
                                    string[] Fd_4_a = new string[Hd_Iems + 2];
                                    string[] Fd_4_b = new string[Hd_4.Length - (Hd_Iems + 2) + 2];
                                    int[] So_4_a = new int[Hd_Iems + 2];
                                    int[] So_4_b = new int[Hd_4.Length - (Hd_Iems + 2) + 2];
                                    for (int j = 0; j < Hd_4_a.Length; j++)
                                    {
                                        Hd_4_a[j] = Hd_4[j];
                                        Fd_4_a[j] = Fd_4[j];
                                        So_4_a[j] = So_4[j];
                                    }
                                    int ix = 0;
                                    for (int j = 0; j < Hd_4.Length; j++)
                                    {
                                        if (j < 2 || j >= Hd_Iems + 2)
                                        {
                                            Hd_4_b[ix] = Hd_4[j];
                                            Fd_4_b[ix] = Fd_4[j];
                                            So_4_b[ix] = So_4[j];
                                            ix++;
                                        }
                                    }
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_4_a, So_4_a, Fd_4_a);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_4_b, So_4_b, Fd_4_b);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_4, So_4, Fd_4);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                            }
                        }
                    }

                }
                // Part 63 allows 8 kit columns per table and uses Ao_Wk 2. set_Refrigent2List also
                // turns the OD_Column from get_BranchiKitKinds(2) into _RTF.RefrigentList before
                // the data view is built.
                if (isOutputItem(63))
                {
                    int Hd_Iems = 8;
                    Ao_Wk = 2;
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(287);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            DataTable OD_Column = ClsSTC_GLB.STC_GLB.mgo_Dba.get_BranchiKitKinds(2, ws_Series);
                            _RTF.RefrigentList = set_Refrigent2List(OD_Column);
                            DataTable HasBranchKit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HasBranchiKitOuter(10, ws_Series);
                            ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_BranchiKit(Ao_Wk, ws_Series);
                            if (ODT_Temp.Rows.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd_5 = new string[4];
                                int[] So_5 = new int[4];
                                string[] Fd_5 = new string[4];

                                Hd_5[0] = "";
                                Hd_5[1] = "";
                                Hd_5[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(176) + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
                                Hd_5[3] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(119);

                                So_5[0] = 1500;
                                So_5[1] = 90 * bytePt;
                                So_5[2] = 45 * bytePt * (OD_Column.Rows.Count - 1);
                                So_5[3] = 65 * bytePt;

                                Hd_5 = null;
                                So_5 = null;
                                Fd_5 = null;
                                Hd_5 = new string[2 + OD_Column.Rows.Count];
                                So_5 = new int[2 + OD_Column.Rows.Count];
                                Fd_5 = new string[2 + OD_Column.Rows.Count];

                                Hd_5[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                Fd_5[0] = Hd_5[0];
                                Hd_5[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                                Fd_5[1] = Hd_5[1];

                                // Columns follow OD_Column sorted by xPpDia. A row of
                                // Material_Kind 11 gets ModelCD plus the weight unit in
                                // parentheses as its header, and other rows use xModelCD. The
                                // field name is ModelCD in both cases, so here, unlike the other
                                // parts, header and field can differ.
                                OD_Source = new DataView(OD_Column);
                                OD_Source.Sort = "xPpDia";
                                for (int j = 0; j < OD_Source.Count; j++)
                                {
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, OD_Source[j]["Material_Kind"].ToString()) == 11)
                                    {
                                        Hd_5[j + 2] = OD_Source[j]["ModelCD"].ToString() + @"(" + Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString())) + ")";
                                        Fd_5[j + 2] = OD_Source[j]["ModelCD"].ToString();
                                    }
                                    else
                                    {
                                        Hd_5[j + 2] = OD_Source[j]["xModelCD"].ToString();
                                        Fd_5[j + 2] = OD_Source[j]["ModelCD"].ToString();
                                    }
                                }
                                // The name column is 1500 wide, the model column 1620, and each
                                // kit column 810 (45 * 18).
                                So_5[0] = 1500;
                                So_5[1] = 90 * bytePt;
                                for (int j = 0; j < OD_Source.Count; j++)
                                {
                                    So_5[j + 2] = 45 * bytePt;
                                }
                                So_5[OD_Source.Count + 1] = 45 * bytePt;

                                OD_Source = new DataView(Make_BranchKitDataView(Ao_Wk, Fd_5, HasBranchKit, ODT_Temp));

                                // The split works as in part 61 but with Hd_Iems 8. With 11 kit
                                // columns, Hd_5 has 13 entries: part a gets positions 0 to 9, and
                                // part b gets 0, 1, 10, 11 and 12.
                                if ((Hd_5.Length - 2) > Hd_Iems)
                                {
                                    string[] Hd_5_a = new string[Hd_Iems + 2];
                                    string[] Hd_5_b = new string[Hd_5.Length - (Hd_Iems + 2) + 2];
                                    string[] Fd_5_a = new string[Hd_Iems + 2];
                                    string[] Fd_5_b = new string[Hd_5.Length - (Hd_Iems + 2) + 2];
                                    int[] So_5_a = new int[Hd_Iems + 2];
                                    int[] So_5_b = new int[Hd_5.Length - (Hd_Iems + 2) + 2];
                                    for (int j = 0; j < Hd_5_a.Length; j++)
                                    {
                                        Hd_5_a[j] = Hd_5[j];
                                        Fd_5_a[j] = Fd_5[j];
                                        So_5_a[j] = So_5[j];
                                    }
                                    int ix = 0;
                                    for (int j = 0; j < Hd_5.Length; j++)
                                    {
                                        if (j < 2 || j >= Hd_Iems + 2)
                                        {
                                            Hd_5_b[ix] = Hd_5[j];
                                            Fd_5_b[ix] = Fd_5[j];
                                            So_5_b[ix] = So_5[j];
                                            ix++;
                                        }
                                    }
                                    // The first or only part uses RTF_Table_ViewPipe, while the
                                    // second part uses RTF_Table_View. make_Rafr_rtfTable writes
                                    // right after the first part when the table is split, so its
                                    // output lands between the two parts; otherwise it follows the
                                    // whole table.
                                    Gwhere = _RTF.RTF_Table_ViewPipe(OD_Source, Hd_5_a, So_5_a, Fd_5_a);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    make_Rafr_rtfTable(ws_Series, crnt_Fname, g_wdtTOutdoor);
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_5_b, So_5_b, Fd_5_b);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_ViewPipe(OD_Source, Hd_5, So_5, Fd_5);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    make_Rafr_rtfTable(ws_Series, crnt_Fname, g_wdtTOutdoor);
                                }

                                // For each outdoor unit in HasBranchKit, the outdoor record is
                                // read. When it has a row and BitMap_SlimSuccess holds, a line
                                // with the unit name and a language text is written. If at least
                                // one unit matched, print_NrmalPipeLength follows with bytePt,
                                // framed by blank lines.
                                bool isSLM_Sucrss = false;
                                for (int j = 0; j < HasBranchKit.Rows.Count; j++)
                                {
                                    DataTable tb = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Outdoor(HasBranchKit.Rows[j]["Outdr_Index"].ToString(), ws_Series);
                                    if (tb.Rows.Count > 0 && CM.BitMap_SlimSuccess(tb.Rows[0]))
                                    {
                                        isSLM_Sucrss = true;
                                        _RTF.make_FontTbl();
                                        Msg = "   " + HasBranchKit.Rows[j]["Outdr_UName"].ToString() + " : "
                                            + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(986);
                                        Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                        Gwhere = Msg + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    }
                                }
                                if (isSLM_Sucrss)
                                {
                                    Gwhere = _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    print_NrmalPipeLength(ws_Series, crnt_Fname, bytePt);

                                    // Spacer
                                    Gwhere = _RTF.RTF_BlankLine2;
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                }

                            }
                        }
                    }

                }
                // Part 64 uses Ao_Wk 4 and the get_HeaderAllKinds columns at 1260 each. It has no
                // Hd_Iems limit, so every kit column goes into one table however many there are.
                if (isOutputItem(64))
                {
                    Ao_Wk = 4;
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(487);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {

                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            DataTable OD_Column = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HeaderAllKinds(ws_Series);
                            DataTable HasBranchKit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HasBranchiKitOuter(10, ws_Series);
                            ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_BranchiKit(Ao_Wk, ws_Series);
                            if (ODT_Temp.Rows.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd_4_N = new string[3];
                                int[] So_4_N = new int[3];
                                string[] Fd_4_N = new string[3];

                                Hd_4_N[0] = "";
                                Hd_4_N[1] = "";
                                Hd_4_N[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477);

                                So_4_N[0] = 2000;
                                So_4_N[1] = 90 * bytePt;
                                So_4_N[2] = 70 * bytePt * OD_Column.Rows.Count;

                                Hd_4_N = null;
                                So_4_N = null;
                                Fd_4_N = null;

                                Hd_4_N = new string[2 + OD_Column.Rows.Count];
                                So_4_N = new int[2 + OD_Column.Rows.Count];
                                Fd_4_N = new string[2 + OD_Column.Rows.Count];

                                Hd_4_N[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                Hd_4_N[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);

                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    Hd_4_N[j + 2] = OD_Column.Rows[j]["ModelCD"].ToString();
                                }
                                So_4_N[0] = 2000;
                                So_4_N[1] = 90 * bytePt;
                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    So_4_N[j + 2] = 70 * bytePt;
                                }
                                Fd_4_N = Hd_4_N;

                                OD_Source = new DataView(Make_BranchKitDataView(Ao_Wk, Fd_4_N, HasBranchKit, ODT_Temp));

                                Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_4_N, So_4_N, Fd_4_N);
                                Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                IncreasePGB();
                            }
                        }
                    }
                }
                // Part 65 uses Ao_Wk 5 with columns from get_AllRb_Modelname, each 1260 wide.
                // Above 5 kit columns it splits the same way as part 61.
                if (isOutputItem(65))
                {
                    int Hd_Iems = 5;
                    Ao_Wk = 5;
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(607);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            DataTable OD_Column = ClsSTC_GLB.STC_GLB.mgo_Dba.get_AllRb_Modelname(ws_Series);
                            DataTable HasBranchKit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_HasBranchiKitOuter(10, ws_Series);
                            ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Output_BranchiKit(Ao_Wk, ws_Series);
                            if (ODT_Temp.Rows.Count > 0)
                            {
                                // Unit Name
                                Msg = "";
                                Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                Msg = _RTF.add_Bold("\\fs20", Msg);
                                Gwhere = Msg + "\r\n";
                                _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                string[] Hd_7 = new string[3];
                                int[] So_7 = new int[3];
                                string[] Fd_7 = new string[3];

                                Hd_7[0] = "";
                                Hd_7[1] = "";
                                Hd_7[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(607);

                                So_7[0] = 2000;
                                So_7[1] = 90 * bytePt;
                                So_7[2] = 70 * bytePt * OD_Column.Rows.Count;

                                Hd_7 = null;
                                So_7 = null;
                                Fd_7 = null;
                                Hd_7 = new string[2 + OD_Column.Rows.Count];
                                So_7 = new int[2 + OD_Column.Rows.Count];
                                Fd_7 = new string[2 + OD_Column.Rows.Count];
                                Hd_7[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                Hd_7[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);

                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    Hd_7[j + 2] = OD_Column.Rows[j]["ModelCD"].ToString();
                                }
                                So_7[0] = 2000;
                                So_7[1] = 90 * bytePt;
                                for (int j = 0; j < OD_Column.Rows.Count; j++)
                                {
                                    So_7[j + 2] = 70 * bytePt;
                                }
                                Fd_7 = Hd_7;

                                OD_Source = new DataView(Make_BranchKitDataView(Ao_Wk, Fd_7, HasBranchKit, ODT_Temp));

                                if ((Hd_7.Length - 2) > Hd_Iems)
                                {
                                    string[] Hd_7_a = new string[Hd_Iems + 2];
                                    string[] Hd_7_b = new string[Hd_7.Length - (Hd_Iems + 2) + 2];
                                    string[] Fd_7_a = new string[Hd_Iems + 2];
                                    string[] Fd_7_b = new string[Hd_7.Length - (Hd_Iems + 2) + 2];
                                    int[] So_7_a = new int[Hd_Iems + 2];
                                    int[] So_7_b = new int[Hd_7.Length - (Hd_Iems + 2) + 2];
                                    for (int j = 0; j < Hd_7_a.Length; j++)
                                    {
                                        Hd_7_a[j] = Hd_7[j];
                                        Fd_7_a[j] = Fd_7[j];
                                        So_7_a[j] = So_7[j];
                                    }
                                    int ix = 0;
                                    for (int j = 0; j < Hd_7.Length; j++)
                                    {
                                        if (j < 2 || j >= Hd_Iems + 2)
                                        {
                                            Hd_7_b[ix] = Hd_7[j];
                                            Fd_7_b[ix] = Fd_7[j];
                                            So_7_b[ix] = So_7[j];
                                            ix++;
                                        }
                                    }
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_7_a, So_7_a, Fd_7_a);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();

                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_7_b, So_7_b, Fd_7_b);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                                else
                                {
                                    Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_7, So_7, Fd_7);
                                    Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                    IncreasePGB();
                                }
                            }
                        }
                    }

                }

                // Part 66 switches to connection kind 0 before the series loop whatever the
                // current kind, and each series then switches again if its kind differs. Each
                // outdoor unit with DX kit rows gets one table of Name, Controller, EVKit and Qty
                // at widths 2000, 1600, 1600 and 1000.
                if (isOutputItem(66))
                {
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = "";
                    Msg = main_Item.ToString() + "." + sub_Item + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(961);
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            foreach (DataRow dr in g_wdtOutr.Rows)
                            {
                                if (ws_Series == dr["Series"].ToString())
                                {
                                    // get_DXKit_Details_Report runs per series and outdoor index.
                                    // A unit with no rows gets neither heading nor table.
                                    ODT_Temp = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DXKit_Details_Report(ws_Series, dr["Outdr_Index"].ToString());
                                    if (ODT_Temp.Rows.Count > 0)
                                    {
                                        _RTF.make_FontTbl();
                                        Msg = "";
                                        Msg = dr["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ") - " + dr["xModelName"].ToString();
                                        Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                        Msg = _RTF.add_Bold("\\fs20", Msg);
                                        Gwhere = Msg + "\r\n";
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        IncreasePGB();

                                        string[] Hd_8 = new string[4];
                                        int[] So_8 = new int[4];
                                        string[] Fd_8 = new string[4];

                                        Hd_8[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                                        Hd_8[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);
                                        Hd_8[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(245); 
                                        Hd_8[3] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(376);

                                        So_8[0] = 2000;
                                        So_8[1] = 1600;
                                        So_8[2] = 1600;
                                        So_8[3] = 1000;

                                        Fd_8[0] = "Name";
                                        Fd_8[1] = "Controller";
                                        Fd_8[2] = "EVKit";
                                        Fd_8[3] = "Qty";
                                        // Make_DXKitDataView gets the four field names and the
                                        // report rows, and its table is wrapped in a DataView for
                                        // RTF_Table_View.
                                        OD_Source = new DataView(Make_DXKitDataView(Fd_8, ODT_Temp));

                                        Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_8, So_8, Fd_8);
                                        Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        IncreasePGB();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            sub_Item = 0;

            // Section 90 lists user options: part 91 covers rows not tied to an outdoor unit, and
            // part 92 lists options per outdoor unit.
            if (isOutputItem(90))
            {
                _RTF.EventMode = 0;
                if (main_Item > 0)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = "";
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(433);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                if (isOutputItem(91))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(428);
                    Msg = main_Item.ToString() + "." + Msg;
                    Msg = main_Item.ToString() + "." + sub_Item + "." + Msg;
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                    OD_Source = new DataView(g_wdtUserOption);
                    // Part 91 takes the g_wdtUserOption rows whose Outdr_Index is 0 and whose
                    // Series is the literal '@@@'. If none match, only the subheading is written.
                    OD_Source.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
                    OD_Source.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                    if (OD_Source.Count > 0)
                    {
                        // Option Detaile
                        string[] Hd_9 = new string[4];
                        int[] So_9 = new int[4];
                        string[] Fd_9 = new string[4];

                        Hd_9[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(431);
                        Hd_9[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(432);
                        Hd_9[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(433);
                        Hd_9[3] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(376);

                        // Three text columns of 2680 each and a 500-wide count column read
                        // Option_MMsg, Option_SMsg, Option_Msg and Nos. Part 92 uses the same
                        // layout.
                        So_9[0] = 2680;
                        So_9[1] = 2680;
                        So_9[2] = 2680;
                        So_9[3] = 500;

                        Fd_9[0] = "Option_MMsg";
                        Fd_9[1] = "Option_SMsg";
                        Fd_9[2] = "Option_Msg";
                        Fd_9[3] = "Nos";

                        Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_9, So_9, Fd_9);
                        Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                        IncreasePGB();
                    }
                }

                if (isOutputItem(92))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(429);
                    Msg = main_Item.ToString() + "." + Msg;
                    Msg = main_Item.ToString() + "." + sub_Item + "." + Msg;
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int mk = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            if (gi_CrntMdb != mk)
                            {
                                gi_CrntMdb = CM.ChangeConnectMDB(mk);
                            }
                            string ws_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                            foreach (DataRow dr in g_wdtOutr.Rows)
                            {
                                if (ws_Series == dr["Series"].ToString())
                                {
                                    string OA_Number = dr["Outdr_Index"].ToString();
                                    OD_Source = new DataView(g_wdtUserOption);
                                    // Part 92 filters by this unit's Outdr_Index and puts the
                                    // series name between single quotes directly into the
                                    // expression, rather than through StringAdd as the other
                                    // filters do. Units without options write nothing, not even a
                                    // heading.
                                    OD_Source.RowFilter = "Outdr_Index = " + OA_Number + " And Series = '" + ws_Series + "'";
                                    OD_Source.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                                    if (OD_Source.Count > 0)
                                    {
                                        _RTF.make_FontTbl();
                                        Msg = "";
                                        Msg = "  " + dr["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ") - " + dr["xModelName"].ToString();
                                        Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                                        Msg = _RTF.add_Bold("\\fs20", Msg);
                                        Gwhere = Msg + "\r\n";
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);

                                        IncreasePGB();
                                        // Option Detaile
                                        string[] Hd_9 = new string[4];
                                        int[] So_9 = new int[4];
                                        string[] Fd_9 = new string[4];

                                        Hd_9[0] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(431);
                                        Hd_9[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(432);
                                        Hd_9[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(433);
                                        Hd_9[3] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(376);

                                        So_9[0] = 2680;
                                        So_9[1] = 2680;
                                        So_9[2] = 2680;
                                        So_9[3] = 500;

                                        Fd_9[0] = "Option_MMsg";
                                        Fd_9[1] = "Option_SMsg";
                                        Fd_9[2] = "Option_Msg";
                                        Fd_9[3] = "Nos";

                                        Gwhere = _RTF.RTF_Table_View(OD_Source, Hd_9, So_9, Fd_9);
                                        Gwhere = Gwhere + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                                        IncreasePGB();
                                    }
                                }
                            }
                        }
                    }

                }
            }

            sub_Item = 0;

            // Section 100 covers rooms. Connection kind 0 is restored before either part, and the
            // tables themselves are written by print_RoomList, which also gets bytePt, and by
            // print_RoomIndoorList.
            if (isOutputItem(100))
            {
                _RTF.EventMode = 0;
                if (main_Item > 0)
                {
                    Gwhere = _RTF.RTF_Page;
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();
                }
                main_Item++;
                _RTF.make_FontTbl();
                Msg = main_Item.ToString() + "." + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1067);
                Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                Msg = _RTF.add_Bold("\\fs20", Msg);
                Gwhere = Msg + "\r\n";
                _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                IncreasePGB();

                if (gi_CrntMdb != 0)
                {
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                }
                if (isOutputItem(101))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1067);
                    Msg = main_Item.ToString() + "." + sub_Item + "." + Msg;
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    print_RoomList(crnt_Fname, bytePt);
                }
                if (isOutputItem(102))
                {
                    sub_Item++;
                    _RTF.make_FontTbl();
                    Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1068);
                    Msg = main_Item.ToString() + "." + sub_Item + "." + Msg;
                    Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
                    Msg = _RTF.add_Bold("\\fs20", Msg);
                    Gwhere = Msg + "\r\n";
                    _RTF.SaveRtf(Gwhere, crnt_Fname, true);
                    IncreasePGB();

                    print_RoomIndoorList(crnt_Fname);
                }
            }
            // A closing language text line is always written, even when no section was enabled.
            // Make_rftEnd then finishes the current file, and it must run before C_Rtf converts or
            // moves the files.
            Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(779);
            Msg = _RTF.Convert_StringItem(Msg, g_RichTxBox2);
            Gwhere = Msg + "\r\n";
            _RTF.SaveRtf(Gwhere, crnt_Fname, true);

            Make_rftEnd(crnt_Fname);

            //RTF 出力作業画面出力
            Cursor.Current = Utils.WaitCursol(true);

            string wsF_name = "";
            string wsDoc_name = "";
            // gb_CntWord turns conversion on: Rtfs2Docs and DocsToDoc run in turn, and DocsToDoc
            // returns the document name. A PDF is requested only when gb_OutRptKind[2] is true and
            // that name is not empty. The name is wrapped in double quotes so that a path with
            // spaces stays one argument to the Doc2Pdf program started from the application
            // folder.
            if (gb_CntWord)
            {     //Wordデータをコンバートするのに、無茶苦茶時間を食う。
                IncreasePGB();
                C_Rtf.Rtfs2Docs();
                IncreasePGB();
                wsDoc_name = C_Rtf.DocsToDoc();
                IncreasePGB();

                if (gb_OutRptKind[2] && wsDoc_name != "")
                {
                    string exePath = Utils.PathCombine(Application.StartupPath, Utils._Doc2Pdf);
                    wsDoc_name = "\"" + wsDoc_name + "\"";

                    CM.Start_Program(exePath, new string[] { wsDoc_name }); // PDFをライブラリからコンバートする
                }
            }

            // Move_Rtf2OutputFolder gets gb_OutRptKind[0]. Delete_UnnecessaryFiles then gets the
            // whole gb_OutRptKind array together with the RTF name, the document name and
            // wsF_name.
            IncreasePGB();
            // rft_File Move
            C_Rtf.Move_Rtf2OutputFolder(gb_OutRptKind[0]);

            // Temp File Delte
            Delete_UnnecessaryFiles(gb_OutRptKind, new string[] { ws_rtfFlName, wsDoc_name, wsF_name });

            // The wait cursor set before conversion is restored as the last step.
            Cursor.Current = Utils.WaitCursol(false);
        }



    }
}
