/*
 * Handles Escape-key cancellation, context-menu item enabling, vertex picking for polygon editing,
 * and automatic placement of separation markers where pipes meet, all working on shared state in
 * Common and the draw-item rows of Utils._dt_D_DrawItem. Esc_Key_Down either undoes the last
 * vertex of a polygon or polyline in progress and returns, or discards unfinished pipes and then
 * runs Esc_Key_Final to reset the drawing state and redraw. Esc_Key_Final restores a held-back
 * target through RestoreDeleteObject, which in turn revives that target's linked text rows through
 * RestoreDeleteLabel. contextMenuStrip1_Opening reads gi_DrawKind, gi_LayerIdx, gi_DrawMode and
 * the target item to decide which menu entries are usable, and sets gb_ContextMenu on exit.
 * AutoDrawSeparation snaps pipe vertices onto other pipes' segments and adds a separation item at
 * each junction that has no matching item yet.
 */
using GalraTra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles Escape. For a polygon or polyline in progress it removes only the newest vertex
        /// and returns early, so drawing continues and Esc_Key_Final is skipped; every other path
        /// falls through to the full reset at the end.
        /// </summary>
        private void Esc_Key_Down()
        {
            textBoxString.Visible = false;

            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon || Common.gi_DrawKind == (int)enm_Kind.Kind_PolyLine)
            {
                // gi_X_St is -1 when no start point is recorded on this layer, so there is nothing
                // to undo.
                if (Common.gi_X_St[Common.gi_LayerIdx] != -1)
                {
                    // The in-progress item is looked up by the current item counter for this layer
                    // and floor.
                    int i_ItemIndex = Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex];
                    Common._DrawItem D_DrawItem;
                    DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, i_ItemIndex, out D_DrawItem);

                    // The Kind check confirms that the record found is the shape being drawn; an
                    // empty vertex list falls through to the full cancel below.
                    if (D_DrawItem.Kind == Common.gi_DrawKind && D_DrawItem._ZahyoList != null && D_DrawItem._ZahyoList.Count > 0)
                    {
                        List<Common._Zahyo> temp_ZahyoList = new List<Common._Zahyo>();
                        // This points at the item's own list, so the Remove below edits
                        // D_DrawItem._ZahyoList directly before it is saved.
                        temp_ZahyoList = D_DrawItem._ZahyoList;
                        Common._Zahyo temp_Zahyo = new Common._Zahyo();
                        temp_Zahyo = D_DrawItem._ZahyoList[temp_ZahyoList.Count - 1];

                        D_DrawItem._ZahyoList.Remove(temp_Zahyo);
                        D_DrawItem.PointCount = D_DrawItem._ZahyoList.Count;
                        // Select and PointCount are reset before saving so the stored row matches
                        // the shortened vertex list.
                        D_DrawItem.Select = 0;
                        DrawClass.Set_D_DrawItem(D_DrawItem, true); // DB更新

                        // Every handle slot is first cleared to (-1, -1) so that slots past the
                        // new vertex count do not keep the removed point; the loop below then
                        // refills slots 0..Count-1 in order.
                        Point zero = new Point();
                        zero.X = -1; zero.Y = -1;
                        for (int temp_Index = 0; temp_Index < _rectPoints.Count; temp_Index++)
                        {
                            _rectPoints[temp_Index] = zero;
                        }

                        for (int temp_Index = 0; temp_Index < D_DrawItem._ZahyoList.Count; temp_Index++)
                        {
                            zero.X = D_DrawItem._ZahyoList[temp_Index].x;
                            zero.Y = D_DrawItem._ZahyoList[temp_Index].y;
                            _rectPoints[temp_Index] = zero;
                        }

                        // Repaint straight away, because the early return skips the RedrawAll in
                        // Esc_Key_Final.
                        pictureBox1.Refresh();
                        return;
                    }
                }
            }
            else if (Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe || Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe_Old)
            {
                if (Common.gi_X_St[Common.gi_LayerIdx] != -1)
                {
                    // For pipes, the row of the pipe currently being drawn is taken out of the
                    // DataTable itself rather than flagged through the Delete column.
                    int i_ItemIndex = Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex];
                    Common._DrawItem D_DrawItem;
                    DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, i_ItemIndex, out D_DrawItem);

                    // Rows are removed only when the record found has the same Kind as the active
                    // tool, so a stale item index pointing at some other shape is left alone.
                    if (D_DrawItem.Kind == Common.gi_DrawKind)
                    {
                        DataRow[] foundrows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1}  AND RoomIndex={2} AND ItemIndex={3}", D_DrawItem.Layer, D_DrawItem.FloorIndex, D_DrawItem.RoomIndex, D_DrawItem.ItemIndex));

                        if (foundrows.Length != 0)
                        {
                            Array.ForEach(foundrows, row => Utils._dt_D_DrawItem.Rows.Remove(row));
                        }
                    }
                }

                DataView dv = new DataView(Utils._dt_D_DrawItem);

                // Any remaining pipe rows on this layer and floor with DrawStatus=0 are removed
                // too; the context menu treats DrawStatus 0 as a line still being drawn and offers
                // End Draw Line for it.
                string StrSql = string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND DrawStatus=0 AND Delete=0", Common.gi_LayerIdx, Common.Floor_SelectedIndex, (int)enm_Kind.Kind_Pipe, (int)enm_Kind.Kind_Pipe_Old);
                dv.RowFilter = (StrSql);
                dv.Sort = "ItemIndex ASC";

                if (dv.Count > 0)
                {
                    for (int cnt = 0; cnt < dv.Count; cnt++)
                    {
                        Common._DrawItem D_DrawItem = new Common._DrawItem();
                        DrawClass.get_ViewDrawItem(dv, cnt, out D_DrawItem);

                        // Each view row is matched back to its DataTable row by Layer, FloorIndex,
                        // RoomIndex and ItemIndex, because the view exposes the data as a DrawItem
                        // and not as the row to remove.
                        DataRow[] foundrows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1}  AND RoomIndex={2} AND ItemIndex={3}", D_DrawItem.Layer, D_DrawItem.FloorIndex, D_DrawItem.RoomIndex, D_DrawItem.ItemIndex));

                        if (foundrows.Length != 0)
                        {
                            Array.ForEach(foundrows, row => Utils._dt_D_DrawItem.Rows.Remove(row));
                        }
                    }
                }
            }

            cancel_tabControl_Category_Button();

            ResetMove_Object(); // 一時退避モードを判定し初期化する。

            // Called with true, so the toolbox strip is refreshed for the selected category tab.
            Esc_Key_Final(true);
        }

        /// <summary>
        /// Resets all drawing state after a cancel. RestoreDeleteObject must run first, because it
        /// reads gi_DrawKind and gi_TargetIdx, which this method then clears to 0 and -1.
        /// </summary>
        private void Esc_Key_Final(bool ToolStripRefresh = true)
        {
            Common.gi_FrameMode = 0;

            RestoreDeleteObject();

            if (ToolStripRefresh)
            {
                // Skipped when the caller passes false, leaving the toolbox strip as it is.
                refresh_ToolStrip_ToolBox(this.tabControl_Category.SelectedIndex);
            }
            initializeDrawInfo();
            initializeStatusStrip();

            // Clearing both the drawing kind and the toolbox kind leaves no tool active, and the
            // cursor is set back to the arrow at the end.
            Common.gi_DrawKind = 0;
            Common.gi_ToolBoxDrawKind = 0;
            Common.gi_FrameMode = 0;
            Common.gi_TargetIdx[Common.gi_LayerIdx] = -1;
            Common.gb_TextBox_Status = 0;

            ZoomControlChange(true);
            RedrawAll(false);

            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Puts back the current layer's target item. A Delete value of 1 is reset to 0 and Select
        /// is cleared, and the row is saved. When gi_DrawKind is 100 the value 3 is written instead
        /// and the multi-selection list is emptied.
        /// </summary>
        private void RestoreDeleteObject()
        {
            int _TargetIdx = Common.gi_TargetIdx[Common.gi_LayerIdx];

            // A target index of -1 means nothing is targeted, and nothing is written.
            if (_TargetIdx != -1)
            {
                Common._DrawItem D_DrawItem;
                DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, _TargetIdx, out D_DrawItem);

                // Kind 0 is treated as no record found for the target index, so nothing is saved.
                if (D_DrawItem.Kind != 0)
                {
                    if (D_DrawItem.Delete == 1)
                    {
                        D_DrawItem.Delete = 0;
                    }
                    if (Common.gi_DrawKind == 100)
                    {
                        D_DrawItem.Delete = 3;
                        Common._SelectDrawItemList = new List<Common._DrawItem>();
                        Set_MultSelect_Off(true);
                    }

                    D_DrawItem.Select = 0;
                    DrawClass.Set_D_DrawItem(D_DrawItem, true); // DB更新

                    // The target's linked text labels are restored after the target row is saved.
                    RestoreDeleteLabel(D_DrawItem);
                }
            }
        }

        /// <summary>
        /// Only the listed support and label kinds own text items. Their labels are Kind_Text rows
        /// on the same layer and floor whose Detail holds the owner's ItemIndex, and any such row
        /// with Delete=1 is set back to 0.
        /// </summary>
        private void RestoreDeleteLabel(Common._DrawItem DrawItem)
        {
            if (DrawItem.Kind == (int)enm_Kind.KIND_SUPPORT_TEXT || DrawItem.Kind == (int)enm_Kind.KIND_PIPESUPORT_TEXT || DrawItem.Kind == (int)enm_Kind.KIND_PIPESUPORT_L_TEXT || DrawItem.Kind == (int)enm_Kind.KIND_PIPESUPORT_VH || DrawItem.Kind == (int)enm_Kind.KIND_SERVICE_KUKI || DrawItem.Kind == (int)enm_Kind.KIND_CHANGE_SIZE)
            {
                DataView dv = new DataView(Utils._dt_D_DrawItem);
                dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=1", DrawItem.Layer, DrawItem.FloorIndex, (int)enm_Kind.Kind_Text, DrawItem.ItemIndex);
                dv.Sort = "ItemIndex ASC";

                if (dv.Count > 0)
                {
                    // The row count is taken once before the loop, and each pass reads view
                    // position 0 instead of i.
                    for (int cnt = dv.Count, i = 0; i < cnt; i++)
                    {
                        Common._DrawItem temp_DrawItem = new Common._DrawItem();
                        DrawClass.get_ViewDrawItem(dv, 0, out temp_DrawItem);

                        temp_DrawItem.Delete = 0;
                        DrawClass.Set_D_DrawItem(temp_DrawItem, true);
                    }
                }
            }
        }

        // ===== 配管クリック → メニュー表示 =====
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The menu is suppressed completely while paste mode is active, and gb_ContextMenu
            // stays unchanged.
            if (Common.gi_DrawMode == (int)enm_DrawMode.DrawMode_Paste)
            {
                e.Cancel = true;
                return;
            }

            // Per the comment, layer 1 holds pipes and support arrows. Cut, copy and paste are
            // disabled there, and the later steps below still adjust other entries.
            if (Common.gi_LayerIdx == 1)// 配管・支持矢：cut,copy,paste disable.
            {
                Cut_ToolStripMenuItem.Enabled = false;
                Copy_ToolStripMenuItem1.Enabled = false;
                Paste_ToolStripMenuItem.Enabled = false;
            }
            else
            {
                if (Common.gi_LayerIdx == 3)// 平面図：moveToFront,moveToBack disable.
                {
                    moveToFront_ToolStripMenuItem.Enabled = false;
                    moveToBack_ToolStripMenuItem.Enabled = false;
                }

                // With a multi-selection, cut, copy and paste are all disabled, whatever the
                // drawing kind.
                if (Common._SelectDrawItemList.Count > 0) // 複数アイテム選択したら:cut,copy,paste disable.
                {
                    Cut_ToolStripMenuItem.Enabled = false;
                    Copy_ToolStripMenuItem1.Enabled = false;
                    Paste_ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // These support, label, device and material kinds may be cut but not copied.
                    if (Common.gi_DrawKind == (int)enm_Kind.KIND_SUPPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_L_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_SERVICE_KUKI || Common.gi_DrawKind == (int)enm_Kind.KIND_CHANGE_SIZE || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_ARROW || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_VH || Common.gi_DrawKind == (int)enm_Kind.Kind_Device || Common.gi_DrawKind == (int)enm_Kind.Kind_Material)
                    {
                        Copy_ToolStripMenuItem1.Enabled = false;
                        Cut_ToolStripMenuItem.Enabled = true;
                    }
                    else if (Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe || Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe_Old || Common.gi_DrawKind == (int)enm_Kind.Kind_Text || Common.gi_DrawKind == (int)enm_Kind.Kind_Mark)
                    {
                        Copy_ToolStripMenuItem1.Enabled = false;
                        Cut_ToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        Cut_ToolStripMenuItem.Enabled = true;
                        Copy_ToolStripMenuItem1.Enabled = true;
                    }

                    // This is overwritten below by the paste-mode check, which sets Paste on every
                    // path that gets past the line-drawing early return.
                    Paste_ToolStripMenuItem.Enabled = true;
                }
            }

            // Text, mark and support-arrow items cannot be deleted from this menu.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Text || Common.gi_DrawKind == (int)enm_Kind.Kind_Mark || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_ARROW)
            {
                Delete_ToolStripMenuItem.Enabled = false;
            }
            else
            {
                Delete_ToolStripMenuItem.Enabled = true;
            }

            EndDrawLine_ToolStripMenuItem.Enabled = false;

            // Line-type tools get a special check: if the target is missing (Kind 0) or still
            // being drawn (DrawStatus 0), only End Draw Line stays enabled and the method returns
            // early.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe || Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe_Old || Common.gi_DrawKind == (int)enm_Kind.Kind_PolyLine || Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon || Common.gi_DrawKind == (int)enm_Kind.Kind_Line || Common.gi_DrawKind == (int)enm_Kind.Kind_Line_Yoko)
            {
                Common._DrawItem DrawItem;
                DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Common.gi_TargetIdx[Common.gi_LayerIdx], out DrawItem);

                // Kind 0 is accepted here so that a menu opened before any item is stored for the
                // target index still offers End Draw Line.
                if (DrawItem.Kind == 0 || DrawItem.Kind == (int)enm_Kind.Kind_Pipe || DrawItem.Kind == (int)enm_Kind.Kind_Pipe_Old || DrawItem.Kind == (int)enm_Kind.Kind_PolyLine || DrawItem.Kind == (int)enm_Kind.Kind_Polygon || DrawItem.Kind == (int)enm_Kind.Kind_Line || DrawItem.Kind == (int)enm_Kind.Kind_Line_Yoko)
                {
                    if (DrawItem.Kind == 0 || DrawItem.DrawStatus == 0)
                    {
                        EndDrawLine_ToolStripMenuItem.Enabled = true;
                        Delete_ToolStripMenuItem.Enabled = false;
                        Move_toolStripMenuItem.Enabled = false;
                        Cut_ToolStripMenuItem.Enabled = false;
                        Copy_ToolStripMenuItem1.Enabled = false;
                        Paste_ToolStripMenuItem.Enabled = false;
                        Resize_toolStripMenuItem.Enabled = false;
                        modifyToolStripMenuItem.Enabled = false;
                        Rotation_ToolStripMenuItem.Enabled = false;
                        Fill_ToolStripMenuItem.Enabled = false;
                        Frame_ToolStripMenuItem.Enabled = false;
                        moveToFront_ToolStripMenuItem.Enabled = false;
                        moveToBack_ToolStripMenuItem.Enabled = false;
                        Alignment_ToolStripMenuItem.Enabled = false;
                        Text_Property_ToolStripMenuItem.Enabled = false;
                        Image_toolStripMenuItem.Enabled = false;
                        // The flag is also set on this early return, so callers see the menu as
                        // open on both exit paths.
                        Common.gb_ContextMenu = true;
                        return;
                    }
                }
            }

            // Pipes cannot be moved through this menu.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe || Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe_Old) 
            {
                Move_toolStripMenuItem.Enabled = false;
            }
            else
            {
                Move_toolStripMenuItem.Enabled = true;

                if (Common.gi_DrawKind == (int)enm_Kind.Kind_Text)
                {
                    if (Common.gi_TargetIdx[Common.gi_LayerIdx] != -1)
                    {
                        Common._DrawItem DrawItem;
                        DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Common.gi_TargetIdx[Common.gi_LayerIdx], out DrawItem);

                        if (DrawItem.Kind == (int)enm_Kind.Kind_Text)
                        {
                            // The first character of the text is checked: if it is an uppercase
                            // ASCII letter (0x41 'A' to 0x5A 'Z'), Move is disabled. For example,
                            // "B12" starts with 0x42, so it cannot be moved, while "b12" (0x62)
                            // can.
                            int UCode = System.Convert.ToChar(DrawItem._TextInfo.Text.Substring(0, 1));

                            if (UCode >= 0x0041 && UCode <= 0x005A)
                            {
                                Move_toolStripMenuItem.Enabled = false;
                            }
                        }
                    }
                }
            }

            // Polylines, polygons and memos can always be resized. Symbol-like kinds can be
            // resized only on layer 3 with the Disposition view selected, devices also with
            // W_Power, and materials also with W_Trans.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_PolyLine || Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon || Common.gi_DrawKind == (int)enm_Kind.Kind_Memo)
            {
                Resize_toolStripMenuItem.Enabled = true;
            }
            else if ((Common.gi_DrawKind == (int)enm_Kind.KIND_SUPPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_L_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_SERVICE_KUKI || Common.gi_DrawKind == (int)enm_Kind.KIND_CHANGE_SIZE || Common.gi_DrawKind == (int)enm_Kind.Kind_Device || Common.gi_DrawKind == (int)enm_Kind.Kind_Symbol || Common.gi_DrawKind == (int)enm_Kind.Kind_Library || Common.gi_DrawKind == (int)enm_Kind.Kind_Consent_Symbol || Common.gi_DrawKind == (int)enm_Kind.Kind_Consent_Text || Common.gi_DrawKind == (int)enm_Kind.Kind_Material)
                     && Common.gi_LayerIdx == 3 && radioButton_Disposition.Checked)
            {//平面図かつ配置図
                Resize_toolStripMenuItem.Enabled = true;
            }
            else if (Common.gi_DrawKind == (int)enm_Kind.Kind_Device && Common.gi_LayerIdx == 3 && radioButton_W_Power.Checked)
            {
                Resize_toolStripMenuItem.Enabled = true;
            }
            else if (Common.gi_DrawKind == (int)enm_Kind.Kind_Material && Common.gi_LayerIdx == 3 && radioButton_W_Trans.Checked)
            {
                Resize_toolStripMenuItem.Enabled = true;
            }
            else
            {
                Resize_toolStripMenuItem.Enabled = false;
            }

            // Paste depends only on whether a cut or copy is pending, and it replaces whatever the
            // layer and selection checks above set.
            if (Common.gi_DrawMode == (int)enm_DrawMode.DrawMode_Cut || Common.gi_DrawMode == (int)enm_DrawMode.DrawMode_Copy)
            {
                Paste_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                Paste_ToolStripMenuItem.Enabled = false;
            }

            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Box || Common.gi_DrawKind == (int)enm_Kind.Kind_CirBox || Common.gi_DrawKind == (int)enm_Kind.Kind_Cir || Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon)
            {
                Fill_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                Fill_ToolStripMenuItem.Enabled = false;
            }

            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Line || Common.gi_DrawKind == (int)enm_Kind.Kind_Box || Common.gi_DrawKind == (int)enm_Kind.Kind_CirBox || Common.gi_DrawKind == (int)enm_Kind.Kind_Cir || Common.gi_DrawKind == (int)enm_Kind.Kind_PolyLine || Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon || Common.gi_DrawKind == (int)enm_Kind.Kind_Line_Yoko || Common.gi_DrawKind == (int)enm_Kind.Kind_Memo)
            {
                Frame_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                Frame_ToolStripMenuItem.Enabled = false;
            }

            // A gi_Alignment of -1 disables Alignment. It may still be forced off below for pipes
            // and text.
            if (Common.gi_Alignment == -1)
            {
                Alignment_ToolStripMenuItem.Enabled = false;
            }
            else
            {
                Alignment_ToolStripMenuItem.Enabled = true;
            }

            // Editing individual vertices through modifyToolStripMenuItem_Click is offered only
            // for polygons and polylines.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Polygon || Common.gi_DrawKind == (int)enm_Kind.Kind_PolyLine)
            {
                modifyToolStripMenuItem.Enabled = true;
            }
            else
            {
                modifyToolStripMenuItem.Enabled = false;
            }

            if (Common.gi_DrawKind == (int)enm_Kind.KIND_SERVICE_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_SCEPTIONALSERVICE_TEXT ||
                Common.gi_DrawKind == (int)enm_Kind.KIND_SUPPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_TEXT || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_L_TEXT ||
                Common.gi_DrawKind == (int)enm_Kind.KIND_SEPARATION || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_LH || Common.gi_DrawKind == (int)enm_Kind.KIND_PIPESUPORT_ARROW ||
                Common.gi_DrawKind == (int)enm_Kind.Kind_Symbol || Common.gi_DrawKind == (int)enm_Kind.Kind_Hatch || Common.gi_DrawKind == (int)enm_Kind.Kind_Library)
            {
                Rotation_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                Rotation_ToolStripMenuItem.Enabled = false;
            }

            // This runs after the layer and alignment settings, so for pipes and text these three
            // entries end up disabled no matter what was set above.
            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe || Common.gi_DrawKind == (int)enm_Kind.Kind_Pipe_Old || Common.gi_DrawKind == (int)enm_Kind.Kind_Text)
            {
                moveToFront_ToolStripMenuItem.Enabled = false;
                moveToBack_ToolStripMenuItem.Enabled = false;
                Alignment_ToolStripMenuItem.Enabled = false;
            }

            if (Common.gi_DrawKind == (int)enm_Kind.Kind_Memo)
            {
                Text_Property_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                Text_Property_ToolStripMenuItem.Enabled = false;
            }

            // Image is disabled on every path that reaches this point.
            Image_toolStripMenuItem.Enabled = false;

            Common.gb_ContextMenu = true;
        }

        /// <summary>
        /// Starts vertex editing. It finds the first vertex of the target shape that lies within
        /// gi_CorrectValue of the click point and stores its index in g_editZahyoIndex, then draws
        /// resize handles. If no vertex is close enough, the index stays -1 and nothing is drawn.
        /// </summary>
        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.gi_ContextMenu = 3;
            // gi_X and gi_Y hold the click position in zoomed coordinates, so each vertex is
            // scaled by gd_Zoom before the comparison.
            int X = Common.gi_X[Common.gi_LayerIdx];
            int Y = Common.gi_Y[Common.gi_LayerIdx];

            Common.g_editZahyoIndex = -1;

            Common._DrawItem DrawItem;
            DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Common.gi_TargetIdx[Common.gi_LayerIdx], out DrawItem);

            if (DrawItem.Kind == Common.gi_DrawKind)
            {
                if (DrawItem._ZahyoList != null && DrawItem._ZahyoList.Count > 0)
                {
                    for (int cnt = 0; cnt < DrawItem._ZahyoList.Count; cnt++)
                    {
                        // A square hit test with the click at its centre: with zoom 2, a vertex at
                        // (50, 30) maps to (100, 60), and a click at (103, 58) with a correction
                        // value of 5 matches, because both axes are within ±5.
                        if ((int)(DrawItem._ZahyoList[cnt].x * Common.gd_Zoom) >= X - Common.gi_CorrectValue && (int)(DrawItem._ZahyoList[cnt].x * Common.gd_Zoom) <= X + Common.gi_CorrectValue)
                        {
                            if ((int)(DrawItem._ZahyoList[cnt].y * Common.gd_Zoom) >= Y - Common.gi_CorrectValue && (int)(DrawItem._ZahyoList[cnt].y * Common.gd_Zoom) <= Y + Common.gi_CorrectValue)
                            {
                                Common.g_editZahyoIndex = cnt;
                                break;
                            }
                        }
                    }
                }

                if (Common.g_editZahyoIndex == -1) return;

                Pen borderPen = new Pen(DrawClass.get_Color(Common.gi_Piping_Color), System.Convert.ToSingle((int)(Common.gi_Piping_Width * Common.gd_Zoom)));

                // A list of eight points is prepared up front, because drawResizePointsPolygon is
                // called with a count of 8. Slots not filled from _rectPoints stay at (0, 0).
                List<Point> Array_Point = new List<Point>();
                Point temp_Point = new Point();
                for (int i = 0; i < 8; i++)
                {
                    Array_Point.Add(temp_Point);
                }

                // _rectPoints holds unzoomed vertex positions (Esc_Key_Down fills it from
                // _ZahyoList), so each one is scaled to screen space here.
                for (int i = 0; i < _rectPoints.Count; i++)
                {
                    temp_Point = _rectPoints[i];
                    temp_Point.X = (int)(temp_Point.X * Common.gd_Zoom);
                    temp_Point.Y = (int)(temp_Point.Y * Common.gd_Zoom);
                    Array_Point[i] = temp_Point;
                }

                int count;
                DrawClass.drawResizePointsPolygon(Common._g_GraphicLayer, 8, Array_Point, out count);

                // Invalidate queues a repaint of the picture box so the handles drawn on the
                // graphic layer are shown.
                pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Works in two phases. The first finds each place where a vertex of one pipe lies on a
        /// straight segment of another pipe, moves that vertex exactly onto the segment, saves it,
        /// and collects a marker position. The second adds a KIND_SEPARATION item at each collected
        /// position unless a support arrow, separation or LH item already covers exactly the same
        /// rectangle.
        /// </summary>
        private void AutoDrawSeparation()
        {
            List<Common._Zahyo> SeparationZahyoList = new List<Common._Zahyo>();
            Bitmap Bitmap_SeparateionTube = Inst_Draw.Properties.Resources.toolbox_SeparationTube;
            // The marker size is twice the toolbox bitmap size: a 16×16 bitmap gives a 32×32
            // marker.
            float tubeWidth = float.Parse((Bitmap_SeparateionTube.Width * 2).ToString());
            float tubeHeight = float.Parse((Bitmap_SeparateionTube.Height * 2).ToString());

            DataView dv = new DataView(Utils._dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0", Common.gi_LayerIdx, Common.Floor_SelectedIndex, (int)enm_Kind.Kind_Pipe);
            dv.Sort = "ItemIndex ASC";
            if (dv.Count > 0)
            {
                Common._Zahyo temp_Zahyo = new Common._Zahyo();
                // Snap tolerance in drawing units: coordinates within ±8 of each other count as
                // aligned.
                int gi_ZoomLevel = 8;

                for (int cnt = 0; cnt < dv.Count; cnt++)
                {
                    //ML配管
                    Common._DrawItem DrawItem = new Common._DrawItem();
                    DrawClass.get_ViewDrawItem(dv, cnt, out DrawItem);
                    // Pipes in the ML series are never used as the host segment, though their
                    // vertices can still be snapped onto other pipes.
                    if (DrawItem.Series == enm_Series.ML.ToString()) continue;

                    if (DrawItem._ZahyoList != null && DrawItem._ZahyoList.Count > 1)
                    {
                        // Each consecutive vertex pair A→B is one segment of the host pipe.
                        for (int cnt2 = 1; cnt2 < DrawItem._ZahyoList.Count; cnt2++)
                        {
                            Common._Zahyo zahyoA = DrawItem._ZahyoList[cnt2 - 1];
                            Common._Zahyo zahyoB = DrawItem._ZahyoList[cnt2];

                            // Every other pipe row in the same view is scanned for a vertex C
                            // lying on segment A→B.
                            for (int cnt3 = 0; cnt3 < dv.Count; cnt3++)
                            {
                                Common._DrawItem DrawItem2 = new Common._DrawItem();
                                DrawClass.get_ViewDrawItem(dv, cnt3, out DrawItem2);

                                if (DrawItem2.Kind == (int)enm_Kind.Kind_Pipe)
                                {
                                    if (DrawItem.ItemIndex != DrawItem2.ItemIndex && DrawItem2._ZahyoList != null && DrawItem2._ZahyoList.Count > 0)
                                    {
                                        for (int cnt4 = 0; cnt4 < DrawItem2._ZahyoList.Count; cnt4++)
                                        {
                                            Common._Zahyo zahyoC = DrawItem2._ZahyoList[cnt4];

                                            //垂直
                                            if (zahyoC.x - gi_ZoomLevel <= zahyoA.x && zahyoC.x + gi_ZoomLevel >= zahyoA.x && zahyoC.x - gi_ZoomLevel <= zahyoB.x && zahyoC.x + gi_ZoomLevel >= zahyoB.x && zahyoC.y >= zahyoA.y && zahyoC.y <= zahyoB.y)
                                            {
                                                //点A,B以外
                                                if ((!(zahyoA.x - gi_ZoomLevel <= zahyoC.x && zahyoC.x <= zahyoA.x + gi_ZoomLevel && zahyoA.y - gi_ZoomLevel <= zahyoC.y && zahyoC.y <= zahyoA.y + gi_ZoomLevel)) &&
                                                     (!(zahyoB.x - gi_ZoomLevel <= zahyoC.x && zahyoC.x <= zahyoB.x + gi_ZoomLevel && zahyoB.y - gi_ZoomLevel <= zahyoC.y && zahyoC.y <= zahyoB.y + gi_ZoomLevel)))
                                                {
                                                    temp_Zahyo = zahyoC;
                                                    // The vertex is moved horizontally onto the
                                                    // segment's x and keeps its own y. The change is
                                                    // saved to that pipe before the marker position is
                                                    // derived.
                                                    temp_Zahyo.x = zahyoA.x;
                                                    temp_Zahyo.y = zahyoC.y;

                                                    DrawItem2._ZahyoList[cnt4] = temp_Zahyo;
                                                    DrawClass.Set_D_DrawItem(DrawItem2, true);

                                                    // The marker is raised by half the tube height,
                                                    // divided by gd_Zoom, so that it is centred on the
                                                    // junction vertically.
                                                    temp_Zahyo.y = (int)(temp_Zahyo.y - ((int)(tubeHeight / 2) / Common.gd_Zoom));
                                                    zahyoC = temp_Zahyo;
                                                    SetSeparationZahyoList(SeparationZahyoList, zahyoC);
                                                    // Only the first matching vertex of each other pipe
                                                    // is used per segment.
                                                    break;
                                                }
                                            }
                                            //水平
                                            else if (zahyoC.y - gi_ZoomLevel <= zahyoA.y && zahyoC.y + gi_ZoomLevel >= zahyoA.y && zahyoC.y - gi_ZoomLevel <= zahyoB.y && zahyoC.y + gi_ZoomLevel >= zahyoB.y && zahyoC.x >= zahyoA.x && zahyoC.x <= zahyoB.x)
                                            {
                                                //点A,B以外
                                                if ((!(zahyoA.x - gi_ZoomLevel <= zahyoC.x && zahyoC.x <= zahyoA.x + gi_ZoomLevel && zahyoA.y - gi_ZoomLevel <= zahyoC.y && zahyoC.y <= zahyoA.y + gi_ZoomLevel)) &&
                                                     (!(zahyoB.x - gi_ZoomLevel <= zahyoC.x && zahyoC.x <= zahyoB.x + gi_ZoomLevel && zahyoB.y - gi_ZoomLevel <= zahyoC.y && zahyoC.y <= zahyoB.y + gi_ZoomLevel)))
                                                {
                                                    temp_Zahyo = zahyoC;
                                                    temp_Zahyo.y = zahyoA.y;

                                                    DrawItem2._ZahyoList[cnt4] = temp_Zahyo;
                                                    DrawClass.Set_D_DrawItem(DrawItem2, true);

                                                    // The marker is raised by half the tube height from
                                                    // the segment's y, without dividing by the zoom
                                                    // here.
                                                    temp_Zahyo.y = zahyoA.y - (int)(tubeHeight / 2);
                                                    zahyoC = temp_Zahyo;

                                                    SetSeparationZahyoList(SeparationZahyoList, zahyoC);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (SeparationZahyoList.Count > 0)
            {
                for (int cnt = 0; cnt < SeparationZahyoList.Count; cnt++)
                {
                    // X is moved left by half the tube width so the marker is centred
                    // horizontally. For example, a position x of 200 with a 32-wide tube gives X =
                    // 184.
                    int X = SeparationZahyoList[cnt].x - (int)(tubeWidth / 2);
                    int Y = SeparationZahyoList[cnt].y;

                    // With gd_Zoom = 2 and X = 184, X_St = 92 and X_Ed = 92 + 32 = 124.
                    // Convert.ToInt32 rounds halves to the nearest even number.
                    int X_St = System.Convert.ToInt32(X / Common.gd_Zoom);
                    int Y_St = System.Convert.ToInt32(Y / Common.gd_Zoom);
                    int X_Ed = System.Convert.ToInt32(X / Common.gd_Zoom) + (int)tubeWidth;
                    int Y_Ed = System.Convert.ToInt32(Y / Common.gd_Zoom) + (int)tubeHeight;
                    bool Exists = false;
                    dv = new DataView(Utils._dt_D_DrawItem);
                    dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3} OR Kind={4}) AND Delete=0", Common.gi_LayerIdx, Common.Floor_SelectedIndex, (int)enm_Kind.KIND_PIPESUPORT_ARROW, (int)enm_Kind.KIND_SEPARATION, (int)enm_Kind.KIND_PIPESUPORT_LH);
                    dv.Sort = "ItemIndex ASC";
                    // 明細データ分繰り返す
                    if (dv.Count > 0)
                    {
                        for (int cnt2 = 0; cnt2 < dv.Count; cnt2++)
                        {
                            Common._DrawItem DrawItem = new Common._DrawItem();
                            DrawClass.get_ViewDrawItem(dv, cnt2, out DrawItem);
                            // A marker counts as existing only when both corners match exactly; an
                            // item that overlaps only partly does not block a new one.
                            if (DrawItem.X_St == X_St && DrawItem.Y_St == Y_St)
                            {
                                if (DrawItem.X_Ed == X_Ed && DrawItem.Y_Ed == Y_Ed)
                                {
                                    Exists = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (Exists == false)
                    {
                        Common._DrawItem DrawItem;
                        // gi_DrawKind is left as KIND_SEPARATION after this method returns.
                        Common.gi_DrawKind = (int)enm_Kind.KIND_SEPARATION;

                        // The per-layer, per-floor item counter is incremented before the item is
                        // created, so the new item gets the next index.
                        Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex]++;
                        Common.gi_X_St[Common.gi_LayerIdx] = System.Convert.ToInt32(X / Common.gd_Zoom);
                        Common.gi_Y_St[Common.gi_LayerIdx] = System.Convert.ToInt32(Y / Common.gd_Zoom);
                        Common.gi_X[Common.gi_LayerIdx] = System.Convert.ToInt32(X / Common.gd_Zoom) + (int)tubeWidth;
                        Common.gi_Y[Common.gi_LayerIdx] = System.Convert.ToInt32(Y / Common.gd_Zoom) + (int)tubeHeight;
                        Common.gi_X_Ed[Common.gi_LayerIdx] = Common.gi_X[Common.gi_LayerIdx];
                        Common.gi_Y_Ed[Common.gi_LayerIdx] = Common.gi_Y[Common.gi_LayerIdx];

                        Common.gi_FillStyleIdx = (int)enm_Fill.FILL_ON;

                        // The call receives only the end point, so the start point, kind and fill
                        // style set above reach it through the Common fields.
                        DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Common._g_GraphicLayer, Common.gi_X[Common.gi_LayerIdx], Common.gi_Y[Common.gi_LayerIdx], out DrawItem);
                    }
                }
            }
        }

        /// <summary>
        /// Adds Chk_Zahyo to the list unless an entry with the same x and y is already there. This
        /// keeps a junction found from both of its pipes from producing two markers, and the scan
        /// is linear in the list size.
        /// </summary>
        private void SetSeparationZahyoList(List<Common._Zahyo> SeparationZahyoList, Common._Zahyo Chk_Zahyo)
        {
            bool exists = false;
            if (SeparationZahyoList.Count > 0)
            {
                for (int cnt = 0; cnt < SeparationZahyoList.Count; cnt++)
                {
                    if (SeparationZahyoList[cnt].x == Chk_Zahyo.x)
                    {
                        if (SeparationZahyoList[cnt].y == Chk_Zahyo.y)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }

            if (exists == false)
            {
                SeparationZahyoList.Add(Chk_Zahyo);
            }
        }
    }
}
