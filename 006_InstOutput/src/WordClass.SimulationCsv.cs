/*
 * Writes three CSV exports into a caller-given folder: a room list, a list of indoor units by
 * room, and a simulation of how much capacity each indoor unit gets from its outdoor unit. The
 * room and room-indoor exports build a header line and then one line per data row. They create no
 * file when no rows qualify. The simulation export runs only when the ML series is flagged
 * available in g_wdtSeries. For each ML outdoor unit it walks the connection combinations and
 * skips duplicates through Check_SameCombination. It looks up a combination number, splits outdoor
 * capacity across the selected indoor units by their rated share, and scales each unit's result by
 * pipe-length coefficients. All files are named with g_suffix, and gi_CrntMdb records which
 * database connection is active so it is switched only when needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace Inst_Output
{
    partial class WordClass
    {
        /// <summary>
        /// Field values come from CF_fun.RoomData, and each header item's ArgNo picks the column to
        /// read. ps_Kanme is written after every field, including the last one, so each line,
        /// header included, ends with the delimiter.
        /// </summary>
        private void OutCsv_RoomList(string ps_Path, string ps_Kanme)
        {
            string wst_Line = "";
            string wst_ItmNm = "";
            Modure.CF_RoomSetting CF_fun = new Modure.CF_RoomSetting();

            // ヘッダーの取得
            List<_ArgumentInfo> agu_Header = CF_fun.Get_RoomListHeader();

            CF_fun.Load_RoomInfo();

            DataTable wdt_Tbl = CF_fun.RoomData;
            if (wdt_Tbl.Rows.Count > 0)
            {
                // For each header position, holds the RoomData column name read at that position.
                // Data rows are written in this same order, so each value sits under its header
                // caption.
                string[] wst_FldId = new string[agu_Header.Count];

                // ファイルオープン
                StreamWriter sw = new StreamWriter(Path.Combine(ps_Path, "RoomList_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));    //930はXP対応 Shift_JIS:932

                // ヘッダ
                int wi_Cnt = 0;
                foreach (_ArgumentInfo agu_itm in agu_Header)
                {
                    int wi_kind = agu_itm.ArgNo;
                    // Maps the item's ArgNo to a RoomData column. For example, ArgNo 14 gives
                    // "Remarks" + (14 - 12) = "Remarks2". An ArgNo outside 1 to 20 matches no
                    // case, so wst_ItmNm keeps the name from the previous item.
                    switch (wi_kind)
                    {
                        case 1:
                            wst_ItmNm = "FloorName"; break;
                        case 2:
                            wst_ItmNm = "RoomName"; break;
                        case 3:
                            wst_ItmNm = "xLength"; break;
                        case 4:
                            wst_ItmNm = "xWidth"; break;
                        case 5:
                            wst_ItmNm = "xHeight"; break;
                        case 6:
                            wst_ItmNm = "xRq_TC"; break;
                        case 7:
                            wst_ItmNm = "xRq_SC"; break;
                        case 8:
                            wst_ItmNm = "xRq_HC"; break;
                        case 9:
                            wst_ItmNm = "xTemp_C"; break;
                        case 10:
                            wst_ItmNm = "xRHumidity"; break;
                        case 11:
                            wst_ItmNm = "xTemp_H"; break;           // add 2016.10.07 RefNo.13
                        case 12:
                            wst_ItmNm = "ASPP"; break;
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            wst_ItmNm = "Remarks" + (agu_itm.ArgNo - 12).ToString(); break;
                    }
                    wst_FldId[wi_Cnt] = wst_ItmNm;

                    // The caption is the item's Argument text with CRLF pairs replaced by spaces,
                    // so a caption with line breaks still takes up one CSV line.
                    wst_Line += agu_itm.Argument.Replace("\r\n", " ") + ps_Kanme;

                    wi_Cnt += 1;
                }
                sw.WriteLine(wst_Line);

                // データ
                foreach (DataRow wdt_Rw in wdt_Tbl.Rows)
                {
                    wst_Line = "";
                    for (int i = 0; i < wst_FldId.Length; i++)
                    {
                        // Values are read by column name in header order, and each is followed by
                        // the delimiter.
                        wst_Line += wdt_Rw[wst_FldId[i]].ToString() + ps_Kanme;
                    }
                    sw.WriteLine(wst_Line);
                }

                // ファイルクローズ
                sw.Close();
            }
        }

        /// <summary>
        /// Loads the room-indoor table and refreshes the model names of ML-series rows from the
        /// indoor spec table, switching the database when needed. It picks each row's display name
        /// by brand, then writes only rows whose series is available, sorted by floor and then by
        /// room.
        /// </summary>
        private void OutCsv_RoomIndoorList(string ps_Path, string ps_Kanme)
        {
            string wst_Line = "";
            // 室別-室内機(CSV出力用 2016.09.03)  追加
            DataTable wdt_RmIndr = STC_GLB.mgo_Dba.get_D_RoomIndoor();

            if (wdt_RmIndr.Rows.Count > 0)
            {
                for (int i = 0; i < wdt_RmIndr.Rows.Count; i++)
                {
                    // シリーズを確認しなおす
                    int wi_MDBkind = CM.Get_MDBKindFromSeries(wdt_RmIndr.Rows[i]["Series"].ToString());
                    // Only ML-series rows have INDR_Name_F and INDR_Name_G re-read from the spec
                    // table. Rows of other series keep the names already stored.
                    if (wi_MDBkind == (int)enm_MDBKind.ML)
                    {
                        // The connection is switched only when the active database differs.
                        // gi_CrntMdb keeps the result, so later ML rows do not reconnect.
                        if (gi_CrntMdb != wi_MDBkind)
                        {
                            gi_CrntMdb = CM.ChangeConnectMDB(wi_MDBkind);
                        }

                        int wi_MdlCD = STC_GLB.Cnvrt_int(0, wdt_RmIndr.Rows[i]["INDR_Model"].ToString());
                        DataTable wdt_spec = STC_GLB.mgo_Dba.Get_IndoorSpec(wi_MdlCD);
                        // When no spec row exists for the model code, the stored F and G names are
                        // left unchanged.
                        if (wdt_spec.Rows.Count > 0)
                        {
                            wdt_RmIndr.Rows[i]["INDR_Name_F"] = wdt_spec.Rows[0]["INDR_Name_F"];
                            wdt_RmIndr.Rows[i]["INDR_Name_G"] = wdt_spec.Rows[0]["INDR_Name_G"];
                        }
                    }

                    // 機種名(日英)   2016.12.28   3Dログ出力の機種名もかえる
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.DORRITOR)
                    {
                        // The brand is read from the first row of Utils._dtPrefernce. When it
                        // equals DORRITOR, the G name is shown; for any other brand, the F name is
                        // shown.
                        wdt_RmIndr.Rows[i]["INDR_Name"] = wdt_RmIndr.Rows[i]["INDR_Name_G"];
                    }
                    else
                    {
                        wdt_RmIndr.Rows[i]["INDR_Name"] = wdt_RmIndr.Rows[i]["INDR_Name_F"];
                    }
                }

                // シリーズリストを取得する
                string wst_Series = "";
                // Builds a comma-separated list of the series with Avlflg "1", each one passed
                // through Utils.StringAdd, for use in the IN filter below.
                for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
                {
                    if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                    {
                        wst_Series += Utils.StringAdd(g_wdtSeries.Rows[i]["Series"].ToString()) + ",";
                    }
                }
                if (wst_Series.Length > 0)
                {
                    // Removes the trailing comma. If no series is available the string stays empty
                    // and no file is written.
                    wst_Series = wst_Series.Substring(0, wst_Series.Length - 1);
                }

                // 有効シリーズ内のデータに絞って出力する  2016.10.07
                if (wst_Series != "")
                {
                    DataView wdtV_RmIndr = new DataView(wdt_RmIndr);
                    // Keeps only rows whose Series is in the available list, then sorts them by
                    // FloorIndex and then RoomIndex, so the output is grouped by floor and room.
                    wdtV_RmIndr.RowFilter = string.Format("Series In ({0})", wst_Series);
                    wdtV_RmIndr.Sort = "FloorIndex, RoomIndex";
                    // No file is created when nothing passes the filter.
                    if (wdtV_RmIndr.Count > 0)
                    {
                        // ファイルオープン
                        StreamWriter sw2 = new StreamWriter(Path.Combine(ps_Path, "RoomIndoorList_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));      //930はXP対応 Shift_JIS:932

                        //ヘッダ
                        wst_Line = STC_GLB.mgo_Dba.Get_Language((int)enm_Language.Floor) + ps_Kanme;
                        // Header captions come from Get_Language, so they follow the configured
                        // language. There are five columns in order: floor, room, series, indoor
                        // model and unit ID. The data lines below write their fields in the same
                        // order.
                        wst_Line += STC_GLB.mgo_Dba.Get_Language((int)enm_Language.Room) + ps_Kanme;
                        wst_Line += STC_GLB.mgo_Dba.Get_Language((int)enm_Language.SeriesType) + ps_Kanme;
                        wst_Line += STC_GLB.mgo_Dba.Get_Language((int)enm_Language.IndoorModel_type) + ps_Kanme;
                        wst_Line += STC_GLB.mgo_Dba.Get_Language((int)enm_Language.UnitID);
                        sw2.WriteLine(wst_Line);

                        // データ
                        foreach (DataRowView wdtVR_Indr in wdtV_RmIndr)
                        {
                            // 集計データ出力準備
                            wst_Line = wdtVR_Indr["FloorName"].ToString() + ps_Kanme;
                            wst_Line += wdtVR_Indr["RoomName"].ToString() + ps_Kanme;
                            wst_Line += wdtVR_Indr["Series"].ToString() + ps_Kanme;
                            // The model name comes before the Unit ID column (INDR_UName), so the
                            // data order has to match the header order.
                            wst_Line += wdtVR_Indr["INDR_Name"].ToString() + ps_Kanme;
                            // Unlike the header, each data line ends with a delimiter after the
                            // unit ID.
                            wst_Line += wdtVR_Indr["INDR_UName"].ToString() + ps_Kanme;

                            sw2.WriteLine(wst_Line);
                        }

                        sw2.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes Sim_&lt;suffix&gt;.csv for the ML series only. Each outdoor unit's block holds
        /// its name, its design temperatures, and one TC/SC/HC table per distinct indoor
        /// combination.
        /// </summary>
        public void creCSV_Simulation(string ps_Path)
        {
            string wst_Line = "";
            string wst_dlmt = Utils.CSV_delimiter();
            // Switches to the database used by the ML series before any spec or capacity query, so
            // every lookup below runs against that connection.
            string wst_Series = enm_Series.ML.ToString();
            bool wb_OutSim = false;
            int wi_CrntMdb = CM.Get_MDBKindFromSeries(wst_Series);
            if (gi_CrntMdb != wi_CrntMdb)
            {
                gi_CrntMdb = CM.ChangeConnectMDB(wi_CrntMdb);
            }

            // wb_OutSim becomes true only when the ML row of g_wdtSeries has Avlflg "1". Otherwise
            // nothing is written.
            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Series"].ToString() == wst_Series && g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    wb_OutSim = true;
                    break;
                }
            }
            if (wb_OutSim)
            {
                StreamWriter sw = new StreamWriter(Path.Combine(ps_Path, "Sim_" + g_suffix + ".csv"), false, Encoding.GetEncoding(0));     //930はXP対応 Shift_JIS:932
                // Only outdoor rows whose Series is ML produce a block. Rows of other series are
                // skipped.
                foreach (DataRow wdtR_Outr in g_wdtOutr.Rows)
                {
                    if (wst_Series == wdtR_Outr["Series"].ToString())
                    {
                        wst_Line = wdtR_Outr["Outdr_UName"].ToString();
                        sw.WriteLine(wst_Line);

                        string wst_Model = wdtR_Outr["OutDR_Model"].ToString();
                        string wst_OutrType = wdtR_Outr["Outdr_Type"].ToString();
                        string wst_OutrIdx = wdtR_Outr["Outdr_Index"].ToString();
                        double wd_OutTemp_C = STC_GLB.Cnvrt_Double(wdtR_Outr["Temp_C"].ToString());
                        double wd_IndTemp_C = STC_GLB.Cnvrt_Double(wdtR_Outr["IndrTemp_C"].ToString());
                        double wd_HeightDiff = STC_GLB.Cnvrt_Double(wdtR_Outr["HeightDiff"].ToString());
                        double wd_OutTemp_H = STC_GLB.Cnvrt_Double(wdtR_Outr["Temp_H"].ToString());
                        double wd_IndTemp_H = STC_GLB.Cnvrt_Double(wdtR_Outr["IndrTemp_H"].ToString());

                        // The temperature header starts with the delimiter, leaving the first
                        // column empty above the mode labels. The unit label comes from
                        // uc.get_dspUnitTemp.
                        wst_Line = wst_dlmt + STC_GLB.mgo_Dba.Get_Language((int)enm_Language.Outdr_Temp) + "(" + uc.get_dspUnitTemp() + ")" + wst_dlmt;
                        wst_Line += STC_GLB.mgo_Dba.Get_Language((int)enm_Language.indr_Temp) + "(" + uc.get_dspUnitTemp() + ")";
                        sw.WriteLine(wst_Line);

                        // The cooling row shows outdoor and indoor cooling temperatures, and the
                        // heating row shows the heating ones, matching the header columns
                        // (outdoor, indoor).
                        wst_Line = STC_GLB.mgo_Dba.Get_Language((int)enm_Language.CoolingMode) + wst_dlmt;
                        // Stored temperatures are turned into text through uc.CnvertStdTemperature
                        // before they are written.
                        wst_Line += uc.CnvertStdTemperature(wd_OutTemp_C.ToString()) + wst_dlmt;
                        wst_Line += uc.CnvertStdTemperature(wd_IndTemp_C.ToString());
                        sw.WriteLine(wst_Line);

                        wst_Line = STC_GLB.mgo_Dba.Get_Language((int)enm_Language.HeatingMode) + wst_dlmt;
                        wst_Line += uc.CnvertStdTemperature(wd_OutTemp_H.ToString()) + wst_dlmt;
                        wst_Line += uc.CnvertStdTemperature(wd_IndTemp_H.ToString());
                        sw.WriteLine(wst_Line);

                        DataView wdtV_Indr = new DataView(g_wdtInnr);
                        // Selects the indoor units connected to this outdoor unit in the same
                        // series with FutureFlag 0, ordered by CnectOrder. A unit's position in
                        // this view is the n of the combination row's "Indoor{n}" column, both
                        // here and in amISimulated.
                        wdtV_Indr.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0"
                                                                    , wst_OutrIdx
                                                                    , (Utils.StringAdd(wst_Series)));
                        wdtV_Indr.Sort = "CnectOrder";
                        // Collects the indoor index sets already written for this outdoor unit, so
                        // combination rows that select the same units produce only one table.
                        List<List<int>> wLst_Combination = new List<List<int>>();

                        DataTable wdt_CmbInfo = STC_GLB.mgo_Dba.get_M_Connectin_Simulation(wst_Model);
                        foreach (DataRow wdtR_Cmb in wdt_CmbInfo.Rows)
                        {
                            List<int> wlst_Indr;
                            // Returns the model codes of the indoor units this combination row
                            // selects, with their INDR_Index values in wlst_Indr. An empty result
                            // skips the row.
                            List<decimal> wLst_IndrMdlCD = get_simulating_Indr_ModelCD(wdtV_Indr, wdtR_Cmb, out wlst_Indr);
                            if (wLst_IndrMdlCD.Count > 0)
                            {
                                // True means the set is new and has just been recorded. A repeated
                                // set is skipped.
                                if (Check_SameCombination(ref wLst_Combination, wlst_Indr))
                                {
                                    // ソート処理
                                    wLst_IndrMdlCD.Sort();

                                    decimal[] wd_CrntCmb = new decimal[gi_MxIndooNos];
                                    for (int i = 0; i < gi_MxIndooNos; i++)
                                    {
                                        if (i < wLst_IndrMdlCD.Count)
                                        {
                                            wd_CrntCmb[i] = wLst_IndrMdlCD[i];
                                        }
                                        else
                                        {
                                            wd_CrntCmb[i] = 0;
                                        }
                                    }
                                    // This combination number selects the rows for all the outdoor
                                    // and indoor capacity queries below.
                                    int wi_CrntCmbNo = STC_GLB.mgo_Dba.get_ML_CombinationNo(wst_Model, wd_CrntCmb);

                                    // 計算 str =============================================================================

                                    // 外機能力取得
                                    // Cooling
                                    double wd_OutTCCapa_C = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(enm_CoilPos.TC, wst_Model, wi_CrntCmbNo, wd_OutTemp_C, wd_IndTemp_C);
                                    double wd_OutSCCapa_C = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(enm_CoilPos.SC, wst_Model, wi_CrntCmbNo, wd_OutTemp_C, wd_IndTemp_C);
                                    // Heating
                                    double wd_OutHCCapa_H = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(enm_CoilPos.HC, wst_Model, wi_CrntCmbNo, wd_OutTemp_H, wd_IndTemp_H);

                                    // 室内能力取得
                                    DataTable wdt_TCCapa = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(wst_Model, wi_CrntCmbNo);
                                    // The indoor tables give one rated-capacity column per
                                    // position in the sorted key, TC_Capa_R1 onward for cooling
                                    // and HC_Capa_R1 onward for heating.
                                    DataTable wdt_HCCapa = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(wst_Model, wi_CrntCmbNo);

                                    // 能力合計
                                    double wd_Sum_TCCapa = 0;
                                    double wd_Sum_HCCapa = 0;
                                    // Sums every position up to gi_MxIndooNos; zero-padded
                                    // positions add whatever their columns hold. A null table
                                    // leaves the sum at 0, which later skips the split and leaves
                                    // that capacity at 0.
                                    if (wdt_TCCapa != null)
                                    {
                                        for (int i = 0; i < gi_MxIndooNos; i++)
                                        {
                                            string wst_Key = "TC_Capa_R" + (i + 1).ToString();
                                            wd_Sum_TCCapa += STC_GLB.Cnvrt_Double(wdt_TCCapa.Rows[0][wst_Key].ToString());
                                        }
                                    }
                                    if (wdt_HCCapa != null)
                                    {
                                        for (int i = 0; i < gi_MxIndooNos; i++)
                                        {
                                            string wst_Key = "HC_Capa_R" + (i + 1).ToString();
                                            wd_Sum_HCCapa += STC_GLB.Cnvrt_Double(wdt_HCCapa.Rows[0][wst_Key].ToString());
                                        }
                                    }

                                    if (wdtV_Indr.Count > 0)
                                    {
                                        // Makes sure the TC/SC/HC header is written once per
                                        // combination, just before its first simulated unit. A
                                        // combination with no matching unit writes no table at
                                        // all.
                                        bool flg_title = false;
                                        // Loop室内機
                                        for (int j = 0; j < wdtV_Indr.Count; j++)
                                        {
                                            // 室内機の有無判定
                                            string wst_CrntInrMdl = "";
                                            double wd_IndrCool_Cp = 0;
                                            double wd_IndrHeat_Cp = 0;
                                            double wd_IndrCool_SCp = 0;
                                            int wi_MdlCD = STC_GLB.Cnvrt_int(0, wdtV_Indr[j]["INDR_Model"].ToString());
                                            DataTable wdt_spec = STC_GLB.mgo_Dba.Get_IndoorSpec(wi_MdlCD);
                                            if (wdt_spec.Rows.Count > 0)
                                            {
                                                wst_CrntInrMdl = wdt_spec.Rows[0]["INDR_ModelCD"].ToString();
                                                int wi_WhatListOrder;
                                                // get_whatListOrder returns the unit's 1-based
                                                // position in the sorted key, and 0 means the unit
                                                // is not in it. The position picks the capacity
                                                // columns. The unit must also be flagged in this
                                                // combination row through amISimulated, using its
                                                // 1-based place in the view. Two units with the same
                                                // model code both get the first matching position.
                                                if ((wi_WhatListOrder = get_whatListOrder(wd_CrntCmb, wst_CrntInrMdl)) > 0)
                                                {
                                                    // 室内機能力
                                                    if (amISimulated(wdtR_Cmb, j + 1) == true)
                                                    {

                                                        if (flg_title == false)
                                                        {
                                                            wst_Line = " " + wst_dlmt;
                                                            wst_Line += "TC(" + uc.get_dspUnitCapa() + ")" + wst_dlmt;
                                                            wst_Line += "SC(" + uc.get_dspUnitCapa() + ")" + wst_dlmt;
                                                            wst_Line += "HC(" + uc.get_dspUnitCapa() + ")";
                                                            sw.WriteLine(wst_Line);

                                                            flg_title = true;
                                                        }

                                                        string wst_Key = "TC_Capa_R" + wi_WhatListOrder.ToString();
                                                        double wd_Indrcool_TCp = wdt_TCCapa != null ? STC_GLB.Cnvrt_Double(wdt_TCCapa.Rows[0][wst_Key].ToString()) : 0;
                                                        if (wd_Sum_TCCapa != 0)
                                                        {
                                                            // Splits outdoor capacity by rated share. For
                                                            // example, outdoor TC 28.0, unit rating 5.6 and sum
                                                            // 14.0 give 28.0 × 5.6 / 14.0 = 11.2. SC uses the
                                                            // same TC ratio. When the sum is 0 both values stay
                                                            // 0, so no division by zero occurs.
                                                            wd_IndrCool_Cp = wd_OutTCCapa_C * wd_Indrcool_TCp / wd_Sum_TCCapa;
                                                            wd_IndrCool_SCp = wd_OutSCCapa_C * wd_Indrcool_TCp / wd_Sum_TCCapa;
                                                        }

                                                        wst_Key = "HC_Capa_R" + wi_WhatListOrder.ToString();
                                                        {
                                                            double wd_Indrcool_HCp = wdt_HCCapa != null ? STC_GLB.Cnvrt_Double(wdt_HCCapa.Rows[0][wst_Key].ToString()) : 0;
                                                            if (wd_Sum_HCCapa != 0)
                                                            {
                                                                // Heating uses the same split with the HC ratings
                                                                // and the heating outdoor capacity.
                                                                wd_IndrHeat_Cp = wd_OutHCCapa_H * wd_Indrcool_HCp / wd_Sum_HCCapa;
                                                            }
                                                        }

                                                        // 室内機ごとの冷媒管相当長に応じて能力補正
                                                        int wi_CnectOrder = STC_GLB.Cnvrt_int(0, wdtV_Indr[j]["CnectOrder"].ToString());
                                                        // Rows.Find looks up g_wdtIndrPipe by its primary
                                                        // key values in this order: outdoor index, series,
                                                        // connection order, gas or liquid. The unit's
                                                        // CnectOrder identifies its own pipe rows.
                                                        DataRow wdtR_Gas = g_wdtIndrPipe.Rows.Find(new object[] {
                                                            wst_OutrIdx
                                                            ,wst_Series
                                                            ,wi_CnectOrder        // 2016/12/12 Add for Test Unit Pipe Length
                                                            ,(int)enm_GasLiquid.Gas
                                                        });
                                                        DataRow wdtR_Liq = g_wdtIndrPipe.Rows.Find(new object[] {
                                                            wst_OutrIdx
                                                            ,wst_Series
                                                            ,wi_CnectOrder        // 2016/12/12 Add for Test Unit Pipe Length
                                                            ,(int)enm_GasLiquid.Liq
                                                        });


                                                        double wd_HosaCoeff = 0;
                                                        // Both pipe lengths go to Get_PLengthCoeff_ML, first
                                                        // with "C" for cooling and then with "H" for
                                                        // heating, and each call returns a coefficient
                                                        // through its out parameter. The cooling coefficient
                                                        // scales TC and SC, for example 11.2 × 0.95 = 10.64.
                                                        // The heating coefficient scales HC only.
                                                        double wd_PipeLenL = STC_GLB.Cnvrt_Double(wdtR_Liq["Plength"].ToString());
                                                        double wd_PipeLenG = STC_GLB.Cnvrt_Double(wdtR_Gas["Plength"].ToString());
                                                        STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(wst_Series, wst_Model, wdtV_Indr[j]["INDR_Model"].ToString(), "C", wd_PipeLenL, wd_PipeLenG, out wd_HosaCoeff);
                                                        wd_IndrCool_Cp *= wd_HosaCoeff;
                                                        wd_IndrCool_SCp *= wd_HosaCoeff;
                                                        STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(wst_Series, wst_Model, wdtV_Indr[j]["INDR_Model"].ToString(), "H", wd_PipeLenL, wd_PipeLenG, out wd_HosaCoeff);
                                                        wd_IndrHeat_Cp *= wd_HosaCoeff;

                                                        // Each line holds the unit name followed by TC, SC
                                                        // and HC, each converted through
                                                        // uc.CnvertActCapacity.
                                                        wst_Line = wdtV_Indr[j]["INDR_UName"].ToString() + wst_dlmt;
                                                        wst_Line += uc.CnvertActCapacity(wd_IndrCool_Cp).ToString() + wst_dlmt;
                                                        wst_Line += uc.CnvertActCapacity(wd_IndrCool_SCp).ToString() + wst_dlmt;
                                                        wst_Line += uc.CnvertActCapacity(wd_IndrHeat_Cp).ToString();

                                                        sw.WriteLine(wst_Line);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The file is closed after all outdoor units are done. It exists even if no ML
                // outdoor rows were found.
                sw.Close();
            }
        }

        /// <summary>
        /// 今回の組み合わせが重複していないかをチェックする(もし、まだリストアップされていないならリストに加える)
        /// </summary>
        /// <param name="p_indrLists"></param>
        /// <param name="pLst_Indr"></param>
        /// <returns>true：重複していない</returns>
        private bool Check_SameCombination(ref List<List<int>> p_indrLists, List<int> pLst_Indr)
        {
            bool wb_Check = false;
            bool wb_Hantei = false;

            // Only stored lists of the same length are compared. The order of elements does not
            // matter, so {3, 1} is treated as a duplicate of a stored {1, 3}.
            for (int i = 0; i < p_indrLists.Count; i++)
            {
                if (p_indrLists[i].Count == pLst_Indr.Count)
                {
                    // Works on a copy, so the stored list is not changed. Each element also found
                    // in pLst_Indr is marked -1.
                    List<int> wLst_Tmp = new List<int>(p_indrLists[i]);
                    for (int j = 0; j < wLst_Tmp.Count; j++)
                    {
                        for (int k = 0; k < pLst_Indr.Count; k++)
                        {
                            if (pLst_Indr[k] == wLst_Tmp[j])
                            {
                                wLst_Tmp[j] = -1;
                                break;
                            }
                        }
                    }

                    // If any element stays unmarked, this stored list differs. If all are marked,
                    // the new list is a duplicate and the search stops.
                    bool wlst_chk = false;
                    for (int j = 0; j < wLst_Tmp.Count; j++)
                    {
                        if (wLst_Tmp[j] != -1)
                        {
                            wlst_chk = true;
                            break;      // ループ脱出
                        }
                    }
                    if (wlst_chk == false)
                    {
                        wb_Hantei = true;
                        break;  // ループ脱出
                    }
                }
            }

            // Only a new list is added, and the caller's list object is stored as it is. The
            // returned true lets the caller write that combination.
            if (wb_Hantei == false)
            {
                wb_Check = true;
                p_indrLists.Add(pLst_Indr);
            }

            return wb_Check;
        }

        /// <summary>
        /// Reports whether the combination row flags position pi_Nbr, which is 1-based, by checking
        /// that the "Indoor{pi_Nbr}" column reads "1". Any other value returns false.
        /// </summary>
        private bool amISimulated(DataRow wdtR_Sim, int pi_Nbr)
        {
            bool wb_Check = false;

            string wst_Key = "Indoor" + pi_Nbr.ToString();
            if (wdtR_Sim[wst_Key].ToString() == "1")
            {
                wb_Check = true;
            }

            return wb_Check;

        }

        /// <summary>
        /// Returns the 1-based index of the first element whose decimal text equals ps_val, or 0
        /// when none matches. The test compares text, so it matches only when the decimal's string
        /// form is exactly ps_val.
        /// </summary>
        private int get_whatListOrder(decimal[] pd_arg, string ps_val)
        {
            int wi_Ret = 0;

            for (int i = 0; i < pd_arg.Length; i++)
            {
                if (pd_arg[i].ToString() == ps_val)
                {
                    wi_Ret = i + 1;
                    break;
                }
            }

            return wi_Ret;
        }

        /// <summary>
        /// Checks the column "Indoor{i+1}" for each position of the view, so only as many flag
        /// columns are read as there are indoor units. A flagged unit with no spec row is left out
        /// of both lists, which keeps the model codes and the INDR_Index values in step.
        /// </summary>
        private List<decimal> get_simulating_Indr_ModelCD(DataView pdtView_indoor, DataRow pdtR_Sim, out List<int> pLst_IndrIdx)
        {
            List<decimal> wLst_Ret_IndrModelCd = new List<decimal>();
            pLst_IndrIdx = new List<int>();

            for (int i = 0; i < pdtView_indoor.Count; i++)
            {
                string wst_key = "Indoor" + (i + 1).ToString();
                if (pdtR_Sim[wst_key].ToString() == "1")
                {
                    int wi_MdlCD = STC_GLB.Cnvrt_int(0, pdtView_indoor[i]["INDR_Model"].ToString());
                    DataTable wdt_spec = STC_GLB.mgo_Dba.Get_IndoorSpec(wi_MdlCD);
                    if (wdt_spec.Rows.Count > 0)
                    {
                        wLst_Ret_IndrModelCd.Add(STC_GLB.Cnvrt_Decimal(wdt_spec.Rows[0]["INDR_ModelCD"].ToString()));
                        pLst_IndrIdx.Add(STC_GLB.Cnvrt_int(0, pdtView_indoor[i]["INDR_Index"].ToString()));     // 2016/12/12 Add for Test Unit Pipe Length
                    }
                }
            }

            return wLst_Ret_IndrModelCd;
        }
    }
}
