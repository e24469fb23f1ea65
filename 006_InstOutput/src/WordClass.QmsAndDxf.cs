/*
 * Writes the project's installation output files: a delimited QMS summary, piping and wiring DXF
 * drawings built section by section from database rows, and renamed copies of stored 2D or 3D DXF
 * files for each model. Every exporter walks g_wdtSeries and acts only on rows whose Avlflg is
 * "1". When a series maps to a different MDB kind, it switches the database connection through CM
 * and stores the result in gi_CrntMdb. The QMS writer reads g_wdtQMS, which initQMS_datatable
 * creates or empties, plus g_wdtProject and g_wdtUserOption. IncreasePGB is called after each
 * written block or file to advance progress.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;


namespace Inst_Output
{
    partial class WordClass
    {
        /// <summary>
        /// Writes QMS_&lt;g_suffix&gt;.csv into ps_Path in a fixed order. It writes header lines,
        /// then the project fields, then building and staff lines and a blank line. After that come
        /// bracketed sections that list g_wdtQMS rows by kind 1, 2, 3, 4, 5 and 9, then user
        /// options, then the series-independent option block, and finally kind 8. Within each
        /// section, rows are grouped under a heading line for each enabled series that has matching
        /// rows.
        /// </summary>
        public void creCSV_QMS(string ps_Path)
        {
            DataView wdv;
            string sTxt = "";
            // Every column in the file is separated by this delimiter from Utils, so all row
            // builders below depend on it.
            string sDlmt = Utils.CSV_delimiter();
            // Only the Remarks value is wrapped in this double quote, so a delimiter inside the
            // remarks stays in one field for a CSV reader.
            string sD = "\"";

            string ls_Message;
            // Section titles are written as "[" + label + "]", for example "[Outdoor]" if the
            // label text were Outdoor.
            string[] lsa_ClmBr = { "[", "]" };

            // The second argument false overwrites any existing file. Encoding.GetEncoding(0)
            // writes in the system's default ANSI code page rather than UTF-8.
            StreamWriter csvSW = new StreamWriter(Path.Combine(ps_Path, "QMS_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));

            // Each header line is a localized label taken by message number, then the delimiter,
            // then a value. DateTime.Today.ToString() uses the current culture and includes a
            // midnight time part.
            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(523) + sDlmt + DateTime.Today.ToString();
            csvSW.WriteLine(sTxt);

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(448) + sDlmt + Utils.getAplVersion();
            csvSW.WriteLine(sTxt);

            // Get_DBConfig(1) must return at least three elements; they are joined with dots, so
            // {"3","1","0"} becomes "3.1.0".
            string[] vers = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(1);
            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(449) + sDlmt + vers[0] + "." + vers[1] + "." + vers[2];
            csvSW.WriteLine(sTxt);

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(614) + sDlmt + "2012.08.22";
            csvSW.WriteLine(sTxt);

            // This line joins two labels with a space and no delimiter, so it forms a single
            // field.
            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(210) + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(256);
            csvSW.WriteLine(sTxt);

            // Each row returned here carries an xIndex that selects a project field and a Message
            // used as that field's label.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OptionLanguage(1, 16);
            int iIndex;
            string ls_pName;
            DataTable dt2;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // xIndex values 2 to 15 pick a column of the first project row. Any other value
                // leaves ls_pName empty, so that row produces no line.
                iIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["xIndex"].ToString());
                ls_pName = "";
                switch (iIndex)
                {
                    case 2:
                        // Every case reads Rows[0], so g_wdtProject must hold at least one row
                        // before this method runs.
                        ls_pName = this.g_wdtProject.Rows[0]["PRJ_Name"].ToString().Trim();
                        break;
                    case 3:
                        ls_pName = this.g_wdtProject.Rows[0]["ManageNo"].ToString().Trim();
                        break;
                    case 4:
                        ls_pName = this.g_wdtProject.Rows[0]["ClientName"].ToString().Trim();
                        break;
                    case 5:
                        ls_pName = this.g_wdtProject.Rows[0]["Address"].ToString().Trim();
                        break;
                    case 6:
                        ls_pName = this.g_wdtProject.Rows[0]["Tel"].ToString().Trim();
                        break;
                    case 7:
                        ls_pName = this.g_wdtProject.Rows[0]["Fax"].ToString().Trim();
                        break;
                    case 8:
                        ls_pName = this.g_wdtProject.Rows[0]["e_mail"].ToString().Trim();
                        break;
                    case 9:
                        ls_pName = this.g_wdtProject.Rows[0]["Customer"].ToString().Trim();
                        break;
                    case 10:
                        ls_pName = this.g_wdtProject.Rows[0]["Installer"].ToString().Trim();
                        break;
                    case 11:
                        ls_pName = this.g_wdtProject.Rows[0]["Consultant"].ToString().Trim();
                        break;
                    case 12:
                        ls_pName = this.g_wdtProject.Rows[0]["Construct"].ToString().Trim();
                        break;
                    case 13:
                        ls_pName = this.g_wdtProject.Rows[0]["instllation_Date"].ToString().Trim();
                        break;
                    case 14:
                        ls_pName = this.g_wdtProject.Rows[0]["Commission_Start"].ToString().Trim();
                        break;
                    case 15:
                        // Even an empty Remarks becomes two quote characters (length 2), so a
                        // Remarks line is always written when xIndex 15 appears.
                        ls_pName = sD + this.g_wdtProject.Rows[0]["Remarks"].ToString().Trim() + sD;
                        break;
                }


                // An empty project field is left out entirely rather than written with a blank
                // value.
                if (ls_pName.Length > 0)
                {
                    sTxt = dt.Rows[i]["Message"].ToString() + sDlmt + ls_pName;
                    csvSW.WriteLine(sTxt);
                }

            }

            string ls_1st = "";

            // ビル名2行目は重複するので除外//
            dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_BuidingInfo(this.g_wdtProject.Rows[0]["Building_ID"].ToString());
            // If the building lookup returns no rows, the building line is still written with an
            // empty value. If it returns several rows, only the first Message is used.
            if (dt2.Rows.Count > 0)
            {
                ls_1st = dt2.Rows[0]["Message"].ToString();
            }

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(453) + sDlmt + ls_1st;
            csvSW.WriteLine(sTxt);

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(515) + sDlmt + this.g_wdtProject.Rows[0]["Staff"].ToString();
            csvSW.WriteLine(sTxt);

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(516) + sDlmt + this.g_wdtProject.Rows[0]["Company"].ToString();
            csvSW.WriteLine(sTxt);

            sTxt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(517) + sDlmt + this.g_wdtProject.Rows[0]["your_mail"].ToString();
            csvSW.WriteLine(sTxt);

            // This blank line separates the header block from the bracketed sections.
            sTxt = "";
            csvSW.WriteLine(sTxt);

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            // This first section repeats the pattern shared by the section loops below. For each
            // enabled series, a fresh DataView filters g_wdtQMS to that series and one kind, sorts
            // it, and writes a heading plus one line per row.
            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    // StringAdd supplies the series value for the filter expression. The kind
                    // number chooses which group of QMS rows this section shows.
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 1";
                    wdv.Sort = "Outdr_Index";

                    // A series with no rows of this kind gets no heading line, so empty series do
                    // not appear in the section.
                    if (wdv.Count != 0)
                    {
                        // Each series heading is label 372, the delimiter, and the series Message
                        // from g_wdtSeries.
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            // Kind 1 rows have four columns: outdoor name, outdoor combination
                            // name, model code and quantity. For example, with a comma delimiter:
                            // OU1,OU1+OU2,M100,2.
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["outdr_Combname"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }
                        // Progress advances once per series that had rows, not once per written
                        // line.
                        IncreasePGB();
                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    // Kind 2 rows put the indoor name in the second column and are ordered by
                    // outdoor index, then indoor index.
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 2";
                    wdv.Sort = "Outdr_Index, indr_index";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["indr_name"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString(); ;
                            csvSW.WriteLine(sTxt);
                        }

                        IncreasePGB();
                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(524) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 3";
                    // Kind 3 uses the same columns as kind 2 but adds modelCD as a third sort key,
                    // so several models under one indoor unit appear in model order.
                    wdv.Sort = "Outdr_Index, indr_index, modelCD";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["indr_name"].ToString() + sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }

                        IncreasePGB();
                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(216) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 4";
                    // Kind 4 rows have no second value.
                    wdv.Sort = "Outdr_Index, modelCD";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            // The extra delimiter leaves the second column empty, so model code
                            // and quantity stay in the third and fourth columns like the other
                            // sections.
                            sTxt += sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }

                        IncreasePGB();
                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(222) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    // Kind 5 uses the same layout and sort as kind 4.
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 5";
                    wdv.Sort = "Outdr_Index, modelCD";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            sTxt += sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }
                        IncreasePGB();

                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    // Kind 9 also uses the kind 4 layout, under its own section label.
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 9";
                    wdv.Sort = "Outdr_Index, modelCD";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        { 
                            sTxt = wdv[j]["outdr_name"].ToString() + sDlmt;
                            sTxt += sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }
                        IncreasePGB();

                    }
                }
            }

            // -----------------------------------------------------------

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(433) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    // User options come from g_wdtUserOption, not g_wdtQMS. This filter places the
                    // series name directly between single quotes instead of using StringAdd.
                    wdv = new DataView(this.g_wdtUserOption);
                    wdv.RowFilter = " Series = '" + ls_Series + "'";
                    // Rows are ordered by outdoor index, then by the option numbers Uoption_LNo,
                    // Uoption_MNo, Uoption_SNo and Uoption_No, from the first level down.
                    wdv.Sort = "Outdr_Index, Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            string ls_OutdoorIndex = wdv[j]["Outdr_Index"].ToString();
                            string ls_sSeries = wdv[j]["Series"].ToString();

                            // The outdoor name is looked up from this row's own Outdr_Index and
                            // Series. The two delimiters after it give four columns: name, empty,
                            // option text and count.
                            sTxt = this.get_OutdrNameFrom_g_wdtOutr(ls_OutdoorIndex, ls_sSeries);
                            sTxt += sDlmt;
                            sTxt += sDlmt;
                            sTxt = sTxt + wdv[j]["Option_Msg"].ToString() + sDlmt;
                            sTxt += wdv[j]["Nos"].ToString();
                            csvSW.WriteLine(sTxt);
                        }

                        IncreasePGB();

                    }
                }
            }

            //　流量調整メモリの出力****************************************

            ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(428);
            // This label line is written on its own, without brackets or a delimiter, and it
            // appears even when no rows follow.
            csvSW.WriteLine(ls_Message);

            wdv = new DataView(this.g_wdtUserOption);
            // This block selects only rows stored under Outdr_Index 0 and the literal series
            // '@@@'. It is written once for the whole project, not once per series.
            wdv.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
            wdv.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

            if (wdv.Count > 0)
            {
                for (int j = 0; j < wdv.Count; j++)
                {
                    // These rows fill the four columns with the medium-level message, small-level
                    // message, option message and count.
                    sTxt = wdv[j]["Option_MMsg"].ToString() + sDlmt;
                    sTxt = sTxt + wdv[j]["Option_SMsg"].ToString() + sDlmt;
                    sTxt = sTxt + wdv[j]["Option_Msg"].ToString() + sDlmt;
                    sTxt += wdv[j]["Nos"].ToString();
                    csvSW.WriteLine(sTxt);
                }
                // A single progress step covers the whole block, and only when it had rows.
                IncreasePGB();
            }

            //****************************************

            sTxt = lsa_ClmBr[0] + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(525) + lsa_ClmBr[1];
            csvSW.WriteLine(sTxt);

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

                    wdv = new DataView(this.g_wdtQMS);
                    wdv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ls_Series) + "And kind = 8";
                    // Kind 8 rows are sorted only by modelCD, since no outdoor or indoor column is
                    // written for them.
                    wdv.Sort = "modelCD";

                    if (wdv.Count != 0)
                    {
                        ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372);
                        sTxt = ls_Message + sDlmt + g_wdtSeries.Rows[i]["Message"].ToString();
                        csvSW.WriteLine(sTxt);

                        for (int j = 0; j < wdv.Count; j++)
                        {
                            // Two leading delimiters leave the first two columns empty, so model
                            // code and quantity land in the third and fourth columns.
                            sTxt = sDlmt;
                            sTxt += sDlmt;
                            sTxt = sTxt + wdv[j]["modelCD"].ToString() + sDlmt;
                            sTxt += wdv[j]["qty"].ToString();
                            csvSW.WriteLine(sTxt);
                        }

                        IncreasePGB();

                    }
                }
            }

            // The file content is flushed and the handle released only here, after every section
            // has been written.
            csvSW.Close();
        }

        /// <summary>
        /// Produces DXF drawing files in two independent passes: piping drawings when output item
        /// 40 is selected, and wiring drawings when item 50 is selected. Each file is written as
        /// header, tables, blocks, entities and objects sections, then the DXF end marker.
        /// </summary>
        public void creDXF(string ps_Path)
        {
            string sOutdrIndex = "";
            string sSeries = "";

            int li_isOutCD;
            // This is the piping pass. It runs once for every enabled series row.
            if (isOutputItem(40))
            {
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        // シリーズから、DBのMDBファイルNoを求め、チェンジする**********************
                        li_isOutCD = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        // The connection is switched only when the series needs a different MDB
                        // kind. gi_CrntMdb keeps whatever ChangeConnectMDB returns, so the next
                        // series can compare against it.
                        if (gi_CrntMdb != li_isOutCD)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(li_isOutCD);
                        }

                        // ***********************************************
                        // 配管DXF
                        // ***********************************************
                        DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXFGroup(0, "", "", 0);

                        foreach (DataRow dr in dt.Rows)
                        {
                            // A group row is drawn only when its series is enabled in g_wdtSeries
                            // and DA.Get_Outdoor_Status returns 0 for that outdoor index and
                            // series.
                            sOutdrIndex = dr["Outdr_Index"].ToString();
                            sSeries = dr["Series"].ToString();
                            // シリーズとの比較**************************************
                            if (IsAbarableSeries(sSeries) && DA.Get_Outdoor_Status(sOutdrIndex, sSeries) == 0)
                            {
                                // 名称取得
                                string fn_outdoorname = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorName(sOutdrIndex, sSeries);

                                // 出力対象データ
                                DataTable dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF(sOutdrIndex, sSeries, 0);

                                // A new DXFClass is used for each file. The first
                                // get_EnttyHandleNo read comes after the blocks, entities and
                                // objects builders, and the second after the tables builder, so
                                // the tables and the header each get the value current at that
                                // point.
                                DXFClass DX = new DXFClass();

                                string BLOCKSSection = DX.make_BLOCKSSection();
                                string ENTITIESSection = DX.make_ENTITIESSection(dt2);
                                string OBJECTSSection = DX.make_OBJECTSSection();

                                string ls_Han = DX.get_EnttyHandleNo();

                                string TABLESSection = DX.make_TABLESSection(true, ls_Han);

                                string PosX_1 = "";
                                string PosY_1 = "";


                                // The base point given to the header comes from the first row with
                                // ItemKind 0. If there is no such row, empty strings are passed.
                                DataView dv = new DataView(dt2);
                                dv.RowFilter = "ItemKind = 0";
                                if (dv.Count > 0)
                                {
                                    PosX_1 = dv[0]["PosX_1"].ToString();
                                    PosY_1 = dv[0]["PosY_1"].ToString();
                                }

                                ls_Han = DX.get_EnttyHandleNo();

                                string HeaderSection = DX.make_HeaderSection(ls_Han, PosX_1, PosY_1);

                                // Characters not allowed in file names are removed before the
                                // outdoor name goes into the path.
                                fn_outdoorname = CM.RemoveFileNoUseChar(fn_outdoorname);

                                // The file name pattern is Piping_<series>_<outdoor
                                // name>_<g_suffix>.DXF. For series A, name OU1 and suffix 01 this
                                // gives Piping_A_OU1_01.DXF, overwriting any file with that name.
                                StreamWriter wrt = new StreamWriter(System.IO.Path.Combine(ps_Path, "Piping_" + sSeries + "_" + fn_outdoorname + "_" + g_suffix + ".DXF"), false, Encoding.GetEncoding(0));
                                wrt.WriteLine(HeaderSection);
                                wrt.WriteLine(TABLESSection);
                                wrt.WriteLine(BLOCKSSection);
                                wrt.WriteLine(ENTITIESSection);
                                wrt.WriteLine(OBJECTSSection);
                                // A DXF file ends with group code 0 followed by the value EOF,
                                // each on its own line.
                                wrt.WriteLine("  0\r\nEOF");
                                IncreasePGB();

                                wrt.Close();
                            }
                            // シリーズとの比較**************************************

                        }
                    }
                }
            }

            // This is the wiring pass. It writes up to two files per outdoor unit: a transmission
            // drawing and a power drawing.
            if (isOutputItem(50))
            {
                String DBName = Path.GetFileName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access);

                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        // シリーズから、DBのMDBファイルNoを求め、チェンジする**********************
                        li_isOutCD = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                        if (gi_CrntMdb != li_isOutCD)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(li_isOutCD);
                        }


                        DataTable dt;
                        string sSeries_param = g_wdtSeries.Rows[i]["Series"].ToString();
                        // For the V2 series, the group list is read with first argument 1 and no
                        // series name. Every other series passes 0 and its own series name.
                        if (g_wdtSeries.Rows[i]["Series"].ToString() == enm_Series.V2.ToString())
                        {
                            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXFGroup(1, "", "", 0);
                        }
                        else
                        {
                            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXFGroup(0, g_wdtSeries.Rows[i]["Series"].ToString(), "", 0);
                        }

                        foreach (DataRow dr in dt.Rows)
                        {
                            sOutdrIndex = "";
                            sOutdrIndex = dr["Outdr_Index"].ToString();
                            sSeries = (dr["Series"].ToString());
                            // The index used in the file name starts as the outdoor index. For
                            // non-V2 series, it is replaced by the value get_Outdr_UName returns
                            // through its out parameter.
                            string sFileOutdrIndex = sOutdrIndex;

                            // シリーズとの比較**************************************
                            if (IsAbarableSeries(sSeries))
                            {
                                // Outdoor status is checked only for V2 rows. Rows of other series
                                // are treated as status 0 and always continue.
                                int iOutdrStatus = 0;
                                if (sSeries == enm_Series.V2.ToString())
                                {
                                    iOutdrStatus = DA.Get_Outdoor_Status(sOutdrIndex, sSeries);
                                }

                                if (iOutdrStatus == 0)
                                {
                                    string sName;

                                    // V2 names come from get_OutdoorName on connection 0. Other
                                    // series use connection 1 and _drawW.get_Outdr_UName, with the
                                    // row's DXFKind parsed by int.Parse, which throws on
                                    // non-numeric text. Unlike the switch above, these calls leave
                                    // gi_CrntMdb unchanged.
                                    if (sSeries_param == enm_Series.V2.ToString())
                                    {
                                        CM.ChangeConnectMDB(0);
                                        sName = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorName(sOutdrIndex, sSeries);
                                    }
                                    else
                                    {
                                        CM.ChangeConnectMDB(1);
                                        int iDXFKind = int.Parse(dr["DXFKind"].ToString());
                                        sName = _drawW.get_Outdr_UName(sSeries_param, iDXFKind, sOutdrIndex, sOutdrIndex, out sFileOutdrIndex);
                                    }


                                    // An empty name skips both wiring files for this outdoor unit.
                                    if (sName != "")
                                    {
                                        // DXFの作成***************************

                                        for (int nKind = 1; nKind <= 2; nKind++)
                                        {
                                            // The connection is selected again at the start of
                                            // each pass (kind 1, then kind 2) before that kind's
                                            // rows are read.
                                            if (sSeries_param == enm_Series.V2.ToString())
                                            {
                                                CM.ChangeConnectMDB(0);
                                            }
                                            else
                                            {
                                                CM.ChangeConnectMDB(1);
                                            }

                                            var dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF(sOutdrIndex, sSeries, nKind);

                                            // A kind with no DXF rows produces no file, so an
                                            // outdoor unit can end up with only one of the two
                                            // wiring files.
                                            if (dt2.Rows.Count > 0)
                                            {
                                                DXFClass DX = new DXFClass();

                                                string BLOCKSSection = DX.make_BLOCKSSection();
                                                string ENTITIESSection = DX.make_ENTITIESSection(dt2);
                                                string OBJECTSSection = DX.make_OBJECTSSection();

                                                string ls_Han = DX.get_EnttyHandleNo();
                                                string TABLESSection = DX.make_TABLESSection(true, ls_Han);

                                                string PosX_1 = "";
                                                string PosY_1 = "";

                                                DataView dv = new DataView(dt2);
                                                dv.RowFilter = "ItemKind = 0";
                                                if (dv.Count > 0)
                                                {
                                                    PosX_1 = dv[0]["PosX_1"].ToString();
                                                    PosY_1 = dv[0]["PosY_1"].ToString();
                                                }

                                                ls_Han = DX.get_EnttyHandleNo();
                                                string HeaderSection = DX.make_HeaderSection(ls_Han, PosX_1, PosY_1);

                                                // The name is cleaned on each pass, so the second
                                                // pass cleans text that is already clean.
                                                sName = CM.RemoveFileNoUseChar(sName);

                                                // Kind 1 (transmission) writes the "_TR" suffix and kind 2 (power) "_PW", so
                                                // the two files keep separate names.
                                                string ls_Kind = (nKind == 1) ? "_TR" : "_PW";

                                                StreamWriter wrt = new StreamWriter(System.IO.Path.Combine(ps_Path, "Wiring_"
                                                    + sSeries + "_" + sName + "_" + sFileOutdrIndex + ls_Kind + "_" + g_suffix + ".DXF"), false, Encoding.GetEncoding(0));
                                                wrt.WriteLine(HeaderSection);
                                                wrt.WriteLine(TABLESSection);
                                                wrt.WriteLine(BLOCKSSection);
                                                wrt.WriteLine(ENTITIESSection);
                                                wrt.WriteLine(OBJECTSSection);
                                                wrt.WriteLine("  0\r\nEOF");
                                                IncreasePGB();

                                                wrt.Close();

                                            }
                                        }
                                    }
                                }
                            }
                            // シリーズとの比較**************************************


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored 2D or 3D DXF files for every outdoor or indoor set material of each
        /// enabled series into one subfolder per model code under ps_Path. The source folder is
        /// StartupPath/pathDXF/district code/2D or 3D, where pathDXF comes from an FTP_Class
        /// instance.
        /// </summary>
        public void CreateDXF(string ps_Path, int pi_Kind)
        {
            Modure.FTP_Class ftpCls = new Inst_Output.Modure.FTP_Class();
            // 現在の地域コードを取得する
            string districtCD = CM.get_currentDistrictCD();

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    // シリーズから、DBのMDBファイルNoを求め、チェンジする**********************
                    int li_isOutCD = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                    if (gi_CrntMdb != li_isOutCD)
                    {
                        gi_CrntMdb = CM.ChangeConnectMDB(li_isOutCD);
                    }

                    var sSeries = g_wdtSeries.Rows[i]["Series"].ToString();

                    DataView odv = new DataView(g_wdtMaterial);
                    // Material_Kind 1 is handled as an outdoor unit. Kinds 2, 13 and 14 go to the
                    // indoor routine, which picks its spec table by kind.
                    odv.RowFilter = "Series = " + ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(sSeries)
                        + " And ( Material_Kind = 1 Or Material_Kind = 2"
                        + " Or Material_Kind = 13 Or Material_Kind = 14)" ;

                    // 指定されたセット物の分処理を繰り返す
                    for (int j = 0; j < odv.Count; j++)
                    {
                        string ModelCD = odv[j]["ModelCD"].ToString();
                        var filepath = Utils.PathCombine(ps_Path, ModelCD);

                        string TableName = "";
                        // pi_Kind equal to kind_2D selects "2D", and any other value selects "3D".
                        // The same text is used both as the source subfolder and as the prefix of
                        // the copied file name.
                        if (pi_Kind == (int)dxf3DKind.kind_2D)
                        {
                            TableName = "2D";
                        }
                        else
                        {
                            TableName = "3D";                            
                        }

                        // DXF出力対象分類（セット物の室外機か屋内機か）によって処理を判断
                        if (odv[j]["Material_Kind"].ToString() == "1")
                        {
                            // 室外機のDXF出力
                            string soPath = Utils.PathCombine(Application.StartupPath, ftpCls.pathDXF, districtCD, TableName);
                            // Outdoor files can number several per model, one for each combination
                            // row, so they go through their own routine.
                            MoveRename_OutdoorFile(soPath, ModelCD, TableName, ps_Path);
                        }
                        else
                        {
                            string soPath = Utils.PathCombine(Application.StartupPath, ftpCls.pathDXF, districtCD, TableName);
                            // The Material_Kind text is passed on so the indoor routine can choose
                            // which spec lookup gives the file name.
                            MoveRename_IndoorFile(odv[j]["Material_Kind"].ToString(), soPath, ModelCD, TableName, ps_Path);
                        }
                    }
                }
            }
        }

        // ***************************************************************
        // 屋内機DXFの移動、名称変更
        // 引数　２D or 3D
        // ***************************************************************
        private void MoveRename_IndoorFile(string ps_Material_Kind, string ps_soPath, string ps_Model, string ps_Pref, string ps_outPath)
        {
            // The spec source depends on Material_Kind: "13" uses Get_BranchBoxSpec_Model, "14"
            // uses Get_M_RbUnit_Model, and any other value, here "2", uses Get_IndoorSpec_Model.
            DataTable ldt_IDXFC;
            if (ps_Material_Kind == "13")
            {
                // 屋内機DXF名称
                ldt_IDXFC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_BranchBoxSpec_Model(ps_Model);
            } else if (ps_Material_Kind == "14")
            {
                ldt_IDXFC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RbUnit_Model(ps_Model);
            }
            else
            {
                // 屋内機モデル仕様取得
                ldt_IDXFC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec_Model(ps_Model);
            }


            // DBに出力対象屋内機モデルの情報がなかったら終了
            if (ldt_IDXFC.Rows.Count > 0)
            {
                // 屋内機DXFファイル
                string fn_Indoor = ldt_IDXFC.Rows[0]["DXL_FLName"].ToString();
                // Only the first spec row's DXL_FLName is used. A missing source file is skipped
                // without any message.
                string soName = Utils.PathCombine(ps_soPath, fn_Indoor);
                if (File.Exists(soName))
                {
                    String outFlPath = Utils.PathCombine(ps_outPath, ps_Model);
                    // The model folder is created only when there is a file to copy, so models
                    // without files leave no empty folder.
                    if (Directory.Exists(outFlPath) == false)
                    {
                        Directory.CreateDirectory(outFlPath);
                    }
                    // 名称変更して出力フォルダにコピー
                    string outName = ps_Pref + "_" + fn_Indoor;
                    outName = Utils.PathCombine(outFlPath, outName);
                    // The last argument true overwrites an existing copy.
                    File.Copy(soName, outName, true);                        
                }
            }
        }
        // ***************************************************************
        // 室外機DXFの移動、名称変更
        // 引数　２D or 3D
        // ***************************************************************
        private void MoveRename_OutdoorFile(string ps_soPath, string ps_Model, string ps_Pref, string ps_outPath)
        {
            // The outdoor spec row gives OutDR_Model. Each combination row for that model then
            // names one DXF file to copy.
            DataTable ldt_ODXFC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec_Model(ps_Model);

            // DBに出力対象室外機モデルの情報がなかったら終了
            if (ldt_ODXFC.Rows.Count > 0)
            {
                // 室外機型名
                string fn_Outdr = ldt_ODXFC.Rows[0]["OutDR_Model"].ToString();

                DataTable ldt_Combin = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombSpec(fn_Outdr);
                // If the spec lookup finds no row, nothing is copied. A combination row whose file
                // is missing still uses up its position for the prefix below.
                for (int i = 0; i < ldt_Combin.Rows.Count; i++)
                {
                    string fn_Outdoor = ldt_Combin.Rows[i]["DXL_FLName"].ToString();
                    string soName = Utils.PathCombine(ps_soPath, fn_Outdoor);
                    if (File.Exists(soName))
                    {
                        String outFlPath = Utils.PathCombine(ps_outPath, ps_Model);
                        if (Directory.Exists(outFlPath) == false)
                        {
                            Directory.CreateDirectory(outFlPath);
                        }
                        // 名称変更して出力フォルダにコピー
                        string outName;
                        // The prefix comes from the row position: 0 gives M_, 1 gives S1_ and 2
                        // gives S2_. Any position from 3 up also falls to M_, so the result
                        // depends on the row order from Get_OutdoorCombSpec.
                        switch (i)
                        {
                            case 1:
                                outName = "S1_";
                                break;
                            case 2:
                                outName = "S2_";
                                break;
                            default:
                                outName = "M_";
                                break;
                        }
                        // For example, row 1 with prefix 2D and file b.dxf becomes S1_2D_b.dxf.
                        outName = outName + ps_Pref + "_" + fn_Outdoor;
                        outName = Utils.PathCombine(outFlPath, outName);
                        File.Copy(soName, outName, true);
                    }
                }
            }
        }

        /// <summary>
        /// Recursively copies every file and subfolder of sourceDirName into destDirName,
        /// overwriting existing files.
        /// </summary>
        private void CopyDirectory(string sourceDirName, string destDirName)
        {
            // Attributes are copied from the source only when the destination folder is newly
            // created and the source exists. An existing destination keeps its own attributes.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                if (Directory.Exists(sourceDirName))
                {
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }
            }

            // A trailing separator is added so that file and child folder names can be appended by
            // plain concatenation.
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
            {
                destDirName = destDirName + Path.DirectorySeparatorChar;
            }

            if (Directory.Exists(sourceDirName))
            {

                foreach (string sourceFile in Directory.GetFiles(sourceDirName))
                {
                    File.Copy(sourceFile, destDirName + Path.GetFileName(sourceFile), true);
                }

                // Each child folder is copied by a recursive call into a destination folder of the
                // same name.
                foreach (string sourceChildDirName in Directory.GetDirectories(sourceDirName))
                {
                    CopyDirectory(sourceChildDirName, destDirName + Path.GetFileName(sourceChildDirName));
                }
            }
        }

        /// <summary>
        /// Returns true when some g_wdtSeries row has Avlflg "1" and a Series equal to ps_Series,
        /// using an exact, case-sensitive string match. It stops at the first match and returns
        /// false for an empty table.
        /// </summary>
        private bool IsAbarableSeries(string ps_Series)
        {
            bool bRet = false;
            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if ((g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") 
                    && (g_wdtSeries.Rows[i]["Series"].ToString() == ps_Series))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Returns Outdr_UName from the first g_wdtOutr row that matches the index and series, or
        /// an empty string when none matches.
        /// </summary>
        private string get_outdoor_name(string ps_Series, string ps_Outdr_Index)
        {
            string ls_Rtn = "";

            //   オプション情報取得用Viewの準備
            DataView wdv = new DataView(this.g_wdtOutr);

            // The index is inserted into the filter without quotes, so ps_Outdr_Index must be
            // numeric text; the series is placed between single quotes.
            wdv.RowFilter = "Outdr_Index = " + ps_Outdr_Index + " And Series = '" + ps_Series + "'";
                if (wdv.Count > 0)
            {
                ls_Rtn = wdv[0]["Outdr_UName"].ToString();
            }
            else
            {
                ls_Rtn = "";
            }

            return ls_Rtn;
        }

        /// <summary>
        /// Returns true when any g_wdtTOutdoor row for this index and series has a Conpo_No above
        /// 0, and false otherwise, including for an empty table.
        /// </summary>
        private bool Is_notConnectOutdoor(string ps_Series, string ps_Outdr_Index)
        {
            bool bRet = false;

            DataView wdv = new DataView(this.g_wdtTOutdoor);

            wdv.RowFilter = "Outdr_Index = " + ps_Outdr_Index + " And Series = '" + ps_Series + "' And Conpo_No > 0";
            if (wdv.Count > 0)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Creates the g_wdtQMS schema on the first call. Later calls only clear its rows, keeping
        /// the columns and the key.
        /// </summary>
        private void initQMS_datatable()
        {
            if (g_wdtQMS == null)
            {
                g_wdtQMS = new DataTable();
                g_wdtQMS.Columns.Add("kind", typeof(int));
                g_wdtQMS.Columns.Add("Series", typeof(string));
                g_wdtQMS.Columns.Add("outdr_index", typeof(int));
                g_wdtQMS.Columns.Add("indr_index", typeof(int));
                g_wdtQMS.Columns.Add("outdr_model", typeof(int));
                g_wdtQMS.Columns.Add("indr_model", typeof(int));
                g_wdtQMS.Columns.Add("outdr_name", typeof(string));
                g_wdtQMS.Columns.Add("indr_name", typeof(string));
                g_wdtQMS.Columns.Add("modelCD", typeof(string));
                g_wdtQMS.Columns.Add("qty", typeof(int));
                g_wdtQMS.Columns.Add("outdr_Combname", typeof(string));

                // The key is the combination of kind, Series, outdr_index, indr_index and modelCD.
                // Adding a second row with the same five values throws, and these columns cannot
                // hold null, so indr_index must be set even for kinds that have no indoor unit.
                g_wdtQMS.PrimaryKey = new DataColumn[] { g_wdtQMS.Columns["kind"],
                                                         g_wdtQMS.Columns["Series"],
                                                         g_wdtQMS.Columns["outdr_index"],
                                                         g_wdtQMS.Columns["indr_index"],
                                                         g_wdtQMS.Columns["modelCD"]};
            }
            else
            {
                // Clear removes the rows but keeps the columns and primary key, so code that fills
                // the table can run the same way on every call.
                g_wdtQMS.Clear();
            }
        }


    }

}
