/*
 * Helpers that work on the shared design data in Utils._dstOutdoor and Utils._dstIndoor, the
 * database reached through STC_GLB.mgo_Dba, and XML history files in the application folder.
 * CalcNetworkInfo packs outdoor rows and network converters into groups that stay within outdoor
 * and indoor limits. The Fine Multi helpers run as a chain: make_FMDafaultBranchInfo splits indoor
 * units into branch boxes, make_FMConnectInfo turns that split into connection rows cloned from
 * _dstOutdoor.Tables[1], and Set_FMConnectInfo2dstOutdoor writes those rows back. ChangeConnectMDB
 * switches the process-wide database path, so calls made between a switch and its restore read the
 * other database. The remaining methods load pictures, resolve remote-controller types and delete
 * rows from the shared tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Resources;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// 室外機の接続台数と室内機の接続台数からRemote control network群の数を返します。
        /// </summary>
        /// <param name="pi_Kind">型</param>
        /// <param name="OutrMaxNos">Remote control networkに接続可能な最大室外機台数</param>
        /// <param name="wi_InnrMaxNos">Remote control networkに接続可能な最大室内機台数</param>
        /// <returns></returns>
        public List<int[]> CalcNetworkInfo(int pi_Kind, string ps_Series, int OutrMaxNos, int wi_InnrMaxNos)
        {
            // count1 and count2 are the outdoor and indoor totals of the group being filled; each
            // closed group is stored in outList as a two-element array {outdoor, indoor}.
            int count1 = 0;
            int count2 = 0;
            bool outdoorFull = false;
            bool indoorFull = false;
            List<int[]> outList = new List<int[]>();

            // Rows are grouped in the order this table returns them, so that order decides where
            // one group ends and the next begins.
            DataTable dt = STC_GLB.mgo_Dba.Get_ConnectedOutdrData(ps_Series);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int cOutrNos = 1;
                // For kind 0 a row weighs as many outdoor units as Get_OutdoorCombineName returns
                // rows for its model; for any other kind each row weighs one.
                if (pi_Kind == 0)
                {
                    string outdrModel = dt.Rows[i]["Outdr_Model"].ToString();
                    cOutrNos = STC_GLB.mgo_Dba.Get_OutdoorCombineName(outdrModel).Rows.Count;
                }
                string outdrIndex = dt.Rows[i]["Outdr_Index"].ToString();
                int cInnrNos = STC_GLB.mgo_Dba.get_AllIndoorNos(ps_Series, outdrIndex);
                // A limit counts as exceeded only when adding this row would pass it, so a group
                // may reach the maximum exactly. Example with OutrMaxNos 3 and rows weighing 2 and
                // 2: the first row gives count1 = 2, and for the second 2 + 2 = 4 > 3, so {2,
                // indoor} is stored.
                if (count1 + cOutrNos > OutrMaxNos)
                {
                    outdoorFull = true;
                }
                if (count2 + cInnrNos > wi_InnrMaxNos)
                {
                    indoorFull = true;
                }
                // Either limit alone closes the group. If the very first row exceeds a limit by
                // itself, a {0, 0} pair is stored before that row's group.
                if (outdoorFull | indoorFull)
                {
                    int[] item = { count1, count2 };
                    outList.Add(item);
                    outdoorFull = false;
                    indoorFull = false;
                    // The new group starts out holding the current row, so continue skips the
                    // accumulation below, which would otherwise count the row twice.
                    count1 = cOutrNos;
                    count2 = cInnrNos;
                    continue;
                }
                //outdoorFull空型台数に余裕がある、indoorFull室内機接続台数に余裕がある
                count1 = count1 + cOutrNos;
                count2 = count2 + cInnrNos;
            }
            // Each converter or adapter then takes one outdoor slot and no indoor slot, and these
            // are appended after all outdoor rows.
            int pi_NetworkCnv_Nos = Get_NetworkConverterNos();
            outdoorFull = false;
            for (int i = 0; i < pi_NetworkCnv_Nos; i++)
            {
                // Example with OutrMaxNos 50 and count1 already 50: the group {50, count2} is
                // stored and a new one starts as {1, 0}, holding this converter.
                if (count1 + 1 > OutrMaxNos) { outdoorFull = true; }
                if (outdoorFull)
                {
                    int[] item = { count1, count2 };
                    outList.Add(item);
                    outdoorFull = false;
                    count1 = 1;
                    count2 = 0;
                    continue;
                }
                count1++;
            }
            // The last group is stored only when it is not empty; with no outdoor rows and no
            // converters the returned list is empty.
            if (count1 > 0 | count2 > 0)
            {
                int[] item = { count1, count2 };
                outList.Add(item);
            }
            return outList;
        }
        /// <summary>
        /// M-NET ConverterとLAN・RS-485変換アダプターの数を取得します。
        /// </summary>
        /// <returns></returns>
        public int Get_NetworkConverterNos()
        {
            int OptionNos1 = 0;
            int OptionNos2 = 0;
            int count = 0;
            // The current database kind is saved because ChangeConnectMDB(0) changes the shared
            // connection path that every other caller also uses.
            int originalConnectMDBKind = Get_ConnectMDBKind();

            ChangeConnectMDB(0);    //旧モデルを接続
            // Two passes, for ML and SN, both read from the kind 0 database; the result is the sum
            // of both kinds of controller over both series.
            for (int i = 0; i < 2; i++)
            {
                string series = enm_Series.ML.ToString();
                if (i == 1)
                {
                    series = enm_Series.SN.ToString();
                }
                OptionNos1 = STC_GLB.mgo_Dba.get_ControlerNos((int)enm_MaterialKind.RC_MNET_CONVERTERTOTALC, series);
                OptionNos2 = STC_GLB.mgo_Dba.get_ControlerNos((int)enm_MaterialKind.RC_LAN_ADAPTER, series);
                count += OptionNos1 + OptionNos2;
            }
            // Restores the database that was connected before the call, so callers keep the
            // connection they had.
            ChangeConnectMDB(originalConnectMDBKind);
            return count;
        }
        /// <summary>
        /// ローカル履歴ファイルから履歴番号を取得します。
        /// </summary>
        /// <returns></returns>
        public int Read_LocalHistoryData()
        {
            int pi_Hist_No = 0;

            // The file sits in the application startup folder; if it is missing, 0 is returned.
            string fullName = Path.Combine(Application.StartupPath, Utils._LocalHistoryXML);

            if (File.Exists(fullName))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fullName);
                // Only the first row of the first table is read, and an empty file also yields 0.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    pi_Hist_No = STC_GLB.Cnvrt_int(0, ds.Tables[0].Rows[0]["Hist_No"].ToString());
                }
            }

            return pi_Hist_No;
        }
        /// <summary>
        /// pi_Hist_No(-1の場合)最新で実績ありの過去入力日時を更新する(0以上)場合は入力時、更新日時を返す
        /// </summary>
        /// <param name="pi_Hist_No"></param>
        /// <returns></returns>
        public string Read_LatestDateFromHistoryXML(ref int pi_Hist_No)
        {
            // Returns the empty string when the file is missing, has no tables, has no matching
            // row, or fails to read. In those cases pi_Hist_No keeps the value passed in.
            string Updt = "";

            string fullName = Path.Combine(Application.StartupPath, Utils._HistoryXML);

            if (File.Exists(fullName))
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(fullName);
                    if (ds.Tables.Count > 0)
                    {
                        // The copy gets Hist_No as primary key so Rows.Find can look a number up.
                        // Duplicate Hist_No values make setting the key throw, which lands in the
                        // catch below.
                        DataTable dt = ds.Tables[0].Copy();
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["Hist_No"] };
                        //履歴番号を数値に変換してソート
                        if (pi_Hist_No < 0)
                        {
                            // Hist_No is converted into an int column so the sort is numeric; a
                            // text sort would put "10" before "9".
                            dt.Columns.Add("intHistNo", typeof(int));

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                dt.Rows[i]["intHistNo"] = STC_GLB.Cnvrt_int(0, dt.Rows[i]["Hist_No"].ToString());
                            }

                            DataView dv = new DataView(dt);
                            // Only rows whose AblFlag is true count. In ascending order the last
                            // row holds the highest number, and that number is written back
                            // through the ref parameter.
                            dv.RowFilter = "AblFlag = True";
                            dv.Sort = "intHistNo";
                            if (dv.Count > 0)
                            {
                                Updt = dv[dv.Count - 1]["Update"].ToString();
                                pi_Hist_No = STC_GLB.Cnvrt_int(0, dv[dv.Count - 1]["Hist_No"].ToString());
                            }
                        }
                        else
                        {
                            // A zero or positive number is looked up directly as the key text; an
                            // unknown number leaves Updt empty.
                            DataRow dr = dt.Rows.Find(pi_Hist_No.ToString());
                            if (dr != null)
                            {
                                Updt = dr["Update"].ToString();
                            }
                        }

                    }
                }
                catch
                {
                    //最新履歴が壊れたら全て消去
                    FileInfo fiFileInfo = new FileInfo(fullName);
                    // After the file is deleted the method returns the empty string, and later
                    // calls find no file.
                    fiFileInfo.Delete();
                }
            }
            return Updt;
        }
        /// <summary>
        /// 最新履歴を見てメインメニューに表示するようにしました。
        /// </summary>
        /// <returns></returns>
        public DataRow Get_LatestHistoryFromHostHistory()
        {
            DataRow drLatest = null;

            // Reads the same history file as Read_LatestDateFromHistoryXML but has no catch, so
            // read or key errors reach the caller.
            string fullName = Path.Combine(Application.StartupPath, Utils._HistoryXML);

            if (File.Exists(fullName))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fullName);
                if (ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0].Copy();
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["Hist_No"] };
                    //履歴番号を数値に変換してソート
                    dt.Columns.Add("intHistNo", typeof(int));

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["intHistNo"] = STC_GLB.Cnvrt_int(0, dt.Rows[i]["Hist_No"].ToString());
                    }

                    DataView dv = new DataView(dt);
                    // Descending order puts the highest history number first. AblFlag is not
                    // checked here, unlike the negative-number path of
                    // Read_LatestDateFromHistoryXML.
                    dv.Sort = "intHistNo DESC";

                    if (dv.Count > 0)
                    {
                        // The returned row belongs to the local copy, so changing it does not
                        // touch the file.
                        drLatest = dv[0].Row;
                    }
                }
            }
            return drLatest;
        }

        /// <summary>
        /// 実績ありの最新入力日時を更新する
        /// </summary>
        /// <returns></returns>
        public string Read_LatestDate(out int pi_Hist_No)
        {
            string Updt = "";
            pi_Hist_No = 0;

            // Reads a separate latest-history file. When it is missing or empty, the method
            // returns "" and sets the out number to 0.
            string fullName = Path.Combine(Application.StartupPath, Utils._LatestHistoryXML);

            if (File.Exists(fullName))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fullName);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    Updt = ds.Tables[0].Rows[0]["Update"].ToString();
                    pi_Hist_No = STC_GLB.Cnvrt_int(0, ds.Tables[0].Rows[0]["Hist_No"].ToString());
                }
            }
            return Updt;
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        /// <param name="dgv">貼り付けを行うDataGridView</param>
        public void pasteGridView(DataGridView dgv, string ClmName)
        {
            // CRLF and lone CR are both turned into LF, so each clipboard line becomes one entry.
            // Tabs are not split, so a whole line goes into a single cell of column ClmName.
            string[] rowsString = Clipboard.GetText().Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
            // Pasting starts at the row of the current cell and moves down one row per clipboard
            // line.
            int cellRow = dgv.CurrentCellAddress.Y;

            for (int j = 0; j < rowsString.Length; j++)
            {
                int datagridRow = cellRow + j;
                // Lines beyond the last grid row are dropped, and empty lines skip their row
                // without clearing it. Example: "a\r\n\r\nb\r\n" pasted at row 2 sets row 2 to a,
                // leaves row 3 alone and sets row 4 to b.
                if (datagridRow < dgv.Rows.Count && (rowsString[j] != ""))
                {

                    dgv.Rows[datagridRow].Cells[ClmName].Value = rowsString[j];

                }
            }
        }

        public void make_RCComb(ComboBox p_combRC, int pi_INDR_Type)
        {
        }

        public void ReplaceRC(ref string RC1_Type, ref string RC2_Type)
        {
            // Example: ("0", "5") becomes ("5", "0"), so a single remote controller always ends up
            // in the first slot.
            if (IsChangeRC(RC1_Type, RC2_Type))
            {
                string Tmp = RC2_Type;
                RC2_Type = RC1_Type;
                RC1_Type = Tmp;
            }
        }

        private bool IsChangeRC(string RC1_Type, string RC2_Type)
        {
            bool blnRet = false;
            // The values are compared as text, so only the exact string "0" counts as no
            // controller.
            if (RC1_Type == "0" && RC2_Type != "0")
            {
                blnRet = true;
            }
            return blnRet;
        }

        public int Add_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            // The unit's existing RC1_Type is returned unless it is 0; the required type is filled
            // in only when INDR_Type is positive, a required type exists and the unit is not in a
            // wired remote-controller group.
            int RemoCont = STC_GLB.Cnvrt_int(0, pdt_IndrRow["RC1_Type"].ToString());
            int INDR_Type = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());
            if (INDR_Type > 0)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), INDR_Type);
                if (dt.Rows.Count > 0 && RemoCont == 0 && !Is_WiredIndoor(pdt_IndrRow))
                {
                    RemoCont = STC_GLB.Cnvrt_int(0, dt.Rows[0]["RC_Type"].ToString());
                }
            }
            return RemoCont;
        }

        public int Forced_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            // Unlike Add_Indispensable_Remocn, this ignores the current RC1_Type and the wired
            // check. It returns the required type, or 0 when there is none.
            int RemoCont = 0;
            int INDR_Type = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());
            if (INDR_Type > 0)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), INDR_Type);
                if (dt.Rows.Count > 0)
                {
                    RemoCont = STC_GLB.Cnvrt_int(0, dt.Rows[0]["RC_Type"].ToString());
                }
            }
            return RemoCont;
        }

        //リモコンが配線式リモコンかどうか判断する
        private bool Is_WiredIndoor(DataRow pdt_IndrRow)
        {
            bool isWired = false;
            //4番目のテーブルのリモコングループ情報をチェック
            if (Utils._dstOutdoor.Tables.Count > 4)
            {
                // Series goes through Utils.StringAdd, while Outdr_Index and CnectOrder are
                // inserted as they are, so those two must be numeric text for the Select
                // expression to parse.
                string s = "Series = {0} And Outdr_Index = {1} And CnectOrder = {2}";
                DataRow[] dr = Utils._dstOutdoor.Tables[4].Select(
                    string.Format(s, Utils.StringAdd(pdt_IndrRow["Series"].ToString()), pdt_IndrRow["Outdr_Index"].ToString(), pdt_IndrRow["CnectOrder"].ToString()));
                if (dr.Length > 0)
                {
                    // Only the first match is checked, and any RCGrNo text other than "0" counts
                    // as wired, including the empty text that a DBNull value gives.
                    if (dr[0]["RCGrNo"].ToString() != "0")
                    {
                        isWired = true;
                    }
                }
            }
            return isWired;
        }

        /// <summary>
        /// Fine Multiのデフォルト分岐を作成
        /// </summary>
        /// <param name="p_dtViwIndr"></param>
        /// <returns></returns>
        public int make_FMDafaultBranchInfo(DataView p_dtViwIndr, out int[] pi_BranchType, out List<_IndrInfo[]> pl_IndrInfo)
        {
            // Both out values hold three slots, one per branch box. When no default row exists
            // they stay zero or empty and 0 is returned.
            pi_BranchType = new int[3];
            pl_IndrInfo = new List<_IndrInfo[]>();
            int[] pi_BranchIndrNos = new int[3];
            int iMaxBranchLoop = 0;
            int iIndrCnt = 0;
            int iBranchCnt = 0;
            _IndrInfo[] ar_IndrInfo = new _IndrInfo[3];

            // The default layout is looked up by the current series and the number of indoor units
            // in the view.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Default_BranchBox(Utils._Series, p_dtViwIndr.Count);
            if (dt.Rows.Count > 0)
            {
                pi_BranchType[0] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox1_Way"].ToString());
                pi_BranchType[0] += 100;    //配管計算用に0分岐 → 100分岐　にする
                pi_BranchType[1] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox2_Way"].ToString());
                pi_BranchType[2] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox3_Way"].ToString());
                pi_BranchIndrNos[0] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox1_IndrNos"].ToString());
                pi_BranchIndrNos[1] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox2_IndrNos"].ToString());
                pi_BranchIndrNos[2] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox3_IndrNos"].ToString());
                // Because box 1 received +100, it is always counted here even when its way value
                // is 0.
                for (int i = 0; i < pi_BranchType.Length; i++)
                {
                    if (pi_BranchType[i] > 0)
                    {
                        iMaxBranchLoop++;
                    }
                }
                // Units fill the current box in view order, and a box closes when its count
                // reaches that box's BranchBoxN_IndrNos. Example: IndrNos {3, 2, 0} with 5 units
                // puts units 1–3 in box 1 and units 4–5 in box 2. Each box array has three slots,
                // so those counts must not exceed 3.
                for (int i = 0; i < p_dtViwIndr.Count; i++)
                {
                    ar_IndrInfo[iIndrCnt].index = STC_GLB.Cnvrt_int(0, p_dtViwIndr[i]["CnectOrder"].ToString());
                    ar_IndrInfo[iIndrCnt].INDR_Index = p_dtViwIndr[i]["INDR_Index"].ToString();
                    ar_IndrInfo[iIndrCnt].text = p_dtViwIndr[i]["xModel"].ToString();
                    ar_IndrInfo[iIndrCnt].IndoorName = p_dtViwIndr[i]["INDR_UName"].ToString();
                    ar_IndrInfo[iIndrCnt].Commen = p_dtViwIndr[i]["INDR_Comment"].ToString();
                    iIndrCnt++;
                    if (iIndrCnt == pi_BranchIndrNos[iBranchCnt])
                    {
                        pl_IndrInfo.Add(ar_IndrInfo);
                        ar_IndrInfo = new _IndrInfo[3];
                        iIndrCnt = 0;
                        iBranchCnt++;
                    }
                }
                // The array in progress is appended only when it holds units that the loop did
                // not already close into a box.
                if (iIndrCnt > 0)
                {
                    pl_IndrInfo.Add(ar_IndrInfo);
                }
            }
            return iMaxBranchLoop;
        }

        /// <summary>
        /// Fine Multiのデフォルト分岐を作成
        /// </summary>
        /// <param name="p_dtViwIndr"></param>
        /// <returns></returns>
        public int make_FMDafaultBranchInfo_Old(DataView p_dtViwIndr, out int[] pi_BranchType, out List<_IndrInfo[]> pl_IndrInfo)
        {
            pi_BranchType = new int[3];
            pl_IndrInfo = new List<_IndrInfo[]>();
            // Old fixed layout of three units per box. Example: 7 units give Ceiling(7 / 3) = 3
            // boxes holding 3, 3 and 1 units.
            int iMaxBranchLoop = (int)Math.Ceiling((double)p_dtViwIndr.Count / 3);
            bool blnExtra = false;
            if ((p_dtViwIndr.Count % 3) != 0)
            {
                blnExtra = true;
            }
            _IndrInfo[] ar_IndrInfo = new _IndrInfo[3];
            int iIndrCnt = 0;
            int iBranchCnt = 0;
            for (int i = 0; i < p_dtViwIndr.Count; i++)
            {
                ar_IndrInfo[iIndrCnt].index = STC_GLB.Cnvrt_int(0, p_dtViwIndr[i]["CnectOrder"].ToString());
                ar_IndrInfo[iIndrCnt].INDR_Index = p_dtViwIndr[i]["INDR_Index"].ToString();
                ar_IndrInfo[iIndrCnt].text = p_dtViwIndr[i]["xModel"].ToString();
                ar_IndrInfo[iIndrCnt].IndoorName = p_dtViwIndr[i]["INDR_UName"].ToString();
                ar_IndrInfo[iIndrCnt].Commen = p_dtViwIndr[i]["INDR_Comment"].ToString();
                iIndrCnt++;
                if (iIndrCnt == 3)
                {
                    pl_IndrInfo.Add(ar_IndrInfo);
                    // A full box gets type 3, and the first box also gets +100. The three-slot
                    // arrays limit this method to nine units.
                    pi_BranchType[iBranchCnt] = 3;
                    if (iBranchCnt == 0)
                    {
                        pi_BranchType[iBranchCnt] += 100;    //配管計算用に0分岐 → 100分岐　にする
                    }
                    ar_IndrInfo = new _IndrInfo[3];
                    iIndrCnt = 0;
                    iBranchCnt++;
                }
            }
            if (blnExtra)
            {
                // The leftover box gets type 2 whether it holds one or two units. Example: 7 units
                // give types {103, 3, 2}.
                pi_BranchType[iBranchCnt] = 2;
                if (iBranchCnt == 0)
                {
                    pi_BranchType[iBranchCnt] += 100;    //配管計算用に0分岐 → 100分岐　にする
                }
                pl_IndrInfo.Add(ar_IndrInfo);
            }
            return iMaxBranchLoop;
        }

        /// <summary>
        /// 室内機との接続情報を作成
        /// </summary>
        /// <returns></returns>
        public DataTable make_FMConnectInfo(int pi_PPPatern, string ps_Outdr_Index, int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo)
        {
            // Clone copies only the schema of _dstOutdoor.Tables[1], so the new rows match that
            // table column for column, which Set_FMConnectInfo2dstOutdoor relies on.
            DataTable dt = Utils._dstOutdoor.Tables[1].Clone();
            dt.Clear();

            //管パターンによって管の段数が決定される
            int iReturnLength = 2;    //Fine MultiはReturnは2本
            if (pi_PPPatern == 4)
            {
                iReturnLength = 3;
            }
            // Each pass c is one tier, stored in Dan: tiers 0 and 1, plus tier 2 for pattern 4.
            for (int c = 0; c < iReturnLength; c++)
            {
                // Port numbers restart on each tier and run on across all boxes. Example: boxes of
                // 3 and 2 units give ports 1–3 and 4–5.
                int iIndrPortNo = 0;
                for (int i = 0; i < pl_IndrInfo.Count; i++)
                {
                    // With pattern 4 the last box is left out of the top tier, so it appears only
                    // on tiers 0 and 1.
                    if (!(pi_PPPatern == 4 && c == iReturnLength - 1 && i == pl_IndrInfo.Count - 1))
                    {
                        int SPInfo_icnt = 0;
                        // Slots whose INDR_Index is empty are skipped, and a null INDR_Index ends
                        // the current box.
                        for (int j = 0; j < pl_IndrInfo[0].Length; j++)
                        {
                            if (pl_IndrInfo[i][j].INDR_Index != "")
                            {
                                if (pl_IndrInfo[i][j].INDR_Index == null)
                                {
                                    break;
                                }
                                iIndrPortNo = iIndrPortNo + 1;              //ボックスと室内機の接続口番号
                                // SPInfo_icnt keeps the first port number of the current box, and
                                // DanInfo and SPInfo below are measured against it.
                                if (SPInfo_icnt == 0)
                                {
                                    SPInfo_icnt = iIndrPortNo;
                                }
                                DataRow dr = dt.NewRow();
                                dr["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                                dr["Series"] = Utils._Series;
                                dr["CnectOrder"] = iIndrPortNo;
                                dr["Dan"] = c;                              //段数
                                dr["Sum_INDR_ModelCD_Hor"] = 0;             //Reserve
                                dr["Sum_INDR_ModelCD_Ver"] = 0;             //Reserve
                                dr["HdrInfo"] = 0;
                                // The box type goes into HdrInfo on the top tier; for pattern 4
                                // the last box gets it on tier 1 instead, since it has no top
                                // tier.
                                if (c == (iReturnLength - 1))
                                {
                                    dr["HdrInfo"] = pi_BranchType[i];       //点線部
                                }
                                else if (pi_PPPatern == 4 && i == pl_IndrInfo.Count - 1 && c == (iReturnLength - 2))
                                {
                                    dr["HdrInfo"] = pi_BranchType[i];       //点線部
                                }
                                // On tier 0 DanInfo is 1 for every pattern. On other tiers it is
                                // set only by the switch below, and otherwise it keeps the column
                                // default.
                                if (c == 0)
                                {
                                    dr["DanInfo"] = 1;
                                }
                                dr["SPInfo"] = 0;                           //特殊筒口の有無
                                //管パターンに対応させてあげないといけない
                                switch (pi_PPPatern)
                                {
                                    case 1:                                 //管パターン１
                                        dr["DanInfo"] = 1;
                                        break;
                                    case 2:                                 //管パターン２、３
                                    case 3:
                                        // Only box 0 for pattern 2, or boxes 0 and 1 for pattern
                                        // 3, mark their first port on tier 0. Example: pattern 3
                                        // with boxes of 3 and 2 units sets SPInfo on ports 1 and
                                        // 4.
                                        if (i < pi_PPPatern - 1 && c == 0)  //筒口接続口のうちindex 0ならば特殊筒口
                                        {
                                            if (SPInfo_icnt == iIndrPortNo)
                                            {
                                                dr["SPInfo"] = 1;           //特殊筒口あり
                                            }
                                        }
                                        if (c == 1)                         //リターンの管
                                        {
                                            // On tier 1 every port points back to its box's first
                                            // port. Example: boxes of 3 and 2 units give DanInfo
                                            // 1, 1, 1, 4, 4.
                                            dr["DanInfo"] = SPInfo_icnt;
                                        }
                                        break;
                                    case 4:                                 //管パターン４
                                        // With pattern 4 only port 1 is special, on tiers 0 and 1.
                                        if (c < 2 && iIndrPortNo == 1)
                                        {
                                            dr["SPInfo"] = 1;               //特殊筒口あり
                                        }
                                        if (c == 1)                         //リターンの管
                                        {
                                            // With pattern 4, tier 1 points the last box's ports
                                            // at its first port and all other ports at 1, and tier
                                            // 2 points each port at its box's first port.
                                            if (i == pl_IndrInfo.Count - 1) //リターンの管
                                            {
                                                dr["DanInfo"] = SPInfo_icnt;
                                            }
                                            else
                                            {
                                                dr["DanInfo"] = 1;
                                            }
                                        }
                                        else if (c > 1)                     //リターンの管
                                        {
                                            dr["DanInfo"] = SPInfo_icnt;
                                        }
                                        break;
                                }
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            return dt;
        }

        public void Set_FMConnectInfo2dstOutdoor(string ps_Outdr_Index, DataTable pdt_Connect)
        {
            // A null table leaves the existing connection rows untouched.
            if (pdt_Connect == null)
            {
                return;
            }
            // All rows for this outdoor index are removed, whatever their series; the index text
            // is inserted into the filter as it is, so it must be numeric.
            foreach (DataRow dr in Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index))
            {
                dr.Delete();
            }
            foreach (DataRow dr in pdt_Connect.Rows)
            {
                DataRow drNew = Utils._dstOutdoor.Tables[1].NewRow();
                // ItemArray copies values by position, so pdt_Connect must have the columns of
                // Tables[1] in the same order, as a table made by make_FMConnectInfo does.
                drNew.ItemArray = dr.ItemArray;
                Utils._dstOutdoor.Tables[1].Rows.Add(drNew);
            }
        }

        public int Get_MDBKindFromSeries(string ps_Series)
        {
            int idx = 0;
            int pi_kind = 0;

            // The position of the series name in Enum.GetNames, which is in order of underlying
            // value, indexes Utils._MdbKind, so that array must follow the enum's order. An
            // unknown series gives kind 0.
            foreach (string Item in Enum.GetNames(typeof(enm_Series)))
            {
                if (Item == ps_Series)
                {
                    pi_kind = Utils._MdbKind[idx];
                    break;
                }
                idx++;
            }
            return pi_kind;
        }

        /// <summary>
        /// ML、SN、FMのモデルによって、選択されるデータベースが違います。
        /// </summary>
        /// <param name="pi_kind"></param>
        public int ChangeConnectMDB(int pi_kind)
        {
            //選択されているデータベースがモデルによって選ばれるデータベースとは違う場合、接続先を切り替えて閉じる
            string file1 = Path.GetFileName(STC_GLB.mgo_Ini.mgs_Access);
            // Only file names are compared, so the same file name in another folder does not count
            // as a change.
            string file2 = Get_MDBName(pi_kind);
            if (file1 != file2)
            {
                // The new path always points into the startup folder, and mgo_Dba's current
                // connection is closed. The kind is returned unchanged so
                // ChangeConnectMDBfromSeries can pass it on.
                STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, file2);
                STC_GLB.mgo_Dba.MDB_Close();
            }

            return pi_kind;
        }

        public int ChangeConnectMDBfromSeries(string ps_Series)
        {
            int pi_kind = Get_MDBKindFromSeries(ps_Series);
            pi_kind = ChangeConnectMDB(pi_kind);

            return pi_kind;
        }

        /// <summary>
        /// データベースが全部存在したら返す。
        /// </summary>
        /// <returns></returns>
        public bool ExistPrefernceMdb()
        {
            bool blnRet = true;
            //０から１までの整数値は変更せず、モデルの種類が増えれば数値変更が必要
            for (int pi_kind = 0; pi_kind < 2; pi_kind++)
            {
                // Checks kinds 0 and 1 in turn and stops at the first missing file; the result is
                // true only when both files exist.
                blnRet = ExistPrefernceMdb(pi_kind);
                if (!blnRet) { break; }
            }
            return blnRet;
        }
        /// <summary>
        /// 選択されているデータベースがあればtrue、なければfalseを返す。
        /// </summary>
        /// <returns></returns>
        public bool ExistPrefernceMdb(int pi_kind)
        {
            bool blnRet = true;
            string mdbName = Get_MDBName(pi_kind);
            mdbName = Path.Combine(Application.StartupPath, mdbName);

            // Only existence in the startup folder is checked, not whether the file can be opened.
            if (!File.Exists(mdbName))
            {
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// 地域を必ず選択するようにしてくるフォーム
        /// </summary>
        public void set_Prefernce_District()
        {
            // Utils._dtPrefernce must already hold a row. The dialog opens only while District is
            // unset.
            if (Utils._dtPrefernce.Rows[0]["District"] == DBNull.Value)
            {
                Preference_Form frmForm = new Preference_Form();
                frmForm.OpeningTabNo = 2;
                // Preferences are saved only when the dialog closes with OK. The form is disposed
                // in either case.
                if (frmForm.ShowDialog() == DialogResult.OK)
                {
                    STC_GLB.mgo_Dba.Ins_Preference();
                }
                frmForm.Dispose();
            }
        }

        /// <summary>
        /// 地域の文字を取得する。
        /// </summary>
        /// <param name="pi_District"></param>
        /// <returns></returns>
        public string Get_Distruct_Name(int pi_District)
        {
            string str = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            // Returns "" for an unknown district; otherwise text of the form "<msg464 text> :
            // <district text> / <brand text>".
            if (dt.Rows.Count > 0)
            {
                string BrandName = STC_GLB.mgo_Dba.Get_Language((int)enm_language.msg69);
                // The brand text is msg69 unless the preference row's Brand equals UtHotWatar, in
                // which case it is msg70. A missing preference row keeps msg69.
                if(Utils._dtPrefernce.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_brand.UtHotWatar)
                { BrandName = STC_GLB.mgo_Dba.Get_Language((int)enm_language.msg70); }
                int MSG_No = STC_GLB.Cnvrt_int(0, dt.Rows[0]["District_MsgNo"].ToString());
                str = STC_GLB.mgo_Dba.Get_Language((int)enm_language.msg464) + " : " + STC_GLB.mgo_Dba.Get_Language(MSG_No) + " / " + BrandName;
            }
            return str;
        }

        public string Get_Brand_Name()
        {
            string BrandName = STC_GLB.mgo_Dba.Get_Language((int)enm_language.msg69);
            // Same brand choice as Get_Distruct_Name, but this reads Rows[0] without a row check,
            // so a preference row must exist.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_brand.UtHotWatar)
            { BrandName = STC_GLB.mgo_Dba.Get_Language((int)enm_language.msg70); }
            return BrandName;
        }
        public void set_realActPLength2dstOutdoor(string ps_OtdrIdx, double pd_realActPLength)
        {
            DataView dtViwOutdoor = MakeDtView_Outdoor(ps_OtdrIdx);
            if (dtViwOutdoor.Count > 0)
            {
                // Only the first row of the outdoor view is updated, and nothing happens if the
                // index has no row.
                dtViwOutdoor[0]["realActPLength"] = pd_realActPLength;
            }
        }
        public void set_SlmActPLength2dstOutdoor(string ps_OtdrIdx, double pd_SlmActPLength, double pd_realActPLength)
        {
            DataView dtViwOutdoor = MakeDtView_Outdoor(ps_OtdrIdx);
            if (dtViwOutdoor.Count > 0)
            {
                dtViwOutdoor[0]["SlmActPLength"] = pd_SlmActPLength;
                // The real length is written into ActPLength here, not into realActPLength.
                dtViwOutdoor[0]["ActPLength"] = pd_realActPLength;
            }
        }

        public Image get_IndoorPictureImage(string ps_INDR_Model)
        {
            Image retImage = null;
            string ls_CurrentDistrictCD = get_currentDistrictCD();
            // The model's picture file name comes from the database; the file is then looked up in
            // the same indoor_big folder that get_IndoorBigPictureImage uses.
            string ls_PictFileName = STC_GLB.mgo_Dba.Get_IndoorPict_FileName(ps_INDR_Model);
            ls_PictFileName = Utils.PathCombine(Application.StartupPath, "Image", ls_CurrentDistrictCD, "indoor_big", ls_PictFileName);
            if (File.Exists(ls_PictFileName))
            {
                // Image.FromFile keeps the file open while the image exists, so the caller owns
                // the returned image and must dispose it. A missing file gives null.
                retImage = Image.FromFile(ls_PictFileName);
            }
            return retImage;
        }

        public Image get_IndoorBigPictureImage(string ps_FileName)
        {
            Image retImage = null;
            string ls_CurrentDistrictCD = get_currentDistrictCD();
            string ls_PictFileName = Utils.PathCombine(Application.StartupPath, "Image", ls_CurrentDistrictCD, "indoor_big", ps_FileName);
            if (File.Exists(ls_PictFileName))
            {
                retImage = Image.FromFile(ls_PictFileName);
            }
            return retImage;
        }

        public Image get_IndoorSmallPictureImage(string ps_FileName)
        {
            Image retImage = null;
            string ls_CurrentDistrictCD = get_currentDistrictCD();
            string ls_PictFileName = Utils.PathCombine(Application.StartupPath, "Image", ls_CurrentDistrictCD, "indoor_small", ps_FileName);
            if (File.Exists(ls_PictFileName))
            {
                retImage = Image.FromFile(ls_PictFileName);
            }
            return retImage;
        }

        public Image get_OutdoorPictureImage(string ps_FileName)
        {
            Image retImage = null;
            string ls_CurrentDistrictCD = get_currentDistrictCD();
            string ls_PictFileName = Utils.PathCombine(Application.StartupPath, "Image", ls_CurrentDistrictCD, "outdoor", ps_FileName);
            if (File.Exists(ls_PictFileName))
            {
                retImage = Image.FromFile(ls_PictFileName);
            }
            return retImage;
        }

        public Image get_ControllerPictureImage(string ps_FileName)
        {
            Image retImage = null;
            string ls_CurrentDistrictCD = get_currentDistrictCD();
            string ls_PictFileName = Utils.PathCombine(Application.StartupPath, "Image", ls_CurrentDistrictCD, "Controller", ps_FileName);
            if (File.Exists(ls_PictFileName))
            {
                retImage = Image.FromFile(ls_PictFileName);
            }
            return retImage;
        }

        public Image get_RbUnitImage(int RbInfo, bool SupportedPortMerge)
        {
            Image rbImage = null;
            // RbInfo 2 gives rb4 without port merge and rb8 with it, 0 gives rb1, and 3 or 4 give
            // rb8. Any other value returns null.
            if (RbInfo == 2 && !SupportedPortMerge)
            {
                rbImage = ResourceGif.img_rb4_unit;
            }
            else if (RbInfo == 0)
            {
                rbImage = ResourceGif.img_rb1_unit;
            }
            else if (RbInfo == 3 | RbInfo == 4 | (RbInfo == 2 & SupportedPortMerge))
            {
                rbImage = ResourceGif.img_rb8_unit;
            }
            return rbImage;
        }

        public int get_HrFlag_dstOutdoor(string ps_Outdr_Index)
        {
            int li_HrFlag = 0;
            // Find takes a composite key in the order {Outdr_Index, Series}, so Tables[0] must
            // have that two-column primary key. A missing row gives 0.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ps_Outdr_Index, Utils._Series });
            if (dr != null)
            {
                li_HrFlag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(dr["OutDR_Type"].ToString());
            }
            return li_HrFlag;
        }

        public int get_V3Flag_dstOutdoor(string ps_Outdr_Index)
        {
            // This uses its own DataAccess_Class instance rather than STC_GLB.mgo_Dba, and
            // li_HrFlag here holds the V3 flag.
            DataAccess_Class mgo_Dba = new DataAccess_Class();
            int li_HrFlag = 0;
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ps_Outdr_Index, Utils._Series });
            if (dr != null)
            {
                li_HrFlag = mgo_Dba.Get_V3TypeFlag(dr["OutDR_Type"].ToString());
            }
            return li_HrFlag;
        }

        public void Delete_HeatRecoveryInfo(string ps_OtdrIdx)
        {
            //室外機の接続情報
            DataView dtViwOutdoor = MakeDtView_Connect(ps_OtdrIdx);
            // Rows are deleted from the end because deleted rows can drop out of the view, which
            // would shift the indices still to be visited.
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
            //配管延長（管パターン=0に対応）
            dtViwOutdoor = MakeDtView_PPLengthOntr(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
            //配管延長（管パターン=1,4に対応）
            dtViwOutdoor = MakeDtView_PPLengthInner(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
            //室外機とボックスの接続 (none for a series without the RB connection table)
            dtViwOutdoor = MakeDtView_RbConnect(ps_OtdrIdx);
            // A null view starts the loop at -1, so no rows are touched.
            for (int i = dtViwOutdoor == null ? -1 : dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
        }
        public void Delete_RcGr(string ps_OtdrIdx)
        {
            // Removes the remote-controller group rows of this outdoor unit.
            DataView dtViwOutdoor = MakeDtView_RemoConGr(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
        }

        public void Delete_OntdoorInfo(string ps_OtdrIdx)
        {
            // Removes the outdoor unit's own row or rows. Connections, pipe lengths, groups and
            // options are removed by their own methods.
            DataView dtViwOutdoor = MakeDtView_Outdoor(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
        }

        public void Delete_IndoorInfo(string ps_OtdrIdx)
        {
            DataView dtViwOutdoor = MakeDtView_Indoor(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
        }

        public void Delete_PipeLength(string ps_OtdrIdx)
        {
            // Only the inner pipe-length rows are removed; Delete_HeatRecoveryInfo also clears the
            // outer pipe-length and connection rows.
            DataView dtViwOutdoor = MakeDtView_PPLengthInner(ps_OtdrIdx);
            for (int i = dtViwOutdoor.Count - 1; 0 <= i; i += -1)
            {
                dtViwOutdoor[i].Delete();
            }
        }

        /// <summary>
        /// 現在接続されているSERIESで選択できない室内機オプションを削除する。
        /// </summary>
        /// <param name="pi_IndrIdx"></param>
        public void delete_notAttachedIndoorOption_SN(int pi_IndrIdx, string ps_Refrigerant, string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model)
        {
            // Select returns a fixed array, so deleting while walking it cannot skip rows. The
            // index is inserted into the filter as a number.
            DataRow[] des = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}",pi_IndrIdx));
            for (int i = des.Length - 1; i >= 0; i--)
            {
                int pi_Optn_Kind = STC_GLB.Cnvrt_int(0, des[i]["Optn_Kind"].ToString());
                // Each option kind is checked for the current series, refrigerant, outdoor type,
                // indoor type and model, and is removed when it is not available there.
                if (!STC_GLB.mgo_Dba.Is_ExistOptionDataTable_SN(Utils._Series, ps_Refrigerant, ps_OutDR_Type, ps_INDR_Type, pi_INDR_Model, pi_Optn_Kind))
                {
                    des[i].Delete();  //選択できないオプションだったら消す
                }
            }
        }
        /// <summary>
        /// 現在接続されているSERIESで選択できない室内機オプションがあるか返す。
        /// </summary>
        /// <param name="pi_IndrIdx"></param>
        public bool IsExist_notAttachedIndoorOption_SN(int pi_IndrIdx, string ps_Refrigerant, string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model)
        {
            bool blnRet = false;
            // Read-only twin of delete_notAttachedIndoorOption_SN with the same availability
            // check, so both must change together. It stops at the first option that is not
            // available.
            DataRow[] des = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", pi_IndrIdx));
            for (int i = des.Length - 1; i >= 0; i--)
            {
                int pi_Optn_Kind = STC_GLB.Cnvrt_int(0, des[i]["Optn_Kind"].ToString());
                if (!STC_GLB.mgo_Dba.Is_ExistOptionDataTable_SN(Utils._Series, ps_Refrigerant, ps_OutDR_Type, ps_INDR_Type, pi_INDR_Model, pi_Optn_Kind))
                {
                    blnRet = true;
                    break;
                }
            }
            return blnRet;
        }
        public void Delete_AllIndoorOption(int pi_IndrIdx)
        {
            // Removes every option row of this indoor unit, whatever its kind.
            DataRow[] des = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", pi_IndrIdx));
            for (int i = des.Length - 1; i >= 0; i--)
            {
                des[i].Delete();
            }
        }

        public void Delete_AllOutdoorOption(string ps_OtdrIdx)
        {
            DataView dtView = MakeDtView_AllOutdoorOption(ps_OtdrIdx);
            if (dtView.Count > 0)
            {
                for (int i = dtView.Count - 1; i >= 0; i--)
                {
                    // Rows are deleted through the view from the last index down so the indices
                    // still to visit stay valid.
                    dtView.Delete(i);
                }
            }
        }

        public void Delete_MaterialOption(string ps_OtdrIdx, int pi_MaterialKind)
        {
            // Only options of the given material kind under this outdoor unit are removed.
            DataView dtView = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dtView.Count > 0)
            {
                for (int i = dtView.Count - 1; i >= 0; i--)
                {
                    dtView.Delete(i);
                }
            }
        }

        public void Delete_partOutdoorOption(string ps_OtdrIdx, string ps_prvOutdr_Model, string ps_Outdr_Model)
        {
            // When the model changed, every outdoor option is removed. With the same model only
            // kind 13 for FM or kind 14 for V2 is removed, and other series keep all their
            // options.
            if (ps_prvOutdr_Model != ps_Outdr_Model)
            {
                Delete_AllOutdoorOption(ps_OtdrIdx);
            }
            else
            {
                int pi_MaterialKind = 0;
                if (Utils._Series == enm_Series.FM.ToString())
                {
                    pi_MaterialKind = 13;
                }
                else if (Utils._Series == enm_Series.V2.ToString())
                {
                    pi_MaterialKind = 14;
                }
                if (pi_MaterialKind > 0)
                {
                    Delete_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
                }
            }
        }

        /// <summary>
        /// 現在接続されているSERIESで選択できない室外機オプションを削除する。
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public void delete_notAttachedOutdoorOption_SN(string ps_OtdrIdx, int pi_MaterialKind, int pi_OutDR_Model)
        {
            DataView dtView = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dtView.Count > 0)
            {
                for (int i = dtView.Count - 1; i >= 0; i--)
                {
                    string pi_Optn_ID = dtView[i]["Optn_ID"].ToString();
                    // Each option ID is checked for the current series, material kind and outdoor
                    // model, with 0 as the last argument, and is removed when it is not available.
                    if (!STC_GLB.mgo_Dba.Is_ExistOutdoorOption_SN(Utils._Series, pi_MaterialKind, pi_OutDR_Model, pi_Optn_ID, 0))
                    {
                        dtView[i].Delete();  //選択できないオプションだったら消す
                    }
                }
            }
        }
        /// <summary>
        /// 現在接続されているSERIESで選択できない室外機オプションがあるか返す。
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public bool IsExist_notAttachedOutdoorOption_SN(string ps_OtdrIdx, int pi_MaterialKind, int pi_OutDR_Model)
        {
            bool blnRet = false;
            DataView dtView = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dtView.Count > 0)
            {
                for (int i = dtView.Count - 1; i >= 0; i--)
                {
                    string pi_Optn_ID = dtView[i]["Optn_ID"].ToString();
                    // Read-only twin of delete_notAttachedOutdoorOption_SN with the same call and
                    // arguments; it returns true at the first option that is not available.
                    if (!STC_GLB.mgo_Dba.Is_ExistOutdoorOption_SN(Utils._Series, pi_MaterialKind, pi_OutDR_Model, pi_Optn_ID, 0))
                    {
                        blnRet = true;
                        break;
                    }
                }
            }
            return blnRet;
        }
    }
}
