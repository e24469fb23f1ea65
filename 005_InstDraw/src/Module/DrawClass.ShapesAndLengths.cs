/*
 * Static drawing helpers for the canvas: they recolor bitmaps in place, hit-test stored draw items
 * against a mouse point, build pens, colors and brushes from palette indexes, draw rotated
 * rectangles and triangles, paint resize-handle glyphs, keep vertex lists in step with their
 * rotated copies, keep undo status flags in the draw-item table, and compute and place a length
 * label. Most methods read or write state shared across the partial class, chiefly the
 * _dt_D_DrawItem and _dt_D_FloorDraw tables, the per-layer and per-floor index arrays, and the
 * selected layer and floor. The length label is built in order: draw_PipeLength calls
 * make_PipeLength for the text (which calls formatDegitValue), get_StringSize for its size, then
 * createCustomLabel to build the label. The rotation helpers set a Graphics transform, draw, and
 * then reset it to identity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UnitConversion = NewVRF.Modure.UnitConversion;
using enm_Preference = NewVRF.enm_Preference;

namespace Inst_Draw.Module
{
    using static Common;
    using static Utils;

    #region DrawClass(描画用補助ロジッククラス)
    /// <summary>
    /// 描画用補助ロジッククラス
    /// </summary>
    public partial class DrawClass
    {
        #region イレース画像作成処理

        /// <summary>
        /// 画像データ取得
        /// </summary>
        /// <param name="img"></param>
        /// <param name="pi_Color"></param>
        public static void ChangeToEraseImage(Bitmap img, int pi_Color)
        {
            // Overwrites the blue, green and red bytes of every pixel with one value, which turns
            // the bitmap into a single flat gray level in place. In 32-bit images the alpha bytes
            // are left untouched. Only 24- and 32-bit-per-pixel formats pass the check below, so
            // 8-bit indexed (1 byte) or 48-bit (6 bytes) images raise ArgumentException before
            // anything is locked.
            System.Drawing.Imaging.PixelFormat fmt = img.PixelFormat;
            // 1ピクセルあたりのバイト数
            int pixelSize = System.Drawing.Image.GetPixelFormatSize(fmt) / 8;
            if (pixelSize < 3 || 4 < pixelSize)
            {
                throw new ArgumentException(
                    "1ピクセルあたり24または32ビットの形式のイメージのみ有効です。",
                    "img");
            }//if
            // Locks the whole image in its own format so the byte layout matches pixelSize. Every
            // path after this must call UnlockBits, which is why the bottom-up branch unlocks
            // before it throws.
            System.Drawing.Imaging.BitmapData bmpData = img.LockBits(
                new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                fmt
            );
            // A negative stride means rows are stored bottom-up. The row offset y * Stride used
            // below would then point before Scan0, so such images are refused.
            if (bmpData.Stride < 0)
            {
                img.UnlockBits(bmpData);
                throw new ArgumentException(
                    "ボトムアップ形式のイメージには対応していません。",
                    "img");
            }//if
            IntPtr scan0 = bmpData.Scan0;
            // The buffer holds Stride bytes per row, including the padding GDI+ adds to align rows
            // to four bytes, so the whole locked block is copied out and back in one piece.
            byte[] pixels = new byte[bmpData.Stride * img.Height];
            Marshal.Copy(scan0, pixels, 0, pixels.Length);
            // 画素の編集
            for (int y = 0; y < bmpData.Height; y++)
            {
                for (int x = 0; x < bmpData.Width; x++)
                {
                    // Byte offset of pixel (x, y). For a 3-pixel-wide 24-bit image the stride is
                    // 12 (9 bytes padded to 12), so pixel (2, 1) starts at 1 * 12 + 2 * 3 = 18.
                    // Bytes sit in memory in B, G, R (then A) order.
                    int p = y * bmpData.Stride + x * pixelSize;

                    // 色の設定
                    pixels[p + 0] = (byte)pi_Color;
                    // Like the blue byte above, the cast keeps only the low eight bits in the
                    // default unchecked context, so 300 writes 44. Callers should pass 0 to 255.
                    pixels[p + 1] = (byte)pi_Color;
                    pixels[p + 2] = (byte)pi_Color;
                }
            }
            // Writes the edited bytes back before unlocking. Changes made only to the array would
            // never reach the bitmap.
            Marshal.Copy(pixels, 0, scan0, pixels.Length);
            img.UnlockBits(bmpData);
        }

        #endregion

        #region アイテム選択(複数該当は一つ目)
        /// <summary>
        /// アイテム選択(複数該当は一つ目)
        /// </summary>
        /// <param name="pi_LayerIdx"></param>
        /// <param name="pi_X"></param>
        /// <param name="pi_Y"></param>
        /// <param name="pf_Zoom"></param>
        public static int getItemImage(int pi_LayerIdx, int pi_X, int pi_Y, float pf_Zoom)
        {
            // Resets this layer's result slot to -1 first. The method therefore returns -1 when
            // the table is empty, when nothing matches, or when the scan stops early at a record
            // of Kind 0. The result is both stored in gi_TargetIdx[pi_LayerIdx] and returned.
            gi_TargetIdx[pi_LayerIdx] = -1;
            if (_dt_D_DrawItem.Rows.Count > 0)
            {
                // 座標
                int iMsPx = int.Parse(pi_X.ToString());
                int iMsPy = int.Parse(pi_Y.ToString());
                // loop
                for (int iLoop = 0; iLoop < _dt_D_DrawItem.Rows.Count; iLoop++)
                {
                    // 描画対象
                    _DrawItem drawItem = new _DrawItem();
                    // Fetches records for gi_LayerIdx and the selected floor and room by position
                    // iLoop. A record whose Kind is 0 is treated as the end of the usable entries
                    // and ends the scan.
                    get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, iLoop, out drawItem, 0);
                    if (drawItem.Kind == 0) { break; }
                    // 比較対象始線
                    float fX = drawItem.X_St * pf_Zoom;
                    // Item coordinates are scaled by pf_Zoom into screen pixels and compared with
                    // a 5-pixel tolerance. With zoom 2 and X_St 10, fX is 20, so any mouse X of 15
                    // or more passes the left test.
                    float fY = drawItem.Y_St * pf_Zoom;
                    // 比較対象幅高さ
                    float fW = drawItem.Width * pf_Zoom;
                    float fH = drawItem.Height * pf_Zoom;
                    // 始線X－マウスX 
                    if (iMsPx >= (int)fX - 5
                        // 始線Y以上
                        && iMsPy >= fY - 5)
                    {
                        // Only the kinds listed below can be selected. For any other kind nothing
                        // is set, the check after the switch fails, and the scan moves on to the
                        // next record.
                        switch (drawItem.Kind)
                        {
                            // 直線,配管延長
                            case enm_DrawKind.Line:
                            case enm_DrawKind.Pipe_Length:
                                //　終点X＋マウスX
                                float fEX = drawItem.X_Ed * pf_Zoom;
                                float fEY = drawItem.Y_Ed * pf_Zoom;
                                // Line-type items are matched inside the box from the start point
                                // to the end point, plus 5 pixels. The test holds only when X_Ed
                                // and Y_Ed are at or beyond the start coordinates.
                                if (iMsPx <= (int)fEX + 5
                                    // 終点Y以下
                                    && iMsPy <= fEY + 5)
                                {
                                    // Set
                                    gi_TargetIdx[pi_LayerIdx] = iLoop;
                                }
                                break;
                            // 寸法,図名等
                            case enm_DrawKind.D_Value:
                            case enm_DrawKind.FigureName:
                            // Text-like items use the start point plus the scaled width and height
                            // as their box. With zoom 1, X_St 100 and Width 40, mouse X from 95 to
                            // 145 passes.
                            case enm_DrawKind.WaterLevelDimension:
                                //　幅＋X＋マウスX 
                                if (iMsPx <= (int)fX + (int)fW + 5
                                    //　高さ＋Y＋マウスY 
                                    && iMsPy <= fY + (int)fH + 5)
                                {
                                    // Set
                                    gi_TargetIdx[pi_LayerIdx] = iLoop;
                                }
                                break;
                        }//switch
                        // 該当したら抜ける
                        if (gi_TargetIdx[pi_LayerIdx].Equals(iLoop))
                        {
                            // The first matching record wins, because records are scanned in
                            // position order and the loop exits as soon as the slot holds the
                            // current index.
                            break;
                        }
                    }
                }//loop
            }//if
            return gi_TargetIdx[pi_LayerIdx];
        }

        #endregion

        #region 線情報取得処理
        /// <summary>
        /// 線情報取得処理　Pen取得
        /// </summary>
        /// <param name="pi_StyleIdx"></param>
        /// <param name="pi_ColorIdx"></param>
        /// <param name="pi_WidthIdx"></param>
        /// <param name="p_Pen"></param>
        public static void get_Pen(int pi_StyleIdx, int pi_ColorIdx, int pi_WidthIdx, out Pen p_Pen)
        {
            p_Pen = null;
            // 0:無印 1:細線0.25mm 2:0.3mm 3:細線0.5mm 4:0.6mm 5:太線0.75mm 6:0.9mm 7:極太線1.0mm 8:1.2mm 9:特太1.5mm
            int iWidth = pi_WidthIdx;
            // The width index is clamped to 0 to 9 before scaling, so an out-of-range index falls
            // back to the nearest end.
            if (iWidth < 0) { iWidth = 0; }
            if (iWidth > 9) { iWidth = 9; }
            // Scales the clamped index by current zoom over default zoom and rounds to a whole
            // pixel width. Math.Round rounds halves to even here, so index 3 at 1.5 times gives
            // 4.5, which becomes 4. Index 0 stays 0 at every zoom.
            iWidth = (int)Math.Round(iWidth * gd_Zoom / gd_DefaultZoom, 0);
            // ColorTable
            Color Color = get_Color(pi_ColorIdx);
            // The color comes from the fixed palette in get_Color, so an unknown color index gives
            // black. The pen is new on every call and the caller must dispose it.
            p_Pen = new Pen(Color, Convert.ToSingle(iWidth));
            if (pi_StyleIdx >= 0)
            {
                // A non-negative style index selects a dash style from _lineStyleItems, and the
                // index must lie inside that table. A negative index means a solid line.
                p_Pen.DashStyle = _lineStyleItems[pi_StyleIdx];
                if (p_Pen.DashStyle.Equals(DashStyle.Custom))
                {
                    // With the custom style the pen draws two parallel strips, covering 0 to 35%
                    // and 65 to 100% of its width. This renders a double line with an empty middle
                    // band.
                    p_Pen.CompoundArray = new float[] { 0f, 0.35f, 0.65f, 1f };
                }
            }
            else
            {
                p_Pen.DashStyle = DashStyle.Solid;
            }
        }

        /// <summary>
        /// 線情報取得処理　Color取得
        /// </summary>
        /// <param name="pi_ColorIdx"></param>
        /// <returns></returns>
        public static Color get_Color(int pi_ColorIdx)
        {
            // Maps palette indexes 0 to 28 to fixed, fully opaque RGB colors, and indexes 22 and
            // 27 share one color. Any other index, negatives included, gives black through the
            // default branch. get_Pen and get_Brush both take their colors from here, so changing
            // an entry changes lines and fills alike.
            Color Color = Color.FromArgb(0, 0, 0);
            switch (pi_ColorIdx)
            {
                case 0: Color = Color.FromArgb(255, 204, 204); break;
                case 1: Color = Color.FromArgb(255, 204, 153); break;
                case 2: Color = Color.FromArgb(255, 255, 204); break;
                case 3: Color = Color.FromArgb(153, 255, 204); break;
                case 4: Color = Color.FromArgb(153, 255, 255); break;
                case 5: Color = Color.FromArgb(255, 204, 255); break;
                case 6: Color = Color.FromArgb(255, 255, 255); break;
                case 7: Color = Color.FromArgb(255, 0, 0); break;
                case 8: Color = Color.FromArgb(255, 102, 0); break;
                case 9: Color = Color.FromArgb(255, 255, 0); break;
                case 10: Color = Color.FromArgb(0, 255, 0); break;
                case 11: Color = Color.FromArgb(0, 0, 255); break;
                case 12: Color = Color.FromArgb(255, 0, 255); break;
                case 13: Color = Color.FromArgb(89, 89, 89); break;
                case 14: Color = Color.FromArgb(153, 0, 0); break;
                case 15: Color = Color.FromArgb(204, 102, 0); break;
                case 16: Color = Color.FromArgb(204, 153, 0); break;
                case 17: Color = Color.FromArgb(0, 153, 0); break;
                case 18: Color = Color.FromArgb(0, 0, 102); break;
                case 19: Color = Color.FromArgb(148, 0, 211); break;
                case 20: Color = Color.FromArgb(0, 0, 0); break;
                case 21: Color = Color.FromArgb(0, 141, 215); break;
                case 22:
                case 27: Color = Color.FromArgb(14, 149, 120); break;
                case 23: Color = Color.FromArgb(221, 85, 17); break;
                case 24: Color = Color.FromArgb(119, 47, 113); break;
                case 25: Color = Color.FromArgb(19, 108, 168); break;
                case 26: Color = Color.FromArgb(122, 182, 72); break;
                case 28: Color = Color.FromArgb(91, 155, 213); break;
                default: Color = Color.FromArgb(0, 0, 0); break;
            }//switch
            return Color;
        }

        /// <summary>
        /// 線情報取得処理　Brush取得
        /// </summary>
        /// <param name="pi_FillColorIdx"></param>
        /// <param name="pi_Transparency"></param>
        /// <param name="p_Brush"></param>
        public static void get_Brush(int pi_FillColorIdx, int pi_Transparency, out Brush p_Brush)
        {
            // ColorTable
            Color Color = get_Color(pi_FillColorIdx);
            // pi_Transparency becomes the alpha channel, so 255 is opaque and 0 is fully
            // transparent. Color.FromArgb throws ArgumentException for values outside 0 to 255.
            // The brush is new on every call and belongs to the caller.
            p_Brush = new SolidBrush(Color.FromArgb(pi_Transparency, Color));
        }

        #endregion 線情報取得処理

        #region 矩形回転四角
        /// <summary>
        /// 矩形回転四角
        /// </summary>
        /// <param name="pGraphics"></param>
        /// <param name="pRect"></param>
        /// <param name="angle"></param>
        /// <param name="pPen"></param>
        public static void RotateRectangle(Graphics pGraphics, Rectangle pRect, float angle, Pen pPen)
        {
            // Matrix
            using (Matrix mx = new Matrix())
            {
                // Rotates by angle degrees about the rectangle's center, computed with integer
                // division. For the rectangle (10, 20, 31, 40) the pivot is (10 + 15, 20 + 20) =
                // (25, 40).
                mx.RotateAt(angle, new PointF((pRect.Left + (pRect.Width / 2)), (pRect.Top + (pRect.Height / 2))));
                // Assigning Transform replaces whatever transform the Graphics already had, and
                // ResetTransform afterwards leaves the identity. Any transform the caller set
                // before this call is lost.
                pGraphics.Transform = mx;
                // Bitmapに四角描画
                pGraphics.DrawRectangle(pPen, pRect);
                // 図形作成リセット
                pGraphics.ResetTransform();
            }
        }

        /// <summary>
        /// 矩形塗回転四角
        /// </summary>
        /// <param name="pGraphics"></param>
        /// <param name="pRect"></param>
        /// <param name="angle"></param>
        /// <param name="pBrush"></param>
        public static void RotateFillRectangle(Graphics pGraphics, Rectangle pRect, float angle, Brush pBrush)
        {
            // Matrix
            using (Matrix mx = new Matrix())
            {
                // Uses the same center pivot and transform handling as RotateRectangle, but fills
                // with the brush instead of drawing an outline.
                mx.RotateAt(angle, new PointF((pRect.Left + (pRect.Width / 2)), (pRect.Top + (pRect.Height / 2))));
                pGraphics.Transform = mx;
                // Bitmapに四角描画
                pGraphics.FillRectangle(pBrush, pRect);
                // 図形作成リセット
                pGraphics.ResetTransform();
            }
        }
        #endregion

        #region 回転三角
        /// <summary>
        /// 回転三角
        /// </summary>
        /// <param name="pGraphics"></param>
        /// <param name="triPoints"></param>
        /// <param name="angle"></param>
        /// <param name="pPen"></param>
        public static void RotateTriangle(Graphics pGraphics, Point[] triPoints, float angle, Pen pPen)
        {
            // Matrix
            using (Matrix mx = new Matrix())
            {
                // The pivot takes its X halfway between vertices 1 and 2 and its Y halfway between
                // vertices 0 and 1. This centers it on a triangle with its apex at 0 and its base
                // from 1 to 2: apex (50, 0) and base (0, 100) to (100, 100) give (50, 50). The
                // array needs at least three points.
                mx.RotateAt(angle, new PointF((triPoints[1].X + ((triPoints[2].X - triPoints[1].X) / 2)), (triPoints[0].Y + ((triPoints[1].Y - triPoints[0].Y) / 2))));
                // As with the rectangles, the Graphics transform is overwritten here and then
                // reset to identity after drawing.
                pGraphics.Transform = mx;
                // Bitmapに三角描画
                pGraphics.DrawPolygon(pPen, triPoints);
                // 図形作成リセット
                pGraphics.ResetTransform();
            }
        }

        /// <summary>
        /// 塗回転三角
        /// </summary>
        /// <param name="pGraphics"></param>
        /// <param name="triPoints"></param>
        /// <param name="angle"></param>
        /// <param name="pBrush"></param>
        public static void RotateFillTriangle(Graphics pGraphics, Point[] triPoints, float angle, Brush pBrush)
        {
            // Matrix
            using (Matrix mx = new Matrix())
            {
                // Uses the same pivot rule as RotateTriangle, but fills the polygon instead of
                // outlining it.
                mx.RotateAt(angle, new PointF((triPoints[1].X + ((triPoints[2].X - triPoints[1].X) / 2)), (triPoints[0].Y + ((triPoints[1].Y - triPoints[0].Y) / 2))));
                pGraphics.Transform = mx;
                // Bitmapに三角描画
                pGraphics.FillPolygon(pBrush, triPoints);
                // 図形作成リセット
                pGraphics.ResetTransform();
            }
        }
        #endregion
        
        #region サイズ変更用ポイント描画
        /// <summary>
        /// サイズ変更用ポイント描画　寸法作成時に使用
        /// </summary>
        /// <param name="pGraph"></param>
        /// <param name="pPoints"></param>
        /// <param name="_rectResize"></param>
        /// <param name="_resizeP"></param>
        public static void drawResizePointsSub(Graphics pGraph, int pPoints, List<Point> _rectResize, out int _resizeP)
        {
            // ------------------------------------------
            // キャンパス変換指定
            // ------------------------------------------
            // 四角textをbitmapに描画
            string strText = "";
            Font fontSize = null;
            Brush brushGraph = null;
            // Items of any kind other than DefKind get blue square handles, and DefKind gets
            // orange filled circles. The chosen glyph also decides below whether a two-point item
            // shows an end handle.
            if (gi_DrawKind != enm_DrawKind.DefKind)
            {
                strText = "□";
                fontSize = new Font("Meiryo UI", 9, FontStyle.Regular);
                brushGraph = new SolidBrush(Color.Blue);
            }
            else
            {
                strText = "●";
                fontSize = new Font("Meiryo UI", 9, FontStyle.Regular);
                brushGraph = new SolidBrush(Color.Orange);
            }
            // The out value just echoes pPoints. Counts other than 1, 2, 4 and 8 draw nothing but
            // are still reported.
            _resizeP= pPoints;
            // 1ポイント
            if (_resizeP == 1)
            {
                // Each glyph is drawn 8 pixels up and to the left of its point so that it sits
                // roughly over the point rather than below and to the right of it.
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[0].X - 8), Convert.ToSingle(_rectResize[0].Y - 8));
            }
            // 2ポイント
            else if (_resizeP == 2)
            {
                // 始点　各座標に四角setting
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[0].X - 8), Convert.ToSingle(_rectResize[0].Y - 8));
                // 終点　各座標に四角setting
                if (strText == "□")
                {
                    // The end handle is read from index 3, so two-point items must keep their end
                    // point in the fourth slot of _rectResize. Circle glyphs show only the start
                    // handle.
                    pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[3].X - 8), Convert.ToSingle(_rectResize[3].Y - 8));
                }
            }
            // 4ポイント
            else if (_resizeP == 4)
            {
                // 標準図形4点
                for (int i = 0; i < 4; i++)
                {
                    // 座標に四角setting
                    pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[i].X - 8), Convert.ToSingle(_rectResize[i].Y - 8));
                }
            }
            // 8ポイント
            else if (_resizeP == 8)
            {
                // 標準図形8点
                // 標準図形4点
                for (int i = 0; i < 4; i++)
                {
                    // 座標に四角setting
                    pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[i].X - 8), Convert.ToSingle(_rectResize[i].Y - 8));
                }
                // After the four corners, handles go at the midpoints of corner pairs 0–1, 0–2,
                // 1–3 and 2–3, so corners 0 and 3 must be opposite. With corners (0,0), (100,0),
                // (0,50) and (100,50), the extra handles land at (50,0), (0,25), (100,25) and
                // (50,50) before the -8 offset. The midpoints use integer division.
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle((_rectResize[0].X + _rectResize[1].X) / 2 - 8), Convert.ToSingle((_rectResize[0].Y + _rectResize[1].Y) / 2 - 8));
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle((_rectResize[0].X + _rectResize[2].X) / 2 - 8), Convert.ToSingle((_rectResize[0].Y + _rectResize[2].Y) / 2 - 8));
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle((_rectResize[1].X + _rectResize[3].X) / 2 - 8), Convert.ToSingle((_rectResize[1].Y + _rectResize[3].Y) / 2 - 8));
                pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle((_rectResize[2].X + _rectResize[3].X) / 2 - 8), Convert.ToSingle((_rectResize[2].Y + _rectResize[3].Y) / 2 - 8));
            }

            // The font and brush are created on every call and released here once all handles are
            // drawn.
            fontSize.Dispose();
            brushGraph.Dispose();
        }

        /// <summary>
        /// サイズ変更用ポイント描画　ポリゴン
        /// </summary>
        /// <param name="pGraph"></param>
        /// <param name="pPoints"></param>
        /// <param name="_rectResize"></param>
        /// <param name="_resizeP"></param>
        public static void drawResizePointsPolygon(Graphics pGraph, int pPoints, List<Point> _rectResize, out int _resizeP)
        {
            // ------------------------------------------
            // キャンパス変換指定
            // ------------------------------------------
            // 四角textをbitmapに描画
            string strText = "";
            strText = "■";
            _resizeP= pPoints;
            // Polygon handles are always blue filled squares, whatever the current draw kind.
            Font fontSize = new Font("Meiryo UI", 9, FontStyle.Regular);
            Brush brushGraph = new SolidBrush(Color.Blue);

            // Walks the first pPoints entries, so the list must hold at least that many. An entry
            // with X equal to -1 marks an empty slot and is skipped.
            for (int i = 0; i < pPoints; i++)
            {
                if (_rectResize[i].X != -1)
                {
                    // 座標に四角setting
                    pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(_rectResize[i].X - 8), Convert.ToSingle(_rectResize[i].Y - 8));
                }
            }
            fontSize.Dispose();
            brushGraph.Dispose();
        }

        #endregion

        #region 接続点確認用文言

        /// <summary>
        /// サイズ変更用ポイント描画　接続点
        /// </summary>
        /// <param name="pGraph"></param>
        /// <param name="DrawItem"></param>
        /// <param name="pi_X"></param>
        /// <param name="pi_Y"></param>
        public static void drawConnectPoints(Graphics pGraph, _DrawItem DrawItem, int pi_X, int pi_Y)
        {
            // ------------------------------------------
            // キャンパス変換指定
            // ------------------------------------------
            // 四角textをbitmapに描画
            string strText = "";
            Font fontSize = null;
            Brush brushGraph = null;
            strText = "〇";
            fontSize = new Font("Meiryo UI", 8, FontStyle.Regular);
            brushGraph = new SolidBrush(Color.Magenta);
            // Unlike the resize handles, the circle's text box has its top-left corner at (pi_X,
            // pi_Y) with no -8 offset. It is drawn in magenta at size 8.
            pGraph.DrawString(strText, fontSize, brushGraph, Convert.ToSingle(pi_X), Convert.ToSingle(pi_Y));
        }
        #endregion

        #region 図形の頂点とキャンパス変換情報保管
        /// <summary>
        /// 図形の頂点とキャンパス変換情報保管
        /// </summary>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        /// <param name="iIndex"></param>
        /// <param name="_angle"></param>
        /// <param name="rectPoints"></param>
        /// <param name="rectResize"></param>
        /// <param name="rotateCent"></param>
        public static void setXY2RectPointsSub(int iX, int iY, int iIndex, double _angle, List<Point> rectPoints, List<Point> rectResize, Point rotateCent)
        {
            // An index past the end of rectPoints is ignored. rectResize is written at the same
            // index, so it must be at least as long.
            if (iIndex >= rectPoints.Count) return;
            //
            Point Pnt = rectPoints[iIndex];
            Pnt.X = iX;
            Pnt.Y = iY;
            // Point is a struct, so the changed copy must be stored back into the list for the
            // change to stick.
            rectPoints[iIndex] = Pnt;
            //
            if (_angle == 0)
            {
                //
                Pnt = rectPoints[iIndex];
                Pnt.X = iX;
                Pnt.Y = iY;
                // With no rotation the handle position equals the raw vertex.
                rectResize[iIndex] = Pnt;
                //
            }
            else
            {
                //
                Pnt = rectPoints[iIndex];
                // 対象頂点→回転軸
                double _anglePai = _angle * Math.PI / 180;
                // Rotates the new vertex about rotateCent by _angle degrees with the standard
                // rotation formula. Because screen Y points down, a positive angle turns clockwise
                // on screen. Example: center (0,0), vertex (10,0) and 90° give (10·cos90 − 0,
                // 10·sin90 + 0) ≈ (0, 10).
                double X1 = Convert.ToDouble(rectPoints[iIndex].X - rotateCent.X);
                // 対象頂点→回転軸
                double Y1 = Convert.ToDouble(rectPoints[iIndex].Y - rotateCent.Y);
                // Convert.ToInt32 rounds to the nearest integer, with ties to even, so the tiny
                // cosine residue at 90° still yields exactly 0.
                Pnt.X = Convert.ToInt32(rotateCent.X + (X1 * Math.Cos(_anglePai)) - (Y1 * Math.Sin(_anglePai)));
                Pnt.Y = Convert.ToInt32(rotateCent.Y + (X1 * Math.Sin(_anglePai)) + (Y1 * Math.Cos(_anglePai)));
                //
                rectResize[iIndex] = Pnt;
                //
            }
        }

        /// <summary>
        /// 図形の頂点とキャンパス変換情報保管　寸法用
        /// </summary>
        /// <param name="iX"></param>
        /// <param name="iY"></param>
        public static void setXY2RectPointsResize(int iX, int iY, int iIndex, double _angle, List<Point> rectPoints, List<Point> rectResize, Point rotateCent)
        {
            // Follows the same bounds rule as setXY2RectPointsSub, but stores the point unrotated
            // in both lists whatever _angle and rotateCent are.
            if (iIndex >= rectPoints.Count) return;
            //
            Point Pnt = rectPoints[iIndex];
            Pnt.X = iX;
            Pnt.Y = iY;
            rectPoints[iIndex] = Pnt;
            //
            Pnt = rectPoints[iIndex];
            Pnt.X = iX;
            Pnt.Y = iY;
            rectResize[iIndex] = Pnt;
            //
        }
        #endregion

        #region UNDO用・アイテム情報登録
        /// <summary>
        /// UNDO用・アイテム情報登録
        /// </summary>
        /// <param name="DrawItem"></param>
        public static void set_UndoInfo(_DrawItem DrawItem)
        {
            // Selects the stored rows in the current layer and floor that share this item's Kind
            // and UndoLinkIndex, that is, the rows of the same undo link group.
            DataView dv = new DataView(_dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UndoLinkIndex={3}",
                               gi_LayerIdx, Floor_SelectedIndex,DrawItem.Kind, DrawItem.UndoLinkIndex );
            dv.Sort = "ItemIndex DESC";
            if (dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    _DrawItem _dataItem;
                    get_ViewDrawItem(dv, i, out _dataItem);
                    // Rows with a lower ItemIndex than the given item get DrawStatus 0 and are
                    // written back. The item itself and any newer rows are left as they are. The
                    // descending sort does not change which rows qualify.
                    if (_dataItem.ItemIndex < DrawItem.ItemIndex)
                    {
                        _dataItem.DrawStatus = 0;
                        //
                        Set_D_DrawItem(_dataItem, true, -1);
                    }
                }
            }
            // Reads the item counter for this layer and floor, then advances it by one for the
            // next item.
            int giItem = gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex];
            gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex]++;
            // Keeps the undo pointer in step with the counter. If it was below the old counter it
            // jumps to the new one; otherwise it advances by one. Counter 7 with undo 5 gives
            // counter 8, undo 8; counter 7 with undo 9 gives counter 8, undo 10.
            if (gi_UndoItemIndex[gi_LayerIdx, Floor_SelectedIndex] < giItem)
            {
                gi_UndoItemIndex[gi_LayerIdx, Floor_SelectedIndex] = gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex];
            }
            else
            {
                gi_UndoItemIndex[gi_LayerIdx, Floor_SelectedIndex]++;
            }
        }

        /// <summary>
        /// UNDO用・変更ポイント情報登録
        /// </summary>
        public static void set_LastUndoInfo()
        {
            // Goes over Kind values 1 to 89. For each kind it resets DrawStatus so that, in every
            // UndoLinkIndex group, only the row with the highest ItemIndex has status 1 and all
            // older rows have 0. Rows with Delete equal to 2 take no part.
            for (int i = 1; i < 90; i++)
            {
                DataView dvP = new DataView(_dt_D_DrawItem);
                dvP.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete<>2", gi_LayerIdx, Floor_SelectedIndex, i);
                dvP.Sort = "ItemIndex DESC";
                if (dvP.Count > 0)
                {
                    List<_DrawItem> _DrawTwoItem = new List<_DrawItem>();
                    for (int j = 0; j < dvP.Count; j++)
                    {
                        _DrawItem _dataItem = new _DrawItem();
                        get_ViewDrawItem(dvP, j, out _dataItem);
                        // Builds a list with one row per UndoLinkIndex. The view is sorted by
                        // ItemIndex descending, so the first row kept for each link is its newest.
                        if (_DrawTwoItem.Count > 0)
                        {
                            bool bFound = false;
                            for (int k = 0; k < _DrawTwoItem.Count; k++)
                            {
                                if (_dataItem.UndoLinkIndex == _DrawTwoItem[k].UndoLinkIndex)
                                {
                                    // 存在
                                    bFound = true;
                                    break;
                                }
                            }
                            if (bFound == false)
                            {
                                _DrawTwoItem.Add(_dataItem);
                            }
                        }
                        else
                        {
                            _DrawTwoItem.Add(_dataItem);
                        }
                    }
                    // ユニーク確認
                    for (int l = 0; l < _DrawTwoItem.Count; l++)
                    {
                        // Queries the group for this link again so its rows can be updated one by
                        // one.
                        DataView dvP2 = new DataView(_dt_D_DrawItem);
                        dvP2.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UndoLinkIndex={3} AND Delete<>2",
                                gi_LayerIdx, Floor_SelectedIndex, i, _DrawTwoItem[l].UndoLinkIndex);
                        dvP2.Sort = "ItemIndex DESC";
                        if (dvP2.Count > 0)
                        {
                            _DrawItem _UndoDrawItem = new _DrawItem();
                            // The item is read from dvP2 at position 0, which is the newest
                            // version in the link group of _DrawTwoItem[l].
                            get_ViewDrawItem(dvP2, 0, out _UndoDrawItem);
                            // 対象がPointだった場合の判定
                            if (_UndoDrawItem.Kind == i)
                            {
                                // Example: kind 3 rows with link A at ItemIndex 10 and 12 and link
                                // B at 11 end with A's 12 and B's 11 set to 1 and A's 10 set to 0.
                                _UndoDrawItem.DrawStatus = 1;
                                //
                                Set_D_DrawItem(_UndoDrawItem, true, -1);
                                //
                                for (int m = 0; m < dvP2.Count; m++)
                                {
                                    _DrawItem _dataItem = new _DrawItem();
                                    get_ViewDrawItem(dvP2, m, out _dataItem);
                                    // Only rows strictly older than the newest one are cleared, so
                                    // the row just marked 1 keeps its status.
                                    if (_dataItem.ItemIndex < _UndoDrawItem.ItemIndex)
                                    {
                                        _dataItem.DrawStatus = 0;
                                        //
                                        Set_D_DrawItem(_dataItem, true, -1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region プロパティ作成

        #region 描画処理(コメント)

        #region 配管延長
        /// <summary>
        /// 描画処理(コメント)　配管延長
        /// </summary>
        /// <param name="pictureBoxDraw"></param>
        /// <param name="DrawItem"></param>
        /// <param name="p_MakeLabel"></param>
        /// <param name="makeLabel"></param>
        /// <param name="NewDrawItem"></param>
        public static void draw_PipeLength(PictureBox pictureBoxDraw, _DrawItem DrawItem, bool p_MakeLabel, out Label makeLabel, out _DrawItem NewDrawItem)
        {
            // Builds a hidden label showing the item's length and places it near the item's
            // longest segment. The label comes back through makeLabel, and the item as updated by
            // make_PipeLength through NewDrawItem.
            NewDrawItem = DrawItem;
            Label myLabel = new Label();
            makeLabel = myLabel;
            string lbName = "";
            if (p_MakeLabel)
            {
                // A new label takes its name suffix from the next item index for this layer and
                // floor. An existing label reuses DrawItem.Detail.
                lbName = "PipeLable_" + gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex].ToString();
            }
            else
            {
                lbName = "PipeLable_" + DrawItem.Detail.ToString();
            }
            //
            // ラベル挿入
            string strText = "";
            bool bVertical = false, bRight = true, bDown = true;
            // 配管延長作成:水平・垂直・左判定":右下判定
            strText = make_PipeLength(DrawItem, out bVertical, out bRight, out bDown, out NewDrawItem);
            // ラベルサイズ
            Size _sizeLabel = new Size(0, 0);
            if (strText != "")
            {
                //
                SizeF sizeFont = get_StringSize(strText);
                // Width is the text width plus 20 and height is the text height plus 6, the same
                // padding createCustomLabel uses, so this estimate matches the label's final size.
                _sizeLabel = new Size((int)sizeFont.Width + 20, (int)sizeFont.Height + 6);
            }
            //
            Point Pnt = new Point();
            Point Pnt2 = new Point();
            List<_Zahyo> ZahyoList = new List<_Zahyo>();
            //
            int iX1 = 0, iY1 = 0, iX2 = 0, iY2 = 0, iSumDistance = 0, iMaxDistance = 0, iMaxLength = -1;
            float fTestX1 = 0, fTestY1 = 0, fTestX2 = 0, fTestY2 = 0, fTestX = 0, fTestY = 0;
            float distance = 999;
            if (DrawItem._ZahyoList != null)
            {
                if (DrawItem._ZahyoList.Count > 0)
                {
                    // 座標初期化
                    iX1 = DrawItem._ZahyoList[0].x;
                    iY1 = DrawItem._ZahyoList[0].y;
                    iX2 = DrawItem._ZahyoList[0].x;
                    iY2 = DrawItem._ZahyoList[0].y;
                    // 座標計算
                    for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
                    {
                        iX1 = Math.Min(iX1, DrawItem._ZahyoList[i].x);
                        iY1 = Math.Min(iY1, DrawItem._ZahyoList[i].y);
                        iX2 = Math.Max(iX2, DrawItem._ZahyoList[i].x);
                        iY2 = Math.Max(iY2, DrawItem._ZahyoList[i].y);
                        // 距離測定
                        if (i > 0)
                        {
                            // 線
                            int x0 = Math.Abs(DrawItem._ZahyoList[i].x - DrawItem._ZahyoList[i - 1].x);
                            // Segment lengths are truncated to whole units. Only a strictly longer
                            // segment replaces the current longest, so ties keep the earlier
                            // segment.
                            int y0 = Math.Abs(DrawItem._ZahyoList[i].y - DrawItem._ZahyoList[i - 1].y);
                            // 長さ
                            int distance0 = (int)Math.Sqrt(Math.Pow(x0, 2) + Math.Pow(y0, 2));
                            // 合計
                            iSumDistance += distance0;
                            // 比較
                            if (distance0 > iMaxDistance)
                            {
                                // 最大値
                                iMaxDistance = distance0;
                                // ハイライト線2頂点
                                iMaxLength = i - 1;
                                // Remembers the end points and the midpoint of the longest
                                // segment. The label is anchored at that midpoint.
                                fTestX1 = DrawItem._ZahyoList[i - 1].x;
                                fTestY1 = DrawItem._ZahyoList[i - 1].y;
                                fTestX2 = DrawItem._ZahyoList[i].x;
                                fTestY2 = DrawItem._ZahyoList[i].y;
                                // 最大距離比較
                                fTestX = (fTestX1 < fTestX2) ? fTestX1 + (Math.Abs(fTestX2 - fTestX1) / 2) : fTestX2 + (Math.Abs(fTestX2 - fTestX1) / 2);
                                // distance holds the segment's angle in degrees, not a length. It
                                // is the absolute value of Atan2, so it lies between 0 and 180:
                                // (0,0) to (100,0) gives 0, and (0,0) to (0,100) gives 90.
                                fTestY = (fTestY1 < fTestY2) ? fTestY1 + (Math.Abs(fTestY2 - fTestY1) / 2) : fTestY2 + (Math.Abs(fTestY2 - fTestY1) / 2);
                                // 角度測定
                                distance = Math.Abs((float)(Math.Atan2(fTestY2 - fTestY1, fTestX2 - fTestX1) * 180 / Math.PI));
                            }
                        }
                    }
                }
            }
            // If no segment was found, because there are fewer than two points or every segment
            // has zero length, Pnt stays at (0,0).
            if (iMaxLength != -1)
            {
                // 描画領域端ラベル挿入処理
                if (distance >= 0 && distance < 10)
                {
                    // The offset depends on the angle band and is scaled by gd_Zoom. A
                    // near-horizontal segment (under 10°) puts the label 20 units above the
                    // midpoint; a steep one (80 to 100°) puts it 20 units to the right. For (0,0)
                    // to (100,0) at zoom 1, Pnt starts at (50, -20).
                    Pnt.X = (int)(fTestX * gd_Zoom);
                    Pnt.Y = (int)((fTestY - 20) * gd_Zoom);
                }
                else if (distance >= 10 && distance < 80)
                {
                    Pnt.X = (int)((fTestX - 80) * gd_Zoom);
                    Pnt.Y = (int)((fTestY + 10) * gd_Zoom);
                }
                else if (distance >= 80 && distance < 100)
                {
                    Pnt.X = (int)((fTestX + 20) * gd_Zoom);
                    Pnt.Y = (int)(fTestY * gd_Zoom);
                }
                else if (distance >= 100 && distance < 170)
                {
                    Pnt.X = (int)((fTestX - 80) * gd_Zoom);
                    Pnt.Y = (int)((fTestY - 10) * gd_Zoom);
                }
                else if (distance >= 170 && distance < 190)
                {
                    Pnt.X = (int)(fTestX * gd_Zoom);
                    Pnt.Y = (int)((fTestY - 20) * gd_Zoom);
                }
                else if (distance >= 190 && distance < 260)
                {
                    Pnt.X = (int)((fTestX - 80) * gd_Zoom);
                    Pnt.Y = (int)((fTestY + 10) * gd_Zoom);
                }
                else if (distance >= 260 && distance < 280)
                {
                    Pnt.X = (int)((fTestX + 20) * gd_Zoom);
                    Pnt.Y = (int)((fTestY + 10) * gd_Zoom);
                }
                else if (distance >= 280 && distance < 350)
                {
                    Pnt.X = (int)((fTestX + 80) * gd_Zoom);
                    Pnt.Y = (int)((fTestY + 10) * gd_Zoom);
                }
                else
                {
                    Pnt.X = (int)(fTestX * gd_Zoom);
                    Pnt.Y = (int)((fTestY + 20) * gd_Zoom);
                }
            }
            // Pnt2 keeps this first choice so that later nudges can be limited relative to it.
            Pnt2 = Pnt;

            // 期待線がある場合はその上で文言挿入
            DataView dvLine = new DataView(_dt_D_DrawItem);
            // Checks every other live item on this layer and floor, except the Pipe_Length and
            // FloorPreview kinds, in ItemIndex order. An item whose start–end box contains Pnt
            // moves the label.
            dvLine.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND (Kind<>{2} AND Kind<>{3}) AND Delete=0",
                                   gi_LayerIdx, Floor_SelectedIndex, enm_DrawKind.Pipe_Length, enm_DrawKind.FloorPreview);
            dvLine.Sort = "ItemIndex ASC";

            if (dvLine.Count > 0)
            {
                for (int i = 0; i < dvLine.Count; i++)
                {
                    //
                    _DrawItem _itemDraw = new _DrawItem();
                    get_ViewDrawItem(dvLine, i, out _itemDraw);
                    //
                    if (_itemDraw.X_St <= Pnt.X && Pnt.X <= _itemDraw.X_Ed
                        && _itemDraw.Y_St <= Pnt.Y && Pnt.Y <= _itemDraw.Y_Ed)
                    {
                        // 文言があるため縦間隔がない直線を確認　左に設定
                        if (Math.Abs(Pnt.X - _itemDraw.X_St) < Math.Abs(_itemDraw.X_Ed - Pnt.X))
                        {
                            // If Pnt is nearer the item's left edge, the label goes 30 units to
                            // the left of it. Otherwise only Cutoff, WaterMeter, Valve and
                            // FlowtValve items move it: Cutoff to just right of the item, the
                            // others to 40 below it.
                            Pnt.X = _itemDraw.X_St - 30;
                        }
                        else
                        {
                            switch (_itemDraw.Kind)
                            {
                                // 床見切り
                                case enm_DrawKind.Cutoff: Pnt.X = _itemDraw.X_Ed + 4; break;
                                // 量水器,バルブ,フロートバルブ
                                case enm_DrawKind.WaterMeter:
                                case enm_DrawKind.Valve:
                                case enm_DrawKind.FlowtValve: Pnt.Y = _itemDraw.Y_Ed + 40; break;
                            }
                        }
                    }
                }
            }
            //
            if (Pnt.X > Pnt2.X + 30)
            {
                // Horizontal moves are capped. A shift of more than 30 away from Pnt2 is replaced
                // by a 10-unit shift in the same direction, so Pnt2.X 100 moved to 60 becomes 90.
                Pnt.X = Pnt2.X + 10;
            }
            else if (Pnt.X < Pnt2.X - 30)
            {
                Pnt.X = Pnt2.X - 10;
            }
            //
            if (Pnt.X < 0) Pnt.X = 5;
            // Negative coordinates become 5, so in the example above Pnt (50, -20) ends at (50,
            // 5).
            if (Pnt.Y < 0) Pnt.Y = 5;
            // Pnt is divided back by gd_Zoom to compare it with the picture size. A label that
            // would start at or beyond the right or bottom edge is moved back by its own width or
            // height.
            int IPX = (int)(Pnt.X / gd_Zoom);
            int IPY = (int)(Pnt.Y / gd_Zoom);
            // 画面外な場合
            if (IPX >= gi_pic_Width)
            {
                Pnt.X = Pnt.X - _sizeLabel.Width;
            }
            if (IPY >= gi_pic_Height)
            {
                Pnt.Y = Pnt.Y - _sizeLabel.Height;
            }
            // 　ラベル挿入
            createCustomLabel(pictureBoxDraw, lbName, Pnt, strText, out myLabel);
            // The label is created hidden and is not attached to any control here. The caller must
            // add it to a container and show it.
            makeLabel = myLabel;
            //
        }

        /// <summary>
        /// 描画処理(コメント)　配管延長作成
        /// </summary>
        /// <param name="DrawItem"></param>
        /// <param name="pb_vertical"></param>
        /// <param name="pb_Right"></param>
        /// <param name="pb_Down"></param>
        /// <param name="NewDrawItem"></param>
        public static string make_PipeLength(_DrawItem DrawItem, out bool pb_vertical, out bool pb_Right, out bool pb_Down, out _DrawItem NewDrawItem)
        {
            // 配管延長作成
            string strText = "";
            // 縮尺単位に変換クラス宣言
            UnitConversion conv = new UnitConversion();
            // Returns an empty string when the selected floor has no row in _dt_D_FloorDraw or its
            // scale is 0. In that case the item is not written to the table.
            NewDrawItem = DrawItem;
            //
            pb_vertical = false;
            pb_Right = true;
            pb_Down = true;
            double dLineLength = 0;
            List<_Zahyo> ZahyoList = DrawItem._ZahyoList;
            // Sums the polyline's segments, so a list with fewer than two points has length 0.
            // Only the first segment sets the direction flags: pb_Right and pb_Down turn false
            // when it runs left or up, and pb_vertical is true only when it is nearly vertical.
            if (ZahyoList.Count > 1)
            {
                double line = 0;
                for (int i = 1; i < ZahyoList.Count; i++)
                {
                    // A segment whose ends differ by at most 5 in Y counts as horizontal and adds
                    // only its X difference, so (0,0) to (100,3) adds 100. The same 5-unit rule on
                    // X marks vertical segments. Any other segment adds its rounded straight
                    // distance, so (0,0) to (30,40) adds 50.
                    if (ZahyoList[i].y - 5 <= ZahyoList[i-1].y
                        && ZahyoList[i].y + 5 >= ZahyoList[i-1].y)
                    {
                        line = Math.Abs(ZahyoList[i].x - ZahyoList[i - 1].x);
                        if (i == 1) pb_vertical = false;
                    }
                    else if (ZahyoList[i].x - 5 <= ZahyoList[i - 1].x
                        && ZahyoList[i].x + 5 >= ZahyoList[i - 1].x)
                    {
                        line = Math.Abs(ZahyoList[i].y - ZahyoList[i - 1].y);
                        if (i == 1) pb_vertical = true;
                    }
                    else
                    {
                        // 始線-終点X
                        int x0 = Math.Abs(ZahyoList[i].x - ZahyoList[i - 1].x);
                        // 始線-終点Y
                        int y0 = Math.Abs(ZahyoList[i].y - ZahyoList[i - 1].y);
                        line = Math.Round(Math.Sqrt(Math.Pow(x0, 2) + Math.Pow(y0, 2)), 0);
                    }

                    // 始線-終点判断
                    if (i == 1)
                    {
                        if (ZahyoList[i].x < ZahyoList[i - 1].x)
                        {
                            pb_Right = false;
                        }
                        if (ZahyoList[i].y < ZahyoList[i - 1].y)
                        {
                            pb_Down = false;
                        }
                    }

                    dLineLength += line;

                }
            }
            // config取得
            DataView dv = new DataView(_dt_D_FloorDraw);
            dv.RowFilter = string.Format("FloorIndex={0}", Floor_SelectedIndex);
            if (dv.Count > 0)
            {
                // The floor scale turns canvas length into the stored length: length / 100 ×
                // scale, rounded to one decimal. 250 units at scale 50 give 125.0.
                double dFloor_Scale = Convert.ToDouble(dv[0]["Floor_Scale"]);
                if (dFloor_Scale != 0)
                {
                    // 新規作成の場合
                    if (DrawItem.iValue2 == 0)
                    {
                        // 距離計算
                        DrawItem.fValue1 = Convert.ToSingle(Math.Round(dLineLength / 100.0 * dFloor_Scale, 1));
                        // The length is computed and saved only while iValue2 is 0. Otherwise the
                        // fValue1 already on the item is kept and only reformatted below.
                        NewDrawItem = DrawItem;
                        Set_D_DrawItem(DrawItem, true, -1);
                    }
                    // 距離取得
                    string strLength = DrawItem.fValue1.ToString();
                    // 小数点表示チェック
                    formatDegitValue(DrawItem.fValue1, out strLength);
                    // 新規値に再登録
                    DrawItem.fValue1 = Convert.ToSingle(strLength);
                    // The value is rounded to the preference's decimal places, parsed back into
                    // fValue1 and saved again, so the stored value matches the text shown in
                    // metres.
                    Set_D_DrawItem(DrawItem, true, -1);
                    // 縮尺単位に変換
                    strText = gi_Unit_Height == 0 ? strLength : conv.m2ft(DrawItem.fValue1);
                    // When gi_Unit_Height is 0 the text is the formatted metre value followed by
                    // "m". Otherwise it is the text returned by conv.m2ft for fValue1, followed by
                    // "ft".
                    strText += (gi_Unit_Height == 0) ? "m" : "ft";
                }
            }
            //
            return strText;
        }

        /// <summary>
        /// 小数点桁数修正
        /// </summary>
        /// <param name="pf_InValue"></param>
        /// <param name="ps_OutValue"></param>
        public static void formatDegitValue(float pf_InValue,  out string ps_OutValue)
        {
            // Reads the number of decimal places from the first preference row, in the column
            // named by _strPref[5]. uc.formatDegit turns that count into the format string applied
            // to the value.
            ps_OutValue = pf_InValue.ToString();
            int decimalPlaces = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dtPrefernce.Rows[0][_strPref[5]].ToString());
            ps_OutValue = pf_InValue.ToString();
            string strF = uc.formatDegit(enm_Preference.enm_Length, decimalPlaces);
            // The float is formatted as text and then turned into a double, so its short decimal
            // form is what gets formatted. A direct cast would carry float error, for example 1.1f
            // as 1.10000002384.
            double dV = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_OutValue);
            ps_OutValue = dV.ToString(strF);
        }
        #endregion

        #region 挿入ラベル
        /// <summary>
        /// 挿入ラベル
        /// </summary>
        /// <param name="pictureBoxDraw"></param>
        /// <param name="ps_LabelName"></param>
        /// <param name="p_Pnt"></param>
        /// <param name="ps_Text"></param>
        /// <param name="myLabel"></param>
        public static void createCustomLabel(PictureBox pictureBoxDraw, string ps_LabelName, Point p_Pnt, string ps_Text, out Label myLabel)
        {
            // ラベルインスタンス
            myLabel = new Label();
            // ラベル設定
            myLabel.Visible = false;
            // Labels start invisible, with a white background, magenta text and a single border.
            // Their Arial 11 font matches the font get_StringSize measures with, so the size set
            // below fits the text.
            myLabel.BackColor = Color.White;
            myLabel.ForeColor = Color.Magenta;
            myLabel.BorderStyle = BorderStyle.FixedSingle;
            //　表示位置
            myLabel.Location = new Point(p_Pnt.X, p_Pnt.Y);
            // ラベル名称
            myLabel.Name = ps_LabelName;
            // ラベルフォント
            myLabel.Font = new Font("arial", (float)11, FontStyle.Regular);
            // ラベルサイズ取得
            SizeF sizeFont = get_StringSize(ps_Text);
            // ラベルサイズ設定 
            myLabel.Size = new System.Drawing.Size((int)sizeFont.Width + 20, (int)sizeFont.Height + 6);
            // ラベル内容
            myLabel.Text = ps_Text;
            // テキスト中央揃え
            myLabel.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 文字幅計算(Label作成前)
        /// </summary>
        /// <param name="ps_Text"></param>
        /// <returns></returns>
        public static SizeF get_StringSize(string ps_Text)
        {
            // ラベルサイズ
            SizeF labelSize = new SizeF((float)40, (float)20);
            // 文字幅計算用サイズ
            SizeF tempSizeF = new SizeF((float)1000, (float)200);
            // ラベルフォント
            Font itemFont = new Font("arial", (float)11, FontStyle.Regular);
            // 文字幅計算オブジェクト
            StringFormat sF = new StringFormat();
            // Measures with the shared _g_GraphicLayer inside a 1000 × 200 layout box. If
            // measuring throws, the preset 40 × 20 is returned instead, so callers always get a
            // usable size.
            try
            {
                // 文字幅計算
                labelSize = _g_GraphicLayer.MeasureString(ps_Text, itemFont, tempSizeF, sF);
            }
            catch (Exception)
            {
            }
            return labelSize;
        }
        #endregion

        #endregion
        #endregion
    }
    #endregion
}
