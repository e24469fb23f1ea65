/*
 * Expands VRF system nodes into rows of the signal-amp node table, switches the form between
 * serial and parallel auto-addressing, and keeps the VRF system grid, the unset-unit tree, the
 * segment list and the signal-amp list in step. Most handlers follow the same order. They reset
 * the status strip, recalculate segments through XMLFileAccess or SignalAmpUtilsEx for
 * g_selectedVRFIndex, and then redraw the tree, the segment list, the signal-amp list and the
 * grid. g_selectedVRFIndex is the shared key for all of this work, and it changes when the mouse
 * enters a grid row. While that row-enter handler pushes values into the controls, g_InitFlag
 * stays set, so the sort-combo and auto-flag handlers return without recalculating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Inst_Const.Modure;
using Inst_Const.CustomTool;

namespace Inst_Const.Forms
{
		/// <summary>
		///  ※ 配線設定 (伝送ライン設定)
		/// </summary>
    public partial class F51_TransmissionLine_Set : Form
    {
        /// <summary>
        /// Make SA node.
        /// </summary>
        /// <param name="dTbl_SA_Node"></param>
        /// <param name="dRow_VRF_Node"></param>
        /// <param name="iSA_Seqno"></param>
        /// <returns></returns>
        private int add_D_SA_Node(DataTable dTbl_SA_Node, DataRowView dRow_VRF_Node, int iSA_Seqno)
        {
            // Counts the rows added. Each row gets SA_Seqno iSA_Seqno + iCnct, so the numbers run
            // on from the caller's start value, and the return value tells the caller how many
            // numbers were used. For example, start 10 with one outdoor unit and two indoor units
            // gives 10, 11 and 12, and returns 3.
            int iCnct = 0;

            DataRow dRow;
            //* Outdoor unit
            if (dRow_VRF_Node["Node_Kind"].ToString() == "Outdoor")
            {
                // Narrows the shared dView_D_Outdoor to this series and outdoor index. The filter
                // is left in place after return, so later code that reads this view sees only this
                // outdoor unit.
                dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                    Utils.StringAdd(dRow_VRF_Node["Series"].ToString()),
                    Convert.ToInt32(dRow_VRF_Node["Outdr_Index"]));

                // With no matching outdoor record, nothing is added and 0 is returned.
                if (dView_D_Outdoor.Count == 0)
                {
                     return iCnct;
                }

                // This is the outdoor row itself, with CnectOrder and Node_Index 0 and its own
                // name as parent. SA_Segment 0 puts it in the unset tree that dispUnsetUnit shows.
                dRow = dTbl_SA_Node.NewRow();
                dRow["VRF_Index"] = dRow_VRF_Node["VRF_Index"];
                dRow["SA_Seqno"] = iSA_Seqno + iCnct;
                dRow["SA_Segment"] = 0;
                dRow["SA_Divide"] = 0;
                dRow["Series"] = dRow_VRF_Node["Series"];
                dRow["CntrllrID"] = 5;
                dRow["Outdr_Index"] = dView_D_Outdoor[0]["Outdr_Index"];
                dRow["Outdr_Type"] = dView_D_Outdoor[0]["Outdr_Type"];
                dRow["CnectOrder"] = 0;
                dRow["Node_Index"] = 0;
                dRow["Node_Kind"] = dRow_VRF_Node["Node_Kind"];
                dRow["Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                dRow["Parent_Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                dRow["Node_Name_F"] = dRow_VRF_Node["OutDR_Name_F"];
                dRow["Node_Name_G"] = dRow_VRF_Node["OutDR_Name_G"];
                dRow["Node_Name_X"] = dRow_VRF_Node["OutDR_Name_X"];
                dRow["Unit_Count"] = 1;
                dRow["Node_Status"] = 0;
                dTbl_SA_Node.Rows.Add(dRow);
                iCnct++;

                // HrFlag picks the layout. With 0, indoor units hang directly off the outdoor
                // unit. With any other value, they are reached through branch-box connection
                // records.
                int iHrFlag = Convert.ToInt32(dView_D_Outdoor[0]["HrFlag"]);

                if (iHrFlag == 0)
                {
                    // The indoor view is filtered to the same outdoor unit. It is sorted by
                    // CnectOrder so that Node_Index i + 1 follows connection order: three indoor
                    // units become nodes 1, 2 and 3.
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                        Utils.StringAdd(dRow_VRF_Node["Series"].ToString()),
                        Convert.ToInt32(dRow_VRF_Node["Outdr_Index"]));

                    dView_D_Indoor.Sort = "CnectOrder";

                    for (int i = 0; i < dView_D_Indoor.Count; i++)
                    {
                        dRow = dTbl_SA_Node.NewRow();
                        dRow["VRF_Index"] = dRow_VRF_Node["VRF_Index"];
                        dRow["SA_Seqno"] = iSA_Seqno + iCnct;
                        dRow["SA_Segment"] = 0;
                        dRow["SA_Divide"] = 0;
                        dRow["Series"] = dRow_VRF_Node["Series"];
                        dRow["CntrllrID"] = 5;
                        dRow["Outdr_Index"] = dView_D_Outdoor[0]["Outdr_Index"];
                        dRow["Outdr_Type"] = dView_D_Outdoor[0]["Outdr_Type"];
                        dRow["CnectOrder"] = i + 1;
                        dRow["Node_Index"] = i + 1;
                        dRow["Node_Kind"] = "Indoor";
                        dRow["Node_Uname"] = dView_D_Indoor[i]["INDR_UName"];
                        dRow["Parent_Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                        int iCUnt_PictNo = Convert.ToInt32(dView_D_Indoor[i]["CUnt_PictNo"]);
                        // When CUnt_PictNo is below 2, the indoor unit's own names go into each
                        // name column. Otherwise the CUnt_Model text goes into all three columns.
                        dRow["Node_Name_F"] = iCUnt_PictNo < 2 ? dView_D_Indoor[i]["INDR_Name_F"] : dView_D_Indoor[i]["CUnt_Model"].ToString();
                        dRow["Node_Name_G"] = iCUnt_PictNo < 2 ? dView_D_Indoor[i]["INDR_Name_G"] : dView_D_Indoor[i]["CUnt_Model"].ToString();
                        dRow["Node_Name_X"] = iCUnt_PictNo < 2 ? dView_D_Indoor[i]["INDR_Name_X"] : dView_D_Indoor[i]["CUnt_Model"].ToString();
                        // This loop runs only when HrFlag is 0, so every row here gets Unit_Count
                        // 1.
                        dRow["Unit_Count"] = iHrFlag == 0 ? 1 : 0;
                        dRow["Node_Status"] = 0;
                        dTbl_SA_Node.Rows.Add(dRow);
                        iCnct++;

                    }
                }
                else
                {
                    //* Heat recovery
                    dView_D_ConnectRBInfo.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                        Utils.StringAdd(dRow_VRF_Node["Series"].ToString()),
                        Convert.ToInt32(dRow_VRF_Node["Outdr_Index"]));

                    // Records are processed in connection order, and the same CnectOrder later
                    // links each record to its indoor unit.
                    dView_D_ConnectRBInfo.Sort = "Series, Outdr_Index, CnectOrder";

                    for (int i = 0; i < dView_D_ConnectRBInfo.Count; i++)
                    {
                        // RBInfo decides whether a branch-box row comes before the indoor row for
                        // this connection slot.
                        int iRbInfo = Convert.ToInt32(dView_D_ConnectRBInfo[i]["RBInfo"]);
                        int iCnectOrder = Convert.ToInt32(dView_D_ConnectRBInfo[i]["CnectOrder"]);
                        int iNozzleNo = Convert.ToInt32(dView_D_ConnectRBInfo[i]["NozzleNo"]);

                        //* Add RB Info
                        if (iRbInfo == 0 || iRbInfo > 1)
                        {
                            // RBInfo 0 maps to kind 1, and values above 1 map to (RBInfo - 1) * 4,
                            // so 2 gives R4 and 3 gives R8. RBInfo 1 adds no branch-box row.
                            int iKind = iRbInfo == 0 ? 1 : (iRbInfo - 1) * 4;

                            dRow = dTbl_SA_Node.NewRow();
                            dRow["VRF_Index"] = dRow_VRF_Node["VRF_Index"];
                            dRow["SA_Seqno"] = iSA_Seqno + iCnct;
                            dRow["SA_Segment"] = 0;
                            dRow["SA_Divide"] = 0;
                            dRow["Series"] = dRow_VRF_Node["Series"];
                            dRow["CntrllrID"] = 5;
                            dRow["Outdr_Index"] = dView_D_Outdoor[0]["Outdr_Index"];
                            dRow["Outdr_Type"] = dView_D_Outdoor[0]["Outdr_Type"];
                            dRow["CnectOrder"] = iCnectOrder;
                            dRow["Node_Index"] = iCnectOrder;
                            dRow["Node_Kind"] = string.Format("R{0}", iKind);
                            // The branch-box name is built from the connection order, for example
                            // RB_3 for CnectOrder 3.
                            dRow["Node_Uname"] = string.Format("RB_{0}", iCnectOrder);
                            dRow["Parent_Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                            // The model lookup matches OutDR_Type against the node's Outdr_Index
                            // value. After sorting by Rb_model, the first row supplies the three
                            // names. With no match, the name columns keep the table defaults.
                            dView_M_RbUnit.RowFilter = string.Format("Series={0} AND OutDR_Type={1}",
                                Utils.StringAdd(dRow_VRF_Node["Series"].ToString()),
                                Convert.ToInt32(dRow_VRF_Node["Outdr_Index"]));

                            dView_M_RbUnit.Sort = "Rb_model";

                            if (dView_M_RbUnit.Count > 0)
                            {
                                dRow["Node_Name_F"] = dView_M_RbUnit[0]["Rb_Model_F"];
                                dRow["Node_Name_G"] = dView_M_RbUnit[0]["Rb_Model_G"];
                                dRow["Node_Name_X"] = dView_M_RbUnit[0]["Rb_Model_X"];
                            }

                            dRow["Unit_Count"] = 1;
                            dRow["Node_Status"] = 0;
                            dTbl_SA_Node.Rows.Add(dRow);
                            iCnct++;
                        }

                        //* Add Indoor Info
                        dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                            Utils.StringAdd(dRow_VRF_Node["Series"].ToString()),
                            Convert.ToInt32(dRow_VRF_Node["Outdr_Index"]), iCnectOrder);

                        // At most one indoor row is added per connection order, taken from the
                        // first matching record.
                        if (dView_D_Indoor.Count > 0)
                        {
                            dRow = dTbl_SA_Node.NewRow();
                            dRow["VRF_Index"] = dRow_VRF_Node["VRF_Index"];
                            dRow["SA_Seqno"] = iSA_Seqno + iCnct;
                            dRow["SA_Segment"] = 0;
                            dRow["SA_Divide"] =0;
                            dRow["Series"] = dRow_VRF_Node["Series"];
                            dRow["CntrllrID"] = 5;
                            dRow["Outdr_Index"] = dView_D_Outdoor[0]["Outdr_Index"];
                            dRow["Outdr_Type"] = dView_D_Outdoor[0]["Outdr_Type"];
                            dRow["CnectOrder"] = iCnectOrder;
                            dRow["Node_Index"] = iCnectOrder;
                            dRow["Node_Kind"] = "Indoor";
                            dRow["Node_Uname"] = dView_D_Indoor[0]["INDR_UName"];
                            dRow["Parent_Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                            int iCUnt_PictNo = Convert.ToInt32(dView_D_Indoor[0]["CUnt_PictNo"]);
                            dRow["Node_Name_F"] = iCUnt_PictNo < 2 ? dView_D_Indoor[0]["INDR_Name_F"] : dView_D_Indoor[0]["CUnt_Model"].ToString();
                            dRow["Node_Name_G"] = iCUnt_PictNo < 2 ? dView_D_Indoor[0]["INDR_Name_G"] : dView_D_Indoor[0]["CUnt_Model"].ToString();
                            dRow["Node_Name_X"] = iCUnt_PictNo < 2 ? dView_D_Indoor[0]["INDR_Name_X"] : dView_D_Indoor[0]["CUnt_Model"].ToString();
                            // RBInfo 1 (or a negative value) gives Unit_Count 0; every other value
                            // gives 1. Rows with 0 never show in the unset tree, because
                            // dispUnsetUnit filters on Unit_Count > 0.
                            dRow["Unit_Count"] = iRbInfo != 0 && iRbInfo <= 1 ? 0 : 1;
                            dRow["Node_Status"] = 0;
                            dTbl_SA_Node.Rows.Add(dRow);
                            iCnct++;
                        }
                    }
                }
            }

            //* Merge Node
            if (dRow_VRF_Node["Node_Kind"].ToString() == "Network")
            {
                // A network node becomes one row at iSA_Seqno itself, with outdoor index and type
                // 0. The converter name goes into all three name columns. Outdr_Type 0 is also the
                // value that resetUnsetController looks for when it promotes child nodes.
                dRow = dTbl_SA_Node.NewRow();
                dRow["VRF_Index"] = dRow_VRF_Node["VRF_Index"];
                dRow["SA_Seqno"] = iSA_Seqno;
                dRow["SA_Segment"] = 0;
                dRow["SA_Divide"] = 0;
                dRow["Series"] = dRow_VRF_Node["Series"];
                dRow["CntrllrID"] = 5;
                dRow["Outdr_Index"] = 0;
                dRow["Outdr_Type"] = 0;
                dRow["CnectOrder"] = 0;
                dRow["Node_Index"] = 0;
                dRow["Node_Kind"] = dRow_VRF_Node["Node_Kind"];
                dRow["Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                dRow["Parent_Node_Uname"] = dRow_VRF_Node["Outdr_UName"];
                dRow["Node_Name_F"] = dRow_VRF_Node["Convertor_Name"];
                dRow["Node_Name_G"] = dRow_VRF_Node["Convertor_Name"];
                dRow["Node_Name_X"] = dRow_VRF_Node["Convertor_Name"];
                dRow["Unit_Count"] = 1;
                dRow["Node_Status"] = 0;
                dTbl_SA_Node.Rows.Add(dRow);
                // Exactly one row was added for the network node, so the count is set outright.
                iCnct = 1;
            }

            // The Outdoor and Network checks compare against different strings, so at most one
            // branch runs, and any other Node_Kind returns 0.
            return iCnct;
        }

        /// <summary>
        ///  ini) Initialize
        /// </summary>
        private void initAutoAddressButton()
        {
            //* Sets the automatic address configuration mode.  0 : serial connection , 1 : Parallel Connection On
            switch (getVRFReferenceValue(enum_VRF_RefKey.SignalAmpAutoAddress, 0)) 
            {
                // Serial mode (reference value 0) disables the signal group and enables the
                // signal-amp panel, its list and the up and down buttons, all on a white
                // background. This matches the serial branch of SetAutoFlag.
                case 0:
                    RadioBtn_Serial.Checked = true;
                    groupBox_Signal.Enabled = false;
                    panelSA.Enabled =
                        SA_ListUp.Enabled =
                        SA_ListDown.Enabled =
                        dtg_SAList.Enabled = true;
                    panelSA.BackColor =
                        dtg_SAList.ColumnHeadersDefaultCellStyle.BackColor =
                        dtg_SAList.BackgroundColor = Color.White;
                    break;
                // Parallel mode (value 1) reverses serial mode: the signal group is enabled, and
                // the signal-amp panel and list are disabled and greyed.
                case 1:
                    RadioBtn_Parallel.Checked = true;
                    groupBox_Signal.Enabled = true;
                    panelSA.Enabled =
                        SA_ListUp.Enabled =
                        SA_ListDown.Enabled =
                        dtg_SAList.Enabled = false;
                    panelSA.BackColor =
                        dtg_SAList.ColumnHeadersDefaultCellStyle.BackColor =
                        dtg_SAList.BackgroundColor = Color.LightGray;
                    break;
                // Any other reference value hides both mode radio buttons and leaves the enable
                // states as they were.
                default:
                    RadioBtn_Serial.Visible = false;
                    RadioBtn_Parallel.Visible = false;
                    break;
            }
        }

        private void setAutoAddressButtonEnable()
        {
            string filter = string.Format("SA_Segment > 0");
            // The filter has no VRF_Index term, so it counts segment-assigned nodes across all
            // systems.
            int segCheckCount = Utils._dtbl_D_SA_Node.Select(filter).Count();
        }

        /// <summary>
        ///  DataGridView Select Vrfsystem List 
        /// </summary>
        private void DispVRFSystemListGrid()
        {
            //*/ Set Display Format
            Format_DGV_VRFList();
            // Index 0 with AddFlag true appends one grid row for every system in the work table
            // and selects the first row.
            disp_VRFDataView(0, true);
        }
        private void RadioBtn_Serial_CheckedChanged(object sender, EventArgs e)
        {
            // SetAutoFlag runs first so the mode, the sort settings and the lists are rebuilt
            // before the selected-system display is refreshed.
            SetAutoFlag(sender, e);
            dgv_SelectedDisp();
            // Clearing the flag lets checkSegments split oversized segments again under the new
            // mode.
            bSegmentAdd = false;
        }

        private void radioButton_Not_CheckedChanged(object sender, EventArgs e)
        {
            // Segment settings are reset first so checkSegments judges freshly rebuilt segments.
            // When checkSegments has already refreshed the screen, it returns true and the refresh
            // here is skipped.
            resetSignalAmpSegmentUnitSetting();
            if (!checkSegments())
            {
                refreshContent(-1);
            }
        }

        /// <summary>
        /// Returns true only when it moved nodes and refreshed the screen. It does nothing in
        /// serial mode, or when a split has already been done since the last serial-radio change.
        /// </summary>
        private bool checkSegments()
        {
            bool bResult = false;
            if (bSegmentAdd)
            {
                return bResult;
            }

            if(RadioBtn_Serial.Checked)
            {
                return bResult;
            }

            for (int i = 0; i < segmentUnits.Length; i++)
            {
                SignalAmpSegmentUnitEx segmentUnit = segmentUnits[i];
                // A segment with two or more outdoor units and more than 64 counted units gets a
                // new signal-amp info row. Its last top-level node then moves into the next
                // segment. For example, two outdoor units with SumCount 70 causes a move.
                if (
                    (segmentUnit.OutdoorCount >= 2 && segmentUnit.SumCount > 64)
                    )
                {
                    DataRow newSAInfo = SignalAmpUtilsEx.AddSaInfo((int)SignalAmpUtilsEx.ADD_SA_INFO.SIGNAL_AMP, g_selectedVRFIndex, 0);
                    newSAInfo["SA_Status"] = 0;
                    dispSegmentUnit(newSAInfo);

                    MultiSelectTreeviewSeg sourceTree = segmentUnit.treeViewSegment;
                    // An empty source tree has nothing to move, so the loop ends.
                    if (sourceTree.Nodes.Count == 0)
                        break;
                    // GetNodeCount(false) counts only top-level nodes, so checkIndex - 1 is the
                    // last top-level node.
                    int checkIndex = sourceTree.GetNodeCount(false);
                    TreeNode checkNode = sourceTree.Nodes[checkIndex - 1];
                    MultiSelectTreeviewSeg targetTree = segmentUnits[i + 1].treeViewSegment;
                    // In WinForms a TreeNode can belong to only one tree, so it must be removed
                    // before it is added to the target tree.
                    checkNode.Remove();
                    targetTree.Nodes.Add(checkNode);

                    // The target tree is written to the node table first, then
                    // delete_UnregistUnits runs on the target and source trees. The source tree is
                    // written last, so the table matches both trees after the move.
                    SignalAmpUtilsEx.update_D_SA_Node(targetTree, g_selectedVRFIndex, dView_D_ConnectRBInfo,dView_D_Indoor);
                    SignalAmpUtilsEx.delete_UnregistUnits(targetTree, sourceTree, false);
                    SignalAmpUtilsEx.update_D_SA_Node(sourceTree, g_selectedVRFIndex, dView_D_ConnectRBInfo, dView_D_Indoor);
                    // Setting the flag makes later calls return early until
                    // RadioBtn_Serial_CheckedChanged clears it.
                    bSegmentAdd = true;
                }
            }

            if (bSegmentAdd)
            {
                refreshContent(-1);
                bResult = true;
            }

            return bResult;
        }

        private void sortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // The guard returns while the row-enter handler is setting the combo through
            // setSortComboBox, so that programmatic change does not recalculate segments.
            if (g_InitFlag)
                return;
            if (sortItemSelectFlag)
                return;
            // A new sort order always forces serial mode. If parallel was checked, changing
            // Checked raises the radio buttons' CheckedChanged events.
            RadioBtn_Serial.Checked = true;
            RadioBtn_Parallel.Checked = false;
            // The combo index is zero-based and the sort mode is one-based, so item 0 stores mode
            // 1.
            XMLFileAccess.g_SA_Sort_Mode = sortComboBox.SelectedIndex + 1;
            setSortMode(g_selectedVRFIndex, XMLFileAccess.g_SA_Sort_Mode);
            // This runs after serial is forced, so the wire type is computed with Parallel
            // unchecked.
            int wireType = XMLFileAccess.GetWireType(g_selectedVRFIndex, RadioBtn_Parallel.Checked);
            XMLFileAccess.CalcSASegment(XMLFileAccess.g_SA_Sort_Mode, wireType, g_selectedVRFIndex, false);
            XMLFileAccess.SetSASegment(g_selectedVRFIndex, false);
            // Segment, divide and node index are cleared for every node of the selected system.
            // SA_Segment 0 returns them all to the unset tree.
            foreach (DataRow upDRow in Utils._dtbl_D_SA_Node.Select("VRF_Index = " + g_selectedVRFIndex))
            {
                upDRow["SA_Segment"] = 0;
                upDRow["SA_Divide"] = 0;
                upDRow["Node_Index"] = 0;
            }
            // The controller data set is rebuilt from the Get_VRF_Controller result, which
            // replaces the previous Utils._dstQ_VRF_Controller.
            Utils._dstQ_VRF_Controller = new DataSet("Q_VRF_Controller");
            Utils._dstQ_VRF_Controller.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_Controller(""));
            dispUnsetUnit((int)enm_SA_Status.Init);
            dispSegmentList();
            XMLFileAccess.ClearSASegment((int)enm_SA_Status.Init);
            dispSignalAmpList();
            // getVrfRowIndex is one-based, hence the - 1 when indexing grid rows.
            int index = getVrfRowIndex(g_selectedVRFIndex);
            dtg_VRF_List.Rows[index - 1].Selected = true;
            disp_VRFDataView(g_selectedVRFIndex);
        }

        private void AutoConnectBtn_Click(object sender, EventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // Segments are recalculated with the stored sort mode and the wire type of the current
            // radio state before statuses and error IDs are refreshed.
            int wireType = XMLFileAccess.GetWireType(g_selectedVRFIndex, RadioBtn_Parallel.Checked);
            XMLFileAccess.CalcSASegment(XMLFileAccess.g_SA_Sort_Mode, wireType, g_selectedVRFIndex, false);
            errorMsgID = SignalAmpUtilsEx.UpdateStatus(g_selectedVRFIndex, ref segmentErrorMsgID);
            setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);
            dispUnsetUnit((int)enm_SA_Status.Init);
            dispSegmentList();
            setSegmentTopPosition();
            dispSignalAmpList();
            disp_VRFDataView(g_selectedVRFIndex);
            // The status strip shows whatever g_ErrorMessage holds after setErrorMessage.
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
        }

        //Check Auto Flag
        private void SetAutoFlag(object sender, EventArgs e)
        {
            // The guard returns while the row-enter handler is updating controls.
            if (g_InitFlag)
                return;
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // Parallel mode sets g_AutoFlag and Utils._CD_WiredAuto to 1, enables the signal
            // group, and clears and greys the signal-amp list. The else branch restores the serial
            // settings with a white background.
            if (RadioBtn_Parallel.Checked == true)
            {
                g_AutoFlag = true;
                Utils._CD_WiredAuto = 1;
                groupBox_Signal.Enabled = true;
                panelSA.Enabled =
                    SA_ListUp.Enabled =
                    SA_ListDown.Enabled =
                    dtg_SAList.Enabled = false;
                dtg_SAList.Rows.Clear();
                dtg_SAList.BackgroundColor =
                    dtg_SAList.ColumnHeadersDefaultCellStyle.BackColor =
                    panelSA.BackColor = Color.LightGray;

            }
            else
            {
                g_AutoFlag = false;
                Utils._CD_WiredAuto = 0;
                groupBox_Signal.Enabled = false;
                panelSA.Enabled =
                    SA_ListUp.Enabled =
                    SA_ListDown.Enabled =
                    dtg_SAList.Enabled = true;
                dtg_SAList.BackgroundColor =
                    dtg_SAList.ColumnHeadersDefaultCellStyle.BackColor =
                    panelSA.BackColor = Color.White;

            }
            resetSignalAmpSegmentUnitSetting();
            // A mode change resets every system in the work table to sort mode 1 and recalculates
            // its segments before the combo is synced.
            XMLFileAccess.g_SA_Sort_Mode = 1;
            foreach (DataRow dRow_V in gdt_VRFsystem_Work.Rows)
            {
                int vrfIndex = int.Parse(dRow_V["VRF_Index"].ToString());
                setSortMode(vrfIndex, XMLFileAccess.g_SA_Sort_Mode);
                int wireType = XMLFileAccess.GetWireType(g_selectedVRFIndex, RadioBtn_Parallel.Checked);
                XMLFileAccess.CalcSASegment(XMLFileAccess.g_SA_Sort_Mode, wireType, vrfIndex, false);
            }
            setSortComboBox();
            XMLFileAccess.ClearSASegment(0);

            //*/ Refresh data
            gdt_VRFsystem_Work.Rows.Clear();
            foreach (DataRow dRow in Utils._dstVRFsystem.Tables[0].Select(string.Format("VRF_Status = {0}", (int)enm_VRF_Status.Normal)))
            {
                gdt_VRFsystem_Work.ImportRow(dRow);
            }

            dispSignalAmpList();
            dispUnsetUnit((int)enm_SA_Status.Init);
            dispSegmentList();
            disp_VRFDataView();
        }

				//VRF_List
        public void disp_VRFDataView(int pi_VRF_Index = 0, bool AddFlag = false)
        {
            DataGridView evviren_ListView = dtg_VRF_List;
            // A null NullValue makes empty image cells draw blank instead of the default
            // placeholder image.
            evviren_ListView.Columns[0].DefaultCellStyle.NullValue = null;
            // With no systems in the work table, the grid is left untouched.
            if (gdt_VRFsystem_Work.Rows.Count <= 0)
            {
                return;
            }

            int vCounter = 0;
            int VrfCount = gdt_VRFsystem_Work.Rows.Count;
            // For one system, counter starts at its zero-based row and VrfCount stops the loop
            // right after that row. A system in row 3 gives counter 2 and VrfCount 3.
            if (pi_VRF_Index != 0 )
            {
                int iPos = getVrfRowIndex(pi_VRF_Index);
                vCounter = iPos - 1;
                VrfCount = iPos;
            }

            int counter = vCounter;
            DataView oView1 = new DataView(Utils._dtbl_D_SA_Info);
            foreach(DataRow drow in gdt_VRFsystem_Work.Rows)
            {
                int vrfIndex = int.Parse(drow["VRF_Index"].ToString());
                if (pi_VRF_Index != 0 && vrfIndex != pi_VRF_Index)
                {
                    continue;
                }
                int SA_Seqno = int.Parse(drow["SA_Segment_Sum"].ToString());
                int minCount = 0;
                // add
                if (Utils._dtbl_D_SA_Info.Rows.Count == 0)
                {
                    SignalAmpUtilsEx.AddSaInfo((int)SignalAmpUtilsEx.ADD_SA_INFO.SERIAL, vrfIndex, (int)enm_SA_Status.Normal);
                }

                // 1 means serial and 2 means parallel. These values are compared with the
                // enm_SA_Type members below.
                int checkSerial = RadioBtn_Serial.Checked ? 1 : 2;
                int nowSaCount = 0;

                // Serial mode counts info rows that have a non-empty SA_Uname. Parallel mode
                // counts Normal-status rows, and when radioButton_Not is checked it counts only
                // rows with SA_Divide > 0.
                if (RadioBtn_Serial.Checked )
                {
                    oView1.RowFilter = string.Format("VRF_Index={0} AND SA_Uname<>''", vrfIndex);
                    nowSaCount = oView1.Count;
                }
                else
                {
                    oView1.RowFilter = radioButton_Not.Checked ?
                        string.Format("VRF_Index={0} AND SA_Divide>0 AND SA_Status={1}", vrfIndex,(int)enm_SA_Status.Normal) :
                        string.Format("VRF_Index={0} AND SA_Status={1}", vrfIndex, (int)enm_SA_Status.Normal);
                    nowSaCount = oView1.Count ;
                }
                // The shared field keeps the count of the last system processed.
                g_SA_NowCount = nowSaCount;

                int MaximumLimit_SA = (int)enm_SA_MaximumUnit.Outdoor;
                int MaximumLimit_SF = checkSerial == 3 ? 32 : 0;

                //*/ Control, Enable Check
                DataRow validRow = drow;
                // The status comes from GetVrfStatus and is written into the work row. It is then
                // overridden to Error when the count is above the limit for the current type.
                validRow["VRF_Status"] = SignalAmpUtilsEx.GetVrfStatus(vrfIndex);
                if ((int)enm_SA_Type.SIGNAL_AMP == checkSerial && g_SA_NowCount > MaximumLimit_SA)
                {
                    validRow["VRF_Status"] = (int)enm_VRF_Status.Error;
                }

                if ((int)enm_SA_Type.SIGNAL_FLOW == checkSerial && g_SA_NowCount > (MaximumLimit_SA + MaximumLimit_SF))
                {
                    validRow["VRF_Status"] = (int)enm_VRF_Status.Error;
                }

                // When AddFlag is true a grid row is appended; otherwise grid row counter is
                // updated in place.
                dtg_VRF_SystemList_Disp(AddFlag, counter, validRow, minCount, g_SA_NowCount, MaximumLimit_SA, MaximumLimit_SF);
                if (AddFlag)
                {
                    // Only the first appended row is selected.
                    if (counter == 0)
                    {
                        evviren_ListView.Rows[counter].Selected = true;
                    }
                    else
                    {
                        evviren_ListView.Rows[counter].Selected = false;
                    }
                }
                counter++;
                if (counter >= VrfCount)
                {
                    break;
                }
            }
            if (AddFlag && counter > 0)
            {
                // The current cell is set to the first cell only when at least one row was
                // processed.
                evviren_ListView.CurrentCell = evviren_ListView[0, 0];
            }
        }

        /// <summary>
        /// Returns the one-based position of the system in the work table. If the system is not
        /// found, it returns Count + 1. For example, with rows for 10, 20 and 30, looking up 20
        /// returns 2 and looking up 99 returns 4.
        /// </summary>
        private int getVrfRowIndex(int vrfIndex)
        {
            int Row_index = 1;
            foreach (DataRow dRow in gdt_VRFsystem_Work.Rows)
            {
                if (vrfIndex == int.Parse(dRow["VRF_Index"].ToString()))
                {
                    break;
                }
                Row_index++;
            }
            return Row_index;
        }

        //Refreshing data
        private void dtg_VRF_SystemList_Disp(bool AddFlag, int row, DataRow wdtRow, int MinCount, int NowCount, int Max_SA_Count, int Max_SF_Count)
        {
            Bitmap wimgIcon;
            ImageClass wimgClass = new ImageClass();

            DataGridView evviren_ListView = dtg_VRF_List;

            // Normal and Error get their own icons, and any other status value gets the alarm
            // icon.
            int vrfStatus = int.Parse(wdtRow["VRF_Status"].ToString());
            if (vrfStatus == (int)enm_VRF_Status.Normal)
            {
                wimgIcon = wimgClass.get_VRFIcon(enm_ImageIcon.Normal);
            }
            else if (vrfStatus == (int)enm_VRF_Status.Error)
            {
                wimgIcon = wimgClass.get_VRFIcon(enm_ImageIcon.Error);
            }
            else
            {
                wimgIcon = wimgClass.get_VRFIcon(enm_ImageIcon.Alarm);
            }
            string convName = wdtRow["VRF_Name"].ToString();

            string MaximumSF = Max_SF_Count.ToString();
            // A signal-flow maximum equal to enm_SA_SignalFlow.Init is shown as a dash.
            if (Max_SF_Count == (int)enm_SA_SignalFlow.Init)
            {
                MaximumSF = "-";
            }

            if (AddFlag)
            {
                // Values must be in grid column order: icon, name, minimum, current count,
                // signal-amp maximum, signal-flow maximum. The update branch addresses the same
                // columns through enm_VRFlist.
                evviren_ListView.Rows.Add(
                    new object[]
                    {
                        wimgIcon,
                        convName,
                        MinCount.ToString(),
                        NowCount.ToString(),
                        Max_SA_Count.ToString(),
                        MaximumSF
                    }
                );;
            }
            else
            {

                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.Status].Value = wimgIcon;
                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.Name].Value = convName;
                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.MinUnitCount].Value = MinCount.ToString();
                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.NowRegistUnitCount].Value = NowCount.ToString();
                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.MaximumSA].Value = Max_SA_Count.ToString();
                evviren_ListView.Rows[row].Cells[(int)enm_VRFlist.MaximumSF].Value = MaximumSF;
            }
        }

        private void dtg_VRF_List_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // g_InitFlag stays set until the end of the handler, so the sort-combo and auto-flag
            // handlers triggered by the updates below return at once.
            g_InitFlag = true;
            g_ErrorMessage = string.Empty;
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // Header cells have negative indexes and do not change the selection.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                DataGridView evviren_ListView = (DataGridView)sender;
                for (int i = 0; i < evviren_ListView.RowCount; ++i)
                {
                    evviren_ListView.Rows[i].Selected = false;
                }
                evviren_ListView.Rows[e.RowIndex].Selected = true;
                // The node table is refreshed for the outgoing system before g_selectedVRFIndex is
                // replaced.
                Refresh_D_SA_Node(g_selectedVRFIndex);
                // The grid row index is used directly as a work-table row index, so the grid and
                // the work table must keep the same order.
                g_selectedVRFIndex = int.Parse(gdt_VRFsystem_Work.Rows[e.RowIndex]["VRF_Index"].ToString());
                XMLFileAccess.g_SA_Sort_Mode = getSortMode(g_selectedVRFIndex);
                setSortComboBox();
                errorMsgID = SignalAmpUtilsEx.UpdateStatus(g_selectedVRFIndex, ref segmentErrorMsgID);
                setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
                dispSegmentList();
                setSegmentTopPosition();
                dispUnsetUnit((int)enm_SA_Status.Init);
                dispSignalAmpList();
            }
            g_InitFlag = false;
        }

        private void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            int dtgVrfRowIndex = getVrfRowIndex(g_selectedVRFIndex);
            // The selected system's grid row is selected again, and the signal-amp list selection
            // is restored from its current cell.
            dtg_VRF_List.Rows[dtgVrfRowIndex - 1].Selected = true;
            if (dtg_SAList.Rows.Count > 0)
            {
                setSignalAmpListRowSelect(dtg_SAList.CurrentCell.RowIndex);
            }
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
        }

        private void evviren_ListView1_Layout(object sender, LayoutEventArgs e)
        {
            // On every layout pass, wBar 0 (SB_HORZ) with show 0 hides the horizontal scroll bar.
            ShowScrollBar(((Evviren_ListView)sender).Handle, 0, 0);
        }

        private void evviren_ListView1_MouseClick(object sender, MouseEventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            dtg_VRF_List.Rows[getVrfRowIndex(g_selectedVRFIndex) - 1].Selected = true;
        }

        private void evviren_ListView1_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are accepted as copies.
            e.Effect = DragDropEffects.Copy;
        }
        private void evviren_ListView1_DragDrop(object sender, DragEventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            int rowIndex = 0;
            int VRF_Status = 0;
            // MoveUnitDragDrop receives row index and status 0. A return of -1 skips the refresh,
            // but the error message is set and shown in both cases.
            if (SignalAmpUtilsEx.MoveUnitDragDrop(e, g_selectedVRFIndex, rowIndex, VRF_Status, out errorMsgID, ref segmentErrorMsgID) != -1)
            {
                refreshContent(-1);
            }
            setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
        }

        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The selected nodes are stored in tnSelectedNodes and used as the drag data.
            tnSelectedNodes = ((MultiSelectTreeviewSeg)sender).SelectedNodes;
            this.DoDragDrop(tnSelectedNodes, DragDropEffects.Move);
        }

        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void treeView_Layout(object sender, LayoutEventArgs e)
        {
            // The scroll bar is hidden on multiSelectTreeview1 whichever tree raised the event.
            ShowScrollBar(multiSelectTreeview1.Handle, 0, 0);
        }

        private void SA_ListUp_Click(object sender, EventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // The list move goes through changeSignalAmpListRow. Only the direction value differs
            // from SA_ListDown_Click.
            changeSignalAmpListRow((int)enm_SA_MoveType.Up);
        }
        private void SA_ListDown_Click(object sender, EventArgs e)
        {
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            changeSignalAmpListRow((int)enm_SA_MoveType.Down);
        }

        private void dispUnsetUnit(int SA_Status)
        {
            DataView dView_D_SA_SegmentStat = new DataView(Utils._dtbl_D_SA_Node);
            // Shows the selected system's nodes that are not in any segment and have Unit_Count >
            // 0, ordered by SA_Seqno.
            dView_D_SA_SegmentStat.RowFilter = string.Format(
                "VRF_Index={0} AND SA_Segment=0 AND Unit_Count>0",
                g_selectedVRFIndex, SA_Status);
            dView_D_SA_SegmentStat.Sort = "SA_Seqno";
            // The serial flag is set on the tree before it is filled, so setDataView2TreeView sees
            // the current mode.
            multiSelectTreeview1.bSerial = RadioBtn_Serial.Checked;
            signalAmpSegmentUnitEx1.setDataView2TreeView(dView_D_SA_SegmentStat, multiSelectTreeview1);
            multiSelectTreeview1.ExpandAll();
            if (multiSelectTreeview1.Nodes.Count > 0)
            {
                // This scrolls the tree back to its first node after a refill.
                multiSelectTreeview1.Nodes[0].EnsureVisible();
            }
            setAutoAddressButtonEnable();
        }

        private void resetUnsetController()
        {
            // Child nodes whose row has Outdr_Type 0 are moved up to the top level. GetNodeCount
            // is read again on each pass, so promoted nodes added at the end are visited as well.
            for (int i = 0; i < multiSelectTreeview1.GetNodeCount(false); i++)
            {
                TreeNode tn = multiSelectTreeview1.Nodes[i];
                for (int j = 0; j < tn.GetNodeCount(false); j++)
                {
                    TreeNode tnc = tn.Nodes[j];
                    // Each child's Tag must be a DataRowView, or the cast throws.
                    int outdrType = Convert.ToInt32(((DataRowView)tnc.Tag)["Outdr_Type"]);
                    if (outdrType == 0)
                    {
                        // A clone is added before the original is removed. The j-- keeps the loop
                        // on the child that moved into the freed index.
                        multiSelectTreeview1.Nodes.Add((TreeNode)tnc.Clone());
                        tnc.Remove();
                        j--;
                    }
                }
            }
        }

    }
}
