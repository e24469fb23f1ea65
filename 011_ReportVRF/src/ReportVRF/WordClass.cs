/*
 * Builds the project report as RTF in one long pass, then can convert it to Word and PDF. creRTF
 * writes a document header and a project block, then numbered chapters, each gated by isOutputItem
 * with an item code. Every fragment goes to _RTF.SaveRtf with the file name held in ls_RtfFlName.
 * rtfSeparate and rtfSeparate_Diagram may change that name between chapter groups and between
 * diagrams, so the report can span several files. Before most per-series blocks the database
 * connection is switched with CM.ChangeConnectMDB for that series. At the end the RTF is closed,
 * optionally converted through WordCnvrt_Class, moved to the output folder and cleaned up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;
using WordCnvrt_Class = Inst_Output.WordCnvrt_Class;

namespace ReportVRF
{
    partial class WordClass
    {
        /// <summary>
        /// Writes the whole report into the RTF file or files named from ws_rtfFlName.
        /// pb_RisingFlag only matters after the piping-diagram chapter, and only when an AHU-series
        /// diagram was visited. li_Chapter numbers top-level chapters across the report. li_No
        /// numbers sub-sections and is set back to zero before each chapter group. Images and the
        /// closing logo go through the Windows Forms clipboard and a RichTextBox paste, so this
        /// must run on a thread that may use the clipboard.
        /// </summary>
        public void creRTF(string ws_rtfFlName, bool pb_RisingFlag)
        {
            // _RTF.EventMode is 0 for the text chapters, 1 while piping diagrams are written and 2
            // while wiring diagrams are written. It returns to 0 for the options chapter and each
            // later chapter group that sets it.
            _RTF.EventMode = 0;
            DataView ldv_data;
            DataTable ldt_Table;
            int li_Chapter = 0;
            int li_No = 0;
            string ls_Table = "";
            string ls_String = "";
            string ls_Where = "";
            string ls_ColSort = "";
            int li_width = 0;
            // li_Cw is the common multiplier for most derived column widths in this method. For
            // example, 90 * 18 = 1620, 55 * 18 = 990, 38 * 18 = 684 and 32 * 18 = 576. Changing it
            // rescales every table that uses it, but not the fixed widths such as 2000 or 1600.
            int li_Cw = 18;

            // gs_rtfName keeps the caller's name for later members of the class, and loWC is told
            // the same name. loWC derives every split file name from it and later converts and
            // moves the files.
            gs_rtfName = ws_rtfFlName;
            WordCnvrt_Class loWC = new WordCnvrt_Class();
            loWC.RtfFileName = gs_rtfName;

            // gb_devided records whether output is to be split over several files. gi_fNameExtNo
            // starts at 0, so the first name from make_DevidedFilaName uses extension number 0.
            gb_devided = Is_Devide();
            gi_fNameExtNo = 0;
            string ls_CurrentRtfFl = "";
            // All output up to the first rtfSeparate call goes into this first file. That covers
            // the header, project block, item 10, the diagram tables chapter and the tables
            // chapter.
            string ls_RtfFlName = loWC.make_DevidedFilaName(gi_fNameExtNo);
            // Connection 0 is the default database. The labels and project data read before any
            // per-series switch come through it, and gi_CrntMdb records the result of the switch.
            gi_CrntMdb = CM.ChangeConnectMDB(0);

            // Blocks the calling thread for one second before the RTF header is written. A second
            // one-second pause follows before the first project line is saved.
            System.Threading.Thread.Sleep(1000);
            // The RTF header has to be the first thing in the file, because every later SaveRtf
            // call only adds body fragments.
            Make_rtfHeader(ls_RtfFlName);
            IncreasePGB();

            // The project block is printed only when a project row exists. The staff lines below
            // check the row count themselves.
            if (g_wdtProject.Rows.Count > 0)
            {
                ls_Table = "";
                // make_FontTbl is called before nearly every heading or text line in this method.
                // The project name line is made bold italic at \fs22, which in RTF is 11 point,
                // since font sizes are given in half-points.
                _RTF.make_FontTbl();
                ls_String = STC_GLB.mgo_Dba.Get_Language(248) + " : " + g_wdtProject.Rows[0]["PRJ_Name"].ToString();
                ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                ls_String = _RTF.add_BoldItalic("\\fs22", ls_String);
                ls_Table = ls_String + "\r\n";
                System.Threading.Thread.Sleep(1000);
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                ls_Table = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                ls_String = STC_GLB.mgo_Dba.Get_Language(249) + " : " + g_wdtProject.Rows[0]["ManageNo"].ToString();
                ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                ls_String = _RTF.add_BoldItalic("\\fs22", ls_String);
                ls_Table = ls_String + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                ls_Table = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                string ls_Building_Name = "";
                // The building is looked up by the project's Building_ID. If no building row comes
                // back, the label is still printed with an empty name.
                DataTable ldt_Building = STC_GLB.mgo_Dba.Get_BuidingInfo(g_wdtProject.Rows[0]["Building_ID"].ToString());
                if (ldt_Building.Rows.Count > 0)
                {
                    ls_Building_Name = ldt_Building.Rows[0]["Message"].ToString();
                }
                ls_String = STC_GLB.mgo_Dba.Get_Language(453) + " : " + ls_Building_Name;
                ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                ls_String = _RTF.add_BoldItalic("\\fs22", ls_String);
                ls_Table = ls_String + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();
            }

            // Item 70 prints the client and contact details of the project. Each row of the
            // option-language table carries an xIndex that picks a project column, and a Message
            // used as the label.
            if (this.isOutputItem(70))
            {
                string ls_msg = "";
                DataTable ldt_OptionLan = STC_GLB.mgo_Dba.get_OptionLanguage(0x3,15);
                if (g_wdtProject.Rows.Count > 0)
                {
                    for (int i=0;i<ldt_OptionLan.Rows.Count;i++)
                    {
                        // Only xIndex values 4 to 14 map to project columns. Any other index
                        // leaves ls_msg empty, so that row prints nothing.
                        int li_Index = STC_GLB.Cnvrt_int(0, ldt_OptionLan.Rows[i]["xIndex"].ToString());
                        ls_msg = "";
                        switch (li_Index)
                        {
                            case 4:
                                ls_msg = g_wdtProject.Rows[0]["ClientName"].ToString().Trim();
                                break;
                            case 5:
                                ls_msg = g_wdtProject.Rows[0]["Address"].ToString().Trim();
                                break;
                            case 6:
                                ls_msg = g_wdtProject.Rows[0]["Tel"].ToString().Trim();
                                break;
                            case 7:
                                ls_msg = g_wdtProject.Rows[0]["Fax"].ToString().Trim();
                                break;
                            case 8:
                                ls_msg = g_wdtProject.Rows[0]["e_mail"].ToString().Trim();
                                break;
                            case 9:
                                ls_msg = g_wdtProject.Rows[0]["Customer"].ToString().Trim();
                                break;
                            case 10:
                                ls_msg = g_wdtProject.Rows[0]["Installer"].ToString().Trim();
                                break;
                            case 11:
                                ls_msg = g_wdtProject.Rows[0]["Consultant"].ToString().Trim();
                                break;
                            case 12:
                                ls_msg = g_wdtProject.Rows[0]["Construct"].ToString().Trim();
                                break;
                            case 13:
                                ls_msg = g_wdtProject.Rows[0]["instllation_Date"].ToString().Trim();
                                break;
                            case 14:
                                ls_msg = g_wdtProject.Rows[0]["Commission_Start"].ToString().Trim();
                                break;
                        }
                        // Fields that are empty after Trim are skipped, so only filled-in details
                        // appear, each as "label: value" at \fs20 (10 point).
                        if (ls_msg.Length > 0)
                        {
                            ls_Table = ldt_OptionLan.Rows[i]["Message"].ToString()+": "+ls_msg;
                            ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                            ls_Table = _RTF.Normal_String("\\fs20", ls_Table);

                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                        }
                    }
                    // The closing blank line is written only when a project row exists, because
                    // the whole list sits inside that check.
                    ls_Table = _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                }
            }

            // The staff, company and mail lines are always written. Without a project row each
            // label is still printed, followed by " : " and an empty value.
            ls_Table = _RTF.RTF_BlankLine2;
            _RTF.make_FontTbl();
            ls_String = STC_GLB.mgo_Dba.Get_Language(515) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["Staff"].ToString() : "");
            ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
            ls_Table = _RTF.Normal_String("\\fs20", ls_String);

            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
            IncreasePGB();
            _RTF.make_FontTbl();
            ls_String = STC_GLB.mgo_Dba.Get_Language(516) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["Company"].ToString() : "");
            ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
            ls_Table = _RTF.Normal_String("\\fs20", ls_String);

            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
            IncreasePGB();
            _RTF.make_FontTbl();
            ls_String = STC_GLB.mgo_Dba.Get_Language(517) + " : " + (g_wdtProject.Rows.Count > 0 ? g_wdtProject.Rows[0]["your_mail"].ToString() : "");
            ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
            ls_Table = _RTF.Normal_String("\\fs20", ls_String);
            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
            ls_Table = _RTF.RTF_BlankLine2;
            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
            IncreasePGB();

            // Item 10 is the material chapter. li_Chapter goes from 0 to 1 here, so it is chapter
            // 1 when selected; otherwise the next selected chapter takes that number. The chapter
            // heading and sub-item 11 share the same language text (212).
            if (this.isOutputItem(10))
            {
                li_Chapter++;
                _RTF.make_FontTbl();
                ls_Table = "";
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(212);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (this.isOutputItem(11))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = "";
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(212);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // Separate_AHU supplies the rows for the unit list. The filter below leaves
                    // out Material_Kind 5, 11 and 16, because items 12, 13 and 14 list exactly
                    // those kinds in their own tables.
                    DataTable ldt_SeparateAHU = this.Separate_AHU();
                    // The same pattern repeats in every per-series loop of this method. Rows whose
                    // Avlflg is not "1" are skipped. For the others the connection is switched to
                    // the database kind of that series before any series data is read.
                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            ls_Where = "Series = " + STC_GLB.mgo_Dba.StringAdd(ls_Series)
                                + " And Material_Kind <> 5 And Material_Kind <> 11 And Material_Kind <> 16";
                            // A series heading and table appear only when the filter matches at
                            // least one row. Series without such rows leave no trace in this
                            // section.
                            if (_RTF.ViewDataNos(ldt_SeparateAHU, ls_Where) > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                // Three columns: model (ModelCD), quantity and type. Their widths
                                // are 3000, 1200 and 6200, 10400 in total, the widest table in the
                                // chapter.
                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(5);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(97);
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(12);
                                ri_Width[0] = 3000;
                                ri_Width[1] = 1200;
                                ri_Width[2] = 6200;
                                rs_Column[0] = "ModelCD";
                                rs_Column[1] = "Quantity";
                                rs_Column[2] = "Type";

                                // The rows are sorted by material order, then type order, display
                                // order and model code, so units of one kind are grouped together.
                                ls_ColSort = "MaterialOrder, TypeOrder, DispOrder, ModelCD";
                                ls_Table = _RTF.RTF_Table(ldt_SeparateAHU, ls_Where, ls_ColSort, rs_ColNm, ri_Width, rs_Column);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                            }
                        }
                    }
                }

                if (this.isOutputItem(12))
                {
                    // Pipe tables use two fixed widths: 1200 for the first column and 800 for each
                    // further one. MakePipeHeader and MakePipeTable both receive these.
                    int[] li_ColWidth = { 1200, 800 };

                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = "";
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(275);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            // A fresh DataView over g_wdtMaterial keeps the pipe rows
                            // (Material_Kind 5) of one series, sorted by xPpDia. Its row count
                            // feeds the header builder.
                            ldv_data = new DataView(g_wdtMaterial);
                            ldv_data.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(ls_Series) + " And Material_Kind = 5";
                            ldv_data.Sort = "xPpDia";
                            int li_nos = ldv_data.Count;
                            if (li_nos > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                ls_String = STC_GLB.mgo_Dba.Get_Language(176);
                                // The length unit label comes from the "Length" preference through
                                // getUnitDescription(3, ...). int.Parse needs that cell to hold an
                                // integer string and throws otherwise.
                                ls_String = ls_String + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
                                // MakePipeHeader gets the row count li_nos together with the two
                                // widths, so the header can size itself to the number of pipe rows
                                // that MakePipeTable will write.
                                ls_Table = MakePipeHeader(ls_String, li_ColWidth[0], li_ColWidth[1], li_nos);
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                                ls_String = STC_GLB.mgo_Dba.Get_Language(71);
                                ls_Table = MakePipeTable(ldv_data, ls_String, li_ColWidth[0], li_ColWidth[1]);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                            }
                        }
                    }
                }

                if (this.isOutputItem(13))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = "";
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(276);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            // Item 13 lists Material_Kind 11 rows per series, sorted by model
                            // code, in a two-column table.
                            ls_Where = "Series = " + STC_GLB.mgo_Dba.StringAdd(ls_Series) + " And Material_Kind = 11";
                            ls_ColSort = "ModelCD";
                            if (_RTF.ViewDataNos(g_wdtMaterial, ls_Where) > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[2];
                                int[] ri_Width = new int[2];
                                string[] rs_Column = new string[2];
                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(119);
                                // The second column is headed only by the weight unit label
                                // (preference "Weight", unit kind 8) and shows xQty.
                                rs_ColNm[1] = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
                                ri_Width[0] = 2200;
                                ri_Width[1] = 1000;
                                rs_Column[0] = "ModelCD";
                                rs_Column[1] = "xQty";
                                ls_Table = _RTF.RTF_Table(g_wdtMaterial, ls_Where, ls_ColSort, rs_ColNm, ri_Width, rs_Column);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                            }
                        }
                    }
                }

                // One extra progress step after item 13, whether or not item 13 was selected.
                IncreasePGB();

                // Item 14 lists Material_Kind 16 rows with model, quantity (xQty) and type. The
                // type column is 4500 wide here against 6200 in item 11.
                if (this.isOutputItem(14))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = "";
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(1524);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            ls_Where = "Series = " + STC_GLB.mgo_Dba.StringAdd(ls_Series) + " And Material_Kind = 16";
                            ls_ColSort = "ModelCD";
                            if (_RTF.ViewDataNos(g_wdtMaterial, ls_Where) > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(5);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(97);
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(12);
                                ri_Width[0] = 3000;
                                ri_Width[1] = 1200;
                                ri_Width[2] = 4500;
                                rs_Column[0] = "ModelCD";
                                rs_Column[1] = "xQty";
                                rs_Column[2] = "Type";

                                ls_Table = _RTF.RTF_Table(g_wdtMaterial, ls_Where, ls_ColSort, rs_ColNm, ri_Width, rs_Column);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                            }
                        }
                    }
                }
            }

            // Starts the diagram tables chapter (item 20). li_No restarts at 0 so its sub-sections
            // number from 1.
            li_No = 0;//Diagram
            if (this.isOutputItem(20))
            {
                ls_Table = "";
                // A page break comes before this chapter only when an earlier chapter was written.
                // If item 10 was off, the chapter starts right after the staff lines.
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(277);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (this.isOutputItem(21))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(278);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // The abbreviations table has four text columns, Message0 to Message3, with
                    // widths 1200, 3500, 1200 and 3800. The connection goes back to 0 first,
                    // because the abbreviations (kind 21) are read through the default database.
                    int[] li_width2 = { 1200, 3500, 1200, 3800 };
                    string[] rs_Column = { "Message0", "Message1", "Message2", "Message3" };
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                    ldt_Table = STC_GLB.mgo_Dba.Get_Abbreviations(21, 0);
                    ls_Where = "";
                    ls_ColSort = "";
                    ls_Table = _RTF.RTF_Table2(ldt_Table, ls_Where, ls_ColSort, li_width2, rs_Column);
                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }

                // Item 22 has no heading of its own. Each outdoor unit of each available series
                // gets its own numbered sub-heading. With chapter 2 and item 21 printed, the first
                // outdoor is 2.2, the next 2.3, and so on.
                if (this.isOutputItem(22))
                {
                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        // li_PTAC_Cnt is reset for each series row. It turns to 1 once any outdoor
                        // of the PAC series reports the PTAC indoor-type flag.
                        int li_PTAC_Cnt = 0;
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            foreach (DataRow li_DrowOut in g_wdtOutr.Rows)
                            {
                                if (ls_Series == li_DrowOut["Series"].ToString())
                                {
                                    string ls_PTAC_Msg = "";
                                    // Only the PAC series is checked. When the flag is 1, the
                                    // heading gets language text 268 followed by "1", and the
                                    // series remembers that a PTAC note is due.
                                    if (ls_Series == enm_Series.PAC.ToString()
                                        && DA.Get_OutdoorConnect_IndrType_PTAC_Flg(ls_Series, li_DrowOut["Outdr_Index"].ToString()) == 1)
                                    {
                                        ls_PTAC_Msg = "  " + STC_GLB.mgo_Dba.Get_Language(268) + "1";
                                        li_PTAC_Cnt = 1;
                                    }

                                    li_No++;
                                    _RTF.make_FontTbl();
                                    ls_Table = li_DrowOut["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")"
                                        + " - " + li_DrowOut["xModelName"].ToString();
                                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + ls_Table + ls_PTAC_Msg;
                                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                    ls_Table = ls_Table + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    string ls_Outdr_Index = li_DrowOut["Outdr_Index"].ToString();
                                    // The indoor units of one outdoor are those with the same
                                    // Outdr_Index and series and FutureFlag = 0, shown in
                                    // connection order (CnectOrder).
                                    ldv_data = new DataView(g_wdtInnr);
                                    ldv_data.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0",
                                        ls_Outdr_Index,
                                        Utils.StringAdd(ls_Series));
                                    ldv_data.Sort = "CnectOrder";

                                    // The first indoor table takes its headers from
                                    // Get_RptHeaderWithoutN(2, 1). Widths follow the column index:
                                    // 0 is 2000, 1 is 1620, 4 is 900, 6, 8 and 11 are 576, and the
                                    // rest are 684.
                                    List<string> ls_RptHeader = Get_RptHeaderWithoutN(2, 1);
                                    string[] ls_RptColNm = new string[ls_RptHeader.Count];
                                    int[] li_RptColWidth = new int[ls_RptHeader.Count];
                                    string[] ls_RptColumn = new string[ls_RptHeader.Count];
                                    for (int j = 0; j < ls_RptHeader.Count; j++)
                                    {
                                        ls_RptColNm[j] = ls_RptHeader[j];
                                    }
                                    li_width = 0;
                                    for (int j = 0; j < ls_RptHeader.Count; j++)
                                    {
                                        switch (j)
                                        {
                                            case 0: li_width = 2000; break;
                                            case 1: li_width = 90 * li_Cw; break;
                                            case 4: li_width = 50 * li_Cw; break;
                                            case 6:
                                            case 8:
                                            case 11: li_width = 32 * li_Cw; break;
                                            default: li_width = 38 * li_Cw; break;
                                        }
                                        li_RptColWidth[j] = li_width;
                                    }
                                    // Maps each header position to a data field. Positions 0 to 11
                                    // cover unit name, model, two capacities and the cooling and
                                    // heating temperature and required and actual values.
                                    ls_String = "";
                                    for (int j = 0; j < ls_RptHeader.Count; j++)
                                    {
                                        switch (j)
                                        {
                                            case 0: ls_String = "INDR_UName"; break;
                                            case 1: ls_String = "xModel"; break;
                                            case 2: ls_String = "xCapaC"; break;
                                            case 3: ls_String = "xCapaH"; break;
                                            case 4: ls_String = "xTempC"; break;
                                            case 5: ls_String = "xRqTC"; break;
                                            case 6: ls_String = "xTC"; break;
                                            case 7: ls_String = "xRqSC"; break;
                                            case 8: ls_String = "xSC"; break;
                                            case 9: ls_String = "xTempH"; break;
                                            case 10: ls_String = "xRqHC"; break;
                                            case 11: ls_String = "xHC"; break;
                                        }
                                        ls_RptColumn[j] = ls_String;
                                    }
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_RptColNm, li_RptColWidth, ls_RptColumn);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    // The second indoor table has four layouts, chosen by two
                                    // checks on the same view. OA unit with a DX kit uses header
                                    // kind 6, OA unit without uses 2, a non-OA view with a DX kit
                                    // uses 5, and neither uses 3. The layout decides whether the
                                    // model or the inside-temperature columns appear and whether
                                    // xDXK_HtExchng is present.
                                    if (HasOAUnit(ldv_data)) //OA 유니트 일때는
                                    {
                                        if (HasDXKitType(ldv_data))
                                        {
                                            // Layout 6 widths: 1600 for the name, 990 for columns
                                            // 1 to 3, 720 for 4 and 10, 1260 for 8, 1170 for 11
                                            // and 684 elsewhere. The "@@@" entries are passed to
                                            // the table writer as field names like the others.
                                            ls_RptHeader = Get_RptHeaderWithoutN(2, 6);
                                            ls_RptColNm = new string[ls_RptHeader.Count];
                                            li_RptColWidth = new int[ls_RptHeader.Count];
                                            ls_RptColumn = new string[ls_RptHeader.Count];
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                ls_RptColNm[j] = ls_RptHeader[j];
                                            }
                                            li_width = 0;
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: li_width = 1600; break;
                                                    case 1: li_width = 55 * li_Cw; break;
                                                    case 2: li_width = 55 * li_Cw; break;
                                                    case 3: li_width = 55 * li_Cw; break;
                                                    case 4: li_width = 40 * li_Cw; break;
                                                    case 8: li_width = 70 * li_Cw; break;
                                                    case 10: li_width = 40 * li_Cw; break;
                                                    case 11: li_width = 65 * li_Cw; break;
                                                    default: li_width = 38 * li_Cw; break;
                                                }
                                                li_RptColWidth[j] = li_width;
                                            }
                                            ls_String = "";
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: ls_String = "INDR_UName"; break;
                                                    case 1: ls_String = "xInsideTmp_C"; break;
                                                    case 2: ls_String = "xInsideTmp_H"; break;
                                                    case 3: ls_String = "@@@2"; break;
                                                    case 4: ls_String = "@@@3"; break;
                                                    case 5: ls_String = "xSound"; break;
                                                    case 6: ls_String = "Rated_MCA"; break;
                                                    case 7: ls_String = "xMCA"; break;
                                                    case 8: ls_String = "xWHD"; break;
                                                    case 9: ls_String = "xWeight"; break;
                                                    case 10: ls_String = "xDXK_HtExchng"; break;
                                                    case 11: ls_String = "@@@"; break;
                                                }
                                                ls_RptColumn[j] = ls_String;
                                            }
                                        }
                                        else
                                        {
                                            // Layout 2 matches layout 6 without the xDXK_HtExchng
                                            // column. Its name column is 2000, and the final "@@@"
                                            // column moves to index 10 with a width of 1170.
                                            ls_RptHeader = Get_RptHeaderWithoutN(2, 2);
                                            ls_RptColNm = new string[ls_RptHeader.Count];
                                            li_RptColWidth = new int[ls_RptHeader.Count];
                                            ls_RptColumn = new string[ls_RptHeader.Count];
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                ls_RptColNm[j] = ls_RptHeader[j];
                                            }
                                            li_width = 0;
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: li_width = 2000; break;
                                                    case 1: li_width = 55 * li_Cw; break;
                                                    case 2: li_width = 55 * li_Cw; break;
                                                    case 3: li_width = 55 * li_Cw; break;
                                                    case 4: li_width = 40 * li_Cw; break;
                                                    case 8: li_width = 70 * li_Cw; break;
                                                    case 10: li_width = 65 * li_Cw; break;
                                                    default: li_width = 38 * li_Cw; break;
                                                }
                                                li_RptColWidth[j] = li_width;
                                            }
                                            ls_String = "";
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: ls_String = "INDR_UName"; break;
                                                    case 1: ls_String = "xInsideTmp_C"; break;
                                                    case 2: ls_String = "xInsideTmp_H"; break;
                                                    case 3: ls_String = "@@@2"; break;
                                                    case 4: ls_String = "@@@3"; break;
                                                    case 5: ls_String = "xSound"; break;
                                                    case 6: ls_String = "Rated_MCA"; break;
                                                    case 7: ls_String = "xMCA"; break;
                                                    case 8: ls_String = "xWHD"; break;
                                                    case 9: ls_String = "xWeight"; break;
                                                    case 10: ls_String = "@@@"; break;
                                                }
                                                ls_RptColumn[j] = ls_String;
                                            }
                                        }
                                    }
                                    else
                                        if (HasDXKitType(ldv_data)) //일반제품의 ERV
                                        {
                                            // Layout 5 shows the model instead of the inside
                                            // temperatures. xDXK_HtExchng is at index 9 with width
                                            // 720, and "@@@" is at index 10 with width 1170.
                                            ls_RptHeader = Get_RptHeaderWithoutN(2, 5);
                                            ls_RptColNm = new string[ls_RptHeader.Count];
                                            li_RptColWidth = new int[ls_RptHeader.Count];
                                            ls_RptColumn = new string[ls_RptHeader.Count];
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                ls_RptColNm[j] = ls_RptHeader[j];
                                            }
                                            li_width = 0;
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: li_width = 1600; break;
                                                    case 1: li_width = 90 * li_Cw; break;
                                                    case 2: li_width = 55 * li_Cw; break;
                                                    case 3: li_width = 40 * li_Cw; break;
                                                    case 7: li_width = 70 * li_Cw; break;
                                                    case 9: li_width = 40 * li_Cw; break;
                                                    case 10: li_width = 65 * li_Cw; break;
                                                    default: li_width = 38 * li_Cw; break;
                                                }
                                                li_RptColWidth[j] = li_width;
                                            }
                                            ls_String = "";
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: ls_String = "INDR_UName"; break;
                                                    case 1: ls_String = "xModel"; break;
                                                    case 2: ls_String = "@@@2"; break;
                                                    case 3: ls_String = "@@@3"; break;
                                                    case 4: ls_String = "xSound"; break;
                                                    case 5: ls_String = "Rated_MCA"; break;
                                                    case 6: ls_String = "xMCA"; break;
                                                    case 7: ls_String = "xWHD"; break;
                                                    case 8: ls_String = "xWeight"; break;
                                                    case 9: ls_String = "xDXK_HtExchng"; break;
                                                    case 10: ls_String = "@@@"; break;
                                                }
                                                ls_RptColumn[j] = ls_String;
                                            }

                                        }
                                        else
                                        {
                                            // Layout 3 is layout 5 without the xDXK_HtExchng
                                            // column, so "@@@" ends up at index 9 with width 1170.
                                            ls_RptHeader = Get_RptHeaderWithoutN(2, 3);
                                            ls_RptColNm = new string[ls_RptHeader.Count];
                                            li_RptColWidth = new int[ls_RptHeader.Count];
                                            ls_RptColumn = new string[ls_RptHeader.Count];
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                ls_RptColNm[j] = ls_RptHeader[j];
                                            }
                                            li_width = 0;
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: li_width = 2000; break;
                                                    case 1: li_width = 90 * li_Cw; break;
                                                    case 2: li_width = 55 * li_Cw; break;
                                                    case 3: li_width = 40 * li_Cw; break;
                                                    case 7: li_width = 70 * li_Cw; break;
                                                    case 9: li_width = 65 * li_Cw; break;
                                                    default: li_width = 38 * li_Cw; break;
                                                }
                                                li_RptColWidth[j] = li_width;
                                            }
                                            ls_String = "";
                                            for (int j = 0; j < ls_RptHeader.Count; j++)
                                            {
                                                switch (j)
                                                {
                                                    case 0: ls_String = "INDR_UName"; break;
                                                    case 1: ls_String = "xModel"; break;
                                                    case 2: ls_String = "@@@2"; break;
                                                    case 3: ls_String = "@@@3"; break;
                                                    case 4: ls_String = "xSound"; break;
                                                    case 5: ls_String = "Rated_MCA"; break;
                                                    case 6: ls_String = "xMCA"; break;
                                                    case 7: ls_String = "xWHD"; break;
                                                    case 8: ls_String = "xWeight"; break;
                                                    case 9: ls_String = "@@@"; break;
                                                }
                                                ls_RptColumn[j] = ls_String;
                                            }
                                        }
                                    // Whichever layout was chosen is written from the same
                                    // filtered view. The outdoor's PermissionRate value is then
                                    // passed to print_PermissionrateMessage right after the table.
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_RptColNm, li_RptColWidth, ls_RptColumn);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                    print_PermissionrateMessage(ls_RtfFlName, li_DrowOut["PermissionRate"].ToString());
                                }

                                // Output_AHUGraph_rtf runs once for every row of g_wdtOutr under
                                // each available series, whether or not that row's series matched.
                                // It receives the current series and the row's Outdr_Model.
                                Output_AHUGraph_rtf(ls_RtfFlName, ls_Series, li_DrowOut["Outdr_Model"].ToString());
                            }
                        }
                        // Print_PTAC_Message is called once per row of g_wdtSeries, available or
                        // not, with 0 or 1 from the PTAC check above.
                        Print_PTAC_Message(ls_RtfFlName, li_PTAC_Cnt);
                    }

                    // make_Parcial_rtfTable runs once, after all series have been handled.
                    make_Parcial_rtfTable(ls_RtfFlName);
                }
            }

            // Starts the tables chapter (item 30). It follows the same page-break and numbering
            // rule as the diagram tables chapter.
            li_No = 0;//Table
            if (this.isOutputItem(30))
            {
                ls_Table = "";
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(280);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (this.isOutputItem(31))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(278);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // The abbreviations here are kind 22, read through the default connection, in
                    // four columns of 1500, 3300, 1500 and 3300.
                    int[] li_width2 = { 1500, 3300, 1500, 3300 };
                    string[] rs_Column = { "Message0", "Message1", "Message2", "Message3" };
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                    ldt_Table = STC_GLB.mgo_Dba.Get_Abbreviations(22, 0);
                    ls_Where = "";
                    ls_ColSort = "";
                    ls_Table = _RTF.RTF_Table2(ldt_Table, ls_Where, ls_ColSort, li_width2, rs_Column);
                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }

                if (this.isOutputItem(32))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(280);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            // Outdoor rows of one series come from g_wdtTOutdoor, sorted by
                            // series, display order and component number (Conpo_No). A series with
                            // no rows gets no heading.
                            ldv_data = new DataView(g_wdtTOutdoor);
                            ldv_data.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(ls_Series);
                            ldv_data.Sort = "Series, DispOrder, Conpo_No";
                            if (ldv_data.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                // First outdoor table, header kind (3, 1). The name column is
                                // 1600, the model 1440, and every other column 720. Positions 2 to
                                // 12 carry EER, COP, connection ratio, capacities and
                                // temperatures.
                                List<string> ls_RptHeader = Get_RptHeaderWithoutN(3, 1);
                                string[] rs_ColNm = new string[ls_RptHeader.Count];
                                int[] ri_Width = new int[ls_RptHeader.Count];
                                string[] rs_Column = new string[ls_RptHeader.Count];
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    rs_ColNm[j] = ls_RptHeader[j];
                                }
                                li_width = 0;
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: li_width = 1600; break;
                                        case 1: li_width = 80 * li_Cw; break;
                                        default: li_width = 40 * li_Cw; break;
                                    }
                                    ri_Width[j] = li_width;
                                }
                                ls_String = "";
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: ls_String = "xOutdoorName"; break;
                                        case 1: ls_String = "ModelName"; break;
                                        case 2: ls_String = "xEER"; break;
                                        case 3: ls_String = "xEER2"; break;
                                        case 4: ls_String = "xCOP"; break;
                                        case 5: ls_String = "xCOP2"; break;
                                        case 6: ls_String = "ActConnect"; break;
                                        case 7: ls_String = "RptC_Capa"; break;
                                        case 8: ls_String = "RptH_Capa"; break;
                                        case 9: ls_String = "Temp_C"; break;
                                        case 10: ls_String = "ActCapa_C"; break;
                                        case 11: ls_String = "Temp_H"; break;
                                        case 12: ls_String = "ActCapa_H"; break;
                                    }
                                    rs_Column[j] = ls_String;
                                }
                                // Above 200 rows the table is not built as one string.
                                // StreamOut_Rtf is first called with the file name alone, then
                                // Large_RTF_Table_View produces a list of fragments, which is
                                // streamed out together with the trailing blank line. Up to 200
                                // rows the normal single-string path is used.
                                if (ldv_data.Count > 200)
                                {
                                    _RTF.StreamOut_Rtf(ls_RtfFlName);
                                    List<string> ll_Contents = _RTF.Large_RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ll_Contents.Add(_RTF.RTF_BlankLine2);
                                    _RTF.StreamOut_Rtf(ls_RtfFlName, ll_Contents);
                                    ll_Contents.Clear();
                                }
                                else
                                {
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                }
                                IncreasePGB();

                                // Second outdoor table, header kind (3, 2), with electrical, size,
                                // weight and refrigerant columns. Widths: 1600, 1440, 990, 810 for
                                // columns 3 and 4, 1260 for 7 and 10, and 720 otherwise.
                                ls_RptHeader = Get_RptHeaderWithoutN(3, 2);
                                rs_ColNm = new string[ls_RptHeader.Count];
                                ri_Width = new int[ls_RptHeader.Count];
                                rs_Column = new string[ls_RptHeader.Count];
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    rs_ColNm[j] = ls_RptHeader[j];
                                }
                                li_width = 0;
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: li_width = 1600; break; //Outdoor Name
                                        case 1: li_width = 80 * li_Cw; break; //OutUnit Model
                                        case 2: li_width = 55 * li_Cw; break; //Power Source
                                        case 3:
                                        case 4: li_width = 45 * li_Cw; break;
                                        case 7: li_width = 70 * li_Cw; break;
                                        case 10: li_width = 70 * li_Cw; break;
                                        default: li_width = 40 * li_Cw; break;
                                    }
                                    ri_Width[j] = li_width;
                                }
                                ls_String = "";
                                for (int j = 0; j < ls_RptHeader.Count; j++)
                                {
                                    switch (j)
                                    {
                                        case 0: ls_String = "xOutdoorName"; break;
                                        case 1: ls_String = "ModelName"; break;
                                        case 2: ls_String = "PS"; break;
                                        case 3: ls_String = "Rated_CMCA"; break;
                                        case 4: ls_String = "Rated_HMCA"; break;
                                        case 5: ls_String = "xMCA"; break;
                                        case 6: ls_String = "xMFA"; break;
                                        case 7: ls_String = "xWHD"; break;
                                        case 8: ls_String = "xWeight"; break;
                                        case 9: ls_String = "xRefrig"; break;
                                        case 10: ls_String = "@@@1"; break;
                                    }
                                    rs_Column[j] = ls_String;
                                }
                                if (ldv_data.Count > 200)
                                {
                                    _RTF.StreamOut_Rtf(ls_RtfFlName);
                                    List<string> ll_Contents = _RTF.Large_RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ll_Contents.Add(_RTF.RTF_BlankLine2);
                                    _RTF.StreamOut_Rtf(ls_RtfFlName, ll_Contents);
                                    ll_Contents.Clear();
                                }
                                else
                                {
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                }
                                IncreasePGB();

                                // print_Difference_MFA gets the header text of column 4, the one
                                // bound to Rated_HMCA, along with the same view.
                                print_Difference_MFA(ls_RtfFlName, rs_ColNm[4], ldv_data);
                            }
                        }
                    }
                }
            }

            // ls_CurrentRtfFl keeps the file that was in use before rtfSeparate. Later code
            // compares the two names to tell whether a new file was started and skips a page break
            // in that case.
            ls_CurrentRtfFl = ls_RtfFlName;
            // From here on ls_RtfFlName is whatever rtfSeparate returns. All following output goes
            // to that file until the next separation call.
            ls_RtfFlName = rtfSeparate(loWC);
            // li_OutdrPass is passed by reference to rtfSeparate_Diagram and IsNextFnameChng for
            // each diagram. It starts at 0 for each diagram chapter.
            int li_OutdrPass = 0;
            int li_Count = 0;
            li_No = 0;

            // _SelConFlag becomes true only when a non-PAC diagram of the AHU series is visited.
            // It alone decides whether the rise information can follow this chapter.
            bool _SelConFlag = false;
            // Item 40 is the piping-diagram chapter, built from the g_bitMaps entries. The chapter
            // number is taken here, but its heading is written only when the first matching
            // diagram is reached. If no diagram matches, the chapter number is used up without a
            // heading.
            if (this.isOutputItem(40))
            {
                _RTF.EventMode = 1;
                li_Chapter++;
                // li_Head stays 0 until the first diagram. That first diagram triggers the page
                // break and the chapter heading, and li_Head is then 1 for the rest of the
                // chapter.
                int li_Head = 0;

                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                        string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                        li_Count = 0;
                        foreach (_PipingBitMap li_DrowOut in g_bitMaps)
                        {
                            if (ls_Series == li_DrowOut.Series)
                            {
                                // PAC diagrams are placed two to a page. For a series with four
                                // counted diagrams, li_Count runs 0, 1, 2 (reset to 0), 1. So
                                // diagrams 1 and 3 start a page (or file), and diagrams 2 and 4
                                // follow after a blank line.
                                if (ls_Series == enm_Series.PAC.ToString())
                                {
                                    if (li_Count == 2)
                                    {
                                        li_Count = 0;
                                    }
                                    if (li_Count == 0)
                                    {
                                        // A page break is written only when the last separation
                                        // kept the same file and IsNextFnameChng says no file
                                        // change is pending. A new file needs no page break.
                                        if (ls_CurrentRtfFl == ls_RtfFlName)
                                        {
                                            if (!IsNextFnameChng(li_OutdrPass))
                                            {
                                                ls_Table = _RTF.RTF_Page;
                                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                                IncreasePGB();
                                            }
                                        }
                                        ls_CurrentRtfFl = ls_RtfFlName;
                                        // rtfSeparate_Diagram may return a new file name and
                                        // advance li_OutdrPass. The previous name goes into
                                        // ls_CurrentRtfFl first, so the next PAC pair can compare
                                        // them.
                                        ls_RtfFlName = rtfSeparate_Diagram(loWC, ref li_OutdrPass);
                                        IncreasePGB();
                                    }
                                    else
                                    {
                                        ls_Table = _RTF.RTF_BlankLine2 + "\r\n";
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    }
                                }
                                else
                                {
                                    // Each non-PAC diagram after the first starts on a new page
                                    // unless a file change is pending. The first one gets its page
                                    // break from the chapter heading block below.
                                    if (li_Head != 0)
                                    {
                                        if (!IsNextFnameChng(li_OutdrPass))
                                        {
                                            ls_Table = _RTF.RTF_Page;
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                            IncreasePGB();
                                        }
                                    }
                                    ls_CurrentRtfFl = ls_RtfFlName;
                                    ls_RtfFlName = rtfSeparate_Diagram(loWC, ref li_OutdrPass);
                                    IncreasePGB();

                                    if (ls_Series == enm_Series.AHU.ToString())
                                    {
                                        _SelConFlag = true;
                                    }
                                }

                                // The chapter heading is written after the separation call, so it
                                // lands in the file the first diagram uses, after a page break.
                                if (li_Head == 0)
                                {
                                    ls_Table = _RTF.RTF_Page;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    _RTF.make_FontTbl();
                                    ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(282);
                                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                    ls_Table = ls_Table + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                                li_Head = 1;
                                li_No++;

                                _RTF.make_FontTbl();
                                // The heading reads like "4.3. <text 31> <outdoor name> (<series
                                // text>)". li_No counts every matching diagram in the chapter,
                                // across all series.
                                ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(31)
                                    + " " + li_DrowOut.Outdr_UName
                                    + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")";
                                // Status 3 diagrams only get a heading, marked with language text
                                // 520 between asterisks. The block below (image, refrigerant
                                // table, notes and li_Count++) is skipped for them, so they do not
                                // count toward the PAC pairing.
                                if (li_DrowOut.Status == 3) { ls_Table = ls_Table + "     *** " + STC_GLB.mgo_Dba.Get_Language(520) + " ***"; }
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();

                                if (li_DrowOut.Status != 3)
                                {
                                    // When the diagram file is missing, only the heading is
                                    // written. The progress step and li_Count++ still happen.
                                    if (File.Exists(li_DrowOut.FileName))
                                    {
                                        g_RichTxBox3.Clear();
                                        g_RichTxBox3.ClearUndo();
                                        // A Bitmap loaded from a file keeps that file locked until
                                        // it is disposed. Dispose is called after the try/catch,
                                        // so the lock ends on both paths.
                                        Bitmap oBitMap = new Bitmap(li_DrowOut.FileName);
                                        string ls_outeFlNm = li_DrowOut.FileName;
                                        try
                                        {
                                            // The image reaches the RichTextBox through the
                                            // clipboard. It is placed on the clipboard, pasted
                                            // only if the box accepts the Bitmap format, and then
                                            // the clipboard is cleared.
                                            _RTF.SetClipboard(oBitMap);
                                            System.Windows.Forms.DataFormats.Format df;
                                            df = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Bitmap);
                                            if (g_RichTxBox3.CanPaste(df))
                                            {
                                                g_RichTxBox3.Paste();
                                            }
                                            _RTF.SetClipboard(null);
                                            string[] li_Proc = null;
                                            // GetGraphic_Large turns the pasted content into RTF
                                            // fragments. Mode 0 is used here and mode 1 for wiring
                                            // diagrams. The fragments are saved in the order
                                            // returned.
                                            li_Proc = _RTF.GetGraphic_Large(0, g_RichTxBox3, oBitMap);
                                            foreach (string li_Row in li_Proc)
                                            {
                                                _RTF.SaveRtf(li_Row, ls_RtfFlName);
                                            }
                                        }
                                        catch (Exception e_Ex)
                                        {
                                            // A failure while copying the image is reported
                                            // through SubMessageOut with the diagram file name,
                                            // and the report goes on. The refrigerant table and
                                            // notes below are still written.
                                            string ls_msg = "Piping Dia : " + ls_outeFlNm + ",  " + e_Ex.Message;
                                            SubMessageOut(1, ls_msg);
                                        }

                                        oBitMap.Dispose();

                                        ls_Table = _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                        // The refrigerant table for this outdoor comes from
                                        // g_wdtTOutdoor by series and outdoor index, and is
                                        // written under the image.
                                        ls_Table = Output_Refgerant_rtf(ls_Series, li_DrowOut.Outdr_Index.ToString(), g_wdtTOutdoor);
                                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                        // When SlmSuccess is set, language text 986 is added
                                        // between asterisks after a blank line. Any text in Msg
                                        // follows the same way.
                                        if (li_DrowOut.SlmSuccess)
                                        {
                                            ls_Table = _RTF.RTF_BlankLine2 + "\r\n";
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                            _RTF.make_FontTbl();
                                            ls_Table = " *** " + STC_GLB.mgo_Dba.Get_Language(986) + " ***";
                                            ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);

                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        }
                                        if (li_DrowOut.Msg != "")
                                        {
                                            ls_Table = _RTF.RTF_BlankLine2 + "\r\n";
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                            _RTF.make_FontTbl();

                                            ls_Table = li_DrowOut.Msg;
                                            ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);

                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        }
                                    }
                                    IncreasePGB();
                                    li_Count++;
                                }
                            }
                        }
                    }
                }

                // The rise information and a closing page break come only when an AHU diagram was
                // visited and the caller passed pb_RisingFlag = true.
                if (_SelConFlag)
                {
                    if (pb_RisingFlag)
                    {
                        IncreasePGB();
                        Output_RiseInformation_rtf(ls_RtfFlName);
                        ls_Table = _RTF.RTF_Page;
                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    }
                }
            }

            // The wiring chapter gets its own separation point. The pass counter, PAC pair counter
            // and sub-section number all restart at 0.
            ls_CurrentRtfFl = ls_RtfFlName;
            ls_RtfFlName = rtfSeparate(loWC);
            li_OutdrPass = 0;
            li_Count = 0;
            li_No = 0;
            if (this.isOutputItem(50))
            {
                // Item 50 is the wiring-diagram chapter, built from g_bitMapsW with EventMode 2.
                // Its page, pairing and heading logic match the piping chapter.
                _RTF.EventMode = 2;
                li_Chapter++;
                int li_Head = 0;

                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                        string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                        li_Count = 0;
                        foreach (_PipingBitMap li_DrowOut in g_bitMapsW)
                        {
                            if (ls_Series == li_DrowOut.Series)
                            {
                                // The PAC pairing works as in the piping chapter, except that here
                                // li_Count goes up for every matching entry, since there is no
                                // status check that skips the count.
                                if (ls_Series == enm_Series.PAC.ToString())
                                {
                                    if (li_Count == 2)
                                    {
                                        li_Count = 0;
                                    }
                                    if (li_Count == 0)
                                    {
                                        if (ls_CurrentRtfFl == ls_RtfFlName)
                                        {
                                            if (!IsNextFnameChng(li_OutdrPass))
                                            {
                                                ls_Table = _RTF.RTF_Page;
                                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                                IncreasePGB();
                                            }
                                        }
                                        ls_CurrentRtfFl = ls_RtfFlName;
                                        ls_RtfFlName = rtfSeparate_Diagram(loWC, ref li_OutdrPass);
                                        IncreasePGB();
                                    }
                                    else
                                    {
                                        ls_Table = _RTF.RTF_BlankLine2 + "\r\n";
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    }
                                }
                                else
                                {
                                    if (li_Head != 0)
                                    {
                                        if (!IsNextFnameChng(li_OutdrPass))
                                        {
                                            ls_Table = _RTF.RTF_Page;
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                            IncreasePGB();
                                        }
                                    }
                                    ls_CurrentRtfFl = ls_RtfFlName;
                                    ls_RtfFlName = rtfSeparate_Diagram(loWC, ref li_OutdrPass);
                                    IncreasePGB();
                                }

                                if (li_Head == 0)
                                {
                                    ls_Table = _RTF.RTF_Page;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    _RTF.make_FontTbl();
                                    ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(283);
                                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                    ls_Table = ls_Table + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                                li_Head = 1;
                                li_No++;

                                _RTF.make_FontTbl();
                                // Wiring headings use language text 32 and carry no status-3
                                // marker. Every entry gets a heading whatever its status.
                                ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(32)
                                    + " " + li_DrowOut.Outdr_UName
                                    + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")";
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();

                                if (File.Exists(li_DrowOut.FileName))
                                {
                                    // The two characters just after the series name plus one
                                    // separator character are tested for "WI". With series "PAC"
                                    // and a file named "PAC_WI01", Substring(4, 2) is "WI".
                                    // Substring throws if the name is shorter than that.
                                    string ls_FNm = Path.GetFileNameWithoutExtension(li_DrowOut.FileName);
                                    if (ls_FNm.Substring(li_DrowOut.Series.Length + 1, 2) == "WI")
                                    {
                                        // For such files the outdoor's DelFlag is read from the
                                        // first row of get_D_Outdoor. When it is "1", language
                                        // text 847 is written before the image.
                                        if (STC_GLB.mgo_Dba.get_D_Outdoor(li_DrowOut.Outdr_Index.ToString(), li_DrowOut.Series)
                                            .Rows[0]["DelFlag"].ToString() == "1")
                                        {
                                            ls_Table = STC_GLB.mgo_Dba.Get_Language(847) + "   \r\n"; // 단종모델
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        }
                                    }

                                    g_RichTxBox3.Clear();
                                    g_RichTxBox3.ClearUndo();
                                    Bitmap oBitMap = new Bitmap(li_DrowOut.FileName);
                                    string ls_outeFlNm = li_DrowOut.FileName;
                                    try
                                    {
                                        _RTF.SetClipboard(oBitMap);
                                        System.Windows.Forms.DataFormats.Format df;
                                        df = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Bitmap);
                                        if (g_RichTxBox3.CanPaste(df))
                                        {
                                            g_RichTxBox3.Paste();
                                        }
                                        _RTF.SetClipboard(null);
                                        string[] li_Proc = null;
                                        li_Proc = _RTF.GetGraphic_Large(1, g_RichTxBox3, oBitMap);
                                        foreach (string li_Row in li_Proc)
                                        {
                                            _RTF.SaveRtf(li_Row, ls_RtfFlName);
                                        }
                                    }
                                    catch (Exception e_Ex)
                                    {
                                        string ls_msg = "Wiring : " + ls_outeFlNm + ",  " + e_Ex.Message;
                                        SubMessageOut(1, ls_msg);
                                    }

                                    oBitMap.Dispose();

                                    if (li_DrowOut.Msg != "")
                                    {
                                        ls_Table = _RTF.RTF_BlankLine2 + "\r\n";
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                        _RTF.make_FontTbl();

                                        ls_Table = li_DrowOut.Msg;
                                        ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);

                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    }
                                }
                                else if (li_DrowOut.Status != -1)
                                {
                                    ls_String = "\r\n" + STC_GLB.mgo_Dba.Get_Language(786);
                                    _RTF.make_FontTbl();
                                    ls_Table = ls_String + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                }
                                IncreasePGB();
                                li_Count++;
                            }
                        }
                    }
                }
            }

            // A third separation point comes before the option chapter. Its result stays in use
            // for every chapter after this one.
            ls_CurrentRtfFl = ls_RtfFlName;
            ls_RtfFlName = rtfSeparate(loWC);
            li_OutdrPass = 0;
            li_No = 0;

            if (this.isOutputItem(80))
            {
                _RTF.EventMode = 0;
                // Unlike the other chapters, the options chapter gets a page break only if a
                // chapter exists and the separation did not start a new file.
                if (li_Chapter > 0 && ls_CurrentRtfFl == ls_RtfFlName)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(38);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                // ls_FleshAirMsg keeps the first non-empty message from Check_FleshAir_Kit across
                // the available series. Later series are not checked once a message is found.
                string ls_FleshAirMsg = "";
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                        string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                        foreach (DataRow li_DrowOut in g_wdtOutr.Rows)
                        {
                            if (ls_Series == li_DrowOut["Series"].ToString())
                            {
                                // get_Output_Option_New returns the option rows for one outdoor.
                                // Outdoors without option rows get neither heading nor table.
                                ldt_Table = STC_GLB.mgo_Dba.get_Output_Option_New(ls_Series, li_DrowOut["Outdr_Index"].ToString());
                                if (ldt_Table.Rows.Count > 0)
                                {
                                    _RTF.make_FontTbl();
                                    ls_String = li_DrowOut["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")"
                                        + " - " + li_DrowOut["xModelName"].ToString();
                                    ls_Table = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                    ls_Table = ls_Table + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    // Seven columns: a name followed by two model/type/quantity
                                    // groups side by side. Columns 4 to 6 reuse the headers and
                                    // widths of columns 1 to 3, which are 1600, 2250 and 400.
                                    string[] rs_ColNm = new string[7];
                                    int[] ri_Width = new int[7];
                                    string[] rs_Column = new string[7];
                                    rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                    rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                    rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(12);
                                    rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(376);
                                    rs_ColNm[4] = rs_ColNm[1];
                                    rs_ColNm[5] = rs_ColNm[2];
                                    rs_ColNm[6] = rs_ColNm[3];
                                    ri_Width[0] = 2000;
                                    ri_Width[1] = 1600;
                                    ri_Width[2] = 2250;
                                    ri_Width[3] = 400;
                                    ri_Width[4] = ri_Width[1];
                                    ri_Width[5] = ri_Width[2];
                                    ri_Width[6] = ri_Width[3];
                                    rs_Column[0] = "Name";
                                    rs_Column[1] = "Model1";
                                    rs_Column[2] = "Type1";
                                    rs_Column[3] = "Qty1";
                                    rs_Column[4] = "Model2";
                                    rs_Column[5] = "Type2";
                                    rs_Column[6] = "Qty2";

                                    // Make_OptionDataView builds the table behind the view from
                                    // the seven field names (Name, Model1..Qty2) and the option
                                    // rows.
                                    ldv_data = new DataView(this.Make_OptionDataView(rs_Column, ldt_Table));
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                            }
                        }
                        if (ls_FleshAirMsg == "")
                        {
                            ls_FleshAirMsg = Check_FleshAir_Kit(ls_Series);
                        }
                    }
                }

                // Language text 1580 is always written at the end of this chapter. The fresh-air
                // message follows only if a series produced one, after a blank line and prefixed
                // with a full-width asterisk.
                ls_String = STC_GLB.mgo_Dba.Get_Language(1580);
                ls_Table = ls_String + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                if (ls_FleshAirMsg != "")
                {
                    ls_Table = _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    ls_String = "＊" + ls_FleshAirMsg;
                    ls_Table = ls_String + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                }
                Print_RCNote_Message(ls_RtfFlName);
            }

            // Item 60 is the branch-kit chapter. li_Kind picks the kit group that
            // get_Output_BranchiKit and Make_BranchKitDataView work on: 0 for item 61, 1 for 62, 2
            // for 63, 4 for 64 and 5 for 65.
            li_No = 0;
            if (this.isOutputItem(60))
            {
                _RTF.EventMode = 0;
                int li_Kind = 0;

                ls_Table = "";
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(284);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (this.isOutputItem(61))
                {
                    // li_Nos is the largest number of kit columns shown in one table. Wider
                    // results are cut into a first and a second table below.
                    int li_Nos = 5;

                    li_Kind = 0;
                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(285);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            // Three tables feed each series. ldt_Addon lists the kit kinds that
                            // become columns, ldt_HasAddon comes from get_HasBranchiKitOuter(10,
                            // ...), and ldt_Table holds the kit rows. The series is skipped when
                            // ldt_Table is empty.
                            DataTable ldt_Addon = STC_GLB.mgo_Dba.get_BranchiKitKinds(0, ls_Series);
                            DataTable ldt_HasAddon = this.get_HasBranchiKitOuter(10, ls_Series);
                            ldt_Table = STC_GLB.mgo_Dba.get_Output_BranchiKit(li_Kind, ls_Series);
                            if (ldt_Table.Rows.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = "";
                                rs_ColNm[1] = "";
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(320);
                                // With no kit kinds li_AddonMax is forced to 1, so there is still
                                // one kit column.
                                int li_AddonMax = ldt_Addon.Rows.Count;
                                if (li_AddonMax == 0) li_AddonMax = 1;

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                ri_Width[2] = 65 * li_Cw * li_AddonMax;
                                if (li_AddonMax == 1)
                                    ri_Width[2] = 65 * li_Cw * 2;
                                rs_ColNm = null;
                                ri_Width = null;
                                rs_Column = null;
                                // The arrays actually used are sized 2 + li_AddonMax. With no
                                // kinds, the single kit column is headed "-" and is 2340 wide (65
                                // * 18 * 2). With one kind it gets the same 2340. With three kinds
                                // each is 1170.
                                rs_ColNm = new string[2 + li_AddonMax];
                                ri_Width = new int[2 + li_AddonMax];
                                rs_Column = new string[2 + li_AddonMax];

                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                if (ldt_Addon.Rows.Count == 0)
                                {
                                    rs_ColNm[2] = "-";
                                    ri_Width[2] = 65 * li_Cw * 2;
                                }
                                else
                                {
                                    for (int j = 0; j < ldt_Addon.Rows.Count; j++)
                                    {
                                        rs_ColNm[j + 2] = ldt_Addon.Rows[j]["ModelCD"].ToString();
                                    }
                                    for (int j = 0; j < ldt_Addon.Rows.Count; j++)
                                    {
                                        if (ldt_Addon.Rows.Count == 1)
                                        {
                                            ri_Width[j + 2] = 65 * li_Cw * 2;
                                        }
                                        else
                                        {
                                            ri_Width[j + 2] = 65 * li_Cw;
                                        }
                                    }
                                }
                                // rs_Column is the same array as rs_ColNm, so the view is built
                                // with the header texts, that is the language labels and ModelCD
                                // values, as its field names.
                                rs_Column = rs_ColNm;
                                ldv_data = new DataView(this.Make_BranchKitDataView(li_Kind, rs_Column, ldt_HasAddon, ldt_Table));

                                // Split example with 7 kit kinds: the arrays hold 9 entries, 9 - 2
                                // = 7 > 5. The first table takes columns 0 to 6 (7 entries). The
                                // second takes 9 - 7 + 2 = 4 entries: columns 0 and 1 again, then
                                // 7 and 8.
                                if (rs_ColNm.Length - 2 > li_Nos)
                                {
                                    string[] ls_ColNm_1 = new string[li_Nos + 2]; // 항목명(칼럼) 배열
                                    string[] ls_ColNm_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    string[] ls_ColCd_1 = new string[li_Nos + 2]; // 항목코드 배열
                                    string[] ls_ColCd_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    int[] ls_ColWidth_1 = new int[li_Nos + 2]; // 열폭
                                    int[] ls_ColWidth_2 = new int[rs_ColNm.Length - (li_Nos + 2) + 2];

                                    for (int r = 0; r < ls_ColNm_1.Length; r++)
                                    {
                                        ls_ColNm_1[r] = rs_ColNm[r];
                                        ls_ColCd_1[r] = rs_Column[r];
                                        ls_ColWidth_1[r] = ri_Width[r];
                                    }
                                    int j_ct = 0;
                                    for (int r = 0; r < rs_ColNm.Length; r++)
                                    {
                                        if (r < 2 || r >= li_Nos + 2)
                                        {
                                            ls_ColNm_2[j_ct] = rs_ColNm[r];
                                            ls_ColCd_2[j_ct] = rs_Column[r];
                                            ls_ColWidth_2[j_ct]= ri_Width[r];
                                            j_ct++;
                                        }
                                    }

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    if (ls_ColNm_2.Length > 0)
                                    {
                                        ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_2, ls_ColWidth_2, ls_ColCd_2);
                                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        IncreasePGB();
                                    }
                                }
                                else
                                {
                                    // With at most li_Nos kinds the full arrays are passed as they
                                    // are, and a single table is written.
                                    string[] ls_ColNm_1 = new string[rs_ColNm.Length];
                                    string[] ls_ColNm_2 = new string[0];
                                    string[] ls_ColCd_1 = new string[rs_ColNm.Length];
                                    string[] ls_ColCd_2 = new string[0];
                                    int[] ls_ColWidth_1 = new int[rs_ColNm.Length];
                                    int[] ls_ColWidth_2 = new int[0];
                                    ls_ColNm_1 = rs_ColNm;
                                    ls_ColCd_1 = rs_Column;
                                    ls_ColWidth_1 = ri_Width;

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }

                // Item 62 uses valve kits from get_HeaderAllKinds with the same split at 5. Each
                // kit column is 1260 wide (70 * 18). There is no fallback for zero kinds, so such
                // a table has only the name and model columns.
                if (this.isOutputItem(62))
                {
                    int li_Nos = 5;
                    li_Kind = 1;

                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(286);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            DataTable ldt_ValveKits = STC_GLB.mgo_Dba.get_HeaderAllKinds(ls_Series);
                            DataTable ldt_HasValveKits = this.get_HasBranchiKitOuter(10, ls_Series);
                            ldt_Table = STC_GLB.mgo_Dba.get_Output_BranchiKit(li_Kind, ls_Series);
                            if (ldt_Table.Rows.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = "";
                                rs_ColNm[1] = "";
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(321);

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                ri_Width[2] = 70 * li_Cw * ldt_ValveKits.Rows.Count;
                                rs_ColNm = null;
                                ri_Width = null;
                                rs_Column = null;
                                rs_ColNm = new string[2 + ldt_ValveKits.Rows.Count];
                                ri_Width = new int[2 + ldt_ValveKits.Rows.Count];
                                rs_Column = new string[2 + ldt_ValveKits.Rows.Count];

                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                for (int j = 0; j < ldt_ValveKits.Rows.Count; j++)
                                {
                                    rs_ColNm[j + 2] = ldt_ValveKits.Rows[j]["ModelCD"].ToString();
                                }

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                for (int j = 0; j < ldt_ValveKits.Rows.Count; j++)
                                {
                                    ri_Width[j + 2] = 70 * li_Cw;
                                }

                                rs_Column = rs_ColNm;
                                ldv_data = new DataView(this.Make_BranchKitDataView(li_Kind, rs_Column, ldt_HasValveKits, ldt_Table));

                                if (rs_ColNm.Length - 2 > li_Nos)
                                {
                                    string[] ls_ColNm_1 = new string[li_Nos + 2]; // 항목명(칼럼) 배열
                                    string[] ls_ColNm_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    string[] ls_ColCd_1 = new string[li_Nos + 2]; // 항목코드 배열
                                    string[] ls_ColCd_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    int[] ls_ColWidth_1 = new int[li_Nos + 2]; // 열폭
                                    int[] ls_ColWidth_2 = new int[rs_ColNm.Length - (li_Nos + 2) + 2];

                                    for (int r = 0; r < ls_ColNm_1.Length; r++)
                                    {
                                        ls_ColNm_1[r] = rs_ColNm[r];
                                        ls_ColCd_1[r] = rs_Column[r];
                                        ls_ColWidth_1[r] = ri_Width[r];
                                    }
                                    int j_ct = 0;
                                    for (int r = 0; r < rs_ColNm.Length; r++)
                                    {
                                        if (r < 2 || r >= li_Nos + 2)
                                        {
                                            ls_ColNm_2[j_ct] = rs_ColNm[r];
                                            ls_ColCd_2[j_ct] = rs_Column[r];
                                            ls_ColWidth_2[j_ct] = ri_Width[r];
                                            j_ct++;
                                        }
                                    }

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    // In this branch there is always at least one column past
                                    // li_Nos + 2, so the second table is written without a length
                                    // check.
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_2, ls_ColWidth_2, ls_ColCd_2);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                                else
                                {
                                    string[] ls_ColNm_1 = new string[rs_ColNm.Length];
                                    string[] ls_ColNm_2 = new string[0];
                                    string[] ls_ColCd_1 = new string[rs_ColNm.Length];
                                    string[] ls_ColCd_2 = new string[0];
                                    int[] ls_ColWidth_1 = new int[rs_ColNm.Length];
                                    int[] ls_ColWidth_2 = new int[0];
                                    ls_ColNm_1 = rs_ColNm;
                                    ls_ColCd_1 = rs_Column;
                                    ls_ColWidth_1 = ri_Width;

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }

                // Item 63 lists refrigerant kits with up to 8 kit columns per table. The kit list
                // for the series is also handed to _RTF.RefrigentList before the tables are built.
                if (this.isOutputItem(63))
                {
                    int li_Nos = 8;
                    li_Kind = 2;

                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(287);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            DataTable ldt_Refrigent = STC_GLB.mgo_Dba.get_BranchiKitKinds(li_Kind, ls_Series);
                            _RTF.RefrigentList = set_Refrigent2List(ldt_Refrigent);
                            DataTable ldt_HasRefrigent = this.get_HasBranchiKitOuter(10, ls_Series);
                            ldt_Table = STC_GLB.mgo_Dba.get_Output_BranchiKit(li_Kind, ls_Series);
                            if (ldt_Table.Rows.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[4];
                                int[] ri_Width = new int[4];
                                string[] rs_Column = new string[4];
                                rs_ColNm[0] = "";
                                rs_ColNm[1] = "";
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(176) + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
                                rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(119);

                                ri_Width[0] = 1500;
                                ri_Width[1] = 90 * li_Cw;
                                ri_Width[2] = 45 * li_Cw * (ldt_Refrigent.Rows.Count - 1);
                                ri_Width[3] = 65 * li_Cw;
                                rs_ColNm = null;
                                ri_Width = null;
                                rs_Column = null;
                                // The final arrays hold 2 + the number of kit rows. Here rs_Column
                                // is a separate array: data field names can differ from the header
                                // texts.
                                rs_ColNm = new string[2 + ldt_Refrigent.Rows.Count];
                                ri_Width = new int[2 + ldt_Refrigent.Rows.Count];
                                rs_Column = new string[2 + ldt_Refrigent.Rows.Count];

                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                rs_Column[0] = rs_ColNm[0];
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                rs_Column[1] = rs_ColNm[1];
                                // The kit rows are read in xPpDia order, and j follows that sorted
                                // order. Column j + 2 is therefore the j-th kit by xPpDia, not by
                                // table order.
                                ldv_data = new DataView(ldt_Refrigent);
                                ldv_data.Sort = "xPpDia";
                                for (int j = 0; j < ldv_data.Count; j++)
                                {
                                    // Kind 11 kits are headed with their ModelCD plus the weight
                                    // unit in brackets. Other kits are headed with xModelCD. In
                                    // both cases the data field is ModelCD.
                                    if (STC_GLB.Cnvrt_int(0, ldv_data[j]["Material_Kind"].ToString()) == 11)
                                    {
                                        rs_ColNm[j + 2] = ldv_data[j]["ModelCD"].ToString()
                                            + "(" + Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString())) + ")";
                                        rs_Column[j + 2] = ldv_data[j]["ModelCD"].ToString();
                                    }
                                    else
                                    {
                                        rs_ColNm[j + 2] = ldv_data[j]["xModelCD"].ToString();
                                        rs_Column[j + 2] = ldv_data[j]["ModelCD"].ToString();
                                    }
                                }

                                ri_Width[0] = 1500;
                                ri_Width[1] = 90 * li_Cw;
                                // Every kit column is 810 wide (45 * 18). The following line sets
                                // index Count + 1, the last element of the array.
                                for (int j = 0; j < ldv_data.Count; j++)
                                {
                                    ri_Width[j + 2] = 45 * li_Cw;
                                }
                                ri_Width[ldv_data.Count + 1] = 45 * li_Cw;

                                ldv_data = new DataView(Make_BranchKitDataView(li_Kind, rs_Column, ldt_HasRefrigent, ldt_Table));

                                string[] ls_ColNm_1;
                                string[] ls_ColNm_2;
                                string[] ls_ColCd_1;
                                string[] ls_ColCd_2;
                                int[] ls_ColWidth_1;
                                int[] ls_ColWidth_2;
                                // Split example with 10 kits: 12 entries, 12 - 2 = 10 > 8. The
                                // first table takes columns 0 to 9 (10 entries). The second takes
                                // 12 - 10 + 2 = 4 entries: columns 0, 1, 10 and 11.
                                if (rs_ColNm.Length - 2 > li_Nos)
                                {
                                    ls_ColNm_1 = new string[li_Nos + 2]; // 항목명(칼럼) 배열
                                    ls_ColNm_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    ls_ColCd_1 = new string[li_Nos + 2]; // 항목코드 배열
                                    ls_ColCd_2 = new string[rs_ColNm.Length - (li_Nos + 2) + 2];
                                    ls_ColWidth_1 = new int[li_Nos + 2]; // 열폭
                                    ls_ColWidth_2 = new int[rs_ColNm.Length - (li_Nos + 2) + 2];

                                    for (int r = 0; r < ls_ColNm_1.Length; r++)
                                    {
                                        ls_ColNm_1[r] = rs_ColNm[r];
                                        ls_ColCd_1[r] = rs_Column[r];
                                        ls_ColWidth_1[r] = ri_Width[r];
                                    }
                                    int j_ct = 0;
                                    for (int r = 0; r < rs_ColNm.Length; r++)
                                    {
                                        if (r < 2 || r >= li_Nos + 2)
                                        {
                                            ls_ColNm_2[j_ct] = rs_ColNm[r];
                                            ls_ColCd_2[j_ct] = rs_Column[r];
                                            ls_ColWidth_2[j_ct] = ri_Width[r];
                                            j_ct++;
                                        }
                                    }
                                }
                                else
                                {
                                    ls_ColNm_1 = rs_ColNm;
                                    ls_ColNm_2 = new string[0];
                                    ls_ColCd_1 = rs_Column;
                                    ls_ColCd_2 = new string[0];
                                    ls_ColWidth_1 = ri_Width;
                                    ls_ColWidth_2 = new int[0];
                                }

                                // The first part goes through RTF_Table_ViewPipe, and
                                // make_Rafr_rtfTable runs between the two parts. The second part,
                                // if any, goes through the plain RTF_Table_View.
                                ls_Table = _RTF.RTF_Table_ViewPipe(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                                make_Rafr_rtfTable(ls_Series, ls_RtfFlName, g_wdtTOutdoor);

                                if (ls_ColNm_2.Length > 0)
                                {
                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_2, ls_ColWidth_2, ls_ColCd_2);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }

                                //배관길이 관련 메시지 출력
                                bool ab_Chk = false;
                                // The outdoors of get_HasBranchiKitOuter are walked in DispOrder.
                                // For each one whose first get_D_Outdoor row passes
                                // CM.BitMap_SlimSuccess, a line with its name and language text
                                // 986 is written.
                                DataView ldv_OutdrTmp = new DataView(ldt_HasRefrigent);
                                ldv_OutdrTmp.Sort = "DispOrder";

                                foreach (DataRowView drv in ldv_OutdrTmp)
                                {
                                    DataRow ldr_Row = drv.Row;
                                    DataTable ldt_Indoor = STC_GLB.mgo_Dba.get_D_Outdoor(drv["Outdr_Index"].ToString(), ls_Series);
                                    if (ldt_Indoor.Rows.Count > 0)
                                    {
                                        if (CM.BitMap_SlimSuccess(ldt_Indoor.Rows[0]))
                                        {
                                            ab_Chk = true;

                                            _RTF.make_FontTbl();
                                            ls_Table = "   " + ldr_Row["Outdr_UName"].ToString() + " : " + STC_GLB.mgo_Dba.Get_Language(986);
                                            ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                            ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                            _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        }
                                    }
                                }

                                // print_NrmalPipeLength runs only if at least one outdoor printed
                                // that note, framed by blank lines.
                                if (ab_Chk)
                                {
                                    ls_Table = _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    print_NrmalPipeLength(ls_Series, ls_RtfFlName, li_Cw);
                                    ls_Table = _RTF.RTF_BlankLine2 + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                }
                            }
                        }
                    }
                }

                // Item 64 uses header kinds as columns (kit group 4), each 1260 wide. It has no
                // split, so all columns go into one table however many kinds exist.
                if (this.isOutputItem(64))
                {
                    li_Kind = 4;
                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(487);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            DataTable ldt_Material = STC_GLB.mgo_Dba.get_HeaderAllKinds(ls_Series);
                            DataTable ldt_HasTic = this.get_HasBranchiKitOuter(10, ls_Series);
                            ldt_Table = STC_GLB.mgo_Dba.get_Output_BranchiKit(li_Kind, ls_Series);
                            if (ldt_Table.Rows.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = "";
                                rs_ColNm[1] = "";
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(477);

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                ri_Width[2] = 70 * li_Cw * ldt_Material.Rows.Count;
                                rs_ColNm = null;
                                ri_Width = null;
                                rs_Column = null;
                                rs_ColNm = new string[2 + ldt_Material.Rows.Count];
                                ri_Width = new int[2 + ldt_Material.Rows.Count];
                                rs_Column = new string[2 + ldt_Material.Rows.Count];

                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                for (int j = 0; j < ldt_Material.Rows.Count; j++)
                                {
                                    rs_ColNm[j + 2] = ldt_Material.Rows[j]["ModelCD"].ToString();
                                }
                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                for (int j = 0; j < ldt_Material.Rows.Count; j++)
                                {
                                    ri_Width[j + 2] = 70 * li_Cw;
                                }

                                rs_Column = rs_ColNm;
                                ldv_data = new DataView(this.Make_BranchKitDataView(li_Kind, rs_Column, ldt_HasTic, ldt_Table));

                                ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                IncreasePGB();
                            }
                        }
                    }
                }

                // Item 65 uses the models from get_AllRb_Modelname as columns, each 1332 wide (74
                // * 18). Unlike the other kit tables, they are cut into any number of chunks of 5.
                if (this.isOutputItem(65))
                {
                    li_Kind = 5;
                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(607);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            DataTable ldt_FlowController = STC_GLB.mgo_Dba.get_AllRb_Modelname(ls_Series);
                            DataTable ldt_HasFlowController = this.get_HasBranchiKitOuter(10, ls_Series);
                            ldt_Table = STC_GLB.mgo_Dba.get_Output_BranchiKit(li_Kind, ls_Series);
                            if (ldt_Table.Rows.Count > 0)
                            {
                                ls_Table = STC_GLB.mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString();
                                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                ls_Table = ls_Table + "\r\n";
                                _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                                string[] rs_ColNm = new string[3];
                                int[] ri_Width = new int[3];
                                string[] rs_Column = new string[3];
                                rs_ColNm[0] = "";
                                rs_ColNm[1] = "";
                                rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(607);

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                ri_Width[2] = 70 * li_Cw * ldt_FlowController.Rows.Count;
                                rs_ColNm = null;
                                ri_Width = null;
                                rs_Column = null;
                                rs_ColNm = new string[2 + ldt_FlowController.Rows.Count];
                                ri_Width = new int[2 + ldt_FlowController.Rows.Count];
                                rs_Column = new string[2 + ldt_FlowController.Rows.Count];

                                rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(5);
                                for (int j = 0; j < ldt_FlowController.Rows.Count; j++)
                                {
                                    rs_ColNm[j + 2] = ldt_FlowController.Rows[j]["ModelCD"].ToString();
                                }

                                ri_Width[0] = 2000;
                                ri_Width[1] = 90 * li_Cw;
                                for (int j = 0; j < ldt_FlowController.Rows.Count; j++)
                                {
                                    ri_Width[j + 2] = 74 * li_Cw;
                                }

                                rs_Column = rs_ColNm;
                                ldv_data = new DataView(this.Make_BranchKitDataView(li_Kind, rs_Column, ldt_HasFlowController, ldt_Table));
                                int li_Cut = 5;
                                // li_Tm is the number of chunks and li_Rs the size of the last
                                // partial chunk. With 12 controllers, li_Tm = ceil(12 / 5) = 3 and
                                // li_Rs = 2. The chunks take columns 2–6, 7–11 and 12–13. With 10
                                // controllers, li_Rs = 0 and both chunks are full. With none,
                                // li_Tm = 0 and only the series heading is written.
                                int li_Tm = (int)Math.Ceiling(((double)rs_ColNm.Length - 2) / li_Cut);
                                int li_Rs = ((rs_ColNm.Length - 2) % li_Cut);
                                for (int i_Index = 0; i_Index < li_Tm; i_Index++)
                                {
                                    int li_Rw = li_Cut + 2;
                                    if (i_Index == li_Tm - 1 && li_Rs > 0)
                                        li_Rw = li_Rs + 2;

                                    string[] ls_ColNm_1 = new string[li_Rw]; // 항목명(칼럼) 배열
                                    string[] ls_ColCd_1 = new string[li_Rw]; // 항목코드 배열
                                    int[] ls_ColWidth_1 = new int[li_Rw]; // 열폭

                                    for (int r = 0; r < 2; r++)
                                    {
                                        ls_ColNm_1[r] = rs_ColNm[r];
                                        ls_ColCd_1[r] = rs_Column[r];
                                        ls_ColWidth_1[r] = ri_Width[r];
                                    }
                                    for (int r = 2; r < li_Rw; r++)
                                    {
                                        // Column r of chunk i_Index maps back to r + i_Index * 5
                                        // in the full arrays. For the third chunk, r = 2 maps to
                                        // column 12. Columns 0 and 1 are copied into every chunk.
                                        int pas = r + (i_Index * li_Cut);
                                        ls_ColNm_1[r] = rs_ColNm[pas];
                                        ls_ColCd_1[r] = rs_Column[pas];
                                        ls_ColWidth_1[r] = ri_Width[pas];
                                    }

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, ls_ColNm_1, ls_ColWidth_1, ls_ColCd_1);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }

                // Item 66 prints DX kit details per outdoor. Each table has four columns (name,
                // controller, EV kit, quantity) with widths 2000, 1600, 1600 and 1000, built
                // through Make_DXKitDataView.
                if (this.isOutputItem(66))
                {
                    gi_CrntMdb = CM.ChangeConnectMDB(0);

                    li_No++;

                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(961);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            foreach (DataRow li_DrowOut in g_wdtOutr.Rows)
                            {
                                if (ls_Series == li_DrowOut["Series"].ToString())
                                {
                                    ldt_Table = STC_GLB.mgo_Dba.get_DXKit_Details_Report(ls_Series, li_DrowOut["Outdr_Index"].ToString());
                                    if (ldt_Table.Rows.Count > 0)
                                    {
                                        _RTF.make_FontTbl();
                                        ls_String = li_DrowOut["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")"
                                            + " - " + li_DrowOut["xModelName"].ToString();
                                        ls_Table = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                                        ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                        ls_Table = ls_Table + "\r\n";
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        IncreasePGB();

                                        string[] rs_ColNm = new string[4];
                                        int[] ri_Width = new int[4];
                                        string[] rs_Column = new string[4];
                                        rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(9);
                                        rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(948);
                                        rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(245);
                                        rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(376);

                                        ri_Width[0] = 2000;
                                        ri_Width[1] = 1600;
                                        ri_Width[2] = 1600;
                                        ri_Width[3] = 1000;

                                        rs_Column[0] = "Name";
                                        rs_Column[1] = "Controller";
                                        rs_Column[2] = "EVKit";
                                        rs_Column[3] = "Qty";

                                        ldv_data = new DataView(this.Make_DXKitDataView(rs_Column, ldt_Table));
                                        ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        IncreasePGB();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Item 90 lists user options. Its heading uses language text 433, the same text as the
            // third column header of its tables.
            li_No = 0;
            if (this.isOutputItem(90))
            {
                _RTF.EventMode = 0;
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(433);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (this.isOutputItem(91))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    // The sub-heading text already holds the chapter number before the sub-section
                    // prefix is added. With chapter 6 and li_No 1 it reads "6.1.6.<text 428>".
                    // Item 92 builds its heading the same way.
                    ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(428);
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + ls_Table;
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    ldv_data = new DataView(g_wdtUserOption);
                    // Project-wide options are stored with Outdr_Index = 0 and the literal series
                    // value '@@@'. They are ordered by the L, M and S option numbers and then
                    // Uoption_No.
                    ldv_data.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
                    ldv_data.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                    
                    if (ldv_data.Count > 0)
                    {
                        string[] rs_ColNm = new string[4];
                        int[] ri_Width = new int[4];
                        string[] rs_Column = new string[4];
                        rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(431);
                        rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(432);
                        rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(433);
                        rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(376);
                        // Option tables use widths 2680, 2680, 2680 and 500, for 8540 in total.
                        // The same layout is repeated for each outdoor below.
                        ri_Width[0] = 2680;
                        ri_Width[1] = 2680;
                        ri_Width[2] = 2680;
                        ri_Width[3] = 500;

                        rs_Column[0] = "Option_MMsg";
                        rs_Column[1] = "Option_SMsg";
                        rs_Column[2] = "Option_Msg";
                        rs_Column[3] = "Nos";

                        ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                        IncreasePGB();
                    }
                }

                if (this.isOutputItem(92))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(429);
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + ls_Table;
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);
                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            foreach (DataRow li_DrowOut in g_wdtOutr.Rows)
                            {
                                if (ls_Series == li_DrowOut["Series"].ToString())
                                {
                                    string ls_OutdrIndex = li_DrowOut["Outdr_Index"].ToString();
                                    ldv_data = new DataView(g_wdtUserOption);
                                    // Options of one outdoor are matched by its index and series
                                    // name. The series value is quoted directly in the filter
                                    // text, not through StringAdd.
                                    ldv_data.RowFilter = "Outdr_Index = " + ls_OutdrIndex + " And Series = '" + ls_Series + "'";
                                    ldv_data.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                                    if (ldv_data.Count > 0)
                                    {
                                        _RTF.make_FontTbl();
                                        ls_String = "  " + li_DrowOut["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[i]["Message"].ToString() + ")"
                                            + " - " + li_DrowOut["xModelName"].ToString();
                                        ls_Table = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
                                        ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                        ls_Table = ls_Table + "\r\n";
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        IncreasePGB();

                                        string[] rs_ColNm = new string[4];
                                        int[] ri_Width = new int[4];
                                        string[] rs_Column = new string[4];
                                        rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(431);
                                        rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(432);
                                        rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(433);
                                        rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(376);
                                        ri_Width[0] = 2680;
                                        ri_Width[1] = 2680;
                                        ri_Width[2] = 2680;
                                        ri_Width[3] = 500;

                                        rs_Column[0] = "Option_MMsg";
                                        rs_Column[1] = "Option_SMsg";
                                        rs_Column[2] = "Option_Msg";
                                        rs_Column[3] = "Nos";

                                        ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                        IncreasePGB();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            li_No = 0;
            // _ChkFlg makes sure the chapter headed by language text 1067 is always written. Item
            // 100 writes it when selected, otherwise the fallback block below writes the heading
            // alone.
            bool _ChkFlg = false;
            if (this.isOutputItem(100))
            {
                _RTF.EventMode = 0;
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(1067);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();
                _ChkFlg = true;

                gi_CrntMdb = CM.ChangeConnectMDB(0);

                if (this.isOutputItem(101))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(1067);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // print_RoomList gets the width multiplier, so its widths scale with the same
                    // li_Cw as the tables above.
                    print_RoomList(ls_RtfFlName, li_Cw);
                }

                if (this.isOutputItem(102))
                {
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(1068);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    print_RoomIndoorList(ls_RtfFlName);
                }
            }

            if (_ChkFlg == false)
            {
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;
                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(1067);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();
                _ChkFlg = true;
            }

            // The R32 sub-section below needs an available AHU row in g_wdtSeries and at least one
            // outdoor with refrigerant type "R32".
            bool bHVRF_Series = false;
            foreach (DataRow li_DrowOut in g_wdtSeries.Rows)
            {
                if (li_DrowOut["Series"].ToString() == enm_Series.AHU.ToString())
                {
                    if (STC_GLB.Cnvrt_int(0, li_DrowOut["Avlflg"].ToString()) == 1)
                    {
                        bHVRF_Series = true;
                    }
                }
            }
            if (bHVRF_Series == true && DA.ExistRefOutdrType("R32") == true)
            {
                gi_CrntMdb = CM.ChangeConnectMDB(0);
                // li_No is not reset before this sub-section, so it follows item 100's
                // sub-sections. After 101 and 102 it becomes x.3; with item 100 off it is x.1
                // under the fallback heading.
                li_No++;
                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(3150);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                print_RoomListSafe(ls_RtfFlName, li_Cw);
            }

            // Item 110 lists control networks. The connection returns to 0 after its heading.
            li_No = 0;
            if (this.isOutputItem(110))
            {
                _RTF.EventMode = 0;
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(2161);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                gi_CrntMdb = CM.ChangeConnectMDB(0);

                if (this.isOutputItem(111))
                {
                    // Five columns: series name, outdoor name and model, indoor name and model,
                    // with widths 800, 1000, 2000, 1000 and 2000.
                    string[] rs_ColNm = new string[5];
                    rs_ColNm[0] = STC_GLB.mgo_Dba.Get_Language(372);
                    rs_ColNm[1] = STC_GLB.mgo_Dba.Get_Language(30);
                    rs_ColNm[2] = STC_GLB.mgo_Dba.Get_Language(824);
                    rs_ColNm[3] = STC_GLB.mgo_Dba.Get_Language(29);
                    rs_ColNm[4] = STC_GLB.mgo_Dba.Get_Language(823);
                    int[] ri_Width = new int[5];
                    ri_Width[0] = 800;
                    ri_Width[1] = 1000;
                    ri_Width[2] = 2000;
                    ri_Width[3] = 1000;
                    ri_Width[4] = 2000;
                    string[] rs_Column = new string[5];
                    rs_Column[0] = "xSeries_Name";
                    rs_Column[1] = "Outdr_UName";
                    rs_Column[2] = "xOutdr_Model";
                    rs_Column[3] = "INDR_UName";
                    rs_Column[4] = "xINDR_Model";

                    DataTable ldt_Network;
                    // Make_NetworkData returns the connection rows and hands out the network list
                    // through ldt_Network. Both are filtered per series below.
                    DataTable ldt_Connect = this.Make_NetworkData(out ldt_Network);
                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            // Networks of one series are visited in NetW_Index order, and the
                            // connection rows of each are shown in Cnct_Index order.
                            DataView ldv_Network = new DataView(ldt_Network);
                            ldv_Network.RowFilter = string.Format("Series = {0}", Utils.StringAdd(ls_Series));
                            ldv_Network.Sort = "NetW_Index";
                            foreach (DataRowView ldr_Network in ldv_Network)
                            {
                                ldv_data = new DataView(ldt_Connect);
                                ldv_data.RowFilter = string.Format("Series = {0} And NetW_Index = {1}",
                                    Utils.StringAdd(ldr_Network["Series"].ToString()),
                                    ldr_Network["NetW_Index"].ToString());
                                ldv_data.Sort = "Cnct_Index";
                                // A network with no connection rows gets no heading and does not
                                // take a sub-section number.
                                if (ldv_data.Count > 0)
                                {
                                    li_No++;
                                    _RTF.make_FontTbl();
                                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + ldr_Network["xNetW_Name"].ToString()
                                        + " - " + ldr_Network["xCntrllr_Name"].ToString();
                                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                                    ls_Table = ls_Table + "\r\n";
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();

                                    ls_Table = _RTF.RTF_Table_View(ldv_data, rs_ColNm, ri_Width, rs_Column);
                                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }
            }

            // Language text 779 is written here whatever items were selected, after the network
            // chapter and before the limitation chapter.
            ls_String = STC_GLB.mgo_Dba.Get_Language(779);
            ls_String = _RTF.Convert_StringItem(ls_String, g_RichTxBox2);
            ls_Table = ls_String + "\r\n";
            _RTF.SaveRtf(ls_Table, ls_RtfFlName);

            li_No = 0;
            if (this.isOutputItem(120))
            {
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(3222);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                gi_CrntMdb = CM.ChangeConnectMDB(0);

                if (this.isOutputItem(121))
                {
                    // The limitation table is created and filled from the series and outdoor
                    // tables before the heading is written. The connection is reset afterwards,
                    // because filling it may switch databases.
                    DataTable ldt_LimitInfo = this.Make_LimitationTable();
                    this.Make_Limitation_Data(g_wdtSeries, g_wdtOutr, ldt_LimitInfo);
                    gi_CrntMdb = CM.ChangeConnectMDB(0);

                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(3223);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // li_Contants is a running value threaded through Output_TableAbbreviation and
                    // OutPut_LimitaionData. Each call returns the value the next call receives.
                    int li_Contants = 0;

                    for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                    {
                        if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                        {
                            int li_DataBaseType = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                            gi_CrntMdb = CM.ChangeConnectMDB(li_DataBaseType);

                            string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();
                            li_Contants = Output_TableAbbreviation(ls_RtfFlName, ls_Series, g_wdtOutr, li_Chapter, li_No, li_Contants);

                            // Limitation data kinds by series: AHU writes kinds 0 and 1, HV_ERV
                            // kind 2 and PAC kind 3. Other series get only the abbreviation table.
                            if (ls_Series == enm_Series.AHU.ToString())
                            {
                                li_Contants = OutPut_LimitaionData(ls_RtfFlName, 0, ldt_LimitInfo, li_Cw, li_Chapter, li_No, li_Contants);
                                li_Contants = OutPut_LimitaionData(ls_RtfFlName, 1, ldt_LimitInfo, li_Cw, li_Chapter, li_No, li_Contants);
                            }
                            if (ls_Series == enm_Series.HV_ERV.ToString())
                            {
                                li_Contants = OutPut_LimitaionData(ls_RtfFlName, 2, ldt_LimitInfo, li_Cw, li_Chapter, li_No, li_Contants);
                            }
                            if (ls_Series == enm_Series.PAC.ToString())
                            {
                                li_Contants = OutPut_LimitaionData(ls_RtfFlName, 3, ldt_LimitInfo, li_Cw, li_Chapter, li_No, li_Contants);
                            }
                        }
                    }
                }
                if (this.isOutputItem(122))
                {
                    // If sub-item 121 printed anything, a page break comes first.
                    if (li_No > 0)
                    {
                        ls_Table = _RTF.RTF_Page;
                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                        IncreasePGB();
                    }

                    // The per-series loop of item 121 can leave another database connected, so
                    // connection 0 is restored before the fixed texts.
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                    li_No++;
                    _RTF.make_FontTbl();
                    ls_Table = li_Chapter.ToString() + "." + li_No + "." + STC_GLB.mgo_Dba.Get_Language(3224);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();

                    // Three bold lines (language texts 3225, 3226 and 3227) come before the
                    // installation limitation output, with a blank line after the last one.
                    ls_Table = STC_GLB.mgo_Dba.Get_Language(3225);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                    ls_Table = STC_GLB.mgo_Dba.Get_Language(3226);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                    ls_Table = STC_GLB.mgo_Dba.Get_Language(3227);
                    ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                    ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                    ls_Table = ls_Table + "\r\n";
                    ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);

                    Output_InstlstionLimitation_rtf(ls_RtfFlName);
                }
            }

            // Item 130 shows a maximum-releasable table, but only when an AHU series row with
            // Avlflg = 1 exists. Otherwise only the chapter heading is written.
            li_No = 0;
            if (this.isOutputItem(130))
            {
                if (li_Chapter > 0)
                {
                    ls_Table = _RTF.RTF_Page;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    IncreasePGB();
                }
                li_Chapter++;

                _RTF.make_FontTbl();
                ls_Table = li_Chapter.ToString() + "." + STC_GLB.mgo_Dba.Get_Language(3412);
                ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                ls_Table = _RTF.add_Bold("\\fs20", ls_Table);
                ls_Table = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                IncreasePGB();

                if (g_wdtSeries.Select("Series = '" + enm_Series.AHU.ToString() + "' AND Avlflg = 1").Length > 0)
                {
                    if (g_wdtMaxReleasable.Rows.Count > 0)
                    {
                        string[] rs_Filter = new string[] { "Outdr_Index", "Series", "ShutOffID" };
                        List<RTFClass.TableColumnSetting> lp_TableSetting = new List<RTFClass.TableColumnSetting>();
                        // Each column setting carries a field name, an empty title, width 1800
                        // (800 for the row number) and centered alignment. Some also carry a list
                        // of key fields. "$RowNum" is passed as the first field name.
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("$RowNum", string.Empty, 800, RTFClass.TableColumnSetting.Aligns.Center));
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("Outdr_UName", string.Empty, 1800, RTFClass.TableColumnSetting.Aligns.Center, new string[] { "Outdr_Index", "Series" }));
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("OPnName", string.Empty, 1800, RTFClass.TableColumnSetting.Aligns.Center, rs_Filter));
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("INDR_Name", string.Empty, 1800, RTFClass.TableColumnSetting.Aligns.Center));
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("Max_Refrigerant_Capacity", string.Empty, 1800, RTFClass.TableColumnSetting.Aligns.Center, rs_Filter));
                        lp_TableSetting.Add(new RTFClass.TableColumnSetting("Note", string.Empty, 1800, RTFClass.TableColumnSetting.Aligns.Center, rs_Filter));
                        // The six titles are filled in from consecutive language entries, 3413 + i
                        // for i = 0 to 5, that is 3413 to 3418, in the order of the settings.
                        for (int i = 0; i < lp_TableSetting.Count; i++)
                        {
                            lp_TableSetting[i].gs_Title = STC_GLB.mgo_Dba.Get_Language(3413 + i);
                        }

                        // Rows are ordered by series sequence, display order, shut-off connection
                        // order and connection order.
                        ls_ColSort = "SeriesSeq,DispOrder,ShutOffCnectOrder,CnectOrder";

                        ls_Table = _RTF.RTF_Table(g_wdtMaxReleasable, string.Empty, ls_ColSort, lp_TableSetting);
                        ls_Table = ls_Table + _RTF.RTF_BlankLine2;
                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                        IncreasePGB();
                    }
                    // gs_MaxReleasableMessage is written under the table when it is not null or
                    // empty. It is checked even when the table had no rows.
                    if (!string.IsNullOrEmpty(gs_MaxReleasableMessage))
                    {
                        ls_Table = gs_MaxReleasableMessage;
                        ls_Table = _RTF.Convert_StringItem(ls_Table, g_RichTxBox2);
                        ls_Table = ls_Table + "\r\n";
                        _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                    }
                }
            }

            // The ending depends on two preferences. Brand 1 or Destination 6 ends with a plain
            // page break. Any other value adds a closing section with a footer and a centered
            // logo.
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            int li_Dest = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            if (li_Brand == 1 || li_Dest == 6)
            {
                ls_Table = _RTF.RTF_Page;
                ls_String = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_String, ls_RtfFlName);
            }
            else
            {
                // \sect ends the current RTF section and \sectd resets section formatting.
                // \vertalc centers the new section vertically, and {\header } gives it an empty
                // header.
                ls_Table = @"\sectd\sect\sectdefaultcl\vertalc {\header }";
                ls_String = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_String, ls_RtfFlName);
                ls_Table = STC_GLB.mgo_Dba.Get_Language(2838);
                // Language text 2838 becomes the footer text of this section through
                // Make_rtfFooter.
                Make_rtfFooter(ls_RtfFlName, ls_Table);

                // \pard resets paragraph formatting and \qc centers the paragraph that holds the
                // logo.
                ls_Table = @"\pard\qc";
                ls_String = ls_Table + "\r\n";
                _RTF.SaveRtf(ls_String, ls_RtfFlName);

                using (System.Drawing.Image pic = Properties.Resources.Daltetra)
                {
                    // The resource image is drawn on a white-filled bitmap of the same size, so
                    // any transparent areas come out white when pasted.
                    Bitmap outputBitmap = new Bitmap(pic.Width, pic.Height);
                    Graphics graphicOutputBitmap = Graphics.FromImage(outputBitmap);
                    SolidBrush backgroundBrush = new SolidBrush(Color.White);
                    Rectangle wSize = new Rectangle(0, 0, pic.Width, pic.Height);
                    graphicOutputBitmap.FillRectangle(backgroundBrush, wSize);
                    graphicOutputBitmap.DrawImage(pic, 0, 0, pic.Width, pic.Height);

                    g_RichTxBox3.Clear();
                    g_RichTxBox3.ClearUndo();
                    _RTF.SetClipboard(outputBitmap);
                    g_RichTxBox3.Paste();

                    // GetGraphicSameSize reads the pasted picture back as RTF. If it returns an
                    // empty string, the literal text "[DALTETRA]" is written instead.
                    string ls_Para = _RTF.GetGraphicSameSize(g_RichTxBox3);
                    ls_Table = (ls_Para == "" ? "[DALTETRA]" : ls_Para);
                    _RTF.SetClipboard(null);
                    graphicOutputBitmap.Dispose();
                    outputBitmap.Dispose();

                    ls_String = ls_Table;
                    _RTF.SaveRtf(ls_Table, ls_RtfFlName);
                }
            }

            // Make_rftEnd closes the RTF. It has to come after the last fragment and before any
            // conversion reads the files.
            Make_rftEnd(ls_RtfFlName);

            // The wait cursor stays on through conversion, moving and cleanup, and is turned off
            // at the end.
            Cursor.Current = Utils.WaitCursol(true);

            string ls_CircitPdf = "";
            string ls_DocPdf = "";
            // Word conversion runs only when gb_CntWord is set. The RTF files go to documents
            // first, the documents are then merged, and a PDF is made from the merged file when
            // gb_OutRptKind[2] is set and a path came back.
            if (gb_CntWord == true)
            {
                IncreasePGB();
                loWC.PrgrssBar = p_prgrssBar;
                // Rtfs2Docs reports success as a bool. If it fails, no merge or PDF step runs, and
                // ls_DocPdf stays empty for the cleanup call.
                bool lb_rtfWordFlag = loWC.Rtfs2Docs();
                if (lb_rtfWordFlag == true)
                {
                    IncreasePGB();
                    ls_DocPdf = loWC.DocsToDoc();
                    IncreasePGB();
                    if (gb_OutRptKind[2] && ls_DocPdf != "")
                    {
                        Pdf_Class loPdf = new Pdf_Class();
                        loPdf.Doc2Pdf(ls_DocPdf);
                    }
                }
            }
            IncreasePGB();
            // The RTF is moved to the output folder according to gb_OutRptKind[0].
            // Delete_UnnecessaryFiles then gets all the output flags and the RTF, merged-document
            // and PDF paths.
            loWC.Move_Rtf2OutputFolder(gb_OutRptKind[0]);
            Delete_UnnecessaryFiles(gb_OutRptKind, new string[] { ws_rtfFlName, ls_DocPdf, ls_CircitPdf });

            Cursor.Current = Utils.WaitCursol(false);
        }
    }
}
