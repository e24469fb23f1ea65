/*
 * Exports project data from the report's shared tables to files: creCSV_QMS writes one delimited
 * text file of project header values followed by bracketed sections of per-series quantities,
 * creDXF generates piping and wiring DXF drawings per outdoor unit through DXFClass, and CreateDXF
 * copies stored 2D or 3D DXF files for each listed material model into a folder named after that
 * model. Each of these loops over g_wdtSeries and handles only rows whose Avlflg is "1". Before
 * querying, creDXF and CreateDXF switch the current database per series through
 * CM.ChangeConnectMDB and store the result in gi_CrntMdb. creCSV_QMS names its file with g_suffix
 * as it stands, while creDXF overwrites g_suffix with a fresh timestamp for every drawing it
 * writes, so calling order affects the CSV name. IncreasePGB is called once per written series
 * block or drawing file.
 */
using ClosedXML.Excel;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ReportVRF
{
    internal partial class WordClass
    {
        /// <summary>
        /// Builds the CSV in a fixed order: dated header lines, project fields, building and
        /// contact lines, a blank line, then eight sections, each opened by a bracketed title and
        /// containing, per available series with matching rows, one series line and one four-field
        /// line per row.
        /// </summary>
        public void creCSV_QMS(string ps_Path)
        {

            DataView dataView = new DataView();
            string moji = "";
            // Every field is joined with this delimiter, so for a comma delimiter a data line
            // reads like "OU1,Comb,MODEL,2".
            string csv_delimiter = NewVRF.Utils.CSV_delimiter();
            string str2 = "\"";
            string mstr_Temp = "";
            // Section titles are wrapped in these two characters, giving lines such as "[title]".
            string[] rstr = new string[2] { "[", "]" };
            // append: false replaces any existing file of the same name, and code page 0 asks the
            // runtime for its default encoding.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(ps_Path, "QMS_" + g_suffix + ".csv"), append: false, System.Text.Encoding.GetEncoding(0));
            
            // Header lines all follow the pattern language label, delimiter, value; DateTime.Today
            // formats with the current culture and includes a midnight time part.
            moji = STC_GLB.mgo_Dba.Get_Language(523) + csv_delimiter + System.DateTime.Today.ToString();
            streamWriter.WriteLine(moji);
            moji = STC_GLB.mgo_Dba.Get_Language(448) + csv_delimiter + NewVRF.Utils.getAplVersion();
            streamWriter.WriteLine(moji);
            string[] array = STC_GLB.mgo_Dba.Get_DBConfig(1);
            // Requires Get_DBConfig to return at least three parts, which are joined with dots,
            // e.g. {"3","1","0"} becomes "3.1.0".
            moji = STC_GLB.mgo_Dba.Get_Language(449) + csv_delimiter + array[0] + "." + array[1] + "." + array[2];
            streamWriter.WriteLine(moji);
            // The value on this line is a fixed literal rather than a lookup.
            moji = STC_GLB.mgo_Dba.Get_Language(614) + csv_delimiter + "2012.08.22";
            streamWriter.WriteLine(moji);
            // Two language strings joined by a space form a single-field title line with no
            // delimiter.
            moji = STC_GLB.mgo_Dba.Get_Language(210) + " " + STC_GLB.mgo_Dba.Get_Language(256);
            streamWriter.WriteLine(moji);
            // Each returned row pairs an xIndex with a Message label; xIndex picks which project
            // column is printed next to that label.
            DataTable dataTable = STC_GLB.mgo_Dba.get_OptionLanguage(1, 16);
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                int num = STC_GLB.Cnvrt_int(0, dataTable.Rows[i]["xIndex"].ToString());
                mstr_Temp = "";
                // Only xIndex 2 to 15 map to a column; any other value leaves mstr_Temp empty, and
                // the row is skipped below.
                switch (num)
                {
                    case 2:
                        mstr_Temp = g_wdtProject.Rows[0]["PRJ_Name"].ToString().Trim();
                        break;
                    case 3:
                        mstr_Temp = g_wdtProject.Rows[0]["ManageNo"].ToString().Trim();
                        break;
                    case 4:
                        mstr_Temp = g_wdtProject.Rows[0]["ClientName"].ToString().Trim();
                        break;
                    case 5:
                        mstr_Temp = g_wdtProject.Rows[0]["Address"].ToString().Trim();
                        break;
                    case 6:
                        mstr_Temp = g_wdtProject.Rows[0]["Tel"].ToString().Trim();
                        break;
                    case 7:
                        mstr_Temp = g_wdtProject.Rows[0]["Fax"].ToString().Trim();
                        break;
                    case 8:
                        mstr_Temp = g_wdtProject.Rows[0]["e_mail"].ToString().Trim();
                        break;
                    case 9:
                        mstr_Temp = g_wdtProject.Rows[0]["Customer"].ToString().Trim();
                        break;
                    case 10:
                        mstr_Temp = g_wdtProject.Rows[0]["Installer"].ToString().Trim();
                        break;
                    case 11:
                        mstr_Temp = g_wdtProject.Rows[0]["Consultant"].ToString().Trim();
                        break;
                    case 12:
                        mstr_Temp = g_wdtProject.Rows[0]["Construct"].ToString().Trim();
                        break;
                    case 13:
                        mstr_Temp = g_wdtProject.Rows[0]["instllation_Date"].ToString().Trim();
                        break;
                    case 14:
                        mstr_Temp = g_wdtProject.Rows[0]["Commission_Start"].ToString().Trim();
                        break;
                    case 15:
                        // Remarks is wrapped in double quotes so a delimiter inside it stays in
                        // one field; because of the quotes its length is at least 2, so this line
                        // is written even when Remarks is blank.
                        mstr_Temp = str2 + g_wdtProject.Rows[0]["Remarks"].ToString().Trim() + str2;
                        break;
                }
                // Empty project values are skipped, so the header only lists fields that were
                // filled in.
                if (mstr_Temp.Length > 0)
                {
                    moji = dataTable.Rows[i]["Message"].ToString() + csv_delimiter + mstr_Temp;
                    streamWriter.WriteLine(moji);
                }
            }
            string str3 = "";
            // A missing building record leaves str3 empty, but the building line is still written.
            DataTable dataTable2 = STC_GLB.mgo_Dba.Get_BuidingInfo(g_wdtProject.Rows[0]["Building_ID"].ToString());
            if (dataTable2.Rows.Count > 0)
            {
                str3 = dataTable2.Rows[0]["Message"].ToString();
            }
            moji = STC_GLB.mgo_Dba.Get_Language(453) + csv_delimiter + str3;
            streamWriter.WriteLine(moji);
            moji = STC_GLB.mgo_Dba.Get_Language(515) + csv_delimiter + g_wdtProject.Rows[0]["Staff"].ToString();
            streamWriter.WriteLine(moji);
            moji = STC_GLB.mgo_Dba.Get_Language(516) + csv_delimiter + g_wdtProject.Rows[0]["Company"].ToString();
            streamWriter.WriteLine(moji);
            moji = STC_GLB.mgo_Dba.Get_Language(517) + csv_delimiter + g_wdtProject.Rows[0]["your_mail"].ToString();
            streamWriter.WriteLine(moji);
            // The blank line separates the header block from the bracketed sections.
            moji = "";
            streamWriter.WriteLine(moji);
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(28) + rstr[1];
            streamWriter.WriteLine(moji);
            // Each series section below repeats one pattern: skip unavailable series, filter
            // g_wdtQMS by series and one kind value, and write a series line only when at least
            // one row matches.
            for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
            {
                if (g_wdtSeries.Rows[j]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text = g_wdtSeries.Rows[j]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                // Kind 1 rows are ordered by DispOrder; their second field is outdr_Combname,
                // unlike later sections that use indr_name or leave it empty.
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text) + "And kind = 1";
                dataView.Sort = "DispOrder";
                // Series with no rows of this kind produce neither a series line nor an
                // IncreasePGB call.
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[j]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int k = 0; k < dataView.Count; k++)
                    {
                        moji = dataView[k]["outdr_name"].ToString() + csv_delimiter;
                        moji = moji + dataView[k]["outdr_Combname"].ToString() + csv_delimiter;
                        moji = moji + dataView[k]["modelCD"].ToString() + csv_delimiter;
                        // qty is the last field and gets no trailing delimiter, keeping every data
                        // line at exactly four fields.
                        moji += dataView[k]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(215) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int l = 0; l < g_wdtSeries.Rows.Count; l++)
            {
                if (g_wdtSeries.Rows[l]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text2 = g_wdtSeries.Rows[l]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text2) + "And kind = 2";
                // Kind 2 rows within the same DispOrder are further ordered by indr_index.
                dataView.Sort = "DispOrder, indr_index";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[l]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int m = 0; m < dataView.Count; m++)
                    {
                        moji = dataView[m]["outdr_name"].ToString() + csv_delimiter;
                        moji = moji + dataView[m]["indr_name"].ToString() + csv_delimiter;
                        moji = moji + dataView[m]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[m]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(524) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int n = 0; n < g_wdtSeries.Rows.Count; n++)
            {
                if (g_wdtSeries.Rows[n]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text3 = g_wdtSeries.Rows[n]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text3) + "And kind = 3";
                // Kind 3 adds modelCD as a third sort key so rows for the same indoor unit come
                // out in model order.
                dataView.Sort = "DispOrder, indr_index, modelCD";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[n]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num2 = 0; num2 < dataView.Count; num2++)
                    {
                        moji = dataView[num2]["outdr_name"].ToString() + csv_delimiter;
                        moji = moji + dataView[num2]["indr_name"].ToString() + csv_delimiter;
                        moji = moji + dataView[num2]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[num2]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(216) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int num3 = 0; num3 < g_wdtSeries.Rows.Count; num3++)
            {
                if (g_wdtSeries.Rows[num3]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text4 = g_wdtSeries.Rows[num3]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text4) + "And kind = 4";
                dataView.Sort = "DispOrder, modelCD";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[num3]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num4 = 0; num4 < dataView.Count; num4++)
                    {
                        moji = dataView[num4]["outdr_name"].ToString() + csv_delimiter;
                        // Kinds 4, 5 and 9 have no second value; the extra delimiter keeps the
                        // column layout, e.g. "OU1,,MODEL,2".
                        moji += csv_delimiter;
                        moji = moji + dataView[num4]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[num4]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(222) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int num5 = 0; num5 < g_wdtSeries.Rows.Count; num5++)
            {
                if (g_wdtSeries.Rows[num5]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text5 = g_wdtSeries.Rows[num5]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text5) + "And kind = 5";
                dataView.Sort = "DispOrder, modelCD";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[num5]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num6 = 0; num6 < dataView.Count; num6++)
                    {
                        moji = dataView[num6]["outdr_name"].ToString() + csv_delimiter;
                        moji += csv_delimiter;
                        moji = moji + dataView[num6]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[num6]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(602) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int num7 = 0; num7 < g_wdtSeries.Rows.Count; num7++)
            {
                if (g_wdtSeries.Rows[num7]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text6 = g_wdtSeries.Rows[num7]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text6) + "And kind = 9";
                dataView.Sort = "DispOrder, modelCD";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[num7]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num8 = 0; num8 < dataView.Count; num8++)
                    {
                        moji = dataView[num8]["outdr_name"].ToString() + csv_delimiter;
                        moji += csv_delimiter;
                        moji = moji + dataView[num8]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[num8]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }

            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(433) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int num9 = 0; num9 < g_wdtSeries.Rows.Count; num9++)
            {
                if (g_wdtSeries.Rows[num9]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                // This section reads g_wdtUserOption instead of g_wdtQMS and quotes the series
                // directly in the filter rather than through StringAdd.
                string filterexpression = g_wdtSeries.Rows[num9]["Series"].ToString();
                dataView = new DataView(g_wdtUserOption);
                dataView.RowFilter = " Series = '" + filterexpression + "'";
                // Sorting by Outdr_Index first groups each outdoor unit's options together, then
                // orders them by the L, M, S and item numbers.
                dataView.Sort = "Outdr_Index, Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[num9]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num10 = 0; num10 < dataView.Count; num10++)
                    {
                        string ps_Outdr_Index = dataView[num10]["Outdr_Index"].ToString();
                        string ps_Series = dataView[num10]["Series"].ToString();
                        // The first field is the outdoor name looked up from the option's own
                        // index and series, not a column of the option row.
                        moji = get_OutdrNameFrom_g_wdtOutr(ps_Outdr_Index, ps_Series);
                        moji += csv_delimiter;
                        moji += csv_delimiter;
                        moji = moji + dataView[num10]["Option_Msg"].ToString() + csv_delimiter;
                        moji += dataView[num10]["Nos"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            // This heading is written without brackets, and the block under it is not tied to any
            // series row or the Avlflg check.
            moji = STC_GLB.mgo_Dba.Get_Language(428);
            streamWriter.WriteLine(moji);
            dataView = new DataView(g_wdtUserOption);
            // Selects options stored under outdoor index 0 and the marker series "@@@"; the
            // heading is written even when none match.
            dataView.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
            dataView.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
            if (dataView.Count > 0)
            {
                for (int num11 = 0; num11 < dataView.Count; num11++)
                {
                    moji = dataView[num11]["Option_MMsg"].ToString() + csv_delimiter;
                    moji = moji + dataView[num11]["Option_SMsg"].ToString() + csv_delimiter;
                    moji = moji + dataView[num11]["Option_Msg"].ToString() + csv_delimiter;
                    moji += dataView[num11]["Nos"].ToString();
                    streamWriter.WriteLine(moji);
                }
                // IncreasePGB is called once for the whole block, not per row.
                IncreasePGB();
            }
            
            moji = rstr[0] + STC_GLB.mgo_Dba.Get_Language(525) + rstr[1];
            streamWriter.WriteLine(moji);
            for (int num12 = 0; num12 < g_wdtSeries.Rows.Count; num12++)
            {
                if (g_wdtSeries.Rows[num12]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                string text7 = g_wdtSeries.Rows[num12]["Series"].ToString();
                dataView = new DataView(g_wdtQMS);
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text7) + "And kind = 8";
                // Kind 8 rows are ordered only by modelCD, and both leading fields are empty, so a
                // line reads like ",,MODEL,2".
                dataView.Sort = "modelCD";
                if (dataView.Count != 0)
                {
                    moji = STC_GLB.mgo_Dba.Get_Language(372) + csv_delimiter + g_wdtSeries.Rows[num12]["Message"].ToString();
                    streamWriter.WriteLine(moji);
                    for (int num13 = 0; num13 < dataView.Count; num13++)
                    {
                        moji = csv_delimiter;
                        moji += csv_delimiter;
                        moji = moji + dataView[num13]["modelCD"].ToString() + csv_delimiter;
                        moji += dataView[num13]["qty"].ToString();
                        streamWriter.WriteLine(moji);
                    }
                    IncreasePGB();
                }
            }
            // Closing flushes buffered text to disk; nothing after this point is written to the
            // CSV.
            streamWriter.Close();
        }

        /// <summary>
        /// Writes piping drawings when item 40 is selected and wiring drawings when item 50 is
        /// selected, one DXF file per eligible outdoor unit (two per unit for wiring when both
        /// tables have rows), then always calls Output_DXF_PipingWiring with the same folder.
        /// </summary>
        public void creDXF(string ps_Path)
        {
            string ps_Outdr_Index = "";
            string ps_Series = "";
            if (isOutputItem(40))
            {
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() != "1")
                    {
                        continue;
                    }
                    // The database connection is switched per series before the group query, so
                    // later mgo_Dba calls in this iteration run against that series' database.
                    int num = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                    gi_CrntMdb = CM.ChangeConnectMDB(num);
                    // Group kind 0 lists the outdoor units that have piping drawing data for this
                    // series.
                    foreach (DataRow row in STC_GLB.mgo_Dba.get_T_DXFGroup(0, g_wdtSeries.Rows[i]["Series"].ToString()).Rows)
                    {
                        ps_Outdr_Index = row["Outdr_Index"].ToString();
                        ps_Series = row["Series"].ToString();
                        // The group row's own Series is checked again for availability, and units
                        // whose Get_Outdoor_Status is not 0 get no drawing.
                        if (!IsAbarableSeries(ps_Series) || DA.Get_Outdoor_Status(ps_Outdr_Index, ps_Series) != 0)
                        {
                            continue;
                        }
                        string txtFileName = STC_GLB.mgo_Dba.get_OutdoorName(ps_Outdr_Index, ps_Series);
                        DataTable dataTable = STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 0);
                        string text = "";
                        string text2 = "";
                        string text3 = "";
                        string psEnttyHandle = "";
                        string ps_PosX_Min = "";
                        string ps_PosY_Max = "";
                        // A new DXFClass per file keeps section text and handle numbering from
                        // carrying over between drawings.
                        DXFClass dXFClass = new DXFClass();
                        // Sections are built in a different order from the one they are written
                        // in: blocks, entities and objects first, then tables, then header, with
                        // each handle read after the sections built before it.
                        text = dXFClass.make_BLOCKSSection();
                        text2 = dXFClass.make_ENTITIESSection(dataTable);
                        text3 = dXFClass.make_OBJECTSSection();
                        psEnttyHandle = dXFClass.get_EnttyHandleNo();
                        string text4 = dXFClass.make_TABLESSection(bCONTINUOUSlineTypeExist: true, psEnttyHandle);
                        DataView dataView = new DataView(dataTable);
                        // The first row with ItemKind 0 supplies the X and Y passed to the header
                        // as minimum X and maximum Y; with no such row both stay empty strings.
                        dataView.RowFilter = "ItemKind = 0";
                        if (dataView.Count > 0)
                        {
                            ps_PosX_Min = dataView[0]["PosX_1"].ToString();
                            ps_PosY_Max = dataView[0]["PosY_1"].ToString();
                        }
                        psEnttyHandle = dXFClass.get_EnttyHandleNo();
                        string text5 = dXFClass.make_HeaderSection(psEnttyHandle, ps_PosX_Min, ps_PosY_Max);
                        // The suffix is a 17-digit timestamp down to milliseconds, renewed per
                        // file so files for different units do not share a name.
                        g_suffix = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        g_suffix = CM.RemoveFileNoUseChar(g_suffix);
                        txtFileName = CM.RemoveFileNoUseChar(txtFileName);
                        // File names follow "Piping_<series>_<outdoor name>_<suffix>.DXF".
                        StreamWriter streamWriter = new StreamWriter(Path.Combine(ps_Path, "Piping_" + ps_Series + "_" + txtFileName + "_" + g_suffix + ".DXF"), append: false, System.Text.Encoding.GetEncoding(0));
                        // Output order is header, tables, blocks, entities, objects, as DXF
                        // expects.
                        streamWriter.WriteLine(text5);
                        streamWriter.WriteLine(text4);
                        streamWriter.WriteLine(text);
                        streamWriter.WriteLine(text2);
                        streamWriter.WriteLine(text3);
                        // Group code 0 followed by EOF is the DXF end-of-file marker; WriteLine
                        // adds one more line break after it.
                        streamWriter.WriteLine("  0\r\nEOF");
                        IncreasePGB();
                        streamWriter.Close();
                    }
                }
            }
            if (isOutputItem(50))
            {
                for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
                {
                    if (g_wdtSeries.Rows[j]["Avlflg"].ToString() != "1")
                    {
                        continue;
                    }
                    int num2 = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[j]["Series"].ToString());
                    gi_CrntMdb = CM.ChangeConnectMDB(num2);
                    // Group kind 1 lists the outdoor units that have wiring drawing data for this
                    // series.
                    foreach (DataRow row2 in STC_GLB.mgo_Dba.get_T_DXFGroup(1, g_wdtSeries.Rows[j]["Series"].ToString()).Rows)
                    {
                        ps_Outdr_Index = row2["Outdr_Index"].ToString();
                        ps_Series = row2["Series"].ToString();
                        if (!IsAbarableSeries(ps_Series) || DA.Get_Outdoor_Status(ps_Outdr_Index, ps_Series) != 0)
                        {
                            continue;
                        }
                        string txtFileName2 = STC_GLB.mgo_Dba.get_OutdoorName(ps_Outdr_Index, ps_Series);
                        // Each unit is tried with drawing kinds 1 and 2; an empty table for a kind
                        // is skipped, so a unit can yield zero, one or two files.
                        for (int k = 1; k <= 2; k++)
                        {
                            DataTable dataTable2 = STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, k);
                            if (dataTable2.Rows.Count <= 0)
                            {
                                continue;
                            }
                            DXFClass dXFClass2 = new DXFClass();
                            string text6 = "";
                            string text7 = "";
                            string text8 = "";
                            string psEnttyHandle2 = "";
                            string ps_PosX_Min2 = "";
                            string ps_PosY_Max2 = "";
                            text6 = dXFClass2.make_BLOCKSSection();
                            text7 = dXFClass2.make_ENTITIESSection(dataTable2);
                            text8 = dXFClass2.make_OBJECTSSection();
                            psEnttyHandle2 = dXFClass2.get_EnttyHandleNo();
                            string text9 = dXFClass2.make_TABLESSection(bCONTINUOUSlineTypeExist: true, psEnttyHandle2);
                            DataView dataView2 = new DataView(dataTable2);
                            dataView2.RowFilter = "ItemKind = 0";
                            if (dataView2.Count > 0)
                            {
                                ps_PosX_Min2 = dataView2[0]["PosX_1"].ToString();
                                ps_PosY_Max2 = dataView2[0]["PosY_1"].ToString();
                            }
                            psEnttyHandle2 = dXFClass2.get_EnttyHandleNo();
                            string text10 = dXFClass2.make_HeaderSection(psEnttyHandle2, ps_PosX_Min2, ps_PosY_Max2);
                            txtFileName2 = CM.RemoveFileNoUseChar(txtFileName2);
                            g_suffix = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                            g_suffix = CM.RemoveFileNoUseChar(g_suffix);
                            // Kind 1 files get "_TR" and kind 2 files get "_PW", e.g.
                            // "Wiring_<series>_<outdoor name>_PW_<suffix>.DXF".
                            string text11 = "_TR";
                            if (k == 2)
                            {
                                text11 = "_PW";
                            }
                            StreamWriter streamWriter2 = new StreamWriter(Path.Combine(ps_Path, "Wiring_" + ps_Series + "_" + txtFileName2 + text11 + "_" + g_suffix + ".DXF"), append: false, System.Text.Encoding.GetEncoding(0));
                            streamWriter2.WriteLine(text10);
                            streamWriter2.WriteLine(text9);
                            streamWriter2.WriteLine(text6);
                            streamWriter2.WriteLine(text7);
                            streamWriter2.WriteLine(text8);
                            streamWriter2.WriteLine("  0\r\nEOF");
                            IncreasePGB();
                            streamWriter2.Close();
                        }
                    }
                }
            }
            this.Output_DXF_PipingWiring(ps_Path);
        }
        /// <summary>
        /// Copies stored DXF files for every material of kinds 1, 2, 13 and 14 in each available
        /// series from the installed DXF folder into ps_Path, one subfolder per ModelCD; pi_Kind 0
        /// selects the 2D set and any other value the 3D set.
        /// </summary>
        public void CreateDXF(string ps_Path, int pi_Kind)
        {
            NewVRF.Modure.FTP_Class fTP_Class = new NewVRF.Modure.FTP_Class();
            // The district code becomes one level of the source path, so each district has its own
            // DXF folder.
            string text = CM.currentDistrictCD;
            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() != "1")
                {
                    continue;
                }
                int num = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
                gi_CrntMdb = CM.ChangeConnectMDB(num);
                string text2 = g_wdtSeries.Rows[i]["Series"].ToString();
                DataView dataView = new DataView(g_wdtMaterial);
                // Material kinds 1, 2, 13 and 14 are the only ones with drawings copied; kind 1
                // goes through the outdoor copy path, the rest through MoveRename_IndoorFile.
                dataView.RowFilter = "Series = " + STC_GLB.mgo_Dba.StringAdd(text2) + " And ( Material_Kind = 1 Or Material_Kind = 2 Or Material_Kind = 13 Or Material_Kind = 14)";
                for (int j = 0; j < dataView.Count; j++)
                {
                    string text3 = dataView[j]["ModelCD"].ToString();
                    NewVRF.Utils.PathCombine(new string[2] { ps_Path, text3 });
                    string str = "";
                    if (pi_Kind == 0)
                    {
                        str = "2D";
                    }
                    else
                    {
                        str = "3D";
                    }
                    // The source folder is startup path, DXF folder, district code, then "2D" or
                    // "3D".
                    string[] paths = new string[4]
                    {
                        System.Windows.Forms.Application.StartupPath,
                        fTP_Class.pathDXF,
                        text,
                        str
                    };
                    if (dataView[j]["Material_Kind"].ToString() == "1")
                    {
                        string text4 = NewVRF.Utils.PathCombine(paths);
                        // For 3D, a single outdoor 3D file is copied when present; when that
                        // returns false (always the case for 2D), the per-combination copy is used
                        // instead.
                        if (!MoveRename_OutdoorFile_3D(text4, text3, str, ps_Path))
                        {
                            MoveRename_OutdoorFile(text4, text3, str, ps_Path);
                        }
                    }
                    else
                    {
                        string soPath = NewVRF.Utils.PathCombine(paths);
                        MoveRename_IndoorFile(dataView[j]["Material_Kind"].ToString(), soPath, text3, str, ps_Path);
                    }
                }
            }
        }

        /// <summary>
        /// Copies one drawing for an indoor-side model: kind 13 reads branch box specs, kind 14
        /// reads M_RbUnit specs, and any other kind reads indoor specs; nothing is copied when the
        /// model has no spec row.
        /// </summary>
        private void MoveRename_IndoorFile(string ps_Material_Kind, string ps_soPath, string ps_Model, string ps_Pref, string ps_outPath)
        {
            DataTable dataTable;
            if (ps_Material_Kind == "13")
            {
                dataTable = STC_GLB.mgo_Dba.Get_BranchBoxSpec_Model(ps_Model);
            }
            else if (ps_Material_Kind == "14")
            {
                dataTable = STC_GLB.mgo_Dba.Get_M_RbUnit_Model(ps_Model);
            }
            else
            {
                dataTable = STC_GLB.mgo_Dba.Get_IndoorSpec_Model(ps_Model);
            }
            if (dataTable.Rows.Count <= 0)
            {
                return;
            }
            string fileName = dataTable.Rows[0]["DXL_FLName"].ToString();
            // Brand is read from the first preference row; the value 1 switches to the
            // DXL_FLName_2DG or DXL_FLName_3DG columns.
            int brand = STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // For 2D and brand not 1, the DXL_FLName value read above is kept.
            if (ps_Pref == "3D")
            {
                fileName = dataTable.Rows[0]["DXL_FLName_3D"].ToString();
                if (brand == 1)
                {
                    fileName = dataTable.Rows[0]["DXL_FLName_3DG"].ToString();
                }
            }
            else if (brand == 1)
            {
                fileName = dataTable.Rows[0]["DXL_FLName_2DG"].ToString();
            }
            string sourceFile = NewVRF.Utils.PathCombine(new string[2] { ps_soPath, fileName });
            // A blank file name makes sourceFile the folder itself, which File.Exists reports as
            // false, so nothing is copied.
            if (File.Exists(sourceFile))
            {
                string outDir = NewVRF.Utils.PathCombine(new string[2] { ps_outPath, ps_Model });
                if (!Directory.Exists(outDir))
                {
                    Directory.CreateDirectory(outDir);
                }
                // The target is prefixed with the 2D or 3D label, e.g. model "X" and file "a.dxf"
                // become "<out>\X\2D_a.dxf", and an existing copy is overwritten.
                string destFile = ps_Pref + "_" + fileName;
                destFile = NewVRF.Utils.PathCombine(new string[2] { outDir, destFile });
                File.Copy(sourceFile, destFile, overwrite: true);
            }
        }

        /// <summary>
        /// Returns true only when a 3D outdoor file named in the spec exists and has been copied;
        /// 2D requests, missing spec rows, blank names and missing files all return false so the
        /// caller falls back to MoveRename_OutdoorFile.
        /// </summary>
        private bool MoveRename_OutdoorFile_3D(string ps_soPath, string ps_Model, string ps_Pref, string ps_outPath)
        {
            bool result = false;
            if (ps_Pref != "3D")
            {
                return result;
            }
            DataTable dataTable = STC_GLB.mgo_Dba.Get_OutdoorSpec_Model(ps_Model);
            if (dataTable.Rows.Count > 0)
            {
                int brand = STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                string fileName = dataTable.Rows[0]["DXL_FLName_3D"].ToString();
                if (brand == 1)
                {
                    fileName = dataTable.Rows[0]["DXL_FLName_3DG"].ToString();
                }
                if (fileName != "")
                {
                    string sourceFile = NewVRF.Utils.PathCombine(new string[2] { ps_soPath, fileName });
                    if (File.Exists(sourceFile))
                    {
                        // result is set before the copy, so a failing File.Copy throws instead of
                        // returning false.
                        result = true;
                        string outDir = NewVRF.Utils.PathCombine(new string[2] { ps_outPath, ps_Model });
                        if (!Directory.Exists(outDir))
                        {
                            Directory.CreateDirectory(outDir);
                        }
                        string destFile = "";
                        destFile = destFile + ps_Pref + "_" + fileName;
                        destFile = NewVRF.Utils.PathCombine(new string[2] { outDir, destFile });
                        File.Copy(sourceFile, destFile, overwrite: true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves the outdoor model to its OutDR_Model and copies one drawing for each row of
        /// that model's combination specs.
        /// </summary>
        private void MoveRename_OutdoorFile(string ps_soPath, string ps_Model, string ps_Pref, string ps_outPath)
        {
            DataTable dataTable = STC_GLB.mgo_Dba.Get_OutdoorSpec_Model(ps_Model);
            if (dataTable.Rows.Count <= 0)
            {
                return;
            }
            string outdrModel = dataTable.Rows[0]["OutDR_Model"].ToString();
            DataTable dataTable2 = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(outdrModel);
            // Rows whose source file is missing are skipped without stopping the loop, so a
            // combination may be only partly copied.
            for (int i = 0; i < dataTable2.Rows.Count; i++)
            {
                string fileName = dataTable2.Rows[i]["DXL_FLName"].ToString();
                // Brand is read again on every row from the first preference row, so every row
                // uses the same value.
                int brand = STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (ps_Pref == "3D")
                {
                    fileName = dataTable2.Rows[i]["DXL_FLName_3D"].ToString();
                    if (brand == 1)
                    {
                        fileName = dataTable2.Rows[i]["DXL_FLName_3DG"].ToString();
                    }
                }
                else if (brand == 1)
                {
                    fileName = dataTable2.Rows[i]["DXL_FLName_2DG"].ToString();
                }
                string sourceFile = NewVRF.Utils.PathCombine(new string[2] { ps_soPath, fileName });
                if (!File.Exists(sourceFile))
                {
                    continue;
                }
                string outDir = NewVRF.Utils.PathCombine(new string[2] { ps_outPath, ps_Model });
                if (!Directory.Exists(outDir))
                {
                    Directory.CreateDirectory(outDir);
                }
                string destFile = "";
                // Row 1 gets "S1_", row 2 gets "S2_", and row 0 and any row past 2 get "M_", e.g.
                // row 1 with a 2D file "b.dxf" becomes "S1_2D_b.dxf".
                switch (i)
                {
                    case 1:
                        destFile = "S1_";
                        break;
                    case 2:
                        destFile = "S2_";
                        break;
                    default:
                        destFile = "M_";
                        break;
                }
                destFile = destFile + ps_Pref + "_" + fileName;
                destFile = NewVRF.Utils.PathCombine(new string[2] { outDir, destFile });
                File.Copy(sourceFile, destFile, overwrite: true);
            }
        }

        /// <summary>
        /// Recursively copies every file and subfolder from sourceDirName into destDirName,
        /// overwriting files that already exist there.
        /// </summary>
        private void CopyDirectory(string sourceDirName, string destDirName)
        {
            // The target folder is created even when the source is missing, and takes the source
            // folder's attributes only when it is newly created here.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                if (Directory.Exists(sourceDirName))
                {
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }
            }
            // A trailing separator lets file and folder names be appended by simple concatenation
            // below.
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
            {
                destDirName = destDirName + Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }
            string[] files = Directory.GetFiles(sourceDirName);
            foreach (string text in files)
            {
                File.Copy(text, destDirName + Path.GetFileName(text), overwrite: true);
            }
            string[] directories = Directory.GetDirectories(sourceDirName);
            foreach (string sourceDirName2 in directories)
            {
                CopyDirectory(sourceDirName2, destDirName + Path.GetFileName(sourceDirName2));
            }
        }

        /// <summary>
        /// Returns true when any series row has Avlflg "1" and a Series equal to ps_Series by
        /// exact, case-sensitive comparison; an empty series table gives false.
        /// </summary>
        private bool IsAbarableSeries(string ps_Series)
        {
            bool result = false;
            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1" && g_wdtSeries.Rows[i]["Series"].ToString() == ps_Series)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns Outdr_UName of the first g_wdtOutr row matching the index and series, or an
        /// empty string when none matches.
        /// </summary>
        private string get_outdoor_name(string ps_Series, string ps_Outdr_Index)
        {
            string result = "";
            DataView dataView = new DataView(g_wdtOutr);
            // Outdr_Index goes into the filter unquoted, so it must be numeric text, e.g. "3"
            // gives "Outdr_Index = 3 And Series = 'A'".
            dataView.RowFilter = "Outdr_Index = " + ps_Outdr_Index + " And Series = '" + ps_Series + "'";
            if (dataView.Count > 0)
            {
                result = dataView[0]["Outdr_UName"].ToString();
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Returns true when g_wdtTOutdoor holds a row for this index and series whose Conpo_No is
        /// greater than 0, and false otherwise.
        /// </summary>
        private bool Is_notConnectOutdoor(string ps_Series, string ps_Outdr_Index)
        {
            bool result = false;
            DataView dataView = new DataView(g_wdtTOutdoor);
            dataView.RowFilter = "Outdr_Index = " + ps_Outdr_Index + " And Series = '" + ps_Series + "' And Conpo_No > 0";
            if (dataView.Count > 0)
            {
                result = true;
            }
            return result;
        }
    }
}
