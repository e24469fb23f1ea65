/*
 * Helpers for the partial CommonModule class. They gather estimate, reducer-kit, port-occupancy,
 * low-connection warning, indoor-option and brand-header data from shared state: the static Utils
 * tables (_dtPrefernce, _dtProject, _dstIndoor, _dstOutdoor, the undo tables) and the
 * STC_GLB.mgo_Dba lookups. Methods that query another database save the connection kind, switch
 * with ChangeConnectMDB and switch back before returning, so callers keep their original
 * connection. Get_Occupacy_Port feeds Get_Occupacy_Ports and Get_RbMulti_Port_SPCD.
 * get_MinNosComment chains into get_MinLimitPct_OuterType and get_LowLimitPct_OuterModel to pick
 * its percentage limit. Copy_BrandImage2HeaderFile writes Header.Rtf from the brand file and then
 * calls Set_Empty_HeaderFile, which may replace it with the blank header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using Commons = NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure {
    public partial class CommonModule {
        /// <summary>
        /// VRF MDBのOutdoor見積価格ベースで見積金額を取得する
        /// </summary>
        /// <returns></returns>
        private double Get_Total_EstinationPrice_vrfmdb() {
            // Gets the total from connection kind 0, whatever connection is current, and restores
            // the caller's kind afterwards.
            DataAccessIF_Class objDtb = new DataAccessIF_Class();
            int ConnectDb = this.Get_ConnectMDBKind();
            this.ChangeConnectMDB(0);
            double estMoney = objDtb.Total_EstinationPrice();
            this.ChangeConnectMDB(ConnectDb);
            return estMoney;
        }
        /// <summary>
        /// リデューサキットを追加するかどうか
        /// </summary>
        /// <returns></returns>
        public bool Can_Display_ReducerKit() {
            // Checks connection 0 first and tries connection 1 only when 0 yields no reducer-kit
            // rows. The result is true if either has rows, and the caller's connection kind is
            // restored in both cases.
            DataAccessIF_Class objDbt = new DataAccessIF_Class();
            bool fg_rdcrkit = false;
            int ConnectDb = this.Get_ConnectMDBKind();
            this.ChangeConnectMDB(0);
            if (objDbt.Make_ReducerKitData().Rows.Count > 0) {
                fg_rdcrkit = true;
            } else {
                this.ChangeConnectMDB(1);
                if (objDbt.Make_ReducerKitData().Rows.Count > 0) {
                    fg_rdcrkit = true;
                }
            }
            // Restores the saved kind, whichever of the two connections was queried last.
            this.ChangeConnectMDB(ConnectDb);
            return fg_rdcrkit;
        }
        /// <summary>
        /// GAS管径が２つあった場合（プラスチック配管キットの場合のみ）どちらのサイズか変換する
        /// </summary>
        /// <param name="pi_IndoorNos">室内機接続台数</param>
        /// <param name="ps_PPDia">GAS配管サイズ</param>
        /// <returns>ガス配管サイズ</returns>
        public string[] Change_GasPipe_PipeSizeB_2DXKit(int pi_IndoorNos, string[] ps_PPDia) {
            // Only the first four entries are copied, so ps_PPDia must have at least four
            // elements. The result is a new array and the input is left unchanged.
            string[] rs_PPDia = new string[] { "", "", "", "" };
            for (int ii = 0; ii < rs_PPDia.Length; ii++) {
                rs_PPDia[ii] = ps_PPDia[ii];
            }
            // With exactly one connected indoor unit, entry 3 becomes the B-pipe gas size and
            // entry 1 is rebuilt as "entry2 x entry3". For example, with entry 2 "P" and entry 3
            // set to "Q", entry 1 becomes "PxQ". With any other count the copy is returned as is.
            if (pi_IndoorNos == 1) {
                // A Piping preference of 1 selects the ft-unit size string; any other value,
                // including an unparsable one that converts to 0, selects the default one.
                if (Commons.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
                    rs_PPDia[3] = Utils.ps_PipeBGas_ft;
                } else {
                    rs_PPDia[3] = Utils.ps_PipeBGas;
                }
                rs_PPDia[1] = rs_PPDia[2] + "x" + rs_PPDia[3];
            }
            return rs_PPDia;
        }
        /// <summary>
        /// 部分負荷値の範囲を取得する
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <returns></returns>
        public double[] Get_Purtial_HiLowLimit(int pi_Kind) {
            // Index 0 holds MinValue and index 1 holds MaxValue. Both stay 0 when the lookup
            // returns no row.
            double[] ds_Partial_hiLow = new double[2];
            DataTable dt_ptl = Commons.STC_GLB.mgo_Dba.Get_DigitTable(2, 7, pi_Kind + 1, 0);
            if (dt_ptl.Rows.Count > 0) {
                ds_Partial_hiLow[1] = Commons.STC_GLB.Cnvrt_Double(dt_ptl.Rows[0]["MaxValue"].ToString());
                ds_Partial_hiLow[0] = Commons.STC_GLB.Cnvrt_Double(dt_ptl.Rows[0]["MinValue"].ToString());
            }
            return ds_Partial_hiLow;
        }
        /// <summary>
        /// 経過時間と見積金額を設定する
        /// </summary>
        public void Set_EditTime_QuotationPrice() {
            // Nothing is written when the project table is empty.
            if (Utils._dtProject.Rows.Count > 0) {
                //経過時間
                Utils._dtProject.Rows[0]["EditTime"] = Commons.STC_GLB.Cnvrt_Double(Utils._dtProject.Rows[0]["EditTime"].ToString()) + this.Get_EditTime_vrfmdb();
                //見積金額（C,S）
                Utils._dtProject.Rows[0]["QuotationPrice"] = this.Get_Total_EstinationPrice_vrfmdb();
            }
        }
        /// <summary>
        /// 作業用フォルダを作る
        /// </summary>
        /// <param name="p_sts"></param>
        /// <returns></returns>
        public string Make_LocalWorkFolder(StatusStrip p_sts) {
            // The work folder sits under the application startup path and is rebuilt from scratch
            // on each call.
            string ws_userPath = Utils.PathCombine(new string[] { Application.StartupPath, "Work_Prject" });
            try {
                // An existing folder is deleted recursively with its contents, so anything left
                // from a previous run is lost before the empty folder is recreated.
                if (Directory.Exists(ws_userPath)) {
                    Directory.Delete(ws_userPath, true);
                }
                System.IO.Directory.CreateDirectory(ws_userPath);
            } catch (UnauthorizedAccessException erUA) {
                // With no status strip, the error goes to a message box; otherwise it is shown in
                // the strip. In both cases the method returns an empty string, which callers can
                // use to detect failure.
                if (p_sts == null) {
                    MessageBox.Show(erUA.Message);
                } else {
                    Commons.STC_GLB.StsStrp_NG(p_sts, erUA.Message);
                }
                // Only access and IO errors are caught here; other exception types propagate to
                // the caller.
                ws_userPath = "";
            } catch (IOException erIO) {
                if (p_sts == null) {
                    MessageBox.Show(erIO.Message);
                } else {
                    Commons.STC_GLB.StsStrp_NG(p_sts, erIO.Message);
                }
                ws_userPath = "";
            }

            return ws_userPath;

        }
        /// <summary>
        /// AA~ZZの記号をつける
        /// </summary>
        /// <param name="p_dttbl"></param>
        public void Set_AA_ZZ_Datatable(DataTable p_dttbl) {
            // The Marks column is added on first use, so the method can be called on any table,
            // repeatedly.
            if (!p_dttbl.Columns.Contains("Marks")) {
                p_dttbl.Columns.Add("Marks", typeof(String));
            }

            //マーク付
            string ws_Mark = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // iAn is the position of the last letter and occr the position of the first letter; -1
            // means a single-letter mark. Rows 0 to 25 get A to Z, row 26 gets AA, row 51 AZ and
            // row 52 BA, which covers up to 702 rows (A..Z, then AA..ZZ).
            int iAn = -1;
            int occr = -1;
            for (int ii = 0; ii < p_dttbl.Rows.Count; ii++) {
                iAn += 1;
                // When the last letter passes Z, it wraps to A and the first letter advances.
                if (iAn >= ws_Mark.Length) {
                    occr += 1;
                    iAn = 0;
                }
                if (occr < 0) {
                    p_dttbl.Rows[ii]["Marks"] = ws_Mark.Substring(iAn, 1);
                } else {
                    p_dttbl.Rows[ii]["Marks"] = ws_Mark.Substring(occr, 1) + ws_Mark.Substring(iAn, 1);
                }
                // If the table has a LineNos column, a count of exactly 1 is cleared to DBNull, so
                // only counts other than 1 stay visible.
                if (p_dttbl.Columns.Contains("LineNos")) {
                    int linesno = Commons.STC_GLB.Cnvrt_int(0, p_dttbl.Rows[ii]["LineNos"].ToString());
                    if (linesno == 1) {
                        p_dttbl.Rows[ii]["LineNos"] = DBNull.Value;
                    }
                }
            }

        }
        /// <summary>
        /// Removes every leading and trailing double quote but keeps inner ones; for example
        /// "\"ab\"c\"" becomes ab"c.
        /// </summary>
        public string Trim_DoubleQuotation(string target) {
            return target.Trim(new char[] { '\"' });
        }

        /// <summary>
        /// 上からか、下から指定文字列までの文字列を削る
        /// </summary>
        /// <param name="pi_Kind">0:上から 1:下から</param>
        /// <param name="ps_text">対象文字列</param>
        /// <returns>処理後文字列</returns>
        public string Trim_Since_Brocket(int pi_Kind, string ps_text) {
            // The input is returned unchanged when the bracket is not found.
            string rs_text = ps_text;
            // Kind 0 keeps the text before the first "(", so "ABC(12)" becomes "ABC". Any other
            // kind keeps the text from the first ")" onward, bracket included, so "ABC(12)x"
            // becomes ")x".
            if (pi_Kind == 0) {
                int iIdx = ps_text.IndexOf("(");
                if (iIdx >= 0) {
                    rs_text = ps_text.Substring(0, iIdx);
                }
            } else {
                int iIdx = ps_text.IndexOf(")");
                if (iIdx >= 0) {
                    rs_text = ps_text.Substring(iIdx, ps_text.Length - iIdx);
                }
            }
            return rs_text;
        }

        /// <summary>
        /// Moves by copying with overwrite and then deleting the source through ForcedDeleteFile;
        /// nothing happens when the source file is missing.
        /// </summary>
        public void File_Move(string ps_sFile, string ps_dsFile) {
            if (File.Exists(ps_sFile)) {
                File.Copy(ps_sFile, ps_dsFile, true);
                ForcedDeleteFile(ps_sFile);
            }
        }
        /// <summary>
        /// 対象室外機がプロテクト品かどうか
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        public bool Is_Protected_Outdoor(string ps_Outdr_Index) {
            bool bprtct = false;
            // The index is put into the filter without quotes, so ps_Outdr_Index must be numeric
            // text.
            DataRow[] drOutdoors = Utils._dstOutdoor.Tables[0].Select(string.Format("Outdr_Index = {0}", ps_Outdr_Index));
            // The unit counts as protected only when the first matching row has PrtectFlag 1; no
            // match gives false.
            if (drOutdoors != null && drOutdoors.Length > 0 &&
               Commons.STC_GLB.Cnvrt_int(0, drOutdoors[0]["PrtectFlag"].ToString()) == 1) {
                bprtct = true;
            }
            return bprtct;

        }
        /// <summary>
        /// COMBINAISON MODELを作成する
        /// </summary>
        /// <param name="pdtR_Outdoor">室外機ロウ</param>
        /// <param name="pdtR_Indoor">室内機ロウ</param>
        public string Make_SNAHUmit_ModelName(DataRow pdtR_Outdoor, DataRow pdtR_Indoor) {
            // The result is "capacity (unit) PS". It stays empty when the indoor row is null, and
            // has no PS suffix when the outdoor row is null.
            string ps_Combi_Name = "";
            string ps_OutDR_Type = "";
            if (pdtR_Outdoor != null) {
                ps_OutDR_Type = pdtR_Outdoor["PS"].ToString();
            }

            if (pdtR_Indoor != null) {
                // Capacity comes from the indoor C_Capa converted by UC.CnvertActCapacity, and the
                // unit label from UC.get_dspUnitCapa.
                ps_Combi_Name = this.UC.CnvertActCapacity(Commons.STC_GLB.Cnvrt_Double(pdtR_Indoor["C_Capa"].ToString())) + " (" + this.UC.get_dspUnitCapa() + ") " + ps_OutDR_Type;
            }

            return ps_Combi_Name;
        }
        /// <summary>
        /// COMBINAISON MODELを作成する
        /// </summary>
        /// <param name="pdtR_InOutdoor">室内機・室外機ロウ</param>
        public string Make_SNAHUmit_ModelName(DataRow pdtR_InOutdoor) {
            string ps_Combi_Name = "";
            if (pdtR_InOutdoor != null) {
                // Same format as the two-row overload, but reads from a joined row, so the
                // capacity column is qualified as M_Indoor.C_Capa.
                ps_Combi_Name = this.UC.CnvertActCapacity(Commons.STC_GLB.Cnvrt_Double(pdtR_InOutdoor["M_Indoor.C_Capa"].ToString())) + " (" + this.UC.get_dspUnitCapa() + ") " + pdtR_InOutdoor["PS"].ToString();
            }
            return ps_Combi_Name;
        }

        /// <summary>
        /// 対象ポートを占領するポートIndexを取得する
        /// </summary>
        /// <param name="pi_PortNos">ポート数</param>
        /// <param name="pi_portIdx">ポート位置</param>
        /// <param name="pd_Capa"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_Shut_Off_Valve_Flag"></param>
        /// <returns></returns>
        public int[] Get_Occupacy_Ports(int pi_PortNos, int pi_portIdx, double pd_Capa, string ps_OutDR_Type, int pi_Shut_Off_Valve_Flag) {
            // The occupancy is 1, 2 or 4 ports, taken from Get_Occupacy_Port.
            int iOccupacy_Port = Get_Occupacy_Port(pi_PortNos, pd_Capa, ps_OutDR_Type, pi_Shut_Off_Valve_Flag);
            // Element 0 is the first port of the occupied block and element 1 the last; with
            // occupancy 1 both equal pi_portIdx.
            int[] ii_OccupPrt = {pi_portIdx, pi_portIdx};
            if (iOccupacy_Port > 0) {
                // Integer division aligns the index to the start of its block. For example, with
                // index 5 and occupancy 4, the start is (5/4)*4 = 4 and the end is 4+4-1 = 7; with
                // occupancy 2 the block is 4 to 5.
                ii_OccupPrt[0] = (pi_portIdx / iOccupacy_Port) * iOccupacy_Port;
                ii_OccupPrt[1] = ii_OccupPrt[0] + iOccupacy_Port - 1 ;
            }

            return ii_OccupPrt;
        }

        /// <summary>
        /// 占領ポート数取得 既定値は１
        /// </summary>
        /// <param name="pi_PortNos">ポート数</param>
        /// <param name="pd_Capa"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_Shut_Off_Valve_Flag"></param>
        /// <returns></returns>
        public int Get_Occupacy_Port(int pi_PortNos, double pd_Capa, string ps_OutDR_Type, int pi_Shut_Off_Valve_Flag) {
            DataAccess_Class objDB = new DataAccess_Class();
            // The default occupancy is 1 when no merged-port range contains the capacity.
            int ir_Occup_Port = 1;
            double[] rdc = objDB.Get_RBMulti_Limit(Utils._Series, ps_OutDR_Type, pi_PortNos, pi_Shut_Off_Valve_Flag);
            // Occupancy 2 is tested before 4, and the first range that contains the capacity wins.
            int[] ii_port = {2, 4};
            double[] rdc_rb_prt = null;
            foreach (int ii in ii_port) {
                // IsSupportedPortMerge decides from the limits in rdc whether this port count
                // applies and, if so, returns its capacity range in rdc_rb_prt.
                if (this.IsSupportedPortMerge(rdc, ii, out rdc_rb_prt)) {
                    // The lower bound is exclusive and the upper bound inclusive. With a range of
                    // 5 to 8, a capacity of 7 gives 2 ports, while 5 does not match and falls
                    // through to the 4-port check.
                    if (rdc_rb_prt[0] < pd_Capa && pd_Capa <= rdc_rb_prt[1]) {
                        ir_Occup_Port = ii;
                        break;
                    }
                }
            }
            return ir_Occup_Port;
        }
        /// <summary>
        /// RB台数を指定RBモデルで使用されているポート数に変換する
        /// </summary>
        /// <param name="pi_Rbinfo"></param>
        /// <returns></returns>
        public int Get_RbMulti_PortNos(int pi_Rbinfo) {
            // Maps RB count 2 to 4 ports, 3 to 8 and 4 to 12. Any other value, including 1, gives
            // 0. Check_RbPortNos applies the same weights to 2, 3 and 4.
            int rl_PortNos = 0;
            if (pi_Rbinfo == 2) {
                rl_PortNos = 4;
            } else if (pi_Rbinfo == 3) {
                rl_PortNos = 8;
            } else if (pi_Rbinfo == 4) {
                rl_PortNos = 12;
            }
            return rl_PortNos;

        }

        /// <summary>
        /// RBポートのファイル名の一部を取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_PortNos"></param>
        /// <param name="pd_Capa"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_Shut_Off_Valve_Flag"></param>
        /// <param name="pi_OcccPort"></param>
        /// <returns></returns>
        public string Get_RbMulti_Port_SPCD(string ps_Series, int pi_PortNos, double pd_Capa, string ps_OutDR_Type, int pi_Shut_Off_Valve_Flag, out int pi_OcccPort) {
            DataAccess_Class objDB = new DataAccess_Class();
            string rsSPCD = "";
            // The suffix is "[a]" for occupancy 2 and "[b]" for occupancy 4. Occupancy 1 gives an
            // empty suffix, and the occupancy is also returned through pi_OcccPort.
            int ii_OccApp = Get_Occupacy_Port(pi_PortNos, pd_Capa, ps_OutDR_Type, pi_Shut_Off_Valve_Flag);
            if (ii_OccApp == 2) {
                rsSPCD = "[a]";
            } else if (ii_OccApp == 4) {
                rsSPCD = "[b]";
            }
            pi_OcccPort = ii_OccApp;
            return rsSPCD;
        }

        /// <summary>
        /// Undoファイル削除処理
        /// </summary>
        public void Clear_UndoBackUpFile() {
            // The outdoor undo copy is a row reference and is dropped. The undo tables below are
            // cleared of rows but kept, so their schema stays ready for the next backup.
            if (Utils._undodtr_OutDoor != null) {
                Utils._undodtr_OutDoor = null;
            }
            if (Utils._undodt_Indoor != null) {
                Utils._undodt_Indoor.Clear();
            }
            if (Utils._undodt_Connect != null) {
                Utils._undodt_Connect.Clear();
            }
            if (Utils._undodt_RbConnect != null) {
                Utils._undodt_RbConnect.Clear();
            }
            if (Utils._undodt_IndoorPP != null) {
                Utils._undodt_IndoorPP.Clear();
            }
            if (Utils._undodt_IndoorPPDx != null) {
                Utils._undodt_IndoorPPDx.Clear();
            }
            if (Utils._undodt_RcGroup != null) {
                Utils._undodt_RcGroup.Clear();
            }
        }
        /// <summary>
        /// 配列に格納している数の総和をもとめ、接続台数を出す
        /// </summary>
        /// <param name="pi_OccupNos"></param>
        /// <returns></returns>
        public int ConnectedIndoorNos(int[] pi_OccupNos) {
            // Sums every element, so an empty array gives 0.
            int ir_totalnos = 0;
            for (int ii = 0; ii < pi_OccupNos.Length; ii++) {
                ir_totalnos += pi_OccupNos[ii];
            }
            return ir_totalnos;
        }

        /// <summary>
        /// 室外機下限連結の注意メッセージ作成
        /// </summary>
        /// <param name="pdtRowOutdoor">室外機</param>
        /// <param name="pdt_Indoor">室内機</param>
        public string get_MinNosComment(DataRow pdtRowOutdoor, DataTable pdt_Indoor) {
            string rs_Message = "";
            string ps_OutDR = pdtRowOutdoor["Outdr_Model"].ToString();
            // The number of rows in the combine-name table is taken as the count of units combined
            // in this outdoor model.
            DataTable dtbl_Outdoor = Commons.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR);
            //Combaine台数
            int ic_cmbnNos = dtbl_Outdoor.Rows.Count;
            // The same variable is reused for the spec table of the model; the combination count
            // has already been saved.
            dtbl_Outdoor = Commons.STC_GLB.mgo_Dba.Get_OutdoorSpec(Commons.STC_GLB.Cnvrt_int(0, ps_OutDR));
            if (dtbl_Outdoor.Rows.Count > 0) {
                // idf is the RLConnect_Low value, rounded to one decimal, that is shown in the
                // message as {0}.
                double idf = Commons.STC_GLB.Cnvrt_Double(dtbl_Outdoor.Rows[0]["RLConnect_Low"].ToString());
                idf = Utils.RoundNumber(idf, 1);
                double slim = Commons.STC_GLB.Cnvrt_Double(dtbl_Outdoor.Rows[0]["Connect_Low"].ToString());
                // A Connect_Low of 0 means the model has no own limit. The default for the outdoor
                // type is used instead, and 50 percent when that is also 0.
                if (slim == 0) {
                    slim = this.get_MinLimitPct_OuterType(Utils._Series, Commons.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["OutDR_Type"].ToString()));
                    if (slim == 0) {
                        slim = 50;
                    }
                }
                //切り替え室外機
                double dm_ovride = this.get_LowLimitPct_OuterModel(Utils._Series, Commons.STC_GLB.Cnvrt_int(0, ps_OutDR), pdt_Indoor);
                if (dm_ovride != 0) {
                    slim = dm_ovride;
                }
                slim = Utils.RoundNumber(slim, 1);
                // No message is built unless both the shown value and the limit are positive.
                if (idf > 0 && slim > 0) {
                    //空調機容量の合計
                    double rd_Capa = 0;
                    this.Real_IndoorUnit(pdt_Indoor, out rd_Capa);
                    // The connection ratio is total indoor capacity / Rer_TC * 100, rounded to one
                    // decimal. For example, 40 against Rer_TC 100 gives 40.0, which is below a
                    // limit of 50, so a warning is produced.
                    if (Utils.RoundNumber(rd_Capa / Commons.STC_GLB.Cnvrt_Double(pdtRowOutdoor["Rer_TC"].ToString()) * 100, 1) < slim) {

                        int ir_stpNos = Commons.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["stopNos"].ToString());
                        //Combination台数
                        if (ic_cmbnNos > 1 && ir_stpNos == 0) {
                            rs_Message = Commons.STC_GLB.mgo_Dba.Get_Language(1432) + "\n\r";
                            rs_Message += Commons.STC_GLB.mgo_Dba.Get_Language(1433);

                            string ws_testPrp = Commons.STC_GLB.mgo_Dba.Get_Language(1437);
                            if (ws_testPrp != "") {
                                rs_Message += "\n\r" + ws_testPrp;
                            }
                            // {0} receives idf and {1} receives the limit minus 0.1; with a limit
                            // of 50, the text shows 49.9.
                            rs_Message = string.Format(rs_Message, idf, slim - 0.1);

                        } else {
                            rs_Message = "";
                            // Otherwise, the base warning is added only when there is one unit, or
                            // exactly one unit left running after the stopped ones.
                            if (ic_cmbnNos == 1 || ic_cmbnNos - ir_stpNos == 1) {
                                //１台または１以外は1台
                                rs_Message = Commons.STC_GLB.mgo_Dba.Get_Language(1432) + "\n\r";
                                rs_Message += Commons.STC_GLB.mgo_Dba.Get_Language(1433);
                            }
                            // With stopped units, texts 1437 and 1438 are appended when non-empty,
                            // even if no base warning was added.
                            if (ir_stpNos > 0) {
                                string sk = Commons.STC_GLB.mgo_Dba.Get_Language(1437);
                                if (sk != "") {
                                    rs_Message += "\n\r" + sk;
                                }

                                sk = Commons.STC_GLB.mgo_Dba.Get_Language(1438);
                                if (sk != "") {
                                    rs_Message += "\n\r" + sk;
                                }
                            }
                            // Formatting is skipped for an empty message, so the method returns ""
                            // when no text applied.
                            if (rs_Message.Length > 0) {
                                rs_Message = string.Format(rs_Message, idf, slim - 0.1);
                            }
                        }
                    }
                }
            }
            return rs_Message;
        }
        /// <summary>
        /// ALL重複室外機型からの下限値取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Type"></param>
        /// <returns></returns>
        public double get_MinLimitPct_OuterType(string ps_Series, int pi_OutDR_Type) {
            // Returns the Connect_From of the first default-type row, or 0 when there is none;
            // get_MinNosComment treats 0 as no limit.
            double rd_Con_Low = 0;
            //全重複　室外機型
            DataTable dbt_OutType = Commons.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(ps_Series, pi_OutDR_Type);
            if (dbt_OutType.Rows.Count > 0) {

                rd_Con_Low = Commons.STC_GLB.Cnvrt_Double(dbt_OutType.Rows[0]["Connect_From"].ToString());

            }
            return rd_Con_Low;
        }
        /// <summary>
        /// 切り替え室外機限界値取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pdt_Indoor"></param>
        public double get_LowLimitPct_OuterModel(string ps_Series, int pi_OutDR_Model, DataTable pdt_Indoor) {
            //切替室外機 InDR_Type別
            double rd_Limit = 0;
            // Without indoor rows there are no types to match, so 0 (no override) is returned.
            if (pdt_Indoor == null || pdt_Indoor.Rows.Count == 0) {
                return rd_Limit;
            }
            //切替室外機は、InDRTypeIndex指定
            DataTable dt_switch = Commons.STC_GLB.mgo_Dba.Get_M_Connect_Low(ps_Series, pi_OutDR_Model);
            if (dt_switch == null || dt_switch.Rows.Count == 0) {
                return rd_Limit;
            }
            // Returns the highest LowLimit among switch rows whose INDR_Type matches any indoor
            // row. For example, indoor types A and B against switch rows A:60, B:70 and C:80 give
            // 70.
            foreach (DataRow drIndr in pdt_Indoor.Rows) {
                foreach (DataRow drSwch in dt_switch.Rows) {
                    if (drIndr["INDR_Type"].ToString() == drSwch["INDR_Type"].ToString()) {
                        //スイッチモデルから
                        double ld_limit = Commons.STC_GLB.Cnvrt_Double(drSwch["LowLimit"].ToString());
                        if (rd_Limit < ld_limit) {
                            rd_Limit = ld_limit;
                        }
                    }
                }
            }
            return rd_Limit;
        }
        public int Get_Option_WiFiADP_Nos(int pi_Idx, int pi_WifiVal, DataTable pdt_IndrOptn, out int pi_Optn_Kind) {
            // Adds Nos over this indoor index's option rows whose option kind has WifiAdp equal to
            // pi_WifiVal. pi_Optn_Kind ends up as the last matching kind, or 0 when none match or
            // the table is null.
            int ai_Nos = 0;
            pi_Optn_Kind = 0;
            if (pdt_IndrOptn != null) {
                DataRow[] drIdxOptns = pdt_IndrOptn.Select(string.Format("INDR_Index = {0}", pi_Idx));
                for (int ii = 0; ii < drIdxOptns.Length; ii++) {
                    int ll_Optn_Kind = Commons.STC_GLB.Cnvrt_int(0, drIdxOptns[ii]["Optn_Kind"].ToString());
                    // Kinds of 0 or below, including unparsable values, are skipped without a
                    // master lookup.
                    if (ll_Optn_Kind > 0) {
                        DataTable dlw_IDRoptLnk = Commons.STC_GLB.mgo_Dba.Get_M_OptionKind(ll_Optn_Kind.ToString());
                        if (dlw_IDRoptLnk.Rows.Count > 0 && Commons.STC_GLB.Cnvrt_int(0, dlw_IDRoptLnk.Rows[0]["WifiAdp"].ToString()) == pi_WifiVal) {
                            ai_Nos += Commons.STC_GLB.Cnvrt_int(0, drIdxOptns[ii]["Nos"].ToString());
                            pi_Optn_Kind = ll_Optn_Kind;
                        }
                    }
                }
            }
            return ai_Nos;
        }
        public int Get_WiredOption_Nos(int pi_Idx, DataTable pdt_IndrOptn, out int pi_Optn_Kind) {
            // Same counting as Get_Option_WiFiADP_Nos, but an option qualifies when its master
            // LineNos is above 0 rather than by its WifiAdp value.
            int ai_Nos = 0;
            pi_Optn_Kind = 0;
            if (pdt_IndrOptn != null) {
                DataRow[] drIdxOptns = pdt_IndrOptn.Select(string.Format("INDR_Index = {0}", pi_Idx));
                for (int ii = 0; ii < drIdxOptns.Length; ii++) {
                    int ll_Optn_Kind = Commons.STC_GLB.Cnvrt_int(0, drIdxOptns[ii]["Optn_Kind"].ToString());
                    if (ll_Optn_Kind > 0) {
                        DataTable dlw_IDRoptLnk = Commons.STC_GLB.mgo_Dba.Get_M_OptionKind(ll_Optn_Kind.ToString());
                        if (dlw_IDRoptLnk.Rows.Count > 0 && Commons.STC_GLB.Cnvrt_int(0, dlw_IDRoptLnk.Rows[0]["LineNos"].ToString()) > 0) {
                            ai_Nos += Commons.STC_GLB.Cnvrt_int(0, drIdxOptns[ii]["Nos"].ToString());
                            pi_Optn_Kind = ll_Optn_Kind;
                        }
                    }
                }
            }
            return ai_Nos;
        }

        /// <summary>
        /// WiFiアダプタを接続している室内機情報
        /// </summary>
        /// <param name="ps_Series">使用シリーズ　通常：Utils._Series</param>
        /// <param name="pi_WifiVal">調査Wi-Fi値   １：LANアダプタ　４:Wi-Fi</param>
        /// <param name="pdt_IndrOptn">対象室内機OPTION情報</param>
        /// <param name="pi_Optn_Kind">WiFi値を持つOPTION番号　戻りの値　処理終了後はWiFiアダプタなしは０を返却</param>
        /// <returns>WiFiアダプタを接続している室内機</returns>
        public string get_WiFiADP_Indoor(string ps_Series, int pi_WifiVal, DataTable pdt_IndrOptn, out int pi_Optn_Kind) {
            string ps_IndrModel = "";
            pi_Optn_Kind = 0;
            // Scans all option rows, not one indoor unit, and stops at the first kind whose
            // WifiAdp matches.
            foreach (DataRow dlw_IndrOpt in pdt_IndrOptn.Rows) {
                int ll_Optn_Kind = Commons.STC_GLB.Cnvrt_int(0, dlw_IndrOpt["Optn_Kind"].ToString());
                if (ll_Optn_Kind > 0) {
                    DataTable dlw_IDRoptLnk = Commons.STC_GLB.mgo_Dba.Get_M_OptionKind(ll_Optn_Kind.ToString());
                    if (dlw_IDRoptLnk.Rows.Count > 0 && Commons.STC_GLB.Cnvrt_int(0, dlw_IDRoptLnk.Rows[0]["WifiAdp"].ToString()) == pi_WifiVal) {
                        // The kind is reported even when the indoor row is not found; in that case
                        // the model name stays empty.
                        pi_Optn_Kind = ll_Optn_Kind;
                        // Find uses the indoor table's primary key, given in the order index, then
                        // series.
                        DataRow dlw_Indoorrow = Utils._dstIndoor.Tables[0].Rows.Find(new String[] { dlw_IndrOpt["INDR_Index"].ToString(), ps_Series });
                        if (dlw_Indoorrow == null) {
                            break;
                        }
                        ps_IndrModel = dlw_Indoorrow["INDR_Model"].ToString();
                        break;
                    }
                }
            }
            return ps_IndrModel;
        }
        /// <summary>
        /// Wiアダプタ名称を返す
        /// </summary>
        /// <param name="pdt_IndrOptn"></param>
        /// <param name="ps_INDR_Index"></param>
        /// <param name="pi_Optn_Kind"></param>
        /// <returns></returns>
        public string Get_WiadapterName(DataTable pdt_IndrOptn, string ps_INDR_Index, int pi_Optn_Kind) {
            string rs_AdpName = "";
            // Returns an empty name unless the option table exists, has rows for this indoor
            // index, and that index is found in the connected-indoor data.
            if (pdt_IndrOptn != null) {
                // The brand comes from the first preferences row and is passed on so the option
                // name is returned in that brand's wording.
                enm_Brand OKbrnd = (enm_Brand)Commons.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                DataRow[] drIdxOptns = pdt_IndrOptn.Select(string.Format("INDR_Index = {0}", ps_INDR_Index));
                if (drIdxOptns.Length > 0) {
                    DataAccessIF_Class dbtif = new DataAccessIF_Class();
                    DataTable dbt_Indoor = dbtif.get_ConnectedIndoorData(Utils._Series);
                    DataRow[] drIndoors = dbt_Indoor.Select(string.Format("INDR_Index = {0}", ps_INDR_Index));
                    if (drIndoors.Length > 0) {
                        // The joined connected-indoor data qualifies the model column as
                        // D_Indoor.INDR_Model.
                        rs_AdpName = Commons.STC_GLB.mgo_Dba.Get_IndoorOptionName(Utils._Series, Commons.STC_GLB.Cnvrt_int(0, drIndoors[0]["D_Indoor.INDR_Model"].ToString()), pi_Optn_Kind, OKbrnd);
                    }
                }
            }
            return rs_AdpName;
        }
        /// <summary>
        /// コントローラ名を返す
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_CntrllerID"></param>
        /// <returns></returns>
        public string Get_ControllerName(string ps_Series, int pi_CntrllerID) {
            // 名前取得
            string ps_CntName = "";
            DataTable dt_Cntrlr = Commons.STC_GLB.mgo_Dba.Get_ControllerMS(ps_Series, pi_CntrllerID);
            // The name column is chosen by the preferences brand: one enm_Brand case reads
            // CtrName_F, another CtrName_G, and every other brand CtrName_X. Without a master row,
            // "" is returned.
            if (dt_Cntrlr.Rows.Count > 0) {
                enm_Brand eBrd = (enm_Brand)Commons.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (eBrd == enm_Brand.Pelvitia) {
                    ps_CntName = dt_Cntrlr.Rows[0]["CtrName_F"].ToString();
                } else if (eBrd == enm_Brand.General) {
                    ps_CntName = dt_Cntrlr.Rows[0]["CtrName_G"].ToString();
                } else {
                    ps_CntName = dt_Cntrlr.Rows[0]["CtrName_X"].ToString();
                }
            }
            return ps_CntName;
        }

        /// <summary>
        /// ブランドごとにヘッダーを書き換えます
        /// </summary>
        /// <param name="pi_Brand"></param>
        public void CopyBrandLogo2HeaderLogo(int pi_Brand) {
            string ps_Header_Org_File = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrPelvitia_Rtf });
            // Brand 1 uses the General header and every other value the Pelvitia header.
            if (pi_Brand == 1) {
                ps_Header_Org_File = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrGeneral_Rtf });
            }
            // Header.Rtf is overwritten from the brand file; if the brand file is missing, the
            // current header is left as it is.
            if (File.Exists(ps_Header_Org_File)) {
                string ps_Header_FIle = Utils.PathCombine(new string[] { Application.StartupPath, Utils._Header_Rtf });
                File.Copy(ps_Header_Org_File, ps_Header_FIle, true);
            }
        }
        /// <summary>
        /// Blank_Header.Rtfファイル未存在時、Header.Rtfをカスタマイズする
        /// </summary>
        /// <param name="pi_Brand"></param>
        public void Make_Brand_HeaderFile_NoExist(int pi_Brand) {
            //Ver 2.5.3.0 余計な空白が市販されるため
            string ps_HeaderFile = Utils.PathCombine(new string[] { Application.StartupPath, Utils._Header_Rtf });
            // This is the reverse direction of CopyBrandLogo2HeaderLogo: the brand file is created
            // from the current Header.Rtf, only when the header exists and the brand file does
            // not.
            if (File.Exists(ps_HeaderFile)) {
                string ps_FilePath = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrPelvitia_Rtf });
                if (pi_Brand == 1) {
                    ps_FilePath = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrGeneral_Rtf });
                }
                if (!File.Exists(ps_FilePath)) {
                    // Copy runs without overwrite, so an existing brand file is never replaced
                    // here.
                    File.Copy(ps_HeaderFile, ps_FilePath);
                }
            }
        }
        /// <summary>
        /// 記号の個数をカウントし、記号の長さで割る
        /// </summary>
        /// <param name="ps_Terget"></param>
        /// <param name="ps_srch"></param>
        /// <returns></returns>
        public Int32 Count_String(string ps_Terget, string ps_srch) {
            int lenOrg = ps_Terget.Length;
            // Counts non-overlapping matches from the length removed by Replace. "a--b--c" with
            // "--" gives (7-3)/2 = 2, and "aaa" with "aa" gives (3-1)/2 = 1.
            int lenRep = ps_Terget.Replace(ps_srch, "").Length;
            int lenSrch = ps_srch.Length;  //←探したい文字列の文字数

            return (lenOrg - lenRep) / lenSrch;
        }
        /// <summary>
        /// 立上り配管情報(立上り配管サイズ・最小間隔・箇所・長さ)を出力します。
        /// リターン値：true→出力します。
        /// </summary>
        public bool DoesDisp_RiseInfo(int pi_RiseFlg, DataRow pdr_Outdoor) {
            DataAccess_Class objdba = new DataAccess_Class();
            bool rb = false;
            // True only when the flag is 0, a row is given, PipeInFlg is 1 and the model has at
            // least one rising pipe.
            if (pi_RiseFlg == 0 && pdr_Outdoor != null) {
                if (Commons.STC_GLB.Cnvrt_int(0, pdr_Outdoor["PipeInFlg"].ToString()) == 1) {
                    if (objdba.NumberOfRisingPipe(pdr_Outdoor["Outdr_Model"].ToString()) > 0) {
                        rb = true;
                    }
                }
            }
            return rb;
        }

        /// <summary>
        /// 対象室外機が停止機か
        /// </summary>
        /// <param name="ps_Outdr_Model"></param>
        /// <param name="ps_stopNos"></param>
        /// <param name="pi_Outeridx"></param>
        /// <returns></returns>
        public bool[] toStop_Outdoor(string ps_Outdr_Model, string ps_stopNos, int pi_Outeridx) {
            // Element 0 tells whether the unit at pi_Outeridx is stopped, and element 1 whether it
            // is stopped and also the last unit of the combination.
            bool[] ab_stop = new bool[] { false, false };
            int ccNos = Commons.STC_GLB.mgo_Dba.Get_OutdoorCombineNos(ps_Outdr_Model);
            int stNos = Commons.STC_GLB.Cnvrt_int(0, ps_stopNos);
            int usenos = ccNos - stNos;
            // No stopped units sets the running count to 100, so indices below 100 are never
            // flagged.
            if (stNos == 0) { usenos = 100; }
            //Ver8.0.0.0(SN4y-004)室外機追加 
            if (usenos <= pi_Outeridx) {
                ab_stop[0] = true;
                //Ver8.0.0.0(SN4y-004)室外機追加 
                if ((ccNos - 1) == pi_Outeridx) {
                    ab_stop[1] = true;
                }
            }
            return ab_stop;

        }
        /// <summary>
        /// Inverter・チラーユニット名称 Language2
        /// </summary>
        /// <param name="pi_xIndex">DB内検出インデックス</param>
        /// <returns>Language名称</returns>
        public string Get_InverterChiller_Uname(int pi_xIndex) {
            // Reads the unit name from the language table using the fixed lookup arguments and the
            // given index.
            return Commons.STC_GLB.mgo_Dba.Get_Language(33, 1, 2, pi_xIndex);
        }
        /// <summary>
        /// 室外機コンバインネーションのHP合計を取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型式番号</param>
        /// <returns>HP合計</returns>
        public int Get_Outdoor_HP(string ps_OutDR_Model) {
            int ir_HP = 0;
            // Sums HP over every unit in the combination; unparsable values count as 0, and a
            // model with no rows gives 0.
            DataTable dt_WK_Outdoor = Commons.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);
            for (int i = 0; i < dt_WK_Outdoor.Rows.Count; i++) {
                ir_HP += Commons.STC_GLB.Cnvrt_int(0, dt_WK_Outdoor.Rows[i]["HP"].ToString());
            }
            return ir_HP;
        }
        //全角を含む文字を取得、置換する場合に使用
        public string Replace_PartString(string ps_bsStrng, int pi_Idx, int pi_length, string ps_newStrng) {
            string ps_newStr = ps_bsStrng;
            // The replace applies only when idx + length fits within the string; otherwise the
            // input is returned unchanged.
            if (pi_Idx + pi_length <= ps_bsStrng.Length) {
                // Works on character positions, so a full-width character counts as one. For
                // example, "ABCDE" with index 1, length 2 and "xyz" gives "AxyzDE".
                ps_newStr = ps_bsStrng.Remove(pi_Idx, pi_length).Insert(pi_Idx, ps_newStrng);
            }
            return ps_newStr;
        }
        /// <summary>
        /// RB台数チェック
        /// ◎ 注意ï¼šRB連結室外機は設定RB台数確認削除　Ver2.2.3.1
        /// </summary>
        /// <param name="pwtR_Outdoor"></param>
        /// <param name="pdt_RbConnect"></param>
        /// <param name="pi_Max_RbPrtNos"></param>
        /// <param name="pi_Ttl_RbPortNos"></param>
        /// <returns>true：OK　false→NG</returns>
        public bool Check_RbPortNos(DataRow pwtR_Outdoor, DataTable pdt_RbConnect, out int pi_Max_RbPrtNos, out int pi_Ttl_RbPortNos) {
            // Returns true when the RB table is null, when the spec is missing, or when the
            // maximum is 0; both out values then stay 0.
            bool bOK = true;
            pi_Max_RbPrtNos = 0;
            pi_Ttl_RbPortNos = 0;

            if (pdt_RbConnect != null) {

                // The model is read from the shared Utils._dtRowOutdoor row.
                int iOutdr_Model = Commons.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                //最大RBポート数
                DataTable dt_Outd = Commons.STC_GLB.mgo_Dba.Get_OutdoorSpec(iOutdr_Model);
                if (dt_Outd.Rows.Count > 0) {
                    pi_Max_RbPrtNos = Commons.STC_GLB.Cnvrt_int(0, dt_Outd.Rows[0]["Max_RbPrtNos"].ToString());
                    if (pi_Max_RbPrtNos > 0) {
                        int ii_ports = 0;
                        if (pdt_RbConnect.Rows.Count > 0) {
                            // RBInfo 0, 2, 3 and 4 are weighted 1, 4, 8 and 12 ports per row, and
                            // RBInfo 1 is skipped. For example, two rows with RBInfo 0 and one
                            // with RBInfo 3 give 2*1 + 1*8 = 10 ports, which fails against a
                            // maximum of 8.
                            for (int RBInfo = 0; RBInfo <= 4; RBInfo++) {
                                if (RBInfo != 1) {
                                    switch (RBInfo) {
                                    case 0:     // 1
                                        ii_ports = 1;
                                        break;
                                    case 2:     // 2
                                        ii_ports = 4;
                                        break;
                                    case 3:     // 3
                                        ii_ports = 8;
                                        break;
                                    case 4:     // 4
                                        ii_ports = 12;
                                        break;
                                    }
                                    // Each pass filters a fresh view by one RBInfo value; the
                                    // table itself is not changed.
                                    DataView dl_rbCon = new DataView(pdt_RbConnect);
                                    dl_rbCon.RowFilter = string.Format("RBInfo = {0}", RBInfo);
                                    if (dl_rbCon.Count > 0) {
                                        //ペア台数
                                        pi_Ttl_RbPortNos = pi_Ttl_RbPortNos + dl_rbCon.Count * ii_ports;
                                    }
                                }
                            }
                        }
                        //●REFNETヘッダ追加案件100309->○
                        if (pi_Ttl_RbPortNos > pi_Max_RbPrtNos) {
                            bOK = false;
                        }
                    }
                }
            }
            return bOK;
        }
        /// <summary>
        /// ブランド別ヘッダーイメージ種類を返す
        /// </summary>
        /// <param name="pi_Brand">ブランド</param>
        /// <returns>イメージ種類</returns>
        public int get_BrandHeader_ImageKind(int pi_Brand) {
            XMLFileAccess objXMLca = new XMLFileAccess();
            // Returns -1 when the configuration has no row for this brand.
            int ri_ImgKnd = -1;
            DataTable dt_ImgKnd = objXMLca.ReadXML_HeaderImageConfig();
            if (dt_ImgKnd.Rows.Count > 0) {
                DataRow[] drBrd = dt_ImgKnd.Select(string.Format("Brand = {0}", pi_Brand));
                if (drBrd.Length > 0) {
                    ri_ImgKnd = Commons.STC_GLB.Cnvrt_int(0, drBrd[0]["ImageKind"].ToString());
                }
            }
            return ri_ImgKnd;
        }
        /// <summary>
        /// ブランド別ヘッダーに使用されるイメージの種類をXMLに保存する
        /// </summary>
        /// <param name="pi_Brand">ブランド</param>
        /// <param name="pi_Kind">ヘッダーイメージ種類</param>
        public void set_HeaderImageKind(int pi_Brand, int pi_Kind) {
            XMLFileAccess objXMLca = new XMLFileAccess();
            bool brd_non = false;
            DataTable dt_ImgBrd = objXMLca.ReadXML_HeaderImageConfig();
            // An existing brand row is updated in place; an empty configuration or a missing brand
            // row gets a new row.
            if (dt_ImgBrd.Rows.Count > 0) {
                DataRow[] drBrd = dt_ImgBrd.Select(string.Format("Brand = {0}", pi_Brand));
                if (drBrd.Length > 0) {
                    drBrd[0]["ImageKind"] = pi_Kind;
                } else {
                    brd_non = true;
                }
            } else {
                brd_non = true;
            }
            if (brd_non) {
                DataRow drBrand = dt_ImgBrd.NewRow();
                drBrand["Brand"] = pi_Brand;
                drBrand["ImageKind"] = pi_Kind;
                dt_ImgBrd.Rows.Add(drBrand);
            }
            // The whole table, including rows for other brands, is written back to the XML file.
            objXMLca.Make_HeaderImageConfigXML(dt_ImgBrd);
            return;
        }
        /// <summary>
        /// ブランドイメージをヘッダファイルにコピー
        /// </summary>
        public void Copy_BrandImage2HeaderFile() {
            // Brand 1 takes the _HdrGeneral_Rtf file and any other brand _HdrPelvitia_Rtf. The
            // brand file must exist because File.Copy is called without a check.
            int iBrand = Commons.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            string Brndfname = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrPelvitia_Rtf });
            if (iBrand == 1) {
                Brndfname = Utils.PathCombine(new string[] { Application.StartupPath, Utils._HdrGeneral_Rtf });
            }
            string ps_OrgFileName = Utils.PathCombine(new string[] { Application.StartupPath, Utils._Header_Rtf });
            File.Copy(Brndfname, ps_OrgFileName, true);
            // Must come after the copy, so the blank header can replace the brand header written
            // just above.
            Set_Empty_HeaderFile();
            return;

        }
        /// <summary>
        /// 空白のヘッダファイルをHeader.Rtfとして保存し直す
        /// </summary>
        public void Set_Empty_HeaderFile() {
            int ir_Brand = Commons.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // Only brand 0 with header image kind 1 is a candidate for the blank header.
            if (ir_Brand == 0) {
                if (this.get_BrandHeader_ImageKind(ir_Brand) == 1) {
                    //DataAccessクラス取得
                    DataAccess_Class objDtb = new DataAccess_Class();
                    // When the district and zone show no logo annotation, Header.Rtf is
                    // overwritten with the blank header file.
                    if (!objDtb.Does_Disp_LogoAnnotation(Utils._dtPrefernce.Rows[0]["District"].ToString(), Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString())) {
                        string ws_appPath = Application.StartupPath;
                        string ws_HeaderRtf = Utils.PathCombine(new string[] { ws_appPath, Utils._Header_Rtf });
                        File.Copy(Utils.PathCombine(new string[] { ws_appPath, Utils._HeaderBlank_Rtf }), ws_HeaderRtf, true);
                    }
                }
            }
        }

        /// <summary>
        /// 指定室外機に接続している室内機が設定されているか
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <returns></returns>
        public bool Has_IndoorUnit(int pi_Outdr_Index) {
            bool bhas = false;
            // The index is put into the filter without quotes; true means at least one indoor row
            // refers to this outdoor index.
            DataRow[] drIndRow = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            if (drIndRow.Length > 0) {
                bhas = true;
            }
            return bhas;
        }
        /// <summary>
        /// Obsolete　Ver7.6.3.0 2018.12.12
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        /// <returns></returns>
        public int What_OutdoorSP_Condition_Old(DataRow pdtRowOutdoor) {
            DataAccess_Class objdb = new DataAccess_Class();
            UnitConversion uc = new UnitConversion();
            // -1 means the outdoor type is not Slim_PIk. Otherwise 0 is the default, 1 means the
            // indoor-kit pipe length is too long, 2 the height difference at position 0, and 3 the
            // height difference at position 2 when a pressure sensor kit is needed. The first
            // condition found wins.
            int iSlimP = -1;
            if (objdb.Get_V3TypeFlag(pdtRowOutdoor["Outdr_Type"].ToString()) == (int)VRF_Stnd.Outdoor_Type.Slim_PIk) {
                iSlimP = 0;
                int ii_inFlg = Commons.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["PipeInFlg"].ToString());
                DataTable dt_PpLnth = Commons.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(12);
                if (dt_PpLnth.Rows.Count > 0) {
                    //Ver5.2.0.1 屋内化キットの場合は、S/Pを付けない
                    if (ii_inFlg == 1) {
                        double xlm = Commons.STC_GLB.Cnvrt_Double(dt_PpLnth.Rows[0]["Length1"].ToString());
                        double id_PPlng = Commons.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString());
                        if (id_PPlng > xlm) {
                            iSlimP = 1;
                        }
                    }
                }

                int ix_OutPosion = Commons.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["Position"].ToString());
                double rd_z = Commons.STC_GLB.Cnvrt_Double(pdtRowOutdoor["HeightDiff"].ToString());
                // Checked only when nothing matched yet and Position is 0: HeightDiff against
                // Length1 of condition table 13.
                if (iSlimP == 0 && ix_OutPosion == 0) {
                    dt_PpLnth = Commons.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(13);
                    if (dt_PpLnth.Rows.Count > 0) {
                        double xlm = Commons.STC_GLB.Cnvrt_Double(dt_PpLnth.Rows[0]["Length1"].ToString());
                        if (rd_z > xlm) {
                            iSlimP = 2;
                        }
                    }

                }

                //Ver7.6.3.0 2018.12.12　Ver7.6.2.0までは、配管考慮されたS/P高さ制約がボトムアップ上側の場合の限度値で上下配管を考慮していなかった
                if (iSlimP == 0 && objdb.IsNecessary_PressSensorKit(pdtRowOutdoor)) {
                    dt_PpLnth = Commons.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(14);
                    if (dt_PpLnth.Rows.Count > 0) {
                        double xlm = Commons.STC_GLB.Cnvrt_Double(dt_PpLnth.Rows[0]["Length1"].ToString());
                        if (ix_OutPosion == 2 && rd_z > xlm) {
                            //また、屋外暗示功能キットの場合もＳ／Ｐは不要。最上段の場合のみ注意を表示
                            iSlimP = 3;
                        }
                    }
                }
            }
            return iSlimP;
        }
        /// <summary>
        /// SNAP室外機のSP条件
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        /// <param name="pd_PPLngth_Outr2SP">配管長</param>
        /// <returns></returns>
        public int What_OutdoorSP_Condition(DataRow pdtRowOutdoor, double pd_PPLngth_Outr2SP) {
            DataAccess_Class objdb = new DataAccess_Class();
            UnitConversion uc = new UnitConversion();
            // -1 when the outdoor type is not Slim_PIk; otherwise the result combines the indoor
            // S/P check and the BK check, each of which counts when it returns 1.
            int iSlimP = -1;
            if (objdb.Get_V3TypeFlag(pdtRowOutdoor["Outdr_Type"].ToString()) == (int)VRF_Stnd.Outdoor_Type.Slim_PIk) {
                iSlimP = 0;
                int iIndoor = Indoor_SP_Condition(pdtRowOutdoor, pd_PPLngth_Outr2SP);
                int iBukk = Outdoor_BK_Condition(pdtRowOutdoor);
                // Both checks give 3, the indoor check alone gives 1, and the BK check alone gives
                // 2, which the next step turns into 1. Neither gives 0.
                if (iIndoor == 1 && iBukk == 1) {
                    iSlimP = 3;
                } else if (iIndoor == 1 && iBukk != 1) {
                    iSlimP = 1;
                } else if (iIndoor != 1 && iBukk == 1) {
                    iSlimP = 2;
                }
                // Code 2 is merged into 1, so callers only ever see -1, 0, 1 or 3.
                if (iSlimP == 2) {
                    iSlimP = 1;
                }
            }
            return iSlimP;
        }

    }
}
