/*
 * Keeps the piping connection rows of each outdoor unit (Utils._dstOutdoor.Tables[1]) in step with
 * its indoor units. EachConnectionControl does this only for the V2 and J series. It reads each
 * connection order into a list of DanInfo values by stage, plus the header value of the last
 * stage. When the connection and indoor counts differ it trims or appends entries and rewrites the
 * rows. It then passes each connection's header id and capacity to AbleAddHeader. AbleAddHeader
 * groups connections by header id, removes headers whose group is too small or has no model
 * through removeHeader (which re-runs Check_DanGroupe), and retypes the groups that pass through
 * CorectHeaderType.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using NewVRF;
using NewVRF.ClsSTC_GLB;
using System.Windows.Forms;
using NewVRF.Modure;
namespace NewVRF.Modure
{
    public class ConnectionClass
    {

        //接続計算
        public void ConnectionControl() {
            // Tables[0] holds one row per outdoor unit. Each unit is processed on its own, and its
            // Outdr_Index text is also used to build the Select filters on Tables[1].
            foreach (DataRow dr in Utils._dstOutdoor.Tables[0].Rows) {
                this.EachConnectionControl(dr["Outdr_Index"].ToString());
            }
        }

        /// <summary>
        /// ヘッダー接続の可否を判定し、接続できないヘッダーを解除する。
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        private void AbleAddHeader(string ps_Outdr_Index, List<int> HdrList, List<double> MdlDCList) {
            CommonModule commMod = new CommonModule();

            // dk_TTL counts the connections in the current header group and int_HdrGr is that
            // group's id (-1 before the first group). dkSum_Value sums their capacity values.
            // Groups that pass are queued in hdrSetIndx and hdrType and are only retyped after the
            // whole list has been scanned.
            int dk_TTL = 0;
            int int_HdrGr = -1;
            double dkSum_Value = 0;
            List<int> hdrSetIndx = new List<int>();
            List<int> hdrType = new List<int>();

            // HdrList and MdlDCList run in parallel, one entry per connection, and zeros mean no
            // header. A group closes when a larger id appears. A nonzero id lower than the current
            // group matches neither branch and is ignored. Example: ids [0,2,2,2,5,5] with values
            // [4,1,2,1.5,3,3] give group 2 (3 members, sum 4.5) and group 5 (2 members).
            for (int dkCnt = 0; dkCnt < HdrList.Count; dkCnt++) {
                if (HdrList[dkCnt] != 0) {
                    if (HdrList[dkCnt] > int_HdrGr) {
                        if (int_HdrGr != -1) {
                            // A group of fewer than three connections cannot keep a header, so in
                            // the example group 5 with two members is removed.
                            if (dk_TTL < 3) {
                                this.removeHeader(ps_Outdr_Index, int_HdrGr);
                            }
                            else {
                                int AbleType = 1; //ﾍｯﾀﾞｰﾀｲﾌﾟ1

                                // Seven or more connections need type 2 instead of type 1; groups
                                // of three to six stay type 1.
                                if (dk_TTL > 6) {
                                    AbleType = 2;//スーパーヘッダー
                                }
                                // A "@@@" result from get_HeaderModel for this type and summed
                                // capacity is handled like a too-small group, and the header is
                                // removed.
                                if (commMod.get_HeaderModel(AbleType, dkSum_Value) == "@@@") {
                                    this.removeHeader(ps_Outdr_Index, int_HdrGr);
                                }
                                else {
                                    hdrSetIndx.Add(int_HdrGr);
                                    hdrType.Add(AbleType);

                                }
                            }
                        }

                        // Opens a new group with this connection as its first member and its
                        // capacity as the starting sum.
                        int_HdrGr = HdrList[dkCnt];
                        dkSum_Value = MdlDCList[dkCnt];
                        dk_TTL = 1;
                    }
                    else if (HdrList[dkCnt] == int_HdrGr) {
                        dkSum_Value = dkSum_Value + MdlDCList[dkCnt];
                        dk_TTL = dk_TTL + 1;
                    }
                }
            }

            // The last group has no larger id after it, so it is closed here under the same rules
            // as inside the loop.
            if (int_HdrGr != -1) {
                if (dk_TTL < 3) {
                    this.removeHeader(ps_Outdr_Index, int_HdrGr);
                }
                else {

                    int AbleType = 1; //ﾍｯﾀﾞｰﾀｲﾌﾟ1
                    if (dk_TTL > 6) {
                        AbleType = 2;//スーパーヘッダー
                    }
                    if (commMod.get_HeaderModel(AbleType, dkSum_Value) == "@@@") {
                        this.removeHeader(ps_Outdr_Index, int_HdrGr);
                    }
                    else {
                        hdrSetIndx.Add(int_HdrGr);
                        hdrType.Add(AbleType);
                    }


                }
            }

            // Retyping runs after all removals, so CorectHeaderType reads the connection rows as
            // every removeHeader call left them.
            if (hdrSetIndx.Count > 0) {
                for (int i_Cnt = 0; i_Cnt < hdrSetIndx.Count; i_Cnt++) {
                    this.CorectHeaderType(ps_Outdr_Index, hdrSetIndx[i_Cnt], hdrType[i_Cnt]);
                }
            }


        }

        private void removeHeader(string ps_Outdr_Index,int pi_HdrGr) {
            // With the heat-recovery flag at 1, the matching rows stay and only their HdrInfo is
            // cleared; any other flag value deletes them.
            int li_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(ps_Outdr_Index, Utils._Series);
            // Selects this outdoor unit's rows that carry a header and belong to group pi_HdrGr by
            // their DanInfo.
            string ls_ConnrctFilter = "Outdr_Index = {0} And HdrInfo <> 0 And DanInfo = {1}";
            ls_ConnrctFilter = string.Format(ls_ConnrctFilter, ps_Outdr_Index, pi_HdrGr);
            foreach (DataRow drJCnnct in Utils._dstOutdoor.Tables[1].Select(ls_ConnrctFilter)) {
                if (li_HrFlag == 1) {
                    drJCnnct["HdrInfo"] = 0;
                }
                else {
                    drJCnnct.Delete();
                }
            }
            // Clearing or deleting rows changes the branch structure, so the stage groups are
            // re-checked every time a header is removed.
            this.Check_DanGroupe(ps_Outdr_Index, li_HrFlag);
        }

        /// <summary>
        /// 分岐段グループを再チェックし、配管情報を更新
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="pi_HrFlag"></param>
        private void Check_DanGroupe(string ps_Outdr_Index, int pi_HrFlag)
        {
            Indoor_Delete_Class indrDelClass = new Indoor_Delete_Class();
            CommonModule commodule = new CommonModule();
            int li_OutIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);

            DataView dtVIndoor = commodule.MakeDtView_Indoor(ps_Outdr_Index);
            DataView dtVJConnect = commodule.MakeDtView_Connect(ps_Outdr_Index);
            DataView dtVRbConnect = commodule.MakeDtView_RbConnect(ps_Outdr_Index);

            indrDelClass.OutdoorIndex = li_OutIndex;
            indrDelClass.HeatReconery = pi_HrFlag;
            // ToTable returns new tables, so Indoor_Delete_Class works on copies. Its result only
            // reaches the stored data through the two Update calls at the end.
            indrDelClass.Dtbl_Indoor = dtVIndoor.ToTable();
            indrDelClass.Dtbl_Connect = dtVJConnect.ToTable();
            // MakeDtView_RbConnect may return null, and then Dtbl_RbConnect is set to null.
            indrDelClass.Dtbl_RbConnect = dtVRbConnect?.ToTable();

            indrDelClass.Check_DanGroupe();

            // The tables are read back after Check_DanGroupe because that call may have changed
            // the copies.
            DataTable dt_CnnectTbl = indrDelClass.Dtbl_Connect;
            DataTable dt_RevvrBtwnct = indrDelClass.Dtbl_RbConnect;


            commodule.Update_ConnectInf(li_OutIndex, dt_CnnectTbl);
            commodule.Update_RbConnect(li_OutIndex, dt_RevvrBtwnct, pi_HrFlag);
        }


        /// <summary>
        /// H-LINKﾍｯﾀﾞｰ仕様に併せて、ヘッダー仕様を強制変更
        /// </summary>
        /// <param name="FstIndr"></param>
        private void CorectHeaderType(string ps_Outdr_Index,int FstIndr,int HdrType) {

            // Only the V2 and J series are retyped; other series keep their header values.
            if (!(Utils._Series == enm_Series.V2.ToString() || Utils._Series == enm_Series.J.ToString())) {
                return;
            }

            CommonModule commOdul = new CommonModule();
            DataView dtViwConnect =commOdul.MakeDtView_Connect(ps_Outdr_Index);

            // The group id is used as a connection order, so the header group is found through its
            // first connection. That connection's row count minus one gives the stage index where
            // the header rows sit.
            DataView dtViwConnectPar = commOdul.MakeDtView_CnectOrder(ps_Outdr_Index, FstIndr.ToString());

            int li_HdrBf = dtViwConnectPar.Count - 1;


            // Every row of the outdoor unit at that stage that has a header and a DanInfo equal to
            // the group id gets the new type, written through its DataRowView. Example: if
            // connection 2 has stages 0 to 2, rows at Dan 2 with DanInfo 2 and nonzero HdrInfo are
            // set to 1 or 2.
            for (int i_Cnt = 0; i_Cnt < dtViwConnect.Count; i_Cnt++) {
                if (dtViwConnect[i_Cnt]["Dan"].ToString() == li_HdrBf.ToString() &&
                        dtViwConnect[i_Cnt]["HdrInfo"].ToString() != "0" &&
                   dtViwConnect[i_Cnt]["DanInfo"].ToString() == FstIndr.ToString() ) {

                    dtViwConnect[i_Cnt]["HdrInfo"] = HdrType;
                }
            }


        }

        /// <summary>
        /// 右下配管リストの中身を計算し、データテーブル(Connect)に登録
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        public void EachConnectionControl(string ps_Outdr_Index)
        {
            // For series other than V2 and J, the connection rows are left untouched.
            if (Utils._Series != enm_Series.V2.ToString() && Utils._Series != enm_Series.J.ToString()) {
                return;
            }


            CommonModule commonModel = new CommonModule();
            // danGrLists[i] holds connection i's DanInfo values by stage, and HdrList[i] holds the
            // HdrInfo of that connection's last stage. Both follow the row order of dtViwCnectDan.
            List<List<int>> danGrLists = new List<List<int>>();
            List<int> HdrList = new List<int>();


            DataView dtViw_Indr = commonModel.MakeDtView_Indoor(ps_Outdr_Index);//室内機情報(JR-InDoor)
            if (dtViw_Indr.Count > 0) {
                DataView dtViwConnect = commonModel.MakeDtView_Connect(ps_Outdr_Index);//配管情報(JR-Connect)

                //＝＝＝＝室内機を接続しているかチェック
                DataView dtViwCnectDan = commonModel.MakeDtView_Connect(ps_Outdr_Index, "0");//配管情報(JR-Connect)
                // Each row of dtViwCnectDan supplies one connection order, and its count is
                // compared with the indoor count below.
                if (dtViwCnectDan.Count > 0) {
                    //室内機を接続している
                    //＝＝接続情報を配列に取得
                    for (int dk_Cna = 0; dk_Cna < dtViwCnectDan.Count; dk_Cna++) {
                        List<int> danList = new List<int>();
                        int li_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwCnectDan[dk_Cna]["CnectOrder"].ToString());
                        DataView dt_VConnect = commonModel.MakeDtView_CnectOrder(ps_Outdr_Index, li_CnctOrdr.ToString());

                        for (int dk_Cns = 0; dk_Cns < dt_VConnect.Count; dk_Cns++) {
                            danList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_VConnect[dk_Cns]["DanInfo"].ToString()));
                            // Only the last stage's HdrInfo is kept for each connection.
                            if (dk_Cns == dt_VConnect.Count - 1) {
                                HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_VConnect[dk_Cns]["HdrInfo"].ToString()));
                            }
                        }
                        danGrLists.Add(danList);
                    }

                    //＝＝＝＝未接続の室内機配列に追加
                    if (dtViwCnectDan.Count > dtViw_Indr.Count) {

                        // When there are more connections than indoor units and only one indoor
                        // unit is left, every row of this outdoor unit is deleted and nothing is
                        // rebuilt here. Otherwise the lists are cut back to the indoor count and
                        // rewritten.
                        if (dtViw_Indr.Count == 1) {
                            foreach (DataRow dr in Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index)) {
                                dr.Delete();
                            }
                        }
                        else {
                            // This branch handles the case where the connection at the new last
                            // position (indoor count minus one) carries a header.
                            if (HdrList[dtViw_Indr.Count - 1] != 0) {//システム接続先が主管
                                // Its last stage index and the DanInfo at that stage identify the
                                // header group it belongs to.
                                int li_BfDanIdx = danGrLists[dtViw_Indr.Count - 1].Count - 1;
                                int li_BfHdrIdx = danGrLists[dtViw_Indr.Count - 1][li_BfDanIdx];



                                //上の接続をサーチしに行って同一Danで同一Hdrを探す
                                int li_UpHdrIndex = serchHeaderFirst(li_BfDanIdx, li_BfHdrIdx, danGrLists);


                                // serchHeaderFirst returns the first connection with that value at
                                // that stage. The connection at the last position always matches
                                // itself, so the result is at most indoor count minus one. Every
                                // connection from that index on is dropped.
                                if (li_UpHdrIndex >= 0) {
                                    for (int i_Cnt = danGrLists.Count - 1; i_Cnt >= li_UpHdrIndex; i_Cnt--) {
                                        danGrLists.RemoveAt(i_Cnt);
                                        HdrList.RemoveAt(i_Cnt);
                                    }

                                    //INDEX数が同じでなければ、増やす
                                    if (li_UpHdrIndex != dtViw_Indr.Count - 1) {
                                        // The dropped group is rebuilt as plain header members [1,
                                        // group start + 1] with header 1, up to the indoor count.
                                        // Example: with 4 indoor units, 5 connections and a group
                                        // starting at index 1, indices 1 to 4 are removed and
                                        // three lists [1,2] are added, giving 4 connections.
                                        for (int i_Cnt = li_UpHdrIndex; i_Cnt < dtViw_Indr.Count; i_Cnt++) {
                                            List<int> danWList = new List<int>();
                                            for (int w_cnt = 0; w_cnt < 2; w_cnt++) {
                                                if (w_cnt == 0) {
                                                    danWList.Add(1);
                                                }
                                                else {
                                                    danWList.Add(li_UpHdrIndex + 1);
                                                }

                                            }

                                            danGrLists.Add(danWList);
                                            HdrList.Add(1);
                                        }

                                    }
                                }
                            }
                            else {
                                // Without a header, the branch opener is searched for only when
                                // the last connection's final stage is past stage 0 and its value
                                // differs from the indoor count.
                                int li_BfDanIdx = danGrLists[dtViw_Indr.Count - 1].Count - 1;
                                int li_BfHdrIdx = danGrLists[dtViw_Indr.Count - 1][li_BfDanIdx];

                                if (li_BfDanIdx != 0 && li_BfHdrIdx != dtViw_Indr.Count) {
                                    int li_UpIdx = serchHeaderFirst(li_BfDanIdx, li_BfHdrIdx, danGrLists);

                                    // When the branch opener sits directly before the last kept
                                    // position, its own last stage is removed.
                                    if (dtViw_Indr.Count - 1 - li_UpIdx == 1) {
                                        int li_Dleidx = danGrLists[li_UpIdx].Count - 1;
                                        danGrLists[li_UpIdx].RemoveAt(li_Dleidx);
                                    }

                                }

                                // Connections from indoor count minus one onward are removed and
                                // replaced by one direct connection [1] with no header, so the
                                // list count equals the indoor count again.
                                for (int i_Cnt = danGrLists.Count - 1; i_Cnt >= dtViw_Indr.Count - 1; i_Cnt--) {

                                    danGrLists.RemoveAt(i_Cnt);
                                    HdrList.RemoveAt(i_Cnt);


                                }
                                List<int> dspList = new List<int>();
                                dspList.Add(1);
                                danGrLists.Add(dspList);
                                HdrList.Add(0);
                            }

                            // Redundant stages are removed before MakeConnectInfo replaces all
                            // rows of this outdoor unit with the rebuilt lists.
                            DelDaburiDan(ref danGrLists);
                            MakeConnectInfo(ps_Outdr_Index, danGrLists, HdrList);
                        }
                    }
                    else if (dtViwCnectDan.Count < dtViw_Indr.Count) {
                        // New connection orders are numbered on from the existing connection count.
                        // Each gets stage 0 with DanInfo 1 and no header, and only the last one gets
                        // SPInfo 0.
                        for (int dk_Cna = dtViwCnectDan.Count; dk_Cna < dtViw_Indr.Count; dk_Cna++) {
                            DataRow dr_New = Utils._dstOutdoor.Tables[1].NewRow();
                            dr_New["Outdr_Index"] = Convert.ToInt32(ps_Outdr_Index);
                            dr_New["Series"] = Utils._Series;
                            dr_New["CnectOrder"] = dk_Cna + 1;
                            dr_New["Dan"] = 0;
                            dr_New["DanInfo"] = 1;
                            dr_New["HdrInfo"] = 0;
                            dr_New["SPInfo"] = 1;

                            if (dk_Cna == dtViw_Indr.Count - 1) {
                                dr_New["SPInfo"] = 0;
                            }

                            dr_New["Sum_INDR_ModelCD_Hor"] = 0d;
                            dr_New["Sum_INDR_ModelCD_Ver"] = 0d;

                            Utils._dstOutdoor.Tables[1].Rows.Add(dr_New);
                        }
                    }
                }

                // The views are rebuilt because the steps above may have deleted or added rows.
                // HdrList is reused and now holds each connection's DanInfo group id when its last
                // stage has a header, or 0 when it has none.
                List<double> dc_HdrJryu = new List<double>();
                HdrList.Clear();


                dtViwConnect = commonModel.MakeDtView_Connect(ps_Outdr_Index);//配管情報(JR-Connect)

                dtViwCnectDan = commonModel.MakeDtView_Connect(ps_Outdr_Index, "0");//配管情報(JR-Connect)
                // The header check is skipped entirely when any connection row has SPInfo 100 or
                // 200.
                if (dtViwCnectDan.Count > 0 && Is_Include_EVKit(dtViwConnect) == false) {
                    for (int i_Cna = 0; i_Cna < dtViwCnectDan.Count; i_Cna++) {
                        int li_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwCnectDan[i_Cna]["CnectOrder"].ToString());

                        DataView dt_VConnect = commonModel.MakeDtView_CnectOrder(ps_Outdr_Index, li_CnctOrdr.ToString());
                        for (int dk_Cns = 0; dk_Cns < dt_VConnect.Count; dk_Cns++) {

                            if (dk_Cns == dt_VConnect.Count - 1) {
                                if (dt_VConnect[dk_Cns]["HdrInfo"].ToString() != "0")
                                {
                                    HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_VConnect[dk_Cns]["DanInfo"].ToString()));
                                }
                                else
                                {
                                    HdrList.Add(0);
                                }
                                // The capacity added to a header sum comes from the last stage's
                                // Sum_INDR_ModelCD_Hor.
                                dc_HdrJryu.Add(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_VConnect[dk_Cns]["Sum_INDR_ModelCD_Hor"].ToString()));
                            }
                        }
                    }

                    AbleAddHeader(ps_Outdr_Index, HdrList, dc_HdrJryu);
                }
            }
            else {
                // With no indoor units, every connection row of this outdoor unit is deleted.
                foreach (DataRow drDelet in Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index)) {
                    drDelet.Delete();
                }

            }

        }

        /// <summary>
        /// SPInfoが100または200の配管を含むか判定
        /// </summary>
        /// <param name="pdtViwConnect"></param>
        /// <returns></returns>
        private bool Is_Include_EVKit(DataView pdtViwConnect) {//Spと200
            // Returns true at the first row whose SPInfo converts to 200 or 100; an empty view
            // returns false.
            bool lb_Include_Ex = false;
            for (int dk_Cns = 0; dk_Cns  < pdtViwConnect.Count; dk_Cns ++) {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtViwConnect[dk_Cns]["SPInfo"].ToString()) == 200 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtViwConnect[dk_Cns]["SPInfo"].ToString()) == 100) {
                    lb_Include_Ex = true;
                    break;
                }
            }

            return lb_Include_Ex;
        }

        /// <summary>
        /// 上に配管が存在する配管を戻す
        /// </summary>
        /// <param name="pi_dan"></param>
        /// <param name="pi_HdrInf"></param>
        /// <param name="danGrLists"></param>
        /// <returns>上に配管が存在する配管がなければ、-1を返す。存在する主管の列数を取得する。</returns>
        private int serchHeaderFirst(int pi_dan, int pi_HdrInf,List<List<int>> danGrLists) {
            // Lists with pi_dan or fewer entries are skipped. The first match wins, and -1 means
            // no match.
            int li_UpIndex = -1;
            for (int i_Cnt = 0;  i_Cnt <  danGrLists.Count; i_Cnt ++) {
                if (danGrLists[i_Cnt].Count > pi_dan) {
                    if (danGrLists[i_Cnt][pi_dan] == pi_HdrInf) {
                        li_UpIndex = i_Cnt;
                        break;
                    }
                }
            }


            return li_UpIndex;


        }


        /// <summary>
        /// ダブり分岐ﾀﾞﾝ駆除
        /// </summary>
        /// <param name="p_danGrLists"></param>
        private void DelDaburiDan(ref List<List<int>> p_danGrLists) {
            // i_MaxLoop is the longest list length and is computed only once. Later removals
            // shorten the lists, but the Count checks below keep the indexes in range.
            int i_MaxLoop = 0;

            bool lb_DaburiExist = true;

            for (int i_Cnt = 0;  i_Cnt < p_danGrLists.Count; i_Cnt++) {
                if (i_MaxLoop < p_danGrLists[i_Cnt].Count) {
                    i_MaxLoop = p_danGrLists[i_Cnt].Count;
                }
            }

            // Each pass removes at most one stage and then restarts from the top, until a full
            // pass removes nothing.
            while (lb_DaburiExist) {
                lb_DaburiExist = false;
                // Stage 0 and the last stage of the longest list are never examined.
                for (int i_danci = 1;  i_danci < i_MaxLoop - 1; i_danci ++) {

                    for (int i_grp = 0; i_grp < p_danGrLists.Count; i_grp++) {
                        if (p_danGrLists[i_grp].Count > i_danci) {
                            // A value equal to i_grp + 1 means this connection opens the branch at
                            // this stage, since values are 1-based connection orders.
                            if (p_danGrLists[i_grp][i_danci] == i_grp + 1) {
                                int dk_sttidx = this.serchSameDanLastIndx(i_danci, i_grp + 1,p_danGrLists);

                                //一つ目の室内機ならば、同じディファレンシャルだけ、一つ左側からスタートして、
                                //同じインデックスの配管を下から削除
                                if (dk_sttidx == i_grp) {
                                    // A run of one means the stage leads only to this connection,
                                    // so the stage is removed from this list alone. Example:
                                    // [[1,1],[1,2],[1,2,2]] loses stage 1 of the first list,
                                    // giving [[1],[1,2],[1,2,2]]. The run of 2 at stage 1 then
                                    // spans indices 1 to 2, and index 1 has no next stage, so
                                    // nothing more is removed.
                                    this.DeleteDaneInfo(i_grp, i_grp, i_danci, ref p_danGrLists);
                                    lb_DaburiExist = true;
                                    break;
                                }
                                else {
                                    // If the next stage opens a branch for the same connection
                                    // over exactly the same run, the outer stage is redundant and
                                    // is removed from every list in that run.
                                    if (p_danGrLists[i_grp].Count > i_danci + 1 &&
                                        p_danGrLists[i_grp][i_danci + 1] == i_grp + 1) {
                                        int dk_lastedidx = this.serchSameDanLastIndx(i_danci + 1, i_grp + 1, p_danGrLists);
                                        if (dk_sttidx == dk_lastedidx) {
                                            this.DeleteDaneInfo(i_grp, dk_sttidx, i_danci, ref p_danGrLists);
                                            lb_DaburiExist = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (lb_DaburiExist) {
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Removes the element at index dan from lists pi_lstidx down to pi_sttidx, which shifts
        /// their later stages one place left.
        /// </summary>
        private void DeleteDaneInfo(int pi_sttidx, int pi_lstidx, int dan, ref List<List<int>> p_danGrLists) {
            for (int i_idx = pi_lstidx; i_idx >= pi_sttidx; i_idx--) {
                p_danGrLists[i_idx].RemoveAt(dan);
            }
        }

        private int serchSameDanLastIndx(int dan, int danInfo, List<List<int>> p_danGrLists) {
            // Returns the index of the last list in the first contiguous run that has danInfo at
            // stage dan. Lists that are too short are passed over without ending the run, and -1
            // means no match.
            int li_LastStepInx = -1;
            for (int i_Cnt = 0; i_Cnt < p_danGrLists.Count; i_Cnt++) {

                if (p_danGrLists[i_Cnt].Count > dan) {
                    if (p_danGrLists[i_Cnt][dan] == danInfo) {
                        li_LastStepInx = i_Cnt;
                    }
                    else if (li_LastStepInx >= 0) {
                        break;
                    }
                }
            }
            return li_LastStepInx;
        }

        private void MakeConnectInfo(string ps_Outdr_Index, List<List<int>> p_danGrLists,List<int> HdrList) {

            // All current rows of this outdoor unit are deleted first, so the lists fully replace
            // them.
            foreach (DataRow dr in Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index)) {
                dr.Delete();
            }

            // One row is written per stage, with CnectOrder as the 1-based list index and Dan as
            // the stage index. Only the last stage carries HdrList's value, so HdrList needs an
            // entry for every list.
            for (int i_order = 0; i_order < p_danGrLists.Count; i_order++) {
                for (int i_dan = 0; i_dan < p_danGrLists[i_order].Count; i_dan++) {
                    DataRow dr_New = Utils._dstOutdoor.Tables[1].NewRow();
                    dr_New["Outdr_Index"] = ps_Outdr_Index;
                    dr_New["Series"] = Utils._Series;
                    dr_New["CnectOrder"] = i_order + 1;

                    dr_New["Dan"] = i_dan;
                    dr_New["DanInfo"] = p_danGrLists[i_order][i_dan];
                    if (p_danGrLists[i_order].Count - 1 == i_dan) {
                        dr_New["HdrInfo"] = HdrList[i_order];
                    }
                    else {
                        dr_New["HdrInfo"] = 0;
                    }

                    // SPInfo is set to 0 on every rebuilt row.
                    dr_New["SPInfo"] = 0;
                    Utils._dstOutdoor.Tables[1].Rows.Add(dr_New);
                }
            }
        }




        /// <summary>
        /// 配管情報の更新
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        public void Check_HeaderConnect(string ps_Outdr_Index) {
            CommonModule commonModel = new CommonModule();

            List<int> HdrList = new List<int>();
            List<double> dc_HdrJryu = new List<double>();

            // Unlike EachConnectionControl, this method walks the indoor rows and takes each
            // connection order from the indoor's CnectOrder. It uses Rer_TC as the capacity value
            // and makes no series check.
            int li_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(ps_Outdr_Index, Utils._Series);

            DataView dtViwConnect = commonModel.MakeDtView_Connect(ps_Outdr_Index);//配管情報(JR-Connect)

            DataView dtViw_Indr = commonModel.MakeDtView_Indoor(ps_Outdr_Index);//室内機情報(JR-InDoor)
            if (dtViw_Indr.Count > 0) {
                for (int dk_Cna = 0; dk_Cna < dtViw_Indr.Count; dk_Cna++) {
                    int li_CnctOrdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViw_Indr[dk_Cna]["CnectOrder"].ToString());
                    DataView dt_VConnect = commonModel.MakeDtView_CnectOrder(ps_Outdr_Index,li_CnctOrdr.ToString());

                    // With heat-recovery flag 1, the header is taken from the first stage that
                    // carries one, at any position; otherwise only the last stage is examined.
                    if (li_HrFlag == 1) {

                        bool dk_HdrExist = false;
                        for (int dk_Cns = 0; dk_Cns < dt_VConnect.Count; dk_Cns++) {
                            if (dt_VConnect[dk_Cns]["HdrInfo"].ToString() != "0") {
                                HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_VConnect[dk_Cns]["DanInfo"].ToString()));

                                dk_HdrExist = true;
                                break;
                            }
                        }

                        if (!dk_HdrExist) {
                            HdrList.Add(0);
                        }


                        dc_HdrJryu.Add(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtViw_Indr[dk_Cna]["Rer_TC"].ToString()));
                    }
                    else {
                        // If a connection order has no rows, neither list gets an entry for that
                        // indoor unit, so the two lists stay aligned.
                        for (int dk_Cns = 0; dk_Cns < dt_VConnect.Count; dk_Cns++) {

                            if (dk_Cns == dt_VConnect.Count - 1) {
                                if (dt_VConnect[dk_Cns]["HdrInfo"].ToString() != "0") {
                                    HdrList.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_VConnect[dk_Cns]["DanInfo"].ToString()));
                                }
                                else {
                                    HdrList.Add(0);
                                }

                                dc_HdrJryu.Add(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtViw_Indr[dk_Cna]["Rer_TC"].ToString()));
                            }
                        }
                    }
                }

                // AbleAddHeader is called even when every entry is 0, in which case nothing is
                // removed or retyped.
                AbleAddHeader(ps_Outdr_Index, HdrList, dc_HdrJryu);
            }
        }
    }


}
