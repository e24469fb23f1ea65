/*
 * Keeps the signal-amplifier layout of each VRF system in two shared in-memory tables and shows it
 * in WinForms grids, list views and segment panels. Utils._dtbl_D_SA_Info holds one row per
 * amplifier, keyed by VRF_Index, SA_Segment and SA_Divide, where divide 0 is a segment's main row.
 * Utils._dtbl_D_SA_Node holds the units placed in a segment and divide, ordered by Node_Index, and
 * segment 0 there is the pool of units not yet placed. Display methods query these tables with
 * DataTable.Select filter strings and fill controls. Edit methods add, delete, renumber or swap
 * rows in place, so callers must redisplay afterwards. UpdateStatus rechecks every node and
 * amplifier and returns the most severe SignalAmpMsgID, which GetMessageString turns into
 * localized text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Modure;
using GalraTra;
using TKFP;

namespace Inst_Const.CustomTool
{
	/// <summary>
	/// Has only static methods and no fields. All state lives in the Utils tables, so every call
	/// reads or changes data shared with the rest of the program.
	/// </summary>
	public class SignalAmpUtils
	{
        #region DataGridView Set
        /// <summary>
        /// SignalAmp Dataの初期設定
        /// </summary>
        /// <param name="dtg_SAList"></param>
        public static void InitSignalAmpDataGridSetting(DataGridViewEx dtg_SAList)
        {
            // 色指定を無効にする
            dtg_SAList.IsSetColor = false;

            // Whole-row selection matters because ChangeSignalAmpListRow reads the name from
            // CurrentCell's row, whichever cell was clicked.
            dtg_SAList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Clearing first lets this setup run more than once on the same grid without adding
            // the three columns again.
            dtg_SAList.Columns.Clear();
            dtg_SAList.RowTemplate.Height = 40;
            //列のサイズ変更を不可
            dtg_SAList.AllowUserToResizeColumns = false;
            //行のサイズ変更を不可
            dtg_SAList.AllowUserToResizeRows = false;

            // Rows are added by position in AddSignalAmpDataGridRow as {icon, name, comment}, so
            // this column order must stay image, name, comment. Column 1 is also read by index as
            // the amplifier name.
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            imgCol.DataPropertyName = "xPicture";
            imgCol.Name = "Image";
            imgCol.Width = 36;		// 36 ( 34 + 2 ) は ０行Snumbe状態で [導通チェックLINK] ボタンを表示の為
            imgCol.ValuesAreIcons = false;
            imgCol.ImageLayout = DataGridViewImageCellLayout.Normal;
            imgCol.HeaderText = "";
            imgCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(imgCol);

            DataGridViewTextBoxColumn txntCol = new DataGridViewTextBoxColumn();
            txntCol.DataPropertyName = "xName";
            // This column holds SA_Uname. ChangeSignalAmpListRow reads it back as Cells[1] to find
            // the info row, so the displayed text must equal the stored name exactly.
            txntCol.Name = "SystemName";
            txntCol.HeaderText = "System Name";
            txntCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txntCol.ReadOnly = true;
            txntCol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txntCol.Width = 128;
            txntCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(txntCol);

            txntCol = new DataGridViewTextBoxColumn();
            txntCol.DataPropertyName = "xComment";
            txntCol.Name = "SA_Comment";
            txntCol.HeaderText = "Comment";
            txntCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Comment is the only column the user can edit. The other two are read-only text or an
            // image.
            txntCol.ReadOnly = false;
            txntCol.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txntCol.Width = 100;
            txntCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dtg_SAList.Columns.Add(txntCol);
        }

        /// <summary>
        /// Shows the controller model of a segment's main amplifier (SA_Divide = 0) on the label.
        /// If no such row exists, the method returns early and the label keeps its old text.
        /// </summary>
        public static void DispSignalAmpModelName(Label lbl, int vrf_index, int sa_segment)
        {
            string strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = 0", vrf_index, sa_segment);
            DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strFilter);
            if (drs.Length == 0)
            {
                return;
            }

            // The first preference row's Brand picks one of three name columns: 0 selects
            // CtrName_F, 1 selects CtrName_G, and any other value selects CtrName_X. AddSaInfo
            // uses the same mapping, filling only the matching column when it creates a row.
            int iMaker = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (iMaker == 0)
            {
                lbl.Text = drs[0]["CtrName_F"].ToString();
            }
            else if (iMaker == 1)
            {
                lbl.Text = drs[0]["CtrName_G"].ToString();
            }
            else
            {
                lbl.Text = drs[0]["CtrName_X"].ToString();
            }
        }

        /// <summary>
        /// With sa_segment 0 this lists every named amplifier of the VRF in segment/divide order.
        /// With a segment number it lists only the divided amplifiers (SA_Divide &gt; 0) of that
        /// segment, not its main row.
        /// </summary>
        public static void DispSignalAmpList(DataGridView dgv, int vrf_index, int sa_segment = 0)
        {
            // Existing rows are removed first, so the grid ends up holding exactly the selected
            // info rows.
            initSignalAmpDatagrid(dgv);

            DataRow[] rows = getSaInfoSignalAmp(vrf_index, sa_segment);

            foreach (DataRow r in rows)
            {
                AddSignalAmpDataGridRow(dgv, r, false);
            }
        }

        private static void initSignalAmpDatagrid(DataGridView dgv)
        {
            // The count is captured before the loop because each RemoveAt(0) shrinks Rows.Count. A
            // loop on the live count would stop halfway; with 4 rows it would remove only 2.
            int iCount = dgv.Rows.Count;
            for (int i = 0; i < iCount; i++)
            {
                dgv.Rows.RemoveAt(0);
            }
        }

        private static DataRow[] getSaInfoSignalAmp(int vrf_index, int sa_segment)
        {
            string strFilter = string.Empty;
            if (sa_segment == 0)
            {
                // LEN(SA_Uname) > 0 leaves out rows with an empty name. getSA_UName returns an
                // empty name for an SA-type amplifier created while the info table is empty, so
                // that row never appears in the whole-VRF list.
                strFilter = string.Format("VRF_Index = {0} AND LEN(SA_Uname) > 0", vrf_index);
            }
            else
            {
                // The segment's main row has divide 0 and is left out here, so row 0 of this list
                // is divide 1. ChangeSignalAmpListRow depends on that when it refuses to move row
                // 0 up.
                strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide > 0", vrf_index, sa_segment);
            }
            // Sorting by segment and then divide gives the same order that DispSegmentList and
            // ScrollSegmentListIntoView use for their panel positions.
            string strSort = "SA_Segment, SA_Divide Asc";
            return Utils._dtbl_D_SA_Info.Select(strFilter, strSort);
        }

        /// <summary>
        /// SignalAmpのステータスからアイコンを取得
        /// </summary>
        /// <param name="sa_status"></param>
        /// <returns></returns>
        public static Bitmap GetSignalAmpIcon(int sa_status)
        {
            // A new ImageClass is created on every call and the bitmap comes from it. Only Normal
            // and Error map to their own icons.
            ImageClass image = new ImageClass();

            Bitmap bmpIcon;
            if (sa_status == (int)enm_StatusFrag.Normal)
            {
                bmpIcon = image.get_SignalAmpIcon(enm_ImageIcon.Normal);
            }
            else if (sa_status == (int)enm_StatusFrag.Error)
            {
                bmpIcon = image.get_SignalAmpIcon(enm_ImageIcon.Error);
            }
            else
            {
                // Every status other than Normal or Error, including the Warning that AddSaInfo
                // gives new rows, shows the Alarm icon.
                bmpIcon = image.get_SignalAmpIcon(enm_ImageIcon.Alarm);
            }
            return bmpIcon;
        }

        /// <summary>
        /// SignalAmpのステータスからアイコン(小)を取得
        /// </summary>
        /// <param name="sa_status"></param>
        /// <returns></returns>
        public static Bitmap GetSignalAmpIconSmall(int sa_status)
        {
            // Uses the same status-to-icon mapping as GetSignalAmpIcon, but draws from the small
            // icon set.
            ImageClass image = new ImageClass();

            Bitmap bmpIcon;
            if (sa_status == (int)enm_StatusFrag.Normal)
            {
                bmpIcon = image.get_SignalAmpIconSmall(enm_ImageIcon.Normal);
            }
            else if (sa_status == (int)enm_StatusFrag.Error)
            {
                bmpIcon = image.get_SignalAmpIconSmall(enm_ImageIcon.Error);
            }
            else
            {
                bmpIcon = image.get_SignalAmpIconSmall(enm_ImageIcon.Alarm);
            }
            return bmpIcon;
        }

        /// <summary>
        /// Dataを追加する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="drSaInfo"></param>
        public static void AddSignalAmpDataGridRow(DataGridView dgv, DataRow drSaInfo, bool isSelect = false)
        {
            // SA_Status must hold an integer, because int.Parse throws on the empty string that a
            // DBNull value turns into.
            Bitmap bmIcon = GetSignalAmpIcon(int.Parse(drSaInfo["SA_Status"].ToString()));
            string strName = drSaInfo["SA_Uname"].ToString();
            string strComment = drSaInfo["SA_Comment"].ToString();

            // The object array follows the column order set in InitSignalAmpDataGridSetting:
            // image, name, comment.
            dgv.Rows.Add(new object[] { bmIcon, strName, strComment });

            if (isSelect)
            {
                // The new row is always last, so with isSelect its first cell becomes current and
                // the row is selected, since the grid uses full-row selection.
                int iRowCnt = dgv.Rows.Count - 1;
                dgv.CurrentCell = dgv[0, iRowCnt];
            }
        }

        /// <summary>
        /// Moves the current grid row's amplifier one place up (direction 0) or down (any other
        /// value) in the data, not in the grid. In SYSTEM mode whole segments swap numbers;
        /// otherwise divides inside one segment swap. Returns true only when a swap happened, and
        /// the caller must then redisplay the list.
        /// </summary>
        public static bool ChangeSignalAmpListRow(DataGridView dgv, int mode, int direction, int vrf_index)
        {
            bool isMove = false;

            if (dgv.RowCount == 0)
            {	// 0行は移動不可
                return isMove;
            }

            if (direction == 0)
            {
                // CurrentCell is read without a null check, so a grid with rows is expected to
                // always have a current cell.
                if (dgv.CurrentCell.RowIndex == 0)
                { // Move-Upはindex=0不可
                    return isMove;
                }
            }
            else
            {
                // With 5 rows, index 4 is the last one and cannot move down.
                if (dgv.CurrentCell.RowIndex == dgv.Rows.Count - 1)
                { // Move-Dnはindex=最終不可
                    return isMove;
                }
            }

            int iRow = dgv.CurrentCell.RowIndex;
            // The name in column 1 is the key for the info-row lookup that follows.
            string sa_uname = dgv.Rows[iRow].Cells[1].Value.ToString();

            if (mode == (int)enm_Mode.SYSTEM)
            {
                isMove = changeSaInfoSegments(direction, vrf_index, sa_uname);
            }
            else
            {
                isMove = changeSaInfoSegment(direction, vrf_index, sa_uname);
            }
            return isMove;
        }

        #endregion DataGridView Set

        #region Data

        /// <summary>
        /// 指定したSignalAmpListの行を移動する (System Mode)
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="vrf_index"></param>
        /// <param name="sa_uname"></param>
        /// <returns></returns>
        private static bool changeSaInfoSegments(int direction, int vrf_index, string sa_uname)
        {
            // Finds the named amplifier's segment and swaps it with the neighbour segment: segment
            // - 1 for direction 0, segment + 1 otherwise. Every info row of both segments, main
            // and divided, moves, and then their node rows. Returns false if the name is not found
            // or no info row has the neighbour number.
            bool rtnchangeSaInfoSegments = false;

            string strF = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strF);
            if (drs.Length != 0)
            {
                int iFromSegment = int.Parse(drs[0]["SA_Segment"].ToString());
                // Example: moving segment 3 up gives 2 as the target, and moving it down gives 4.
                int iToSegment = (direction == 0) ? iFromSegment - 1 : iFromSegment + 1;

                // 移動先が存在する行かチェック
                string strFTo = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iToSegment);
                if (Utils._dtbl_D_SA_Info.Select(strFTo).Length != 0)
                {
                    // Both row sets are selected before anything changes. The three passes then
                    // work on these fixed arrays and do not search the table again.
                    string strF1 = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iFromSegment);
                    DataRow[] drs1 = Utils._dtbl_D_SA_Info.Select(strF1);
                    string strF2 = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, iToSegment);
                    DataRow[] drs2 = Utils._dtbl_D_SA_Info.Select(strF2);

                    foreach (DataRow dr in drs1)
                    {
                        // Parking the source rows at -1 first means that at no moment do rows of
                        // both segments share a segment number. For a swap of 3 and 2: segment 3
                        // rows go to -1, segment 2 rows go to 3, then the parked rows go to 2.
                        dr["SA_Segment"] = -1; // テンポラリ退避
                    }
                    foreach (DataRow dr in drs2)
                    {
                        dr["SA_Segment"] = iFromSegment;
                    }
                    foreach (DataRow dr in drs1)
                    {
                        dr["SA_Segment"] = iToSegment;
                    }

                    // Node rows follow the swap so that units stay with the amplifier they were
                    // assigned to.
                    changeSaNodeSegment(vrf_index, iFromSegment, iToSegment);
                    rtnchangeSaInfoSegments = true;
                }
            }

            return rtnchangeSaInfoSegments;
        }

        /// <summary>
        /// Swaps the segment numbers of every node row in the two segments in one pass. Each row
        /// reads its own value once from the fixed array. Example: from 3 to 2, a node in 3 goes to
        /// 2 and a node in 2 goes to 3.
        /// </summary>
        private static void changeSaNodeSegment(int vrf_index, int from_sa_segment, int to_sa_segment)
        {
            string strF1 = string.Format("VRF_Index = {0} AND (SA_Segment = {1} OR SA_Segment = {2})", vrf_index, from_sa_segment, to_sa_segment);
            DataRow[] drs = Utils._dtbl_D_SA_Node.Select(strF1);
            foreach (DataRow dr in drs)
            {
                int node_segment = int.Parse(dr["SA_Segment"].ToString());
                // Because the filter selects only the two segments, any value that is not
                // from_sa_segment must be to_sa_segment.
                dr["SA_Segment"] = (node_segment == from_sa_segment) ? to_sa_segment : from_sa_segment;
            }
        }

        /// <summary>
        /// 指定したSignalAmpListの行を移動する
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="vrf_index"></param>
        /// <param name="sa_uname"></param>
        /// <returns></returns>
        private static bool changeSaInfoSegment(int direction, int vrf_index, string sa_uname)
        {
            // Same swap as changeSaInfoSegments, but on SA_Divide inside the named amplifier's
            // segment, and only one info row on each side changes. Example: divide 2 moving down
            // trades places with divide 3. Returns false when the name or the neighbour divide is
            // missing.
            bool rtnchangeSaInfoSegment = false;

            string strF = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strF);
            if (drs.Length != 0)
            {
                int iFromSegment = int.Parse(drs[0]["SA_Segment"].ToString());
                int iFromDivide = int.Parse(drs[0]["SA_Divide"].ToString());
                int iToDivide = (direction == 0) ? iFromDivide - 1 : iFromDivide + 1;

                string strFTo = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, iFromSegment, iToDivide);
                DataRow[] drsTo = Utils._dtbl_D_SA_Info.Select(strFTo);
                if (drsTo.Length != 0)
                {
                    // The same three-step swap through -1 as for segments, so the two rows never
                    // share one divide number at the same time.
                    drs[0]["SA_Divide"] = -1;
                    drsTo[0]["SA_Divide"] = iFromDivide;
                    drs[0]["SA_Divide"] = iToDivide;

                    // This four-argument overload swaps divides on the node rows of this one
                    // segment only.
                    changeSaNodeSegment(vrf_index, iFromSegment, iFromDivide, iToDivide);
                    rtnchangeSaInfoSegment = true;
                }
            }

            return rtnchangeSaInfoSegment;
        }

        /// <summary>
        /// Swaps SA_Divide between the node rows of two divides of one segment, using the same
        /// one-pass flip as the segment version.
        /// </summary>
        private static void changeSaNodeSegment(int vrf_index, int sa_segment, int from_sa_divide, int to_sa_divide)
        {
            string strF1 = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND (SA_Divide = {2} OR SA_Divide = {3})",
                vrf_index, sa_segment, from_sa_divide, to_sa_divide);
            DataRow[] drs = Utils._dtbl_D_SA_Node.Select(strF1);
            foreach (DataRow dr in drs)
            {
                int node_sa_divide = int.Parse(dr["SA_Divide"].ToString());
                // Only the two divides are selected, so a node not on from_sa_divide is on
                // to_sa_divide.
                dr["SA_Divide"] = (node_sa_divide == from_sa_divide) ? to_sa_divide : from_sa_divide;
            }
        }

        /// <summary>
        /// For amplifier types other than SA, selects every grid row that belongs to the same
        /// segment as the named amplifier, so a whole segment group is highlighted. It changes no
        /// row for SA-type amplifiers, or if the name is not found.
        /// </summary>
        public static void SetSignalAmpListRowSelect(DataGridView dgv, int vrf_index, string sa_uname)
        {
            string strF = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drs3 = Utils._dtbl_D_SA_Info.Select(strF);
            if (drs3.Length != 0)
            {
                int iCurSegment = int.Parse(drs3[0]["SA_Segment"].ToString());
                int iCurType = int.Parse(drs3[0]["SA_Type"].ToString());

                if (iCurType != (int)enm_SA_Type.SA)
                {
                    string strF0 = string.Format("VRF_Index = {0}", vrf_index);
                    string strSort = "SA_Segment, SA_Divide";
                    // Position i in this sorted selection of all the VRF's info rows is used
                    // directly as the grid row index. The grid must therefore list these same rows
                    // in this same order.
                    DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strF0, strSort);
                    if (drs.Length != 0)
                    {
                        for (int i = 0; i < drs.Length; i++)
                        {
                            int iSegment = int.Parse(drs[i]["SA_Segment"].ToString());
                            if (iSegment == iCurSegment)
                            {
                                // Earlier selections are not cleared here, so rows selected before
                                // the call stay selected.
                                dgv.Rows[i].Selected = true;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adjusts node rows after segment sa_segment is removed, and pairs with
        /// DelSaInfo(vrf_index, sa_segment) on the info table. Nodes of the removed segment go back
        /// to the unplaced pool (segment 0, divide 0, index 0, Normal). Nodes in higher segments
        /// shift down one. Example with segments 1 to 4, removing 2: segment 2 goes to 0, 3 goes to
        /// 2, and 4 goes to 3.
        /// </summary>
        public static void RefreshSaNode(int vrf_index, int sa_segment)
        {
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment >= {1}", vrf_index, sa_segment);
            string strNodeSort = "SA_Segment, SA_Divide, Node_Index Asc";
            DataRow[] node_rows = Utils._dtbl_D_SA_Node.Select(strNode, strNodeSort);
            foreach (DataRow node_row in node_rows)
            {
                int node_segment = int.Parse(node_row["SA_Segment"].ToString());
                if (node_segment == sa_segment)
                {
                    node_row["SA_Segment"] = 0;
                    node_row["SA_Divide"] = 0;
                    node_row["Node_Index"] = 0;
                    node_row["Node_Status"] = (int)enm_StatusFrag.Normal;
                }
                else if (node_segment > sa_segment)
                {
                    node_row["SA_Segment"] = node_segment - 1;
                }
            }
        }

        /// <summary>
        /// Adjusts node rows after divide sa_divide is removed. Its nodes are appended to the
        /// divide just before it, and higher divides shift down one. Example: divide 1 has 3 nodes
        /// (indices 0 to 2) and divide 2 is removed; its nodes become divide 1 indices 3, 4 and so
        /// on, and divide 3 becomes 2. Removing divide 1 merges its nodes into the main divide 0.
        /// </summary>
        public static void RefreshSaNode(int vrf_index, int sa_segment, int sa_divide)
        {
            // The append position starts at the number of nodes already in the previous divide.
            // This holds as long as that divide's indices run 0 to n-1 without gaps, which
            // renumberNodeIndex keeps.
            int node_index = getSaNodeSegmentNodeCount(vrf_index, sa_segment, sa_divide - 1);

            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide >= {2}", vrf_index, sa_segment, sa_divide);
            string strNodeSort = "SA_Divide, Node_Index Asc";
            // Sorting by Node_Index keeps the moved nodes in their old order as they receive new
            // consecutive indices.
            DataRow[] node_rows = Utils._dtbl_D_SA_Node.Select(strNode, strNodeSort);
            foreach (DataRow node_row in node_rows)
            {
                int node_divide = int.Parse(node_row["SA_Divide"].ToString());
                if (node_divide == sa_divide)
                {
                    node_row["SA_Divide"] = sa_divide - 1;
                    node_row["Node_Index"] = node_index;
                    node_index++;
                }
                else if (node_divide > sa_divide)
                {
                    node_row["SA_Divide"] = node_divide - 1;
                }
            }
        }

        /// <summary>
        /// Counts node rows (not Unit_Count) in one divide. RefreshSaNode uses it to find the next
        /// free Node_Index.
        /// </summary>
        private static int getSaNodeSegmentNodeCount(int vrf_index, int sa_segment, int sa_divide)
        {
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            return Utils._dtbl_D_SA_Node.Select(strNode).Length;
        }

        #endregion Data

        #region SegmentUnit

        /// <summary>
        /// Refills the segment panels for a VRF. All units are hidden and renumbered, then the
        /// units are filled in order, one per info row, sorted by segment and divide. segmentUnits
        /// needs at least as many entries as there are rows, and segmentMsgID, when given, needs at
        /// least as many entries as the highest segment number.
        /// </summary>
        public static void DispSegmentList(TableLayoutPanel panel, SignalAmpSegmentUnit[] segmentUnits, int vrf_index, int sa_segment = 0, SignalAmpMsgID[] segmentMsgID = null)
        {
            initSegmentList(panel, segmentUnits);

            DataRow[] rows = GetSaInfoSegment(vrf_index, sa_segment);

            int segmentUnitIndex = 0;
            foreach (DataRow r in rows)
            {
                int iSegment = int.Parse(r["SA_Segment"].ToString());
                // Messages are stored per segment at index segment - 1, so every divide of segment
                // 2 gets segmentMsgID[1]. Without an array, every unit shows Normal.
                SignalAmpMsgID msgID = (segmentMsgID != null) ? segmentMsgID[iSegment - 1] : SignalAmpMsgID.Normal;
                DispSegmentUnit(segmentUnits[segmentUnitIndex], r, msgID);
                segmentUnitIndex++;
            }
        }

        /// <summary>
        /// Hides every unit and sets its Tag to its 1-based position. DispSegmentList then fills
        /// only as many units as there are rows.
        /// </summary>
        private static void initSegmentList(TableLayoutPanel panel, SignalAmpSegmentUnit[] segmentUnits)
        {
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                SignalAmpSegmentUnit segmentUnit = segmentUnits[i];
                segmentUnit.Visible = false;
                segmentUnit.Tag = (i + 1).ToString();
            }
            // Setting RowCount to 0 drops the panel's previous row layout before the units are
            // shown again.
            panel.RowCount = 0;
        }

        /// <summary>
        /// Fills one segment panel from an info row: unit counts, the sorted node view and the
        /// message for its segment. SetContent is called last, after every property is set.
        /// Example: 1 outdoor node, 5 counted indoor nodes, and other nodes with Unit_Count 4 and 1
        /// in a middle segment give Outdoor 1, Indoor 5, Etc 4 + 1 + 2 = 7, Sum 13.
        /// </summary>
        public static void DispSegmentUnit(SignalAmpSegmentUnit segmentUnit, DataRow drSaInfo, SignalAmpMsgID msgID = SignalAmpMsgID.Normal)
        {
            int vrf_index = int.Parse(drSaInfo["VRF_Index"].ToString());
            int sa_segment = int.Parse(drSaInfo["SA_Segment"].ToString());
            int sa_divide = int.Parse(drSaInfo["SA_Divide"].ToString());

            int sa_cnect_unit = 0;

            int outdoorCount = getOutdoorCount(vrf_index, sa_segment, sa_divide);
            sa_cnect_unit += outdoorCount;

            int indoorCount = getIndoorCount(vrf_index, sa_segment, sa_divide);
            sa_cnect_unit += indoorCount;

            int etcCount = getEtcCount(vrf_index, sa_segment, sa_divide);
            // Neighbouring amplifiers are counted as extra units in Etc. getSignalAmpCount gives
            // 0, 1 or 2 depending on where the segment sits.
            etcCount += getSignalAmpCount(vrf_index, sa_segment, sa_divide);
            sa_cnect_unit += etcCount;

            // The view is handed to the unit and stays live, so later changes to the node table
            // show through it.
            DataView dvSaNode = getSaNode(vrf_index, sa_segment, sa_divide);

            segmentUnit.VrfIndex = vrf_index;
            segmentUnit.SegmentIndex = sa_segment;
            segmentUnit.DivideIndex = sa_divide;
            segmentUnit.SignalAmpName = drSaInfo["SA_UName"].ToString();
            segmentUnit.OutdoorCount = outdoorCount;
            segmentUnit.IndoorCount = indoorCount;
            segmentUnit.EtcCount = etcCount;
            segmentUnit.SumCount = sa_cnect_unit;
            segmentUnit.DvSaNode = dvSaNode;
            // The unit's array is indexed by segment - 1, the same as the array passed to
            // DispSegmentList.
            segmentUnit.SegmentMsgID[sa_segment - 1] = msgID;
            segmentUnit.SetContent();
        }

        /// <summary>
        /// Each Outdoor node counts as one unit whatever its Unit_Count holds.
        /// </summary>
        private static int getOutdoorCount(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Kind = 'Outdoor'", vrf_index, sa_segment, sa_divide);
            dv.RowFilter = strNode;
		    return dv.Count;
        }

        /// <summary>
        /// Counts Indoor nodes in one divide, then subtracts those that delIndoorCount finds wired
        /// as something other than an indoor unit.
        /// </summary>
        private static int getIndoorCount(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Kind = 'Indoor'", vrf_index, sa_segment, sa_divide);
            dv.RowFilter = strNode;
            int indoorCnt = dv.Count;
            indoorCnt = delIndoorCount(dv, indoorCnt);
            return indoorCnt;
        }

        /// <summary>
        /// Starts from the number of Indoor rows and takes off one for each row whose branch record
        /// in _dstD_ConnectRBInfo has an RBInfo other than INDOOR. Rows with no branch record still
        /// count. Example: 4 Indoor nodes, one of them on a non-indoor branch, gives 3. Each node
        /// must have a matching row in _dstIndoor, because drs[0] is read without a length check.
        /// </summary>
        private static int delIndoorCount(DataView dvSaNode, int indoorCount)
        {
            int cnect_unit = indoorCount;
            for (int i = 0; i < dvSaNode.Count; i++)
            {
                DataRowView _drv = dvSaNode[i];

                // Dbからの情報を取得
                // Indoor取得
                DataRow[] drs = Utils._dstIndoor.Tables[0].Select(string.Format("Series = '{0}' AND Outdr_Index='{1}' AND CnectOrder='{2}'", _drv["Series"].ToString(), _drv["OutDR_Index"].ToString(), _drv["CnectOrder"].ToString()));
                // Branch取得
                DataView dvRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                // The branch lookup uses the CnectOrder of the indoor master row found just above,
                // together with the node's outdoor index and series.
                dvRBInfo.RowFilter = string.Format("OutDR_Index = {0} AND Series = '{1}' AND CnectOrder = {2}", _drv["OutDR_Index"].ToString(), _drv["Series"].ToString(), drs[0]["CnectOrder"].ToString());

                // 取得したデータの RBInfoが 1(Indoor) の時のみカウント [RBInfoが1以外の時は cnect_unit をデクリメント]
                if (dvRBInfo.Count > 0 && int.Parse(dvRBInfo[0]["RBInfo"].ToString()) != (int)enmRBInfo.INDOOR)
                {
                    cnect_unit--;
                }
            }
            return cnect_unit;
        }

        /// <summary>
        /// For node kinds other than Outdoor and Indoor, adds up Unit_Count, since one such node
        /// can stand for several units.
        /// </summary>
        private static int getEtcCount(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Kind <> 'Outdoor' AND Node_Kind <> 'Indoor'", vrf_index, sa_segment, sa_divide);
            dv.RowFilter = strNode;
            int unitCount = 0;
            for (int i = 0; i < dv.Count; i++)
            {
                unitCount += int.Parse(dv[i]["Unit_Count"].ToString());
            }
            return unitCount;
        }

        /// <summary>
        /// Gives the number of neighbouring amplifiers a segment connects to. It uses the highest
        /// SA_Segment found among the VRF's node rows, not its info rows, and ignores sa_divide.
        /// Fewer than 2 segments, or a segment past the maximum, gives 0. The first or last segment
        /// gives 1 and a middle one gives 2. Example with maximum 4: segments 1 and 4 give 1,
        /// segments 2 and 3 give 2, and segment 5 gives 0.
        /// </summary>
        private static int getSignalAmpCount(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0}", vrf_index);
            dv.RowFilter = strNode;
            dv.Sort = "SA_Segment DESC";

            int iSigCnt = 0;
            // A descending sort puts the highest segment first, and an empty view counts as
            // maximum 0.
            int segment_max = (dv.Count == 0) ? 0 : Convert.ToInt32(dv[0]["SA_Segment"]);
            if (segment_max < 2 || segment_max < sa_segment)
            {
                iSigCnt = 0;
            }
            else
            {
                iSigCnt = ((sa_segment == 1) || (sa_segment == segment_max)) ? 1 : 2;
            }

            return iSigCnt;
        }

        /// <summary>
        /// Returns a live view of one divide's nodes in Node_Index order. It is used for display
        /// and, by MoveUnitDragDrop, for its Count as the next append index.
        /// </summary>
        private static DataView getSaNode(int vrf_index, int sa_segment, int sa_divide)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            dv.RowFilter = strNode;
            dv.Sort = "Node_Index ASC";
            return dv;
        }

        /// <summary>
        /// Moves units dropped from a list view into the target segment and divide, appending them
        /// after its current nodes in drop order. Then it closes the gap in the source divide and
        /// reruns UpdateStatus. Returns 0 when the items moved and -1 when the data is not a
        /// list-view selection or an item is unknown or already there. In that case it returns at
        /// once, so earlier items stay moved and neither renumbering nor the status update runs.
        /// </summary>
        public static int MoveUnitDragDrop(DragEventArgs e, int vrf_index, int sa_segment, int sa_divide, out SignalAmpMsgID msgID, ref SignalAmpMsgID[] segmentMsgID)
        {
            int row = -1;
            msgID = SignalAmpMsgID.Normal;
            if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                // The current node count is the first free index, because indices in a divide run
                // 0 to n-1.
                int move_node_index = getSaNode(vrf_index, sa_segment, sa_divide).Count;
                
                int before_sa_segment = -1;
                int before_sa_divide = -1;
                foreach (ListViewItemEx item in (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)))
                {
                    // Characters 6 to 8 of each item's Tag are parsed as the node's SA_Seqno, so
                    // the Tag must have at least 9 characters there that form a number.
                    int sa_seqno = int.Parse(item.Tag.ToString().Substring(6, 3));
                    row = changeSaNodeSegment(vrf_index, sa_seqno, sa_segment, sa_divide, move_node_index, out before_sa_segment, out before_sa_divide);
                    if (row == -1)
                    {
                        return row;
                    }
                    move_node_index++;
                }
                // Renumbering is skipped when the units came from the unplaced pool, segment 0,
                // where every node has index 0. The source used is the one reported for the last
                // item in the loop.
                if (before_sa_segment != 0)
                {
                    renumberNodeIndex(vrf_index, before_sa_segment, before_sa_divide);
                }
                // Statuses are recomputed for the whole VRF, because moving units changes counts
                // and order in both places.
                msgID = UpdateStatus(vrf_index, ref segmentMsgID);
            }
            return row;
            
        }

	    /// <summary>
	    /// Moves one node, found by SA_Seqno, to the target segment and divide, and reports its old
	    /// place through the out values. Returns -1 when the node is missing or already in that
	    /// place, otherwise 0. A moved node starts Normal until UpdateStatus checks it.
	    /// </summary>
	    private static int changeSaNodeSegment(int vrf_index, int sa_seqno, int sa_segment, int sa_divide, int node_index, out int before_sa_segment, out int before_sa_divide)
        {
            int row = -1;
            before_sa_segment = -1;
            before_sa_divide = -1;
	        string strSaInfo = string.Format("VRF_Index = {0} AND SA_Seqno = {1}", vrf_index, sa_seqno);
            DataRow[] drs = Utils._dtbl_D_SA_Node.Select(strSaInfo);
            if (drs.Length == 0)
            {
                return row;
            }
            DataRow dr = drs[0];
            before_sa_segment = int.Parse(dr["SA_Segment"].ToString());
            before_sa_divide = int.Parse(dr["SA_Divide"].ToString());

            if (before_sa_segment == sa_segment && before_sa_divide == sa_divide)
            {
                return row;
            }
            dr["SA_Segment"] = sa_segment;
            dr["SA_Divide"] = sa_divide;
            // Nodes sent to the pool, segment 0, all get index 0, matching RefreshSaNode.
            dr["Node_Index"] = (sa_segment == 0) ? 0 : node_index;
            dr["Node_Status"] = (int)enm_StatusFrag.Normal;
            row = 0;
            return row;
        }

        /// <summary>
        /// Rewrites Node_Index as 0, 1, 2 and so on in the existing order, closing gaps. Example:
        /// indices 0, 2, 3 become 0, 1, 2. MoveUnitUpDown and RefreshSaNode depend on indices
        /// having no gaps.
        /// </summary>
        private static void renumberNodeIndex(int vrf_index, int sa_segment, int sa_divide)
        {
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            string strNodeSort = "Node_Index";
            DataRow[] node_rows = Utils._dtbl_D_SA_Node.Select(strNode, strNodeSort);
            int node_index = 0;
            foreach (DataRow dr in node_rows)
            {
                dr["Node_Index"] = node_index;
                node_index++;
            }
        }
        
        #endregion SegmentUnit

        #region ListView

        /// <summary>
        /// Swaps the selected node with its neighbour (direction 0 means up, any other value down)
        /// by exchanging Node_Index values. It then rechecks both nodes' statuses at their new
        /// places and reloads the list, selecting the moved item. The neighbour at index plus or
        /// minus 1 must exist, so the divide's indices must have no gaps.
        /// </summary>
        public static void MoveUnitUpDown(int direction, Evviren_ListView listView, int vrf_index)
        {
            // Nothing moves without a selection, or past either end of the list.
            if (listView.selectedItemData == null)
            {	// 選択行がない時は移動不可
                return;
            }

            if (direction == 0)
            {
                if (listView.selectedItemData.Index == 0)
                {	// Move-Upはindex=0不可
                    return;
                }
            }
            else
            {
                if (listView.selectedItemData.Index + 1 == listView.Items.Count)
                {	// Move-Dnはindex=最終不可
                    return;
                }
            }

            // The node is identified the same way as in MoveUnitDragDrop, from characters 6 to 8
            // of the Tag parsed as SA_Seqno.
            int sa_seqno = int.Parse(listView.selectedItemData.Tag.ToString().Substring(6, 3));
            string strSaInfo = string.Format("VRF_Index = {0} AND SA_Seqno = {1}", vrf_index, sa_seqno);
            DataRow[] drsSaInfo = Utils._dtbl_D_SA_Node.Select(strSaInfo);
            int sa_segment = int.Parse(drsSaInfo[0]["SA_Segment"].ToString());
            int sa_divide = int.Parse(drsSaInfo[0]["SA_Divide"].ToString());
            int node_index = int.Parse(drsSaInfo[0]["Node_Index"].ToString());
            int outdr_index = int.Parse(drsSaInfo[0]["Outdr_Index"].ToString());
            string node_kind = drsSaInfo[0]["Node_Kind"].ToString();

            listView.releaseItem = node_index;

            // Example: the node at index 3 moving up swaps with the node at index 2.
            int swap_index = (direction == 0) ? node_index - 1 : node_index + 1;
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Index = {3}",
                                vrf_index, sa_segment, sa_divide, swap_index);
            DataRow[] drSaNode = Utils._dtbl_D_SA_Node.Select(strNode);
            int swap_outdr_index = int.Parse(drSaNode[0]["Outdr_Index"].ToString());
            string swap_node_kind = drSaNode[0]["Node_Kind"].ToString();

            drSaNode[0]["Node_Index"] = node_index;
            drsSaInfo[0]["Node_Index"] = swap_index;

            int node_status;
            SignalAmpMsgID msgID;

            // getNodeStatus depends on position, because it counts units up to and including a
            // node's index. The neighbour is checked at its new index node_index, and the moved
            // node at swap_index. Other nodes in the divide are not rechecked here, and the
            // message IDs are not used.
            node_status = getNodeStatus(vrf_index, sa_segment, sa_divide, node_index, swap_outdr_index, swap_node_kind, out msgID);
            drSaNode[0]["Node_Status"] = node_status;
            node_status = getNodeStatus(vrf_index, sa_segment, sa_divide, swap_index, outdr_index, node_kind, out msgID);
            drsSaInfo[0]["Node_Status"] = node_status;

            refreshListView(listView, vrf_index, sa_segment, sa_divide, swap_index);
        }

        /// <summary>
        /// Binds a fresh sorted view of one divide to the list and selects the given index, which
        /// here is the moved node's new place.
        /// </summary>
        private static void refreshListView(Evviren_ListView listView, int vrf_index, int sa_segment, int sa_divide, int node_index)
        {
            DataView dvSaNode = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            dvSaNode.RowFilter = strNode;
            dvSaNode.Sort = "Node_Index ASC";
            listView.DataSourseSA = dvSaNode;
            listView.selectItem = node_index;
        }

        #endregion ListView

        #region Scroll

        /// <summary>
        /// Finds the position of the given segment and divide among all the VRF's info rows sorted
        /// by segment and divide, and scrolls that panel into view. This works because
        /// DispSegmentList fills segmentUnits in that same order. If no row matches, nothing
        /// scrolls.
        /// </summary>
        public static void ScrollSegmentListIntoView(TableLayoutPanel panel, SignalAmpSegmentUnit[] segmentUnits, int vrf_index, int sa_segment, int sa_divide)
        {
            string strAll = string.Format("VRF_Index = {0}", vrf_index);
            string strAllSort = "SA_Segment, SA_Divide";
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll, strAllSort);
            for (int i = 0; i < drsAll.Length; i++)
            {
                if ((sa_segment == int.Parse(drsAll[i]["SA_Segment"].ToString()))
                    && (sa_divide == int.Parse(drsAll[i]["SA_Divide"].ToString())))
                {
                    SignalAmpSegmentUnit signalAmpSegmentUnit = segmentUnits[i];
                    // AutoScroll is turned on before ScrollControlIntoView is called.
                    panel.AutoScroll = true;
                    panel.ScrollControlIntoView(signalAmpSegmentUnit);
                    break;
                }
            }
        }

        #endregion Scroll

        #region Source


        /// <summary>
        /// Takes a snapshot of each segment panel's selected index, by array position.
        /// SetListViewSelectedIndexs uses it to bring the view back after a refresh.
        /// </summary>
        public static int[] GetListViewSelectedIndexs(SignalAmpSegmentUnit[] segmentUnits)
        {
            int[] selectedIndexs = new int[segmentUnits.Length];
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                selectedIndexs[i] = segmentUnits[i].GetSelectedIndex();
            }
            return selectedIndexs;
        }

        /// <summary>
        /// For each panel, scrolls the saved index back into view without selecting it. Negative
        /// indices and empty lists are skipped, and an index past the end is clamped to the last
        /// item. Example: saved 7 with 5 items now gives 4. selectedIndexs must be at least as long
        /// as segmentUnits.
        /// </summary>
        public static void SetListViewSelectedIndexs(SignalAmpSegmentUnit[] segmentUnits, int[] selectedIndexs)
        {
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                ListView listView = segmentUnits[i].ListView.BaseControl;
                int selectedIndex = selectedIndexs[i];
                if ((selectedIndex >= 0) && (listView.Items.Count > 0))
                {
                    if (selectedIndex > listView.Items.Count - 1)
                    {
                        selectedIndex = listView.Items.Count - 1;
                    }
                    listView.EnsureVisible(selectedIndex);
                }
            }
        }

        /// <summary>
        /// Creates and adds an info row, then returns it. With sa_segment 0 it adds a new main
        /// amplifier in segment (highest main segment + 1), divide 0. Otherwise it adds a divided
        /// amplifier in that segment at (highest divide + 1). Example: main segments 1 to 3 give a
        /// new segment 4; a segment with divides 0 to 2 gets divide 3. The new row starts with
        /// Warning status, which updateSegmentStatus also gives to amplifiers with no nodes.
        /// </summary>
        public static DataRow AddSaInfo(int sa_type, int vrf_index, int sa_segment = 0)
        {
            int controllr_id = 0;
            string ctr_name_f = "";
            string ctr_name_g = "";
            string ctr_name_x = "";

            int _sa_segment = sa_segment;
            int _sa_divide = 0;
            string _sa_uname;
            if (sa_segment == 0)
            {
                // The name is built before the new row is added, so getLastSaNumber sees only the
                // existing rows.
                _sa_uname = getSA_UName(sa_type, vrf_index);
                // sa_segmentの採番
                _sa_segment = getLastSaSegment(vrf_index);
                // getLastSaSegment returns 0 for an empty VRF, so the first segment is 1.
                _sa_segment++;
            }
            else
            {
                _sa_uname = getSA_UName(sa_type, vrf_index, sa_segment);
                // sa_divideの採番
                _sa_divide = getLastSaDivide(vrf_index, sa_segment);
                // getLastSaDivide returns 0 when only the main row exists, so the first divided
                // amplifier is divide 1.
                _sa_divide++;
            }

            DataView dv = new DataView(Utils._dstM_SA_Info.Tables[0]);
            // The master row is matched on the current series, the new segment number and the
            // type. dv[0] is read without a count check, so a matching master row must exist.
            string sFilter_MSA = "Series = '" + Utils._Series + "' AND SA_Segment = " + _sa_segment + " AND SA_Type = " + sa_type;
            dv.RowFilter = sFilter_MSA;
            controllr_id = int.Parse(dv[0]["CntrllrID"].ToString());

            int iMaker = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (iMaker == 0)
            {
                ctr_name_f = dv[0]["CtrName_F"].ToString();
            }
            else if (iMaker == 1)
            {
                ctr_name_g = dv[0]["CtrName_G"].ToString();
            }
            else
            {
                ctr_name_x = dv[0]["CtrName_X"].ToString();
            }

            // Only the controller-name column for the current brand gets a value. The other two
            // stay empty strings.
            DataRow drSaInfo = Utils._dtbl_D_SA_Info.NewRow();
            drSaInfo["VRF_Index"] = vrf_index;
            drSaInfo["Series"] = Utils._Series;
            drSaInfo["SA_Segment"] = _sa_segment;
            drSaInfo["SA_Divide"] = _sa_divide;
            drSaInfo["SA_Type"] = sa_type;
            drSaInfo["CntrllrID"] = controllr_id;
            drSaInfo["CntrllrNos"] = 0;
            drSaInfo["CtrName_F"] = ctr_name_f;
            drSaInfo["CtrName_G"] = ctr_name_g;
            drSaInfo["CtrName_X"] = ctr_name_x;
            drSaInfo["SA_Uname"] = _sa_uname;
            drSaInfo["SA_Comment"] = "";
            drSaInfo["SA_Status"] = (int)enm_StatusFrag.Warning;
            Utils._dtbl_D_SA_Info.Rows.Add(drSaInfo);

            return drSaInfo;
        }

        /// <summary>
        /// Builds a display name from a preference prefix and a running number. An SA-type request
        /// while the info table is empty gets an empty name. A main amplifier gets prefix + (last
        /// main number + 1), for example "XY3" followed by "XY4". A divided one gets prefix +
        /// parent number + "-" + SA prefix + (last child number + 1), for example "XY2-XY1"
        /// followed by "XY2-XY2".
        /// </summary>
        private static string getSA_UName(int sa_type, int vrf_index, int sa_segment = 0)
        {
            string sa_uname = string.Empty;
            if (sa_type == (int)enm_SA_Type.SA && Utils._dtbl_D_SA_Info.Rows.Count == 0)
            {
                return sa_uname;
            }

            string spPrifix;
            string sfPrifix;
            getSA_UserPrifix(out spPrifix, out sfPrifix);

            // SF-type amplifiers use the SF prefix. Every other type, and the child part of every
            // divided name, uses the SA prefix.
            string prifix = (sa_type != (int)enm_SA_Type.SF) ? spPrifix : sfPrifix;
            if (sa_segment == 0)
            {
                int newNumber = getLastSaNumber(vrf_index);
                newNumber++;
                sa_uname = string.Format("{0}{1}", prifix, newNumber);
            }
            else
            {
                int parentNumber = getSaNumber(vrf_index, sa_segment);
                int childNumber = getLastSaNumber(vrf_index, sa_segment);
                childNumber++;

                sa_uname = string.Format("{0}{1}-{2}{3}", prifix, parentNumber, spPrifix, childNumber);
            }
            return sa_uname;
        }

        /// <summary>
        /// Reads the SA and SF prefixes from the preference rows by Dev_Index. Both stay empty if
        /// no row matches, and if several rows match, the last one wins.
        /// </summary>
        private static void getSA_UserPrifix(out string ps_SA_Prifix, out string ps_SF_Prifix)
        {
            // 初期設定
            ps_SA_Prifix = "";
            ps_SF_Prifix = "";
            // 取得したプレフィックスを設定
            foreach (DataRow _dr in Utils._dstM_Preference.Tables[0].Rows)
            {
                if (int.Parse(_dr["Dev_Index"].ToString()) == (int)enm_Dev_kind.SA)
                {
                    ps_SA_Prifix = _dr["Dev_Prefix"].ToString();
                }
                else if (int.Parse(_dr["Dev_Index"].ToString()) == (int)enm_Dev_kind.SF)
                {
                    ps_SF_Prifix = _dr["Dev_Prefix"].ToString();
                }
            }
        }

        /// <summary>
        /// Returns the number in the segment's main name, found by skipping its first two
        /// characters. Returns 0 when the main row or its name is missing. The number parsing
        /// assumes a two-character prefix followed only by digits.
        /// </summary>
        private static int getSaNumber(int vrf_index, int sa_segment)
        {
            int saNumber = 0;
            string strDr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = 0", vrf_index, sa_segment);
            DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strDr);
            if (drs.Length != 0)
            {
                string sa_uname = drs[0]["SA_Uname"].ToString();
                if (!string.IsNullOrEmpty(sa_uname))
                {
                    saNumber = int.Parse(sa_uname.Substring(2));
                }
            }
            return saNumber;
        }

        /// <summary>
        /// Returns the running number from the last selected name: main rows for sa_segment 0, or
        /// that segment's divided rows otherwise. An empty name gives 0, so the next number is 1.
        /// </summary>
        private static int getLastSaNumber(int vrf_index, int sa_segment = 0)
        {
            int lastNumber = 0;
            string strDr;
            if (sa_segment == 0)
            {
                strDr = string.Format("VRF_Index = {0} AND SA_Divide = 0", vrf_index);
            }
            else
            {
                strDr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide > 0", vrf_index, sa_segment);
            }

            string strSort = "SA_Divide Asc";
            DataRow[] drs = Utils._dtbl_D_SA_Info.Select(strDr, strSort);
            if (drs.Length != 0)
            {
                string sa_uname = drs[drs.Length - 1]["SA_Uname"].ToString();
                if (!string.IsNullOrEmpty(sa_uname))
                {
                    if (sa_segment == 0)
                    {
                        // A main name such as "XY7" gives 7, by skipping two prefix characters.
                        lastNumber = int.Parse(sa_uname.Substring(2));
                    }
                    else
                    {
                        // A divided name must split into exactly two parts on '-'. The number
                        // comes after the two-character prefix of the second part, so "XY2-XY5"
                        // gives 5; any other shape gives 0.
                        string[] strUnames = sa_uname.Split('-');
                        if (strUnames.Length == 2)
                        {
                            lastNumber = int.Parse(strUnames[1].Substring(2));
                        }
                    }
                }
            }
            return lastNumber;
        }

        /// <summary>
        /// Returns the highest segment number among the VRF's main rows for the current series, or
        /// 0 if there are none.
        /// </summary>
        private static int getLastSaSegment(int vrf_index)
        {
            int sa_segment = 0;

            DataView dv = new DataView(Utils._dtbl_D_SA_Info);
            string s_Dr = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Divide = 0", vrf_index, Utils._Series);
            string s_Sort = "SA_Segment";
            dv.RowFilter = s_Dr;
            dv.Sort = s_Sort;
            if (dv.Count > 0)
            {
                sa_segment = int.Parse(dv[dv.Count - 1]["SA_Segment"].ToString());
            }

            return sa_segment;
        }

        /// <summary>
        /// Returns the highest divide in the segment for the current series. A segment with only
        /// its main row gives 0.
        /// </summary>
        private static int getLastSaDivide(int vrf_index, int sa_segment)
        {
            int sa_divide = 0;

            DataView dv = new DataView(Utils._dtbl_D_SA_Info);
            string s_Dr = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Segment = {2}", vrf_index, Utils._Series, sa_segment);
            string s_Sort = "SA_Divide";
            dv.RowFilter = s_Dr;
            dv.Sort = s_Sort;
            if (dv.Count > 0)
            {
                sa_divide = int.Parse(dv[dv.Count - 1]["SA_Divide"].ToString());
            }
            return sa_divide;
        }

        /// <summary>
        /// Removes every info row of the segment, main and divided, and shifts higher segments down
        /// one. This pairs with RefreshSaNode(vrf_index, sa_segment), which does the same on node
        /// rows. The selection is an array separate from the table, so removing rows during the
        /// loop is allowed.
        /// </summary>
        public static void DelSaInfo(int vrf_index, int sa_segment)
        {
            string strAll = string.Format("VRF_Index = {0} AND SA_Segment >= {1}", vrf_index, sa_segment);
            string strAllSort = "SA_Divide Asc";
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll, strAllSort);
            foreach (DataRow dr in drsAll)
            {
                int _sa_segment = int.Parse(dr["SA_Segment"].ToString());
                if (_sa_segment == sa_segment)
                {
                    Utils._dtbl_D_SA_Info.Rows.Remove(dr);
                }
                else if (_sa_segment > sa_segment)
                {
                    dr["SA_Segment"] = _sa_segment - 1;
                }
            }
        }

        /// <summary>
        /// Removes one divided amplifier and shifts higher divides in that segment down one.
        /// Example: divides 1, 2, 3 with 2 deleted leave 1 and 2. This pairs with
        /// RefreshSaNode(vrf_index, sa_segment, sa_divide).
        /// </summary>
        public static void DelSaInfo(int vrf_index, int sa_segment, int sa_divide)
        {
            string strAll = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide >= {2}", vrf_index, sa_segment, sa_divide);
            string strAllSort = "SA_Divide Asc";
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll, strAllSort);
            foreach (DataRow dr in drsAll)
            {
                int _sa_divide = int.Parse(dr["SA_Divide"].ToString());
                if (_sa_divide == sa_divide)
                {
                    Utils._dtbl_D_SA_Info.Rows.Remove(dr);
                }
                else if (_sa_divide > sa_divide)
                {
                    dr["SA_Divide"] = _sa_divide - 1;
                }
            }
        }

        /// <summary>
        /// Takes the amplifier type from the first info row of the VRF, or 0 when it has none.
        /// getNodeStatus uses this to decide whether the refrigerant checks run.
        /// </summary>
        public static int GetSaType(int vrf_index)
        {
            int sa_type = 0;
            DataView dv = new DataView(Utils._dtbl_D_SA_Info);
            string strDr = string.Format("VRF_Index = {0}", vrf_index);
            dv.RowFilter = strDr;
            if (dv.Count > 0)
            {
                sa_type = int.Parse(dv[0]["SA_Type"].ToString());
            }
            return sa_type;
        }

        /// <summary>
        /// Counts info rows, main and divided, for the whole VRF (sa_segment 0) or for one segment.
        /// </summary>
        public static int GetSaInfoCount(int vrf_index, int sa_segment = 0)
        {
            string strDr;
            if (sa_segment == 0)
            {
                strDr = string.Format("VRF_Index = {0}", vrf_index);
            }
            else
            {
                strDr = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, sa_segment);
            }

            return Utils._dtbl_D_SA_Info.Select(strDr).Length;
        }

        /// <summary>
        /// Zero arguments widen the filter: segment 0 gives every row of the VRF, divide 0 gives
        /// every row of the segment including its main row, and anything else gives one exact row.
        /// Results are sorted by segment and divide.
        /// </summary>
        public static DataRow[] GetSaInfoSegment(int vrf_index, int sa_segment = 0, int sa_divide = 0)
        {
            string strDr;
            if (sa_segment == 0)
            {
                strDr = string.Format("VRF_Index = {0}", vrf_index);
            }
            else if (sa_divide == 0)
            {
                strDr = string.Format("VRF_Index = {0} AND SA_Segment = {1}", vrf_index, sa_segment);
            }
            else
            {
                strDr = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            }
            string strSort = "SA_Segment, SA_Divide Asc";
            return Utils._dtbl_D_SA_Info.Select(strDr, strSort);
        }

        /// <summary>
        /// Looks up the segment by exact, case-sensitive name within the current series. Returns 0
        /// when no row matches.
        /// </summary>
        public static int GetSaSegment(string sa_uname, int vrf_index)
        {
            int sa_segment = 0;
            string strAll = string.Format("VRF_Index = {0} AND Series = '{1}'", vrf_index, Utils._Series);
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll);
            foreach (DataRow dr in drsAll)
            {
                if (dr["SA_UName"].ToString() == sa_uname)
                {
                    sa_segment = int.Parse(dr["SA_Segment"].ToString());
                    break;
                }
            }
            return sa_segment;
        }

        /// <summary>
        /// Like GetSaSegment but for the divide, searched within one segment. Returns 0 when the
        /// name is not found, which cannot be told apart from a main row.
        /// </summary>
        public static int GetSaDivide(string sa_uname, int vrf_index, int sa_segment)
        {
            int sa_divide = 0;
            string strAll = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Segment = {2}", vrf_index, Utils._Series, sa_segment);
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll);
            foreach (DataRow dr in drsAll)
            {
                if (dr["SA_UName"].ToString() == sa_uname)
                {
                    sa_divide = int.Parse(dr["SA_Divide"].ToString());
                    break;
                }
            }
            return sa_divide;
        }

        /// <summary>
        /// Returns the stored status of one amplifier, or 0 when the row is missing.
        /// </summary>
        public static int GetSaStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            int sa_status = 0;
            string strAll = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            DataRow[] drSaInfos = Utils._dtbl_D_SA_Info.Select(strAll);
            if (drSaInfos.Length != 0)
            {
                sa_status = int.Parse(drSaInfos[0]["SA_Status"].ToString());
            }
            return sa_status;
        }

        /// <summary>
        /// Combines the VRF's amplifier statuses into one indicator. Error ends the scan at once.
        /// Otherwise the last non-Normal status seen is kept, and the result stays 0 if all are
        /// Normal. Then any unplaced unit (segment 0, Unit_Count &gt; 0) forces Error.
        /// </summary>
        public static int GetVrfStatus(int vrf_index)
        {
            int rtn = 0;
            string strAll = string.Format("VRF_Index = {0}", vrf_index);
            DataRow[] drAllSaInfos = Utils._dtbl_D_SA_Info.Select(strAll);
            foreach (DataRow dr in drAllSaInfos)
            {
                int sa_status = int.Parse(dr["SA_Status"].ToString());
                // 複数あるステータスの場合、error が優先
                if (sa_status != (int)enm_StatusFrag.Normal)
                {
                    // Example: statuses Warning, Normal, Warning give Warning. Any Error gives
                    // Error right away.
                    rtn = sa_status;
                    if (sa_status == (int)enm_StatusFrag.Error)
                    {
                        break;
                    }
                }
            }

            //
            // [Segment(0)Unitがある場合に、インジケータを強制でErrに変更する ]
            //
            if (rtn != (int)enm_StatusFrag.Error)
            {
                // This uses the same filter as getUnregistUnitCount, so the indicator turns to
                // Error exactly when UpdateStatus would report SegmentUnregistUnit.
                string Dr = string.Format("VRF_Index = {0} AND SA_Segment = 0 AND Unit_Count > 0", vrf_index);
                DataRow[] dr_SA_Node = Utils._dtbl_D_SA_Node.Select(Dr);
                if (dr_SA_Node.Length != 0)
                {
                    rtn = (int)enm_StatusFrag.Error;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Cuts the comment to at most 20 characters. Example: a 25-character comment keeps its
        /// first 20. A null argument throws, because Length is read directly.
        /// </summary>
        public static string CutSaCommentMaxLength(string sa_comment)
        {
            string _sa_comment = sa_comment;
            if (sa_comment.Length > 20)
            {
                _sa_comment = sa_comment.Substring(0, 20);
            }
            return _sa_comment;
        }

        /// <summary>
        /// Writes the comment to the first info row with the given name and does nothing if none
        /// matches. Callers may shorten the text with CutSaCommentMaxLength first.
        /// </summary>
        public static void UpdateSaInfoComment(int vrf_index, string sa_uname, string sa_comment)
        {
            string strAll = string.Format("VRF_Index = {0} AND SA_Uname = '{1}'", vrf_index, sa_uname);
            DataRow[] drsAll = Utils._dtbl_D_SA_Info.Select(strAll);
            if (drsAll.Length != 0)
            {
                drsAll[0]["SA_Comment"] = sa_comment;
            }
        }

        /// <summary>
        /// Rechecks every node and amplifier of the VRF and returns the most severe message.
        /// Severity is the enum's numeric value, so a higher value wins. It writes Node_Status,
        /// SA_Status and the per-segment messages in segmentMsgID (index segment - 1). The array
        /// must be at least as long as the highest segment number.
        /// </summary>
        public static SignalAmpMsgID UpdateStatus(int vrf_index, ref SignalAmpMsgID[] segmentMsgID)
        {
            SignalAmpMsgID _msgID = SignalAmpMsgID.Normal;
            
            // Units still in the unplaced pool set the starting message. Any more severe node
            // problem found below replaces it.
            if (getUnregistUnitCount(vrf_index) > 0)
            {	// 未登録ユニットが存在する
                _msgID = SignalAmpMsgID.SegmentUnregistUnit;
            }
            // Rows come sorted by segment and then divide, so each segment's main row (divide 0)
            // is handled before its divided rows.
            DataRow[] rows = GetSaInfoSegment(vrf_index);
            foreach (DataRow r in rows)
            {
                int sa_segment = int.Parse(r["SA_Segment"].ToString());
                int sa_divide = int.Parse(r["SA_Divide"].ToString());
                SignalAmpMsgID msgID = updateNodeStatus(vrf_index, sa_segment, sa_divide);
                
                if (_msgID < msgID)
                {	// より重度エラーのメッセージを処理
                    _msgID = msgID;
                }
                // The main row always overwrites its segment's entry, which clears a message left
                // from an earlier run. The segment's divided rows can then only raise it. Example:
                // main Normal, divide 1 SegmentUnitOver (15) gives 15 for the segment.
                if (segmentMsgID[sa_segment - 1] < msgID || sa_divide == 0)
                {	// SegmentのメッセージID更新
                    segmentMsgID[sa_segment - 1] = msgID;
                }
                // The amplifier status is worked out only after updateNodeStatus has written this
                // divide's node statuses, because it reads them.
                updateSegmentStatus(vrf_index, sa_segment, sa_divide);
            }

            return _msgID;
        }

        /// <summary>
        /// Walks one divide's nodes in Node_Index order, writes each node's recomputed status, and
        /// returns the highest message among nodes that are not Normal.
        /// </summary>
        private static SignalAmpMsgID updateNodeStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            SignalAmpMsgID _msgID = SignalAmpMsgID.Normal;
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            string strSort = "Node_Index";
            DataRow[] drsSaNode = Utils._dtbl_D_SA_Node.Select(strNode, strSort);
            foreach (DataRow dr in drsSaNode)
            {
                int node_index = int.Parse(dr["Node_Index"].ToString());
                string node_kind = dr["Node_Kind"].ToString();
                int outdr_index = int.Parse(dr["Outdr_Index"].ToString());
                SignalAmpMsgID msgID;
                int node_status = getNodeStatus(vrf_index, sa_segment, sa_divide, node_index, outdr_index, node_kind, out msgID);
                dr["Node_Status"] = node_status;
                if (node_status != (int)enm_StatusFrag.Normal)
                {
                    if (_msgID < msgID)
                    {	// より重度エラーのメッセージを処理
                        _msgID = msgID;
                    }
                }
            }
            return _msgID;
        }

        /// <summary>
        /// Checks one node at its place in a divide and returns its status, setting msgID to the
        /// reason. The checks run in order, and each later check runs only while the node is still
        /// Normal, so the first failure decides. SA-type VRFs get only the unit-limit check.
        /// </summary>
        private static int getNodeStatus(int vrf_index, int sa_segment, int sa_divide, int node_index, int outdr_index, string node_kind, out SignalAmpMsgID msgID)
        {
            int node_status = (int)enm_StatusFrag.Normal;
            msgID = SignalAmpMsgID.Normal;
            // Units are counted cumulatively up to and including this node. Example: nodes with
            // 30, 30 and 10 units reach 30, 60 and 70, so only the third node exceeds 64 and gets
            // SegmentUnitOver.
            if (getSegmentUnitCount(vrf_index, sa_segment, sa_divide, node_index) > 64)
            {
                node_status = (int)enm_StatusFrag.Error;
                msgID = SignalAmpMsgID.SegmentUnitOver;
            }

            if (GetSaType(vrf_index) != (int)enm_SA_Type.SA)
            {
                // When over the limit and every node in the divide belongs to this node's outdoor
                // unit, the reason becomes SegmentIndoorOver. The status stays Error.
                if (node_status == (int)enm_StatusFrag.Error && getSegmentOtherUnitCount(vrf_index, sa_segment, sa_divide, outdr_index) == 0)
                {
                    msgID = SignalAmpMsgID.SegmentIndoorOver;
                }

                if (node_status == (int)enm_StatusFrag.Normal)
                {	// NotFreeSpace
                    if (node_kind == "Outdoor" || node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // The node itself is within the limit, but the whole divide exceeds 64
                        // while the same outdoor unit still has units in other segments, including
                        // the unplaced pool.
                        if (getSegmentUnsetUnitCount(vrf_index, sa_segment, outdr_index) > 0
                            && getSegmentUnitCount(vrf_index, sa_segment, sa_divide) > 64)
                        {
                            node_status = (int)enm_StatusFrag.Error;
                            msgID = SignalAmpMsgID.SegmentNotFreeSpace;
                        }
                    }
                }
                if (node_status == (int)enm_StatusFrag.Normal)
                {	// UnregistOutdoor
                    if (node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // An indoor-side node is in error when its outdoor unit has no Outdoor
                        // node anywhere in this segment.
                        if (getSegmentOutdoorRegistered(vrf_index, sa_segment, outdr_index) == 0)
                        {
                            node_status = (int)enm_StatusFrag.Error;
                            msgID = SignalAmpMsgID.SegmentUnregistOutdoor;
                        }
                    }
                }
                if (node_status == (int)enm_StatusFrag.Normal)
                {	// OnlyOneRefrigerant
                    if (node_kind == "Indoor" || node_kind == "R1" || node_kind == "R4" || node_kind == "R8" || node_kind == "R12")
                    {
                        // Only for divided amplifiers: an indoor-side node is in error when a node
                        // earlier in the divide belongs to an indoor unit of a different outdoor
                        // unit.
                        if (sa_divide > 0 && getSegmentOtherIndoorRegistered(vrf_index, sa_segment, sa_divide, node_index, outdr_index) == 1)
                        {
                            node_status = (int)enm_StatusFrag.Error;
                            msgID = SignalAmpMsgID.SegmentOnlyOneRefrigerant;
                        }
                    }
                }
            }
            return node_status;
        }

        /// <summary>
        /// Counts units in one divide, or only those up to and including node_index when one is
        /// given. The default -1 means the whole divide.
        /// </summary>
        private static int getSegmentUnitCount(int vrf_index, int sa_segment, int sa_divide, int node_index = -1)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode;
            if (node_index != -1)
            {
                strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Node_Index <= {3}",
                                        vrf_index, sa_segment, sa_divide, node_index);
            }
            else
            {
                strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}",
                                        vrf_index, sa_segment, sa_divide);
            }
            dv.RowFilter = strNode;
            return getUnitCount(dv);
        }

        /// <summary>
        /// Counts node rows, not units, in the divide that belong to a different outdoor unit.
        /// </summary>
        private static int getSegmentOtherUnitCount(int vrf_index, int sa_segment, int sa_divide, int outdr_index)
        {
            string strFilter = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Outdr_Index <> {3}", 
                                        vrf_index, sa_segment, sa_divide, outdr_index);
            return Utils._dtbl_D_SA_Node.Select(strFilter).Length;
        }

        /// <summary>
        /// Counts units of the given outdoor unit found in every other segment, including the
        /// unplaced pool, segment 0.
        /// </summary>
        private static int getSegmentUnsetUnitCount(int vrf_index, int sa_segment, int outdr_index)
        {
            DataView dv = new DataView(Utils._dtbl_D_SA_Node);
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment <> {1} AND Outdr_Index = {2}", 
                                        vrf_index, sa_segment, outdr_index);
            dv.RowFilter = strNode;
            return getUnitCount(dv);
        }

        /// <summary>
        /// for outdr_index
        /// </summary>
        /// <param name="dvSaNode"></param>
        /// <returns></returns>
        private static int getUnitCount(DataView dvSaNode)
        {
            // Outdoor nodes and counted Indoor nodes add one each, and every other kind adds its
            // Unit_Count. Example: 1 Outdoor, 3 Indoor with one on a non-indoor branch, and one
            // node with Unit_Count 4 give 1 + 2 + 4 = 7.
            int cnect_unit = 0;
            for (int i = 0; i < dvSaNode.Count; i++)
            {

                string strkind = dvSaNode[i]["Node_Kind"].ToString();
                if (strkind == "Indoor")
                {
                    DataRowView _drv = dvSaNode[i];

                    // Dbからの情報を取得
                    // Indoor取得
                    DataRow[] drs = Utils._dstIndoor.Tables[0].Select(string.Format("Series = '{0}' AND Outdr_Index='{1}' AND CnectOrder='{2}'", _drv["Series"].ToString(), _drv["OutDR_Index"].ToString(), _drv["CnectOrder"].ToString()));
                    // Branch取得
                    DataView dvRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                    dvRBInfo.RowFilter = string.Format("OutDR_Index = {0} AND Series = '{1}' AND CnectOrder = {2}", _drv["OutDR_Index"].ToString(), _drv["Series"].ToString(), drs[0]["CnectOrder"].ToString());

                    // 取得したデータの RBInfoが 1(Indoor) の時のみカウント
                    if (dvRBInfo.Count > 0 && int.Parse(dvRBInfo[0]["RBInfo"].ToString()) != (int)enmRBInfo.INDOOR)
                    {
                        // An Indoor node whose branch record is not INDOOR is skipped. This
                        // matches delIndoorCount, so panel counts and limit checks agree.
                        continue;
                    }
                }
                if (strkind == "Outdoor" || strkind == "Indoor")
                {
                    cnect_unit++;
                }
                else
                {
                    cnect_unit += int.Parse(dvSaNode[i]["Unit_Count"].ToString());
                }
            }
            return cnect_unit;
        }

        /// <summary>
        /// Returns 1 when the segment has an Outdoor node for that outdoor unit in any divide,
        /// otherwise 0.
        /// </summary>
        private static int getSegmentOutdoorRegistered(int vrf_index, int sa_segment, int outdr_index)
        {
            int rtn = 0;
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND Outdr_Index = {2} AND Node_Kind = 'Outdoor'",
                                        vrf_index, sa_segment, outdr_index);
            if (Utils._dtbl_D_SA_Node.Select(strNode).Length != 0)
            {
                rtn = 1;
            }
            return rtn;
        }

        /// <summary>
        /// Returns 1 when a node of kind Indoor, R1 or R4 from a different outdoor unit sits before
        /// node_index in the same divide, otherwise 0. R8 and R12 are not matched here.
        /// </summary>
        private static int getSegmentOtherIndoorRegistered(int vrf_index, int sa_segment, int sa_divide, int node_index, int outdr_index)
        {
            int rtn = 0;
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2} AND Outdr_Index <> {3} AND (Node_Kind = 'Indoor' OR Node_Kind = 'R1' OR Node_Kind = 'R4') AND Node_Index < {4}",
                                vrf_index, sa_segment, sa_divide, outdr_index, node_index);
            if (Utils._dtbl_D_SA_Node.Select(strNode).Length != 0)
            {
                rtn = 1;
            }
            return rtn;
        }

        /// <summary>
        /// Sets an amplifier's status from its nodes. No nodes gives Warning, any node that is not
        /// Normal gives Error, and otherwise it is Normal.
        /// </summary>
        private static void updateSegmentStatus(int vrf_index, int sa_segment, int sa_divide)
        {
            int sa_status;
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = {1} AND SA_Divide = {2}", vrf_index, sa_segment, sa_divide);
            DataRow[] drsSaNode = Utils._dtbl_D_SA_Node.Select(strNode);
            if (drsSaNode.Length != 0)
            {
                sa_status = (int)enm_StatusFrag.Normal;
                foreach (DataRow dr in drsSaNode)
                {
                    if (int.Parse(dr["Node_Status"].ToString()) != (int)enm_StatusFrag.Normal)
                    {
                        sa_status = (int)enm_StatusFrag.Error;
                        break;
                    }
                }
            }
            else
            {
                sa_status = (int)enm_StatusFrag.Warning;
            }
            // The node filter is reused on the info table because both tables key on VRF_Index,
            // SA_Segment and SA_Divide.
            DataRow[] drsSaInfo = Utils._dtbl_D_SA_Info.Select(strNode);
            if (drsSaInfo.Length != 0)
            {
                drsSaInfo[0]["SA_Status"] = sa_status;
            }
        }

        /// <summary>
        /// Counts unplaced node rows that carry units. Nodes in segment 0 with Unit_Count 0 are not
        /// counted.
        /// </summary>
        private static int getUnregistUnitCount(int vrf_index)
        {
            string strNode = string.Format("VRF_Index = {0} AND SA_Segment = 0 AND Unit_Count > 0", vrf_index);
            return Utils._dtbl_D_SA_Node.Select(strNode).Length;
        }

        #endregion Source


        #region Static Method


		/// <summary>
		/// The numeric values are compared as severity in UpdateStatus and updateNodeStatus, so the
		/// order of the segment messages (10 to 15) decides which one wins. Do not renumber or
		/// reorder the members.
		/// </summary>
		public enum SignalAmpMsgID
		{
            Normal = 0,
            NotAddSA,
            NotDeleteSA,
            SegmentIndoorOver = 10,
            SegmentUnregistUnit,
            SegmentOnlyOneRefrigerant,
            SegmentUnregistOutdoor,
            SegmentNotFreeSpace,
            SegmentUnitOver,
            SignalAmpError = 101
		}

        /// <summary>
        /// Returns localized text for a message ID from fixed language keys. NotAddSA is formatted
        /// with the caller's values. SegmentUnitOver and SegmentNotFreeSpace get the limit 64
        /// inserted. SignalAmpError joins two texts with a line break. Normal, and any ID without a
        /// case, gives an empty string.
        /// </summary>
        public static string GetMessageString(SignalAmpMsgID msgID, params object[] values)
		{
			string message = string.Empty;
			switch (msgID)
			{
				case SignalAmpMsgID.NotAddSA:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 5);
					message = string.Format(message, values);
					break;
				case SignalAmpMsgID.NotDeleteSA:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 6);
					break;
                case SignalAmpMsgID.SegmentUnitOver:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 7);
                    // This 64 must match the limit tested in getNodeStatus.
                    message = string.Format(message, 64);
                    break;
                case SignalAmpMsgID.SegmentNotFreeSpace:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 8);
                    message = string.Format(message, 64);
                    break;
                case SignalAmpMsgID.SegmentUnregistOutdoor:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 9);
                    break;
                case SignalAmpMsgID.SegmentOnlyOneRefrigerant:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 10);
                    break;
                case SignalAmpMsgID.SegmentUnregistUnit:
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 11);
                    break;
			    case SignalAmpMsgID.SegmentIndoorOver:
				    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 14);
				    break;
				case SignalAmpMsgID.SignalAmpError:
                    // The two texts are joined with Environment.NewLine, so the message shows on
                    // two lines.
                    message = STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 12) + Environment.NewLine + STC_GLB.mgo_Dba.Get_Language(199, 1, 3, 13);
					break;
			}
			return message;
		}
        #endregion Static Method
    }
}
