/*
 * Edit-menu actions for the main drawing form: fixing typed text onto the canvas, rebuilding the
 * whole picture, cut, copy, paste, inserting an image, marking an item for resize, and deleting
 * items together with the items linked to them. All item records live in the Utils._dt_D_DrawItem
 * table and are read and written through DrawClass, keyed by layer, floor, room and ItemIndex. The
 * handlers share per-layer state indexed by gi_LayerIdx: the target index, the last right-click
 * point and the text start point. Cut and Copy set gi_DrawMode to 5 or 6, and Paste acts only in
 * those modes. Most handlers finish with RedrawAll, which rebuilds the bitmap and the shared
 * _g_GraphicLayer that other handlers draw on.
 */
namespace Inst_Draw
{
    using ClosedXML.Excel;
    using Ionic.Zip;
    using Inst_Draw.Module;
    using Pdf2Image;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using static Inst_Draw.Module.Common;

    public partial class FormMain : Form
    {
        private void TextFrame_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The FormProperty instance only carries the target index of the active layer;
            // SetDrawProperty receives that index with mode 2.
            FormProperty f_Prop = new FormProperty();
            f_Prop.intDrawItemIdx = gi_TargetIdx[gi_LayerIdx];
            SetDrawProperty(2, f_Prop.intDrawItemIdx);
        }

        /// <summary>
        /// Commits the text box contents to an existing item and then clears all text-entry state.
        /// Only mode 0 draws, measures and restyles the text; any other mode copies just the
        /// string.
        /// </summary>
        private void TextStringFixed(int pi_TextInputMode, int pi_ItemIndex)
        {
            // The layer index is read once here, so the resets below apply to the layer that was
            // active when the method started.
            int layeridx = gi_LayerIdx;

            DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, pi_ItemIndex, out _DrawItem dr_Item);

            // Kind 0 is how get_DrawItemRec reports that no record was found, so nothing is saved
            // or reset.
            if (dr_Item.Kind == 0)
                return;

            dr_Item._TextInfo.Text = textBoxString.Text;

            if (pi_TextInputMode == 0)
            {
                dr_Item._TextInfo.Text_Font = g_Font;
                textBoxString.Font = g_Font;

                // The colour comes from the item's existing colour index. Text_ColorIndex is
                // replaced by gi_TextColor further down, so this draw uses the old colour and
                // later redraws use the new one.
                SolidBrush _SolidBrush = new SolidBrush(DrawClass.get_Color(dr_Item._TextInfo.Text_ColorIndex));

                // GenericTypographic is used for both DrawString and MeasureString, so the stored
                // width and height match the drawn text without GDI+ default padding.
                using (System.Drawing.StringFormat _StringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic))
                {
                    _g_GraphicLayer.DrawString(textBoxString.Text, dr_Item._TextInfo.Text_Font, _SolidBrush, dr_Item.X_St, dr_Item.Y_St, _StringFormat);
                    // The form's Width is the maximum layout width, so a long string wraps at that
                    // width and the measured height grows to fit.
                    SizeF _SizeF = _g_GraphicLayer.MeasureString(textBoxString.Text, dr_Item._TextInfo.Text_Font, Width, _StringFormat);

                    // The item becomes Kind 9 and is marked live (Delete 0). Delete handles Kind 9
                    // by resetting gb_TextBox_Status.
                    dr_Item.Kind = 9;
                    dr_Item.Delete = 0;
                    dr_Item._TextInfo.Text_X_St = dr_Item.X_St;
                    dr_Item._TextInfo.Text_Y_St = dr_Item.Y_St;
                    dr_Item._TextInfo.Text_Width = _SizeF.Width;
                    dr_Item._TextInfo.Text_Height = _SizeF.Height;
                    dr_Item._TextInfo.Text_Font = g_Font;
                    dr_Item._TextInfo.Text_ColorIndex = gi_TextColor;
                    dr_Item._TextInfo.Text_Alignment = gi_TextAlignment;
                    dr_Item._TextInfo.Text_FrameColor = gi_LineColorIdx;
                    dr_Item._TextInfo.Text_FrameStyle = gi_TextFrameStyle;
                }
            }

            // The item is saved before the shared state is cleared. initializeDrawInfo and
            // RedrawAll then rebuild the picture from the table.
            DrawClass.Set_D_DrawItem(dr_Item, true);

            gi_TextItemIndex[layeridx] = -1;
            textBoxString.Text = "";
            textBoxString.Visible = false;
            gb_TextBox_Status = 0;
            gi_X_St[layeridx] = -1;

            initializeDrawInfo();
            RedrawAll(false);
        }

        /// <summary>
        /// Rebuilds the canvas from scratch: it drops the old image, draws the base file if layer 0
        /// is shown, draws every visible layer and the units, then refreshes the navigator, scale
        /// label, room grid and refrigerant grid. Any exception is reported in a message box and is
        /// not passed to the caller.
        /// </summary>
        public void RedrawAll(bool pb_Select = false)
        {
            try
            {
                // The old bitmap is disposed before it is replaced, so its GDI memory is freed
                // right away.
                if (pictureBox1.Image != null)
                    pictureBox1.Image.Dispose();
                pictureBox1.Image = null;

                if (gi_DisplayLayer[0] != 0)
                    drawBaseFile();

                // Layer 0 is shown but drawBaseFile produced no bitmap, so the navigation window
                // has nothing to preview.
                if (gi_DisplayLayer[0] != 0 && (pictureBox1.Image as System.Drawing.Bitmap) == null)
                {
                    f_Navigation.Hide();
                }

                // A blank bitmap the size of the PictureBox is used when no base image exists, so
                // there is always a surface to draw on.
                if ((pictureBox1.Image as System.Drawing.Bitmap) == null)
                {
                    initializePicturebox(); // PictureBox 초기화 (그릴 준비)
                    pictureBox1.Image = new System.Drawing.Bitmap(pictureBox1.Width, pictureBox1.Height); // 비트맵 이미지를 준비함
                }

                // The bitmap and its Graphics are kept in _bmp_Layer and _g_GraphicLayer, which
                // TextStringFixed and the image handler draw on between redraws.
                System.Drawing.Bitmap bmp = _bmp_Layer = ((System.Drawing.Bitmap)pictureBox1.Image);

                // The Graphics object is not disposed here because it stays in use as the shared
                // layer surface.
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(pictureBox1.Image);
                _g_GraphicLayer = g;

                // Outdoor pipe and wire data is updated before drawing, so the items drawn next
                // use the current Actual checkbox state.
                _DrawU.Update_OutdoorPipeWire(checkBox_Actual.Checked, dictActualImage);
                drawDrawItems(1, pictureBox1, g, bmp, gd_Zoom, true, pb_Select, tabControl_Layout);
                _DrawU.drawDrawUnit(g, dictUnitImage, imageListDraw, gd_Zoom, tabControl_Layout, 0, checkBox_Model.Checked, checkBox_Actual.Checked, dictActualImage);
                DrawNavi();

                // The scale depends on the selected floor's row. gi_Unit_Height 0 selects metres;
                // any other value selects feet.
                gd_Scale = _DrawD.getFloorScale(FloorIndex2Row());
                string strScale = _DrawD.convertLengthUnit(gd_Scale, gd_Zoom);

                ss_Scale.Text = gi_Unit_Height == 0 ? strScale + " m" : strScale + " ft";
                update_dataGridView_Room();
                
                f_Refrigerant.RefreshDataGrid();

                // A full collection is forced after each redraw, together with waiting for
                // finalizers, so discarded bitmaps and Graphics handles are released.
                GC.Collect(GC.MaxGeneration);
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                MessageBox.Show("RedrawAll error [" + ex.Message + "]");
            }
        }
        /// <summary>
        /// Draws layers 0 to 7 in order, skipping any whose gi_DisplayLayer flag is 0. Layers with
        /// higher indexes are drawn later, so they cover lower ones where they overlap.
        /// </summary>
        internal void drawDrawItems(int pi_picture_kind, PictureBox pictureBoxDraw, Graphics p_Graphics, System.Drawing.Bitmap p_bmp, double pd_Zoom, bool pb_Draw, bool pb_Select, TabControl tabControl_Layout)
        {
            for (int i = 0; i < 8; i++)
            {
                if (gi_DisplayLayer[i] != 0)
                {
                    DrawClass.RedrawItem(pi_picture_kind, i, pictureBoxDraw, p_Graphics, p_bmp, pd_Zoom, myLabel, tabControl_Layout, pb_Draw, pb_Select);
                }
            }
        }

        /// <summary>
        /// Cut marks the target item, and any Kind 10 items attached to it, with Delete 1 and
        /// leaves them in the table, so Paste can find them again. Delete uses 3 to remove items,
        /// not 1.
        /// </summary>
        private void Cut_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            gi_DrawMode = 5;
            int layeridx = gi_LayerIdx;

            // The item to cut is the active layer's current target and not a new hit test at the
            // click point.
            int itemidx = gi_TargetIdx[layeridx];

            gi_DrawMode = 5;
            DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, itemidx, out _DrawItem dr_Item);

            if (dr_Item.Kind == 0) 
                return;

            dr_Item.Delete = 1;
            DrawClass.Set_D_DrawItem(dr_Item, true);
            // Only these kinds have attached Kind 10 items. An attached item stores the parent's
            // ItemIndex in its Detail column.
            if (dr_Item.Kind == 20 || dr_Item.Kind == 30 || dr_Item.Kind == 40 ||
                    dr_Item.Kind == 61 || dr_Item.Kind == 34 || dr_Item.Kind == 35)
            {
                DataView dv = new DataView(Utils._dt_D_DrawItem);
                string rowfilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0",
                                            dr_Item.Layer, dr_Item.FloorIndex, 10, dr_Item.ItemIndex);
                dv.RowFilter = rowfilter;
                dv.Sort = "ItemIndex ASC";
                if (dv.Count > 0)
                {
                    int rowcount = dv.Count;
                    // Row 0 is read on every pass, so this loop depends on each saved item
                    // dropping out of the Delete=0 view. Otherwise the same row would be processed
                    // again.
                    for (int j = 0; j < rowcount; j++)
                    {
                        DrawClass.get_ViewDrawItem(dv, 0, out _DrawItem pt_Item);
                        pt_Item.Delete = 1;
                        DrawClass.Set_D_DrawItem(pt_Item, true);
                    }
                }
            }

            RedrawAll(false);

            // Clearing the right-click point means a later Copy or Resize needs a new right-click.
            gi_Right_Button_X[layeridx] = -1;
            gi_Right_Button_Y[layeridx] = -1;
        }

        /// <summary>
        /// Copy hit-tests the last right-click point with a 5-pixel tolerance, saves a duplicate of
        /// the hit item under the next ItemIndex and a new ObjectID, and makes the duplicate the
        /// target that Paste will move.
        /// </summary>
        private void Copy_ToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            gi_DrawMode = 6;
            int layeridx = gi_LayerIdx;

            if (gi_Right_Button_X[layeridx] != -1 && gi_Right_Button_Y[layeridx] != -1)
            {
                // Nothing happens if no right-click point is recorded (-1) or the hit test returns
                // -1.
                int itemindex = getDrawItem(layeridx, Floor_SelectedIndex, Room_SelectedIndex, gi_Right_Button_X[layeridx], gi_Right_Button_Y[layeridx], (float)gd_Zoom, true, 5, 5, 0, 0, null, -1);

                if (itemindex != -1)
                {
                    DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, itemindex, out _DrawItem dr_Item);

                    if (dr_Item.Kind == 0)
                    {
                        return;
                    }

                    dr_Item.Delete = 0;
                    DrawClass.Set_D_DrawItem(dr_Item, true);

                    var paste_target_items = dr_Item;
                    // The duplicate takes the layer and floor's next index from gi_ItemIndex. The
                    // source keeps its own index and is saved again as live.
                    paste_target_items.ItemIndex = gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex];

                    // ObjectID comes from a running counter, so each copy gets a value one higher
                    // than the last one issued.
                    gi_ObjectID++;
                    paste_target_items.ObjectID = gi_ObjectID;

                    gi_TargetIdx[layeridx] = paste_target_items.ItemIndex;

                    // For Kinds 5 and 6 the duplicate gets a new list filled from the source
                    // points, so it does not hold the same List instance as the source.
                    if (dr_Item.Kind == 5 || dr_Item.Kind == 6)
                    {
                        paste_target_items._ZahyoList = new List<_Zahyo>();
                        if (dr_Item._ZahyoList != null && dr_Item._ZahyoList.Count > 0)
                        {
                            for (int j = 0; j < dr_Item._ZahyoList.Count; j++)
                            {
                                paste_target_items._ZahyoList.Add(dr_Item._ZahyoList[j]);
                            }
                        }
                    }
                    DrawClass.Set_D_DrawItem(paste_target_items, true);

                    gi_Right_Button_X[layeridx] = -1;
                    gi_Right_Button_Y[layeridx] = -1;
                }
            }
        }

        /// <summary>
        /// Paste moves the cut or copied target so its start point lands on the last right-click
        /// point. Attached items and point lists are shifted by the same offset. The handler does
        /// nothing unless the last action was Cut (5) or Copy (6).
        /// </summary>
        private void Paste_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int layeridx = gi_LayerIdx;
            bool b_not_set = true;

            if (gi_DrawMode != 5 && gi_DrawMode != 6)
            {
                return;
            }      

            // The mode in force on entry is saved, because gi_DrawMode is switched to 8 for the
            // paste and set to 1 at the end.
            int drawmode = gi_DrawMode;
            gi_DrawMode = 8;

            if (gi_TargetIdx[gi_LayerIdx] != -1 && gi_DrawMode == 8)
            {
                int itemindex = gi_TargetIdx[gi_LayerIdx];
                DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, itemindex, out _DrawItem dr_Item);
                if (dr_Item.Kind == 0)
                {
                    return;
                }
               
                dr_Item.ItemIndex = itemindex;
                dr_Item.Delete = 0;

                var pre_st_x = dr_Item.X_St;
                var pre_st_y = dr_Item.Y_St;

                // The click point is in screen pixels and is divided by the zoom to get drawing
                // units. For example, a click at X 300 at zoom 1.5 gives X_St 200, and with Width
                // 50 the end becomes X_Ed 250.
                dr_Item.X_St = (int)(gi_Right_Button_X[gi_LayerIdx] / gd_Zoom);
                dr_Item.Y_St = (int)(gi_Right_Button_Y[gi_LayerIdx] / gd_Zoom);
                
                dr_Item.X_Ed = dr_Item.X_St + (int)dr_Item.Width;
                dr_Item.Y_Ed = dr_Item.Y_St + (int)dr_Item.Height;
                
                // The offset is the distance between the new and old start points. If the old X_St
                // was 120 and the new one is 200, st_x is 80. This offset is added to attached
                // items and to every point of a polyline.
                var st_x = dr_Item.X_St - pre_st_x;
                var st_y = dr_Item.Y_St - pre_st_y;

                // Box-like kinds use only their start and end points. Kinds 5, 6, 50 and 60 move
                // their point lists. Kind 100 moves the multi-selection. Any other kind changes no
                // geometry and goes straight to the ItemIndex step after the switch.
                switch (dr_Item.Kind)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 20:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 40:
                    case 61:
                    case 66:
                    case 71:
                    case 72:
                    case 73:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 95:
                        {
                            dr_Item.X_Ed = dr_Item.X_St + (int)dr_Item.Width;
                            dr_Item.Y_Ed = dr_Item.Y_St + (int)dr_Item.Height;

                            DrawClass.Set_D_DrawItem(dr_Item, true);

                            if (dr_Item.Kind == 20 || dr_Item.Kind == 30 || dr_Item.Kind == 40 ||
                                dr_Item.Kind == 61 || dr_Item.Kind == 34 || dr_Item.Kind == 35)
                            {
                                DataView dv = new DataView(Utils._dt_D_DrawItem);
                                // Attached Kind 10 items are found with Delete=1, which is the
                                // state Cut left them in. Each one is shifted by the offset and
                                // made live again.
                                string rowfilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=1",
                                                            dr_Item.Layer, dr_Item.FloorIndex, 10, dr_Item.ItemIndex);
                                dv.RowFilter = rowfilter;
                                dv.Sort = "ItemIndex ASC";
                                if (dv.Count > 0)
                                {
                                    int rowcount = dv.Count;
                                    for (int j = 0; j < rowcount; j++)
                                    {
                                        DrawClass.get_ViewDrawItem(dv, 0, out _DrawItem dr_itemText);
                                        dr_itemText.X_St += st_x;
                                        dr_itemText.Y_St += st_y;
                                        dr_itemText.X_Ed += st_x;
                                        dr_itemText.Y_Ed += st_y;
                                        // The first connection point is read, shifted by the
                                        // offset and written back into the array, so the attached
                                        // item's anchor follows its parent.
                                        Common._Connect pt_connect = dr_itemText._ConnectPoints[0];
                                        pt_connect.X += st_x;
                                        pt_connect.Y += st_y;
                                        dr_itemText._ConnectPoints[0] = pt_connect;
                                        dr_itemText._TextInfo.Text_X_St += st_x;
                                        dr_itemText._TextInfo.Text_Y_St += st_y;
                                        dr_itemText.Delete = 0;
                                        DrawClass.Set_D_DrawItem(dr_itemText, true);
                                    }
                                }
                            }

                            // A cut item keeps its own ItemIndex. After a copy, b_not_set stays
                            // true and the item is given a new index below.
                            if (drawmode == 5)
                                b_not_set = false;
                        }
                        break;
                    case 5:
                    case 6:
                    case 50:
                    case 60:
                        {
                            // Point-list kinds with fewer than two points are left unchanged and
                            // the handler returns. This skips the reset and redraw steps below.
                            if (dr_Item._ZahyoList.Count == 0 || dr_Item._ZahyoList.Count == 1)
                            {
                                return;
                            }

                            // The start point is kept in Pre_X_St and Pre_Y_St before the points
                            // move, and the case 100 branch reads these fields back.
                            dr_Item.Pre_X_St = dr_Item.X_St;
                            dr_Item.Pre_Y_St = dr_Item.Y_St;

                            _Zahyo recZahyo = new _Zahyo();
                            for (int j = 0; j < dr_Item._ZahyoList.Count; j++)
                            {
                                recZahyo = dr_Item._ZahyoList[j];

                                recZahyo.x += st_x;
                                recZahyo.y += st_y;

                                dr_Item._ZahyoList[j] = recZahyo;
                            }
                            
                            DrawClass.Set_D_DrawItem(dr_Item, true);

                            gi_FrameMode = 0;

                            if (drawmode == 5)
                                b_not_set = false;
                        }
                        break;

                    case 100:
                        {
                            // For a multi-selection, the offset is the frame's current start minus
                            // its Pre_ start.
                            var st_x_1 = dr_Item.X_St;
                            var st_y_1 = dr_Item.Y_St;
                            var pre_st_x_1 = dr_Item.Pre_X_St;
                            var pre_st_y_1 = dr_Item.Pre_Y_St;
                            var _st_x = st_x_1 - pre_st_x_1;
                            var _st_y = st_y_1 - pre_st_y_1;

                            // Each existing Kind 100 frame is marked Delete 3. The item counter
                            // and the undo counter drop by one for each frame but never below 0.
                            // The loop runs mm from 0 to the table's row count and treats mm as an
                            // ItemIndex.
                            for (int mm = 0; mm < Utils._dt_D_DrawItem.Rows.Count; mm++)
                            {
                                DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, mm, out _DrawItem dr_Item_Delete);
                                if (dr_Item_Delete.Kind == 100)
                                {
                                    dr_Item_Delete.Delete = 3;
                                    DrawClass.Set_D_DrawItem(dr_Item_Delete, true);
                                    if (gi_ItemIndex[layeridx, Floor_SelectedIndex] > 0)
                                    {
                                        gi_ItemIndex[layeridx, Floor_SelectedIndex]--;
                                        gi_UndoItemIndex[layeridx, Floor_SelectedIndex]--;
                                    }
                                }
                            }

                            if (_SelectDrawItemList.Count > 0)
                            {
                                
                                // Each selected item is saved again at the shifted position, with
                                // gi_ItemIndex as its index, and recorded for undo.
                                for (int m = 0; m < _SelectDrawItemList.Count; m++)
                                {
                                    dr_Item = _SelectDrawItemList[m];
                                    _DrawItem new_drawitem = new _DrawItem();
                                    new_drawitem = dr_Item;

                                    new_drawitem.X_St += _st_x;
                                    new_drawitem.Y_St += _st_y;
                                    new_drawitem.X_Ed += _st_x;
                                    new_drawitem.Y_Ed += _st_y;
                                    new_drawitem.Pre_X_St += _st_x;
                                    new_drawitem.Pre_Y_St += _st_y;
                                    new_drawitem.ItemIndex = gi_ItemIndex[layeridx, Floor_SelectedIndex];

                                    DrawClass.Set_D_DrawItem(new_drawitem, true);
                                    DrawClass.set_UndoInfo(new_drawitem); 
                                }                                
                            }                            

                            b_not_set = false;
                        }
                        break;
                }

                // This covers copies and kinds not handled above: the item gets the next ItemIndex
                // and an undo entry.
                if (b_not_set)
                {
                    dr_Item.ItemIndex = gi_ItemIndex[gi_LayerIdx, Floor_SelectedIndex];
                    DrawClass.Set_D_DrawItem(dr_Item, true);
                    DrawClass.set_UndoInfo(dr_Item);
                }

                initializeDrawInfo();
                gi_TargetIdx[gi_LayerIdx] = -1;

                RedrawAll(false);

                gi_Right_Button_X[gi_LayerIdx] = -1;
                gi_Right_Button_Y[gi_LayerIdx] = -1;
            }

            gi_DrawMode = 1;
        }

        /// <summary>
        /// Inserts an image as a Kind 95 item at the right-click point. The chosen file is copied
        /// into the project's image folder first, so the item refers to the copy.
        /// </summary>
        private void Image_toolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int layeridx = gi_LayerIdx;
            string copy_filepath = SelectBaseFile(2);

            // An empty path means the file dialog was cancelled. A missing file or a PDF also ends
            // the handler without changes.
            if (copy_filepath == "")
                return;

            if (copy_filepath != "" && !File.Exists(copy_filepath))
            {
                return;
            }

            if (Path.GetExtension(copy_filepath).ToUpper() == ".PDF")
            {
                return;
            }

            string filename = Path.GetFileName(copy_filepath);
            var save_filepath = Path.Combine(Utils.getProjectInstImagePath(), filename);
            // The third argument is true, so a file with the same name already in the image folder
            // is overwritten.
            File.Copy(copy_filepath, save_filepath, true);
            gs_ImageFilePath[layeridx] = save_filepath;
            gi_DrawKind = 95;
            // The start point is the right-click point divided by the zoom, the same conversion
            // Paste uses.
            gi_X_St[layeridx] = (int)(gi_Right_Button_X[layeridx] / gd_Zoom);
            gi_Y_St[layeridx] = (int)(gi_Right_Button_Y[layeridx] / gd_Zoom);
            Pre_Image_DrawItem._ImageInfo.ImageType = -1;
            gi_ImageType = 2;
            // pictureBox_MouseDown_End builds the item from the state set above (draw kind, start
            // point, image path). Its image type is then set to 2 before the item is saved.
            DrawClass.pictureBox_MouseDown_End(layeridx, _g_GraphicLayer, gi_Right_Button_X[layeridx], gi_Right_Button_Y[layeridx], out _DrawItem rec_DrawItem);
            rec_DrawItem._ImageInfo.ImageType = 2;
            DrawClass.Set_D_DrawItem(rec_DrawItem, true);

            RedrawAll(false);
            // The start point is cleared after the redraw, so a later mouse action does not
            // continue this image item.
            gi_X_St[layeridx] = -1;
            initializeDrawInfo();
        }

        /// <summary>
        /// Hit-tests the right-click point with a 5-pixel tolerance, makes the hit item the layer's
        /// target, and saves it with Delete 3.
        /// </summary>
        private void Resize_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int layeridx = gi_LayerIdx;
            if (gi_Right_Button_X[layeridx] != -1 && gi_Right_Button_Y[layeridx] != -1)
            {
                int itemindex = getDrawItem(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_Right_Button_X[layeridx], gi_Right_Button_Y[layeridx], (float)gd_Zoom, false, 5, 5, 0, 0, null, -1);
                if (itemindex != -1)
                {
                    gi_TargetIdx[layeridx] = itemindex;
                    DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, itemindex, out _DrawItem dr_Item);

                    if (dr_Item.Kind == 0)
                    {
                        return;
                    }

                    dr_Item.Delete = 3;

                    DrawClass.Set_D_DrawItem(dr_Item, true);
                }
            }
        }

        /// <summary>
        /// Removes the layer's target item after the user confirms. Selected items, linked piping
        /// connections, separations, ML piping and wiring, and attached items are removed with it.
        /// The selection, frame, target and right-click state are then reset.
        /// </summary>
        private void Delete_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int layeridx = gi_LayerIdx;
            int itemidx = gi_TargetIdx[layeridx];
            // With no target (-1) the handler returns before any reset. A refused confirmation
            // skips the removal but still runs the resets.
            if (itemidx == -1)
                return;

            if (QuestDeleteItem())
            {
                if (_SelectDrawItemList.Count > 0)
                {
                    // Every selected item except the Kind 100 frame is marked Delete 3 and has its
                    // piping connections removed.
                    for (int j = 0; j < _SelectDrawItemList.Count; j++)
                    {
                        _DrawItem sel_Item = _SelectDrawItemList[j];
                        if (sel_Item.Kind == 100)
                        {
                            continue;
                        }
                        else
                        {
                            sel_Item.Delete = 3;
                            DrawClass.Set_D_DrawItem(sel_Item, true);
                            remove_PipingConnectObject(sel_Item);
                        }                        
                    }
                }

                gi_DrawMode = 7;

                DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, itemidx, out _DrawItem dr_Item);

                // If the target record is not found, the handler returns here and skips the redraw
                // and resets below.
                if (dr_Item.Kind == 0)
                {
                    return;
                }

                if (gi_LayerIdx == 3)
                {
                    f_Piping.Hide();
                    f_Wiring.Hide();
                }

                if (dr_Item.Kind == 50)
                {
                    Discon_PipingObject(dr_Item);
                }

                dr_Item.Delete = 3;
                DrawClass.Set_D_DrawItem(dr_Item, true);

                //remove separation
                Utils._dt_D_DrawItem.AcceptChanges();
                // Pending table changes are committed first. Then a V2 Kind 20 item also removes
                // its matching Kind 71 separation items.
                if (dr_Item.Series == enm_Series.V2.ToString() && dr_Item.Kind == 20)
                {
                    Remove_OutdoorSeparation(dr_Item);
                }

                //remove ML Piping, Wiring
                if (dr_Item.Series == enm_Series.ML.ToString() && dr_Item.HrFlag != 2)
                {
                    if (dr_Item.Kind == 50 || dr_Item.Kind == 60)
                    {
                        Remove_ML_PipingWiring(dr_Item);
                    }
                }

                remove_PipingConnectObject(dr_Item);

                if (dr_Item.Kind == 100)
                {
                    gi_MultSelect = -1;
                }
                else if (dr_Item.Kind == 9)
                {
                    gb_TextBox_Status = 0;
                }
                else if (dr_Item.Kind == 50 || dr_Item.Kind == 60 ||
                    dr_Item.Kind == 20 || dr_Item.Kind == 30 ||
                    dr_Item.Kind == 40 || dr_Item.Kind == 61 || 
                    dr_Item.Kind == 80 || dr_Item.Kind == 82 ||
                    dr_Item.Kind == 87 || dr_Item.Kind == 34 || dr_Item.Kind == 35)
                {
                    // Attached items are Kind 10 rows whose Detail equals the removed item's
                    // ItemIndex. For an ML Kind 20 item with HrFlag other than 2, Kind 74 rows are
                    // included too.
                    DataView dv = new DataView(Utils._dt_D_DrawItem);
                    string rowfilter = string.Format("Kind={0}", 10);
                    if (dr_Item.Kind == 20)
                    {
                        if (dr_Item.Series == enm_Series.ML.ToString() && dr_Item.HrFlag != 2)
                        {
                            rowfilter = string.Format("(Kind={0} OR Kind={1})", 10, 74);
                        }
                    }

                    rowfilter = string.Format("Layer={0} AND FloorIndex={1} AND " + rowfilter + " AND Detail={2}",
                                                dr_Item.Layer, dr_Item.FloorIndex, dr_Item.ItemIndex);
                    dv.RowFilter = rowfilter;
                    dv.Sort = "ItemIndex ASC";
                    if (dv.Count > 0)
                    {
                        int rowcount = dv.Count;
                        for (int j = 0; j < rowcount; j++)
                        {
                            DrawClass.get_ViewDrawItem(dv, j, out _DrawItem dr_itemText);

                            DataView dv_poly = new DataView(Utils._dt_D_DrawItem);

                            // The first live Kind 60 item whose From_ItemIndex or To_ItemIndex
                            // equals the attached item's index is removed before the attached item
                            // itself.
                            rowfilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                                dr_itemText.Layer, dr_itemText.FloorIndex, 60, dr_itemText.ItemIndex);
                            dv_poly.RowFilter = rowfilter;
                            dv_poly.Sort = "ItemIndex ASC";

                            if (dv_poly.Count > 0)
                            {
                                DrawClass.get_ViewDrawItem(dv_poly, 0, out _DrawItem dr_item);
                                remove_DrawItem(dr_item);
                            }

                            dr_itemText.Delete = 3;
                            DrawClass.Set_D_DrawItem(dr_itemText, true);
                        }
                    }
                }
                else if (dr_Item.Kind == 66)
                {
                    _DrawD.DeleteUnlinkPowerLine();
                }

                // All four rectangle points are set to (0, 0), which clears the selection frame's
                // handles.
                setXY2RectPoints(0, 0, 0);
                setXY2RectPoints(0, 0, 1);
                setXY2RectPoints(0, 0, 2);
                setXY2RectPoints(0, 0, 3);

                pictureBox1.Invalidate();
                // The changes are committed again so the removals done above are final in the
                // table.
                Utils._dt_D_DrawItem.AcceptChanges();
            }

            initializeDrawInfo();
            
            gi_FrameMode = 0;
            
            Set_MultSelect_Off(true);

            RedrawAll(false);

            // After the redraw, the unit layout tabs are rebuilt so removed units no longer appear
            // there.
            _DrawU.refreah_tabControl_Layout(tabControl_Layout, treeView_Unit, tabControl_Wiring, dictUnitImage);
            reset_Layout_Process();

            gi_TargetIdx[gi_LayerIdx] = -1;
            gi_Right_Button_X[gi_LayerIdx] = -1;
            gi_Right_Button_Y[gi_LayerIdx] = -1;

            gi_DrawMode = 1;
        }
        /// <summary>
        /// Marks as Delete 3 every live Kind 71 item on the same layer and floor that matches the
        /// given item's Series, Outdoor_Index and UnitInfo1. The Series value is passed through
        /// Utils.StringAdd before it goes into the filter.
        /// </summary>
        private void Remove_OutdoorSeparation(_DrawItem DrawItem)
        {
            DataView dv = new DataView(Utils._dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Series={3} AND Outdoor_Index={4} AND UnitInfo1={5} AND Delete=0",
                                               DrawItem.Layer, DrawItem.FloorIndex, 71, Utils.StringAdd(DrawItem.Series), DrawItem.Outdoor_Index, DrawItem.UnitInfo1);
            dv.Sort = "ItemIndex ASC";
            int rowcount = dv.Count;
            // The row count is read before the loop and row 0 is read each time, so this relies on
            // each saved item leaving the Delete=0 view.
            for (int j = 0; j < rowcount; j++)
            {
                _DrawItem _pt_Item = new _DrawItem();
                DrawClass.get_ViewDrawItem(dv, 0, out _pt_Item);
                _pt_Item.Delete = 3;
                DrawClass.Set_D_DrawItem(_pt_Item, true);
            }
        }
    }
}
