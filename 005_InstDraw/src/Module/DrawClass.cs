/*
 * Repaints the drawing items of the current floor (Common.Floor_SelectedIndex) and one layer from
 * the shared table Utils._dt_D_DrawItem onto a Graphics supplied by the caller, scaled by a zoom
 * factor. RedrawItem first reads a series and an outdoor index from a flagged entry in the active
 * tab's list. It then makes five ItemIndex-sorted passes over the table, one KIND group per pass,
 * so every group is stacked in a fixed order. Each row is read into a Common._DrawItem and drawn
 * according to its Kind as a shape, icon or text. Visibility depends on Common.RBtn_SelectedIndex
 * and Common.gi_DisplayLayer, and selected rows get handles or cyan outlines. Pipe labels may have
 * their UnitInfo1 worked out and written back to the table during the redraw, and any exception
 * stops the redraw and shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Linq;
using System.Data.OleDb;
using Inst_Draw.Module;

namespace Inst_Draw.Module
{
    public partial class DrawClass
    {
        /// <summary>
        /// Paints onto p_Graphics, not onto pictureBoxDraw itself. pi_LayerIdx selects the layer
        /// that is drawn, and pd_Zoom scales almost every shape. pb_Draw decides whether p_bmp is
        /// assigned to the picture box after each item, and it also switches Label boxes to a
        /// bitmap-to-box ratio when false. pb_Select turns on highlighting for rows whose Select is
        /// 1. pi_picture_kind 2 forces every shape pen down to a 0.1 width.
        /// </summary>
        public static void RedrawItem(int pi_picture_kind, int pi_LayerIdx, PictureBox pictureBoxDraw, Graphics p_Graphics,
            Bitmap p_bmp, double pd_Zoom, Label myLabel, TabControl tabControl_Layout,
            bool pb_Draw = true, bool pb_Select = false)
        {
            try
            {
                string gs_Series = string.Empty;
                string gs_OutdoorIndex = string.Empty;
                // The selected tab's Tag must convert to an integer. A SelectedIndex of -1 or a
                // non-numeric Tag throws, and the catch at the end then abandons the whole redraw.
                int li_PageIndex = tabControl_Layout.SelectedIndex;
                int li_LayerIdx = Convert.ToInt32(tabControl_Layout.TabPages[li_PageIndex].Tag);

                // The loop below stops at the first entry whose ImageIndex is 2. When several
                // entries qualify, only the earliest one supplies the series and the outdoor
                // index.
                ListView _lst = get_Active_ListView(tabControl_Layout);

                ListViewItem _lstItem = null;
                for (int i = 0; i < _lst.Items.Count; i++)
                {
                    ListViewItem _itm = _lst.Items[i];
                    if (_itm.ImageIndex == 2)
                    {
                        _lstItem = _itm;
                        break;
                    }
                }

                // The Tag is a '|'-separated string: field 1 becomes the series and field 2 the
                // outdoor index, for example "x|ML|3" gives "ML" and "3". A Tag with fewer than
                // three fields throws. When no entry matches, both values stay empty, and pipe
                // labels then fall back to their parent item's series.
                string[] _splitByItemTag = _lstItem == null ? null : _lstItem.Tag.ToString().Split('|');
                if (_lstItem != null)
                {
                    gs_Series = _splitByItemTag[1];
                    gs_OutdoorIndex = _splitByItemTag[2];
                }

                string str_DrawItemFilter = "";
                // Anti-aliased text applies to every DrawString call below, because they all share
                // this Graphics.
                p_Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // te_dv_All is re-filtered for each pass and walked row by row. te_dv1 is a second
                // view over the same table, used only to find a pipe label's parent, so changing
                // its filter never disturbs the rows being walked.
                DataView te_dv_All = new DataView(Utils._dt_D_DrawItem);
                DataView te_dv1 = new DataView(Utils._dt_D_DrawItem);
                // Five passes over the same floor and layer, each with its own KIND filter, so
                // images are painted first and end up behind everything drawn in later passes. Each
                // item matches only one pass.
                for (int li_LayerIdx_Br = 0; li_LayerIdx_Br < 5; li_LayerIdx_Br++)  // 背景
                {
                    // Each pass filter begins with " AND" so it can be appended directly to the
                    // layer and floor condition built below.
                    switch (li_LayerIdx_Br)
                    {
                        case 0:
                            // Pass 0 holds kind 95 only.
                            str_DrawItemFilter = " AND KIND=" + 95;       // Image
                            break;
                        case 1:
                            // Pass 1 holds kinds 50 and 60.
                            str_DrawItemFilter = " AND KIND<>" + 95 + " AND (KIND=" + 50 + " OR KIND=" + 60 + ")";       // Style
                            break;
                        case 2:
                            // Pass 2 keeps kinds 20, 30 and 40. The exclusions in front never
                            // remove any of these three, so the OR group alone decides which rows
                            // match.
                            str_DrawItemFilter = " AND KIND<>" + 95 + " AND KIND<>" + 50 + " AND KIND<>" + 60 + " AND KIND<>" + 10
                                + " AND (KIND=" + 20 + " OR KIND=" + 30 + " OR KIND=" + 40 + ")";
                            break;
                        case 3:
                            // Pass 3 takes every kind not named in the other passes, so a newly
                            // added kind lands here unless it is listed elsewhere.
                            str_DrawItemFilter = " AND KIND<>" + 95 + " AND KIND<>" + 50 + " AND KIND<>" + 60 + " AND KIND<>" + 10
                                + " AND (KIND<>" + 20 + " AND KIND<>" + 30 + " AND KIND<>" + 40 + ")";
                            break;
                        default:
                            // The default branch runs for pass 4 only and keeps kind 10 alone, so
                            // those items are drawn after all other kinds and sit on top.
                            str_DrawItemFilter = " AND KIND<>" + 95 + " AND KIND<>" + 50 + " AND KIND<>" + 60
                                + " AND (KIND<>" + 20 + " AND KIND<>" + 30 + " AND KIND<>" + 40
                                + " AND KIND=" + 10 + ")";
                            break;
                    }
                    string ci_DrawItemFilter = "";
                    // On layer 0 every kind is eligible. On any other layer the
                    // enum_DrawItemKind.室內機, 室外機 and 室外機集管 kinds are filtered out, so this method
                    // draws those items only when pi_LayerIdx is 0.
                    if (pi_LayerIdx == 0)
                    {
                        // The pass filter is concatenated into the format string itself, so it
                        // must never contain braces. For example, layer 0, floor 2 and pass 0 give
                        // "Layer=0 AND FloorIndex=2 AND KIND=95".
                        ci_DrawItemFilter = string.Format("Layer={0} AND FloorIndex={1}" + str_DrawItemFilter, pi_LayerIdx, Common.Floor_SelectedIndex);
                    }
                    else
                    {
                        ci_DrawItemFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind<>{2} AND Kind<>{3} AND Kind<>{4}" + str_DrawItemFilter, pi_LayerIdx, Common.Floor_SelectedIndex, (int)enum_DrawItemKind.室內機, (int)enum_DrawItemKind.室外機, (int)enum_DrawItemKind.室外機集管);
                    }

                    // Setting RowFilter replaces the filter of the previous pass. Sorting by
                    // ItemIndex means lower-indexed items are drawn first within a pass, so a
                    // higher ItemIndex covers a lower one where they overlap.
                    te_dv_All.RowFilter = ci_DrawItemFilter;
                    te_dv_All.Sort = "ItemIndex ASC";
                    // A pass with no matching rows skips all of the per-pass setup below.
                    if (te_dv_All.Count == 0) continue;

                    double zoom = pd_Zoom; Brush br = null;
                    // Grey at alpha 64 out of 255, laid over branch and adapter icons that belong
                    // to another series or outdoor unit while Common.gi_LayerIdx is 3.
                    SolidBrush sb = new SolidBrush(Color.FromArgb(64, 128, 128, 128));

                    #region 旋轉座標初始化
                    // Four corner slots shared by every row of the pass. Each row passes all four
                    // slots to setXY2RectPointsSub before anything is drawn, and
                    // drawResizePointsSub later reads rPts to place the handles.
                    List<Point> oPts = new List<Point>();
                    List<Point> rPts = new List<Point>();
                    for (int i = 0; i < 4; i++)
                    {
                        oPts.Add(new Point(-1, -1));
                        rPts.Add(new Point(-1, -1));
                    }
                    Point centerPoint = new Point(0, 0);
                    int intRowCnt = 0;
                    #endregion
                    for (int i = 0; i < te_dv_All.Count; i++)
                    {
                        Pen p = null;
                        Common._DrawItem fcr;
                        // Reads row i of the current sorted view into fcr.
                        get_ViewDrawItem(te_dv_All, i, out fcr);

                        // Any non-zero Delete value hides the row, whatever its kind.
                        if (fcr.Delete != 0) continue;

                        int li_kind = fcr.Kind;
                        int li_Layer = fcr.Layer;
                        int li_FillColorIdx = fcr.FillColorIdx;
                        int li_FillStyleIdx = fcr.FillStyleIdx;
                        int li_Transparency = fcr.Transparency;
                        float li_Angle = fcr.Angle;
                        int li_LineColorIdx = fcr.LineColorIdx;
                        int li_LineStyleIdx = fcr.LineStyleIdx;
                        // The stored width is doubled, scaled by pd_Zoom and then truncated. For
                        // example, index 3 at zoom 0.5 gives 3, while index 1 at zoom 0.25 gives
                        // 0.
                        int li_LineWidthIdx = (int)(fcr.LineWidthIdx * 2 * pd_Zoom);  // 很細，看不到所以乘2
                        // li_LineRealWidthIdx holds LineStyleIdx and is passed to get_Pen as its
                        // first argument, the same position that receives a frame style further
                        // down.
                        int li_LineRealWidthIdx = fcr.LineStyleIdx;
                        int li_X_St = fcr.X_St;
                        int li_Y_St = fcr.Y_St;
                        int li_X_Ed = fcr.X_Ed;
                        int li_Y_Ed = fcr.Y_Ed;
                        float li_Width = fcr.Width;
                        float li_Height = fcr.Height;
                        // The corner values use Common.gd_Zoom, whereas the shapes below are
                        // scaled by the pd_Zoom argument.
                        int li_X_St_Zm = (int)(fcr.X_St * Common.gd_Zoom);
                        int li_Y_St_Zm = (int)(fcr.Y_St * Common.gd_Zoom);
                        int li_X_Ed_Zm = (int)(fcr.X_Ed * Common.gd_Zoom);
                        int li_Y_Ed_Zm = (int)(fcr.Y_St * Common.gd_Zoom);
                        int li_X_Ed_Zm_ = (int)(fcr.X_St * Common.gd_Zoom);
                        int li_Y_Ed_Zm_ = (int)(fcr.Y_Ed * Common.gd_Zoom);
                        int li_X_Rt_Zm_ = (int)(fcr.X_Ed * Common.gd_Zoom);
                        int li_Y_Rt_Zm_ = (int)(fcr.Y_Ed * Common.gd_Zoom);

                        #region 取得四個點各自的座標
                        // The slots are the start corner, (X_Ed, Y_St), (X_St, Y_Ed) and the end
                        // corner. For a box from (10,20) to (50,80) at zoom 1 they are (10,20),
                        // (50,20), (10,80) and (50,80).
                        setXY2RectPointsSub(li_X_St_Zm, li_Y_St_Zm, 0, li_Angle, oPts, rPts, centerPoint);
                        setXY2RectPointsSub(li_X_Ed_Zm, li_Y_Ed_Zm, 1, li_Angle, oPts, rPts, centerPoint);
                        setXY2RectPointsSub(li_X_Ed_Zm_, li_Y_Ed_Zm_, 2, li_Angle, oPts, rPts, centerPoint);
                        setXY2RectPointsSub(li_X_Rt_Zm_, li_Y_Rt_Zm_, 3, li_Angle, oPts, rPts, centerPoint);
                        #endregion

                        // Default pen for the item, built from its style, colour and scaled width.
                        // Cases that need a different pen build their own.
                        get_Pen(li_LineRealWidthIdx, li_LineColorIdx, li_LineWidthIdx, out p);

                        // 標示
                        if (pb_Select && fcr.Select == 1)
                        {
                            // A selected row gets a 4-pixel cyan pen that keeps its own dash style
                            // from Common._lineStyleItems, so the highlight still shows whether
                            // the line is dashed.
                            p = new Pen(Color.Cyan, Convert.ToSingle(4));
                            p.DashStyle = Common._lineStyleItems[li_LineStyleIdx];
                            if (p.DashStyle == DashStyle.Custom)
                            {
                                // A compound array of 0, 0.35, 0.65 and 1 splits the stroke into
                                // two parallel bands with a gap between them. At width 4, each
                                // band is 1.4 pixels and the gap is 1.2.
                                p.CompoundArray = new Single[] { 0.0f, 0.35f, 0.65f, 1.0f };
                            }
                        }
                        // This overrides the width of whichever pen is in p, including the cyan
                        // selection pen.
                        if (pi_picture_kind == 2)
                        {
                            p.Width = 0.1F;
                        }

                        switch (li_kind)
                        {
                            case (int)enum_DrawItemKind.圖片:
                                // An image is drawn only when it has a file name, its ImageType is
                                // 2 and its Layer equals pi_LayerIdx. drawItemImageRotate handles
                                // both the normal and the rotated file.
                                if (fcr._ImageInfo.Image_File != null && fcr._ImageInfo.Image_File != "" && fcr._ImageInfo.ImageType == 2 && fcr.Layer == pi_LayerIdx)
                                {
                                    Common._DrawItem _item = fcr;
                                    drawItemImageRotate(pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, fcr.ItemIndex,
                                        fcr._ImageInfo.Image_File, fcr._ImageInfo.RotateImage_File, "", out _item);

                                    // 標記的要畫八個點
                                    if (pb_Select && fcr.Select == 1)
                                    {
                                        // Images, rectangles, ellipses, triangles and title text
                                        // use the eight-handle form. Straight lines and arrow
                                        // lines use two handles.
                                        drawResizePointsSub(p_Graphics, 8, rPts, out intRowCnt);
                                    }
                                }
                                break;
                            case (int)enum_DrawItemKind.Label:
                                Brush sb1 = null;
                                Pen p_Frame = new Pen(Color.White, 1F);

                                // A Label box is filled with colour index 6 at full opacity (255)
                                // and outlined with a 1-pixel white pen.
                                get_Brush(6, 255, out sb1); // Brushes

                                double zm = pd_Zoom;
                                double zx = pd_Zoom;
                                // When pb_Draw is false, each axis gets its own scale: bitmap size
                                // times Common.gd_Zoom, divided by the picture box size. A
                                // 2000-pixel-wide bitmap in a 1000-pixel-wide box at gd_Zoom 0.5
                                // gives zm = 1.0.
                                if (!pb_Draw)
                                {
                                    zm = p_bmp.Width * Common.gd_Zoom / pictureBoxDraw.Width;
                                    zx = p_bmp.Height * Common.gd_Zoom / pictureBoxDraw.Height;
                                }
                                // Position and size are parsed from the current view row's text
                                // rather than taken from fcr. A value that does not parse throws
                                // and ends the redraw.
                                int ix = int.Parse(te_dv_All[i]["X_St"].ToString());
                                int iy = int.Parse(te_dv_All[i]["Y_St"].ToString());
                                float wx = float.Parse(te_dv_All[i]["Width"].ToString());
                                float hx = float.Parse(te_dv_All[i]["Height"].ToString());
                                p_Graphics.FillRectangle(sb1, (int)(ix * zm), (int)(iy * zx), (int)(wx * zm), (int)(hx * zx));
                                p_Graphics.DrawRectangle(p_Frame, (int)(ix * zm), (int)(iy * zx), (int)(wx * zm), (int)(hx * zx));

                                break;
                            case (int)enum_DrawItemKind.直線:
                                // Both ends are scaled by pd_Zoom and drawn in their stored order.
                                p_Graphics.DrawLine(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_X_Ed * (float)pd_Zoom, li_Y_Ed * (float)pd_Zoom);

                                // 標記的要畫二個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    drawResizePointsSub(p_Graphics, 2, rPts, out intRowCnt);
                                }
                                break;
                            case (int)enum_DrawItemKind.複線:
                                // The box runs from X_St, Y_St to that point plus Width and
                                // Height, and Min/Max turn it into a positive rectangle. For
                                // example, X_St 100 with Width -40 at zoom 1 gives X 60 and width
                                // 40.
                                Point p_St = new Point((int)(li_X_St * (float)pd_Zoom), (int)(li_Y_St * (float)pd_Zoom));
                                Point p_Ed = new Point((int)((li_X_St + li_Width) * (float)pd_Zoom), (int)((li_Y_St + li_Height) * (float)pd_Zoom));
                                Rectangle rectangle;
                                rectangle = new Rectangle(Math.Min(p_St.X, p_Ed.X), Math.Min(p_St.Y, p_Ed.Y),
                                    Math.Max(p_St.X, p_Ed.X) - Math.Min(p_St.X, p_Ed.X), Math.Max(p_St.Y, p_Ed.Y) - Math.Min(p_St.Y, p_Ed.Y));

                                // FillStyleIdx -1 means outline only. Otherwise the fill is
                                // painted first and the outline second, so the border always shows
                                // on top of the fill.
                                if (li_FillStyleIdx == -1)
                                {
                                    RotateRectangle(p_Graphics, rectangle, li_Angle, p);
                                }
                                else
                                {
                                    get_Brush(li_FillColorIdx, li_Transparency, out br);
                                    RotateFillRectangle(p_Graphics, rectangle, li_Angle, br);
                                    RotateRectangle(p_Graphics, rectangle, li_Angle, p);
                                }

                                // 標記的要畫八個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    drawResizePointsSub(p_Graphics, 8, rPts, out intRowCnt);
                                }
                                break;
                            case (int)enum_DrawItemKind.直線箭頭線:
                                // The pen is rebuilt here, so an arrow line never shows the cyan
                                // selection pen or the 0.1 width set above. Only its handles mark
                                // a selection.
                                get_Pen(li_LineRealWidthIdx, li_LineColorIdx, li_LineWidthIdx, out p);
                                // The 4-by-4 arrowhead sits on the end cap, so it points at (X_Ed,
                                // Y_Ed).
                                p.CustomEndCap = new AdjustableArrowCap(4, 4);

                                p_Graphics.DrawLine(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_X_Ed * (float)pd_Zoom, li_Y_Ed * (float)pd_Zoom);

                                // 標記的要畫二個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    drawResizePointsSub(p_Graphics, 2, rPts, out intRowCnt);
                                }
                                break;
                            case (int)enum_DrawItemKind.橢圓:
                                // The ellipse uses the same outline-only or fill-then-outline rule
                                // as rectangles, inside the box X_St, Y_St, Width, Height scaled
                                // by pd_Zoom.
                                if (li_FillStyleIdx == -1)
                                {
                                    p_Graphics.DrawEllipse(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);
                                }
                                else
                                {
                                    get_Brush(li_FillColorIdx, li_Transparency, out br);
                                    p_Graphics.FillEllipse(br, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);     // 塗介面顏色

                                    p_Graphics.DrawEllipse(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);
                                }
                                // 標記的要畫八個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    drawResizePointsSub(p_Graphics, 8, rPts, out intRowCnt);
                                }
                                break;
                            case (int)enum_DrawItemKind.三角形:
                                // The triangle has its apex at the top centre of the bounding box
                                // and its base along the bottom edge. Start (10,20) and end
                                // (50,80) at zoom 1 give (30,20), (10,80) and (50,80).
                                int x1 = Convert.ToInt32(Math.Min(li_X_St, li_X_Ed) * zoom);
                                int x2 = Convert.ToInt32(Math.Max(li_X_St, li_X_Ed) * zoom);
                                int y1 = Convert.ToInt32(Math.Min(li_Y_St, li_Y_Ed) * zoom);
                                int y2 = Convert.ToInt32(Math.Max(li_Y_St, li_Y_Ed) * zoom);

                                Point p1_ = new Point((x1 + x2) / 2, y1);
                                Point p2 = new Point(x1, y2);
                                Point p3 = new Point(x2, y2);

                                Point[] polig = new Point[] { p1_, p2, p3 };

                                if (li_FillStyleIdx == -1)
                                {
                                    RotateTriangle(p_Graphics, polig, li_Angle, p);
                                }
                                else
                                {
                                    get_Brush(li_FillColorIdx, li_Transparency, out br);
                                    RotateFillTriangle(p_Graphics, polig, li_Angle, br);
                                    RotateTriangle(p_Graphics, polig, li_Angle, p);
                                }

                                // 標記的要畫八個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    drawResizePointsSub(p_Graphics, 8, rPts, out intRowCnt);
                                }
                                break;
                            case (int)enum_DrawItemKind.室外機分歧管組:
                            case (int)enum_DrawItemKind.室外機分歧管:
                            case (int)enum_DrawItemKind.分歧集管:
                                // Branch icons are shown only when RBtn_SelectedIndex is 0 or 1,
                                // or when display layer 6 is switched on.
                                if (!(Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 1 || Common.gi_DisplayLayer[6] != 0))
                                    break;

                                Image myImage;
                                // For the 室外機分歧管組 kind, the icon depends on HrFlag: 0 selects one
                                // bitmap, and any other value selects the other.
                                if (li_kind == (int)enum_DrawItemKind.室外機分歧管組)
                                {
                                    if (fcr.HrFlag == 0)
                                    {
                                        myImage = global::Inst_Draw.Properties.Resources.toolbox_OutdoorUnitBranch;
                                    }
                                    else
                                    {
                                        myImage = global::Inst_Draw.Properties.Resources.toolbox_OutdoorUnitBranch3;
                                    }
                                }
                                else if (li_kind == (int)enum_DrawItemKind.室外機分歧管)
                                {
                                    myImage = global::Inst_Draw.Properties.Resources.toolbox_SeparationTube2;
                                }
                                else
                                {
                                    myImage = global::Inst_Draw.Properties.Resources.toolbox_SeparationTube3;
                                }

                                // Angle is truncated to an integer, and only 90, 180 and 270
                                // rotate the icon. An angle of 45 or 89.9 leaves it unrotated.
                                switch ((int)fcr.Angle)
                                {
                                    case 90:
                                        myImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                        break;
                                    case 180:
                                        myImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                        break;
                                    case 270:
                                        myImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                        break;
                                    default:
                                        myImage.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                                        break;
                                }

                                // The icon is always a square of 48 units scaled by pd_Zoom, for
                                // example 24 pixels at zoom 0.5. Its top-left is the smaller of
                                // the two stored corners, and the bitmap's own size is ignored.
                                int widthImage = Convert.ToInt32(48 * pd_Zoom);
                                x1 = Convert.ToInt32(Math.Min(li_X_St, li_X_Ed) * pd_Zoom);
                                y1 = Convert.ToInt32(Math.Min(li_Y_St, li_Y_Ed) * pd_Zoom);

                                p_Graphics.DrawImage(myImage, x1, y1, widthImage, widthImage);
                                // A red frame marks a DrawStatus 4 item whose Outdoor_Index text
                                // equals the index read from the list entry. Its width is pd_Zoom
                                // / 0.25, which is 2 pixels at zoom 0.5, and it is dashed when
                                // HrFlag is 1.
                                if (fcr.DrawStatus == 4 && fcr.Outdoor_Index.ToString() == gs_OutdoorIndex)
                                {
                                    Pen p1 = new System.Drawing.Pen(Color.Red, (float)(pd_Zoom / 0.25));
                                    if (fcr.HrFlag == 1) p1.DashStyle = fcr.HrFlag == 0 ? DashStyle.Solid : DashStyle.Dash;
                                    p_Graphics.DrawRectangle(p1, x1, y1, widthImage, widthImage);
                                }
                                else if (fcr.HrFlag == 1 && fcr.Kind != (int)enum_DrawItemKind.室外機分歧管組)
                                {
                                    // If the red frame does not apply, an HrFlag 1 item of any
                                    // kind other than 室外機分歧管組 gets a dashed dark-violet frame of
                                    // the same width.
                                    Pen p1 = new System.Drawing.Pen(Color.DarkViolet, (float)(pd_Zoom / 0.25));
                                    p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    p_Graphics.DrawRectangle(p1, x1, y1, widthImage, widthImage);
                                }

                                // && binds tighter than ||, so the grey shade is laid over the
                                // icon only when Common.gi_LayerIdx is 3 and the item's series or
                                // outdoor index differs from Common.gs_Series or
                                // Common.gi_OutdoorIndex.
                                if (fcr.Series == Common.gs_Series && fcr.Outdoor_Index == Common.gi_OutdoorIndex || Common.gi_LayerIdx != 3) break;
                                p_Graphics.FillRectangle(sb, x1, y1, widthImage, widthImage);

                                break;
                            case (int)enum_DrawItemKind.連續線:
                            case (int)enum_DrawItemKind.多邊形:
                            case (int)enum_DrawItemKind.室內機橫向管:
                            case (int)enum_DrawItemKind.室內機配管:
                                // A row of the 室內機橫向管 kind is hidden unless RBtn_SelectedIndex is
                                // 1 or display layer 6 is on. A row of the 室內機配管 kind is hidden
                                // unless RBtn_SelectedIndex is 2 or display layer 7 is on.
                                if (li_kind == (int)enum_DrawItemKind.室內機橫向管 && Common.RBtn_SelectedIndex != 1 && Common.gi_DisplayLayer[6] == 0
                                    || li_kind == (int)enum_DrawItemKind.室內機配管 && Common.RBtn_SelectedIndex != 2 && Common.gi_DisplayLayer[7] == 0
                                    || li_kind == (int)enum_DrawItemKind.室外機配管 && Common.RBtn_SelectedIndex != 3 && Common.gi_DisplayLayer[7] == 0)
                                    break;
                                // Polygons are drawn with DrawPolygon and the three other kinds
                                // with DrawContinuousLine. In both cases the pen comes from
                                // GetLinePen, so the default pen p is not used here.
                                if (li_kind == (int)enum_DrawItemKind.多邊形)
                                {
                                    DrawPolygon(fcr, li_Layer, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, GetLinePen(fcr));
                                }
                                else if (fcr.DrawStatus == 3)
                                {
                                    // A DrawStatus 3 line is drawn with a solid 5-pixel orange pen
                                    // instead of its own pen.
                                    Pen polygonLine = new System.Drawing.Pen(Color.Orange, Convert.ToSingle(5));
                                    polygonLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    DrawContinuousLine(fcr, li_Layer, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, polygonLine);
                                }
                                else
                                {
                                    DrawContinuousLine(fcr, li_Layer, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, GetLinePen(fcr));
                                }

                                // 標記的要畫八個點
                                if (pb_Select && fcr.Select == 1)
                                {
                                    // Selected polylines and polygons are not given handles.
                                    // Instead the same path is drawn again on top with a 3-pixel
                                    // cyan pen.
                                    Pen polygonLine = new System.Drawing.Pen(Color.Cyan, Convert.ToSingle(3));
                                    polygonLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                                    if (li_kind == (int)enum_DrawItemKind.多邊形)
                                    {
                                        DrawPolygon(fcr, li_Layer, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, polygonLine);
                                    }
                                    else
                                    {
                                        DrawContinuousLine(fcr, li_Layer, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, polygonLine);
                                    }
                                }
                                break;
                            case (int)enum_DrawItemKind.配管說明:
                                {
                                    // UnitInfo1 picks the branch below. Values 1 to 4 are handled
                                    // directly, and any other value is worked out from the parent
                                    // item.
                                    int x2_UnitInfo1 = fcr.UnitInfo1;          // UnitInfo1  1.故障模組  2.轉接件接管
                                    // This stays -1 when no item on the same layer and floor has
                                    // an ItemIndex equal to fcr.Detail. Detail is this label's
                                    // link to its parent item.
                                    int ci_ItemIndex_Result = -1;
                                    Common._DrawItem _item = new Common._DrawItem();

                                    DataView te_dv_ = new DataView();

                                    // Only the first match is read. Because the filter includes
                                    // ItemIndex, more than one row can match only when ItemIndex
                                    // values repeat.
                                    te_dv1.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", fcr.Layer, fcr.FloorIndex, fcr.Detail);
                                    te_dv1.Sort = "ItemIndex ASC";
                                    if (te_dv1.Count > 0)
                                    {
                                        get_ViewDrawItem(te_dv1, 0, out _item);
                                        ci_ItemIndex_Result = _item.ItemIndex;
                                    }

                                    // For types 1 to 4, the label is dropped when its parent is
                                    // missing or has Delete equal to enum_DrawItemDelete.一併移除. A
                                    // continue inside the switch jumps to the next row, which
                                    // skips the picture box assignment at the end of the loop body
                                    // for this row.
                                    if (x2_UnitInfo1 == 1)
                                    {
                                        if (ci_ItemIndex_Result == -1 || (ci_ItemIndex_Result != -1 && _item.Delete == (int)enum_DrawItemDelete.一併移除)) continue;

                                        // When RBtn_SelectedIndex is neither 2 nor 3 and display
                                        // layer 7 is off, a type-1 label shows only if all of
                                        // these hold: its text is non-empty and starts with
                                        // neither T nor P, the series is ML with HrFlag other than
                                        // 2, Common.gi_LayerIdx is 3 or 4, and RBtn_SelectedIndex
                                        // is 1. The null and empty tests come first, so
                                        // Substring(0, 1) never runs on an empty string.
                                        if (!(Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0))
                                        {
                                            if (fcr._TextInfo.Text == null || fcr._TextInfo.Text == "" || fcr._TextInfo.Text.Substring(0, 1) == "T" || fcr._TextInfo.Text.Substring(0, 1) == "P"
                                                || (Common.RBtn_SelectedIndex == 2 && fcr._TextInfo.Text.Substring(0, 1) != "T") || (Common.RBtn_SelectedIndex == 3 && fcr._TextInfo.Text.Substring(0, 1) == "P"))
                                                continue;

                                            int li_HiCoolHeat = fcr.HrFlag;
                                            string ls_Series = gs_Series;
                                            // Without a series from the list entry, the label
                                            // takes the trimmed Series and the HrFlag of its
                                            // non-deleted parent. A parent whose series is blank
                                            // leaves the label's own HrFlag in place.
                                            if (ls_Series == "")
                                            {
                                                te_dv_ = new DataView(Utils._dt_D_DrawItem);
                                                te_dv_.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", fcr.Layer, fcr.FloorIndex, fcr.Detail);   // 找該轉接件接的室內機
                                                te_dv_.Sort = "ItemIndex ASC";
                                                if (te_dv_.Count > 0)
                                                {
                                                    Common._DrawItem _item8 = new Common._DrawItem();
                                                    get_ViewDrawItem(te_dv_, 0, out _item8);
                                                    if (_item8.Series.Trim() != "")
                                                    {
                                                        ls_Series = _item8.Series.Trim();
                                                        li_HiCoolHeat = _item8.HrFlag;
                                                    }
                                                }
                                            }
                                            if (!(ls_Series == enum_Output_Series.ML.ToString() && li_HiCoolHeat != 2 && (Common.gi_LayerIdx == 3 || Common.gi_LayerIdx == 4))) continue;
                                            if (Common.RBtn_SelectedIndex != 1) continue;
                                        }
                                    }
                                    else if (x2_UnitInfo1 == 2)
                                    {
                                        // Type 2 shows only when RBtn_SelectedIndex is 1 or
                                        // display layer 6 is on. Types 3 and 4 below use
                                        // RBtn_SelectedIndex 2 and 3 respectively, each together
                                        // with display layer 7.
                                        if (ci_ItemIndex_Result == -1 || (ci_ItemIndex_Result != -1 && _item.Delete == (int)enum_DrawItemDelete.一併移除)) continue;
                                        if (Common.RBtn_SelectedIndex != 1 && Common.gi_DisplayLayer[6] == 0) continue; // 如果不等於室內機橫向管，則不顯示
                                    }
                                    else if (x2_UnitInfo1 == 3)
                                    {
                                        if (ci_ItemIndex_Result == -1 || (ci_ItemIndex_Result != -1 && _item.Delete == (int)enum_DrawItemDelete.一併移除)) continue;
                                        if (Common.RBtn_SelectedIndex != 2 && Common.gi_DisplayLayer[7] == 0) continue; // 如果不等於室內機配管，則不顯示
                                    }
                                    else if (x2_UnitInfo1 == 4)
                                    {
                                        if (ci_ItemIndex_Result == -1 || (ci_ItemIndex_Result != -1 && _item.Delete == (int)enum_DrawItemDelete.一併移除)) continue;
                                        if (Common.RBtn_SelectedIndex != 3 && Common.gi_DisplayLayer[7] == 0) continue; // 如果不等於室外機配管，則不顯示
                                    }
                                    else
                                    {
                                        // For any other UnitInfo1, the parent is fetched through
                                        // get_DrawItemRec using Detail, and its Kind chooses the
                                        // type. The type is then written back with Set_D_DrawItem,
                                        // so later redraws take the numbered branches above. A
                                        // parent of the ALLKIND kind drops the label. Any unlisted
                                        // parent kind leaves the label to the common checks
                                        // further down, with no view gate.
                                        int ti_DetailParent = fcr.Detail;

                                        #region 找出垂直方向
                                        get_DrawItemRec(fcr.Layer, fcr.FloorIndex, 0, ti_DetailParent, out _item, 0);
                                        if (_item.Kind == (int)enum_DrawItemKind.ALLKIND) continue;
                                        if (_item.Kind == (int)enum_DrawItemKind.室內機橫向管)
                                        {
                                            fcr.UnitInfo1 = 2;
                                            Set_D_DrawItem(fcr, true);
                                            if (!(Common.RBtn_SelectedIndex == 1 || Common.gi_DisplayLayer[6] != 0)) continue; // 如果不等於室內機橫向管，則不顯示
                                        }
                                        else if (_item.Kind == (int)enum_DrawItemKind.室內機配管)
                                        {
                                            // A label on an indoor pipe is stored as 3, whatever
                                            // view is active at the time of the redraw.
                                            fcr.UnitInfo1 = 3;
                                            Set_D_DrawItem(fcr, true);
                                            if (!(Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0)) continue;
                                        }
                                        else if (_item.Kind == (int)enum_DrawItemKind.室內機)
                                        {
                                            // An indoor-unit parent gives type 1 with the same
                                            // text and view gate as the numbered branch. The
                                            // differences are that the parent's own Series and
                                            // HrFlag are used, and Common.gi_LayerIdx must be
                                            // exactly 3.
                                            fcr.UnitInfo1 = 1;
                                            Set_D_DrawItem(fcr, true);
                                            if (!(Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0))
                                            {
                                                if (fcr._TextInfo.Text == null || fcr._TextInfo.Text == "" || fcr._TextInfo.Text.Substring(0, 1) == "T" || fcr._TextInfo.Text.Substring(0, 1) == "P"
                                                    || (Common.RBtn_SelectedIndex == 2 && fcr._TextInfo.Text.Substring(0, 1) != "T") || (Common.RBtn_SelectedIndex == 3 && fcr._TextInfo.Text.Substring(0, 1) == "P"))
                                                    continue;

                                                if (!(_item.Series == enum_Output_Series.ML.ToString() && _item.HrFlag != 2 && Common.gi_LayerIdx == 3)) continue;
                                                if (Common.RBtn_SelectedIndex != 1) continue;
                                            }
                                        }
                                        else if (_item.Kind == (int)enum_DrawItemKind.室外機)
                                        {
                                            // Outdoor-unit and 室外機集管 parents give type 1. Such
                                            // labels are shown only when RBtn_SelectedIndex is 2
                                            // or 3 or display layer 7 is on.
                                            fcr.UnitInfo1 = 1;
                                            Set_D_DrawItem(fcr, true);
                                            if (!(Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0)) continue;
                                        }
                                        else if (_item.Kind == (int)enum_DrawItemKind.室外機集管)
                                        {
                                            fcr.UnitInfo1 = 1;
                                            Set_D_DrawItem(fcr, true);
                                            if (!(Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0)) continue;
                                        }
                                        else if (_item.Kind == (int)enum_DrawItemKind.接線盒)
                                        {
                                            // A 接線盒 parent also gives type 1, with the same view
                                            // test written in its negated form.
                                            fcr.UnitInfo1 = 1;
                                            Set_D_DrawItem(fcr, true);
                                            if (Common.RBtn_SelectedIndex != 2 && Common.RBtn_SelectedIndex != 3 && Common.gi_DisplayLayer[7] == 0) continue;
                                        }
                                        #endregion
                                    }

                                    // Every surviving label still needs non-empty text and a
                                    // non-zero DrawStatus. With RBtn_SelectedIndex 2, text
                                    // starting with P is never drawn.
                                    if (fcr._TextInfo.Text == null || fcr._TextInfo.Text == "" || fcr.DrawStatus == 0
                                        || (Common.RBtn_SelectedIndex == 2 && fcr._TextInfo.Text.Substring(0, 1) == "P")) continue;

                                    // With RBtn_SelectedIndex 3, text that does not start with P
                                    // is drawn only for an ML item with HrFlag 2 and text starting
                                    // with J. Under those conditions "J1" is drawn and "T1" is
                                    // skipped.
                                    if (Common.RBtn_SelectedIndex == 3 && fcr._TextInfo.Text.Substring(0, 1) != "P")
                                    {
                                        if (!(fcr.Series == enum_Output_Series.ML.ToString()) || fcr.HrFlag != 2
                                            || (Common.RBtn_SelectedIndex == 3 && fcr._TextInfo.Text.Substring(0, 1) != "J")) continue;
                                    }

                                    // Without a font the label cannot be measured or drawn, so it
                                    // is skipped.
                                    if (fcr._TextInfo.Text_Font == null) continue;

                                    get_Brush(fcr._TextInfo.Text_ColorIndex, fcr.Transparency, out br);
                                    StringFormat stringFormat = new StringFormat();
                                    // The font size is scaled by pd_Zoom, rounded and clamped to
                                    // between 4 and 30. A 12-point font gives 4 at zoom 0.25 (3
                                    // raised to 4) and 30 at zoom 3 (36 capped to 30).
                                    float fonSize = (float)Math.Round(fcr._TextInfo.Text_Font.Size * pd_Zoom);
                                    if (fonSize < 4f) fonSize = 4f;
                                    if (fonSize > 30f) fonSize = 30f;
                                    Font drawFont = get_FontStyle(fcr._TextInfo.Text_Font.OriginalFontName, (int)fonSize,
                                        fcr._TextInfo.Text_Font.Bold, fcr._TextInfo.Text_Font.Italic, fcr._TextInfo.Text_Font.Underline);

                                    // The text is centred horizontally in the item box. X_St 100,
                                    // Width 80 and Text_Width 40 give x = 120, and the top edge is
                                    // Y_St + 2, both scaled by pd_Zoom.
                                    double x_st = fcr.X_St + (fcr.Width / 2d - fcr._TextInfo.Text_Width / 2d);
                                    p_Graphics.DrawString(fcr._TextInfo.Text, drawFont, br, (int)(x_st * pd_Zoom), (int)((fcr.Y_St + 2) * pd_Zoom), stringFormat);

                                    if (fcr._TextInfo.Text_FrameStyle != -1)
                                    {
                                        // The frame uses Text_FrameStyle as its style and is one
                                        // unit wider than the item's scaled line width. It is
                                        // drawn around the stored item box, not around the text.
                                        get_Pen(fcr._TextInfo.Text_FrameStyle, fcr._TextInfo.Text_FrameColor, li_LineWidthIdx + 1, out p);
                                        p_Graphics.DrawRectangle(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);
                                    }
                                }
                                break;
                            case (int)enum_DrawItemKind.標題文字:
                                if (fcr._TextInfo.Text != null)
                                {
                                    // A FillStyleIdx other than -1 paints the box background
                                    // before the frame and the text, so both stay visible on top
                                    // of it.
                                    if (fcr.FillStyleIdx != -1)
                                    {
                                        get_Brush(fcr.FillColorIdx, li_Transparency, out br);
                                        p_Graphics.FillRectangle(br, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);
                                    }

                                    if (fcr._TextInfo.Text_FrameStyle != -1)
                                    {
                                        get_Pen(li_LineStyleIdx, fcr._TextInfo.Text_FrameColor, li_LineWidthIdx, out p);
                                        p_Graphics.DrawRectangle(p, li_X_St * (float)pd_Zoom, li_Y_St * (float)pd_Zoom, li_Width * (float)pd_Zoom, li_Height * (float)pd_Zoom);
                                    }

                                    float fonSize = (float)Math.Round(fcr._TextInfo.Text_Font.Size * pd_Zoom);
                                    if (fonSize < 4f) fonSize = 4f;
                                    if (fonSize > 30f) fonSize = 30f;
                                    Font drawFont = get_FontStyle(fcr._TextInfo.Text_Font.OriginalFontName, (int)fonSize,
                                        fcr._TextInfo.Text_Font.Bold, fcr._TextInfo.Text_Font.Italic, fcr._TextInfo.Text_Font.Underline);

                                    // The text colour comes from get_Color, so the item's
                                    // Transparency affects only the background fill and not the
                                    // title text.
                                    SolidBrush sb2 = new SolidBrush(get_Color(fcr._TextInfo.Text_ColorIndex));

                                    if (li_kind == (int)enum_DrawItemKind.標題文字)
                                    {
                                        // SetTextAlignment returns an updated fcr, whose Text_X_St
                                        // and Text_Y_St give the drawing position used next.
                                        fcr = SetTextAlignment(fcr._TextInfo.Text_Alignment, fcr);
                                    }
                                    p_Graphics.DrawString(fcr._TextInfo.Text, drawFont, sb2, (int)(fcr._TextInfo.Text_X_St * pd_Zoom), (int)(fcr._TextInfo.Text_Y_St * pd_Zoom));

                                    // 標記的要畫八個點
                                    if (pb_Select && fcr.Select == 1)
                                    {
                                        drawResizePointsSub(p_Graphics, 8, rPts, out intRowCnt);
                                    }
                                }
                                break;
                            case (int)enum_DrawItemKind.轉接件_Indoor:
                            case (int)enum_DrawItemKind.轉接件_Outdoor:
                            case (int)enum_DrawItemKind.跨樓層:
                            case (int)enum_DrawItemKind.壓力計:
                            case (int)enum_DrawItemKind.訊號放大板:
                                Image myImage1;
                                // The two adapter kinds, the pressure kind and the amplifier kind
                                // each have their own view gate, and a break skips the icon. For
                                // adapters, Detail 1 selects one bitmap and any other value
                                // selects the other.
                                if (li_kind == (int)enum_DrawItemKind.轉接件_Indoor)
                                {
                                    if (!(Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 1 || Common.gi_DisplayLayer[6] != 0)) break;
                                    if (fcr.Detail == 1)
                                    {
                                        myImage1 = global::Inst_Draw.Properties.Resources.toolbox_Header26;
                                    }
                                    else
                                    {
                                        myImage1 = global::Inst_Draw.Properties.Resources.toolbox_Header28;
                                    }
                                }
                                else if (li_kind == (int)enum_DrawItemKind.轉接件_Outdoor)
                                {
                                    if (!(Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 1 || Common.gi_DisplayLayer[6] != 0)) break;
                                    if (fcr.Detail == 1)
                                    {
                                        myImage1 = global::Inst_Draw.Properties.Resources.toolbox_Header36;
                                    }
                                    else
                                    {
                                        myImage1 = global::Inst_Draw.Properties.Resources.toolbox_Header38;
                                    }
                                }
                                else if ((li_kind == (int)enum_DrawItemKind.壓力計))
                                {
                                    if (!(Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 1 || Common.gi_DisplayLayer[6] != 0)) break;
                                    myImage1 = global::Inst_Draw.Properties.Resources.toolbox_PressureKit;
                                }
                                else if ((li_kind == (int)enum_DrawItemKind.訊號放大板))
                                {
                                    // The amplifier also requires a non-zero DrawStatus, and it
                                    // follows RBtn_SelectedIndex 0 or 2 or display layer 7.
                                    if (!((Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 2 || Common.gi_DisplayLayer[7] != 0) && fcr.DrawStatus != 0)) break;
                                    myImage1 = global::Inst_Draw.Properties.Resources.Signal_Amplifier;

                                }
                                else
                                {
                                    // The 跨樓層 icon shows in RBtn_SelectedIndex 0 to 3, or when
                                    // either display layer 6 or 7 is on.
                                    if (!(Common.RBtn_SelectedIndex == 0 || Common.RBtn_SelectedIndex == 1 || Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[6] != 0 || Common.gi_DisplayLayer[7] != 0)) break;
                                    myImage1 = global::Inst_Draw.Properties.Resources.toolbox_OtherFloor;
                                }

                                // The icon size is the bitmap's pixel size scaled by pd_Zoom. The
                                // amplifier instead uses its stored Width and Height.
                                float ib_X_St = fcr.X_St * (float)pd_Zoom;
                                float ib_Y_St = fcr.Y_St * (float)pd_Zoom;
                                float ib_Width = myImage1.Width * (float)pd_Zoom;
                                float ib_Height = myImage1.Height * (float)pd_Zoom;

                                if (li_kind == (int)enum_DrawItemKind.訊號放大板)
                                {
                                    ib_Width = fcr.Width * (float)pd_Zoom;
                                    ib_Height = fcr.Height * (float)pd_Zoom;
                                }

                                // The icon is rotated by the same quarter-turn rule as the branch
                                // icons.
                                switch ((int)fcr.Angle)
                                {
                                    case 90:
                                        myImage1.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                        break;
                                    case 180:
                                        myImage1.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                        break;
                                    case 270:
                                        myImage1.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                        break;
                                    default:
                                        myImage1.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                                        break;
                                }

                                p_Graphics.DrawImage(myImage1, ib_X_St, ib_Y_St, ib_Width, ib_Height);

                                // The bitmap is assigned to the picture box here only when pb_Draw
                                // is true.
                                if (pb_Draw)
                                {
                                    pictureBoxDraw.Image = p_bmp;
                                }
                                // The icon is disposed right after drawing. The frames below rely
                                // only on the saved ib_ coordinates.
                                if (myImage1 != null)
                                {
                                    myImage1.Dispose();
                                    myImage1 = null;
                                }

                                if (li_kind == (int)enum_DrawItemKind.轉接件_Indoor || li_kind == (int)enum_DrawItemKind.轉接件_Outdoor)
                                {
                                    // Adapters get a red frame when DrawStatus is 4, or otherwise
                                    // a dashed dark-violet frame when HrFlag is 1. Both frames are
                                    // pd_Zoom / 0.25 wide.
                                    if (fcr.DrawStatus == 4)
                                    {
                                        Pen p1 = new System.Drawing.Pen(Color.Red, (float)(pd_Zoom / 0.25));
                                        p_Graphics.DrawRectangle(p1, (int)ib_X_St, (int)ib_Y_St, (int)ib_Width, (int)ib_Height);
                                    }
                                    else if (fcr.HrFlag == 1)
                                    {
                                        Pen p1 = new System.Drawing.Pen(Color.DarkViolet, (float)(pd_Zoom / 0.25));
                                        p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        p_Graphics.DrawRectangle(p1, (int)ib_X_St, (int)ib_Y_St, (int)ib_Width, (int)ib_Height);
                                    }

                                    // An adapter of another series or outdoor unit is shaded grey
                                    // only when Common.gi_LayerIdx is 3. The break inside the
                                    // check leaves the switch.
                                    if (fcr.Series != Common.gs_Series || fcr.Outdoor_Index != Common.gi_OutdoorIndex)
                                    {
                                        if (Common.gi_LayerIdx != 3) break;
                                        p_Graphics.FillRectangle(sb, (int)ib_X_St, (int)ib_Y_St, (int)ib_Width, (int)ib_Height);
                                    }
                                }
                                else if (li_kind == (int)enum_DrawItemKind.訊號放大板)
                                {
                                    Color _Color = System.Drawing.Color.Black;
                                    float _Thickness = 1;
                                    // The amplifier frame is 1-pixel black by default. On layer
                                    // index 3 it turns red for DrawStatus 8 or lime otherwise,
                                    // with a thickness of Common.gd_Zoom / 0.25.
                                    if (Common.gi_LayerIdx == 3)
                                    {
                                        _Color = fcr.DrawStatus == 8 ? System.Drawing.Color.Red : System.Drawing.Color.Lime;
                                        _Thickness = (float)(Common.gd_Zoom / 0.25);
                                    }
                                    Pen p1 = new System.Drawing.Pen(_Color, _Thickness);
                                    p_Graphics.DrawRectangle(p1, (int)ib_X_St, (int)ib_Y_St, (int)ib_Width, (int)ib_Height);
                                }

                                break;
                            case (int)enum_DrawItemKind.接線盒:
                                // The junction box icon shows only when RBtn_SelectedIndex is 2 or
                                // 3, or display layer 7 is on.
                                if (Common.RBtn_SelectedIndex == 2 || Common.RBtn_SelectedIndex == 3 || Common.gi_DisplayLayer[7] != 0)
                                {
                                    Image myImage_Blue = global::Inst_Draw.Properties.Resources.JunctionBox;
                                    // The ib_ variables are the ones declared in the adapter case.
                                    // A switch shares one scope, so they are simply reassigned
                                    // here.
                                    ib_X_St = fcr.X_St * (float)pd_Zoom;
                                    ib_Y_St = fcr.Y_St * (float)pd_Zoom;
                                    ib_Width = myImage_Blue.Width * (float)pd_Zoom;
                                    ib_Height = myImage_Blue.Height * (float)pd_Zoom;

                                    switch ((int)fcr.Angle)
                                    {
                                        case 90:
                                            myImage_Blue.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                            break;
                                        case 180:
                                            myImage_Blue.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                            break;
                                        case 270:
                                            myImage_Blue.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                            break;
                                        default:
                                            myImage_Blue.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                                            break;
                                    }
                                    p_Graphics.DrawImage(myImage_Blue, ib_X_St, ib_Y_St, ib_Width, ib_Height);
                                }
                                break;
                        }


                        // After every row that reaches this point, the bitmap is assigned to the
                        // picture box when pb_Draw is true. When pb_Draw is false, only p_Graphics
                        // is painted and the picture box image is left unchanged.
                        if (pb_Draw)
                        {
                            pictureBoxDraw.Image = p_bmp;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception stops the remaining rows and passes, and its message is shown in a
                // message box.
                MessageBox.Show(string.Format("Redraw Object error [{0}]", ee.Message));
            }
        }
    }
}
