/*
 * Draws and edits the items of a layered floor-plan canvas, working on _DrawItem records fetched
 * by index through get_DrawItemRec and on shared global state: the zoom gd_Zoom, the mode
 * gi_DrawMode, the per-layer tracking arrays such as gi_Move_X_St and gi_TargetIdx, and the layer
 * bitmap _bmp_Layer with its Graphics _g_GraphicLayer. Lines, polygons and triangles are drawn
 * from unzoomed stored coordinates, which are multiplied by the zoom at draw time. For image
 * items, drawItemImageRotate writes a rotated copy into a Rotate subfolder and redraws it through
 * DrawItemImage. RedrawItemImage replaces _bmp_Layer and _g_GraphicLayer and then sends every
 * stored row back through drawItemImageRotate. MouseDown_Move_Resize runs as a two-press cycle:
 * the first press records a start point and draws a cyan outline preview, and the second press
 * commits the item and resets the layer's tracking values to -1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using static Inst_Draw.Module.Common;
using static Inst_Draw.Module.Utils;

/// <summary>
/// 図面描画クラス
/// </summary>
namespace Inst_Draw
{
    namespace Module
    {
        public partial class DrawClass
        {
            #region statement
            /// <summary>
            /// 画像種類
            /// </summary>
            /// <param name="ps_ImageFilepath"></param>
            /// <returns></returns>
            public static int get_ImageSymbol(string ps_ImageFilepath)
            {
                // Stays 0 when the list is empty or no entry matches, so callers get 0 for an
                // unknown image.
                int ii_ret = 0;
                // Only the file name is compared and the directory is dropped, so two paths in
                // different folders with the same name resolve to the same entry.
                string ls_FileName = Path.GetFileName(ps_ImageFilepath);
                _ImageFile ImageFile;
                ImageFile = new _ImageFile();

                if (_ImageFileList.Count > 0)
                {
                    // Linear scan in which the first matching entry wins, so if names are
                    // duplicated the later entries are never reached.
                    for (int ll_jj = 0; ll_jj < _ImageFileList.Count; ll_jj++)
                    {
                        ImageFile = _ImageFileList[ll_jj];
                        // String == in C# is an ordinal, case-sensitive comparison, so "A.png" and
                        // "a.png" do not match.
                        if (ImageFile.FileName == ls_FileName)
                        {
                            ii_ret = ImageFile.Kind;
                            break;
                        }
                    }
                }

                return ii_ret;
            }


            /// <summary>
            /// 文字列位置指定
            /// </summary>
            /// <param name="TextAlignment"></param>
            /// <param name="DrawItem"></param>
            /// <returns></returns>
            public static _DrawItem SetTextAlignment(int TextAlignment, _DrawItem DrawItem)
            {
                // Works on R_DrawItem and returns it, so the caller must use the return value to
                // see the new text position.
                _DrawItem R_DrawItem = DrawItem;

                // Kind 9 marks text items; any other kind comes back unchanged and gi_TextMode is
                // left alone.
                if (DrawItem.Kind != 9) // 文字列
                {
                    return R_DrawItem;
                }
                // Set to 5 for every text item as a side effect, whatever alignment code was
                // passed.
                gi_TextMode = 5;
                int text_X_St = 0;
                int text_Y_St = 0;

                int item_X_St = DrawItem.X_St;
                int item_Y_St = DrawItem.Y_St;
                float item_Width = DrawItem._TextInfo.Text_Width;
                float item_Height = DrawItem._TextInfo.Text_Height;
                float text_Size = (float)DrawItem._TextInfo.Text_Font.Size;

                // Codes 1–9 form a 3×3 grid read row by row: 1–3 are the top row, 4–6 the middle
                // row and 7–9 the bottom row, each going left, centre, right. Left and top
                // positions use the item's start coordinate unchanged.
                switch (TextAlignment)
                {
                    case 1: // 左上
                        text_X_St = item_X_St;
                        text_Y_St = item_Y_St;
                        break;
                    case 2: //中上
                        // Centre column: half the free width, less a per-character correction.
                        // Example: Width 200, text width 80, text "ABCD" (length 4) and gd_Zoom 2
                        // give 100 − 40 − 12 = 48, so text_X_St = X_St + 48 after truncation to
                        // int.
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width / 2f - (float)item_Width / 2f - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = item_Y_St;
                        break;
                    case 3: // 右上
                        // Right column: the full free width less the same correction. With the
                        // numbers above this is 200 − 80 − 12 = 108.
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width - (float)item_Width - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = item_Y_St;
                        break;
                    case 4: // 左中
                        text_X_St = item_X_St;
                        // Middle row: half the free height less a fixed 8/gd_Zoom. Example: Height
                        // 100, text height 20 and zoom 2 give 50 − 10 − 4 = 36.
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height / 2f - (float)item_Height / 2f - (8d / gd_Zoom)));
                        break;
                    case 5: // 中中
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width / 2f - (float)item_Width / 2f - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height / 2f - (float)item_Height / 2f - (8d / gd_Zoom)));
                        break;
                    case 6: // 右中
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width - (float)item_Width - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height / 2f - (float)item_Height / 2f - (8d / gd_Zoom)));
                        break;
                    case 7: // 左下
                        text_X_St = item_X_St;
                        // Bottom row: the full free height less 8/gd_Zoom. With the numbers above
                        // this is 100 − 20 − 4 = 76.
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height - (float)item_Height - (8d / gd_Zoom)));
                        break;
                    case 8: // 中下
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width / 2f - (float)item_Width / 2f - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height - (float)item_Height - (8d / gd_Zoom)));
                        break;
                    case 9: // 右下
                        text_X_St = (int)(item_X_St + (int)(DrawItem.Width - (float)item_Width - ((double)DrawItem._TextInfo.Text.Length * 6d / gd_Zoom)));
                        text_Y_St = (int)(item_Y_St + (int)(DrawItem.Height - (float)item_Height - (8d / gd_Zoom)));
                        break;
                    // Codes outside 1–9, including 0, place the text at the item start like code
                    // 1, but the given code is still stored below.
                    default:
                        text_X_St = item_X_St;
                        text_Y_St = item_Y_St;
                        break;
                }


                // The alignment code and the computed start are written onto the returned item so
                // later text drawing can use them.
                R_DrawItem._TextInfo.Text_Alignment = TextAlignment;
                R_DrawItem._TextInfo.Text_X_St = text_X_St;
                R_DrawItem._TextInfo.Text_Y_St = text_Y_St;
                R_DrawItem._TextInfo.Text_FrameColor = DrawItem._TextInfo.Text_FrameColor;
                R_DrawItem._TextInfo.Text_FrameStyle = DrawItem._TextInfo.Text_FrameStyle;


                return R_DrawItem;
            }
            #endregion

            #region ●回転 ○画像回転
            /// <summary>
            /// 画像回転
            /// </summary>
            /// <param name="pictureBoxDraw"></param>
            /// <param name="p_Graphics"></param>
            /// <param name="p_bmp"></param>
            /// <param name="pd_Zoom"></param>
            /// <param name="pi_TargetIdx"></param>
            /// <param name="ps_ImageFile"></param>
            /// <param name="ps_Rotate_ImageFile"></param>
            /// <param name="ps_RotateFlipType"></param>
            public static void drawItemImageRotate(PictureBox pictureBoxDraw, Graphics p_Graphics, Bitmap p_bmp, double pd_Zoom, int pi_TargetIdx, string ps_ImageFile, string ps_Rotate_ImageFile, string ps_RotateFlipType, out _DrawItem p_DrawItem)
            {
                // Starts as a new default item, which is what the caller receives if the record is
                // missing or is a symbol image, or if an exception occurs before the record is
                // assigned.
                p_DrawItem = new _DrawItem();

                try
                {
                    _DrawItem DrawItem;

                    // Looks up the record with layer -1, room 0 and the current floor, unlike the
                    // other lookups here, which pass gi_LayerIdx and Room_SelectedIndex.
                    get_DrawItemRec(-1, (int)Floor_SelectedIndex, 0, pi_TargetIdx, out DrawItem);
                    // Kind 0 means there is no record at that index.
                    if (DrawItem.Kind == 0)
                    {
                        return;
                    }
                    // Symbol-type images are neither rotated nor redrawn here.
                    if (DrawItem._ImageInfo.ImageType == ENUM_ImageType.Symbol)
                    {
                        return;
                    }
                    // From this point p_DrawItem holds the fetched record, so a failure later
                    // still hands back the unmodified record.
                    p_DrawItem = DrawItem;

                    // Read before any change; RotateNo values 1 and 3 make the code below swap
                    // width and height.
                    int li_Image_RotateNo = DrawItem._ImageInfo.RotateNo;
                    System.Drawing.Image loadImage = null;
                    // Opens the earlier rotated copy when one is recorded, otherwise the original,
                    // so repeated rotations build on the last saved result.
                    using (var fi = new FileStream(ps_Rotate_ImageFile == "" ? ps_ImageFile : ps_Rotate_ImageFile, FileMode.Open, FileAccess.Read))
                    {
                        // The stream image is copied into a new Bitmap inside the using blocks, so
                        // the file handle is released before the same path may be deleted and
                        // rewritten below.
                        using (var img = System.Drawing.Image.FromStream(fi))
                        {
                            loadImage = new System.Drawing.Bitmap(img);
                        }
                    }
                    g_ItemImage = loadImage;
                    // rotate
                    if(ps_RotateFlipType == "Rotate270FlipNone")
                    {
                        loadImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                    else if (ps_RotateFlipType == "Rotate90FlipNone")
                    {
                        loadImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                    string ls_FilePath = Path.GetDirectoryName(ps_ImageFile);
                    string ls_FileName = Path.GetFileName(ps_ImageFile);
                    string ls_FileName_wo = Path.GetFileNameWithoutExtension(ps_ImageFile);
                    string ls_FileExt = Path.GetExtension(ps_ImageFile);


                    // Rotated copies are stored in a Rotate folder next to the original and keep
                    // the original file name; the folder is created on first use.
                    string ls_RotateImagePath = ls_FilePath + @"\Rotate\";
                    if (!Directory.Exists(ls_RotateImagePath))
                    {
                        Directory.CreateDirectory(ls_RotateImagePath);
                    }


                    string ls_RotateFile = ls_RotateImagePath + ls_FileName;
                    // The new path is set on the local record and reaches the caller only through
                    // p_DrawItem near the end.
                    DrawItem._ImageInfo.RotateImage_File = ls_RotateFile;

                    // Any existing copy is deleted before saving. If that copy was the file just
                    // read, its handle was already released by the using blocks above.
                    if (File.Exists(ls_RotateFile))
                    {
                        File.Delete(ls_RotateFile);
                    }
                    loadImage.Save(ls_RotateFile);

                    // The start point is captured as float for DrawItemImage; the end point is the
                    // start plus the stored size.
                    float lf_Star_X_St = (float)DrawItem.X_St;
                    float lf_Star_Y_St = (float)DrawItem.Y_St;
                    float lf_Item_Width = (float)DrawItem.Width;
                    float lf_Item_Height = (float)DrawItem.Height;
                    DrawItem.X_Ed = DrawItem.X_St + (int)lf_Item_Width;
                    DrawItem.Y_Ed = DrawItem.Y_St + (int)lf_Item_Height;

                    float lf_Draw_Width = 0f;
                    float lf_Draw_Height = 0f;
                    float lf_Image_Ratio = 0f;

                    // For RotateNo 1 or 3 the box is rebuilt with the sides swapped. Example: X_St
                    // 10, Y_St 20, Width 100, Height 40 give X_Ed 50 and Y_Ed 120.
                    if (li_Image_RotateNo == 1 || li_Image_RotateNo == 3)
                    {
                        lf_Item_Width = (float)DrawItem.Height;
                        lf_Item_Height = (float)DrawItem.Width;
                        DrawItem.X_Ed = DrawItem.X_St + (int)lf_Item_Width;
                        DrawItem.Y_Ed = DrawItem.Y_St + (int)lf_Item_Height;
                    }


                    // DrawItemImage reloads the just-saved rotated file, fits it into this box at
                    // pd_Zoom, draws it onto p_Graphics and reports the unzoomed drawn size.
                    DrawItemImage(pi_TargetIdx, gi_LayerIdx, pictureBoxDraw, p_Graphics, p_bmp,
                        ls_RotateFile, (float)pd_Zoom, lf_Star_X_St, lf_Star_Y_St, DrawItem.X_Ed, DrawItem.Y_Ed, out lf_Draw_Width, out lf_Draw_Height, out lf_Image_Ratio, out bool bolret);


                    // If drawing failed (missing file or exception) the record is not resized, and
                    // p_DrawItem keeps the record assigned earlier.
                    if (bolret == false) { return; }


                    // The drawn size becomes the item size, swapped back for RotateNo 1 or 3 so
                    // Width and Height stay in the item's own orientation.
                    lf_Item_Width = lf_Draw_Width;
                    lf_Item_Height = lf_Draw_Height;
                    if (li_Image_RotateNo == 1 || li_Image_RotateNo == 3)
                    {
                        lf_Item_Width = lf_Draw_Height;
                        lf_Item_Height = lf_Draw_Width;
                    }
                    DrawItem.Width = lf_Item_Width;
                    DrawItem.Height = lf_Item_Height;
                    DrawItem.X_Ed = DrawItem.X_St + (int)lf_Item_Width;
                    DrawItem.Y_Ed = DrawItem.Y_St + (int)lf_Item_Height;




                    // Width,Heightを画像へ
                    Bitmap bitmap_new = new Bitmap(loadImage, new Size((int)lf_Draw_Width, (int)lf_Draw_Height));
                    // The rotated image is resampled to the drawn size, truncated to int, and
                    // overwrites the rotated file, so the next load starts from that size.
                    bitmap_new.Save(ls_RotateFile);


                    // Only at this point does the caller receive the record with the new
                    // RotateImage_File, size and end point.
                    p_DrawItem = DrawItem;

                    if (loadImage != null)
                    {
                        loadImage.Dispose();
                    }

                }
                catch (Exception ex)
                {
                    // Any file or GDI+ error is shown in a message box and swallowed; the caller
                    // sees no exception.
                    MessageBox.Show("DrawItemImageRotate error [" + ex.Message + "]");
                }
            }
            #endregion

            #region ●描画 ○連続線
            /// <summary>
            /// 連続線描画
            /// </summary>
            /// <param name="DrawItem"></param>
            /// <param name="LayerIdx"></param>
            /// <param name="pictureBoxDraw"></param>
            /// <param name="p_Graphics"></param>
            /// <param name="p_bmp"></param>
            /// <param name="pd_Zoom"></param>
            /// <param name="p_pen"></param>
            public static void DrawContinuousLine(_DrawItem DrawItem, int LayerIdx, PictureBox pictureBoxDraw, Graphics p_Graphics, Bitmap p_bmp, double pd_Zoom, Pen p_pen)
            {
                double ld_Zoom = pd_Zoom;
                List<_Zahyo> _ZahyoList = DrawItem._ZahyoList;

                // At least two points are needed for a segment; with null, zero or one point
                // nothing is drawn and gi_X_St is left untouched.
                if (_ZahyoList == null || _ZahyoList.Count == 0 || _ZahyoList.Count == 1) { return; }


                // The pen comes from the item's line style, colour and width indexes, and a
                // non-null p_pen overrides it.
                Pen pen = GetLinePen(DrawItem);
                if (p_pen != null)
                {
                    pen = p_pen;
                }
                Point[] appPoints = new Point[_ZahyoList.Count];

                // Draws Count − 1 segments between consecutive points and leaves the path open,
                // with no closing segment back to the first point, unlike DrawPolygon. Stored
                // points are unzoomed: (10,20) at zoom 1.5 is drawn at (15,30).
                for (int ll_II = 1; ll_II < _ZahyoList.Count; ll_II++)
                {
                    int li_X_St = _ZahyoList[ll_II - 1].x;
                    int li_Y_St = _ZahyoList[ll_II - 1].y;
                    int li_X_Ed = _ZahyoList[ll_II].x;
                    int li_Y_Ed = _ZahyoList[ll_II].y;
                    p_Graphics.DrawLine(pen, li_X_St * (float)ld_Zoom, li_Y_St * (float)ld_Zoom, li_X_Ed * (float)ld_Zoom, li_Y_Ed * (float)ld_Zoom);
                }
                // Puts the layer's gi_X_St back to -1, the same value the mouse handler writes
                // when it finishes an edit.
                gi_X_St[LayerIdx] = -1;
            }
            #endregion

            #region ●描画 ○多角形
            /// <summary>
            /// 多角形描画
            /// </summary>
            /// <param name="DrawItem"></param>
            /// <param name="LayerIdx"></param>
            /// <param name="pictureBoxDraw"></param>
            /// <param name="p_Graphics"></param>
            /// <param name="p_bmp"></param>
            /// <param name="pd_Zoom"></param>
            /// <param name="p_pen"></param>
            public static void DrawPolygon(_DrawItem DrawItem, int LayerIdx, PictureBox pictureBoxDraw, Graphics p_Graphics, Bitmap p_bmp, double pd_Zoom, Pen p_pen)
            {
                double ld_Zoom = pd_Zoom;
                List<_Zahyo> _ZahyoList = DrawItem._ZahyoList;

                // Fewer than two points draws nothing and leaves gi_X_St unchanged.
                if (_ZahyoList == null || _ZahyoList.Count == 0 || _ZahyoList.Count == 1) { return; }

                Pen pen = GetLinePen(DrawItem);
                if (p_pen != null)
                {
                    pen = p_pen;
                }

                Point[] appPoints = new Point[_ZahyoList.Count];

                // Each point is scaled by the zoom and truncated to int: (7,3) at zoom 1.5 becomes
                // (10,4).
                for (int ll_II = 0; ll_II < _ZahyoList.Count; ll_II++)
                {
                    appPoints[ll_II] = new System.Drawing.Point((int)(_ZahyoList[ll_II].x * (float)ld_Zoom), (int)(_ZahyoList[ll_II].y * (float)ld_Zoom)); ;
                }

                // FillStyleIdx -1 means outline only. Otherwise the polygon is filled with the
                // brush from FillColorIdx and Transparency, and the outline is drawn after the
                // fill so the fill does not cover the border.
                if (DrawItem.FillStyleIdx == -1)
                {
                    p_Graphics.DrawPolygon(pen, appPoints);
                }
                else
                {
                    Brush brush = null;
                    get_Brush(DrawItem.FillColorIdx, DrawItem.Transparency, out brush);
                    p_Graphics.FillPolygon(brush, appPoints);
                    p_Graphics.DrawPolygon(pen, appPoints);
                }

                gi_X_St[LayerIdx] = -1;
            }
            #endregion

            #region ●ペン
            /// <summary>
            /// Returns the pen that get_Pen produces from the item's LineStyleIdx, LineColorIdx and
            /// LineWidthIdx, so items with the same three indexes get the same style.
            /// </summary>
            public static Pen GetLinePen(_DrawItem DrawItem)
            {
                Pen pen = null;
                get_Pen(DrawItem.LineStyleIdx, DrawItem.LineColorIdx, DrawItem.LineWidthIdx, out pen);
                return pen;
            }
            #endregion

            #region ●マウスイベント
            //------------------------
            //図形実行草創
            //------------------------
            public static void MouseDown_Move_Resize(int LayerIdx, PictureBox[] pictureBoxDraw,
                object sender, MouseEventArgs e, float wf_Zoom)
            {
                // -1 means no press is pending for this layer. The first press takes this branch
                // and records the point; the next press takes the else branch and commits the
                // edit.
                if (gi_Move_X_St[LayerIdx] == -1)
                {
                    // gi_Move_X_Stが移動初期値の場合初期値登録
                    gi_Move_X_St[LayerIdx] = int.Parse(e.X.ToString());
                    // The press point is kept in control pixels as given by the mouse event,
                    // without dividing by the zoom.
                    gi_Move_Y_St[LayerIdx] = int.Parse(e.Y.ToString());
                    // getItemImage runs with the press point and zoom before gi_TargetIdx is read;
                    // if the target is still negative afterwards, only the start point stays
                    // recorded.
                    getItemImage(LayerIdx, gi_Move_X_St[LayerIdx], gi_Move_Y_St[LayerIdx], wf_Zoom);

                    if (gi_TargetIdx[LayerIdx] >= 0)
                    {
                        _DrawItem DrawItem;
                        // Fetches the target item using the current layer, floor and room indexes.
                        get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_TargetIdx[LayerIdx], out DrawItem);
                        if (DrawItem.Kind == 0)
                        {
                            return;
                        }
                        // A GDI+ pen of width 0 always draws one pixel wide, so the cyan preview
                        // stays thin at any zoom.
                        Pen nPen = new Pen(Color.Cyan, Convert.ToSingle(0));

                        // In resize mode the new size is the absolute distance from the item
                        // origin to the press point. Example: X_St 100 and a press at X 60 give
                        // Width 40.
                        if (gi_DrawMode == _DrawMode.ITEM_RESIZE)
                        {

                            int li_Diff_X = gi_Move_X_St[LayerIdx] - DrawItem.X_St;
                            if (li_Diff_X < 0)
                            {
                                li_Diff_X = li_Diff_X * -1;
                            }

                            int li_Diff_Y = gi_Move_Y_St[LayerIdx] - DrawItem.Y_St;
                            if (li_Diff_Y < 0)
                            {
                                li_Diff_Y = li_Diff_Y * -1;
                            }

                            // 比率変更
                            if (gi_DrawKind == 95) // 画像
                            {
                                // Image items also get a new zoom ratio equal to the new width
                                // over the original width, for example 40 / 200 = 0.2.
                                DrawItem._ImageInfo.Zoom_Ratio = (float)li_Diff_X / (float)DrawItem._ImageInfo.Org_Width;
                            }

                            DrawItem.Width = li_Diff_X;
                            DrawItem.Height = li_Diff_Y;

                        }

                        // The record is saved before the preview is drawn, so the preview below
                        // does not change what was stored.
                        Set_D_DrawItem(DrawItem, true);


                        // The mode returns to normal before the image case calls RedrawItemImage,
                        // so DrawItemImage fits images normally there instead of taking its
                        // move/resize branch.
                        gi_DrawMode = _DrawMode.MODE_NORMAL;

                        // Offset for double lines: line width index plus 2, so index 3 draws the
                        // two strokes 5 px either side.
                        int li_Draw_Margin_X = DrawItem.LineWidthIdx + 2;


                        // The preview branches on the active tool gi_DrawKind, not on the item's
                        // own Kind.
                        switch (gi_DrawKind)
                        {
                            case 1: // 線
                                // The line preview runs from the stored start to the press point.
                                DrawItem.X_Ed = gi_Move_X_St[LayerIdx];
                                DrawItem.Y_Ed = gi_Move_Y_St[LayerIdx];
                                // Line style 5 is previewed as two copies shifted up and down by
                                // the margin.
                                if (DrawItem.LineStyleIdx == 5) // 二重線
                                {
                                    _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St - li_Draw_Margin_X, DrawItem.X_Ed, DrawItem.Y_Ed - li_Draw_Margin_X);
                                    _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St + li_Draw_Margin_X, DrawItem.X_Ed, DrawItem.Y_Ed + li_Draw_Margin_X);

                                }
                                else
                                {
                                    _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St, DrawItem.X_Ed, DrawItem.Y_Ed);
                                }
                                break;
                            case 2: // 矩形
                                if (DrawItem.LineStyleIdx == 5) // 二重線
                                {
                                    // A double rectangle is drawn as an outer box grown by the
                                    // margin on each side and an inner box shrunk by it. Width 100
                                    // with margin 5 gives 110 and 90.
                                    _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St - li_Draw_Margin_X, (float)DrawItem.Y_St - li_Draw_Margin_X, (float)DrawItem.Width + li_Draw_Margin_X * 2, (float)DrawItem.Height + li_Draw_Margin_X * 2);
                                    _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St + li_Draw_Margin_X, (float)DrawItem.Y_St + li_Draw_Margin_X, (float)DrawItem.Width - li_Draw_Margin_X * 2, (float)DrawItem.Height - li_Draw_Margin_X * 2);
                                }
                                else
                                {
                                    _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);
                                }
                                break;
                            case 3: // 楕円
                                // For ellipses the double-line test reads the current tool style
                                // gi_LineStyleIdx, not the item's LineStyleIdx.
                                if (gi_LineStyleIdx == 5) // 二重線
                                {
                                    _g_GraphicLayer.DrawEllipse(nPen, DrawItem.X_St - li_Draw_Margin_X, DrawItem.Y_St - li_Draw_Margin_X, (int)DrawItem.Width + li_Draw_Margin_X * 2, (int)DrawItem.Height + li_Draw_Margin_X * 2);
                                    _g_GraphicLayer.DrawEllipse(nPen, DrawItem.X_St + li_Draw_Margin_X, DrawItem.Y_St + li_Draw_Margin_X, (int)DrawItem.Width - li_Draw_Margin_X * 2, (int)DrawItem.Height - li_Draw_Margin_X * 2);

                                }
                                else
                                {
                                    _g_GraphicLayer.DrawEllipse(nPen, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);
                                }
                                break;
                            case 95: // 画像
                                // Resize時
                                RedrawItemImage(LayerIdx, pictureBoxDraw, 1);
                                break;
                            case 100:
                                // Kind 100 previews every item in _SelectDrawItemList with the
                                // same line, rectangle and ellipse rules; items of other kinds are
                                // skipped.
                                if (_SelectDrawItemList.Count > 0)
                                {
                                    for (int ii = 0; ii < _SelectDrawItemList.Count; ii++)
                                    {
                                        _DrawItem _Item = _SelectDrawItemList[ii];

                                        switch (_Item.Kind)
                                        {
                                            case 1: // 線
                                                if (_Item.LineStyleIdx == 5) // 二重線
                                                {
                                                    _g_GraphicLayer.DrawLine(nPen, _Item.X_St, _Item.Y_St - li_Draw_Margin_X, _Item.X_Ed, _Item.Y_Ed - li_Draw_Margin_X);
                                                    _g_GraphicLayer.DrawLine(nPen, _Item.X_St, _Item.Y_St + li_Draw_Margin_X, _Item.X_Ed, _Item.Y_Ed + li_Draw_Margin_X);

                                                }
                                                else
                                                {
                                                    _g_GraphicLayer.DrawLine(nPen, _Item.X_St, _Item.Y_St, _Item.X_Ed, _Item.Y_Ed);
                                                }
                                                break;
                                            case 2: // 矩形
                                                if (_Item.LineStyleIdx == 5) // 二重線
                                                {
                                                    _g_GraphicLayer.DrawRectangle(nPen, (float)_Item.X_St - li_Draw_Margin_X, (float)_Item.Y_St - li_Draw_Margin_X, (float)_Item.Width + li_Draw_Margin_X * 2, (float)_Item.Height + li_Draw_Margin_X * 2);
                                                    _g_GraphicLayer.DrawRectangle(nPen, (float)_Item.X_St + li_Draw_Margin_X, (float)_Item.Y_St + li_Draw_Margin_X, (float)_Item.Width - li_Draw_Margin_X * 2, (float)_Item.Height - li_Draw_Margin_X * 2);
                                                }
                                                else
                                                {
                                                    _g_GraphicLayer.DrawRectangle(nPen, (float)_Item.X_St, (float)_Item.Y_St, (float)_Item.Width, (float)_Item.Height);
                                                }
                                                break;
                                            case 3: // 楕円
                                                if (gi_LineStyleIdx == 5) // 二重線
                                                {
                                                    _g_GraphicLayer.DrawEllipse(nPen, _Item.X_St - li_Draw_Margin_X, _Item.Y_St - li_Draw_Margin_X, (int)_Item.Width + li_Draw_Margin_X * 2, (int)_Item.Height + li_Draw_Margin_X * 2);
                                                    _g_GraphicLayer.DrawEllipse(nPen, _Item.X_St + li_Draw_Margin_X, _Item.Y_St + li_Draw_Margin_X, (int)_Item.Width - li_Draw_Margin_X * 2, (int)_Item.Height - li_Draw_Margin_X * 2);

                                                }
                                                else
                                                {
                                                    _g_GraphicLayer.DrawEllipse(nPen, (float)_Item.X_St, (float)_Item.Y_St, (float)_Item.Width, (float)_Item.Height);
                                                }
                                                break;
                                        }
                                    }
                                }

                                break;
                        }
                        // Showing _bmp_Layer makes the preview visible. Returning here keeps the
                        // recorded start point, so the next press goes to the commit branch.
                        pictureBoxDraw[LayerIdx].Image = _bmp_Layer;
                        return;
                    }
                }
                else
                {
                    // gi_Move_X_Stが移動初期値の場合初期値登録
                    if (gi_TargetIdx[LayerIdx] < 0)
                    {
                        // ダブルクリック対応
                        return;
                    }

                    // g_MouseMove is cleared before the commit is drawn.
                    g_MouseMove = false;

                    _DrawItem DrawItem;
                    // Fetches the target again by index; Kind 0 ends the call and leaves the
                    // tracking values set.
                    get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_TargetIdx[LayerIdx], out DrawItem);
                    if (DrawItem.Kind == 0)
                    {
                        // ダブルクリック対応
                        return;
                    }

                    Pen nPen = null;

                    // The commit stroke uses the current tool pen from the global style, colour
                    // and width indexes, not the item's own settings.
                    get_Pen(gi_LineStyleIdx, gi_LineColorIdx, gi_LineWidthIdx, out nPen);

                    // Margin for double lines, computed as in the first branch: LineWidthIdx + 2.
                    int li_Draw_Margin_X = DrawItem.LineWidthIdx + 2;

                    // Unlike the first branch, the commit branches on the item's own Kind.
                    switch (DrawItem.Kind)
                    {
                        case 1: // 線
                            if (DrawItem.LineStyleIdx == 5) // 二重線
                            {
                                _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St - li_Draw_Margin_X, DrawItem.X_Ed, DrawItem.Y_Ed - li_Draw_Margin_X);
                                _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St + li_Draw_Margin_X, DrawItem.X_Ed, DrawItem.Y_Ed + li_Draw_Margin_X);

                            }
                            else
                            {
                                _g_GraphicLayer.DrawLine(nPen, DrawItem.X_St, DrawItem.Y_St, DrawItem.X_Ed, DrawItem.Y_Ed);
                            }
                            break;
                        case 2: // 矩形
                            if (DrawItem.LineStyleIdx == 5) // 二重線
                            {
                                _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St - li_Draw_Margin_X, (float)DrawItem.Y_St - li_Draw_Margin_X, (float)DrawItem.Width + li_Draw_Margin_X * 2, (float)DrawItem.Height + li_Draw_Margin_X * 2);
                                _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St + li_Draw_Margin_X, (float)DrawItem.Y_St + li_Draw_Margin_X, (float)DrawItem.Width - li_Draw_Margin_X * 2, (float)DrawItem.Height - li_Draw_Margin_X * 2);

                            }
                            else
                            {
                                _g_GraphicLayer.DrawRectangle(nPen, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);
                            }
                            break;
                        case 3: // 楕円
                            // For ellipses, a white rectangle in the tool width is drawn over the
                            // bounding box first, then the ellipse itself is drawn.
                            Pen wPen = new Pen(Color.White, Convert.ToSingle(gi_LineWidthIdx));
                            _g_GraphicLayer.DrawRectangle(wPen, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);
                            _g_GraphicLayer.FillEllipse(Brushes.Transparent, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);

                            if (gi_LineStyleIdx == 5) // 二重線
                            {
                                _g_GraphicLayer.DrawEllipse(nPen, DrawItem.X_St - li_Draw_Margin_X, DrawItem.Y_St - li_Draw_Margin_X, (int)DrawItem.Width + li_Draw_Margin_X * 2, (int)DrawItem.Height + li_Draw_Margin_X * 2);
                                _g_GraphicLayer.DrawEllipse(nPen, DrawItem.X_St + li_Draw_Margin_X, DrawItem.Y_St + li_Draw_Margin_X, (int)DrawItem.Width - li_Draw_Margin_X * 2, (int)DrawItem.Height - li_Draw_Margin_X * 2);

                            }
                            else
                            {
                                _g_GraphicLayer.DrawEllipse(nPen, (float)DrawItem.X_St, (float)DrawItem.Y_St, (float)DrawItem.Width, (float)DrawItem.Height);
                            }
                            break;
                        case 95: // 画像
                            // When an image is being resized, its zoom ratio is recomputed from
                            // the stored width over the original width.
                            if (gi_DrawMode == _DrawMode.ITEM_RESIZE && gi_DrawKind == 95)
                            {
                                // 比率変更
                                DrawItem._ImageInfo.Zoom_Ratio = (float)DrawItem.Width / (float)DrawItem._ImageInfo.Org_Width;
                            }

                            break;

                    }

                    // The committed record is saved here with an extra -1 argument.
                    Set_D_DrawItem(DrawItem, true, -1);


                    // Kind 100 items are saved a second time with Delete set to 3.
                    if (DrawItem.Kind == 100)
                    {
                        DrawItem.Delete = 3;
                        Set_D_DrawItem(DrawItem, true);
                    }


                    // Assigning the layer bitmap shows the committed drawing.
                    pictureBoxDraw[LayerIdx].Image = _bmp_Layer;


                    // Every per-layer tracking value returns to -1, so the next press starts again
                    // in the first branch.
                    gi_TargetIdx[LayerIdx] = -1;
                    gi_Move_X_St[LayerIdx] = -1;
                    gi_Move_Y_St[LayerIdx] = -1;
                    gi_Move_X[LayerIdx] = -1;
                    gi_Move_Y[LayerIdx] = -1;
                    gi_Move_pre_X[LayerIdx] = -1;
                    gi_Move_pre_Y[LayerIdx] = -1;
                    gi_X_St[LayerIdx] = -1;

                    // Mode is set back to normal after the commit.
                    gi_DrawMode = _DrawMode.MODE_NORMAL;


                }


            }
            #endregion

            #region ●図形回転
            /// <summary>
            /// Draws bmp, scaled by pd_Zoom and rotated by angle about the point (x, y), into a new
            /// bitmap of the same size, and returns it through bmp_out. On any exception bmp_out
            /// stays null and a message shows the normalized angle.
            /// </summary>
            public static void RotateBitmap(Bitmap bmp, float angle, double x, double y, double pd_Zoom, out Bitmap bmp_out, bool pb_Erase = true)
            {
                // Null unless every step succeeds.
                bmp_out = null;

                try
                {
                    // 背景色で初期化
                    Bitmap target = new Bitmap(bmp.Width, bmp.Height);


                    // The transforms are translate by (−x, −y), rotate, then translate back, so
                    // the point (x, y) stays fixed while everything turns around it.
                    Graphics g = Graphics.FromImage(target);
                    g.TranslateTransform((float)-x, (float)-y);


                    // Negative angles are shifted by up to two full turns into a positive angle:
                    // −90 becomes 270, and −450 becomes −90 and then 270. The result is also kept
                    // in the global gf_RotateAngle.
                    gf_RotateAngle = angle;
                    if (angle < 0f)
                    {
                        gf_RotateAngle = angle + 360f;
                        if (gf_RotateAngle < 0f)
                        {
                            gf_RotateAngle = gf_RotateAngle + 360f;
                        }

                    }
                    // MatrixOrder.Append makes the rotation apply after the first translation and
                    // the second translation apply last; with the default Prepend order the pivot
                    // would move.
                    g.RotateTransform(gf_RotateAngle, MatrixOrder.Append);


                    g.TranslateTransform((float)x, (float)y, MatrixOrder.Append);


                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    // The source is drawn at the zoomed size into a target of unzoomed size, so
                    // with zoom above 1 the parts beyond the bitmap edge are clipped. Example:
                    // 200×100 at zoom 2 is drawn 400×200 into a 200×100 target.
                    g.DrawImage(bmp, 0, 0, target.Width * (float)pd_Zoom, target.Height * (float)pd_Zoom);


                    // Only the Graphics is disposed here; the caller owns the returned bitmap.
                    g.Dispose();

                    bmp_out = target;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Rotate Bitmap error [" + ex.Message + "] 角度=" + gf_RotateAngle);
                }

            }
            #endregion

            #region ●描画 ○三角形
            /// <summary>
            /// 三角形描画
            /// </summary>
            /// <param name="p_Graphics"></param>
            /// <param name="p_FillFlag"></param>
            /// <param name="X_St"></param>
            /// <param name="Y_St"></param>
            /// <param name="X_Ed"></param>
            /// <param name="Y_Ed"></param>
            /// <param name="LayerIdx"></param>
            /// <param name="p_Pen"></param>
            public static void Draw_MarkTriangle(Graphics p_Graphics, _DrawItem DrawItem, bool p_FillFlag, int X_St, int Y_St, int X_Ed, int Y_Ed, int LayerIdx, Pen p_Pen, float pf_Zoom)
            {
                // Builds a triangle inside the box: apex at the top centre, base along Y_Ed.
                // Example: box (0,0)–(10,20) gives (5,0), (10,20), (0,20).
                List<_Zahyo> Arr = new List<_Zahyo>();
                float View_X_St = X_St;
                // _Zahyo is assigned field by field without new, which C# allows only for a
                // struct, so each Add stores its own copy and reusing the variable is fine.
                _Zahyo _Zahyo;
                float View_Y_St = Y_St;
                float View_X_Ed = X_Ed;
                float View_Y_Ed = Y_Ed;
                int lf_Draw_X_St = (int)View_X_St;
                int lf_Draw_Y_St = (int)View_Y_St;
                int lf_Draw_X_Ed = (int)View_X_Ed;
                int lf_Draw_Y_Ed = (int)View_Y_Ed;
                // Integer division truncates the apex X: with a start of 0 and an end of 5, the
                // apex X is 2.
                _Zahyo.x = (lf_Draw_X_St + lf_Draw_X_Ed) / 2;
                _Zahyo.y = lf_Draw_Y_St;
                Arr.Add(_Zahyo);
                _Zahyo.x = lf_Draw_X_Ed;
                _Zahyo.y = lf_Draw_Y_Ed;
                Arr.Add(_Zahyo);
                _Zahyo.x = lf_Draw_X_St;
                _Zahyo.y = lf_Draw_Y_Ed;
                Arr.Add(_Zahyo);

                Point[] appPoints = new Point[Arr.Count];

                for (int ll_II = 0; ll_II < Arr.Count; ll_II++)
                {
                    // Each vertex is scaled by pf_Zoom and truncated, the same as in DrawPolygon.
                    appPoints[ll_II] = new System.Drawing.Point((int)(Arr[ll_II].x * (float)pf_Zoom), (int)(Arr[ll_II].y * (float)pf_Zoom)); ;
                }

                // When the fill flag is false the outline is drawn with p_Pen. When it is true the
                // triangle is only filled, using the item's fill colour and transparency, and no
                // outline is drawn.
                if (p_FillFlag == false)
                {
                    p_Graphics.DrawPolygon(p_Pen, appPoints);
                }
                else
                {
                    int li_Color = DrawItem.FillColorIdx;
                    Brush brush = null;
                    get_Brush(li_Color, DrawItem.Transparency, out brush);
                    p_Graphics.FillPolygon(brush, appPoints);
                }

            }
            #endregion

            #region ●図形描画 ○再構築
            /// <summary>
            /// 図形再描画
            /// </summary>
            /// <param name="LayerIdx"></param>
            /// <param name="pictureBoxDraw"></param>
            public static void RedrawItemImage(int LayerIdx, PictureBox[] pictureBoxDraw, int pi_DrawFlag)
            {
                try
                {
                    float lf_Zoom = (float)gd_Zoom;

                    // A new bitmap the size of the picture box, with a new Graphics, replaces the
                    // shared layer objects, so everything drawn earlier on this layer is
                    // discarded.
                    _bmp_Layer = new Bitmap(pictureBoxDraw[LayerIdx].Width, pictureBoxDraw[LayerIdx].Height);
                    _g_GraphicLayer = Graphics.FromImage(_bmp_Layer);

                    // The empty layer is shown at once, so the box is blank even when there are no
                    // rows.
                    pictureBoxDraw[LayerIdx].Image = _bmp_Layer;


                    if (_dt_D_DrawItem.Rows.Count == 0)
                    {
                        return;
                    }

                    // Flag 0 leaves out the last row and any other flag includes all rows. With 5
                    // rows, flag 0 redraws indexes 0–3.
                    int li_RowsCount = (pi_DrawFlag == 0) ? _dt_D_DrawItem.Rows.Count - 1 : _dt_D_DrawItem.Rows.Count;

                    for (int ll_II = 0; ll_II < li_RowsCount; ll_II++)
                    {
                        _DrawItem DrawItem;

                        // The row number is used directly as the item index.
                        get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, ll_II, out DrawItem);
                        if (DrawItem.Kind == 0)
                        {
                            // 図面項目が無い場合
                            continue;
                        }

                        _DrawItem DrawItem2;
                        // Each item with a non-zero Kind goes through drawItemImageRotate with an
                        // empty rotation type, so it is redrawn from its recorded rotated file if
                        // there is one, or from its original file otherwise.
                        drawItemImageRotate(pictureBoxDraw[LayerIdx], _g_GraphicLayer, _bmp_Layer, gd_Zoom, ll_II, DrawItem._ImageInfo.Image_File, DrawItem._ImageInfo.RotateImage_File, "", out DrawItem2);
                        // Renew_ItemIndex runs after every item, not once at the end.
                        Renew_ItemIndex(gi_LayerIdx);

                    }
                }
                catch
                {
                    // nop 中に使ってるイベントのため、アイテムリサイズ等のエラーが発生する場合有
                }
            }
            #endregion

            #region ●図形描画 ○画像
            /// <summary>
            /// 図形描画 ○画像(回転時使用)
            /// </summary>
            /// <param name="LayerIdx"></param>
            /// <param name="pictureBoxDraw"></param>
            /// <param name="p_graphic"></param>
            /// <param name="p_bmp"></param>
            /// <param name="ps_ImageFilePath"></param>
            /// <param name="Zoom_Ratio"></param>
            /// <param name="pf_ItemImage_X_St"></param>
            /// <param name="pf_ItemImage_Y_St"></param>
            /// <param name="pf_ItemImage_X_Ed"></param>
            /// <param name="pf_ItemImage_Y_Ed"></param>
            /// <param name="draw_Width"></param>
            /// <param name="draw_Height"></param>
            /// <param name="Image_Ratio"></param>
            public static void DrawItemImage(int pi_TargetIdx, int LayerIdx, PictureBox pictureBoxDraw, Graphics p_graphic, Bitmap p_bmp,
                String ps_ImageFilePath, float Zoom_Ratio, float pf_ItemImage_X_St, float pf_ItemImage_Y_St, float pf_ItemImage_X_Ed, float pf_ItemImage_Y_Ed, out float draw_Width, out float draw_Height, out float Image_Ratio, out bool bolret)
            {


                // Defaults returned on any early exit: sizes 0, ratio 1 and bolret false.
                Image_Ratio = 1f;
                draw_Width = 0f;
                draw_Height = 0f;
                bolret = false;
                try
                {
                    double ld_Zoom = Zoom_Ratio;
                    // The box size is taken as an absolute value, so an end point left of or above
                    // the start still gives a positive size.
                    float lf_Width = Math.Abs(pf_ItemImage_X_Ed - pf_ItemImage_X_St);
                    float lf_Height = Math.Abs(pf_ItemImage_Y_Ed - pf_ItemImage_Y_St);

                    Image loadImage = null;

                    // A missing file shows a warning and returns with bolret false.
                    if (System.IO.File.Exists(ps_ImageFilePath) == false)
                    {
                        MessageBox.Show("Image File not found.[" + ps_ImageFilePath + "]", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Image.FromFile keeps the file open until the image is disposed below, which
                    // must happen before drawItemImageRotate overwrites the same file.
                    loadImage = Image.FromFile(ps_ImageFilePath);

                    float draw_ItemImageRatio = (float)1;

                    float lf_Width2 = float.Parse(loadImage.Width.ToString());
                    float lf_Height2 = float.Parse(loadImage.Height.ToString());

                    // The fit factor comes from the image's longer side. Example: a 400×200 image
                    // in a 100×80 box gives 100 / 400 = 0.25, so it is drawn 100×50.
                    if (lf_Width2 >= lf_Height2)
                    {
                        draw_ItemImageRatio = lf_Width / lf_Width2;
                    }
                    else
                    {
                        draw_ItemImageRatio = lf_Height / lf_Height2;
                    }


                    // Width over height of the source image; 2.0 for the 400×200 example.
                    Image_Ratio = (float)((float)lf_Width2 / (float)lf_Height2);

                    // 移動中
                    if (gi_DrawMode == _DrawMode.ITEM_MOVE || gi_DrawMode == _DrawMode.ITEM_RESIZE)
                    {
                        // While moving or resizing, the base size becomes the box width and a
                        // height from the aspect ratio, so draw_ItemImageRatio is set to 1.
                        draw_ItemImageRatio = 1f;
                        // Example: box width 120 with ratio 2 gives a base of 120×60 drawn at
                        // multiplier 1.
                        lf_Width2 = (float)(pf_ItemImage_X_Ed - pf_ItemImage_X_St);
                        if (lf_Width2 < 0)
                        {
                            lf_Width2 = lf_Width2 * -1;
                        }
                        lf_Height2 = (float)lf_Width2 / Image_Ratio;
                        if (lf_Height2 < 0)
                        {
                            lf_Height2 = lf_Height2 * -1;
                        }
                    }

                    // Only the start point is multiplied by the zoom here, because the box
                    // coordinates come in unzoomed.
                    pf_ItemImage_X_St = pf_ItemImage_X_St * (float)ld_Zoom;
                    pf_ItemImage_Y_St = pf_ItemImage_Y_St * (float)ld_Zoom;

                    // The reported size is unzoomed, matching the item's stored Width and Height.
                    draw_Width = (float)lf_Width2 * draw_ItemImageRatio;
                    draw_Height = (float)lf_Height2 * draw_ItemImageRatio;

                    // These two values are a width and a height for DrawImage(x, y, width,
                    // height), not end coordinates. At zoom 1.5 the 100×50 example is drawn 150×75
                    // at the zoomed start.
                    float lf_ItemImage_X_Ed = (float)lf_Width2 * (float)draw_ItemImageRatio * (float)ld_Zoom;
                    float lf_ItemImage_Y_Ed = (float)lf_Height2 * (float)draw_ItemImageRatio * (float)ld_Zoom;

                    p_graphic.DrawImage(loadImage, pf_ItemImage_X_St, pf_ItemImage_Y_St, lf_ItemImage_X_Ed, lf_ItemImage_Y_Ed);

                    // The picture box is pointed at p_bmp so the new drawing is shown.
                    pictureBoxDraw.Image = p_bmp;

                    if (loadImage != null)
                    {
                        loadImage.Dispose();
                        loadImage = null;
                    }

                    // Set only after a successful draw, which is the signal callers check before
                    // resizing the item.
                    bolret = true;

                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box and bolret stays false.
                    MessageBox.Show("DrawItemImage error [" + ex.Message + "]");
                }
            }
            #endregion

            #region update zahyo
            /// <summary>
            /// Shift-snap for polygon drawing: if the cursor lies within about 3 degrees of
            /// horizontal or vertical from the last point, the off-axis coordinate is set equal to
            /// the last point's; otherwise the cursor is returned unchanged.
            /// </summary>
            public static void GetUpdateZahyoShift(List<_Zahyo> _ZahyoList, int pi_X, int pi_Y, out int pi_up_X, out int pi_up_Y)
            {
                pi_up_X = pi_X;
                pi_up_Y = pi_Y;

                // シフト押しながら多角作成時
                if (_ZahyoList != null)
                {
                    // With a null or empty list there is no reference point and the input is
                    // returned as is.
                    if (_ZahyoList.Count > 0)
                    {
                        int li_Cnt = _ZahyoList.Count - 1;
                        // The last stored point is scaled by gd_Zoom so it can be compared with
                        // the cursor, which is in screen pixels.
                        int li_X = (int)(_ZahyoList[li_Cnt].x * gd_Zoom);
                        int li_Y = (int)(_ZahyoList[li_Cnt].y * gd_Zoom);

                        int lf_X = (pi_X - li_X);
                        // Atan2 gives degrees in −180..180, with screen Y growing downward.
                        // Example: last point (100,100) and cursor (200,104) give about 2.3°, so Y
                        // snaps to 100.
                        float lf_Angle = (float)(Math.Atan2(pi_Y - li_Y, lf_X) * 180.0 / Math.PI);

                        if (lf_Angle >= -3f && lf_Angle <= 3f)
                        {
                            // 左
                            if (pi_Y != li_Y)
                            {
                                pi_up_Y = li_Y;
                            }
                        }
                        else if (lf_Angle >= 87f && lf_Angle <= 93f)
                        {
                            // 上
                            if (pi_X != li_X)
                            {
                                pi_up_X = li_X;
                            }
                        }
                        else if (lf_Angle >= 177f && lf_Angle <= 183f)
                        {
                            // 右
                            if (pi_Y != li_Y)
                            {
                                pi_up_Y = li_Y;
                            }
                        }
                        else if (lf_Angle >= 267f && lf_Angle <= 273f)
                        {
                            // 下
                            if (pi_X != li_X)
                            {
                                pi_up_X = li_X;
                            }
                        }
                        else if (lf_Angle >= 357f && lf_Angle <= 3f)
                        {
                            // 左
                            if (pi_Y != li_Y)
                            {
                                pi_up_Y = li_Y;
                            }
                        }
                        else if (lf_Angle >= -93f && lf_Angle <= -87f)
                        {
                            // 上
                            if (pi_X != li_X)
                            {
                                pi_up_X = li_X;
                            }
                        }
                        else if (lf_Angle >= -183f && lf_Angle <= -177f)
                        {
                            // 右
                            if (pi_Y != li_Y)
                            {
                                pi_up_Y = li_Y;
                            }
                        }
                        else if (lf_Angle >= -273f && lf_Angle <= -267f)
                        {
                            // 下
                            if (pi_X != li_X)
                            {
                                pi_up_X = li_X;
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Ctrl-completion: with exactly three points it returns the fourth corner of a
            /// parallelogram, P0 − (P1 − P2), and ignores the cursor. Example: (0,0), (10,0),
            /// (10,5) give (0,5). With any other count the cursor is returned unchanged.
            /// </summary>
            public static void GetUpdateZahyoCtrl(List<_Zahyo> _ZahyoList, int pi_X, int pi_Y, out int pi_up_X, out int pi_up_Y)
            {
                pi_up_X = pi_X;
                pi_up_Y = pi_Y;

                if (_ZahyoList != null)
                {
                    if (_ZahyoList.Count == 3)
                    {
                        double X = _ZahyoList[1].x - _ZahyoList[2].x;
                        double Y = _ZahyoList[1].y - _ZahyoList[2].y;
                        pi_up_X = _ZahyoList[0].x - (int)X;
                        pi_up_Y = _ZahyoList[0].y - (int)Y;
                    }
                }

            }
            #endregion

            #region 図形消去 ○画像
            /// <summary>
            /// Paints over an image item on the shared layer: in move mode it draws a processed
            /// copy of the image, and in other modes a white rectangle of the item's size. It
            /// reports the zoomed size and the width/height ratio.
            /// </summary>
            public static void EraseItemImage(int pi_TargetIdx, int LayerIdx, String ps_ImageFilePath, float Zoom_Ratio, float pf_ItemImage_X_St, float pf_ItemImage_Y_St, float pf_ItemImage_X_Ed, float pf_ItemImage_Y_Ed, out float draw_Width, out float draw_Height, out float Image_Ratio)
            {

                draw_Width = 0f;
                draw_Height = 0f;
                Image_Ratio = 1f;

                _DrawItem DrawItem;
                // A missing record (Kind 0) returns with zero sizes and ratio 1.
                get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, pi_TargetIdx, out DrawItem);
                if (DrawItem.Kind == 0)
                {
                    return;
                }

                // There is no try block here, so a missing or unreadable file throws to the
                // caller.
                Bitmap curBmp = new Bitmap(ps_ImageFilePath);

                // In move mode the bitmap is first passed to ChangeToEraseImage with threshold 250
                // before it is copied.
                if (gi_DrawMode == _DrawMode.ITEM_MOVE)
                {
                    int li_Threashold = 250;
                    ChangeToEraseImage(curBmp, li_Threashold);
                }

                Image loadImage = new Bitmap(curBmp);

                // Scaling uses the item's stored Zoom_Ratio, not the Zoom_Ratio parameter.
                double ld_Zoom = DrawItem._ImageInfo.Zoom_Ratio;
                double ld_Width = double.Parse(loadImage.Width.ToString());
                double ld_Height = double.Parse(loadImage.Height.ToString());

                // Width over height of the source image, used below to derive the height from the
                // box width.
                Image_Ratio = (float)(ld_Width / ld_Height);

                // 図形選択ペンサイズを補正
                if (gi_DrawMode == _DrawMode.ITEM_MOVE || gi_DrawMode == _DrawMode.ITEM_RESIZE)
                {
                    // Same base-size rule as DrawItemImage: width from the box, height from the
                    // ratio. Example: box X 50..170 with a 400×200 image gives 120×60.
                    ld_Width = pf_ItemImage_X_Ed - pf_ItemImage_X_St;

                    // マイナスの場合変更
                    if (ld_Width < 0)
                    {
                        ld_Width = ld_Width * -1;
                    }
                    ld_Height = ld_Width / Image_Ratio;

                    // マイナスの場合変更
                    if (ld_Height < 0)
                    {
                        ld_Height = ld_Height * -1;
                    }
                }

                // Size after the item's zoom ratio; 120×60 at ratio 0.5 becomes 60×30.
                draw_Width = (float)ld_Width * (float)ld_Zoom;
                draw_Height = (float)ld_Height * (float)ld_Zoom;

                // 消去場合
                if (gi_DrawMode == _DrawMode.ITEM_MOVE)
                {
                    // Move mode draws the processed image at the start point truncated to int,
                    // without multiplying it by gd_Zoom.
                    _g_GraphicLayer.DrawImage(loadImage, (float)(int)pf_ItemImage_X_St, (float)(int)pf_ItemImage_Y_St, draw_Width, draw_Height);
                }
                else
                {

                    float lf_MaxSize = draw_Width;
                    if (draw_Height > lf_MaxSize)
                    {
                        lf_MaxSize = draw_Height;
                    }

                    // Other modes cover the item's area with a white rectangle of the computed
                    // size.
                    _g_GraphicLayer.FillRectangle(Brushes.White, (float)(int)pf_ItemImage_X_St, (float)(int)pf_ItemImage_Y_St, draw_Width, draw_Height);
                }

                // The copied image is disposed after painting.
                if (loadImage != null)
                {
                    loadImage.Dispose();
                    loadImage = null;
                }


            }
            #endregion
        }
    }
}
