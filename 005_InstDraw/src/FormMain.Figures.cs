/*
 * Draws the figure currently being placed or edited on the drawing surface, chosen by the shared
 * drawing kind, and handles several menu commands of the main form. drawFigure takes the Graphics
 * and pen from its caller and reads the corner points in _rectPoints, where indexes 0 and 3 act as
 * opposite corners. It also reads the rotation _angle and the shared zoom, and for many kinds it
 * then calls drawResizePoints and drawRotatePoint to overlay handles. Both overlay helpers read
 * the shared fields _iStat and _iMove, so they draw nothing unless a figure is selected or traced
 * and not being dragged. While a vertex is being edited, drawing also writes the moved vertex back
 * into the stored item. The other methods outline a range rectangle for each item row of the
 * current layer and floor, and open, show or hide the preference, category, navigation,
 * refrigerant, option, legend and help windows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Drawing.Printing;
using static Inst_Draw.Module.Common;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Most kinds normalize _rectPoints[0] and _rectPoints[3] with Min/Max so the figure comes
        /// out the same whichever way the mouse was dragged; e.g. corners (50,80) and (10,20) give
        /// x 10, y 20, width 40, height 60. The pen passed in may be changed here (width, compound
        /// bands, end cap), and those changes stay on the caller's pen object after the call.
        /// </summary>
        private void drawFigure(Graphics pGraph, Pen pPen)
        {
            if (_iStat == 0) return;
            if (Module.Common.gi_DrawKind == 0) return;
            // A custom dash style is drawn as a double line: the compound array keeps the bands
            // 0–0.35 and 0.65–1 across the 5-pixel width and leaves the middle 30 percent empty.
            if (pPen.DashStyle == DashStyle.Custom)
            {
                pPen.Width = 5;
                pPen.CompoundArray = new float[] { 0, 0.35F, 0.65F, 1 };
            }
            // p0 and p1 hold the triangle apex for kinds 4, 72 and 73; the polygon branch uses p0
            // only to receive an out parameter that is not read afterwards.
            int p0, p1;
            switch (Module.Common.gi_DrawKind)
            {
                case 1: 			// LINE（水平）
                    {
                        // Kind 1 draws straight between the two corners with no snapping, unlike
                        // kind 90, and shows two handles for its ends.
                        pGraph.DrawLine(pPen, _rectPoints[0].X, _rectPoints[0].Y, _rectPoints[3].X, _rectPoints[3].Y);
                        drawResizePoints(pGraph, 2);
                    }
                    break;
                case 7: 			// 矢印
                    {
                        // The arrowhead is an end cap, so it appears at _rectPoints[3], the end of
                        // the drag.
                        pPen.CustomEndCap = new AdjustableArrowCap(4, 4);
                        pGraph.DrawLine(pPen, _rectPoints[0].X, _rectPoints[0].Y, _rectPoints[3].X, _rectPoints[3].Y);
                        drawResizePoints(pGraph, 2);
                    }
                    break;
                case 2: 			// RECTANGLE
                    {
                        Rectangle rect_2 = new Rectangle(Math.Min(_rectPoints[0].X, _rectPoints[3].X), Math.Min(_rectPoints[0].Y, _rectPoints[3].Y),
                                                         Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                                         Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        // Rotation by _angle is applied inside RotateRectangle; this kind then
                        // shows eight resize handles and the rotate marker.
                        Module.DrawClass.RotateRectangle(pGraph, rect_2, Convert.ToSingle(_angle), pPen);
                        drawResizePoints(pGraph, 8);
                        drawRotatePoint(pGraph);
                    }
                    break;
                case 8: 			// 塗りつぶし四角
                    {
                        // Kind 8 fills with light gray at alpha 16 of 255, so what lies underneath
                        // stays visible; it ignores the pen and draws no handles.
                        SolidBrush brush_8 = new SolidBrush(Color.FromArgb(16, 192, 192, 192));
                        pGraph.FillRectangle(brush_8,
                            Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                            Math.Min(_rectPoints[0].Y, _rectPoints[3].Y),
                            Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                            Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        brush_8.Dispose();
                    }
                    break;
                case 3: 			// CIRCLE
                    // The circle is drawn only when both extents exceed 2 pixels, so a click
                    // without a drag draws nothing, not even handles. DrawArc with a 360-degree
                    // sweep outlines the full ellipse fitted in the box, and _angle is not
                    // applied.
                    if (Math.Abs(_rectPoints[0].X - _rectPoints[3].X) > 2 && Math.Abs(_rectPoints[0].Y - _rectPoints[3].Y) > 2)
                    {
                        float startAngle = 0;
                        float sweepAngle = 360;
                        pGraph.DrawArc(pPen,
                            Convert.ToSingle(Math.Min(_rectPoints[0].X, _rectPoints[3].X)),
                            Convert.ToSingle(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y)),
                            Convert.ToSingle(Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X)),
                            Convert.ToSingle(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y)),
                            startAngle,
                            sweepAngle);
                        drawResizePoints(pGraph, 8);
                    }
                    break;
                case 4: 			// TRIANGLE（n°）
                case 72: 			// 座標線
                case 73: 			// 片端座標線
                    {
                        // The apex sits at the middle of the top edge and the base along the
                        // bottom edge; e.g. corners (10,20) and (50,80) give apex (30,20) and base
                        // (10,80) to (50,80).
                        p0 = (Math.Min(_rectPoints[0].X, _rectPoints[3].X) +
                            Math.Max(_rectPoints[0].X, _rectPoints[3].X)) / 2;
                        p1 = Math.Min(_rectPoints[0].Y, _rectPoints[3].Y);
                        Point p_min = new Point(Math.Min(_rectPoints[0].X, _rectPoints[3].X), Math.Max(_rectPoints[0].Y, _rectPoints[3].Y));
                        Point p_max = new Point(Math.Max(_rectPoints[0].X, _rectPoints[3].X), Math.Max(_rectPoints[0].Y, _rectPoints[3].Y));
                        Point[] rect = { new Point(p0, p1), p_min, p_max};
                        Module.DrawClass.RotateTriangle(pGraph, rect, Convert.ToSingle(_angle), pPen);
                        // Only kind 4 gets handles and the rotate marker; kinds 72 and 73 draw the
                        // same outline without them.
                        if (Module.Common.gi_DrawKind == 4)
                        {
                           drawResizePoints(pGraph, 8);
                            drawRotatePoint(pGraph);
                        }
                    }
                    break;
                case 5: 			// LINE（direct）
                case 6: 			// POLYGON
                case 50:        // 結線
                case 60: 			// 面積
                    {
                        //外枠線描画
                        if (gi_FrameMode == 0)
                        {
                            // Frame mode 0 draws the points as they were entered rather than a
                            // bounding box; pen refers to the same object as pPen.
                            Pen pen = pPen;
                            Module.DrawClass.drawResizePointsPolygon(pGraph, _rectPoints.Count, _rectResize, out p0);
                            Point[] polygonPoints = new Point[20];
                            for (int i = 0; i < _rectPoints.Count; i++)
                            {
                                Point p = new Point(_rectPoints[i].X, _rectPoints[i].Y);
                                if (i > 0)
                                {
                                    if (Module.Common.gi_DrawKind == 6 || Module.Common.gi_DrawKind == 5)
                                    {
                                        // A point whose X is -1 gets no segment drawn to it from
                                        // the previous point.
                                        if (_rectPoints[i].X != -1)
                                        {
                                            pGraph.DrawLine(pen,
                                                _rectPoints[i - 1].X,
                                                _rectPoints[i - 1].Y,
                                                _rectPoints[i].X,
                                                _rectPoints[i].Y);
                                        }
                                    }
                                    polygonPoints[i] = p;
                                    // Kinds 50 and 60 leave the loop at the second point, so this
                                    // branch draws no segments for them and draws their handles
                                    // once, on the first pass.
                                    if (Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60) break;
                                }
                                drawResizePoints(pGraph, _rectPoints.Count);
                            }
                        }
                        else
                        {//	マウス移動に合わせて四隅の四角データ設定
                            // In the other frame mode the figure is shown as its bounding box:
                            // unless the context menu mode is 3, the four points are scaled by
                            // gd_Zoom, outlined with rotation and copied into _rectResize.
                            if (Module.Common.gi_ContextMenu != 3)
                            {//3:モデル図への変更
                                Point[] _TmpPoints = new Point[4] { new Point(), new Point(), new Point(), new Point() };

                                // The (int) casts truncate toward zero, e.g. X 7 at zoom 1.5 gives
                                // 10.5 and stores 10.
                                _TmpPoints[0].X = (int)(_rectPoints[0].X * Module.Common.gd_Zoom);
                                _TmpPoints[0].Y = (int)(_rectPoints[0].Y * Module.Common.gd_Zoom);
                                _TmpPoints[1].X = (int)(_rectPoints[1].X * Module.Common.gd_Zoom);
                                _TmpPoints[1].Y = (int)(_rectPoints[1].Y * Module.Common.gd_Zoom);
                                _TmpPoints[2].X = (int)(_rectPoints[2].X * Module.Common.gd_Zoom);
                                _TmpPoints[2].Y = (int)(_rectPoints[2].Y * Module.Common.gd_Zoom);
                                _TmpPoints[3].X = (int)(_rectPoints[3].X * Module.Common.gd_Zoom);
                                _TmpPoints[3].Y = (int)(_rectPoints[3].Y * Module.Common.gd_Zoom);
                                // The box is built from the scaled corners 0 and 3, normalized so
                                // its width and height are not negative.
                                Rectangle rec = new Rectangle(Math.Min(_TmpPoints[0].X, _TmpPoints[3].X), Math.Min(_TmpPoints[0].Y, _TmpPoints[3].Y),
                                                              Math.Max(_TmpPoints[0].X, _TmpPoints[3].X) - Math.Min(_TmpPoints[0].X, _TmpPoints[3].X),
                                                              Math.Max(_TmpPoints[0].Y, _TmpPoints[3].Y) - Math.Min(_TmpPoints[0].Y, _TmpPoints[3].Y));
                                Module.DrawClass.RotateRectangle(pGraph, rec, Convert.ToSingle(_angle), pPen);

                                for (int i = 0; i < 4; i++) _rectResize[i] = _TmpPoints[i];
                            }
                            //各ゾーンの描画起点を四隅の四角データ設定にも設定
                            for (int i = 0; i < _rectPoints.Count; i++)
                            {
                                // Every point is then scaled the same way into _rectResize at its
                                // own index, replacing the four entries written above; _rectResize
                                // must be at least as long as _rectPoints.
                                Point tmpPoint = _rectPoints[i];
                                tmpPoint.X = (int)(tmpPoint.X * Module.Common.gd_Zoom);
                                tmpPoint.Y = (int)(tmpPoint.Y * Module.Common.gd_Zoom);
                                _rectResize[i] = tmpPoint;
                            }
                            drawResizePoints(pGraph, 8);
                        }
                        // 編集点
                        if (Module.Common.g_editZahyoIndex != -1)
                        {
                            // While a vertex is being edited (g_editZahyoIndex not -1), the
                            // selected item of the current layer, floor and room is fetched, and
                            // if its kind matches the one being drawn, each paint both shows and
                            // stores the moved vertex.
                            Module.Common._DrawItem DrItem;
                            Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx,
                                Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out DrItem);
                            if (DrItem.Kind == Module.Common.gi_DrawKind)
                            {
                                // Each stored vertex is marked with a cyan square placed 8 pixels
                                // up and left of its zoomed position, and the mouse point with a
                                // blue one; gi_X and gi_Y are already screen values, so they are
                                // not zoomed.
                                string strSquare = "■";        // 端点
                                Font font = new Font("Meiryo UI", 9);
                                Brush brush1 = new SolidBrush(Color.Cyan);
                                for (int i = 0; i < DrItem._ZahyoList.Count; i++)
                                    pGraph.DrawString(strSquare, font, brush1, Convert.ToSingle(DrItem._ZahyoList[i].x * Module.Common.gd_Zoom - 8), Convert.ToSingle(DrItem._ZahyoList[i].y * Module.Common.gd_Zoom - 8));
                                Brush brush2 = new SolidBrush(Color.Blue);
                                pGraph.DrawString(strSquare, font, brush2, Convert.ToSingle(gi_X[Module.Common.gi_LayerIdx] - 8), Convert.ToSingle(gi_Y[Module.Common.gi_LayerIdx] - 8));
                                font.Dispose();
                                brush2.Dispose();
                                // The mouse point is turned back into model units by dividing by
                                // the zoom, e.g. gi_X 300 at zoom 1.5 gives x 200; the entry is
                                // read, changed and written back at the same index.
                                Module.Common._Zahyo Zahyo = DrItem._ZahyoList[Module.Common.g_editZahyoIndex];
                                Zahyo.x = (int)(gi_X[Module.Common.gi_LayerIdx] / Module.Common.gd_Zoom);
                                Zahyo.y = (int)(gi_Y[Module.Common.gi_LayerIdx] / Module.Common.gd_Zoom);
                                DrItem._ZahyoList[Module.Common.g_editZahyoIndex] = Zahyo;
                                // The changed item is saved with Set_D_DrawItem and kept in
                                // MouseMove_DrawItem, so drawing this figure changes stored data,
                                // not just the screen.
                                Module.DrawClass.Set_D_DrawItem(DrItem, true);
                                Module.Common.MouseMove_DrawItem = DrItem;

                                Pen pen = new Pen(Color.Cyan, Convert.ToSingle(2));
                                pen.DashStyle = DashStyle.Solid;
                                double zoom = gd_Zoom;
                                // Kinds 5, 50 and 60 are redrawn through DrawContinuousLine and
                                // other kinds through DrawPolygon, both with a 2-pixel solid cyan
                                // pen at the current zoom.
                                if (DrItem.Kind == 5 || DrItem.Kind == 50 || DrItem.Kind == 60)
                                {
                                    Module.DrawClass.DrawContinuousLine(DrItem, Module.Common.gi_LayerIdx, pictureBox1, pGraph, Module.Common._bmp_Layer, zoom, pen);
                                }
                                else
                                {
                                    Module.DrawClass.DrawPolygon(DrItem, Module.Common.gi_LayerIdx, pictureBox1, pGraph,Module.Common._bmp_Layer, zoom, pen);
                                }
                            }
                        }
                        break;
                    }
                case 9:   		// ELLIPSE
                    {
                        // Bounds are normalized as for kind 2 and passed with _angle to
                        // RotateRectangle; eight handles follow but no rotate marker.
                        Rectangle rect_9 = new Rectangle(Math.Min(_rectPoints[0].X, _rectPoints[3].X), Math.Min(_rectPoints[0].Y, _rectPoints[3].Y),
                                                         Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                                         Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        Module.DrawClass.RotateRectangle(pGraph, rect_9, Convert.ToSingle(_angle), pPen);
                        drawResizePoints(pGraph, 8);
                    }
                    break;
                case 10:  		// PIE
                    {
                        // Kind 10 uses the same rotated-rectangle call with normalized bounds and
                        // shows no handles.
                        Point p0_37 = new Point(Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                             Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        Point p1_37 = new Point(Math.Max(_rectPoints[0].X, _rectPoints[3].X),
                                             Math.Max(_rectPoints[0].Y, _rectPoints[3].Y));
                        Rectangle rect_37 = new Rectangle(p0_37.X, p0_37.Y, p1_37.X - p0_37.X, p1_37.Y - p0_37.Y);
                        Module.DrawClass.RotateRectangle(pGraph, rect_37, Convert.ToSingle(_angle), pPen);
                    }
                    break;
                case 90: 			// LINE（水平・垂直）
                    {
                        int x_90, y_90;
                        // Kind 90 snaps the end to the axis along which the drag moved most; e.g.
                        // (10,10) to (50,20) moves 40 across and 10 down, so the line ends at
                        // (50,10). Equal moves give a vertical line.
                        if (Math.Abs(_rectPoints[0].X - _rectPoints[3].X) > Math.Abs(_rectPoints[0].Y - _rectPoints[3].Y))
                        {
                            x_90 = _rectPoints[3].X;
                            y_90 = _rectPoints[0].Y;
                        }
                        else
                        {
                            x_90 = _rectPoints[0].X;
                            y_90 = _rectPoints[3].Y;
                        }
                        pGraph.DrawLine(pPen, _rectPoints[0].X, _rectPoints[0].Y, x_90, y_90);
                        drawResizePoints(pGraph, 2);
                    }
                    break;
                case 100:
                    {
                        Rectangle rect_100 = new Rectangle(Math.Min(_rectPoints[0].X, _rectPoints[3].X), Math.Min(_rectPoints[0].Y, _rectPoints[3].Y),
                                                           Math.Max(_rectPoints[0].X, _rectPoints[3].X) - Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                                           Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) - Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        // Kind 100 ignores pPen and outlines with its own dotted cyan pen of width
                        // _lineWidth.
                        Pen penDot = new Pen(Color.Cyan, Convert.ToSingle(_lineWidth));
                        penDot.DashStyle = DashStyle.Dot;
                        Module.DrawClass.RotateRectangle(pGraph, rect_100, Convert.ToSingle(_angle), penDot);
                        drawResizePoints(pGraph, 8);
                    }
                    break;
                // These kinds draw nothing in this method.
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 36: 			// 防水用排水口用
                case 37: 			// 点検口用
                case 38: 			// 梁（横）用
                case 39: 			// 梁（縦）用
                case 74: 			// 作図候補
                case 75: 			// 対象床（Z6）
                case 76: 			// 対象室（Z6）
                case 77:
                case 78: 			// エレベーター
				case 79: 			// 機械室
                case 81: 			// コウガイ
                case 86: 			// パイプスペース
                    break;
                case 71: 			// 画像
                case 83: 			// ベランダ
                case 84: 			// 手洗
                case 85: 			// 洗面
                case 95: 			// 四角描画
                    {
                        // Kinds 71, 83, 84, 85 and 95 draw the rotated bounding rectangle; only
                        // kind 95 adds handles.
                        Point p0w = new Point(Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                              Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        Point p1w = new Point(Math.Max(_rectPoints[0].X, _rectPoints[3].X),
                                              Math.Max(_rectPoints[0].Y, _rectPoints[3].Y));

                        Rectangle rect = new Rectangle(p0w.X, p0w.Y, p1w.X - p0w.X, p1w.Y - p0w.Y);
                        Module.DrawClass.RotateRectangle(pGraph, rect, Convert.ToSingle(_angle), pPen);
                        if (Module.Common.gi_DrawKind == 95)
                        {
                            drawResizePoints(pGraph, 8);
                        }
                    }
                    break;
                case 20: 			// 角取り四角（Ceiling）
				case 30: 			// 角取り四角（Floor）
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 40: 			// コメント用
                case 61:        // 多角形編集
                case 66:        // 結線編集
                case 80:
                case 82: 			// Ｕカット
                case 87:
                    {
                        Point p0_40 = new Point(Math.Min(_rectPoints[0].X, _rectPoints[3].X),
                                             Math.Min(_rectPoints[0].Y, _rectPoints[3].Y));
                        Point p1_40 = new Point(Math.Max(_rectPoints[0].X, _rectPoints[3].X),
                                             Math.Max(_rectPoints[0].Y, _rectPoints[3].Y));
                        Rectangle rect_40 = new Rectangle(p0_40.X, p0_40.Y, p1_40.X - p0_40.X, p1_40.Y - p0_40.Y);
                        Module.DrawClass.RotateRectangle(pGraph, rect_40, Convert.ToSingle(_angle), pPen);
                        // Four handles are drawn for every kind here except kinds 20 and 30 while
                        // checkBox_Actual is checked.
                        if ((Module.Common.gi_DrawKind != 20 && Module.Common.gi_DrawKind != 30) || !checkBox_Actual.Checked)
                            drawResizePoints(pGraph, 4);
                    }
                    break;
            }
        }
        /// <summary>
        /// リサイズ用の小四角を描画
        /// </summary>
        /// <param name="pGraph"></param>
        /// <param name="pPoints"></param>
        private void drawResizePoints(Graphics pGraph, int pPoints)
        {
            // アスタリスクマーカー表示中以外はNG
            if (_iStat != 1 && _iStat != 2) return;

            // In state 1, _iMove 1 or 3 hides the handles; in state 2 they are shown whatever
            // _iMove holds.
            if (_iStat == 1)	// トレースマーカー表示中以外はNG
            {
                if (_iMove == 1) return;       // マウスドラッグ中はNG
                if (_iMove == 3) return;       // マウスドラッグ中はNG
            }

            // 小四角表示
            Module.DrawClass.drawResizePointsSub(pGraph, pPoints, _rectResize, out _resizeP);
        }
        /// <summary>
        /// 選択オブジェクトの回転マーカーの矢印を表示
        /// </summary>
        /// <param name="pGraph"></param>
        private void drawRotatePoint(Graphics pGraph)
        {
            // The marker follows the same _iStat rule as the handles but is hidden only for _iMove
            // 1, and also while the cursor is the cross.
            if (_iStat != 1 && _iStat != 2) return;
            if (this.Cursor == Cursors.Cross) return;       //回転マーカー移動中
            if (_iStat == 1 && _iMove == 1) return;           // マウスドラッグ中はNG
            // A negative Y means the marker has no position yet; it is then placed 60 pixels below
            // corner 3 and kept in _rotateMove, so later calls reuse that spot. X is left
            // unchanged.
            if( _rotateMove.Y < 0)
            {
                _rotateMove.Y = _rectPoints[3].Y + 60;
            }
            // The image is drawn at its natural size with its top-left corner at _rotateMove.
            pGraph.DrawImage(Properties.Resources.Rotate,
                            Convert.ToSingle(_rotateMove.X),
                            Convert.ToSingle(_rotateMove.Y));
        }
        /// <summary>
        /// 運転可能範囲を点線で囲む
        /// </summary>
        /// <param name="pGraph"></param>
        private void drawPowerDotline(Graphics pGraph)
        {
            // Draws a 3-pixel blue dotted rectangle for each work row of the current layer and
            // floor; the pen is disposed once all rows are drawn.
            Pen pen = new Pen(Color.Blue, Convert.ToSingle(3));
            pen.DashStyle = DashStyle.Dot;
            // The floor scale is passed, with the checkBox_Actual state, to
            // get_OutdoorWidthHeight, which returns the width (first argument 0) or height (1)
            // before zooming.
            double dd_scale = _DrawD.getFloorScale(this.FloorIndex2Row());

            DataView dv = new DataView(Module.Utils._dt_D_DrawItem_Work);
            // The row filter matches both the Layer and FloorIndex columns against the current
            // integer indexes.
            dv.RowFilter = "Layer=" + Module.Common.gi_LayerIdx.ToString() + " AND FloorIndex=" + Inst_Draw.Module.Common.Floor_SelectedIndex;
            for (int i = 0; i < dv.Count; i++)
            {
                // Convert.ToInt32 rounds to the nearest integer with halves going to even, e.g.
                // X_St 100 at zoom 1.5 gives 150.
                int x = Convert.ToInt32(Convert.ToDouble(dv[i]["X_St"]) * Module.Common.gd_Zoom);
                int y = Convert.ToInt32(Convert.ToDouble(dv[i]["Y_St"]) * Module.Common.gd_Zoom);
                int width = Convert.ToInt32(Convert.ToDouble(this._DrawU.get_OutdoorWidthHeight(0, dv[i], dd_scale, this.checkBox_Actual.Checked)) * Module.Common.gd_Zoom);
                int height = Convert.ToInt32(Convert.ToDouble(this._DrawU.get_OutdoorWidthHeight(1, dv[i], dd_scale, this.checkBox_Actual.Checked)) * Module.Common.gd_Zoom);

                Rectangle rect = new Rectangle(x, y, width, height);
                pGraph.DrawRectangle(pen, rect);
            }
            pen.Dispose();
        }

        /// <summary>
        /// 設定画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void preferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The preference form is shown modally with this form as owner and is disposed when it
            // closes, so each click builds a new one.
            FormPreference _form = new FormPreference();
            _form.ShowDialog(this);
            _form.Dispose();
        }
        /// <summary>
        /// カテゴリメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void categoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restoring the window state first brings a minimized window back at normal size;
            // visibility then follows the menu item's Checked state.
            f_Category.WindowState = FormWindowState.Normal;
            f_Category.Visible = categoryToolStripMenuItem.Checked;
        }
        /// <summary>
        /// ナビメニュー
        /// ダイアログ化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void naviStripMenuItem_Click(object sender, EventArgs e)
        {
            // The navigation window is restored and DrawNavi is called; its visibility is not set
            // here.
            f_Navigation.WindowState = FormWindowState.Normal;
            DrawNavi();
        }
        /// <summary>
        /// 冷媒管径メニュー
        /// ダイアログ化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refrigerantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            f_Refrigerant.WindowState = FormWindowState.Normal;
            // The refrigerant window takes its title from the menu item's text before its
            // visibility is set from Checked.
            f_Refrigerant.Text = refrigerantToolStripMenuItem.Text;
            f_Refrigerant.Visible = refrigerantToolStripMenuItem.Checked;
       }
        /// <summary>
        /// オプションメニュー
        /// ダイアログ化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same order as the category menu: restore the window, then show or hide it according
            // to Checked.
            f_Option.WindowState = FormWindowState.Normal;
            f_Option.Visible = optionToolStripMenuItem.Checked;
        }
        /// <summary>
        /// 凡例メニュー
        /// ダイアログ化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void legendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same order as the category menu: restore the window, then show or hide it according
            // to Checked.
            f_Legend.WindowState = FormWindowState.Normal;
            f_Legend.Visible = legendToolStripMenuItem.Checked;
        }
        /// <summary>
        /// 操作手順
        /// ヘルプ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help page number is the base display number plus the selected tab index, e.g.
            // base 10 on the third tab (index 2) gives 12; the file name for that page and the
            // help series comes from the database.
            int _dispno = Module.Utils._Help_DispNo + tabControl_Category.SelectedIndex;
            string strHelpFile = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HelpFile(Module.Utils._Help_Series, _dispno);
            string exeFilePath = System.Windows.Forms.Application.StartupPath;
            // The file is looked up in the HELP folder beside the executable and opened with its
            // default program; if it is missing, nothing happens and no message is shown.
            strHelpFile = Module.Utils.PathCombine(new string[] { exeFilePath, "HELP", strHelpFile });
            if (System.IO.File.Exists(strHelpFile))
                System.Diagnostics.Process.Start(strHelpFile);

        }
    }
}
