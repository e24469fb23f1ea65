/*
 * Aggregates the outdoor, indoor, option, user-option and material tables into one quantity table
 * (g_wdtQMS), where rows with the same key are merged by adding their quantities. It also manages
 * RTF output that is split across numbered files, and builds refrigerant-amount tables for RTF and
 * CSV output. initQMS_datatable must run before separateQMS_datatable, which sends each source row
 * through fetchQMS_datatable. fetchQMS_datatable reads gs_cmbOutdr, so kind-1 rows depend on the
 * order set up in the outdoor pass. Make_rtfHeader starts a file and Make_rftEnd closes it;
 * rtfSeparate and rtfSeparate_Diagram call both to move to the next file number held in
 * gi_fNameExtNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WordCnvrt_Class = Inst_Output.WordCnvrt_Class;

namespace ReportVRF
{
    partial class WordClass
    {
        #region 初期設定
        /// <summary>
        /// Creates g_wdtQMS with its columns and key on the first call only. Later calls just empty
        /// it, so the schema and primary key are kept and earlier rows never leak into a new
        /// aggregation.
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
                // 20200423 AddQMSColumn
                g_wdtQMS.Columns.Add("DispOrder", typeof(int));

                // The key holds the same five fields that fetchQMS_datatable compares. Adding a
                // second row with an equal key would raise a constraint exception, which is why
                // fetchQMS_datatable merges before it adds.
                g_wdtQMS.PrimaryKey = new DataColumn[] { g_wdtQMS.Columns["kind"], g_wdtQMS.Columns["Series"], g_wdtQMS.Columns["outdr_index"], g_wdtQMS.Columns["indr_index"], g_wdtQMS.Columns["modelCD"] };
            }
            else
            {
                // Clear removes the rows but keeps the columns and the primary key.
                g_wdtQMS.Clear();
            }
        }

        /// <summary>
        ///  QMS用のテーブルを作成
        /// </summary>
        private void separateQMS_datatable()
        {
            // Slot layout passed to fetchQMS_datatable: 0 Series, 1 outdoor index, 2 indoor index,
            // 3 outdoor model, 4 indoor model, 5 outdoor name, 6 indoor name, 7 model code, 8
            // quantity, 9 display order. The array is reused, and every case below overwrites all
            // ten slots before each call.
            string[] ws_datas = new string[] { "", "", "", "", "", "", "", "", "", "" };

            int li_mNo = 0;
            // The passes run in a fixed order, outdoors, indoors, options, user options, then
            // refrigerant, so rows enter g_wdtQMS in that order. For cases 1 and 2 the pass number
            // itself becomes the kind.
            for (int li_mLoop = 0; li_mLoop < 8; li_mLoop++)
            {
                li_mNo = li_mLoop + 1;
                switch (li_mNo)
                {
                    case 1:    //   outdrs
                        gs_cmbOutdr = "";
                        DataView wdv1 = new DataView(g_wdtTOutdoor);
                        // The sort groups each outdoor's component rows together with Conpo_No 0
                        // first, which the gs_cmbOutdr handling below relies on.
                        wdv1.Sort = "Series, Outdr_Index, Conpo_No";
                        for (int li_loop = 0; li_loop < wdv1.Count; li_loop++)
                        {
                            DataRowView rowView = wdv1[li_loop];
                            int cmb_conpo = STC_GLB.Cnvrt_int(0, rowView["Conpo_No"].ToString());
                            bool bl = Is_notConnectOutdoor(rowView["Series"].ToString(), rowView["Outdr_Index"].ToString());
                            if (bl)
                            {
                                if (cmb_conpo > 0)
                                {
                                    bl = false;
                                }
                                else
                                {
                                    gs_cmbOutdr = rowView["ModelName"].ToString();
                                }
                            }
                            else
                            {
                                gs_cmbOutdr = "";
                            }
                            if (!bl)
                            {
                                if (gs_cmbOutdr == "") gs_cmbOutdr = rowView["ModelName"].ToString();
                                ws_datas[0] = rowView["Series"].ToString();
                                ws_datas[1] = rowView["Outdr_Index"].ToString();
                                ws_datas[2] = "0";
                                ws_datas[3] = rowView["Outdr_Model"].ToString();
                                ws_datas[4] = "0";
                                ws_datas[5] = get_outdoor_name(rowView["Series"].ToString(), rowView["Outdr_Index"].ToString());
                                ws_datas[6] = "";
                                ws_datas[7] = rowView["ModelName"].ToString();
                                ws_datas[8] = "1";
                                ws_datas[9] = rowView["DispOrder"].ToString();

                                // Clearing here, before the fetch, means only the first component
                                // row of a combination carries the combined name.
                                if (cmb_conpo > 1) gs_cmbOutdr = "";
                                fetchQMS_datatable(li_mNo, ws_datas);
                            }
                        }
                        break;

                    case 2:    //  indrs
                        foreach (DataRow dr in g_wdtInnr.Rows)
                        {
                            // Only indoor rows whose FutureFlag converts to 0 are listed.
                            int li_future = STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString());
                            if (li_future == 0)
                            {
                                ws_datas[0] = dr["Series"].ToString();
                                ws_datas[1] = dr["Outdr_Index"].ToString();
                                ws_datas[2] = dr["INDR_Index"].ToString();
                                ws_datas[3] = "0";
                                ws_datas[4] = dr["INDR_Model"].ToString();
                                ws_datas[5] = dr["xOutdoor"].ToString();
                                ws_datas[6] = dr["INDR_UName"].ToString();
                                ws_datas[7] = dr["xModel"].ToString();
                                ws_datas[8] = "1";
                                // Indoor rows take the display order of their outdoor unit, so
                                // they sort together with that outdoor.
                                ws_datas[9] = get_OutdrDispOrderFrom_wdtOutdoor(ws_datas[1], ws_datas[0]).ToString();
                                fetchQMS_datatable(li_mNo, ws_datas);
                            }
                        }
                        break;

                    case 3:  //    options
                        foreach (DataRow dr in g_wdtOption.Rows)
                        {
                            ws_datas[0] = dr["Series"].ToString();
                            ws_datas[1] = dr["Outdr_Index"].ToString();
                            ws_datas[2] = dr["INDR_Index"].ToString();
                            ws_datas[3] = "0";
                            ws_datas[4] = "0";
                            ws_datas[5] = get_outdoor_name(dr["Series"].ToString(), dr["Outdr_Index"].ToString());
                            ws_datas[6] = dr["Indoor"].ToString();
                            ws_datas[7] = dr["ModelCD"].ToString();
                            ws_datas[8] = dr["Quantity"].ToString();
                            ws_datas[9] = get_OutdrDispOrderFrom_wdtOutdoor(ws_datas[1], ws_datas[0]).ToString();

                            int li_kind = 0;
                            switch (STC_GLB.Cnvrt_int(0, dr["Material_Kind"].ToString()))
                            {
                                case 4:
                                    li_kind = 3;
                                    if (DA.Get_RC_IgnrFlg(dr["Series"].ToString(), dr["UnitCD"].ToString()) == 1) continue;
                                    break;
                                case 9:
                                case 10:
                                    li_kind = 3;
                                    break;
                                case 6:
                                case 7:
                                case 13:
                                    li_kind = 4;
                                    break;
                                case 8:
                                    li_kind = 5;
                                    break;
                                case 14:
                                    li_kind = 9;
                                    break;
                                default:
                                    break;
                            }
                            if (li_kind > 0)
                            {
                                fetchQMS_datatable(li_kind, ws_datas);
                            }
                        }
                        break;

                    case 4:  //    useroptions
                        foreach (DataRow dr in g_wdtUserOption.Rows)
                        {
                            ws_datas[0] = dr["Series"].ToString();
                            ws_datas[1] = dr["Outdr_Index"].ToString();
                            ws_datas[2] = "0";
                            ws_datas[3] = "0";
                            ws_datas[4] = "0";
                            ws_datas[5] = get_outdoor_name(dr["Series"].ToString(), dr["Outdr_Index"].ToString());
                            ws_datas[6] = "";
                            ws_datas[7] = dr["Option_MMsg"].ToString();
                            ws_datas[8] = dr["Nos"].ToString();
                            ws_datas[9] = get_OutdrDispOrderFrom_wdtOutdoor(ws_datas[1], ws_datas[0]).ToString();

                            int li_kind = 6;
                            // User options with Series "@@@" become kind 6 and all others kind 7.
                            if (ws_datas[0] != "@@@")
                            {
                                li_kind = 7;
                            }
                            
                            fetchQMS_datatable(li_kind, ws_datas);
                        }
                        break;

                    case 5:    //  refrigerant
                        foreach (DataRow dr in g_wdtMaterial.Rows)
                        {
                            int lint_wk = STC_GLB.Cnvrt_int(0, dr["Material_Kind"].ToString());
                            // Only Material_Kind 3 or 12 is listed, as kind 8. The indexes are
                            // fixed at "0", so every row with the same Series and model code
                            // merges into one row with summed quantity.
                            if (lint_wk == 3 || lint_wk == 12)
                            {
                                ws_datas[0] = dr["Series"].ToString();
                                ws_datas[1] = "0";
                                ws_datas[2] = "0";
                                ws_datas[3] = "0";
                                ws_datas[4] = "0";
                                ws_datas[5] = "";
                                ws_datas[6] = "";
                                ws_datas[7] = dr["ModelCD"].ToString();
                                // The quantity is converted to an integer and back to text before
                                // it is stored.
                                ws_datas[8] = STC_GLB.Cnvrt_int(0, dr["Quantity"].ToString()).ToString();
                                ws_datas[9] = "0";

                                int li_kind = 8;
                                fetchQMS_datatable(li_kind, ws_datas);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 複数ラインにまたがる型番のQMS用のテーブル化
        /// </summary>
        /// <param name="pi_kind"></param>
        /// <param name="ps_datas"></param>
        private void fetchQMS_datatable(int pi_kind, string[] ps_datas)
        {
            // Searches every row linearly, comparing each key field as text through ToString. On a
            // match it adds the incoming quantity to the stored one, for example a stored 2 plus
            // an incoming "1" gives 3. Otherwise it appends a new row.
            int li_ilc = 0;
            //*****同じデータがあるか検索
            for (int li_loop = 0; li_loop < g_wdtQMS.Rows.Count; li_loop++)
            {
                if ((g_wdtQMS.Rows[li_loop]["kind"].ToString() == pi_kind.ToString()) &&
                    (g_wdtQMS.Rows[li_loop]["Series"].ToString() == ps_datas[0]) &&
                    (g_wdtQMS.Rows[li_loop]["outdr_index"].ToString() == ps_datas[1]) &&
                    (g_wdtQMS.Rows[li_loop]["indr_index"].ToString() == ps_datas[2]) &&
                    (g_wdtQMS.Rows[li_loop]["modelCD"].ToString() == ps_datas[7]))
                {
                    li_ilc = 1;
                    g_wdtQMS.Rows[li_loop]["qty"] = STC_GLB.Cnvrt_int(1, g_wdtQMS.Rows[li_loop]["qty"].ToString()) +
                                                      STC_GLB.Cnvrt_int(1, ps_datas[8]);
                    break;
                }
            }
            //*****追加
            if (li_ilc == 0)
            {
                DataRow dr_wk = g_wdtQMS.NewRow();
                dr_wk["kind"] = pi_kind;
                dr_wk["Series"] = ps_datas[0];
                dr_wk["outdr_index"] = ps_datas[1];
                dr_wk["indr_index"] = ps_datas[2];
                dr_wk["outdr_model"] = STC_GLB.Cnvrt_int(0, ps_datas[3]);
                dr_wk["indr_model"] = STC_GLB.Cnvrt_int(0, ps_datas[4]);
                dr_wk["outdr_name"] = ps_datas[5];
                dr_wk["indr_name"] = ps_datas[6];
                dr_wk["modelCD"] = ps_datas[7];
                dr_wk["qty"] = STC_GLB.Cnvrt_int(0, ps_datas[8]);
                // Only kind-1 rows read gs_cmbOutdr, so this depends on the value left by the
                // outdoor pass at the moment of the call.
                if (pi_kind == 1)
                {
                    dr_wk["outdr_Combname"] = gs_cmbOutdr;
                }
                else
                {
                    dr_wk["outdr_Combname"] = "";
                }

                // 20200423 AddQMSColumn
                dr_wk["DispOrder"] = ps_datas[9];

                g_wdtQMS.Rows.Add(dr_wk);
            }
        }
        #region 20090622 サブ配管部品表対応
        /// <summary>
        /// 冷媒配管のModelCDのリストを作成
        /// </summary>
        /// <param name="pdt_PipeKinds"></param>
        /// <returns></returns>
        private List<string> set_Refrigent2List(DataTable pdt_PipeKinds)
        {
            // Collects model codes of rows whose Material_Kind converts to 11, in table order;
            // duplicates are kept and an empty table gives an empty list.
            List<string> _ls = new List<string>();
            foreach (DataRow dr in pdt_PipeKinds.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, dr["Material_Kind"].ToString()) == 11)
                {
                    _ls.Add(dr["ModelCD"].ToString());
                }
            }
            return _ls;
        }
        #endregion
        #region 20100218 OA処理時のDX-KitおよびTSKit対応
        /// <summary>
        /// Returns true as soon as any row's INDR_Type converts to 30000; an empty view gives
        /// false.
        /// </summary>
        private bool HasOAUnit(DataView pdtView)
        {
            bool bret = false;
            for (int li_Loop = 0; li_Loop < pdtView.Count; li_Loop++)
            {
                if (STC_GLB.Cnvrt_int(0, pdtView[li_Loop]["INDR_Type"].ToString()) == 30000)
                {
                    bret = true;
                    break;
                }
            }
            return bret;
        }
        /// <summary>
        /// Returns true if CM.Is_DxKit_Type accepts any row's INDR_Type; an empty view gives false.
        /// </summary>
        private bool HasDXKitType(DataView pdtView)
        {
            bool bret = false;
            for (int li_Loop = 0; li_Loop < pdtView.Count; li_Loop++)
            {
                if (CM.Is_DxKit_Type(pdtView[li_Loop]["INDR_Type"].ToString()))
                {
                    bret = true;
                    break;
                }
            }
            return bret;
        }
        /// <summary>
        /// Gives the same result as HasOAUnit or HasDXKitType, in a single pass that stops at the
        /// first row meeting either test.
        /// </summary>
        private bool HasDXKitType_OAUnit(DataView pdtView)
        {
            bool bret = false;
            for (int li_Loop = 0; li_Loop < pdtView.Count; li_Loop++)
            {
                if (STC_GLB.Cnvrt_int(0, pdtView[li_Loop]["INDR_Type"].ToString()) == 30000)
                {
                    bret = true;
                    break;
                }
                if (CM.Is_DxKit_Type(pdtView[li_Loop]["INDR_Type"].ToString()))
                {
                    bret = true;
                    break;
                }
            }
            return bret;
        }
        #endregion
        /// <summary>
        /// Starts a new RTF file. It clears the rich text box, takes the text before the first
        /// "\par" of its font table as the target text (empty if there is none) and rebuilds the
        /// font table. It then writes the header, font table, colour table and logo, plus a
        /// company-name footer unless the brand's header image kind is 3.
        /// </summary>
        private void Make_rtfHeader(string ps_FlName)
        {
            string s_wk = "";

            g_RichTxBox2.Clear();

            //***** 下の行を流用して、フォントテーブルを作り直す
            _RTF.get_Fonttbl(g_RichTxBox2.Rtf, out s_wk);

            string[] wk = new string[] { "", "\\par" };
            int li_nxt = s_wk.IndexOf(wk[1]);
            if (li_nxt < 0)
                wk[0] = "";
            else
                wk[0] = s_wk.Substring(0, li_nxt);

            _RTF.textTarget = wk;
            _RTF.make_FontTbl();
            _RTF.ChneseWordCD(g_RichTxBox2);

            wk[0] = _RTF.RTF_Header;
            wk[0] += _RTF.RTF_Fonttbl;
            wk[0] += _RTF.RTF_Colortbl;
            wk[0] += _RTF.RTF_HeaderLogo();

            // Reads the brand from the first preference row, so Utils._dtPrefernce must hold at
            // least one row.
            int pageHeaderKind = this.CM.get_BrandHeader_ImageKind(STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            if (pageHeaderKind != 3)
            {
                wk[0] += _RTF.Footer_String(@"\fs18", gs_CompanyName) + "\r\n";
            }
            _RTF.SaveRtf(wk[0], ps_FlName, false);
        }
        /// <summary>
        /// Writes a footer that carries only the company name.
        /// </summary>
        private void Make_rtfFooter(string ps_FlName)
        {
            string s_wk = _RTF.Footer_String(@"\fs18", gs_CompanyName) + "\r\n";
            _RTF.SaveRtf(s_wk, ps_FlName, false);
        }
        /// <summary>
        /// Writes a footer built from two names, the given text followed by the company name.
        /// </summary>
        private void Make_rtfFooter(string ps_FlName, string ps_string)
        {
            string[] fNames = new string[] { ps_string, gs_CompanyName };
            string s_wk = _RTF.Footer_String(@"\fs18", fNames) + "\r\n";
            _RTF.SaveRtf(s_wk, ps_FlName, false);
        }
        /// <summary>
        /// Writes the closing brace that ends the RTF document opened by Make_rtfHeader, then calls
        /// StreamOut_Rtf on the file. Every header needs exactly one matching call.
        /// </summary>
        private void Make_rftEnd(string ps_FlName)
        {
            string s_wk = "}";
            _RTF.SaveRtf(s_wk, ps_FlName, true);
            _RTF.StreamOut_Rtf(ps_FlName);

        }
        /// <summary>
        /// 分割ファイル作成チェック
        /// </summary>
        /// <returns></returns>
        private bool Is_Devide()
        {
            bool b_ret = false;
            //*****ファイルを分割するか？
            int li_nos = 0;
            for (int li_Loop = 0; li_Loop < g_wdtSeries.Rows.Count; li_Loop++)
            {
                if (g_wdtSeries.Rows[li_Loop]["Avlflg"].ToString() == "1")
                {
                    DataView dv = new DataView(g_wdtInnr);
                    dv.RowFilter = string.Format("Series = {0}", Utils.StringAdd(g_wdtSeries.Rows[li_Loop]["Series"].ToString()));
                    li_nos += dv.Count;
                }
            }
            if (li_nos > gi_DevideIndrNos)
            {
                b_ret = true;
            }
            return b_ret;
        }
        /// <summary>
        /// 複数 RTFファイル作成時の分離チェック
        /// </summary>
        /// <param name="WCC"></param>
        private string rtfSeparate(WordCnvrt_Class WCC)
        {
            string s_wFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
            if (gb_devided)
            {
                Make_rftEnd(s_wFileName);
                gi_fNameExtNo += 1;
                s_wFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
                Make_rtfHeader(s_wFileName);
            }
            return s_wFileName;
        }

        /// <summary>
        /// 図面の複数 RTFファイル作成時の分離チェック
        /// </summary>
        /// <param name="WCC"></param>
        private string rtfSeparate_Diagram(WordCnvrt_Class WCC, ref int pi_pageNo)
        {
            pi_pageNo += 1;
            string s_wFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
            if (gb_devided && pi_pageNo > gi_DevidePage)
            {
                Make_rftEnd(s_wFileName);
                gi_fNameExtNo += 1;
                s_wFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
                Make_rtfHeader(s_wFileName);
                pi_pageNo = 0;
            }
            return s_wFileName;
        }

        /// <summary>
        /// Applies the same test as rtfSeparate_Diagram to the next page. Because pi_pageNo is
        /// passed by value, the caller's counter is not changed.
        /// </summary>
        public bool IsNextFnameChng(int pi_pageNo)
        {
            bool chkNextFname = false;
            pi_pageNo = pi_pageNo + 1;
            if (gb_devided && pi_pageNo > gi_DevidePage)
            {
                chkNextFname = true;
            }

            return chkNextFname;
        }
        #endregion

        /// <summary>
        /// 仕様書表示用　冷媒量（室外機単体＋現地追加冷媒量)    20111017　追加冷媒量を含まない加算に修正
        /// </summary>
        /// <param name="ps_Series">パッケージA、B</param>
        /// <param name="ps_Outdr_Index">出力順</param>
        /// <param name="pdt_TOutdoor">TempOutdoor</param>
        private string Output_Refgerant_rtf(string ps_Series, string ps_Outdr_Index, DataTable pdt_TOutdoor)
        {
            string s_wk = "";
            string s_Reftext = "";

            double ld_Refrigerant = 0;
            double ld_AddRefrigerant = 0;
            double ld_Total = 0;
            DataView dv_wk;

            //室外機単体の冷媒量 kg
            dv_wk = new DataView(pdt_TOutdoor);
            dv_wk.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And Conpo_No = 0", Utils.StringAdd(ps_Series), ps_Outdr_Index);
            if (dv_wk.Count > 0)
            {
                ld_Refrigerant = STC_GLB.Cnvrt_Double(dv_wk[0]["xRefrig"].ToString());
            }


            //現地冷媒追加量
            double li_cnnt = 0;
            DataTable dt_wk = STC_GLB.mgo_Dba.get_Output_BranchiKit(6, ps_Series);
            dv_wk = new DataView(dt_wk);
            dv_wk.RowFilter = string.Format("Outdr_Index = {0}", ps_Outdr_Index);
            if (dv_wk.Count > 0)
            {
                li_cnnt = STC_GLB.Cnvrt_Double(dv_wk[0]["Quantity"].ToString());
                s_Reftext = dv_wk[0]["ModelCD"].ToString();
            }
            // The added amount goes through uc.CnvertActWeight and is parsed back, so the total is
            // computed from the converted figure rather than the raw quantity.
            ld_AddRefrigerant += STC_GLB.Cnvrt_Double(uc.CnvertActWeight(li_cnnt));
            ld_Total = ld_Refrigerant + ld_AddRefrigerant;

            //単位
            s_Reftext += uc.MakeReportUnit(10, 0);

            //表示
            if (ps_Series == ((enm_Series)0).ToString())
            {
                int[] li_column = new int[] { 1960, 720, 1960, 720, 1960, 720, 1960, 720 };
                string[] colum1 = new string[8];
                colum1[0] = STC_GLB.mgo_Dba.Get_Language(1193) + " " + s_Reftext;
                colum1[1] = uc.doundWeightDispUnit(ld_Refrigerant);
                double ld_OtdrRefg_add = get_OtdrRefg_Add(ps_Series, ps_Outdr_Index);
                colum1[2] = STC_GLB.mgo_Dba.Get_Language(3036) + " " + s_Reftext;
                colum1[3] = uc.CnvertActWeight(ld_OtdrRefg_add);
                // The total was already computed from the full added amount; only the displayed
                // field figure is reduced. For example, 5.0 added with an outdoor addition of 2.0
                // shows 2.0 and 3.0, and an outdoor addition of 6.0 shows 0.
                li_cnnt -= ld_OtdrRefg_add;   //ＣＳＶの数値修正 20130127
                if (li_cnnt < 0) li_cnnt = 0;
                colum1[4] = STC_GLB.mgo_Dba.Get_Language(3037) + " " + s_Reftext;
                colum1[5] = uc.CnvertActWeight(li_cnnt);
                colum1[6] = STC_GLB.mgo_Dba.Get_Language(1195) + " " + s_Reftext;
                colum1[7] = uc.doundWeightDispUnit(ld_Total);

                s_wk = _RTF.RTF_Table_Refrigerant(colum1, li_column);
                s_wk += "\r\n";
                // Two language strings are joined and converted through the rich text box, then
                // placed under the table.
                string s_Refdrp = STC_GLB.mgo_Dba.Get_Language(3038) + STC_GLB.mgo_Dba.Get_Language(3039);
                s_Refdrp = _RTF.Convert_StringItem(s_Refdrp, g_RichTxBox2);
                s_wk += s_Refdrp;

            }
            else
            {
                //　　現地追加冷媒量が表示されていない.  フォーマットを変更. 20120127
                int[] li_column = new int[] { 2165, 735, 3493, 735, 2858, 735 };
                string[] colum1 = new string[6];
                colum1[0] = STC_GLB.mgo_Dba.Get_Language(1193) + " " + s_Reftext;
                colum1[1] = uc.doundWeightDispUnit(ld_Refrigerant);
                colum1[2] = STC_GLB.mgo_Dba.Get_Language(1194) + " " + s_Reftext;
                colum1[3] = uc.CnvertActWeight(li_cnnt);
                colum1[4] = STC_GLB.mgo_Dba.Get_Language(1195) + " " + s_Reftext;
                colum1[5] = uc.doundWeightDispUnit(ld_Total);

                s_wk = _RTF.RTF_Table_Refrigerant(colum1, li_column);
            }

            return s_wk;
        }

        /// <summary>
        /// 最大現地追加冷媒充填量計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        private double get_OtdrRefg_Add(string ps_Series, string ps_Outdr_Index)
        {
            //　共通 DB取得
            int li_MDBKind = CM.Get_ConnectMDBKind();
            // Switches to database kind 0 for the spec lookup; the previous kind saved above is
            // restored just before the return.
            CM.ChangeConnectMDB(0);

            double ld_Rtn = 0;
            DataView dv_OtCmbSpec;
            DataView dv_wk;
            dv_wk = new DataView(g_wdtOutr);
            dv_wk.RowFilter = "Outdr_Index = " + ps_Outdr_Index + " And Series = '" + ps_Series + "'";
            if (dv_wk.Count > 0)
            {
                string s_OtdrModel = dv_wk[0]["Outdr_Model"].ToString();
                dv_OtCmbSpec = new DataView(STC_GLB.mgo_Dba.Get_OutdoorCombSpec(s_OtdrModel));
                int i_Count = dv_OtCmbSpec.Count;
                int i_stopNos = STC_GLB.Cnvrt_int(0, dv_wk[0]["stopNos"].ToString());
                i_stopNos = i_Count - i_stopNos;
                ld_Rtn = 0;
                for (int li_Loop = 0; li_Loop < i_Count; li_Loop++)
                {
                    if (li_Loop < i_stopNos)
                        ld_Rtn += STC_GLB.Cnvrt_Double(dv_OtCmbSpec[li_Loop]["Refrg_Add"].ToString());
                }
            }
            CM.ChangeConnectMDB(li_MDBKind);
            return ld_Rtn;
        }


        /// <summary>
        /// 仕様書表示用 現地追加冷媒量.　　テーブル作成
        /// </summary>
        /// <param name="ps_Series">パッケージA、B</param>
        /// <param name="ps_FlName">終了ファイル名</param>
        /// <param name="pdt_TOutdoor">TempOutdoor テーブル</param>
        private void make_Rafr_rtfTable(string ps_Series, string ps_FlName, DataTable pdt_TOutdoor)
        {
            // Writes one RTF table per refrigerant model code for the series, each followed by an
            // extra blank line. Both lookup tables are fetched once, before the loop, and shared
            // by every iteration.
            string UnitName = uc.MakeReportUnit(10, 0);
            DataTable dt_wk, Refg_Table;
            string s_Rfgrnt = "";
            dt_wk = STC_GLB.mgo_Dba.get_BranchiKitKinds(6, ps_Series);

            string[] s_Header_Rgrant = new string[4];
            string[] cName_Rgrant = new string[4];
            // These names are both the columns Make_RefrigerantDataTable creates and the keys
            // RTF_Table reads, so the two uses must stay in the same order.
            cName_Rgrant[0] = "Name";
            cName_Rgrant[1] = "Refrig";
            cName_Rgrant[2] = "AddRefg";
            cName_Rgrant[3] = "TtlRefg";
            // One width per column, in the same order as the headers and column names.
            int[] width = new int[] { 1500, 2300, 2300, 2300 };

            //室外機名称作成用
            DataTable HasBranchiOuter = get_HasBranchiKitOuter(10, ps_Series);
            //冷媒量取得用
            DataTable Output_BranchiKit = STC_GLB.mgo_Dba.get_Output_BranchiKit(6, ps_Series);

            for (int li_loop = 0; li_loop < dt_wk.Rows.Count; li_loop++)
            {
                s_Rfgrnt = dt_wk.Rows[li_loop]["ModelCD"].ToString();
                s_Header_Rgrant[0] = STC_GLB.mgo_Dba.Get_Language(9);
                s_Header_Rgrant[1] = STC_GLB.mgo_Dba.Get_Language(1193) + " " + s_Rfgrnt + UnitName;
                s_Header_Rgrant[2] = STC_GLB.mgo_Dba.Get_Language(1194) + " " + s_Rfgrnt + UnitName;
                s_Header_Rgrant[3] = STC_GLB.mgo_Dba.Get_Language(1195) + " " + s_Rfgrnt + UnitName;

                Refg_Table = Make_RefrigerantDataTable(ps_Series, s_Rfgrnt, cName_Rgrant, HasBranchiOuter, Output_BranchiKit, pdt_TOutdoor);
                string s_wk = _RTF.RTF_Table(Refg_Table, "", "", s_Header_Rgrant, width, cName_Rgrant);
                s_wk += _RTF.RTF_BlankLine2;  //もう１行分の行間隔を入れる.
                _RTF.SaveRtf(s_wk, ps_FlName, true);

                // Advances the progress bar once per refrigerant table.
                IncreasePGB();
            }
        }
        /// <summary>
        /// 冷媒量情報テーブル作成
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Refrigerant">冷媒型番名</param>
        /// <param name="ws_ClmName">列名テーブル</param>
        /// <param name="pdt_Outer">室外機情報テーブル</param>
        /// <param name="pdt_Refgnt">冷媒情報テーブル</param>
        /// <param name="pdt_TOutdoor">室外機用のテーブル</param>
        /// <returns></returns>
        private DataTable Make_RefrigerantDataTable(string ps_Series, string ps_Refrigerant, string[] ws_ClmName, DataTable pdt_Outer, DataTable pdt_Refgnt, DataTable pdt_TOutdoor)
        {
            // Builds an all-text table named by ws_ClmName, with one row per pdt_Refgnt row whose
            // ModelCD equals the refrigerant. The first four names must stand for outdoor name,
            // base, added and total, in that order.
            DataTable dt_Rtn = new DataTable();
            for (int li_loop = 0; li_loop < ws_ClmName.Length; li_loop++)
            {
                dt_Rtn.Columns.Add(ws_ClmName[li_loop], typeof(string));
            }
            DataView dv_RefgntTbl = new DataView(pdt_Refgnt);
            dv_RefgntTbl.RowFilter = string.Format("ModelCD = {0}", Utils.StringAdd(ps_Refrigerant));
            foreach (DataRowView dr in dv_RefgntTbl)
            {
                string s_OtdrUName = "";
                string ls_idx = dr["Outdr_Index"].ToString();
                // The outdoor name is matched on Outdr_Index alone, and the first match is used;
                // if nothing matches, the name stays empty.
                DataRow[] dr_wk = pdt_Outer.Select(string.Format("Outdr_Index = {0}", ls_idx));
                if (dr_wk.Length > 0)
                {
                    s_OtdrUName = dr_wk[0]["Outdr_UName"].ToString();
                }
                double ld_addRefgnt = STC_GLB.Cnvrt_Double(dr["Quantity"].ToString());
                double ld_Refgnt = 0;
                DataView dv_TemporalOtdr = new DataView(pdt_TOutdoor);
                dv_TemporalOtdr.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And Conpo_No = 0", Utils.StringAdd(ps_Series), ls_idx);
                if (dv_TemporalOtdr.Count > 0)
                {
                    ld_Refgnt = STC_GLB.Cnvrt_Double(dv_TemporalOtdr[0]["xRefrig"].ToString());
                }
                // The total is the base plus the converted added amount; if the converted added
                // amount were 1.2 and the base 3.5, the total would be 4.7.
                double ld_TotalRefgnt = ld_Refgnt + STC_GLB.Cnvrt_Double(uc.CnvertActWeight(ld_addRefgnt));

                DataRow drow_wk = dt_Rtn.NewRow();
                drow_wk[ws_ClmName[0]] = s_OtdrUName;
                drow_wk[ws_ClmName[1]] = uc.doundWeightDispUnit(ld_Refgnt);
                drow_wk[ws_ClmName[2]] = uc.CnvertActWeight(ld_addRefgnt);
                drow_wk[ws_ClmName[3]] = uc.doundWeightDispUnit(ld_TotalRefgnt);

                dt_Rtn.Rows.Add(drow_wk);
            }
            return dt_Rtn;
        }

        /// <summary>
        ///  仕様書表示用　CSV用　冷媒量（室外機単体＋現地追加冷媒量)    表出力
        /// </summary>
        /// <param name="sw">ストリーム</param>
        /// <param name="ps_Kanme">カンマ</param>
        /// <param name="ps_SngQuat">シングルクォーテーション</param>
        /// <param name="ps_Series">パッケージA、B</param>
        /// <param name="pdt_TOutdoor">TempOutdoor テーブル</param>
        private void Output_CSV_refrigerant(StreamWriter sw, string ps_Kanme, string ps_SngQuat, string ps_Series, DataTable pdt_TOutdoor)
        {
            string s_wk = STC_GLB.mgo_Dba.Get_Language(119);
            sw.WriteLine(s_wk);
            IncreasePGB();

            string UnitName = uc.MakeReportUnit(10, 0);
            string s_Rfgrnt = "";

            DataTable Refgr_kinds = STC_GLB.mgo_Dba.get_BranchiKitKinds(6, ps_Series);
            //室外機名称作成用
            DataTable HasBranchiOuter = get_HasBranchiKitOuter(10, ps_Series);
            //冷媒量取得用
            DataTable Output_BranchiKit = STC_GLB.mgo_Dba.get_Output_BranchiKit(6, ps_Series);

            string[] cName_Rgrant = new string[4];
            cName_Rgrant[0] = "Name";
            cName_Rgrant[1] = "Refrig";
            cName_Rgrant[2] = "AddRefg";
            cName_Rgrant[3] = "TtlRefg";

            for (int li_loop = 0; li_loop < Refgr_kinds.Rows.Count; li_loop++)
            {
                s_Rfgrnt = Refgr_kinds.Rows[li_loop]["ModelCD"].ToString();
                s_wk = STC_GLB.mgo_Dba.Get_Language(9);
                s_wk += ps_Kanme;
                s_wk += STC_GLB.mgo_Dba.Get_Language(1193) + " " + s_Rfgrnt + UnitName;
                s_wk += ps_Kanme;
                s_wk += STC_GLB.mgo_Dba.Get_Language(1194) + " " + s_Rfgrnt + UnitName;
                s_wk += ps_Kanme;
                s_wk += STC_GLB.mgo_Dba.Get_Language(1195) + " " + s_Rfgrnt + UnitName;
                sw.WriteLine(s_wk);
                IncreasePGB();

                DataTable Refg_Table = Make_RefrigerantDataTable(ps_Series, s_Rfgrnt, cName_Rgrant, HasBranchiOuter, Output_BranchiKit, pdt_TOutdoor);
                foreach (DataRow dr in Refg_Table.Rows)
                {
                    s_wk = dr["Name"].ToString();
                    s_wk += ps_Kanme;
                    // Numeric cells are parsed back to double, so the CSV holds plain numbers in
                    // default formatting, each prefixed with ps_SngQuat.
                    s_wk += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["Refrig"].ToString()).ToString();
                    s_wk += ps_Kanme;
                    s_wk += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["AddRefg"].ToString()).ToString();
                    s_wk += ps_Kanme;
                    s_wk += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["TtlRefg"].ToString()).ToString();
                    sw.WriteLine(s_wk);
                    IncreasePGB();
                }
            }
        }

        /// <summary>
        /// Keeps only the database rows whose Series and Outdr_Index also appear in g_wdtOutr.
        /// </summary>
        private DataTable get_HasBranchiKitOuter(int pi_Kind, string ws_Series)
        {
            return RemUnit(STC_GLB.mgo_Dba.get_HasBranchiKitOuter(pi_Kind, ws_Series), g_wdtOutr, "Outdr_Index");
        }

        /// <summary>
        /// Keeps only the indoor rows whose Series and INDR_Index also appear in g_wdtInnr.
        /// </summary>
        private DataTable get_D_RoomIndoor()
        {
            return RemUnit(STC_GLB.mgo_Dba.D_RoomIndoor, g_wdtInnr, "INDR_Index");
        }

        /// <summary>
        /// Deletes from _dt itself, not from a copy, every row that has no row in _rdt with the
        /// same Series and index value. The same table is returned.
        /// </summary>
        private DataTable RemUnit(DataTable _dt, DataTable _rdt, string ps_Index)
        {
            // Nothing is filtered when either table is null, the row counts are equal, or either
            // table lacks the index column.
            if (_dt == null || _rdt == null || _dt.Rows.Count == _rdt.Rows.Count || !_dt.Columns.Contains(ps_Index) || !_rdt.Columns.Contains(ps_Index))
            {
                return _dt;
            }
            try
            {
                foreach (DataRow dr in _dt.Rows)
                {
                    // The index value is inserted without quotes, so the filter compares it as a
                    // number.
                    DataRow[] dr_wk = _rdt.Select(string.Format("Series = {0} and {1} = {2}", Utils.StringAdd(dr["Series"].ToString()), ps_Index, dr[ps_Index].ToString()));
                    if (dr_wk.Length == 0)
                    {
                        // A row that came with accepted changes is only marked Deleted here;
                        // AcceptChanges below removes the marked rows.
                        dr.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the table is returned without AcceptChanges, so rows already marked
                // stay in the Deleted state.
                Console.WriteLine("The RemUnit failed: {0}", ex.Message);
                return _dt;
            }
            _dt.AcceptChanges();
            return _dt;
        }
    }
}
