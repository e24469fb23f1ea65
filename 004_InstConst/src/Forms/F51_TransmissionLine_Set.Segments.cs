/*
 * Moves unit nodes between MultiSelectTreeviewSeg tree views by drag and drop and redraws the form
 * afterwards. The drop handler picks which nodes move, which depends on the Serial/Parallel radio
 * buttons, the drop point and each row's Outdr_Type, CnectOrder and Outdr_Index. It rewrites those
 * row fields, places clones in the target view, and passes both views to SignalAmpUtilsEx to
 * update node data, remove unregistered units and recompute status. refreshContent then redraws
 * the unset units, the segment panel, the signal amp list and the VRF view, all keyed by
 * g_selectedVRFIndex. Also included are the segment button handlers, the per-VRF sort mode kept in
 * the first table of Utils._dstD_SA_Set, and the localized texts, the image list and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.Resources;
using Inst_Const.Modure;
using System.Linq;
using Inst_Const.CustomTool;
using System.Diagnostics.Eventing.Reader;
using static Inst_Const.ClsSTC_GLB;

//---------------------------------------------------------------------------------
namespace Inst_Const.Forms
{
    public partial class F51_TransmissionLine_Set : Form
    {
        /// <summary>
        /// SegmentUnit_TreeViewSegment_DragDrop.
        /// </summary>
        private void SegmentUnit_TreeViewSegment_DragDrop(object sender, DragEventArgs e)
        {
            // The status strip is reset first and set again at the end from g_ErrorMessage.
            // tableLayoutPanelSA.Tag stays null except while refreshContent runs.
            ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
            this.tableLayoutPanelSA.Tag = null;
            MultiSelectTreeviewSeg senderView = (MultiSelectTreeviewSeg)sender;
            // The target view's Tag has the form "segment-division", e.g. "2-1" gives 2 and 1. A
            // tag with no dash throws at tags[1].
            String[] tags = senderView.Tag.ToString().Split(new char[] { '-' });
            int segIndex = Convert.ToInt32(tags[0]);
            int divIndex = Convert.ToInt32(tags[1]);

            // e.X and e.Y are screen coordinates and must be mapped to the view's client area for
            // GetNodeAt. dropNode is null when the drop lands on empty space.
            System.Drawing.Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode dropNode = ((TreeView)sender).GetNodeAt(p);

            //ドロップしたデータ(TreeNode)を取り出す
            List<TreeNode> dragNodes = (MultiSelectTreeviewSeg.MultiTreeNodeCollection)e.Data.GetData(typeof(MultiSelectTreeviewSeg.MultiTreeNodeCollection));
            // Data of any other type ends the drop with both views unchanged.
            if (dragNodes == null)
            {
                return;
            }

            //ドラッグ元のTreeViewを取り出す
            MultiSelectTreeviewSeg dragView = (MultiSelectTreeviewSeg)dragNodes[0].TreeView;
            if (dragView == null || senderView == null )
            {
                return;
            }
            // A drop back onto the source view changes nothing.
            if (dragView == senderView)
            {
                return;
            }

            // The first dragged node decides the group in serial mode. The dragged list is cleared
            // and rebuilt from it.
            TreeNode node = dragNodes[0];
            DataRowView drvNode = (DataRowView)node.Tag;
            TreeNode predNode = null;
            // In serial mode, a unit with Outdr_Type 0 or CnectOrder 0 moves alone. Otherwise
            // every root node of the source view with the same Outdr_Index and CnectOrder > 0
            // moves, in source order. For example, Outdr_Index 3 with roots of CnectOrder 1 and 2
            // on that index moves both, including the dragged node itself.
            if (RadioBtn_Serial.Checked == true)
            {
                dragNodes.Clear();
                if (Convert.ToInt32(drvNode["Outdr_Type"]) == 0)
                {
                    dragNodes.Add(node);
                }
                else if (Convert.ToInt32(drvNode["CnectOrder"]) == 0)
                {
                    dragNodes.Add(node);
                }
                else
                {
                    // GetNodeCount(false) counts only root nodes, so children are never gathered
                    // into the group.
                    for (int j = 0; j < dragView.GetNodeCount(false); j++)
                    {
                        TreeNode predPred = dragView.Nodes[j];
                        DataRowView drvNodep = (DataRowView)predPred.Tag;
                        if (Convert.ToInt32(drvNode["Outdr_Index"]) == Convert.ToInt32(drvNodep["Outdr_Index"]) && Convert.ToInt32(drvNodep["CnectOrder"]) > 0)
                        {
                            dragNodes.Add(predPred);
                        }
                    }
                }
                // A negative index from get_InsertIndex makes the group append to the end of the
                // target view.
                int insertIndex = SignalAmpUtilsEx.get_InsertIndex(RadioBtn_Serial.Checked, dropNode);
                for (int i = 0; i < dragNodes.Count; i++)
                {
                    node = dragNodes[i];
                    drvNode = (DataRowView)node.Tag;
                    // A non-Network unit with Outdr_Type 0 goes at dropNode's own index, or at the
                    // end on empty space, with CnectOrder reset to 0. The loop then stops, so at
                    // most one such unit moves per drop.
                    if (Convert.ToInt32(drvNode["Outdr_Type"]) == 0 && drvNode["Node_Kind"].ToString() != "Network")
                    {
                        insertIndex = dropNode == null ? -1 : dropNode.Index;
                        if (insertIndex < 0)
                        {
                            drvNode["CnectOrder"] = 0;
                            node.Tag = drvNode;
                            senderView.Nodes.Add((TreeNode)node.Clone());
                        }
                        else
                        {
                            drvNode["CnectOrder"] = 0;
                            node.Tag = drvNode;
                            senderView.Nodes.Insert(insertIndex, (TreeNode)node.Clone());
                        }
                        // A TreeNode cannot sit in two trees, so a clone is inserted and the
                        // source node is then removed.
                        node.Remove();
                        break;
                    }
                    else
                    {
                        if (insertIndex < 0)
                        {
                            senderView.Nodes.Add((TreeNode)node.Clone());
                        }
                        else
                        {
                            // Group members go in one after another after the base index. With
                            // insertIndex 4, i = 0 lands at 5 and i = 1 at 6, keeping the group's
                            // order.
                            senderView.Nodes.Insert(insertIndex + 1 + i, (TreeNode)node.Clone());
                        }
                    }
                }
            }
            else
            {
                // Parallel mode: every dragged node is considered, not just a rebuilt group.
                int insertIndex = SignalAmpUtilsEx.get_InsertIndex(RadioBtn_Serial.Checked, dropNode);
                for (int i = 0; i < dragNodes.Count; i++)
                {
                    node = dragNodes[i];
                    drvNode = (DataRowView)node.Tag;
                    // Child nodes with Outdr_Type > 0 are skipped. Only root nodes of that kind,
                    // or Outdr_Type 0 units, are moved.
                    if (Convert.ToInt32(drvNode["Outdr_Type"]) > 0 && node.Level != 0)
                    {
                        continue;
                    }
                    // Placement of a non-Network Outdr_Type 0 unit depends on whether it hit a
                    // node and on the form x of the drop.
                    if (Convert.ToInt32(drvNode["Outdr_Type"]) == 0 && drvNode["Node_Kind"].ToString() != "Network")
                    {
                        insertIndex = dropNode == null ? -1 : dropNode.Index;
                        if (insertIndex < 0)
                        {
                            // 630 is an x in the form's client coordinates. A drop at or right of
                            // 630 on empty space in a view other than multiSelectTreeview1 joins
                            // the last top-level node when that node has Outdr_Type > 0. The
                            // dropped node then takes Outdr_Index and CnectOrder from that node's
                            // last child.
                            if (PointToClient(new Point(e.X, e.Y)).X >= 630 && senderView != multiSelectTreeview1)
                            {
                                bool predAdd = false;
                                int predNodeCount = senderView.Nodes.Count;
                                if (predNodeCount > 0)
                                {
                                    // The candidate parent is the last root in the target view.
                                    // Its LastNode must exist here, because LastNode.Tag is read
                                    // without a check.
                                    predNode = senderView.Nodes[predNodeCount - 1];
                                    if (Convert.ToInt32(((DataRowView)predNode.Tag)["Outdr_Type"]) > 0)
                                    {
                                        DataRowView lastdrv = (DataRowView)predNode.LastNode.Tag;
                                        drvNode["Outdr_Index"] = lastdrv["Outdr_Index"];
                                        drvNode["CnectOrder"] = lastdrv["CnectOrder"];
                                        node.Tag = drvNode;
                                        predNode.Nodes.Add((TreeNode)node.Clone());
                                        predAdd = true;
                                    }
                                }
                                // Without a suitable last root, the unit is appended as a root
                                // with CnectOrder 0.
                                if (!predAdd)
                                {
                                    drvNode["CnectOrder"] = 0;
                                    node.Tag = drvNode;
                                    senderView.Nodes.Add((TreeNode)node.Clone());
                                }
                            }
                            else
                            {
                                drvNode["CnectOrder"] = 0;
                                node.Tag = drvNode;
                                senderView.Nodes.Add((TreeNode)node.Clone());
                            }
                        }
                        else
                        {
                            if (PointToClient(new Point(e.X, e.Y)).X < 630 || drvNode["Node_Kind"].ToString() == "Network" )
                            {
                                // A drop left of 630 on a node inserts a new root right after the
                                // hit node's root. A hit on a child at root index 2 inserts at 3.
                                TreeNode m_dropNode = dropNode.Level == 0 ? dropNode : dropNode.Parent;
                                drvNode["CnectOrder"] = 0;
                                node.Tag = drvNode;
                                senderView.Nodes.Insert(m_dropNode.Index+1, (TreeNode)node.Clone());
                            }
                            else 
                            {
                                // At or right of 630 over a root, the unit becomes a root at
                                // insertIndex with CnectOrder 0.
                                if (dropNode.Level == 0)
                                {
                                    drvNode["CnectOrder"] = 0;
                                    node.Tag = drvNode;
                                    senderView.Nodes.Insert(insertIndex, (TreeNode)node.Clone());
                                }
                                else 
                                {
                                    // Over a child, the unit copies that child's Outdr_Index and
                                    // CnectOrder and joins the same parent at insertIndex. This
                                    // places it in the same connection chain.
                                    DataRowView lastDrv = (DataRowView)dropNode.Tag;
                                    drvNode["Outdr_Index"] = lastDrv["Outdr_Index"];
                                    drvNode["CnectOrder"] = lastDrv["CnectOrder"];
                                    node.Tag = drvNode;
                                    dropNode.Parent.Nodes.Insert(insertIndex, (TreeNode)node.Clone());
                                }
                            }
                        }
                        // The source node is removed only after its clone has been placed.
                        node.Remove();
                    }
                    else
                    {
                        // Other nodes are cloned to insertIndex + 1 each time, so later ones land
                        // before earlier ones. With insertIndex 2, A goes to 3, then B goes to 3
                        // and pushes A to 4.
                        if (insertIndex < 0)
                        {
                            senderView.Nodes.Add((TreeNode)node.Clone());
                        }
                        else
                        {
                            senderView.Nodes.Insert(insertIndex + 1, (TreeNode)node.Clone());
                        }
                    }
                }
            }
            // Both views get NodesClear set before SignalAmpUtilsEx rewrites their data below.
            dragView.NodesClear = true;
            senderView.NodesClear = true;
            // The target view is written first, then units registered in neither view are deleted,
            // then the source view is written. UpdateStatus runs last and returns errorMsgID while
            // filling segmentErrorMsgID by ref; dispSegmentList and setErrorMessage read both
            // later.
            SignalAmpUtilsEx.update_D_SA_Node(senderView, g_selectedVRFIndex, this.dView_D_ConnectRBInfo, this.dView_D_Indoor);
            SignalAmpUtilsEx.delete_UnregistUnits(senderView, dragView, false);
            SignalAmpUtilsEx.update_D_SA_Node(dragView, g_selectedVRFIndex, this.dView_D_ConnectRBInfo, this.dView_D_Indoor);
            errorMsgID = SignalAmpUtilsEx.UpdateStatus(g_selectedVRFIndex, ref segmentErrorMsgID);

            // The panel Tag holds the last processed node while the panel is rebuilt and is
            // cleared right after.
            this.tableLayoutPanelSA.Tag = node;
            Point bp = new Point();
            bp.X = this.tableLayoutPanelSA.AutoScrollPosition.X;
            // The AutoScrollPosition getter returns negative offsets while the setter expects
            // positive ones, so Y is made positive before it is restored after the rebuild.
            bp.Y = Math.Abs(this.tableLayoutPanelSA.AutoScrollPosition.Y);

            this.refreshContent();
            this.tableLayoutPanelSA.Tag = null;
            this.tableLayoutPanelSA.AutoScrollPosition = bp;
            // Calling with the default Normal makes the message come from the errorMsgID just
            // returned by UpdateStatus.
            setErrorMessage();
            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, g_ErrorMessage);
        }

        /// <summary>
        /// SegmentUnit_DivideButtonClicked.
        /// </summary>
        /// <returns>Void.</returns>
        private void SegmentUnit_DivideButtonClicked(object sender, EventArgs e)
        {
            // Only the segment part of the button Tag is used. After the divide form, the content
            // is redrawn and setSegmentTopPosition realigns the panel.
            int segIndex = int.Parse(((Button)sender).Tag.ToString().Split(new char[] { '-' })[0]);
            showDivideForm(segIndex);
            this.refreshContent(segIndex);
            setSegmentTopPosition();
        }

        /// <summary>
        /// SegmentUnit_OrderButtonClicked.
        /// </summary>
        /// <returns>Void.</returns>
        private void SegmentUnit_OrderButtonClicked(object sender, EventArgs e)
        {
            String[] btnTags = ((Button)sender).Tag.ToString().Split(new char[] { '-' });
            // A Tag of "1-0" opens the pop-up for segment 1, division 0.
            int segIndex = int.Parse(btnTags[0]);
            int divIndex = int.Parse(btnTags[1]);
            showPopUpForm(segIndex, divIndex);
            this.refreshContent(segIndex);
            setSegmentTopPosition();
        }

        /// <summary>
        /// dispSignalAmpList.
        /// </summary>
        /// <returns>Void.</returns>
        private void dispSignalAmpList()
        {
            // The signal amp list is filled and its first row selected only in serial mode. In
            // parallel mode dtg_SAList keeps its current rows.
            if (this.RadioBtn_Serial.Checked == true)
            {
                SignalAmpUtilsEx.DispSignalAmpList(this.dtg_SAList, g_selectedVRFIndex, 0);
                this.setSignalAmpListRowSelect(0);
            }
        }

        /// <summary>
        /// Reset_D_SA_Info.
        /// </summary>
        /// <returns>Void.</returns>
        private void reset_D_SA_Info()
        {
        }

        /// <summary>
        /// setSignalAmpListRowSelect.
        /// </summary>
        /// <returns>Void.</returns>
        private void setSignalAmpListRowSelect(int rowIndex)
        {
            DataGridView dtg_SAList = this.dtg_SAList;
            // An empty grid, or a rowIndex at or past the row count, selects nothing. Otherwise
            // the key in cell 1 identifies the row to SetSignalAmpListRowSelect.
            if (dtg_SAList.Rows.Count > rowIndex)
            {
                String drvSA_Key = dtg_SAList.Rows[rowIndex].Cells[1].Value.ToString();
                SignalAmpUtilsEx.SetSignalAmpListRowSelect(dtg_SAList, g_selectedVRFIndex, drvSA_Key);
            }
        }


        /// <summary>
        /// changeSignalAmpListRow.
        /// </summary>
        /// <returns>Void.</returns>
        private void changeSignalAmpListRow(int direction)
        {
            // Both lists are redrawn only when ChangeSignalAmpListRow reports a change.
            if (SignalAmpUtilsEx.ChangeSignalAmpListRow(this.dtg_SAList, 0, direction, g_selectedVRFIndex))
            {
                this.dispSignalAmpList();
                this.dispSegmentList();
            }
        }


        /// <summary>
        /// dispSegmentList.
        /// </summary>
        /// <returns>Void.</returns>
        private void dispSegmentList()
        {
            SignalAmpUtilsEx.DispSegmentList(tableLayoutPanelSA, segmentUnits, g_selectedVRFIndex, 0, segmentErrorMsgID);
        }


        /// <summary>
        /// dispSegmentUnit.
        /// </summary>
        /// <returns>Void.</returns>
        private void dispSegmentUnit(DataRow drSaInfo)
        {
            int segmentCount = SignalAmpUtilsEx.GetSaInfoCount(g_selectedVRFIndex, 0);
            // The row is drawn into the unit at count - 1, the last one, so a count of 0 would
            // index -1 and throw.
            SignalAmpUtilsEx.DispSegmentUnit(this.segmentUnits[segmentCount - 1], drSaInfo, SignalAmpUtilsEx.SignalAmpMsgID.Normal);
        }


        /// <summary>
        /// scrollSegmentListIntoView.
        /// </summary>
        /// <returns>Void.</returns>
        private void scrollSegmentListIntoView(int sa_segment, int sa_divide = 0)
        {
        }


        /// <summary>
        /// refreshContent.
        /// </summary>
        /// <returns>Void.</returns>
        private void refreshContent(int sa_segment = -1)
        {
            // Redraw order is unset units, segment panel, signal amp list, then the VRF view for
            // the selected VRF.
            this.dispUnsetUnit(0);
            this.dispSegmentList();
            this.dispSignalAmpList();

            this.disp_VRFDataView(g_selectedVRFIndex, false);
        }


        /// <summary>
        /// setListViewSelectLastItem.
        /// </summary>
        /// <returns>Void.</returns>
        private void setListViewSelectLastItem(ListView listView, int selectCount)
        {
            int itemCount = listView.Items.Count;
            // Selects the last selectCount items, e.g. 10 items and 3 selects indexes 7 to 9. A
            // selectCount above the item count starts at a negative index and throws.
            for (int i = itemCount - selectCount; i < itemCount; i++)
            {
                listView.Items[i].Selected = true;
            }
            listView.EnsureVisible(itemCount - 1);
            listView.Focus();
        }


        /// <summary>
        /// setErrorMessage.
        /// </summary>
        /// <returns>Void.</returns>
        private void setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID msgID = SignalAmpUtilsEx.SignalAmpMsgID.Normal, params object[] values)
        {
            // msgID 0 (Normal) falls back to errorMsgID; any other ID is formatted with values.
            g_ErrorMessage = SignalAmpUtilsEx.GetMessageString((int)msgID == 0 ? errorMsgID : msgID, values);
        }

        private int getSortMode(int vrf_index) 
        {
            // Sort mode 1 is returned when no row exists for the VRF.
            int sortMode = 1;
            // DataTable.Select filter expression; vrf_index is an integer, so it needs no quotes.
            string strSortMode = string.Format("xIndex = {0}", vrf_index);
            DataRow[] drowSort = Utils._dstD_SA_Set.Tables[0].Select(strSortMode);
            if (drowSort.Length > 0) 
            {
                sortMode = int.Parse(drowSort[0]["SA_Sort_Mode"].ToString());
            }
            return sortMode;
        }

        /// <summary>
        /// Updates the first row matching the VRF, or adds a row with SA_Msg_Flag 0 when none
        /// exists.
        /// </summary>
        private void setSortMode(int vrf_index, int sortMode)
        {
            string strSortMode = string.Format("xIndex = {0}", vrf_index);
            DataRow[] drowSort = Utils._dstD_SA_Set.Tables[0].Select(strSortMode);
            if (drowSort.Length>0)
            {
                drowSort[0]["SA_Sort_Mode"] = sortMode;
            }
            else 
            {
                DataRow newdrow = Utils._dstD_SA_Set.Tables[0].NewRow();
                newdrow["xIndex"] = vrf_index;
                newdrow["SA_Msg_Flag"] = 0;
                newdrow["SA_Sort_Mode"] = sortMode;
                Utils._dstD_SA_Set.Tables[0].Rows.Add(newdrow);
            }
        }
        /// <summary>
        /// setSortComboBox.
        /// </summary>
        /// <returns>Void.</returns>
        private void setSortComboBox()
        {
            int saType = SignalAmpUtilsEx.GetSaType(g_selectedVRFIndex);
            // sortItemSelectFlag is true only while SelectedIndex is set here, so a
            // SelectedIndexChanged raised by this assignment sees it set. Sort mode 1 maps to item
            // 0 and mode 2 to item 1.
            this.sortItemSelectFlag = true;
            sortComboBox.SelectedIndex = XMLFileAccess.g_SA_Sort_Mode - 1;
            this.sortItemSelectFlag = false;
            // Sorting can be chosen only in serial mode.
            this.sortComboBox.Enabled = this.RadioBtn_Serial.Checked;
        }

        /// <summary>
        /// Texts come from Get_Language by numeric IDs. The sort items are appended, so they sit at
        /// indexes 0 and 1 only when the combo starts empty.
        /// </summary>
        private void setControlLanguage()
        {
            this.Text = STC_GLB.mgo_Dba.Get_Language(1605);
            groupBox_Wiring.Text = STC_GLB.mgo_Dba.Get_Language(1981);
            RadioBtn_Serial.Text = STC_GLB.mgo_Dba.Get_Language(1982);
            RadioBtn_Parallel.Text = STC_GLB.mgo_Dba.Get_Language(1983);


            label4.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 3, 1);
            dtg_VRF_List.Columns[2].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 3, 2);
            dtg_VRF_List.Columns[3].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 3, 3);
            dtg_VRF_List.Columns[4].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 3, 4);
            dtg_VRF_List.Columns[5].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 3, 5);

            label9.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 4, 1);
            dtg_SAList.Columns[1].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 4, 2);
            dtg_SAList.Columns[2].HeaderText = STC_GLB.mgo_Dba.Get_Language(132, 1, 4, 3);
            tsBtn_Add.ToolTipText = STC_GLB.mgo_Dba.Get_Language(132, 1, 4, 4);
            tsBtn_Del.ToolTipText = STC_GLB.mgo_Dba.Get_Language(132, 1, 4, 5);

            checkBoxConfirm.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 6, 1);

            sortComboBox.Items.Add(STC_GLB.mgo_Dba.Get_Language(132, 1, 7, 1));
            sortComboBox.Items.Add(STC_GLB.mgo_Dba.Get_Language(132, 1, 7, 2));
            AutoConnectBtn.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 7, 3);

            Cancelbtn.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 8, 1);
            OKbtn.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 8, 2);

        }

        private void setImageList()
        {
            // The list is cleared first, so each call rebuilds the same order. Each normal image
            // is followed by its error image, e.g. Outdr_Normal 0, Outdr_Err 1, Indr_Normal 2.
            imageList1.Images.Clear();
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Outdr_Normal);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Outdr_Err);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Indr_Normal);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Indr_Err);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.img_rb1_unit_normal);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.img_rb1_unit_error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.img_rb4_unit_normal1);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.img_rb4_unit_error1);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.NetworkConvertor);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.NetworkConvertor_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Signal_Amplifier);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Signal_Amplifier_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.System_Controller);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.System_Controller_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.System_Controller_Lite);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.System_Controller_Lite_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Group_Remote_Controller);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Group_Remote_Controller_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Touch_Panel);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Touch_Panel_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Central_Controller);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Central_Controller_Error);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Modbus_Normal_24);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.Modbus_Error_24);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.BACnet_Normal_24);
            imageList1.Images.Add(Inst_Const.Resources.ResourceGif.BACnet_Error_24);
        }



        /// <summary>
        /// signalAmpSegmentUnitEx1_Load.
        /// </summary>
        /// <returns>Void.</returns>
        private void signalAmpSegmentUnitEx1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <returns>Void.</returns>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base form then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
