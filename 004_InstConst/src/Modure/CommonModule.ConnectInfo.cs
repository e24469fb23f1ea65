/*
 * Keeps the per-project working datasets in step with the equipment database by filling, replacing
 * and pruning rows in the shared tables Utils._dstOutdoor and Utils._dstIndoor, keyed by outdoor
 * index and series. A default branch grouping of indoor units is produced first
 * (make_FMDafaultBranchInfo or the older fixed-size variant). make_FMConnectInfo expands that
 * grouping into piping-layout rows, and Set_FMConnectInfo2dstOutdoor swaps those rows into table 1
 * of the outdoor dataset. The other helpers switch the active Access file by series, load
 * equipment pictures from district-specific folders, drop options the database no longer lists for
 * a model, and test whether indoor capacities fit onto the ports of a four-port RB unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using static Inst_Const.ClsSTC_GLB;

using System.Data.OleDb; 
using System.IO;
using Ionic.Zip;

using Inst_Const.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;


using GalraTra;
using System.Text.RegularExpressions;
using Inst_Const.Forms;

namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        #region *****最新更新日（History）****************************************************************************
        /// <summary>
        /// 最新更新日（History）の取得
        /// </summary>
        public string Read_LatestDate(out int pi_Hist_No)
        {
            // Returns the "Update" value and sets pi_Hist_No from the first row of the first table
            // in the history XML beside the executable; when the file is missing or has no tables,
            // it returns an empty string and pi_Hist_No stays 0.
            string str_EncipherUpdate = "";
            pi_Hist_No = 0;
            string strFile = Path.Combine(Application.StartupPath, Utils._LatestHistoryXML);
            if (File.Exists(strFile))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(strFile);
                if (ds.Tables.Count > 0)
                {
                    str_EncipherUpdate = ds.Tables[0].Rows[0]["Update"].ToString();
                    pi_Hist_No = STC_GLB.Cnvrt_int(0, ds.Tables[0].Rows[0]["Hist_No"].ToString());
                }
            }

            return str_EncipherUpdate;
        }
        #endregion

        #region *****クリップボードからの貼り付け処理 **************************************************************************
        /// <summary>
        /// Pastes clipboard lines into one column, one line per row, starting at the current cell's
        /// row. CRLF and lone CR are both turned into LF before splitting, so text copied from any
        /// source gives the same lines.
        /// </summary>
        public void pasteGridView(DataGridView dgv, string ClmName)
        {
            // コピー元のテキストをクリップボードから取得
            string[] buf = Clipboard.GetText().Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
            // 貼り付け先の開始セルを取得
            int sRow = dgv.CurrentCellAddress.Y;

            // テキストを順番に貼り付けていく
            for (int i = 0; i < buf.Length; i++)
            {
                // A blank line still uses up a row offset but leaves that cell as it is. For
                // example, with the current row at 2 and clipboard text "a\n\nc", row 2 gets "a",
                // row 3 is unchanged and row 4 gets "c". A trailing newline gives an empty last
                // element, which is skipped. Lines past the last grid row are dropped.
                int row = sRow + i;
                if (row < dgv.Rows.Count && buf[i] != "")
                {
                    //paste the victim data to the cell
                    dgv.Rows[row].Cells[ClmName].Value = buf[i];
                }
            }
        }
        #endregion

        #region *****Indispensable XXX のRC Replace処理 (Main.c *Nov 9 2006* line:11139) *******************************************
        public void make_RCComb(ComboBox p_combRC, int pi_INDR_Type)
        {
        }

        /// <summary>
        /// RC1Type has been changed, apparently no entry of RC2 Type was made. Therefore, 
        ///                    both are changed and the number of remote controllers is 2
        /// </summary>
        public void ReplaceRC(ref string RC1_Type, ref string RC2_Type)
        {
            // Swaps the two remote-controller types in place when IsChangeRC reports that the
            // first is "0" and the second is not. For example, RC1 "0" and RC2 "5" become RC1 "5"
            // and RC2 "0". In every other case both values are left unchanged.
            if (IsChangeRC(RC1_Type, RC2_Type))
            {
                string strWork = RC2_Type;
                RC2_Type = RC1_Type;
                RC1_Type = strWork;
            }
        }

        /// <summary>
        /// RC1Type has been changed, apparently no entry of RC2 Type was made. Therefore, 
        ///                    both are changed and the number of remote controllers is 2
        /// </summary>
        private bool IsChangeRC(string RC1_Type, string RC2_Type)
        {
            // True only for the exact string pair where RC1_Type is "0" and RC2_Type is anything
            // other than "0"; a null RC2_Type also counts as "not 0".
            bool bRes = false;
            if ((RC1_Type == "0") && (RC2_Type != "0"))
            {
                bRes = true;
            }
            return bRes;
        }
        #endregion

        #region *****分岐ユニットの指定RC取得 ***************************************************
        /// <summary>
        /// Picks the remote-controller type for an indoor row. It returns the row's RC1_Type unless
        /// all of these hold: RC1_Type parses to 0, INDR_Type is above 0, the database lists an
        /// indispensable RC type for that series and INDR_Type, and the unit is not found in a
        /// remote-controller group. In that case the first database row's RC_Type is returned.
        /// Values that do not parse count as 0 through Cnvrt_int.
        /// </summary>
        public int Add_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            int i_RC_Type = STC_GLB.Cnvrt_int(0, pdt_IndrRow["RC1_Type"].ToString());
            int i_INDR_Type = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());

            if (i_INDR_Type > 0)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), i_INDR_Type);
                if (dt.Rows.Count > 0 && i_RC_Type == 0)
                {
                    // RCタイプが未選択の場合 且つ 接続する室内機が有線以外の場合
                    if (! Is_WiredIndoor(pdt_IndrRow))
                    {
                        i_RC_Type = STC_GLB.Cnvrt_int(0, dt.Rows[0]["RC_Type"].ToString());
                    }
                }
            }

            return i_RC_Type;
        }

        /// <summary>
        /// Reports whether the indoor unit already belongs to a remote-controller group. It looks
        /// up the unit by series, outdoor index and connection order in table 4 of the outdoor
        /// dataset, and returns true only when the first match has an RCGrNo other than "0".
        /// </summary>
        private bool Is_WiredIndoor(DataRow pdt_IndrRow)
        {
            bool blRes = false;
            // When the dataset has four or fewer tables, or no row matches, the result stays
            // false.
            if (Utils._dstOutdoor.Tables.Count > 4)
            {
                string filter = "Series = {0} And Outdr_Index = {1} And CnectOrder = {2}";
                DataRow[] rows = Utils._dstOutdoor.Tables[4].Select(
                              string.Format(filter
                                          , Utils.StringAdd(pdt_IndrRow["Series"].ToString())
                                          , pdt_IndrRow["Outdr_Index"].ToString()
                                          , pdt_IndrRow["CnectOrder"].ToString()));

                if (rows.Length > 0)
                {
                    if (rows[0]["RCGrNo"].ToString() != "0")
                    {
                        blRes = true; //Remote Contrtoller Group is Not Empty
                    }
                }
            }
            return blRes;
        }
        #endregion

        #region *****室内ユニット分岐設定のデフォルト情報の取得 ********************************************
        /// <summary>
        /// 室内機分岐設定のデフォルト情報取得（V2, V3のみ）
        /// </summary>
        /// <param name="p_dtViwIndr">室内機情報（CnectOrder で昇順）</param>
        ///<param name="pi_BranchType"> 分岐指定の詳細（Dan No. １～３）</param>
        ///<param name="pl_IndrInfo">   室内機情報リスト（Dan No. １～３）</param>
        ///<returns>システム推奨の分岐方案</returns>
        public int make_FMDafaultBranchInfo(DataView p_dtViwIndr,
                                  out int[] pi_BranchType,
                                  out List<_IndrInfo[]> pl_IndrInfo)
        {
            // Builds the default branch plan from the database row for the current series and
            // indoor unit count. pi_BranchType gets one "way" value per branch box, with 100 added
            // to the first to mark it as the header box. pl_IndrInfo gets the units split into
            // groups whose sizes come from the BranchBoxN_IndrNos columns. The units are taken in
            // the view's order. The return value counts the branch types above 0. If the database
            // has no row, all outputs stay zero or empty and 0 is returned.
            pi_BranchType = new int[3];
            pl_IndrInfo = new List<_IndrInfo[]>();

            int[] iBranchNos = new int[3];
            int iy = 0;
            int ix = 0;
            int iBranchCnt = 0;

            _IndrInfo[] _IndrArry = new _IndrInfo[3];

            //室内機の功数確認
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Default_BranchBox(Utils._Series, p_dtViwIndr.Count);
            // The +100 on the first entry means it counts in iBranchCnt whenever a row exists,
            // even if BranchBox1_Way is 0.
            if (dt.Rows.Count > 0)
            {
                pi_BranchType[0] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox1_Way"].ToString());
                pi_BranchType[0] += 100;
                pi_BranchType[1] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox2_Way"].ToString());
                pi_BranchType[2] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox3_Way"].ToString());

                iBranchNos[0] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox1_IndrNos"].ToString());
                iBranchNos[1] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox2_IndrNos"].ToString());
                iBranchNos[2] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["BranchBox3_IndrNos"].ToString());

                // 分岐指定の詳細（Dan No. １～３）で 機種種別（ヘッダー機）の設定
                for (int i = 0; i < pi_BranchType.Length; i++)
                {
                    if (pi_BranchType[i] > 0)
                    {
                        iBranchCnt++;
                    }
                }

                // 室内機情報リスト（Dan No. １～３）の設定
                for (int i = 0; i < p_dtViwIndr.Count; i++)
                {
                    // Each group array holds up to three units. iy is the slot within the current
                    // group and ix the current branch box. When iy reaches that box's unit count,
                    // the group is closed and a new array begins. For example, 5 units with box
                    // counts 3 and 2 give two groups, holding units 1-3 and units 4-5.
                    _IndrArry[iy].index = STC_GLB.Cnvrt_int(0, p_dtViwIndr[i]["CnectOrder"].ToString());;
                    _IndrArry[iy].INDR_Index = p_dtViwIndr[i]["INDR_Index"].ToString();;
                    _IndrArry[iy].text = p_dtViwIndr[i]["xModel"].ToString();
                    _IndrArry[iy].IndoorName = p_dtViwIndr[i]["INDR_UName"].ToString();
                    _IndrArry[iy].Commen = p_dtViwIndr[i]["INDR_Comment"].ToString();
                    iy++;
                    if (iy == iBranchNos[ix])
                    {
                        pl_IndrInfo.Add(_IndrArry);
                        _IndrArry = new _IndrInfo[3];
                        iy = 0;
                        ix++;
                    }
                }
                // The last group is appended only when it holds units that the loop did not
                // already close into a group.
                if (iy > 0)
                {
                    pl_IndrInfo.Add(_IndrArry);
                }
            }

            return iBranchCnt;
        }


        // auto select connection（V2, V3対応）
        public int make_FMDafaultBranchInfo_Old(DataView p_dtViwIndr,
                                  out int[] pi_BranchType,
                                  out List<_IndrInfo[]> pl_IndrInfo)
        {
            // Older grouping that splits the units into groups of three with no database lookup.
            // Each full group gets branch type 3 and a leftover group gets 2; the first group also
            // gets +100 as the header. The return value is the number of groups, ceil(count/3).
            // For example, 7 units give groups of 3, 3 and 1, types 103, 3 and 2, and a return of
            // 3. 6 units give types 103 and 3, with no leftover, and a return of 2.
            pi_BranchType = new int[3];
            pl_IndrInfo = new List<_IndrInfo[]>();

            int iDan = (int)Math.Ceiling((double) p_dtViwIndr.Count / 3);   // 室内機連結台数
            bool blRemind = false;  //端数フラグ
            if (p_dtViwIndr.Count % 3 != 0)
            {
                blRemind = true;
            }

            _IndrInfo[] _IndrArry = new _IndrInfo[3];
            int iy = 0;
            int ix = 0;
            for (int i = 0; i < p_dtViwIndr.Count; i++)
            {
                _IndrArry[iy].index = STC_GLB.Cnvrt_int(0, p_dtViwIndr[i]["CnectOrder"].ToString()); ;
                _IndrArry[iy].INDR_Index = p_dtViwIndr[i]["INDR_Index"].ToString(); ; ;
                _IndrArry[iy].text = p_dtViwIndr[i]["xModel"].ToString();
                _IndrArry[iy].IndoorName = p_dtViwIndr[i]["INDR_UName"].ToString();
                _IndrArry[iy].Commen = p_dtViwIndr[i]["INDR_Comment"].ToString();
                iy++;
                if (iy == 3)
                {
                    pl_IndrInfo.Add(_IndrArry);
                    pi_BranchType[ix] = 3;
                    if (ix == 0)
                    {
                        pi_BranchType[ix] += 100;
                    }
                    _IndrArry = new _IndrInfo[3];
                    iy = 0;
                    ix++;
                }
            }
            // The partly filled array is added only when the count is not a multiple of three, so
            // a full final group is never added twice. Its unused slots keep their default values.
            if (blRemind)
            {
                pi_BranchType[ix] = 2;
                if (ix == 0)
                {
                    pi_BranchType[ix] += 100;
                }
                pl_IndrInfo.Add(_IndrArry);
            }

            return iDan;
        }

        /// <summary>
        /// 室内機情報から配管情報（３Ｐ配管）推奨を作る
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機Index</param>
        /// <param name="pi_BranchType">作成された分岐方法</param>
        /// <param name="pl_IndrInfo">作成された接続情報[Dan][CnctArry]</param>
        /// <returns></returns>
        public DataTable make_FMConnectInfo(int pi_PPPatern, string ps_Outdr_Index, int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo)
        {
            // ｄｓｔ室内機取得
            DataTable dtConect = Utils._dstOutdoor.Tables[1].Clone();
            // Expands a branch plan into piping-layout rows that use the schema of outdoor table
            // 1, with no rows copied in. Each tier (Dan) lists every indoor unit once, in group
            // order. Pattern 4 uses three tiers and the other patterns use two. iCnctOrder
            // restarts at 1 on each tier and runs on across groups. ix holds the connection order
            // of a group's first unit.
            dtConect.Clear();

            int iDan = 2;
            if (pi_PPPatern == 4)
            {
                iDan = 3;
            }

            for (int i = 0; i < iDan; i++)
            {
                int iCnctOrder = 0;
                for (int i2 = 0; i2 < pl_IndrInfo.Count; i2++)
                {
                    if (pi_PPPatern == 4)
                    {
                        // In pattern 4, the last group is left out of the last tier. That group's
                        // header type is written on the tier before it instead (see the HdrInfo
                        // branch below).
                        if (i == iDan - 1 && i2 == pl_IndrInfo.Count - 1) continue;
                    }

                    int ix = 0;
                    //配管情報デフォルトの作成
                    for (int i3 = 0; i3 < pl_IndrInfo[0].Length; i3++)
                    {
                        //空き以外の時
                        if (pl_IndrInfo[i2][i3].INDR_Index != "")
                        {
                            //室内機Indexが入っているか?
                            if (pl_IndrInfo[i2][i3].INDR_Index == null)
                            {
                                // An empty string INDR_Index is skipped, while a null one ends the
                                // group. Slots that were never filled by the grouping methods stop
                                // the scan here.
                                break;
                            }

                            iCnctOrder++;

                            if (ix == 0)
                            {
                                ix = iCnctOrder;
                            }

                            DataRow dr = dtConect.NewRow();
                            dr["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            dr["Series"] = Utils._Series;
                            dr["CnectOrder"] = iCnctOrder;
                            dr["Dan"] = i;
                            dr["Sum_INDR_ModelCD_Hor"] = 0;
                            dr["Sum_INDR_ModelCD_Ver"] = 0;

                            //機種種別
                            dr["HdrInfo"] = 0;
                            // HdrInfo carries the group's branch type only on the last tier, or
                            // for pattern 4's last group on the second-to-last tier. It is 0
                            // everywhere else.
                            if (i == iDan - 1)
                            {
                                dr["HdrInfo"] = pi_BranchType[i2];
                            }
                            else
                            {
                                if (pi_PPPatern == 4)
                                {
                                    if (i2 == pl_IndrInfo.Count - 1 && i == iDan - 2)
                                    {
                                        dr["HdrInfo"] = pi_BranchType[i2];
                                    }

                                }
                            }
                            //キャップ装着
                            if (i == 0)
                            {
                                dr["DanInfo"] = 1;//上流ケット
                            }

                            //主管選択
                            dr["SPInfo"] = 0;

                            switch (pi_PPPatern)
                            {
                                case 1:
                                    dr["DanInfo"] = 1;
                                    break;
                                case 2:
                                case 3:
                                    //２分岐で分岐ヘッダの場合端数接続部直前
                                    if (i2 < pi_PPPatern - 1 && i == 0)
                                    {
                                        if (ix == iCnctOrder)
                                        {
                                            dr["SPInfo"] = 1;
                                        }
                                    }

                                    //低圧ケット位置
                                    if (i == 1)
                                    {
                                        dr["DanInfo"] = ix; //分岐箇所数で変わる
                                    }
                                    break;
                                case 4:
                                    // In pattern 4, connection order 1 on tiers 0 and 1 gets
                                    // SPInfo 1. On tier 1, DanInfo is 1, except in the last group,
                                    // which uses its first connection order. On tier 2, every row
                                    // uses its group's first connection order.
                                    if (i < 2 && iCnctOrder == 1)
                                    {
                                        dr["SPInfo"] = 1;   //一段目と二段目の先頭位置
                                    }
                                    if (i == 1) //低圧管単独勾配
                                    {
                                        if (i2 == pl_IndrInfo.Count - 1)
                                        {
                                            dr["DanInfo"] = ix;
                                        }
                                        else
                                        {
                                            dr["DanInfo"] = 1;
                                        }
                                    }
                                    else if (i > 1)//横主管単独勾配（横及び縦主管）
                                    {
                                        dr["DanInfo"] = ix;
                                    }

                                    break;
                                default:
                                    break;
                            }
                            dtConect.Rows.Add(dr);
                        }
                    }
                }
            }

            return dtConect;
        }

        /// <summary>
        /// 作図用データをｄｓｔに反映
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機Index</param>
        /// <param name="pdt_Connect">作図用ｄｔ</param>
        public void Set_FMConnectInfo2dstOutdoor(string ps_Outdr_Index, DataTable pdt_Connect)
        {
            // Replaces every table-1 row for the outdoor index with copies of the rows built by
            // make_FMConnectInfo; a null table leaves the dataset untouched. Deleted rows drop out
            // of later default Select calls, and the column values are copied positionally through
            // ItemArray, so both tables must share one column order.
            if (pdt_Connect == null)
            {
                return;
            }

            string str_Filtter = "Outdr_Index = " + ps_Outdr_Index;
            foreach (DataRow dr in Utils._dstOutdoor.Tables[1].Select(str_Filtter))
            {
                dr.Delete(); //mark for delete
            }

            foreach (DataRow dr2 in pdt_Connect.Rows)
            {
                DataRow dr = Utils._dstOutdoor.Tables[1].NewRow();
                dr.ItemArray = dr2.ItemArray;
                Utils._dstOutdoor.Tables[1].Rows.Add(dr);
            }
        }
        #endregion

        #region *****データベースの切り替え処理(Main.c *Jan 04 2005*  Line:1904) ************************* 
        //Jan 04 2005
        /// <summary>
        /// 機種から接続連結区分を取得する
        /// </summary>
        public int Get_MDBKindFromSeries(string ps_Series)
        {
            // Maps a series name to its database kind by position. The index of the name in
            // enm_Series selects the matching entry of Utils._MdbKind, so both must list series in
            // the same order. A name that matches no entry gives 0.
            int iMDBKind = 0;
            int i = 0;
            foreach (string str in Enum.GetNames(typeof(enm_Series)))
            {
                if (str == ps_Series)
                {
                    iMDBKind = Utils._MdbKind[i];
                    break;
                }
                i++;
            }
            return iMDBKind;
        }

        /// <summary>
        /// 接続を切り替える
        /// </summary>
        public int ChangeConnectMDB(int pi_kind)
        {
            // Points the Access path at the file for the given kind and closes the open
            // connection, but only when the file name differs from the current one. Only file
            // names are compared, not folders. The kind passed in is returned unchanged.
            string str_PreDBName = Path.GetFileName(STC_GLB.mgo_Ini.mgs_Access);
            string str_DBName = Get_MDBName(pi_kind);

            if (str_PreDBName != str_DBName)
            {
                STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, str_DBName);

                STC_GLB.mgo_Dba.MDB_Close();
            }

            return pi_kind;
        }

        /// <summary>
        /// 機種から接続を切り替える
        /// </summary>
        public int ChangeConnectMDBfromSeries(string ps_Series)
        {
            // Convenience wrapper that resolves the series to a database kind and then switches
            // the connection to it, returning that kind.
            int i_Kind;
            i_Kind = Get_MDBKindFromSeries(ps_Series);
            i_Kind = ChangeConnectMDB(i_Kind);

            return i_Kind;
        }
        #endregion

        #region *****環境設定ファイルの存在確認（Main.c *Jan 04 2005* Line:1830)******************************** 
        /// <summary>
        /// 環境データべース全てのファイルの存在を確認
        /// </summary>
        public bool ExistPrefernceMdb()
        {
            // Checks the database files for kinds 0 and 1 in turn. It stops at the first missing
            // file and returns false, otherwise true.
            bool bRes = true;

            for (int i = 0; i < 2; i++)
            {
                bRes = ExistPrefernceMdb(i);
                if (!bRes)
                {
                    break;
                }
            }
            return bRes;
        }

        /// <summary>
        /// 環境データべースのファイルの存在を確認
        /// </summary>
        public bool ExistPrefernceMdb(int pi_kind)
        {
            // True when the file named for this kind exists in the application's startup folder.
            bool bRes = true;
            string str_Kind = Get_MDBName(pi_kind);

            str_Kind = Path.Combine(Application.StartupPath, str_Kind);
            if (!File.Exists(str_Kind))
            {
                bRes = false;
            }
            return bRes;

        }
        #endregion

        #region *****環境レートの選択でＯＫ押さないときの再選択***********************************************
        /// <summary>
        /// 環境レートの選択でＯＫ押さないときの再選択（Main.c *Jan 04 2005*  Line:420)
        /// </summary>
        public void set_Prefernce_District()
        {
            // Shows the preferences dialog on tab 2 only when the first preference row has no
            // District. The choice is saved through Ins_Preference only on OK, and the form is
            // disposed either way.
            if (Utils._dtPrefernce.Rows[0]["District"] == System.DBNull.Value)
            {
                Preference_Form frmPrefernce = new Preference_Form();
                frmPrefernce.OpeningTabNo = 2;
                if (frmPrefernce.ShowDialog() == DialogResult.OK)
                {
                    STC_GLB.mgo_Dba.Ins_Preference();
                }
                frmPrefernce.Dispose();
            }
        }
        #endregion

        #region *****Districtの名称取得 ********************************************************************
        /// <summary>
        /// MDBDistrictの District名（メッセージ番号）をもとに、名称を返す
        /// </summary>
        public string Get_Distruct_Name(int pi_District)
        {
            // Builds the display text "<label 464> : <district name>" from localized messages,
            // using the district's message number from the database; when the district is not
            // found, it returns an empty string.
            string str_result = "";

            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (dt.Rows.Count > 0)
            {
                int i_MsgNo = STC_GLB.Cnvrt_int(0, dt.Rows[0]["District_MsgNo"].ToString());
                str_result = STC_GLB.mgo_Dba.Get_Language(464) + " : " + STC_GLB.mgo_Dba.Get_Language(i_MsgNo);
            }

            return str_result;
        }
        #endregion

        #region *****最大接続配管長さの登録 (SSysCHek5_Start)********************************************
        /// <summary>
        /// 長配管計算結果を配管全長が記録に反映する
        /// </summary>
        public void set_realActPLength2dstOutdoor(string ps_OtdrIdx, double pd_realActPLength)
        {
            // Writes the long-piping result into realActPLength of the first outdoor row for the
            // index; nothing is written if the index has no row.
            DataView p_dtSTC_O = MakeDtView_Outdoor(ps_OtdrIdx);
            if (p_dtSTC_O.Count > 0)
            {
                p_dtSTC_O[0]["realActPLength"] = pd_realActPLength;
            }
        }

        /// <summary>
        /// 長配管計算しない場合にＸＸＸに反映する
        /// （配管特性計算での自由入力　or 択一入力/手入力選択）
        /// </summary>
        public void set_SlmActPLength2dstOutdoor(string ps_OtdrIdx, double pd_SlmActPLength, double pd_realActPLength)
        {
            // Stores the simplified length and copies the real length into ActPLength, on the
            // first outdoor row for the index only.
            DataView p_dtSTC_O = MakeDtView_Outdoor(ps_OtdrIdx);
            if (p_dtSTC_O.Count > 0)
            {
                p_dtSTC_O[0]["SlmActPLength"] = pd_SlmActPLength;
                p_dtSTC_O[0]["ActPLength"] = pd_realActPLength;
            }
        }
        #endregion

        #region ***** 画面に出すイメージをインスタンスとして返す
        /// <summary>
        /// 室内機画像（Large）をインスタンスの形で返す
        /// </summary>
        public Image get_IndoorPictureImage(string ps_INDR_Model)
        {
            // Resolves the picture file name from the indoor model through the database. It loads
            // it from Image/<district code>/indoor_big under the startup folder and returns null
            // when the file is absent. Image.FromFile keeps the file open until the image is
            // disposed.
            Image img = null;
            string CD = get_currentDistrictCD();
            string str_FileName = STC_GLB.mgo_Dba.Get_IndoorPict_FileName(ps_INDR_Model);
            str_FileName = Utils.PathCombine(new string[] {Application.StartupPath, "Image", CD, "indoor_big", str_FileName});

            if (File.Exists(str_FileName))
            {
                img = Image.FromFile(str_FileName);
            }
            return img;
        }

        /// <summary>
        /// 室内機（Large）をインスタンスの形で返す
        /// </summary>
        public Image get_IndoorBigPictureImage(string ps_FileName)
        {
            // Same folder as get_IndoorPictureImage but takes the file name directly; returns null
            // when the file is absent.
            Image img = null;
            string CD = get_currentDistrictCD();
            string str_FileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", CD, "indoor_big", ps_FileName });

            if (File.Exists(str_FileName))
            {
                img = Image.FromFile(str_FileName);
            }

            return img;
        }

        /// <summary>
        /// 室内機（Small）をインスタンスの形で返す
        /// </summary>
        public Image get_IndoorSmallPictureImage(string ps_FileName)
        {
            // Loads from the indoor_small folder of the current district; returns null when the
            // file is absent.
            Image img = null;
            string CD = get_currentDistrictCD();
            string str_FileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", CD, "indoor_small", ps_FileName });

            if (File.Exists(str_FileName))
            {
                img = Image.FromFile(str_FileName);
            }

            return img;
        }

        /// <summary>
        /// 室外機をインスタンスの形で返す
        /// </summary>
        public Image get_OutdoorPictureImage(string ps_FileName)
        {
            // Loads from the outdoor folder of the current district; returns null when the file is
            // absent.
            Image img = null;
            string CD = get_currentDistrictCD();
            string str_FileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", CD, "outdoor", ps_FileName });

            if (File.Exists(str_FileName))
            {
                img = Image.FromFile(str_FileName);
            }

            return img;
        }

        /// <summary>
        /// コントローラをインスタンスの形で返す
        /// </summary>
        public Image get_ControllerPictureImage(string ps_FileName)
        {
            // Loads from the Controller folder of the current district; returns null when the file
            // is absent.
            Image img = null;
            string CD = get_currentDistrictCD();
            string str_FileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", CD, "Controller", ps_FileName });

            if (File.Exists(str_FileName))
            {
                img = Image.FromFile(str_FileName);
            }

            return img;
        }

        /// <summary>
        /// RBユニット(4way)をインスタンスの形で返す
        /// </summary>
        public Image get_RbUnitImage(int RbInfo)
        {
            // Returns an embedded resource picture for the two RB unit types and null for any
            // other value.
            Image img = null;

            if (RbInfo == (int)RBType.Rb4_Unit)
            {
                img = Resources.ResourceGif.img_rb4_unit;
            }
            else if (RbInfo == (int)RBType.Rb1_Unit)
            {
                img = Resources.ResourceGif.img_rb1_unit;
            }
            return img;
        }

        #endregion


        /// <summary>
        /// 入力したデータベースから各OUTDR_Indexに対してのヒートリカバリか取得
        /// </summary>
        public int get_HrFlag_dstOutdoor(string ps_Outdr_Index)
        {
            // Looks up the outdoor row with Rows.Find, which needs table 0's primary key to be
            // (Outdr_Index, Series) in that order. It then asks the database for the heat-recovery
            // flag of that outdoor type. It returns 0 when there is no row.
            int Flags = 0;

            //STC_OutdoorのOUTDR_IndexとSeriesから該当する、OutDR_Type を取得
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] {ps_Outdr_Index, Utils._Series });
            if (dr != null)
            {
                // HRフラグを取得
                Flags = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(dr["OutDR_Type"].ToString());
            }

            return Flags;
        }

        /// <summary>
        /// 入力したデータベースから各OUTDR_Indexに対してのv3接続可能状態を取得
        /// </summary>
        public int get_V3Flag_dstOutdoor(string ps_Outdr_Index)
        {
            // Works like get_HrFlag_dstOutdoor, but the V3 type flag comes from a new
            // DataAccess_Class instance rather than the shared mgo_Dba.
            DataAccess_Class da = new DataAccess_Class();

            //v3か？
            int Flags = 0;
            //STC_OutdoorのOUTDR_IndexとSeriesから該当する、OutDR_Type を取得
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] {ps_Outdr_Index, Utils._Series });
            if (dr != null)
            {
                Flags = da.Get_V3TypeFlag(dr["OutDR_Type"].ToString());
            }
            return Flags;
        }

        /// <summary>
        /// ヒートリカバリ選択情報を削除する
        /// </summary>
        public void Delete_HeatRecoveryInfo(string ps_OtdrIdx)
        {
            //配管情報削除
            DataView dv = MakeDtView_Connect(ps_OtdrIdx);
            // The rows are deleted from the last to the first because each deleted row leaves the
            // view at once. A forward loop would skip rows as later rows shift down. The same
            // reasoning applies to every backward delete loop below.
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
            //配管長前情報削除(別データに保存しているため別途抹消)
            dv = MakeDtView_PPLengthOntr(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }

            //配管長前情報削除(別データに保存しているため別途抹消)
            dv = MakeDtView_PPLengthInner(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }


            dv = MakeDtView_RbConnect(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
        }

        /// <summary>
        /// リモコングループ情報削除！
        /// </summary>
        public void Delete_RcGr(string ps_OtdrIdx)
        {
            // Removes all remote-controller group rows for the outdoor index, working backward
            // through the view.
            DataView dv = MakeDtView_RemoConGr(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
        }

        /// <summary>
        /// オプション情報抹消
        /// </summary>
        public void Delete_OntdoorInfo(string ps_OtdrIdx)
        {
            // Removes the outdoor rows for the index, which also removes the data they hold.
            DataView dv = MakeDtView_Outdoor(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
        }

        /// <summary>
        /// Indoor情報抹消
        /// </summary>
        public void Delete_IndoorInfo(string ps_OtdrIdx)
        {
            // Removes all indoor rows for the outdoor index.
            DataView dv = MakeDtView_Indoor(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
        }

        //2014/06/02 配管長の時選択した室内機のみ配管情報を削除する用に追加
        /// <summary>
        /// 接続配管情報抹消
        /// </summary>
        public void Delete_PipeLength(string ps_OtdrIdx)
        {
            // Removes only the inner pipe-length rows for the index, leaving the outer pipe-length
            // data in place.
            DataView dv = MakeDtView_PPLengthInner(ps_OtdrIdx);
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                dv[i].Delete();
            }
        }


        /// <summary>
        /// ＤＢに設定されていない室内機のオプションを削除する
        /// 機種・冷媒・外型式・内型式のみオールカッツで抹消・・・他のは見るか
        /// </summary>
        public void delete_notAttachedIndoorOption_SN(int pi_IndrIdx, string ps_Refrigerant,
              string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model)
        {
            // Deletes each option row of the indoor unit whose Optn_Kind the database does not
            // list for the current series, refrigerant, outdoor type, indoor type and model.
            // Options that are still listed are kept.
            DataRow[] rows = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", pi_IndrIdx));
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                int pi_Optn_Kind = STC_GLB.Cnvrt_int(0, rows[i]["Optn_Kind"].ToString());

                //非併設タイプを抹消するテーブル
                if (!STC_GLB.mgo_Dba.Is_ExistOptionDataTable_SN(Utils._Series, ps_Refrigerant
                                              , ps_OutDR_Type, ps_INDR_Type, pi_INDR_Model, pi_Optn_Kind))
                {
                    rows[i].Delete();
                }
            }
        }

        /// <summary>
        /// Same check as delete_notAttachedIndoorOption_SN, but it deletes nothing. It returns true
        /// as soon as one unlisted option kind is found, and false when the unit has no options.
        /// </summary>
        public bool IsExist_notAttachedIndoorOption_SN(int pi_IndrIdx, string ps_Refrigerant,
                      string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model)
        {
            bool bRes = false;
            DataRow[] rows = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", pi_IndrIdx));
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                int pi_Optn_Kind = STC_GLB.Cnvrt_int(0, rows[i]["Optn_Kind"].ToString());

                if (!STC_GLB.mgo_Dba.Is_ExistOptionDataTable_SN(Utils._Series, ps_Refrigerant
                                              , ps_OutDR_Type, ps_INDR_Type, pi_INDR_Model, pi_Optn_Kind))
                {
                    bRes = true;
                    break;
                }
            }

            return bRes;
        }

        /// <summary>
        /// 室内機のオプション全てを削除する
        /// </summary>
        public void Delete_AllIndoorOption(int pi_IndrIdx)
        {
            // Deletes every option row of the indoor unit, whether or not it is still listed.
            DataRow[] rows = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", pi_IndrIdx));
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                rows[i].Delete();
            }
        }

        /// <summary>
        /// 室外機のオプション全てを削除する
        /// </summary>
        public void Delete_AllOutdoorOption(string ps_OtdrIdx)
        {
            // Removes every outdoor option row for the index. It deletes by view position from the
            // end, since the view shrinks as rows are removed.
            DataView dv = MakeDtView_AllOutdoorOption(ps_OtdrIdx);
            if (dv.Count > 0)
            {
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    dv.Delete(i);
                }
            }
        }

        /// <summary>
        /// 指定された資材種別の室外機オプションを削除する
        /// </summary>
        public void Delete_MaterialOption(string ps_OtdrIdx,int pi_MaterialKind)
        {
            // Removes only the outdoor option rows of the given material kind.
            DataView dv = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dv.Count > 0)
            {
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    dv.Delete(i);
                }
            }
        }

        /// <summary>
        /// 機種が変更になった場合、選択されたオプションのうちオプション情報にないものを抹消する
        /// </summary>
        public void Delete_partOutdoorOption(string ps_OtdrIdx, string ps_prvOutdr_Model,     string ps_Outdr_Model)
        {
            // A model change removes all outdoor options. With the same model, only the
            // series-specific kind is removed: circuit-breaker options for FM, the MERSION kind
            // for V2, and nothing for other series.
            if (ps_prvOutdr_Model != ps_Outdr_Model)
            {
                Delete_AllOutdoorOption(ps_OtdrIdx);
            }
            else
            {
                int pi_MaterialKind = 0;
                if (Utils._Series == enm_Series.FM.ToString()) pi_MaterialKind = (int)enm_Material_Kind.MATERIAL_KIND_FM_CIRCUIT_BREAKER;
                else if (Utils._Series == enm_Series.V2.ToString()) pi_MaterialKind = (int)enm_Material_Kind.MATERIAL_KIND_MERSION;

                if (pi_MaterialKind >  0)
                {
                    Delete_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
                }
            }
        }

        /// <summary>
        /// 室外機のオプションのうち存在しない分削除・・・・　PrtOptionFreeSpaceに依存
        /// </summary>
        public void delete_notAttachedOutdoorOption_SN(string ps_OtdrIdx, int pi_MaterialKind, int pi_OutDR_Model)
        {
            // Deletes outdoor options of the given material kind whose Optn_ID the database no
            // longer lists for the series and outdoor model; options that are still listed are
            // kept.
            DataView dv = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dv.Count > 0)
            {
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    string ps_Optn_ID = dv[i]["Optn_ID"].ToString();

                    if (!STC_GLB.mgo_Dba.Is_ExistOutdoorOption_SN(Utils._Series, pi_MaterialKind, pi_OutDR_Model, ps_Optn_ID, 0))
                    {
                        dv[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// 室外機のオプションのうち存在しないものがあるか確認・・・・　PrtOptionFreeSpaceに依存
        /// </summary>
        public bool IsExist_notAttachedOutdoorOption_SN(string ps_OtdrIdx, int pi_MaterialKind, int pi_OutDR_Model)
        {
            // Same lookup as delete_notAttachedOutdoorOption_SN, but it only reports. It returns
            // true at the first unlisted Optn_ID.
            bool bRes = false;
            DataView dv = MakeDtView_MaterialOption(ps_OtdrIdx, pi_MaterialKind);
            if (dv.Count > 0)
            {
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    string ps_Optn_ID = dv[i]["Optn_ID"].ToString();

                    if (!STC_GLB.mgo_Dba.Is_ExistOutdoorOption_SN(Utils._Series, pi_MaterialKind, pi_OutDR_Model, ps_Optn_ID, 0))
                    {
                        bRes = true;
                        break;  //すでにＮＧが見つかった。抜ける。
                    }
                }
            }

            return bRes;

        }


        /// <summary>
        /// 指定されたオプションとＩＤ以外のオプションを削除する
        /// </summary>
        public void Delete_notAttachedOption_SN(string ps_OtdrIdx)
        {
            // Runs only for the SN series and for an outdoor index that parses above 0. It also
            // needs an outdoor row for that index.
            if (Utils._Series == enm_Series.SN.ToString()  && STC_GLB.Cnvrt_int(0, ps_OtdrIdx) > 0)
            {
                // 室外機情報からDBの機器名称称取得		//OUTDRmodel
                DataView dv = MakeDtView_Outdoor(ps_OtdrIdx);

                if (dv.Count > 0)   //トラブルシュートでこけた。其のためのチェック
                {
                    //室内機情報
                    DataView dv2 = MakeDtView_Indoor(ps_OtdrIdx);
                    for (int i = 0; i < dv2.Count; i++)
                    {
                        int Indr_Index = STC_GLB.Cnvrt_int(0, dv2[i]["INDR_Index"].ToString());

                        // If any option of an indoor unit is unlisted for its refrigerant, outdoor
                        // type, indoor type and model, all of that unit's options are removed, not
                        // only the unlisted ones.
                        if (IsExist_notAttachedIndoorOption_SN(Indr_Index
                                   , dv[0]["Refrigerant"].ToString()
                                   , dv[0]["Outdr_Type"].ToString()
                                   , dv2[i]["INDR_Type"].ToString()
                                   , STC_GLB.Cnvrt_int(0, dv2[i]["INDR_Model"].ToString())))
                        {
                            Delete_AllIndoorOption(Indr_Index);
                        }
                    }

                    // The outdoor check uses material kind 1 and the outdoor model. When an
                    // unlisted option is found, every outdoor-material option for the index is
                    // removed.
                    if(IsExist_notAttachedOutdoorOption_SN(ps_OtdrIdx, 1,
                                                  STC_GLB.Cnvrt_int(0, dv[0]["Outdr_Model"].ToString())))
                    {
                        Delete_MaterialOption(ps_OtdrIdx, (int)MaterialKind.MATERIAL_KIND_OUTDOOR);
                    }
                }
            }
        }

        /// <summary>
        /// 必須セットの登録（Common_File.c *Aug 15 2005* CommOptionMandatory Line:2344)
        /// </summary>
        public void Mandatry_UserOption(string ps_Series, string ws_Outdr_Index)
        {
            // Registers the mandatory user options for an outdoor unit. The material key is i*10 +
            // kind, where kind is 2 unless ps_Series equals the literal checked here, in which
            // case it is 1. For example, with kind 2 and the other-company setting on, keys 2 and
            // 12 are read.
            int pi_Kind = 1;

            if (ps_Series != "@@@")//SHR以外の時
            {
                pi_Kind = 2;
            }

            int i_GetNo = 1;
            // Key 1 of the PRNumber basic-info table decides the passes: when its
            // Use_OtherCmpny_Sim is "1", a second pass reads the +10 key set, otherwise only one
            // pass runs.
            DataRow dr = STC_GLB.mgo_Dba.get_D_BasicInfo((int)enm_D_Basic.PRNumber).Rows.Find(1);
            if (dr != null)
            {
                if (dr["Use_OtherCmpny_Sim"].ToString() == "1")
                {
                    i_GetNo = 2;
                }
            }

            for (int i = 0; i < i_GetNo; i++)
            {
                int Materil = i * 10 + pi_Kind;
                DataTable dt = STC_GLB.mgo_Dba.Get_M_Uoption_Mandatory(Materil);
                if (dt.Rows.Count > 0)
                {
                    // The database rows lack Series, Outdr_Index and Nos, so those columns are
                    // added and filled with one unit each, and the rows are then inserted as user
                    // options.
                    dt.Columns.Add("Series", typeof(string));
                    dt.Columns.Add("Outdr_Index", typeof(int));
                    dt.Columns.Add("Nos", typeof(int));

                    foreach (DataRow drw in dt.Rows)
                    {
                        drw["Series"] = ps_Series;
                        drw["Outdr_Index"] = ws_Outdr_Index;
                        drw["Nos"] = 1;
                    }
                    STC_GLB.mgo_Dba.Ins_D_UserOption(dt, false);
                }
            }
        }

        #region *****室内機を選択されたRBに割り当て出来るか（RB4）**************************************************
        /// <summary>
        /// ＭＵＬＴＩ１６０ｋＢと４０ｋＢを接続した時に室内機１６０ｋＢ選択時の入力制限（if ((iKind == 3) && (glo_RbInfo == 2))**する用
        /// </summary>
        public bool Can_Allocate_Indoors2MultiRb(string ps_Series,
                                 string ps_OutDR_Type, List<double> pd_IndrCapa, DataTable pdt_Rb4Indoors)
        {
            // Tests whether the indoor capacities fit a four-port RB unit, using the per-port unit
            // limit and the second value returned by get_RbMaxCapa. The limit and each capacity in
            // the caller's list are rounded in place to the capacity display precision, so the
            // caller sees the rounded values. Method A is tried first, then C, then D; the first
            // success returns true, and the assignment tables they build are not returned.
            int pi_PortNos = (int)RBPort.Rb4_4Port;
            bool bRes = false;

            int pi_maxIndrNos = STC_GLB.mgo_Dba.get_RbMaxIndoor(ps_Series, ps_OutDR_Type, pi_PortNos);
            double[] pd_MaxCapa = STC_GLB.mgo_Dba.get_RbMaxCapa(ps_Series, ps_OutDR_Type, pi_PortNos);
            pd_MaxCapa[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_MaxCapa[0]); 
            pd_MaxCapa[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_MaxCapa[1]); 

            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                pd_IndrCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_IndrCapa[i]); 
            }



            DataTable dt_AssignedRb4 = new DataTable();
            // 複数制御-定格能力とリミットレートを別に判定
            bRes = Can_Allocate_Indoors2MultiRb_Method_A(pi_PortNos, pi_maxIndrNos, pd_MaxCapa[1], pd_IndrCapa, out dt_AssignedRb4);
            if (!bRes)
            {
                List<double> d_RemainCapa;    //iRemainCapa_A

                    bRes = Can_Allocate_Indoors2MultiRb_Method_C(pi_PortNos, pi_maxIndrNos, pd_MaxCapa[1], pd_IndrCapa, out d_RemainCapa, out dt_AssignedRb4);
                    if (!bRes)
                    {
                        bRes = Can_Allocate_Indoors2MultiRb_Method_D(pi_PortNos, pi_maxIndrNos, pd_MaxCapa[1], pd_IndrCapa, out dt_AssignedRb4);
                    }
            }
            return bRes;
        }

        //容量合計だけ　基本はこれ
        private bool Can_Allocate_Indoors2MultiRb_Method_A(int pi_PortNos, int pi_maxIndrNos
                      , double pd_MaxCapa
                      , List<double> pd_IndrCapa, out DataTable pdt_AssignedRb4)
        {
            // Greedy first-fit check: it fills each port in turn with the largest remaining units
            // that still fit its capacity. A placed unit is zeroed in a sorted copy, so the
            // caller's list is untouched. The method succeeds when no capacity above 0 is left.
            // For example, a port capacity of 10, 4 units per port and units 8, 5, 4, 3 give port
            // 0 {8}, port 1 {5, 4} and port 2 {3}, so the result is true.
            pdt_AssignedRb4 = Make_AssignedRb4Indoors();

            bool bRes = false;
            List<double> dIndrCapa = new List<double>(pd_IndrCapa);
            dIndrCapa.Sort();
            dIndrCapa.Reverse();

            double[] d_remainCapa = new double[pi_PortNos];
            int[] i_remainNo = new int[pi_PortNos];
            int[] i_ExpandOrder = new int[pi_PortNos];

            for (int i = 0; i < i_ExpandOrder.Length; i++)
            {
                i_ExpandOrder[i] = 0;
            }


            for (int i = 0; i < pi_PortNos; i++)
            {
                d_remainCapa[i] = pd_MaxCapa;
                i_remainNo[i] = pi_maxIndrNos;
            }

            //すべてのＲＢに対する
            for (int i = 0; i < pi_PortNos; i++)
            {
                //すべての室内機を配置して割り振り
                for (int j = 0; j < pd_IndrCapa.Count; j++)
                {
                    // A unit is placed only when its capacity is above 0 and fits exactly or under
                    // the remaining amount. The remaining amount is rounded after each subtraction
                    // so that floating-point leftovers do not block an exact fit.
                    if (dIndrCapa[j] > 0 && d_remainCapa[i] - dIndrCapa[j] >= 0)
                    {
                        i_remainNo[i]--;
                        d_remainCapa[i] -= dIndrCapa[j];
                        d_remainCapa[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, d_remainCapa[i]); 
                        i_ExpandOrder[i]++;

                        // Each placement is recorded with the port number and its order within
                        // that port. The model code holds the capacity, and the indoor index and
                        // future flag stay 0.
                        DataRow dr = pdt_AssignedRb4.NewRow();;
                        dr["NozzleNbr"] = i;
                        dr["NzExtention"] = i_ExpandOrder[i];
                        dr["INDR_ModelCD"] = dIndrCapa[j];
                        dr["INDR_Index"] = 0;
                        dr["FutureFlag"] = 0;
                        pdt_AssignedRb4.Rows.Add(dr);

                        dIndrCapa[j] = 0;
                    }
                    // A port stops taking units once its unit count or capacity is used up. The
                    // next port then starts again from the largest unit not yet placed.
                    if (i_remainNo[i] <= 0 || d_remainCapa[i] <= 0)
                    {
                        break;
                    }
                }
            }
            // A unit with capacity 0 is never recorded, yet it never causes a failure either. Only
            // unplaced units above 0 make the result false.
            bRes = true;
            for (int i = 0; i < pd_IndrCapa.Count; i++)
            {
                if (dIndrCapa[i] > 0)
                {
                    bRes = false;
                    break;
                }
            }
            return bRes;
        }

        #endregion
    }
}
