/*
 * Reworks the branch-piping rows in Utils._dstOutdoor.Tables[1] so that each outdoor unit listed
 * in Tables[0] has one connection order per indoor unit, and then decides which branch groups keep
 * a header. EachConnectionControl reads each connection order's rows into a list of DanInfo values
 * (one entry per Dan level) plus a parallel HdrList of header values. When there are more orders
 * than indoor units, it trims those lists, merges duplicate levels with DelDaburiDan and writes
 * every row back through MakeConnectInfo. When there are fewer, it appends default rows instead.
 * Both paths then re-read the table and pass header groups with their capacities to AbleAddHeader,
 * which deletes undersized or unmatched headers and sets the type of the rest. Only the V2 and J
 * series are reshaped.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.Collections.Generic;
using System.Data;

namespace Inst_Const.Modure
{
    public class ConnectionClass
    {
        /// <summary>
        /// 分岐制御と各案分の配管を設定
        /// </summary>
        public void ConnectionControl()
        {
            // 室外機情報を基調に回す
            foreach (DataRow drOutdr in Utils._dstOutdoor.Tables[0].Rows)
            {
                // The outdoor key is passed on as a string and later spliced unquoted into
                // DataTable.Select filters.
                EachConnectionControl(drOutdr["Outdr_Index"].ToString());
            }
        }


        /// <summary>
        /// ヘッダーを追加出来るか確認する
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="HdrList"></param>
        /// <param name="MdlDCList"></param>
        private void AbleAddHeader(string ps_Outdr_Index, List<int> HdrList, List<double> MdlDCList)
        {
            CommonModule clsCom = new CommonModule();

            // piDnCount counts entries in the open group, piHdrGr is that group's number (-1
            // before any group), and psMdlDCTtl sums their capacities. Groups that keep a header
            // go into lstHdrGr/lstHdrType and are applied only after every removal is done.
            int piDnCount = 0;
            int piHdrGr = -1;
            double psMdlDCTtl = 0;
            List<int> lstHdrGr = new List<int>();
            List<int> lstHdrType = new List<int>();

            // 分岐のグループを調べる
            for (int i = 0; i < HdrList.Count; i++)
            {
                // A zero means that connection order ends without a header. It is skipped without
                // closing the open group, so [2,0,2] counts as group 2 with two entries.
                if (HdrList[i] != 0)
                {
                    // A group closes only when a higher number appears. A lower nonzero value that
                    // differs, such as 3 after 5, matches neither branch and is dropped.
                    if (HdrList[i] > piHdrGr)
                    {
                        if (piHdrGr != -1)
                        {
                            if (piDnCount < 3)
                            {
                                // 段数のカウントが3未満ならヘッダ削除
                                removeHeader(ps_Outdr_Index, piHdrGr);
                            }
                            else
                            {
                                // ヘッダーモデル名称を取得
                                int hdrType = 1;
                                // Groups of 3 to 6 entries ask for header type 1 and larger groups
                                // for type 2; 7 entries gives type 2.
                                if (piDnCount > 6)
                                {
                                    hdrType = 2;
                                }

                                // A "@@@" result for this type and summed capacity is treated as
                                // no existing model size, so the header is removed.
                                if (clsCom.get_HeaderModel(hdrType, psMdlDCTtl) == "@@@")
                                {
                                    // 存在しないサイズの場合
                                    removeHeader(ps_Outdr_Index, piHdrGr);
                                }
                                else
                                {
                                    // 既存の配管の種類を更新
                                    lstHdrGr.Add(piHdrGr);
                                    lstHdrType.Add(hdrType);
                                }
                            }
                        }

                        // カウント情報をクリア
                        piHdrGr = HdrList[i];
                        // The new group starts with this entry's capacity and a count of one.
                        psMdlDCTtl = MdlDCList[i];
                        piDnCount = 1;
                    }
                    else if (HdrList[i] == piHdrGr)
                    {
                        // 合計容量を加算
                        psMdlDCTtl += MdlDCList[i];

                        // 段数カウントアップ
                        piDnCount++;
                    }
                }
            }

            // ループ後の最終分岐分を検査
            if (piHdrGr != -1)
            {
                // The last group never sees a higher value, so it is closed here by the same
                // rules. For example, [0,2,2,2,5,5] closes group 2 with three entries (type 1)
                // inside the loop, and group 5 with two entries is removed here.
                if (piDnCount < 3)
                {
                    // 段数のカウントが3未満ならヘッダ削除
                    removeHeader(ps_Outdr_Index, piHdrGr);
                }
                else
                {
                    // ヘッダーモデル名称を取得
                    int hdrType = 1;
                    if (piDnCount > 6)
                    {
                        hdrType = 2;
                    }

                    if (clsCom.get_HeaderModel(hdrType, psMdlDCTtl) == "@@@")
                    {
                        // 存在しないサイズの場合
                        removeHeader(ps_Outdr_Index, piHdrGr);
                    }
                    else
                    {
                        // 既存の配管の種類を更新
                        lstHdrGr.Add(piHdrGr);
                        lstHdrType.Add(hdrType);
                    }
                }
            }

            if (lstHdrGr.Count > 0)
            {
                for (int i = 0; i < lstHdrGr.Count; i++)
                {
                    // lstHdrGr and lstHdrType are filled together, so index i pairs a group with
                    // its type.
                    CorectHeaderType(ps_Outdr_Index, lstHdrGr[i], lstHdrType[i]);
                }
            }
        }

        /// <summary>
        /// ヘッダーを配管情報から削除
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="pi_HdrGr"></param>
        private void removeHeader(string ps_Outdr_Index, int pi_HdrGr)
        {
            // Selects this outdoor unit's rows that carry a header and whose DanInfo is the group
            // number. Both values are formatted unquoted, so they compare as numbers.
            // DataRow.Delete marks existing rows deleted and detaches rows that were only added.
            string sAddSet = "Outdr_Index = {0} And HdrInfo <> 0 And DanInfo = {1}";
            sAddSet = string.Format(sAddSet, ps_Outdr_Index, pi_HdrGr);

            foreach (DataRow drChk in Utils._dstOutdoor.Tables[1].Select(sAddSet))
                drChk.Delete();
        }

        /// <summary>
        /// ヘッダーの種類を変更
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="FstIndr"></param>
        /// <param name="HdrType"></param>
        private void CorectHeaderType(string ps_Outdr_Index, int FstIndr, int HdrType)
        {
            // Type changes are applied only for the V2 and J series.
            if (Utils._Series != enm_Series.V2.ToString() && Utils._Series != enm_Series.J.ToString())
            {
                return;
            }

            CommonModule clsCom = new CommonModule();
            DataView dvCnct = clsCom.MakeDtView_Connect(ps_Outdr_Index);

            // 設定を変更
            int dvDanCount = clsCom.MakeDtView_CnectOrder(ps_Outdr_Index, FstIndr.ToString()).Count - 1;
            for (int i = 0; i < dvCnct.Count; i++)
            {
                // Only the last-level header row of that branch is retyped. Writing through the
                // DataRowView updates the underlying table row.
                if (dvCnct[i]["Dan"].ToString() == dvDanCount.ToString() &&
                    dvCnct[i]["HdrInfo"].ToString() != "0" && dvCnct[i]["DanInfo"].ToString() == FstIndr.ToString())
                {
                    // 最終段番号かつヘッダー付き設定かつ分岐開始が同一
                    dvCnct[i]["HdrInfo"] = HdrType;
                }
            }
        }

        /// <summary>
        /// 分岐配管登録
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        public void EachConnectionControl(string ps_Outdr_Index)
        {
            // Other series leave the connection rows untouched.
            if (Utils._Series != enm_Series.V2.ToString() && Utils._Series != enm_Series.J.ToString())
            {
                return;
            }

            CommonModule clsCom = new CommonModule();
            // danGrLists[k] holds the DanInfo values of connection order k+1 in Dan order, and
            // HdrList[k] holds the HdrInfo of its last row. Every removal below drops the same
            // index from both lists so they stay aligned.
            List<List<int>> danGrLists = new List<List<int>>();
            List<int> HdrList = new List<int>();
            DataView dvIndr = clsCom.MakeDtView_Indoor(ps_Outdr_Index);
            if (dvIndr.Count > 0)
            {
                // STEP1 - ペアリング済みの室内機と現在の配管に差がある場合
                DataView dvCnct = clsCom.MakeDtView_Connect(ps_Outdr_Index);
                // Each row of this view supplies the CnectOrder whose full set of rows is read
                // next.
                DataView dvHdrConnect = clsCom.MakeDtView_Connect(ps_Outdr_Index, "0");
                if (dvHdrConnect.Count > 0)
                {
                    // 現在の配管情報を登録
                    for (int iCnt = 0; iCnt < dvHdrConnect.Count; iCnt++)
                    {
                        List<int> danGrList = new List<int>();
                        int iCnt2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvHdrConnect[iCnt]["CnectOrder"].ToString());
                        DataView dvCnctOrder = clsCom.MakeDtView_CnectOrder(ps_Outdr_Index, iCnt2.ToString());
                        for (int iCnt3 = 0; iCnt3 < dvCnctOrder.Count; iCnt3++)
                        {
                            danGrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvCnctOrder[iCnt3]["DanInfo"].ToString()));
                            // Only the deepest row of an order carries that order's header value.
                            if (iCnt3 == dvCnctOrder.Count - 1)
                            {
                                HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvCnctOrder[iCnt3]["HdrInfo"].ToString()));
                            }
                        }
                        danGrLists.Add(danGrList);
                    }
                    // n below stands for dvIndr.Count, the number of indoor units that must
                    // remain.
                    if (dvHdrConnect.Count > dvIndr.Count)
                    {
                        // 接続行数より室内機数が小さい場合の調整処理
                        if (dvIndr.Count == 1)
                        {
                            // 室内機数1なら、接続行を全て削除「削除はDelフラグだけ」
                            DataRow[] drs1 = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index);
                            foreach (DataRow row in drs1)
                                row.Delete();
                        }
                        else
                        {
                            // This checks the header value of the last connection that survives,
                            // index n-1.
                            if (HdrList[dvIndr.Count - 1] != 0)
                            {
                                // Loop分岐だった場合の処理
                                int danCount = danGrLists[dvIndr.Count - 1].Count - 1;
                                // danCount is the deepest level of list n-1 and targetDanNum its
                                // DanInfo. The search returns the first list with that value at
                                // that level, which is at most n-1 because list n-1 matches
                                // itself.
                                int targetDanNum = danGrLists[dvIndr.Count - 1][danCount];
                                int firstIndex = serchHeaderFirst(danCount, targetDanNum, danGrLists);
                                if (firstIndex >= 0)
                                {
                                    // 既存の配管情報を削除
                                    for (int j = danGrLists.Count - 1; j >= firstIndex; j--)
                                    {
                                        danGrLists.RemoveAt(j);
                                        HdrList.RemoveAt(j);
                                    }

                                    if (firstIndex != dvIndr.Count - 1)
                                    {
                                        for (int j = firstIndex; j < dvIndr.Count; j++)
                                        {
                                            // 既存の段数と一致するリストを作成
                                            List<int> danGrList = new List<int>();
                                            // Each rebuilt list has two levels: 1, then
                                            // firstIndex+1 as the branch number.
                                            for (int iCnt4 = 0; iCnt4 < 2; iCnt4++)
                                            {
                                                if (iCnt4 == 0)
                                                {
                                                    danGrList.Add(1);
                                                }
                                                else
                                                {
                                                    danGrList.Add(firstIndex + 1);
                                                }
                                            }
                                            danGrLists.Add(danGrList);
                                            HdrList.Add(1);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 最後の接続
                                int danCount = danGrLists[dvIndr.Count - 1].Count - 1;
                                // befInfo is the DanInfo on the deepest level of list n-1.
                                int befInfo = danGrLists[dvIndr.Count - 1][danCount];
                                // This step is skipped when list n-1 has a single level or its
                                // last value equals n.
                                if (danCount != 0 && befInfo != dvIndr.Count)
                                {
                                    // 最後のリストから2番目の分岐情報を取得
                                    int sndDan = serchHeaderFirst(danCount, befInfo, danGrLists);
                                    // If the first list sharing that branch value sits directly
                                    // before n-1, its deepest level is dropped. With n=4 and
                                    // sndDan=2, 4-1-2=1, so list 2 loses its last entry.
                                    if ((dvIndr.Count - 1 - sndDan) == 1)
                                    {
                                        // 最後の分岐から2番目までの差が1なら
                                        // 最後の行を削除
                                        int lastD = danGrLists[sndDan].Count - 1;
                                        danGrLists[sndDan].RemoveAt(lastD);
                                    }
                                }

                                // 最後から2つ以下なら行削除
                                for (int j = danGrLists.Count - 1; j >= dvIndr.Count - 1; j--)
                                {
                                    danGrLists.RemoveAt(j);
                                    HdrList.RemoveAt(j);
                                }

                                // 最後の行を追加
                                List<int> danGrList = new List<int>();
                                danGrList.Add(1);
                                danGrLists.Add(danGrList);
                                HdrList.Add(0);
                            }

                            // 重複した分岐情報を持つとき一つの分岐配管を削除する
                            DelDaburiDan(ref danGrLists);

                            // 処理後の配管情報を再設定
                            MakeConnectInfo(ps_Outdr_Index, danGrLists, HdrList);
                        }
                    }
                    else if (dvHdrConnect.Count < dvIndr.Count)
                    {
                        // 接続行数より室内機数が大きい場合の調整処理
                        for (int i = dvHdrConnect.Count; i < dvIndr.Count; i++)
                        {
                            //行追加
                            DataRow newRow = Utils._dstOutdoor.Tables[1].NewRow();
                            newRow["Outdr_Index"] = Convert.ToInt32(ps_Outdr_Index);
                            newRow["Series"] = Utils._Series;
                            newRow["CnectOrder"] = i + 1;
                            newRow["Dan"] = 0;
                            newRow["DanInfo"] = 1;
                            newRow["HdrInfo"] = 0;
                            newRow["SPInfo"] = 1;
                            if (i == dvIndr.Count - 1)
                            {
                                newRow["SPInfo"] = 0;
                            }
                            newRow["Sum_INDR_ModelCD_Hor"] = 0d;
                            newRow["Sum_INDR_ModelCD_Ver"] = 0d;

                            Utils._dstOutdoor.Tables[1].Rows.Add(newRow);
                        }
                    }
                }

                // ヘッダーすぐつなげれる場合はヘッダーにする処理
                List<double> HdrMdlDCList = new List<double>();
                // HdrList is reused for the header check, now holding group numbers instead of raw
                // HdrInfo values.
                HdrList.Clear();

                // The views are requested again so the check sees the rows added or deleted above.
                dvCnct = clsCom.MakeDtView_Connect(ps_Outdr_Index);
                dvHdrConnect = clsCom.MakeDtView_Connect(ps_Outdr_Index, "0");
                if (dvHdrConnect.Count > 0)
                {
                    for (int iCnt = 0; iCnt < dvHdrConnect.Count; iCnt++)
                    {
                        int iCnt2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvHdrConnect[iCnt]["CnectOrder"].ToString());
                        DataView dvCnctOrder = clsCom.MakeDtView_CnectOrder(ps_Outdr_Index, iCnt2.ToString());
                        for (int iCnt3 = 0; iCnt3 < dvCnctOrder.Count; iCnt3++)
                        {
                            if (iCnt3 == dvCnctOrder.Count - 1)
                            {
                                // Each order adds one entry: its DanInfo as the group number when
                                // its last row has a header, otherwise 0. Its Sum_INDR_ModelCD_Hor
                                // goes at the same index of HdrMdlDCList.
                                if (dvCnctOrder[iCnt3]["HdrInfo"].ToString() != "0")
                                {
                                    HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvCnctOrder[iCnt3]["DanInfo"].ToString()));
                                }
                                else
                                {
                                    HdrList.Add(0);
                                }

                                HdrMdlDCList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dvCnctOrder[iCnt3]["Sum_INDR_ModelCD_Hor"].ToString()));
                            }
                        }
                    }

                    AbleAddHeader(ps_Outdr_Index, HdrList, HdrMdlDCList);
                }
            }
            else
            {
                // With no indoor units, every connection row of this outdoor unit is deleted.
                DataRow[] drs1 = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index);
                foreach (DataRow row in drs1)
                    row.Delete();
            }
        }


        /// <summary>
        /// 最初にヘッダが見つかった室内機のリストを取得する
        /// </summary>
        /// <param name="pi_dan">段数の何番目か調べる</param>
        /// <param name="pi_HdrInf">分岐配管番号</param>
        /// <param name="danGrLists">分岐情報を格納したリスト</param>
        /// <returns></returns>
        private int serchHeaderFirst(int pi_dan, int pi_HdrInf, List<List<int>> danGrLists)
        {
            // Returns the first list whose entry at level pi_dan equals pi_HdrInf, or -1. Lists
            // too short to have that level are skipped.
            int iResult = -1;
            for (int i = 0; i < danGrLists.Count; i++)
            {
                if (danGrLists[i].Count > pi_dan)
                {
                    if (danGrLists[i][pi_dan] == pi_HdrInf)
                    {
                        iResult = i;
                        break;
                    }
                }
            }

            return iResult;
        }


        /// <summary>
        /// 重複した分岐情報を持つとき一つの分岐配管を削除する
        /// </summary>
        private void DelDaburiDan(ref List<List<int>> p_danGrLists)
        {
            // iMaxDan is the longest list length at entry and bounds the levels examined.
            int iMaxDan = 0;
            for (int i = 0; i < p_danGrLists.Count; i++)
            {
                if (iMaxDan < p_danGrLists[i].Count)
                {
                    iMaxDan = p_danGrLists[i].Count;
                }
            }
            bool IsDelData = true;
            // Each deletion breaks out of both loops and starts a new pass, because the lists have
            // changed. The loop ends after a pass that deletes nothing, and every other pass
            // removes at least one entry.
            while (IsDelData)
            {
                IsDelData = false;
                // Only levels 1 to iMaxDan-2 are checked, never level 0.
                for (int i = 1; i < iMaxDan - 1; i++)
                {
                    for (int j = 0; j < p_danGrLists.Count; j++)
                    {
                        if (p_danGrLists[j].Count > i)
                        {
                            // A value of j+1 at level i means the branch at that level names this
                            // list's own position.
                            if (p_danGrLists[j][i] == j + 1)
                            {
                                int firstIndex = serchSameDanLastIndx(i, j + 1, p_danGrLists);
                                // If the run of that value at level i ends at j, level i is
                                // removed from list j alone. For example, [1,1,1] and [1,2] shrink
                                // to [1] and [1] over three passes.
                                if (firstIndex == j)
                                {
                                    //同一の分岐情報ひとつだった時
                                    DeleteDaneInfo(j, j, i, ref p_danGrLists);
                                    IsDelData = true;
                                    break;
                                }
                                else
                                {
                                    //同一の分岐情報が複数(2つ以上)だった時
                                    if (p_danGrLists[j].Count > i + 1)
                                    {
                                        // This applies when the same value repeats at level i+1 of
                                        // list j.
                                        if (p_danGrLists[j][i + 1] == j + 1)
                                        {
                                            int laseIndex = serchSameDanLastIndx(i + 1, j + 1, p_danGrLists);
                                            // If the run at level i+1 ends at the same list as the
                                            // run at level i, level i is removed from every list
                                            // from j to firstIndex.
                                            if (firstIndex == laseIndex)
                                            {
                                                //連続した分岐数が同じ2セットがあった場合
                                                DeleteDaneInfo(j, firstIndex, i, ref p_danGrLists);
                                                IsDelData = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (IsDelData)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 指定した分岐情報を削除する
        /// </summary>
        /// <param name="pi_sttidx">削除を開始する分岐</param>
        /// <param name="pi_lstidx">削除を終了する分岐</param>
        /// <param name="dan">分岐情報の段が何段目かを示す</param>
        /// <param name="p_danGrLists">分岐情報を格納したリスト</param>
        private void DeleteDaneInfo(int pi_sttidx, int pi_lstidx, int dan, ref List<List<int>> p_danGrLists)
        {
            // List.RemoveAt throws ArgumentOutOfRangeException if any list in the range has no
            // entry at position dan.
            for (int i = pi_lstidx; i >= pi_sttidx; i--)
            {
                p_danGrLists[i].RemoveAt(dan);
            }
        }

        /// <summary>
        /// 最後に分岐する室内機のリスト位置をを取得する
        /// </summary>
        /// <param name="dan">段数の何番目か調べる</param>
        /// <param name="danInfo">分岐情報</param>
        /// <param name="p_danGrLists">分岐情報がリスト格納されたリスト</param>
        /// <returns></returns>
        private int serchSameDanLastIndx(int dan, int danInfo, List<List<int>> p_danGrLists)
        {
            // Returns the last index of the first consecutive run of lists holding danInfo at
            // level dan, or -1. Lists too short to have that level do not break the run. For level
            // values [1,3,3,2,3] and danInfo 3, the result is 2.
            int iResult = -1;
            for (int i = 0; i < p_danGrLists.Count; i++)
            {
                if (p_danGrLists[i].Count > dan)
                {
                    if (p_danGrLists[i][dan] == danInfo)
                    {
                        iResult = i;
                    }
                    else
                    {
                        if (iResult >= 0)
                        {
                            break;
                        }
                    }
                }
            }

            return iResult;
        }


        /// <summary>
        /// 分岐情報を分岐リストから設定する
        /// </summary>
        /// <param name="p_danGrLists">分岐情報が格納されたリスト</param>
        private void MakeConnectInfo(string ps_Outdr_Index, List<List<int>> p_danGrLists, List<int> HdrList)
        {
            //処理後対象テーブルを削除
            DataRow[] drs1 = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index);
            foreach (DataRow row in drs1)
                row.Delete();

            for (int i = 0; i < p_danGrLists.Count; i++)
            {
                for (int j = 0; j < p_danGrLists[i].Count; j++)
                {
                    //行追加
                    DataRow newRow = Utils._dstOutdoor.Tables[1].NewRow();
                    newRow["Outdr_Index"] = ps_Outdr_Index;
                    newRow["Series"] = Utils._Series;
                    newRow["CnectOrder"] = i + 1;
                    newRow["Dan"] = j;
                    newRow["DanInfo"] = p_danGrLists[i][j];
                    if (p_danGrLists[i].Count - 1 == j)
                    {
                        newRow["HdrInfo"] = HdrList[i];
                    }
                    else
                    {
                        newRow["HdrInfo"] = 0;
                    }

                    newRow["SPInfo"] = 0;

                    Utils._dstOutdoor.Tables[1].Rows.Add(newRow);
                }
            }
        }


        /// <summary>
        /// Runs the same header check as the end of EachConnectionControl, but takes connection
        /// orders from the indoor rows and capacities from their Rer_TC. There is no series check
        /// at this level, so removeHeader runs for any series, while CorectHeaderType returns early
        /// outside V2 and J.
        /// </summary>
        public void Check_HeaderConnect(string ps_Outdr_Index)
        {
            CommonModule clsCom = new CommonModule();
            List<int> HdrList = new List<int>();
            List<double> HdrMdlDCList = new List<double>();

            DataView dvCnct = clsCom.MakeDtView_Connect(ps_Outdr_Index);
            DataView dvIndr = clsCom.MakeDtView_Indoor(ps_Outdr_Index);
            if (dvIndr.Count > 0)
            {
                for (int iCnt = 0; iCnt < dvIndr.Count; iCnt++)
                {
                    int iCnt2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvIndr[iCnt]["CnectOrder"].ToString());
                    DataView dvCnctOrder = clsCom.MakeDtView_CnectOrder(ps_Outdr_Index, iCnt2.ToString());
                    for (int iCnt3 = 0; iCnt3 < dvCnctOrder.Count; iCnt3++)
                    {
                        if (iCnt3 == dvCnctOrder.Count - 1)
                        {
                            if (dvCnctOrder[iCnt3]["HdrInfo"].ToString() != "0")
                            {
                                HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvCnctOrder[iCnt3]["DanInfo"].ToString()));
                            }
                            else
                            {
                                HdrList.Add(0);
                            }

                            // The capacity comes from the indoor row, not from the connection
                            // row's Sum_INDR_ModelCD_Hor.
                            HdrMdlDCList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dvIndr[iCnt]["Rer_TC"].ToString()));
                        }
                    }
                }

                AbleAddHeader(ps_Outdr_Index, HdrList, HdrMdlDCList);
            }
        }
    }
}
