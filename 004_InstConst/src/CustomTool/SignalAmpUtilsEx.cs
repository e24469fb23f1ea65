/*
 * Keeps the signal-amplifier (SA) layout of each VRF system in two shared tables on Utils and
 * shows it in WinForms grids, labels, tree views and segment-unit controls. `_dtbl_D_SA_Info`
 * holds one row per segment (`SA_Divide` 0) and per divide inside a segment (`SA_Divide` > 0).
 * `_dtbl_D_SA_Node` holds the units placed in each segment and divide, and units in segment 0 are
 * unregistered. Most methods build a DataTable filter from `VRF_Index`, `SA_Segment` and
 * `SA_Divide`, select the matching rows, then count, swap or renumber them so segment and divide
 * numbers stay contiguous. Placement changes (`MoveUnitDragDrop`, `update_D_SA_Node`, the
 * `RefreshSaNode` overloads) rewrite node rows, and `UpdateStatus` then recomputes every
 * `Node_Status` and `SA_Status`. `UpdateStatus` returns the highest `SignalAmpMsgID`, which
 * `GetMessageString` turns into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Inst_Const;
using Inst_Const.Forms;
using Inst_Const.Modure;

namespace Inst_Const.CustomTool
{
    public partial class SignalAmpUtilsEx
    {
        //***********************************************************
        // init setting
        //***********************************************************
        public static void InitSignalAmpDataGridSetting(DataGridViewEx dtg_SAList)
        {
            dtg_SAList.IsSetColor = false;
            dtg_SAList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The columns are cleared first, so calling this again on the same grid rebuilds
            // exactly three columns instead of appending duplicates.
            dtg_SAList.Columns.Clear();
            // A 40-pixel row height leaves room for the 36-pixel-wide status icon in the first
            // column and for wrapped text in the two text columns.
            dtg_SAList.RowTemplate.Height = 40;
            dtg_SAList.AllowUserToResizeColumns = false;
            dtg_SAList.AllowUserToResizeRows = false;

            // image
            DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
            // `AddSignalAmpDataGridRow` adds rows as a positional object array (icon, system name,
            // comment), so the order in which columns are added here must stay image, name,
            // comment. `DataPropertyName` only matters if the grid is ever data-bound.
            imgColumn.DataPropertyName = "xPicture";
            imgColumn.Name = "Image";
            imgColumn.Width = 36;
            imgColumn.ValuesAreIcons = false;
            imgColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
            imgColumn.HeaderText = "";
            imgColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(imgColumn);

            // System Name
            DataGridViewTextBoxColumn txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xName";
            txtColumn.Name = "SystemName";
            txtColumn.HeaderText = "System Name";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The system name is read-only because `ChangeSignalAmpListRow` reads `Cells[1]` as
            // the `SA_Uname` key to find the `D_SA_Info` row; an edited name would no longer match
            // any row.
            txtColumn.ReadOnly = true;
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 128;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(txtColumn);


            // Comment
            txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xComment";
            txtColumn.Name = "SA_Comment";
            txtColumn.HeaderText = "Comment";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The comment column is the only column users can edit in this grid.
            txtColumn.ReadOnly = false;
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 100;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(txtColumn);
        }


        /// <summary>
        /// 시그널앰프 모델을 표시합니다.
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="vrf_index"></param>
        /// <param name="sa_segment"></param>
        public static void DispSignalAmpModelName(System.Windows.Forms.Label lbl, int vrf_index, int sa_segment)
        {
            // `SA_Divide = 0` picks the segment's own row rather than one of its divides. When no
            // such row exists, the method returns and the label keeps its previous text.
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = 0", vrf_index, sa_segment);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drSaInfos.Length == 0)
                return;
            // Brand is read from the first preference row and converted with `Cnvrt_int`, passing
            // 0 as its first argument; the result chooses which of the three controller-name
            // columns is shown.
            int iBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // Brand 0 shows `CtrName_F`, brand 1 shows `CtrName_G`, and any other value falls
            // through to `CtrName_X`.
            if (iBrand == 0)
                lbl.Text = drSaInfos[0]["CtrName_F"].ToString();
            else if (iBrand == 1)
                lbl.Text = drSaInfos[0]["CtrName_G"].ToString();
            else
                lbl.Text = drSaInfos[0]["CtrName_X"].ToString();
        }   // end of DispSignalAmpModeName


        /// <summary>
        /// Clears the grid and refills it from `D_SA_Info`. With `sa_segment` 0 every named SA row
        /// of the VRF is listed; otherwise only the divide rows of that segment are listed. Row
        /// order follows the segment/divide sort in `getSaInfoSignalAmp`.
        /// </summary>
        public static void DispSignalAmpList(DataGridView dgv, int vrf_index, int sa_segment = 0)
        {
            initSignalAmpDatagrid(dgv);

            DataRow[] drSaInfos = getSaInfoSignalAmp(vrf_index, sa_segment);
            foreach (DataRow drSaInfo in drSaInfos)
            {
                AddSignalAmpDataGridRow(dgv, drSaInfo);
            }
        }


        private static void initSignalAmpDatagrid(DataGridView dgv)
        {
            // The count is taken once before the loop and index 0 is removed each time, because
            // removing a row shifts the remaining rows up; removing by a rising index would skip
            // every other row.
            int iRowCount = dgv.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
                dgv.Rows.RemoveAt(0);
        }

        
        private static DataRow[] getSaInfoSignalAmp(int vrf_index, int sa_segment)
        {
            string strExpr;
            // `LEN(SA_Uname) > 0` leaves out rows with an empty name, such as the first type-1 SA,
            // for which `getSA_UName` returns an empty string.
            if (sa_segment == 0)
                strExpr = string.Format("VRF_Index = {0} AND LEN(SA_Uname) > 0", vrf_index);
            else
                strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide > 0", vrf_index, sa_segment);
            // Sorting by segment then divide makes grid row order follow the numbering that
            // `ChangeSignalAmpListRow` swaps, so a redraw after a swap shows the new order.
            string strSort = "SA_Segment, SA_Divide Asc";

            return Utils._dtbl_D_SA_Info.Select(strExpr, strSort);
        }


        /// <summary>
        /// Maps a status to the large icon: Normal and Error get their own images, and every other
        /// value, including the `NodeNull` status that `AddSaInfo` stores, gets the Alarm image. A
        /// new `ImageClass` is created on each call.
        /// </summary>
        public static Bitmap GetSignalAmpIcon(int sa_status)
        {
            ImageClass classImg = new ImageClass();
            Bitmap iconImg;

            if (sa_status == (int)SA_STATUS.Normal)
                iconImg = classImg.get_SignalAmpIcon(enm_ImageIcon.Normal);
            else if (sa_status == (int)SA_STATUS.Error)
                iconImg = classImg.get_SignalAmpIcon(enm_ImageIcon.Error);
            else
                iconImg = classImg.get_SignalAmpIcon(enm_ImageIcon.Alarm);

            return iconImg;
        }


        /// <summary>
        /// Same mapping as `GetSignalAmpIcon`, but it asks `ImageClass` for the small icon set; any
        /// status other than Normal or Error again gives the Alarm image.
        /// </summary>
        public static Bitmap GetSignalAmpIconSmall(int sa_status)
        {
            ImageClass classImg = new ImageClass();
            Bitmap iconImg;

            if (sa_status == (int)SA_STATUS.Normal)
                iconImg = classImg.get_SignalAmpIconSmall(enm_ImageIcon.Normal);
            else if (sa_status == (int)SA_STATUS.Error)
                iconImg = classImg.get_SignalAmpIconSmall(enm_ImageIcon.Error);
            else
                iconImg = classImg.get_SignalAmpIconSmall(enm_ImageIcon.Alarm);

            return iconImg;
        }


        public static void AddSignalAmpDataGridRow(DataGridView dgv, DataRow drSaInfo, bool isSelect = false)
        {
            // `SA_Status` is parsed with `int.Parse`, so a null or non-numeric status in the row
            // throws here instead of falling back to a default icon.
            Bitmap iconImg = GetSignalAmpIcon(int.Parse(drSaInfo["SA_Status"].ToString()));
            string strSystemName = drSaInfo["SA_Uname"].ToString();
            string strComment = drSaInfo["SA_Comment"].ToString();

            // The array order must match the column order built by `InitSignalAmpDataGridSetting`:
            // icon, system name, comment.
            dgv.Rows.Add(new object[] { iconImg, strSystemName, strComment });

            if (isSelect)
            {
                // With `isSelect`, the new row is always the last row, and making its first cell
                // current selects that row in full-row selection mode.
                int iLastIndex = dgv.Rows.Count - 1;
                dgv.CurrentCell = dgv[0, iLastIndex];
            }
        }


        /// <summary>
        /// 시그널앰프 리스트의 위치를 바꿉니다.
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="mode">0:구간설정,1:다지분기설정</param>
        /// <param name="direction">0:위로,1:아래로</param>
        /// <param name="vrf_index"></param>
        /// <returns></returns>
        public static bool ChangeSignalAmpListRow(DataGridView dgv, int mode, int direction, int vrf_index)
        {
            // Returns false without touching any table when the grid is empty, when the top row is
            // asked to move up, or when the bottom row is asked to move down. Otherwise it reports
            // whether the swap in the tables happened; the grid itself is not reordered here.
            bool isChanged = false;

            if (dgv.RowCount == 0)
                return isChanged;

            if (direction == 0)
            {
                if (dgv.CurrentCell.RowIndex == 0)
                    return isChanged;
            }
            else
            {
                if (dgv.CurrentCell.RowIndex == dgv.Rows.Count - 1)
                    return isChanged;
            }
            int iCurrentIndex = dgv.CurrentCell.RowIndex;
            string sa_uname;
            // The `SA_Uname` shown in column 1 is the key used to find the `D_SA_Info` row, so
            // this relies on that column holding the unedited name.
            sa_uname = dgv.Rows[iCurrentIndex].Cells[1].Value.ToString();

            // Mode 0 swaps whole segments, including their divides and nodes. Any other mode swaps
            // one divide with its neighbour inside the same segment.
            if (mode == 0)
                isChanged = changeSaInfoSegments(direction, vrf_index, sa_uname);
            else
                isChanged = changeSaInfoSegment(direction, vrf_index, sa_uname);

            return isChanged;
        }  // end of ChangeSignalAmpRow


        /// <summary>
        /// Swaps segment numbers between the selected SA's segment and the segment above (direction
        /// 0) or below it. Returns false when the SA name is not found or when the neighbouring
        /// segment number has no rows.
        /// </summary>
        private static bool changeSaInfoSegments(int direction, int vrf_index, string sa_uname)
        {
            bool isChanged = false;

            // get current d_sa_info
            string sFilter = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drCSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);  //현재
            if (drCSaInfos.Length == 0)
                return isChanged;

            int iCSaSegment = int.Parse(drCSaInfos[0]["SA_Segment"].ToString());
            // Direction 0 means up, so the neighbour is one lower. For example, segment 3 moving
            // up targets segment 2, and moving down targets segment 4.
            int iNSaSegment = direction == 0 ? iCSaSegment - 1 : iCSaSegment + 1;

            // check new sa_segment exist
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iNSaSegment);
            if (Utils._dtbl_D_SA_Info.Select(strExpr).Length == 0)
                return isChanged;

            // swap sa_segment of current and new segment records
            string strCurExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iCSaSegment);
            // Both row sets, each with the segment's own row and all its divides, are selected
            // before any value changes. The later writes therefore act on fixed arrays and cannot
            // pick up rows that were already renumbered.
            DataRow[] drCurSegInfos = Utils._dtbl_D_SA_Info.Select(strCurExpr);
            string strNewExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iNSaSegment);
            DataRow[] drNewSegInfos = Utils._dtbl_D_SA_Info.Select(strNewExpr);
            // Three passes with -1 as a parking value. For segment 3 moving up, segment 3 rows
            // become -1, segment 2 rows become 3, then the parked rows become 2, so at no point do
            // both groups share a number.
            foreach (DataRow drCurSegInfo in drCurSegInfos)
                drCurSegInfo["SA_Segment"] = -1;
            foreach (DataRow drNewSegInfo in drNewSegInfos)
                drNewSegInfo["SA_Segment"] = iCSaSegment;
            foreach (DataRow drCurSegInfo in drCurSegInfos)
                drCurSegInfo["SA_Segment"] = iNSaSegment;

            // The units in `D_SA_Node` follow their SA, so the node rows of the two segments swap
            // numbers as well.
            changeSaNodeSegment(vrf_index, iCSaSegment, iNSaSegment);

            isChanged = true;
            return isChanged;
        }     // end of changeSaInfoSegments


        /// <summary>
        /// Swaps two segment numbers in `D_SA_Node` in a single pass. Each selected row is tested
        /// by its old value and given the other number, so a row in `from` goes to `to` and a row
        /// in `to` goes to `from`.
        /// </summary>
        private static void changeSaNodeSegment(int vrf_index, int from_sa_segment, int to_sa_segment)
        {
            string sFilter = string.Format("VRF_Index = {0} AND (SA_Segment = {1} OR SA_Segment = {2})", vrf_index, from_sa_segment, to_sa_segment);
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter);
            foreach (DataRow drSaNode in drSaNodes)
            {
                int iSaSegment = int.Parse(drSaNode["SA_Segment"].ToString());
                // This is safe in one pass because the rows were selected before any change; a row
                // already switched is never revisited.
                drSaNode["SA_Segment"] = iSaSegment == from_sa_segment ? to_sa_segment : from_sa_segment;
            }
        }


        /// <summary>
        /// Swaps the selected divide with the neighbouring divide in the same segment. Returns
        /// false when the SA name or the neighbouring divide number is missing.
        /// </summary>
        private static bool changeSaInfoSegment(int direction, int vrf_index, string sa_uname)
        {
            bool isChanged = false;

            // get current d_sa_info
            string sFilter = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drCSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drCSaInfos.Length == 0)
                return isChanged;

            int iCSaSegment = int.Parse(drCSaInfos[0]["SA_Segment"].ToString());
            int iCSaDivide = int.Parse(drCSaInfos[0]["SA_Divide"].ToString());
            // For example, divide 2 moving down targets divide 3. Moving divide 1 up targets
            // divide 0, which is the segment's own row, so that swap is also possible when the
            // name belongs to a divide 1 row.
            int iNSaDivide = direction == 0 ? iCSaDivide - 1 : iCSaDivide + 1;

            // check new sa_divide exist
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}",
                vrf_index, iCSaSegment, iNSaDivide);
            DataRow[] drNSaInfos = Utils._dtbl_D_SA_Info.Select(strExpr);
            if (drNSaInfos.Length == 0)
                return isChanged;

            // 라인번호 다시 매김
            drCSaInfos[0]["SA_Divide"] = -1;
            drNSaInfos[0]["SA_Divide"] = iCSaDivide;
            drCSaInfos[0]["SA_Divide"] = iNSaDivide;
            // This calls the four-argument overload, which swaps `SA_Divide` of the nodes inside
            // one segment so that units stay with their divide.
            changeSaNodeSegment(vrf_index, iCSaSegment, iCSaDivide, iNSaDivide);

            isChanged = true;
            return isChanged;
        }     // end of changeSaInfoSegment


        /// <summary>
        /// Swaps two divide numbers among the nodes of one segment in a single pass, using the old
        /// value of each pre-selected row to decide its new number.
        /// </summary>
        private static void changeSaNodeSegment(int vrf_index, int sa_segment, int from_sa_divide, int to_sa_divide)
        {
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND (SA_Divide = {2} OR SA_Divide = {3})",
                vrf_index, sa_segment, from_sa_divide, to_sa_divide);
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter);
            foreach (DataRow drSaNode in drSaNodes)
            {
                int iSaDivide = int.Parse(drSaNode["SA_Divide"].ToString());
                drSaNode["SA_Divide"] = iSaDivide == from_sa_divide ? to_sa_divide : from_sa_divide;
            }
        }


        /// <summary>
        /// 시그널앰프 리스트의 선택을 조정합니다.
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="vrf_index"></param>
        /// <param name="sa_uname"></param>
        public static void SetSignalAmpListRowSelect(DataGridView dgv, int vrf_index, string sa_uname)
        {
            // get d_sa_info
            string sFilter = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            // Looks up the named SA to learn its segment; an unknown name, or an SA whose
            // `SA_Type` is 1, leaves the selection unchanged.
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drSaInfos.Length == 0)
                return;
            int iCurSaSegment = int.Parse(drSaInfos[0]["SA_Segment"].ToString());

            int iSaType = int.Parse(drSaInfos[0]["SA_Type"].ToString());
            if (iSaType == 1)
                return;

            // get d_sa_info
            string strExpr = string.Format("VRF_Index = {0}", vrf_index);
            string strSort = "SA_Segment, SA_Divide";
            // Every `D_SA_Info` row of the VRF is taken in segment/divide order. Grid row i is
            // assumed to show sorted row i, so the grid must list all of the VRF's rows in this
            // same order.
            DataRow[] drSaInfosAll = Utils._dtbl_D_SA_Info.Select(strExpr, strSort);
            if (drSaInfosAll.Length == 0)
                return;

            // Selects each grid row whose matching info row has the same segment number. A
            // segment's own row and all of its divides are therefore highlighted together.
            for (int i = 0; i < drSaInfosAll.Length; i++)
            {
                if (int.Parse(drSaInfosAll[i]["SA_Segment"].ToString()) == iCurSaSegment)
                    dgv.Rows[i].Selected = true;
            }
        }


        /// <summary>
        /// Runs after a segment is removed. Nodes of that segment return to segment 0 with divide,
        /// `Node_Index` and `Node_Status` reset, and nodes of higher segments move down one number.
        /// For example, removing segment 2 of 4 sends segment 2 nodes to 0, 3 to 2 and 4 to 3.
        /// </summary>
        public static void RefreshSaNode(int vrf_index, int sa_segment)
        {
            // get d_sa_node
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment >= {1}", vrf_index, sa_segment);
            string sSort = "SA_Segment, SA_Divide, Node_Index Asc";

            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter, sSort);
            foreach (DataRow drSaNode in drSaNodes)
            {
                int iCurSaSegment = int.Parse(drSaNode["SA_Segment"].ToString());
                if (iCurSaSegment == sa_segment)
                {
                    // Segment 0 is what `getUnregistUnitCount` and `GetVrfStatus` treat as
                    // unregistered, so these nodes show up as unassigned units.
                    drSaNode["SA_Segment"] = 0;
                    drSaNode["SA_Divide"] = 0;
                    drSaNode["Node_Index"] = 0;
                    drSaNode["Node_Status"] = 0;
                }
                else if (iCurSaSegment > sa_segment)
                    drSaNode["SA_Segment"] = iCurSaSegment - 1;
            }
        }   // end of refreshSaNode


        /// <summary>
        /// Runs after a divide is removed. Its nodes are merged into the divide just below it, and
        /// higher divides shift down by one. For example, if divide 1 has 3 nodes and divide 2 (2
        /// nodes) is removed, the two nodes become divide 1 with `Node_Index` 3 and 4, and divide 3
        /// becomes divide 2.
        /// </summary>
        public static void RefreshSaNode(int vrf_index, int sa_segment, int sa_divide)
        {
            // The lower divide's node count is read before any change, so appended nodes are
            // numbered after the existing ones instead of colliding with their `Node_Index`
            // values.
            int sa_divide_node_count = getSaNodeSegmentNodeCount(vrf_index, sa_segment, sa_divide - 1);
            string strExpr = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide>={2}", vrf_index, sa_segment, sa_divide);
            // Sorting by `SA_Seqno` first keeps the moved nodes in their original insertion order
            // while they receive consecutive `Node_Index` values.
            string strSort = "SA_Seqno, SA_Divide, CnectOrder, Node_Index Asc";
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(strExpr, strSort);
            foreach (DataRow drSaNode in drSaNodes)
            {
                int iCurSaDivide = int.Parse(drSaNode["SA_Divide"].ToString());
                if (iCurSaDivide == sa_divide)
                {
                    drSaNode["SA_Divide"] = sa_divide - 1;
                    drSaNode["Node_Index"] = sa_divide_node_count;
                    sa_divide_node_count++;
                }
                else if (iCurSaDivide > sa_divide)
                    drSaNode["SA_Divide"] = iCurSaDivide - 1;
            }

            // Commits every pending change in `D_SA_Node`, so these rows, and any other modified
            // rows, no longer report a `Modified` `RowState`; the single-argument overload does
            // not do this.
            Utils._dtbl_D_SA_Node.AcceptChanges();
        }


        private static int getSaNodeSegmentNodeCount(int vrf_index, int sa_segment, int sa_divide)
        {
            string strExpr = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide={2}", vrf_index, sa_segment, sa_divide);
            return Utils._dtbl_D_SA_Node.Select(strExpr).Length;
        }


        /// <summary>
        /// Hides all segment controls, then fills one control per `D_SA_Info` row in segment/divide
        /// order, so `segmentUnits` needs at least as many entries as rows returned.
        /// `segmentMsgID`, when given, is indexed by segment number minus one.
        /// </summary>
        public static void DispSegmentList(TableLayoutPanel panel, SignalAmpSegmentUnitEx[] segmentUnits, int vrf_index, int sa_segment = 0, SignalAmpMsgID[] segmentMsgID = null)
        {
            initSegmentList(panel, segmentUnits);

            DataRow[] drSaInfos = GetSaInfoSegment(vrf_index, sa_segment, 0);
            int idx = 0;
            foreach (DataRow drSaInfo in drSaInfos)
            {
                int iSegment = int.Parse(drSaInfo["SA_Segment"].ToString());
                // A segment 0 row is treated as segment 1 so that the message array index never
                // becomes -1.
                if (iSegment == 0)
                    iSegment = 1;
                SignalAmpMsgID msgID = segmentMsgID != null ? segmentMsgID[iSegment - 1] : SignalAmpMsgID.Normal;
                DispSegmentUnit(segmentUnits[idx], drSaInfo, msgID);
                idx++;
            }
        }   // end of DispSegmentList


        /// <summary>
        /// Resets every control before a refill: each is hidden, its `Tag` gets its 1-based
        /// position as text (the first becomes "1"), and `tnMove` receives the panel's `Tag`, which
        /// must be a `TreeNode` or null for the cast to work.
        /// </summary>
        private static void initSegmentList(TableLayoutPanel panel, SignalAmpSegmentUnitEx[] segmentUnits)
        {
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                SignalAmpSegmentUnitEx seg = segmentUnits[i];
                seg.Visible = false;
                seg.Tag = (i + 1).ToString();
                seg.tnMove = (TreeNode)panel.Tag;
            }

            // Setting `RowCount` to 0 drops the panel's row layout.
            panel.RowCount = 0;
        }


        /// <summary>
        /// Computes the outdoor, indoor and other counts for one `D_SA_Info` row and pushes them,
        /// with its name and a live node view, into the control. `SetContent` runs last, so every
        /// property is set before the control redraws.
        /// </summary>
        public static void DispSegmentUnit(SignalAmpSegmentUnitEx segmentUnit, DataRow drSaInfo, SignalAmpMsgID msgID = SignalAmpMsgID.Normal)
        {
            int iVrfIndex = int.Parse(drSaInfo["VRF_Index"].ToString());
            int iSaSegment = int.Parse(drSaInfo["SA_Segment"].ToString());
            int iSaDivide = int.Parse(drSaInfo["SA_Divide"].ToString());
            int iSumCount = 0;

            int iOutdrCount = getOutdoorCount(iVrfIndex, iSaSegment, iSaDivide);
            iSumCount += iOutdrCount;

            int iIndrCount = getIndoorCount(iVrfIndex, iSaSegment, iSaDivide);
            iSumCount += iIndrCount;

            int iEtcCount = getEtcCount(iVrfIndex, iSaSegment, iSaDivide);

            // Serial controls add one extra "other" unit for every row except the first segment's
            // own row (segment 1, divide 0). Non-serial controls always add one, except when
            // `bNotAdd` is set and the row is a segment's own row.
            if (segmentUnit.bSerial)
            {
                if (iSaSegment > 1 || iSaDivide > 0)
                    iEtcCount += 1;
                segmentUnit.IsDivideVisible = false;

                if (iSaDivide == 0)
                {
                    // Only a segment's own row in a serial control can show the divide indicator,
                    // and only when that segment has at least one divide row.
                    DataView dView = new DataView(Utils._dtbl_D_SA_Info);
                    dView.RowFilter = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide>0", iVrfIndex, iSaSegment);
                    segmentUnit.IsDivideVisible = dView.Count == 0 ? false : true;
                }
            }
            else
            {
                if (segmentUnit.bNotAdd)
                {
                    if (iSaDivide > 0)
                        iEtcCount += 1;
                }
                else
                    iEtcCount += 1;
            }

            // For example, 1 outdoor, 5 indoor and 2 other units in serial segment 2, divide 0,
            // give an other count of 3 and a sum of 9.
            iSumCount += iEtcCount;

            DataView dvSaNode = getSaNode(iVrfIndex, iSaSegment, iSaDivide);

            segmentUnit.VrfIndex = iVrfIndex;
            segmentUnit.SegmentIndex = iSaSegment;
            segmentUnit.DivideIndex = iSaDivide;
            segmentUnit.SignalAmpName = drSaInfo["SA_UName"].ToString();
            // A non-serial control whose SA has an empty name gets "SA" followed by the segment
            // number, for example "SA1" for the unnamed first SA.
            if (!segmentUnit.bSerial && segmentUnit.SignalAmpName == string.Empty)
                segmentUnit.SignalAmpName = string.Format("SA{0}", iSaSegment);
            segmentUnit.OutdoorCount = iOutdrCount;
            segmentUnit.IndoorCount = iIndrCount;
            segmentUnit.EtcCount = iEtcCount;
            segmentUnit.SumCount = iSumCount;
            segmentUnit.DvSaNode = dvSaNode;
            segmentUnit.SetContent();
        }


        /// <summary>
        /// Counts outdoor nodes in one segment/divide. Inside a divide, if the first outdoor node
        /// found also has an outdoor node in another divide of the same segment, the count returns
        /// 0, so a shared outdoor unit is counted only where it is not split.
        /// </summary>
        private static int getOutdoorCount(int vrf_index, int sa_segment, int sa_divide)
        {
            int iOutdrCount;
            // Get Outdoor Count
            DataView dvSaNode = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide={2} AND Node_Kind = 'Outdoor'", vrf_index, sa_segment, sa_divide);
            dvSaNode.RowFilter = strExpr;
            iOutdrCount = dvSaNode.Count;
            if (dvSaNode.Count > 0 && sa_divide > 0)
            {
                // Only the `Outdr_Index` of the first outdoor row in the view is checked, and a
                // match clears the whole count, not just that one unit.
                strExpr = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide<>{2} AND Outdr_Index={3} AND Node_Kind='Outdoor'", vrf_index, sa_segment, sa_divide, Convert.ToInt32(dvSaNode[0]["Outdr_Index"]));
                dvSaNode.RowFilter = strExpr;
                if (dvSaNode.Count > 0)
                {
                    iOutdrCount = 0;
                }
            }

            return iOutdrCount;
        }


        /// <summary>
        /// Returns the number of Indoor nodes in the given segment and divide; the sort order has
        /// no effect on the count returned.
        /// </summary>
        private static int getIndoorCount(int vrf_index, int sa_segment, int sa_divide)
        {
            // Get Indoor Count
            DataView dvSaNode = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Kind = 'Indoor'", vrf_index, sa_segment, sa_divide);
            dvSaNode.RowFilter = strExpr;
            dvSaNode.Sort = "Outdr_Index, CnectOrder";
            
            return dvSaNode.Count;
        }


        /// <summary>
        /// Starts from `indoorCount` and subtracts one for each row in the view whose connection
        /// has an RB info row with `RBInfo` other than 1. Every row must have a matching indoor
        /// record, because `drIndrs[0]` is read without a length check.
        /// </summary>
        private static int delIndoorCount(DataView dvSaNode, int indoorCount)
        {
            int iIndrCount = indoorCount;

            for (int i = 0; i < dvSaNode.Count; i++)
            {
                DataRowView drvSaNode = dvSaNode[i];

                // check displayable indoor
                DataRow[] drIndrs = Utils._dstIndoor.Tables[0]
                    .Select(string.Format("Series = '{0}' AND Outdr_Index='{1}' AND CnectOrder='{2}'"
                    , drvSaNode["Series"].ToString(), drvSaNode["OutDR_Index"].ToString(), drvSaNode["CnectOrder"].ToString()));
                // 1. check RBInfo
                DataView dvRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                dvRBInfo.RowFilter = string.Format("OutDR_Index = {0} AND Series = '{1}' AND CnectOrder = {2}",
                drvSaNode["OutDR_Index"].ToString(), drvSaNode["Series"].ToString(), drIndrs[0]["CnectOrder"].ToString());
                if (dvRBInfo.Count > 0 && int.Parse(dvRBInfo[0]["RBInfo"].ToString()) != 1)
                    iIndrCount--;
            }

            return iIndrCount;
        }


        /// <summary>
        /// Counts the non-outdoor, non-indoor positions of one segment/divide by walking its nodes
        /// in outdoor and connection order. It also adds the unused nozzle slots of multi-port RB
        /// connectors, from the connector's `RBInfo` and the distinct nozzle numbers used under it.
        /// </summary>
        private static int getEtcCount(int vrf_index, int sa_segment, int sa_divide)
        {
            // The current pair starts at -1 and the RB trackers at -2, values no real row has, so
            // the first node is never treated as a repeat and no RB block is considered open
            // before the first connector.
            int curOutdr_Index = -1;
            int curCnectOrder = -1;
            int nextOutdr_Index = -2;
            int nextCnectOrder = -2;
            int etcCount = 0;       //연결선, RB정보, RB구분, 한냉지구분 을 제외한 실내기 외 모든 노드의 총수를 반환한다.
            int r_Index = -2;
            int pre_r = -2;
            int next_r = -2;
            int curNozzleNo = -1;
            int addCount = 0;       //RB정보 점유수 계산
            // Keys are nozzle numbers and values count connections on that nozzle. Only the number
            // of distinct keys feeds the slot calculation, so a reused nozzle does not reduce the
            // free slots twice.
            Dictionary<int ,int> nozzles = new Dictionary<int, int>();  //RB별 노즐 점유수 정보
            DataView dvD_ConnectRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables["D_ConnectRBInfo"]);
            DataView dvD_SA_Node = new DataView(Utils._dtbl_D_SA_Node);

            // get current d_sa_node
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Kind <> 'Outdoor'", vrf_index, sa_segment, sa_divide);
            dvD_SA_Node.RowFilter = strExpr;
            dvD_SA_Node.Sort = "Outdr_Index, CnectOrder";

            // Rows are sorted by `Outdr_Index` and `CnectOrder`, so all rows of one connection are
            // adjacent and only the first of each group is processed below.
            for (int i = 0; i < dvD_SA_Node.Count; i++)
            {
                nextOutdr_Index = Convert.ToInt32(dvD_SA_Node[i]["Outdr_Index"].ToString());
                nextCnectOrder = Convert.ToInt32(dvD_SA_Node[i]["CnectOrder"].ToString());
                // A node of no outdoor unit (a controller, a network convertor) is another node
                // by its unit count; it has no connection of its own to look up.
                if (nextOutdr_Index == 0)
                {
                    etcCount += Convert.ToInt32(dvD_SA_Node[i]["Unit_Count"].ToString());
                    continue;
                }
                // A repeat of the previous (`Outdr_Index`, `CnectOrder`) pair adds nothing; the
                // connection was already handled on its first row.
                if (curOutdr_Index == nextOutdr_Index && curCnectOrder == nextCnectOrder)
                {
                    curOutdr_Index = nextOutdr_Index;
                    curCnectOrder = nextCnectOrder;
                    continue;
                }
                else                //다른 실외기나, 다른 CnectOrder에 대한 연결기 정보를 얻어온다, 실내기 지정 Index를 얻어온다.
                {
                    curOutdr_Index = nextOutdr_Index;
                    curCnectOrder = nextCnectOrder;

                    strExpr = string.Format("Outdr_Index = {0} AND CnectOrder = {1}", curOutdr_Index, curCnectOrder);
                    dvD_ConnectRBInfo.RowFilter = strExpr;
                    dvD_ConnectRBInfo.Sort = "Outdr_Index, CnectOrder";

                    // A connection without an RB info row adds nothing to the count.
                    if (dvD_ConnectRBInfo.Count == 0)   //실내기의 연결기이면
                        continue;
                    else                                //RB연결기 이면
                    {
                        r_Index = Convert.ToInt32(dvD_ConnectRBInfo[0]["RBInfo"].ToString());
                        curNozzleNo = Convert.ToInt32(dvD_ConnectRBInfo[0]["NozzleNo"].ToString());
                        // `RBInfo` 0 to 4 starts a new connector. Any other value, including -1,
                        // is a continuation row that records which nozzle it uses under the
                        // connector opened before it.
                        switch (r_Index)
                        {
                            case 0: // 단관
                            case 1: // RB
                            case 2: // RB4
                            case 3: // RB8
                            case 4: // RB12
                                // `next_r` holds the `RBInfo` of the previously handled
                                // connection. If that was -1, a run of continuation rows has just
                                // ended, and the multi-port connector that opened it is charged
                                // for its unused slots.
                                if (next_r == -1)
                                {
                                    switch (pre_r)
                                    {
                                        case (int)RB_INFO.RB4:
                                        case (int)RB_INFO.RB8:
                                        case (int)RB_INFO.RB12:
                                            // The connector's slots are (`pre_r` - 1) * 4. For
                                            // example, `pre_r` 3 gives 8 slots, and with nozzles
                                            // used by 5 distinct numbers the count grows by 3.
                                            addCount = ((pre_r - 1) * 4) - nozzles.Count;
                                            etcCount = etcCount + addCount;
                                            break;
                                    }
                                }

                                switch (r_Index)
                                {
                                    case (int)RB_INFO.RB4:
                                    case (int)RB_INFO.RB8:
                                    case (int)RB_INFO.RB12:
                                        // A new multi-port connector starts a fresh nozzle map
                                        // that holds its own nozzle number, so its first nozzle
                                        // counts as used.
                                        nozzles = new Dictionary<int, int>();
                                        nozzles[curNozzleNo] = 1;

                                        break;
                                }


                                pre_r = r_Index;
                                break;
                            case -1: //RB구분
                            default:
                                switch (pre_r)
                                {
                                    case (int)RB_INFO.RB4:
                                    case (int)RB_INFO.RB8:
                                    case (int)RB_INFO.RB12:
                                        // Continuation rows only record nozzles while the open
                                        // connector is a multi-port type; after a plain connector
                                        // they are ignored.
                                        if (nozzles.ContainsKey(curNozzleNo))
                                            nozzles[curNozzleNo] = nozzles[curNozzleNo]+ 1;
                                        else
                                            nozzles[curNozzleNo] = 1;
                                        break;
                                }

                                break;
                        }
                    // Remembers this connection's `RBInfo` so that the next new connector can tell
                    // whether a continuation run ended just before it.
                    next_r = r_Index;
                    }

                }
                
            }

            //for문 나온 후 마지막 처리(for문에서 1개의 loop 차이 발생하므로)
            if (next_r == -1)
            {
                // The loop only closes a run when the next connector appears, so a run that
                // reaches the last row is closed here with the same slot formula.
                switch (pre_r)
                {
                    case (int)RB_INFO.RB4:
                    case (int)RB_INFO.RB8:
                    case (int)RB_INFO.RB12:
                        addCount = ((pre_r - 1) * 4) - nozzles.Count;
                        etcCount = etcCount + addCount;
                        break;
                }
            }

            return etcCount;
        }


        /// <summary>
        /// Returns a position code from the highest `SA_Segment` in `D_SA_Node` for the VRF: 0 when
        /// that maximum is below 2 or the segment is beyond it, 1 for the first or last segment,
        /// and 2 for any segment between. With a maximum of 4, segment 1 or 4 gives 1, segment 3
        /// gives 2 and segment 5 gives 0.
        /// </summary>
        private static int getSignalAmpCount(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dvSaSegment = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr = string.Format("VRF_Index = {0}", vrf_index);
            dvSaSegment.RowFilter = strExpr;
            dvSaSegment.Sort = "SA_Segment DESC";
            int iSaType = 0;
            int iMaxSaSegment = dvSaSegment.Count == 0 ? 0 : Convert.ToInt32(dvSaSegment[0]["SA_Segment"]);
            if (iMaxSaSegment < 2 || iMaxSaSegment < sa_segment)
                iSaType = 0;
            else
                iSaType = (sa_segment == 1 || sa_segment == iMaxSaSegment) ? 1 : 2;

            return iSaType;

        }


        /// <summary>
        /// Returns a live `DataView` of one segment/divide's nodes in `Node_Index` order; it keeps
        /// following later edits to that same table object.
        /// </summary>
        private static DataView getSaNode(int vrf_index, int sa_segment, int sa_divide)
        {
            // `update_D_SA_Node` replaces `Utils._dtbl_D_SA_Node` with a new copy, so a view
            // created before that call keeps showing the old table.
            DataView dvSaNode = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr = string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide={2}", vrf_index, sa_segment, sa_divide);
            dvSaNode.RowFilter = strExpr;
            dvSaNode.Sort = "Node_Index ASC";

            return dvSaNode;
        }


        /// <summary>
        /// Moves each dragged list item's node into the target segment/divide, appends it after the
        /// nodes already there, closes the gap at the source, and reruns `UpdateStatus`. Returns -1
        /// when the drag holds no selected ListView items, or as soon as one item cannot be moved.
        /// </summary>
        public static int MoveUnitDragDrop(DragEventArgs e, int vrf_index, int sa_segment, int sa_divide, out SignalAmpMsgID msgID, ref SignalAmpMsgID[] segmentMsgID)
        {
            int retVal = -1;
            msgID = SignalAmpMsgID.Normal;

            if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                // get d_sa_node segment node count
                DataView dvSaNode = getSaNode(vrf_index, sa_segment, sa_divide);
                // New nodes are numbered from the current count, so they take `Node_Index` values
                // after the existing nodes of the target.
                int iNodeIndex = dvSaNode.Count;

                int iBeforSegment = -1;
                int iBeforDivide = -1;

                ListView.SelectedListViewItemCollection DragItems = (ListView.SelectedListViewItemCollection)(e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)));
                foreach (ListViewItemEx lvi in DragItems)
                {
                    // Characters 6 to 8 of the item's `Tag` are parsed as its `SA_Seqno`, so every
                    // `Tag` needs at least nine characters with digits there; "012" in that
                    // position gives 12.
                    int sa_seqot = int.Parse(lvi.Tag.ToString().Substring(6, 3));
                    retVal = changeSaNodeSegment(vrf_index, sa_seqot, sa_segment, sa_divide, iNodeIndex, out iBeforSegment, out iBeforDivide);
                    // An early return leaves items processed before this one already moved, and it
                    // skips the renumbering and the status update.
                    if (retVal == -1)
                        return retVal;

                    iNodeIndex++;
                }

                // The source segment and divide come from the last item processed. A source in
                // segment 0 (unregistered units) is not renumbered.
                if (iBeforSegment != 0)
                    renumberNodeIndex(vrf_index, iBeforSegment, iBeforDivide);

                // Every node and segment status of the VRF is recomputed, so the target, the
                // source and the overall message all reflect the move.
                msgID = UpdateStatus(vrf_index, ref segmentMsgID);
            }

            return retVal;
        }       // end of MoveUnitDragDrop


        /// <summary>
        /// Moves one node, found by `SA_Seqno`, into the given segment/divide and reports where it
        /// came from through the two out parameters. Returns 0 after a move, and -1 when the node
        /// is missing or already in that segment and divide.
        /// </summary>
        private static int changeSaNodeSegment(int vrf_index, int sa_seqno, int sa_segment, int sa_divide, int node_index, out int before_sa_segment, out int before_sa_divide)
        {
            int retVal = -1;
            before_sa_segment = -1;
            before_sa_divide = -1;

            // get current d_sa_node
            string sFilter = string.Format("VRF_Index = {0} AND SA_Seqno = {1}", vrf_index, sa_seqno);
            DataRow[] drCSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter);      
            if (drCSaNodes.Length == 0)
                return retVal;

            DataRow drCSaNode = drCSaNodes[0];
            // save current sa_segment, sa_divide
            before_sa_segment = int.Parse(drCSaNode["SA_Segment"].ToString());
            before_sa_divide = int.Parse(drCSaNode["SA_Divide"].ToString());

            if (before_sa_segment != sa_segment || before_sa_divide != sa_divide)
            {
                drCSaNode["SA_Segment"] = sa_segment;
                drCSaNode["SA_Divide"] = sa_divide;
                // A node sent to segment 0 becomes unregistered and gets `Node_Index` 0;
                // `Node_Status` is cleared, and `UpdateStatus` fills it in again.
                drCSaNode["Node_Index"] = (sa_segment != 0) ? node_index : 0;
                drCSaNode["Node_Status"] = 0;
                retVal = 0;
            }

            return retVal;
        }       // end of changeSaNodeSegment


        /// <summary>
        /// Renumbers a segment/divide's nodes from 0 in their current `Node_Index` order, closing
        /// gaps left by moved nodes; for example, 0, 1, 3, 4 becomes 0, 1, 2, 3. `insert_D_SA_Node`
        /// numbers from 1 instead.
        /// </summary>
        private static void renumberNodeIndex(int vrf_index, int sa_segment, int sa_divide)
        {
            // get d_sa_node segment node count
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            string sSort = "Node_Index";
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter, sSort);

            int nIdx = 0;
            foreach (DataRow drSaNode in drSaNodes)
            {
                drSaNode["Node_Index"] = nIdx;
                nIdx++;
            }
        }       // end of renumberNodeIndex


        /// <summary>
        /// Moves the first selected tree node one step up (direction 0) or down. In serial mode the
        /// node's whole run of top-level siblings with the same `Outdr_Index` moves past the
        /// neighbouring run. In non-serial mode nodes can also enter or leave a sibling folder.
        /// Afterwards the moved node is selected, or the selection is cleared when nothing could
        /// move.
        /// </summary>
        public static void MoveUnitUpDownEx(bool bSerial, int direction, MultiSelectTreeviewSeg treeViewSeg, int vrf_index)
        {
            // at tv_Domain_TreeViewAfterSelect
            List<TreeNode> lstSelectedNodes = treeViewSeg.SelectedNodes;
            if (lstSelectedNodes == null || lstSelectedNodes.Count == 0)
                return;

            #region serial
            //-----------------------------------------------------

            List<TreeNode> list = new List<TreeNode>();
            // Only the first selected node's row decides what moves; other selected nodes are
            // ignored, apart from being part of the same outdoor run in serial mode.
            TreeNode parentNode = lstSelectedNodes[0];
            DataRowView drv = (DataRowView)parentNode.Tag;
            int outIndex = Convert.ToInt32(drv["Outdr_Index"]);
            int insertIndex = -1;
            TreeNode siblingNode = null;
            DataRowView drvSibling = null;
            bool bRetVal = true;

            //선택한 폴더안의 모든 노드는 선택처리
            if (bSerial)
            {
                    // `drv` is fixed for the whole loop, so when the selected node is a type-0
                    // node or an outdoor node, the first iteration adds just that node and stops.
                    for (int i = 0; i < treeViewSeg.GetNodeCount(false); i++)
                    {
                        if (Convert.ToInt32(drv["Outdr_Type"]) == 0 ||  drv["Node_Kind"].ToString() == "Outdoor")
                        {
                            list.Add(parentNode);
                            break;
                        }
                        siblingNode = treeViewSeg.Nodes[i];
                        drvSibling = (DataRowView)siblingNode.Tag;
                        // Otherwise the list collects, in tree order, every top-level non-outdoor
                        // node whose `Outdr_Index` matches the selected node, which forms the
                        // block that moves together.
                        if (drvSibling["Node_Kind"].ToString() != "Outdoor" &&                          //실외기가 아닌 노드 중 선택한 노드와 실외기 Index가 같으면 list에 추가
                        Convert.ToInt32(drv["Outdr_Index"]) == Convert.ToInt32(drvSibling["Outdr_Index"]))
                        {
                            list.Add(siblingNode);
                        }
                    }

                    // 다지분기 이동

                    int direc = direction == 0 ? -1 : 1;
                    // A type-0 node that is not a Network node moves alone by one position among
                    // the top-level nodes.
                    if (Convert.ToInt32(drv["Outdr_Type"]) == 0 && drv["Node_Kind"].ToString() != "Network")
                    {
                        int treeViewSegIndx = treeViewSeg.Nodes.IndexOf(parentNode);
                        parentNode.Remove();
                        treeViewSeg.Nodes.Insert(treeViewSegIndx + direc, parentNode);
                    }
                    else
                    {
                        if (direction == 0) //up 처리
                        {
                            // Up: the block moves in front of the previous run. With A1, A2
                            // (outdoor 1) followed by selected B1 to B3 (outdoor 2), the walk back
                            // finds no earlier run, so `insertIndex` stays -1, becomes 0, and B1
                            // to B3 are reinserted at 0, 1 and 2.
                            parentNode = list[0];                                   //맨 위쪽으로 이동시킬 Node를 잡아낸다.
                            drv = (DataRowView)parentNode.Tag;
                            siblingNode = parentNode.PrevNode;
                            if (siblingNode == null)
                            {
                                return;
                            }
                            drvSibling = (DataRowView)siblingNode.Tag;
                            int outIndex2 = Convert.ToInt32(drvSibling["Outdr_Index"]);     //바로 이전 Node의 Outdr_Index
                            // A previous node with outdoor index 0, or an outdoor node, is a
                            // one-node stop, so the block goes directly in front of it.
                            if (outIndex2 == 0 || drvSibling["Node_Kind"].ToString() == "Outdoor")           //이전 node가 0이거나 실외기일 경우 이전 node의 index값을 넣어줌
                            {
                                insertIndex = treeViewSeg.Nodes.IndexOf(siblingNode);
                            }
                            else                                            //그 외에는 Outdr_Index가 다른 이전 형제노드를 찾음
                            {
                                while ((siblingNode = siblingNode.PrevNode) != null)
                                {
                                    drvSibling = (DataRowView)siblingNode.Tag;
                                    if (outIndex2 != Convert.ToInt32(drvSibling["Outdr_Index"]))
                                    {
                                        insertIndex = treeViewSeg.Nodes.IndexOf(siblingNode) + 1;
                                        break;
                                    }
                                }
                            }
                            // When the walk back reaches the top without finding a different
                            // outdoor index, the previous run starts at the first node, so the
                            // block goes to position 0.
                            if (insertIndex < 0)                                    //-1이 저장되어있으므로 0으로 변경하여 표시
                                insertIndex = 0;
                            for (int i = 0; i < list.Count; i++)
                            {
                                siblingNode = list[i];
                                siblingNode.Remove();
                                treeViewSeg.Nodes.Insert(insertIndex + i, siblingNode);
                            }
                        }
                        else                    //dowm 처리
                        {
                            // Down: the block moves behind the next run. With B1, B2 selected,
                            // then C1, C2, then D1, `insertIndex` becomes 3 (the index of D1 minus
                            // one), and inserting each removed node at that same index yields C1,
                            // C2, B1, B2, D1.
                            parentNode = list[list.Count - 1];  //맨 아래쪽으로 이동시킬 Node를 잡아낸다.
                            drv = (DataRowView)parentNode.Tag;
                            siblingNode = parentNode.NextNode;
                            if (siblingNode == null)
                            {
                                return;
                            }
                            drvSibling = (DataRowView)siblingNode.Tag;
                            int outIndex2 = Convert.ToInt32(drvSibling["Outdr_Index"]);     //다음 Node의 Outdr_Index
                            if (outIndex2 == 0 || drvSibling["Node_Kind"].ToString() == "Outdoor")           //다음 node가 0이거나 실외기일 경우 다음 node의 index값을 넣어줌
                            {
                                insertIndex = treeViewSeg.Nodes.IndexOf(siblingNode);
                            }
                            else                                            //그 외에는 Outdr_Index가 다른 다음 형제노드를 찾음
                            {
                                while ((siblingNode = siblingNode.NextNode) != null)
                                {
                                    drvSibling = (DataRowView)siblingNode.Tag;
                                    if (outIndex2 != Convert.ToInt32(drvSibling["Outdr_Index"]))
                                    {
                                        // The index is taken before the block is removed; removing
                                        // the block shifts later nodes up, which makes this the
                                        // slot just after the next run's last node.
                                        insertIndex = treeViewSeg.Nodes.IndexOf(siblingNode) - 1;
                                        break;
                                    }
                                }
                            }
                            // When the next run reaches the end of the list, no different outdoor
                            // index is found, `insertIndex` stays -1, and the block does not move.
                            if (insertIndex < 0)                                    //-1이 저장되어있으므로 제외하여 표시
                                return;
                            for (int i = 0; i < list.Count; i++)
                            {
                                siblingNode = list[i];
                                siblingNode.Remove();
                                treeViewSeg.Nodes.Insert(insertIndex, siblingNode);
                            }
                        }
                        list.Clear();
                    }
            }
            #endregion serial
            else
            {
                //-----------------------------------------------------
                int direc = direction == 0 ? -1 : 1;


                if (Convert.ToInt32(drv["Outdr_Type"]) == 0)
                {
                    // Network nodes move by one position among the top-level nodes, as in serial
                    // mode.
                    if (drv["Node_Kind"].ToString() == "Network")
                    {
                        int treeViewSegIndx = treeViewSeg.Nodes.IndexOf(parentNode);
                        parentNode.Remove();
                        treeViewSeg.Nodes.Insert(treeViewSegIndx + direc, parentNode);
                    }
                    else
                    {
                        // For a child node, the index of its parent folder is used, so
                        // folder-level neighbours are found from the folder's position.
                        int index = parentNode.Level == 0 ? parentNode.Index : parentNode.Parent.Index;
                        if (direction == 0)
                        {
                            if (parentNode.Level == 0)      // drag-drop by contents
                            {
                                siblingNode = treeViewSeg.Nodes[index].PrevNode;
                                if (siblingNode == null)
                                {
                                    return;
                                }
                                // Moving up past a sibling without children is a plain swap. A
                                // sibling with children is a folder, so the node joins it at the
                                // end, takes its `Outdr_Index`, and the updated row is stored back
                                // in the `Tag`.
                                if (siblingNode.Nodes.Count == 0)   // have not drag-drop child in contents
                                {
                                    int treeViewSegIndx = treeViewSeg.Nodes.IndexOf(parentNode);
                                    parentNode.Remove();
                                    treeViewSeg.Nodes.Insert(treeViewSegIndx + direc, parentNode);
                                }
                                else                            // have already drag-drop child in contents
                                {
                                    drvSibling = (DataRowView)siblingNode.Tag;
                                    drv["Outdr_Index"] = drvSibling["Outdr_Index"];
                                    parentNode.Tag = drv;
                                    parentNode.Remove();
                                    siblingNode.Nodes.Insert(siblingNode.Nodes.Count, parentNode);
                                }
                            }
                            else                            // child in contents
                            {
                                if (parentNode.Index > 0)
                                {
                                    parentNode.Remove();
                                    treeViewSeg.Nodes[index].Nodes.Insert(parentNode.Index + direc, parentNode);
                                }
                                else
                                {
                                    // The first child moving up leaves its folder: its
                                    // `CnectOrder` and `Outdr_Index` are reset to 0 and it is
                                    // placed at the folder's top-level position, just above the
                                    // folder.
                                    drv["CnectOrder"] = 0;
                                    drv["Outdr_Index"] = 0;
                                    parentNode.Tag = drv;
                                    parentNode.Remove();
                                    treeViewSeg.Nodes.Insert(index, parentNode);
                                }
                            }
                        }
                        else
                        {
                            if (parentNode.Level == 0)      // drag-drop by contents
                            {
                                siblingNode = treeViewSeg.Nodes[index].NextNode;
                                if (siblingNode == null)
                                {
                                    return;
                                }
                                if (siblingNode.Nodes.Count == 0)   // have not drag-drop child in contents
                                {
                                    int treeViewSegIndx = treeViewSeg.Nodes.IndexOf(parentNode);
                                    parentNode.Remove();
                                    treeViewSeg.Nodes.Insert(treeViewSegIndx + direc, parentNode);
                                }
                                else                            // have already drag-drop child in contents
                                {
                                    drvSibling = (DataRowView)siblingNode.Tag;
                                    drv["Outdr_Index"] = drvSibling["Outdr_Index"];
                                    parentNode.Tag = drv;
                                    parentNode.Remove();
                                    // Moving down into a folder inserts the node as the folder's
                                    // first child, the mirror image of moving up, where it is
                                    // appended last.
                                    siblingNode.Nodes.Insert(0, parentNode);
                                }
                            }
                            else                            // child in contents
                            {
                                if (parentNode.NextNode != null)
                                {
                                    parentNode.Remove();
                                    treeViewSeg.Nodes[index].Nodes.Insert(parentNode.Index + direc, parentNode);
                                }
                                else
                                {
                                    // The last child moving down leaves its folder, with its
                                    // connection data reset, and becomes the top-level node just
                                    // below the folder.
                                    drv["CnectOrder"] = 0;
                                    drv["Outdr_Index"] = 0;
                                    parentNode.Tag = drv;
                                    parentNode.Remove();
                                    treeViewSeg.Nodes.Insert(index + 1, parentNode);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For nodes tied to an outdoor unit, only top-level nodes move by one
                    // position; a selected child does not move, and the selection is cleared
                    // instead.
                    if (parentNode.Level == 0)              //실외기만 처리하면 됨
                    {
                        int treeViewSegIndx = treeViewSeg.Nodes.IndexOf(parentNode);
                        parentNode.Remove();
                        treeViewSeg.Nodes.Insert(treeViewSegIndx + direc, parentNode);
                    }
                    else
                    {   
                        bRetVal = false;
                    }
                }
            }

            // After a move the reference node becomes the selected node; when nothing moved in the
            // child case, the multi-selection is emptied.
            if (bRetVal)
                treeViewSeg.SelectedNode = parentNode;
            else
                treeViewSeg.SelectedNodes.Clear();
        }   // end of MoveUnitUpDown


        /// <summary>
        /// Scrolls the panel to the control for the given segment/divide. The control index is the
        /// row's position in the VRF's segment/divide-sorted `D_SA_Info` rows, which matches the
        /// order `DispSegmentList` uses when called with `sa_segment` 0.
        /// </summary>
        public static void ScrollSegmentListIntoView(TableLayoutPanel panel, SignalAmpSegmentUnit[] segmentUnits, int vrf_index, int sa_segment, int sa_divide)
        {
            string sFileter = string.Format("VRF_Index = {0}", vrf_index);
            string sSort = "SA_Segment, SA_Divide";
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFileter, sSort);
            for (int i = 0; i < drSaInfos.Length; i++)
            {
                if (sa_segment == int.Parse(drSaInfos[i]["SA_Segment"].ToString())
                    && sa_divide == int.Parse(drSaInfos[i]["SA_Divide"].ToString()))
                {
                    SignalAmpSegmentUnit segment = segmentUnits[i];
                    // `AutoScroll` is turned on before scrolling, because `ScrollControlIntoView`
                    // only scrolls a container that can scroll.
                    panel.AutoScroll = true;
                    panel.ScrollControlIntoView(segment);
                    return;
                }
            }
        }


        /// <summary>
        /// Returns one entry per segment control, in control order, each being that control's
        /// `GetSelectedIndex` result.
        /// </summary>
        public static int[] GetListViewSelectedIndexs(SignalAmpSegmentUnitEx[] segmentUnits)
        {
            int[] selectedIndexs = new int[segmentUnits.Length];
            for (int i = 0; i < segmentUnits.Length; i++)
                selectedIndexs[i] = segmentUnits[i].GetSelectedIndex();

            return selectedIndexs;
        }


        public static void SetListViewSelectedIndexs(SignalAmpSegmentUnitEx[] segmentUnits, int[] selectedIndexs)
        {
            for (int i = 0; i < segmentUnits.Length; i++)
            {
            }
        }


        /*******************************
        * d_sa_info related function
        ******************************/
        /// <summary>
        /// d_sa_info에 SA 레코드를 추가합니다.
        /// </summary>
        /// <param name="sa_type"></param>
        /// <param name="vrf_index"></param>
        /// <param name="sa_segment">0:맨 마지막에 추가되는 레코드, > 0:해당 구간에 추가되는 레코드</param>
        /// <returns></returns>
        public static DataRow AddSaInfo(int sa_type, int vrf_index, int sa_segment = 0)
        {
            int iCtrId = 0;
            string sCtrName_F = "";
            string sCtrName_G = "";
            string sCtrName_X = "";
            string sSA_Uname = "";
            int iSaSegment = sa_segment;
            int iSaDivide = 0;

            // get sa model info
            string sFilter;
            if (sa_segment == 0)
            {
                sSA_Uname = getSA_UName(sa_type, vrf_index);
                iSaSegment = getLastSaSegment(vrf_index);
                iSaSegment++;
            }
            else
            {
                sSA_Uname = getSA_UName(sa_type, vrf_index, sa_segment);
                iSaDivide = getLastSaDivide(vrf_index, sa_segment);
                iSaDivide++;
            }
            // The SA model is looked up in `M_SA_Info` by the current series, the target segment
            // number and the SA type; for a divide the lookup uses the parent segment's number.
            DataView dvSaModel = new DataView(Utils._dstM_SA_Info.Tables[0]);
            sFilter = string.Format("Series = '{0}' AND SA_Segment = {1} AND SA_Type = {2}", Utils._Series, iSaSegment, sa_type);
            dvSaModel.RowFilter = sFilter;

            DataRow drNewSaInfo = Utils._dtbl_D_SA_Info.NewRow();

            // When no model matches, the returned row was never added to `D_SA_Info`; its
            // `RowState` is `Detached` and its fields are unset, which is how a caller can tell
            // the add failed.
            if (dvSaModel.Count > 0)
            {
                iCtrId = int.Parse(dvSaModel[0]["CntrllrID"].ToString());
            }
            else
                return drNewSaInfo;

            sCtrName_F = dvSaModel[0]["CtrName_F"].ToString();
            sCtrName_G = dvSaModel[0]["CtrName_G"].ToString();
            sCtrName_X = dvSaModel[0]["CtrName_X"].ToString();

            // d_sa_info에 row 추가
            drNewSaInfo["VRF_Index"] = vrf_index;
            drNewSaInfo["Series"] = Utils._Series;
            drNewSaInfo["SA_Segment"] = iSaSegment;
            drNewSaInfo["SA_Divide"] = iSaDivide;
            drNewSaInfo["SA_Type"] = sa_type;
            drNewSaInfo["CntrllrID"] = iCtrId;
            drNewSaInfo["CntrllrNos"] = 0;
            drNewSaInfo["CtrName_F"] = sCtrName_F;
            drNewSaInfo["CtrName_G"] = sCtrName_G;
            drNewSaInfo["CtrName_X"] = sCtrName_X;
            drNewSaInfo["SA_Uname"] = sSA_Uname;
            drNewSaInfo["SA_Comment"] = "";
            // A new SA has no nodes yet, so it starts as `NodeNull`, which `GetSignalAmpIcon`
            // shows with the Alarm image until `UpdateStatus` runs.
            drNewSaInfo["SA_Status"] = (int)SA_STATUS.NodeNull;

            // The row is added to the shared table before it is returned, so the caller receives
            // the live row.
            Utils._dtbl_D_SA_Info.Rows.Add(drNewSaInfo);

            return drNewSaInfo;
        }   // end of AddSaModel


        /// <summary>
        /// Builds the display name of a new SA from the configured prefixes and the next free
        /// number. Type 3 uses the SF prefix and every other type uses the SA prefix. With a prefix
        /// of SA, a new segment after "SA3" becomes "SA4", and a new divide of "SA2" after
        /// "SA2-SA1" becomes "SA2-SA2".
        /// </summary>
        private static string getSA_UName(int sa_type, int vrf_index, int sa_segment = 0)
        {
            string uname = string.Empty;

            // SA가 하나도 없고, 구간설정이면
            if (sa_type == 1 && Utils._dtbl_D_SA_Info.Rows.Count == 0)
                return uname;

            string strSA = "";
            string strSF = "";
            getSA_UserPrifix(out strSA, out strSF);

            string prefix = sa_type != 3 ? strSA : strSF;
            if (sa_segment == 0)
            {
                // check last sa_uname
                int name_no = getLastSaNumber(vrf_index);
                name_no = name_no + 1;
                uname = string.Format("{0}{1}", prefix, name_no);
            }
            else
            {
                int parent_no = getSaNumber(vrf_index, sa_segment);
                int name_no = getLastSaNumber(vrf_index, sa_segment);
                name_no = name_no + 1;
                // The part after the dash always uses the SA prefix, even for type 3, and
                // `getLastSaNumber` reads that part by skipping two characters.
                uname = string.Format("{0}{1}-{2}{3}", prefix, parent_no, strSA, name_no);
            }

            return uname;            

        }   // end of getSA_UName


        /// <summary>
        /// Reads the SA and SF name prefixes from the preference rows with `Dev_Index` 12 and 13.
        /// Both stay empty when no such row exists, and a later matching row overrides an earlier
        /// one.
        /// </summary>
        private static void getSA_UserPrifix(out string ps_SA_Prifix, out string ps_SF_Prifix)
        {
            ps_SA_Prifix = "";
            ps_SF_Prifix = "";
            foreach (DataRow dr in Utils._dstM_Preference.Tables[0].Rows)
            {
                if (int.Parse(dr["Dev_Index"].ToString()) == 12)
                    ps_SA_Prifix = dr["Dev_Prefix"].ToString();
                else if (int.Parse(dr["Dev_Index"].ToString()) == 13)
                    ps_SF_Prifix = dr["Dev_Prefix"].ToString();
            }
        }   // end of getSA_UserPrifix


        /// <summary>
        /// Returns the number in the segment's own SA name by skipping its first two characters, so
        /// "SA12" gives 12. An empty name gives 0, and a name that is not numeric after two
        /// characters makes `int.Parse` throw.
        /// </summary>
        private static int getSaNumber(int vrf_index, int sa_segment)
        {
            int number = 0;

            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = 0", vrf_index, sa_segment);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drSaInfos.Length != 0)
            {
                string uname = drSaInfos[0]["SA_Uname"].ToString();
                if (!string.IsNullOrEmpty(uname))
                    number = int.Parse(uname.Substring(2));
            }

            return number;
        }


        /// <summary>
        /// Returns the number in the last SA name at the chosen level, or 0 when no row or name
        /// exists. Segment names are parsed after two characters; divide names split on the dash,
        /// so "SA2-SA3" gives 3, and a name without exactly one dash gives 0.
        /// </summary>
        private static int getLastSaNumber(int vrf_index, int sa_segment = 0)
        {
            int number = 0;

            string sFilter;
            if (sa_segment == 0)
                sFilter = string.Format("VRF_Index = {0} AND SA_Divide = 0", vrf_index);
            else
                sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide > 0", vrf_index, sa_segment);
            string sSort = "SA_Divide Asc";
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter, sSort);
            if (drSaInfos.Length != 0)
            {
                // The last row in the `SA_Divide` sort is used as the latest name; among segment
                // rows, which all have divide 0, that is the last one the sort returns.
                string uname = drSaInfos[drSaInfos.Length - 1]["SA_Uname"].ToString();
                if (!string.IsNullOrEmpty(uname))
                {
                    if (sa_segment == 0)
                        number = int.Parse(uname.Substring(2));
                    else
                    {
                        string[] strs = uname.Split('-');
                        if (strs.Length == 2)
                            number = int.Parse(strs[1].Substring(2));
                    }
                }
            }
                
            return number;
        }


        /// <summary>
        /// Returns the highest segment number among the current series' segment rows for the VRF,
        /// or 0 when there are none, so the first appended segment becomes 1.
        /// </summary>
        private static int getLastSaSegment(int vrf_index)
        {
            int lastSegment = 0;
            DataView dvSaInfo = new DataView(Utils._dtbl_D_SA_Info);

            string strExpr = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Divide = 0", vrf_index, Utils._Series);
            string strSort = "SA_Segment";
            dvSaInfo.RowFilter = strExpr;
            dvSaInfo.Sort = strSort;

            if (dvSaInfo.Count > 0)
            {
                lastSegment = int.Parse(dvSaInfo[dvSaInfo.Count - 1]["SA_Segment"].ToString());
            }

            return lastSegment;
        }


        /// <summary>
        /// Returns the highest divide number in the segment for the current series, including the
        /// segment's own row, so a segment without divides gives 0 and its first divide becomes 1.
        /// </summary>
        private static int getLastSaDivide(int vrf_index, int sa_segment)
        {
            int lastDivide = 0;
            DataView dvSaInfo = new DataView(Utils._dtbl_D_SA_Info);

            string strExpr = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Segment = {2}", vrf_index, Utils._Series, sa_segment);
            string strSort = "SA_Divide";
            dvSaInfo.RowFilter = strExpr;
            dvSaInfo.Sort = strSort;

            if (dvSaInfo.Count > 0)
            {
                lastDivide = int.Parse(dvSaInfo[dvSaInfo.Count - 1]["SA_Divide"].ToString());
            }

            return lastDivide;
        }


        /// <summary>
        /// d_sa_info 테이블에서 레코드를 삭제합니다.
        /// </summary>
        /// <param name="vrf_index"></param>
        /// <param name="sa_segment">0 : 모든 레코드 삭제, >0 : 해당 구간에부터 맨 마지막까지의 레코드를 삭제</param>
        public static void DelSaInfo(int vrf_index, int sa_segment)
        {
            // get d_sa_info
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment >= {1}", vrf_index, sa_segment);
            string sSort = "SA_Divide Asc";
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter, sSort);
            foreach (DataRow drSaInfo in drSaInfos)
            {
                int iSaSegment = int.Parse(drSaInfo["SA_Segment"].ToString());
                if (iSaSegment == sa_segment)
                    Utils._dtbl_D_SA_Info.Rows.Remove(drSaInfo);
                else if (iSaSegment > sa_segment)
                    drSaInfo["SA_Segment"] = iSaSegment - 1;
            }
        }   // end of DelSaInfo


        /// <summary>
        /// d_sa_info 테이블에서 다지분기 레코드를 삭제합니다.
        /// </summary>
        /// <param name="vrf_index"></param>
        /// <param name="sa_segment">> 0:시그널앰프, 다지분기 해당 레코드</param>
        /// <param name="sa_divide">> 0:다지분기</param>
        public static void DelSaInfo(int vrf_index, int sa_segment, int sa_divide)
        {
            // get d_sa_info
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide >= {2}", vrf_index, sa_segment, sa_divide);
            string sSort = "SA_Divide Asc";
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter, sSort);
            foreach (DataRow drSaInfo in drSaInfos)
            {
                int iSaDivide = int.Parse(drSaInfo["SA_Divide"].ToString());
                if (iSaDivide == sa_divide)
                    Utils._dtbl_D_SA_Info.Rows.Remove(drSaInfo);
                else if (iSaDivide > sa_divide)
                    drSaInfo["SA_Divide"] = iSaDivide - 1;
            }
        }   // end of DelSaInfo


        /// <summary>
        /// Returns the `SA_Type` of the VRF's first `D_SA_Info` row, or 0 when it has none.
        /// `getNodeStatus` calls this for every node to decide whether the extra checks apply.
        /// </summary>
        public static int GetSaType(int vrf_index)
        {
            int sa_type = 0;

            // get d_sa_info
            DataView dvSaInfos = new DataView(Utils._dtbl_D_SA_Info);
            string strExpr = string.Format("VRF_Index = {0}", vrf_index);
            dvSaInfos.RowFilter = strExpr;
            if (dvSaInfos.Count > 0)
                sa_type = int.Parse(dvSaInfos[0]["SA_Type"].ToString());

            return sa_type;
        }


        /// <summary>
        /// Counts `D_SA_Info` rows for the whole VRF when `sa_segment` is 0, otherwise for one
        /// segment including its divides.
        /// </summary>
        public static int GetSaInfoCount(int vrf_index, int sa_segment = 0)
        {
            string strFilter;
            if (sa_segment == 0)
                strFilter = string.Format("VRF_Index = {0}", vrf_index);
            else
                strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, sa_segment);
            return Utils._dtbl_D_SA_Info.Select(strFilter).Length;
        }


        /// <summary>
        /// Returns rows in segment/divide order: all of the VRF's rows when the segment is 0, the
        /// segment with its divides when the divide is 0, otherwise the single divide row.
        /// </summary>
        public static DataRow[] GetSaInfoSegment(int vrf_index, int sa_segment = 0, int sa_divide = 0)
        {
            string strFilter;
            if (sa_segment == 0)
                strFilter = string.Format("VRF_Index = {0}", vrf_index);
            else if (sa_divide == 0)
                strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, sa_segment);
            else
                strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            string strSort = "SA_Segment, SA_Divide Asc";

            return Utils._dtbl_D_SA_Info.Select(strFilter, strSort);
        }


        /// <summary>
        /// Returns the segment of the SA with this exact name in the current series, or 0 when none
        /// matches; names are compared in code rather than in the filter.
        /// </summary>
        public static int GetSaSegment(string sa_uname, int vrf_index)
        {

            int sa_segment = 0;

            // get sa_info
            string strSA_info = string.Format("VRF_Index = {0} AND Series = '{1}'", vrf_index, Utils._Series);
            DataRow[] drSa_infos = Utils._dtbl_D_SA_Info.Select(strSA_info);
            foreach (DataRow drSa_info in drSa_infos)
            {
                if (drSa_info["SA_UName"].ToString() == sa_uname)
                {
                    sa_segment = int.Parse(drSa_info["SA_Segment"].ToString());
                    break;
                }
            }

            return sa_segment;
        }


        /// <summary>
        /// Returns the divide of the named SA within the segment, or 0 when none matches, which is
        /// the same value a segment's own row has.
        /// </summary>
        public static int GetSaDivide(string sa_uname, int vrf_index, int sa_segment)
        {

            int sa_divide = 0;

            // get sa_info
            string strSA_info = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Segment = {2}"
                , vrf_index, Utils._Series, sa_segment);
            DataRow[] drSa_infos = Utils._dtbl_D_SA_Info.Select(strSA_info);
            foreach (DataRow drSa_info in drSa_infos)
            {
                if (drSa_info["SA_UName"].ToString() == sa_uname)
                {
                    sa_divide = int.Parse(drSa_info["SA_Divide"].ToString());
                    break;
                }
            }

            return sa_divide;
        }


        /// <summary>
        /// d_sa_info의 해당 구간의 SA_Status를 반환합니다.
        /// </summary>
        /// <param name="vrf_index"></param>
        /// <param name="sa_segment"></param>
        /// <param name="sa_divide"></param>
        /// <returns></returns>
        public static int GetSaStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            int sa_status = (int)SA_STATUS.Normal;

            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}",
                vrf_index, sa_segment, sa_divide);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drSaInfos.Length != 0)
                sa_status = int.Parse(drSaInfos[0]["SA_Status"].ToString());

            return sa_status;
        }


        /// <summary>
        /// d_sa_info의 해당 VRF별 SA_Status를 반환합니다.
        /// </summary>
        /// <param name="vrf_index"></param>
        /// <returns></returns>
        public static int GetVrfStatus(int vrf_index)
        {
            int sa_status = (int)SA_STATUS.Normal;

            // get d_sa_info
            string sFilter1 = string.Format("VRF_Index = {0}", vrf_index);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter1);
            foreach (DataRow drSaInfo in drSaInfos)
            {
                int iStatus = int.Parse(drSaInfo["SA_Status"].ToString());
                if (iStatus != (int)SA_STATUS.Normal)
                {
                    sa_status = iStatus;
                    if (iStatus == (int)SA_STATUS.Error)
                        break;
                }
            }
            if (sa_status != (int)SA_STATUS.Error)
            {
                // 미등록 실내기 상태 체크
                string sFilter2 = string.Format("VRF_Index = {0} AND SA_Segment = 0 AND Unit_Count > 0", vrf_index);
                if (Utils._dtbl_D_SA_Node.Select(sFilter2).Length != 0)
                    sa_status = (int)SA_STATUS.Error;
            }

            return sa_status;
        }


        /// <summary>
        /// Truncates to the first 20 characters; shorter text is returned unchanged, and a null
        /// argument throws on the `Length` check.
        /// </summary>
        public static string CutSaCommentMaxLength(string sa_comment)
        {
            string cutString = sa_comment;

            if (sa_comment.Length > 20)
                cutString = sa_comment.Substring(0, 20);

            return cutString;
        }


        /// <summary>
        /// Stores the comment on the first row with that SA name in the VRF; an unknown name
        /// changes nothing.
        /// </summary>
        public static void UpdateSaInfoComment(int vrf_index, string sa_uname, string sa_comment)
        {
            string sFilter = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter);
            if (drSaInfos.Length != 0)
                drSaInfos[0]["SA_Comment"] = sa_comment;
        }


        /*******************************
        * d_sa_node related function
        ******************************/

        /// <summary>
        /// SA의 상태, 메세지 및 각각의 구간별 SA상태와 오류메세지를 반환한다.
        /// </summary>
        /// <param name="vrf_index"></param>
        /// <param name="segmentMsgID"></param>
        /// <returns></returns>
        public static SignalAmpMsgID UpdateStatus(int vrf_index, ref SignalAmpMsgID[] segmentMsgID)
        {
            SignalAmpMsgID msgID = SignalAmpMsgID.Normal;

            // 미등록 실내기 상태 체크
            if (getUnregistUnitCount(vrf_index) > 0)
                msgID = SignalAmpMsgID.SegmentUnregistUnit;

            // 모든 구간의 상태 체크
            DataRow[] drSaSegments = GetSaInfoSegment(vrf_index);
            // Rows come in segment/divide order, so each segment's own row is handled before its
            // divides. Every `SA_Segment` value must lie between 1 and the length of
            // `segmentMsgID`.
            foreach(DataRow drSaSegment in drSaSegments)
            {
                int iSegment = int.Parse(drSaSegment["SA_Segment"].ToString());
                int iDivide = int.Parse(drSaSegment["SA_Divide"].ToString());
                // Reruns the node checks, then recomputes each segment's SA_Status from the
                // Node_Status values.
                SignalAmpMsgID nodeMsgID = updateNodeStatus(vrf_index, iSegment, iDivide);
                // The SA status is rebuilt from the `Node_Status` values written one step earlier,
                // so these two calls must stay in this order.
                updateSegmentStatus(vrf_index, iSegment, iDivide);
                if (msgID < nodeMsgID)
                    msgID = nodeMsgID;
                // A segment's own row overwrites the stored message, which resets it on each
                // refresh; its divides can only raise it. For example, a divide reporting 15 after
                // a Normal segment row leaves 15 for that segment.
                if (iDivide == 0 || segmentMsgID[iSegment - 1] < nodeMsgID)
                    segmentMsgID[iSegment - 1] = nodeMsgID;
            }

            return msgID;
        }


        /// <summary>
        /// Writes a fresh `Node_Status` to every node of the segment/divide in `Node_Index` order
        /// and returns the highest message found among non-Normal nodes.
        /// </summary>
        private static SignalAmpMsgID updateNodeStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            SignalAmpMsgID msgID = SignalAmpMsgID.Normal;

            // get d_sa_node
            string sFilter1 = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            string sSort = "Node_Index";

            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter1, sSort);
            foreach (DataRow drSaNode in drSaNodes)
            {
                int iNodeIndex = int.Parse(drSaNode["Node_Index"].ToString());
                string sNodeKind = drSaNode["Node_Kind"].ToString();
                int iOutdrIndex = int.Parse(drSaNode["Outdr_Index"].ToString());

                SignalAmpMsgID nodeMsgID;
                int iNodeStatus = getNodeStatus(vrf_index, sa_segment, sa_divide, iNodeIndex, iOutdrIndex, sNodeKind, out nodeMsgID);
                drSaNode["Node_Status"] = iNodeStatus;
                if (iNodeStatus != (int)SA_STATUS.Normal)
                {
                    // msg update
                    if (msgID < nodeMsgID)
                        msgID = nodeMsgID;
                }
            }

            return msgID;
        }   // end of updateNodeStatus


        /// <summary>
        /// Runs the node checks in order; once one marks the node as Error, the later checks are
        /// skipped. Check 1 applies to every SA type; checks 2 to 5 apply only when the VRF's SA
        /// type is not 1.
        /// </summary>
        private static int getNodeStatus(int vrf_index, int sa_segment, int sa_divide, int node_index, int outdr_index, string node_kind, out SignalAmpMsgID msgID)
        {
            int iNodeStatus = (int)SA_STATUS.Normal;
            msgID = SignalAmpMsgID.Normal;

            // 1. segment, divide max count check
            if (getSegmentUnitCount(vrf_index, sa_segment, sa_divide, node_index) > 64)
            {
                iNodeStatus = (int)SA_STATUS.Error;
                msgID = SignalAmpMsgID.SegmentUnitOver;
            }

            if (GetSaType(vrf_index) != 1)
            {
                // 2. segment, divide indoor full 체크
                if (iNodeStatus == (int)SA_STATUS.Error && getSegmentOtherUnitCount(vrf_index, sa_segment, sa_divide, outdr_index) == 0)
                {
                    msgID = SignalAmpMsgID.SegmentIndoorOver;
                }

                // 3. check unregist unit
                if (iNodeStatus == (int)SA_STATUS.Normal)
                {
                    // 실외기, 실내기 또는 RB 객체인 경우
                    if (node_kind == "Outdoor" || node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // A unit or RB node whose outdoor system also has units in any other
                        // segment, including segment 0, fails when the segment/divide as a whole
                        // holds more than 64 units.
                        if (getSegmentUnsetUnitCount(vrf_index, sa_segment, outdr_index) > 0 && getSegmentUnitCount(vrf_index, sa_segment, sa_divide) > 64)
                        {
                            iNodeStatus = (int)SA_STATUS.Error;
                            msgID = SignalAmpMsgID.SegmentNotFreeSpace;
                        }
                    }
                }

                // 4. unregist outdoor
                if (iNodeStatus == (int)SA_STATUS.Normal)
                {
                    // 실내기 또는 RB 객체인 경우
                    if (node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // An indoor or RB node fails when its own outdoor unit is not placed in
                        // the same segment.
                        if (getSegmentOutdoorRegistered(vrf_index, sa_segment, outdr_index) == 0)
                        {
                            iNodeStatus = (int)SA_STATUS.Error;
                            msgID = SignalAmpMsgID.SegmentUnregistOutdoor;
                        }
                    }
                }

                // 5. only one refrigerant
                if (iNodeStatus == (int)SA_STATUS.Normal)
                {
                    // 한냉지구간의 실내기인 경우
                    if (node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // Inside a divide, an indoor or RB node fails when an Indoor, R1 or R4
                        // node of a different outdoor index sits before it; only the later node is
                        // marked.
                        if (sa_divide > 0 && getSegmentOtherIndoorRegistered(vrf_index, sa_segment, sa_divide, node_index, outdr_index) == 1)
                        {
                            iNodeStatus = (int)SA_STATUS.Error;
                            msgID = SignalAmpMsgID.SegmentOnlyOneRefrigerant;
                        }
                    }
                }
            }

            return iNodeStatus;
        }   // end of getNodeStatus


        /// <summary>
        /// With `node_index` -1 every node of the segment/divide is counted; otherwise only nodes
        /// up to and including that `Node_Index`.
        /// </summary>
        private static int getSegmentUnitCount(int vrf_index, int sa_segment, int sa_divide, int node_index = -1)
        {
            DataView dvSaNodes = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr;
            if (node_index != -1)
                strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Index <= {3}",
                    vrf_index, sa_segment, sa_divide, node_index);
            else
                strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}",
                    vrf_index, sa_segment, sa_divide);
            dvSaNodes.RowFilter = strExpr;

            return getUnitCount(dvSaNodes);
        }   // end of _getSegmentUnitCount


        /// <summary>
        /// Returns the number of node rows, not units, in the segment/divide whose outdoor index
        /// differs from the given one.
        /// </summary>
        private static int getSegmentOtherUnitCount(int vrf_index, int sa_segment, int sa_divide, int outdr_index)
        {
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Outdr_Index <> {3}",
                vrf_index, sa_segment, sa_divide, outdr_index);
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(strExpr);

            return drSaNodes.Length;
        }   // end of _getSegmentOtherUnitCount


        /// <summary>
        /// Counts the units of this outdoor system placed in any segment other than the given one,
        /// including unregistered units in segment 0, across all divides.
        /// </summary>
        private static int getSegmentUnsetUnitCount(int vrf_index, int sa_segment, int outdr_index)
        {
            DataView dvSaNodes = new DataView(Utils._dtbl_D_SA_Node);
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment <> {1} AND Outdr_Index = {2}",
                vrf_index, sa_segment, outdr_index);
            dvSaNodes.RowFilter = strExpr;

            return getUnitCount(dvSaNodes);
        }   // end of _getSegmentUnsetUnitCount


        /// <summary>
        /// Outdoor and Indoor nodes count as one unit each, and every other node adds its
        /// `Unit_Count`. An Indoor node whose connection has an RB info row with `RBInfo` other
        /// than 1 is skipped, and each Indoor node needs a matching indoor record, because
        /// `drIndrs[0]` is read unchecked.
        /// </summary>
        private static int getUnitCount(DataView dvSaNode)
        {
            int unitCount = 0;

            for (int i = 0; i < dvSaNode.Count; i++)
            {
                string sNodeKind = dvSaNode[i]["Node_Kind"].ToString();
                if (sNodeKind == "Indoor")
                {
                    DataRowView drvSaNode = dvSaNode[i];

                    // check displayable indoor
                    DataRow[] drIndrs = Utils._dstIndoor.Tables[0]
                        .Select(string.Format("Series = '{0}' AND Outdr_Index='{1}' AND CnectOrder='{2}'"
                        , drvSaNode["Series"].ToString(), drvSaNode["OutDR_Index"].ToString(), drvSaNode["CnectOrder"].ToString()));
                    // check RBInfo
                    DataView dvRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                    dvRBInfo.RowFilter = string.Format("OutDR_Index = {0} AND Series = '{1}' AND CnectOrder = {2}",
                        drvSaNode["OutDR_Index"].ToString(), drvSaNode["Series"].ToString(), drIndrs[0]["CnectOrder"].ToString());
                    if (dvRBInfo.Count > 0 && int.Parse(dvRBInfo[0]["RBInfo"].ToString()) != 1)
                        continue;
                }
                if (sNodeKind == "Outdoor" || sNodeKind == "Indoor")
                    unitCount++;
                else
                    unitCount += int.Parse(dvSaNode[i]["Unit_Count"].ToString());
            }

            return unitCount;
        }   // end of _getUnitCount


        /// <summary>
        /// Returns 1 when the outdoor unit with this index is placed in the segment, in any divide,
        /// otherwise 0.
        /// </summary>
        private static int getSegmentOutdoorRegistered(int vrf_index, int sa_segment, int outdr_index)
        {
            int regist = 0;
            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND Outdr_Index = {2} AND Node_Kind = 'Outdoor'",
                vrf_index, sa_segment, outdr_index);
            if (Utils._dtbl_D_SA_Node.Select(strExpr).Length != 0)
                regist = 1;

            return regist;
        }   // end of _getSegmentOutdoorRegistered


        /// <summary>
        /// Returns 1 when an earlier node (lower `Node_Index`) of another outdoor index in the same
        /// divide is an Indoor, R1 or R4 node; R8 and R12 nodes do not count here.
        /// </summary>
        private static int getSegmentOtherIndoorRegistered(int vrf_index, int sa_segment, int sa_divide, int node_index, int outdr_index)
        {
            int registered = 0;

            string strExpr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Outdr_Index <> {3} AND (Node_Kind = 'Indoor' OR Node_Kind = 'R1' OR Node_Kind = 'R4') AND Node_Index < {4}",
                vrf_index, sa_segment, sa_divide, outdr_index, node_index);
            if (Utils._dtbl_D_SA_Node.Select(strExpr).Length != 0)
                registered = 1;

            return registered;
        }   // end of _getSegmentOtherIndoorRegistered


        /// <summary>
        /// Sets `SA_Status` to `NodeNull` when the segment/divide has no nodes, to Error when any
        /// node is not Normal, and to Normal otherwise. Only the first matching `D_SA_Info` row is
        /// updated.
        /// </summary>
        private static void updateSegmentStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            int  sa_status;

            string sFilter1 = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter1);
            if (drSaNodes.Length != 0)
            {
                sa_status = (int)SA_STATUS.Normal;
                foreach(DataRow drSaNode in drSaNodes)
                {
                    if(int.Parse(drSaNode["Node_Status"].ToString())!=(int)SA_STATUS.Normal)
                    {
                        sa_status = (int)SA_STATUS.Error;
                        break;
                    }
                }
            }
            else
            {
                sa_status = (int)SA_STATUS.NodeNull;
            }



            // update d_sa_info
            string sFilter2 = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(sFilter2);
            if (drSaInfos.Length != 0)
                drSaInfos[0]["SA_Status"] = sa_status;
        }   // end of _updateSegmentStatus


        /// <summary>
        /// Counts unregistered nodes (segment 0) that carry units. Indoor rows created by
        /// `insert_D_SA_Node` have `Unit_Count` 0, so they are not counted here.
        /// </summary>
        private static int getUnregistUnitCount(int vrf_index)
        {
            // get d_sa_node's node
            string sFilter = string.Format("VRF_Index = {0} AND SA_Segment = 0 AND Unit_Count > 0", vrf_index);
            DataRow[] drSaNodes = Utils._dtbl_D_SA_Node.Select(sFilter);

            return drSaNodes.Length;
        }   // end of _getUnregistUnitCount


        /*******************************
        * message related function
        ******************************/

        public static string GetMessageString(SignalAmpMsgID msgID, params object[] values)
        {
            string strMessage = string.Empty;
            switch (msgID)
            {
                case SignalAmpMsgID.NotAddSA:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 5);
                    strMessage = string.Format(strMessage, values);
                    break;
                case SignalAmpMsgID.NotDeleteSA:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 6);
                    break;
                case SignalAmpMsgID.SegmentUnitOver:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 7);
                    strMessage = string.Format(strMessage, 64);
                    break;
                case SignalAmpMsgID.SegmentNotFreeSpace:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 8);
                    strMessage = string.Format(strMessage, 64);
                    break;
                case SignalAmpMsgID.SegmentUnregistOutdoor:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 9);
                    break;
                case SignalAmpMsgID.SegmentOnlyOneRefrigerant:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 10);
                    break;
                case SignalAmpMsgID.SegmentUnregistUnit:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 11);
                    break;
                case SignalAmpMsgID.SegmentIndoorOver:
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 14);
                    break;
                case SignalAmpMsgID.SignalAmpError:
                    // `SignalAmpError` joins two language entries on separate lines.
                    strMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 12) + Environment.NewLine
                        + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 13);
                    break;
            }

            return strMessage;
        }


        /// <summary>
        /// Returns the tree index after which dropped nodes should go, or -1 for a null drop node.
        /// In serial mode the walk moves forward to the last node of the drop node's outdoor run,
        /// and gives -1 when that run reaches the end of the list. For example, a run at indices 1
        /// to 3 followed by a different index at 4 gives 3.
        /// </summary>
        public static int get_InsertIndex(bool bSerial, TreeNode treeNodeDrop)
        {
            int iReturnIndex = -1;
            if (treeNodeDrop == null)
                return iReturnIndex;
            TreeNode nodeRef = treeNodeDrop;
            DataRowView rvCur = null;
            DataRowView rvNext = null;

            if (bSerial)
            {
                iReturnIndex = nodeRef.Index;
                while (true)
                {
                    rvCur = (DataRowView)nodeRef.Tag;
                    if (nodeRef.NextNode == null)
                    {
                        iReturnIndex = -1;
                        break;
                    }

                    rvNext = (DataRowView)nodeRef.NextNode.Tag;
                    if (Convert.ToInt32(rvCur["Outdr_Index"]) != Convert.ToInt32(rvNext["Outdr_Index"]))
                    {
                        iReturnIndex = nodeRef.Index;
                        break;
                    }

                    nodeRef = nodeRef.NextNode;
                }

            }
            else
            {
                // In non-serial mode a child drop target is replaced by its top-level parent, so
                // the index is always a top-level position.
                nodeRef = treeNodeDrop.Level == 0 ? treeNodeDrop : treeNodeDrop.Parent;
                iReturnIndex = nodeRef.Index;
            }

            return iReturnIndex;
        }   // end of get_InsertIndex


        /// <summary>
        /// Same walk as `get_InsertIndex`, but returns the node itself. It is null for a null drop
        /// node, or when the serial run reaches the end of the list.
        /// </summary>
        public static TreeNode get_InsertTreeNode(bool bSerial, TreeNode treeNodeDrop)
        {
            TreeNode insertNode = null;
            if (treeNodeDrop == null)
                return insertNode;
            TreeNode nodeRef = treeNodeDrop;
            DataRowView rvCur = null;
            DataRowView rvNext = null;

            if (bSerial)
            {
                while (true)
                {
                    rvCur = (DataRowView)nodeRef.Tag;
                    if (nodeRef.NextNode == null)
                    {
                        break;
                    }

                    rvNext = (DataRowView)nodeRef.NextNode.Tag;
                    if (Convert.ToInt32(rvCur["Outdr_Index"]) != Convert.ToInt32(rvNext["Outdr_Index"]))
                    {
                        insertNode = nodeRef;
                        break;
                    }


                    nodeRef = nodeRef.NextNode;
                }

            }
            else
            {
                nodeRef = treeNodeDrop.Level == 0 ? treeNodeDrop : treeNodeDrop.Parent;
                insertNode = nodeRef;
            }

            return insertNode;
        }   // end of get_InsertTreeNode


        /// <summary>
        /// Replaces the nodes of one segment/divide with the contents of its tree. The tree's `Tag`
        /// must be "segment-divide" text with two integers. The work is done on a copy, which
        /// replaces `Utils._dtbl_D_SA_Node` only at the end.
        /// </summary>
        public static void update_D_SA_Node(MultiSelectTreeviewSeg treeViewSegment, int iVRF_Index, DataView dView_D_ConnectRBInfo, DataView dView_D_Indoor)
        {
            string[] seg = treeViewSegment.Tag.ToString().Split('-');
            DataTable dTbl_D_SA_Node = Utils._dtbl_D_SA_Node.Copy();

            // deleted current node by vrf, sa_segment
            DataRow[] drCSaNodes = dTbl_D_SA_Node.Select(string.Format("VRF_Index={0} AND SA_Segment={1} AND SA_Divide={2}", iVRF_Index, Convert.ToInt32(seg[0]), Convert.ToInt32(seg[1])));
            // Rows are deleted backwards, and `AcceptChanges` then removes them physically, so the
            // new rows cannot collide with leftovers still marked `Deleted`.
            for (int i = drCSaNodes.Length - 1; i >= 0; i--)
            {
                if (drCSaNodes[i].RowState != DataRowState.Deleted)
                    drCSaNodes[i].Delete();
            }
            dTbl_D_SA_Node.AcceptChanges();

            // add node
            if (treeViewSegment.Nodes.Count == 0)
            {
                // An empty tree leaves the segment/divide with no nodes at all.
                Utils._dtbl_D_SA_Node = dTbl_D_SA_Node.Copy();
                return;
            }
            // SA_Seqno continues after the highest value left in the VRF. Node_Index restarts at 1
            // inside insert_D_SA_Node.
            DataRow[] drSeqnos = dTbl_D_SA_Node.Select(string.Format("VRF_Index={0}", iVRF_Index), "SA_Seqno DESC");
            // For example, if the VRF's highest `SA_Seqno` is 17, the new rows start at 18; with
            // no rows they start at 1.
            int iSA_Seqno = drSeqnos.Length > 0 ? Convert.ToInt32(drSeqnos[0]["SA_Seqno"]) + 1 : 1;
            insert_D_SA_Node(dTbl_D_SA_Node, iVRF_Index, iSA_Seqno, Convert.ToInt32(seg[0]), Convert.ToInt32(seg[1]), treeViewSegment, dView_D_ConnectRBInfo, dView_D_Indoor);

            dTbl_D_SA_Node.AcceptChanges();
            // The shared table is replaced by a new object, so `DataView`s created earlier over
            // the old table, such as those from `getSaNode`, no longer see changes.
            Utils._dtbl_D_SA_Node = dTbl_D_SA_Node.Copy();

        }   // end of update_D_SA_Node


        /// <summary>
        /// Adds one row per top-level tree node, taken from its `Tag` row, and expands connectors
        /// into Indoor rows found through the RB info and indoor views. `SA_Seqno` and `Node_Index`
        /// (from 1) increase with every row added, and the total number of rows added is returned.
        /// The two views passed in keep the last filters set here.
        /// </summary>
        public static int insert_D_SA_Node(DataTable dTbl_D_SA_Node, int iVRF_Index, int iSA_Seqno, int iSA_Segment, int iSA_Divide, MultiSelectTreeviewSeg treeViewSegment, DataView dView_D_ConnectRBInfo, DataView dView_D_Indoor)
        {
            if (treeViewSegment.Nodes.Count == 0)
                return 0;
            string segment = treeViewSegment.Tag.ToString();      // odd number : segment, even number : divide

            DataRow drNew = null;
            int cntrllr_id = 0;
            int outdr_index = 0;
            int outdr_type = 0;
            int iSanodeIndex = 1;
            int iSanodeCount = 0;
            for(int i=0;i < treeViewSegment.GetNodeCount(false);i++)
            {
                TreeNode n = treeViewSegment.Nodes[i];
                DataRowView drvCur = (DataRowView)n.Tag;
                string parent_Node_Uname = drvCur["Parent_Node_Uname"].ToString();
                cntrllr_id = Convert.ToInt32(drvCur["CntrllrID"]);
                outdr_index = Convert.ToInt32(drvCur["Outdr_Index"]);
                outdr_type = Convert.ToInt32(drvCur["Outdr_Type"]);

                // vrf_index, sa_seqno, sa_segment, sa_divide, series, cntrllrid,
                // outdr_index, outdr_type, cnectorder, node_index, node_kind, node_uname, parent_node_uname,
                // node_name_f, node_name_g, node_name_x, unit_count, node_status
                drNew = dTbl_D_SA_Node.NewRow();
                drNew["VRF_Index"] = drvCur["VRF_Index"];
                drNew["SA_Seqno"] = iSA_Seqno++;
                drNew["SA_Segment"] = iSA_Segment;
                drNew["SA_Divide"] = iSA_Divide;
                drNew["Series"] = drvCur["Series"];
                drNew["CntrllrID"] = drvCur["CntrllrID"];
                // In a segment's own row (divide 0), a type-0 node always gets outdoor index 0. In
                // a divide, it is zeroed only when the outdoor index is also 0.
                if (iSA_Divide == 0)
                {
                    drNew["Outdr_Index"] = outdr_type == 0 ? 0 : drvCur["Outdr_Index"];
                }
                else
                {
                    drNew["Outdr_Index"] = outdr_index == 0 && outdr_type == 0 ? 0 : drvCur["Outdr_Index"];
                }
                drNew["Outdr_Type"] = drvCur["Outdr_Type"];
                drNew["CnectOrder"] = drvCur["CnectOrder"];
                drNew["Node_Index"] = iSanodeIndex++;
                drNew["Node_Kind"] = drvCur["Node_Kind"];
                drNew["Node_Uname"] = drvCur["Node_Uname"];
                drNew["Parent_Node_Uname"] = parent_Node_Uname;
                drNew["Node_Name_F"] = drvCur["Node_Name_F"];
                drNew["Node_Name_G"] = drvCur["Node_Name_G"];
                drNew["Node_Name_X"] = drvCur["Node_Name_X"];
                drNew["Unit_Count"] = drvCur["Unit_Count"];
                drNew["Node_Status"] = drvCur["Node_Status"];
                dTbl_D_SA_Node.Rows.Add(drNew);
                iSanodeCount++;

                if (outdr_type != 0)
                {
                    // A connector whose `Node_Kind` starts with "R" lists its indoor units from
                    // its own `CnectOrder` onward. The first RB info row is always taken, and
                    // later rows are taken only while `RBInfo` is -1. `Node_Kind` must be
                    // non-empty for `Substring` to work.
                    if (drvCur["Node_Kind"].ToString().Substring(0, 1) == "R")
                    {
                        int iRefConnOrder = Convert.ToInt32(drNew["CnectOrder"]);
                        dView_D_ConnectRBInfo.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder>={2}",
                            Utils.StringAdd(drNew["Series"].ToString()), Convert.ToInt32(drNew["Outdr_Index"]), iRefConnOrder);
                        dView_D_ConnectRBInfo.Sort = "CnectOrder";
                        for (int k = 0; k < dView_D_ConnectRBInfo.Count; k++)
                        {
                            int iRBinfo = Convert.ToInt32(dView_D_ConnectRBInfo[k]["RBInfo"]);
                            if (k > 0 && iRBinfo != -1)
                                break;

                            dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                                Utils.StringAdd(drNew["Series"].ToString()), Convert.ToInt32(drNew["Outdr_Index"]),
                                Convert.ToInt32(dView_D_ConnectRBInfo[k]["CnectOrder"]));
                            // Only connection orders that have an indoor record become Indoor
                            // rows, and they get `Unit_Count` 0 and Normal status.
                            if (dView_D_Indoor.Count > 0)
                            {
                                drNew = dTbl_D_SA_Node.NewRow();
                                drNew["VRF_Index"] = drvCur["VRF_Index"];
                                drNew["SA_Seqno"] = iSA_Seqno++;
                                drNew["SA_Segment"] = iSA_Segment;
                                drNew["SA_Divide"] = iSA_Divide;
                                drNew["Series"] = drvCur["Series"];
                                drNew["CntrllrID"] = drvCur["CntrllrID"];
                                drNew["Outdr_Index"] = drvCur["Outdr_Index"];
                                drNew["Outdr_Type"] = drvCur["Outdr_Type"];
                                drNew["CnectOrder"] = dView_D_Indoor[0]["CnectOrder"];
                                drNew["Node_Index"] = iSanodeIndex++;
                                drNew["Node_Kind"] = "Indoor";
                                drNew["Node_Uname"] = dView_D_Indoor[0]["INDR_Uname"];
                                drNew["Parent_Node_Uname"] = parent_Node_Uname;
                                drNew["Node_Name_F"] = dView_D_Indoor[0]["INDR_Name_F"];
                                drNew["Node_Name_G"] = dView_D_Indoor[0]["INDR_Name_G"];
                                drNew["Node_Name_X"] = dView_D_Indoor[0]["INDR_Name_X"];
                                drNew["Unit_Count"] = 0;
                                drNew["Node_Status"] = 0;
                                dTbl_D_SA_Node.Rows.Add(drNew);
                                iSanodeCount++;
                            }
                        }
                    }
                    else
                    {
                        int iRefConnOrder = 1;
                        for (int j = 0; j < n.GetNodeCount(false); j++)
                        {
                            drvCur = (DataRowView)n.Nodes[j].Tag;
                            // In the "0-0" tree, children of type 0 are skipped, as are children
                            // with outdoor index 0.
                            if (segment == "0-0" && Convert.ToInt32(drvCur["Outdr_Type"]) == 0)      // 주배관에 연결된 객체가 실외기 또는 표준형 실내기인 경우 건너뜀
                                continue;
                            if (Convert.ToInt32(drvCur["Outdr_Index"]) == 0)
                                continue;

                            drNew = dTbl_D_SA_Node.NewRow();
                            drNew["VRF_Index"] = drvCur["VRF_Index"];
                            drNew["SA_Seqno"] = iSA_Seqno++;
                            drNew["SA_Segment"] = iSA_Segment;
                            drNew["SA_Divide"] = iSA_Divide;
                            drNew["Series"] = drvCur["Series"];
                            drNew["CntrllrID"] = drvCur["CntrllrID"];
                            drNew["Outdr_Index"] = drvCur["Outdr_Index"];
                            drNew["Outdr_Type"] = drvCur["Outdr_Type"];
                            // A type-0 child has no connection order of its own, so it takes the
                            // last one written: 1 before any row, then the order of the latest row
                            // or indoor unit added.
                            drNew["CnectOrder"] = Convert.ToInt32(drvCur["Outdr_Type"]) == 0 ? iRefConnOrder : drvCur["CnectOrder"];
                            drNew["Node_Index"] = iSanodeIndex++;
                            drNew["Node_Kind"] = drvCur["Node_Kind"];
                            drNew["Node_Uname"] = drvCur["Node_Uname"];
                            drNew["Parent_Node_Uname"] = Convert.ToInt32(drvCur["Outdr_Type"]) == 0 ? string.Empty : drvCur["Parent_Node_Uname"];
                            drNew["Node_Name_F"] = drvCur["Node_Name_F"];
                            drNew["Node_Name_G"] = drvCur["Node_Name_G"];
                            drNew["Node_Name_X"] = drvCur["Node_Name_X"];
                            drNew["Unit_Count"] = drvCur["Unit_Count"];
                            drNew["Node_Status"] = drvCur["Node_Status"];
                            dTbl_D_SA_Node.Rows.Add(drNew);
                            iSanodeCount++;
                            iRefConnOrder = Convert.ToInt32(drNew["CnectOrder"]);

                            if (Convert.ToInt32(drvCur["Outdr_Type"]) != 0)       // 연결된 객체가 연결선,RB구분,RB정보인 경우
                            {
                                dView_D_ConnectRBInfo.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder>={2}",
                                    Utils.StringAdd(drNew["Series"].ToString()), Convert.ToInt32(drNew["Outdr_Index"]), Convert.ToInt32(drNew["CnectOrder"]));
                                if (dView_D_ConnectRBInfo.Count == 0)
                                    continue;

                                for (int k = 0; k < dView_D_ConnectRBInfo.Count; k++)       // 연결된 객체에 실내기가 연결된 경우
                                {
                                    int iCnectOrder = Convert.ToInt32(dView_D_ConnectRBInfo[k]["CnectOrder"]);
                                    int iRBinfo = Convert.ToInt32(dView_D_ConnectRBInfo[k]["RBInfo"]);
                                    // A connection with `RBInfo` 1 adds no indoor rows; after the
                                    // first row, a new connector (0 or above 1) ends the run.
                                    if (iRBinfo == 1 ||
                                        (k > 0 && (iRBinfo == 0 || iRBinfo > 1)))
                                        break;

                                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                                        Utils.StringAdd(drNew["Series"].ToString()), Convert.ToInt32(drNew["Outdr_Index"]), iCnectOrder);

                                    if (dView_D_Indoor.Count != 0)      // 객체가 실내기인 경우
                                    {
                                        drNew = dTbl_D_SA_Node.NewRow();
                                        drNew["VRF_Index"] = drvCur["VRF_Index"];
                                        drNew["SA_Seqno"] = iSA_Seqno++;
                                        drNew["SA_Segment"] = iSA_Segment;
                                        drNew["SA_Divide"] = iSA_Divide;
                                        drNew["Series"] = drvCur["Series"];
                                        drNew["CntrllrID"] = cntrllr_id;
                                        drNew["Outdr_Index"] = outdr_index;
                                        drNew["Outdr_Type"] = outdr_type;
                                        drNew["CnectOrder"] = dView_D_Indoor[0]["CnectOrder"];
                                        drNew["Node_Index"] = iSanodeIndex++;
                                        drNew["Node_Kind"] = "Indoor";
                                        drNew["Node_Uname"] = dView_D_Indoor[0]["INDR_Uname"];
                                        drNew["Parent_Node_Uname"] = parent_Node_Uname;
                                        drNew["Node_Name_F"] = dView_D_Indoor[0]["INDR_Name_F"];
                                        drNew["Node_Name_G"] = dView_D_Indoor[0]["INDR_Name_G"];
                                        drNew["Node_Name_X"] = dView_D_Indoor[0]["INDR_Name_X"];
                                        drNew["Unit_Count"] = 0;
                                        drNew["Node_Status"] = 0;
                                        dTbl_D_SA_Node.Rows.Add(drNew);
                                        iSanodeCount++;
                                        iRefConnOrder = iCnectOrder;
                                    }
                                }
                            }
                        }    // end of for
                    }
                }
            }   // end of for

            return iSanodeCount;
        }   // end of insert_D_SA_Node


        public static void delete_UnregistUnits(MultiSelectTreeviewSeg treeViewDrop, MultiSelectTreeviewSeg treeViewDrag, bool bSubfolder = false)
        {
            if (treeViewDrop.Nodes.Count == 0)
                return;

            // Removes from the drag tree every node whose `Name` matches a top-level node of the
            // drop tree. A match at the drag tree's top level is always removed; otherwise the
            // children of each drag top-level node are searched, but only when `bSubfolder` is set
            // or the drop node's `Outdr_Type` is 0 or less.
            for (int i = 0; i < treeViewDrop.GetNodeCount(false); i++)
            {
                TreeNode nodeDrop = treeViewDrop.Nodes[i];
                DataRowView drv = (DataRowView)nodeDrop.Tag;
                int iDrag = treeViewDrag.Nodes.IndexOfKey(nodeDrop.Name);
                if (iDrag < 0)
                {
                    if (bSubfolder || Convert.ToInt32(drv["Outdr_Type"]) <= 0)
                    {
                        for (int j = 0; j < treeViewDrag.GetNodeCount(false); j++)
                        {
                            // `IndexOfKey` finds only the first child with that name in each
                            // folder, so each folder loses at most one node per drop node.
                            var index = treeViewDrag.Nodes[j].Nodes.IndexOfKey(nodeDrop.Name);
                            if (index >= 0)
                                treeViewDrag.Nodes[j].Nodes.RemoveAt(index);
                        }
                    }
                }
                else
                    treeViewDrag.Nodes.RemoveAt(iDrag);
            }
        }   // end of delete_UnregistUnits

        #region enum definition

        /// <summary>
        /// 메세지 표시를 위한 열거형을 정의한다.
        /// </summary>
        public enum SignalAmpMsgID
        {
            /// <summary>
            /// The numeric values order the messages by priority, because `UpdateStatus` and
            /// `updateNodeStatus` keep the larger value; renumbering them changes which message
            /// wins.
            /// </summary>
            Normal = 0,
            NotAddSA = 1,
            NotDeleteSA = 2,
            /// <summary>
            /// Values 10 to 15 are the node and segment results produced by `UpdateStatus`, and
            /// `SegmentUnitOver` is the highest of them.
            /// </summary>
            SegmentIndoorOver = 10,
            SegmentUnregistUnit = 11,
            SegmentOnlyOneRefrigerant = 12,
            SegmentUnregistOutdoor = 13,
            SegmentNotFreeSpace = 14,
            SegmentUnitOver = 15,
            /// <summary>
            /// `GetMessageString` builds this message from two lines, and the status checks here
            /// never return it.
            /// </summary>
            SignalAmpError = 101,
        }

        #endregion
    }
}
