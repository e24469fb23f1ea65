/*
 * Writes three CSV exports (a room list, a room-to-indoor-unit list and a capacity simulation for
 * the M series) into a given folder, each file named with the shared g_suffix. The room list takes
 * its columns from the room settings header list. The room-indoor list refreshes M-series indoor
 * names from the spec database before filtering by available series. The simulation walks each
 * M-series outdoor unit and each row of its connection-simulation table, builds the indoor
 * combination, and splits the combination's outdoor capacity across the selected indoors by rated
 * share. It then scales the results by pipe-length coefficients, relying on shared tables
 * g_wdtSeries, g_wdtOutr, g_wdtInnr, g_wdtIndrPipe and the current database connection gi_CrntMdb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using ClosedXML.Excel;

namespace ReportVRF
{

    internal partial class WordClass
    {
        /// <summary>
        /// Writes RoomList_&lt;suffix&gt;.csv from the room settings table, using ps_Kanme as the
        /// field separator; the header text comes from the header list and the cell values from
        /// matching table columns.
        /// </summary>
        private void OutCsv_RoomList(string ps_Path, string ps_Kanme)
        {
            string strWrt = "";

            System.IO.StreamWriter sw;

            // 項目行　タイトル
            string data = "";
            CF_RoomSetting crs = new CF_RoomSetting();

            // Roomテーブル
            List<_ArgumentInfo> LstArg = crs.Get_RoomListHeader();
            crs.Load_RoomInfo();
            DataTable dtb = crs.RoomData;

            // With no room rows, no file is created at all.
            if (dtb.Rows.Count > 0)
            {
                add_RoomArea(dtb, LstArg);

                // Holds the table column name for each header entry, in header order, so every
                // data row is written in the same column order as the header line.
                string[] s_FldNames = new string[LstArg.Count];

                // Overwrites any existing file (append false) and uses Encoding.GetEncoding(0),
                // the platform's default code page.
                sw = new System.IO.StreamWriter(System.IO.Path.Combine(ps_Path, "RoomList_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

                int ild = 0;
                foreach (_ArgumentInfo arg in LstArg)
                {
                    int i_arg = arg.ArgNo;
                    switch (i_arg)
                    {
                        case (int)ArgNo.flrnm:
                            data = "FloorName";
                            break;
                        case (int)ArgNo.roomnm:
                            data = "RoomName";
                            break;
                        case (int)ArgNo.rmL:
                            data = "xLength";
                            break;
                        case (int)ArgNo.rmW:
                            data = "xWidth";
                            break;
                        case (int)ArgNo.rmH:
                            data = "xHeight";
                            break;
                        case (int)ArgNo.Rq_TC:
                            data = "xRq_TC";
                            break;
                        case (int)ArgNo.Rq_SC:
                            data = "xRq_SC";
                            break;
                        case (int)ArgNo.Rq_HC:
                            data = "xRq_HC";
                            break;
                        case (int)ArgNo.C_SetTemp:
                            data = "xTemp_C";
                            break;
                        case (int)ArgNo.C_SetRH:
                            data = "xRHumidity";
                            break;
                        case (int)ArgNo.H_SetTemp:
                            data = "xTemp_H";
                            break;
                        case (int)ArgNo.ASPP:
                            data = "ASPP";
                            break;
                        case (int)ArgNo.rmRem1:
                        case (int)ArgNo.rmRem2:
                        case (int)ArgNo.rmRem3:
                        case (int)ArgNo.rmRem4:
                        case (int)ArgNo.rmRem5:
                        case (int)ArgNo.rmRem6:
                        case (int)ArgNo.rmRem7:
                        case (int)ArgNo.rmRem8:
                            // The eight remark arguments share one branch; the column suffix is
                            // the argument number minus 12.
                            data = "Remarks" + (arg.ArgNo - 12);
                            break;
                        case (int)ArgNo.area:
                            data = "xArea";
                            break;
                        case (int)ArgNo.volume:
                            data = "xVolume";
                            break;
                    };
                    s_FldNames[ild] = data;
                    // Header cells use the argument's display text with CR-LF flattened to a space
                    // so each header stays on one CSV line; every cell, the last included, is
                    // followed by ps_Kanme, so lines end with a separator.
                    strWrt = strWrt + arg.Argument.Replace("\r\n", " ") + ps_Kanme;
                    ild++;
                }

                sw.WriteLine(strWrt);

                // Roomセンテンス出力
                foreach (DataRow rw in dtb.Rows)
                {
                    strWrt = "";
                    for (int ii = 0; ii < s_FldNames.Length; ii++)
                    {
                        // Values are looked up by column name; a name the table lacks makes the
                        // DataRow indexer throw ArgumentException.
                        strWrt = strWrt + rw[s_FldNames[ii]].ToString() + ps_Kanme;
                    }
                    sw.WriteLine(strWrt);
                }

                sw.Close();
            }
        }

        /// <summary>
        /// Writes RoomIndoorList_&lt;suffix&gt;.csv listing floor, room, series, indoor unit and
        /// indoor name for indoor units of available series, ordered by floor and room.
        /// </summary>
        private void OutCsv_RoomIndoorList(string ps_Path, string ps_Kanme)
        {
            string strWrt = "";
            DataTable dtb = get_D_RoomIndoor();

            if (dtb.Rows.Count > 0)
            {
                for (int ii = 0; ii < dtb.Rows.Count; ii++)
                {
                    // Only rows whose series maps to the M database get their names refreshed from
                    // the indoor spec; the connection is switched per such row and gi_CrntMdb
                    // keeps the last one opened.
                    int _i_mdb = CM.Get_MDBKindFromSeries(dtb.Rows[ii]["Series"].ToString());
                    if (_i_mdb == (int)enm_MultiTable.M)
                    {
                        gi_CrntMdb = CM.ChangeConnectMDB(_i_mdb);
                        int _i_mc = STC_GLB.Cnvrt_int(0, dtb.Rows[ii]["INDR_Model"].ToString());
                        DataTable _dtb = STC_GLB.mgo_Dba.Get_IndoorSpec(_i_mc);
                        if (_dtb.Rows.Count > 0)
                        {
                            dtb.Rows[ii]["INDR_Name_F"] = _dtb.Rows[0]["INDR_Name_F"];
                            dtb.Rows[ii]["INDR_Name_G"] = _dtb.Rows[0]["INDR_Name_G"];
                        }
                    }
                    // The brand preference from the first row of Utils._dtPrefernce picks which
                    // name column fills INDR_Name: Gteca uses INDR_Name_G, any other brand
                    // INDR_Name_F.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)STC_GLB.enmBrand.Gteca)
                    {
                        dtb.Rows[ii]["INDR_Name"] = dtb.Rows[ii]["INDR_Name_G"];
                    }
                    else
                    {
                        dtb.Rows[ii]["INDR_Name"] = dtb.Rows[ii]["INDR_Name_F"];
                    }
                }

                string _strWhr = "";
                // Builds the IN-list for the row filter: each series with Avlflg "1" is passed
                // through Utils.StringAdd and followed by a comma, and the trailing comma is cut
                // off below.
                for (int ii = 0; ii < g_wdtSeries.Rows.Count; ii++)
                {
                    if (g_wdtSeries.Rows[ii]["Avlflg"].ToString() == "1")
                    {
                        _strWhr = _strWhr + Utils.StringAdd(g_wdtSeries.Rows[ii]["Series"].ToString()) + ",";
                    }
                }

                if (_strWhr.Length > 0)
                    _strWhr = _strWhr.Substring(0, _strWhr.Length - 1);
                // If no series is available there is no filter and no file.
                if (_strWhr != "")
                {
                    // 室内機のソート
                    DataView dtView = new DataView(dtb);
                    dtView.RowFilter = string.Format("Series In ({0})", _strWhr);
                    // Groups the output by floor first, then by room within the floor.
                    dtView.Sort = "FloorIndex, RoomIndex";

                    // The file is only created when the filter leaves at least one indoor row.
                    if (dtView.Count > 0)
                    {
                        System.IO.StreamWriter sw;
                        // The header has five localized titles with no separator after the last,
                        // while each data row below ends with one.
                        sw = new System.IO.StreamWriter(System.IO.Path.Combine(ps_Path, "RoomIndoorList_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

                        // 項目行　タイトル
                        strWrt = STC_GLB.mgo_Dba.Get_Language((int)enm_language.flrnm) + ps_Kanme;           // "フロア";
                        strWrt = strWrt + STC_GLB.mgo_Dba.Get_Language((int)enm_language.rmNm) + ps_Kanme;  // "室名";
                        strWrt = strWrt + STC_GLB.mgo_Dba.Get_Language((int)enm_language.indr_Model) + ps_Kanme;   // "室内機型式";
                        strWrt = strWrt + STC_GLB.mgo_Dba.Get_Language((int)enm_language.indr_UName) + ps_Kanme;  // "室内機";
                        strWrt = strWrt + STC_GLB.mgo_Dba.Get_Language((int)enm_language.indr_Name);       // "名称";
                        sw.WriteLine(strWrt);

                        // センテンス出力
                        foreach (DataRowView rw in dtView)
                        {
                            strWrt = rw["FloorName"].ToString() + ps_Kanme;
                            strWrt = strWrt + rw["RoomName"].ToString() + ps_Kanme;
                            // The third column is filled from the Series value.
                            strWrt = strWrt + rw["Series"].ToString() + ps_Kanme;
                            strWrt = strWrt + rw["INDR_UName"].ToString() + ps_Kanme;
                            strWrt = strWrt + rw["INDR_Name"].ToString() + ps_Kanme;
                            sw.WriteLine(strWrt);
                        }
                        sw.Close();
                    }
                }
            }
        }

        // 能力シミュレーション
        public void creCSV_Simulation(string ps_Path)
        {
            // Writes Sim_<suffix>.csv: for each M-series outdoor unit, a block with its name and
            // temperature conditions, then one per-indoor TC/SC/HC table for each distinct indoor
            // combination in its connection-simulation table.
            SimpleSetting_Class ssc = new SimpleSetting_Class();

            string strWrt = "";
            string delimiter = Utils.CSV_delimiter();

            string _ser = enm_Series.M.ToString();
            int _i_mdb = CM.Get_MDBKindFromSeries(_ser);
            // The connection is switched to the M database before the availability check, so it
            // stays switched even when the method returns early.
            gi_CrntMdb = CM.ChangeConnectMDB(_i_mdb);

            bool _Flg = false;
            for (int ii = 0; ii < g_wdtSeries.Rows.Count; ii++)
            {
                if (g_wdtSeries.Rows[ii]["Series"].ToString() == _ser && g_wdtSeries.Rows[ii]["Avlflg"].ToString() == "1")
                {
                    _Flg = true;
                    break;
                }
            }
            // Without an available M series the method returns before any file is opened.
            if (!_Flg)
                return;

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(System.IO.Path.Combine(ps_Path, "Sim_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

            foreach (DataRow outdr in g_wdtOutr.Rows)
            {
                // Only outdoor units of the M series are simulated; other rows add nothing to the
                // file.
                if (_ser == outdr["Series"].ToString())
                {
                    // 室外機型式
                    string _omd = outdr["OutDR_Model"].ToString();
                    // 室外機型式から接続可能台数を取得する
                    int _i_cnct = STC_GLB.mgo_Dba.get_ML_Connectin_Nos(_omd);

                    // DRからPzか、DRからMLか、それともDRから普通ASPか
                    int _i_kc = get_Kind_Capa(_omd);

                    // 室外機名称
                    strWrt = outdr["Outdr_UName"].ToString();
                    // The outdoor unit name goes on a line by itself as the block heading.
                    sw.WriteLine(strWrt);

                    // タイトル行
                    string _otp = outdr["Outdr_Type"].ToString();
                    string _oi = outdr["Outdr_Index"].ToString();

                    double _dtmp_c = STC_GLB.Cnvrt_Double(outdr["Temp_C"].ToString());
                    double _whtmp_c = STC_GLB.Cnvrt_Double(outdr["IndrTemp_C"].ToString());
                    double _dtmp_h = STC_GLB.Cnvrt_Double(outdr["Temp_H"].ToString());
                    double _whtmp_h = STC_GLB.Cnvrt_Double(outdr["IndrTemp_H"].ToString());

                    // The heat flag from the outdoor type decides below whether heating values are
                    // written; PZ and PZ_J types get cooling only.
                    int _i_hflg = DA.get_HrFlag_M_OutdrType(_otp.ToString());

                    // The title row starts with an empty cell so the Cooling and Heating titles
                    // sit above the value columns of the label rows that follow.
                    strWrt = delimiter + STC_GLB.mgo_Dba.Get_Language((int)enm_language.Cooling) + "(" + uc.dspUnitTemp + ")" + delimiter;
                    strWrt = strWrt + STC_GLB.mgo_Dba.Get_Language((int)enm_language.Heating) + "(" + uc.dspUnitTemp + ")";
                    sw.WriteLine(strWrt);

                    strWrt = STC_GLB.mgo_Dba.Get_Language((int)enm_language.Outdoor_Temp) + delimiter;
                    strWrt = strWrt + uc.CnvertStdTemperature(_dtmp_c.ToString()) + delimiter;
                    if (_i_hflg != (int)enum_OutdrType.PZ && _i_hflg != (int)enum_OutdrType.PZ_J)
                        strWrt = strWrt + uc.CnvertStdTemperature(_dtmp_h.ToString());

                    sw.WriteLine(strWrt);
                    strWrt = STC_GLB.mgo_Dba.Get_Language((int)enm_language.Indoor_Temp) + delimiter;
                    strWrt = strWrt + uc.CnvertStdTemperature(_whtmp_c.ToString()) + delimiter;
                    if (_i_hflg != (int)enum_OutdrType.PZ && _i_hflg != (int)enum_OutdrType.PZ_J)
                    {
                        strWrt = strWrt + uc.CnvertStdTemperature(_whtmp_h.ToString());
                    }

                    sw.WriteLine(strWrt);

                    // 室内機シミュレーション
                    DataView _dtView = new DataView(g_wdtInnr);
                    // Selects indoors on this outdoor unit, same series, FutureFlag 0, ordered by
                    // CnectOrder; that order fixes the positions numbered Indoor1, Indoor2, … in
                    // each simulation row.
                    _dtView.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0", _oi, Utils.StringAdd(_ser));
                    _dtView.Sort = "CnectOrder";

                    // 接続可能台数テーブル
                    DataTable _dtb_Cnct = STC_GLB.mgo_Dba.get_M_Connectin_Simulation(_omd);

                    // Collects the INDR_Index sets already simulated for this outdoor unit, so a
                    // repeated combination is written only once.
                    List<List<int>> _lstindrLists = new List<List<int>>();

                    foreach (DataRow _dtR_sm in _dtb_Cnct.Rows)
                    {
                        List<int> _lst_indrIdx;
                        DataTable _dtb_Indr = null;
                        // 行ごとに配管上限値と室内機型式コードリストを作ってみる
                        List<decimal> _ld_IndrCd = get_simulating_Indr_ModelCD(_dtView, _dtR_sm, out _lst_indrIdx, out _dtb_Indr);

                        // Skips simulation rows that select no indoor with a spec, and those whose
                        // indoor set matches an earlier row.
                        if (_ld_IndrCd.Count > 0 && Check_SameCombination(ref _lstindrLists, _lst_indrIdx))
                        {
                            // Codes are sorted ascending and zero-padded to gi_MxIndooNos entries;
                            // for example, codes 36, 22, 28 with a maximum of 4 give {22, 28, 36,
                            // 0}. Codes beyond the maximum are not copied.
                            _ld_IndrCd.Sort();
                            // ここでマルチの台数コードを求める
                            decimal[] _dm_arg = new decimal[gi_MxIndooNos];
                            for (int ii = 0; ii < gi_MxIndooNos; ii++)
                            {
                                if (ii < _ld_IndrCd.Count)
                                    _dm_arg[ii] = _ld_IndrCd[ii];
                                else
                                    _dm_arg[ii] = 0;
                            }
                            int _i_CmbNo = STC_GLB.mgo_Dba.get_ML_CombinationNo(_omd, _dm_arg);

                            // 冷房はいいけど、暖房には、暖房パターンを使わなくちゃいけない
                            // 冷房能力のパターン便宜上室外機の計算に必要
                            int _i_ptn = DA.Get_PatternNo_ML((int)enum_CapaReglKind.Cooling, _omd, _dtb_Indr);
                            // 暖房の能力のパターン便宜上室外機の計算に必要

                            int _i_ptn2 = DA.Get_PatternNo_ML((int)enum_CapaReglKind.Heating, _omd, _dtb_Indr);

                            // 室外機の項目をコピーするために
                            DataRow _dtR_Ow = g_wdtOutr.NewRow();
                            // Assigning ItemArray copies the outdoor values into a new row that is
                            // never added to the table, so the capacity calculation does not
                            // change outdr.
                            _dtR_Ow.ItemArray = outdr.ItemArray;

                            // 室外機実行能力計算
                            double[] _dlstECapa;

                            // 実行能力を取るのは室外機台数コード
                            int _i_t = 0;
                            // Chooses the capacity call: by default type 0 with the combination
                            // number. Kind 2 uses type 2 with the combination number. More than
                            // four connectable units or kind 1 uses type 1 with the sum of the
                            // indoor codes, e.g. codes 22, 28, 36 give 86.
                            int _i_f = _i_CmbNo;

                            if (_i_kc == 2)
                            {
                                // ＰＺそのま
                                _i_t = _i_kc;
                            }
                            else
                            {
                                if (_i_cnct > 4 || _i_kc == 1)
                                {
                                    // Ｍマルチ又はＰＺ経由
                                    _i_t = 1;
                                    _i_f = 0;
                                    // 足す
                                    foreach (decimal _dc in _ld_IndrCd)
                                    {
                                        _i_f += STC_GLB.Cnvrt_int(0, _dc.ToString());
                                    }
                                }
                            }

                            // _i_t(0=対マルチ), _i_f(台数コード又は足す), _dtR_Ow(室外機テーブル), _dlstECapa(最後に突っ返す値)
                            _dlstECapa = ssc.Get_Outdoor_Capa_ML(_i_t, _i_f, _dtR_Ow);

                            // Combined cooling, sensible cooling and heating capacity are read
                            // from the copied row after the capacity call.
                            double _dbCmbTC = STC_GLB.Cnvrt_Double(_dtR_Ow["ActCapa_C"].ToString());
                            double _dbCmbSC = STC_GLB.Cnvrt_Double(_dtR_Ow["ActCapa_SC"].ToString());
                            double _dbCmbHC = STC_GLB.Cnvrt_Double(_dtR_Ow["ActCapa_H"].ToString());

                            bool _Flg_TC = true;
                            bool _Flg_HC = true;
                            // For M-multi or PZ cases the proportional split is turned off, per
                            // mode, when the combined value is negative or not below the figure
                            // from Calc_IndoorCapa_McML (index 0 cooling, index 2 heating).
                            if (_i_cnct > 4 || _i_kc == 1 || _i_kc == 2)
                            {
                                // 冷房と暖房を分けるコトはできない
                                double[] _calcECapa = ssc.Calc_IndoorCapa_McML(_ser, _omd, _dtView.ToTable(), _dlstECapa, _dtR_sm);
                                if (_dbCmbTC < 0)
                                    _Flg_TC = false;
                                else if (_dbCmbTC >= _calcECapa[0])
                                    _Flg_TC = false;

                                if (_dbCmbHC < 0)
                                    _Flg_HC = false;
                                else if (_dbCmbHC >= _calcECapa[2])
                                    _Flg_HC = false;
                            }

                            // Rated per-indoor capacities for this combination number and pattern;
                            // their Rn columns are read by sorted-code position below.
                            DataTable _dtb_Cmb_TC = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(_omd, _i_CmbNo, _i_ptn);
                            DataTable _dtb_Cmb_HC = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(_omd, _i_CmbNo, _i_ptn2);

                            // 室内機実行能力計算
                            double _dbIndoor_TC_Sum = ssc.Calc_Total_IndoorCapa_ML((int)enm_CapaReglKind.Cooling, _dtb_Cmb_TC, gi_MxIndooNos);
                            // The rated totals are the denominators of the per-indoor share; a
                            // zero total leaves that indoor's value at 0.
                            double _dbIndoor_HC_Sum = ssc.Calc_Total_IndoorCapa_ML((int)enm_CapaReglKind.Heating, _dtb_Cmb_HC, gi_MxIndooNos);

                            if (_dtView.Count > 0)
                            {
                                // Set once per combination so the TC/SC/HC heading is written only
                                // before its first indoor line.
                                bool _flg = false;
                                // 室内機の個数分
                                for (int ii = 0; ii < _dtView.Count; ii++)
                                {
                                    // 室内機名称
                                    string _indr_ModelCD = "";
                                    double _i_dTC = 0;
                                    double _i_dHC = 0;
                                    double _i_SC = 0;

                                    int _i_mc = STC_GLB.Cnvrt_int(0, _dtView[ii]["INDR_Model"].ToString());
                                    DataTable _dtb = STC_GLB.mgo_Dba.Get_IndoorSpec(_i_mc);

                                    // 室内機演算テーブル
                                    if (_dtb.Rows.Count > 0)
                                    {
                                        _indr_ModelCD = _dtb.Rows[0]["INDR_ModelCD"].ToString();

                                        // Position is the 1-based index of the indoor's code in
                                        // the sorted array, compared as text; 0 means not found
                                        // and the indoor is skipped. Indoors with equal codes all
                                        // get the first matching position.
                                        int _iWhLst = get_whatListOrder(_dm_arg, _indr_ModelCD);
                                        if (_iWhLst > 0)
                                        {
                                            // The same position numbering (view index plus one)
                                            // that get_simulating_Indr_ModelCD used to pick the
                                            // indoors.
                                            if (amISimulated(_dtR_sm, ii + 1))
                                            {
                                                if (!_flg)
                                                {
                                                    // The heading always includes HC, even for PZ types
                                                    // whose lines below carry only TC and SC.
                                                    strWrt = " " + delimiter + "TC(" + uc.dspUnitCapa + ")" + delimiter + "SC(" + uc.dspUnitCapa + ")" + delimiter + "HC(" + uc.dspUnitCapa + ")";
                                                    sw.WriteLine(strWrt);
                                                    _flg = true;
                                                }

                                                DA.Get_THCoeff_MLPz(_ser, _i_mc.ToString(), _i_cnct, _i_kc);

                                                // 冷房の能力取得
                                                if (_Flg_TC)
                                                {
                                                    if (_dtb_Cmb_TC.Rows.Count > 0)
                                                    {
                                                        // Position 2, for example, reads column TC_Capa_R2.
                                                        string _str = String.Format("TC_Capa_R{0}", _iWhLst.ToString());
                                                        double _dTC_Wat = STC_GLB.Cnvrt_Double(_dtb_Cmb_TC.Rows[0][_str].ToString());
                                                        if (_dbIndoor_TC_Sum != 0)
                                                        {
                                                            // Share of combined cooling: with combined 10.0,
                                                            // rated 2.8 and rated total 8.0, the indoor gets
                                                            // 10.0 × 2.8 / 8.0 = 3.5.
                                                            _i_dTC = _dbCmbTC * _dTC_Wat / _dbIndoor_TC_Sum;
                                                            // 接続台数4台以下の場合は、Ｍ以外だから、Ｍ用には従わない

                                                            double _TC = 0;
                                                            double _SC = 0;

                                                            _TC = STC_GLB.Cnvrt_Double(_dtView[ii]["Act_TC"].ToString());
                                                            _SC = STC_GLB.Cnvrt_Double(_dtView[ii]["Act_SC"].ToString());

                                                            // M-multi or PZ keeps the indoor's own sensible
                                                            // ratio: Act_SC 2.0 over Act_TC 2.8 scaled to TC 3.5
                                                            // gives SC 2.5; an Act_TC of 0 leaves SC at 0.
                                                            if (_i_cnct > 4 || _i_kc == 1 || _i_kc == 2)
                                                            {
                                                                if (_TC != 0)
                                                                    _i_SC = _SC * _i_dTC / _TC;
                                                            }
                                                            else
                                                            {
                                                                // Otherwise sensible capacity is split by the same
                                                                // share as cooling, from the combined sensible
                                                                // value.
                                                                _i_SC = _dbCmbSC * _dTC_Wat / _dbIndoor_TC_Sum;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With the cooling split turned off, the indoor's
                                                    // stored Act_TC and Act_SC are used and no
                                                    // pipe-length coefficient is applied to them below.
                                                    _i_dTC = STC_GLB.Cnvrt_Double(_dtView[ii]["Act_TC"].ToString());
                                                    _i_SC = STC_GLB.Cnvrt_Double(_dtView[ii]["Act_SC"].ToString());
                                                }
                                                // 暖房の能力取得
                                                if (_Flg_HC)
                                                {
                                                    if (_dtb_Cmb_HC.Rows.Count > 0)
                                                    {
                                                        string _str = String.Format("HC_Capa_R{0}", _iWhLst.ToString());
                                                        double _dHC_Wat = STC_GLB.Cnvrt_Double(_dtb_Cmb_HC.Rows[0][_str].ToString());

                                                        if (_dbIndoor_HC_Sum != 0)
                                                        {
                                                            _i_dHC = _dbCmbHC * _dHC_Wat / _dbIndoor_HC_Sum;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With the heating split off, the stored Act_HC is
                                                    // used unchanged.
                                                    _i_dHC = STC_GLB.Cnvrt_Double(_dtView[ii]["Act_HC"].ToString());
                                                }

                                                // 配管相当長、高低差、冷媒管長を求める
                                                int _i_CnectOrder = STC_GLB.Cnvrt_int(0, _dtView[ii]["CnectOrder"].ToString());

                                                // 室内機配管長テーブル
                                                DataRow _dtR_High = g_wdtIndrPipe.Rows.Find(new object[] { _oi, _ser, _i_CnectOrder, -1 });
                                                // Pipe rows are found by primary key (outdoor index,
                                                // series, connect order, -1 or 0); the -1 row gives
                                                // _dbl_Hd and the 0 row _dbl_Hr. Both must exist,
                                                // since a null result makes the next line throw.
                                                DataRow _dtR_Low = g_wdtIndrPipe.Rows.Find(new object[] { _oi, _ser, _i_CnectOrder, 0 });
                                                double _dbl_Hd = STC_GLB.Cnvrt_Double(_dtR_High["Plength"].ToString());
                                                double _dbl_Hr = STC_GLB.Cnvrt_Double(_dtR_Low["Plength"].ToString());

                                                if (_Flg_TC)
                                                {
                                                    double _dbl_Cc = 0;
                                                    // The cooling coefficient scales both TC and SC, and
                                                    // only when the proportional split is in use.
                                                    STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(_ser, _omd, _indr_ModelCD, "C", _dbl_Hr, _dbl_Hd, out _dbl_Cc);
                                                    _i_dTC = _i_dTC * _dbl_Cc;
                                                    _i_SC = _i_SC * _dbl_Cc;
                                                }
                                                if (_Flg_HC)
                                                {
                                                    double _dbl_Cc = 0;
                                                    STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(_ser, _omd, _indr_ModelCD, "H", _dbl_Hr, _dbl_Hd, out _dbl_Cc);
                                                    _i_dHC = _i_dHC * _dbl_Cc;
                                                }

                                                // PZ and PZ_J outdoor types omit the HC column.
                                                if (_i_hflg != (int)enum_OutdrType.PZ && _i_hflg != (int)enum_OutdrType.PZ_J)
                                                    strWrt = _dtView[ii]["INDR_UName"].ToString() + delimiter + uc.CnvertActCapacity(_i_dTC).ToString() + delimiter + uc.CnvertActCapacity(_i_SC).ToString() + delimiter + uc.CnvertActCapacity(_i_dHC).ToString();
                                                else
                                                    strWrt = _dtView[ii]["INDR_UName"].ToString() + delimiter + uc.CnvertActCapacity(_i_dTC).ToString() + delimiter + uc.CnvertActCapacity(_i_SC).ToString();
                                                sw.WriteLine(strWrt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The file is closed once after all outdoor units, so it exists, possibly without any
            // indoor lines, whenever the M series is available.
            sw.Close();
        }

        /// <summary>
        /// Returns true and records pLst_Indr when no stored list of the same length has all its
        /// entries found in it; otherwise returns false. For example, stored [3,5,7] against new
        /// [7,3,5] is a repeat and gives false.
        /// </summary>
        private bool Check_SameCombination(ref List<List<int>> p_indrLists, List<int> pLst_Indr)
        {
            bool _isOk = false;
            bool _IsExist = false;

            for (int ii = 0; ii < p_indrLists.Count; ii++)
            {
                if (p_indrLists[ii].Count == pLst_Indr.Count)
                {
                    // Works on a copy so that marking found entries with -1 leaves the stored list
                    // intact.
                    List<int> _lst = new List<int>(p_indrLists[ii]);

                    for (int i_l = 0; i_l < _lst.Count; i_l++)
                    {
                        for (int i_p = 0; i_p < pLst_Indr.Count; i_p++)
                        {
                            if (pLst_Indr[i_p] == _lst[i_l])
                            {
                                // Entries of the new list are not consumed, so one value can mark
                                // several equal stored entries.
                                _lst[i_l] = -1;
                                break;
                            }
                        }
                    }

                    bool _isAllDone = false;
                    for (int i_d = 0; i_d < _lst.Count; i_d++)
                    {
                        if (_lst[i_d] != -1)
                        {
                            _isAllDone = true;
                            break;
                        }
                    }

                    // All entries marked means the same set was already seen.
                    if (!_isAllDone)
                    {
                        _IsExist = true;
                        break;
                    }
                }
            }

            // Only a new set is appended, so later calls compare against it too.
            if (!_IsExist)
            {
                _isOk = true;
                p_indrLists.Add(pLst_Indr);
            }
            return _isOk;
        }

        #region "シミュレーション用のコード取得と能力計算"

        /// <summary>
        /// True when the simulation row's "Indoor" + pi_Nbr column holds "1"; pi_Nbr is 1-based.
        /// </summary>
        private bool amISimulated(DataRow wdtR_Sim, int pi_Nbr)
        {
            bool IsOk = false;
            string _mojiretu = "Indoor" + pi_Nbr.ToString();
            if (wdtR_Sim[_mojiretu].ToString() == "1")
                IsOk = true;
            return IsOk;
        }

        /// <summary>
        /// Returns the 1-based position of the first entry whose text equals ps_val, or 0 when none
        /// matches.
        /// </summary>
        private int get_whatListOrder(decimal[] pd_arg, string ps_val)
        {
            int ret = 0;
            for (int ii = 0; ii < pd_arg.Length; ii++)
            {
                if (pd_arg[ii].ToString() == ps_val)
                {
                    ret = ii + 1;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// For one simulation row, returns the INDR_ModelCD of each selected indoor in view order.
        /// It also returns, through the out parameters, their INDR_Index values and a table holding
        /// copies of their rows; the three stay aligned entry for entry.
        /// </summary>
        private List<decimal> get_simulating_Indr_ModelCD(DataView pdtView_indoor, DataRow pdtR_Sim, out List<int> pLst_IndrIdx, out DataTable pdt_Indr)
        {
            List<decimal> marg = new List<decimal>();
            pLst_IndrIdx = new List<int>();
            // Copying and clearing the view's table keeps its column schema with no rows, ready
            // for the selected indoors.
            pdt_Indr = pdtView_indoor.ToTable().Copy();
            pdt_Indr.Clear();

            for (int _ii = 0; _ii < pdtView_indoor.Count; _ii++)
            {
                string _ins = "Indoor" + (_ii + 1).ToString();
                // View position _ii maps to column Indoor(_ii+1), matching amISimulated.
                if (pdtR_Sim[_ins].ToString() == "1")
                {
                    // 「台数コードの取得」
                    // Indoorテーブルのモードと「型式と一致したモードレコード」を照らし合わせて、indrModelCDを見つける
                    int _i_mc = STC_GLB.Cnvrt_int(0, pdtView_indoor[_ii]["INDR_Model"].ToString());
                    DataTable _tb = STC_GLB.mgo_Dba.Get_IndoorSpec(_i_mc);
                    // An indoor whose spec lookup finds no row is left out of all three outputs.
                    if (_tb.Rows.Count > 0)
                    {
                        marg.Add(STC_GLB.Cnvrt_Decimal(_tb.Rows[0]["INDR_ModelCD"].ToString()));

                        // 室内機の位置を示すリスト
                        pLst_IndrIdx.Add(STC_GLB.Cnvrt_int(0, pdtView_indoor[_ii]["INDR_Index"].ToString()));

                        // ここで、「モード、型式、ソート順、CnectOrder、シリアル、Act_、その他項目」
                        DataRow _wdtR = pdt_Indr.NewRow();
                        _wdtR.ItemArray = pdtView_indoor[_ii].Row.ItemArray;
                        pdt_Indr.Rows.Add(_wdtR);
                    }
                }
            }
            return marg;
        }

        #endregion
    }
}
