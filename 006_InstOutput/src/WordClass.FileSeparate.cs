/*
 * Collects the parts of a system into the summary table g_wdtQMS and writes refrigerant and
 * partial-capacity report sections to RTF and CSV, splitting RTF output across numbered files.
 * separateQMS_datatable walks the outdoor, indoor, option, user-option and material tables. For
 * each qualifying row it fills a nine-slot string array and passes it with a kind number to
 * fetchQMS_datatable, which either adds the quantity to a matching row or appends a new one. The
 * RTF writers share one file name. Make_rtfHeader creates the file, the table writers append to it
 * through SaveRtf, and Make_rftEnd closes it. rtfSeparate and rtfSeparate_Diagram close one file
 * and open the next by advancing the shared counter gi_fNameExtNo. The RTF and CSV refrigerant
 * outputs both take their rows from Make_RefrigerantDataTable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ClsSTC_GLB;
using System.IO;
using Inst_Output.Modure;

namespace Inst_Output
{
    partial class WordClass
    {
        /// <summary>
        /// Runs the five source tables in a fixed order, so rows are appended to g_wdtQMS in
        /// first-seen order: outdoor units first, then indoor units, options, user options and
        /// materials. Rows that match an existing key are merged into it by fetchQMS_datatable
        /// rather than added again.
        /// </summary>
        private void separateQMS_datatable()
        {
            // Slot layout as read by fetchQMS_datatable: 0 series, 1 outdoor index, 2 indoor
            // index, 3 outdoor model, 4 indoor model, 5 outdoor name, 6 indoor name, 7 model code,
            // 8 quantity. The array is reused for every row, and each case writes all nine slots
            // before every call, so no value carries over from an earlier row.
            string[] ws_HcataArray = new string[9] { "", "", "", "", "", "", "", "", "" };

            int ri_Kind = 0;
            // ri_Kind takes the values 1 to 8. Only 1 to 5 have a case, so passes 6 to 8 match
            // nothing in the switch and add no rows.
            for (int i = 0; i < 8; i++)
            {
                ri_Kind = i + 1;
                switch (ri_Kind)
                {
                    case 1:
                        // gs_cmbOutdr is a class field that fetchQMS_datatable reads for kind 1
                        // rows. Resetting it here keeps a name from an earlier run out of the
                        // first outdoor row.
                        gs_cmbOutdr = "";
                        DataView ls_OutdrView = new DataView(g_wdtTOutdoor);
                        // The sort puts each outdoor's Conpo_No 0 row ahead of its component rows,
                        // so the name stored from that row is already set when the components
                        // arrive. Example: rows 0 (name A), 1 (B) and 2 (C) of a grouped outdoor
                        // give these results. Row 0 adds nothing and stores A. Row 1 is added with
                        // combination name A. Row 2 clears the field and is added with an empty
                        // combination name.
                        ls_OutdrView.Sort = "Series, Outdr_Index, Conpo_No";
                        for (int j = 0; j < ls_OutdrView.Count; j++)
                        {
                            DataRowView row = ls_OutdrView[j];

                            // When this check is true, the Conpo_No 0 row only supplies the name
                            // held in gs_cmbOutdr, and only rows with Conpo_No above 0 are output.
                            // When it is false, every row is output with its own ModelName as the
                            // combination name.
                            bool Is = Is_notConnectOutdoor(row["Series"].ToString(), row["Outdr_Index"].ToString());
                            if (Is)
                            {
                                if (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, row["Conpo_No"].ToString()) > 0)
                                {
                                    // 複数バック品名コード(ペア室内機は機種合算が表示する)
                                    Is = false;
                                }
                                else
                                {
                                    gs_cmbOutdr = row["ModelName"].ToString();
                                }
                            }
                            else
                            {
                                gs_cmbOutdr = "";
                            }

                            if (Is == false)
                            {
                                // Fills an empty combination name from the current row. This
                                // covers rows outside a group, and group components after the
                                // second, whose field was cleared by the previous component.
                                if (gs_cmbOutdr == "")
                                {
                                    gs_cmbOutdr = row["ModelName"].ToString();
                                }

                                ws_HcataArray[0] = row["Series"].ToString();
                                ws_HcataArray[1] = row["Outdr_Index"].ToString();
                                // An outdoor entry has no indoor index, indoor model or indoor
                                // name. Each row counts as one unit, so duplicate keys merge by
                                // adding 1.
                                ws_HcataArray[2] = "0";
                                ws_HcataArray[3] = row["Outdr_Model"].ToString();
                                ws_HcataArray[4] = "0";
                                ws_HcataArray[5] = this.get_outdoor_name(row["Series"].ToString(), row["Outdr_Index"].ToString());
                                ws_HcataArray[6] = "";
                                ws_HcataArray[7] = row["ModelName"].ToString();
                                ws_HcataArray[8] = "1";

                                // Only the first component (Conpo_No 1) keeps the group's name.
                                // Higher component numbers are stored with an empty combination
                                // name, because the field is cleared after the array is filled but
                                // before the call.
                                if (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, row["Conpo_No"].ToString()) > 1)
                                {
                                    // 複数バック品名コード(ペア室内機は機種合算が表示する)
                                    gs_cmbOutdr = "";
                                }

                                this.fetchQMS_datatable(ri_Kind, ws_HcataArray);
                            }
                        }

                        break;

                    case 2:
                        foreach (DataRow ldr_innr in g_wdtInnr.Rows)
                        {
                            // Only indoor rows whose FutureFlag converts to 0 are counted. Each
                            // counts as one unit, with its outdoor name taken from the row's
                            // xOutdoor column rather than from get_outdoor_name.
                            if (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ldr_innr["FutureFlag"].ToString()) == 0)
                            {
                                ws_HcataArray[0] = ldr_innr["Series"].ToString();
                                ws_HcataArray[1] = ldr_innr["Outdr_Index"].ToString();
                                ws_HcataArray[2] = ldr_innr["INDR_Index"].ToString();
                                ws_HcataArray[3] = "0";
                                ws_HcataArray[4] = ldr_innr["INDR_Model"].ToString();
                                ws_HcataArray[5] = ldr_innr["xOutdoor"].ToString();
                                ws_HcataArray[6] = ldr_innr["INDR_UName"].ToString();
                                ws_HcataArray[7] = ldr_innr["xModel"].ToString();
                                ws_HcataArray[8] = "1";
                                this.fetchQMS_datatable(ri_Kind, ws_HcataArray);
                            }
                        }
                        break;

                    case 3:
                        foreach (DataRow ldr_innr in g_wdtOption.Rows)
                        {
                            ws_HcataArray[0] = ldr_innr["Series"].ToString();
                            ws_HcataArray[1] = ldr_innr["Outdr_Index"].ToString();
                            ws_HcataArray[2] = ldr_innr["INDR_Index"].ToString();
                            ws_HcataArray[3] = "0";
                            ws_HcataArray[4] = "0";
                            ws_HcataArray[5] = this.get_outdoor_name(ldr_innr["Series"].ToString(), ldr_innr["Outdr_Index"].ToString());
                            ws_HcataArray[6] = ldr_innr["Indoor"].ToString();
                            ws_HcataArray[7] = ldr_innr["ModelCD"].ToString();
                            ws_HcataArray[8] = ldr_innr["Quantity"].ToString();

                            // Maps Material_Kind to a report kind: 4, 9 and 10 give 3; 6, 7 and 13
                            // give 4; 8 gives 5; 14 gives 9. Any other value leaves 0, and the row
                            // is skipped. Example: Material_Kind 7 is stored as kind 4, not as
                            // ri_Kind 3.
                            int ri_shopCata = 0;
                            switch (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ldr_innr["Material_Kind"].ToString()))
                            {
                                case 4:
                                case 9:
                                case 10:
                                    ri_shopCata = 3;
                                    break;

                                case 6:
                                case 7:
                                case 13:
                                    ri_shopCata = 4;
                                    break;

                                case 8:
                                    ri_shopCata = 5;
                                    break;

                                case 14:
                                    ri_shopCata = 9;
                                    break;
                            }
                            if (ri_shopCata > 0)
                            {
                                this.fetchQMS_datatable(ri_shopCata, ws_HcataArray);
                            }
                        }
                        break;

                    case 4:
                        foreach (DataRow ldr_innr in g_wdtUserOption.Rows)
                        {
                            ws_HcataArray[0] = ldr_innr["Series"].ToString();
                            ws_HcataArray[1] = ldr_innr["Outdr_Index"].ToString();
                            ws_HcataArray[2] = "0";
                            ws_HcataArray[3] = "0";
                            ws_HcataArray[4] = "0";
                            ws_HcataArray[5] = this.get_outdoor_name(ldr_innr["Series"].ToString(), ldr_innr["Outdr_Index"].ToString());
                            ws_HcataArray[6] = "";
                            ws_HcataArray[7] = ldr_innr["Option_MMsg"].ToString();
                            ws_HcataArray[8] = ldr_innr["Nos"].ToString();
                            // Rows whose Series is exactly "@@@" go to kind 6; every other row
                            // goes to kind 7. The quantity comes from the Nos column.
                            int j = 6;
                            if (ws_HcataArray[0] != "@@@")
                            {
                                j = 7;
                            }
                            this.fetchQMS_datatable(j, ws_HcataArray);
                        }
                        break;

                    case 5:
                        foreach (DataRow ldr_innr in g_wdtMaterial.Rows)
                        {
                            int li_Kind = STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ldr_innr["Material_Kind"].ToString());
                            // Only Material_Kind 3 or 12 is taken. The indexes are set to "0", so
                            // these rows merge per series and model code regardless of outdoor or
                            // indoor unit.
                            if (li_Kind == 3 || li_Kind == 12)
                            {
                                ws_HcataArray[0] = ldr_innr["Series"].ToString();
                                ws_HcataArray[1] = "0";
                                ws_HcataArray[2] = "0";
                                ws_HcataArray[3] = "0";
                                ws_HcataArray[4] = "0";
                                ws_HcataArray[5] = "";
                                ws_HcataArray[6] = "";
                                ws_HcataArray[7] = ldr_innr["ModelCD"].ToString();
                                // The quantity is converted to an int and back to text before it
                                // is stored, so the value passed on is already in integer form.
                                ws_HcataArray[8] = STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ldr_innr["Quantity"].ToString()).ToString();
                                int j = 8;
                                this.fetchQMS_datatable(j, ws_HcataArray);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Scans g_wdtQMS linearly and compares kind, Series, outdr_index, indr_index and modelCD
        /// as strings. The first match gets the new quantity added and the scan stops; only when
        /// nothing matches is a new row appended. Example: two indoor rows with series S, outdoor
        /// 1, indoor 2 and model X, each with quantity 1, become one row with qty 2. A merged row
        /// keeps the names and combination name of the row that created it.
        /// </summary>
        private void fetchQMS_datatable(int pi_kind, string[] ps_datas)
        {
            int Find_Flg = 0;

            for (int j = 0; j < g_wdtQMS.Rows.Count; j++)
            {
                // Kind、OutdrIndex、INDIndex、ModelCDが一致する場合、Qtyを加算する
                if (g_wdtQMS.Rows[j]["kind"].ToString() == pi_kind.ToString()
                    && g_wdtQMS.Rows[j]["Series"].ToString() == ps_datas[0]
                    && g_wdtQMS.Rows[j]["outdr_index"].ToString() == ps_datas[1]
                    && g_wdtQMS.Rows[j]["indr_index"].ToString() == ps_datas[2]
                    && g_wdtQMS.Rows[j]["modelCD"].ToString() == ps_datas[7])
                {
                    Find_Flg = 1;
                    // The sum converts both the stored qty and the incoming quantity with
                    // QTYCnvrt, while a new row stores its quantity through INTCnvrt.
                    g_wdtQMS.Rows[j]["qty"] = STC_GLB.Cnvrt_int(CONVERT_TYPE.QTYCnvrt, g_wdtQMS.Rows[j]["qty"].ToString()) + STC_GLB.Cnvrt_int(CONVERT_TYPE.QTYCnvrt, ps_datas[8]);
                    break;
                }
            }

            if (Find_Flg == 0)
            {
                DataRow ldr_innr = g_wdtQMS.NewRow();
                ldr_innr["kind"] = pi_kind;
                ldr_innr["Series"] = ps_datas[0];
                ldr_innr["outdr_index"] = ps_datas[1];
                ldr_innr["indr_index"] = ps_datas[2];
                ldr_innr["outdr_model"] = STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ps_datas[3]);
                ldr_innr["indr_model"] = STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ps_datas[4]);
                ldr_innr["outdr_name"] = ps_datas[5];
                ldr_innr["indr_name"] = ps_datas[6];
                ldr_innr["modelCD"] = ps_datas[7];
                ldr_innr["qty"] = STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ps_datas[8]);
                // Only kind 1 rows take gs_cmbOutdr, so a caller passing kind 1 must set that
                // field first. All other kinds store an empty combination name.
                if (pi_kind == 1)
                {
                    ldr_innr["outdr_Combname"] = gs_cmbOutdr;
                }
                else
                {
                    ldr_innr["outdr_Combname"] = "";
                }
                g_wdtQMS.Rows.Add(ldr_innr);
            }
        }

        /// <summary>
        /// Returns the ModelCD of each row whose Material_Kind equals the Refrigeration value, in
        /// table order with duplicates kept. An empty table gives an empty list.
        /// </summary>
        private List<string> set_Refrigent2List(DataTable pdt_PipeKinds)
        {
            List<string> ls_ReturnList = new List<string>();
            foreach (DataRow ldr_PipeKind in pdt_PipeKinds.Rows)
            {
                if (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, ldr_PipeKind["Material_Kind"].ToString()) == (int)gle_Material_Knd.Refrigeration)
                {
                    ls_ReturnList.Add(ldr_PipeKind["ModelCD"].ToString());
                }
            }
            return ls_ReturnList;
        }

        /// <summary>
        /// Scans the view in its current filter and sort order and returns true at the first row
        /// whose INDR_Type converts to TYPE_TYPE_OA. An empty view returns false.
        /// </summary>
        private bool HasOAUnit(DataView pdtView)
        {
            bool rb = false;
            for (int i = 0; i < pdtView.Count; i++)
            {
                //TYPE_TYPE_OAを
                if (STC_GLB.Cnvrt_int(CONVERT_TYPE.INTCnvrt, pdtView[i]["INDR_Type"].ToString()) == (int)gle_INDRTYPE.TYPE_TYPE_OA)
                {
                    rb = true;
                    break;
                }
            }
            return rb;
        }

        /// <summary>
        /// Same scan as HasOAUnit, but the raw INDR_Type text is judged by CM.Is_DxKit_Type. An
        /// empty view returns false.
        /// </summary>
        private bool HasDXKitType(DataView pdtView)
        {
            bool rb = false;
            for (int i = 0; i < pdtView.Count; i++)
            {
                //TYPE_TYPE_DX_KITを
                if (this.CM.Is_DxKit_Type(pdtView[i]["INDR_Type"].ToString()) == true)
                {
                    rb = true;
                    break;
                }
            }
            return rb;
        }

        /// <summary>
        /// Starts a new RTF file. The header, font table, color table and logo are written with
        /// append set to false, so an existing file of that name is replaced. Later writers append
        /// to it, and Make_rftEnd must be called last to close the document.
        /// </summary>
        private void Make_rtfHeader(string ps_FlName)
        {

            string s_SeqFileName = "";
            string[] ws_rtfFontTbls = new string[2] { "", @"\par" };
            string _CrntSeries = "";

            // Clearing first means the Rtf read on the next line reflects an empty box, not text
            // left from an earlier file.
            g_RichTxBox2.Clear();

            this._RTF.get_Fonttbl(g_RichTxBox2.Rtf, out _CrntSeries);
            // Only the part of the returned text before the first \par is kept as the font-table
            // source. If there is no \par, an empty string is used.
            int noa = _CrntSeries.IndexOf(ws_rtfFontTbls[1]);
            if (noa < 0)
            {
                ws_rtfFontTbls[0] = "";
            }
            else
            {
                ws_rtfFontTbls[0] = _CrntSeries.Substring(0, noa);
            }

            this._RTF.textTarget = ws_rtfFontTbls;
            this._RTF.make_FontTbl();
            //漢字検索
            this._RTF.ChneseWordCD(g_RichTxBox2);

            s_SeqFileName = _RTF.RTF_Header;
            s_SeqFileName += _RTF.RTF_Fonttbl;
            s_SeqFileName += _RTF.RTF_Colortbl;
            s_SeqFileName += _RTF.RTF_HeaderLogo() + "\r\n";

            this._RTF.SaveRtf(s_SeqFileName, ps_FlName, false);
        }

        private void Make_rftEnd(string ps_FlName)
        {
            // Appends the closing brace that ends the RTF document group, then calls StreamOut_Rtf
            // on the same file. This order means StreamOut_Rtf receives a complete document.
            String s_SeqFileName = "}";
            this._RTF.SaveRtf(s_SeqFileName, ps_FlName, true);
            this._RTF.StreamOut_Rtf(ps_FlName);
        }

        /// <summary>
        /// Sums the g_wdtInnr rows of every series whose Avlflg is "1". The result is true only
        /// when the total is strictly greater than gi_DevideIndrNos. Example: with a limit of 100
        /// and series of 60 and 45 units, 105 gives true; exactly 100 gives false.
        /// </summary>
        private bool Is_Devide()
        {
            // 10ページを超えるとファイルを区切る
            // １ページに納まらないシリーズは無いので、
            // 室内機の総接続検索の台数で判断する。
            bool rb = false;
            int ri_IndrNo = 0;

            for (int i = 0; i < g_wdtSeries.Rows.Count; i++)
            {
                if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1")
                {
                    DataView Dv = new DataView(g_wdtInnr);
                    // The series value is passed through Utils.StringAdd before it goes into the
                    // filter expression.
                    Dv.RowFilter = string.Format("Series = {0}", Utils.StringAdd(g_wdtSeries.Rows[i]["Series"].ToString()));

                    ri_IndrNo += Dv.Count;
                }
            }

            if (ri_IndrNo > gi_DevideIndrNos)
            {
                rb = true;
            }

            return rb;
        }

        /// <summary>
        /// When gb_devided is set, every call closes the current numbered file and opens the next
        /// one with a fresh header, then returns the new name. Otherwise it returns the current
        /// name unchanged, and callers keep appending to one file.
        /// </summary>
        private string rtfSeparate(WordCnvrt_Class WCC)
        {
            string s_SeqFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);

            if (gb_devided == true)
            {
                this.Make_rftEnd(s_SeqFileName);
                gi_fNameExtNo += 1;      // ファイル名の連番を１つ進める
                s_SeqFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
                this.Make_rtfHeader(s_SeqFileName);
            }

            return s_SeqFileName;
        }

        /// <summary>
        /// Counts one page per call before testing, and splits only when splitting is on and the
        /// count exceeds gi_DevidePage. Example: with gi_DevidePage 3 and a counter starting at 0,
        /// calls 1 to 3 stay in the first file. Call 4 reaches 4, opens a new file and resets the
        /// counter to 0, so that page counts as 0 and the next split comes four calls later.
        /// </summary>
        private string rtfSeparate_Diagram(WordCnvrt_Class WCC, ref int pi_pageNo)
        {
            pi_pageNo += 1;      // ページ数を１つ進める
            string s_SeqFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);

            if (gb_devided == true && pi_pageNo > gi_DevidePage)
            {
                this.Make_rftEnd(s_SeqFileName);
                gi_fNameExtNo += 1;      // ファイル名の連番を１つ進める
                s_SeqFileName = WCC.make_DevidedFilaName(gi_fNameExtNo);
                this.Make_rtfHeader(s_SeqFileName);
                pi_pageNo = 0;           // 見開きページ数を０にして、再度数える
            }

            return s_SeqFileName;
        }

        /// <summary>
        /// Applies the same test as rtfSeparate_Diagram without changing anything. The counter is
        /// passed by value, so the increment is local, and the result tells whether the next
        /// rtfSeparate_Diagram call with this counter would start a new file.
        /// </summary>
        public bool IsNextFnameChng(int pi_pageNo)
        {
            bool rb = false;

            pi_pageNo += 1;      // ページ数を１つ先進める

            // ページブレーカーが有効の時だけ、先のページを見に行く
            if (gb_devided == true && pi_pageNo > gi_DevidePage)
            {
                rb = true;
            }

            return rb;
        }

        /// <summary>
        /// AW is the xRefrig value of the outdoor's Conpo_No 0 row. BW and the model code come from
        /// the first branch-kit row for this outdoor index, and TW is AW plus BW after
        /// CnvertActWeight. If either lookup finds no row, its value stays 0, and without a
        /// branch-kit row the model code stays empty. Example: AW 5.2 and a converted BW of "1.5"
        /// give TW 6.7.
        /// </summary>
        private string Output_Refgerant_rtf(string ps_Series, string ps_Outdr_Index, DataTable pdt_TOutdoor)
        {
            string s_A_Model = "";
            // 工場充填室外機冷媒量
            double AW = 0;
            DataView view = new DataView(pdt_TOutdoor);
            view.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And Conpo_No = 0", Utils.StringAdd(ps_Series), ps_Outdr_Index);
            if (view.Count > 0)
            {
                AW = STC_GLB.Cnvrt_Double(view[0]["xRefrig"].ToString());
            }
            double BW = 0;
            // 追加冷媒量
            view = new DataView(STC_GLB.mgo_Dba.get_Output_BranchiKit((int)Table_STSet.Cata_Cls.Juten, ps_Series));
            view.RowFilter = string.Format("Outdr_Index = {0}", ps_Outdr_Index);
            if (view.Count > 0)
            {
                BW = STC_GLB.Cnvrt_Double(view[0]["Quantity"].ToString());
                s_A_Model = view[0]["ModelCD"].ToString();
            }
            // BW goes through CnvertActWeight, which returns text, and is parsed back to a number
            // before the addition. AW is added as it was read.
            double TW = AW + STC_GLB.Cnvrt_Double(uc.CnvertActWeight(BW));

            s_A_Model += uc.MakeReportUnit((int)UnitConversion.Cata_Kind.weight, (int)UnitConversion.mcnvrt_dir.DATABASE_to_disp_HYO);
            // Six cell widths for three label and value pairs: factory charge, additional charge
            // and total. They must stay in step with the six entries of outMessage.
            int[] iaMaxCellSizes = new int[6]
                {
                    2165,
                    735,
                    3493,
                    735,
                    2858,
                    735
                };
            string[] outMessage = new string[6]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                };
            // Each label is a language text looked up by id, followed by the model code and the
            // weight unit string.
            outMessage[0] = STC_GLB.mgo_Dba.Get_Language(1193);
            outMessage[0] += " " + s_A_Model;
            outMessage[1] = uc.doundWeightDispUnit(AW);
            outMessage[2] = STC_GLB.mgo_Dba.Get_Language(1194);
            outMessage[2] += " " + s_A_Model;
            outMessage[3] = uc.CnvertActWeight(BW);
            outMessage[4] = STC_GLB.mgo_Dba.Get_Language(1195);
            outMessage[4] += " " + s_A_Model;
            outMessage[5] = uc.doundWeightDispUnit(TW);
            return this._RTF.RTF_Table_Refrigerant(outMessage, iaMaxCellSizes);
        }

        /// <summary>
        /// Writes one RTF table per refrigerant model code of the series, each followed by a blank
        /// line and appended to the file, and advances the progress bar once per table. The three
        /// lookup tables are fetched once and reused for every model code.
        /// </summary>
        private void make_Rafr_rtfTable(string ps_Series, string ps_FlName, DataTable pdt_TOutdoor)
        {
            string s_Unit = uc.MakeReportUnit((int)UnitConversion.Cata_Kind.weight, (int)UnitConversion.mcnvrt_dir.DATABASE_to_disp_HYO);
            string s_ModelCD = "";

            // モデル名ごとに、表を作り出力する
            DataTable dtw_RefgKind = STC_GLB.mgo_Dba.get_BranchiKitKinds((int)Table_STSet.Cata_Cls.Juten, ps_Series);
            // Reused on every pass; all four header texts are rewritten each time, so none carries
            // over from the previous model code.
            string[] ws_Message = new string[4];
            string[] ws_cLMName = new string[4] { "Name", "Refrig", "AddRefg", "TtlRefg" };
            int[] iaMaxCellSizes = new int[4]
                {
                    1500,
                    2300,
                    2300,
                    2300
                };
            DataTable dtw_OuterName = STC_GLB.mgo_Dba.get_HasBranchiKitOuter((int)Table_STSet.Cata_Cls.Kouki_Kohyo, ps_Series);
            DataTable dtw_RefgQty = STC_GLB.mgo_Dba.get_Output_BranchiKit((int)Table_STSet.Cata_Cls.Juten, ps_Series);
            for (int j = 0; j < dtw_RefgKind.Rows.Count; j++)
            {
                s_ModelCD = dtw_RefgKind.Rows[j]["ModelCD"].ToString();
                ws_Message[0] = STC_GLB.mgo_Dba.Get_Language(9);
                ws_Message[1] = STC_GLB.mgo_Dba.Get_Language(1193);
                ws_Message[1] += " " + s_ModelCD + s_Unit;
                ws_Message[2] = STC_GLB.mgo_Dba.Get_Language(1194);
                ws_Message[2] += " " + s_ModelCD + s_Unit;
                ws_Message[3] = STC_GLB.mgo_Dba.Get_Language(1195);
                ws_Message[3] += " " + s_ModelCD + s_Unit;
                DataTable dt_Output = this.Make_RefrigerantDataTable(ps_Series, s_ModelCD, ws_cLMName, dtw_OuterName, dtw_RefgQty, pdt_TOutdoor);
                string s_SeqFileName = _RTF.RTF_Table(dt_Output, "", "", ws_Message, iaMaxCellSizes, ws_cLMName);
                s_SeqFileName += this._RTF.RTF_BlankLine2;
                this._RTF.SaveRtf(s_SeqFileName, ps_FlName, true);
                this.IncreasePGB();
            }
        }

        /// <summary>
        /// Builds a table of string columns named by ws_ClmName, with one row per branch-kit row
        /// whose ModelCD matches. The four names are filled in this order: outdoor name, factory
        /// charge, additional charge, total. A caller must therefore pass exactly four names in
        /// that meaning.
        /// </summary>
        private DataTable Make_RefrigerantDataTable(string ps_Series, string ps_Refrigerant, string[] ws_ClmName, DataTable pdt_Outer, DataTable pdt_Refgnt, DataTable pdt_TOutdoor)
        {
            // 表のデータ作成
            DataTable dt_Output = new DataTable();
            for (int j = 0; j < ws_ClmName.Length; j++)
            {
                dt_Output.Columns.Add(ws_ClmName[j], typeof(string));
            }

            DataView view = new DataView(pdt_Refgnt);
            view.RowFilter = string.Format("ModelCD = {0}", Utils.StringAdd(ps_Refrigerant));
            foreach (DataRowView rowView in view)
            {
                string s_Name = "";
                string s_Outdr_Index = rowView["Outdr_Index"].ToString();
                // Outdr_Index is put into this filter and the next one without Utils.StringAdd,
                // unlike Series. If no outer row matches, the name stays empty.
                DataRow[] dr = pdt_Outer.Select(string.Format("Outdr_Index = {0}", s_Outdr_Index));
                if (dr.Length > 0)
                {
                    s_Name = dr[0]["Outdr_UName"].ToString();
                }
                double d_BW = STC_GLB.Cnvrt_Double(rowView["Quantity"].ToString());
                double d_AW = 0;
                DataView vview = new DataView(pdt_TOutdoor);
                vview.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And Conpo_No = 0", Utils.StringAdd(ps_Series), s_Outdr_Index);
                if (vview.Count > 0)
                {
                    d_AW = STC_GLB.Cnvrt_Double(vview[0]["xRefrig"].ToString());
                }
                // Computed the same way as TW in Output_Refgerant_rtf: the factory charge plus the
                // converted additional charge.
                double d_TW = d_AW + STC_GLB.Cnvrt_Double(uc.CnvertActWeight(d_BW));
                DataRow DataRow = dt_Output.NewRow();
                DataRow[ws_ClmName[0]] = s_Name;
                DataRow[ws_ClmName[1]] = uc.doundWeightDispUnit(d_AW);
                DataRow[ws_ClmName[2]] = uc.CnvertActWeight(d_BW);
                DataRow[ws_ClmName[3]] = uc.doundWeightDispUnit(d_TW);
                dt_Output.Rows.Add(DataRow);
            }
            return dt_Output;
        }

        /// <summary>
        /// Writes a title line, then for each refrigerant model code a header line and one line per
        /// outdoor unit. Fields are joined with ps_Kanme, and each numeric field starts with
        /// ps_SngQuat. The progress bar advances once per written line.
        /// </summary>
        private void Output_CSV_refrigerant(StreamWriter sw, string ps_Kanme, string ps_SngQuat, string ps_Series, DataTable pdt_TOutdoor)
        {
            string s_ModelCD = "";
            string str = STC_GLB.mgo_Dba.Get_Language(119);
            sw.WriteLine(str);
            this.IncreasePGB();

            string s_Unit = uc.MakeReportUnit((int)UnitConversion.Cata_Kind.weight, (int)UnitConversion.mcnvrt_dir.DATABASE_to_disp_HYO);

            // モデル名ごとに、表を作り出力する
            DataTable dtw_RefgKind = STC_GLB.mgo_Dba.get_BranchiKitKinds((int)Table_STSet.Cata_Cls.Juten, ps_Series);
            DataTable dtw_OuterName = STC_GLB.mgo_Dba.get_HasBranchiKitOuter((int)Table_STSet.Cata_Cls.Kouki_Kohyo, ps_Series);
            DataTable dtw_RefgQty = STC_GLB.mgo_Dba.get_Output_BranchiKit((int)Table_STSet.Cata_Cls.Juten, ps_Series);
            string[] ws_cLMName = new string[4] { "Name", "Refrig", "AddRefg", "TtlRefg" };
            for (int i = 0; i < dtw_RefgKind.Rows.Count; i++)
            {
                s_ModelCD = dtw_RefgKind.Rows[i]["ModelCD"].ToString();
                // Builds four header fields to match the four data fields written below: the name
                // label, then three labels each followed by the model code and unit.
                str = STC_GLB.mgo_Dba.Get_Language(9);
                str += ps_Kanme;
                str += STC_GLB.mgo_Dba.Get_Language(1193);
                str += " " + s_ModelCD + s_Unit;
                str += ps_Kanme;
                str += STC_GLB.mgo_Dba.Get_Language(1194);
                str += " " + s_ModelCD + s_Unit;
                str += ps_Kanme;
                str += STC_GLB.mgo_Dba.Get_Language(1195);
                str += " " + s_ModelCD + s_Unit;
                sw.WriteLine(str);
                this.IncreasePGB();

                DataTable dt_Output = this.Make_RefrigerantDataTable(ps_Series, s_ModelCD, ws_cLMName, dtw_OuterName, dtw_RefgQty, pdt_TOutdoor);
                foreach (DataRow dr in dt_Output.Rows)
                {
                    str = dr["Name"].ToString();
                    str += ps_Kanme;
                    // Each display value is parsed back to a double and printed again. This way,
                    // the CSV gets the plain form of the number rather than the display text in
                    // the table.
                    str += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["Refrig"].ToString()).ToString();
                    str += ps_Kanme;
                    str += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["AddRefg"].ToString()).ToString();
                    str += ps_Kanme;
                    str += ps_SngQuat + STC_GLB.Cnvrt_Double(dr["TtlRefg"].ToString()).ToString();
                    sw.WriteLine(str);
                    this.IncreasePGB();
                }
            }
        }

        /// <summary>
        /// Writes a bold title and two tables built from the partial outdoor data. Both tables use
        /// one view sorted by Outdr_Index, so their rows appear in the same order.
        /// </summary>
        private void make_Parcial_rtfTable(string ps_FlName)
        {
            // モデル検索対象のＭＤＢファイルを新規作成
            int li_MDBKind = this.CM.Get_MDBKindFromSeries(enm_Series.V2.ToString());

            // モデル検索対象のＭＤＢファイルと現在使用中のＭＤＢファイルが違うときは新規作成する
            if (this.gi_CrntMdb != li_MDBKind)
            {
                // Stores the result of ChangeConnectMDB, so a later call with the same kind skips
                // the switch. The switch happens before the empty-data check below.
                this.gi_CrntMdb = CM.ChangeConnectMDB(li_MDBKind);
            }

            // 一部機種用データテーブルを取得
            DataTable dt_TOutdoor = STC_GLB.mgo_Dba.get_T_Outdoor_Parcial();

            // 変数の定義
            string sMsg = "";
            string s_SeqFileName = "";
            string[] ws_Message = new string[6];
            string[] ws_cLMName = new string[6];
            string s_Unit = "";
            int[] iaMaxCellSizes = new int[6];

            // データが存在しなかった場合抜ける
            if (dt_TOutdoor.Rows.Count == 0)
            {
                // With no rows, the method returns before anything is written to the file, and the
                // title is not written either.
                return;
            }

            // 気調・コンビ、冷専を変換する
            for (int i = 0; i < dt_TOutdoor.Rows.Count; i++)
            {
                // Replaces the Operation value in this in-memory table only: rows whose Series is
                // "Full" get text 1204, and all others get text 1205.
                if (dt_TOutdoor.Rows[i]["Series"].ToString() == "Full")
                {
                    dt_TOutdoor.Rows[i]["Operation"] = STC_GLB.mgo_Dba.Get_Language(1204);
                }
                else
                {
                    dt_TOutdoor.Rows[i]["Operation"] = STC_GLB.mgo_Dba.Get_Language(1205);
                }
            }

            sMsg = STC_GLB.mgo_Dba.Get_Language(1223);

            // 前後文字列(\や{)がつかないときズレている(Save前に文字列変換)
            sMsg = this._RTF.Convert_StringItem(sMsg, this.g_RichTxBox2);
            // 文字列前後にRTF用書式をつける(文字列変換後なので、特大文字用記号を付けられる)
            sMsg = this._RTF.add_Bold("\\fs20", sMsg);
            s_SeqFileName = sMsg + "\r\n";
            this._RTF.SaveRtf(s_SeqFileName, ps_FlName, true);

            //1つ目の表(最大接続容量)
            //単位変換とメッセージの作成
            s_Unit = uc.MakeReportUnit((int)UnitConversion.Cata_Kind.capacity, (int)UnitConversion.mcnvrt_dir.DATABASE_to_disp_HYO);

            // First table: six columns, whose widths and header texts are matched by position to
            // these column names.
            ws_cLMName = new string[6] { "Outdr_UName", "Operation", "ModelName", "ParcialNos_C", "ParcialNos_H", "ActConnect" };
            iaMaxCellSizes = new int[6] { 1400, 2500, 2000, 1500, 1500, 1700 };
            ws_Message[0] = STC_GLB.mgo_Dba.Get_Language(9);
            ws_Message[1] = STC_GLB.mgo_Dba.Get_Language(1214);
            ws_Message[2] = STC_GLB.mgo_Dba.Get_Language(824);
            ws_Message[3] = STC_GLB.mgo_Dba.Get_Language(1225) + " (%)";
            ws_Message[4] = STC_GLB.mgo_Dba.Get_Language(1226) + " (%)";
            ws_Message[5] = STC_GLB.mgo_Dba.Get_Language(242) + " (%)";

            //最大接続容量変換違い対応
            DataView dataView = new DataView(dt_TOutdoor);
            dataView.Sort = "Outdr_Index";

            s_SeqFileName = _RTF.RTF_Table_View(dataView, ws_Message, iaMaxCellSizes, ws_cLMName);
            s_SeqFileName += this._RTF.RTF_BlankLine2;
            this._RTF.SaveRtf(s_SeqFileName, ps_FlName, true);
            IncreasePGB();

            //2つ目の表(室内機最大接続容量)
            //単位変換とメッセージの作成
            ws_Message = new string[9];
            ws_cLMName = new string[9] { "Outdr_UName", "xRer_TC", "xActCapa_C", "xAct_IndrTC", "xIndrTC", "xRer_HC", "xActCapa_H", "xAct_IndrHC", "xIndrHC" };
            iaMaxCellSizes = new int[9] { 1400, 1150, 1150, 1150, 1150, 1150, 1150, 1150, 1150 };
            ws_Message[0] = STC_GLB.mgo_Dba.Get_Language(9);
            ws_Message[1] = STC_GLB.mgo_Dba.Get_Language(1232) + "@@@" + s_Unit;
            ws_Message[2] = STC_GLB.mgo_Dba.Get_Language(1217) + "@@@" + s_Unit;
            ws_Message[3] = STC_GLB.mgo_Dba.Get_Language(1219) + "@@@" + s_Unit;
            ws_Message[4] = STC_GLB.mgo_Dba.Get_Language(1221) + "@@@" + s_Unit;
            ws_Message[5] = STC_GLB.mgo_Dba.Get_Language(1233) + "@@@" + s_Unit;
            ws_Message[6] = STC_GLB.mgo_Dba.Get_Language(1218) + "@@@" + s_Unit;
            ws_Message[7] = STC_GLB.mgo_Dba.Get_Language(1220) + "@@@" + s_Unit;
            ws_Message[8] = STC_GLB.mgo_Dba.Get_Language(1222) + "@@@" + s_Unit;
            s_SeqFileName = _RTF.RTF_Table_View(dataView, ws_Message, iaMaxCellSizes, ws_cLMName);

            s_SeqFileName += this._RTF.RTF_BlankLine2;
            this._RTF.SaveRtf(s_SeqFileName, ps_FlName, true);
            IncreasePGB();
        }

        private void SubMessageOut(int pi_Level, string ps_Message)
        {
            try
            {
                // Prefixes the message with the class tag inside a try block whose empty catch
                // stops any exception at this method. pi_Level is not read.
                string lstrLog = "[WordClass]：" + ps_Message;
            }
            catch
            {
            }
        }
    }
}
