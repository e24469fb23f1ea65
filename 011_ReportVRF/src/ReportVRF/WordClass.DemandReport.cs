/*
 * Builds the demand (maximum load current) section and the partial-load tables of an RTF report,
 * along with message blocks, network listing data, an AHU material breakdown and DXF piping and
 * wiring output. The section writers turn each text or table into an RTF fragment through _RTF and
 * append it to a file named by the caller, so a file must be started with Make_rtfHeader before
 * any of them run and closed with Make_rftEnd afterwards. Before each spec or name lookup,
 * CM.ChangeConnectMDB switches the database to the one for that series, and most methods keep the
 * result in gi_CrntMdb. Work is driven by the shared series, outdoor, indoor, material and project
 * tables, and IncreasePGB advances the progress display as items are written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

using NewVRF;
using NewVRF.Modure;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ReportVRF
{
    internal partial class WordClass
    {
        /// <summary>
        /// Appends two partial-load tables to the report file ps_FlName, framed by a bold title and
        /// an indented closing note; the file must already be started because every write appends.
        /// </summary>
        private void make_Parcial_rtfTable(string ps_FlName)
        {
            // Connects to the database kind for the RAC series before the partial table and labels
            // are read.
            gi_CrntMdb = CM.ChangeConnectMDB(
                CM.Get_MDBKindFromSeries(NewVRF.enm_Series.RAC.ToString()));

            #region 開始
            DataTable wdt = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.T_Outdoor_Parcial;
            // With no rows, it returns before writing anything, including the title, and the
            // progress display does not move.
            if (wdt.Rows.Count == 0) { return; }

            // Edits the shared T_Outdoor_Parcial table in place, so any later reader of that table
            // sees the filled Operation text and the nulled ParcialNos_H values.
            for (int i = 0; i < wdt.Rows.Count; i++)
            {
                // The comparison is exact and case-sensitive, so any Series value other than
                // "Full", including an empty one, gets the 1205 label.
                if (wdt.Rows[i]["Series"].ToString() == "Full")
                {
                    wdt.Rows[i]["Operation"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1204);
                }
                else
                {
                    wdt.Rows[i]["Operation"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1205);
                }
                // A heating value that converts to 0 becomes DBNull, so the table cell is empty
                // rather than showing 0.
                if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["ParcialNos_H"].ToString()) == 0)
                {
                    wdt.Rows[i]["ParcialNos_H"] = System.DBNull.Value;
                }
            }

            // The title is converted for the rich text box, made bold at font size 20 and appended
            // as one line.
            string str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1223);
            str = _RTF.Convert_StringItem(str, g_RichTxBox2);
            str = _RTF.add_Bold(@"\fs20", str);
            string blink = @str + "\r\n";
            _RTF.SaveRtf(blink, ps_FlName, true);

            // The unit label is built once here and reused by all eight value headers of the
            // second table.
            string tani = uc.MakeReportUnit((int)enmReport_Unit.REPOUT_RatioAs, 0);
            string[] strhedder = new string[6];
            string[] strfild = new string[6];
            int[] column_W = new int[6];
            #region ヘッダー設定
            // The three arrays run in parallel: index i of strfild, strhedder and column_W
            // together describe one column, so all three must have the same length.
            strfild[0] = "Outdr_UName";
            strfild[1] = "Operation";
            strfild[2] = "ModelName";
            strfild[3] = "ParcialNos_C";
            strfild[4] = "ParcialNos_H";
            strfild[5] = "ActConnect";

            // The six widths add up to 10600.
            column_W[0] = 1400;
            column_W[1] = 2500;
            column_W[2] = 2000;
            column_W[3] = 1500;
            column_W[4] = 1500;
            column_W[5] = 1700;

            strhedder[0] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
            strhedder[1] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1214);
            strhedder[2] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(824);
            strhedder[3] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1225) + " (%)";
            strhedder[4] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1226) + " (%)";
            strhedder[5] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(242) + " (%)";
            #endregion

            // Both tables share this view, so they list the outdoor units in the same Outdr_Index
            // order.
            DataView dv = new DataView(wdt);
            dv.Sort = "Outdr_Index";
            // The table text and a trailing blank line are appended in one write.
            string blink2 = _RTF.RTF_Table_View(dv, strhedder, column_W, strfild);
            blink2 += _RTF.RTF_BlankLine2;

            _RTF.SaveRtf(blink2, ps_FlName, true);

            // Progress advances once for each table written.
            IncreasePGB();

            // New arrays of nine entries replace the six-column set; the second table has its own
            // width array, column_W2.
            strhedder = new string[9];
            strfild = new string[9];
            int[] column_W2 = new int[9];
            #region ヘッダー設定
            strfild[0] = "Outdr_UName";
            strfild[1] = "xRer_TC";
            strfild[2] = "xActCapa_C";
            strfild[3] = "xAct_IndrTC";
            strfild[4] = "xIndrTC";
            strfild[5] = "xRer_HC";
            strfild[6] = "xActCapa_H";
            strfild[7] = "xAct_IndrHC";
            strfild[8] = "xIndrHC";

            // The nine widths add up to 10700: 1400 for the name column, six columns of 1150 and
            // two of 1200.
            column_W2[0] = 1400;
            column_W2[1] = 1150;
            column_W2[2] = 1150;
            column_W2[3] = 1200;
            column_W2[4] = 1150;
            column_W2[5] = 1150;
            column_W2[6] = 1150;
            column_W2[7] = 1200;
            column_W2[8] = 1150;

            strhedder[0] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
            strhedder[1] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1232);
            // Each value header joins its label to the unit text with the "@@@" marker, and the
            // table writer receives that joined string as the header. The first column has no
            // unit.
            strhedder[1] += "@@@" + tani;
            strhedder[2] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1217);
            strhedder[2] += "@@@" + tani;
            strhedder[3] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1219);
            strhedder[3] += "@@@" + tani;
            strhedder[4] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1221);
            strhedder[4] += "@@@" + tani;
            strhedder[5] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1233);
            strhedder[5] += "@@@" + tani;
            strhedder[6] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1218);
            strhedder[6] += "@@@" + tani;
            strhedder[7] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1220);
            strhedder[7] += "@@@" + tani;
            strhedder[8] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1222);
            strhedder[8] += "@@@" + tani;
            #endregion

            string blink21 = _RTF.RTF_Table_View(dv, strhedder, column_W2, strfild);
            blink21 += _RTF.RTF_BlankLine2;

            _RTF.SaveRtf(blink21, ps_FlName, true);

            IncreasePGB();

            // The closing note is indented by seven spaces and, unlike the title, is not made
            // bold.
            str = "       " + NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2289);
            str = _RTF.Convert_StringItem(str, g_RichTxBox2);
            blink = @str + "\r\n";
            _RTF.SaveRtf(blink, ps_FlName, true);
            #endregion
        }

        /// <summary>
        /// Appends up to three bold lines about a permission rate, but only when the rate is
        /// positive.
        /// </summary>
        private void print_PermissionrateMessage(string ps_FlName, string ps_PermissionRate)
        {
            // A rate that converts to zero or less writes nothing at all.
            if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_PermissionRate) > 0)
            {
                string strt = "";
                // The display form of the rate is computed once and used only in the first
                // message.
                string rate = uc.Cnvrt_Permission2Disp(ps_PermissionRate);
                string str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1921);
                // An empty lookup skips only that line; the other two messages are still
                // considered.
                if (str != "")
                {
                    // The message text is a format string whose {0} placeholder receives the
                    // display rate.
                    str = string.Format(str, rate);
                    str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                    str = _RTF.add_Bold(@"\fs20", str);
                    strt = @str + "\r\n";
                    _RTF.SaveRtf(strt, ps_FlName, true);
                }

                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1922);
                if (str != "")
                {
                    str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                    str = _RTF.add_Bold(@"\fs20", str);
                    strt = @str + "\r\n";
                    _RTF.SaveRtf(strt, ps_FlName, true);
                }

                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1923);
                if (str != "")
                {
                    str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                    str = _RTF.add_Bold(@"\fs20", str);
                    strt = @str + "\r\n";
                    _RTF.SaveRtf(strt, ps_FlName, true);
                }
            }
        }

        /// <summary>
        /// Appends a two-line note to the report file when the flag is set.
        /// </summary>
        private void Print_PTAC_Message(string ps_FlName, int pi_rmPTAC_Flg)
        {
            // Only a flag value of exactly 1 writes the note; any other value writes nothing.
            if (pi_rmPTAC_Flg == 1)
            {
                string strt = "";
                // The character "1" is appended directly after the looked-up label text.
                string str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(268) + "1";
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                str = _RTF.add_Bold(@"\fs20", str);
                strt = @str + "\r\n";
                _RTF.SaveRtf(strt, ps_FlName, true);

                // The second line is indented by two spaces and is also bold at font size 20.
                str = "  " + NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1575);
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                str = _RTF.add_Bold(@"\fs20", str);
                strt = @str + "\r\n";
                _RTF.SaveRtf(strt, ps_FlName, true);
            }
        }

        #region 最大負荷出力

        /// <summary>
        /// Writes a complete demand report file into ps_Path. The file gets a header, a project
        /// block, a heading, and then one titled table for each available series that has demand
        /// rows, and is closed with Make_rftEnd.
        /// </summary>
        public void creRTF_Demmand(string ps_Path)
        {
            string blink = "";
            string str = "";

            // g_suffix is a shared field. The "yyyyMMddHHmm" format gives twelve digits, so two
            // runs within the same minute produce the same file name.
            g_suffix = System.DateTime.Now.ToString("yyyyMMddHHmm");

            // The file is named "Demand", then the twelve-digit suffix, then ".rtf", inside
            // ps_Path.
            string dstFullNm = "Demand" + g_suffix + ".rtf";
            dstFullNm = Path.Combine(ps_Path, dstFullNm);

            // Kind 0 is selected for the header and the project lookups, before any per-series
            // switching.
            gi_CrntMdb = CM.ChangeConnectMDB(0);


            System.Threading.Thread.Sleep(1000);

            //********************************
            //ヘッダー作成
            Make_rtfHeader(dstFullNm);
            // One progress step for the header.
            IncreasePGB();
            #region Head
            // The project block is written only when project rows exist, and only the first row is
            // used.
            if (g_wdtProject.Rows.Count > 0)
            {
                //**********************************
                // PRJ_Name
                blink = "";
                // make_FontTbl is called again before each project line is built.
                _RTF.make_FontTbl();

                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(248) + " : " + g_wdtProject.Rows[0]["PRJ_Name"].ToString();
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                // The name, management number and building lines are bold italic at font size 22.
                str = _RTF.add_BoldItalic(@"\fs22", str);
                blink = str + "\r\n";

                System.Threading.Thread.Sleep(1000);

                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();

                blink = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();

                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(249) + " : " +
                    g_wdtProject.Rows[0]["ManageNo"].ToString();
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                str = _RTF.add_BoldItalic(@"\fs22", str);
                blink = @str + "\r\n";

                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();


                blink = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                string Bl_Message = "";
                // Building text comes from the first building-info row. With no match, Bl_Message
                // stays empty and only the label and colon are written.
                DataTable dtmp = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_BuidingInfo(
                    g_wdtProject.Rows[0]["Building_ID"].ToString());
                if (dtmp.Rows.Count > 0)
                {
                    Bl_Message = dtmp.Rows[0]["Message"].ToString();
                }

                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(453) + " : " + Bl_Message + "";
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                str = _RTF.add_BoldItalic(@"\fs22", str);
                blink = @str + "\r\n";

                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();


                blink = _RTF.RTF_BlankLine2;
                _RTF.make_FontTbl();
                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(515) + " : " +
                    g_wdtProject.Rows[0]["Staff"].ToString();
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                // The staff, company and mail lines use Normal_String at font size 20, so they are
                // neither bold nor italic.
                blink = _RTF.Normal_String(@"\fs20", str);

                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();


                _RTF.make_FontTbl();
                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(516) + " : " +
                    g_wdtProject.Rows[0]["Company"].ToString();
                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                blink = _RTF.Normal_String(@"\fs20", str);

                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();


                _RTF.make_FontTbl();
                str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(517) + " : " +
                    g_wdtProject.Rows[0]["your_mail"].ToString();

                str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                blink = _RTF.Normal_String(@"\fs20", str);
                _RTF.SaveRtf(blink, dstFullNm, true);
                blink = _RTF.RTF_BlankLine2;

                // A blank line after the mail line closes the project block.
                _RTF.SaveRtf(blink, dstFullNm, true);
                IncreasePGB();

            }
            #endregion

            // This bold heading is written whether or not a project block was written.
            str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1893);
            str = _RTF.Convert_StringItem(str, g_RichTxBox2);
            str = _RTF.add_Bold(@"\fs20", str);
            blink = @str + "\r\n";

            _RTF.SaveRtf(blink, dstFullNm, true);

            //**********************************
            //Body作成
            for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
            {
                // Only series whose Avlflg is the string "1" are reported.
                if (g_wdtSeries.Rows[j]["Avlflg"].ToString() == "1")
                {
                    int mdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[j]["Series"].ToString());
                    // The connection is switched before the data is built, so the outdoor, indoor
                    // and demand lookups read this series' database.
                    gi_CrntMdb = CM.ChangeConnectMDB(mdbKind);

                    string series = g_wdtSeries.Rows[j]["Series"].ToString();

                    //Create data
                    DataTable dt = this.Make_DemandReport_Data(series);

                    // A series with no demand rows gets no title and no table.
                    if (dt.Rows.Count > 0)
                    {
                        //********************************
                        // Series
                        str = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(372) + ":" +
                            g_wdtSeries.Rows[j]["Message"].ToString();
                        str = _RTF.Convert_StringItem(str, g_RichTxBox2);
                        str = _RTF.add_Bold(@"\fs20", @str);
                        blink = str + "\r\n";
                        _RTF.SaveRtf(blink, dstFullNm, true);
                        #region Table
                        //Print Header
                        string[] header = new string[7];
                        int[] size = new int[7];
                        string[] fld = new string[7];

                        // Both format strings take two arguments. The 50% columns receive "50" and
                        // "2", and the 75% columns receive "75" and "3", which match the 0.5 and
                        // 0.75 factors used in Make_DemandReport_Data.
                        string strFomat = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1895);
                        string strFomat2 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1896);
                        header[0] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                        header[1] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(13);
                        header[2] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                        header[3] = string.Format(strFomat, "50", "2");
                        header[4] = string.Format(strFomat2, "50", "2");
                        header[5] = string.Format(strFomat, "75", "3");
                        header[6] = string.Format(strFomat2, "75", "3");

                        // The seven widths add up to 10650.
                        size[0] = 2000;
                        size[1] = 2250;
                        size[2] = 1600;
                        size[3] = 1200;
                        size[4] = 1200;
                        size[5] = 1200;
                        size[6] = 1200;

                        // These names must match the columns created by
                        // Make_DemandReport_DataTable.
                        fld[0] = "Outdr_UName";
                        fld[1] = "Outdr_Comment";
                        fld[2] = "xModelName";
                        fld[3] = "DRM2_50C";
                        fld[4] = "DRM2_50H";
                        fld[5] = "DRM2_75C";
                        fld[6] = "DRM2_75H";

                        // The view has no sort of its own, so rows appear in the order they were
                        // added, which follows the Outdr_Index sort of the outdoor view.
                        DataView dvOutr = new DataView(dt);
                        blink = _RTF.RTF_Table_View(dvOutr, header, size, fld);
                        blink += _RTF.RTF_BlankLine2;


                        _RTF.SaveRtf(blink, dstFullNm, true);
                        #endregion

                        // Progress advances once for each series table.
                        IncreasePGB();
                    }
                }
            }

            // Make_rftEnd closes the file after all series have been written.
            Make_rftEnd(dstFullNm);
        }

        /// <summary>
        /// Builds one row per qualifying outdoor unit of ps_Series, holding four maximum-load
        /// currents: cooling and heating at factor 0.5, then cooling and heating at factor 0.75. An
        /// outdoor unit is left out when its type is not one of the three handled types, or when
        /// its outdoor spec or demand row is missing.
        /// </summary>
        private DataTable Make_DemandReport_Data(string ps_Series)
        {
            //****************************
            //Make_DemandReport_Data
            NewVRF.Modure.DataAccessIF_Class dif = new NewVRF.Modure.DataAccessIF_Class();

            // Starts from the empty schema, so a series with no qualifying units returns a table
            // with columns but no rows.
            DataTable dt2 = this.Make_DemandReport_DataTable();
            DataView dvOt = new DataView(g_wdtOutr);
            // Outdoor rows are filtered on the series value after passing it through StringAdd,
            // and sorted by Outdr_Index.
            dvOt.RowFilter = string.Format("Series = {0}", NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(ps_Series));
            dvOt.Sort = "Series, Outdr_Index";
            foreach (DataRowView drvOt in dvOt)	//**** Outdoor ***********************
            {
                DataView dv2 = new DataView(g_wdtInnr);
                // The type flag decides whether the unit is computed at all and, further down,
                // whether the three-phase divisor applies.
                int tpFlg = DA.Get_V3TypeFlag(drvOt["Outdr_Type"].ToString());

                switch (tpFlg)
                {
                    // Only TypeV3, MultiT and TransV units are computed. Any other flag falls out
                    // of the switch without adding a row, although progress still advances.
                    case (int)enmV3Type_Flag.TypeV3:
                    case (int)enmV3Type_Flag.MultiT:
                    case (int)enmV3Type_Flag.TransV:
                        // Indoor units belong to this outdoor unit when both Outdr_Index and
                        // Series match.
                        dv2.RowFilter = string.Format("Outdr_Index = {0} And Series = {1}", drvOt["Outdr_Index"].ToString(),
                            NewVRF.Utils.StringAdd(ps_Series));

                        // Sums the Power spec of every indoor unit on this outdoor unit. An indoor
                        // model with no spec row adds nothing, so a unit with no indoor rows sums
                        // to 0.
                        double INDR_StandardI_kW = 0;
                        foreach (DataRowView drvIn in dv2)	//**** Indoor ***********************
                        {
                            int indr_Mdl = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drvIn["INDR_Model"].ToString());
                            DataTable dtins = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(indr_Mdl);
                            if (dtins.Rows.Count > 0)
                            {
                                INDR_StandardI_kW = INDR_StandardI_kW + NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                    dtins.Rows[0]["Power"].ToString());
                            }
                        }

                        int odr_Mdl = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drvOt["OutDR_Model"].ToString());
                        DataTable dtodr = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(odr_Mdl);
                        // A row is produced only when both an outdoor spec row and a demand row
                        // exist for the model. Otherwise the unit is silently skipped.
                        if (dtodr.Rows.Count > 0)
                        {
                            DataTable M_Demand = dif.Get_M_Demand(drvOt["OutDR_Model"].ToString());
                            if (M_Demand.Rows.Count > 0)
                            {
                                double M_Demand_Fan_kW = 0;
                                // The standard load is the indoor power sum. It stays fixed across
                                // all four passes.
                                double M_Demand_STD_kW = INDR_StandardI_kW;
                                double M_Demand_stdPrpt = 0;
                                double M_Demand_PowFctr = 0;
                                // Voltage and CT variation are read once per outdoor unit. Fan
                                // power, inverter input and power factor are chosen again in each
                                // pass.
                                double M_Demand_Voltage = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(M_Demand.Rows[0]["Power_Voltage"].ToString());
                                double M_Demand_CTV = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(M_Demand.Rows[0]["CT_Varietion"].ToString());
                                double M_Demand_IP = 0;
                                double M_Demand_A = 0;      //最大負荷電流

                                DataRow dr2 = dt2.NewRow();
                                dr2["Outdr_Index"] = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drvOt["Outdr_Index"].ToString());
                                dr2["Outdr_UName"] = drvOt["Outdr_UName"].ToString();
                                dr2["Outdr_Comment"] = drvOt["Outdr_Comment"].ToString();
                                dr2["Outdr_Model"] = odr_Mdl;
                                // The model name comes from the _G column when the first
                                // preference row's Brand equals GRAND, and from the _F column
                                // otherwise.
                                if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                    NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enmBrandSelect.GRAND)
                                {
                                    dr2["xModelName"] = dtodr.Rows[0]["OutDR_Name_G"].ToString();
                                }
                                else
                                {
                                    dr2["xModelName"] = dtodr.Rows[0]["OutDR_Name_F"].ToString();
                                }

                                // Pass 0 is cooling at factor 0.5, pass 1 heating at 0.5, pass 2
                                // cooling at 0.75 and pass 3 heating at 0.75. Each pass loads its
                                // fan, inverter input and power factor values, and the result goes
                                // to the matching DRM2 column.
                                for (int t1 = 0; t1 < 4; t1++)	//**** FAN 冷房定格 ***********************
                                {
                                    switch (t1)
                                    {
                                        case 0: //２－１　冷房定格
                                            //定格出力{C)
                                            double Out_Stndrd_Cooling_Kw = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                dtodr.Rows[0]["C_CPI0"].ToString());

                                            //室外機送風機電動機定格出力
                                            M_Demand_Fan_kW = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["Fan_Cooling"].ToString());

                                            //インバータの入力
                                            M_Demand_IP = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["IP_Cooling"].ToString());

                                            //係数
                                            M_Demand_stdPrpt = 0.5;

                                            //室外機設計力率
                                            M_Demand_PowFctr = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["PF_Cooling"].ToString());
                                            break;
                                        case 1: //２－２　暖房定格
                                            //定格出力{C)
                                            double Out_Stndrd_Heating_Kw = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                dtodr.Rows[0]["H_CPI0"].ToString());

                                            //室外機送風機電動機定格出力
                                            M_Demand_Fan_kW = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["Fan_Heating"].ToString());

                                            //インバータの入力
                                            M_Demand_IP = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["IP_Heating"].ToString());

                                            //係数
                                            M_Demand_stdPrpt = 0.5;

                                            //室外機設計力率
                                            M_Demand_PowFctr = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["PF_Heating"].ToString());
                                            break;
                                        case 2: //３－１　冷房定格 75％
                                            //定格出力{C)
                                            double Out_Stndrd_Cooling_Kw2 = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                dtodr.Rows[0]["C_CPI0"].ToString());

                                            //室外機送風機電動機定格出力
                                            M_Demand_Fan_kW = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["Fan_Cooling"].ToString());

                                            //インバータの入力
                                            M_Demand_IP = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["IP_Cooling"].ToString());

                                            //係数
                                            M_Demand_stdPrpt = 0.75;

                                            //室外機設計力率
                                            M_Demand_PowFctr = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["PF_Cooling"].ToString());
                                            break;
                                        case 3: //３－２　暖房定格 75％
                                            //定格出力{C)
                                            double Out_Stndrd_Heating_Kw2 = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                dtodr.Rows[0]["H_CPI0"].ToString());

                                            //室外機送風機電動機定格出力
                                            M_Demand_Fan_kW = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["Fan_Heating"].ToString());

                                            //インバータの入力
                                            M_Demand_IP = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["IP_Heating"].ToString());

                                            //係数
                                            M_Demand_stdPrpt = 0.75;

                                            //室外機設計力率
                                            M_Demand_PowFctr = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                                                M_Demand.Rows[0]["PF_Heating"].ToString());
                                            break;
                                    }
                                    //３相電源
                                    if (tpFlg == (int)enmV3Type_Flag.TypeV3)
                                    {
                                        // For the three-phase TypeV3 case: A = ((IP*1000 +
                                        // STD)*factor - (Fan + STD)) / (3*PF*V*(1 + CTV)). With IP
                                        // 10, STD 500, factor 0.5, Fan 300, PF 0.9, V 200 and CTV
                                        // 0.1, this gives (10500*0.5 - 800) / 594 = 4450/594 ≈
                                        // 7.49 before rounding. Because the arithmetic is double,
                                        // a zero divisor yields infinity or NaN rather than an
                                        // exception.
                                        M_Demand_A = ((M_Demand_IP * 1000 + M_Demand_STD_kW) * M_Demand_stdPrpt -
                                            (M_Demand_Fan_kW + M_Demand_STD_kW)) / (3 * M_Demand_PowFctr *
                                            M_Demand_Voltage * (1 + M_Demand_CTV));
                                        #region **********
                                        // The three-phase result goes through ToRoundDown with
                                        // argument 1.
                                        M_Demand_A = NewVRF.Utils.ToRoundDown(M_Demand_A, 1);
                                        #endregion
                                    }
                                    else
                                    {
                                        // MultiT and TransV units use the same numerator without
                                        // the factor 3 in the divisor, so the example above gives
                                        // 4450/198 ≈ 22.47.
                                        M_Demand_A = ((M_Demand_IP * 1000 + M_Demand_STD_kW) * M_Demand_stdPrpt -
                                            (M_Demand_Fan_kW + M_Demand_STD_kW)) / (M_Demand_PowFctr * M_Demand_Voltage *
                                            (1 + M_Demand_CTV));
                                        #region **********
                                        // These types use ToRoundDownFive instead of ToRoundDown.
                                        M_Demand_A = NewVRF.Utils.ToRoundDownFive(M_Demand_A, 1);
                                        #endregion
                                    }

                                    // Stores the value as text with exactly one decimal, so the
                                    // table prints it exactly as formatted here.
                                    switch (t1)
                                    {
                                        case 0: //２－１　冷房定格
                                            dr2["DRM2_50C"] = M_Demand_A.ToString("0.0");
                                            break;
                                        case 1: //２－２　暖房定格
                                            dr2["DRM2_50H"] = M_Demand_A.ToString("0.0");
                                            break;
                                        case 2: //３－１　冷房定格 75％
                                            dr2["DRM2_75C"] = M_Demand_A.ToString("0.0");
                                            break;
                                        case 3: //３－２　暖房定格 75％
                                            dr2["DRM2_75H"] = M_Demand_A.ToString("0.0");
                                            break;
                                    }
                                }
                                // The row is added only after all four passes have filled their
                                // columns.
                                dt2.Rows.Add(dr2);
                            }
                        }
                        break;
                }
                // Progress advances once for each outdoor row in the view, whether or not a row
                // was added.
                IncreasePGB();
            }
            return dt2;
        }

        /// <summary>
        /// Defines the demand row schema. The four DRM2 columns are strings because they hold text
        /// already formatted to one decimal.
        /// </summary>
        private DataTable Make_DemandReport_DataTable()
        {
            //  Make_DataTable_Def
            DataTable dt2 = new DataTable()
            {
                Columns = { { "Outdr_Index", typeof(int) }, 
                            { "Outdr_UName", typeof(string) }, 
                            { "Outdr_Comment", typeof(string) }, 
                            { "Outdr_Model", typeof(int) },
                            { "xModelName", typeof(string) }, 
                            { "DRM2_50C", typeof(string) }, 
                            { "DRM2_50H", typeof(string) }, 
                            { "DRM2_75C", typeof(string) }, 
                            { "DRM2_75H", typeof(string) }, 
                        }
            };
            return dt2;
        }
        #endregion

        #region ネットワーク設定
        /// <summary>
        /// Returns the network detail rows of all available series merged into one table, with
        /// display names added. Through pdt_Network it also hands back the network list, with its
        /// network and controller names filled in.
        /// </summary>
        private DataTable Make_NetworkData(out DataTable pdt_Network)
        {
            //****************************
            //Make_NetworkData
            NewVRF.Modure.DataAccessIF_Class dif = new NewVRF.Modure.DataAccessIF_Class();
            DataTable networkData = null;

            // The network list is read with database kind 0 selected.
            gi_CrntMdb = CM.ChangeConnectMDB(0);
            // Both arguments are passed as empty or zero; what that selects is up to
            // Get_NetworkData.
            pdt_Network = dif.Get_NetworkData("", 0);
            // Two display columns are added to the returned network table, so the caller receives
            // them as well.
            pdt_Network.Columns.Add("xNetW_Name", typeof(string));
            pdt_Network.Columns.Add("xCntrllr_Name", typeof(string));
            for (int f = 0; f < pdt_Network.Rows.Count; f++)
            {
                string site = pdt_Network.Rows[f]["Series"].ToString();

                int mdbKind = CM.Get_MDBKindFromSeries(site);
                // Each network row switches the connection to its own series' database before the
                // converter model is looked up.
                gi_CrntMdb = CM.ChangeConnectMDB(mdbKind);

                // The network name is a looked-up label followed directly by the extension number.
                pdt_Network.Rows[f]["xNetW_Name"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(201) +
                    pdt_Network.Rows[f]["NetW_ExtnNo"].ToString();
                pdt_Network.Rows[f]["xCntrllr_Name"] = DA.Get_NetworkConvertor_Model(site, 
                    pdt_Network.Rows[f]["CntrllrID"].ToString());
            }

            // Only series whose Avlflg is "1" contribute detail rows.
            for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
            {
                if (g_wdtSeries.Rows[j]["Avlflg"].ToString() == "1")
                {
                    string series = g_wdtSeries.Rows[j]["Series"].ToString();

                    // The detail query runs on database kind 0, and model names are then resolved
                    // on the series' own database.
                    gi_CrntMdb = CM.ChangeConnectMDB(0);
                    DataTable dt = dif.Get_D_Network_NettworkDetail(series);
                    dt.Columns.Add("xSeries_Name", typeof(string));
                    dt.Columns.Add("xOutdr_Model", typeof(string));
                    dt.Columns.Add("xINDR_Model", typeof(string));

                    int mdbKind = CM.Get_MDBKindFromSeries(series);
                    gi_CrntMdb = CM.ChangeConnectMDB(mdbKind);
                    // Tracks the NetW_Index of the previous row. Because it starts at 0, a first
                    // row whose index is 0 counts as a repeat.
                    int netwPrv_Inx = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int drm_NetIndex = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["NetW_Index"].ToString());

                        // Slim rows always show their series and outdoor model. Other series show
                        // them only on the first row of each run of equal NetW_Index values.
                        if (series == NewVRF.enm_Series.Slim.ToString())
                        {
                            dt.Rows[i]["xSeries_Name"] = dt.Rows[i]["Series"].ToString();
                            dt.Rows[i]["xOutdr_Model"] = DA.Get_Outdoor_ModelName(dt.Rows[i]["Outdr_Model"].ToString());
                        }
                        else if (drm_NetIndex == netwPrv_Inx)
                        {
                            // For a repeated network index, the series name, unit name and outdoor
                            // model are blanked, so only the first row of a run shows them. This
                            // compares adjacent rows only, so it depends on the query's row order.
                            dt.Rows[i]["xSeries_Name"] = "";
                            dt.Rows[i]["Outdr_UName"] = "";
                            dt.Rows[i]["xOutdr_Model"] = "";
                        }
                        else
                        {
                            dt.Rows[i]["xSeries_Name"] = dt.Rows[i]["Series"].ToString();
                            dt.Rows[i]["xOutdr_Model"] = DA.Get_Outdoor_ModelName(dt.Rows[i]["Outdr_Model"].ToString());
                        }
                        // Every row gets its indoor model name, whether or not it was blanked.
                        dt.Rows[i]["xINDR_Model"] = DA.Get_IndoorModelName(dt.Rows[i]["INDR_Model"].ToString());
                        netwPrv_Inx = drm_NetIndex;
                    }

                    // The first contributing series is copied whole, which also gives the merged
                    // table its schema.
                    if (networkData == null)
                    {
                        networkData = dt.Copy();
                    }
                    else
                    {
                        foreach (DataRow dr2 in dt.Rows)
                        {
                            DataRow dr = networkData.NewRow();
                            // Later series are appended by copying ItemArray, which requires their
                            // column layout to match the first table's.
                            dr.ItemArray = dr2.ItemArray;
                            networkData.Rows.Add(dr);
                        }
                    }
                }
            }

            // If no series is available, this returns null while pdt_Network is still filled.
            return networkData;

        }

        #endregion

        #region AHU 資材リスト     
        /// <summary>
        /// Returns a copy of the material list in which, for each series, the rows of one indoor
        /// unit model are replaced by rows for its component parts, each with its own quantity.
        /// </summary>
        private DataTable Separate_AHU()
        {
            // Works on a copy, so the shared material table is not changed.
            DataTable mdt = g_wdtMaterial.Copy();

            NewVRF.Modure.DataAccessIF_Class dif = new NewVRF.Modure.DataAccessIF_Class();

            //Primary Key 解除
            mdt.PrimaryKey = null;
            // The primary key and the unique and non-null rules are lifted so that part rows can
            // repeat Series, Material_Kind and UnitCD values.
            mdt.Columns["Series"].AllowDBNull = true;
            mdt.Columns["Series"].Unique = false;
            mdt.Columns["Material_Kind"].AllowDBNull = true;
            mdt.Columns["Material_Kind"].Unique = false;
            mdt.Columns["UnitCD"].AllowDBNull = true;
            mdt.Columns["UnitCD"].Unique = false;

            DataRow dr2 = null;
            // Every series row is processed here, with no Avlflg check.
            for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
            {
                int mdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[j]["Series"].ToString());
                // Switches the connection so that this series' indoor specs are read.
                CM.ChangeConnectMDB(mdbKind);

                string pry_Seri = g_wdtSeries.Rows[j]["Series"].ToString();
                string pry_Model = "";

                //*******************************
                DataTable dt1 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpecs(pry_Seri,
                    30005.ToString());
                // Only the first returned spec row's INDR_Model is used. With no row, the model
                // stays empty and the series is skipped.
                if (dt1.Rows.Count > 0)
                {
                    pry_Model = dt1.Rows[0]["INDR_Model"].ToString();
                }

                if (pry_Model != "")
                {
                    dr2 = mdt.NewRow();
                    // Finds every material row whose UnitCD is this model.
                    DataRow[] drAr = mdt.Select(string.Format("UnitCD = {0}", NewVRF.Utils.StringAdd(pry_Model)));
                    if (drAr.Length > 0)
                    {
                        // The first match becomes the template for the part rows. With no match,
                        // dr2 stays a fresh row carrying only column defaults.
                        dr2.ItemArray = drAr[0].ItemArray;
                        for (int k = 0; k < drAr.Length; k++)
                        {
                            // All matching unit rows are removed, so the unit appears only through
                            // its parts.
                            mdt.Rows.Remove(drAr[k]);
                        }
                    }

                    // Each detail row of the model becomes a new material row copied from the
                    // template.
                    DataTable dt2 = dif.Get_T_MaterialDetail(pry_Seri, (int)enmMaterial.Material_Class.INDR,
                        pry_Model);                                                         //資材マスター
                    foreach (DataRow dr3 in dt2.Rows)
                    {
                        DataRow dr = mdt.NewRow();
                        dr.ItemArray = dr2.ItemArray;

                        //********************************
                        dr["UnitCD"] = dr3["ModelCD"].ToString();
                        // UnitCD and ModelCD both take the part's ModelCD, and Quantity comes from
                        // the detail row. All other columns keep the template values.
                        dr["ModelCD"] = dr3["ModelCD"].ToString();
                        dr["Quantity"] = dr3["Quantity"].ToString();
                        mdt.Rows.Add(dr);
                    }
                }
            }

            // Rows are added at the end, so part rows follow the remaining original rows.
            return mdt;
        }
        #endregion

        #region 配管・配線工事図 Create output
        /// <summary>
        /// Writes DXF piping and wiring drawings into ps_Path for each outdoor group of the RAC,
        /// Slim and Mulch series.
        /// </summary>
        private void Output_DXF_PipingWiring(string ps_Path)
        {
            //出力項目メインフラグ
            if (this.isOutputItem(enm_OutputItem.DXFMain_PipingWiring) == false)
            {
                // Nothing is written unless the main piping-and-wiring output flag is set.
                return;
            }
            // The sub flag must also be set; both checks must pass.
            if (this.isOutputItem(enm_OutputItem.DXFSub_PipingWiring) == false)
            {
                return;
            }

            for (int j = 0; j < g_wdtSeries.Rows.Count; j++)
            {
                // Series other than RAC, Slim and Mulch are skipped before the availability check.
                if (g_wdtSeries.Rows[j]["Series"].ToString() != NewVRF.enm_Series.RAC.ToString() &&
                    g_wdtSeries.Rows[j]["Series"].ToString() != NewVRF.enm_Series.Slim.ToString() &&
                    g_wdtSeries.Rows[j]["Series"].ToString() != NewVRF.enm_Series.Mulch.ToString())
                {
                    continue;
                }

                // Only series whose Avlflg is "1" are drawn, and the connection is switched to
                // that series' database first.
                if (g_wdtSeries.Rows[j]["Avlflg"].ToString() == "1")
                {
                    int mdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[j]["Series"].ToString());
                    gi_CrntMdb = CM.ChangeConnectMDB(mdbKind);

                    // The group table is fetched again on each series pass, and its rows are then
                    // filtered to the current series.
                    foreach (DataRow dr in NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXFGroup(0).Rows)
                    {
                        // The shared line list is cleared before each group row, so entries never
                        // carry over from one outdoor unit to the next.
                        g_RCLnList.Clear();
                        IncreasePGB();
                        string idx = dr["Outdr_Index"].ToString();
                        string series = dr["Series"].ToString();
                        if (g_wdtSeries.Rows[j]["Series"].ToString() == series)
                        {
                            // An outdoor unit is drawn only when its status is 0.
                            if (DA.Get_Outdoor_Status(idx, series) == 0)
                            {
                                //**********************************
                                //**********************************
                                //RAC, Slim
                                if (series == NewVRF.enm_Series.RAC.ToString())
                                {
                                    //PipingLine
                                    Copy_DXF2DXFNew_Piping(series, idx);
                                    // For RAC, the piping, transmission and power parts are copied
                                    // in that order, and only then are duplicate lines reset and
                                    // the drawing printed.
                                    IncreasePGB();

                                    Copy_DXF2DXFNew_transmission(series, idx);
                                    IncreasePGB();

                                    Copy_DXF2DXFNew_Power(series, idx);
                                    IncreasePGB();

                                    // Runs after all copies and before printing, so the printed
                                    // drawing uses the reset lines.
                                    Reset_RC_Line_Daburi(series);

                                    //Outdoor Piping Subline
                                    Print_DXF_PipingWiring(ps_Path, idx, series);

                                    //************
                                    //Power Wiring
                                    #region ---Power---

                                    //ヘッダーから、ジョイント数を算出する
                                    DXF_PowerLine_Class dxfPower = new DXF_PowerLine_Class();

                                    //データ初期化
                                    dxfPower.Inittialize_ClassData(series, idx);

                                    #region 指定外結線＿index0
                                    // The power line object is initialised for this series and
                                    // unit before the power lines are drawn.
                                    make_Power_ExpLine(dxfPower);
                                    IncreasePGB();
                                    #endregion
                                    #endregion
                                }
                                else if (series == NewVRF.enm_Series.Slim.ToString())
                                {
                                    //PipingLine
                                    Copy_DXF2DXFNew_Piping(series, idx);
                                    IncreasePGB();

                                    // Slim copies transmission and power together in one step,
                                    // after the piping.
                                    Copy_DXF2DXFNew_TransPower_SN(series, idx);
                                    IncreasePGB();

                                    Reset_RC_Line_Daburi(series);

                                    //Outdoor Piping Subline
                                    Print_DXF_PipingWiring(ps_Path, idx, series);
                                    IncreasePGB();
                                }
                                else if (series == NewVRF.enm_Series.Mulch.ToString())
                                {
                                    //Slim ML -Piping-------------------------------
                                    //Outdoor Piping Parts
                                    int isSml = Copy_DXF2DXFNew_TransPower_ML(series, idx);
                                    // For Mulch, the transmission and power copy comes first
                                    // because its return value selects the piping routine.
                                    IncreasePGB();

                                    //Outdoor Piping Subline
                                    if (isSml == 2)
                                    {
                                        // A return value of 2 selects the SmlML piping copy; any
                                        // other value selects the ML piping copy.
                                        Copy_DXF2DXFNew_Piping_SmlML(series, idx);
                                    }
                                    else
                                    {
                                        Copy_DXF2DXFNew_Piping_ML(series, idx);
                                    }

                                    IncreasePGB();

                                    // As for the other series, duplicate lines are reset after the
                                    // copies and before printing.
                                    Reset_RC_Line_Daburi(series);

                                    //Outdoor Piping Subline
                                    Print_DXF_PipingWiring(ps_Path, idx, series);
                                    IncreasePGB();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }

}
