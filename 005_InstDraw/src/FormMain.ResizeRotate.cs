/*
 * Handles the mouse-up and paint side of interactive shape editing on the drawing picture box. The
 * selection rectangle is held as four corners in _rectPoints and is resized, rotated and committed
 * into the shared state in Common. pictbox_MouseUp first finishes the work for the current draw
 * kind: text box placement, range pick, or delete-and-move of a selection. It then applies the
 * pending move, resize or rotate gesture, recomputes the centre _rotateCent, the per-corner
 * _rectOffset and the rotate handle _rotateMove, and invalidates the picture box so pictbox_Paint
 * redraws the outline. Screen coordinates are divided by Common.gd_Zoom before they are stored as
 * item coordinates. The resize runs before the centre and handle are recomputed, so those read the
 * new corners.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;
using System.Drawing.Drawing2D;
using System.Reflection;
using static Inst_Draw.Module.Common;
using ClosedXML.Excel;
namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        //2点を作図できるオブジェクトのサイズを変更
        private void setResize2XY(int iX, int iY)
        {
            // _lockPt holds one flag per corner (0 top-left, 1 top-right, 2 bottom-left, 3
            // bottom-right), and their sum is the number of fixed corners. With one fixed corner,
            // the cursor (iX, iY) becomes the diagonally opposite corner and the other two take
            // one coordinate from each. With two fixed corners along one edge, only the opposite
            // edge follows the cursor, on one axis. Any other count, or a diagonal pair, leaves
            // the rectangle unchanged.
            int iPtnCnt = _lockPt[0] + _lockPt[1] + _lockPt[2] + _lockPt[3];
            if (iPtnCnt == 1)
            {
                // The same assignments are made whether |_angle| is below 90 or not, so either way
                // the corners move along unrotated screen axes.
                if (Math.Abs(_angle) < 90)
                {
                    if (_lockPt[0] == 1)   //0:左上
                    {
                        // Example with top-left fixed at (10,20) and the cursor at (50,80): corner
                        // 1 becomes (50,20), corner 2 becomes (10,80) and corner 3 becomes
                        // (50,80).
                        setXY2RectPoints(iX, _rectPoints[0].Y, 1);   //1:右上
                        setXY2RectPoints(_rectPoints[0].X, iY, 2);  //2:左下←ここに注意
                        setXY2RectPoints(iX, iY, 3);
                    }
                    else if (_lockPt[1] == 1)
                    {
                        // Top-right is fixed, so the cursor becomes the bottom-left corner; corner
                        // 0 takes the cursor's X and keeps the top Y, and corner 3 keeps its right
                        // X and takes the cursor's Y.
                        setXY2RectPoints(iX, _rectPoints[1].Y, 0);   //0:左上
                        setXY2RectPoints(iX, iY, 2);  //2:左下
                        setXY2RectPoints(_rectPoints[1].X, iY, 3);  //3:右下
                    }
                    else if (_lockPt[2] == 1)
                    {
                        // Bottom-left is fixed, so the cursor becomes the top-right corner; corner
                        // 0 keeps its X and takes the cursor's Y, and corner 3 takes the cursor's
                        // X and the bottom Y of corner 2.
                        setXY2RectPoints(_rectPoints[0].X, iY, 0);   //0:左上
                        setXY2RectPoints(iX, iY, 1);  //1:右上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 3);  //3:右下
                    }
                    else if (_lockPt[3] == 1)
                    {
                        // Bottom-right is fixed, so the cursor becomes the top-left corner; corner
                        // 1 keeps the right X of corner 1 and takes the cursor's Y, and corner 2
                        // takes the cursor's X and the bottom Y of corner 2.
                        setXY2RectPoints(iX, iY, 0);   //0:左上
                        setXY2RectPoints(_rectPoints[1].X, iY, 1);   //1:右上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 2);  //2:左下←ここに注意
                    }
                }
                else
                {
                    if (_lockPt[0] == 1)   //0:左上
                    {
                        setXY2RectPoints(iX, _rectPoints[0].Y, 1);   //1:右上
                        setXY2RectPoints(_rectPoints[0].X, iY, 2);  //2:左下←ここに注意
                        setXY2RectPoints(iX, iY, 3);
                    }
                    else if (_lockPt[1] == 1)
                    {
                        setXY2RectPoints(iX, _rectPoints[1].Y, 0);   //0:左上
                        setXY2RectPoints(iX, iY, 2);  //2:左下
                        setXY2RectPoints(_rectPoints[1].X, iY, 3);  //3:右下
                    }
                    else if (_lockPt[2] == 1)
                    {
                        setXY2RectPoints(_rectPoints[0].X, iY, 0);   //0:左上
                        setXY2RectPoints(iX, iY, 1);  //1:右上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 3);  //3:右下
                    }
                    else if (_lockPt[3] == 1)
                    {
                        setXY2RectPoints(iX, iY, 0);   //0:左上
                        setXY2RectPoints(_rectPoints[1].X, iY, 1);   //1:右上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 2);  //2:左下←ここに注意
                    }                    
                }
            }
            if (iPtnCnt == 2)
            {
                if (Math.Abs(_angle) < 90)
                {
                    // Top edge fixed: only the bottom corners move, each keeping its own X and
                    // taking the cursor's Y, so only the height changes.
                    if (_lockPt[0] == 1 && _lockPt[1] == 1)
                    {
                        setXY2RectPoints(_rectPoints[2].X, iY, 2);  //2:左下←ここに注意
                        setXY2RectPoints(_rectPoints[3].X, iY, 3);  //3:右下
                    }
                    else if (_lockPt[2] == 1 && _lockPt[3] == 1)
                    {
                        setXY2RectPoints(_rectPoints[0].X, iY, 0);   //0:左上
                        setXY2RectPoints(_rectPoints[1].X, iY, 1);   //1:右上
                    }
                    else if (_lockPt[1] == 1 && _lockPt[3] == 1)
                    {
                        // Right edge (corners 1 and 3) fixed: the left corners take the cursor's X
                        // and keep their Y, so only the width changes.
                        setXY2RectPoints(iX, _rectPoints[0].Y, 0);   //0:左上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 2);  //2:左下←ここに注意
                    }
                    else if (_lockPt[0] == 1 && _lockPt[2] == 1)
                    {
                        // Left edge (corners 0 and 2) fixed: the right corners take the cursor's X
                        // and keep their Y.
                        setXY2RectPoints(iX, _rectPoints[1].Y, 1);   //1:右上
                        setXY2RectPoints(iX, _rectPoints[3].Y, 3);  //3:右下
                    }
                }
                else
                {
                    if (_lockPt[0] == 1 && _lockPt[1] == 1)
                    {
                        setXY2RectPoints(_rectPoints[2].X, iY, 2);  //2:左下←ここに注意
                        setXY2RectPoints(_rectPoints[3].X, iY, 3);  //3:右下
                    }
                    else if (_lockPt[2] == 1 && _lockPt[3] == 1)
                    {
                        setXY2RectPoints(_rectPoints[0].X, iY, 0);   //0:左上
                        setXY2RectPoints(_rectPoints[1].X, iY, 1);   //1:右上
                    }
                    else if (_lockPt[1] == 1 && _lockPt[3] == 1)
                    {
                        setXY2RectPoints(iX, _rectPoints[0].Y, 0);   //0:左上
                        setXY2RectPoints(iX, _rectPoints[2].Y, 2);  //2:左下←ここに注意
                    }
                    else if (_lockPt[0] == 1 && _lockPt[2] == 1)
                    {
                        setXY2RectPoints(iX, _rectPoints[1].Y, 1);   //1:右上
                        setXY2RectPoints(iX, _rectPoints[3].Y, 3);  //3:右下
                    }
                }

            }
        }
        //回転後の角度を出す
        private void setRotate2Angle(int iX, int iY)
        {
            // Gives the cursor's angle around _rotateCent in degrees, shifted by 90 so that a
            // cursor straight above the centre reads 0: atan2(-1, 0) is -90 degrees, plus 90 gives
            // 0. A cursor straight to the right gives 90. Because screen Y grows downward, the
            // value grows clockwise, within (-90, 270].
            double angle = Math.Atan2(iY - _rotateCent.Y, iX - _rotateCent.X);
            _angle = angle * 180.0 / Math.PI + 90;
        }
        //回転させる座標を出す
        private void rotateXY(Point iP, double pRadian, ref Point oP)
        {
            // Rotates iP about _rotateCent by pRadian with the standard rotation matrix and writes
            // the rounded result into oP. With screen Y pointing down, a positive angle turns
            // clockwise: centre (0,0), point (10,0) and pRadian π/2 give (0,10), below the centre.
            double xx = Convert.ToDouble(iP.X - _rotateCent.X);
            double yy = Convert.ToDouble(iP.Y - _rotateCent.Y);
            oP.X = Convert.ToInt32(_rotateCent.X + xx * Math.Cos(pRadian) - yy * Math.Sin(pRadian));
            oP.Y = Convert.ToInt32(_rotateCent.Y + xx * Math.Sin(pRadian) + yy * Math.Cos(pRadian));
        }
        private void pictbox_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the shape-drawing mode edits the selection rectangle. MoveMainLayer has its own
            // branch at the end, and every other mode does nothing on release.
            if (Common.gi_DrawMode == (int)Common.DrawModeKind.Kaku_ZUKEI)
            {
                // State 1 runs the full path: the draw-kind work, then the gesture, then the
                // handle layout, and usually it moves on to state 2. State 2 only refreshes the
                // handles for the targeted item.
                if (_iStat == 1)
                {
                    int drawlayer;
                    switch (Common.gi_DrawKind)
                    {
                        case (int)Common._DrawKind.DrawKind_textbox:
                            {
                                // The raw screen corners are stored first. They are replaced by
                                // zoom-corrected values only when the drag is large enough below.
                                Common.gi_X_St[Common.gi_LayerIdx] = _rectPoints[0].X;
                                Common.gi_Y_St[Common.gi_LayerIdx] = _rectPoints[0].Y;
                                Common.gi_X[Common.gi_LayerIdx] = _rectPoints[3].X;
                                Common.gi_Y[Common.gi_LayerIdx] = _rectPoints[3].Y;
                                if (Common.gb_TextBox_Status == (int)TextBox_Status_Kind.StringBrank)
                                {
                                    // A drag no larger than 20 pixels on both axes returns early,
                                    // so the text box stays hidden and the handle layout below is
                                    // skipped. Example: a drag from (100,100) to (110,130)
                                    // proceeds, because its height of 30 exceeds 20.
                                    if (Math.Abs(_rectPoints[3].X - _rectPoints[0].X) > 20 || Math.Abs(_rectPoints[3].Y - _rectPoints[0].Y) > 20)
                                    { 
                                        // Min and max normalise the rectangle whatever direction
                                        // was dragged, and dividing by gd_Zoom turns screen pixels
                                        // into item coordinates. At zoom 2.0, a screen X of 300 is
                                        // stored as 150.
                                        Common.gi_X_St[Common.gi_LayerIdx] = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                        Common.gi_Y_St[Common.gi_LayerIdx] = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                        Common.gi_X_Ed[Common.gi_LayerIdx] = Convert.ToInt32(Math.Max(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                        Common.gi_Y_Ed[Common.gi_LayerIdx] = Convert.ToInt32(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                        Common.gi_X[Common.gi_LayerIdx] = Common.gi_X_Ed[Common.gi_LayerIdx];
                                        Common.gi_Y[Common.gi_LayerIdx] = Common.gi_Y_Ed[Common.gi_LayerIdx];
                                        Module.Common._DrawItem pd_DrawItem;
                                        // Finishes the draw operation on the current layer with
                                        // the normalised start point; the returned item is not
                                        // used on this path.
                                        Module.DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Common.gi_X_St[Common.gi_LayerIdx], Common.gi_Y_St[Common.gi_LayerIdx], out pd_DrawItem);

                                        //文字ボックスの座標位置	
                                        int iX = Math.Min(_rectPoints[0].X, _rectPoints[3].X);
                                        // Together with iX, this is the rectangle's top-left in
                                        // screen pixels, not divided by zoom, because the text box
                                        // is a control laid over the picture.
                                        int iY = Math.Min(_rectPoints[0].Y, _rectPoints[3].Y);
                                        int iWidth = Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X);
                                        int iHeight = Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y);
                                        //      textBoxOffsetを求める	
                                        int Sx; int Sy;
                                        // Sx and Sy are the panel's scroll offsets; subtracting
                                        // them below places the text box over the dragged area
                                        // inside the scrolled panel.
                                        get_textBoxStringLocation(out Sx, out Sy);

                                        textBoxString.Left = iX - Sx;
                                        textBoxString.Top = iY - Sy;
                                        textBoxString.Width = iWidth;
                                        textBoxString.Height = iHeight;
                                        textBoxString.Font = Common.g_Font;

                                        if (Common.gb_TextBox_Status == (int)TextBox_Status_Kind.StringBrank)
                                        {
                                            // The empty box is shown and the status moves to
                                            // StringInput, so a later release no longer passes the
                                            // StringBrank test above.
                                            textBoxString.Text = "";
                                            textBoxString.Visible = true;
                                            Common.gb_TextBox_Status = (int)TextBox_Status_Kind.StringInput;
                                            //テキストボックスを表示

                                            // privateメソッドの呼び出し
                                            textBoxString.GetType().InvokeMember("OnClick",
                                                                           BindingFlags.NonPublic |
                                                                           BindingFlags.Instance |
                                                                           BindingFlags.InvokeMethod,
                                                                           null, textBoxString, new object[] { System.EventArgs.Empty });
                                            // The reflection call above invokes the text box's
                                            // non-public OnClick, which raises its Click handlers
                                            // as a real click would. Focus then lets typing start
                                            // at once.
                                            textBoxString.Focus();
                                            //文字列を表示した後は始点は初期化する
                                            Common.gi_X_St[Common.gi_LayerIdx] = -1;
                                            // With the X start above, marks the layer's start
                                            // point as unset (-1) once the input box is open.
                                            Common.gi_Y_St[Common.gi_LayerIdx] = -1;
                                        }
                                        else
                                        {
                                            Common.gb_TextBox_Status = (int)TextBox_Status_Kind.StringInput2;
                                            _iStat = 1;
                                            _iMove = 1;
                                        }
                                        // Refreshes undo/redo availability for this layer and
                                        // re-enables the zoom controls after the commit.
                                        this.onoff_UndoRedo_rap(Common.gi_LayerIdx, true);
                                        ZoomControlChange(true);
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                            break;
                        case (int)Common._DrawKind.DrawKind_LPick:
                            //要素を計算し直す
                            drawlayer = 0;
                            // A range pick always works on layer 0 and also sets the active layer
                            // index to 0.
                            Common.gi_LayerIdx = 0;
                            Common.gi_X_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                            Common.gi_Y_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                            Common.gi_X_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                            Common.gi_Y_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                            Common.gi_X[drawlayer] = Common.gi_X_Ed[drawlayer];
                            Common.gi_Y[drawlayer] = Common.gi_Y_Ed[drawlayer];
                            Module.Common._DrawItem ld_DrawItem;
                            // Unlike the text box path, the cursor position e.X, e.Y is passed
                            // here, in screen pixels.
                            Module.DrawClass.pictureBox_MouseDown_End(drawlayer, Module.Common._g_GraphicLayer, e.X, e.Y, out ld_DrawItem);
                            RedrawAll(false);
                            // The start X is reset to -1 after the redraw, and initializeDrawInfo
                            // then clears the drawing state for the next pick.
                            Common.gi_X_St[drawlayer] = -1;
                            initializeDrawInfo();
                            this.onoff_UndoRedo_rap(drawlayer, true);
                            ZoomControlChange(true);
                            break;
                        case (int)Common._DrawKind.DrawKind_ScrZoom:
                            // A screen-zoom rubber band returns without laying out handles or
                            // advancing _iStat.
                            return;
                        case (int)Common._DrawKind.DrawKind_Delete:
                            // A gi_MultSelect value other than -1 means multi-select is active.
                            // The rectangle is committed as a delete-range item and everything is
                            // redrawn with del_all set.
                            if (Common.gi_MultSelect != -1)
                            {
                                drawlayer = Common.gi_LayerIdx;
                                Common.gi_X_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                Common.gi_Y_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                Common.gi_X_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                Common.gi_Y_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                Common.gi_X[drawlayer] = Common.gi_X_Ed[drawlayer];
                                Common.gi_Y[drawlayer] = Common.gi_Y_Ed[drawlayer];
                                Module.Common._DrawItem d_DrawItem;
                                // The committed item is also stored in g_SelectDrawItem. The
                                // non-multi-select path later subtracts its start point from the
                                // next commit's start point to get the move offset.
                                Module.DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Module.Common._g_GraphicLayer, e.X, e.Y, out d_DrawItem);
                                //先にセットしておいて、まとめ削除してをやる
                                Common.g_SelectDrawItem = d_DrawItem;
                                // Targets the last item on this layer and floor. gi_ItemIndex is
                                // the next index to assign, so one is subtracted, with a floor of
                                // 0 when the layer is empty.
                                int idx = Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex] - 1;
                                if (idx < 0) { idx = 0; }
                                Common.gi_TargetIdx[Common.gi_LayerIdx] = idx;
                                bool del_all = true;
                                RedrawAll(del_all);
                                // Leaves multi-select, and alignment mode as well if it is on,
                                // once the range has been processed.
                                Set_MultSelect_Off(false);
                                //2021.3.31 レイヤ修正中の不具合解消対応
                                if (Common.gi_Alignment != -1)
                                {
                                    Set_Alignment_Off(false);
                                }
                            }
                            else
                            {
                                //何も選択されていなかった場合には、何もしない
                                if (Common._SelectDrawItemList.Count == 0)
                                {
                                    return;
                                }

                                //先にまとめて削除を処理する
                                drawlayer = Common.gi_LayerIdx;
                                Common.gi_X_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                Common.gi_Y_St[drawlayer] = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                Common.gi_X_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                                Common.gi_Y_Ed[drawlayer] = Convert.ToInt32(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                                Common.gi_X[drawlayer] = Common.gi_X_Ed[drawlayer];
                                Common.gi_Y[drawlayer] = Common.gi_Y_Ed[drawlayer];
                                Module.Common._DrawItem dd_DrawItem;
                                Module.DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Module.Common._g_GraphicLayer, e.X, e.Y, out dd_DrawItem);
                                //要素を計算し直す
                                // まとめて削除した後に要素を書き換える
                                //削除した要素を加算させるには、要素全体を移動しないといけない。
                                //この際には【最初のアイテムが残ってる】ことが条件！！
                                int gX_ed = dd_DrawItem.X_St - Common.g_SelectDrawItem.X_St;
                                // The move offset is the difference between this commit's start
                                // point and the stored item's start point, in item coordinates. A
                                // stored X_St of 100 and a new X_St of 130 give gX_ed 30, so every
                                // selected item and vertex shifts by 30.
                                int gY_ed = dd_DrawItem.Y_St - Common.g_SelectDrawItem.Y_St;

                                {
                                    //選択されているアイテムが移動していたら、選択している対象の再描画を行い
                                    List<Common._DrawItem> list = new List<Common._DrawItem>();
                                    // The old selection is set aside and _SelectDrawItemList
                                    // starts empty again. The loop reads the old items and adds
                                    // the moved ones to the new list.
                                    list = Common._SelectDrawItemList;
                                    //とりあえず、描画した要素を全て削除する
                                    Common._SelectDrawItemList = new List<Common._DrawItem>();

                                    for (int ii = 0; ii < list.Count; ii++)
                                    {
                                        //IDが同じ場合、処理をして再登録する
                                        var d_item = list[ii];
                                        // Items of the Delete kind are not moved. Each other item
                                        // is first written with Select 0 and the SelectDel flag so
                                        // it drops out at its old place. It is then written again
                                        // at the shifted position under a new ItemIndex, with the
                                        // flag cleared.
                                        if (d_item.Kind != (int)Common._DrawKind.DrawKind_Delete)
                                        {
                                            var d_item_old = d_item;   //古い要素も残しておく
                                                                       //一度描画を消す
                                            d_item.Select = 0;
                                            d_item.Delete = (int)Common._DeleteFlag.SelectDel;
                                            Module.DrawClass.Set_D_DrawItem(d_item, true);

                                            // The item takes the current next-free index, and the
                                            // counter is advanced after it is written, so each
                                            // moved item gets a distinct index in loop order.
                                            int itemindex = Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex];
                                            d_item_old.ItemIndex = itemindex;
                                            d_item_old.X_St += gX_ed;
                                            d_item_old.Y_St += gY_ed;
                                            d_item_old.X_Ed += gX_ed;
                                            d_item_old.Y_Ed += gY_ed;
                                            d_item_old.Select = 0;
                                            d_item_old.Delete = (int)Common._DeleteFlag.NULL;
                                            // Areas and polylines also keep vertices in
                                            // _ZahyoList. Each vertex is read, shifted by the same
                                            // offset and stored back at its index; other kinds
                                            // move by their start and end points only.
                                            if (d_item_old.Kind == (int)Common._DrawKind.DrawKind_AREA || d_item_old.Kind == (int)Common._DrawKind.DrawKind_Polyline)
                                            {
                                                //IDに属する座標情報を移動
                                                if (d_item_old._ZahyoList != null && d_item_old._ZahyoList.Count > 0)
                                                {
                                                    Common._Zahyo row;
                                                    for (int j = 0; j < d_item_old._ZahyoList.Count; j++)
                                                    {
                                                        row = d_item_old._ZahyoList[j];
                                                        row.x += gX_ed;
                                                        row.y += gY_ed;
                                                        d_item_old._ZahyoList[j] = row;

                                                    }

                                                }
                                            }
                                            Module.DrawClass.Set_D_DrawItem(d_item_old, true);


                                            Common._SelectDrawItemList.Add(d_item_old);
                                            itemindex = Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex];
                                            Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex]++;
                                            // If the undo index equalled the counter before the
                                            // increment, it is advanced with it so the two stay
                                            // level; otherwise it is left where it was.
                                            if (Common.gi_UndoItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex] == itemindex)
                                            {
                                                Common.gi_UndoItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex]++;
                                            }
                                        }
                                    }
                                    // After the loop, the range item itself is flagged SelectDel
                                    // and g_SelectDrawItem is reset, so the next commit has no
                                    // stored start point to measure from.
                                    dd_DrawItem.Select = 0;
                                    dd_DrawItem.Delete = (int)Common._DeleteFlag.SelectDel;
                                    Module.DrawClass.Set_D_DrawItem(dd_DrawItem, true);
                                    Common.g_SelectDrawItem = new Common._DrawItem();
                                }
                            }
                            this.onoff_UndoRedo_rap(drawlayer, true);
                            ZoomControlChange(true);
                            break;
                    }
                    // The gesture phase depends on _iMove, the kind of drag in progress: move,
                    // resize or rotate.
                    if (_iMove == (int)Common._Move.Move || _iMove == (int)Common._Move.DStart)
                    {
                        // 有効エリア外
                        if (InWorkArea(sender, e) == false)
                        {
                            // A release outside the picture box only redraws and returns, so the
                            // corners, handles and _iStat stay as they were.
                            RedrawAll(false);
                            return;
                        }
                        else
                        {
                            // 始点の逆クリック判定
                            if (Mouse_Move_Done(sender, e))
                            {
                                // When Mouse_Move_Done returns true, this path redraws and returns
                                // without the handle layout below.
                                RedrawAll(false);
                                return;
                            }
                        }
                    }
                    else if (_iMove == (int)Common._Move.Zoom)
                    {
                        // Holding Shift draws the fixed-form object instead of resizing the
                        // rectangle to the cursor.
                        if ((Control.ModifierKeys & Keys.Shift) == System.Windows.Forms.Keys.Shift)
                        {
                            draw_FixedFormObject();
                        }
                        else
                        {
                            int iX = e.X;
                            int iY = e.Y;
                            if (Common.gi_DrawKind == (int)Common._DrawKind.DrawKind_Polyline || (int)Common._DrawKind.DrawKind_AREA == Common.gi_DrawKind)
                            {
                                // Polylines and areas take the cursor in item coordinates, so it
                                // is divided by gd_Zoom; other kinds resize in screen pixels.
                                iX = (int)(e.X / Common.gd_Zoom);
                                iY = (int)(e.Y / Common.gd_Zoom);
                            }
                            setResize2XY(iX, iY);
                            // The handle position and _radius depend on the new corners, so they
                            // are recomputed right after the resize.
                            calc_RotateRadius();
                        }
                    }
                    else if (_iMove == (int)Common._Move.Rotate)
                    {
                        // The angle is computed as in setRotate2Angle and is shared as a float in
                        // gf_Angle. _radian is _angle minus 90 in radians, which is the raw atan2
                        // value. Example: a cursor straight above the centre gives _angle 0 and
                        // _radian -π/2, so the handle placed below lands above the centre.
                        double dWorkAngle = Math.Atan2(e.Y - _rotateCent.Y, e.X - _rotateCent.X);
                        _angle = dWorkAngle * 180.0 / Math.PI + 90;
                        Common.gf_Angle = (float)_angle;
                        _radian = (_angle - 90) * Math.PI / 180;
                    }
                    // The centre is the integer midpoint of corners 0 and 3. Corners (10,20) and
                    // (51,80) give (30,50), with the half pixel truncated.
                    _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
                    _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;

                    // Each corner is written back through setXY2RectPoints, and its offset from
                    // the new centre is stored in _rectOffset. The offsets must follow the centre
                    // update above, or they would be measured from the old centre.
                    for (int i = 0; i < 4; i++)
                    {
                        setXY2RectPoints(_rectPoints[i].X, _rectPoints[i].Y, i);
                        Point tempPoint_offset = _rectOffset[i];
                        tempPoint_offset.X = _rectPoints[i].X - _rotateCent.X;
                        tempPoint_offset.Y = _rectPoints[i].Y - _rotateCent.Y;
                        _rectOffset[i] = tempPoint_offset;
                    }
                    //回転してる角度に合わせて座標を反映させる
                    //1.中心の座標をoffsetとして持っておく
                    //2.回転させる座標を計算して対象の座標にあてはめる
                    Point tempPoint2 = _rotateMove;
                    // The rotate handle sits _radius away from the centre in the direction of
                    // _radian.
                    tempPoint2.X = Convert.ToInt32(_rotateCent.X + Math.Cos(_radian) * _radius);
                    tempPoint2.Y = Convert.ToInt32(_rotateCent.Y + Math.Sin(_radian) * _radius);
                    _rotateMove = tempPoint2;
                    // Invalidate after the reset queues pictbox_Paint, which draws the outline
                    // while _iStat is neither 0 nor 3.
                    reset_RectPoints_Actual();
                    ((PictureBox)sender).Invalidate();
                    // Only ordinary shapes advance to state 2; polylines, areas and screen zoom
                    // stay at 1.
                    if (_iStat == 1
                        && Common.gi_DrawKind != (int)Common._DrawKind.DrawKind_Polyline
                            && (int)Common._DrawKind.DrawKind_AREA != Common.gi_DrawKind
                            && Common.gi_DrawKind != (int)Common._DrawKind.DrawKind_ScrZoom)
                    {
                        _iStat = 2;
                    }
                }
                else if (_iStat == 2)
                {
                    // State 2 refreshes the handles only when the layer has a target item; -1
                    // means it has none.
                    if (Common.gi_TargetIdx[Common.gi_LayerIdx] == -1)
                    {
                        return;
                    }
                    //選択中の要素を取得する
                    DataView dv = new DataView(Module.Utils._dt_D_DrawItem);
                    // Looks up the target's row by layer, floor and item index in the shared item
                    // table. No row, a NULL kind or a SelectDel flag ends the handler with nothing
                    // changed.
                    dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.gi_TargetIdx[Common.gi_LayerIdx]);
                    dv.Sort = "ItemIndex ASC";
                    if (dv.Count > 0)
                    {
                        Common._DrawItem t_DrawItem = new Common._DrawItem();
                        Module.DrawClass.get_ViewDrawItem(dv, 0, out t_DrawItem);
                        if (t_DrawItem.Kind == (int)Common._DrawKind.DrawKind_NULL || t_DrawItem.Delete == (int)Common._DeleteFlag.SelectDel)
                        {
                            return;
                        }
                        // An image keeps its handles only when RBtn_SelectedIndex is 2 or 3;
                        // otherwise the release is ignored.
                        if (t_DrawItem.Kind == (int)Common._DrawKind.DrawKind_Image && Common.RBtn_SelectedIndex != 2 && Common.RBtn_SelectedIndex != 3)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Uses the same centre, offset and handle computation as state 1, followed by
                    // an overlap check for the handle.
                    _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
                    _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;

                    for (int i = 0; i < 4; i++)
                    {
                        setXY2RectPoints(_rectPoints[i].X, _rectPoints[i].Y, i);
                        Point tempPoint_offset = _rectOffset[i];
                        tempPoint_offset.X = _rectPoints[i].X - _rotateCent.X;
                        tempPoint_offset.Y = _rectPoints[i].Y - _rotateCent.Y;
                        _rectOffset[i] = tempPoint_offset;
                    }
                    Point tempPoint = _rotateMove;
                    tempPoint.X = Convert.ToInt32(_rotateCent.X + Math.Cos(_radian) * _radius);
                    tempPoint.Y = Convert.ToInt32(_rotateCent.Y + Math.Sin(_radian) * _radius);
                    //回転ハンドルが枠と重なる場合は横にずらす
                    if (tempPoint.X >= _rectPoints[0].X && tempPoint.X <= _rectPoints[3].X)
                    {
                        // If the handle falls horizontally within the rectangle, it moves 16
                        // pixels past the right edge. When that would leave the picture box, it
                        // moves 16 pixels left of the left edge instead. Example: with corners at
                        // X 100 and 300 and a width of 310, 316 exceeds 310, so the handle goes to
                        // X 84.
                        if (_rectPoints[3].X + 16 > pictureBox1.Width)
                        {
                            tempPoint.X = _rectPoints[0].X - 16;
                        }
                        else
                        {
                            tempPoint.X = _rectPoints[3].X + 16;
                        }
                    }
                    _rotateMove = tempPoint;
                    reset_RectPoints_Actual();
                    ((PictureBox)sender).Invalidate();
                }
            }
            else if (Common.gi_DrawMode == (int)Common.DrawModeKind.MoveMainLayer)
            {
                // A finished move in this mode updates the drawing unit from dRow_DrawItem using
                // the new top-left corner. It then clears the drawing state and returns to normal
                // mode.
                if (_iStat == 1 && _iMove == (int)Common._Move.Move)
                {
                    _DrawU.UpdateDrawUnit(dRow_DrawItem, _rectPoints[0]);
                    initializeDrawInfo();
                    Common.gi_DrawMode = (int)DrawModeKind.Nomal;
                    RedrawAll(false);
                    return;
                }
                //図枠移動はアクティブに関係なく赤枠が表示されている全レイヤを対象に移動させる
                int TargetIdx;
                // Otherwise the item under the cursor is hit-tested on the active layer, floor and
                // room. A result other than -1 becomes the layer's target, and
                // reset_RectPoints_Actual is called.
                TargetIdx = getDrawItem(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, e.X, e.Y, (float)Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                if (TargetIdx != -1)
                {
                    Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = TargetIdx;
                    reset_RectPoints_Actual();
                }
            }
        }
        //作画エリアの外かを判定する
        private bool InWorkArea(object sender, MouseEventArgs e)
        {
            // The bounds are inclusive: a point exactly at the picture box width or height still
            // counts as inside. Only negative coordinates or coordinates beyond the size fail.
            bool bRetOK = true;

            PictureBox picturebox = (PictureBox)sender;

            if ((e.X < 0) || (picturebox.Width < e.X) || (e.Y < 0) || (picturebox.Height < e.Y))
            {
                bRetOK = false;
            }
            return bRetOK;
        }
        // 文字列の始点	が引数の位置になるように、レイアウトマネージャに指定する左上位置算出		

        private void get_textBoxStringLocation(out int pi_Sx, out int pi_Sy)
        {
            // Both outputs default to 0, which is kept on any axis whose scroll bar is hidden.
            pi_Sx = 0;
            pi_Sy = 0;

            int i_Vs = 0;
            int i_Hs = 0;
            double d_Hh = 0;
            double d_Vv = 0;



            if (PanelPicture.HorizontalScroll.Visible)
            {
                // When the maximums are nonzero, the scale d_mp works out to
                // HorizontalScroll.Maximum over itself, which is 1, so the offset equals
                // HorizontalScroll.Value; a value of 240 gives 240.
                d_Hh = (double)PanelPicture.VerticalScroll.Maximum * (double)PanelPicture.HorizontalScroll.Maximum / PanelPicture.VerticalScroll.Maximum;
                double d_gk = PanelPicture.HorizontalScroll.Value;
                double d_hm = PanelPicture.HorizontalScroll.Maximum;
                double d_mp = d_Hh / d_hm;

                i_Vs = Convert.ToInt32(d_gk * d_mp);
                d_Hh = Convert.ToInt32(PanelPicture.ClientSize.Width * d_mp);
            }
            if (PanelPicture.VerticalScroll.Visible)
            {
                // The vertical axis follows the same pattern and gives VerticalScroll.Value when
                // the maximums are nonzero.
                d_Vv = (double)PanelPicture.HorizontalScroll.Maximum * (double)PanelPicture.VerticalScroll.Maximum / PanelPicture.HorizontalScroll.Maximum;
                double d_mc = PanelPicture.VerticalScroll.Value;
                double d_cm = PanelPicture.VerticalScroll.Maximum;
                var d_mq = d_Vv / d_cm;

                i_Hs = Convert.ToInt32(d_mc * d_mq);
                d_Vv = Convert.ToInt32(PanelPicture.ClientSize.Height * d_mq);
            }
            // i_Vs, computed from the horizontal scroll bar, becomes Sx, and i_Hs, from the
            // vertical one, becomes Sy.
            pi_Sx = i_Vs;
            pi_Sy = i_Hs;
        }
        private void calc_RotateRadius()
        {
            // Places the rotate handle 8 pixels left of the horizontal centre and 50 pixels above
            // the top edge. If that would give a negative Y, it goes 50 below the bottom edge
            // instead. _radius is the handle's vertical distance from the centre. Example: corners
            // at Y 30 and 130 give 30-50 < 0, so the handle Y is 180, the centre is 80 and _radius
            // is 100.
            Point tempPoint = _rotateMove;
            tempPoint.X = (_rectPoints[0].X + _rectPoints[3].X) / 2 - 8;
            if (_rectPoints[0].Y - 50 < 0)
            {
                tempPoint.Y = _rectPoints[3].Y + 50;
                _rotateMove = tempPoint;
                _radius = Convert.ToDouble(_rotateMove.Y - (_rectPoints[0].Y + _rectPoints[3].Y) / 2);
            }
            else
            {
                tempPoint.Y = _rectPoints[0].Y - 50;
                _rotateMove = tempPoint;
                _radius = Convert.ToDouble((_rectPoints[0].Y + _rectPoints[3].Y) / 2 - _rotateMove.Y);
            }
        }

        private void pictbox_Paint(object sender, PaintEventArgs e)
        {
            // Grid lines are drawn first so the selection outline paints over them.
            Module.DrawClass.drawGridLine(e.Graphics, pictureBoxDraw[0]);

            // The cyan 2-pixel outline, dashed with the current _lineStyle, is drawn only while
            // _iStat is neither 0 nor 3. A new pen is made on each paint and disposed right after
            // drawing.
            if ((_iStat != 0) && (_iStat != 3))
            {
                Pen bluePen = new Pen(Color.Cyan, Convert.ToSingle(2.0));
                bluePen.DashStyle = _lineStyle;
                drawFigure(e.Graphics, bluePen);
                bluePen.Dispose();
            }
            // In the Kaku_MojiHariElement mode, drawPowerDotline draws on top of the grid and
            // outline.
            if (Common.gi_DrawMode == (int)Common.DrawModeKind.Kaku_MojiHariElement)
            {
                drawPowerDotline(e.Graphics);
            }
        }
    }
}
