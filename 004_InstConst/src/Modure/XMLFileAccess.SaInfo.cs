/*
 * Builds the SA node rows and SA info rows that lay out each VRF group's outdoor units, RB units,
 * indoor units, network converters and controllers into numbered segments, using a running unit
 * count with a limit of 64. OrderOutdoorAfterIndoor drives the layout. For each VRF it counts
 * units, writes outdoor rows, then controller rows, then each outdoor's RB units and indoor units
 * together with network rows, and it calls Make_D_SA_Info whenever a segment closes. The helpers
 * share the static Utils tables and receive the sequence, segment, index and unit counters by ref,
 * so numbering carries on across calls. SetSASegment runs afterwards over the written rows and
 * copies an RB unit's segment values onto the indoor rows placed under it. setCtrl2SA_Node and
 * setNetwork2SA_Node each append one row, using a sequence number the caller keeps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    /// <summary>
    /// XMLファイル出力モジュール
    /// </summary>
    public partial class XMLFileAccess
    {
        #region "SA_Node列挙体へXMLデータセット"
        /// <summary>
        /// SA_Node列挙体へコントローラを書き込む
        /// </summary>
        /// <param name="KeyVal"></param>
        /// <param name="dView_Controller"></param>
        /// <param name="iSeqNo"></param>
        /// <param name="iSegNo"></param>
        public static void setCtrl2SA_Node
        (
            KeyValuePair<string, int> KeyVal,
            System.Data.DataView dView_Controller,
            ref int iSeqNo,
            int iSegNo
        )
        {
            // The key must have at least three '-' parts, and part 0 is never read. Part 1 is the
            // VRF index. Part 2 packs the controller as ID*10+X, so a key ending in "-42" gives ID
            // 4 and number 2. A non-numeric part makes Convert.ToInt32 throw.
            string[] ary = KeyVal.Key.Split('-');
            int VRF_Index = Convert.ToInt32(ary[1]);
            int nCntrollerID = Convert.ToInt32(ary[2]) / 10;
            int nCntrollerX = Convert.ToInt32(ary[2]) % 10;
            string str_Prefix = string.Empty;
            string str_Node_Uname = string.Empty;
            string str_Node_Name_F = string.Empty;
            string str_Node_Name_G = string.Empty;

            // Every controller except the Lon convertor is looked up in the caller's view, and the
            // filter set here stays on dView_Controller after the method returns.
            if (nCntrollerID != Utils.ID_Lon_Convertor)
            {
                // VRF
                dView_Controller.RowFilter =
                    string.Format("VRF_Index={0} AND Series={1} AND ControllerID={2} AND ControllerX={3}",
                        VRF_Index, Utils.StringAdd(Utils._Series), nCntrollerID, nCntrollerX);
                // With no matching controller, no row is written and iSeqNo is left unchanged.
                if (dView_Controller.Count == 0) return;

                // 値の取得
                str_Prefix = dView_Controller[0]["Prefix"].ToString();
                // The unique name is the controller name, a space, then its number, for example
                // the name followed by " 2".
                str_Node_Uname = dView_Controller[0]["ControllerName"] + " " + dView_Controller[0]["ControllerX"].ToString();
                str_Node_Name_F = dView_Controller[0]["M_Controller.CtrName_F"].ToString();
                str_Node_Name_G = dView_Controller[0]["M_Controller.CtrName_G"].ToString();
            }
            else
            {
                // Lon
                DataView dView_LonController = new DataView(STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series));
                // The Lon convertor is read from the controller master of the current series
                // rather than from the caller's view, and only its first matching row is used.
                dView_LonController.RowFilter =
                    string.Format("Series={0} AND CntrllrID={1}", Utils.StringAdd(Utils._Series), Utils.ID_Lon_Convertor);
                // No master row for the Lon convertor means nothing is written and the counter
                // stays as it was.
                if (dView_LonController.Count == 0) return;

                // 値の取得
                str_Prefix = "Lon";
                // For Lon the unique name ends with the VRF index instead of a controller number.
                str_Node_Uname = dView_LonController[0]["Message"].ToString() + " " + VRF_Index.ToString();
                str_Node_Name_F = dView_LonController[0]["CtrName_F"].ToString();
                str_Node_Name_G = dView_LonController[0]["CtrName_G"].ToString();
            }


            // D_SA_Nodeテーブルに書き込む
            DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
            // The row is built in full and added only at the end, so an early return leaves the
            // node table untouched.
            drWork["VRF_Index"] = VRF_Index;                                 // VRF_Index
            // SA_Seqno takes the current iSeqNo and then advances the caller's counter, so
            // Node_Index below gets the advanced value. With iSeqNo 5, the row has SA_Seqno 5 and
            // Node_Index 6, and the caller continues at 6.
            drWork["SA_Seqno"] = iSeqNo++;                                   // SA_Seqno
            drWork["SA_Segment"] = iSegNo;                                    // SA_Segment
            drWork["SA_Divide"] = 0;                                          // SA_Divide
            drWork["Series"] = Utils._Series;                                // Series
            // This is the decoded ID, which for the Lon branch equals Utils.ID_Lon_Convertor.
            drWork["CntrllrID"] = nCntrollerID;                                   // CntrllrID
            drWork["Outdr_Index"] = 0;                                          // Outdr_Index
            drWork["Outdr_Type"] = 0;                                          // Outdr_Type
            drWork["CnectOrder"] = 0;                                          // CnectOrder
            // Node_Index is read after the post-increment above, so it is always one more than
            // SA_Seqno for rows written here.
            drWork["Node_Index"] = iSeqNo;                                   // Node_Index
            drWork["Node_Kind"] = str_Prefix;                                // Node_Kind
            drWork["Node_Uname"] = str_Node_Uname;                           // Node_Uname
            drWork["Parent_Node_Uname"] = string.Empty;                                   // Parent_Node_Uname
            drWork["Node_Name_F"] = str_Node_Name_F;                         // Node_Name_F
            drWork["Node_Name_G"] = str_Node_Name_G;                         // Node_Name_G
            drWork["Node_Name_X"] = string.Empty;                            // Node_Name_X
            drWork["Unit_Count"] = 1;                                          // Unit_Count 
            drWork["Node_Status"] = 0;
            // 新しい行の書き込み
            Utils._dtbl_D_SA_Node.Rows.Add(drWork);
        }

        /// <summary>
        /// ネットワークデータをSA_Nodeに書き込む
        /// </summary>
        /// <param name="KeyVal"></param>
        /// <param name="dView_VRF_Node"></param>
        /// <param name="iSeqNo"></param>
        /// <param name="iSegNo"></param>
        public static void setNetwork2SA_Node
        (
            KeyValuePair<string, int> KeyVal, System.Data.DataView dView_VRF_Node,
            ref int iSeqNo, int iSegNo
        )
        {
            // The key has the same shape as in setCtrl2SA_Node: part 1 is the VRF index and part 2
            // is the network converter index, used as is without any /10 split.
            string[] ary = KeyVal.Key.Split('-');

            int VRF_Index = Convert.ToInt32(ary[1]);
            int NetConv_Index = Convert.ToInt32(ary[2]);

            // The filter stays on the caller's view after return.
            dView_VRF_Node.RowFilter =
                string.Format("VRF_Index={0} AND Series={1} AND NetConv_Index={2}",
                    VRF_Index, Utils.StringAdd(Utils._Series), NetConv_Index);
            // With no matching network node, nothing is written and iSeqNo is unchanged.
            if (dView_VRF_Node.Count == 0) return;


            // D_SA_Nodeテーブルに書き込む
            DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
            drWork["VRF_Index"] = VRF_Index;                                 // VRF_Index
            // As in setCtrl2SA_Node, SA_Seqno gets the old counter value and Node_Index the
            // incremented one.
            drWork["SA_Seqno"] = iSeqNo++;                                   // SA_Seqno
            drWork["SA_Segment"] = iSegNo;                                    // SA_Segment
            drWork["SA_Divide"] = 0;                                          // SA_Divide
            drWork["Series"] = Utils._Series;                                // Series
            // The controller ID is fixed at 5 here. OrderOutdoorAfterIndoor instead copies it from
            // the M_SA_Info setting row for network nodes.
            drWork["CntrllrID"] = 5;                                         // CntrllrID
            drWork["Outdr_Index"] = 0;                                          // Outdr_Index
            drWork["Outdr_Type"] = 0;                                          // Outdr_Type
            drWork["CnectOrder"] = 0;                                          // CnectOrder
            drWork["Node_Index"] = iSeqNo;                                   // Node_Index
            drWork["Node_Kind"] = "Network";                                 // Node_Kind
            // The unique name and parent name both come from Outdr_UName of the first matching
            // node, and all three display names come from its Convertor_Name.
            drWork["Node_Uname"] = dView_VRF_Node[0]["Outdr_UName"];         // Node_Uname
            drWork["Parent_Node_Uname"] = dView_VRF_Node[0]["Outdr_UName"];       // Parent_Node_Uname
            drWork["Node_Name_F"] = dView_VRF_Node[0]["Convertor_Name"];     // Node_Name_F
            drWork["Node_Name_G"] = dView_VRF_Node[0]["Convertor_Name"];     // Node_Name_G
            drWork["Node_Name_X"] = dView_VRF_Node[0]["Convertor_Name"];     // Node_Name_X
            drWork["Unit_Count"] = 1;                                          // Unit_Count    
            drWork["Node_Status"] = 0;                                         // Node_Status    


            // 新しい行の書き込み
            Utils._dtbl_D_SA_Node.Rows.Add(drWork);
        }

        /// <summary>
        /// 室外機をSA_Node列挙体にセットする
        /// </summary>
        /// <param name="SA_Prifix"></param>
        /// <param name="SF_Prifix"></param>
        /// <param name="pi_Wire_Type"></param>
        /// <param name="pi_VRF_Index"></param>
        /// <param name="isNotUpdateSA">SAデータはApplySetting_SelectOutdrサブルーチンで仮作成した古いデータをそのまま残す。</param>
        /// <returns></returns>
        public static int OrderOutdoorAfterIndoor
        (
            string SA_Prifix,
            string SF_Prifix,
            int pi_Wire_Type,
            int pi_VRF_Index,
            bool isNotUpdateSA
        )
        {
            // totalSegment sums each processed VRF's segment total and is the method's return
            // value.
            int totalSegment = 0;
            int result = 0;
            // nodeCount becomes SA_Seqno for every row of a VRF. It restarts at 1 per VRF and
            // keeps running across that VRF's segments.
            int nodeCount = 1;
            int segmentCount = 0;
            // node_index is the position inside the current segment and restarts at 0 whenever a
            // segment closes.
            int node_index = 0;
            int segment = 1;
            // unit_index counts units in the current segment, and unit_count holds the count of
            // the last closed segment for Make_D_SA_Info.
            int unit_index = 0;
            int unit_count = 0; 
            // This VRF system row supplies the Lon flag and receives SA_Segment_Sum.
            DataRow dRow_Unit64 = null;//row of 64 unit       
            // Both views are reused, with a new filter set for each VRF or outdoor unit.
            DataView dView_Controller = new DataView(STC_GLB.mgo_Dba.get_Q_VRF_Controller(""));
            DataView dView_IndoorTable = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());
            // Each VRF system row is one pass when pi_VRF_Index is 0.
            foreach (DataRow dr in Utils._dstVRFsystem.Tables[0].Rows)
            {
                nodeCount = 1;
                segment = 1; //セグメント番号の初期化
                segmentCount = 0;
                unit_index = 0;
                int vrf_index = pi_VRF_Index;
                // pi_VRF_Index 0 processes every VRF row in table order. Any other value always
                // uses the row selected by that index; Select(...)[0] throws if it is absent.
                if (pi_VRF_Index == 0)
                {
                    vrf_index = int.Parse(dr["VRF_Index"].ToString());//VRFグループ
                    dRow_Unit64 = dr;
                }
                else
                {
                    dRow_Unit64 = Utils._dstVRFsystem.Tables[0].Select("VRF_Index = " + pi_VRF_Index.ToString())[0];
                }
                // addSaSetRow is called once per pass with arguments 0 and 2, before anything is
                // counted or written.
                addSaSetRow(vrf_index, 0, 2);//Controllersを追加する
                // pi_Wire_Type に従って SA/SF のSAナンバーの Prefixをセット
                int wire_type = pi_Wire_Type == 0 ?
                                GetWireType(vrf_index, false) : pi_Wire_Type;
                // Wire type 3 selects the SF prefix and any other type the SA prefix. The prefix
                // is only used to name SA info rows in Make_D_SA_Info.
                string sa_Prefix = wire_type != 3 ? SA_Prifix : SF_Prifix;
                DataView dView_VRF_Node = new DataView(Utils._dstVRFNode.Tables[0]);
                dView_VRF_Node.RowFilter = "VRF_Index=" + vrf_index.ToString() + " AND Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor'";

                //室外機及び室内機/RBUnitの数をカウントする
                int iCount = 0;
                // Each outdoor node counts 1, plus either its RB units or, when it has none, its
                // indoor units.
                for (int i = 0; i < dView_VRF_Node.Count; i++)
                {
                    iCount++;

                    DataView dView_Outdoor = CM.MakeDtView_RB_Unit(dView_VRF_Node[i]["Outdr_Index"].ToString());
                    if (dView_Outdoor.Count > 0)
                    {
                        for (int rbc = 0; rbc < dView_Outdoor.Count; rbc++)
                        {
                            // The weights are: rbInfo 0 counts 1, rbInfo n of 2 or more counts
                            // (n-1)*4 (2→4, 3→8, 4→12), and rbInfo 1 counts nothing. These match
                            // the nozzle numbers setSANodeRBUnit adds to the unit index.
                            int rbInfo = int.Parse(dView_Outdoor[rbc]["RBInfo"].ToString());
                            if (rbInfo == 0)
                                iCount++;
                            else if (rbInfo >= 2)
                                iCount += (rbInfo - 1) * 4;
                        }
                    }
                    else
                    {
                        // Indoor units are counted only for outdoor nodes without RB units, which
                        // avoids counting the same connection twice.
                        DataView dView_Indoor = CM.MakeDtView_Indoor(dView_VRF_Node[i]["Outdr_Index"].ToString());
                        iCount += dView_Indoor.Count;
                    }
                }
                // Each network converter node of the VRF adds one unit.
                dView_VRF_Node.RowFilter = "VRF_Index=" + vrf_index.ToString() + " AND Series='" + Utils._Series.ToString() + "' AND Node_Kind='Network'";
                iCount += dView_VRF_Node.Count;

                // result is the ceiling of iCount/64. For example, 130 units give 2 with remainder
                // 2, so 3. It is only tested for being above zero, so a VRF with nothing to place
                // is skipped.
                result = iCount / 64;
                if ((iCount % 64) > 0)
                    result++;
                if (result > 0)
                {
                    // The first pass writes outdoor rows only, in the table's own order.
                    node_index = 0;
                    DataRow drWorkPre = null;
                    foreach (DataRow dr2 in Utils._dstVRFNode.Tables[0].Rows)
                    {
                        // The setting row for the current segment is read on every iteration, with
                        // segment 1 mapping to row 0. M_SA_Info must have at least as many rows as
                        // the segments reached, or the indexer throws.
                        DataRow drWorkSetting = Utils._dstM_SA_Info.Tables[0].Rows[segment - 1];//Setting

                        // The VRF node table is filtered by hand here, keeping rows for this VRF
                        // and series whose kind is Outdoor.
                        if (int.Parse(dr2["VRF_Index"].ToString()) == vrf_index &&
                            dr2["Series"].ToString() == Utils._Series.ToString() &&
                            dr2["Node_Kind"].ToString() == "Outdoor")
                        {
                            int outdr_index = int.Parse(dr2["Outdr_Index"].ToString());
                            DataView dView_OutdoorTable = new DataView(Utils._dstOutdoor.Tables[0]);
                            // The outdoor table is filtered by series and index; [0] below throws
                            // if the outdoor unit is missing.
                            dView_OutdoorTable.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Outdr_Index=" + outdr_index.ToString();

                            // D_SA_Nodeテーブルに書き込む
                            DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
                            drWork["VRF_Index"] = vrf_index;                                 // VRF_Index
                            // SA_Seqno uses the per-VRF running count, while Node_Index uses the
                            // per-segment position.
                            drWork["SA_Seqno"] = nodeCount;                                   // SA_Seqno
                            drWork["SA_Segment"] = segment;                                    // SA_Segment
                            drWork["SA_Divide"] = 0;                                          // SA_Divide
                            drWork["Series"] = drWorkSetting["Series"];                    // Series
                            drWork["CntrllrID"] = drWorkSetting["CntrllrID"];                    // CntrllrID
                            drWork["Outdr_Index"] = outdr_index;                              // Outdr_Index
                            drWork["Outdr_Type"] = dView_OutdoorTable[0]["Outdr_Type"];     // Outdr_Type
                            drWork["CnectOrder"] = 0;                                          // CnectOrder
                            // The value stored here is rewritten below as node_index - 1, which is
                            // the same number unless a held row is added first.
                            drWork["Node_Index"] = node_index;                               // Node_Index
                            node_index++;                                                   
                            drWork["Node_Kind"] = "Outdoor";                               // Node_Kind
                            drWork["Node_Uname"] = dr2["Outdr_UName"];                      // Node_Uname
                            drWork["Parent_Node_Uname"] = dr2["Outdr_UName"];             // Parent_Node_Uname
                            drWork["Node_Name_F"] = dr2["OutDR_Name_F"];                  // Node_Name_F
                            drWork["Node_Name_G"] = dr2["OutDR_Name_G"];                  // Node_Name_G
                            drWork["Node_Name_X"] = dr2["OutDR_Name_X"];                  // Node_Name_X
                            drWork["Unit_Count"] = 1;                                          // Unit_Count
                            // Each outdoor counts one unit toward the 64 limit.
                            unit_index++;                                                       //タブレットで使う
                            drWork["Node_Status"] = 0;                                         // Node_Status                
                            nodeCount++;
                            // 新しい行の書き込み
                            if (unit_index < 64)
                            {
                                if (drWorkPre != null)
                                {
                                    drWorkPre["SA_Segment"] = segment;
                                    node_index = 0;
                                    drWorkPre["Node_Index"] = node_index++;
                                    Utils._dtbl_D_SA_Node.Rows.Add(drWorkPre);
                                    node_index++;
                                    unit_index += 2;//RBの時にずれた2を合わせて加算
                                    drWorkPre = null;
                                }
                                drWork["Node_Index"] = node_index - 1;
                                Utils._dtbl_D_SA_Node.Rows.Add(drWork);
                            }
                            else
                            {
                                // When the count reaches 64, the current row is held for the next
                                // segment. The current segment is closed through Make_D_SA_Info
                                // with unit_count 64, and segment advances. The held row's segment
                                // is set when it is finally added.
                                drWorkPre = drWork;
                                unit_count = unit_index;                                    
                                unit_index = 0;
                                node_index = 0;
                                segmentCount = Make_D_SA_Info(vrf_index, drWorkSetting, segmentCount, sa_Prefix, wire_type, unit_count, isNotUpdateSA);
                                segment++;
                            }
                        }
                    }
                    // Controller rows come after every outdoor row of the VRF and continue the
                    // same counters.
                    dView_Controller.RowFilter = "VRF_Index=" + vrf_index.ToString() + " AND Series='" + Utils._Series.ToString() + "'";

                    // A Lon value of 1 appends a Lon convertor row after the VRF's controllers;
                    // int.Parse throws if the column is empty.
                    bool isVrfLon = int.Parse(dRow_Unit64["Lon"].ToString()) == 1;
                    setSANodeControllers(dView_Controller, isVrfLon, vrf_index, ref nodeCount, ref segment, ref node_index, ref unit_index, ref unit_count,
                        ref segmentCount, sa_Prefix, wire_type, isNotUpdateSA);
                    // The second pass walks the node table in its own order, so outdoor groups and
                    // network rows interleave exactly as stored.
                    foreach (DataRow dr2 in Utils._dstVRFNode.Tables[0].Rows)
                    {
                        // As in the first pass, the setting row follows the current segment
                        // number, which RB, indoor and network rows may advance.
                        DataRow drWorkSetting = Utils._dstM_SA_Info.Tables[0].Rows[segment - 1];//Setting
                        if (int.Parse(dr2["VRF_Index"].ToString()) == vrf_index &&
                            dr2["Series"].ToString() == Utils._Series.ToString())
                        {
                            if (dr2["Node_Kind"].ToString() == "Outdoor")
                            {
                                int outdr_index = int.Parse(dr2["Outdr_Index"].ToString());
                                DataView dView_OutdoorTable = new DataView(Utils._dstOutdoor.Tables[0]);
                                dView_OutdoorTable.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Outdr_Index=" + outdr_index.ToString();

                                int outdr_type = int.Parse(dView_OutdoorTable[0]["Outdr_Type"].ToString());
                                string outdr_uname = dr2["Outdr_UName"].ToString();

                                // outdoorSegNo and the two -1 node indexes are only passed through
                                // to the RB unit helper.
                                int outdoorSegNo = -1;
                                // This outdoor's RB units are written before its indoor units.
                                // They share the counters and the held row, so a segment may close
                                // inside the RB units.
                                setSANodeRBUnits(vrf_index, outdr_index, outdr_type, outdr_uname, -1, -1, 
                                    ref nodeCount, ref segment, ref outdoorSegNo, ref node_index, ref unit_index, ref unit_count,
                                    ref segmentCount, sa_Prefix, wire_type, isNotUpdateSA, ref drWorkPre);

                                //dr[index]["outdr_uname"]と一致する室内機のCntrllr No.を取得する
                                dView_IndoorTable.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                                    Utils.StringAdd(dr2["Series"].ToString()), outdr_index);
                                dView_IndoorTable.Sort = "CnectOrder";

                                // Despite its name, this holds the HR flag from getOutdoorHrFlag,
                                // where 1 marks an outdoor type whose indoor units sit under RB
                                // units.
                                int outdoor_node_index = getOutdoorHrFlag(outdr_index);
                                DataView dView_RBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                                for (int ni = 0; ni < dView_IndoorTable.Count; ni++)
                                {
                                    dView_RBInfo.RowFilter = string.Format("OutDR_Index = {0} AND Series = '{1}' AND CnectOrder = {2}", 
                                        outdr_index, drWorkSetting["Series"], dView_IndoorTable[ni]["CnectOrder"]);
                                    // rbInfo is -1 when the connection has no RB info row.
                                    int rbInfo = dView_RBInfo.Count > 0 ? int.Parse(dView_RBInfo[0]["RBInfo"].ToString()) : -1;

                                    // D_SA_Nodeテーブルに書き込む
                                    DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
                                    drWork["VRF_Index"] = vrf_index;                                       // VRF_Index
                                    drWork["SA_Seqno"] = nodeCount;                                         // SA_Seqno
                                    drWork["SA_Segment"] = segment;                                          // SA_Segment
                                    drWork["SA_Divide"] = 0;                                                // SA_Divide
                                    drWork["Series"] = drWorkSetting["Series"];                          // Series
                                    drWork["CntrllrID"] = drWorkSetting["CntrllrID"];                          // CntrllrID
                                    drWork["Outdr_Index"] = outdr_index;                                    // Outdr_Index
                                    drWork["Outdr_Type"] = dView_OutdoorTable[0]["Outdr_Type"];           // Outdr_Type
                                    drWork["CnectOrder"] = dView_IndoorTable[ni]["CnectOrder"];             // CnectOrder
                                    drWork["Node_Index"] = node_index;                                     // Node_Index
                                    node_index++;                                                          
                                    drWork["Node_Kind"] = "Indoor";                                        // Node_Kind
                                    drWork["Node_Uname"] = dView_IndoorTable[ni]["INDR_UName"];            // Node_Uname
                                    drWork["Parent_Node_Uname"] = dr2["Outdr_UName"];                       // Parent_Node_Uname
                                    // Indoor type 30005 takes CUnt_Model for all three display
                                    // names instead of the indoor name columns.
                                    int indr = Convert.ToInt32(dView_IndoorTable[ni]["INDR_Type"]);
                                    drWork["Node_Name_F"] = (indr == 30005) ?
                                        dView_IndoorTable[ni]["CUnt_Model"].ToString() : dView_IndoorTable[ni]["INDR_Name_F"];     // Node_Name_F
                                    drWork["Node_Name_G"] = (indr == 30005) ?
                                        dView_IndoorTable[ni]["CUnt_Model"].ToString() : dView_IndoorTable[ni]["INDR_Name_G"];     // Node_Name_G
                                    drWork["Node_Name_X"] = (indr == 30005) ?
                                        dView_IndoorTable[ni]["CUnt_Model"].ToString() : dView_IndoorTable[ni]["INDR_Name_X"];     // Node_Name_X
                                    drWork["Unit_Count"] = 1;                                               // Unit_Count

                                    // With HR flag 1 and rbInfo not 1, the indoor row gets
                                    // placeholder segment 0, node index 0 and unit count 0.
                                    // node_index is stepped back so the row takes no slot.
                                    // SetSASegment later copies the covering RB unit's values onto
                                    // such rows.
                                    if (outdoor_node_index == 1 & !(rbInfo == 1))//HR
                                    {
                                        drWork["SA_Segment"] = 0;
                                        drWork["Node_Index"] = 0;
                                        drWork["Unit_Count"] = 0;
                                        node_index--;
                                    }
                                    // A unit is counted only when there is no RB info row or
                                    // rbInfo is 1. Other connections were already counted through
                                    // their RB unit's nozzle number.
                                    if (dView_RBInfo.Count == 0 || rbInfo == 1)
                                    {
                                        unit_index++;                                                   //タブレットで使う
                                    }
                                    drWork["Node_Status"] = 0;                                              // Node_Status                
                                    nodeCount++;

                                    // 新しい行の書き込み
                                    if (unit_index < 64)
                                    {
                                        if (drWorkPre != null)
                                        {
                                            drWorkPre["SA_Segment"] = segment;
                                            node_index = 0;
                                            drWorkPre["Node_Index"] = node_index++;
                                            Utils._dtbl_D_SA_Node.Rows.Add(drWorkPre);
                                            node_index++;
                                            unit_index += 2;//RBの時にずれた2を合わせて加算
                                            drWorkPre = null;
                                        }
                                        // The same hold/flush rule as for outdoor rows applies.
                                        // For an HR placeholder this overwrites the 0 set above:
                                        // after the step back, node_index - 1 is one less than the
                                        // next free index.
                                        drWork["Node_Index"] = node_index - 1;
                                        Utils._dtbl_D_SA_Node.Rows.Add(drWork);
                                    }
                                    else
                                    {
                                        // Closing here passes the full count to Make_D_SA_Info and
                                        // holds this indoor row for the next segment.
                                        drWorkPre = drWork;
                                        unit_count = unit_index;
                                        unit_index = 0;
                                        node_index = 0;
                                        segmentCount = Make_D_SA_Info(vrf_index, drWorkSetting, segmentCount, sa_Prefix, wire_type, unit_count, isNotUpdateSA);
                                        segment++;
                                    }
                                }
                            }
                            else if (dr2["Node_Kind"].ToString() == "Network")
                            {
                                // Network rows from the VRF node table are placed in the second
                                // pass, at the point they appear among the outdoor rows.
                                int netConv_Index = int.Parse(dr2["NetConv_Index"].ToString());

                                // D_SA_Nodeテーブルに書き込む
                                DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
                                // A network row gets outdoor index, type and connect order 0, and
                                // takes its series and controller ID from the current setting row.
                                drWork["VRF_Index"] = vrf_index;                                 // VRF_Index
                                drWork["SA_Seqno"] = nodeCount;                                   // SA_Seqno
                                drWork["SA_Segment"] = segment;                                    // SA_Segment
                                drWork["SA_Divide"] = 0;                                          // SA_Divide
                                drWork["Series"] = drWorkSetting["Series"];                    // Series
                                drWork["CntrllrID"] = drWorkSetting["CntrllrID"];                    // CntrllrID
                                drWork["Outdr_Index"] = 0;                                          // Outdr_Index
                                drWork["Outdr_Type"] = 0;                                          // Outdr_Type
                                drWork["CnectOrder"] = 0;                                          // CnectOrder
                                drWork["Node_Index"] = node_index;                               // Node_Index
                                node_index++;                                                   
                                drWork["Node_Kind"] = "Network";                               // Node_Kind
                                drWork["Node_Uname"] = dr2["Outdr_UName"];                      // Node_Uname
                                drWork["Parent_Node_Uname"] = dr2["Outdr_UName"];             // Parent_Node_Uname
                                drWork["Node_Name_F"] = dr2["Convertor_Name"];                // Node_Name_F
                                drWork["Node_Name_G"] = dr2["Convertor_Name"];                // Node_Name_G
                                drWork["Node_Name_X"] = dr2["Convertor_Name"];                // Node_Name_X
                                drWork["Unit_Count"] = 1;                                          // Unit_Count
                                unit_index++;                                                      //タブレットで使う
                                drWork["Node_Status"] = 0;                                         // Node_Status                
                                nodeCount++;
                                // 新しい行の書き込み
                                if (unit_index < 64)
                                {
                                    if (drWorkPre != null)
                                    {
                                        drWorkPre["SA_Segment"] = segment;
                                        node_index = 0;
                                        drWorkPre["Node_Index"] = node_index++;
                                        Utils._dtbl_D_SA_Node.Rows.Add(drWorkPre);
                                        node_index++;
                                        unit_index += 2;//RBの時にずれた2を合わせて加算
                                        drWorkPre = null;
                                    }
                                    drWork["Node_Index"] = node_index - 1;
                                    Utils._dtbl_D_SA_Node.Rows.Add(drWork);
                                }
                                else
                                {
                                    drWorkPre = drWork;
                                    unit_count = unit_index;
                                    unit_index = 0;
                                    node_index = 0;
                                    segmentCount = Make_D_SA_Info(vrf_index, drWorkSetting, segmentCount, sa_Prefix, wire_type, unit_count, isNotUpdateSA);
                                    segment++;
                                }
                            }
                        }
                    }
                    // A row still held when all nodes are done is added as is. It keeps the
                    // SA_Segment and Node_Index it had when it was held back.
                    if (drWorkPre != null)
                    {
                        Utils._dtbl_D_SA_Node.Rows.Add(drWorkPre);
                        drWorkPre = null;
                    }
                    // The VRF's segment total is the current segment, unless nothing was counted
                    // in it, in which case it is the number of closed segments. With 2 closed,
                    // segment 3 and unit_index 5, it is 3; with unit_index 0, it is 2.
                    int segmentSum = segment;
                    if (unit_index == 0)
                        segmentSum = segmentCount;

                    dRow_Unit64["SA_Segment_Sum"] = segmentSum;
                    // Segments that have no info row yet, normally the last open one, get one
                    // here. Numbering continues from segmentCount, so segmentCount 2 and
                    // segmentSum 3 make one call with pi_SegNo 2, giving segment 3 from setting
                    // row 2.
                    if (segmentCount < segmentSum)
                    {
                        unit_count = unit_index;
                        int sanodeNo = segmentCount;
                        for (int i = segmentCount; i < segmentSum; i++)
                        {
                            DataRow drSetting = Utils._dstM_SA_Info.Tables[0].Rows[i];
                            sanodeNo = Make_D_SA_Info(vrf_index, drSetting, sanodeNo, sa_Prefix, wire_type, unit_count, isNotUpdateSA);
                        }
                    }
                    totalSegment += segmentSum;
                    // For a single requested VRF the loop stops after the first pass that counted
                    // units.
                    if (pi_VRF_Index != 0) break;
                }
            }
            return totalSegment;
        }

        /// <summary>
        /// D_SA_Infoテーブルを作成する
        /// </summary>
        /// <param name="pi_VRF_Index"></param>
        /// <param name="M_SA_dtRow"></param>
        /// <param name="pi_SegNo"></param>
        /// <param name="SA_Prifix"></param>
        /// <param name="pi_Wire_Typ"></param>
        /// <param name="pi_Unit_count"></param>
        /// <param name="isNotUpdateSA">SAデータはApplySetting_SelectOutdrサブルーチンで仮作成した古いデータをそのまま残す。</param>
        /// <returns></returns>
        public static int Make_D_SA_Info(int pi_VRF_Index, System.Data.DataRow M_SA_dtRow, int pi_SegNo, string SA_Prifix, int pi_Wire_Typ, int pi_Unit_count, bool isNotUpdateSA)
        {
            // When isNotUpdateSA is set, no row is written, but the next segment number is still
            // returned, so callers' counters advance as if one had been.
            if (isNotUpdateSA) return pi_SegNo + 1;   //SAデータはApplySetting_SelectOutdrサブルーチンで仮作成した古いデータをそのまま残す。
            int pi_SAsegNo = pi_SegNo + 1;
            int pi_SA_Info = 1;
            int pi_Work = 1;
            string SA_Info_Name = "";


            // pi_Work starts at 1 and pi_SA_Info is 1, so the loop body runs once and each call
            // adds exactly one info row.
            for (; pi_Work <= pi_SA_Info; )
            {
                // D_SA_Infoテーブル行の生成
                DataRow drWork2 = Utils._dtbl_D_SA_Info.NewRow();
                drWork2["VRF_Index"] = pi_VRF_Index;                            //VRF_Index
                drWork2["Series"] = M_SA_dtRow["Series"];                  //Series
                // The new row's segment is one past the segment number passed in.
                drWork2["SA_Segment"] = pi_SAsegNo;
                drWork2["SA_Divide"] = 0;                                   //SA_Divide
                drWork2["SA_Type"] = pi_Wire_Typ;                               //SA_Type
                drWork2["CntrllrID"] = M_SA_dtRow["CntrllrID"];                 //CntrllrID

                // Wire type 1 numbers names one below the segment, so segment 1 gets an empty name
                // and segment 2 gets the prefix plus "1". Other wire types name segment 1 as the
                // prefix plus "1".
                int numberOfSA = (pi_Wire_Typ == 1) ? pi_SAsegNo - 1: pi_SAsegNo;
                SA_Info_Name = numberOfSA > 0 ? string.Format("{0}{1}", SA_Prifix, numberOfSA) : string.Empty;
                drWork2["SA_Uname"] = SA_Info_Name;                             //SA_Uname

                drWork2["CtrName_F"] = M_SA_dtRow["CtrName_F"];                 //CtrName_F
                drWork2["CtrName_G"] = M_SA_dtRow["CtrName_G"];                 //CtrName_G    
                drWork2["CtrName_X"] = M_SA_dtRow["CtrName_X"];                 //CtrName_X

                // Controller count, comment and status start at 0 or empty for every new info row.
                drWork2["CntrllrNos"] = 0;

                drWork2["SA_Comment"] = "";                                     //SA_Comment
                drWork2["SA_Status"] = 0;           
                // 新しい行の書き込み
                Utils._dtbl_D_SA_Info.Rows.Add(drWork2);
                pi_Work = pi_Work + 1;
            }
            // Callers store this return value as their running count of info rows.
            return pi_SAsegNo;
        }
        #endregion

        /// <summary>
        /// 502163 室外機ユニットとしてRB Unitが含まれるか判定
        /// </summary>
        /// <param name="gs_OutdrIdx"></param>
        /// <returns></returns>
        private static int getOutdoorHrFlag(int gs_OutdrIdx)
        {
            // The lookup filters by outdoor index only, not series. It returns 0 when the outdoor
            // row is missing, and otherwise whatever the database gives for that outdoor type;
            // callers treat 1 as the RB case.
            int hr_flag = 0;
            DataView dView_Outdr = new DataView(Utils._dstOutdoor.Tables[0]);
            dView_Outdr.RowFilter = "Outdr_Index=" + gs_OutdrIdx.ToString();
            if (dView_Outdr.Count > 0)
            {
                int outdr_type = int.Parse(dView_Outdr[0]["OutDR_Type"].ToString());
                hr_flag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(outdr_type.ToString());
            }
            return hr_flag;
        }

        /// <summary>
        /// Counts units under one outdoor unit with the same weights as the counting loop in
        /// OrderOutdoorAfterIndoor. It replaces the filter on the caller's indoor view.
        /// </summary>
        private static int getOutdoorUnderUnit(int gs_OutdrIdx, DataView dView_IndoorTable)
        {
            int result = 0;
            if (getOutdoorHrFlag(gs_OutdrIdx) == 0)
            {
                // With HR flag 0, every indoor unit of this series and outdoor counts one.
                dView_IndoorTable.RowFilter = string.Format("Series='{0}' AND Outdr_Index={1}", Utils._Series, gs_OutdrIdx);
                result = dView_IndoorTable.Count;
            }
            else
            {
                DataView dView_RBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                // In the RB case the filter already drops rbInfo 1 and negative rows, so only
                // weights 1 and (n-1)*4 are summed. For example, rows 0 and 3 give 1 + 8 = 9.
                dView_RBInfo.RowFilter = string.Format("Series='{0}' AND OutDR_Index={1} AND (RBInfo=0 OR RBInfo>1)", Utils._Series, gs_OutdrIdx);
                for (int i = 0; i < dView_RBInfo.Count; i++)
                {
                    int rbInfo = Convert.ToInt32(dView_RBInfo[i]["RBInfo"]);
                    if (rbInfo == 0)
                        result++;
                    if (rbInfo > 1)
                        result += (rbInfo - 1) * 4;
                }
            }
            return result;
        }

        private static void setSANodeRBUnits(int VRF_Index, int Outdr_Index, int outdr_type, string outdr_uname, 
            int outdoor_node_index, int next_node_index, 
            ref int SA_Seqno, ref int SegNo, ref int outdoorSegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count, 
            ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA, ref DataRow dRow_Unit64)
        {
            // RB info rows for this series and outdoor are visited in view order.
            DataView dView_RBUnits = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
            dView_RBUnits.RowFilter = string.Format("Series = '{0}' AND OutDR_Index = {1}", Utils._Series, Outdr_Index);
            foreach (DataRowView drv in dView_RBUnits)
            {
                int rbInfo = int.Parse(drv["RBInfo"].ToString());
                // Negative rbInfo and rbInfo 1 have no RB node row of their own.
                if (rbInfo < 0 || rbInfo == 1) continue;
                int cnectOrder = int.Parse(drv["CnectOrder"].ToString());

                setSANodeRBUnit(VRF_Index, Outdr_Index, outdr_type, outdr_uname, cnectOrder, rbInfo,
                    outdoor_node_index, next_node_index,
                    ref SA_Seqno, ref SegNo, ref outdoorSegNo, ref Node_Index, ref Unit_Index, ref Unit_Count,
                    ref SA_Info_SegNo, SA_Prifix, pi_Wire_Type, isNotUpdateSA, ref dRow_Unit64);
            }
        }

        /// <summary>
        /// RBUnitを列挙体に書き込む
        /// </summary>
        /// <param name="VRF_Index"></param>
        /// <param name="Outdr_Index"></param>
        /// <param name="outdr_type"></param>
        /// <param name="outdr_uname"></param>
        /// <param name="cnectOrder"></param>
        /// <param name="rbInfo"></param>
        /// <param name="SA_Seqno"></param>
        /// <param name="SegNo"></param>
        /// <param name="Node_Index"></param>
        /// <param name="Unit_Index"></param>
        /// <param name="Unit_Count"></param>
        /// <param name="SA_Info_SegNo"></param>
        /// <param name="SA_Prifix"></param>
        /// <param name="pi_Wire_Type"></param>
        /// <param name="isNotUpdateSA"></param>
        /// <param name="dRow_Unit64"></param>
        private static void setSANodeRBUnit(int VRF_Index, int Outdr_Index, int outdr_type, string outdr_uname, int cnectOrder, int rbInfo,
            int outdoor_node_index, int next_node_index,
            ref int SA_Seqno, ref int SegNo, ref int outdoorSegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count,
            ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA, ref DataRow dRow_Unit64)
        {
            // The setting row is read for the segment in effect before this unit, so a unit that
            // closes the segment still takes series and controller ID from it.
            DataRow drWorkSetting = Utils._dstM_SA_Info.Tables[0].Rows[SegNo - 1];

            // D_SA_Nodeテーブルに書き込む
            DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
            drWork["VRF_Index"] = VRF_Index;                                            // VRF_Index
            drWork["SA_Seqno"] = SA_Seqno;                                              // SA_Seqno
            drWork["SA_Segment"] = SegNo;                                               // SA_Segment
            drWork["SA_Divide"] = 0;                                                    // SA_Divide
            drWork["Series"] = drWorkSetting["Series"];                                 // Series
            drWork["CntrllrID"] = drWorkSetting["CntrllrID"];                           // CntrllrID
            drWork["Outdr_Index"] = Outdr_Index;                                        // Outdr_Index
            drWork["Outdr_Type"] = outdr_type;                                          // Outdr_Type
            drWork["CnectOrder"] = cnectOrder;                                          // CnectOrder
            // Node_Index is assigned and advanced, then rewritten below in the same way as in
            // OrderOutdoorAfterIndoor.
            drWork["Node_Index"] = Node_Index;                                          // Node_Index
            Node_Index++;
            // The nozzle number is 1 for rbInfo 0 and (rbInfo-1)*4 otherwise, giving 4, 8 and 12
            // for 2, 3 and 4.
            int nozzleNos = (rbInfo == 0) ? 1 : (rbInfo - 1) * 4;
            // The kinds R1, R4, R8 and R12 are exactly the ones SetSASegment searches for.
            drWork["Node_Kind"] = string.Format("R{0}", nozzleNos);                       // Node_Kind
            drWork["Unit_Count"] = nozzleNos;                                             // Unit_Count
            // The unit index grows by the nozzle number, not by 1, so one RB unit can use up to 12
            // of the 64.
            Unit_Index += nozzleNos;


            int indr_index = 0;
            // The unique name is "RB_" plus the INDR_Index of the indoor unit at the same outdoor
            // and connect order, or "RB_0" if none is found. The indoor lookup does not filter by
            // series.
            DataRow[] drIndr = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0} AND CnectOrder = {1}", Outdr_Index, cnectOrder));
            if (drIndr.Length > 0) indr_index = int.Parse(drIndr[0]["INDR_Index"].ToString());
            drWork["Node_Uname"] = string.Format("RB_{0}", indr_index);                         // Node_Uname

            drWork["Parent_Node_Uname"] = outdr_uname;                                   // Parent_Node_Uname

            DataView dView_RBMaster = new DataView(Utils._dstM_RbUnit.Tables[0]);
            // Names come from the first master row with the same series, outdoor type and nozzle
            // number. If none matches, the name columns are left unset.
            dView_RBMaster.RowFilter = string.Format("Series = '{0}' AND OutDR_Type = {1}", Utils._Series, outdr_type);
            for (int i = 0; i < dView_RBMaster.Count; i++)
            {
                if (int.Parse(dView_RBMaster[i]["NozzleNos"].ToString()) == nozzleNos)
                {
                    drWork["Node_Name_F"] = dView_RBMaster[i]["Rb_Model_F"].ToString();// Node_Name_F
                    drWork["Node_Name_G"] = dView_RBMaster[i]["Rb_Model_G"].ToString();// Node_Name_G
                    drWork["Node_Name_X"] = dView_RBMaster[i]["Rb_Model_X"].ToString();// Node_Name_X
                    break;
                }
            }
            drWork["Node_Status"] = 0;                                                 // Node_Status   
            // SA_Seqno advances by one per RB row, whatever its nozzle number.
            SA_Seqno = SA_Seqno + 1;
            // Only wire type 1 splits segments here. Other wire types add the row to the current
            // segment even past 64 units.
            if (pi_Wire_Type == 1)
            {
                // This test is <= 64 where the other places use < 64, so 60 units plus a 4-nozzle
                // unit still fit. A held row, shared through dRow_Unit64 with the caller's held
                // row, is added first with index 0, and this row gets 1.
                if (Unit_Index <= 64)
                {
                    if (dRow_Unit64 != null)
                    {
                        dRow_Unit64["SA_Segment"] = SegNo;
                        Node_Index = 0;
                        dRow_Unit64["Node_Index"] = Node_Index++;
                        Utils._dtbl_D_SA_Node.Rows.Add(dRow_Unit64);
                        Node_Index++;
                        dRow_Unit64 = null;
                    }
                    drWork["Node_Index"] = Node_Index - 1;
                    Utils._dtbl_D_SA_Node.Rows.Add(drWork);
                }
                else
                {
                    // Over 64 the row is held and the segment is closed with a count that includes
                    // this unit. For example, 62 + 4 closes with 66; the index and unit count then
                    // restart.
                    dRow_Unit64 = drWork;
                    Unit_Count = Unit_Index;
                    Unit_Index = 0;
                    Node_Index = 0;
                    SA_Info_SegNo = Make_D_SA_Info(VRF_Index, drWorkSetting, SA_Info_SegNo, SA_Prifix, pi_Wire_Type, Unit_Count, isNotUpdateSA);
                    SegNo++;
                }
            }
            else
            {
                // Without splitting, the row gets the index it was just assigned.
                drWork["Node_Index"] = Node_Index - 1;
                Utils._dtbl_D_SA_Node.Rows.Add(drWork);
            }
        }

        private static void setSANodeControllers(DataView dtViw_Controller, bool isVrfLon, int VRF_Index, ref int SA_Seqno, ref int SegNo, ref int Node_Index,
            ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {
            // These columns are what setSANodeController reads; the Lon row built by
            // getLonConvertorInfo fills the same names.
            string[] arr_field = new string[]{"ControllerID", "ControllerX", "Prefix", "ControllerName",
                "M_Controller.CtrName_F", "M_Controller.CtrName_G"};

            // ToTable with distinct set to true collapses rows with identical values in these
            // columns, so a controller repeated in the view is written once.
            DataTable dtbl_Cntrl = dtViw_Controller.ToTable(true, arr_field);
            // The Lon convertor row is appended after every other controller, so it is written
            // last.
            if (isVrfLon)
            {
                DataRow drLon = dtbl_Cntrl.NewRow();
                getLonConvertorInfo(ref drLon);
                dtbl_Cntrl.Rows.Add(drLon);
            }

            foreach (DataRow drWork in dtbl_Cntrl.Rows)
            {
                setSANodeController(drWork, VRF_Index, ref SA_Seqno, ref SegNo, ref Node_Index, ref Unit_Index, ref Unit_Count,
                 ref SA_Info_SegNo, SA_Prifix, pi_Wire_Type, isNotUpdateSA);
            }
        }

        /// <summary>
        /// コントローラをSA_Node列挙体に書き出す
        /// </summary>
        /// <param name="drController"></param>
        /// <param name="VRF_Index"></param>
        /// <param name="SA_Seqno"></param>
        /// <param name="SegNo"></param>
        /// <param name="Node_Index"></param>
        /// <param name="Unit_Count"></param>
        /// <param name="SA_Info_SegNo"></param>
        /// <param name="SA_Prifix"></param>
        /// <param name="pi_Wire_Type"></param>
        /// <param name="isNotUpdateSA"></param>
        private static void setSANodeController(DataRow drController, int VRF_Index, ref int SA_Seqno, ref int SegNo, ref int Node_Index,
            ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {
            // The setting row is read before a possible segment change, so a controller that opens
            // a new segment takes its series from the previous segment's setting row.
            DataRow drWorkSetting = Utils._dstM_SA_Info.Tables[0].Rows[SegNo - 1];//Setting
            // A segment is closed when adding this controller would reach 64. For example, a unit
            // index of 63 closes it, and the controller becomes the first row of the next segment.
            // No row is held back here.
            if (Unit_Index + 1 >= 64)
            {
                Unit_Count = Unit_Index;
                SA_Info_SegNo = Make_D_SA_Info(VRF_Index, drWorkSetting, SA_Info_SegNo, SA_Prifix, pi_Wire_Type, Unit_Count, isNotUpdateSA);
                Unit_Index = 0;
                Node_Index = 0;
                SegNo++;
            }

            // D_SA_Nodeテーブルに書き込む
            DataRow drWork = Utils._dtbl_D_SA_Node.NewRow();
            drWork["VRF_Index"] = VRF_Index;                                            // VRF_Index
            drWork["SA_Seqno"] = SA_Seqno;                                              // SA_Seqno
            drWork["SA_Segment"] = SegNo;                                               // SA_Segment
            drWork["SA_Divide"] = 0;                                                    // SA_Divide
            drWork["Series"] = drWorkSetting["Series"];                                 // Series
            // The controller ID comes from the controller row itself, not from the setting row.
            drWork["CntrllrID"] = drController["ControllerID"];                         // CntrllrID
            drWork["Outdr_Index"] = 0;                                                  // Outdr_Index
            drWork["Outdr_Type"] = 0;                                                   // Outdr_Type
            drWork["CnectOrder"] = 0;                                                   // CnectOrder
            drWork["Node_Index"] = Node_Index;                                          // Node_Index
            Node_Index++;
            drWork["Node_Kind"] = drController["Prefix"];                               // Node_Kind
            // The unique name is the controller name, a space, and its number.
            drWork["Node_Uname"] = drController["ControllerName"] + " " + drController["ControllerX"].ToString();// Node_Uname
            drWork["Parent_Node_Uname"] = string.Empty;                                          // Parent_Node_Uname
            drWork["Node_Name_F"] = drController["M_Controller.CtrName_F"];             // Node_Name_F
            drWork["Node_Name_G"] = drController["M_Controller.CtrName_G"];             // Node_Name_G
            drWork["Node_Name_X"] = string.Empty;                                       // Node_Name_X
            drWork["Unit_Count"] = 1;                                                   // Unit_Count
            Unit_Index++;
            drWork["Node_Status"] = 0;                                                 // Node_Status                
            // 新しい行の書き込み
            Utils._dtbl_D_SA_Node.Rows.Add(drWork);

            // SA_Seqno advances by one for each controller written.
            SA_Seqno = SA_Seqno + 1;
        }

        /// <summary>
        /// Lon Convertorの情報をセット
        /// </summary>
        /// <param name="dr"></param>
        private static void getLonConvertorInfo(ref DataRow dr)
        {
            // The first master row of this series with Msg_No 389 supplies the ID and names. If
            // there is none, the row keeps the values NewRow gave it.
            DataRow[] drs = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series).Select("Msg_No = 389");
            if (drs.Length > 0)
            {
                // ControllerX is not set here, so the name built from it in setSANodeController
                // does not come from this method.
                dr["ControllerID"] = drs[0]["CntrllrID"].ToString();
                dr["Prefix"] = "Lon";                                           // Node_Kind
                dr["ControllerName"] = "Lon Convertor";                         // Node_Uname
                dr["M_Controller.CtrName_F"] = drs[0]["CtrName_F"].ToString();  // Node_Name_F
                dr["M_Controller.CtrName_G"] = drs[0]["CtrName_G"].ToString();  // Node_Name_G
            }
        }

        /// <summary>
        /// Runs over rows already in the node table. Indoor rows under an RB unit get the RB unit's
        /// segment, divide and node index when isSetting is true, and 0 for all three when it is
        /// false. A vrf_index of 0 covers every VRF.
        /// </summary>
        public static void SetSASegment(int vrf_index, bool isSetting)
        {
            // Only indoor rows with a positive connect order are candidates.
            DataRow[] drs = Utils._dtbl_D_SA_Node.Select(
                string.Format("CnectOrder > 0 AND Node_Kind = 'Indoor'"));
            foreach (DataRow dr in drs)
            {
                if (vrf_index == 0 || vrf_index == int.Parse(dr["VRF_Index"].ToString()))
                {
                    int outdr_index = int.Parse(dr["Outdr_Index"].ToString());
                    int cnectOrder = int.Parse(dr["CnectOrder"].ToString());
                    int hr_flag = getOutdoorHrFlag(outdr_index);
                    int rbInfo = getConnectRBInfo(outdr_index, cnectOrder);

                    // This is the same rule that made placeholder rows in OrderOutdoorAfterIndoor:
                    // HR flag 1 and an RB info value other than 1.
                    if (hr_flag == 1 && rbInfo != 1)
                    {
                        // The covering RB row is first looked for at the same outdoor and connect
                        // order.
                        DataRow[] drowRBUnits = Utils._dtbl_D_SA_Node.Select(
                            string.Format("Outdr_Index = {0} AND CnectOrder = {1} AND (Node_Kind = 'R1' OR Node_Kind = 'R4' OR Node_Kind = 'R8' OR Node_Kind = 'R12')",
                            outdr_index, cnectOrder));
                        if (drowRBUnits.Length == 0)
                        {
                            // If that finds nothing, the search is repeated with the connect order
                            // returned by getRBUnitFirstCnectOrder for this outdoor and
                            // connection.
                            cnectOrder = getRBUnitFirstCnectOrder(outdr_index, cnectOrder);
                            drowRBUnits = Utils._dtbl_D_SA_Node.Select(
                                string.Format("Outdr_Index = {0} AND CnectOrder = {1} AND (Node_Kind = 'R1' OR Node_Kind = 'R4' OR Node_Kind = 'R8' OR Node_Kind = 'R12')",
                                outdr_index, cnectOrder));
                        }
                        // An indoor row with no RB row found by either search is left unchanged.
                        if (drowRBUnits.Length > 0)
                        {
                            dr["SA_Segment"] = isSetting ? drowRBUnits[0]["SA_Segment"] : 0;
                            dr["SA_Divide"] = isSetting ? drowRBUnits[0]["SA_Divide"] : 0;
                            dr["Node_Index"] = isSetting ? drowRBUnits[0]["Node_Index"] : 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the RB info table in order and remembers the last non-negative RBInfo up to and
        /// including the first row with this outdoor and connect order. For example, with rows
        /// (order 1, RBInfo 2) and (order 2, RBInfo -1), asking for order 2 returns 2. With no
        /// match, it returns the last non-negative value in the table, or -1 if there is none.
        /// </summary>
        private static int getConnectRBInfo(int outdr_index, int cnectOrder)
        {
            int result = -1;
            foreach (DataRow dr in Utils._dstD_ConnectRBInfo.Tables[0].Rows)
            {
                int r = int.Parse(dr["RBInfo"].ToString());
                if (r >= 0) result = r;

                // The match ignores series and stops the scan at the first hit.
                if (int.Parse(dr["Outdr_Index"].ToString()) == outdr_index &&
                    int.Parse(dr["CnectOrder"].ToString()) == cnectOrder)
                    break;
            }
            return result;
        }
    }
}
