/*
 * Provides shared helpers for the VRF design data held in DataTables: validation checks that
 * return a numeric code (0 when the check passes), counts of branch kinds and of real indoor
 * units, factories for working-table layouts, preference-driven settings for future units and the
 * backup timer, and power-line defaults that switch columns on the user's voltage setting. The
 * Update_* methods replace one outdoor unit's rows in the shared Utils._dstOutdoor tables (indexes
 * 1 to 5) and in Utils._dtIndrPipeDX by first removing that unit's rows and then appending the
 * edited ones. Preferences come from row 0 of Utils._dtPrefernce and voltage from row 0 of
 * Utils._dtUserDefault, so both tables must hold a row before those methods run.
 * Add_IndoorIndex2RcGr and Add_IndoorIndex2DxPP fill the INDR_Index column that Update_RmConGr and
 * Update_DxPPLength later read, so they must be called first.
 */
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using NewVRF.ClsSTC_GLB;
using System.IO;
using System.Data;
using static NewVRF.ClsSTC_GLB.STC_GLB;
using Ionic.Zip;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Linq;
namespace NewVRF.Modure
{
    //<summary>
    //共通処理
    //</summary>
    public partial class CommonModule
    {
        #region Check ****************************

        /// <summary>
        /// Returns 604 when cooling-type model codes make up more than 50 percent of the total
        /// (rounded to one decimal), and 0 otherwise. The sums that exclude future units are tested
        /// first, and the sums over all units are tested only if that first test passes. Example:
        /// cooling 60 of total 100 gives 60.0, which exceeds 50, so the result is 604; exactly 50.0
        /// passes.
        /// </summary>
        public int Check_CoolingOnly_Percent(DataTable pdt_Indoor)
        {
            int chkRes = 0;

            double total_P2 = Sum_TotalModelCD_ExcFuture(pdt_Indoor);           //TP
            if (Utils.RoundNumber(Sum_CoolingModelCD_ExcFuture(pdt_Indoor) / total_P2 * 100, 1) > 50)
                chkRes = 604;

            else
            {
                // The same total variable is reused for the second ratio, so the first total plays
                // no part once this branch is reached.
                total_P2 = Sum_TotalModelCD(pdt_Indoor);           //TP
                if (Utils.RoundNumber(Sum_CoolingModelCD(pdt_Indoor) / total_P2 * 100, 1) > 50)
                    chkRes = 604;
            }

            return chkRes;
        }
        /// <summary>
        /// Starts from the failure code 1086 and clears it to 0 only when the RB row for this order
        /// exists with RBInfo 0 (single branch) and the row at the next order either does not exist
        /// or has an RBInfo other than -1. pdt_RbConnect must have a three-column primary key
        /// (outdoor index, series, order), because Rows.Find throws on a table without a primary
        /// key.
        /// </summary>
        public int Check_Cnnect_RbSingle_Only(DataTable pdt_RbConnect, string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        {
            int ret = 1086;                       //戻り値

            DataRow	tmpRow;                         //行オブジェクト

            tmpRow = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, pi_CnectOrder });
            if (tmpRow!=null)
            {
                //0=Single branch
                if(STC_GLB.Cnvrt_int(0, tmpRow["RBInfo"].ToString())==0)
                {
                    // Looks up the next connection order, order + 1. When no such row exists, as
                    // at the last position, the check also passes.
                    tmpRow = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, pi_CnectOrder + 1 });
                    if (tmpRow != null)
                    {
                        if (STC_GLB.Cnvrt_int(0, tmpRow["RBInfo"].ToString()) != -1)
                            ret = 0;
                    }
                    else
                        ret = 0;
                }
            }
            return ret;                       //戻り値
        }
        /// <summary>
        /// Finds the header row at the given order, takes its DanInfo as the pipe number, and scans
        /// every header row (HdrInfo &gt; 0) on that pipe for the same outdoor unit. Returns 616
        /// when the given order is the highest order on the pipe, otherwise 617 when at most three
        /// of those rows are not cooling (RBInfo other than 1), otherwise 0. It also returns 0 when
        /// no header row matches. Example: orders 3, 5 and 7 on pipe 2 with RBInfo 0, 2 and 1;
        /// asking about 7 gives 616, and asking about 5 gives 617 because two rows count as multi.
        /// </summary>
        public int CanBeChangeCoolingOnlyRb_Header(DataTable pdt_Connect, DataTable pdt_RbConnect, string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        {
            int ret = 0;                       //戻り値
        string	wz_RowsFltr;                        //行フィルター

            DataRow[] tmpRows;                      //接続情報テーブル行オブジェクト
            int cntMulti;                    
            int cnt;
            int pipeNo;
            int hrUnitNos;
            int maxOrderNo;

            // The outdoor index is placed into the filter without quotes, so it must be numeric
            // text or the Select expression will not parse.
            wz_RowsFltr = $"Outdr_Index = {ps_Outdr_Index} And CnectOrder = {pi_CnectOrder} And HdrInfo > 0";
            tmpRows = pdt_Connect.Select(wz_RowsFltr);                    //接続情報テーブル行オブジェクトの取得
            if (tmpRows.Length > 0)
            {
                pipeNo = STC_GLB.Cnvrt_int(0, tmpRows[0]["DanInfo"].ToString());

                // The running maximum is seeded with the DanInfo value, not with zero, so an order
                // counts as the maximum only if it is at least that value.
                maxOrderNo = pipeNo;
                hrUnitNos = 0;
                cntMulti = 0;
                wz_RowsFltr = $"Outdr_Index = {ps_Outdr_Index} And DanInfo = {pipeNo} And HdrInfo > 0";
                tmpRows = pdt_Connect.Select(wz_RowsFltr);									//接続情報テーブル行オブジェクトの取得
                for (cnt = 0; cnt < tmpRows.Length; cnt++)
                {
                    int ordNo;
                    
                    ordNo = STC_GLB.Cnvrt_int(0, tmpRows[cnt]["CnectOrder"].ToString());

                    if (maxOrderNo < ordNo)
                        maxOrderNo = ordNo;

                    // What_RbInfo returns 0 for a missing RB row, so an order with no RB row is
                    // counted on the multi side.
                    if (What_RbInfo(pdt_RbConnect, ps_Outdr_Index, ps_Series, ordNo) == 1)
                        hrUnitNos++;
                    else
                        cntMulti++;
                }
                // 616 is tested first, so a request for the highest order never yields 617,
                // whatever the multi count is.
                if (pi_CnectOrder == maxOrderNo)
                    ret = 616;
                else if (cntMulti <= 3)
                    ret = 617;

            }

            return ret;                       //戻り値
        }
        /// <summary>
        /// Reads RBInfo for the (outdoor index, series, order) key through the primary key of
        /// pdt_RbConnect. A missing row yields 0, which callers cannot tell apart from a real
        /// single-branch value.
        /// </summary>
        private int What_RbInfo(DataTable pdt_RbConnect, string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        {
            int rbInfo = 0;

            DataRow tmpRow;

            tmpRow = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, pi_CnectOrder });
            if (tmpRow != null)
            {
                rbInfo = STC_GLB.Cnvrt_int(0, tmpRow["RBInfo"].ToString());
            }

            return rbInfo;
        }
        /// <summary>
        /// Classifies every RB row by RBInfo: 0 feeds the return value (single branch), 1 feeds
        /// pi_cooling, 2 feeds pi_multi, and any other value, -1 included, feeds pi_invalid. A
        /// row's future status comes from the first indoor row with the same CnectOrder, or 0 when
        /// there is none. Future cooling rows are not counted, while heat-recovery rows count
        /// either way. Example: RBInfo 0, 1, 2, -1 with none of them future returns 1, with cooling
        /// 1, multi 1 and invalid 1.
        /// </summary>
        public int Count_each_RbNos(DataTable pdt_Indoor, DataTable pdt_RbConnect, out int pi_cooling, out int pi_multi, out int pi_invalid)
        {
            int countRb = 0;
            int rbInfo;
            int futureflg;
            int selOrdNo;

            pi_cooling = 0;
            pi_multi = 0;
            pi_invalid = 0;
            // A null or empty RB table returns 0 with all three out counters already set to 0.
            if (pdt_RbConnect == null)
                return countRb;
            if (pdt_RbConnect.Rows.Count == 0)
                return countRb;

            for (int cntr = 0; cntr < pdt_RbConnect.Rows.Count; cntr++)
            {
                futureflg = 0;
                selOrdNo = STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[cntr]["CnectOrder"].ToString());
                // The indoor lookup filters on CnectOrder only, so it does not separate outdoor
                // units or series within pdt_Indoor.
                var tmpRows = pdt_Indoor.Select($"CnectOrder = {selOrdNo}");
                if (tmpRows.Length > 0) {
                    futureflg =STC_GLB.Cnvrt_int(0, tmpRows[0]["FutureFlag"].ToString());
                }
                rbInfo =STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[cntr]["RBInfo"].ToString());
                switch (rbInfo)
                {
                    case 0:   //single branch
                        if (futureflg == 0) {
                            countRb++;
                        } else {
                            // A future single branch counts only when the physically next row in
                            // the table has RBInfo -1. This relies on the table's row order, not
                            // on CnectOrder + 1, and a future single branch in the last row is
                            // never counted.
                            if (cntr + 1 < pdt_RbConnect.Rows.Count)
                            {
                                rbInfo =STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[cntr+1]["RBInfo"].ToString());
                                if (rbInfo == -1)
                                {
                                    countRb++;
                                }
                            }
                        }
                        break;
                    case 1:			//cooling
                        if (futureflg == 0)
                        {
                            pi_cooling++;
                        }
                        break;
                    case 2:			//heat recovery
                        pi_multi++;
                        break;
                    default:					//invalid
                        pi_invalid++;
                        break;
                }
            }

            return countRb;
        }

        //<summary>
        //冷房ヘッダ―ユニット変更
        //</summary>
        public void Change_RBInfo_CoolingOnly(int pi_IndrIdx, int pi_RBInfo)
        {
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                string whereClause;
                DataRow[] tmpRows;

                int ouIdx;
                int cnectOrdNo;

                whereClause = $"INDR_Index = {pi_IndrIdx}";
                tmpRows = Utils._dstIndoor.Tables[0].Select(whereClause);									//接続情報テーブル行オブジェクトの取得
                if (tmpRows.Length > 0 )
                {
                    ouIdx = STC_GLB.Cnvrt_int(0, tmpRows[0]["Outdr_Index"].ToString());
                    cnectOrdNo = STC_GLB.Cnvrt_int(0, tmpRows[0]["CnectOrder"].ToString());

                    whereClause = $"Outdr_Index = {ouIdx} And CnectOrder = {cnectOrdNo}";								
                    DataRow[] worktmpRows = Utils._dstOutdoor.Tables[5].Select(whereClause);//ブランチインフォのテーブル行オブジェクトの取得
                    if (worktmpRows.Length > 0)
                    {
                        int rbInfo =STC_GLB.Cnvrt_int(0, worktmpRows[0]["RBInfo"].ToString());
                        if (rbInfo == 0 || rbInfo == 1)
                        {
                            worktmpRows[0]["RBInfo"] = pi_RBInfo;
                        } 
                    }

                }

            }


        }
 

        //<summary>
        //リアルユニットの計算
        //</summary>
        public int Real_IndoorUnit(DataTable pdt_Indoor, out double pd_RefTC)
        {

            int ret = 0;

            pd_RefTC = 0;

            foreach (DataRow pdr in pdt_Indoor.Rows)
            {

                if (STC_GLB.Cnvrt_int(0, pdr["FutureFlag"].ToString()) == 0)
                {
                    ret++;
                    // RefTC計算
                    double dRer_TC =STC_GLB.Cnvrt_Double(pdr["Rer_TC"].ToString());
                    if (Is_DxKit_Type(pdr["INDR_Type"].ToString()))
                    {
                        dRer_TC =STC_GLB.Cnvrt_Double(pdr["Req_TC"].ToString());
                    }
                    pd_RefTC += dRer_TC;
                }

            }

            return ret;

        }

        /// <summary>
        /// Reports true as soon as any row has FutureFlag exactly 1. Other non-zero flags are not
        /// reported as future here, although Real_IndoorUnit leaves them out of its count.
        /// </summary>
        public bool IsInclude_FutureUnit(DataTable pdt_Indoors)
        {
            bool chkRes = false;

            foreach (DataRow pdr in pdt_Indoors.Rows)
            {
                
                if (STC_GLB.Cnvrt_int(0, pdr["FutureFlag"].ToString()) == 1)
                {
                    chkRes = true;
                    break;
                }
                
            }

            return chkRes;

        }

        /// <summary>
        /// Same test as the DataTable overload, but it walks the view, so the view's row filter
        /// decides which rows are checked.
        /// </summary>
        public bool IsInclude_FutureUnit(DataView pdtVew_Indoors)
        {
            bool chkRes = false;

            foreach (DataRowView pdr in pdtVew_Indoors)
            {
                
                if (STC_GLB.Cnvrt_int(0, pdr["FutureFlag"].ToString()) == 1)
                {
                    chkRes = true;
                    break;
                }
                
            }

            return chkRes;

        }
        /// <summary>
        /// Checks the listed indoor indexes against pdt_Indoors by its (index, series) primary key
        /// using the current Utils._Series. The loop starts at element 1, so element 0 is never
        /// checked. Convert.ToInt32 throws on text that is not an integer.
        /// </summary>
        public bool IsInclude_FutureUnit(List<string> ps_ConnectList, DataTable pdt_Indoors)
        {
            bool include_flg = false;

            for (int i = 1; i < ps_ConnectList.Count; ++i)
            {

                DataRow dr = pdt_Indoors.Rows.Find(new object[] { System.Convert.ToInt32(ps_ConnectList[i]), Utils._Series });
                if (dr != null)
                {
                    int foot_flg =STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString());
                    if (foot_flg == 1)
                    {
                        include_flg = true;
                        break;
                    }
                }

            }
            return include_flg;

        }

        /// <summary>
        /// Always returns a three-element array. The entries stay null unless pi_FutureFlag is 1
        /// and the indoor-type lookup for the fixed model code returns a row; then slot i-1 holds
        /// the small picture named in column Pict{i}_FileName.
        /// </summary>
        public Image[] Get_FutureUnit_Image(int pi_FutureFlag)
        {
            Image[] reText = new Image[3] { null, null, null };
            if (pi_FutureFlag == 1)
            {
                int model_cd = 30010;
                DataTable dt_comIdoor = STC_GLB.mgo_Dba.Get_M_IndrType(Utils._Series, model_cd);

                if (dt_comIdoor.Rows.Count > 0)
                {
                    for (int i = 1; i <= 3; ++i)
                    {
                        string img_no = "Pict" + i.ToString() + "_FileName";
                        reText[i - 1] = get_IndoorSmallPictureImage(dt_comIdoor.Rows[0][img_no].ToString());
                    }
                }
            }

            return reText;
        }
        /// <summary>
        /// バックアップファイルの存在確認
        /// </summary>
        /// <returns></returns>
        public Boolean Exist_BackUpFile()
        {
            Boolean chk = false;

            // The file name Utils._BackUpFile is joined to the backup folder path, so the check
            // fails when either part is wrong, not only when the file is missing.
            if (System.IO.File.Exists(Path.Combine(Utils.getBackupFolderPath(), Utils._BackUpFile)))
            {
                chk = true;
            }

            return chk;
        }
        /// <summary>
        /// Builds an empty working layout with no primary key, so duplicate INDR_Index rows are
        /// allowed and Rows.Find cannot be used on it.
        /// </summary>
        public DataTable Make_SupplyRb4Indoors()
        {
            DataTable wk_dtSB = new DataTable()
            {
                Columns =
                {
                    { "INDR_Index",                 typeof (int)    },
                    { "INDR_ModelCD",               typeof (double) },
                    { "CHFlag",                     typeof (int)    },
                    { "FutureFlag",                 typeof (int)    },
                    { "Supply",                     typeof (int)    },
                },
            };

            return wk_dtSB;
        }

        /// <summary>
        /// Empty layout for indoor units assigned to nozzles; like the supply layout, it has no key
        /// and no rows.
        /// </summary>
        public DataTable Make_AssignedRb4Indoors()
        {
            DataTable wk_dtSB = new DataTable()
            {
                Columns =
                {
                    { "NozzleNbr",                  typeof (int)    },
                    { "NzExtention",                typeof (int)    },
                    { "INDR_ModelCD",               typeof (double) },
                    { "INDR_Index",                 typeof (int)    },
                    { "FutureFlag",                 typeof (int)    },

                },
            };

            return wk_dtSB;
        }

        /// <summary>
        /// Fills four nozzle rows numbered 0 to 3, all with priority 0, for callers to raise later.
        /// </summary>
        public DataTable Make_NozzlePriority()
        {
            DataTable wk_dtSB = new DataTable();
            wk_dtSB.Columns.Add("NozzleNbr", typeof(int));
            wk_dtSB.Columns.Add("Priority", typeof(int));

            for (int i = 0; i < 4; i++)
            {

                DataRow nzlDr = wk_dtSB.NewRow();

                nzlDr["NozzleNbr"] = i;
                nzlDr["Priority"] = 0;
                wk_dtSB.Rows.Add(nzlDr);
            }

            return wk_dtSB;
        }


        /// <summary>
        /// The composite key on (Cnect_Index, Dan) lets callers use Rows.Find with two values, and
        /// adding a pair that already exists throws a ConstraintException.
        /// </summary>
        public DataTable Make_PipeAvailable_Table()
        {
            DataTable wk_dt = new DataTable();
            wk_dt.Columns.Add("Cnect_Index", typeof(int));
            wk_dt.Columns.Add("Dan", typeof(int));

            DataColumn[] columns = new DataColumn[2];
            columns[0] = wk_dt.Columns["Cnect_Index"];
            columns[1] = wk_dt.Columns["Dan"];
            wk_dt.PrimaryKey = columns;

            return wk_dt;
        }
        /// <summary>
        /// Future設定確認
        /// </summary>
        /// <param name="wb_ReportVRF"></param>
        /// <returns></returns>
        public Boolean Preference_Future(Boolean wb_ReportVRF)
        {
            Boolean wb_UseFuture = true;
            if (wb_ReportVRF)
            {
                if (STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString()) == 1)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Report"].ToString()) == 0)
                    {
                        wb_UseFuture = false;
                    }
                }
                else
                {
                    wb_UseFuture = false;
                }
            }
            return wb_UseFuture;
        }

        /// <summary>
        /// Stops and disables the timer first, so a setting of 0 or out of range leaves auto-backup
        /// off. A valid positive AutoBackup index returns the interval stored at that index of
        /// Utils._BkupIntrval and restarts the timer with a fixed one-minute tick. The returned
        /// value is not applied to the timer, so the caller has to keep it to know when a backup is
        /// due. Example: AutoBackup 2 with a four-entry array returns _BkupIntrval[2] and ticks
        /// every 60000 ms.
        /// </summary>
        public int setting_TimerInterval(System.Windows.Forms.Timer p_timr)
        {
            int ret = 0;
            p_timr.Stop();
            p_timr.Enabled = false;
            int tmp_Intrval =STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["AutoBackup"].ToString());
            // Indexes at or beyond the array length, and negative ones, are forced to 0 so the
            // array access below cannot go out of range.
            if (Utils._BkupIntrval.Length <= tmp_Intrval || tmp_Intrval < 0)
            {
                tmp_Intrval = 0;        // Defult OFF
            }
            if (tmp_Intrval > 0)
            {
                ret = Utils._BkupIntrval[tmp_Intrval];
                p_timr.Interval = 1000 * 60;
                p_timr.Enabled = true;
                p_timr.Start();
            }

            return ret;
        }

        /// <summary>
        /// リアルユニット数を決める基になるテーブル作り
        /// </summary>
        /// <returns></returns>
        private DataTable make_RealIndrTbl(int pi_PrtNos)
        {
            DataTable dt_ret = new DataTable()
            {
                Columns =
                {
                    { "RealCapa1",                  typeof (double) },
                    { "RealCapa2",                  typeof (double) },
                    { "RealCapa3",                  typeof (double) },
                },
            };
            if (pi_PrtNos == 4)
            {
                dt_ret.Columns.Add("RealCapa4", typeof(double));
                DataColumn[] columns = new DataColumn[4];
                columns[0] = dt_ret.Columns["RealCapa1"];
                columns[1] = dt_ret.Columns["RealCapa2"];
                columns[2] = dt_ret.Columns["RealCapa3"];
                columns[3] = dt_ret.Columns["RealCapa4"];
                dt_ret.PrimaryKey = columns;
            }
            else
            {
                DataColumn[] columns = new DataColumn[3];
                columns[0] = dt_ret.Columns["RealCapa1"];
                columns[1] = dt_ret.Columns["RealCapa2"];
                columns[2] = dt_ret.Columns["RealCapa3"];
                dt_ret.PrimaryKey = columns;
            }

            return dt_ret;

        }

        /// <summary>
        ///リアルユニット判定作り
        /// </summary>
        /// <param name="pdtTbl"></param>
        /// <param name="pd_RealCapa"></param>
        /// <returns></returns>
        private Boolean Check_DoneRealIndoor(ref DataTable pdtTbl, double[] pd_RealCapa)
        {
            Boolean bRet = false;
            DataRow tbl_dr = null;
            if (pd_RealCapa.Length == 4)
            {
                tbl_dr = pdtTbl.Rows.Find(new object[] { pd_RealCapa[0], pd_RealCapa[1], pd_RealCapa[2], pd_RealCapa[3]});
            }
            else
            {
                tbl_dr = pdtTbl.Rows.Find(new object[] { pd_RealCapa[0], pd_RealCapa[1], pd_RealCapa[2]});
            }

            if (tbl_dr != null)
            {
                bRet = true;
            }

            if (bRet == false)
            {
                DataRow wdr = pdtTbl.NewRow();
                for (int i = 0; i < pd_RealCapa.Length; i++)
                {
                    string col_nm = $"RealCapa{i + 1}";
                    wdr[col_nm] = pd_RealCapa[i];
                }
                pdtTbl.Rows.Add(wdr);

            }

            return bRet;
        }

        /// <summary>
        /// マルチ専用のリアルユニット数を数える
        /// </summary>
        /// <param name="pi_HrFlag"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pdt_Rb4Indoors"></param>
        /// <returns></returns>
        public int Count_MultiRb_RealIndoorNos(int pi_HrFlag, int pi_Kind, DataTable pdt_Rb4Indoors)
        {

            int unitRealcnt = 0;

            if (pi_HrFlag == 1)
            {
                for (int cnt = 0; cnt < pdt_Rb4Indoors.Rows.Count; cnt++)
                {
                    if (STC_GLB.Cnvrt_int(0, pdt_Rb4Indoors.Rows[cnt]["FutureFlag"].ToString()) == pi_Kind)
                    {
                        unitRealcnt++;
                    }
                }
            }

            return unitRealcnt;
        }
        #endregion
        #region Power
        /// <summary>
        /// 電源情報の初期値
        /// </summary>
        /// <returns></returns>
        public DataTable Copy_Userdefault_PowerLine()
        {
            DataTable ldt_PowerLine;

            ldt_PowerLine = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
            if (STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) == 2)
            {
                //230V時に変更
                for (int i = 0; i < ldt_PowerLine.Rows.Count; i++)
                {
                    ldt_PowerLine.Rows[i]["Cable_Size"] = ldt_PowerLine.Rows[i]["Cable_Size2"];
                    ldt_PowerLine.Rows[i]["MFA"] = ldt_PowerLine.Rows[i]["MFA2"];
                    ldt_PowerLine.Rows[i]["PS"] = ldt_PowerLine.Rows[i]["PS2"];
                    ldt_PowerLine.Rows[i]["MCA"] = ldt_PowerLine.Rows[i]["MCA2"];
                }
            }

            // Columns.Remove throws ArgumentException when a column is absent, so the loaded table
            // must contain all four alternate columns.
            ldt_PowerLine.Columns.Remove("Cable_Size2");
            ldt_PowerLine.Columns.Remove("MFA2");
            ldt_PowerLine.Columns.Remove("PS2");
            ldt_PowerLine.Columns.Remove("MCA2");

            return ldt_PowerLine;
        }

        /// <summary>
        /// 電源情報(合計)の初期値
        /// </summary>
        /// <returns></returns>
        public DataTable Copy_Userdefault_TtlPower()
        {
            DataTable ldt_TtlPwrLine;

            ldt_TtlPwrLine = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
            if (STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) == 2)
            {
                //230V時に変更
                for (int i = 0; i < ldt_TtlPwrLine.Rows.Count; i++)
                {
                    ldt_TtlPwrLine.Rows[i]["tp_Voltage"] = ldt_TtlPwrLine.Rows[i]["tp_Voltage2"];
                    ldt_TtlPwrLine.Rows[i]["tp_Breaker"] = ldt_TtlPwrLine.Rows[i]["tp_Breaker2"];
                    ldt_TtlPwrLine.Rows[i]["tp_MaxMCA"] = ldt_TtlPwrLine.Rows[i]["tp_MaxMCA2"];
                    ldt_TtlPwrLine.Rows[i]["tp_Current_Leakage"] = ldt_TtlPwrLine.Rows[i]["tp_Current_Leakage2"];
                    ldt_TtlPwrLine.Rows[i]["Cable_Size1"] = ldt_TtlPwrLine.Rows[i]["Cable_Size1_2"];
                    ldt_TtlPwrLine.Rows[i]["Cable_Size2"] = ldt_TtlPwrLine.Rows[i]["Cable_Size2_2"];
                }
            }

            ldt_TtlPwrLine.Columns.Remove("tp_Voltage2");
            ldt_TtlPwrLine.Columns.Remove("tp_Breaker2");
            ldt_TtlPwrLine.Columns.Remove("tp_MaxMCA2");
            ldt_TtlPwrLine.Columns.Remove("tp_Current_Leakage2");
            ldt_TtlPwrLine.Columns.Remove("Cable_Size1_2");
            ldt_TtlPwrLine.Columns.Remove("Cable_Size2_2");


            return ldt_TtlPwrLine;


        }
        //<summary>
        //電圧が変更になった場合には　各MDBファイルに対して更新処理を行う
        //</summary>
        public void Voltage_Change(int pi_prvVoltage)
        {
            int voltage;

            string[] ws_Config = STC_GLB.mgo_Dba.Get_DBConfig(4);

            if (STC_GLB.Cnvrt_int(0, ws_Config[0]) == 1)
            {
                voltage = STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString());
                if (pi_prvVoltage != voltage)
                {
                    // The current connection kind is saved before switching, so the restore at the
                    // end can return to it.
                    int kindMDB = Get_ConnectMDBKind();
                    ChangeConnectMDB(0);
                    if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(voltage) < 0)
                    {
                        MessageBox.Show("Error!! Working voltage ");
                    }
                    else
                    {
                        ChangeConnectMDB(1);
                        if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(voltage) < 0)
                        {
                            MessageBox.Show("Error!! Working voltage ");
                        }
                    }
                    ChangeConnectMDB(kindMDB);

                    //新しいプロジェクトを開いた時に再度プロジェクト用の情報作る

                    make_VacantProject_PowerData();

                    Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
                    Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
                }
            }

        }
        /// <summary>
        /// 引数で指定したプログラムの起動
        /// </summary>
        /// <param name="ws_Program"></param>
        /// <param name="ps_arg"></param>
        public void Start_Program(String ws_Program, String[] ps_arg)
        {
            String para = "";

            if (File.Exists(ws_Program))
            {
                for (int i = 0; i < ps_arg.Length; i++)
                {
                    if (ps_arg[i] != "")
                    {
                        para = para + ps_arg[i] + " ";
                    }
                }

                Process p1;
                p1 = System.Diagnostics.Process.Start(ws_Program,para);
                // WaitForExit blocks the calling thread until the started program ends, so a call
                // from the UI thread freezes the form for that time.
                p1.WaitForExit();
                p1.Close();
                p1.Dispose();
            }
        }

        //<summary>
        //カレント通貨の表示
        //</summary>
        public void Disp_Current_Currency_(Label pl_Currency, DataRow pdtRow)
        {

            if (pdtRow == null)
            {
            }

            else
            {
                int Lcid =STC_GLB.Cnvrt_int(0, pdtRow["LCID"].ToString());
                pl_Currency.Text = get_CurrencySymbol(Lcid);
            }
        }

        //<summary>
        //カレント通貨の消してを変換
        //</summary>
        public int Get_Current_Currency_No(DataRow pdtRow)
        {
            int ret = STC_GLB.Cnvrt_int(0, pdtRow["Currency_No"].ToString());
            if (ret != 12)
            { ret = 11; }
            return ret;
        }

        #endregion
        //<summary>
        //パーシャルを変換をします
        //</summary>
        public int[] Separate_ParcialFlag(String ps_PercialFlg)
        {

            //1 ビット目　冷房 OK
            //2 ビット目　暖房 OK

            int[] ret = new int[2];

            int value =STC_GLB.Cnvrt_int(0, ps_PercialFlg);
            if ((value & 1) != 0)
            {
                ret[0] = 1;
            }
            if ((value & 2) != 0)
            {
                ret[1] = 1;
            }

            return ret;

        }
        /// <summary>
        /// パーシャルの値を作る
        /// </summary>
        /// <returns></returns>
        public int BCD_ParcialFlag(string ps_Coolig, string ps_Heating)
        {

            //1 ビット目　冷房 OK
            //2 ビット目　暖房 OK

            int ret = 0;

            if (STC_GLB.Cnvrt_int(0, ps_Coolig) == 1)
            {
                ret = 1;
            }
            if (STC_GLB.Cnvrt_int(0, ps_Heating) == 1)
            {
                ret = ret + 2;
            }

            return ret;

        }

        /// <summary>
        /// Adds INDR_Index when missing and fills each pipe row from the first indoor row with the
        /// same CnectOrder. Rows with no match keep their previous value, or DBNull if the column
        /// was just added. An empty table is left untouched, without the column.
        /// </summary>
        public void Add_IndoorIndex2DxPP(ref DataTable pdt_PPDxLength, DataTable pdt_Indoor)
        {

            if (pdt_PPDxLength.Rows.Count > 0)
            {
                if (!(pdt_PPDxLength.Columns.Contains("INDR_Index")))
                {
                    pdt_PPDxLength.Columns.Add("INDR_Index", typeof(int));
                }
                for (int i = 0; i < pdt_PPDxLength.Rows.Count; i++)
                {
                    // CnectOrder is written into the filter as text, so an empty value would make
                    // the filter expression invalid.
                    DataRow[] tmpRows = pdt_Indoor.Select($"CnectOrder = {pdt_PPDxLength.Rows[i]["CnectOrder"].ToString()}");//Indoorからその位置のINDR_Indexを取得する
                    if (tmpRows.Length > 0)
                    {
                        pdt_PPDxLength.Rows[i]["INDR_Index"] =STC_GLB.Cnvrt_int(0, tmpRows[0]["INDR_Index"].ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Same mapping as Add_IndoorIndex2DxPP for remote-controller group rows. It must run
        /// before Update_RmConGr, which looks indoor units up by this INDR_Index.
        /// </summary>
        public void Add_IndoorIndex2RcGr(ref DataTable pdt_RcGr, DataTable pdt_Indoor)
        {

            if (pdt_RcGr.Rows.Count > 0)
            {
                if (!(pdt_RcGr.Columns.Contains("INDR_Index")))
                {
                    pdt_RcGr.Columns.Add("INDR_Index", typeof(int));
                }
                for (int i = 0; i < pdt_RcGr.Rows.Count; i++)
                {
                    DataRow[] tmpRows = pdt_Indoor.Select($"CnectOrder = {pdt_RcGr.Rows[i]["CnectOrder"].ToString()}");//Indoorからその位置のINDR_Indexを取得する
                    if (tmpRows.Length > 0)
                    {
                        pdt_RcGr.Rows[i]["INDR_Index"] =STC_GLB.Cnvrt_int(0, tmpRows[0]["INDR_Index"].ToString());
                    }
                }
            }

        }


        /// <summary>
        /// ConnectInfoの更新
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_ConnectInfo"></param>
        public void Update_ConnectInf(int pi_Outdr_Index, DataTable pdt_ConnectInfo)
        {
            DataRow[] tmpRows = Utils._dstOutdoor.Tables[1].Select($"Outdr_Index = {pi_Outdr_Index}");
            foreach (DataRow pdro in tmpRows)
            {
                Utils._dstOutdoor.Tables[1].Rows.Remove(pdro);
            }

            for (int i = 0; i < pdt_ConnectInfo.Rows.Count; i++)
            {
                DataRow pdro = Utils._dstOutdoor.Tables[1].NewRow();
                pdro.ItemArray = pdt_ConnectInfo.Rows[i].ItemArray;
                Utils._dstOutdoor.Tables[1].Rows.Add(pdro);
            }
        }
        /// <summary>
        /// RBConnecttの更新
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_ConnectRBInfo"></param>
        public void Update_RbConnect(int pi_Outdr_Index, DataTable pdt_ConnectRBInfo, int pi_HrFlag)
        {
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                DataRow[] tmpRows = Utils._dstOutdoor.Tables[5].Select($"Outdr_Index = {pi_Outdr_Index}");
                foreach (DataRow pdro in tmpRows)
                {
                    Utils._dstOutdoor.Tables[5].Rows.Remove(pdro);
                }
                // The old RB rows are cleared in every case, but new ones are written only for
                // heat recovery, so other systems end with no RB rows for this outdoor unit.
                if (pi_HrFlag == 1)
                {
                    for (int i = 0; i < pdt_ConnectRBInfo.Rows.Count; i++)
                    {
                        DataRow pdro = Utils._dstOutdoor.Tables[5].NewRow();
                        pdro.ItemArray = pdt_ConnectRBInfo.Rows[i].ItemArray;
                        Utils._dstOutdoor.Tables[5].Rows.Add(pdro);
                    }
                }
            }

        }
        /// <summary>
        /// Replaces this outdoor unit's rows in table 3. New rows are copied only when the unit's
        /// PipeInFlg is 1; otherwise the old rows are just removed.
        /// </summary>
        public void Update_PPLength(int pi_Outdr_Index, DataTable pdt_IndrPipe, DataRow pdtRow)
        {
            if (Utils._dstOutdoor.Tables.Count > 3)
            {
                DataRow[] tmpRows = Utils._dstOutdoor.Tables[3].Select($"Outdr_Index = {pi_Outdr_Index}");
                foreach (DataRow pdro in tmpRows)
                {
                    Utils._dstOutdoor.Tables[3].Rows.Remove(pdro);
                }
                if (STC_GLB.Cnvrt_int(0, pdtRow["PipeInFlg"].ToString()) == 1)
                {
                    for (int i = 0; i < pdt_IndrPipe.Rows.Count; i++)
                    {
                        DataRow pdro = Utils._dstOutdoor.Tables[3].NewRow();
                        pdro.ItemArray = pdt_IndrPipe.Rows[i].ItemArray;
                        Utils._dstOutdoor.Tables[3].Rows.Add(pdro);
                    }
                }
            }
        }
        /// <summary>
        /// Same clear-and-copy as Update_PPLength, applied to table 2 with the same PipeInFlg
        /// condition.
        /// </summary>
        public void Update_OutdoorPPLength(int pi_Outdr_Index, DataTable pdt_OutdoorPP, DataRow pdtRow)
        {
            if (Utils._dstOutdoor.Tables.Count > 2)
            {
                DataRow[] tmpRows = Utils._dstOutdoor.Tables[2].Select($"Outdr_Index = {pi_Outdr_Index}");
                foreach (DataRow pdro in tmpRows)
                {
                    Utils._dstOutdoor.Tables[2].Rows.Remove(pdro);
                }
                if (STC_GLB.Cnvrt_int(0, pdtRow["PipeInFlg"].ToString()) == 1)
                {
                    for (int i = 0; i < pdt_OutdoorPP.Rows.Count; i++)
                    {
                        DataRow pdro = Utils._dstOutdoor.Tables[2].NewRow();
                        pdro.ItemArray = pdt_OutdoorPP.Rows[i].ItemArray;
                        Utils._dstOutdoor.Tables[2].Rows.Add(pdro);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the DX pipe rows of this outdoor unit from pdt_PPDxLength, which needs
        /// INDR_Index filled in. A source row is dropped when its indoor unit is missing or belongs
        /// to another outdoor unit. CnectOrder comes from the indoor table, not from the source
        /// row.
        /// </summary>
        public void Update_DxPPLength(int pi_Outdr_Index, DataTable pdt_PPDxLength, DataTable pdt_Indoor)
        {
            if (Utils._dtIndrPipeDX != null)
            {
                DataRow[] tmpRows = Utils._dtIndrPipeDX.Select($"Outdr_Index = {pi_Outdr_Index}");
                foreach (DataRow pdro in tmpRows)
                {
                    Utils._dtIndrPipeDX.Rows.Remove(pdro);
                }
                for (int i = 0; i < pdt_PPDxLength.Rows.Count; i++)
                {
                    int ii_Indr_Index =STC_GLB.Cnvrt_int(0, pdt_PPDxLength.Rows[i]["INDR_Index"].ToString());
                    DataRow[] tmpRows2 = pdt_Indoor.Select($"INDR_Index = {ii_Indr_Index}");
                    if (tmpRows2.Length > 0 && STC_GLB.Cnvrt_int(0, tmpRows2[0]["Outdr_Index"].ToString()) == pi_Outdr_Index)
                    {
                        int iOrder =STC_GLB.Cnvrt_int(0, tmpRows2[0]["CnectOrder"].ToString());
                        DataRow pdro = Utils._dtIndrPipeDX.NewRow();
                        pdro["Outdr_Index"] = pi_Outdr_Index;
                        pdro["Series"] = pdt_PPDxLength.Rows[i]["Series"].ToString();
                        pdro["CnectOrder"] = iOrder;
                        pdro["Plength_1"] =STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_1"].ToString());
                        pdro["Plength_2"] =STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_2"].ToString());
                        pdro["Plength_3"] =STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_3"].ToString());
                        pdro["Plength_4"] =STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_4"].ToString());
                        Utils._dtIndrPipeDX.Rows.Add(pdro);
                    }
                }
            }
        }
        /// <summary>
        /// Marks this outdoor unit's group rows as deleted, then writes one row for each group
        /// member found in pdt_Indoor, numbering each group by its smallest CnectOrder. Example:
        /// members at orders 4 and 9 are stored with RCGrNo 4. In the ML series, CnectOrder becomes
        /// the member's rank in order, and the group number is the rank of the group's first listed
        /// member.
        /// </summary>
        public void Update_RmConGr(int pi_Outdr_Index, DataTable pdt_RcGr, DataTable pdt_Indoor)
        {
            if (Utils._dstOutdoor.Tables.Count > 4)
            {
                //一度　削除する
                foreach (DataRow row in Utils._dstOutdoor.Tables[4].Select($"Outdr_Index = {pi_Outdr_Index}").ToArray())
                {
                    // Delete marks a row as Deleted so the change can still be written back, and a
                    // row that was only added is removed at once.
                    row.Delete();
                }

                //pdt_RcGrのRCGrNoの数をListにする
                List<int> lst_RCGrNos = new List<int>();

                for (int i = 0; i < pdt_RcGr.Rows.Count; ++i)
                {
                    int gr_No =STC_GLB.Cnvrt_int(0, pdt_RcGr.Rows[i]["RCGrNo"].ToString());
                    // Rows with RCGrNo 0 or less are not written back.
                    if (gr_No > 0)
                    {
                        Add_RCGrNoList(ref lst_RCGrNos, gr_No);

                    }
                }

                foreach (int id in lst_RCGrNos)
                {
                    DataRow[] tmpRows = pdt_RcGr.Select($"RCGrNo = {id}");
                    // Returns 9999 only when no member matched an indoor row, and in that case no
                    // row is added for the group.
                    int minOrder = Get_YoungestOrder(pdt_Indoor, tmpRows);
                    Boolean first_flg = false;

                    foreach (DataRow gr_dr in tmpRows)
                    {
                        int ii_Indr_Index =STC_GLB.Cnvrt_int(0, gr_dr["INDR_Index"].ToString());

                        DataRow[] tmpRows2 = pdt_Indoor.Select($"INDR_Index = {ii_Indr_Index}");
                        if (tmpRows2.Length > 0)
                        {
                            DataRow pdro = Utils._dstOutdoor.Tables[4].NewRow();
                            pdro["Outdr_Index"] =STC_GLB.Cnvrt_int(0, gr_dr["Outdr_Index"].ToString());
                            pdro["Series"] = gr_dr["Series"].ToString();
                            pdro["CnectOrder"] =STC_GLB.Cnvrt_int(0, tmpRows2[0]["CnectOrder"].ToString());
                            if (Utils._Series == enm_Series.ML.ToString()) {
                                // Example for ML: indoor orders 2, 4 and 9 rank 1, 2 and 3, so a
                                // group listed as 4 then 9 is stored with CnectOrder 2 and 3, both
                                // under RCGrNo 2.
                                int newcnectOrder = Set_NewOrderNo(pdt_Indoor, ii_Indr_Index);
                                if (first_flg == false)
                                {
                                    first_flg = true;
                                    if (newcnectOrder != minOrder)
                                    {
                                        minOrder = newcnectOrder;
                                    }

                                }
                                pdro["CnectOrder"] = newcnectOrder;
                            }
                            pdro["RCGrNo"] = minOrder;
                            Utils._dstOutdoor.Tables[4].Rows.Add(pdro);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入力順番号の取得
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pi_INDR_Index"></param>
        /// <returns></returns>
        private int Set_NewOrderNo(DataTable pdt_Indoor,int pi_INDR_Index)
        {
            int iCnectOrder = 0;
            int iBaseOrder = 0;

            DataView dv = new DataView(pdt_Indoor);
            dv.Sort = "CnectOrder";
            foreach (DataRowView dr in dv)
            { 
                iBaseOrder += 1;
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString()) == pi_INDR_Index)
                {
                    iCnectOrder = iBaseOrder;
                    break;
                }
            }
            return iCnectOrder;
        }

        /// <summary>
        /// RCGRListを作る
        /// </summary>
        /// <param name="p_RCGrNoList"></param>
        /// <param name="pi_RCGrNo"></param>
        private void Add_RCGrNoList(ref List<int> p_RCGrNoList, int pi_RCGrNo)
        {
            Boolean chk = false;
            foreach (int id in p_RCGrNoList)
            {
                if (id == pi_RCGrNo)
                {
                    chk = true;
                    break;
                }

            }
            if (chk == false)
            {
                p_RCGrNoList.Add(pi_RCGrNo);
            }
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pdtRows"></param>
        /// <returns></returns>
        private int Get_YoungestOrder(DataTable pdt_Indoor, DataRow[] pdtRows)
        {
            // 登録順がRCGrIndexで一番小さいの値を入れる
            int iMinOrder = 9999;

            foreach (DataRow dr in pdtRows)
            {
                int ii_Indr_Index =STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());

                DataRow[] tmpRows2 = pdt_Indoor.Select($"INDR_Index = {ii_Indr_Index}");

                foreach (DataRow dr2 in tmpRows2)
                {
                    int iOrder =STC_GLB.Cnvrt_int(0, dr2["CnectOrder"].ToString());
                    if (iMinOrder > iOrder)
                    {
                        iMinOrder = iOrder;
                    }
                }
            }

            return iMinOrder;

        }
    }
}
