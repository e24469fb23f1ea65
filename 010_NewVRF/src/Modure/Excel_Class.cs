/*
 * Converts project data between Excel workbooks and DataTables, reading and writing the workbooks
 * with ClosedXML, for the series held in Utils._Series. Each import walks one named sheet from row
 * 2 (row 3 for AHU). It stops at the first row whose column 1 serial converts to zero or less,
 * skips rows whose key type or capacity cells convert to zero, and numbers kept rows -1, -2, ...
 * from local counters. Export copies a base workbook to a path the user chooses, fills list sheets
 * and header rows while switching the series and database connection per sheet, then restores
 * both. Export_ProjectData then writes the rows passed in through the Dttbl_ setters.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using static NewVRF.ClsSTC_GLB.STC_GLB;
using static NewVRF.Utils;

namespace NewVRF.Modure
{
    /// <summary>
    /// State is kept per instance: the counters, the progress form and the project tables persist
    /// between calls. Each import resets only its own pair of counters before it reads, so LineNos
    /// and ReadNos describe the most recent import that uses that pair.
    /// </summary>
    public class Excel_Class
    {
        /// <summary>
        /// CM switches the database connection and supplies limits. DIF builds the lookup lists
        /// written to the list sheets. UC converts values between sheet units and the standard
        /// units kept in the tables, in both directions.
        /// </summary>
        private CommonModule CM = new CommonModule();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();
        private UnitConversion UC = new UnitConversion();

        /// <summary>
        /// The field starts null, and each public entry point replaces it and then closes and
        /// disposes it at the end. The private import and export helpers only call IncreasePGB on
        /// it, so they depend on an entry point having created it first.
        /// </summary>
        private Forms.ProgressBar_Form g_PGBfrm;

        #region Import
        #region GetData
        /// <summary>
        /// Shared by Import_VRF_Indoor, Import_Multi, Import_Single and Import_AHU. LineNos counts
        /// the visited rows with a positive serial, and ReadNos counts the rows turned into table
        /// rows. For example, serials in rows 2 to 6, a zero type in row 4 and a serial converting
        /// to 0 in row 7 give LineNos 5 and ReadNos 4. Import_AHU resets only gi_LineNos, so
        /// gi_readNos then adds its rows to whatever count an earlier import left.
        /// </summary>
        private int gi_LineNos = 0;
        public int LineNos { get { return gi_LineNos; } }
        private int gi_readNos = 0;
        public int ReadNos { get { return gi_readNos; } }

        /// <summary>
        /// Counters for the DX kit indoor sheet. They are reset at the start of
        /// Import_VRF_DxKit_Indoor even when Is_Dx_Kit_Export(false) is false, so they read 0 when
        /// that sheet is not imported. ReadNos counts only rows where cooling or heating capacity
        /// is nonzero.
        /// </summary>
        private int gi_LineNos_DxKIn = 0;
        public int LineNos_DxKIn { get { return gi_LineNos_DxKIn; } }
        private int gi_readNos_DxKIn = 0;
        public int ReadNos_DxKIn { get { return gi_readNos_DxKIn; } }

        /// <summary>
        /// Same pair for the DX kit OAU sheet, handled by Import_VRF_DxKit_Outdoor. There the
        /// capacities are checked in columns 6 and 11 instead of 6 and 9.
        /// </summary>
        private int gi_LineNos_DxKOut = 0;
        public int LineNos_DxKOut { get { return gi_LineNos_DxKOut; } }
        private int gi_readNos_DxKOut = 0;
        public int ReadNos_DxKOut { get { return gi_readNos_DxKOut; } }

        /// <summary>
        /// Outdoor sheet counters, used only by Import_VRF_Outdoor. A row counts as read when its
        /// column 5 type code converts to a nonzero value.
        /// </summary>
        private int gi_LineNos_OtDr = 0;
        public int Outdoor_LineNos { get { return gi_LineNos_OtDr; } }
        private int gi_readNos_OtDr = 0;
        public int Outdoor_ReadNos { get { return gi_readNos_OtDr; } }
        #endregion

        /// <summary>
        /// These tables are set from outside through the Dttbl_ setters and read by
        /// Export_ProjectData. Import_VRF_Excel also uses gdt_DXK_CnctUnt as the schema for the
        /// connected-unit table, so it must be set before that import, or Clone is called on null.
        /// </summary>
        private DataTable gdt_Indoor;
        private DataTable gdt_DXKit_In;
        private DataTable gdt_DXKit_Out;
        private DataTable gdt_DXK_CnctUnt;
        private DataTable gdt_Outdoor;
        private DataTable gdt_Single;
        private DataTable gdt_Multi;

        /// <summary>
        /// Imports the VRF workbook in a fixed order: the indoor sheet, then an empty
        /// connected-unit table, then DX kit indoor, DX kit OAU and the outdoor sheet. Each reader
        /// catches its own errors, shows them and returns an empty table, so one failing sheet
        /// leaves the other results intact. The indoor table is returned, and the others come back
        /// through the out parameters.
        /// </summary>
        public DataTable Import_VRF_Excel(string ps_excel,
            out DataTable pdt_OutDr, out DataTable pdt_DxKIn, out DataTable pdt_DXKOut, out DataTable pdt_DXKCnctUnit)
        {
            // The progress form stays on top for the whole import. All the readers below advance
            // it, and it is closed and disposed only after the last one returns.
            g_PGBfrm = new Forms.ProgressBar_Form();
            g_PGBfrm.Title = mgo_Dba.Get_Language(2293) + mgo_Dba.Get_Language(98);
            g_PGBfrm.TopMost = true;
            g_PGBfrm.Show();

            DataTable pdt_Indr = Import_VRF_Indoor(ps_excel);

            // Clone copies the columns of the table set by Dttbl_DxKitCnctUnt but none of its
            // rows, so the result holds only the imported connected units. DxInOut is added to
            // record which DX sheet each row came from. The source table must not already have a
            // column with that name, or Add throws.
            pdt_DXKCnctUnit = gdt_DXK_CnctUnt.Clone();
            pdt_DXKCnctUnit.Columns.Add("DxInOut", typeof(int));

            // Both DX readers append to the same connected-unit table. Their INDR_Index values
            // come from separate counters that each start at -1, so the first DX indoor row and
            // the first DX OAU row both get -1. Only DxInOut tells them apart: 0 for indoor and 1
            // for OAU.
            pdt_DxKIn = Import_VRF_DxKit_Indoor(ps_excel, ref pdt_DXKCnctUnit);
            pdt_DXKOut = Import_VRF_DxKit_Outdoor(ps_excel, ref pdt_DXKCnctUnit);
            pdt_OutDr = Import_VRF_Outdoor(ps_excel);

            g_PGBfrm.Close();
            g_PGBfrm.Dispose();

            return pdt_Indr;
        }
        /// <summary>
        /// 데이터 테이블 설정
        /// </summary>
        public DataTable Dttbl_Indoor { set { gdt_Indoor = value; } }
        /// <summary>
        /// Write-only setters that store references to the caller's tables; nothing is copied, so
        /// Export_ProjectData sees the tables as they are when it runs. A V2 export reads the
        /// indoor, outdoor and both DX tables; ML reads the multi table and SN the single table.
        /// </summary>
        public DataTable Dttbl_Outdoor { set { gdt_Outdoor = value; } }

        public DataTable Dttbl_DxKitIn { set { gdt_DXKit_In = value; } }
        public DataTable Dttbl_DxKitOut { set { gdt_DXKit_Out = value; } }
        /// <summary>
        /// This table is used in two ways. Its columns shape the connected-unit table built by
        /// Import_VRF_Excel, and its rows are searched by INDR_Index and Series when DX kit rows
        /// are exported.
        /// </summary>
        public DataTable Dttbl_DxKitCnctUnt { set { gdt_DXK_CnctUnt = value; } }

        public DataTable Dttbl_Single { set { gdt_Single = value; } }
        public DataTable Dttbl_Multi { set { gdt_Multi = value; } }

        /// <summary>
        /// 데이터 테이블 불러오기
        /// </summary>
        public DataTable Import_ML_Excel(string ps_excel)
        {
            // Wraps Import_Multi in its own progress form. Import_Multi resets and fills LineNos
            // and ReadNos, which the caller can read after this returns.
            g_PGBfrm = new Forms.ProgressBar_Form();
            g_PGBfrm.Title = mgo_Dba.Get_Language(2293) + mgo_Dba.Get_Language(98);
            g_PGBfrm.TopMost = true;
            g_PGBfrm.Show();

            DataTable pdt_Indr = Import_Multi(ps_excel);
            g_PGBfrm.Close();
            g_PGBfrm.Dispose();

            return pdt_Indr;
        }

        public DataTable Import_SN_Excel(string ps_excel)
        {
            // Same wrapper for Import_Single on the single-unit sheet; LineNos and ReadNos report
            // its row counts.
            g_PGBfrm = new Forms.ProgressBar_Form();
            g_PGBfrm.Title = mgo_Dba.Get_Language(2293) + mgo_Dba.Get_Language(98);
            g_PGBfrm.TopMost = true;
            g_PGBfrm.Show();

            DataTable pdt_Indr = Import_Single(ps_excel);

            g_PGBfrm.Close();
            g_PGBfrm.Dispose();

            return pdt_Indr;
        }

        /// <summary>
        /// Reads the indoor sheet into a table shaped by Make_Indoor_DgvData for the current
        /// series. Any exception, whether from opening the file or from a single row, is shown in a
        /// message box and leaves the table empty with its columns kept. A failed read and an empty
        /// sheet therefore both return zero rows, but LineNos keeps the rows visited before the
        /// failure.
        /// </summary>
        private DataTable Import_VRF_Indoor(string ps_excel)
        {
            DataTable pdt_Indoor = Make_Indoor_DgvData();

            // A local counter that is decremented before each kept row, so rows get INDR_Index -1,
            // -2, -3 in sheet order. It is separate from the RfgSysNo column, which is read from
            // column 23.
            int RfgSysNo = 0;
            gi_LineNos = 0;
            gi_readNos = 0;
            try
            {
                using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                {
                    // FM projects read the FM_Indoor sheet (gs_sheets[2]); every other series
                    // reads VRF_Indoor (gs_sheets[0]).
                    string sheetName = gs_sheets[0];
                    if (Utils._Series == enm_Series.FM.ToString()) sheetName = gs_sheets[2];
                    IXLWorksheet sheet = workBook.Worksheet(sheetName);

                    g_PGBfrm.IncreasePGB();
                    int r = 2;
                    // An open-ended loop over the data rows. It ends only at the first row whose
                    // column 1 formatted text converts to zero or less, so rows below that row are
                    // never read, even if they hold data.
                    for (r = 2; ; r++)
                    {
                        int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).GetFormattedString());
                        if (SerNo <= 0) break;
                        try
                        {
                            g_PGBfrm.IncreasePGB();
                            gi_LineNos++;
                            // A row whose indoor type code in column 5 converts to zero is counted
                            // in LineNos but not read. RfgSysNo is not decremented for such a row,
                            // so the negative indexes stay consecutive.
                            if (STC_GLB.Cnvrt_int(0, sheet.Cell(r, 5).GetFormattedString()) == 0) continue;
                            gi_readNos++;
                            g_PGBfrm.IncreasePGB();
                            RfgSysNo--;
                            DataRow drAdd = pdt_Indoor.NewRow();
                            drAdd["INDR_Index"] = RfgSysNo;
                            drAdd["Series"] = Utils._Series;
                            drAdd["SerNo"] = SerNo;
                            drAdd["INDR_UName"] = sheet.Cell(r, 2).Value.ToString();
                            drAdd["INDR_Comment"] = sheet.Cell(r, 3).Value.ToString();
                            // Type and model are read as codes from columns 5 and 10, and the
                            // airflow level code from column 12. Export_PrjData_Indoor writes the
                            // type name to column 4, the model name to column 8 and the level
                            // label to column 11.
                            drAdd["INDR_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 5).GetFormattedString());
                            drAdd["INDR_Model"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 10).GetFormattedString());
                            drAdd["Level_ID"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 12).GetFormattedString());

                            // A condition or capacity cell is stored as a number when Isnumeric
                            // accepts its text, and as an empty string otherwise. A blank or text
                            // cell therefore reaches the table as "" rather than 0. Columns 19 and
                            // 20 are not read.
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 13).Value.ToString()))
                                drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 13).Value.ToString());
                            else drAdd["xTmp_C"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 14).Value.ToString()))
                                drAdd["xRH_TmH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 14).Value.ToString());
                            else drAdd["xRH_TmH"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 15).Value.ToString()))
                                drAdd["xRqTC"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 15).Value.ToString());
                            else drAdd["xRqTC"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 16).Value.ToString()))
                                drAdd["xRqSC"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 16).Value.ToString());
                            else drAdd["xRqSC"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 17).Value.ToString()))
                                drAdd["xTempH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 17).Value.ToString());
                            else drAdd["xTempH"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 18).Value.ToString()))
                                drAdd["xRqHC"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 18).Value.ToString());
                            else drAdd["xRqHC"] = "";

                            if (STC_GLB.Isnumeric(sheet.Cell(r, 21).Value.ToString()))
                                drAdd["xAirFlow"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 21).Value.ToString());
                            else drAdd["xAirFlow"] = "";
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 22).Value.ToString()))
                                drAdd["xPressure"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 22).Value.ToString());
                            else drAdd["xPressure"] = "";

                            // The RfgSysNo column takes the system number from column 23.
                            // INDR_Index above uses the local negative counter of the same name.
                            drAdd["RfgSysNo"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 23).Value.ToString());
                            // RC1_Type is read as a code from column 25, one column to the right
                            // of column 24, where Export_PrjData_Indoor writes the RC display
                            // name.
                            drAdd["RC1_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 25).GetFormattedString());

                            // Every imported VRF indoor row gets MA_Flag 0 and AddFlg and ModFlg
                            // 1. Import_AHU sets the opposite values for its rows.
                            drAdd["MA_Flag"] = 0;
                            drAdd["AddFlg"] = 1;
                            drAdd["ModFlg"] = 1;
                            pdt_Indoor.Rows.Add(drAdd);

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            throw;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The message box is the only report of the failure. Clear removes the rows but
                // keeps the columns, so the caller still gets a table with the expected schema.
                MessageBox.Show(ex.Message);
                pdt_Indoor.Clear();
            }

            return pdt_Indoor;
        }
        /// <summary>
        /// Reads the outdoor sheet into a table shaped by Make_Outdoor_DgvData. Unlike the indoor
        /// reader there is no per-row catch, so a row error goes straight to the outer handler,
        /// which shows it and returns the table emptied.
        /// </summary>
        private DataTable Import_VRF_Outdoor(string ps_excel)
        {
            DataTable pdt_Outdoor = Make_Outdoor_DgvData();

            int RfgSysNo = 0;
            gi_LineNos_OtDr = 0;
            gi_readNos_OtDr = 0;
            try
            {
                using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                {
                    // FM projects read FM_Outdoor (gs_sheets[3]); others read VRF_Outdoor
                    // (gs_sheets[1]).
                    string sheetName = gs_sheets[1];
                    if (Utils._Series == enm_Series.FM.ToString()) sheetName = gs_sheets[3];
                    IXLWorksheet sheet = workBook.Worksheet(sheetName);

                    g_PGBfrm.IncreasePGB();
                    int r = 2;
                    for (r = 2; ; r++)
                    {
                        int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).GetFormattedString());
                        if (SerNo <= 0) break;
                        g_PGBfrm.IncreasePGB();
                        gi_LineNos_OtDr++;
                        // A row whose outdoor type in column 5 converts to zero is skipped after
                        // being counted in Outdoor_LineNos.
                        if (STC_GLB.Cnvrt_int(0, sheet.Cell(r, 5).GetFormattedString()) == 0) continue;
                        gi_readNos_OtDr++;
                        RfgSysNo--;
                        DataRow drAdd = pdt_Outdoor.NewRow();
                        drAdd["Outdr_Index"] = RfgSysNo;
                        drAdd["Series"] = Utils._Series;
                        // Series and refrigerant come from the current Utils settings, not from
                        // the sheet, so every row takes the values active when the import runs.
                        drAdd["Refrigerant"] = Utils._Refrigerant;
                        drAdd["SerNo"] = SerNo;
                        drAdd["Outdr_UName"] = sheet.Cell(r, 2).Value.ToString();
                        drAdd["Outdr_Comment"] = sheet.Cell(r, 3).Value.ToString();
                        drAdd["Outdr_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 5).GetFormattedString());
                        drAdd["Outdr_Model"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 10).GetFormattedString());

                        // Connect is converted from column 11. The two temperatures in columns 12
                        // and 13 are stored as a number or as an empty string, like the other
                        // numeric fields.
                        drAdd["Connect"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 11).Value.ToString());
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 12).Value.ToString()))
                            drAdd["xTemp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 12).Value.ToString());
                        else drAdd["xTemp_C"] = "";
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 13).Value.ToString()))
                            drAdd["xTemp_H"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 13).Value.ToString());
                        else drAdd["xTemp_H"] = "";
                        // Pipe length and height difference are copied as raw cell text with no
                        // numeric check. Export_PrjData_Outdoor writes them back as raw text to
                        // columns 14 and 17.
                        drAdd["xActPLength"] = sheet.Cell(r, 14).Value.ToString();
                        // Position is read from column 16 and defaults to 1 when that cell is not
                        // numeric. Export_PrjData_Outdoor writes the position label to column 15.
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 16).Value.ToString()))
                            drAdd["Position"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 16).GetFormattedString());
                        else drAdd["Position"] = 1;
                        drAdd["xHeightDiff"] = sheet.Cell(r, 17).Value.ToString();
                        drAdd["RfgSysNo"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 18).Value.ToString());

                        // Partial-load values come from columns 19 and 20. IsitOK_Partial blanks
                        // any entry that is not numeric or is outside its limits, and returns true
                        // if at least one survives. For example, "50" and "abc", with 50 inside
                        // the first limits, give PercialFlg 1, Parcial_C 50 and Parcial_H DBNull.
                        drAdd["PercialFlg"] = 0;
                        string[] strPartial = { "", "" };
                        strPartial[0] = sheet.Cell(r, 19).Value.ToString();
                        strPartial[1] = sheet.Cell(r, 20).Value.ToString();
                        if (IsitOK_Partial(ref strPartial))
                        {
                            drAdd["PercialFlg"] = 1;
                            if (strPartial[0] == "") drAdd["Parcial_C"] = DBNull.Value;
                            else drAdd["Parcial_C"] = STC_GLB.Cnvrt_int(0, strPartial[0]);
                            if (strPartial[1] == "") drAdd["Parcial_H"] = DBNull.Value;
                            else drAdd["Parcial_H"] = STC_GLB.Cnvrt_int(0, strPartial[1]);
                        }
                        else
                        {
                            // When neither value is usable the flag is 0 and both values are
                            // DBNull, so Export_PrjData_Outdoor does not write columns 19 and 20
                            // for the row.
                            drAdd["PercialFlg"] = 0;
                            drAdd["Parcial_C"] = DBNull.Value;
                            drAdd["Parcial_H"] = DBNull.Value;
                        }

                        drAdd["MA_Flag"] = 0;
                        drAdd["AddFlg"] = 1;
                        drAdd["ModFlg"] = 1;
                        // WiredAuto is set to 1 only on outdoor rows; none of the indoor readers
                        // assign it.
                        drAdd["WiredAuto"] = 1;

                        pdt_Outdoor.Rows.Add(drAdd);
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Outdoor.Clear();
            }

            return pdt_Outdoor;
        }

        /// <summary>
        /// Reads the DX kit indoor sheet into an indoor-shaped table and appends one connected-unit
        /// row to pdt_DXKCnctUnit for each kept row. It reads nothing, and returns an empty table,
        /// unless Is_Dx_Kit_Export(false) reports DX availability. CHFlag records which capacities
        /// were given, and the fields for the missing side are stored as empty strings.
        /// </summary>
        private DataTable Import_VRF_DxKit_Indoor(string ps_excel, ref DataTable pdt_DXKCnctUnit)
        {
            DataTable pdt_Indoor = Make_Indoor_DgvData();

            int RfgSysNo = 0;
            int CHFlag = 0;
            gi_LineNos_DxKIn = 0;
            gi_readNos_DxKIn = 0;

            try
            {
                if (Is_Dx_Kit_Export(false))
                {
                    using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                    {
                        // This sheet has no FM variant; gs_sheets[6] is read whatever the series.
                        string sheetName = gs_sheets[6];
                        IXLWorksheet sheet = workBook.Worksheet(sheetName);
                        // The header in cell G1 decides how column 7 is read. When it contains
                        // "C_WBT", column 7 holds a wet-bulb value and column 8 its companion
                        // value, and the two are turned into a dry-bulb temperature.
                        // set_DxKit_IndoorSheet_Header writes this cell as "C_" plus a unit label
                        // taken from preferences, so the preference active at export time controls
                        // the import.
                        string strHeader = sheet.Cell(1, 7).Value.ToString();
                        bool b_wdt = is_Include_WDT(strHeader);

                        g_PGBfrm.IncreasePGB();
                        int r = 2;
                        for (r = 2; ; r++)
                        {
                            // CHFlag is reset for each row. Zero cooling capacity (column 6) sets
                            // 2. Zero heating capacity (column 9) then sets 1, or -1 if cooling
                            // was also zero. For example, 12 and 0 give 1, 0 and 8 give 2, 12 and
                            // 8 give 0, and 0 and 0 give -1, which skips the row after LineNos has
                            // counted it.
                            CHFlag = 0;
                            int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).GetFormattedString());
                            if (SerNo <= 0) break;
                            try
                            {
                                g_PGBfrm.IncreasePGB();
                                gi_LineNos_DxKIn++;
                                double xRqTC = 0;
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 6).Value.ToString()))
                                    xRqTC = STC_GLB.Cnvrt_Double(sheet.Cell(r, 6).Value.ToString());
                                if (xRqTC == 0) CHFlag = 2;
                                double Rq_HC = 0;
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 9).Value.ToString()))
                                    Rq_HC = STC_GLB.Cnvrt_Double(sheet.Cell(r, 9).Value.ToString());
                                if (Rq_HC == 0)
                                {
                                    if (CHFlag == 2) CHFlag = -1;
                                    else CHFlag = 1;
                                }
                                if (CHFlag == -1) continue;
                                gi_readNos_DxKIn++;
                                g_PGBfrm.IncreasePGB();
                                RfgSysNo--;
                                DataRow drAdd = pdt_Indoor.NewRow();
                                drAdd["INDR_Index"] = RfgSysNo;
                                drAdd["Series"] = Utils._Series;
                                drAdd["SerNo"] = SerNo;
                                drAdd["INDR_UName"] = sheet.Cell(r, 2).Value.ToString();
                                drAdd["INDR_Comment"] = sheet.Cell(r, 3).Value.ToString();
                                drAdd["CUnt_Model"] = sheet.Cell(r, 5).Value.ToString();
                                // CHFlag 2 means there is no cooling capacity, so the cooling
                                // capacity and both cooling condition fields are blanked.
                                if (CHFlag == 2)
                                {
                                    drAdd["xRqTC"] = "";
                                    drAdd["xTmp_C"] = "";
                                    drAdd["xRH_TmH"] = "";
                                }
                                else
                                {
                                    drAdd["xRqTC"] = xRqTC;
                                    // When column 7 is numeric its value is stored first. If the
                                    // header marks wet bulb and column 8 is numeric,
                                    // Convert_WBT2DBT replaces it with the dry-bulb result,
                                    // provided that result is numeric; if column 8 is not numeric,
                                    // the temperature is blanked. xRH_TmH is assigned only in the
                                    // blanking branches, so on the numeric path it keeps whatever
                                    // NewRow gave it.
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 7).Value.ToString()))
                                    {
                                        drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 7).Value.ToString());
                                        if (b_wdt)
                                        {
                                            if (STC_GLB.Isnumeric(sheet.Cell(r, 8).Value.ToString()))
                                            {
                                                string strDBT = Convert_WBT2DBT(sheet.Cell(r, 7).Value.ToString(), sheet.Cell(r, 8).Value.ToString());
                                                if (STC_GLB.Isnumeric(strDBT))
                                                {
                                                    drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(strDBT);
                                                }
                                            }
                                            else drAdd["xTmp_C"] = "";
                                        }
                                    }
                                    else
                                    {
                                        drAdd["xTmp_C"] = "";
                                        drAdd["xRH_TmH"] = "";
                                    }
                                }
                                // CHFlag 1 means there is no heating capacity, so the heating
                                // capacity and heating temperature are blanked. Otherwise the
                                // temperature comes from column 10.
                                if (CHFlag == 1)
                                {
                                    drAdd["xRqHC"] = "";
                                    drAdd["xTempH"] = "";
                                }
                                else
                                {
                                    drAdd["xRqHC"] = Rq_HC;
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 10).Value.ToString()))
                                        drAdd["xTempH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 10).Value.ToString());
                                    else drAdd["xTempH"] = "";
                                }
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 11).Value.ToString()))
                                    drAdd["xDXK_HtExchng"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 11).Value.ToString());
                                else drAdd["xDXK_HtExchng"] = "";
                                // The picture number is reduced to two choices: 2 stays 2, and
                                // anything else, such as 0, 3 or a blank, becomes 1. Both DX
                                // exporters apply the same rule when writing the number back.
                                int pictNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 12).Value.ToString());
                                if (pictNo != 2) pictNo = 1;
                                drAdd["CUnt_PictNo"] = pictNo;
                                drAdd["RfgSysNo"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 13).Value.ToString());

                                // The rated capacity in column 15 is converted to standard units
                                // by UC; a non-numeric cell gives DBNull.
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 15).Value.ToString()))
                                    drAdd["Rer_SC"] = UC.CnvertStdCapacity(sheet.Cell(r, 15).Value.ToString());
                                else drAdd["Rer_SC"] = DBNull.Value;

                                // The connected-unit row shares the kept row's negative index and
                                // is marked DxInOut 0. Import_DXK_CnctUnt fills its twelve values
                                // from columns 16 to 27.
                                DataRow contUnit = pdt_DXKCnctUnit.NewRow();
                                contUnit["INDR_Index"] = RfgSysNo;
                                contUnit["Series"] = Utils._Series;
                                contUnit["DxInOut"] = 0;
                                Import_DXK_CnctUnt(contUnit, r, sheet, 16);
                                pdt_DXKCnctUnit.Rows.Add(contUnit);

                                // RC1_Type is read as a code from fixed column 96, the same column
                                // Export_PrjData_DxKitIn writes the code to.
                                drAdd["RC1_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 96).GetFormattedString());

                                drAdd["CHFlag"] = CHFlag;
                                drAdd["MA_Flag"] = 0;
                                drAdd["AddFlg"] = 1;
                                drAdd["ModFlg"] = 1;
                                pdt_Indoor.Rows.Add(drAdd);

                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                throw;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Indoor.Clear();
            }

            return pdt_Indoor;
        }
        /// <summary>
        /// Reads the DX kit OAU sheet (gs_sheets[7]) the same way as the indoor DX reader, with
        /// three discharge columns added by Add_Column_DxKit and a shifted layout. Cooling capacity
        /// is in column 6 and heating in column 11, the wet-bulb header is in cell I1, and
        /// connected-unit values are in columns 19 to 30. Connected-unit rows are marked DxInOut 1.
        /// </summary>
        private DataTable Import_VRF_DxKit_Outdoor(string ps_excel, ref DataTable pdt_DXKCnctUnit)
        {
            DataTable pdt_Indoor = Make_Indoor_DgvData();
            Add_Column_DxKit(ref pdt_Indoor);

            int RfgSysNo = 0;
            int CHFlag = 0;
            gi_LineNos_DxKOut = 0;
            gi_readNos_DxKOut = 0;

            try
            {
                if (Is_Dx_Kit_Export(false))
                {
                    using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                    {
                        string sheetName = gs_sheets[7];
                        IXLWorksheet sheet = workBook.Worksheet(sheetName);
                        string strHeader = sheet.Cell(1, 9).Value.ToString();
                        bool b_wdt = is_Include_WDT(strHeader);

                        g_PGBfrm.IncreasePGB();
                        int r = 2;
                        for (r = 2; ; r++)
                        {
                            // CHFlag follows the DX indoor rule, with heating capacity read from
                            // column 11. When both capacities convert to zero the flag is -1 and
                            // the row is skipped.
                            CHFlag = 0;
                            int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).GetFormattedString());
                            if (SerNo <= 0) break;
                            try
                            {
                                g_PGBfrm.IncreasePGB();
                                gi_LineNos_DxKOut++;
                                double xRqTC = 0;
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 6).Value.ToString()))
                                    xRqTC = STC_GLB.Cnvrt_Double(sheet.Cell(r, 6).Value.ToString());
                                if (xRqTC == 0) CHFlag = 2;
                                double Rq_HC = 0;
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 11).Value.ToString()))
                                    Rq_HC = STC_GLB.Cnvrt_Double(sheet.Cell(r, 11).Value.ToString());
                                if (Rq_HC == 0)
                                {
                                    if (CHFlag == 2) CHFlag = -1;
                                    else CHFlag = 1;
                                }
                                if (CHFlag == -1) continue;
                                gi_readNos_DxKOut++;
                                g_PGBfrm.IncreasePGB();
                                RfgSysNo--;
                                DataRow drAdd = pdt_Indoor.NewRow();
                                drAdd["INDR_Index"] = RfgSysNo;
                                drAdd["Series"] = Utils._Series;
                                drAdd["SerNo"] = SerNo;
                                drAdd["INDR_UName"] = sheet.Cell(r, 2).Value.ToString();
                                drAdd["INDR_Comment"] = sheet.Cell(r, 3).Value.ToString();
                                drAdd["CUnt_Model"] = sheet.Cell(r, 5).Value.ToString();
                                // Without cooling, the cooling capacity, both cooling discharge
                                // temperatures and the cooling condition fields are blanked.
                                if (CHFlag == 2)
                                {
                                    drAdd["xRqTC"] = "";
                                    drAdd["xDiscg_DBT_C"] = "";
                                    drAdd["xDiscg_WBT_C"] = "";
                                    drAdd["xTmp_C"] = "";
                                    drAdd["xRH_TmH"] = "";
                                }
                                else
                                {
                                    // The cooling discharge dry bulb comes from column 7. The
                                    // wet-bulb discharge field is set to an empty string in both
                                    // branches, and Export_PrjData_DxKitOut leaves column 8 blank
                                    // too.
                                    drAdd["xRqTC"] = xRqTC;
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 7).Value.ToString()))
                                        drAdd["xDiscg_DBT_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 7).Value.ToString());
                                    else drAdd["xDiscg_DBT_C"] = "";
                                    drAdd["xDiscg_WBT_C"] = "";
                                    // The entering temperature in column 9 gets the same wet-bulb
                                    // conversion as on the indoor DX sheet. Column 10 is the
                                    // companion value, used when the header in I1 contains
                                    // "C_WBT".
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 9).Value.ToString()))
                                    {
                                        drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 9).Value.ToString());
                                        if (b_wdt)
                                        {
                                            if (STC_GLB.Isnumeric(sheet.Cell(r, 10).Value.ToString()))
                                            {
                                                string strDBT = Convert_WBT2DBT(sheet.Cell(r, 9).Value.ToString(), sheet.Cell(r, 10).Value.ToString());
                                                if (STC_GLB.Isnumeric(strDBT))
                                                {
                                                    drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(strDBT);
                                                }
                                            }
                                            else drAdd["xTmp_C"] = "";
                                        }
                                    }
                                    else
                                    {
                                        drAdd["xTmp_C"] = "";
                                        drAdd["xRH_TmH"] = "";
                                    }
                                }
                                // Without heating, the heating capacity, heating discharge
                                // temperature and heating temperature are blanked. Otherwise they
                                // come from columns 11, 12 and 13.
                                if (CHFlag == 1)
                                {
                                    drAdd["xRqHC"] = "";
                                    drAdd["xDiscg_DBT_H"] = "";
                                    drAdd["xTempH"] = "";
                                }
                                else
                                {
                                    drAdd["xRqHC"] = Rq_HC;
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 12).Value.ToString()))
                                        drAdd["xDiscg_DBT_H"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 12).Value.ToString());
                                    else drAdd["xDiscg_DBT_H"] = "";
                                    if (STC_GLB.Isnumeric(sheet.Cell(r, 13).Value.ToString()))
                                        drAdd["xTempH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 13).Value.ToString());
                                    else drAdd["xTempH"] = "";
                                }
                                if (STC_GLB.Isnumeric(sheet.Cell(r, 14).Value.ToString()))
                                    drAdd["xDXK_HtExchng"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 14).Value.ToString());
                                else drAdd["xDXK_HtExchng"] = "";
                                // Same two-way picture rule as the indoor DX sheet, read here from
                                // column 15. The system number comes from column 16 and the rated
                                // capacity from column 18.
                                int pictNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 15).Value.ToString());
                                if (pictNo != 2) pictNo = 1;
                                drAdd["CUnt_PictNo"] = pictNo;
                                drAdd["RfgSysNo"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 16).Value.ToString());

                                if (STC_GLB.Isnumeric(sheet.Cell(r, 18).Value.ToString()))
                                    drAdd["Rer_SC"] = UC.CnvertStdCapacity(sheet.Cell(r, 18).Value.ToString());
                                else drAdd["Rer_SC"] = DBNull.Value;

                                // The connected-unit row for this OAU row, marked DxInOut 1, with
                                // its twelve values read from columns 19 to 30.
                                DataRow contUnit = pdt_DXKCnctUnit.NewRow();
                                contUnit["INDR_Index"] = RfgSysNo;
                                contUnit["Series"] = Utils._Series;
                                contUnit["DxInOut"] = 1;
                                Import_DXK_CnctUnt(contUnit, r, sheet, 19);
                                pdt_DXKCnctUnit.Rows.Add(contUnit);

                                drAdd["RC1_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 96).GetFormattedString());

                                drAdd["CHFlag"] = CHFlag;
                                drAdd["MA_Flag"] = 0;
                                drAdd["AddFlg"] = 1;
                                drAdd["ModFlg"] = 1;
                                pdt_Indoor.Rows.Add(drAdd);

                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                throw;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Indoor.Clear();
            }

            return pdt_Indoor;
        }
        /// <summary>
        /// Fills one connected-unit row from twelve consecutive cells starting at pi_Clumn, in this
        /// order: high and low fan airflow, high and low static pressure, high and low sound, MCA,
        /// power, height, width, length and weight. Each field starts as DBNull and is replaced
        /// only when its cell is numeric. Flow, pressure, dimensions and weight go through UC's
        /// standard-unit converters, while sound, MCA and power are only formatted. With pi_Clumn
        /// 16, the weight is read from column 27.
        /// </summary>
        private void Import_DXK_CnctUnt(DataRow pdtR_DXKCnctU, int pi_row, IXLWorksheet sheet, int pi_Clumn)
        {
            pdtR_DXKCnctU["FanAirFlow_H"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn).Value.ToString()))
                pdtR_DXKCnctU["FanAirFlow_H"] = UC.CnvertStdFlow(sheet.Cell(pi_row, pi_Clumn).Value.ToString());
            pdtR_DXKCnctU["FanAirFlow_L"] = DBNull.Value; 
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn+1).Value.ToString()))
                pdtR_DXKCnctU["FanAirFlow_L"] = UC.CnvertStdFlow(sheet.Cell(pi_row, pi_Clumn+1).Value.ToString());
            pdtR_DXKCnctU["Sp_High"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 2).Value.ToString()))
                pdtR_DXKCnctU["Sp_High"] = UC.CnvertStdPressure(sheet.Cell(pi_row, pi_Clumn + 2).Value.ToString());
            pdtR_DXKCnctU["Sp_Low"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 3).Value.ToString()))
                pdtR_DXKCnctU["Sp_Low"] = UC.CnvertStdPressure(sheet.Cell(pi_row, pi_Clumn + 3).Value.ToString());

            pdtR_DXKCnctU["Sound_H"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 4).Value.ToString()))
                pdtR_DXKCnctU["Sound_H"] = UC.format_Sound(sheet.Cell(pi_row, pi_Clumn + 4).Value.ToString());
            pdtR_DXKCnctU["Sound_L"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 5).Value.ToString()))
                pdtR_DXKCnctU["Sound_L"] = UC.format_Sound(sheet.Cell(pi_row, pi_Clumn + 5).Value.ToString());

            pdtR_DXKCnctU["MCA"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 6).Value.ToString()))
                pdtR_DXKCnctU["MCA"] = UC.format_Amp(sheet.Cell(pi_row, pi_Clumn + 6).Value.ToString());
            pdtR_DXKCnctU["Power"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 7).Value.ToString()))
                pdtR_DXKCnctU["Power"] = UC.format_Power(sheet.Cell(pi_row, pi_Clumn + 7).Value.ToString());

            pdtR_DXKCnctU["Dimention_H"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 8).Value.ToString()))
                pdtR_DXKCnctU["Dimention_H"] = UC.CnvertStdDimension(sheet.Cell(pi_row, pi_Clumn + 8).Value.ToString());
            pdtR_DXKCnctU["Dimention_W"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 9).Value.ToString()))
                pdtR_DXKCnctU["Dimention_W"] = UC.CnvertStdDimension(sheet.Cell(pi_row, pi_Clumn + 9).Value.ToString());
            pdtR_DXKCnctU["Dimention_L"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 10).Value.ToString()))
                pdtR_DXKCnctU["Dimention_L"] = UC.CnvertStdDimension(sheet.Cell(pi_row, pi_Clumn + 10).Value.ToString());

            pdtR_DXKCnctU["Weight"] = DBNull.Value;
            if (STC_GLB.Isnumeric(sheet.Cell(pi_row, pi_Clumn + 11).Value.ToString()))
                pdtR_DXKCnctU["Weight"] = UC.CnvertStdWeight(sheet.Cell(pi_row, pi_Clumn + 11).Value.ToString());

        }

        /// <summary>
        /// Reads the multi-unit sheet (gs_sheets[4]): one outdoor unit per row, with up to six
        /// indoor slots to the right. A row is kept only when both its outdoor type (column 5) and
        /// model (column 10) convert to nonzero. Its Outdr_Index and RfgSysNo both take the row's
        /// negative counter value.
        /// </summary>
        private DataTable Import_Multi(string ps_excel)
        {
            DataTable pdt_Multi = Make_Multi_DgvData();

            int RfgSysNo = 0;
            int ConInfo = 0;
            gi_LineNos = 0;
            gi_readNos = 0;
            try
            {
                using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                {
                    string sheetName = gs_sheets[4];
                    IXLWorksheet sheet = workBook.Worksheet(sheetName);

                    g_PGBfrm.IncreasePGB();
                    int r = 2;
                    for (r = 2; ; r++)
                    {
                        // The serial here is taken from the cell value text rather than the
                        // formatted string the VRF readers use. The loop still ends at the first
                        // serial that converts to zero or less.
                        int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).Value.ToString());
                        if (SerNo <= 0) break;
                        g_PGBfrm.IncreasePGB();
                        gi_LineNos++;
                        int otTy = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 5).GetFormattedString());
                        if (otTy == 0) continue;
                        int otMd = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 10).GetFormattedString());
                        if (otMd == 0) continue;
                        gi_readNos++;
                        RfgSysNo--;
                        DataRow drAdd = pdt_Multi.NewRow();
                        drAdd["Outdr_Index"] = RfgSysNo;
                        drAdd["Series"] = Utils._Series;
                        drAdd["SerNo"] = SerNo;
                        drAdd["Outdr_UName"] = sheet.Cell(r, 2).Value.ToString();
                        drAdd["Outdr_Comment"] = sheet.Cell(r, 3).Value.ToString();
                        drAdd["Outdr_Type"] = otTy;
                        drAdd["Outdr_Model"] = otMd;
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 11).Value.ToString()))
                            drAdd["xTemp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 11).Value.ToString());
                        else drAdd["xTemp_C"] = "";
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 12).Value.ToString()))
                            drAdd["xTemp_H"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 12).Value.ToString());
                        else drAdd["xTemp_H"] = "";
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 13).Value.ToString()))
                            drAdd["xIndrTemp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 13).Value.ToString());
                        else drAdd["xIndrTemp_C"] = "";
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 14).Value.ToString()))
                            drAdd["xIndrTemp_H"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 14).Value.ToString());
                        else drAdd["xIndrTemp_H"] = "";
                        // Each slot k occupies 11 columns starting at 16 + 11k: name at +0,
                        // comment at +1, type code at +3, model code at +8 and RC code at +10. For
                        // k = 2 these are columns 38, 39, 41, 46 and 48. set_MultiSheet_Header
                        // labels offsets +2, +6 and +9, so each code is read one column to the
                        // right of its label.
                        for (int k = 0; k < 6; k++)
                        {
                            g_PGBfrm.IncreasePGB();
                            int stColm = 16 + k * 11;
                            int inNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, stColm + 2 + 1).GetFormattedString());
                            // A slot is filled only when its type code is positive; an empty slot
                            // leaves all its columns at their NewRow values.
                            if (inNo > 0)
                            {
                                string col1 = "INDR_Index_" + (k + 1).ToString();
                                string col2 = "INDR_UName_" + (k + 1).ToString();
                                string col3 = "INDR_Comment_" + (k + 1).ToString();
                                string col4 = "INDR_Type_" + (k + 1).ToString();
                                string col5 = "INDR_Model_" + (k + 1).ToString();
                                string col6 = "INDR_RC_" + (k + 1).ToString();
                                // ConInfo is shared by every slot of every row, so slot indexes
                                // are unique across the whole import. A first row with slots 1 and
                                // 3 filled gets -1 and -2, and the next row's slot 1 gets -3.
                                ConInfo--;
                                drAdd[col1] = ConInfo;
                                drAdd[col2] = sheet.Cell(r, stColm).Value.ToString();
                                drAdd[col3] = sheet.Cell(r, stColm + 1).Value.ToString();
                                drAdd[col4] = inNo;
                                drAdd[col5] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, stColm + 6 + 1 + 1).GetFormattedString());
                                drAdd[col6] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, stColm + 9 + 1).GetFormattedString());
                            }
                        }
                        // Multi rows are marked MA_Flag 1 and reuse the negative row counter as
                        // RfgSysNo.
                        drAdd["MA_Flag"] = 1;
                        drAdd["RfgSysNo"] = RfgSysNo;
                        drAdd["AddFlg"] = 1;
                        drAdd["ModFlg"] = 1;
                        pdt_Multi.Rows.Add(drAdd);
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Multi.Clear();
            }

            return pdt_Multi;
        }
        /// <summary>
        /// Reads the single-unit sheet (gs_sheets[5]), where each row carries one indoor and one
        /// outdoor unit. A row is kept when its indoor type in column 8 converts to nonzero.
        /// ConInfo and RfgSysNo are each decremented once per kept row, so a row's INDR_Index and
        /// Outdr_Index are always equal: -1 for the first kept row, -2 for the second.
        /// </summary>
        private DataTable Import_Single(string ps_excel)
        {
            DataTable pdt_Single = Make_Single_DgvData();

            int RfgSysNo = 0;
            int ConInfo = 0;
            gi_LineNos = 0;
            gi_readNos = 0;
            try
            {
                using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                {
                    string sheetName = gs_sheets[5];
                    IXLWorksheet sheet = workBook.Worksheet(sheetName);

                    g_PGBfrm.IncreasePGB();
                    int r = 2;
                    for (r = 2; ; r++)
                    {
                        double tmpVal = 0;
                        int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).Value.ToString());
                        if (SerNo <= 0) break;
                        g_PGBfrm.IncreasePGB();
                        gi_LineNos++;
                        int inTy = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 8).GetFormattedString());
                        if (inTy == 0) continue;
                        gi_readNos++;
                        ConInfo--;
                        DataRow drAdd = pdt_Single.NewRow();
                        drAdd["INDR_Index"] = ConInfo;
                        drAdd["Series"] = Utils._Series;
                        drAdd["SerNo"] = SerNo;
                        drAdd["INDR_UName"] = sheet.Cell(r, 2).Value.ToString();
                        drAdd["INDR_Comment"] = sheet.Cell(r, 3).Value.ToString();
                        drAdd["INDR_Type"] = inTy;
                        drAdd["INDR_Model"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 12).GetFormattedString());
                        // Capacities and indoor temperatures in columns 13 to 17 are converted
                        // directly with no numeric check. Any value that converts to 0 is stored
                        // as an empty string, so a cell holding 0 ends up as "".
                        tmpVal = STC_GLB.Cnvrt_Double(sheet.Cell(r, 13).Value.ToString());
                        drAdd["xRqTC"] = tmpVal;
                        if (tmpVal == 0) drAdd["xRqTC"] = "";
                        tmpVal = STC_GLB.Cnvrt_Double(sheet.Cell(r, 14).Value.ToString());
                        drAdd["xRqSC"] = tmpVal;
                        if (tmpVal == 0) drAdd["xRqSC"] = "";
                        tmpVal = STC_GLB.Cnvrt_Double(sheet.Cell(r, 15).Value.ToString());
                        drAdd["xRqHC"] = tmpVal;
                        if (tmpVal == 0) drAdd["xRqHC"] = "";
                        tmpVal = STC_GLB.Cnvrt_Double(sheet.Cell(r, 16).Value.ToString());
                        drAdd["xTmp_C"] = tmpVal;
                        if (tmpVal == 0) drAdd["xTmp_C"] = "";
                        tmpVal = STC_GLB.Cnvrt_Double(sheet.Cell(r, 17).Value.ToString());
                        drAdd["xTempH"] = tmpVal;
                        if (tmpVal == 0) drAdd["xTempH"] = "";

                        RfgSysNo--;
                        drAdd["Outdr_Index"] = RfgSysNo;
                        // Refrigerant and outdoor type come from columns 4 and 6, and Outdr_Model
                        // is fixed at 0 for every single-unit row.
                        drAdd["Refrigerant"] = sheet.Cell(r, 4).GetFormattedString();
                        drAdd["Outdr_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 6).GetFormattedString());
                        drAdd["Outdr_Model"] = 0;
                        drAdd["Outdr_UName"] = sheet.Cell(r, 18).Value.ToString();
                        drAdd["Outdr_Comment"] = sheet.Cell(r, 19).Value.ToString();
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 20).Value.ToString()))
                            drAdd["xTemp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 20).Value.ToString());
                        else drAdd["xTemp_C"] = "";
                        if (STC_GLB.Isnumeric(sheet.Cell(r, 21).Value.ToString()))
                            drAdd["xTemp_H"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 21).Value.ToString());
                        else drAdd["xTemp_H"] = "";
                        drAdd["xActPLength"] = sheet.Cell(r, 22).Value.ToString();
                        // Position defaults to 1 only when column 24's formatted text is empty.
                        // Any other text goes through Cnvrt_int with 0 as its first argument. This
                        // differs from the outdoor reader, which falls back to 1 on any
                        // non-numeric cell.
                        if (sheet.Cell(r, 24).GetFormattedString() == "") drAdd["Position"] = 1;
                        else drAdd["Position"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 24).GetFormattedString());

                        drAdd["xHeightDiff"] = sheet.Cell(r, 25).Value.ToString();
                        // RC1_Type is read as a code from column 27, one column to the right of
                        // column 26, where Export_PrjData_SN writes the RC display name.
                        drAdd["RC1_Type"] = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 27).GetFormattedString());

                        drAdd["MA_Flag"] = 0;
                        drAdd["RfgSysNo"] = RfgSysNo;
                        drAdd["AddFlg"] = 1;
                        drAdd["ModFlg"] = 1;
                        pdt_Single.Rows.Add(drAdd);

                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Single.Clear();
            }

            return pdt_Single;
        }

        #region Import_AHU
        /// <summary>
        /// Labels for the ten input columns 2 to 11 of the AHU sheet. They are rebuilt on each
        /// Import_AHU call and used by get_AHUImportError_Item to name the column that failed
        /// validation.
        /// </summary>
        private string[] gs_ErrItem = new string[10];
        /// <summary>
        /// Reads the AHU sheet into an indoor-shaped table for Import_AHUExcel_File; the sheet has
        /// two header rows and data from row 3. Every row gets the same indoor type and model, and
        /// its conditions start from preference defaults that numeric cells overwrite. Reading
        /// stops at the first non-positive serial or blank model name, and each row's CHFlag is
        /// derived from which capacities are present.
        /// </summary>
        private DataTable Import_AHU(string ps_excel)
        {
            SimpleSetting_Class ssClass = new SimpleSetting_Class();
            for (int i = 0; i < gs_ErrItem.Length; i++) gs_ErrItem[i] = "";
            DataTable pdt_Indr = Make_Indoor_DgvData();

            int RfgSysNo = 0;
            gi_LineNos = 0;
            gi_errNo = -99;
            gi_errItemNo = -99;
            // The AHU type code is fixed. The model is taken from the first spec row returned for
            // that type, and stays 0 when the query returns no rows.
            int Indr_Type = 30005;
            int Indr_Model = 0;
            DataTable pdtIndrSpec = mgo_Dba.Get_IndoorSpecs(Utils._Series, Indr_Type.ToString());
            if (pdtIndrSpec.Rows.Count > 0) Indr_Model = STC_GLB.Cnvrt_int(0, pdtIndrSpec.Rows[0]["INDR_Model"].ToString());
            // The default cooling condition pair and heating temperature for this type. A row uses
            // them unless its columns 6, 7 or 9 hold numbers.
            string[] strTemp = ssClass.get_Default_OutsideTempC_OAT(Indr_Type);
            string strHeatingTemp = ssClass.DxKit_UserDefault_HeatingTemp(Indr_Type);
            try
            {
                using (XLWorkbook workBook = new XLWorkbook(ps_excel))
                {
                    string sheetName = "AHU";
                    IXLWorksheet sheet = workBook.Worksheet(sheetName);

                    g_PGBfrm.IncreasePGB();

                    string strErrT1 = "";
                    string strErrT2 = "";
                    // Builds each label from the header cells in column i + 2. Row 1 is re-read
                    // only for i up to 3, for 6, and for 8 and 9, so items 4 and 5 reuse the row 1
                    // text of column 5 and item 7 reuses that of column 8. Items 3 to 7 append the
                    // row 2 text after a space; the others use row 1 alone.
                    for (int i = 0; i < gs_ErrItem.Length; i++)
                    {
                        if ((i <= 3) || (i == 6) || (i >= 8))
                            strErrT1 = sheet.Cell(1, i + 2).Value.ToString();
                        strErrT2 = sheet.Cell(2, i + 2).Value.ToString();
                        switch (i)
                        {
                            case 0: gs_ErrItem[i] = strErrT1; break;
                            case 1: gs_ErrItem[i] = strErrT1; break;
                            case 2: gs_ErrItem[i] = strErrT1; break;
                            case 3: gs_ErrItem[i] = strErrT1 + " " + strErrT2;break;
                            case 4: gs_ErrItem[i] = strErrT1 + " " + strErrT2; break;
                            case 5: gs_ErrItem[i] = strErrT1 + " " + strErrT2; break;
                            case 6: gs_ErrItem[i] = strErrT1 + " " + strErrT2; break;
                            case 7: gs_ErrItem[i] = strErrT1 + " " + strErrT2; break;
                            case 8: gs_ErrItem[i] = strErrT1; break;
                            case 9: gs_ErrItem[i] = strErrT1; break;
                            default: break;
                        }
                    }
                    int r = 3;
                    for (r = 3; ; r++)
                    {
                        int SerNo = STC_GLB.Cnvrt_int(0, sheet.Cell(r, 1).GetFormattedString());
                        if (SerNo <= 0) break;
                        try
                        {
                            string Model = sheet.Cell(r, 4).GetFormattedString();
                            // A blank model name in column 4 ends the import, not just this row,
                            // even if later rows hold data.
                            if (Model.Trim() == "") break;
                            g_PGBfrm.IncreasePGB();
                            gi_LineNos++;
                            // Every row that gets this far is read, so LineNos and ReadNos rise
                            // together.
                            gi_readNos++;
                            g_PGBfrm.IncreasePGB();
                            RfgSysNo--;
                            DataRow drAdd = pdt_Indr.NewRow();
                            drAdd["INDR_Index"] = RfgSysNo;
                            drAdd["Series"] = Utils._Series;
                            drAdd["SerNo"] = SerNo;
                            drAdd["INDR_UName"] = sheet.Cell(r, 2).Value.ToString();
                            drAdd["INDR_Comment"] = sheet.Cell(r, 3).Value.ToString();
                            drAdd["INDR_Type"] = Indr_Type;
                            drAdd["INDR_Model"] = Indr_Model;
                            drAdd["CUnt_Model"] = Model;
                            drAdd["xModel"] = Model;

                            // The defaults go in first and are overwritten below only by numeric
                            // cells: xTmp_C from column 6, xRH_TmH from column 7 and xTempH from
                            // column 9.
                            drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(strTemp[0]);
                            drAdd["xRH_TmH"] = STC_GLB.Cnvrt_Double(strTemp[1]);
                            drAdd["xTempH"] = STC_GLB.Cnvrt_Double(strHeatingTemp);

                            // Missing capacities are stored as DBNull here, not as empty strings,
                            // and the CHFlag test below depends on comparing them with
                            // DBNull.Value.
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 5).Value.ToString()))
                                drAdd["xRqTC"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 5).Value.ToString());
                            else drAdd["xRqTC"] = DBNull.Value;
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 6).Value.ToString()))
                            {
                                drAdd["xTmp_C"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 6).Value.ToString());
                            }
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 7).Value.ToString()))
                            {
                                drAdd["xRH_TmH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 7).Value.ToString());
                            }
                            // xTempC joins the two cooling condition values with a slash; for
                            // example, 27 and 19 give "27/19".
                            drAdd["xTempC"] = drAdd["xTmp_C"].ToString() + "/" + drAdd["xRH_TmH"].ToString();
                            drAdd["xRqSC"] = DBNull.Value;
                            drAdd["xSC"] = DBNull.Value;
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 8).Value.ToString()))
                                drAdd["xRqHC"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 8).Value.ToString());
                            else drAdd["xRqHC"] = DBNull.Value;
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 9).Value.ToString()))
                            {
                                drAdd["xTempH"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 9).Value.ToString());
                            }

                            drAdd["xAirFlow"] = DBNull.Value;
                            drAdd["xPressure"] = DBNull.Value;
                            if (STC_GLB.Isnumeric(sheet.Cell(r, 10).Value.ToString()))
                                drAdd["xDXK_HtExchng"] = STC_GLB.Cnvrt_Double(sheet.Cell(r, 10).Value.ToString());
                            else drAdd["xDXK_HtExchng"] = DBNull.Value;

                            string RCtyp = sheet.Cell(r, 11).Value.ToString();
                            // The RC type is given by name in column 11 and turned into its code
                            // by DIF.get_RCTypeNo.
                            drAdd["RC1_Type"] = DIF.get_RCTypeNo(RCtyp);

                            // 냉난방 Kind 구분
                            drAdd["CHFlag"] = -1;
                            // CHFlag is set from the capacities present: cooling only gives 1,
                            // heating only gives 2, both give 0, and neither keeps -1, which
                            // Check_AHU_ImprtData reports as error code -4. This numbering matches
                            // the DX readers, where 1 means no heating and 2 means no cooling.
                            if ((drAdd["xRqHC"] == DBNull.Value) && (drAdd["xRqTC"] != DBNull.Value)) drAdd["CHFlag"] = 1;
                            else if ((drAdd["xRqHC"] != DBNull.Value) && (drAdd["xRqTC"] == DBNull.Value)) drAdd["CHFlag"] = 2;
                            else if ((drAdd["xRqHC"] != DBNull.Value) && (drAdd["xRqTC"] != DBNull.Value)) drAdd["CHFlag"] = 0;

                            // AHU rows are marked MA_Flag 1, picture 2, AddFlg and ModFlg 0 and
                            // Outdr_Index 0, unlike rows from the VRF indoor import.
                            drAdd["MA_Flag"] = 1;
                            drAdd["CUnt_PictNo"] = 2;
                            drAdd["AddFlg"] = 0;
                            drAdd["ModFlg"] = 0;
                            drAdd["Outdr_Index"] = 0;
                            pdt_Indr.Rows.Add(drAdd);
                        }
                        catch (Exception ex)
                        {
                            // Rethrown so the outer catch shows the message and empties the table.
                            // Import_AHUExcel_File then validates and saves zero rows and reports
                            // a count of 0.
                            Console.WriteLine(ex.Message);
                            throw;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                pdt_Indr.Clear();
            }

            return pdt_Indr;
        }

        // 에러값 구하기
        private int gi_errNo = 0;
        private int gi_errItemNo = 0;
        #endregion
        #endregion

        #region Export
        /// <summary>
        /// Sheet names in a fixed order. Imports pick sheets by index (0 and 2 indoor, 1 and 3
        /// outdoor, 4 multi, 5 single, 6 and 7 DX), and Export_Excel's header loop switches on the
        /// same index. Reordering the array therefore changes which sheet each reader and header
        /// writer uses.
        /// </summary>
        private string[] gs_sheets = { "VRF_Indoor", "VRF_Outdoor", "FM_Indoor", "FM_Outdoor", "Mlt", "Single", "VRF_DX_KIT_In", "VRF_DX_KIT_OAU" };

        /// <summary>
        /// Creates the export workbook. Export_Excel_File copies the base file to the chosen path,
        /// list sheets and project sheet headers are filled for every series, and the file is saved
        /// in place. Returns the path, or an empty string if the user cancels or the copy fails; in
        /// that case no progress form is shown. Utils._Series and the connection are changed per
        /// sheet and put back only after the save.
        /// </summary>
        public string Export_Excel()
        {
            string exlFileNme = Export_Excel_File();
            if (exlFileNme == "") return exlFileNme;

            g_PGBfrm = new Forms.ProgressBar_Form();
            g_PGBfrm.Title = mgo_Dba.Get_Language(2292) + mgo_Dba.Get_Language(98);
            g_PGBfrm.TopMost = true;
            g_PGBfrm.Show();

            // Temp save
            int tmpConnMO = CM.Get_ConnectMDBKind();
            // The current series and connection kind are saved first, because every case below
            // overwrites them; both are restored after SaveAs.
            string series_ = Utils._Series;
            int mdbNo = 1;
            int INDR_Type = 30001;
            // The DX master table that Export_MS_VrfFm_DxKit reads is built only when the current
            // series is neither SN nor ML.
            if ((Utils._Series != enm_Series.SN.ToString()) && (Utils._Series != enm_Series.ML.ToString()))
                Make_DXDatatable();
            // List sheet names, in the order of the switch cases below. The base workbook must
            // contain each of them, because each sheet is opened before its case decides whether
            // to write anything.
            string[] sheetName = { "VRF_In_DataList", "VRF_Out_DataList", "FM_In_DataList", "FM_OUT_DataList"
                , "MLT_DataList", "SN_DataList", "VRF_DX_KIT_In_DataList", "VRF_DX_KIT_OAU_DataList" };


            #region 장비리스트설정
            using (XLWorkbook workBook = new XLWorkbook(exlFileNme))
            {
                for (int k = 0; k < sheetName.Length; k++)    // 장비리스트
                {
                    IXLWorksheet sheet = workBook.Worksheet(sheetName[k]);
                    // Each case sets the series and connection before filling its sheet: V2 lists
                    // use connection 0, and the FM, ML and SN lists use connection 1. The DIF and
                    // mgo_Dba lookups inside each case therefore read the matching database.
                    switch (k)
                    {
                        case 0: //VRF_In_DataList
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_VrfFm_Indoor(sheet);
                            break;
                        case 1: //VRF_Out_DataList
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_VrfFm_Outdoor(sheet);
                            break;
                        case 2: //FM_In_DataList
                            Utils._Series = enm_Series.FM.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_VrfFm_Indoor(sheet);
                            break;
                        case 3: //FM_OUT_DataList
                            Utils._Series = enm_Series.FM.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_VrfFm_Outdoor(sheet);
                            break;
                        case 4: //MLT_DataList
                            Utils._Series = enm_Series.ML.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_Multi(sheet);
                            break;
                        case 5: //SN_DataList
                            Utils._Series = enm_Series.SN.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            Export_MS_Single(sheet);
                            break;
                        case 6: //VRF_DX_KIT_In_DataList
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            // DX list sheets are filled only when Is_Dx_Kit_Export(true) holds,
                            // which also requires DX_Use 1 in preferences. The DX project headers
                            // below need only DX availability.
                            if (Is_Dx_Kit_Export(true))
                            {
                                INDR_Type = 30001;
                                Export_MS_VrfFm_DxKit(sheet, INDR_Type);
                            }
                            break;
                        case 7: //VRF_DX_KIT_OAU_DataList
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            if (Is_Dx_Kit_Export(true))
                            {
                                INDR_Type = 30002;
                                Export_MS_VrfFm_DxKit(sheet, INDR_Type);
                            }
                            break;
                        default:
                            break;
                    }
                }
                #endregion

                #region 프로젝트설정
                // The second pass writes the localized header row of each project sheet, again
                // under that sheet's series and connection. The progress bar moves once per sheet.
                for (int k = 0; k < gs_sheets.Length; k++)    // 프로젝트 리스트
                {
                    IXLWorksheet sheet = workBook.Worksheet(gs_sheets[k]);
                    switch (k)
                    {
                        case 0: //VRF_Indoor
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            set_IndoorSheet_Header(sheet);
                            break;
                        case 1: //VRF_Outdoor
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            set_OutdoorSheet_Header(sheet);
                            break;
                        case 2: //FM_Indoor
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.FM.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            set_IndoorSheet_Header(sheet);
                            break;
                        case 3: //FM_Outdoor
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.FM.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            set_OutdoorSheet_Header(sheet);
                            break;
                        case 4: //Mlt
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.ML.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            set_MultiSheet_Header(sheet);
                            break;
                        case 5: //Single
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.SN.ToString();
                            mdbNo = 1;
                            CM.ChangeConnectMDB(mdbNo);
                            set_SingleSheet_Header(sheet);
                            break;
                        case 6: //VRF_DX_KIT_In
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            if (Is_Dx_Kit_Export(false))
                            {
                                // ChangeIndoorCondition_DXKit and RestoreIndoorCondition_DXKit
                                // bracket the header writer, which reads unit labels for the
                                // indoor condition preference through get_UnitLanguage.
                                Utils.ChangeIndoorCondition_DXKit();
                                set_DxKit_IndoorSheet_Header(sheet);
                                Utils.RestoreIndoorCondition_DXKit();
                            }
                            break;
                        case 7: //VRF_DX_KIT_OAU
                            g_PGBfrm.IncreasePGB();
                            Utils._Series = enm_Series.V2.ToString();
                            mdbNo = 0;
                            CM.ChangeConnectMDB(mdbNo);
                            if (Is_Dx_Kit_Export(false))
                            {
                                Utils.ChangeIndoorCondition_DXKit();
                                set_DxKit_OutdoorSheet_Header(sheet);
                                Utils.RestoreIndoorCondition_DXKit();
                            }
                            break;
                        default:
                            break;
                    }
                }
                #endregion

                // Saved over the same path that Export_Excel_File copied the base file to.
                workBook.SaveAs(exlFileNme);
            }

            Utils._Series = series_;
            CM.ChangeConnectMDB(tmpConnMO);

            g_PGBfrm.Close();
            g_PGBfrm.Dispose();

            return exlFileNme;
        }

        /// <summary>
        /// Asks for a target .xlsx path and copies the base workbook from CM.Get_Export_BSExcelFile
        /// onto it, overwriting any existing file once the dialog's own overwrite prompt is
        /// accepted. Returns the chosen path, or an empty string when the dialog is cancelled, the
        /// base file is missing or the copy throws.
        /// </summary>
        private string Export_Excel_File()
        {
            string fName = "";
            SaveFileDialog sfileDialog = new SaveFileDialog();
            sfileDialog.InitialDirectory = _DataFolder;
            sfileDialog.Filter = mgo_Dba.Get_Language(775) + mgo_Dba.Get_Language(425) + "(*.xlsx)|*.xlsx";
            sfileDialog.Title = mgo_Dba.Get_Language(444);
            sfileDialog.RestoreDirectory = true;
            sfileDialog.OverwritePrompt = true;
            sfileDialog.CheckPathExists = true;
            if (sfileDialog.ShowDialog() == DialogResult.OK)
            {
                fName = sfileDialog.FileName;
                try
                {
                    //copy excel from ExcelBS forder.
                    string strpath = CM.Get_Export_BSExcelFile();
                    if (!File.Exists(strpath))
                    {
                        MessageBox.Show("The base file does not exist.");
                        return "";
                    }
                    File.Copy(strpath, fName, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    fName = "";
                }
            }

            return fName;
        }

        /// <summary>
        /// Fills an indoor list sheet for the current series. Columns 1 to 3 from row 2 hold each
        /// type's name, code and zone. From column 10 there is one column per outdoor kind, headed
        /// "VRF_I_&lt;kind&gt;_&lt;zone&gt;" (or "FM_I_..."), listing its combinable indoor models.
        /// From row 103 come a model lookup sorted by code and, for V2, the RC types in columns 7
        /// and 8. Level and setting choices fill columns 4 to 8 of rows 2 to 4.
        /// </summary>
        private void Export_MS_VrfFm_Indoor(IXLWorksheet sheet)
        {
            #region 리스트
            DataTable dt_Model = Make_ModelDataTable();
            g_PGBfrm.IncreasePGB();
            ComboBox cb = new ComboBox();
            string[] z = { Utils._Series };
            // Make_CombBox_DidtZone binds its result to the combo box, and the list is read back
            // from cb.DataSource. The same combo box is reused for each later list.
            DIF.Make_CombBox_DidtZone(cb, 1, z);
            DataTable dt = (DataTable)cb.DataSource;
            // The preference zone is written beside every type and built into each kind column's
            // header; for example, kind 5 in zone 2 gives "VRF_I_5_2".
            int DZone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
            int j = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dt.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(j, 2).Value = dt.Rows[i]["ValueMember"].ToString();
                sheet.Cell(j, 3).Value = DZone.ToString();

            }

            DataTable dt_OutKind = DIF.Make_CombBox_DidtZone(cb, 28, z);
            DataTable ndt = (DataTable)cb.DataSource;
            DataView dataView = new DataView(ndt);
            dataView.Sort = "ValueMember";
            // hClm is incremented before use, so the first outdoor kind goes to column 10.
            int hClm = 9;
            for (int i = 0; i < dataView.Count; i++)  // OutDoor Kind (100)
            {
                hClm++;
                string s0 = "VRF";
                if (Utils._Series == enm_Series.FM.ToString()) s0 = "FM";
                sheet.Cell(1, hClm).Value = s0 + "_I_" + dataView[i]["ValueMember"].ToString() + "_" + DZone.ToString();
                int j1 = 1;
                string[] z1 = { Utils._Series, dataView[i]["ValueMember"].ToString() };
                DataTable dt4 = DIF.Make_CombBox_DidtZone(cb, 2, z1);
                for (int k = 0; k < dt4.Rows.Count; k++)   // 조합가능실내기
                // Indoor_Model
                {
                    g_PGBfrm.IncreasePGB();
                    j1++;
                    sheet.Cell(j1, hClm).Value = dt4.Rows[k]["DisplayMember"].ToString();
                    DataRow drAdd = dt_Model.NewRow();
                    drAdd["Unit_Model"] = dt4.Rows[k]["ValueMember"].ToString();
                    // Model_Name joins the outdoor kind code with the model's display name. A
                    // model listed under two kinds therefore yields two lookup rows with the same
                    // Unit_Model.
                    drAdd["Model_Name"] = dataView[i]["ValueMember"].ToString() + dt4.Rows[k]["DisplayMember"].ToString();
                    dt_Model.Rows.Add(drAdd);
                }

            }
            DataView dataView1 = new DataView(dt_Model);
            dataView1.Sort = "Unit_Model";
            // The model lookup starts at row 103, which leaves rows 2 to 102 for the type list and
            // kind columns above it. Unit_Model is an int column, so the view sorts the codes
            // numerically.
            int vRow = 102;
            for (int i = 0; i < dataView1.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 1).Value = dataView1[i]["Model_Name"].ToString();
                sheet.Cell(vRow, 2).Value = dataView1[i]["Unit_Model"].ToString();
            }

            if (Utils._Series == enm_Series.V2.ToString())
            {
                DataTable dt_deFan = DIF.Get_RCType_4ExcelExport(Utils._Series);
                vRow = 102;
                for (int i = 0; i < dt_deFan.Rows.Count; i++)  // Indr Model (100)
                {
                    g_PGBfrm.IncreasePGB();
                    vRow++;
                    sheet.Cell(vRow, 7).Value = dt_deFan.Rows[i]["DisplayMember"].ToString();
                    sheet.Cell(vRow, 8).Value = dt_deFan.Rows[i]["ValueMember"].ToString();
                }
            }
            #endregion

            // 환기구 낮음중간높음
            set_AirflowLevel(sheet, 4);

            // 정격,중간기밀찾기
            set_PrimarySetting(sheet, 7);
        }

        /// <summary>
        /// Writes the three airflow levels as label and code pairs in rows 2 to 4, with codes 0, 1
        /// and 2 in the column to the right of each label. Import_VRF_Indoor reads the level code
        /// from column 12 of the indoor project sheet.
        /// </summary>
        private void set_AirflowLevel(IXLWorksheet sheet, int pi_sttColm)
        {
            g_PGBfrm.IncreasePGB();
            sheet.Cell(2, pi_sttColm).Value = mgo_Dba.Get_Language(920);
            sheet.Cell(2, pi_sttColm + 1).Value = 0;
            sheet.Cell(3, pi_sttColm).Value = mgo_Dba.Get_Language(978);
            sheet.Cell(3, pi_sttColm + 1).Value = 1;
            sheet.Cell(4, pi_sttColm).Value = mgo_Dba.Get_Language(921);
            sheet.Cell(4, pi_sttColm + 1).Value = 2;
        }
        /// <summary>
        /// Maps a stored level back to its label for export: levels 1 and 2 get their own labels,
        /// and any other value, including 0, gets the level 0 label.
        /// </summary>
        private string Get_AirflowLevel(int pi_Level_ID)
        {
            string airFlow = mgo_Dba.Get_Language(920);
            if (pi_Level_ID == 1) airFlow = mgo_Dba.Get_Language(978);
            else if (pi_Level_ID == 2) airFlow = mgo_Dba.Get_Language(921);
            return airFlow;
        }
        /// <summary>
        /// Writes two choices, with codes 0 and 1, in rows 2 and 3 of the given column pair. With
        /// 7, this shares columns 7 and 8 with the V2 RC list, which starts lower down at row 103.
        /// </summary>
        private void set_PrimarySetting(IXLWorksheet sheet, int pi_sttColm)
        {
            g_PGBfrm.IncreasePGB();
            sheet.Cell(2, pi_sttColm).Value = mgo_Dba.Get_Language(20);
            sheet.Cell(2, pi_sttColm + 1).Value = 0;
            sheet.Cell(3, pi_sttColm).Value = mgo_Dba.Get_Language(21);
            sheet.Cell(3, pi_sttColm + 1).Value = 1;
        }
        /// <summary>
        /// Outdoor counterpart of Export_MS_VrfFm_Indoor. Outdoor types go in columns 1 to 3, and
        /// from column 7 there is one column per outdoor kind, headed
        /// "VRF_O_&lt;kind&gt;_&lt;zone&gt;" or "FM_O_...". The sorted model lookup starts at row
        /// 103, and the position choices fill columns 4 and 5.
        /// </summary>
        private void Export_MS_VrfFm_Outdoor(IXLWorksheet sheet)
        {
            #region 리스트
            DataTable dt_Model = Make_ModelDataTable();
            g_PGBfrm.IncreasePGB();
            ComboBox cb = new ComboBox();
            string[] z = { Utils._Series };
            DIF.Make_CombBox_DidtZone(cb, 4, z);
            DataTable dt = (DataTable)cb.DataSource;
            int DZone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
            int j = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dt.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(j, 2).Value = dt.Rows[i]["ValueMember"].ToString();
                sheet.Cell(j, 3).Value = DZone.ToString();
            }

            DataTable dt_OutKind = DIF.Make_CombBox_DidtZone(cb, 29, z);
            DataTable ndt = (DataTable)cb.DataSource;
            DataView dataView = new DataView(ndt);
            dataView.Sort = "ValueMember";
            // Starts at 6 so that the first kind column is 7, just right of the position pairs in
            // columns 4 and 5.
            int hClm = 6;
            for (int i = 0; i < dataView.Count; i++)  // OutDoor Kind 
            {
                hClm++;
                string s0 = "VRF";
                if (Utils._Series == enm_Series.FM.ToString()) s0 = "FM";
                sheet.Cell(1, hClm).Value = s0 + "_O_" + dataView[i]["ValueMember"].ToString() + "_" + DZone.ToString();
                int j1 = 1;
                string[] z1 = { Utils._Series, dataView[i]["ValueMember"].ToString() };
                DataTable dt4 = DIF.Make_CombBox_DidtZone(cb, 5, z1);
                for (int k = 0; k < dt4.Rows.Count; k++)   // 조합가능실외기
                // Indoor_Model
                {
                    g_PGBfrm.IncreasePGB();
                    j1++;
                    sheet.Cell(j1, hClm).Value = dt4.Rows[k]["DisplayMember"].ToString();
                    DataRow drAdd = dt_Model.NewRow();
                    drAdd["Unit_Model"] = dt4.Rows[k]["ValueMember"].ToString();
                    drAdd["Model_Name"] = dataView[i]["ValueMember"].ToString() + dt4.Rows[k]["DisplayMember"].ToString();
                    dt_Model.Rows.Add(drAdd);
                }

            }
            DataView dataView1 = new DataView(dt_Model);
            dataView1.Sort = "Unit_Model";
            int vRow = 102;
            for (int i = 0; i < dataView1.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 1).Value = dataView1[i]["Model_Name"].ToString();
                sheet.Cell(vRow, 2).Value = dataView1[i]["Unit_Model"].ToString();
            }
            #endregion

            // 위치 낮음중간높음
            set_PositionLevel(sheet, 4);
        }
        // 위치낮음중간높음
        private void set_PositionLevel(IXLWorksheet sheet, int pi_sttColm)
        {
            // Writes the position labels with codes 0, 1 and 2 in rows 2 to 4; Get_PositionLevel
            // maps a stored code back to the same label.
            g_PGBfrm.IncreasePGB();
            sheet.Cell(2, pi_sttColm).Value = mgo_Dba.Get_Language(137);
            sheet.Cell(2, pi_sttColm + 1).Value = 0;
            sheet.Cell(3, pi_sttColm).Value = mgo_Dba.Get_Language(138);
            sheet.Cell(3, pi_sttColm + 1).Value = 1;
            sheet.Cell(4, pi_sttColm).Value = mgo_Dba.Get_Language(139);
            sheet.Cell(4, pi_sttColm + 1).Value = 2;
        }
        /// <summary>
        /// Maps a stored position to its label: 1 and 2 have their own labels, and every other
        /// value, including 0 and negatives, gets the code 0 label.
        /// </summary>
        private string Get_PositionLevel(int pi_Position)
        {
            string position = mgo_Dba.Get_Language(137);
            if (pi_Position == 1) position = mgo_Dba.Get_Language(138);
            else if (pi_Position == 2) position = mgo_Dba.Get_Language(139);
            return position;
        }

        /// <summary>
        /// Fills the multi list sheet. Outdoor types go in columns 1 to 3, with one column per
        /// outdoor kind from column 4 headed "MLT_O_&lt;kind&gt;_&lt;zone&gt;". The outdoor model
        /// lookup and the RC types start at row 103. Indoor types start at row 205, with one model
        /// column per type headed in row 204, and the indoor model lookup starts at row 306.
        /// Finally, Output_IndoorTypeLIst writes the indoor types allowed for each outdoor model.
        /// </summary>
        private void Export_MS_Multi(IXLWorksheet sheet)
        {
            #region 리스트
            DataTable dt_Model = Make_ModelDataTable();
            g_PGBfrm.IncreasePGB();
            ComboBox cb = new ComboBox();
            int DZone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
            string[] z = { Utils._Series };
            DIF.Make_CombBox_DidtZone(cb, 4, z);
            DataTable dt = (DataTable)cb.DataSource;

            int j = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dt.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(j, 2).Value = dt.Rows[i]["ValueMember"].ToString();
                // The zone is written as a number here, whereas the VRF and FM list sheets write
                // it as text.
                sheet.Cell(j, 3).Value = DZone;
            }

            int hClm = 3;
            DataTable dt_OutKind = DIF.Make_CombBox_DidtZone(cb, 30, z);
            DataTable ndt = (DataTable)cb.DataSource;
            DataView dataView = new DataView(ndt);
            dataView.Sort = "ValueMember";
            for (int i = 0; i < dataView.Count; i++)  // OutDoor Kind 
            {
                hClm++;
                sheet.Cell(1, hClm).Value = "MLT_O_" + dataView[i]["ValueMember"].ToString() + "_" + DZone.ToString();  // 명칭
                int j1 = 1;
                string[] z1 = { Utils._Series, dataView[i]["ValueMember"].ToString() };
                DataTable dt4 = DIF.Make_CombBox_DidtZone(cb, 5, z1);
                for (int k = 0; k < dt4.Rows.Count; k++)   // 조합가능실외기
                // Indoor_Model
                {
                    g_PGBfrm.IncreasePGB();
                    j1++;
                    sheet.Cell(j1, hClm).Value = dt4.Rows[k]["DisplayMember"].ToString();

                    DataRow drAdd = dt_Model.NewRow();
                    drAdd["Unit_Model"] = dt4.Rows[k]["ValueMember"].ToString();
                    drAdd["Model_Name"] = dataView[i]["ValueMember"].ToString() + dt4.Rows[k]["DisplayMember"].ToString();
                    dt_Model.Rows.Add(drAdd);
                }

            }
            DataView dataView1 = new DataView(dt_Model);
            dataView1.Sort = "Unit_Model";
            int vRow = 102;
            for (int i = 0; i < dataView1.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 1).Value = dataView1[i]["Model_Name"].ToString();
                sheet.Cell(vRow, 2).Value = dataView1[i]["Unit_Model"].ToString();
            }

            // Fan
            DataTable dt_deFan = DIF.Get_RCType_4ExcelExport(Utils._Series);
            vRow = 102;
            for (int i = 0; i < dt_deFan.Rows.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 4).Value = dt_deFan.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(vRow, 5).Value = dt_deFan.Rows[i]["ValueMember"].ToString();
            }
            #endregion

            #region 실내기종류조합
            // The lookup table is emptied and reused for indoor models, so the outdoor rows
            // written above are not repeated in the second lookup.
            dt_Model.Rows.Clear();

            DataTable dt_IndrType = DIF.Get_IndrType_ML_DidtZone_Excel(false);
            // vRow is incremented before each write, so indoor types start at row 205. The type
            // headers sit in row 204 from column 4, one per type.
            vRow = 204;
            hClm = 3;
            for (int i = 0; i < dt_IndrType.Rows.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 1).Value = dt_IndrType.Rows[i]["TypeName"].ToString();
                sheet.Cell(vRow, 2).Value = dt_IndrType.Rows[i]["INDR_Type"].ToString();
                sheet.Cell(vRow, 3).Value = DZone;

                hClm++;
                sheet.Cell(204, hClm).Value = "MLT_I_" + dt_IndrType.Rows[i]["INDR_Type"].ToString() + "_" + DZone.ToString();
                int j1 = 204;
                DataTable dt_indModel = DIF.Get_IndrModel_ML_DidtZone_Excel(dt_IndrType.Rows[i]["INDR_Type"].ToString());
                for (int k = 0; k < dt_indModel.Rows.Count; k++)
                {
                    g_PGBfrm.IncreasePGB();
                    j1++;
                    sheet.Cell(j1, hClm).Value = dt_indModel.Rows[k]["DisplayMember"].ToString();

                    DataRow drAdd = dt_Model.NewRow();
                    drAdd["Unit_Model"] = dt_indModel.Rows[k]["ValueMember"].ToString();
                    drAdd["Model_Name"] = dt_IndrType.Rows[i]["INDR_Type"].ToString() + dt_indModel.Rows[k]["DisplayMember"].ToString();
                    dt_Model.Rows.Add(drAdd);
                }

            }
            DataView dataView2 = new DataView(dt_Model);
            dataView2.Sort = "Unit_Model";
            // The indoor model lookup starts at row 306 and is sorted numerically by model code.
            vRow = 305;
            for (int i = 0; i < dataView2.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                vRow++;
                sheet.Cell(vRow, 1).Value = dataView2[i]["Model_Name"].ToString();
                sheet.Cell(vRow, 2).Value = dataView2[i]["Unit_Model"].ToString();
            }
            #endregion

            // 실내기조합정보
            Output_IndoorTypeLIst(sheet);

        }

        /// <summary>
        /// Fills the single list sheet. Refrigerants go in column 1 and outdoor types in columns 4
        /// and 5. Indoor types go in columns 7 to 9 from row 206, and position choices in columns
        /// 10 and 11. Indoor types per refrigerant and outdoor type go in columns from 13, headed
        /// in row 205. Indoor model columns start at 7, headed in row 102, and the model lookup and
        /// RC list start at row 103.
        /// </summary>
        private void Export_MS_Single(IXLWorksheet sheet)
        {
            #region 리스트
            DataTable dt_IndoorModel = Make_ModelDataTable();
            g_PGBfrm.IncreasePGB();

            ComboBox cb = new ComboBox();
            DataTable dt_Refg = mgo_Dba.Get_Refrigent_SN(enm_Series.SN.ToString());
            int j = 1;
            for (int i = 0; i < dt_Refg.Rows.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dt_Refg.Rows[i]["Refg_Kind"].ToString();
            }

            DataTable dt_Otyp = mgo_Dba.Get_OutdoorType_SN(enm_Series.SN.ToString());
            j = 1;
            foreach (DataRow dR in dt_Otyp.Rows)
            {
                // Outdoor types that DIF reports as inverter chillers are skipped here and again
                // in the per-type columns below.
                if (DIF.Is_InverterChiller_OutdoorType(enm_Series.SN.ToString(), dR["Outdr_Type"].ToString()))
                    continue;
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 4).Value = dR["Message"].ToString();
                sheet.Cell(j, 5).Value = dR["OutDR_Type"].ToString();
            }
            int DZone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());

            DataTable dt_Idrt = DIF.Get_IndrType_SingleDidtZone_Excel(true);
            j = 205;
            foreach (DataRow dR in dt_Idrt.Rows)   // 실내기 종류(냉난방)      
            {
                // The vN_Ondol type is left out by comparing the stored code with that enum
                // member's GetHashCode value; the model columns below repeat the same check.
                if (STC_GLB.Cnvrt_int(0, dR["INDR_Type"].ToString()) == enm_INDRType.vN_Ondol.GetHashCode())
                    continue;
                g_PGBfrm.IncreasePGB();
                j++;

                // The label joins refrigerant, outdoor type and type name; for example,
                // refrigerant A, outdoor type 3 and name X give "A3_X".
                sheet.Cell(j, 7).Value = dR["Refg_Kind"].ToString() + dR["OutDR_Type"].ToString() + "_" + dR["TypeName"].ToString();
                sheet.Cell(j, 8).Value = dR["INDR_Type"].ToString();
                sheet.Cell(j, 9).Value = DZone;

            }
            set_PositionLevel(sheet, 10);

            int hClm = 12;
            foreach (DataRow dR in DIF.Get_OutdoorType_Single_Excel().Rows)
            {
                if (DIF.Is_InverterChiller_OutdoorType(enm_Series.SN.ToString(), dR["Outdr_Type"].ToString()))
                    continue;
                hClm++;
                sheet.Cell(205, hClm).Value = dR["Refg_Kind"].ToString() + dR["OutDR_Type"].ToString();
                j = 205;
                DataView dataView = new DataView(dt_Idrt);
                // The refrigerant passes through Utils.StringAdd before going into the filter,
                // while the outdoor type is inserted unquoted and compared as a number.
                dataView.RowFilter = string.Format("Refg_Kind = {0} And OutDR_Type = {1}"
                    , Utils.StringAdd(dR["Refg_Kind"].ToString()), dR["OutDR_Type"].ToString());
                dataView.Sort = "INDR_Type";
                // 실내기종류
                for (int i = 0; i < dataView.Count; i++)
                {
                    j++;
                    sheet.Cell(j, hClm).Value = dataView[i]["TypeName"].ToString();
                }
            }
            // 실내기 모델      
            hClm = 6;
            // Indoor model columns start at 7, because hClm is incremented first. Their headers in
            // row 102 are "SN_" followed by refrigerant, outdoor type, indoor type and zone, with
            // no separators.
            dt_Idrt = DIF.Get_IndrType_SingleDidtZone_Excel(false);
            foreach (DataRow dR in dt_Idrt.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, dR["INDR_Type"].ToString()) == enm_INDRType.vN_Ondol.GetHashCode())
                    continue;
                hClm++;
                sheet.Cell(102, hClm).Value = "SN_" + dR["Refg_Kind"].ToString() + dR["OutDR_Type"].ToString() + dR["INDR_Type"].ToString() + DZone.ToString();

                int j1 = 102;
                string[] z1 = { Utils._Series, dR["Refg_Kind"].ToString(), dR["OutDR_Type"].ToString(), dR["INDR_Type"].ToString() };
                // AHU indoor types get their model list from Make_SN_IndoorModel_AHU_Comb; all
                // other types use list kind 14.
                if (STC_GLB.Cnvrt_int(0, dR["INDR_Type"].ToString()) == enm_INDRType.vN_AHU.GetHashCode())
                    DIF.Make_SN_IndoorModel_AHU_Comb(cb, z1);   // SN 냉동기는 냉만 AHU
                else
                    DIF.Make_CombBox_DidtZone(cb, 14, z1);
                DataTable dtMode = (DataTable)cb.DataSource;
                for (int k = 0; k < dtMode.Rows.Count; k++)
                {
                    g_PGBfrm.IncreasePGB();
                    j1++;
                    sheet.Cell(j1, hClm).Value = dtMode.Rows[k]["DisplayMember"].ToString();

                    DataRow drAdd = dt_IndoorModel.NewRow();
                    drAdd["Unit_Model"] = dtMode.Rows[k]["ValueMember"].ToString();
                    drAdd["Model_Name"] = dR["Refg_Kind"].ToString() + dR["INDR_Type"].ToString() + dtMode.Rows[k]["DisplayMember"].ToString();
                    dt_IndoorModel.Rows.Add(drAdd);

                }

            }
            DataView dataView2 = new DataView(dt_IndoorModel);
            dataView2.Sort = "Unit_Model";
            j = 102;
            for (int i = 0; i < dataView2.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dataView2[i]["Model_Name"].ToString();
                sheet.Cell(j, 2).Value = dataView2[i]["Unit_Model"].ToString();
            }
            // Fan
            DataTable dt_deFan = DIF.Get_RCType_SN_4ExcelExport(Utils._Series);
            j = 102;
            for (int i = 0; i < dt_deFan.Rows.Count; i++)  // Indr Model (100)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 4).Value = dt_deFan.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(j, 5).Value = dt_deFan.Rows[i]["ValueMember"].ToString();
            }
            #endregion
        }

        /// <summary>
        /// Writes the DX master units of one indoor type from row 2; Export_Excel passes 30001 for
        /// the indoor DX sheet and 30002 for OAU. Columns 1 to 16 hold the name, the three capacity
        /// fields, the split flow, pressure and sound pairs, MCA, power, three dimensions and
        /// weight. Zero values are left blank. RC types with a positive code go to columns 18 and
        /// 19.
        /// </summary>
        private void Export_MS_VrfFm_DxKit(IXLWorksheet sheet, int pi_INDR_Type)
        {
            ComboBox cb = new ComboBox();
            string[] x = { Utils._Series, pi_INDR_Type.ToString(), "0" };    // 표시
            DIF.Make_RCCombBox_DidtZone(cb, x, false);
            DataTable dt = (DataTable)cb.DataSource;

            // gdt_DXMster is built by Make_DXDatatable, which only Export_Excel calls.
            DataView dataView = new DataView(gdt_DXMster);
            dataView.RowFilter = string.Format("INDR_Type = {0}", pi_INDR_Type);
            int j = 1;
            for (int i = 0; i < dataView.Count; i++)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 1).Value = dataView[i]["DXK_ModelName"].ToString();
                sheet.Cell(j, 2).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["xC_Capa"].ToString()) != 0)
                    sheet.Cell(j, 2).Value = dataView[i]["xC_Capa"].ToString();
                sheet.Cell(j, 3).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["xH_Capa"].ToString()) != 0)
                    sheet.Cell(j, 3).Value = dataView[i]["xH_Capa"].ToString();
                sheet.Cell(j, 4).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["xSC_Capa"].ToString()) != 0)
                    sheet.Cell(j, 4).Value = dataView[i]["xSC_Capa"].ToString();
                // Pair fields are split on '-' and the second part is written first: a flow of
                // "1200-900" puts 900 in column 5 and 1200 in column 6. Each of these strings
                // needs its separator, because without it there is only one part and index 1
                // throws. Dimensions need two 'x' separators for the same reason.
                string[] strflw = dataView[i]["xFanAirFlow"].ToString().Split('-');
                sheet.Cell(j, 5).Value = "";
                if (STC_GLB.Cnvrt_Double(strflw[1]) != 0)
                    sheet.Cell(j, 5).Value = strflw[1];
                sheet.Cell(j, 6).Value = "";
                if (STC_GLB.Cnvrt_Double(strflw[0]) != 0)
                    sheet.Cell(j, 6).Value = strflw[0];
                string[] strpre = dataView[i]["xSp"].ToString().Split('-');
                sheet.Cell(j, 7).Value = "";
                if (STC_GLB.Cnvrt_Double(strpre[1]) != 0)
                    sheet.Cell(j, 7).Value = strpre[1];
                sheet.Cell(j, 8).Value = "";
                if (STC_GLB.Cnvrt_Double(strpre[0]) != 0)
                    sheet.Cell(j, 8).Value = strpre[0];
                string[] strSnd = dataView[i]["xSound"].ToString().Split('-');
                sheet.Cell(j, 9).Value = "";
                if (STC_GLB.Cnvrt_Double(strSnd[1]) != 0)
                    sheet.Cell(j, 9).Value = strSnd[1];
                sheet.Cell(j, 10).Value = "";
                if (STC_GLB.Cnvrt_Double(strSnd[0]) != 0)
                    sheet.Cell(j, 10).Value = strSnd[0];
                sheet.Cell(j, 11).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["MCA"].ToString()) != 0)
                    sheet.Cell(j, 11).Value = dataView[i]["MCA"].ToString();
                sheet.Cell(j, 12).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["Power"].ToString()) != 0)
                    sheet.Cell(j, 12).Value = dataView[i]["Power"].ToString();
                string[] strDim = dataView[i]["xDimention"].ToString().Split('x');
                sheet.Cell(j, 13).Value = "";
                if (STC_GLB.Cnvrt_Double(strDim[0]) != 0)
                    sheet.Cell(j, 13).Value = strDim[0];
                sheet.Cell(j, 14).Value = "";
                if (STC_GLB.Cnvrt_Double(strDim[1]) != 0)
                    sheet.Cell(j, 14).Value = strDim[1];
                sheet.Cell(j, 15).Value = "";
                if (STC_GLB.Cnvrt_Double(strDim[2]) != 0)
                    sheet.Cell(j, 15).Value = strDim[2];
                sheet.Cell(j, 16).Value = "";
                if (STC_GLB.Cnvrt_Double(dataView[i]["xWeight"].ToString()) != 0)
                    sheet.Cell(j, 16).Value = dataView[i]["xWeight"].ToString();

            }

            j = 1;
            for (int i = 0; i < dt.Rows.Count; i++)   // 조합가능실내기
            // Indoor_Model
            {
                // Entries with a code of zero or less are not written, and j advances only on
                // written rows, so the RC list has no gaps.
                if (STC_GLB.Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString()) <= 0)
                    continue;

                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 18).Value = dt.Rows[i]["DisplayMember"].ToString();
                sheet.Cell(j, 19).Value = dt.Rows[i]["ValueMember"].ToString();
            }


        }

        private void Export_MS_VrfFm_OAU(IXLWorksheet sheet)
        {
        }

        /// <summary>
        /// Returns true when CM reports DX availability in element 1 of
        /// Is_IndrType_OAUDx_Available. With pb_DxUse true, the DX_Use preference must also be 1.
        /// The imports and header writing pass false; the list filling passes true.
        /// </summary>
        private bool Is_Dx_Kit_Export(bool pb_DxUse)
        {
            bool bRet = false;
            if (CM.Is_IndrType_OAUDx_Available()[1] == 1)
            {
                if (pb_DxUse)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["DX_Use"].ToString()) == 1) bRet = true;
                }
                else bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// A two-column lookup used by the list exporters. Unit_Model is an int column, so a code
        /// assigned as a string is converted, and the sorted views order codes numerically.
        /// </summary>
        private DataTable Make_ModelDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Unit_Model", typeof(int));
            dt.Columns.Add("Model_Name", typeof(string));
            return dt;
        }

        // Indoor 프로젝트 Excel헤더설정
        private void set_IndoorSheet_Header(IXLWorksheet sheet)
        {
            // Header row of the indoor project sheet. Its columns line up with Import_VRF_Indoor
            // and Export_PrjData_Indoor: name 2, comment 3, type 4, model 8, level 11, conditions
            // and capacities 13 to 18, airflow and pressure 21 and 22, system 23, RC 24. Column 17
            // holds the literal "H_DBT" instead of a language string.
            int j = 1;
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(12);
            sheet.Cell(j, 8).Value = mgo_Dba.Get_Language(5);
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(979);
            sheet.Cell(j, 13).Value = get_UnitLanguage(enm_Preference.enm_IndoorCondition, 1, "C_");
            sheet.Cell(j, 14).Value = get_UnitLanguage(enm_Preference.enm_IndoorCondition, 2, "");
            sheet.Cell(j, 15).Value = mgo_Dba.Get_Language(24);
            sheet.Cell(j, 16).Value = mgo_Dba.Get_Language(25);
            sheet.Cell(j, 17).Value = "H_DBT";
            sheet.Cell(j, 18).Value = mgo_Dba.Get_Language(26);
            sheet.Cell(j, 19).Value = mgo_Dba.Get_Language(1174);
            sheet.Cell(j, 21).Value = mgo_Dba.Get_Language(20);
            sheet.Cell(j, 22).Value = mgo_Dba.Get_Language(21);
            sheet.Cell(j, 23).Value = mgo_Dba.Get_Language(1870);
            sheet.Cell(j, 24).Value = mgo_Dba.Get_Language(14);
        }

        // Outdoor 프로젝트 Excel헤더설정
        private void set_OutdoorSheet_Header(IXLWorksheet sheet)
        {
            // Outdoor project sheet header. The partial-load labels in columns 19 and 20 end in
            // "(%)" and match the cells Import_VRF_Outdoor reads.
            int j = 1;
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(12);
            sheet.Cell(j, 8).Value = mgo_Dba.Get_Language(5);
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(121);
            sheet.Cell(j, 12).Value = mgo_Dba.Get_Language(136) + " C";
            sheet.Cell(j, 13).Value = mgo_Dba.Get_Language(136) + " H";
            sheet.Cell(j, 14).Value = mgo_Dba.Get_Language(122) + " " + mgo_Dba.Get_Language(176);
            sheet.Cell(j, 15).Value = mgo_Dba.Get_Language(131);
            sheet.Cell(j, 17).Value = mgo_Dba.Get_Language(130);
            sheet.Cell(j, 18).Value = mgo_Dba.Get_Language(1870);
            sheet.Cell(j, 19).Value = mgo_Dba.Get_Language(1205) + " " + mgo_Dba.Get_Language(6) + " (%)";
            sheet.Cell(j, 20).Value = mgo_Dba.Get_Language(1205) + " " + mgo_Dba.Get_Language(7) + " (%)";
        }

        // 멀티프로젝트 Excel헤더설정
        private void set_MultiSheet_Header(IXLWorksheet sheet)
        {
            // Multi sheet header. Outdoor fields take columns 1 to 14. Each of the six slots has
            // labels at 16 + 11i plus 0, 1, 2, 6 and 9, so slot 1 uses columns 16, 17, 18, 22 and
            // 25.
            int j = 1;
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(28) + " " + mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(28) + " " + mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(28) + " " + mgo_Dba.Get_Language(12);
            sheet.Cell(j, 8).Value = mgo_Dba.Get_Language(824);
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(136) + " C";
            sheet.Cell(j, 12).Value = mgo_Dba.Get_Language(136) + " H";
            sheet.Cell(j, 13).Value = mgo_Dba.Get_Language(128) + " C" + " DBT";
            sheet.Cell(j, 14).Value = mgo_Dba.Get_Language(128) + " H" + " DBT";
            for (int i = 0; i < 6; i++)
            {
                int hClm = 16 + i * 11;
                sheet.Cell(j, hClm).Value = mgo_Dba.Get_Language(215) + (i + 1).ToString() + " " + mgo_Dba.Get_Language(9);
                sheet.Cell(j, hClm + 1).Value = mgo_Dba.Get_Language(215) + (i + 1).ToString() + " " + mgo_Dba.Get_Language(13);
                sheet.Cell(j, hClm + 1 + 1).Value = mgo_Dba.Get_Language(215) + (i + 1).ToString() + " " + mgo_Dba.Get_Language(12);
                sheet.Cell(j, hClm + 5 + 1).Value = mgo_Dba.Get_Language(215) + (i + 1).ToString() + " " + mgo_Dba.Get_Language(5);
                sheet.Cell(j, hClm + 8 + 1).Value = mgo_Dba.Get_Language(215) + (i + 1).ToString() + " " + mgo_Dba.Get_Language(14);
            }
        }

        // 싱글(냉난동기) 프로젝트 Excel헤더설정
        private void set_SingleSheet_Header(IXLWorksheet sheet)
        {
            // Single sheet header. Its columns match Import_Single and Export_PrjData_SN, with the
            // RC label in column 26; Import_Single reads the RC code from column 27.
            int j = 1;
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(215) + " " + mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(215) + " " + mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(119);
            sheet.Cell(j, 5).Value = mgo_Dba.Get_Language(825);
            sheet.Cell(j, 7).Value = mgo_Dba.Get_Language(215) + " " + mgo_Dba.Get_Language(12);
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(215) + " " + mgo_Dba.Get_Language(5);
            sheet.Cell(j, 13).Value = mgo_Dba.Get_Language(24);
            sheet.Cell(j, 14).Value = mgo_Dba.Get_Language(25);
            sheet.Cell(j, 15).Value = mgo_Dba.Get_Language(26);
            sheet.Cell(j, 16).Value = mgo_Dba.Get_Language(128) + " C" + " DBT";
            sheet.Cell(j, 17).Value = mgo_Dba.Get_Language(128) + " H";
            sheet.Cell(j, 18).Value = mgo_Dba.Get_Language(28) + " " + mgo_Dba.Get_Language(9);
            sheet.Cell(j, 19).Value = mgo_Dba.Get_Language(28) + " " + mgo_Dba.Get_Language(13);
            sheet.Cell(j, 20).Value = mgo_Dba.Get_Language(127) + " C" + " DBT";
            sheet.Cell(j, 21).Value = mgo_Dba.Get_Language(127) + " H";
            sheet.Cell(j, 22).Value = mgo_Dba.Get_Language(122) + " " + mgo_Dba.Get_Language(176);
            sheet.Cell(j, 23).Value = mgo_Dba.Get_Language(131);
            sheet.Cell(j, 25).Value = mgo_Dba.Get_Language(843);
            sheet.Cell(j, 26).Value = mgo_Dba.Get_Language(14);
        }

        private void set_DxKit_IndoorSheet_Header(IXLWorksheet sheet)
        {
            // DX indoor header. Cell G1 gets "C_" plus the indoor condition unit label, and this
            // is the cell is_Include_WDT tests on import.
            int j = 1; 
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(192);
            sheet.Cell(j, 5).Value = mgo_Dba.Get_Language(916);
            sheet.Cell(j, 6).Value = mgo_Dba.Get_Language(917);

            sheet.Cell(j, 7).Value = get_UnitLanguage(enm_Preference.enm_IndoorCondition, 1, "C_");
            sheet.Cell(j, 8).Value = get_UnitLanguage(enm_Preference.enm_IndoorCondition, 2, "");
            sheet.Cell(j, 9).Value = mgo_Dba.Get_Language(919);
            sheet.Cell(j, 10).Value = "H_"+mgo_Dba.Get_Language(933);
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(939);
            sheet.Cell(j, 12).Value = mgo_Dba.Get_Language(938);
            sheet.Cell(j, 13).Value = mgo_Dba.Get_Language(1870);
            sheet.Cell(j, 14).Value = mgo_Dba.Get_Language(14);
            sheet.Cell(j, 15).Value = mgo_Dba.Get_Language(918);
            sheet.Cell(j, 16).Value = mgo_Dba.Get_Language(46) +" " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 17).Value = mgo_Dba.Get_Language(46) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 18).Value = mgo_Dba.Get_Language(922) + " " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 19).Value = mgo_Dba.Get_Language(922) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 20).Value = mgo_Dba.Get_Language(237) + " " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 21).Value = mgo_Dba.Get_Language(237) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 22).Value = mgo_Dba.Get_Language(238);
            sheet.Cell(j, 23).Value = mgo_Dba.Get_Language(923);
            sheet.Cell(j, 24).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(925);
            sheet.Cell(j, 25).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(51);
            sheet.Cell(j, 26).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(942);
            sheet.Cell(j, 27).Value = mgo_Dba.Get_Language(51);
        }
        private void set_DxKit_OutdoorSheet_Header(IXLWorksheet sheet)
        {
            // DX OAU header. Cell I1 gets a language string followed by "C_" and the unit label,
            // and is_Include_WDT tests this cell on import, so the wet-bulb switch follows the
            // preference active at export time.
            int j = 1;
            sheet.Cell(j, 1).Value = mgo_Dba.Get_Language(698);
            sheet.Cell(j, 2).Value = mgo_Dba.Get_Language(9);
            sheet.Cell(j, 3).Value = mgo_Dba.Get_Language(13);
            sheet.Cell(j, 4).Value = mgo_Dba.Get_Language(192);
            sheet.Cell(j, 5).Value = mgo_Dba.Get_Language(916);
            sheet.Cell(j, 6).Value = mgo_Dba.Get_Language(917);

            sheet.Cell(j, 7).Value = mgo_Dba.Get_Language(875) + " C" + "_"+ mgo_Dba.Get_Language(933);
            sheet.Cell(j, 8).Value = mgo_Dba.Get_Language(875) + " C" + "_" + mgo_Dba.Get_Language(934);
            sheet.Cell(j, 9).Value = mgo_Dba.Get_Language(876)+ " " + get_UnitLanguage(enm_Preference.enm_IndoorCondition, 1, "C_");
            sheet.Cell(j, 10).Value = get_UnitLanguage(enm_Preference.enm_IndoorCondition, 2, "");
            sheet.Cell(j, 11).Value = mgo_Dba.Get_Language(919);
            sheet.Cell(j, 12).Value = mgo_Dba.Get_Language(875) + " H" + "_" + mgo_Dba.Get_Language(933);
            sheet.Cell(j, 13).Value = mgo_Dba.Get_Language(876) + " H" + "_" + mgo_Dba.Get_Language(933);
            sheet.Cell(j, 14).Value = mgo_Dba.Get_Language(939);
            sheet.Cell(j, 15).Value = mgo_Dba.Get_Language(938);
            sheet.Cell(j, 16).Value = mgo_Dba.Get_Language(1870);
            sheet.Cell(j, 17).Value = mgo_Dba.Get_Language(14);
            sheet.Cell(j, 18).Value = mgo_Dba.Get_Language(918);
            sheet.Cell(j, 19).Value = mgo_Dba.Get_Language(46) + " " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 20).Value = mgo_Dba.Get_Language(46) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 21).Value = mgo_Dba.Get_Language(922) + " " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 22).Value = mgo_Dba.Get_Language(922) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 23).Value = mgo_Dba.Get_Language(237) + " " + mgo_Dba.Get_Language(920);
            sheet.Cell(j, 24).Value = mgo_Dba.Get_Language(237) + " " + mgo_Dba.Get_Language(921);
            sheet.Cell(j, 25).Value = mgo_Dba.Get_Language(238);
            sheet.Cell(j, 26).Value = mgo_Dba.Get_Language(923);
            sheet.Cell(j, 27).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(925);
            sheet.Cell(j, 28).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(51);
            sheet.Cell(j, 29).Value = mgo_Dba.Get_Language(48) + " " + mgo_Dba.Get_Language(942);
            sheet.Cell(j, 30).Value = mgo_Dba.Get_Language(51);
        }
        private void set_OAUSheet_Header(IXLWorksheet sheet)
        {
        }

        // Pref에서 단위 가져오기
        private string get_UnitLanguage(enm_Preference p_Pref, int pi_subIdx, string ps_Add)
        {
            // Finds the preference column named by Utils._strPref for p_Pref and reads its integer
            // setting, using 0 when that column is absent. It then asks Utils.Get_stringUnit for
            // the label of sub-item pi_subIdx and prefixes ps_Add, for example "C_".
            DataRow drPref = Utils._dtPrefernce.Rows[0];
            string s1 = Utils._strPref[(int)p_Pref];
            int i = 0;
            if (Utils._dtPrefernce.Columns.Contains(s1)) i = STC_GLB.Cnvrt_int(0, drPref[s1].ToString());
            string s = Utils.Get_stringUnit((int)p_Pref, i, pi_subIdx);
            s = ps_Add + s;
            return s;
        }

        /// <summary>
        /// Schema for the single-unit grid. Capacity and temperature fields are strings, so imports
        /// can store empty strings for missing values. Aperture_Ratio and DispOrder are in the
        /// schema, but Import_Single does not fill them.
        /// </summary>
        public DataTable Make_Single_DgvData()
        {
            DataTable dataTableAdd = new DataTable();
            {
                dataTableAdd.Columns.Add("SerNo", typeof(System.Int32));

                dataTableAdd.Columns.Add("Series", typeof(System.String));
                dataTableAdd.Columns.Add("INDR_Index", typeof(System.Int32));
                dataTableAdd.Columns.Add("INDR_UName", typeof(System.String));
                dataTableAdd.Columns.Add("INDR_Comment", typeof(System.String));
                dataTableAdd.Columns.Add("INDR_Type", typeof(System.Int32));
                dataTableAdd.Columns.Add("INDR_Model", typeof(System.Int32));

                dataTableAdd.Columns.Add("xINDR_Type", typeof(System.String));
                dataTableAdd.Columns.Add("xINDR_Model", typeof(System.String));
                dataTableAdd.Columns.Add("xRqTC", typeof(System.String));
                dataTableAdd.Columns.Add("xRqSC", typeof(System.String));
                dataTableAdd.Columns.Add("xRqHC", typeof(System.String));
                dataTableAdd.Columns.Add("xTmp_C", typeof(System.String));
                dataTableAdd.Columns.Add("xRH_TmH", typeof(System.String));
                dataTableAdd.Columns.Add("xTempH", typeof(System.String));

                dataTableAdd.Columns.Add("xAirFlow", typeof(System.String));
                dataTableAdd.Columns.Add("xPressure", typeof(System.String));
                dataTableAdd.Columns.Add("RC1_Type", typeof(System.Int32));
                dataTableAdd.Columns.Add("xRC1", typeof(System.String));

                dataTableAdd.Columns.Add("Outdr_Index", typeof(System.Int32));
                dataTableAdd.Columns.Add("Refrigerant", typeof(System.String));
                dataTableAdd.Columns.Add("Outdr_Type", typeof(System.Int32));
                dataTableAdd.Columns.Add("Outdr_Model", typeof(System.Int32));
                dataTableAdd.Columns.Add("xOutdr_Type", typeof(System.String));
                dataTableAdd.Columns.Add("xOutdr_Model", typeof(System.String));
                dataTableAdd.Columns.Add("xTemp_C", typeof(System.String));
                dataTableAdd.Columns.Add("xTemp_H", typeof(System.String));
                dataTableAdd.Columns.Add("Outdr_UName", typeof(System.String));
                dataTableAdd.Columns.Add("Outdr_Comment", typeof(System.String));
                dataTableAdd.Columns.Add("xActPLength", typeof(System.String));

                dataTableAdd.Columns.Add("Position", typeof(System.Int32));
                dataTableAdd.Columns.Add("xHeightDiff", typeof(System.String));
                dataTableAdd.Columns.Add("MA_Flag", typeof(System.Int32));
                dataTableAdd.Columns.Add("RfgSysNo", typeof(System.Int32));
                dataTableAdd.Columns.Add("AddFlg", typeof(System.Int32));
                dataTableAdd.Columns.Add("ModFlg", typeof(System.Int32));

                dataTableAdd.Columns.Add("Aperture_Ratio", typeof(System.String));
                dataTableAdd.Columns.Add("DispOrder", typeof(System.Int32));
            }

            return dataTableAdd;
        }
        /// <summary>
        /// Schema for the multi grid: 15 outdoor columns, nine columns for each of six indoor slots
        /// with suffixes _1 to _6, and three trailing columns, giving 15 + 54 + 3 = 72 columns.
        /// </summary>
        public DataTable Make_Multi_DgvData()
        {
            DataTable dataTableAdd = new DataTable();
            {
                dataTableAdd.Columns.Add("SerNo", typeof(int));
                dataTableAdd.Columns.Add("Series", typeof(string));
                dataTableAdd.Columns.Add("Outdr_Index", typeof(int));
                dataTableAdd.Columns.Add("Outdr_UName", typeof(string));
                dataTableAdd.Columns.Add("Outdr_Comment", typeof(string));
                dataTableAdd.Columns.Add("Outdr_Type", typeof(int));
                dataTableAdd.Columns.Add("Outdr_Model", typeof(int));
                dataTableAdd.Columns.Add("xOutdr_Type", typeof(string));
                dataTableAdd.Columns.Add("xOutdr_Model", typeof(string));
                dataTableAdd.Columns.Add("xTemp_C", typeof(string));
                dataTableAdd.Columns.Add("xTemp_H", typeof(string));
                dataTableAdd.Columns.Add("xIndrTemp_C", typeof(string));
                dataTableAdd.Columns.Add("xRH_TmH", typeof(string));
                dataTableAdd.Columns.Add("xIndrTemp_H", typeof(string));
                dataTableAdd.Columns.Add("MA_Flag", typeof(int));
                for (int k = 0; k < 6; k++)
                {
                    string col1 = "INDR_Index_" + (k + 1).ToString();
                    string col2 = "INDR_UName_" + (k + 1).ToString();
                    string col3 = "INDR_Comment_" + (k + 1).ToString();
                    string col4 = "INDR_Type_" + (k + 1).ToString();
                    string col5 = "INDR_Model_" + (k + 1).ToString();
                    string col6 = "xINDR_Type_" + (k + 1).ToString();
                    string col7 = "xINDR_Model_" + (k + 1).ToString();
                    string col8 = "INDR_RC_" + (k + 1).ToString();
                    string col9 = "xINDR_RC_" + (k + 1).ToString();
                    dataTableAdd.Columns.Add(col1, typeof(int));
                    dataTableAdd.Columns.Add(col2, typeof(string));
                    dataTableAdd.Columns.Add(col3, typeof(string));
                    dataTableAdd.Columns.Add(col4, typeof(int));
                    dataTableAdd.Columns.Add(col5, typeof(int));
                    dataTableAdd.Columns.Add(col6, typeof(string));
                    dataTableAdd.Columns.Add(col7, typeof(string));
                    dataTableAdd.Columns.Add(col8, typeof(int));
                    dataTableAdd.Columns.Add(col9, typeof(string));
                }
                dataTableAdd.Columns.Add("RfgSysNo", typeof(int));
                dataTableAdd.Columns.Add("AddFlg", typeof(int));
                dataTableAdd.Columns.Add("ModFlg", typeof(int));
            }
            return dataTableAdd;
        }
        /// <summary>
        /// Takes the column layout returned by the current series' indoor data query, removes its
        /// rows and adds six grid columns. The query result must not already contain any of those
        /// six names, or Columns.Add throws.
        /// </summary>
        public DataTable Make_Indoor_DgvData()
        {
            DataTable dataTableAdd = mgo_Dba.get_IndoorData(Utils._Series, false);
            dataTableAdd.Rows.Clear();
            Add_Column_Unit_DgvData(ref dataTableAdd);

            return dataTableAdd;
        }
        /// <summary>
        /// Adds the serial number, type name, RC name, system number and add/modify flag columns
        /// that the imports and exports in this class read and write.
        /// </summary>
        public void Add_Column_Unit_DgvData(ref DataTable pdttbl)
        {
            // 추가항목
            pdttbl.Columns.Add("SerNo", typeof(int));
            pdttbl.Columns.Add("xTypeName", typeof(string));
            pdttbl.Columns.Add("xRC1", typeof(System.String));
            pdttbl.Columns.Add("RfgSysNo", typeof(int));
            pdttbl.Columns.Add("AddFlg", typeof(int));
            pdttbl.Columns.Add("ModFlg", typeof(int));
        }
        /// <summary>
        /// Outdoor counterpart of Make_Indoor_DgvData, with the same six added columns and the same
        /// rule on duplicate names.
        /// </summary>
        public DataTable Make_Outdoor_DgvData()
        {
            DataTable dataTableAdd = mgo_Dba.get_OutdoorData(Utils._Series);
            dataTableAdd.Rows.Clear();
            Add_Column_Unit_DgvData(ref dataTableAdd);

            return dataTableAdd;
        }
        /// <summary>
        /// Checks the two partial-load strings in place. Each is kept only when it is numeric and
        /// within the limits CM returns for its index; otherwise it is set to "". Either value
        /// being in range sets bOK[1], so the result is true when at least one survives. For
        /// example, "120" outside index 0's limits and "40" inside index 1's give "" and "40", with
        /// true.
        /// </summary>
        private bool IsitOK_Partial(ref string[] ps_partial)
        {
            double vVal = 0;
            bool[] bOK = { false, false };
            bool bRet = false;
            for (int i = 0; i < 2; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Isnumeric(ps_partial[i]))
                {
                    vVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_partial[i]);
                    double[] dHiLo = CM.Get_Purtial_HiLowLimit(i);
                    if (vVal >= dHiLo[0] && vVal <= dHiLo[1]) bOK[1] = true;
                    else ps_partial[i] = "";
                }
                else ps_partial[i] = "";
            }
            if (bOK[0] || bOK[1]) bRet = true;
            return bRet;
        }

        #region Project Data Export
        /// <summary>
        /// Runs Export_Excel to create and fill the workbook, then reopens the saved file and
        /// writes the project rows for the current series. ML writes to Mlt, SN to Single, and V2
        /// to the indoor, outdoor and both DX sheets; other series get no project rows. Nothing
        /// happens after Export_Excel is cancelled or fails.
        /// </summary>
        public void Export_ProjectData()
        {
            // Excel File
            string exlFileNme = Export_Excel();

            if (exlFileNme != "")
            {
                g_PGBfrm = new Forms.ProgressBar_Form();
                g_PGBfrm.Title = mgo_Dba.Get_Language(2292) + mgo_Dba.Get_Language(98);
                g_PGBfrm.TopMost = true;
                g_PGBfrm.Show();


                // A local sheet list indexed differently from gs_sheets: 2 is Mlt, 3 is Single,
                // and 4 and 5 are the DX sheets.
                string[] sheetName = { "VRF_Indoor", "VRF_Outdoor", "Mlt", "Single", "VRF_DX_KIT_In", "VRF_DX_KIT_OAU" };


                #region Open Sheet
                using (XLWorkbook workBook = new XLWorkbook(exlFileNme))
                {
                    IXLWorksheet sheet = workBook.Worksheet(sheetName[0]);
                    // Export_Excel has restored Utils._Series by this point, so this choice uses
                    // the caller's series.
                    if (Utils._Series == enm_Series.ML.ToString())
                    {
                        sheet = workBook.Worksheet(sheetName[2]); // Multi
                        Export_PrjData_ML(gdt_Multi, sheet);
                    }
                    else if (Utils._Series == enm_Series.SN.ToString())
                    {
                        sheet = workBook.Worksheet(sheetName[3]); // Single
                        Export_PrjData_SN(gdt_Single, sheet);
                    }
                    else if (Utils._Series == enm_Series.V2.ToString())
                    {
                        sheet = workBook.Worksheet(sheetName[0]); // Indoor
                        Export_PrjData_Indoor(gdt_Indoor, sheet);
                        sheet = workBook.Worksheet(sheetName[1]);   // Outdoor
                        Export_PrjData_Outdoor(gdt_Outdoor, sheet);
                        sheet = workBook.Worksheet(sheetName[4]);   // DxKit Indoor
                        Export_PrjData_DxKitIn(gdt_DXKit_In, gdt_DXK_CnctUnt, sheet);
                        sheet = workBook.Worksheet(sheetName[5]);   // DxKit Outdoor
                        Export_PrjData_DxKitOut(gdt_DXKit_Out, gdt_DXK_CnctUnt, sheet);
                    }
                    workBook.SaveAs(exlFileNme);
                }
                #endregion
                g_PGBfrm.Close();
                g_PGBfrm.Dispose();
            }
        }
        /// <summary>
        /// Writes one row per table row, starting at sheet row 2; column 1 keeps whatever the base
        /// workbook has. The model name is written only for a nonzero model, and the RC display
        /// name only when its code is found.
        /// </summary>
        private void Export_PrjData_Indoor(DataTable pdt_Indoor, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["INDR_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["INDR_Comment"].ToString();
                sheet.Cell(j, 4).Value = dr["xTypeName"].ToString();
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) != 0)
                    sheet.Cell(j, 8).Value = dr["xModel"].ToString();
                int level_ID = STC_GLB.Cnvrt_int(0, dr["Level_ID"].ToString());
                sheet.Cell(j, 11).Value = Get_AirflowLevel(level_ID);
                sheet.Cell(j, 13).Value = dr["xTmp_C"].ToString();
                sheet.Cell(j, 14).Value = dr["xRH_TmH"].ToString();
                sheet.Cell(j, 15).Value = dr["xRqTC"].ToString();
                sheet.Cell(j, 16).Value = dr["xRqSC"].ToString();
                sheet.Cell(j, 17).Value = dr["xTempH"].ToString();
                sheet.Cell(j, 18).Value = dr["xRqHC"].ToString();
                sheet.Cell(j, 21).Value = dr["xAirFlow"].ToString();
                sheet.Cell(j, 22).Value = dr["xPressure"].ToString();
                // Column 23 shows the linked outdoor index when it is positive, and the stored
                // RfgSysNo otherwise. For example, Outdr_Index 7 writes 7, while Outdr_Index 0
                // writes the RfgSysNo value.
                int RfgSysNo = STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                if (RfgSysNo > 0)
                    sheet.Cell(j, 23).Value = RfgSysNo;
                else
                    sheet.Cell(j, 23).Value = dr["RfgSysNo"].ToString();
                int RC1_Type = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                // The RC list is fetched again for each row and then searched by code.
                DataTable dt_RCtyp = DIF.Get_RCType_4ExcelExport(Utils._Series);
                System.Data.DataRow[] dRs = dt_RCtyp.Select(string.Format("ValueMember = {0}", RC1_Type));
                if (dRs.Length > 0) sheet.Cell(j, 24).Value = dRs[0]["DisplayMember"].ToString();
            }
        }
        /// <summary>
        /// Writes DX indoor rows. Identity, capacities and temperatures go in columns 2 to 11, with
        /// column 8 blanked. The two-way picture number goes in 12, the system number in 13, the RC
        /// name in 14 and the RC code in 96. The rated capacity goes in 15 and the connected-unit
        /// values in 16 to 27.
        /// </summary>
        private void Export_PrjData_DxKitIn(DataTable pdt_DXKit_In, DataTable pdt_DXK_CnctUnt, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_DXKit_In.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["INDR_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["INDR_Comment"].ToString();
                sheet.Cell(j, 5).Value = dr["CUnt_Model"].ToString();
                sheet.Cell(j, 6).Value = dr["xRqTC"].ToString();
                sheet.Cell(j, 7).Value = dr["xTmp_C"].ToString();
                sheet.Cell(j, 8).Value = "";
                sheet.Cell(j, 9).Value = dr["xRqHC"].ToString();
                sheet.Cell(j, 10).Value = dr["xTempH"].ToString();
                sheet.Cell(j, 11).Value = dr["xDXK_HtExchng"].ToString();
                int pictNo = STC_GLB.Cnvrt_int(0, dr["CUnt_PictNo"].ToString());
                if (pictNo != 2) pictNo = 1;
                sheet.Cell(j, 12).Value = pictNo;
                int RfgSysNo = STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                if (RfgSysNo > 0)
                    sheet.Cell(j, 13).Value = RfgSysNo;
                else
                    sheet.Cell(j, 13).Value = dr["RfgSysNo"].ToString();
                // A rated capacity that converts to 0 is written as an empty cell; any other value
                // is converted back to display units.
                if (STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString()) == 0)
                    sheet.Cell(j, 15).Value = "";
                else 
                    sheet.Cell(j, 15).Value = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString()));

                // The connected-unit values are found by this row's INDR_Index and the current
                // series.
                Export_DXK_CnctUnt(pdt_DXK_CnctUnt, dr["INDR_Index"].ToString(), j, sheet, 16);
                int RC1_Type = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                DataTable dt_RCtyp = DIF.Get_RCType_4ExcelExport(Utils._Series);
                System.Data.DataRow[] dRs = dt_RCtyp.Select(string.Format("ValueMember = {0}", RC1_Type));
                if (dRs.Length > 0) sheet.Cell(j, 14).Value = dRs[0]["DisplayMember"].ToString();
                sheet.Cell(j, 96).Value = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
            }
        }
        /// <summary>
        /// Writes DX OAU rows in the OAU layout. Discharge and entering temperatures go in 7, 9, 12
        /// and 13, with 8 and 10 blank. The picture goes in 15, the system number in 16, the RC
        /// name in 17 and the code in 96. The rated capacity goes in 18 and the connected-unit
        /// values in 19 to 30.
        /// </summary>
        private void Export_PrjData_DxKitOut(DataTable pdt_DXKit_Out, DataTable pdt_DXK_CnctUnt, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_DXKit_Out.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["INDR_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["INDR_Comment"].ToString();
                sheet.Cell(j, 5).Value = dr["CUnt_Model"].ToString();
                sheet.Cell(j, 6).Value = dr["xRqTC"].ToString();
                sheet.Cell(j, 7).Value = dr["xDiscg_DBT_C"].ToString();
                sheet.Cell(j, 8).Value = "";
                sheet.Cell(j, 9).Value = dr["xTmp_C"].ToString();
                sheet.Cell(j, 10).Value = "";
                sheet.Cell(j, 11).Value = dr["xRqHC"].ToString();
                sheet.Cell(j, 12).Value = dr["xDiscg_DBT_H"].ToString();
                sheet.Cell(j, 13).Value = dr["xTempH"].ToString();
                sheet.Cell(j, 14).Value = dr["xDXK_HtExchng"].ToString();
                int pictNo = STC_GLB.Cnvrt_int(0, dr["CUnt_PictNo"].ToString());
                if (pictNo != 2) pictNo = 1;
                sheet.Cell(j, 15).Value = pictNo;
                int RfgSysNo = STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                if (RfgSysNo > 0)
                    sheet.Cell(j, 16).Value = RfgSysNo;
                else
                    sheet.Cell(j, 16).Value = dr["RfgSysNo"].ToString();
                if (STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString()) == 0)
                    sheet.Cell(j, 18).Value = "";
                else
                    sheet.Cell(j, 18).Value = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString()));
                Export_DXK_CnctUnt(pdt_DXK_CnctUnt, dr["INDR_Index"].ToString(), j, sheet, 19);
                int RC1_Type = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                DataTable dt_RCtyp = DIF.Get_RCType_4ExcelExport(Utils._Series);
                System.Data.DataRow[] dRs = dt_RCtyp.Select(string.Format("ValueMember = {0}", RC1_Type));
                if (dRs.Length > 0) sheet.Cell(j, 17).Value = dRs[0]["DisplayMember"].ToString();
                sheet.Cell(j, 96).Value = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
            }
        }
        /// <summary>
        /// Clears the twelve cells from pi_Frm to pi_Frm + 11. It then writes values from the first
        /// connected-unit row matching INDR_Index and the current series, converted back to display
        /// units and written only when nonzero. With pi_Frm 19 the cells are 19 to 30. When no row
        /// matches, the cells stay cleared.
        /// </summary>
        private void Export_DXK_CnctUnt(DataTable pdt_DXK_CnctUnt,string ps_INDR_Index, int pi_row, IXLWorksheet sheet, int pi_Frm)
        {
            int iClmn = 11;
            string str = "";
            double dVal = 0;

            for (int i = pi_Frm; i <= (pi_Frm + iClmn); i++) sheet.Cell(pi_row, i).Value = "";
            DataView dv = new DataView(pdt_DXK_CnctUnt);
            // The index is inserted unquoted and the series through Utils.StringAdd. If several
            // rows share an index and series, only the first is used.
            dv.RowFilter = string.Format("INDR_Index = {0} And Series = {1}", ps_INDR_Index, Utils.StringAdd(Utils._Series));
            if (dv.Count > 0)
            {
                DataTable dtCnt = dv.ToTable();
                // Flow, pressure and weight are converted from the parsed number, while the other
                // fields pass the stored text to UC.
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["FanAirFlow_H"].ToString());
                str = UC.CnvertActFlow(dVal);
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["FanAirFlow_L"].ToString());
                str = UC.CnvertActFlow(dVal);
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 1).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Sp_High"].ToString());
                str = UC.CnvertActPressure(dVal);
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 2).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Sp_Low"].ToString());
                str = UC.CnvertActPressure(dVal);
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 3).Value = str;
                // From here to the weight, whether a cell is written depends on the value of
                // the field being written.
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Sound_H"].ToString());
                str = UC.format_Sound(dtCnt.Rows[0]["Sound_H"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 4).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Sound_L"].ToString());
                str = UC.format_Sound(dtCnt.Rows[0]["Sound_L"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 5).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["MCA"].ToString());
                str = UC.format_Amp(dtCnt.Rows[0]["MCA"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 6).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Power"].ToString());
                str = UC.format_Power(dtCnt.Rows[0]["Power"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 7).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Dimention_H"].ToString());
                str = UC.CnvertActDimension(dtCnt.Rows[0]["Dimention_H"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 8).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Dimention_W"].ToString());
                str = UC.CnvertActDimension(dtCnt.Rows[0]["Dimention_W"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 9).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Dimention_L"].ToString());
                str = UC.CnvertActDimension(dtCnt.Rows[0]["Dimention_L"].ToString());
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 10).Value = str;
                dVal = STC_GLB.Cnvrt_Double(dtCnt.Rows[0]["Weight"].ToString());
                str = UC.CnvertActWeight(dVal);
                if (dVal != 0) sheet.Cell(pi_row, pi_Frm + 11).Value = str;
            }
        }
        /// <summary>
        /// Writes outdoor rows: names, type and model, connection, temperatures, and the raw pipe
        /// length and height difference. The position label goes in 15 and Outdr_Index in column
        /// 18. Partial-load values are written only when PercialFlg is 1.
        /// </summary>
        private void Export_PrjData_Outdoor(DataTable pdt_Outdoor, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_Outdoor.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["Outdr_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["Outdr_Comment"].ToString();
                sheet.Cell(j, 4).Value = dr["xTypeName"].ToString();
                if (STC_GLB.Cnvrt_int(0, dr["Outdr_Model"].ToString()) > 0)
                    sheet.Cell(j, 8).Value = dr["xModelName"].ToString();
                sheet.Cell(j, 11).Value = dr["Connect"].ToString();
                sheet.Cell(j, 12).Value = dr["xTemp_C"].ToString();
                sheet.Cell(j, 13).Value = dr["xTemp_H"].ToString();
                sheet.Cell(j, 14).Value = dr["xActPLength"].ToString();
                int position = STC_GLB.Cnvrt_int(0, dr["Position"].ToString());
                sheet.Cell(j, 15).Value = Get_PositionLevel(position);
                sheet.Cell(j, 17).Value = dr["xHeightDiff"].ToString();
                sheet.Cell(j, 18).Value = dr["Outdr_Index"].ToString();
                if (STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) == 1)
                {
                    sheet.Cell(j, 19).Value = dr["Parcial_C"].ToString();
                    sheet.Cell(j, 20).Value = dr["Parcial_H"].ToString();
                }
            }
        }
        /// <summary>
        /// Writes single-unit rows: indoor and outdoor names, refrigerant, the display types, the
        /// indoor model when it is nonzero, and capacities and temperatures. The position label
        /// goes in 23, and the RC name, taken from the SN RC list, goes in 26.
        /// </summary>
        private void Export_PrjData_SN(DataTable pdt_Single, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_Single.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["INDR_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["INDR_Comment"].ToString();
                sheet.Cell(j, 4).Value = dr["Refrigerant"].ToString();
                sheet.Cell(j, 5).Value = dr["xOutdr_Type"].ToString();
                sheet.Cell(j, 7).Value = dr["xINDR_Type"].ToString();

                if (STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) != 0)
                    sheet.Cell(j, 11).Value = dr["xINDR_Model"].ToString();
                sheet.Cell(j, 13).Value = dr["xRqTC"].ToString();
                sheet.Cell(j, 14).Value = dr["xRqSC"].ToString();
                sheet.Cell(j, 15).Value = dr["xRqHC"].ToString();
                sheet.Cell(j, 16).Value = dr["xTmp_C"].ToString();
                sheet.Cell(j, 17).Value = dr["xTempH"].ToString();
                sheet.Cell(j, 18).Value = dr["Outdr_UName"].ToString();
                sheet.Cell(j, 19).Value = dr["Outdr_Comment"].ToString();
                sheet.Cell(j, 20).Value = dr["xTemp_C"].ToString();
                sheet.Cell(j, 21).Value = dr["xTemp_H"].ToString();
                sheet.Cell(j, 22).Value = dr["xActPLength"].ToString();
                int position = STC_GLB.Cnvrt_int(0, dr["Position"].ToString());
                sheet.Cell(j, 23).Value = Get_PositionLevel(position);
                sheet.Cell(j, 25).Value = dr["xHeightDiff"].ToString();
                int RC1_Type = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                DataTable dt_RCtyp = DIF.Get_RCType_SN_4ExcelExport(Utils._Series);
                System.Data.DataRow[] dRs = dt_RCtyp.Select(string.Format("ValueMember = {0}", RC1_Type));
                if (dRs.Length > 0) sheet.Cell(j, 26).Value = dRs[0]["DisplayMember"].ToString();
            }
        }
        /// <summary>
        /// Writes multi rows. Outdoor fields go in columns 2 to 14. For each of the six slots at 16
        /// + 11i, the name, comment, type name, model name and RC name go at offsets 0, 1, 2, 6 and
        /// 9. Empty slots write empty strings, because DBNull converts to "".
        /// </summary>
        private void Export_PrjData_ML(DataTable pdt_Multi, IXLWorksheet sheet)
        {
            int j = 1;
            foreach (DataRow dr in pdt_Multi.Rows)
            {
                g_PGBfrm.IncreasePGB();
                j++;
                sheet.Cell(j, 2).Value = dr["Outdr_UName"].ToString();
                sheet.Cell(j, 3).Value = dr["Outdr_Comment"].ToString();
                sheet.Cell(j, 4).Value = dr["xOutdr_Type"].ToString();
                if (STC_GLB.Cnvrt_int(0, dr["Outdr_Model"].ToString()) != 0)
                    sheet.Cell(j, 8).Value = dr["xOutdr_Model"].ToString();
                sheet.Cell(j, 11).Value = dr["xTemp_C"].ToString();
                sheet.Cell(j, 12).Value = dr["xTemp_H"].ToString();
                sheet.Cell(j, 13).Value = dr["xIndrTemp_C"].ToString();
                sheet.Cell(j, 14).Value = dr["xIndrTemp_H"].ToString();
                for (int i = 0; i < 6; i++)
                {
                    string col1 = "INDR_UName_" + (i + 1).ToString();
                    string col2 = "INDR_Comment_" + (i + 1).ToString();
                    string col3 = "INDR_Type_" + (i + 1).ToString();
                    string col4 = "INDR_Model_" + (i + 1).ToString();
                    string col5 = "xINDR_Type_" + (i + 1).ToString();
                    string col6 = "xINDR_Model_" + (i + 1).ToString();
                    string col7 = "INDR_RC_" + (i + 1).ToString();
                    string col8 = "xINDR_RC_" + (i + 1).ToString();
                    sheet.Cell(j, 16 + i * 11).Value = dr[col1].ToString();
                    sheet.Cell(j, 17 + i * 11).Value = dr[col2].ToString();
                    sheet.Cell(j, 18 + i * 11).Value = dr[col5].ToString();
                    sheet.Cell(j, 22 + i * 11).Value = dr[col6].ToString();
                    sheet.Cell(j, 25 + i * 11).Value = dr[col8].ToString();
                }
            }
        }
        /// <summary>
        /// 프로젝트 내보내기 Excel 파일주소명 선택
        /// </summary>
        public string Select_ExcelFile()
        {
            // Returns the chosen path, or an empty string on cancel. A missing file only raises a
            // message, and its path is still returned.
            string strfName = "";
            OpenFileDialog ofileDialog = new OpenFileDialog();
            ofileDialog.Filter = mgo_Dba.Get_Language(775) + mgo_Dba.Get_Language(425) + "(*.xlsx)|*.xlsx";
            ofileDialog.Title = mgo_Dba.Get_Language(443);
            ofileDialog.InitialDirectory =  Utils._DataFolder;
            ofileDialog.RestoreDirectory = true;
            ofileDialog.CheckFileExists = true;
            ofileDialog.CheckPathExists = true;
            if (ofileDialog.ShowDialog() == DialogResult.OK)
            {
                strfName = ofileDialog.FileName;
                if (!File.Exists(strfName)) MessageBox.Show(mgo_Dba.Get_Language(1423));
            }
            return strfName;
        }
        #endregion

        #region AHU
        /// <summary>
        /// Imports the AHU sheet, validates every row through Check_AHU_ImprtData and saves the
        /// rows only if all pass. On success, a dialog reports the row count. On failure, the first
        /// bad row and the label of the failing item are shown and nothing is saved. The progress
        /// form is closed before either message.
        /// </summary>
        public void Import_AHUExcel_File(string ps_ExlFile)
        {
            g_PGBfrm = new Forms.ProgressBar_Form();
            g_PGBfrm.Title = mgo_Dba.Get_Language(2293) + mgo_Dba.Get_Language(98);
            g_PGBfrm.TopMost = true;
            g_PGBfrm.Show();
            DataTable pdt_Indr = Import_AHU(ps_ExlFile);
            int[] pi_ErrLine = new int[2];
            // pi_ErrLine[0] is the 1-based table row. It sits on sheet row pi_ErrLine[0] + 2,
            // because data starts at row 3 and every row up to the stop is kept.
            if (Check_AHU_ImprtData(pdt_Indr, out pi_ErrLine))
            {
                Save_AHUImportData(pdt_Indr);
                g_PGBfrm.Close();
                g_PGBfrm.Dispose();
                Utils.ShowOKDialog(mgo_Dba.Get_Language(1884) + " : " + pdt_Indr.Rows.Count.ToString());
            }
            else
            {
                g_PGBfrm.Close();
                g_PGBfrm.Dispose();
                Utils.ShowErrorMessage(mgo_Dba.Get_Language(1283) 
                    + "\r\n" + mgo_Dba.Get_Language(2077)+" : " + pi_ErrLine[0].ToString()
                    + "\r\n" + mgo_Dba.Get_Language(230)+" : " + get_AHUImportError_Item(pi_ErrLine[1])
                    );
            }
        }
        /// <summary>
        /// Maps an error code to its column label. Code -4 (no capacity) joins items 3 and 6; codes
        /// 4 to 9 use item code - 1, so 7 gives gs_ErrItem[6].
        /// </summary>
        private string get_AHUImportError_Item(int pi_ItemNo)
        {
            string strRet = "";
            if (pi_ItemNo == -4) strRet = gs_ErrItem[3] + " , " + gs_ErrItem[6];
            else strRet = gs_ErrItem[pi_ItemNo-1];
            return strRet;
        }
        /// <summary>
        /// Validates AHU rows through a hidden AHU form, so its range limits and calculations
        /// apply. Rows are checked in order and the loop stops at the first failure, leaving the
        /// 1-based row in pi_Err[0] and an item code in pi_Err[1]. Blank names are filled here with
        /// the preference AHU prefix and the next index, and written back into the table with
        /// Name_Index for Save_AHUImportData.
        /// </summary>
        private bool Check_AHU_ImprtData(DataTable pdt_AHU, out int[] pi_Err)
        {
            bool bRet = true;
            pi_Err = new int[2];
            NewVRF.Forms.AHU_New_Form AHUform = new NewVRF.Forms.AHU_New_Form(0);
            AHUform.Owner = null;
            AHUform.AHUForm_LoadAction();
            int MaxIndrIdx = Utils.get_MaxIndoorNameIndex(4);
            string AHUHeader = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString();
            string strVal = "";
            for (int i = 0; i < pdt_AHU.Rows.Count; i++)
            {
                pi_Err[0] = i + 1;
                // Names and texts are cut to 20 characters for the form only; the table keeps the
                // full text, except for generated names.
                strVal = Treat_Text_MaxLength(pdt_AHU.Rows[i]["INDR_UName"].ToString(), 20);
                if (strVal.Length == 0)
                {
                    // Generated names count on from the highest existing index: with a maximum of
                    // 3 and prefix P, two blank names become P4 and P5.
                    MaxIndrIdx++;
                    strVal = AHUHeader + MaxIndrIdx.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    pdt_AHU.Rows[i]["INDR_UName"] = strVal;
                    pdt_AHU.Rows[i]["Name_Index"] = MaxIndrIdx;
                }
                AHUform.set_TextBox_Text(0, strVal);
                strVal = Treat_Text_MaxLength(pdt_AHU.Rows[i]["INDR_Comment"].ToString(), 20);
                AHUform.set_TextBox_Text(1, strVal);
                strVal = Treat_Text_MaxLength(pdt_AHU.Rows[i]["CUnt_Model"].ToString(), 20);
                AHUform.set_TextBox_Text(2, strVal);
                AHUform.set_NmTextBox_Text(3, pdt_AHU.Rows[i]["xRqTC"].ToString());
                AHUform.set_NmTextBox_Text(6, pdt_AHU.Rows[i]["xRqTC"].ToString());
                AHUform.set_NmTextBox_Text(1, pdt_AHU.Rows[i]["xTmp_C"].ToString());
                AHUform.set_NmTextBox_Text(2, pdt_AHU.Rows[i]["xRH_TmH"].ToString());
                AHUform.set_NmTextBox_Text(8, pdt_AHU.Rows[i]["xRqHC"].ToString());
                AHUform.set_NmTextBox_Text(11, pdt_AHU.Rows[i]["xRqHC"].ToString());
                AHUform.set_NmTextBox_Text(10, pdt_AHU.Rows[i]["xTempH"].ToString());
                AHUform.set_NmTextBox_Text(12, pdt_AHU.Rows[i]["xDXK_HtExchng"].ToString());
                int chFlag = STC_GLB.Cnvrt_int(0, pdt_AHU.Rows[i]["CHFlag"].ToString());
                // A row with neither capacity stops validation with code -4.
                if (chFlag < 0)
                {
                    pi_Err[1] = -4;
                    bRet = false;
                    break;
                }
                AHUform.set_ModelSelection(chFlag);
                AHUform.set_NmTextBox_Text(12, pdt_AHU.Rows[i]["xDXK_HtExchng"].ToString());
                // Error Check
                if (chFlag != 2) if (!Check_HiLow_Double(AHUform.get_NmTextBox((int)enm_AHU_TC.XRQTC))) { pi_Err[1] = 4; bRet = false; break; }
                // Cooling inputs (codes 4 to 6) are range-checked unless the row is heating only
                // (2). Heating inputs (codes 7 and 8) are checked unless the row is cooling only
                // (1). Both bounds are inclusive.
                if (chFlag != 2) if (!Check_HiLow_Double(AHUform.get_NmTextBox((int)enm_AHU_TC.XTMP_C))) { pi_Err[1] = 5; bRet = false; break; }
                if (chFlag != 2) if (!Check_HiLow_Double(AHUform.get_NmTextBox((int)enm_AHU_TC.XRH_TMH))) { pi_Err[1] = 6; bRet = false; break; }
                if (chFlag != 1) if (!Check_HiLow_Double(AHUform.get_NmTextBox((int)enm_AHU_HC.XRQHC))) { pi_Err[1] = 7; bRet = false; break; }
                if (chFlag != 1) if (!Check_HiLow_Double(AHUform.get_NmTextBox((int)enm_AHU_HC.XTEMPH))) { pi_Err[1] = 8; bRet = false; break; }
                // DxKit 열교환량
                AHUform.DxKit_RequiredCapa();
                // After the form recomputes the required capacity and the display, the
                // heat-exchanger range is read from it. The lower bound is raised by 1, both
                // bounds are converted to display units, and a non-numeric or out-of-range entry
                // gives code 9.
                AHUform.Display_CoolingHeating();
                AHUform.Calc_HeatExchangeVolRange();
                double[] dHiLo = AHUform.heat_ExchangerVolume;
                string strHEV = AHUform.get_NmTextBox((int)enm_AHU_HC.XDXK_HTEXCHNG).Text;
                if (ClsSTC_GLB.STC_GLB.Isnumeric(strHEV))
                {
                    dHiLo[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.CnvertActVolume((dHiLo[0]+1).ToString()));
                    dHiLo[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.CnvertActVolume(dHiLo[1].ToString()));
                    if (!Check_HiLow_Double(dHiLo, strHEV)) { pi_Err[1] = 9; bRet = false; break; }
                }
                else { pi_Err[1] = 9; bRet = false; break; }
            }
            // The hidden form is disposed after the loop, whether or not a row failed.
            AHUform.Dispose();
            return bRet;
        }
        /// <summary>
        /// Returns at most the first pi_MxLength characters; a 22-character name with a limit of 20
        /// loses its last two characters.
        /// </summary>
        private string Treat_Text_MaxLength(string ws_StrVal, int pi_MxLength)
        {
            string strRet = ws_StrVal;
            if (ws_StrVal.Length > pi_MxLength) strRet = ws_StrVal.Substring(0, pi_MxLength);
            return strRet;
        }
        /// <summary>
        /// An inclusive range check of ps_Val against the text box's MinValue and MaxValue; a value
        /// equal to either bound passes.
        /// </summary>
        private bool Check_HiLow_Double(NewVRF.CustomTool.NmTextBox w_nmTextBox, string ps_Val)
        {
            bool bRet = true;
            double dbVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            if (dbVal < (double)w_nmTextBox.MinValue || dbVal > (double)w_nmTextBox.MaxValue) bRet = false;
            return bRet;
        }
        /// <summary>
        /// The same inclusive check against wd_lmt[0] and wd_lmt[1].
        /// </summary>
        private bool Check_HiLow_Double(double[] wd_lmt, string ps_Val)
        {
            bool bRet = true;
            double dbVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Val);
            if (dbVal < wd_lmt[0] || dbVal > wd_lmt[1]) bRet = false;
            return bRet;
        }
        /// <summary>
        /// Checks the text box's own text against its limits, with the same inclusive bounds.
        /// </summary>
        private bool Check_HiLow_Double(NewVRF.CustomTool.NmTextBox w_nmTextBox)
        {
            bool bRet = true;
            double dbVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(w_nmTextBox.Text);
            if (dbVal < (double)w_nmTextBox.MinValue || dbVal > (double)w_nmTextBox.MaxValue) bRet = false;
            return bRet;
        }
        /// <summary>
        /// Converts the cooling and heating inputs to standard units and asks CM for the maximum
        /// heat-exchanger value. Only element 1 is set, so element 0 stays 0.
        /// </summary>
        private double[] Calc_HtExchange_HiLow(int pi_INDR_Type, string ps_xRqTC, string ps_xTmp_C, string ps_xRH_TmH, string ps_xRqHC, string ps_xTempH)
        {
            double[] dHiLo = new double[2];
            double[] dInCond = { 0.0, 0.0 };
            UC.CnvertStdIndrCondition(ps_xTmp_C, ps_xRH_TmH, out dInCond[0], out dInCond[1]);
            double dIdrEnt_DB = dInCond[0];
            double dInWbt = UC.CnvertStdTemperature(ps_xTempH);
            double dCoolCapa = UC.CnvertStdCapacity(ps_xRqTC);
            double dHeatCapa = UC.CnvertStdCapacity(ps_xRqHC);
            dHiLo[1] = CM.Calc_SingleKind_DXKHexgrRange_Max(pi_INDR_Type, dIdrEnt_DB, dInWbt, dCoolCapa, dHeatCapa);
            return dHiLo;
        }
        /// <summary>
        /// Saves the validated rows through a second hidden AHU form. Each row is loaded into the
        /// form, which recomputes its capacities, and Save_AHUImport_Data stores it with the next
        /// system index and the row's Name_Index. Name_Index is set only when Check_AHU_ImprtData
        /// generated the name.
        /// </summary>
        private void Save_AHUImportData(DataTable pdt_AHU)
        {
            NewVRF.Forms.AHU_New_Form AHUform = new NewVRF.Forms.AHU_New_Form(0);
            AHUform.Owner = null;
            AHUform.AHUForm_LoadAction();
            // Indexes continue after the current maximum, so a maximum of 10 gives the imported
            // rows 11, 12 and so on.
            int iRfSysNo = Utils.get_MaxIndrIndex();
            for (int i = 0; i < pdt_AHU.Rows.Count; i++)
            {
                AHUform.set_TextBox_Text(0, pdt_AHU.Rows[i]["INDR_UName"].ToString());
                AHUform.set_TextBox_Text(1, pdt_AHU.Rows[i]["INDR_Comment"].ToString());
                AHUform.set_TextBox_Text(2, pdt_AHU.Rows[i]["CUnt_Model"].ToString());
                AHUform.set_NmTextBox_Text(3, pdt_AHU.Rows[i]["xRqTC"].ToString());
                AHUform.set_NmTextBox_Text(6, pdt_AHU.Rows[i]["xRqTC"].ToString());
                AHUform.set_NmTextBox_Text(1, pdt_AHU.Rows[i]["xTmp_C"].ToString());
                AHUform.set_NmTextBox_Text(2, pdt_AHU.Rows[i]["xRH_TmH"].ToString());
                AHUform.set_NmTextBox_Text(8, pdt_AHU.Rows[i]["xRqHC"].ToString());
                AHUform.set_NmTextBox_Text(11, pdt_AHU.Rows[i]["xRqHC"].ToString());
                AHUform.set_NmTextBox_Text(10, pdt_AHU.Rows[i]["xTempH"].ToString());
                AHUform.set_NmTextBox_Text(12, pdt_AHU.Rows[i]["xDXK_HtExchng"].ToString());
                AHUform.set_RCCombbox(STC_GLB.Cnvrt_int(0, pdt_AHU.Rows[i]["RC1_Type"].ToString()));
                int chFlag = STC_GLB.Cnvrt_int(0, pdt_AHU.Rows[i]["CHFlag"].ToString());
                AHUform.set_ModelSelection(chFlag);
                AHUform.set_NmTextBox_Text(12, pdt_AHU.Rows[i]["xDXK_HtExchng"].ToString());
                AHUform.DxKit_RequiredCapa();
                AHUform.Display_CoolingHeating();
                int iNoNo = STC_GLB.Cnvrt_int(0, pdt_AHU.Rows[i]["Name_Index"].ToString());
                iRfSysNo++;
                AHUform.Save_AHUImport_Data(iRfSysNo, iNoNo);
            }
            AHUform.Dispose();
        }
        #endregion // AHU

        #region 실내기조합정보
        /// <summary>
        /// Collects the indoor types allowed in each connection slot for every zone of the
        /// preference district and every multi outdoor type and model. They are keyed by the title
        /// "MLT_O_&lt;type&gt;_&lt;zone&gt;_&lt;model&gt;". The preference zone is overwritten for
        /// each zone so that the DIF lookups read that zone, and is put back after the loop.
        /// </summary>
        private DataSet Make_Dataset_ML_IndoorTypeList()
        {
            DataAccess_Class dac = new DataAccess_Class();
            DataSet dtSet = Make_ML_IndoorType_DataSet();
            int tmp_DZone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());    // 배관길이 지역설정

            int iDistrict = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
            DataTable dtDist = DIF.get_Distnation_Zone(iDistrict, -999); // -999 --> 실외기 01 포함
            // If the district has no zone 0 entry, one is added so that the default zone is also
            // covered.
            if (dtDist.Select("Dst_Zone = 0").Length == 0)
            {   // Custom실외기 Default setting 없는 경우 Default Language 대응        
                DataRow drAdd = dtDist.NewRow();
                drAdd["District"] = Utils._dtPrefernce.Rows[0]["District"].ToString();
                drAdd["Dst_Zone"] = 0;
                dtDist.Rows.Add(drAdd);
            }

            for (int i = 0; i < dtDist.Rows.Count; i++)
            {
                Utils._dtPrefernce.Rows[0]["Dst_Zone"] = dtDist.Rows[i]["Dst_Zone"];
                ComboBox cb = new ComboBox();
                string[] z = { Utils._Series };
                DataTable dt_OutKind = DIF.Make_CombBox_DidtZone(cb, 4, z);
                for (int k = 0; k < dt_OutKind.Rows.Count; k++)   // OutDoor Kind
                {
                    // Codes that do not convert become -1 and, like 0, are skipped.
                    int OutTyp = STC_GLB.Cnvrt_int(-1, dt_OutKind.Rows[k]["ValueMember"].ToString());
                    if(OutTyp > 0)
                    {
                        int hrf_M = dac.get_HrFlag_M_OutdrType(OutTyp.ToString());
                        int v3 = dac.Get_V3TypeFlag(OutTyp.ToString());
                        string refrg = dac.Get_OutdoorType_Refrigerant(OutTyp.ToString());
                        cb = new ComboBox();
                        string[] z1 = { Utils._Series, OutTyp.ToString() };
                        DataTable dt4 = DIF.Make_CombBox_DidtZone(cb, 5, z1);
                        for (int ii = 0; ii < dt4.Rows.Count; ii++)   // 조합가능 실외기모델
                        {
                            string OutModel = dt4.Rows[ii]["ValueMember"].ToString();
                            string conTitl = "MLT_O_" + OutTyp.ToString() + "_" + Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString() + "_" + OutModel;
                            DataTable connMdl = mgo_Dba.get_M_Connectin_Default(OutModel);
                            // One pass runs for each default connection row of the model. Slot j +
                            // 1 may allow different indoor types, and Set_IndoorType_DataSet
                            // merges them without duplicates.
                            for (int j = 0; j < connMdl.Rows.Count; j++)
                            {
                                DataTable dt_IndTyp = get_ML_IndoorType(j + 1, OutTyp, OutModel, refrg, hrf_M, v3);
                                if (dt_IndTyp.Rows.Count > 0)
                                {
                                    Set_IndoorType_DataSet(conTitl, dtSet, dt_IndTyp);
                                }
                            }
                        }
                    }
                }

            }
            // Dst_Zone 원복
            Utils._dtPrefernce.Rows[0]["Dst_Zone"] = tmp_DZone;
            return dtSet;
        }
        /// <summary>
        /// Chooses the lookup from the outdoor type's flags. With a flag of 2 or 3 and a V3 flag of
        /// 10, the list is read per slot from column INDR_ModelCD_R&lt;idx&gt;. With 2 or 3 and any
        /// other V3 flag, it is read per outdoor model. In every other case it is read by series
        /// and refrigerant.
        /// </summary>
        private DataTable get_ML_IndoorType(int pi_idx, int pi_OutDR_Type, string ps_OutDR_Model, string ps_Refrigerant, int pi_SmMLFlag, int pi_V3Flag)
        {
            DataTable dt_IndTyp = new DataTable();
            ComboBox cb = new ComboBox();

            if (pi_SmMLFlag == 2 || pi_SmMLFlag == 3)
            {
                if (pi_V3Flag == 10)
                {
                    string mdl = "INDR_ModelCD_R" + pi_idx.ToString();
                    string[] z1 = { Utils._Series, ps_OutDR_Model, mdl };
                    int[] notZ1 = { -1, pi_OutDR_Type };
                    dt_IndTyp = DIF.Make_CombBox_DidtZone(cb, 32, z1, notZ1);
                }
                else
                {
                    string[] z1 = { Utils._Series, ps_OutDR_Model };
                    int[] notZ1 = { -1, pi_OutDR_Type };
                    dt_IndTyp = DIF.Make_CombBox_DidtZone(cb, 24, z1, notZ1);
                }
            }
            else
            {
                string[] z1 = { Utils._Series, ps_Refrigerant };
                int[] notZ1 = { 2, pi_OutDR_Type };
                dt_IndTyp = DIF.Make_CombBox_DidtZone(cb, 1, z1, notZ1);
            }
            return dt_IndTyp;
        }
        /// <summary>
        /// Table 0 holds unique titles; table 1 holds the title, indoor type code and type name.
        /// </summary>
        private DataSet Make_ML_IndoorType_DataSet()
        {
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("Title", typeof(string));
            ds.Tables.Add(dt1);
            DataTable dt2 = new DataTable();
            dt2.Columns.Add("Title", typeof(string));
            dt2.Columns.Add("InDR_Type", typeof(int));
            dt2.Columns.Add("Type_Name", typeof(string));
            ds.Tables.Add(dt2);
            return ds;
        }
        /// <summary>
        /// Adds each positive indoor type under ps_Title unless that title and code pair is already
        /// present. The title is added to table 0 the first time one of its types is added, so a
        /// title appears there only if it has at least one type.
        /// </summary>
        private void Set_IndoorType_DataSet(string ps_Title, DataSet psdt_InDRType, DataTable pdt_InDRType)
        {
            foreach (DataRow dR in pdt_InDRType.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, dR["ValueMember"].ToString()) > 0)
                {
                    if (psdt_InDRType.Tables[1].Select(string.Format("Title = {0} And InDR_Type = {1}"
                        , Utils.StringAdd(ps_Title)
                        , dR["ValueMember"].ToString())).Length == 0)
                    {
                        DataRow drAdd = psdt_InDRType.Tables[1].NewRow();
                        drAdd["Title"] = ps_Title;
                        drAdd["InDR_Type"] = STC_GLB.Cnvrt_int(0, dR["ValueMember"].ToString());
                        drAdd["Type_Name"] = dR["DisplayMember"].ToString();
                        psdt_InDRType.Tables[1].Rows.Add(drAdd);
                        if (psdt_InDRType.Tables[0].Select(string.Format("Title = {0}"
                        , Utils.StringAdd(ps_Title))).Length == 0)
                        {
                            DataRow drAdd1 = psdt_InDRType.Tables[0].NewRow();
                            drAdd1["Title"] = ps_Title;
                            psdt_InDRType.Tables[0].Rows.Add(drAdd1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the collected indoor types into title columns that already exist on the sheet.
        /// The zone is the fourth '_' part of the title, and its header row is 307 + 102 * zone;
        /// for example, "MLT_O_12_3_40" has zone 3 and row 613. The row is searched from column 4
        /// to 200, stopping at the first empty cell. A found column is cleared below the header,
        /// and the type names are written downward.
        /// </summary>
        private void Output_IndoorTypeLIst(IXLWorksheet sheet)
        {
            DataSet ds = Make_Dataset_ML_IndoorTypeList();
            if (ds.Tables.Count > 1)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)  // Title
                {
                    string ss = ds.Tables[0].Rows[i]["Title"].ToString();
                    string[] d = ss.Split('_');
                    int iv = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, d[3]);
                    int hiClm = 307 + 102 * iv;  // 실내기 타입 조합 시작열
                    int hsClm = 4;  // 실내기 타입 조합 시작줄
                    int soClm = 0;  // 실내기 타입 조합 Title 존재줄

                    var dd = sheet.Range(sheet.Cell(hiClm, hsClm), sheet.Cell(hiClm, 200));
                    foreach (var cell in dd.Cells())
                    {
                        if (ss.Equals(cell.Value.ToString()))
                        {
                            soClm = cell.Address.ColumnNumber;
                            break;
                        }
                        else if (cell.Value.ToString() == "") break;
                    }
                    if (soClm > 0)  // Title 존재하면
                    {
                        Clear_IndoorTypeList_Area(sheet, hiClm + 1, soClm, soClm);  // range값 제거
                        int il = 0;
                        DataRow[] dR = ds.Tables[1].Select(string.Format("Title = {0}", Utils.StringAdd(ss)));
                        foreach (DataRow dd1 in dR)
                        {
                            il++;
                            sheet.Cell(hiClm + il, soClm).Value = dd1["Type_Name"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the column number of the first empty cell among the 301 cells starting at
        /// pi_Colst in row pi_xRow, or 0 when none is empty.
        /// </summary>
        private int get_Max_ColumnNumber(IXLWorksheet sheet, int pi_xRow, int pi_Colst)
        {
            int ret = 0;
            var dd = sheet.Range(sheet.Cell(pi_xRow, pi_Colst), sheet.Cell(pi_xRow, pi_Colst + 300));
            foreach (var cell in dd.Cells())
            {
                if (cell.Value.ToString() == "")
                {
                    ret = cell.Address.ColumnNumber;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Clears 101 rows, from pi_xRow to pi_xRow + 100, between the two given columns.
        /// </summary>
        private void Clear_IndoorTypeList_Area(IXLWorksheet sheet, int pi_xRow, int pi_Colst, int pi_Coled)
        {
            sheet.Range(sheet.Cell(pi_xRow, pi_Colst), sheet.Cell(pi_xRow + 100, pi_Coled)).Clear();
        }
        #endregion
        #region DxKit
        /// <summary>
        /// DX master units, filled by Make_DXDatatable during Export_Excel and read by
        /// Export_MS_VrfFm_DxKit.
        /// </summary>
        private DataTable gdt_DXMster;
        /// <summary>
        /// Loads the DX master, numbers SerNo from 1 in query order, and converts each row's values
        /// with UC.DXKit_Convertion_Unit.
        /// </summary>
        private void Make_DXDatatable()
        {
            gdt_DXMster = mgo_Dba.Get_M_DXK_CnctUnt();
            for (int i = 0; i < gdt_DXMster.Rows.Count; i++)
            {
                gdt_DXMster.Rows[i]["SerNo"] = i + 1;
                UC.DXKit_Convertion_Unit(gdt_DXMster.Rows[i]);
            }
        }
        /// <summary>
        /// Adds the three discharge-temperature columns used by the DX OAU import and export.
        /// </summary>
        public void Add_Column_DxKit(ref DataTable pdt_Tbl)
        {
            // 추가항목
            pdt_Tbl.Columns.Add("xDiscg_DBT_C", typeof(string));
            pdt_Tbl.Columns.Add("xDiscg_WBT_C", typeof(string));
            pdt_Tbl.Columns.Add("xDiscg_DBT_H", typeof(string));
        }
        /// <summary>
        /// Adds a set of display columns, including one that holds an Image.
        /// </summary>
        public void Add_Column_DxKit2(ref DataTable pdt_Tbl)
        {
            // 추가항목
            pdt_Tbl.Columns.Add("xPicture", typeof(System.Drawing.Image));
            pdt_Tbl.Columns.Add("xSp", typeof(string));
            pdt_Tbl.Columns.Add("xSound", typeof(string));
            pdt_Tbl.Columns.Add("xMCA", typeof(string));
            pdt_Tbl.Columns.Add("xWHD", typeof(string));
            pdt_Tbl.Columns.Add("xWeight", typeof(string));
        }
        /// <summary>
        /// Sets the DX kit indoor type from pi_Kind: 1 gives heating, anything else cooling. It
        /// converts both capacities to standard units, zeroes the side that CHFlag excludes, and
        /// looks up matching units. From the first match it takes the model code and the
        /// brand-specific name: the _G column for the General brand, the _F column otherwise. With
        /// no match, only INDR_Type changes.
        /// </summary>
        public void get_DxKit_INDR_Model(int pi_Kind, DataRow pdtRadd) //(0: COOL_ONLY 1: HEAT_ONLY)
        {
            string indModel = "";
            pdtRadd["INDR_Type"] = (int)enm_INDRType.vN_DXK_InCool;
            if (pi_Kind == 1) pdtRadd["INDR_Type"] = (int)enm_INDRType.vN_DXK_InHeat;
            double dCOL = UC.CnvertStdCapacity(pdtRadd["xRqTC"].ToString());
            double dHEA = UC.CnvertStdCapacity(pdtRadd["xRqHC"].ToString());
            int chFlag = STC_GLB.Cnvrt_int(0, pdtRadd["CHFlag"].ToString());
            if (chFlag == (int)enm_CHFlag.COOL_ONLY) dHEA = 0;
            else if (chFlag == (int)enm_CHFlag.HEAT_ONLY) dCOL = 0;
            DataTable dt = mgo_Dba.Get_M_DXK_Indoor(Utils._Series, dCOL, dHEA);
            if (dt.Rows.Count > 0)
            {
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == ((int)enm_Line.General).ToString())
                {
                    indModel = dt.Rows[0]["INDR_Name_G"].ToString();
                    string strCtrName = dt.Rows[0]["CtrName_G"].ToString();
                }
                else
                {
                    indModel = dt.Rows[0]["INDR_Name_F"].ToString();
                    string strCtrName = dt.Rows[0]["CtrName_F"].ToString();
                }
                int EEV_Nos = STC_GLB.Cnvrt_int(0, dt.Rows[0]["EEV_Nos"].ToString());
                pdtRadd["INDR_Model"] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["INDR_Model"].ToString());
                pdtRadd["xDxKit"] = indModel;
            }
        }
        /// <summary>
        /// Returns true when the text contains "C_WBT". The test is case-sensitive, so "c_wbt"
        /// gives false.
        /// </summary>
        private bool is_Include_WDT(string ps_Strx)
        {
            bool bRet = false;
            string strWbt = "C_WBT";
            if (ps_Strx.Contains(strWbt)) bRet = true;
            return bRet;
        }
        /// <summary>
        /// Converts the wet-bulb text to °C, computes the dry-bulb temperature from it and the
        /// companion value, and returns the result as text in the display unit. The DX readers
        /// store the result only when that text is numeric.
        /// </summary>
        private string Convert_WBT2DBT(string ps_WBT, string ps_Pct)
        {
            Outdoor_Capa_Class ocClass = new Outdoor_Capa_Class();
            double dWbt = UC.CnvertTemperatureDegC(ps_WBT);
            double dPct = STC_GLB.Cnvrt_Double(ps_Pct);
            double dDbt = ocClass.CnvertWB2DBTemp(dWbt, dPct, false);
            return UC.CnvertTempDegC2Act(dDbt);
        }
        #endregion
    }
    #endregion
}
